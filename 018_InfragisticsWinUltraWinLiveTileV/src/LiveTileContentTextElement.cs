using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Win.UltraWinLiveTileView.Internal;

namespace Infragistics.Win.UltraWinLiveTileView
{
    using Infragistics.Shared.Serialization;
    using Infragistics.Win.UltraWinLiveTileView.Designer;
    using Infragistics.Win.UltraWinLiveTileView.UIElements;
    using UltraLiveTileViewLocalizedDescriptionAttribute = Infragistics.Shared.LocalizedDescriptionAttribute;
    using UltraLiveTileViewLocalizedCategoryAttribute = Infragistics.Shared.LocalizedCategoryAttribute;
    using SR = Infragistics.Win.UltraWinLiveTileView.Shared.UltraLiveTileViewResources;

    /// <summary>
    /// LiveTileContentElement subclass that displays text.
    /// </summary>
    [Serializable]
    [TypeConverter( typeof( LiveTileContentTextElement.LiveTileContentTextElementTypeConverter ) )]
    public class LiveTileContentTextElement : LiveTileContentElementBase, ISupportShouldSerializeHelper
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveTileContentTextElement"/> class.
        /// </summary>
        public LiveTileContentTextElement()
            : base()
        {
            // The parameterless constructor starts with no text, a single line and Normal size,
            // matching the field initializers and the values the ShouldSerialize methods treat as
            // defaults.
            this.Initialize( text: null, maxLines: 1, textSize: TileTemplateTextSize.Normal );
        }

        #region Base class overrides

    #region ValidateTypeConverterHelper

