using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Portable;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// Turns RadialGaugeNeedleParameters into the needle outline and pivot of a
	/// RadialGaugeNeedleFrame. Unset (NaN) settings fall back as the gauge's properties describe:
	/// the start width to the end width and back, the base feature to the start, the point
	/// feature to the end, and what is still unset to defaults of the needle shape.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class RadialGaugeNeedlePreparer
	{
		private const double DefaultStartExtent = 0d;
		private const double DefaultEndExtent = 0.5;
		private const double DefaultStartWidth = 0.05;
		private const double DefaultEndWidth = 0.02;
		private const double DefaultCapWidth = 0.12;
		private const double DefaultCapInnerWidth = 0.06;

		public RadialGaugeNeedleParameters Parameters { get; set; }

		public void PrepareNeedle(RadialGaugeNeedleFrame frame)
		{
			RadialGaugeNeedleParameters p = this.Parameters;
			// The segment lists are reset so repeated calls do not add to the previous outline.
			frame.Base.Reset();
			frame.UpperSide.Reset();
			frame.Tip.Reset();
			frame.LowerSide.Reset();

			double startExtent = Valid(p.MinExtent) ? p.MinExtent : DefaultStartExtent;
			double endExtent = Valid(p.MaxExtent) ? p.MaxExtent : DefaultEndExtent;
			double startWidth = p.MinWidth, endWidth = p.MaxWidth;
			// With both widths unset, the start takes 0.05 and the end comes from the shape: 0 for
			// shapes that end in a point.
			if (!Valid(startWidth) && !Valid(endWidth))
			{
				startWidth = DefaultStartWidth;
				switch (p.NeedleShape)
				{
					case RadialGaugeNeedleShape.Rectangle:
					case RadialGaugeNeedleShape.RectangleWithBulb:
						endWidth = DefaultStartWidth;
						break;
					case RadialGaugeNeedleShape.Triangle:
					case RadialGaugeNeedleShape.TriangleWithBulb:
					case RadialGaugeNeedleShape.Needle:
					case RadialGaugeNeedleShape.NeedleWithBulb:
						endWidth = 0;
						break;
					default:
						endWidth = DefaultEndWidth;
						break;
				}
			}
			else if (!Valid(startWidth))
			{
				// With one width set, the other copies it.
				startWidth = endWidth;
			}
			else if (!Valid(endWidth))
			{
				endWidth = startWidth;
			}
			if (p.NeedleShape == RadialGaugeNeedleShape.Rectangle || p.NeedleShape == RadialGaugeNeedleShape.RectangleWithBulb)
			{
				// Rectangles keep one width, the larger: a start of 0.05 and an end of 0.02 both
				// become 0.05.
				startWidth = endWidth = Math.Max(startWidth, endWidth);
			}
			if (p.NeedleShape == RadialGaugeNeedleShape.Triangle || p.NeedleShape == RadialGaugeNeedleShape.TriangleWithBulb)
			{
				// Triangles end in a point even when an end width is set.
				endWidth = 0;
			}

			// The classic needle swells to its base feature near the start, then narrows through
			// its point feature to the tip; the other shapes run straight from start to tip.
			bool needle = p.NeedleShape == RadialGaugeNeedleShape.Needle || p.NeedleShape == RadialGaugeNeedleShape.NeedleWithBulb;
			// With start 0 and end 0.5, the classic needle's base feature sits at 0.075 and its
			// point feature at 0.4; a start width of 0.05 gives a base width of 0.08 and a point
			// width of 0.032.
			double baseExtent = Valid(p.BaseFeatureExtent) ? p.BaseFeatureExtent : (needle ? startExtent + (endExtent - startExtent) * 0.15 : startExtent);
			double baseWidth = Valid(p.BaseFeatureWidth) ? p.BaseFeatureWidth : (needle ? Math.Max(startWidth, DefaultStartWidth) * 1.6 : startWidth);
			double pointExtent = Valid(p.PointFeatureExtent) ? p.PointFeatureExtent : (needle ? startExtent + (endExtent - startExtent) * 0.8 : endExtent);
			double pointWidth = Valid(p.PointFeatureWidth) ? p.PointFeatureWidth : (needle ? baseWidth * 0.4 : endWidth);
			// The other shapes ignore the feature settings, even ones that are set.
			if (!needle)
			{
				baseExtent = startExtent;
				baseWidth = startWidth;
				pointExtent = endExtent;
				pointWidth = endWidth;
			}

			frame.NeedleStartExtent = startExtent;
			frame.NeedleEndExtent = endExtent;
			// The widest of the four widths, for example 0.08 for the classic needle above.
			frame.NeedleWidth = Math.Max(Math.Max(startWidth, endWidth), Math.Max(baseWidth, pointWidth));
			frame.NeedleBrush = p.NeedleBrush;
			frame.NeedleOutline = p.NeedleOutline;
			frame.NeedleStrokeThickness = p.NeedleStrokeThickness;
			frame.CapBrush = p.CapFill;
			frame.CapOutline = p.CapOutline;
			frame.CapStrokeThickness = p.CapStrokeThickness;
			frame.CapShape = p.CapShape;
			frame.CapWidth = Valid(p.CapWidth) ? p.CapWidth : DefaultCapWidth;
			frame.CapInnerWidth = Valid(p.CapInnerWidth) ? p.CapInnerWidth : DefaultCapInnerWidth;

			// None keeps the cap settings but leaves the segment lists empty and the needle width
			// zero.
			if (p.NeedleShape == RadialGaugeNeedleShape.None)
			{
				frame.NeedleWidth = 0;
				return;
			}

			bool bulb = p.NeedleShape == RadialGaugeNeedleShape.RectangleWithBulb || p.NeedleShape == RadialGaugeNeedleShape.TriangleWithBulb ||
				p.NeedleShape == RadialGaugeNeedleShape.NeedleWithBulb || p.NeedleShape == RadialGaugeNeedleShape.TrapezoidWithBulb;
			var startLow = new Point(startExtent, -startWidth / 2);
			var startHigh = new Point(startExtent, startWidth / 2);
			var endHigh = new Point(endExtent, endWidth / 2);
			var endLow = new Point(endExtent, -endWidth / 2);

			// The start edge; a bulb is a half circle behind the start.
			frame.Base.SegmentPoints.Add(startLow);
			frame.Base.SegmentPoints.Add(startHigh);
			// A bulb needs a nonzero start width, and its radius is half of that width.
			if (bulb && startWidth > 0)
			{
				frame.Base.IsArcPhase = true;
				frame.Base.ArcRadius = startWidth / 2;
				frame.Base.IsClockwise = false;
				frame.Base.IsLargeArc = false;
			}

			AddSide(frame.UpperSide.SegmentPoints, 1, startExtent, startWidth, baseExtent, baseWidth, pointExtent, pointWidth, endExtent, endWidth);
			frame.Tip.SegmentPoints.Add(endHigh);
			frame.Tip.SegmentPoints.Add(endLow);
			AddSide(frame.LowerSide.SegmentPoints, -1, startExtent, startWidth, baseExtent, baseWidth, pointExtent, pointWidth, endExtent, endWidth);
			// The lower side is built from start to tip and then reversed, so the outline runs
			// start edge, upper side, tip, then lower side back to the start.
			frame.LowerSide.SegmentPoints.Reverse();
		}

		private static void AddSide(List<Point> points, int side, double startExtent, double startWidth, double baseExtent, double baseWidth,
			double pointExtent, double pointWidth, double endExtent, double endWidth)
		{
			points.Add(new Point(startExtent, side * startWidth / 2));
			points.Add(new Point(baseExtent, side * baseWidth / 2));
			points.Add(new Point(pointExtent, side * pointWidth / 2));
			points.Add(new Point(endExtent, side * endWidth / 2));
		}

		private static bool Valid(double value)
		{
			// Infinities count as unset, the same as NaN.
			return !double.IsNaN(value) && !double.IsInfinity(value);
		}
	}
}
