// Stand-in for the suite's portable platform (Infragistics.Portable.Graphics.Media): path
// geometry (figures of line, polyline and elliptical-arc segments), point collections, sweep
// direction and 2-D transforms. Geometry flattens to point lists, which the GDI+ renderer, hit
// testing and the visual-data export share.
using System;
using System.Collections.Generic;

namespace Infragistics.Portable.Graphics.Media
{
	public enum SweepDirection
	{
		Counterclockwise = 0,
		Clockwise = 1,
	}

	public enum FillRule
	{
		EvenOdd = 0,
		Nonzero = 1,
	}

	public class PointCollection : List<Point>
	{
		public PointCollection() { }
		public PointCollection(IEnumerable<Point> points) : base(points) { }
	}

	public abstract class Geometry
	{
		public Transform Transform { get; set; }

		/// <summary>
		/// The figures as point lists (arcs replaced by short lines), with the geometry's own
		/// transform applied. The flag of each list says whether the figure is closed.
		/// </summary>
		public abstract List<KeyValuePair<List<Point>, bool>> Flatten();

		protected List<Point> ApplyTransform(List<Point> points)
		{
			if (this.Transform == null)
			{
				return points;
			}
			for (int i = 0; i < points.Count; i++)
			{
				points[i] = this.Transform.TransformPoint(points[i]);
			}
			return points;
		}
	}

	public class PathGeometry : Geometry
	{
		public PathGeometry()
		{
			this.Figures = new PathFigureCollection();
			this.FillRule = FillRule.Nonzero;
		}

		public PathFigureCollection Figures { get; set; }
		public FillRule FillRule { get; set; }

		public override List<KeyValuePair<List<Point>, bool>> Flatten()
		{
			var result = new List<KeyValuePair<List<Point>, bool>>();
			foreach (PathFigure figure in this.Figures)
			{
				result.Add(new KeyValuePair<List<Point>, bool>(this.ApplyTransform(figure.Flatten()), figure.IsClosed));
			}
			return result;
		}
	}

	public class PathFigureCollection : List<PathFigure> { }

	public class PathSegmentCollection : List<PathSegment> { }

	public class PathFigure
	{
		public PathFigure()
		{
			this.Segments = new PathSegmentCollection();
			this.IsFilled = true;
		}

		public Point StartPoint { get; set; }
		public PathSegmentCollection Segments { get; set; }
		public bool IsClosed { get; set; }
		public bool IsFilled { get; set; }

		/// <summary>
		/// The figure's outline from its start point through each segment (null segments are
		/// skipped).
		/// </summary>
		public List<Point> Flatten()
		{
			var points = new List<Point>();
			points.Add(this.StartPoint);
			Point current = this.StartPoint;
			foreach (PathSegment segment in this.Segments)
			{
				if (segment != null)
				{
					current = segment.AddPoints(current, points);
				}
			}
			return points;
		}
	}

	public abstract class PathSegment
	{
		/// <summary>
		/// Adds the points of this segment after <paramref name="start"/> and returns its end.
		/// </summary>
		internal abstract Point AddPoints(Point start, List<Point> points);
	}

	public class LineSegment : PathSegment
	{
		public LineSegment() { }

		public LineSegment(Point point)
		{
			this.Point = point;
		}

		public Point Point { get; set; }

		internal override Point AddPoints(Point start, List<Point> points)
		{
			points.Add(this.Point);
			return this.Point;
		}
	}

	public class PolyLineSegment : PathSegment
	{
		public PolyLineSegment()
		{
			this.Points = new PointCollection();
		}

		public PointCollection Points { get; set; }

		internal override Point AddPoints(Point start, List<Point> points)
		{
			if (this.Points.Count == 0)
			{
				return start;
			}
			points.AddRange(this.Points);
			return this.Points[this.Points.Count - 1];
		}
	}

	/// <summary>
	/// An elliptical arc from the current point to Point, with radii Size, rotated by
	/// RotationAngle degrees; IsLargeArc and SweepDirection choose which of the four possible
	/// arcs (Clockwise: the angle grows, on screen with y downwards).
	/// </summary>
	public class ArcSegment : PathSegment
	{
		public Point Point { get; set; }
		public Size Size { get; set; }
		public double RotationAngle { get; set; }
		public bool IsLargeArc { get; set; }
		public SweepDirection SweepDirection { get; set; }

