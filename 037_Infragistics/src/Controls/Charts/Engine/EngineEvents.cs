// Plain stand-in for the data chart engine (Infragistics.Controls.Charts): the event data
// its models raise; each gives the public wrapper of itself as its external object.
using System;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Charts
{
	internal delegate void ChartSeriesEventHandler(object sender, ChartSeriesEventArgs e);

	/// <summary>
	/// Each args class builds its public wrapper on the first read of ExternalObject, passing
	/// itself, and returns that same wrapper on every later read.
	/// </summary>
	internal class ChartSeriesEventArgs : EventArgs, IWidgetInternalObject
	{
		private Infragistics.Win.DataVisualization.ChartSeriesEventArgs _external;

		/// <summary>
		/// Leaves Series null until it is set.
		/// </summary>
		public ChartSeriesEventArgs() { }

		public ChartSeriesEventArgs(Series series)
		{
			this.Series = series;
		}

		public Series Series { get; set; }

		public object ExternalObject
		{
			// The wrapper is built lazily, so args whose external object is never read never
			// create one.
			get { return _external ?? (_external = new Infragistics.Win.DataVisualization.ChartSeriesEventArgs(this)); }
		}
	}

	internal delegate void DomainChartSeriesPointerEventHandler(object sender, DomainChartSeriesPointerEventArgs e);

	internal class DomainChartSeriesPointerEventArgs : EventArgs, IWidgetInternalObject
	{
		private Infragistics.Win.DataVisualization.DomainChartSeriesPointerEventArgs _external;

		/// <summary>
		/// Leaves Series and Item null until they are set.
		/// </summary>
		public DomainChartSeriesPointerEventArgs() { }

		public DomainChartSeriesPointerEventArgs(Series series, object item)
		{
			this.Series = series;
			this.Item = item;
		}

		public Series Series { get; set; }
		public object Item { get; set; }

		public object ExternalObject
		{
			get { return _external ?? (_external = new Infragistics.Win.DataVisualization.DomainChartSeriesPointerEventArgs(this)); }
		}
	}

	internal delegate void CalloutStyleUpdatingEventHandler(object sender, CalloutStyleUpdatingEventArgs e);

	internal class CalloutStyleUpdatingEventArgs : EventArgs, IWidgetInternalObject
	{
		private Infragistics.Win.DataVisualization.CalloutStyleUpdatingEventArgs _external;

		public object Item { get; set; }
		/// <summary>
		/// Series is typed object here, unlike the Series-typed property on the other args.
		/// </summary>
		public object Series { get; set; }
		public Brush Background { get; set; }
		public Brush TextColor { get; set; }
		public Brush Outline { get; set; }

		public object ExternalObject
		{
			get { return _external ?? (_external = new Infragistics.Win.DataVisualization.CalloutStyleUpdatingEventArgs(this)); }
		}
	}

	internal delegate void PropertyUpdatedEventHandler(object sender, PropertyUpdatedEventArgs e);

	internal class PropertyUpdatedEventArgs : EventArgs, IWidgetInternalObject
	{
		private Infragistics.Win.DataVisualization.PropertyUpdatedEventArgs _external;

		public PropertyUpdatedEventArgs() { }

		public PropertyUpdatedEventArgs(string propertyName, object oldValue, object newValue)
		{
			this.PropertyName = propertyName;
			this.OldValue = oldValue;
			this.NewValue = newValue;
		}

		public string PropertyName { get; set; }
		public object OldValue { get; set; }
		public object NewValue { get; set; }

		public object ExternalObject
		{
			get { return _external ?? (_external = new Infragistics.Win.DataVisualization.PropertyUpdatedEventArgs(this)); }
		}
	}

	internal delegate void StackedSeriesCreatedEventHandler(object sender, StackedSeriesCreatedEventArgs e);

	internal class StackedSeriesCreatedEventArgs : EventArgs, IWidgetInternalObject
	{
		private Infragistics.Win.DataVisualization.StackedSeriesCreatedEventArgs _external;

		/// <summary>
		/// Brush is typed object, so any value is accepted and nothing is checked here.
		/// </summary>
		public object Brush { get; set; }
		public string Title { get; set; }

		public object ExternalObject
		{
			get { return _external ?? (_external = new Infragistics.Win.DataVisualization.StackedSeriesCreatedEventArgs(this)); }
		}
	}

	internal delegate void AssigningPolarStyleEventHandler(object sender, AssigningPolarStyleEventArgs e);

	internal class AssigningPolarStyleEventArgs : EventArgs, IWidgetInternalObject
	{
		private Infragistics.Win.DataVisualization.AssigningPolarStyleEventArgs _external;

		/// <summary>
		/// StartIndex and EndIndex are stored without checking that they are in order or in range.
		/// </summary>
		public int StartIndex { get; set; }
		public int EndIndex { get; set; }
		public object Fill { get; set; }
		public object Stroke { get; set; }
		/// <summary>
		/// Opacity is a plain double with no clamping here.
		/// </summary>
		public double Opacity { get; set; }

		public object ExternalObject
		{
			get { return _external ?? (_external = new Infragistics.Win.DataVisualization.AssigningPolarStyleEventArgs(this)); }
		}
	}

	internal delegate void AssigningPolarMarkerStyleEventHandler(object sender, AssigningPolarMarkerStyleEventArgs e);

	internal class AssigningPolarMarkerStyleEventArgs : EventArgs, IWidgetInternalObject
	{
		private Infragistics.Win.DataVisualization.AssigningPolarMarkerStyleEventArgs _external;

		/// <summary>
		/// Same rule as the polar style args: the indices and the opacity are stored unchecked.
		/// </summary>
		public int StartIndex { get; set; }
		public int EndIndex { get; set; }
		public object Fill { get; set; }
		public object Stroke { get; set; }
		public double Opacity { get; set; }

		public object ExternalObject
		{
			get { return _external ?? (_external = new Infragistics.Win.DataVisualization.AssigningPolarMarkerStyleEventArgs(this)); }
		}
	}

}
