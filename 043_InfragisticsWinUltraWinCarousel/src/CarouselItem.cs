using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Reflection;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinCarousel.UIElements;
namespace Infragistics.Win.UltraWinCarousel
{
	/// <summary>
	/// Object that defines the properties for an object in a <see cref="CarouselItemsCollection"/>.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(CarouselItemTypeConverter))]
    [LocalizedDescription("LD_CarouselItem_Description")]
	public class CarouselItem :
        KeyedSubObjectBase,
        ISelectableItem,
        ISerializable,
        IDeserializationCallback
	{
        /// <summary>
        /// Null until the item is placed in a collection and cleared again by OnRemoved, so every
        /// member that reaches the control through it must treat null as "not hosted".
        /// </summary>
        private CarouselItemsCollection parentCollection;
        private CarouselItemSettings settings;
        /// <summary>
        /// Created lazily on first access and never cleared, so one resolver serves the item for
        /// its whole lifetime.
        /// </summary>
        private ItemSettingsResolved settingsResolved = null;
        private string text;
        /// <summary>
        /// Cached position among visible items; -1 until the visible items collection assigns one
        /// through SetVisibleIndex.
        /// </summary>
        private int visibleIndex = -1;
        private bool visible = true;

        // sparse array data
        private object sparseArrayOwnerData;

        /// <summary>
        /// Initializes a new instance of the <see cref="CarouselItem"/> class.
        /// </summary>
        public CarouselItem()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CarouselItem"/> class.
        /// </summary>
        public CarouselItem(string key)
            : base(key)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CarouselItem"/> class for listobject bound items.
        /// </summary>
        internal CarouselItem(CarouselItemsCollection parentCollection, string key)
            : base(key)
        {
            this.parentCollection = parentCollection;
        }

        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        public override void Dispose()
        {
            // Unhook before disposing so the disposed settings object can no longer raise change
            // notifications back into this item.
            if (this.settings != null)
            {
                this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.settings.Dispose();
                this.settings = null;
            }

            base.Dispose();
        }

        /// <summary>
        /// Handles sub object's property changes.
        /// </summary>
        /// <param name="propChange">The <see cref="PropChangeInfo"/> that describes the change.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            PropertyIds propId = PropertyIds.None;

            // check for property changes that associated with subobjects
            if (propChange.Source is CarouselItemSettings && this.HasSettings && propChange.Source == this.settings)
                propId = PropertyIds.ItemSettings;

            // notify any listeners of the appropriate property changes
            if (propId != PropertyIds.None)
                this.NotifyPropChange(propId, propChange);

            // Call the base-class implementation to ensure the description of what
            // changed is passed along to interested parties.
            base.OnSubObjectPropChanged(propChange);
        }

        /// <summary>
        /// Returns a string representation of the item.
        /// </summary>
        /// <returns>A string</returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            // A non-empty key is preferred over the index, so "[ key ] text" is shown when a key
            // exists, otherwise "[ 3 ] text" for the item at index 3.
            if (!string.IsNullOrEmpty(this.Key))
            {
                builder.Append("[ ");
                builder.Append(this.Key);
                builder.Append(" ] ");
            }
            else
            if (this.Index >= 0)
            {
                builder.Append("[ ");
                builder.Append(this.Index);
                builder.Append(" ] ");
            }

            // Uses the stored text rather than the bound text, so a bound item with no local text
            // shows only its key or index here.
            if (this.ShouldSerializeText())
            {
                builder.Append(this.Text);
            }

