using System;
using Infragistics.Win.UltraWinLiveTileView.Internal;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Represents the content of a LiveTile using the Large template type <b>TileLargeSmallImagesAndTextList01</b>.
    /// </summary>
    /// <seealso cref="UltraLiveTileView.LargeTileTemplateType"/>
    /// <seealso cref="LiveTileTemplateText"/>
    /// <seealso cref="LiveTileTemplateImage"/>
    [Serializable()]
    public class TileLargeSmallImagesAndTextList01 : LiveTileLargeTemplateContentBase, IMultiResolutionTileImageSetOwner
    {
        /// <summary>
        /// Creates a new instance of the <see cref="TileLargeSmallImagesAndTextList01"/> class.
        /// </summary>
        public TileLargeSmallImagesAndTextList01()
            : base()
        {
        }
        #region Constructor for Deserialization

        /// <summary>
        /// Initializes a new instance of the <see cref="TileLargeSmallImagesAndTextList01"/> class and loads the properties from the SerializationInfo specified.
        /// </summary>
        protected TileLargeSmallImagesAndTextList01(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
        #endregion Constructor for Deserialization

        #region Base Class Overrides

        #region ImageFieldCount

        /// <summary>
        /// There are three small images at indices 0 to 2, one per list row.
        /// </summary>
        internal override protected int ImageFieldCount { get { return 3; } }
        #endregion // ImageFieldCount

        #region TextFieldCount

        /// <summary>
        /// There are nine text slots in three groups of three. Each group is a heading followed by
        /// two body lines, so headings sit at 0, 3 and 6.
        /// </summary>
        protected override int TextFieldCount { get { return 9; } }
        #endregion // TextFieldCount

        #region CreateTextField

        /// <summary>
        /// Builds text fields whose names are derived from the slot index, so the slot order fixes
        /// every name. An index outside 0..8 gets null.
        /// </summary>
        protected override LiveTileTemplateText CreateTextField(int index)
        {
            switch (index)
            {
                // Headings sit at every third slot, one at the start of each row group.
                case 0: case 3: case 6:
                    // The heading number is the row group plus one. For example, index 0 gives
                    // 0/3+1 = 1, "TextHeading1", and index 6 gives 6/3+1 = 3, "TextHeading3".
                    string headingFieldName = string.Format("TextHeading{0}", (index / 3) + 1);
                    // Headings use Heading size and pass 1 as their last argument.
                    return new LiveTileTemplateText(headingFieldName, TileTemplateTextSize.Heading, false, 1);
                // These are the body slots: two per group, placed after each heading.
                case 1: case 2: case 4: case 5: case 7: case 8:
                    // The body number is the slot index minus the headings that come after the
                    // first one and before it. The first heading needs no subtraction because
                    // slots already start counting from 0.
                    int workingIndex = index;
                    // Slots 7 and 8 follow two later headings, at 3 and 6, so 2 is subtracted: 7
                    // gives 5 and 8 gives 6. Slots 4 and 5 follow only the heading at 3, so 1 is
                    // subtracted: 4 gives 3 and 5 gives 4. Slots 1 and 2 keep their value as body
                    // 1 and body 2.
                    if (workingIndex >= 7)
                        workingIndex -= 2;
                    else if (workingIndex >= 4)
                        workingIndex -= 1;
                    // For example, index 5 gives 5-1 = 4, so the name is "TextBody4".
                    string bodyFieldName = string.Format("TextBody{0}", workingIndex);
                    // Body lines use Normal size and pass 1 as their last argument.
                    return new LiveTileTemplateText(bodyFieldName, TileTemplateTextSize.Normal, false, 1);
            }
            // Any index outside 0..8 has no field.
            return null;
        }
        #endregion // CreateTextField

        #region CreateImageField

        /// <summary>
        /// Builds the row images. Any index outside 0..2 gets null.
        /// </summary>
        protected override LiveTileTemplateImage CreateImageField(int index)
        {
            switch (index)
            {
                case 0: case 1: case 2:
                    // All three images share the Small60x60 size.
                    return new LiveTileTemplateImage(this, TileImageSize.Small60x60);
            }
            return null;
        }
        #endregion // CreateImageField
        #endregion // Base Class Overrides

        #region Properties Helpers

        #region TextHeading1

        /// <summary>
        /// Returns the LiveTileTemplateText instance that represents the text field 'TextHeading1'. Maps to the parameter name 'TextHeading' of the applicable Notification XML template type.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextHeading1
        {
            get
            {
                // Slot 0 is built with the name "TextHeading1". The summary maps it to the
                // template parameter TextHeading.
                return this.GetTextField((int)0);
            }
        }
        #endregion // TextHeading1

        #region TextHeading2

        /// <summary>
        /// Returns the LiveTileTemplateText instance that represents the text field 'TextHeading2'. Maps to the parameter name 'TextHeading2' of the applicable Notification XML template type.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextHeading2
        {
            get
            {
                // Slot 3 is the second heading (3/3+1 = 2), not the fourth text slot in name
                // order.
                return this.GetTextField((int)3);
            }
        }
        #endregion // TextHeading2

        #region TextHeading3

        /// <summary>
        /// Returns the LiveTileTemplateText instance that represents the text field 'TextHeading3'. Maps to the parameter name 'TextHeading3' of the applicable Notification XML template type.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextHeading3
        {
            get
            {
                // Slot 6 is the third heading (6/3+1 = 3).
                return this.GetTextField((int)6);
            }
        }
        #endregion // TextHeading3

        #region TextBody1

        /// <summary>
        /// Returns the LiveTileTemplateText instance that represents the text field 'TextBody1'. Maps to the parameter name 'TextBody1' of the applicable Notification XML template type.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody1
        {
            get
            {
                // Slot 1 is built with the name "TextBody1", with no subtraction.
                return this.GetTextField((int)1);
            }
        }
        #endregion // TextBody1

        #region TextBody2

        /// <summary>
        /// Returns the LiveTileTemplateText instance that represents the text field 'TextBody2'. Maps to the parameter name 'TextBody2' of the applicable Notification XML template type.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody2
        {
            get
            {
                // Slot 2 is built with the name "TextBody2".
                return this.GetTextField((int)2);
            }
        }
        #endregion // TextBody2

        #region TextBody3

        /// <summary>
        /// Returns the LiveTileTemplateText instance that represents the text field 'TextBody3'. Maps to the parameter name 'TextBody3' of the applicable Notification XML template type.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody3
        {
            get
            {
                // Slot 4 gives 4-1 = 3, "TextBody3". Slot 3 is a heading, so it cannot be used
                // here.
                return this.GetTextField((int)4);
            }
        }
        #endregion // TextBody3

        #region TextBody4

        /// <summary>
        /// Returns the LiveTileTemplateText instance that represents the text field 'TextBody4'. Maps to the parameter name 'TextBody4' of the applicable Notification XML template type.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody4
        {
            get
            {
                // Slot 5 gives 5-1 = 4, "TextBody4".
                return this.GetTextField((int)5);
            }
        }
        #endregion // TextBody4

        #region TextBody5

        /// <summary>
        /// Returns the LiveTileTemplateText instance that represents the text field 'TextBody5'. Maps to the parameter name 'TextBody5' of the applicable Notification XML template type.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody5
        {
            get
            {
                // Slot 7 gives 7-2 = 5, "TextBody5".
                return this.GetTextField((int)7);
            }
        }
        #endregion // TextBody5

        #region TextBody6

        /// <summary>
        /// Returns the LiveTileTemplateText instance that represents the text field 'TextBody6'. Maps to the parameter name 'TextBody6' of the applicable Notification XML template type.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody6
        {
            get
            {
                // Slot 8 gives 8-2 = 6, "TextBody6", the last text slot.
                return this.GetTextField((int)8);
            }
        }
        #endregion // TextBody6

        #region Image1

        /// <summary>
        /// Returns the LiveTileTemplateImage instance that represents the image field 'Image1'. Maps to the parameter name 'Image' of the applicable Notification XML template type.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage Image1
        {
            get
            {
                // Image slot 0 is mapped to the template parameter Image. Image and text indices
                // are counted separately.
                return this.GetImageField((int)0);
            }
        }
        #endregion // Image1

        #region Image2

        /// <summary>
        /// Returns the LiveTileTemplateImage instance that represents the image field 'Image2'. Maps to the parameter name 'Image2' of the applicable Notification XML template type.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage Image2
        {
            get
            {
                // Image slot 1 is mapped to Image2.
                return this.GetImageField((int)1);
            }
        }
        #endregion // Image2

        #region Image3

        /// <summary>
        /// Returns the LiveTileTemplateImage instance that represents the image field 'Image3'. Maps to the parameter name 'Image3' of the applicable Notification XML template type.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage Image3
        {
            get
            {
                // Image slot 2 is mapped to Image3 and is the last image slot.
                return this.GetImageField((int)2);
            }
        }
        #endregion // Image3
        #endregion // Properties Helpers

        #region Template

        /// <summary>
        /// Returns the LargeTile template type implemented by this object.
        /// </summary>
        /// <value>Returns a member of the <see cref="TileTemplateLarge"/> enumeration identifying the LargeTile template type implemented by this content object.</value>
        internal override TileTemplateLarge Template { get { return TileTemplateLarge.TileLargeSmallImagesAndTextList01; } }
        #endregion Template

        #region Serialization Helpers

        #region ShouldSerializeTextHeading1
        /// <summary>
        ///  Indicates if the property ‘TextHeading1’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextHeading1()
        {
            int i = 0;
            // Must match the TextHeading1 getter's slot 0.
            return this.ShouldSerializeTextField(i);
        }
        #endregion // ShouldSerializeTextHeading1

        #region ShouldSerializeTextHeading2
        /// <summary>
        ///  Indicates if the property ‘TextHeading2’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextHeading2()
        {
            int i = 3;
            // Uses slot 3, the same as the TextHeading2 getter. Slot numbers here are not in name
            // order.
            return this.ShouldSerializeTextField(i);
        }
        #endregion // ShouldSerializeTextHeading2

        #region ShouldSerializeTextHeading3
        /// <summary>
        ///  Indicates if the property ‘TextHeading3’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextHeading3()
        {
            int i = 6;
            // Uses slot 6, the same as the TextHeading3 getter.
            return this.ShouldSerializeTextField(i);
        }
        #endregion // ShouldSerializeTextHeading3

        #region ShouldSerializeTextBody1
        /// <summary>
        ///  Indicates if the property ‘TextBody1’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBody1()
        {
            int i = 1;
            // Must match the TextBody1 getter's slot 1.
            return this.ShouldSerializeTextField(i);
        }
        #endregion // ShouldSerializeTextBody1

        #region ShouldSerializeTextBody2
        /// <summary>
        ///  Indicates if the property ‘TextBody2’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBody2()
        {
            int i = 2;
            // Must match the TextBody2 getter's slot 2.
            return this.ShouldSerializeTextField(i);
        }
        #endregion // ShouldSerializeTextBody2

        #region ShouldSerializeTextBody3
        /// <summary>
        ///  Indicates if the property ‘TextBody3’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBody3()
        {
            int i = 4;
            // Slot 4 is TextBody3 because slot 3 is a heading.
            return this.ShouldSerializeTextField(i);
        }
        #endregion // ShouldSerializeTextBody3

        #region ShouldSerializeTextBody4
        /// <summary>
        ///  Indicates if the property ‘TextBody4’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBody4()
        {
            int i = 5;
            // Slot 5 is TextBody4.
            return this.ShouldSerializeTextField(i);
        }
        #endregion // ShouldSerializeTextBody4

        #region ShouldSerializeTextBody5
        /// <summary>
        ///  Indicates if the property ‘TextBody5’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBody5()
        {
            int i = 7;
            // Slot 7 is TextBody5 because slot 6 is a heading.
            return this.ShouldSerializeTextField(i);
        }
        #endregion // ShouldSerializeTextBody5

        #region ShouldSerializeTextBody6
        /// <summary>
        ///  Indicates if the property ‘TextBody6’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBody6()
        {
            int i = 8;
            // Slot 8 is TextBody6.
            return this.ShouldSerializeTextField(i);
        }
        #endregion // ShouldSerializeTextBody6

        #region ShouldSerializeImage1
        /// <summary>
        ///  Indicates if the property ‘Image1’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeImage1()
        {
            int i = 0;
            // Uses image slot 0, the same as the Image1 getter.
            return this.ShouldSerializeImageField(i);
        }
        #endregion // ShouldSerializeImage1

        #region ShouldSerializeImage2
        /// <summary>
        ///  Indicates if the property ‘Image2’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeImage2()
        {
            int i = 1;
            // Uses image slot 1, the same as the Image2 getter.
            return this.ShouldSerializeImageField(i);
        }
        #endregion // ShouldSerializeImage2

        #region ShouldSerializeImage3
        /// <summary>
        ///  Indicates if the property ‘Image3’ should be serialized.
        /// </summary>
        protected bool ShouldSerializeImage3()
        {
            int i = 2;
            // Uses image slot 2, the same as the Image3 getter.
            return this.ShouldSerializeImageField(i);
        }
        #endregion // ShouldSerializeImage3

        #region ResetTextHeading1
        /// <summary>
        /// Resets the value of the property ‘TextHeading1’ to its default value.
        /// </summary>
        protected void ResetTextHeading1()
        {
            int i = 0;
            // Resets heading slot 0.
            this.ResetTextField(i);
        }
        #endregion // ResetTextHeading1

        #region ResetTextHeading2
        /// <summary>
        /// Resets the value of the property ‘TextHeading2’ to its default value.
        /// </summary>
        protected void ResetTextHeading2()
        {
            int i = 3;
            // Resets heading slot 3.
            this.ResetTextField(i);
        }
        #endregion // ResetTextHeading2

        #region ResetTextHeading3
        /// <summary>
        /// Resets the value of the property ‘TextHeading3’ to its default value.
        /// </summary>
        protected void ResetTextHeading3()
        {
            int i = 6;
            // Resets heading slot 6.
            this.ResetTextField(i);
        }
        #endregion // ResetTextHeading3

        #region ResetTextBody1
        /// <summary>
        /// Resets the value of the property ‘TextBody1’ to its default value.
        /// </summary>
        protected void ResetTextBody1()
        {
            int i = 1;
            // Resets body slot 1.
            this.ResetTextField(i);
        }
        #endregion // ResetTextBody1

        #region ResetTextBody2
        /// <summary>
        /// Resets the value of the property ‘TextBody2’ to its default value.
        /// </summary>
        protected void ResetTextBody2()
        {
            int i = 2;
            // Resets body slot 2.
            this.ResetTextField(i);
        }
        #endregion // ResetTextBody2

        #region ResetTextBody3
        /// <summary>
        /// Resets the value of the property ‘TextBody3’ to its default value.
        /// </summary>
        protected void ResetTextBody3()
        {
            int i = 4;
            // Resets slot 4, which is TextBody3.
            this.ResetTextField(i);
        }
        #endregion // ResetTextBody3

        #region ResetTextBody4
        /// <summary>
        /// Resets the value of the property ‘TextBody4’ to its default value.
        /// </summary>
        protected void ResetTextBody4()
        {
            int i = 5;
            // Resets slot 5, which is TextBody4.
            this.ResetTextField(i);
        }
        #endregion // ResetTextBody4

        #region ResetTextBody5
        /// <summary>
        /// Resets the value of the property ‘TextBody5’ to its default value.
        /// </summary>
        protected void ResetTextBody5()
        {
            int i = 7;
            // Resets slot 7, which is TextBody5.
            this.ResetTextField(i);
        }
        #endregion // ResetTextBody5

        #region ResetTextBody6
        /// <summary>
        /// Resets the value of the property ‘TextBody6’ to its default value.
        /// </summary>
        protected void ResetTextBody6()
        {
            int i = 8;
            // Resets slot 8, which is TextBody6.
            this.ResetTextField(i);
        }
        #endregion // ResetTextBody6

        #region ResetImage1
        /// <summary>
        /// Resets the value of the property ‘Image1’ to its default value.
        /// </summary>
        protected void ResetImage1()
        {
            int i = 0;
            // Resets image slot 0.
            this.ResetImageField(i);
        }
        #endregion // ResetImage1

        #region ResetImage2
        /// <summary>
        /// Resets the value of the property ‘Image2’ to its default value.
        /// </summary>
        protected void ResetImage2()
        {
            int i = 1;
            // Resets image slot 1.
            this.ResetImageField(i);
        }
        #endregion // ResetImage2

        #region ResetImage3
        /// <summary>
        /// Resets the value of the property ‘Image3’ to its default value.
        /// </summary>
        protected void ResetImage3()
        {
            int i = 2;
            // Resets image slot 2.
            this.ResetImageField(i);
        }
        #endregion // ResetImage3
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
        /// Returns null for any name other than Image1, Image2 or Image3.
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
        /// Resolves an exact, case-sensitive property name to one of the three row images. An
        /// unmatched or null name returns null.
        /// </summary>
        private LiveTileTemplateImage ImageFromPropertyName(string name)
        {
            LiveTileTemplateImage image =  null;

            // The labels must match the public property names. The text fields are not reachable
            // through this lookup.
            switch (name)
            {
                case "Image1":
                    image = this.Image1;
                    break;
                case "Image2":
                    image = this.Image2;
                    break;
                case "Image3":
                    image = this.Image3;
                    break;
            }

            return image;
        }
        #endregion //IMultiResolutionTileImageSetOwner Members
    }
}
