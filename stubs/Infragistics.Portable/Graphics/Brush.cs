// Stand-in for the suite's portable platform (Infragistics.Portable.Graphics.Media): a solid
// brush (its Fill is a colour string, its Color the parsed colour), a collection of brushes, and
// the blending of two brushes used by animated transitions.
using System;
using System.Collections.ObjectModel;
using Infragistics.Portable.Graphics;

namespace Infragistics.Portable.Graphics.Media
{
	public class Brush
	{
		private Color _color;

		/// <summary>
		/// The colour as a string; setting it parses the colour.
		/// </summary>
		public string Fill
		{
			get { return _color.ToString(); }
			set { _color = Color.FromString(value); }
		}

		public Color Color
		{
			get { return _color; }
			set { _color = value; }
		}

		public Brush Clone()
		{
			return new Brush { Color = this.Color };
		}
	}

	public enum InterpolationMode
	{
		RGB = 0,
		HSV = 1,
	}

	public static class BrushUtil
	{
		/// <summary>
		/// Blends two brushes at p (0 gives the first, 1 the second). A missing brush is taken as
		/// the other one made transparent, so a brush fades in or out; two missing brushes give
		/// null.
		/// </summary>
		public static Brush GetInterpolation(Brush minBrush, double p, Brush maxBrush, InterpolationMode interpolationMode)
		{
			if (minBrush == null && maxBrush == null)
			{
				return null;
			}
			if (p <= 0 && minBrush != null)
			{
				return minBrush;
			}
			if (p >= 1 && maxBrush != null)
			{
				return maxBrush;
			}
			Color a = minBrush != null ? minBrush.Color : Transparent(maxBrush.Color);
			Color b = maxBrush != null ? maxBrush.Color : Transparent(minBrush.Color);
			return new Brush
			{
				Color = Color.FromArgb(Lerp(a.A, b.A, p), Lerp(a.R, b.R, p), Lerp(a.G, b.G, p), Lerp(a.B, b.B, p))
			};
		}

		public static Brush FromArgb(byte a, byte r, byte g, byte b)
		{
			return new Brush { Color = Color.FromArgb(a, r, g, b) };
		}

		/// <summary>
		/// The brush in grey of the same brightness (luma 0.3 R + 0.59 G + 0.11 B), keeping its
		/// alpha; null stays null.
		/// </summary>
		public static Brush ToGrayscale(Brush brush)
		{
			if (brush == null)
			{
				return null;
			}
			Color c = brush.Color;
			byte y = (byte)Math.Max(0, Math.Min(255, Math.Round(0.3 * c.R + 0.59 * c.G + 0.11 * c.B)));
			return new Brush { Color = Color.FromArgb(c.A, y, y, y) };
		}

		private static Color Transparent(Color c)
		{
			return Color.FromArgb(0, c.R, c.G, c.B);
		}

		private static byte Lerp(byte a, byte b, double p)
		{
			double v = a + (b - a) * p;
			return (byte)Math.Max(0, Math.Min(255, Math.Round(v)));
		}
	}
}

namespace Infragistics
{
	/// <summary>
	/// An ordered collection of portable brushes (a palette).
	/// </summary>
	public class BrushCollection : ObservableCollection<Infragistics.Portable.Graphics.Media.Brush>
	{
	}
}

namespace Infragistics.Portable.Graphics.Media
{
	public class GradientStop
	{
		public Infragistics.Portable.Graphics.Color Color { get; set; }
		public double Offset { get; set; }
	}

	/// <summary>
	/// A brush blending its gradient stops from StartPoint to EndPoint (relative to the filled
	/// area); where one colour is needed, the first stop's colour stands for it.
	/// </summary>
	public class LinearGradientBrush : Brush
	{
		public LinearGradientBrush()
		{
			this.StartPoint = new Point(0, 0);
			this.EndPoint = new Point(1, 0);
			this.GradientStops = new System.Collections.Generic.List<GradientStop>();
		}

		public Point StartPoint { get; set; }
		public Point EndPoint { get; set; }
		public System.Collections.Generic.List<GradientStop> GradientStops { get; private set; }
	}
}

namespace Infragistics.Portable
{
	public static class ColorUtil
	{
		/// <summary>
		/// The brush's colour (transparent black without one).
		/// </summary>
		public static Infragistics.Portable.Graphics.Color FromBrush(Infragistics.Portable.Graphics.Media.Brush brush)
		{
			return brush == null ? Infragistics.Portable.Graphics.Color.FromArgb(0, 0, 0, 0) : brush.Color;
		}

		/// <summary>
		/// The colour moved towards white by amount (0 keeps it, 1 gives white), alpha kept.
		/// </summary>
		public static Infragistics.Portable.Graphics.Color GetLightened(Infragistics.Portable.Graphics.Color color, double amount)
		{
			System.Func<byte, byte> up = v => (byte)System.Math.Max(0, System.Math.Min(255, System.Math.Round(v + (255 - v) * amount)));
			return Infragistics.Portable.Graphics.Color.FromArgb(color.A, up(color.R), up(color.G), up(color.B));
		}

		/// <summary>
		/// "#aarrggbb", or "rgba(r, g, b, a)" with a from 0 to 1 when useRgba.
		/// </summary>
		public static string ColorToString(Infragistics.Portable.Graphics.Color color, bool useRgba)
		{
			if (!useRgba)
			{
				return color.ToString();
			}
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "rgba({0}, {1}, {2}, {3})", color.R, color.G, color.B, color.A / 255.0);
		}

		public static Infragistics.Portable.Graphics.Color FromString(string value)
		{
			return Infragistics.Portable.Graphics.Color.FromString(value);
		}
	}
}

namespace Infragistics.Portable
{
	public static class BrushCollectionUtil
	{
		/// <summary>
		/// A palette of solid brushes of the colours, in order.
		/// </summary>
		public static Infragistics.BrushCollection From(System.Collections.Generic.IEnumerable<Infragistics.Portable.Graphics.Color> colors)
		{
			Infragistics.BrushCollection brushes = new Infragistics.BrushCollection();
			foreach (Infragistics.Portable.Graphics.Color c in colors)
			{
				brushes.Add(new Infragistics.Portable.Graphics.Media.Brush { Color = c });
			}
			return brushes;
		}
	}

	public static class ArrayUtil
	{
		/// <summary>
		/// The item at index, wrapping round the list (index 5 of 3 items gives item 2); an empty
		/// or missing list gives the default.
		/// </summary>
		public static T GetModulus<T>(System.Collections.Generic.IList<T> list, int index)
		{
			if (list == null || list.Count == 0)
			{
				return default(T);
			}
			int i = index % list.Count;
			return list[i < 0 ? i + list.Count : i];
		}
	}
}
