// Plain stand-in for the data chart engine (Infragistics.Controls.Charts): the funnel, pie and
// legend models behind the part's views, holding what the views read and write.
using System;
using System.Collections.Generic;
using Infragistics.Portable;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Graphics.Media;

namespace Infragistics.Controls
{
	/// <summary>
	/// Whether a chart's layers share one drawing surface.
	/// </summary>
	internal enum ViewerSurfaceUsage { Normal, Minimal }
}

namespace Infragistics.Controls.Charts
{
	/// <summary>
	/// A column of values (e.g. the slices' labels).
	/// </summary>
	internal partial class ObjectColumn
	{
		public ObjectColumn()
		{
			this.Values = new List<object>();
		}

		public IList<object> Values { get; set; }
	}

	internal interface IFastItemColumn<T>
	{
		IList<T> Values { get; }
	}

	internal interface IOuterLabelWidthDecider
	{
		double DecideWidth(ObjectColumn labelinfos);
	}

	internal interface IFunnelLabelSizeDecider
	{
		Size DecideLabelSize(SliceInfo sliceInfo, bool inner);
	}

	/// <summary>
	/// How a funnel slice is drawn: its outline points, offset, look and labels.
	/// </summary>
	internal partial class SliceAppearance
	{
		public SliceAppearance()
		{
			this.Points = new PointCollection();
			this.Opacity = 1;
		}

		public PointCollection Points { get; set; }
		public Point Offset { get; set; }
		public double Opacity { get; set; }
		public Brush Fill { get; set; }
		public Brush Outline { get; set; }
		public double OutlineThickness { get; set; }
		public Style Style { get; set; }
		public Rect OuterLabelBounds { get; set; }
		public bool HasInnerLabel { get; set; }
		public object InnerLabel { get; set; }
		public Point InnerLabelPosition { get; set; }
		public Rect InnerLabelBounds { get; set; }
		public Visibility Visibility { get; set; }
	}

	internal partial class SliceInfo
	{
		public SliceInfo()
		{
			this.Slice = new SliceAppearance();
		}

		public SliceAppearance Slice { get; set; }
	}

	/// <summary>
	/// The funnel chart model its view reads: its public wrapper and pixel scaling.
	/// </summary>
	internal partial class XamFunnelChart
	{
		public XamFunnelChart()
		{
			this.ActualPixelScalingRatio = 1;
		}

		public object ExternalObject { get; set; }
		public double ActualPixelScalingRatio { get; set; }
	}

	/// <summary>
	/// The brushes, outlines and fonts of a pie chart's slices and labels.
	/// </summary>
	internal partial class PieChartStyleInfo
	{
		public BrushCollection Brushes { get; set; }
		public BrushCollection Outlines { get; set; }
		public Brush InnerFontBrush { get; set; }
		public Brush OuterFontBrush { get; set; }
		public FontInfo Font { get; set; }
		public double SelectedOutlineThickness { get; set; }
		public Brush SelectedOutlineBrush { get; set; }
		public double SelectedOpacity { get; set; }
	}

	internal enum StandardLegendBadges
	{
		Hidden, Circle, Line, Rect, Point, Financial, FinancialIndicator, Markerless, MarkerlessLine, PositiveNegative, ScatterPolygon
	}

	internal enum StandardLegendItems
	{
		Default, Discrete
	}
}
