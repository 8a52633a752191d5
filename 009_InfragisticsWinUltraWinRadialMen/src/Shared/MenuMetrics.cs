/*
 * Computes and caches the geometry of a round menu split into equal wedges: the outer, inner and
 * center-button rectangles, start and sweep angles, paths for the whole menu and for each part of
 * a wedge, and the tickmark layout of a numeric gauge wedge. Every size comes from an
 * IMenuSettings object. Cached values are kept until that object's Version number changes. Verify,
 * called at the top of most MenuMetrics cached getters, then disposes the built paths and
 * per-wedge objects and clears every nullable cache. MenuMetrics hands out one WedgeMetrics per
 * WedgeSpanInfo; each WedgeMetrics computes its own angles and paths on first use from the shared
 * metrics, and can build a NumericGaugeMetricsInfo holding one TickmarkMetrics per tickmark value
 * to convert between gauge values and angles. Paths are always made through the PathBuilderFactory
 * passed in, so the caller chooses the concrete path type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.Win.UltraWinRadialMenu.Shared
{
	/// <summary>
	/// Generic over the path type so the same geometry can feed any PathBuilder subclass; the
	/// constraint lets the code call AddArc, AddLine, AddEllipse, GetBounds and Dispose on the
	/// paths it builds.
	/// </summary>
	internal class MenuMetrics<T> : IDisposable where T : PathBuilder
	{
		/// <summary>
		/// Scales the center-button image so its diagonal fits: a 16-pixel side grows to about
		/// 22.63.
		/// </summary>
		private static readonly float squareRootofTwo = (float)Math.Sqrt(2);

		/// <summary>
		/// Settings version the caches were built for; it starts at 0, which is harmless when the
		/// first Verify sees a Version of 0 because every cache starts empty.
		/// </summary>
		private int lastVerifiedVersion;
		/// <summary>
		/// Source of size, wedge count, spacing, rotation and ring thickness; read directly by the
		/// uncached properties and through the caches by the rest.
		/// </summary>
		private IMenuSettings menuSettings;
		/// <summary>
		/// Creates every path built here and in WedgeMetrics; shapes are added to whatever it
		/// returns and the result is later disposed here, so a fresh, empty builder per call is
		/// expected.
		/// </summary>
		internal readonly System.Func<T> PathBuilderFactory;

		#region Private Cached Metrics

		/// <summary>
		/// Each nullable cache stays null until first computed and is reset to null by Verify when
		/// the settings version changes.
		/// </summary>
		private RectangleF? outerRect;
		private RectangleF? innerRect;
		private RectangleF? centerButtonRect;
		private SizeF? centerButtonSize;
		private PointF? centerPoint;

		/// <summary>
		/// Menu-wide paths keyed by part; owned here and disposed by DisposeCachedMetrics.
		/// </summary>
		private Dictionary<MenuParts, T> menuGraphicsPaths;
		/// <summary>
		/// One WedgeMetrics per span, created on request by GetWedgeMetrics and disposed along with
		/// the paths.
		/// </summary>
		private Dictionary<WedgeSpanInfo, WedgeMetrics> wedgeMetrics;
		#endregion // Private Cached Metrics

		/// <summary>
		/// Added on both sides of the center button's width and height (10 in total), and used to
		/// shrink the inner border ellipse by the same amount per side.
		/// </summary>
		private const float centerButtonDoubleBorderPadding = 5;

		#region WedgeMetrics Class

		/// <summary>
		/// Per-span geometry: angles derived from the shared metrics, paths for each WedgeParts
		/// value, anchor points for content, and optional numeric gauge tickmarks. Values are
		/// cached on first use and never reset here, because a settings change makes MenuMetrics
		/// discard the whole instance.
		/// </summary>
		internal class WedgeMetrics : IDisposable
		{
			private WedgeSpanInfo wedgeSpanInfo;
			private MenuMetrics<T> menuMetrics;

			/// <summary>
			/// Lazily filled angle caches; degrees are computed first and the radian forms are
			/// converted from them.
			/// </summary>
			private float? halfWedgeSpacingInDegrees;
			private float? startingAngleInDegrees;
			private float? startingAngleInRadians;
			private float? startingAngleInsideMarginsInDegrees;
			private float? sweepInsideMarginsInDegrees;
			private float? sweepInDegrees;
			private float? endingAngleInDegrees;
			private float? endingAngleInsideMarginsInDegrees;
			private double? startingAngleInsideMarginsInRadians;
			private double? endingAngleInsideMarginsInRadians;
			private float? centerAngleInDegrees;
			private double? centerAngleInRadians;

			/// <summary>
			/// Paths built per part, owned by this instance and disposed in Dispose.
			/// </summary>
			private Dictionary<WedgeParts, T> wedgePaths;
			private Dictionary<WedgeParts, PointF> centerPoints;

			/// <summary>
			/// Built from tickmarkValues on first access to NumericGaugeMetrics; stays null when no
			/// values were given.
			/// </summary>
			private NumericGaugeMetricsInfo numericGaugeMetrics;
			private int[] tickmarkValues;

			#region NumericGaugeMetricsInfo Class

			/// <summary>
			/// Lays out one tickmark per value at whole-wedge steps from the wedge's starting
			/// angle, and converts between gauge values and angles by linear interpolation between
			/// neighbouring tickmarks.
			/// </summary>
			internal class NumericGaugeMetricsInfo
			{
				private WedgeMetrics wedgeMetrics;
				/// <summary>
				/// Keyed by position in the values array, from 0 upward, so index i + 1 is the
				/// tickmark one wedge sweep further along.
				/// </summary>
				private Dictionary<int, TickmarkMetrics> tickmarkMetricsDictionary;

				public NumericGaugeMetricsInfo(WedgeMetrics wedgeMetrics, int[] values)
				{
					this.wedgeMetrics = wedgeMetrics;

					this.BuildTickmarkMetrics(values, wedgeMetrics);
				}

				/// <summary>
				/// Example: a starting angle of -π/2 with four wedges (sweep π/2) and values {0,
				/// 50, 100} puts tickmarks at -π/2, 0 and π/2. Every tickmark gets a sweep of one
				/// wedge, whatever the span of the wedge.
				/// </summary>
				private void BuildTickmarkMetrics(int[] values, WedgeMetrics wedgeMetrics)
				{
					MenuMetrics<T> menuMetrics = wedgeMetrics.MenuMetrics;
					float startingAngle = wedgeMetrics.StartingAngleInRadians;
					float sweep = menuMetrics.SweepofSingleWedgeInRadians;

					this.tickmarkMetricsDictionary = new Dictionary<int, TickmarkMetrics>();

					// Add Tickmarks
					for (int i = 0; i < values.Length; ++i)
					{
						// Get the two values we need
						int value = values[i];
						// Start at the wedge's starting angle
						float angle = startingAngle + (i * sweep);

						// Create and cache the tickmark metrics
						TickmarkMetrics metrics = this.CreateTickmarkMetrics(this, value, angle, sweep);
						// Indices are distinct, so Add cannot find a duplicate key here.
						this.tickmarkMetricsDictionary.Add(i, metrics);
					}
				}

				public WedgeMetrics WedgeMetrics
				{
					get { return this.wedgeMetrics; }
				}

				public int TickmarkCount
				{
					get { return this.tickmarkMetricsDictionary.Count; }
				}

				internal TickmarkMetrics CreateTickmarkMetrics(NumericGaugeMetricsInfo numericGaugeMetricsInfo, int value, float angleInRadians, float sweepInRadians)
				{
					return new TickmarkMetrics(numericGaugeMetricsInfo, value, angleInRadians, sweepInRadians);
				}

				/// <summary>
				/// Finds the angle for a gauge value. An exact match returns that tickmark's angle,
				/// and a value strictly between two neighbours, whether their values ascend or
				/// descend, is interpolated. A value outside every pair's range returns null.
				/// </summary>
				public float? GetAngleInRadiansFromValue(int value)
				{
					WedgeMetrics wedgeMetrics = this.WedgeMetrics;
					MenuMetrics<T> commonMetrics = wedgeMetrics.MenuMetrics;

					// Only the first WedgeCount + 1 tickmarks take part: five values on a
					// four-wedge menu use all five, but six values on a two-wedge menu use only
					// the first three. Fewer than two usable tickmarks return null.
					int effectiveTickmarkCount = Math.Min(this.TickmarkCount, commonMetrics.WedgeCount + 1);

					if (effectiveTickmarkCount < 2)
						return null;

					bool found = false;
					TickmarkMetrics leftTickmark = null;
					TickmarkMetrics rightTickmark = null;

					// Pairs are scanned from the last tickmark backward, comparing tickmark i with
					// i - 1; tickmark 0 is only ever checked as the right member of the pair at i
					// = 1.
					for (int i = effectiveTickmarkCount - 1; i > 0; --i)
					{
						leftTickmark = this.GetTickmarkMetrics(i);
						int leftTickmarkValue = leftTickmark.Value;

						if (leftTickmarkValue == value)
							return leftTickmark.StartingAngleInRadians;

						rightTickmark = this.GetTickmarkMetrics(i - 1);
						int rightTickmarkValue = rightTickmark.Value;

						if (rightTickmarkValue == value)
							return rightTickmark.StartingAngleInRadians;

						if (leftTickmarkValue < rightTickmarkValue)
						{
							if (value > leftTickmarkValue && value < rightTickmarkValue)
							{
								found = true;
								break;
							}
						}
						else
						{
							if (value < leftTickmarkValue && value > rightTickmarkValue)
							{
								found = true;
								break;
							}
						}
					}

					// Example: values {0, 10, 20} and value 15 stop at i = 2 with left 20 and
					// right 10. The fraction is (15 - 20) / (10 - 20) = 0.5, so the angle lies
					// halfway back from tickmark 2 toward tickmark 1, at the start angle plus 1.5
					// sweeps.
					if (found)
					{
						float valueSpan = rightTickmark.Value - leftTickmark.Value;
						float valueDiff = value - leftTickmark.Value;
						float leftRightPercentage = valueDiff / valueSpan;

						float angleSpan = rightTickmark.StartingAngleInRadians - leftTickmark.StartingAngleInRadians;
						float angleDiff = angleSpan * leftRightPercentage;

						return (float)leftTickmark.StartingAngleInRadians + angleDiff;
					}

					return null;
				}

				/// <summary>
				/// Returns null for an index with no tickmark, which GetValueFromAngle uses to spot
				/// the last tickmark.
				/// </summary>
				public TickmarkMetrics GetTickmarkMetrics(int index)
				{
					TickmarkMetrics metrics;
					bool foundMetrics = this.tickmarkMetricsDictionary.TryGetValue(index, out metrics);

					if (!foundMetrics)
						return null;

					return metrics;
				}


				/// <summary>
				/// Finds the first tickmark whose one-wedge range holds the angle, measures how far
				/// into that range the angle lies, and interpolates toward the next tickmark's
				/// value, rounding to an int. Returns null when no range holds the angle.
				/// </summary>
				public int? GetValueFromAngle(float angleInRadians)
				{
					WedgeMetrics wedgeMetrics = this.WedgeMetrics;
					MenuMetrics<T> commonMetrics = wedgeMetrics.MenuMetrics;

					float sweepOfWedgeInRadians = commonMetrics.SweepofSingleWedgeInRadians;

					TickmarkMetrics tickmarkMetrics = null;

					int tickmarkCount = Math.Min(this.TickmarkCount, commonMetrics.WedgeCount + 1);

					float leftOffset = 0;
					int leftTickmarkIndex = 0;

					for (int i = 0; i < tickmarkCount; ++i)
					{
						TickmarkMetrics tickmark = GetTickmarkMetrics(i);
						int tickmarkValue = tickmark.Value;
						float tickmarkAngle = tickmark.StartingAngleInRadians;
						// Only the end angle goes through NormalizeRadians; when that leaves it
						// smaller than the start, the range is treated as wrapping, which the
						// second case below handles.
						float tickmarkEndAngle = (float)WedgeMetricsUtilities.NormalizeRadians(tickmark.EndingAngleInRadians);

						// Determine if the angle is within the 2 tickmarks interest. There are two primary cases - the normal 
						// case where the start angle of the current tickmark precedes the one to the "right" [in counterclockwise
						// system]. This is "much" easier because we don't have to take "crossings over the zero angle position"
						// into effect. But, really the logic isn't too bad. We simply offset from the current tickmark's left/clockwise
						// angle to the angle where the specified angle crosses the wedge. Then we get a percentage by dividing that
						// by the fixed sweep of the tickmark region and then calculate the value by taking the offset percentage between
						// the current tickmark's value and that of the value of the next tickmark to the "right" [in counterclockwise
						// system]
						if (angleInRadians >= tickmarkAngle && angleInRadians <= tickmarkEndAngle)
						{
							tickmarkMetrics = tickmark;
							leftTickmarkIndex = i;
							leftOffset = angleInRadians - tickmarkAngle;
							break;
						}

						// Wrapping range: an angle above the start is measured directly, while one
						// below the end lies past the wrap point, so a full turn of 2π is added
						// before the start is subtracted.
						if (tickmarkAngle > tickmarkEndAngle)
						{
							if (angleInRadians > tickmarkAngle)
							{
								tickmarkMetrics = tickmark;
								leftTickmarkIndex = i;
								leftOffset = angleInRadians - tickmarkAngle;
								break;
							}

							if (angleInRadians < tickmarkEndAngle)
							{
								tickmarkMetrics = tickmark;
								leftTickmarkIndex = i;
								leftOffset = angleInRadians + (float)(Math.PI * 2) - tickmarkAngle;
								break;
							}
						}
					}

					if (tickmarkMetrics != null)
					{
						// Example: left value 10, right value 20 and an angle a quarter of a sweep
						// past the left tickmark give 10 + 10 × 0.25 = 12.5, which Math.Round
						// turns into 12 because its default midpoint rule rounds to even.
						float valueOffsetPercentage = leftOffset / sweepOfWedgeInRadians;
						TickmarkMetrics rightTickmarkMetrics = this.GetTickmarkMetrics(leftTickmarkIndex + 1);

						float value;

						// The last tickmark has no right neighbour, so any angle in its range
						// yields that tickmark's own value.
						if (rightTickmarkMetrics != null)
						{
							value = tickmarkMetrics.Value + ((rightTickmarkMetrics.Value - tickmarkMetrics.Value) * valueOffsetPercentage);
						}
						else
						{
							value = tickmarkMetrics.Value;
						}

						int roundedValue = (int)Math.Round(value, 0);
						return roundedValue;
					}

					return null;
				}
			}

			#endregion // NumericGaugeMetricsInfo Class

			#region TickmarkMetrics Class

			/// <summary>
			/// Value and start angle of one tickmark, with the points and box derived from them
			/// cached on first use.
			/// </summary>
			internal class TickmarkMetrics
			{
				private NumericGaugeMetricsInfo numericGaugeMetricsInfo;
				private int value;
				private float startingAngleInRadians;
				private float sweepInRadians;

				private PointF? point1;
				private PointF? point2;
				private RectangleF? rect;
				private float? endingAngleInRadians;

				public TickmarkMetrics(NumericGaugeMetricsInfo numericGaugeMetricsInfo, int value, float angleInRadians, float sweepInRadians)
				{
					this.value = value;
					this.startingAngleInRadians = angleInRadians;
					this.sweepInRadians = sweepInRadians;
					this.numericGaugeMetricsInfo = numericGaugeMetricsInfo;
				}

				/// <summary>
				/// The track rect is four pixels per side smaller than the tickmark rect, so Point1
				/// is the inner end of the tick line and Point2 its outer end.
				/// </summary>
				private RectangleF InnerRect
				{
					get { return this.numericGaugeMetricsInfo.WedgeMetrics.MenuMetrics.NumericGaugeToolTrackRect; }
				}

				private RectangleF OuterRect
				{
					get { return this.numericGaugeMetricsInfo.WedgeMetrics.MenuMetrics.NumericGaugeToolTickmarkRect; }
				}

				private RectangleF TextRect
				{
					get { return this.numericGaugeMetricsInfo.WedgeMetrics.MenuMetrics.NumericGaugeToolTextRect; }
				}

				public float EndingAngleInRadians
				{
					get
					{
						if (this.endingAngleInRadians == null)
							this.endingAngleInRadians = this.StartingAngleInRadians + this.SweepInRadians;

						return (float)this.endingAngleInRadians;
					}
				}

				public PointF Point1
				{
					get
					{
						if (this.point1 == null)
							this.point1 = WedgeMetricsUtilities.GetPointOnEllipse(this.InnerRect, this.StartingAngleInRadians);

						return (PointF)this.point1;
					}
				}

				public PointF Point2
				{
					get
					{
						if (this.point2 == null)
							this.point2 = WedgeMetricsUtilities.GetPointOnEllipse(this.OuterRect, this.StartingAngleInRadians);

						return (PointF)this.point2;
					}
				}

				public float StartingAngleInRadians
				{
					get { return this.startingAngleInRadians; }
				}

				public float SweepInRadians
				{
					get { return this.sweepInRadians; }
				}

				/// <summary>
				/// Box spanning both ends of the tick line, built by
				/// WedgeMetricsUtilities.GetRectFromPoints.
				/// </summary>
				public RectangleF Rect
				{
					get
					{
						if (this.rect == null)
							this.rect = WedgeMetricsUtilities.GetRectFromPoints(this.Point1, this.Point2);

						return (RectangleF)this.rect;
					}
				}

				/// <summary>
				/// Gets the value of this tickmark.
				/// </summary>
				public int Value
				{
					get { return this.value; }
				}

				/// <summary>
				/// Calculates the rectangle in which the label specified by the the specified size
				/// can be rendered.
				/// </summary>
				/// <param name="textSize">The size of the given tickmark label</param>
				/// <returns>A rectangle in which the label can be rendered.</returns>
				public RectangleF CalculateLabelRect(SizeF textSize)
				{
					// Centres the label box on the text ring at this tickmark's angle; not cached
					// because the result depends on the size passed in. Example: a 20 × 10 label
					// at point (100, 15) gets the rect (90, 10, 20, 10).
					PointF pointOnEllipse = WedgeMetricsUtilities.GetPointOnEllipse(this.TextRect, this.StartingAngleInRadians);
					RectangleF rect = new RectangleF(
												pointOnEllipse.X - (textSize.Width / 2),
												pointOnEllipse.Y - (textSize.Height / 2),
												textSize.Width,
												textSize.Height);
	
					return rect;
				}
			}

			#endregion // TickmarkMetrics Class

			/// <summary>
			/// Wedge without numeric gauge tickmarks; NumericGaugeMetrics then returns null.
			/// </summary>
			internal WedgeMetrics(WedgeSpanInfo wedgeSpanInfo, MenuMetrics<T> menuMetrics)
				: this(wedgeSpanInfo, menuMetrics, null)
			{ }

			internal WedgeMetrics(WedgeSpanInfo wedgeSpanInfo, MenuMetrics<T> menuMetrics, int[] tickmarkValues)
			{
				this.wedgeSpanInfo = wedgeSpanInfo;
				this.menuMetrics = menuMetrics;
				this.tickmarkValues = tickmarkValues;
			}

			/// <summary>
			/// Half the spacing goes on each side of a wedge, so two neighbours are separated by
			/// the full spacing.
			/// </summary>
			private float HalfWedgeSpacingInDegrees
			{
				get
				{
					if (this.halfWedgeSpacingInDegrees == null)
						this.halfWedgeSpacingInDegrees = this.menuMetrics.WedgeSpacingInDegrees / 2f;

					return (float)this.halfWedgeSpacingInDegrees;
				}
			}

			public MenuMetrics<T> MenuMetrics
			{
				get { return this.menuMetrics; }
			}

			/// <summary>
			/// Example: with eight wedges (45 degrees each) and a wedge origin of -90, a span
			/// starting at index 2 starts at 0 degrees.
			/// </summary>
			public float StartingAngleInDegrees
			{
				get
				{
					if (this.startingAngleInDegrees == null)
						this.startingAngleInDegrees = this.menuMetrics.WedgeOriginAngleInDegrees + (this.menuMetrics.SweepofSingleWedgeInDegrees * this.wedgeSpanInfo.StartingWedgeIndex);

					return (float)this.startingAngleInDegrees;
				}
			}

			public float StartingAngleInRadians
			{
				get
				{
					if (this.startingAngleInRadians == null)
						this.startingAngleInRadians = (float)WedgeMetricsUtilities.RadiansFromDegrees(this.StartingAngleInDegrees);

					return (float)this.startingAngleInRadians;
				}
			}

			/// <summary>
			/// Example: a start of 0 with 4 degrees of spacing gives 2.
			/// </summary>
			public float StartingAngleInsideMarginsInDegrees
			{
				get
				{
					if (this.startingAngleInsideMarginsInDegrees == null)
						this.startingAngleInsideMarginsInDegrees = this.StartingAngleInDegrees + this.HalfWedgeSpacingInDegrees;

					return (float)this.startingAngleInsideMarginsInDegrees;
				}
			}

			public float SweepInDegrees
			{
				get
				{
					if (this.sweepInDegrees == null)
						this.sweepInDegrees = this.menuMetrics.SweepofSingleWedgeInDegrees * this.wedgeSpanInfo.Span;

					return (float)this.sweepInDegrees;
				}
			}

			/// <summary>
			/// One wedge's sweep less the whole spacing: 45-degree wedges with 4 degrees of spacing
			/// give 41.
			/// </summary>
			public float SweepInsideMarginsInDegrees
			{
				get
				{
					if (this.sweepInsideMarginsInDegrees == null)
						this.sweepInsideMarginsInDegrees = this.menuMetrics.SweepofSingleWedgeInDegrees - this.menuMetrics.WedgeSpacingInDegrees;

					return (float)this.sweepInsideMarginsInDegrees;
				}
			}

			public float EndingAngleInDegrees
			{
				get
				{
					if (this.endingAngleInDegrees == null)
						this.endingAngleInDegrees = this.StartingAngleInDegrees + this.SweepInDegrees;

					return (float)this.endingAngleInDegrees;
				}
			}

			/// <summary>
			/// Example: a start inside margins of 2 and a sweep inside margins of 41 give 43.
			/// </summary>
			public float EndingAngleInsideMarginsInDegrees
			{
				get
				{
					if (this.endingAngleInsideMarginsInDegrees == null)
						this.endingAngleInsideMarginsInDegrees = this.StartingAngleInsideMarginsInDegrees + this.SweepInsideMarginsInDegrees;

					return (float)this.endingAngleInsideMarginsInDegrees;
				}
			}

			public double StartingAngleInsideMarginsInRadians
			{
				get
				{
					if (this.startingAngleInsideMarginsInRadians == null)
						this.startingAngleInsideMarginsInRadians = WedgeMetricsUtilities.RadiansFromDegrees(this.StartingAngleInsideMarginsInDegrees);

					return (double)this.startingAngleInsideMarginsInRadians;
				}
			}

			public double EndingAngleInsideMarginsInRadians
			{
				get
				{
					if (this.endingAngleInsideMarginsInRadians == null)
						this.endingAngleInsideMarginsInRadians = WedgeMetricsUtilities.RadiansFromDegrees(this.EndingAngleInsideMarginsInDegrees);

					return (double)this.endingAngleInsideMarginsInRadians;
				}
			}

			/// <summary>
			/// Recomputed on each access while it stays null, which costs only the tickmarkValues
			/// null check.
			/// </summary>
			public NumericGaugeMetricsInfo NumericGaugeMetrics
			{
				get
				{
					if (this.numericGaugeMetrics == null)
						this.numericGaugeMetrics = this.GetNumericGaugeMetrics();

					return this.numericGaugeMetrics;
				}
			}

			/// <summary>
			/// For sweeps under 180 degrees, the two end points of the sweep on MenuRect's ellipse
			/// are found, the middle of the box they span (the midpoint of the chord between them)
			/// is taken, and the angle from MenuRect's center to that midpoint is returned. At 180
			/// degrees or more that midpoint would sit on or past the center, so the middle of the
			/// sweep is used instead.
			/// </summary>
			private double CalculateCenterAngleInRadians()
			{
				RectangleF rect = this.menuMetrics.MenuRect;

				// Wedges covering half the circle or more use the middle of their sweep
				if (this.SweepInDegrees >= 180)
				{
					return WedgeMetricsUtilities.RadiansFromDegrees(this.StartingAngleInDegrees + (this.SweepInDegrees / 2));
				}

				double startRadians = WedgeMetricsUtilities.RadiansFromDegrees(this.StartingAngleInDegrees);
				double endRadians = WedgeMetricsUtilities.RadiansFromDegrees(this.EndingAngleInDegrees);

				PointF startPoint = WedgeMetricsUtilities.GetPointOnEllipse(rect, startRadians);
				PointF endPoint = WedgeMetricsUtilities.GetPointOnEllipse(rect, endRadians);

				float left = Math.Min(startPoint.X, endPoint.X);
				float top = Math.Min(startPoint.Y, endPoint.Y);
				float right = Math.Max(startPoint.X, endPoint.X);
				float bottom = Math.Max(startPoint.Y, endPoint.Y);

				PointF midPoint = new PointF(left + ((right - left) / 2), top + ((bottom - top) / 2));

				// The result goes through float, so it carries float precision even though a
				// double is returned.
				float centerRadians = (float)MenuMetrics<T>.GetAngleInRadiansFromPoint(rect, midPoint);

				return centerRadians;
			}

			/// <summary>
			/// Builds the path for one part in two steps: first the angular gap left between
			/// neighbours, then the pair of rectangles, or the single outer rectangle, that bounds
			/// the shape. Background and gauge shapes use no gap, so adjacent wedges touch. Tool
			/// shapes use the configured spacing, and the focus outline uses two degrees more, so
			/// it is narrower than the tool area.
			/// </summary>
			private T CalculateWedgePath(WedgeSpanInfo wedgeSpanInfo, WedgeParts wedgePart)
			{
				// Define the wedge spacing
				float spacing;

				switch (wedgePart)
				{
					case WedgeParts.Wedge:
					case WedgeParts.NumericGaugeArea:
					case WedgeParts.NumericGaugeTrackIncludingTickMarks:
					case WedgeParts.NumericGaugeTrack:
						spacing = 0;
						break;
					case WedgeParts.ToolArea:
					case WedgeParts.InnerToolArea:
					case WedgeParts.DrillDownButton:
					case WedgeParts.HighlightArc:
					case WedgeParts.ColorWellColor:
					case WedgeParts.ColorWellHitTest:
					case WedgeParts.ColorWellParentPreview:
						spacing = this.menuMetrics.WedgeSpacingInDegrees;
						break;
					case WedgeParts.ToolFocusRect:
						spacing = this.menuMetrics.WedgeSpacingInDegrees + 2;
						break;
					default:
						spacing = 0;
						break;
				}

				// The starting index comes from this wedge and the sweep and origin from the
				// shared metrics, so every part of a wedge shares the same angular position.
				int startingIndex = this.wedgeSpanInfo.StartingWedgeIndex;
				int wedgeSpan = wedgeSpanInfo.Span;
				float sweep = this.menuMetrics.SweepofSingleWedgeInDegrees;
				float origin = this.menuMetrics.WedgeOriginAngleInDegrees;

				RectangleF outerRect = this.menuMetrics.OuterRect;

				T path;

				switch (wedgePart)
				{
					case WedgeParts.Wedge:
					case WedgeParts.ToolArea:
						path = MenuMetrics<T>.WedgeMetrics.GetWedgePath(outerRect, startingIndex, wedgeSpan, origin, sweep, spacing, this.menuMetrics.PathBuilderFactory);
						break;

					case WedgeParts.InnerToolArea:
					case WedgeParts.NumericGaugeArea:
						// Ring between InnerRect and the center button, which is the area inside
						// the outer ring.
						path = MenuMetrics<T>.WedgeMetrics.GetPartialRingPath(
											this.menuMetrics.InnerRect,				// Smaller portion of the pie - "Outer wedge rect" in this case
											this.menuMetrics.CenterButtonRect,        // Larger portion of the pie - "Inner wedge rect" in this case
											startingIndex,
											wedgeSpan,
											origin,
											sweep,
											spacing,
											this.menuMetrics.PathBuilderFactory);
						break;
					// Ring covering the outer band, from just inside the outer edge down to
					// InnerRect; the 1-pixel deflation turns a 199-wide OuterRect into 197.
					case WedgeParts.DrillDownButton:
						// Add a border of 1 pixel to the drill down button
						int drillDownButtonSpacing = 1;
						InflateSafe(ref outerRect, -drillDownButtonSpacing, -drillDownButtonSpacing);

						path = MenuMetrics<T>.WedgeMetrics.GetPartialRingPath(
											outerRect,
											this.menuMetrics.InnerRect,                // Larger portion of the pie - "Inner wedge rect" in this case
											startingIndex,
											wedgeSpan,
											origin,
											sweep,
											spacing,
											this.menuMetrics.PathBuilderFactory);
						break;
					case WedgeParts.HighlightArc:
						// Two successive 2-pixel deflations leave a 2-pixel band: a 200-wide
						// InnerRect gives edges at 196 and 192.
						RectangleF innerHighlightRect = this.menuMetrics.InnerRect;
						InflateSafe(ref innerHighlightRect, -2, -2);

						RectangleF innerHighlightRect2 = innerHighlightRect;
						InflateSafe(ref innerHighlightRect2, -2, -2);

						path = MenuMetrics<T>.WedgeMetrics.GetPartialRingPath(
											innerHighlightRect,					// Smaller portion of the pie - "Outer wedge rect" in this case
											innerHighlightRect2,                // Larger portion of the pie - "Inner wedge rect" in this case
											startingIndex,
											wedgeSpan,
											origin,
											sweep,
											spacing,
											this.menuMetrics.PathBuilderFactory);
						break;
					case WedgeParts.NumericGaugeTrack:
						// Example: a 200-wide InnerRect loses an eighth of its width per side,
						// down to 150, and the inner edge at 146 makes a 2-pixel track.
						RectangleF numericGaugeTrackRect = this.menuMetrics.InnerRect;
						InflateSafe(ref numericGaugeTrackRect, -numericGaugeTrackRect.Width / 8, -numericGaugeTrackRect.Height / 8);

						RectangleF numericGaugeTrackRect2 = numericGaugeTrackRect;
						InflateSafe(ref numericGaugeTrackRect2, -2, -2);

						path = MenuMetrics<T>.WedgeMetrics.GetPartialRingPath(
											numericGaugeTrackRect,					// Smaller portion of the pie - "Outer wedge rect" in this case
											numericGaugeTrackRect2,                // Larger portion of the pie - "Inner wedge rect" in this case
											startingIndex,
											wedgeSpan,
											origin,
											sweep,
											spacing,
											this.menuMetrics.PathBuilderFactory);
						break;
					case WedgeParts.NumericGaugeTrackIncludingTickMarks:
						// Same ring as NumericGaugeTrack, widened outward by the tickmark length:
						// from 200, the outer edge becomes 150 + 8 = 158 and the inner edge 158 -
						// 4 - 8 = 146, the track's own inner edge.
						RectangleF numericGaugeTrackContainerRect = this.menuMetrics.InnerRect;
						InflateSafe(ref numericGaugeTrackContainerRect, -numericGaugeTrackContainerRect.Width / 8, -numericGaugeTrackContainerRect.Height / 8);
						InflateSafe(ref numericGaugeTrackContainerRect, MenuMetrics<T>.NumericGaugeToolTickMarkLength, MenuMetrics<T>.NumericGaugeToolTickMarkLength);

						RectangleF numericGaugeTrackContainerRect2 = numericGaugeTrackContainerRect;
						InflateSafe(ref numericGaugeTrackContainerRect2, -2, -2);
						InflateSafe(ref numericGaugeTrackContainerRect2, -MenuMetrics<T>.NumericGaugeToolTickMarkLength, -MenuMetrics<T>.NumericGaugeToolTickMarkLength);

						path = MenuMetrics<T>.WedgeMetrics.GetPartialRingPath(
											numericGaugeTrackContainerRect,					// Smaller portion of the pie - "Outer wedge rect" in this case
											numericGaugeTrackContainerRect2,				// Larger portion of the pie - "Inner wedge rect" in this case
											startingIndex,
											wedgeSpan,
											origin,
											sweep,
											spacing,
											this.menuMetrics.PathBuilderFactory);
						break;
					case WedgeParts.ColorWellColor:
						// Example for a 200-wide InnerRect: outer edge 196, inner edge 200 - 100 +
						// 16 = 116.
						RectangleF colorWellRect = this.menuMetrics.InnerRect;
						RectangleF colorPickerOuterRect = colorWellRect;
						InflateSafe(ref colorPickerOuterRect, -2, -2);

						RectangleF colorPickerInnerRect = colorWellRect;
						float innerWedgeInflationX = colorPickerInnerRect.Width / 4;
						float innerWedgeInflationY = colorPickerInnerRect.Height / 4;
						InflateSafe(ref colorPickerInnerRect, -innerWedgeInflationX, -innerWedgeInflationY);
						int innerWedgeOutflationXY = 8;
						InflateSafe(ref colorPickerInnerRect, innerWedgeOutflationXY, innerWedgeOutflationXY);

						path = MenuMetrics<T>.WedgeMetrics.GetPartialRingPath(
											colorPickerOuterRect,					// Smaller portion of the pie - "Outer wedge rect" in this case
											colorPickerInnerRect,					// Larger portion of the pie - "Inner wedge rect" in this case
											startingIndex,
											wedgeSpan,
											origin,
											sweep,
											spacing,
											this.menuMetrics.PathBuilderFactory);
						break;
					case WedgeParts.ColorWellHitTest:
						// Same as ColorWellColor but without the 2-pixel deflation of the outer
						// edge, so the hit area reaches the full InnerRect (200 rather than 196 in
						// the example above).
						RectangleF colorWellHitTestRect = this.menuMetrics.InnerRect;
						RectangleF colorWellHitTestOuterRect = colorWellHitTestRect;
						RectangleF colorWellHitTestInnerRect = colorWellHitTestRect;
						float innerWedgeHitTestInflationX = colorWellHitTestInnerRect.Width / 4;
						float innerWedgeHitTestInflationY = colorWellHitTestInnerRect.Height / 4;
						InflateSafe(ref colorWellHitTestInnerRect, -innerWedgeHitTestInflationX, -innerWedgeHitTestInflationY);
						int innerWedgeHitTestOutflationXY = 8;
						InflateSafe(ref colorWellHitTestInnerRect, innerWedgeHitTestOutflationXY, innerWedgeHitTestOutflationXY);

						path = MenuMetrics<T>.WedgeMetrics.GetPartialRingPath(
											colorWellHitTestOuterRect,				// Smaller portion of the pie - "Outer wedge rect" in this case
											colorWellHitTestInnerRect,				// Larger portion of the pie - "Inner wedge rect" in this case
											startingIndex,
											wedgeSpan,
											origin,
											sweep,
											spacing,
											this.menuMetrics.PathBuilderFactory);
						break;
					case WedgeParts.ColorWellParentPreview:
						// The outer edge is InnerRect less a quarter of its size and 2 more pixels
						// per side (200 down to 96). The inner edge is the center button widened
						// by 11 pixels per side (about 34.6 up to 56.6), so the ring sits just
						// outside the center button.
						RectangleF parentPreviewRect = this.menuMetrics.InnerRect;
						float parentPreviewInnerWedgeInflationX = parentPreviewRect.Width / 4;
						float parentPreviewInnerWedgeInflationY = parentPreviewRect.Height / 4;
						InflateSafe(ref parentPreviewRect, -parentPreviewInnerWedgeInflationX, -parentPreviewInnerWedgeInflationY);
						int parentPreviewInnerWedgeOutflationXY = 2;
						InflateSafe(ref parentPreviewRect, -parentPreviewInnerWedgeOutflationXY, -parentPreviewInnerWedgeOutflationXY);

						int innerRingInflationXY = 11;
						RectangleF parentPreviewOuterRect = this.menuMetrics.CenterButtonRect;
						InflateSafe(ref parentPreviewOuterRect, innerRingInflationXY, innerRingInflationXY);

						path = MenuMetrics<T>.WedgeMetrics.GetPartialRingPath(
											parentPreviewRect,						// Smaller portion of the pie - "Outer wedge rect" in this case
											parentPreviewOuterRect,					// Larger portion of the pie - "Inner wedge rect" in this case
											startingIndex,
											wedgeSpan,
											origin,
											sweep,
											spacing,
											this.menuMetrics.PathBuilderFactory);
						break;
					case WedgeParts.ToolFocusRect:
						// InnerRect shrunk by 4 pixels per side, down to the center button,
						// combined with the wider gap chosen above.
						int innerFocusRingInflationXY = -4;
						RectangleF innerFocusRingRect = this.menuMetrics.InnerRect;
						InflateSafe(ref innerFocusRingRect, innerFocusRingInflationXY, innerFocusRingInflationXY);

						path = MenuMetrics<T>.WedgeMetrics.GetPartialRingPath(
											innerFocusRingRect,						// Smaller portion of the pie - "Outer wedge rect" in this case
											this.menuMetrics.CenterButtonRect,      // Larger portion of the pie - "Inner wedge rect" in this case
											startingIndex,
											wedgeSpan,
											origin,
											sweep,
											spacing,
											this.menuMetrics.PathBuilderFactory);
						break;
					default:
						path = MenuMetrics<T>.WedgeMetrics.GetWedgePath(outerRect, startingIndex, wedgeSpan, origin, sweep, spacing, this.menuMetrics.PathBuilderFactory);
						break;
				}

				return path;
			}

			/// <summary>
			/// Returns null for a wedge created without tickmark values.
			/// </summary>
			private NumericGaugeMetricsInfo GetNumericGaugeMetrics()
			{
				if (this.tickmarkValues == null)
				{
					return null;
				}

				NumericGaugeMetricsInfo toolMetrics = new NumericGaugeMetricsInfo(this, this.tickmarkValues);

				return toolMetrics;
			}

			/// <summary>
			/// Builds a ring segment: the outer arc from start to end, a line inward, the inner arc
			/// back, and a line outward. Half the spacing is added to the start and the whole
			/// spacing taken off the sweep. Example: origin -90, 45-degree wedges, index 2, span 1
			/// and 4 degrees of spacing give a start of 2, a sweep of 41 and an end of 43.
			/// </summary>
			public static T GetPartialRingPath(RectangleF outerRect,
											   RectangleF innerRect,
											   int startingWedgeIndex,
											   int wedgeSpan,
											   float originAngle,
											   float sweepOfSingleWedgeInDegrees,
											   float wedgeSpacingInDegrees,
											   System.Func<T> pathBuilderFactory)
			{
				float halfSpacing = (float)wedgeSpacingInDegrees / 2;

				float startAngleInDegrees = originAngle + (sweepOfSingleWedgeInDegrees * startingWedgeIndex);
				float startAngle = startAngleInDegrees + halfSpacing;

				float sweepInDegrees = sweepOfSingleWedgeInDegrees * wedgeSpan;
				float fullSweepInDegrees = sweepInDegrees - wedgeSpacingInDegrees;

				float endAngle = startAngle + fullSweepInDegrees;

				double startRadians = WedgeMetricsUtilities.RadiansFromDegrees(startAngle);
				double endRadians = WedgeMetricsUtilities.RadiansFromDegrees(endAngle);

				PointF outerPoint1 = WedgeMetricsUtilities.GetPointOnEllipse(outerRect, endRadians);
				PointF innerPoint1 = WedgeMetricsUtilities.GetPointOnEllipse(innerRect, endRadians);
				PointF innerPoint2 = WedgeMetricsUtilities.GetPointOnEllipse(innerRect, startRadians);
				PointF outerPoint2 = WedgeMetricsUtilities.GetPointOnEllipse(outerRect, startRadians);

				T path = pathBuilderFactory();

				// When the gap-reduced sweep is exactly 360 degrees, the arcs give way to two
				// whole ellipses. An empty outer rect leaves the path empty, and an empty inner
				// rect drops the inner arc so the lines join the inner points directly.
				if (fullSweepInDegrees != 360)
				{
					if (!outerRect.IsEmpty)
					{
						path.AddArc(outerRect, startAngle, fullSweepInDegrees);

						path.AddLine(outerPoint1, innerPoint1);

						if (!innerRect.IsEmpty)
						{
							path.AddArc(innerRect, endAngle, -fullSweepInDegrees);
						}

						path.AddLine(innerPoint2, outerPoint2);
					}
				}
				else
				{
					// NOTE: Adding ellipses to the path and then adding the path itself has interesting results.
					// The "lines" from the inner ellipse to outer ellipse are always drawn, but not filled. However,
					// the borders are correctly drawn and the ellipse fill seems to look correct, too. If I were to
					// figure out a good way to not draw/fill the line between the two ellipses, then this workaround
					// would work nicely, as the cases where we are now drawing ellipses happen to be the same cases
					// that tend to not join correctly to the next segment.
					path.AddEllipse(outerRect);
					path.AddEllipse(innerRect);
				}

				return (T)path;
			}

			/// <summary>
			/// Builds a pie slice: a line from the center of rect to the start point, the arc, and
			/// a line back to the center.
			/// </summary>
			public static T GetWedgePath(RectangleF rect,
										 int startingWedgeIndex,
										 int wedgeSpan,
										 float originAngle,
										 float sweepOfSingleWedgeInDegrees,
										 float wedgeSpacingInDegrees,
										 System.Func<T> pathBuilderFactory)
			{
				float halfSpacing = (float)wedgeSpacingInDegrees / 2;

				// For the ellipse, don't forget to adjust for the 1 pixel border that we shaved off the width and height
				float xRadius = (float)rect.Width / 2;
				float yRadius = (float)rect.Height / 2;
				PointF center = new PointF(rect.Left + xRadius, rect.Top + yRadius);

				float startAngleInDegrees = originAngle + (sweepOfSingleWedgeInDegrees * startingWedgeIndex);
				float startAngle = startAngleInDegrees + halfSpacing;

				float sweepInDegrees = sweepOfSingleWedgeInDegrees * wedgeSpan;

				T path;

				// The 360 check comes before the spacing is taken off, so a span filling the whole
				// circle becomes a plain ellipse and ignores the spacing.
				if (sweepInDegrees == 360)
				{
					path = pathBuilderFactory();
					path.AddEllipse(rect);
					return path;
				}

				float fullSweepInDegrees = sweepInDegrees - wedgeSpacingInDegrees;

				float endAngle = startAngle + fullSweepInDegrees;

				double startRadians = WedgeMetricsUtilities.RadiansFromDegrees(startAngle);
				double endRadians = WedgeMetricsUtilities.RadiansFromDegrees(endAngle);

				PointF point1 = WedgeMetricsUtilities.GetPointOnEllipse(rect, startRadians);
				PointF point2 = WedgeMetricsUtilities.GetPointOnEllipse(rect, endRadians);

				path = pathBuilderFactory();
				path.AddLine(center, point1);
				path.AddArc(rect, startAngle, fullSweepInDegrees);
				path.AddLine(point2, center);

				return path;
			}

			/// <summary>
			/// Cached as a float, so the degrees value carries float precision.
			/// </summary>
			public double GetCenterAngleInDegrees()
			{
				if (this.centerAngleInDegrees == null)
					this.centerAngleInDegrees = (float)WedgeMetricsUtilities.DegreesFromRadians(this.GetCenterAngleInRadians());

				return (double)centerAngleInDegrees;
			}

			public double GetCenterAngleInRadians()
			{
				if (this.centerAngleInRadians == null)
					this.centerAngleInRadians = this.CalculateCenterAngleInRadians();

				return (double)this.centerAngleInRadians;
			}

			/// <summary>
			/// Caches one anchor point per part; parts CalculateCenterPoint does not handle map to
			/// (0, 0).
			/// </summary>
			internal PointF GetCenterPoint(WedgeParts wedgePart)
			{
				if (this.centerPoints == null)
				{
					this.centerPoints = new Dictionary<WedgeParts, PointF>();
				}

				PointF point;
				bool foundPoint = this.centerPoints.TryGetValue(wedgePart, out point);

				if (!foundPoint)
				{
					point = this.CalculateCenterPoint(wedgePart);
					this.centerPoints[wedgePart] = point;
				}

				return point;
			}

			/// <summary>
			/// Picks an ellipse for the part and returns the point on it at the wedge's center
			/// angle, so each part's content sits at its own distance from the middle.
			/// </summary>
			private PointF CalculateCenterPoint(WedgeParts wedgePart)
			{
				RectangleF rect;

				switch (wedgePart)
				{
					// Middle of the outer ring: MenuRect shrunk by half the ring thickness per
					// side.
					case WedgeParts.DrillDownButton:
						rect = this.menuMetrics.MenuRect;
						float outerRingThickness = (float)this.menuMetrics.OuterRingThickness / 2;
						InflateSafe(ref rect, -outerRingThickness, -outerRingThickness);
						break;
					case WedgeParts.ToolArea:
						// Example: a 199-wide OuterRect gives (int)99.5 = 99, halved to 49.5 per
						// side, leaving a 100-wide ellipse.
						rect = this.menuMetrics.OuterRect;
						float truncatedToolAreaRectWidth = (float)(int)((float)rect.Width / 2);
						float truncatedToolAreaRectHeight = (float)(int)((float)rect.Height / 2);
						float toolAreaInflationWidth = truncatedToolAreaRectWidth / 2;
						float toolAreaInflationHeight = truncatedToolAreaRectHeight / 2;
						InflateSafe(ref rect, -toolAreaInflationWidth, -toolAreaInflationHeight);
						break;

					case WedgeParts.InnerToolArea:
						// Example: a 200-wide InnerRect and a center button about 34.6 wide give a
						// depth of 100 - 17 = 83. Shrinking by 41.5 per side leaves 117, and the
						// final 10 pixels per side widen it to 137.
						rect = this.menuMetrics.InnerRect;
						float truncatedInnerWedgeRectWidth = (float)(int)((float)rect.Width / 2);
						float truncatedInnerWedgeRectHeight = (float)(int)((float)rect.Height / 2);

						// Buttons look better if the center point of the pie wedge is moved down and to the right
						// by half of its width and height. Compare the drill-down buttons to the center buttons
						// for a Properties example.
						SizeF centerButtonSize = this.menuMetrics.CenterButtonSize;
						float truncatedCenterButtonWidth = (float)(int)((float)centerButtonSize.Width / 2);
						float truncatedCenterButtonHeight = (float)(int)((float)centerButtonSize.Height / 2);

						float outerRingWedgeRectDepthX = truncatedInnerWedgeRectWidth - truncatedCenterButtonWidth;
						float outerRingWedgeRectDepthY = truncatedInnerWedgeRectHeight - truncatedCenterButtonHeight;
						float innerWedgeInflationX = ((float)outerRingWedgeRectDepthX) / 2;
						float innerWedgeInflationY = ((float)outerRingWedgeRectDepthY) / 2;

						InflateSafe(ref rect, -innerWedgeInflationX, -innerWedgeInflationY);
						InflateSafe(ref rect, 10, 10);
						break;

					case WedgeParts.Wedge:
						rect = this.menuMetrics.MenuRect;
						break;

					default:
						return new PointF();
				}

				double angle = this.GetCenterAngleInRadians();
				PointF point = WedgeMetricsUtilities.GetPointOnEllipse(rect, angle);

				return point;
			}

			/// <summary>
			/// Paths are built once per part and disposed in Dispose, so a caller that disposed the
			/// returned instance would leave a disposed path in the cache.
			/// </summary>
			public T GetWedgePath(WedgeParts wedgePart)
			{
				if (this.wedgePaths == null)
				{
					this.wedgePaths = new Dictionary<WedgeParts, T>();
				}

				T path;
				bool foundPath = this.wedgePaths.TryGetValue(wedgePart, out path);

				if (!foundPath)
				{
					path = this.CalculateWedgePath(this.wedgeSpanInfo, wedgePart);
					this.wedgePaths[wedgePart] = path;
				}

				return path;
			}

			/// <summary>
			/// Bounds of the cached path, so calling this also builds and caches the path.
			/// </summary>
			public RectangleF GetWedgeRect(WedgeParts wedgePart)
			{
				T path = this.GetWedgePath(wedgePart);
				return path.GetBounds();
			}

			/// <summary>
			/// Disposes the cached paths and detaches from the shared metrics. Any getter whose
			/// value is not yet cached would then dereference null, so an instance is not usable
			/// once disposed.
			/// </summary>
			public void Dispose()
			{
				if (this.wedgePaths != null)
				{
					foreach (T path in this.wedgePaths.Values)
					{
						path.Dispose();
					}
				}

				this.menuMetrics = null;
			}
		}

		#endregion // WedgeMetrics Class

		/// <summary>
		/// Settings are checked at once, so lastVerifiedVersion matches them from the start.
		/// </summary>
		public MenuMetrics(IMenuSettings menuSettings, System.Func<T> pathBuilderFactory)
		{
			this.menuSettings = menuSettings;
			this.PathBuilderFactory = pathBuilderFactory;

			this.Verify();
		}

		#region Private Methods

		/// <summary>
		/// Button sized by CenterButtonSize and placed at the horizontal center and vertical middle
		/// of OuterRect through DrawUtility.
		/// </summary>
		private RectangleF CalculateCenterButtonRect()
		{
			SizeF buttonSize = this.CenterButtonSize;

			// Align the center button with the outer rect
			RectangleF outerRect = this.OuterRect;
			RectangleF centerButtonRect = new RectangleF(outerRect.Location, buttonSize);

			DrawUtility.AdjustHAlign(HAlign.Center, ref centerButtonRect, outerRect);
			DrawUtility.AdjustVAlign(VAlign.Middle, ref centerButtonRect, outerRect);

			return centerButtonRect;
		}

		/// <summary>
		/// Example: a 16 × 16 image gives 16 × √2 ≈ 22.63, plus 10 of padding and 2 of border,
		/// about 34.63 per side.
		/// </summary>
		private SizeF? CalculateCenterButtonSize()
		{
			SizeF imageSize = (SizeF)this.menuSettings.CenterButtonImageSize;
			float width = imageSize.Width;
			float height = imageSize.Height;

			// add enough room to fit the diagonal of the button image at a 45 degree rotation inside 
			// of an ellipse that should just barely contain that button image
			width *= squareRootofTwo;
			height *= squareRootofTwo;

			// Adding 10 each allows for push and clickable buttons to be the same size as toggles which
			// are the one button type with 2px borders.
			width += centerButtonDoubleBorderPadding * 2;
			height += centerButtonDoubleBorderPadding * 2;

			// and finally account for the inner and outter border
			width += 2;
			height += 2;
			
			return new SizeF(width, height);
		}

		/// <summary>
		/// Example: a 199 × 199 OuterRect at the origin gives (99.5, 99.5).
		/// </summary>
		private PointF? CalculateCenterPoint()
		{
			RectangleF rect = this.OuterRect;

			PointF center = new PointF(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);

			return center;
		}

		/// <summary>
		/// Example: a 199-wide OuterRect with a 40-pixel ring gives 119. With a 120-pixel ring the
		/// width would go negative, the rect counts as empty, and a zero-size rect at (99.5, 99.5)
		/// is used, so the inner rings collapse to the center.
		/// </summary>
		private RectangleF CalculateInnerRect()
		{
			RectangleF rect = this.OuterRect;
			int outerRingThickness = this.OuterRingThickness;

			InflateSafe(ref rect, -outerRingThickness, -outerRingThickness);

			// If empty, set to a 0-sized rect at the center of the outer rect
			if (rect.IsEmpty)
			{
				RectangleF outerRect = this.OuterRect;
				rect = new RectangleF(outerRect.Left + outerRect.Width / 2,
									  outerRect.Top + outerRect.Height / 2,
									  0,
									  0);
			}

			return rect;
		}

		/// <summary>
		/// Example: a 200 × 200 menu gives 199 × 199, while a zero width or height is left at 0.
		/// </summary>
		private RectangleF CalculateOuterRect()
		{
			RectangleF outerRect = this.MenuRect;

			if (outerRect.Width >= 1)
				outerRect.Width--;
			if (outerRect.Height >= 1)
				outerRect.Height--;

			return outerRect;
		}

		/// <summary>
		/// Builds a menu-wide path from the cached rectangles. OuterRing adds both ellipses to one
		/// path, and a part not listed yields an empty path.
		/// </summary>
		private T CalculateMenuPath(MenuParts menuPart)
		{
			T graphicsPath = this.PathBuilderFactory();
			RectangleF outerRect = this.OuterRect;

			switch (menuPart)
			{
				case MenuParts.Menu:
					graphicsPath.AddEllipse(outerRect);
					break;
				case MenuParts.OuterRing:
					graphicsPath.AddEllipse(outerRect);
					RectangleF innerRect = this.InnerRect;
					graphicsPath.AddEllipse(innerRect);
					break;
				case MenuParts.InnerRing:
					RectangleF guardedInnerRect = this.InnerRect;
					graphicsPath.AddEllipse(guardedInnerRect);
					break;
				case MenuParts.CenterButton:
					RectangleF centerButtonRect = this.CenterButtonRect;
					graphicsPath.AddEllipse(centerButtonRect);
					break;
				case MenuParts.CenterButtonInnerBorder:
					RectangleF centerButtonInnerBorderRect = this.CenterButtonRect;
					InflateSafe(ref centerButtonInnerBorderRect, -MenuMetrics<T>.centerButtonDoubleBorderPadding, -MenuMetrics<T>.centerButtonDoubleBorderPadding);
					graphicsPath.AddEllipse(centerButtonInnerBorderRect);
					break;
			}

			return graphicsPath;
		}

		/// <summary>
		/// The gauge rectangles nest inward from InnerRect. Example for a 200-wide InnerRect: text
		/// ring 170, tickmark ring 140, track 132, spoke 128.
		/// </summary>
		private RectangleF CalculateNumericGaugeToolTextRect()
		{
			RectangleF rect = this.InnerRect;
			float textPadding = 15;
			InflateSafe(ref rect, -textPadding, -textPadding);
			return rect;
		}

		/// <summary>
		/// 30 pixels per side inside InnerRect.
		/// </summary>
		private RectangleF CalculateNumericGaugeToolTickMarkRect()
		{
			RectangleF rect = this.InnerRect;
			float outerPadding = NumericGaugeToolOuterPadding;
			InflateSafe(ref rect, -outerPadding, -outerPadding);
			return rect;
		}

		/// <summary>
		/// The tickmark length per side inside the tickmark ring.
		/// </summary>
		private RectangleF CalculateNumericGaugeToolTrackRect()
		{
			RectangleF rect = this.NumericGaugeToolTickmarkRect;
			float tickMarkLength = NumericGaugeToolTickMarkLength;
			InflateSafe(ref rect, -tickMarkLength, -tickMarkLength);
			return rect;
		}

		/// <summary>
		/// The track thickness per side inside the track.
		/// </summary>
		private RectangleF CalculateNumericGaugeToolSpokeRect()
		{
			RectangleF rect = this.NumericGaugeToolTrackRect;
			float trackThickness = NumericGaugeToolTrackThickness;
			InflateSafe(ref rect, -trackThickness, -trackThickness);
			return rect;
		}

		#endregion // Private Methods

		#region Static Methods

		/// <summary>
		/// Angle from the center of rect to the point, in radians from -π to π, as returned by
		/// Math.Atan2 with y growing downward. A point directly right of center gives 0 and one
		/// directly below gives π/2.
		/// </summary>
		public static double GetAngleInRadiansFromPoint(RectangleF rect, PointF pointInClientCoords)
		{
			float x = rect.Width / 2;
			float y = rect.Height / 2;
			PointF center = new PointF(rect.Left + x, rect.Y + y);

			return Math.Atan2(pointInClientCoords.Y - center.Y, pointInClientCoords.X - center.X);
		}

		#endregion // Static Methods

		#region Public Methods

		/// <summary>
		///	Calling this method results in all cached metrics being thrown away
		///	so that they are lazily re-created next time they are requested.
		/// </summary>
		private void DisposeCachedMetrics()
		{
			// Both dictionaries are nulled after their contents are disposed, so the next lookup
			// recreates them; the nullable rectangle and angle caches are cleared separately by
			// Verify.
			if (this.menuGraphicsPaths != null)
			{
				foreach (T path in this.menuGraphicsPaths.Values)
				{
					path.Dispose();
				}
			}

			if (this.wedgeMetrics != null)
			{
				foreach (WedgeMetrics metrics in this.wedgeMetrics.Values)
				{
					metrics.Dispose();
				}
			}

			this.menuGraphicsPaths = null;
			this.wedgeMetrics = null;
		}

		/// <summary>
		/// RectangleF.IsEmpty is true when the width or height is zero or less, so once a deflation
		/// has driven a rect there, later adjustments leave it unchanged.
		/// </summary>
		internal static void InflateSafe(ref RectangleF rect, float x, float y)
		{
			if (!rect.IsEmpty)
			{
				rect.Inflate(x, y);
			}
		}

		/// <summary>
		/// Invalidates cached metrics if the version of the menu settings has changed since the
		/// last verification.
		/// </summary>
		internal void Verify()
		{
			// Any change to the settings version discards every cached value. Values read straight
			// from the settings are never cached and need no reset.
			if (this.lastVerifiedVersion != this.menuSettings.Version)
			{
				this.DisposeCachedMetrics();
				this.innerRect = null;
				this.outerRect = null;
				this.centerButtonSize = null;
				this.centerButtonRect = null;
				this.sweepofSingleWedgeInDegrees = null;
				this.sweepofSingleWedgeInRadians = null;
				this.centerPoint = null;

				this.numericGaugeToolTextRect = null;
				this.numericGaugeToolTickMarkRect = null;
				this.numericGaugeToolTrackRect = null;
				this.numericGaugeToolSpokeRect = null;

				this.lastVerifiedVersion = this.menuSettings.Version;
			}
		}

		#endregion // Public Methods

		#region Public Properties

		/// <summary>
		/// Menu origin: in the Atan2 convention of GetAngleInRadiansFromPoint, with y growing
		/// downward, -90 degrees points straight up.
		/// </summary>
		internal const float baseAngleInDegrees = -90;

		public static float BaseAngleInDegrees
		{
			get { return baseAngleInDegrees; }
		}

		public static float BaseAngleInRadians
		{
			get { return (float)WedgeMetricsUtilities.RadiansFromDegrees(MenuMetrics<T>.BaseAngleInDegrees); }
		}

		public RectangleF CenterButtonRect
		{
			get
			{
				// Verify runs first, so a cached value is never returned after the settings
				// version has changed.
				this.Verify();

				if (this.centerButtonRect == null)
					this.centerButtonRect = this.CalculateCenterButtonRect();

				return (RectangleF)centerButtonRect;
			}
		}

		public SizeF CenterButtonImageSize
		{
			get
			{
				return (SizeF)this.menuSettings.CenterButtonImageSize;
			}
		}

		public SizeF CenterButtonSize
		{
			get
			{
				this.Verify();

				if (this.centerButtonSize == null)
					this.centerButtonSize = this.CalculateCenterButtonSize();

				return (SizeF)this.centerButtonSize;
			}
		}

		public PointF CenterPoint
		{
			get
			{
				this.Verify();

				if (this.centerPoint == null)
					this.centerPoint = this.CalculateCenterPoint();

				return (PointF)this.centerPoint;
			}
		}

		public RectangleF InnerRect
		{
			get
			{
				this.Verify();

				if (this.innerRect == null)
					this.innerRect = this.CalculateInnerRect();

				return (RectangleF)this.innerRect;
			}
		}

		/// <summary>
		/// Not cached: always placed at (0, 0) with the settings size, so it follows size changes
		/// at once.
		/// </summary>
		public RectangleF MenuRect
		{
			get
			{
				return new RectangleF(new Point(), (SizeF)this.menuSettings.Size);
			}
		}

		public float MenuOriginAngleInDegrees
		{
			get
			{
				// Example: a rotation of 30 degrees gives -60.
				float angle = BaseAngleInDegrees;
				float rotationInDegrees = this.menuSettings.RotationInDegrees;
				angle += rotationInDegrees;

				return angle;
			}
		}

		public double MenuOriginAngleInRadians
		{
			get { return WedgeMetricsUtilities.RadiansFromDegrees(this.MenuOriginAngleInDegrees); }
		}

		public RectangleF NumericGaugeToolTextRect
		{
			get
			{
				this.Verify();

				if (this.numericGaugeToolTextRect == null)
					this.numericGaugeToolTextRect = this.CalculateNumericGaugeToolTextRect();

				return (RectangleF)this.numericGaugeToolTextRect;
			}
		}

		public RectangleF NumericGaugeToolTickmarkRect
		{
			get
			{
				this.Verify();

				if (this.numericGaugeToolTickMarkRect == null)
					this.numericGaugeToolTickMarkRect = this.CalculateNumericGaugeToolTickMarkRect();

				return (RectangleF)this.numericGaugeToolTickMarkRect;
			}
		}

		public RectangleF NumericGaugeToolTrackRect
		{
			get
			{
				this.Verify();

				if (this.numericGaugeToolTrackRect == null)
					this.numericGaugeToolTrackRect = this.CalculateNumericGaugeToolTrackRect();

				return (RectangleF)this.numericGaugeToolTrackRect;
			}
		}

		public RectangleF NumericGaugeToolSpokeRect
		{
			get
			{
				this.Verify();

				if (this.numericGaugeToolSpokeRect == null)
					this.numericGaugeToolSpokeRect = this.CalculateNumericGaugeToolSpokeRect();

				return (RectangleF)this.numericGaugeToolSpokeRect;
			}
		}

		public RectangleF OuterRect
		{
			get
			{
				this.Verify();

				if (this.outerRect == null)
					this.outerRect = this.CalculateOuterRect();

				return (RectangleF)this.outerRect;
			}
		}

		/// <summary>
		/// Read straight from the settings on every call.
		/// </summary>
		public int OuterRingThickness
		{
			get { return this.menuSettings.OuterRingThickness; }
		}
		#region Sweep of Single Wedge

        /// <summary>
        /// Example: eight wedges give 45 degrees; a WedgeCount of 0 gives positive infinity through
        /// float division rather than an exception.
        /// </summary>
        internal float SweepofSingleWedgeInDegrees
        {
            get
            {
                this.Verify();

                if (this.sweepofSingleWedgeInDegrees == null)
                    this.sweepofSingleWedgeInDegrees = (float)360 / this.WedgeCount;

                return (float)this.sweepofSingleWedgeInDegrees;
            }
        }

        internal float SweepofSingleWedgeInRadians
        {
            get
            {
                this.Verify();

                if (this.sweepofSingleWedgeInRadians == null)
                    this.sweepofSingleWedgeInRadians = (float)WedgeMetricsUtilities.RadiansFromDegrees(this.SweepofSingleWedgeInDegrees);

                return (float)this.sweepofSingleWedgeInRadians;
            }
        }

		#endregion // Sweep of Single Wedge

		public int WedgeCount
		{
			get { return this.menuSettings.WedgeCount; }
		}

		/// <summary>
		/// Example: eight wedges (45 degrees), no rotation and a RotationAsPercentageOfWedge of 0.5
		/// give -90 + 22.5 = -67.5.
		/// </summary>
		public float WedgeOriginAngleInDegrees
		{
			get
			{
				float angle = this.MenuOriginAngleInDegrees;
				float rotationPercentageOfOrigin = this.menuSettings.RotationAsPercentageOfWedge;
				angle += this.SweepofSingleWedgeInDegrees * rotationPercentageOfOrigin;

				return angle;
			}
		}

		public double WedgeOriginAngleInRadians
		{
			get { return WedgeMetricsUtilities.RadiansFromDegrees(this.WedgeOriginAngleInDegrees); }
		}

		public int WedgeSpacingInDegrees
		{
			get { return this.menuSettings.WedgeSpacingInDegrees; }
		}

		#endregion // Public Properties

		#region Numeric Gauge Radius

		/// <summary>
		/// Fixed pixel sizes of the gauge rings: the tick length between track and tickmark ring,
		/// the track's width, and the gap from InnerRect to the tickmark ring.
		/// </summary>
		internal const float NumericGaugeToolTickMarkLength = 4;
		internal const float NumericGaugeToolTrackThickness = 2;
		internal const float NumericGaugeToolOuterPadding = 30;

		private RectangleF? numericGaugeToolTextRect;
		private RectangleF? numericGaugeToolTickMarkRect;
		private RectangleF? numericGaugeToolTrackRect;
		private RectangleF? numericGaugeToolSpokeRect;
			
		#endregion // Numeric Gauge Radius

		#region Metric Cache

		private float? sweepofSingleWedgeInDegrees;
		private float? sweepofSingleWedgeInRadians;

		#endregion // Metric Cache

		#region IDisponbable interface

		/// <summary>
		/// Frees the cached paths and wedge metrics; later calls still work because the
		/// dictionaries are simply recreated on demand.
		/// </summary>
		public void Dispose()
		{
			DisposeCachedMetrics();
		}
		#endregion // IDisponbable interface

		#region Methods [fwd]

		/// <summary>
		/// Returns the cached path for a menu part, building it on first request; the path stays
		/// owned by this object.
		/// </summary>
		internal T GetMenuPath(MenuParts menuPart)
		{
			this.Verify();

			if (this.menuGraphicsPaths == null)
			{
				this.menuGraphicsPaths = new Dictionary<MenuParts, T>();
			}

			T path;
			bool foundPath = this.menuGraphicsPaths.TryGetValue(menuPart, out path);

			if (!foundPath)
			{
				path = this.CalculateMenuPath(menuPart);
				this.menuGraphicsPaths[menuPart] = path;
			}

			return path;
		}

        #endregion // Methods [fwd]

		#region Methods [appdended]

		internal WedgeMetrics GetWedgeMetrics(WedgeSpanInfo wedgeSpanInfo)
		{
			// Creates the wedge without tickmark values when it is not cached yet.
			return this.GetWedgeMetrics(wedgeSpanInfo, null);
		}

		/// <summary>
		/// Instances are keyed by WedgeSpanInfo, so tickmarkValues matter only on the first request
		/// for a span; later requests get the existing instance whatever values they pass. Verify
		/// runs first, so metrics from an old settings version are never handed out.
		/// </summary>
		internal WedgeMetrics GetWedgeMetrics(WedgeSpanInfo wedgeSpanInfo, int[] tickmarkValues)
		{
			this.Verify();

			if (this.wedgeMetrics == null)
			{
				this.wedgeMetrics = new Dictionary<WedgeSpanInfo, WedgeMetrics>();
			}

			WedgeMetrics metrics;
			bool foundMetrics = this.wedgeMetrics.TryGetValue(wedgeSpanInfo, out metrics);

			if (!foundMetrics)
			{
				metrics = new WedgeMetrics(wedgeSpanInfo, this, tickmarkValues);
				this.wedgeMetrics[wedgeSpanInfo] = metrics;
			}

			return metrics;
		}
		#endregion // Methods [appdended]
	}
}
