// Plain stand-in for the data chart engine (Infragistics.Controls.Charts): the settings the
// domain chart hands to its data chart and series (stored and given back).
using System;
using Infragistics.Portable;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Graphics.Media;
using Brush = Infragistics.Portable.Graphics.Media.Brush;
using BrushCollection = Infragistics.BrushCollection;

namespace Infragistics.Controls.Charts
{
	internal partial class XamDataChart
	{
		/// <summary>
		/// Every setting is an automatic property, stored as given and returned unchanged. There
		/// are no range checks, no defaults beyond the type's zero and no change notification, so
		/// keeping values valid falls to the code that sets them. Brush collections are held by
		/// reference, so later changes to the same collection show here.
		/// </summary>
		public BrushCollection Brushes { get; set; }
		public BrushCollection Outlines { get; set; }
		public SeriesHighlightingMode HighlightingMode { get; set; }
		public SeriesHighlightingBehavior HighlightingBehavior { get; set; }
		public LegendHighlightingMode LegendHighlightingMode { get; set; }
		public double PlotAreaMarginLeft { get; set; }
		public double PlotAreaMarginTop { get; set; }
		public double PlotAreaMarginRight { get; set; }
		public double PlotAreaMarginBottom { get; set; }
		public ComputedPlotAreaMarginMode ComputedPlotAreaMarginMode { get; set; }
		public bool ShouldAutoExpandMarginForInitialLabels { get; set; }
		public double AutoExpandMarginExtraPadding { get; set; }
		public double AutoExpandMarginMaximumValue { get; set; }
		public bool IsHorizontalZoomEnabled { get; set; }
		public bool IsVerticalZoomEnabled { get; set; }
		public string Title { get; set; }
		public string Subtitle { get; set; }
		public HorizontalAlignment TitleHorizontalAlignment { get; set; }
		public HorizontalAlignment SubtitleHorizontalAlignment { get; set; }
		public BrushCollection MarkerBrushes { get; set; }
		public BrushCollection MarkerOutlines { get; set; }
		public bool AlignsGridLinesToPixels { get; set; }
		public bool AnimateSeriesWhenAxisRangeChanges { get; set; }
		public Infragistics.Portable.Graphics.Media.Brush TitleTextColor { get; set; }
		public double SubtitleLeftMargin { get; set; }
		public double SubtitleTopMargin { get; set; }
		public double SubtitleRightMargin { get; set; }
		public double SubtitleBottomMargin { get; set; }
		public Infragistics.Portable.Graphics.Media.Brush SubtitleTextColor { get; set; }
		public double LeftMargin { get; set; }
		public double TopMargin { get; set; }
		public double RightMargin { get; set; }
		public double BottomMargin { get; set; }
		public double TitleTopMargin { get; set; }
		public double TitleLeftMargin { get; set; }
		public double TitleRightMargin { get; set; }
		public double TitleBottomMargin { get; set; }
		public double PixelScalingRatio { get; set; }
	}

	internal partial class Series
	{
		/// <summary>
		/// Series settings are also only stored: Resolution, TransitionDuration and
		/// MarkerFillOpacity get no validation here.
		/// </summary>
		public bool IsHighlightingEnabled { get; set; }
		public SeriesOutlineMode OutlineMode { get; set; }
		public double MarkerFillOpacity { get; set; }
		public double Resolution { get; set; }
		public int TransitionDuration { get; set; }
		public EasingFunctionHandler TransitionEasingFunction { get; set; }
	}
}
