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
		bool IsCalloutLayer(Series series);
		void SetLabelMemberPath(Series series, string path);
		void SetContentMemberPath(Series series, string path);
		void SetCalloutStyleUpdatingEventEnabled(Series series, bool value);
		void AddCalloutStyleUpdating(Series series, CalloutStyleUpdatingEventHandler handler);
		void RemoveCalloutStyleUpdating(Series series, CalloutStyleUpdatingEventHandler handler);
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

		public bool IsCalloutLayer(Series series) { return series is CalloutLayer; }
		public void SetLabelMemberPath(Series series, string path) { Layer(series).LabelMemberPath = path; }
		public void SetContentMemberPath(Series series, string path) { Layer(series).ContentMemberPath = path; }
		public void SetCalloutStyleUpdatingEventEnabled(Series series, bool value) { Layer(series).CalloutStyleUpdatingEventEnabled = value; }
		public void AddCalloutStyleUpdating(Series series, CalloutStyleUpdatingEventHandler handler) { Layer(series).CalloutStyleUpdating += handler; }
		public void RemoveCalloutStyleUpdating(Series series, CalloutStyleUpdatingEventHandler handler) { Layer(series).CalloutStyleUpdating -= handler; }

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

	internal partial class XamDataChart : SeriesViewer
	{
	}

	/// <summary>
	/// A slice of a pie chart.
	/// </summary>
	internal class Slice
	{
		public Slice()
		{
			this.StrokeThickness = 1;
		}

		public int Index { get; set; }
		public bool IsOthersSlice { get; set; }
		public double StrokeThickness { get; set; }
		public Brush Background { get; set; }
		public Brush Outline { get; set; }
	}

	/// <summary>
	/// A legend badge of its own for one item: the container and the context drawing on it.
	/// </summary>
	internal class DiscreteLegendBadgeInformation
	{
		public DiscreteLegendBadgeInformation()
		{
			this.Badge = new CustomRenderingContainer();
			this.Context = this.Badge.GetRenderingContext();
		}

		public CustomRenderingContainer Badge { get; private set; }
		public RenderingContext Context { get; private set; }
	}

	/// <summary>
	/// The pie chart model: its font brush, scaling, legend and the badges of its slices.
	/// </summary>
	internal partial class PieChartBase : Control, IWidgetInternalObject
	{
		private readonly Dictionary<object, DiscreteLegendBadgeInformation> _badges = new Dictionary<object, DiscreteLegendBadgeInformation>();
		private readonly Dictionary<object, CustomContent> _items = new Dictionary<object, CustomContent>();

		public PieChartBase()
		{
			this.ActualPixelScalingRatio = 1;
		}

		public object ExternalObject { get; set; }
		public Brush FontBrush { get; set; }
		public double ActualPixelScalingRatio { get; set; }
		public bool IsSurfaceInteractionDisabled { get; set; }
		public LegendBase Legend { get; set; }
		public Infragistics.Portable.Components.Data.DataTemplate LegendItemBadgeTemplate { get; set; }

		/// <summary>
		/// Makes the legend item content of a slice (null: none).
		/// </summary>
		public Func<CustomContent> CreateLegendItemContent { get; set; }

		/// <summary>
		/// The badge of the slice's legend item (made once per slice).
		/// </summary>
		internal DiscreteLegendBadgeInformation GetDiscreteLegendBadgeInfo(PieSliceDataContext context)
		{
			object key = context.Slice ?? (object)context;
			DiscreteLegendBadgeInformation info;
			if (!_badges.TryGetValue(key, out info))
			{
				info = new DiscreteLegendBadgeInformation();
				_badges[key] = info;
			}
			return info;
		}

		internal CustomContent GetDiscreteLegendItem(PieSliceDataContext context)
		{
			object key = context.Slice ?? (object)context;
			CustomContent content;
			if (!_items.TryGetValue(key, out content) && this.CreateLegendItemContent != null)
			{
				content = this.CreateLegendItemContent();
				_items[key] = content;
			}
			return content;
		}
	}

	/// <summary>
	/// The pie chart's view: its model, style and size, and the pointer events of its surface.
	/// </summary>
	internal partial class PieChartBaseView
	{
		public PieChartBaseView(PieChartBase model)
		{
			this.Model = model;
			this.StyleInfo = new PieChartStyleInfo { Font = FontUtil.GetDefaultFont() };
		}

		public PieChartBase Model { get; private set; }
		public PieChartStyleInfo StyleInfo { get; set; }
		public bool IsDirty { get; private set; }
		public Point LastPointerPosition { get; private set; }

		public void Resize()
		{
			this.MakeDirty();
		}

		public void MakeDirty()
		{
			this.IsDirty = true;
		}

		public void SetDefaultBrushes()
		{
			this.StyleInfo = PieChartViewManager.GetDefaultBrushes(null, this.Model.FontBrush);
		}

		public void UpdateCurrentFontHeight()
		{
		}

		public void CanvasMouseMove(Point point, bool onMouseMove, bool isFinger)
		{
			this.LastPointerPosition = point;
		}

		public void CanvasMouseLeave(Point point) { }
		public void CanvasMouseDown(Point point) { this.LastPointerPosition = point; }
		public void CanvasMouseUp(Point point) { this.LastPointerPosition = point; }

		/// <summary>
		/// Whether a slice or label is under the point (none is laid out by this stand-in).
		/// </summary>
		public bool IsOverLabelOrSlice(Point point)
		{
			return false;
		}

		/// <summary>
		/// The slice's own brush, else the style's brush for its index.
		/// </summary>
		public Brush GetActualBackground(Slice slice)
		{
			if (slice == null) return null;
			if (slice.Background != null) return slice.Background;
			BrushCollection brushes = this.StyleInfo.Brushes;
			return brushes != null && brushes.Count > 0 ? brushes[slice.Index % brushes.Count] : null;
		}

		public Brush GetActualOutline(Slice slice)
		{
			if (slice == null) return null;
			if (slice.Outline != null) return slice.Outline;
			BrushCollection outlines = this.StyleInfo.Outlines;
			return outlines != null && outlines.Count > 0 ? outlines[slice.Index % outlines.Count] : null;
		}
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
		public ChartVisualData()
		{
			this.SeriesNames = new List<string>();
			this.Axes = new List<AxisVisualData>();
			this.Series = new List<SeriesVisualData>();
		}

		public string Name { get; set; }
		public List<AxisVisualData> Axes { get; private set; }
		public List<SeriesVisualData> Series { get; private set; }
		public Infragistics.Portable.VisualData.RectData ContentArea { get; set; }
		public Infragistics.Portable.VisualData.RectData CentralArea { get; set; }
		public Infragistics.Portable.VisualData.RectData PlotArea { get; set; }

		/// <summary>
		/// The names of the chart's series, in order.
		/// </summary>
		public List<string> SeriesNames { get; private set; }
	}

	/// <summary>
	/// What an axis shows: its name and range.
	/// </summary>
	public class AxisVisualData
	{
		public string Name { get; set; }
		public double MinimumValue { get; set; }
		public double MaximumValue { get; set; }
	}

	public class PieChartVisualData
	{
		public double Width { get; set; }
		public double Height { get; set; }
	}
}

