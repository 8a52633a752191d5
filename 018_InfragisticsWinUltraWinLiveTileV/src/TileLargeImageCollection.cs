using System;
using Infragistics.Win.UltraWinLiveTileView.Internal;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Represents the content of a LiveTile using the Large template type <b>TileLargeImageCollection</b>.
    /// </summary>
    /// <seealso cref="UltraLiveTileView.LargeTileTemplateType"/>
    /// <seealso cref="LiveTileTemplateText"/>
    /// <seealso cref="LiveTileTemplateImage"/>
    [Serializable()]
    public class TileLargeImageCollection : LiveTileLargeTemplateContentBase, IMultiResolutionTileImageSetOwner
    {
        /// <summary>
        /// Creates a new instance of the <see cref="TileLargeImageCollection"/> class.
        /// </summary>
        public TileLargeImageCollection()
            : base()
        {
        }
        #region Constructor for Deserialization

        /// <summary>
        /// Initializes a new instance of the <see cref="TileLargeImageCollection"/> class and loads the properties from the SerializationInfo specified.
        /// </summary>
        protected TileLargeImageCollection(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
        #endregion Constructor for Deserialization

        #region Base Class Overrides

        #region ImageFieldCount

        /// <summary>
        /// There are five images: a main image at index 0 and four collection images at indices 1
        /// to 4.
        /// </summary>
        internal override protected int ImageFieldCount { get { return 5; } }
        #endregion // ImageFieldCount

        #region TextFieldCount

        /// <summary>
        /// This template has no text fields, so no CreateTextField override is given here.
        /// </summary>
        protected override int TextFieldCount { get { return 0; } }
        #endregion // TextFieldCount

        #region CreateImageField

        /// <summary>
        /// Builds an image field by slot. An index outside 0..4 gets null.
        /// </summary>
        protected override LiveTileTemplateImage CreateImageField(int index)
        {
            switch (index)
            {
                case 0:
                    // Only the main slot gets Large size.
                    return new LiveTileTemplateImage(this, TileImageSize.Large);
                case 1: case 2: case 3: case 4:
                    // Slots 1 to 4 share LargeImageCollection size.
                    return new LiveTileTemplateImage(this, TileImageSize.LargeImageCollection);
            }
            // Indices past 4 have no image.
            return null;
        }
        #endregion // CreateImageField
        #endregion // Base Class Overrides

        #region Properties Helpers

        #region ImageMain

        /// <summary>
        /// Returns the LiveTileTemplateImage instance that represents the image field 'ImageMain'. Maps to the parameter name 'Image' of the applicable Notification XML template type.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage ImageMain
        {
            get
            {
                // Index 0 is the Large main image, mapped to the template parameter Image.
                return this.GetImageField((int)0);
            }
        }
        #endregion // ImageMain

        #region ImageSmallCol1Row1

        /// <summary>
        /// Returns the LiveTileTemplateImage instance that represents the image field 'ImageSmallCol1Row1'. Maps to the parameter name 'Image2' of the applicable Notification XML template type.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage ImageSmallCol1Row1
        {
            get
            {
                // Index 1 is mapped to Image2.
                return this.GetImageField((int)1);
            }
        }
        #endregion // ImageSmallCol1Row1

        #region ImageSmallCol2Row1

        /// <summary>
        /// Returns the LiveTileTemplateImage instance that represents the image field 'ImageSmallCol2Row1'. Maps to the parameter name 'Image3' of the applicable Notification XML template type.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage ImageSmallCol2Row1
        {
            get
            {
                // Index 2 is mapped to Image3.
                return this.GetImageField((int)2);
            }
        }
        #endregion // ImageSmallCol2Row1

        #region ImageSmallCol3Row1

        /// <summary>
        /// Returns the LiveTileTemplateImage instance that represents the image field 'ImageSmallCol3Row1'. Maps to the parameter name 'Image4' of the applicable Notification XML template type.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage ImageSmallCol3Row1
        {
            get
            {
                // Index 3 is mapped to Image4.
                return this.GetImageField((int)3);
            }
        }
        #endregion // ImageSmallCol3Row1

        #region ImageSmallCol4Row1

        /// <summary>
        /// Returns the LiveTileTemplateImage instance that represents the image field 'ImageSmallCol4Row1'. Maps to the parameter name 'Image5' of the applicable Notification XML template type.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage ImageSmallCol4Row1
        {
            get
            {
                // Index 4 is mapped to Image5 and is the last slot.
                return this.GetImageField((int)4);
            }
        }
        #endregion // ImageSmallCol4Row1
        #endregion // Properties Helpers

        #region Template

        /// <summary>
        /// Returns the LargeTile template type implemented by this object.
        /// </summary>
        /// <value>Returns a member of the <see cref="TileTemplateLarge"/> enumeration identifying the LargeTile template type implemented by this content object.</value>
        internal override TileTemplateLarge Template { get { return TileTemplateLarge.TileLargeImageCollection; } }
        #endregion Template

        #region Serialization Helpers

        #region ShouldSerializeImageMain
        /// <summary>
        ///  Indicates if the property ‘ImageMain’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeImageMain()
        {
            int i = 0;
            // Must match the ImageMain getter's index 0.
            return this.ShouldSerializeImageField(i);
        }
        #endregion // ShouldSerializeImageMain

        #region ShouldSerializeImageSmallCol1Row1
        /// <summary>
        ///  Indicates if the property ‘ImageSmallCol1Row1’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeImageSmallCol1Row1()
        {
            int i = 1;
            // Must match the ImageSmallCol1Row1 getter's index 1.
            return this.ShouldSerializeImageField(i);
        }
        #endregion // ShouldSerializeImageSmallCol1Row1

        #region ShouldSerializeImageSmallCol2Row1
        /// <summary>
        ///  Indicates if the property ‘ImageSmallCol2Row1’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeImageSmallCol2Row1()
        {
            int i = 2;
            // Must match the ImageSmallCol2Row1 getter's index 2.
            return this.ShouldSerializeImageField(i);
        }
        #endregion // ShouldSerializeImageSmallCol2Row1

        #region ShouldSerializeImageSmallCol3Row1
        /// <summary>
        ///  Indicates if the property ‘ImageSmallCol3Row1’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeImageSmallCol3Row1()
        {
            int i = 3;
            // Must match the ImageSmallCol3Row1 getter's index 3.
            return this.ShouldSerializeImageField(i);
        }
        #endregion // ShouldSerializeImageSmallCol3Row1

        #region ShouldSerializeImageSmallCol4Row1
        /// <summary>
        ///  Indicates if the property ‘ImageSmallCol4Row1’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeImageSmallCol4Row1()
        {
            int i = 4;
            // Must match the ImageSmallCol4Row1 getter's index 4.
            return this.ShouldSerializeImageField(i);
        }
        #endregion // ShouldSerializeImageSmallCol4Row1

        #region ResetImageMain
        /// <summary>
        /// Resets the value of the property ‘ImageMain’ to its default value.
        /// </summary>
        protected void ResetImageMain()
        {
            int i = 0;
            // Resets the main image slot.
            this.ResetImageField(i);
        }
        #endregion // ResetImageMain

        #region ResetImageSmallCol1Row1
        /// <summary>
        /// Resets the value of the property ‘ImageSmallCol1Row1’ to its default value.
        /// </summary>
        protected void ResetImageSmallCol1Row1()
        {
            int i = 1;
            // Resets collection slot 1.
            this.ResetImageField(i);
        }
        #endregion // ResetImageSmallCol1Row1

        #region ResetImageSmallCol2Row1
        /// <summary>
        /// Resets the value of the property ‘ImageSmallCol2Row1’ to its default value.
        /// </summary>
        protected void ResetImageSmallCol2Row1()
        {
            int i = 2;
            // Resets collection slot 2.
            this.ResetImageField(i);
        }
        #endregion // ResetImageSmallCol2Row1

        #region ResetImageSmallCol3Row1
        /// <summary>
        /// Resets the value of the property ‘ImageSmallCol3Row1’ to its default value.
        /// </summary>
        protected void ResetImageSmallCol3Row1()
        {
            int i = 3;
            // Resets collection slot 3.
            this.ResetImageField(i);
        }
        #endregion // ResetImageSmallCol3Row1

        #region ResetImageSmallCol4Row1
        /// <summary>
        /// Resets the value of the property ‘ImageSmallCol4Row1’ to its default value.
        /// </summary>
        protected void ResetImageSmallCol4Row1()
        {
            int i = 4;
            // Resets collection slot 4.
            this.ResetImageField(i);
        }
        #endregion // ResetImageSmallCol4Row1
        #endregion // Serialization Helpers
        #region IMultiResolutionTileImageSetOwner Members

        /// <summary>
        /// Exposes the owning control through the interface.
        /// </summary>
        UltraLiveTileView IMultiResolutionTileImageSetOwner.Control
        {
            get { return this.Control; }
        }

        /// <summary>
        /// Returns null for any name that is not one of the five image property names.
        /// </summary>
        MultiResolutionTileImageSet IMultiResolutionTileImageSetOwner.GetImageSet(string name)
        {
            return this.ImageFromPropertyName(name);
        }

        /// <summary>
        /// Copies the value into the named image, with this object as the new owner.
        /// </summary>
        void IMultiResolutionTileImageSetOwner.SetImageSet(string name, MultiResolutionTileImageSet value)
        {
            LiveTileTemplateImage image = this.ImageFromPropertyName(name);

            // An unknown name leaves every image unchanged.
            if (image != null)
                image.InitializeFrom(value, this);
        }

        /// <summary>
        /// Resolves an exact, case-sensitive property name to its image. An unmatched or null name
        /// returns null.
        /// </summary>
        private LiveTileTemplateImage ImageFromPropertyName(string name)
        {
            LiveTileTemplateImage image =  null;

            // The labels must match the public property names exactly.
            switch (name)
            {
                case "ImageMain":
                    image = this.ImageMain;
                    break;
                case "ImageSmallCol1Row1":
                    image = this.ImageSmallCol1Row1;
                    break;
                case "ImageSmallCol2Row1":
                    image = this.ImageSmallCol2Row1;
                    break;
                case "ImageSmallCol3Row1":
                    image = this.ImageSmallCol3Row1;
                    break;
                case "ImageSmallCol4Row1":
                    image = this.ImageSmallCol4Row1;
                    break;
            }

            return image;
        }
        #endregion //IMultiResolutionTileImageSetOwner Members
    }
}
