using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinRadialMenu.Internal;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinRadialMenu
{
	/// <summary>Angle and ellipse arithmetic for the wedge metrics. Angles run clockwise from the positive x axis.</summary>
	internal static class WedgeMetricsUtilities
	{
		public static double RadiansFromDegrees(double degrees)
		{
			return degrees * Math.PI / 180.0;
		}

		public static double DegreesFromRadians(double radians)
		{
			return radians * 180.0 / Math.PI;
		}

		/// <summary>The angle brought into the range 0 to 2 pi.</summary>
		public static double NormalizeRadians(double radians)
		{
			double full = 2 * Math.PI;
			radians %= full;
			if (radians < 0)
				radians += full;
			return radians;
		}

		/// <summary>The point at the angle on the ellipse that fills the rectangle.</summary>
		public static PointF GetPointOnEllipse(RectangleF rect, double angleInRadians)
		{
			float rx = rect.Width / 2;
			float ry = rect.Height / 2;
			return new PointF(
				(float)(rect.Left + rx + rx * Math.Cos(angleInRadians)),
				(float)(rect.Top + ry + ry * Math.Sin(angleInRadians)));
		}

		/// <summary>The rectangle that the two points are opposite corners of.</summary>
		public static RectangleF GetRectFromPoints(PointF point1, PointF point2)
		{
			float left = Math.Min(point1.X, point2.X);
			float top = Math.Min(point1.Y, point2.Y);
			return new RectangleF(left, top, Math.Abs(point1.X - point2.X), Math.Abs(point1.Y - point2.Y));
		}
	}

	/// <summary>The menu's helpers: resource strings, validation, colours, cached images, keys and the control tree.</summary>
	internal static class RadialMenuUtilities
	{
		private static readonly System.Collections.Generic.Dictionary<CachedImages, Image> cachedImages = new System.Collections.Generic.Dictionary<CachedImages, Image>();

		public static string GetResourceString(string name)
		{
			return SR.GetString(name);
		}

		public static string GetResourceString(string name, params object[] args)
		{
			return SR.GetString(name, args);
		}

		/// <summary>Throws when the value is not a member of the enum.</summary>
		public static void ValidateEnum(string propertyName, Type enumType, object value)
		{
			if (!Enum.IsDefined(enumType, value))
				throw new InvalidEnumArgumentException(propertyName, Convert.ToInt32(value), enumType);
		}

		/// <summary>A key tip is trimmed and upper-cased; an empty one becomes null; one with white space inside is refused.</summary>
		public static void ValidateKeyTip(ref string keyTip)
		{
			if (keyTip == null)
				return;
			keyTip = keyTip.Trim();
			if (keyTip.Length == 0)
			{
				keyTip = null;
				return;
			}
			foreach (char c in keyTip)
			{
				if (char.IsWhiteSpace(c))
					throw new ArgumentException(GetResourceString("LE_KeyTip_Cannot_Contain_WhiteSpace"));
			}
			keyTip = keyTip.ToUpper(System.Globalization.CultureInfo.CurrentCulture);
		}

		public static object GetWeakReferenceTarget(WeakReference reference)
		{
			return reference == null ? null : reference.Target;
		}

		/// <summary>The topmost ancestor of the tool (the tool itself when it has no parent).</summary>
		public static RadialMenuTool FindRootTool(RadialMenuTool tool)
		{
			while (tool != null && tool.ParentTool != null)
				tool = tool.ParentTool;
			return tool;
		}

		public static Form ActiveForm
		{
			get { return Form.ActiveForm; }
		}

		public static Control GetParent(Control control)
		{
			return control == null ? null : control.Parent;
		}

		/// <summary>The toolbars manager of the control, when the control is one.</summary>
		public static IToolbarsManager GetIToolbarsManagerFromControl(Control control)
		{
			return control as IToolbarsManager;
		}

		/// <summary>The key event of a key message, with the current modifier keys.</summary>
		public static KeyEventArgs CreateKeyEventArgs(ref Message msg)
		{
			Keys key = (Keys)(msg.WParam.ToInt64() & 0xFFFF);
			return new KeyEventArgs(key | Control.ModifierKeys);
		}

		/// <summary>The distance between two colours in RGB space (0 for equal colours, about 441 for black and white).</summary>
		public static double GetColorDifference(Color color1, Color color2)
		{
			int r = color1.R - color2.R;
			int g = color1.G - color2.G;
			int b = color1.B - color2.B;
			return Math.Sqrt(r * r + g * g + b * b);
		}

		/// <summary>Black or white, whichever reads better on the back colour.</summary>
		public static Color CalculateForeground(Color backColor)
		{
			double luminance = 0.299 * backColor.R + 0.587 * backColor.G + 0.114 * backColor.B;
			return luminance > 140 ? Color.Black : Color.White;
		}

		/// <summary>A hot-tracked colour well's colour: lighter for dark colours, darker for light ones.</summary>
		public static Color GetHotTrackedColor(Color color)
		{
			float brightness = color.GetBrightness();
			return brightness < 0.5f ? ControlPaint.Light(color, 0.3f) : ControlPaint.Dark(color, 0.1f);
		}

		/// <summary>The border of a checked colour well: a clearly darker (or, for dark colours, lighter) shade.</summary>
		public static Color GetCheckedColor(Color color)
		{
			float brightness = color.GetBrightness();
			return brightness < 0.3f ? ControlPaint.LightLight(color) : ControlPaint.Dark(color, 0.3f);
		}

		/// <summary>The colour's known name, else its hex RGB.</summary>
		public static string GetColorName(Color color)
		{
			foreach (KnownColor known in Enum.GetValues(typeof(KnownColor)))
			{
				Color k = Color.FromKnownColor(known);
				if (!k.IsSystemColor && k.ToArgb() == color.ToArgb())
					return k.Name;
			}
			return string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
		}

		/// <summary>The colour well whose shades the menu shows (the center tool) when the tool is one of them.</summary>
		public static RadialMenuColorWellTool GetColorWellParentPreviewTool(UltraRadialMenu radialMenu, RadialMenuTool tool)
		{
			if (radialMenu == null || tool == null)
				return null;
			RadialMenuColorWellTool parent = tool.ParentTool as RadialMenuColorWellTool;
			return parent != null && parent == radialMenu.CenterTool ? parent : null;
		}

		public static Color GetColorWellParentPreviewColor(UltraRadialMenu radialMenu, RadialMenuTool tool)
		{
			RadialMenuColorWellTool parent = GetColorWellParentPreviewTool(radialMenu, tool);
			return parent == null ? Color.Empty : parent.Color;
		}

		/// <summary>Strokes an arc whose colour runs from the first colour to the second along its sweep.</summary>
		public static void DrawGradientArc(Graphics graphics, ref RectangleF rect, float startAngleInDegrees, float sweepInDegrees, ref Color color1, ref Color color2, float penWidth, int segments)
		{
			if (rect.Width <= 0 || rect.Height <= 0 || segments < 1)
				return;
			float step = sweepInDegrees / segments;
			for (int i = 0; i < segments; i++)
			{
				float t = segments == 1 ? 0 : (float)i / (segments - 1);
				Color c = Color.FromArgb(
					(int)(color1.A + (color2.A - color1.A) * t),
					(int)(color1.R + (color2.R - color1.R) * t),
					(int)(color1.G + (color2.G - color1.G) * t),
					(int)(color1.B + (color2.B - color1.B) * t));
				using (Pen pen = new Pen(c, penWidth))
					graphics.DrawArc(pen, rect, startAngleInDegrees + step * i, step);
			}
		}

		/// <summary>A small arrow pointing outward at the angle, in the colour.</summary>
		public static Image CreateDrillDownButtonImage(UltraRadialMenu.DrillDownButtonArrowImageInfo info)
		{
			const int size = 12;
			Bitmap bitmap = new Bitmap(size, size);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.TranslateTransform(size / 2f, size / 2f);
				g.RotateTransform(info.AngleInDegrees);
				PointF[] arrow = { new PointF(3.5f, 0), new PointF(-2.5f, -4), new PointF(-2.5f, 4) };
				using (SolidBrush brush = new SolidBrush(info.Color))
					g.FillPolygon(brush, arrow);
			}
			return bitmap;
		}

		/// <summary>The menu's own images, drawn once and kept.</summary>
		public static Image GetCachedImage(CachedImages which)
		{
			lock (cachedImages)
			{
				Image image;
				if (!cachedImages.TryGetValue(which, out image))
				{
					image = DrawCachedImage(which);
					cachedImages[which] = image;
				}
				return image;
			}
		}

		private static Image DrawCachedImage(CachedImages which)
		{
			const int size = 28;
			Bitmap bitmap = new Bitmap(size, size);
			using (Graphics g = Graphics.FromImage(bitmap))
			using (Pen pen = new Pen(Color.FromArgb(64, 64, 64), 2.5f))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				switch (which)
				{
					case CachedImages.DefaultBackButton:
						// an arrow pointing left
						g.DrawLine(pen, 7, 14, 21, 14);
						g.DrawLine(pen, 7, 14, 13, 8);
						g.DrawLine(pen, 7, 14, 13, 20);
						break;
					case CachedImages.DefaultRootButton:
						// a ring
						g.DrawEllipse(pen, 6, 6, 16, 16);
						break;
					case CachedImages.DefaultTool:
						g.DrawRectangle(pen, 8, 8, 12, 12);
						break;
					default:
						// the colour tools: a letter-like bar over a swatch
						using (SolidBrush swatch = new SolidBrush(which == CachedImages.FontColorTool ? Color.Red : which == CachedImages.HighlightColorTool ? Color.Yellow : Color.SkyBlue))
							g.FillRectangle(swatch, 5, 19, 18, 5);
						if (which == CachedImages.FontColorTool)
						{
							g.DrawLine(pen, 9, 16, 14, 4);
							g.DrawLine(pen, 14, 4, 19, 16);
							g.DrawLine(pen, 11, 11, 17, 11);
						}
						else if (which == CachedImages.HighlightColorTool)
						{
							g.DrawLine(pen, 10, 16, 18, 6);
						}
						else
						{
							g.DrawRectangle(pen, 8, 5, 12, 10);
						}
						break;
				}
			}
			return bitmap;
		}
	}
}
