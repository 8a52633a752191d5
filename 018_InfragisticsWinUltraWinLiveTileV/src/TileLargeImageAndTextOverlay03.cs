using System;
using Infragistics.Win.UltraWinLiveTileView.Internal;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Represents the content of a LiveTile using the Large template type <b>TileLargeImageAndTextOverlay03</b>.
    /// </summary>
    /// <seealso cref="UltraLiveTileView.LargeTileTemplateType"/>
    /// <seealso cref="LiveTileTemplateText"/>
    /// <seealso cref="LiveTileTemplateImage"/>
    [Serializable()]
    public class TileLargeImageAndTextOverlay03 : LiveTileLargeTemplateContentBase, IMultiResolutionTileImageSetOwner
    {
        /// <summary>
        /// Creates a new instance of the <see cref="TileLargeImageAndTextOverlay03"/> class.
        /// </summary>
        public TileLargeImageAndTextOverlay03()
            : base()
        {
        }
        #region Constructor for Deserialization

        /// <summary>
        /// Initializes a new instance of the <see cref="TileLargeImageAndTextOverlay03"/> class and loads the properties from the SerializationInfo specified.
        /// </summary>
        protected TileLargeImageAndTextOverlay03(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
        #endregion Constructor for Deserialization

        #region Base Class Overrides

        #region ImageFieldCount

        /// <summary>
        /// There is a single image field at index 0.
        /// </summary>
        internal override protected int ImageFieldCount { get { return 1; } }
        #endregion // ImageFieldCount

        #region TextFieldCount

        /// <summary>
        /// There are four text fields: the heading at index 0, then three captions at indices 1 to
        /// 3.
        /// </summary>
        protected override int TextFieldCount { get { return 4; } }
        #endregion // TextFieldCount

        #region CreateTextField

        /// <summary>
        /// Builds the text field for a slot. Caption names are derived from the index, so the slot
        /// order fixes the names. An index outside 0..3 gets null.
        /// </summary>
        protected override LiveTileTemplateText CreateTextField(int index)
        {
            switch (index)
            {
                case 0:
                    // The heading occupies index 0 and passes 2 as its last argument.
                    return new LiveTileTemplateText("TextHeading", TileTemplateTextSize.Heading, false, 2);
                case 1: case 2: case 3:
                    // The caption number equals the index with no offset, because the heading
                    // holds index 0. For example, index 1 gives "TextCaption1" and index 3 gives
                    // "TextCaption3".
                    string fieldName = string.Format("TextCaption{0}", index);
                    // Each caption uses Normal size and passes 1 as its last argument, unlike the
                    // heading's 2.
                    return new LiveTileTemplateText(fieldName, TileTemplateTextSize.Normal, false, 1);
            }
            // Any index not listed above has no field.
            return null;
        }
        #endregion // CreateTextField

        #region CreateImageField

        /// <summary>
        /// Builds the single image field. Only index 0 yields an image.
        /// </summary>
        protected override LiveTileTemplateImage CreateImageField(int index)
        {
            switch (index)
            {
                case 0:
                    // A new image starts with DefaultAlpha 230 and Fill scaling. Reset also
                    // returns to these values if it restores the defaults.
                    return new LiveTileTemplateImage(this, TileImageSize.Large) { DefaultAlpha = 230, DefaultScaling = ImageScaling.Fill };
            }
            return null;
        }
        #endregion // CreateImageField
        #endregion // Base Class Overrides

        #region Properties Helpers

        #region Image

        /// <summary>
        /// Returns the LiveTileTemplateImage instance that represents the image field 'Image'. Maps to the parameter name 'Image' of the applicable Notification XML template type.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage Image
        {
            get
            {
                // Index 0 matches case 0 in CreateImageField.
                return this.GetImageField((int)0);
            }
        }
        #endregion // Image

        #region TextHeading

        /// <summary>
        /// Returns the LiveTileTemplateText instance that represents the text field 'TextHeading'. Maps to the parameter name 'TextHeading' of the applicable Notification XML template type.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextHeading
        {
            get
            {
                // The heading's slot is index 0.
                return this.GetTextField((int)0);
            }
        }
        #endregion // TextHeading

        #region TextCaption1

        /// <summary>
        /// Returns the LiveTileTemplateText instance that represents the text field 'TextCaption1'. Maps to the parameter name 'TextCaption1' of the applicable Notification XML template type.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextCaption1
        {
            get
            {
                // Index 1 is built with the name "TextCaption1", which matches this property.
                return this.GetTextField((int)1);
            }
        }
        #endregion // TextCaption1

        #region TextCaption2

        /// <summary>
        /// Returns the LiveTileTemplateText instance that represents the text field 'TextCaption2'. Maps to the parameter name 'TextCaption2' of the applicable Notification XML template type.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextCaption2
        {
            get
            {
                // Index 2 is built with the name "TextCaption2".
                return this.GetTextField((int)2);
            }
        }
        #endregion // TextCaption2

        #region TextCaption3

        /// <summary>
        /// Returns the LiveTileTemplateText instance that represents the text field 'TextCaption3'. Maps to the parameter name 'TextCaption3' of the applicable Notification XML template type.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextCaption3
        {
            get
            {
                // Index 3 is built with the name "TextCaption3", the last valid text index.
                return this.GetTextField((int)3);
            }
        }
        #endregion // TextCaption3
        #endregion // Properties Helpers

        #region Template

        /// <summary>
        /// Returns the LargeTile template type implemented by this object.
        /// </summary>
        /// <value>Returns a member of the <see cref="TileTemplateLarge"/> enumeration identifying the LargeTile template type implemented by this content object.</value>
        internal override TileTemplateLarge Template { get { return TileTemplateLarge.TileLargeImageAndTextOverlay03; } }
        #endregion Template

        #region Serialization Helpers

        #region ShouldSerializeTextHeading
        /// <summary>
        ///  Indicates if the property ‘TextHeading’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextHeading()
        {
            int i = 0;
            // Uses the same slot as the TextHeading getter.
            return this.ShouldSerializeTextField(i);
        }
        #endregion // ShouldSerializeTextHeading

        #region ShouldSerializeTextCaption1
        /// <summary>
        ///  Indicates if the property ‘TextCaption1’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextCaption1()
        {
            int i = 1;
            // Must match the TextCaption1 getter's index 1.
            return this.ShouldSerializeTextField(i);
        }
        #endregion // ShouldSerializeTextCaption1

        #region ShouldSerializeTextCaption2
        /// <summary>
        ///  Indicates if the property ‘TextCaption2’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextCaption2()
        {
            int i = 2;
            // Must match the TextCaption2 getter's index 2.
            return this.ShouldSerializeTextField(i);
        }
        #endregion // ShouldSerializeTextCaption2

        #region ShouldSerializeTextCaption3
        /// <summary>
        ///  Indicates if the property ‘TextCaption3’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextCaption3()
        {
            int i = 3;
            // Must match the TextCaption3 getter's index 3.
            return this.ShouldSerializeTextField(i);
        }
        #endregion // ShouldSerializeTextCaption3

        #region ShouldSerializeImage
        /// <summary>
        ///  Indicates if the property ‘Image’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeImage()
        {
            int i = 0;
            // Uses image slot 0, the only one.
            return this.ShouldSerializeImageField(i);
        }
        #endregion // ShouldSerializeImage

        #region ResetTextHeading
        /// <summary>
        /// Resets the value of the property ‘TextHeading’ to its default value.
        /// </summary>
        protected void ResetTextHeading()
        {
            int i = 0;
            // Resets the heading slot.
            this.ResetTextField(i);
        }
        #endregion // ResetTextHeading

        #region ResetTextCaption1
        /// <summary>
        /// Resets the value of the property ‘TextCaption1’ to its default value.
        /// </summary>
        protected void ResetTextCaption1()
        {
            int i = 1;
            // Resets slot 1, which is TextCaption1.
            this.ResetTextField(i);
        }
        #endregion // ResetTextCaption1

        #region ResetTextCaption2
        /// <summary>
        /// Resets the value of the property ‘TextCaption2’ to its default value.
        /// </summary>
        protected void ResetTextCaption2()
        {
            int i = 2;
            // Resets slot 2, which is TextCaption2.
            this.ResetTextField(i);
        }
        #endregion // ResetTextCaption2

        #region ResetTextCaption3
        /// <summary>
        /// Resets the value of the property ‘TextCaption3’ to its default value.
        /// </summary>
        protected void ResetTextCaption3()
        {
            int i = 3;
            // Resets slot 3, which is TextCaption3.
            this.ResetTextField(i);
        }
        #endregion // ResetTextCaption3

        #region ResetImage
        /// <summary>
        /// Resets the value of the property ‘Image’ to its default value.
        /// </summary>
        protected void ResetImage()
        {
            int i = 0;
            // Resets the only image.
            this.ResetImageField(i);
        }
        #endregion // ResetImage
        #endregion // Serialization Helpers
        #region IMultiResolutionTileImageSetOwner Members

        /// <summary>
        /// Gives image-set consumers the control that owns this content.
        /// </summary>
        UltraLiveTileView IMultiResolutionTileImageSetOwner.Control
        {
            get { return this.Control; }
        }

        /// <summary>
        /// With one image field, the name is not used and Image is always returned.
        /// </summary>
        MultiResolutionTileImageSet IMultiResolutionTileImageSetOwner.GetImageSet(string name)
        {
            return this.Image;
        }

        /// <summary>
        /// Whatever name is given, the value is copied into Image with this object as owner.
        /// </summary>
        void IMultiResolutionTileImageSetOwner.SetImageSet(string name, MultiResolutionTileImageSet value)
        {
            this.Image.InitializeFrom(value, this);
        }
        #endregion //IMultiResolutionTileImageSetOwner Members
    }
}
