/*
 * Holds the logo shown on a live tile: an optional image and a short text, both created or cached
 * on demand. Changing the text drops the cached text element so the next read rebuilds it. Change
 * notices from the image pass through OnSubObjectPropChanged into RaisePropChange, which tags them
 * with the Image id and forwards them to the owning tile. As the image's resolver, it takes image
 * size, transparent colour and scaling from the tile's control, or uses fixed defaults when there
 * is no tile or control. Serialization writes only the image and the short name, and only when
 * they hold values.
 */
using System;
using System.Drawing;
using System.Text;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Resources = Infragistics.Shared.SR;
using System.Runtime.Serialization;
using System.ComponentModel;
using Infragistics.Win.UltraWinLiveTileView.Internal;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Provides information a logo that is associated with a <see cref="UltraLiveTileView.Tiles"/> item.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class LiveTileLogo : SubObjectBase, 
        ISerializable, IAppearanceSetOwner, IPropChangeNotify, IImageResolver
    {
        #region Member Varaibles

        /// <summary>
        /// Null means unset; the ShortName getter turns null into an empty string.
        /// </summary>
        private string shortName;
        /// <summary>
        /// Stays null until Image is first read, so the serialize and reset checks skip a logo
        /// whose image was never touched.
        /// </summary>
        private TileImage image;
        private LiveTile tile;
        /// <summary>
        /// Cached display element for ShortName; the ShortName setter clears it so it is rebuilt
        /// with the new text.
        /// </summary>
        private LiveTileContentTextElement textElement;

        #endregion // Member Varaibles

        #region Constructor
        internal LiveTileLogo(LiveTile tile)
        {
            this.Initialize(tile);
        }

        /// <summary>
        /// The tile supplies the control, the appearances and the forwarding of change notices;
        /// with a null tile those members return null or defaults.
        /// </summary>
        internal void Initialize(LiveTile tile)
        {
            this.tile = tile;
        }
        #endregion // Constructor

        #region Object Model

        #region Public Members

        #region TextSize
        /// <summary>
        /// Returns the size of the text used in the logot.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The logo always uses <see cref="TileTemplateTextSize.Small"/>.
        /// </para>
        /// </remarks>
        public TileTemplateTextSize TextSize
        {
            // Fixed value that matches the Small size used when TextElement builds its text data.
            get { return TileTemplateTextSize.Small; }
        }

        #endregion // TextSize

        #region Image

        /// <summary>
        /// Returns or sets the image to display in the logo.
        /// </summary>
        /// <seealso cref="LiveTile.Logo"/>
        [LocalizedDescription("LD_LiveTileLogo_Image")]
        [LocalizedCategory("LC_Misc")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TileImage Image
        {
            get
            {
                // The logo passes itself to the new image, so image changes and image resolving
                // come back to this object.
                if (this.image == null)
                    this.image = new TileImage(this);

                return this.image;
            }
        }

        private void OnImageChanged(object sender, PropertyChangedEventArgs args)
        {
            this.OnSubObjectPropChanged(args.ChangeInfo);
        }

        /// <summary>
        /// Returns true if the image should be persisted.
        /// </summary>
        /// <returns>True if the image should be persisted, false otherwise.</returns>
        protected internal bool ShouldSerializeImage()
        {
            // False while the image was never created, even though reading Image would create one.
            return this.image != null && this.image.ShouldSerialize();
        }

        /// <summary>
        /// Resets the image to an empty value.
        /// </summary>
        public void ResetImage()
        {
            // Resets the existing instance in place and does not create one if none exists.
            if (this.image != null)
                this.image.Reset();
        }

        #endregion // Image

        #region ShortName

        /// <summary>
        /// Returns or sets the text to display in the logo.
        /// </summary>
        /// <seealso cref="LiveTile.Logo"/>
        [LocalizedDescription("LD_LiveTileLogo_ShortName")]
        [LocalizedCategory("LC_Misc")]
        public string ShortName
        {
            get 
            {
                if (this.shortName != null)
                    return this.shortName;

                return String.Empty;
            } 
            set 
            {
                // Assigning the current value does nothing and raises no notice, for example
                // setting null while the name is already null.
                if (value != this.shortName)
                {
                    // Cleared before the notice is raised, so any handler that reads TextElement
                    // gets an element built from the new text.
                    this.textElement = null;
                    this.shortName = value;
                    this.NotifyPropChange(PropertyIds.ShortName);
                }
            }
        }

        /// <summary>
        /// Returns true if the logo text should be persisted.
        /// </summary>
        /// <returns>True if the logo text should be persisted, false otherwise.</returns>
        protected internal bool ShouldSerializeShortName()
        {
            // An empty string counts as unset, so ShortName = "" is not persisted and ToString
            // treats it as having no name.
            return !string.IsNullOrEmpty(this.shortName);
        }

        /// <summary>
        /// Resets the logo text to an empty value.
        /// </summary>
        public void ResetShortName()
        {
            // Goes through the setter, so the cached element is dropped and a notice is raised if
            // a name was set.
            this.ShortName = null;
        }

        #endregion // ShortName

        #endregion Public Methods

        #region Internal Methods

        internal LiveTileContentTextElement TextElement
        {
            get
            {
                if (this.textElement == null)
                {
                    // Single line, small, not bold, with an empty default; no notifier is
                    // attached, so later Text changes on this data raise no notice.
                    LiveTileTemplateText data = new LiveTileTemplateText(String.Empty, TileTemplateTextSize.Small, false, 1);
                    data.Text = this.ShortName;

                    this.textElement = new LiveTileContentTextElement(data);
                    // Marks the element as logo text rather than ordinary tile content.
                    this.textElement.IsLogo = true;
                }

                return this.textElement;
            }
        }

        #region Tile
        internal LiveTile Tile { get { return this.tile; } } 
        #endregion // Tile

        #endregion // Internal Members

        #endregion // Object Model

        #region Base Class Overrides

        #region GenericPropertyCategoryDescriptor Members

        #region ShouldSerialize

        internal bool ShouldSerialize()
        {
            // True if either the image or the name holds a value.
            return this.ShouldSerializeImage() ||
                this.ShouldSerializeShortName();
        }
        #endregion // ShouldSerialize

        #region Reset
        internal void Reset()
        {
            this.ResetImage();
            this.ResetShortName();
        }
        #endregion // Reset

        #endregion // GenericPropertyCategoryDescriptor Members

        #region IPropChangeNotify Members

        #region OnObjectPropChanged (override)
        /// <summary>
        /// Called when a sub object has changed.
        /// </summary>
        protected override void OnObjectPropChanged(PropChangeInfo propChange)
        {
            this.OnSubObjectPropChanged(propChange);
        } 
        #endregion // OnObjectPropChanged

        #region OnSubObjectPropChanged (override)
        /// <summary>
        /// Called when a sub object has changed.
        /// </summary>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            ((IPropChangeNotify)this).RaisePropChange(propChange);
        }
        #endregion // OnSubObjectPropChanged

        #endregion // IPropChangeNotify Members

        #region ToString
        /// <summary>
        /// Returns a string representation of the current state.
        /// </summary>
        /// <returns>A string representation of the current state.</returns> 
        public override string ToString()
        {
            // The name takes priority. With ShortName "AB" the result is 'AB'. With no name but an
            // image set, it is the localized image label in parentheses. With neither, it is the
            // localized none label.
            if (this.ShouldSerializeShortName() == false)
            {
                if (this.ShouldSerializeImage() == false)
                    return string.Format("({0})", Resources.GetString("LT_None"));

                return string.Format("({0})", Resources.GetString("LT_Image"));
            }
            return string.Format("'{0}'", ShortName);
        }
        #endregion // ToString
   
        #region ISerializable Members

        #region Constructor

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected LiveTileLogo(SerializationInfo info, StreamingContext context)
        {
            // Entries that are absent leave their fields null, which the ShortName getter and the
            // lazy Image getter already handle.
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "Image":
                        // The image is read without an owner and is re-attached to this logo, as
                        // in MultiResolutionTileImageSet.
                        this.image = Utils.DeserializeProperty(entry, typeof(TileImage), null) as TileImage;
                        this.image.Initialize(this);
                        break;
                    case "ShortName":
                        // The name is assigned to the field directly, so no notice is raised and
                        // no cached element exists yet.
                        this.shortName = Utils.DeserializeProperty(entry, typeof(string), null) as string;
                        break;
                }
            }
        }

        #endregion //Constructor

        #region GetObjectData
        /// <summary>
        /// Populates the <see cref="SerializationInfo"/> with the data needed to serialize the object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only set values are written, which fits the reader above, where a missing entry
            // leaves the field null.
            if (this.ShouldSerializeImage())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Image", this.image);

            if (this.ShouldSerializeShortName())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "ShortName", this.shortName);
            
        }

        /// <summary>
        /// The explicit interface member calls the virtual method so that derived classes can add
        /// their own entries.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }
        #endregion // GetObjectData
	
        #endregion // ISerializable Members

        #endregion // Base Class Overrides

        #region IPropChangeNotify Members

        void IPropChangeNotify.RaisePropChange(PropChangeInfo pci)
        {
            // The id stays None unless the change came from this logo's own image.
            PropertyIds propId = PropertyIds.None;
            object source = pci.Source;

            if (source == this.image)
                propId = PropertyIds.Image;
 
            // A change from a sub object is checked with its id and wrapped in a new notice with
            // this logo as the source and the original notice nested inside. A notice this logo
            // raised itself is passed on as it is.
            if (pci.Source != this)
            {
                TileViewUtilities.VerifyPropChange(this, propId, pci);

                pci = new PropChangeInfo(this, propId, pci);
            }

            // The notice is forwarded only when the tile implements IPropChangeNotify; otherwise
            // it goes no further.
            IPropChangeNotify notify = this.tile as IPropChangeNotify;
            if (notify != null)
                notify.RaisePropChange(pci);
        }

        #endregion // IPropChangeNotify Members

        #region IAppearanceSetOwner Members

        UltraLiveTileView IAppearanceSetOwner.Control
        {
            // Null when the logo has no tile.
            get { return this.tile == null ? null : this.tile.Control; }
        }

        AppearancesCollection IAppearanceSetOwner.Appearances
        {
            get
            {
                IAppearanceSetOwner owner = this.tile;
                // Appearances come from the tile, so the logo has no collection of its own.
                return owner == null ? null : owner.Appearances; 
            }
        }

        #endregion IAppearanceSetOwner Members

        #region IImageResolver Members

        UltraLiveTileView IImageResolver.Control
        {
            get { return this.tile == null ? null : this.tile.Control; }
        }

        Image IImageResolver.ResolveImage(TileImage image, bool highContrast)
        {
            // Always returns null, so the logo's image is not filled in from any other image.
            return null;
        }

        Size IImageResolver.GetImageSize(ResolutionScale resolutionScale, TileImageSize templateImageSize)
        {
            UltraLiveTileView control = this.tile == null ? null : this.tile.Control;
            if (control == null)
                return Size.Empty;

            // The size comes from the control's metrics for the given scale, and templateImageSize
            // is not used. With no tile or control the size is empty.
            return control.Metrics[resolutionScale].LogoImageAreaSize;
        }

        Color IImageResolver.GetTransparentColor(TileImage image, bool highContrast)
        {
            UltraLiveTileView control = this.tile == null ? null : this.tile.Control;
            // Uses the control's transparent colour whatever the highContrast flag is, and
            // Color.Transparent when there is no control.
            return control == null ? Color.Transparent : control.ImageTransparentColor;
        }

        ImageScaling IImageResolver.GetImageScaling(TileImage image)
        {
            // The order is the scaling set on this logo's image (not the image passed in), then
            // the control's setting, then FillWhenLarger when there is no control.
            ImageScaling? scaling = this.image == null ? (ImageScaling?)null : this.image.GetImageScaling(false);
            if (scaling != null)
                return scaling.Value;

            UltraLiveTileView control = this.tile == null ? null : this.tile.Control;
            if (control == null)
                return ImageScaling.FillWhenLarger;

            return control.ImageScaling;
        }
        #endregion IImageResolver
    }
}
