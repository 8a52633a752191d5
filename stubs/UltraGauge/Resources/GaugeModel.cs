// Plain stand-in for the UltraGauge object model (Infragistics.UltraGauge.Resources) behind the gauge
// designer: gauges, scales, markers, ranges, annotations and effects as settable objects in owned
// collections. It draws nothing and computes no gauge layout.
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	public enum Measure
	{
		Percent,
		Pixels,
	}

	public enum LinearOrientation
	{
		Horizontal,
		Vertical,
	}

	public enum DialShape
	{
		Circular,
		Elliptical,
		Rectangular,
	}

	public enum SegmentMode
	{
		SevenSegment,
		FourteenSegment,
		SixteenSegment,
	}

	public enum RadialLabelOrientation
	{
		Horizontal,
		Tangential,
		Radial,
	}

	/// <summary>The control that holds the gauges (the UltraGauge control implements it).</summary>
	public interface IGaugeComponent
	{
		GaugeCollection Gauges { get; }

		GaugeAnnotationCollection Annotations { get; }

		GaugeEffectCollection Effects { get; }
	}

	/// <summary>An element of a gauge the designer can select and edit.</summary>
	public abstract class GaugeAppearanceObject
	{
		public BrushElement BrushElement { get; set; }

		public StrokeElement StrokeElement { get; set; } = new StrokeElement();

		public Shadow Shadow { get; } = new Shadow();
	}

	/// <summary>A collection that tells each element it takes who its owner is.</summary>
	public class GaugeOwnedCollection<T> : Collection<T>
	{
		private readonly Action<T> adopt;

		internal GaugeOwnedCollection(Action<T> adopt)
		{
			this.adopt = adopt;
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			this.adopt(item);
		}

		protected override void SetItem(int index, T item)
		{
			base.SetItem(index, item);
			this.adopt(item);
		}
	}

	/// <summary>The space kept free inside a gauge's bounds.</summary>
	public class Margin
	{
		public Margin()
		{
		}

		public Margin(double left, double top, double right, double bottom)
		{
			this.Left = left;
			this.Top = top;
			this.Right = right;
			this.Bottom = bottom;
		}

		public double Left { get; set; }

		public double Top { get; set; }

		public double Right { get; set; }

		public double Bottom { get; set; }

		public Measure Measure { get; set; }
	}

	public abstract class Gauge : GaugeAppearanceObject
	{
		/// <summary>The control the gauge is in (set when it is added to its Gauges).</summary>
		public IGaugeComponent GaugeComponent { get; internal set; }

		public Rectangle Bounds { get; set; }

		public Measure BoundsMeasure { get; set; }

		public double CornerExtent { get; set; }

		public Margin Margin { get; set; } = new Margin();

		/// <summary>Whether the gauge keeps a square shape inside its bounds.</summary>
		public bool Square { get; set; }
	}

	public class GaugeCollection : GaugeOwnedCollection<Gauge>
	{
		public GaugeCollection(IGaugeComponent owner)
			: base(gauge => gauge.GaugeComponent = owner)
		{
		}
	}

	public class RadialGauge : Gauge
	{
		public RadialGauge()
		{
			this.Scales = new RadialGaugeScaleCollection(this);
		}

		public DialAppearance Dial { get; } = new DialAppearance();

		/// <summary>The dial drawn over the scales.</summary>
		public DialAppearance OverDial { get; } = new DialAppearance();

		public RadialGaugeScaleCollection Scales { get; }
	}

	public class LinearGauge : Gauge
	{
		public LinearGauge()
		{
			this.Scales = new LinearGaugeScaleCollection(this);
		}

		public LinearOrientation Orientation { get; set; }

		public LinearGaugeScaleCollection Scales { get; }
	}

	/// <summary>A gauge of seven (or more) segment digits showing Text.</summary>
	public class SegmentedDigitalGauge : Gauge
	{
		public string Text { get; set; } = string.Empty;

		public int Digits { get; set; } = 6;

		public double DigitSpacing { get; set; }

		public SegmentMode Mode { get; set; }

		/// <summary>The brush of the lit segments.</summary>
		public BrushElement FontBrushElement { get; set; }

		/// <summary>The brush of the unlit segments.</summary>
		public BrushElement UnlitBrushElement { get; set; }
	}

	/// <summary>The background (or overlay) of a radial gauge.</summary>
	public class DialAppearance : GaugeAppearanceObject
	{
		public Rectangle Bounds { get; set; }

		public Measure BoundsMeasure { get; set; }

		public DialShape Shape { get; set; }

		public double CornerExtent { get; set; }

		public double CornerSplineTension { get; set; }

		public double StartAngle { get; set; }

		public double EndAngle { get; set; } = 360;

		public double InnerExtent { get; set; }

		public double Expansion { get; set; }
	}

	/// <summary>The drop shadow of an element.</summary>
	public class Shadow
	{
		public double Angle { get; set; } = 45;

		public double Depth { get; set; }

		public BrushElement BrushElement { get; set; }

		public StrokeElement StrokeElement { get; set; } = new StrokeElement();
	}

	/// <summary>A text shown on a gauge component.</summary>
	public class LabelAppearance : GaugeAppearanceObject
	{
		public string FormatString { get; set; } = string.Empty;

		public Font Font { get; set; }

		public double RotationAngle { get; set; }
	}

	public abstract class GaugeAnnotation : GaugeAppearanceObject
	{
		public IGaugeComponent GaugeComponent { get; internal set; }

		public LabelAppearance Label { get; } = new LabelAppearance();

		public Rectangle Bounds { get; set; }

		public Measure BoundsMeasure { get; set; }
	}

	public class BoxAnnotation : GaugeAnnotation
	{
		public double CornerExtent { get; set; }
	}

	public class EllipseAnnotation : GaugeAnnotation
	{
	}

	public class GaugeAnnotationCollection : GaugeOwnedCollection<GaugeAnnotation>
	{
		public GaugeAnnotationCollection(IGaugeComponent owner)
			: base(annotation => annotation.GaugeComponent = owner)
		{
		}
	}

	public abstract class GaugeEffect
	{
		public IGaugeComponent GaugeComponent { get; internal set; }
	}

	/// <summary>A shadow cast by the whole gauge.</summary>
	public class ShadowGaugeEffect : GaugeEffect
	{
		public Shadow Shadow { get; } = new Shadow();
	}

	public class GaugeEffectCollection : GaugeOwnedCollection<GaugeEffect>
	{
		public GaugeEffectCollection(IGaugeComponent owner)
			: base(effect => effect.GaugeComponent = owner)
		{
		}
	}
}

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>A drawn part of a gauge and the element it draws.</summary>
	public class GaugePrimitive
	{
		public GaugePrimitive(object element)
		{
			this.Element = element;
		}

		public object Element { get; }
	}

	public class GaugePrimitiveMouseEventArgs : System.Windows.Forms.MouseEventArgs
	{
		public GaugePrimitiveMouseEventArgs(GaugePrimitive primitive, System.Windows.Forms.MouseEventArgs e)
			: base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
		{
			this.Primitive = primitive;
		}

		public GaugePrimitive Primitive { get; }
	}

	public delegate void GaugePrimitiveMouseEventHandler(object sender, GaugePrimitiveMouseEventArgs e);
}
