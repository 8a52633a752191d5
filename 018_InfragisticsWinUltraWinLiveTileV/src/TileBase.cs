namespace Infragistics.Win.UltraWinLiveTileView
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.Serialization;
    using System.Windows.Forms;
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win;
    using Infragistics.Win.AppStyling;
    using Infragistics.Win.UltraWinLiveTileView.Designer;
    using Infragistics.Win.UltraWinLiveTileView.UIElements;

    #region TileBase class

    /// <summary>
    /// Represents a tile within an <see cref="UltraLiveTileView"/> control.
    /// </summary>
    [Serializable]
    public abstract class TileBase : KeyedObjectBase, 
        ISerializable,
        ITileViewOwner,
        IPropChangeNotify,
        IAppearanceSetOwner,
        IImageResolver,
        IStateProvider,
        ISelectableItem,
        IImageSizeProvider,
        ISupportShouldSerializeHelper,
        IMultiResolutionTileImageSetOwner
    {
        /// <summary>
        /// Defaults to Medium; ShouldSerializeCurrentSize, ResetCurrentSize and the deserializing
        /// constructor all treat Medium as the unset value, so changing it here means changing all
        /// three.
        /// </summary>
        TileSize currentSize = TileSize.Medium;
        string toolTipText;
        TileStates state;
        Point gridPosition = Point.Empty;
        TileAppearanceSet appearanceSet;
        TileImage collapsedImage;
        /// <summary>
        /// Cache passed by reference to the collection's GetIndexHelper so repeated Index lookups
        /// can reuse the last known position.
        /// </summary>
        int? index;
        MultiResolutionTileImageSet smallImage;
        /// <summary>
        /// Null means not explicitly set, in which case Sizing falls back to the control's
        /// TileSizing; HasValue is what decides whether Sizing is persisted.
        /// </summary>
        TileSizing? sizing;

        /// <summary>
        /// Initializes a new instance of the <see cref="TileBase"/> class.
        /// </summary>
        public TileBase()
        {
        }

        #region Public Properties
        #region CurrentSize

        /// <summary>
        /// Resolves the current size of the tile.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public abstract TileSize CurrentSizeResolved { get; }

        /// <summary>
        /// Returns or sets the current size of the tile.
        /// </summary>
        [LocalizedDescription("LD_TileBase_CurrentSize")]
        [LocalizedCategory("LC_Misc")]
        public TileSize CurrentSize
        {
            get
            {
                return this.currentSize;
            }
            set
            {
                // Equal values return early, so neither the enum check, OnSizeChanged nor the
                // change notification runs for a no-op assignment.
                if (value != this.currentSize)
                {
                    // Validation runs before the field is written, so an out-of-range value throws
                    // and leaves the old size in place.
                    TileViewUtilities.ValidateEnum("TileSize", typeof(TileSize), value);
                    this.VerifyCurrentSizeValue(value);

                    this.currentSize = value;

                    // The subclass hook runs before listeners are notified, so they observe
                    // whatever state the override sets up.
                    OnSizeChanged(this.currentSize);

                    this.NotifyPropChange(PropertyIds.CurrentSize);
                }
            }
        }

        /// <summary>
        /// Determines whether to persist the <see cref="CurrentSize"/> property.
        /// </summary>
        /// <returns>True if the property has been set to a value other than its default.</returns>
        protected bool ShouldSerializeCurrentSize()
        {
            return this.currentSize != TileSize.Medium;
        }

        /// <summary>
        /// Resets the <see cref="CurrentSize"/> property to its default value.
        /// </summary>
        protected void ResetCurrentSize()
        {
            this.CurrentSize = TileSize.Medium;
        }

        /// <summary>
        /// Invoked to validate the value to be assigned to the <see cref="CurrentSize"/> property.
        /// </summary>
        /// <param name="value">The new value.</param>
        protected virtual void VerifyCurrentSizeValue(TileSize value)
        {
        }

        /// <summary>
        /// Invoked after the tile size has changed.
        /// </summary>
        /// <param name="newSize">The new size of the tile.</param>
        /// <remarks>
        /// <p class="body">
        /// For custom tile types this method can be overridden to perform any custom actions. When doing so, the base implementation should be invoked.
        /// </p>
        /// </remarks>
        protected virtual void OnSizeChanged(TileSize newSize)
        {
        }

        #endregion //CurrentSize

        #region Key

        /// <summary>
        /// Returns or sets a key for the tile that can be used in calls to the <see cref="TileGroupsCollection.Find(string,bool)"/> method.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// If no key has been explicitly set, then a unique key is automatically assigned.
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_TileBase_Key")]
        [LocalizedCategory("LC_Misc")]
        public string Key
        {
            get
            {
                bool keyIsExplicit;
                string key = this.GetInternalKey(out keyIsExplicit);

                return keyIsExplicit ? key : string.Empty;
            }
            set
            {
                // Notification is raised only when the base store reports that the key was
                // actually changed.
                if (this.SetInternalKey(value, true))
                    this.NotifyPropChange(PropertyIds.Key);
            }
        }

        /// <summary>
        /// Determines whether to persist the <see cref="Key"/> property.
        /// </summary>
        /// <returns>True if the property has been set to a value other than its default.</returns>
        protected bool ShouldSerializeKey()
        {
            bool keyIsExplicit;
            this.GetInternalKey(out keyIsExplicit);

            return keyIsExplicit;
        }

        /// <summary>
        /// Resets the <see cref="Key"/> property to its default value.
        /// </summary>
        protected void ResetKey()
        {
            string key = AutoGenerateKey();

            if (this.SetInternalKey(key, false))
                this.NotifyPropChange(PropertyIds.Key);
        }
        #endregion //Key

        #region Appearance

        /// <summary>
        /// Provides access to the appearance properties used to draw the face of the tile.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The properties of the object returned are used to draw the face of the tile when it one of the sizes that it can be displayed in the tile view element area, 
        /// e.g. 'small', 'medium', 'wide' or 'large'.
        /// </p>
        /// <p class="note"><b>Note: </b>The properties of the object returned are also used when the tile is displayed as a smaller rectangular area, e.g. in the associated
        /// scroll area element (see <see cref="ScrollArea"/>) or in the content area (see <see cref="ContentArea"/>) when the tile is hidden. In that case, the properties are
        /// used as-is if they have been set, or if they have not been set the default values of the appearance properties are ignored and instead the 
        /// property values are taken from the <see cref="ScrollAreaAppearance"/> or <see cref="ContentAreaAppearance"/> (depending on where the scrolled tile is being drawn).</p>
        /// <p class="note"><b>Note: </b>Custom tile types may override the method used to resolve the property values for this object.</p>
        /// </remarks>
        /// <seealso cref="ScrollAreaAppearance"/>
        /// <seealso cref="ContentAreaAppearance"/>
        /// <seealso cref="UltraLiveTileView.Expanded"/>
        [LocalizedDescription("LD_TileBase_Appearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TileAppearanceSet Appearance
        {
            get
            {
                // Created lazily on first access; the ShouldSerialize, Reset and dispose members
                // check the field rather than this property so they never force creation.
                if (this.appearanceSet == null)
                    this.appearanceSet = new TileAppearanceSet(this);

                return this.appearanceSet;
            }
        }

        /// <summary>
        /// Determines whether to persist the <see cref="Appearance"/> property.
        /// </summary>
        /// <returns>True if the property has been set to a value other than its default.</returns>
        protected bool ShouldSerializeAppearance()
        {
            return this.appearanceSet != null && this.appearanceSet.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="Appearance"/> property to its default value.
        /// </summary>
        protected void ResetAppearance()
        {
            if (this.appearanceSet != null)
                this.appearanceSet.Reset();
        }
        #endregion //Appearance

        #region Group

        /// <summary>
        /// Gets the <see cref="TileGroup"/> that the tile is contained within.
        /// </summary>
        /// <value>A reference to the <see cref="TileGroup"/> that the tile has been added to or a null reference (Nothing in Visual Basic) if the tile has not yet been added to a group.</value>
        /// <seealso cref="TileGroup.Tiles"/>
        /// <remarks>
        /// <p class="body">
        /// You can add tiles to a <see cref="TileGroup"/> by accessing the <see cref="TileGroup.Tiles"/> property of the <see cref="TileGroup"/> instance and calling
        /// the <see cref="TilesCollection.Add()"/> method of the returned object.
        /// </p>
        /// <p class="body">
        /// The instance created will have the semantics of the specific tile type of the collection, e.g. 
        /// if the <see cref="TilesCollection"/> only supports tiles of type <see cref="LiveTile"/> then a reference to an instance of the <see cref="LiveTile"/> 
        ///  type will be returned by the <see cref="TilesCollection.Add()"/> method and the new <see cref="LiveTile"/> will automatically be assigned to the collection 
        ///  represented by the <see cref="TileGroup.Tiles"/> so there will be no need to explicitly call the <see cref="TilesCollection.Add(TileBase)"/> method.
        /// </p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TileGroup Group
        {
            get
            {
                TilesCollection collection = this.Collection as TilesCollection;
                // A tile in no collection, or in a collection that is not a TilesCollection, has
                // no group.
                return collection == null ? null : collection.Group;
            }
        }

        #endregion //Group

        #region Control

        /// <summary>
        /// Returns the associated <see cref="Control"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraLiveTileView Control
        {
            get
            {
                TileGroup group = this.Group;
                return group == null ? null : group.Control;
            }
        }

        #endregion //Control

        #region ToolTipText

        /// <summary>
        /// Returns or sets the text displayed in a tooltip for the tile.
        /// </summary>
        [LocalizedDescription("LD_TileBase_ToolTipText")]
        [LocalizedCategory("LC_Misc")]
        public string ToolTipText
        {
            get
            {
                // An empty string counts the same as null here, so assigning empty text falls back
                // to DefaultToolTipText.
                return string.IsNullOrEmpty(this.toolTipText) ? this.DefaultToolTipText : this.toolTipText;
            }
            set
            {
                if (value != this.toolTipText)
                {
                    this.toolTipText = value;
                    this.NotifyPropChange(PropertyIds.ToolTipText);
                }
            }
        }

        /// <summary>
        /// Determines whether to persist the <see cref="ToolTipText"/> property.
        /// </summary>
        /// <returns>True if the property has been set to a value other than its default.</returns>
        protected bool ShouldSerializeToolTipText()
        {
            return !string.IsNullOrEmpty(this.toolTipText);
        }

        /// <summary>
        /// Resets the <see cref="ToolTipText"/> property to its default value.
        /// </summary>
        protected void ResetToolTipText()
        {
            this.ToolTipText = null;
        }

        /// <summary>
        /// Returns the default value of the <see cref="ToolTipText"/> property.
        /// </summary>
        protected virtual string DefaultToolTipText
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Resolves the displayed text (including the default) into resolvedValue, but returns true
        /// only when the stored text is non-empty.
        /// </summary>
        internal bool IsToolTipTextExplicitlySet(out string resolvedValue)
        {
            resolvedValue = this.ToolTipText;
            return !string.IsNullOrEmpty(this.toolTipText);
        }
        #endregion //ToolTipText
                
        #region UltraLiveTileView API

        #region State

        /// <summary>
        /// Returns the <see cref="TileStates"/> for the tile.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// If <see cref="TileStates.Normal"/> is returned, then the tile is in its normal state, i.e. not &quot;selected&quot; or &quot;active&quot;. 
        /// Otherwise, one or more of the other <see cref="TileStates"/> enumeration values will be returned, e.g. <see cref="TileStates.Selected"/>
        /// </p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TileStates State
        {
            get
            {
                UltraLiveTileView control = this.Control;

                // A tile not attached to a control always reports Normal, whatever flags are
                // stored.
                if (control == null)
                    return TileStates.Normal;

                // Mask off the active flag if the current keyboard focus area isn't the tile area
                TileStates state = this.state;
                if (control.KeyboardFocusArea != Infragistics.Win.UltraWinLiveTileView.Internal.KeyboardFocusArea.TileArea && control.KeyboardFocusArea != Infragistics.Win.UltraWinLiveTileView.Internal.KeyboardFocusArea.None)
                {
                    // Only the returned copy is masked; the stored Active flag survives and
                    // reappears once focus returns to the tile area or to no area.
                    state &= ~TileStates.Active;
                }

                return state;
            }

            // Callers using |= or &= on State read the masked value, so a hidden Active flag is
            // cleared from the stored state when they write it back.
            internal set
            {
                this.state = value;
            }
        }

        #endregion //State

        #region CollapsedImage

        /// <summary>
        /// Provides access to the image that is initially displayed in a tile.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This property is used to initialize the tile when an <see cref="UltraLiveTileView"/> is initially displayed, i.e. prior to it
        /// being expanded unless the value of the <see cref="UltraLiveTileView.Expanded"/> property has been set to true before the
        /// view is initially displayed, and also when a tile has been removed from the view after having been selected which will result
        /// in the view being scrolled back to the first tile. In that case, this image will be displayed in the tile until it is selected
        /// after which point the <see cref="Appearance"/> property will be used to initialize it.
        /// </p>
        /// <p class="body">
        /// If an image could not be resolved based on this property, then it will attempt to resolve the image from the associated
        /// <see cref="LiveTileContent.Image"/> property value as well as the <see cref="TileImage.Scaling"/> and <see cref="TileImage.ImageBackgroundAppearance"/>
        /// metrics based on that property value.
        /// </p>
        /// <p class="note">
        /// <b>Note: </b>Custom tile types may override the method used to resolve the image.
        /// </p>
        /// <p class="note">
        /// <b>Note: </b>The <see cref="TileImage.ShowEllipsis"/> property offers additional configuration for the text that accompanies the image resolved
        /// by this property.
        /// </p>
        /// </remarks>
        /// <seealso cref="SmallImage"/>
        /// <seealso cref="LiveTileAppearance.TextBeneathImage"/>
        /// <seealso cref="LiveTileContent.Image"/>
        /// <seealso cref="LiveTileContent.Text"/>
        /// <seealso cref="UltraLiveTileView.Expanded"/>
        /// <seealso cref="Appearance"/>
        /// <seealso cref="UltraLiveTileViewAppearances.ExpandedTileAppearance"/>
        /// <seealso cref="UltraLiveTileViewAppearances.TextBeneathImageVisible"/>
        [LocalizedDescription("LD_TileBase_CollapsedImage")]
        [LocalizedCategory("LC_Misc")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TileImage CollapsedImage
        {
            get
            {
                // Lazily created like Appearance; ShouldSerializeCollapsedImage checks the field
                // so it never allocates.
                if (this.collapsedImage == null)
                    this.collapsedImage = new TileImage(this);

                return this.collapsedImage;
            }
        }

        /// <summary>
        /// Determines whether to persist the <see cref="CollapsedImage"/> property.
        /// </summary>
        /// <returns>True if the property has been set to a value other than its default.</returns>
        protected bool ShouldSerializeCollapsedImage()
        {
            return this.collapsedImage != null && collapsedImage.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="CollapsedImage"/> property to its default value.
        /// </summary>
        protected void ResetCollapsedImage()
        {
            if (this.collapsedImage != null)
                this.collapsedImage.Reset();
        }

        internal Image GetCollapsedImage(out ImageScaling scaling, out Color transparentColor, out string text)
        {
            text = null;
            // The tile's own image is considered only when it holds non-default settings;
            // otherwise resolution goes straight to the subclass.
            TileImage tileImage = this.ShouldSerializeCollapsedImage() ? this.CollapsedImage : null;

            if (tileImage != null)
            {
                Image image = tileImage.ImageResolved;

                // A configured TileImage that resolves no image still falls through to
                // ResolveCollapsedImage, which also supplies the text; text stays null only on
                // this early-return path.
                if (image != null)
                {
                    scaling = tileImage.Scaling;
                    transparentColor = tileImage.TransparentColorResolved;
                    return tileImage.ImageResolved;
                }
            }

            return this.ResolveCollapsedImage(out scaling, out transparentColor, out text);
        }

        /// <summary>
        /// Invoked to resolve the image to display when the tile is collapsed, e.g. via <see cref="UltraLiveTileView.Expanded"/> being false.
        /// </summary>
        /// <param name="scaling">Returns a value indicating how the image should be scaled in the associated context.</param>
        /// <param name="transparentColor">Returns the value to use when making part of the image transparent.</param>
        /// <param name="text">Returns the associated text for the image.</param>
        internal abstract Image ResolveCollapsedImage(out ImageScaling scaling, out Color transparentColor, out string text);

        #endregion //CollapsedImage

        #region SmallImage 

        /// <summary>
        /// Provides access to the tile image to be displayed when the control is in &quot;small&quot; layout mode.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The image specified by this property will be displayed by the tile instance when the associated <see cref="UltraLiveTileView"/> is configured to use a <see cref="LayoutMode"/>
        /// of <b>Small</b>, i.e. it will be used in lieu of the image resolved via the <see cref="CollapsedImage"/> property.
        /// </p>
        /// <p class="note">
        /// <b>Note: </b>The values of the <see cref="TileImage.Scaling"/> and <see cref="TileImage.ImageBackgroundAppearance"/> properties don't have any effect on the rendering 
        /// of this image.
        /// </p>
        /// <p class="note">
        /// <b>Note: </b>Custom tile types may override the method used to resolve the image.
        /// </p>
        /// </remarks>
        /// <seealso cref="CollapsedImage"/>
        /// <seealso cref="UltraLiveTileView.Expanded"/>
        /// <seealso cref="UltraLiveTileView.LayoutMode"/>
        [LocalizedDescription("LD_TileBase_SmallImage")]
        [LocalizedCategory("LC_Misc")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MultiResolutionTileImageSet SmallImage
        {
            get
            {
                if (this.smallImage == null)
                    this.smallImage = new MultiResolutionTileImageSet(this);

                return this.smallImage;
            }
        }

        /// <summary>
        /// Determines whether to persist the <see cref="SmallImage"/> property.
        /// </summary>
        /// <returns>True if the property has been set to a value other than its default.</returns>
        protected internal bool ShouldSerializeSmallImage()
        {
            return this.smallImage != null && this.smallImage.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="SmallImage"/> property to its default value.
        /// </summary>
        protected void ResetSmallImage()
        {
            if (this.smallImage != null)
                this.smallImage.Reset();
        }
        #endregion //SmallImage

        #region UIRole

        /// <summary>
        /// Gets a reference to the <see cref="UIRole"/> in effect
        /// </summary>
        internal UIRole UIRole
        {
            get
            {
                UltraLiveTileView control = this.Control;

                if (control == null)
                    return null;

                // LiveTile instances get their own style role; every other tile type shares the
                // generic Tile role.
                return StyleUtils.GetRole(control, this is LiveTile ? StyleUtils.Role.LiveTileViewLiveTile : StyleUtils.Role.LiveTileViewTile);
            }
        }

        #endregion //UIRole

        #region LayoutDimensions

        internal Size LayoutDimensions
        {
            get
            {
                TileSize currentSize = this.CurrentSizeResolved;
                // Converts the resolved tile size into the column and row span it occupies in the
                // layout grid.
                return TileViewUtilities.GetColRowSpan(currentSize);
            }
        }

        internal Point GridPosition
        {
            get
            {
                UltraLiveTileView control = this.Control;

                // Without a control the position is Point.Empty, not the stored value.
                if (control == null)
                    return Point.Empty;

                // Makes the control's layout bounds current before reading, since the stored
                // position is only valid after the layout has been computed.
                control.InternalMetrics.Bounds.VerifyContents(false);

                return this.gridPosition;
            }
            set { this.gridPosition = value; }
        }
        #endregion //LayoutDimensions

        #region Index

        /// <summary>
        /// Returns the index of the tile within its <see cref="TileGroup"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Index
        {
            get
            {
                IKeyedCollection collection = this.Collection;
                // Returns -1 when the tile is in no collection.
                return null == collection ? -1 : collection.GetIndexHelper(this, ref this.index);
            }
        }
        #endregion //Index

        #region IsInView

        /// <summary>
        /// Returns true if the tile is currently displayed within the associated <see cref="UltraLiveTileView"/> control. Otherwise false.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsInView
        {
            get
            {
                UltraLiveTileView control = this.Control;

                if (control == null)
                    return false;

                Rectangle tileRect = control.InternalMetrics.Bounds[this];
                // Called with no flags, this only tests visibility and does not scroll.
                Infragistics.Win.UltraWinLiveTileView.Internal.BringIntoViewFlags flags = Infragistics.Win.UltraWinLiveTileView.Internal.BringIntoViewFlags.None;
                return TileViewUtilities.IsInViewHelper(control, tileRect, flags);
            }
        }
        #endregion //IsInView

        #region HasWideFrames
        /// <summary>
        /// Determines if this tile should display wide frame when expanded. 
        /// </summary>
        protected virtual bool HasWideFrames
        {
            get { return false; }
        }
        #endregion //HasWideFrames

        #region HasLargeFrames
        /// <summary>
        /// Determines if this tile should display large frame when expanded.
        /// </summary>
        protected virtual bool HasLargeFrames
        {
            get { return false; }
        }
        #endregion //HasLargeFrames

        #region Sizing

        /// <summary>
        /// Returns or sets the available tile sizing options.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// If this property returns the same value as the <see cref="UltraLiveTileView.TileSizing"/> property then it means that
        /// either this property has not been set explicitly or it has been explicitly set to the same value as the owning <see cref="UltraLiveTileView"/>.
        /// You can use the <see cref="ResetSizing"/> method to initialize this property to the same value as the resolved by the <see cref="UltraLiveTileView.TileSizing"/> property
        /// for the owning <see cref="UltraLiveTileView"/>.
        /// </p>
        /// </remarks>
        /// <seealso cref="CurrentSizeResolved"/>
        /// <seealso cref="UltraLiveTileView.TileSizing"/>
        /// <seealso cref="ResetSizing"/>
        [LocalizedDescription("LD_TileBase_Sizing")]
        [LocalizedCategory("LC_Misc")]
        [Editor(typeof(FlagsEnumUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public TileSizing Sizing
        {
            get
            {
                // First see if this is explicitly set
                TileSizing tileSizing = TileSizing.None;

                // An explicit value, even None, takes precedence over the control's setting; with
                // no control and nothing set, resolution starts from None.
                if (this.sizing.HasValue)
                {
                    tileSizing = this.sizing.Value;
                }
                else
                {
                    // Otherwise obtain it from the control
                    UltraLiveTileView control = this.Control;

                    if (control != null)
                        tileSizing = control.TileSizing;
                }

                // The subclass always gets the final say, whether the value came from the tile or
                // from the control.
                this.ResolveTileSizing(ref tileSizing);

                return tileSizing;
            }

            set
            {
                // A first assignment always goes through even if it equals the control's value,
                // which marks the setting as explicit and persisted.
                if (this.sizing.HasValue == false || value != this.sizing.Value)
                {
                    TileViewUtilities.ValidateEnum("value", typeof(TileSizing), value);
                    // The subclass check runs after the enum check and before the field is
                    // written, so a thrown exception leaves the previous value untouched.
                    this.VerifyTileSizingValue(value);

                    this.sizing = value;

                    this.NotifyPropChange(PropertyIds.Sizing);
                }
            }
        }

        /// <summary>
        /// Determines whether to persist the <see cref="Sizing"/> property.
        /// </summary>
        /// <returns>True if the property has been explicitly initialized.</returns>
        protected bool ShouldSerializeSizing()
        {
            return this.sizing.HasValue;
        }

        /// <summary>
        /// Resets the <see cref="Sizing"/> property to its default value.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This method can be used to initialize the <see cref="Sizing"/> property to the value of the <see cref="UltraLiveTileView.TileSizing"/> property associated with
        /// the owning <see cref="UltraLiveTileView"/>.
        /// </p>
        /// </remarks>
        /// <seealso cref="Sizing"/>
        /// <seealso cref="UltraLiveTileView.TileSizing"/>
        public void ResetSizing()
        {
            // Notifies only when an explicit value was actually cleared.
            bool hadValue = this.sizing.HasValue;

            this.sizing = null;

            if (hadValue)
                this.NotifyPropChange(PropertyIds.Sizing);
        }

        /// <summary>
        /// Invoked to verify the value to be assigned to the <see cref="Sizing"/> property.
        /// </summary>
        /// <param name="value">The new value.</param>
        protected virtual void VerifyTileSizingValue(TileSizing value)
        {
        }

        #endregion // Sizing

        #endregion //UltraLiveTileView API

        #endregion //Public Properties

        #region Methods

        #region Protected
        /// <summary>
        /// Invoked when the tile has been added to its <see cref="TileGroup.Tiles"/>. 
        /// </summary>
        protected internal virtual void OnAddedToCollection()
        {
        }

        /// <summary>
        /// Invoked when the tile has been removed from its <see cref="TileGroup.Tiles"/>. 
        /// </summary>
        protected internal virtual void OnRemovedFromCollection()
        {
        }
        #endregion //Protected

        #region UltraLiveTileView API
        #region IsSizeAvailable

        /// <summary>
        /// Determines if the specified size is available.
        /// </summary>
        /// <param name="tileSize">Size of the tile.</param>
        /// <param name="observeTileSizing">if set to <c>true</c> [observe tile sizing].</param>
        /// <returns></returns>
        public bool IsSizeAvailable(TileSize tileSize, bool observeTileSizing = true)
        {
            bool available = false;
            // When sizing is not observed, every size is treated as available.
            TileSizing sizing = observeTileSizing ? this.Sizing : TileSizing.All;

            switch (tileSize)
            {
                case TileSize.Small:
                    // Each size maps to a single flag bit; for example, with Sizing set to Small
                    // plus Wide, Medium returns false.
                    available = (sizing & TileSizing.Small) == TileSizing.Small;
                    break;

                case TileSize.Medium:
                    available = (sizing & TileSizing.Medium) == TileSizing.Medium;
                    break;

                case TileSize.Wide:
                    available = (sizing & TileSizing.Wide) == TileSizing.Wide;
                    break;

                case TileSize.Large:
                    available = (sizing & TileSizing.Large) == TileSizing.Large;
                    break;
            }

            // A TileSize value not handled above returns false.
            return available;
        }
        #endregion //IsSizeAvailable
        #endregion //UltraLiveTileView API

        #region Internal
        /// <summary>
        /// Returns the appearance sets from highest to lowest precedence: content, then tile, then
        /// group, then control. Returns null, not an empty array, when none apply.
        /// </summary>
        internal virtual TileAppearanceSet[] GetAppearanceSets()
        {
            List<TileAppearanceSet> list = null;
            ITileContent content = this.CurrentContent;
            TileAppearanceSet contentAppearanceSet = content != null ? content.GetAppearanceSet(false) : null;

            // We also want to collect any TileAppearanceSet instances that may have been assigned to the 
            // content object.
            if (contentAppearanceSet != null)
            {
                if (list == null)
                    list = new List<TileAppearanceSet>();

                // We want the explicitly assigned values to overrride what may be set via the 
                // LiveTileAppearance assigned to the content instance so add it first.
                list.Add(contentAppearanceSet);
            }

            // Check to see if the tile has an appearance set
            if (this.ShouldSerializeAppearance())
            {
                if (list == null)
                    list = new List<TileAppearanceSet>();

                // Only added when it holds non-default values, so reading the lazy Appearance
                // property here never creates an empty set.
                list.Add(this.Appearance);
            }

            // If there is a parent TileGroup then obtain it's TileAppearance set
            TileGroup group = this.Group;

            if (group != null && group.HasTileAppearance == true)
            {
                if (list == null)
                    list = new List<TileAppearanceSet>();

                list.Add(group.TileAppearance);
            }

            UltraLiveTileView control = this.Control;

            // Lastly, obtain the ones from the control
            if (control != null && control.HasTileAppearance)
            {
                if (list == null)
                    list = new List<TileAppearanceSet>();

                list.Add(control.TileAppearance);
            }

            if (list != null)
                return list.ToArray();

            return null;
        }
        #endregion //Internal

        #region Common

        /// <summary>
        /// Overridden. Invoked when the object is being disposed to cleanup instance data.
        /// </summary>
        protected override void OnDispose()
        {
            // Let the base do its thing
            base.OnDispose();

            // Owned sub-objects are disposed and cleared so later null checks treat them as unset.
            if (this.appearanceSet != null)
            {
                this.appearanceSet.Dispose();
                this.appearanceSet = null;
            }

            if (this.collapsedImage != null)
            {
                this.collapsedImage.Dispose();
                this.collapsedImage = null;
            }

            if (this.smallImage != null)
            {
                this.smallImage.Dispose();
                this.smallImage = null;
            }
        }

        /// <summary>
        /// Invoked when one of the object's properties has been modified (deprecated).
        /// </summary>
        /// <param name="propChange">Provides information about the property change.</param>
        protected override void OnObjectPropChanged(PropChangeInfo propChange)
        {
            // The legacy notification path is routed into the same handler as sub-object changes.
            this.OnSubObjectPropChanged(propChange);
        }

        /// <summary>
        /// Invoked when one of the object's properties has been modified.
        /// </summary>
        /// <param name="propChange">Provides information about the property change.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            ((IPropChangeNotify)this).RaisePropChange(propChange);
        }
        #endregion //Common

        #region BringIntoView

        /// <summary>
        /// Brings the tile into view, optionally aligning it along the left side of the view.
        /// </summary>
        /// <param name="alignLeft">If set to <c>true</c> [align left], then the tile is left-aligned within the view.</param>
        public void BringIntoView(bool alignLeft = false)
        {
            UltraLiveTileView control = this.Control;

            if (control == null)
                return;

            Infragistics.Win.UltraWinLiveTileView.Internal.BringIntoViewFlags flags = Infragistics.Win.UltraWinLiveTileView.Internal.BringIntoViewFlags.BringIntoView | Infragistics.Win.UltraWinLiveTileView.Internal.BringIntoViewFlags.AnimateScroll;

            if (alignLeft)
                flags |= Infragistics.Win.UltraWinLiveTileView.Internal.BringIntoViewFlags.LeftAlign;

            Rectangle tileRect = control.InternalMetrics.Bounds[this];
            TileViewUtilities.IsInViewHelper(control, tileRect, flags);
        }
        #endregion //BringIntoView

        internal virtual void ProcessPropChange(PropChangeInfo pci)
        {
        }

        /// <summary>
        /// Determines if the object should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized, otherwise false.</returns>
        public virtual bool ShouldSerialize()
        {
            return this.ShouldSerializeHelper();
        }

        internal virtual bool ShouldSerializeHelper( bool typeConverter = false )
        {
            bool shouldSerialize = false;
            // Short-circuits at the first member that needs persisting. The typeConverter flag is
            // accepted here but not used.
            return shouldSerialize
                || this.ShouldSerializeTag()
                || this.ShouldSerializeKey()
                || this.ShouldSerializeAppearance()
                || this.ShouldSerializeCollapsedImage()
                || this.ShouldSerializeSmallImage()
                || this.ShouldSerializeCurrentSize()
                || this.ShouldSerializeToolTipText()
                || this.ShouldSerializeSizing();
        }
        #endregion //Methods

        #region Static Methods                
        #region ToDisplayString

        /// <summary>
        /// Returns the display text for the specified <see cref="TileSize"/>
        /// </summary>
        /// <param name="tileSize">The value to convert to text</param>
        /// <returns>A display string corresponding to the specified <see cref="TileSize"/></returns>
        public static string ToDisplayString(TileSize tileSize)
        {
            // Looks up a resource string keyed by the enum name, for example TileSize_Wide for
            // TileSize.Wide.
            string displayText = string.Format("TileSize_{0}", tileSize);
            return SR.GetString(displayText);
        }
        #endregion //ToDisplayString
        #endregion //Static Methods

        #region Nested Data Structures

        /// <summary>
        /// Type converter for a tile.
        /// </summary>
        public sealed class TileTypeConverter : InstanceDescriptorExpandableTypeConverterBase<TileBase>
        {
        }
        #endregion //Nested Data Structures

        #region ISerializable 
        /// <summary>
        /// Constructor which initializes the instance based on a serialization stream.
        /// </summary>
        /// <param name="info">Serialization information used on deserialization.</param>
        /// <param name="context">Streaming context used on deserialization</param>
        protected TileBase(SerializationInfo info, StreamingContext context)
        {
            // Entries are matched by name and unknown names are skipped; fields absent from the
            // stream keep their field defaults, such as Medium and an unset sizing.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;

                switch (entry.Name)
                {
                    case "CurrentSize":
                        this.currentSize = (TileSize)Utils.DeserializeProperty(entry, typeof(TileSize), TileSize.Medium);
                        break;

                    case "Sizing":
                        this.sizing = Utils.DeserializeProperty<System.Nullable<TileSizing>>(entry, null);
                        break;

                    case "Appearance":
                        this.appearanceSet = (Utils.DeserializeProperty( entry, typeof( TileAppearanceSet ), null ) as TileAppearanceSet );
                        // Deserialized sub-objects get their owner reattached so their change
                        // notifications reach this tile.
                        this.appearanceSet.Initialize(this);
                        break;

                    case "Key":
                        string key = Utils.DeserializeProperty(entry, typeof(string), null) as string;
                        // A key read from the stream is always stored as explicit, matching
                        // GetObjectData, which writes only explicit keys.
                        this.SetInternalKey(key, true);
                        break;

                    case "CollapsedImage":
                        this.collapsedImage = (Utils.DeserializeProperty( entry, typeof( TileImage ), null ) as TileImage );
                        this.collapsedImage.Initialize( this );
                        break;

                    case "SmallImage":
                        this.smallImage = (Utils.DeserializeProperty( entry, typeof( MultiResolutionTileImageSet ), null ) as MultiResolutionTileImageSet );
                        this.smallImage.Initialize(this);
                        break;

                    case "ToolTipText":
                        this.toolTipText = Utils.DeserializeProperty(entry, typeof(string), null) as string;
                        break;

                    case "Tag":
                        this.DeserializeTag(entry);
                        break;
                }
            }
        }

        /// <summary>
        /// Method that populates the serialization stream which is used on deserialization.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Streaming context used on deserialization</param>
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            bool keyIsExplicit;
            string key = this.GetInternalKey(out keyIsExplicit);

            if (keyIsExplicit)
                Utils.SerializeProperty( info, "Key", key );

            if (this.ShouldSerializeCurrentSize())
                Utils.SerializeProperty(info, "CurrentSize", this.currentSize);

            if (this.ShouldSerializeSizing())
                Utils.SerializeProperty(info, "Sizing", this.sizing);

            if (this.ShouldSerializeAppearance() == true)
                Utils.SerializeProperty(info, "Appearance", this.appearanceSet);

            if (this.ShouldSerializeCollapsedImage() == true)
                Utils.SerializeProperty(info, "CollapsedImage", this.collapsedImage);

            if (this.ShouldSerializeSmallImage() == true)
                Utils.SerializeProperty(info, "SmallImage", this.smallImage);

            if (this.ShouldSerializeToolTipText() == true)
                Utils.SerializeProperty(info, "ToolTipText", this.toolTipText);

            if (this.ShouldSerializeTag())
                this.SerializeTag(info);
        }

        /// <summary>
        /// Returns the GetObjectData
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Streaming context used on deserialization</param>
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            this.GetObjectData(info, context);
        }
        #endregion //ISerializable 

        #region ITileViewOwner Members
        TileBase ITileViewOwner.Tile
        {
            get
            {
                return this;
            }
        }
        #endregion //ITileViewOwner Members

        #region IPropChangeNotify Members

        void IPropChangeNotify.RaisePropChange(PropChangeInfo pci)
        {
            // The subclass may inspect or replace the change info before it is wrapped and
            // forwarded.
            this.VerifyPropChange(ref pci);

            object source = pci != null ? pci.Source : null;
            PropertyIds propId = PropertyIds.None;

            // Changes raised by an owned sub-object are mapped to the matching tile property id;
            // other sources keep None.
            if (source == this.appearanceSet)
                propId = PropertyIds.Appearance;
            else if (source == this.collapsedImage)
                propId = PropertyIds.CollapsedImage;
            else if (source == this.smallImage)
                propId = PropertyIds.SmallImage;

            if (source != this)
            {
                TileViewUtilities.VerifyPropChange(this, propId, pci);
                // Changes from other sources are wrapped so listeners see this tile as the source,
                // with the original change nested inside.
                pci = new PropChangeInfo(this, propId, pci);
            }

            IKeyedCollection collection = this.Collection;

            // Forwarded to the owning collection first, then handled locally by ProcessPropChange.
            if (null != collection)
                collection.RaisePropChange(pci);

            this.ProcessPropChange(pci);
        }

        #endregion //IPropChangeNotify Members

        #region VerifyPropChange
        /// <summary>
        /// Invoked to allow the tile subclass an opportunity to verify or cancel a property change before it makes the change to the internal property values.
        /// </summary>
        /// <param name="pci">The <see cref="PropChangeInfo"/></param>
        /// <remarks>
        /// <p class="body">
        /// After subclass has completed their processing, they should call base method.
        ///  </p>
        /// </remarks>
        protected abstract void VerifyPropChange(ref PropChangeInfo pci);
        #endregion //VerifyPropChange

        #region IAppearanceSetOwner Members

        AppearancesCollection IAppearanceSetOwner.Appearances
        {
            get
            {
                UltraLiveTileView control = this.Control;

                return control != null ? control.Appearances : null;
            }
        }

        #endregion //IAppearanceSetOwner Members

        #region IImageResolver Members

        /// <summary>
        /// The base tile supplies no images of its own through this resolver and always returns
        /// null.
        /// </summary>
        Image IImageResolver.ResolveImage( TileImage image, bool highContrast )
        {
            return null;
        }

        Size IImageResolver.GetImageSize( ResolutionScale resolutionScale, Infragistics.Win.UltraWinLiveTileView.Internal.TileImageSize imageSize )
        {
            UltraLiveTileView control = this.Control;

            if (control == null)
                return Size.Empty;

            return control.Metrics.GetImageSize( resolutionScale, imageSize );
        }

        Color IImageResolver.GetTransparentColor( TileImage image, bool highContrast )
        {
            UltraLiveTileView control = this.Control;

            if (control == null)
                return Color.Transparent;

            return control.ImageTransparentColor;
        }

        ImageScaling IImageResolver.GetImageScaling(TileImage image)
        {
            UltraLiveTileView control = this.Control;

            // Detached tiles fall back to FillWhenLarger instead of the control's setting.
            if (control == null)
                return ImageScaling.FillWhenLarger;

            return control.ImageScaling;
        }

        #endregion //IImageResolver Members

        #region IStateProvider Members

        TileStates IStateProvider.State
        {
            get { return this.State; }
        }

        UIRole IStateProvider.Role
        {
            get { return this.UIRole; }
        }

        void IStateProvider.ResolveAppearance( TileStates state, ref AppearanceData appearance, ref AppearancePropFlags flags )
        {
            UltraLiveTileView control = this.Control;
            Infragistics.Win.UltraWinLiveTileView.Internal.AppearanceManager appMgr = control != null ? control.AppearanceManager : null;

            if (appMgr != null)
                appMgr.ResolveTileAppearance(ref appearance, ref flags, this, null, (Infragistics.Win.UltraWinLiveTileView.Internal.UIStates)state, control.ComponentRole, this.UIRole);
        }

        Color IStateProvider.ResolveSelectionCheckmarkForeColor( Color backgroundColor )
        {
            UltraLiveTileView control = this.Control;
            Infragistics.Win.UltraWinLiveTileView.Internal.AppearanceManager appMgr = control != null ? control.AppearanceManager : null;

            if (appMgr == null)
                return Color.White;

            return appMgr.ResolveSelectionCheckmarkColor(backgroundColor);
        }

        void IStateProvider.SetHotTracking( bool value )
        {
            // Goes through the State property, so the read is masked; see the State setter about
            // the Active flag.
            if (value == true)
                this.State |= TileStates.HotTracking;
            else
                this.State &= ~TileStates.HotTracking;
        }

        #endregion //IStateProvider Members

        #region ISelectableItem Members

        bool ISelectableItem.IsDraggable 
        { 
            get { return false; } 
        }

        bool ISelectableItem.IsSelectable
        {
            get
            {
                UltraLiveTileView control = this.Control;
                // Selectable only when the control is expanded and the tile is already selected.
                return control != null && control.Expanded && (this.state & TileStates.Selected) == TileStates.Selected;
            }
        }

        bool ISelectableItem.IsSelected
        {
            get { return (this.state & TileStates.Selected) == TileStates.Selected; }
        }

        bool ISelectableItem.IsTabStop 
        { 
            get { return false; } 
        }
        #endregion //ISelectableItem Members

        #region IImageSizeProvider Members

        Size IImageSizeProvider.GetImageSize( ResolutionScale resolutionScale, Infragistics.Win.UltraWinLiveTileView.Internal.TileImageSize imageSize )
        {
            UltraLiveTileView control = this.Control;

            if (control == null)
                return Size.Empty;

            return control.Metrics.GetImageSize( resolutionScale, imageSize );
        }

        UltraLiveTileView IAppearanceSetOwner.Control
        {
            get { return this.Control; }
        }
        #endregion //IImageSizeProvider Members

        #region ISupportShouldSerializeHelper implementation
        bool ISupportShouldSerializeHelper.ShouldSerializeHelper(bool typeConverter)
        {
            return this.ShouldSerializeHelper(typeConverter);
        }
        #endregion //ISupportShouldSerializeHelper implementation

        #region IMultiResolutionTileImageSetOwner Members

        UltraLiveTileView IMultiResolutionTileImageSetOwner.Control
        {
            get { return this.Control; }
        }

        /// <summary>
        /// The name is ignored; the tile owns a single image set.
        /// </summary>
        MultiResolutionTileImageSet IMultiResolutionTileImageSetOwner.GetImageSet( string name )
        {
            return this.SmallImage;
        }

        void IMultiResolutionTileImageSetOwner.SetImageSet( string name, MultiResolutionTileImageSet value )
        {
            // The incoming set's values are copied into the tile's own set, which stays owned by
            // this tile.
            this.SmallImage.InitializeFrom(value, this);
        }
        #endregion //IMultiResolutionTileImageSetOwner Members

        #region CurrentContent
        /// <summary>
        /// Returns the tile content instance that will be used for the current layout.
        /// </summary>
        internal abstract ITileContent CurrentContent { get; }
        #endregion //CurrentContent

        #region ResolveTileSizing

        /// <summary>
        /// Invoked when updating the <see cref="Sizing"/> property to resolve the value to be returned.
        /// </summary>
        /// <param name="value">Contains the value resolved from the <see cref="UltraLiveTileView.TileSizing"/> of the associated <see cref="UltraLiveTileView"/>. 
        /// The default is <b>None</b>.</param>
        /// <remarks>
        /// <p class="body">
        /// Invoked when resolving the <see cref="Sizing"/> property. By default the <see cref="Sizing"/> property is 'initialized' with 
        /// the value of the <see cref="UltraLiveTileView.TileSizing"/> property of the <see cref="Control"/>.
        /// </p>
        /// </remarks>
        protected abstract void ResolveTileSizing(ref TileSizing value);
        #endregion //ResolveTileSizing
    }
    #endregion //TileBase class
}
