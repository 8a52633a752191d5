using System;
using Infragistics.Portable.Runtime;

namespace Infragistics.Win.DataVisualization
{
	public delegate void ChartSeriesEventHandler(object sender, ChartSeriesEventArgs e);

	/// <summary>
	/// The data of the ChartSeries event (wraps the engine's).
	/// </summary>
	public class ChartSeriesEventArgs : EventArgs, IWidgetExternalObject
	{
		/// <summary>
		/// The engine's event data. Every property below reads and writes it, so what a handler
		/// sets reaches the engine.
		/// </summary>
		private readonly Infragistics.Controls.Charts.ChartSeriesEventArgs _implementation;

		internal ChartSeriesEventArgs(Infragistics.Controls.Charts.ChartSeriesEventArgs implementation)
		{
			_implementation = implementation;
		}

		/// <summary>
		/// Reachable only through IWidgetExternalObject; it gives back the engine's object.
		/// </summary>
		object IWidgetExternalObject.InternalObject { get { return _implementation; } }

		/// <summary>
		/// Null when the engine gives no series, or when its external object is not a Series of
		/// this namespace.
		/// </summary>
		public Series Series { get { return _implementation.Series == null ? null : _implementation.Series.ExternalObject as Series; } }
	}

	public delegate void DomainChartSeriesPointerEventHandler(object sender, DomainChartSeriesPointerEventArgs e);

	/// <summary>
	/// The data of the DomainChartSeriesPointer event (wraps the engine's).
	/// </summary>
	public class DomainChartSeriesPointerEventArgs : EventArgs, IWidgetExternalObject
	{
		private readonly Infragistics.Controls.Charts.DomainChartSeriesPointerEventArgs _implementation;

		internal DomainChartSeriesPointerEventArgs(Infragistics.Controls.Charts.DomainChartSeriesPointerEventArgs implementation)
		{
			_implementation = implementation;
		}

		object IWidgetExternalObject.InternalObject { get { return _implementation; } }

		/// <summary>
		/// As in ChartSeriesEventArgs: null without an engine series or a wrapper of this type.
		/// </summary>
		public Series Series { get { return _implementation.Series == null ? null : _implementation.Series.ExternalObject as Series; } }
		public object Item
		{
			get { return _implementation.Item; }
			// Written straight to the engine's event data.
			set { _implementation.Item = value; }
		}
	}

	public delegate void CalloutStyleUpdatingEventHandler(object sender, CalloutStyleUpdatingEventArgs e);

	/// <summary>
	/// The data of the CalloutStyleUpdating event (wraps the engine's).
	/// </summary>
	public class CalloutStyleUpdatingEventArgs : EventArgs, IWidgetExternalObject
	{
		private readonly Infragistics.Controls.Charts.CalloutStyleUpdatingEventArgs _implementation;

		internal CalloutStyleUpdatingEventArgs(Infragistics.Controls.Charts.CalloutStyleUpdatingEventArgs implementation)
		{
			_implementation = implementation;
		}

		object IWidgetExternalObject.InternalObject { get { return _implementation; } }

		public object Item
		{
			get { return _implementation.Item; }
			set { _implementation.Item = value; }
		}
		/// <summary>
		/// Passed through as it stands, not mapped to a wrapper Series as in the other event data.
		/// </summary>
		public object Series
		{
			get { return _implementation.Series; }
			set { _implementation.Series = value; }
		}
		public Brush Background
		{
			// Converted with Brush.FromBrush and Brush.ToBrush on every get and set; the wrapper
			// keeps no brush of its own.
			get { return Brush.FromBrush(_implementation.Background); }
			set { _implementation.Background = Brush.ToBrush(value); }
		}
		public Brush TextColor
		{
			get { return Brush.FromBrush(_implementation.TextColor); }
			set { _implementation.TextColor = Brush.ToBrush(value); }
		}
		public Brush Outline
		{
			get { return Brush.FromBrush(_implementation.Outline); }
			set { _implementation.Outline = Brush.ToBrush(value); }
		}
	}

	public delegate void PropertyUpdatedEventHandler(object sender, PropertyUpdatedEventArgs e);

	/// <summary>
	/// The data of the PropertyUpdated event (wraps the engine's).
	/// </summary>
	public class PropertyUpdatedEventArgs : EventArgs, IWidgetExternalObject
	{
		private readonly Infragistics.Controls.Charts.PropertyUpdatedEventArgs _implementation;

		internal PropertyUpdatedEventArgs(Infragistics.Controls.Charts.PropertyUpdatedEventArgs implementation)
		{
			_implementation = implementation;
		}

		object IWidgetExternalObject.InternalObject { get { return _implementation; } }

		/// <summary>
		/// The setters write through, so a handler's change lands in the engine's event data.
		/// </summary>
		public string PropertyName
		{
			get { return _implementation.PropertyName; }
			set { _implementation.PropertyName = value; }
		}
		public object OldValue
		{
			get { return _implementation.OldValue; }
			set { _implementation.OldValue = value; }
		}
		public object NewValue
		{
			get { return _implementation.NewValue; }
			set { _implementation.NewValue = value; }
		}
	}

