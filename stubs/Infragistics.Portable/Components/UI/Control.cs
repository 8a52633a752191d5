// Stand-in for the suite's portable platform (Infragistics.Portable.Components.UI): the base of
// visual elements (visibility, opacity, canvas position, render transform, tag) and of controls.
using Infragistics.Portable.Graphics.Media;

namespace Infragistics.Portable.Components.UI
{
	public enum Visibility
	{
		Visible = 0,
		Collapsed = 1,
	}

	public enum HorizontalAlignment
	{
		Left,
		Center,
		Right,
		Stretch,
	}

	/// <summary>
	/// A shape's look: fill, stroke, stroke thickness and opacity (NaN thickness or opacity, and
	/// null brushes, leave the shape's own).
	/// </summary>
	public class Style
	{
		public Style()
		{
			this.StrokeThickness = double.NaN;
			this.Opacity = double.NaN;
		}

		public Brush Fill { get; set; }
		public Brush Stroke { get; set; }
		public double StrokeThickness { get; set; }
		public double Opacity { get; set; }
	}

	/// <summary>
	/// Any visual element (the base of FrameworkElement).
	/// </summary>
	public class UIElement : DependencyObject
	{
	}

	public class FrameworkElement : UIElement
	{
		public FrameworkElement()
		{
			_opacity = 1d;
			this.Visibility = Visibility.Visible;
		}

		public Visibility Visibility { get; set; }
		private double _opacity;

		public double Opacity
		{
			get { return _opacity; }
			set
			{
				if (_opacity != value)
				{
					_opacity = value;
					this.OnOpacityChanged();
				}
			}
		}

		/// <summary>
		/// The opacity was changed (not called for the default).
		/// </summary>
		protected virtual void OnOpacityChanged() { }
		public double CanvasLeft { get; set; }
		public double CanvasTop { get; set; }
		public double CanvasZIndex { get; set; }
		public Transform RenderTransform { get; set; }
		public object Tag { get; set; }
		public object DataContext { get; set; }

		/// <summary>
		/// What the element shows (drawn with ContentTemplate).
		/// </summary>
		public object Content { get; set; }
		public Infragistics.Portable.Components.Data.DataTemplate ContentTemplate { get; set; }
	}

	public class Control : FrameworkElement
	{
		/// <summary>
		/// The key the control's default style is looked up by (its own type).
		/// </summary>
		public object DefaultStyleKey { get; set; }
	}
}
