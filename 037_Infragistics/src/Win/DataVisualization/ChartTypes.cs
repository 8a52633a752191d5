using System;
using System.Collections.ObjectModel;
using Infragistics.Portable.Runtime;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// A series of the data chart: the public wrapper of an engine series.
	/// </summary>
	public abstract class Series : IWidgetExternalObject
	{
		internal Infragistics.Controls.Charts.Series _implementation;

		internal Series(Infragistics.Controls.Charts.Series impl)
		{
			this._implementation = impl;
			impl.ExternalObject = this;
		}

		internal Infragistics.Controls.Charts.Series Implementation
		{
			get { return this._implementation; }
		}

		object IWidgetExternalObject.InternalObject
		{
			get { return this._implementation; }
		}

		public string Name
		{
			get { return this._implementation.Name; }
			set { this._implementation.Name = value; }
		}

		public object Title
		{
			get { return this._implementation.Title; }
			set { this._implementation.Title = value; }
		}

		/// <summary>
		/// Whether the series is an annotation layer (crosshairs, tooltips, callouts) over the others.
		/// </summary>
		public bool IsAnnotationLayer
		{
			get { return this._implementation is Infragistics.Controls.Charts.AnnotationLayer; }
		}

		/// <summary>
		/// Sets every property back to its default.
		/// </summary>
		public virtual void Reset()
		{
		}

		/// <summary>
		/// Links the series to the axes whose ids it holds (after loading).
		/// </summary>
		internal virtual void FixupAxisReferences(AxesCollection axes)
		{
		}

		internal virtual void SetAxisProperty(string propName, Axis result, bool setId = true)
		{
		}

		/// <summary>
		/// The axis with the id: the current one when it has it, else the collection's.
		/// </summary>
		internal static Axis AxisFromId(AxesCollection axes, Guid id, Axis current)
		{
			if (current != null && current.Id == id)
			{
				return current;
			}
			if (axes != null)
			{
				foreach (Axis axis in axes)
				{
					if (axis.Id == id)
					{
						return axis;
					}
				}
			}
			return null;
		}
	}

	public abstract class MarkerSeries : Series
	{
		internal MarkerSeries(Infragistics.Controls.Charts.MarkerSeries impl) : base(impl) { }
	}

	public abstract class CategorySeries : MarkerSeries
	{
		internal CategorySeries(Infragistics.Controls.Charts.CategorySeries impl) : base(impl) { }
	}

	public abstract class AnchoredCategorySeries : CategorySeries
	{
		internal AnchoredCategorySeries(Infragistics.Controls.Charts.AnchoredCategorySeries impl) : base(impl) { }
	}

	public abstract class RangeCategorySeries : CategorySeries
	{
		internal RangeCategorySeries(Infragistics.Controls.Charts.RangeCategorySeries impl) : base(impl) { }
	}

	/// <summary>
	/// An axis of the data chart: the public wrapper of an engine axis, known by its id.
	/// </summary>
	public abstract class Axis : IWidgetExternalObject
	{
		internal Axis(Infragistics.Controls.Charts.Axis impl)
		{
			this.Id = Guid.NewGuid();
			this._implementation = impl;
			impl.ExternalObject = this;
		}

		internal readonly Infragistics.Controls.Charts.Axis _implementation;

		internal Infragistics.Controls.Charts.Axis Implementation
		{
			get { return this._implementation; }
		}

		object IWidgetExternalObject.InternalObject
		{
			get { return this._implementation; }
		}

		public Guid Id { get; set; }

		public string Name { get; set; }

		/// <summary>
		/// The chart the axis belongs to (set when it is added to the chart's axes).
		/// </summary>
		public SeriesViewer SeriesViewer { get; internal set; }
	}

	/// <summary>
	/// A numeric axis: the range set on it, and the actual range it shows (the set range, else the
	/// one its data gives it).
	/// </summary>
	public abstract class NumericAxisBase : Axis
	{
		internal NumericAxisBase(Infragistics.Controls.Charts.NumericAxisBase impl) : base(impl) { }

		internal new Infragistics.Controls.Charts.NumericAxisBase Implementation { get { return (Infragistics.Controls.Charts.NumericAxisBase)this._implementation; } }

		public double MinimumValue
		{
			get { return this.Implementation.MinimumValue; }
			set { this.Implementation.MinimumValue = value; }
		}

		public double MaximumValue
		{
			get { return this.Implementation.MaximumValue; }
			set { this.Implementation.MaximumValue = value; }
		}

		public double Interval
		{
			get { return this.Implementation.Interval; }
			set { this.Implementation.Interval = value; }
		}

		public double ActualMinimumValue { get { return this.Implementation.ActualMinimumValue; } }
		public double ActualMaximumValue { get { return this.Implementation.ActualMaximumValue; } }
		public double ActualInterval { get { return this.Implementation.ActualInterval; } }
	}

	public class NumericXAxis : NumericAxisBase
	{
		public NumericXAxis() : base(new Infragistics.Controls.Charts.NumericXAxis()) { }
		internal NumericXAxis(Infragistics.Controls.Charts.NumericXAxis impl) : base(impl) { }
		internal new Infragistics.Controls.Charts.NumericXAxis Implementation { get { return (Infragistics.Controls.Charts.NumericXAxis)this._implementation; } }
	}

	public class NumericYAxis : NumericAxisBase
	{
		public NumericYAxis() : base(new Infragistics.Controls.Charts.NumericYAxis()) { }
		internal NumericYAxis(Infragistics.Controls.Charts.NumericYAxis impl) : base(impl) { }
		internal new Infragistics.Controls.Charts.NumericYAxis Implementation { get { return (Infragistics.Controls.Charts.NumericYAxis)this._implementation; } }
	}

	public class NumericAngleAxis : NumericAxisBase
	{
		public NumericAngleAxis() : base(new Infragistics.Controls.Charts.NumericAngleAxis()) { }
		internal new Infragistics.Controls.Charts.NumericAngleAxis Implementation { get { return (Infragistics.Controls.Charts.NumericAngleAxis)this._implementation; } }
	}

	public class NumericRadiusAxis : NumericAxisBase
	{
		public NumericRadiusAxis() : base(new Infragistics.Controls.Charts.NumericRadiusAxis()) { }
		internal new Infragistics.Controls.Charts.NumericRadiusAxis Implementation { get { return (Infragistics.Controls.Charts.NumericRadiusAxis)this._implementation; } }
	}

	public abstract class CategoryAxisBase : Axis
	{
		internal CategoryAxisBase(Infragistics.Controls.Charts.CategoryAxisBase impl) : base(impl) { }
		internal new Infragistics.Controls.Charts.CategoryAxisBase Implementation { get { return (Infragistics.Controls.Charts.CategoryAxisBase)this._implementation; } }
	}

	public class CategoryXAxis : CategoryAxisBase
	{
		public CategoryXAxis() : base(new Infragistics.Controls.Charts.CategoryXAxis()) { }
	}

	public class CategoryYAxis : CategoryAxisBase
	{
		public CategoryYAxis() : base(new Infragistics.Controls.Charts.CategoryYAxis()) { }
		internal new Infragistics.Controls.Charts.CategoryYAxis Implementation { get { return (Infragistics.Controls.Charts.CategoryYAxis)this._implementation; } }
	}

	public class CategoryAngleAxis : CategoryAxisBase
	{
		public CategoryAngleAxis() : base(new Infragistics.Controls.Charts.CategoryAngleAxis()) { }
		internal new Infragistics.Controls.Charts.CategoryAngleAxis Implementation { get { return (Infragistics.Controls.Charts.CategoryAngleAxis)this._implementation; } }
	}

	/// <summary>
	/// The axes of a chart; an axis added here belongs to the chart.
	/// </summary>
	public class AxesCollection : ObservableCollection<Axis>
	{
		private readonly SeriesViewer _owner;

		public AxesCollection()
		{
		}

		internal AxesCollection(SeriesViewer owner)
		{
			_owner = owner;
		}

		protected override void InsertItem(int index, Axis item)
		{
			if (_owner != null)
			{
				item.SeriesViewer = _owner;
			}
			base.InsertItem(index, item);
		}

		protected override void RemoveItem(int index)
		{
			if (_owner != null && this[index].SeriesViewer == _owner)
			{
				this[index].SeriesViewer = null;
			}
			base.RemoveItem(index);
		}
	}
}
