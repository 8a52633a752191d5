/*
 * Computes layout sizes for a live tile view control: control and group areas, tile rows, tile
 * sizes and text sizes measured with the control's graphics. Two nested caches keep the measured
 * text size of each group and each application bar button, plus a single line height for each, and
 * are rebuilt lazily after being dirtied. Property changes reach ProcessPropChange, which bumps
 * the control's metrics version, clears the group text cache and font server, and then dirties the
 * scroll manager and child UI elements. SuspendProcessing and ResumeProcessing bracket batches of
 * changes so the caches are cleared once at the end. HitTest maps a client point to an element and
 * flags, checking the app bar, then the scroll bar, then tiles and groups.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinLiveTileView.UIElements;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinLiveTileView.Internal
{
    internal class Metrics
    {
        #region Constants
        /// <summary>
        /// Sample text measured wherever only a line height is wanted: the group text line, the app
        /// bar button line and value list item heights.
        /// </summary>
        internal const string MeasurementString = "WjÅÇ¡";

        internal const    int GroupBorderWidth     = 2;
        internal const    int MinimumTileRows      = 4;
        #endregion //Constants

        #region Sub-Classes

        #region TextSize (abstract base class)

        /// <summary>
        /// Base for the per-item text size caches; subclasses override ResolveAppearance to supply
        /// their own appearance rules for measuring.
        /// </summary>
        internal class TextSize
        {
            internal Metrics metrics;

            internal TextSize(Metrics metrics)
            {
                this.metrics = metrics;
            }

            /// <summary>
            /// Does nothing here, so a plain TextSize measures with the control font plus the bold,
            /// italic and underline styles set in GetTextSize.
            /// </summary>
            internal virtual void ResolveAppearance(AppearanceSetBase appearanceSet, object context, ref AppearanceData appearance, ref AppearancePropFlags flags, ComponentRole componentRole, UIRole role)
            {
            }

            /// <summary>
            /// Measures text in the appearance resolved for the given context, optionally wrapped
            /// at constrainingWidth and capped at maxLines lines, using a Graphics created from the
            /// control.
            /// </summary>
            internal System.Drawing.Size GetTextSize(string text, AppearanceSetBase appearanceSet, object context, int? constrainingWidth = null, int? maxLines = null)
            {
                UltraLiveTileView control = metrics.control;
                System.Drawing.Size textSize = Size.Empty;

                AppearanceData appearance = new AppearanceData();
                AppearancePropFlags flags = AppearancePropFlags.AllRenderFlags;
                // Bold, italic and underline are set on and their flags cleared so resolution does
                // not replace them; the size is therefore always taken with all three styles on.
                appearance.FontData.Bold = DefaultableBoolean.True;
                flags &= ~AppearancePropFlags.FontBold;
                appearance.FontData.Italic = DefaultableBoolean.True;
                flags &= ~AppearancePropFlags.FontItalic;
                appearance.FontData.Underline = DefaultableBoolean.True;
                flags &= ~AppearancePropFlags.FontUnderline;

                this.ResolveAppearance(appearanceSet, context, ref appearance, ref flags, control.ComponentRole, null);

                #region Create font if need be
                Font baseFont = control.Font;
                Font measurementFont = null;
                // The returned font is either the control font or a font built from the
                // appearance; only the latter comes back in measurementFont and must be disposed
                // here.
                baseFont = Metrics.GetMeasurementFont(baseFont, appearance, out measurementFont);
                #endregion //Create font if need be

                using (Graphics graphics = control.CreateGraphics())
                {
                    textSize = this.metrics.MeasureString(graphics, text, baseFont, constrainingWidth, maxLines);
                }

                // The control's own font is never disposed; only a font created for this
                // measurement is.
                if (measurementFont != null)
                    measurementFont.Dispose();

                return textSize;
            }
        }
        #endregion //TextSize (abstract base class)

        #region GroupTextSize
        /// <summary>
        /// Caches measured group header text sizes per TileGroup, plus one line height used when no
        /// group is given.
        /// </summary>
        internal class _GroupTextSize : TextSize
        {
            /// <summary>
            /// Created on first lookup and dropped by Dirty, so sizes are re-measured after the
            /// next metrics change.
            /// </summary>
            private Dictionary<TileGroup, Size> table;
            private int? height;
            /// <summary>
            /// Size of the localized placeholder shown for an unnamed group in customize mode; kept
            /// outside the table so it applies only while customizing.
            /// </summary>
            private Size unnamedGroupTextSize = Size.Empty;

            internal _GroupTextSize(Metrics metrics)
                : base(metrics)
            {
            }

            /// <summary>
            /// A null group yields width 0 and the height of one line of MeasurementString, used
            /// for the group text area height; a non-null group yields its cached measured text
            /// size.
            /// </summary>
            internal Size this[TileGroup group]
            {
                get
                {
                    Size textSize = Size.Empty;

                    UltraLiveTileView control = metrics.control;

                    #region include group or not

                    if (group == null)
                    {
                        #region Calculate measurement
                        if (!this.height.HasValue)
                        {
                            // Set to 0 before measuring so that a nested request with a null group
                            // during the measurement returns 0 instead of measuring again.
                            this.height = 0;
                            textSize = this.GetTextSize(MeasurementString, control.GroupAppearance, null);
                            this.height = textSize.Height;
                        }
                        #endregion //Calculate measurement

                        return new Size(0, this.height.Value);
                    }


                    #region Create Cache
                    if (this.table == null)
                        this.table = new Dictionary<TileGroup, Size>();
                    #endregion //Create Cache

                    #region Get cached value

                    // Each group is measured once; the size is stored even when empty, so an
                    // unnamed group keeps an empty entry.
                    if (!this.table.TryGetValue(group, out textSize))
                    {
                        #region Calculate new value

                        textSize = this.GetTextSize(group.Text, control.GroupAppearance, group);

                        #endregion //Calculate new value
                    
                        // Add it to the cache
                        //
                        this.table.Add(group, textSize);
                    }
                    #endregion //Get cached value

                    #region Customize Mode Text for Unnamed Group
                    // An empty measured size for a group with no text is swapped for the
                    // placeholder size only while customizing; outside customize mode the group
                    // still reports Size.Empty.
                    if (textSize.IsEmpty &&
                        control.IsCustomizing &&
                        string.IsNullOrEmpty(group.Text))
                    {
                        #region Cache the size of the emptyGroupTextSize
                        if (this.unnamedGroupTextSize.IsEmpty)
                        {

                            string emptyGroupText = SR.GetString("UnnamedGroupCustomizeModeText");

                            this.unnamedGroupTextSize = this.GetTextSize(emptyGroupText, control.GroupAppearance, group);
                        }
                        #endregion //Cache the size of the emptyGroupTextSize

                        // The cached entry stays empty, so leaving customize mode needs no
                        // invalidation.
                        textSize = this.unnamedGroupTextSize;
                    }
                    #endregion //Customize Mode Text for Unnamed Group

                    #endregion //include group or not

                    return textSize;
                }
            }

            /// <summary>
            /// Drops all three cached values so every size is measured again on next access.
            /// </summary>
            internal void Dirty()
            {
                this.table = null;
                this.height = null;
                this.unnamedGroupTextSize = Size.Empty;
            }

            /// <summary>
            /// Measures with the group text area appearance in its normal state; appearanceSet is
            /// not used.
            /// </summary>
            internal override void ResolveAppearance(AppearanceSetBase appearanceSet, object context, ref AppearanceData appearance, ref AppearancePropFlags flags, ComponentRole componentRole, UIRole role)
            {
                this.metrics.control.AppearanceManager.ResolveGroupTextAreaAppearance(ref appearance, ref flags, context as TileGroup, UIStates.Normal);
            }
        }
        #endregion //GroupTextSize

        #region ApplicationBarButtonTextSize
        /// <summary>
        /// Caches measured application bar button text sizes per button, plus one line height for a
        /// null button.
        /// </summary>
        internal class _ApplicationBarButtonTextSize : TextSize
        {
            private Dictionary<ApplicationBarButton, Size> table;
            private int? height;

            internal _ApplicationBarButtonTextSize(Metrics metrics)
                : base(metrics)
            {
            }

            internal Size this[ApplicationBarButton button]
            {
                get
                {
                    Size textSize = Size.Empty;

                    UltraLiveTileView control = metrics.control;

                    #region Button Reference is Null
                    // A null button returns width 0 and the line height of MeasurementString in
                    // the control's font family at the app bar button font size, regular style,
                    // without appearance resolution.
                    if (button == null)
                    {
                        #region Calculate measurement
                        if (!this.height.HasValue)
                        {
                            using (Font measurementFont = FontServer.TryCreateFont(control.Font.Name, control.Metrics.ApplicationBarButtonFontSize, FontStyle.Regular))
                            {
                                using (Graphics graphics = control.CreateGraphics())
                                {
                                    // Set to 0 before measuring so a nested request during the
                                    // measurement sees 0 rather than measuring again.
                                    this.height = 0;
                                    textSize = control.InternalMetrics.MeasureString(graphics, MeasurementString, measurementFont);
                                    this.height = textSize.Height;
                                }
                            }
                        }
                        #endregion //Calculate measurement

                        return new Size(0, this.height.Value);
                    }
                    #endregion //Button Reference is Null

                    #region Create Cache
                    if (this.table == null)
                        this.table = new Dictionary<ApplicationBarButton, Size>();
                    #endregion //Create Cache

                    #region Get cached value

                    if (!this.table.TryGetValue(button, out textSize))
                    {
                        #region Calculate new value

                        // The button's own appearance is passed only when it has been set;
                        // otherwise null is passed and the resolver supplies the appearance.
                        AppearanceSetBase appearanceSet = button.ShouldSerializeAppearance() ? button.Appearance : null;

                        // Text wraps within the button width minus horizontal text padding, e.g.
                        // 80 wide with 4 padding on each side wraps at 72, and is capped at two
                        // lines.
                        int maxWidth = control.Metrics.ApplicationBarButtonSize.Width;
                        maxWidth -= control.Metrics.ApplicationBarTextPadding.Size.Width;

                        textSize = this.GetTextSize(button.Text, appearanceSet, button, maxWidth, 2);
                        #endregion //Calculate new value

                        // Add it to the cache
                        //
                        this.table.Add(button, textSize);
                    }
                    #endregion //Get cached value

                    return textSize;
                }
            }

            /// <summary>
            /// Clears the per-button sizes only; the cached null-button height is kept.
            /// </summary>
            internal void Dirty()
            {
                this.table = null;
            }

            internal override void ResolveAppearance(AppearanceSetBase appearanceSet, object context, ref AppearanceData appearance, ref AppearancePropFlags flags, ComponentRole componentRole, UIRole role)
            {
                // Measures with the resolved app bar button appearance in its normal state.
                this.metrics.control.AppearanceManager.ResolveApplicationBarButtonAppearance(ref appearance, ref flags, context as ApplicationBarButton, RoleState.Normal);
            }
        }
        #endregion //ApplicationBarButtonTextSize
        #endregion //Sub-Classes

        #region Construction

        internal Metrics(UltraLiveTileView control)
        {
            this.control = control;
        }
        #endregion Construction

        #region Properties

        #region GroupArea

        /// <summary>
        /// Client rectangle inside the borders, shrunk by GroupAreaMargin. For a 400x300 borderless
        /// control with a margin of 10 on all sides this is (10, 10, 380, 280).
        /// </summary>
        internal Rectangle GroupArea
        {
            get
            {
                System.Windows.Forms.Padding margin = this.control.Metrics.Current.GroupAreaMargin;

                // Starts at the origin even though the size excludes borders, so the rectangle is
                // relative to the bordered client area.
                Rectangle r = new Rectangle(Point.Empty, this.GetControlSize(false));
                r.X += margin.Left;
                r.Width -= margin.Size.Width;
                r.Y += margin.Top;
                r.Height -= margin.Size.Height;

                return r;
            }
        }
        #endregion //GroupArea

        #region GetControlSize

        /// <summary>
        /// With includeBorders false, subtracts the border widths for the control's BorderStyle
        /// from both dimensions.
        /// </summary>
        internal Size GetControlSize(bool includeBorders)
        {
            Size controlSize = this.control.Size;

            if (!includeBorders)
            {
                UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(this.control.BorderStyle);
                controlSize.Width -= borderWidths.Left + borderWidths.Right;
                controlSize.Height -= borderWidths.Top + borderWidths.Bottom;
            }

            return controlSize;
        }
        #endregion //GetControlSize

        #region FontServer

        /// <summary>
        /// Created on first access; ProcessPropChange dirties it and Dispose releases it.
        /// </summary>
        internal FontServer FontServer
        {
            get
            {
                if (this.fontServer == null)
                {
                    this.fontServer = new FontServer(this.control);
                }

                return this.fontServer;
            }
        }
        #endregion //FontServer

        #region Bounds

        /// <summary>
        /// The TileMap is created lazily and kept for the life of this object.
        /// </summary>
        internal TileMap Bounds
        {
            get
            {
                if (this.tileMap == null)
                {
                    this.tileMap = new TileMap(this.control);
                }

                return this.tileMap;
            }
        }
        #endregion //Bounds

        #region MaxTileRows

        /// <summary>
        /// How many small tiles plus spacing fit in the tile area height. Example: 500 pixels with
        /// small tiles of 70 and spacing of 10 gives 500 / 80 = 6 rows.
        /// </summary>
        internal int MaxTileRows
        {
            get
            {
                ResolutionIndependentMetrics metrics = control.Metrics.Current;

                int maxGroupHeight = this.TileAreaHeight;

                // based on any one tile
                int tileExtent = metrics.TileSizeSmall + metrics.TileSpacing;

                int actualMaxes = maxGroupHeight / tileExtent;

                if (control.Collapsed)
                {
                    // In collapsed mode the count is capped at 8 rows.
                    actualMaxes = Math.Min(actualMaxes, 8);
                }

                return actualMaxes;
            }
        }
        #endregion //MaxTileRows

        #region TileAreaHeight

        /// <summary>
        /// Control height without borders, minus the vertical group area margin, the group header
        /// height, 4 more pixels and the horizontal scroll bar height. Example: 600 - 20 - 30 - 4 -
        /// 17 = 529.
        /// </summary>
        private int TileAreaHeight
        {
            get
            {
                ResolutionIndependentMetrics metrics = control.Metrics.Current;

                int height = this.GetControlSize(false).Height;

                System.Windows.Forms.Padding pad = metrics.GroupAreaMargin;
                height -= pad.Size.Height;

                height -= this.GetGroupTextAreaHeight();

                height -= 4;

                height -= metrics.HorizontalScrollBarHeight;

                return height;
            }
        }
        #endregion //TileAreaHeight

        #region TileRows

        /// <summary>
        /// Rows that fit, as in MaxTileRows, clamped to the control's resolved maximum and minimum;
        /// the minimum is applied last, so it wins if it exceeds the maximum or the space
        /// available.
        /// </summary>
        internal int TileRows
        {
            get
            {
                ResolutionIndependentMetrics metrics = control.Metrics.Current;

                int maxGroupHeight = TileAreaHeight;

                // based on any one tile
                int tileExtent = metrics.TileSizeSmall + metrics.TileSpacing;

                int actualMaxes = maxGroupHeight / tileExtent;
                actualMaxes = Math.Min(actualMaxes, control.MaxTileRowsResolved);
                actualMaxes = Math.Max(actualMaxes, control.MinimumTileRowsResolved);

                return actualMaxes;
            }
        }
        #endregion //TileRows

        #region GroupTextSize

        /// <summary>
        /// Created lazily; ProcessPropChange dirties it when metrics change.
        /// </summary>
        internal Metrics._GroupTextSize GroupTextSize
        {
            get
            {
                if (this.groupTextSize == null)
                    this.groupTextSize = new Metrics._GroupTextSize(this);

                return this.groupTextSize;
            }
        }
        #endregion //GroupTextSize

        #region AppBarButtonTextSize

        /// <summary>
        /// Created lazily; ProcessPropChange leaves its cached sizes as they are.
        /// </summary>
        internal Metrics._ApplicationBarButtonTextSize AppBarButtonTextSize
        {
            get
            {
                if (this.appBarButtonTextSize == null)
                    this.appBarButtonTextSize = new Metrics._ApplicationBarButtonTextSize(this);

                return this.appBarButtonTextSize;
            }
        }
        #endregion //AppBarButtonTextSize
        #endregion //Properties

        #region Methods

        #region GetActualTileSize

        /// <summary>
        /// Maps the tile's resolved size to the current scaled metrics; small tiles are square. A
        /// null tile or an unlisted size gives Size.Empty.
        /// </summary>
        internal Size GetActualTileSize(TileBase tile)
        {
            if (tile == null)
                return Size.Empty;

            ResolutionIndependentMetrics metrics = this.control.Metrics.Current;
            switch (tile.CurrentSizeResolved)
            {
                case TileSize.Small:
                    return new Size(metrics.TileSizeSmall, metrics.TileSizeSmall);

                case TileSize.Medium:
                    return metrics.TileSizeMedium;

                case TileSize.Wide:
                    return metrics.TileSizeWide;

                case TileSize.Large:
                    return metrics.TileSizeLarge;
            }

            return Size.Empty;
        }
        #endregion //GetActualTileSize

        #region GetGroupTextAreaHeight
        /// <summary>
        /// Convenience overload that discards the padding.
        /// </summary>
        internal int GetGroupTextAreaHeight()
        {
            System.Windows.Forms.Padding padding = Padding.Empty;
            return this.GetGroupTextAreaHeight(out padding);
        }

        /// <summary>
        /// One line of group text, taken from the group text cache with a null key, plus the top
        /// and bottom GroupTextPadding. Example: a 20 pixel line with padding 5 and 5 gives 30.
        /// </summary>
        internal int GetGroupTextAreaHeight(out Padding padding)
        {
            padding = control.Metrics.Current.GroupTextPadding;

            int height = this.GroupTextSize[null].Height;

            return height + padding.Top + padding.Bottom;
        }
        #endregion //GetGroupTextAreaHeight

        #region IsPointInScrollArea

        /// <summary>
        /// True only when HitTest reports the horizontal scroll bar strip.
        /// </summary>
        internal bool IsPointInScrollArea(Point clientPos)
        {
            HitTestFlags flags = this.HitTest(clientPos);
            return ((flags & HitTestFlags.ScrollBar) == HitTestFlags.ScrollBar);
        }
        #endregion //IsPointInScrollArea

        #region HitTest
        /// <summary>
        /// Convenience overload that discards the hit element.
        /// </summary>
        internal HitTestFlags HitTest(Point clientPos)
        {
            UIElement element = null;

            return HitTest(clientPos, out element);
        }
        /// <summary>
        /// Returns None outside the control element; otherwise Control plus at most one area flag,
        /// with element set to the matching descendant or to the container when nothing more
        /// specific was hit.
        /// </summary>
        internal HitTestFlags HitTest(Point clientPos, out UIElement element)
        {
            element = null;

            UIElement containerElement = control.UIElement;

            if (containerElement == null ||
                !containerElement.Rect.Contains(clientPos))
            {
                return HitTestFlags.None;
            }

            Rectangle r = Rectangle.Empty;

            HitTestFlags flags = HitTestFlags.Control;
            element = containerElement;

            #region Hit App Bar
            // The app bar is checked first as a strip of its height along the bottom edge, so
            // points there never reach the scroll bar or tile tests.
            if (this.control.ApplicationBar.Visible)
            {
                int appBarHeight = this.control.ApplicationBar.Height;
                r = containerElement.Rect;
                r.Height = appBarHeight;
                r.Y = containerElement.Rect.Bottom - appBarHeight;
                if (r.Contains(clientPos))
                {
                    element = containerElement.GetDescendant(typeof(ApplicationBarUIElement));
                    flags |= HitTestFlags.ApplicationBar;
                    return flags;
                }
            }
            #endregion //Hit App Bar

            #region Hit HorizontalScrollBar
            int scrollBarHeight = this.control.Metrics.Current.HorizontalScrollBarHeight;
            r = containerElement.Rect;
            // The scroll bar strip is the bottom HorizontalScrollBarHeight pixels, measured from
            // the container height.
            r.Y = r.Height - scrollBarHeight;
            r.Height = scrollBarHeight;

            if (r.Contains(clientPos))
            {
                element =  containerElement.GetDescendant(typeof(ScrollBarUIElement));
                flags |= HitTestFlags.ScrollBar;
                return flags;
            }
            #endregion Hit HorizontalScrollBar
            
            // Walks up from the deepest element under the point; the first tile, group text area
            // or group met decides the result, so a tile inside a group reports Tile and Group.
            for (UIElement child = containerElement.ElementFromPoint(clientPos); child != null; child = child.Parent)
            {
                if (child is TileUIElement)
                {
                    element = child;
                    flags |= HitTestFlags.Tile;
                    flags |= HitTestFlags.Group;
                    return flags;
                }

                if (child is TileGroupTextAreaUIElement)
                {
                    element = child;
                    flags |= HitTestFlags.GroupTextArea;
                    flags |= HitTestFlags.Group;
                    return flags;
                }

                if (child is TileGroupUIElement)
                {
                    element = child;
                    flags |= HitTestFlags.Group;
                    return flags;
                }
            }

            return flags;
        }
        #endregion //HitTest

        #region MeasureString
        /// <summary>
        /// Measures text for layout, with a wrap width and a cap of maxLines lines. Null or empty
        /// text or a null font gives Size.Empty.
        /// </summary>
        public System.Drawing.Size MeasureString(System.Drawing.Graphics g, string text, System.Drawing.Font font, int? constrainingWidth = null, int? maxLines = null)
        {
            if (string.IsNullOrEmpty(text) || font == null)
                return Size.Empty;

            // Measurement uses the font the FontServer maps the given font to, not the font
            // itself.
            Font measurementFont = this.FontServer.GetMeasurementFont(font);

            SizeF textSize = SizeF.Empty;

            if (constrainingWidth.HasValue)
            {
                textSize = g.MeasureString(text, measurementFont, constrainingWidth.Value);

                textSize = DrawUtility.MeasureString(g, text, measurementFont, constrainingWidth.Value, StringFormat.GenericTypographic);

                if (maxLines.HasValue)
                {
                    // Height is capped at whole font lines. Example: a 15 pixel font and maxLines
                    // 2 caps height at 30 even if the text wraps to three lines.
                    int maxHeight = measurementFont.Height * maxLines.Value;
                    textSize.Height = Math.Min(textSize.Height, maxHeight);
                }
            }
            else
            {
                // Unwrapped text is measured on one line with no width limit.
                textSize = DrawUtility.MeasureString(g, text, measurementFont, 0, StringFormat.GenericTypographic);

                    // add in a little bit extra to make room for the italics
                    //
                    textSize.Width += (int)Math.Ceiling(measurementFont.Height / 2.0f);
            } 
            
            // Both sides are rounded up. Example: an unwrapped width of 100.2 with a 15 pixel font
            // gains 8 and becomes 109.
            int width = (int)Math.Ceiling(textSize.Width);
            int height = (int)Math.Ceiling(textSize.Height);

            // Height is never less than one line of the font, even if the measured height is
            // smaller.
            height = Math.Max(height, measurementFont.Height);

            return new Size(width, height);
        }
        #endregion //MeasureString

        #region GetStaticTileTextAreaHeight

        /// <summary>
        /// Reserves two lines of the font; a null font reserves nothing.
        /// </summary>
        internal int GetStaticTileTextAreaHeight(Font font)
        {
            if (font != null)
            {
                return font.Height * 2;
            }

            return 0;
        }
        #endregion //GetStaticTileTextAreaHeight

        #region GetCollapsedImageSize
        /// <summary>
        /// Both sizes read ImageSizeCollapsed, so the padding is half of a zero width difference,
        /// spread evenly on all four sides.
        /// </summary>
        internal Size GetCollapsedImageSize(out System.Windows.Forms.Padding padding)
        {
            Size maxSize = control.Metrics.ImageSizeCollapsed;

            Size size = control.Metrics.ImageSizeCollapsed;

            padding = new Padding((maxSize.Width - size.Width) / 2);

            return size;
        }

        public int PaddingCollapsed
        {
            get
            {
                // Fixed at 3 pixels.
                return 1 + 2;
            }
        }
        #endregion //GetCollapsedImageSize

        #region MaxGroupTextAreaWidth

        /// <summary>
        /// Width of two wide tiles plus one spacing. Example: wide tiles of 310 and spacing of 10
        /// give 630.
        /// </summary>
        internal int MaxGroupTextAreaWidth
        {
            get
            {
                ResolutionIndependentMetrics metrics = this.control.Metrics.Current;

                // don't measure the width to the scroll bar. it isn't worth it
                int maxWidth = metrics.TileSizeWide.Width;
                int wideTileSpacing = metrics.TileSpacing;
                return maxWidth * 2 + wideTileSpacing;
            }
        }
        #endregion //MaxGroupTextAreaWidth

        #region GetMeasurementFont

        /// <summary>
        /// Returns the font to measure with: the control font when the appearance has no font data
        /// or yields no font, else a new font from the appearance. The out parameter is non-null
        /// only for a new font, which the caller must dispose.
        /// </summary>
        private static Font GetMeasurementFont(Font controlFont, AppearanceData appearance, out Font measurementFont)
        {
            measurementFont = null;

            Font baseFont = controlFont;

            if (appearance.HasFontData)
            {
                measurementFont = appearance.CreateFont(baseFont);

                if (measurementFont != null)
                {
                    baseFont = measurementFont;
                }
            }

            return baseFont;
        }
        #endregion //GetMeasurementFont

        /// <summary>
        /// While suspended, ProcessPropChange and Dirty return at once, so nothing is recalculated.
        /// </summary>
        internal void SuspendProcessing()
        {
            this.suspended = true;
        }

        /// <summary>
        /// Clears the suspension and by default runs Dirty once, so changes made while suspended
        /// are handled.
        /// </summary>
        internal void ResumeProcessing(bool dirty = true)
        {
            this.suspended = false;
            if (dirty)
                this.Dirty();
        }

        /// <summary>
        /// Compares the caller's copy of the size version with the current one and updates the
        /// copy. Example: caller holds 3, version is 4: returns false and the copy becomes 4; the
        /// next call returns true.
        /// </summary>
        internal bool ControlSizeVersionEquals(ref int value)
        {
            bool changed = (value != this.controlSizeVersion);
            value = this.controlSizeVersion;
            return !changed;
        }

        /// <summary>
        /// Increments the version so holders of an older copy see a change on their next
        /// comparison.
        /// </summary>
        internal void BumpControlSizeVersion()
        {
            this.controlSizeVersion++;
        }

        /// <summary>
        /// Reacts to a property change. Listed appearance and selection properties only dirty
        /// layout; every other property, or a null change, also bumps the metrics version and
        /// clears cached text sizes and fonts.
        /// </summary>
        internal void ProcessPropChange(PropChangeInfo pci)
        {
            if (this.suspended)
                return;

            bool hasMetricsChanged = true;

            if (pci != null && pci.PropId is PropertyIds)
            {
                switch ((PropertyIds)pci.PropId)
                {
                    case PropertyIds.Appearances:
                    case PropertyIds.ActiveGroup:
                    case PropertyIds.ActiveTile:
                    case PropertyIds.ImageScaling:
                    case PropertyIds.SelectedTiles:
                    case PropertyIds.ImageTransparentColor:
                    case PropertyIds.SelectionCheckmarkColor:
                        {
                            hasMetricsChanged = false;
                            break;
                        }
                    // A culture change restarts the frame manager and also counts as a metrics
                    // change.
                    case PropertyIds.CultureName:
                        {
                            this.control.FrameManager.Restart();
                            break;
                        }
                    // Expanding or collapsing resets the collapsed mode metrics before the version
                    // is bumped.
                    case PropertyIds.Expanded:
                        {
                            this.control.Metrics.ResetCollapsedModeMetrics();
                            break;
                        }
                }
            }

            if (hasMetricsChanged)
            {
                this.control.Metrics.BumpVersion();

                // The group text cache and the font server are the caches cleared here.
                if (this.groupTextSize != null)
                {
                    this.groupTextSize.Dirty();
                }

                if (this.fontServer != null)
                {
                    this.fontServer.Dirty();
                }
            }

            // Always runs, even for changes that leave metrics alone, so scrolling and child
            // elements are rebuilt for every processed change.
            this.control.ScrollManager.Dirty();
            var uiElement = this.control.UIElement;
            uiElement.DirtyChildElements();
            uiElement.VerifyChildElements();
        }

        /// <summary>
        /// Passes through to the control metrics version comparison, which takes the caller's
        /// stored copy by reference.
        /// </summary>
        internal bool ControlMetricsVersionEquals(ref int value)
        {
            return this.control.Metrics.VersionEquals(ref value);
        }

        /// <summary>
        /// Treated as a full metrics change because the change info is null.
        /// </summary>
        internal void Dirty()
        {
            this.ProcessPropChange(null);
        }

        /// <summary>
        /// Square of 20 pixels at 100% scale, scaled to the current resolution and centered on the
        /// point. Example: if the scaled size is 30, half is 15 and the square is (x - 15, y - 15,
        /// 30, 30).
        /// </summary>
        internal Rectangle GetPanScrollThreshold(Point point)
        {
            ResolutionScale scale = this.control.Metrics.Current.ResolutionScale;
            int areaDimension = ResolutionIndependentMetrics.ScaleInteger(20, ResolutionScale.Scale100Percent, scale);
            int valueHalf = areaDimension / 2;

            return new Rectangle(point.X - valueHalf, point.Y - valueHalf, areaDimension, areaDimension);
        }

        /// <summary>
        /// Uses the default GroupAreaMargin for the control's resolution scale, not the margin
        /// currently set, and returns its left side.
        /// </summary>
        internal int DragScrollAreaWidth
        {
            get
            {
                var metrics = ResolutionIndependentMetrics.GetDefaultPropertyValue(this.control.ResolutionScale, PropertyIds.GroupAreaMargin);
                var groupAreaMargin = (System.Windows.Forms.Padding)metrics;

                return groupAreaMargin.Left;
            }
        }

        /// <summary>
        /// Item height is the value list's ItemHeight or one measured line in the resolved value
        /// list font, whichever is larger.
        /// </summary>
        internal int GetItemHeight(ValueList valueList)
        {
            // if they didn't specify an item height, base this off the font of the 
            // valuelistitem's appearance
            //
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags flags = AppearancePropFlags.AllRenderFlags;

            // these are not complete, so get them from the associated valuelist's
            // appearance
            //
            this.control.AppearanceManager.ResolveValueListAppearance(valueList, ref appearance, ref flags);

            Font appearanceFont = null;
            Font controlFont = this.control.Font;
            // check to see if the appearance has any font settings and if so, 
            // create it based on the control's font as base family/size.
            //
            Font baseFont = Metrics.GetMeasurementFont(controlFont, appearance, out appearanceFont);

            // A zero ItemHeight leaves the measured line height in charge.
            int itemHeight = valueList.ItemHeight;

            using (Graphics graphics = this.control.CreateGraphics())
            {
                Size size = this.control.InternalMetrics.MeasureString(graphics, Metrics.MeasurementString, baseFont);
                itemHeight = Math.Max(itemHeight, size.Height);
            }

            // Only a font created from the appearance is disposed; the control font is left alone.
            if (appearanceFont != null)
            {
                appearanceFont.Dispose();
            }

            return itemHeight;
        }

        /// <summary>
        /// Releases the font server only; the text caches and tile map hold no disposed resources
        /// here.
        /// </summary>
        internal void Dispose()
        {
            if (this.fontServer != null)
            {
                this.fontServer.Dispose();
                this.fontServer = null;
            }
        }
        #endregion Methods
        
        #region Data Members

        /// <summary>
        /// The owning control; every size is read from its metrics, font and elements.
        /// </summary>
        private UltraLiveTileView control;
        private FontServer fontServer;
        private _GroupTextSize groupTextSize;
        private _ApplicationBarButtonTextSize appBarButtonTextSize;
        private TileMap tileMap;
        /// <summary>
        /// Raised by BumpControlSizeVersion and compared by ControlSizeVersionEquals.
        /// </summary>
        private int controlSizeVersion;
        /// <summary>
        /// Set by SuspendProcessing and cleared by ResumeProcessing.
        /// </summary>
        private bool suspended;

        #endregion Data Members
    }
}