            // With no key, no collection and no text, the builder is empty and the base
            // representation is used.
            if (builder.Length > 0)
                return builder.ToString(); 
            else
                return base.ToString();
        }

        #region Internal Properties

        internal UltraCarousel Control
        {
            get { return this.parentCollection != null ? this.parentCollection.Control : null; }
        }

        /// <summary>
        /// True only while the item sits in a collection that reports itself as bound.
        /// </summary>
        internal bool IsBound()
        {
            CarouselItemsCollection col = this.ParentCollection;

            return col != null && col.IsBound;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    internal bool IsHotTracking
	    {
	        get
	        {
                CarouselItemUIElement element = this.UIElement;

                return element != null &&
                       element.IsHotTracked;
	        }
	    }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    internal bool IsPressed
	    {
	        get
	        {
                CarouselItemUIElement element = this.UIElement;

                return element != null &&
                       element.IsPressed;
	        }
	    }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsSelected 
        {
            get
            {
                // An item with no control is never selected, so the selected state is always
                // derived from the control's selection and not stored on the item.
                UltraCarousel instance = this.Control;

                return instance == null ? false : instance.SelectedItems.Contains(this);
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal ItemSettingsResolved SettingsResolved 
        {
            get
            {
                if (this.settingsResolved == null)
                    this.settingsResolved = new ItemSettingsResolved(this);

                return this.settingsResolved;
            }
        }

        /// <summary>
        /// Drawing routes selection through here so that the drawn state can differ from IsSelected
        /// without changing callers; for now both give the same value.
        /// </summary>
        internal bool ShouldDrawSelected
        {
            get { return this.IsSelected; }
        }

        internal object SparseArrayOwnerData
        {
	        get
	        {
                return this.sparseArrayOwnerData;
	        }
	        set
	        {
                this.sparseArrayOwnerData = value;
	        }
        }

        internal CarouselItemUIElement UIElement
        {
            get
            {
                UltraCarousel instance = this.Control;

                // Returns null when the item is not hosted or has no element of this type, so
                // callers must check before using the element.
                return instance != null ? instance.GetUIElement(this) as CarouselItemUIElement : null;
            }
        }

        internal UIRole UIRole
        {
            get
            {
                UltraCarousel instance = this.Control;

                UltraCarouselRole role = instance != null ? instance.ComponentRole as UltraCarouselRole : null;

                // Null when there is no control or its component role is not an UltraCarouselRole.
                return role == null ? null : role.GetRole("CarouselItem");
            }
        }

        private int virtualPosition;
        internal int VirtualPosition
        {
	        get
	        {
                return this.virtualPosition;
	        }
	        set
	        {
                this.virtualPosition = value;
	        }
        }

        internal int VisibleIndex
        {
            get
            {
                UltraCarousel instance = this.Control;

                var items = instance != null ? instance.VisibleItems : null;

                // Rebuilding a dirty visible items collection is what refreshes visibleIndex, so
                // reading the field directly can give a stale value.
                if (items != null && items.IsDirty)
                    items.VerifyCollection();

                return this.visibleIndex;
            }
        }

        internal void SetVisibleIndex(int value)
        {
            this.visibleIndex = value;
        }

        #endregion // Internal Properties

        #region Public Methods

        #region Index

        /// <summary>
        /// Returns the index of the item or -1 if it is not in an <see cref="CarouselItemsCollection"/>.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), MergableProperty(false)]
        [LocalizedDescription("LD_CarouselItem_P_Index")]
		[LocalizedCategory("LC_Data")]
		public int Index
		{
			get
			{
                // Costs an IndexOf search of the parent collection on every read.
                return this.parentCollection != null ? this.parentCollection.IndexOf(this) : -1;
			}
		}
        #endregion // Index

        #region IsActive

        /// <summary>
        /// Returns true if this is the active item.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_CarouselItem_P_IsActive")]
		[LocalizedCategory("LC_Data")]
		public bool IsActive
		{
			get
			{
                UltraCarousel instance = this.Control;

                return instance != null && instance.ActiveItem == this;
			}
		}
        #endregion // IsActive

        #region ListIndex
        /// <summary>
        /// Returns the index of the item in the <see cref="UltraCarousel.BoundItemList"/> or -1 if the item is not bound.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ListIndex
        {
            get
            {
                CarouselItemsCollection col = this.ParentCollection;

                if (col == null || col.BoundItemList == null)
                    return - 1;

                return col.BoundItemList.IndexOf(this);
            }
        }
        #endregion // ListIndex

        #region ListObject

        internal object listObject;

        /// <summary>
        /// Gets the object from the <see cref="UltraCarousel.BoundItemList"/> to which this item is bound or null if the item is not bound.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ListObject
        {
            get
            {
                // The list object is fetched again only when the collection's data list version
                // has moved on since the last fetch; otherwise the cached object is returned.
                if (this.IsBound() && this.verifiedDataListVersion != this.ParentCollection.dataListVersion)
                {
                    int listIndex = this.ListIndex;

                    // If the item is no longer found in the bound item list, the old list object
                    // and version stay as they were and the lookup runs again on the next read.
                    if (listIndex != -1)
                    {
                        this.listObject = this.ParentCollection.DataList[listIndex];
                        this.verifiedDataListVersion = this.ParentCollection.dataListVersion;
                    }
                    
                }

                return this.listObject;
            }
        }

        /// <summary>
        /// Starts at 0, so the first read fetches from the list only if the collection's version is
        /// already nonzero.
        /// </summary>
        private int verifiedDataListVersion;


        #endregion // ListObject

        #region ParentCollection

        /// <summary>
        /// Returns a reference to the collection that contains this item.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CarouselItemsCollection ParentCollection
        {
            get
            {
                return this.parentCollection;
            }
        }

        #endregion // ParentCollection

        #region Settings

        /// <summary>
        /// Gets a reference to the settings associated with this slide.
        /// </summary>
        [LocalizedDescription("LD_CarouselItem_P_Settings")]
        [LocalizedCategory("LC_Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CarouselItemSettings Settings
        {
            get
            {
                // Creating the settings on first read means the getter never returns null; use
                // HasSettings to test for them without creating them.
                if (this.settings == null)
                {
                    this.settings = new CarouselItemSettings(this);
                    this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.settings;
            }
        }

        /// <summary>
        /// Indicates whether the <see cref="Settings"/> should be serialized.
        /// </summary>
        /// <returns>True if the <see cref="Settings"/> object has property values set.</returns>
        public bool ShouldSerializeSettings()
        {
            // Settings that were never created, or that hold only defaults, are left out of
            // serialization.
            return this.settings != null && this.settings.ShouldSerialize();
        }

        internal void ResetSettings()
        {
            if (this.settings != null)
                this.settings.Reset();
        }

        /// <summary>
        /// Gets a flag indicating if this item has Settings.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasSettings
        {
            get
            {
                return this.settings != null;
            }
        }
        #endregion // Settings

        #region Text

        /// <summary>
		/// Gets/sets the text displayed in this item.
		/// </summary>
        [LocalizedDescription("LD_CarouselItem_P_Text")]
		[LocalizedCategory("LC_Appearance")]
		public string Text
		{
			get 
            {
                string boundValue;

                // While the collection supplies bound text, it takes the place of the local text;
                // the local value is kept but not shown.
                if (this.parentCollection != null &&
                    this.parentCollection.GetBoundText(this, out boundValue))
                    return boundValue;
                else
				    return this.text; 
            }
			set 
            {
                // The parent collection can refuse a text change, for example when it is bound,
                // and this runs before the equality test, so even setting an unchanged value is
                // checked.
                this.VerifyCanSetText();

                if (value != this.text)
				{
					this.text = value;
                    this.NotifyPropChange(PropertyIds.Text);
                }
            }
		}

        /// <summary>
        /// Returns true if <see cref="Text"/> should be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeText()
        {
            // Null and empty count as the default, so an empty string is never written out.
            return !String.IsNullOrEmpty(this.text);
        }

        /// <summary>
        /// Restores the property to its initial state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetText()
        {
            // Routes through the setter, so the parent collection's text check and the change
            // notification both apply.
            this.Text = null;
        }

        #endregion // Text

        #region Visible

        /// <summary>
		/// Gets/sets whether this item is visible.
		/// </summary>
        [LocalizedDescription("LD_CarouselItem_P_Visible")]
		[LocalizedCategory("LC_Behavior")]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if (value != this.visible)
				{
					this.visible = value;
                    this.NotifyPropChange(PropertyIds.Visible);
                }
            }
		}

        /// <summary>
        /// Returns true if <see cref="Visible"/> should be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeVisible()
        {
            // Visible defaults to true, so only a hidden item is serialized.
            return !this.visible;
        }

        /// <summary>
        /// Restores the property to its initial state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetVisible()
        {
            this.Visible = true;
        }

        #endregion // Visible

        #endregion // Public Methods

        #region Private/internal Methods

        internal bool GetBoundImage(out Image image)
        {
            // Returns true even when the collection supplies a null image, so true means "bound"
            // and not "image present".
            if (!this.IsBound() || parentCollection == null)
            {
                image = null;
                return false;
            }

            this.parentCollection.GetBoundImage(this, out image);

            return true;
        }

        /// <summary>
        /// isInEditMode is not used, and this overload never sets Pressed, unlike the instance
        /// overload below.
        /// </summary>
        internal static ItemStates GetItemState(bool isInEditMode, bool isHotTracking, bool isActive, bool isSelected)
        {
            ItemStates state = ItemStates.None;

            state |= isHotTracking ? ItemStates.HotTracking : 0;
            state |= isActive ? ItemStates.Active : 0;
            state |= isSelected ? ItemStates.Selected : 0;

            return state;
        }

        internal ItemStates GetItemState(bool drawing)
        {
            ItemStates state = ItemStates.None;

            if (this.IsHotTracking)
                state |= ItemStates.HotTracking;

            if (this.IsPressed)
                state |= ItemStates.Pressed;

            if (this.IsActive)
                state |= ItemStates.Active;

            // The drawing path asks ShouldDrawSelected so that painting can show selection
            // differently from the logical state.
            bool showSelected = drawing ? this.ShouldDrawSelected : this.IsSelected;

            if (showSelected)
                state |= ItemStates.Selected;        

            return state;
        }

        internal void InitCollection(CarouselItemsCollection parentCollection)
        {
            this.parentCollection = parentCollection;
        }

        internal void OnRemoved()
        {
            UltraCarousel instance = this.Control;

            // Deselects before the parent link is cleared, because Control resolves through
            // parentCollection and would be null once it is cleared.
            if (instance != null && instance.SelectedItems.Contains(this))
                instance.SelectionManager.DeselectItem(this, false);

            this.parentCollection = null;
        }

        /// <summary>
        /// Resolves the <see cref="Infragistics.Win.AppearanceData"/> for the item based on its current stateus
        /// </summary>
        /// <param name="appearance">The current appearance structure containing the appearance data</param>
        /// <param name="requestedProps">A bitmask that indicates which appearance data is needed.</param>
        public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Passes drawing true, so appearance is resolved from the drawn selection state.
            ItemStates state = this.GetItemState(true);

            this.SettingsResolved.AppearanceManager.ResolveItemAppearanceHelper(this, ref appearance, ref requestedProps, state);
        }

        #region SafeDirtyUIElement

        internal void SafeDirtyUIElement()
        {
            var element = this.UIElement;

            if (element != null)
                element.DirtyChildElements();
        }

        #endregion // SafeDirtyUIElement

        /// <summary>
        /// Initiates an animation that will scroll the item to the foreground.
        /// </summary>
        /// <param name="endAnimationCallback">Optional event handler that will be called when the animation is completed.</param>
        public void ScrollToForeFront(EventHandler endAnimationCallback = null)
        {
            // These scroll methods do nothing for an item that is not in a collection attached to
            // a control, and the callback is then never invoked.
            UltraCarousel instance = this.Control;

            if (instance != null)
                instance.ScrollItemToForefront(this, endAnimationCallback);
        }

        /// <summary>
        /// Initiates an animation that will scroll the item to the specified item slot.
        /// </summary>
        /// <param name="itemSlot">The item slot to scroll the item to.</param>
        /// <param name="endAnimationCallback">Optional event handler that will be called when the animation is completed.</param>
        public void ScrollToItemSlot(int itemSlot, EventHandler endAnimationCallback = null)
        {
            UltraCarousel instance = this.Control;

            if (instance != null)
                instance.ScrollItemToItemSlot(this, itemSlot, endAnimationCallback);
        }

        /// <summary>
        /// Initiates an animation that will scroll the item to the specified percentage.
        /// <para/>
        /// A value of 0 will put the item in the first position.
        /// <para/>
        /// A value of 100 will put the item in the last position
        /// </summary>
        /// <param name="percentage">A float value between 0 and 100 that will translate to a position in the item.</param>
        /// <param name="endAnimationCallback">Optional event handler that will be called when the animation is completed.</param>
        public void ScrollToPercentage(float percentage, EventHandler endAnimationCallback = null)
        {
            UltraCarousel instance = this.Control;

            if (instance != null)
                instance.ScrollItemToPercentage(this, percentage, endAnimationCallback);
        }

        #endregion // Private/internal Methods

        #region ShouldSerialize
        /// <summary>
        /// Determines if the object should be serialized.
        /// </summary>
        public virtual bool ShouldSerialize()
        {
            return this.ShouldSerializeHelper(typeConverter: false);
        }

        /// <summary>
        /// The type converter passes true to leave out the key, because the key is already emitted
        /// as a constructor argument; a false result then means the constructor alone rebuilds the
        /// item.
        /// </summary>
        internal virtual bool ShouldSerializeHelper(bool typeConverter = false)
        {
            bool shouldSerializeKey = false;

            if (!typeConverter)
            {
                shouldSerializeKey = this.ShouldSerializeKey();
            }

            return shouldSerializeKey ||
                this.ShouldSerializeTag() ||
                this.ShouldSerializeSettings() ||
                this.ShouldSerializeText() ||
                this.ShouldSerializeVisible();
        }
        #endregion // ShouldSerialize

        private void VerifyCanSetText()
        {
            if (this.parentCollection != null)
                this.parentCollection.VerifyCanSetItemText();
        }

        #region ISelectableItem Members

        bool ISelectableItem.IsDraggable
        {
            get { return false; }
        }

        bool ISelectableItem.IsSelectable
        {
            // Items that are not hosted or whose resolved settings are disabled cannot be
            // selected.
            get { return this.Control != null && this.SettingsResolved.Enabled; }
        }

        bool ISelectableItem.IsSelected
        {
            get { return this.IsSelected; }
        }

        bool ISelectableItem.IsTabStop
        {
            get { return false; }
        }

        #endregion ISelectableItem Members
        #region Type Converter

        /// <summary>
        /// The type converter for the <see cref="CarouselItem"/> class.
        /// </summary>
        public sealed class CarouselItemTypeConverter : ExpandableObjectConverter 
        {
            /// <summary>
            /// Returns whether this converter can convert the object to the specified type.
            /// </summary>
            /// <param name="context">A formatter context. This object can be used to get additional information about the environment this converter is being called from.</param>
            /// <param name="destinationType">A <see cref="Type"/> that represents the type you want to convert to</param>
            /// <returns>Returns whether this converter can convert the object to the specified type</returns>        
            [EditorBrowsable(EditorBrowsableState.Advanced)]
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Converts the specified value object to the specified type.
            /// </summary>
            /// <param name="context">A formatter context. This object can be used to get additional information about the environment this converter is being called from.</param>
            /// <param name="culture">An optional parameter that allows you to provide culture-specific converter information.  If this parameter is null, <see cref="System.Globalization.CultureInfo.CurrentCulture"/> will be used</param>
            /// <param name="value">An <see cref="Object"/> that represents the object to convert</param>
            /// <param name="destinationType">A <see cref="Type"/> that represents the type you want to convert to</param>
            /// <returns>An <see cref="Object"/> that represents the converted value</returns>
            [EditorBrowsable(EditorBrowsableState.Advanced)]
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == null)
                    throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_20"));

                if (destinationType == typeof(InstanceDescriptor) && value is CarouselItem)
                {
                    CarouselItem msa = (CarouselItem)value;
                    List<Type> argTypes = new List<Type>();
                    List<object> args = new List<object>();
                    // With a key the descriptor uses the (string) constructor, otherwise the
                    // parameterless one, so generated code calls new CarouselItem("key") or new
                    // CarouselItem().
                    bool shouldSerializeKey = msa.ShouldSerializeKey();

                    if(shouldSerializeKey)
                    {
                        argTypes.Add(typeof(string));
                        args.Add(msa.Key);
                    }

                    // Looked up on the runtime type, so a derived class that lacks a matching
                    // public constructor falls back to the base conversion.
                    ConstructorInfo ci =
                        value.GetType().GetConstructor(argTypes.ToArray());

                    if (ci != null)
                    {
                        // Marked complete only when nothing other than the key needs serializing,
                        // so the designer emits property assignments only when they are needed.
                        bool isComplete = !msa.ShouldSerializeHelper(typeConverter: true);

                        return new InstanceDescriptor(ci,
                            args.ToArray(),
                            isComplete);
                    }
                }            
    
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
        #endregion // Type Converter

        #region Serialization Code

        #region Constructor [Deserialization]

        /// <summary>
        /// Constructor used during deserialization.
        /// </summary>
        /// <param name="info">The SerializationInfo.</param>
        /// <param name="context">The StreamingContext.</param>
        protected CarouselItem(SerializationInfo info, StreamingContext context)

        {
            // Entries not listed here are silently ignored, so unknown or newer names do not break
            // loading.
            foreach(SerializationEntry entry in info)
            {
                string name = entry.Name;


                switch ( name)
                {
                    #region Base Class Properties

                    case "Key":
                        {
                            this.Key = (String)Utils.DeserializeProperty(entry, typeof(String), null);
                            break;
                        }

                    #endregion //Base Class Properties
            

                    #region CarouselItem Properties

                        
                    case "Settings":
                    {
                        // Settings are deserialized directly into the field, without the change
                        // handler; the handler is attached in OnDeserialization.
                        Utils.DeserializeProperty<CarouselItemSettings>( entry, ref this.settings );
                        break;
                    }

                    case "Text":
                    {
                        Utils.DeserializeProperty<string>( entry, ref this.text );
                        break;
                    }

                    case "Visible":
                    {
                        Utils.DeserializeProperty<bool>( entry, ref this.visible );
                        break;
                    }

                    #endregion //CarouselItem Properties

                    case "Tag":
                    {
                        this.DeserializeTag(entry);
                        break;
                    }
                }
            }
        }
        #endregion Constructor [Deserialization]

        #region GetObjectData
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )

        {
            if ( this.ShouldSerializeKey() )
            {
                Utils.SerializeProperty( info, "Key", this.Key );
            }


            #region CarouselItem Properties

									
            if(this.ShouldSerializeSettings())
            {
                Utils.SerializeProperty( info, "Settings", this.Settings );
            }

            if (this.ShouldSerializeText())
            {
                // Serializes Text even though the guard checks the stored text, so for a bound
                // item with local text the bound value is what gets written.
                Utils.SerializeProperty( info, "Text", this.Text );
            }

            if (this.ShouldSerializeVisible())
            {
                Utils.SerializeProperty( info, "Visible", this.Visible );
            }

            #endregion //CarouselItem Properties

            #region Base Class Properties

            if ( this.ShouldSerializeTag() )
                this.SerializeTag(info);


            #endregion //Base Class Properties

        }
        #endregion GetObjectData

        #region OnDeserialization

        void IDeserializationCallback.OnDeserialization( object sender )

        {
             // hook settings	
            if (null != this.settings)
                this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            this.OnDeserialization(sender);
        }

        /// <summary>
        /// Called when object graph deserialization is complete.
        /// </summary>
		protected virtual void OnDeserialization(object sender)
        {
        }
        #endregion //OnDeserialization

        #endregion // Serialization Code
    }
}
