/*
 * Stateless static helpers for the live tile view cover display scaling, color math, input
 * validation, layout geometry, image loading and GDI+ badge drawing. Scale and high-contrast
 * values are read from SystemInformation on every access. The tile-size helpers build the medium,
 * wide and large sizes from one small-tile size plus spacing, and the results agree with the cell
 * spans GetColRowSpan returns. Colors are reduced to HSL lightness to choose black or white text.
 * Each drawing routine paints into the given bounds and restores the caller's SmoothingMode in a
 * finally block, even when drawing throws.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Net;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.UltraWinLiveTileView.Internal;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinLiveTileView
{
    internal class TileViewUtilities
    {
        #region Constants

        /// <summary>
        /// Width thresholds in pixels, compared only against the primary monitor width by
        /// CurrentResolutionScale; a width at or above a threshold selects that scale or a larger
        /// one.
        /// </summary>
        public const int Resolution_Scale180Percent = 2560;
        public const int Resolution_Scale140Percent = 1920;
        public const int Resolution_Scale100Percent = 1366;

        /// <summary>
        /// The tile size, tile spacing and group spacing sets keep fixed ratios: the 100 percent
        /// values 70, 10 and 60 times 0.8, 1.4 and 1.8 give 56/98/126, 8/14/18 and 48/84/108, and
        /// group spacing is always six times tile spacing.
        /// </summary>
        public const int TileSize_Scale180Percent = 126;
        public const int TileSize_Scale140Percent = 98;
        public const int TileSize_Scale100Percent = 70;
        public const int TileSize_Scale80Percent = 56;

        public const int TileSpacing_Scale180Percent = 18;
        public const int TileSpacing_Scale140Percent = 14;
        public const int TileSpacing_Scale100Percent = 10;
        public const int TileSpacing_Scale80Percent = 8;

        public const int GroupSpacing_Scale180Percent = 108;
        public const int GroupSpacing_Scale140Percent = 84;
        public const int GroupSpacing_Scale100Percent = 60;
        public const int GroupSpacing_Scale80Percent = 48;

        /// <summary>
        /// A one-character string holding the null character, distinct from an empty string.
        /// </summary>
        public const string BlankString = "\0";

        /// <summary>
        /// Black and magenta are the colors that the two-argument MapColors overload replaces in an
        /// image, with the requested fore color and with transparency.
        /// </summary>
        public static readonly System.Drawing.Color ForeColorPlaceholder = System.Drawing.Color.Black;
        public static readonly System.Drawing.Color BackColorPlaceholder = System.Drawing.Color.Magenta;

        /// <summary>
        /// The GetWindowsName overloads inspect only the Minor part of a version, so these two
        /// differ for them only through 0 versus 1.
        /// </summary>
        public static readonly System.Version VersionWin8 = new System.Version(8, 0);
        public static readonly System.Version VersionWin81 = new System.Version(8, 1);

        /// <summary>
        /// Joined to a size word to form names such as Square150x150 or Wide310x150. At 100 percent
        /// scale, GetTileSizeMedium(70, 10) is 150 by 150, and the wide and large helpers give 310
        /// by 150 and 310 by 310.
        /// </summary>
        public const string MediumTemplateDimensionString = "150x150";
        public const string WideTemplateDimensionString = "310x150";
        public const string LargeTemplateDimensionString = "310x310";

        /// <summary>
        /// Medium and large both use Square; the two are told apart only by the dimension suffix
        /// added in GetWindowsName.
        /// </summary>
        public const string MediumTemplateSizeString = "Square";
        public const string LargeTemplateSizeString = "Square";
        public const string WideTemplateSizeString = "Wide";

        #endregion //Constants

        #region ResolutionScale

        /// <summary>
        /// Recomputed on every get from the current primary monitor width, with no caching, so a
        /// resolution change is seen on the next read.
        /// </summary>
        public static ResolutionScale CurrentResolutionScale
        {
            get
            {
                // The nested checks walk down from the largest threshold: 2560 or wider gives 180
                // percent, 1920 gives 140 percent, 1600 gives 100 percent, and 1280 falls below
                // 1366 and gives 80 percent.
                int widthPixels = SystemInformation.PrimaryMonitorSize.Width;
                if (widthPixels < Resolution_Scale180Percent)
                {
                    if (widthPixels < Resolution_Scale140Percent)
                    {
                        if (widthPixels < Resolution_Scale100Percent)
                        {
                            return ResolutionScale.Scale80Percent;
                        }

                        return ResolutionScale.Scale100Percent;
                    }

                    return ResolutionScale.Scale140Percent;
                }

                return ResolutionScale.Scale180Percent;
            }
        }

        #endregion //ResolutionScale

        #region HighContract

        public static bool CurrentHighContrast
        {
            get
            {
                // Read live from the system on each access.
                return SystemInformation.HighContrast;
            }
        }

        #endregion //HighContract

        #region Colors

        internal static void MapColors(ImageUIElement imageElement, Color foreColor)
        {
            // Maps the black placeholder to the wanted fore color and the magenta placeholder to
            // transparent, so a glyph drawn in black on magenta can be recolored for any theme.
            MapColors(imageElement, ForeColorPlaceholder, foreColor, BackColorPlaceholder, Color.Transparent);
        }

        internal static void MapColors(ImageUIElement imageElement, Color foreColor, Color newForeColor, Color backColor, Color newBackColor)
        {
            // The element's ColorMaps is replaced by this two-entry array, so any maps set on it
            // earlier are dropped.
            System.Drawing.Imaging.ColorMap[] colorMap = new ColorMap[2] { new ColorMap(), new ColorMap() };
            colorMap[0].OldColor = foreColor;
            colorMap[0].NewColor = newForeColor;
            colorMap[1].OldColor = backColor;
            colorMap[1].NewColor = newBackColor;

            imageElement.ColorMaps = colorMap;
        }

        public static Color GetContrastingForeColor(Color backColor, float threshold = 0.5f)
        {
            // Uses HSL lightness, the mean of the largest and smallest channel, not a weighted
            // brightness. Pure blue (0,0,255) and yellow (255,255,0) both give 0.5, which is not
            // below the default threshold, so both get black text. A gray of 64 gives about 0.25
            // and gets white.
            float luminance = GetLuminance(backColor);
            return luminance < threshold ? Color.White : Color.Black;
        }

        // get luminance of a color
        // http://en.wikipedia.org/wiki/HSV_color_space
        public static float GetLuminance(Color color)
        {
            float h, s, l;
            // Hue and saturation are computed but discarded; only L, in the range 0 to 1, is
            // returned.
            RGBToHSL(color.R, color.G, color.B, out h, out s, out l);
            return l;
        }

        internal static Color HSLToRGB(float hue, float saturation, float luminance)
        {
            // Luminance and saturation are passed in swapped order to match the hue, lightness,
            // saturation order of the called method.
            return XPItemColor.ColorFromHLS(hue, luminance, saturation);
        }

        internal static void RGBToHSL(byte R, byte G, byte B, out float H, out float S, out float L)
        {
            float var_R, var_G, var_B, var_Min, var_Max;

            // RGB data from an interval 0-255 into a real number interval 0-1:
            var_R = R / 255f;
            // Every channel is scaled to 0..1, so H, S and L all come out in 0..1 as well.
            var_G = G / 255f;
            var_B = B / 255f;

            // Min and Max of RGB values and its difference:
            var_Min = System.Math.Min(System.Math.Min(var_R, var_G), var_B);
            var_Max = System.Math.Max(System.Math.Max(var_R, var_G), var_B);

            // A zero difference means a gray, where hue and saturation stay 0 and only L is set.
            // For example, 128,128,128 gives L of about 0.502.
            float del_Max = var_Max - var_Min;

            H = 0f;
            S = 0f;
            L = (float)((var_Max + var_Min) / 2f);

            if (del_Max != 0f)
            {
                // Saturation divides by the sum for dark colors and by its complement for light
                // ones, so it stays within 0..1 on both sides of mid lightness.
                if (L < 0.5f)
                {
                    S = (float)(del_Max / (var_Max + var_Min));
                }
                else
                {
                    S = (float)(del_Max / (2f - var_Max - var_Min));
                }

                // Each del value measures how far a channel is from the maximum, scaled into
                // sixths of the hue circle. For pure red, del_R is 0.5 and del_G and del_B are
                // about 0.667.
                float del_R = (float)(((var_Max - var_R) / 6f + del_Max / 2f) / del_Max);
                float del_G = (float)(((var_Max - var_G) / 6f + del_Max / 2f) / del_Max);
                float del_B = (float)(((var_Max - var_B) / 6f + del_Max / 2f) / del_Max);

                // The branch is picked by the channel that is the maximum, with red checked first
                // when channels tie. For pure red, H = del_B - del_G = 0.
                if (var_R == var_Max)
                {
                    H = del_B - del_G;
                }
                else if (var_G == var_Max)
                {
                    H = (1f / 3f) + del_R - del_B;
                }
                else if (var_B == var_Max)
                {
                    H = (2f / 3f) + del_G - del_R;
                }

                // Hue is wrapped back into 0..1, since the subtractions above can fall slightly
                // outside it.
                if (H < 0f)
                {
                    H += 1;
                }

                if (H > 1)
                {
                    H -= 1;
                }
            }
        }

        public static Infragistics.Win.AppStyling.RoleState ToRoleState(Infragistics.Win.UltraWinLiveTileView.Internal.State state)
        {
            // Each internal state maps one-to-one onto the AppStyling role state with the same
            // name.
            switch (state)
            {
                case Infragistics.Win.UltraWinLiveTileView.Internal.State.Active:
                    return Infragistics.Win.AppStyling.RoleState.Active;
                case Infragistics.Win.UltraWinLiveTileView.Internal.State.HotTracking:
                    return Infragistics.Win.AppStyling.RoleState.HotTracking;
                case Infragistics.Win.UltraWinLiveTileView.Internal.State.Selected:
                    return Infragistics.Win.AppStyling.RoleState.Selected;
                case Infragistics.Win.UltraWinLiveTileView.Internal.State.Normal:
                    return Infragistics.Win.AppStyling.RoleState.Normal;
                case Infragistics.Win.UltraWinLiveTileView.Internal.State.Pressed:
                    return Infragistics.Win.AppStyling.RoleState.Pressed;
                case Infragistics.Win.UltraWinLiveTileView.Internal.State.Expanded:
                    return Infragistics.Win.AppStyling.RoleState.Expanded;
                case Infragistics.Win.UltraWinLiveTileView.Internal.State.Collapsed:
                    return Infragistics.Win.AppStyling.RoleState.Collapsed;
                case Infragistics.Win.UltraWinLiveTileView.Internal.State.Editing:
                    return Infragistics.Win.AppStyling.RoleState.Editing;
            }

            // Any state not listed above, including values outside the enum, styles as Normal.
            return Infragistics.Win.AppStyling.RoleState.Normal;
        }

        #endregion //Colors

        #region Validate Methods

        public static void DebugFail_UnrecognizedConstant(Type enumType, string constantName)
        {
        }

        public static void VerifyCultureName(string value)
        {
            // Only the validation side effect matters here; the resolved culture is discarded.
            CultureInfo unused;
            VerifyCultureName(value, out unused);
        }

        public static void VerifyCultureName(string value, out CultureInfo info)
        {
            // Null or empty input is accepted silently and leaves info null, so callers must allow
            // a null culture.
            info = null;

            if (string.IsNullOrEmpty(value))
                return;

            // verify formatting culture name
            try
            {
                // CultureInfo.GetCultureInfo throws on unknown names. That exception is swallowed
                // so the failure can be reported below as a generic Exception carrying the
                // localized invalid-culture message.
                info = CultureInfo.GetCultureInfo(value);
            }
            catch
            {
            }

            if (info == null)
                throw new Exception(SR.GetString("Exception_InvalidCultureName", value));
        }

        public static void VerifyTimeSpan(TimeSpan value)
        {
            // Zero is allowed; only a negative span throws.
            if (value < TimeSpan.Zero)
                throw new Exception(SR.GetString("Exception_InvalidTimeSpan"));
        }

        #endregion //Validate Methods

        #region CultureInfo

        public static string GetListSeparator(CultureInfo culture = null)
        {
            // A null culture means the thread's current culture, read at call time.
            if (culture == null)
                return CultureInfo.CurrentCulture.TextInfo.ListSeparator;

            return culture.TextInfo.ListSeparator;
        }

        public static string GetPositiveSign(CultureInfo culture = null)
        {
            if (culture == null)
                return CultureInfo.CurrentCulture.NumberFormat.PositiveSign;

            return culture.NumberFormat.PositiveSign;
        }

        #endregion //CultureInfo

        #region PropChange

        /// <summary>
        /// Common method for verifying values for properties.
        /// </summary>
        internal static bool VerifyPropChange(object sender, PropertyIds propId, PropChangeInfo pci)
        {
            return true;
        }

        #endregion PropChange

        #region Tile Sizing

        internal static System.Drawing.Size GetTileSizeMedium(int tileSizeSmall, int tileSpacing)
        {
            // A medium tile spans two small tiles plus the gap between them. Small 70 with spacing
            // 10 gives 150 by 150, and at 140 percent, 98 and 14 give 210 by 210.
            return new Size(tileSizeSmall * 2 + tileSpacing, tileSizeSmall * 2 + tileSpacing);
        }

        internal static System.Drawing.Size GetTileSizeWide(int tileSizeSmall, int tileSpacing)
        {
            Size mediumSize = GetTileSizeMedium(tileSizeSmall, tileSpacing);
            // Two medium widths plus one gap, keeping the medium height. For 70 and 10 that is 310
            // by 150, which equals four small cells and three gaps.
            return new Size(mediumSize.Width * 2 + tileSpacing, mediumSize.Height);
        }

        internal static System.Drawing.Size GetTileSizeLarge(int tileSizeSmall, int tileSpacing)
        {
            Size mediumSize = GetTileSizeMedium(tileSizeSmall, tileSpacing);
            // Square of the wide width, so 70 and 10 give 310 by 310.
            int wide = mediumSize.Width * 2 + tileSpacing;
            return new Size(wide, wide);
        }

        #endregion //Tile Sizing

        #region Bitmap

        public static System.Drawing.Image FromURI(string uri)
        {
            // Null or empty returns null without building a Uri. A string the Uri constructor
            // rejects throws here, because that construction sits outside both try blocks.
            if (string.IsNullOrEmpty(uri))
                return null;

            Image image = null;
            Uri requestUri = new Uri(uri);

            try
            {
                // Only absolute file URIs try the direct file load. Any exception there is
                // swallowed, and the code falls through to the WebClient path below.
                if (requestUri.IsAbsoluteUri && requestUri.IsFile)
                {
                    image = Image.FromFile(uri);
                }
            }
            catch
            {
                image = null;
            }

            if (image == null)
            {
                try
                {
                    WebClient webClient = new WebClient();
                    using (System.IO.Stream stream = webClient.OpenRead(requestUri))
                    {
                        // The response is copied into memory before decoding. GDI+ needs the
                        // source stream for the image's lifetime, and the network stream is closed
                        // when the using block ends.
                        System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                        stream.CopyTo(memoryStream);
                        memoryStream.Position = 0;
                        image = Image.FromStream(memoryStream);
                    }
                }
                catch
                {
                    // Any network or decode failure yields null instead of an exception.
                    image = null;
                }
            }

            return image;
        }

        #endregion //Bitmap

        #region MakeNumberOdd

        public static void MakeNumberOdd(ref int value, bool increase = true)
        {
            // Only even values change, by one step in the chosen direction. For example, 4 becomes
            // 5, or 3 with increase false, and -4 becomes -3 or -5. An odd value such as 7 or -3
            // (whose remainder is -1) is left unchanged.
            if (value % 2 == 0)
            {
                value = value + (increase ? 1 : -1);
            }
        }

        #endregion //MakeNumberOdd

        #region DrawBadge

        internal static void DrawBadge_Activity(Graphics g, Rectangle bounds, Color foreColor)
        {
            System.Drawing.Drawing2D.SmoothingMode oldSmoothing = g.SmoothingMode;

            try
            {
                Rectangle rect = bounds;

                int width = rect.Size.Width;

                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                int arcSize = width / 4;
                // The pen width scales with the badge. A 16-pixel badge gets a 2-pixel pen, and
                // the arc rectangle is inset by 2 on every side to 12 by 12, so the stroke stays
                // inside the bounds.
                float penWidth = width / 8.0f;

                using (Pen pen = new Pen(foreColor, penWidth))
                {
                    Rectangle arcRect = rect;
                    arcRect.Inflate((int)penWidth * -1, (int)penWidth * -1);

                    // GDI+ measures angles clockwise from the positive x axis. The two 135-degree
                    // arcs cover 15 to 150 and 195 to 330 degrees, leaving gaps on the left and
                    // right for the arrowheads.
                    g.DrawArc(pen, arcRect, 15, 135);
                    g.DrawArc(pen, arcRect, 195, 135);

                    // A small right-angled arrowhead in the bottom-left corner of the arc
                    // rectangle, a quarter of its size. The second triangle mirrors it at the
                    // top-right.
                    Point[] points = new Point[3] 
                {
                    new Point(arcRect.Left, arcRect.Bottom),
                    new Point(arcRect.Left, arcRect.Bottom - arcRect.Height / 4),
                    new Point(arcRect.Left + arcRect.Width / 4, arcRect.Bottom - arcRect.Height / 4),
                };

                    g.DrawPolygon(pen, points);

                    points = new Point[3] 
                {
                    new Point(arcRect.Right, arcRect.Top),
                    new Point(arcRect.Right, arcRect.Top + arcRect.Height / 4),
                    new Point(arcRect.Right - arcRect.Width / 4, arcRect.Top + arcRect.Height / 4),
                };

                    g.DrawPolygon(pen, points);
                }
            }
            finally
            {
                g.SmoothingMode = oldSmoothing;
            }
        }

        internal static void DrawBadge_Alert(Graphics g, Rectangle bounds, Color foreColor)
        {
            System.Drawing.Drawing2D.SmoothingMode oldSmoothing = g.SmoothingMode;

            try
            {
                Rectangle rect = bounds;
                // Shrinking by one pixel keeps the 2-pixel strokes from being clipped at the
                // edges.
                rect.Inflate(-1, -1);

                int radius = rect.Width / 2;
                Point center = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);

                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                // Set the corresponding angles of each vertice.
                double[] angles = { 0.0, 60.0, 120.0, 180.0, 240.0, 300.0, 360.0 };

                // Find the vertices.
                Point[] points = new Point[angles.Length];
                // Vertices sit every 60 degrees on a circle of half the width. With a 16-pixel
                // rect centered at 9,9, the 60-degree point is 13,15 and the 240-degree point is
                // 5,3, because the int casts truncate toward zero.
                for (int i = 0; i < angles.Length; i++)
                {
                    double rad = DegreesToRadians(angles[i]);
                    int x = center.X + (int)(radius * System.Math.Cos(rad));
                    int y = center.Y + (int)(radius * System.Math.Sin(rad));
                    points[i] = new Point(x, y);
                }

                using (Pen pen = new Pen(foreColor, 2f))
                {
                    // The horizontal stroke runs between the rectangle edges instead of the 0 and
                    // 180 degree vertices. The two diagonals join opposite vertices 1 to 4 and 2
                    // to 5, giving a six-armed star.
                    Point start = new Point(rect.X, center.Y);
                    Point end = new Point(rect.Right - 1, center.Y);
                    g.DrawLine(pen, start, end);

                    g.DrawLine(pen, points[1], points[4]);
                    g.DrawLine(pen, points[2], points[5]);
                }
            }
            finally
            {
                g.SmoothingMode = oldSmoothing;
            }
        }

        internal static void DrawBadge_Circle(Graphics g, Rectangle bounds, Color foreColor, Color fillColor)
        {
            System.Drawing.Drawing2D.SmoothingMode oldSmoothing = g.SmoothingMode;

            try
            {
                Rectangle rect = bounds;

                int width = rect.Size.Width;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // Only the float pen width is used. It is an eighth of the width, raised to at
                // least 2, so a 12-pixel badge still gets a 2-pixel outline.
                int penWidth = (int)(width / 4.0);
                float floatPenWidth = width / 8.0f;

                floatPenWidth = System.Math.Max(floatPenWidth, 2f);

                using (Pen pen = new Pen(foreColor, floatPenWidth))
                {
                    Rectangle ellipseRect = rect;
                    // Insetting by the pen width keeps the whole stroke inside the bounds. With
                    // width 16 the ellipse is 12 by 12, inset 2 per side.
                    ellipseRect.Inflate((int)(floatPenWidth * -1f), (int)(floatPenWidth * -1f));

                    using (Brush brush = new SolidBrush(fillColor))
                    {
                        // Filled first and outlined afterward, so the outline is drawn over the
                        // fill edge.
                        g.FillEllipse(brush, ellipseRect);
                    }

                    g.DrawEllipse(pen, ellipseRect);
                }
            }
            finally
            {
                g.SmoothingMode = oldSmoothing;
            }
        }

        internal static void DrawBadge_NewMessage(Graphics g, Rectangle bounds, Color foreColor)
        {
            System.Drawing.Drawing2D.SmoothingMode oldSmoothing = g.SmoothingMode;

            try
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                // The envelope is three quarters of the bounds height and is moved down by half
                // its own height. A 16-pixel bounds gives a 12-pixel envelope starting 6 pixels
                // below the top.
                int envelopHeight = (int)(bounds.Height * 0.75);
                Rectangle rect = bounds;
                rect.Y = rect.Y + envelopHeight / 2;
                rect.Height = envelopHeight;

                Point center = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);

                int arcSize = bounds.Width / 4;
                // The flap band is a fifteenth of the width but at least 1, so a 16-pixel badge
                // gets a 1-pixel band.
                int lineWidth = System.Math.Max(bounds.Width / 15, 1);

                Point[] points = null;

                // Two passes draw two filled and outlined polygons: the V-shaped flap band from
                // the original rectangle, then the body, which needs the rectangle and band width
                // adjusted in between.
                for (int i = 1; i <= 2; i++)
                {
                    if (i == 1)
                    {
                        // This is the flaps of the envelop
                        points = new Point[7]
                {
                    new Point(rect.X, rect.Y),
                    new Point(rect.Right - 1, rect.Y),
                    new Point(rect.Right - 1, rect.Y + lineWidth),
                    new Point(center.X + 1, center.Y - lineWidth),
                    new Point(center.X - 1, center.Y - lineWidth),
                    new Point(rect.X, rect.Y + lineWidth),
                    new Point(rect.X, rect.Y),
                };
                    }
                    else
                    {
                        // This is the stuffing part of the envelop
                        // Adjust the rect so it's smaller than the flap part, but still visible
                        lineWidth = System.Math.Max(lineWidth * 4, 2);
                        // The band width grows to at least 4 times its old value (and at least 2),
                        // and the body rectangle starts that far lower. Its top edge dips to the
                        // new center, forming the notch under the flap.
                        rect.Y = rect.Y + lineWidth;
                        rect.Height = rect.Height - lineWidth;
                        center = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
                        points = new Point[7]
                            {
                                new Point(rect.X, rect.Y),
                                new Point(center.X - 1, center.Y),
                                new Point(center.X + 1, center.Y),
                                new Point(rect.Right - 1, rect.Y),
                                new Point(rect.Right - 1, rect.Bottom - 1),
                                new Point(rect.X, rect.Bottom - 1),
                                new Point(rect.X, rect.Y),
                            };
                    }

                    // Draw the shape
                    using (Brush brush = new SolidBrush(foreColor))
                    {
                        // Fill and outline use the same color; the 2-pixel outline thickens the
                        // shape and closes the polygon edges.
                        g.FillPolygon(brush, points);
                    }

                    using (Pen pen = new Pen(foreColor, 2f))
                    {
                        g.DrawPolygon(pen, points);
                    }
                }
            }
            finally
            {
                g.SmoothingMode = oldSmoothing;
            }
        }

        internal static void DrawBadge_Paused(Graphics g, Rectangle bounds, Color foreColor)
        {
            System.Drawing.Drawing2D.SmoothingMode oldSmoothing = g.SmoothingMode;

            try
            {
                using (Brush brush = new SolidBrush(foreColor))
                {
                    // This really doesn't need smoothing
                    Rectangle rect = bounds;
                    // Each bar is a third of the width, and the right bar starts two thirds in,
                    // leaving a bar-wide gap. A 16-pixel width gives 5-pixel bars at X and X+10.
                    int width = rect.Width;

                    Rectangle lineRect = rect;
                    lineRect.Width = width / 3;

                    Rectangle rightRect = lineRect;
                    rightRect.X += lineRect.Width * 2;

                    g.FillRectangle(brush, lineRect);
                    g.FillRectangle(brush, rightRect);
                }
            }
            finally
            {
                g.SmoothingMode = oldSmoothing;
            }
        }

        internal static void DrawBadge_Playing(Graphics g, Rectangle bounds, Color foreColor)
        {
            System.Drawing.Drawing2D.SmoothingMode oldSmoothing = g.SmoothingMode;

            try
            {
                using (Brush brush = new SolidBrush(foreColor))
                {
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                    Rectangle rect = bounds;
                    int width = rect.Width;

                    // The triangle is inset horizontally by an eighth of the width on each side. A
                    // 16-pixel badge draws from X+2 to X+14, pointing right at mid height.
                    int slope = width / 8;
                    rect.Inflate(slope * -1, 0);

                    Point[] points = new Point[4]
                {
                    new Point(rect.Left, rect.Top),
                    new Point(rect.Right, rect.Top + rect.Height / 2),
                    new Point(rect.Left, rect.Bottom),
                    new Point(rect.Left, rect.Top),
                };

                    g.FillPolygon(brush, points);
                }
            }
            finally
            {
                g.SmoothingMode = oldSmoothing;
            }
        }

        internal static void DrawBadge_Error(Graphics g, Rectangle bounds, Color foreColor, Color fillColor)
        {
            System.Drawing.Drawing2D.SmoothingMode oldSmoothing = g.SmoothingMode;

            try
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                Rectangle rect = bounds;
                int width = rect.Width;

                using (Brush brush = new SolidBrush(foreColor))
                {
                    // The circle uses foreColor and the cross uses fillColor, so the cross shows
                    // in the fill color on top of a fore-colored disc.
                    g.FillEllipse(brush, rect);
                }

                int lineWidth = System.Math.Max(width / 8, 2);

                using (Pen pen = new Pen(fillColor, lineWidth))
                {
                    Rectangle newRect = rect;
                    // The cross spans the middle half of the circle. A 16-pixel badge is inset 4
                    // per side, giving an 8 by 8 area for the two diagonals.
                    newRect.Inflate(rect.Width / 4 * -1, rect.Height / 4 * -1);

                    g.DrawLine(pen, new Point(newRect.Left, newRect.Top), new Point(newRect.Right, newRect.Bottom));
                    g.DrawLine(pen, new Point(newRect.Left, newRect.Bottom), new Point(newRect.Right, newRect.Top));
                }
            }
            finally
            {
                g.SmoothingMode = oldSmoothing;
            }
        }

        internal static void DrawBadge_Attention(Graphics g, Rectangle bounds, Color foreColor, Color fillColor)
        {
            System.Drawing.Drawing2D.SmoothingMode oldSmoothing = g.SmoothingMode;

            try
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                Rectangle rect = bounds;
                // The ellipse rectangle is one pixel smaller in width and height than the bounds.
                rect.Width -= 1;
                rect.Height -= 1;

                int width = rect.Width;

                using (Brush brush = new SolidBrush(foreColor))
                {
                    g.FillEllipse(brush, rect);
                }

                // Smoothing is switched off after the disc so the bar and its cut line have crisp
                // pixel edges.
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;

                int lineWidth = width / 5;

                // An odd bar width can be centered exactly on the center pixel, and at least 3
                // keeps the dot and stroke visible. With bounds 20, the rect is 19, so 19/5 = 3,
                // which is already odd.
                if (lineWidth % 2 == 0)
                    lineWidth++;

                lineWidth = System.Math.Max(lineWidth, 3);

                Point center = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);

                // The bar starts one bar width below the top and ends half a bar width above the
                // bottom. With rect 19 and width 3, it is 3 wide, from Y+3 down to Y+18.
                Rectangle pointRect = new Rectangle(center.X - lineWidth / 2, rect.Y + lineWidth, lineWidth, rect.Height - (int)(lineWidth * 1.5));

                using (Brush brush = new SolidBrush(fillColor))
                {
                    g.FillRectangle(brush, pointRect);
                }

                // A line in the disc color is drawn across the bar one bar width above its bottom,
                // at Y+15 in the example, splitting it into the stroke and dot of an exclamation
                // mark.
                using (Pen pen = new Pen(foreColor, (float)(lineWidth / 1.5)))
                {
                    Point p1 = new Point(pointRect.Left, pointRect.Bottom - lineWidth);
                    Point p2 = new Point(pointRect.Right, pointRect.Bottom - lineWidth);

                    g.DrawLine(pen, p1, p2);
                }
            }
            finally
            {
                g.SmoothingMode = oldSmoothing;
            }
        }

        private static double DegreesToRadians(double degrees)
        {
            // For example, 60 degrees gives pi/3, about 1.047.
            return degrees * System.Math.PI / 180.0;
        }

        #endregion //DrawBadge

        #region DrawCheck

        internal static void DrawCheck(Graphics g, Rectangle bounds, Color backColor, Color foreColor, int size)
        {
            System.Drawing.Drawing2D.SmoothingMode oldSmoothing = g.SmoothingMode;
            try
            {
                // A fully transparent background skips the fill entirely.
                if (backColor.A > 0)
                {
                    using (Brush brush = new SolidBrush(backColor))
                    {
                        g.FillRectangle(brush, bounds);
                    }
                }

                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                // The pen width comes from the unscaled size and is at least 1. Size is reduced to
                // three quarters only afterward, so this order sets a thicker stroke than the
                // drawn box would give.
                float lineWidth = size / 5f;
                lineWidth = System.Math.Max(lineWidth, 1.0f);

                // The check box is centered in the bounds. With bounds 16 by 16 at the origin and
                // size 16, it becomes 12 by 12 at 2,2, and lineRect is its lower-left quarter, 6
                // by 6 at 2,8.
                size = (int)(size * 0.75);
                Rectangle boundingRect = bounds;
                boundingRect.X += bounds.Width / 2 - size / 2;
                boundingRect.Y += bounds.Height / 2 - size / 2;
                boundingRect.Size = new Size(size, size);

                Size lineSize = new Size(boundingRect.Width / 2, boundingRect.Height / 2);

                Rectangle lineRect = boundingRect;
                lineRect.Y += lineSize.Height;
                lineRect.Size = lineSize;

                using (Pen pen = new Pen(foreColor, lineWidth))
                {
                    // The short stroke runs from 2,10 to 8,16 in that example. Its end is then
                    // moved down 2 to 8,18 before the long stroke goes up to 12,4, near the box's
                    // top-right corner.
                    Point p1 = lineRect.Location;
                    p1.Offset(0, 2);
                    Point p2 = p1;
                    p2.Offset(lineRect.Width, lineRect.Height);
                    g.DrawLine(pen, p1, p2);

                    p2.Offset(0, 2);
                    Point p3 = new Point(boundingRect.Right - 2, boundingRect.Top + 2);
                    g.DrawLine(pen, p2, p3);
                }
            }
            finally
            {
                g.SmoothingMode = oldSmoothing;
            }
        }

        #endregion DrawCheck

        #region DeflateRect

        internal static void DeflateRect(ref Rectangle value, Padding padding)
        {
            // Padding.Size is the sum of left plus right and top plus bottom. Padding 2,3,4,5
            // turns 0,0,100,50 into 2,3,94,42. Width and height are not clamped and can go
            // negative.
            value.X += padding.Left;
            value.Y += padding.Top;
            value.Width = value.Width - padding.Size.Width;
            value.Height = value.Height - padding.Size.Height;
        }
        #endregion

        #region IsNumeric

        internal static bool IsNumeric(string text)
        {
            if (string.IsNullOrEmpty(text))
                return false;

            // The first-character check rejects strings int.TryParse would accept, such as "-5",
            // "+5" or " 5". Because char.IsNumber also accepts non-ASCII numerals, TryParse still
            // decides those. Values beyond the int range, like "99999999999", return false.
            if (!char.IsNumber(text[0]))
                return false;

            int i;
            return int.TryParse(text, out i);
        }
        #endregion

        #region GetCellDescent

        internal static int GetCellDescent(Font font)
        {
            FontFamily ff = font.FontFamily;
            // Metrics are taken for the regular style whatever the font's own style is.
            int unitSize = ff.GetCellDescent(FontStyle.Regular);

            return FontDesignUnitsToPixels(font, unitSize);
        }
        #endregion

        #region GetCellAscent

        internal static int GetCellAscent(Font font)
        {
            FontFamily ff = font.FontFamily;
            int unitSize = ff.GetCellAscent(FontStyle.Regular);

            return FontDesignUnitsToPixels(font, unitSize);
        }

        #endregion

        #region FontDesignUnitsToPixels

        private static int FontDesignUnitsToPixels(Font font, int units)
        {
            // A null font gives 0.
            if (font == null)
                return 0;

            FontFamily ff = font.FontFamily;
            double height = font.Height;
            double emHeight = ff.GetEmHeight(FontStyle.Regular);

            // Design units are scaled by Font.Height, the line spacing in pixels, over the em
            // height. For example, 1854 units with a height of 15 and an em of 2048 give 13.58,
            // truncated to 13.
            return (int)(units * (height / emHeight));
        }
        #endregion

        #region AlignRect

        internal static void AlignRect(Rectangle outer, ref Rectangle inner, ContentAlignment alignment)
        {
            // Halves use integer division, so odd sizes round toward the left and top. Only
            // inner's position changes, never its size.
            Size halfOuter = new Size(outer.Width / 2, outer.Height / 2);
            Size halfInner = new Size(inner.Width / 2, inner.Height / 2);

            // Horizontal and vertical placement are resolved in two independent switches. Outer
            // 0,0,100,40 with inner 30 by 10 puts MiddleCenter at 35,15 and BottomRight at 70,30.
            // An alignment value not listed leaves that coordinate unchanged.
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    inner.X = outer.Left;
                    break;

                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    inner.X = outer.Left;
                    inner.X += halfOuter.Width;
                    inner.X -= halfInner.Width;
                    break;

                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    inner.X = outer.Right;
                    inner.X -= inner.Width;
                    break;
            }

            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    inner.Y = outer.Top;
                    break;

                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    inner.Y = outer.Top;
                    inner.Y += halfOuter.Height;
                    inner.Y -= halfInner.Height;
                    break;

                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    inner.Y = outer.Bottom;
                    inner.Y -= inner.Height;
                    break;
            }
        }
        #endregion

        #region IsInViewHelper

        public static bool IsInViewHelper(UltraLiveTileView control, Rectangle absoluteBounds, BringIntoViewFlags flags)
        {
            bool isInView = false;
            if (control == null)
                return false;

            // Only the horizontal axis is considered. The visible range runs from the current
            // horizontal scroll position across the control width, and the bounds are compared in
            // that scrolled coordinate space.
            Size size = control.InternalMetrics.GetControlSize(false);
            int currentPos = control.ScrollManager.ScrollPos.X;
            int left = currentPos;
            int right = left + size.Width;

            // The bounds count as in view when either edge falls inside the range, ends included.
            // Bounds that overhang both sides of the viewport therefore report false. The value
            // reflects the position before any scrolling below.
            isInView = absoluteBounds.Left >= left && absoluteBounds.Left <= right ||
                       absoluteBounds.Right >= left && absoluteBounds.Right <= right;

            int? newScrollPos = null;

            bool bringIntoView = (flags & BringIntoViewFlags.BringIntoView) == BringIntoViewFlags.BringIntoView;
            bool leftAlign = (flags & BringIntoViewFlags.LeftAlign) == BringIntoViewFlags.LeftAlign;
            bool animateScroll = (flags & BringIntoViewFlags.AnimateScroll) == BringIntoViewFlags.AnimateScroll;

            // Scrolling can happen even for bounds already partly visible. When none of the three
            // cases matches, no scroll position is set.
            if (bringIntoView)
            {
                int spacing = control.Metrics.Current.TileSpacing;

                // Don't center it if the width exceeds the control size or if we want to align it on left
                if (absoluteBounds.Width > size.Width)
                {
                    // Bounds wider than the viewport are aligned to its left edge with no spacing.
                    newScrollPos = absoluteBounds.Left;
                }
                else if (absoluteBounds.Left < left || leftAlign)
                {
                    newScrollPos = absoluteBounds.Left - spacing;
                }
                else if (absoluteBounds.Right > right)
                {
                    // Scrolls just far enough to show the right edge plus half a tile spacing.
                    // Viewport 800 at scroll 0, bounds ending at 920 and spacing 10 give a new
                    // position of 125.
                    newScrollPos = absoluteBounds.Right + spacing / 2 - size.Width;
                }
            }

            if (newScrollPos != null)
            {
                ScrollManager sm = control.ScrollManager;

                // The animated path scrolls at medium speed; otherwise the horizontal scroll value
                // is set at once.
                if (animateScroll)
                {
                    sm.ScrollAsync(newScrollPos.Value, ScrollManager.ScrollSpeed.Medium);
                }
                else
                {
                    sm.SetHScrollValue(newScrollPos.Value);
                }
            }

            return isInView;
        }

        #endregion //IsInViewHelper

        #region GetWindowsName

        public static string GetWindowsName(TileTemplateMedium template, Version version = null)
        {
            // A null version is treated as minor 1. Only the minor number matters, so 8.1 adds the
            // dimension while 8.0 or any other minor gives just Square.
            int versionMinor = version == null ? 1 : version.Minor;
            string str = template.ToString();
            string str2 = versionMinor == 1 ?
                $"{MediumTemplateSizeString}{MediumTemplateDimensionString}" :
                MediumTemplateSizeString;

            // Every occurrence of Medium in the enum name is replaced. A member named MediumText01
            // would become Square150x150Text01 for minor 1.
            return str.Replace("Medium", str2);
        }

        public static string GetWindowsName(TileTemplateWide template, Version version = null)
        {
            int versionMinor = version == null ? 1 : version.Minor;
            string str = template.ToString();

            // Minor 0 keeps the enum name as it is. Any other minor, not only 1, adds the 310x150
            // dimension after Wide.
            if (versionMinor == 0)
            {
                return str;
            }

            string str2 = $"{WideTemplateSizeString}{WideTemplateDimensionString}";
            return str.Replace(WideTemplateSizeString, str2);
        }

        public static string GetWindowsName(TileTemplateLarge template)
        {
            // Has no version parameter and always produces a Square310x310 name in place of Large.
            string str = template.ToString();
            string str2 = $"{LargeTemplateSizeString}{LargeTemplateDimensionString}";

            return str.Replace("Large", str2);
        }

        #endregion //GetWindowsName

        #region Validation

        private static bool IsEnumFlags(Type enumType)
        {
            // Inherited attributes are included, and any FlagsAttribute found marks the type as a
            // flags enum.
            object[] attributes = enumType.GetCustomAttributes(typeof(FlagsAttribute), true);
            return attributes != null && attributes.Length > 0;
        }

        /// <summary>
        /// Throws <see cref="T:System.ComponentModel.InvalidEnumArgumentException"/> if the value is invalid.
        /// </summary>
        internal static void ValidateEnum(Type enumType, object enumVal)
        {
            // Don't allow enums of type flag
            if (!Enum.IsDefined(enumType, enumVal) && !IsEnumFlags(enumType))
                throw new InvalidEnumArgumentException(enumType.Name, (int)enumVal, enumType);
        }

        /// <summary>
        /// The check matches the overload above; only the parameter name reported in the exception
        /// differs. Undefined values throw only for non-flags enums, so flags enums accept any
        /// combination.
        /// </summary>
        internal static void ValidateEnum(string argumentName, Type enumType, object enumVal)
        {
            // Don't allow enums of type flag
            if (!Enum.IsDefined(enumType, enumVal) && !IsEnumFlags(enumType))
                throw new InvalidEnumArgumentException(argumentName, (int)enumVal, enumType);
        }

        #endregion //Validation

        #region GetColRowSpan

        public static Size GetColRowSpan(TileSize size)
        {
            // Spans count small-tile cells as columns by rows. They agree with the pixel helpers:
            // medium is 2 by 2, wide 4 by 2, and large 4 by 4.
            switch (size)
            {
                case TileSize.Small:
                    return new Size(1, 1);
                case TileSize.Medium:
                    return new Size(2, 2);
                case TileSize.Wide:
                    return new Size(4, 2);
                case TileSize.Large:
                    return new Size(4, 4);
                default:
                    DebugFail_UnrecognizedConstant(typeof(TileSize), size.ToString());
                    // An unknown size gives an empty span.
                    return Size.Empty;
            }
        }

        #endregion //GetColRowSpan

    }

}