        /// <summary>
        /// Type converter for <see cref="LiveTileContentTextElement"/>.
        /// </summary>
        public sealed class LiveTileContentTextElementTypeConverter : InstanceDescriptorExpandableTypeConverterBase<LiveTileContentTextElement>
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="LiveTileContentTextElementTypeConverter"/> class.
            /// </summary>
            public LiveTileContentTextElementTypeConverter()
            {
            }
        }
    #endregion //ValidateTypeConverterHelper

        #endregion //Base class overrides

        /// <summary>
        /// Copies only text, line limit and size from the template; flags and UseAppearanceFontSize
        /// keep their field defaults.
        /// </summary>
        internal LiveTileContentTextElement( LiveTileTemplateText template )
        {
            this.Initialize( text       : template.Text, 
                             maxLines   : template.MaxLines, 
                             textSize   : template.TextSize );
        }

        /// <summary>
        /// The maxLines value passes through unchecked here, so unlike the MaxLines setter a
        /// negative value is stored as is.
        /// </summary>
        internal LiveTileContentTextElement( string text, int maxLines, TileTemplateTextSize textSize )
        {
            this.Initialize( text, maxLines, textSize );
        }

        /// <summary>
        /// Writes the fields directly, so no property change notification is raised and any cached
        /// maxLinesHeight is left untouched.
        /// </summary>
        internal void Initialize( string text, int maxLines, TileTemplateTextSize textSize ) 
        {
            this.text       = text;
            this.maxLines   = maxLines;
            this.textSize   = textSize;
        }

        #endregion //Constructors

        #region Properties

        #region Public Properties

        #region Text

        /// <summary>
        /// Returns or sets the text associated with this content element.
        /// </summary>
        /// <remarks>
        /// <p class="body">Gets/Sets the text associated with this content element. For elements in a live tile template, this value can be overridden at runtime by calling UltraLiveTileView.UpdateCurrentContent and passing a value in the replacementStrings parameter that matches the Key property of the associated element.</p>
        /// </remarks>
        /// <seealso cref="ResetText"/>
        /// <seealso cref="ShouldSerializeText"/>
        /// <seealso cref="LiveTileContentElementBase.Key"/>
        /// <seealso cref="UltraLiveTileView.UpdateCurrentContent"/>
        [UltraLiveTileViewLocalizedDescription( "LD_LiveTileContentTextElement_Text" )]
        [UltraLiveTileViewLocalizedCategory( "LC_Misc" )]
        public string Text
        {
            get
            {
                // A null or empty stored text falls back to the Key, so an element with only a Key
                // still shows that key as its text.
                if ( !string.IsNullOrEmpty( this.text ) )
                    return this.text;

                string key = this.Key;
                if ( !string.IsNullOrEmpty( key ) )
                    return key;

                // The getter never returns null, even when both text and Key are empty.
                return string.Empty;
            }
            set
            {
                // The comparison is against the stored field, not the getter, so setting the Key's
                // value onto an element with no text still counts as a change and stores it.
                if ( value != this.text )
                {
                    this.text = value;
                    this.NotifyPropChange( PropertyIds.Text );
                }
            }
        }

        /// <summary>
        /// Indicates if the value needs to be serialized
        /// </summary>
        /// <seealso cref="Text"/>
        /// <seealso cref="ResetText"/>
        protected bool ShouldSerializeText()
        {
            // Checks the stored field rather than Text so a value that comes only from the Key
            // fallback is not persisted.
            return !string.IsNullOrEmpty( this.text );
        }

        /// <summary>
        /// Resets the value of Text to none
        /// </summary>
        /// <seealso cref="Text"/>
        /// <seealso cref="ShouldSerializeText"/>
        public void ResetText()
        {
            // Setting null brings back the Key fallback in the getter.
            this.Text = null;
        }

        #endregion //Text

        #region TextSize

        /// <summary>
        /// Returns or sets the size of the text font.
        /// </summary>
        /// <remarks>
        /// <p class="body">Gets/Sets the size of the text font that should be used for this element. Most templates only support a single size, 'Normal'. The WideBlock template supports a block font size to make numbers stand out.</p>
        /// </remarks>
        /// <seealso cref="ResetTextSize"/>
        /// <seealso cref="ShouldSerializeTextSize"/>
        [UltraLiveTileViewLocalizedDescription( "LD_LiveTileContentTextElement_TextSize" )]
        [UltraLiveTileViewLocalizedCategory( "LC_Misc" )]
        public TileTemplateTextSize TextSize
        {
            get { return this.textSize; }
            set
            {
                if ( value != this.textSize )
                {
                    this.textSize = value;
                    this.NotifyPropChange( PropertyIds.TextSize );
                }
            }
        }

        /// <summary>
        /// Indicates if the value needs to be serialized
        /// </summary>
        /// <seealso cref="TextSize"/>
        /// <seealso cref="ResetTextSize"/>
        protected bool ShouldSerializeTextSize()
        {
            return this.TextSize != TileTemplateTextSize.Normal;
        }

        /// <summary>
        /// Resets the value of <see cref="TextSize"/> to <see cref="TileTemplateTextSize.Normal"/>
        /// </summary>
        /// <seealso cref="TextSize"/>
        /// <seealso cref="ShouldSerializeTextSize"/>
        public void ResetTextSize()
        {
            this.TextSize = TileTemplateTextSize.Normal;
        }

        #endregion //TextSize

        #region MaxLines

        /// <summary>
        /// Returns or sets the maximum number of text lines.
        /// </summary>
        /// <remarks>
        /// <p class="body">Gets/Sets the maximum number of text lines for this element. If the text to be rendered cannot fit within an element with the specified number of lines, size scaling or clipping will be performed.</p>
        /// </remarks>
        /// <seealso cref="ResetMaxLines"/>
        /// <seealso cref="ShouldSerializeMaxLines"/>
        [UltraLiveTileViewLocalizedDescription( "LD_LiveTileContentTextElement_MaxLines" )]
        [UltraLiveTileViewLocalizedCategory( "LC_Misc" )]
        public int MaxLines
        {
            // Zero is accepted by the setter but reads back as 1; the raw field still holds 0, and
            // the sizing code treats 0 as no line limit.
            get { return Math.Max( this.maxLines, 1 ); }
            set
            {
                if ( value != this.maxLines )
                {
                    // The check sits after the equality test, so assigning the current value never
                    // throws; negative values are rejected before any state changes.
                    if ( value < 0 )
                        throw new ArgumentOutOfRangeException( "value" );

                    // The cached height was computed for the old line count, so it is cleared
                    // before the new value is stored and measured on the next VerifySize.
                    this.maxLinesHeight = null;

                    this.maxLines = value;
                    this.NotifyPropChange( PropertyIds.MaxLines );
                }
            }
        }

        /// <summary>
        /// Indicates if the value needs to be serialized
        /// </summary>
        /// <seealso cref="MaxLines"/>
        /// <seealso cref="ResetMaxLines"/>
        protected bool ShouldSerializeMaxLines()
        {
            // Uses the clamped getter, so a stored 0 is treated like the default 1 and not
            // persisted.
            return this.MaxLines > 1;
        }

        /// <summary>
        /// Resets the value of MaxLines to the default of 1.
        /// </summary>
        /// <seealso cref="MaxLines"/>
        /// <seealso cref="ShouldSerializeMaxLines"/>
        public void ResetMaxLines()
        {
            this.MaxLines = 1;
        }
        #endregion //MaxLines

        #endregion //Public Properties

        #region Private/Internal Properties

        /// <summary>
        /// Created on first write only; the getters below read the field directly so that reading a
        /// flag never allocates the array.
        /// </summary>
        private BitArray Flags
        {
            get
            {
                if ( this.flags == null )
                    this.flags = new BitArray( BitArrayLength );

                return this.flags;
            }
        }

        internal bool FontBold
        {
            // A null array means no flag has been set yet, so every flag reads as false.
            get { return this.flags == null ? false : this.flags[BitArrayIndex_FontBold]; }
            set { this.Flags[BitArrayIndex_FontBold] = value; }
        }

        internal bool RightAlign
        {
            get { return this.flags == null ? false : this.flags[BitArrayIndex_RightAlign]; }
            set { this.Flags[BitArrayIndex_RightAlign] = value; }
        }

        internal bool FixedHeight
        {
            get { return this.flags == null ? false : this.flags[BitArrayIndex_FixedHeight]; }
            set { this.Flags[BitArrayIndex_FixedHeight] = value; }
        }

        internal bool IsLogo
        {
            get { return this.flags == null ? false : this.flags[BitArrayIndex_IsLogo]; }
            set { this.Flags[BitArrayIndex_IsLogo] = value; }
        }

        internal bool IsBadge
        {
            get { return this.flags == null ? false : this.flags[BitArrayIndex_IsBadge]; }
            set { this.Flags[BitArrayIndex_IsBadge] = value; }
        }

        /// <summary>
        /// Returns or sets whether the font size set on the element's appearance is used instead of the template font size.
        /// </summary>
        /// <seealso cref="ResetUseAppearanceFontSize"/>
        /// <seealso cref="ShouldSerializeUseAppearanceFontSize"/>
        public bool UseAppearanceFontSize
        {
            get { return this.useAppearanceFontSize; }
            set
            {
                if ( value != this.useAppearanceFontSize )
                {
                    this.useAppearanceFontSize = value;
                    this.NotifyPropChange( PropertyIds.UseAppearanceFontSize );
                }
            }
        }

        /// <summary>
        /// Indicates if the value needs to be serialized
        /// </summary>
        /// <seealso cref="UseAppearanceFontSize"/>
        /// <seealso cref="ResetUseAppearanceFontSize"/>
        protected bool ShouldSerializeUseAppearanceFontSize()
        {
            // Only true is persisted, because false is the default restored by
            // ResetUseAppearanceFontSize.
            return this.useAppearanceFontSize;
        }

        /// <summary>
        /// Resets the value of <see cref="UseAppearanceFontSize"/> to false
        /// </summary>
        /// <seealso cref="UseAppearanceFontSize"/>
        /// <seealso cref="ShouldSerializeUseAppearanceFontSize"/>
        public void ResetUseAppearanceFontSize()
        {
            this.UseAppearanceFontSize = false;
        }


        #endregion //Private/Internal Properties

        #endregion //Properties

        #region Base class overrides

        /// <summary>
        /// Returns the default size of the element.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                // Return a default size when there are no metrics to avoid creating a metrics object 
                // as this is a generally heavy process.
                UltraLiveTileViewMetrics metrics = this.Metrics;
                // Without metrics or content there is nothing to measure with, so the fixed 100 by
                // 21 size is used.
                if ( metrics == null )
                    return defaultSize;

                ICustomTileContent content = this.Content;
                if ( content == null )
                    return defaultSize;

                ResolutionScale resolutionScale = metrics.Control.ResolutionScale;

                return this.GetDefaultSize( metrics, resolutionScale, null );
            }
        }

        /// <summary>
        /// Measures the text in the font for the given resolution scale and text size, then trims
        /// the result. Null maxWidth means the width is not limited.
        /// </summary>
        internal Size GetDefaultSize( UltraLiveTileViewMetrics metrics, ResolutionScale resolutionScale, int? maxWidth )
        {
            string text                 = this.Text;
            Font font                   = metrics.Internal.FontServer[ resolutionScale, this.TextSize ];
            Size size                   = metrics.MeasureString( text, font, maxWidth, null );
            bool includeBlockDescent    = true;

            // Don't include descent for TextSize.Block if the text is numeric. 
            // That is, this should only apply for tile TextStyle=BlockText. It will apply 
            // if the TextStyle=BlockImageText and the text happens to be numeric but this 
            // test is not expected to be perfect...it's just an attempt to correct for 
            // most cases. In applications they could still supply width/height on the elements 
            // to get the desired behavior.
            if ( 
                   this.TextSize == TileTemplateTextSize.Block 
                && TileViewUtilities.IsNumeric( text ) 
               )
            {
                // We want the size relative to logical units to have the 
                // same height as the font. However the TextRenderer pads 
                // the measurement at the bottom for the ClearType descent
                // and if we don't adjust this our logical rect will be too 
                // tall.
                int cellDescent = TileViewUtilities.GetCellDescent( font );
                // Removes the ClearType descent padding so a numeric Block value is as tall as its
                // font, per the comment above.
                size.Height    -= cellDescent;

                // For multi-line Block elements we just assume
                // we only need the height of a single line, because that looks the best.
                includeBlockDescent = false;
            }

            // restrict the size to maximum width specified.
            if ( maxWidth.HasValue )
                size.Width = Math.Min( size.Width, maxWidth.Value );

            // If block and numeric, the height should not include 
            // the descent.
            if ( includeBlockDescent && this.maxLines > 0 )
            {
                // make sure the height is a max of maxLines * font height. NOTE: We don't 
                // multiply maxLines by a multi-line spacing value  because we are 
                // estimating the size only, we may ultimately render on the line 
                // rather than using up a whole additional line of height.
                size.Height = Math.Min( size.Height, font.Height * this.maxLines );
            }

            return size;
        }

        /// <summary>
        /// Returns Size.Empty when no control or metrics are available; unlike GetDefaultSize no
        /// line or descent trimming is applied.
        /// </summary>
        internal Size GetActualTextSize( int constrainingWidth )
        {
            UltraLiveTileView components = this.Control;
            UltraLiveTileViewMetrics metrics = components == null ? null : components.Metrics;
            if ( metrics == null )
                return Size.Empty;

            string text = this.Text;
            Font font   = metrics.Internal.FontServer[ components.ResolutionScale, this.TextSize ];

            return metrics.MeasureString( text, font, constrainingWidth, null );
        }

        /// <summary>
        /// Called to restrict the size of an element. This method will be called with a size whose width is fixed, but height is constrained to a maximum. This method is responsible for updating the size to conform to any size constraints. Subclasses can override this to ensure that the element does not exceed physical size constraints.
        /// </summary>
        /// <param name="size">The rectangle either returned from the GetSpanRect method or specified by the programmer.</param>
        /// <returns>The size that will actually be used.</returns>
        /// <seealso cref="LiveTileContentElementBase.Width"/>
        /// <seealso cref="LiveTileContentElementBase.Height"/>
        protected override void VerifySize( ref Size size )
        {
            // Single-line elements and empty sizes are left as given; only multi-line elements get
            // a height cap.
            if ( this.maxLines < 2 || size.IsEmpty )
                return;

            int height;
            // The cap is computed once and cached until MaxLines or the size changes, since
            // measuring text is costly.
            if ( !this.maxLinesHeight.HasValue )
            {
                UltraLiveTileView control = this.Control;
                UltraLiveTileViewMetrics metrics = control == null ? null : control.Metrics;
                // Returns without caching when metrics are not available, so the next call tries
                // again.
                if ( metrics == null )
                    return;

                Size defaultSize = this.GetDefaultSize( metrics, control.ResolutionScale, size.Width );

                // fixed height greater than max lines height. Assume it may 
                // be larger than what is required. Just assign the height 
                // as a constraint.
                //
                if ( this.FixedHeight && defaultSize.Height < size.Height )
                    defaultSize = size;

                this.maxLinesHeight = defaultSize.Height;
            }

            // The height can only shrink here: a cap of 60 with a given height of 80 yields 60,
            // and a given 40 stays 40.
            height = Math.Min( this.maxLinesHeight.Value, size.Height );

            size = new Size( size.Width, height ); 
        }

        /// <summary>
        /// Called after the Size property is changed.
        /// </summary>
        /// <param name="value">The new <see cref="Size"/> value.</param>
        protected override void OnSizeChanged( Size value )
        {
            // Any size change invalidates the cached cap, because it was measured against the
            // previous width.
            this.maxLinesHeight = null;
        }

        internal override UIElement GetUIElement( UIElement parent, UIElementsCollection recycled )
        {
            // Reuses a text UI element from the recycled set when one exists, rebinding it to this
            // element instead of allocating a new one.
            TileTextUIElement element = UIElementBase.Recycle( recycled, typeof( TileTextUIElement ), null ) as TileTextUIElement;
            if ( element == null )
                element = new TileTextUIElement( parent, this );
            else
                element.Initialize( this );

            ICustomTileContent content       = this.Content;
            UltraLiveTileView components     = this.Control;
            ResolutionScale contentRScale    = content == null ? ResolutionScale.Scale100pct : content.DesignMetrics.ResolutionScale;
            ResolutionScale viewRScale       = components == null ? ResolutionScale.Scale100pct : components.ResolutionScale;
            // The size is passed to scaling only when it was set explicitly; otherwise only the
            // location is scaled.
            BoundsSpecified specifiedBounds  = this.IsSizeSet ? BoundsSpecified.Location | BoundsSpecified.Size : BoundsSpecified.Location;
            Rectangle rect                   = this.ScaleBounds( this.Bounds, specifiedBounds );
            
            // Bounds are relative to the parent, so they are shifted into the parent's
            // coordinates.
            rect.Offset( parent.Rect.Location );

            element.Rect = rect;

            return element;
        }

        internal override void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags flags, TileBase tile )
        {
            const AppearancePropFlags UseFontSizeFlags = AppearancePropFlags.FontSizeInPoints;

            AppearanceBase appearanceSet    = this.ShouldSerializeAppearance() ? this.Appearance : null;
            UltraLiveTileView components    = tile == null ? null : tile.Control;
            ResolutionScale resolutionScale = components == null ? ResolutionScale.Scale100pct : components.ResolutionScale;
            Infragistics.Win.UltraWinLiveTileView.Internal.Metrics metrics 
                                            = components == null ? null : components.Metrics.Internal;
            Font defaultFont                = metrics == null ? null : metrics.FontServer[resolutionScale, this.TextSize];
            // Records whether the caller still needed the font size before the merges below can
            // clear that flag, so it can be restored afterwards.
            bool useFontSizeStill           = ( (long)flags & (long)UseFontSizeFlags ) == (long)UseFontSizeFlags;

            // For badges, use bold.
            if ( this.IsBadge && AppearanceManager.ShouldResolve( AppearancePropFlags.FontBold, ref appearance, ref flags, global: true ) )
                appearance.FontData.Bold = DefaultableBoolean.True;

            // Element default appearance.
            if ( appearanceSet != null )
                appearanceSet.MergeData( ref appearance, ref flags );

            // Tile appearances.
            AppearanceManager appManager = components == null ? null : components.AppearanceManager;
            if ( appManager != null )
            {
                // Uses tile here without a null check; a non-null appearance manager comes only
                // from a non-null tile, so tile is known to be set.
                AppearanceManager.TileAppearanceContext tileContext = new AppearanceManager.TileAppearanceContext( tile, tile.CurrentContent as LiveTileContentBase );
                tileContext.TextSize    = this.TextSize;
                tileContext.IsLogo      = this.IsLogo;

                appManager.ResolveTileAppearance( ref appearance, ref flags, tileContext, ( UIStates )tile.State, components.ComponentRole, tile.UIRole );
            }

            if ( useFontSizeStill )
            {
                // Restores the FontSizeInPoints request and clears any size merged above, so the
                // size is decided by the rules that follow and not by whichever appearance merged
                // first.
                flags |= UseFontSizeFlags; // reset flags.

                // Neutralize FontSizeInPoints unless we're supposed to use the appearance's size.
                appearance.FontData.SizeInPoints = default(float);
            }

            // If not inherited or defaulted, use element structure's font size.
            if ( AppearanceManager.ShouldResolve( AppearancePropFlags.FontSizeInPoints, ref appearance, ref flags, global: false ) )
            {
                // The appearance's own font size is used only when UseAppearanceFontSize is on and
                // that appearance set the size explicitly; otherwise the template font size is
                // used.
                if ( this.useAppearanceFontSize && appearanceSet != null && appearanceSet.HasPropertyBeenSet( AppearancePropFlags.FontSizeInPoints ) )
                {
                    appearance.FontData.SizeInPoints = appearanceSet.FontData.SizeInPoints;
                    flags = flags & ~AppearancePropFlags.FontSizeInPoints;
                }
                else if ( defaultFont != null )
                {
                    appearance.FontData.SizeInPoints = defaultFont.SizeInPoints;
                    flags = flags & ~AppearancePropFlags.FontSizeInPoints;

                    // FontBold is applied only together with the template font size, not when the
                    // appearance's size is used.
                    if ( this.FontBold )
                    {
                        appearance.FontData.Bold = DefaultableBoolean.True;
                        flags = flags & ~AppearancePropFlags.FontBold;
                    }
                }
            }

            if ( AppearanceManager.ShouldResolve( AppearancePropFlags.TextHAlign, ref appearance, ref flags, global: false ) )
            {
                // Alignment defaults to left unless the element is flagged RightAlign, and only
                // when nothing earlier resolved it.
                appearance.TextHAlign = this.RightAlign ? HAlign.Right : HAlign.Left;
                flags = flags & ~AppearancePropFlags.TextHAlign;
            }
            // Logo text is placed at the bottom; other elements leave vertical alignment to later
            // resolution.
            if ( this.IsLogo && AppearanceManager.ShouldResolve( AppearancePropFlags.TextVAlign, ref appearance, ref flags, global: false ) )
            {
                appearance.TextVAlign = VAlign.Bottom;
                flags = flags & ~AppearancePropFlags.TextVAlign;
            }

            // Element default appearance.
            if ( appearanceSet != null )
                appearanceSet.MergeData( ref appearance, ref flags );

            // Resolve base class appearances last.
            base.ResolveAppearance( ref appearance, ref flags, tile );
        }

        #endregion //Base class overrides

        #region LiveTileContentElement overrides

        /// <summary>
        /// Verify the prop change
        /// </summary>
        /// <param name="pci"></param>
        /// <returns></returns>
        /// <remarks>
        /// <p class="body">Override of the <see cref="Infragistics.Shared.PropChangeNotifier.VerifyPropChange"/> method. Performs property change verification specific to this instance.</p>
        /// </remarks>
        protected override void VerifyPropChange( ref Infragistics.Shared.PropChangeInfo pci )
        {
            base.VerifyPropChange( ref pci );
        }

        #endregion //LiveTileContentElement overrides

        #region ISupportShouldSerializeHelper Members

        bool ISupportShouldSerializeHelper.ShouldSerializeHelper( bool typeConverter )
        {
            return this.ShouldSerializeHelper( typeConverter );
        }

        internal override bool ShouldSerializeHelper( bool typeConverter = false )
        {
            bool ret = false;

            // ret is always false here; the result is true when the base or any of this class's
            // properties differ from their defaults.
            return ret || base.ShouldSerializeHelper( typeConverter )
                       || this.ShouldSerializeMaxLines()
                       || this.ShouldSerializeText()
                       || this.ShouldSerializeTextSize()
                       || this.ShouldSerializeUseAppearanceFontSize();
        }

        #endregion //ISupportShouldSerializeHelper Members

        #region Protected Methods

        /// <summary>
        /// Resets the state of the object.
        /// </summary>
        protected override void Reset()
        {
            base.Reset();

            this.ResetMaxLines();
            this.ResetText();
            this.ResetTextSize();
            this.ResetUseAppearanceFontSize();
        }

        #endregion //Protected Methods

        #region Base Class Overrides

        #region Initialize

        internal void InitializeFrom( LiveTileContentTextElement element )
        {
            base.InitializeFrom( element );

            // The cached height belongs to the source's measured size, so it is cleared instead of
            // copied.
            this.maxLinesHeight             = null;
            this.text                       = element.text;
            this.textSize                   = element.textSize;
            this.maxLines                   = element.maxLines;
            // The flag array is shared with the source, not copied, so setting a flag on one later
            // changes it on the other too.
            this.flags                      = element.flags;
            this.useAppearanceFontSize      = element.useAppearanceFontSize;
        }

        #endregion //Initialize

        #region CloneHelper

        /// <summary>
        /// Creates a copy of this element.
        /// </summary>
        protected override LiveTileContentElementBase CloneHelper()
        {
            // Starts from the public constructor's defaults and then copies every field from this
            // instance.
            LiveTileContentTextElement clone = new LiveTileContentTextElement();            
            clone.InitializeFrom( this );

            return clone;            
        }
        #endregion CloneHelper

        #region Deserialization Constructor

        // Property Subset deserialization constructor
        //
        /// <summary>
        /// Initializes a new <see cref="LiveTileContentTextElement"/>
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Streaming context indicating how and where the appearance data is being transferred.</param>
        protected LiveTileContentTextElement( SerializationInfo info, StreamingContext context )
            : base( info, context )
        {
            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while ( enumerator.MoveNext() )
            {
                SerializationEntry entry = enumerator.Current;

                // Unknown entry names are ignored; a missing entry leaves the field default from
                // the initializers.
                switch ( entry.Name )
                {
                    case "TextSize":
                        this.textSize = (TileTemplateTextSize)Utils.DeserializeProperty( entry, typeof( TileTemplateTextSize ), TileTemplateTextSize.Normal );
                        break;
                    case "MaxLines":
                        // The stored value is not range-checked as the MaxLines setter does.
                        this.maxLines = (int)Utils.DeserializeProperty( entry, typeof( int ), 1 );
                        break;
                    case "Text":
                        this.text = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
                        break;
                    case "UseAppearanceFontSize":
                        this.useAppearanceFontSize = (bool)Utils.DeserializeProperty( entry, typeof( bool ), false );
                        break;
                }
            }
        }
        #endregion //Deserialization Constructor

        #region GetObjectData

        /// <summary>
        /// Used to serialize a LiveTileContentTextElement.
        /// </summary>
        /// <param name="info">The SerializationInfo.</param>
        /// <param name="context">The Context.</param>
        protected override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            base.GetObjectData( info, context );

            // Each property is written only when it differs from its default, matching the keys
            // read by the deserialization constructor.
            if ( this.ShouldSerializeText() )
                Utils.SerializeProperty( info, "Text", this.text );

            if ( this.ShouldSerializeMaxLines() )
                Utils.SerializeProperty( info, "MaxLines", this.maxLines );

            if ( this.ShouldSerializeTextSize() )
                Utils.SerializeProperty( info, "TextSize", this.textSize );

            if ( this.ShouldSerializeUseAppearanceFontSize() )
                Utils.SerializeProperty( info, "UseAppearanceFontSize", this.useAppearanceFontSize );
        }
        #endregion //GetObjectData

        #endregion //Base Class Overrides

        #region Data

        #region Private Members

        private const int BitArrayIndex_FontBold        = 0;
        private const int BitArrayIndex_RightAlign      = 1;
        private const int BitArrayIndex_IsLogo          = 2;
        private const int BitArrayIndex_IsBadge         = 3;
        private const int BitArrayIndex_FixedHeight     = 4;
        /// <summary>
        /// Number of bits in the flags array; it must stay one more than the highest index above.
        /// </summary>
        private const int BitArrayLength                = 5;

        private string              text                        = null;
        private TileTemplateTextSize textSize                   = TileTemplateTextSize.Normal;
        private int                 maxLines                    = 1;
        private bool                useAppearanceFontSize       = false;
        
        /// <summary>
        /// Cached height cap for multi-line text; null means it must be measured again.
        /// </summary>
        private int?                maxLinesHeight              = null;
        private static readonly Size defaultSize                = new Size( 100, 21 );
        private BitArray            flags                       = null;

        #endregion //Private Mmebers

        #endregion //Data
    }
}
