/*
 * Turns the Parameters object into the outline of a linear gauge needle stored in a
 * LinearGraphNeedleFrame. PrepareNeedle clears the frame, fills missing parameters with
 * shape-specific defaults, and records the extents and the widest base width on the frame. It then
 * lays out eight outline points and gives each of seven morph segments one consecutive pair.
 * Parameters must be set before PrepareNeedle is called.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Infragistics;

namespace Infragistics.Controls.Gauges
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class LinearGraphNeedlePreparer
	{
		public LinearGraphNeedleParameters Parameters { get; set; }

		public void PrepareNeedle(LinearGraphNeedleFrame frame)
		{
			this.PrepareNeedleHelper(frame);
		}

		private void PrepareNeedleHelper(LinearGraphNeedleFrame frame)
		{
			// The loop below only adds points to each segment, so the frame is reset first.
			this.ResetFrame(frame);

			LinearGraphNeedleParameters p = this.GetNeedleParameters();
			frame.NeedleStartExtent = p.OuterExtent;
			frame.NeedleEndExtent = p.InnerExtent;

			// NeedleWidth is the larger of the two base widths. A NaN width, which can only occur
			// when DefaultWidth is NaN, is skipped; if both are NaN, NeedleWidth stays 0.
			frame.NeedleWidth = 0;
			if (!double.IsNaN(p.OuterBaseWidth))
				frame.NeedleWidth = Math.Max(frame.NeedleWidth, p.OuterBaseWidth);
			if (!double.IsNaN(p.InnerBaseWidth))
				frame.NeedleWidth = Math.Max(frame.NeedleWidth, p.InnerBaseWidth);

			const int numSegments = 7;
			var segments = new MorphSegment[numSegments];
			var segmentPoints = new Portable.Point[numSegments + 1];
			PrepareSegmentsAndPoints(frame, segments, segmentPoints, p);

			// Segment i runs from point i to point i+1, so neighbouring segments share an end
			// point. The last segment ends at point 7, and no segment joins point 7 back to point
			// 0.
			for (int i = 0; i < numSegments; i++)
			{
				var points = segments[i].SegmentPoints;
				points.Add(segmentPoints[i]);
				points.Add(segmentPoints[i + 1]);
			}
		}

		/// <summary>
		/// Points 0 and 1 cross the outer base, from the negative to the positive width. Points 1
		/// to 4 run along the positive side to the inner base, 4 and 5 cross it, and 5 to 7 return
		/// along the negative side. The segment order is the same in both orientations; only the
		/// axes differ.
		/// </summary>
		private void PrepareSegmentsAndPoints(LinearGraphNeedleFrame frame, MorphSegment[] segments, Portable.Point[] segmentPoints, LinearGraphNeedleParameters p)
		{
			// Normalize the needle relative to the horizontal orientation, then apply a transform if vertical.
			var innerBase = p.InnerExtent;
			var outerBase = p.OuterExtent;
			var innerPoint = p.InnerPointExtent;
			var outerPoint = p.OuterPointExtent;

			if (p.ScaleOrientation == LinearScaleOrientation.Vertical)
			{
				// The vertical layout puts widths on X and mirrors each extent on Y. For example,
				// the default outer extent 0.85 becomes y = 0.15 and the default inner extent 0.25
				// becomes y = 0.75.
				innerBase = 1 - innerBase;
				outerBase = 1 - outerBase;
				innerPoint = 1 - innerPoint;
				outerPoint = 1 - outerPoint;

				segments[0] = frame.OuterBase;
				segments[1] = frame.OuterPoint;
				segments[2] = frame.Feature;
				segments[3] = frame.InnerPoint;
				segments[4] = frame.InnerBase;
				segments[5] = frame.InnerPointUnderside;
				segments[6] = frame.FeatureUnderside;

				segmentPoints[0] = new Portable.Point(p.OuterBaseWidth * -1, outerBase);
				segmentPoints[1] = new Portable.Point(p.OuterBaseWidth, outerBase);
				segmentPoints[2] = new Portable.Point(p.OuterPointWidth, outerPoint);
				segmentPoints[3] = new Portable.Point(p.InnerPointWidth, innerPoint);
				segmentPoints[4] = new Portable.Point(p.InnerBaseWidth, innerBase);
				segmentPoints[5] = new Portable.Point(p.InnerBaseWidth * -1, innerBase);
				segmentPoints[6] = new Portable.Point(p.InnerPointWidth * -1, innerPoint);
				segmentPoints[7] = new Portable.Point(p.OuterPointWidth * -1, outerPoint);
			}
			else
			{
				segments[0] = frame.OuterBase;
				segments[1] = frame.OuterPoint;
				segments[2] = frame.Feature;
				segments[3] = frame.InnerPoint;
				segments[4] = frame.InnerBase;
				segments[5] = frame.InnerPointUnderside;
				segments[6] = frame.FeatureUnderside;

				segmentPoints[0] = new Portable.Point(outerBase, p.OuterBaseWidth * -1);
				segmentPoints[1] = new Portable.Point(outerBase, p.OuterBaseWidth);
				segmentPoints[2] = new Portable.Point(outerPoint, p.OuterPointWidth);
				segmentPoints[3] = new Portable.Point(innerPoint, p.InnerPointWidth);
				segmentPoints[4] = new Portable.Point(innerBase, p.InnerBaseWidth);
				segmentPoints[5] = new Portable.Point(innerBase, p.InnerBaseWidth * -1);
				segmentPoints[6] = new Portable.Point(innerPoint, p.InnerPointWidth * -1);
				segmentPoints[7] = new Portable.Point(outerPoint, p.OuterPointWidth * -1);
			}
		}

		/// <summary>
		/// Returns the same Parameters object after overwriting its values. Resolved values are no
		/// longer NaN, so later calls skip these defaults, although the shape rules below still
		/// run.
		/// </summary>
		private LinearGraphNeedleParameters GetNeedleParameters()
		{
			LinearGraphNeedleParameters p = this.Parameters;

			// Default values
			const double normalExtent = 0.85;
			const double progressExtent = 0.25;
			const double needlePointExtent = 0.45;
			double defaultWidth = p.DefaultWidth;
			const double trapezoidNarrowWidthRatio = 0.5;

			// Extent defaults
			double innerExtent = p.InnerExtent;
			if (double.IsNaN(innerExtent))
			{
				innerExtent = progressExtent;
			}

			double outerExtent = p.OuterExtent;
			if (double.IsNaN(outerExtent))
			{
				outerExtent = normalExtent;
			}

			double innerPointExtent = p.InnerPointExtent;
			// Only the Needle shape keeps a separate inner point extent, 0.45 by default.
			// Rectangle, Triangle and Trapezoid overwrite it with innerExtent below.
			if (double.IsNaN(innerPointExtent))
			{
				if (p.NeedleShape == LinearGraphNeedleShape.Needle)
					innerPointExtent = needlePointExtent;
				else
					innerPointExtent = progressExtent;
			}

			double outerPointExtent = p.OuterPointExtent;
			if (double.IsNaN(outerPointExtent))
			{
				outerPointExtent = normalExtent;
			}

			// Width defaults
			double outerBaseWidth = p.OuterBaseWidth;
			if (double.IsNaN(outerBaseWidth))
			{
				outerBaseWidth = defaultWidth;
			}

			double innerBaseWidth = p.InnerBaseWidth;
			if (double.IsNaN(innerBaseWidth))
			{
				// For example, a Trapezoid with DefaultWidth 10 and no widths set gets an outer
				// base of 10 and an inner base of 5. The trapezoid rules below then give the point
				// widths the same values, 10 and 5.
				if (p.NeedleShape == LinearGraphNeedleShape.Trapezoid)
				{
					innerBaseWidth = outerBaseWidth * trapezoidNarrowWidthRatio;
				}
				else
				{
					innerBaseWidth = defaultWidth;
				}
			}

			double innerPointWidth = p.InnerPointWidth;
			if (double.IsNaN(innerPointWidth))
			{
				innerPointWidth = defaultWidth;
			}

			double outerPointWidth = p.OuterPointWidth;
			if (double.IsNaN(outerPointWidth))
			{
				outerPointWidth = defaultWidth;
			}

			// Needle type specific value behavior

			// Shared properties (rectangle, triangle, trapezoid)
			switch (p.NeedleShape)
			{
				case LinearGraphNeedleShape.Rectangle:
				case LinearGraphNeedleShape.Triangle:
				case LinearGraphNeedleShape.Trapezoid:
					outerPointExtent = outerExtent;
					innerPointExtent = innerExtent;
					break;
			}

			// Needle only properties
			if (p.NeedleShape == LinearGraphNeedleShape.Needle)
			{
				innerBaseWidth = 0;
				innerPointWidth = outerBaseWidth;
				outerPointWidth = outerBaseWidth;
				outerPointExtent = outerExtent;
			}

			// Triangle only properties
			if (p.NeedleShape == LinearGraphNeedleShape.Triangle)
			{
				innerBaseWidth = 0;
				innerPointWidth = 0;
				outerPointWidth = outerBaseWidth;
			}

			// Trapezoid only properties
			if (p.NeedleShape == LinearGraphNeedleShape.Trapezoid)
			{
				innerPointWidth = innerBaseWidth;
				outerPointWidth = outerBaseWidth;
			}

			// Rectangle only properties
			if (p.NeedleShape == LinearGraphNeedleShape.Rectangle)
			{
				double commonWidth = Math.Max(innerBaseWidth, outerBaseWidth);

				innerBaseWidth = commonWidth;
				outerBaseWidth = commonWidth;
				innerPointWidth = commonWidth;
				outerPointWidth = commonWidth;
			}

			p.InnerExtent = innerExtent;
			p.OuterExtent = outerExtent;
			p.InnerPointExtent = innerPointExtent;
			p.OuterPointExtent = outerPointExtent;
			p.InnerBaseWidth = innerBaseWidth;
			p.OuterBaseWidth = outerBaseWidth;
			p.InnerPointWidth = innerPointWidth;
			p.OuterPointWidth = outerPointWidth;

			return p;
		}

		/// <summary>
		/// Cutout, CutoutUnderside and OuterPointUnderside are reset here, but this class adds no
		/// points to them.
		/// </summary>
		private void ResetFrame(LinearGraphNeedleFrame frame)
		{
			frame.InnerBase.Reset();
			frame.InnerPoint.Reset();
			frame.Feature.Reset();
			frame.OuterPoint.Reset();
			frame.OuterBase.Reset();
			frame.OuterPointUnderside.Reset();
			frame.FeatureUnderside.Reset();
			frame.InnerPointUnderside.Reset();
			frame.Cutout.Reset();
			frame.CutoutUnderside.Reset();
		}
	}
}
