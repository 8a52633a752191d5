using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BackgroundMusicSystem.UI.Utils
{
    /// <summary>
    /// Process-wide cache of GDI+ pens, brushes and fonts. Every object it returns is shared and
    /// owned by the cache. Callers must not dispose it, and must not hold it across idle time,
    /// because a cleanup disposes every cached object at once.
    /// </summary>
    public sealed class GDICache
    {
        // Singleton instance
        private static GDICache _Instance = null;
        /// <summary>
        /// Guards only the creation of the singleton. The Get methods do not take this lock for
        /// their lookups.
        /// </summary>
        private static object _object = new object();

        /// <summary>
        /// Flat list of every object handed out, across all dictionaries. Its Count is what gets
        /// compared against CleanupCacheSize, and its items are what get disposed. The synchronized
        /// wrapper serializes Add calls from any thread.
        /// </summary>
        private ArrayList _arrayList;

        /// <summary>
        /// One dictionary per object kind. Keys are combined hash codes, not the argument values
        /// themselves. All GetColorPen overloads share _CachedColorPens.
        /// </summary>
        private Dictionary<long, Pen> _CachedColorPens;
        private Dictionary<long, Pen> _CachedBrushPens;
        private Dictionary<long, SolidBrush> _SolidBrushes;
        private Dictionary<long, TextureBrush> _textureBrushes;
        private Dictionary<long, Font> _Font;
        private Dictionary<long, LinearGradientBrush> _linearGradientBrushes;
        private Dictionary<long, HatchBrush> _hatchBrushes;
        /// <summary>
        /// One path-gradient dictionary per source type: GraphicsPath, Point[] and PointF[].
        /// </summary>
        private Dictionary<long, PathGradientBrush> _pathGradientBrushes1;
        private Dictionary<long, PathGradientBrush> _pathGradientBrushes2;
        private Dictionary<long, PathGradientBrush> _pathGradientBrushes3;

        /// <summary>
        /// Static so it can be set before the singleton exists. It is also the initial capacity of
        /// _arrayList.
        /// </summary>
        private static int _CleanupCacheSize = 150;
        /// <summary>
        /// Shift applied before each XOR when hashes are combined: key = (a &lt;&lt; 3) ^ b.
        /// Example: hashes 5 and 2 give (5 &lt;&lt; 3) ^ 2 = 40 ^ 2 = 42.
        /// </summary>
        private const int _aConst = 3; // a const for code readablity
                                       // we check the cache size on Idle and clean when _CleanupCacheSize is exceeded

        public static GDICache Instance
        {
            get
            {
                // Double-checked creation. The outer test skips the lock once the instance exists.
                // The inner test stops two threads that both passed the first check from building
                // two instances.
                if (_Instance == null)
                    lock (_object)
                    {
                        if (_Instance == null)
                            _Instance = new GDICache();
                    }
                return _Instance;
            }
        }

        /// <summary>
        /// Same lock that cleanup holds while disposing. Code using cached objects off the UI
        /// thread can lock this so a cleanup cannot dispose them mid-use.
        /// </summary>
        public static object SyncRoot
        {
            get { return Instance._arrayList.SyncRoot; }
        }


        public static int CleanupCacheSize
        {
            get { return _CleanupCacheSize; }
            // Values of 1 or below are ignored and the previous size is kept.
            set
            {
                // don't call GDICache.CleanupCacheSize, which creates an instance if not already created            
                if (value <= 1) return;
                _CleanupCacheSize = value;
            }
        }


        // Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        private GDICache()
        {
            // Application.Idle is raised for the thread that subscribes, so whichever thread first
            // touches Instance decides which message loop drives idle cleanup.
            Application.ApplicationExit += Clean; // clean on application exit
            Application.Idle += Idle; // clean on idle

            _arrayList = ArrayList.Synchronized(new ArrayList(_CleanupCacheSize));

            _CachedColorPens = new Dictionary<long, Pen>();
            _CachedBrushPens = new Dictionary<long, Pen>();
            _SolidBrushes = new Dictionary<long, SolidBrush>();
            _textureBrushes = new Dictionary<long, TextureBrush>();
            _Font = new Dictionary<long, Font>();
            _linearGradientBrushes = new Dictionary<long, LinearGradientBrush>();
            _hatchBrushes = new Dictionary<long, HatchBrush>();
            _pathGradientBrushes1 = new Dictionary<long, PathGradientBrush>();
            _pathGradientBrushes2 = new Dictionary<long, PathGradientBrush>();
            _pathGradientBrushes3 = new Dictionary<long, PathGradientBrush>();
        }

        /// <summary>
        /// With full set to true, everything is disposed whenever anything is cached. With false,
        /// disposal happens only once the total exceeds CleanupCacheSize. Like every static member
        /// here, this creates the singleton on first call.
        /// </summary>
        public static void CleanCache(bool full)
        {
            Instance.Clean(full);
        }

        /// <summary>
        /// Total across all kinds. Every Get adds to one dictionary and to this list together, so
        /// the per-kind counts below sum to this figure.
        /// </summary>
        public static int CachedObjects
        {
            get { return Instance._arrayList.Count; }
        }

        public static int CachedColorPens
        {
            get { return Instance._CachedColorPens.Count; }
        }

        public static int CachedBrushPens
        {
            get { return Instance._CachedBrushPens.Count; }
        }

        public static int CachedFonts
        {
            get { return Instance._Font.Count; }
        }

        public static int CachedHatchBrushes
        {
            get { return Instance._hatchBrushes.Count; }
        }

        public static int CachedLinearGradientBrushes
        {
            get { return Instance._linearGradientBrushes.Count; }
        }

        public static int CachedPathGradientBrushesWithPath
        {
            get { return Instance._pathGradientBrushes1.Count; }
        }

        public static int CachedPathGradientBrushesWithPoint
        {
            get { return Instance._pathGradientBrushes2.Count; }
        }

        public static int CachedPathGradientBrushesWithPointF
        {
            get { return Instance._pathGradientBrushes3.Count; }
        }

        public static int CachedSolidBrushes
        {
            get { return Instance._SolidBrushes.Count; }
        }

        public static int CachedTextureBrushes
        {
            get { return Instance._textureBrushes.Count; }
        }


        // clear all
        private void Clean(bool full)
        {
            // cleanup only works, if there are cached objects available
            if (_arrayList.Count == 0 || (!full && (_arrayList.Count <= _CleanupCacheSize))) return;

            // first dispose all
            lock (_arrayList.SyncRoot)
            {
                // Nothing gets here when the cache is empty, or on a non-full clean with
                // CleanupCacheSize or fewer objects. Disposal runs under the SyncRoot lock, so
                // code holding SyncRoot never has an object disposed under it.
                foreach (IDisposable o in _arrayList)
                    if (o != null)
                        o.Dispose();

                // Dictionaries are cleared in the same lock right after disposal, so no later Get
                // can return a disposed object. All kinds are dropped together, not only the
                // oldest entries.
                _arrayList.Clear();
                _CachedColorPens.Clear();
                _CachedBrushPens.Clear();
                _SolidBrushes.Clear();
                _textureBrushes.Clear();
                _Font.Clear();
                _linearGradientBrushes.Clear();
                _hatchBrushes.Clear();
                _pathGradientBrushes1.Clear();
                _pathGradientBrushes2.Clear();
                _pathGradientBrushes3.Clear();
            }
        }

        /// <summary>
        /// Idle fires after every batch of messages, so this size check runs often. It only
        /// disposes once the total count exceeds CleanupCacheSize.
        /// </summary>
        private void Idle(object sender, EventArgs e)
        {
            Clean(false);
        }

        /// <summary>
        /// Exit handler: does a full cleanup, then unsubscribes both static events so they no
        /// longer reference this instance.
        /// </summary>
        private void Clean(object sender, EventArgs e)
        {
            Clean(true);
            Application.ApplicationExit -= Clean;
            Application.Idle -= Idle;
        }



        /// <summary>
        /// Gets a cached Pen of specified color and width.
        /// </summary>
        /// <param name="color">The Color.</param>
        /// <param name="width">The width of the Pen</param>
        /// <returns>A shared Pen.</returns>
        public Pen GetColorPen(System.Drawing.Color color, float width)
        {
            // The colour hash is widened to long before it is shifted, so none of its bits are lost.
            long HashCode = Convert.ToInt64(color.GetHashCode()) << _aConst ^ width.GetHashCode();

            Pen tmpPen;
            if (!_CachedColorPens.TryGetValue(HashCode, out tmpPen))
            {
                tmpPen = new Pen(color, width);
                _CachedColorPens.Add(HashCode, tmpPen);
                _arrayList.Add(tmpPen);
            }
            return tmpPen;
        }

        /// <summary>
        /// Gets a cached Pen of specified color and width.
        /// </summary>
        /// <param name="color">The Color.</param>
        /// <param name="width">The width of the Pen, with additional cap style parameters.</param>
        /// <param name="startCap">
        /// The cap style used at the beginning of lines drawn with the returned <see cref="System.Drawing.Pen"></see>.
        /// </param>
        /// <param name="endCap">
        /// The cap style used at the end of lines drawn with the returned <see cref="System.Drawing.Pen"></see>.
        /// </param>
        /// <returns>A shared Pen.</returns>
        public Pen GetColorPen(Color color, float width, LineCap startCap,
                               LineCap endCap)
        {
            // Each further argument shifts the running value by another 3 bits before its XOR. The
            // fold runs left to right over color, width, startCap, endCap, so argument order
            // changes the key.
            long HashCode = Convert.ToInt64((((Convert.ToInt64(color.GetHashCode()) << _aConst ^ width.GetHashCode()) << _aConst ^
                                              startCap.GetHashCode()) << _aConst ^ endCap.GetHashCode()));

            Pen tmpPen;
            if (!_CachedColorPens.TryGetValue(HashCode, out tmpPen))
            {
                tmpPen = new Pen(color, width);
                tmpPen.StartCap = startCap;
                tmpPen.EndCap = endCap;
                _CachedColorPens.Add(HashCode, tmpPen);
                _arrayList.Add(tmpPen);
            }
            return tmpPen;
        }

        /// <summary>
        /// Gets a cached Pen of specified color and width.
        /// </summary>
        /// <param name="color">The Color.</param>
        /// <param name="width">The width of the Pen, with additional dash style parameter.</param>
        /// <param name="dashStyle">
        /// The style used for dashed lines drawn with the returned <see cref="System.Drawing.Pen"></see>.
        /// </param> 
        /// <returns>A shared Pen.</returns>
        public Pen GetColorPen(Color color, float width, DashStyle dashStyle)
        {
            // Same fold as above, with dashStyle as the last term.
            long HashCode =
                Convert.ToInt64(((Convert.ToInt64(color.GetHashCode()) << _aConst ^ width.GetHashCode()) << _aConst ^
                                 dashStyle.GetHashCode()));

            Pen tmpPen;
            if (!_CachedColorPens.TryGetValue(HashCode, out tmpPen))
            {
                tmpPen = new Pen(color, width);
                tmpPen.DashStyle = dashStyle;
                _CachedColorPens.Add(HashCode, tmpPen);
                _arrayList.Add(tmpPen);

            }
            return tmpPen;
        }

        /// <summary>
        /// Gets a cached Pen of specified color and width of 1 pixel.
        /// </summary>
        /// <param name="color">The Color.</param>
        /// <returns>A shared Pen.</returns>
        public Pen GetColorPen(Color color)
        {
            // Shares the cache entry produced by GetColorPen(color, 1f).
            return GetColorPen(color, 1.0f);
        }

        /// <summary>
        /// Gets a cached Pen of specified brush and width.
        /// </summary>
        /// <param name="brush">The Brush.</param>
        /// <param name="width">The width of the Pen.</param>
        /// <returns>A shared Pen.</returns>
        public Pen GetBrushPen(Brush brush, float width)
        {
            // Null is rejected up front because the key needs brush.GetHashCode(). Nothing is
            // cached when this throws.
            if (brush == null)
                throw new ArgumentNullException("brush", "Parameter cannot be null.");

            long HashCode = Convert.ToInt64(brush.GetHashCode() << _aConst ^ width.GetHashCode());

            Pen tmpPen;
            if (!_CachedBrushPens.TryGetValue(HashCode, out tmpPen))
            {
                tmpPen = new Pen(brush, width);
                _CachedBrushPens.Add(HashCode, tmpPen);
                _arrayList.Add(tmpPen);
            }
            return tmpPen;
        }

        /// <summary>
        /// Gets a cached Pen of specified brush and width of 1 pixel.
        /// </summary>
        /// <param name="brush">The Brush.</param>
        /// <returns>A shared Pen.</returns>
        public Pen GetBrushPen(Brush brush)
        {
            return GetBrushPen(brush, 1.0f);
        }

        /// <summary>
        /// Gets a cached <see cref="System.Drawing.SolidBrush"></see> with a specified color.
        /// </summary>
        /// <param name="color">The color of the <see cref="System.Drawing.SolidBrush"></see> this method creates.</param>
        /// <returns></returns>
        public SolidBrush GetSolidBrush(Color color)
        {
            // The int hash of the colour is the key and is widened to long for the dictionary.
            int HashCode = color.GetHashCode();

            SolidBrush tmpSolidBrush;
            if (!_SolidBrushes.TryGetValue(HashCode, out tmpSolidBrush))
            {
                tmpSolidBrush = new SolidBrush(color);
                _SolidBrushes.Add(HashCode, tmpSolidBrush);
                _arrayList.Add(tmpSolidBrush);
            }
            return tmpSolidBrush;
        }

        /// <summary>
        /// Gets a cached Brush that paints an area with an image.
        /// </summary>
        /// <param name="image">The Image object with which the new brush paints.</param>
        /// <param name="wrapMode">
        /// A <see cref="System.Drawing.Drawing2D.WrapMode"></see> enumeration that specifies how fills that the
        /// new brush creates are tiled.
        /// </param>
        /// <param name="dstRect">
        /// A <see cref="System.Drawing.RectangleF"></see> structure that bounds the image that defines the new
        /// brushes fill.
        /// </param>
        /// <returns></returns>
        public TextureBrush GetTextureBrush(Image image, WrapMode wrapMode,
                                            RectangleF dstRect)
        {
            // Null is rejected before any key is computed or anything is cached.
            if (image == null)
                throw new ArgumentNullException("image", "Parameter cannot be null.");

            long HashCode = Convert.ToInt64(((image.GetHashCode() << _aConst ^
                                              wrapMode.GetHashCode()) << _aConst ^ dstRect.GetHashCode()));

            TextureBrush tmpTextureBrush;
            if (!_textureBrushes.TryGetValue(HashCode, out tmpTextureBrush))
            {
                tmpTextureBrush = new TextureBrush(image, wrapMode, dstRect);
                _textureBrushes.Add(HashCode, tmpTextureBrush);
                _arrayList.Add(tmpTextureBrush);
            }
            return tmpTextureBrush;
        }

        /// <summary>
        /// Gets a cached Brush that paints an area with an image.
        /// </summary>
        /// <param name="image">The Image object with which the new brush paints.</param>
        /// <param name="wrapMode">
        /// A <see cref="System.Drawing.Drawing2D.WrapMode"></see> enumeration that specifies how fills that the
        /// new brush creates are tiled.
        /// </param>
        /// <param name="dstRect">
        /// A <see cref="System.Drawing.RectangleF"></see> structure that bounds the image that defines the new
        /// brushes fill.
        /// </param>
        /// <returns></returns>
        public TextureBrush GetTextureBrush(Image image, WrapMode wrapMode,
                                            Rectangle dstRect)
        {
            // Converted to RectangleF so both overloads compute the same key and share one brush
            // for the same rectangle.
            return GetTextureBrush(image, wrapMode,
                                   new RectangleF(dstRect.Left, dstRect.Top, dstRect.Width, dstRect.Height));
        }

        /// <summary>
        /// Gets a cached <see cref="System.Drawing.Font"></see> that uses a <see cref="System.Drawing.FontFamily"></see>
        /// with the specified
        /// face, size, style, unit, character set and vertical rendering.
        /// </summary>
        /// <param name="familyName">The family name not case-sensitive, of the new <see cref="System.Drawing.Font"></see>.</param>
        /// <param name="emSize">
        /// The em-size of this new <see cref="System.Drawing.Font"></see> in the units specified by the unit
        /// parameter.
        /// </param>
        /// <param name="style">The <see cref="System.Drawing.FontStyle"></see> of the font of new <see cref="System.Drawing.Font"></see>.</param>
        /// <param name="unit">The unit of measure of the new <see cref="System.Drawing.Font"></see>.</param>
        /// <param name="characterSet">The character set of the new <see cref="System.Drawing.Font"></see>.</param>
        /// <param name="isVerticalFont">Indicates whether to use a vertical font.</param>
        /// <returns></returns>
        public Font GetFont(String familyName, float emSize, FontStyle style, GraphicsUnit unit,
                            byte characterSet, bool isVerticalFont)
        {
            if (familyName == null)
                throw new ArgumentNullException("familyName", "Parameter cannot be null.");

            // Five terms are folded with 3-bit shifts. The last step shifts by only 1 because
            // isVerticalFont hashes to 0 or 1, which fits in one bit.
            long HashCode = Convert.ToInt64(((((familyName.GetHashCode() << _aConst ^
                                                emSize.GetHashCode()) << _aConst ^ style.GetHashCode()) << _aConst ^
                                              unit.GetHashCode()) << _aConst ^ characterSet.GetHashCode()) <<
                                            1 ^ isVerticalFont.GetHashCode());

            Font tmpFont;
            if (!_Font.TryGetValue(HashCode, out tmpFont))
            {
                tmpFont = new Font(familyName, emSize, style, unit, characterSet, isVerticalFont);
                _Font.Add(HashCode, tmpFont);
                _arrayList.Add(tmpFont);
            }
            return tmpFont;
        }

        /// <summary>
        /// Gets a cached <see cref="System.Drawing.Font"></see> of the specified <see cref="System.Drawing.FontFamily"></see> and
        /// <see cref="System.Drawing.FontStyle"></see> sharing the same parent as the specified <see cref="System.Drawing.FontFamily"></see>.
        /// </summary>
        /// <param name="fontFamily">The <see cref="System.Drawing.FontFamily"></see> to base this <see cref="System.Drawing.Font"></see> on.</param>
        /// <param name="emSize">Size of the new font in font design units.</param>
        /// <param name="style">Bitwise combination of the <see cref="System.Drawing.FontStyle"></see> values. For example, bold and italic.</param>
        /// <returns></returns>
        public Font GetFont(FontFamily fontFamily, float emSize, FontStyle style)
        {
            // fontFamily is not checked for null. A null value throws NullReferenceException when
            // its hash is taken, before any Font is built.
            long HashCode =
                Convert.ToInt64((fontFamily.GetHashCode() << _aConst ^ emSize.GetHashCode()) << _aConst ^
                                style.GetHashCode());

            Font tmpFont;
            if (!_Font.TryGetValue(HashCode, out tmpFont))
            {
                tmpFont = new Font(fontFamily, emSize, style);
                _Font.Add(HashCode, tmpFont);
                _arrayList.Add(tmpFont);
            }
            return tmpFont;
        }

        /// <summary>
        /// Gets a cached <see cref="System.Drawing.Font"></see> from an existing <see cref="System.Drawing.Font"></see> and applies the specified <see cref="System.Drawing.FontStyle"></see>.
        /// </summary>
        /// <param name="font">A <see cref="System.Drawing.Font"></see> to apply the new style to.</param>
        /// <param name="style">Bitwise combination of the <see cref="System.Drawing.FontStyle"></see> values. For example, bold and italic. </param>
        /// <returns></returns>
        public Font GetFont(Font font, FontStyle style)
        {
            if (font == null)
                throw new ArgumentNullException("font", "Parameter cannot be null.");

            // The new Font belongs to the cache. The source font stays the caller's to manage.
            long HashCode = Convert.ToInt64(font.GetHashCode() << _aConst ^ style.GetHashCode());

            Font tmpFont;
            if (!_Font.TryGetValue(HashCode, out tmpFont))
            {
                tmpFont = new Font(font, style);
                _Font.Add(HashCode, tmpFont);
                _arrayList.Add(tmpFont);
            }
            return tmpFont;
        }

        /// <summary>
        /// Gets a cached <see cref="System.Drawing.Drawing2D.LinearGradientBrush"></see> with the specified bounding rectangle, colors
        /// and gradient mode.
        /// </summary>
        /// <param name="rect">The bounding <see cref="System.Drawing.Rectangle"></see> that is used with the <see cref="System.Drawing.Drawing2D.LinearGradientBrush"></see>.</param>
        /// <param name="color1">The starting <see cref="System.Drawing.Color"></see> for the gradient.</param>
        /// <param name="color2">The ending <see cref="System.Drawing.Color"></see> for the gradient.</param>
        /// <param name="linearGradientMode">One of the <see cref="System.Drawing.Drawing2D.LinearGradientMode"></see> values that specify the orientation of the gradient. </param>
        /// <returns></returns>
        public LinearGradientBrush GetLinearGradientBrush(Rectangle rect,
                                                          System.Drawing.Color color1, System.Drawing.Color color2,
                                                          LinearGradientMode linearGradientMode)
        {
            // rect, color1, color2 and mode are folded in that order, so swapping the two colours
            // normally gives a different key and a separate brush.
            long HashCode = Convert.ToInt64(((Convert.ToInt64(rect.GetHashCode()) << _aConst ^
                                              color1.GetHashCode()) << _aConst ^ color2.GetHashCode()) << _aConst ^
                                            linearGradientMode.GetHashCode());

            LinearGradientBrush tmpLinearGradientBrush;
            if (!_linearGradientBrushes.TryGetValue(HashCode, out tmpLinearGradientBrush))
            {
                tmpLinearGradientBrush =
                    new LinearGradientBrush(rect, color1, color2, linearGradientMode);
                _linearGradientBrushes.Add(HashCode, tmpLinearGradientBrush);
                _arrayList.Add(tmpLinearGradientBrush);
            }
            return tmpLinearGradientBrush;
        }

        /// <summary>
        /// Gets a cached <see cref="LinearGradientBrush"></see> with the specified bounding
        /// rectangle, colors, and orientation.
        /// </summary>
        /// <param name="rect">The bounding <see cref="System.Drawing.Drawing2D.LinearGradientBrush"></see> that is used with the 
        /// <see cref="System.Drawing.Drawing2D.LinearGradientBrush"></see>.</param>
        /// <param name="color1">The starting <see cref="System.Drawing.Color"></see> for the gradient.</param>
        /// <param name="color2">The ending <see cref="System.Drawing.Color"></see> for the gradient.</param>
        /// <param name="angle">The angle of the gradient's direction in degrees measured clockwise from 
        /// the x axis.</param>
        /// <returns></returns>
        public LinearGradientBrush GetLinearGradientBrush(RectangleF rect,
                                                          System.Drawing.Color color1, System.Drawing.Color color2,
                                                          float angle)
        {
            long HashCode = Convert.ToInt64(((Convert.ToInt64(rect.GetHashCode()) << _aConst ^
                                              color1.GetHashCode()) << _aConst ^ color2.GetHashCode()) << _aConst ^
                                            angle.GetHashCode());

            LinearGradientBrush tmpLinearGradientBrush;
            if (!_linearGradientBrushes.TryGetValue(HashCode, out tmpLinearGradientBrush))
            {
                tmpLinearGradientBrush = new LinearGradientBrush(rect, color1, color2, angle);
                _linearGradientBrushes.Add(HashCode, tmpLinearGradientBrush);
                _arrayList.Add(tmpLinearGradientBrush);
            }
            return tmpLinearGradientBrush;
        }

        /// <summary>
        /// Gets a cached <see cref="System.Drawing.Drawing2D.LinearGradientBrush"></see> with the specified bounding
        /// rectangle, colors, orientation and <paramref name="isAngleScalable"/>.
        /// </summary>
        /// <param name="rect">The bounding <see cref="System.Drawing.Drawing2D.LinearGradientBrush"></see> that is used with the 
        /// <see cref="System.Drawing.Drawing2D.LinearGradientBrush"></see>.</param>
        /// <param name="color1">The starting <see cref="System.Drawing.Color"></see> for the gradient.</param>
        /// <param name="color2">The ending <see cref="System.Drawing.Color"></see> for the gradient.</param>
        /// <param name="angle">The angle of the gradient's direction in degrees measured clockwise from 
        /// the x axis.</param>
        /// <param name="isAngleScalable">If true, only the angle specified by angle is used as the direction for the gradient. Otherwise, the
        /// gradient's direction is a function of the ratio of width to height of the rectangle. For an except of this behaviour, 
        /// see <see cref="System.Drawing.Drawing2D.LinearGradientBrush"></see>.</param>
        /// <returns></returns>
        public LinearGradientBrush GetLinearGradientBrush(RectangleF rect, Color color1,
                                                          Color color2, float angle,
                                                          bool isAngleScalable)
        {
            // The final 1-bit shift leaves room for isAngleScalable (0 or 1). This overload shares
            // _linearGradientBrushes with the other three linear-gradient overloads.
            long HashCode =
                Convert.ToInt64((((Convert.ToInt64(rect.GetHashCode()) << _aConst ^ color1.GetHashCode()) << _aConst ^
                                  color2.GetHashCode()) << _aConst ^ angle.GetHashCode()) << 1 ^
                                isAngleScalable.GetHashCode());

            LinearGradientBrush tmpLinearGradientBrush;
            if (!_linearGradientBrushes.TryGetValue(HashCode, out tmpLinearGradientBrush))
            {
                tmpLinearGradientBrush =
                    new LinearGradientBrush(rect, color1, color2, angle, isAngleScalable);
                _linearGradientBrushes.Add(HashCode, tmpLinearGradientBrush);
                _arrayList.Add(tmpLinearGradientBrush);
            }
            return tmpLinearGradientBrush;
        }

        /// <summary>
        /// Gets a cached <see cref="System.Drawing.Drawing2D.LinearGradientBrush"></see> based on a point.
        /// </summary>
        /// <param name="point1">The starting <see cref="System.Drawing.Point"></see> for the linear gradient.</param>
        /// <param name="point2">The ending <see cref="System.Drawing.Point"></see> for the linear gradient.</param>
        /// <param name="color1">The <see cref="System.Drawing.Color"></see> at the starting <see cref="System.Drawing.Point"></see> of the linear gradient.</param>
        /// <param name="color2">The <see cref="System.Drawing.Color"></see> at the ending <see cref="System.Drawing.Point"></see> of the linear gradient.</param>
        /// <returns></returns>
        public LinearGradientBrush GetLinearGradientBrush(Point point1, Point point2,
                                                          Color color1, Color color2)
        {
            long HashCode = Convert.ToInt64(((Convert.ToInt64(point1.GetHashCode()) << _aConst ^
                                              point2.GetHashCode()) << _aConst ^ color1.GetHashCode()) << _aConst ^
                                            color2.GetHashCode());

            LinearGradientBrush tmpLinearGradientBrush;
            if (!_linearGradientBrushes.TryGetValue(HashCode, out tmpLinearGradientBrush))
            {
                tmpLinearGradientBrush =
                    new LinearGradientBrush(point1, point2, color1, color2);
                _linearGradientBrushes.Add(HashCode, tmpLinearGradientBrush);
                _arrayList.Add(tmpLinearGradientBrush);
            }
            return tmpLinearGradientBrush;
        }

        /// <summary>
        /// Gets a cached <see cref="System.Drawing.Drawing2D.HatchBrush"></see> object that has the specified pattern, foreground
        /// color and background color.
        /// </summary>
        /// <param name="hatchStyle">One of the <see cref="System.Drawing.Drawing2D.HatchStyle"></see> enumeration values that specifies the pattern of the new <see cref="System.Drawing.Drawing2D.HatchBrush"></see>. </param>
        /// <param name="foreColor">The <see cref="System.Drawing.Color"></see> of hatch lines drawn by the new <see cref="System.Drawing.Drawing2D.HatchBrush"></see>.</param>
        /// <param name="backColor">The <see cref="System.Drawing.Color"></see> of spaces between the hatch lines drawn by the new <see cref="System.Drawing.Drawing2D.HatchBrush"></see>.</param>
        /// <returns></returns>
        public HatchBrush GetHatchBrush(HatchStyle hatchStyle, Color foreColor, Color backColor)
        {
            long HashCode = Convert.ToInt64((Convert.ToInt64(hatchStyle.GetHashCode()) << _aConst ^
                                             foreColor.GetHashCode()) << _aConst ^ backColor.GetHashCode());

            HatchBrush tmpHatchBrush;
            if (!_hatchBrushes.TryGetValue(HashCode, out tmpHatchBrush))
            {
                tmpHatchBrush = new HatchBrush(hatchStyle, foreColor, backColor);
                _hatchBrushes.Add(HashCode, tmpHatchBrush);
                _arrayList.Add(tmpHatchBrush);
            }
            return tmpHatchBrush;
        }

        /// <summary>
        /// Gets a cached <see cref="System.Drawing.Drawing2D.PathGradientBrush"></see> for filling the interior of a path.
        /// </summary>
        /// <param name="path">The <see cref="System.Drawing.Drawing2D.GraphicsPath"></see> path that defines the interior of the
        /// <see cref="System.Drawing.Drawing2D.PathGradientBrush"></see>.</param>
        /// <returns></returns>
        public PathGradientBrush GetPathGradientBrush(GraphicsPath path)
        {
            if (path == null)
                throw new ArgumentNullException("path", "Parameter cannot be null.");

            // The key comes from path.GetHashCode() alone. If an edited path keeps the same hash
            // code, the brush built from its earlier shape is returned.
            int HashCode = path.GetHashCode();

            PathGradientBrush tmpPathGradientBrush;
            if (!_pathGradientBrushes1.TryGetValue(HashCode, out tmpPathGradientBrush))
            {
                tmpPathGradientBrush = new PathGradientBrush(path);
                _pathGradientBrushes1.Add(HashCode, tmpPathGradientBrush);
                _arrayList.Add(tmpPathGradientBrush);
            }
            return tmpPathGradientBrush;
        }

        /// <summary>
        /// Gets a cached <see cref="System.Drawing.Drawing2D.PathGradientBrush"></see> for filling the interior of a shape defined by an open
        /// curve of the specified <see cref="System.Drawing.Drawing2D.WrapMode"></see>.
        /// </summary>
        /// <param name="points">An array of <see cref="System.Drawing.Point"></see> structures that define the interior of the <see cref="System.Drawing.Drawing2D.PathGradientBrush"></see>. </param>
        /// <param name="wrapMode">A <see cref="System.Drawing.Drawing2D.WrapMode"></see> that indicates the fill pattern for areas outside the interior.</param>
        /// <returns></returns>
        public PathGradientBrush GetPathGradientBrush(System.Drawing.Point[] points,
                                                      WrapMode wrapMode)
        {
            long HashCode = 0;
            // Points are folded in array order, so the same points in another order give another
            // key. points is not checked for null and throws at points.Length.
            for (int i = 0; i <= points.Length - 1; i++)
            {
                // Example: point hashes 1 and 2 with WrapMode.Clamp (4) fold as (0 << 3) ^ 1 = 1,
                // then (1 << 3) ^ 2 = 10, then (10 << 3) ^ 4 = 84. Unlike the other keys, this
                // fold runs in long arithmetic.
                HashCode = Convert.ToInt64((HashCode << _aConst) ^ Convert.ToInt64(points[i].GetHashCode()));
            }

            HashCode = Convert.ToInt64((HashCode << _aConst) ^ wrapMode.GetHashCode());

            PathGradientBrush tmpPathGradientBrush;
            if (!_pathGradientBrushes2.TryGetValue(HashCode, out tmpPathGradientBrush))
            {
                tmpPathGradientBrush = new PathGradientBrush(points, wrapMode);
                _pathGradientBrushes2.Add(HashCode, tmpPathGradientBrush);
                _arrayList.Add(tmpPathGradientBrush);
            }
            return tmpPathGradientBrush;
        }

        /// <summary>
        /// Gets a cached <see cref="System.Drawing.Drawing2D.PathGradientBrush"></see> for filling the interior of a shape defined by an open
        /// curve.
        /// </summary>
        /// <param name="points">An array of <see cref="System.Drawing.Point"></see> structures that define the interior of the <see cref="System.Drawing.Drawing2D.PathGradientBrush"></see>.</param>
        /// <returns></returns>
        public PathGradientBrush GetPathGradientBrush(Point[] points)
        {
            // Defaults to WrapMode.Clamp, so it shares the entry of an explicit Clamp call with
            // the same points.
            return GetPathGradientBrush(points, WrapMode.Clamp);
        }

        /// <summary>
        /// Gets a cached <see cref="System.Drawing.Drawing2D.PathGradientBrush"></see> for filling the interior of a shape defined by an open
        /// curve of the specified <see cref="System.Drawing.Drawing2D.WrapMode"></see>.
        /// </summary>
        /// <param name="points">An array of <see cref="System.Drawing.PointF"></see> structures that define the interior of the <see cref="System.Drawing.Drawing2D.PathGradientBrush"></see>.</param>
        /// <param name="wrapMode">A <see cref="System.Drawing.Drawing2D.WrapMode"></see> that indicates the fill pattern for areas outside the interior.</param>
        /// <returns></returns>
        public PathGradientBrush GetPathGradientBrush(System.Drawing.PointF[] points,
                                                      WrapMode wrapMode)
        {
            long HashCode = 0;
            for (int i = 0; i <= points.Length - 1; i++)
            {
                // Same fold as the Point[] overload, but kept in a separate dictionary so Point
                // and PointF arrays never share entries.
                HashCode = Convert.ToInt64((HashCode << _aConst) ^ Convert.ToInt64(points[i].GetHashCode()));
            }

            HashCode = Convert.ToInt64((HashCode << _aConst) ^ wrapMode.GetHashCode());

            PathGradientBrush tmpPathGradientBrush;
            if (!_pathGradientBrushes3.TryGetValue(HashCode, out tmpPathGradientBrush))
            {
                tmpPathGradientBrush = new PathGradientBrush(points, wrapMode);
                _pathGradientBrushes3.Add(HashCode, tmpPathGradientBrush);
                _arrayList.Add(tmpPathGradientBrush);
            }
            return tmpPathGradientBrush;
        }

        /// <summary>
        /// Gets a cached <see cref="System.Drawing.Drawing2D.PathGradientBrush"></see> for filling the interior of a shape defined by an open
        /// curve.
        /// </summary>
        /// <param name="points">An array of <see cref="System.Drawing.PointF"></see> structures that define the interior of the <see cref="System.Drawing.Drawing2D.PathGradientBrush"></see>.</param>
        /// <returns></returns>
        public PathGradientBrush GetPathGradientBrush(PointF[] points)
        {
            // Defaults to WrapMode.Clamp, sharing the entry of an explicit Clamp call.
            return GetPathGradientBrush(points, WrapMode.Clamp);
        }
    }
}
