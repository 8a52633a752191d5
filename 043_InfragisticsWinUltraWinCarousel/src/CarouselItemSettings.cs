using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// The settings of carousel items: the control's <see cref="UltraCarousel.ItemSettings"/> hold the
    /// defaults of every item, an item's <see cref="CarouselItem.Settings"/> override them. Each state of
    /// an item (active, hot-tracked, pressed, selected) has its own appearance.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CarouselItemSettings : SubObjectBase, ISerializable
    {
        /// <summary>
        /// The owner is not serialized. After deserialization both owner fields are null, so
        /// Control returns null.
        /// </summary>
        [NonSerialized]
        private UltraCarousel control;
        [NonSerialized]
        private CarouselItem item;
        private AppearanceHolder appearance;
        private AppearanceHolder activeAppearance;
        private AppearanceHolder hotTrackAppearance;
        private AppearanceHolder pressedAppearance;
        private AppearanceHolder selectedAppearance;
        private DefaultableBoolean enabled;

        internal CarouselItemSettings(UltraCarousel control)
        {
            this.control = control;
        }

        internal CarouselItemSettings(CarouselItem item)
        {
            this.item = item;
        }

        /// <summary>Deserialization constructor.</summary>
        protected CarouselItemSettings(SerializationInfo info, StreamingContext context)
        {
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "Appearance": this.appearance = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null); break;
                    case "ActiveAppearance": this.activeAppearance = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null); break;
                    case "HotTrackAppearance": this.hotTrackAppearance = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null); break;
                    case "PressedAppearance": this.pressedAppearance = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null); break;
                    case "SelectedAppearance": this.selectedAppearance = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null); break;
                    case "Enabled": this.enabled = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.enabled); break;
                    case "Tag": this.DeserializeTag(entry); break;
                }
            }
            // Event subscriptions are not part of the serialized data, so every holder read from
            // the stream is hooked up again here. Holders absent from the stream stay null and are
            // created on first read.
            foreach (AppearanceHolder holder in new[] { this.appearance, this.activeAppearance, this.hotTrackAppearance, this.pressedAppearance, this.selectedAppearance })
                if (holder != null)
                    holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
        }

        private UltraCarousel Control
        {
            // Control-level settings hold the control directly. Item-level settings reach it
            // through their item and get null while the item has no control.
            get { return this.control ?? (this.item != null ? this.item.Control : null); }
        }

        /// <summary>The appearance of the item.</summary>
        public AppearanceBase Appearance
        {
            get { return this.GetAppearance(ref this.appearance); }
            set { this.SetAppearance(ref this.appearance, value, PropertyIds.Appearance); }
        }

        /// <summary>The appearance of the active item.</summary>
        public AppearanceBase ActiveAppearance
        {
            get { return this.GetAppearance(ref this.activeAppearance); }
            set { this.SetAppearance(ref this.activeAppearance, value, PropertyIds.ActiveAppearance); }
        }

        /// <summary>The appearance of the item under the mouse.</summary>
        public AppearanceBase HotTrackAppearance
        {
            get { return this.GetAppearance(ref this.hotTrackAppearance); }
            set { this.SetAppearance(ref this.hotTrackAppearance, value, PropertyIds.HotTrackAppearance); }
        }

        /// <summary>The appearance of the item the mouse is pressed on.</summary>
        public AppearanceBase PressedAppearance
        {
            get { return this.GetAppearance(ref this.pressedAppearance); }
            set { this.SetAppearance(ref this.pressedAppearance, value, PropertyIds.PressedAppearance); }
        }

        /// <summary>The appearance of a selected item.</summary>
        public AppearanceBase SelectedAppearance
        {
            get { return this.GetAppearance(ref this.selectedAppearance); }
            set { this.SetAppearance(ref this.selectedAppearance, value, PropertyIds.SelectedAppearance); }
        }

        /// <summary>Whether the item can be activated, clicked and selected (Default: as the control's item settings, else true).</summary>
        public DefaultableBoolean Enabled
        {
            get { return this.enabled; }
            set
            {
                // An unchanged value returns before validation, so it is neither validated nor
                // notified.
                if (value == this.enabled)
                    return;
                // Validation comes before the store, so an invalid value leaves the current
                // setting in place.
                Internal.CarouselUtilities.ValidateEnum("Enabled", typeof(DefaultableBoolean), value);
                this.enabled = value;
                this.NotifyPropChange(PropertyIds.Enabled);
            }
        }

        /// <summary>Merges the appearance of the state into the data (only the properties still requested).</summary>
        internal void MergeAppearance(ItemStates state, ref AppearanceData data, ref AppearancePropFlags requestedProps)
        {
            AppearanceHolder holder;
            // Only the four listed states pick their own holder. Any other value merges the base
            // Appearance.
            switch (state)
            {
                case ItemStates.Pressed: holder = this.pressedAppearance; break;
                case ItemStates.HotTracking: holder = this.hotTrackAppearance; break;
                case ItemStates.Active: holder = this.activeAppearance; break;
                case ItemStates.Selected: holder = this.selectedAppearance; break;
                default: holder = this.appearance; break;
            }
            // Without a holder, data and requestedProps are left unchanged, so other sources can
            // still supply the requested properties.
            if (holder != null)
                holder.MergeData(ref data, ref requestedProps);
        }

        /// <summary>
        /// Reading a property creates the holder on demand and subscribes to its changes. A holder
        /// that was created but never changed does not make ShouldSerialize return true.
        /// </summary>
        private AppearanceBase GetAppearance(ref AppearanceHolder holder)
        {
            if (holder == null)
            {
                holder = new AppearanceHolder();
                holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }
            UltraCarousel control = this.Control;
            // The holder is bound to the control's appearance collection the first time a control
            // is known. Without a control it stays unbound, and a later read binds it.
            if (holder.Collection == null && control != null)
                holder.Collection = control.Appearances;
            return holder.Appearance;
        }

        private void SetAppearance(ref AppearanceHolder holder, AppearanceBase value, PropertyIds propId)
        {
            // Assigning the appearance the holder already holds returns early and raises no
            // notification.
            if (holder != null && holder.HasAppearance && holder.Appearance == value)
                return;
            // This makes sure the holder exists, has its change handler and is bound to the
            // collection before the value is stored in it.
            this.GetAppearance(ref holder);
            holder.Appearance = value;
            this.NotifyPropChange(propId);
        }

        private static bool ShouldSerialize(AppearanceHolder holder)
        {
            return holder != null && holder.ShouldSerialize();
        }

        public override bool ShouldSerialize()
        {
            // These conditions match the keys GetObjectData writes.
            return ShouldSerialize(this.appearance) || ShouldSerialize(this.activeAppearance) || ShouldSerialize(this.hotTrackAppearance)
                || ShouldSerialize(this.pressedAppearance) || ShouldSerialize(this.selectedAppearance)
                || this.enabled != DefaultableBoolean.Default || base.ShouldSerialize();
        }

        /// <summary>Puts every setting back to its default.</summary>
        public override void Reset()
        {
            // The holders are reset but kept, so their change handlers stay attached.
            foreach (AppearanceHolder holder in new[] { this.appearance, this.activeAppearance, this.hotTrackAppearance, this.pressedAppearance, this.selectedAppearance })
                if (holder != null)
                    holder.Reset();
            this.enabled = DefaultableBoolean.Default;
            base.Reset();
            // One ItemSettings notification covers the whole reset.
            this.NotifyPropChange(PropertyIds.ItemSettings);
        }

        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // A change inside any of the five holders is reported as an Appearance change,
            // whichever state it belongs to.
            this.NotifyPropChange(PropertyIds.Appearance, propChange);
        }

        protected override void OnDispose()
        {
            // Unhooking means the holders no longer call back into this object.
            foreach (AppearanceHolder holder in new[] { this.appearance, this.activeAppearance, this.hotTrackAppearance, this.pressedAppearance, this.selectedAppearance })
                if (holder != null)
                    holder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            base.OnDispose();
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only non-default values are written. The deserialization constructor leaves missing
            // keys null or at their field default.
            if (ShouldSerialize(this.appearance)) Utils.SerializeProperty(info, "Appearance", this.appearance);
            if (ShouldSerialize(this.activeAppearance)) Utils.SerializeProperty(info, "ActiveAppearance", this.activeAppearance);
            if (ShouldSerialize(this.hotTrackAppearance)) Utils.SerializeProperty(info, "HotTrackAppearance", this.hotTrackAppearance);
            if (ShouldSerialize(this.pressedAppearance)) Utils.SerializeProperty(info, "PressedAppearance", this.pressedAppearance);
            if (ShouldSerialize(this.selectedAppearance)) Utils.SerializeProperty(info, "SelectedAppearance", this.selectedAppearance);
            if (this.enabled != DefaultableBoolean.Default) Utils.SerializeProperty(info, "Enabled", this.enabled);
            if (this.ShouldSerializeTag()) this.SerializeTag(info);
        }
    }
}
