using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Diagnostics;
using Infragistics.Shared;
using Infragistics.Win.UltraWinLiveTileView.Internal;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinLiveTileView
{
    #region TileLargeSmallImagesAndTextList02

    /// <summary>
    /// Text and images content for a LiveTileLargeTemplate that has template ID TileTemplateLarge.TileLargeSmallImagesAndTextList02.
    /// </summary>
    [Serializable]
    public class TileLargeSmallImagesAndTextList02 : LiveTileLargeTemplateContentBase, IMultiResolutionTileImageSetOwner
    {
        /// <summary>
        /// Initializes a new <see cref="TileLargeSmallImagesAndTextList02"/> object.
        /// </summary>
        public TileLargeSmallImagesAndTextList02() : base() { }

        #region Constructor for deserialization

        /// <summary>
        /// Initializes a new instance of <see cref="TileLargeSmallImagesAndTextList02"/> using deserialization.
        /// </summary>
        /// <param name="info">Runtime serialization information.</param>
        /// <param name="context">Streaming context.</param>
        protected TileLargeSmallImagesAndTextList02(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion // Constructor for deserialization

        #region Base class overrides

        #region ImageFieldCount
        /// <summary>
        /// Must equal the number of cases CreateImageField handles and the number of Image
        /// properties below.
        /// </summary>
        internal protected override int ImageFieldCount
        {
            get { return 3; }
        }
        #endregion // ImageFieldCount

        #region TextFieldCount
        /// <summary>
        /// Returns the number of text fields in the template.
        /// </summary>
        protected override int TextFieldCount
        {
            // Must equal the number of cases CreateTextField handles and the number of
            // TextBodyWrap properties below.
            get { return 3; }
        }
        #endregion // TextFieldCount

        #region CreateTextField
        /// <summary>
        /// Creates a text field at the specified index.
        /// </summary>
        /// <param name="index">Index of field to create.</param>
        /// <returns>New text field instance.</returns>
        protected override LiveTileTemplateText CreateTextField(int index)
        {
            // The cases must cover exactly 0 to TextFieldCount - 1. Any other index fails the
            // debug assertion and, where assertions are off, returns null.
            switch (index)
            {
                case 0:
                case 1:
                case 2:
                {
                    // Indices are zero based while the names start at 1. For example, index 2
                    // gives "TextBodyWrap3", the same as the property that returns it.
                    string name = string.Format("TextBodyWrap{0}", (index + 1));
                    return new LiveTileTemplateText(name, TileTemplateTextSize.Normal, false, 3);
                }
                // Reached only for an index outside 0 to 2. A release build carries on and returns
                // null.
                default: Debug.Fail("Invalid index in " + this.GetType().Name); break;
            }
            return null;
        }
        #endregion // CreateTextField

        #region CreateImageField
        /// <summary>
        /// Creates an image field at the specified index.
        /// </summary>
        /// <param name="index">Index of field to create.</param>
        /// <returns>New image field instance.</returns>
        protected override LiveTileTemplateImage CreateImageField(int index)
        {
            // The cases must cover exactly 0 to ImageFieldCount - 1. All three slots in this
            // template share one image size.
            switch (index)
            {
                case 0:
                case 1:
                case 2:
                {
                    return new LiveTileTemplateImage(this, TileImageSize.Small60x60);
                }
                // Reached only for an index outside 0 to 2. A release build carries on and returns
                // null.
                default: Debug.Fail("Invalid index in " + this.GetType().Name); break;
            }
            return null;
        }
        #endregion // CreateImageField

        #endregion // Base class overrides

        #region TextBodyWrap1

        /// <summary>
        /// Returns the first wrapped text field in the template.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBodyWrap1
        {
            // The Content visibility makes the designer save the field's own properties rather
            // than assign the property, which has no setter.
            get { return this.GetTextField(0); }
        }

        #endregion // TextBodyWrap1

        #region TextBodyWrap2

        /// <summary>
        /// Returns the second wrapped text field in the template.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBodyWrap2
        {
            get { return this.GetTextField(1); }
        }

        #endregion // TextBodyWrap2

        #region TextBodyWrap3

        /// <summary>
        /// Returns the third wrapped text field in the template.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBodyWrap3
        {
            get { return this.GetTextField(2); }
        }

        #endregion // TextBodyWrap3

        #region Image1

        /// <summary>
        /// Returns the content for the first image.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage Image1
        {
            get { return this.GetImageField(0); }
        }

        #endregion // Image1

        #region Image2

        /// <summary>
        /// Returns the content for the second image.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage Image2
        {
            get { return this.GetImageField(1); }
        }

        #endregion // Image2

        #region Image3

        /// <summary>
        /// Returns the content for the third image.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage Image3
        {
            get { return this.GetImageField(2); }
        }

        #endregion // Image3

        #region TileTemplateLarge Template
        /// <summary>
        /// Ties this content class to its template ID. Each content class returns its own value.
        /// </summary>
        internal override TileTemplateLarge Template
        {
            // Ties this content class to its own template ID, which shares the class name.
            get { return TileTemplateLarge.TileLargeSmallImagesAndTextList02; }
        }
        #endregion // TileTemplateLarge Template

        #region ShouldSerialize methods

        #region ShouldSerializeTextBodyWrap1
        /// <summary>
        /// Returns true if the TextBodyWrap1 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBodyWrap1()
        {
            // Windows Forms finds this method by the name ShouldSerialize plus the property name.
            // Renaming TextBodyWrap1 without renaming this method would silently stop the check
            // from being used.
            int index = 0;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextBodyWrap1

        #region ShouldSerializeTextBodyWrap2
        /// <summary>
        /// Returns true if the TextBodyWrap2 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBodyWrap2()
        {
            // This index must match the one used by the TextBodyWrap2 getter.
            int index = 1;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextBodyWrap2

        #region ShouldSerializeTextBodyWrap3
        /// <summary>
        /// Returns true if the TextBodyWrap3 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBodyWrap3()
        {
            // This index must match the one used by the TextBodyWrap3 getter.
            int index = 2;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextBodyWrap3

        #region ShouldSerializeImage1
        /// <summary>
        /// Returns true if the Image1 should be serialized.
        /// </summary>
        protected bool ShouldSerializeImage1()
        {
            // Windows Forms finds this method by its name. The index must match the one used by
            // the Image1 getter.
            int index = 0;
            return this.ShouldSerializeImageField(index);
        }
        #endregion // ShouldSerializeImage1

        #region ShouldSerializeImage2
        /// <summary>
        /// Returns true if the Image2 should be serialized.
        /// </summary>
        protected bool ShouldSerializeImage2()
        {
            // This index must match the one used by the Image2 getter.
            int index = 1;
            return this.ShouldSerializeImageField(index);
        }
        #endregion // ShouldSerializeImage2

        #region ShouldSerializeImage3
        /// <summary>
        /// Returns true if the Image3 should be serialized.
        /// </summary>
        protected bool ShouldSerializeImage3()
        {
            // This index must match the one used by the Image3 getter.
            int index = 2;
            return this.ShouldSerializeImageField(index);
        }
        #endregion // ShouldSerializeImage3

        #endregion // ShouldSerialize methods

        #region Reset methods

        #region ResetTextBodyWrap1
        /// <summary>
        /// Resets the TextBodyWrap1.
        /// </summary>
        protected void ResetTextBodyWrap1()
        {
            // Windows Forms finds this method by the name Reset plus the property name, and uses
            // it for the designer's reset command. The index must match the one used by the
            // TextBodyWrap1 getter.
            int index = 0;
            this.ResetTextField(index);
        }
        #endregion // ResetTextBodyWrap1

        #region ResetTextBodyWrap2
        /// <summary>
        /// Resets the TextBodyWrap2.
        /// </summary>
        protected void ResetTextBodyWrap2()
        {
            int index = 1;
            this.ResetTextField(index);
        }
        #endregion // ResetTextBodyWrap2

        #region ResetTextBodyWrap3
        /// <summary>
        /// Resets the TextBodyWrap3.
        /// </summary>
        protected void ResetTextBodyWrap3()
        {
            int index = 2;
            this.ResetTextField(index);
        }
        #endregion // ResetTextBodyWrap3

        #region ResetImage1
        /// <summary>
        /// Resets the Image1.
        /// </summary>
        protected void ResetImage1()
        {
            // Found by name like the other Reset methods. The index must match the one used by the
            // Image1 getter.
            int index = 0;
            this.ResetImageField(index);
        }
        #endregion // ResetImage1

        #region ResetImage2
        /// <summary>
        /// Resets the Image2.
        /// </summary>
        protected void ResetImage2()
        {
            int index = 1;
            this.ResetImageField(index);
        }
        #endregion // ResetImage2

        #region ResetImage3
        /// <summary>
        /// Resets the Image3.
        /// </summary>
        protected void ResetImage3()
        {
            int index = 2;
            this.ResetImageField(index);
        }
        #endregion // ResetImage3

        #endregion // Reset methods

        #region IMultiResolutionTileImageSetOwner Members

        /// <summary>
        /// Passes on the control that the base content reports, so that image sets can reach their
        /// owning control.
        /// </summary>
        UltraLiveTileView IMultiResolutionTileImageSetOwner.Control
        {
            get { return this.Control; }
        }

        /// <summary>
        /// The matching field itself is returned as the image set. An unknown name yields null
        /// after the debug assertion.
        /// </summary>
        MultiResolutionTileImageSet IMultiResolutionTileImageSetOwner.GetImageSet(string name)
        {
            return this.ImageFromPropertyName(name);
        }

        /// <summary>
        /// The existing field is initialized from the given set rather than swapped out, so the
        /// slot keeps the instance created for it. An unknown name leaves everything unchanged.
        /// </summary>
        void IMultiResolutionTileImageSetOwner.SetImageSet(string name, MultiResolutionTileImageSet value)
        {
            LiveTileTemplateImage field = this.ImageFromPropertyName(name);
            if (field != null)
            {
                // Passes this content as the owner, so the field stays tied to this template.
                field.InitializeFrom(value, this);
            }
        }

        #region Helper Methods

        /// <summary>
        /// Maps a property name to its image field. The case labels must match the Image property
        /// names exactly, because the names arrive as strings.
        /// </summary>
        private LiveTileTemplateImage ImageFromPropertyName(string name)
        {
            LiveTileTemplateImage field = null;
            switch (name)
            {
                #region Image1

                case "Image1":
                    field = this.Image1;
                    break;

                #endregion // Image1
                #region Image2

                case "Image2":
                    field = this.Image2;
                    break;

                #endregion // Image2
                #region Image3

                case "Image3":
                    field = this.Image3;
                    break;

                #endregion // Image3
                // Any name other than Image1, Image2 or Image3 lands here. The result is null,
                // which callers must handle.
                default: Debug.Fail("Unknown name."); break;
            }
            return field;
        }

        #endregion // Helper Methods

        #endregion
    }
    #endregion // TileLargeSmallImagesAndTextList02

    #region TileLargeSmallImagesAndTextList03

    /// <summary>
    /// Text and images content for a LiveTileLargeTemplate that has template ID TileTemplateLarge.TileLargeSmallImagesAndTextList03.
    /// </summary>
    [Serializable]
    public class TileLargeSmallImagesAndTextList03 : LiveTileLargeTemplateContentBase, IMultiResolutionTileImageSetOwner
    {
        /// <summary>
        /// Initializes a new <see cref="TileLargeSmallImagesAndTextList03"/> object.
        /// </summary>
        public TileLargeSmallImagesAndTextList03() : base() { }

        #region Constructor for deserialization

        /// <summary>
        /// Initializes a new instance of <see cref="TileLargeSmallImagesAndTextList03"/> using deserialization.
        /// </summary>
        /// <param name="info">Runtime serialization information.</param>
        /// <param name="context">Streaming context.</param>
        protected TileLargeSmallImagesAndTextList03(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion // Constructor for deserialization

        #region Base class overrides

        #region ImageFieldCount
        /// <summary>
        /// Must equal the number of cases CreateImageField handles and the number of Image
        /// properties below.
        /// </summary>
        internal protected override int ImageFieldCount
        {
            get { return 3; }
        }
        #endregion // ImageFieldCount

        #region TextFieldCount
        /// <summary>
        /// Returns the number of text fields in the template.
        /// </summary>
        protected override int TextFieldCount
        {
            // There are three headings and three bodies, interleaved as indices 0 to 5.
            get { return 6; }
        }
        #endregion // TextFieldCount

        #region CreateTextField

        /// <summary>
        /// Creates a text field at the specified index.
        /// </summary>
        /// <param name="index">Index of field to create.</param>
        /// <returns>New text field instance.</returns>
        protected override LiveTileTemplateText CreateTextField(int index)
        {
            // Text fields alternate heading, body, heading, body. The index given to each property
            // getter, ShouldSerialize method and Reset method below must follow the same layout,
            // or a property would return, save or reset the wrong field.
            switch (index)
            {
                case 0:
                case 2:
                case 4:
                {
                    // Headings sit at the even indices 0, 2 and 4. Integer division turns each
                    // into a number from 1 to 3 that matches its property, for example index 4
                    // gives 4 / 2 + 1 = 3, "TextHeading3".
                    string name = string.Format("TextHeading{0}", ((index / 2) + 1));
                    return new LiveTileTemplateText(name, TileTemplateTextSize.Heading, false, 1);
                }
                case 1:
                case 3:
                case 5:
                {
                    // Bodies sit at the odd indices 1, 3 and 5, each right after its heading, and
                    // share its number. For example, index 5 gives 5 / 2 + 1 = 3, "TextBodyWrap3",
                    // which pairs with "TextHeading3" at index 4.
                    int bodyNumber = (index / 2) + 1;
                    string name = string.Format("TextBodyWrap{0}", bodyNumber);
                    return new LiveTileTemplateText(name, TileTemplateTextSize.Normal, false, 2);
                }
                // Reached only for an index outside 0 to 5. A release build carries on and returns
                // null.
                default: Debug.Fail("Invalid index in " + this.GetType().Name); break;
            }
            return null;
        }
        #endregion // CreateTextField

        #region CreateImageField
        /// <summary>
        /// Creates an image field at the specified index.
        /// </summary>
        /// <param name="index">Index of field to create.</param>
        /// <returns>New image field instance.</returns>
        protected override LiveTileTemplateImage CreateImageField(int index)
        {
            // All three image slots share one image size. The cases must cover exactly 0 to
            // ImageFieldCount - 1.
            switch (index)
            {
                case 0:
                case 1:
                case 2:
                {
                    return new LiveTileTemplateImage(this, TileImageSize.Small60x60);
                }
                default: Debug.Fail("Invalid index in " + this.GetType().Name); break;
            }
            return null;
        }
        #endregion // CreateImageField

        #endregion // Base class overrides

        #region TextHeading1

        /// <summary>
        /// Returns the content for the first heading.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextHeading1
        {
            // Index 0 is the first slot of the heading/body interleave. The heading here is at
            // index 0, not 1.
            get { return this.GetTextField(0); }
        }

        #endregion // TextHeading1

        #region TextHeading2

        /// <summary>
        /// Returns the content for the second heading.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextHeading2
        {
            // The second heading is at index 2, because index 1 holds the first body.
            get { return this.GetTextField(2); }
        }

        #endregion // TextHeading2

        #region TextHeading3

        /// <summary>
        /// Returns the content for the third heading.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextHeading3
        {
            // The third heading is at index 4, because the bodies take the odd indices.
            get { return this.GetTextField(4); }
        }

        #endregion // TextHeading3

        #region TextBodyWrap1

        /// <summary>
        /// Returns the first wrapped text field in the template.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBodyWrap1
        {
            // The first body is at index 1, right after the first heading.
            get { return this.GetTextField(1); }
        }

        #endregion // TextBodyWrap1

        #region TextBodyWrap2

        /// <summary>
        /// Returns the second wrapped text field in the template.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBodyWrap2
        {
            // The second body is at index 3, right after the second heading.
            get { return this.GetTextField(3); }
        }

        #endregion // TextBodyWrap2

        #region TextBodyWrap3

        /// <summary>
        /// Returns the third wrapped text field in the template.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBodyWrap3
        {
            // The third body is at index 5, the last slot.
            get { return this.GetTextField(5); }
        }

        #endregion // TextBodyWrap3

        #region Image1

        /// <summary>
        /// Returns the content for the first image.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage Image1
        {
            get { return this.GetImageField(0); }
        }

        #endregion // Image1

        #region Image2

        /// <summary>
        /// Returns the content for the second image.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage Image2
        {
            get { return this.GetImageField(1); }
        }

        #endregion // Image2

        #region Image3

        /// <summary>
        /// Returns the content for the third image.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage Image3
        {
            get { return this.GetImageField(2); }
        }

        #endregion // Image3

        #region TileTemplateLarge Template
        internal override TileTemplateLarge Template
        {
            // Ties this content class to its own template ID, which shares the class name.
            get { return TileTemplateLarge.TileLargeSmallImagesAndTextList03; }
        }
        #endregion // TileTemplateLarge Template

        #region ShouldSerialize methods

        #region ShouldSerializeTextHeading1
        /// <summary>
        /// Returns true if the TextHeading1 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextHeading1()
        {
            // The index follows the interleaved layout. Headings are at even indices, so
            // TextHeading1 is at 0.
            int index = 0;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextHeading1

        #region ShouldSerializeTextHeading2
        /// <summary>
        /// Returns true if the TextHeading2 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextHeading2()
        {
            // The second heading is at index 2 in the interleaved layout.
            int index = 2;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextHeading2

        #region ShouldSerializeTextHeading3
        /// <summary>
        /// Returns true if the TextHeading3 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextHeading3()
        {
            // The third heading is at index 4 in the interleaved layout.
            int index = 4;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextHeading3

        #region ShouldSerializeTextBodyWrap1
        /// <summary>
        /// Returns true if the TextBodyWrap1 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBodyWrap1()
        {
            // Bodies are at odd indices, so TextBodyWrap1 is at 1, not 0.
            int index = 1;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextBodyWrap1

        #region ShouldSerializeTextBodyWrap2
        /// <summary>
        /// Returns true if the TextBodyWrap2 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBodyWrap2()
        {
            // The second body is at index 3.
            int index = 3;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextBodyWrap2

        #region ShouldSerializeTextBodyWrap3
        /// <summary>
        /// Returns true if the TextBodyWrap3 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBodyWrap3()
        {
            // The third body is at index 5.
            int index = 5;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextBodyWrap3

        #region ShouldSerializeImage1
        /// <summary>
        /// Returns true if the Image1 should be serialized.
        /// </summary>
        protected bool ShouldSerializeImage1()
        {
            int index = 0;
            return this.ShouldSerializeImageField(index);
        }
        #endregion // ShouldSerializeImage1

        #region ShouldSerializeImage2
        /// <summary>
        /// Returns true if the Image2 should be serialized.
        /// </summary>
        protected bool ShouldSerializeImage2()
        {
            int index = 1;
            return this.ShouldSerializeImageField(index);
        }
        #endregion // ShouldSerializeImage2

        #region ShouldSerializeImage3
        /// <summary>
        /// Returns true if the Image3 should be serialized.
        /// </summary>
        protected bool ShouldSerializeImage3()
        {
            int index = 2;
            return this.ShouldSerializeImageField(index);
        }
        #endregion // ShouldSerializeImage3

        #endregion // ShouldSerialize methods

        #region Reset methods

        #region ResetTextHeading1
        /// <summary>
        /// Resets the TextHeading1.
        /// </summary>
        protected void ResetTextHeading1()
        {
            // The same interleaved index as the TextHeading1 getter. A mismatch would reset a
            // different field from the one shown.
            int index = 0;
            this.ResetTextField(index);
        }
        #endregion // ResetTextHeading1

        #region ResetTextHeading2
        /// <summary>
        /// Resets the TextHeading2.
        /// </summary>
        protected void ResetTextHeading2()
        {
            int index = 2;
            this.ResetTextField(index);
        }
        #endregion // ResetTextHeading2

        #region ResetTextHeading3
        /// <summary>
        /// Resets the TextHeading3.
        /// </summary>
        protected void ResetTextHeading3()
        {
            int index = 4;
            this.ResetTextField(index);
        }
        #endregion // ResetTextHeading3

        #region ResetTextBodyWrap1
        /// <summary>
        /// Resets the TextBodyWrap1.
        /// </summary>
        protected void ResetTextBodyWrap1()
        {
            // Bodies are at odd indices, so TextBodyWrap1 resets index 1.
            int index = 1;
            this.ResetTextField(index);
        }
        #endregion // ResetTextBodyWrap1

        #region ResetTextBodyWrap2
        /// <summary>
        /// Resets the TextBodyWrap2.
        /// </summary>
        protected void ResetTextBodyWrap2()
        {
            // The second body is at index 3.
            int index = 3;
            this.ResetTextField(index);
        }
        #endregion // ResetTextBodyWrap2

        #region ResetTextBodyWrap3
        /// <summary>
        /// Resets the TextBodyWrap3.
        /// </summary>
        protected void ResetTextBodyWrap3()
        {
            // The third body is at index 5.
            int index = 5;
            this.ResetTextField(index);
        }
        #endregion // ResetTextBodyWrap3

        #region ResetImage1
        /// <summary>
        /// Resets the Image1.
        /// </summary>
        protected void ResetImage1()
        {
            int index = 0;
            this.ResetImageField(index);
        }
        #endregion // ResetImage1

        #region ResetImage2
        /// <summary>
        /// Resets the Image2.
        /// </summary>
        protected void ResetImage2()
        {
            int index = 1;
            this.ResetImageField(index);
        }
        #endregion // ResetImage2

        #region ResetImage3
        /// <summary>
        /// Resets the Image3.
        /// </summary>
        protected void ResetImage3()
        {
            int index = 2;
            this.ResetImageField(index);
        }
        #endregion // ResetImage3

        #endregion // Reset methods

        #region IMultiResolutionTileImageSetOwner Members

        /// <summary>
        /// Passes on the control that the base content reports, so that image sets can reach their
        /// owning control.
        /// </summary>
        UltraLiveTileView IMultiResolutionTileImageSetOwner.Control
        {
            get { return this.Control; }
        }

        /// <summary>
        /// The matching field itself is returned as the image set. An unknown name yields null
        /// after the debug assertion.
        /// </summary>
        MultiResolutionTileImageSet IMultiResolutionTileImageSetOwner.GetImageSet(string name)
        {
            return this.ImageFromPropertyName(name);
        }

        /// <summary>
        /// The existing field is initialized from the given set rather than replaced. An unknown
        /// name leaves everything unchanged.
        /// </summary>
        void IMultiResolutionTileImageSetOwner.SetImageSet(string name, MultiResolutionTileImageSet value)
        {
            LiveTileTemplateImage field = this.ImageFromPropertyName(name);
            if (field != null)
            {
                field.InitializeFrom(value, this);
            }
        }

        #region Helper Methods

        /// <summary>
        /// Maps a property name to its image field. The case labels must match the Image property
        /// names exactly.
        /// </summary>
        private LiveTileTemplateImage ImageFromPropertyName(string name)
        {
            LiveTileTemplateImage field = null;
            switch (name)
            {
                #region Image1

                case "Image1":
                    field = this.Image1;
                    break;

                #endregion // Image1
                #region Image2

                case "Image2":
                    field = this.Image2;
                    break;

                #endregion // Image2
                #region Image3

                case "Image3":
                    field = this.Image3;
                    break;

                #endregion // Image3
                // Any unrecognized name returns null. Both callers cope with that.
                default: Debug.Fail("Unknown name."); break;
            }
            return field;
        }

        #endregion // Helper Methods
        #endregion
    }
    #endregion // TileLargeSmallImagesAndTextList03

    #region TileLargeSmallImagesAndTextList04

    /// <summary>
    /// Text and images content for a LiveTileLargeTemplate that has template ID TileTemplateLarge.TileLargeSmallImagesAndTextList04.
    /// </summary>
    [Serializable]
    public class TileLargeSmallImagesAndTextList04 : LiveTileLargeTemplateContentBase, IMultiResolutionTileImageSetOwner
    {
        /// <summary>
        /// Initializes a new <see cref="TileLargeSmallImagesAndTextList04"/> object.
        /// </summary>
        public TileLargeSmallImagesAndTextList04() : base() { }

        #region Constructor for deserialization

        /// <summary>
        /// Initializes a new instance of <see cref="TileLargeSmallImagesAndTextList04"/> using deserialization.
        /// </summary>
        /// <param name="info">Runtime serialization information.</param>
        /// <param name="context">Streaming context.</param>
        protected TileLargeSmallImagesAndTextList04(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion // Constructor for deserialization

        #region Base class overrides

        #region ImageFieldCount
        /// <summary>
        /// Must equal the number of cases CreateImageField handles and the number of Image
        /// properties below.
        /// </summary>
        internal protected override int ImageFieldCount
        {
            get { return 3; }
        }
        #endregion // ImageFieldCount

        #region TextFieldCount
        /// <summary>
        /// Returns the number of text fields in the template.
        /// </summary>
        protected override int TextFieldCount
        {
            // There are three headings and three bodies, interleaved as indices 0 to 5.
            get { return 6; }
        }
        #endregion // TextFieldCount

        #region CreateTextField

        /// <summary>
        /// Creates a text field at the specified index.
        /// </summary>
        /// <param name="index">Index of field to create.</param>
        /// <returns>New text field instance.</returns>
        protected override LiveTileTemplateText CreateTextField(int index)
        {
            // Text fields alternate heading, body, heading, body. Every index used by the
            // properties, ShouldSerialize methods and Reset methods in this class depends on this
            // layout.
            switch (index)
            {
                case 0:
                case 2:
                case 4:
                {
                    // Headings sit at the even indices 0, 2 and 4. Integer division turns each
                    // into a number from 1 to 3 that matches its property, for example index 2
                    // gives 2 / 2 + 1 = 2, "TextHeading2".
                    string name = string.Format("TextHeading{0}", ((index / 2) + 1));
                    return new LiveTileTemplateText(name, TileTemplateTextSize.Heading, false, 1);
                }
                case 1:
                case 3:
                case 5:
                {
                    // Bodies sit at the odd indices 1, 3 and 5, each right after its heading, and
                    // share its number. For example, index 3 gives 3 / 2 + 1 = 2, "TextBodyWrap2".
                    int bodyNumber = (index / 2) + 1;
                    string name = string.Format("TextBodyWrap{0}", bodyNumber);
                    return new LiveTileTemplateText(name, TileTemplateTextSize.Normal, false, 2);
                }
                // Reached only for an index outside 0 to 5. A release build carries on and returns
                // null.
                default: Debug.Fail("Invalid index in " + this.GetType().Name); break;
            }
            return null;
        }
        #endregion // CreateTextField

        #region CreateImageField
        /// <summary>
        /// Creates an image field at the specified index.
        /// </summary>
        /// <param name="index">Index of field to create.</param>
        /// <returns>New image field instance.</returns>
        protected override LiveTileTemplateImage CreateImageField(int index)
        {
            // All three image slots share one image size, and it differs from the 60x60 used by
            // the sibling templates. The cases must cover exactly 0 to ImageFieldCount - 1.
            switch (index)
            {
                case 0:
                case 1:
                case 2:
                {
                    // This size is what sets this template's images apart from
                    // TileLargeSmallImagesAndTextList03, whose text layout is the same.
                    return new LiveTileTemplateImage(this, TileImageSize.Small45x65);
                }
                default: Debug.Fail("Invalid index in " + this.GetType().Name); break;
            }
            return null;
        }
        #endregion // CreateImageField

        #endregion // Base class overrides

        #region TextHeading1

        /// <summary>
        /// Returns the content for the first heading.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextHeading1
        {
            // Index 0 is the first slot of the heading/body interleave.
            get { return this.GetTextField(0); }
        }

        #endregion // TextHeading1

        #region TextHeading2

        /// <summary>
        /// Returns the content for the second heading.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextHeading2
        {
            // The second heading is at index 2, because index 1 holds the first body.
            get { return this.GetTextField(2); }
        }

        #endregion // TextHeading2

        #region TextHeading3

        /// <summary>
        /// Returns the content for the third heading.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextHeading3
        {
            // The third heading is at index 4, because the bodies take the odd indices.
            get { return this.GetTextField(4); }
        }

        #endregion // TextHeading3

        #region TextBodyWrap1

        /// <summary>
        /// Returns the first wrapped text field in the template.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBodyWrap1
        {
            // The first body is at index 1, right after the first heading.
            get { return this.GetTextField(1); }
        }

        #endregion // TextBodyWrap1

        #region TextBodyWrap2

        /// <summary>
        /// Returns the second wrapped text field in the template.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBodyWrap2
        {
            // The second body is at index 3, right after the second heading.
            get { return this.GetTextField(3); }
        }

        #endregion // TextBodyWrap2

        #region TextBodyWrap3

        /// <summary>
        /// Returns the third wrapped text field in the template.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBodyWrap3
        {
            // The third body is at index 5, the last slot.
            get { return this.GetTextField(5); }
        }

        #endregion // TextBodyWrap3

        #region Image1

        /// <summary>
        /// Returns the content for the first image.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage Image1
        {
            get { return this.GetImageField(0); }
        }

        #endregion // Image1

        #region Image2

        /// <summary>
        /// Returns the content for the second image.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage Image2
        {
            get { return this.GetImageField(1); }
        }

        #endregion // Image2

        #region Image3

        /// <summary>
        /// Returns the content for the third image.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage Image3
        {
            get { return this.GetImageField(2); }
        }

        #endregion // Image3

        #region TileTemplateLarge Template
        internal override TileTemplateLarge Template
        {
            // Ties this content class to its own template ID, which shares the class name.
            get { return TileTemplateLarge.TileLargeSmallImagesAndTextList04; }
        }
        #endregion // TileTemplateLarge Template

        #region ShouldSerialize methods

        #region ShouldSerializeTextHeading1
        /// <summary>
        /// Returns true if the TextHeading1 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextHeading1()
        {
            // The index follows the interleaved layout. Headings are at even indices, so
            // TextHeading1 is at 0.
            int index = 0;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextHeading1

        #region ShouldSerializeTextHeading2
        /// <summary>
        /// Returns true if the TextHeading2 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextHeading2()
        {
            int index = 2;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextHeading2

        #region ShouldSerializeTextHeading3
        /// <summary>
        /// Returns true if the TextHeading3 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextHeading3()
        {
            int index = 4;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextHeading3

        #region ShouldSerializeTextBodyWrap1
        /// <summary>
        /// Returns true if the TextBodyWrap1 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBodyWrap1()
        {
            // Bodies are at odd indices, so TextBodyWrap1 is at 1, not 0.
            int index = 1;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextBodyWrap1

        #region ShouldSerializeTextBodyWrap2
        /// <summary>
        /// Returns true if the TextBodyWrap2 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBodyWrap2()
        {
            int index = 3;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextBodyWrap2

        #region ShouldSerializeTextBodyWrap3
        /// <summary>
        /// Returns true if the TextBodyWrap3 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBodyWrap3()
        {
            int index = 5;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextBodyWrap3

        #region ShouldSerializeImage1
        /// <summary>
        /// Returns true if the Image1 should be serialized.
        /// </summary>
        protected bool ShouldSerializeImage1()
        {
            int index = 0;
            return this.ShouldSerializeImageField(index);
        }
        #endregion // ShouldSerializeImage1

        #region ShouldSerializeImage2
        /// <summary>
        /// Returns true if the Image2 should be serialized.
        /// </summary>
        protected bool ShouldSerializeImage2()
        {
            int index = 1;
            return this.ShouldSerializeImageField(index);
        }
        #endregion // ShouldSerializeImage2

        #region ShouldSerializeImage3
        /// <summary>
        /// Returns true if the Image3 should be serialized.
        /// </summary>
        protected bool ShouldSerializeImage3()
        {
            int index = 2;
            return this.ShouldSerializeImageField(index);
        }
        #endregion // ShouldSerializeImage3

        #endregion // ShouldSerialize methods

        #region Reset methods

        #region ResetTextHeading1
        /// <summary>
        /// Resets the TextHeading1.
        /// </summary>
        protected void ResetTextHeading1()
        {
            // The same interleaved index as the TextHeading1 getter.
            int index = 0;
            this.ResetTextField(index);
        }
        #endregion // ResetTextHeading1

        #region ResetTextHeading2
        /// <summary>
        /// Resets the TextHeading2.
        /// </summary>
        protected void ResetTextHeading2()
        {
            int index = 2;
            this.ResetTextField(index);
        }
        #endregion // ResetTextHeading2

        #region ResetTextHeading3
        /// <summary>
        /// Resets the TextHeading3.
        /// </summary>
        protected void ResetTextHeading3()
        {
            int index = 4;
            this.ResetTextField(index);
        }
        #endregion // ResetTextHeading3

        #region ResetTextBodyWrap1
        /// <summary>
        /// Resets the TextBodyWrap1.
        /// </summary>
        protected void ResetTextBodyWrap1()
        {
            // Bodies are at odd indices, so TextBodyWrap1 resets index 1.
            int index = 1;
            this.ResetTextField(index);
        }
        #endregion // ResetTextBodyWrap1

        #region ResetTextBodyWrap2
        /// <summary>
        /// Resets the TextBodyWrap2.
        /// </summary>
        protected void ResetTextBodyWrap2()
        {
            int index = 3;
            this.ResetTextField(index);
        }
        #endregion // ResetTextBodyWrap2

        #region ResetTextBodyWrap3
        /// <summary>
        /// Resets the TextBodyWrap3.
        /// </summary>
        protected void ResetTextBodyWrap3()
        {
            int index = 5;
            this.ResetTextField(index);
        }
        #endregion // ResetTextBodyWrap3

        #region ResetImage1
        /// <summary>
        /// Resets the Image1.
        /// </summary>
        protected void ResetImage1()
        {
            int index = 0;
            this.ResetImageField(index);
        }
        #endregion // ResetImage1

        #region ResetImage2
        /// <summary>
        /// Resets the Image2.
        /// </summary>
        protected void ResetImage2()
        {
            int index = 1;
            this.ResetImageField(index);
        }
        #endregion // ResetImage2

        #region ResetImage3
        /// <summary>
        /// Resets the Image3.
        /// </summary>
        protected void ResetImage3()
        {
            int index = 2;
            this.ResetImageField(index);
        }
        #endregion // ResetImage3

        #endregion // Reset methods

        #region IMultiResolutionTileImageSetOwner Members

        /// <summary>
        /// Passes on the control that the base content reports, so that image sets can reach their
        /// owning control.
        /// </summary>
        UltraLiveTileView IMultiResolutionTileImageSetOwner.Control
        {
            get { return this.Control; }
        }

        /// <summary>
        /// The matching field itself is returned as the image set. An unknown name yields null.
        /// </summary>
        MultiResolutionTileImageSet IMultiResolutionTileImageSetOwner.GetImageSet(string name)
        {
            return this.ImageFromPropertyName(name);
        }

        /// <summary>
        /// The existing field is initialized from the given set rather than replaced. An unknown
        /// name does nothing.
        /// </summary>
        void IMultiResolutionTileImageSetOwner.SetImageSet(string name, MultiResolutionTileImageSet value)
        {
            LiveTileTemplateImage field = this.ImageFromPropertyName(name);
            if (field != null)
            {
                field.InitializeFrom(value, this);
            }
        }

        #region Helper Methods

        /// <summary>
        /// Maps a property name to its image field. The case labels must match the Image property
        /// names exactly.
        /// </summary>
        private LiveTileTemplateImage ImageFromPropertyName(string name)
        {
            LiveTileTemplateImage field = null;
            switch (name)
            {
                #region Image1

                case "Image1":
                    field = this.Image1;
                    break;

                #endregion // Image1
                #region Image2

                case "Image2":
                    field = this.Image2;
                    break;

                #endregion // Image2
                #region Image3

                case "Image3":
                    field = this.Image3;
                    break;

                #endregion // Image3
                // Any unrecognized name returns null. Both callers cope with that.
                default: Debug.Fail("Unknown name."); break;
            }
            return field;
        }

        #endregion // Helper Methods
        #endregion
    }
    #endregion // TileLargeSmallImagesAndTextList04

    #region TileLargeText01

    /// <summary>
    /// Text and images content for a LiveTileLargeTemplate that has template ID TileTemplateLarge.TileLargeText01.
    /// </summary>
    [Serializable]
    public class TileLargeText01 : LiveTileLargeTemplateContentBase
    {
        /// <summary>
        /// Initializes a new <see cref="TileLargeText01"/> object.
        /// </summary>
        public TileLargeText01() : base() { }

        #region Constructor for deserialization

        /// <summary>
        /// Initializes a new instance of <see cref="TileLargeText01"/> using deserialization.
        /// </summary>
        /// <param name="info">Runtime serialization information.</param>
        /// <param name="context">Streaming context.</param>
        protected TileLargeText01(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion // Constructor for deserialization

        #region Base class overrides

        #region ImageFieldCount
        /// <summary>
        /// This template is text only. That is why it has no Image properties and does not
        /// implement IMultiResolutionTileImageSetOwner.
        /// </summary>
        internal protected override int ImageFieldCount
        {
            get { return 0; }
        }
        #endregion // ImageFieldCount

        #region TextFieldCount
        /// <summary>
        /// Returns the number of text fields in the template.
        /// </summary>
        protected override int TextFieldCount
        {
            // There is one heading at index 0 plus nine bodies at indices 1 to 9.
            get { return 10; }
        }
        #endregion // TextFieldCount

        #region CreateTextField
        /// <summary>
        /// Creates a text field at the specified index.
        /// </summary>
        /// <param name="index">Index of field to create.</param>
        /// <returns>New text field instance.</returns>
        protected override LiveTileTemplateText CreateTextField(int index)
        {
            // Index 0 is the only heading. Indices 1 to 9 are all alike, so a single case block
            // builds them.
            switch (index)
            {
                case 0:
                {
                    return new LiveTileTemplateText("TextHeading", TileTemplateTextSize.Heading, false, 1);
                }
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                {
                    // The heading takes index 0, so the body number is the index itself with no
                    // offset. Index 1 gives "TextBody1" and index 9 gives "TextBody9", matching
                    // the property names.
                    string name = string.Format("TextBody{0}", index);
                    return new LiveTileTemplateText(name, TileTemplateTextSize.Normal, false, 1);
                }
                // Reached only for an index outside 0 to 9. A release build carries on and returns
                // null.
                default: Debug.Fail("Invalid index in " + this.GetType().Name); break;
            }
            return null;
        }
        #endregion // CreateTextField
        #endregion // Base class overrides

        #region TextHeading

        /// <summary>
        /// Returns the content for the heading.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextHeading
        {
            // The heading alone holds index 0. The body numbers therefore equal their indices.
            get { return this.GetTextField(0); }
        }

        #endregion // TextHeading

        #region TextBody1

        /// <summary>
        /// Returns the content for the first body text.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody1
        {
            // The body number equals the index because the heading takes index 0.
            get { return this.GetTextField(1); }
        }

        #endregion // TextBody1

        #region TextBody2

        /// <summary>
        /// Returns the content for the second body text.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody2
        {
            get { return this.GetTextField(2); }
        }

        #endregion // TextBody2

        #region TextBody3

        /// <summary>
        /// Returns the content for the third body text.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody3
        {
            get { return this.GetTextField(3); }
        }

        #endregion // TextBody3

        #region TextBody4

        /// <summary>
        /// Returns the content for the fourth body text.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody4
        {
            get { return this.GetTextField(4); }
        }

        #endregion // TextBody4

        #region TextBody5

        /// <summary>
        /// Returns the content for the fifth body text.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody5
        {
            get { return this.GetTextField(5); }
        }

        #endregion // TextBody5

        #region TextBody6

        /// <summary>
        /// Returns the content for the sixth body text.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody6
        {
            get { return this.GetTextField(6); }
        }

        #endregion // TextBody6

        #region TextBody7

        /// <summary>
        /// Returns the content for the seventh body text.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody7
        {
            get { return this.GetTextField(7); }
        }

        #endregion // TextBody7

        #region TextBody8

        /// <summary>
        /// Returns the content for the eighth body text.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody8
        {
            get { return this.GetTextField(8); }
        }

        #endregion // TextBody8

        #region TextBody9

        /// <summary>
        /// Returns the content for the ninth body text.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody9
        {
            get { return this.GetTextField(9); }
        }

        #endregion // TextBody9

        #region TileTemplateLarge Template
        internal override TileTemplateLarge Template
        {
            // Ties this content class to its own template ID, which shares the class name.
            get { return TileTemplateLarge.TileLargeText01; }
        }
        #endregion // TileTemplateLarge Template

        #region ShouldSerialize methods

        #region ShouldSerializeTextHeading
        /// <summary>
        /// Returns true if the TextHeading should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextHeading()
        {
            // Windows Forms finds this method by its name. The heading is at index 0.
            int index = 0;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextHeading

        #region ShouldSerializeTextBody1
        /// <summary>
        /// Returns true if the TextBody1 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBody1()
        {
            // The body number equals its index, so TextBody1 uses 1.
            int index = 1;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextBody1

        #region ShouldSerializeTextBody2
        /// <summary>
        /// Returns true if the TextBody2 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBody2()
        {
            int index = 2;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextBody2

        #region ShouldSerializeTextBody3
        /// <summary>
        /// Returns true if the TextBody3 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBody3()
        {
            int index = 3;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextBody3

        #region ShouldSerializeTextBody4
        /// <summary>
        /// Returns true if the TextBody4 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBody4()
        {
            int index = 4;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextBody4

        #region ShouldSerializeTextBody5
        /// <summary>
        /// Returns true if the TextBody5 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBody5()
        {
            int index = 5;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextBody5

        #region ShouldSerializeTextBody6
        /// <summary>
        /// Returns true if the TextBody6 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBody6()
        {
            int index = 6;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextBody6

        #region ShouldSerializeTextBody7
        /// <summary>
        /// Returns true if the TextBody7 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBody7()
        {
            int index = 7;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextBody7

        #region ShouldSerializeTextBody8
        /// <summary>
        /// Returns true if the TextBody8 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBody8()
        {
            int index = 8;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextBody8

        #region ShouldSerializeTextBody9
        /// <summary>
        /// Returns true if the TextBody9 should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextBody9()
        {
            int index = 9;
            return this.ShouldSerializeTextField(index);
        }
        #endregion // ShouldSerializeTextBody9

        #endregion // ShouldSerialize methods

        #region Reset methods

        #region ResetTextHeading
        /// <summary>
        /// Resets the TextHeading.
        /// </summary>
        protected void ResetTextHeading()
        {
            // Resets the heading at index 0, which is found by name for the designer.
            int index = 0;
            this.ResetTextField(index);
        }
        #endregion // ResetTextHeading

        #region ResetTextBody1
        /// <summary>
        /// Resets the TextBody1.
        /// </summary>
        protected void ResetTextBody1()
        {
            // The body number equals its index, so TextBody1 resets index 1.
            int index = 1;
            this.ResetTextField(index);
        }
        #endregion // ResetTextBody1

        #region ResetTextBody2
        /// <summary>
        /// Resets the TextBody2.
        /// </summary>
        protected void ResetTextBody2()
        {
            int index = 2;
            this.ResetTextField(index);
        }
        #endregion // ResetTextBody2

        #region ResetTextBody3
        /// <summary>
        /// Resets the TextBody3.
        /// </summary>
        protected void ResetTextBody3()
        {
            int index = 3;
            this.ResetTextField(index);
        }
        #endregion // ResetTextBody3

        #region ResetTextBody4
        /// <summary>
        /// Resets the TextBody4.
        /// </summary>
        protected void ResetTextBody4()
        {
            int index = 4;
            this.ResetTextField(index);
        }
        #endregion // ResetTextBody4

        #region ResetTextBody5
        /// <summary>
        /// Resets the TextBody5.
        /// </summary>
        protected void ResetTextBody5()
        {
            int index = 5;
            this.ResetTextField(index);
        }
        #endregion // ResetTextBody5

        #region ResetTextBody6
        /// <summary>
        /// Resets the TextBody6.
        /// </summary>
        protected void ResetTextBody6()
        {
            int index = 6;
            this.ResetTextField(index);
        }
        #endregion // ResetTextBody6

        #region ResetTextBody7
        /// <summary>
        /// Resets the TextBody7.
        /// </summary>
        protected void ResetTextBody7()
        {
            int index = 7;
            this.ResetTextField(index);
        }
        #endregion // ResetTextBody7

        #region ResetTextBody8
        /// <summary>
        /// Resets the TextBody8.
        /// </summary>
        protected void ResetTextBody8()
        {
            int index = 8;
            this.ResetTextField(index);
        }
        #endregion // ResetTextBody8

        #region ResetTextBody9
        /// <summary>
        /// Resets the TextBody9.
        /// </summary>
        protected void ResetTextBody9()
        {
            int index = 9;
            this.ResetTextField(index);
        }
        #endregion // ResetTextBody9

        #endregion // Reset methods
    }
    #endregion // TileLargeText01
}
