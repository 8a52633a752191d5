using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win;
using Infragistics.Win.UltraWinOfficeNavBar.UIElements;
using Infragistics.Win.UltraWinOfficeNavBar.Internal;

namespace Infragistics.Win.UltraWinOfficeNavBar
{
    /// <summary>
    /// A pane for an NavBar control. 
    /// </summary>
    /// <seealso cref="NavBarItem"/>
    [TypeConverter( typeof( NavBarItem.NavBarItemTypeConverter ) ), Serializable()]
    [LocalizedDescription( "LD_NavBarItem_Description" )]
    public class NavBarItem : KeyedSubObjectBase, 
        IItemSettingsOwner, 
        ISerializable, IDeserializationCallback
    {
        #region Member Variables

        private NavBarItemsCollection parentCollection;

        private ItemSettings settings;
        private ItemSettingsResolved settingsResolved;

        
        private string text;

        private string customizationText;

        private string peekCaption;

        private Control peekContent;

        private string deserializaedControlName;

        private int itemExtent;

        private int itemVersion = int.MinValue;

        private bool visible = true;

        private int visibleIndex = -1;

        private bool enabled = true;

        private bool isDragging = false;

        #endregion // Member Variables

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NavBarItem"/> class.
        /// </summary>
        public NavBarItem()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NavBarItem"/> class.
        /// </summary>
        /// <param name="key">The key.</param>
        public NavBarItem(string key)
            : base(key)
        {
        }

        #endregion Constructors

        #region Base class overrides

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="NavBarItem"/> and optionally releases the managed resources
        /// </summary>
        public override void Dispose()
        {
            // The handler is removed before Dispose so events raised during disposal are not
            // forwarded to an item that is being torn down.
            if (null != this.settings)
            {
                this.settings.SubObjectPropChanged -= base.SubObjectPropChangeHandler;
                this.settings.Dispose(); 
                this.settings = null;
            }

            if (this.settingsResolved != null)
            {
                this.settingsResolved.Dispose();
                this.settingsResolved = null;
            }

            base.Dispose();
        }

        /// <summary>
        /// Called when a syntactical wrapper of this item has a prop notication, that can be wrapped by this object.
        /// </summary>
        /// <param name="propChange">The prop change notification received from the wrapper.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {


            PropertyIds propId = PropertyIds.None;

            // Only changes coming from this item's own Settings are re-raised as the ItemSettings
            // property. The base handler still runs for every source.
            if (propChange.Source is ItemSettings && this.HasSettings && propChange.Source == this.Settings)
                propId = PropertyIds.ItemSettings;

            if (propId != PropertyIds.None)
                this.NotifyPropChange(propId, propChange);

            base.OnSubObjectPropChanged(propChange);
        }

        /// <summary>
        /// Creates a <see cref="String"/> that represents the current <see cref="NavBarItem"/>
        /// </summary>
        /// <returns>A <see cref="String"/> that represents the current <see cref="NavBarItem"/>.</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // A key takes precedence over the index as the label. For example, key "Mail" with
            // text "Inbox" gives "[ Mail ] Inbox". With nothing set, the base string is used.
            if (!String.IsNullOrEmpty(this.Key))
            {
                sb.Append("[ ");
                sb.Append(this.Key);
                sb.Append(" ] ");
            }
            else if (this.Index >= 0)
            {
                sb.Append("[ ");
                sb.Append(this.Index);
                sb.Append(" ] ");
            }

            if (this.ShouldSerializeText())
            {
                sb.Append(this.Text);
            }

            if (sb.Length > 0)
                return sb.ToString();

