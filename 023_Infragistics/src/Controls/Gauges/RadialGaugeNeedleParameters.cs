using System.ComponentModel;
using Infragistics.Portable.Graphics.Media;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// Needle and pivot settings of a radial gauge as the preparer reads them. Extents and widths
	/// are relative to the radius; NaN means unset, and RadialGaugeNeedlePreparer fills in a
	/// value from the other settings or a shape-dependent default.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class RadialGaugeNeedleParameters
	{
		public RadialGaugeNeedleParameters()
		{
			this.MinExtent = double.NaN;
			this.MaxExtent = double.NaN;
			this.MinWidth = double.NaN;
			this.MaxWidth = double.NaN;
			this.BaseFeatureExtent = double.NaN;
			this.BaseFeatureWidth = double.NaN;
			this.PointFeatureExtent = double.NaN;
			this.PointFeatureWidth = double.NaN;
			this.CapWidth = double.NaN;
			this.CapInnerWidth = double.NaN;
			this.NeedleShape = RadialGaugeNeedleShape.Trapezoid;
			this.CapShape = RadialGaugePivotShape.CircleOverlay;
		}

		public RadialGaugeNeedleShape NeedleShape { get; set; }
		public Brush NeedleBrush { get; set; }
		public Brush NeedleOutline { get; set; }
		public double NeedleStrokeThickness { get; set; }
		/// <summary>Start of the needle (NeedleStartExtent).</summary>
		public double MinExtent { get; set; }
		/// <summary>Tip of the needle (NeedleEndExtent).</summary>
		public double MaxExtent { get; set; }
		/// <summary>Width at the start (NeedleStartWidthRatio).</summary>
		public double MinWidth { get; set; }
		/// <summary>Width at the tip (NeedleEndWidthRatio).</summary>
		public double MaxWidth { get; set; }
		public double BaseFeatureExtent { get; set; }
		public double BaseFeatureWidth { get; set; }
		public double PointFeatureExtent { get; set; }
		public double PointFeatureWidth { get; set; }
		public RadialGaugePivotShape CapShape { get; set; }
		public Brush CapFill { get; set; }
		public Brush CapOutline { get; set; }
		public double CapStrokeThickness { get; set; }
		/// <summary>Pivot diameter (NeedlePivotWidthRatio).</summary>
		public double CapWidth { get; set; }
		/// <summary>Diameter of the pivot's hole (NeedlePivotInnerWidthRatio).</summary>
		public double CapInnerWidth { get; set; }
	}
}
