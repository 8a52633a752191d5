/*
 * Holds one band along a linear scale and either turns it into a closed four-corner path or blends
 * two bands by weights. The band's data are start and end positions, inner and outer extents at
 * each end, fill, outline and stroke thickness.
 */
using System.ComponentModel;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable;

namespace Infragistics.Controls.Gauges
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class LinearGraphRectFrame
	{
        /// <summary>
        /// These are public fields rather than properties, and are set directly in the Interpolate
        /// initializer.
        /// </summary>
        public double StartInnerExtent;
		public double StartOuterExtent;
		public double EndInnerExtent;
		public double EndOuterExtent;
		/// <summary>
		/// StartValue and EndValue are already positions along the scale length, not data values:
		/// GetPathGeometry uses them directly as coordinates.
		/// </summary>
		public double StartValue;
		public double EndValue;
		public Infragistics.Portable.Graphics.Media.Brush Brush;
		public Infragistics.Portable.Graphics.Media.Brush Outline;
		public double StrokeThickness;

		/// <summary>
		/// In vertical layout x is startPoint.X plus breadth times an extent, and y is length minus
		/// a value, so positions grow upward from the bottom. Example: length 200, StartValue 20
		/// and EndValue 120 give a band from y 180 up to y 80. In horizontal layout x is the value
		/// itself and y is breadth * (1 - extent). Start and end extents may differ, so the band
		/// can be a trapezoid.
		/// </summary>
		public PathGeometry GetPathGeometry(Point startPoint, double breadth, double length, LinearScaleOrientation orientation)
		{
			PathGeometry geometry = new PathGeometry();
			PathFigure figure = new PathFigure();

			LineSegment segment1;
			LineSegment segment2;
			LineSegment segment3;
			LineSegment segment4;
			if (orientation == LinearScaleOrientation.Vertical)
			{
				segment1 = new LineSegment()
				{
					Point = new Point(startPoint.X + breadth * this.EndInnerExtent, length - this.EndValue)
				};
				segment2 = new LineSegment()
				{
					Point = new Point(startPoint.X + breadth * this.EndOuterExtent, length - this.EndValue)
				};
				segment3 = new LineSegment()
				{
					Point = new Point(startPoint.X + breadth * this.StartOuterExtent, length - this.StartValue)
				};
				segment4 = new LineSegment()
				{
					Point = new Point(startPoint.X + breadth * this.StartInnerExtent, length - this.StartValue)
				};
			}
			else
			{
				segment1 = new LineSegment() { Point = new Point(this.StartValue, (breadth) * (1 - this.StartOuterExtent)) };
				segment2 = new LineSegment() { Point = new Point(this.EndValue, (breadth) * (1 - this.EndOuterExtent)) };
				segment3 = new LineSegment() { Point = new Point(this.EndValue, (breadth) * (1 - this.EndInnerExtent)) };
				segment4 = new LineSegment() { Point = new Point(this.StartValue, (breadth) * (1 - this.StartInnerExtent)) };
			}

			figure.StartPoint = segment1.Point;
			figure.Segments.Add(segment2);
			figure.Segments.Add(segment3);
			figure.Segments.Add(segment4);
			figure.IsClosed = true;
			geometry.Figures.Add(figure);

			return geometry;
		}

		/// <summary>
		/// Numbers are weighted sums q * min + p * max, so callers pass q = 1 - p for a straight
		/// blend; brushes blend by p alone. Example: p 0.3, q 0.7, StartValue 10 to 50 gives 7 + 15
		/// = 22.
		/// </summary>
		public static LinearGraphRectFrame Interpolate(double p, double q, LinearGraphRectFrame min, LinearGraphRectFrame max)
		{
			return new LinearGraphRectFrame()
			{
				Brush = BrushUtil.GetInterpolation(min.Brush, p, max.Brush, InterpolationMode.RGB),
				Outline = BrushUtil.GetInterpolation(min.Outline, p, max.Outline, InterpolationMode.RGB),
				StrokeThickness = q * min.StrokeThickness + p * max.StrokeThickness,
				StartInnerExtent = q * min.StartInnerExtent + p * max.StartInnerExtent,
				StartOuterExtent = q * min.StartOuterExtent + p * max.StartOuterExtent,
				StartValue = q * min.StartValue + p * max.StartValue,
				EndValue = q * min.EndValue + p * max.EndValue,
				EndInnerExtent = q * min.EndInnerExtent + p * max.EndInnerExtent,
				EndOuterExtent = q * min.EndOuterExtent + p * max.EndOuterExtent
			};
		}
	}
}
