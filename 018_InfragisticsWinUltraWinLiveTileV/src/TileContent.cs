using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel;
namespace Infragistics.Win.UltraWinLiveTileView
{
    #region TileWideSmallImageAndText

    /// <summary>
    /// <b>TileWideSmallImageAndText03</b> is a <see cref="TileContentBase">tile content</see> that represents a Wide tile and uses the 
    /// TileWideSmallImageAndText03 Windows 8.1 template.
    /// </summary>
    /// <seealso cref="TileContentBase"/>
    /// <seealso cref="LiveTile.Content"/>
    /// <seealso cref="LiveTile"/>
    /// <seealso cref="LiveTile.TileSize"/>
    /// <remarks>
    /// <para class="body">
    /// This tile content has 1 text field and 1 image field. 
    /// </para>
    /// <para class="body">
    /// <b>Structure</b>
    /// </para>
    /// <ul>
    /// <li>Image</li>
    /// <li>TextBodyWrap</li>
    /// </ul> 
    /// </remarks>
    [Serializable]
    public class TileWideSmallImageAndText03 : LiveTileWideTemplateContentBase, IMultiResolutionTileImageSetOwner
    {
        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="TileWideSmallImageAndText03"/> instance.
        /// </summary>
        public TileWideSmallImageAndText03()
        {
        }

        #region Deserialization constructor

        /// <summary>
        /// Initializes a new <see cref="TileWideSmallImageAndText03"/> instance by deserialization from the provided
        /// serialization information and streaming context.
        /// </summary>
        /// <param name="info">An object that stores the serialized form of the instance.</param>
        /// <param name="context">Specifies the source and destination of the serialized stream.</param>
        protected TileWideSmallImageAndText03(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
        }

        #endregion Deserialization constructor

        #endregion //Constructors

        #region Base Overrides

        #region ImageFieldCount

        /// <summary>
        /// This must agree with CreateImageField: index 0 is the only one that yields a field.
        /// </summary>
        internal protected override int ImageFieldCount
        {
            get { return 1; }
        }

        #endregion //ImageFieldCount

        #region TextFieldCount

        /// <summary>
        /// Returns the number of text fields supported by the tile content template.
        /// </summary>
        protected override int TextFieldCount
        {
            // This must agree with CreateTextField, which builds a field only for index 0.
            get { return 1; }
        }

        #endregion //TextFieldCount

        #region CreateTextField

        /// <summary>
        /// Returns the newly created text field at the specified index in the collection.
        /// </summary>
        /// <param name="index">The index of the template text field.</param>
        protected override LiveTileTemplateText CreateTextField(int index)
        {
            // The last argument mirrors the line limit for this field. Any index outside the count
            // yields no field.
            if (0 == index)
                return new LiveTileTemplateText("TextBodyWrap", TileTemplateTextSize.Normal, false, 5);
            // Indexes beyond TextFieldCount have no field here.
            return null;
        }

        #endregion //CreateTextField

        #region CreateImageField

        /// <summary>
        /// Returns the newly created image field at the specified index in the collection.
        /// </summary>
        /// <param name="index">The index of the template image field.</param>
        protected override LiveTileTemplateImage CreateImageField(int index)
        {
            // Index 0 is the only image slot, sized Small80x80.
            if (0 == index)
                return new LiveTileTemplateImage(this, Infragistics.Win.UltraWinLiveTileView.Internal.TileImageSize.Small80x80);
            // Indexes beyond ImageFieldCount have no field.
            return null;
        }

        #endregion //CreateImageField

        #endregion //Base Overrides

        #region Text Properties

        #region TextBodyWrap

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBodyWrap
        {
            // The index must match CreateTextField and the ShouldSerialize/Reset pair for this
            // property.
            get { return GetTextField(0); }
        }

        #endregion //TextBodyWrap

        #endregion //Text Properties

        #region Image Properties

        #region Image

        /// <summary>
        /// Returns the image field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage Image
        {
            // The property has no setter. The designer serializes the field's contents, as
            // DesignerSerializationVisibility.Content requests.
            get { return GetImageField(0); }
        }

        #endregion //Image

        #endregion //Image Properties

        #region Internal Properties

        #region Template

        /// <summary>
        /// This ties the class to its template identifier. The base class resolves the template's
        /// Windows name from this value.
        /// </summary>
        internal override Infragistics.Win.UltraWinLiveTileView.Internal.TileTemplateWide Template
        {
            get { return Infragistics.Win.UltraWinLiveTileView.Internal.TileTemplateWide.TileWideSmallImageAndText03; }
        }

        #endregion //Template

        #endregion //Internal Properties

        #region Property Serialization methods

        #region ShouldSerializeTextBodyWrap

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextBodyWrap()
        {
            // The designer finds this method by the naming convention ShouldSerialize plus the
            // property name. The index must equal the one used by TextBodyWrap.
            int index = 0;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextBodyWrap

        #region ShouldSerializeImage

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeImage()
        {
            // The index must equal the one used by the Image property.
            int index = 0;
            return this.ShouldSerializeImageField(index);
        }

        #endregion //ShouldSerializeImage

        #endregion //Property Serialization methods

        #region Reset methods

        #region ResetTextBodyWrap

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextBodyWrap()
        {
            // The designer finds Reset methods by the naming convention Reset plus the property
            // name. The index must match TextBodyWrap.
            int index = 0;
            this.ResetTextField(index);
        }

        #endregion //ResetTextBodyWrap

        #region ResetImage

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetImage()
        {
            // The index must match the Image property.
            int index = 0;
            this.ResetImageField(index);
        }

        #endregion //ResetImage

        #endregion //Reset methods

        #region IMultiResolutionTileImageSetOwner Members

        /// <summary>
        /// This exposes the owning control to the image set through the content's own Control
        /// property.
        /// </summary>
        UltraLiveTileView IMultiResolutionTileImageSetOwner.Control
        {
            get { return this.Control; }
        }

        /// <summary>
        /// The template has a single image, so the name is not consulted and every request resolves
        /// to the one Image field.
        /// </summary>
        MultiResolutionTileImageSet IMultiResolutionTileImageSetOwner.GetImageSet(string name)
        {
            return this.Image;
        }

        /// <summary>
        /// The incoming set is copied into the existing Image field rather than replacing it. The
        /// Image property therefore keeps returning the same object, and this content is passed as
        /// its owner.
        /// </summary>
        void IMultiResolutionTileImageSetOwner.SetImageSet(string name, MultiResolutionTileImageSet value)
        {
            this.Image.InitializeFrom(value, this);
        }

        #endregion // IMultiResolutionTileImageSetOwner Members
    }

    /// <summary>
    /// <b>TileWideSmallImageAndText04</b> is a <see cref="TileContentBase">tile content</see> that represents a Wide tile and uses the 
    /// TileWideSmallImageAndText04 Windows 8.1 template.
    /// </summary>
    /// <seealso cref="TileContentBase"/>
    /// <seealso cref="LiveTile.Content"/>
    /// <seealso cref="LiveTile"/>
    /// <seealso cref="LiveTile.TileSize"/>
    /// <remarks>
    /// <para class="body">
    /// This tile content has 2 text fields and 1 image field. 
    /// </para>
    /// <para class="body">
    /// <b>Structure</b>
    /// </para>
    /// <ul>
    /// <li>Image</li>
    /// <li>TextHeading</li>
    /// <li>TextBodyWrap</li>
    /// </ul> 
    /// </remarks>
    [Serializable]
    public class TileWideSmallImageAndText04 : LiveTileWideTemplateContentBase, IMultiResolutionTileImageSetOwner
    {
        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="TileWideSmallImageAndText04"/> instance.
        /// </summary>
        public TileWideSmallImageAndText04()
        {
        }

        #region Deserialization constructor