            return base.ToString();
        }

        #endregion // Base class overrides

        #region Internal Properties

        /// <summary>
        /// Namespace internal property that declares whether the pressed state
        /// of the item should be forcfully accepted
        /// </summary>
        internal bool CachedPressedFlag { get; set; }

        /// <summary>
        /// Null while the item is not in a collection or the collection has no control. Most
        /// members below then return defaults instead of throwing.
        /// </summary>
        internal UltraOfficeNavBar Control
        {
            get
            {
                NavBarItemsCollection collection = this.parentCollection;

                return collection != null
                    ? collection.Control
                    : null;
            }
        }

        internal string DeserializaedControlName
        {
            get { return this.deserializaedControlName; }
            set { this.deserializaedControlName = value; }
        }

        internal Size ImageSizeResolved
        {
            get
            {
                // This assumes the item is in a control, and it throws if Control is null.
                if (this.ShouldRenderAsPressed)
                    return this.Control.PressedImageSize;

                return this.Control.ImageSize;
            }
        }

        internal bool IsDragging
        {
            get { return this.isDragging; }
            set { this.isDragging = value; }
        }

        /// <summary>
        /// Returns true if the item is hot-tracked and the control 
        /// is on the active form
        /// </summary>
        internal bool IsHotTracking
        {
            get
            {
                // Hot tracking counts only when the control is on the active form, so an item
                // under the mouse in an inactive window is not highlighted.
                if (this.UIElement != null && ((ButtonUIElementBase)this.UIElement).IsHotTracked)
                {
                    if (this.Control != null)
                        return Utilities.IsControlOnActiveForm(this.Control);
                }

                return false;
            }
        }

        internal bool IsPressed
        {
            get
            {
                NavBarItemUIElement elem = this.UIElement;

                return null != elem &&
                    ((ButtonUIElementBase)elem).IsPressed;
            }
        }

        internal int ItemExtent
        {
            get
            {
                UltraOfficeNavBar oneBar = this.Control;

                if (null == oneBar)
                    return 0;

                // The extent is cached per control layout version. itemVersion starts at
                // int.MinValue, so the first read computes it. After that it is recalculated only
                // when the control bumps LayoutVersion, so anything that changes size must bump
                // that version or this value goes stale.
                if (this.itemVersion != oneBar.LayoutVersion)
                {
                    this.itemVersion = oneBar.LayoutVersion;
                    this.itemExtent = this.CalculateExtent();
                }

                return this.itemExtent;
            }
        }

        internal Size ItemPaddingResolved
        {
            get
            {
                if (this.ShouldRenderAsPressed)
                    return Constants.PressedItemPadding;
                else
                    return Constants.ItemPadding;
            }
        }

        internal bool ShouldRenderAsPressed
        {
            get
            {
                if (this.UsePressAnimationResolved)
                {
                    // if any window is pressing its pressable ui element then forcefully
                    // show the item as pressed
                    bool pressed = this.CachedPressedFlag;

                    if (!pressed)
                    {
                        NavBarItemUIElement itemElement = this.UIElement;

                        if (itemElement != null)
                            pressed = ((ButtonUIElementBase)itemElement).IsPressed;
                    }

                    return pressed;
                }

                return false;
            }
        }


        internal ItemSettingsResolved SettingsResolved
        {
            get
            {
                // Created on first use and released in Dispose. A later read after Dispose creates
                // a new one.
                if (this.settingsResolved == null)
                {
                    this.settingsResolved = new ItemSettingsResolved(this);
                }

                return this.settingsResolved;
            }
        }

        internal NavBarItemUIElement UIElement
        {
            get
            {
                UltraOfficeNavBar oneBar = this.Control;

                return oneBar == null
                    ? null
                    : oneBar.GetUIElement(this) as NavBarItemUIElement;
            }
        }

        internal UIRole UIRole
        {
            get
            {
                UltraOfficeNavBar oneBar = this.Control;

                return oneBar == null
                    ? null
                    : oneBar.GetUIRole(StyleUtils.Roles.OfficeNavBarItem);
            }
        }

        internal bool UsePressAnimationResolved
        {
            get
            {
                UltraOfficeNavBar oneBar = this.Control;

                // The order matters. A disabled item or a drag in progress always suppresses the
                // press animation. Only then do the item's own settings take over, if it has any,
                // before falling back to the control's item settings.
                if (!this.EnabledResolved)
                    return false;

                if (null != oneBar && oneBar.IsDragInProgress)
                    return false;

                // HasSettings is checked first so reading this does not create a Settings object
                // as a side effect.
                if (this.HasSettings)
                    return this.SettingsResolved.UsePressAnimation;

                if (oneBar != null)
                    return oneBar.ItemSettingsResolved.UsePressAnimation;

                return false;
            }
        }


        #endregion // Internal Properties

        #region Properties

        // Start of CustomizationText property

        /// <summary>
        /// The Name of the item as it appears when you are customizing the NavBar
        /// </summary>
        [LocalizedDescription("LD_NavBarItem_P_CustomizationText")]
        [LocalizedCategory("LC_Appearance")]
        public string CustomizationText
        {
            get { return this.customizationText; }

            set
            {
                if (value != this.customizationText)
                {
                    this.customizationText = value;
                    this.NotifyPropChange(PropertyIds.CustomizationText);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeCustomizationText()
        {
            return
                 this.customizationText != null &&
                 this.customizationText.Length > 0;
        }

        /// <summary>
        /// Resets the CustomizationText property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCustomizationText()
        {
            this.CustomizationText = null;
        }

        // End of CustomizationText property




        #region Enabled

        /// <summary>
        /// Indicates whether the item is enabled
        /// </summary>
        [LocalizedDescription("LD_NavBarItem_P_Enabled")]
        [LocalizedCategory("LC_Behavior")]
        public bool Enabled
        {
            get { return this.enabled; }
            set
            {
                if (value != this.enabled)
                {
                    this.enabled = value;
                    this.NotifyPropChange(PropertyIds.Enabled);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeEnabled()
        {
            // Only the non-default value false is persisted. Visible follows the same rule.
            return !this.enabled;
        }

        /// <summary>
        /// Resets the Enabled property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetEnabled()
        {
            this.Enabled = true;
        }

        internal bool EnabledResolved
        {
            // An item is effectively enabled only if both it and its control are enabled. An item
            // with no control depends only on its own flag.
            get { return this.enabled && (this.Control == null || this.Control.Enabled); }
        }

        // End of Enabled property

        #endregion // Enabled

        #region Index
        /// <summary>
        /// Returns the index of the item in its parent collection
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [MergableProperty(false)]
        [LocalizedDescription("LD_NavBarItem_P_Index")]
        [LocalizedCategory("LC_Data")]
        public int Index
        {
            get
            {
                NavBarItemsCollection collection = this.parentCollection;

                return collection != null
                    ? collection.IndexOf(this)
                    : -1;
            }
        }
        #endregion //Index

        #region IsSelected

        /// <summary>
        /// Indicates whether the item is selected.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsSelected
        {
            get
            {
                UltraOfficeNavBar oneBar = this.Control;

                if (null == oneBar)
                    return false;

                return oneBar.SelectedItem == this;
            }
            set
            {
                UltraOfficeNavBar oneBar = this.Control;

                if (null == oneBar)
                    return;

                if (value)
                    oneBar.SelectedItem = this;
                else if (oneBar.SelectedItem == this)
                    oneBar.SelectedItem = null;
            }
        }

        #endregion // IsSelected

        #region ParentCollection

        /// <summary>
        /// Returns the collection instance that contains this pane
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NavBarItemsCollection ParentCollection
        {
            get { return parentCollection; }
        }

        #endregion // ParentCollection

        #region PeekCaption

        /// <summary>
        /// Gets/sets the caption to display when the item is peeked displayed.
        /// </summary>
        /// <seealso cref="PeekContent"/>
        /// <seealso cref="ShowPeek"/>
        [Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, " + AssemblyRef.WinDesign, typeof(UITypeEditor))]
        [LocalizedDescription("LD_NavBarItem_P_PeekCaption")]
        [LocalizedCategory("LC_Appearance")]
        public string PeekCaption
        {
            get { return this.peekCaption; }
            set
            {   
                if (value != this.peekCaption)
                {
                    this.peekCaption = value;

                    this.NotifyPropChange(PropertyIds.PeekCaption);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializePeekCaption()
        {
            return this.peekCaption != null &&
                this.peekCaption.Length > 0;
        }

        /// <summary>
        /// Resets the PeekCaption property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPeekCaption()
        {
            this.PeekCaption = null;
        }

        #endregion // PeekCaption

        #region PeekContent

        /// <summary>
        /// Indicates the control that is automatically displayed when 
        /// we peek at a collapsed item.
        /// </summary>
        [TypeConverter("Infragistics.Win.Design.OfficeNavBar.ControlPropertyTypeConverter, " + AssemblyRef.WinDesign)]
        [LocalizedDescription("LD_NavBarItem_P_PeekContent")]
        [LocalizedCategory("LC_Behavior")]
        public Control PeekContent
        {
            get { return this.peekContent; }
            set
            {
                if (value != this.peekContent)
                {
                    this.peekContent = value;
                    // The assigned control is hidden right away, so peek content appears only
                    // through the peek and not where it sits in its parent.
                    NavBarUtilities.HideControl(value);

                    this.NotifyPropChange(PropertyIds.PeekContent);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializePeekContent()
        {
            return this.peekContent != null;
        }

        /// <summary>
        /// Resets the PeekContent property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPeekContent()
        {
            this.PeekContent = null;
        }

        #endregion // PeekContent

        #region Settings
        /// <summary>
        /// Returns an object the exposes additional settgins used to 
        /// customize properties associated with a particular <see cref="NavBarItem"/>.
        /// </summary>
        [LocalizedDescription("LD_NavBarItem_P_Settings")]
        [LocalizedCategory("LC_Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ItemSettings Settings
        {
            get
            {
                // Settings is created lazily on first read. HasSettings stays false until then,
                // and resolution code checks it to avoid allocating.
                if (settings == null)
                {
                    this.settings = new ItemSettings(this);
                    this.settings.SubObjectPropChanged += base.SubObjectPropChangeHandler;
                }
                return this.settings;
            }
        }

        /// <summary>
        /// Indicates if the object should be serialized.
        /// </summary>
        /// <returns>True if it should be serialized.</returns>
        public bool ShouldSerializeSettings()
        {
            // A Settings object that exists but holds only defaults is not serialized.
            return this.settings != null && this.settings.ShouldSerialize();
        }

        internal void ResetSettings()
        {
            if (this.settings != null)
                this.settings.Reset();
        }

        /// <summary>
        /// Indicates whether the current instance contains any tagged settings.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasSettings { get { return this.settings != null; } }
        #endregion // Settings        
    
        #region Text

        /// <summary>
        /// The text of this <see cref="NavBarItem"/> object.
        /// </summary>
        [LocalizedDescription("LD_NavBarItem_P_Text")]
        [LocalizedCategory("LC_Appearance")]
        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {   
                if (value != text)
                {
                    text = value;

                    this.NotifyPropChange(PropertyIds.Text);
                }
            }
        }

        /// <summary>
        /// Indicates if the <see cref="Text"/> should be serialized.
        /// </summary>
        /// <returns>True if the object text should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeText()
        {
            return this.text != null &&
                this.text.Length > 0;
        }

        /// <summary>
        /// Resets the <see cref="Text"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetText()
        {
            this.Text = null;
        }

        internal string TextResolved
        {
            get
            {
                if (!String.IsNullOrEmpty(this.text))
                    return this.text;

                if (!String.IsNullOrEmpty(this.Key))
                    return this.Key;

                // Display text falls back from Text to Key to a formatted default built from
                // Index. Index is -1 when the item has no collection.
                return SR.GetString("NavBarItem_DefaultKey", this.Index);
            }
        }

        #endregion // Text

        #region Visible


        /// <summary>
        /// Indicates whether the item is visible
        /// </summary>
        [LocalizedDescription("LD_NavBarItem_P_Visible")]
        [LocalizedCategory("LC_Behavior")]
        public bool Visible
        {
            get
            {
                return this.visible;
            }
            set
            {   
                if (value != visible)
                {
                    visible = value;

                    this.NotifyPropChange(PropertyIds.Visible);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeVisible()
        {
            return !this.visible;
        }

        /// <summary>
        /// Resets the Visible property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetVisible()
        {
            this.Visible = true;
        }
        // End of Visible property

        internal bool VisibleResolved
        {
            get
            {
                UltraOfficeNavBar oneBar = this.Control;

                // In design mode every item counts as visible, so hidden items can still be seen
                // and edited on the design surface.
                if (null != oneBar && oneBar.IsDesignMode)
                    return true;

                return this.visible;
            }
        }


        #endregion // Visible

        #region VisibleIndex

        /// <summary>
        /// Returns the index of the item in its parent collection
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int VisibleIndex
        {
            get
            {
                UltraOfficeNavBar oneBar = this.Control;

                // While there is no control or it is initializing, the stored value is returned as
                // is. This may be the deserialized index, or -1 for an item not in a control.
                if (null == oneBar || oneBar.IsInitializing)
                    return visibleIndex;
                
                VisibleItemsCollection visibleItems = oneBar.VisibleItems;

                // The cached index is trusted only if it is in range and still points at this
                // item. Otherwise it is looked up again, and the result is -1 when the item is not
                // among the visible items.
                if (visibleIndex >= 0 && visibleIndex < visibleItems.Count &&
                    this == visibleItems[visibleIndex])
                    return visibleIndex;

                this.visibleIndex = visibleItems.IndexOf(this);

                return this.visibleIndex;
            }
            set
            {
                // This compares against the resolved index, not the field, so assigning the
                // current position does nothing and does not throw.
                if (value != this.VisibleIndex)
                {
                    UltraOfficeNavBar oneBar = this.Control;

                    if (null == oneBar ||
                        oneBar.IsInitializing ||
                        oneBar.Disposing ||
                        oneBar.IsDisposed)
                        throw new InvalidOperationException(SR.GetString("LE_V2_Exception_2"));

                    DisposableObjectCollectionBase items = oneBar.Items;

                    int count = items.Count;

                    if (value < 0 || value >= count)
                        throw new ArgumentOutOfRangeException();

                    NavBarItem item = oneBar.VisibleItems[value];

                    // Moving toward a higher index places this item after the one currently there,
                    // and moving lower places it before. In both cases this item ends up at the
                    // target index. For example, moving from 1 to 3 places it after the item now
                    // at 3.
                    RelativePosition position = value > this.VisibleIndex
                        ? RelativePosition.After
                        : RelativePosition.Before;

                    this.Reposition(item, position);

                    // This caches the new position so the next read can check it without
                    // searching.
                    this.visibleIndex = value;
                }
            }
        }
        #endregion //VisibleIndex

        #endregion // Properties

        #region Methods

        #region CalculateExtent

        private int CalculateExtent()
        {
            UltraOfficeNavBar owner = this.Control;

            NavBarOrientation orientation = owner.OrientationResolved;

            ItemDisplayStyle style = this.SettingsResolved.DisplayStyle;

            Size imageSize = Size.Empty;
            Size textSize = Size.Empty;

            // With a Text-only style, imageSize stays empty, and with an Image-only style,
            // textSize stays empty. The combined size then covers only the part that is shown.
            if (ItemDisplayStyle.Image == style ||
                ItemDisplayStyle.ImageAndText == style)
            {
                imageSize = owner.ImageSize;
            }

            if (ItemDisplayStyle.Text == style ||
                ItemDisplayStyle.ImageAndText == style)
            {
                AppearanceData data = new AppearanceData();
                AppearancePropFlags flags = AppearancePropFlags.FontData | AppearancePropFlags.FontHeight | AppearancePropFlags.TextVAlign | AppearancePropFlags.TextHAlign;

                this.ResolveAppearance(ref data, ref flags);

                textSize = ImageAndTextUIElement.CalculateTextSize(
                    this.TextResolved,
                    HotkeyPrefix.None,
                    owner.IsTextVertical(),
                    owner,
                    ref data);
            }

            // The pressed padding is always used here, not ItemPaddingResolved, so the extent is
            // the same whether or not the item is pressed. Pressing the item therefore never
            // changes the layout.
            Size finalSize = ImageAndTextUIElement.CalculateImageAndTextSize(imageSize, textSize, new Size(1, 1), new Size(1, 1), Constants.PressedItemPadding, false, this.SettingsResolved.BorderStyle, Border3DSide.All, owner.TextPlacementResolved);

            // Vertical layouts stack items by height and horizontal layouts by width. For example,
            // a 40x24 item yields 24 when vertical and 40 when horizontal.
            if (orientation != NavBarOrientation.Horizontal)
                return finalSize.Height;
            else
                return finalSize.Width;
        }
        #endregion CalculateExtent

        #region GetItemState
        internal States GetItemState()
        {
            States itemState = States.None;

            if (this.IsHotTracking)
                itemState |= States.HotTracking;

            if (this.IsPressed)
                itemState |= States.Pressed;

            if (this.IsSelected)
                itemState |= States.Selected;

            return itemState;
        }
        #endregion //GetItemState

        #region HaltPeekShowing

        internal void HaltPeekShowing()
        {
            UltraOfficeNavBar oneBar = this.Control;

            if (null != oneBar)
                oneBar.StopPeekTimer();
        }

        #endregion // HaltPeekShowing

        #region InitiatePeekShowing
        internal void InitiatePeekShowing()
        {
            UltraOfficeNavBar oneBar = this.Control;

            // The peek timer starts only when the control is on the active form. HaltPeekShowing
            // stops the control's single timer regardless of which item started it.
            if (null != oneBar && Utilities.IsControlOnActiveForm(oneBar))
                oneBar.StartPeekTimer(this);
        }
        #endregion // InitiatePeekShowing



        #region InitCollection
        /// <summary>
        /// Called by the owning collection when the item is added. OnRemoved clears the link so
        /// Control and Index report a detached item.
        /// </summary>
        internal void InitCollection(NavBarItemsCollection parentCollection)
        {
            this.parentCollection = parentCollection;
        }
        #endregion //InitCollection

        #region OnRemoved

        internal void OnRemoved()
        {
            this.parentCollection = null;
        }
        #endregion // OnRemoved

        #region Reset
        /// <summary>
        /// Resets all properties that are not at their default values to their default values.
        /// </summary>
        public void Reset()
        {
            // Returns every property to its default. PeekContent is cleared last, which also
            // notifies the control of the change.
            base.ResetTag();

            // reset properties not at their default values to their default values. This is called
            // when the associated object is deleted in the UI. Normally we provide a default Resetxxx
            // method for each property supported by this class. Based on the programmers code certain
            // properties need to be cleared so they will default to their defaults.
            this.ResetSettings();
            this.ResetText();
            this.ResetPeekCaption();
            this.ResetCustomizationText();
            this.ResetVisible();
            this.ResetEnabled();
            this.ResetPeekContent();
        }
        #endregion // Reset

        #region ResolveAppearance
        /// <summary>
        /// Used during UIElement derivation to resolve an <see cref="AppearanceBase"/> based on the appearance of the associated object and its ancestors.
        /// </summary>
        /// <param name="appearance">Structure to be initialiazed with associated object's appearance information.</param>
        /// <param name="requestedProps">Identifies which properties in the appearance are to be resolved.</param>
        public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            States itemState = this.GetItemState();
            this.SettingsResolved.ResolveAppearance(ref appearance, ref requestedProps, itemState, this.UIRole);
        }
        #endregion // ResolveAppearance

        #region ResolveDeserializedControl

        /// <summary>
        /// Re-attaches the peek control stored by name. Each entry in oldControls can be claimed
        /// only once, because a match is removed from the list. When several controls share a name,
        /// the first match wins. Nothing happens if no name was deserialized or the item is not yet
        /// in a control.
        /// </summary>
        internal void ResolveDeserializedControl(List<Control> oldControls)
        {
            if (string.IsNullOrEmpty(this.deserializaedControlName))
                return;

            UltraOfficeNavBar nav = this.Control;

            if (nav == null)
                return;

            for (int i = 0; i < oldControls.Count; i++)
            {
                var control = oldControls[i];

                if (control.Name != this.deserializaedControlName)
                    continue;

                this.PeekContent = control;
                // Removing the match while iterating is only correct because the loop stops right
                // after it. Without the break, the next element would shift into index i and be
                // skipped.
                oldControls.RemoveAt(i);
                break;
            }
        }
        #endregion // ResolveDeserializedControl

        #region Reposition

        /// <summary>
        /// Changes the relative position of the item among its peers.
        /// </summary>
        /// <param name="relativeItem">Item relative to which this tab is being moved.</param>
        /// <param name="relativePosition">Indicates whether this tab is being moved before or after <i>relativeTab</i>.</param>
        public void Reposition(NavBarItem relativeItem, RelativePosition relativePosition)
        {            
            UltraOfficeNavBar oneBar = this.Control;

            // Reordering needs a live control that has finished initializing. The VisibleIndex
            // setter applies the same rule and throws the same exception.
            if (null == oneBar ||
                oneBar.Disposing ||
                oneBar.IsDisposed ||
                oneBar.IsInitializing)
            {
                throw new InvalidOperationException(SR.GetString("LE_V2_Exception_2"));
            }

            // In design mode all items, hidden ones included, are reordered in Items. At run time
            // only the visible-items ordering is changed.
            if (oneBar.IsDesignMode)
            {
                oneBar.Items.RepositionItem(this, relativeItem, relativePosition);
                return;
            }

            VisibleItemsCollection visibleChildren = oneBar.VisibleItems;

            int oldTabIndex = this.VisibleIndex;

            visibleChildren.RepositionItem(this, relativeItem, relativePosition);
        }
        #endregion // Reposition

        #region SafeDirtyUIElement
        internal void SafeDirtyUIElement()
        {
            UIElement element = this.UIElement;

            if (null != element)
                element.DirtyChildElements();
        }
        #endregion // SafeDirtyUIElement

        #region ShouldSerialize
        /// <summary>
        /// Indicates whether the NavBarItem object should be serialized.
        /// </summary>
        /// <returns>Returns true if NavBarItem properties have been changed by the user.</returns>
        public virtual bool ShouldSerialize()
        {
            return this.ShouldSerializeHelper();
        }

        /// <summary>
        /// With typeConverter true, the key is ignored so the caller can ask "is there anything
        /// besides the key?" The default call counts the key like any other property.
        /// </summary>
        internal virtual bool ShouldSerializeHelper(bool typeConverter = false)
        {
            bool serialize = false;
            if (!typeConverter)
            {
                serialize = this.ShouldSerializeKey();
            }

            // The item is serialized if any single property differs from its default. It is
            // skipped only when every check is false.
            if (!serialize &&
                !this.ShouldSerializeTag() &&
                !this.ShouldSerializeSettings() &&
                !this.ShouldSerializeText() &&
                !this.ShouldSerializePeekCaption() &&
                !this.ShouldSerializeCustomizationText() &&
                !this.ShouldSerializeVisible() &&
                !this.ShouldSerializeEnabled() &&
                !this.ShouldSerializePeekContent())
            {
                return false;
            }
            return true;
        }
        #endregion ShouldSerialize

        #region ShowPeek
        /// <summary>
        /// Shows the peek for this item.
        /// </summary>
        /// <seealso cref="PeekContent"/>
        public void ShowPeek()
        {
            UltraOfficeNavBar oneBar = this.Control;

            if (null != oneBar)
                oneBar.ShowPeek(this);
        }

        #endregion // ShowPeek

        #endregion // Methods

        #region IItemSettingsOwner Members

        UltraOfficeNavBar IItemSettingsOwner.Control
        {
            get { return this.Control; }
        }
        #endregion // IItemSettingsOwner Members

        #region TypeConverter

        /// <summary>
        /// Class used to convert NavBarItem object to string.
        /// </summary>
        public sealed class NavBarItemTypeConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Returns whether this converter can convert an object to a given type.
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
            /// <param name="destinationType">A Type that represents the type that you want to convert </param>
            /// <returns>True if this converter can perform the conversion; otherwise, false.</returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor))
                {
                    return true;
                }
                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Converts the given value object to the specified type, using the specified context and culture information.
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
            /// <param name="culture">A CultureInfo object. If null is passed, the current culture is assumed.</param>
            /// <param name="value">The Object to convert.</param>
            /// <param name="destinationType">The Type to convert the value parameter to.</param>
            /// <returns>An Object that represents the converted value.</returns>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                // A null destination type is rejected before any conversion is attempted.
                if (destinationType == null)
                {
                    throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_20"));
                }

                if (destinationType == typeof(InstanceDescriptor) && value is NavBarItem)
                {
                    NavBarItem instance = (NavBarItem)value;

                    bool keyIsSet = instance.ShouldSerializeKey();

                    List<Type> types = new List<Type>();
                    List<object> args = new List<object>();

                    if (keyIsSet)
                    {
                        types.Add(typeof(string));
                        args.Add(instance.Key);
                    }

                    // With a key this looks up the (string) constructor, and without one the
                    // parameterless constructor. A derived type lacking the matching constructor
                    // gets null here and falls through to the base conversion.
                    ConstructorInfo ctor = instance.GetType().GetConstructor(types.ToArray());
                    if (ctor != null)
                    {
                        // The descriptor is complete only when nothing beyond the constructor
                        // arguments needs writing. The key is left out of this check because the
                        // constructor already carries it. Any other non-default property makes the
                        // designer also emit property assignments.
                        bool isComplete = !instance.ShouldSerializeHelper(true);
                        return new InstanceDescriptor(ctor, args.ToArray(), isComplete);
                    }
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
        #endregion // TypeConverter

        #region Serialization

        #region protected constructor

        /// <summary>
        /// Initializes a new <see cref="NavBarItem"/> by de-serializing its state from a stream.
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Context</param>
        protected NavBarItem( SerializationInfo info, StreamingContext context )
        {
            System.Runtime.Serialization.SerializationInfoEnumerator enumerator = info.GetEnumerator( );

            while ( enumerator.MoveNext( ) )
            {
                SerializationEntry entry = enumerator.Current;

                switch ( entry.Name )
                {
                    case "Key":
                        // Keys may come in any order, and names not listed are ignored so streams
                        // with extra entries still load.
                        this.Key =
                            (string)Utils.DeserializeProperty( entry, typeof( string ), default( string ) );
                        break;
                    case "Settings":
                        // Settings read here have no owner yet. The owner and change handler are
                        // attached in OnDeserialization.
                        Utils.DeserializeProperty<ItemSettings>( entry, ref this.settings );
                        break;
                    case "Text":
                        Utils.DeserializeProperty<string>( entry, ref this.text );
                        break;
                    case "PeekCaption":
                        Utils.DeserializeProperty<string>( entry, ref this.peekCaption );
                        break;

                    case "PeekContentName":
                        // If the entry cannot be read, the current value, which is null here, is
                        // kept. The name is resolved to a control later by
                        // ResolveDeserializedControl.
                        this.deserializaedControlName = (string)Utils.DeserializeProperty(entry, typeof(string), this.deserializaedControlName);
                        break;

                    case "CustomizationText":
                        Utils.DeserializeProperty<string>(entry, ref this.customizationText);
                        break;

                    case "Visible":
                        Utils.DeserializeProperty<bool>(entry, ref this.visible);
                        break;

                    case "Enabled":
                        Utils.DeserializeProperty<bool>(entry, ref this.enabled);
                        break;

                    case "VisibleIndex":
                        Infragistics.Shared.Serialization.Utils.DeserializeProperty<int>(entry, ref this.visibleIndex);
                        break;

                    case "Tag":
                        this.DeserializeTag(entry);
                        break;
                }
            }
        }
        #endregion // protected constructor

        #region GetObjectData

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (this.ShouldSerializeKey())
                Utils.SerializeProperty(info, "Key", this.Key);

            if (this.ShouldSerializeSettings())
                Utils.SerializeProperty(info, "Settings", this.Settings);

            if (this.ShouldSerializeText())
                Utils.SerializeProperty(info, "Text", this.Text);

            if (this.ShouldSerializePeekCaption())
                Utils.SerializeProperty(info, "PeekCaption", this.PeekCaption);

            // PeekContent is a control and is not serialized itself. Only its Name is stored, and
            // a control with a null or empty name is skipped, so that peek content is lost on
            // reload.
            Control peekContent = this.PeekContent;
            if (peekContent != null)
            {
                string peekContentName = peekContent.Name;

                if (!String.IsNullOrEmpty(peekContentName))
                    Utils.SerializeProperty(info, "PeekContentName", peekContentName);
            }

            if (this.ShouldSerializeCustomizationText())
                Utils.SerializeProperty(info, "CustomizationText", this.CustomizationText);

            if (this.ShouldSerializeVisible())
                Utils.SerializeProperty(info, "Visible", this.Visible);

            if (this.ShouldSerializeEnabled())
                Utils.SerializeProperty(info, "Enabled", this.Enabled);

            // VisibleIndex is always written, even at -1, so a loaded layout can restore the
            // visible order before the control has finished initializing.
            Utils.SerializeProperty(info, "VisibleIndex", this.VisibleIndex);

            if (this.ShouldSerializeTag())
                this.SerializeTag(info);
        }
        #endregion // GetObjectData

        #region OnDeserialization

        /// <summary>
        /// Runs after the whole object graph is deserialized. Settings read in the serialization
        /// constructor come back with no owner and no change handler, so this restores both, as the
        /// lazy Settings getter would have. Without it, changes made to deserialized settings would
        /// never reach this item or its control.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            if (this.settings != null)
            {
                this.settings.InitOwner(this);
                this.settings.SubObjectPropChanged += base.SubObjectPropChangeHandler;
            }

            this.OnDeserialization(sender);
        }

        /// <summary>
        /// Called after an object is deserialized.
        /// </summary>
        /// <param name="sender">The object that initiated the callback. </param>
        protected virtual void OnDeserialization(object sender)
        {
        }

        #endregion // OnDeserialization

        #endregion // Serialization
    }
}
