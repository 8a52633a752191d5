/*
 * Caches fonts for the tile view and loads stock images from embedded resources. FontServer keeps
 * one font per pair of ResolutionScale and TileTemplateTextSize in a flat array. Each font is
 * created on first request from the current face name and a size taken from the control's Metrics.
 * A second table holds measurement fonts derived from those fonts, and both caches are disposed
 * and dropped when the control's font name, a FontSizeSet or the DpiAware property changes, then
 * rebuilt on demand. DefaultImages loads each StockImages PNG once, keeps its stream with it, and
 * caches one recolored copy per image for a non-black fore color.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinLiveTileView.Internal;

namespace Infragistics.Win.UltraWinLiveTileView.Internal
{
    #region FontServer

    internal class FontServer : IDisposable
    {
        #region Member Variables

        private UltraLiveTileView control;
        /// <summary>
        /// Flat cache indexed by GetIndex. ReleaseFonts sets it to null, and the next indexer call
        /// reallocates it.
        /// </summary>
        private Font[] fonts;
        /// <summary>
        /// Face name used for every cached font; it follows the control's font name.
        /// </summary>
        private string name;
        /// <summary>
        /// Maps each font passed to GetMeasurementFont to its derived counterpart. Only the values
        /// are disposed here, not the keys.
        /// </summary>
        private Dictionary<Font, Font> measurementFontTable;

        #endregion  // Member Variables

        #region Constructor

        internal FontServer(UltraLiveTileView control)
        {
            this.control = control;
            this.name = control.Font.Name;

            this.control.PropertyChanged  += new PropertyChangedEventHandler( this.OnPropertyChanged );
            this.control.FontChanged += new EventHandler(OnFontChanged);

            // One slot per combination; for example, 3 scale values and 4 text sizes give 12
            // slots.
            int count = Enum.GetValues(typeof(ResolutionScale)).Length;
            count *= Enum.GetValues(typeof(TileTemplateTextSize)).Length;
            fonts = new Font[count];
        }

        #endregion Constructor

        #region Methods

        #region Internal

        internal string Name
        {
            get { return this.name; }
            set
            {
                // Only a different name clears the caches; setting the same name keeps them.
                if (value != name)
                {
                    this.name = value;
                    this.Dirty();
                }
            }
        }

        /// <summary>
        /// Returns a cached font shared by every caller. ReleaseFonts disposes it, so callers must
        /// not.
        /// </summary>
        internal Font this[ResolutionScale resolutionScale, TileTemplateTextSize size]
        {
            get
            {
                int count = 0;
                // count is the total slot count, used to reallocate the array after ReleaseFonts
                // has set it to null.
                int index = GetIndex( resolutionScale, size, out count );

                if (fonts == null)
                {
                    this.fonts = new Font[count];
                }

                if (this.fonts[index] == null)
                {
                    // The point size comes from the control's Metrics for this scale and text
                    // size, and the face from Name.
                    float fontSize = control.Metrics.GetFontSize( resolutionScale, size );

                    // Falls back to a copy of the control's own font when no style can be created.
                    // That copy then sits in the cache.
                    Font font = CreateFontSafe(this.name, fontSize);

                    // BUG 16749 - handle GDI dll failure better

                    this.fonts[index] = font != null ? font : (Font)this.control.Font.Clone();
                }

                return this.fonts[index];
            }
        }

        /// <summary>
        /// Tries the styles in order and keeps the first one that constructs, so a face that
        /// rejects Regular can still yield a Bold font. Returns null when every style throws.
        /// </summary>
        private static Font CreateFontSafe(string name, float size)
        {
            Font goodFont = null;

            FontStyle[] fontStyles = { FontStyle.Regular, FontStyle.Bold, FontStyle.Italic, FontStyle.Underline, FontStyle.Strikeout };
            foreach (FontStyle fs in fontStyles)
            {
                goodFont = TryCreateFont(name, size, fs);
                if (goodFont != null)
                    break;
            }

            return goodFont;
        }

        /// <summary>
        /// Returns null instead of throwing when the Font constructor raises ArgumentException;
        /// other exceptions still propagate.
        /// </summary>
        internal static Font TryCreateFont(String name, float size, FontStyle style)
        {
            // Some user and some machine fonts are reported by GetInstalledFontName, but fail in Font.ctor
            Font goodFont = null;

            try
            {
                goodFont = new Font(name, size, style);
                return goodFont;
            }
            catch (ArgumentException)
            {
            }

            return goodFont;
        }

        /// <summary>
        /// Same as the overload above, but derives the font from an existing one and changes only
        /// its style.
        /// </summary>
        internal static Font TryCreateFont(Font prototype, FontStyle style)
        {
            Font goodFont = null;

            try
            {
                goodFont = new Font(prototype, style);
                return goodFont;
            }
            catch (ArgumentException)
            {
            }

            return goodFont;
        }

        /// <summary>
        /// Returns null for null; otherwise it returns the cached measurement font for the given
        /// font, creating it on first use. The table's initial capacity matches the font cache
        /// size, or 16 when that cache is null.
        /// </summary>
        internal Font GetMeasurementFont(Font font)
        {
            if (font == null)
                return null;

            // Create measurement font hash table.
            //
            if (this.measurementFontTable == null)
                this.measurementFontTable = new Dictionary<Font, Font>(fonts != null ? fonts.Length : 16);

            // Get measurement font from table, based upon specified font.
            //
            Font measurementFont = null;
            if (!this.measurementFontTable.TryGetValue(font, out measurementFont))
            {
                // The measurement font combines Bold, Italic and Underline; when that style cannot
                // be created, a plain clone of the font is stored instead.
                measurementFont = TryCreateFont(font, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline);

                if (measurementFont == null)
                    measurementFont = (Font)font.Clone();

                this.measurementFontTable.Add(font, measurementFont);
            }

            return measurementFont;
        }

        #endregion  // Internal

        #region Private

        /// <summary>
        /// Difference between the line height and the cell ascent, both taken from the measurement
        /// font for this scale and size. For example, a height of 20 and an ascent of 16 give 4.
        /// </summary>
        internal int GetTopOffset(ResolutionScale resolutionScale, TileTemplateTextSize textSize)
        {
            Font textFont = this[resolutionScale, textSize];
            textFont = this.GetMeasurementFont(textFont);
            int ascent = TileViewUtilities.GetCellAscent(textFont);
            int offset = textFont.Height - ascent;

            return offset;
        }

        private static int GetIndex(ResolutionScale resolutionScale, TileTemplateTextSize size)
        {
            int count = 0;
            return GetIndex(resolutionScale, size, out count);
        }

        /// <summary>
        /// Row-major index with the scale as the row: index = scale * sizeCount + size, so scale 1
        /// and size 2 with 4 sizes give 6. Assumes both enums number their values consecutively
        /// from zero.
        /// </summary>
        private static int GetIndex(ResolutionScale resolutionScale, TileTemplateTextSize size, out int count)
        {
            int resolutionCount = Enum.GetValues(typeof(ResolutionScale)).Length;
            int fontSizeCount = Enum.GetValues(typeof(TileTemplateTextSize)).Length;
            count = resolutionCount * fontSizeCount;

            int index = ((int)resolutionScale * fontSizeCount) + (int)size;
            return index;
        }

        /// <summary>
        /// A change whose source is a FontSizeSet, or a change of DpiAware, affects every cached
        /// size, so both caches are released.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            bool dirty = false;

            FontSizeSet fontSizeSet = e.ChangeInfo.Source as FontSizeSet;
            if (fontSizeSet != null)
                dirty = true;
            else if (e.ChangeInfo.PropId is PropertyIds)
            {
                PropertyIds propId = (PropertyIds)e.ChangeInfo.PropId;
                switch (propId)
                {
                    case PropertyIds.DpiAware:
                        dirty = true;
                        break;
                }
            }

            if (dirty == true)
                this.ReleaseFonts();
        }

        /// <summary>
        /// Only the face name is tracked; the sizes come from Metrics, not from the control font.
        /// </summary>
        private void OnFontChanged(object sender, EventArgs e)
        {
            this.Name = this.control.Font.Name;
        }

        internal void Dirty()
        {
            this.ReleaseFonts();
        }

        /// <summary>
        /// Disposes every cached font and measurement font, then drops both containers so they are
        /// rebuilt lazily on the next request.
        /// </summary>
        internal void ReleaseFonts()
        {
            if (this.fonts != null)
            {
                for (int i = 0; i < this.fonts.Length; i++)
                {
                    Font font = this.fonts[i];
                    if (font != null)
                    {
                        font.Dispose();
                        this.fonts[i] = null;
                    }
                }

                this.fonts = null;
            }
            if (this.measurementFontTable != null)
            {
                foreach (Font font in this.measurementFontTable.Values)
                {
                    if (font != null)
                        font.Dispose();
                }

                this.measurementFontTable.Clear();
                this.measurementFontTable = null;
            }
        }

        #endregion  // Private

        #region IDisposable Members

        /// <summary>
        /// Releases the fonts before unhooking. The new delegates compare equal to the ones added
        /// in the constructor, so the handlers are removed.
        /// </summary>
        internal void Dispose()
        {
            this.ReleaseFonts();

            // Unhook
            //
            this.control.PropertyChanged -= new PropertyChangedEventHandler( this.OnPropertyChanged );
            this.control.FontChanged -= new EventHandler(OnFontChanged);

            this.control = null;
        }

        void IDisposable.Dispose()
        {
            this.Dispose();
        }

        #endregion

        #endregion  // Methods
    }

    #endregion  // FontServer

    #region DefaultImages

    internal class DefaultImages : IDisposable
    {
        /// <summary>
        /// Holds, per stock image, the resource stream and the image loaded from it. The stream is
        /// kept because GDI+ needs it open for the lifetime of an image created from a stream.
        /// </summary>
        private Dictionary<StockImages, Tuple<System.IO.Stream, Image>> table = null;
        /// <summary>
        /// Holds one recolored bitmap per stock image, tagged with the color it was made for.
        /// </summary>
        private Dictionary<StockImages, Tuple<Color, Bitmap>> cachedByForeColor = null;

        #region DefaultImages

        public DefaultImages()
            : base()
        {
        }

        #endregion  // DefaultImages

        #region this

        /// <summary>
        /// Compares only the four channels, so a named color and an unnamed one with the same ARGB
        /// values count as equal, which Color's own equality does not guarantee.
        /// </summary>
        private static bool ColorEquals(Color color1, Color color2)
        {
            return color1.R == color2.R && color1.G == color2.G && color1.B == color2.B && color1.A == color2.A;
        }

        public Image this[StockImages id, Color foreColor]
        {
            get
            {
                // For black or an empty color the stock image is returned unchanged; any other
                // color gets a copy with black replaced by that color.
                if (foreColor.IsEmpty || ColorEquals(foreColor, Color.Black))
                    return this[id];

                if (cachedByForeColor == null)
                    cachedByForeColor = new Dictionary<StockImages, Tuple<Color, Bitmap>>();

                Tuple<Color, Bitmap> pair = null;
                // Only the last color per image is cached; a request for a different color removes
                // the entry and builds a new copy.
                if (cachedByForeColor.TryGetValue(id, out pair))
                {
                    if (ColorEquals(pair.Item1, foreColor))
                        return pair.Item2;
                    else
                        cachedByForeColor.Remove(id);
                }
                Bitmap sourceImage = this[id] as Bitmap;
                Bitmap image = AnimationManager.ReplaceColor(sourceImage, Color.Black, foreColor);
                cachedByForeColor.Add(id, new Tuple<Color, Bitmap>(foreColor, image));
                return image;
            }
        }

        /// <summary>
        /// Loads each image once on first request and returns the same Image afterwards. A missing
        /// resource yields null and is looked up again on the next request.
        /// </summary>
        public Image this[StockImages id]
        {
            get
            {
                Tuple<System.IO.Stream, Image> pair = null;

                // Create entry table, or access previously loaded image.
                //
                if (this.table == null)
                    this.table = new Dictionary<StockImages, Tuple<System.IO.Stream, Image>>();
                else if (this.table.TryGetValue(id, out pair))
                    return pair.Item2;

                // Resource names are relative to the namespace of the control type.
                //
                Type type = typeof(UltraLiveTileView);
                // For example, StockImages.Customize becomes "Images.Customize.png", resolved in
                // the namespace of UltraLiveTileView.
                string resourcePath = String.Format( "Images.{0}.png", id.ToString() );

                // Load the resource from the assembly, into the table, and access by path.
                //
                System.IO.Stream stream = type.Module.Assembly.GetManifestResourceStream(type, resourcePath);
                if (stream == null)
                    return null;
                Image image = Image.FromStream(stream);
                pair = new Tuple<System.IO.Stream, Image>(stream, image);
                this.table.Add(id, pair);
                return image;
            }
        }

        #endregion  // this

        #region Public
        
        /// <summary>
        /// Maps an application bar button type to the stock image of the same name. An unrecognized
        /// value reports a debug failure and falls back to Customize.
        /// </summary>
        public static StockImages FromDefaultApplicationBarButtonType(DefaultApplicationBarButtonType buttonType)
        {
            switch (buttonType)
            {
                case DefaultApplicationBarButtonType.Customize:
                    return StockImages.Customize;
                case DefaultApplicationBarButtonType.Resize:
                    return StockImages.Resize;
                case DefaultApplicationBarButtonType.ClearSelection:
                    return StockImages.ClearSelection;
                case DefaultApplicationBarButtonType.TurnLiveTileOn:
                    return StockImages.TurnLiveTileOn;
                case DefaultApplicationBarButtonType.TurnLiveTileOff:
                    return StockImages.TurnLiveTileOff;
                default:
                    TileViewUtilities.DebugFail_UnrecognizedConstant(typeof(DefaultApplicationBarButtonType), buttonType.ToString());
                    return StockImages.Customize;
            }
        }

        #endregion  // Public

        #region IDisposable Members

        /// <summary>
        /// Disposes every loaded image and closes its stream, then disposes the recolored copies.
        /// </summary>
        public void Dispose()
        {
            if (this.table != null)
            {
                foreach (var pair in this.table.Values)
                {
                    System.IO.Stream stream = pair.Item1;
                    Image image = pair.Item2;
                    if (image != null)
                        image.Dispose();
                    if (stream != null)
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                }
            }
            if (cachedByForeColor != null)
            {
                foreach(var pair in cachedByForeColor.Values)
                {
                    Image image = pair.Item2;
                    if (image != null)
                        image.Dispose();
                }
            }
        }
        #endregion IDisposable Members
    }

    #endregion  // DefaultImages
}
