using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

using Infragistics;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Serialization;
using Infragistics.Win.KeyTips;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinRadialMenu;
using Infragistics.Win.UltraWinRadialMenu.Internal;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinRadialMenu
{
	#region UltraRadialMenu

	/// <summary>
    /// A menu object that displays tools in a radial menu display.
	/// </summary>
    /// <remarks>
    ///     <para class="body">
    ///     The UltraRadialMenu provides an alternate menu paradigm which displays tools in specific 
    ///     locations around a central point in a radial display.  It can also operate similar to 
    ///     a context menu from a Windows Forms context menu, or it can be embedded into a form 
    ///     directly as a control.  
    ///     </para>
    /// </remarks>	
    [ LicenseProvider( typeof( Infragistics.Shared.UltraLicenseProvider )) ]
	[Infragistics.Shared.UltraLicense( "UltraRadialMenu" )]
    [LocalizedDescription("UltraRadialMenu_Description")]
    [ToolboxBitmap(typeof(UltraRadialMenu), "ToolboxBitmaps.CLR2.RadialMenu.png")]
    [Designer("Infragistics.Win.UltraWinRadialMenu.Design.UltraRadialMenuDesigner, Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
    [DefaultEvent("ToolClick")]
	public class UltraRadialMenu : UltraStylableComponent, 
        IUltraLicensedComponent,
        IDeserializationCallback,
        IImageListProvider,
        IMessageFilter,
        ISupportInitialize,
        IUltraControl
	{		
		#region Private Members

		/// <summary>
		/// Set in the parameterless constructor from LicenseManager.Validate; stays null when
		/// validation throws FileNotFoundException, and is exposed only through
		/// IUltraLicensedComponent.License.
		/// </summary>
		private UltraLicense license = null;
		/// <summary>
		/// Set only by the internal constructor; when true, ShowAsControl reports true no matter
		/// what showAsControl holds, so the menu is hosted as a control inside a designer.
		/// </summary>
		private bool isInDesignerMode = false;
		/// <summary>
		/// Chooses the host type when RadialMenuForm first creates it: false gives a pop-up
		/// UltraRadialMenuForm, true an embedded UltraRadialMenuControl. Changing it later does not
		/// replace a host that already exists.
		/// </summary>
		private bool showAsControl;
		/// <summary>
		/// True between ISupportInitialize.BeginInit and EndInit and read through Initializing;
		/// EndInit also runs the last-toggled-child fixup once every tool has been added.
		/// </summary>
		private bool initializing = false;

		/// <summary>
		/// Created lazily by the Appearances getter. MenuSettings, ToolSettings and ScrollBarLook
		/// are all bound to this one collection, so their named appearances resolve against it;
		/// InitializeFrom replaces it with the loaded collection.
		/// </summary>
		private AppearancesCollection appearances = null;

		/// <summary>
		/// Handed to the appearances through IImageListProvider. In GetTransparentColorMap its
		/// TransparentColor overrides the resolved transparent color for images that are not
		/// System.Drawing.Image objects.
		/// </summary>
		private System.Windows.Forms.ImageList imageList = null;

		/// <summary>
		/// Host form or control, created on demand by the RadialMenuForm getter. Hide and the
		/// host's Disposed handler set it back to null, so code that must not create a host (Dirty,
		/// SafeDirtyChildElements, VerifyFormSize) tests this field instead of the property.
		/// </summary>
		private IUltraRadialMenuForm radialMenuForm = null;

		/// <summary>
		/// Starts at Color.Empty; ShouldSerializeImageTransparentColor compares against that
		/// default, so only a changed color is persisted.
		/// </summary>
		private Color imageTransparentColor = DEFAULT_ImageTransparentColor;

		/// <summary>
		/// Both settings objects are created lazily against Appearances and send their
		/// SubObjectPropChanged notifications to OnSubObjectPropChanged; MenuSettings.WedgeCount
		/// and Size drive the whole layout.
		/// </summary>
		private MenuSettings menuSettings = null;
		private ToolSettings toolSettings = null;

        /// <summary>
        /// Created lazily by the ScrollBarLook getter, hooked for change notifications and bound to
        /// Appearances; setting it to null makes the next read create a fresh default instance.
        /// </summary>
        private UltraWinScrollBar.ScrollBarLook scrollBarLook = null;

        /// <summary>
        /// Cache of generated drill-down arrow images, keyed by DrillDownButtonArrowImageInfo value
        /// equality on angle and color. Every image is disposed when metrics or cached style values
        /// are dirtied, and again in Dispose.
        /// </summary>
        private Dictionary<DrillDownButtonArrowImageInfo, Image> cachedDrillDownButtonImages = null;

		#region Properties

		/// <summary>
		/// Default for Expanded, used by ResetExpanded; ShouldSerializeExpanded writes the value
		/// only while it is true.
		/// </summary>
		private const bool DEFAULT_Expanded = false;

		/// <summary>
		/// Changed only through the Expanded setter, which also drops down or closes a list tool
		/// and updates the pop-up message filter tracking.
		/// </summary>
		private bool expanded = false;

		/// <summary>
		/// Default for AutoCollapse; no reset or serialization method in this class uses it.
		/// </summary>
		internal const bool DEFAULT_AutoCollapse = false;

		/// <summary>
		/// Read only by PerformAutoCollapse; while false, a click outside the pop-up reaches the
		/// filter manager but the menu stays expanded.
		/// </summary>
		private bool autoCollapse = false;

		/// <summary>
		/// Final fallback passed to StyleUtils in NumericToolValueLabelVisibleResolved, so a label
		/// with nothing set anywhere resolves to visible.
		/// </summary>
		private const DefaultableBoolean DEFAULT_NumericToolValueLabelVisible = DefaultableBoolean.True;

		/// <summary>
		/// Default for AutoGenerateKeyTips; ShouldSerializeAutoGenerateKeyTips writes the flag only
		/// when it has been turned off.
		/// </summary>
		internal const bool DEFAULT_AutoGenerateKeyTips = true;

		/// <summary>
		/// Changed through AutoGenerateKeyTips, which raises NotifyPropChange only on a real
		/// change.
		/// </summary>
		private bool autoGenerateKeyTips = true;

        /// <summary>
        /// May be null, but the CenterTool getter then creates an empty root tool, so readers of
        /// the property never see null. Drilling down and navigating back replace this reference
        /// with another tool of the same tree.
        /// </summary>
        private RadialMenuTool centerTool = null;

		#endregion

		/// <summary>
		/// When true, the next GetWedgePlaceHolders discards the whole dictionary before its
		/// lookup. It starts true, so the first read always builds from scratch.
		/// </summary>
		private bool wedgePlaceHoldersDirty = true;
		/// <summary>
		/// Cache of wedge layouts per center tool, so moving between levels rebuilds only the
		/// levels not seen since the last time wedge placeholders were dirtied.
		/// </summary>
		private Dictionary<RadialMenuTool, WedgePlaceHolder[]> wedgePlaceHoldersDictionary = null;

		/// <summary>
		/// Works like wedgePlaceHoldersDirty, but for the rotation offsets that
		/// AlignLastToggledToolToParent layouts use.
		/// </summary>
		private bool childToolOffsetDirty = true;
		/// <summary>
		/// Rotation per center tool, filled by BuildWedgePlaceHolders the first time it rotates
		/// that tool's children. Cached so the rotation stays fixed while the last toggled child
		/// changes, until child tool offsets are dirtied.
		/// </summary>
		private Dictionary<RadialMenuTool, int> childToolOffsetDictionary = null;

		/// <summary>
		/// Distinct tools currently in wedges; rebuilt by VisibleTools from WedgePlaceHolders and
		/// empty while collapsed.
		/// </summary>
		private List<RadialMenuTool> visibleTools = null;
		/// <summary>
		/// Set by the Expanded setter and by Dirty when metrics or wedge placeholders change;
		/// VerifyVisibleTools then drops the list so the next read rebuilds it.
		/// </summary>
		private bool visibleToolsDirty;

		/// <summary>
		/// Created lazily by EventManager; FireEvent asks it whether an event may fire and counts
		/// events in progress.
		/// </summary>
		private UltraRadialMenuEventManager eventManager = null;

		#region ToolTip

        /// <summary>
        /// Created lazily by the ToolTip getter against the host control (which this creates if
        /// needed); disposed and set to null in Dispose.
        /// </summary>
        private ToolTip toolTip = null;
        /// <summary>
        /// Set at the end of Dispose(true); ShowToolTip returns false once it is set.
        /// </summary>
        private bool isDisposed = false;
        /// <summary>
        /// Set at the start of Dispose(true), before anything is torn down, and exposed through
        /// IsDisposing.
        /// </summary>
        private bool isDisposing = false;
		/// <summary>
		/// Set from outside; MessageFilterManager.ProcessMessage compares it with each control in
		/// the active control's parent chain to decide which menu gets a key message.
		/// </summary>
		private Control owningControl = null;

		/// <summary>
		/// Screen rectangle of the tooltip now on screen. ShowToolTip re-shows the tooltip only
		/// when this changes, and HideToolTip clears it so the next show always goes through.
		/// </summary>
		private Rectangle lastToolTipRect = Rectangle.Empty;

		#endregion

		#region KeyTips

        /// <summary>
        /// Created by the KeyTipManager getter only once radialMenuForm exists, with the host
        /// acting as both key tip container and owner; HasKeyTipManager checks for it without
        /// creating one.
        /// </summary>
        private KeyTipManager keyTipManager = null;

		/// <summary>
		/// Armed by an Alt key-down pressed without Shift or Control and cleared by every later
		/// key-down; the matching Alt key-up then toggles key tips.
		/// </summary>
		private bool altKeyPending = false;

		/// <summary>
		/// Characters of the key-down being filtered. MessageFilterManager.ProcessMessage sets it
		/// just before calling PreFilterMessage and restores the old value in a finally block; it
		/// is null for key-up messages.
		/// </summary>
		private KeyDownInfo currentKeyDownInfo = null; 

		#endregion

        /// <summary>
        /// Set through SetKeyboardFocus; ProcessKeyMessageHelper ignores every key while it is
        /// false.
        /// </summary>
        private bool keyboardFocus = false;
		/// <summary>
		/// Created lazily by KeyActionMappings; the host's UI element maps keys to actions with it.
		/// </summary>
		private UltraRadialMenuKeyActionMappings keyActionMappings = null;

		/// <summary>
		/// The three element filters are only stored and handed out through IUltraControl; setting
		/// one raises NotifyPropChange but does not dirty any layout.
		/// </summary>
		private IUIElementCreationFilter creationFilter = null;
		private IUIElementDrawFilter drawFilter = null;
		private IUIElementCursorFilter cursorFilter = null;

		/// <summary>
		/// Tool highlighted by keyboard navigation. Null means nothing is highlighted; a value
		/// equal to CenterTool means the center button is highlighted.
		/// </summary>
		private RadialMenuTool keyboardFocusedTool;

		/// <summary>
		/// Created once by SubObjectPropChangeHandler so the same delegate instance is used for +=
		/// and -=, and so the wrapper delegates in HookCenterTool compare equal when removed.
		/// </summary>
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;

		#endregion Private Members

		#region Defaults

		/// <summary>
		/// The default colors below are used only by the Resolve*Defaults methods, and only for
		/// properties still requested and not set by any earlier source.
		/// </summary>
		private static readonly Color DEFAULT_MenuBackColor = Color.White;
		private static readonly Color DEFAULT_MenuForeColor = Color.Black;
		private static readonly Color DEFAULT_MenuBorderColor = Color.Black;
		/// <summary>
		/// Outer ring back color used when nothing earlier in the resolution supplies one.
		/// </summary>
		private static readonly Color DEFAULT_OuterRingBackColor = Color.FromArgb( 241, 218, 234 );
		private static readonly Color DEFAULT_InnerRingBackColor = Color.Transparent;
		private static readonly Color DEFAULT_ToolBackColor = Color.Transparent;
		private static readonly Color DEFAULT_ToolForeColor = Color.Black;
		/// <summary>
		/// Drill-down button colors; a color well tool's own color replaces the back color before
		/// these defaults are reached.
		/// </summary>
		private static readonly Color DEFAULT_DrillDownButtonBackColor = Color.FromArgb( 128, 57, 123 );
		private static readonly Color DEFAULT_DrillDownButtonForeColor = Color.White;
		private static readonly Color DEFAULT_DrillDownButtonHotTrackBackColor = Color.FromArgb( 68, 68, 68 );
		private static readonly Color DEFAULT_DrillDownButtonHotTrackForeColor = Color.White;
		private static readonly Color DEFAULT_CenterButtonBackColor = Color.White;
		private static readonly Color DEFAULT_CenterButtonHotTrackBackColor = Color.FromArgb( 239, 239, 239 );
		private static readonly Color DEFAULT_CenterButtonBorderColor = Color.FromArgb( 128, 57, 123 );
		/// <summary>
		/// Internal so other types in the assembly can use the same inner tool area default.
		/// </summary>
		internal static readonly Color DEFAULT_InnerToolAreaAppearanceBackColor = Color.Transparent;
		private static readonly Color DEFAULT_InnerToolAreaAppearanceForeColor = Color.Black;
		private static readonly Color DEFAULT_InnerToolAreaHotTrackBorderColor2 = Color.FromArgb( 128, 57, 123 );
		private static readonly Color DEFAULT_InnerToolAreaCheckedBorderColor2 = Color.FromArgb( 166, 116, 162 );
		/// <summary>
		/// Color.Empty here means no explicit transparent color; GetTransparentColorMap builds a
		/// map only when the resolved color differs from Color.Transparent.
		/// </summary>
		internal static readonly Color DEFAULT_ImageTransparentColor = Color.Empty;
		private static readonly Color DEFAULT_ToolTipBackColor = Color.White;
		private static readonly Color DEFAULT_ToolTipBorderColor = Color.Gray;
		private static readonly Color DEFAULT_ValueListBackColor = Color.White;
		private static readonly Color DEFAULT_ValueListForeColor = Color.Black;
		private static readonly Color DEFAULT_ValueListBorderColor = Color.Black;
		/// <summary>
		/// Last fallback in NumericToolValueLabelOffsetResolved, used when neither ToolSettings nor
		/// its own default supplies an offset.
		/// </summary>
		private static readonly Nullable<Point> DEFAULT_NumericToolValueLabelOffset = new Nullable<Point>( new Point( 22, 0 ) );

		#endregion //Defaults

		#region Event Keys

		/// <summary>
		/// Each key is a distinct object, so the inherited Events list tells the events apart by
		/// reference identity; the objects carry no data.
		/// </summary>
		private static readonly object EVENT_TOOLCLICK = new object();
		private static readonly object EVENT_DRILLDOWNBUTTONCLICK = new object();
		private static readonly object EVENT_CENTERBUTTONCLICK = new object();
		private static readonly object EVENT_TOOLCOLORCHANGED = new object();
		private static readonly object EVENT_TOOLVALUECHANGED = new object();
		private static readonly object EVENT_LISTTOOLSELECTEDVALUECHANGED = new object();
		private static readonly object EVENT_LISTTOOLSELECTEDVALUECOMMITTED = new object();
		private static readonly object EVENT_ADDNEWTOOLBUTTONCLICK = new object();
		private static readonly object EVENT_TOOLCHECKEDCHANGING = new object();
		private static readonly object EVENT_TOOLCHECKEDCHANGED = new object();
		private static readonly object EVENT_AFTERPERFORMACTION = new object();
		private static readonly object EVENT_BEFOREPERFORMACTION = new object();

		#endregion //Event Keys

        #region LoadFromXml

        /// <summary>
        /// Loads the menu from a stream that has XML encoded data.
        /// </summary>
        /// <param name="stream">Stream that contains a save menu</param>
        public void LoadFromXml(Stream stream)
        {
            // Both overloads share LoadFromXmlHelper, which picks the SOAP formatter; the work
            // happens in LoadHelper.
            this.LoadFromXmlHelper(stream);
        }

        /// <summary>
        /// Loads the menu from a file that has XML encoded data.
        /// </summary>
        /// <param name="filename">Path of the file</param>
        public void LoadFromXml(string filename)
        {
            // FileMode.Open throws when the file does not exist; the stream is closed in finally
            // even when loading throws.
            FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read);
            try
            {
                this.LoadFromXmlHelper(stream);
            } 
            finally
            {
                stream.Close();
            }
        }

        private void LoadFromXmlHelper(Stream stream)
        {
            // A SOAP formatter with Simple assembly style records and resolves types by simple
            // assembly name; LoadHelper then installs UltraRadialMenuBinder as the formatter's
            // binder.
            SoapFormatter serializer = new SoapFormatter();
            serializer.AssemblyFormat = FormatterAssemblyStyle.Simple;
            IFormatter formatter = serializer;
            this.LoadHelper(stream, formatter);
        }

        #endregion //LoadFromXml

        #region SaveAsXml

        /// <summary>
        /// Stores a representation of the menu's  properties to a stream using XML encoding
        /// </summary>
        /// <param name="stream">Stream that contains a save menu</param>
        public void SaveAsXml(Stream stream)
        {
            // Both overloads share SaveAsXmlHelper.
            this.SaveAsXmlHelper(stream);
        }

        /// <summary>
        /// Stores a representation of the menu's properties to a stream using XML encoding
        /// </summary>
        /// <param name="filename">Path of the file</param>
        public void SaveAsXml(string filename)
        {
            // FileMode.Create replaces any existing file, truncating it before the new data is
            // written.
            FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write);
            try
            {
                this.SaveAsXmlHelper(stream);
            }
            finally
            {
                stream.Close();
            }
        }

        private void SaveAsXmlHelper(Stream stream)
        {
            // The streamer snapshots this menu's state. It is also set as the StreamingContext's
            // additional data, so objects serialized inside it can reach the streamer.
            UltraRadialMenuStreamer streamer = new UltraRadialMenuStreamer(this);
            StreamingContext context = new StreamingContext(
                StreamingContextStates.Persistence,
                streamer);

            // No surrogate selector is used; only the persistence context is supplied.
            SoapFormatter serializer = new SoapFormatter(null, context);
            serializer.AssemblyFormat = FormatterAssemblyStyle.Simple;
            
            try
            {
                // Any exception from Serialize is wrapped in an ApplicationException with a
                // localized message and kept as InnerException.
                serializer.Serialize(stream, streamer);
            }
            catch (Exception e)
            {
                throw new System.ApplicationException(SR.GetString("LE_V2_Exception_43"), e);
            }
        }

        #endregion //SaveAsXml

        #region Constructor

		/// <include file='doc\UltraRadialMenu.uex' path='docs/doc[@for="UltraRadialMenu.UltraRadialMenu()"]/*' />
		public UltraRadialMenu() : base()
		{
			#region Validate Licensing
			// Licensing runs only in the parameterless constructor; the container constructors go
			// through the internal constructor, which does not validate.
			try
			{
				// The result is cast with as, so a non-UltraLicense result leaves license null
				// rather than throwing.
				this.license = System.ComponentModel.LicenseManager.Validate( typeof( UltraRadialMenu ), this ) as UltraLicense;
			}
			catch ( FileNotFoundException )
			{
			}
			#endregion //Validate Licensing
		}

		/// <include file='doc\UltraRadialMenu.uex' path='docs/doc[@for="UltraRadialMenu.UltraRadialMenu(IContainer)"]/*' />
		public UltraRadialMenu(IContainer container ) : this( container, false, false ) {}

        /// <summary>
        /// Constructor used for deserialization
        /// </summary>
        /// <param name="info">Serialization Info</param>
        /// <param name="context">Streaming Context</param>
        protected UltraRadialMenu(SerializationInfo info, StreamingContext context)
        {
        }

		/// <summary>
		/// designer forces ShowAsControl to true; showAsControl picks between pop-up and embedded
		/// hosting for runtime menus.
		/// </summary>
		internal UltraRadialMenu(IContainer container, bool designer, bool showAsControl)
		{
			this.isInDesignerMode = designer;
			this.showAsControl = showAsControl;

			// Adding to the container lets the container dispose this component along with its
			// other components.
			if ( null != container )
				container.Add( this );
		} 

        #endregion Constructor

        #region Events

		#region FireEvent

		/// <summary>
		/// Central dispatcher for the public events; every raise goes through the EventManager so
		/// suppression and in-progress counting apply in one place.
		/// </summary>
		internal void FireEvent( RadialMenuEventIds id, EventArgs e )
		{
			// An event suspended through EventManager returns here before any handler runs.
			if ( !this.EventManager.CanFireEvent( id ) )
				return;

			// An id that is not a defined RadialMenuEventIds value is ignored rather than
			// dispatched.
			if ( !Enum.IsDefined( typeof( RadialMenuEventIds ), id ) )
				return;

			// The in-progress count is raised before dispatch and lowered in finally, so it stays
			// balanced even when a handler throws.
			this.EventManager.IncrementInProgress( id );

			try
			{
				// The as casts give null when the arguments do not match the event, and each On*
				// method then throws ArgumentException. AddNewToolButtonClick has no case here, so
				// it is raised only by calling OnAddNewToolButtonClick directly.
				switch ( id )
				{
					case RadialMenuEventIds.ToolClick:
						this.OnToolClick( e as RadialMenuToolClickEventArgs );
						break;
					case RadialMenuEventIds.DrillDownButtonClick:
						this.OnDrillDownButtonClick( e as RadialMenuToolDrillDownButtonClickEventArgs );
						break;
					case RadialMenuEventIds.CenterButtonClick:
						this.OnCenterButtonClick( e as CenterButtonClickEventArgs );
						break;
					case RadialMenuEventIds.ToolColorChanged:
						this.OnToolColorChanged( e as RadialMenuToolColorChangedEventArgs );
						break;
					case RadialMenuEventIds.ToolValueChanged:
						this.OnToolValueChanged( e as RadialMenuToolValueChangedEventArgs );
						break;
					case RadialMenuEventIds.ListToolSelectedValueChanged:
						this.OnListToolSelectedValueChanged( e as RadialMenuListToolSelectedValueChangedEventArgs );
						break;
					case RadialMenuEventIds.ListToolSelectedValueCommitted:
						this.OnListToolSelectedValueCommitted( e as RadialMenuListToolSelectedValueCommittedEventArgs );
						break;
					case RadialMenuEventIds.ToolCheckedChanging:
						this.OnToolCheckedChanging( e as RadialMenuToolCheckedChangingEventArgs );
						break;
					case RadialMenuEventIds.ToolCheckedChanged:
						this.OnToolCheckedChanged( e as RadialMenuToolCheckedChangedEventArgs );
						break;
					case RadialMenuEventIds.BeforePerformAction:
						this.OnBeforePerformAction( e as BeforeRadialMenuPerformActionEventArgs );
						break;
					case RadialMenuEventIds.AfterPerformAction:
						this.OnAfterPerformAction( e as AfterRadialMenuPerformActionEventArgs );
						break;
				}
			}
			finally
			{
				this.EventManager.DecrementInProgress( id );
			}
		}

		#endregion //FireEvent

		#region Event Raisers

		/// <summary>
		/// Raises the <see cref="BeforePerformAction"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnBeforePerformAction( BeforeRadialMenuPerformActionEventArgs e )
		{
			// Every raiser below has the same shape: reject null arguments, then look up the
			// delegate stored under the event's key and call it with this menu as sender; with no
			// subscriber, nothing happens.
			if ( null == e )
				throw new ArgumentException( RadialMenuUtilities.GetResourceString( "LE_V2_Exception_95" ) );

			// The stored delegate is cast to the generic handler type that the public event's add
			// accessor put in.
			EventHandler<BeforeRadialMenuPerformActionEventArgs> handler = (EventHandler<BeforeRadialMenuPerformActionEventArgs>)this.Events[ EVENT_BEFOREPERFORMACTION ];
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the <see cref="AfterPerformAction"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnAfterPerformAction( AfterRadialMenuPerformActionEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( RadialMenuUtilities.GetResourceString( "LE_V2_Exception_95" ) );

			EventHandler<AfterRadialMenuPerformActionEventArgs> handler = (EventHandler<AfterRadialMenuPerformActionEventArgs>)this.Events[ EVENT_AFTERPERFORMACTION ];
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the <see cref="CenterButtonClick"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnCenterButtonClick( CenterButtonClickEventArgs e )
		{
			// CenterButtonClick handlers receive the args before ProcessCenterButtonToolClick
			// reads args.Action, so whatever Action holds after the handlers run is what gets
			// performed.
			if ( null == e )
				throw new ArgumentException( RadialMenuUtilities.GetResourceString( "LE_V2_Exception_95" ) );

			EventHandler<CenterButtonClickEventArgs> handler = (EventHandler<CenterButtonClickEventArgs>)this.Events[ EVENT_CENTERBUTTONCLICK ];
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the <see cref="DrillDownButtonClick"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnDrillDownButtonClick( RadialMenuToolDrillDownButtonClickEventArgs e )
		{
			// Raised by PerformDrillDown after CenterTool has already switched to the drilled
			// tool.
			if ( null == e )
				throw new ArgumentException( RadialMenuUtilities.GetResourceString( "LE_V2_Exception_95" ) );

			EventHandler<RadialMenuToolDrillDownButtonClickEventArgs> handler = (EventHandler<RadialMenuToolDrillDownButtonClickEventArgs>)this.Events[ EVENT_DRILLDOWNBUTTONCLICK ];
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the <see cref="ToolCheckedChanged"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal virtual void OnToolCheckedChanged( RadialMenuToolCheckedChangedEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( RadialMenuUtilities.GetResourceString( "LE_V2_Exception_95" ) );

			EventHandler<RadialMenuToolCheckedChangedEventArgs> handler = (EventHandler<RadialMenuToolCheckedChangedEventArgs>)this.Events[ EVENT_TOOLCHECKEDCHANGED ];
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the <see cref="ToolCheckedChanging"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal virtual void OnToolCheckedChanging( RadialMenuToolCheckedChangingEventArgs e )
		{
			// The changing event runs before the tool's Checked value is committed; the caller
			// decides what to do with the args afterwards.
			if ( null == e )
				throw new ArgumentException( RadialMenuUtilities.GetResourceString( "LE_V2_Exception_95" ) );

			EventHandler<RadialMenuToolCheckedChangingEventArgs> handler = (EventHandler<RadialMenuToolCheckedChangingEventArgs>)this.Events[ EVENT_TOOLCHECKEDCHANGING ];
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the <see cref="ToolClick"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal virtual void OnToolClick( RadialMenuToolClickEventArgs e )
		{
			// Reached through FireEvent from tool_ToolClick and any other caller that passes
			// ToolClick.
			if ( null == e )
				throw new ArgumentException( RadialMenuUtilities.GetResourceString( "LE_V2_Exception_95" ) );

			EventHandler<RadialMenuToolClickEventArgs> handler = (EventHandler<RadialMenuToolClickEventArgs>)this.Events[ EVENT_TOOLCLICK ];
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the <see cref="ToolColorChanged"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal virtual void OnToolColorChanged( RadialMenuToolColorChangedEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( RadialMenuUtilities.GetResourceString( "LE_V2_Exception_95" ) );

			EventHandler<RadialMenuToolColorChangedEventArgs> handler = (EventHandler<RadialMenuToolColorChangedEventArgs>)this.Events[ EVENT_TOOLCOLORCHANGED ];
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the <see cref="ToolValueChanged"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal virtual void OnToolValueChanged( RadialMenuToolValueChangedEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( RadialMenuUtilities.GetResourceString( "LE_V2_Exception_95" ) );

			EventHandler<RadialMenuToolValueChangedEventArgs> handler = (EventHandler<RadialMenuToolValueChangedEventArgs>)this.Events[ EVENT_TOOLVALUECHANGED ];
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the <see cref="ListToolSelectedValueChanged"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal virtual void OnListToolSelectedValueChanged( RadialMenuListToolSelectedValueChangedEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( RadialMenuUtilities.GetResourceString( "LE_V2_Exception_95" ) );

			EventHandler<RadialMenuListToolSelectedValueChangedEventArgs> handler = (EventHandler<RadialMenuListToolSelectedValueChangedEventArgs>)this.Events[ EVENT_LISTTOOLSELECTEDVALUECHANGED ];
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the <see cref="ListToolSelectedValueCommitted"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal virtual void OnListToolSelectedValueCommitted( RadialMenuListToolSelectedValueCommittedEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( RadialMenuUtilities.GetResourceString( "LE_V2_Exception_95" ) );

			EventHandler<RadialMenuListToolSelectedValueCommittedEventArgs> handler = (EventHandler<RadialMenuListToolSelectedValueCommittedEventArgs>)this.Events[ EVENT_LISTTOOLSELECTEDVALUECOMMITTED ];
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Internal and not dispatched by FireEvent; callers inside the assembly invoke it
		/// directly.
		/// </summary>
		internal virtual void OnAddNewToolButtonClick( RadialMenuAddNewToolButtonClickEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( RadialMenuUtilities.GetResourceString( "LE_V2_Exception_95" ) );

			EventHandler<RadialMenuAddNewToolButtonClickEventArgs> handler = (EventHandler<RadialMenuAddNewToolButtonClickEventArgs>)this.Events[ EVENT_ADDNEWTOOLBUTTONCLICK ];
			if ( null != handler )
				handler( this, e );
		}

		#endregion //Event Raisers

		#region Public Events
        /// <summary>
        /// Occurs before a radial menu action is performed
        /// </summary>
		[LocalizedDescription("LD_UltraRadialMenu_E_BeforePerformAction")]
        public event EventHandler<BeforeRadialMenuPerformActionEventArgs> BeforePerformAction
		{
            // Every public event stores its handlers in the component's shared EventHandlerList
            // under its own key, so storage is used only for events that have subscribers.
            add { this.Events.AddHandler(EVENT_BEFOREPERFORMACTION, value); }
            remove { this.Events.RemoveHandler(EVENT_BEFOREPERFORMACTION, value); }
		}

        /// <summary>
        /// Occurs after a radial menu action has completed
        /// </summary>
		[LocalizedDescription("LD_UltraRadialMenu_E_AfterPerformAction")]
        public event EventHandler<AfterRadialMenuPerformActionEventArgs> AfterPerformAction
		{
            add { this.Events.AddHandler(EVENT_AFTERPERFORMACTION, value); }
            remove { this.Events.RemoveHandler(EVENT_AFTERPERFORMACTION, value); }
		}

        /// <summary>
        /// Occurs when the center button (aka root button) of the radial menu is clicked.
        /// </summary>
		[LocalizedDescription("LD_UltraRadialMenu_E_CenterButtonClick")]
        public event EventHandler<CenterButtonClickEventArgs> CenterButtonClick
		{
            add { this.Events.AddHandler(EVENT_CENTERBUTTONCLICK, value); }
            remove { this.Events.RemoveHandler(EVENT_CENTERBUTTONCLICK, value); }
		}

        /// <summary>
        /// Occurs after the drill down button on a tool has been clicked.
        /// </summary>
		[LocalizedDescription("LD_UltraRadialMenu_E_DrillDownButtonClick")]
        public event EventHandler<RadialMenuToolDrillDownButtonClickEventArgs> DrillDownButtonClick
		{
            add { this.Events.AddHandler(EVENT_DRILLDOWNBUTTONCLICK, value); }
            remove { this.Events.RemoveHandler(EVENT_DRILLDOWNBUTTONCLICK, value); }
		}

        /// <summary>
        /// Occurs when the <see cref="RadialMenuTool.Checked"/> property of a <see cref="RadialMenuTool"/> is about to be changed.
        /// </summary>
		[LocalizedDescription("LD_UltraRadialMenu_E_ToolCheckedChanging")]
        public event EventHandler<RadialMenuToolCheckedChangingEventArgs> ToolCheckedChanging
		{
            add { this.Events.AddHandler(EVENT_TOOLCHECKEDCHANGING, value); }
            remove { this.Events.RemoveHandler(EVENT_TOOLCHECKEDCHANGING, value); }
		}

        /// <summary>
        /// Occurs after the <see cref="RadialMenuTool.Checked"/> property of a <see cref="RadialMenuTool"/> has been changed.
        /// </summary>
		[LocalizedDescription("LD_UltraRadialMenu_E_ToolCheckedChanged")]
        public event EventHandler<RadialMenuToolCheckedChangedEventArgs> ToolCheckedChanged
		{
			// Handlers added here are looked up under EVENT_TOOLCHECKEDCHANGED by
			// OnToolCheckedChanged.
			add { this.Events.AddHandler( EVENT_TOOLCHECKEDCHANGED, value ); }
            remove { this.Events.RemoveHandler( EVENT_TOOLCHECKEDCHANGED, value ); }
		}

        /// <summary>
        /// Occurs when a tool has been clicked.
        /// </summary>
		[LocalizedDescription("LD_UltraRadialMenu_E_ToolClick")]
        public event EventHandler<RadialMenuToolClickEventArgs> ToolClick
		{
			add { this.Events.AddHandler( EVENT_TOOLCLICK, value ); }
            remove { this.Events.RemoveHandler( EVENT_TOOLCLICK, value ); }
		}

        /// <summary>
        /// Occurs after the color of a <see cref="RadialMenuColorWellTool"/> has changed.
        /// </summary>
		[LocalizedDescription("LD_UltraRadialMenu_E_ToolColorChanged")]
        public event EventHandler<RadialMenuToolColorChangedEventArgs> ToolColorChanged
		{
			add { this.Events.AddHandler( EVENT_TOOLCOLORCHANGED, value ); }
            remove { this.Events.RemoveHandler( EVENT_TOOLCOLORCHANGED, value ); }
		}

        /// <summary>
        /// Occurs after the numeric value of a <see cref="RadialMenuNumericTool"/> has changed.
        /// </summary>
		[LocalizedDescription("LD_UltraRadialMenu_E_ToolValueChanged")]
        public event EventHandler<RadialMenuToolValueChangedEventArgs> ToolValueChanged
		{
			add { this.Events.AddHandler( EVENT_TOOLVALUECHANGED, value ); }
            remove { this.Events.RemoveHandler( EVENT_TOOLVALUECHANGED, value ); }
		}

        /// <summary>
        /// Occurs after the selected value of a <see cref="RadialMenuListTool"/> has changed.
        /// </summary>
		[LocalizedDescription("LD_UltraRadialMenu_E_ListToolSelectedValueChanged")]
        public event EventHandler<RadialMenuListToolSelectedValueChangedEventArgs> ListToolSelectedValueChanged
		{
			add { this.Events.AddHandler( EVENT_LISTTOOLSELECTEDVALUECHANGED, value ); }
            remove { this.Events.RemoveHandler( EVENT_LISTTOOLSELECTEDVALUECHANGED, value ); }
		}

        /// <summary>
        /// Occurs after the selected value of a <see cref="RadialMenuListTool"/> has changed as the result of direct user action.
        /// </summary>
		[LocalizedDescription("LD_UltraRadialMenu_E_ListToolSelectedValueCommitted")]
        public event EventHandler<RadialMenuListToolSelectedValueCommittedEventArgs> ListToolSelectedValueCommitted
		{
			add { this.Events.AddHandler( EVENT_LISTTOOLSELECTEDVALUECOMMITTED, value ); }
            remove { this.Events.RemoveHandler( EVENT_LISTTOOLSELECTEDVALUECOMMITTED, value ); }
		}

        /// <summary>
        /// Internal event with the same storage pattern, for handlers inside the assembly.
        /// </summary>
        internal event EventHandler<RadialMenuAddNewToolButtonClickEventArgs> AddNewToolButtonClick
        {
            add { this.Events.AddHandler(EVENT_ADDNEWTOOLBUTTONCLICK, value); }
            remove { this.Events.RemoveHandler(EVENT_ADDNEWTOOLBUTTONCLICK, value); }
        }
        #endregion

		#endregion Events

        #region Base class overrides

		#region Dispose
		/// <summary>
        /// Cleans up resources for the UltraRadialMenu.
		/// </summary>
		/// <param name="disposing">true to release managed code</param>
		protected override void Dispose( bool disposing )
		{
			// Managed cleanup runs only for disposing == true; base.Dispose is called in both
			// cases.
			if ( disposing )
            {
                // Set first so code that runs during teardown can check IsDisposing.
                this.isDisposing = true;
                // Removes a pop-up from the thread's filter manager before anything else is torn
                // down; embedded or design-mode menus return early inside AddRemoveMessageFilter.
                this.AddRemoveMessageFilter(false);

                // Setting null unhooks the current center tool's change and dispose handlers.
                // Because the new value is null, the tool tree's RadialMenu reference is left as
                // it is.
                this.CenterTool = null;

                #region ToolSettings

                // Each settings object is detached from the change handler before it is disposed,
                // so it no longer calls back into this menu.
                if (this.toolSettings != null)
                {
                    this.toolSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.toolSettings.Dispose();
                } 

                #endregion //ToolSettings

                #region MenuSettings

                if (this.menuSettings != null)
                {
                    this.menuSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.menuSettings.Dispose();
                } 

                #endregion //MenuSettings

                #region ToolTip
                // The tooltip is disposed and the field cleared so a later read of ToolTip would
                // create a new one.
                if ( null != this.toolTip )
                {
                    this.toolTip.Dispose();
                    this.toolTip = null;
                } 
                #endregion //ToolTip

                // Frees every cached drill-down arrow image and drops the dictionary.
                this.DisposeCachedDrillDownButtonImages();

                // Disposing the host fires UltraRadialMenuForm_Disposed, which unsubscribes,
                // removes the message filter entry and clears radialMenuForm.
                Control control = this.RadialMenuForm as Control;
                if (null != control)
                    control.Dispose();

                // Set only after all cleanup, so ShowToolTip still works during teardown and
                // refuses afterwards.
                this.isDisposed = true;
            }
		    
			base.Dispose( disposing );
		} 
		#endregion Dispose		

		#endregion //Base class overrides

		#region Interfaces

		#region IUltraLicensedComponent

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion //IUltraLicensedComponent

		#region ISupportInitialize BeginInit / EndInit
		void ISupportInitialize.BeginInit()
		{
			// Set while designer-generated code adds tools; read through Initializing.
			this.initializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			// Cleared before the fixup, which walks the tree from the center tool, so tools see
			// initialization as finished.
			this.initializing = false;

            // Last toggled child tools can only be restored once the whole tree exists, which is
            // why this runs at EndInit.
            this.FixupLastToggledChildTools();
		}
		#endregion //ISupportInitialize BeginInit / EndInit

        #region IUltraControl Implementations

        #region IUltraControl.ComponentRole
        Infragistics.Win.AppStyling.ComponentRole IUltraControl.ComponentRole
		{
            // The component role comes from the style utilities, based on this component.
            get { return StyleUtils.GetComponentRole(this); }
		}
		#endregion //IUltraControl.ComponentRole

		#region IUltraControl.CreationFilter
        IUIElementCreationFilter IUltraControl.CreationFilter
		{
            get { return this.CreationFilter; }
		}
		#endregion //IUltraControl.CreationFilter

		#region IUltraControl.CursorFilter
        IUIElementCursorFilter IUltraControl.CursorFilter
		{
            get { return this.CursorFilter; }
		}
		#endregion //IUltraControl.CursorFilter

		#region IUltraControl.DefaultCursor
        Cursor IUltraControl.DefaultCursor
		{
			get { return Cursors.Default; }
		}
		#endregion //IUltraControl.DefaultCursor

		#region IUltraControl.DrawFilter
        IUIElementDrawFilter IUltraControl.DrawFilter
		{
            get { return this.DrawFilter; }
		}
		#endregion //IUltraControl.DrawFilter

		#region IUltraControl.FireMouseEnterElement
        void IUltraControl.FireMouseEnterElement(UIElementEventArgs e)
		{
			// Mouse enter and leave notifications from UI elements are forwarded to the host,
			// which the RadialMenuForm getter creates if needed.
			this.RadialMenuForm.OnMouseEnterElement(e);
		}
		#endregion //IUltraControl.FireMouseEnterElement

		#region IUltraControl.FireMouseLeaveElement
        void IUltraControl.FireMouseLeaveElement(UIElementEventArgs e)
		{
            this.RadialMenuForm.OnMouseLeaveElement(e);
		}
		#endregion //IUltraControl.FireMouseLeaveElement

		#region IUltraControl.IsFlatMode
        bool IUltraControl.IsFlatMode
		{
			// Always flat.
			get { return true; }
		}
		#endregion //IUltraControl.IsFlatMode

		#region IUltraControl.SelectionManager        
        ISelectionManager IUltraControl.SelectionManager
        {
            // No selection manager; the radial menu has no selectable items in that sense.
            get { return null; }
        }
		#endregion //IUltraControl.SelectionManager

		#region IUltraControl.SupportThemes        
        bool IUltraControl.SupportThemes
        {
            // Theme support is off, so drawing relies on appearances and style roles alone.
            get { return false; }
        }
        #endregion //IUltraControl.SupportThemes

        #endregion IUltraControl Implementations

		#region ImageList

		/// <summary>
		/// Gets the image list.
		/// </summary>
		System.Windows.Forms.ImageList IImageListProvider.ImageList
		{
			// Gives the AppearancesCollection the same image list as the ImageList property.
			get { return this.imageList; }
		}

		#endregion ImageList

		#region IDeserializationCallback.OnDeserialization implementation

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			// Forwards to the protected virtual OnDeserialization, which is empty here so derived
			// classes can override it.
			this.OnDeserialization();
		}

		#endregion IDeserializationCallback.OnDeserialization implementation 
        
		#region IMessageFilter.PreFilterMessage

		/// <summary>
		/// LinkDemand requires the immediate caller to have unmanaged code permission.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]				
		bool IMessageFilter.PreFilterMessage(ref Message msg)
		{
			// Returning true consumes the message so it is not dispatched further; falling out of
			// the switch returns false.
			int msgId = msg.Msg;
			switch ( msgId )
			{
                // KeyDown
				case 0x100:
                // SyskeyDown
				case 0x104:
				{
                    // The key tip manager exists only once the host form exists; the getter
                    // creates it on first access.
                    KeyTipManager ktm = this.KeyTipManager;

					// Becomes true when a pending key tip show consumed the first typed character.
					// The key tips loop below then starts at index 1: for characters "ab", only
					// 'b' reaches ProcessKey.
					bool processedKeyDuringPendingShow = false;

					// Delete any KeyTip waiting to be shown if the *current*
					// KeyDown is not an Alt key.
					//
                    if (msg.WParam.ToInt32() != (int)Keys.Menu &&
                        ktm.IsShowPending &&
                        null != this.currentKeyDownInfo && 
                        0 < this.currentKeyDownInfo.Characters.Length)
                    {
                        // The pending show gets only the first character of the current key-down,
                        // and only when this key is not Alt itself.
                        processedKeyDuringPendingShow = ktm.ProcessKeyDuringPendingShow(this.currentKeyDownInfo.Characters[0]);
                    }

					// The flag is cleared for every key-down, so a later Alt key-up shows key tips
					// only when Alt was the last key pressed.
					bool wasAltKeyPending = this.altKeyPending;
					// Any previous Alt key is no longer valid.
					//
					this.altKeyPending = false;
                    
                    // WParam holds the virtual key code for key messages.
                    switch ((int)msg.WParam)
					{
						// Alt alone arms the pending flag and schedules a delayed key tip show;
						// Alt together with Shift or Control does neither.
						case (int)Keys.Menu:
						{
                            Keys modifierKeys = Control.ModifierKeys;
                            if ((modifierKeys & (Keys.Shift | Keys.Control)) == 0)
                            {
                                this.altKeyPending = true;

                                // An active key tip session is not restarted by another Alt press.
                                if (!ktm.IsActive)
                                    ktm.ShowKeyTipsAfterDelay();
                            }
						}
						// The Alt key-down itself falls through to return false, so it is never
						// consumed here.
						break;

						// Pressing Control while Alt is held hides active key tips, but only at
						// the top container level.
						case (int)Keys.ControlKey:
                        {
                            // At deeper key tip levels, Alt+Control leaves the key tips showing.
                            if (ktm.IsActive && ktm.CurrentContainerLevel == 0)
                            {
                                Keys modifierKeys = Control.ModifierKeys;
                                if ((modifierKeys & Keys.Alt) != 0)
                                    ktm.HideKeyTips();
                            }
                        }
						break;

                        // Shift pressed while Alt is held hides key tips; HasKeyTipManager keeps
                        // this from creating a manager just to hide it.
                        case (int)Keys.ShiftKey:
                            {
                                if (this.HasKeyTipManager)
                                {
                                    Keys modifierKeys = Control.ModifierKeys;
                                    if ((modifierKeys & Keys.Alt) != 0)
                                        this.KeyTipManager.HideKeyTips();
                                }
                            }
                        break;

                        // Escape is consumed only while key tips are active, where it steps the
                        // key tip session back; otherwise it falls through unconsumed.
                        case (int)Keys.Escape:
                        {
                            if (ktm.IsActive)
                            {
                                ktm.ProcessEscKey();
                                return true;
                            }
                        }
                        break;

						default:
						{
							// With a list tool at the center, every other key goes to the pop-up
							// form's list handling, and its result decides whether the key is
							// consumed.
							if ( this.CenterTool is RadialMenuListTool )
							{
								KeyEventArgs keyData = RadialMenuUtilities.CreateKeyEventArgs( ref msg );

                                // The cast assumes a pop-up host; this path is reached through the
                                // filter manager, which tracks only pop-up menus.
                                UltraRadialMenuForm form = (UltraRadialMenuForm)this.RadialMenuForm;
                                return form.ProcessListToolKey(keyData);
							}
                            else
                            {
                                // A mapped key is only checked here (performAction false) and
                                // consumed; the action itself runs on the matching key-up through
                                // ProcessKeyMessage.
                                if (this.IsKeyMapped(ref msg))
                                    return true;

                                // While a tool has keyboard focus, every unmapped key is
                                // swallowed, so it is not also handed to key tips or the
                                // application.
                                if (this.KeyboardFocusedTool != null)
                                    return true;

                                // Key was pressed that was not mapped to a menu action.
                                //

                                // Perform KeyTips processing.
                                //
                                if (null != this.currentKeyDownInfo &&
                                    0 < this.currentKeyDownInfo.Characters.Length &&
                                    ktm.IsActive)
                                {
                                    // Starting at 1 skips the character the pending show already
                                    // used.
                                    int startChar = 0;
                                    if (processedKeyDuringPendingShow)
                                        startChar++;

                                    // Each character of the key-down, including those produced by
                                    // dead keys, is fed to the key tip manager in order.
                                    for (int i = startChar; i < this.currentKeyDownInfo.Characters.Length; i++)
                                    {
                                        char key = this.currentKeyDownInfo.Characters[i];
                                        ktm.ProcessKey(key);                                            
                                    }

                                    // Once key tips are active, the key-down is consumed even if
                                    // no key tip matched it.
                                    return true;
                                }

                                // Keys that are unmapped, with no focused tool and no active key
                                // tips, pass on to the application.
                                return false;
                            }

						}
					}
				}
				// Reached only by the Alt, Control, Shift and inactive-Escape cases, all of which
				// return false below.
				break;

				// KeyUp
				case 0x101:
				// SysKeyUp
				case 0x105:
				{
                    // An armed Alt is disarmed by any key-up; only a key-up of Alt itself, with
                    // the pop-up visible, toggles key tips.
                    if (this.altKeyPending)
                    {
                        // Reset altKeyPending and check to see if this is a system key
                        // up with the alt key that activates the keytips.
                        //
                        this.altKeyPending = false;
                        if ((int)msg.WParam == (int)Keys.Menu)
                        {
                            UltraRadialMenuForm form = (UltraRadialMenuForm)this.RadialMenuForm;
                            // If the pop-up is hidden, the Alt key-up falls through to normal key
                            // processing instead.
                            if (form.Visible)
                            {
                                // Active key tips are asked to hide; pending ones are shown at
                                // once without waiting for the delay.
                                if (this.keyTipManager.IsActive)
                                {
                                    if (this.keyTipManager.TryHideKeyTips())
                                    {
                                    }
                                }
                                else
                                {
                                    if (this.keyTipManager.IsShowPending)
                                    {
                                        this.ShowKeyTips();
                                    }
                                }

                                // The Alt key-up is consumed whether key tips were shown or
                                // hidden.
                                return true;
                            }
                        }
                    }

                    // Other key-ups perform their mapped action through the host's UI element; a
                    // handled key also hides any key tips.
                    bool isProcessed = this.ProcessKeyMessage(ref msg);
                    if (isProcessed)
                        this.keyTipManager.HideKeyTips();
                    return isProcessed;
				}
			}
			// Messages other than key-down and key-up are never consumed.
			return false;
		}

        #endregion //IMessageFilter.PreFilterMessage

		#endregion Interfaces

		#region Properties

		#region Public Properties (In alphabetical order)

		#region About

		/// <summary>
		/// Used for displaying an ellipses in the property grid to provide additional data about the component without showing it
		/// on the designer. This is not a browsable property and its use should be limited to design-time scenarios.
		/// </summary>
		[ DesignOnly( true ) ]
		[ LocalizedDescription( "LD_UltraRadialMenu_P_About" )]
		[ LocalizedCategory( "LC_Design" )]
		[ EditorBrowsable( EditorBrowsableState.Never )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [ParenthesizePropertyName(true)]
		[ Editor( typeof( Infragistics.Shared.AboutDialogEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		public object About
		{
			// Always null; the property exists only so the designer can show its About editor.
			get { return null; }
		}

		#endregion //About

		#region Appearances

        /// <summary>
        /// Collection of named appearances of this control.
        /// </summary>
		[LocalizedDescription("LD_UltraRadialMenu_P_Appearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        public AppearancesCollection Appearances
        {
            get
            {
                if ( null == this.appearances )
                {                    
					// Created with this menu as image list provider, so appearance images resolve
					// against ImageList.
					this.appearances = new AppearancesCollection( (IImageListProvider)this );

					// Hooked so edits to any named appearance reach OnSubObjectPropChanged and the
					// menu repaints.
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler; 
                }
                return this.appearances;
            }
        }

		/// <summary>
		/// Returns true if the object has any dirty properties and should be serialized.
		/// </summary>
		/// <returns></returns>		
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeAppearances() { return null != this.appearances && 0 < this.appearances.Count; }

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>		
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearances()
		{
            // Clears the entries but keeps the same collection instance, so the settings objects
            // bound to it stay bound.
            if (null != this.appearances)
                this.appearances.Clear();
		}				        
        #endregion //Appearances

		#region AutoGenerateKeyTips

		/// <summary>
		/// Determines whether to automatically generate KeyTips for root and second level tools.
		/// </summary>
		/// <remarks>
		/// <para class="note">
		/// <b>Note:</b> KeyTips are only generated for root and second level tools.
		/// </para>
		/// <para class="note">
		/// <b>Note:</b> If not set the KeyTips will automatically be generated 1-9 for root tool and 0 for first level
		/// tools that contain actions.
		/// </para>
		/// </remarks>
        [LocalizedDescription("LD_UltraRadialMenu_P_AutoGenerateKeyTips")]
        [LocalizedCategory("LC_Behavior")]        
        public bool AutoGenerateKeyTips
		{
			get { return this.autoGenerateKeyTips; }
			set
			{
				// Change notification fires only on a real change; nothing is dirtied, since key
				// tips are generated when they are shown.
				if ( value != this.autoGenerateKeyTips )
				{
					this.autoGenerateKeyTips = value;
					this.NotifyPropChange( PropertyIds.AutoGenerateKeyTips );
				}
			}
		}

		/// <summary>
		/// Returns true if the object has any dirty properties and should be serialized.
		/// </summary>
		/// <returns></returns>		
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeAutoGenerateKeyTips() { return !this.autoGenerateKeyTips; }

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetAutoGenerateKeyTips() { this.AutoGenerateKeyTips = DEFAULT_AutoGenerateKeyTips; }

		#endregion //AutoGenerateKeyTips		

		#region CenterTool

		/// <summary>
		/// Gets or sets the tool to display in the center of the radial menu.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialMenu_P_CenterTool")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public RadialMenuTool CenterTool
		{
            get
            {
                // The getter never returns null: the first read with no tool creates an empty root
                // tool and hooks it, including setting its tree's RadialMenu reference.
                if (null == this.centerTool)
                {
                    this.centerTool = new RadialMenuTool();
                    this.HookCenterTool(this.centerTool, true, true);
                }
                return this.centerTool;

            }
            set
            {
                // Assigning the current tool again is a no-op, so no events fire and nothing is
                // dirtied.
                if (this.centerTool == value)
                    return;

                // The tree's RadialMenu reference is touched only when the new tool belongs to
                // another menu or none. Drilling from root R to its child C (C.RadialMenu == this)
                // gives false, so R is unhooked and C hooked without resetting the tree's
                // reference.
                bool updateRadialMenuReference = null != value && value.RadialMenu != this;

                if (null != this.centerTool)
                {
                    // The old center is unhooked with the same flag, so its tree loses the menu
                    // reference only when a tool from another tree replaces it.
                    this.HookCenterTool(this.centerTool, false, updateRadialMenuReference);

                    // If the old center was a list tool, its value list is deactivated before the
                    // center changes.
                    this.CloseUpListTool();

                    // If the current center tool is being removed its descendant from the
                    // dictionaries.
                    // 
                    if (this.centerTool.IsDescendantOf(value))
                    {
                        // Per IsDescendantOf, when the old center lies beneath the new one (as
                        // when navigating back), its cached layout and rotation are removed so the
                        // next visit recomputes them.
                        if (null != this.wedgePlaceHoldersDictionary)
                            this.wedgePlaceHoldersDictionary.Remove(this.centerTool);

                        if (null != this.childToolOffsetDictionary)
                            this.childToolOffsetDictionary.Remove(this.centerTool);
                    }
                }

                // The field changes only after the old tool is fully unhooked, so notifications
                // from it no longer arrive.
                this.centerTool = value;

                if (null != this.centerTool)
                {
                    // The new center is hooked for change and dispose notifications; its tree is
                    // attached to this menu only under the condition computed above.
                    this.HookCenterTool(this.centerTool, true, updateRadialMenuReference);
                }

                // Marks UI elements, repaint and metrics dirty; metrics also reset the visible
                // tools. Cached wedge layouts of other centers are kept.
                this.Dirty(true, true, true, false, false, false);

                // A list tool as the new center drops its list down at once; any other tool makes
                // this a no-op.
                this.DropDownListTool();

                this.NotifyPropChange(PropertyIds.CenterTool);
            }
		}

        /// <summary>
        /// Returns true if the object has any dirty properties and should be serialized.
        /// </summary>
        /// <returns></returns>		
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCenterTool()
        {
            // Writes the tool only when one exists and the tool itself reports something to
            // persist.
            return null != this.centerTool && this.centerTool.ShouldSerialize();
        }

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetCenterTool()
        {
            // After the reset the field is null; the next read of CenterTool creates a fresh empty
            // tool.
            this.CenterTool = null;
        }
		#endregion //CenterTool

		#region CreationFilter
		
		/// <summary>
		/// An IUIElementCreationFilter that will receive notifications before elements
		/// used to represent the radial menu are created.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[DefaultValue(null)]
		public IUIElementCreationFilter CreationFilter
		{
            get { return this.creationFilter; }
			set
			{
				if ( value != this.creationFilter )
				{
                    // The filter is only stored; UI elements pick it up through
                    // IUltraControl.CreationFilter.
                    this.creationFilter = value;

                    this.NotifyPropChange(PropertyIds.CreationFilter);
				}
			}
		}
		#endregion //CreationFilter

		#region CurrentState

		/// <summary>
		/// Gets the current state of the radial menu.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public UltraRadialMenuStates CurrentState
		{
			get
			{
                // Flags combine with |=. Example: expanded, focus on a drillable tool under a
                // non-root center gives ActiveTool | CanDrillDown | CanNavigateBack | Expanded.
                UltraRadialMenuStates state = UltraRadialMenuStates.None;

				// Reading CenterTool here may create an empty center tool if none exists.
				RadialMenuTool centerTool = this.CenterTool;
                // A list tool at the center yields only ListTool, plus CanNavigateBack and
                // Expanded; keyboard focus flags are skipped.
                if (centerTool is RadialMenuListTool)
                {
                    state |= UltraRadialMenuStates.ListTool;
                }
                else
                {
                    RadialMenuTool tool = this.KeyboardFocusedTool;
                    if (tool != null)
                    {
                        state |= UltraRadialMenuStates.ActiveTool;

                        // Focus on the center button reports CenterButtonActive and never
                        // CanDrillDown.
                        if (this.CenterTool == tool)
                        {
                            state |= UltraRadialMenuStates.CenterButtonActive;
                        }
                        else
                        {
                            // CanDrillDown follows the focused tool's own drill-down button rule.
                            if (tool.ShouldShowDrillDownButton())
                                state |= UltraRadialMenuStates.CanDrillDown;
						}

						if ( tool is RadialMenuNumericGaugeTool )
							state |= UltraRadialMenuStates.NumericGaugeTool;
                    }
                }

                // CanNavigateBack calls NavigateBackHelper(false), so reading the state never
                // navigates.
                bool canNavigateBack = this.CanNavigateBack;
                if (canNavigateBack)
                    state |= UltraRadialMenuStates.CanNavigateBack;

				if (this.Expanded)
					state |= UltraRadialMenuStates.Expanded;
				
				return state;
			}
		}

		#endregion //CurrentState

		#region CursorFilter
		
		/// <summary>
		/// An IUIElementCursorFilter that will be called to determine whether to use the UI 
		/// element's default cursor.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IUIElementCursorFilter CursorFilter
		{
			get { return this.cursorFilter; }
			set
			{
				// The cursor filter is only stored and handed out through IUltraControl.
				if ( value != this.cursorFilter )
				{
					this.cursorFilter = value;
                    this.NotifyPropChange(PropertyIds.CursorFilter);
				}
			}
		}
		#endregion //CursorFilter

		#region DrawFilter
		
		/// <summary>
		/// An IUIElementDrawFilter that will receive notifications after the radial menu 
		/// is drawn.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[DefaultValue(null)]
		public IUIElementDrawFilter DrawFilter
		{
			get { return this.drawFilter; }
			set
			{
				if ( value != this.drawFilter )
				{
					// Setting a draw filter raises a change notification but does not repaint by
					// itself.
					this.drawFilter = value;

                    this.NotifyPropChange(PropertyIds.DrawFilter);
				}
			}
		}
		#endregion //DrawFilter 
        
        #region EventManager

		/// <summary>
		/// Provides the ability to suspend and resume one or more events. 
		/// </summary>
		[Browsable(false)]		
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]		
		public UltraRadialMenuEventManager EventManager
		{
			get
			{
				// Created on first use; FireEvent reaches it through this property, so every event
				// fire creates it if needed.
				if ( null == this.eventManager )
					this.eventManager = new UltraRadialMenuEventManager( this );

				return this.eventManager;
			}
		}
		#endregion //EventManager

		#region Expanded

		/// <summary>
		/// Gets or sets a value indicating whether the radial menu is in the Expanded state.
		/// </summary>
		/// <value>true if the radial menu is expanded or currently being expanded; false if the radial menu is currently being collapsed or is in the Collapsed state.</value>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_MenuSettings_P_Expanded")]
        public bool Expanded
		{
			get { return this.expanded; }
            set
            {
                // Setting the current value does nothing, so no list tool drop-down or filter
                // update repeats.
                if (this.expanded == value)
                    return;

                // The tooltip belongs to the old layout and is hidden before the state changes.
                this.HideToolTip();
                // If anything had keyboard focus, focus returns to the center button so it never
                // points at a wedge that is about to appear or disappear.
                if (this.KeyboardFocusedTool != null)
                    this.KeyboardFocusedTool = this.CenterTool;

                // The field is set before the list tool and filter updates, so code reacting to
                // them already sees the new value.
                this.expanded = value;

                RadialMenuListTool listTool = this.centerTool as RadialMenuListTool;
                if (listTool != null)
                {
                    // A list tool at the center drops down when expanding and closes up when
                    // collapsing.
                    if (this.expanded)
                        listTool.DropDown();
                    else
                        listTool.CloseUp();
                }

                // When shown as a pop-up, the message filter tracks the currently expanded menu
                // so that key tips and auto collapse can be provided.
                //
                if (!this.ShowAsControl && !this.DesignMode)
                {
                    // Setting the current expanded menu makes the filter manager collapse every
                    // other pop-up it tracks on this thread; collapsing clears the entry only if
                    // this menu held it.
                    if (this.expanded)
                        MessageFilterManager.SetCurrentExpandedManager(this);
                    else
                        MessageFilterManager.SetRadialMenuCollapsed(this);
                }

                // Repaint with new UI elements; visible tools are marked separately because
                // metrics are not dirtied here.
                this.Dirty(true, true, false, false, false, false);
                this.visibleToolsDirty = true;

                this.NotifyPropChange(PropertyIds.Expanded);
            }
		}

		/// <summary>
		/// Returns true if the object has any dirty properties and should be serialized.
		/// </summary>
		/// <returns></returns>		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeExpanded() { return this.expanded; }

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetExpanded()
		{
			// Goes through the setter, so resetting also collapses list tools and updates filter
			// tracking.
			this.Expanded = DEFAULT_Expanded;
		}
		#endregion //Expanded

		#region ImageList

		/// <summary>
		/// Returns/Sets the image list to use for tools displayed in a radial menu.
		/// </summary>		
		[LocalizedDescription("LD_UltraRadialMenu_P_ImageList")]
		[LocalizedCategory("LC_Appearance")]        
		public System.Windows.Forms.ImageList ImageList
		{
			get
			{
				return this.imageList;
			}
			set
			{
				// Only a real change raises NotifyPropChange; nothing is dirtied from here.
				if (this.imageList != value)
				{
					this.imageList = value;
					this.NotifyPropChange( PropertyIds.ImageList );
				}
			}
		}

		/// <summary>
		/// Returns true if the property value is not its default value.
		/// </summary>
		/// <returns></returns>		
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeImageList()
		{
			// Any non-null image list is persisted.
			return null != this.imageList;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>		
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetImageList()
		{
			this.ImageList = null;
		}
		#endregion //ImageList

		#region ImageTransparentColor
		
		/// <summary>
		/// Indicates the color that is treated to be transparent when rendering images.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note:</b> If ImageTransparentColor is set to Color.Empty the color used for transparency 
		/// is determined from the corner of the image.  Consider using <see cref="IImageProvider"/> in this scenario.</para>
		/// </remarks>
		/// <seealso cref="IImageProvider" /> 
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription( "LD_RadialMenu_P_ImageTransparentColor" ) ]
		public Color ImageTransparentColor
		{
			get
			{
				return this.imageTransparentColor;
			}
			set
			{
				// An equal color returns early, leaving the cached style values intact.
				if ( this.imageTransparentColor == value )
					return;

				this.imageTransparentColor = value;
                // Cached style values are dirtied too, because ImageTransparentColorResolved is
                // cached by StyleUtils and would otherwise keep returning the old color.
                this.Dirty(true, true, false, true, false, false);

                this.NotifyPropChange(PropertyIds.ImageTransparentColor);
			}
		}
		
		/// <summary>
		/// Returns true if the property value is not its default value.
		/// </summary>
		/// <returns></returns>		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeImageTransparentColor()
		{
			// Only a color other than Color.Empty is persisted.
			return this.imageTransparentColor != DEFAULT_ImageTransparentColor;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetImageTransparentColor()
		{
			this.ImageTransparentColor = DEFAULT_ImageTransparentColor;
		}
		#endregion //ImageTransparentColor

		#region KeyActionMappings
		
        /// <summary>
        /// Returns a reference to the keyboard mappings for the radial menu.
        /// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )] 
        public UltraRadialMenuKeyActionMappings KeyActionMappings
        {
            get
            {
                // Created with its built-in mappings the first time keyboard handling or a caller
                // asks for it.
                if (null == this.keyActionMappings)
                    this.keyActionMappings = new UltraRadialMenuKeyActionMappings();

				return this.keyActionMappings;
            }            
        }
		#endregion //KeyActionMappings

		#region MenuSettings

		/// <summary>
		/// Object that manages the appearance and behavior of the radial menu.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraRadialMenu_P_MenuSettings")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public MenuSettings MenuSettings
		{
			get 
			{
				if ( null == this.menuSettings )
				{
					// Creating the settings forces Appearances into existence, so named
					// appearances have a collection to resolve against.
					this.menuSettings = new MenuSettings( this.Appearances );
					// Hooked so WedgeCount, Size and appearance changes reach
					// OnSubObjectPropChanged.
					this.menuSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					
				}
				return this.menuSettings;
			}
		}

		/// <summary>
		/// Returns true if the radial menu's MenuSettings property has been explicitly set or if the property is in use.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal bool HasMenuSettings
		{
			// Tests the field, so callers can check for settings without creating them.
			get { return null != this.menuSettings; }
		}		

		/// <summary>
		/// Returns true if the object has any dirty properties and should be serialized.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeMenuSettings()
		{
			// Short-circuits so that checking for serialization never creates the settings object.
			return this.HasMenuSettings && this.MenuSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>		
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMenuSettings()
		{
			// Resets the existing object's values in place instead of replacing it, so handlers
			// and appearance bindings stay attached.
			if ( this.HasMenuSettings )
				this.MenuSettings.Reset();
		}
		#endregion //MenuSettings

		#region OwningControl
        /// <summary>
        /// The control that lost focus as a result of this menu being used.
        /// </summary>
		[Browsable( false ) ]
		[DefaultValue(null)]
		public Control OwningControl
		{
			get { return this.owningControl; }
			set
			{
				// Only stored; no notification or repaint, since it matters only for routing key
				// messages.
				if ( this.owningControl == value )
					return;

				this.owningControl = value;
			}
		}
		#endregion //OwningControl

		#region ScrollBarLook
        /// <summary>
        /// Gets or sets the <see cref="ScrollBarLook"/> which determines the appearance of the child tool scroll buttons.
        /// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraRadialMenu_P_ScrollBarLook")]
		public ScrollBarLook ScrollBarLook
		{
			get 
			{ 
				// A default look is created, hooked and bound to Appearances on first read, so the
				// property never returns null.
				if ( null == this.scrollBarLook )
				{
					this.scrollBarLook = new ScrollBarLook();
					this.scrollBarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.scrollBarLook.InitializeAppearances( this.Appearances );
				}
				return this.scrollBarLook; 
			}
			set
			{
				if ( this.scrollBarLook == value )
					return;

				// The old look is unhooked and unbound before the new one is attached, so it no
				// longer notifies this menu or uses its appearances.
				if ( null != this.scrollBarLook )
				{
					this.scrollBarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.scrollBarLook.InitializeAppearances( (AppearancesCollection)null );
				}

				// A null value is allowed; the next read of the getter replaces it with a new
				// default look.
				this.scrollBarLook = value;

				if ( null != this.scrollBarLook )
				{
					this.scrollBarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.scrollBarLook.InitializeAppearances( this.Appearances );
				}

				// Notifies without dirtying; changes inside the look itself arrive later through
				// OnSubObjectPropChanged.
				this.NotifyPropChange( PropertyIds.ScrollBarLook );
			}
		}

		/// <summary>
		/// Returns true if ScrollBarLook object is explicitly set to a non-null value.
		/// </summary>
		internal bool HasScrollBarLook
		{
			// Tests the field, so the getter's lazy creation is not triggered.
			get { return null != this.scrollBarLook; }
		}

		/// <summary>
		/// Returns whether ScrollBarLook object should be serialized.
		/// </summary>
		protected bool ShouldSerializeScrollBarLook( )
		{
			// Persisted only when a look exists and reports changes of its own.
			return null != this.scrollBarLook && this.scrollBarLook.ShouldSerialize( );
		}

		/// <summary>
		/// Resets ScrollBarLook object.
		/// </summary>
		public void ResetScrollBarLook( )
		{
			// Goes through the setter, which unhooks the current look; the getter then builds a
			// fresh default.
			this.ScrollBarLook = null;
		}
		#endregion ScrollBarLook

		#region ToolSettings

		/// <summary>
		/// Object that manages the appearance and behavior of tools in the radial menu.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraRadialMenu_P_ToolSettings")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ToolSettings ToolSettings
		{
			get 
			{ 
				// Created against Appearances and hooked for change notifications, like
				// MenuSettings.
				if ( null == this.toolSettings )
				{
					this.toolSettings = new ToolSettings( this.Appearances );
					this.toolSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.toolSettings; 
			}
		}

		/// <summary>
		/// Returns true if the radial menu's ToolSettings property has been explicitly set or if the property is in use.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal bool HasToolSettings
		{
			// Tests the field, so no settings object is created just to ask.
			get { return null != this.toolSettings; }
		}
		
		/// <summary>
		/// Returns true if the object has any dirty properties and should be serialized.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeToolSettings()
		{
			// Short-circuits before reading ToolSettings, so serialization checks never create it.
			return this.HasToolSettings && this.ToolSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>		
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetToolSettings()
		{ 
			// Resets values in place and keeps the instance and its handlers.
			if ( this.HasToolSettings )
				this.ToolSettings.Reset();
		}
		#endregion //ToolSettings		

		#endregion Public Properties (In alphabetical order)

		#region Internal Properties (In alphabetical order)

		#region ActiveControlOfActiveForm
		/// <summary>
		/// Returns the innermost active control of the active form.
		/// </summary>
		protected virtual Control ActiveControlOfActiveForm
		{
			// Virtual starting point for the filter manager's parent-chain walk: the innermost
			// active control of the active form.
			get { return UltraRadialMenu.GetActiveControl( RadialMenuUtilities.ActiveForm ); }
		}

		#endregion //ActiveControlOfActiveForm

		#region KeyboardFocusedTool

		internal RadialMenuTool KeyboardFocusedTool
		{
			get { return this.keyboardFocusedTool; }
			set
			{
				// Setting the same tool again skips the tooltip and repaint.
				if ( this.keyboardFocusedTool == value )
					return;

				this.keyboardFocusedTool = value;

				// The newly focused tool shows its tooltip; ShowToolTip hides it and returns false
				// for the center tool.
				if ( null != this.keyboardFocusedTool )
					this.RadialMenuForm.RadialMenu.ShowToolTip( this.keyboardFocusedTool );

				// Repaint only: Dirty with only invalidate set calls Invalidate on the host when
				// it exists, without rebuilding UI elements.
				this.Dirty( false, true, false, false, false, false );
			}
		}

		#endregion //KeyboardFocusedTool

		#region AutoCollapse

		/// <summary>
		/// Internal and without change notification; read only by PerformAutoCollapse.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_MenuSettings_P_AutoCollapse")]
		internal bool AutoCollapse
		{
			get { return this.autoCollapse; }
			set
			{
				if ( this.autoCollapse == value )
					return;

				this.autoCollapse = value;
			}
		}

		#endregion //AutoCollapse

		#region BorderStyleResolved

		internal virtual UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				// On a cache hit the value is returned directly; the cache lives in StyleUtils and
				// is cleared by Dirty with cachedStyleProperties.
				object retValue;
				if ( StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.BorderStyle, out retValue ) )
					return (UIElementBorderStyle)retValue;

				UIElementBorderStyle defaultValue = UIElementBorderStyle.None;
				UIElementBorderStyle propertyValue = this.HasMenuSettings ? this.MenuSettings.BorderStyle : UIElementBorderStyle.Default;

                UIRole role = StyleUtils.GetRole(this, StyleUtils.Role.RadialMenu);
                // On a miss the role and MenuSettings.BorderStyle are combined with a None default
                // and the result cached. Reading MenuSettings here creates the settings if they
                // did not exist.
                retValue = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStyle, role, this.MenuSettings.BorderStyle, defaultValue);

				return (UIElementBorderStyle)retValue;
			}
		}

		#endregion //BorderStyleResolved

		#region BorderStyleCenterButtonResolved

		internal virtual UIElementBorderStyle BorderStyleCenterButtonResolved
		{
			get
			{
                object retValue;
                if (StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStyleCenterButton, out retValue))
                    return (UIElementBorderStyle)retValue;

                // Center button borders default to Solid, unlike the menu's None.
                UIElementBorderStyle defaultValue = UIElementBorderStyle.Solid;
                UIElementBorderStyle propertyValue = this.HasMenuSettings ? this.MenuSettings.BorderStyleCenterButton : UIElementBorderStyle.Default;

                UIRole role = StyleUtils.GetRole(this, StyleUtils.Role.RadialMenuCenterButton);
                // Uses the center button role and MenuSettings.BorderStyleCenterButton.
                retValue = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStyleCenterButton, role, this.MenuSettings.BorderStyleCenterButton, defaultValue);

                return (UIElementBorderStyle)retValue;
			}
		}

		#endregion //BorderStyleCenterButtonResolved

		#region BorderStyleInnerRingResolved

		internal virtual UIElementBorderStyle BorderStyleInnerRingResolved
		{
			get
			{
                object retValue;
                if (StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStyleInnerRing, out retValue))
                    return (UIElementBorderStyle)retValue;

                // Inner ring borders default to None.
                UIElementBorderStyle defaultValue = UIElementBorderStyle.None;
                UIElementBorderStyle propertyValue = this.HasMenuSettings ? this.MenuSettings.BorderStyleInnerRing : UIElementBorderStyle.Default;

                UIRole role = StyleUtils.GetRole(this, StyleUtils.Role.RadialMenuInnerRing);
                retValue = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStyleInnerRing, role, this.MenuSettings.BorderStyleInnerRing, defaultValue);

                return (UIElementBorderStyle)retValue;
			}
		}

		#endregion //BorderStyleInnerRingResolved

		#region BorderStyleToolResolved

		internal virtual UIElementBorderStyle BorderStyleToolResolved
		{
			get
			{
                object retValue;
                if (StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStyleTool, out retValue))
                    return (UIElementBorderStyle)retValue;

                // Tool borders default to None and are read from ToolSettings, which this creates
                // if needed.
                UIElementBorderStyle defaultValue = UIElementBorderStyle.None;
                UIElementBorderStyle propertyValue = this.HasMenuSettings ? this.ToolSettings.BorderStyle : UIElementBorderStyle.Default;

                UIRole role = StyleUtils.GetRole(this, StyleUtils.Role.RadialMenuTool);
                retValue = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStyleTool, role, this.ToolSettings.BorderStyle, defaultValue);

                return (UIElementBorderStyle)retValue;
			}
		}

		#endregion //BorderStyleToolResolved

		#region BorderStyleToolInnerResolved

		internal virtual UIElementBorderStyle BorderStyleToolInnerResolved
		{
			get
			{
                object retValue;
                if (StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStyleToolInner, out retValue))
                    return (UIElementBorderStyle)retValue;

                // The inner tool area defaults to a Solid border and resolves against the inner
                // tool area role.
                UIElementBorderStyle defaultValue = UIElementBorderStyle.Solid;
                UIElementBorderStyle propertyValue = this.HasMenuSettings ? this.ToolSettings.BorderStyleInner : UIElementBorderStyle.Default;

                UIRole role = StyleUtils.GetRole(this, StyleUtils.Role.RadialMenuInnerToolArea);
                retValue = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStyleToolInner, role, this.ToolSettings.BorderStyleInner, defaultValue);

                return (UIElementBorderStyle)retValue;
			}
		}

		#endregion //BorderStyleToolInnerResolved

		#region BorderStyleToolOuterResolved

		internal virtual UIElementBorderStyle BorderStyleToolOuterResolved
		{
			get
			{
                object retValue;
                if (StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStyleToolOuter, out retValue))
                    return (UIElementBorderStyle)retValue;

                // The outer part of a tool defaults to Solid and resolves against the drill-down
                // button role.
                UIElementBorderStyle defaultValue = UIElementBorderStyle.Solid;
                UIElementBorderStyle propertyValue = this.HasMenuSettings ? this.ToolSettings.BorderStyleOuter : UIElementBorderStyle.Default;

                UIRole role = StyleUtils.GetRole(this, StyleUtils.Role.RadialMenuDrillDownButton);
                retValue = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStyleToolOuter, role, this.ToolSettings.BorderStyleOuter, defaultValue);

                return (UIElementBorderStyle)retValue;
			}
		}

		#endregion //BorderStyleToolOuterResolved

		#region BorderStyleOuterRingResolved

		internal virtual UIElementBorderStyle BorderStyleOuterRingResolved
		{
			get
			{
                object retValue;
                if (StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStyleOuterRing, out retValue))
                    return (UIElementBorderStyle)retValue;

                // The outer ring defaults to None and uses its own role.
                UIElementBorderStyle defaultValue = UIElementBorderStyle.None;
                UIElementBorderStyle propertyValue = this.HasMenuSettings ? this.MenuSettings.BorderStyleOuterRing : UIElementBorderStyle.Default;

                UIRole role = StyleUtils.GetRole(this, StyleUtils.Role.RadialMenuOuterRing);
                retValue = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStyleOuterRing, role, this.MenuSettings.BorderStyleOuterRing, defaultValue);

                return (UIElementBorderStyle)retValue;
			}
		}

		#endregion //BorderStyleOuterRingResolved

		#region CanNavigateBack

		internal bool CanNavigateBack
        {
            // Checks without navigating.
            get { return this.NavigateBackHelper(false); }
        }

		#endregion //CanNavigateBack

		#region ColorToolReplaceableColorResolved

		internal Color ColorToolReplaceableColorResolved
		{
			// Only an explicitly set color counts; otherwise the static ToolSettings default is
			// used, even when a settings object exists.
			get { return this.HasToolSettings && this.ToolSettings.ShouldSerializeColorToolReplaceableColor() ? this.ToolSettings.ColorToolReplaceableColor : ToolSettings.DEFAULT_ColorToolReplaceableColor; }
		}

		#endregion //ColorToolReplaceableColorResolved

		#region HasKeyboardFocus

        internal bool HasKeyboardFocus
		{
            // Reflects the last SetKeyboardFocus call.
            get { return this.keyboardFocus; }
		}

		#endregion //HasKeyboardFocus

		#region ImageTransparentColorResolved
        internal Color ImageTransparentColorResolved
        {
            get
            {
                object retValue;
                // Computed only on a cache miss; later reads return the cached value until cached
                // style values are dirtied.
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.ImageTransparentColor, out retValue))
                {
                    Color defaultValue = DEFAULT_ImageTransparentColor;
                    Color propertyValue = this.ImageTransparentColor;

                    Infragistics.Win.AppStyling.ComponentRole compRole = this.ComponentRole;

                    object role1 = compRole.GetProperty("ImageTransparentColor");

                    // The property value and its Empty default are passed with Color.Transparent
                    // as the final fallback, and the result is cached.
                    retValue = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.ImageTransparentColor, propertyValue,
                        defaultValue, Color.Transparent);
                }

                return (Color)retValue;
            }
        }
		#endregion //ImageTransparentColorResolved

		#region Initializing

		internal bool Initializing
		{
			// True only between BeginInit and EndInit.
			get { return this.initializing; }
		}

		#endregion //Initializing

		#region IsInDesignerMode

		internal bool IsInDesignerMode
		{
			get { return this.isInDesignerMode; }
		}
		#endregion //IsInDesignerMode

		#region ShowAsControl

		internal bool ShowAsControl
		{
			// Designer mode always means control hosting; the setter only stores the flag and does
			// not replace an existing host.
			get { return this.showAsControl || this.IsInDesignerMode; }
			set { this.showAsControl = value; }
		}

		#endregion //ShowAsControl

		#region IsDesignMode

		internal bool IsDesignMode
		{
			// The site-based DesignMode of the component, distinct from the isInDesignerMode
			// constructor flag.
			get { return base.DesignMode; }
		}
		#endregion //IsDesignMode

		#region IsDisposed
        internal bool IsDisposed
        {
            get { return this.isDisposed; }
        }
		#endregion //IsDisposed

		#region IsDisposing
        internal bool IsDisposing
        {
            get { return this.isDisposing; }
        }
		#endregion //IsDisposing

		#region IsShowingAsList

		internal bool IsShowingAsList
		{
			// List mode is decided by the center tool's type alone; ShouldShowRings and
			// ShouldShowCenterTool depend on it.
			get {  return this.CenterTool is RadialMenuListTool; }
		}

		#endregion //IsShowingAsList

		#region KeyTipManager

		internal KeyTipManager KeyTipManager
        {
            get
            {
                // Stays null until a host exists, so callers that can run without a host must
                // expect null.
                if ( null == this.keyTipManager && null != this.radialMenuForm )
                    this.keyTipManager = new KeyTipManager( (IKeyTipContainer)this.radialMenuForm, (IKeyTipOwner)this.radialMenuForm );
                return this.keyTipManager;
            }
        }

		internal bool HasKeyTipManager
		{
			// Tests the field without creating a manager.
			get { return null != this.keyTipManager; }
		}
		#endregion //KeyTipManager		

		#region NumericGaugeToolTrackColor1Resolved

		internal Color NumericGaugeToolTrackColor1Resolved
		{
			get
			{
                object retValue;
                // Same pattern for every numeric gauge color below: cached in StyleUtils, and on a
                // miss resolved from the ToolSettings value (Color.Empty when there are no
                // settings), its default and a fixed resolved default.
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.NumericGaugeToolTrackColor1, out retValue))
                {
                    Color defaultValue = ToolSettings.DEFAULT_NumericGaugeToolTrackColor1;
                    // Color.Empty stands for "not set" when no settings object exists, so the
                    // defaults decide.
                    Color propertyValue = this.HasToolSettings ? this.ToolSettings.NumericGaugeToolTrackColor1 : Color.Empty;

                    Infragistics.Win.AppStyling.ComponentRole compRole = this.ComponentRole;

                    object role1 = compRole.GetProperty("NumericGaugeToolTrackColor1");

                    retValue = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.NumericGaugeToolTrackColor1, propertyValue,
                        defaultValue, ToolSettings.DEFAULT_NumericGaugeToolTrackColor1Resolved);
                }

                return (Color)retValue;
			}
		}

		#endregion //NumericGaugeToolTrackColor1Resolved

		#region NumericGaugeToolTrackColor2Resolved

		internal Color NumericGaugeToolTrackColor2Resolved
		{
			get
			{
                object retValue;
                // Second track color, resolved and cached the same way as the first.
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.NumericGaugeToolTrackColor2, out retValue))
                {
                    Color defaultValue = ToolSettings.DEFAULT_NumericGaugeToolTrackColor2;
                    Color propertyValue = this.HasToolSettings ? this.ToolSettings.NumericGaugeToolTrackColor2 : Color.Empty;

                    Infragistics.Win.AppStyling.ComponentRole compRole = this.ComponentRole;

                    object role1 = compRole.GetProperty("NumericGaugeToolTrackColor2");

                    retValue = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.NumericGaugeToolTrackColor2, propertyValue,
                        defaultValue, ToolSettings.DEFAULT_NumericGaugeToolTrackColor2Resolved);
                }

                return (Color)retValue;
			}
		}

		#endregion //NumericGaugeToolTrackColor2Resolved

		#region NumericGaugeToolTickmarkColorResolved

		internal Color NumericGaugeToolTickmarkColorResolved
		{
			get
			{
                object retValue;
                // Tickmark color, resolved and cached the same way.
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.NumericGaugeToolTickmarkColor, out retValue))
                {
                    Color defaultValue = ToolSettings.DEFAULT_NumericGaugeToolTickmarkColor;
                    Color propertyValue = this.HasToolSettings ? this.ToolSettings.NumericGaugeToolTickmarkColor : Color.Empty;

                    Infragistics.Win.AppStyling.ComponentRole compRole = this.ComponentRole;

                    object role1 = compRole.GetProperty("NumericGaugeToolTickmarkColor");

                    retValue = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.NumericGaugeToolTickmarkColor, propertyValue,
                        defaultValue, ToolSettings.DEFAULT_NumericGaugeToolTickmarkColorResolved);
                }

                return (Color)retValue;
			}
		}

		#endregion //NumericGaugeToolTickmarkColorResolved

		#region NumericGaugeToolValueNeedleColorResolved

		internal Color NumericGaugeToolValueNeedleColorResolved
		{
			get
			{
                object retValue;
                // Needle color for the value, resolved and cached the same way.
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.NumericGaugeToolValueNeedleColor, out retValue))
                {
                    Color defaultValue = ToolSettings.DEFAULT_NumericGaugeToolValueNeedleColor;
                    Color propertyValue = this.HasToolSettings ? this.ToolSettings.NumericGaugeToolValueNeedleColor : Color.Empty;

                    Infragistics.Win.AppStyling.ComponentRole compRole = this.ComponentRole;

                    object role1 = compRole.GetProperty("NumericGaugeToolValueNeedleColor");

                    retValue = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.NumericGaugeToolValueNeedleColor, propertyValue,
                        defaultValue, ToolSettings.DEFAULT_NumericGaugeToolValueNeedleColorResolved);
                }

                return (Color)retValue;
			}
		}

		#endregion //NumericGaugeToolValueNeedleColorResolved

		#region NumericGaugeToolHotTrackNeedleColorResolved

		internal Color NumericGaugeToolHotTrackNeedleColorResolved
		{
			get
			{
                object retValue;
                // Needle color while hot tracked, resolved and cached the same way.
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.NumericGaugeToolHotTrackNeedleColor, out retValue))
                {
                    Color defaultValue = ToolSettings.DEFAULT_NumericGaugeToolHotTrackNeedleColor;
                    Color propertyValue = this.HasToolSettings ? this.ToolSettings.NumericGaugeToolHotTrackNeedleColor : Color.Empty;

                    Infragistics.Win.AppStyling.ComponentRole compRole = this.ComponentRole;

                    object role1 = compRole.GetProperty("NumericGaugeToolHotTrackNeedleColor");

                    retValue = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.NumericGaugeToolHotTrackNeedleColor, propertyValue,
                        defaultValue, ToolSettings.DEFAULT_NumericGaugeToolHotTrackNeedleColorResolved);
                }

                return (Color)retValue;
			}
		}

		#endregion //NumericGaugeToolHotTrackNeedleColorResolved

		#region NumericToolValueLabelOffsetResolved

		internal Point NumericToolValueLabelOffsetResolved
		{
			get
			{
                object retValue;
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.NumericToolValueLabelOffset, out retValue))
                {
                    Nullable<Point> defaultValue = ToolSettings.DEFAULT_NumericToolValueLabelOffset;
                    Nullable<Point> propertyValue;
                    // Only an offset explicitly set on ToolSettings counts; otherwise null is
                    // passed so the defaults apply.
                    if (this.HasToolSettings && this.ToolSettings.ShouldSerializeNumericToolValueLabelOffset())
                        propertyValue = this.ToolSettings.NumericToolValueLabelOffset;
                    else
                        propertyValue = null;

                    Infragistics.Win.AppStyling.ComponentRole compRole = this.ComponentRole;

                    object role1 = compRole.GetProperty("NumericToolValueLabelOffset");

                    retValue = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.NumericToolValueLabelOffset, propertyValue,
                        defaultValue, UltraRadialMenu.DEFAULT_NumericToolValueLabelOffset);
                }

                // The cached value is unboxed to Point, so the resolver must have produced a
                // non-null offset by this point.
                return (Point)retValue;
			}
		}

		#endregion //NumericToolValueLabelOffsetResolved

		#region NumericToolValueLabelVisibleResolved

		internal bool NumericToolValueLabelVisibleResolved
		{
			get
			{
                object retValue;
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.NumericToolValueLabelVisible, out retValue))
                {
                    // Starts from Default, with DefaultableBoolean.True as the final fallback, so
                    // an unset label resolves to visible.
                    DefaultableBoolean defaultValue = DefaultableBoolean.Default;
                    object propertyValue;
                    if (this.HasToolSettings && this.ToolSettings.ShouldSerializeNumericToolValueLabelVisible())
                        propertyValue = this.ToolSettings.NumericToolValueLabelVisible;
                    else
                        propertyValue = null;

                    Infragistics.Win.AppStyling.ComponentRole compRole = this.ComponentRole;

                    object role1 = compRole.GetProperty("NumericToolValueLabelVisible");

                    retValue = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.NumericToolValueLabelVisible, propertyValue,
                        defaultValue, UltraRadialMenu.DEFAULT_NumericToolValueLabelVisible);
                }

                // Only a resolved True counts as visible; False, and Default if it survives
                // resolution, both hide the label.
                return (DefaultableBoolean)retValue == DefaultableBoolean.True;
			}
		}

		#endregion //NumericToolValueLabelVisibleResolved

		#region RadialMenuForm
		
		internal IUltraRadialMenuForm RadialMenuForm
		{
			get
			{
				// The host is created on first need: a pop-up form unless ShowAsControl, which
				// includes designer mode.
				if ( null == this.radialMenuForm )
				{
					if ( !this.ShowAsControl )
						this.radialMenuForm = new UltraRadialMenuForm( this );
					else
						this.radialMenuForm = new UltraRadialMenuControl( this );

					((Control)this.radialMenuForm).Disposed += new EventHandler( this.UltraRadialMenuForm_Disposed );

					// Runs after the field is assigned, because VerifyFormSize tests the field and
					// sizes the host from MenuSettings.Size.
					this.VerifyFormSize();
				}

				return this.radialMenuForm;
			}
		}
        #endregion //RadialMenuForm		        

		#region ShowToolTipsResolved

		internal bool ShowToolTipsResolved
		{
			// True unless ShowToolTips was explicitly set to something other than True; an unset
			// value shows tooltips.
			get { return !this.HasToolSettings || !this.ToolSettings.ShouldSerializeShowToolTips() || DefaultableBoolean.True == this.ToolSettings.ShowToolTips; }
		} 
		#endregion //ShowToolTipsResolved

        #region SubObjectPropChangeHandler

        /// <summary>
        /// Returns the handler that receives property change notifications of sub objects.
        /// </summary>
        protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        {
            get
            {
                // Created once and reused, so the same instance is used to add and remove the
                // handler.
                if (this.subObjectPropChangeHandler == null)
                    this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

                return this.subObjectPropChangeHandler;
            }
        }

        #endregion //SubObjectPropChangeHandler

		#region ToolTip		
        internal ToolTip ToolTip
        {
            get
            {
                // The tooltip is tied to the host control, so reading it also creates the host.
                if ( null == this.toolTip )
                    this.toolTip = new ToolTip( (Control)this.RadialMenuForm, this.ComponentRole  );
                return this.toolTip;
            }
        }
		#endregion //ToolTip		

		#region VisibleTools

		internal List<RadialMenuTool> VisibleTools
		{
			get 
			{
				// Drops a stale list first; the null check below then rebuilds it.
				this.VerifyVisibleTools();

				if ( null == this.visibleTools )
					this.BuildVisibleTools();
				

				return this.visibleTools; 
			}
		}		

		#endregion //VisibleTools

		#region WedgePlaceHolders

		internal WedgePlaceHolder[] WedgePlaceHolders
		{
			// The layout of the current center tool, taken from the per-center cache.
			get { return this.GetWedgePlaceHolders(this.CenterTool); }
		}

		#endregion //WedgePlaceHolders		

		#endregion Internal Properties (In alphabetical order)

		#endregion //Properties

		#region Methods

		#region Public methods


        #region LoadFromBinary

        /// <summary>
        /// Loads the menu from a stream that has binary encoded menu data.
        /// </summary>
        /// <param name="stream">Stream that contains a save menu</param>
        public void LoadFromBinary(Stream stream)
        {
            // Binary counterparts of the XML methods; both overloads share LoadFromBinaryHelper.
            this.LoadFromBinaryHelper(stream);
        }

        /// <summary>
        /// Loads the menu from a file that has binary encoded menu data.
        /// </summary>
        /// <param name="filename">Path of the file</param>
        public void LoadFromBinary(string filename)
        {
            // FileMode.Open throws for a missing file; the stream is closed in finally.
            FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read);
            try
            {
                this.LoadFromBinaryHelper(stream);
            } 
            finally
            {
                stream.Close();
            }
        }

        private void LoadFromBinaryHelper(Stream stream)
        {
            // Same setup as the XML path, but with BinaryFormatter; LoadHelper installs the
            // binder.
            BinaryFormatter serializer = new BinaryFormatter();
            serializer.AssemblyFormat = FormatterAssemblyStyle.Simple;
            IFormatter formatter = serializer;
            this.LoadHelper(stream, formatter);
        }

        private void LoadHelper(Stream stream, IFormatter formatter)
        {
            UltraRadialMenuStreamer streamer = null;
            // The binder is installed before Deserialize, so it takes part in resolving every type
            // read from the stream.
            formatter.Binder = new UltraRadialMenuBinder();

            try
            {
                // Anything other than an UltraRadialMenuStreamer yields null through as, which
                // skips the reset below.
                streamer = formatter.Deserialize(stream) as UltraRadialMenuStreamer;
            }
            catch (Exception e)
            {
                // Deserialization failures are wrapped in an ApplicationException with a localized
                // message.
                throw new ApplicationException(SR.GetString("LE_V2_Exception_42"), e);
            }

            if (streamer != null)
            {
				// Reset(false) clears everything except ImageList, which the streamer does not
				// carry.
				this.Reset( false );
				// Replaces appearances, settings, look and center tool with the loaded objects and
				// rewires their handlers.
				this.InitializeFrom( streamer );
            }

            // All six flags are set, so every cache and the host's elements are rebuilt after a
            // load.
            this.Dirty( true, true, true, true, true, true );

            // Lets a designer record the change when the load happens at design time.
            if (this.DesignMode)
                this.NotifyDesignEnvironmentOfChange();
        }

        #endregion //LoadFromBinary

        #region SaveAsBinary

        /// <summary>
        /// Stores a representation of the menu's  properties to a stream using binary encoding
        /// </summary>
        /// <param name="stream">Stream that contains a save menu</param>
        public void SaveAsBinary(Stream stream)
        {
            // Both overloads share SaveAsBinaryHelper.
            this.SaveAsBinaryHelper(stream);
        }

        /// <summary>
        /// Stores a representation of the menu's properties to a stream using binary encoding
        /// </summary>
        /// <param name="filename">Path of the file</param>
        public void SaveAsBinary(string filename)
        {
            // FileMode.Create replaces any existing file.
            FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write);
            try
            {
                this.SaveAsBinaryHelper(stream);
            } 
            finally
            {
                stream.Close();
            }
        }

        private void SaveAsBinaryHelper(Stream stream)
        {
            // Same streamer-in-context setup as SaveAsXmlHelper, with a binary formatter.
            UltraRadialMenuStreamer streamer = new UltraRadialMenuStreamer(this);
            StreamingContext context = new StreamingContext(
                StreamingContextStates.Persistence,
                streamer);

            BinaryFormatter serializer = new BinaryFormatter(null, context);
            serializer.AssemblyFormat = FormatterAssemblyStyle.Simple;
            
            try
            {
                // Serialize failures are wrapped in an ApplicationException with a localized
                // message.
                serializer.Serialize(stream, streamer);
            }
            catch (Exception e)
            {
                throw new System.ApplicationException(SR.GetString("LE_V2_Exception_43"), e);
            }
        }

        #endregion //SaveAsBinary		

		#endregion Public methods

        #region Private and Internal methods
		
		#region AddRemoveMessageFilter

		private void AddRemoveMessageFilter(bool add)
		{
			// Only runtime pop-ups use the global filter; embedded and design-time menus get their
			// input through normal control messages.
			if (this.ShowAsControl || this.DesignMode)
				return;

			if (add)
				UltraRadialMenu.MessageFilterManager.AddManager(this);
			else
				UltraRadialMenu.MessageFilterManager.RemoveManager(this);
        }

        #endregion //AddRemoveMessageFilter	
    
		#region BuildVisibleTools

		private void BuildVisibleTools()
		{
			// A set collapses a tool spanning several wedges to one entry: a WedgeSpan-2 tool
			// fills two placeholders but appears once.
			HashSet<RadialMenuTool> visibleTools = new HashSet<RadialMenuTool>();

			// Collapsed menus show no wedge tools, so the list stays empty.
			if (this.Expanded == true)
			{
				foreach( WedgePlaceHolder holder in this.WedgePlaceHolders )
				{
					if ( null != holder )
					{
						RadialMenuTool tool = holder.Tool;

						if ( null != tool ) 
						{
							visibleTools.Add( holder.Tool );
						}
					}
				}
			}

			// The list order is the set's enumeration order; GetRelatedVisibleTool uses this order
			// for next and previous.
			this.visibleTools = new List<RadialMenuTool>(visibleTools);
		} 
		#endregion //BuildVisibleTools

		#region BuildWedgePlaceHolders

		/// <summary>
		/// Builds the wedge array of one center tool. alignLastToggledToolToParentifNeeded false
		/// gives the unrotated layout that GetToolAtVisiblePosition needs.
		/// </summary>
		internal WedgePlaceHolder[] BuildWedgePlaceHolders(RadialMenuTool centerTool, bool alignLastToggledToolToParentifNeeded = true)
		{
            // The array has one slot per wedge; slots no tool claims stay null.
            int numWedges = this.MenuSettings.WedgeCount;
            WedgePlaceHolder[] wedgePlaceHolders = new WedgePlaceHolder[numWedges];

			// make a copy of the collection
			List<RadialMenuTool> orderedTools = centerTool.OrderedTools;			
			// A copy, because placed tools are removed from it and the tool's OrderedTools must
			// not change.
			List<RadialMenuTool> toolsToVisiblyPositionList = new List<RadialMenuTool>(orderedTools);

			// write out tools based on visible position
			for (int i = 0; i < numWedges; i++ )
			{
				// For wedge i, the first remaining tool whose VisiblePosition is i claims it. A
				// second tool with the same position is never matched again, and pass two only
				// places -1 tools, so it stays hidden.
				foreach ( RadialMenuTool tool in toolsToVisiblyPositionList )
				{
					int visiblePosition = tool.VisiblePosition;

					if (visiblePosition == i)
					{
						// Removing inside the foreach is allowed only because the break below ends
						// the enumeration at once.
						toolsToVisiblyPositionList.Remove(tool);
						// Claims wedges i to i+span-1, with j as the part index. Example with 8
						// wedges: a tool at 2 with span 3 fills slots 2, 3 and 4 with parts 0, 1
						// and 2.
						for (int j = 0; j < tool.WedgeSpanResolved; j++)
						{
							int index = i + j;

							// if there is already a tool there, then we don't want to set 
							// it again since only the tool at its visible position will be drawn
							if ( index < numWedges && null == wedgePlaceHolders[index] )
								wedgePlaceHolders[index] = new WedgePlaceHolder(tool, j);
						}
						// Exits the foreach so wedge i + 1 starts a fresh scan of the shortened
						// list.
						break;
					}
				}
			}

			// add any other tools to the correct wedge
			// iterate through all the remaining tools
			foreach (RadialMenuTool tool in toolsToVisiblyPositionList)
			{
				// Pass two handles only tools without a fixed position; a tool whose position is
				// past the last wedge is never placed.
				int visiblePosition = tool.VisiblePosition;

				if (visiblePosition == -1)
				{
					// starting from the first wedge
					// check to see if there is is room, and keep going until
					// you find room

					for (int i = 0; i < numWedges; i++)
					{
						// Takes the first starting wedge where every in-range slot of the span is
						// free. Example: slots 0 and 1 taken, a span-2 tool lands on 2 and 3.
						bool canToolFit = this.CanToolFit(tool, i, wedgePlaceHolders);
						
						if (canToolFit)
						{
							for (int j = 0; j < tool.WedgeSpanResolved; j++)
							{
								int index = i + j;
								// Span slots past the last wedge are dropped, so a tool placed
								// near the end is clipped rather than wrapped.
								if (index < numWedges)
								{
									wedgePlaceHolders[index] = new WedgePlaceHolder(tool, j);
								}
							}
							// A tool that fits nowhere is left out of the layout.
							break;
						}
					}
				}
			}

			// When the children of a tool are to be aligned with the last toggled child tool,
			// rotate the wedges by the cached child tool offset.
			// 
			if ( alignLastToggledToolToParentifNeeded &&
				centerTool.ChildToolRelativeOrigin == UltraWinRadialMenu.ChildToolRelativeOrigin.AlignLastToggledToolToParent )
			{
				int offset = 0;

				// A rotation computed once for this center is reused, so the layout does not jump
				// while the last toggled child changes, until child tool offsets are dirtied.
				System.Nullable<int> offset2 = this.GetChildToolOffset( centerTool );

				if ( offset2.HasValue )
				{
					offset = offset2.Value;
				}
				else
				{
					// The offset is computed from the unrotated array built above, then stored;
					// GetChildToolOffset has already created the dictionary.
					offset = this.CalculateChildToolOffset( centerTool, wedgePlaceHolders );
					this.childToolOffsetDictionary[ centerTool ] = offset;
				}

				// A zero offset keeps the original array.
				if ( offset != 0 )
				{
					WedgePlaceHolder[] alignedPlaceHolders = new WedgePlaceHolder[ numWedges ];

					for ( int i = 0; i < numWedges; i++ )
					{
						WedgePlaceHolder wedgePlaceHolder = wedgePlaceHolders[ i ];

						// Rotates each slot by the offset. C# % keeps the dividend's sign, hence
						// the fix below: with 8 wedges and offset -3, slot 1 gives -2, which
						// becomes 6.
						int newIndex = i + offset;
						newIndex %= numWedges;

						if ( newIndex < 0 )
							newIndex += numWedges;

						// Every slot moves, empty ones included, so spans stay contiguous modulo
						// the wedge count.
						alignedPlaceHolders[ newIndex ] = wedgePlaceHolder;
					}

					wedgePlaceHolders = alignedPlaceHolders;
				}
			}

			return wedgePlaceHolders;
		} 
		#endregion //BuildWedgePlaceHolders
		
		#region CalculateChildToolOffset

		private int CalculateChildToolOffset( RadialMenuTool centerTool, WedgePlaceHolder[] wedgePlaceHolders )
		{
			// Zero means no rotation: no last toggled child, no parent center, or a child missing
			// from the layout.
			int offset = 0;

			RadialMenuTool lastToggledChildTool = centerTool.LastToggledChildTool;

			if ( null != lastToggledChildTool )
			{
				// A root-level center has no parent wedge to line up with.
				RadialMenuTool parentTool = centerTool.FindParentCenterTool();

				if ( null == parentTool )
					return 0;

				// The center tool's wedge in its parent's layout, which may itself be rotated;
				// this throws if the center tool is not shown there.
				int parentToolWedgeIndex = this.GetWedgeIndexOfTool( centerTool, parentTool );

				// find the wedge index of the last toggled child tool, by simulating building
				// the wedgePlaceHolder array at the centerLocation
				int lastToggledWedgeIndex;
				// Looked up in the unrotated array passed in, so the offset maps the child's
				// original slot onto the parent's slot.
				bool success = this.TryGetWedgeIndexOfTool( lastToggledChildTool, wedgePlaceHolders, out lastToggledWedgeIndex );

				if ( success )
				{
					// Example: the center sits in parent wedge 5 and the last toggled child in
					// wedge 2, so the offset is 3 and the child is drawn in wedge 5, beside its
					// parent.
					offset = parentToolWedgeIndex - lastToggledWedgeIndex;
				}
			}

			return offset;
		} 

		#endregion //CalculateChildToolOffset
		
		#region CanToolFit

		private bool CanToolFit(RadialMenuTool tool, int index, WedgePlaceHolder[] wedgePlaceHolders)
		{
            // Every slot of the span inside the array must be empty; slots past the end are
            // ignored, which lets BuildWedgePlaceHolders clip a span at the last wedge.
            int numWedges = this.MenuSettings.WedgeCount;
			bool canToolFit = true;

			for (int i = 0; i < tool.WedgeSpanResolved; i++)
			{
				int checkIndex = index + i;
				// The loop does not stop early; any occupied in-range slot makes the result false.
				if (checkIndex < numWedges && wedgePlaceHolders[index + i] != null)
					canToolFit = false;
			}
			
			return canToolFit;
		} 
		#endregion //CanToolFit

        #region ClearActiveTool

        internal void ClearActiveTool()
        {
            // Goes through the KeyboardFocusedTool setter, so it repaints.
            this.KeyboardFocusedTool = null;
        }

        #endregion //ClearActiveTool

        #region CloseUpListTool

        private void CloseUpListTool()
        {
            // Only a list tool at the center has a value list to close; for other tools this does
            // nothing.
            RadialMenuListTool lt = this.centerTool as RadialMenuListTool;
            if (null != lt)
            {
                IValueList valueList = lt.ValueList;
                // Deactivates the value list for the list tool that owns it.
                valueList.DeActivate( (IValueListOwner)lt );
            }
        }
		#endregion //CloseUpListTool		
    
		#region CreateOneNoteMxColorCategoryTool 

		private static RadialMenuColorTool CreateOneNoteMxColorCategoryTool( OneNoteMxColorCategories colorCategory, OneNoteMxColorCategories colorCategories )
		{
			// Returns null unless the category's bit is set in the requested mask.
			if ( colorCategory == ( colorCategories & colorCategory ) )
			{
				RadialMenuColorTool colorTool = new RadialMenuColorTool( );
				// The enum name is both the tool's text and the stem of the CachedImages key;
				// Enum.Parse throws if no image with that key exists.
				string text = colorCategory.ToString();
				colorTool.Text = text;
				colorTool.Checkable = true;
				// The category tool shows its children as siblings once it is checked.
				colorTool.ChildToolDisplayStyle = ChildToolDisplayStyle.AsSiblingsWhenChecked;
				// Yellow is the replaceable color in the category's image, swapped for the tool's
				// current color when drawn.
				colorTool.ToolSettings.ColorToolReplaceableColor = Color.Yellow;

				string checkedImageKey = string.Format( "{0}ColorTool", text );
				CachedImages checkedImage = (CachedImages)Enum.Parse( typeof( CachedImages ), checkedImageKey );
				colorTool.ToolSettings.Appearance.Image = RadialMenuUtilities.GetCachedImage( checkedImage );

				// Root colors for the category, each becoming a color well with its sub-colors as
				// children.
				OneNoteMxColorToolInfo.OneNoteMxRootColorInfo[ ] rootColors = OneNoteMxColorToolInfo.GetRootColors( colorCategory );

				foreach ( OneNoteMxColorToolInfo.OneNoteMxRootColorInfo rootColorInfo in rootColors )
				{
					// Each root is a color well tool built from the info's color.
					RadialMenuColorWellTool rootColorWellTool = UltraRadialMenu.CreateColorWellTool( rootColorInfo );

					// All the root color tools are exclusive. Only one of them can be check at any given time.
					rootColorWellTool.ChildToolCheckBehavior = ChildToolCheckBehavior.OneOrNone;

					// Children of each root rotate so the last picked shade sits next to its root.
					rootColorWellTool.ChildToolRelativeOrigin = ChildToolRelativeOrigin.AlignLastToggledToolToParent;

					// add the root tool to the FillColorTool
					colorTool.Tools.Add( rootColorWellTool );

					// Sub-colors become the root's child wells.
					OneNoteMxColorToolInfo.OneNoteMxColorInfo[ ] childColorInfos = rootColorInfo.SubColors;

					foreach ( OneNoteMxColorToolInfo.OneNoteMxColorInfo childColorInfo in childColorInfos )
					{
						RadialMenuColorWellTool childColorWellTool = UltraRadialMenu.CreateColorWellTool( childColorInfo );

						// add the child tool to the current root color tool
						rootColorWellTool.Tools.Add( childColorWellTool );

						// set the last toggled child tool if it's default color
						//
						if ( childColorWellTool.Color == rootColorWellTool.Color )
						{
							// The sub-color equal to the root's own color becomes the last toggled
							// child, so the first drill-down lines it up with its root.
							rootColorWellTool.SetLastToggledChildTool( childColorWellTool );
						}
					}
				}

				// Default pick: first root for Fill and Highlight, last root for Font, first
				// otherwise.
				int defaultRootIndex;
				switch ( colorCategory )
				{
					case OneNoteMxColorCategories.Fill:
					case OneNoteMxColorCategories.Highlight:
						defaultRootIndex = 0;
						break;
					case OneNoteMxColorCategories.Font:
						defaultRootIndex = rootColors.Length - 1;
						break;
					default:
						defaultRootIndex = 0;
						break;
				}

				// Set the default color.
				// 
				RadialMenuColorWellTool defaultRootTool = (RadialMenuColorWellTool)colorTool.Tools[ defaultRootIndex ];
				// The category starts out showing the default root's color.
				colorTool.SetColor( defaultRootTool.Color, true );

				// Returned to CreateOneNoteMxColorTool, which adds it under its root tool.
				return colorTool;
			}
			else
			{
				return null;
			}
		}
		#endregion //CreateOneNoteMxColorCategoryTool 		
        
        #region CreateColorWellTool

		private static RadialMenuColorWellTool CreateColorWellTool(OneNoteMxColorToolInfo.OneNoteMxColorInfo oneNoteMxColorInfo)
		{
			// Wraps the info's color in a new color well; sub-colors are added by the caller.
			RadialMenuColorWellTool colorTool = new RadialMenuColorWellTool( oneNoteMxColorInfo.Color );

			return colorTool;
		} 

		#endregion //CreateColorWellTool

		#region CreateRoyGBivColorWellTool

		private static RadialMenuColorWellTool CreateRoyGBivColorWellTool( Color color, int childColorCount )
		{
			// childColorCount 0 returns a bare well; this recursion builds the shade children with
			// count 0.
			RadialMenuColorWellTool colorTool = new RadialMenuColorWellTool( color );

			// childColorCount number of tools to roygbiv each using a different shade and one of 
			// them using the specified color.
			//
			if ( childColorCount > 0 )
			{
				// At most one shade may be checked at a time, and the shades rotate so the last
				// picked one sits beside the root.
				colorTool.ChildToolCheckBehavior = ChildToolCheckBehavior.OneOrNone;
				colorTool.ChildToolRelativeOrigin = ChildToolRelativeOrigin.AlignLastToggledToolToParent;

				// The color is split into hue, saturation and brightness; only brightness varies
				// across the shades.
				float hue = color.GetHue( );
				float saturation = color.GetSaturation( );
				float brightness = color.GetBrightness( );

				// Shades normally span brightness 0.1 to 0.9.
				float minBrightness = .1f;
				float maxBrightness = .9f;

				// Black, whites and grays (brightness or saturation zero) span the full 0 to 1
				// range instead.
				if ( 0 == brightness || 
					0 == saturation )
				{
					minBrightness = 0;
					maxBrightness = 1;
				}

				float brightnessRange = maxBrightness - minBrightness;
				// Even spacing; a single child gets delta 0. Example: 5 children span 0.1 to 0.9
				// in steps of 0.2.
				float brightDelta = childColorCount > 1 ? brightnessRange / ( childColorCount - 1 ) : 0f;

				// Evenly space out the shades spanning the whole range.
				//
				float[ ] allBrightness = new float[ childColorCount ];
				int closestBrightnessIndex = Int32.MaxValue;
				float minDiff = float.MaxValue;
				// Records the shade closest to the input brightness; strict < keeps the first
				// index on a tie.
				for ( int i = 0; i < childColorCount; i++ )
				{
					// Example: pure red has brightness 0.5, so 5 children give 0.1, 0.3, 0.5, 0.7,
					// 0.9 and index 2 is closest.
					allBrightness[ i ] = minBrightness + brightDelta * i;

					float diff = allBrightness[ i ] - brightness;
					float absDiff = Math.Abs( diff );

					if ( absDiff < minDiff )
					{
						closestBrightnessIndex = i;
						minDiff = absDiff;
					}
				}

				// Adjust each shade such that we use exactly the input color.
				//
				float diff2 = allBrightness[ closestBrightnessIndex ] - brightness;
				for ( int i = 0; i < childColorCount; i++ )
				{
					allBrightness[ i ] += diff2;
				}

				List<Color> colorList = new List<Color>( childColorCount );
				foreach ( float brightness2 in allBrightness )
				{
					// Each shade keeps the input's hue and saturation with the new brightness.
					Color newColor = XPItemColor.ColorFromHLS( hue, brightness2, saturation );
					colorList.Add( newColor );
				}

				// Ensure that we use the specified input color.
				//
				colorList[ closestBrightnessIndex ] = color;

				// Add the tools using colors from each of the shades.
				//
				int startIndex = closestBrightnessIndex;
				while ( colorList.Count > 0 )
				{
					// Children are taken starting at the closest shade, wrapping to 0 at the end.
					// For the red example the order is 0.5 (red itself), 0.7, 0.9, 0.1, 0.3.
					Color clr = colorList[ startIndex ];					
					// Shades get count 0, so they have no children of their own.
					RadialMenuColorWellTool childColorWellTool = CreateRoyGBivColorWellTool( clr, 0 );

					colorTool.Tools.Add( childColorWellTool );
					// Removing shifts later items down, so the same index now points at the next
					// shade.
					colorList.RemoveAt( startIndex );

					if ( startIndex >= colorList.Count )
						startIndex = 0;
				}

				// The first child, which is the input color itself, starts checked and is recorded
				// as last toggled.
				colorTool.Tools[ 0 ].SetChecked( true, false );
				colorTool.SetLastToggledChildTool( colorTool.Tools[ 0 ] );
			}

			// Returned to CreateSimpleColorTool, which adds it under the color tool.
			return colorTool;
		} 
		#endregion //CreateRoyGBivColorWellTool

		#region CreateComponentRole
		/// <summary>
		/// This method is called to create and return the ComponentRole that this component
		/// will use
		/// </summary>
		/// <returns></returns>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			// Supplies the style role object through which StyleUtils resolves roles for this
			// component.
			return new UltraRadialMenuRole(this);
		}
		#endregion
        
        #region Dirty

        /// <summary>
        /// Converts a DirtyFlags value into the six booleans of the main overload.
        /// </summary>
        internal void Dirty(DirtyFlags dirtyFlags)
        {
            bool uiElements = 0 != (dirtyFlags & DirtyFlags.UIElements);
            bool menuMetrics = 1 == ((int)dirtyFlags & 1);
            bool cachedStyleProperties = 2 == ((int)dirtyFlags & 2);
            bool wedgePlaceHolders = 3 == ((int)dirtyFlags & 3);
            bool childToolOffsets = 4 == ((int)dirtyFlags & 4);
            bool invalidate = 5 == ((int)dirtyFlags & 5);

            this.Dirty(uiElements, invalidate, menuMetrics, cachedStyleProperties, wedgePlaceHolders, childToolOffsets );
        }

        internal void Dirty(bool uiElements, bool invalidate, bool menuMetrics, bool cachedStyleProperties, bool wedgePlaceHolders, bool childToolOffsets )
		{
			// Cached style values live in StyleUtils and are cleared for this component only.
			if ( cachedStyleProperties )
				StyleUtils.DirtyCachedPropertyVals( this );

            // Metric changes alter wedge geometry, so visible tools are recomputed as well.
            if (menuMetrics)
            {
                this.DirtyMetrics();
                this.visibleToolsDirty = true;
            }

            // Only flags are set here; the dictionaries are dropped on the next read by the Verify
            // methods, so repeated Dirty calls cost nothing until then.
            if (wedgePlaceHolders)
            {
                this.wedgePlaceHoldersDirty = true;
                this.visibleToolsDirty = true;
            }

            if (childToolOffsets)
            {
                this.childToolOffsetDirty = true;
            }

            // Arrow images depend on size and color, so metric or style changes free them and
            // force UI elements to be rebuilt.
            if (menuMetrics || cachedStyleProperties)
            {
                this.DisposeCachedDrillDownButtonImages();
                if (!uiElements)
                    uiElements = true;
            }

            // Rebuilding child elements also repaints when invalidate is set; with no host,
            // nothing happens.
            if (uiElements)
                this.SafeDirtyChildElements(invalidate);
            else
            {
                // Without element changes, a repaint of an existing host is the only work left.
                if (invalidate && null != this.radialMenuForm)
                {
                    Control control = (Control)this.radialMenuForm;
                    control.Invalidate();
                }
            }
		}

        private void DirtyMetrics()
		{
			// Reading MenuSettings creates the settings if needed before their metrics are reset.
			this.MenuSettings.DirtyMetrics();
		}
        #endregion //Dirty

        #region DisposeCachedDrillDownButtonImages

        private void DisposeCachedDrillDownButtonImages()
        {
            // Images are owned by this cache and disposed here; callers of
            // GetCachedDrillDownButtonImage must not dispose them.
            if (null != this.cachedDrillDownButtonImages)
            {
                foreach (Image image in this.cachedDrillDownButtonImages.Values)
                    image.Dispose();

                this.cachedDrillDownButtonImages = null;
            }
        }

        #endregion //DisposeCachedDrillDownButtonImages

		#region DropDownListTool

		private void DropDownListTool()
		{
			// Called after a center change so a list tool center opens immediately.
			RadialMenuListTool lt = this.centerTool as RadialMenuListTool;
			if ( null != lt )
			{
				lt.DropDown();
			}
		} 
		#endregion //DropDownListTool

		// Last toggled child tools can be restored only after all the tools have been added.
		//
		#region FixupLastToggledChildTools

		internal void FixupLastToggledChildTools( )
		{
			// The walk starts at the current center, not at the root, so only that subtree is
			// fixed.
			RadialMenuTool centerTool = this.CenterTool;
			if ( null != centerTool )
				this.FixupLastToggledChildTools( centerTool );
		}

		internal void FixupLastToggledChildTools( RadialMenuTool tool )
		{
			// Each tool restores its own last toggled child before its children, depth first.
			tool.FixupLastToggledChildTool( );

			foreach ( RadialMenuTool childTool in tool.Tools )
				this.FixupLastToggledChildTools( childTool );
		}

		#endregion //FixupLastToggledChildTools

		#region GetActiveControl
		
		internal static Control GetActiveControl( Form form )
		{
			// A null form gives null, so callers starting a parent-chain walk simply do nothing.
			if ( null == form )
				return null;

			Control control = form;
			
			// Follows ActiveControl down through nested container controls. Example: form, then a
			// user control, then a TextBox inside it; the TextBox is returned.
			while ( control is IContainerControl ) 
			{ 
				// Stops at a container with no active control and returns that container.
				if ( ( ( IContainerControl )control).ActiveControl == null )
					break;

				control = ( ( IContainerControl )control).ActiveControl;
				
			} 
			
			return control;
		} 
		#endregion //GetActiveControl		
		
        #region GetCachedDrillDownButtonImage

        internal Image GetCachedDrillDownButtonImage(float angleInDegrees, Color color)
        {
            // Builds a key from angle and color; equal pairs share one image.
            DrillDownButtonArrowImageInfo imageInfo = new DrillDownButtonArrowImageInfo(angleInDegrees, color);
            return this.GetCachedDrillDownButtonImage(imageInfo);
        }

        internal Image GetCachedDrillDownButtonImage(DrillDownButtonArrowImageInfo drillDownButtonArrowImageInfo)
        {
            // The dictionary is created lazily and dropped by DisposeCachedDrillDownButtonImages.
            if (this.cachedDrillDownButtonImages == null)
                this.cachedDrillDownButtonImages = new Dictionary<DrillDownButtonArrowImageInfo, Image>();

            Image image;
            bool isCached = this.cachedDrillDownButtonImages.TryGetValue(drillDownButtonArrowImageInfo, out image);
            if (!isCached)
            {
                // Generated only on a miss; two wedges at the same angle with the same color reuse
                // one image.
                image = RadialMenuUtilities.CreateDrillDownButtonImage(drillDownButtonArrowImageInfo);
                this.cachedDrillDownButtonImages[drillDownButtonArrowImageInfo] = image;
            }

            return image;
        }

        #endregion //GetCachedDrillDownButtonImage

		#region GetChildToolOffset

		internal System.Nullable<int> GetChildToolOffset( RadialMenuTool centerTool )
		{
			// Drops the dictionary first if offsets were dirtied.
			this.VerifyChildToolOffset( );

			// Created here so BuildWedgePlaceHolders can store a new offset right after a miss.
			if ( null == this.childToolOffsetDictionary )
				this.childToolOffsetDictionary = new Dictionary<RadialMenuTool, int>( );

			int value;
			bool gotValue = this.childToolOffsetDictionary.TryGetValue( centerTool, out value );

			// Null means not computed yet, which is distinct from a cached zero offset.
			if ( ! gotValue )
				return null;
			else
				return new System.Nullable<int>( value );
		}
		
		#endregion //GetChildToolOffset
		
		#region GetCurrentCenterButtonAction

		internal CenterButtonClickAction GetCurrentCenterButtonAction( )
		{
			// A collapsed menu always toggles, so the center button expands it.
			if ( ! this.Expanded )
				return CenterButtonClickAction.ToggleExpansion;

			RadialMenuTool centerTool = this.CenterTool;

			if ( null == centerTool )
				return CenterButtonClickAction.None;

			// A root level center tool collapses the menu when the center button is clicked,
			// otherwise the center button navigates back to the parent.
			//
			RadialMenuTool parentTool = centerTool.FindParentCenterTool( );
			// Expanded at root level the button collapses the menu; below the root it navigates
			// back one level.
			return null == parentTool ? CenterButtonClickAction.ToggleExpansion : CenterButtonClickAction.Back;
		} 

		#endregion //GetCurrentCenterButtonAction

        #region GetRelatedVisibleTool

        private RadialMenuTool GetRelatedVisibleTool( bool next )
        {
            // With nothing focused, the center button is the first stop.
            if (null == this.KeyboardFocusedTool)
                return this.CenterTool;

            // The list order defines the navigation order.
            List<RadialMenuTool> allTools = this.VisibleTools;
            int index;
            bool isCenterToolActive = this.KeyboardFocusedTool == this.CenterTool;
            if (isCenterToolActive)
            {
                // From the center button, next goes to the first visible tool and previous to the
                // last.
                if (next)
                    index = 0;
                else
                    index = allTools.Count - 1;
            }
            else
            {
                // get the index of the currentTool
                index = allTools.IndexOf(this.KeyboardFocusedTool);
                // A focused tool that is no longer visible loses focus, and null is returned.
                if (index == -1)
                {
                    this.KeyboardFocusedTool = null;
                    return null;
                }
                
                if (next)
                    index++;
                else
                    index--;
            }

            // Moving past either end returns to the center. Example: visible A, B, C with focus on
            // C; next gives the center, then A.
            if (index < 0 || index >= allTools.Count)
                return this.CenterTool;

            return allTools[index];
        }

        #endregion //GetRelatedVisibleTool
                        
		#region GetToolAtVisiblePosition
		internal RadialMenuTool GetToolAtVisiblePosition(int visiblePosition)
		{
			// The center tool getter never returns null, so this check does not trigger through
			// the property.
			RadialMenuTool ct = this.CenterTool;
			if ( null == ct )
				return null;

			// A fresh unrotated layout that bypasses the cache, so positions match VisiblePosition
			// rather than the rotated display.
			WedgePlaceHolder[] wedgePlaceHolders = this.BuildWedgePlaceHolders( ct, false );
			return this.GetToolAtWedgeIndex( visiblePosition, wedgePlaceHolders );
		} 
		#endregion //GetToolAtVisiblePosition

		#region GetToolAtWedgeIndex
		internal RadialMenuTool GetToolAtWedgeIndex(int wedgeIndex)
		{
			// Uses the cached, possibly rotated layout of the current center.
			return this.GetToolAtWedgeIndex( wedgeIndex, this.WedgePlaceHolders );
		}

		internal RadialMenuTool GetToolAtWedgeIndex( int wedgeIndex, RadialMenuTool centerTool )
		{
			// The layout of any center tool, from the same per-center cache.
			WedgePlaceHolder[] wedgePlaceHolders = this.GetWedgePlaceHolders( centerTool );
			return this.GetToolAtWedgeIndex( wedgeIndex, wedgePlaceHolders );
		}

		private RadialMenuTool GetToolAtWedgeIndex(int wedgeIndex, WedgePlaceHolder[] wedgePlaceHolders)
		{
            int numWedges = this.MenuSettings.WedgeCount;
			// Indexes outside 0 to WedgeCount - 1 throw instead of returning null.
			if (wedgeIndex < 0 || wedgeIndex >= numWedges)
				throw new ArgumentOutOfRangeException("wedgeIndex", "WedgeIndex must be between 0 and the MenuSettings.WedgeCount.");

			// An empty wedge gives null; a spanning tool is returned for every wedge it covers.
			WedgePlaceHolder placeHolder = wedgePlaceHolders[wedgeIndex];
			if (placeHolder == null)
				return null;

			return wedgePlaceHolders[wedgeIndex].Tool;
		} 
        
		#endregion //GetToolAtWedgeIndex

		#region GetToolFromPoint

		internal RadialMenuTool GetToolFromPoint(Point point)
		{
			// Hit test on the host's main UI element; this creates the host if none exists.
			UIElement element = ((IUltraControlElement)this.RadialMenuForm).MainUIElement.ElementFromPoint(point);

			if ( null == element )
				return null;

			// Climbs from the hit element to the enclosing tool element, so hits on a tool's text
			// or image still find the tool.
			RadialMenuToolUIElement radialElement = element.GetAncestor( typeof(RadialMenuToolUIElement) ) as RadialMenuToolUIElement;

			if ( null == radialElement )
				return null;

			return radialElement.Tool;
		} 

		#endregion //GetToolFromPoint

		#region GetTransparentColorMap
		
		internal System.Drawing.Imaging.ColorMap GetTransparentColorMap( object image )
		{
			// No image means no color map.
			if (image == null )
				return null;

			Color color = this.ImageTransparentColorResolved; 

			// Images that are not System.Drawing.Image objects use the image list's transparent
			// color, unless that color is Transparent.
			if ( !(image is System.Drawing.Image) && this.imageList != null && this.imageList.TransparentColor != Color.Transparent )
				color = this.imageList.TransparentColor;

			// Transparent means nothing to replace, so no map is returned.
			if ( color == Color.Transparent )
				return null;

            System.Drawing.Imaging.ColorMap colorMap = new System.Drawing.Imaging.ColorMap();
			colorMap.NewColor = Color.Transparent;
			// Example: a resolved Magenta maps Magenta to Transparent when the image is drawn.
			colorMap.OldColor = color;

			return colorMap;
		} 
		#endregion //GetTransparentColorMap

		#region GetWedgeIndexOfTool
		internal int GetWedgeIndexOfTool(RadialMenuTool tool)
		{
			// Finds the center tool whose wedges show this tool; a root tool has none and throws.
			RadialMenuTool parentTool = tool.FindParentCenterTool();

			if ( null == parentTool )
				throw new ArgumentOutOfRangeException("tool", "The specified tool is not currently displayed in a wedge.");

			return this.GetWedgeIndexOfTool( tool, parentTool );
		}

		internal int GetWedgeIndexOfTool( RadialMenuTool tool, RadialMenuTool centerTool )
		{
			WedgePlaceHolder[] wedgePlaceHolders;

			// For the current center, WedgePlaceHolders reads the same cache as
			// GetWedgePlaceHolders, so both routes agree.
			if ( centerTool == this.CenterTool )
				wedgePlaceHolders = this.WedgePlaceHolders;
			else
				wedgePlaceHolders = this.GetWedgePlaceHolders( centerTool );

			return this.GetWedgeIndexOfTool( tool, wedgePlaceHolders );
		}

		internal int GetWedgeIndexOfTool( RadialMenuTool tool, WedgePlaceHolder[ ] wedgePlaceHolders )
		{
			int index;
			// Wraps the Try version, throwing instead of returning -1.
			bool success = this.TryGetWedgeIndexOfTool( tool, wedgePlaceHolders, out index );

			if ( success )
				return index;
			else
				throw new ArgumentOutOfRangeException("tool", "The specified tool is not currently displayed in a wedge.");
		}

		#endregion //GetWedgeIndexOfTool

		#region GetWedgePlaceHolders

		internal WedgePlaceHolder[] GetWedgePlaceHolders( RadialMenuTool centerTool )
		{
			// Drops the dictionary first if wedge placeholders were dirtied.
			this.VerifyWedgePlaceHolders( );

			if ( null == this.wedgePlaceHoldersDictionary )
				this.wedgePlaceHoldersDictionary = new Dictionary<RadialMenuTool, WedgePlaceHolder[]>( );

			WedgePlaceHolder[] placeHolders;
			// Builds and caches on a miss. Building can recurse here for the parent center through
			// CalculateChildToolOffset, which is safe because the lookup ends before the build
			// starts.
			bool gotValue = this.wedgePlaceHoldersDictionary.TryGetValue( centerTool, out placeHolders );

			if ( ! gotValue )
			{
				// Always built with rotation, since this cache serves drawing and hit testing.
				placeHolders = this.BuildWedgePlaceHolders( centerTool, true );
				this.wedgePlaceHoldersDictionary[ centerTool ] = placeHolders;
			}

			return placeHolders;
		}

		#endregion //GetWedgePlaceHolders

		#region HideToolTip
        internal void HideToolTip()
        {
            // Reading ToolTip creates the tooltip, and the host, if needed.
            ToolTip toolTip = this.ToolTip;

            if ( toolTip.IsVisible )
            {
                toolTip.Hide();

                // Clearing the last rectangle makes the next ShowToolTip show again even at the
                // same place.
                this.lastToolTipRect = Rectangle.Empty;
            }
        }
		#endregion //HideToolTip
		
        #region HookCenterTool

        /// <summary>
        /// Wires or unwires a tool's change and dispose notifications, and optionally sets or
        /// clears the RadialMenu reference of its whole tree.
        /// </summary>
        private void HookCenterTool(RadialMenuTool tool, bool hook, bool updateRadialMenuReference)
        {
            if (hook)
            {
                // Wraps the cached handler's Invoke; delegates compare by target and method, so
                // the -= below removes it because the cached handler instance is the same.
                tool.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler.Invoke);
                // Disposal of a hooked tool reaches tool_SubObjectDisposed.
                tool.SubObjectDisposed += new SubObjectDisposedEventHandler(this.tool_SubObjectDisposed);
                
                if (updateRadialMenuReference)
                {
                    // The reference is set on the root, not on the given tool, so the whole tree
                    // points at this menu even when a child is the center.
                    RadialMenuTool rootTool = tool.FindRootTool();
                    rootTool.InitializeRadialMenu(this);
                }
            }
            else
            {
                tool.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler.Invoke);
                tool.SubObjectDisposed -= new SubObjectDisposedEventHandler(this.tool_SubObjectDisposed);

                if (updateRadialMenuReference)
                {
                    RadialMenuTool rootTool = tool.FindRootTool();
                    // Clearing also starts at the root and detaches the whole tree.
                    rootTool.InitializeRadialMenu(null);
                }
            }
        }
        #endregion //HookCenterTool

        #region InitializeToolTip

        internal void InitializeToolTip(string toolTipText, string toolTipTitle, bool isFormatted, 
            ref AppearanceData appearance, Font font, bool useAppStyling)
        {
            // Reading ToolTip creates the tooltip and host if needed.
            ToolTip toolTip = this.ToolTip;

            // set these to the default for now
            int leftMargin = 11;
            // All margins start at 11; only the right margin is adjusted below.
            int topMargin = 11;
            int rightMargin = 11;
            int bottomMargin = 11;

            // Only raw text gets the right margin adjustment; formatted text keeps 11.
            if ( !isFormatted )
            {
                // trim of any whitespace
                string text = toolTipText.Trim();

                // check for the index of " "
                int spaceIndex = text.IndexOf(" ");

                // single words always seem to be cut off so if we don't have a space and we
                // didn't have an empty before trimming, increase the right margin
                if ( spaceIndex < 0 && !toolTipText.EndsWith(" ") )
                {
                    // A single word, with no inner space and no trailing space, gets one extra
                    // pixel: "Bold" gives a right margin of 12, while "Font color" with ClearType
                    // on gives 16.
                    rightMargin++;
                }
                else
                    if ( IsClearTypeEnabled() )
                        rightMargin += 5;
            }
                

            // Margins, style and colors are copied from the resolved appearance each time, since
            // one tooltip instance serves every tool.
            toolTip.LeftMargin = leftMargin;
            toolTip.TopMargin = topMargin;
            toolTip.RightMargin = rightMargin;
            toolTip.BottomMargin = bottomMargin;
            toolTip.DisplayStyle = ToolTipDisplayStyle.Standard;
            toolTip.BorderStyle = ToolTipBorderStyle.Solid;
            toolTip.ToolTipTitle = toolTipTitle;
            toolTip.ToolTipText = toolTipText;
            toolTip.ToolTipTextStyle = isFormatted ? ToolTipTextStyle.Formatted : ToolTipTextStyle.Raw;
            // Zero delays: the tooltip appears at once and stays until hidden.
            toolTip.InitialDelay = 0;
            toolTip.AutoPopDelay = 0;
            toolTip.BackColor = appearance.BackColor;
            toolTip.ForeColor = appearance.ForeColor;
            toolTip.BorderColor = appearance.BorderColor;
            toolTip.Font = font;
            // App styling is switched off by the caller for color wells so the well color shows.
            toolTip.UseAppStyling = useAppStyling;

            // Setting the owner may throw when the menu is not hosted by a form.
            //
            try
            {
                // Embedded and designer hosts use their parent form as owner; a pop-up is its own
                // owning form.
                if (this.IsInDesignerMode || this.ShowAsControl)
                    toolTip.Owner = ((Control)this.RadialMenuForm).FindForm();
                else
                    toolTip.Owner = (Form)this.RadialMenuForm;
            }
            catch
            {
            }
        }
		#endregion //InitializeToolTip

		#region IsClearTypeEnabled

		internal static bool IsClearTypeEnabled()
		{
			// Any other smoothing type, or a platform throwing NotSupportedException, counts as
			// ClearType off.
			try
			{
				// 2 is FE_FONTSMOOTHINGCLEARTYPE
				return SystemInformation.FontSmoothingType == 2;
			}
			catch ( NotSupportedException )
			{
				return false;
			}
		}

		#endregion //IsClearTypeEnabled

        #region IsKeyMapped

        private bool IsKeyMapped(ref Message msg)
        {
            // Checks the key mapping without performing the action.
            return this.ProcessKeyMessageHelper(ref msg, false);
        }

        #endregion //IsKeyMapped

        #region NavigateBack

		internal bool NavigateBack()
        {
            return this.NavigateBackHelper(true);
        }

        private bool NavigateBackHelper(bool navigate)
        {
            // The center getter never returns null, so this guard does not trigger through the
            // property.
            RadialMenuTool centerTool = this.CenterTool;
            if (null == centerTool)
                return false;

            // No parent center means the center is at root level and there is nowhere to go back
            // to.
            RadialMenuTool parentTool = centerTool.FindParentCenterTool();
            if (null != parentTool)
            {
                // With navigate false this only reports whether going back is possible, which
                // CanNavigateBack relies on.
                if ( navigate )
				{
					this.HideToolTip();
                    // The tooltip is hidden first; the CenterTool setter then drops the old
                    // level's cache and repaints.
                    this.CenterTool = parentTool;
				}

                return true;
            }
            else
                return false;
        }

		internal void NavigateBackToRoot()
		{
			// Goes straight to the root, skipping intermediate levels; this does nothing when
			// already there.
			RadialMenuTool rootTool = RadialMenuUtilities.FindRootTool(this.CenterTool);
			if (rootTool != null && this.centerTool != rootTool)
				this.CenterTool = rootTool;
		}
		#endregion //NavigateBack

		#region OnApplicationStyleChanged
		internal void OnApplicationStyleChanged()
		{
            // A style change dirties everything except wedge layouts and rotations, which depend
            // on tools rather than styles.
            this.Dirty( true, true, true, true, false, false );			
		}
		#endregion //OnApplicationStyleChanged

		#region OnDeserialization
        /// <summary>
        /// Called when the object is deserialized
        /// </summary>
        protected virtual void OnDeserialization()
		{
		}
		#endregion //OnDeserialization				

        #region ProcessKeyMessage

        private bool ProcessKeyMessage(ref Message msg)
        {
            // Performs the mapped action.
            return this.ProcessKeyMessageHelper(ref msg, true);
        }

        private bool ProcessKeyMessageHelper(ref Message msg, bool performAction)
        {
            // Keys are handled only while this menu has keyboard focus.
            if (!this.keyboardFocus)
                return false;

            // Only a visible, undisposed pop-up form handles keys here; an embedded control gives
            // null through as.
            UltraRadialMenuForm form = this.RadialMenuForm as UltraRadialMenuForm;
            if (null == form || form.IsDisposed || form.Disposing || !form.Visible)
                return false;

            UltraRadialMenuFormUIElement formElem = (UltraRadialMenuFormUIElement)((IUltraControlElement)this.RadialMenuForm).MainUIElement;
            if (null != formElem)
            {
                KeyEventArgs keyData = RadialMenuUtilities.CreateKeyEventArgs(ref msg);

                // With performAction, the form element runs the mapped action and marks the args
                // handled.
                if (performAction)
                {
                    // the message is processed by the actual element which maps it to an action
                    formElem.ProcessKeyMessage(keyData);

                    return keyData.Handled;
                }
                else
                    return formElem.IsKeyMapped(keyData);
            }

            return false;
        }

        #endregion ProcessKeyMessage

		#region PerformAutoCollapse
		internal bool PerformAutoCollapse()
		{
			return this.PerformAutoCollapse( false );
		}

		internal bool PerformAutoCollapse( bool hide )
		{
			// Nothing happens unless AutoCollapse is on.
			if (!this.AutoCollapse)
				return false;
				
			bool success = false;

			// A list tool center is left by going back one level, which closes the list, rather
			// than by collapsing.
			if (this.CenterTool is RadialMenuListTool)
			{
				success = this.NavigateBack();
			}
			else
			{
				if (this.Expanded)
				{
					// Returns to the root before collapsing, so the next expand starts at the top.
					this.NavigateBackToRoot();

					this.Expanded = false;					
                    // Dropping keyboard focus also clears the focused tool.
                    this.SetKeyboardFocus(false);
					this.KeyTipManager.HideKeyTips();
					success = true;
				}
			}

			// hide also disposes the host through Hide, whether or not anything collapsed.
			if ( hide )
				this.Hide();

			return success;
		} 
		#endregion //PerformAutoCollapse
        
        #region PerformCenterButtonClick

		internal CenterButtonClickAction PerformCenterButtonClick( bool byKeyTip = false )
		{
			// Handlers receive the args first; the action is read from the args afterwards.
			CenterButtonClickEventArgs args = new CenterButtonClickEventArgs( this );
			this.FireEvent( RadialMenuEventIds.CenterButtonClick, args );

			// Runs the action held in the args after the handlers, then returns it.
			this.ProcessCenterButtonToolClick( args.Action, byKeyTip );

			return args.Action;
		}

        #endregion //PerformCenterButtonClick        

		#region PerformDrillDown

		internal void PerformDrillDown( RadialMenuTool tool, bool byKeyTip )
		{
            // Throws when the tool is not shown in a wedge, so the -1 check never sees a failed
            // lookup.
            int index = this.GetWedgeIndexOfTool( tool );

            if ( -1 == index )
				throw new ArgumentOutOfRangeException( "The specific tool is not currently displayed in the menu." );

            // Switches the center before raising the event, so handlers see the drilled level.
            this.CenterTool = tool;

            this.FireEvent(RadialMenuEventIds.DrillDownButtonClick, new RadialMenuToolDrillDownButtonClickEventArgs(tool));

            // Key tips are shown again for the new level when the drill-down came from a key tip
            // and the center is not a list.
            if (byKeyTip && !this.IsShowingAsList)
                this.ShowKeyTips();			
		}

		#endregion //PerformDrillDown		

		#region ProcessCenterButtonToolClick

		internal void ProcessCenterButtonToolClick( CenterButtonClickAction centerToolClickAction, bool byKeyTip )
		{
			switch ( centerToolClickAction )
			{
				// None does nothing, not even key tips.
				case CenterButtonClickAction.None:
					return;

				case CenterButtonClickAction.Back:
					
					// Back goes up one level; key tips are re-shown for the new level when a key
					// tip triggered it.
					this.NavigateBack();

					if ( byKeyTip )
						this.ShowKeyTips();
					
					break;

				case CenterButtonClickAction.ToggleExpansion:

                    // Toggles through the Expanded setter, with all its side effects.
                    this.Expanded = !this.Expanded;

                    if (byKeyTip)
                        this.ShowKeyTips();	
					
					break;
			}		
		} 
		#endregion //ProcessCenterButtonToolClick		

        #region ResolveColorWellToolAppearance Helpers

        private void ResolveColorWellToolAppearanceHelper( RadialMenuColorWellTool colorWellTool, ToolSettingsPropertyIds toolSettingsPropertyId, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			switch ( toolSettingsPropertyId )
			{
				case ToolSettingsPropertyIds.DrillDownButtonHotTrackAppearance:
				{
					// Each case fills a requested, still-unset property from the well's color and
					// clears its bit, so later sources and defaults skip it.
					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.BackColor ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						// The hot-tracked drill-down button uses a hot-tracked variant of the well
						// color.
						appearance.BackColor = RadialMenuUtilities.GetHotTrackedColor( colorWellTool.Color );
						requestedProps &= ~ AppearancePropFlags.BackColor;
					}										

					
					break;
				}
				case ToolSettingsPropertyIds.DrillDownButtonAppearance:
				{					
                    if (((uint)requestedProps & (uint)AppearancePropFlags.BackColor) != 0
                        && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						// The drill-down button takes the well's color directly.
						appearance.BackColor = colorWellTool.Color;
						requestedProps &= ~ AppearancePropFlags.BackColor;
					}										

					break;
				}
				case ToolSettingsPropertyIds.InnerToolAreaCheckedAppearance:
				{
                    if (((ulong)requestedProps & (ulong)AppearancePropFlags.BorderColor2) != 0
                        && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2)) 
					{
						// The checked inner area uses a checked variant of the well color for its
						// second border color.
						appearance.BorderColor2 = RadialMenuUtilities.GetCheckedColor( colorWellTool.Color );
						requestedProps &= ~ AppearancePropFlags.BorderColor2;
					}

					break;
				}
				case ToolSettingsPropertyIds.InnerToolAreaHotTrackAppearance:
				{
					if ( ( (ulong)requestedProps & (ulong)AppearancePropFlags.BorderColor2 ) != 0
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) ) 
					{
						appearance.BorderColor2 = RadialMenuUtilities.GetHotTrackedColor( colorWellTool.Color );
						requestedProps &= ~ AppearancePropFlags.BorderColor2;
					}

					break;
				} 
				case ToolSettingsPropertyIds.ToolTipAppearance:
				{
					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.BackColor ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						// The tooltip back color is the well color itself.
						appearance.BackColor = colorWellTool.Color;
						requestedProps &= ~ AppearancePropFlags.BackColor;
					}

					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.ForeColor ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						// The fore color is derived from the just-resolved back color so text
						// stays readable on it.
						appearance.ForeColor = RadialMenuUtilities.CalculateForeground( appearance.BackColor );
						requestedProps &= ~ AppearancePropFlags.ForeColor;
					}

					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.BorderColor ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) ) 
					{
						appearance.BorderColor = UltraRadialMenu.DEFAULT_ToolTipBorderColor;
						requestedProps &= ~ AppearancePropFlags.BorderColor;
					}

					break;
				}				
				default:
				{	
					break;	
				}			
			}
		}
		#endregion //ResolveColorWellToolAppearance Helpers		

        #region ResolveColorWellToolBorderColorDefault

        private void ResolveColorWellToolBorderColorDefault(RadialMenuColorWellTool colorWellTool, ref AppearanceData appearance)
        {
            // Resolves only the menu's back color, into a separate appearance.
            AppearanceData backColorAppearance = new AppearanceData();
            AppearancePropFlags backPropFlag = AppearancePropFlags.BackColor;

            this.ResolveMenuAppearance(ref backColorAppearance, ref backPropFlag);
            
            Color toolColor = colorWellTool.Color;
            Color backColor = backColorAppearance.BackColor;

            double difference = RadialMenuUtilities.GetColorDifference(toolColor, backColor);

            // Example: a white well on a white menu differs by less than .01, so its border takes
            // the checked color and stays visible.
            if (difference < .01)
            {
                appearance.BorderColor = RadialMenuUtilities.GetCheckedColor(toolColor);
            }
        }

        #endregion //ResolveColorWellToolBorderColorDefault

		#region ResolveMenuAppearance Helpers

        private void ResolveMenuAppearanceHelper(MenuSettingsPropertyIds menuSettingsPropertyId, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            // Maps the settings property to a role and role state for style resolution.
            StyleUtils.Role roleId = StyleUtils.GetRoleId(menuSettingsPropertyId);
            RoleState roleState = StyleUtils.GetRoleState(menuSettingsPropertyId);

            UIRole role = StyleUtils.GetRole(this, roleId);

            ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(this);

            // The resolution order decides whether the style role comes before or after the
            // control's own settings.
            if ( null != role && resolutionOrder.UseStyleBefore )
                role.ResolveAppearance( ref appearance, ref requestedProps, roleState );

			// The menu settings' own appearance is merged only when it has one for this property.
			if ( resolutionOrder.UseControlInfo && this.MenuSettings.GetHasAppearance( menuSettingsPropertyId ) )            
				this.MenuSettings.GetAppearance( menuSettingsPropertyId ).MergeData( ref appearance, ref requestedProps );

            if ( null != role && resolutionOrder.UseStyleAfter )
                role.ResolveAppearance( ref appearance, ref requestedProps, roleState );

			// Defaults fill only what is still requested and unset after every other source.
			this.ResolveMenuAppearanceDefaults( menuSettingsPropertyId, ref appearance, ref requestedProps );
		}

        private void ResolveMenuAppearanceDefaults(MenuSettingsPropertyIds menuSettingsPropertyId, 
            ref AppearanceData appearance, 
            ref AppearancePropFlags requestedProps)
		{
			// Only the main, inner ring and outer ring appearances have built-in defaults.
			switch ( menuSettingsPropertyId )
			{
				
				case MenuSettingsPropertyIds.Appearance:
				{
					// The default checks below all follow the same test: requested and not yet
					// set.
					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.BackColor ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearance.BackColor = UltraRadialMenu.DEFAULT_MenuBackColor;
						requestedProps &= ~ AppearancePropFlags.BackColor;
					}

					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.ForeColor ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						appearance.ForeColor = UltraRadialMenu.DEFAULT_MenuForeColor;
						requestedProps &= ~ AppearancePropFlags.ForeColor;
					}

					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.BorderColor ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) ) 
					{
						appearance.BorderColor = UltraRadialMenu.DEFAULT_MenuBorderColor;
						requestedProps &= ~ AppearancePropFlags.BorderColor;
					}

					break;
				} 
				// The inner ring defaults to a transparent back color.
				case MenuSettingsPropertyIds.InnerRingAppearance:
				{
					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.BackColor ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearance.BackColor = UltraRadialMenu.DEFAULT_InnerRingBackColor;
						requestedProps &= ~ AppearancePropFlags.BackColor;
					}

                    if (((uint)requestedProps & (uint)AppearancePropFlags.BorderColor) != 0
                        && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						appearance.BorderColor = UltraRadialMenu.DEFAULT_MenuBorderColor;
						requestedProps &= ~ AppearancePropFlags.BorderColor;
					}

					break;
				}
				// The outer ring has its own default back color and shares the menu's border
				// color.
				case MenuSettingsPropertyIds.OuterRingAppearance:
				{
					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.BackColor ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearance.BackColor = UltraRadialMenu.DEFAULT_OuterRingBackColor;
						requestedProps &= ~ AppearancePropFlags.BackColor;
					}

                    if (((uint)requestedProps & (uint)AppearancePropFlags.BorderColor) != 0
                        && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						appearance.BorderColor = UltraRadialMenu.DEFAULT_MenuBorderColor;
						requestedProps &= ~ AppearancePropFlags.BorderColor;
					}

					break;
				}
			}
		}
		#endregion //ResolveMenuAppearance Helpers
		
        #region ResolveToolAppearance Helpers

        private void ResolveToolAppearanceHelper(RadialMenuTool tool, List<ToolSettingsPropertyIds> toolSettingsPropertyIds, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Every id is merged before any default, so a value set on a later id still beats a
			// default of an earlier one.
			foreach ( ToolSettingsPropertyIds toolSettingsPropertyId in toolSettingsPropertyIds )
			{
				this.ResolveToolAppearanceHelper( tool, toolSettingsPropertyId, ref appearance, ref requestedProps, false );
			}

			// The defaults are resolved only after all the appearances in the list have been merged.
			// 
			foreach ( ToolSettingsPropertyIds toolSettingsPropertyId in toolSettingsPropertyIds )
			{
				// Defaults then run in list order, so the first id's defaults win where ids
				// overlap.
				this.ResolveToolAppearanceDefaults( tool, toolSettingsPropertyId, ref appearance, ref requestedProps );
			}
        }

        /// <summary>
        /// Resolves one property id for a tool in layers; resolveDefaults false leaves the built-in
        /// defaults to the caller.
        /// </summary>
        private void ResolveToolAppearanceHelper(RadialMenuTool tool, ToolSettingsPropertyIds toolSettingsPropertyId, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveDefaults = true)
		{
			// allow the tool's last toggled child to resolve the appearance properties
			if ( tool.UseAppearanceOfLastToggledChildTool )
			{
				// A tool set to mirror its last toggled child first takes that child's values for
				// these ids, with the child's defaults suppressed.
				switch( toolSettingsPropertyId )
				{
					case ToolSettingsPropertyIds.Appearance:
						// fall through for these cases
					case ToolSettingsPropertyIds.HotTrackAppearance:
					case ToolSettingsPropertyIds.DrillDownButtonAppearance:
					case ToolSettingsPropertyIds.DrillDownButtonHotTrackAppearance:				
					case ToolSettingsPropertyIds.InnerToolAreaAppearance:				
					case ToolSettingsPropertyIds.InnerToolAreaCheckedAppearance:
					case ToolSettingsPropertyIds.InnerToolAreaHotTrackAppearance:
					{
						RadialMenuTool lastToggledChildTool = tool.LastToggledChildTool;
						if ( null != lastToggledChildTool )
							this.ResolveToolAppearanceHelper( lastToggledChildTool, toolSettingsPropertyId, ref appearance, ref requestedProps, false );
						break;
					}
					default:
						break;
				}
			}          

			// resolve values locally set on the tool
			if ( null != tool && tool.HasToolSettings )
			{
				ToolSettings ts = tool.ToolSettings;

				// Values set on the tool's own settings come before menu-wide settings.
				if ( ts.GetHasAppearance( toolSettingsPropertyId ) )
					ts.GetAppearance( toolSettingsPropertyId ).MergeData( ref appearance, ref requestedProps );                

				// For the Inner tool area, use the Appearance property if the InnerToolAreaAppearance
				// property is not set.
				// 
				if ( toolSettingsPropertyId == ToolSettingsPropertyIds.InnerToolAreaAppearance 
					&& ts.GetHasAppearance( ToolSettingsPropertyIds.Appearance ) )
				{
					// The tool's general Appearance fills whatever its inner tool area appearance
					// left open.
					ts.GetAppearance( ToolSettingsPropertyIds.Appearance ).MergeData( ref appearance, ref requestedProps );
				}

				// Use the color of a color well tool to fill in missing appearance properties.
				//
				RadialMenuColorWellTool colorWellTool = tool as RadialMenuColorWellTool;
				// Color wells fill remaining gaps from their color before styles and defaults are
				// consulted.
				if ( null != colorWellTool )
					this.ResolveColorWellToolAppearanceHelper( 
						colorWellTool, 
						toolSettingsPropertyId, ref appearance, ref requestedProps );
			} 

			// Now resolve from the theme, if any.
			//
            StyleUtils.Role roleId = StyleUtils.GetRoleId(toolSettingsPropertyId);
            RoleState roleState = StyleUtils.GetRoleState(toolSettingsPropertyId);

            UIRole role = StyleUtils.GetRole(this, roleId);

            // The resolution order comes from StyleUtils; the role may be consulted before, after,
            // or both around the menu-wide ToolSettings.
            ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(this);
            bool useStyleBefore = resolutionOrder.UseStyleBefore;
            bool useStyleAfter = resolutionOrder.UseStyleAfter;

            if (null != role && useStyleBefore)
				role.ResolveAppearance( ref appearance, ref requestedProps, roleState );

            // The menu-wide ToolSettings appearance applies to every tool.
            if (resolutionOrder.UseControlInfo && this.ToolSettings.GetHasAppearance(toolSettingsPropertyId) )            
				this.ToolSettings.GetAppearance( toolSettingsPropertyId ).MergeData( ref appearance, ref requestedProps );

            if (null != role && useStyleAfter)
                role.ResolveAppearance( ref appearance, ref requestedProps, roleState );

			// Single-id callers pass true; the list overload passes false and runs defaults
			// itself.
			if ( resolveDefaults )
				this.ResolveToolAppearanceDefaults( tool, toolSettingsPropertyId, ref appearance, ref requestedProps );
        }

        private void ResolveToolAppearanceDefaults(RadialMenuTool tool, ToolSettingsPropertyIds toolSettingsPropertyId, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			switch ( toolSettingsPropertyId )
			{
				// Each case below fills only requested and still-unset properties, then clears
				// their bits.
				case ToolSettingsPropertyIds.Appearance:
				{
					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.BackColor ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearance.BackColor = UltraRadialMenu.DEFAULT_ToolBackColor;
						requestedProps &= ~ AppearancePropFlags.BackColor;
					}
					
					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.ForeColor ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) ) 
					{
                        appearance.ForeColor = UltraRadialMenu.DEFAULT_ToolForeColor;
						requestedProps &= ~ AppearancePropFlags.ForeColor;
					}

					break;
				}				
				// The center button gets its colors, then an image chosen by the current center
				// button action.
				case ToolSettingsPropertyIds.CenterButtonAppearance:
				{
					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.BackColor ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) ) 
					{
						appearance.BackColor = UltraRadialMenu.DEFAULT_CenterButtonBackColor;
						requestedProps &= ~ AppearancePropFlags.BackColor;
					}

					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.BorderColor ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) ) 
					{
						appearance.BorderColor = UltraRadialMenu.DEFAULT_CenterButtonBorderColor;
						requestedProps &= ~ AppearancePropFlags.BorderColor;
					}

					// Back shows the back image; None and ToggleExpansion show the root image.
					switch ( this.GetCurrentCenterButtonAction() )
					{
						case CenterButtonClickAction.Back:						
							if ( ( (uint)requestedProps & (uint)AppearancePropFlags.Image ) != 0 
								&& !appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) ) 
							{
								appearance.Image = RadialMenuUtilities.GetCachedImage( CachedImages.DefaultBackButton );
								requestedProps &= ~ AppearancePropFlags.Image;
							}
							break;

						case CenterButtonClickAction.None:
						case CenterButtonClickAction.ToggleExpansion:
						default:
							if ( ( (uint)requestedProps & (uint)AppearancePropFlags.Image ) != 0 
								&& !appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) ) 
							{
								appearance.Image = RadialMenuUtilities.GetCachedImage( CachedImages.DefaultRootButton );
								requestedProps &= ~ AppearancePropFlags.Image;
							}
							break;
					}

					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.ImageHAlign ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
                    {
						appearance.ImageHAlign = HAlign.Center;
                        requestedProps &= ~ AppearancePropFlags.ImageHAlign;
                    }

					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.ImageVAlign )	!= 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
                    {    appearance.ImageVAlign = VAlign.Middle;
                        requestedProps &= ~ AppearancePropFlags.ImageVAlign;
                    }

					break;
				}
				// The back-button-specific appearance only supplies the image default, chosen the
				// same way.
				case ToolSettingsPropertyIds.CenterBackButtonAppearance:
				{
					switch ( this.GetCurrentCenterButtonAction() )
					{
						case CenterButtonClickAction.Back:						
							if ( ( (uint)requestedProps & (uint)AppearancePropFlags.Image ) != 0 
								&& !appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) ) 
							{
								appearance.Image = RadialMenuUtilities.GetCachedImage( CachedImages.DefaultBackButton );
								requestedProps &= ~ AppearancePropFlags.Image;
							}
							break;

						case CenterButtonClickAction.None:
						case CenterButtonClickAction.ToggleExpansion:
						default:
							if ( ( (uint)requestedProps & (uint)AppearancePropFlags.Image ) != 0 
								&& !appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) ) 
							{
								appearance.Image = RadialMenuUtilities.GetCachedImage( CachedImages.DefaultRootButton );
								requestedProps &= ~ AppearancePropFlags.Image;
							}
							break;
					}
					break;
				}
				// The toggle-button-specific appearance also only supplies the image default.
				case ToolSettingsPropertyIds.CenterToggleButtonAppearance:
				{
					switch ( this.GetCurrentCenterButtonAction() )
					{
						case CenterButtonClickAction.Back:						
							if ( ( (uint)requestedProps & (uint)AppearancePropFlags.Image ) != 0 
								&& !appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) ) 
							{
								appearance.Image = RadialMenuUtilities.GetCachedImage( CachedImages.DefaultBackButton );
								requestedProps &= ~ AppearancePropFlags.Image;
							}
							break;

						case CenterButtonClickAction.None:
						case CenterButtonClickAction.ToggleExpansion:
						default:
							if ( ( (uint)requestedProps & (uint)AppearancePropFlags.Image ) != 0 
								&& !appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) ) 
							{
								appearance.Image = RadialMenuUtilities.GetCachedImage( CachedImages.DefaultRootButton );
								requestedProps &= ~ AppearancePropFlags.Image;
							}
							break;
					}

					break;
				}
				// Hot tracking changes only the back color by default.
				case ToolSettingsPropertyIds.CenterButtonHotTrackAppearance:
				{
					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.BackColor ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearance.BackColor = UltraRadialMenu.DEFAULT_CenterButtonHotTrackBackColor;
						requestedProps &= ~ AppearancePropFlags.BackColor;
					}

					break;
				}
				// The border color of the drill-down button is filled only for color wells near
				// the menu's back color; the request bit is cleared in every case.
				case ToolSettingsPropertyIds.DrillDownButtonAppearance:
				{
					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.BackColor ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearance.BackColor = UltraRadialMenu.DEFAULT_DrillDownButtonBackColor;
						requestedProps &= ~ AppearancePropFlags.BackColor;
					}

					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.ForeColor ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						appearance.ForeColor = UltraRadialMenu.DEFAULT_DrillDownButtonForeColor;
						requestedProps &= ~ AppearancePropFlags.ForeColor;
					}

                    if (((uint)requestedProps & (uint)AppearancePropFlags.BorderColor) != 0
                        && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						RadialMenuColorWellTool colorWellTool = tool as RadialMenuColorWellTool;
						if ( null != colorWellTool )
						{
							this.ResolveColorWellToolBorderColorDefault( colorWellTool, ref appearance );							
						}

						requestedProps &= ~ AppearancePropFlags.BorderColor;
					}

					break;
				}
				// Hot-tracked drill-down buttons use their own colors, which the list order gives
				// precedence over the normal ones.
				case ToolSettingsPropertyIds.DrillDownButtonHotTrackAppearance:
				{
					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.BackColor ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearance.BackColor = UltraRadialMenu.DEFAULT_DrillDownButtonHotTrackBackColor;
						requestedProps &= ~ AppearancePropFlags.BackColor;
					}

					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.ForeColor ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) ) 
					{
                        appearance.ForeColor = UltraRadialMenu.DEFAULT_DrillDownButtonHotTrackForeColor;
						requestedProps &= ~ AppearancePropFlags.ForeColor;
					}

					break;
				}
				// Defaults: text centered at the bottom, image centered at the top, and a default
				// tool image.
				case ToolSettingsPropertyIds.InnerToolAreaAppearance:
				{
					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.BackColor ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearance.BackColor = UltraRadialMenu.DEFAULT_InnerToolAreaAppearanceBackColor;
						requestedProps &= ~ AppearancePropFlags.BackColor;
					}

					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.ForeColor ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						appearance.ForeColor = UltraRadialMenu.DEFAULT_InnerToolAreaAppearanceForeColor;
						requestedProps &= ~ AppearancePropFlags.ForeColor;
					}					

					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.TextHAlign ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
					{
						appearance.TextHAlign = HAlign.Center;
						requestedProps &= ~ AppearancePropFlags.TextHAlign;
					}

					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.TextVAlign ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) ) 
					{
						appearance.TextVAlign = VAlign.Bottom;
						requestedProps &= ~ AppearancePropFlags.TextVAlign;
					}

					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.ImageHAlign ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
					{
						appearance.ImageHAlign = HAlign.Center;
						requestedProps &= ~ AppearancePropFlags.ImageHAlign;
					}

					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.ImageVAlign ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
					{
						appearance.ImageVAlign = VAlign.Top;
						requestedProps &= ~ AppearancePropFlags.ImageVAlign;
					}

					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.Image ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) ) 
					{
						appearance.Image = RadialMenuUtilities.GetCachedImage( CachedImages.DefaultTool );
						requestedProps &= ~ AppearancePropFlags.Image;
					}

                    // As for drill-down buttons, only color wells may get a border color default;
                    // the bit is cleared in either case.
                    if (((uint)requestedProps & (uint)AppearancePropFlags.BorderColor) != 0
                        && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    {
                        RadialMenuColorWellTool colorWellTool = tool as RadialMenuColorWellTool;
                        if (null != colorWellTool)
                        {
                            this.ResolveColorWellToolBorderColorDefault(colorWellTool, ref appearance);
                        }

                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }

					break;
				}
				// The checked inner area changes only the second border color by default.
				case ToolSettingsPropertyIds.InnerToolAreaCheckedAppearance:
				{
                    if (((ulong)requestedProps & (ulong)AppearancePropFlags.BorderColor2) != 0
                        && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2)) 
					{
						appearance.BorderColor2 = UltraRadialMenu.DEFAULT_InnerToolAreaCheckedBorderColor2;
						requestedProps &= ~ AppearancePropFlags.BorderColor2;
					}

					break;
				}
				case ToolSettingsPropertyIds.InnerToolAreaHotTrackAppearance:
				{
                    if (((ulong)requestedProps & (ulong)AppearancePropFlags.BorderColor2) != 0
                        && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2)) 
					{
						appearance.BorderColor2 = UltraRadialMenu.DEFAULT_InnerToolAreaHotTrackBorderColor2;
						requestedProps &= ~ AppearancePropFlags.BorderColor2;
					}

					break;
				}				
				// The numeric value label is aligned to the top left by default.
				case ToolSettingsPropertyIds.NumericToolValueAppearance:
				{
					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.TextHAlign ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) ) 
					{
						appearance.TextHAlign = HAlign.Left;
						requestedProps &= ~ AppearancePropFlags.TextHAlign;
					}

					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.TextVAlign ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) ) 
					{
						appearance.TextVAlign = VAlign.Top;
						requestedProps &= ~ AppearancePropFlags.TextVAlign;
					}

					break;
				}
                // Color wells use their color as the tooltip back color; other tools use the
                // default.
                case ToolSettingsPropertyIds.ToolTipAppearance:
                {
                    // a color well tool uses its color before falling back to the default value
                    if (((uint)requestedProps & (uint)AppearancePropFlags.BackColor) != 0
                        && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        RadialMenuColorWellTool colorTool = tool as RadialMenuColorWellTool;

                        if (null != colorTool)
                        {
                            appearance.BackColor = colorTool.Color;
                        }
                        else
                            appearance.BackColor = UltraRadialMenu.DEFAULT_ToolTipBackColor;
                        
                        requestedProps &= ~AppearancePropFlags.BackColor;                        
                    }                   

                    if ( ( (uint)requestedProps & (uint)AppearancePropFlags.ForeColor ) != 0 
                        && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
                    {
                        // The fore color is computed from the back color just resolved.
                        appearance.ForeColor = RadialMenuUtilities.CalculateForeground( appearance.BackColor );
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }

                    if ( ( (uint)requestedProps & (uint)AppearancePropFlags.BorderColor ) != 0 
                        && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
                    {
						appearance.BorderColor = UltraRadialMenu.DEFAULT_ToolTipBorderColor;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    } 

                    if ( ( (uint)requestedProps & (uint)AppearancePropFlags.TextHAlign ) != 0 
                        && !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) ) 
                    {
                        appearance.TextHAlign = HAlign.Center;
                        requestedProps &= ~AppearancePropFlags.TextHAlign;
                    }

                    if ( ( (uint)requestedProps & (uint)AppearancePropFlags.TextVAlign ) != 0 
                            && !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) ) 
                    {                            
                        appearance.TextVAlign = VAlign.Middle;
                        requestedProps &= ~AppearancePropFlags.TextVAlign;
                    }

                    break;
                }
                // The value list has its own colors and vertical centering.
                case ToolSettingsPropertyIds.ValueListAppearance:
				{
					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.BackColor ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearance.BackColor = UltraRadialMenu.DEFAULT_ValueListBackColor;
						requestedProps &= ~ AppearancePropFlags.BackColor;
					}

					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.ForeColor ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						appearance.ForeColor = UltraRadialMenu.DEFAULT_ValueListForeColor;
						requestedProps &= ~ AppearancePropFlags.ForeColor;
					}

                    if ( ( (uint)requestedProps & (uint)AppearancePropFlags.BorderColor ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) ) 
                    {
						appearance.BorderColor = UltraRadialMenu.DEFAULT_ValueListBorderColor;
                        requestedProps &= ~ AppearancePropFlags.BorderColor;
                    }

					if ( ( (uint)requestedProps & (uint)AppearancePropFlags.TextVAlign ) != 0 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
					{
						appearance.TextVAlign = VAlign.Middle;
						requestedProps &= ~ AppearancePropFlags.TextVAlign;
					}

					// Use a 14 point font by default.
					//
					if ( 0 != ( (uint)requestedProps & (uint)AppearancePropFlags.FontData ) 
						 &&	! appearance.HasPropertyBeenSet( AppearancePropFlags.FontData ) )
					{
						// Sets only the font size; other font attributes stay as resolved.
						appearance.FontData.SizeInPoints = 14.0f;
						requestedProps &= ~ AppearancePropFlags.FontData;
					}
                    
					break;
				}
			}	
		}
		#endregion //ResolveToolAppearance Methods		

		#region SafeDirtyChildElements

		private void SafeDirtyChildElements(bool invalidate)
        {
            // Without a host there are no elements to dirty.
            if (null != this.radialMenuForm)
                this.radialMenuForm.SafeDirtyChildElements( invalidate );
        }
		#endregion //SafeDirtyChildElements		
	
        #region SerializationHelper

        /// <summary>
        /// Does any additional serialization the derived objects need.
        /// </summary>
        /// <param name="info">The object serialization info</param>
        /// <param name="context">The streaming context</param>
        protected internal virtual void SerializationHelper( SerializationInfo info, StreamingContext context )
        {
            // Each part is written only when it differs from its default; ImageList is never
            // written.
            if (this.ShouldSerializeAppearances())
                Utils.SerializeProperty(info, "Appearances", this.appearances);

            if (this.ShouldSerializeMenuSettings())
                Utils.SerializeProperty(info, "MenuSettings", this.menuSettings);

            if (this.ShouldSerializeToolSettings())
                Utils.SerializeProperty(info, "ToolSettings", this.toolSettings);

            if (this.ShouldSerializeImageTransparentColor())
                Utils.SerializeProperty(info, "ImageTransparentColor", this.imageTransparentColor);

            if (this.ShouldSerializeScrollBarLook())
                Utils.SerializeProperty(info, "ScrollBarLook", this.scrollBarLook);

            if (this.ShouldSerializeAutoGenerateKeyTips())
                Utils.SerializeProperty(info, "AutoGenerateKeyTips", this.autoGenerateKeyTips);
            
            // The root tool is written even while drilled into a level, so the whole tree is
            // saved.
            if ( this.ShouldSerializeCenterTool( ) )
            {
				// Serialize the root tool instead of the center tool.
                RadialMenuTool root = RadialMenuUtilities.FindRootTool(this.centerTool);
                Utils.SerializeProperty(info, "CenterTool", root);
            }
		}
        #endregion //SerializationHelper

        #region SetKeyboardFocus

        internal void SetKeyboardFocus( bool keyboardFocus )
        {
            // Stores the flag before the side effects, so the filter manager's nested call sees a
            // consistent state.
            this.keyboardFocus = keyboardFocus;

            if ( this.keyboardFocus )
            {
                // A pop-up gaining focus registers as the focus menu, which takes focus away from
                // the previous menu.
                if (!this.ShowAsControl && !this.DesignMode)
                    UltraRadialMenu.MessageFilterManager.SetCurrentKeyboardFocusManager(this);
            }
			else
				this.ClearActiveTool();

            // Repaints with new elements and fresh style values.
            this.Dirty( true, true, false, true, false, false );
        }

        #endregion //SetKeyboardFocus

		#region ShouldShowCenterTool

		internal bool ShouldShowCenterTool()
		{
			// Collapsed menus always show the center button; expanded ones hide it only in list
			// mode.
			if ( !this.Expanded )
				return true;

			if ( this.IsShowingAsList )
				return false;

			return true;
		}

		#endregion //ShouldShowCenterTool		

		#region ShouldShowRings

		internal bool ShouldShowRings()
		{
			// Rings appear only when expanded and not showing a list.
			if ( !this.Expanded )
				return false;

			return ! this.IsShowingAsList;
		} 

		#endregion //ShouldShowRings

        #region ShowKeyTips
        private void ShowKeyTips()
        {
			// The key tips take over, so keyboard focus on a tool is cleared.
			this.KeyTipManager.ShowKeyTips();

			// clear the active tool
			this.ClearActiveTool();
        }
        #endregion //ShowKeyTips

		#region ShowToolTip

		internal bool ShowToolTip( RadialMenuTool tool )
		{
            // No tooltips in design mode, after disposal, for disabled tools or tools with
            // tooltips off.
            if (this.IsDesignMode || this.IsInDesignerMode)
                return false;

            if (this.IsDisposed)
                return false;

            if (!tool.Enabled)
                return false;

			if ( ! tool.ShowToolTipsResolved )
				return false;

			string toolTipText = tool.ToolTipTextResolved;

            // Empty text or the center tool hides any current tooltip and returns false.
            if ( null == toolTipText || 0 == toolTipText.Length || this.CenterTool == tool )
            {
                this.HideToolTip();
                return false;
            }

            // get the size of the tooltip by calling a method that is running all the
            // painters in CalcRequiredSize mode

            // to do that we need to initialize the tooltip and get an AppearanceData
            // based on the control's property states
			AppearanceData appearance = new AppearanceData();

            // Requests every render and cursor property, so the tooltip appearance is fully
            // resolved.
            AppearancePropFlags requestedProperties = AppearancePropFlags.AllRenderAndCursor;

            // Resolves with defaults, including the color well and contrast rules.
            this.ResolveToolAppearanceHelper(tool, ToolSettingsPropertyIds.ToolTipAppearance, ref appearance, ref requestedProperties, true);

            IUltraRadialMenuForm radialMenuForm = this.RadialMenuForm;
            Control ownerControl = (Control)radialMenuForm;

            // get the font from the appearance
            Font font = ownerControl.Font;
            // An appearance font replaces the host font; it is created here and disposed in
            // finally.
            Font appearanceFont = appearance.CreateFont(font);
			if ( null != appearanceFont )
                font = appearanceFont;

            // Color wells turn off app styling so their color stays visible.
            bool useAppStyling = !tool.IsColorWell;

            // initialize the tooltip
            this.InitializeToolTip(toolTipText, null, false, ref appearance, font, useAppStyling);

            // A cached Graphics is taken and always released in finally.
            Graphics graph = DrawUtility.GetCachedGraphics(ownerControl);

            try
            {  
                // call the method that will get the correct size
                Size toolTipSize = toolTip.CalcRequiredSize();

                // The offset from the anchor is 6 pixels when expanded and 19 when collapsed.
                bool expanded = this.Expanded;
                int offsetFromToolOrCenterButton;
                Rectangle centerOrToolRect = ownerControl.Bounds;

                // An embedded host's Bounds are in parent coordinates, so they are converted to
                // screen coordinates.
                if ( this.ShowAsControl )
                    centerOrToolRect = ownerControl.Parent.RectangleToScreen( centerOrToolRect );

                Rectangle toolTipRect;

                if ( expanded )
                    offsetFromToolOrCenterButton = 6;
                else
                {
                    // While collapsed, the anchor is the center button centered in the host rather
                    // than the whole host.
                    offsetFromToolOrCenterButton = 19;

                    // align with the center button rather than the menu itself
                    Rectangle centerButtonRect = centerOrToolRect;
                    // Example: a 200x200 host at (100,100) with a 40x40 center button gives
                    // (180,180,40,40); an 80x24 tooltip then goes above at x 160 and y 137.
                    centerButtonRect.Size = Size.Ceiling(this.MenuSettings.Metrics.CenterButtonSize);
                    DrawUtility.AdjustHAlign(HAlign.Center, ref centerButtonRect, centerOrToolRect);
                    DrawUtility.AdjustVAlign(VAlign.Middle, ref centerButtonRect, centerOrToolRect);
                    centerOrToolRect = centerButtonRect;
                }

                // first just try to display it above the center or tool
                toolTipRect = new Rectangle(
                    centerOrToolRect.Left + (centerOrToolRect.Width - toolTipSize.Width) / 2,
                    centerOrToolRect.Top - (toolTipSize.Height + offsetFromToolOrCenterButton),
                    toolTipSize.Width,
                    toolTipSize.Height);

                // Tried above first; no screen, or a top above the screen's top, moves on to the
                // right.
                Screen screen = Utilities.ScreenFromPoint(new Point(centerOrToolRect.Left, centerOrToolRect.Top));

                if ( ( null == screen ) || toolTipRect.Top < screen.Bounds.Top )
                {
                    // if there isn't room above, try it to the right
                    toolTipRect = new Rectangle(
                        centerOrToolRect.Right + offsetFromToolOrCenterButton,
                        centerOrToolRect.Top + (centerOrToolRect.Height - toolTipSize.Height) / 2,
                        toolTipSize.Width,
                        toolTipSize.Height);
                    
                    screen = Utilities.ScreenFromPoint(new Point(centerOrToolRect.Right, centerOrToolRect.Top));

                    // Then to the right, checked against the screen's right edge.
                    if ( ( null == screen ) || toolTipRect.Right > screen.Bounds.Right )
                    {
                        // if there isn't room there, try it to the left
                        toolTipRect = new Rectangle(
                            centerOrToolRect.Left - (toolTipSize.Width + offsetFromToolOrCenterButton),
                            centerOrToolRect.Top + (centerOrToolRect.Height - toolTipSize.Height) / 2,
                            toolTipSize.Width,
                            toolTipSize.Height);

                        screen = Utilities.ScreenFromPoint(new Point(centerOrToolRect.Left, centerOrToolRect.Top));

                        // Then to the left, checked against the screen's left edge.
                        if ( ( null == screen ) || toolTipRect.Left < screen.Bounds.Left )
                        {
                            // if there isn't room to the left, try below
                            toolTipRect = new Rectangle(
                                centerOrToolRect.Left + (ownerControl.Width - toolTipSize.Width) / 2,
                                centerOrToolRect.Bottom + offsetFromToolOrCenterButton,
                                toolTipSize.Width,
                                toolTipSize.Height);
                            
                            screen = Utilities.ScreenFromPoint(new Point(centerOrToolRect.Left, centerOrToolRect.Bottom));

                            // Finally below; if that also leaves the screen, nothing is shown and
                            // false is returned.
                            if ( ( null == screen ) || toolTipRect.Bottom > screen.Bounds.Bottom )
                            {
                                // if there is no room anywhere, exit this method
                                return false;
                            }
                        }
                    }
                }

				// Re-shows only when hidden or moved, so repeated calls for the same tool do not
				// flicker.
				if ( !this.toolTip.IsVisible || this.lastToolTipRect != toolTipRect ) 
				{
					this.toolTip.Hide();
					this.lastToolTipRect = toolTipRect;
					this.toolTip.Show( toolTipRect, false );
				}

			}
			finally
			{
				// The appearance font is disposed after the tooltip has taken its settings.
				if (null != appearanceFont)
					appearanceFont.Dispose();

				if (graph != null)
					DrawUtility.ReleaseCachedGraphics(graph);
			}

			// True means a tooltip is on screen.
			return true;
		} 
		#endregion //ShowToolTip

        #region TryGetWedgeIndexOfTool

        internal bool TryGetWedgeIndexOfTool( RadialMenuTool tool, out int index )
		{
			// Uses the current center tool.
			return this.TryGetWedgeIndexOfTool( tool, this.CenterTool, out index );
		}

		internal bool TryGetWedgeIndexOfTool( RadialMenuTool tool, RadialMenuTool centerTool, out int index )
		{
			// If the center tool is the same as the current one, the just use the cached
			// WedgePlaceHolders array to speed up the lookup.
			// 
			WedgePlaceHolder[ ] wedgePlaceHolders;

			// The current center uses the WedgePlaceHolders property; other centers use their own
			// cached layouts.
			if ( centerTool == this.CenterTool )
				wedgePlaceHolders = this.WedgePlaceHolders;
			else
				wedgePlaceHolders = this.GetWedgePlaceHolders( centerTool );

			return this.TryGetWedgeIndexOfTool( tool, wedgePlaceHolders, out index );
		}

		internal bool TryGetWedgeIndexOfTool( RadialMenuTool tool, WedgePlaceHolder[ ] wedgePlaceHolders, out int index )
		{
			// Returns the first slot holding the tool. For a span that wraps after rotation, such
			// as slots 7 and 0, that is 0.
			for ( int i = 0; i < wedgePlaceHolders.Length; i++ ) 
			{ 
				WedgePlaceHolder wph = wedgePlaceHolders[ i ]; 
				if ( null != wph && wph.Tool == tool ) 
				{ 
					index = i; 
					return true; 
				} 
			}

			// -1 together with false when the tool is not in any wedge.
			index = -1;
			return false;
		}

		#endregion //TryGetWedgeIndexOfTool
		
        #region Verify*

		private void VerifyChildToolOffset( )
		{
			// Invalidation is lazy: the dictionary is dropped here, on the next read, not in
			// Dirty.
			if ( this.childToolOffsetDirty )
			{
				this.childToolOffsetDictionary = null;
				this.childToolOffsetDirty = false;
			}
		}

		/// <summary>
		/// The host is sized from MenuSettings.Size; with no host there is nothing to size.
		/// </summary>
		private void VerifyFormSize()
		{
			if ( null != this.radialMenuForm )
			{
				Control control = (Control)this.radialMenuForm;
				control.Size = this.MenuSettings.Size;
			}
		}

		private void VerifyVisibleTools()
		{
			// Same lazy pattern for visible tools.
			if ( this.visibleToolsDirty )
			{
				this.visibleTools = null;
				this.visibleToolsDirty = false;
			}
		}

		private void VerifyWedgePlaceHolders()
		{
			// Same lazy pattern for wedge layouts.
			if ( this.wedgePlaceHoldersDirty )
			{
				this.wedgePlaceHoldersDictionary = null;
				this.wedgePlaceHoldersDirty = false;
			}
		}
        #endregion //Verify*

        #endregion //Private and Internal methods

		#region Static Methods

		#region CreateOneNoteMxColorTool

		/// <summary>
		/// Creates a tool containing color tools for the specified color categories.
		/// </summary>
		/// <param name="key">Key of the created tool</param>
		/// <param name="colorCategories">Color categories to create tools for</param>
		/// <returns></returns>
		public static RadialMenuTool CreateOneNoteMxColorTool( string key, OneNoteMxColorCategories colorCategories )
		{
			// First add the tools for the specified categories.
			// 
			RadialMenuTool rootTool = new RadialMenuTool( key );

			// Each call returns null when its category is not in the mask, so only requested
			// categories are added.
			RadialMenuColorTool fillColorTool = UltraRadialMenu.CreateOneNoteMxColorCategoryTool( OneNoteMxColorCategories.Fill, colorCategories );
			RadialMenuColorTool fontColorTool = UltraRadialMenu.CreateOneNoteMxColorCategoryTool( OneNoteMxColorCategories.Font, colorCategories );
			RadialMenuColorTool highlightColorTool = UltraRadialMenu.CreateOneNoteMxColorCategoryTool( OneNoteMxColorCategories.Highlight, colorCategories );

			if ( null != fillColorTool )
				rootTool.Tools.Add( fillColorTool );

			if ( null != fontColorTool )
				rootTool.Tools.Add( fontColorTool );

			if ( null != highlightColorTool )
				rootTool.Tools.Add( highlightColorTool );

			// if we only have one tool, then just return that color tool
			//
			if ( 1 == rootTool.Tools.Count )
			{
				// With a single category, that tool replaces the temporary root and takes its key;
				// it is removed first so it has no parent.
				RadialMenuColorTool colorTool = (RadialMenuColorTool)rootTool.Tools[ 0 ];
				rootTool.Tools.Remove( colorTool );
				rootTool = colorTool;
				rootTool.Key = key;
			}
			// if there are no tools just return an empty tool.
			//
			else if ( 0 == rootTool.Tools.Count )
				rootTool.ChildToolCheckBehavior = ChildToolCheckBehavior.One;

				// Otherwise we have 1 root tool and at least one child level of color tools
				//
			else
			{
				// With several categories, the root mirrors the look and tooltip text of the last
				// picked category and rotates it beside itself.
				rootTool.UseAppearanceOfLastToggledChildTool = true;
				rootTool.UseToolTipTextOfLastToggledChildTool = true;
				rootTool.ChildToolCheckBehavior = ChildToolCheckBehavior.One;
				rootTool.ToolSettings.ColorToolReplaceableColor = Color.Yellow;
				rootTool.ChildToolRelativeOrigin = ChildToolRelativeOrigin.AlignLastToggledToolToParent;
			
				RadialMenuTool tool = null;

				// The initially checked category prefers Font, then Highlight, then Fill. Example:
				// Fill|Highlight checks Highlight.
				if ( null != fontColorTool )
					tool = fontColorTool;
				else if ( null != highlightColorTool )
					tool = highlightColorTool;
				else
					tool = fillColorTool;

				tool.SetChecked( true, false );

				// The checked category is also recorded as last toggled, so the root mirrors it at
				// once.
				rootTool.SetLastToggledChildTool( tool );
			}

			return rootTool;
		} 
		#endregion //CreateOneNoteMxColorTool

		#region CreateROYGBIVColorTool

		/// <summary>
		/// Creates a color tool with the traditional rainbow colors as root colors.
		/// </summary>
		/// <param name="key">Key of the created tool</param>
		/// <param name="childColorCount">Number of shades beneath each root color</param>
		/// <returns></returns>
		public static RadialMenuColorTool CreateROYGBIVColorTool( string key, int childColorCount = 8 )
		{
			// Create root colors using the traditional roygbiv.
			//
			Color[ ] rootColors = new Color[ ] 
				{ Color.Red, Color.Orange, Color.Yellow, Color.Green, Color.Blue, Color.Indigo, Color.Violet, Color.Black };

			// Eight roots including black, each with childColorCount shades (8 by default).
			return UltraRadialMenu.CreateSimpleColorTool( key, rootColors, childColorCount );
		} 
		#endregion //CreateROYGBIVColorTool

		#region CreateSimpleColorTool

		/// <summary>
		/// Creates a color tool with a tool for each of the specified root colors.
		/// </summary>
		/// <param name="key">Key of the created tool</param>
		/// <param name="rootColors">Root colors</param>
		/// <param name="childColorCount">Number of shades beneath each root color</param>
		/// <returns></returns>
		public static RadialMenuColorTool CreateSimpleColorTool( string key, Color[ ] rootColors, int childColorCount )
		{
			// A negative count throws; 0 gives roots without shades.
			if ( childColorCount < 0 )
				throw new ArgumentException( SR.GetString( "LE_ChildColorCountLessthanZero" ) );
			
			RadialMenuColorTool simpleTool = new RadialMenuColorTool( key );

			// Add a tool for each root color with childColorCount child colors beneath it.
			//
			foreach ( Color rootColor in rootColors )
			{
				// Each root well builds its own shades and picks its own color as first checked
				// child.
				RadialMenuColorWellTool rootColorTool = UltraRadialMenu.CreateRoyGBivColorWellTool( rootColor, childColorCount );
				simpleTool.Tools.Add( rootColorTool );
			}

			return simpleTool;
		} 
		#endregion //CreateSimpleColorTool

        #endregion //Static Methods
		
		#region Other

		#region FindRootTool

		/// <summary>
		/// Returns the root tool in the tool tree rooted at the center tool.
		/// </summary>
		/// <returns></returns>
		public RadialMenuTool FindRootTool( )
		{
			// The center getter never returns null, so a tree always exists to search.
			RadialMenuTool ct = this.CenterTool;
			return ct.FindRootTool( );
		} 
		#endregion //FindRootTool

		#region FindToolByKey

		/// <summary>
		/// Find a tool by its key from the tools rooted at the center tool.
		/// </summary>
		/// <param name="key">Key of the tool to search for.</param>
		/// <returns></returns>
		public RadialMenuTool FindToolByKey( string key )
		{
			// Searches the whole tree from the root, not just the current level.
			RadialMenuTool rootTool = this.FindRootTool( );
			return rootTool.FindToolByKey( key );
		} 
		#endregion //FindToolByKey

		#region FindToolsByKey

		/// <summary>
		/// Find tools by their key from the tools rooted at the center tool.
		/// </summary>
		/// <param name="key">Key of the tools to search for.</param>
		/// <returns></returns>
		public IEnumerable<RadialMenuTool> FindToolsByKey(string key)
		{
			// Same as FindToolByKey but returns every match.
			RadialMenuTool rootTool = this.FindRootTool();
			return rootTool.FindToolsByKey( key );
		} 
		#endregion //FindToolsByKey

		#region Hide
		/// <summary>
		/// Hides the menu, switches it back to the root menu and collapses it
		/// </summary>
		public void Hide()
		{
			// Collapsing first updates filter tracking and closes any list tool; navigating back
			// to the root makes the next show start at the top.
			this.Expanded = false;
            this.NavigateBackToRoot();

			if ( null != this.radialMenuForm )
			{
				// The filter entry is removed before the host goes away.
				this.AddRemoveMessageFilter(false);

				if (this.HasKeyTipManager)
					this.KeyTipManager.HideKeyTips();

				Control form = (Control)this.radialMenuForm;
				// Disposing the host fires UltraRadialMenuForm_Disposed, which reads
				// radialMenuForm to unsubscribe, so the field is cleared only after Dispose
				// returns.
				form.Dispose();
				// The next Show creates a new host through RadialMenuForm.
				this.radialMenuForm = null;
			}
		} 
		#endregion //Hide

		#region PerformKeyAction
		internal bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			UltraRadialMenuAction action = (UltraRadialMenuAction)actionCode;

			BeforeRadialMenuPerformActionEventArgs e = new BeforeRadialMenuPerformActionEventArgs(action);
			// Handlers may cancel through the args; a cancelled action returns false with no after
			// event.
			this.FireEvent(RadialMenuEventIds.BeforePerformAction, e);
			if (e.Cancel)
				return false;

			// The action runs with the shift and control state from the key message.
			bool isActionPerformed = this.PerformAction( action, shiftKeyDown, ctlKeyDown );

			AfterRadialMenuPerformActionEventArgs e2 = new AfterRadialMenuPerformActionEventArgs(action);
			// The after event fires whether or not the action succeeded.
			this.FireEvent(RadialMenuEventIds.AfterPerformAction, e2);

			return isActionPerformed;
		}
		#endregion //PerformKeyAction

		#region PerformAction
		/// <summary>
		/// Performs the specified action.
		/// </summary>
		/// <param name="actionCode">Action to perform</param>
		/// <returns>True if the action was performed</returns>
		public bool PerformAction(UltraRadialMenuAction actionCode)
		{
			// The no-modifier overload.
			return this.PerformAction(actionCode, false, false);
		}
		
		/// <summary>
		/// Performs the specified action.
		/// </summary>
		/// <param name="actionCode">Action to perform</param>
		/// <param name="shift">Whether the shift key is down</param>
		/// <param name="control">Whether the control key is down</param>
		/// <returns>True if the action was performed</returns>
		public bool PerformAction(UltraRadialMenuAction actionCode, 
			bool shift, 
			bool control)
		{
			bool isActionPerformed = false;

			switch (actionCode)
			{
                case UltraRadialMenuAction.NextItem:
				case UltraRadialMenuAction.PreviousItem:
				{
					// Remembers whether anything was focused, since the first step from nothing
					// lands on the center button.
					bool wasSomethingFocused = null != this.keyboardFocusedTool;

					bool next = actionCode == UltraRadialMenuAction.NextItem;

                    // Moves one step through the visible tools, wrapping through the center
                    // button.
                    this.KeyboardFocusedTool = this.GetRelatedVisibleTool(next);

					// if nothing was focused and the first call set the focus to the center
					// tool, call again to move past the center tool
					if ( !wasSomethingFocused && this.KeyboardFocusedTool == this.CenterTool )
						this.KeyboardFocusedTool = this.GetRelatedVisibleTool(next);

					isActionPerformed = true;
					break;
				}

                case UltraRadialMenuAction.ClickCurrentItem:
                {
                    RadialMenuTool currentTool = this.KeyboardFocusedTool;

                    // Nothing focused, a disabled tool or the center button returns false without
                    // clicking.
                    if (null == currentTool ||
                        !currentTool.EnabledResolved ||
						this.CenterTool == currentTool)
                        return false;

					currentTool.PerformToolClick();
					isActionPerformed = true;

                    break;
                }

				case UltraRadialMenuAction.DrillDown:
				{     
					RadialMenuTool currentTool = this.KeyboardFocusedTool;

					// Same guard as clicking; the center button cannot drill down.
					if ( null == currentTool || ! currentTool.EnabledResolved || currentTool == this.CenterTool )
						return false;

					// The focused tool's wedge is recorded before drilling; this throws if the
					// tool is not shown.
					int index = this.GetWedgeIndexOfTool( currentTool );

					currentTool.PerformDrillDown( false );
					isActionPerformed = true;
					
					if ( isActionPerformed )
					{
						// The tool now in the same wedge of the new level gets focus, or the
						// center button when that wedge is empty.
						RadialMenuTool theTool = this.GetToolAtWedgeIndex( index );

						if ( null == theTool )
							theTool = this.CenterTool;

						this.KeyboardFocusedTool = theTool;
					}

					break;
				}

                case UltraRadialMenuAction.NavigateBack:
                {
					// Goes back by clicking the center button, so CenterButtonClick fires and
					// handlers may change the action.
					if ( this.CanNavigateBack )
					{
						this.PerformCenterButtonClick();
						// Assigned to the field, so the setter's tooltip and repaint are not
						// triggered from here.
						this.keyboardFocusedTool = this.CenterTool;
					}
                    break;
                }

                case UltraRadialMenuAction.Collapse:
                {
					// if we can't drilldown and we don't have the listbox active,
					// then we can go back
					if ( this.Expanded && ( (ulong)UltraRadialMenuStates.CanDrillDown != ( (ulong)this.CurrentState & (ulong)UltraRadialMenuStates.CanDrillDown ) ) )
					{
						this.PerformCenterButtonClick();
						isActionPerformed = true;
					}

                    break;
                }
                    
                case UltraRadialMenuAction.ToggleExpansion:
                {
					// When the focused tool can drill down the key is left to that tool; otherwise
					// the center button is clicked.
					if ( ( (ulong)UltraRadialMenuStates.CanDrillDown == ( (ulong)this.CurrentState & (ulong)UltraRadialMenuStates.CanDrillDown ) ) )
						isActionPerformed = false;
                    else
					{
						this.PerformCenterButtonClick();
						isActionPerformed = true;
					}
                    break;
                }

                case UltraRadialMenuAction.Close:
                {
					// Only call Hide for "pop-ups".
					if (!this.ShowAsControl)
					{
						this.Hide();
						isActionPerformed = true;
					}
                    break;
                }

				case UltraRadialMenuAction.IncrementNumericGauge:
				case UltraRadialMenuAction.DecrementNumericGauge:
				{
					if ( this.KeyboardFocusedTool is RadialMenuNumericGaugeTool )
					{
						RadialMenuNumericGaugeTool numericGaugeTool = 
									(RadialMenuNumericGaugeTool)this.KeyboardFocusedTool;

						// Steps by one and wraps: with min 0 and max 10, incrementing 10 gives 0
						// and decrementing 0 gives 10.
						int delta = actionCode == UltraRadialMenuAction.IncrementNumericGauge ? 1 : -1;
						int value = numericGaugeTool.Value + delta;

						if ( value > numericGaugeTool.MaxValue )
							numericGaugeTool.Value = numericGaugeTool.MinValue;
						else if ( value < numericGaugeTool.MinValue )
							numericGaugeTool.Value = numericGaugeTool.MaxValue;
						else
							numericGaugeTool.Value = value;
	 
						// The tooltip is refreshed to show the new value.
						this.RadialMenuForm.RadialMenu.ShowToolTip( numericGaugeTool );

						isActionPerformed = true;
					}

					
					break;
				}
			}

			return isActionPerformed;
		}		
		#endregion //PerformAction

		#region Resolve*
		/// <summary>
		/// Resolves the appearance of the menu.
		/// </summary>
		public void ResolveMenuAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            // Main menu appearance; the inner and outer ring methods use the same helper with
            // their own ids.
            this.ResolveMenuAppearanceHelper( MenuSettingsPropertyIds.Appearance, ref appearance, ref requestedProps );
		}

		#region ResolveInnerRingAppearance
		/// <summary>
		/// Resolves the appearance of the inner ring.
		/// </summary>
		public void ResolveInnerRingAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            this.ResolveMenuAppearanceHelper( MenuSettingsPropertyIds.InnerRingAppearance, ref appearance, ref requestedProps );
		}
		#endregion //ResolveInnerRingAppearance

		#region ResolveOuterRingAppearance
		/// <summary>
		/// Resolves the appearance of the outer ring.
		/// </summary>
		public void ResolveOuterRingAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            this.ResolveMenuAppearanceHelper( MenuSettingsPropertyIds.OuterRingAppearance, ref appearance, ref requestedProps );
		}
		#endregion //ResolveOuterRingAppearance

		/// <summary>
		/// Resolves the appearance of the specified tool.
		/// </summary>
		public void ResolveToolAppearance(RadialMenuTool tool, 
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps)
		{
			// A tool's general appearance, resolved with defaults.
			this.ResolveToolAppearanceHelper( tool, ToolSettingsPropertyIds.Appearance, ref appearance, ref requestedProps, true );
		}
				
		internal void ResolveToolValueListAppearance( RadialMenuListTool radialMenuListTool, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The list tool's value list, resolved with defaults that include the 14 point font.
			this.ResolveToolAppearanceHelper( radialMenuListTool, ToolSettingsPropertyIds.ValueListAppearance, ref appearance, ref requestedProps, true );
		}

		/// <summary>
		/// Resolves the appearance of the center button.
		/// </summary>
		public void ResolveCenterButtonAppearance( RadialMenuTool tool, bool isHotTracked, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Order: the action-specific hot track, the general hot track, the action-specific
			// appearance, then the general one; earlier entries take precedence.
			List<ToolSettingsPropertyIds> list = new List<ToolSettingsPropertyIds>();

			// The Back action uses the back-button ids; None and ToggleExpansion use the toggle
			// ids.
			switch ( this.GetCurrentCenterButtonAction() )
			{
				case CenterButtonClickAction.Back:
					if ( isHotTracked )
					{
						list.Add( ToolSettingsPropertyIds.CenterBackButtonHotTrackAppearance );
						list.Add( ToolSettingsPropertyIds.CenterButtonHotTrackAppearance );
					}
					
					list.Add( ToolSettingsPropertyIds.CenterBackButtonAppearance );
					list.Add( ToolSettingsPropertyIds.CenterButtonAppearance );				
					break;

				case CenterButtonClickAction.None:
				case CenterButtonClickAction.ToggleExpansion:
				default:
					if ( isHotTracked )
					{
						list.Add( ToolSettingsPropertyIds.CenterToggleButtonHotTrackAppearance );
						list.Add( ToolSettingsPropertyIds.CenterButtonHotTrackAppearance );
					}
					
					list.Add( ToolSettingsPropertyIds.CenterToggleButtonAppearance );
					list.Add( ToolSettingsPropertyIds.CenterButtonAppearance );
					break;
			}

			this.ResolveToolAppearanceHelper( tool, list, ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Resolves the appearance of the drill down button of the specified tool.
		/// </summary>
		public void ResolveDrillDownButtonAppearance(RadialMenuTool tool, bool isHotTracked, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The hot track appearance comes first so its values win over the normal ones.
			List<ToolSettingsPropertyIds> list = new List<ToolSettingsPropertyIds>();
			if ( isHotTracked )
				list.Add( ToolSettingsPropertyIds.DrillDownButtonHotTrackAppearance );

			list.Add( ToolSettingsPropertyIds.DrillDownButtonAppearance );
				
			this.ResolveToolAppearanceHelper( tool, list, ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Resolves the appearance of the inner area of the specified tool.
		/// </summary>
		public void ResolveInnerToolAreaAppearance(
			RadialMenuTool tool, bool isHotTracked,
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps)
		{
			// Order: hot-tracked inner area, hot track, checked inner area, inner area, then the
			// tool's general appearance.
			List<ToolSettingsPropertyIds> list = new List<ToolSettingsPropertyIds>();

			if ( isHotTracked )
			{
				list.Add( ToolSettingsPropertyIds.InnerToolAreaHotTrackAppearance );
				list.Add( ToolSettingsPropertyIds.HotTrackAppearance );
			}

			// Checked-ness is resolved by the tool itself.
			bool toolChecked = tool.CheckedResolved;
			if ( toolChecked )
				list.Add( ToolSettingsPropertyIds.InnerToolAreaCheckedAppearance );

			list.Add( ToolSettingsPropertyIds.InnerToolAreaAppearance );
			list.Add( ToolSettingsPropertyIds.Appearance );

			this.ResolveToolAppearanceHelper( tool, list, ref appearance, ref requestedProps );
            // Font properties still open are then taken from the menu's appearance.
            this.ResolveMenuFontData(ref appearance, ref requestedProps);
        }

        private void ResolveMenuFontData(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Resolve the font related properties from the menu's appearance.
            // 
            AppearancePropFlags origProps = (AppearancePropFlags)65011720 & requestedProps;

            AppearancePropFlags toolReqProps = origProps;
            // The menu appearance clears the bits it resolves from its own copy of the request.
            this.ResolveMenuAppearance(ref appearance, ref toolReqProps);

            // The XOR gives the bits the menu resolved, which are removed from the caller's
            // request. Example: the copy holds A and B, the menu fills A, so A is removed.
            requestedProps &= ~(origProps ^ toolReqProps);
        }

		internal void ResolveNumericToolTickmarkLabelAppearance(RadialMenuNumericGaugeTool numericGaugeTool, 
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			List<ToolSettingsPropertyIds> list = new List<ToolSettingsPropertyIds>();

			list.Add( ToolSettingsPropertyIds.NumericGaugeToolTickmarkLabelAppearance );
			list.Add( ToolSettingsPropertyIds.Appearance );
                        

			// Tickmark labels fall back to the tool's general appearance, then to the menu font.
			this.ResolveToolAppearanceHelper( numericGaugeTool, list, ref appearance, ref requestedProps );
            this.ResolveMenuFontData(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Resolves the appearance of the value of the specified numeric tool.
		/// </summary>
		public void ResolveNumericToolValueAppearance(RadialMenuNumericTool numericTool, 
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The numeric value appearance with defaults, then the menu font.
			this.ResolveToolAppearanceHelper( numericTool, ToolSettingsPropertyIds.NumericToolValueAppearance, ref appearance, ref requestedProps, true );
            this.ResolveMenuFontData(ref appearance, ref requestedProps);
		}        
		#endregion //Resolve*

		#region Show
		/// <summary>
		/// Shows the menu with the specified owner.
		/// </summary>
		/// <param name="location"></param>
		public void Show(Point location)
		{
			// Shows without an owner form.
			this.Show((Form)null, location);
		}

		/// <summary>
		/// Shows the menu with the specified owner.
		/// </summary>
		/// <param name="owner">Form that will own the root tool of the RadialMenu</param>
		/// <param name="location"></param>
		public void Show(Form owner, Point location)
		{
            // An embedded host gives null through as, so Show does nothing for it.
            UltraRadialMenuForm form = this.RadialMenuForm as UltraRadialMenuForm;

			if ( null != form )
			{
                // The location is applied on every call, so Show moves a visible pop-up as well.
                form.Location = location;
				if ( !form.Visible )
				{
                    // Owner and filter registration happen only when the pop-up is not yet
                    // visible.
                    form.Owner = owner;
                    form.ShowNoActivate();

                    this.AddRemoveMessageFilter(true);
				}
			}
		}
		#endregion //Show

		#endregion //Other

		#region Private and Internal methods

		#region OnSubObjectPropChanged

		/// <summary>
		/// SubObjectPropChanged override.
		/// </summary>
        /// <param name="propChange"></param>
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Each branch below sets only the flags it needs; Dirty runs once at the end with the
			// combined result.
			bool uiElements = false;
			bool invalidate = false;
			bool menuMetrics = false;
			bool cachedStyleProperties = false;
            bool wedgePlaceHolders = false;
            bool childToolOffsets = false;

            #region ToolSettings

			// Any change in the menu-wide ToolSettings repaints and dirties metrics and cached
			// style values, but not wedge layouts.
			if ( this.HasToolSettings && propChange.Source == this.toolSettings )
			{    
                uiElements = true;
                invalidate = true;
                menuMetrics = true;
                cachedStyleProperties = true;

				this.NotifyPropChange( PropertyIds.ToolSettings, propChange );
			}
            #endregion //ToolSettings
            #region MenuSettings
			else if ( this.HasMenuSettings && propChange.Source == this.menuSettings )
			{
                // MenuSettings changes are handled by property id.
                switch ( (MenuSettingsPropertyIds)propChange.PropId )
				{
                    case MenuSettingsPropertyIds.Size:
                        // A new size resizes the host at once, then rebuilds elements and metrics.
                        this.VerifyFormSize();
                        uiElements = true;
                        invalidate = true;
                        menuMetrics = true;
						break;

					// A new wedge count invalidates every cached layout, since the arrays have one
					// slot per wedge.
					case MenuSettingsPropertyIds.WedgeCount:
						uiElements = true;
						invalidate = true;
						menuMetrics = true;
						wedgePlaceHolders = true;
						break;

                    // Geometry changes alter metrics but not which tool sits in which wedge.
                    case MenuSettingsPropertyIds.OuterRingThickness:
					case MenuSettingsPropertyIds.WedgeSpacingInDegrees:
					case MenuSettingsPropertyIds.RotationAsPercentageOfWedge:
					case MenuSettingsPropertyIds.RotationInDegrees:
					case MenuSettingsPropertyIds.CenterButtonImageSize:
						uiElements = true;
						invalidate = true;
						menuMetrics = true;
						break;

                    // Appearance changes only need new elements and a repaint.
                    case MenuSettingsPropertyIds.Appearance:
                    case MenuSettingsPropertyIds.InnerRingAppearance:
                    case MenuSettingsPropertyIds.OuterRingAppearance:
                        uiElements = true;
                        invalidate = true;
                        break;

                    // Border styles are cached by StyleUtils, so cached style values are dirtied
                    // too.
                    case MenuSettingsPropertyIds.BorderStyle:
                    case MenuSettingsPropertyIds.BorderStyleCenterButton:
                    case MenuSettingsPropertyIds.BorderStyleInnerRing:
                    case MenuSettingsPropertyIds.BorderStyleOuterRing:
                        uiElements = true;
                        invalidate = true;
                        menuMetrics = true;
                        cachedStyleProperties = true;
                        break;
                }
			}
            #endregion //MenuSettings
            #region ScrollBarLook
			else if ( propChange.Source == this.scrollBarLook )
				this.NotifyPropChange( PropertyIds.ScrollBarLook, propChange );
            #endregion //ScrollBarLook
            #region CenterTool
            else if (null != this.centerTool && propChange.Source == this.centerTool)
            {
                // Changes inside the center tool are forwarded as a CenterTool change.
                this.NotifyPropChange(PropertyIds.CenterTool, propChange);
            }
            #endregion //CenterTool
			
            #region Dirty		

            // The rest applies to notifications whose source is a tool.
            RadialMenuTool tool = propChange.Source as RadialMenuTool;

            if (null != tool)
            {
                // A change anywhere inside a tool's ToolSettings is treated like a full restyle.
                ToolSettings ts = propChange.FindSource(typeof(ToolSettings)) as ToolSettings;
                if (null != ts)
                {
                    uiElements = true;
                    invalidate = true;
                    menuMetrics = true;
                    cachedStyleProperties = true;
                }
                else
				{
					// The id type tells whether the change came from menu-level properties or from
					// the tool itself.
					if ( propChange.PropId is PropertyIds )
					{
						switch ( (PropertyIds)propChange.PropId )
						{
							// A CenterTool change reported by a tool rebuilds elements and
							// metrics.
							case PropertyIds.CenterTool:
								uiElements = true;
								invalidate = true;
								menuMetrics = true;
								break;

							case PropertyIds.ImageList:
							case PropertyIds.ImageTransparentColor:
								uiElements = true;
								invalidate = true;
								break;
						}
					}
					else if ( propChange.PropId is ToolPropertyIds )
					{
						ToolPropertyIds toolPropId = (ToolPropertyIds)propChange.PropId;

						// None means a nested change; the originating change is looked up and
						// decides what is dirtied.
						if (toolPropId == ToolPropertyIds.None)
						{
							uiElements = true;
							invalidate = true;
							menuMetrics = true;

							// Look at the property change that triggered this notification.
							//
							PropChangeInfo toolPropChange = propChange.FindTrigger(null);

							if ( toolPropChange.PropId is ToolPropertyIds )
							{
								toolPropId = (ToolPropertyIds)toolPropChange.PropId;

								switch ( toolPropId )
								{
									// A changed Tools collection changes layouts and rotations.
									case ToolPropertyIds.Tools:
										wedgePlaceHolders = true;
										childToolOffsets = true;
										break;

									// Position, span, visibility, display style and tickmarks
									// change the geometry, the layout and the rotation.
									case ToolPropertyIds.VisiblePosition:
									case ToolPropertyIds.WedgeSpan:
									case ToolPropertyIds.Visible:
									case ToolPropertyIds.ChildToolDisplayStyle:
									case ToolPropertyIds.Tickmarks:
										uiElements = true;
										invalidate = true;
										menuMetrics = true;
										wedgePlaceHolders = true;
										childToolOffsets = true;
										break;

									// Checking can change which tools are displayed, so layouts
									// are rebuilt but cached rotations are kept.
									case ToolPropertyIds.Checked:
										uiElements = true;
										invalidate = true;
										menuMetrics = true;
										wedgePlaceHolders = true;
										break;

									// Text, enabled state and color only need a repaint.
									case ToolPropertyIds.Text:
									case ToolPropertyIds.Enabled:
									case ToolPropertyIds.Color:
										uiElements = true;
										invalidate = true;
										break;
								}
							}
						}
					}
				}
            }
            #endregion //Dirty
			
			// Runs even when no flag is set, which then does nothing.
			this.Dirty( uiElements, invalidate, menuMetrics, cachedStyleProperties, wedgePlaceHolders, childToolOffsets );

			// Every sub-object change, tool changes included, is also reported as a MenuSettings
			// change.
			this.NotifyPropChange( PropertyIds.MenuSettings, propChange );
		}

		#endregion //OnSubObjectPropChanged

        #region tool_SubObjectDisposed

        private void tool_SubObjectDisposed(SubObjectBase notifier)
        {
            // Only tool disposals are handled.
            RadialMenuTool tool = notifier as RadialMenuTool;

            if (null == tool)
                return;

            // reset the center tool
            if (this.centerTool == tool)
                this.CenterTool = null;
            // otherwise remove the notifications from the dead tool
            else
                this.HookCenterTool(tool, false, true);
        }

        #endregion //tool_SubObjectDisposed

		#region tool_ToolClick
		private void tool_ToolClick( object sender, RadialMenuToolClickEventArgs e )
		{
			this.FireEvent(RadialMenuEventIds.ToolClick, e);
		}
		#endregion //tool_ToolClick
		
        #region UltraRadialMenuForm_Disposed
        private void UltraRadialMenuForm_Disposed(object sender, EventArgs e)
        {
            ((Control)this.radialMenuForm).Disposed -= new EventHandler(this.UltraRadialMenuForm_Disposed);

            // A disposed pop-up must no longer receive filtered messages.
            this.AddRemoveMessageFilter(false);

            // The next read of RadialMenuForm creates a new host.
            this.radialMenuForm = null;
        }
        #endregion //UltraRadialMenuForm_Disposed

        #endregion //Private and Internal methods

		#region Design Time Code

		#region HookupDeserializedObjects
		private void HookupDeserializedObjects()
		{
			// Appearances are hooked first so the settings below bind to the same collection.
			if ( null != this.appearances )
                this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.menuSettings )
			{
				// Settings are bound only if they exist; the field check avoids creating them.
				this.menuSettings.InitializeAppearances( this.appearances );
				this.menuSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != this.toolSettings )
			{
				this.toolSettings.InitializeAppearances( this.appearances );
				this.toolSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

            // Reading Appearances here creates a collection if none was loaded.
            if (null != this.scrollBarLook)
                this.scrollBarLook.InitializeAppearances(this.Appearances);

			// Set up the event handlers and the RadialMenu references on the tools.
			//
			if ( null != this.centerTool )
				this.HookCenterTool( this.centerTool, true, true );
		} 
		#endregion //HookupDeserializedObjects

		#region InitializeFrom
		private void InitializeFrom( UltraRadialMenuStreamer streamer )
		{
			// The old appearances are unhooked before the loaded ones replace them.
			if ( null != this.appearances )
                this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.appearances = streamer.appearances;
			if ( null != this.appearances )
			{
				// The loaded collection is pointed at this menu's image list provider.
				this.appearances.Initialize( (IImageListProvider)this );
                this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// Old settings are unhooked and unbound from the appearances before replacement.
			if ( null != this.menuSettings )
			{
				this.menuSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.menuSettings.InitializeAppearances( null );
			}

			this.menuSettings = streamer.menuSettings;
			if ( null != this.menuSettings )
			{
				// Reading Appearances binds to the loaded collection, or to a new one if the
				// stream had none.
				this.menuSettings.InitializeAppearances( this.Appearances );
				this.menuSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}


			if ( null != this.toolSettings )
			{
				this.toolSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.toolSettings.InitializeAppearances( null );
			}

			this.toolSettings = streamer.toolSettings;
			if ( null != this.toolSettings )
			{
				this.toolSettings.InitializeAppearances( this.Appearances );
				this.toolSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// Plain values are copied without change notifications; LoadHelper dirties everything
			// afterwards.
			this.imageTransparentColor = streamer.imageTransparentColor;
			this.autoGenerateKeyTips = streamer.autoGenerateKeyTips;

            // Assigned through the setters so hooking and binding run; CenterTool also attaches
            // the loaded tree to this menu.
            this.ScrollBarLook = streamer.scrollBarLook;

            this.CenterTool = streamer.centerTool;
		}
		#endregion //InitializeFrom

        internal void Reset( bool resetImagelist )
		{
			// Resets in this order: tools, color, settings, look, optional image list, and the
			// appearances last.
			this.ResetCenterTool();
			this.ResetImageTransparentColor();			
			this.ResetMenuSettings();
			this.ResetToolSettings();
            this.ResetScrollBarLook();
			
			// LoadHelper passes false, so a load keeps the image list, which is not saved with the
			// menu.
			if ( resetImagelist )
				this.ResetImageList();
			
			this.ResetAppearances();
		}

		#endregion //Design Time Code

		#endregion //Methods

        #region Nested Classes

        /// <summary>
        /// One manager per UI thread through ThreadStatic; it tracks pop-up menus by WeakReference
        /// and installs itself as an application message filter while any are tracked.
        /// </summary>
        internal class MessageFilterManager : IMessageFilter
        {
            /// <summary>
            /// Each thread starts with null and creates its own manager on first use.
            /// </summary>
            [ThreadStatic()]
            private static MessageFilterManager instance = null;

            /// <summary>
            /// Weak references let tracked menus be collected; dead entries are pruned whenever the
            /// list is walked.
            /// </summary>
            private List<WeakReference> radialMenuList;
            private bool isMessageFilterActive;
            /// <summary>
            /// The single expanded pop-up on this thread; setting it collapses the others.
            /// </summary>
            private WeakReference currentExpandedMenu;
            /// <summary>
            /// The pop-up that last handled a key; switching it moves keyboard focus between menus.
            /// </summary>
            private WeakReference currentKeyboardFocusMenu;

            private static MessageFilterManager Instance
            {
                get
                {
                    if (MessageFilterManager.instance == null)
                        MessageFilterManager.instance = new MessageFilterManager();

                    return MessageFilterManager.instance;
                }
            }

            internal static void AddManager(UltraRadialMenu radialMenu)
            {
                // Only runtime pop-ups are tracked.
                if (radialMenu.ShowAsControl || radialMenu.DesignMode)
                    return;

                MessageFilterManager.Instance.AddRadialMenu(radialMenu);

                // A menu registered while expanded becomes the current expanded menu, collapsing
                // the others.
                if (radialMenu.Expanded)
                    MessageFilterManager.Instance.CurrentExpandedMenu = radialMenu;
            }

            internal static void RemoveManager(UltraRadialMenu radialMenu)
            {
                if (radialMenu.ShowAsControl || radialMenu.DesignMode)
                    return;

                // No manager exists yet, so there is nothing to remove, and none is created just
                // for that.
                if (null == MessageFilterManager.instance)
                    return;

                // Removing the expanded menu clears the entry; the setter then collapses every
                // tracked menu.
                if (MessageFilterManager.Instance.CurrentExpandedMenu == radialMenu)
                    MessageFilterManager.Instance.CurrentExpandedMenu = null;

                MessageFilterManager.Instance.RemoveRadialMenu(radialMenu);
            }

			internal static void SetRadialMenuCollapsed( UltraRadialMenu radialMenu )
			{
				if (radialMenu.ShowAsControl || radialMenu.DesignMode)
					return;

				// Only the menu currently recorded as expanded can clear the entry.
				if ( MessageFilterManager.Instance.CurrentExpandedMenu != radialMenu )
					return;

				// Clearing runs CollapseRadialMenus with no current menu, so every tracked menu is
				// set collapsed. The caller's own flag is already false, so its setter returns at
				// once.
				MessageFilterManager.Instance.CurrentExpandedMenu = null;
			}

            internal static void SetCurrentExpandedManager(UltraRadialMenu radialMenu)
            {
                if (radialMenu.ShowAsControl || radialMenu.DesignMode)
                    return;

                // Recording a new expanded menu collapses all the others.
                MessageFilterManager.Instance.CurrentExpandedMenu = radialMenu;
            }

            internal static void SetCurrentKeyboardFocusManager(UltraRadialMenu radialMenu)
            {
                if (radialMenu.ShowAsControl || radialMenu.DesignMode)
                    return;

                // Switching the focus menu takes keyboard focus away from the previous one.
                MessageFilterManager.Instance.CurrentKeyboardFocusMenu = radialMenu;
            }

            private MessageFilterManager()
            {
            }

            private bool PerformAutoCollapse()
            {
                // Collapses only the menu recorded as expanded.
                UltraRadialMenu menu = this.CurrentExpandedMenu;

                if (null == menu)
                    return false;

                return menu.PerformAutoCollapse();
            }

            private void CollapseRadialMenus()
            {
                if (null == this.radialMenuList)
                    return;

                // Walks backwards; collapsing another menu re-enters SetRadialMenuCollapsed, which
                // returns because that menu is not current.
                for (int i = this.radialMenuList.Count - 1; i >= 0; i--)
                {
                    UltraRadialMenu menu = (UltraRadialMenu)RadialMenuUtilities.GetWeakReferenceTarget(this.radialMenuList[i]);

					if ( null != menu && menu != this.CurrentExpandedMenu )
						menu.Expanded = false;
                }
            }

            public UltraRadialMenu CurrentExpandedMenu
            {
                get
                {
                    // Null when nothing was set or the menu has been collected.
                    return RadialMenuUtilities.GetWeakReferenceTarget(this.currentExpandedMenu) as UltraRadialMenu;
                }
                set
                {
                    // Even null is wrapped, and the getter then reports null.
                    this.currentExpandedMenu = new WeakReference(value);

                    MessageFilterManager.Instance.CollapseRadialMenus();
                }
            }

            public UltraRadialMenu CurrentKeyboardFocusMenu
            {
                get
                {
                    return RadialMenuUtilities.GetWeakReferenceTarget(this.currentKeyboardFocusMenu) as UltraRadialMenu;
                }
                set
                {
                    // Same menu again does nothing.
                    UltraRadialMenu oldMenu = this.CurrentKeyboardFocusMenu;

                    if (value == oldMenu)
                        return;

                    // The old menu loses keyboard focus, which also clears its focused tool.
                    if (null != oldMenu)
                        oldMenu.SetKeyboardFocus(false);

                    // Assigned before SetKeyboardFocus(true), so that method's nested call to
                    // SetCurrentKeyboardFocusManager finds the same menu and returns.
                    this.currentKeyboardFocusMenu = new WeakReference(value);

                    if (null != value)
                        value.SetKeyboardFocus(true);
                }
            }

            private void AddRadialMenu(UltraRadialMenu radialMenu)
            {
                // The list is created on the first registration.
                if (null == this.radialMenuList)
                    this.radialMenuList = new List<WeakReference>();

                // clean up any radial menus that have been GC'ed and make sure we are
                // not adding it twice
                bool isFound = false;
                // Walks backwards so RemoveAt keeps the remaining indexes valid, pruning dead
                // entries and detecting a duplicate.
                for (int i = this.radialMenuList.Count - 1; i >= 0; i--)
                {
                    UltraRadialMenu tempRadialMenu = (UltraRadialMenu)RadialMenuUtilities.GetWeakReferenceTarget(this.radialMenuList[i]);

                    if (null == tempRadialMenu)
                    {
                        // remove the dead reference
                        this.radialMenuList.RemoveAt(i);
                    }
                    else if (tempRadialMenu.Equals(radialMenu))
                    {
                        // A menu already tracked is not added twice.
                        isFound = true;
                    }
                }

                // add it if not found
                if (!isFound)
                    this.radialMenuList.Add(new WeakReference(radialMenu));

                
                // if the message filter is not in place, use it
                if (!this.isMessageFilterActive)
                {
                    // The filter is installed once per manager; a failure leaves
                    // isMessageFilterActive false, so the next registration tries again.
                    try
                    {
                        SecurityPermission per = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

                        // The permission is asserted only when the runtime allows asserts.
                        if (Utilities.CanAssert)
                            per.Assert();

                        Utilities.AddPreFilterMessageFilter(this);

                        this.isMessageFilterActive = true;
                    }
                    catch
                    {
                    }
                }
            }

            private void RemoveRadialMenu(UltraRadialMenu radialMenu)
            {
                // Nothing is tracked, so there is nothing to remove.
                if (null == this.radialMenuList || this.radialMenuList.Count == 0)
                    return;

                // remove this menu and any dead pointers
                for (int i = this.radialMenuList.Count - 1; i >= 0; i--)
                {
                    // Removes this menu and any collected entries in the same backwards pass.
                    UltraRadialMenu menu = (UltraRadialMenu)RadialMenuUtilities.GetWeakReferenceTarget(this.radialMenuList[i]);

                    if (null == menu)
                    {
                        this.radialMenuList.RemoveAt(i);
                    }
                    else if (menu.Equals(radialMenu))
                    {
                        this.radialMenuList.RemoveAt(i);
                    }
                }

                // see if we should remove the message filter
                if (this.isMessageFilterActive && this.radialMenuList.Count == 0)
                {
                    // The filter is removed once no menus remain, and re-installed by the next
                    // AddRadialMenu.
                    try
                    {
                        SecurityPermission per = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

                        if (Utilities.CanAssert)
                            per.Assert();

                        Utilities.RemoveMessageFilter(this);

                        this.isMessageFilterActive = false;
                    }
                    catch
                    {
                    }
                }
            }

            #region IMessageFilter Members

            bool IMessageFilter.PreFilterMessage(ref Message msg)
            {
                // With no tracked menus, every message passes through.
                if (null == this.radialMenuList || this.radialMenuList.Count == 0)
                    return false;

                switch (msg.Msg)
                {
                    // we're interested in these button down events
                    // WM_NCLBUTTONDOWN
                    case 0xA1:
                    // WM_NCRBUTTONDOWN
                    case 0xA4:
                    // WM_NCMBUTTONDOWN
                    case 0xA7:
                    // WM_LBUTTONDOWN
                    case 0x201:
                    // WM_RBUTTONDOWN
                    case 0x204:
                    // WM_MBUTTONDOWN
                    case 0x207:
                    {
                        // Mouse-down messages matter only while a pop-up is expanded.
                        UltraRadialMenu menuManager = this.CurrentExpandedMenu;

                        if (null != menuManager)
                        {
                            UltraRadialMenuForm form = (UltraRadialMenuForm)menuManager.RadialMenuForm;
                            IntPtr handle = msg.HWnd;

                            // walk up the parent chain
                            for (IntPtr tempHandle = msg.HWnd; IntPtr.Zero != tempHandle; tempHandle = NativeWindowMethods.GetWindowLong(tempHandle, NativeWindowMethods.GWL_HWNDPARENT))
                            {
                                // Walks up from the clicked window through its parent or owner
                                // chain; a click inside the menu's own form is left alone.
                                if (form.Handle == tempHandle)
                                    return false;

                                handle = tempHandle;
                            }

                            // Outside clicks hide key tips, then try an auto-collapse.
                            menuManager.KeyTipManager.HideKeyTips();
                            // The click is consumed only when a collapse happened, so with
                            // AutoCollapse off it still reaches its target.
                            return this.PerformAutoCollapse();
                        }
                    }
                    break;
                    

                    case NativeWindowMethods.WM_KEYDOWN:
                    case NativeWindowMethods.WM_SYSKEYDOWN:
                    {

                        Infragistics.Win.KeyTips.DeadKeyInfo dki;
                        // The virtual key is turned into the characters it types, with dead key
                        // state captured so it can be restored.
                        char[] characters = Infragistics.Win.KeyTips.KeyTipsNativeWindowMethods.VKeyToAscii( 
                            msg.WParam, out dki );

                        KeyDownInfo keyDownInfo = new KeyDownInfo( characters, msg.WParam, dki );

                        // The characters travel with the message so key tips can match typed
                        // letters.
                        bool isProcessed = this.ProcessMessage(ref msg, keyDownInfo);

                        // An unhandled key gets its dead key state back so it still composes in
                        // the target control; a handled one is translated again with the flag set.
                        if (!isProcessed)
                            keyDownInfo.RestoreDeadKeys();
                        else
                            Infragistics.Win.KeyTips.KeyTipsNativeWindowMethods.VKeyToAscii( 
								msg.WParam, true, out dki );

                        return isProcessed;
                    }

                    case NativeWindowMethods.WM_KEYUP:
                    case NativeWindowMethods.WM_SYSKEYUP:
                        
                        // Key-up messages carry no character info.
                        return this.ProcessMessage(ref msg, null);
                }

                return false;
            }

            private bool ProcessMessage( ref Message msg, KeyDownInfo keyDownInfo )
            {
				// A snapshot of live menus in registration order; dead entries are pruned on the
				// way.
				List<UltraRadialMenu> menus = this.VerifyRadialMenuList();
                    
                if (menus.Count == 0)
                    return false;

                // The first menu's active-control logic gives the starting point of the walk.
                Control activeControl = menus[0].ActiveControlOfActiveForm;
                Control control = activeControl;

                // Walks from the active control up its parent chain, offering the message to menus
                // tied to each control.
                while ( null != control )
                {
                    // Verify that we are in the same application first
                    for (int i = 0; i < menus.Count; i++ )
                    {
                        UltraRadialMenu radialMenu = menus[i];

                        if ( null != radialMenu )
                        {
                            UltraRadialMenuForm radialMenuForm = (UltraRadialMenuForm)radialMenu.RadialMenuForm;

							// A menu is tied to a control when that control is its OwningControl,
							// its form's owner, or its form.
							if ( radialMenu.OwningControl != control &&
                                radialMenuForm.Owner != control &&
                                radialMenuForm != control )
							{
								continue;
							}

                            KeyDownInfo oldKeyInfo = radialMenu.currentKeyDownInfo;

                            try
                            {
                                // The key info is visible to the menu only during this call and
                                // restored in finally, even if the menu throws.
                                radialMenu.currentKeyDownInfo = keyDownInfo;

                                if (((IMessageFilter)radialMenu).PreFilterMessage(ref msg))
                                {
                                    // The menu that consumed the key becomes the keyboard focus
                                    // menu.
                                    this.CurrentKeyboardFocusMenu = radialMenu;

                                    return true;
                                }
                            }
                            finally
                            {
                                radialMenu.currentKeyDownInfo = oldKeyInfo;
                            }

                            // this menu didn't handle it so remove it from further checks.
                            menus[i] = null;
                            // A menu that declined is removed from the snapshot, so each menu is
                            // asked at most once; the break moves the walk to the next parent.
                            break;
                        }                        		
                    }

					// A toolbars manager found from the active control gets a chance at every
					// level of the walk.
					IToolbarsManager manager = RadialMenuUtilities.GetIToolbarsManagerFromControl( activeControl );

					if ( null != manager && manager.ProcessPreFilterMessage( ref msg ) )
					{
						return true;
					}		

                    // Moves up one level; the loop ends when no parent remains.
                    control = RadialMenuUtilities.GetParent( control );
                }

                return false;
            }

            private List<UltraRadialMenu> VerifyRadialMenuList()
            {
                // Walks backwards for safe RemoveAt and inserts at 0, so the result keeps
                // registration order.
                List<UltraRadialMenu> radialMenus = new List<UltraRadialMenu>();

                for (int i = this.radialMenuList.Count - 1; i >= 0; i--)
                {
					UltraRadialMenu menuManager = (UltraRadialMenu)RadialMenuUtilities.GetWeakReferenceTarget(this.radialMenuList[i]);

                    if (null == menuManager)
                    {
                        this.radialMenuList.RemoveAt(i);
                    }
                    else
                    {
                        radialMenus.Insert(0, menuManager);
                    }
                }

                return radialMenus;
            }

            #endregion IMessageFilter Members
        }

        /// <summary>
        /// Immutable cache key for drill-down arrow images: two instances with the same angle and
        /// color are equal.
        /// </summary>
        internal class DrillDownButtonArrowImageInfo
        {
            private float angleInDegrees;
            private Color color;

            public DrillDownButtonArrowImageInfo(float angleInDegrees, Color color)
            {
                this.angleInDegrees = angleInDegrees;
                this.color = color;
            }

            public float AngleInDegrees { get { return this.angleInDegrees; } }
            public Color Color { get { return this.color; } }

            public override int GetHashCode()
            {
                // ORs the angle's hash with the color's hash shifted left by 8; equal keys give
                // equal hashes, as the dictionary requires.
                return this.AngleInDegrees.GetHashCode() | this.Color.GetHashCode() << 8;
            }

            public override bool Equals( object obj )
            {
                if (obj == this)
                    return true;

                DrillDownButtonArrowImageInfo otherInfo = obj as DrillDownButtonArrowImageInfo;
                if (null == otherInfo)
                    return false;

                // Uses exact float comparison and Color ==, which also compares named state, so
                // Color.Red and Color.FromArgb(255, 0, 0) are different keys.
                return this.AngleInDegrees == otherInfo.AngleInDegrees &&
                    this.Color == otherInfo.Color;
            }
        }

        #endregion //Nested Classes
    }

	#endregion //UltraRadialMenu
}
