using System;
using System.Collections;
using System.Collections.Generic;

using Infragistics.Controls.Charts.Messaging;
using Infragistics.Controls.Charts.Util;
using Infragistics.Controls.Charts.VisualData;
using Infragistics.Portable;
using Infragistics.Portable.Components;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Controls;
using Infragistics.Portable.Graphics.Media;

namespace Infragistics.Controls.Charts
{
	/// <summary>
	/// The sparkline: a small chart of one series of values (line, area, columns or win/loss),
	/// with an optional vertical axis showing the minimum and maximum and a horizontal axis
	/// showing the first and last labels. Its view lays it out and draws it on a container.
	/// </summary>
	internal class XamSparkline
	{
		private IEnumerable _itemsSource;
		private string _valueMemberPath;
		private string _labelMemberPath;
		private List<double> _values = new List<double>();
		private List<object> _labelColumn = new List<object>();

		public XamSparkline()
		{
			this.DisplayType = SparklineDisplayType.Line;
			this.Brush = new Brush { Fill = "#ff4d4d4d" };
			this.LineThickness = 1.5;
			this.Minimum = double.NaN;
			this.Maximum = double.NaN;
			this.HorizontalAxisVisibility = Visibility.Collapsed;
			this.VerticalAxisVisibility = Visibility.Collapsed;
			this.HorizontalAxisBrush = new Brush { Fill = "#ff989ea5" };
			this.VerticalAxisBrush = new Brush { Fill = "#ff989ea5" };
			this.Font = new FontInfo();
			this.View = new XamSparklineView(this);
		}

		/// <summary>
		/// The public control that wraps this sparkline (the sender of its events).
		/// </summary>
		internal object ExternalObject { get; set; }

		internal XamSparklineView View { get; private set; }

		#region Data

		public IEnumerable ItemsSource
		{
			get { return _itemsSource; }
			set { _itemsSource = value; this.ReadData(); }
		}

		public string ValueMemberPath
		{
			get { return _valueMemberPath; }
			set { _valueMemberPath = value; this.ReadData(); }
		}

		public string LabelMemberPath
		{
			get { return _labelMemberPath; }
			set { _labelMemberPath = value; this.ReadData(); }
		}

		/// <summary>
		/// The plotted values, in item order (NaN where an item has none).
		/// </summary>
		internal IList<double> Values
		{
			get { return _values; }
		}

		/// <summary>
		/// The items' labels, in item order; empty while there is no label path.
		/// </summary>
		internal IList<object> LabelColumn
		{
			get { return _labelColumn; }
		}

		/// <summary>
		/// Reads the values and labels again (after the items or paths change, or the items did).
		/// </summary>
		public void ReadData()
		{
			_values = new List<double>();
			foreach (object value in SparklineDataReader.ReadColumn(_itemsSource, _valueMemberPath))
			{
				_values.Add(SparklineDataReader.ToDouble(value));
			}
			_labelColumn = string.IsNullOrEmpty(_labelMemberPath) ? new List<object>() : SparklineDataReader.ReadColumn(_itemsSource, _labelMemberPath);
			this.Refresh();
		}

		#endregion // Data

		#region Appearance

		public SparklineDisplayType DisplayType { get; set; }
		public Brush Brush { get; set; }

		/// <summary>
		/// Fills the columns of negative values (the Brush when null).
		/// </summary>
		public Brush NegativeBrush { get; set; }
		public double LineThickness { get; set; }

		/// <summary>
		/// The bottom and top of the value scale; NaN takes them from the data.
		/// </summary>
		public double Minimum { get; set; }
		public double Maximum { get; set; }

		public Visibility HorizontalAxisVisibility { get; set; }
		public Visibility VerticalAxisVisibility { get; set; }
		public Brush HorizontalAxisBrush { get; set; }
		public Brush VerticalAxisBrush { get; set; }

		/// <summary>
		/// The axis labels' colour (the default text brush when null).
		/// </summary>
		public Brush TextColor { get; set; }

		/// <summary>
		/// Formats the horizontal axis's labels and the vertical axis's values.
		/// </summary>
		public BindingFormatter HorizontalBindingFormatter { get; set; }
		public BindingFormatter VerticalBindingFormatter { get; set; }

		public FontInfo Font { get; set; }

		internal FontInfo GetFontInfo()
		{
			return this.Font;
		}

		internal static Brush GetDefaultTextBrush()
		{
			return new Brush { Fill = "#ff666666" };
		}

		#endregion // Appearance

		#region Scale

		/// <summary>
		/// The Minimum, or the smallest value when it is NaN (0 without values).
		/// </summary>
		public double ActualMinimum
		{
			get { return double.IsNaN(this.Minimum) ? this.DataRange(true) : this.Minimum; }
		}

		public double ActualMaximum
		{
			get { return double.IsNaN(this.Maximum) ? this.DataRange(false) : this.Maximum; }
		}

		private double DataRange(bool minimum)
		{
			double result = double.NaN;
			foreach (double v in _values)
			{
				if (!double.IsNaN(v) && (double.IsNaN(result) || (minimum ? v < result : v > result)))
				{
					result = v;
				}
			}
			return double.IsNaN(result) ? 0 : result;
		}

		#endregion // Scale

		#region FormatLabel

		public event SparklineFormatLabelEventHandler FormatLabel;

		internal bool HasFormatLabel()
		{
			return this.FormatLabel != null;
		}

		/// <summary>
		/// Lets the FormatLabel handlers give the label of a value; null when none does.
		/// </summary>
		internal object RaiseFormatLabel(object value)
		{
			SparklineFormatLabelEventHandler handler = this.FormatLabel;
			if (handler == null)
			{
				return null;
			}
			SparklineFormatLabelEventArgs args = new SparklineFormatLabelEventArgs { Value = value };
			handler(this.ExternalObject ?? this, args);
			return args.Label;
		}

		#endregion // FormatLabel

		#region ToolTip

		/// <summary>
		/// The first, last, highest and lowest of the values (NaN values left out).
		/// </summary>
		internal SparklineToolTipContext GetToolTipContext()
		{
			SparklineToolTipContext context = new SparklineToolTipContext { First = double.NaN, Last = double.NaN, High = double.NaN, Low = double.NaN };
			foreach (double v in _values)
			{
				if (double.IsNaN(v))
				{
					continue;
				}
				if (double.IsNaN(context.First)) context.First = v;
				context.Last = v;
				if (double.IsNaN(context.High) || v > context.High) context.High = v;
				if (double.IsNaN(context.Low) || v < context.Low) context.Low = v;
			}
			return context;
		}

		/// <summary>
		/// The tooltip for the pointer at the point; null when it is outside the plot area.
		/// </summary>
		internal ToolTipMessage CreateToolTipMessage(Point position)
		{
			if (!this.View.Viewport.Contains(position))
			{
				return null;
			}
			return new ToolTipMessage { Position = position, Context = this.GetToolTipContext() };
		}

		#endregion // ToolTip

		#region Container

		/// <summary>
		/// Gives the sparkline the container to draw on (null takes it away).
		/// </summary>
		public void ProvideContainer(object container)
		{
			this.View.OnContainerProvided(container as ComponentContainer);
		}

		/// <summary>
		/// Draws again, when the container runs its pending work.
		/// </summary>
		public void Refresh()
		{
			this.View.Invalidate();
		}

		/// <summary>
		/// Draws now what is pending.
		/// </summary>
		public void Flush()
		{
			this.View.Flush();
		}

		internal SparklineVisualData ExportVisualData()
		{
			return this.View.ExportVisualData();
		}

		#endregion // Container
	}
}
