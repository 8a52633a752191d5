using System;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinLiveTileView.Internal;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// The image field of a tile template: a set of images per display scale whose size is the
    /// template's image size (for example <see cref="TileImageSize.Large"/>) at each scale.
    /// </summary>
    [Serializable]
    public class LiveTileTemplateImage : MultiResolutionTileImageSet
    {
        private TileImageSize templateImageSize;

        internal LiveTileTemplateImage(IImageSizeProvider owner, TileImageSize templateImageSize)
            : base(owner)
        {
            this.templateImageSize = templateImageSize;
        }

        /// <summary>
        /// Restores the image set and its template image size.
        /// </summary>
        protected LiveTileTemplateImage(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            foreach (SerializationEntry entry in info)
            {
                if (entry.Name == "TemplateImageSize")
                    this.templateImageSize = (TileImageSize)Utils.DeserializeProperty(entry, typeof(TileImageSize), TileImageSize.None);
            }
        }

        /// <summary>
        /// The template's image size, which the owner turns into pixels per scale.
        /// </summary>
        internal override TileImageSize TemplateImageSize
        {
            get { return this.templateImageSize; }
        }

        internal override void InitializeFrom(MultiResolutionTileImageSet source, IImageSizeProvider owner)
        {
            base.InitializeFrom(source, owner);

            LiveTileTemplateImage template = source as LiveTileTemplateImage;

            if (template != null)
                this.templateImageSize = template.templateImageSize;
        }

        internal override MultiResolutionTileImageSet Clone()
        {
            LiveTileTemplateImage result = new LiveTileTemplateImage(this.Owner, this.templateImageSize);
            result.InitializeFrom(this, this.Owner);
            return result;
        }

        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            Utils.SerializeProperty(info, "TemplateImageSize", this.templateImageSize);
        }
    }
}
