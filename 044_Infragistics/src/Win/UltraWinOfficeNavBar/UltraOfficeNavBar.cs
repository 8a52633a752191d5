using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinOfficeNavBar;
using Infragistics.Win.UltraWinOfficeNavBar.Internal;
using Infragistics.Win.UltraWinOfficeNavBar.UIElements;
using Infragistics.Win.UltraWinOfficeNavBar.Serialization;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Peek;
using Infragistics.Win.AppStyling;
using ContextMenuManager = Infragistics.Win.IGControls.ContextMenuManager;
using ContextMenuItem = Infragistics.Win.IGControls.ContextMenuItem;

namespace Infragistics.Win.UltraWinOfficeNavBar
{
    /// <summary>
    /// Specifies the look of the control and its items.
    /// </summary>
    [LicenseProvider(typeof(UltraLicenseProvider)), UltraLicense("UltraOfficeNavBar")]
    [LocalizedDescription("LD_UltraOfficeNavBar_Description")]
    [ToolboxBitmap(typeof(UltraOfficeNavBar), "ToolboxBitmaps.CLR2.UltraOfficeNavBar.png")]
    [Designer("Infragistics.Win.Design.OfficeNavBar.UltraOfficeNavBarDesigner, Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
    [DefaultProperty		("Items")]
    [DefaultEvent			("ItemClicked")]
    public class UltraOfficeNavBar : UltraControlBase, System.ComponentModel.ISupportInitialize, IItemSettingsOwner, IUltraLicensedComponent, IImageListProvider, IDockingArea
    {
        #region Variables

        // General
        private bool isInitializing = false;
        private UltraOfficeNavBarEventManager eventManager = null;
        private SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;
        private AppearancesCollection appearances;
        private AppearanceHolder appearanceHolder;
        private ControlUIElementBase controlElement;
        private UltraLicense license;

        // Instance variables
        private ImageList imageList;
        internal bool preventPropChangeNotification;
        private int internalDesignerChangeNotificationsDisabled;

        private NavBarItemsCollection items = null;
        private VisibleItemsCollection visibleItems = null;
        private ItemSettings itemSettings = null;
        private CustomizationSettings customizationSettings = null;
        private ItemSettingsResolved itemSettingsResolved = null;

        private NavBarStyle style = NavBarStyle.Default;
        private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
        private TextPlacement textPlacement = TextPlacement.Default;
        private Alignment itemAlignment = Alignment.Default;
        private NavBarOrientation orientation = NavBarOrientation.Default;
        private NavBarItem selectedItem = null;

        private Image defaultItemImage;

        private TextOrientation textOrientation = TextOrientation.Default;

        // Peeking
        private Timer peekShowingTimer;
        private NavBarItem pendingPeekShowingItem;
        private PeekControl peekControl;

        // Context menus
        private ContextMenuManager internalContextMenuManager;
        private ContextMenuItem internalCustomizationMenuItem;
        private ContextMenuItem internalMenuSeparator;

        // Overflow
        private int indexOfLastDisplayedItem;

        // Drag
        private DragManager dragManager = null;

        // Overflow
        private ItemAppearances overflowAppearances;

        // Property values
        private byte imageReplacementAlpha = 200;
        private Color imageReplacementColor = Constants.Default_ImageReplacementColor;
        private Color imageTransparentColor = Constants.Default_ImageTransparentColor;
        private int autoHideDelay = 500;
        private int autoShowDelay = 500;
        private int maxVisibleItems = -1;
        private OverflowLocation overflowLocation = OverflowLocation.AfterItems;
        private OverflowVisibility overflowVisibility = OverflowVisibility.OnlyWhenNecessary;
        private Size imageSize = Constants.Default_ImageSize;

        #endregion Variables

        #region Events

        /// <summary>
        /// Invoked after the <b>Navigation options</b> dialog has been closed.
        /// </summary>
        [LocalizedDescription("LD_UltraOfficeNavBar_E_CustomizationDialogClosed")]
        public event EventHandler<CustomizationDialogClosedEventArgs> CustomizationDialogClosed
        {
            add { this.EventsOptimized.AddHandler(UltraOfficeNavBarEventManager.EVENT_CustomizationDialogClosed, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraOfficeNavBarEventManager.EVENT_CustomizationDialogClosed, value); }
        }

        /// <summary>
        /// Invoked when raising the <b>CustomizationDialogClosed</b> event.
        /// </summary>
        protected internal void OnCustomizationDialogClosed(CustomizationDialogClosedEventArgs e)
        {
            EventHandler<CustomizationDialogClosedEventArgs> handler = this.EventsOptimized[UltraOfficeNavBarEventManager.EVENT_CustomizationDialogClosed] as EventHandler<CustomizationDialogClosedEventArgs>;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Invoked before the <b>Navigation options</b> dialog is shown.
        /// </summary>
        [LocalizedDescription("LD_UltraOfficeNavBar_E_CustomizationDialogDisplaying")]
        public event EventHandler<CustomizationDialogDisplayingEventArgs> CustomizationDialogDisplaying
        {
            add { this.EventsOptimized.AddHandler(UltraOfficeNavBarEventManager.EVENT_CustomizationDialogDisplaying, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraOfficeNavBarEventManager.EVENT_CustomizationDialogDisplaying, value); }
        }

        /// <summary>
        /// Invoked when raising the <b>CustomizationDialogDisplaying</b> event.
        /// </summary>
        protected internal void OnCustomizationDialogDisplaying(CustomizationDialogDisplayingEventArgs e)
        {
            EventHandler<CustomizationDialogDisplayingEventArgs> handler = this.EventsOptimized[UltraOfficeNavBarEventManager.EVENT_CustomizationDialogDisplaying] as EventHandler<CustomizationDialogDisplayingEventArgs>;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Invoked when a drag operation is cancelled.
        /// </summary>
        [LocalizedDescription("LD_UltraOfficeNavBar_E_DragItemCancel")]
        public event EventHandler<DragItemCancelEventArgs> DragItemCancel
        {
            add { this.EventsOptimized.AddHandler(UltraOfficeNavBarEventManager.EVENT_DragItemCancel, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraOfficeNavBarEventManager.EVENT_DragItemCancel, value); }
        }

        /// <summary>
        /// Invoked when raising the <b>DragItemCancel</b> event.
        /// </summary>
        protected internal void OnDragItemCancel(DragItemCancelEventArgs e)
        {
            EventHandler<DragItemCancelEventArgs> handler = this.EventsOptimized[UltraOfficeNavBarEventManager.EVENT_DragItemCancel] as EventHandler<DragItemCancelEventArgs>;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Invoked when a drag operation ends.
        /// </summary>
        [LocalizedDescription("LD_UltraOfficeNavBar_E_DragItemEnd")]
        public event EventHandler<DragItemEndEventArgs> DragItemEnd
        {
            add { this.EventsOptimized.AddHandler(UltraOfficeNavBarEventManager.EVENT_DragItemEnd, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraOfficeNavBarEventManager.EVENT_DragItemEnd, value); }
        }

        /// <summary>
        /// Invoked when raising the <b>DragItemEnd</b> event.
        /// </summary>
        protected internal void OnDragItemEnd(DragItemEndEventArgs e)
        {
            EventHandler<DragItemEndEventArgs> handler = this.EventsOptimized[UltraOfficeNavBarEventManager.EVENT_DragItemEnd] as EventHandler<DragItemEndEventArgs>;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Invoked when a drag operation starts.
        /// </summary>
        [LocalizedDescription("LD_UltraOfficeNavBar_E_DragItemStart")]
        public event EventHandler<DragItemStartEventArgs> DragItemStart
        {
            add { this.EventsOptimized.AddHandler(UltraOfficeNavBarEventManager.EVENT_DragItemStart, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraOfficeNavBarEventManager.EVENT_DragItemStart, value); }
        }

        /// <summary>
        /// Invoked when raising the <b>DragItemStart</b> event.
        /// </summary>
        protected internal void OnDragItemStart(DragItemStartEventArgs e)
        {
            EventHandler<DragItemStartEventArgs> handler = this.EventsOptimized[UltraOfficeNavBarEventManager.EVENT_DragItemStart] as EventHandler<DragItemStartEventArgs>;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Invoked when the item has been clicked.
        /// </summary>
        [LocalizedDescription("LD_UltraOfficeNavBar_E_ItemClicked")]
        public event EventHandler<ItemClickedEventArgs> ItemClicked
        {
            add { this.EventsOptimized.AddHandler(UltraOfficeNavBarEventManager.EVENT_ItemClicked, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraOfficeNavBarEventManager.EVENT_ItemClicked, value); }
        }

        /// <summary>
        /// Invoked when raising the <b>ItemClicked</b> event.
        /// </summary>
        protected internal void OnItemClicked(ItemClickedEventArgs e)
        {
            e.Item.HaltPeekShowing();
            this.HidePeek();

            EventHandler<ItemClickedEventArgs> handler = this.EventsOptimized[UltraOfficeNavBarEventManager.EVENT_ItemClicked] as EventHandler<ItemClickedEventArgs>;
            if (handler != null)
                handler(this, e);

            this.SelectedItem = e.Item;
        }

        /// <summary>
        /// Invoked when an item is moved.
        /// </summary>
        [LocalizedDescription("LD_UltraOfficeNavBar_E_ItemMoved")]
        public event EventHandler<ItemMovedEventArgs> ItemMoved
        {
            add { this.EventsOptimized.AddHandler(UltraOfficeNavBarEventManager.EVENT_ItemMoved, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraOfficeNavBarEventManager.EVENT_ItemMoved, value); }
        }

        /// <summary>
        /// Invoked when raising the <b>ItemMoved</b> event.
        /// </summary>
        protected internal void OnItemMoved(ItemMovedEventArgs e)
        {
            EventHandler<ItemMovedEventArgs> handler = this.EventsOptimized[UltraOfficeNavBarEventManager.EVENT_ItemMoved] as EventHandler<ItemMovedEventArgs>;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Invoked when a drop operation is occurring.
        /// </summary>
        [LocalizedDescription("LD_UltraOfficeNavBar_E_ItemMoving")]
        public event EventHandler<ItemMovingEventArgs> ItemMoving
        {
            add { this.EventsOptimized.AddHandler(UltraOfficeNavBarEventManager.EVENT_ItemMoving, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraOfficeNavBarEventManager.EVENT_ItemMoving, value); }
        }

        /// <summary>
        /// Invoked when raising the <b>ItemMoving</b> event.
        /// </summary>
        protected internal void OnItemMoving(ItemMovingEventArgs e)
        {
            EventHandler<ItemMovingEventArgs> handler = this.EventsOptimized[UltraOfficeNavBarEventManager.EVENT_ItemMoving] as EventHandler<ItemMovingEventArgs>;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Invoked when the context menu for a specific item is about to be displayed.
        /// </summary>
        [LocalizedDescription("LD_UltraOfficeNavBar_E_ItemContextMenuInitializing")]
        public event EventHandler<ItemContextMenuEventArgs> ItemContextMenuInitializing
        {
            add { this.EventsOptimized.AddHandler(UltraOfficeNavBarEventManager.EVENT_ItemContextMenuInitializing, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraOfficeNavBarEventManager.EVENT_ItemContextMenuInitializing, value); }
        }

        /// <summary>
        /// Invoked when raising the <b>ItemContextMenuInitializing</b> event.
        /// </summary>
        protected internal void OnItemContextMenuInitializing(ItemContextMenuEventArgs e)
        {
            EventHandler<ItemContextMenuEventArgs> handler = this.EventsOptimized[UltraOfficeNavBarEventManager.EVENT_ItemContextMenuInitializing] as EventHandler<ItemContextMenuEventArgs>;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Invoked when the overflow menu is about to be displayed. 
        /// </summary>
        [LocalizedDescription("LD_UltraOfficeNavBar_E_OverflowMenuInitializing")]
        public event EventHandler<OverflowMenuEventArgs> OverflowMenuInitializing
        {
            add { this.EventsOptimized.AddHandler(UltraOfficeNavBarEventManager.EVENT_OverflowMenuInitializing, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraOfficeNavBarEventManager.EVENT_OverflowMenuInitializing, value); }
        }

        /// <summary>
        /// Invoked when raising the <b>OverflowMenuInitializing</b> event.
        /// </summary>
        protected internal void OnOverflowMenuInitializing(OverflowMenuEventArgs e)
        {
            EventHandler<OverflowMenuEventArgs> handler = this.EventsOptimized[UltraOfficeNavBarEventManager.EVENT_OverflowMenuInitializing] as EventHandler<OverflowMenuEventArgs>;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Invoked when a button on a peek has been clicked.
        /// </summary>
        [LocalizedDescription("LD_UltraOfficeNavBar_E_PeekButtonClicked")]
        public event EventHandler<PeekButtonClickedEventArgs> PeekButtonClicked
        {
            add { this.EventsOptimized.AddHandler(UltraOfficeNavBarEventManager.EVENT_PeekButtonClicked, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraOfficeNavBarEventManager.EVENT_PeekButtonClicked, value); }
        }

        /// <summary>
        /// Invokes when raising the <b>PeekButtonClicked</b> event.
        /// </summary>
        protected internal void OnPeekButtonClicked(PeekButtonClickedEventArgs e)
        {
            EventHandler<PeekButtonClickedEventArgs> handler = this.EventsOptimized[UltraOfficeNavBarEventManager.EVENT_PeekButtonClicked] as EventHandler<PeekButtonClickedEventArgs>;
            if (handler != null)
                handler(this, e);

            if (e.ClosePeek)
                this.HidePeek();
        }

        /// <summary>
        /// Invoked after the peek has been closed.
        /// </summary>
        [LocalizedDescription("LD_UltraOfficeNavBar_E_PeekClosed")]
        public event EventHandler<PeekClosedEventArgs> PeekClosed
        {
            add { this.EventsOptimized.AddHandler(UltraOfficeNavBarEventManager.EVENT_PeekClosed, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraOfficeNavBarEventManager.EVENT_PeekClosed, value); }
        }

        /// <summary>
        /// Invoked when raising the <b>PeekClosed</b> event.
        /// </summary>
        protected internal void OnPeekClosed(PeekClosedEventArgs e)
        {
            EventHandler<PeekClosedEventArgs> handler = this.EventsOptimized[UltraOfficeNavBarEventManager.EVENT_PeekClosed] as EventHandler<PeekClosedEventArgs>;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Invoked after the peek has been opened.
        /// </summary>
        [LocalizedDescription("LD_UltraOfficeNavBar_E_PeekOpened")]
        public event EventHandler<PeekOpenedEventArgs> PeekOpened
        {
            add { this.EventsOptimized.AddHandler(UltraOfficeNavBarEventManager.EVENT_PeekOpened, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraOfficeNavBarEventManager.EVENT_PeekOpened, value); }
        }

        /// <summary>
        /// Invoked when raising the <b>PeekOpened</b> event.
        /// </summary>
        protected internal void OnPeekOpened(PeekOpenedEventArgs e)
        {
            EventHandler<PeekOpenedEventArgs> handler = this.EventsOptimized[UltraOfficeNavBarEventManager.EVENT_PeekOpened] as EventHandler<PeekOpenedEventArgs>;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Invoked before the peek has been opened.
        /// </summary>
        [LocalizedDescription("LD_UltraOfficeNavBar_E_PeekOpening")]
        public event EventHandler<PeekOpeningEventArgs> PeekOpening
        {
            add { this.EventsOptimized.AddHandler(UltraOfficeNavBarEventManager.EVENT_PeekOpening, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraOfficeNavBarEventManager.EVENT_PeekOpening, value); }
        }

        /// <summary>
        /// Invoked when raising the <b>PeekOpening</b> event.
        /// </summary>
        protected internal void OnPeekOpening(PeekOpeningEventArgs e)
        {
            EventHandler<PeekOpeningEventArgs> handler = this.EventsOptimized[UltraOfficeNavBarEventManager.EVENT_PeekOpening] as EventHandler<PeekOpeningEventArgs>;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Invoked when the <b>SelectedItem</b> changes.
        /// </summary>
        [LocalizedDescription("LD_UltraOfficeNavBar_E_SelectedItemChanged")]
        public event EventHandler<SelectedItemChangedEventArgs> SelectedItemChanged
        {
            add { this.EventsOptimized.AddHandler(UltraOfficeNavBarEventManager.EVENT_SelectedItemChanged, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraOfficeNavBarEventManager.EVENT_SelectedItemChanged, value); }
        }

        /// <summary>
        /// Invoked when raising the <b>SelectedItemChanged</b> event.
        /// </summary>
        protected internal void OnSelectedItemChanged(SelectedItemChangedEventArgs e)
        {
            EventHandler<SelectedItemChangedEventArgs> handler = this.EventsOptimized[UltraOfficeNavBarEventManager.EVENT_SelectedItemChanged] as EventHandler<SelectedItemChangedEventArgs>;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Invoked when the <b>SelectedItem</b> has just about to change.
        /// </summary>
        [LocalizedDescription("LD_UltraOfficeNavBar_E_SelectedItemChanging")]
        public event EventHandler<SelectedItemChangingEventArgs> SelectedItemChanging
        {
            add { this.EventsOptimized.AddHandler(UltraOfficeNavBarEventManager.EVENT_SelectedItemChanging, value); }
            remove { this.EventsOptimized.RemoveHandler(UltraOfficeNavBarEventManager.EVENT_SelectedItemChanging, value); }
        }

        /// <summary>
        /// Invoked when raising the <b>SelectedItemChanging</b> event.
        /// </summary>
        protected internal void OnSelectedItemChanging(SelectedItemChangingEventArgs e)
        {
            EventHandler<SelectedItemChangingEventArgs> handler = this.EventsOptimized[UltraOfficeNavBarEventManager.EVENT_SelectedItemChanging] as EventHandler<SelectedItemChangingEventArgs>;
            if (handler != null)
                handler(this, e);
        }

        #endregion // Events

        /// <summary>
        /// Initializes a new <see cref="UltraOfficeNavBar"/>
        /// </summary>
        public UltraOfficeNavBar()
        {
            try
            {
                this.license = LicenseManager.Validate(typeof(UltraOfficeNavBar), this) as UltraLicense;
            }
            catch (System.IO.FileNotFoundException)
            {
            }

            this.Dock = System.Windows.Forms.DockStyle.Bottom;

            this.SetStyle(ControlStyles.StandardClick, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        #region Properties

        #region Public Properties

        #region About

        /// <summary>
        /// Displays the About dialog for the control at design time.
        /// </summary>
        [DesignOnly(true)]
        [LocalizedDescription("LD_UltraOfficeNavBar_P_About")]
        [LocalizedCategory("LC_Design")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ParenthesizePropertyName(true)]
        [Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public object About
        {
            get { return null; }
        }

        UltraLicense IUltraLicensedComponent.License
        {
            get { return this.license; }
        }

        #endregion // About

        #region Appearance

        #region Appearance

        /// <summary>
        /// Gets or sets the appearance object that determines the formatting characteristics for the control.
        /// </summary>
        /// <remarks>
        /// <para><b>Note: </b>Appearance.ImageBackground Image is not used by the OfficeNavBar.</para> 
        /// </remarks>
        [LocalizedDescription("LD_UltraOfficeNavBar_P_Appearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase Appearance
        {
            get
            {
                if (this.appearanceHolder == null)
                {
                    this.appearanceHolder = new AppearanceHolder();
                    this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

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

                if (value != this.appearanceHolder.Appearance)
                {
                    this.appearanceHolder.Appearance = value;
                    this.NotifyPropChange(PropertyIds.Appearance);
                }
            }
        }

        /// <summary>
        /// Determines whether the Appearance should be serialized.
        /// </summary>
        /// <returns>True if the <see cref="Appearance"/> is not null and <see cref="Appearance"/>.<see cref="AppearanceHolder.ShouldSerializeAppearance"/>.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeAppearance()
        {
            return this.appearanceHolder != null && this.appearanceHolder.HasAppearance && this.appearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="Appearance"/> to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppearance()
        {
            if (this.ShouldSerializeAppearance())
            {
                this.appearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.Appearance);
            }
        }

        /// <summary>
        /// Returns true if an explicit Appearance object exists.
        /// </summary>
        internal bool HasAppearance
        {
            get { return this.ShouldSerializeAppearance(); }
        }

        #endregion // Appearance

        #region Appearances

        /// <summary>
        /// Returns the collection of appearances.
        /// </summary>
        [LocalizedDescription("LD_UltraOfficeNavBar_P_Appearances")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearancesCollection Appearances
        {
            get
            {
                if (this.appearances == null)
                {
                    this.appearances = new AppearancesCollection(this);
                    this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.appearances;
            }
        }

        /// <summary>
        /// Determines whether the <see cref="Appearances"/> collection should be serialized.
        /// </summary>
        /// <returns>True if the collection has been accessed and the collection has at least one element.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAppearances()
        {
            return this.appearances != null && this.appearances.Count > 0;
        }

        /// <summary>
        /// Resets the <see cref="Appearances"/> collection to it's default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetAppearances()
        {
            if (this.appearances != null)
            {
                this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.appearances = null;
            }
        }
        #endregion Appearances

        #endregion // Appearance

        #region AutoHideDelay

        /// <summary>
        /// Returns or sets the amount of time, in milliseconds, before a shown peek is automatically hidden.  (Default: 500)
        /// </summary>
        /// <remarks>
        /// <p class="body">The amount of time, in milliseconds, that a peek remains visible before being automatically hidden. The peek
        /// stays visible until the user moves the mouse, clicks, or presses a key on the keyboard. Setting this property
        /// to 0 prevents peeks from becoming automatically visible at all.</p>
        /// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraOfficeNavBar_P_AutoHideDelay")]
        public int AutoHideDelay
        {
            get
            {
                return autoHideDelay;
            }

            set
            {
                if (value < 0)
                    throw new ArgumentException(SR.GetString("LE_AutoHideDelayMustBeGreater"));

                if (value != this.autoHideDelay)
                {
                    this.autoHideDelay = value;
                    this.NotifyPropChange(PropertyIds.AutoHideDelay);
                }
            }
        }

        /// <summary>
        /// Determines whether the <see cref="AutoHideDelay"/> should be serialized.
        /// </summary>
        /// <returns>True if the value of <see cref="AutoHideDelay"/> is not equal to 500.</returns>
        protected bool ShouldSerializeAutoHideDelay() { return this.autoHideDelay != 500; }

        /// <summary>
        /// Resets the <see cref="AutoHideDelay"/> to its default state.
        /// </summary>
        public void ResetAutoHideDelay() { this.AutoHideDelay = 500; }

        #endregion AutoHideDelay

        #region AutoShowDelay

        /// <summary>
        /// Returns or sets the amount of time, in milliseconds, before a hot-tracked item automatically shows its peek.  (Default: 500)
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraOfficeNavBar_P_AutoShowDelay")]
        public int AutoShowDelay
        {
            get
            {
                return autoShowDelay;
            }

            set
            {
                if (value < 0)
                    throw new ArgumentException(SR.GetString("AutoShowDelay must be greater or equal to zero."));

                if (value != this.autoShowDelay)
                {
                    this.autoShowDelay = value;
                    this.NotifyPropChange(PropertyIds.AutoShowDelay);
                }
            }
        }

        /// <summary>
        /// Determines whether the <see cref="AutoShowDelay"/> should be serialized.
        /// </summary>
        /// <returns>True if the value of <see cref="AutoShowDelay"/> is not equal to 500.</returns>
        protected bool ShouldSerializeAutoShowDelay() { return this.autoShowDelay != 500; }

        /// <summary>
        /// Resets the <see cref="AutoShowDelay"/> to its default state.
        /// </summary>
        public void ResetAutoShowDelay() { this.AutoShowDelay = 500; }

        #endregion // AutoShowDelay

        #region BorderStyle

        /// <summary>
        /// Indicates the style of the control's border.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraOfficeNavBar_P_BorderStyle")]
        public UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.borderStyle;
            }

            set
            {
                NavBarUtilities.ValidateEnum(typeof(UIElementBorderStyle), value);

                if (value != this.borderStyle)
                {
                    this.borderStyle = value;
                    this.NotifyPropChange(PropertyIds.BorderStyle);
                }
            }
        }

        /// <summary>
        /// Determines whether the <see cref="BorderStyle"/> should be serialized.
        /// </summary>
        /// <returns>True if the value of <see cref="BorderStyle"/> is not equal to <see cref="UIElementBorderStyle.Default"/>.</returns>
        protected bool ShouldSerializeBorderStyle() { return this.borderStyle != UIElementBorderStyle.Default; }

        /// <summary>
        /// Resets the <see cref="BorderStyle"/> to its default state.
        /// </summary>
        public void ResetBorderStyle() { this.BorderStyle = UIElementBorderStyle.Default; }

        internal UIElementBorderStyle BorderStyleResolved
        {
            get
            {
                return (UIElementBorderStyle)StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStyle, this.ComponentRole.GetRole("OfficeNavBar"), this.BorderStyle, this.DefaultBorderStyleResolved);
            }
        }

        #endregion // BorderStyle

        #region CustomizationSettings

        /// <summary>
        /// Returns the settings contribute to the customization for the control.
        /// </summary>
        [LocalizedDescription("LD_UltraOfficeNavBar_P_CustomizationSettings")]
        [LocalizedCategory("LC_Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CustomizationSettings CustomizationSettings
        {
            get
            {
                if (this.customizationSettings == null)
                {
                    this.customizationSettings = new CustomizationSettings(this);
                    this.customizationSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.customizationSettings;
            }
        }

        /// <summary>
        /// Determines whether the <see cref="CustomizationSettings"/> should be serialized.
        /// </summary>
        /// <returns>True if the <see cref="CustomizationSettings"/> is not null and <see cref="Infragistics.Win.UltraWinOfficeNavBar.CustomizationSettings.ShouldSerialize"/></returns>
        public bool ShouldSerializeCustomizationSettings() { return this.customizationSettings != null && this.customizationSettings.ShouldSerialize(); }

        /// <summary>
        /// Resets the <see cref="CustomizationSettings"/> to its default state.
        /// </summary>
        public void ResetCustomizationSettings()
        {
            if (this.customizationSettings != null)
                this.customizationSettings.Reset();
        }

        /// <summary>
        /// Returns true if there is an explicit <see cref="CustomizationSettings"/> object associated.
        /// </summary>
        internal bool HasCustomizationSettings
        {
            get { return this.customizationSettings != null; }
        }
        #endregion //CustomizationSettings

        #region EventManager
        /// <summary>
        /// Gets the object that manages events for the control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraOfficeNavBarEventManager EventManager
        {
            get
            {
                if (this.eventManager == null)
                    this.eventManager = new UltraOfficeNavBarEventManager(this);

                return this.eventManager;
            }
        }

        #endregion EventManager

        #region ImageList

        /// <summary>
        /// Provides the <see cref="ItemAppearance.ImageList"/> for <see cref="NavBarItem"/> objects.
        /// </summary>
        /// <remarks>
        /// <p class="body">By default, the <b>ImageList</b> property is set to null (Nothing in VB.NET), which means there are no images available to
        /// <see cref="NavBarItem"/> objects. Setting the <b>ImageList</b> property to the name of an <see cref="ImageList"/> control in the current form
        /// makes the images in that <b>ImageList</b> visible to the references of <see cref="NavBarItem"/> objects.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraOfficeNavBar_P_ImageList")]
        [LocalizedCategory("LC_Appearance")]
        public ImageList ImageList
        {
            get
            {
                return this.imageList;
            }

            set
            {
                if (this.imageList != value)
                {
                    this.imageList = value;
                    this.NotifyPropChange(PropertyIds.ImageList);
                }
            }
        }

        /// <m_oc_doc>This method is used internally do not use
        /// in application code!</m_oc_doc>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeImageList()
        {
            return this.imageList != null;
        }

        /// <m_oc_doc>This method is used internally do not use
        /// in application code!</m_oc_doc>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageList()
        {
            this.ImageList = null;
        }

        #endregion ImageList

        #region ImageReplacementAlpha

        /// <summary>
        /// Returns or sets the alpha component of the color that should be used to replace the <see cref="ImageReplacementColor"/> when images are being drawn by the <see cref="UltraOfficeNavBar"/> control. (Default: 200)
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraOfficeNavBar_P_ImageReplacementAlpha")]
        public byte ImageReplacementAlpha
        {
            get
            {
                return this.imageReplacementAlpha;
            }

            set
            {
                if (value != this.imageReplacementAlpha)
                {
                    this.imageReplacementAlpha = value;
                    this.NotifyPropChange(PropertyIds.ImageReplacementAlpha);
                }
            }
        }

        /// <summary>
        /// Determines whether the <see cref="ImageReplacementAlpha"/> should be serialized.
        /// </summary>
        /// <returns>True if the value of <see cref="ImageReplacementAlpha"/> is not equal to 200.</returns>
        protected bool ShouldSerializeImageReplacementAlpha() { return this.imageReplacementAlpha != 200; }

        /// <summary>
        /// Resets the <see cref="ImageReplacementAlpha"/> to its default state.
        /// </summary>
        public void ResetImageReplacementAlpha() { this.ImageReplacementAlpha = 200; }

        internal int ImageReplacementAlphaResolved
        {
            get
            {
                object val;

                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.ImageReplacementAlpha, out val))
                    val = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.ImageReplacementAlpha, this.ImageReplacementAlpha, (byte)200, (byte)200);

                return (int)((byte)val);
            }
        }

        #endregion ImageReplacementAlpha

        #region ImageReplacementColor

        /// <summary>
        /// Returns or sets the color that should be replaced by the <see cref="ImageReplacementAlpha"/> when images are being drawn by the <see cref="UltraOfficeNavBar"/> control. (Default: <see cref="Color.Magenta"/>)
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraOfficeNavBar_P_ImageReplacementColor")]
        public Color ImageReplacementColor
        {
            get
            {
                return this.imageReplacementColor;
            }

            set
            {
                if (value != this.imageReplacementColor)
                {
                    this.imageReplacementColor = value;
                    this.NotifyPropChange(PropertyIds.ImageReplacementColor);
                }
            }
        }

        /// <summary>
        /// Determines whether the <see cref="ImageReplacementColor"/> should be serialized.
        /// </summary>
        /// <returns>True if the value of <see cref="ImageReplacementColor"/> is not <see cref="Constants.Default_ImageReplacementColor"/>.</returns>
        protected bool ShouldSerializeImageReplacementColor() { return this.imageReplacementColor != Constants.Default_ImageReplacementColor; }

        /// <summary>
        /// Resets the <see cref="ImageReplacementColor"/> to its default state.
        /// </summary>
        public void ResetImageReplacementColor() { this.ImageReplacementColor = Constants.Default_ImageReplacementColor; }

        internal Color ImageReplacementColorResolved
        {
            get
            {
                object val;

                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.ImageReplacementColor, out val))
                    val = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.ImageReplacementColor, this.ImageReplacementColor, Color.Magenta, Color.Magenta);

                return (Color)val;
            }
        }

        #endregion ImageReplacementColor

        #region ImageSize

        /// <summary>
        /// Returns or sets the size of images within <see cref="NavBarItem"/> objects. (Default: 24,24)
        /// </summary>
        /// <remarks>
        /// <p class="body">The default size is 24 pixels by 24 pixels. If the <see cref="NavBarItem.Visible"/> property of the <see cref="ItemAppearance"/> object is set to false, the 
        /// <b>ImageSize</b> property code is ignored and the images are presented in their actual, default size.</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraOfficeNavBar_P_ImageSize")]
        public Size ImageSize
        {
            get
            {
                return this.imageSize;
            }

            set
            {
                if (value != this.imageSize)
                {
                    this.imageSize = value;
                    this.NotifyPropChange(PropertyIds.ImageSize);
                }
            }
        }

        /// <summary>
        /// Determines whether the <see cref="ImageSize"/> should be serialized.
        /// </summary>
        /// <returns>True if the value of <see cref="ImageSize"/> is not <see cref="Constants.Default_ImageSize"/>.</returns>
        protected bool ShouldSerializeImageSize() { return this.imageSize != Constants.Default_ImageSize; }

        /// <summary>
        /// Resets the <see cref="ImageSize"/> to its default state.
        /// </summary>
        public void ResetImageSize() { this.ImageSize = Constants.Default_ImageSize; }

        internal Size PressedImageSize
        {
            get
            {
                return new Size( (int)(this.imageSize.Width * 0.95f), (int)(this.imageSize.Height * 0.95f) );
            }
        }

        #endregion ImageSize

        #region ImageTransparentColor

        /// <summary>
        /// Returns or sets the color of the pixels of an image used by <see cref="NavBarItem.Image"/> and <see cref="ItemAppearance.Image"/> that is actually rendered as transparent when the image is drawn. (Default: <see cref="Color.Transparent"/>)
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraOfficeNavBar_P_ImageTransparentColor")]
        public Color ImageTransparentColor
        {
            get
            {
                if (this.imageTransparentColor.IsEmpty)
                    return Color.Transparent;
                else
                    return this.imageTransparentColor;
            }

            set
            {
                if (value != this.imageTransparentColor)
                {
                    this.imageTransparentColor = value;
                    this.NotifyPropChange(PropertyIds.ImageTransparentColor);
                }
            }
        }

        /// <summary>
        /// Determines whether the <see cref="ImageTransparentColor"/> should be serialized.
        /// </summary>
        /// <returns>True if the value of <see cref="ImageTransparentColor"/> is not empty and not equal to <see cref="Color.Transparent"/>.</returns>
        protected bool ShouldSerializeImageTransparentColor() { return (!this.imageTransparentColor.IsEmpty) && (this.imageTransparentColor != Color.Transparent); }

        /// <summary>
        /// Resets the <see cref="ImageTransparentColor"/> to its default state.
        /// </summary>
        public void ResetImageTransparentColor() { this.ImageTransparentColor = Color.Empty; }

        internal Color ImageTransparentColorResolved
        {
            get
            {
                object val;

                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.ImageTransparentColor, out val))
                    val = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.ImageTransparentColor, this.ImageTransparentColor, Color.Transparent, Color.Transparent);

                return (Color)val;
            }
        }
        #endregion ImageTransparentColor

        #region IndexOfLastDisplayedItem

        /// <summary>
        /// Returns the index of the last visible item that is available at this time.
        /// </summary>
        /// <remarks>
        /// <p class="body">If all of the visible items are available the value returned is the index of the last item in the <see cref="VisibleItems"/> collection.</p>
        /// <p class="body">If the value returned is less than the index of the last item in the <see cref="VisibleItems"/> collection, it indicates that some of the visible items are not available.</p>
        /// </remarks>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int IndexOfLastDisplayedItem
        {
            get { return this.indexOfLastDisplayedItem; }
            internal set { this.indexOfLastDisplayedItem = value; }
        }

        #endregion // IndexOfLastDisplayedItem

        #region ItemAlignment

        /// <summary>
        /// Returns or sets the alignment of items within the control.
        /// </summary>
        /// <remarks>
        /// <p class="body">If the value of the <see cref="Orientation"/> property is Vertical, the <b>ItemAlignment</b> property sets the horizontal alignment of items. If the value of the <b>Orientation</b> property is Horizontal, the <b>ItemAlignment</b> property sets the vertical alignment of items.</p>
        /// <p class="body">In Near alignment, an item is lined up with the top or left margin of the control bar. In Center alignment, an item is lined up in the center of the control bar.</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraOfficeNavBar_P_ItemAlignment")]
        public Alignment ItemAlignment
        {
            get { return this.itemAlignment; }

            set
            {
                NavBarUtilities.ValidateEnum(typeof(Alignment), value);

                if (value != this.itemAlignment)
                {
                    this.itemAlignment = value;
                    this.NotifyPropChange(PropertyIds.ItemAlignment);
                }
            }
        }

        /// <summary>
        /// Determines whether the <see cref="ItemAlignment"/> should be serialized.
        /// </summary>
        /// <returns>True if the value of <see cref="ItemAlignment"/> is not equal to <see cref="Alignment.Default"/>.</returns>
        protected bool ShouldSerializeItemAlignment() { return this.itemAlignment != Alignment.Default; }

        /// <summary>
        /// Resets the <see cref="ItemAlignment"/> to its default state.
        /// </summary>
        public void ResetItemAlignment() { this.ItemAlignment = Alignment.Default; }

        internal Alignment ItemAlignmentResolved
        {
            get
            {
                if (this.itemAlignment == Alignment.Default)
                    return Alignment.Near;

                return this.itemAlignment;
            }
        }

        #endregion ItemAlignment

        #region Items

        /// <summary>
        /// Returns the <see cref="NavBarItem"/> collection.
        /// </summary>
        /// <remarks>
        /// <p class="body">In run time, there is only one way to add items to the <b>NavBarItems</b> collection: Use the <see cref="Infragistics.Win.UltraWinOfficeNavBar.NavBarItemsCollection.Add"/> method or the <see cref="Infragistics.Win.UltraWinOfficeNavBar.NavBarItemsCollection.AddRange"/> method.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraOfficeNavBar_P_Items")]
        [LocalizedCategory("LC_Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NavBarItemsCollection Items
        {
            get
            {
                if (this.items == null)
                {
                    this.items = new NavBarItemsCollection(this);
                    this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.items;
            }
        }

        /// <summary>
        /// Determines whether the <see cref="Items"/> collection should be serialized.
        /// </summary>
        /// <returns>True if the collection has been accessed and the collection has at least one element or has a default value.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeItems()
        {
            return this.items != null && this.items.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="Items"/> collection to it's default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetItems()
        {
            this.items.Clear();

            // Once the Items collection is cleared, the VisibleItems collection is cleared as well.
            if (this.visibleItems != null)
                this.visibleItems.ClearInternal();
        }

        #endregion Items

        #region ItemSettings

        /// <summary>
        /// Returns the settings contribute to the appearance of the items for the control.
        /// </summary>
        [LocalizedDescription("LD_UltraOfficeNavBar_P_ItemSettings")]
        [LocalizedCategory("LC_Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ItemSettings ItemSettings
        {
            get
            {
                if (this.itemSettings == null)
                {
                    this.itemSettings = new ItemSettings(this);
                    this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.itemSettings;
            }
        }

        /// <summary>
        /// Determines whether the <see cref="ItemSettings"/> should be serialized.
        /// </summary>
        /// <returns>True if the <see cref="ItemSettings"/> is not null and <see cref="Infragistics.Win.UltraWinOfficeNavBar.ItemSettings.ShouldSerialize"/>.</returns>
        public bool ShouldSerializeItemSettings()
        {
            return this.itemSettings != null && this.itemSettings.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="ItemSettings"/> to its default state.
        /// </summary>
        public void ResetItemSettings()
        {
            if (this.itemSettings != null)
                this.itemSettings.Reset();
        }

        /// <summary>
        /// Returns true if there is an explicit <see cref="ItemSettings"/> object associated.
        /// </summary>
        internal bool HasItemSettings
        {
            get { return this.itemSettings != null; }
        }

        #endregion

        #region ItemSettingsResolved

        /// <summary>
        /// Returns the resolved item settings.
        /// </summary>
        internal ItemSettingsResolved ItemSettingsResolved
        {
            get
            {
                if (this.itemSettingsResolved == null)
                    this.itemSettingsResolved = new ItemSettingsResolved(this);

                return this.itemSettingsResolved;
            }
        }

        #endregion

        #region MaxVisibleItems

        /// <summary>
        /// Returns or sets the maximum number of items that could be displayed simultaneously at run time. (Default: -1)
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraOfficeNavBar_P_MaxVisibleItems")]
        public int MaxVisibleItems
        {
            get
            {
                return this.maxVisibleItems;
            }

            set
            {
                if (value < -1)
                    throw new ArgumentException(SR.GetString("LE_MaxVisibleItemsMustBeGreater"));

                if (value != maxVisibleItems)
                {
                    this.maxVisibleItems = value;
                    this.NotifyPropChange(PropertyIds.MaxVisibleItems);
                }
            }
        }

        /// <summary>
        /// Determines whether the <see cref="MaxVisibleItems"/> should be serialized.
        /// </summary>
        /// <returns>True if the value of <see cref="MaxVisibleItems"/> is not -1.</returns>
        protected bool ShouldSerializeMaxVisibleItems() { return this.maxVisibleItems != -1; }

        /// <summary>
        /// Resets the <see cref="MaxVisibleItems"/> to its default state.
        /// </summary>
        public void ResetMaxVisibleItems() { this.MaxVisibleItems = -1; }

        internal int MaxVisibleItemsResolved
        {
            get
            {
                if (this.maxVisibleItems == -1)
                {
                    return this.MaxVisibleItemsDefaultResolved;
                }

                return this.maxVisibleItems;
            }
        }

        internal int MaxVisibleItemsDefaultResolved
        {
            get
            {
                if (this.customizationSettings == null || this.customizationSettings.MaxVisibleItemsDefault == -1)
                    return this.Items.Count;
                else
                    return this.customizationSettings.MaxVisibleItemsDefault;
            }
        }

        #endregion MaxVisibleItems

        #region Orientation

        /// <summary>
        /// Returns or sets the orientation of the control bar. (Default: <see cref="NavBarOrientation.Vertical"/>)
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraOfficeNavBar_P_Orientation")]
        public NavBarOrientation Orientation
        {
            get
            {
                return this.orientation;
            }

            set
            {
                NavBarUtilities.ValidateEnum(typeof(NavBarOrientation), value);

                if (value != this.orientation)
                {
                    this.orientation = value;
                    this.NotifyPropChange(PropertyIds.Orientation);
                }
            }
        }

        /// <summary>
        /// Determines whether the <see cref="Orientation"/> should be serialized.
        /// </summary>
        /// <returns>True if the value of <see cref="Orientation"/> is not equal to <see cref="NavBarOrientation.Default"/>.</returns>
        protected bool ShouldSerializeOrientation() { return this.orientation != NavBarOrientation.Default; }

        /// <summary>
        /// Resets the <see cref="Orientation"/> to its default state.
        /// </summary>
        public void ResetOrientation() { this.Orientation = NavBarOrientation.Default; }

        /// <summary>
        /// Returns the resolved orientation.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NavBarOrientation OrientationResolved
        {
            get
            {
                if (this.orientation != NavBarOrientation.Default)
                    return this.orientation;

                switch (this.Dock)
                {
                    case DockStyle.Left:
                    case DockStyle.Right:
                        return NavBarOrientation.Vertical;

                    default:
                        return NavBarOrientation.Horizontal;
                }
            }
        }

        #endregion Orientation

        #region OverflowAppearances

        /// <summary>
        /// Returns the appearances for items when they are displayed within the overflow area.
        /// </summary>
        [LocalizedDescription("LD_UltraOfficeNavBar_P_OverflowAppearances")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ItemAppearances OverflowAppearances
        {
            get
            {
                if (this.overflowAppearances == null)
                {
                    this.overflowAppearances = new ItemAppearances(this);
                    this.overflowAppearances.SubObjectPropChanged += new SubObjectPropChangeEventHandler(OnSubObjectPropChanged);
                }

                return this.overflowAppearances;
            }
        }

        /// <summary>
        /// Determines if the <see cref="OverflowAppearances"/> exists.
        /// </summary>
        internal bool HasOverflowAppearances
        {
            get { return this.overflowAppearances != null; }
        }

        /// <summary>
        /// Determines whether the <b>OverflowAppearances</b> should be serialized.
        /// </summary>
        /// <returns>True if the collection has been accessed and the collection has any state that should be serialized.</returns>
        internal bool ShouldSerializeOverflowAppearances()
        {
            return this.HasOverflowAppearances && this.OverflowAppearances.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="OverflowAppearances"/> collection to it's default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetOverflowAppearances()
        {
            if (this.HasOverflowAppearances)
                this.OverflowAppearances.Reset();
        }

        #endregion OverflowAppearances

        #region OverflowLocation

        /// <summary>
        /// Returns or sets the location of overflow items within the control bar. (Default: <see cref="OverflowLocation.AfterItems"/>)
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraOfficeNavBar_P_OverflowLocation")]
        public OverflowLocation OverflowLocation
        {
            get
            {
                return this.overflowLocation;
            }

            set
            {
                NavBarUtilities.ValidateEnum(typeof(OverflowLocation), value);

                if (value != this.overflowLocation)
                {
                    this.overflowLocation = value;
                    this.NotifyPropChange(PropertyIds.OverflowLocation);
                }
            }
        }

        /// <summary>
        /// Determines whether the <see cref="OverflowLocation"/> should be serialized.
        /// </summary>
        /// <returns>True if the value of <see cref="OverflowLocation"/> is not equal to <see cref="OverflowLocation.AfterItems"/>.</returns>
        protected bool ShouldSerializeOverflowLocation() { return this.overflowLocation != OverflowLocation.AfterItems; }

        /// <summary>
        /// Resets the <see cref="OverflowLocation"/> to its default state.
        /// </summary>
        public void ResetOverflowLocation() { this.OverflowLocation = OverflowLocation.AfterItems; }

        #endregion OverflowLocation

        #region OverflowVisibility

        /// <summary>
        /// Returns or sets the visibility of the overflow area.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraOfficeNavBar_P_OverflowVisibility")]
        public OverflowVisibility OverflowVisibility
        {
            get
            {
                return this.overflowVisibility;
            }

            set
            {
                NavBarUtilities.ValidateEnum(typeof(OverflowVisibility), value);

                if (value != this.overflowVisibility)
                {
                    this.overflowVisibility = value;
                    this.NotifyPropChange(PropertyIds.OverflowVisibility);
                }
            }
        }

        /// <summary>
        /// Determines whether the <see cref="OverflowVisibility"/> should be serialized.
        /// </summary>
        /// <returns>True if the value of <see cref="OverflowVisibility"/> is not equal to <see cref="OverflowVisibility.OnlyWhenNecessary"/>.</returns>
        protected bool ShouldSerializeOverflowVisibility() { return this.overflowVisibility != OverflowVisibility.OnlyWhenNecessary; }

        /// <summary>
        /// Resets the <see cref="OverflowVisibility"/> to its default state.
        /// </summary>
        public void ResetOverflowVisibility() { this.OverflowVisibility = OverflowVisibility.OnlyWhenNecessary; }

        internal OverflowVisibility OverflowVisibilityResolved
        {
            get
            {
                if (this.overflowVisibility != OverflowVisibility.OnlyWhenNecessary)
                    return this.overflowVisibility;

                if (this.HasCustomizationSettings && !this.CustomizationSettings.AllowCustomizations)
                    return OverflowVisibility.OnlyWhenNecessary;

                return OverflowVisibility.Always;
            }
        }

        #endregion OverflowVisibility

        #region SelectedItem

        /// <summary>
        /// Returns or sets the item currently active and displayed in the control.
        /// </summary>
        /// <remarks>
        /// <p class="body">The default value is a null or a nothing reference depending on the development environment.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NavBarItem SelectedItem
        {
            get
            {
                if ( this.selectedItem != null && ! this.selectedItem.VisibleResolved )
                    this.selectedItem = null;

                return this.selectedItem;
            }

            set
            {
                if ( this.selectedItem != value )
                {
                    if ( value != null && ! value.VisibleResolved )
                        return;

                    SelectedItemChangingEventArgs ee = new SelectedItemChangingEventArgs( value );

                    this.EventManager.RaiseEvent( UltraOfficeNavBarEventIds.SelectedItemChanging, ee );

                    if ( ee.Cancel )
                        return;

                    SelectedItemChangedEventArgs e = new SelectedItemChangedEventArgs( this.selectedItem, value );

                    this.selectedItem = value;

                    this.EventManager.RaiseEvent( UltraOfficeNavBarEventIds.SelectedItemChanged, e );

                    this.NotifyPropChange( PropertyIds.SelectedItem );
                }
            }
        }

        #endregion SelectedItem

        #region Style

        /// <summary>
        /// Returns or sets the appearance style of the control. (Default: <see cref="NavBarStyle.Office2007"/>)
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraOfficeNavBar_P_Style")]
        public NavBarStyle Style
        {
            get
            {
                return this.style;
            }

            set
            {
                NavBarUtilities.ValidateEnum(typeof(NavBarStyle), value);

                if (value != this.style)
                {
                    this.style = value;
                    this.NotifyPropChange(PropertyIds.Style);
                }
            }
        }

        /// <summary>
        /// Determines whether the <see cref="Style"/> should be serialized.
        /// </summary>
        /// <returns>True if the value of <see cref="Style"/> is not equal to <see cref="NavBarStyle.Default"/>.</returns>
        protected bool ShouldSerializeStyle() { return this.style != NavBarStyle.Default; }

        /// <summary>
        /// Resets the <see cref="Style"/> to its default state.
        /// </summary>
        public void ResetStyle() { this.Style = NavBarStyle.Default; }

        /// <summary>
        /// Returns the resolved office navigation bar style.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NavBarStyle StyleResolved
        {
            get
            {
                object val;

                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.Style, out val))
                    val = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.Style, this.Style, NavBarStyle.Default, NavBarStyle.Office2013);

                return (NavBarStyle)val;
            }
        }

        #endregion Style

        #region TextOrientation

        /// <summary>
        /// Returns or sets the orientation of buttons within the control.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraOfficeNavBar_P_TextOrientation")]
        public TextOrientation TextOrientation
        {
            get { return this.textOrientation; }

            set
            {
                NavBarUtilities.ValidateEnum(typeof(TextOrientation), value);

                if (value != this.textOrientation)
                {
                    this.textOrientation = value;
                    this.NotifyPropChange(PropertyIds.TextOrientation);
                }
            }
        }

        /// <summary>
        /// Determines whether the <see cref="TextOrientation"/> should be serialized.
        /// </summary>
        /// <returns>True if the value of <see cref="TextOrientation"/> is not equal to <see cref="TextOrientation.Default"/>.</returns>
        protected bool ShouldSerializeTextOrientation() { return this.textOrientation != TextOrientation.Default; }

        /// <summary>
        /// Resets the <see cref="TextOrientation"/> to its default state.
        /// </summary>
        public void ResetTextOrientation() { this.TextOrientation = TextOrientation.Default; }

        internal TextOrientation TextOrientationResolved
        {
            get
            {
                switch (this.textOrientation)
                {
                    case TextOrientation.Default:
                        {
                            if (this.OrientationResolved == NavBarOrientation.Vertical)
                                return TextOrientation.Vertical;
                            else
                                return TextOrientation.Horizontal;
                        }

                    case TextOrientation.DefaultPlus90:
                        {
                            if (this.OrientationResolved == NavBarOrientation.Vertical)
                                return TextOrientation.HorizontalPlus180;
                            else
                                return TextOrientation.Vertical;
                        }

                    case TextOrientation.DefaultPlus180:
                        {
                            if (this.OrientationResolved == NavBarOrientation.Vertical)
                                return TextOrientation.VerticalPlus180;
                            else
                                return TextOrientation.HorizontalPlus180;
                        }

                    case TextOrientation.DefaultPlus270:
                        {
                            if (this.OrientationResolved == NavBarOrientation.Vertical)
                                return TextOrientation.Horizontal;
                            else
                                return TextOrientation.VerticalPlus180;
                        }

                    default:
                        return this.textOrientation;
                }
            }
        }

        #endregion TextOrientation

        #region TextPlacement

        /// <summary>
        /// Returns or sets the placement of texts relative to images within the control.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraOfficeNavBar_P_TextPlacement")]
        public TextPlacement TextPlacement
        {
            get
            {
                return this.textPlacement;
            }

            set
            {
                NavBarUtilities.ValidateEnum(typeof(TextPlacement), value);

                if (value != this.textPlacement)
                {
                    this.textPlacement = value;
                    this.NotifyPropChange(PropertyIds.TextPlacement);
                }
            }
        }

        /// <summary>
        /// Returns true when the <see cref="TextPlacement"/> should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextPlacement() { return TextPlacement.Default != this.textPlacement; }

        /// <summary>
        /// Resets the <see cref="TextPlacement"/> to its default value.
        /// </summary>
        public void ResetTextPlacement() { this.TextPlacement = TextPlacement.Default; }

        /// <summary>
        /// Returns the resolved text placement.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TextPlacement TextPlacementResolved
        {
            get
            {
                if (this.textPlacement != TextPlacement.Default)
                    return this.textPlacement;

                // Default direction depends on orientation of the control
                //
                if (this.OrientationResolved == NavBarOrientation.Vertical)
                    return TextPlacement.ImageAbove;
                else
                    return TextPlacement.ImageLeft;
            }
        }

        #endregion TextPlacement

        /// <summary>
        /// Returns a reference to the <see cref="UIElement"/> that represents the <see cref="UltraWinOfficeNavBar.UltraOfficeNavBar"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Infragistics.Win.UltraWinOfficeNavBar.UIElements.UltraOfficeNavBarUIElement UIElement
        {
            get { return this.ControlUIElement as UltraOfficeNavBarUIElement; }
        }

        #region VisibleItems

        /// <summary>
        /// Returns a collection of items within the control that are visible at this time.
        /// </summary>
        /// <remarks>
        /// <p class="body">An item is added to the <b>VisibleItems</b> collection when its at least one of its properties that affects its visibility is set to true.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VisibleItemsCollection VisibleItems
        {
            get
            {
                if (this.visibleItems == null)
                    this.visibleItems = new VisibleItemsCollection(this);

                return this.visibleItems;
            }
        }

        #region NAS9.1 - Ultra Peek
        /// <summary>
        /// Handles the property change notification for this control or its sub-objects.
        /// </summary>
        /// <param name="e">Provides information about the notification and the encapsulated PropChangeInfo object.</param>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (this.preventPropChangeNotification)
                return;

            Infragistics.Shared.PropChangeInfo pci = e.ChangeInfo.FindTrigger(null);

            if (null == pci)
                pci = e.ChangeInfo;

            if (pci.PropId is PropertyIds)
            {
                switch((PropertyIds)pci.PropId)
                {
                    case PropertyIds.ImageTransparentColor:
                    case PropertyIds.ImageReplacementColor:
                    case PropertyIds.ImageReplacementAlpha:
                    case PropertyIds.BorderStyle:
                    case PropertyIds.UsePressAnimation:
                        StyleUtils.DirtyCachedPropertyVals(this);
                        break;
                    case PropertyIds.Style:
                        StyleUtils.DirtyCachedPropertyVals(this);

                        // Reset the default image for the navigation bar
                        //
                        if (this.defaultItemImage != null)
                        {
                            this.defaultItemImage.Dispose();
                            this.defaultItemImage = null;
                        }
                        break;

                    case PropertyIds.PeekCaption:
                    case PropertyIds.PeekCaptionMargin:
                    case PropertyIds.PeekContentMargin:

                        if (this.peekControl != null)
                        {
                            ItemPeekInfo pi = this.peekControl.PeekOwner as ItemPeekInfo;

                            if (null != pi)
                                pi.FireUpdatePeekEvent();
                        }
                        break;
                }
            }

            this.BumpLayoutVersion();
            this.SafeDirtyChildElements(true);

            base.OnPropertyChanged(e);
        } 
        #endregion // NAS9.1 - Ultra Peek

        #endregion VisibleItems

        #endregion Public Properties

        #region Internal Properties

        internal MicrosoftColorTable ColorTable
        {
            get { return NavBarUtilities.GetColorTable(this.StyleResolved); }
        }

        internal UIElementBorderStyle DefaultBorderStyleResolved
        {
            get
            {
                switch (this.StyleResolved)
                {
                    case NavBarStyle.Office2003:
                    case NavBarStyle.Office2007:
                    case NavBarStyle.Office2010:
                    case NavBarStyle.ScenicRibbon:
                    case NavBarStyle.VisualStudio2005:
                        return UIElementBorderStyle.Solid;

                    case NavBarStyle.Office2013:
                    default:
                        return UIElementBorderStyle.None;
                }
            }
        }

        internal UIElementBorderStyle DefaultItemBorderStyleResolved
        {
            get
            {
                switch (this.StyleResolved)
                {
                    case NavBarStyle.ScenicRibbon:
                        return UIElementBorderStyle.Rounded1;

                    case NavBarStyle.Office2003:
                    case NavBarStyle.Office2007:
                    case NavBarStyle.VisualStudio2005:
                        return UIElementBorderStyle.Solid;

                    case NavBarStyle.Office2010:
                        return UIElementBorderStyle.Rounded4Thick;

                    default:
                        return UIElementBorderStyle.None;
                }
            }
        }

        internal Image DefaultItemImage
        {
            get
            {
                if (this.defaultItemImage == null)
                {
                    string imageName;

                    switch (this.StyleResolved)
                    {
                        case NavBarStyle.Office2007:
                            imageName = "2007";
                            break;

                        case NavBarStyle.Office2010:
                            imageName = "2010";
                            break;

                        case NavBarStyle.Office2013:
                        case NavBarStyle.Default:
                            imageName = "2013";
                            break;

                        default:
                            imageName = "Other";
                            break;
                    }

                    using (System.IO.Stream stream = typeof(UltraOfficeNavBar).Assembly.GetManifestResourceStream(string.Format("Infragistics.Win.UltraWinOfficeNavBar.Images.DefaultImage{0}.png", imageName)))
                        this.defaultItemImage = Image.FromStream(stream).Clone() as Image;
                }

                return this.defaultItemImage;
            }
        }

        internal ItemDisplayStyle DisplayStyleDefaultResolved
        {
            get
            {
                if (this.customizationSettings == null)
                    return ItemDisplayStyle.Default;

                return this.customizationSettings.DisplayStyleDefault;
            }
        }

        internal DragManager DragManager
        {
            get
            {
                if (this.dragManager == null)
                    this.dragManager = new DragManager(this);

                return this.dragManager;
            }
        }

        /// <summary>
        /// Returns whether the <see cref="OverflowMenuButtonUIElement"/> is shown in the control.
        /// </summary>
        private bool HasOverflowItems
        {
            get { return !this.VisibleItems.IsLastVisibleItem(indexOfLastDisplayedItem); }
        }

        internal ContextMenuManager InternalContextMenuManager
        {
            get
            {
                if (this.internalContextMenuManager == null)
                {
                    this.internalContextMenuManager = new ContextMenuManager();
                    this.internalContextMenuManager.Style = Infragistics.Win.IGControls.MenuStyle.Office2010;
                    this.internalContextMenuManager.ResolveOwnerStyledMenuAppearance += this.OnInternalContextMenuResolveOwnerStyledMenuAppearance;
                    this.internalContextMenuManager.ResolveOwnerStyledMenuItemAppearance += this.OnInternalContextMenuResolveOwnerStyledMenuItemAppearance;
                }

                return this.internalContextMenuManager;
            }
        }

        internal ContextMenuItem InternalCustomizationMenuItem
        {
            get
            {
                if (this.internalCustomizationMenuItem == null)
                {
                    this.internalCustomizationMenuItem = new ContextMenuItem();
                    this.internalCustomizationMenuItem.Text = SR.GetString("OverflowMenu_NavigationOptions_Text");
                    this.internalCustomizationMenuItem.Click += this.OnInternalCustomizationMenuItemClick;
                }

                return this.internalCustomizationMenuItem;
            }
        }

        internal ContextMenuItem InternalMenuSeparator
        {
            get
            {
                if (this.internalMenuSeparator == null)
                {
                    this.internalMenuSeparator = ContextMenuManager.CreateSeparator();
                    this.internalMenuSeparator.Text = "-";
                }

                return this.internalMenuSeparator;
            }
        }

        internal bool InternalDesignerChangeNotificationsDisabled
        {
            get { return this.DesignerChangeNotificationsDisabled; }
            set
            {
                if (value)
                    this.internalDesignerChangeNotificationsDisabled++;
                else
                    this.internalDesignerChangeNotificationsDisabled--;

                this.DesignerChangeNotificationsDisabled = this.internalDesignerChangeNotificationsDisabled != 0;
            }
        }

        /// <summary>
        /// Returns whether the control is in design mode.
        /// </summary>
        internal bool IsDesignMode
        {
            get { return this.DesignMode; }
        }

        /// <summary>
        /// Returns whether a drag opertion for an <see cref="NavBarItem"/> is already in progress.
        /// </summary>
        internal bool IsDragInProgress
        {
            get
            {
                if (this.dragManager == null)
                    return false;

                return this.dragManager.IsDragging;
            }
        }

        internal int ItemSpacing
        {
            get
            {
                if (this.StyleResolved == NavBarStyle.Office2010)
                    return Constants.Office2010ItemSpacing;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Gets a value indicating the current layout version.
        /// </summary>
        internal int LayoutVersion
        { get; private set; }

        /// <summary>
        /// UltraOfficeNavBar uses a single Peek control to display item peek information.
        /// </summary>
        internal PeekControl PeekControl
        {
            get
            {
                if (this.peekControl == null)
                {
                    this.peekControl = new PeekControl(this.ComponentRole, StyleUtils.GetRoleName(StyleUtils.Role.OfficeNavBarPeek), StyleUtils.GetRoleName(StyleUtils.Role.OfficeNavBarPeekCaption));
                    this.peekControl.EditorButtonClick += this.OnEditorButtonClick;
                }

                return this.peekControl;
            }
        }

        internal int StaticExtent
        {
            get
            {
                // Ensure that the extent of the control is at least 30 pixels.
                //
                return Math.Max((this.OrientationResolved == NavBarOrientation.Horizontal ? base.Height : base.Width), 30);
            }
        }
        private SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        {
            get
            {
                if (this.subObjectPropChangeHandler == null)
                    this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

                return this.subObjectPropChangeHandler;
            }
        }

        #endregion Internal Properties
        #endregion Properties

        #region Base Class Overrides

        /// <summary>
        /// Returns the main element of the control.
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                if (this.controlElement == null)
                    this.controlElement = new UltraOfficeNavBarUIElement(this);

                if (this.controlElement.Rect.IsEmpty)
                {
                    if (!this.Size.IsEmpty)
                        this.controlElement.Rect = new Rectangle(Point.Empty, this.Size);
                }

                return this.controlElement;
            }
        }

        /// <summary>
        /// Returns a new role for this control.
        /// </summary>
        /// <returns></returns>
        protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
        {
            return new UltraOfficeNavBarRole(this);
        }

        /// <summary>
        /// Retrieves the default <see cref="DefaultableBoolean"/> value for <see cref="UltraControlBase.ResolvedUseOsThemes"/> when the reference of the <see cref="UltraControlBase.UseOsThemes"/> property is <see cref="DefaultableBoolean.Default"/>.
        /// </summary>
        /// <returns>This property always returns <see cref="DefaultableBoolean.False"/>.</returns>
        /// <seealso cref="UltraControlBase.ResolvedUseOsThemes"/>
        protected override DefaultableBoolean DefaultResolvedUseOsThemes { get { return DefaultableBoolean.False; } }

        /// <summary>
        /// Overridable property that returns the default size for the control.
        /// </summary>
        /// <returns></returns>
        protected override Size DefaultSize
        {
            get
            {
                return new Size(45, 45);
            }
        }

        /// <summary>
        /// Handles the cleanup associated with the control when it is disposed.
        /// </summary>
        /// <param name="disposing">True if discretionary code performing finalization should be executed.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose (disposing);

            if (disposing)
            {
                this.StopPeekTimer();
                this.pendingPeekShowingItem = null;
                this.HidePeek();

                if (this.peekControl != null)
                {
                    this.peekControl.EditorButtonClick -= this.OnEditorButtonClick;
                    this.peekControl.Dispose();
                    this.peekControl = null;
                }

                if ( null != this.appearanceHolder )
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

                if (this.visibleItems != null)
                {
                    this.visibleItems.ClearInternal();
                    this.visibleItems = null;
                }

                if (this.itemSettings != null)
                {
                    this.itemSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.itemSettings.Dispose();
                    this.itemSettings = null;
                }

                if (this.customizationSettings != null)
                {
                    this.customizationSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.customizationSettings.Dispose();
                    this.customizationSettings = null;
                }

                if ( this.overflowAppearances != null )
                {
                    this.overflowAppearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.overflowAppearances.Dispose();
                    this.overflowAppearances = null;
                }

                if (this.defaultItemImage != null)
                {
                    this.defaultItemImage.Dispose();
                    this.defaultItemImage = null;
                }

                if (this.internalCustomizationMenuItem != null)
                {
                    this.internalCustomizationMenuItem.Click -= this.OnInternalCustomizationMenuItemClick;
                    this.internalCustomizationMenuItem.Dispose();
                    this.internalCustomizationMenuItem = null;
                }

                if (this.internalMenuSeparator != null)
                {
                    this.internalMenuSeparator.Dispose();
                    this.internalMenuSeparator = null;
                }

                if (this.internalContextMenuManager != null)
                {
                    this.internalContextMenuManager.ResolveOwnerStyledMenuAppearance -= this.OnInternalContextMenuResolveOwnerStyledMenuAppearance;
                    this.internalContextMenuManager.ResolveOwnerStyledMenuItemAppearance -= this.OnInternalContextMenuResolveOwnerStyledMenuItemAppearance;
                    this.internalContextMenuManager.Dispose();
                    this.internalContextMenuManager = null;
                }

                if (this.dragManager != null)
                {
                    this.dragManager.Dispose();
                    this.dragManager = null;
                }

                if (this.license != null)
                {
                    this.license.Dispose();
                    this.license = null;
                }
            }
        }

        #region Dock

        /// <summary>
        /// Returns or sets which border of the container control the object is docked to. (Default: Bottom)
        /// </summary>
        /// <remarks>
        /// <p class="body">Dock values specify which edge of an container an <b>UltraOfficeNavBar </b>control is aligned to. Docking an <b>UltraOfficeNavBar</b> object to an edge of its parent results in the object always being displayed along that edge, and it is sized accordingly.</p>
        /// <p class="body">In contrast with other containers such as the <see cref="UltraWinTabControl.UltraTabControl"/> and <see cref="UltraWinDock.UltraDockManager"/>, the <b>Dock</b> property default is Bottom.</p>
        /// <p class="body">Setting the Dock Property to None disables docking. 
        /// This property can be set to one of the DockStyle constants, 
        /// including <see cref="DockStyle.Left"/>, <see cref="DockStyle.Right"/>, 
        /// <see cref="DockStyle.Top"/>, and <see cref="DockStyle.Bottom"/>. 
        /// You can use the <see cref="Control.Location"/> and <see cref="Control.Size"/> properties  or the <see cref="Control.Left"/>, <see cref="Control.Top"/>, <see cref="Control.Width"/>, and <see cref="Control.Height"/> properties  to specify the location and size of the control.</p> 
        ///<p class="body">DockStyle can be programmatically examined using the <see cref="Control.Dock"/> property and set using any of the <see cref="DockStyle"/> values.</p>
        /// </remarks>
		[DefaultValue(DockStyle.Bottom)]
        [LocalizedDescription("LD_UltraOfficeNavBar_P_Dock")]
        [LocalizedCategory("LC_Layout")]
        public override DockStyle Dock
        {
            get { return base.Dock; }
            set { base.Dock = value; }
        }
        #endregion // Dock

        /// <summary>
        /// Called when the Office 2007 color scheme changes.
        /// </summary>
		protected override void OnOffice2007ColorSchemeChanged()
        {
            if (this.InvokeRequired)
            {
                // Exceptions thrown while invoking on the UI thread are swallowed so that
                // they are not re-thrown back to the caller.
                //
                try
                {
                    this.Invoke(new MethodInvoker(delegate
                        {
                            this.OnOffice2007ColorSchemeChanged();
                        }));
                }
                catch { }
                return;
            }

            this.Invalidate();
        }
        /// <summary>
        /// Called when the Office 2010 color scheme changes.
        /// </summary>
        protected override void OnOffice2010ColorSchemeChanged()
        {
            if (this.InvokeRequired)
            {
                // Exceptions thrown while invoking on the UI thread are swallowed so that
                // they are not re-thrown back to the caller.
                //
                try
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        this.OnOffice2010ColorSchemeChanged();
                    }));
                }
                catch { }
                return;
            }

            this.Invalidate();
        }

        /// <summary>
        /// Called when the color scheme is changed in an Office 2013-capable (ie. the appearance style, theme, or accent color change).
        /// </summary>
        protected override void OnOffice2013ColorSchemeChanged()
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new MethodInvoker(() => this.OnOffice2013ColorSchemeChanged()));
                }
                catch { }

                return;
            }

            this.Invalidate();
        }

        /// <summary>
        /// Method for handling changes to sub-object properties.
        /// </summary>
        /// <param name="pci">Provides information about the property change.</param>
        private void OnSubObjectPropChanged(PropChangeInfo pci)
        {
            if (this.IsInitializing)
                return;

            object source = pci == null ? null : pci.Source;
            PropertyIds id = PropertyIds.None;

            if (source == this.items)
                id = PropertyIds.Items;
            else if (source == this.appearances)
                id = PropertyIds.Appearances;
            else if (source == this.itemSettings)
                id = PropertyIds.ItemSettings;
            else if (source == this.customizationSettings)
                id = PropertyIds.CustomizationSettings;
            else if (source == this.overflowAppearances)
                id = PropertyIds.OverflowAppearances;
            else if (this.appearanceHolder != null && this.appearanceHolder.HasAppearance && source == this.appearanceHolder.RootAppearance)
                id = PropertyIds.Appearance;

            this.SafeDirtyChildElements();
            this.NotifyPropChange(id, pci);
        }

        #region BackColor

        /// <summary>
        /// This property is not relevant for this class.
        /// 
        /// <p><class="note"><b>Note:</b>
        /// Returns a value indicating the background color of the control. Use the <see cref="Appearance"/> property instead.
        /// <seealso cref="UltraControlBase.Appearance"/></p>
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override System.Drawing.Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        #endregion //BackColor

        #region ForeColor

        /// <summary>
        /// This property is not relevant for this class.
        /// 
        /// <p><class="note"><b>Note:</b>
        /// Returns a value indicating the foreground color of the control. Use the <see cref="Appearance"/> property instead.
        /// <seealso cref="UltraControlBase.Appearance"/></p>
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }

        #endregion //ForeColor

        #region BackgroundImage

        /// <summary>
        /// This property is not relevant for this class.
        /// 
        /// <p><class="note"><b>Note:</b>
        /// Returns a value indicating the background image of the control. Use the <see cref="Appearance"/> property instead.
        /// <seealso cref="UltraControlBase.Appearance"/></p>
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override System.Drawing.Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

        #endregion //BackgroundImage

        #region IMEMode

        /// <summary>
        /// This property is not relevant for this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ImeMode ImeMode
        {
            get { return base.ImeMode; }
            set { base.ImeMode = value; }
        }
        #endregion //IMEMode

        #endregion Base Class Overrides

        #region Private Methods

        private NavBarItem GetItem(object context)
        {
            PeekControl peekControl = context as PeekControl;
            if (peekControl != null)
            {
                ItemPeekInfo peekInfo = peekControl.PeekOwner as ItemPeekInfo;

                if (peekInfo != null)
                    return peekInfo.Item;
            }

            return null;
        }

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// Increments the layout version, wrapping around when the maximum value is reached.
        /// </summary>
        internal void BumpLayoutVersion()
        {
            if (this.LayoutVersion < int.MaxValue)
                this.LayoutVersion++;
            else
                this.LayoutVersion = int.MinValue;
        }

        /// <summary>
        /// Dirties the child elements of the control element, optionally verifying them and updating the control.
        /// </summary>
        internal void DirtyControlElement(bool invalidate = true, bool verify = false, bool update = false)
        {
            UIElement element = this.UIElement;

            if (element != null)
            {
                element.DirtyChildElements(invalidate);

                if (verify)
                    element.VerifyChildElements();

                if (update)
                    this.Update();
            }
        }

        /// <summary>
        /// Returns the color map used to draw an item image, or null if no colors need to be replaced.
        /// </summary>
        internal System.Drawing.Imaging.ColorMap[] GetImageColorMapTable(object appearanceImage, Color resolvedForeColor)
        {
            List<System.Drawing.Imaging.ColorMap> colorMaps = new List<System.Drawing.Imaging.ColorMap>();

            Color transparentColor = this.ImageTransparentColorResolved;

            if (this.ImageList != null && this.ImageList.TransparentColor != Color.Transparent && appearanceImage != null && !(appearanceImage is Image))
                transparentColor = this.ImageList.TransparentColor;

            if (transparentColor != Color.Transparent && !transparentColor.IsEmpty)
            {
                System.Drawing.Imaging.ColorMap transparentMap = new System.Drawing.Imaging.ColorMap();
                transparentMap.NewColor = Color.Transparent;
                transparentMap.OldColor = transparentColor;
                colorMaps.Add(transparentMap);
            }

            if (!this.ImageReplacementColor.IsEmpty && !resolvedForeColor.IsEmpty)
            {
                System.Drawing.Imaging.ColorMap replacementMap = new System.Drawing.Imaging.ColorMap();
                replacementMap.NewColor = Color.FromArgb(this.ImageReplacementAlphaResolved, resolvedForeColor);
                replacementMap.OldColor = this.ImageReplacementColor;
                colorMaps.Add(replacementMap);
            }

            if (colorMaps.Count == 0)
                return null;

            return colorMaps.ToArray();
        }

        /// <summary>
        /// Returns the <see cref="NavBarItem"/> located at the specified point within the bounds of the control.
        /// </summary>
        /// <param name="point">A point with the coordinates to use for the search.</param>
        /// <returns>Item located at the specified point within the bounds of the control.</returns>
        public NavBarItem GetItemAtPoint(Point point)
        {
            NavBarItemUIElement itemElement;

            return GetItemAtPoint(point, out itemElement);
        }

        /// <summary>
        /// Returns the <see cref="NavBarItem"/> located at the specified point within the bounds  of the control.
        /// </summary>
        /// <param name="point">A point (relative to the top-left corner of the control) that represents the item you want to find the <see cref="NavBarItemUIElement"/> for.</param>
        /// <param name="itemElement">Reference to the <see cref="NavBarItemUIElement"/> found at the specified point.</param>
        /// <returns>Item located at the specified point within the bounds of the control.</returns>
        public NavBarItem GetItemAtPoint(Point point, out NavBarItemUIElement itemElement)
        {
            ControlUIElementBase controlElement = this.UIElement;

            controlElement.VerifyChildElements();

            // Get the element at the point
            UIElement element = controlElement.ElementFromPoint(point);

            if (element != null)
            {
                itemElement = element.GetAncestor(typeof(NavBarItemUIElement)) as NavBarItemUIElement;
                if (itemElement != null)
                    return itemElement.Item;
            }

            itemElement = null;
            return null;
        }

        /// <summary>
        /// Returns the UIElement associated with the given context object
        /// </summary>
        /// <param name="context">The object for which the UIElement is being requested</param>
        /// <returns>the UIElement associated with the given context object</returns>
        internal UIElement GetUIElement(object context)
        {
            UltraOfficeNavBarUIElement controlElement = this.UIElement;

            if (null == this.controlElement)
                return null;

            if (null == context)
                return controlElement;

            Type contextType = context.GetType();

            if (contextType.IsSubclassOf(typeof(UltraOfficeNavBar)))
                return controlElement;

            if (context.GetType() == typeof(NavBarItem))
            {
                return this.controlElement.GetDescendant(typeof(NavBarItemUIElement), context);
            }

            return null;
        }

        /// <summary>
        /// Returns the UIElement associated with the specified role name.
        /// </summary>
        /// <param name="roleName"></param>
        /// <returns></returns>
        internal UIRole GetUIRole(String roleName)
        {
            return this.ComponentRole.GetRole(roleName);
        }

        /// <summary>
        /// Hides the peek for the item being shown by the control. If no peek is currently
        /// being shown, nothing will occur.
        /// </summary>
        /// <remarks>
        /// <p class="body">When the <b>HidePeek</b> method is invoked, the control will close the peek for the item being displayed.</p>
        /// <p class="body">This method happens async. If you call this method and then immediately check the <see cref="Infragistics.Win.Peek.PeekControl.Visible"/> property on the
        /// control, it will be true.</p>
        /// </remarks>
        public void HidePeek()
        {
            DropDownManager.CloseDropDown(this);
        }

        #region IsTextRotated

        internal bool IsTextRotated()
        {
            switch (this.TextOrientationResolved)
            {
                case TextOrientation.Horizontal:
                case TextOrientation.VerticalPlus180:
                default:
                    return false;

                case TextOrientation.HorizontalPlus180:
                case TextOrientation.Vertical:
                    return true;
            }
        }

        #endregion // IsTextRotated

        #region IsTextVertical

        internal bool IsTextVertical()
        {
            switch (this.TextOrientationResolved)
            {
                case TextOrientation.Horizontal:
                case TextOrientation.HorizontalPlus180:
                default:
                    return false;

                case TextOrientation.Vertical:
                case TextOrientation.VerticalPlus180:
                    return true;
            }
        }

        #endregion IsTextVertical

        /// <summary>
        /// Called when the application style changes.
        /// </summary>
        internal void OnApplicationStyleChanged()
        {
            this.DirtyControlElement();
        }

        /// <summary>
        /// Notification that the button within the peek was clicked.
        /// </summary>
        /// <param name="sender">The object that sent this notification.</param>
        /// <param name="e">Provides information about the editor button that was clicked.</param>
        private void OnEditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            NavBarItem item = this.GetItem(e.Context);
            if (item == null)
                return;

            this.EventManager.RaiseEvent(UltraOfficeNavBarEventIds.PeekButtonClicked, new PeekButtonClickedEventArgs(item, e));
        }

        private void OnInternalContextMenuResolveOwnerStyledMenuAppearance(object sender, Infragistics.Win.IGControls.IGMenuResolveAppearanceEventArgs e)
        {
            AppearanceData appearanceData = e.Appearance;
            AppearancePropFlags flags = e.RequestedProps;

            NavBarItem item = null;
            Infragistics.Win.IGControls.IGMenuItem menuItem = sender as Infragistics.Win.IGControls.IGMenuItem;
            if (null != menuItem)
                item = menuItem.Tag as NavBarItem;

            ComponentRole compRole = this.ComponentRole;
            ResolutionOrderInfo resOrder = compRole.GetResolutionOrderInfo();

            ItemSettingsResolved settingsResolved = null != item ? item.SettingsResolved : this.ItemSettingsResolved;

            if (null == item)
                settingsResolved.ResolveOverflowItemAppearance(ref appearanceData, ref flags, States.None, compRole.GetRole("OfficeNavBarOverflowMenuItem"), resOrder);
            else
                settingsResolved.ResolveMenuAppearance(ref appearanceData, ref flags, States.None, compRole.GetRole("OfficeNavBarContextMenuItem"), resOrder);

            e.Appearance = appearanceData;
            e.RequestedProps = flags;
        }

        private void OnInternalContextMenuResolveOwnerStyledMenuItemAppearance(object sender, Infragistics.Win.IGControls.IGMenuItemResolveAppearanceEventArgs e)
        {
            AppearanceData appearanceData = e.Appearance;
            AppearancePropFlags flags = e.RequestedProps;

            NavBarItem item = null;

            Infragistics.Win.IGControls.IGMenuItem menuItem = sender as Infragistics.Win.IGControls.IGMenuItem;
            if (null != menuItem)
                item = menuItem.Tag as NavBarItem;

            bool isOverflowItem = null == item;

            if (isOverflowItem)
                item = e.Item.Tag as NavBarItem;

            bool isSelected = e.State.HasFlag(System.Windows.Forms.DrawItemState.Selected);
            States state = States.None;

            if (isSelected)
                state |= States.HotTracking;

            ComponentRole compRole = this.ComponentRole;
            ResolutionOrderInfo resOrder = compRole.GetResolutionOrderInfo();

            ItemSettingsResolved settingsResolved = null != item ? item.SettingsResolved : this.ItemSettingsResolved;

            if (isOverflowItem)
                settingsResolved.ResolveOverflowItemAppearance(ref appearanceData, ref flags, state, compRole.GetRole("OfficeNavBarOverflowMenuItem"), resOrder);
            else
                settingsResolved.ResolveMenuAppearance(ref appearanceData, ref flags, state, compRole.GetRole("OfficeNavBarContextMenuItem"), resOrder);

            e.Appearance = appearanceData;
            e.RequestedProps = flags;

            if (isSelected && appearanceData.BorderAlpha != Alpha.UseAlphaLevel)
            {
                switch (this.StyleResolved)
                {
                    case NavBarStyle.Office2013:
                        break;
                    case NavBarStyle.Office2007:
                    case NavBarStyle.Office2010:
                    case NavBarStyle.ScenicRibbon:
                    case NavBarStyle.WindowsVista:
                        e.BorderStyle = UIElementBorderStyle.Rounded1;
                        break;
                    case NavBarStyle.Office2003:
                    case NavBarStyle.VisualStudio2005:
                        e.BorderStyle = UIElementBorderStyle.Solid;
                        break;

                }
            }
        }

        private void OnInternalCustomizationMenuItemClick(object sender, EventArgs e)
        {
            CustomizationSettings customizationSettings = this.CustomizationSettings;
            CustomizationDialogDisplayingEventArgs customDialogArgs = new CustomizationDialogDisplayingEventArgs(
                customizationSettings.AllowChangeMaxVisibleItems,
                customizationSettings.AllowChangeItemDisplayStyle,
                customizationSettings.AllowedDisplayStyleValues,
                customizationSettings.AllowReorder,
                false);

            this.EventManager.RaiseEvent(UltraOfficeNavBarEventIds.CustomizationDialogDisplaying, customDialogArgs);

            if (customDialogArgs.Cancel)
                return;

            using (CustomizationDialog dialog = new CustomizationDialog(
                this,
                customDialogArgs.AllowChangeMaxVisbleItems,
                customDialogArgs.AllowChangeDisplayStyle,
                customDialogArgs.PossibleDisplayStyleValues,
                customDialogArgs.AllowReorder,
                customDialogArgs.UseCustomFormBorders))
            {
                dialog.Text = string.IsNullOrEmpty(customizationSettings.CustomizationDialogCaption)
                    ? SR.GetString("CustomizationDialog_FormCaption_NavigationOptions")
                    : customizationSettings.CustomizationDialogCaption;

                dialog.ShowDialog(this);
            }

            this.EventManager.RaiseEvent(UltraOfficeNavBarEventIds.CustomizationDialogClosed, new CustomizationDialogClosedEventArgs());
        }

        private void OnPeekShowingTimerTick(object sender, EventArgs e)
        {
            NavBarItem itemToShow = this.pendingPeekShowingItem;

            ShowPeekHelper(itemToShow);
        }

        #region RaiseItemClick

        internal void RaiseItemClick(NavBarItem item, Infragistics.Win.UIActionNotification.UIAction action)
        {
            ItemClickedEventArgs ee = new ItemClickedEventArgs(item);

            this.EventManager.RaiseEvent(UltraOfficeNavBarEventIds.ItemClicked, ee);
        }

        #endregion // RaiseItemClick

        /// <summary>
        /// Resolves the appearance of the control from the application style, the control's <see cref="Appearance"/> and the default values of the current style.
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        internal void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            requestedProps = requestedProps ^ AppearancePropFlags.Image;

            //  the portion of the ID used to identify the appearance
            //  for this type of element
            StyleUtils.Role role = StyleUtils.Role.OfficeNavBar;

            //  Create the role state to use
            RoleState roleState = RoleState.Normal;

            UIRole uiRole = StyleUtils.GetRole(this, role);
            ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this);

            if (uiRole != null && order.UseStyleBefore)
                uiRole.ResolveAppearance(ref appearance, ref requestedProps, roleState);

            if (order.UseControlInfo && this.HasAppearance)
                this.Appearance.MergeData(ref appearance, ref requestedProps);

            if (uiRole != null && order.UseStyleAfter)
                uiRole.ResolveAppearance(ref appearance, ref requestedProps, roleState);

            this.ResolveDefaultAppearance(ref appearance, ref requestedProps);
        }

        private void ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            NavBarStyle style = this.StyleResolved;
            MicrosoftColorTable colorTable = this.ColorTable;

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && ((requestedProps & AppearancePropFlags.BackColor) != 0))
            {
                appearance.BackColor = colorTable.OfficeNavBarBackColor;

                if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && ((requestedProps & AppearancePropFlags.BackColor2) != 0))
            {
                appearance.BackColor2 = colorTable.OfficeNavBarBackColor2;

                if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                    requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
            }

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && ((requestedProps & AppearancePropFlags.BorderColor) != 0))
            {
                appearance.BorderColor = colorTable.OfficeNavBarBorderColor;

                if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
            }

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0))
            {
                switch (style)
                {
                    case NavBarStyle.Office2003:
                    case NavBarStyle.VisualStudio2005:
                        appearance.BackGradientStyle = this.OrientationResolved == NavBarOrientation.Horizontal
                            ? GradientStyle.Vertical
                            : GradientStyle.Horizontal;
                        break;
                    case NavBarStyle.Office2007:
                        appearance.BackGradientStyle = this.OrientationResolved == NavBarOrientation.Horizontal ? (GradientStyle)25 : (GradientStyle)31;
                        break;
                    case NavBarStyle.WindowsVista:
                        appearance.BackGradientStyle = this.OrientationResolved == NavBarOrientation.Horizontal 
                            ? (GradientStyle)35 
                            : (GradientStyle)36;
                        break;
                    case NavBarStyle.ScenicRibbon:
                        appearance.BackGradientStyle = this.OrientationResolved == NavBarOrientation.Horizontal
                            ? GradientStyle.Vertical
                            : GradientStyle.Horizontal;
                        break;
                }

                if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                    requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
            }

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientAlignment) && ((requestedProps & AppearancePropFlags.BackGradientAlignment) != 0))
            {
                if (style == NavBarStyle.WindowsVista)
                    appearance.BackGradientAlignment = GradientAlignment.Container;

                if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientAlignment))
                    requestedProps = requestedProps & ~AppearancePropFlags.BackGradientAlignment;
            }

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) && ((requestedProps & AppearancePropFlags.ForeColor) != 0))
            {
                appearance.ForeColor = colorTable.OfficeNavBarForeColor;

                if (appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                    requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
            }

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.FontName) && ((requestedProps & AppearancePropFlags.FontName) != 0))
            {
                switch (style)
                {
                    case NavBarStyle.Office2003:
                    case NavBarStyle.Office2007:
                    case NavBarStyle.Office2010:
                    case NavBarStyle.VisualStudio2005:
                    case NavBarStyle.WindowsVista:
                        appearance.FontData.Name = "Segoe UI";
                        break;
                    case NavBarStyle.Office2013:
                    case NavBarStyle.ScenicRibbon:
                    default:
                        appearance.FontData.Name = "Segoe UI Light";
                        break;
                }

                requestedProps = requestedProps & ~AppearancePropFlags.FontName;
            }

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.FontSize) && ((requestedProps & AppearancePropFlags.FontSize) != 0))
            {
                switch (style)
                {
                    case NavBarStyle.Office2007:
                    case NavBarStyle.ScenicRibbon:
                    case NavBarStyle.WindowsVista:
                        appearance.FontData.SizeInPoints = 14;
                        break;
                    case NavBarStyle.Office2003:
                    case NavBarStyle.Office2010:
                    case NavBarStyle.VisualStudio2005:
                        appearance.FontData.SizeInPoints = 16;
                        break;
                    default:
                        appearance.FontData.SizeInPoints = 20;
                        break;
                }

                requestedProps = requestedProps & ~AppearancePropFlags.FontSize;
            }
        }

        internal void ResolveDefaultItemAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, States phase, States state)
        {
            MicrosoftColorTable colorTable = this.ColorTable;
            var isSelected = state.HasFlag(States.Selected);

            switch (phase)
            {
                case States.Pressed:
                    {
                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && ((requestedProps & AppearancePropFlags.BackColor) != 0))
                        {
                            appearance.BackColor = colorTable.OfficeNavBarItemPressedBackColor;

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                        }

                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && ((requestedProps & AppearancePropFlags.BackColor2) != 0))
                        {
                            appearance.BackColor2 = colorTable.OfficeNavBarItemPressedBackColor2;

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                                requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
                        }

                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0))
                        {
                            switch (this.style)
                            {
                                case NavBarStyle.ScenicRibbon:
                                    appearance.BackGradientStyle = this.OrientationResolved == NavBarOrientation.Horizontal
                                        ? (GradientStyle)24
                                        : (GradientStyle)30;
                                    break;
                            }

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                                requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                        }

                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && ((requestedProps & AppearancePropFlags.BorderColor) != 0))
                        {
                            appearance.BorderColor = colorTable.OfficeNavBarItemPressedBorderColor;

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                        }

                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2) && ((requestedProps & AppearancePropFlags.BorderColor2) != 0))
                        {
                            appearance.BorderColor2 = colorTable.OfficeNavBarItemPressedBorderColor2;

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
                                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
                        }

                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) && ((requestedProps & AppearancePropFlags.ForeColor) != 0))
                        {
                            appearance.ForeColor = colorTable.OfficeNavBarItemPressedForeColor;

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                                requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
                        }

                    }
                    
                    break;

                case States.HotTracking:
                    {
                        if (isSelected)
                        {
                            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && ((requestedProps & AppearancePropFlags.BackColor) != 0))
                            {
                                appearance.BackColor = colorTable.OfficeNavBarItemHotTrackedBackColor;

                                if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                                    requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                            }

                            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && ((requestedProps & AppearancePropFlags.BackColor2) != 0))
                            {
                                appearance.BackColor2 = colorTable.OfficeNavBarItemHotTrackedBackColor2;

                                if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                                    requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
                            }

                            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && ((requestedProps & AppearancePropFlags.BorderColor) != 0))
                            {
                                appearance.BorderColor = colorTable.OfficeNavBarItemHotTrackedBorderColor;

                                if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                                    requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                            }

                            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2) && ((requestedProps & AppearancePropFlags.BorderColor2) != 0))
                            {
                                appearance.BorderColor2 = colorTable.OfficeNavBarItemHotTrackedBorderColor2;

                                if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
                                    requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
                            }

                            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) && ((requestedProps & AppearancePropFlags.ForeColor) != 0))
                            {
                                appearance.ForeColor = colorTable.OfficeNavBarItemSelectedForeColor;

                                if (appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                                    requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
                            }
                        }

                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && ((requestedProps & AppearancePropFlags.BackColor) != 0))
                        {
                            appearance.BackColor = colorTable.OfficeNavBarItemHotTrackedBackColor;

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                        }

                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && ((requestedProps & AppearancePropFlags.BackColor2) != 0))
                        {
                            appearance.BackColor2 = colorTable.OfficeNavBarItemHotTrackedBackColor2;

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                                requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
                        }

                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0))
                        {
                            switch (this.style)
                            {
                                case NavBarStyle.ScenicRibbon:
                                    appearance.BackGradientStyle = this.OrientationResolved == NavBarOrientation.Horizontal
                                        ? (GradientStyle)24
                                        : (GradientStyle)33;
                                    break;
                            }

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                                requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                        }

                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && ((requestedProps & AppearancePropFlags.BorderColor) != 0))
                        {
                            appearance.BorderColor = colorTable.OfficeNavBarItemHotTrackedBorderColor;

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                        }

                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2) && ((requestedProps & AppearancePropFlags.BorderColor2) != 0))
                        {
                            appearance.BorderColor2 = colorTable.OfficeNavBarItemHotTrackedBorderColor2;

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
                                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
                        }

                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) && ((requestedProps & AppearancePropFlags.ForeColor) != 0))
                        {
                            appearance.ForeColor = colorTable.OfficeNavBarItemHotTrackedForeColor;

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                                requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
                        }
                    }

                    break;
                case States.None:
                    {
                        if (isSelected)
                        {
                            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && ((requestedProps & AppearancePropFlags.BackColor) != 0))
                            {
                                appearance.BackColor = colorTable.OfficeNavBarItemSelectedBackColor;

                                if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                                    requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                            }

                            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && ((requestedProps & AppearancePropFlags.BackColor2) != 0))
                            {
                                appearance.BackColor2 = colorTable.OfficeNavBarItemSelectedBackColor2;

                                if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                                    requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
                            }

                            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0))
                            {
                                switch (this.style)
                                {
                                    case NavBarStyle.Office2010:
                                        appearance.BackGradientStyle = this.OrientationResolved == NavBarOrientation.Horizontal
                                            ? GradientStyle.VerticalBump
                                            : GradientStyle.HorizontalBump;
                                        break;
                                    case NavBarStyle.ScenicRibbon:
                                        appearance.BackGradientStyle = this.OrientationResolved == NavBarOrientation.Horizontal
                                            ? GradientStyle.GlassTop37
                                            : (GradientStyle)21;
                                        break;
                                }

                                if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                                    requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                            }

                            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && ((requestedProps & AppearancePropFlags.BorderColor) != 0))
                            {
                                appearance.BorderColor = colorTable.OfficeNavBarItemSelectedBorderColor;

                                if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                                    requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                            }

                            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2) && ((requestedProps & AppearancePropFlags.BorderColor2) != 0))
                            {
                                appearance.BorderColor2 = colorTable.OfficeNavBarItemSelectedBorderColor2;

                                if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
                                    requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
                            }

                            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) && ((requestedProps & AppearancePropFlags.ForeColor) != 0))
                            {
                                appearance.ForeColor = colorTable.OfficeNavBarItemSelectedForeColor;

                                if (appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                                    requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
                            }
                        }

                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) && ((requestedProps & AppearancePropFlags.ForeColor) != 0))
                        {
                            appearance.ForeColor = colorTable.OfficeNavBarForeColor;

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                                requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
                        }

                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && ((requestedProps & AppearancePropFlags.BorderColor) != 0))
                        {
                            appearance.BorderColor = Color.Transparent;
                            requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                        }

                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2) && ((requestedProps & AppearancePropFlags.BorderColor2) != 0))
                        {
                            appearance.BorderColor2 = Color.Transparent;
                            requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
                        }

                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) && ((requestedProps & AppearancePropFlags.TextHAlign) != 0))
                        {
                            appearance.TextHAlign = HAlign.Center;
                            requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
                        }

                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) && ((requestedProps & AppearancePropFlags.TextVAlign) != 0))
                        {
                            appearance.TextVAlign = VAlign.Middle;
                            requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
                        }

                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) && ((requestedProps & AppearancePropFlags.ImageHAlign) != 0))
                        {
                            appearance.ImageHAlign = HAlign.Center;
                            requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
                        }

                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) && ((requestedProps & AppearancePropFlags.ImageVAlign) != 0))
                        {
                            appearance.ImageVAlign = VAlign.Middle;
                            requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
                        }
                    }

                    break;
            }
        }

        internal void ResolveDefaultMenuItemAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, States phase, States state)
        {
            MicrosoftColorTable colorTable = this.ColorTable;

            switch (phase)
            {                
                case States.HotTracking:
                    {
                            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && ((requestedProps & AppearancePropFlags.BackColor) != 0))
                            {
                                appearance.BackColor = colorTable.OfficeNavBarHotTrackedMenuItemBackColor;

                                if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                                    requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                            }

                            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && ((requestedProps & AppearancePropFlags.BackColor2) != 0))
                            {
                                appearance.BackColor2 = colorTable.OfficeNavBarHotTrackedMenuItemBackColor2;

                                if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                                    requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
                            }

                            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) && ((requestedProps & AppearancePropFlags.ForeColor) != 0))
                            {
                                appearance.ForeColor = colorTable.OfficeNavBarHotTrackedMenuItemForeColor;

                                if (appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                                    requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
                            }

                            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && ((requestedProps & AppearancePropFlags.BorderColor) != 0))
                            {
                                appearance.BorderColor = colorTable.OfficeNavBarHotTrackedMenuItemBorderColor;

                                if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                                    requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                            }

                            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2) && ((requestedProps & AppearancePropFlags.BorderColor2) != 0))
                            {
                                appearance.BorderColor2 = colorTable.OfficeNavBarHotTrackedMenuItemBorderColor2;

                                if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
                                    requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;

                            }

                            switch(this.StyleResolved)
                            {
                                case NavBarStyle.Office2013:
                                case NavBarStyle.VisualStudio2005:
                                    break;
                                case NavBarStyle.Office2007:
                                case NavBarStyle.WindowsVista:
                                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0))
                                    {
                                        appearance.BackGradientStyle = (GradientStyle)25;
                                        requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                                    }

                                    requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                                break;
                                
                                case NavBarStyle.Office2010:
                                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0))
                                    {
                                        appearance.BackGradientStyle = GradientStyle.Vertical;
                                        requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                                    }

                                    requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                                break;                                
                                    case NavBarStyle.ScenicRibbon:
                                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0))
                                    {
                                        appearance.BackGradientStyle = (GradientStyle)28;
                                        requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                                    }

                                    requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                                break;
                            }
                    }
                    break;

                case States.None:

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && ((requestedProps & AppearancePropFlags.BackColor) != 0))
                    {
                        appearance.BackColor = colorTable.OfficeNavBarMenuBackColor;

                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                            requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) && ((requestedProps & AppearancePropFlags.ForeColor) != 0))
                    {
                        appearance.ForeColor = colorTable.OfficeNavBarMenuForeColor;

                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                            requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && ((requestedProps & AppearancePropFlags.BorderColor) != 0))
                    {
                        appearance.BorderColor = colorTable.OfficeNavBarMenuBorderColor;

                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                            requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase) && ((requestedProps & AppearancePropFlags.BorderColor3DBase) != 0))
                    {
                        appearance.BorderColor3DBase = colorTable.OfficeNavBarMenuSeparatorColor;

                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
                            requestedProps = requestedProps & ~AppearancePropFlags.BorderColor3DBase;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) && ((requestedProps & AppearancePropFlags.TextHAlign) != 0))
                    {
                        appearance.TextHAlign = HAlign.Left;
                        requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) && ((requestedProps & AppearancePropFlags.TextVAlign) != 0))
                    {
                        appearance.TextVAlign = VAlign.Middle;
                        requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
                    }

                    break;
            }
        }

        internal void ResolveDefaultPeekAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            MicrosoftColorTable colorTable = this.ColorTable;

            // BACK COLOR

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && ((requestedProps & AppearancePropFlags.BackColor) != 0))
            {
                appearance.BackColor = colorTable.OfficeNavBarPeekBackColor;

                if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            // BORDER COLOR

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && ((requestedProps & AppearancePropFlags.BorderColor) != 0))
            {
                appearance.BorderColor = colorTable.OfficeNavBarPeekBorderColor;

                if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
            }

            // TEXT HALIGN

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) && ((requestedProps & AppearancePropFlags.TextHAlign) != 0))
            {
                appearance.TextHAlign = HAlign.Center;
                requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
            }

            // TEXT VALIGN

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) && ((requestedProps & AppearancePropFlags.TextVAlign) != 0))
            {
                appearance.TextVAlign = VAlign.Middle;
                requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
            }
        }

        internal void ResolveDefaultPeekCaptionAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            MicrosoftColorTable colorTable = this.ColorTable;

            // BACK COLOR

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && ((requestedProps & AppearancePropFlags.BackColor) != 0))
            {
                appearance.BackColor = Color.Transparent;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            // BORDER COLOR

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && ((requestedProps & AppearancePropFlags.BorderColor) != 0))
            {
                appearance.BorderColor = Color.Transparent;
                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
            }

            // TEXT HALIGN

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) && ((requestedProps & AppearancePropFlags.TextHAlign) != 0))
            {
                appearance.TextHAlign = HAlign.Center;
                requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
            }

            // TEXT VALIGN

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) && ((requestedProps & AppearancePropFlags.TextVAlign) != 0))
            {
                appearance.TextVAlign = VAlign.Middle;
                requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
            }
        }

        internal void ResolveOverflowAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, States state, UIRole uiRole)
        {
            foreach ( States st in new States[] {States.Pressed, States.HotTracking, States.None} )
            {
                if ( state.HasFlag( st ) )
                    this.ResolveOverflowAppearancePhase( ref appearance, ref requestedProps, st, state & ~States.HotTracking, uiRole );
            }

            // Resolve the control level and other overflow item settings.
            // 
            this.ResolveAppearance( ref appearance, ref requestedProps );
        }

        private void ResolveOverflowAppearancePhase(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, States phase, States state, UIRole uiRole)
        {
            if (this.HasOverflowAppearances)
            {
                ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this);

                switch ( phase )
                {
                    case States.Pressed:
                        if (order.UseStyleBefore && uiRole != null)
                            uiRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Pressed);

                        if ( order.UseControlInfo && this.overflowAppearances.HasPressedAppearance )
                            this.overflowAppearances.PressedAppearance.MergeData( ref appearance, ref requestedProps );

                        if (order.UseStyleAfter && uiRole != null)
                            uiRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Pressed);
                        break;

                    case States.HotTracking:
                        if (order.UseStyleBefore && uiRole != null)
                            uiRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked);

                        if ( order.UseControlInfo && this.overflowAppearances.HasHotTrackedAppearance )
                            this.overflowAppearances.HotTrackedAppearance.MergeData( ref appearance, ref requestedProps );

                        if (order.UseStyleAfter && uiRole != null)
                            uiRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked);
                        break;

                    case States.None:
                        if (order.UseStyleBefore && uiRole != null)
                            uiRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

                        if ( order.UseControlInfo && this.overflowAppearances.HasAppearance )
                            this.overflowAppearances.Appearance.MergeData( ref appearance, ref requestedProps );

                        if (order.UseStyleAfter && uiRole != null)
                            uiRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);
                        break;
                }
            }

            this.ItemSettingsResolved.ResolveAppearancePhase(ref appearance, ref requestedProps, phase, state, uiRole);
        }

        /// <summary>
        /// Dirties the elements associated with the control only if they have been created.
        /// </summary>
        /// <param name="invalidate"></param>
        internal void SafeDirtyChildElements(bool invalidate = true)
        {
            if (this.UIElement != null)
                this.UIElement.DirtyChildElements(invalidate);
        }

        /// <summary>
        /// Show the peek for the specified item until the user moves the mouse or presses any keys on the keyboard.
        /// </summary>
        /// <param name="item"></param>
        /// <remarks>
        /// <p class="body">When the <b>ShowPeek</b> method is invoked on a specific item, that item's peek will remain displayed until the user performs one of the following:</p>
        /// <ul>
        /// <li>Moves the mouse outside the control (this occurs in Office 2010 and Office 2013 styled Office Navigation Bars).</li>
        /// <li>Moves the mouse while over another item (this occurs in Office 2007-styled control).</li>
        /// <li>Presses any key on the keyboard.</li>
        /// <li>Changes focus by clicking on another item.</li>
        /// </ul>
        /// <p class="body">This method happens async. If you call this method and then immediately check the <see cref="Infragistics.Win.Peek.PeekControl.Visible"/> property on the
        /// control, it will be false.</p>
        /// </remarks>
        public void ShowPeek(NavBarItem item)
        {
            this.ShowPeekHelper(item);
        }

        internal void ShowContextMenuHelper(NavBarItem item, Point location)
        {
            ContextMenuManager manager = this.InternalContextMenuManager;

            manager.Tag = item;
            manager.MenuItems.Clear();

            ItemContextMenuEventArgs ee = new ItemContextMenuEventArgs(item, manager.ContextMenu);

            this.EventManager.RaiseEvent(UltraOfficeNavBarEventIds.ItemContextMenuInitializing, ee);

            var menu = ee.Menu;
            var menuItems = menu.MenuItems;

            if ( ee.Cancel || menuItems.Count == 0 )
                return;

            menu.Show(this, location);
        }

        internal void ShowOverflowMenuHelper(Point location)
        {
            ContextMenuManager manager = this.InternalContextMenuManager;
            manager.Tag = null;

            OverflowMenuEventArgs ee = new OverflowMenuEventArgs(manager.ContextMenu);

            manager.MenuItems.Clear();

            // Only add the customization menu item if customizations have been allowed.
            if (this.customizationSettings == null || this.customizationSettings.AllowCustomizations)
            {
                manager.MenuItems.Add(this.InternalCustomizationMenuItem);

                // Only add a separator if there are overflow items.
                //
                if (this.HasOverflowItems)
                    manager.MenuItems.Add(this.InternalMenuSeparator);
            }

            // add the overflow items.
            //
            int lastDisplayedItemIndex = indexOfLastDisplayedItem + 1;
            int visibleItemCount = this.VisibleItems.Count;
            for (int i = lastDisplayedItemIndex; i < visibleItemCount; i++)
            {
                NavBarItem item = this.visibleItems[i];

                if (!item.VisibleResolved)
                    continue;

                ContextMenuItem menuItem = new ContextMenuItem(item.TextResolved);

                menuItem.Tag = item;
                menuItem.Click += (object sender, System.EventArgs clickArgs) =>
                    {
                        this.RaiseItemClick(item, Infragistics.Win.UIActionNotification.UIAction.Click);
                    };

                manager.MenuItems.Add(menuItem);
            }

            this.EventManager.RaiseEvent(UltraOfficeNavBarEventIds.OverflowMenuInitializing, ee);

            var menu = ee.Menu;
            var menuItems = menu.MenuItems;
            
            if ( ee.Cancel || menuItems.Count == 0 )
                return;

            menu.Show(this, location);
        }

        private void ShowPeekHelper(NavBarItem item)
        {
            this.StopPeekTimer();

            // If the same item's peek is already shown, then return.
            // 
            if (this.PeekControl.Visible && this.PeekControl.PeekOwner is ItemPeekInfo)
            {
                ItemPeekInfo currentPeekInfo = (ItemPeekInfo)this.PeekControl.PeekOwner;

                if (currentPeekInfo.Item == item)
                    return;
            }

            PeekOpeningEventArgs peekOpeningEventArgs = new PeekOpeningEventArgs(item);

            this.EventManager.RaiseEvent(UltraOfficeNavBarEventIds.PeekOpening, peekOpeningEventArgs);

            if (peekOpeningEventArgs.Cancel || peekOpeningEventArgs.PeekContent == null)
                return;

            // Hide any open peeks
            this.HidePeek();

            // Styling needs to be set before opening a new peek
            //
            this.peekControl.UseAppStyling = this.UseAppStyling;
            this.peekControl.StyleLibraryName = this.StyleLibraryName;
            this.peekControl.StyleSetName = this.StyleSetName;

            //  Show the peek
            ItemPeekInfo peekInfo = new ItemPeekInfo(peekOpeningEventArgs);

            this.PeekControl.ShowPeek(peekInfo);

            PeekOpenedEventArgs peekOpenedEventArgs = new PeekOpenedEventArgs(item, peekOpeningEventArgs.PeekContent);

            this.EventManager.RaiseEvent(UltraOfficeNavBarEventIds.PeekOpened, peekOpenedEventArgs);
        }

        /// <summary>
        /// Begins a peek show operation for the specified item using the control's auto show delay. If the auto show delay for the
        /// control is 0, the peek is immediately shown.
        /// </summary>
        internal void StartPeekTimer(NavBarItem item)
        {
            // If the peek is already visible then don't start the peek timer.
            // 
            if (null != this.peekControl && Utilities.IsControlOnActiveForm(this.peekControl))
                return;

            if (this.peekShowingTimer != null && this.peekShowingTimer.Enabled)
                this.peekShowingTimer.Stop();

            if (this.IsDisposed || this.Disposing || this.IsDesignMode)
                return;

            int autoShowDelay = this.AutoShowDelay;

            if (autoShowDelay > 0)
            {
                if (this.peekShowingTimer == null)
                {
                    this.peekShowingTimer = Utilities.CreateTimer();
                    this.peekShowingTimer.Enabled = false;
                    this.peekShowingTimer.Tick += new EventHandler(this.OnPeekShowingTimerTick);
                }

                this.pendingPeekShowingItem = item;

                this.peekShowingTimer.Interval = this.AutoShowDelay;
                this.peekShowingTimer.Start();
            }
            else
            {
                this.ShowPeekHelper(item);
            }
        }

        /// <summary>
        /// Stops the peek timer that may currently be running. If the timer is not running, this method has no effect.
        /// </summary>
        internal void StopPeekTimer()
        {
            if ( this.peekShowingTimer != null )
            {
                Timer timer = this.peekShowingTimer;
                this.peekShowingTimer = null;
                timer.Tick -= new EventHandler(OnPeekShowingTimerTick);
                timer.Stop();
                timer.Dispose();
            }
        }
        #endregion Public Methods

        #region IItemSettingsOwner Implementation

        UltraOfficeNavBar IItemSettingsOwner.Control
        {
            get { return this; }
        }

        #endregion IItemSettingsOwner Implementation

        #region ISupportInitialize Implementation

        #region Protected Properties
        internal bool IsInitializing
        {
            get { return this.isInitializing;}
        }
        #endregion Protected Properties
        #region Methods
        #region Public
        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
            this.isInitializing = true;
            this.OnBeginInit();
        }
        void System.ComponentModel.ISupportInitialize.EndInit()
        {
            this.isInitializing = false;
            this.OnEndInit();
        }
        #endregion Public
        #region Protected

        /// <summary>
        /// Invoked at the end of the ISupportInitialize.BeginInit.
        /// </summary>
        protected virtual void OnBeginInit()
        {
        }
        /// <summary>
        /// Overridden. Invoked at the end of the ISupportInitialize.EndInit.
        /// </summary>
        protected virtual void OnEndInit()
        {
        }
        #endregion Protected
        #endregion Methods
        #endregion ISupportInitialize Implementation

        #region IDockingArea Implementation

        int IDockingArea.PriorityLevel
        {
            get
            {
                switch (this.OrientationResolved)
                {
                    case NavBarOrientation.Horizontal:
                        return 360;

                    default:
                        return 340;
                }
            }
        }

        #endregion IDockingArea Implementation

        #region Serialization

        #region Private Methods

        #region LoadFromXml

        private void LoadFromXmlHelper(System.IO.Stream stream, PropertyCategories propertyCategories)
        {
            // Create a soap formatter.
            //
            System.Runtime.Serialization.Formatters.Soap.SoapFormatter soapFormatter = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter();
            soapFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
            System.Runtime.Serialization.IFormatter formatter = soapFormatter;

            this.LoadHelper(stream, propertyCategories, formatter);
        }

        #endregion // LoadFromXml

        #region SaveAsXml

        private void SaveAsXmlHelper(System.IO.Stream stream, PropertyCategories propertyCategories)
        {
            UltraOfficeNavBarStreamer streamer = new UltraOfficeNavBarStreamer(this);

            // Create a soap formatter.
            System.Runtime.Serialization.Formatters.Soap.SoapFormatter soapFormatter = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter(null, new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.Persistence, propertyCategories));
            soapFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
            try
            {
                soapFormatter.Serialize(stream, streamer);
            }
            catch (Exception e)
            {
                throw new System.ApplicationException(SR.GetString("LE_SerializationError"), e);
            }
        }

        #endregion // SaveAsXml

        #endregion Private Methods

        #region Public Methods

        #region SaveAs

        /// <summary>
        /// Serializes the current state of the control to the specified stream.
        /// </summary>
        /// <param name="serializationFormat">The format used to serialize the data.</param>
        /// <param name="stream">The stream to serialize the data to.</param>        
        public void SaveAs(SerializationFormat serializationFormat, System.IO.Stream stream)
        {
            this.SaveAs(serializationFormat, stream, PropertyCategories.All);
        }

        /// <summary>
        /// Serializes the current state of the control to a file with the given filename.
        /// 
        /// </summary>
        /// <param name="serializationFormat">The format used to serialize the data.</param>
        /// <param name="filename">The name of the file to what the data is serialized to.</param>
        public void SaveAs(SerializationFormat serializationFormat, string filename)
        {
            this.SaveAs(serializationFormat, filename, PropertyCategories.All);
        }

        /// <summary>
        /// Serializes a subset of a control's properties to a stream.
        /// </summary>
        /// <param name="serializationFormat">The format used to serialize the data.</param>
        /// <param name="stream">The stream to serialize the data to.</param>
        /// <param name="propertyCategories">The categories of properties to serialize.</param>
        public void SaveAs(SerializationFormat serializationFormat, System.IO.Stream stream, PropertyCategories propertyCategories)
        {
            switch (serializationFormat)
            {
                case SerializationFormat.Binary:
                    this.SaveAsBinaryHelper(stream, propertyCategories);
                    break;
                default:
                    this.SaveAsXmlHelper(stream, propertyCategories);
                    break;
            }
        }

        /// <summary>
        /// Serializes a subset of a control's properties to a file using the specified filename.
        /// </summary>
        /// <param name="serializationFormat">The format used to serialize the data.</param>
        /// <param name="filename">The name of the file to what the data is serialized to.</param>
        /// <param name="propertyCategories">The categories of properties to serialize.</param>
        public void SaveAs(SerializationFormat serializationFormat, string filename, PropertyCategories propertyCategories)
        {
            System.IO.FileStream stream = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            try
            {
                switch (serializationFormat)
                {
                    case SerializationFormat.Binary:
                        this.SaveAsBinaryHelper(stream, propertyCategories);
                        break;
                    default:
                        this.SaveAsXmlHelper(stream, propertyCategories);
                        break;
                }
            }
            finally
            {
                stream.Close();
            }
        }

        #endregion // SaveAs

        #region LoadFrom

        /// <summary>
        /// Reads property settings from a stream containing a previously serialized copy of the control and applies the settings to the object.
        /// </summary>
        /// <param name="serializationFormat">The format used to serialize the data.</param>
        /// <param name="stream">The stream to serialize the data to.</param>
        /// <seealso cref="UltraOfficeNavBar.SaveAs(SerializationFormat, string)"/>
        public void LoadFrom(SerializationFormat serializationFormat, System.IO.Stream stream)
        {
            this.LoadFrom(serializationFormat, stream, PropertyCategories.All);
        }

        /// <summary>
        /// Reads property settings from a file containing a previously serialized copy of the control and applies the settings to the object.
        /// </summary>
        /// <param name="serializationFormat">The format used to serialize the data.</param>
        /// <param name="filename">The name of the file to what the data is serialized to.</param>
        public void LoadFrom(SerializationFormat serializationFormat, string filename)
        {
            this.LoadFrom(serializationFormat, filename, PropertyCategories.All);
        }

        /// <summary>
        /// Reads a subset of property settings from a stream containing a previously serialized copy of the control and applies the settings to the object.
        /// </summary>
        /// <param name="serializationFormat">The format used to serialize the data.</param>
        /// <param name="stream">The stream to serialize the data to.</param>
        /// <param name="propertyCategories">The categories of properties to load.</param>
        public void LoadFrom(SerializationFormat serializationFormat, System.IO.Stream stream, PropertyCategories propertyCategories)
        {
            switch (serializationFormat)
            {
                case SerializationFormat.Binary:
                    this.LoadFromBinaryHelper(stream, propertyCategories);
                    break;
                default:
                    this.LoadFromXmlHelper(stream, propertyCategories);
                    break;
            }
        }

        /// <summary>
        /// Reads a subset of property settings from a file containing a previously serialized copy of the control and applies the settings to the object.
        /// </summary>
        /// <param name="serializationFormat">The format used to serialize the data.</param>
        /// <param name="filename">The name of the file to what the data is serialized to.</param>
        /// <param name="propertyCategories">The categories of properties to load.</param>
        public void LoadFrom(SerializationFormat serializationFormat, string filename, PropertyCategories propertyCategories)
        {
            System.IO.FileStream stream = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            try
            {
                switch (serializationFormat)
                {
                    case SerializationFormat.Binary:
                        this.LoadFromBinaryHelper(stream, propertyCategories);
                        break;
                    default:
                        this.LoadFromXmlHelper(stream, propertyCategories);
                        break;
                }
            }
            finally
            {
                stream.Close();
            }
        }

        #endregion // LoadFrom

        #region LoadFromBinary

        private void LoadFromBinaryHelper(System.IO.Stream stream, PropertyCategories propertyCategories)
        {
            // Create a binary formatter.
            //
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            binaryFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
            System.Runtime.Serialization.IFormatter formatter = binaryFormatter;

            this.LoadHelper(stream, propertyCategories, formatter);
        }

        #endregion // LoadFromBinary

        #region Load

        private void LoadHelper(System.IO.Stream stream, PropertyCategories propertyCategories, System.Runtime.Serialization.IFormatter formatter)
        {
            UltraOfficeNavBarStreamer streamer = null;
            System.ComponentModel.ISupportInitialize thisAsInitializable = this as System.ComponentModel.ISupportInitialize;
            try
            {
                // Prevent painting while the control is being
                // deserialized.
                //
                thisAsInitializable.BeginInit();

                // Associate our custom binder with the formatter. This way if assemblies
                // have a different strong name we can still resolve them when serializing,
                // and a stream that holds a type no layout holds is refused.
                //
                formatter.Binder = new Serialization.Binder();
                try
                {
                    streamer = formatter.Deserialize(stream) as UltraOfficeNavBarStreamer;
                }
                catch (Exception e)
                {
                    throw new System.ApplicationException(SR.GetString("LE_DeserializationError"), e);
                }
                
                List<Control> controlList = new List<Control>(); 

                if ((PropertyCategories.Items & propertyCategories) == PropertyCategories.Items)
                {
                    for (int i = 0, count = this.Items.Count; i < count; i++)
                    {
                        NavBarItem item = this.Items[i];

                        Control peekControl = item != null ? item.PeekContent : null;

                        if (null != peekControl && false == String.IsNullOrEmpty(peekControl.Name))
                        {
                            item.DeserializaedControlName = peekControl.Name;

                            controlList.Add( peekControl );

                            item.PeekContent = null;
                        }
                    }
                }

                if (null != streamer)
                {
                    this.Reset(propertyCategories);
                    this.InitializeFrom(streamer, propertyCategories);
                }

                if ((PropertyCategories.Items & propertyCategories) == PropertyCategories.Items)
                {
                    for (int i = 0, count = this.Items.Count; i < count; i++)
                    {
                        this.Items[i].ResolveDeserializedControl(controlList);
                    }
                }

                // clear any cached property values.
                //
                this.BumpLayoutVersion();
                StyleUtils.DirtyCachedPropertyVals(this);

                if (this.DesignMode)
                    this.NotifyDesignEnvironmentOfChange();
            }
            finally
            {
                thisAsInitializable.EndInit();
            }

            // Invalidate since loading from a file results in appearances being loaded from the file rather
            // than the style's default appearances.
            // 
            this.DirtyControlElement( true /*invalidate*/, false /*verify*/, false /*update*/ );
        }

        #endregion // Load

        #region SaveAsBinary

        private void SaveAsBinaryHelper(System.IO.Stream stream, PropertyCategories propertyCategories)
        {
            UltraOfficeNavBarStreamer streamer = new UltraOfficeNavBarStreamer(this);

            // Create a binary formatter.
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter(null, new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.Persistence, propertyCategories));
            binaryFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
            try
            {
                binaryFormatter.Serialize(stream, streamer);
            }
            catch (Exception e)
            {
                throw new System.ApplicationException(SR.GetString("LE_SerializationError"), e);
            }
        }

        #endregion // SaveAsBinary

        #endregion Public Methods

        #region ISerializationCallback Interface

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        internal void SerializationHelper(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            PropertyCategories categories = context.Context is PropertyCategories ? (PropertyCategories)context.Context : (PropertyCategories)(-1);

            if ((PropertyCategories.General & categories) == PropertyCategories.General)
            {
                if (this.ShouldSerializeAppearance())
                    Utils.SerializeProperty(info, "Appearance", this.appearanceHolder);

                if (this.ShouldSerializeAppearances())
                    Utils.SerializeProperty(info, "Appearances", this.appearances);

                if (this.ShouldSerializeAutoHideDelay())
                    Utils.SerializeProperty(info, "AutoHideDelay", this.autoHideDelay);

                if (this.ShouldSerializeAutoShowDelay())
                    Utils.SerializeProperty(info, "AutoShowDelay", this.autoShowDelay);

                if (this.ShouldSerializeBorderStyle())
                    Utils.SerializeProperty(info, "BorderStyle", this.borderStyle);

                if (this.ShouldSerializeCustomizationSettings())
                    Utils.SerializeProperty(info, "CustomizationSettings", this.customizationSettings);

                if (this.ShouldSerializeImageReplacementAlpha())
                    Utils.SerializeProperty(info, "ImageReplacementAlpha", this.imageReplacementAlpha);

                if (this.ShouldSerializeImageReplacementColor())
                    Utils.SerializeProperty(info, "ImageReplacementColor", this.imageReplacementColor);

                if (this.ShouldSerializeImageSize())
                    Utils.SerializeProperty(info, "ImageSize", this.imageSize);

                if (this.ShouldSerializeImageTransparentColor())
                    Utils.SerializeProperty(info, "ImageTransparentColor", this.imageTransparentColor);

                if (this.ShouldSerializeItemAlignment())
                    Utils.SerializeProperty(info, "ItemAlignment", this.itemAlignment);

                if (this.ShouldSerializeItemSettings())
                    Utils.SerializeProperty(info, "ItemSettings", this.itemSettings);

                if (this.ShouldSerializeMaxVisibleItems())
                    Utils.SerializeProperty(info, "MaxVisibleItems", this.maxVisibleItems);

                if (this.ShouldSerializeOrientation())
                    Utils.SerializeProperty(info, "Orientation", this.orientation);

                if (this.ShouldSerializeOverflowAppearances())
                    Utils.SerializeProperty(info, "OverflowAppearances", this.overflowAppearances);

                if (this.ShouldSerializeOverflowLocation())
                    Utils.SerializeProperty(info, "OverflowLocation", this.overflowLocation);

                if (this.ShouldSerializeOverflowVisibility())
                    Utils.SerializeProperty(info, "OverflowVisibility", this.overflowVisibility);

                if (this.ShouldSerializeStyle())
                    Utils.SerializeProperty(info, "Style", this.style);

                if (this.ShouldSerializeTextOrientation())
                    Utils.SerializeProperty(info, "TextOrientation", this.textOrientation);

                if (this.ShouldSerializeTextPlacement())
                    Utils.SerializeProperty(info, "TextPlacement", this.textPlacement);
            }

            if ((PropertyCategories.Items & categories) == PropertyCategories.Items)
            {
                if (this.ShouldSerializeItems())
                    Utils.SerializeProperty(info, "Items", this.items);
            }
        }

        #endregion 

        #region Deserialization

        internal void InitializeFrom(UltraOfficeNavBarStreamer streamer, PropertyCategories propertyCategories)
        {
            if ((PropertyCategories.General & propertyCategories) == PropertyCategories.General)
            {
                this.appearances = streamer.appearances;

                if (null != this.appearances)
                    this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                this.appearanceHolder = streamer.appearanceHolder;
                
                if (null != this.appearanceHolder)
                    this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                this.autoHideDelay = streamer.autoHideDelay;

                this.autoShowDelay = streamer.autoShowDelay;

                this.borderStyle = streamer.borderStyle;

                if (this.customizationSettings != null)
                    this.customizationSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                this.customizationSettings = streamer.customizationSettings;

                if (this.customizationSettings != null)
                {
                    this.customizationSettings.InitControl(this);
                    this.customizationSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                this.imageSize = streamer.imageSize;

                this.imageReplacementAlpha = streamer.imageReplacementAlpha;

                this.imageReplacementColor = streamer.imageReplacementColor;

                this.imageTransparentColor = streamer.imageTransparentColor;

                this.itemAlignment = streamer.itemAlignment;

                if (this.itemSettings != null)
                    this.itemSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                this.itemSettings = streamer.itemSettings;

                if (this.itemSettings != null)
                {
                    this.itemSettings.InitOwner(this);
                    this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if (this.overflowAppearances != null)
                    this.overflowAppearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                this.overflowAppearances = streamer.overflowAppearances;

                if (this.overflowAppearances != null)
                    this.overflowAppearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                this.maxVisibleItems = streamer.maxVisibleItems;

                this.orientation = streamer.orientation;

                this.overflowLocation = streamer.overflowLocation;

                this.overflowVisibility = streamer.overflowVisibility;

                this.style = streamer.style;

                this.textOrientation = streamer.textOrientation;

                this.textPlacement = streamer.textPlacement;
            }

            if ((PropertyCategories.Items & propertyCategories) == PropertyCategories.Items)
            {
                if (this.items != null)
                    this.items.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                this.items = streamer.items;

                // Clear the visible items
                //
                this.VisibleItems.ClearInternal();

                if (this.items != null)
                {
                    this.items.InitControl(this);
                    this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                    NavBarItem[] itemArray = new NavBarItem[this.items.Count];
                    foreach (NavBarItem item in this.items)
                        itemArray[item.VisibleIndex] = item;

                    this.visibleItems.AddRangeInternal(itemArray);
                }
            }
        }

        internal void Reset(PropertyCategories propertyCategories)
        {
            if ((PropertyCategories.General & propertyCategories) == PropertyCategories.General)
            {
                this.ResetAppearances();
                this.ResetAppearance();
                this.ResetAutoHideDelay();
                this.ResetAutoShowDelay();
                this.ResetBorderStyle();
                this.ResetCustomizationSettings();
                this.ResetImageSize();
                this.ResetImageTransparentColor();
                this.ResetItemAlignment();
                this.ResetItemSettings();
                this.ResetMaxVisibleItems();
                this.ResetOrientation();
                this.ResetOverflowLocation();
                this.ResetOverflowVisibility();
                this.ResetStyle();
                this.ResetTextOrientation();
                this.ResetTextPlacement();
            }

            if ((PropertyCategories.Items & propertyCategories) == PropertyCategories.Items)
            {
                if (this.items != null)
                    this.ResetItems();
            }
        }
        #endregion // Deserialization
        #endregion // Serialization
    }
}
