/*
 * Implements a Windows Forms carousel that lays items along a path and scrolls them by moving an
 * integer scroll bar value. Setters call NotifyPropChange, while Items, Path, ItemSettings, the
 * appearances and the scroll bar report through one shared handler that maps the sender to a
 * property id, dirties metrics and path caches, and re-notifies. Keys, scroll buttons, the wheel
 * and public methods all resolve to a target value through CalculateScrollPosition.
 * AnimateToPosition then runs a timer that steps one unit per tick until OnAnimationEnded snaps,
 * pulls the active item into view and raises AnimationCompleted. Loads run between BeginInit and
 * EndInit, so sub-object notifications are ignored until state is rebuilt.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Collections.Generic;
using Infragistics.Win.UltraWinCarousel.Internal;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Shared;
using Infragistics.Win.UltraWinCarousel.UIElements;
using Infragistics.Win.AppStyling;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using Infragistics.Shared.Serialization;
using System.IO;
using Infragistics.Win.UltraWinCarousel.Serialization;
using Infragistics.Win.UltraWinCarousel.Pathing;
using Infragistics.Win.UltraWinCarousel.Resolvers;
using WinTouch = Infragistics.Win.Touch;


namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// A navigational control that displays data items at custom locations along a path.
    /// </summary>
    [LicenseProvider(typeof(UltraLicenseProvider))]
    [UltraLicense("UltraCarousel")]
    [LocalizedDescription("LD_UltraCarousel_Description")]
    [DefaultProperty("Path")]
    [DefaultEvent("ItemClick")]
    [ToolboxBitmap(typeof(UltraCarousel), "ToolboxBitmaps.CLR2.UltraCarousel.png")]
    [ComplexBindingProperties("DataSource", "DataMember")]
    [Designer("Infragistics.Win.Design.Carousel.UltraCarouselDesigner, Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
    public class UltraCarousel : UltraControlBase, ISupportInitialize, ISelectionManager, IUltraLicensedComponent, WinTouch.IGestureConsumer, IImageListProvider
    {
        #region Private Members

        /// <summary>
        /// Created on first read of Metrics. Change handlers and the Safe* helpers test the field
        /// for null instead of reading the property, so nothing is built just to be marked dirty.
        /// </summary>
        private Metrics metrics;
        /// <summary>
        /// User path. It stays null until the Path getter fills in the default path or a value is
        /// assigned. Members that must not create it, such as HasOpacityStops, OnAnimationEnded and
        /// the serialization checks, read this field directly.
        /// </summary>
        private CarouselPath path;
        /// <summary>
        /// Built on first read of PathManager. InitializePathManager skips the work while this is
        /// null, so resizes and path edits made before first use cost nothing.
        /// </summary>
        private PathManager pathManager;
        private CarouselItemsCollection items;
        /// <summary>
        /// True between BeginInit and EndInit. OnSubObjectPropChanged returns at once while it is
        /// set, so a load can replace sub-objects without firing partial notifications.
        /// </summary>
        private bool isInitializing = false;
        private UltraCarouselEventManager eventManager;
        private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
        private AppearancesCollection appearances;
        /// <summary>
        /// Each appearance holder is created on the first get or set of its property, hooked to the
        /// shared sub-object handler and attached to Appearances. The Has* and ShouldSerialize*
        /// members test the holder without creating it.
        /// </summary>
        private AppearanceHolder appearanceHolder;
        private AppearanceHolder scrollButtonAppearanceHolder;
        private AppearanceHolder scrollButtonPressedAppearanceHolder;
        private AppearanceHolder scrollButtonHotTrackedAppearanceHolder;
        /// <summary>
        /// Built by the ControlUIElement getter and kept for the life of the control.
        /// </summary>
        private ControlUIElementBase controlElement = null;
        private Color imageTransparentColor = Constants.DEFAULT_ImageTransparentColor;
        private SelectionType selectionType = Constants.Default_SelectionType;
        /// <summary>
        /// Stays null when license validation throws FileNotFoundException in the constructor.
        /// Dispose releases it only when it is set.
        /// </summary>
        UltraLicense license = null;
        private CarouselItemSettings itemSettings;
        /// <summary>
        /// Created by the SelectedItems getter. SafeDirtySelectedItems marks it dirty when items
        /// are added, removed or cleared, and the next read verifies it.
        /// </summary>
        private UltraCarouselSelectedItemsCollection selectedItems = null;
        private UltraCarouselSelectionManager selectionManager = null;
        private ISelectionStrategyFilter itemSelectionStrategyFilter;
        private Size itemSize = Constants.Default_ItemSize;
        private VisibleItemsCollection visibleItems;
        private bool invertScrolling = Constants.Default_InvertScrolling;
        private ContentAlignment scrollButtonsAlignment = Constants.Default_ScrollButtonsAlignment;
        private Orientation scrollingOrientation = Constants.Default_ScrollingOrientation;
        private CarouselScrollButtonTypes scrollButtons = Constants.Default_ScrollButtons;
        private Size scrollButtonSize = Constants.Default_ScrollButtonSize;
        private bool showPath = true;
        private Color pathColor = Constants.Default_PathColor;
        private int pathThickness = Constants.Default_PathThickness;
        private ImageList imageList;
        /// <summary>
        /// When true, OnPropertyChanged returns before any processing, so caches are not dirtied
        /// and the base class never sees the change.
        /// </summary>
        internal bool preventPropChangeNotification = false;
        /// <summary>
        /// Nesting counter behind InternalDesignerChangeNotificationsDisabled. Each true adds one
        /// and each false subtracts one.
        /// </summary>
        private int internalDesignerChangeNotificationsDisabled;

        private PropertyDescriptorManager propertyDescriptorManager;
        private bool synchronizeCurrencyManager;
        internal bool inSetBindingManagerPosition = false;

        /// <summary>
        /// One instance shared by every carousel and exposed through DefaultTransitionSettings.
        /// </summary>
        private static TransitionSettings defaultTransitionSettings = new TransitionSettings(0, 200);

        private ScrollBarInfo scrollBarInfo;
        private EventHandler scrollBarInfoValueChangedEventHandler = null;

        /// <summary>
        /// Drives the scroll animation. Its Enabled flag is the whole of IsAnimating, so stopping
        /// the timer also ends the animating state.
        /// </summary>
        private Timer animationTimer;
        private EventHandler timerTickEventHandler;
        /// <summary>
        /// Scroll bar value that the timer steps toward. A wheel turn in the same direction moves
        /// this target while the animation runs instead of starting a new one.
        /// </summary>
        private int animationDestinationPosition;
        private bool animationForward;
        /// <summary>
        /// Set by the auto-rotate actions so AnimateToPosition keeps the target unclamped. Every
        /// manual item or page scroll clears it.
        /// </summary>
        private bool isAutoRotate;
        private EventHandler endScrollCallback;

        private CarouselPath defaultPath = null;
        private bool autoScrollItem;
        private DefaultableBoolean gesturesEnabled;

        /// <summary>
        /// Lets OnTimerTick take one step even when the scroll value already equals the
        /// destination. Item and page scrolls set it when wrapping is on, and the first tick
        /// consumes it.
        /// </summary>
        private bool forceScroll;
        private UltraCarouselKeyActionMappings keyActionMappings;
        private DefaultableBoolean useHotTrackingTransitions;
        private DefaultableBoolean useHotTracking;
        private DefaultableBoolean useActiveAppearance;

        private PathPointType showPathPoints = PathPointType.None;
        private bool gestureInProgress = false;

        /// <summary>
        /// Backing field of ActiveItem. The getter drops the reference once the item is no longer
        /// in VisibleItems.
        /// </summary>
        private CarouselItem activeItem = null;
        /// <summary>
        /// Callback run once after AnimationCompleted is raised, then cleared. Starting an
        /// animation with a null callback leaves any pending callback in place.
        /// </summary>
        private EventHandler endAnimationCallback = null;
        /// <summary>
        /// Set by the activate-and-scroll actions. OnAnimationEnded reads it once and, if the
        /// active item is still out of view, starts one more scroll toward it.
        /// </summary>
        private bool forceActiveItemIntoView = false;
        
        #endregion //Private Members

        #region Events

        #region AnimationStarting

        /// <summary>
        /// Occurs when the carousel is about to be animated.
        /// </summary>
        [LocalizedDescription("LD_UltraCarousel_E_AnimationStarting")]
        public event EventHandler<AnimationStartingEventArgs> AnimationStarting
        {
            // Handlers are kept in the base control's EventsOptimized list under the event
            // manager's key, so no delegate field exists per event. Every event below follows the
            // same pattern.
            add { this.EventsOptimized.AddHandler(UltraCarouselEventManager.EVENT_AnimationStarting, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraCarouselEventManager.EVENT_AnimationStarting, value); }
        }

        /// <summary>
        /// Raises the <see cref="AnimationStarting"/> event.
        /// </summary>
        /// <param name="e">An <see cref="AnimationStartingEventArgs"/> instance containing event data.</param>
        protected internal void OnAnimationStarting(AnimationStartingEventArgs e)
        {
            // The stored combined delegate is cast back to the generic handler type. Null means
            // there are no subscribers, and then nothing is raised.
            EventHandler<AnimationStartingEventArgs> handler = (EventHandler<AnimationStartingEventArgs>)this.EventsOptimized[UltraCarouselEventManager.EVENT_AnimationStarting];

            if (handler != null)
                handler(this, e);
        }

        #endregion //AnimationStarting

        #region AnimationCompleted

        /// <summary>
        /// Occurs when the carousel animation is completed.
        /// </summary>
        [LocalizedDescription("LD_UltraCarousel_E_AnimationCompleted")]
        public event EventHandler<AnimationCompletedEventArgs> AnimationCompleted
        {
            add { this.EventsOptimized.AddHandler(UltraCarouselEventManager.EVENT_AnimationCompleted, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraCarouselEventManager.EVENT_AnimationCompleted, value); }
        }

        /// <summary>
        /// Raises the <see cref="AnimationCompleted"/> event.
        /// </summary>
        /// <param name="e">An <see cref="AnimationCompletedEventArgs"/> instance containing event data.</param>
        protected internal void OnAnimationCompleted(AnimationCompletedEventArgs e)
        {
            // Same lookup as the other raisers. A handler removed before this point is no longer
            // in the list and is not called.
            EventHandler<AnimationCompletedEventArgs> handler = (EventHandler<AnimationCompletedEventArgs>)this.EventsOptimized[UltraCarouselEventManager.EVENT_AnimationCompleted];

            if (handler != null)
                handler(this, e);
        }

        #endregion //AnimationCompleted

        #region DataItemsCollectionPopulated

        /// <summary>
        /// Occurs when data items are virtualized.
        /// </summary>
        [LocalizedDescription("LD_UltraCarousel_E_DataItemsCollectionPopulated")]
        public event EventHandler<DataItemsCollectionPopulatedEventArgs> DataItemsCollectionPopulated
        {
            add { this.EventsOptimized.AddHandler(UltraCarouselEventManager.EVENT_DataItemsCollectionPopulated, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraCarouselEventManager.EVENT_DataItemsCollectionPopulated, value); }
        }

        /// <summary>
        /// Raises the <see cref="DataItemsCollectionPopulated"/> event.
        /// </summary>
        /// <param name="e">An <see cref="DataItemsCollectionPopulatedEventArgs"/> instance containing event data.</param>
        protected internal void OnDataItemsCollectionPopulated(DataItemsCollectionPopulatedEventArgs e)
        {
            // Raises the event only when at least one handler is stored under this key.
            EventHandler<DataItemsCollectionPopulatedEventArgs> handler = (EventHandler<DataItemsCollectionPopulatedEventArgs>)this.EventsOptimized[UltraCarouselEventManager.EVENT_DataItemsCollectionPopulated];

            if (handler != null)
                handler(this, e);
        }

        #endregion //DataItemsCollectionPopulated

        #region DataItemsCollectionPopulating

        /// <summary>
        /// Occurs before data items are virtualized.
        /// </summary>
        [LocalizedDescription("LD_UltraCarousel_E_DataItemsCollectionPopulating")]
        public event EventHandler<DataItemsCollectionPopulatingEventArgs> DataItemsCollectionPopulating
        {
            add { this.EventsOptimized.AddHandler(UltraCarouselEventManager.EVENT_DataItemsCollectionPopulating, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraCarouselEventManager.EVENT_DataItemsCollectionPopulating, value); }
        }

        /// <summary>
        /// Raises the <see cref="DataItemsCollectionPopulating"/> event.
        /// </summary>
        /// <param name="e">An <see cref="DataItemsCollectionPopulatingEventArgs"/> instance containing event data.</param>
        protected internal void OnDataItemsCollectionPopulating(DataItemsCollectionPopulatingEventArgs e)
        {
            EventHandler<DataItemsCollectionPopulatingEventArgs> handler = (EventHandler<DataItemsCollectionPopulatingEventArgs>)this.EventsOptimized[UltraCarouselEventManager.EVENT_DataItemsCollectionPopulating];

            if (handler != null)
                handler(this, e);
        }

        #endregion //DataItemsCollectionPopulating

        #region InitializeDataItem

        /// <summary>
        /// Occurs when a data item is virtualized.
        /// </summary>
        [LocalizedDescription("LD_UltraCarousel_E_InitializeDataItem")]
        public event EventHandler<InitializeDataItemEventArgs> InitializeDataItem
        {
            add { this.EventsOptimized.AddHandler(UltraCarouselEventManager.EVENT_InitializeDataItem, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraCarouselEventManager.EVENT_InitializeDataItem, value); }
        }

        /// <summary>
        /// Raises the <see cref="InitializeDataItem"/> event.
        /// </summary>
        /// <param name="e">An <see cref="InitializeDataItemEventArgs"/> instance containing event data.</param>
        protected internal void OnInitializeDataItem(InitializeDataItemEventArgs e)
        {
            // The event args are passed by reference to every handler, so changes a handler makes
            // to them are visible to whoever raised the event.
            EventHandler<InitializeDataItemEventArgs> handler = (EventHandler<InitializeDataItemEventArgs>)this.EventsOptimized[UltraCarouselEventManager.EVENT_InitializeDataItem];

            if (handler != null)
                handler(this, e);
        }

        #endregion //InitializeDataItem

        #region ItemActivating

        /// <summary>
        /// Occurs when a carousel data item is about to be activated.
        /// </summary>
        [LocalizedDescription("LD_UltraCarousel_E_ItemActivating")]
        public event EventHandler<CarouselItemActivatingEventArgs> ItemActivating
        {
            add { this.EventsOptimized.AddHandler(UltraCarouselEventManager.EVENT_ItemActivating, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraCarouselEventManager.EVENT_ItemActivating, value); }
        }

        /// <summary>
        /// Raises the <see cref="ItemActivating"/> event.
        /// </summary>
        /// <param name="e">An <see cref="CarouselItemActivatingEventArgs"/> instance containing event data.</param>
        protected internal void OnItemActivating(CarouselItemActivatingEventArgs e)
        {
            // Handlers can set Cancel on the args. SetActiveItem checks that flag after this call
            // returns and, when it is set, leaves the active item unchanged.
            EventHandler<CarouselItemActivatingEventArgs> handler = (EventHandler<CarouselItemActivatingEventArgs>)this.EventsOptimized[UltraCarouselEventManager.EVENT_ItemActivating];

            if (handler != null)
                handler(this, e);
        }

        #endregion //ItemActivating

        #region ItemActivated

        /// <summary>
        /// Occurs when a carousel data item is activated.
        /// </summary>
        [LocalizedDescription("LD_UltraCarousel_E_ItemActivated")]
        public event EventHandler<CarouselItemActivatedEventArgs> ItemActivated
        {
            add { this.EventsOptimized.AddHandler(UltraCarouselEventManager.EVENT_ItemActivated, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraCarouselEventManager.EVENT_ItemActivated, value); }
        }

        /// <summary>
        /// Raises the <see cref="ItemActivated"/> event.
        /// </summary>
        /// <param name="e">An <see cref="CarouselItemActivatedEventArgs"/> instance containing event data.</param>
        protected internal void OnItemActivated(CarouselItemActivatedEventArgs e)
        {
            EventHandler<CarouselItemActivatedEventArgs> handler = (EventHandler<CarouselItemActivatedEventArgs>)this.EventsOptimized[UltraCarouselEventManager.EVENT_ItemActivated];

            if (handler != null)
                handler(this, e);
        }

        #endregion //ItemActivated

        #region ItemClick

        /// <summary>
        /// Occurs when a carousel item is clicked.
        /// </summary>
        [LocalizedDescription("LD_UltraCarousel_E_ItemClick")]
        public event EventHandler<CarouselItemClickEventArgs> ItemClick
        {
            add { this.EventsOptimized.AddHandler(UltraCarouselEventManager.EVENT_ItemClick, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraCarouselEventManager.EVENT_ItemClick, value); }
        }

        /// <summary>
        /// Raises the <see cref="ItemClick"/> event.
        /// </summary>
        /// <param name="e">A <see cref="CarouselItemClickEventArgs"/> instance containing event data.</param>
        protected internal void OnItemClick(CarouselItemClickEventArgs e)
        {
            // RaiseItemClick reads ScrollItemToForefront from the args after this returns, so a
            // handler decides whether the clicked item scrolls.
            EventHandler<CarouselItemClickEventArgs> handler = (EventHandler<CarouselItemClickEventArgs>)this.EventsOptimized[UltraCarouselEventManager.EVENT_ItemClick];

            if (handler != null)
                handler(this, e);
        }

        #endregion //ItemClick

        #region ItemSelectionChanging

        /// <summary>
        /// Occurs before the selection changes.
        /// </summary>
        [LocalizedDescription("LD_UltraCarousel_E_ItemSelectionChanging")]
        public event EventHandler<ItemSelectionChangingEventArgs> ItemSelectionChanging
        {
            add { this.EventsOptimized.AddHandler(UltraCarouselEventManager.EVENT_ItemSelectionChanging, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraCarouselEventManager.EVENT_ItemSelectionChanging, value); }
        }

        /// <summary>
        /// Raises the <see cref="ItemSelectionChanging"/> event.
        /// </summary>
        /// <param name="e">An <see cref="ItemSelectionChangingEventArgs"/> instance containing event data.</param>
        protected internal void OnItemSelectionChanging(ItemSelectionChangingEventArgs e)
        {
            // Raised for selection changes that are about to happen. The selection manager is what
            // decides when to call this.
            EventHandler<ItemSelectionChangingEventArgs> handler = (EventHandler<ItemSelectionChangingEventArgs>)this.EventsOptimized[UltraCarouselEventManager.EVENT_ItemSelectionChanging];

            if (handler != null)
                handler(this, e);
        }

        #endregion //ItemSelectionChanging

        #region ItemSelectionChanged

        /// <summary>
        /// Occurs after the selection changes.
        /// </summary>
        [LocalizedDescription("LD_UltraCarousel_E_ItemSelectionChanged")]
        public event EventHandler<ItemSelectionChangedEventArgs> ItemSelectionChanged
        {
            add { this.EventsOptimized.AddHandler(UltraCarouselEventManager.EVENT_ItemSelectionChanged, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraCarouselEventManager.EVENT_ItemSelectionChanged, value); }
        }

        /// <summary>
        /// Raises the <see cref="ItemSelectionChanged"/> event.
        /// </summary>
        /// <param name="e">An <see cref="ItemSelectionChangedEventArgs"/> instance containing event data.</param>
        protected internal void OnItemSelectionChanged(ItemSelectionChangedEventArgs e)
        {
            EventHandler<ItemSelectionChangedEventArgs> handler = (EventHandler<ItemSelectionChangedEventArgs>)this.EventsOptimized[UltraCarouselEventManager.EVENT_ItemSelectionChanged];

            if (handler != null)
                handler(this, e);
        }

        #endregion //ItemSelectionChanged

        /// <summary>
        /// Every internal raise goes through the event manager, which can turn off individual
        /// events by id; the gesture overrides below test that same manager with IsEnabled.
        /// </summary>
        internal void RaiseEvent(UltraCarouselEventIds id, EventArgs args)
        {
            this.EventManager.RaiseEvent(id, args);
        }

        /// <summary>
        /// Clicking an item runs in this order: the ItemClick event, an optional scroll to the
        /// forefront, and then activation of the item.
        /// </summary>
        internal void RaiseItemClick(CarouselItem item, UIActionNotification.UIAction action)
        {
            // The args start with AutoScrollItem as the default for ScrollItemToForefront, so a
            // handler can switch the scroll on or off for this one click.
            CarouselItemClickEventArgs clickEventArgs = new CarouselItemClickEventArgs(item, this.autoScrollItem, action);
            this.RaiseEvent(UltraCarouselEventIds.ItemClick, clickEventArgs);
            if (clickEventArgs.ScrollItemToForefront)
                this.ScrollItemToForefront(item);

            // Activation runs after any scroll has started. It can still be refused for a disabled
            // item or cancelled by an ItemActivating handler, and the scroll goes ahead either
            // way.
            this.SetActiveItem(item, true, action);
        }

        #endregion //Events

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraCarousel"/> class.
        /// </summary>
        public UltraCarousel()
        {
            // Validation reports this instance to the license manager. If the license file is
            // missing, the exception is swallowed and license stays null.
            try
            {
                this.license = LicenseManager.Validate(typeof(UltraCarousel), this) as UltraLicense;
            }
            catch (FileNotFoundException)
            {
                // since the ultralicense project isn't integrated into VS out-of-the-box we'll ignore this
            }

            // Standard click and double-click styles make the base control raise Click and
            // DoubleClick. The transparent back color style allows an alpha BackColor to be set.
            this.SetStyle(ControlStyles.StandardClick, true);
            this.SetStyle(ControlStyles.StandardDoubleClick, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        #endregion //Constructor

        #region Properties

        #region Public Properties

        #region BackColor

        /// <summary>
        /// Indicates whether to show appearance properties in Properties window.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            // Only hidden from the designer and from serialization; the value passes straight
            // through to the base control.
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        #endregion //BackColor

        #region About

        /// <summary>
        /// Shows the about dialog.
        /// </summary>
        [DesignOnly(true)]
        [LocalizedDescription("LD_UltraCarousel_P_About")]
        [LocalizedCategory("LC_Design")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ParenthesizePropertyName(true)]
        [Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
        public object About 
        {
            // Always null. The About dialog comes from the editor named in the attribute, so the
            // value itself is never read.
            get { return null; }
        }

        #endregion //About

        #region License

        /// <summary>
        /// Returns whatever the constructor stored, which is null when validation threw
        /// FileNotFoundException.
        /// </summary>
        UltraLicense IUltraLicensedComponent.License
        {
            get { return this.license; }
        }

        #endregion //License

        #region ForeColor

        /// <summary>
		/// Indicates whether to show appearance properties in Properties window.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color ForeColor
		{
			// Hidden like BackColor; the value passes straight through to the base control.
			get
			{ 
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
        }

        #endregion //ForeColor

        #region BackgroundImage

        /// <summary>
        /// Indicates whether to show Background property in Properties window.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }
            set
            {
                base.BackgroundImage = value;
            }
        }

        #endregion //BackgroundImage

        #region ImeMode

        /// <summary>
        /// Indicates wether to show ImeMode property in Properties window.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ImeMode ImeMode
        {
            // Hidden from the designer and from serialization; it reads and writes the base
            // ImeMode directly.
            get
            {
                return base.ImeMode;
            }
            set
            {
                base.ImeMode = value;
            }
        }

        #endregion //ImeMode

        #region ActiveItem

        /// <summary>
        /// Gets or sets the active carousel item.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CarouselItem ActiveItem
        {
            // An item that has left the visible collection is forgotten here, so this getter never
            // hands out an item that is no longer shown.
            get
            {
                if (this.activeItem != null)
                {
                    // A linear search of VisibleItems, which re-verifies itself first if it is
                    // dirty.
                    if (this.VisibleItems.IndexOf(this.activeItem) != -1)
                        return this.activeItem;

                    this.activeItem = null;
                }

                return null;
            }
            set
            {
                // Raises the activation events with no UI action, then scrolls only if the item is
                // outside the visible range. The scroll is attempted even if activation was
                // cancelled or refused.
                this.SetActiveItem(value, true, UIActionNotification.UIAction.None);
                this.BringIntoView(value);
            }
        }

        #endregion //ActiveItem

        #region Appearance

        /// <summary>
        /// Gets or sets the appearance of the carousel.
        /// </summary>
        [LocalizedDescription("LD_UltraCarousel_P_Appearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase Appearance
        {
            get
            {
                // The holder is created and hooked on the first read, so reading Appearance is
                // enough to make ShouldSerializeAppearance depend on the holder's content.
                if (this.appearanceHolder == null)
                {
                    this.appearanceHolder = new AppearanceHolder();
                    this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                // The collection is attached only when it is missing, which is also what creates
                // the Appearances collection itself on a first read.
                if (this.appearanceHolder.Collection == null)
                    this.appearanceHolder.Collection = this.Appearances;

                return this.appearanceHolder.Appearance;
            }
            set
            {
                if (this.appearanceHolder == null)
                {
                    this.appearanceHolder = new AppearanceHolder();
                    this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if (this.appearanceHolder.Collection == null)
                    this.appearanceHolder.Collection = this.Appearances;

                // Assigning the same appearance again raises no change notification.
                if (value != this.appearanceHolder.Appearance)
                {
                    this.appearanceHolder.Appearance = value;
                    this.NotifyPropChange(PropertyIds.Appearance);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="Appearance"/> property needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeAppearance()
        {
            // False until a holder exists and holds an appearance with something worth writing, so
            // untouched carousels write nothing for Appearance.
            return this.appearanceHolder != null && this.appearanceHolder.HasAppearance && this.appearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="Appearance"/> property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppearance()
        {
            // Resets only when there is something to reset, so a reset with no appearance raises
            // no notification.
            if (this.ShouldSerializeAppearance())
            {
                this.appearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.Appearance);
            }
        }

        /// <summary>
        /// Named alias used by ResolveAppearance to skip merging control appearance data when
        /// nothing was set.
        /// </summary>
        internal bool HasAppearance
        {
            get { return this.ShouldSerializeAppearance(); }
        }

        #endregion //Appearance

        #region Appearances

        /// <summary>
        /// Returns the collection of appearances used by the carousel.
        /// </summary>
        [LocalizedDescription("LD_UltraCarousel_P_Appearances")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearancesCollection Appearances
        {
            get
            {
                // Created with this control as owner, and its changes reach
                // OnSubObjectPropChanged, which maps them to PropertyIds.Appearances.
                if (this.appearances == null)
                {
                    this.appearances = new AppearancesCollection(this);
                    this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.appearances;
            }
        }

        /// <summary>
        /// Returns true if the <see cref="Appearances"/> collection needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAppearances()
        {
            // An empty collection is not written.
            return this.appearances != null && this.appearances.Count > 0;
        }

        /// <summary>
        /// Resets the <see cref="Appearances"/> collection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetAppearances()
        {
            // Unhooks and drops the collection without disposing it or raising a change. The next
            // read creates a new empty collection; existing holders keep whatever collection they
            // already reference.
            if (this.appearances != null)
            {
                this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.appearances = null;
            }
        }

        #endregion //Appearances

        #region AutoScrollItem

        /// <summary>
        /// Determines whether a clicked item is scrolled to the forefront.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraCarousel_P_AutoScrollItem")]
        public bool AutoScrollItem
        {
            get { return this.autoScrollItem; }
            set
            {
                // A changed value is picked up by the next click through the ItemClickEventArgs
                // default.
                if (value != this.autoScrollItem)
                {
                    this.autoScrollItem = value;
                    this.NotifyPropChange(PropertyIds.AutoScrollItem);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="AutoScrollItem"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeAutoScrollItem()
        {
            // The default is false, so only true is written.
            return this.autoScrollItem;
        }

        /// <summary>
        /// Resets the <see cref="AutoScrollItem"/> property to its default state.
        /// </summary>
        public void ResetAutoScrollItem()
        {
            // Goes through the setter, so a change from true raises a notification.
            this.AutoScrollItem = false;
        }

        #endregion //AutoScrollItem

        #region DataSource

        /// <summary>
        /// Gets or sets the data source of the carousel.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [AttributeProvider(typeof(IListSource))]
        [LocalizedDescription("LD_UltraCarousel_P_DataSource")]
        [LocalizedCategory("LC_Data")]
        public object DataSource
        {
            // All data-binding state lives on Items; the carousel only forwards DataSource,
            // DataMember, DisplayMember and ImageMember to it.
            get { return this.Items.DataSource; }
            set { this.Items.DataSource = value; }
        }

        /// <summary>
        /// Returns true if the <see cref="DataSource"/> property needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeDataSource()
        {
            // Forwards the decision to Items, which owns the binding state.
            return this.Items.ShouldSerializeDataSource();
        }

        /// <summary>
        /// Resets the <see cref="DataSource"/> property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDataSource()
        {
            // Forwards the reset to Items; nothing on the carousel itself changes.
            this.Items.ResetDataSource();
        }

        #endregion //DataSource

        #region DataMember

        /// <summary>
        /// Gets or sets the data member of the data source.
        /// </summary>
        [Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [RefreshProperties(RefreshProperties.All)]
        [LocalizedDescription("LD_UltraCarousel_P_DataMember")]
        [LocalizedCategory("LC_Data")]
        public string DataMember
        {
            // Read and written on Items together with DataSource, so both come back from the same
            // place.
            get { return this.Items.DataMember; }
            set { this.Items.DataMember = value; }
        }

        /// <summary>
        /// Returns true if the <see cref="DataMember"/> property needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeDataMember()
        {
            return this.Items.ShouldSerializeDataMember();
        }

        /// <summary>
        /// Resets the <see cref="DataMember"/> property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDataMember()
        {
            this.Items.ResetDataMember();
        }

        #endregion //DataMember

        #region DisplayMember

        /// <summary>
        /// Gets or sets the field used to display the item text.
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_UltraCarousel_P_DisplayMember")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string DisplayMember
        {
            get { return this.Items.DisplayMember; }
            set { this.Items.DisplayMember = value; }
        }

        /// <summary>
        /// Returns the resolved display member.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DisplayMemberResolved
        {
            get { return this.Items.DisplayMember; }
        }

        /// <summary>
        /// Returns true if the <see cref="DisplayMember"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeDisplayMember()
        {
            return this.Items.ShouldSerializeDisplayMember();
        }

        /// <summary>
        /// Resets the <see cref="DisplayMember"/> property to its default state.
        /// </summary>
        public void ResetDisplayMember()
        {
            this.Items.ResetDisplayMember();
        }

        #endregion //DisplayMember

        #region ImageList

        /// <summary>
        /// Gets or sets the image list used by the carousel.
        /// </summary>
        [LocalizedDescription("LD_UltraCarousel_P_ImageList")]
        [LocalizedCategory("LC_Appearance")]
        public ImageList ImageList
        {
            get { return this.imageList; }
            set
            {
                // Comparison is by reference. Setting the same ImageList again raises nothing.
                if (this.imageList != value)
                {
                    this.imageList = value;
                    this.NotifyPropChange(PropertyIds.ImageList);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="ImageList"/> property needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeImageList()
        {
            // Only a non-null list is written.
            return this.imageList != null;
        }

        /// <summary>
        /// Resets the <see cref="ImageList"/> property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageList()
        {
            this.ImageList = null;
        }

        #endregion //ImageList

        #region ImageMember

        /// <summary>
        /// Gets or sets the field used to provide the item image.
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_UltraCarousel_P_ImageMember")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string ImageMember
        {
            get { return this.Items.ImageMember; }
            set { this.Items.ImageMember = value; }
        }

        /// <summary>
        /// Returns the resolved image member.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string ImageMemberResolved
        {
            get { return this.Items.ImageMemberResolved; }
        }

        /// <summary>
        /// Returns true if the <see cref="ImageMember"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeImageMember()
        {
            return this.Items.ShouldSerializeImageMember();
        }

        /// <summary>
        /// Resets the <see cref="ImageMember"/> property to its default state.
        /// </summary>
        public void ResetImageMember()
        {
            this.Items.ResetImageMember();
        }

        #endregion //ImageMember

        #region ImageTransparentColor

        /// <summary>
        /// Gets or sets the color treated as transparent in images.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCarousel_P_ImageTransparentColor")]
        public Color ImageTransparentColor
        {
            get
            {
                // An empty stored color is reported as Transparent, so callers never see
                // Color.Empty from this getter.
                if (this.imageTransparentColor.IsEmpty)
                    return Color.Transparent;

                return this.imageTransparentColor;
            }
            set
            {
                // Compares against the raw field. Setting Transparent while the field holds Empty
                // therefore counts as a change and raises a notification, although the getter
                // returns Transparent both before and after.
                if (value != this.imageTransparentColor)
                {
                    this.imageTransparentColor = value;
                    this.NotifyPropChange(PropertyIds.ImageTransparentColor);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="ImageTransparentColor"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeImageTransparentColor()
        {
            // Both Empty and Transparent count as default and are not written.
            return !this.imageTransparentColor.IsEmpty && this.imageTransparentColor != Color.Transparent;
        }

        /// <summary>
        /// Resets the <see cref="ImageTransparentColor"/> property to its default state.
        /// </summary>
        public void ResetImageTransparentColor()
        {
            // Stores Empty, which the getter then reports as Transparent.
            this.ImageTransparentColor = Color.Empty;
        }

        internal Color ImageTransparentColorResolved
        {
            // The result is cached per control by StyleUtils. OnPropertyChanged and the load
            // helpers call DirtyCachedPropertyVals, so the next read after such a change
            // recomputes it.
            get
            {
                object value;
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.ImageTransparentColor, out value))
                {
                    Color defaultValue = Constants.DEFAULT_ImageTransparentColor;
                    Color controlValue = this.ImageTransparentColor;
                    ComponentRole role = this.ComponentRole;
                    role.GetProperty("ImageTransparentColor");
                    // The computed value is stored under the ImageTransparentColor cache key, and
                    // later reads take it from the cache until it is dirtied.
                    value = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.ImageTransparentColor, controlValue, defaultValue, Color.Transparent);
                }

                return (Color)value;
            }
        }

        #endregion //ImageTransparentColor

        #region InvertScrolling

        /// <summary>
        /// Determines whether the scrolling direction is inverted.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_Carousel_P_InvertScrolling")]
        public bool InvertScrolling
        {
            get { return this.invertScrolling; }
            set
            {
                // OnMouseWheel reads the field directly, so the next wheel turn uses the new
                // direction.
                if (value != this.invertScrolling)
                {
                    this.invertScrolling = value;
                    this.NotifyPropChange(PropertyIds.InvertScrolling);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="InvertScrolling"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeInvertScrolling()
        {
            // Only a value different from the default is written.
            return this.invertScrolling != Constants.Default_InvertScrolling;
        }

        /// <summary>
        /// Resets the <see cref="InvertScrolling"/> property to its default state.
        /// </summary>
        public void ResetInvertScrolling()
        {
            this.InvertScrolling = Constants.Default_InvertScrolling;
        }

        #endregion //InvertScrolling

        #region Items

        /// <summary>
        /// Returns the collection of carousel items.
        /// </summary>
        [LocalizedDescription("LD_UltraCarousel_P_Items")]
        [LocalizedCategory("LC_Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CarouselItemsCollection Items
        {
            get
            {
                // Created with this control as owner. Its change events reach
                // OnSubObjectPropChanged, which maps them to PropertyIds.Items and dirties the
                // visible and selected item collections on adds, removals and clears.
                if (this.items == null)
                {
                    this.items = new CarouselItemsCollection(this);
                    this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.items;
            }
        }

        /// <summary>
        /// Returns true if the <see cref="Items"/> collection needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeItems()
        {
            // Forwards the decision to the collection; a collection that was never created writes
            // nothing.
            return this.items != null && this.items.ShouldSerialize();
        }

        /// <summary>
        /// Clears the <see cref="Items"/> collection when it is not bound.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetItems()
        {
            // A bound collection is left alone because its contents come from the data source.
            // Only an unbound collection is cleared.
            if (this.items != null && !this.items.IsBound)
                this.items.Clear();
        }

        #endregion //Items

        #region ItemSettings

        /// <summary>
        /// Returns the default settings of the carousel items.
        /// </summary>
        [LocalizedDescription("LD_UltraCarousel_P_ItemSettings")]
        [LocalizedCategory("LC_Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CarouselItemSettings ItemSettings
        {
            get
            {
                // Created on first read with this control as owner and hooked to the shared
                // handler, so edits to the settings reach OnSubObjectPropChanged.
                if (this.itemSettings == null)
                {
                    this.itemSettings = new CarouselItemSettings(this);
                    this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.itemSettings;
            }
        }

        /// <summary>
        /// Returns true if the <see cref="ItemSettings"/> property needs to be serialized.
        /// </summary>
        public bool ShouldSerializeItemSettings()
        {
            // A collection that was never created, or one that reports nothing to write, is
            // skipped.
            return this.itemSettings != null && this.itemSettings.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="ItemSettings"/> property to its default state.
        /// </summary>
        public void ResetItemSettings()
        {
            // Resets the existing settings object in place rather than replacing it, so the shared
            // handler stays hooked.
            if (this.itemSettings != null)
                this.itemSettings.Reset();
        }

        internal bool HasItemSettings
        {
            // Tells whether the settings object was ever created, without creating it.
            get { return this.itemSettings != null; }
        }

        #endregion //ItemSettings

        #region ItemSelectionStrategyFilter

        /// <summary>
        /// Gets or sets a filter that provides the selection strategy for items.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISelectionStrategyFilter ItemSelectionStrategyFilter
        {
            get { return this.itemSelectionStrategyFilter; }
            set
            {
                // When set, ISelectionManager.GetSelectionStrategy asks the filter for each item's
                // strategy instead of the selection manager's single strategy.
                if (value != this.itemSelectionStrategyFilter)
                {
                    this.itemSelectionStrategyFilter = value;
                    this.NotifyPropChange(PropertyIds.ItemSelectionStrategyFilter);
                }
            }
        }

        #endregion //ItemSelectionStrategyFilter

        #region ItemSize

        /// <summary>
        /// Gets or sets the size of the carousel items.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCarousel_P_ItemSize")]
        public Size ItemSize
        {
            get { return this.itemSize; }
            set
            {
                // Size compares by value, so assigning an equal size raises nothing.
                if (value != this.itemSize)
                {
                    this.itemSize = value;
                    // OnPropertyChanged re-initializes the path manager for this change only while
                    // Path.PathMargin still equals its default.
                    this.NotifyPropChange(PropertyIds.ItemSize);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="ItemSize"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeItemSize()
        {
            // Only a non-default size is written.
            return this.itemSize != Constants.Default_ItemSize;
        }

        /// <summary>
        /// Resets the <see cref="ItemSize"/> property to its default state.
        /// </summary>
        public void ResetItemSize()
        {
            this.ItemSize = Constants.Default_ItemSize;
        }

        #endregion //ItemSize

        #region KeyActionMappings

        /// <summary>
        /// Returns the key action mappings of the carousel.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public UltraCarouselKeyActionMappings KeyActionMappings
        {
            get
            {
                // Created on first use. IsInputKey consults these mappings to decide which keys
                // the control receives.
                if (this.keyActionMappings == null)
                    this.keyActionMappings = new UltraCarouselKeyActionMappings();

                return this.keyActionMappings;
            }
        }

        #endregion //KeyActionMappings

        #region EventManager

        /// <summary>
        /// Returns the event manager of the carousel.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraCarouselEventManager EventManager
        {
            get
            {
                // Created on first use. Every RaiseEvent call and every IsEnabled check in the
                // gesture overrides goes through this one instance.
                if (this.eventManager == null)
                    this.eventManager = new UltraCarouselEventManager(this);

                return this.eventManager;
            }
        }

        #endregion //EventManager

        #region Path

        /// <summary>
        /// Gets or sets the path along which the items are displayed.
        /// </summary>
        [LocalizedDescription("LD_UltraCarousel_P_Path")]
        [LocalizedCategory("LC_Appearance")]
        [Editor("Infragistics.Win.Design.Carousel.CarouselPathUITypeEditor, Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public CarouselPath Path
        {
            get
            {
                // Reading Path when none is set gives the default path object itself, not a copy,
                // so later edits through Path change the instance that DefaultPath also holds.
                if (this.path == null)
                {
                    this.path = this.DefaultPath;
                    // The sub-object handler is attached before the path manager is initialized,
                    // so path edits made after this read are reported.
                    this.path.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    this.InitializePathManager();
                    // A getter that raises a notification: the first read of Path announces the
                    // new geometry through NotifyPropChange.
                    this.NotifyPropChange(PropertyIds.PathData);
                }

                return this.path;
            }
            set
            {
                if (this.path != value)
                {
                    // The old path is unhooked before it is replaced, so edits to a path that is
                    // no longer used cause no refresh.
                    if (this.path != null)
                        this.path.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                    this.path = value;

                    // Null is allowed here. PathResolved falls back to the default path's
                    // geometry, and the next read of Path creates one again.
                    if (this.path != null)
                        this.path.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                    // The path manager is re-initialized with the new geometry before the
                    // notification, so handlers see the updated layout.
                    this.InitializePathManager();
                    this.NotifyPropChange(PropertyIds.Path);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="Path"/> property needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializePath()
        {
            // True as soon as a path exists, including one the getter filled in with the default.
            return this.path != null;
        }

        /// <summary>
        /// Resets the <see cref="Path"/> property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPath()
        {
            // Resets only the Path category on the existing object and keeps the instance and its
            // handler.
            if (this.path != null)
                this.path.Reset(PropertyCategories.Path);
        }

        /// <summary>
        /// Used by Reset and the load helpers to reset several categories at once on the same path
        /// object.
        /// </summary>
        internal void ResetPath(PropertyCategories propertyCategories)
        {
            if (this.path != null)
                this.path.Reset(propertyCategories);
        }

        #endregion //Path

        #region PathColor

        /// <summary>
        /// Gets or sets the color used to draw the path.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCarousel_P_PathColor")]
        public Color PathColor
        {
            get
            {
                // An empty stored color is reported as Transparent.
                if (this.pathColor.IsEmpty)
                    return Color.Transparent;

                return this.pathColor;
            }
            set
            {
                if (value != this.pathColor)
                {
                    this.pathColor = value;
                    this.NotifyPropChange(PropertyIds.PathColor);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="PathColor"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializePathColor()
        {
            // Uses ColorSelector.IsSameColor rather than ==, so colors that it treats as equal to
            // the default are not written.
            return !ColorSelector.IsSameColor(this.pathColor, Constants.Default_PathColor);
        }

        /// <summary>
        /// Resets the <see cref="PathColor"/> property to its default state.
        /// </summary>
        public void ResetPathColor()
        {
            this.PathColor = Constants.Default_PathColor;
        }

        internal Color PathColorResolved
        {
            // Cached like ImageTransparentColorResolved; changes to PathColor dirty the cache
            // through OnPropertyChanged.
            get
            {
                object value;
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.PathColor, out value))
                {
                    Color defaultValue = Constants.Default_PathColor;
                    Color controlValue = this.PathColor;
                    ComponentRole role = this.ComponentRole;
                    role.GetProperty("PathColor");
                    value = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.PathColor, controlValue, defaultValue, Constants.Default_PathColor);
                }

                return (Color)value;
            }
        }

        #endregion //PathColor

        #region PathThickness

        /// <summary>
        /// Gets or sets the thickness of the drawn path.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCarousel_P_PathThickness")]
        public int PathThickness
        {
            get { return this.pathThickness; }
            set
            {
                if (value != this.pathThickness)
                {
                    // Accepts 1 through 1000. A value of 0, a negative value or 1001 throws before
                    // anything is stored. The check runs only for a new value, so setting the
                    // current value again never throws.
                    if (value <= 0 || value > 1000)
                        throw new ArgumentOutOfRangeException(SR.GetString("LE_InvalidPathThickness"));

                    this.pathThickness = value;
                    this.NotifyPropChange(PropertyIds.PathThickness);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="PathThickness"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializePathThickness()
        {
            return this.pathThickness != Constants.Default_PathThickness;
        }

        /// <summary>
        /// Resets the <see cref="PathThickness"/> property to its default state.
        /// </summary>
        public void ResetPathThickness()
        {
            this.PathThickness = Constants.Default_PathThickness;
        }

        internal int PathThicknessResolved
        {
            // Cached per control. OnPropertyChanged dirties the cached values when PathThickness
            // changes.
            get
            {
                object value;
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.PathThickness, out value))
                {
                    int defaultValue = Constants.Default_PathThickness;
                    int controlValue = this.PathThickness;
                    ComponentRole role = this.ComponentRole;
                    role.GetProperty("PathThickness");
                    value = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.PathThickness, controlValue, defaultValue, Constants.Default_PathThickness);
                }

                return (int)value;
            }
        }

        #endregion //PathThickness

        #region ScrollButtonAppearance

        /// <summary>
        /// Gets or sets the appearance of the scroll buttons.
        /// </summary>
        [LocalizedDescription("LD_UltraCarousel_P_ScrollButtonAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase ScrollButtonAppearance
        {
            get
            {
                // Unlike Appearance, this getter reattaches the collection on every read, so the
                // holder always points at the current Appearances instance even after
                // ResetAppearances replaced it.
                if (this.scrollButtonAppearanceHolder == null)
                {
                    this.scrollButtonAppearanceHolder = new AppearanceHolder();
                    this.scrollButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                this.scrollButtonAppearanceHolder.Collection = this.Appearances;
                return this.scrollButtonAppearanceHolder.Appearance;
            }
            set
            {
                // The value is applied when no holder exists, when the holder is empty, or when
                // the value differs. So assigning the current appearance is a no-op, while
                // assigning anything to an empty holder always notifies.
                if (this.scrollButtonAppearanceHolder == null ||
                    !this.scrollButtonAppearanceHolder.HasAppearance ||
                    value != this.scrollButtonAppearanceHolder.Appearance)
                {
                    if (this.scrollButtonAppearanceHolder == null)
                    {
                        this.scrollButtonAppearanceHolder = new AppearanceHolder();
                        this.scrollButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.scrollButtonAppearanceHolder.Collection = this.Appearances;
                    this.scrollButtonAppearanceHolder.Appearance = value;
                    this.NotifyPropChange(PropertyIds.ScrollButtonAppearance);
                }
            }
        }

        /// <summary>
        /// Returns true if a scroll button appearance has been created.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasScrollButtonAppearance
        {
            // Tests without creating a holder, which lets the serialization and sub-object checks
            // stay free of side effects.
            get { return this.scrollButtonAppearanceHolder != null && this.scrollButtonAppearanceHolder.HasAppearance; }
        }

        /// <summary>
        /// Returns true if the <see cref="ScrollButtonAppearance"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeScrollButtonAppearance()
        {
            // Requires a holder with an appearance and content that the holder reports as worth
            // writing.
            return this.HasScrollButtonAppearance && this.scrollButtonAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="ScrollButtonAppearance"/> property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetScrollButtonAppearance()
        {
            // Only resets and notifies when an appearance exists.
            if (this.HasScrollButtonAppearance)
            {
                this.scrollButtonAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.ScrollButtonAppearance);
            }
        }

        #endregion //ScrollButtonAppearance

        #region ScrollButtonHotTrackedAppearance

        /// <summary>
        /// Gets or sets the appearance of a hot tracked scroll button.
        /// </summary>
        [LocalizedDescription("LD_UltraCarousel_P_ScrollButtonHotTrackedAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase ScrollButtonHotTrackedAppearance
        {
            get
            {
                // Built the same way as the normal scroll button holder, with the collection
                // reattached on every read.
                if (this.scrollButtonHotTrackedAppearanceHolder == null)
                {
                    this.scrollButtonHotTrackedAppearanceHolder = new AppearanceHolder();
                    this.scrollButtonHotTrackedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                this.scrollButtonHotTrackedAppearanceHolder.Collection = this.Appearances;
                return this.scrollButtonHotTrackedAppearanceHolder.Appearance;
            }
            set
            {
                // The same three-way check as ScrollButtonAppearance: no holder, an empty holder,
                // or a different value.
                if (this.scrollButtonHotTrackedAppearanceHolder == null ||
                    !this.scrollButtonHotTrackedAppearanceHolder.HasAppearance ||
                    value != this.scrollButtonHotTrackedAppearanceHolder.Appearance)
                {
                    if (this.scrollButtonHotTrackedAppearanceHolder == null)
                    {
                        this.scrollButtonHotTrackedAppearanceHolder = new AppearanceHolder();
                        this.scrollButtonHotTrackedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.scrollButtonHotTrackedAppearanceHolder.Collection = this.Appearances;
                    this.scrollButtonHotTrackedAppearanceHolder.Appearance = value;
                    this.NotifyPropChange(PropertyIds.ScrollButtonHotTrackedAppearance);
                }
            }
        }

        /// <summary>
        /// Returns true if a hot tracked scroll button appearance has been created.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasScrollButtonHotTrackedAppearance
        {
            // Read by OnSubObjectPropChanged before it compares the sender with this holder's root
            // appearance.
            get { return this.scrollButtonHotTrackedAppearanceHolder != null && this.scrollButtonHotTrackedAppearanceHolder.HasAppearance; }
        }

        /// <summary>
        /// Returns true if the <see cref="ScrollButtonHotTrackedAppearance"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeScrollButtonHotTrackedAppearance()
        {
            return this.HasScrollButtonHotTrackedAppearance && this.scrollButtonHotTrackedAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="ScrollButtonHotTrackedAppearance"/> property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetScrollButtonHotTrackedAppearance()
        {
            if (this.HasScrollButtonHotTrackedAppearance)
            {
                this.scrollButtonHotTrackedAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.ScrollButtonHotTrackedAppearance);
            }
        }

        #endregion //ScrollButtonHotTrackedAppearance

        #region ScrollButtonPressedAppearance

        /// <summary>
        /// Gets or sets the appearance of a pressed scroll button.
        /// </summary>
        [LocalizedDescription("LD_UltraCarousel_P_ScrollButtonPressedAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase ScrollButtonPressedAppearance
        {
            get
            {
                // Built the same way as the other scroll button holders, with the collection
                // reattached on every read.
                if (this.scrollButtonPressedAppearanceHolder == null)
                {
                    this.scrollButtonPressedAppearanceHolder = new AppearanceHolder();
                    this.scrollButtonPressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                this.scrollButtonPressedAppearanceHolder.Collection = this.Appearances;
                return this.scrollButtonPressedAppearanceHolder.Appearance;
            }
            set
            {
                // The same three-way check as the other scroll button appearances.
                if (this.scrollButtonPressedAppearanceHolder == null ||
                    !this.scrollButtonPressedAppearanceHolder.HasAppearance ||
                    value != this.scrollButtonPressedAppearanceHolder.Appearance)
                {
                    if (this.scrollButtonPressedAppearanceHolder == null)
                    {
                        this.scrollButtonPressedAppearanceHolder = new AppearanceHolder();
                        this.scrollButtonPressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.scrollButtonPressedAppearanceHolder.Collection = this.Appearances;
                    this.scrollButtonPressedAppearanceHolder.Appearance = value;
                    this.NotifyPropChange(PropertyIds.ScrollButtonPressedAppearance);
                }
            }
        }

        /// <summary>
        /// Returns true if a pressed scroll button appearance has been created.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasScrollButtonPressedAppearance
        {
            // Read by OnSubObjectPropChanged before it compares the sender with this holder's root
            // appearance.
            get { return this.scrollButtonPressedAppearanceHolder != null && this.scrollButtonPressedAppearanceHolder.HasAppearance; }
        }

        /// <summary>
        /// Returns true if the <see cref="ScrollButtonPressedAppearance"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeScrollButtonPressedAppearance()
        {
            return this.HasScrollButtonPressedAppearance && this.scrollButtonPressedAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="ScrollButtonPressedAppearance"/> property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetScrollButtonPressedAppearance()
        {
            if (this.HasScrollButtonPressedAppearance)
            {
                this.scrollButtonPressedAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.ScrollButtonPressedAppearance);
            }
        }

        #endregion //ScrollButtonPressedAppearance

        #region ScrollButtons

        /// <summary>
        /// Gets or sets which scroll buttons are displayed.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraCarousel_P_ScrollButtons")]
        [Editor(typeof(Infragistics.Win.Design.DefaultableFlagsEnumerationUITypeEditor), typeof(UITypeEditor))]
        public CarouselScrollButtonTypes ScrollButtons
        {
            get { return this.scrollButtons; }
            set
            {
                // The value is a flags enum, so combinations compare as whole values.
                if (value != this.scrollButtons)
                {
                    this.scrollButtons = value;
                    this.NotifyPropChange(PropertyIds.ScrollButtons);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="ScrollButtons"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeScrollButtons()
        {
            // Only a value different from the default is written.
            return this.scrollButtons != Constants.Default_ScrollButtons;
        }

        /// <summary>
        /// Resets the <see cref="ScrollButtons"/> property to its default state.
        /// </summary>
        public void ResetScrollButtons()
        {
            this.ScrollButtons = Constants.Default_ScrollButtons;
        }

        internal SpinButtonTypes SpinButtonTypesResolved
        {
            // The cast keeps the numeric flag bits as they are, so the two enums must share bit
            // values for buttons to map correctly.
            get { return (SpinButtonTypes)this.ScrollButtons; }
        }

        #endregion //ScrollButtons

        #region ScrollButtonsAlignment

        /// <summary>
        /// Gets or sets the alignment of the scroll buttons.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCarousel_P_ScrollButtonsAlignment")]
        public ContentAlignment ScrollButtonsAlignment
        {
            get { return this.scrollButtonsAlignment; }
            set
            {
                if (value != this.scrollButtonsAlignment)
                {
                    // Rejects undefined values with an exception before anything is stored.
                    CarouselUtilities.ValidateEnum("ScrollButtonsAlignment", typeof(ContentAlignment), value);

                    this.scrollButtonsAlignment = value;
                    this.NotifyPropChange(PropertyIds.ScrollButtonsAlignment);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="ScrollButtonsAlignment"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeScrollButtonsAlignment()
        {
            return this.scrollButtonsAlignment != Constants.Default_ScrollButtonsAlignment;
        }

        /// <summary>
        /// Resets the <see cref="ScrollButtonsAlignment"/> property to its default state.
        /// </summary>
        public void ResetScrollButtonsAlignment()
        {
            this.ScrollButtonsAlignment = Constants.Default_ScrollButtonsAlignment;
        }

        #endregion //ScrollButtonsAlignment

        #region ScrollingOrientation

        /// <summary>
        /// Gets or sets the orientation of the scroll buttons.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraCarousel_P_ScrollingOrientation")]
        public Orientation ScrollingOrientation
        {
            get { return this.scrollingOrientation; }
            set
            {
                if (value != this.scrollingOrientation)
                {
                    // Validated before storing, the same way as the alignment.
                    CarouselUtilities.ValidateEnum("ScrollingOrientation", typeof(Orientation), value);

                    this.scrollingOrientation = value;
                    this.NotifyPropChange(PropertyIds.ScrollingOrientation);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="ScrollingOrientation"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeScrollingOrientation()
        {
            return this.scrollingOrientation != Constants.Default_ScrollingOrientation;
        }

        /// <summary>
        /// Resets the <see cref="ScrollingOrientation"/> property to its default state.
        /// </summary>
        public void ResetScrollingOrientation()
        {
            this.ScrollingOrientation = Constants.Default_ScrollingOrientation;
        }

        #endregion //ScrollingOrientation

        #region ScrollButtonSize

        /// <summary>
        /// Gets or sets the size of the scroll buttons.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCarousel_P_ScrollButtonSize")]
        public Size ScrollButtonSize
        {
            get { return this.scrollButtonSize; }
            set
            {
                // Size compares by value.
                if (value != this.scrollButtonSize)
                {
                    this.scrollButtonSize = value;
                    this.NotifyPropChange(PropertyIds.ScrollButtonSize);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="ScrollButtonSize"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeScrollButtonSize()
        {
            return this.scrollButtonSize != Constants.Default_ScrollButtonSize;
        }

        /// <summary>
        /// Resets the <see cref="ScrollButtonSize"/> property to its default state.
        /// </summary>
        public void ResetScrollButtonSize()
        {
            this.ScrollButtonSize = Constants.Default_ScrollButtonSize;
        }

        #endregion //ScrollButtonSize

        #region SelectedItems

        /// <summary>
        /// Returns the collection of selected items.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public UltraCarouselSelectedItemsCollection SelectedItems
        {
            get
            {
                // Created on first read with this control and true passed to its constructor, and
                // hooked to the shared handler.
                if (this.selectedItems == null)
                {
                    this.selectedItems = new UltraCarouselSelectedItemsCollection(this, true);
                    this.selectedItems.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                // Verified on every read, so callers get a collection brought up to date after
                // items were added, removed or cleared.
                this.selectedItems.VerifyCollection();
                return this.selectedItems;
            }
        }

        #endregion //SelectedItems

        #region SelectionType

        /// <summary>
        /// Gets or sets how items can be selected.
        /// </summary>
        [LocalizedDescription("LD_UltraCarousel_P_SelectionType")]
        [LocalizedCategory("LC_Behavior")]
        public SelectionType SelectionType
        {
            get { return this.selectionType; }
            set
            {
                if (value != this.selectionType)
                {
                    // Undefined values are rejected before they are stored.
                    CarouselUtilities.ValidateEnum(typeof(SelectionType), value);

                    this.selectionType = value;
                    this.NotifyPropChange(PropertyIds.SelectionType);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="SelectionType"/> property needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeSelectionType()
        {
            // Compared with None rather than the Constants default, and ResetSelectionType also
            // sets None.
            return this.selectionType != SelectionType.None;
        }

        /// <summary>
        /// Resets the <see cref="SelectionType"/> property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSelectionType()
        {
            this.SelectionType = SelectionType.None;
        }

        #endregion //SelectionType

        #region ShowPath

        /// <summary>
        /// Determines whether the path is drawn.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCarousel_P_ShowPath")]
        public bool ShowPath
        {
            get { return this.showPath; }
            set
            {
                // OnPropertyChanged dirties the cached style values for ShowPath changes.
                if (value != this.showPath)
                {
                    this.showPath = value;
                    this.NotifyPropChange(PropertyIds.ShowPath);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="ShowPath"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeShowPath()
        {
            // Only a value different from the default is written.
            return this.showPath != Constants.Default_ShowPath;
        }

        /// <summary>
        /// Resets the <see cref="ShowPath"/> property to its default state.
        /// </summary>
        public void ResetShowPath()
        {
            this.ShowPath = Constants.Default_ShowPath;
        }

        #endregion //ShowPath

        #region UIElement

        /// <summary>
        /// Returns the main UI element of the carousel.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraCarouselUIElement UIElement
        {
            // Null when the control element is not an UltraCarouselUIElement; reading
            // ControlUIElement creates the element if needed.
            get { return this.ControlUIElement as UltraCarouselUIElement; }
        }

        #endregion //UIElement

        #region UseActiveAppearance

        /// <summary>
        /// Determines whether the active appearance is used.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraCarousel_P_UseActiveAppearance")]
        public DefaultableBoolean UseActiveAppearance
        {
            get { return this.useActiveAppearance; }
            set
            {
                if (value != this.useActiveAppearance)
                {
                    // Undefined values are rejected before they are stored.
                    CarouselUtilities.ValidateEnum("UseActiveAppearance", typeof(DefaultableBoolean), value);

                    this.useActiveAppearance = value;
                    this.NotifyPropChange(PropertyIds.UseActiveAppearance);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="UseActiveAppearance"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeUseActiveAppearance()
        {
            // Only True or False is written; Default is not.
            return this.useActiveAppearance != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the <see cref="UseActiveAppearance"/> property to its default state.
        /// </summary>
        public void ResetUseActiveAppearance()
        {
            this.UseActiveAppearance = DefaultableBoolean.Default;
        }

        internal bool UseActiveAppearanceResolved
        {
            // An explicit True or False wins. Default resolves from the selection type: None gives
            // true, Single or Extended gives false.
            get
            {
                if (this.useActiveAppearance != DefaultableBoolean.Default)
                    return this.useActiveAppearance == DefaultableBoolean.True;

                return this.selectionType == SelectionType.None;
            }
        }

        #endregion //UseActiveAppearance

        #region UseHotTracking

        /// <summary>
        /// Determines whether items are hot tracked.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraCarousel_P_UseHotTracking")]
        public DefaultableBoolean UseHotTracking
        {
            get { return this.useHotTracking; }
            set
            {
                // The resolved value is computed on every read, so no cache needs clearing here.
                if (value != this.useHotTracking)
                {
                    CarouselUtilities.ValidateEnum("UseHotTracking", typeof(DefaultableBoolean), value);

                    this.useHotTracking = value;
                    this.NotifyPropChange(PropertyIds.UseHotTracking);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="UseHotTracking"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeUseHotTracking()
        {
            return this.useHotTracking != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the <see cref="UseHotTracking"/> property to its default state.
        /// </summary>
        public void ResetUseHotTracking()
        {
            this.UseHotTracking = DefaultableBoolean.Default;
        }

        internal bool UseHotTrackingResolved
        {
            get
            {
                // Same rule as UseActiveAppearanceResolved. For example, Default with
                // SelectionType.Extended gives false, and True gives true for any selection type.
                if (this.useHotTracking != DefaultableBoolean.Default)
                    return this.useHotTracking == DefaultableBoolean.True;

                return this.selectionType == SelectionType.None;
            }
        }

        #endregion //UseHotTracking

        #region UseHotTrackingTransitions

        /// <summary>
        /// Determines whether hot tracking uses transitions.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraCarousel_P_UseHotTrackingTransitions")]
        public DefaultableBoolean UseHotTrackingTransitions
        {
            get { return this.useHotTrackingTransitions; }
            set
            {
                if (value != this.useHotTrackingTransitions)
                {
                    // Undefined values are rejected before they are stored.
                    CarouselUtilities.ValidateEnum("UseHotTrackingTransitions", typeof(DefaultableBoolean), value);

                    this.useHotTrackingTransitions = value;
                    this.NotifyPropChange(PropertyIds.UseHotTrackingTransitions);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="UseHotTrackingTransitions"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeUseHotTrackingTransitions()
        {
            return this.useHotTrackingTransitions != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the <see cref="UseHotTrackingTransitions"/> property to its default state.
        /// </summary>
        public void ResetUseHotTrackingTransitions()
        {
            this.UseHotTrackingTransitions = DefaultableBoolean.Default;
        }

        internal bool UseHotTrackingTransitionsResolved
        {
            get
            {
                // Transitions are always off during a gesture, while the scroll timer runs, or
                // when hot tracking itself resolves to false, whatever this property holds.
                if (this.IsGestureInProgress || this.IsAnimating || !this.UseHotTrackingResolved)
                    return false;

                if (this.useHotTrackingTransitions != DefaultableBoolean.Default)
                    return this.useHotTrackingTransitions == DefaultableBoolean.True;

                // With no explicit value, transitions are used only when the path has no opacity
                // stops. For example, Default with a FadeOut path gives false.
                return !this.HasOpacityStops;
            }
        }

        #endregion //UseHotTrackingTransitions

        #endregion //Public Properties

        #region Internal Properties

        internal UIElementBorderStyle BorderStyle
        {
            // Always Solid; this control does not let the border style be changed.
            get { return UIElementBorderStyle.Solid; }
        }

        /// <summary>
        /// Returns Animation Timer.
        /// </summary>
        private Timer AnimationTimer
        {
            get
            {
                // Created on first use and kept until Dispose, which stops it and unhooks the
                // cached tick handler.
                if (animationTimer == null)
                {
                    animationTimer = new Timer();
                    // Ticks every 15 ms and moves the scroll value one unit per tick. A 10-unit
                    // move therefore needs ten steps plus one more tick that detects arrival.
                    animationTimer.Interval = 15;
                    animationTimer.Tick += TimerTickEventHandler;
                }

                return animationTimer;
            }
        }

        private CarouselPath DefaultPath
        {
            get
            {
                // Built once with the EllipseBottom shape and reused, both as a fallback for
                // PathResolved and as the first value the Path getter hands out.
                if (this.defaultPath == null)
                    this.defaultPath = GetPredefinedPath(PredefinedPath.EllipseBottom);

                return this.defaultPath;
            }
        }

        internal static TransitionSettings DefaultTransitionSettings
        {
            // Returns the one static instance, shared by every carousel.
            get { return defaultTransitionSettings; }
        }

        internal bool HasOpacityStops
        {
            // Reads the field rather than Path, so the check never creates the default path.
            get { return this.path != null && this.path.OpacityStops.Count > 0; }
        }

        internal bool InternalDesignerChangeNotificationsDisabled
        {
            get { return this.DesignerChangeNotificationsDisabled; }
            // The setter counts nested requests. For example, true, true, false leaves the counter
            // at 1, so notifications stay disabled until a second false brings it to 0.
            set
            {
                if (value)
                    this.internalDesignerChangeNotificationsDisabled++;
                else
                    this.internalDesignerChangeNotificationsDisabled--;

                this.DesignerChangeNotificationsDisabled = this.internalDesignerChangeNotificationsDisabled != 0;
            }
        }

        internal bool IsAnimating
        {
            // Only a timer that exists and is enabled counts as animating.
            get { return this.animationTimer != null && this.animationTimer.Enabled; }
        }

        internal bool IsDesignMode
        {
            get { return this.DesignMode; }
        }

        internal bool IsGestureInProgress
        {
            get { return this.gestureInProgress; }
        }

        internal Metrics Metrics
        {
            get
            {
                // Created on first read. The visible range is verified at once except in design
                // mode, where that step is skipped.
                if (this.metrics == null)
                {
                    this.metrics = new Metrics(this);

                    if (!this.IsDesignMode)
                        this.metrics.VerifyVisibleRange();
                }

                return this.metrics;
            }
        }

        internal PathManager PathManager
        {
            get
            {
                // Built with the resolved geometry and the current client size. Later changes go
                // through InitializePathManager, which also passes PathMarginResolved.
                if (this.pathManager == null)
                    this.pathManager = new PathManager(this, this.PathResolved, this.ClientRectangle.Size);

                return this.pathManager;
            }
        }

        internal GraphicsPath PathResolved
        {
            get
            {
                // Falls back to the default path's geometry without assigning it to the path
                // field, so reading this never makes ShouldSerializePath true.
                if (this.path != null)
                    return this.path.GraphicsPath;

                return this.DefaultPath.GraphicsPath;
            }
        }

        internal PropertyDescriptorManager PropertyDescriptorManager
        {
            get
            {
                if (this.propertyDescriptorManager == null)
                    this.propertyDescriptorManager = new PropertyDescriptorManager();

                return this.propertyDescriptorManager;
            }
        }

        internal ScrollBarInfo ScrollBarInfo
        {
            get
            {
                // Created with horizontal orientation and the shared appearances. ValueChanged
                // drives redraws through OnScrollBarInfoValueChanged, and sub-object changes reach
                // OnSubObjectPropChanged.
                if (this.scrollBarInfo == null)
                {
                    this.scrollBarInfo = new CarouselScrollBarInfo(this, Orientation.Horizontal, this.Appearances);
                    this.scrollBarInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    this.scrollBarInfo.ValueChanged += this.ScrollBarInfoValueChangedEventHandler;
                }

                return this.scrollBarInfo;
            }
        }

        private EventHandler ScrollBarInfoValueChangedEventHandler
        {
            get
            {
                // The delegate is cached so that Dispose removes exactly the instance that was
                // added.
                if (this.scrollBarInfoValueChangedEventHandler == null)
                    this.scrollBarInfoValueChangedEventHandler = new EventHandler(this.OnScrollBarInfoValueChanged);

                return this.scrollBarInfoValueChangedEventHandler;
            }
        }

        internal PathPointType ShowPathPoints
        {
            get { return this.showPathPoints; }
            set
            {
                // Changes only mark the child elements dirty and raise no property notification,
                // so nothing is written to the designer.
                if (value != this.showPathPoints)
                {
                    this.showPathPoints = value;
                    this.SafeDirtyChildElements(true);
                }
            }
        }

        internal UltraCarouselSelectionManager SelectionManager
        {
            get
            {
                // Created on first use. Keyboard clicks and the ISelectionManager members all
                // share this one manager.
                if (this.selectionManager == null)
                    this.selectionManager = new UltraCarouselSelectionManager(this);

                return this.selectionManager;
            }
        }

        internal SelectionType SelectionTypeResolved
        {
            get
            {
                // Any value other than Single or Extended resolves to None.
                switch (this.SelectionType)
                {
                    case SelectionType.Single:
                        return SelectionType.Single;
                    case SelectionType.Extended:
                        return SelectionType.Extended;
                    default:
                        return SelectionType.None;
                }
            }
        }

        private SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        {
            get
            {
                // One delegate serves every sub-object, so Dispose and InitializeFrom can unhook
                // with the same instance they hooked.
                if (this.subObjectPropChangeHandler == null)
                    this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

                return this.subObjectPropChangeHandler;
            }
        }

        [LocalizedDescription("LD_UltraCarousel_P_SynchronizeCurrencyManager")]
        [LocalizedCategory("LC_Behavior")]
        internal bool SynchronizeCurrencyManager
        {
            get { return this.synchronizeCurrencyManager; }
            set
            {
                // Setting the same value again raises nothing.
                if (value != this.synchronizeCurrencyManager)
                {
                    this.synchronizeCurrencyManager = value;
                    this.NotifyPropChange(PropertyIds.SynchronizeCurrencyManager);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal bool ShouldSerializeSynchronizeCurrencyManager()
        {
            // The default is false, so only true is written.
            return this.synchronizeCurrencyManager;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal void ResetSynchronizeCurrencyManager()
        {
            this.SynchronizeCurrencyManager = false;
        }

        private EventHandler TimerTickEventHandler
        {
            get
            {
                // The delegate is cached so Dispose can unhook the same instance from the timer.
                if (this.timerTickEventHandler == null)
                    this.timerTickEventHandler = new EventHandler(this.OnTimerTick);

                return this.timerTickEventHandler;
            }
        }

        internal VisibleItemsCollection VisibleItems
        {
            get
            {
                // Created on first read and re-verified whenever it was marked dirty, for example
                // by SafeDirtyVisibleItems after items change.
                if (this.visibleItems == null)
                    this.visibleItems = new VisibleItemsCollection(this);

                if (this.visibleItems.IsDirty)
                    this.visibleItems.VerifyCollection();

                return this.visibleItems;
            }
        }

        /// <summary>
        /// Returns the resolved UI element.
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                // Created once and reused for the life of the control.
                if (this.controlElement == null)
                    this.controlElement = new UltraCarouselUIElement(this);

                // A new element takes the control's full size the first time it is read, but only
                // once the control has a non-empty size.
                if (this.controlElement.Rect.IsEmpty)
                    if (!this.Size.IsEmpty)
                        this.controlElement.Rect = new Rectangle(Point.Empty, this.Size);

                return this.controlElement;
            }
        }

        /// <summary>
        /// Gets the <see cref="Infragistics.Win.AppStyling.ComponentRole"/> instance associated with the Carousel.
        /// </summary>
        protected override ComponentRole CreateComponentRole()
        {
            // The role object is what ResolveAppearance and the cached style values read
            // application styling from.
            return new UltraCarouselRole(this);
        }

        /// <summary>
        /// Returns default value for Resolved UseOsThemes.
        /// </summary>
        protected override DefaultableBoolean DefaultResolvedUseOsThemes
        {
            // Themes are off unless set otherwise.
            get { return DefaultableBoolean.False; }
        }

        /// <summary>
        /// Returns the default size for the Carousel.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                // The size a new carousel gets when it is first created.
                return new Size(300, 200);
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the Carousel and optionally releases the managed resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Base disposal runs first. Then, for explicit disposal only, each sub-object is
            // unhooked from the shared handler before it is disposed, so its final events never
            // reach this control.
            base.Dispose(disposing);

            #region Cleanup events/references

            if (disposing)
            {
                if (this.appearanceHolder != null)
                {
                    this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.appearanceHolder = null;
                }

                if (this.appearances != null)
                {
                    this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.appearances.Dispose();
                    this.appearances = null;
                }

                if (this.items != null)
                {
                    this.items.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.items.Dispose();
                    this.items = null;
                }

                if (this.itemSettings != null)
                {
                    this.itemSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.itemSettings.Dispose();
                    this.itemSettings = null;
                }

                if (this.metrics != null)
                {
                    this.metrics.Dispose();
                    this.metrics = null;
                }

                if (this.scrollBarInfo != null)
                {
                    this.scrollBarInfo.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.scrollBarInfo.ValueChanged -= this.ScrollBarInfoValueChangedEventHandler;
                    this.scrollBarInfo.Dispose();
                    this.scrollBarInfo = null;
                }

                // The user path is unhooked and released but not disposed; the default path, which
                // this control created, is disposed.
                if (this.path != null)
                {
                    this.path.SubObjectPropChanged -= SubObjectPropChangeHandler;
                    this.path = null;
                }

                if (this.defaultPath != null)
                {
                    this.defaultPath.Dispose();
                    this.defaultPath = null;
                }

                if (this.license != null)
                {
                    this.license.Dispose();
                    this.license = null;
                }

                // The timer is stopped and unhooked before disposal, so no tick can run against a
                // disposed control.
                if (this.animationTimer != null)
                {
                    this.animationTimer.Enabled = false;
                    this.animationTimer.Tick -= TimerTickEventHandler;
                    this.animationTimer.Dispose();
                    this.animationTimer = null;
                }

                this.endAnimationCallback = null;
            }

            #endregion //Cleanup events/references
        }

        /// <summary>
        /// Overrides the function that determines whether a given keystroke is an input key or a regular key.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            // Any key mapped for state 0 counts as input. This lets keys that Windows Forms would
            // use for focus navigation, such as the arrows, reach the key mapping handling.
            if (this.KeyActionMappings.IsKeyMapped(keyData, 0))
                return true;

            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Set the bounds of the Carousel.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // Every bounds change re-initializes the path manager with the new client size. This
            // has no effect until the manager exists.
            base.SetBoundsCore(x, y, width, height, specified);

            this.InitializePathManager();
        }

        #endregion //Internal Properties

        #endregion //Properties

        #region Public and Internal Methods

        private void AnimateToPosition(bool forward, int position, EventHandler endAnimationCallback = null, bool fireAnimationStartingEvent = true)
        {
            // With no visible items nothing starts and AnimationStarting is not raised.
            if (this.VisibleItems.Count == 0)
                return;

            // Snap passes false here when it is called outside an animation start, so it can
            // correct the position without raising AnimationStarting again.
            if (fireAnimationStartingEvent)
            {
                AnimationStartingEventArgs animationStartingEventArgs = new AnimationStartingEventArgs();
                this.RaiseEvent(UltraCarouselEventIds.AnimationStarting, animationStartingEventArgs);

                if (animationStartingEventArgs.Cancel)
                    return;
            }

            ScrollBarInfo scrollBarInfo = this.ScrollBarInfo;

            // A null callback leaves any previously stored callback in place to run when this
            // animation completes.
            if (endAnimationCallback != null)
                this.endAnimationCallback = endAnimationCallback;

            this.animationForward = forward;
            // Outside auto-rotate the target is clamped. For example, with minimum 0, maximum 200
            // and a position of 250, the target is 200, while auto-rotate keeps 250.
            this.animationDestinationPosition = this.isAutoRotate
                ? position
                : Math.Max(Math.Min(position, scrollBarInfo.Maximum), scrollBarInfo.Minimum);
            // Enabling a timer that is already running just retargets it; the next tick reads the
            // new direction and destination.
            this.AnimationTimer.Enabled = true;
        }

        private void BringIntoView(CarouselItem item)
        {
            // An item that is already shown, or no item at all, causes no scroll.
            if (item == null || this.IsItemInView(item))
                return;

            int virtualPosition = item.VirtualPosition;
            int currentPosition = this.ScrollBarInfo.Value;

            // The item is compared with the current scroll value. One behind moves to the first
            // slot and one ahead moves to the last slot, which gives the shortest move along the
            // path.
            if (virtualPosition < currentPosition)
                item.ScrollToItemSlot(0, null);
            else if (virtualPosition > currentPosition)
                item.ScrollToItemSlot(this.Path.ItemSlots - 1, null);
        }

        internal void DirtyControlElement(bool invalidate = true, bool verify = false, bool update = false)
        {
			// The element may not exist yet, and then nothing is dirtied.
			UIElement uiElement = this.UIElement;

            if (uiElement != null)
            {
                uiElement.DirtyChildElements(invalidate);

                if (verify)
                    uiElement.VerifyChildElements();

                // Update paints synchronously instead of waiting for the next paint message, which
                // OnScrollBarInfoValueChanged uses so each animation step shows immediately.
                if (update)
                    this.Update();
            }
        }

        private float FindForeFrontPercentage(CarouselItem item)
        {
            // The forefront is where the opacity or scaling stops reach their highest value.
            // Default tries opacity first and then scale. For example, a path with scaling stops
            // only fails the opacity attempt and takes the scale result.
            ItemRenderingOrder order = this.Path.ItemRenderingOrder;
            float percentage = 0;

            switch (order)
            {
                case ItemRenderingOrder.Default:
                    if (this.TryFindForefrontPercentage(item, ItemRenderingOrder.Opacity, out percentage) ||
                        this.TryFindForefrontPercentage(item, ItemRenderingOrder.Scale, out percentage))
                        return percentage;
                    break;

                case ItemRenderingOrder.Opacity:
                case ItemRenderingOrder.Scale:
                    if (this.TryFindForefrontPercentage(item, order, out percentage))
                        return percentage;
                    break;
            }

            // When no stop gives an answer, snapping paths use the first slot's centre and other
            // paths use 0.
            percentage = 0;

            if (this.Path.SnapToPositionResolved)
                return this.GetItemSlotPercentages()[0];

            return percentage;
        }

        /// <summary>
        /// Returns the carousel item associated with a given percentage along the path.
        /// </summary>
        /// <param name="percentage">A value from 0 to 1  where 0 is the start of the path and 1 is the end.</param>
        /// <param name="findClosestItem">If true, the closest item is returned if no item is found at the specified percentage.</param>
        /// <returns></returns>
        public CarouselItem GetItemAtPercentage(float percentage, bool findClosestItem = false)
        {
            // validate
            if (percentage < 0 || percentage > 1)
                throw new ArgumentOutOfRangeException("percentage", SR.GetString("LE_InvalidPercentage"));

            // Only items currently laid out in the visible range are searched; items that exist
            // but are scrolled away never match.
            List<VisibleItemInfo> items = this.Metrics.ItemsInVisibleRange;

            // find
            VisibleItemInfo visibleItem = null;
            if (findClosestItem)
            {
                // get closest
                float currentPercentDifference = 0;
                foreach (VisibleItemInfo i in items)
                {
                    // The >= means that on a tie the later entry in the list wins.
                    if (null == visibleItem || currentPercentDifference >= Math.Abs(i.Percentage - percentage))
                    {
                        visibleItem = i;
                        currentPercentDifference = Math.Abs(visibleItem.Percentage - (float)percentage);
                    }
                }
            }
            else
            {
                // get exact
                foreach (VisibleItemInfo i in items)
                {
                    // Exact float comparison, so a percentage that comes from another calculation
                    // may miss by rounding and return null.
                    if (i.Percentage == percentage)
                    {
                        visibleItem = i;
                        break;
                    }
                }
            }

            // return
            if (visibleItem != null)
                return this.VisibleItems[visibleItem.VisibleItemIndex];

            // Null when no laid-out item was at the percentage, or when the list was empty.
            return null;
        }

        /// <summary>
        /// Returns the carousel item associated with the item slot specified. 
        /// If no slot is specified or a slot is specified that contains no item, null will be returned.
        /// </summary>
        /// <param name="slotNumber">Valid numbers range from 0 to the value of Path.ItemSlots, minus 1.</param>
        public CarouselItem GetItemFromItemSlot(int slotNumber)
        {
            // The list always has Path.ItemSlots entries, so the range check below is the same as
            // 0 to ItemSlots minus 1.
            List<float> percentages = this.GetItemSlotPercentages();

            if (slotNumber < 0
                || slotNumber >= percentages.Count)
            {
                throw new ArgumentOutOfRangeException("slotNumber", SR.GetString("", this.Path.ItemSlots - 1));
            }

            return this.GetItemAtPercentage(percentages[slotNumber]);
        }

        /// <summary>
        /// Returns a list of all items that are in view.
        /// </summary>
        public List<CarouselItem> GetItemsInView()
        {
            // Built fresh on each call, in the order of the visible range rather than item order.
            List<CarouselItem> items = new List<CarouselItem>();

            List<VisibleItemInfo> visibleItems = this.Metrics.ItemsInVisibleRange;
            int count = this.VisibleItems.Count;

            foreach (VisibleItemInfo visibleItemInfo in visibleItems)
            {
                // Entries whose index falls outside the current visible collection are skipped
                // instead of throwing.
                if (visibleItemInfo.VisibleItemIndex >= 0
                    && visibleItemInfo.VisibleItemIndex < count)
                {
                    items.Add(this.VisibleItems[visibleItemInfo.VisibleItemIndex]);
                }
            }

            return items;
        }

        /// <summary>
        /// Returns the slot number containing the item. Returns -1 if the item is null.
        /// </summary>
        /// <remarks>
        /// The <see cref="PathMargin"/> can cause an item to be between item slots, so this 
        /// does not necessarily mean that the item is visible.
        /// </remarks>
        public int GetItemSlot(CarouselItem item)
        {
            // The lowest slot wins because GetItemSlots walks slots in ascending order.
            List<int> itemList = this.GetItemSlots(item);

            if (itemList.Count > 0)
                return itemList[0];

            return -1;
        }

        /// <summary>
        /// Returns the slot numbers containing the item. 
        /// Multiple slots will be returned when the item or the containing item slot is between slots.
        /// </summary>
        /// <remarks>
        /// The <see cref="PathMargin"/> can cause an item to be between item slots, so this 
        /// does not necessarily mean that the item is visible.
        /// </remarks>
        public List<int> GetItemSlots(CarouselItem item)
        {
            // Empty for a null item, an item with no visible index, or an item sitting between
            // slots.
            List<int> itemSlots = new List<int>();
            List<float> itemPercentages = this.GetPathPercentages(item);

            if (itemPercentages.Count > 0)
            {
                List<float> itemSlotPercentages = this.GetItemSlotPercentages();

                for (int i = 0; i < itemSlotPercentages.Count; i++)
                {
                    float slotPercentage = itemSlotPercentages[i];
                    // A slot counts only when one of the item's percentages equals that slot's
                    // centre exactly. An item drawn twice under wrapping can therefore yield two
                    // slots.
                    if (itemPercentages.FindAll(x => x == slotPercentage).Count > 0)
                        itemSlots.Add(i);
                }
            }

            return itemSlots;
        }

        private List<float> GetItemSlotPercentages()
        {
            // Slots are centred in equal shares of the path. For 4 slots each share is 0.25 and
            // the offset is 0.125, giving 0.125, 0.375, 0.625 and 0.875 after rounding. ItemSlots
            // of 0 or less gives an empty list.
            List<float> percentages = new List<float>();
            int itemSlots = this.Path.ItemSlots;
            float itemSlotPercent = 1f / itemSlots;
            float firstSlotOffset = itemSlotPercent / 2;

            for (int i = 0; i < itemSlots; i++)
                percentages.Add(CarouselUtilities.Round((float)(itemSlotPercent * i + firstSlotOffset)));

            return percentages;
        }

        /// <summary>
        /// Returns the percentage along the path associated with the CarouselItem.
        /// </summary>
        /// <param name="item">The CarouselItem.</param>
        /// <returns>
        /// Returns a value from 0 to 1  where 0 is the start of the path and 1 is the end.
        /// Returns -1 if the item's VisibleIndex is -1.
        /// </returns>
        /// <remarks>
        /// The <see cref="PathMargin"/> can cause an item to be between item slots, so this 
        /// does not necessarily mean that the item is visible.
        /// </remarks>
        public float GetPathPercentage(CarouselItem item)
        {
            // The sorted list puts the lowest percentage first, so this is the earliest point
            // along the path at which the item is drawn.
            List<float> percentages = this.GetPathPercentages(item);

            if (percentages.Count > 0)
                return percentages[0];

            return -1;
        }

        /// <summary>
        /// Returns the percentages along the path associated with the CarouselItem. 
        /// Multiple percentages will be returned when the item is between item slots.
        /// </summary>
        /// <param name="item">The carousel item.</param>
        /// <remarks>
        /// The <see cref="PathMargin"/> can cause an item to be between item slots, so this 
        /// does not necessarily mean that the item is visible.
        /// </remarks>
        public List<float> GetPathPercentages(CarouselItem item)
        {
            // A new list is returned on every call, so callers may change it freely.
            List<float> percentages = new List<float>();

            if (item != null)
            {
                int visibleIndex = item.VisibleIndex;

                // An item with visible index -1 is not in the visible collection and gets an empty
                // list.
                if (visibleIndex != -1)
                {
                    List<VisibleItemInfo> infos = this.GetVisibleItemInfos(item);

                    if (infos.Count > 0)
                    {
                        // One entry per rendering of the item, sorted ascending. Two renderings
                        // under wrapping give two values.
                        percentages = infos.ConvertAll(x => x.Percentage);
                        percentages.Sort();
                    }
                }
            }

            return percentages;
        }

        internal UIElement GetUIElement(object context)
        {
            // Reading UIElement also creates the control element, so the null test on the field
            // that follows only fails when the element cannot be built.
            UltraCarouselUIElement ultraCarouselUIElement = this.UIElement;

            if (null == this.controlElement)
            {
                return null;
            }

            // No context means the caller wants the main element.
            if (null == context)
            {
                return ultraCarouselUIElement;
            }

            Type type = context.GetType();

            if (type.IsSubclassOf(typeof(UltraCarousel)))
            {
                return ultraCarouselUIElement;
            }

            // A CarouselItem context is looked up among the descendant item elements.
            if (type == typeof(CarouselItem))
            {
                return this.controlElement.GetDescendant(typeof(CarouselItemUIElement), context);
            }
            return null;
        }

        internal static CarouselPath GetPredefinedPathOpacityStops(PredefinedPathOpacityStops predefinedPathOpacityStops, CarouselPath path = null)
        {
            // A supplied path has its opacity stops cleared first, even if the value below turns
            // out to be unknown and null is returned.
            if (path == null)
                path = new CarouselPath();
            else
                path.OpacityStops.Clear();

            PathOpacityStopsCollection opacityStops = path.OpacityStops;
            // Stops are pairs of position along the path and opacity. For example, FadeOut goes
            // from full opacity at the start to half at the end, and FadeFromMiddle peaks at the
            // midpoint.
            switch (predefinedPathOpacityStops)
            {
                default:
                    return null;

                case PredefinedPathOpacityStops.None:
                    return path;

                case PredefinedPathOpacityStops.FadeOut:
                    opacityStops.Add(0, 1);
                    opacityStops.Add(1.0f, 0.5f);
                    return path;

                case PredefinedPathOpacityStops.FadeIn:
                    opacityStops.Add(0, 0.5f);
                    opacityStops.Add(1, 1);
                    return path;

                case PredefinedPathOpacityStops.FadeFromMiddle:
                    opacityStops.Add(0, 0.5f);
                    opacityStops.Add(0.5f, 1);
                    opacityStops.Add(1, 0.5f);
                    return path;
            }
        }

        internal static CarouselPath GetPredefinedPathScalingStops(PredefinedPathScalingStops predefinedPathScalingStops, CarouselPath path = null)
        {
            // A supplied path has its scaling stops cleared first, even for an unknown value that
            // returns null.
            if (path == null)
                path = new CarouselPath();
            else
                path.ScalingStops.Clear();

            PathScalingStopsCollection scalingStops = path.ScalingStops;
            // Stops are pairs of position and scale. For example, Shrinking goes from full size at
            // the start to half at the end, and ShrinkFromMiddle is full size only at the
            // midpoint.
            switch (predefinedPathScalingStops)
            {
                default:
                    return null;

                case PredefinedPathScalingStops.None:
                    return path;

                case PredefinedPathScalingStops.Shrinking:
                    scalingStops.Add(0, 1);
                    scalingStops.Add(1.0f, 0.5f);
                    return path;

                case PredefinedPathScalingStops.Growing:
                    scalingStops.Add(0, 0.5f);
                    scalingStops.Add(1.0f, 1);
                    return path;

                case PredefinedPathScalingStops.ShrinkFromMiddle:
                    scalingStops.Add(0, 0.5f);
                    scalingStops.Add(0.5f, 1);
                    scalingStops.Add(1, 0.5f);
                    return path;
            }
        }

        /// <summary>
        /// Returns the specified predefined path.
        /// </summary>
        public static CarouselPath GetPredefinedPath(PredefinedPath predefinedPath)
        {
            // Always builds a new path object, so callers never share an instance with a carousel.
            return UltraCarousel.GetPredefinedPath(predefinedPath, new CarouselPath());
        }

        internal static CarouselPath GetPredefinedPath(PredefinedPath predefinedPath, CarouselPath carouselPath)
        {
            // The data is cleared and the name set before the switch, so an unknown value still
            // leaves the given path emptied and renamed even though null is returned.
            carouselPath.ResetPathData();
            carouselPath.Name = GetPredefinedPathName(predefinedPath);

            switch (predefinedPath)
            {
                default:
                    return null;
                case PredefinedPath.EllipseBottom:
                    // The ellipse fills the unit square and is rotated -90 degrees, while
                    // EllipseTop, EllipseRight and EllipseLeft use the same ellipse with other
                    // rotations.
                    carouselPath.AddEllipse(0, 0, 1, 1);
                    carouselPath.Rotate(-90);
                    break;
                case PredefinedPath.EllipseTop:
                    carouselPath.AddEllipse(0, 0, 1, 1);
                    carouselPath.Rotate(90);
                    break;
                case PredefinedPath.EllipseRight:
                    carouselPath.AddEllipse(0, 0, 1, 1);
                    break;
                case PredefinedPath.EllipseLeft:
                    carouselPath.AddEllipse(0, 0, 1, 1);
                    carouselPath.Rotate(180);
                    break;
                case PredefinedPath.HorizontalLine:
                    // The lines run across or down the unit square at its midpoint.
                    carouselPath.AddLine(0, 0.5f, 1, 0.5f);
                    break;
                case PredefinedPath.VerticalLine:
                    carouselPath.AddLine(0.5f, 0, 0.5f, 1);
                    break;
                case PredefinedPath.LowerLeftU:
                    // Each Bezier starts at the point where the previous one ended, so the
                    // segments form one continuous open path.
                    carouselPath.AddBezier(new PointF(0.1002045f, 0.3940092f), new PointF(0.1002045f, 0.3940092f), new PointF(-0.03885481f, 0.6359447f), new PointF(0.08997954f, 0.813364f));
                    carouselPath.AddBezier(new PointF(0.08997954f, 0.813364f), new PointF(0.2188139f, 0.9907834f), new PointF(0.5527908f, 0.999119f), new PointF(0.6871165f, 0.9677419f));
                    carouselPath.AddBezier(new PointF(0.6871165f, 0.9677419f), new PointF(0.8548056f, 0.9285714f), new PointF(0.9999999f, 0.7695853f), new PointF(0.9999999f, 0.7695853f));
                    break;
                case PredefinedPath.InverseParabola:
                    carouselPath.AddBezier(new PointF(0.02464066f, 1), new PointF(0.02464066f, 1), new PointF(0.1252567f, 0.4324324f), new PointF(0.4907598f, 0.4324324f));
                    carouselPath.AddBezier(new PointF(0.4907598f, 0.4324324f), new PointF(0.8562629f, 0.4324324f), new PointF(1, 0.9864865f), new PointF(1, 0.9864865f));
                    break;
                case PredefinedPath.RightArc:
                    carouselPath.AddBezier(new PointF(0.5737052f, 0.01863354f), new PointF(0.8087649f, 0.01863354f), new PointF(1, 0.2774327f), new PointF(0.9163347f, 0.5445135f));
                    carouselPath.AddBezier(new PointF(0.9163347f, 0.5445135f), new PointF(0.8099374f, 0.8841603f), new PointF(0.5358565f, 1), new PointF(0.1434263f, 1));
                    break;
                case PredefinedPath.Zigzag:
                    // Every segment repeats its end points as control points, so each piece of the
                    // zigzag is a straight run between the listed corners.
                    carouselPath.AddBezier(new PointF(0.0448718f, 0.0625f), new PointF(0.0448718f, 0.0625f), new PointF(1, 0.0625f), new PointF(1, 0.0625f));
                    carouselPath.AddBezier(new PointF(1, 0.0625f), new PointF(1, 0.0625f), new PointF(1, 0.3625f), new PointF(1, 0.3625f));
                    carouselPath.AddBezier(new PointF(1, 0.3625f), new PointF(1, 0.3625f), new PointF(0.04273504f, 0.3625f), new PointF(0.04273504f, 0.3625f));
                    carouselPath.AddBezier(new PointF(0.04273504f, 0.3625f), new PointF(0.04273504f, 0.3625f), new PointF(0.04273504f, 0.7f), new PointF(0.04273504f, 0.7f));
                    carouselPath.AddBezier(new PointF(0.04273504f, 0.7f), new PointF(0.04273504f, 0.7f), new PointF(1, 0.7f), new PointF(1, 0.7f));
                    carouselPath.AddBezier(new PointF(1, 0.7f), new PointF(1, 0.7f), new PointF(1, 1), new PointF(1, 1));
                    carouselPath.AddBezier(new PointF(1, 1), new PointF(1, 1), new PointF(0.03846154f, 1), new PointF(0.03846154f, 1));
                    break;
                case PredefinedPath.Spiral:
                    // A long chain of short Beziers, each starting where the previous one ended,
                    // so the whole spiral is one continuous curve.
                    carouselPath.AddBezier(new PointF(0.546953f, 0.4784393f), new PointF(0.5474302f, 0.4786633f), new PointF(0.5476765f, 0.479268f), new PointF(0.54742f, 0.4798163f));
                    carouselPath.AddBezier(new PointF(0.54742f, 0.4798163f), new PointF(0.5471636f, 0.4803646f), new PointF(0.5464734f, 0.4806488f), new PointF(0.5458487f, 0.4803556f));
                    carouselPath.AddBezier(new PointF(0.5458487f, 0.4803556f), new PointF(0.545224f, 0.4800622f), new PointF(0.5449014f, 0.4792705f), new PointF(0.5452371f, 0.4785526f));
                    carouselPath.AddBezier(new PointF(0.5452371f, 0.4785526f), new PointF(0.5455729f, 0.4778346f), new PointF(0.5464767f, 0.4774625f), new PointF(0.5472947f, 0.4778465f));
                    carouselPath.AddBezier(new PointF(0.5472947f, 0.4778465f), new PointF(0.5481127f, 0.4782305f), new PointF(0.5485352f, 0.4792673f), new PointF(0.5480955f, 0.4802073f));
                    carouselPath.AddBezier(new PointF(0.5480955f, 0.4802073f), new PointF(0.5476558f, 0.4811473f), new PointF(0.5464725f, 0.4816346f), new PointF(0.5454013f, 0.4811318f));
                    carouselPath.AddBezier(new PointF(0.5454013f, 0.4811318f), new PointF(0.5443302f, 0.480629f), new PointF(0.543777f, 0.4792715f), new PointF(0.5443528f, 0.4780406f));
                    carouselPath.AddBezier(new PointF(0.5443528f, 0.4780406f), new PointF(0.5449286f, 0.4768097f), new PointF(0.546478f, 0.4761717f), new PointF(0.5478804f, 0.4768301f));
                    carouselPath.AddBezier(new PointF(0.5478804f, 0.4768301f), new PointF(0.549283f, 0.4774885f), new PointF(0.5500073f, 0.4792659f), new PointF(0.5492533f, 0.4808777f));
                    carouselPath.AddBezier(new PointF(0.5492533f, 0.4808777f), new PointF(0.5484995f, 0.4824894f), new PointF(0.5464707f, 0.4833247f), new PointF(0.5446344f, 0.4824627f));
                    carouselPath.AddBezier(new PointF(0.5446344f, 0.4824627f), new PointF(0.5427979f, 0.4816006f), new PointF(0.5418496f, 0.4792732f), new PointF(0.5428367f, 0.4771629f));
                    carouselPath.AddBezier(new PointF(0.5428367f, 0.4771629f), new PointF(0.5438238f, 0.4750525f), new PointF(0.5464801f, 0.4739586f), new PointF(0.5488847f, 0.4750874f));
                    carouselPath.AddBezier(new PointF(0.5488847f, 0.4750874f), new PointF(0.5512895f, 0.4762161f), new PointF(0.5525311f, 0.4792637f), new PointF(0.5512387f, 0.482027f));
                    carouselPath.AddBezier(new PointF(0.5512387f, 0.482027f), new PointF(0.5499461f, 0.4847902f), new PointF(0.5464678f, 0.4862224f), new PointF(0.5433193f, 0.4847444f));
                    carouselPath.AddBezier(new PointF(0.5433193f, 0.4847444f), new PointF(0.5401709f, 0.4832664f), new PointF(0.538545f, 0.4792762f), new PointF(0.5402374f, 0.475658f));
                    carouselPath.AddBezier(new PointF(0.5402374f, 0.475658f), new PointF(0.5419296f, 0.4720398f), new PointF(0.5464839f, 0.4701643f), new PointF(0.5506067f, 0.4720995f));
                    carouselPath.AddBezier(new PointF(0.5506067f, 0.4720995f), new PointF(0.5547295f, 0.4740348f), new PointF(0.5568585f, 0.4792598f), new PointF(0.5546423f, 0.4839975f));
                    carouselPath.AddBezier(new PointF(0.5546423f, 0.4839975f), new PointF(0.5524262f, 0.488735f), new PointF(0.5464629f, 0.4911904f), new PointF(0.5410649f, 0.4886563f));
                    carouselPath.AddBezier(new PointF(0.5410649f, 0.4886563f), new PointF(0.535667f, 0.4861223f), new PointF(0.5328794f, 0.4792812f), new PointF(0.5357807f, 0.473078f));
                    carouselPath.AddBezier(new PointF(0.5357807f, 0.473078f), new PointF(0.5386822f, 0.4668746f), new PointF(0.5464905f, 0.4636589f), new PointF(0.553559f, 0.4669768f));
                    carouselPath.AddBezier(new PointF(0.553559f, 0.4669768f), new PointF(0.5606278f, 0.4702948f), new PointF(0.5642779f, 0.4792533f), new PointF(0.5604781f, 0.4873759f));
                    carouselPath.AddBezier(new PointF(0.5604781f, 0.4873759f), new PointF(0.5566784f, 0.4954983f), new PointF(0.5464544f, 0.4997078f), new PointF(0.5371997f, 0.495363f));
                    carouselPath.AddBezier(new PointF(0.5371997f, 0.495363f), new PointF(0.5279455f, 0.4910185f), new PointF(0.5231663f, 0.4792898f), new PointF(0.5281402f, 0.4686547f));
                    carouselPath.AddBezier(new PointF(0.5281402f, 0.4686547f), new PointF(0.5331144f, 0.458019f), new PointF(0.5465016f, 0.4525051f), new PointF(0.5586209f, 0.4581935f));
                    carouselPath.AddBezier(new PointF(0.5586209f, 0.4581935f), new PointF(0.5707406f, 0.4638823f), new PointF(0.576999f, 0.4792419f), new PointF(0.5704836f, 0.4931684f));
                    carouselPath.AddBezier(new PointF(0.5704836f, 0.4931684f), new PointF(0.5639688f, 0.5070938f), new PointF(0.5464397f, 0.5143101f), new PointF(0.5305734f, 0.5068609f));
                    carouselPath.AddBezier(new PointF(0.5305734f, 0.5068609f), new PointF(0.514708f, 0.4994122f), new PointF(0.5065145f, 0.4793047f), new PointF(0.5150412f, 0.4610713f));
                    carouselPath.AddBezier(new PointF(0.5150412f, 0.4610713f), new PointF(0.5235688f, 0.4428361f), new PointF(0.5465208f, 0.4333813f), new PointF(0.5673f, 0.4431337f));
                    carouselPath.AddBezier(new PointF(0.5673f, 0.4431337f), new PointF(0.588081f, 0.4528869f), new PointF(0.5988113f, 0.4792226f), new PointF(0.5876389f, 0.5031f));
                    carouselPath.AddBezier(new PointF(0.5876389f, 0.5031f), new PointF(0.576468f, 0.5269743f), new PointF(0.5464147f, 0.539344f), new PointF(0.5192136f, 0.526572f));
                    carouselPath.AddBezier(new PointF(0.5192136f, 0.526572f), new PointF(0.4920156f, 0.5138014f), new PointF(0.4779687f, 0.47933f), new PointF(0.4925845f, 0.4480705f));
                    carouselPath.AddBezier(new PointF(0.4925845f, 0.4480705f), new PointF(0.5072029f, 0.4168055f), new PointF(0.5465537f, 0.400591f), new PointF(0.5821822f, 0.4173104f));
                    carouselPath.AddBezier(new PointF(0.5821822f, 0.4173104f), new PointF(0.6178157f, 0.4340322f), new PointF(0.636214f, 0.4791893f), new PointF(0.6170538f, 0.5201291f));
                    carouselPath.AddBezier(new PointF(0.6170538f, 0.5201291f), new PointF(0.597898f, 0.5610596f), new PointF(0.5463716f, 0.58226f), new PointF(0.4997408f, 0.5603608f));
                    carouselPath.AddBezier(new PointF(0.4997408f, 0.5603608f), new PointF(0.4531186f, 0.5384657f), new PointF(0.4290373f, 0.4793735f), new PointF(0.4540869f, 0.4257832f));
                    carouselPath.AddBezier(new PointF(0.4540869f, 0.4257832f), new PointF(0.479144f, 0.3721769f), new PointF(0.5466101f, 0.3443647f), new PointF(0.6077031f, 0.3730272f));
                    carouselPath.AddBezier(new PointF(0.6077031f, 0.3730272f), new PointF(0.6688108f, 0.4016965f), new PointF(0.700358f, 0.4791322f), new PointF(0.6674924f, 0.5493294f));
                    carouselPath.AddBezier(new PointF(0.6674924f, 0.5493294f), new PointF(0.6346399f, 0.6194989f), new PointF(0.5462979f, 0.6558254f), new PointF(0.4663644f, 0.6182748f));
                    carouselPath.AddBezier(new PointF(0.4663644f, 0.6182748f), new PointF(0.386456f, 0.5807361f), new PointF(0.3451753f, 0.4794481f), new PointF(0.3880957f, 0.3875792f));
                    carouselPath.AddBezier(new PointF(0.3880957f, 0.3875792f), new PointF(0.4310382f, 0.2956629f), new PointF(0.5467066f, 0.2479427f), new PointF(0.6514746f, 0.2970759f));
                    carouselPath.AddBezier(new PointF(0.6514746f, 0.2970759f), new PointF(0.7562857f, 0.3462292f), new PointF(0.8103835f, 0.4790343f), new PointF(0.7539902f, 0.5994052f));
                    carouselPath.AddBezier(new PointF(0.7539902f, 0.5994052f), new PointF(0.6976348f, 0.7196947f), new PointF(0.5461715f, 0.7819133f), new PointF(0.4091688f, 0.7175193f));
                    carouselPath.AddBezier(new PointF(0.4091688f, 0.7175193f), new PointF(0.2722397f, 0.6531599f), new PointF(0.201483f, 0.479576f), new PointF(0.274991f, 0.3220999f));
                    carouselPath.AddBezier(new PointF(0.274991f, 0.3220999f), new PointF(0.348564f, 0.1644846f), new PointF(0.5468724f, 0.08256137f), new PointF(0.7265682f, 0.1667751f));
                    carouselPath.AddBezier(new PointF(0.7265682f, 0.1667751f), new PointF(0.906391f, 0.2510483f), new PointF(0.9991726f, 0.4788664f), new PointF(0.9023517f, 0.6852956f));
                    carouselPath.AddBezier(new PointF(0.9023517f, 0.6852956f), new PointF(0.8056431f, 0.8914858f), new PointF(0.545955f, 0.9979746f), new PointF(0.3111896f, 0.8875306f));
                    carouselPath.AddBezier(new PointF(0.3111896f, 0.8875306f), new PointF(0.07664057f, 0.7771882f), new PointF(-0.04461676f, 0.4797949f), new PointF(0.08118139f, 0.2098984f));
                    carouselPath.AddBezier(new PointF(0.08118139f, 0.2098984f), new PointF(0.09161825f, 0.1875064f), new PointF(0.1015912f, 0.1692795f), new PointF(0.1148034f, 0.1484094f));
                    break;
                case PredefinedPath.Spiral_Lite:
                    // The same chaining as Spiral, using fewer segments.
                    carouselPath.AddBezier(new PointF(0.5964788f, 0.4632616f), new PointF(0.6197721f, 0.4686223f), new PointF(0.6409963f, 0.4845486f), new PointF(0.65025f, 0.5095049f));
                    carouselPath.AddBezier(new PointF(0.65025f, 0.5095049f), new PointF(0.6647296f, 0.5485558f), new PointF(0.6424174f, 0.5972387f), new PointF(0.5910941f, 0.613392f));
                    carouselPath.AddBezier(new PointF(0.5910941f, 0.613392f), new PointF(0.5397696f, 0.6295457f), new PointF(0.4758164f, 0.6048416f), new PointF(0.4546418f, 0.5478306f));
                    carouselPath.AddBezier(new PointF(0.4546418f, 0.5478306f), new PointF(0.43346f, 0.4908004f), new PointF(0.4660225f, 0.4196688f), new PointF(0.5410037f, 0.3960738f));
                    carouselPath.AddBezier(new PointF(0.5410037f, 0.3960738f), new PointF(0.6159821f, 0.3724798f), new PointF(0.7093635f, 0.4086064f), new PointF(0.7402158f, 0.4918779f));
                    carouselPath.AddBezier(new PointF(0.7402158f, 0.4918779f), new PointF(0.7710531f, 0.5751082f), new PointF(0.7234833f, 0.6788446f), new PointF(0.6141153f, 0.7132696f));
                    carouselPath.AddBezier(new PointF(0.6141153f, 0.7132696f), new PointF(0.5047415f, 0.7476963f), new PointF(0.3684248f, 0.6950761f), new PointF(0.3232469f, 0.573575f));
                    carouselPath.AddBezier(new PointF(0.3232469f, 0.573575f), new PointF(0.2780363f, 0.4519861f), new PointF(0.3474274f, 0.3002837f), new PointF(0.5073282f, 0.2499725f));
                    carouselPath.AddBezier(new PointF(0.5073282f, 0.2499725f), new PointF(0.6672164f, 0.1996653f), new PointF(0.8662823f, 0.2767571f), new PointF(0.9319581f, 0.4543096f));
                    carouselPath.AddBezier(new PointF(0.9319581f, 0.4543096f), new PointF(0.9975647f, 0.6316754f), new PointF(0.8961236f, 0.8526351f), new PointF(0.6631441f, 0.9259815f));
                    carouselPath.AddBezier(new PointF(0.6631441f, 0.9259815f), new PointF(0.4301378f, 0.9993361f), new PointF(0.1395934f, 0.8873491f), new PointF(0.04310095f, 0.6284642f));
                    carouselPath.AddBezier(new PointF(0.04310095f, 0.6284642f), new PointF(-0.04775368f, 0.3847054f), new PointF(0.03631082f, 0.1736064f), new PointF(0.2625231f, 0.02100081f));
                    break;
                case PredefinedPath.Heart:
                    // Four chained Beziers, each starting where the previous one ended.
                    carouselPath.AddBezier(new PointF(0.06286837f, 0.4353183f), new PointF(0.06286837f, 0.4353183f), new PointF(0.4459725f, -0.201232f), new PointF(0.6326129f, 0.164271f));
                    carouselPath.AddBezier(new PointF(0.6326129f, 0.164271f), new PointF(0.8192534f, 0.5297741f), new PointF(1, 1), new PointF(0.6581532f, 0.9876797f));
                    carouselPath.AddBezier(new PointF(0.6581532f, 0.9876797f), new PointF(0.3163065f, 0.9753593f), new PointF(0.151277f, 0.5893224f), new PointF(0.2730845f, 0.4517454f));
                    carouselPath.AddBezier(new PointF(0.2730845f, 0.4517454f), new PointF(0.3948919f, 0.3141684f), new PointF(0.4518664f, 0.2710472f), new PointF(0.4518664f, 0.2710472f));
                    break;
            }

            return carouselPath;
        }

        private static string GetPredefinedPathName(PredefinedPath predefinedPath)
        {
            // The resource key is built from the enum name; for example, Heart looks up
            // PredefinedPath_Heart.
            return SR.GetString(string.Format("PredefinedPath_{0}", predefinedPath));
        }

        private VisibleItemInfo GetVisibleItemInfo(CarouselItem item)
        {
            // An item can appear more than once in the visible range when items wrap.
            List<VisibleItemInfo> infos = this.GetVisibleItemInfos(item);
            int count = infos.Count;

            // walk around for wrapping
            if (count == 1)
                return infos[0];

            // find
            if (count > 0)
                return infos.Find(x => x.ActualPosition == item.VirtualPosition);

            return null;
        }

        private List<VisibleItemInfo> GetVisibleItemInfos(CarouselItem item)
        {
            // A null item gives an empty list rather than throwing.
            if (null == item)
                return new List<VisibleItemInfo>();

            int itemIndex = item.VisibleIndex;
            // Matches on the item's visible index, so every rendering of a wrapped item is
            // returned.
            return this.Metrics.ItemsInVisibleRange.FindAll(x => x.VisibleItemIndex == itemIndex);
        }

        private void InitializePathManager()
        {
            // Does nothing until the manager exists; the PathManager getter supplies the same
            // inputs when it first builds it.
            if (pathManager != null)
                this.pathManager.Initialize(this.PathResolved, this.ClientRectangle.Size, this.Metrics.PathMarginResolved);
        }

        private bool IsItemInView(CarouselItem item)
        {
            if (null == item)
                return false;

            // True when any rendering of the item falls in the visible range.
            return this.Metrics.ItemsInVisibleRange.Find(x => x.VisibleItemIndex == item.VisibleIndex) != null;
        }

        private void MoveActiveItem(bool forward, Units units, UIActionNotification.UIAction uiAction, CarouselItem activeItem = null)
        {
            // Without a starting item, the active item is used, and failing that, the item nearest
            // the forefront becomes the starting point.
            if (null == activeItem)
            {
                activeItem = this.ActiveItem;

                if (null == activeItem)
                {
                    activeItem = this.GetItemAtPercentage(this.FindForeFrontPercentage(null), true);
                }
            }

            // validate input
            if (null == activeItem && units != Units.RangeBound)
                return;

            VisibleItemsCollection visibleItems = this.VisibleItems;
            int visibleItemCount = visibleItems.Count;

            // Page moves by ItemSlots items. For example, with 10 items and the active index at 9,
            // Item forward gives 10, which wraps to 0 or, without wrapping, stays at 9. Page
            // backward from 1 with 5 slots gives -4, which wraps to 6 or stops at 0.
            switch (units)
            {
                case Units.RangeBound:
                    // go to first or last visible item

                    CarouselItem itemToActivate = forward ? visibleItems.Last : visibleItems.First;

                    // If the bound item cannot be activated because it is disabled or its
                    // activation was cancelled, the search moves one item back toward the middle
                    // from that bound.
                    if (!this.SetActiveItem(itemToActivate, true, uiAction))
                        this.MoveActiveItem(!forward, Units.Item, uiAction, itemToActivate);
                    break;

                case Units.Item:
                case Units.Page:
                    // move single or multiple items

                    int activeItemIndex = activeItem.VisibleIndex;
                    CarouselPath path = this.Path;
                    int itemsToMove = units == Units.Page ? path.ItemSlots : 1;
                    int desiredTargetItemIndex = activeItemIndex + (forward ? 1 : -1) * itemsToMove;

                    if (desiredTargetItemIndex < 0)
                        
                        // if the target item index is less than 0 then either start at the beginning or loop around to the end
                        desiredTargetItemIndex = Math.Max(path.IsItemWrapping ? visibleItemCount + desiredTargetItemIndex : 0, 0);
                    else if (desiredTargetItemIndex >= visibleItemCount)
                        
                        // if the target item index is gt the last index then either start at the beginning or point at the end
                        desiredTargetItemIndex = Math.Min(path.IsItemWrapping ? desiredTargetItemIndex - visibleItemCount : visibleItemCount - 1, visibleItemCount - 1);

                    // A refused target makes the search continue one item further in the same
                    // direction, starting from that target.
                    if (!this.SetActiveItem(visibleItems[desiredTargetItemIndex], true, uiAction))
                        this.MoveActiveItem(forward, Units.Item, uiAction, visibleItems[desiredTargetItemIndex]);
                    break;

                default:
                    return;
            }
        }

        internal void NotifySelectionChanged()
        {
            // Reports selection changes through the normal property-change path under the
            // SelectedItems id.
            this.NotifyPropChange(PropertyIds.SelectedItems);
        }

        private void OnAnimationEnded()
        {
            // Guards against running twice, for example when StopScrolling arrives after the timer
            // has already stopped.
            if (!this.IsAnimating)
                return;

            this.animationTimer.Enabled = false;

            // round off the scroll to snap to an item

            // since not all items are rendered will wrapping there is the possibility that an item(s)
            // could have a positive offset that will trigger rendering of more items that overwrite other items
            // so we need to detect this condition and back up the scroll to make all of the items appear better
            //
            if (this.VisibleItems.Count < this.Path.ItemSlots &&
                 this.path.ItemWrapping == ItemWrappingMode.Standard)
            {
                // With fewer items than slots under standard wrapping, a position past the first
                // range is moved back by one range length. For example, with minimum 0, range 40
                // and position 55, the value becomes 15.
                ScrollBarInfo scrollBarInfo = this.ScrollBarInfo;
                int scrollBarPos = this.ScrollBarInfo.Value;
                int minimum = scrollBarInfo.Minimum;
                int noWrappingRangeLength = this.Metrics.VisibleRangeLength;
                if (scrollBarPos > minimum + noWrappingRangeLength)
                {
                    scrollBarInfo.Value = scrollBarPos - noWrappingRangeLength;
                }
            }

            // Snap returns false when it started a correcting animation. Completion is then
            // postponed to the end of that animation, so AnimationCompleted is raised only once.
            bool animationCompleteCancelled = false;

            // call snap routine since it might start another animation
            if (this.Path.SnapToPositionResolved)
                animationCompleteCancelled = !this.Snap(false);

            // The flag is cleared before BringIntoView, so at most one extra scroll is started per
            // request.
            if (this.forceActiveItemIntoView)
            {
                this.forceActiveItemIntoView = false;
                CarouselItem currentActiveItem = this.ActiveItem;

                if (null != currentActiveItem &&
                    !this.IsItemInView(currentActiveItem))
                {
                    this.BringIntoView(currentActiveItem);
                    animationCompleteCancelled = true;
                    this.forceActiveItemIntoView = false;
                }
            }

            // The callback runs after the event and is cleared, so it fires exactly once per
            // completed animation.
            if (!animationCompleteCancelled)
            {
                AnimationCompletedEventArgs animationCompletedEventArgs = new AnimationCompletedEventArgs();
                this.RaiseEvent(UltraCarouselEventIds.AnimationCompleted, animationCompletedEventArgs);

                if (null != this.endAnimationCallback)
                {
                    this.endAnimationCallback(this, EventArgs.Empty);
                    this.endAnimationCallback = null;
                }
            }

            // Marks the child elements dirty even when completion was postponed, so the final step
            // is drawn.
            this.SafeDirtyChildElements();
        }

        internal void OnApplicationStyleChanged()
        {
            // Only marks the elements dirty and invalidates; style values are recomputed when they
            // are next read.
            this.DirtyControlElement(true, false, false);
        }

        #region OnMouseWheel

        /// <summary>
        /// Handles mouse wheel events in the Carousel.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // The magnitude is the number of whole wheel notches times the animation frames per
            // item. For example, a delta of 120 with 10 frames gives 10, a delta of -240 gives
            // -20, and a partial notch of 60 gives 0 through integer division.
            base.OnMouseWheel(e);

            // how many positions to move
            int desiredScrollMagnitude = e.Delta / SystemInformation.MouseWheelScrollDelta * this.Metrics.AnimationFramesResolved;

            // directions to move
            bool forward = e.Delta > 0;
            // A turn in the same direction as a running animation just pushes its destination
            // further; a new direction or an idle timer starts a fresh scroll.
            if (this.invertScrolling)
                forward = !forward;

            // if the direction is different from the current animation direction then start a new animation, otherwise just 
            // adjust the current animation destination position
            if (this.animationTimer == null || !this.animationTimer.Enabled || this.animationForward != forward)
                this.PerformScroll(forward, Math.Abs(desiredScrollMagnitude));
            else
                this.animationDestinationPosition = this.CalculateScrollPosition(forward ? Math.Abs(desiredScrollMagnitude) : -Math.Abs(desiredScrollMagnitude), this.animationDestinationPosition);
        }

        #endregion //OnMouseWheel

        private void OnPathDataChanged()
        {
            // Clears cached scroll and path data and then re-initializes the manager, so the next
            // layout uses the new geometry.
            if (this.metrics != null)
                this.metrics.DirtyScrollbarValue();

            if (this.pathManager != null)
                this.pathManager.DirtyPathCache();

            this.InitializePathManager();
        }

        #region OnPropertyChanged

        /// <summary>
        /// Called when a notfiable change has been made that requires refreshing the control.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            bool performCalculations = true;

            #region Preprocess Changes

            // Checked first, so a suppressed change skips every cache update and the base
            // notification.
            if (this.preventPropChangeNotification)
                return;

            // Metrics sees the change before anything else, so the later steps read fresh metrics.
            if (this.metrics != null)
                this.metrics.ProcessPropChange(e.ChangeInfo);

            // Looks for the item collection change that triggered this notification. Adds,
            // removals and clears mark the selected and visible items dirty so they are verified
            // on their next read.
            PropChangeInfo triggerPci = e.ChangeInfo.FindTrigger(items);
            if (triggerPci != null)
            {
                switch ((PropertyIds)triggerPci.PropId)
                {
                    case PropertyIds.ItemAdded:
                    case PropertyIds.ItemRemoved:
                    case PropertyIds.ItemsCollectionCleared:
                        this.SafeDirtySelectedItems();
                        this.SafeDirtyVisibleItems();
                        break;
                }
            }

            // Only this control's own ids are handled here; ids of other enum types pass through
            // to the base.
            if (e.ChangeInfo.PropId is PropertyIds)
            {
                switch ((PropertyIds)e.ChangeInfo.PropId)
                {
                    case PropertyIds.ImageTransparentColor:
                    case PropertyIds.ShowPath:
                    case PropertyIds.PathColor:
                    case PropertyIds.PathThickness:
                        // These properties feed cached style values, which must be dropped so the
                        // resolved getters recompute.
                        StyleUtils.DirtyCachedPropertyVals(this);
                        break;
                    case PropertyIds.ItemSize:
                        // Only while PathMargin is at its default does an item size change
                        // re-initialize the path manager.
                        if (this.Path.PathMargin == Constants.Default_PathMargin)
                            this.InitializePathManager();
                        break;
                }
            }
            #endregion //Preprocess Changes

            #region Calculations

            if (performCalculations)
            {
                // performCalculations is never cleared in this method, so every change that gets
                // past the early return marks the child elements dirty.
                this.SafeDirtyChildElements();
            }

            #endregion //Calculations

            #region PropertyChange Event

            // The base call comes last, so listeners see the control after its caches have been
            // updated.
            base.OnPropertyChanged(e);

            #endregion //PropertyChange Event
        }

        #endregion //OnPropertyChanged

        private void OnSubObjectPropChanged(PropChangeInfo pci)
        {
            // Ignored during initialization; EndInit and the load helpers dirty everything once at
            // the end instead.
            if (this.IsInitializing)
            {
                return;
            }

            object source = pci != null ? pci.Source : null;

            #region Preprocess Changes

            // The sender is mapped to a top-level property id. Anything unmatched, including the
            // scroll bar, stays None.
            PropertyIds propId = PropertyIds.None;

            if (source == this.items)
                propId = PropertyIds.Items;
            else if (source == this.appearances)
                propId = PropertyIds.Appearances;
            else if (source == this.itemSettings)
                propId = PropertyIds.ItemSettings;
            else if (source == this.path)
                propId = PropertyIds.Path;
            else if (this.appearanceHolder != null &&
                        this.appearanceHolder.HasAppearance &&
                        source == this.appearanceHolder.RootAppearance)
                propId = PropertyIds.Appearance;
            else if (this.HasScrollButtonAppearance &&
                source == scrollButtonAppearanceHolder.RootAppearance)
                propId = PropertyIds.ScrollButtonAppearance;
            else if (this.HasScrollButtonHotTrackedAppearance &&
                source == this.scrollButtonHotTrackedAppearanceHolder.RootAppearance)
                propId = PropertyIds.ScrollButtonHotTrackedAppearance;
            else if (this.HasScrollButtonPressedAppearance &&
                source == this.scrollButtonPressedAppearanceHolder.RootAppearance)
                propId = PropertyIds.ScrollButtonPressedAppearance;

            // Changes coming from the control itself or from the scroll bar skip verification.
            if (source != this && source != this.scrollBarInfo)
                CarouselUtilities.VerifyPropChange(this, propId, pci);

            if (this.metrics != null)
                this.metrics.ProcessPropChange(pci);

            // Path changes are split by the inner property, so only the cache the change affects
            // is dropped.
            if (propId == PropertyIds.Path)
            {
                switch ((PropertyIds)pci.PropId)
                {
                    case PropertyIds.DataMember:
                    case PropertyIds.DataSource:
                    case PropertyIds.SynchronizeCurrencyManager:
                    case PropertyIds.ItemRenderingOrder:
                        // do nothing
                        break;
                    case PropertyIds.ItemWrapping:

                        if (this.metrics != null)
                            this.metrics.DirtyVirtualPath();

                        break;
                    // Slot and frame counts change the scroll geometry, which matters only once a
                    // path manager exists.
                    case PropertyIds.ItemSlots:
                    case PropertyIds.AnimationFrames:

                        if (this.pathManager != null)
                            this.OnPathDataChanged();

                        break;
                    case PropertyIds.SnapToPosition:

                        // Turning snapping on immediately aligns the current position.
                        if (this.path.SnapToPositionResolved)
                            this.Snap(true);
                        break;
                    case PropertyIds.OpacityStops:

                        if (this.pathManager != null)
                            this.pathManager.DirtyAlphaCache();

                        break;
                    case PropertyIds.ScalingStops:

                        if (this.pathManager != null)
                            this.pathManager.DirtyScaleCache();

                        break;
                    case PropertyIds.PathMargin:
                        this.InitializePathManager();
                        break;
                    case PropertyIds.PathData:
                        // New geometry makes both the path caches and the list of items in the
                        // visible range out of date.
                        this.OnPathDataChanged();

                        if (this.metrics != null)
                            this.metrics.DirtyItemsInVisibleRange();
                        break;
                }
            }

            #endregion //Preprocess Changes

            #region Calculations and PropertyChange Event

            // Redraw is requested for every sub-object change that reaches this point, including
            // scroll bar changes.
            this.SafeDirtyChildElements();

            // Scroll bar changes stop here and are not reported as property changes.
            if (source is ScrollBarInfo)
                return;

            this.NotifyPropChange((PropertyIds)propId, pci);

            #endregion //Calculations and PropertyChange Event
        }

        private void OnScrollBarInfoValueChanged(object sender, EventArgs e)
        {
            // Reading the property also creates the scroll bar, which could be the sender only if
            // it already exists.
            ScrollBarInfo scrollBarInfo = this.ScrollBarInfo;
            if(sender == scrollBarInfo)
            {
                // Each scroll step changes which items are in the visible range, so that list is
                // rebuilt and the control is repainted synchronously.
                this.Metrics.DirtyItemsInVisibleRange();
                this.DirtyControlElement(true, true, true);
            }
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            // Ticks from any other timer are ignored.
            if (sender == this.animationTimer)
            {
                ScrollBarInfo scrollBarInfo = this.ScrollBarInfo;
                int currentScrollPosition = scrollBarInfo.Value;

                // The forced step skips the arrival check once, so an item scroll with wrapping
                // moves even when the destination equals the current value.
                if (this.forceScroll)
                {
                    this.forceScroll = false;
                }
                else if (currentScrollPosition == animationDestinationPosition)
                {
                    this.OnAnimationEnded();

                    if (null != this.endScrollCallback)
                    {
                        this.endScrollCallback(this, EventArgs.Empty);
                        this.endScrollCallback = null;
                    }

                    return;
                }

                // One unit per tick through CalculateScrollPosition, so each step wraps or clamps
                // under the same rules as the destination.
                if (this.animationForward)
                    scrollBarInfo.Value = this.CalculateScrollPosition(1);
                else
                    scrollBarInfo.Value = this.CalculateScrollPosition(-1);
            }
        }

        #region PerformScroll

        /// <summary>
        /// Raises the desired carousel action.
        /// </summary>
        /// <param name="action">The caorusel action to perform.</param>
        public bool PerformAction(UltraCarouselAction action)
        {
            // A public call carries no UI action, so activation events report UIAction.None.
            return this.PerformAction(action, UIActionNotification.UIAction.None);
        }

        internal bool PerformKeyAction(UltraCarouselAction action, bool shift, bool control)
        {
            // Keyboard actions carry the modifier state, which only ClickActiveItem uses for
            // extended selection.
            return this.PerformAction(action, UIActionNotification.UIAction.Keyboard, shift, control);
        }

        internal bool PerformAction(UltraCarouselAction action, UIActionNotification.UIAction uiAction, bool shift = false, bool control = false)
        {
            // Most branches set this; branches that find nothing to do leave it false.
            bool actionPerformed = false;
            Metrics metrics = this.Metrics;
            CarouselPath carouselPath = this.Path;

            switch (action)
            {
                case UltraCarouselAction.ScrollForwardItem:
                case UltraCarouselAction.ScrollBackwardItem:
                    // Manual scrolls end auto-rotation, so the target is clamped again in
                    // AnimateToPosition.
                    this.isAutoRotate = false;

                    // The scroll bar value is clamped to the max value in CalculateScrollPosition before the 
                    // animation forces the items back into place. When wrapping is on, allow the items to be 
                    // forced back into place.
                    this.forceScroll = carouselPath.IsItemWrapping;

                    // One item is AnimationFramesResolved scroll units.
                    actionPerformed = this.PerformScroll(action == UltraCarouselAction.ScrollForwardItem, metrics.AnimationFramesResolved);
                    break;
                case UltraCarouselAction.ScrollForwardPage:
                case UltraCarouselAction.ScrollBackwardPage:
                    this.isAutoRotate = false;

                    // The scroll bar value is clamped to the max value in CalculateScrollPosition before the 
                    // animation forces the items back into place. When wrapping is on, allow the items to be 
                    // forced back into place.
                    this.forceScroll = carouselPath.IsItemWrapping;

                    // One page is the visible range length.
                    actionPerformed = this.PerformScroll(action == UltraCarouselAction.ScrollForwardPage, metrics.VisibleRangeLength);
                    break;
                case UltraCarouselAction.ScrollToBeginning:
                    CarouselItem firstItem = this.VisibleItems.First;
                    int slots = this.Path.ItemSlots;

                    if (firstItem == null)
                        return false;

                    // With wrapping the first item goes to slot 0; without wrapping it goes to the
                    // last slot, the opposite end. For example, with 5 slots that is slot 4.
                    int desiredSlot = this.Path.IsItemWrapping ? 0 : slots - 1;
                    this.ScrollItemToItemSlot(firstItem, desiredSlot);
                    actionPerformed = true;
                    break;
                case UltraCarouselAction.ScrollToEnd:
                    CarouselItem lastItem = this.VisibleItems.Last;
                    int slots3 = this.Path.ItemSlots;

                    if (lastItem == null)
                        return false;

                    // The mirror of ScrollToBeginning: with wrapping the last item goes to the
                    // last slot, and otherwise it goes to slot 0.
                    int desiredSlot3 = this.Path.IsItemWrapping ? slots3 - 1 : 0;
                    this.ScrollItemToItemSlot(lastItem, desiredSlot3);
                    actionPerformed = true;
                    break;
                case UltraCarouselAction.AutoRotateForward:
                case UltraCarouselAction.AutoRotateBackward:
                    bool forward = action == UltraCarouselAction.AutoRotateForward;

                    // Auto-rotation needs wrapping. Without it, the action falls back to a single
                    // item scroll in the same direction.
                    if (this.Path.IsItemWrapping)
                    {
                        this.isAutoRotate = true;
                        // The target is the end or start of the virtual path and is left
                        // unclamped, because isAutoRotate was set just before.
                        this.AnimateToPosition(forward, (forward ? metrics.VirtualPathLength : 0));
                        actionPerformed = true;
                        break;
                    }

                    actionPerformed = this.PerformAction(forward ? UltraCarouselAction.ScrollForwardItem : UltraCarouselAction.ScrollBackwardItem,
                        uiAction, shift, control);
                    break;
                case UltraCarouselAction.StopScrolling:
                    // Ends the animation through the normal completion path, so snapping, the
                    // forced into-view scroll and AnimationCompleted can all run.
                    this.OnAnimationEnded();
                    actionPerformed = true;
                    break;
                case UltraCarouselAction.ClickActiveItem:

                    // Clicking does nothing when there is no active item.
                    CarouselItem activeItem = this.ActiveItem;
                    if (activeItem == null)
                        break;

                    switch (this.SelectionTypeResolved)
                    {
                        case SelectionType.None:
                            
                            // Without selection, the keyboard click goes through the same path as
                            // a mouse click, including the optional scroll to the forefront.
                            RaiseItemClick(activeItem, uiAction);
                            actionPerformed = true;
                            break;

                        case SelectionType.Single:

                            if (!SelectionManager.CanSelectItem(activeItem))
                                return false;

                            // The result of SelectItem is negated, so the action counts as
                            // performed when SelectItem returns false.
                            return this.SelectionManager.SelectItem(activeItem, true, true) == false;

                        case SelectionType.Extended:
                            
                            if (!SelectionManager.CanSelectItem(activeItem))
                                return false;

                            // Extended selection: Shift selects a range from the pivot; otherwise
                            // the item is toggled, and Control keeps the rest of the selection
                            // because !control is passed as the clear flag.
                            bool wasSelected = activeItem.IsSelected;
                            if (shift)
                                actionPerformed = this.SelectionManager.SelectRange(activeItem, true, false, true) == false;
                            else
                            {
                                if (wasSelected)
                                    actionPerformed = this.SelectionManager.DeselectItem(activeItem, !control) == false;
                                else
                                {
                                    actionPerformed = this.SelectionManager.SelectItem(activeItem, !control, true) == false;

                                    // A successful single selection becomes the pivot for later
                                    // Shift ranges.
                                    if (actionPerformed)
                                        this.SelectionManager.PivotItem = activeItem;
                                }
                            }
                            return actionPerformed;
                    }

                    break;
                case UltraCarouselAction.ActivateFirstVisibleItem:
                case UltraCarouselAction.ActivateLastVisibleItem:
                    {
                        List<VisibleItemInfo> visibleItemsInfos = metrics.ItemsInVisibleRange;
                        int visibleItemsCount = visibleItemsInfos.Count;

                        if (visibleItemsCount > 0)
                        {
                            // Takes the first or last entry of the laid-out visible range, not of
                            // the whole item collection.
                            VisibleItemInfo visibleItemInfo = visibleItemsInfos[action == UltraCarouselAction.ActivateFirstVisibleItem ? 0 : visibleItemsCount - 1];
                            actionPerformed = this.SetActiveItem(this.VisibleItems[visibleItemInfo.VisibleItemIndex], fireEvents: true, action: uiAction);
                        }
                    }
                    break;
                case UltraCarouselAction.ActivateFirstItem:
                case UltraCarouselAction.ActivateLastItem:
                case UltraCarouselAction.ActivateNextItem:
                case UltraCarouselAction.ActivatePreviousItem:
                case UltraCarouselAction.ScrollForwardPageActivateItem:
                case UltraCarouselAction.ScrollBackwardPageActivateItem:

                    // Each activation action also names a follow-up scroll that runs only if the
                    // newly active item ends up out of view.
                    bool forwardDirection = true;
                    Units units = Units.Item;
                    UltraCarouselAction actionToPerformAfter = UltraCarouselAction.ActivateNextItem;
                    switch (action)
                    {
                        case UltraCarouselAction.ActivatePreviousItem:
                            forwardDirection = false;
                            actionToPerformAfter = UltraCarouselAction.ScrollBackwardItem;
                            break;
                        case UltraCarouselAction.ActivateNextItem:
                            actionToPerformAfter = UltraCarouselAction.ScrollForwardItem;
                            break;
                        case UltraCarouselAction.ScrollBackwardPageActivateItem:
                            forwardDirection = false;
                            units = Units.Page;
                            actionToPerformAfter = UltraCarouselAction.ScrollBackwardPage;
                            break;
                        case UltraCarouselAction.ScrollForwardPageActivateItem:
                            units = Units.Page;
                            actionToPerformAfter = UltraCarouselAction.ScrollForwardPage;
                            break;
                        case UltraCarouselAction.ActivateFirstItem:
                            forwardDirection = false;
                            units = Units.RangeBound;
                            actionToPerformAfter = UltraCarouselAction.ScrollToBeginning;
                            break;
                        case UltraCarouselAction.ActivateLastItem:
                            units = Units.RangeBound;
                            actionToPerformAfter = UltraCarouselAction.ScrollToEnd;
                            break;
                    }

                    // MoveActiveItem may skip items that cannot be activated, so the active item
                    // is read back afterwards.
                    this.MoveActiveItem(forwardDirection, units, uiAction);
                    CarouselItem currentActiveItem = this.ActiveItem;

                    if (null != currentActiveItem &&
                        !this.IsItemInView(currentActiveItem))
                    {
                        // The flag is set before the follow-up scroll, so OnAnimationEnded checks
                        // once more and pulls the item into view if the scroll was not enough.
                        this.forceActiveItemIntoView = true;
                        this.PerformAction(actionToPerformAfter, uiAction, false, false);
                    }

                    break;
            }
            return actionPerformed;
        }

        private bool PerformScroll(bool forward, int positionsToMove)
        {
            // Always reports true, even when AnimateToPosition returned early because there were
            // no items or the start was cancelled.
            this.AnimateToPosition(forward, CalculateScrollPosition(forward ? positionsToMove : -positionsToMove));
            return true;
        }

        #endregion //PerformScroll

        /// <summary>
        /// Reset the different setting categories back to their default values.
        /// </summary>
        internal void Reset(PropertyCategories propertyCategories)
        {
            // Style covers every plain property plus the item settings and appearances; each reset
            // goes through its setter and so raises its own notification.
            if ((propertyCategories & PropertyCategories.Style) != 0)
            {
                if (this.itemSettings != null)
                {
                    this.itemSettings.Reset();
                }

                ResetImageTransparentColor();
                ResetAppearances();
                ResetAppearance();
                ResetAutoScrollItem();
                ResetInvertScrolling();
                ResetUseHotTrackingTransitions();
                ResetUseHotTracking();
                ResetUseActiveAppearance();
                ResetGesturesEnabled();
                ResetItemSize();
                ResetScrollButtons();
                ResetScrollButtonsAlignment();
                ResetScrollingOrientation();
                this.ResetScrollButtonSize();
                this.ResetShowPath();
                this.ResetPathColor();
                this.ResetPathThickness();
                this.ResetSelectionType();
            }

            if ((propertyCategories & PropertyCategories.Data) != 0)
            {
                // A bound item collection is never cleared, because its contents come from the
                // data source.
                bool collectionIsBound = this.items != null && this.items.IsBound;

                if (!collectionIsBound && this.items != null)
                    this.ResetItems();
            }

            if ((propertyCategories & (PropertyCategories.Path |
                                        PropertyCategories.AnimationSettings |
                                        PropertyCategories.LayoutSettings |
                                        PropertyCategories.OpacityAttributes |
                                        PropertyCategories.ScalingAttributes)) != 0)
            {
                // Every path-related category is handled by the path object, which receives the
                // full category set and picks its own part.
                this.ResetPath(propertyCategories);
            }
        }

        /// <summary>
        /// Reset the PropertyDescriptorManager.
        /// </summary>
        internal void ResetPropertyDescriptorManager()
        {
            if (propertyDescriptorManager != null)
            {
                // The manager is disposed and dropped, so the next use of the property builds a
                // new one.
                this.propertyDescriptorManager.Dispose();
                this.propertyDescriptorManager = null;
            }
        }

        /// <summary>
        /// Resolves appearance for the carousel.
        /// </summary>
        /// <param name="appearance">Appearance whose properties will be resolved</param>
        /// <param name="requestedProps">Specifies properties whose value need to be resolved.</param>
        /// <param name="state">Determines what part of UIElement is currently being used.</param>
        internal void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, States state)
        {
            // Appearance - logic should be 
            // 1. check the style first
            // 2. check the control info
            // 3. check the style again if the role was not found the first time
            StyleUtils.Role role = StyleUtils.Role.Carousel;
            // Style data may be merged before and after the control's own appearance, as the
            // resolution order says; values already set are kept at each later step.
            RoleState roleState = RoleState.Normal;
            UIRole uiRole = StyleUtils.GetRole(this, role);
            ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(this);

            if (uiRole != null && resolutionOrder.UseStyleBefore)
                uiRole.ResolveAppearance(ref appearance, ref requestedProps, roleState);

            // Control appearance is merged only when one was actually set, so the holder is not
            // created just to be read.
            if (resolutionOrder.UseControlInfo && this.HasAppearance)
                this.Appearance.MergeData(ref appearance, ref requestedProps);

            if (uiRole != null && resolutionOrder.UseStyleAfter)
                uiRole.ResolveAppearance(ref appearance, ref requestedProps, roleState);

            // Anything still unresolved falls back to the built-in colors.
            this.ResolveDefaultAppearance(ref appearance, ref requestedProps, state);
        }

        private void ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, States state)
        {
            // Each default applies only when the property was requested and is still unset; its
            // flag is then cleared, so callers see it as resolved.
            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
                (requestedProps & AppearancePropFlags.BackColor) != 0)
            {
                appearance.BackColor = Color.FromArgb(0,25,64); // dark blue
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) &&
                (requestedProps & AppearancePropFlags.BorderColor) != 0)
            {
                appearance.BorderColor = Color.FromArgb(0, 25, 64); // dark blue
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }
        }

        internal void SafeDirtyChildElements(bool invalidate = true)
        {
            // Safe because the element may not exist yet, for example during construction.
            if (this.UIElement != null)
                this.UIElement.DirtyChildElements(invalidate);
        }

        private void SafeDirtySelectedItems()
        {
            // Only marks the collection dirty; the next read of SelectedItems verifies it.
            if (this.selectedItems != null)
                this.selectedItems.IsDirty = true;
        }

        internal void SafeDirtyVirtualPath()
        {
            // Tolerates metrics that were never built.
            if (this.metrics != null)
                this.metrics.DirtyVirtualPath();
        }

        internal void SafeDirtyVisibleItems()
        {
            // Only marks the collection dirty; the next read of VisibleItems re-verifies it.
            if (this.visibleItems != null)
                this.visibleItems.IsDirty = true;
        }

        /// <summary>
        /// Scrolls an item to the item slot at the percentage closest to 0.5 along the path.
        /// </summary>
        /// <remarks>
        /// The <see cref="PathMargin"/> can cause an item to be between item slots, so this 
        /// does not necessarily mean that the item is visible.
        /// </remarks>
        /// <param name="item">
        /// The item to scroll into view.
        /// </param>
        /// <param name="endAnimationCallback">The action to perform when the animation ends.</param>
        public void ScrollItemToForefront(CarouselItem item, EventHandler endAnimationCallback=null)
        {
            // Null and invisible items are ignored, and the callback is not run for them.
            if (item == null)
                return;

            if (!item.Visible)
                return;

            // Takes the percentage where the stops peak, or the fallback from
            // FindForeFrontPercentage.
            float percentage = this.FindForeFrontPercentage(item);
            this.ScrollItemToPercentage(item, percentage, endAnimationCallback);
        }

        /// <summary>
        /// Scrolls an item into the specified item slot.
        /// </summary>
        /// <remarks>
        /// The <see cref="PathMargin"/> can cause an item to be between item slots, so this 
        /// does not necessarily mean that the item is visible.
        /// </remarks>
        /// <param name="item">
        /// The item to scroll into view.
        /// </param>
        /// <param name="itemSlot">
        /// Valid numbers range from 0 to the value of Path.ItemSlots, minus 1.
        /// </param>
        /// <param name="endAnimationCallback">The action to perform when the animation ends.</param>
        public void ScrollItemToItemSlot(CarouselItem item, int itemSlot, EventHandler endAnimationCallback=null)
        {
            // bail out of invalid input
            int itemSlots = this.Path.ItemSlots;
            // An out-of-range slot is ignored silently and no animation starts.
            if (itemSlot < 0 || itemSlot >= itemSlots)
                return;

            // calc percentage and scroll
            float itemSlotPercent = 1f / itemSlots;
            // The same slot centres as GetItemSlotPercentages, before rounding. For example, slot
            // 2 of 4 gives 0.25 * 2 + 0.125 = 0.625.
            this.ScrollItemToPercentage(item, itemSlotPercent * itemSlot + (((float)itemSlotPercent) / 2), endAnimationCallback);
        }

        /// <summary>
        /// Scrolls an item to a specific percentage along the path.
        /// </summary>
        /// <remarks>
        /// The <see cref="PathMargin"/> can cause an item to be between item slots, so this 
        /// does not necessarily mean that the item is visible.
        /// </remarks>
        /// <param name="item">
        /// The item to scroll into view.
        /// </param>
        /// <param name="percentage">
        /// A value from 0 to 1 where 0 is the start of the path and 1 is the end.
        /// </param>
        /// <param name="endAnimationCallback">The action to perform when the animation ends.</param>
        public void ScrollItemToPercentage(CarouselItem item, float percentage, EventHandler endAnimationCallback=null)
        {
            // find the actual num of scrolls
            Metrics metrics = this.Metrics;
            // Starts from the item's own scroll position; when it is drawn more than once, the
            // rendering nearest the current value is chosen.
            int actualPosition = 0;
            int currentScrollPosition = this.ScrollBarInfo.Value;

            List<VisibleItemInfo> itemInfos = GetVisibleItemInfos(item);
            int itemInfosCount = itemInfos.Count;

            // No rendering falls back to the virtual position. One rendering uses its actual
            // position. With several, the loop stops at the first one closer than its successor.
            switch (itemInfosCount)
            {
                case 0:
                    actualPosition = item.VirtualPosition;
                    break;
                case 1:
                    actualPosition = itemInfos[0].ActualPosition;
                    break;
                default:

                    // get the current closest  
                    for (int i = 1; i < itemInfos.Count; i++)
                    {
                        VisibleItemInfo first = itemInfos[i - 1];
                        VisibleItemInfo second = itemInfos[i];

                        if (Math.Abs(currentScrollPosition - first.ActualPosition) < Math.Abs(currentScrollPosition - second.ActualPosition))
                        {
                            actualPosition = first.ActualPosition;
                            break;
                        }

                        actualPosition = second.ActualPosition;
                    }
                    break;
            }

            // offset for desired percentage
            int desiredPosition = (int)(actualPosition - ((float)metrics.VisibleRangeLength) * percentage) + (metrics.VisibleRangeLength / 2);

            // The target places the item at the given percentage of the visible range. For
            // example, an actual position of 100, a range of 40 and 0.625 give (int)(100 - 25) +
            // 20 = 95; from a current value of 80 this scrolls forward by 15.
            this.AnimateToPosition(desiredPosition > currentScrollPosition, CalculateScrollPosition(desiredPosition - currentScrollPosition), endAnimationCallback: endAnimationCallback);
        }

        internal bool SetActiveItem(CarouselItem item, bool fireEvents, UIActionNotification.UIAction action = UIActionNotification.UIAction.None)
        {
            // Disabled items are refused before any event is raised.
            if (item != null && !item.SettingsResolved.Enabled)
                return false;

            CarouselItem oldActiveItem = this.ActiveItem;

            // Setting the current active item again succeeds without raising events.
            if (oldActiveItem == item)
                return true;

            // fire activating event
            CarouselItemActivatingEventArgs carouselItemActivatingEventArgs = new CarouselItemActivatingEventArgs(item, action);
            // A handler that cancels leaves the old active item in place and makes this method
            // return false, which MoveActiveItem uses to try the next item.
            this.RaiseEvent(UltraCarouselEventIds.ItemActivating, carouselItemActivatingEventArgs);
            if (carouselItemActivatingEventArgs.Cancel)
                return false;

            // Both the old and the new item elements are marked dirty, so the active appearance
            // moves on the next paint.
            this.activeItem = item;

            if (oldActiveItem != null)
                oldActiveItem.SafeDirtyUIElement();

            if (item != null)
                item.SafeDirtyUIElement();

            // fire activated event
            CarouselItemActivatedEventArgs carouselItemActivatedEventArgs = new CarouselItemActivatedEventArgs(item, action);
            // Null is a valid item here, so clearing the active item raises both events with no
            // item.
            this.RaiseEvent(UltraCarouselEventIds.ItemActivated, carouselItemActivatedEventArgs);

            return true;
        }

        /// <summary>
        /// Sets the data source and data member of the carousel.
        /// </summary>
        public void SetDataBinding(object dataSource, string dataMember)
        {
            // Forwards to the collection's helper with false as its last argument.
            this.Items.SetDataBindingHelper(dataSource, dataMember, false);
        }

        #region CalculateScrollPosition

        internal int CalculateScrollPosition(int offset, int currentPosition)
        {
            ScrollBarInfo scrollBarInfo = this.ScrollBarInfo;
            // The raw sum is then fitted to the scroll range according to the wrapping mode.
            int positionResult = currentPosition + offset;

            // figure out which ItemWrappingMode to use
            ItemWrappingMode itemWrappingMode = this.Path.ItemWrapping;
            int numSlots = Path.ItemSlots;

            // When there are at least as many items as slots, RepeatItems is used whatever the
            // path says.
            bool noPadding = VisibleItems.Count >= numSlots;
            if (noPadding)
                itemWrappingMode = ItemWrappingMode.RepeatItems;

            switch (itemWrappingMode)
            {
                case ItemWrappingMode.Standard:
                    // using the current position and the offset, determine how to add/subtract
                    if (positionResult < scrollBarInfo.Minimum)
                        positionResult = positionResult + numSlots * this.Metrics.AnimationFramesResolved;
                    else if (positionResult > scrollBarInfo.Maximum)
                        positionResult = positionResult - numSlots * this.Metrics.AnimationFramesResolved;
                    break;
                case ItemWrappingMode.RepeatItems:
                    // using the current position and the offset, determine how to add/subtract
                    if (positionResult < scrollBarInfo.Minimum)
                    {
                        int visibleItemsCount = this.VisibleItems.Count;
                        int animationFrames = this.Metrics.AnimationFramesResolved;

                        while (positionResult < scrollBarInfo.Minimum)
                            positionResult = positionResult + visibleItemsCount * animationFrames;
                    }
                    else if (positionResult > scrollBarInfo.Maximum)
                    {
                        int visibleItemsCount = this.VisibleItems.Count;
                        int animationFrames = this.Metrics.AnimationFramesResolved;

                        while (positionResult > scrollBarInfo.Maximum)
                            positionResult = positionResult - visibleItemsCount * animationFrames;
                    }
                    break;
                case ItemWrappingMode.None:
                    // just go as far as the last visible item and no more
                    positionResult = Math.Max(Math.Min(positionResult, scrollBarInfo.Maximum), scrollBarInfo.Minimum);
                    break;
            }

            return positionResult;
        }

        internal int CalculateScrollPosition(int offset)
        {
            // Offsets from the live scroll value; the wheel uses the other overload to offset from
            // a pending destination.
            return CalculateScrollPosition(offset, ScrollBarInfo.Value);
        }
        #endregion //CalculateScrollPosition

        private bool Snap(bool fireAnimationStarting = false)
        {
            // The visible range is verified first, so the alignment is computed from current
            // metrics.
            this.Metrics.VerifyVisibleRange();
            return Snap(ScrollBarInfo.Value, fireAnimationStarting: fireAnimationStarting);
        }

        private bool Snap(int currentPosition, bool fireAnimationStarting)
        {
            // Positions are aligned when the offset from the centred range is half a frame span.
            int animationFrames = this.Metrics.AnimationFramesResolved;

            // For 10 frames the anchor is 5; for 7 frames it is 7 / 2 + 1 = 4.
            int validPlacementAnchor = animationFrames % 2 == 0 ? animationFrames / 2 : animationFrames / 2 + 1;

            // For example, with a range of 50 and 10 frames the offset is 20, so position 47 gives
            // 27 % 10 = 7. The result can be negative, which is why its absolute value is
            // compared.
            int currentDeviation = (currentPosition - (this.Metrics.VisibleRangeLength - animationFrames) / 2) % animationFrames;

            if (Math.Abs(currentDeviation) != validPlacementAnchor)
            {
                int diff1 = validPlacementAnchor - currentDeviation;
                bool forward1 = diff1 > 0;

                // Continuing the example, 5 - 7 = -2 moves back to 45.
                this.AnimateToPosition(forward1, currentPosition + diff1, fireAnimationStartingEvent: fireAnimationStarting);

                // if the destination was clamped at the min/max limit, then go the other direction
                if (currentPosition == this.animationDestinationPosition)
                {
                    // The clamped case retries in the opposite direction: 7 - 5 = 2 moves forward
                    // to 49.
                    int diff2 = currentDeviation - validPlacementAnchor; // opposite direction
                    bool forward2 = diff2 > 0;

                    this.AnimateToPosition(forward2, currentPosition + diff2, fireAnimationStartingEvent: fireAnimationStarting);
                }

                // False means a correction was started, and OnAnimationEnded then postpones
                // AnimationCompleted.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Scrolls the carousel in the specified direction
        /// </summary>
        /// <param name="forward">A Boolean value indicating the direction the carousel will scroll.</param>
        /// <param name="button">The type of the scroll button that was clicked.</param>
        internal void ScrollButtonClicked(bool forward, SpinButtonTypes button)
        {
            UltraCarouselAction desiredAction;

            // Forward chooses the end-facing action of each button pair, and any other button type
            // does nothing.
            switch (button)
            {
                case SpinButtonTypes.NextPage:
                    desiredAction = forward ? UltraCarouselAction.ScrollForwardPage : UltraCarouselAction.ScrollBackwardPage;
                    break;
                case SpinButtonTypes.FirstLast:
                    desiredAction = forward ? UltraCarouselAction.ScrollToEnd : UltraCarouselAction.ScrollToBeginning;
                    break;
                case SpinButtonTypes.NextItem:
                    desiredAction = forward ? UltraCarouselAction.ScrollForwardItem : UltraCarouselAction.ScrollBackwardItem;
                    break;
                default:
                    return;
            }

            // Runs as a public action, so activation events carry no UI action.
            this.PerformAction(desiredAction);
        }

        private bool TryFindForefrontPercentage(CarouselItem item, ItemRenderingOrder renderingOrder, out float percentage)
        {
            bool targetFound = false;
            // -1 is left when nothing is found and the method returns false.
            percentage = -1;

            CarouselPath carouselPath = this.Path;
            Metrics metrics = this.Metrics;

            // Paths whose stops cannot drive sorting for this order are skipped.
            if (carouselPath.CanSortItems(renderingOrder))
            {
                List<PathStopBase> stops = new List<PathStopBase>();

                int totalStopCount = 0;
                // Opacity stops are used for the Opacity order and scaling stops for every other
                // order.
                IEnumerable stopsColleciton = (renderingOrder == ItemRenderingOrder.Opacity) ?
                    (IEnumerable)carouselPath.OpacityStops : (IEnumerable)carouselPath.ScalingStops;

                foreach (PathStopBase s in stopsColleciton)
                {
                    // increment the total count each time through the loop
                    totalStopCount++; 


                    // if the stops have the same value then add them; if a larger value comes along then clear and add it; ignore others
                    if (stops.Count == 0 || stops[0].Value == s.Value) 
                        stops.Add(s);
                    else if (stops[0].Value < s.Value)
                    { 
                        stops.Clear(); 
                        stops.Add(s); 
                    }
                }

                int stopsCount = stops.Count;
                // A single peak gives its percentage directly. For example, FadeFromMiddle peaks
                // only at 0.5.
                if (stopsCount == 1)
                {
                    percentage = stops[0].Percentage;
                    targetFound = true;
                }
                else if (stops.Count != totalStopCount)
                {
                    // find the item percentage of the item closet to the center of the visual range that has the max value
                    // this will be the percentage we want, or closest to, since it will be a stop

                    VisibleItemInfo item_vItemInfo = GetVisibleItemInfo(item);

                    if (null == item_vItemInfo)
                    {
                        // if the item is not currently rendered then find either the first or last
                        int currentPosition = this.ScrollBarInfo.Value;
                        
                        if (item.VirtualPosition < currentPosition)
                            percentage = stops[0].Percentage;
                        else
                            percentage = stops[stops.Count - 1].Percentage;

                        targetFound = true;
                    }
                    else
                    {
                        // Picks the peak nearest the item's current place. For example, with peaks
                        // at 0 and 1 and the item at 0.8, the result is 1.
                        float highest = float.MaxValue;
                        for (int i = 0; i < stops.Count; i++)
                        {
                            PathStopBase current = stops[i];
                            float diff = Math.Abs(current.Percentage - item_vItemInfo.Percentage);
                            if (diff < highest)
                            {
                                highest = diff;
                                percentage = current.Percentage;
                            }
                        }

                        targetFound = true;
                    }
                }
            }

            return targetFound;
        }

        #endregion //Public and Internal Methods

        #region IGestureConsumer members

        #region IGestureConsumer.ConvertItemsToScrollUnits
        int WinTouch.IGestureConsumer.ConvertItemsToScrollUnits(UIElement containerElement, Orientation orientation, int items)
        {
            // Every gesture member forwards to the shared GestureConsumer helpers, passing this
            // control where they need it.
            return GestureConsumer.ConvertItemsToScrollUnits(containerElement, orientation, items);
        }
        #endregion //IGestureConsumer.ConvertItemsToScrollUnits

        #region IGestureConsumer.ConvertPixelsToScrollUnits
        int WinTouch.IGestureConsumer.ConvertPixelsToScrollUnits(UIElement containerElement, Orientation orientation, int pixels)
        {
            return GestureConsumer.ConvertPixelsToScrollUnits(containerElement, orientation, pixels);
        }
        #endregion //IGestureConsumer.ConvertPixelsToScrollUnits

        #region IGestureConsumer.GetGestureInfo
        WinTouch.GestureInfo WinTouch.IGestureConsumer.GetGestureInfo(Point clientPos)
        {
            return GestureConsumer.GetGestureInfo(this, clientPos);
        }
        #endregion //IGestureConsumer.GetGestureInfo

        #region IGestureConsumer.StartDragSelection
        bool WinTouch.IGestureConsumer.StartDragSelection(UIElement containerElement, Keys modifierKeys, out IEnumerable<ISelectableItem> initialSelection, out Type selectableItemType)
        {
            return GestureConsumer.StartDragSelection(containerElement, modifierKeys, out initialSelection, out selectableItemType);
        }
        #endregion //IGestureConsumer.StartDragSelection

        #region IGestureConsumer.GesturesEnabled
        bool WinTouch.IGestureConsumer.GesturesEnabled
        {
            // Gestures are off whenever the control is disabled, whatever the resolved setting
            // says.
            get { return this.Enabled && this.GesturesEnabledResolved; }
        }
        #endregion //IGestureConsumer.GesturesEnabled

        #region IGestureConsumer.SupportsPressAndHold
        bool WinTouch.IGestureConsumer.SupportsPressAndHold(Point clientPos)
        {
            return GestureConsumer.SupportsPressAndHold(this, clientPos);
        }
        #endregion //IGestureConsumer.SupportsPressAndHold

        #region IGestureConsumer.GetSupportedPanningActions
        WinTouch.SupportedPanningActions WinTouch.IGestureConsumer.GetSupportedPanningActions(UIElement containerElement, Point clientPos)
        {
            return GestureConsumer.GetSupportedPanningActions(containerElement, clientPos);
        }
        #endregion //IGestureConsumer.GetSupportedPanningActions

        #region IGestureConsumer.PerformDefaultAction
        bool WinTouch.IGestureConsumer.PerformDefaultAction(WinTouch.GestureEventArgs eventArgs)
        {
            return GestureConsumer.PerformDefaultAction(eventArgs);
        }
        #endregion //IGestureConsumer.PerformDefaultAction

        #region IGestureConsumer.StartGesture
        void WinTouch.IGestureConsumer.StartGesture(WinTouch.Gesture gesture)
        {
            GestureConsumer.StartGesture(this, gesture);
        }
        #endregion //IGestureConsumer.StartGesture

        #region IGestureConsumer.RaiseEvent
        void WinTouch.IGestureConsumer.RaiseEvent(WinTouch.GestureEventIds eventId, EventArgs eventArgs)
        {
            // Routed through the same dispatcher that the On* gesture overrides use.
            this.RaiseGestureEventInternal(eventId, eventArgs);
        }
        #endregion //IGestureConsumer.RaiseEvent

        #endregion //IGestureConsumer members

        #region GesturesEnabled

        /// <summary>
        /// Determines whether a control interprets the checkmark gesture in addition to the swipe gestures to select an object.
        /// </summary>
        /// <seealso cref="ch_TouchGesturesOverview"/>
        /// <seealso cref="ch_TwoFinger_Tap"/>
        /// <seealso cref="ch_PressAndTap"/>
        /// <seealso cref="ch_Rotate"/>
        /// <seealso cref="ch_Press_And_Hold"/>
        /// <seealso cref="ch_Pan"/>
        /// <seealso cref="ch_Zoom"/>
        /// <seealso cref="UltraControlBase.GesturesEnabled" />
        [LocalizedDescription("LD_UltraCarousel_P_GesturesEnabled")]
        [LocalizedCategory("LC_Touch")]
        public DefaultableBoolean GesturesEnabled
        {
            get
            {
                return this.gesturesEnabled;
            }
            set
            {
                if (value != this.gesturesEnabled)
                {
                    // Undefined values are rejected before they are stored.
                    CarouselUtilities.ValidateEnum("GesturesEnabled", typeof(DefaultableBoolean), value);

                    this.gesturesEnabled = value;
                    this.NotifyPropChange(PropertyIds.GesturesEnabled);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="GesturesEnabled"/> property has been changed and needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeGesturesEnabled()
        {
            // Only True or False is written.
            return this.gesturesEnabled != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the <see cref="GesturesEnabled"/> property to its default state.
        /// </summary>
        public void ResetGesturesEnabled()
        {
            this.GesturesEnabled = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Returns true if gestures are enabled. The value of <see cref="GesturesEnabled"/> takes precedence over <see cref="UltraControlBase.GesturesEnabled"/>.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool GesturesEnabledResolved
        {
            get
            {
                // An explicit value wins; Default falls back to the static
                // UltraControlBase.GesturesEnabled shared by all controls.
                if (this.gesturesEnabled != DefaultableBoolean.Default)
                    return this.gesturesEnabled == DefaultableBoolean.True;

                return UltraControlBase.GesturesEnabled;
            }
        }

        #endregion //GesturesEnabled

        #region Gestures

        #region EventRaising

        #region OnGestureQueryStatus
        /// <summary>
        /// Called before the control begins interpreting the touch or mouse information to recognize a gesture
        /// </summary>
        protected override void OnGestureQueryStatus(WinTouch.GestureQueryStatusEventArgs e)
        {
            // When the event manager has this event turned off, the base method is skipped and no
            // event is raised.
            if (this.EventManager.IsEnabled(UltraCarouselEventIds.GestureQueryStatus))
                base.OnGestureQueryStatus(e);
        }
        #endregion //OnGestureQueryStatus

        #region OnGestureStarting
        /// <summary>
        /// Called when the control begins interpreting touch information to recognize a gesture.
        /// </summary>
        protected override void OnGestureStarting(WinTouch.GestureStartingEventArgs e)
        {
            if (this.EventManager.IsEnabled(UltraCarouselEventIds.GestureStarting))
                base.OnGestureStarting(e);

            // Set whether or not the event was raised, which turns hot-tracking transitions off
            // for the gesture's duration.
            this.gestureInProgress = true;
        }
        #endregion //OnGestureStarting

        #region OnGestureCompleted
        /// <summary>
        /// Called when the control has finished processing a gesture
        /// </summary>
        protected override void OnGestureCompleted(WinTouch.GestureCompletedEventArgs e)
        {
            if (this.EventManager.IsEnabled(UltraCarouselEventIds.GestureCompleted))
                base.OnGestureCompleted(e);
            // Snapping after the gesture lines the items back up on their anchors.
            if (Path.SnapToPositionResolved)
                this.Snap();
            this.gestureInProgress = false;
        }
        #endregion //OnGestureCompleted

        #region OnPanGesture
        /// <summary>
        /// Called when the control detects a pan gesture made by the user.
        /// </summary>
        protected override void OnPanGesture(WinTouch.PanGestureEventArgs e)
        {
            if (this.EventManager.IsEnabled(UltraCarouselEventIds.PanGesture))
                base.OnPanGesture(e);

            // A handler that marks the pan handled stops the control's own scrolling.
            if (e.Handled)
                return;

            this.DoTouchScroll(e);
        }

        /// <summary>
        /// Performs logic for TouchScrolling
        /// </summary>
        /// <param name="e"></param>
        private void DoTouchScroll(WinTouch.PanGestureEventArgs e)
        {
        }
        #endregion //OnPanGesture

        #region OnZoomGesture
        /// <summary>
        /// Called when the control detects a zoom gesture made by the user.
        /// </summary>
        protected override void OnZoomGesture(WinTouch.ZoomGestureEventArgs e)
        {
            if (this.EventManager.IsEnabled(UltraCarouselEventIds.ZoomGesture))
                base.OnZoomGesture(e);
        }
        #endregion //OnZoomGesture

        #region OnRotateGesture
        /// <summary>
        /// Called when the control detects a rotate gesture made by the user.
        /// </summary>
        protected override void OnRotateGesture(WinTouch.RotateGestureEventArgs e)
        {
            if (this.EventManager.IsEnabled(UltraCarouselEventIds.RotateGesture))
                base.OnRotateGesture(e);
        }
        #endregion //OnRotateGesture

        #region OnPressAndTapGesture
        /// <summary>
        /// Called when the control detects a press gesture with one finger.
        /// </summary>
        protected override void OnPressAndTapGesture(WinTouch.PressAndTapGestureEventArgs e)
        {
            if (this.EventManager.IsEnabled(UltraCarouselEventIds.PressAndTapGesture))
                base.OnPressAndTapGesture(e);
        }
        #endregion //OnPressAndTapGesture

        #region OnTwoFingerTapGesture
        /// <summary>
        /// Called when the control detects a tap gesture with a finger from each hand.
        /// </summary>
        protected override void OnTwoFingerTapGesture(WinTouch.TwoFingerTapGestureEventArgs e)
        {
            if (this.EventManager.IsEnabled(UltraCarouselEventIds.TwoFingerTapGesture))
                base.OnTwoFingerTapGesture(e);
        }
        #endregion //OnTwoFingerTapGesture

        #region OnPressAndHoldGesture
        /// <summary>
        /// Called when the control detects a press-and-hold gesture.
        /// </summary>
        protected override void OnPressAndHoldGesture(WinTouch.PressAndHoldGestureEventArgs e)
        {
            if (this.EventManager.IsEnabled(UltraCarouselEventIds.PressAndHoldGesture))
                base.OnPressAndHoldGesture(e);
        }
        #endregion //OnPressAndHoldGesture

        #region RaiseGestureEventInternal
        /// <summary>
        /// Raises the specified gesture event.
        /// </summary>
        /// <param name="eventId">The event to raise.</param>
        /// <param name="eventArgs">The information for the event.</param>
        internal void RaiseGestureEventInternal(WinTouch.GestureEventIds eventId, EventArgs eventArgs)
        {
            // Each id is paired with its matching args type; a mismatched type arrives as null
            // through the as-cast.
            switch (eventId)
            {
                case WinTouch.GestureEventIds.GestureQueryStatus: this.OnGestureQueryStatus(eventArgs as WinTouch.GestureQueryStatusEventArgs); break;
                case WinTouch.GestureEventIds.GestureStarting: this.OnGestureStarting(eventArgs as WinTouch.GestureStartingEventArgs); break;
                case WinTouch.GestureEventIds.GestureCompleted: this.OnGestureCompleted(eventArgs as WinTouch.GestureCompletedEventArgs); break;
                case WinTouch.GestureEventIds.PanGesture: this.OnPanGesture(eventArgs as WinTouch.PanGestureEventArgs); break;
                case WinTouch.GestureEventIds.ZoomGesture: this.OnZoomGesture(eventArgs as WinTouch.ZoomGestureEventArgs); break;
                case WinTouch.GestureEventIds.RotateGesture: this.OnRotateGesture(eventArgs as WinTouch.RotateGestureEventArgs); break;
                case WinTouch.GestureEventIds.PressAndTapGesture: this.OnPressAndTapGesture(eventArgs as WinTouch.PressAndTapGestureEventArgs); break;
                case WinTouch.GestureEventIds.TwoFingerTapGesture: this.OnTwoFingerTapGesture(eventArgs as WinTouch.TwoFingerTapGestureEventArgs); break;
                case WinTouch.GestureEventIds.PressAndHoldGesture: this.OnPressAndHoldGesture(eventArgs as WinTouch.PressAndHoldGestureEventArgs); break;
            }
        }
        #endregion //RaiseGestureEventInternal

        #endregion //EventRaising

        #endregion //Gestures

        #region ISupportInitialize Implemenation

        internal bool IsInitializing
        {
            get { return isInitializing; }
        } 

        void ISupportInitialize.BeginInit()
        {
            // The flag is set before OnBeginInit, so subclasses already see IsInitializing as
            // true.
            this.isInitializing = true;
            this.OnBeginInit();
        }
        
        void ISupportInitialize.EndInit()
        {
            // Cleared before the refresh, so the dirtying below is not swallowed by the
            // initialization guard.
            this.isInitializing = false;

            // dirty the metrics so it has a chance to recalc
            this.Metrics.Dirty();

            // and validate the UI
            this.SafeDirtyVisibleItems();

            this.OnEndInit();
        }

        /// <summary>
        /// Called when <see cref="ISupportInitialize.BeginInit"/> is invoked
        /// </summary>
        protected virtual void OnBeginInit()
        {
            // do nothing
        }
        
        /// <summary>
        /// Called when <see cref="ISupportInitialize.EndInit"/> is invoked
        /// </summary>
        protected virtual void OnEndInit()
        {
            // do nothing
        }

        #endregion

        #region ISelectionManager Implementation

        bool ISelectionManager.DoesDragNeedScrollVertical(Point mouseLocation, ref int timerInterval)
        {
            // The magnitude is the distance outside the no-scroll area. For example, with top 10
            // and bottom 100, a mouse Y of 130 gives 30 and a Y of 4 gives 6.
            Rectangle noScrollArea = this.SelectionManager.NoDragScrollArea;
            if (mouseLocation.Y > noScrollArea.Bottom || 
                mouseLocation.Y < noScrollArea.Top)
            {
                int scrollMagnitue = (mouseLocation.Y > noScrollArea.Bottom ? 
                    mouseLocation.Y - noScrollArea.Bottom : noScrollArea.Top - mouseLocation.Y);

                timerInterval = this.SelectionManager.GetDragScrollTimerInterval(
                    Orientation.Vertical, scrollMagnitue);

                return true;
            }
            else
                return false;
        }

        void ISelectionManager.DoDragScrollHorizontal(int timerInterval)
        {
        }

        void ISelectionManager.OnMouseUp(ref MouseMessageInfo msginfo)
        {
        }

        Control ISelectionManager.GetControl()
        {
            return this;
        }

        bool ISelectionManager.UnselectItem(ISelectableItem item, bool forceToggle)
        {
            // Non-carousel items arrive as null through the as-cast.
            return SelectionManager.DeselectItem(item as CarouselItem, forceToggle);
        }

        ISelectableItem ISelectionManager.ItemNearestPoint(Point point, ISelectableItem item)
        {
            Point adjustedPoint = point;
            Rectangle rect = this.UIElement.RectInsideBorders;

            if (adjustedPoint.X < rect.Left)
                adjustedPoint.X = rect.Left;
            else if (adjustedPoint.X > rect.Right)
                adjustedPoint.X = rect.Right;

            if (adjustedPoint.Y < rect.Top)
                adjustedPoint.Y = rect.Top;
            else if (adjustedPoint.Y > rect.Bottom)
                adjustedPoint.Y = rect.Bottom;

            return null;
        }

        bool ISelectionManager.IsItemSelectableWithCurrentSelection(ISelectableItem item)
        {
            return true;
        }

        bool ISelectionManager.SelectItem(ISelectableItem item, bool forceToggle)
        {
            CarouselItem carouselItem = item as CarouselItem;

            // Items from another carousel's collection are refused.
            if (carouselItem != null && carouselItem.ParentCollection != this.Items)
                return false;

            return SelectionManager.SelectItem(item as CarouselItem, forceToggle, true);
        }

        void ISelectionManager.ClearInitialSelection()
        {
            SelectionManager.InitialSelection.Clear();
        }

        void ISelectionManager.TranslateItem(ref ISelectableItem item)
        {
            return;
        }

        ISelectableItem ISelectionManager.GetPivotItem(ISelectableItem item)
        {
            // The argument is ignored; the stored pivot is always returned.
            return this.SelectionManager.PivotItem;
        }

        void ISelectionManager.EnterSnakingMode(ISelectableItem item)
        {
        }

        bool ISelectionManager.SelectRange(ISelectableItem item, bool forceToggle)
        {
            return SelectionManager.SelectRange(item as CarouselItem, forceToggle, false, true);
        }



        bool ISelectionManager.ActivateItem(ISelectableItem item)
        {
            CarouselItem carouselItem = item as CarouselItem;
            return !this.SetActiveItem(carouselItem, true);
        }

        ISelectionStrategy ISelectionManager.GetSelectionStrategy(ISelectableItem item)
        {
            // A filter overrides the single strategy of the selection manager.
            if (this.ItemSelectionStrategyFilter != null)
                return this.ItemSelectionStrategyFilter.GetSelectionStrategy(item);
            else
                return this.SelectionManager.SelectionStrategy;
        }

        bool ISelectionManager.UnselectRange(ISelectableItem item, bool forceToggle)
        {
            // Uses SelectRange with its third argument set to true.
            return SelectionManager.SelectRange(item as CarouselItem, forceToggle, true, true);
        }

        void ISelectionManager.SetInitialSelection(ISelectableItem item)
        {
            // Copies the current selection so a drag can be measured against it.
            SelectionManager.InitialSelection.InitializeFrom(this.SelectedItems);
        }

        void ISelectionManager.SetPivotItem(ISelectableItem item, bool isRangeSelect)
        {
            // Range selection keeps the existing pivot; only plain selection moves it.
            if (false == isRangeSelect)
            {
                if (item is CarouselItem)
                    SelectionManager.PivotItem = item as CarouselItem;
            }
        }

        void ISelectionManager.DoDragScrollVertical(int timerInterval)
        {
        }

        bool ISelectionManager.OnDragStart(ISelectableItem item, Point mousePosition)
        {
            return false;
        }

        void ISelectionManager.OnDragMove(ref MouseMessageInfo msgInfo)
        {
            
        }

        void ISelectionManager.OnDragEnd(bool cancelled)
        {
        }

        bool ISelectionManager.IsMaxSelectedItemsExceeded(ISelectableItem item)
        {
            return false;
        }

        bool ISelectionManager.DoesDragNeedScrollHorizontal(Point mouseLocation, ref int timerInterval)
        {
            Rectangle noScrollArea = this.SelectionManager.NoDragScrollArea;
            if (mouseLocation.X > noScrollArea.Right ||
                mouseLocation.X < noScrollArea.Left)
            {
                // The horizontal counterpart of the vertical check: the distance past the left or
                // right edge sets the timer interval.
                int scrollMagnitue = (mouseLocation.X > noScrollArea.Right ?
                    mouseLocation.X - noScrollArea.Right : noScrollArea.Left - mouseLocation.X);

                timerInterval = this.SelectionManager.GetDragScrollTimerInterval(
                    Orientation.Horizontal, scrollMagnitue);

                return true;
            }
            else
                return false;
        }



        #endregion

        #region Methods

        #region SaveAsXml

        /// <summary>
        /// Saves all property values as an XML formatted file to the specified stream.
        /// </summary>
        public void SaveAsXml(Stream stream)
        {
            // Writes every category.
            this.SaveAsXml(stream, PropertyCategories.All);
        }

        /// <summary>
        /// Saves all property values as an XML formatted file with the filename specified.
        /// </summary>
        public void SaveAsXml(String filename)
        {
            this.SaveAsXml(filename, PropertyCategories.All);
        }

        /// <summary>
        /// Saves all property values as an XML formmated file to the specified stream.
        /// </summary>
        public void SaveAsXml(Stream stream, PropertyCategories propertyCategories)
        {
            this.SaveAsXmlHelper(stream, propertyCategories);
        }
        
        /// <summary>
        /// Saves all property values as an XML formatted file with the file specified.
        /// </summary>
        public void SaveAsXml(String filename, PropertyCategories propertyCategories)
        {
            // FileMode.Create overwrites any existing file, and the stream is closed even when
            // writing throws.
            FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write);
            try
            {
                this.SaveAsXmlHelper(stream, propertyCategories);
            }
            finally
            {
                stream.Close();
            }
        }
        #endregion //SaveAsXml

        #region LoadFromXml

        /// <summary>
        /// Loads all property values from an xml file stored in the specified <see cref="Stream"/>
        /// </summary>
        public void LoadFromXml(Stream stream)
        {
            this.LoadFromXml(stream, PropertyCategories.All);
        }

        /// <summary>
        /// Loads all property values from the specified xml file.
        /// </summary>
        public void LoadFromXml(String filename)
        {
            this.LoadFromXml(filename, PropertyCategories.All);
        }

        /// <summary>
        /// Loads all property values from an XML file stored in the specified stream.
        /// </summary>
        public void LoadFromXml(Stream stream, PropertyCategories propertyCategories)
        {
            this.LoadFromXmlHelper(stream, propertyCategories);
        }

        /// <summary>
        /// Loads all property values from the specified XML file. Optionally allows filtering on subsets of the total properties set.
        /// </summary>
        public void LoadFromXml(String filename, PropertyCategories propertyCategories)
        {
            // The file must exist; the stream is closed even when loading throws.
            FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read);
            try
            {
                this.LoadFromXml(stream, propertyCategories);
            }
            finally
            {
                stream.Close();
            }
        }

        private void LoadFromXmlHelper(Stream stream, PropertyCategories propertyCategories)
        {
            UltraCarouselStreamer streamer = null;

            IFormatter formatter = null;

            ISupportInitialize initializeSupportedInterface = this;

            try
            {
                // BeginInit makes OnSubObjectPropChanged ignore the notifications that replacing
                // sub-objects would cause.
                initializeSupportedInterface.BeginInit();
                formatter = new SoapFormatter { AssemblyFormat = FormatterAssemblyStyle.Simple };
                // The formatter uses the Binder type from the imported namespaces to resolve types
                // while reading.
                formatter.Binder = new Binder();
                try
                {
                    // Any failure is wrapped in ApplicationException with the inner exception
                    // kept. A stream holding another type yields null and leaves the control
                    // untouched.
                    streamer = formatter.Deserialize(stream) as UltraCarouselStreamer;
                }
                catch (Exception e)
                {
                    throw new ApplicationException(SR.GetString("LE_V2_Exception_42"), e);
                }
                // Set all the properties on this instance
                if (streamer != null)
                {
                    // The chosen categories are reset first, so values missing from the stream end
                    // up at their defaults.
                    this.Reset(propertyCategories);


                    this.InitializeFrom(streamer, propertyCategories);
                }
                // dirty the metrics since it may have something cached as a result
                // of the above operation
                this.Metrics.BumpVersion();
                // Metrics, the virtual path, the visible items and cached style values are all
                // dropped so nothing from before the load survives.
                this.SafeDirtyVirtualPath();
                this.SafeDirtyVisibleItems();

                StyleUtils.DirtyCachedPropertyVals(this);

                if (this.DesignMode)
                    this.NotifyDesignEnvironmentOfChange();
            }
            finally
            {
                // EndInit in finally clears the initialization flag even after a failed load.
                initializeSupportedInterface.EndInit();
            }
            // Repaint happens only after a successful load, since an exception leaves this method
            // before this call.
            this.DirtyControlElement(true, false, false);
        }

        /// <summary>
        /// The opposite of loadFromXml, this method saves all property values with the stream specified
        /// </summary>
        private void SaveAsXmlHelper(Stream stream, PropertyCategories propertyCategories)
        {
            // Make a new object to hold these properties
            UltraCarouselStreamer streamer = new UltraCarouselStreamer(this);

            // Serialize the streamer object
            IFormatter formatter = new SoapFormatter(null, new StreamingContext(StreamingContextStates.Persistence, propertyCategories));
            ((SoapFormatter)formatter).AssemblyFormat = FormatterAssemblyStyle.Simple;
            // The categories travel in the StreamingContext, where SerializationHelper reads them
            // back to decide which groups to write. Failures are wrapped in ApplicationException.
            try
            {
                formatter.Serialize(stream, streamer);
            }
            catch (Exception e)
            {
                throw new ApplicationException(SR.GetString("LE_V2_Exception_43"), e);
            }
        }
        #endregion //LoadFromXml

        #region SaveAsBinary

        /// <summary>
        /// Saves all the property values as a binary file with the specified stream.
        /// </summary>
        public void SaveAsBinary(Stream stream)
        {
            // Writes every category.
            this.SaveAsBinary(stream, PropertyCategories.All);
        }

        /// <summary>
        /// Saves all the property values as a binary file with the filename specified.
        /// </summary>
        public void SaveAsBinary(String filename)
        {
            this.SaveAsBinary(filename, PropertyCategories.All);
        }

        /// <summary>
        /// Saves all of the property values as a binary file with the specified stream.
        /// </summary>
        public void SaveAsBinary(Stream stream, PropertyCategories propertyCategories)
        {
            this.SaveAsBinaryHelper(stream, propertyCategories);
        }

        /// <summary>
        /// Saves all the property values as a binary file with the filename specified.
        /// </summary>
        public void SaveAsBinary(String filename, PropertyCategories propertyCategories)
        {
            // FileMode.Create overwrites any existing file; the stream is closed even when writing
            // throws.
            FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write);
            try
            {
                this.SaveAsBinaryHelper(stream, propertyCategories);
            }
            finally
            {
                stream.Close();
            }
        }
        #endregion //SaveAsBinary

        #region LoadFromBinary

        /// <summary>
        /// The opposite of saveAsBinary, this method loads all the carousel properties from a binary file with the specified stream.
        /// <seealso cref="SaveAsBinary(Stream)"/>
        /// </summary>
        public void LoadFromBinary(Stream stream)
        {
            this.LoadFromBinary(stream, PropertyCategories.All);
        }

        /// <summary>
        /// The opposite of saveAsBinary, this method loads all the carousel properties from a binary file with the filename specified.
        /// <seealso cref="SaveAsBinary(String)"/>
        /// </summary>
        public void LoadFromBinary(String filename)
        {
            this.LoadFromBinary(filename, PropertyCategories.All);
        }

        /// <summary>
        /// The opposite of saveAsBinary, this method loads all the carousel properties from a binary file with the specified stream.
        /// Optionally allows filtering on the loading of subsets of the property set.
        /// <seealso cref="SaveAsBinary(Stream, PropertyCategories)"/>
        /// </summary>
        public void LoadFromBinary(Stream stream, PropertyCategories propertyCategories)
        {
            this.LoadFromBinaryHelper(stream, propertyCategories);
        }

        /// <summary>
        /// The opposite of saveAsBinary, this method loads all the carousel properties from a binary file with the filename specified.
        /// Optionally allows filtering on the loading of subsets of the property set.
        /// <seealso cref="SaveAsBinary(String, PropertyCategories)"/>
        /// </summary>
        public void LoadFromBinary(String filename, PropertyCategories propertyCategories)
        {
            // The file must exist; the stream is closed even when loading throws.
            FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read);
            try
            {
                this.LoadFromBinaryHelper(stream, propertyCategories);
            }
            finally
            {
                stream.Close();
            }
        }

        private void LoadFromBinaryHelper(Stream stream, PropertyCategories propertyCategories)
        {
            UltraCarouselStreamer streamer = null;

            IFormatter formatter = null;

            ISupportInitialize initializeSupportedInterface = this;

            try
            {
                // Same sequence as the XML load, using a binary formatter.
                initializeSupportedInterface.BeginInit();
                formatter = new BinaryFormatter { AssemblyFormat = FormatterAssemblyStyle.Simple };
                formatter.Binder = new Binder();
                try
                {
                    streamer = formatter.Deserialize(stream) as UltraCarouselStreamer;
                }
                catch (Exception e)
                {
                    throw new ApplicationException(SR.GetString("LE_V2_Exception_42"), e);
                }
                // Set all the properties on this instance
                if (streamer != null)
                {
                    // Resets the chosen categories first, so values missing from the stream end up
                    // at their defaults.
                    this.Reset(propertyCategories);


                    this.InitializeFrom(streamer, propertyCategories);
                }
                // dirty the metrics since it may have something cached as a result
                // of the above operation
                this.Metrics.BumpVersion();
                this.SafeDirtyVirtualPath();
                this.SafeDirtyVisibleItems();

                StyleUtils.DirtyCachedPropertyVals(this);

                if (this.DesignMode)
                    this.NotifyDesignEnvironmentOfChange();
            }
            finally
            {
                // EndInit in finally clears the initialization flag even after a failed load.
                initializeSupportedInterface.EndInit();
            }
            this.DirtyControlElement(true, false, false);
        }

        /// <summary>
        /// The opposite of loadFromBinary, this method saves all carousel property values as binary with the stream specified
        /// </summary>
        private void SaveAsBinaryHelper(Stream stream, PropertyCategories propertyCategories)
        {
            // Make a new object to hold these properties
            UltraCarouselStreamer streamer = new UltraCarouselStreamer(this);

            // Serialize the streamer object
            IFormatter formatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Persistence, propertyCategories));
            ((BinaryFormatter)formatter).AssemblyFormat = FormatterAssemblyStyle.Simple;
            // The categories travel in the StreamingContext. Failures are wrapped in
            // ApplicationException.
            try
            {
                formatter.Serialize(stream, streamer);
            }
            catch (Exception e)
            {
                throw new ApplicationException(SR.GetString("LE_V2_Exception_43"), e);
            }
        }
        #endregion //LoadFromBinary

        #region SerializationHelper Method

        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        internal void SerializationHelper(SerializationInfo info, StreamingContext context)
        {
            // A context without categories, for example from another serializer, writes
            // everything.
            PropertyCategories serialize = (context.Context is PropertyCategories) ? (PropertyCategories)context.Context : PropertyCategories.All;

            bool hardcodedStyleProperties = (serialize & PropertyCategories.Style) != 0;
            bool hardcodedData = (serialize & PropertyCategories.Data) != 0;
            bool hardcodedPathData = (serialize & (PropertyCategories.Path |
                                                    PropertyCategories.AnimationSettings |
                                                    PropertyCategories.LayoutSettings |
                                                    PropertyCategories.OpacityAttributes |
                                                    PropertyCategories.ScalingAttributes)) != 0;

            if (hardcodedStyleProperties)
            {

                // Only values that differ from their defaults are written, so a default carousel
                // produces an almost empty entry list.
                if (this.ShouldSerializeAppearance())
                    Utils.SerializeProperty(info, "Appearance", this.appearanceHolder);

                if (this.ShouldSerializeAppearances())
                    Utils.SerializeProperty(info, "Appearances", this.appearances);

                if (this.ShouldSerializeAutoScrollItem())
                    Utils.SerializeProperty(info, "AutoScrollItem", this.autoScrollItem);

                if (this.ShouldSerializeGesturesEnabled())
                    Utils.SerializeProperty(info, "GesturesEnabled", this.gesturesEnabled);

                if (this.ShouldSerializeImageTransparentColor())
                    Utils.SerializeProperty(info, "ImageTransparentColor", this.imageTransparentColor);

                if (this.ShouldSerializeInvertScrolling())
                    Utils.SerializeProperty(info, "InvertScrolling", this.invertScrolling);

                if (this.ShouldSerializeItemSettings())
                    Utils.SerializeProperty(info, "ItemSettings", this.itemSettings);

                if (this.ShouldSerializeItemSize())
                    Utils.SerializeProperty(info, "ItemSize", this.itemSize);

                if (this.ShouldSerializeScrollButtonAppearance())
                    Utils.SerializeProperty(info, "ScrollButtonAppearance", this.scrollButtonAppearanceHolder);

                if (this.ShouldSerializeScrollButtonPressedAppearance())
                    Utils.SerializeProperty(info, "ScrollButtonPressedAppearance", this.scrollButtonPressedAppearanceHolder);

                if (this.ShouldSerializeScrollButtonHotTrackedAppearance())
                    Utils.SerializeProperty(info, "ScrollButtonHotTrackedAppearance", this.scrollButtonHotTrackedAppearanceHolder);

                if (this.ShouldSerializeScrollButtons())
                    Utils.SerializeProperty(info, "ScrollButtons", this.scrollButtons);

                if (this.ShouldSerializeScrollButtonsAlignment())
                    Utils.SerializeProperty(info, "ScrollButtonsAlignment", this.scrollButtonsAlignment);

                if (this.ShouldSerializeScrollButtonSize())
                    Utils.SerializeProperty(info, "ScrollButtonSize", this.scrollButtonSize);

                if (this.ShouldSerializeScrollingOrientation())
                    Utils.SerializeProperty(info, "ScrollingOrientation", this.scrollingOrientation);

                if (this.ShouldSerializeSelectionType())
                    Utils.SerializeProperty(info, "SelectionType", this.selectionType);

                if (this.ShouldSerializeShowPath())
                    Utils.SerializeProperty(info, "ShowPath", this.showPath);

                if (this.ShouldSerializePathColor())
                    Utils.SerializeProperty(info, "PathColor", this.pathColor);

                if (this.ShouldSerializePathThickness())
                    Utils.SerializeProperty(info, "PathThickness", this.pathThickness);

                if (this.ShouldSerializeUseActiveAppearance())
                    Utils.SerializeProperty(info, "UseActiveAppearance", this.useActiveAppearance);

                if (this.ShouldSerializeUseHotTracking())
                    Utils.SerializeProperty(info, "UseHotTracking", this.useHotTracking);

                if (this.ShouldSerializeUseHotTrackingTransitions())
                    Utils.SerializeProperty(info, "UseHotTrackingTransitions", this.useHotTrackingTransitions);
            }


            // Items and Path are written under their own categories, and the path object receives
            // the same context for its own filtering.
            if (hardcodedData && this.ShouldSerializeItems())
                Utils.SerializeProperty(info, "Items", this.items);

            if (hardcodedPathData && this.ShouldSerializePath())
                Utils.SerializeProperty(info, "Path", this.path);
        }
        #endregion //SerializationHelper Method

        #region InitializeFrom

        internal void InitializeFrom(UltraCarouselStreamer streamer, PropertyCategories propertyCategories)
        {
            // Style values are assigned straight to the fields, which raises no per-property
            // notification; the load helper dirties everything afterwards.
            if (((propertyCategories & PropertyCategories.Style) != 0))
            {
                // The old settings are unhooked before being replaced, so they can no longer
                // notify this control.
                if (this.itemSettings != null)
                    this.itemSettings.SubObjectPropChanged -= SubObjectPropChangeHandler;

                this.itemSettings = streamer.itemSettings;

                if (this.itemSettings != null)
                    this.itemSettings.SubObjectPropChanged += SubObjectPropChangeHandler;

                this.imageTransparentColor = streamer.imageTransparentColor;

                this.appearances = streamer.appearances;

                if (this.appearances != null)
                    this.appearances.SubObjectPropChanged += SubObjectPropChangeHandler;

                this.appearanceHolder = streamer.appearanceHolder;

                if (this.appearanceHolder != null)
                    this.appearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;

                this.scrollButtonAppearanceHolder = streamer.scrollButtonAppearanceHolder;

                if (this.scrollButtonAppearanceHolder != null)
                    this.scrollButtonAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;

                this.scrollButtonPressedAppearanceHolder = streamer.scrollButtonPressedAppearanceHolder;

                if (this.scrollButtonPressedAppearanceHolder != null)
                    this.scrollButtonPressedAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;


                this.scrollButtonHotTrackedAppearanceHolder = streamer.scrollButtonHotTrackedAppearanceHolder;

                if (this.scrollButtonHotTrackedAppearanceHolder != null)
                    this.scrollButtonHotTrackedAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;

                this.autoScrollItem = streamer.autoScrollItem;
                this.invertScrolling = streamer.invertScrolling;
                this.useActiveAppearance = streamer.useActiveAppearance;
                this.useHotTracking = streamer.useHotTracking;
                this.useHotTrackingTransitions = streamer.useHotTrackingTransitions;

                this.gesturesEnabled = streamer.gesturesEnabled;

                this.itemSize = streamer.itemSize;
                this.scrollButtons = streamer.scrollButtons;
                this.scrollButtonsAlignment = streamer.scrollButtonsAlignment;
                this.scrollingOrientation = streamer.scrollingOrientation;
                this.scrollButtonSize = streamer.scrollButtonSize;
                this.showPath = streamer.showPath;
                this.pathColor = streamer.pathColor;
                this.pathThickness = streamer.pathThickness;

                this.selectionType = streamer.selectionType;
            }

            if (((propertyCategories & PropertyCategories.Data) != 0))
            {
                // A bound collection keeps its data-source contents, and deserialized items are
                // dropped.
                bool collectionIsBound = this.items != null && this.items.IsBound;

                // Items deserialized into a bound collection are ignored.
                if (!collectionIsBound)
                {
                    if (this.items != null)
                    {
                        this.items.SubObjectPropChanged -= SubObjectPropChangeHandler;
                        // The old collection is detached from this control before the loaded one
                        // is attached.
                        this.items.InitControl(null);
                    }

                    this.items = streamer.items;

                    if (this.items != null)
                    {
                        this.items.InitControl(this);
                        this.items.SubObjectPropChanged += SubObjectPropChangeHandler;
                    }
                }
            }

            if ((propertyCategories & (PropertyCategories.Path |
                                        PropertyCategories.AnimationSettings |
                                        PropertyCategories.LayoutSettings |
                                        PropertyCategories.OpacityAttributes |
                                        PropertyCategories.ScalingAttributes)) != 0)
            {
                // The existing path object is updated in place, so handlers stay attached; reading
                // Path creates the default first if none exists.
                this.Path.InitializeFrom(streamer.path, propertyCategories);
                this.OnPathDataChanged();
            }
        }

        #endregion //InitializeFrom
        #endregion //Methods
    }
}
