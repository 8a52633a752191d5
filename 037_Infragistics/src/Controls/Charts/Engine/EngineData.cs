// Plain stand-in for the data chart engine (Infragistics.Controls.Charts): data contexts of
// series items and pie slices, axis ranges, legends and the chart control, holding what the
// part's code reads and writes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Infragistics.Portable;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Charts
{
	/// <summary>
	/// What a series' legend item or tooltip is drawn for: the series, the item and its brushes.
	/// </summary>
	internal partial class DataContext
	{
		public object Series { get; set; }
		public object Item { get; set; }
		public string ItemLabel { get; set; }
		public Brush ItemBrush { get; set; }
		public Brush ActualItemBrush { get; set; }
		public Brush Outline { get; set; }
		public double Thickness { get; set; }

		/// <summary>
		/// The context handed to public handlers (this one).
		/// </summary>
		public object ToExternalContext()
		{
			return this;
		}
	}

	internal partial class PieSliceDataContext : DataContext
	{
		public PieSliceDataContext()
		{
			this.Opacity = double.NaN;
		}

		public Slice Slice { get; set; }
		public bool IsOthersSlice { get; set; }
		public object LegendLabel { get; set; }
		public double Opacity { get; set; }
	}

	/// <summary>
	/// The range of values an axis is to show.
	/// </summary>
	internal partial class AxisRange
	{
		public AxisRange(double minimum, double maximum)
		{
			this.Minimum = minimum;
			this.Maximum = maximum;
		}

		public double Minimum { get; private set; }
		public double Maximum { get; private set; }
	}

	/// <summary>
	/// The series' items as a list (its Count is the number of items).
	/// </summary>
	internal partial class FastItemsSource
	{
		private readonly IList _items;

		public FastItemsSource(IEnumerable items)
		{
			_items = new List<object>();
			if (items != null)
			{
				foreach (object item in items) _items.Add(item);
			}
		}

		public int Count { get { return _items.Count; } }

		public object this[int index] { get { return _items[index]; } }
	}

	internal partial class LegendBase : Control, IWidgetInternalObject
	{
		public object ExternalObject { get; set; }
	}

	internal partial class Legend : LegendBase
	{
	}

	internal partial class LegendBaseView
	{
		public LegendBaseView(LegendBase model)
		{
			this.Model = model;
		}

		public LegendBase Model { get; private set; }
	}

	internal partial class FinancialLegendView : LegendBaseView
	{
		public FinancialLegendView(LegendBase model) : base(model) { }
	}

	internal partial class LegendBaseViewManager
	{
		public LegendBaseViewManager(LegendBaseView owner)
		{
			this.Owner = owner;
		}

		public LegendBaseView Owner { get; private set; }
	}
}