        /// <summary>
        /// Initializes a new <see cref="TileWideSmallImageAndText04"/> instance by deserialization from the provided
        /// serialization information and streaming context.
        /// </summary>
        /// <param name="info">An object that stores the serialized form of the instance.</param>
        /// <param name="context">Specifies the source and destination of the serialized stream.</param>
        protected TileWideSmallImageAndText04(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
        }

        #endregion Deserialization constructor

        #endregion //Constructors

        #region Base Overrides

        #region ImageFieldCount

        /// <summary>
        /// This must agree with CreateImageField, which only handles index 0.
        /// </summary>
        internal protected override int ImageFieldCount
        {
            get { return 1; }
        }

        #endregion //ImageFieldCount

        #region TextFieldCount

        /// <summary>
        /// Returns the number of text fields supported by the tile content template.
        /// </summary>
        protected override int TextFieldCount
        {
            // This must equal the number of cases in CreateTextField (0 and 1).
            get { return 2; }
        }

        #endregion //TextFieldCount

        #region CreateTextField

        /// <summary>
        /// Returns the newly created text field at the specified index in the collection.
        /// </summary>
        /// <param name="index">The index of the template text field.</param>
        protected override LiveTileTemplateText CreateTextField(int index)
        {
            // Index 0 is the one-line heading and index 1 is the body limited to four lines. The
            // TextHeading and TextBodyWrap properties depend on this order.
            switch (index)
            {
                case 0:
                    return new LiveTileTemplateText("TextHeading", TileTemplateTextSize.Heading, false, 1);
                case 1:
                    return new LiveTileTemplateText("TextBodyWrap", TileTemplateTextSize.Normal, false, 4);
            }
            // Indexes beyond TextFieldCount yield no field.
            return null;
        }

        #endregion //CreateTextField

        #region CreateImageField

        /// <summary>
        /// Returns the newly created image field at the specified index in the collection.
        /// </summary>
        /// <param name="index">The index of the template image field.</param>
        protected override LiveTileTemplateImage CreateImageField(int index)
        {
            if (0 == index)            
                return new LiveTileTemplateImage(this, Infragistics.Win.UltraWinLiveTileView.Internal.TileImageSize.Small80x80);
            // Only index 0 has an image.
            return null;
        }

        #endregion //CreateImageField

        #endregion //Base Overrides

        #region Text Properties

        #region TextHeading

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextHeading
        {
            // Index 0 must stay the heading created in CreateTextField.
            get { return GetTextField(0); }
        }

        #endregion //TextHeading

        #region TextBodyWrap

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBodyWrap
        {
            // Index 1 must stay the body field created in CreateTextField.
            get { return GetTextField(1); }
        }

        #endregion //TextBodyWrap

        #endregion //Text Properties

        #region Image Properties

        #region Image

        /// <summary>
        /// Returns the image field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage Image
        {
            get { return GetImageField(0); }
        }

        #endregion //Image

        #endregion //Image Properties

        #region Internal Properties

        #region Template

        internal override Infragistics.Win.UltraWinLiveTileView.Internal.TileTemplateWide Template
        {
            get { return Infragistics.Win.UltraWinLiveTileView.Internal.TileTemplateWide.TileWideSmallImageAndText04; }
        }

        #endregion //Template

        #endregion //Internal Properties

        #region Property Serialization methods

