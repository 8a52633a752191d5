using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// An image shown on a tile, with the image used in high contrast mode, the colour drawn
    /// transparent and how it is fitted. What is not set here comes from the resolver that owns the
    /// image (an image set, a logo, a tile), and from the control after that.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TileImage : SubObjectBase, ISerializable
    {
        #region Member Variables

        /// <summary>
        /// The resolver may be null. Then ImageResolved gives null, TransparentColorResolved gives
        /// Color.Transparent and GetImageScaling(true) gives null, so the Scaling getter falls to
        /// FillWhenLarger.
        /// </summary>
        private IImageResolver resolver;
        private Image image;
        private Image highContrastImage;
        private string imageSource;
        private string highContrastImageSource;
        /// <summary>
        /// Color.Empty means "not set". The ShouldSerialize methods test IsEmpty, so any other
        /// colour, Color.Transparent included, counts as set and overrides the resolver.
        /// </summary>
        private Color transparentColor = Color.Empty;
        private Color highContrastTransparentColor = Color.Empty;
        /// <summary>
        /// Null means "not set", so the owner's scaling shows through. ResetScaling is the only way
        /// back to null, because the Scaling setter takes a non-nullable value.
        /// </summary>
        private ImageScaling? scaling;

        #endregion // Member Variables

        #region Constructors

        /// <summary>
        /// The resolver is fixed here and replaced only by Initialize or InitializeFrom.
        /// </summary>
        internal TileImage(IImageResolver resolver)
        {
            this.resolver = resolver;
        }

        /// <summary>
        /// Restores the image.
        /// </summary>
        protected TileImage(SerializationInfo info, StreamingContext context)
        {
            // The resolver stays null here, so resolved values fall back to their defaults until
            // Initialize or InitializeFrom supplies one. Unknown entry names are skipped, and
            // missing entries leave the field defaults.
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "Image":
                        this.image = Utils.DeserializeProperty(entry, typeof(Image), null) as Image;
                        break;
                    case "HighContrastImage":
                        this.highContrastImage = Utils.DeserializeProperty(entry, typeof(Image), null) as Image;
                        break;
                    case "ImageSource":
                        this.imageSource = (string)Utils.DeserializeProperty(entry, typeof(string), null);
                        break;
                    case "HighContrastImageSource":
                        this.highContrastImageSource = (string)Utils.DeserializeProperty(entry, typeof(string), null);
                        break;
                    case "TransparentColor":
                        this.transparentColor = (Color)Utils.DeserializeProperty(entry, typeof(Color), Color.Empty);
                        break;
                    case "HighContrastTransparentColor":
                        this.highContrastTransparentColor = (Color)Utils.DeserializeProperty(entry, typeof(Color), Color.Empty);
                        break;
                    case "Scaling":
                        // An entry is written only when a scaling was set, so restoring it makes
                        // the scaling set again.
                        this.scaling = (ImageScaling)Utils.DeserializeProperty(entry, typeof(ImageScaling), ImageScaling.ScaleToFit);
                        break;
                    case "Tag":
                        // The tag lives on the base class. It was written only if its type was
                        // serializable, so a non-serializable tag comes back null.
                        this.tagValue = Utils.DeserializeProperty(entry, typeof(object), null);
                        break;
                }
            }
        }

        /// <summary>
        /// Sets only the resolver; every setting and the tag stay as they are, and no change is
        /// raised.
        /// </summary>
        internal void Initialize(IImageResolver resolver)
        {
            this.resolver = resolver;
        }

        /// <summary>
        /// Copies the settings of another image and takes the given resolver.
        /// </summary>
        internal void InitializeFrom(TileImage source, IImageResolver resolver)
        {
            // Images are copied by reference, so both objects then share the same Image instances.
            this.resolver = resolver;
            this.image = source.image;
            this.highContrastImage = source.highContrastImage;
            this.imageSource = source.imageSource;
            this.highContrastImageSource = source.highContrastImageSource;
            this.transparentColor = source.transparentColor;
            this.highContrastTransparentColor = source.highContrastTransparentColor;
            this.scaling = source.scaling;
            this.tagValue = source.tagValue;
            // One Image notification covers every copied field, colours and scaling included.
            this.NotifyPropChange(PropertyIds.Image);
        }

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// The image.
        /// </summary>
        [LocalizedDescription("LD_TileImage_Image")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(null)]
        public Image Image
        {
            get { return this.image; }
            set
            {
                // Image has no equality operator, so this compares references. Assigning the same
                // instance again raises nothing, and an equal copy still does.
                if (this.image == value)
                    return;

                this.image = value;
                this.NotifyPropChange(PropertyIds.Image);
            }
        }

        /// <summary>
        /// The image used when the system runs in high contrast mode.
        /// </summary>
        [LocalizedDescription("LD_TileImage_HighContrastImage")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(null)]
        public Image HighContrastImage
        {
            get { return this.highContrastImage; }
            set
            {
                if (this.highContrastImage == value)
                    return;

                this.highContrastImage = value;
                this.NotifyPropChange(PropertyIds.Image);
            }
        }

        /// <summary>
        /// Names where <see cref="Image"/> comes from (kept with the image, not read by the control).
        /// </summary>
        [DefaultValue(null)]
        public string ImageSource
        {
            get { return this.imageSource; }
            set
            {
                // String equality compares contents, so an equal string raises nothing. An empty
                // string is not null and counts as set in ShouldSerialize.
                if (this.imageSource == value)
                    return;

                this.imageSource = value;
                // A source change is reported under the Image id, like the images themselves.
                this.NotifyPropChange(PropertyIds.Image);
            }
        }

        /// <summary>
        /// Names where <see cref="HighContrastImage"/> comes from.
        /// </summary>
        [DefaultValue(null)]
        public string HighContrastImageSource
        {
            get { return this.highContrastImageSource; }
            set
            {
                if (this.highContrastImageSource == value)
                    return;

                this.highContrastImageSource = value;
                this.NotifyPropChange(PropertyIds.Image);
            }
        }

        /// <summary>
        /// The colour of <see cref="Image"/> drawn transparent.
        /// </summary>
        [LocalizedDescription("LD_TileImage_TransparentColor")]
        [LocalizedCategory("LC_Appearance")]
        public Color TransparentColor
        {
            get { return this.transparentColor; }
            set
            {
                if (this.transparentColor == value)
                    return;

                this.transparentColor = value;
                // Both transparent colours share one change id, whichever mode is in use.
                this.NotifyPropChange(PropertyIds.ImageTransparentColor);
            }
        }

        /// <summary>
        /// The colour of <see cref="HighContrastImage"/> drawn transparent.
        /// </summary>
        [LocalizedDescription("LD_TileImage_HighContrastTransparentColor")]
        [LocalizedCategory("LC_Appearance")]
        public Color HighContrastTransparentColor
        {
            get { return this.highContrastTransparentColor; }
            set
            {
                if (this.highContrastTransparentColor == value)
                    return;

                this.highContrastTransparentColor = value;
                this.NotifyPropChange(PropertyIds.ImageTransparentColor);
            }
        }

        /// <summary>
        /// How the image is fitted into its area; unless set, as the owner resolves it.
        /// </summary>
        [LocalizedDescription("LD_TileImage_Scaling")]
        [LocalizedCategory("LC_Appearance")]
        public ImageScaling Scaling
        {
            get
            {
                // The getter reports the owner's scaling when none is set here, so reading and
                // writing back the value pins it locally.
                ImageScaling? value = this.GetImageScaling(true);
                return value.HasValue ? value.Value : ImageScaling.FillWhenLarger;
            }
            set
            {
                // A nullable compared to a value is unequal while unset, so the first assignment
                // always stores the value and makes it serialized, even when it matches the
                // resolved one.
                if (this.scaling == value)
                    return;

                this.scaling = value;
                this.NotifyPropChange(PropertyIds.Scaling);
            }
        }

        /// <summary>
        /// The image drawn: the high contrast image in high contrast mode when there is one, else the
        /// image, else what the owner resolves.
        /// </summary>
        internal Image ImageResolved
        {
            get
            {
                // The mode is read once, so the checks and the resolver call below agree even if
                // the system setting changes in between.
                bool highContrast = TileViewUtilities.CurrentHighContrast;

                // In high contrast mode without a high contrast image, the normal image is drawn
                // and the resolver is not asked.
                if (highContrast && this.highContrastImage != null)
                    return this.highContrastImage;

                if (this.image != null)
                    return this.image;

                // The resolver is asked only when neither image is set here, and it is told which
                // mode applies.
                return this.resolver == null ? null : this.resolver.ResolveImage(this, highContrast);
            }
        }

        /// <summary>
        /// The colour drawn transparent: the one set for the current mode, else the owner's.
        /// </summary>
        internal Color TransparentColorResolved
        {
            get
            {
                bool highContrast = TileViewUtilities.CurrentHighContrast;

                // Colours do not cross over between modes, unlike images. In high contrast mode a
                // set TransparentColor is ignored and the resolver decides.
                if (highContrast && this.ShouldSerializeHighContrastTransparentColor())
                    return this.highContrastTransparentColor;

                if (!highContrast && this.ShouldSerializeTransparentColor())
                    return this.transparentColor;

                // Without a resolver the result is Color.Transparent, not Color.Empty.
                return this.resolver == null ? Color.Transparent : this.resolver.GetTransparentColor(this, highContrast);
            }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// The scaling set on this image, or, when <paramref name="resolve"/> is true and none is set, the owner's.
        /// </summary>
        internal ImageScaling? GetImageScaling(bool resolve)
        {
            // With resolve false, callers learn only what this object holds; null means unset.
            if (this.scaling.HasValue || !resolve)
                return this.scaling;

            return this.resolver == null ? (ImageScaling?)null : this.resolver.GetImageScaling(this);
        }

        protected internal bool ShouldSerializeImage() { return this.image != null; }
        protected internal bool ShouldSerializeHighContrastImage() { return this.highContrastImage != null; }
        protected internal bool ShouldSerializeTransparentColor() { return !this.transparentColor.IsEmpty; }
        protected internal bool ShouldSerializeHighContrastTransparentColor() { return !this.highContrastTransparentColor.IsEmpty; }
        protected internal bool ShouldSerializeScaling() { return this.scaling.HasValue; }

        public void ResetImage() { this.Image = null; }
        public void ResetHighContrastImage() { this.HighContrastImage = null; }
        public void ResetTransparentColor() { this.TransparentColor = Color.Empty; }
        public void ResetHighContrastTransparentColor() { this.HighContrastTransparentColor = Color.Empty; }

        /// <summary>
        /// The field is cleared directly because the Scaling setter cannot assign null. No change
        /// is raised when it was already unset.
        /// </summary>
        public void ResetScaling()
        {
            if (!this.scaling.HasValue)
                return;

            this.scaling = null;
            this.NotifyPropChange(PropertyIds.Scaling);
        }

        /// <summary>
        /// True when anything is set.
        /// </summary>
        public override bool ShouldSerialize()
        {
            // The sources are tested against null directly, since they have no ShouldSerialize
            // methods; an empty string keeps the object serialized.
            return this.ShouldSerializeImage() ||
                this.ShouldSerializeHighContrastImage() ||
                this.imageSource != null ||
                this.highContrastImageSource != null ||
                this.ShouldSerializeTransparentColor() ||
                this.ShouldSerializeHighContrastTransparentColor() ||
                this.ShouldSerializeScaling() ||
                base.ShouldSerialize();
        }

        /// <summary>
        /// Clears everything that was set.
        /// </summary>
        public override void Reset()
        {
            // Each reset goes through its property setter, so a change is raised only for values
            // that were actually set.
            this.ResetImage();
            this.ResetHighContrastImage();
            this.ImageSource = null;
            this.HighContrastImageSource = null;
            this.ResetTransparentColor();
            this.ResetHighContrastTransparentColor();
            this.ResetScaling();
            base.Reset();
        }

        /// <summary>
        /// Only set values are written, so the restoring constructor leaves everything else at its
        /// field defaults.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (this.ShouldSerializeImage())
                Utils.SerializeProperty(info, "Image", this.image);
            if (this.ShouldSerializeHighContrastImage())
                Utils.SerializeProperty(info, "HighContrastImage", this.highContrastImage);
            if (this.imageSource != null)
                Utils.SerializeProperty(info, "ImageSource", this.imageSource);
            if (this.highContrastImageSource != null)
                Utils.SerializeProperty(info, "HighContrastImageSource", this.highContrastImageSource);
            if (this.ShouldSerializeTransparentColor())
                Utils.SerializeProperty(info, "TransparentColor", this.transparentColor);
            if (this.ShouldSerializeHighContrastTransparentColor())
                Utils.SerializeProperty(info, "HighContrastTransparentColor", this.highContrastTransparentColor);
            if (this.ShouldSerializeScaling())
                Utils.SerializeProperty(info, "Scaling", this.scaling.Value);
            // A tag whose type is not serializable is left out rather than failing the whole
            // write.
            if (this.tagValue != null && this.tagValue.GetType().IsSerializable)
                Utils.SerializeProperty(info, "Tag", this.tagValue);
        }

        public override string ToString()
        {
            // The property grid shows a label only when something is set, and an empty string
            // otherwise.
            return this.ShouldSerialize() ? "(TileImage)" : string.Empty;
        }

        #endregion // Methods
    }
}
