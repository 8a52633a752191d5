namespace Infragistics.Win.DataVisualization
{
	// The chart's public enumerations that the domain chart and the series read and write; each
	// has the members (and values) of its engine twin in Infragistics.Controls.Charts.

	public enum UnknownValuePlotting { LinearInterpolate, DontPlot, Auto = LinearInterpolate }

	public enum TrendLineType
	{
		None, LinearFit, QuadraticFit, CubicFit, QuarticFit, QuinticFit, LogarithmicFit, ExponentialFit, PowerLawFit,
		SimpleAverage, ExponentialAverage, ModifiedAverage, CumulativeAverage, WeightedAverage
	}

	public enum MarkerOutlineMode { Auto, MatchMarkerBrush, UseOuterSeriesBrush, Solid, UseSeriesOutline }

	public enum MarkerFillMode { Auto, MatchMarkerOutline, Normal, Solid, UseSeriesFillResolvers }

	public enum LegendHighlightingMode { Auto, None, MatchSeries, Automatic = Auto }

	public enum CrosshairsDisplayMode { Default, None, Horizontal, Vertical, Both }

	public enum ComputedPlotAreaMarginMode { Auto, None, Series }

	public enum MarkerType
	{
		Unset, None, Automatic, Circle, Triangle, Pyramid, Square, Diamond, Pentagon, Hexagon, Tetragram, Pentagram, Hexagram, Hidden
	}

	public enum ScatterItemSearchMode { Auto, None, NearestPoint, NearestPointOnLine, Unknown }

}
