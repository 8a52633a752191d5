// Plain stand-in for the UltraChart object model's style enumerations
// (Infragistics.UltraChart.Shared.Styles) that the chart parts name.
namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>How much of the chart's cached drawing a change throws away.</summary>
	public enum CacheLevel
	{
		NoCache, ChartLevelCache, LayerLevelCache, ChartElementCache, DataCache, DataChanged, Invalid
	}
}

namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>The kinds of chart; the designers order and group them by value.</summary>
	public enum ChartType
	{
		ColumnChart = 0, BarChart = 1, AreaChart = 2, LineChart = 3, PieChart = 4, ScatterChart = 5,
		BubbleChart = 6, HeatMapChart = 7, DoughnutChart = 8, ColumnLineChart = 9, StackColumnChart = 10,
		StackAreaChart = 11, StackLineChart = 12, RadarChart = 13, CylinderChart = 14, StackBarChart = 15,
		SideBySideBarChart = 16, AreaLineChart = 17, StackCylinderChart = 18, Composite = 19,
		GanttChart = 20, StepLineChart = 21, ScatterLineChart = 22, PolarPlotChart = 23, BoxChart = 24,
		RadarLineChart = 25, HeatMapChart3D = 26, DoughnutChart3D = 27, ScatterLineMarkerChart = 28,
		Financial3DChart = 29, Polar3DAreaChart = 30, Polar3DBarChart = 31, Polar3DColumnChart = 32,
		Polar3DStackBarChart = 33, FinancialChart = 34, Polar3DStackColumnChart = 35, StackPolar3DAreaChart = 36,
		StackPolar3DBarChart = 37, StackPolar3DColumnChart = 38, CompositeChart = 52
	}

	public enum LegendLocation { Automatic, Top, Bottom, Left, Right }

	public enum ColorModels { CustomLinear, CustomRange, CustomSkin, LinearRange, CustomLinearRange, PastelShades, BlueShades }

	public enum LocationType { Percentage, RowColumn, DataValues }

	public enum AxisTickStyle { Smart, DataInterval, Percentage }

	public enum AxisDataType { Numeric, String, Time }

	public enum GradientStyle { None, Horizontal, Vertical, DiagonalLeft, DiagonalRight }

	public enum PaintElementType { None, Solid, Gradient, Hatch, Image }

	public enum SeriesLabelStyles { None, Default }

	public enum TooltipDisplay { Default, Never, MouseMove, MouseClick }

	public enum AxisNumber { X_Axis, Y_Axis, Z_Axis, X2_Axis, Y2_Axis, Z2_Axis }

	public enum MeasureType { Percentage, Pixels }

	public enum SetLabelAxisType { Automatic, ContinuousData, GroupBySeries, DateData }

	/// <summary>Marks a property that the chart wizard shows.</summary>
	[System.AttributeUsage( System.AttributeTargets.All )]
	public sealed class WizardBrowsableAttribute : System.Attribute
	{
		public WizardBrowsableAttribute( bool browsable )
		{
			this.Browsable = browsable;
		}

		public bool Browsable { get; }
	}


}

namespace Infragistics.UltraChart
{
	/// <summary>Marks a chart type that the composite chart's layers can or can't use.</summary>
	[System.AttributeUsage( System.AttributeTargets.Field )]
	public sealed class CompositeChartBrowsableAttribute : System.Attribute
	{
		public CompositeChartBrowsableAttribute( bool browsable )
		{
			this.Browsable = browsable;
		}

		public bool Browsable { get; }
	}

}
