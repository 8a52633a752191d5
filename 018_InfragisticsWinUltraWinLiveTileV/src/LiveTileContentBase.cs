/*
 * Provides the shared base for live tile contents and three size-specific abstract subclasses
 * (medium, wide, large), each of which fixes TileSize and throws from IsTemplate. Text and image
 * template fields are created one slot at a time, on first request, through the virtual count and
 * factory members that derived types override. Once Initialize has stored an owning frame, the
 * content reaches its tile and control through frame, view, view owner and tile. From there it
 * resolves logo and badge types, appearance, image sizes and the ordered element list that
 * ITileContent exposes. Serialization writes "textN" and "imageN" entries for template contents,
 * plus Appearance and Tag, and the serialization constructor reads the same names back. Property
 * changes from sub-objects are tagged with a property id and forwarded to the owner.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinLiveTileView.Designer;
using Infragistics.Win.UltraWinLiveTileView.Internal;
using Runtime = System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinLiveTileView
{
    #region LiveTileContentBase

    /// <summary>
    /// Base class for the different types of tile contents.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(LiveTileContentBaseTypeConverter))]
    public abstract class LiveTileContentBase : SubObjectBase, Runtime.ISerializable, 
        IImageSizeProvider, IAppearanceSetOwner, IPropChangeNotify, ITileContent, ISupportShouldSerializeHelper
    {
        #region TypeConverter class

        /// <summary>
        /// A type converter for a LiveTileContent that provides a means to convert the LiveTileContent to
        /// an instance descriptor.
        /// </summary>
        public sealed class LiveTileContentBaseTypeConverter : InstanceDescriptorExpandableTypeConverterBase<LiveTileContentBase>
        {
        }
        #endregion TypeConverter class

        #region Private Vars

        /// <summary>
        /// Sized to TextFieldCount when first allocated; each slot stays null until GetTextField or
        /// deserialization fills it, and null slots count as default state when serializing or
        /// resetting.
        /// </summary>
        private LiveTileTemplateText[] textFields;
        private LiveTileTemplateImage[] imageFields;

        /// <summary>
        /// Set only through Initialize, so Tile, Control, the appearance-owner members and change
        /// notification all yield null or do nothing until a frame has been attached.
        /// </summary>
        private ITileFrame owner;

        /// <summary>
        /// Created on demand by the Appearance getter; ShouldSerializeAppearance, ResetAppearance
        /// and GetAppearanceSet(false) all treat a null field as an untouched default appearance.
        /// </summary>
        private TileAppearanceSet appearanceSet;

        #endregion Private Vars

        #region Constructor
    
        /// <summary>
	    /// Constructor.
	    /// </summary>
	    public LiveTileContentBase()
	    {
	    }
	    #endregion Constructor

        #region Base class overrides

        #region TileSize

        /// <summary>
        /// Gets the size of the tile.
        /// </summary>
        /// <seealso cref="TileSize"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        public abstract TileSize TileSize { get; }
        #endregion TileSize

        #region IsTemplate

        /// <summary>
        /// Gets a value that indicates whether this content is a template instance.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        public abstract bool IsTemplate { get; }
        #endregion // IsTemplate

        #endregion Base class overrides

        #region Internal Methods

        #region Initialize<->Control

        /// <summary>
        /// Virtual so derived contents can extend attachment; passing null detaches the content,
        /// after which Tile and Control resolve to null.
        /// </summary>
        internal virtual void Initialize(ITileFrame owner)
        {
            this.owner = owner;
        }

        internal LiveTile Tile
        {
            get
            {
                // Each step uses an as-cast, so a missing link or a link of another type (a view
                // that is not a LiveTileView, a tile that is not a LiveTile) makes the whole chain
                // return null.
                LiveTileView view = owner != null ? owner.View as LiveTileView : null;
                ITileViewOwner viewOwner = view != null ? view.Owner : null;
                return viewOwner != null ? viewOwner.Tile as LiveTile : null;
            }
        }

        internal UltraLiveTileView Control
        {
            get
            {
                // Depends on Tile, so content that is not yet attached to a frame inside a
                // LiveTileView has no control.
                LiveTile tile = this.Tile;
                return tile != null ? tile.Control : null;
            }
        }

        internal ITileFrame Owner { get { return this.owner; } }

        #endregion // Initialize<->Control

        #region AppearanceSet

        /// <summary>
        /// Gets the <see cref="TileAppearanceSet"/> associated with this content.
        /// </summary>
        [LocalizedDescription("LD_LiveTileContentBase_Appearance")]
        [LocalizedCategory("LC_Misc")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TileAppearanceSet Appearance
        {
            get
            {
                // Reading Appearance always creates the set, so code that only wants to test for a
                // customized appearance uses the field or ShouldSerializeAppearance to avoid
                // allocating one.
                if (this.appearanceSet == null)
                    this.appearanceSet = new TileAppearanceSet(this);

                return this.appearanceSet;
            }
        }

        /// <summary>
        /// Returns true if the object should be persisted
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeAppearance()
        {
            // A set that exists but holds only default values does not count, so merely reading
            // Appearance does not make the content persist an Appearance entry.
            return (null != this.appearanceSet) && (this.appearanceSet.ShouldSerialize());
        }

        /// <summary>
        /// Resets this Appearance
        /// </summary>
        protected void ResetAppearance()
        {
            // Does nothing when the set was never created, because a missing set is already at its
            // default.
            if (null != this.appearanceSet)
                this.appearanceSet.Reset();
        }

        #endregion // AppearanceSet

        #region LogoType

        internal LogoType LogoType
        {
            get
            {
                LiveTile tile = this.Tile;
                // The logo is considered only when the tile reports its logo as non-default; an
                // unattached content always reports None.
                if (tile == null || tile.ShouldSerializeLogo() == false)
                    return LogoType.None;

                LiveTileLogo logo = tile.Logo;
                bool shouldSerializeImage = logo.ShouldSerializeImage();

                // The short name counts only when the derived content allows it through
                // CanShowLogoShortName, even if the logo has one set.
                bool shouldSerializeShortName = this.CanShowLogoShortName && logo.ShouldSerializeShortName();

                if (!shouldSerializeImage && !shouldSerializeShortName)
                    return LogoType.None;

                // Text wins when both are present. For example, an image and a short name both set
                // give Text, but with CanShowLogoShortName false the same logo gives Image.
                if (!shouldSerializeShortName)
                    return LogoType.Image;

                return LogoType.Text;
            }
        }

        #endregion // LogoType

        #region BadgeType

        /// <summary>
        /// Reuses the LogoType enumeration; a non-empty badge with a glyph reports Image, and any
        /// other non-empty badge reports Text.
        /// </summary>
        internal LogoType BadgeType
        {
            get
            {
                LiveTile tile = this.Tile;

                if (tile == null)
                    return LogoType.None;

                LiveTileBadge badge = tile.Badge;

                if (badge == null ||
                    badge.IsEmpty)
                    return LogoType.None;

                if (badge.Glyph != TileBadgeGlyph.None)
                    return LogoType.Image;

                return LogoType.Text;
            }
        }

        #endregion // BadgeType

        #region CanShowLogoShortName

        /// <summary>
        /// Gets the flag indicating whether the content can display a logo short name.
        /// </summary>
        internal virtual bool CanShowLogoShortName
        {
            // Default lets every content show the short name; a derived type returns false to make
            // LogoType fall back to the logo image.
            get { return true; }
        }

        #endregion // CanShowLogoShortName

        #region TextFields

        /// <summary>
        /// Returns the appearance manager for this content
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected TileAppearanceSet AppearanceSet
        {
            // Unlike Appearance this never creates the set, so derived classes can compare change
            // sources against it without allocating one.
            get { return this.appearanceSet; }
        }

        /// <summary>
        /// Returns the number of available text fields
        /// </summary>
        protected virtual int TextFieldCount
        {
            // With the default of zero, GetTextField returns null for every index and never calls
            // CreateTextField.
            get { return 0; }
        }

        /// <summary>
        /// Returns the number of available image fields
        /// </summary>
        protected internal virtual int ImageFieldCount
        {
            // Zero by default, so GetImageField returns null until a derived type declares image
            // slots.
            get { return 0; }
        }

        /// <summary>
        /// Returns an un-initialized instance of a text field at the specified index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        protected virtual LiveTileTemplateText CreateTextField(int index)
        {
            // GetTextField calls Initialize on whatever this returns, so an override must return
            // an instance for each index below TextFieldCount.
            return null;
        }

        /// <summary>
        /// Returns an un-initialized instance of an image field at the specified index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        protected virtual LiveTileTemplateImage CreateImageField(int index)
        {
            return null;
        }

        /// <summary>
        /// The array is allocated before the index check, so even an out-of-range request allocates
        /// it. For example, with a count of 3, index 3 returns null, while index 1 creates and
        /// initializes a field once and then returns that same instance on every later call.
        /// </summary>
        internal LiveTileTemplateText GetTextField(int index)
        {
            int count = this.TextFieldCount;
            if (0 == count)
                return null;

            if (this.textFields == null)
                this.textFields = new LiveTileTemplateText[count];

            if (index < 0 || index >= count)
                return null;

            if (this.textFields[index] == null)
            {
                this.textFields[index] = this.CreateTextField(index);
                this.textFields[index].Initialize(this);
            }

            return this.textFields[index];
        }

        /// <summary>
        /// Mirrors GetTextField for image slots, using ImageFieldCount and CreateImageField; a
        /// field is created and attached to this content only on first request.
        /// </summary>
        internal LiveTileTemplateImage GetImageField(int index)
        {
            int count = this.ImageFieldCount;
            if (0 == count)
                return null;

            if (this.imageFields == null)
                this.imageFields = new LiveTileTemplateImage[count];

            if (index < 0 || index >= count)
                return null;

            if (this.imageFields[index] == null)
            {
                this.imageFields[index] = this.CreateImageField(index);
                this.imageFields[index].Initialize(this);
            }

            return this.imageFields[index];
        }

        #endregion // TextFields

        #endregion // Internal Methods

        #region Methods

        #region SerializationHelperMethods

        /// <summary>
        /// The index is not range-checked here, so once the array exists callers must pass an index
        /// below its length.
        /// </summary>
        internal bool ShouldSerializeTextField(int index)
        {
            return this.textFields != null && this.textFields[index] != null && this.textFields[index].ShouldSerialize();
        }

        /// <summary>
        /// Reports true as soon as one created field is non-default; slots that were never
        /// requested count as default.
        /// </summary>
        internal bool ShouldSerializeTextFields()
        {
            if (this.textFields != null)
            {
                foreach (LiveTileTemplateText field in this.textFields)
                {
                    if (field != null && field.ShouldSerialize())
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Resets the field only when it is non-default, and so never creates a field just to reset
        /// it.
        /// </summary>
        internal void ResetTextField(int index)
        {
            if (this.ShouldSerializeTextField(index))
                this.textFields[index].Reset();
        }

        /// <summary>
        /// Resets every created field in place but keeps the array and the instances, so
        /// GetTextField keeps returning the same objects afterwards.
        /// </summary>
        internal void ResetTextFields()
        {
            if (this.textFields != null)
            {
                foreach (LiveTileTemplateText field in this.textFields)
                {
                    if (field != null)
                        field.Reset();
                }
            }
        }

        /// <summary>
        /// Same rule as ShouldSerializeTextField for image slots: an uncreated array or slot counts
        /// as default, and the index must lie within the array once it exists.
        /// </summary>
        internal bool ShouldSerializeImageField(int index)
        {
            return this.imageFields != null && this.imageFields[index] != null && this.imageFields[index].ShouldSerialize();
        }

        /// <summary>
        /// Like ShouldSerializeTextFields, stops at the first non-default image field and ignores
        /// empty slots.
        /// </summary>
        internal bool ShouldSerializeImageFields()
        {
            if (this.imageFields != null)
            {
                foreach (LiveTileTemplateImage field in this.imageFields)
                {
                    if (field != null && field.ShouldSerialize())
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Touches only an existing, non-default image field.
        /// </summary>
        internal void ResetImageField(int index)
        {
            if (this.ShouldSerializeImageField(index))
                this.imageFields[index].Reset();
        }

        /// <summary>
        /// Resets created image fields in place and keeps the instances.
        /// </summary>
        internal void ResetImageFields()
        {
            if (this.imageFields != null)
            {
                foreach (LiveTileTemplateImage field in this.imageFields)
                {
                    if (field != null)
                        field.Reset();
                }
            }
        }

        #endregion SerializationHelperMethods

        #region WasClonedFrom

        /// <summary>
        /// Returns a boolean indiciating whether the current instance was cloned from the specified content.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> A clone is a copy of another <see cref="LiveTileContentBase"/> instance that retains an internal reference to the instance from which it was copied.
        /// This method will return <b>true</b> if the current instance was cloned from the specified content but will return <b>false</b> if the content
        /// represents a default instance or an instance that was copied from another instance but not cloned.</para>
        /// </remarks>
        /// <seealso cref="LiveTileContentBase"/>
        /// <seealso cref="ICustomTileContent.Clone"/>
        protected internal virtual bool WasClonedFrom(LiveTileContentBase content)
        {
            // The base never reports a clone source; the custom contents override this to compare
            // the content passed in with the reference their Clone stored.
            return false;
        }

        #endregion // WasClonedFrom

        #region ShouldSerialize
        /// <summary>
        /// Returns true if any of the persistable properties of this item are not at their default value
        /// </summary>
        /// <returns>True if the item is dirty</returns>
        public virtual bool ShouldSerialize()
        {
            // Public entry point for designer persistence; it always asks with typeConverter
            // false.
            return this.ShouldSerializeHelper();
        }

        /// <summary>
        /// The chain stops at the first category that reports non-default state: tag, appearance,
        /// text fields, then image fields. Derived overrides OR their own checks onto this result.
        /// </summary>
        internal virtual bool ShouldSerializeHelper(bool typeConverter = false)
        {
            bool ret = false;
            return ret ||
                this.ShouldSerializeTag() ||
                this.ShouldSerializeAppearance() ||
                this.ShouldSerializeTextFields() ||
                this.ShouldSerializeImageFields();
        }
        #endregion // ShouldSerialize

        #region Reset
        /// <summary>
        /// Resets the content settings
        /// </summary>
        protected internal virtual void Reset()
        {
            // Clears the same four categories that ShouldSerializeHelper checks, so after Reset
            // the helper reports false unless a derived override adds more state.
            this.ResetTag();

            this.ResetAppearance();
            this.ResetTextFields();
            this.ResetImageFields();
        }
        #endregion // Reset

        #region InitializeFrom

        /// <summary>
        /// Copies appearance and tag from another content; text and image fields are not copied by
        /// this method.
        /// </summary>
        internal void InitializeFrom(LiveTileContentBase content)
        {
            // Clears this content's own customized appearance first, so values from the source are
            // not mixed with stale local ones.
            if (this.ShouldSerializeAppearance())
                this.Appearance.Reset();

            if (content.ShouldSerializeAppearance())
            {
                var appearance = this.Appearance;
                // Going through the Appearance getter ensures a target set exists before the
                // source values are copied into it.
                AppearanceSetBase.InitializeFrom(content.appearanceSet, appearance);
            }

            // Assigns the tag field directly from the source rather than through any reset or
            // serialize path.
            this.tagValue = content.tagValue;
        }

        #endregion // InitializeFrom

        #endregion Methods

        #region OnDispose

        /// <summary>
        /// Called to allow for cleanup at the time of the dispose operation
        /// </summary>
        protected override void OnDispose()
    	{
            // Base cleanup runs first, then the template fields are released.
            base.OnDispose();

            if (this.textFields != null)
            {
                foreach (var field in this.textFields)
                {
                    // Text fields are only detached by passing a null owner, whereas image fields
                    // below are disposed.
                    if (field != null)
                        field.Initialize(null);
                }

                // Clearing the array means a later GetTextField would allocate a fresh array and
                // new fields.
                this.textFields = null;
            }

            if (this.imageFields != null)
            {
                foreach (var field in this.imageFields)
                {
                    if (field != null)
                        field.Dispose();
                }

                this.imageFields = null;
            }
        }
	    #endregion //OnDispose

        #region ToString

        /// <summary>
        /// Returns the string representation of this object
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Shows only the runtime type name, for example "LiveTileWideCustomContent", which is
            // how the content appears in property grids.
            return string.Format("{0}", this.GetType().Name);
        }
        #endregion //ToString

        #region Serialization

        /// <summary>
        /// Serializes this content
        /// </summary>
        /// <returns></returns>
        protected virtual object Serialize()
        {
            // The base produces no serialized form and returns null.
            return null;
        }

        internal static LiveTileContentBase Deserialize(Runtime.SerializationEntry entry)
        {
            // Returns null for every entry in this implementation.
            return null;
        }

        #region ISerializable Members

        /// <summary>
        /// Called by the runtime to initialize an object from its serialized state
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected LiveTileContentBase(Runtime.SerializationInfo info, Runtime.StreamingContext context)
        {
            // IsTemplate is called during construction, so a derived override runs before the
            // derived constructor body and must not rely on state that constructor sets.
            Runtime.SerializationInfoEnumerator infoSerializationInfoEnumerator = info.GetEnumerator();

            while (infoSerializationInfoEnumerator.MoveNext())
            {
                Runtime.SerializationEntry current = infoSerializationInfoEnumerator.Current;

                if (this.IsTemplate)
                {
                    string name = current.Name;
                    string indexText = null;
                    int index = -1;

                    // The prefix test ignores case, so "Text2" and "text2" both target slot 2;
                    // Substring(4) strips the four-letter prefix to leave the index text.
                    if (name.StartsWith("text", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The array is sized from the virtual TextFieldCount, which must already
                        // return the final count at construction time.
                        if (this.textFields == null)
                            this.textFields = new LiveTileTemplateText[this.TextFieldCount];

                        indexText = name.Substring(4);
                        // Names whose suffix is not an integer leave the field arrays untouched
                        // and then only reach the switch below.
                        if (int.TryParse(indexText, out index))
                        {
                            var template = Utils.DeserializeProperty(current, typeof(LiveTileTemplateText), null) as LiveTileTemplateText;
                            this.textFields[index] = template;
                            // Attaches the restored field to this content, just as GetTextField
                            // does for a newly created one.
                            this.textFields[index].Initialize(this);
                        }
                    }
                    else if (name.StartsWith("image", StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (this.imageFields == null)
                            this.imageFields = new LiveTileTemplateImage[this.ImageFieldCount];

                        // Substring(5) strips "image", so "image3" targets image slot 3.
                        indexText = name.Substring(5);
                        if (int.TryParse(indexText, out index))
                        {
                            var template = Utils.DeserializeProperty(current, typeof(LiveTileTemplateImage), null) as LiveTileTemplateImage;
                            this.imageFields[index] = template;
                            this.imageFields[index].Initialize(this);
                        }
                    }
                }

                // Runs for every entry, including the field entries already handled above; names
                // such as "text0" match no case here.
                switch (current.Name)
                {
                    case "Appearance":
                        // Passes the current set, if any, to DeserializeProperty, then attaches
                        // the result to this content with Initialize.
                        this.appearanceSet = Utils.DeserializeProperty(current, typeof(TileAppearanceSet), this.appearanceSet)
                            as TileAppearanceSet;
                        this.appearanceSet.Initialize(this);
                        break;
                    case "Tag":
                        this.DeserializeTag(current);
                        break;
                }
            }
        }

        /// <summary>
        /// Called by the runtime to populate SerializationInfo with data from an object to be serialized
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected virtual void GetObjectData(Runtime.SerializationInfo info, Runtime.StreamingContext context)
        {
            // Only template contents write fields, using the array index as the suffix that the
            // serialization constructor parses back. Null slots are skipped, so a restored array
            // can contain gaps that GetTextField later fills on demand.
            if (this.IsTemplate)
            {
                if (this.textFields != null)
                {
                    for (int i = 0; i < this.textFields.Length; i++)
                    {
                        var field = this.textFields[i];

                        if (field != null)
                        {
                            string tokenName = string.Format("text{0}", i);                            
                            Utils.SerializeProperty(info, tokenName, field);
                        }
                    }
                }

                if (this.imageFields != null)
                {
                    for (int i = 0; i < this.imageFields.Length; i++)
                    {
                        var field = this.imageFields[i];

                        if (field != null)
                        {
                            string tokenName = string.Format("image{0}", i);
                            Utils.SerializeProperty(info, tokenName, field);
                        }
                    }
                }
            }

            // Appearance and Tag are written only when non-default, matching the names the
            // serialization constructor looks for.
            if (this.ShouldSerializeAppearance())
                Utils.SerializeProperty(info, "Appearance", this.appearanceSet);

            if (this.ShouldSerializeTag())
                this.SerializeTag(info);
        }

        /// <summary>
        /// Forwards to the virtual overload so derived contents can add their own entries after the
        /// base ones.
        /// </summary>
        void Runtime.ISerializable.GetObjectData(Runtime.SerializationInfo info, Runtime.StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        #endregion
        #endregion //Serialization

        #region ILiveTileContentOwner Members

        /// <summary>
        /// Does nothing without an owner. Otherwise it wraps the incoming change in a new
        /// PropChangeInfo whose source is this content, so the owner receives the whole chain.
        /// </summary>
        void IPropChangeNotify.RaisePropChange(PropChangeInfo pci)
        {
            if (this.owner != null)
            {
                Object source = pci.Source;

                // The source's type picks the id: an appearance set gives Appearance, a text
                // template gives TextField, a multi-resolution image set gives ImageField, and
                // anything else gives None.
                PropertyIds propId = source is TileAppearanceSet ? PropertyIds.Appearance :
                    source is LiveTileTemplateText ? PropertyIds.TextField :
                        source is MultiResolutionTileImageSet ? PropertyIds.ImageField : PropertyIds.None;

                TileViewUtilities.VerifyPropChange(this, propId, pci);

                this.owner.RaisePropChange(new PropChangeInfo(this, propId, pci));
            }
        }

        #endregion // ILiveTileContentOwner Members

        #region IAppearanceProvider Members

        /// <summary>
        /// Comes directly from the owner frame, not through the Tile chain that the internal
        /// Control property uses.
        /// </summary>
        UltraLiveTileView IAppearanceSetOwner.Control { get { return this.owner == null ? null : this.owner.Control; } }

        AppearancesCollection IAppearanceSetOwner.Appearances
        {
            get
            {
                return this.owner == null ? null : this.owner.Appearances;
            }
        }

        #endregion // IAppearanceProvider Members

        #region IImageSizeProvider Members

        /// <summary>
        /// Returns Size.Empty when the content has no control or the control has no metrics;
        /// otherwise the control's metrics compute the size.
        /// </summary>
        System.Drawing.Size IImageSizeProvider.GetImageSize(ResolutionScale resolutionScale, TileImageSize imageSize)
        {
            // The cast is needed to reach the explicitly implemented Control member, which is
            // taken from the owner frame.
            IAppearanceSetOwner owner = this;

            var ltv = owner.Control;
            var metrics = ltv != null ? ltv.Metrics : null;

            if (metrics == null)
                return System.Drawing.Size.Empty;

            return metrics.GetImageSize(resolutionScale, imageSize, null);
        }

        #endregion // IImageSizeProvider Members

        #region ITileContent members

        /// <summary>
        /// Template contents get their elements from the control's template layout manager, while
        /// custom contents copy their own Elements collection into a new list. In both cases the
        /// list is then sorted only if some element has a non-zero z-order.
        /// </summary>
        IEnumerable<LiveTileContentElementBase> ITileContent.Elements 
        {
            get 
            {
                var size = this.TileSize;
                List<LiveTileContentElementBase> elements = null;

                if (this.IsTemplate)
                {
                    var ltv = this.Control;
                    var templateManager = ltv != null ? ltv.TileTemplateLayoutManager : null;

                    // Template content that is not attached to a control with a layout manager
                    // yields null.
                    if (templateManager == null)
                        return null;

                    switch (size)
                    {
                        case TileSize.Wide:
                            elements = templateManager.GetElements(this as LiveTileWideTemplateContentBase);
                            break;
                        case TileSize.Medium:
                            elements = templateManager.GetElements(this as LiveTileMediumTemplateContentBase);
                            break;
                        // Large, and any other size value, is treated as a large template.
                        default:
                            elements = templateManager.GetElements(this as LiveTileLargeTemplateContentBase);
                            break;
                    }
                }
                else
                {
                    // The as-casts here rely on TileSize matching the concrete custom content
                    // type; only the three listed sizes assign a list.
                    switch (size)
                    {
                        case TileSize.Medium:
                            {
                                var content = this as LiveTileMediumCustomContent;
                                // Copying into a new list lets the sort below reorder elements
                                // without changing the collection owned by the content.
                                elements = new List<LiveTileContentElementBase>(content.Elements);
                            }
                            break;
                        case TileSize.Wide:
                            {
                                var content = this as LiveTileWideCustomContent;
                                elements = new List<LiveTileContentElementBase>(content.Elements);
                            }
                            break;
                        case TileSize.Large:
                            {
                                var content = this as LiveTileLargeCustomContent;
                                elements = new List<LiveTileContentElementBase>(content.Elements);
                            }
                            break;
                    }
                }

                // sort the elements by their z-order
                bool needToSort = false;
                // When every z-order is zero the list keeps its source order and the sort is
                // skipped.
                foreach (var element in elements)
                {
                    if (element.ZOrder != 0)
                    {
                        needToSort = true;
                        break;
                    }
                }

                if (needToSort)
                    elements.Sort(new ZOrderSortComparer());

                return elements;
            }
        }

        /// <summary>
        /// Orders by ascending ZOrder and breaks ties by Index, because List.Sort is not stable.
        /// For example, A (z 1, index 0), B (z 0, index 2) and C (z 0, index 1) sort as C, B, A.
        /// </summary>
        private class ZOrderSortComparer : IComparer<LiveTileContentElementBase>
        {
            int IComparer<LiveTileContentElementBase>.Compare(LiveTileContentElementBase x, LiveTileContentElementBase y)
            {
                // A null element compares as equal to anything.
                if (null == x || null == y)
                    return 0;

                int xZOrder = x.ZOrder;
                int yZOrder = y.ZOrder;

                if (xZOrder == yZOrder)
                {
                    return x.Index.CompareTo(y.Index);
                }

                if (xZOrder < yZOrder)
                    return -1;
                return 1;
            }
        }

        /// <summary>
        /// Leaves appearance and flags unchanged when there is no control or tile; otherwise the
        /// tile's current state selects the appearances to merge.
        /// </summary>
        void ITileContent.ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags flags, UIStates state)
        {
            UltraLiveTileView ltv = this.Control;

            if (ltv == null)
                return;

            LiveTile tile = this.Tile;
            if (tile == null)
                return;

            // resolve the appearance for the specified state, hot tracking
            ltv.AppearanceManager.ResolveTileAppearance(ref appearance, ref flags, tile, this, (UIStates)tile.State, ltv.ComponentRole, tile.UIRole);
        }

        LogoType ITileContent.LogoType { get { return this.LogoType; } }

        LogoType ITileContent.BadgeType { get { return this.BadgeType; } }

        TileBase ITileContent.Tile { get { return this.Tile; } }

        /// <summary>
        /// With forceCreate false this can return null when no appearance was ever customized.
        /// </summary>
        TileAppearanceSet ITileContent.GetAppearanceSet(bool forceCreate)
        {
            return forceCreate ? this.Appearance : this.appearanceSet;
        }

        /// <summary>
        /// Passes the typeConverter flag on to the virtual helper so derived overrides receive it.
        /// </summary>
        bool ISupportShouldSerializeHelper.ShouldSerializeHelper(bool typeConverter)
        {
            return this.ShouldSerializeHelper(typeConverter);
        }

        #endregion // ITileContent members
    }
    #endregion // LiveTileContentBase

    #region LiveTileMediumContentBase class

    /// <summary>
    /// Base implementation of a tile content for a medium tile.
    /// </summary>
    public abstract class LiveTileMediumContentBase : LiveTileContentBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public LiveTileMediumContentBase()
        {
        }

        /// <summary>
        /// Called by the runtime to initialize an object from its serialized state
        /// </summary>
        protected LiveTileMediumContentBase(Runtime.SerializationInfo info, Runtime.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets the size of the tile.
        /// </summary>
        /// <seealso cref="TileSize.Medium"/>
        public override TileSize TileSize
        {
            // Fixed for every medium content; the Elements property uses this value to pick the
            // medium layout.
            get { return TileSize.Medium; }
        }

        /// <summary>
        /// Not supported. This API is not supported for medium tile content.
        /// </summary>
        /// <exception cref="NotSupportedException">
        /// Thrown if this property is accessed.
        /// </exception>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public override bool IsTemplate
        {
            // Throws for any derived type that does not override IsTemplate. Both the base
            // serialization constructor and ITileContent.Elements read this property.
            get { throw new NotSupportedException(); }
        }
    }
    #endregion // LiveTileMediumContentBase class

    #region LiveTileWideContentBase

    /// <summary>
    /// Base implementation of a tile content for a wide tile.
    /// </summary>
    public abstract class LiveTileWideContentBase : LiveTileContentBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public LiveTileWideContentBase()
        {
        }

        /// <summary>
        /// Called by the runtime to initialize an object from its serialized state
        /// </summary>
        protected LiveTileWideContentBase(Runtime.SerializationInfo info, Runtime.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets the size of the tile.
        /// </summary>
        /// <seealso cref="TileSize.Wide"/>
        public override TileSize TileSize
        {
            // Fixed for every wide content; the Elements property uses it to choose the wide
            // layout.
            get { return TileSize.Wide; }
        }

        /// <summary>
        /// Not supported. This API is not supported for wide tile content.
        /// </summary>
        /// <exception cref="NotSupportedException">
        /// Thrown if this property is accessed.
        /// </exception>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public override bool IsTemplate
        {
            // Throws unless overridden, so concrete wide contents must supply IsTemplate before
            // they are deserialized or asked for elements.
            get { throw new NotSupportedException(); }
        }
    }
    #endregion // LiveTileWideContentBase

    #region LiveTileLargeContentBase

    /// <summary>
    /// Base implementation of a tile content for a large tile.
    /// </summary>
    public abstract class LiveTileLargeContentBase : LiveTileContentBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public LiveTileLargeContentBase()
        {
        }

        /// <summary>
        /// Called by the runtime to initialize an object from its serialized state
        /// </summary>
        protected LiveTileLargeContentBase(Runtime.SerializationInfo info, Runtime.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets the size of the tile.
        /// </summary>
        /// <seealso cref="TileSize.Large"/>
        public override TileSize TileSize
        {
            // Fixed for every large content; the Elements property uses it to choose the large
            // layout.
            get { return TileSize.Large; }
        }

        /// <summary>
        /// Not supported. This API is not supported for large tile content.
        /// </summary>
        /// <exception cref="NotSupportedException">
        /// Thrown if this property is accessed.
        /// </exception>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public override bool IsTemplate
        {
            // Throws unless overridden, so concrete large contents must supply IsTemplate before
            // they are deserialized or asked for elements.
            get { throw new NotSupportedException(); }
        }
    }
    #endregion // LiveTileLargeContentBase
}
