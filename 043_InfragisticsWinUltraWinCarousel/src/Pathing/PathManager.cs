/*
 * Maps a fraction along a carousel path to a pixel point, a scale factor and an alpha value.
 * Initialize clones the given path, fits it to the drawing area less the margin, and flattens it
 * into straight segments. Each lookup turns the fraction into an integer slot key by multiplying
 * it by the visible range length and rounding. The result for each key is cached in one of three
 * dictionaries until a Dirty method discards them. Points come from cumulative segment lengths;
 * scale and alpha come from linear interpolation between the owning carousel's scaling and opacity
 * stops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Infragistics.Win.UltraWinCarousel.UIElements;

namespace Infragistics.Win.UltraWinCarousel.Pathing
{
    internal class PathManager
    {
        /// <summary>
        /// Holds the manager's own clone of the path. After Initialize it holds flattened, scaled
        /// and translated points whose indexes line up with aggregatePathLengths.
        /// </summary>
        private GraphicsPath path;
        /// <summary>
        /// Entry i is the distance from the first point to point i along the segments, so entry 0
        /// is 0 and the last entry is the whole length; null means it is rebuilt on next use.
        /// </summary>
        private List<double> aggregatePathLengths;
        private Dictionary<int, Point> pathPoints;

        /// <summary>
        /// Weak, so the manager does not keep the carousel alive; Carousel yields null once it has
        /// been collected.
        /// </summary>
        private WeakReference owner;

        /// <summary>
        /// Alpha and scale results keyed by the same rounded slot number used for pathPoints.
        /// </summary>
        private Dictionary<int, short> alphaCache;
        private Dictionary<int, float> scaleCache;

        /// <summary>
        /// Kept so ScalePath can offset the fitted path by the left and top margin.
        /// </summary>
        private Padding margin;

        internal PathManager(UltraCarousel carousel,
            GraphicsPath path,
            Size drawingAreaSize)
        {
            this.owner = new WeakReference(carousel);
            this.Initialize(path, drawingAreaSize, carousel.Metrics.PathMarginResolved);
        }

        private List<double> AggregatePathLengths
        {
            get
            {
                if (null == this.aggregatePathLengths)
                    this.aggregatePathLengths = this.CalculateAggregatePathLengths();
                return this.aggregatePathLengths;
            }
        }

        private Dictionary<int, short> AlphaCache
        {
            get
            {
                if (null == this.alphaCache)
                    this.alphaCache = new Dictionary<int, short>(this.TotalNumberOfVisiblePositions);
                return this.alphaCache;
            }
        }

        private UltraCarousel Carousel
        {
            get
            {
                if (this.owner != null
                 && this.owner.IsAlive)
                    return this.owner.Target as UltraCarousel;

                return null;
            }
        }

        private Dictionary<int, Point> PathPoints
        {
            get
            {
                if (null == this.pathPoints)
                    this.pathPoints = new Dictionary<int, Point>(this.TotalNumberOfVisiblePositions);
                return this.pathPoints;
            }
        }

        private Dictionary<int, float> ScaleCache
        {
            get
            {
                if (null == this.scaleCache)
                    this.scaleCache = new Dictionary<int, float>(this.TotalNumberOfVisiblePositions);
                return this.scaleCache;
            }
        }

        /// <summary>
        /// Sets the resolution of the cache keys and falls back to 10000 when the carousel is gone.
        /// With 20 positions, fraction 0.37 gives 7.4, which rounds to key 7. Keys are only
        /// comparable while this count stays the same.
        /// </summary>
        private int TotalNumberOfVisiblePositions
        {
            get
            {
                UltraCarousel ctrl = this.Carousel;

                return ctrl != null
                 ? ctrl.Metrics.VisibleRangeLength
                 : 10000;
            }
        }
        internal GraphicsPath Path
        {
            get { return this.path; }
        }
        /// <summary>
        /// For points (0,0), (3,4), (3,10) the result is [0, 5, 11]. It returns an empty list when
        /// the path has no points and null when there is no path.
        /// </summary>
        private List<double> CalculateAggregatePathLengths()
        {
            if (this.path == null)
                return null;

            List<double> aggregatePathLengths = new List<double>();

            double sumOfLengths = 0.0d;
            PointF? lastPoint = null;

            if (this.path.PointCount > 0)
            {
                foreach (PointF point in this.path.PathPoints)
                {
                    if (lastPoint != null )
                        sumOfLengths += CalculateDistanceBetweenPoints((PointF)lastPoint, point );

                    aggregatePathLengths.Add(sumOfLengths);

                    lastPoint = point;
                }
            }

            return aggregatePathLengths;
        }

        /// <summary>
        /// Fractions outside 0..1 give 0. The scan assumes the stops are ordered by Percentage,
        /// because it stops at the first stop beyond the fraction. Example: with stops (0, 1.0) and
        /// (1, 0.2) at fraction 0.25, pctPoint is 0.25 and opacity is 1 - 0.8 * 0.25 = 0.8, which
        /// gives 204.
        /// </summary>
        private short CalculateAlpha(float percentage)
        {
            if (percentage < 0 || percentage > 1)
                return 0;

            UltraCarousel ctrl = this.Carousel;

            float opacity;

            PathOpacityStopsCollection opacityStops = ctrl.Path.OpacityStops;

            switch (opacityStops.Count)
            {
                // If the path's opacity is left unconfigured then make the opacity = 1 meaning
                // no transparency applied
                //
                case 0:
                    opacity = 1.0f;
                    break;

                // If the path's opacity was left configured with just 1 opacity stop then
                // make each point along the path have a constant transparency of the
                // configured opacity value for that 1 stop
                //
                case 1:
                    opacity = opacityStops[0].Opacity;
                    break;

                default:

                    PathOpacityStop leftOpacityStop = null;
                    PathOpacityStop rightOpacityStop = null;

                    // enumerate the opacity stops collection and find the 2 opacity stops that surround the passed in percentage
                    for (int i = 0;
                            i < opacityStops.Count;
                            i++)
                    {
                        rightOpacityStop = opacityStops[i];
                        // The comparison is >= because the right opacity stop's percentage
                        // could line up with the passed in percentage.
                        if (percentage >= rightOpacityStop.Percentage)
                            leftOpacityStop = rightOpacityStop;
                        else
                            break;
                    }

                    // If the fraction is before the first stop, left stays null and the first
                    // stop's opacity is used. If it is past the last stop, the loop ends with left
                    // equal to right, so the last stop's opacity is used.
                    if (leftOpacityStop == null
                     || leftOpacityStop == rightOpacityStop
                     || leftOpacityStop.Opacity == rightOpacityStop.Opacity)
                    {
                        opacity = rightOpacityStop.Opacity;
                    }
                    else // interpolate opacity between stops
                    {
                        float pctPoint = (percentage - leftOpacityStop.Percentage) / (rightOpacityStop.Percentage - leftOpacityStop.Percentage);
                        opacity = leftOpacityStop.Opacity - ((leftOpacityStop.Opacity - rightOpacityStop.Opacity) * pctPoint);
                    }
                    break;
            }

            // The cast truncates, so 0.8 * 255 = 204.0 gives 204, and any result below 2 is raised
            // to 2.
            return Math.Max((short)(opacity * 255.0f), (short)(2));
        }

        private static double CalculateDistanceBetweenPoints(PointF ptA, PointF ptB)
        {
            double x = ptB.X - ptA.X;
            double y = ptB.Y - ptA.Y;
            return Math.Sqrt((x * x) + (y * y));
        }

        /// <summary>
        /// position is a slot key, and the target distance is the total length times position over
        /// the slot count. Example: lengths [0,5,11], 10 slots, position 6 gives 6.6, which falls
        /// in the segment from (3,4) to (3,10). The offset is 1.6 along the unit direction (0,1),
        /// giving (3,5.6).
        /// </summary>
        private PointF CalculatePathPoint(int position)
        {
            // A path with exactly one point, or a position whose target distance lies outside
            // 0..total, finds no segment and reaches the exception below.
            if (this.AggregatePathLengths.Count == 0)
                return PointF.Empty;

            double pathLength = this.AggregatePathLengths[this.AggregatePathLengths.Count - 1];
            double desiredLength = pathLength * (position / (double)this.TotalNumberOfVisiblePositions);

            for (int index = 1; index < this.AggregatePathLengths.Count; index++)
            {
                double thisLength = this.AggregatePathLengths[index - 1];
                double nextLength = this.AggregatePathLengths[index];

                if (desiredLength >= thisLength
                    && desiredLength <= nextLength)
                {
                    PointF ptA = this.path.PathPoints[index - 1];
                    PointF ptB = this.path.PathPoints[index];

                    double len = desiredLength - aggregatePathLengths[index - 1];

                    double distanceX = ptB.X - ptA.X;
                    double distanceY = ptB.Y - ptA.Y;

                    double ds = Math.Sqrt((distanceX * distanceX) + (distanceY * distanceY));

                    // A zero-length segment from duplicate points keeps a zero direction, so the
                    // result is ptA and no division by zero happens.
                    if (ds != 0)
                    {
                        distanceX /= ds;
                        distanceY /= ds;
                    }

                    return new PointF((float)(ptA.X + (distanceX * len)), (float)(ptA.Y + (distanceY * len)));
                }
            }

            throw new ArgumentException("Failed to find a point at the specified position; unexpected.");
        }

        /// <summary>
        /// Same stop search and interpolation as CalculateAlpha, but with no truncation or minimum.
        /// Stops (0, 1.0) and (0.5, 0.5) at fraction 0.25 give 1 - 0.5 * 0.5 = 0.75.
        /// </summary>
        private float CalculateScale(float percentage)
        {
            if (percentage < 0 || percentage > 1)
                return 0;

            UltraCarousel ctrl = this.Carousel;

            float scale;

            PathScalingStopsCollection scalingStops = ctrl.Path.ScalingStops;

            switch (scalingStops.Count)
            {
                case 0:
                    // If the path's scale is left unconfigured then make the scale = 1 meaning
                    // no scaling applied
                    scale = 1.0f;
                    break;

                case 1:
                    // If the path's scale was left configured with just 1 scaling stop then
                    // make each point along the path have a constant scale of the
                    // configured scaling value for that 1 stop
                    scale = scalingStops[0].Scaling;
                    break;

                default:

                    PathScalingStop leftScalingStop = null;
                    PathScalingStop rightScalingStop = null;

                    float calcScaleFactor = 1.0f;

                    // enumerate the scalingStops collection and find the 2 scaling stops that surround the passed in percentage
                    for (int i = 0;
                            i < scalingStops.Count;
                            i++)
                    {
                        rightScalingStop = scalingStops[i];

                        if (percentage >= rightScalingStop.Percentage)
                        {
                            leftScalingStop = rightScalingStop;
                        }
                        else
                        {
                            break;
                        }
                    }

                    // Calculate differential scaling factor
                    if (leftScalingStop == null
                     || leftScalingStop == rightScalingStop
                     || leftScalingStop.Scaling == rightScalingStop.Scaling)
                    {
                        scale = rightScalingStop.Scaling;
                    }
                    // interpolate scaling between stops
                    else
                    {
                        float pctPoint = (percentage - leftScalingStop.Percentage) / (rightScalingStop.Percentage - leftScalingStop.Percentage);
                        scale = leftScalingStop.Scaling - ((leftScalingStop.Scaling - rightScalingStop.Scaling) * pctPoint);
                    }
                    break;
            }

            return scale;
        }

        internal void DirtyAlphaCache()
        {
            this.alphaCache = null;
        }

        /// <summary>
        /// Clears the lengths and all three caches, so every later lookup recomputes lazily against
        /// the current path.
        /// </summary>
        internal void DirtyPathCache()
        {
            this.aggregatePathLengths = null;

            this.pathPoints = null;

            this.DirtyAlphaCache();
            this.DirtyScaleCache();
        }

        internal void DirtyScaleCache()
        {
            this.scaleCache = null;
        }

        /// <summary>
        /// Translate is set first and Scale is prepended, so each point is scaled before it is
        /// offset. A path in 0..1 units therefore fills newSize, then shifts by the margin. For
        /// example, (0.5, 1) with size 200x100 and margin left 10, top 5 becomes (110, 105). The
        /// transform is applied to the stored path, so repeated calls compound.
        /// </summary>
        internal void ScalePath(Size newSize)
        {
            if (this.path == null)
                return;

            Matrix matrixTranlate = new Matrix();
            // We need to translate the path based on the carousel margin. 
            // The points are not rounded here; they are rounded at the drawing time.
            // 
            matrixTranlate.Translate((float)this.margin.Left, (float)this.margin.Top);
            matrixTranlate.Scale(newSize.Width / 1.0f,
                newSize.Height / 1.0f);

            this.path.Transform(matrixTranlate);

            this.DirtyPathCache();
        }

        /// <summary>
        /// Cloning leaves the caller's path untouched. The margin's total horizontal and vertical
        /// sizes are subtracted, and each dimension is then clamped to at least 1 so the scale
        /// never collapses to zero or goes negative.
        /// </summary>
        internal void Initialize(GraphicsPath path, Size drawingAreaSize, System.Windows.Forms.Padding margin)
        {
            
            this.path = (GraphicsPath)path.Clone();
            this.margin = margin;

            drawingAreaSize = Size.Subtract(drawingAreaSize, margin.Size);

            if (drawingAreaSize.Width <= 0 || drawingAreaSize.Height <= 0)
            {
                int width = Math.Max(1, drawingAreaSize.Width);
                int height = Math.Max(1, drawingAreaSize.Height);

                drawingAreaSize = new Size(width, height);
            }
            
            this.ScalePath(drawingAreaSize);

            // Flattening after scaling applies the default flatness tolerance in pixels rather
            // than in unit coordinates. It also turns curves into the straight segments that the
            // length and point calculations assume.
            this.path.Flatten();

            // Needed again because Flatten replaced the points that ScalePath's dirtying was based
            // on.
            this.DirtyPathCache();
        }

        /// <summary>
        /// Keys by the rounded slot but computes from the exact fraction, so whichever fraction
        /// first fills a key decides the value later returned for nearby fractions.
        /// </summary>
        internal short GetAlphaAtPercentageAlongPath(float percentage)
        {
            float preciseValue = (float)percentage * this.TotalNumberOfVisiblePositions;
            int value = (int)Math.Round(preciseValue, 0);

            short alpha;

            bool gotAlpha = this.AlphaCache.TryGetValue(value, out alpha);

            if (gotAlpha)
                return alpha;

            alpha = this.CalculateAlpha(percentage);
            this.AlphaCache[value] = alpha;

            return alpha;
        }

        /// <summary>
        /// Unlike alpha and scale, the point is computed from the rounded key itself. Point.Ceiling
        /// rounds both coordinates up, so (3, 5.6) is cached as (3, 6).
        /// </summary>
        internal Point GetPointAtPercentageAlongPath(float percentage)
        {
            float preciseValue = ( float )percentage * this.TotalNumberOfVisiblePositions;
            int value = (int)Math.Round(preciseValue, 0);

            Point pointFromCache;

            bool gotPoint = this.PathPoints.TryGetValue(value, out pointFromCache);

            if (gotPoint)
                return pointFromCache;

            PointF pointOnPath = this.CalculatePathPoint(value);

            pointFromCache = Point.Ceiling(pointOnPath);

            this.PathPoints[value] = pointFromCache;

            return pointFromCache;
        }

        /// <summary>
        /// Same caching pattern as GetAlphaAtPercentageAlongPath: the key is rounded, but the first
        /// caller's exact fraction sets the cached scale.
        /// </summary>
        internal float GetScaleAtPercentageAlongPath(float percentage)
        {
            float preciseValue = (float)percentage * this.TotalNumberOfVisiblePositions;
            int value = (int)Math.Round(preciseValue, 0);

            float scale;

            bool gotScale = this.ScaleCache.TryGetValue(value, out scale);

            if (gotScale)
                return scale;

            scale = this.CalculateScale(percentage);
            this.ScaleCache[value] = scale;

            return scale;
        }

    }
}
