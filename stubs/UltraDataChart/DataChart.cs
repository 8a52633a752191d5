// Plain stand-in for the data chart engine's Windows Forms controls and types that the
// spreadsheet chart adapter (030) names: the chart controls, axes with their ranges, the label
// and range events, and the enumerations whose names the adapter writes into descriptions.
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

	public enum TrendLineType
	{
		None, LinearFit, QuadraticFit, CubicFit, QuarticFit, QuinticFit, LogarithmicFit, ExponentialFit, PowerLawFit,
		SimpleAverage, ExponentialAverage, ModifiedAverage, CumulativeAverage, WeightedAverage
	}

	public enum MarkerType
	{
		Unset, None, Automatic, Circle, Triangle, Pyramid, Square, Diamond, Pentagon, Hexagon, Tetragram, Pentagram, Hexagram, Hidden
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

	public abstract class Axis
	{
		public string Name { get; set; }

		/// <summary>
		/// The chart the axis belongs to.
		/// </summary>
		public SeriesViewer SeriesViewer { get; internal set; }

		public AxisFormatLabelHandler FormatLabel { get; set; }

		public event AxisRangeChangedEventHandler RangeChanged;

		protected void OnRangeChanged(AxisRangeChangedEventArgs e)
		{
			if (this.RangeChanged != null)
			{
				this.RangeChanged(this, e);
			}
		}
	}

	/// <summary>
	/// A numeric axis: the range set on it, and the actual range it takes (the set range, else
	/// the one given to it by its data through SetActualRange).
	/// </summary>
	public abstract class NumericAxisBase : Axis
	{
		private double _actualMinimum, _actualMaximum, _actualInterval;

		public NumericAxisBase()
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
			get { return double.IsNaN(this.MinimumValue) ? this._actualMinimum : this.MinimumValue; }
		}

		public double ActualMaximumValue
		{
			get { return double.IsNaN(this.MaximumValue) ? this._actualMaximum : this.MaximumValue; }
		}

		public double ActualInterval
		{
			get { return double.IsNaN(this.Interval) ? this._actualInterval : this.Interval; }
		}

		/// <summary>
		/// Gives the axis the range of its data and raises RangeChanged when it changes.
		/// </summary>
		public void SetActualRange(double minimum, double maximum, double interval)
		{
			double oldMin = this.ActualMinimumValue, oldMax = this.ActualMaximumValue;
			this._actualMinimum = minimum;
			this._actualMaximum = maximum;
			this._actualInterval = interval;
			if (oldMin != this.ActualMinimumValue || oldMax != this.ActualMaximumValue)
			{
				this.OnRangeChanged(new AxisRangeChangedEventArgs(oldMin, oldMax, this.ActualMinimumValue, this.ActualMaximumValue));
			}
		}
	}

	public class NumericXAxis : NumericAxisBase { }

	public class NumericYAxis : NumericAxisBase { }

	public class CategoryXAxis : Axis { }

	public class CategoryYAxis : Axis { }

	public class SeriesViewerAxisCollection : ObservableCollection<Axis>
	{
		private SeriesViewer _owner;

		internal SeriesViewerAxisCollection(SeriesViewer owner)
		{
			this._owner = owner;
		}

		protected override void InsertItem(int index, Axis item)
		{
			item.SeriesViewer = this._owner;
			base.InsertItem(index, item);
		}
	}

	public abstract class SeriesViewer : Control
	{
	}

	public class UltraDataChart : SeriesViewer
	{
		public UltraDataChart()
		{
			this.Axes = new SeriesViewerAxisCollection(this);
		}

		public SeriesViewerAxisCollection Axes { get; private set; }
	}

	public class UltraPieChart : Control { }

	public class UltraDoughnutChart : Control { }
}
