// Stand-in for the suite's portable platform (Infragistics.Portable): the geometric primitives
// Point, Size and Rect, in device-independent pixels with y growing downwards.
using System;

namespace Infragistics.Portable
{
	public struct Point
	{
		public Point(double x, double y) { this.X = x; this.Y = y; }
		public double X { get; set; }
		public double Y { get; set; }

		public static bool operator ==(Point a, Point b) { return a.X == b.X && a.Y == b.Y; }
		public static bool operator !=(Point a, Point b) { return !(a == b); }
		public override bool Equals(object obj) { return obj is Point && (Point)obj == this; }
		public override int GetHashCode() { return this.X.GetHashCode() ^ (this.Y.GetHashCode() * 31); }
		public override string ToString() { return this.X + "," + this.Y; }
	}

	public struct Size
	{
		public Size(double width, double height) { this.Width = width; this.Height = height; }
		public double Width { get; set; }
		public double Height { get; set; }
		public bool IsEmpty { get { return this.Width <= 0 || this.Height <= 0; } }

		public static bool operator ==(Size a, Size b) { return a.Width == b.Width && a.Height == b.Height; }
		public static bool operator !=(Size a, Size b) { return !(a == b); }
		public override bool Equals(object obj) { return obj is Size && (Size)obj == this; }
		public override int GetHashCode() { return this.Width.GetHashCode() ^ (this.Height.GetHashCode() * 31); }
	}

	/// <summary>
	/// An axis-aligned rectangle. Rect.Empty has no position and a negative size, and IsEmpty is
	/// true for it only.
	/// </summary>
	public struct Rect
	{
		private double _x, _y, _width, _height;

		public Rect(double x, double y, double width, double height)
		{
			if (width < 0 || height < 0) throw new ArgumentException("width and height must not be negative");
			_x = x; _y = y; _width = width; _height = height;
		}

		public Rect(Point a, Point b)
		{
			_x = Math.Min(a.X, b.X); _y = Math.Min(a.Y, b.Y);
			_width = Math.Abs(b.X - a.X); _height = Math.Abs(b.Y - a.Y);
		}

		public Rect(Point location, Size size) : this(location.X, location.Y, size.Width, size.Height) { }

		public static Rect Empty
		{
			get
			{
				Rect r = new Rect();
				r._x = double.PositiveInfinity; r._y = double.PositiveInfinity;
				r._width = double.NegativeInfinity; r._height = double.NegativeInfinity;
				return r;
			}
		}

		public bool IsEmpty { get { return _width < 0; } }

		/// <summary>
		/// Becomes the overlap of this and the other rectangle (Empty when they do not overlap).
		/// </summary>
		public void Intersect(Rect other)
		{
			if (this.IsEmpty || other.IsEmpty)
			{
				this = Empty;
				return;
			}
			double left = Math.Max(_x, other._x), top = Math.Max(_y, other._y);
			double right = Math.Min(_x + _width, other._x + other._width), bottom = Math.Min(_y + _height, other._y + other._height);
			if (right < left || bottom < top)
			{
				this = Empty;
				return;
			}
			_x = left; _y = top; _width = right - left; _height = bottom - top;
		}

		public double X { get { return _x; } set { _x = value; } }
		public double Y { get { return _y; } set { _y = value; } }
		public double Width { get { return _width; } set { _width = value; } }
		public double Height { get { return _height; } set { _height = value; } }
		public double Left { get { return _x; } }
		public double Top { get { return _y; } }
		public double Right { get { return this.IsEmpty ? double.NegativeInfinity : _x + _width; } }
		public double Bottom { get { return this.IsEmpty ? double.NegativeInfinity : _y + _height; } }

		public bool Contains(Point p)
		{
			return !this.IsEmpty && p.X >= _x && p.X <= _x + _width && p.Y >= _y && p.Y <= _y + _height;
		}

		public static bool operator ==(Rect a, Rect b)
		{
			return a._x.Equals(b._x) && a._y.Equals(b._y) && a._width.Equals(b._width) && a._height.Equals(b._height);
		}
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
		public override bool Equals(object obj) { return obj is Rect && (Rect)obj == this; }
		public override int GetHashCode() { return _x.GetHashCode() ^ _y.GetHashCode() ^ _width.GetHashCode() ^ _height.GetHashCode(); }
		public override string ToString() { return _x + "," + _y + "," + _width + "," + _height; }
	}

	public delegate void RectChangedEventHandler(object sender, RectChangedEventArgs e);

	/// <summary>
	/// A rectangle (a chart's window, say) changed from OldRect to NewRect.
	/// </summary>
	public class RectChangedEventArgs : System.EventArgs
	{
		public RectChangedEventArgs(Rect oldRect, Rect newRect)
		{
			this.OldRect = oldRect;
			this.NewRect = newRect;
		}

		public Rect OldRect { get; private set; }
		public Rect NewRect { get; private set; }
	}
}
