/*
 * Base state of a linear gauge's scale for one animation frame: scale extents, background band,
 * ranges, major and minor tick positions, label arrays, brushes and stroke thicknesses.
 * GetPathGeometry outlines the scale strip. Interpolate rewrites this frame as a blend of two
 * others by a fraction p, reusing its own arrays where their lengths already fit. When source
 * arrays differ in length, the extra entries are blended against the shorter side's last entry.
 * Text labels take the target frame's strings rather than blending. Subclasses can extend the
 * virtual Interpolate and use the protected helpers for range and needle lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Controls;
using Infragistics.Portable;

namespace Infragistics.Controls.Gauges
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal abstract class LinearGraphScaleFrame
	{
		/// <summary>
		/// Every array starts empty and the list and background frame exist, so Interpolate can
		/// read lengths and write results on a freshly built frame.
		/// </summary>
		public LinearGraphScaleFrame()
		{
			this.Ranges = new List<LinearGraphRectFrame>();
			this.Ticks = new double[0];
			this.MinorTicks = new double[0];
			this.LabelValues = new double[0];
			this.Labels = new string[0];
			this.LabelWidths = new double[0];
			this.LabelHeights = new double[0];
			this.LabelXOffsets = new double[0];
			this.LabelYOffsets = new double[0];
			this.ScaleBackgroundFrame = new LinearGraphRectFrame();
		}

		public List<LinearGraphRectFrame> Ranges { get; set; }
		public double ScaleStartExtent { get; set; }
		public double ScaleEndExtent { get; set; }
		public double ScaleInnerExtent { get; set; }
		public double ScaleOuterExtent { get; set; }
		public LinearGraphRectFrame ScaleBackgroundFrame { get; set; }

		public double[] Ticks { get; set; }
		public double TickStartExtent { get; set; }
		public double TickEndExtent { get; set; }
		public Brush TickBrush { get; set; }
		public double TickStrokeThickness { get; set; }

		public double[] MinorTicks { get; set; }
		public double MinorTickStartExtent { get; set; }
		public double MinorTickEndExtent { get; set; }
		public Brush MinorTickBrush { get; set; }
		public double MinorTickStrokeThickness { get; set; }

		/// <summary>
		/// Each label array is blended on its own, and each result takes the larger of its two
		/// source lengths.
		/// </summary>
		public double[] LabelValues { get; set; }
		public string[] Labels { get; set; }
		public double[] LabelWidths { get; set; }
		public double[] LabelHeights { get; set; }
		public double[] LabelXOffsets { get; set; }
		public double[] LabelYOffsets { get; set; }
		public double LabelExtent { get; set; }
		public Brush FontBrush { get; set; }

		/// <summary>
		/// In vertical layout the strip spans startY to startY + length, between the two extents in
		/// x offset by startX. In horizontal layout it spans startX to startX + length, with y =
		/// breadth * (1 - extent). Example: breadth 50, ScaleOuterExtent 0.8 and ScaleInnerExtent
		/// 0.2 give y 10 and 40.
		/// </summary>
		public PathGeometry GetPathGeometry(Point scaleStartPoint, double breadth, double length, LinearScaleOrientation orientation)
		{
			PathGeometry geometry = new PathGeometry();
			PathFigure figure = new PathFigure();

			double startX = scaleStartPoint.X;
			double startY = scaleStartPoint.Y;

			LineSegment segment1;
			LineSegment segment2;
			LineSegment segment3;
			LineSegment segment4;
			if (orientation == LinearScaleOrientation.Vertical)
			{
				segment1 = new LineSegment() { Point = new Point(startX + breadth * this.ScaleInnerExtent, startY) };
				segment2 = new LineSegment() { Point = new Point(startX + breadth * this.ScaleOuterExtent, startY) };
				segment3 = new LineSegment() { Point = new Point(startX + breadth * this.ScaleOuterExtent, startY + length) };
				segment4 = new LineSegment() { Point = new Point(startX + breadth * this.ScaleInnerExtent, startY + length) };
			}
			else
			{
				segment1 = new LineSegment() { Point = new Point(startX, (breadth) * (1 - this.ScaleOuterExtent)) };
				segment2 = new LineSegment() { Point = new Point(startX + length, (breadth) * (1 - this.ScaleOuterExtent)) };
				segment3 = new LineSegment() { Point = new Point(startX + length, (breadth) * (1 - this.ScaleInnerExtent)) };
				segment4 = new LineSegment() { Point = new Point(startX, (breadth) * (1 - this.ScaleInnerExtent)) };
			}

			figure.StartPoint = segment1.Point;
			figure.Segments.Add(segment2);
			figure.Segments.Add(segment3);
			figure.Segments.Add(segment4);
			figure.IsClosed = true;
			geometry.Figures.Add(figure);

			return geometry;
		}

		public virtual void Interpolate(double p, LinearGraphScaleFrame previous, LinearGraphScaleFrame next)
		{
			this.TickBrush = BrushUtil.GetInterpolation(previous.TickBrush, p, next.TickBrush, InterpolationMode.RGB);
			this.MinorTickBrush = BrushUtil.GetInterpolation(previous.MinorTickBrush, p, next.MinorTickBrush, InterpolationMode.RGB);

			// When both ends lack a font brush the result stays null without calling BrushUtil; if
			// either has one, BrushUtil blends them.
			if (previous.FontBrush == null && next.FontBrush == null)
			{
				this.FontBrush = null;
			}
			else
			{
				this.FontBrush = BrushUtil.GetInterpolation(previous.FontBrush, p, next.FontBrush, InterpolationMode.RGB);
			}

			this.ScaleStartExtent = previous.ScaleStartExtent + (next.ScaleStartExtent - previous.ScaleStartExtent) * p;
			this.ScaleEndExtent = previous.ScaleEndExtent + (next.ScaleEndExtent - previous.ScaleEndExtent) * p;
			this.ScaleInnerExtent = previous.ScaleInnerExtent + (next.ScaleInnerExtent - previous.ScaleInnerExtent) * p;
			this.ScaleOuterExtent = previous.ScaleOuterExtent + (next.ScaleOuterExtent - previous.ScaleOuterExtent) * p;
			this.LabelExtent = previous.LabelExtent + (next.LabelExtent - previous.LabelExtent) * p;
			this.TickStartExtent = previous.TickStartExtent + (next.TickStartExtent - previous.TickStartExtent) * p;
			this.TickEndExtent = previous.TickEndExtent + (next.TickEndExtent - previous.TickEndExtent) * p;
			this.MinorTickStartExtent = previous.MinorTickStartExtent + (next.MinorTickStartExtent - previous.MinorTickStartExtent) * p;
			this.MinorTickEndExtent = previous.MinorTickEndExtent + (next.MinorTickEndExtent - previous.MinorTickEndExtent) * p;
			this.TickStrokeThickness = previous.TickStrokeThickness + (next.TickStrokeThickness - previous.TickStrokeThickness) * p;
			this.MinorTickStrokeThickness = previous.MinorTickStrokeThickness + (next.MinorTickStrokeThickness - previous.MinorTickStrokeThickness) * p;

			// The current arrays are passed as destinations, so they are reused when their length
			// already matches. The returned array must be assigned back, since a new one is made
			// otherwise.
			this.Ticks = this.InterpolateArray(p, this.Ticks, previous.Ticks, next.Ticks);
			this.MinorTicks = this.InterpolateArray(p, this.MinorTicks, previous.MinorTicks, next.MinorTicks);
			this.LabelValues = this.InterpolateArray(p, this.LabelValues, previous.LabelValues, next.LabelValues);
			this.LabelWidths = this.InterpolateArray(p, this.LabelWidths, previous.LabelWidths, next.LabelWidths);
			this.LabelHeights = this.InterpolateArray(p, this.LabelHeights, previous.LabelHeights, next.LabelHeights);
			this.LabelXOffsets = this.InterpolateArray(p, this.LabelXOffsets, previous.LabelXOffsets, next.LabelXOffsets);
			this.LabelYOffsets = this.InterpolateArray(p, this.LabelYOffsets, previous.LabelYOffsets, next.LabelYOffsets);
			this.Labels = this.InterpolateStringArray(p, this.Labels, previous.Labels, next.Labels);

			// Ranges is filled in place through InterpolationUtil, while the background band is
			// replaced by a newly built frame.
			this.InterpolateRectFrames(p, this.Ranges, previous.Ranges, next.Ranges);
			this.ScaleBackgroundFrame = this.InterpolateRectFrame(p, previous.ScaleBackgroundFrame, next.ScaleBackgroundFrame);
		}

		/// <summary>
		/// Shared indices blend pairwise. Extra indices blend between the longer side's entry and
		/// the shorter side's last entry. Example with p 0.5: prev [5] and next [0, 10, 30] give
		/// [2.5, 7.5, 17.5]. Extra entries therefore grow out of, or collapse into, the shorter
		/// array's last value.
		/// </summary>
		private double[] InterpolateArray(double p, double[] dest, double[] prev, double[] next)
		{
			int maxLen = Math.Max(prev.Length, next.Length);
			int minLen = Math.Min(prev.Length, next.Length);

			if (dest.Length != maxLen)
				dest = new double[maxLen];

			// An empty side uses 0 as its end value, so entries blend from or toward 0.
			double prevEnd = 0.0d;
			if (prev.Length > 0)
				prevEnd = prev[prev.Length - 1];

			double nextEnd = 0.0d;
			if (next.Length > 0)
				nextEnd = next[next.Length - 1];

			bool isPrevLarger = (prev.Length > next.Length);

			int i = 0;

			for (i = 0; i < minLen; i++)
				dest[i] = prev[i] + (next[i] - prev[i]) * p;

			for (i = minLen; i < maxLen; i++)
			{
				double fromValue;
				double toValue;

				if (isPrevLarger)
				{
					fromValue = prev[i];
					toValue = nextEnd;
				}
				else
				{
					fromValue = prevEnd;
					toValue = next[i];
				}

				dest[i] = fromValue + (toValue - fromValue) * p;
			}

			return dest;
		}

		/// <summary>
		/// Strings cannot blend. Shared indices take next's string. Extra indices take next's last
		/// string when prev is longer, or next[i] when next is longer, and fall back to the other
		/// side's string only where that choice is null. Example: prev ["0", "50", "100"] and next
		/// ["0", "100"] give ["0", "100", "100"].
		/// </summary>
		private string[] InterpolateStringArray(double p, string[] dest, string[] prev, string[] next)
		{
			int maxLen = Math.Max(prev.Length, next.Length);
			int minLen = Math.Min(prev.Length, next.Length);

			if (dest.Length != maxLen)
				dest = new string[maxLen];

			string prevEnd = null;
			if (prev.Length > 0)
				prevEnd = prev[prev.Length - 1];

			string nextEnd = null;
			if (next.Length > 0)
				nextEnd = next[next.Length - 1];

			bool isPrevLarger = (prev.Length > next.Length);

			int i = 0;

			for (i = 0; i < minLen; i++)
				dest[i] = next[i];

			for (i = minLen; i < maxLen; i++)
			{
				string fromString;
				string toString;

				if (isPrevLarger)
				{
					fromString = prev[i];
					toString = nextEnd;
				}
				else
				{
					fromString = prevEnd;
					toString = next[i];
				}

				if (toString != null)
					dest[i] = toString;
				else
					dest[i] = fromString;
			}

			return dest;
		}

		/// <summary>
		/// Passes the target list, both source lists, a factory for new rect frames and the static
		/// rect blend to InterpolationUtil.InterpolateValues, which pairs the entries.
		/// </summary>
		protected void InterpolateRectFrames(double p, List<LinearGraphRectFrame> interpolatedFrames, List<LinearGraphRectFrame> previousFrames, List<LinearGraphRectFrame> nextFrames)
		{
			InterpolationUtil.InterpolateValues<LinearGraphRectFrame>(interpolatedFrames, p,
				previousFrames, nextFrames,

				// Create Frame
				delegate
				{
					return new LinearGraphRectFrame();
				},

				// Interpolate Single Value
				LinearGraphRectFrame.Interpolate
			);
		}

		/// <summary>
		/// Supplies q = 1 - p, so the weighted rect blend runs straight from previousFrame at p = 0
		/// to nextFrame at p = 1.
		/// </summary>
		protected LinearGraphRectFrame InterpolateRectFrame(double p, LinearGraphRectFrame previousFrame, LinearGraphRectFrame nextFrame)
		{
			double q = 1.0d - p;
			return LinearGraphRectFrame.Interpolate(p, q, previousFrame, nextFrame);
		}

		/// <summary>
		/// Same pairing as InterpolateRectFrames, but it creates needle frames and blends them with
		/// LinearGraphNeedleFrame.Interpolate.
		/// </summary>
		protected void InterpolateNeedleFrames(double p, List<LinearGraphNeedleFrame> interpolatedFrames, List<LinearGraphNeedleFrame> previousFrames, List<LinearGraphNeedleFrame> nextFrames)
		{
			InterpolationUtil.InterpolateValues<LinearGraphNeedleFrame>(interpolatedFrames, p,
				previousFrames, nextFrames,

				// Create Frame
				delegate
				{
					return new LinearGraphNeedleFrame();
				},

				// Interpolate Single Value
				LinearGraphNeedleFrame.Interpolate
			);
		}
	}
}
