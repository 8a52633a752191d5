using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinLiveTileView.Internal;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// The base class of the elements (text, image) placed on a custom tile content. An element has
    /// a key, bounds given at the content's design resolution, a z-order and an appearance.
    /// </summary>
    [Serializable]
    public abstract class LiveTileContentElementBase : KeyedObjectBase, ISerializable
    {
        #region Member Variables

        private ITileContent owner;
        private Point location;
        private Size size;
        private bool isSizeSet;
        private int zOrder;
        private Infragistics.Win.Appearance appearance;

        #endregion // Member Variables

        #region Constructors

        /// <summary>
        /// Initializes a new element.
        /// </summary>
        protected LiveTileContentElementBase()
        {
        }

        /// <summary>
        /// Restores the element's key, bounds, z-order and appearance.
        /// </summary>
        protected LiveTileContentElementBase(SerializationInfo info, StreamingContext context)
        {
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "Key":
                        this.SetInternalKey((string)Utils.DeserializeProperty(entry, typeof(string), null), true);
                        break;
                    case "Location":
                        this.location = (Point)Utils.DeserializeProperty(entry, typeof(Point), Point.Empty);
                        break;
                    case "Size":
                        this.size = (Size)Utils.DeserializeProperty(entry, typeof(Size), Size.Empty);
                        this.isSizeSet = true;
                        break;
                    case "ZOrder":
                        this.zOrder = (int)Utils.DeserializeProperty(entry, typeof(int), 0);
                        break;
                    case "Appearance":
                        this.appearance = Utils.DeserializeProperty(entry, typeof(Infragistics.Win.Appearance), null) as Infragistics.Win.Appearance;
                        break;
                }
            }
        }

        internal void Initialize(ITileContent owner)
        {
            this.owner = owner;
        }

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// The key that finds the element in its collection.
        /// </summary>
        [LocalizedDescription("LD_LiveTileContentElementBase_Key")]
        [LocalizedCategory("LC_Misc")]
        public string Key
        {
            get { return this.GetInternalKey(); }
            set
            {
                if (this.SetInternalKey(value, true))
                    this.NotifyPropChange(PropertyIds.Key);
            }
        }

        /// <summary>
        /// The position of the element in its collection, or -1.
        /// </summary>
        [Browsable(false)]
        public int Index
        {
            get
            {
                LiveTileContentElementsCollection collection = this.Collection as LiveTileContentElementsCollection;
                return collection == null ? -1 : collection.IndexOf(this);
            }
        }

        /// <summary>
        /// The drawing order: elements with a higher z-order are drawn over the others.
        /// </summary>
        [LocalizedDescription("LD_LiveTileContentElementBase_ZOrder")]
        [LocalizedCategory("LC_Layout")]
        [DefaultValue(0)]
        public int ZOrder
        {
            get { return this.zOrder; }
            set
            {
                if (this.zOrder == value)
                    return;

                this.zOrder = value;
                this.NotifyPropChange(PropertyIds.Item);
            }
        }

        /// <summary>
        /// The top-left corner at the content's design resolution.
        /// </summary>
        [LocalizedDescription("LD_LiveTileContentElementBase_Location")]
        [LocalizedCategory("LC_Layout")]
        public Point Location
        {
            get { return this.location; }
            set
            {
                if (this.location == value)
                    return;

                this.location = value;
                this.NotifyPropChange(PropertyIds.Item);
            }
        }

        /// <summary>
        /// The size at the content's design resolution; the element's default size until it is set.
        /// </summary>
        [LocalizedDescription("LD_LiveTileContentElementBase_Size")]
        [LocalizedCategory("LC_Layout")]
        public Size Size
        {
            get { return this.isSizeSet ? this.size : this.DefaultSize; }
            set
            {
                this.VerifySize(ref value);

                if (this.isSizeSet && this.size == value)
                    return;

                this.size = value;
                this.isSizeSet = true;
                this.OnSizeChanged(value);
                this.NotifyPropChange(PropertyIds.Item);
            }
        }

        /// <summary>
        /// The location and size together.
        /// </summary>
        [Browsable(false)]
        public Rectangle Bounds
        {
            get { return new Rectangle(this.Location, this.Size); }
            set
            {
                this.Location = value.Location;
                this.Size = value.Size;
            }
        }

        /// <summary>
        /// True once a size was given.
        /// </summary>
        internal bool IsSizeSet
        {
            get { return this.isSizeSet; }
        }

        /// <summary>
        /// The size used until one is given.
        /// </summary>
        protected virtual Size DefaultSize
        {
            get { return Size.Empty; }
        }

        /// <summary>
        /// The element's own appearance.
        /// </summary>
        [LocalizedDescription("LD_LiveTileContentElementBase_Appearance")]
        [LocalizedCategory("LC_Appearance")]
        public Infragistics.Win.AppearanceBase Appearance
        {
            get
            {
                if (this.appearance == null)
                {
                    this.appearance = new Infragistics.Win.Appearance();
                    this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.appearance;
            }
        }

        /// <summary>
        /// True when the appearance has something set.
        /// </summary>
        protected internal bool ShouldSerializeAppearance()
        {
            return this.appearance != null && this.appearance.ShouldSerialize();
        }

        /// <summary>
        /// The content holding the element.
        /// </summary>
        internal ICustomTileContent Content
        {
            get
            {
                LiveTileContentElementsCollection collection = this.Collection as LiveTileContentElementsCollection;
                object owner = collection != null ? (object)collection.Owner : this.owner;
                return owner as ICustomTileContent;
            }
        }

        /// <summary>
        /// The tile showing the content.
        /// </summary>
        internal TileBase Tile
        {
            get
            {
                LiveTileContentElementsCollection collection = this.Collection as LiveTileContentElementsCollection;
                ITileContent content = (collection != null ? (object)collection.Owner : this.owner) as ITileContent;
                return content == null ? null : content.Tile;
            }
        }

        /// <summary>
        /// The control the element is drawn in.
        /// </summary>
        internal UltraLiveTileView Control
        {
            get
            {
                LiveTileContentElementsCollection collection = this.Collection as LiveTileContentElementsCollection;
                IAppearanceSetOwner owner = (collection != null ? (object)collection.Owner : this.owner) as IAppearanceSetOwner;
                return owner == null ? null : owner.Control;
            }
        }

        /// <summary>
        /// The control's metrics.
        /// </summary>
        internal UltraLiveTileViewMetrics Metrics
        {
            get
            {
                UltraLiveTileView control = this.Control;
                return control == null ? null : control.Metrics;
            }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Returns the bounds scaled from the content's design resolution to the control's resolution.
        /// Only the parts named in <paramref name="specified"/> are scaled; the others are left as they are.
        /// </summary>
        internal Rectangle ScaleBounds(Rectangle bounds, BoundsSpecified specified)
        {
            UltraLiveTileView control = this.Control;
            ICustomTileContent content = this.Content;

            if (control == null)
                return bounds;

            ResolutionScale from = content == null ? ResolutionScale.Scale100Percent : content.DesignMetrics.ResolutionScale;
            ResolutionScale to = control.ResolutionScale;

            if ((specified & BoundsSpecified.X) != 0)
                bounds.X = ResolutionIndependentMetrics.ScaleInteger(bounds.X, from, to);
            if ((specified & BoundsSpecified.Y) != 0)
                bounds.Y = ResolutionIndependentMetrics.ScaleInteger(bounds.Y, from, to);
            if ((specified & BoundsSpecified.Width) != 0)
                bounds.Width = ResolutionIndependentMetrics.ScaleInteger(bounds.Width, from, to);
            if ((specified & BoundsSpecified.Height) != 0)
                bounds.Height = ResolutionIndependentMetrics.ScaleInteger(bounds.Height, from, to);

            return bounds;
        }

        /// <summary>
        /// Restricts a size being set.
        /// </summary>
        protected virtual void VerifySize(ref Size size)
        {
            if (size.Width < 0 || size.Height < 0)
                throw new ArgumentOutOfRangeException("value");
        }

        /// <summary>
        /// Called after the size changed.
        /// </summary>
        protected virtual void OnSizeChanged(Size value)
        {
        }

        /// <summary>
        /// Creates (or reuses from <paramref name="recycled"/>) the element that draws this content element.
        /// </summary>
        internal abstract UIElement GetUIElement(UIElement parent, UIElementsCollection recycled);

        /// <summary>
        /// Merges the element's appearance.
        /// </summary>
        internal virtual void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags flags, TileBase tile)
        {
            if (this.ShouldSerializeAppearance())
                this.appearance.MergeData(ref appearance, ref flags);
        }

        /// <summary>
        /// Lets a derived element check or replace a change before it is passed on.
        /// </summary>
        protected virtual void VerifyPropChange(ref PropChangeInfo pci)
        {
        }

        /// <summary>
        /// Passes a change of a held sub-object on, after <see cref="VerifyPropChange"/>.
        /// </summary>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            this.VerifyPropChange(ref propChange);
            base.OnSubObjectPropChanged(propChange);
        }

        /// <summary>
        /// True when something is to be serialized.
        /// </summary>
        internal virtual bool ShouldSerializeHelper(bool typeConverter = false)
        {
            return this.HasExplicitKey || this.location != Point.Empty || this.isSizeSet || this.zOrder != 0 || this.ShouldSerializeAppearance();
        }

        /// <summary>
        /// Puts the element back to its defaults.
        /// </summary>
        protected new virtual void Reset()
        {
            this.location = Point.Empty;
            this.size = Size.Empty;
            this.isSizeSet = false;
            this.zOrder = 0;

            if (this.appearance != null)
                this.appearance.Reset();

            this.NotifyPropChange(PropertyIds.Item);
        }

        /// <summary>
        /// Copies the settings of another element.
        /// </summary>
        internal void InitializeFrom(LiveTileContentElementBase element)
        {
            this.location = element.location;
            this.size = element.size;
            this.isSizeSet = element.isSizeSet;
            this.zOrder = element.zOrder;

            if (this.appearance != null)
                this.appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            this.appearance = element.ShouldSerializeAppearance() ? element.appearance.Clone() as Infragistics.Win.Appearance : null;

            if (this.appearance != null)
                this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            bool explicitKey;
            string key = element.GetInternalKey(out explicitKey);

            if (explicitKey)
                this.SetInternalKey(key, true);
        }

        /// <summary>
        /// Returns a new element of the same kind with the same settings.
        /// </summary>
        protected abstract LiveTileContentElementBase CloneHelper();

        internal LiveTileContentElementBase Clone()
        {
            return this.CloneHelper();
        }

        /// <summary>
        /// Writes the key, bounds, z-order and appearance.
        /// </summary>
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (this.HasExplicitKey)
                Utils.SerializeProperty(info, "Key", this.GetInternalKey());
            if (this.location != Point.Empty)
                Utils.SerializeProperty(info, "Location", this.location);
            if (this.isSizeSet)
                Utils.SerializeProperty(info, "Size", this.size);
            if (this.zOrder != 0)
                Utils.SerializeProperty(info, "ZOrder", this.zOrder);
            if (this.ShouldSerializeAppearance())
                Utils.SerializeProperty(info, "Appearance", this.appearance);
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        #endregion // Methods
    }

    /// <summary>
    /// The elements of a custom tile content.
    /// </summary>
    [Serializable]
    public class LiveTileContentElementsCollection : KeyedCollectionBase<LiveTileContentElementBase>
    {
        internal LiveTileContentElementsCollection(IAppearanceSetOwner owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Restores the elements.
        /// </summary>
        protected LiveTileContentElementsCollection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// The content holding the elements.
        /// </summary>
        internal new IAppearanceSetOwner Owner
        {
            get { return base.Owner as IAppearanceSetOwner; }
        }

        protected override PropertyIds PropertyId { get { return PropertyIds.Elements; } }

        /// <summary>
        /// Adds an element.
        /// </summary>
        public int Add(LiveTileContentElementBase element)
        {
            return this.AddItem(element);
        }

        /// <summary>
        /// Removes an element.
        /// </summary>
        public void Remove(LiveTileContentElementBase element)
        {
            int index = this.IndexOf(element);

            if (index >= 0)
                this.RemoveItemAt(index);
        }

        /// <summary>
        /// Replaces the elements with copies of another collection's.
        /// </summary>
        internal void InitializeFrom(LiveTileContentElementsCollection source)
        {
            this.ClearHelper(false);

            if (source != null)
            {
                foreach (LiveTileContentElementBase element in source)
                    this.AddHelper(element.Clone(), false);
            }

            this.NotifyPropChange(new PropChangeInfo(this, PropertyIds.CollectionChanged, null));
        }

        protected override void SerializeItem(SerializationInfo info, LiveTileContentElementBase item, int index)
        {
            Utils.SerializeProperty(info, string.Format("element{0}", index), item);
        }

        protected override void DeserializeItem(SerializationEntry entry)
        {
            LiveTileContentElementBase value = Utils.DeserializeProperty(entry, typeof(LiveTileContentElementBase), null) as LiveTileContentElementBase;

            if (value != null)
                this.AddHelper(value.GenerateKey(), value, false);
        }
    }
}
