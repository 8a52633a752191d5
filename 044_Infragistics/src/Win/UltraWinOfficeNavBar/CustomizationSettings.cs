using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinOfficeNavBar
{
    /// <summary>
    /// What the end user may change through the navigation options dialog and by dragging items.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CustomizationSettings : SubObjectBase, ISerializable
    {
        /// <summary>
        /// This field is not serialized; InitControl attaches the control after deserialization.
        /// </summary>
        [NonSerialized]
        private UltraOfficeNavBar control;
        private bool allowCustomizations = true;
        private bool allowChangeMaxVisibleItems = true;
        private bool allowChangeItemDisplayStyle = true;
        private bool allowReorder = true;
        private bool allowItemDragging = true;
        /// <summary>
        /// All four styles are offered by default.
        /// </summary>
        private CustomizationDisplayStyleFlags allowedDisplayStyleValues = CustomizationDisplayStyleFlags.Default | CustomizationDisplayStyleFlags.Text | CustomizationDisplayStyleFlags.Image | CustomizationDisplayStyleFlags.ImageAndText;
        private string customizationDialogCaption;
        private ItemDisplayStyle displayStyleDefault = ItemDisplayStyle.Default;
        /// <summary>
        /// -1 means all items.
        /// </summary>
        private int maxVisibleItemsDefault = -1;

        internal CustomizationSettings(UltraOfficeNavBar control)
        {
            this.control = control;
        }

        /// <summary>Deserialization constructor.</summary>
        protected CustomizationSettings(SerializationInfo info, StreamingContext context)
        {
            // Field initializers still run for this constructor, so an absent entry keeps its
            // default, and unknown names are ignored. The names must match those written by
            // GetObjectData.
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "AllowCustomizations": Utils.DeserializeProperty(entry, ref this.allowCustomizations); break;
                    case "AllowChangeMaxVisibleItems": Utils.DeserializeProperty(entry, ref this.allowChangeMaxVisibleItems); break;
                    case "AllowChangeItemDisplayStyle": Utils.DeserializeProperty(entry, ref this.allowChangeItemDisplayStyle); break;
                    case "AllowReorder": Utils.DeserializeProperty(entry, ref this.allowReorder); break;
                    case "AllowItemDragging": Utils.DeserializeProperty(entry, ref this.allowItemDragging); break;
                    case "AllowedDisplayStyleValues": Utils.DeserializeProperty(entry, ref this.allowedDisplayStyleValues); break;
                    case "CustomizationDialogCaption": Utils.DeserializeProperty(entry, ref this.customizationDialogCaption); break;
                    case "DisplayStyleDefault": Utils.DeserializeProperty(entry, ref this.displayStyleDefault); break;
                    case "MaxVisibleItemsDefault": Utils.DeserializeProperty(entry, ref this.maxVisibleItemsDefault); break;
                }
            }
        }

        internal void InitControl(UltraOfficeNavBar control)
        {
            this.control = control;
        }

        private void Set<T>(ref T field, T value, PropertyIds id)
        {
            // object.Equals compares by value and handles a null caption, so setting the same
            // value raises no notification.
            if (object.Equals(field, value))
                return;
            field = value;
            this.NotifyPropChange(id);
        }

        /// <summary>Whether the overflow menu offers the navigation options dialog.</summary>
        [DefaultValue(true)]
        public bool AllowCustomizations
        {
            get { return this.allowCustomizations; }
            set { this.Set(ref this.allowCustomizations, value, PropertyIds.AllowCustomizations); }
        }

        /// <summary>Whether the dialog lets the user change how many items are shown.</summary>
        [DefaultValue(true)]
        public bool AllowChangeMaxVisibleItems
        {
            get { return this.allowChangeMaxVisibleItems; }
            set { this.Set(ref this.allowChangeMaxVisibleItems, value, PropertyIds.AllowChangeMaxVisibleItems); }
        }

        /// <summary>Whether the dialog lets the user change the items' display style.</summary>
        [DefaultValue(true)]
        public bool AllowChangeItemDisplayStyle
        {
            get { return this.allowChangeItemDisplayStyle; }
            set { this.Set(ref this.allowChangeItemDisplayStyle, value, PropertyIds.AllowChangeItemDisplayStyle); }
        }

        /// <summary>Whether the dialog lets the user reorder the items.</summary>
        [DefaultValue(true)]
        public bool AllowReorder
        {
            get { return this.allowReorder; }
            set { this.Set(ref this.allowReorder, value, PropertyIds.AllowReorder); }
        }

        /// <summary>Whether items may be reordered by dragging them.</summary>
        [DefaultValue(true)]
        public bool AllowItemDragging
        {
            get { return this.allowItemDragging; }
            set { this.Set(ref this.allowItemDragging, value, PropertyIds.AllowItemDragging); }
        }

        /// <summary>The display styles the dialog offers.</summary>
        public CustomizationDisplayStyleFlags AllowedDisplayStyleValues
        {
            get { return this.allowedDisplayStyleValues; }
            set { this.Set(ref this.allowedDisplayStyleValues, value, PropertyIds.AllowedDisplayStyleValues); }
        }

        /// <summary>The dialog's caption; null for the default text.</summary>
        [DefaultValue(null)]
        public string CustomizationDialogCaption
        {
            get { return this.customizationDialogCaption; }
            set { this.Set(ref this.customizationDialogCaption, value, PropertyIds.CustomizationDialogCaption); }
        }

        /// <summary>The display style the dialog's "reset" goes back to.</summary>
        [DefaultValue(ItemDisplayStyle.Default)]
        public ItemDisplayStyle DisplayStyleDefault
        {
            get { return this.displayStyleDefault; }
            set
            {
                // The value is validated before the field changes.
                NavBarUtilities.ValidateEnum("DisplayStyleDefault", typeof(ItemDisplayStyle), value);
                this.Set(ref this.displayStyleDefault, value, PropertyIds.DisplayStyleDefault);
            }
        }

        /// <summary>The number of shown items the dialog's "reset" goes back to; -1 for all.</summary>
        [DefaultValue(-1)]
        public int MaxVisibleItemsDefault
        {
            get { return this.maxVisibleItemsDefault; }
            set
            {
                // -1 is the lowest allowed value; the dialog treats it as all items.
                if (value < -1)
                    throw new ArgumentOutOfRangeException("value");
                this.Set(ref this.maxVisibleItemsDefault, value, PropertyIds.MaxVisibleItemsDefault);
            }
        }

        public override bool ShouldSerialize()
        {
            // True when any value differs from its default. The flags default is read from a fresh
            // instance, which keeps it tied to the field initializer. This method, Reset and
            // GetObjectData must cover the same fields.
            return !this.allowCustomizations || !this.allowChangeMaxVisibleItems || !this.allowChangeItemDisplayStyle
                || !this.allowReorder || !this.allowItemDragging
                || this.allowedDisplayStyleValues != new CustomizationSettings(null).allowedDisplayStyleValues
                || this.customizationDialogCaption != null || this.displayStyleDefault != ItemDisplayStyle.Default
                || this.maxVisibleItemsDefault != -1;
        }

        public override void Reset()
        {
            // A fresh instance supplies the defaults. The values go through the setters, so only
            // those that actually change raise a notification.
            CustomizationSettings defaults = new CustomizationSettings(null);
            this.AllowCustomizations = defaults.allowCustomizations;
            this.AllowChangeMaxVisibleItems = defaults.allowChangeMaxVisibleItems;
            this.AllowChangeItemDisplayStyle = defaults.allowChangeItemDisplayStyle;
            this.AllowReorder = defaults.allowReorder;
            this.AllowItemDragging = defaults.allowItemDragging;
            this.AllowedDisplayStyleValues = defaults.allowedDisplayStyleValues;
            this.CustomizationDialogCaption = null;
            this.DisplayStyleDefault = ItemDisplayStyle.Default;
            this.MaxVisibleItemsDefault = -1;
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only values that differ from the defaults are written, except the caption, which is
            // written even when null. Absent entries come back as defaults in the deserialization
            // constructor.
            CustomizationSettings d = new CustomizationSettings(null);
            if (this.allowCustomizations != d.allowCustomizations) Utils.SerializeProperty(info, "AllowCustomizations", this.allowCustomizations);
            if (this.allowChangeMaxVisibleItems != d.allowChangeMaxVisibleItems) Utils.SerializeProperty(info, "AllowChangeMaxVisibleItems", this.allowChangeMaxVisibleItems);
            if (this.allowChangeItemDisplayStyle != d.allowChangeItemDisplayStyle) Utils.SerializeProperty(info, "AllowChangeItemDisplayStyle", this.allowChangeItemDisplayStyle);
            if (this.allowReorder != d.allowReorder) Utils.SerializeProperty(info, "AllowReorder", this.allowReorder);
            if (this.allowItemDragging != d.allowItemDragging) Utils.SerializeProperty(info, "AllowItemDragging", this.allowItemDragging);
            if (this.allowedDisplayStyleValues != d.allowedDisplayStyleValues) Utils.SerializeProperty(info, "AllowedDisplayStyleValues", this.allowedDisplayStyleValues);
            Utils.SerializeProperty(info, "CustomizationDialogCaption", this.customizationDialogCaption);
            if (this.displayStyleDefault != ItemDisplayStyle.Default) Utils.SerializeProperty(info, "DisplayStyleDefault", this.displayStyleDefault);
            if (this.maxVisibleItemsDefault != -1) Utils.SerializeProperty(info, "MaxVisibleItemsDefault", this.maxVisibleItemsDefault);
        }
    }
}
