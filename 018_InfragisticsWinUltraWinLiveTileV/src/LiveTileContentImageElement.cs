/*
 * Describes an image content element on a live tile and turns it into a drawable element. The
 * element lazily owns a MultiResolutionTileImageSet, which picks a TileImage for the control's
 * current resolution scale. GetUIElement turns that image into a TileImageUIElement placed inside
 * its parent. Changes raised by the image set come in through IPropChangeNotify, are republished
 * by VerifyPropChange as Image property changes, and serialization, cloning and reset all go
 * through the image set's ShouldSerialize, InitializeFrom and Reset. The disposeImage flag decides
 * whether this element disposes the set it holds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Infragistics.Win.UltraWinLiveTileView
{
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win.UltraWinLiveTileView.UIElements;
    using Infragistics.Win.UltraWinLiveTileView.Designer;
    using UltraLiveTileViewLocalizedDescriptionAttribute = Infragistics.Shared.LocalizedDescriptionAttribute;
    using UltraLiveTileViewLocalizedCategoryAttribute = Infragistics.Shared.LocalizedCategoryAttribute;
    using SR = Infragistics.Win.UltraWinLiveTileView.Shared.UltraLiveTileViewResources;
    using Infragistics.Win.UltraWinLiveTileView.Internal;

    /// <summary>
    /// LiveTileContentElement subclass that displays a bitmap image.
    /// </summary>
    [Serializable]
    [TypeConverter( typeof( LiveTileContentImageElement.LiveTileContentImageElementTypeConverter ) )]
    public class LiveTileContentImageElement : LiveTileContentElementBase, IImageSizeProvider, IAppearanceSetOwner,
        IPropChangeNotify, ISupportShouldSerializeHelper, IMultiResolutionTileImageSetOwner
    {
        #region Constructors

        /// <summary>
        /// Unlike the public parameterless constructor, this one passes the owning content to
        /// Initialize straight away, so the element starts out attached to that owner.
        /// </summary>
        internal LiveTileContentImageElement( ITileContent owner )
            : base()
        {
            this.Initialize( owner );
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveTileContentImageElement"/> class.
        /// </summary>
        public LiveTileContentImageElement()
            : base()
        {
        }

        #region Base class override

    #region ValidateTypeConverterHelper

        /// <summary>
        /// Type converter for <see cref="LiveTileContentImageElement"/>.
        /// </summary>
        public sealed class LiveTileContentImageElementTypeConverter : InstanceDescriptorExpandableTypeConverterBase<LiveTileContentImageElement>
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="LiveTileContentImageElementTypeConverter"/> class.
            /// </summary>
            public LiveTileContentImageElementTypeConverter()
            {
            }
        }
    #endregion //ValidateTypeConverterHelper

        #endregion //Base class override

        #endregion //Constructors

        #region Properties

        #region Public Properties

        #region Image

        /// <summary>
        /// Returns or sets the image displayed by this content element.
        /// </summary>
        /// <remarks>
        /// <p class="body">Displays the image in the element. For elements in a live tile template, this value can be overridden at runtime by calling UltraLiveTileView.UpdateCurrentContent and passing a value in the replacementStrings parameter that matches the Key property of the associated element.</p>
        /// </remarks>
        /// <seealso cref="ShouldSerializeImage()"/>
        /// <seealso cref="ResetImage()"/>
        /// <seealso cref="LiveTileContentElementBase.Key"/>
        /// <seealso cref="UltraLiveTileView.UpdateCurrentContent"/>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [UltraLiveTileViewLocalizedDescription( "LD_LiveTileContentImageElement_Image" )]
        [UltraLiveTileViewLocalizedCategory( "LC_Misc" )]
        public MultiResolutionTileImageSet Image
        {
            // The getter never returns null: the first read creates an empty set owned by this
            // element, so callers can index it without checking.
            get
            {
                if ( this.image == null )
                    this.image = new MultiResolutionTileImageSet( this ); 

                return this.image;
            }

            // Any set already held is disposed before the new value replaces it, so the old
            // instance must not be used after assignment.
            internal set
            {
                if ( null != this.image )
                    this.image.Dispose();

                this.image = value;

                // if the image is null recreate it if necessary in the getter
                this.disposeImage = this.image == null;
            }
        }

        /// <summary>
        /// Indicates if the value of this property has been changed from its default value and therefore needs to be serialized.
        /// </summary>
        /// <seealso cref="Image"/>
        /// <seealso cref="ResetImage()"/>
        protected bool ShouldSerializeImage()
        {
            // Returns false while the lazy getter has never run, and also when the set reports
            // nothing worth writing.
            return this.image != null && this.image.ShouldSerialize();
        }

        /// <summary>
        /// Resets the value of Image to its default state.
        /// </summary>
        /// <seealso cref="Image"/>
        /// <seealso cref="ShouldSerializeImage()"/>
        public void ResetImage()
        {
            // Does nothing if no set was ever created, so resetting never creates one.
            if ( this.image != null )
                this.image.Reset();
        }

        #endregion //Image

        #endregion //PublicProperties

        #region Internal Properties

        /// <summary>
        /// Returns the default size of the element.
        /// </summary>
        protected override Size DefaultSize
        {
            // With metrics present, the size depends on the image itself, so this can differ
            // between resolution scales.
            get
            {
                // Return a default size when there are no metrics to avoid creating a metrics object 
                // as this is a generally heavy process.
                UltraLiveTileViewMetrics metrics = this.Metrics;
                if ( metrics == null )
                    return defaultSize;

                ResolutionScale resolutionScale = metrics.Control.ResolutionScale;
                MultiResolutionTileImageSet imageSet = this.Image;
                TileImageSize imageSize = imageSet == null ? TileImageSize.Small : imageSet.TemplateImageSize;
                
                return this.GetDefaultSize( metrics, resolutionScale, imageSet, imageSize );
            }
        }

        /// <summary>
        /// The scale-specific image is tried first, and the AllResolutions image is used when the
        /// set says it should be serialized. With TileImageSize.Default and a loaded image, the
        /// image's own pixel size is used. Otherwise metrics.GetImageSize chooses the size, with
        /// the image's size passed in when there is one.
        /// </summary>
        internal Size GetDefaultSize( UltraLiveTileViewMetrics metrics, ResolutionScale resolutionScale, MultiResolutionTileImageSet imageSet, TileImageSize imageSize )
        {
            TileImage tileImage = imageSet == null ? null : imageSet[resolutionScale, false];
            if ( tileImage == null )
                tileImage = imageSet.ShouldSerializeAllResolutions() ? imageSet.AllResolutions : null;

            Image image         = tileImage == null ? null : tileImage.ImageResolved;
            Size? imageSize1x   = image == null ? (Size?)null : image.Size;
            Size size           = imageSize == TileImageSize.Default && imageSize1x.HasValue ? imageSize1x.Value : metrics.GetImageSize( resolutionScale, imageSize, imageSize1x );

            TileBase tile = this.Tile;
            // Each side is checked on its own. On a tile 150 wide, a computed width of 200 becomes
            // 150 / 2 = 75, while a width of 120 stays at 120.
            if ( tile != null )
            {
                Size tileSize = metrics.Internal.GetActualTileSize( tile ); 

                // Limit size at half the tile size.
                if ( size.Width > tileSize.Width )
                    size.Width = tileSize.Width / 2;
                if ( size.Height > tileSize.Height )
                    size.Height = tileSize.Height / 2;
            }
            
            return size;
        }

        /// <summary>
        /// Stored here only and handed to each UI element built by GetUIElement.
        /// </summary>
        internal Border3DSide BorderSides
        {
            get { return this.borderSides;  }
            set { this.borderSides = value; }
        }

        /// <summary>
        /// Like BorderSides, this is copied to the UI element on every GetUIElement call.
        /// </summary>
        internal bool ClipToLogoArea
        {
            get { return this.clipToLogoArea; }
            set { this.clipToLogoArea = value; }
        }

        #endregion //Internal Properties

        #endregion //Properties

        #region Base Class Overrides

        #region GetUIElement

        /// <summary>
        /// Reuses a TileImageUIElement from the recycled collection when one is there, and builds a
        /// new one otherwise. The reused element is refreshed from the resolved image, scaling,
        /// transparent color and alpha. Without a control the 100% scale is used to choose the
        /// image.
        /// </summary>
        internal override UIElement GetUIElement( UIElement parent, UIElementsCollection recycled )
        {
            TileImageUIElement imageElement =
                UIElementBase.Recycle( recycled, typeof( TileImageUIElement ), null ) as TileImageUIElement;

            UltraLiveTileView components     = this.Control;
            ResolutionScale resolutionScale  = components == null ? ResolutionScale.Scale100pct : components.ResolutionScale;
            TileImage  tileImage             = this.Image[resolutionScale];
            short alpha                      = this.Image.Alpha;

            if ( imageElement == null )
            {
                imageElement = new TileImageUIElement( parent, tileImage, alpha );
            }
            else
            {
                imageElement.Initialize( tileImage.ImageResolved, tileImage.Scaling, tileImage.TransparentColorResolved, alpha );
            }

            // These are set on new and recycled elements alike, so a recycled element never keeps
            // another element's borders or clipping.
            imageElement.SetBorderSides( this.BorderSides );
            imageElement.SetClipToLogoArea( this.ClipToLogoArea );

            // The element bounds are scaled and then moved by the parent's location. For example,
            // scaled bounds at (10, 10) inside a parent at (50, 20) end up at (60, 30).
            Rectangle rect = this.ScaleBounds( this.Bounds, BoundsSpecified.All );
            rect.Offset( parent.Rect.Location );

            imageElement.Rect = rect;

            return imageElement;
        }

        #endregion //GetUIElement

        #region GetObjectData

        /// <summary>
        /// Used to serialize a LiveTileContentImageElement.
        /// </summary>
        /// <param name="info">The SerializationInfo.</param>
        /// <param name="context">The Context.</param>
        protected override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            // The "Image" entry is written only when the set has something to keep. The
            // deserialization constructor reads back this same key.
            base.GetObjectData( info, context );

            if (this.ShouldSerializeImage())
                Utils.SerializeProperty( info, "Image", this.image );
        }
        #endregion //GetObjectData

        #endregion //Base Class Overrides

        #region LiveTileContentElementBase overrides

        #region ShouldSerializeHelper

        /// <summary>
        /// True when the base class has anything to serialize or the image set does.
        /// </summary>
        internal override bool ShouldSerializeHelper( bool typeConverter = false )
        {
            bool ret = false;

            return ret || base.ShouldSerializeHelper( typeConverter )
                       || this.ShouldSerializeImage();
        }

        #endregion //ShouldSerializeHelper
        
        #region Reset

        /// <summary>
        /// Resets the state of the object.
        /// </summary>
        protected override void Reset()
        {            
            // The base state is reset first, and then the image set is reset in place rather than
            // replaced.
            base.Reset();

            this.ResetImage();
        }
        #endregion //Reset

        #region VerifyPropChange

        /// <summary>
        /// Verify the prop change
        /// </summary>
        /// <param name="pci"></param>
        /// <returns></returns>
        /// <remarks>
        /// <p class="body">Override of the <see cref="Infragistics.Shared.PropChangeNotifier.VerifyPropChange"/> method. Performs property change verification specific to this instance.</p>
        /// </remarks>
        protected override void VerifyPropChange(ref Infragistics.Shared.PropChangeInfo pci)
        {
            // Changes whose source is this element are passed on unchanged. Changes from the owned
            // image set are wrapped in a new PropChangeInfo that names this element and
            // PropertyIds.Image and chains the original, so listeners see an Image change on the
            // element.
            object source = pci == null ? null : pci.Source;

            // If its from me thats ok, just publish it as is
            if (source == this)
                return;

            if (source == this.image)
                pci = new PropChangeInfo( this, PropertyIds.Image, pci );

            base.VerifyPropChange(ref pci);
        }

        #endregion //VerifyPropChange

        #endregion //LiveTileContentElementBase overrides

        #region Base Class Overrides

        #region Initialize

        /// <summary>
        /// The current set is released through DisposeImage and cleared. A fresh set owned by this
        /// element is then created only when the source's image would serialize, so an empty source
        /// image leaves this element to build one lazily later.
        /// </summary>
        internal void InitializeFrom( LiveTileContentImageElement element )
        {
            base.InitializeFrom( element );

            this.DisposeImage();
            this.image = null;

            if (element.ShouldSerializeImage())
            {
                this.image = new MultiResolutionTileImageSet( this );
                this.image.InitializeFrom( element.image, this );
            }
        }

        #endregion //Initialize

        #region CloneHelper

        /// <summary>
        /// Creates a copy of this element.
        /// </summary>
        protected override LiveTileContentElementBase CloneHelper()
        {
            // The parameterless constructor is used, so the clone gets no owner here. All state
            // comes from InitializeFrom.
            LiveTileContentImageElement clone = new LiveTileContentImageElement();
            clone.InitializeFrom( this );

            return clone;
        }
        #endregion CloneHelper

        #region Deseriazation Constructor

        /// <summary>
        /// Initializes a new <see cref="LiveTileContentImageElement"/> from it's serialized state.
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Streaming context indicating how and where the appearance data is being transferred.</param>
        protected LiveTileContentImageElement( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
            : base( info, context )
        {
            // The entries are walked by name, and only "Image" is handled here; the base
            // constructor has already consumed its own entries.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            foreach ( SerializationEntry entry in info )
            {
                string name = entry.Name;
                switch ( name )
                {
                    case "Image":
                        this.image = Utils.DeserializeProperty( entry, typeof( MultiResolutionTileImageSet ), null ) as MultiResolutionTileImageSet;
                        // The deserialized set is handed to its Initialize with this element, as
                        // the lazy getter does through the constructor, so it reports to this
                        // element.
                        this.image.Initialize( this );
                        break;
                }
            }
        }
        #endregion //Deseriazation Constructor

        #region OnDispose

        /// <summary>
        /// Releases the image when the element is disposed.
        /// </summary>
        protected override void OnDispose()
        {
            // The base cleanup runs first, and then the image set is released according to the
            // disposeImage flag.
            base.OnDispose();

            this.DisposeImage();
        }

        #endregion //OnDispose

        #endregion //Base Class Overrides

        #region Methods

        /// <summary>
        /// Disposes only when disposeImage is true. That is the field's starting value, and the
        /// internal Image setter turns it off whenever a non-null set is assigned, so a set
        /// supplied that way is not disposed here.
        /// </summary>
        private void DisposeImage()
        {
            if ( this.disposeImage &&
                this.image != null )
            {
                this.image.Dispose();
                this.image = null;
            }
        }

        #endregion //Methods

        #region IPropChangeNotify Members

        /// <summary>
        /// This is how the owned image set reports its changes. They reach OnObjectPropChanged, and
        /// VerifyPropChange relabels them as Image changes.
        /// </summary>
        void IPropChangeNotify.RaisePropChange(PropChangeInfo pci)
        {
            this.OnObjectPropChanged(pci);
        }

        #endregion

        #region IAppearanceSetOwner Members

        /// <summary>
        /// The control is found through the owner of the LiveTileContentElementsCollection that
        /// holds this element. It is null when the element is in no such collection or the
        /// collection has no owner.
        /// </summary>
        UltraLiveTileView IAppearanceSetOwner.Control 
        {
            get
            {
                LiveTileContentElementsCollection collection = this.Collection as LiveTileContentElementsCollection;
                IAppearanceSetOwner owner = collection == null ? null : collection.Owner;

                return owner == null ? null : owner.Control;
            }
        }

        /// <summary>
        /// Resolves through the same collection owner as Control, with the same null cases.
        /// </summary>
        AppearancesCollection IAppearanceSetOwner.Appearances 
        {
            get
            {
                LiveTileContentElementsCollection collection = this.Collection as LiveTileContentElementsCollection;
                IAppearanceSetOwner owner = collection == null ? null : collection.Owner;

                return owner == null ? null : owner.Appearances;
            }
        }

        #endregion //IAppearanceSetOwner Members

        #region IImageSizeProvider Members

        /// <summary>
        /// The element's Size is treated as the 1x size and scaled to the requested resolution,
        /// using the metrics for the content's design resolution (100% when there is no content).
        /// Without a control the unscaled Size is returned.
        /// </summary>
        Size IImageSizeProvider.GetImageSize( ResolutionScale resolutionScale, TileImageSize imageSize )
        {
            UltraLiveTileView components     = this.Control;
            ICustomTileContent content       = this.Content;
            ResolutionScale contentRScale    = content == null ? ResolutionScale.Scale100pct : content.DesignMetrics.ResolutionScale;
            ResolutionIndependentMetrics iMetrics = components == null ? null : components.Metrics[contentRScale];
            Size size1x                      = this.Size;

            if ( iMetrics == null )
                return size1x;

            int width   = iMetrics.ScaleInteger( size1x.Width, resolutionScale ); 
            int height  = iMetrics.ScaleInteger( size1x.Height, resolutionScale );

            return new Size( width, height );
        }

        #endregion //IImageSizeProvider Members

        #region ISupportShouldSerializeHelper Members

        bool ISupportShouldSerializeHelper.ShouldSerializeHelper( bool typeConverter )
        {
            return this.ShouldSerializeHelper( typeConverter );
        }

        #endregion //ISupportShouldSerializeHelper Members

        #region IMultiResolutionTileImageSetOwner Members

        UltraLiveTileView IMultiResolutionTileImageSetOwner.Control
        {
            get { return this.Control; }
        }

        /// <summary>
        /// The name is ignored because this element owns a single set.
        /// </summary>
        MultiResolutionTileImageSet IMultiResolutionTileImageSetOwner.GetImageSet( string name )
        {
            return this.Image;
        }

        void IMultiResolutionTileImageSetOwner.SetImageSet( string name, MultiResolutionTileImageSet value )
        {
            // The incoming set is copied into the existing instance rather than replacing it. The
            // element keeps the same set object, and the disposeImage flag is unchanged.
            this.Image.InitializeFrom( value, this );
        }

        #endregion //IMultiResolutionTileImageSetOwner Members

        #region Data

        #region Private Members
        /// <summary>
        /// This field stays null until the Image getter, deserialization or InitializeFrom fills
        /// it.
        /// </summary>
        private MultiResolutionTileImageSet image;
        private Border3DSide borderSides;
        private bool clipToLogoArea;
        /// <summary>
        /// Starts as true, so sets created lazily by this element are disposed with it.
        /// </summary>
        private bool disposeImage = true;

        /// <summary>
        /// This 80 x 80 size is used when no metrics are available.
        /// </summary>
        private static readonly Size defaultSize = new Size( 80, 80 );
        #endregion //Private Members

        #endregion //Data
    }
}
