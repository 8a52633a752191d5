// Plain stand-in for the data chart engine (Infragistics.Controls.Charts): its series and axes
// hold what the chart's wrappers set on them and give it back; nothing is laid out or drawn.
using System;
using System.Collections.Generic;
using System.Collections;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Charts
{
	/// <summary>
	/// An engine axis as the wrappers see it: its public wrapper.
	/// </summary>
	internal interface __IAxis
	{
		object ExternalObject { get; }
	}

	internal abstract partial class Series : Control, IWidgetInternalObject
	{
		public object ExternalObject { get; set; }
		public string Name { get; set; }
		public object Title { get; set; }
		public IEnumerable ItemsSource { get; set; }
		public SeriesViewer SeriesViewer { get; set; }

		public Brush Brush { get; set; }
		public Brush ActualBrush { get; set; }
		public Brush Outline { get; set; }
		public Brush ActualOutline { get; set; }
		public double Thickness { get; set; }
		public double ActualThickness { get; set; }

		/// <summary>
		/// The legend the series shows in (its own, else the chart's).
		/// </summary>
		public LegendBase Legend { get; set; }

		public LegendBase ActualLegend
		{
			get { return this.Legend ?? (this.SeriesViewer != null ? this.SeriesViewer.Legend : null); }
		}

		public Infragistics.Portable.Components.Data.DataTemplate LegendItemBadgeTemplate { get; set; }
		public StandardLegendBadges DefaultLegendItemBadgeTemplateType { get; set; }

		/// <summary>
		/// The series' legend badge, the context drawing on it and its legend item content.
		/// </summary>
		public CustomRenderingContainer CurrentLegendBadge { get; set; }
		public RenderingContext CurrentLegendBadgeRenderingContext { get; set; }
		public CustomContent CurrentLegendItemContent { get; set; }

		public CustomRenderingContainer CreateLegendBadgeContainer()
		{
			return new CustomRenderingContainer();
		}

		private readonly Dictionary<object, DiscreteLegendBadgeInformation> _discreteBadges = new Dictionary<object, DiscreteLegendBadgeInformation>();
		private readonly Dictionary<object, CustomContent> _discreteItems = new Dictionary<object, CustomContent>();

		/// <summary>
		/// The badge of an item's own legend entry (made once per item).
		/// </summary>
		internal DiscreteLegendBadgeInformation GetDiscreteLegendBadgeInfo(DataContext context)
		{
			object key = context.Item ?? context;
			DiscreteLegendBadgeInformation info;
			if (!_discreteBadges.TryGetValue(key, out info))
			{
				info = new DiscreteLegendBadgeInformation();
				_discreteBadges[key] = info;
			}
			return info;
		}

		internal CustomContent GetDiscreteLegendItem(DataContext context)
		{
			object key = context.Item ?? context;
			CustomContent content;
			if (!_discreteItems.TryGetValue(key, out content) && this.CreateLegendItemContent != null)
			{
				content = this.CreateLegendItemContent() as CustomContent;
				_discreteItems[key] = content;
			}
			return content;
		}

		/// <summary>
		/// The brush markers are filled with: the marker brush, else the series brush.
		/// </summary>
		public Brush GetActualMarkerBrush()
		{
			MarkerSeries markerSeries = this as MarkerSeries;
			return markerSeries != null && markerSeries.ActualMarkerBrush != null ? markerSeries.ActualMarkerBrush : this.ActualBrush;
		}

		internal SeriesVisualDataManager SeriesVisualDataManager
		{
			get { return new SeriesVisualDataManager(); }
		}

		/// <summary>
		/// The items of ItemsSource, read when it is set.
		/// </summary>
		internal FastItemsSource FastItemsSource
		{
			get { return new FastItemsSource(this.ItemsSource); }
		}

		internal virtual Infragistics.Win.DataVisualization.Series CreateExternalObject()
		{
			return null;
		}

		public virtual void OnApplyTemplate()
		{
		}

		/// <summary>
		/// Draws the series again (nothing is drawn by this stand-in).
		/// </summary>
		public virtual void RenderSeries(bool animate)
		{
		}

		/// <summary>
		/// The range of values the series needs on the axis (null: none).
		/// </summary>
		protected internal virtual AxisRange GetRange(Axis axis)
		{
			return null;
		}

		internal virtual CategoryMode PreferredCategoryMode(CategoryAxisBase axis)
		{
			return CategoryMode.Mode0;
		}
	}

	internal abstract partial class MarkerSeries : Series
	{
		public Infragistics.Portable.Components.Data.DataTemplate MarkerTemplate { get; set; }
		public Infragistics.Portable.Components.Data.DataTemplate ActualMarkerTemplate { get; set; }
		public Brush MarkerBrush { get; set; }
		public Brush ActualMarkerBrush { get; set; }
		public Brush MarkerOutline { get; set; }
		public Brush ActualMarkerOutline { get; set; }
	}
	internal abstract partial class CategorySeries : MarkerSeries { }
	internal abstract partial class AnchoredCategorySeries : CategorySeries { }
	internal abstract partial class RangeCategorySeries : CategorySeries { }
	internal abstract partial class HorizontalAnchoredCategorySeries : AnchoredCategorySeries { }
	internal abstract partial class VerticalAnchoredCategorySeries : AnchoredCategorySeries { }
	internal abstract partial class HorizontalRangeCategorySeries : RangeCategorySeries { }
	internal abstract partial class StackedSeriesBase : CategorySeries { }
	internal abstract partial class HorizontalStackedSeriesBase : StackedSeriesBase { }
	internal abstract partial class PolarBase : MarkerSeries { }
	internal abstract partial class RadialBase : MarkerSeries { }

	/// <summary>
	/// Series that draw falling values with a brush of their own.
	/// </summary>
	internal partial class WaterfallSeries : AnchoredCategorySeries
	{
		public Brush NegativeBrush { get; set; }
	}

	internal abstract partial class FinancialSeries : Series
	{
		public Brush NegativeBrush { get; set; }
	}

	/// <summary>
	/// The rings of a doughnut chart.
	/// </summary>
	internal abstract partial class RingSeriesBase : PieChartBase
	{
	}
	internal abstract partial class ScatterBase : MarkerSeries { }

	internal abstract partial class Axis : __IAxis, IWidgetInternalObject
	{
		public object ExternalObject { get; set; }
	}

	/// <summary>
	/// A numeric axis: the range set on it and the actual range (the set one, else the one its
	/// data gives it through SetActualRange).
	/// </summary>
	internal abstract partial class NumericAxisBase : Axis
	{
		private double _actualMinimum, _actualMaximum, _actualInterval;

		protected NumericAxisBase()
		{
			this.MinimumValue = double.NaN;
			this.MaximumValue = double.NaN;
			this.Interval = double.NaN;
		}

		public double MinimumValue { get; set; }
		public double MaximumValue { get; set; }
		public double Interval { get; set; }

		public double ActualMinimumValue
		{
			get { return double.IsNaN(this.MinimumValue) ? _actualMinimum : this.MinimumValue; }
		}

		public double ActualMaximumValue
		{
			get { return double.IsNaN(this.MaximumValue) ? _actualMaximum : this.MaximumValue; }
		}

		public double ActualInterval
		{
			get { return double.IsNaN(this.Interval) ? _actualInterval : this.Interval; }
		}

		/// <summary>
		/// Gives the axis the range of its data.
		/// </summary>
		internal void SetActualRange(double minimum, double maximum, double interval)
		{
			_actualMinimum = minimum;
			_actualMaximum = maximum;
			_actualInterval = interval;
		}
	}
	internal partial class NumericXAxis : NumericAxisBase { }
	internal partial class NumericYAxis : NumericAxisBase { }
	internal partial class NumericAngleAxis : NumericAxisBase { }
	internal partial class NumericRadiusAxis : NumericAxisBase { }
	internal abstract partial class CategoryAxisBase : Axis { }
	internal partial class CategoryXAxis : CategoryAxisBase { }
	internal partial class CategoryYAxis : CategoryAxisBase { }
	internal partial class CategoryAngleAxis : CategoryAxisBase { }
}
