using System;
using Infragistics.Win.UltraWinLiveTileView.Internal;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Represents the content of a LiveTile using the Large template type <b>TileLargeImageAndTextOverlay02</b>.
    /// </summary>
    /// <seealso cref="UltraLiveTileView.LargeTileTemplateType"/>
    /// <seealso cref="LiveTileTemplateText"/>
    /// <seealso cref="LiveTileTemplateImage"/>
    [Serializable()]
    public class TileLargeImageAndTextOverlay02 : LiveTileLargeTemplateContentBase, IMultiResolutionTileImageSetOwner
    {
        /// <summary>
        /// Creates a new instance of the <see cref="TileLargeImageAndTextOverlay02"/> class.
        /// </summary>
        public TileLargeImageAndTextOverlay02()
            : base()
        {
        }
        #region Constructor for Deserialization

        /// <summary>
        /// Initializes a new instance of the <see cref="TileLargeImageAndTextOverlay02"/> class and loads the properties from the SerializationInfo specified.
        /// </summary>
        protected TileLargeImageAndTextOverlay02(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
        #endregion Constructor for Deserialization

        #region Base Class Overrides

        #region ImageFieldCount

        /// <summary>
        /// The template has exactly one image field, so index 0 is the only valid image index for
        /// this class.
        /// </summary>
        internal override protected int ImageFieldCount { get { return 1; } }
        #endregion // ImageFieldCount

        #region TextFieldCount

        /// <summary>
        /// There are two text fields: index 0 is TextHeading and index 1 is TextCaption1. The
        /// property getters, ShouldSerialize and Reset methods all depend on this order.
        /// </summary>
        protected override int TextFieldCount { get { return 2; } }
        #endregion // TextFieldCount

        #region CreateTextField

        /// <summary>
        /// Builds the text field for a slot index. Each name must match the property that reads the
        /// same index. Any index outside 0..1 gets null.
        /// </summary>
        protected override LiveTileTemplateText CreateTextField(int index)
        {
            switch (index)
            {
                case 0:
                    // The heading uses Heading size with the value 2 for its last argument. The
                    // caption below uses 3, so the two fields are set up differently.
                    return new LiveTileTemplateText("TextHeading", TileTemplateTextSize.Heading, false, 2);
                case 1:
                    return new LiveTileTemplateText("TextCaption1", TileTemplateTextSize.Normal, false, 3);
            }
            // Indices beyond TextFieldCount have no field, so null is returned instead of
            // throwing.
            return null;
        }
        #endregion // CreateTextField

        #region CreateImageField

        /// <summary>
        /// Builds the single image field. Any index other than 0 gets null.
        /// </summary>
        protected override LiveTileTemplateImage CreateImageField(int index)
        {
            switch (index)
            {
                case 0:
                    // The image is created with DefaultAlpha 230 and Fill scaling, so a fresh or
                    // reset image starts partly transparent and fills its area.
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
                // Index 0 must agree with case 0 in CreateImageField.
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
                // Index 0 is the heading slot created by CreateTextField.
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
                // Index 1 is the caption slot created by CreateTextField.
                return this.GetTextField((int)1);
            }
        }
        #endregion // TextCaption1
        #endregion // Properties Helpers

        #region Template

        /// <summary>
        /// Returns the LargeTile template type implemented by this object.
        /// </summary>
        /// <value>Returns a member of the <see cref="TileTemplateLarge"/> enumeration identifying the LargeTile template type implemented by this content object.</value>
        internal override TileTemplateLarge Template { get { return TileTemplateLarge.TileLargeImageAndTextOverlay02; } }
        #endregion Template

        #region Serialization Helpers

        #region ShouldSerializeTextHeading
        /// <summary>
        ///  Indicates if the property ‘TextHeading’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextHeading()
        {
            int i = 0;
            // Uses the same index as the TextHeading getter. Changing one without the other would
            // persist a different field than the one the designer shows.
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
            // Must stay in step with the TextCaption1 getter's index 1.
            return this.ShouldSerializeTextField(i);
        }
        #endregion // ShouldSerializeTextCaption1

        #region ShouldSerializeImage
        /// <summary>
        ///  Indicates if the property ‘Image’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeImage()
        {
            int i = 0;
            // Uses image index 0, the only image slot.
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
            // Resets the slot that TextHeading returns.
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
            // Resets the slot that TextCaption1 returns.
            this.ResetTextField(i);
        }
        #endregion // ResetTextCaption1

        #region ResetImage
        /// <summary>
        /// Resets the value of the property ‘Image’ to its default value.
        /// </summary>
        protected void ResetImage()
        {
            int i = 0;
            // Resets the only image slot.
            this.ResetImageField(i);
        }
        #endregion // ResetImage
        #endregion // Serialization Helpers
        #region IMultiResolutionTileImageSetOwner Members

        /// <summary>
        /// Exposes the owning control to image-set consumers through the interface.
        /// </summary>
        UltraLiveTileView IMultiResolutionTileImageSetOwner.Control
        {
            get { return this.Control; }
        }

        /// <summary>
        /// The name is not used. With a single image field, every name resolves to Image.
        /// </summary>
        MultiResolutionTileImageSet IMultiResolutionTileImageSetOwner.GetImageSet(string name)
        {
            return this.Image;
        }

        /// <summary>
        /// The name is ignored here as well, so any set request overwrites the one image. This
        /// object is passed as the new owner.
        /// </summary>
        void IMultiResolutionTileImageSetOwner.SetImageSet(string name, MultiResolutionTileImageSet value)
        {
            this.Image.InitializeFrom(value, this);
        }
        #endregion //IMultiResolutionTileImageSetOwner Members
    }
}
