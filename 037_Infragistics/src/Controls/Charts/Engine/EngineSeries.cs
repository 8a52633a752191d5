// Plain stand-in for the data chart engine (Infragistics.Controls.Charts): its series and axes
// hold what the chart's wrappers set on them and give it back; nothing is laid out or drawn.
using System;
using System.Collections.Generic;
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

	internal abstract class Series : IWidgetInternalObject
	{
		public object ExternalObject { get; set; }
		public string Name { get; set; }
		public object Title { get; set; }

		internal virtual Infragistics.Win.DataVisualization.Series CreateExternalObject()
		{
			return null;
		}
	}

	internal abstract class MarkerSeries : Series { }
	internal abstract class CategorySeries : MarkerSeries { }
	internal abstract class AnchoredCategorySeries : CategorySeries { }
	internal abstract class RangeCategorySeries : CategorySeries { }
	internal abstract class HorizontalAnchoredCategorySeries : AnchoredCategorySeries { }
	internal abstract class VerticalAnchoredCategorySeries : AnchoredCategorySeries { }
	internal abstract class HorizontalRangeCategorySeries : RangeCategorySeries { }
	internal abstract class StackedSeriesBase : CategorySeries { }
	internal abstract class HorizontalStackedSeriesBase : StackedSeriesBase { }
	internal abstract class PolarBase : MarkerSeries { }
	internal abstract class RadialBase : MarkerSeries { }
	internal abstract class ScatterBase : MarkerSeries { }

	internal abstract class Axis : __IAxis, IWidgetInternalObject
	{
		public object ExternalObject { get; set; }
	}

	internal abstract class NumericAxisBase : Axis { }
	internal class NumericXAxis : NumericAxisBase { }
	internal class NumericYAxis : NumericAxisBase { }
	internal class NumericAngleAxis : NumericAxisBase { }
	internal class NumericRadiusAxis : NumericAxisBase { }
	internal abstract class CategoryAxisBase : Axis { }
	internal class CategoryXAxis : CategoryAxisBase { }
	internal class CategoryYAxis : CategoryAxisBase { }
	internal class CategoryAngleAxis : CategoryAxisBase { }
}
