using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Portable.Runtime;
using CustomContentUpdateInfo = Infragistics.Portable.CustomContentUpdateInfo;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// The series of a chart (wraps the engine's collection: adding or removing here adds or
	/// removes the engine series).
	/// </summary>
	public class SeriesCollection : ObservableCollection<Series>, IWidgetExternalObject
	{
		private readonly Infragistics.Controls.Charts.SeriesCollection _implementation;

		internal SeriesCollection(Infragistics.Controls.Charts.SeriesCollection implementation)
		{
			_implementation = implementation;
		}

		object IWidgetExternalObject.InternalObject
		{
			get { return _implementation; }
		}

		protected override void InsertItem(int index, Series item)
		{
			base.InsertItem(index, item);
			_implementation.Insert(Math.Min(index, _implementation.Count), item.Implementation);
		}

		protected override void RemoveItem(int index)
		{
			Series item = this[index];
			base.RemoveItem(index);
			_implementation.Remove(item.Implementation);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			_implementation.Clear();
		}
	}

	/// <summary>
	/// The fragments of a stacked series (adding here adds to the engine series' fragments).
	/// </summary>
	public class StackedSeriesCollection : ObservableCollection<StackedFragmentSeries>
	{
		private readonly Infragistics.Controls.Charts.StackedSeriesBase _owner;

		internal StackedSeriesCollection(Infragistics.Controls.Charts.StackedSeriesBase owner)
		{
			_owner = owner;
		}

		/// <summary>
		/// Series.AxisFromId, for the stacked series whose Series property names this collection.
		/// </summary>
		internal Axis AxisFromId(AxesCollection axes, Guid id, Axis current)
		{
			return Series.AxisFromId(axes, id, current);
		}

		protected override void InsertItem(int index, StackedFragmentSeries item)
		{
			base.InsertItem(index, item);
			_owner.Series.Insert(Math.Min(index, _owner.Series.Count), item.Implementation);
		}

		protected override void RemoveItem(int index)
		{
			StackedFragmentSeries item = this[index];
			base.RemoveItem(index);
			_owner.Series.Remove(item.Implementation);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			_owner.Series.Clear();
		}
	}

	/// <summary>
	/// A stacked line series.
	/// </summary>
	public class StackedLineSeries : HorizontalStackedSeriesBase
	{
		public StackedLineSeries() : this(new Infragistics.Controls.Charts.StackedLineSeries())
		{
		}

		internal StackedLineSeries(Infragistics.Controls.Charts.StackedLineSeries impl) : base(impl)
		{
		}
	}

	/// <summary>
	/// Gives the values at which contour lines are drawn.
	/// </summary>
	public abstract class ContourValueResolver
	{
	}

	/// <summary>
	/// The base of the chart legends: a control showing the engine legend.
	/// </summary>
	public abstract class LegendBase : DVBaseControl, IWidgetExternalObject
	{
		internal readonly Infragistics.Controls.Charts.LegendBase _implementation;

		internal LegendBase(Infragistics.Controls.Charts.LegendBase impl)
		{
			_implementation = impl;
			impl.ExternalObject = this;
		}

		object IWidgetExternalObject.InternalObject
		{
			get { return _implementation; }
		}

		/// <summary>
		/// Sets every property back to its default.
		/// </summary>
		public virtual void Reset()
		{
		}
	}

	/// <summary>
	/// The host of a legend's items: the legend control itself.
	/// </summary>
	internal class CompositeContentProxy : Infragistics.Portable.CompositeCustomContent
	{
		public CompositeContentProxy(Control host)
		{
			this.Host = host;
		}

		public Control Host { get; private set; }
	}

	public delegate void ChartTooltipContentHandler(object sender, ChartTooltipContentEventArgs e);

	/// <summary>
	/// What a chart tooltip handler gets: the item the pointer is over and the control to show.
	/// </summary>
	public class ChartTooltipContentEventArgs : TooltipContentEventArgsBase
	{
		public object DataContext { get; internal set; }
	}

	/// <summary>
	/// Builds a series' tooltip: a default tooltip control listing the item's values, which the
	/// GetContent handler may replace or change.
	/// </summary>
	internal class ChartTooltipContent : TooltipContentBase
	{
		public ChartTooltipContentHandler GetContent { get; set; }

		protected override object UpdateContentCore(object currenData, object currentContent, CustomContentUpdateInfo updateInfo)
		{
			ChartTooltipContentEventArgs args = new ChartTooltipContentEventArgs { DataContext = currenData, CurrentContent = currentContent as Control, UpdateInfo = updateInfo };
			if (args.CurrentContent == null)
			{
				args.CurrentContent = new DefaultTooltipControl();
			}
			DefaultTooltipControl control = args.CurrentContent as DefaultTooltipControl;
			if (control != null)
			{
				DefaultTooltipInfo info = new DefaultTooltipInfo();
				info.DataDictionary.Add("Value", Convert.ToString(currenData, CultureInfo.CurrentCulture));
				control.UpdateTooltip(info, false);
			}
			if (this.GetContent != null)
			{
				this.GetContent(args, args);
			}
			return args.CurrentContent;
		}
	}
}

namespace Infragistics.Win.DataVisualization.UltraWinDataChart.Design
{
	/// <summary>
	/// Shows an axis property as the axis' name in the property grid.
	/// </summary>
	public class AxisConverter : TypeConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			Axis axis = value as Axis;
			if (destinationType == typeof(string) && axis != null)
			{
				return string.IsNullOrEmpty(axis.Name) ? axis.GetType().Name : axis.Name;
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// A chart showing series on axes.
	/// </summary>
	public abstract class SeriesViewer : DVBaseControl
	{
		internal SeriesViewer()
		{
			this.Axes = new AxesCollection(this);
		}

		/// <summary>
		/// Wraps the engine's chart; its series are this control's Series.
		/// </summary>
		internal SeriesViewer(Infragistics.Controls.SeriesViewer impl) : this()
		{
			this._implementation = impl;
			impl.ExternalObject = this;
			this.Series = new SeriesCollection(impl.Series);
		}

		internal readonly Infragistics.Controls.SeriesViewer _implementation;

		internal Infragistics.Controls.SeriesViewer Implementation
		{
			get { return this._implementation; }
		}

		/// <summary>
		/// The series the chart shows.
		/// </summary>
		public SeriesCollection Series { get; private set; }

		public AxesCollection Axes { get; private set; }

		/// <summary>
		/// Sets every property back to its default.
		/// </summary>
		public virtual void Reset()
		{
		}
	}

	/// <summary>
	/// The data chart control (the public wrapper of the engine's chart).
	/// </summary>
	public class UltraDataChart : SeriesViewer, IWidgetExternalObject
	{
		internal readonly Infragistics.Controls.Charts.XamDataChart _implementation;

		internal UltraDataChart(Infragistics.Controls.Charts.XamDataChart impl)
		{
			_implementation = impl;
			impl.ExternalObject = this;
		}

		object IWidgetExternalObject.InternalObject
		{
			get { return _implementation; }
		}
	}
}
