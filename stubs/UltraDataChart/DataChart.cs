// Plain stand-in for the data chart family's Windows Forms types that the spreadsheet chart
// adapter (030) names and the data chart part (037) does not hold: the pie and doughnut chart
// controls, the axis label and range events, and the enumerations whose names the adapter
// writes into descriptions. The data chart, its axes and the other enumerations are 037's.
// Nothing is laid out or drawn.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Infragistics.Win.DataVisualization
{
	public enum AxisLabelsLocation
	{
		OutsideTop, OutsideBottom, OutsideLeft, OutsideRight, InsideTop, InsideBottom, InsideLeft, InsideRight
	}

	public enum PriceDisplayType
	{
		Candlestick, OHLC
	}

	/// <summary>
	/// What an axis's label formatter is given: the category item, or the value.
	/// </summary>
	public class AxisLabelInfo
	{
		public object Item { get; set; }

		public double Value { get; set; }
	}

	public delegate string AxisFormatLabelHandler(AxisLabelInfo info);

	public delegate void AxisRangeChangedEventHandler(object sender, AxisRangeChangedEventArgs e);

	public class AxisRangeChangedEventArgs : EventArgs
	{
		public AxisRangeChangedEventArgs(double oldMinimumValue, double oldMaximumValue, double minimumValue, double maximumValue)
		{
			this.OldMinimumValue = oldMinimumValue;
			this.OldMaximumValue = oldMaximumValue;
			this.MinimumValue = minimumValue;
			this.MaximumValue = maximumValue;
		}

		public double OldMinimumValue { get; private set; }

		public double OldMaximumValue { get; private set; }

		public double MinimumValue { get; private set; }

		public double MaximumValue { get; private set; }
	}

	public class UltraPieChart : Control { }

	public class UltraDoughnutChart : Control { }
}
