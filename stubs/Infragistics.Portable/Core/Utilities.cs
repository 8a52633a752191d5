// Stand-in for the suite's portable platform (Infragistics.Portable): fonts, device units, math,
// geometry and polygon utilities, point and value interpolation, and the stack pool of recycled
// visual elements.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Infragistics.Portable
{
	public delegate double EasingFunctionHandler(double time);

	/// <summary>
	/// A font as family, size in pixels, style ("Normal", "Italic") and weight ("Normal", "Bold").
	/// </summary>
	public class FontInfo
	{
		public FontInfo()
		{
			this.FontFamily = "Verdana";
			this.FontSize = 11;
			this.FontStyle = "Normal";
			this.FontWeight = "Normal";
		}

		public string FontFamily { get; set; }
		public double FontSize { get; set; }
		public string FontStyle { get; set; }
		public string FontWeight { get; set; }

		/// <summary>
		/// The font in the platform's string form, "FontFamily;Verdana;FontSize;11;...".
		/// </summary>
		public string FontString
		{
			get { return FontUtil.ToFontString(this); }
		}

		public System.Drawing.Font ToGdiFont()
		{
			System.Drawing.FontStyle style = System.Drawing.FontStyle.Regular;
			if (string.Equals(this.FontWeight, "Bold", StringComparison.OrdinalIgnoreCase)) style |= System.Drawing.FontStyle.Bold;
			if (string.Equals(this.FontStyle, "Italic", StringComparison.OrdinalIgnoreCase)) style |= System.Drawing.FontStyle.Italic;
			float size = this.FontSize > 0 ? (float)this.FontSize : 11f;
			return new System.Drawing.Font(this.FontFamily ?? "Verdana", size, style, System.Drawing.GraphicsUnit.Pixel);
		}
	}

	public static class FontUtil
	{
		/// <summary>
		/// Parses "Key;Value;Key;Value..." (FontFamily, FontSize, FontStyle, FontWeight). Null or
		/// empty gives null.
		/// </summary>
		public static FontInfo ToFontInfo(string font)
		{
			if (string.IsNullOrEmpty(font))
			{
				return null;
			}
			FontInfo info = new FontInfo();
			Dictionary<string, string> parts = ParseFontString(font);
			string v;
			if (parts.TryGetValue("FontFamily", out v)) info.FontFamily = v;
			double size;
			if (parts.TryGetValue("FontSize", out v) && double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out size)) info.FontSize = size;
			if (parts.TryGetValue("FontStyle", out v)) info.FontStyle = v;
			if (parts.TryGetValue("FontWeight", out v)) info.FontWeight = v;
			return info;
		}

		public static Dictionary<string, string> ParseFontString(string font)
		{
			var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			if (string.IsNullOrEmpty(font))
			{
				return result;
			}
			string[] items = font.Split(';');
			for (int i = 0; i + 1 < items.Length; i += 2)
			{
				result[items[i].Trim()] = items[i + 1].Trim();
			}
			return result;
		}

		/// <summary>
		/// The font in string form (null for no font).
		/// </summary>
		public static string GetFontString(FontInfo info)
		{
			return info == null ? null : ToFontString(info);
		}

		public static string ToFontString(FontInfo info)
		{
			return "FontFamily;" + info.FontFamily + ";FontSize;" + info.FontSize.ToString(CultureInfo.InvariantCulture) +
				";FontStyle;" + info.FontStyle + ";FontWeight;" + info.FontWeight;
		}

		/// <summary>
		/// The platform's default font.
		/// </summary>
		public static FontInfo GetDefaultFont()
		{
			return new FontInfo();
		}

		/// <summary>
		/// The container's default font (the platform default when it has none).
		/// </summary>
		public static FontInfo GetFont(object container)
		{
			return new FontInfo();
		}

		/// <summary>
		/// The line height of the font in pixels.
		/// </summary>
		public static double GetCurrentFontHeight(FontInfo font)
		{
			using (System.Drawing.Font f = (font ?? new FontInfo()).ToGdiFont())
			{
				return f.GetHeight(96f);
			}
		}
	}

	public static class DeviceUtils
	{
		/// <summary>
		/// Device-independent units to pixels (one to one here).
		/// </summary>
		public static double ToPixelUnits(double units)
		{
			return units;
		}

		/// <summary>
		/// NaN stays NaN (meaning: ask the container); other ratios are kept between 1 and 4.
		/// </summary>
		public static double ClampPixelScalingRatio(double ratio)
		{
			if (double.IsNaN(ratio))
			{
				return double.NaN;
			}
			return Math.Max(1, Math.Min(4, ratio));
		}
	}

	public static class MathUtil
	{
		public static double Clamp(double value, double minimum, double maximum)
		{
			return Math.Min(maximum, Math.Max(minimum, value));
		}

		public static double Radians(double degrees)
		{
			return degrees * Math.PI / 180.0;
		}

		public static double Degrees(double radians)
		{
			return radians * 180.0 / Math.PI;
		}
	}

	public static class GeometryUtil
	{
		/// <summary>
		/// The angle of the ray from <paramref name="center"/> to <paramref name="point"/>, in
		/// radians from 0 to 2π, growing clockwise on screen (y downwards).
		/// </summary>
		public static double GetAngleTo(Point center, Point point)
		{
			double angle = Math.Atan2(point.Y - center.Y, point.X - center.X);
			if (angle < 0)
			{
				angle += Math.PI * 2;
			}
			return angle;
		}

		/// <summary>
		/// The centre of the circle of the given radius through p1 and p2, on the side that the
		/// arc direction and size pick.
		/// </summary>
		public static Point GetCenterFromArcSegment(Point p1, Point p2, double radius, bool isCounterClockwise, bool isLargeArc)
		{
			double mx = (p1.X + p2.X) / 2.0, my = (p1.Y + p2.Y) / 2.0;
			double dx = p2.X - p1.X, dy = p2.Y - p1.Y;
			double chord = Math.Sqrt(dx * dx + dy * dy);
			if (chord == 0)
			{
				return new Point(mx, my);
			}
			double h = Math.Sqrt(Math.Max(0, radius * radius - chord * chord / 4.0));
			// Unit normal to the chord; which side the centre lies on follows the SVG rule.
			double nx = -dy / chord, ny = dx / chord;
			bool clockwise = !isCounterClockwise;
			double sign = (isLargeArc != clockwise) ? 1 : -1;
			return new Point(mx + sign * h * nx, my + sign * h * ny);
		}

		/// <summary>
		/// Where the line through p1 and p2 meets the circle; both points are NaN when it misses.
		/// </summary>
		public static Tuple<Point, Point> GetCircleIntersection(Point p1, Point p2, Point center, double radius)
		{
			double dx = p2.X - p1.X, dy = p2.Y - p1.Y;
			double fx = p1.X - center.X, fy = p1.Y - center.Y;
			double a = dx * dx + dy * dy;
			double b = 2 * (fx * dx + fy * dy);
			double c = fx * fx + fy * fy - radius * radius;
			double disc = b * b - 4 * a * c;
			if (a == 0 || disc < 0)
			{
				Point nan = new Point(double.NaN, double.NaN);
				return new Tuple<Point, Point>(nan, nan);
			}
			double sq = Math.Sqrt(disc);
			double t1 = (-b - sq) / (2 * a), t2 = (-b + sq) / (2 * a);
			return new Tuple<Point, Point>(new Point(p1.X + t1 * dx, p1.Y + t1 * dy), new Point(p1.X + t2 * dx, p1.Y + t2 * dy));
		}
	}

	public static class PolygonUtil
	{
		/// <summary>
		/// Even-odd test of whether the point lies inside the polygon.
		/// </summary>
		public static bool PolygonContainsPoint(IList<Point> polygon, Point point)
		{
			if (polygon == null || polygon.Count < 3)
			{
				return false;
			}
			bool inside = false;
			for (int i = 0, j = polygon.Count - 1; i < polygon.Count; j = i++)
			{
				Point a = polygon[i], b = polygon[j];
				if ((a.Y > point.Y) != (b.Y > point.Y) &&
					point.X < (b.X - a.X) * (point.Y - a.Y) / (b.Y - a.Y) + a.X)
				{
					inside = !inside;
				}
			}
			return inside;
		}
	}

	public static class InterpolationUtil
	{
		/// <summary>
		/// Blends two point lists into <paramref name="target"/>. The result has as many points as
		/// the longer list; the shorter list is extended with its last point.
		/// </summary>
		public static void InterpolatePoints(List<Point> target, double p, List<Point> previous, List<Point> next)
		{
			int count = Math.Max(previous.Count, next.Count);
			target.Clear();
			double q = 1.0 - p;
			for (int i = 0; i < count; i++)
			{
				Point a = previous.Count == 0 ? next[i] : previous[Math.Min(i, previous.Count - 1)];
				Point b = next.Count == 0 ? previous[i] : next[Math.Min(i, next.Count - 1)];
				target.Add(new Point(a.X * q + b.X * p, a.Y * q + b.Y * p));
			}
		}

		/// <summary>
		/// Blends two lists of frames item by item into <paramref name="target"/>. An item that
		/// only one list has is blended with itself, so it appears or goes at once.
		/// </summary>
		public static void InterpolateValues<T>(List<T> target, double p, List<T> previous, List<T> next, Func<T> create, Func<double, double, T, T, T> interpolate)
		{
			int count = Math.Max(previous.Count, next.Count);
			target.Clear();
			for (int i = 0; i < count; i++)
			{
				T a = i < previous.Count ? previous[i] : next[i];
				T b = i < next.Count ? next[i] : previous[i];
				target.Add(a == null || b == null ? create() : interpolate(p, 1.0 - p, a, b));
			}
		}
	}

	/// <summary>
	/// A pool of visual elements reused between layouts. Pop takes an element (creating one when
	/// the pool is empty) and activates it; Push returns it and deactivates it, unless
	/// DeferDisactivate is on: then the pushed elements are deactivated when it is turned off, if
	/// they have not been popped again meanwhile.
	/// </summary>
	public class StackPool<T>
	{
		private readonly Stack<T> _inactive = new Stack<T>();
		private readonly List<T> _pendingDeactivation = new List<T>();
		private bool _deferDisactivate;

		public Func<T> Create { get; set; }
		public Action<T> Activate { get; set; }
		public Action<T> Deactivate { get; set; }
		public Action<T> Destroy { get; set; }

		public bool DeferDisactivate
		{
			get { return _deferDisactivate; }
			set
			{
				_deferDisactivate = value;
				if (!value)
				{
					foreach (T item in _pendingDeactivation)
					{
						if (this.Deactivate != null) this.Deactivate(item);
					}
					_pendingDeactivation.Clear();
				}
			}
		}

		public T Pop()
		{
			T item;
			if (_inactive.Count > 0)
			{
				item = _inactive.Pop();
				if (!_pendingDeactivation.Remove(item) && this.Activate != null)
				{
					this.Activate(item);
				}
			}
			else
			{
				item = this.Create();
				if (this.Activate != null) this.Activate(item);
			}
			return item;
		}

		public void Push(T item)
		{
			_inactive.Push(item);
			if (_deferDisactivate)
			{
				_pendingDeactivation.Add(item);
			}
			else if (this.Deactivate != null)
			{
				this.Deactivate(item);
			}
		}

		/// <summary>
		/// Destroys the pooled (inactive) elements.
		/// </summary>
		public void Clear()
		{
			while (_inactive.Count > 0)
			{
				T item = _inactive.Pop();
				_pendingDeactivation.Remove(item);
				if (this.Destroy != null) this.Destroy(item);
			}
		}
	}

	/// <summary>
	/// Recycled elements kept by key (e.g. one marker per data item): taking a key that has none
	/// reuses an inactive element or creates one.
	/// </summary>
	public class HashPool<TKey, TValue>
	{
		private readonly Dictionary<TKey, TValue> _active = new Dictionary<TKey, TValue>();
		private readonly Stack<TValue> _inactive = new Stack<TValue>();

		public Func<TValue> Create { get; set; }
		public Action<TValue> Destroy { get; set; }
		public Action<TValue> Activate { get; set; }
		public Action<TValue> Disactivate { get; set; }

		public TValue this[TKey key]
		{
			get
			{
				TValue value;
				if (!_active.TryGetValue(key, out value))
				{
					value = _inactive.Count > 0 ? _inactive.Pop() : this.Create();
					if (this.Activate != null) this.Activate(value);
					_active[key] = value;
				}
				return value;
			}
		}

		public IEnumerable<TKey> ActiveKeys
		{
			get { return new List<TKey>(_active.Keys); }
		}

		public int ActiveCount
		{
			get { return _active.Count; }
		}

		public void Remove(TKey key)
		{
			TValue value;
			if (_active.TryGetValue(key, out value))
			{
				_active.Remove(key);
				if (this.Disactivate != null) this.Disactivate(value);
				_inactive.Push(value);
			}
		}

		public void DoToAll(Action<TValue> action)
		{
			foreach (TValue value in _active.Values) action(value);
			foreach (TValue value in _inactive) action(value);
		}
	}
}