        #region ShouldSerializeTextHeading

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextHeading()
        {
            // The index must match TextHeading.
            int index = 0;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextHeading

        #region ShouldSerializeTextBodyWrap

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextBodyWrap()
        {
            // The index must match TextBodyWrap.
            int index = 1;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextBodyWrap

        #region ShouldSerializeImage

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeImage()
        {
            int index = 0;
            return this.ShouldSerializeImageField(index);
        }

        #endregion //ShouldSerializeImage

        #endregion //Property Serialization methods

        #region Reset methods

        #region ResetTextHeading

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextHeading()
        {
            // The index must match TextHeading.
            int index = 0;
            this.ResetTextField(index);
        }

        #endregion //ResetTextHeading

        #region ResetTextBodyWrap

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextBodyWrap()
        {
            // The index must match TextBodyWrap.
            int index = 1;
            this.ResetTextField(index);
        }

        #endregion //ResetTextBodyWrap

        #region ResetImage

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetImage()
        {
            int index = 0;
            this.ResetImageField(index);
        }

        #endregion //ResetImage

        #endregion //Reset methods

        #region IMultiResolutionTileImageSetOwner Members

        UltraLiveTileView IMultiResolutionTileImageSetOwner.Control
        {
            get { return this.Control; }
        }

        /// <summary>
        /// With one image field, the name is not consulted and the Image field is always returned.
        /// </summary>
        MultiResolutionTileImageSet IMultiResolutionTileImageSetOwner.GetImageSet(string name)
        {
            return this.Image;
        }

        /// <summary>
        /// This copies into the existing Image field, so references already handed out by the Image
        /// property stay valid.
        /// </summary>
        void IMultiResolutionTileImageSetOwner.SetImageSet(string name, MultiResolutionTileImageSet value)
        {
            this.Image.InitializeFrom(value, this);
        }

        #endregion // IMultiResolutionTileImageSetOwner Members
    }

    /// <summary>
    /// <b>TileWideSmallImageAndText05</b> is a <see cref="TileContentBase">tile content</see> that represents a Wide tile and uses the 
    /// TileWideSmallImageAndText05 Windows 8.1 template.
    /// </summary>
    /// <seealso cref="TileContentBase"/>
    /// <seealso cref="LiveTile.Content"/>
    /// <seealso cref="LiveTile"/>
    /// <seealso cref="LiveTile.TileSize"/>
    /// <remarks>
    /// <para class="body">
    /// This tile content has 2 text fields and 1 image field. 
    /// </para>
    /// <para class="body">
    /// <b>Structure</b>
    /// </para>
    /// <ul>
    /// <li>Image</li>
    /// <li>TextHeading</li>
        /// <li>TextBodyWrap</li>
    /// </ul> 
    /// </remarks>
    [Serializable]
    public class TileWideSmallImageAndText05 : LiveTileWideTemplateContentBase, IMultiResolutionTileImageSetOwner
    {
        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="TileWideSmallImageAndText05"/> instance.
        /// </summary>
        public TileWideSmallImageAndText05()
        {
        }

        #region Deserialization constructor

        /// <summary>
        /// Initializes a new <see cref="TileWideSmallImageAndText05"/> instance by deserialization from the provided
        /// serialization information and streaming context.
        /// </summary>
        /// <param name="info">An object that stores the serialized form of the instance.</param>
        /// <param name="context">Specifies the source and destination of the serialized stream.</param>
        protected TileWideSmallImageAndText05(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
        }

        #endregion Deserialization constructor

        #endregion //Constructors

        #region Base Overrides

        #region ImageFieldCount

        /// <summary>
        /// This must agree with CreateImageField, which only handles index 0.
        /// </summary>
        internal protected override int ImageFieldCount
        {
            get { return 1; }
        }

        #endregion //ImageFieldCount

        #region TextFieldCount

        /// <summary>
        /// Returns the number of text fields supported by the tile content template.
        /// </summary>
        protected override int TextFieldCount
        {
            // This must equal the number of cases in CreateTextField.
            get { return 2; }
        }

        #endregion //TextFieldCount

        #region CreateTextField

        /// <summary>
        /// Returns the newly created text field at the specified index in the collection.
        /// </summary>
        /// <param name="index">The index of the template text field.</param>
        protected override LiveTileTemplateText CreateTextField(int index)
        {
            // The layout is the same as TileWideSmallImageAndText04: index 0 is the heading and
            // index 1 is the body.
            switch (index)
            {
                case 0:
                    return new LiveTileTemplateText("TextHeading", TileTemplateTextSize.Heading, false, 1);
                case 1:
                    return new LiveTileTemplateText("TextBodyWrap", TileTemplateTextSize.Normal, false, 4);
            }
            return null;
        }

        #endregion //CreateTextField

        #region CreateImageField

        /// <summary>
        /// Returns the newly created image field at the specified index in the collection.
        /// </summary>
        /// <param name="index">The index of the template image field.</param>
        protected override LiveTileTemplateImage CreateImageField(int index)
        {
            // This template asks for the SmallPortrait image size. TileWideSmallImageAndText03 and
            // 04 use Small80x80 instead.
            if (0 == index)            
                return new LiveTileTemplateImage(this, Infragistics.Win.UltraWinLiveTileView.Internal.TileImageSize.SmallPortrait);
            return null;
        }

        #endregion //CreateImageField

        #endregion //Base Overrides

        #region Text Properties

        #region TextHeading

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextHeading
        {
            // Index 0 is the heading field.
            get { return GetTextField(0); }
        }

        #endregion //TextHeading

        #region TextBodyWrap

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBodyWrap
        {
            // Index 1 is the body field.
            get { return GetTextField(1); }
        }

        #endregion //TextBodyWrap

        #endregion //Text Properties

        #region Image Properties

        #region Image

        /// <summary>
        /// Returns the image field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage Image
        {
            get { return GetImageField(0); }
        }

        #endregion //Image

        #endregion //Image Properties

        #region Internal Properties

        #region Template

        internal override Infragistics.Win.UltraWinLiveTileView.Internal.TileTemplateWide Template
        {
            get { return Infragistics.Win.UltraWinLiveTileView.Internal.TileTemplateWide.TileWideSmallImageAndText05; }
        }

        #endregion //Template

        #endregion //Internal Properties

        #region Property Serialization methods

        #region ShouldSerializeTextHeading

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextHeading()
        {
            // The index must match TextHeading.
            int index = 0;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextHeading

        #region ShouldSerializeTextBodyWrap

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextBodyWrap()
        {
            // The index must match TextBodyWrap.
            int index = 1;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextBodyWrap

        #region ShouldSerializeImage

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeImage()
        {
            int index = 0;
            return this.ShouldSerializeImageField(index);
        }

        #endregion //ShouldSerializeImage

        #endregion //Property Serialization methods

        #region Reset methods

        #region ResetTextHeading

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextHeading()
        {
            // The index must match TextHeading.
            int index = 0;
            this.ResetTextField(index);
        }

        #endregion //ResetTextHeading

        #region ResetTextBodyWrap

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextBodyWrap()
        {
            // The index must match TextBodyWrap.
            int index = 1;
            this.ResetTextField(index);
        }

        #endregion //ResetTextBodyWrap

        #region ResetImage

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetImage()
        {
            int index = 0;
            this.ResetImageField(index);
        }

        #endregion //ResetImage

        #endregion //Reset methods

        #region IMultiResolutionTileImageSetOwner Members

        UltraLiveTileView IMultiResolutionTileImageSetOwner.Control
        {
            get { return this.Control; }
        }

        /// <summary>
        /// The name is not used; the only image set this template has is returned.
        /// </summary>
        MultiResolutionTileImageSet IMultiResolutionTileImageSetOwner.GetImageSet(string name)
        {
            return this.Image;
        }

        /// <summary>
        /// The values are copied into the existing Image field with this content as owner; the
        /// field object itself is kept.
        /// </summary>
        void IMultiResolutionTileImageSetOwner.SetImageSet(string name, MultiResolutionTileImageSet value)
        {
            this.Image.InitializeFrom(value, this);
        }

        #endregion // IMultiResolutionTileImageSetOwner Members
    }

    #endregion //TileWideSmallImageAndText

    #region LiveTileLargeTemplateContentBase

    /// <summary>
    /// <b>LiveTileLargeTemplateContentBase</b> is an abstract class which provides a base implementation of all Large content/template classes.
    /// </summary>
    /// <seealso cref="TileContentBase"/>
    /// <seealso cref="LiveTile.Content"/>
    /// <seealso cref="LiveTile"/>
    /// <seealso cref="LiveTile.TileSize"/>
    /// <seealso cref="LiveTileTemplateText"/>
    /// <seealso cref="LiveTileTemplateImage"/>
    /// <seealso cref="TileLargeBlockAndText01"/>
    /// <seealso cref="TileLargeBlockAndText02"/>
    /// <seealso cref="TileLargeImage"/>
    /// <seealso cref="TileLargeImageAndText01"/>
    /// <seealso cref="TileLargeImageAndText02"/>
    /// <seealso cref="TileLargeImageAndTextOverlay01"/>
    public abstract class LiveTileLargeTemplateContentBase : LiveTileLargeContentBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="LiveTileLargeTemplateContentBase"/> instance.
        /// </summary>
        public LiveTileLargeTemplateContentBase()
        {
        }

        #region Deserialization constructor

        /// <summary>
        /// Initializes a new instance of the object based on the specified <see cref="SerializationInfo"/>.
        /// </summary>
        /// <param name="info">An object that stores the serialized form of the instance.</param>
        /// <param name="context">Specifies the source and destination of the serialized stream.</param>
        protected LiveTileLargeTemplateContentBase(SerializationInfo info, StreamingContext context) 
            : base(info, context)
        {
        }

        #endregion Deserialization constructor

        #endregion //Constructors

        #region Base Overrides

        #region IsTemplate

        /// <summary>
        /// <c>True</c> for classes derived from <see cref="LiveTileWideTemplateContentBase"/> and for classes derived from <see cref="LiveTileLargeTemplateContentBase"/>
        /// which represent templates where only text and images can be updated. 
        /// <c>False</c> for all other content/template classes.
        /// </summary>
        public override bool IsTemplate
        {
            // Large template classes only allow their text and image fields to be updated, so they
            // always report true.
            get { return true; }
        }

        #endregion //IsTemplate

        #region TileSize

        /// <summary>
        /// Gets the size of the tile that this content is used in.
        /// </summary>
        /// <value>
        /// <b>Size.Large</b> for this class.
        /// </value>
        public override TileSize TileSize
        {
            // Every class derived from this base is a Large tile, whatever template it uses.
            get { return TileSize.Large; }
        }

        #endregion //TileSize

        #endregion //Base Overrides

        #region Internal Properties

        #region Template

        /// <summary>
        /// Each derived class names its Large template here. Windows81Name is derived from it.
        /// </summary>
        internal abstract Infragistics.Win.UltraWinLiveTileView.Internal.TileTemplateLarge Template { get; }

        #endregion //Template

        #region Windows81Name

        /// <summary>
        /// Gets the Windows 8.1 compatible name for this template.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public string Windows81Name
        {
            // The name is computed from Template, so it is hidden from the property grid and never
            // written by the designer.
            get { return TileViewUtilities.GetWindowsName(this.Template); }
        }

        #endregion //Windows81Name

        #endregion //Internal Properties

    }

    #endregion //LiveTileLargeTemplateContentBase

    #region TileLargeBlockAndText

    /// <summary>
    /// <b>TileLargeBlockAndText01</b> is a <see cref="TileContentBase">tile content</see> that represents a Larger tile and uses the 
    /// TileLargeBlockAndText01 Windows 8.1 template.
    /// </summary>
    /// <seealso cref="TileContentBase"/>
    /// <seealso cref="LiveTile.Content"/>
    /// <seealso cref="LiveTile"/>
    /// <seealso cref="LiveTile.TileSize"/>
    /// <remarks>
    /// <para class="body">
    /// This tile content has 9 text fields. 
    /// </para>
    /// <para class="body">
    /// <b>Structure</b>
    /// </para>
    /// <ul>
    /// <li>TextHeading(not wrapped, maximum of 2 lines)</li>
    /// <li>TextBody1(not wrapped, maximum of 1 line)</li>
    /// <li>TextBody2(not wrapped, maximum of 1 line)</li>
    /// <li>TextBody3(not wrapped, maximum of 1 line)</li>
    /// <li>TextBody4(not wrapped, maximum of 1 line)</li>
    /// <li>TextBody5(not wrapped, maximum of 1 line)</li>
    /// <li>TextBody6(not wrapped, maximum of 1 line)</li>
    /// <li>TextBlock(not wrapped, maximum of 1 line)</li>
    /// <li>TextSubBlock(wrapped, maximum of 1 line)</li>
    /// </ul> 
    /// </remarks>
    [Serializable]
    public class TileLargeBlockAndText01 : LiveTileLargeTemplateContentBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="TileLargeBlockAndText01"/> instance.
        /// </summary>
        public TileLargeBlockAndText01()
        {
        }

        #region Deserialization constructor

        /// <summary>
        /// Initializes a new <see cref="TileLargeBlockAndText01"/> instance by deserialization from the provided
        /// serialization information and streaming context.
        /// </summary>
        /// <param name="info">An object that stores the serialized form of the instance.</param>
        /// <param name="context">Specifies the source and destination of the serialized stream.</param>
        protected TileLargeBlockAndText01(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion Deserialization constructor

        #endregion //Constructors

        #region Base Overrides

        #region ImageFieldCount

        /// <summary>
        /// This template has no image, and it does not implement IMultiResolutionTileImageSetOwner.
        /// </summary>
        internal protected override int ImageFieldCount 
        { 
            get { return 0; } 
        }

        #endregion //ImageFieldCount

        #region TextFieldCount

        /// <summary>
        /// Returns the number of text fields supported by the tile content template.
        /// </summary>
        protected override int TextFieldCount 
        { 
            // This must equal the nine cases (0 through 8) in CreateTextField. A larger count
            // would reach the null return.
            get { return 9; } 
        }

        #endregion //TextFieldCount

        #region CreateTextField

        /// <summary>
        /// Returns the newly created text field at the specified index in the collection.
        /// </summary>
        /// <param name="index">The index of the template text field.</param>
        protected override LiveTileTemplateText CreateTextField(int index)
        {
            // The case order fixes the index that every property, ShouldSerialize and Reset method
            // uses. Reordering cases silently remaps them.
            switch (index)
            {
                case 0:
                    // The heading allows up to 2 lines, as listed in the remarks.
                    return new LiveTileTemplateText("TextHeading", TileTemplateTextSize.Heading, false, 2);
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                    // Indexes 1 through 6 format straight into the name, so index 1 gives
                    // "TextBody1" and index 6 gives "TextBody6". The TextBodyN properties and
                    // their ShouldSerialize/Reset methods use the same indexes.
                    string name = string.Format("TextBody{0}", index);
                    return new LiveTileTemplateText(name, TileTemplateTextSize.Normal, false, 1);
                case 7:
                    return new LiveTileTemplateText("0", TileTemplateTextSize.Block, false, 1);
                case 8:                
                    // This is the only field here created with the flag set to true, matching
                    // "wrapped" in the remarks.
                    return new LiveTileTemplateText("TextSubBlock", TileTemplateTextSize.Normal, true, 1);
            }
            // Indexes outside 0 to 8 have no field.
            return null;
        }

        #endregion //CreateTextField

        #endregion //Base Overrides

        #region Text Properties

        #region TextHeading

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextHeading
        {
            // Indexes 0 through 8 below must stay aligned with the cases in CreateTextField.
            get { return GetTextField(0); }
        }

        #endregion //TextHeading

        #region TextBody1

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody1
        {
            get { return GetTextField(1); }
        }

        #endregion //TextBody1

        #region TextBody2

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody2
        {
            get { return GetTextField(2); }
        }

        #endregion //TextBody2

        #region TextBody3

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody3
        {
            get { return GetTextField(3); }
        }

        #endregion //TextBody3

        #region TextBody4

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody4
        {
            get { return GetTextField(4); }
        }

        #endregion //TextBody4

        #region TextBody5

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody5
        {
            get { return GetTextField(5); }
        }

        #endregion //TextBody5

        #region TextBody6

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody6
        {
            get { return GetTextField(6); }
        }

        #endregion //TextBody6

        #region TextBlock

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBlock
        {
            // Index 7 is the Block-sized field.
            get { return GetTextField(7); }
        }

        #endregion //TextBlock

        #region TextSubBlock

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextSubBlock
        {
            get { return GetTextField(8); }
        }

        #endregion //TextSubBlock

        #endregion //Text Properties

        #region Internal Properties

        /// <summary>
        /// This ties the class to its template identifier, which is used for Windows81Name.
        /// </summary>
        internal override Infragistics.Win.UltraWinLiveTileView.Internal.TileTemplateLarge Template
        {
            get { return Infragistics.Win.UltraWinLiveTileView.Internal.TileTemplateLarge.TileLargeBlockAndText01; }
        }

        #endregion //Internal Properties

        #region Property Serialization methods

        #region ShouldSerializeTextHeading

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextHeading()
        {
            // Each ShouldSerialize index below must equal the one its property passes to
            // GetTextField.
            int index = 0;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextHeading

        #region ShouldSerializeTextBody1

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextBody1()
        {
            int index = 1;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextBody1

        #region ShouldSerializeTextBody2

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextBody2()
        {
            int index = 2;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextBody2

        #region ShouldSerializeTextBody3

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextBody3()
        {
            int index = 3;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextBody3

        #region ShouldSerializeTextBody4

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextBody4()
        {
            int index = 4;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextBody4

        #region ShouldSerializeTextBody5

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextBody5()
        {
            int index = 5;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextBody5

        #region ShouldSerializeTextBody6

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextBody6()
        {
            int index = 6;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextBody6

        #region ShouldSerializeTextBlock

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextBlock()
        {
            int index = 7;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextBlock

        #region ShouldSerializeTextSubBlock

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextSubBlock()
        {
            int index = 8;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextSubBlock

        #endregion //Property Serialization methods

        #region Reset methods

        #region ResetTextHeading

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextHeading()
        {
            // Each Reset index below must equal the one its property passes to GetTextField.
            int index = 0;
            this.ResetTextField(index);
        }

        #endregion //ResetTextHeading

        #region ResetTextBody1

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextBody1()
        {
            int index = 1;
            this.ResetTextField(index);
        }

        #endregion //ResetTextBody1

        #region ResetTextBody2

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextBody2()
        {
            int index = 2;
            this.ResetTextField(index);
        }

        #endregion //ResetTextBody2

        #region ResetTextBody3

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextBody3()
        {
            int index = 3;
            this.ResetTextField(index);
        }

        #endregion //ResetTextBody3

        #region ResetTextBody4

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextBody4()
        {
            int index = 4;
            this.ResetTextField(index);
        }

        #endregion //ResetTextBody4

        #region ResetTextBody5

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextBody5()
        {
            int index = 5;
            this.ResetTextField(index);
        }

        #endregion //ResetTextBody5

        #region ResetTextBody6

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextBody6()
        {
            int index = 6;
            this.ResetTextField(index);
        }

        #endregion //ResetTextBody6

        #region ResetTextBlock

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextBlock()
        {
            int index = 7;
            this.ResetTextField(index);
        }

        #endregion //ResetTextBlock

        #region ResetTextSubBlock

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextSubBlock()
        {
            int index = 8;
            this.ResetTextField(index);
        }

        #endregion //ResetTextSubBlock

        #endregion //Reset methods
    }

    /// <summary>
    /// <b>TileLargeBlockAndText02</b> is a <see cref="TileContentBase">tile content</see> that represents a Larger tile and uses the 
    /// TileLargeBlockAndText02 Windows 8.1 template.
    /// </summary>
    /// <seealso cref="TileContentBase"/>
    /// <seealso cref="LiveTile.Content"/>
    /// <seealso cref="LiveTile"/>
    /// <seealso cref="LiveTile.TileSize"/>
    /// <remarks>
    /// <para class="body">
    /// This tile content has 1 image field and 7 text fields. 
    /// </para>
    /// <para class="body">
    /// <b>Structure</b>
    /// </para>
    /// <ul>
    /// <li>Image</li>
    /// <li>TextBlock(not wrapped, maximum of 1 line)</li>
    /// <li>TextHeading1(not wrapped, maximum of 1 line)</li>
    /// <li>TextHeading2(not wrapped, maximum of 1 line)</li>
    /// <li>TextBody1(not wrapped, maximum of 1 line)</li>
    /// <li>TextBody2(not wrapped, maximum of 1 line)</li>
    /// <li>TextBody3(not wrapped, maximum of 1 line)</li>
    /// <li>TextBody4(not wrapped, maximum of 1 line)</li>
    /// </ul> 
    /// </remarks>
    [Serializable]
    public class TileLargeBlockAndText02 : LiveTileLargeTemplateContentBase, IMultiResolutionTileImageSetOwner
    {
        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="TileLargeBlockAndText02"/> instance.
        /// </summary>
        public TileLargeBlockAndText02()
        {
        }

        #region Deserialization constructor

        /// <summary>
        /// Initializes a new <see cref="TileLargeBlockAndText02"/> instance by deserialization from the provided
        /// serialization information and streaming context.
        /// </summary>
        /// <param name="info">An object that stores the serialized form of the instance.</param>
        /// <param name="context">Specifies the source and destination of the serialized stream.</param>
        protected TileLargeBlockAndText02(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion Deserialization constructor

        #endregion //Constructors

        #region Base Overrides

        #region ImageFieldCount

        internal protected override int ImageFieldCount
        {
            // This must agree with CreateImageField, which only handles index 0.
            get { return 1; }
        }

        #endregion //ImageFieldCount

        #region TextFieldCount

        /// <summary>
        /// Returns the number of text fields supported by the tile content template.
        /// </summary>
        protected override int TextFieldCount
        {
            // This must equal the seven cases (0 through 6) in CreateTextField.
            get { return 7; }
        }

        #endregion //TextFieldCount

        #region CreateImageField

        /// <summary>
        /// Returns the newly created image field at the specified index in the collection.
        /// </summary>
        /// <param name="index">The index of the template image field.</param>
        protected override LiveTileTemplateImage CreateImageField(int index)
        {
            if (0 == index)
            {
                // This template's image gets non-default fill scaling and alpha. Reset and
                // ShouldSerialize for this image compare against these per-field defaults.
                LiveTileTemplateImage image = new LiveTileTemplateImage(this, Infragistics.Win.UltraWinLiveTileView.Internal.TileImageSize.Large);
                // Both defaults are set before the field is returned, so they are in place by the
                // time the base class stores it.
                image.DefaultScaling = ImageScaling.Fill;
                // The alpha default is 230, the same value TileLargeImageAndTextOverlay01 uses for
                // its image.
                image.DefaultAlpha = 230;
                return image;
            }

            return null;
        }

        #endregion //CreateImageField

        #region CreateTextField

        /// <summary>
        /// Returns the newly created text field at the specified index in the collection.
        /// </summary>
        /// <param name="index">The index of the template text field.</param>
        protected override LiveTileTemplateText CreateTextField(int index)
        {
            // The order is the block at index 0, the headings at 1 and 2, and the body lines at 3
            // through 6. The name formats below depend on these ranges.
            switch (index)
            {
                case 0:
                    return new LiveTileTemplateText("0", TileTemplateTextSize.Block, false, 1);
                case 1:
                case 2:
                    // Index 1 gives "TextHeading1" and index 2 gives "TextHeading2". Index 0 is
                    // taken by the block field, so heading numbers equal their indexes.
                    string name = string.Format("TextHeading{0}", index);
                    return new LiveTileTemplateText(name, TileTemplateTextSize.Heading, false, 1);
                case 3:
                case 4:
                case 5:
                case 6:
                    // Body fields start after the block and the two headings, so the name is
                    // offset by 2. Index 3 gives "TextBody1" and index 6 gives "TextBody4",
                    // matching the TextBody1-4 properties.
                    name = string.Format("TextBody{0}", index - 2);
                    return new LiveTileTemplateText(name, TileTemplateTextSize.Normal, false, 1);
            }
            // Indexes outside 0 to 6 have no field.
            return null;
        }

        #endregion //CreateTextField

        #endregion //Base Overrides

        #region Image Properties

        #region Image

        /// <summary>
        /// Returns the image field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage Image
        {
            get { return GetImageField(0); }
        }

        #endregion //Image

        #endregion //Image Properties

        #region Text Properties

        #region TextBlock

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBlock
        {
            // The block field is index 0 here, unlike TileLargeBlockAndText01, where it is index
            // 7.
            get { return GetTextField(0); }
        }

        #endregion //TextBlock

        #region TextHeading1

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextHeading1
        {
            get { return GetTextField(1); }
        }

        #endregion //TextHeading1

        #region TextHeading2

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextHeading2
        {
            get { return GetTextField(2); }
        }

        #endregion //TextHeading2

        #region TextBody1

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody1
        {
            // TextBody1 maps to index 3, following the offset used in CreateTextField.
            get { return GetTextField(3); }
        }

        #endregion //TextBody1

        #region TextBody2

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody2
        {
            get { return GetTextField(4); }
        }

        #endregion //TextBody2

        #region TextBody3

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody3
        {
            get { return GetTextField(5); }
        }

        #endregion //TextBody3

        #region TextBody4

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextBody4
        {
            get { return GetTextField(6); }
        }

        #endregion //TextBody4

        #endregion //Text Properties

        #region Internal Properties

        #region Template

        internal override Infragistics.Win.UltraWinLiveTileView.Internal.TileTemplateLarge Template
        {
            get { return Infragistics.Win.UltraWinLiveTileView.Internal.TileTemplateLarge.TileLargeBlockAndText02; }
        }

        #endregion //Template

        #endregion //Internal Properties

        #region Property Serialization methods

        #region ShouldSerializeImage

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeImage()
        {
            // The image and text indexes are separate sequences, so image 0 and text 0 refer to
            // different fields.
            int index = 0;
            return this.ShouldSerializeImageField(index);
        }

        #endregion //ShouldSerializeImage

        #region ShouldSerializeTextBlock

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextBlock()
        {
            // The index must match TextBlock, which is index 0 in this template.
            int index = 0;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextBlock

        #region ShouldSerializeTextHeading1

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextHeading1()
        {
            int index = 1;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextHeading1

        #region ShouldSerializeTextHeading2

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextHeading2()
        {
            int index = 2;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextHeading2

        #region ShouldSerializeTextBody1

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextBody1()
        {
            // The index must match TextBody1, which is index 3 because of the offset.
            int index = 3;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextBody1

        #region ShouldSerializeTextBody2

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextBody2()
        {
            int index = 4;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextBody2

        #region ShouldSerializeTextBody3

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextBody3()
        {
            int index = 5;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextBody3

        #region ShouldSerializeTextBody4

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextBody4()
        {
            int index = 6;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextBody4

        #endregion //Property Serialization methods

        #region Reset methods

        #region ResetImage

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetImage()
        {
            // This resets the image to the Fill/230 defaults set in CreateImageField.
            int index = 0;
            this.ResetImageField(index);
        }

        #endregion //ResetImage

        #region ResetTextBlock

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextBlock()
        {
            int index = 0;
            this.ResetTextField(index);
        }

        #endregion //ResetTextBlock

        #region ResetTextHeading1

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextHeading1()
        {
            int index = 1;
            this.ResetTextField(index);
        }

        #endregion //ResetTextHeading1

        #region ResetTextHeading2

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextHeading2()
        {
            int index = 2;
            this.ResetTextField(index);
        }

        #endregion //ResetTextHeading2

        #region ResetTextBody1

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextBody1()
        {
            int index = 3;
            this.ResetTextField(index);
        }

        #endregion //ResetTextBody1

        #region ResetTextBody2

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextBody2()
        {
            int index = 4;
            this.ResetTextField(index);
        }

        #endregion //ResetTextBody2

        #region ResetTextBody3

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextBody3()
        {
            int index = 5;
            this.ResetTextField(index);
        }

        #endregion //ResetTextBody3

        #region ResetTextBody4

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextBody4()
        {
            int index = 6;
            this.ResetTextField(index);
        }

        #endregion //ResetTextBody4

        #endregion //Reset methods

        #region IMultiResolutionTileImageSetOwner Members

        UltraLiveTileView IMultiResolutionTileImageSetOwner.Control
        {
            get { return this.Control; }
        }

        /// <summary>
        /// Only one image field exists, so the name is not used.
        /// </summary>
        MultiResolutionTileImageSet IMultiResolutionTileImageSetOwner.GetImageSet(string name)
        {
            return this.Image;
        }

        /// <summary>
        /// The set is copied into the existing Image field, so the Image property's object identity
        /// is preserved.
        /// </summary>
        void IMultiResolutionTileImageSetOwner.SetImageSet(string name, MultiResolutionTileImageSet value)
        {
            this.Image.InitializeFrom(value, this);
        }

        #endregion // IMultiResolutionTileImageSetOwner Members
    }
 
    #endregion //TileLargeBlockAndText

    #region TileLargeImage

    /// <summary>
    /// <b>TileLargeImage</b> is a <see cref="TileContentBase">tile content</see> that represents a Larger tile and uses the 
    /// TileLargeImage Windows 8.1 template.
    /// </summary>
    /// <seealso cref="TileContentBase"/>
    /// <seealso cref="LiveTile.Content"/>
    /// <seealso cref="LiveTile"/>
    /// <seealso cref="LiveTile.TileSize"/>
    /// <remarks>
    /// <para class="body">
    /// This tile content has 1 image field. 
    /// </para>
    /// <para class="body">
    /// <b>Structure</b>
    /// </para>
    /// <ul>
    /// <li>Image</li>
    /// </ul> 
    /// </remarks>
    [Serializable]
    public class TileLargeImage : LiveTileLargeTemplateContentBase, IMultiResolutionTileImageSetOwner
    {
        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="TileLargeImage"/> instance.
        /// </summary>
        public TileLargeImage()
        {
        }

        #region Deserialization constructor

        /// <summary>
        /// Initializes a new <see cref="TileLargeImage"/> instance by deserialization from the provided
        /// serialization information and streaming context.
        /// </summary>
        /// <param name="info">An object that stores the serialized form of the instance.</param>
        /// <param name="context">Specifies the source and destination of the serialized stream.</param>
        protected TileLargeImage(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
        }

        #endregion Deserialization constructor

        #endregion //Constructors

        #region Base Overrides

        #region ImageFieldCount

        /// <summary>
        /// This must agree with CreateImageField, which only handles index 0.
        /// </summary>
        internal protected override int ImageFieldCount
        {
            get { return 1; }
        }

        #endregion //ImageFieldCount

        #region TextFieldCount

        /// <summary>
        /// Returns the number of text fields supported by the tile content template.
        /// </summary>
        protected override int TextFieldCount
        {
            // This template has no text fields, so there is no CreateTextField override or text
            // properties.
            get { return 0; }
        }

        #endregion //TextFieldCount

        #region CreateImageField

        /// <summary>
        /// Returns the newly created image field at the specified index in the collection.
        /// </summary>
        /// <param name="index">The index of the template image field.</param>
        protected override LiveTileTemplateImage CreateImageField(int index)
        {
            // The single image uses the Large size and keeps the constructor's defaults.
            if (0 == index)
                return new LiveTileTemplateImage(this, Infragistics.Win.UltraWinLiveTileView.Internal.TileImageSize.Large);
            return null;
        }

        #endregion //CreateImageField

        #endregion //Base Overrides

        #region Image Properties

        #region Image

        /// <summary>
        /// Returns the image field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage Image
        {
            get { return GetImageField(0); }
        }

        #endregion //Image

        #endregion //Image Properties

        #region Internal Properties

        #region Template

        internal override Infragistics.Win.UltraWinLiveTileView.Internal.TileTemplateLarge Template
        {
            get { return Infragistics.Win.UltraWinLiveTileView.Internal.TileTemplateLarge.TileLargeImage; }
        }

        #endregion //Template

        #endregion //Internal Properties

        #region Property Serialization methods

        #region ShouldSerializeImage

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeImage()
        {
            int index = 0;
            return this.ShouldSerializeImageField(index);
        }

        #endregion //ShouldSerializeImage

        #endregion //Property Serialization methods

        #region Reset methods

        #region ResetImage

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetImage()
        {
            int index = 0;
            this.ResetImageField(index);
        }

        #endregion //ResetImage

        #endregion //Reset methods

        #region IMultiResolutionTileImageSetOwner Members

        UltraLiveTileView IMultiResolutionTileImageSetOwner.Control
        {
            get { return this.Control; }
        }

        /// <summary>
        /// The name is not used, because Image is the only image set.
        /// </summary>
        MultiResolutionTileImageSet IMultiResolutionTileImageSetOwner.GetImageSet(string name)
        {
            return this.Image;
        }

        /// <summary>
        /// The values are copied into the existing Image field with this content as owner; the
        /// field is not replaced.
        /// </summary>
        void IMultiResolutionTileImageSetOwner.SetImageSet(string name, MultiResolutionTileImageSet value)
        {
            this.Image.InitializeFrom(value, this);
        }

        #endregion // IMultiResolutionTileImageSetOwner Members
    }

    #endregion //TileLargeImage

    #region TileLargeImageAndText

    /// <summary>
    /// <b>TileLargeImageAndText01</b> is a <see cref="TileContentBase">tile content</see> that represents a Larger tile and uses the 
    /// TileLargeImageAndText01 Windows 8.1 template.
    /// </summary>
    /// <seealso cref="TileContentBase"/>
    /// <seealso cref="LiveTile.Content"/>
    /// <seealso cref="LiveTile"/>
    /// <seealso cref="LiveTile.TileSize"/>
    /// <remarks>
    /// <para class="body">
    /// This tile content has 1 text field and 1 image field. 
    /// </para>
    /// <para class="body">
    /// <b>Structure</b>
    /// </para>
    /// <ul>
    /// <li>Image</li>
    /// <li>TextCaptionWrap</li>
    /// </ul> 
    /// </remarks>
    [Serializable]
    public class TileLargeImageAndText01 : LiveTileLargeTemplateContentBase, IMultiResolutionTileImageSetOwner
    {
        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="TileLargeImageAndText01"/> instance.
        /// </summary>
        public TileLargeImageAndText01()
        {
        }

        #region Deserialization constructor

        /// <summary>
        /// Initializes a new <see cref="TileLargeImageAndText01"/> instance by deserialization from the provided
        /// serialization information and streaming context.
        /// </summary>
        /// <param name="info">An object that stores the serialized form of the instance.</param>
        /// <param name="context">Specifies the source and destination of the serialized stream.</param>
        protected TileLargeImageAndText01(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
        }

        #endregion Deserialization constructor

        #endregion //Constructors

        #region Base Overrides

        #region ImageFieldCount

        /// <summary>
        /// This must agree with CreateImageField, which only handles index 0.
        /// </summary>
        internal protected override int ImageFieldCount
        {
            get { return 1; }
        }

        #endregion //ImageFieldCount

        #region TextFieldCount

        /// <summary>
        /// Returns the number of text fields supported by the tile content template.
        /// </summary>
        protected override int TextFieldCount
        {
            // This must agree with CreateTextField, which only handles index 0.
            get { return 1; }
        }

        #endregion //TextFieldCount

        #region CreateTextField

        /// <summary>
        /// Returns the newly created text field at the specified index in the collection.
        /// </summary>
        /// <param name="index">The index of the template text field.</param>
        protected override LiveTileTemplateText CreateTextField(int index)
        {
            // The caption allows up to 2 lines.
            if (0 == index)
                return new LiveTileTemplateText("TextCaptionWrap", TileTemplateTextSize.Normal, false, 2);
            return null;
        }

        #endregion //CreateTextField

        #region CreateImageField

        /// <summary>
        /// Returns the newly created image field at the specified index in the collection.
        /// </summary>
        /// <param name="index">The index of the template image field.</param>
        protected override LiveTileTemplateImage CreateImageField(int index)
        {
            if (0 == index)
                return new LiveTileTemplateImage(this, Infragistics.Win.UltraWinLiveTileView.Internal.TileImageSize.Large);
            return null;
        }

        #endregion //CreateImageField

        #endregion //Base Overrides

        #region Image Properties

        #region Image

        /// <summary>
        /// Returns the image field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage Image
        {
            get { return GetImageField(0); }
        }

        #endregion //Image

        #endregion //Image Properties

        #region Text Properties

        #region TextCaptionWrap

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextCaptionWrap
        {
            // Index 0 is the caption created in CreateTextField.
            get { return GetTextField(0); }
        }

        #endregion //TextCaptionWrap

        #endregion //Text Properties

        #region Internal Properties

        /// <summary>
        /// This ties the class to its template identifier.
        /// </summary>
        internal override Infragistics.Win.UltraWinLiveTileView.Internal.TileTemplateLarge Template
        {
            get { return Infragistics.Win.UltraWinLiveTileView.Internal.TileTemplateLarge.TileLargeImageAndText01; }
        }

        #endregion //Internal Properties

        #region Property Serialization methods

        #region ShouldSerializeTextCaptionWrap

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextCaptionWrap()
        {
            // The index must match TextCaptionWrap.
            int index = 0;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextCaptionWrap

        #region ShouldSerializeImage

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeImage()
        {
            int index = 0;
            return this.ShouldSerializeImageField(index);
        }

        #endregion //ShouldSerializeImage

        #endregion //Property Serialization methods

        #region Reset methods

        #region ResetTextCaptionWrap

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextCaptionWrap()
        {
            // The index must match TextCaptionWrap.
            int index = 0;
            this.ResetTextField(index);
        }

        #endregion //ResetTextCaptionWrap

        #region ResetImage

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetImage()
        {
            int index = 0;
            this.ResetImageField(index);
        }

        #endregion //ResetImage

        #endregion //Reset methods

        #region IMultiResolutionTileImageSetOwner Members

        UltraLiveTileView IMultiResolutionTileImageSetOwner.Control
        {
            get { return this.Control; }
        }

        /// <summary>
        /// The name is not used, since there is a single image field.
        /// </summary>
        MultiResolutionTileImageSet IMultiResolutionTileImageSetOwner.GetImageSet(string name)
        {
            return this.Image;
        }

        /// <summary>
        /// This copies into the existing Image field so that Image keeps returning the same
        /// instance.
        /// </summary>
        void IMultiResolutionTileImageSetOwner.SetImageSet(string name, MultiResolutionTileImageSet value)
        {
            this.Image.InitializeFrom(value, this);
        }

        #endregion // IMultiResolutionTileImageSetOwner Members
    }

    /// <summary>
    /// <b>TileLargeImageAndText02</b> is a <see cref="TileContentBase">tile content</see> that represents a Larger tile and uses the 
    /// TileLargeImageAndText02 Windows 8.1 template.
    /// </summary>
    /// <seealso cref="TileContentBase"/>
    /// <seealso cref="LiveTile.Content"/>
    /// <seealso cref="LiveTile"/>
    /// <seealso cref="LiveTile.TileSize"/>
    /// <remarks>
    /// <para class="body">
    /// This tile content has 2 text fields and 1 image field. 
    /// </para>
    /// <para class="body">
    /// <b>Structure</b>
    /// </para>
    /// <ul>
    /// <li>Image</li>
    /// <li>TextCaption1(not wrapped, maximum of 1 line)</li>
    /// <li>TextCaption2(not wrapped, maximum of 1 line)</li>
    /// </ul> 
    /// </remarks>
    [Serializable]
    public class TileLargeImageAndText02 : LiveTileLargeTemplateContentBase, IMultiResolutionTileImageSetOwner
    {
        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="TileLargeImageAndText02"/> instance.
        /// </summary>
        public TileLargeImageAndText02()
        {
        }

        #region Deserialization constructor

        /// <summary>
        /// Initializes a new <see cref="TileLargeImageAndText02"/> instance by deserialization from the provided
        /// serialization information and streaming context.
        /// </summary>
        /// <param name="info">An object that stores the serialized form of the instance.</param>
        /// <param name="context">Specifies the source and destination of the serialized stream.</param>
        protected TileLargeImageAndText02(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
        }

        #endregion Deserialization constructor

        #endregion //Constructors

        #region Base Overrides

        #region ImageFieldCount

        /// <summary>
        /// This must agree with CreateImageField, which only handles index 0.
        /// </summary>
        internal protected override int ImageFieldCount
        {
            get { return 1; }
        }

        #endregion //ImageFieldCount

        #region TextFieldCount

        /// <summary>
        /// Returns the number of text fields supported by the tile content template.
        /// </summary>
        protected override int TextFieldCount
        {
            // This must equal the two cases in CreateTextField.
            get { return 2; }
        }

        #endregion //TextFieldCount

        #region CreateTextField

        /// <summary>
        /// Returns the newly created text field at the specified index in the collection.
        /// </summary>
        /// <param name="index">The index of the template text field.</param>
        protected override LiveTileTemplateText CreateTextField(int index)
        {
            // Both cases share one constructor call; only the name differs.
            switch (index)
            {
                case 0:
                case 1:
                    // Caption names are 1-based while indexes are 0-based. Index 0 gives
                    // "TextCaption1" and index 1 gives "TextCaption2".
                    string name = string.Format("TextCaption{0}", index + 1);
                    return new LiveTileTemplateText(name, TileTemplateTextSize.Normal, false, 1);
            }
            // Indexes outside 0 and 1 have no field.
            return null;
        }

        #endregion //CreateTextField

        #region CreateImageField

        /// <summary>
        /// Returns the newly created image field at the specified index in the collection.
        /// </summary>
        /// <param name="index">The index of the template image field.</param>
        protected override LiveTileTemplateImage CreateImageField(int index)
        {
            if (0 == index)
                return new LiveTileTemplateImage(this, Infragistics.Win.UltraWinLiveTileView.Internal.TileImageSize.Large);
            return null;
        }

        #endregion //CreateImageField

        #endregion //Base Overrides

        #region Image Properties

        #region Image

        /// <summary>
        /// Returns the image field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage Image
        {
            get { return GetImageField(0); }
        }

        #endregion //Image

        #endregion //Image Properties

        #region Text Properties

        #region TextCaption1

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextCaption1
        {
            // Index 0 holds the field named "TextCaption1".
            get { return GetTextField(0); }
        }

        #endregion //TextCaption1

        #region TextCaption2

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextCaption2
        {
            // Index 1 holds the field named "TextCaption2".
            get { return GetTextField(1); }
        }

        #endregion //TextCaption2

        #endregion //Text Properties

        #region Internal Properties

        #region Template

        internal override Infragistics.Win.UltraWinLiveTileView.Internal.TileTemplateLarge Template
        {
            get { return Infragistics.Win.UltraWinLiveTileView.Internal.TileTemplateLarge.TileLargeImageAndText02; }
        }

        #endregion //Template

        #endregion //Internal Properties

        #region Property Serialization methods

        #region ShouldSerializeTextCaption1

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextCaption1()
        {
            // The index must match TextCaption1.
            int index = 0;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextCaption1

        #region ShouldSerializeTextCaption2

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextCaption2()
        {
            // The index must match TextCaption2.
            int index = 1;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextCaption2

        #region ShouldSerializeImage

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeImage()
        {
            int index = 0;
            return this.ShouldSerializeImageField(index);
        }

        #endregion //ShouldSerializeImage

        #endregion //Property Serialization methods

        #region Reset methods

        #region ResetTextCaption1

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextCaption1()
        {
            // The index must match TextCaption1.
            int index = 0;
            this.ResetTextField(index);
        }

        #endregion //ResetTextCaption1

        #region ResetTextCaption2

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextCaption2()
        {
            // The index must match TextCaption2.
            int index = 1;
            this.ResetTextField(index);
        }

        #endregion //ResetTextCaption2

        #region ResetImage

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetImage()
        {
            int index = 0;
            this.ResetImageField(index);
        }

        #endregion //ResetImage

        #endregion //Reset methods

        #region IMultiResolutionTileImageSetOwner Members

        UltraLiveTileView IMultiResolutionTileImageSetOwner.Control
        {
            get { return this.Control; }
        }

        /// <summary>
        /// The name is not used, since Image is the only image set.
        /// </summary>
        MultiResolutionTileImageSet IMultiResolutionTileImageSetOwner.GetImageSet(string name)
        {
            return this.Image;
        }

        /// <summary>
        /// The values are copied into the existing Image field, keeping the instance that the Image
        /// property returns.
        /// </summary>
        void IMultiResolutionTileImageSetOwner.SetImageSet(string name, MultiResolutionTileImageSet value)
        {
            this.Image.InitializeFrom(value, this);
        }

        #endregion // IMultiResolutionTileImageSetOwner Members
    }

    /// <summary>
    /// <b>TileLargeImageAndTextOverlay01</b> is a <see cref="TileContentBase">tile content</see> that represents a Larger tile and uses the 
    /// TileLargeImageAndTextOverlay01 Windows 8.1 template.
    /// </summary>
    /// <seealso cref="TileContentBase"/>
    /// <seealso cref="LiveTile.Content"/>
    /// <seealso cref="LiveTile"/>
    /// <seealso cref="LiveTile.TileSize"/>
    /// <remarks>
    /// <para class="body">
    /// This tile content has 1 text field and 1 image field. 
    /// </para>
    /// <para class="body">
    /// <b>Structure</b>
    /// </para>
    /// <ul>
    /// <li>Image</li>
    /// <li>TextHeading(not wrapped, maximum of 3 lines)</li>
    /// </ul> 
    /// </remarks>
    [Serializable]
    public class TileLargeImageAndTextOverlay01 : LiveTileLargeTemplateContentBase, IMultiResolutionTileImageSetOwner
    {
        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="TileLargeImageAndTextOverlay01"/> instance.
        /// </summary>
        public TileLargeImageAndTextOverlay01()
        {
        }

        #region Deserialization constructor

        /// <summary>
        /// Initializes a new <see cref="TileLargeImageAndTextOverlay01"/> instance by deserialization from the provided
        /// serialization information and streaming context.
        /// </summary>
        /// <param name="info">An object that stores the serialized form of the instance.</param>
        /// <param name="context">Specifies the source and destination of the serialized stream.</param>
        protected TileLargeImageAndTextOverlay01(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
        }

        #endregion Deserialization constructor

        #endregion //Constructors

        #region Base Overrides

        #region ImageFieldCount

        /// <summary>
        /// This must agree with CreateImageField, which only handles index 0.
        /// </summary>
        internal protected override int ImageFieldCount
        {
            get { return 1; }
        }

        #endregion //ImageFieldCount

        #region TextFieldCount

        /// <summary>
        /// Returns the number of text fields supported by the tile content template.
        /// </summary>
        protected override int TextFieldCount
        {
            // This must agree with CreateTextField, which only handles index 0.
            get { return 1; }
        }

        #endregion //TextFieldCount

        #region CreateTextField

        /// <summary>
        /// Returns the newly created text field at the specified index in the collection.
        /// </summary>
        /// <param name="index">The index of the template text field.</param>
        protected override LiveTileTemplateText CreateTextField(int index)
        {
            // The heading allows up to 3 lines, as listed in the remarks.
            if (0 == index)
                return new LiveTileTemplateText("TextHeading", TileTemplateTextSize.Heading, false, 3);
            return null;
        }

        #endregion //CreateTextField

        #region CreateImageField

        /// <summary>
        /// Returns the newly created image field at the specified index in the collection.
        /// </summary>
        /// <param name="index">The index of the template image field.</param>
        protected override LiveTileTemplateImage CreateImageField(int index)
        {
            if (0 == index)
            {
                // Like TileLargeBlockAndText02, this image gets fill scaling and an alpha default
                // of 230 before it is handed back. The other Large image templates keep the
                // constructor's defaults.
                var image = new LiveTileTemplateImage(this, Infragistics.Win.UltraWinLiveTileView.Internal.TileImageSize.Large);
                image.DefaultAlpha = 230;
                image.DefaultScaling = ImageScaling.Fill;
                return image;
            }
            return null;
        }

        #endregion //CreateImageField

        #endregion //Base Overrides

        #region Image Properties

        #region Image

        /// <summary>
        /// Returns the image field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateImage Image
        {
            get { return GetImageField(0); }
        }

        #endregion //Image

        #endregion //Image Properties

        #region Text Properties

        #region TextHeading

        /// <summary>
        /// Returns the text field with the specified name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LiveTileTemplateText TextHeading
        {
            get { return GetTextField(0); }
        }

        #endregion //TextHeading

        #endregion //Text Properties

        #region Internal Properties

        /// <summary>
        /// This ties the class to its template identifier.
        /// </summary>
        internal override Infragistics.Win.UltraWinLiveTileView.Internal.TileTemplateLarge Template
        {
            get { return Infragistics.Win.UltraWinLiveTileView.Internal.TileTemplateLarge.TileLargeImageAndTextOverlay01; }
        }

        #endregion //Internal Properties

        #region Property Serialization methods

        #region ShouldSerializeTextHeading

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeTextHeading()
        {
            // The index must match TextHeading.
            int index = 0;
            return this.ShouldSerializeTextField(index);
        }

        #endregion //ShouldSerializeTextHeading

        #region ShouldSerializeImage

        /// <summary>
        /// Determines if the property value should be serialized at design-time.
        /// </summary>
        /// <returns>True if the property value has been changed and should be serialized in code.</returns>
        protected bool ShouldSerializeImage()
        {
            int index = 0;
            return this.ShouldSerializeImageField(index);
        }

        #endregion //ShouldSerializeImage

        #endregion //Property Serialization methods

        #region Reset methods

        #region ResetTextHeading

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetTextHeading()
        {
            // The index must match TextHeading.
            int index = 0;
            this.ResetTextField(index);
        }

        #endregion //ResetTextHeading

        #region ResetImage

        /// <summary>
        /// Resets the property value to its default.
        /// </summary>
        protected void ResetImage()
        {
            // This resets the image to the 230 alpha and Fill defaults set in CreateImageField.
            int index = 0;
            this.ResetImageField(index);
        }

        #endregion //ResetImage

        #endregion //Reset methods

        #region IMultiResolutionTileImageSetOwner Members

        UltraLiveTileView IMultiResolutionTileImageSetOwner.Control
        {
            get { return this.Control; }
        }

        /// <summary>
        /// The name is not used, because there is a single image field.
        /// </summary>
        MultiResolutionTileImageSet IMultiResolutionTileImageSetOwner.GetImageSet(string name)
        {
            return this.Image;
        }

        /// <summary>
        /// This copies into the existing Image field with this content as owner, rather than
        /// swapping the field.
        /// </summary>
        void IMultiResolutionTileImageSetOwner.SetImageSet(string name, MultiResolutionTileImageSet value)
        {
            this.Image.InitializeFrom(value, this);
        }

        #endregion // IMultiResolutionTileImageSetOwner Members
    }

    #endregion //TileLargeImageAndText
}
