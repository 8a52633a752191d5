using System;
using System.ComponentModel;
using Infragistics.Portable;
using Infragistics.Portable.Graphics.Media;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// A range of a radial gauge's scale: the band between its inner and outer extents (relative
	/// to the radius) from StartAngle to EndAngle (radians, StartAngle &lt;= EndAngle). The extents
	/// may differ at the two ends, which tapers the band.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class RadialGaugeRangeFrame
	{
		public double StartAngle { get; set; }
		public double EndAngle { get; set; }
		public Brush Brush { get; set; }
		public Brush Outline { get; set; }
		public double StrokeThickness { get; set; }
		public double StartInnerExtent { get; set; }
		public double EndInnerExtent { get; set; }
		public double StartOuterExtent { get; set; }
		public double EndOuterExtent { get; set; }

		/// <summary>
		/// The outer edge runs from the start angle to the end angle and the inner edge back again,
		/// one point per degree or less, so a tapered band follows a spiral.
		/// </summary>
		public PathGeometry GetPathGeometry(double radius, double centerX, double centerY)
		{
			var geometry = new PathGeometry();
			var figure = new PathFigure { IsClosed = true };
			var segment = new PolyLineSegment();
			double sweep = this.EndAngle - this.StartAngle;
			int steps = Math.Max(1, (int)Math.Ceiling(Math.Abs(sweep) / (Math.PI / 180)));
			for (int i = 0; i <= steps; i++)
			{
				double t = (double)i / steps;
				double angle = this.StartAngle + sweep * t;
				double extent = this.StartOuterExtent + (this.EndOuterExtent - this.StartOuterExtent) * t;
				var point = new Point(centerX + Math.Cos(angle) * radius * extent, centerY + Math.Sin(angle) * radius * extent);
				if (i == 0)
				{
					figure.StartPoint = point;
				}
				else
				{
					segment.Points.Add(point);
				}
			}
			for (int i = steps; i >= 0; i--)
			{
				double t = (double)i / steps;
				double angle = this.StartAngle + sweep * t;
				double extent = this.StartInnerExtent + (this.EndInnerExtent - this.StartInnerExtent) * t;
				segment.Points.Add(new Point(centerX + Math.Cos(angle) * radius * extent, centerY + Math.Sin(angle) * radius * extent));
			}
			figure.Segments.Add(segment);
			geometry.Figures.Add(figure);
			return geometry;
		}

		/// <summary>
		/// Linear blend from previous (p 0) to next (p 1); a missing side is taken as the other.
		/// </summary>
		public static RadialGaugeRangeFrame Interpolate(double p, RadialGaugeRangeFrame previous, RadialGaugeRangeFrame next)
		{
			previous = previous ?? next;
			next = next ?? previous;
			return new RadialGaugeRangeFrame
			{
				StartAngle = previous.StartAngle + (next.StartAngle - previous.StartAngle) * p,
				EndAngle = previous.EndAngle + (next.EndAngle - previous.EndAngle) * p,
				Brush = BrushUtil.GetInterpolation(previous.Brush, p, next.Brush, InterpolationMode.RGB),
				Outline = BrushUtil.GetInterpolation(previous.Outline, p, next.Outline, InterpolationMode.RGB),
				StrokeThickness = previous.StrokeThickness + (next.StrokeThickness - previous.StrokeThickness) * p,
				StartInnerExtent = previous.StartInnerExtent + (next.StartInnerExtent - previous.StartInnerExtent) * p,
				EndInnerExtent = previous.EndInnerExtent + (next.EndInnerExtent - previous.EndInnerExtent) * p,
				StartOuterExtent = previous.StartOuterExtent + (next.StartOuterExtent - previous.StartOuterExtent) * p,
				EndOuterExtent = previous.EndOuterExtent + (next.EndOuterExtent - previous.EndOuterExtent) * p,
			};
		}
	}
}
