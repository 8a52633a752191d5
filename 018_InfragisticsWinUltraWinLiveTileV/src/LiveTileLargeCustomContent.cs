using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Runtime = System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinLiveTileView
{
    #region LiveTileLargeCustomContent

    /// <summary>
    /// Content implementation for a tile in a large size.
    /// </summary>
    [Serializable]
    public class LiveTileLargeCustomContent : LiveTileLargeContentBase, IPropChangeNotify, ICustomTileContent
    {
        #region Private Vars

        private LiveTileContentElementsCollection elements;
        private ContentDesignerMetrics designMetrics;

        private LiveTileLargeCustomContent clonedFrom;

        #endregion // Private Vars

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public LiveTileLargeCustomContent()
        {
        }
        #endregion //Constructor

        #region Properties

        #region Public Properties

        #region DesignMetrics

        /// <summary>
        /// Returns an object which defines the layout characteristics for the properties of this object.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ContentDesignerMetrics DesignMetrics
        {
            get
            {
                // Same fallback as the medium content: scale 1, small tile size 70 and spacing 10
                // when no control metrics are available.
                if (null == this.designMetrics)
                {
                    var ltv = this.Owner != null ? this.Owner.Control : null;
                    var metrics = ltv != null ? ltv.Metrics.Current : null;

                    this.designMetrics = new ContentDesignerMetrics(
                       (ResolutionScale)(metrics != null ? (int)metrics.ResolutionScale : 1),
                       metrics != null ? metrics.TileSizeSmall : 70,
                       metrics != null ? metrics.TileSpacing : 10);
                }
                    
                return this.designMetrics;
            }
        }

        #endregion //DesignMetrics

        #region Elements

        /// <summary>
        /// Returns the collection of content elements for the tile.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_LiveTileCustomContent_Elements")]
        [LocalizedCategory("LC_Misc")]
        public LiveTileContentElementsCollection Elements
        {
            get 
            {
                if (null == this.elements)
                    this.elements = new LiveTileContentElementsCollection(this);

                return this.elements; 
            }
        }

        /// <summary>
        /// Returns true if any of the persistable properties of this item are not at their default value
        /// </summary>
        /// <returns>True if the item is dirty</returns>
        protected bool ShouldSerializeElements()
        {
            // An empty collection is treated as default and not persisted.
            return this.elements != null && this.elements.Count > 0;
        }

        /// <summary>
        /// Resets this item to its default values.
        /// </summary>
        protected void ResetElements()
        {
            if (this.elements != null)
                this.elements.Clear();
        }


        #endregion //Elements

        #region IsTemplate

        /// <summary>
        /// Gets a value that indicates whether this content is a template instance.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> For this type of tile content this will always return false.</p>
        /// </remarks>
        /// <seealso cref="ICustomTileContent"/>
        public override bool IsTemplate
        {
            get { return false; }
        }

        #endregion // IsTemplate

        #endregion // Public Properties

        #endregion //Properties

        #region Methods

        #region Internal Methods

        /// <summary>
        /// Copies base settings, then elements if the source has any, then design metrics; metrics
        /// are always created on both sides.
        /// </summary>
        internal void InitializeFrom(LiveTileLargeCustomContent content)
        {
            base.InitializeFrom(content);

            if (content.elements != null)
                this.Elements.InitializeFrom(content.elements);

            this.DesignMetrics.InitializeFrom(content.DesignMetrics);
        }

        #region ShouldSerialize

        internal override bool ShouldSerializeHelper(bool typeConverter = false)
        {
            bool ret = false;
            // Adds the element list to the base dirty checks.
            return ret ||
                base.ShouldSerializeHelper(typeConverter) ||
                this.ShouldSerializeElements();
        }
        #endregion // ShouldSerialize

        #region Reset

        /// <summary>
        /// Resets this instance
        /// </summary>
        protected internal override void Reset()
        {
            base.Reset();

            this.ResetElements();
        }

        #endregion // Reset
        #endregion // Internal Methods

        #endregion //Methods

        #region OnDispose

        /// <summary>
        /// Called to allow for cleanup at the time of the dispose operation
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();

            // The collection is disposed but not nulled, and the link to the clone source is
            // dropped.
            if (this.elements != null)
                this.elements.Dispose();

            this.clonedFrom = null;
        }
        #endregion //OnDispose

        #region Serialization

        #region ISerializable Members

        /// <summary>
        /// Called by the runtime to initialize an object from its serialized state
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected LiveTileLargeCustomContent(Runtime.SerializationInfo info, Runtime.StreamingContext context)
            : base(info, context)
        {
            Runtime.SerializationInfoEnumerator e = info.GetEnumerator();

            while (e.MoveNext())
            {
                Runtime.SerializationEntry current = e.Current;

                switch (current.Name)
                {
                    case "Elements":
                        // Uses the medium content's shared helper; the restored collection is then
                        // rebound to this owner.
                        LiveTileMediumCustomContent.DeserializeElements(current, context, ref this.elements);
                        this.elements.Initialize(this);
                        break;
                    case "DesignMetrics":
                        this.designMetrics = (ContentDesignerMetrics)Utils.DeserializeProperty(current, typeof(ContentDesignerMetrics), designMetrics);
                        break;
                }
            }
        }

        /// <summary>
        /// Called by the runtime to populate SerializationInfo with data from an object to be serialized
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected override void GetObjectData(Runtime.SerializationInfo info, Runtime.StreamingContext context)
        {
            base.GetObjectData(info, context);

            // Written unconditionally, even when null, while Elements is written only when
            // non-empty.
            Utils.SerializeProperty(info, "DesignMetrics", this.designMetrics);

            if (this.ShouldSerializeElements())
                Utils.SerializeProperty(info, "Elements", this.elements);
        }

        #endregion
        #endregion //Serialization

        #region IPropChangeNotify Members

        void IPropChangeNotify.RaisePropChange(PropChangeInfo pci)
        {
            PropertyIds propId = PropertyIds.None;
            var source = pci != null ? pci.Source : null;

            // Matched by reference against the element collection and appearance set; other
            // sources go up as None.
            if (source == this.elements)
            {
                propId = PropertyIds.Elements;
            }
            else if (source == this.AppearanceSet)
            {
                propId = PropertyIds.Appearance;
            }

            TileViewUtilities.VerifyPropChange(source, propId, pci);

            var owner = this.Owner;
            if (owner != null)
                owner.RaisePropChange(new PropChangeInfo(this, propId, pci));
        }

        #endregion

        #region SubObjectPropChanged

        /// <summary>
        /// Called when any sub-object notifies of a prop change
        /// </summary>
        /// <param name="propChange"></param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            base.OnSubObjectPropChanged(propChange);

            ((IPropChangeNotify)this).RaisePropChange(propChange);
        }
        #endregion //SubObjectPropChanged

        #region ICustomTileContent Members

        ContentDesignerMetrics ICustomTileContent.DesignMetrics
        {
            get
            {
                return this.DesignMetrics;
            }
        }

        /// <summary>
        /// The clone keeps a reference to this instance so WasClonedFrom can tell a clone from a
        /// plain copy.
        /// </summary>
        LiveTileContentBase ICustomTileContent.Clone()
        {
            // create an instance of the same type
            var clone = new LiveTileLargeCustomContent();

            // initialize the clone
            clone.InitializeFrom(this);

            // mark us as the original
            clone.clonedFrom = this;

            return clone;
        }

        void ICustomTileContent.InitializeFrom(LiveTileContentBase content)
        {
            var customContent = content as LiveTileLargeCustomContent;

            // Rejects content of any other type, including the medium and wide custom contents.
            if (null == customContent)
                throw new ArgumentException();

            this.InitializeFrom(customContent);
        }

        LiveTileContentBase ICustomTileContent.ClonedFrom
        {
            get { return this.clonedFrom; }
        }
        #endregion // ICustomTileContent

        #region WasClonedFrom

        /// <summary>
        /// Returns a boolean indiciating whether the current instance was cloned from the specified content.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> A clone is a copy of another <see cref="LiveTileContentBase"/> instance that retains an internal reference to the instance from which it was copied.
        /// This method will return <b>true</b> if the current instance was cloned from the specified content but will return <b>false</b> if the content
        /// represents a default instance or an instance that was copied from another instance but not cloned.</para>
        /// </remarks>
        /// <seealso cref="LiveTileContentBase"/>
        /// <seealso cref="ICustomTileContent.Clone"/>
        protected internal override bool WasClonedFrom(LiveTileContentBase content)
        {
            // Reference comparison: true only for the instance this was cloned from, false for
            // plain copies and defaults.
            return this.clonedFrom == content;
        }

        #endregion // WasClonedFrom
    }
    #endregion // LiveTileLargeCustomContent
}