namespace Infragistics.Controls.Charts
{
	/// <summary>
	/// What the chart tells about the pointer over a series item.
	/// </summary>
	internal class DataChartMouseButtonEventArgs : EventArgs
	{
		public DataChartMouseButtonEventArgs(Series series, object item)
		{
			this.Series = series;
			this.Item = item;
		}

		public Series Series { get; private set; }
		public object Item { get; private set; }
	}

	internal delegate void DataChartMouseEventHandler(object sender, DataChartMouseButtonEventArgs e);

	/// <summary>
	/// The default palette of a chart (the pie chart's ten colours).
	/// </summary>
	internal class DefaultPaletteInfo
	{
		public BrushCollection Brushes { get; set; }
		public BrushCollection Outlines { get; set; }
		public BrushCollection MarkerBrushes { get; set; }
		public BrushCollection MarkerOutlines { get; set; }
		public BrushCollection TrendLineBrushes { get; set; }
	}

	internal class SeriesViewerViewManager
	{
		/// <summary>
		/// Makes the content of the chart's composite tooltip (set by the hosting control).
		/// </summary>
		public Func<object> CreateCompositeToolTipContent { get; set; }

		/// <summary>
		/// The default axis brushes, font brush, font and axis line brush.
		/// </summary>
		public void GetDefaultPalette(out BrushCollection axisX, out BrushCollection axisY, out Brush fontBrush, out FontInfo font, out Brush axisLineBrush)
		{
			axisX = new BrushCollection();
			axisY = new BrushCollection();
			fontBrush = new Brush { Fill = "#ff666666" };
			font = new FontInfo();
			axisLineBrush = new Brush { Fill = "#ff999999" };
		}

		public static DefaultPaletteInfo GetDefaultPalette()
		{
			PieChartStyleInfo pie = PieChartViewManager.GetDefaultBrushes(false);
			return new DefaultPaletteInfo
			{
				Brushes = pie.Brushes,
				Outlines = pie.Outlines,
				MarkerBrushes = pie.Brushes,
				MarkerOutlines = pie.Outlines,
				TrendLineBrushes = pie.Brushes
			};
		}
	}

	internal partial class XamDataChart : IWidgetInternalObject
	{

		public XamDataChart()
		{
			this.PixelScalingRatio = 1;
		}

