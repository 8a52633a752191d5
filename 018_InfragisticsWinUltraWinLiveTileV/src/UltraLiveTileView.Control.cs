using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinLiveTileView.Internal;
using Infragistics.Win.UltraWinLiveTileView.UIElements;
using UIAction = Infragistics.Win.UIActionNotification.UIAction;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>
	/// A control that shows <see cref="TileGroup"/>s of tiles laid out left to right, scrolled
	/// horizontally, with an <see cref="ApplicationBar"/> for customizing them. Collapsed, it shows
	/// every group small so one can be picked and expanded.
	/// </summary>
	[ToolboxItem( true )]
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	public class UltraLiveTileView : UltraControlBase, IPropChangeNotify, IAppearanceSetOwner, ISupportInitialize
	{
		#region Member Variables

		private UltraLicense license;

		/// <summary>
		/// Most of these objects are created on first use of their property. Code that must not
		/// create one, such as CurrentState, Dispose and SerializationHelper, reads the field and
		/// tests for null.
		/// </summary>
		private UltraLiveTileViewUIElement element;
		private UltraLiveTileViewEventManager eventManager;
		private UltraLiveTileViewMetrics metrics;
		private Metrics internalMetrics;
		private TileGroupsCollection groups;
		private SelectedTilesCollection selectedTiles;
		private ApplicationBar applicationBar;
		private AppearancesCollection appearances;
		private TileAppearanceSet tileAppearance;
		private AppearanceSetActive groupAppearance;
		private UltraLiveTileViewScrollBarLook scrollBarLook;
		private UltraLiveTileViewKeyActionMappings keyActionMappings;

		private AnimationManager animationManager;
		private AppearanceManager appearanceManager;
		private BadgeNotificationManager badgeNotificationManager;
		private DragManager dragManager;
		private EmbeddableEditorManager editManager;
		private FrameManager frameManager;
		private GestureManager gestureManager;
		private SelectionManager selectionManager;
		private ScrollManager scrollManager;
		private TileKeyActionManager tileKeyActionManager;
		private GroupKeyActionManager groupKeyActionManager;
		private ApplicationBarKeyActionManager applicationBarKeyActionManager;
		private TileTemplateLayoutManager tileTemplateLayoutManager;

		/// <summary>
		/// Holds the elements under the mouse. It is readonly, so callers change its contents but
		/// never replace it.
		/// </summary>
		private readonly Stack<UIElementBase> hotTrackStack = new Stack<UIElementBase>();

		/// <summary>The object the left button last went down on (a tile, group, button or the control).</summary>
		internal object lastButtonDownObject;

		private TileBase activeTile;
		private TileGroup activeGroup;
		/// <summary>
		/// Stays None until the control first gets focus or a tile is activated; both set it to
		/// TileArea.
		/// </summary>
		private KeyboardFocusArea keyboardFocusArea = KeyboardFocusArea.None;
		private bool expanded = true;
		private bool isCustomizing;
		private int initializingCount;
		private int updatingCount;

		/// <summary>
		/// 0 means no limit. MaxTileRowsResolved turns it into int.MaxValue.
		/// </summary>
		private int preferredMaxTileRows;
		private bool autoHideScrollBar = true;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.None;
		private ExpandCollapseButtonVisibility expandButtonVisibility = ExpandCollapseButtonVisibility.Never;
		private ExpandCollapseButtonVisibility collapseButtonVisibility = ExpandCollapseButtonVisibility.MouseMove;
		private string cultureName;
		private bool dpiAware = true;
		private bool animationEnabled = true;
		/// <summary>
		/// Null follows the system setting on every read; a value pins it.
		/// </summary>
		private bool? highContrast;
		/// <summary>
		/// Null means derived, from the screen when DpiAware is true and 100 percent otherwise.
		/// </summary>
		private ResolutionScale? resolutionScale;
		private ImageScaling imageScaling = ImageScaling.FillWhenLarger;
		private Color imageTransparentColor = Color.Empty;
		private Color selectionCheckmarkColor = Color.Empty;
		private TileSelection tileSelection = TileSelection.Extended;
		private TileSizing tileSizing = TileSizing.All;
		private TextRenderingMode textRenderingMode = TextRenderingMode.Default;
		private LeftClickInCustomizeModeBehavior leftClickInCustomizeModeBehavior = LeftClickInCustomizeModeBehavior.ToggleSelection;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates the control. Its licence is validated first, so without one the constructor
		/// throws a <see cref="LicenseException"/>.
		/// </summary>
		public UltraLiveTileView()
		{
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraLiveTileView ), this ) as UltraLicense;
			}
			catch ( FileNotFoundException )
			{
				// since the ultralicense project isn't integrated into VS out-of-the-box we'll ignore this
			}

			// Selectable lets the control take the keyboard focus. StandardClick and
			// StandardDoubleClick make the base raise Click and DoubleClick.
			this.SetStyle( ControlStyles.Selectable | ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, true );

			// The managers that listen to the control's mouse, touch and timer events start now.
			GestureManager gestures = this.GestureManager;
			SelectionManager selection = this.SelectionManager;
			ScrollManager scroll = this.ScrollManager;
			DragManager drag = this.DragManager;
		}

		#endregion // Constructor

		#region Events

		/// <summary>Occurs before a tile is selected or unselected.</summary>
		public event EventHandler<TileSelectionChangingEventArgs> TileSelectionChanging;
		/// <summary>Occurs after a tile was selected or unselected.</summary>
		public event EventHandler<TileSelectionChangedEventArgs> TileSelectionChanged;
		/// <summary>Occurs before a tile becomes the active tile.</summary>
		public event EventHandler<TileActivatingEventArgs> TileActivating;
		/// <summary>Occurs after a tile became the active tile.</summary>
		public event EventHandler<TileActivatedEventArgs> TileActivated;
		/// <summary>Occurs before a group becomes the active group.</summary>
		public event EventHandler<GroupActivatingEventArgs> GroupActivating;
		/// <summary>Occurs after a group became the active group.</summary>
		public event EventHandler<GroupActivatedEventArgs> GroupActivated;
		/// <summary>Occurs when a tile is clicked.</summary>
		public event EventHandler<TileClickEventArgs> TileClick;
		/// <summary>Occurs when a group is clicked.</summary>
		public event EventHandler<GroupClickEventArgs> GroupClick;
		/// <summary>Occurs before the control expands or collapses.</summary>
		public event EventHandler<ExpandedStateChangingEventArgs> ExpandedStateChanging;
		/// <summary>Occurs after the control expanded or collapsed.</summary>
		public event EventHandler<ExpandedStateChangedEventArgs> ExpandedStateChanged;
		/// <summary>Occurs when a tile is about to be dragged.</summary>
		public event EventHandler<TileDraggingEventArgs> TileDragging;
		/// <summary>Occurs after a tile was dropped.</summary>
		public event EventHandler<TileDragCompleteEventArgs> TileDragComplete;
		/// <summary>Occurs when a group is about to be dragged.</summary>
		public event EventHandler<GroupDraggingEventArgs> GroupDragging;
		/// <summary>Occurs after a group was dropped.</summary>
		public event EventHandler<GroupDragCompleteEventArgs> GroupDragComplete;
		/// <summary>Occurs before the application bar shows its buttons.</summary>
		public event EventHandler<ApplicationBarInitializingEventArgs> ApplicationBarInitializing;
		/// <summary>Occurs when a button of the application bar is clicked.</summary>
		public event EventHandler<ApplicationBarButtonClickEventArgs> ApplicationBarButtonClick;
		/// <summary>Occurs before the list of an application bar button drops down.</summary>
		public event EventHandler<ApplicationBarButtonValueListDisplayingEventArgs> ApplicationBarButtonValueListDisplaying;
		/// <summary>Occurs when an item of an application bar button's list is picked.</summary>
		public event EventHandler<ApplicationBarButtonValueListItemSelectedEventArgs> ApplicationBarButtonValueListItemSelected;
		/// <summary>Occurs before a group's caption is edited.</summary>
		public event EventHandler<GroupEnteringEditModeEventArgs> GroupEnteringEditMode;
		/// <summary>Occurs after a group's caption editor opened.</summary>
		public event EventHandler<GroupEnteredEditModeEventArgs> GroupEnteredEditMode;
		/// <summary>Occurs before a group's caption editor closes.</summary>
		public event EventHandler<GroupExitingEditModeEventArgs> GroupExitingEditMode;
		/// <summary>Occurs after a group's caption editor closed.</summary>
		public event EventHandler<GroupExitedEditModeEventArgs> GroupExitedEditMode;

		/// <summary>
		/// Each OnXxx is virtual, so a derived control can act before or instead of the attached
		/// handlers.
		/// </summary>
		protected internal virtual void OnTileSelectionChanging( TileSelectionChangingEventArgs e ) { if ( this.TileSelectionChanging != null ) this.TileSelectionChanging( this, e ); }
		protected internal virtual void OnTileSelectionChanged( TileSelectionChangedEventArgs e ) { if ( this.TileSelectionChanged != null ) this.TileSelectionChanged( this, e ); }
		protected internal virtual void OnTileActivating( TileActivatingEventArgs e ) { if ( this.TileActivating != null ) this.TileActivating( this, e ); }
		protected internal virtual void OnTileActivated( TileActivatedEventArgs e ) { if ( this.TileActivated != null ) this.TileActivated( this, e ); }
		protected internal virtual void OnGroupActivating( GroupActivatingEventArgs e ) { if ( this.GroupActivating != null ) this.GroupActivating( this, e ); }
		protected internal virtual void OnGroupActivated( GroupActivatedEventArgs e ) { if ( this.GroupActivated != null ) this.GroupActivated( this, e ); }
		protected internal virtual void OnTileClick( TileClickEventArgs e ) { if ( this.TileClick != null ) this.TileClick( this, e ); }
		protected internal virtual void OnGroupClick( GroupClickEventArgs e ) { if ( this.GroupClick != null ) this.GroupClick( this, e ); }
		protected internal virtual void OnExpandedStateChanging( ExpandedStateChangingEventArgs e ) { if ( this.ExpandedStateChanging != null ) this.ExpandedStateChanging( this, e ); }
		protected internal virtual void OnExpandedStateChanged( ExpandedStateChangedEventArgs e ) { if ( this.ExpandedStateChanged != null ) this.ExpandedStateChanged( this, e ); }
		protected internal virtual void OnTileDragging( TileDraggingEventArgs e ) { if ( this.TileDragging != null ) this.TileDragging( this, e ); }
		protected internal virtual void OnTileDragComplete( TileDragCompleteEventArgs e ) { if ( this.TileDragComplete != null ) this.TileDragComplete( this, e ); }
		protected internal virtual void OnGroupDragging( GroupDraggingEventArgs e ) { if ( this.GroupDragging != null ) this.GroupDragging( this, e ); }
		protected internal virtual void OnGroupDragComplete( GroupDragCompleteEventArgs e ) { if ( this.GroupDragComplete != null ) this.GroupDragComplete( this, e ); }
		protected internal virtual void OnApplicationBarInitializing( ApplicationBarInitializingEventArgs e ) { if ( this.ApplicationBarInitializing != null ) this.ApplicationBarInitializing( this, e ); }
		protected internal virtual void OnApplicationBarButtonClick( ApplicationBarButtonClickEventArgs e ) { if ( this.ApplicationBarButtonClick != null ) this.ApplicationBarButtonClick( this, e ); }
		protected internal virtual void OnApplicationBarButtonValueListDisplaying( ApplicationBarButtonValueListDisplayingEventArgs e ) { if ( this.ApplicationBarButtonValueListDisplaying != null ) this.ApplicationBarButtonValueListDisplaying( this, e ); }
		protected internal virtual void OnApplicationBarButtonValueListItemSelected( ApplicationBarButtonValueListItemSelectedEventArgs e ) { if ( this.ApplicationBarButtonValueListItemSelected != null ) this.ApplicationBarButtonValueListItemSelected( this, e ); }
		protected internal virtual void OnGroupEnteringEditMode( GroupEnteringEditModeEventArgs e ) { if ( this.GroupEnteringEditMode != null ) this.GroupEnteringEditMode( this, e ); }
		protected internal virtual void OnGroupEnteredEditMode( GroupEnteredEditModeEventArgs e ) { if ( this.GroupEnteredEditMode != null ) this.GroupEnteredEditMode( this, e ); }
		protected internal virtual void OnGroupExitingEditMode( GroupExitingEditModeEventArgs e ) { if ( this.GroupExitingEditMode != null ) this.GroupExitingEditMode( this, e ); }
		protected internal virtual void OnGroupExitedEditMode( GroupExitedEditModeEventArgs e ) { if ( this.GroupExitedEditMode != null ) this.GroupExitedEditMode( this, e ); }

		internal UltraLiveTileViewEventManager EventManager
		{
			get
			{
				if ( this.eventManager == null )
					this.eventManager = new UltraLiveTileViewEventManager( this );

				return this.eventManager;
			}
		}

		/// <summary>
		/// Every event raised internally goes through the event manager, which is created on first
		/// use.
		/// </summary>
		internal void RaiseEvent( UltraLiveTileViewEventIds id, EventArgs e )
		{
			this.EventManager.RaiseEvent( id, e );
		}

		#endregion // Events

		#region Public Properties

		/// <summary>The groups of tiles, shown left to right.</summary>
		[LocalizedDescription( "LD_UltraLiveTileView_Groups" )]
		[LocalizedCategory( "LC_Data" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public TileGroupsCollection Groups
		{
			get
			{
				if ( this.groups == null )
					this.groups = new TileGroupsCollection( this );

				return this.groups;
			}
		}

		/// <summary>The tiles selected for customizing.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public SelectedTilesCollection SelectedTiles
		{
			get
			{
				if ( this.selectedTiles == null )
					this.selectedTiles = new SelectedTilesCollection( this );

				return this.selectedTiles;
			}
		}

		/// <summary>The bar of buttons shown at the bottom while tiles are customized.</summary>
		[LocalizedDescription( "LD_UltraLiveTileView_ApplicationBar" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ApplicationBar ApplicationBar
		{
			get
			{
				if ( this.applicationBar == null )
					this.applicationBar = new ApplicationBar( this );

				return this.applicationBar;
			}
		}

		/// <summary>The appearances the control's appearance sets refer to.</summary>
		[LocalizedDescription( "LD_UltraLiveTileView_Appearances" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( this.appearances == null )
					this.appearances = new AppearancesCollection( this );

				return this.appearances;
			}
		}

		/// <summary>The default appearances of every tile.</summary>
		[LocalizedDescription( "LD_UltraLiveTileView_TileAppearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public TileAppearanceSet TileAppearance
		{
			get
			{
				if ( this.tileAppearance == null )
					this.tileAppearance = new TileAppearanceSet( this );

				return this.tileAppearance;
			}
		}

		internal bool HasTileAppearance
		{
			// The field is tested first, so asking whether appearances exist does not create an
			// empty set.
			get { return this.tileAppearance != null && this.tileAppearance.ShouldSerialize(); }
		}

		/// <summary>The default appearances of every group.</summary>
		[LocalizedDescription( "LD_UltraLiveTileView_GroupAppearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AppearanceSetActive GroupAppearance
		{
			get
			{
				if ( this.groupAppearance == null )
					this.groupAppearance = new AppearanceSetActive( this );

				return this.groupAppearance;
			}
		}

		internal bool HasGroupAppearance
		{
			get { return this.groupAppearance != null && this.groupAppearance.ShouldSerialize(); }
		}

		/// <summary>The look of the horizontal scroll bar.</summary>
		[LocalizedDescription( "LD_UltraLiveTileView_ScrollBarLook" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public UltraLiveTileViewScrollBarLook ScrollBarLook
		{
			get
			{
				if ( this.scrollBarLook == null )
					this.scrollBarLook = new UltraLiveTileViewScrollBarLook( this );

				return this.scrollBarLook;
			}
		}

		/// <summary>The tile, spacing and font sizes, per resolution.</summary>
		[LocalizedDescription( "LD_UltraLiveTileView_Metrics" )]
		[LocalizedCategory( "LC_Layout" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public UltraLiveTileViewMetrics Metrics
		{
			get
			{
				if ( this.metrics == null )
				{
					this.metrics = new UltraLiveTileViewMetrics( this );
					// Only the metrics are hooked here. Their changes reach OnPropertyChanged and
					// from there the internal metrics.
					this.metrics.SubObjectPropChanged += this.OnSubObjectPropChanged;
				}

				return this.metrics;
			}
		}

		/// <summary>The keys and the actions they perform.</summary>
		[Browsable( false )]
		public UltraLiveTileViewKeyActionMappings KeyActionMappings
		{
			get
			{
				if ( this.keyActionMappings == null )
					this.keyActionMappings = new UltraLiveTileViewKeyActionMappings();

				return this.keyActionMappings;
			}
		}

		/// <summary>The tile with the keyboard focus, or null.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public TileBase ActiveTile
		{
			get { return this.activeTile; }
			// A plain assignment neither scrolls the tile into view nor selects it. A handler that
			// cancels TileActivating leaves the old tile active without any error.
			set { this.SetActiveTileHelper( value, UIAction.None, false, false ); }
		}

		/// <summary>The group with the keyboard focus while collapsed, or null.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public TileGroup ActiveGroup
		{
			get { return this.activeGroup; }
			set { this.SetActiveGroupHelper( value, UIAction.None, false ); }
		}

		/// <summary>True while the tiles are shown full size; false while every group is shown small.</summary>
		[LocalizedDescription( "LD_UltraLiveTileView_Expanded" )]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( true )]
		public bool Expanded
		{
			get { return this.expanded; }
			// A cancelled ExpandedStateChanging leaves the value unchanged without an error.
			set { this.SetExpanded( value, UIAction.None ); }
		}

		/// <summary>The opposite of <see cref="Expanded"/>.</summary>
		[Browsable( false )]
		public bool Collapsed
		{
			get { return !this.expanded; }
		}

		/// <summary>True while the tiles are being customized through the application bar.</summary>
		[Browsable( false )]
		public bool IsCustomizing
		{
			get { return this.isCustomizing; }
		}

		/// <summary>The most tile rows a group uses; 0 lets the height decide.</summary>
		[LocalizedDescription( "LD_UltraLiveTileView_PreferredMaxTileRows" )]
		[LocalizedCategory( "LC_Layout" )]
		[DefaultValue( 0 )]
		public int PreferredMaxTileRows
		{
			get { return this.preferredMaxTileRows; }
			set
			{
				// Negative values throw; 0 is allowed and means no limit.
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value" );

				if ( value == this.preferredMaxTileRows )
					return;

				this.preferredMaxTileRows = value;
				this.NotifyPropChange( PropertyIds.Item );
			}
		}

		/// <summary>Whether the scroll bar shows only while the mouse moves over the control.</summary>
		[LocalizedDescription( "LD_UltraLiveTileView_AutoHideScrollBar" )]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( true )]
		public bool AutoHideScrollBar
		{
			get { return this.autoHideScrollBar; }
			set
			{
				if ( value == this.autoHideScrollBar )
					return;

				this.autoHideScrollBar = value;
				this.NotifyPropChange( PropertyIds.Item );
			}
		}

		/// <summary>The border drawn around the control.</summary>
		[LocalizedDescription( "LD_UltraLiveTileView_BorderStyle" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DefaultValue( UIElementBorderStyle.None )]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				if ( value == this.borderStyle )
					return;

				this.borderStyle = value;
				this.NotifyPropChange( PropertyIds.Item );
			}
		}

		/// <summary>When the button that collapses the control shows.</summary>
		[LocalizedDescription( "LD_UltraLiveTileView_CollapseButtonVisibility" )]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( ExpandCollapseButtonVisibility.MouseMove )]
		public ExpandCollapseButtonVisibility CollapseButtonVisibility
		{
			get { return this.collapseButtonVisibility; }
			set
			{
				if ( value == this.collapseButtonVisibility )
					return;

				this.collapseButtonVisibility = value;
				this.NotifyPropChange( PropertyIds.Item );
			}
		}

		/// <summary>When the button that expands the collapsed control shows.</summary>
		[LocalizedDescription( "LD_UltraLiveTileView_ExpandButtonVisibility" )]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( ExpandCollapseButtonVisibility.Never )]
		public ExpandCollapseButtonVisibility ExpandButtonVisibility
		{
			get { return this.expandButtonVisibility; }
			set
			{
				if ( value == this.expandButtonVisibility )
					return;

				this.expandButtonVisibility = value;
				this.NotifyPropChange( PropertyIds.Item );
			}
		}

		/// <summary>The name of the culture whose tile views are shown; empty for the current culture.</summary>
		[LocalizedDescription( "LD_UltraLiveTileView_CultureName" )]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( null )]
		public string CultureName
		{
			get { return this.cultureName; }
			set
			{
				if ( value == this.cultureName )
					return;

				// Null and empty skip the check and mean the current culture. The check runs
				// before the field changes, so if VerifyCultureName throws, the old name stays.
				if ( !string.IsNullOrEmpty( value ) )
					TileViewUtilities.VerifyCultureName( value );

				this.cultureName = value;
				this.NotifyPropChange( PropertyIds.CultureName );
			}
		}

		/// <summary>The culture of <see cref="CultureName"/>, or the thread's current culture.</summary>
		[Browsable( false )]
		public CultureInfo Culture
		{
			// Null and empty both give the thread's culture at the time of the read, so that case
			// follows later culture changes.
			get { return string.IsNullOrEmpty( this.cultureName ) ? CultureInfo.CurrentCulture : CultureInfo.GetCultureInfo( this.cultureName ); }
		}

		/// <summary>Whether sizes follow the screen resolution.</summary>
		[LocalizedDescription( "LD_UltraLiveTileView_DpiAware" )]
		[LocalizedCategory( "LC_Layout" )]
		[DefaultValue( true )]
		public bool DpiAware
		{
			get { return this.dpiAware; }
			set
			{
				if ( value == this.dpiAware )
					return;

				this.dpiAware = value;
				this.NotifyPropChange( PropertyIds.DpiAware );
			}
		}

		/// <summary>Whether tiles animate when pressed and when their frames change.</summary>
		[LocalizedDescription( "LD_UltraLiveTileView_AnimationEnabled" )]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( true )]
		public bool AnimationEnabled
		{
			get { return this.animationEnabled; }
			set
			{
				if ( value == this.animationEnabled )
					return;

				this.animationEnabled = value;
				this.NotifyPropChange( PropertyIds.Item );
			}
		}

		/// <summary>Whether the high contrast colours are used; by default the system's setting.</summary>
		[Browsable( false )]
		public bool HighContrast
		{
			get { return this.highContrast ?? TileViewUtilities.CurrentHighContrast; }
			set
			{
				// While unset, any assignment, even one matching the system, is stored and stops
				// the property following the system.
				if ( this.highContrast == value )
					return;

				this.highContrast = value;
				this.NotifyPropChange( PropertyIds.Item );
			}
		}

		/// <summary>
		/// The resolution the metrics are taken for: the one set, or the one the primary screen's
		/// width calls for (100 percent when the control is not DPI aware).
		/// </summary>
		[LocalizedDescription( "LD_UltraLiveTileView_ResolutionScale" )]
		[LocalizedCategory( "LC_Layout" )]
		public ResolutionScale ResolutionScale
		{
			get
			{
				// The order is the set value, then the screen when DpiAware is true, then 100
				// percent.
				if ( this.resolutionScale.HasValue )
					return this.resolutionScale.Value;

				if ( this.dpiAware )
					return TileViewUtilities.CurrentResolutionScale;

				return ResolutionScale.Scale100Percent;
			}
			set
			{
				if ( this.resolutionScale == value )
					return;

				// The value is checked only after the equality test, so assigning the current
				// value never throws.
				TileViewUtilities.ValidateEnum( "value", typeof( ResolutionScale ), value );
				this.resolutionScale = value;
				this.NotifyPropChange( PropertyIds.Item );
			}
		}

		protected bool ShouldSerializeResolutionScale()
		{
			return this.resolutionScale.HasValue;
		}

		public void ResetResolutionScale()
		{
			this.resolutionScale = null;
			this.NotifyPropChange( PropertyIds.Item );
		}

		/// <summary>How tile images are fitted when nothing else says.</summary>
		[LocalizedDescription( "LD_UltraLiveTileView_ImageScaling" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DefaultValue( ImageScaling.FillWhenLarger )]
		public ImageScaling ImageScaling
		{
			get { return this.imageScaling; }
			set
			{
				if ( value == this.imageScaling )
					return;

				TileViewUtilities.ValidateEnum( "value", typeof( ImageScaling ), value );
				this.imageScaling = value;
				this.NotifyPropChange( PropertyIds.ImageScaling );
			}
		}

		/// <summary>The colour drawn transparent in tile images when nothing else says.</summary>
		[LocalizedDescription( "LD_UltraLiveTileView_ImageTransparentColor" )]
		[LocalizedCategory( "LC_Appearance" )]
		public Color ImageTransparentColor
		{
			get { return this.imageTransparentColor; }
			set
			{
				if ( value == this.imageTransparentColor )
					return;

				this.imageTransparentColor = value;
				this.NotifyPropChange( PropertyIds.ImageTransparentColor );
			}
		}

		/// <summary>The colour of the check mark on selected tiles; empty for the default.</summary>
		[LocalizedDescription( "LD_UltraLiveTileView_SelectionCheckmarkColor" )]
		[LocalizedCategory( "LC_Appearance" )]
		public Color SelectionCheckmarkColor
		{
			get { return this.selectionCheckmarkColor; }
			set
			{
				if ( value == this.selectionCheckmarkColor )
					return;

				this.selectionCheckmarkColor = value;
				this.NotifyPropChange( PropertyIds.SelectionCheckmarkColor );
			}
		}

		/// <summary>How many tiles may be selected at once.</summary>
		[LocalizedDescription( "LD_UltraLiveTileView_TileSelection" )]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( TileSelection.Extended )]
		public TileSelection TileSelection
		{
			get { return this.tileSelection; }
			set
			{
				if ( value == this.tileSelection )
					return;

				TileViewUtilities.ValidateEnum( "value", typeof( TileSelection ), value );
				this.tileSelection = value;
				this.NotifyPropChange( PropertyIds.Item );
			}
		}

		internal TileSelection TileSelectionResolved
		{
			get { return this.tileSelection; }
		}

		/// <summary>The sizes a tile may take when the tile does not say.</summary>
		[LocalizedDescription( "LD_UltraLiveTileView_TileSizing" )]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( TileSizing.All )]
		public TileSizing TileSizing
		{
			get { return this.tileSizing; }
			set
			{
				if ( value == this.tileSizing )
					return;

				this.tileSizing = value;
				this.NotifyPropChange( PropertyIds.Sizing );
			}
		}

		/// <summary>Whether a left click in customize mode selects a tile or clicks it.</summary>
		[LocalizedDescription( "LD_UltraLiveTileView_LeftClickInCustomizeModeBehavior" )]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( LeftClickInCustomizeModeBehavior.ToggleSelection )]
		public LeftClickInCustomizeModeBehavior LeftClickInCustomizeModeBehavior
		{
			get { return this.leftClickInCustomizeModeBehavior; }
			set { this.leftClickInCustomizeModeBehavior = value; }
		}

		/// <summary>Which text renderer draws the captions.</summary>
		[LocalizedDescription( "LD_UltraLiveTileView_TextRenderingMode" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DefaultValue( TextRenderingMode.Default )]
		public TextRenderingMode TextRenderingMode
		{
			get { return this.textRenderingMode; }
			set
			{
				if ( value == this.textRenderingMode )
					return;

				this.textRenderingMode = value;
				this.NotifyPropChange( PropertyIds.Item );
			}
		}

		#endregion // Public Properties

		#region Internal Properties

		internal Metrics InternalMetrics
		{
			get
			{
				if ( this.internalMetrics == null )
					this.internalMetrics = new Metrics( this );

				return this.internalMetrics;
			}
		}

		internal AnimationManager AnimationManager
		{
			get
			{
				if ( this.animationManager == null )
					this.animationManager = new AnimationManager( this );

				return this.animationManager;
			}
		}

		internal AppearanceManager AppearanceManager
		{
			get
			{
				if ( this.appearanceManager == null )
					this.appearanceManager = new AppearanceManager( this );

				return this.appearanceManager;
			}
		}

		internal bool HasBadgeNotificationManager
		{
			get { return this.badgeNotificationManager != null; }
		}

		internal BadgeNotificationManager BadgeNotificationManager
		{
			get
			{
				if ( this.badgeNotificationManager == null )
					this.badgeNotificationManager = new BadgeNotificationManager( this );

				return this.badgeNotificationManager;
			}
		}

		internal DragManager DragManager
		{
			get
			{
				if ( this.dragManager == null )
					this.dragManager = new DragManager( this );

				return this.dragManager;
			}
		}

		internal EmbeddableEditorManager EditManager
		{
			get
			{
				if ( this.editManager == null )
					this.editManager = new EmbeddableEditorManager( this );

				return this.editManager;
			}
		}

		internal FrameManager FrameManager
		{
			get
			{
				if ( this.frameManager == null )
					this.frameManager = new FrameManager( this );

				return this.frameManager;
			}
		}

		internal GestureManager GestureManager
		{
			get
			{
				if ( this.gestureManager == null )
					this.gestureManager = new GestureManager( this );

				return this.gestureManager;
			}
		}

		internal SelectionManager SelectionManager
		{
			get
			{
				if ( this.selectionManager == null )
					this.selectionManager = new SelectionManager( this );

				return this.selectionManager;
			}
		}

		internal ScrollManager ScrollManager
		{
			get
			{
				if ( this.scrollManager == null )
					this.scrollManager = new ScrollManager( this );

				return this.scrollManager;
			}
		}

		internal TileKeyActionManager TileKeyActionManager
		{
			get
			{
				if ( this.tileKeyActionManager == null )
					this.tileKeyActionManager = new TileKeyActionManager();

				return this.tileKeyActionManager;
			}
		}

		private GroupKeyActionManager GroupKeyActionManager
		{
			get
			{
				if ( this.groupKeyActionManager == null )
					this.groupKeyActionManager = new GroupKeyActionManager();

				return this.groupKeyActionManager;
			}
		}

		private ApplicationBarKeyActionManager ApplicationBarKeyActionManager
		{
			get
			{
				if ( this.applicationBarKeyActionManager == null )
					this.applicationBarKeyActionManager = new ApplicationBarKeyActionManager();

				return this.applicationBarKeyActionManager;
			}
		}

		internal TileTemplateLayoutManager TileTemplateLayoutManager
		{
			get
			{
				if ( this.tileTemplateLayoutManager == null )
					this.tileTemplateLayoutManager = new TileTemplateLayoutManager( this );

				return this.tileTemplateLayoutManager;
			}
		}

		/// <summary>The elements under the mouse, innermost on top.</summary>
		internal Stack<UIElementBase> HotTrackStack
		{
			get { return this.hotTrackStack; }
		}

		internal UIRole UIRole
		{
			get { return StyleUtils.GetRole( this, StyleUtils.Role.LiveTileView ); }
		}

		internal UIRole AddGroupIndicatorUIRole
		{
			get { return StyleUtils.GetRole( this, StyleUtils.Role.LiveTileViewAddGroupIndicator ); }
		}

		internal KeyboardFocusArea KeyboardFocusArea
		{
			get { return this.keyboardFocusArea; }
		}

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		internal bool IsInitializing
		{
			get { return this.initializingCount > 0; }
		}

		internal bool IsUpdating
		{
			get { return this.updatingCount > 0; }
		}

		internal int MinimumTileRowsResolved
		{
			// The lower bound is fixed by Metrics and cannot be set on the control.
			get { return Internal.Metrics.MinimumTileRows; }
		}

		internal int MaxTileRowsResolved
		{
			// For example, PreferredMaxTileRows 3 gives 3, and 0 gives int.MaxValue, so the height
			// alone limits the rows.
			get { return this.preferredMaxTileRows > 0 ? this.preferredMaxTileRows : int.MaxValue; }
		}

		/// <summary>The states the key mappings are matched against.</summary>
		internal UltraLiveTileViewStates CurrentState
		{
			get
			{
				// Fields are read instead of properties, so building the state creates no
				// sub-object. For example, an expanded control whose active tile is in the top row
				// gives Expanded | ActiveTile | ActiveTileOnFirstRow.
				UltraLiveTileViewStates state = UltraLiveTileViewStates.None;
				ApplicationBar bar = this.applicationBar;

				state |= this.expanded ? UltraLiveTileViewStates.Expanded : UltraLiveTileViewStates.Collapsed;

				if ( this.activeTile != null )
				{
					state |= UltraLiveTileViewStates.ActiveTile;

					// Y is the tile's row within its group, and 0 is the top row.
					if ( this.activeTile.GridPosition.Y == 0 )
						state |= UltraLiveTileViewStates.ActiveTileOnFirstRow;
				}

				if ( this.activeGroup != null )
					state |= UltraLiveTileViewStates.ActiveGroup;

				if ( this.isCustomizing )
					state |= UltraLiveTileViewStates.CustomizeMode;

				if ( this.selectedTiles != null && this.selectedTiles.Count > 0 )
					state |= UltraLiveTileViewStates.HasSelectedTiles;

				// At most one focus flag is set; None sets neither.
				if ( this.keyboardFocusArea == KeyboardFocusArea.ApplicationBar )
					state |= UltraLiveTileViewStates.ApplicationBarFocused;
				else if ( this.keyboardFocusArea == KeyboardFocusArea.TileArea )
					state |= UltraLiveTileViewStates.TileAreaFocused;

				if ( bar != null )
				{
					if ( bar.Visible )
						state |= UltraLiveTileViewStates.ApplicationBarVisible;

					IValueList valueList;
					if ( bar.IsValueListOpenHelper( out valueList ) )
						state |= UltraLiveTileViewStates.ValueListOpen;
				}

				if ( this.scrollManager != null && this.scrollManager.NeedsScrollbar )
					state |= UltraLiveTileViewStates.HasScrollBar;

				if ( this.dragManager != null )
				{
					if ( this.dragManager.IsDraggingTile() )
						state |= UltraLiveTileViewStates.IsDraggingTile;
					if ( this.dragManager.IsDraggingGroup() )
						state |= UltraLiveTileViewStates.IsDraggingGroup;
				}

				if ( this.editManager != null && this.editManager.IsInEditMode() )
					state |= UltraLiveTileViewStates.IsEditingGroupText;

				return state;
			}
		}

		#endregion // Internal Properties

		#region Base Class Overrides

		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( this.element == null )
					this.element = new UltraLiveTileViewUIElement( this );

				return this.element;
			}
		}

		protected override ComponentRole CreateComponentRole()
		{
			return new UltraLiveTileViewRole( this );
		}

		protected override Size DefaultSize
		{
			get { return new Size( 600, 400 ); }
		}

		protected override void OnResize( EventArgs e )
		{
			// Metrics that do not exist yet are not created here. The dirty mark comes before
			// base.OnResize raises Resize, so handlers lay out with fresh sizes.
			if ( this.internalMetrics != null )
				this.internalMetrics.Dirty();

			base.OnResize( e );
		}

		protected override void OnFontChanged( EventArgs e )
		{
			base.OnFontChanged( e );
			this.InternalMetrics.Dirty();
		}

		protected override void OnHandleCreated( EventArgs e )
		{
			base.OnHandleCreated( e );
			// The frame manager restarts whenever the handle is created, including each time it is
			// recreated.
			this.FrameManager.Restart();
		}

		protected override void OnGotFocus( EventArgs e )
		{
			base.OnGotFocus( e );

			// The first focus with no area chosen puts the keyboard in the tile area.
			if ( this.keyboardFocusArea == KeyboardFocusArea.None )
				this.keyboardFocusArea = KeyboardFocusArea.TileArea;

			// Only a repaint for the focus cues; the layout is kept.
			this.DirtyView( false, false );
		}

		protected override void OnLostFocus( EventArgs e )
		{
			base.OnLostFocus( e );
			this.DirtyView( false, false );
		}

		protected override bool IsInputKey( Keys keyData )
		{
			// KeyCode strips the modifiers, so Shift+Left and Ctrl+Enter also reach OnKeyDown
			// instead of dialog navigation.
			switch ( keyData & Keys.KeyCode )
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
				case Keys.Escape:
				case Keys.Enter:
					return true;
			}

			return base.IsInputKey( keyData );
		}

		protected override void OnPropertyChanged( Infragistics.Win.PropertyChangedEventArgs e )
		{
			// Changes during initialization are not processed one by one; EndInit dirties the
			// metrics once instead.
			if ( !this.IsInitializing && this.internalMetrics != null )
				this.internalMetrics.ProcessPropChange( e.ChangeInfo );

			base.OnPropertyChanged( e );
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// Only managers that were created are disposed. Nulling the licence keeps a
				// repeated Dispose from disposing it again.
				if ( this.frameManager != null )
					this.frameManager.Dispose();
				if ( this.animationManager != null )
					this.animationManager.Dispose();
				if ( this.badgeNotificationManager != null )
					this.badgeNotificationManager.Dispose();
				if ( this.dragManager != null )
					this.dragManager.Dispose();
				if ( this.gestureManager != null )
					this.gestureManager.Dispose();
				if ( this.selectionManager != null )
					this.selectionManager.Dispose();
				if ( this.scrollManager != null )
					this.scrollManager.Dispose();
				if ( this.editManager != null )
					this.editManager.Dispose();
				if ( this.internalMetrics != null )
					this.internalMetrics.Dispose();
				if ( this.license != null )
					this.license.Dispose();

				this.license = null;
			}

			base.Dispose( disposing );
		}

		#endregion // Base Class Overrides

		#region Methods

		/// <summary>Suspends layout and drawing until <see cref="EndUpdate"/>.</summary>
		public void BeginUpdate()
		{
			// Calls nest; each BeginUpdate needs a matching EndUpdate.
			this.updatingCount++;
		}

		/// <summary>Lays out and draws again after <see cref="BeginUpdate"/>.</summary>
		public void EndUpdate()
		{
			// An EndUpdate without a BeginUpdate is ignored. Only the outermost one lays out and
			// repaints.
			if ( this.updatingCount > 0 && --this.updatingCount == 0 )
				this.DirtyView( true, false );
		}

		void ISupportInitialize.BeginInit()
		{
			this.initializingCount++;
		}

		void ISupportInitialize.EndInit()
		{
			// Nesting works as in EndUpdate. Metrics and frames restart once, after every property
			// has been loaded.
			if ( this.initializingCount > 0 && --this.initializingCount == 0 )
			{
				this.InternalMetrics.Dirty();
				this.FrameManager.Restart();
			}
		}

		/// <summary>Marks the element tree for layout again, and redraws.</summary>
		internal void DirtyView( bool dirtyChildElements = true, bool update = false )
		{
			// While updating, nothing is invalidated; the outermost EndUpdate marks the whole tree
			// again.
			if ( this.IsUpdating )
				return;

			if ( dirtyChildElements && this.element != null )
				this.element.DirtyChildElements();

			this.Invalidate();

			// Update paints at once instead of waiting for the message queue.
			if ( update )
				this.Update();
		}

		/// <summary>The tile at the point in client coordinates, or null.</summary>
		public TileBase TileFromPoint( Point clientPos )
		{
			return this.InternalMetrics.Bounds.TileFromPoint( clientPos );
		}

		/// <summary>The group at the point in client coordinates, or null.</summary>
		public TileGroup GroupFromPoint( Point clientPos )
		{
			return this.InternalMetrics.Bounds.GroupFromPoint( clientPos );
		}

		/// <summary>The element drawing the tile, or null when it is not in view.</summary>
		internal TileUIElement GetUIElement( TileBase tile )
		{
			UIElement element = this.UIElement;
			// The child elements are brought up to date first, so the search sees the current
			// layout.
			element.VerifyChildElements();
			return element.GetDescendant( typeof( TileUIElement ), tile ) as TileUIElement;
		}

		/// <summary>The element drawing the group, or null when it is not in view.</summary>
		internal TileGroupUIElement GetUIElement( TileGroup group )
		{
			UIElement element = this.UIElement;
			element.VerifyChildElements();
			return element.GetDescendant( typeof( TileGroupUIElement ), group ) as TileGroupUIElement;
		}

		/// <summary>Expands or collapses the control, raising ExpandedStateChanging (which may cancel) and ExpandedStateChanged.</summary>
		internal bool SetExpanded( bool expand, UIAction action )
		{
			// An unchanged state returns false and raises no events.
			if ( expand == this.expanded )
				return false;

			ExpandedStateChangingEventArgs changing = new ExpandedStateChangingEventArgs( action, expand );
			this.RaiseEvent( UltraLiveTileViewEventIds.ExpandedStateChanging, changing );

			if ( changing.Cancel )
				return false;

			// Editing ends and the bar hides while Expanded still holds the old value, and only
			// after no handler cancelled.
			if ( this.editManager != null && this.editManager.IsInEditMode() )
				this.editManager.ExitEditMode( action, false );

			if ( this.applicationBar != null && this.applicationBar.Visible )
				this.applicationBar.Hide( action );

			this.expanded = expand;
			this.NotifyPropChange( PropertyIds.Expanded );

			// ExpandedStateChanged comes after the change notification, so handlers see the layout
			// already marked dirty.
			this.RaiseEvent( UltraLiveTileViewEventIds.ExpandedStateChanged, new ExpandedStateChangedEventArgs( action, expand ) );
			return true;
		}

		/// <summary>
		/// Makes the tile the active one, raising TileActivating (which may cancel) and
		/// TileActivated; optionally scrolls it into view and selects it alone.
		/// </summary>
		internal bool SetActiveTileHelper( TileBase tile, UIAction action, bool bringIntoView, bool select )
		{
			// Re-activating the same tile raises nothing; it returns true for a tile and false for
			// null.
			if ( tile == this.activeTile )
				return tile != null;

			// Clearing the active tile with null raises no events and cannot be cancelled.
			if ( tile != null )
			{
				TileActivatingEventArgs activating = new TileActivatingEventArgs( tile, action );
				this.RaiseEvent( UltraLiveTileViewEventIds.TileActivating, activating );

				if ( activating.Cancel )
					return false;
			}

			TileBase previous = this.activeTile;
			// The field changes before the state flags, and the previous tile loses its Active
			// flag even when the new one is null.
			this.activeTile = tile;

			if ( previous != null )
				previous.State &= ~TileStates.Active;

			if ( tile != null )
			{
				tile.State |= TileStates.Active;

				// Activating a tile gives the keyboard to the tile area only when no area was
				// chosen yet.
				if ( this.keyboardFocusArea == KeyboardFocusArea.None )
					this.keyboardFocusArea = KeyboardFocusArea.TileArea;

				if ( bringIntoView )
					tile.BringIntoView();

				if ( select )
					this.SelectedTiles.Add( tile, true, action );
			}

			this.NotifyPropChange( PropertyIds.ActiveTile );

			// TileActivated is raised only for a tile, never when the active tile is cleared.
			if ( tile != null )
				this.RaiseEvent( UltraLiveTileViewEventIds.TileActivated, new TileActivatedEventArgs( tile, action ) );

			return true;
		}

		/// <summary>Makes the group the active one, raising GroupActivating (which may cancel) and GroupActivated.</summary>
		internal bool SetActiveGroupHelper( TileGroup group, UIAction action, bool bringIntoView )
		{
			// Same rules as for tiles, but groups carry no Active state flag.
			if ( group == this.activeGroup )
				return group != null;

			if ( group != null )
			{
				GroupActivatingEventArgs activating = new GroupActivatingEventArgs( group, action );
				this.RaiseEvent( UltraLiveTileViewEventIds.GroupActivating, activating );

				if ( activating.Cancel )
					return false;
			}

			this.activeGroup = group;

			if ( group != null && bringIntoView )
				group.BringIntoView();

			this.NotifyPropChange( PropertyIds.ActiveGroup );

			if ( group != null )
				this.RaiseEvent( UltraLiveTileViewEventIds.GroupActivated, new GroupActivatedEventArgs( group, action ) );

			return true;
		}

		/// <summary>Moves the keyboard focus to the tiles or the application bar.</summary>
		internal void SetFocus( KeyboardFocusArea area, bool focusControl )
		{
			// The control is focused even when the area does not change.
			if ( focusControl && !this.Focused && this.CanFocus )
				this.Focus();

			if ( area == this.keyboardFocusArea )
				return;

			this.keyboardFocusArea = area;
			this.DirtyView( true, false );
		}

		/// <summary>Raises TileClick for the tile.</summary>
		internal void RaiseTileClick( TileBase tile, UIAction action )
		{
			if ( tile == null )
				return;

			this.RaiseEvent( UltraLiveTileViewEventIds.TileClick, new TileClickEventArgs( tile, action ) );
		}

		/// <summary>
		/// Raises GroupClick for the group. A click on a group of the collapsed control expands the
		/// control and scrolls the group into view; with <paramref name="activate"/> the group also
		/// becomes the active one.
		/// </summary>
		internal void RaiseGroupClick( TileGroup group, UIAction action, bool activate )
		{
			if ( group == null )
				return;

			// GroupClick comes first and cannot be cancelled. Activation and expansion follow.
			this.RaiseEvent( UltraLiveTileViewEventIds.GroupClick, new GroupClickEventArgs( group, action ) );

			if ( activate )
				this.SetActiveGroupHelper( group, action, false );

			// The group is scrolled into view only when the control really expanded; a cancelled
			// expansion changes nothing.
			if ( this.Collapsed && this.SetExpanded( true, action ) )
				group.BringIntoView();
		}

		/// <summary>Passes a key pressed in the group caption editor on to the control's KeyDown.</summary>
		internal void RaiseKeyDown( KeyEventArgs e )
		{
			this.OnKeyDown( e );
		}

		/// <summary>Enters or leaves customize mode, where tiles are selected, moved and resized.</summary>
		internal void EnterExitCustomizeMode( bool enter, UIAction action, bool initializeApplicationBar )
		{
			if ( enter == this.isCustomizing )
				return;

			// The flag is set before the bar is initialized, so the bar already sees IsCustomizing
			// as true.
			this.isCustomizing = enter;

			if ( enter )
			{
				if ( initializeApplicationBar )
					this.ApplicationBar.InitializeApplicationBar( action, this.activeTile, false );
			}
			else
			{
				// Leaving customize mode always drops the selection.
				this.SelectedTiles.Clear();

				if ( this.applicationBar != null && this.applicationBar.Visible )
					this.applicationBar.Hide( action );
			}

			// Customize mode changes the layout, so the metrics are recomputed.
			this.InternalMetrics.Dirty();
		}

		internal void ExitCustomizeMode()
		{
			this.EnterExitCustomizeMode( false, UIAction.None, false );
		}

		/// <summary>Starts the pressed-tile animation, tilted towards the point.</summary>
		internal void AnimateMouseDown( TileUIElement tileElement, Point location )
		{
			TileBase tile = tileElement != null ? tileElement.Tile : null;

			// No press animation while customizing or when animation is off.
			if ( tile == null || !this.animationEnabled || this.IsCustomizing )
				return;

			Tilt? tilt = AnimationManager.TiltFromPoint( this, tile, tileElement.Rect, location );
			this.AnimationManager.Add( tile, TileAnimation.MouseDown, tilt );
		}

		/// <summary>A click on the control's own surface: on empty space it ends customizing.</summary>
		internal void OnClick( HitTestFlags hitTestFlags, UIElement element )
		{
			// A click on any of these parts is handled by that part; only the bare surface gets
			// here.
			const HitTestFlags items = HitTestFlags.Tile | HitTestFlags.Group | HitTestFlags.GroupTextArea | HitTestFlags.ApplicationBar | HitTestFlags.ScrollBar;

			if ( ( hitTestFlags & items ) != 0 )
				return;

			// Exiting customize mode also hides a visible bar. Outside customize mode, only the
			// bar is hidden.
			if ( this.isCustomizing )
				this.ExitCustomizeMode();
			else if ( this.applicationBar != null && this.applicationBar.Visible )
				this.applicationBar.Hide( UIAction.Mouse );
		}

		/// <summary>
		/// A pinch: closing the fingers by a quarter or more collapses the control, opening them
		/// by as much expands it.
		/// </summary>
		internal void OnZoomGesture( bool originalExpandedState, int percentChange )
		{
			// Compared with the state when the pinch began. For example, -30 collapses an expanded
			// control, -20 does nothing, and +25 expands a collapsed one.
			if ( originalExpandedState && percentChange <= -25 )
				this.SetExpanded( false, UIAction.Unspecified );
			else if ( !originalExpandedState && percentChange >= 25 )
				this.SetExpanded( true, UIAction.Unspecified );
		}

		/// <summary>Performs the action as the keyboard would.</summary>
		public bool PerformAction( UltraLiveTileViewAction action )
		{
			return this.PerformAction( action, UIAction.Keyboard );
		}

		/// <summary>Performs the action; true when it did something.</summary>
		public bool PerformAction( UltraLiveTileViewAction action, UIAction uiAction )
		{
			// An action not listed returns false.
			switch ( action )
			{
				case UltraLiveTileViewAction.ActivateTileDown:
				case UltraLiveTileViewAction.ActivateTileFirst:
				case UltraLiveTileViewAction.ActivateTileLast:
				case UltraLiveTileViewAction.ActivateTileLeft:
				case UltraLiveTileViewAction.ActivateTileRight:
				case UltraLiveTileViewAction.ActivateTileUp:
				case UltraLiveTileViewAction.ActivateTileNextPage:
				case UltraLiveTileViewAction.ActivateTilePreviousPage:
				case UltraLiveTileViewAction.InvertActiveTileSelectedState:
					return this.TileKeyActionManager.ProcessKey( this, action );

				case UltraLiveTileViewAction.ActivateGroupFirst:
				case UltraLiveTileViewAction.ActivateGroupLast:
				case UltraLiveTileViewAction.ActivateGroupLeft:
				case UltraLiveTileViewAction.ActivateGroupRight:
				case UltraLiveTileViewAction.ActivateGroupNextPage:
				case UltraLiveTileViewAction.ActivateGroupPreviousPage:
					return this.GroupKeyActionManager.ProcessKey( this, action );

				case UltraLiveTileViewAction.ActivateButtonFirst:
				case UltraLiveTileViewAction.ActivateButtonLast:
				case UltraLiveTileViewAction.ActivateButtonLeft:
				case UltraLiveTileViewAction.ActivateButtonRight:
					return this.ApplicationBarKeyActionManager.ProcessKey( this, action );

				case UltraLiveTileViewAction.ClickActiveTile:
					if ( this.activeTile == null )
						return false;
					this.RaiseTileClick( this.activeTile, uiAction );
					return true;

				case UltraLiveTileViewAction.ClickActiveGroup:
					if ( this.activeGroup == null )
						return false;
					this.RaiseGroupClick( this.activeGroup, uiAction, false );
					return true;

				case UltraLiveTileViewAction.ClickActiveButton:
					// The bar's DoButtonClick decides, even when there is no active button.
					return this.ApplicationBar.DoButtonClick( this.ApplicationBar.ActiveButton, uiAction );

				case UltraLiveTileViewAction.Collapse:
				// Backward and forward navigation map to collapse and expand.
				case UltraLiveTileViewAction.NavigateBackward:
					return this.SetExpanded( false, uiAction );

				case UltraLiveTileViewAction.Expand:
				case UltraLiveTileViewAction.NavigateForward:
					return this.SetExpanded( true, uiAction );

				case UltraLiveTileViewAction.InvertExpandedState:
					return this.SetExpanded( !this.expanded, uiAction );

				case UltraLiveTileViewAction.ExitCustomizeMode:
					if ( !this.isCustomizing )
						return false;
					this.EnterExitCustomizeMode( false, uiAction, false );
					return true;

				case UltraLiveTileViewAction.ClearSelectedTiles:
					if ( this.SelectedTiles.Count == 0 )
						return false;
					this.SelectedTiles.Clear();
					return true;

				case UltraLiveTileViewAction.CancelTileDrag:
				case UltraLiveTileViewAction.CancelGroupDrag:
					if ( !this.DragManager.IsDragging() )
						return false;
					// True cancels the drag.
					this.DragManager.OnDragEnd( true, uiAction );
					return true;

				case UltraLiveTileViewAction.StartGroupTextEdit:
					// The short circuit keeps the edit manager from being created when no group is
					// active.
					return this.activeGroup != null && this.EditManager.EnterEditMode( this.activeGroup, uiAction );

				case UltraLiveTileViewAction.CommitGroupTextEdit:
					// The second argument tells a cancel (true) from a commit (false).
					return this.EditManager.ExitEditMode( uiAction, false );

				case UltraLiveTileViewAction.CancelGroupTextEdit:
					return this.EditManager.ExitEditMode( uiAction, true );

				case UltraLiveTileViewAction.FocusApplicationBar:
					if ( !this.ApplicationBar.Visible )
						return false;
					this.SetFocus( KeyboardFocusArea.ApplicationBar, true );
					return true;

				case UltraLiveTileViewAction.FocusTileArea:
					// Always reports true, even when the tile area already had the focus.
					this.SetFocus( KeyboardFocusArea.TileArea, true );
					return true;

				case UltraLiveTileViewAction.HideApplicationBar:
					if ( !this.ApplicationBar.Visible )
						return false;
					this.ApplicationBar.Hide( uiAction );
					return true;

				case UltraLiveTileViewAction.ScrollLargeDecrement:
				case UltraLiveTileViewAction.ScrollLargeIncrement:
				case UltraLiveTileViewAction.ScrollSmallDecrement:
				case UltraLiveTileViewAction.ScrollSmallIncrement:
					return this.ScrollManager.ProcessKey( action );

				case UltraLiveTileViewAction.CloseValueList:
				case UltraLiveTileViewAction.CommitValueListItemSelection:
				case UltraLiveTileViewAction.SelectFirstValueListItem:
				case UltraLiveTileViewAction.SelectLastValueListItem:
				case UltraLiveTileViewAction.SelectNextValueListItem:
				case UltraLiveTileViewAction.SelectPreviousValueListItem:
					return this.PerformValueListAction( action, uiAction );
			}

			return false;
		}

		/// <summary>Moves through, commits or closes the list an application bar button dropped down.</summary>
		private bool PerformValueListAction( UltraLiveTileViewAction action, UIAction uiAction )
		{
			IValueList valueList;

			if ( this.applicationBar == null || !this.applicationBar.IsValueListOpenHelper( out valueList ) )
				return false;

			ValueList list = valueList as ValueList;
			// A list that is not a ValueList counts as empty, so only closing and committing work
			// on it.
			int count = list != null ? list.ValueListItems.Count : 0;

			switch ( action )
			{
				// Closing and committing need no items, so they run before the empty-list check.
				case UltraLiveTileViewAction.CloseValueList:
					valueList.CloseUp();
					return true;
				case UltraLiveTileViewAction.CommitValueListItemSelection:
					this.applicationBar.CommitSelection( true, true, uiAction );
					return true;
			}

			if ( list == null || count == 0 )
				return false;

			// If SelectedIndex is -1, Next gives 0 and Previous clamps to 0.
			int index = list.SelectedIndex;

			switch ( action )
			{
				case UltraLiveTileViewAction.SelectFirstValueListItem: index = 0; break;
				case UltraLiveTileViewAction.SelectLastValueListItem: index = count - 1; break;
				// Clamped at the ends. For example, with 5 items, Next from index 4 stays at 4.
				case UltraLiveTileViewAction.SelectNextValueListItem: index = Math.Min( count - 1, index + 1 ); break;
				case UltraLiveTileViewAction.SelectPreviousValueListItem: index = Math.Max( 0, index - 1 ); break;
			}

			list.SelectedIndex = index;
			return true;
		}

		/// <summary>Performs the action a key mapping picked.</summary>
		internal bool PerformKeyAction( UltraLiveTileViewAction action, bool shift, bool control )
		{
			return this.PerformAction( action, UIAction.Keyboard );
		}

		/// <summary>Writes the control's settings for <see cref="Serialization.UltraLiveTileViewStreamer"/>.</summary>
		internal void SerializationHelper( SerializationInfo info, StreamingContext context )
		{
			// Empty collections and unset sub-objects are left out, but the bar and the scroll bar
			// look are written whenever they exist. Plain values are always written.
			if ( this.groups != null && this.groups.Count > 0 )
				Utils.SerializeProperty( info, "Groups", this.groups );
			if ( this.appearances != null && this.appearances.Count > 0 )
				Utils.SerializeProperty( info, "Appearances", this.appearances );
			if ( this.HasTileAppearance )
				Utils.SerializeProperty( info, "TileAppearance", this.tileAppearance );
			if ( this.HasGroupAppearance )
				Utils.SerializeProperty( info, "GroupAppearance", this.groupAppearance );
			if ( this.metrics != null && this.metrics.ShouldSerialize() )
				Utils.SerializeProperty( info, "Metrics", this.metrics );
			if ( this.applicationBar != null )
				Utils.SerializeProperty( info, "ApplicationBar", this.applicationBar );
			if ( this.scrollBarLook != null )
				Utils.SerializeProperty( info, "ScrollBarLook", this.scrollBarLook );

			Utils.SerializeProperty( info, "Expanded", this.expanded );
			Utils.SerializeProperty( info, "PreferredMaxTileRows", this.preferredMaxTileRows );
			Utils.SerializeProperty( info, "ImageScaling", this.imageScaling );
			Utils.SerializeProperty( info, "ImageTransparentColor", this.imageTransparentColor );
			Utils.SerializeProperty( info, "SelectionCheckmarkColor", this.selectionCheckmarkColor );
			Utils.SerializeProperty( info, "TileSelection", this.tileSelection );
			Utils.SerializeProperty( info, "TileSizing", this.tileSizing );
			Utils.SerializeProperty( info, "ExpandButtonVisibility", this.expandButtonVisibility );
			Utils.SerializeProperty( info, "CollapseButtonVisibility", this.collapseButtonVisibility );
			Utils.SerializeProperty( info, "DpiAware", this.dpiAware );
			Utils.SerializeProperty( info, "AnimationEnabled", this.animationEnabled );
			Utils.SerializeProperty( info, "TextRenderingMode", this.textRenderingMode );
			Utils.SerializeProperty( info, "LeftClickInCustomizeModeBehavior", this.leftClickInCustomizeModeBehavior );

			// Nullable settings are written only when set, so on reload an unset one keeps
			// following the system or the screen.
			if ( this.resolutionScale.HasValue )
				Utils.SerializeProperty( info, "ResolutionScale", this.resolutionScale.Value );
			if ( this.highContrast.HasValue )
				Utils.SerializeProperty( info, "HighContrast", this.highContrast.Value );
			if ( !string.IsNullOrEmpty( this.cultureName ) )
				Utils.SerializeProperty( info, "CultureName", this.cultureName );
			if ( this.StyleLibraryName != null )
				Utils.SerializeProperty( info, "StyleLibraryName", this.StyleLibraryName );
			if ( this.StyleSetName != null )
				Utils.SerializeProperty( info, "StyleSetName", this.StyleSetName );
		}

		/// <summary>
		/// Routes a sub-object change into the same path as the control's own changes.
		/// </summary>
		private void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			( (IPropChangeNotify)this ).RaisePropChange( propChange );
		}

		void IPropChangeNotify.RaisePropChange( PropChangeInfo pci )
		{
			// Every change ends in OnPropertyChanged, where the internal metrics process it unless
			// the control is initializing.
			this.OnPropertyChanged( new Infragistics.Win.PropertyChangedEventArgs( pci ) );
		}

		UltraLiveTileView IAppearanceSetOwner.Control
		{
			get { return this; }
		}

		AppearancesCollection IAppearanceSetOwner.Appearances
		{
			get { return this.Appearances; }
		}

		#endregion // Methods
	}
}
