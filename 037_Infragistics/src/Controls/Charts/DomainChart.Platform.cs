/*
 * Turns a change to any DomainChart property into updates on the hosted XamDataChart, its series
 * or the data adapter; every property setter routes through OnPropertyUpdated here.
 * OnPropertyUpdated first raises PropertyChanged. It then switches on the property name and pushes
 * the value to the chart through OnDataChart, to each series through ForEachSeries, or to
 * DataAdapter. Last it calls PropertyUpdatedOverride and then PropertyUpdatedOverridePlatform.
 * Source and brush values cascade: ItemsSource resolves ActualItemsSource, which feeds DataAdapter
 * and may re-resolve ActualBrushes and ActualOutlines. Each of those setters re-enters
 * OnPropertyUpdated.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Infragistics.Portable.Charts;
using System.ComponentModel;

using Infragistics.Portable;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Graphics.Media;

namespace Infragistics.Controls.Charts
{
	abstract partial class DomainChart
	{
		/// <summary>
		/// Empty on this platform; InitializeChart calls it as its final step, after
		/// InitializeChartOverride.
		/// </summary>
		private void InitializeChartOverridePlatform(XamDataChart dataChart)
		{
		}

		/// <summary>
		/// Empty on this platform; InitializeAxes calls it right after InitializeAxesOverride.
		/// </summary>
		private void InitializeAxesOverridePlatform()
		{
		}

		/// <summary>
		/// Called when the chart's series are initialized.
		/// </summary>
		/// <param name="series">The series.</param>
		/// <param name="index">The index.</param>
		protected virtual void InitializeSeriesOverridePlatform(Series series, int index)
		{

		}

		/// <summary>
		/// Called when any of the Chart's properties have been changed, for platform specific handling.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		protected virtual void PropertyUpdatedOverridePlatform(string propertyName, object oldValue, object newValue)
		{
			// Font styles are turned into strings with FontUtil.GetFontString before they reach
			// XamDataChart. When DataChart is null the change is dropped here.
			switch (propertyName)
			{
				case DomainChart.SubtitleTextStylePropertyName:
					if (this.DataChart != null)
						this.DataChart.SubtitleTextStyle = FontUtil.GetFontString(this.SubtitleTextStyle);
					break;

				case DomainChart.TitleTextStylePropertyName:
					if (this.DataChart != null)
						this.DataChart.TitleTextStyle = FontUtil.GetFontString(this.TitleTextStyle);
					break;
			}
		}

		/// <summary>
		/// Called to get the actual item source used to build the series.
		/// </summary>
		/// <returns></returns>
		protected virtual IEnumerable ResolveItemsSource()
		{
            // A real ItemsSource always wins. Mock data is used only when there is no source and
            // ShouldDisplayMockData is true, and even then the result is null unless a subclass's
            // ResolveMockData returns something.
            if (ItemsSource != null)
                return ItemsSource;
			else if (ShouldDisplayMockData)
		        return ResolveMockData();
		    else
				return null;
		}


	    /// <summary>
		/// Gets whether this DomainChart is displaying mock data, either because it has no ItemsSource or because its ItemsSource was empty.
		/// </summary>
		protected virtual bool IsDisplayingMockData
		{
			get
			{
			    // Calls ResolveMockData on every read. An empty but non-null ItemsSource gives
			    // false, since only null is checked.
			    if (this.ItemsSource == null && this.ShouldDisplayMockData && this.ResolveMockData() != null)
					return true;
				
				return false;
			}
		}

		/// <summary>
		/// Called to determine which mock data to display when no data source exists in the chart.
		/// </summary>
		/// <returns></returns>
		protected virtual IEnumerable ResolveMockData()
		{
			// Returns null in the base class, so mock data appears only when a subclass overrides
			// this.
			return null;
		}

		/// <summary>
		/// Called when any of the Chart's properties have been changed.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		protected virtual void OnPropertyUpdated(string propertyName, object oldValue, object newValue)
		{
            // Listeners are notified before the switch below runs, so at that point the chart may
            // not yet show the new value.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            switch (propertyName)
			{
				// CHART PROPERTIES
				#region Chart property changes

				case DomainChart.DataChartPropertyName:
					// The old chart is released first, so ResetChart clears its series and axes
					// before the new chart is initialized and repopulated.
					this.ReleaseChart(oldValue as XamDataChart);
					this.InitializeChart(newValue as XamDataChart);
					break;

				// Both mock flags change which source is used and whether brushes are grayscale,
				// so all three derived values are recomputed. Each setter re-enters
				// OnPropertyUpdated only when the reference actually changes.
				case DomainChart.ShouldUseSkeletonStyleForMockDataPropertyName:
				case DomainChart.ShouldDisplayMockDataPropertyName:
					this.ActualItemsSource = this.ResolveItemsSource();
					this.ActualBrushes = this.ResolveBrushCollection(Brushes);
					this.ActualOutlines = this.ResolveBrushCollection(Outlines);
					break;

				#region ActualBrushes

				case DomainChart.ActualBrushesPropertyName:
					// The base three-argument OnDataChart ignores subCharts and propertyName; it
					// just runs the action when DataChart is non-null.
					this.OnDataChart((chart) =>
					{
						chart.Brushes = this.ActualBrushes;
					}, true, propertyName);
					break;

				#endregion

				#region ActualOutlines

				case DomainChart.ActualOutlinesPropertyName:
					this.OnDataChart((chart) =>
					{
						chart.Outlines = this.ActualOutlines;
					}, true, propertyName);
					break;

				#endregion

				#region ActualItemsSource

				case DomainChart.ActualItemsSourcePropertyName:
					// Brushes must be re-resolved here because the grayscale choice depends on
					// ItemsSource being null. For example, with both mock flags on and no source,
					// ResolveBrushCollection returns grayscale copies. Once ItemsSource is set, it
					// returns Brushes unchanged, so colour comes back.
					if (this.ShouldDisplayMockData)
					{
						this.ActualBrushes = this.ResolveBrushCollection(Brushes);
						this.ActualOutlines = this.ResolveBrushCollection(Outlines);
					}
					// Any DataSeries collection change the adapter raises reaches
					// OnDataSeriesChanged, which queues a repopulation.
					this.DataAdapter.ItemsSource = this.ActualItemsSource;
					break;

				#endregion

				#region ItemsSource

				case DomainChart.ItemsSourcePropertyName:
					// ItemsSource never goes to the adapter directly; it goes through
					// ActualItemsSource so the mock-data fallback applies.
					this.ActualItemsSource = this.ResolveItemsSource();
					break;

				#endregion

				#region IncludedProperties

				case DomainChart.IncludedPropertiesPropertyName:
					// The constructor copies these arrays only when they are non-null; later
					// changes are pushed here as they are, null included.
					this.DataAdapter.IncludedProperties = this.IncludedProperties;
					break;

				#endregion

				#region ExcludedProperties

				case DomainChart.ExcludedPropertiesPropertyName:
					this.DataAdapter.ExcludedProperties = this.ExcludedProperties;
					break;

				#endregion

				#region Brushes

				case DomainChart.BrushesPropertyName:
					// Brushes reach the chart in two steps: the ActualBrushes case above forwards
					// the resolved collection.
					this.ActualBrushes = this.ResolveBrushCollection(Brushes);
					break;

				#endregion

				#region Outlines

				case DomainChart.OutlinesPropertyName:
					this.ActualOutlines = this.ResolveBrushCollection(Outlines);
					break;

				#endregion

				#region Legend

				// This and the similar cases below copy one value onto DataChart. With no chart
				// nothing happens, and InitializeChart copies the current values once a chart is
				// assigned.
				case DomainChart.LegendPropertyName:
					this.OnDataChart((chart) =>
					{
						chart.Legend = this.Legend;
					});
					break;

				#endregion

				#region HighlightingMode

				case DomainChart.HighlightingModePropertyName:
					this.OnDataChart((chart) =>
					{
						chart.HighlightingMode = this.HighlightingMode;
					});
					break;

				#endregion

				#region HighlightingBehavior

				case DomainChart.HighlightingBehaviorPropertyName:
					this.OnDataChart((chart) =>
					{
						chart.HighlightingBehavior = this.HighlightingBehavior;
					});
					break;

				#endregion

				#region LegendHighlightingMode

				case DomainChart.LegendHighlightingModePropertyName:
					this.OnDataChart((chart) =>
					{
						chart.LegendHighlightingMode = this.LegendHighlightingMode;
					});
					break;

				#endregion

				#region PlotAreaMarginLeft

				// NaN is passed to the chart as is here, whereas InitializeChart skips NaN
				// margins.
				case DomainChart.PlotAreaMarginLeftPropertyName:
					this.OnDataChart((chart) =>
					{
						chart.PlotAreaMarginLeft = this.PlotAreaMarginLeft;
					});

					break;

				#endregion

				#region PlotAreaMarginTop
				case DomainChart.PlotAreaMarginTopPropertyName:
					this.OnDataChart((chart) =>
					{
						chart.PlotAreaMarginTop = this.PlotAreaMarginTop;
					});

					break;

				#endregion

				#region PlotAreaMarginRight

				case DomainChart.PlotAreaMarginRightPropertyName:
					this.OnDataChart((chart) =>
					{
						chart.PlotAreaMarginRight = this.PlotAreaMarginRight;
					});

					break;

				#endregion

				#region PlotAreaMarginBottom

				case DomainChart.PlotAreaMarginBottomPropertyName:
					this.OnDataChart((chart) =>
					{
						chart.PlotAreaMarginBottom = this.PlotAreaMarginBottom;
					});

					break;

				#endregion

				#region ComputedPlotAreaMarginMode

				case DomainChart.ComputedPlotAreaMarginModePropertyName:
					this.OnDataChart((chart) =>
					{
						chart.ComputedPlotAreaMarginMode = this.ComputedPlotAreaMarginMode;
					});

					break;

				#endregion

				#region ShouldAutoExpandMarginForInitialLabels

				case DomainChart.ShouldAutoExpandMarginForInitialLabelsPropertyName:
					this.OnDataChart((chart) =>
					{
						chart.ShouldAutoExpandMarginForInitialLabels = this.ShouldAutoExpandMarginForInitialLabels;
					});
					break;

				#endregion

				#region AutoExpandMarginExtraPadding

				case DomainChart.AutoExpandMarginExtraPaddingPropertyName:
					this.OnDataChart((chart) =>
					{
						chart.AutoExpandMarginExtraPadding = this.AutoExpandMarginExtraPadding;
					});
					break;

				#endregion

				#region AutoExpandMarginMaximumValue

				case DomainChart.AutoExpandMarginMaximumValuePropertyName:
					this.OnDataChart((chart) =>
					{
						chart.AutoExpandMarginMaximumValue = this.AutoExpandMarginMaximumValue;
					});
					break;

				#endregion

				#region IsHorizontalZoomEnabled

				// Copied as is here, while InitializeChart also ANDs the value with
				// IsVerticalZoomAllowed.
				case DomainChart.IsHorizontalZoomEnabledPropertyName:
					this.OnDataChart((chart) =>
					{
						chart.IsHorizontalZoomEnabled = this.IsHorizontalZoomEnabled;
					});
					break;

				#endregion

				#region IsVerticalZoomEnabled

				case DomainChart.IsVerticalZoomEnabledPropertyName:
					this.OnDataChart((chart) =>
					{
						chart.IsVerticalZoomEnabled = this.IsVerticalZoomEnabled;
					});
					break;

				#endregion

				#region WindowRect

				// WindowRect, Title and Subtitle pass false for subCharts. These are the values
				// InitializeChart applies only to the primary chart.
				case DomainChart.WindowRectPropertyName:
					this.OnDataChart((chart) =>
					{
						chart.WindowRect = this.WindowRect;
					},
					false);
					break;
				#endregion

				#region Title

				case DomainChart.TitlePropertyName:
					this.OnDataChart((chart) =>
					{
						chart.Title = this.Title;
					},
					false);
					break;
				#endregion

				#region Subtitle

				case DomainChart.SubtitlePropertyName:
					this.OnDataChart((chart) =>
					{
						chart.Subtitle = this.Subtitle;
					},
					false);
					break;
				#endregion

				#region TitleAlignment

				case DomainChart.TitleAlignmentPropertyName:
					this.OnDataChart((chart) =>
					{
						chart.TitleHorizontalAlignment = this.TitleAlignment;
					});
					break;
				#endregion

				#region SubtitleAlignment

				case DomainChart.SubtitleAlignmentPropertyName:
					this.OnDataChart((chart) =>
					{
						chart.SubtitleHorizontalAlignment = this.SubtitleAlignment;
					});
					break;
				#endregion

				#region UnknownValuePlotting

				case DomainChart.UnknownValuePlottingPropertyName:

					// Only series that implement IUnknownValuePlotting are touched; others are
					// skipped.
					this.ForEachSeries((series) =>
					{
						if (series is IUnknownValuePlotting)
							((IUnknownValuePlotting)series).UnknownValuePlotting = this.UnknownValuePlotting;
					});

					break;

				#endregion

				#region IsSeriesHighlightingEnabled

				case DomainChart.IsSeriesHighlightingEnabledPropertyName:

					this.ForEachSeries((series) =>
					{
						series.IsHighlightingEnabled = this.IsSeriesHighlightingEnabled;
					});

					break;

				#endregion

				#region Thickness

				case DomainChart.ThicknessPropertyName:
					this.ForEachSeries((series) =>
						{
							// NaN means unset. Setting Thickness back to NaN leaves the value last
							// applied on each series in place.
							if (!double.IsNaN(this.Thickness))
								series.Thickness = this.Thickness;
						});
					break;
				#endregion

				#region OutlineMode

				case DomainChart.OutlineModePropertyName:
					this.ForEachSeries((series) =>
				   {
					   series.OutlineMode = this.OutlineMode;
				   });
					break;

				#endregion

				#region MarkerFillOpacity
				case DomainChart.MarkerFillOpacityPropertyName:
					this.ForEachSeries((series) =>
						{
							// Copied even when NaN, matching InitializeSeries.
							series.MarkerFillOpacity = this.MarkerFillOpacity;
						});
					break;

				#endregion

				#region MarkerOutlineMode

				case DomainChart.MarkerOutlineModePropertyName:
					this.ForEachSeries((series) =>
						{
							// Applied through UpdateMarkerOutlineMode rather than a property
							// assignment, the same way as InitializeSeries.
							series.UpdateMarkerOutlineMode(this.MarkerOutlineMode);
						});
					break;
				#endregion

				#region MarkerFillMode

				case DomainChart.MarkerFillModePropertyName:
					this.ForEachSeries((series) =>
					{
						series.UpdateMarkerFillMode(this.MarkerFillMode);
					});
					break;
				#endregion

				#region Resolution

				case DomainChart.ResolutionPropertyName:
					// A NaN resolution is ignored, as in InitializeSeries, so series keep their
					// current resolution.
					if (double.IsNaN(this.Resolution))
						break;

					this.ForEachSeries((series) =>
					{
						series.Resolution = this.Resolution;
					});
					break;
				// note: anything specific on domain chart that doesn't
				// change visuals but needs to automatically call Flush
				// can be added here, if there is no harm in indiscriminately
				// calling repopulate on those property changes, then it 
				// can be bundled together with the TrendLine ones (below) 
				// to avoid unnecessary recreation that could otherwise occur.
				#endregion

				#region TrendLineBrushes

				case DomainChart.TrendLineBrushesPropertyName:
				// All four trend-line settings are reapplied together by ApplyTrendLines, which
				// only affects ITrendLineSeries. The brush is picked by index modulo the count:
				// with 3 trend-line brushes, series 4 gets brush 1.
				case DomainChart.TrendLineTypePropertyName:
				case DomainChart.TrendLineThicknessPropertyName:
				case DomainChart.TrendLinePeriodPropertyName:
					this.ForEachSeries((series, i) => { this.ApplyTrendLines(series, i); });
					break;
				#endregion

				#region MarkerMaxCount

				case DomainChart.MarkerMaxCountPropertyName:
					// ApplyMarkers is abstract, so how MarkerMaxCount is used is decided by each
					// subclass.
					this.ForEachSeries((series, i) => { this.ApplyMarkers(series, i); });
					break;
				#endregion

				#region MarkerTypes

				case DomainChart.MarkerTypesPropertyName:

					// The old collection is unhooked before the new one is hooked, so edits to a
					// replaced collection no longer reapply markers. Values that are not
					// ObservableCollection<MarkerType> get no handler.
					ObservableCollection<MarkerType> oldCollection = oldValue as ObservableCollection<MarkerType>;
					if (oldCollection != null)
					{
						oldCollection.CollectionChanged
							-= this.OnMarkerTypesCollectionChanged;
					}

					ObservableCollection<MarkerType> newCollection = newValue as ObservableCollection<MarkerType>;
					if (newCollection != null)
					{
						newCollection.CollectionChanged
							+= this.OnMarkerTypesCollectionChanged;
					}

					// Markers are reapplied for every series even if neither value was observable.
					this.ForEachSeries((series, i) => { this.ApplyMarkers(series, i); });
					break;
				#endregion

				#region MarkerBrushes

				// Marker brushes go to the chart as a whole, not to each series.
				case DomainChart.MarkerBrushesPropertyName:
					this.OnDataChart((chart) =>
					{
						chart.MarkerBrushes = this.MarkerBrushes;
					});
					break;

				#endregion

				#region MarkerOutlines

				case DomainChart.MarkerOutlinesPropertyName:
					this.OnDataChart((chart) =>
					{
						chart.MarkerOutlines = this.MarkerOutlines;
					});
					break;
				#endregion

				#region AlignsGridLinesToPixels

				case DomainChart.AlignsGridLinesToPixelsPropertyName:
					this.OnDataChart((chart) =>
					{
						chart.AlignsGridLinesToPixels = this.AlignsGridLinesToPixels;
					});
					break;
				#endregion

				#region AnimateSeriesWhenAxisRangeChanges

				case DomainChart.AnimateSeriesWhenAxisRangeChangesPropertyName:
					this.OnDataChart((chart) =>
					{
						chart.AnimateSeriesWhenAxisRangeChanges = this.AnimateSeriesWhenAxisRangeChanges;
					});
					break;
				#endregion

				#region Annotation Layers
				// Annotation layers are only built inside RepopulateSeriesFromDataAdapter, so any
				// of these changes needs a full rebuild. Sharing IsRepopulatingSeries with
				// OnDataSeriesChanged folds many changes in a row into one queued rebuild. Without
				// a ComponentContainer, QueueWork clears the flag and nothing is queued.
				case DomainChart.ToolTipTypePropertyName:
				case DomainChart.CrosshairsDisplayModePropertyName:
				case DomainChart.CrosshairsSnapToDataPropertyName:
				case DomainChart.CrosshairsAnnotationEnabledPropertyName:
				case DomainChart.FinalValueAnnotationsVisiblePropertyName:
				case DomainChart.CalloutsVisiblePropertyName:
				case DomainChart.CalloutsItemsSourcePropertyName:
				case DomainChart.CalloutsXMemberPathPropertyName:
				case DomainChart.CalloutsYMemberPathPropertyName:
				case DomainChart.CalloutsLabelMemberPathPropertyName:
				case DomainChart.CalloutsContentMemberPathPropertyName:
					QueueWork(DoRepopulateSeriesFromDataAdapter, ref IsRepopulatingSeries);

					break;

				#endregion

				#endregion
			}

			// Subclass handling runs after the base cases, generic override first and then the
			// platform one.
			this.PropertyUpdatedOverride(propertyName, oldValue, newValue);

			this.PropertyUpdatedOverridePlatform(propertyName, oldValue, newValue);
		}

		/// <summary>
		/// Handles in-place edits to MarkerTypes. Each series gets markers again with its own
		/// index, so the modulo choice in ResolveMarkerType picks up the edited list.
		/// </summary>
		private void OnMarkerTypesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			this.ForEachSeries((series, i) => { this.ApplyMarkers(series, i); });
		}
	}
}
