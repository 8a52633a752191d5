/*
 * Backs the content of a static tile: it holds optional text, a lazily created image set and a
 * link to its owner, and turns them into laid-out text and image elements. Layout comes from the
 * owning control's metrics at a given resolution scale, and the same image rectangle also serves
 * as the requested image size. Property changes from the view or its image set are passed up to
 * the owner, wrapped with this view as the source. Serialization writes and reads only values that
 * differ from their defaults. Initialize must supply an owner first; until then the text falls
 * back to an empty string, no elements are produced and change notifications are dropped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization;
using Infragistics.Win.UltraWinLiveTileView.Designer;
using Infragistics.Win.UltraWinLiveTileView.Internal;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Represents the view of a <see cref="StaticTile"/>
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Serializable]
    public class StaticTileView : KeyedObjectBase, IImageSizeProvider, IAppearanceSetOwner, IPropChangeNotify, ISerializable, ITileContent,
                                  Designer.ISupportShouldSerializeHelper,
                                  IMultiResolutionTileImageSetOwner
    {
        /// <summary>
        /// Explicit text; null or empty means the Text getter falls back to the tile's key.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string")]
        private string text;
        /// <summary>
        /// Stays null until the Image getter or deserialization creates it, so serialization checks
        /// can skip it without allocating.
        /// </summary>
        private MultiResolutionTileImageSet image;
        /// <summary>
        /// Set only through Initialize and not restored by deserialization, so a deserialized view
        /// needs Initialize again before layout or notifications work.
        /// </summary>
        private ITileViewOwner owner;

        /// <summary>
        /// Creates an instance of the <see cref="StaticTileView"/>
        /// </summary>
        public StaticTileView()
        {
        }

        internal void Initialize(ITileViewOwner owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// The text shown on the tile.
        /// </summary>
        [LocalizedDescription("LD_StaticTileView_Text")]
        [LocalizedCategory("LC_Misc")]
        public string Text
        {
            get
            {
                // Explicit text wins; otherwise the owning tile's Key is shown, and with no owner
                // or tile the result is an empty string. Setting "" therefore reads back as the
                // key.
                if (!string.IsNullOrEmpty(this.text))
                    return this.text;

                TileBase tile = this.owner != null ? this.owner.Tile : null;
                return tile != null ? tile.Key : string.Empty;
            }
            set
            {
                // Assigning the same value again raises no change notification.
                if (value != this.text)
                {
                    this.text = value;
                    this.NotifyPropChange(PropertyIds.Text);
                }
            }
        }

        protected bool ShouldSerializeText()
        {
            // Only explicit non-empty text is persisted, so the fallback key is never written out.
            return !string.IsNullOrEmpty(this.text);
        }

        protected void ResetText()
        {
            // Clears without a notification, unlike the Text setter.
            this.text = null;
        }

        /// <summary>
        /// Custom image shown on the tile.
        /// </summary>
        [LocalizedDescription("LD_StaticTileView_Image")]
        [LocalizedCategory("LC_Misc")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MultiResolutionTileImageSet Image
        {
            get
            {
                // The new set is given this view as its owner so its changes route back through
                // RaisePropChange.
                if (this.image == null)
                    this.image = new MultiResolutionTileImageSet(this);

                return this.image;
            }
        }

        protected bool ShouldSerializeImage()
        {
            // Reads the field rather than the property so checking does not create an empty set.
            return this.image != null && this.image.ShouldSerialize();
        }

        public void ResetImage()
        {
            // Resets the existing set's content instead of discarding the instance.
            if (this.image != null)
                this.image.Reset();
        }

        internal void GetTextAndImageBounds(ResolutionScale resolutionScale, out Rectangle textArea, out Rectangle imageArea)
        {
            textArea = Rectangle.Empty;
            imageArea = Rectangle.Empty;

            // With no owner or a control of another type, both rectangles stay empty.
            if (this.owner?.Tile.Control is not UltraLiveTileView tileView)
                return;

            var metrics = tileView.Metrics[resolutionScale];

            // The medium tile width is used for both dimensions, treating the tile as a square.
            var size = metrics.TileSizeMedium.Width;
            var padding = metrics.PaddingLarge;
            var smallPadding = metrics.PaddingSmall;

            var fontServer = tileView.Metrics.Internal.FontServer;
            var small = fontServer[resolutionScale, TileTemplateTextSize.Small];
            var height = tileView.Metrics.Internal.GetStaticTileTextAreaHeight(small);

            // Example with size 150, padding 8, smallPadding 4 and height 40: text is X 8, width
            // 134, height 40, Y 150 - 44 = 106.
            textArea.X = padding;
            textArea.Width = size - padding * 2;
            textArea.Height = height;
            textArea.Y = size - (smallPadding + height);

            // Same example: image is X 8, width 134, Y 8, height 150 - 40 - 8 - 8 = 94, ending at
            // 102 and leaving a 4 pixel gap above the text.
            imageArea.X = padding;
            imageArea.Width = size - padding * 2;
            imageArea.Height = size - textArea.Height - smallPadding * 2 - padding;
            imageArea.Y = padding;

            // On very small tiles the subtractions can go negative, so widths and heights are
            // clamped to zero.
            textArea.Width = Math.Max(textArea.Width, 0);
            textArea.Height = Math.Max(textArea.Height, 0);
            imageArea.Width = Math.Max(imageArea.Width, 0);
            imageArea.Height = Math.Max(imageArea.Height, 0);
        }

        protected override void OnObjectPropChanged(PropChangeInfo propChange)
        {
            // The view's own changes take the same path as sub-object changes, ending in
            // RaisePropChange.
            this.OnSubObjectPropChanged(propChange);
        }

        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            ((IPropChangeNotify)this).RaisePropChange(propChange);
        }

        protected internal virtual bool ShouldSerialize()
        {
            return this.ShouldSerializeHelper();
        }

        internal virtual bool ShouldSerializeHelper(bool typeConverter = false)
        {
            bool forceSerialization = false;

            // True if any of tag, text or image holds a non-default value.
            return  forceSerialization ||
                    this.ShouldSerializeTag() ||
                    this.ShouldSerializeText() ||
                    this.ShouldSerializeImage();
        }

        protected internal virtual void Reset()
        {
            // Resets tag, image and text without raising change notifications for them.
            this.ResetTag();
            this.ResetImage();
            this.ResetText();
        }

        #region Deserialization Constructor

        // We use this custom constructor instead of OnDeserialization method of the
        // IDeserializationCallback interface because it will fire at an earlier stage
        // than OnDeserialization and it allows our code to run before Infragistics 
        // OnDeserialization code which normally fixes any incorrectly deserialized references,
        // etc.
        //
        protected StaticTileView(SerializationInfo info, StreamingContext context)
        {
            // Entries are matched by name; unknown names are skipped.
            SerializationInfoEnumerator infoEnum = info.GetEnumerator();

            while (infoEnum.MoveNext())
            {
                SerializationEntry entry = infoEnum.Current;

                switch (entry.Name)
                {
                    case "Text":
                        // The current field value is passed as the fallback for the deserialized
                        // text.
                        this.text = Utils.DeserializeProperty(entry, typeof(string), this.text) as string;
                        break;
                    case "Image":
                        this.image = Utils.DeserializeProperty(entry, typeof(MultiResolutionTileImageSet), null) as MultiResolutionTileImageSet;
                        // Binds the deserialized image set to this view as its owner.
                        this.image.Initialize(this);
                        break;
                    case "Tag":
                        this.DeserializeTag(entry);
                        break;
                }
            }
        }

        #endregion //Deserialization Constructor

        #region Serialization/Deserialization Code

        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Each value is written under the same name the deserialization constructor reads, and
            // only when it differs from its default.
            if (this.ShouldSerializeText())
                Utils.SerializeProperty(info, "Text", this.text);

            if (this.ShouldSerializeImage())
                Utils.SerializeProperty(info, "Image", this.image);

            if (this.ShouldSerializeTag())
                this.SerializeTag(info);
        }

        [SuppressMessage("Microsoft.Security", "CA2123:OverrideLinkDemandsShouldBeIdenticalToBase")]
        [SuppressMessage("Microsoft.Security.Win32", "CA1806:DoNotIgnoreMethodResults", MessageId = "Infragistics.Win.UltraWinLiveTileView.KeyedObjectBase", Justification = "We're calling the base GetObjectData to serialize base properties")]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Routes the interface call to the virtual method so derived views can add their own
            // entries.
            this.GetObjectData(info, context);
        }

        #endregion //Serialization/Deserialization Code

        #region IPropChangeNotify Members

        void IPropChangeNotify.RaisePropChange(PropChangeInfo pci)
        {
            // Without an owner there is nowhere to send the change, so it is dropped.
            if (this.owner == null)
                return;

            object source = pci?.Source;

            var id = PropertyIds.None;

            // Changes coming from the image set are tagged as Image; any other source keeps None.
            if (source == this.image)
                id = PropertyIds.Image;

            // Changes from other sources are wrapped so the owner sees this view as the source,
            // with the original change nested inside; the view's own changes pass through
            // unchanged.
            if (source != this)
            {
                TileViewUtilities.VerifyPropChange(this, id, pci);
                pci = new PropChangeInfo(this, id, pci);
            }

            this.owner.RaisePropChange(pci);
        }

        #endregion //IPropChangeNotify Members

        #region ITileContent Members

        IEnumerable<LiveTileContentElementBase> ITileContent.Elements
        {
            get
            {
                // Runs lazily on enumeration; yields nothing unless the owner's tile is a
                // StaticTile hosted in an UltraLiveTileView.
                if (this.owner?.Tile is not StaticTile staticTile)
                    yield break;

                if (staticTile.Control is not UltraLiveTileView tileView)
                    yield break;

                Rectangle textArea, imageArea;
                this.GetTextAndImageBounds(tileView.ResolutionScale, out textArea, out imageArea);

                var text = this.Text;
                // Text is limited to two lines at the small template size with a fixed height,
                // matching the text area computed above.
                var txtElement = new LiveTileContentTextElement(text, maxLines: 2, TileTemplateTextSize.Small);
                txtElement.FixedHeight = true;
                txtElement.Bounds = textArea;

                var imgElement = new LiveTileContentImageElement(this);
                imgElement.Image = this.Image;
                imgElement.Bounds = imageArea;

                // Both elements are initialized with this view before their sizes are checked.
                txtElement.Initialize(this);
                imgElement.Initialize(this);

                // The image comes first and only with a positive area; the text is left out the
                // same way.
                if (imgElement.Size.Width > 0 && imgElement.Size.Height > 0)
                    yield return imgElement;

                if (txtElement.Size.Width <= 0 || txtElement.Size.Height <= 0)
                    yield break;

                yield return txtElement;
            }
        }

        void ITileContent.ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags flags, UIStates state)
        {
            var owner = this.owner?.Tile as StaticTile;
            var tileView = owner?.Control as UltraLiveTileView;

            if (tileView != null)
            {
                // Tile appearance is resolved first; font size and vertical alignment are filled
                // in only when still unresolved.
                tileView.AppearanceManager.ResolveTileAppearance(ref appearance, ref flags, owner, null, state, tileView.ComponentRole, owner.UIRole);

                if (AppearanceManager.ShouldResolve(AppearancePropFlags.FontData, ref appearance, ref flags, true))
                {
                    // Uses the same small-size font as the text element so measurement and drawing
                    // agree.
                    appearance.FontData.SizeInPoints = tileView.InternalMetrics.FontServer[tileView.ResolutionScale, TileTemplateTextSize.Small].SizeInPoints;
                }

                if (AppearanceManager.ShouldResolve(AppearancePropFlags.TextVAlign, ref appearance, ref flags, true))
                {
                    // Bottom alignment keeps the text against the lower edge of its area.
                    appearance.TextVAlign = VAlign.Bottom;
                }
            }
        }

        /// <summary>
        /// Static tiles show neither a logo nor a badge.
        /// </summary>
        LogoType ITileContent.LogoType => LogoType.None;

        LogoType ITileContent.BadgeType => LogoType.None;

        TileBase ITileContent.Tile
        {
            get { return this.owner?.Tile; }
        }

        TileAppearanceSet ITileContent.GetAppearanceSet(bool forceCreate)
        {
            // No appearance set is created or returned, whatever forceCreate is.
            return null;
        }

        #endregion // ITileContent Members

        #region IAppearanceSetOwner Members

        UltraLiveTileView IAppearanceSetOwner.Control
        {
            get
            {
                var tile = owner?.Tile as StaticTile;
                return tile != null ? tile.Control : null;
            }
        }
        AppearancesCollection IAppearanceSetOwner.Appearances
        {
            get
            {
                // The cast reaches the explicitly implemented Control property.
                IAppearanceSetOwner owner = this;
                var ultraLiveTileView = owner.Control;
                return ultraLiveTileView != null ? ultraLiveTileView.Appearances : null;
            }
        }


        #endregion //IAppearanceSetOwner Members

        #region IImageSizeProvider Members

        Size IImageSizeProvider.GetImageSize(ResolutionScale resolutionScale, TileImageSize imageSize)
        {
            Rectangle textArea = Rectangle.Empty, imageArea = Rectangle.Empty;

            // The image size is the image area from the layout at that resolution scale, so images
            // are sized to fit their slot.
            this.GetTextAndImageBounds(resolutionScale, out textArea, out imageArea);

            return imageArea.Size;
        }

        #endregion // IImageSizeProvider Members

        #region ISupportShouldSerializeHelper

        bool Designer.ISupportShouldSerializeHelper.ShouldSerializeHelper(bool typeConverter)
        {
            return ShouldSerializeHelper(typeConverter);
        }

        #endregion // ISupportShouldSerializeHelper

        #region IMultiResolutionTileImageSetOwner members

        UltraLiveTileView IMultiResolutionTileImageSetOwner.Control
        {
            get
            {
                TileBase tile = this.owner != null ? this.owner.Tile : null;
                return tile != null ? tile.Control : null;
            }
        }

        MultiResolutionTileImageSet IMultiResolutionTileImageSetOwner.GetImageSet(string name)
        {
            // There is one image set, so every name maps to it, created on demand.
            return this.Image;
        }

        void IMultiResolutionTileImageSetOwner.SetImageSet(string name, MultiResolutionTileImageSet value)
        {
            // Copies into the existing set instead of replacing it, keeping this view as its
            // owner.
            this.Image.InitializeFrom(value, this);
        }

        #endregion // IMultiResolutionTileImageSetOwner members

        #region StaticTileViewTypeConverter private class

        /// <summary>
        /// Type converter for <see cref="StaticTileView"/>
        /// </summary>
        public sealed class StaticTileViewTypeConverter : InstanceDescriptorExpandableTypeConverterBase<StaticTileView>
        {
        }

        #endregion // StaticTileViewTypeConverter private class
    }
}
