// Plain stand-in for the data chart engine (Infragistics.Controls.Charts): its enumerations,
// member for member those of the public wrappers in Infragistics.Win.DataVisualization (the
// wrappers convert by value). UnknownValuePlotting and TrendLineType are the public ones.
namespace Infragistics.Controls.Charts
{
	internal enum ToolTipType { Default, Item, Category, None }

	internal enum MarkerOutlineMode { Auto, MatchMarkerBrush, UseOuterSeriesBrush, Solid, UseSeriesOutline }

	internal enum MarkerFillMode { Auto, MatchMarkerOutline, Normal, Solid, UseSeriesFillResolvers }

	internal enum LegendHighlightingMode { Auto, None, MatchSeries, Automatic = Auto }

	internal enum CrosshairsDisplayMode { Default, None, Horizontal, Vertical, Both }

	internal enum ComputedPlotAreaMarginMode { Auto, None, Series }

	internal enum MarkerType
	{
		Unset, None, Automatic, Circle, Triangle, Pyramid, Square, Diamond, Pentagon, Hexagon, Tetragram, Pentagram, Hexagram, Hidden
	}

	internal enum ScatterItemSearchMode { Auto, None, NearestPoint, NearestPointOnLine, Unknown }

	internal enum CategoryMode { Mode0, Mode1, Mode2 }

	/// <summary>
	/// The kind of series a domain chart creates for its data.
	/// </summary>
	internal enum ChartType { Auto, Line, Area, Column, Point, StepLine, StepArea, Spline, SplineArea, Waterfall }

	internal enum DataSeriesType { Unknown, Line, Area, Column, Point, Spline, SplineArea, StepLine, StepArea, Waterfall }
}

namespace Infragistics.Controls.Charts
{
	internal enum SeriesHighlightingBehavior { Auto, DirectlyOver, NearestItems, NearestItemsRetainMainShapes, NearestItemsAndSeries }

	internal enum SeriesHighlightingMode { Auto, None, BrightenSpecific, Brighten, FadeOthersSpecific, FadeOthers }

	internal enum SeriesHitTestMode { Auto, Computational, ColorEncoded }

	internal enum SeriesOutlineMode { Auto, Visible, Collapsed }

	internal enum SeriesVisibleRangeMode { Auto, ValuesOnly, IncludeReferenceValue }

	internal enum TransitionInSpeedType { Auto, Normal, ValueScaled, IndexScaled, Random }
}
