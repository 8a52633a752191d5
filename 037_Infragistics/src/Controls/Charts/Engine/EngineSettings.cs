// Plain stand-in for the data chart engine (Infragistics.Controls.Charts): the settings its
// series keep for their public wrappers (stored and given back).
using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Portable;
using Infragistics.Portable.Components.Data;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Win.DataVisualization;
using Brush = Infragistics.Portable.Graphics.Media.Brush;
using ScatterItemSearchMode = Infragistics.Controls.Charts.ScatterItemSearchMode;
using MarkerType = Infragistics.Controls.Charts.MarkerType;
using SeriesOutlineMode = Infragistics.Controls.Charts.SeriesOutlineMode;
using NumericYAxis = Infragistics.Controls.Charts.NumericYAxis;
using NumericXAxis = Infragistics.Controls.Charts.NumericXAxis;
using NumericAngleAxis = Infragistics.Controls.Charts.NumericAngleAxis;
using NumericRadiusAxis = Infragistics.Controls.Charts.NumericRadiusAxis;
using CategoryAxisBase = Infragistics.Controls.Charts.CategoryAxisBase;
using CategoryYAxis = Infragistics.Controls.Charts.CategoryYAxis;
using CategoryAngleAxis = Infragistics.Controls.Charts.CategoryAngleAxis;

namespace Infragistics.Controls.Charts
{
	internal partial class HorizontalRangeCategorySeries
	{
		/// <summary>
		/// Numeric values on Y and categories on X; the setters take any axis of these types.
		/// </summary>
		public NumericYAxis YAxis { get; set; }
		public CategoryAxisBase XAxis { get; set; }
	}

	internal partial class HorizontalStackedSeriesBase
	{
		public NumericYAxis YAxis { get; set; }
		public CategoryAxisBase XAxis { get; set; }
	}

	internal partial class PolarBase
	{
		/// <summary>
		/// Stored as given; CanUseAsAngleAxis and CanUseAsRadiusAxis are separate tests and are not
		/// applied here.
		/// </summary>
		public NumericAngleAxis AngleAxis { get; set; }
		public NumericRadiusAxis RadiusAxis { get; set; }
		public string AngleMemberPath { get; set; }
		public bool ClipSeriesToBounds { get; set; }
		public bool IsCustomPolarMarkerStyleAllowed { get; set; }
		public bool IsCustomPolarStyleAllowed { get; set; }
		public ScatterItemSearchMode ItemSearchMode { get; set; }
		public int ItemSearchThreshold { get; set; }
		public int MaximumMarkers { get; set; }
		/// <summary>
		/// Kept apart from ItemSearchMode: setting one never changes the other.
		/// </summary>
		public ScatterItemSearchMode ActualItemSearchMode { get; set; }
		public string RadiusMemberPath { get; set; }
		public Brush TrendLineBrush { get; set; }
		/// <summary>
		/// TrendLinePeriod, TrendLineThickness and TrendLineZIndex read 0 until a wrapper sets
		/// them.
		/// </summary>
		public int TrendLinePeriod { get; set; }
		public double TrendLineThickness { get; set; }
		public Brush ActualTrendLineBrush { get; set; }
		public Infragistics.Win.DataVisualization.TrendLineType TrendLineType { get; set; }
		public int TrendLineZIndex { get; set; }
		public bool UseCartesianInterpolation { get; set; }
	}

	internal partial class RadialBase
	{
		/// <summary>
		/// Radial series pair a numeric radius axis for values with a category angle axis, unlike
		/// polar series, which take a numeric angle axis.
		/// </summary>
		public bool ClipSeriesToBounds { get; set; }
		public NumericRadiusAxis ValueAxis { get; set; }
		public CategoryAngleAxis AngleAxis { get; set; }
	}

	internal partial class ScatterBase
	{
		/// <summary>
		/// The same trend line settings as PolarBase, stored separately for scatter series.
		/// </summary>
		public Brush TrendLineBrush { get; set; }
		public int TrendLinePeriod { get; set; }
		public double TrendLineThickness { get; set; }
		public Infragistics.Win.DataVisualization.TrendLineType TrendLineType { get; set; }
		public int TrendLineZIndex { get; set; }
		public NumericXAxis XAxis { get; set; }
		public string XMemberPath { get; set; }
		public Brush ActualTrendLineBrush { get; set; }
		public NumericYAxis YAxis { get; set; }
		public string YMemberPath { get; set; }
		public int MaximumMarkers { get; set; }
	}

