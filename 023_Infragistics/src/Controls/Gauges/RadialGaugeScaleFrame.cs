using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Portable.Graphics.Media;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// The scale of a radial gauge at one moment: arc angles and extents, label texts, angles and
	/// offsets, tick angles, brushes and the ranges. Angles are radians, extents are relative to
	/// the radius.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class RadialGaugeScaleFrame
	{
		/// <summary>
		/// Starts every array empty and Ranges empty, so a new frame can be passed as `previous` to
		/// Interpolate. All of its elements then take next's values.
		/// </summary>
		public RadialGaugeScaleFrame()
		{
			this.LabelAngles = new double[0];
			this.Labels = new string[0];
			this.LabelWidths = new double[0];
			this.LabelHeights = new double[0];
			this.LabelXOffsets = new double[0];
			this.LabelYOffsets = new double[0];
			this.TickAngles = new double[0];
			this.MinorTickAngles = new double[0];
			this.Ranges = new List<RadialGaugeRangeFrame>();
		}

		public double[] LabelAngles { get; set; }
		public string[] Labels { get; set; }
		public double[] LabelWidths { get; set; }
		public double[] LabelHeights { get; set; }
		public double[] LabelXOffsets { get; set; }
		public double[] LabelYOffsets { get; set; }
		public double LabelExtent { get; set; }
		public double[] TickAngles { get; set; }
		public double[] MinorTickAngles { get; set; }
		public double ScaleStartExtent { get; set; }
		public double ScaleEndExtent { get; set; }
		public double TickStartExtent { get; set; }
		public double TickEndExtent { get; set; }
		public double MinorTickStartExtent { get; set; }
		public double MinorTickEndExtent { get; set; }
		public double ScaleStartAngle { get; set; }
		public double ScaleEndAngle { get; set; }
		public double ScaleOversweep { get; set; }
		public double TickStrokeThickness { get; set; }
		public double MinorTickStrokeThickness { get; set; }
		public Brush ScaleBrush { get; set; }
		public Brush TickBrush { get; set; }
		public Brush MinorTickBrush { get; set; }
		public Brush FontBrush { get; set; }
		public List<RadialGaugeRangeFrame> Ranges { get; set; }

		/// <summary>
		/// Blends previous (p 0) into next (p 1). Label texts and counts are those of next; an
		/// angle that previous lacks starts from next's own value.
		/// </summary>
		public void Interpolate(double p, RadialGaugeScaleFrame previous, RadialGaugeScaleFrame next)
		{
			// Label texts are not blended, only copied from next. The clone keeps later changes to
			// next's array out of this frame.
			this.Labels = (string[])next.Labels.Clone();
			this.LabelAngles = Blend(p, previous.LabelAngles, next.LabelAngles);
			this.LabelWidths = Blend(p, previous.LabelWidths, next.LabelWidths);
			this.LabelHeights = Blend(p, previous.LabelHeights, next.LabelHeights);
			this.LabelXOffsets = Blend(p, previous.LabelXOffsets, next.LabelXOffsets);
			this.LabelYOffsets = Blend(p, previous.LabelYOffsets, next.LabelYOffsets);
			this.TickAngles = Blend(p, previous.TickAngles, next.TickAngles);
			this.MinorTickAngles = Blend(p, previous.MinorTickAngles, next.MinorTickAngles);
			this.LabelExtent = Blend(p, previous.LabelExtent, next.LabelExtent);
			this.ScaleStartExtent = Blend(p, previous.ScaleStartExtent, next.ScaleStartExtent);
			this.ScaleEndExtent = Blend(p, previous.ScaleEndExtent, next.ScaleEndExtent);
			this.TickStartExtent = Blend(p, previous.TickStartExtent, next.TickStartExtent);
			this.TickEndExtent = Blend(p, previous.TickEndExtent, next.TickEndExtent);
			this.MinorTickStartExtent = Blend(p, previous.MinorTickStartExtent, next.MinorTickStartExtent);
			this.MinorTickEndExtent = Blend(p, previous.MinorTickEndExtent, next.MinorTickEndExtent);
			this.ScaleStartAngle = Blend(p, previous.ScaleStartAngle, next.ScaleStartAngle);
			this.ScaleEndAngle = Blend(p, previous.ScaleEndAngle, next.ScaleEndAngle);
			this.ScaleOversweep = Blend(p, previous.ScaleOversweep, next.ScaleOversweep);
			this.TickStrokeThickness = Blend(p, previous.TickStrokeThickness, next.TickStrokeThickness);
			this.MinorTickStrokeThickness = Blend(p, previous.MinorTickStrokeThickness, next.MinorTickStrokeThickness);
			// Colours blend in RGB. BrushUtil receives the same p as the numeric values.
			this.ScaleBrush = BrushUtil.GetInterpolation(previous.ScaleBrush, p, next.ScaleBrush, InterpolationMode.RGB);
			this.TickBrush = BrushUtil.GetInterpolation(previous.TickBrush, p, next.TickBrush, InterpolationMode.RGB);
			this.MinorTickBrush = BrushUtil.GetInterpolation(previous.MinorTickBrush, p, next.MinorTickBrush, InterpolationMode.RGB);
			this.FontBrush = BrushUtil.GetInterpolation(previous.FontBrush, p, next.FontBrush, InterpolationMode.RGB);
			// Rebuilt on every call, so the range count always follows next. A range with no
			// counterpart in previous is passed null as its previous.
			this.Ranges.Clear();
			for (int i = 0; i < next.Ranges.Count; i++)
			{
				this.Ranges.Add(RadialGaugeRangeFrame.Interpolate(p, i < previous.Ranges.Count ? previous.Ranges[i] : null, next.Ranges[i]));
			}
		}

		private static double Blend(double p, double previous, double next)
		{
			// NaN marks a value with no starting point, so it jumps straight to next. Otherwise it
			// is linear: previous 0, next 10, p 0.25 gives 2.5.
			if (double.IsNaN(previous))
			{
				return next;
			}
			return previous + (next - previous) * p;
		}

		private static double[] Blend(double p, double[] previous, double[] next)
		{
			// The length follows next. Elements past previous's end take next's value, and extra
			// elements in previous are dropped. Example: previous {0, 1}, next {2, 3, 4}, p 0.5
			// gives {1, 2, 4}.
			var result = new double[next.Length];
			for (int i = 0; i < next.Length; i++)
			{
				result[i] = i < previous.Length ? Blend(p, previous[i], next[i]) : next[i];
			}
			return result;
		}
	}
}
