using System;
using System.ComponentModel;
using Infragistics.Portable;
using Infragistics.Portable.Graphics.Media;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// The backing of a radial gauge at one moment. With equal start and end angles it is a full
	/// circle out to OuterExtent; otherwise it is the band between InnerExtent and OuterExtent
	/// (relative to the radius) from StartAngle - Oversweep to EndAngle + Oversweep (radians),
	/// its corners rounded by CornerRadius pixels.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class BackingFrame
	{
		public Brush Brush { get; set; }
		public Brush Outline { get; set; }
		public double StrokeThickness { get; set; }
		public double CornerRadius { get; set; }
		public double StartAngle { get; set; }
		public double EndAngle { get; set; }
		public double InnerExtent { get; set; }
		public double OuterExtent { get; set; }
		public double Oversweep { get; set; }

		public PathGeometry GetPathGeometry(double radius, double centerX, double centerY)
		{
			var geometry = new PathGeometry();
			var figure = new PathFigure { IsClosed = true };
			double outer = Math.Max(0, this.OuterExtent * radius);
			if (this.StartAngle == this.EndAngle)
			{
				// A full circle is drawn as two half arcs, since one arc cannot end where it starts.
				figure.StartPoint = new Point(centerX + outer, centerY);
				figure.Segments.Add(new ArcSegment { Point = new Point(centerX - outer, centerY), Size = new Size(outer, outer), SweepDirection = SweepDirection.Clockwise });
				figure.Segments.Add(new ArcSegment { Point = new Point(centerX + outer, centerY), Size = new Size(outer, outer), SweepDirection = SweepDirection.Clockwise });
				geometry.Figures.Add(figure);
				return geometry;
			}

			double inner = Math.Max(0, this.InnerExtent * radius);
			double start = this.StartAngle - this.Oversweep;
			double end = this.EndAngle + this.Oversweep;
			// The corner radius can take at most half of the band and of the outer arc.
			double corner = Math.Max(0, Math.Min(this.CornerRadius, Math.Min((outer - inner) / 2, outer * (end - start) / 4)));
			double outerInset = outer > 0 ? corner / outer : 0;
			double innerInset = inner > 0 ? Math.Min(corner / inner, (end - start) / 4) : 0;

			// Start edge, outer arc, end edge, inner arc; each corner is a quarter-circle-like
			// curve between the points where the edge and the arc are cut back.
			var points = new PointCollection();
			AddCorner(points, Polar(centerX, centerY, outer - corner, start), Polar(centerX, centerY, outer, start), Polar(centerX, centerY, outer, start + outerInset));
			AddArc(points, centerX, centerY, outer, start + outerInset, end - outerInset);
			AddCorner(points, Polar(centerX, centerY, outer, end - outerInset), Polar(centerX, centerY, outer, end), Polar(centerX, centerY, outer - corner, end));
			if (inner > 0)
			{
				AddCorner(points, Polar(centerX, centerY, inner + corner, end), Polar(centerX, centerY, inner, end), Polar(centerX, centerY, inner, end - innerInset));
				AddArc(points, centerX, centerY, inner, end - innerInset, start + innerInset);
				AddCorner(points, Polar(centerX, centerY, inner, start + innerInset), Polar(centerX, centerY, inner, start), Polar(centerX, centerY, inner + corner, start));
			}
			else
			{
				points.Add(new Point(centerX, centerY));
			}

			figure.StartPoint = points[0];
			var segment = new PolyLineSegment();
			for (int i = 1; i < points.Count; i++)
			{
				segment.Points.Add(points[i]);
			}
			figure.Segments.Add(segment);
			geometry.Figures.Add(figure);
			return geometry;
		}

		private static Point Polar(double centerX, double centerY, double distance, double angle)
		{
			return new Point(centerX + Math.Cos(angle) * distance, centerY + Math.Sin(angle) * distance);
		}

		private static void AddArc(PointCollection points, double centerX, double centerY, double distance, double from, double to)
		{
			int steps = Math.Max(1, (int)Math.Ceiling(Math.Abs(to - from) / (Math.PI / 180)));
			for (int i = 0; i <= steps; i++)
			{
				points.Add(Polar(centerX, centerY, distance, from + (to - from) * i / steps));
			}
		}

		/// <summary>
		/// A quadratic curve from a to c with the corner b as its control point.
		/// </summary>
		private static void AddCorner(PointCollection points, Point a, Point b, Point c)
		{
			const int steps = 6;
			for (int i = 0; i <= steps; i++)
			{
				double t = (double)i / steps, u = 1 - t;
				points.Add(new Point(u * u * a.X + 2 * u * t * b.X + t * t * c.X, u * u * a.Y + 2 * u * t * b.Y + t * t * c.Y));
			}
		}

		/// <summary>
		/// Linear blend from previous (p 0) to next (p 1), written into this frame.
		/// </summary>
		public void Interpolate(double p, BackingFrame previous, BackingFrame next)
		{
			this.Brush = BrushUtil.GetInterpolation(previous.Brush, p, next.Brush, InterpolationMode.RGB);
			this.Outline = BrushUtil.GetInterpolation(previous.Outline, p, next.Outline, InterpolationMode.RGB);
			this.StrokeThickness = previous.StrokeThickness + (next.StrokeThickness - previous.StrokeThickness) * p;
			this.CornerRadius = previous.CornerRadius + (next.CornerRadius - previous.CornerRadius) * p;
			this.StartAngle = previous.StartAngle + (next.StartAngle - previous.StartAngle) * p;
			this.EndAngle = previous.EndAngle + (next.EndAngle - previous.EndAngle) * p;
			this.InnerExtent = previous.InnerExtent + (next.InnerExtent - previous.InnerExtent) * p;
			this.OuterExtent = previous.OuterExtent + (next.OuterExtent - previous.OuterExtent) * p;
			this.Oversweep = previous.Oversweep + (next.Oversweep - previous.Oversweep) * p;
		}
	}
}