	/// <summary>
	/// The data of the StackedSeriesCreated event (wraps the engine's).
	/// </summary>
	public class StackedSeriesCreatedEventArgs : EventArgs, IWidgetExternalObject
	{
		private readonly Infragistics.Controls.Charts.StackedSeriesCreatedEventArgs _implementation;

		internal StackedSeriesCreatedEventArgs(Infragistics.Controls.Charts.StackedSeriesCreatedEventArgs implementation)
		{
			_implementation = implementation;
		}

		object IWidgetExternalObject.InternalObject { get { return _implementation; } }

		/// <summary>
		/// Typed as object and passed through unconverted, unlike the Brush properties of
		/// CalloutStyleUpdatingEventArgs.
		/// </summary>
		public object Brush
		{
			get { return _implementation.Brush; }
			set { _implementation.Brush = value; }
		}
		public string Title
		{
			get { return _implementation.Title; }
			set { _implementation.Title = value; }
		}
	}

	public delegate void AssigningPolarStyleEventHandler(object sender, AssigningPolarStyleEventArgs e);

	/// <summary>
	/// The data of the AssigningPolarStyle event (wraps the engine's).
	/// </summary>
	public class AssigningPolarStyleEventArgs : EventArgs, IWidgetExternalObject
	{
		private readonly Infragistics.Controls.Charts.AssigningPolarStyleEventArgs _implementation;

		internal AssigningPolarStyleEventArgs(Infragistics.Controls.Charts.AssigningPolarStyleEventArgs implementation)
		{
			_implementation = implementation;
		}

		object IWidgetExternalObject.InternalObject { get { return _implementation; } }

		/// <summary>
		/// The index range and style values write through to the engine's event data.
		/// </summary>
		public int StartIndex
		{
			get { return _implementation.StartIndex; }
			set { _implementation.StartIndex = value; }
		}
		public int EndIndex
		{
			get { return _implementation.EndIndex; }
			set { _implementation.EndIndex = value; }
		}
		public object Fill
		{
			get { return _implementation.Fill; }
			set { _implementation.Fill = value; }
		}
		public object Stroke
		{
			get { return _implementation.Stroke; }
			set { _implementation.Stroke = value; }
		}
		public double Opacity
		{
			get { return _implementation.Opacity; }
			set { _implementation.Opacity = value; }
		}
	}

	public delegate void AssigningPolarMarkerStyleEventHandler(object sender, AssigningPolarMarkerStyleEventArgs e);

	/// <summary>
	/// The data of the AssigningPolarMarkerStyle event (wraps the engine's).
	/// </summary>
	public class AssigningPolarMarkerStyleEventArgs : EventArgs, IWidgetExternalObject
	{
		private readonly Infragistics.Controls.Charts.AssigningPolarMarkerStyleEventArgs _implementation;

		internal AssigningPolarMarkerStyleEventArgs(Infragistics.Controls.Charts.AssigningPolarMarkerStyleEventArgs implementation)
		{
			_implementation = implementation;
		}

		object IWidgetExternalObject.InternalObject { get { return _implementation; } }

		/// <summary>
		/// The index range and style values write through to the engine's event data.
		/// </summary>
		public int StartIndex
		{
			get { return _implementation.StartIndex; }
			set { _implementation.StartIndex = value; }
		}
		public int EndIndex
		{
			get { return _implementation.EndIndex; }
			set { _implementation.EndIndex = value; }
		}
		public object Fill
		{
			get { return _implementation.Fill; }
			set { _implementation.Fill = value; }
		}
		public object Stroke
		{
			get { return _implementation.Stroke; }
			set { _implementation.Stroke = value; }
		}
		public double Opacity
		{
			get { return _implementation.Opacity; }
			set { _implementation.Opacity = value; }
		}
	}

	/// <summary>
	/// The data of the SeriesViewerManipulation event.
	/// </summary>
	public class SeriesViewerManipulationEventArgs : EventArgs
	{
	}

	/// <summary>
	/// The data of the SelectedItemsChanged event.
	/// </summary>
	public class SelectedItemsChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Plain event data with no engine object behind it; its values live only here.
		/// </summary>
		public object NewItems { get; set; }
		public object OldItems { get; set; }
	}

	/// <summary>
	/// The data of the SelectedItemsChanging event.
	/// </summary>
	public class SelectedItemsChangingEventArgs : EventArgs
	{
		public object NewItems { get; set; }
		public object OldItems { get; set; }
		/// <summary>
		/// False until a handler sets it.
		/// </summary>
		public bool Cancel { get; set; }
	}

	/// <summary>
	/// The data of the SelectedItemChanging event.
	/// </summary>
	public class SelectedItemChangingEventArgs : EventArgs
	{
		public object NewItem { get; set; }
		public object OldItem { get; set; }
		public bool Cancel { get; set; }
	}

	/// <summary>
	/// The data of the SliceClick event.
	/// </summary>
	public class SliceClickEventArgs : EventArgs
	{
		public object Item { get; set; }
		/// <summary>
		/// 0 until set, like every unset int here.
		/// </summary>
		public int Index { get; set; }
		public bool IsSelected { get; set; }
		public bool IsExploded { get; set; }
	}

}
