namespace Infragistics.Controls.Gauges
{
    using System;
    using System.Collections.Generic;
    using Infragistics.Portable;
    using Infragistics.Portable.Controls;
    using Infragistics.Portable.Graphics;
    using Infragistics.Portable.Components;
    using Infragistics.Portable.Graphics.Media;

    /// <summary>
    /// Internal use only. Object used for interpolation.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    internal class MorphSegment
	{
		/// <summary>
		/// Shape points in gauge-relative units. RenderSegment scales each point by the gauge
		/// radius and offsets it by the center. For an arc phase, index 0 is the start and index 1
		/// is the end.
		/// </summary>
		public List<Point> SegmentPoints;
		/// <summary>
		/// A 20-point polyline approximation of this segment. It lets an arc be blended with a
		/// line, or with an arc that has different flags, one point at a time.
		/// </summary>
		public List<Point> TweenPoints;
		public bool IsArcPhase;
		/// <summary>
		/// Given relative to the gauge radius. RenderSegment multiplies it by the radius to get the
		/// arc size in pixels.
		/// </summary>
		public double ArcRadius;
		/// <summary>
		/// Set when this segment was produced by blending two segments that cannot be interpolated
		/// directly, so that its shape is held in TweenPoints.
		/// </summary>
		public bool IsTween;
		/// <summary>
		/// Caches GenerateTween output. InterpolateSegment only regenerates the tween points while
		/// this is false.
		/// </summary>
		public bool HasTweenPoints;
		public bool IsLargeArc;
		public bool IsClockwise;
		
        /// <summary>
        /// Internal use only. Constructor.
        /// </summary>
        public MorphSegment()
		{
			this.SegmentPoints = new List<Point>();
			this.TweenPoints = new List<Point>();
		}
		
        /// <summary>
        /// Internal use only. Generates a tween segment.
        /// </summary>
        /// <param name="otherArc">The arc value for the other segment.</param>
        internal void GenerateTween(double otherArc)
		{
			this.TweenPoints.Clear();
			// A fixed count keeps every tween the same length, so points from any two tweens can
			// be paired index by index. Example: point 5 sits at p = 5/20 = 0.25 along the
			// segment.
			int tweenSegmentIterations = 20;
			Point p1, p2, c;
			if (this.IsArcPhase)
			{
				// An empty segment collapses to a degenerate arc at the origin. With a single
				// point, reading index 1 would throw, so arcs need at least two points.
				if (this.SegmentPoints.Count == 0)
				{
					p1 = new Point(0, 0);
					p2 = new Point(0, 0);
				}
				else
				{
					p1 = this.SegmentPoints[0];
					p2 = this.SegmentPoints[1];
				}
				// The center is found from the endpoints, the radius and the arc flags. The
				// direction is inverted here, so the helper's sweep convention is the opposite of
				// IsClockwise.
				c = GeometryUtil.GetCenterFromArcSegment(p1, p2, this.ArcRadius, !this.IsClockwise, this.IsLargeArc);

                double a1 = GeometryUtil.GetAngleTo(c, p1);
                double a2 = GeometryUtil.GetAngleTo(c, p2);

                // Unwraps the end angle so the sweep runs in the segment's direction. Example:
                // clockwise from a1 = 5.5 to a2 = 0.5 becomes a2 = 0.5 + 2π ≈ 6.78.
                while (this.IsClockwise && a2 < a1)
                    a2 += Math.PI * 2;

                while (!this.IsClockwise && a2 > a1)
					a2 -= Math.PI * 2;
						
				double a = 0;
				// p stays below 1, so the arc's end point is never emitted and the tween always
				// holds exactly 20 points starting at p1.
				for (int i = 0; i < tweenSegmentIterations; i++)
				{
					double p = (double)i / tweenSegmentIterations;
					if (this.IsClockwise)
						a = a1 + (a2 - a1) * p;
					else
						a = a1 - (a1 - a2) * p;

					// Points lie on a circle of ArcRadius in relative units, the same space as
					// SegmentPoints.
					TweenPoints.Add( new Point( c.X + Math.Cos( a ) * ArcRadius, c.Y + Math.Sin( a ) * ArcRadius ) );
				}
			}
			else
            {
                if (this.SegmentPoints.Count == 0)
                {
                    p1 = new Point(0, 0);
                    p2 = new Point(0, 0);
                }
                else
                {
                    p1 = this.SegmentPoints[0];
                    p2 = this.SegmentPoints[1];
                }
                double x1 = p1.X;
                double y1 = p1.Y;
                double x2 = p2.X;
                double y2 = p2.Y;

				double i2;
				// Straight-line version: 20 evenly spaced points from p1 toward p2, leaving out p2
				// itself.
				for (int i = 0; i < tweenSegmentIterations; i++)
				{
					i2 = (double)i / tweenSegmentIterations;
                    TweenPoints.Add( new Point( x1 + ( x2 - x1 ) * i2, y1 + ( y2 - y1 ) * i2 ) );
				}
			}
			
			// The otherArc argument is never read, so the tween depends only on this segment's own
			// shape.
			this.HasTweenPoints = true;
		}
		
        /// <summary>
        /// Internal use only. Renders a morph segment.
        /// </summary>
        /// <param name="lastPoint">The last point.</param>
        /// <param name="pf">The path figure.</param>
        /// <param name="radius">The radius of the gauge.</param>
        /// <param name="centerX">The center x of the gauge.</param>
        /// <param name="centerY">The center y of the gauge.</param>
        /// <returns>The last point that was rendered onto the PathFigure.</returns>
        public Point RenderSegment(Point lastPoint, PathFigure pf, double radius, double centerX, double centerY)
		{
			// RenderSegment adds this segment to the figure and returns the point where drawing
			// now ends.
			MorphSegment self = this;

            PathSegment seg = null;
			
			List<Point> segmentPoints = self.SegmentPoints;
			int length = segmentPoints.Count;

			// An empty segment adds nothing and hands the previous end point through unchanged.
			if (length == 0)
				return lastPoint;
			
            // Only the first segment of a figure sets StartPoint. Later segments continue from
            // wherever the previous segment ended, so their own first point is skipped.
            if (pf.Segments.Count == 0)
            {
                var startPoint = segmentPoints[0];
                pf.StartPoint = new Point(centerX + radius * startPoint.X,
                                          centerY + radius * startPoint.Y);
            }

			if (self.IsArcPhase)
			{
                // With a single point, seg stays null and a null entry is still added to the
                // figure's segments.
                if (length > 1)
                {
                    seg = new ArcSegment()
                    {
                        Point = new Point(centerX + radius * segmentPoints[1].X, 
                                          centerY + radius * segmentPoints[1].Y),
                        IsLargeArc = self.IsLargeArc, 
                        SweepDirection = self.IsClockwise ? SweepDirection.Clockwise : SweepDirection.Counterclockwise,
                        Size = new Size(self.ArcRadius * radius, self.ArcRadius * radius)
                    };
                    
                    // The arc's end point becomes the last point, which the next segment
                    // uses to determine where to put the corner.
                    lastPoint = ((ArcSegment)seg).Point;
                }
			}
			else
			{
                seg = new PolyLineSegment();
                

                // Point 0 is left out because it coincides with the current pen position: either
                // the StartPoint or the previous segment's end.
                PointCollection pc = ((PolyLineSegment)seg).Points;

                if (length > 1)
                {
                    for (int i = 1; i < length; i++)
                    {
                        var pt = segmentPoints[i];
                        pc.Add(new Point(centerX + radius * pt.X,
                                         centerY + radius * pt.Y));
                    }
                    
                    lastPoint = ((PolyLineSegment)seg).Points[((PolyLineSegment)seg).Points.Count - 1];
                }
			}

            pf.Segments.Add(seg);
			
			return lastPoint;
		}

        /// <summary>
        /// Internal use only. Interpolates a segment between two other segments and assigns it to this segment.
        /// </summary>
        /// <param name="p">The percentage towards the next segment.</param>
        /// <param name="previous">The previous segment.</param>
        /// <param name="next">The next segment.</param>
        public void InterpolateSegment(double p, MorphSegment previous, MorphSegment next)
        {
            // Blends previous and next at p, from 0 at previous to 1 at next, and writes the
            // result into this segment.
            MorphSegment self = this;
            List<Point> previousPoints = previous.SegmentPoints;
            bool prevTween = false;
            List<Point> nextPoints = next.SegmentPoints;
            bool nextTween = false;
            // When both sides are empty, the segment keeps its current contents and flags rather
            // than being reset.
            if (previousPoints.Count == 0 && nextPoints.Count == 0)
                return;
            self.IsArcPhase = false;
            self.IsTween = false;
            self.HasTweenPoints = false;
            self.IsLargeArc = false;
            self.IsClockwise = false;
            if (previous.IsTween)
            {
                prevTween = true;
            }
            if (next.IsTween)
            {
                nextTween = true;
            }
            // Arcs can only be blended as arcs when their phase and both flags agree. Any
            // mismatch, or either side already being a tween, switches to point-by-point blending
            // of the fixed-count tween lists.
            if (previous.IsArcPhase != next.IsArcPhase || previous.IsTween || next.IsTween
                                                       || previous.IsLargeArc != next.IsLargeArc || previous.IsClockwise != next.IsClockwise)
            {

                prevTween = true;
                nextTween = true;
                self.IsTween = true;
            }
            // A side that is already a tween holds its shape in TweenPoints and needs no
            // regeneration.
            if (prevTween && !previous.IsTween)
            {
                if (!previous.HasTweenPoints)
                {
                    previous.GenerateTween(next.ArcRadius);
                }
                previousPoints = previous.TweenPoints;
            }
            if (nextTween && !next.IsTween)
            {
                if (!next.HasTweenPoints)
                {
                    next.GenerateTween(previous.ArcRadius);
                }
                nextPoints = next.TweenPoints;
            }
            
            if (previous.IsTween)
            {
                previousPoints = previous.TweenPoints;
            }
            if (next.IsTween)
            {
                nextPoints = next.TweenPoints;
            }
            self.TweenPoints.Clear();


            // Only arc-to-arc blending stays an arc. Mixing an arc with a line produces a polyline
            // made of the blended tween points.
            if (previous.IsArcPhase && next.IsArcPhase && !self.IsTween)
            {
                self.IsArcPhase = true;
            }


            
            // perform the interpolation
            InterpolationUtil.InterpolatePoints(self.SegmentPoints, p, previousPoints, nextPoints);

            // The blended points are copied into TweenPoints, so a later blend that uses this
            // segment as an input can treat it as a tween.
            if (self.IsTween)
            {
                int i2 = self.SegmentPoints.Count;
                for (int i = 0; i < i2; i++)
                {
                    var p1 = self.SegmentPoints[i];
                    self.TweenPoints.Add(new Point(p1.X, p1.Y));
                }
                self.HasTweenPoints = true;
            }
            
            // Each flag is kept only when both sides agree. On disagreement the segment is already
            // a tween, and the flag stays false as cleared above.
            if (previous.IsLargeArc == next.IsLargeArc)
                self.IsLargeArc = next.IsLargeArc;
            if (previous.IsClockwise == next.IsClockwise)
                self.IsClockwise = next.IsClockwise;
            if (self.IsArcPhase)
            {
                // Linear blend. Example: radii of 0.4 and 0.6 at p = 0.5 give 0.5.
                self.ArcRadius = previous.ArcRadius + ((next.ArcRadius - previous.ArcRadius) * p);
            }
        }
		
        /// <summary>
        /// Resets the segment in preparation for the next render.
        /// </summary>
        internal void Reset()
        {
            // Reset leaves ArcRadius, IsLargeArc and IsClockwise untouched; the next interpolation
            // or fill overwrites them.
            this.SegmentPoints.Clear();
            this.TweenPoints.Clear();

            this.IsTween = false;
            this.HasTweenPoints = false;
            this.IsArcPhase = false;

        }
	}

