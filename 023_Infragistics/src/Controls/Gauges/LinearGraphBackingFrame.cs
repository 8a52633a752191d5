/*
 * Holds the fill, outline, stroke thickness and inner and outer extents of a linear gauge's
 * backing, builds its outline as a closed four-corner path, and blends two such states by a
 * fraction p for animation.
 */
using System.ComponentModel;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable;

namespace Infragistics.Controls.Gauges
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class LinearGraphBackingFrame
	{
		public LinearGraphBackingFrame()
		{
		}

		public Brush Brush { get; set; }
		public Brush Outline { get; set; }
		public double StrokeThickness { get; set; }
		/// <summary>
		/// OuterExtent and InnerExtent are fractions of the breadth. In vertical layout they are
		/// multiplied by breadth as x positions. In horizontal layout they are measured up from the
		/// bottom edge, as y = breadth * (1 - extent).
		/// </summary>
		public double OuterExtent { get; set; }
		public double InnerExtent { get; set; }

		/// <summary>
		/// Example in horizontal layout: breadth 100, OuterExtent 0.9 and InnerExtent 0.1 give a
		/// band from y 10 to y 90 across x 0 to length. In vertical layout the band runs the full
		/// length in y, between the two extents in x.
		/// </summary>
		public PathGeometry GetPathGeometry(double breadth, double length, LinearScaleOrientation orientation)
		{
			PathGeometry geometry = new PathGeometry();
			PathFigure figure = new PathFigure();

			LineSegment segment1;
			LineSegment segment2;
			LineSegment segment3;
			LineSegment segment4;
			if (orientation == LinearScaleOrientation.Vertical)
			{
				segment1 = new LineSegment() { Point = new Point(breadth * this.InnerExtent, 0d) };
				segment2 = new LineSegment() { Point = new Point(breadth * this.OuterExtent, 0d) };
				segment3 = new LineSegment() { Point = new Point(breadth * this.OuterExtent, length) };
				segment4 = new LineSegment() { Point = new Point(breadth * this.InnerExtent, length) };
			}
			else
			{
				segment1 = new LineSegment() { Point = new Point(0, (breadth) * (1 - this.OuterExtent)) };
				segment2 = new LineSegment() { Point = new Point(length, (breadth) * (1 - this.OuterExtent)) };
				segment3 = new LineSegment() { Point = new Point(length, (breadth) * (1 - this.InnerExtent)) };
				segment4 = new LineSegment() { Point = new Point(0, (breadth) * (1 - this.InnerExtent)) };
			}

			// The first corner becomes the figure's start point, so only the other three are added
			// as segments; IsClosed supplies the edge back to the start.
			figure.StartPoint = segment1.Point;
			figure.Segments.Add(segment2);
			figure.Segments.Add(segment3);
			figure.Segments.Add(segment4);
			figure.IsClosed = true;
			geometry.Figures.Add(figure);

			return geometry;
		}

		/// <summary>
		/// Overwrites this frame's values. Numbers run from previous at p = 0 to next at p = 1, and
		/// brushes are blended in RGB by BrushUtil.
		/// </summary>
		public void Interpolate(double p, LinearGraphBackingFrame previous, LinearGraphBackingFrame next)
		{
			this.StrokeThickness = previous.StrokeThickness + (next.StrokeThickness - previous.StrokeThickness) * p;
			this.Brush = BrushUtil.GetInterpolation(previous.Brush, p, next.Brush, InterpolationMode.RGB);
			this.Outline = BrushUtil.GetInterpolation(previous.Outline, p, next.Outline, InterpolationMode.RGB);
			this.OuterExtent = previous.OuterExtent + (next.OuterExtent - previous.OuterExtent) * p;
			this.InnerExtent = previous.InnerExtent + (next.InnerExtent - previous.InnerExtent) * p;
		}
	}
}
