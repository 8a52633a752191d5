/*
 * Declares a stacked-series-created handler delegate, hidden from editor member lists, plus option
 * enums for series highlighting behavior and mode, hit testing, outlines, visible range and
 * transition-in speed.
 */
using System;

namespace Infragistics.Win.DataVisualization
{
    [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
    public delegate void StackedSeriesCreatedEventHandler( object sender, StackedSeriesCreatedEventArgs e );

	/// <summary>
	/// Auto comes first, so it has value 0 and is what an unset field of this type holds.
	/// </summary>
	public enum SeriesHighlightingBehavior
	{
		Auto,

		DirectlyOver,

		NearestItems,

		NearestItemsRetainMainShapes,

		NearestItemsAndSeries
	}

	public enum SeriesHighlightingMode
	{
		Auto,

		None,

		BrightenSpecific,

		Brighten,

		FadeOthersSpecific,

		FadeOthers
	}

	public enum SeriesHitTestMode
	{
		Auto,

		Computational,

		ColorEncoded
	}

	public enum SeriesOutlineMode
	{
		Auto,

		Visible,

		Collapsed
	}

	public enum SeriesVisibleRangeMode
	{
		Auto,

		ValuesOnly,

		IncludeReferenceValue
	}

    public enum TransitionInSpeedType
    {
        Auto,
        Normal,
        ValueScaled,
        IndexScaled,
        Random
    }

}