    /// <summary>
    /// A common object (snapshot) that can be used to quickly draw or store the
    /// current state of a radial gauge.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    internal class RadialGaugeFrame
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public RadialGaugeFrame()
        {
            // All three sub-frames are created up front, so Interpolate can call into them without
            // checking for null.
            this.NeedleFrame = new RadialGaugeNeedleFrame();
            this.ScaleFrame = new RadialGaugeScaleFrame();
            this.BackingFrame = new BackingFrame();
        }

        /// <summary>
        /// The frame describing the needles for the gauge.
        /// </summary>
        public RadialGaugeNeedleFrame NeedleFrame { get; set; }

        /// <summary>
        /// The frame describing the scales for the gauge.
        /// </summary>
        public RadialGaugeScaleFrame ScaleFrame { get; set; }

        /// <summary>
        /// The frame describing the backing for the gauge.
        /// </summary>
        public BackingFrame BackingFrame { get; set; }

        /// <summary>
        /// An x, y multiplier for the radius.
        /// </summary>
        public double RadiusMultiplier { get; set; }

        /// <summary>
        /// Interpolates the radial gauge frame information between two gauge frames.
        /// </summary>
        /// <param name="p">The percentage towards the next segment.</param>
        /// <param name="previous">The frame for the gauge at the previous time segment.</param>
        /// <param name="next">The frame for the gauge at the next time segment.</param>
        public void Interpolate(double p, RadialGaugeFrame previous, RadialGaugeFrame next)
        {
            // Linear blend. Example: multipliers of 1 and 2 at p = 0.25 give 1.25. Each sub-frame
            // is blended in the same way by its own Interpolate.
            this.RadiusMultiplier = previous.RadiusMultiplier + ((next.RadiusMultiplier - previous.RadiusMultiplier) * p);
            this.NeedleFrame.Interpolate(p, previous.NeedleFrame, next.NeedleFrame);
            this.ScaleFrame.Interpolate(p, previous.ScaleFrame, next.ScaleFrame);
            this.BackingFrame.Interpolate(p, previous.BackingFrame, next.BackingFrame);
        }
    }
}