		object IWidgetInternalObject.ExternalObject
		{
			get { return this.ExternalObject ?? (this.ExternalObject = new Infragistics.Win.DataVisualization.UltraDataChart(this)); }
		}

		public bool IsHosted { get; set; }
		public string TitleTextStyle { get; set; }
		public string SubtitleTextStyle { get; set; }


		public bool IsAttachedToUI { get; private set; }

		public event DataChartMouseEventHandler SeriesMouseEnter;
		public event DataChartMouseEventHandler SeriesMouseLeave;
		public event DataChartMouseEventHandler SeriesMouseMove;
		public event DataChartMouseEventHandler SeriesMouseLeftButtonDown;
		public event DataChartMouseEventHandler SeriesMouseLeftButtonUp;

		/// <summary>
		/// Raises the pointer event of the kind ("Enter", "Leave", "Move", "Down", "Up") for the
		/// series item.
		/// </summary>
		internal void RaiseSeriesMouse(string kind, Series series, object item)
		{
			DataChartMouseEventHandler handler = kind == "Enter" ? this.SeriesMouseEnter : kind == "Leave" ? this.SeriesMouseLeave :
				kind == "Move" ? this.SeriesMouseMove : kind == "Down" ? this.SeriesMouseLeftButtonDown : this.SeriesMouseLeftButtonUp;
			if (handler != null)
			{
				handler(this, new DataChartMouseButtonEventArgs(series, item));
			}
		}


		public void OnAttachedToUI() { this.IsAttachedToUI = true; }
		public void OnDetachedFromUI() { this.IsAttachedToUI = false; }
		public void NotifyContainerResized() { }
		public void Flush() { }
		public void HideToolTip() { }

		/// <summary>
		/// The items changed in the source; each series reading it sees the change.
		/// </summary>
		public void NotifySetItem(object source, int index, object oldItem, object newItem) { }
		public void NotifyClearItems(object source) { }
		public void NotifyInsertItem(object source, int index, object newItem) { }
		public void NotifyRemoveItem(object source, int index, object oldItem) { }

		public Infragistics.Portable.Charts.VisualData.ChartVisualData ExportVisualData()
		{
			Infragistics.Portable.Charts.VisualData.ChartVisualData data = new Infragistics.Portable.Charts.VisualData.ChartVisualData();
			foreach (Series series in this.Series)
			{
				data.SeriesNames.Add(series.Name);
			}
			return data;
		}
	}

	/// <summary>
	/// A series the chart sets unknown-value plotting on.
	/// </summary>
	internal interface IUnknownValuePlotting
	{
		Infragistics.Win.DataVisualization.UnknownValuePlotting UnknownValuePlotting { get; set; }
	}

	/// <summary>
	/// A series with a trend line.
	/// </summary>
	internal interface ITrendLineSeries
	{
		Brush TrendLineBrush { get; set; }
		double TrendLineThickness { get; set; }
		Infragistics.Win.DataVisualization.TrendLineType TrendLineType { get; set; }
		int TrendLinePeriod { get; set; }
	}

	internal partial class Series
	{
		public bool IsMarkerlessDisplayPreferred { get; set; }

		/// <summary>
		/// Whether the series shows in a legend (annotation layers do not).
		/// </summary>
		public virtual bool IsUsableInLegend
		{
			get { return true; }
		}

		public MarkerFillMode MarkerFillMode { get; set; }
		public MarkerOutlineMode MarkerOutlineMode { get; set; }

		public void UpdateMarkerFillMode(MarkerFillMode mode) { this.MarkerFillMode = mode; }
		public void UpdateMarkerOutlineMode(MarkerOutlineMode mode) { this.MarkerOutlineMode = mode; }

		/// <summary>
		/// Takes the series off its axes.
		/// </summary>
		public virtual void ClearAxes() { }
	}

	internal partial class AnnotationLayer
	{
		public override bool IsUsableInLegend
		{
			get { return false; }
		}

		public string LabelMemberPath { get; set; }
		public string ContentMemberPath { get; set; }
		public bool CalloutStyleUpdatingEventEnabled { get; set; }
		public event CalloutStyleUpdatingEventHandler CalloutStyleUpdating;
	}

	internal class CalloutLayer : AnnotationLayer { }
	internal class CrosshairLayer : AnnotationLayer { }
	internal class FinalValueLayer : AnnotationLayer { }
	internal class ItemToolTipLayer : AnnotationLayer { }
	internal class CategoryToolTipLayer : AnnotationLayer { }

	internal partial class DataSeriesAdapter
	{
		/// <summary>
		/// The items changed in the source: the data series are read again.
		/// </summary>
		public void NotifySetItem(object source, int index, object oldItem, object newItem) { }
		public void NotifyClearItems(object source) { }
		public void NotifyInsertItem(object source, int index, object newItem) { }
		public void NotifyRemoveItem(object source, int index, object oldItem) { }
	}
}
