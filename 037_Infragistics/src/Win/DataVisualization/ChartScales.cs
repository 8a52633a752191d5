using System;
using System.ComponentModel;
using Infragistics.Portable.Runtime;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// The size scale of a bubble or proportional symbol series (wraps the engine's).
	/// </summary>
	public class SizeScale : IWidgetExternalObject
	{
		internal readonly Infragistics.Controls.Charts.SizeScale _implementation;

		public SizeScale() : this(new Infragistics.Controls.Charts.SizeScale()) { }

		internal SizeScale(Infragistics.Controls.Charts.SizeScale implementation)
		{
			_implementation = implementation;
			implementation.ExternalObject = this;
		}

		object IWidgetExternalObject.InternalObject { get { return _implementation; } }

		public double MinimumValue { get { return _implementation.MinimumValue; } set { _implementation.MinimumValue = value; } }
		public double MaximumValue { get { return _implementation.MaximumValue; } set { _implementation.MaximumValue = value; } }
		public bool IsLogarithmic { get { return _implementation.IsLogarithmic; } set { _implementation.IsLogarithmic = value; } }
	}

	/// <summary>
	/// The brushes a series fills its items with by value (wraps the engine's).
	/// </summary>
	public class BrushScale : IWidgetExternalObject
	{
		internal readonly Infragistics.Controls.Charts.BrushScale _implementation;

		public BrushScale() : this(new Infragistics.Controls.Charts.BrushScale()) { }

		internal BrushScale(Infragistics.Controls.Charts.BrushScale implementation)
		{
			_implementation = implementation;
			implementation.ExternalObject = this;
		}

		object IWidgetExternalObject.InternalObject { get { return _implementation; } }
	}

	public class ValueBrushScale : BrushScale
	{
		public ValueBrushScale() : this(new Infragistics.Controls.Charts.ValueBrushScale()) { }

		internal ValueBrushScale(Infragistics.Controls.Charts.ValueBrushScale implementation) : base(implementation) { }

		private Infragistics.Controls.Charts.ValueBrushScale Implementation
		{
			get { return (Infragistics.Controls.Charts.ValueBrushScale)_implementation; }
		}

		public double MinimumValue { get { return this.Implementation.MinimumValue; } set { this.Implementation.MinimumValue = value; } }
		public double MaximumValue { get { return this.Implementation.MaximumValue; } set { this.Implementation.MaximumValue = value; } }
	}

	/// <summary>
	/// The colours a scatter area series fills by value (wraps the engine's).
	/// </summary>
	public class ColorScale : IWidgetExternalObject
	{
		internal readonly Infragistics.Controls.Charts.ColorScale _implementation;

		internal ColorScale(Infragistics.Controls.Charts.ColorScale implementation)
		{
			_implementation = implementation;
			implementation.ExternalObject = this;
		}

		object IWidgetExternalObject.InternalObject { get { return _implementation; } }
	}

	/// <summary>
	/// Picks a style per item (wraps the engine's).
	/// </summary>
	public class StyleSelector : IWidgetExternalObject
	{
		internal readonly Infragistics.Controls.Charts.StyleSelector _implementation;

		public StyleSelector() : this(new Infragistics.Controls.Charts.StyleSelector()) { }

		internal StyleSelector(Infragistics.Controls.Charts.StyleSelector implementation)
		{
			_implementation = implementation;
			implementation.ExternalObject = this;
		}

		object IWidgetExternalObject.InternalObject { get { return _implementation; } }
	}

	/// <summary>
	/// The fill, outline, thickness and opacity of shapes; tells when one of them changes.
	/// </summary>
	public class Style : INotifyPropertyChanged
	{
		private Brush _fill;
		private Brush _stroke;
		private double _strokeThickness = double.NaN;
		private double _opacity = double.NaN;

		public event PropertyChangedEventHandler PropertyChanged;

		public Brush Fill { get { return _fill; } set { _fill = value; this.OnPropertyChanged("Fill"); } }
		public Brush Stroke { get { return _stroke; } set { _stroke = value; this.OnPropertyChanged("Stroke"); } }
		public double StrokeThickness { get { return _strokeThickness; } set { _strokeThickness = value; this.OnPropertyChanged("StrokeThickness"); } }
		public double Opacity { get { return _opacity; } set { _opacity = value; this.OnPropertyChanged("Opacity"); } }

		private void OnPropertyChanged(string name)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}

		/// <summary>
		/// The platform style with this style's settings (null for null).
		/// </summary>
		internal static Infragistics.Portable.Components.UI.Style ToStyle(Style style)
		{
			if (style == null)
			{
				return null;
			}
			return new Infragistics.Portable.Components.UI.Style
			{
				Fill = Brush.ToBrush(style.Fill),
				Stroke = Brush.ToBrush(style.Stroke),
				StrokeThickness = style.StrokeThickness,
				Opacity = style.Opacity
			};
		}

		/// <summary>
		/// A style with the platform style's settings (null for null).
		/// </summary>
		internal static Style FromStyle(Infragistics.Portable.Components.UI.Style style)
		{
			if (style == null)
			{
				return null;
			}
			return new Style
			{
				_fill = Brush.FromBrush(style.Fill),
				_stroke = Brush.FromBrush(style.Stroke),
				_strokeThickness = style.StrokeThickness,
				_opacity = style.Opacity
			};
		}
	}

	/// <summary>
	/// How markers that would overlap are kept apart.
	/// </summary>
	public enum CollisionAvoidanceType { None, Omit, Fade, OmitAndShift, FadeAndShift }

	public delegate void AssigningScatterStyleEventHandler(object sender, AssigningScatterStyleEventArgs e);
	public delegate void AssigningScatterMarkerStyleEventHandler(object sender, AssigningScatterMarkerStyleEventArgs e);
	public delegate void AssigningShapeStyleEventHandler(object sender, AssigningShapeStyleEventArgs e);
	public delegate void AssigningShapeMarkerStyleEventHandler(object sender, AssigningShapeMarkerStyleEventArgs e);

	/// <summary>
	/// The style of the items a series is about to draw (wraps the engine's); handlers may change it.
	/// </summary>
	public abstract class AssigningSeriesStyleEventArgsBase : EventArgs, IWidgetExternalObject
	{
		private readonly Infragistics.Controls.Charts.AssigningSeriesStyleEventArgsBase _implementation;

		internal AssigningSeriesStyleEventArgsBase(Infragistics.Controls.Charts.AssigningSeriesStyleEventArgsBase implementation)
		{
			_implementation = implementation;
		}

		object IWidgetExternalObject.InternalObject { get { return _implementation; } }

		public int StartIndex { get { return _implementation.StartIndex; } set { _implementation.StartIndex = value; } }
		public int EndIndex { get { return _implementation.EndIndex; } set { _implementation.EndIndex = value; } }
		public object Item { get { return _implementation.Item; } set { _implementation.Item = value; } }
		public object Fill { get { return _implementation.Fill; } set { _implementation.Fill = value; } }
		public object Stroke { get { return _implementation.Stroke; } set { _implementation.Stroke = value; } }
		public double Opacity { get { return _implementation.Opacity; } set { _implementation.Opacity = value; } }
	}

	public class AssigningScatterStyleEventArgs : AssigningSeriesStyleEventArgsBase
	{
		internal AssigningScatterStyleEventArgs(Infragistics.Controls.Charts.AssigningScatterStyleEventArgs implementation) : base(implementation) { }
	}

	public class AssigningScatterMarkerStyleEventArgs : AssigningSeriesStyleEventArgsBase
	{
		internal AssigningScatterMarkerStyleEventArgs(Infragistics.Controls.Charts.AssigningScatterMarkerStyleEventArgs implementation) : base(implementation) { }
	}

	public class AssigningShapeStyleEventArgs : AssigningSeriesStyleEventArgsBase
	{
		internal AssigningShapeStyleEventArgs(Infragistics.Controls.Charts.AssigningShapeStyleEventArgs implementation) : base(implementation) { }
	}

	public class AssigningShapeMarkerStyleEventArgs : AssigningSeriesStyleEventArgsBase
	{
		internal AssigningShapeMarkerStyleEventArgs(Infragistics.Controls.Charts.AssigningShapeMarkerStyleEventArgs implementation) : base(implementation) { }
	}

	/// <summary>
	/// A control whose annotation layers can be cleared at once.
	/// </summary>
	internal interface IAnnotationLayerOwner
	{
		void HideAnnotations();
	}

	public delegate void TooltipShowingEventHandler(object sender, TooltipShowingEventArgs e);

	/// <summary>
	/// A tooltip is about to show: the item under the pointer and the content shown.
	/// </summary>
	public class TooltipShowingEventArgs : EventArgs
	{
		public TooltipShowingEventArgs(object item, object content)
		{
			this.Item = item;
			this.Content = content;
		}

		public object Item { get; private set; }
		public object Content { get; set; }
	}

	/// <summary>
	/// The tooltip content a control shows; the control relays its ProxyTooltipShowing as
	/// TooltipShowing (this stand-in shows no tooltip, so nothing raises it).
	/// </summary>
	internal class CompositeTooltipProxy : Infragistics.Portable.CompositeCustomContent
	{
		public CompositeTooltipProxy(System.Windows.Forms.Control host)
		{
			this.Host = host;
		}

		public System.Windows.Forms.Control Host { get; private set; }

		public event TooltipShowingEventHandler ProxyTooltipShowing;

		/// <summary>
		/// Closes the tooltip and lets go of the host.
		/// </summary>
		public void Destroy()
		{
			this.EnsureHidden();
			this.Host = null;
		}
	}
}
