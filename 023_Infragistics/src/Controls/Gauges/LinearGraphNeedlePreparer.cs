using System.ComponentModel;
using System;
using System.Collections.Generic;
using Infragistics.Portable;

namespace Infragistics.Controls.Gauges
{
    /// <summary>
    /// Turns LinearGraphNeedleParameters into the corner points of a seven-segment needle outline.
    /// Unset (NaN) parameters are filled with defaults that depend on the needle shape.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class LinearGraphNeedlePreparer
    {
        #region Properties
        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        /// <value>The parameters.</value>
        public LinearGraphNeedleParameters Parameters { get; set; }
        #endregion //Properties
        #region Methods
        /// <summary>
        /// Prepares the needle.
        /// </summary>
        /// <param name="frame">The frame.</param>
        public void PrepareNeedle(LinearGraphNeedleFrame frame)
        {
            // Needs Parameters to be set first, because GetNeedleParameters reads it with no null
            // check.
            PrepareNeedleHelper(frame);
        }
        /// <summary>
        /// Prepares the needle.
        /// </summary>
        /// <param name="frame">The frame.</param>
        private void PrepareNeedleHelper(LinearGraphNeedleFrame frame)
        {
            // Clears the segments before new points are added, since each segment only ever
            // receives appended points. Without this, every call would grow the outline.
            ResetFrame(frame);
            // This also writes the resolved defaults back into Parameters, so later calls see
            // concrete numbers instead of NaN.
            LinearGraphNeedleParameters param = GetNeedleParameters();
            // the frame has unique segments for each of the repeating parts of the needle
            frame.NeedleStartExtent = param.OuterExtent;
            // Taken from the resolved parameters, so these are never NaN here.
            frame.NeedleEndExtent = param.InnerExtent;
            // for the selection indicator, we want a reasonable width. it should be at least
            // as wide as the needle. 
            frame.NeedleWidth = 0;
            // Width starts at zero and only non-NaN base widths can raise it. For example, outer 4
            // and inner 2 give a width of 4.
            if (!Double.IsNaN(param.OuterBaseWidth))
            {
                frame.NeedleWidth = Math.Max(frame.NeedleWidth, param.OuterBaseWidth);
            }
            if (!Double.IsNaN(param.InnerBaseWidth))
            {
                frame.NeedleWidth = Math.Max(frame.NeedleWidth, param.InnerBaseWidth);
            }
            // parameterized path construction. the segments together form all of the needle.
            // 8 points are needed to hold the coordinates for the 7 connected segments
            int segmentCount = 7;
            // The segments come from the frame's own objects, which PrepareSegmentsAndPoints fills
            // in, so none are allocated here.
            var segments = new MorphSegment[segmentCount];
            var segmentPoints = new Point[segmentCount + 1];
            PrepareSegmentsAndPoints(frame, segments, segmentPoints, param);
            for (int i = 0; i < segmentCount; i++)
            {
                List<Point> points = segments[i].SegmentPoints;
                //corner points
                points.Add(segmentPoints[i]);
                // Neighbouring segments share an end point, giving a closed loop of eight vertices
                // for seven edges.
                points.Add(segmentPoints[i + 1]);
            }
        }
        /// <summary>
        /// Prepares the segments and points.
        /// </summary>
        /// <param name="frame">The frame.</param>
        /// <param name="segments">The segments.</param>
        /// <param name="segmentPoints">The segment points.</param>
        /// <param name="p">The p.</param>
        private void PrepareSegmentsAndPoints(LinearGraphNeedleFrame frame, MorphSegment[] segments, Point[] segmentPoints, LinearGraphNeedleParameters p)
        {
            // The extents are copied into locals so the horizontal flip does not change the stored
            // parameters.
            double innerExtent = p.InnerExtent, outerExtent = p.OuterExtent, innerPointExtent = p.InnerPointExtent,
                outerPointExtent = p.OuterPointExtent;
            if (p.ScaleOrientation == LinearScaleOrientation.Horizontal)
            {
                // In the horizontal case, extents are mirrored as 1 - e, so 0.85 becomes 0.15 and
                // 0.25 becomes 0.75. The axis is then swapped, with width on X and extent on Y.
                innerExtent = 1.0d - innerExtent;
                outerExtent = 1.0d - outerExtent;
                innerPointExtent = 1.0d - innerPointExtent;
                outerPointExtent = 1.0d - outerPointExtent;
                // Both orientations assign the same segment order. OuterPointUnderside, Cutout and
                // CutoutUnderside are never given points.
                segments[0] = frame.OuterBase;
                segments[1] = frame.OuterPoint;
                segments[2] = frame.Feature;
                segments[3] = frame.InnerPoint;
                segments[4] = frame.InnerBase;
                segments[5] = frame.InnerPointUnderside;
                segments[6] = frame.FeatureUnderside;
                // "notched" / "needle" shape --> path vertices in the same counterclockwise order as if 
                // the needle is horizontal in the D3 coordinate system.
                // base of the header
                segmentPoints[0] = new Point(-1 * p.OuterBaseWidth, outerExtent);
                segmentPoints[1] = new Point(p.OuterBaseWidth, outerExtent);
                // point of the header
                segmentPoints[2] = new Point(p.OuterPointWidth, outerPointExtent);
                // point of the ornament
                segmentPoints[3] = new Point(p.InnerPointWidth, innerPointExtent);
                // base of the ornament (same vertex as base of the header)
                segmentPoints[4] = new Point(p.InnerBaseWidth, innerExtent);
                // base of the tail
                segmentPoints[5] = new Point(-1 * p.InnerBaseWidth, innerExtent);
                // point of the tail (same vertex as point of the header)
                segmentPoints[6] = new Point(-1 * p.InnerPointWidth, innerPointExtent);
                // back to base of the header
                segmentPoints[7] = new Point(-1 * p.OuterPointWidth, outerPointExtent);
            }
            // (0,0) is top left
            else
            {
                // Vertical case: extent is on X and unmirrored, width is on Y. The vertex order
                // matches the horizontal case.
                segments[0] = frame.OuterBase;
                segments[1] = frame.OuterPoint;
                segments[2] = frame.Feature;
                segments[3] = frame.InnerPoint;
                segments[4] = frame.InnerBase;
                segments[5] = frame.InnerPointUnderside;
                segments[6] = frame.FeatureUnderside;
                // "notched" / "needle" shape
                segmentPoints[0] = new Point(outerExtent, -1 * p.OuterBaseWidth);
                segmentPoints[1] = new Point(outerExtent, p.OuterBaseWidth);
                segmentPoints[2] = new Point(outerPointExtent, p.OuterPointWidth);
                segmentPoints[3] = new Point(innerPointExtent, p.InnerPointWidth);
                segmentPoints[4] = new Point(innerExtent, p.InnerBaseWidth);
                segmentPoints[5] = new Point(innerExtent, -1 * p.InnerBaseWidth);
                segmentPoints[6] = new Point(innerPointExtent, -1 * p.InnerPointWidth);
                segmentPoints[7] = new Point(outerPointExtent, -1 * p.OuterPointWidth);
            }
        }
        /// <summary>
        /// Gets the needle parameters.
        /// </summary>
        /// <returns><see cref="LinearGraphNeedleParameters"/></returns>
        private LinearGraphNeedleParameters GetNeedleParameters()
        {
            // This is the same object as Parameters, not a copy, so the write-backs at the end
            // change the caller's instance.
            LinearGraphNeedleParameters p = Parameters;
            const double baseExtent = 0.85;
            const double pointDelta = 0.25;
            const double needlePointDelta = 0.45;
            double defaultWidth = p.DefaultWidth;
            double innerBase = 0.5;// tail
            var param = p;
            double innerExtent = param.InnerExtent;
            double outerExtent = param.OuterExtent;
            double innerPointExtent = param.InnerPointExtent;
            double outerPointExtent = param.OuterPointExtent;
            double innerBaseWidth = param.InnerBaseWidth;
            double outerBaseWidth = param.OuterBaseWidth;
            double innerPointWidth = param.InnerPointWidth;
            double outerPointWidth = param.OuterPointWidth;
            // linear gauge has a default point and base length
            // as user sets extent values, ensure point and base are still valid
            if (double.IsNaN(innerExtent))
            {
                // Default extents: inner 0.25 and outer 0.85. The inner point defaults to 0.45 for
                // the Needle shape and 0.25 otherwise.
                innerExtent = pointDelta;
            }
            if (double.IsNaN(outerExtent))
            {
                outerExtent = baseExtent;
            }
            if (double.IsNaN(innerPointExtent))
            {
                if (p.NeedleShape == LinearGraphNeedleShape.Needle)
                {
                    innerPointExtent = needlePointDelta;
                }
                else
                {
                    innerPointExtent = pointDelta;
                }
            }
            if (double.IsNaN(outerPointExtent))
            {
                outerPointExtent = baseExtent;
            }
            // linear has widths (breadth) for the needle, and extent lengths.
            // technically we only require one set of widths if the shape is triangular, but 
            // by making them all the width, the implementation is common
            // also, serialization can only support a single width since it's one value.
            if (double.IsNaN(outerBaseWidth))
            {
                // The outer base width is resolved first because the Trapezoid inner base is
                // derived from it.
                outerBaseWidth = defaultWidth;
            }
            if (double.IsNaN(innerBaseWidth))
            {
                if (p.NeedleShape == LinearGraphNeedleShape.Trapezoid)
                {
                    // Trapezoid tail is half the outer base. For example, an outer width of 10
                    // gives an inner width of 5.
                    innerBaseWidth = outerBaseWidth * innerBase;
                }
                else
                {
                    innerBaseWidth = defaultWidth;
                }
            }
            if (double.IsNaN(innerPointWidth))
            {
                innerPointWidth = defaultWidth;
            }
            if (double.IsNaN(outerPointWidth))
            {
                outerPointWidth = defaultWidth;
            }
            // note that set width values are ignored for shapes that don't need them (ie triangle)
            switch (p.NeedleShape)
            {
                // Rectangle, Triangle and Trapezoid have no separate point extents, so the point
                // vertices fall on the base lines and any point extent the user set is
                // overwritten.
                case LinearGraphNeedleShape.Rectangle:
                    {
                        innerPointExtent = innerExtent;
                        outerPointExtent = outerExtent;
                        break;
                    }
                case LinearGraphNeedleShape.Triangle:
                    {
                        innerPointExtent = innerExtent;
                        outerPointExtent = outerExtent;
                        break;
                    }
                case LinearGraphNeedleShape.Trapezoid:
                    {
                        innerPointExtent = innerExtent;
                        outerPointExtent = outerExtent;
                        break;
                    }
                default:
                    break;
            }
            // Triangle and Needle shapes have vertex at centroid
            // (center-line with their slope toward the inner part 
            // of the scale).
            if (p.NeedleShape == LinearGraphNeedleShape.Needle)
            {
                // Needle narrows to zero at the inner extent. Its outer point collapses onto the
                // outer base, so the inner point sits at the widest part.
                innerBaseWidth = 0;
                innerPointWidth = outerBaseWidth;
                outerPointWidth = outerBaseWidth;
                outerPointExtent = outerExtent;
            }
            if (p.NeedleShape == LinearGraphNeedleShape.Triangle)
            {
                // Triangle has a single apex at the centre line of the inner extent. Any inner
                // widths the user set are discarded.
                innerBaseWidth = 0;
                innerPointWidth = 0;
                outerPointWidth = outerBaseWidth;
            }
            if (p.NeedleShape == LinearGraphNeedleShape.Trapezoid)
            {
                innerPointWidth = innerBaseWidth;
                outerPointWidth = outerBaseWidth;
            }
            if (p.NeedleShape == LinearGraphNeedleShape.Rectangle)
            {
                // Rectangle uses the larger base width for all four widths, so every edge is
                // parallel.
                double maxWidth = Math.Max(innerBaseWidth, outerBaseWidth);
                innerBaseWidth = maxWidth;
                outerBaseWidth = maxWidth;
                innerPointWidth = maxWidth;
                outerPointWidth = maxWidth;
            }
            // these parameter values can be affected by the needle co-ordinate system and manual extent setters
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
        /// Resets the frame to empty.
        /// </summary>
        /// <param name="frame">The frame.</param>
        private void ResetFrame(LinearGraphNeedleFrame frame)
        {
            // Resets all ten frame segments, including the three that PrepareSegmentsAndPoints
            // never fills.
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
        #endregion // Methods        
    }
}
