using System;
using System.ComponentModel;
using Infragistics.Portable;
using Infragistics.Portable.Graphics.Media;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// The needle and pivot of a radial gauge at one moment. The needle outline lies along the
	/// positive x axis in radius-relative units (x the extent, y across) and is turned to
	/// NeedleAngle (radians) when drawn; the pivot is a circle at the centre, drawn under the
	/// needle or over it.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class RadialGaugeNeedleFrame
	{
		public RadialGaugeNeedleFrame()
		{
			this.Base = new MorphSegment();
			this.UpperSide = new MorphSegment();
			this.Tip = new MorphSegment();
			this.LowerSide = new MorphSegment();
		}

		public double NeedleAngle { get; set; }
		public double NeedleStartExtent { get; set; }
		public double NeedleEndExtent { get; set; }
		/// <summary>The widest width of the needle, for hit testing.</summary>
		public double NeedleWidth { get; set; }
		public Brush NeedleBrush { get; set; }
		public Brush NeedleOutline { get; set; }
		public double NeedleStrokeThickness { get; set; }
		public Brush CapBrush { get; set; }
		public Brush CapOutline { get; set; }
		public double CapStrokeThickness { get; set; }
		public double CapWidth { get; set; }
		public double CapInnerWidth { get; set; }
		public RadialGaugePivotShape CapShape { get; set; }

		/// <summary>The start edge: a line across, or an arc for the bulb shapes.</summary>
		public MorphSegment Base { get; set; }
		/// <summary>From the start to the tip on the +y side.</summary>
		public MorphSegment UpperSide { get; set; }
		/// <summary>The edge across the tip.</summary>
		public MorphSegment Tip { get; set; }
		/// <summary>From the tip back to the start on the -y side.</summary>
		public MorphSegment LowerSide { get; set; }

		internal PathGeometry GetPathGeometry(double radius, double centerX, double centerY)
		{
			var geometry = new PathGeometry();
			if (this.UpperSide.SegmentPoints.Count == 0)
			{
				return geometry;
			}
			var figure = new PathFigure { IsClosed = true };
			var location = new Point(double.NaN, double.NaN);
			location = this.Base.RenderSegment(location, figure, radius, centerX, centerY);
			location = this.UpperSide.RenderSegment(location, figure, radius, centerX, centerY);
			location = this.Tip.RenderSegment(location, figure, radius, centerX, centerY);
			location = this.LowerSide.RenderSegment(location, figure, radius, centerX, centerY);
			geometry.Figures.Add(figure);
			return geometry;
		}

		private bool IsUnderlay
		{
			get { return this.CapShape == RadialGaugePivotShape.CircleUnderlay || this.CapShape == RadialGaugePivotShape.CircleUnderlayWithHole; }
		}

		private bool HasHole
		{
			get
			{
				return this.CapShape == RadialGaugePivotShape.CircleWithHole || this.CapShape == RadialGaugePivotShape.CircleOverlayWithHole ||
					this.CapShape == RadialGaugePivotShape.CircleUnderlayWithHole;
			}
		}

		/// <summary>The pivot when it is drawn under the needle, else empty.</summary>
		internal PathGeometry GetUnderlayPathGeometry(double radius, double centerX, double centerY)
		{
			return this.CapShape != RadialGaugePivotShape.None && this.IsUnderlay ? this.GetCapGeometry(radius, centerX, centerY) : new PathGeometry();
		}

		/// <summary>The pivot when it is drawn over the needle, else empty.</summary>
		internal PathGeometry GetOverlayPathGeometry(double radius, double centerX, double centerY)
		{
			return this.CapShape != RadialGaugePivotShape.None && !this.IsUnderlay ? this.GetCapGeometry(radius, centerX, centerY) : new PathGeometry();
		}

		/// <summary>
		/// A circle of CapWidth across; with a hole, an inner circle of CapInnerWidth runs the
		/// other way, so the non-zero fill leaves it empty.
		/// </summary>
		private PathGeometry GetCapGeometry(double radius, double centerX, double centerY)
		{
			var geometry = new PathGeometry();
			double outer = Math.Max(0, this.CapWidth / 2 * radius);
			geometry.Figures.Add(Circle(centerX, centerY, outer, SweepDirection.Clockwise));
			double inner = Math.Max(0, this.CapInnerWidth / 2 * radius);
			if (this.HasHole && inner > 0 && inner < outer)
			{
				geometry.Figures.Add(Circle(centerX, centerY, inner, SweepDirection.Counterclockwise));
			}
			return geometry;
		}

		private static PathFigure Circle(double centerX, double centerY, double r, SweepDirection direction)
		{
			var figure = new PathFigure { StartPoint = new Point(centerX + r, centerY), IsClosed = true };
			figure.Segments.Add(new ArcSegment { Point = new Point(centerX - r, centerY), Size = new Size(r, r), SweepDirection = direction });
			figure.Segments.Add(new ArcSegment { Point = new Point(centerX + r, centerY), Size = new Size(r, r), SweepDirection = direction });
			return figure;
		}

		/// <summary>
		/// Linear blend from previous (p 0) to next (p 1), written into this frame; the pivot
		/// shape is next's.
		/// </summary>
		public void Interpolate(double p, RadialGaugeNeedleFrame previous, RadialGaugeNeedleFrame next)
		{
			this.NeedleAngle = previous.NeedleAngle + (next.NeedleAngle - previous.NeedleAngle) * p;
			this.NeedleStartExtent = previous.NeedleStartExtent + (next.NeedleStartExtent - previous.NeedleStartExtent) * p;
			this.NeedleEndExtent = previous.NeedleEndExtent + (next.NeedleEndExtent - previous.NeedleEndExtent) * p;
			this.NeedleWidth = previous.NeedleWidth + (next.NeedleWidth - previous.NeedleWidth) * p;
			this.NeedleStrokeThickness = previous.NeedleStrokeThickness + (next.NeedleStrokeThickness - previous.NeedleStrokeThickness) * p;
			this.CapStrokeThickness = previous.CapStrokeThickness + (next.CapStrokeThickness - previous.CapStrokeThickness) * p;
			this.CapWidth = previous.CapWidth + (next.CapWidth - previous.CapWidth) * p;
			this.CapInnerWidth = previous.CapInnerWidth + (next.CapInnerWidth - previous.CapInnerWidth) * p;
			this.CapShape = next.CapShape;
			this.NeedleBrush = BrushUtil.GetInterpolation(previous.NeedleBrush, p, next.NeedleBrush, InterpolationMode.RGB);
			this.NeedleOutline = BrushUtil.GetInterpolation(previous.NeedleOutline, p, next.NeedleOutline, InterpolationMode.RGB);
			this.CapBrush = BrushUtil.GetInterpolation(previous.CapBrush, p, next.CapBrush, InterpolationMode.RGB);
			this.CapOutline = BrushUtil.GetInterpolation(previous.CapOutline, p, next.CapOutline, InterpolationMode.RGB);
			this.Base.InterpolateSegment(p, previous.Base, next.Base);
			this.UpperSide.InterpolateSegment(p, previous.UpperSide, next.UpperSide);
			this.Tip.InterpolateSegment(p, previous.Tip, next.Tip);
			this.LowerSide.InterpolateSegment(p, previous.LowerSide, next.LowerSide);
		}
	}
}
