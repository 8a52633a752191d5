using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// The metrics a custom tile content was designed with: the display scale, the size of a small
    /// tile and the spacing between tiles. Element bounds are given at this scale and are scaled from
    /// it when the content is drawn.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ContentDesignerMetrics : ISerializable
    {
        private ResolutionScale resolutionScale;
        private int tileSizeSmall;
        private int tileSpacing;

        internal ContentDesignerMetrics(ResolutionScale resolutionScale, int tileSizeSmall, int tileSpacing)
        {
            this.resolutionScale = resolutionScale;
            this.tileSizeSmall = tileSizeSmall;
            this.tileSpacing = tileSpacing;
        }

        /// <summary>
        /// Restores the metrics.
        /// </summary>
        protected ContentDesignerMetrics(SerializationInfo info, StreamingContext context)
        {
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "ResolutionScale":
                        this.resolutionScale = (ResolutionScale)Utils.DeserializeProperty(entry, typeof(ResolutionScale), ResolutionScale.Scale100Percent);
                        break;
                    case "TileSizeSmall":
                        this.tileSizeSmall = (int)Utils.DeserializeProperty(entry, typeof(int), 0);
                        break;
                    case "TileSpacing":
                        this.tileSpacing = (int)Utils.DeserializeProperty(entry, typeof(int), 0);
                        break;
                }
            }
        }

        /// <summary>
        /// The display scale the content was designed at.
        /// </summary>
        public ResolutionScale ResolutionScale
        {
            get { return this.resolutionScale; }
        }

        /// <summary>
        /// The size of a small tile at that scale.
        /// </summary>
        public int TileSizeSmall
        {
            get { return this.tileSizeSmall; }
        }

        /// <summary>
        /// The spacing between tiles at that scale.
        /// </summary>
        public int TileSpacing
        {
            get { return this.tileSpacing; }
        }

        /// <summary>
        /// Copies the metrics of another content.
        /// </summary>
        internal void InitializeFrom(ContentDesignerMetrics source)
        {
            this.resolutionScale = source.resolutionScale;
            this.tileSizeSmall = source.tileSizeSmall;
            this.tileSpacing = source.tileSpacing;
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Utils.SerializeProperty(info, "ResolutionScale", this.resolutionScale);
            Utils.SerializeProperty(info, "TileSizeSmall", this.tileSizeSmall);
            Utils.SerializeProperty(info, "TileSpacing", this.tileSpacing);
        }

        public override string ToString()
        {
            return string.Empty;
        }
    }
}