		internal override Point AddPoints(Point start, List<Point> points)
		{
			Point end = this.Point;
			double rx = Math.Abs(this.Size.Width);
			double ry = Math.Abs(this.Size.Height);
			if (rx == 0 || ry == 0 || (start.X == end.X && start.Y == end.Y) || double.IsNaN(rx) || double.IsNaN(ry))
			{
				points.Add(end);
				return end;
			}
			double phi = this.RotationAngle * Math.PI / 180.0;
			double cosPhi = Math.Cos(phi), sinPhi = Math.Sin(phi);
			// Endpoint to centre parameterisation of an elliptical arc.
			double dx2 = (start.X - end.X) / 2.0, dy2 = (start.Y - end.Y) / 2.0;
			double x1p = cosPhi * dx2 + sinPhi * dy2;
			double y1p = -sinPhi * dx2 + cosPhi * dy2;
			double lambda = (x1p * x1p) / (rx * rx) + (y1p * y1p) / (ry * ry);
			if (lambda > 1)
			{
				double s = Math.Sqrt(lambda);
				rx *= s;
				ry *= s;
			}
			bool sweep = this.SweepDirection == SweepDirection.Clockwise;
			double num = rx * rx * ry * ry - rx * rx * y1p * y1p - ry * ry * x1p * x1p;
			double den = rx * rx * y1p * y1p + ry * ry * x1p * x1p;
			double coef = den == 0 ? 0 : Math.Sqrt(Math.Max(0, num / den));
			if (this.IsLargeArc == sweep)
			{
				coef = -coef;
			}
			double cxp = coef * rx * y1p / ry;
			double cyp = -coef * ry * x1p / rx;
			double cx = cosPhi * cxp - sinPhi * cyp + (start.X + end.X) / 2.0;
			double cy = sinPhi * cxp + cosPhi * cyp + (start.Y + end.Y) / 2.0;
			double theta1 = Math.Atan2((y1p - cyp) / ry, (x1p - cxp) / rx);
			double theta2 = Math.Atan2((-y1p - cyp) / ry, (-x1p - cxp) / rx);
			double delta = theta2 - theta1;
			if (sweep && delta < 0)
			{
				delta += 2 * Math.PI;
			}
			else if (!sweep && delta > 0)
			{
				delta -= 2 * Math.PI;
			}
			int steps = Math.Max(2, (int)Math.Ceiling(Math.Abs(delta) / (Math.PI / 90)));
			for (int i = 1; i < steps; i++)
			{
				double t = theta1 + delta * i / steps;
				double px = rx * Math.Cos(t), py = ry * Math.Sin(t);
				points.Add(new Point(cx + cosPhi * px - sinPhi * py, cy + sinPhi * px + cosPhi * py));
			}
			points.Add(end);
			return end;
		}
	}

	public abstract class Transform
	{
		public abstract Point TransformPoint(Point p);
	}

	public class TransformCollection : List<Transform> { }

	/// <summary>
	/// Applies its children in order.
	/// </summary>
	public class TransformGroup : Transform
	{
		public TransformGroup()
		{
			this.Children = new TransformCollection();
		}

		public TransformCollection Children { get; set; }

		public override Point TransformPoint(Point p)
		{
			foreach (Transform t in this.Children)
			{
				p = t.TransformPoint(p);
			}
			return p;
		}
	}

	/// <summary>
	/// Rotates by Angle degrees about (CenterX, CenterY); positive angles turn clockwise on
	/// screen.
	/// </summary>
	public class RotateTransform : Transform
	{
		public double Angle { get; set; }
		public double CenterX { get; set; }
		public double CenterY { get; set; }

		public override Point TransformPoint(Point p)
		{
			double a = this.Angle * Math.PI / 180.0;
			double cos = Math.Cos(a), sin = Math.Sin(a);
			double x = p.X - this.CenterX, y = p.Y - this.CenterY;
			return new Point(this.CenterX + x * cos - y * sin, this.CenterY + x * sin + y * cos);
		}
	}

	public class TranslateTransform : Transform
	{
		public double X { get; set; }
		public double Y { get; set; }

		public override Point TransformPoint(Point p)
		{
			return new Point(p.X + this.X, p.Y + this.Y);
		}
	}

	public class ScaleTransform : Transform
	{
		public ScaleTransform()
		{
			this.ScaleX = 1;
			this.ScaleY = 1;
		}

		public double ScaleX { get; set; }
		public double ScaleY { get; set; }
		public double CenterX { get; set; }
		public double CenterY { get; set; }

		public override Point TransformPoint(Point p)
		{
			return new Point(this.CenterX + (p.X - this.CenterX) * this.ScaleX, this.CenterY + (p.Y - this.CenterY) * this.ScaleY);
		}
	}
}

namespace Infragistics.Portable.Graphics.Media
{
	/// <summary>
	/// How the ends of a line (or of its dashes) are drawn.
	/// </summary>
	public enum PenLineCap
	{
		Flat,
		Square,
		Round,
		Triangle,
	}

	/// <summary>
	/// A list of numbers, e.g. a dash pattern in stroke thicknesses.
	/// </summary>
	public class DoubleCollection : List<double>
	{
		public DoubleCollection() { }
		public DoubleCollection(IEnumerable<double> values) : base(values) { }
	}
}
