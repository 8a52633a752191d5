// Plain stand-in for the data chart engine (Infragistics.Controls.Charts): the data chart
// control, the data adapter that turns items into data series, and the annotation layers the
// domain chart configures. They keep what is set on them; nothing is laid out or drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Infragistics.Portable;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Charts
{
	internal enum DataSeriesMarker
	{
		Automatic, None, Hidden, Circle, Triangle, Pyramid, Square, Diamond, Pentagon, Hexagon, Tetragram, Pentagram, Hexagram
	}

	internal partial class MarkerTypeCollection : ObservableCollection<MarkerType>
	{
	}

	/// <summary>
	/// A rule by which the data adapter picks a series type for data.
	/// </summary>
	internal interface IDataSeriesAdapterRule
	{
	}

	/// <summary>
	/// One series of values the adapter found in the items.
	/// </summary>
	internal partial class DataSeries
	{
		public string Title { get; set; }
		public int Index { get; set; }
		public DataSeriesType SuggestedSeries { get; set; }
		public DataSeriesMarker SuggestedMarker { get; set; }
		public object Data { get; set; }
	}

	/// <summary>
	/// Turns the items source into data series (one per numeric property).
	/// </summary>
	internal partial class DataSeriesAdapter
	{
		public DataSeriesAdapter()
		{
			this.DataSeries = new ObservableCollection<DataSeries>();
			this.Rules = new List<IDataSeriesAdapterRule>();
		}

		public object ItemsSource { get; set; }
		public ObservableCollection<DataSeries> DataSeries { get; private set; }
		public List<IDataSeriesAdapterRule> Rules { get; private set; }
		public IList<string> IncludedProperties { get; set; }
		public IList<string> ExcludedProperties { get; set; }
		public IList<DataSeriesType> SupportedSeriesTypes { get; set; }
	}

	internal interface IAnnotationLayerProxy
	{
		bool MatchesType(Series series);
		void SetTargetSeries(Series series, Series target);
		void SetCollisionChannel(Series series, string channel);
		void SetUseInterpolation(Series series, bool value);
		void SetHorizontalLineVisibility(Series series, Visibility value);
		void SetVerticalLineVisibility(Series series, Visibility value);
		void SetIsAxisAnnotationEnabled(Series series, bool value);
		void SetXMemberPath(Series series, string path);
		void SetYMemberPath(Series series, string path);
	}

	/// <summary>
	/// Sets the annotation layers' settings (kept on the layer).
	/// </summary>
	internal partial class AnnotationLayerProxy : IAnnotationLayerProxy
	{
		public bool MatchesType(Series series) { return series is AnnotationLayer; }
		public void SetTargetSeries(Series series, Series target) { Layer(series).TargetSeries = target; }
		public void SetCollisionChannel(Series series, string channel) { Layer(series).CollisionChannel = channel; }
		public void SetUseInterpolation(Series series, bool value) { Layer(series).UseInterpolation = value; }
		public void SetHorizontalLineVisibility(Series series, Visibility value) { Layer(series).HorizontalLineVisibility = value; }
		public void SetVerticalLineVisibility(Series series, Visibility value) { Layer(series).VerticalLineVisibility = value; }
		public void SetIsAxisAnnotationEnabled(Series series, bool value) { Layer(series).IsAxisAnnotationEnabled = value; }
		public void SetXMemberPath(Series series, string path) { Layer(series).XMemberPath = path; }
		public void SetYMemberPath(Series series, string path) { Layer(series).YMemberPath = path; }

		private static AnnotationLayer Layer(Series series)
		{
			return series as AnnotationLayer ?? new AnnotationLayer();
		}
	}

	/// <summary>
	/// A layer drawn over the series (crosshairs, callouts, tooltips, final values).
	/// </summary>
	internal partial class AnnotationLayer : Series
	{
		public Series TargetSeries { get; set; }
		public string CollisionChannel { get; set; }
		public bool UseInterpolation { get; set; }
		public Visibility HorizontalLineVisibility { get; set; }
		public Visibility VerticalLineVisibility { get; set; }
		public bool IsAxisAnnotationEnabled { get; set; }
		public string XMemberPath { get; set; }
		public string YMemberPath { get; set; }
	}

	/// <summary>
	/// The data chart control: its series, axes, brushes, titles and margins.
	/// </summary>
	internal partial class SeriesViewer : Control, IWidgetInternalObject
	{
		public object ExternalObject { get; set; }
	}

	internal partial class XamDataChart : SeriesViewer
	{
	}

	internal partial class PieChartBaseView
	{
	}

	internal partial class StackedFragmentSeries : IWidgetInternalObject
	{
		public object ExternalObject { get; set; }
	}
}

namespace Infragistics.Portable.Charts.VisualData
{
	/// <summary>
	/// What a chart drew (exported for tests).
	/// </summary>
	public class ChartVisualData
	{
	}

	public class PieChartVisualData
	{
	}
}
