/*
 * Describes a needle as scalar settings plus ten MorphSegment pieces, blends two needles into a
 * new one by a fraction p, and traces the pieces into path geometry. GetPathGeometry threads the
 * pen location through the pieces in a fixed order. Eight outline pieces form one closed figure.
 * The two cutout pieces form a second closed figure, added only when either has points.
 * MorphSegment does the per-piece blending and drawing.
 */
using System;
using System.ComponentModel;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable;

namespace Infragistics.Controls.Gauges
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class LinearGraphNeedleFrame
	{
		/// <summary>
		/// Every piece starts as an empty MorphSegment, so Interpolate and GetPathGeometry can call
		/// into each one directly.
		/// </summary>
		public LinearGraphNeedleFrame()
		{
			this.InnerBase = new MorphSegment();
			this.InnerPoint = new MorphSegment();
			this.Feature = new MorphSegment();
			this.OuterPoint = new MorphSegment();
			this.OuterBase = new MorphSegment();
			this.OuterPointUnderside = new MorphSegment();
			this.FeatureUnderside = new MorphSegment();
			this.InnerPointUnderside = new MorphSegment();
			this.Cutout = new MorphSegment();
			this.CutoutUnderside = new MorphSegment();
		}

		public double NeedleStartExtent { get; set; }
		public double NeedleEndExtent { get; set; }
		public double NeedleWidth { get; set; }
		public double NeedleValue { get; set; }
		public double NeedleAngle { get; set; }
		public Brush NeedleBrush { get; set; }
		public Brush NeedleOutline { get; set; }
		public double NeedleStrokeThickness { get; set; }

		public MorphSegment InnerBase { get; set; }
		public MorphSegment InnerPoint { get; set; }
		public MorphSegment Feature { get; set; }
		public MorphSegment OuterPoint { get; set; }
		public MorphSegment OuterBase { get; set; }
		public MorphSegment OuterPointUnderside { get; set; }
		public MorphSegment FeatureUnderside { get; set; }
		public MorphSegment InnerPointUnderside { get; set; }
		public MorphSegment Cutout { get; set; }
		public MorphSegment CutoutUnderside { get; set; }

		/// <summary>
		/// Builds a fresh needle. Each number is min + (max - min) * p, so NeedleWidth 2 and 6 at p
		/// = 0.25 gives 3. Brushes are blended in RGB, and each piece is blended into the new
		/// needle's matching piece.
		/// </summary>
		public static LinearGraphNeedleFrame Interpolate(double p, double q, LinearGraphNeedleFrame min, LinearGraphNeedleFrame max)
		{
			LinearGraphNeedleFrame needle = new LinearGraphNeedleFrame()
			{
				NeedleStartExtent =
					min.NeedleStartExtent + (max.NeedleStartExtent - min.NeedleStartExtent) * p,

				NeedleEndExtent =
					min.NeedleEndExtent + (max.NeedleEndExtent - min.NeedleEndExtent) * p,

				NeedleWidth = min.NeedleWidth + (max.NeedleWidth - min.NeedleWidth) * p,
				NeedleAngle = min.NeedleAngle + (max.NeedleAngle - min.NeedleAngle) * p,
				NeedleValue = min.NeedleValue + (max.NeedleValue - min.NeedleValue) * p,

				NeedleBrush = BrushUtil.GetInterpolation(min.NeedleBrush, p, max.NeedleBrush, InterpolationMode.RGB),

				NeedleOutline =
					BrushUtil.GetInterpolation(min.NeedleOutline, p, max.NeedleOutline, InterpolationMode.RGB),

				NeedleStrokeThickness =
					min.NeedleStrokeThickness +
					(max.NeedleStrokeThickness - min.NeedleStrokeThickness) * p
			};

			// This runs after the initializer because the constructor has already created the
			// pieces and InterpolateSegment writes into those existing objects.
			needle.InnerBase.InterpolateSegment(p, min.InnerBase, max.InnerBase);
			needle.InnerPoint.InterpolateSegment(p, min.InnerPoint, max.InnerPoint);
			needle.Feature.InterpolateSegment(p, min.Feature, max.Feature);
			needle.OuterPoint.InterpolateSegment(p, min.OuterPoint, max.OuterPoint);
			needle.OuterBase.InterpolateSegment(p, min.OuterBase, max.OuterBase);
			needle.OuterPointUnderside.InterpolateSegment(p, min.OuterPointUnderside, max.OuterPointUnderside);
			needle.FeatureUnderside.InterpolateSegment(p, min.FeatureUnderside, max.FeatureUnderside);
			needle.InnerPointUnderside.InterpolateSegment(p, min.InnerPointUnderside, max.InnerPointUnderside);
			needle.Cutout.InterpolateSegment(p, min.Cutout, max.Cutout);
			needle.CutoutUnderside.InterpolateSegment(p, min.CutoutUnderside, max.CutoutUnderside);

			return needle;
		}

		/// <summary>
		/// width, centerX and centerY are passed unchanged to every piece's RenderSegment, so all
		/// pieces share one placement.
		/// </summary>
		internal PathGeometry GetPathGeometry(double width, double centerX, double centerY)
		{
			PathGeometry geometry = new PathGeometry();

			PathFigure figure = new PathFigure();
			// The location starts as NaN on both axes, before any piece is rendered. Each
			// RenderSegment result feeds the next call, so the order below is the drawing order
			// around the outline.
			Point location = new Point(Double.NaN, Double.NaN);
			// The order runs from OuterBase through InnerBase, then back through the underside
			// pieces in reverse, so the closed figure traces a single loop.
			location = this.OuterBase.RenderSegment(location, figure, width, centerX, centerY);
			location = this.OuterPoint.RenderSegment(location, figure, width, centerX, centerY);
			location = this.Feature.RenderSegment(location, figure, width, centerX, centerY);
			location = this.InnerPoint.RenderSegment(location, figure, width, centerX, centerY);
			location = this.InnerBase.RenderSegment(location, figure, width, centerX, centerY);
			location = this.InnerPointUnderside.RenderSegment(location, figure, width, centerX, centerY);
			location = this.FeatureUnderside.RenderSegment(location, figure, width, centerX, centerY);
			location = this.OuterPointUnderside.RenderSegment(location, figure, width, centerX, centerY);

			figure.IsClosed = true;
			geometry.Figures.Add(figure);

			// The cutout goes into its own figure. Its location continues from the outline's last
			// returned point.
			PathFigure figure2 = new PathFigure();
			if (this.Cutout.SegmentPoints.Count > 0 || this.CutoutUnderside.SegmentPoints.Count > 0)
			{
				location = this.Cutout.RenderSegment(location, figure2, width, centerX, centerY);
				location = this.CutoutUnderside.RenderSegment(location, figure2, width, centerX, centerY);

				figure2.IsClosed = true;
				geometry.Figures.Add(figure2);
			}

			return geometry;
		}
	}
}
