// Plain stand-in for the data chart engine (Infragistics.Controls.Charts): its series and axes
// hold what the chart's wrappers set on them and give it back; nothing is laid out or drawn.
using System;
using System.Collections.Generic;
using System.Collections;
using Infragistics.Portable.Components.UI;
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
		internal void RenderSeries(bool animate)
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

	internal abstract partial class MarkerSeries : Series { }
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
	internal abstract partial class ScatterBase : MarkerSeries { }

	internal abstract partial class Axis : __IAxis, IWidgetInternalObject
	{
		public object ExternalObject { get; set; }
	}

	internal abstract partial class NumericAxisBase : Axis { }
	internal partial class NumericXAxis : NumericAxisBase { }
	internal partial class NumericYAxis : NumericAxisBase { }
	internal partial class NumericAngleAxis : NumericAxisBase { }
	internal partial class NumericRadiusAxis : NumericAxisBase { }
	internal abstract partial class CategoryAxisBase : Axis { }
	internal partial class CategoryXAxis : CategoryAxisBase { }
	internal partial class CategoryYAxis : CategoryAxisBase { }
	internal partial class CategoryAngleAxis : CategoryAxisBase { }
}