	internal partial class StackedFragmentSeries
	{
		/// <summary>
		/// Each Actual value here is stored on its own and never falls back to its plain
		/// counterpart, so ActualBrush stays null after Brush is set until it is set too.
		/// </summary>
		public string ValueMemberPath { get; set; }
		public Infragistics.Portable.Components.UI.Visibility Visibility { get; set; }
		public double ActualAreaFillOpacity { get; set; }
		public Brush ActualBrush { get; set; }
		public Infragistics.Portable.Graphics.Media.DoubleCollection ActualDashArray { get; set; }
		public Infragistics.Portable.Graphics.Media.PenLineCap ActualDashCap { get; set; }
		public Infragistics.Portable.Graphics.Media.PenLineCap ActualEndCap { get; set; }
		public double ActualHighlightingFadeOpacity { get; set; }
		public bool ActualIsDropShadowEnabled { get; set; }
		public Infragistics.Portable.Components.UI.Visibility ActualLegendItemVisibility { get; set; }
		public Brush ActualMarkerBrush { get; set; }
		public double ActualMarkerFillOpacity { get; set; }
		public Brush ActualMarkerOutline { get; set; }
		public double ActualMarkerThickness { get; set; }
		public MarkerType ActualMarkerType { get; set; }
		/// <summary>
		/// Opacity values start at 0, not 1, until a wrapper sets them.
		/// </summary>
		public double ActualOpacity { get; set; }
		public Brush ActualOutline { get; set; }
		public SeriesOutlineMode ActualOutlineMode { get; set; }
		public double ActualRadiusX { get; set; }
		public double ActualRadiusY { get; set; }
		public double ActualShadowBlur { get; set; }
		public Infragistics.Portable.Graphics.Color ActualShadowColor { get; set; }
		public double ActualShadowOffsetX { get; set; }
		public double ActualShadowOffsetY { get; set; }
		public bool ActualShowDefaultTooltip { get; set; }
		public Infragistics.Portable.Graphics.Media.PenLineCap ActualStartCap { get; set; }
		public double ActualThickness { get; set; }
		public bool ActualUseSingleShadow { get; set; }
		public Infragistics.Portable.Components.UI.Visibility ActualVisibility { get; set; }
		public double AreaFillOpacity { get; set; }
		public Brush Brush { get; set; }
		public Infragistics.Portable.Graphics.Media.PenLineCap DashCap { get; set; }
		public Infragistics.Portable.Graphics.Media.PenLineCap EndCap { get; set; }
		public Infragistics.Portable.Graphics.Media.DoubleCollection DashArray { get; set; }
		public double HighlightingFadeOpacity { get; set; }
		public Infragistics.Portable.Components.UI.Visibility LegendItemVisibility { get; set; }
		public Brush MarkerBrush { get; set; }
		public double MarkerFillOpacity { get; set; }
		public Brush MarkerOutline { get; set; }
		public DataTemplate MarkerTemplate { get; set; }
		public double MarkerThickness { get; set; }
		public MarkerType MarkerType { get; set; }
		public string Name { get; set; }
		public double Opacity { get; set; }
		public Brush Outline { get; set; }
		public SeriesOutlineMode OutlineMode { get; set; }
		public object ToolTip { get; set; }
		/// <summary>
		/// Stored like the rest; nothing here works it out from the parent's brush.
		/// </summary>
		public Brush ParentOrLocalBrush { get; set; }
		public double RadiusX { get; set; }
		public double RadiusY { get; set; }
		public bool ShowDefaultTooltip { get; set; }
		public Infragistics.Portable.Graphics.Media.PenLineCap StartCap { get; set; }
		public double Thickness { get; set; }
		public object Title { get; set; }
	}

	internal partial class StackedSeriesBase
	{
		/// <summary>
		/// PrepareData does not read IsPercentBased; its totals are NaN either way.
		/// </summary>
		public bool IsPercentBased { get; set; }
		public bool AutoGenerateSeries { get; set; }
		public bool ReverseLegendOrder { get; set; }
	}

	internal partial class Legend
	{
	}

	internal partial class VerticalAnchoredCategorySeries
	{
		/// <summary>
		/// Y takes categories and X takes numeric values, as CanUseAsXAxis and CanUseAsYAxis
		/// require.
		/// </summary>
		public CategoryYAxis YAxis { get; set; }
		public NumericXAxis XAxis { get; set; }
	}

	internal partial class HorizontalAnchoredCategorySeries
	{
		/// <summary>
		/// Numeric values on Y and categories on X, the reverse of VerticalAnchoredCategorySeries.
		/// </summary>
		public NumericYAxis YAxis { get; set; }
		public CategoryAxisBase XAxis { get; set; }
	}

}
