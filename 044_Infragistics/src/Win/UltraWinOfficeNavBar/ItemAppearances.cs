using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinOfficeNavBar
{
    /// <summary>
    /// The appearances of an item (or of the overflow button, or of menu items) in its normal,
    /// hot-tracked and pressed states.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ItemAppearances : SubObjectBase, ISerializable
    {
        /// <summary>
        /// The owner is held weakly and is not serialized. After the owner is collected,
        /// Appearances is null.
        /// </summary>
        [NonSerialized]
        private WeakReference owner;
        private AppearanceHolder appearance;
        private AppearanceHolder hotTrackedAppearance;
        private AppearanceHolder pressedAppearance;

        internal ItemAppearances(IItemSettingsOwner owner)
        {
            this.InitOwner(owner);
        }

        /// <summary>Deserialization constructor.</summary>
        protected ItemAppearances(SerializationInfo info, StreamingContext context)
        {
            foreach (SerializationEntry entry in info)
            {
                AppearanceBase value = entry.Value as AppearanceBase;
                // Entries that are not appearances are skipped, and unknown names are ignored.
                if (value == null)
                    continue;
                switch (entry.Name)
                {
                    case "Appearance": this.Appearance = value; break;
                    case "HotTrackedAppearance": this.HotTrackedAppearance = value; break;
                    case "PressedAppearance": this.PressedAppearance = value; break;
                }
            }
        }

        internal void InitOwner(IItemSettingsOwner owner)
        {
            this.owner = owner == null ? null : new WeakReference(owner);
            AppearancesCollection appearances = this.Appearances;
            // Holders created before an owner existed are re-pointed to the control's collection.
            // Passing a null owner sets them to null.
            foreach (AppearanceHolder holder in new AppearanceHolder[] { this.appearance, this.hotTrackedAppearance, this.pressedAppearance })
                if (holder != null)
                    holder.Collection = appearances;
        }

        private AppearancesCollection Appearances
        {
            get
            {
                IItemSettingsOwner o = this.owner == null ? null : this.owner.Target as IItemSettingsOwner;
                UltraOfficeNavBar control = o == null ? null : o.Control;
                return control == null ? null : control.Appearances;
            }
        }

        private AppearanceHolder GetHolder(ref AppearanceHolder holder)
        {
            // Holders are created lazily, and reading a property is enough to create one. The Has*
            // checks read the fields so that they do not create holders.
            if (holder == null)
            {
                holder = new AppearanceHolder();
                holder.Collection = this.Appearances;
                // Holder changes are forwarded through OnSubObjectPropChanged.
                holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }
            return holder;
        }

        /// <summary>The appearance in the normal state.</summary>
        public AppearanceBase Appearance
        {
            get { return this.GetHolder(ref this.appearance).Appearance; }
            set { this.GetHolder(ref this.appearance).Appearance = value; }
        }

        /// <summary>The appearance while the mouse is over the item.</summary>
        public AppearanceBase HotTrackedAppearance
        {
            get { return this.GetHolder(ref this.hotTrackedAppearance).Appearance; }
            set { this.GetHolder(ref this.hotTrackedAppearance).Appearance = value; }
        }

        /// <summary>The appearance while the item is pressed.</summary>
        public AppearanceBase PressedAppearance
        {
            get { return this.GetHolder(ref this.pressedAppearance).Appearance; }
            set { this.GetHolder(ref this.pressedAppearance).Appearance = value; }
        }

        internal bool HasAppearance { get { return this.appearance != null && this.appearance.HasAppearance; } }

        internal bool HasHotTrackedAppearance { get { return this.hotTrackedAppearance != null && this.hotTrackedAppearance.HasAppearance; } }

        internal bool HasPressedAppearance { get { return this.pressedAppearance != null && this.pressedAppearance.HasAppearance; } }

        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            PropertyIds id = propChange.Source == this.hotTrackedAppearance ? PropertyIds.HotTrackedAppearance
                : propChange.Source == this.pressedAppearance ? PropertyIds.PressedAppearance
                : PropertyIds.Appearance;
            this.NotifyPropChange(id, propChange);
        }

        public override bool ShouldSerialize()
        {
            return (this.appearance != null && this.appearance.ShouldSerialize())
                || (this.hotTrackedAppearance != null && this.hotTrackedAppearance.ShouldSerialize())
                || (this.pressedAppearance != null && this.pressedAppearance.ShouldSerialize());
        }

        public override void Reset()
        {
            foreach (AppearanceHolder holder in new AppearanceHolder[] { this.appearance, this.hotTrackedAppearance, this.pressedAppearance })
                if (holder != null)
                    holder.Reset();
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These names must match the case labels in the deserialization constructor.
            if (this.HasAppearance && this.appearance.ShouldSerialize())
                Utils.SerializeProperty(info, "Appearance", this.appearance.Appearance);
            if (this.HasHotTrackedAppearance && this.hotTrackedAppearance.ShouldSerialize())
                Utils.SerializeProperty(info, "HotTrackedAppearance", this.hotTrackedAppearance.Appearance);
            if (this.HasPressedAppearance && this.pressedAppearance.ShouldSerialize())
                Utils.SerializeProperty(info, "PressedAppearance", this.pressedAppearance.Appearance);
        }

        protected override void OnDispose()
        {
            foreach (AppearanceHolder holder in new AppearanceHolder[] { this.appearance, this.hotTrackedAppearance, this.pressedAppearance })
                if (holder != null)
                {
                    // Handlers are unhooked before disposing so that a disposed holder cannot
                    // notify this object.
                    holder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    holder.Dispose();
                }
            base.OnDispose();
        }
    }
}
