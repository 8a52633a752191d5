// Plain stand-in for the UltraGauge object model's scales, axes, markers and ranges
// (Infragistics.UltraGauge.Resources): settable values only, no layout or drawing.
using System;
using System.Collections.ObjectModel;

namespace Infragistics.UltraGauge.Resources
{
	public abstract class Axis
	{
		/// <summary>The first value of the axis (a number, or a DateTime on a time axis).</summary>
		public abstract object GetStartValue();

		public abstract object GetEndValue();
	}

	public class NumericAxis : Axis
	{
		public override object GetStartValue()
		{
			return this.StartValue;
		}

		public override object GetEndValue()
		{
			return this.EndValue;
		}

		public double StartValue { get; set; }

		public double EndValue { get; set; } = 100;

		public double TickmarkInterval { get; set; } = 10;
	}

	public class TimeAxis : Axis
	{
		public override object GetStartValue()
		{
			return this.StartValue;
		}

		public override object GetEndValue()
		{
			return this.EndValue;
		}

		public DateTime StartValue { get; set; } = DateTime.Today;

		public DateTime EndValue { get; set; } = DateTime.Today.AddHours(12);

		public TimeSpan TickmarkInterval { get; set; } = TimeSpan.FromHours(1);
	}

	/// <summary>The tick marks of a scale: from StartExtent to EndExtent, every Frequency axis units.</summary>
	public class GaugeScaleTickmarkAppearance : GaugeAppearanceObject
	{
		public double StartExtent { get; set; }

		public double EndExtent { get; set; }

		public double Frequency { get; set; } = 1;

		public double PostInitial { get; set; }

		public double PreTerminal { get; set; }
	}

	public class RadialGaugeScaleTickmarkAppearance : GaugeScaleTickmarkAppearance
	{
		public double StartWidth { get; set; } = 1;

		public double EndWidth { get; set; } = 1;
	}

	public class LinearGaugeScaleTickmarkAppearance : GaugeScaleTickmarkAppearance
	{
		public double StartWidth { get; set; } = 1;

		public double EndWidth { get; set; } = 1;
	}

	/// <summary>The value labels of a scale.</summary>
	public class GaugeScaleLabelsAppearance : LabelAppearance
	{
		public double Extent { get; set; }

		public double Frequency { get; set; } = 1;

		public double PostInitial { get; set; }

		public double PreTerminal { get; set; }
	}

	public class RadialGaugeScaleLabelsAppearance : GaugeScaleLabelsAppearance
	{
		public RadialLabelOrientation Orientation { get; set; }

		public double SpanMaximum { get; set; }
	}

	public class LinearGaugeScaleLabelsAppearance : GaugeScaleLabelsAppearance
	{
	}

	public abstract class GaugeScale : GaugeAppearanceObject
	{
		/// <summary>The gauge the scale is in (set when it is added to the gauge's Scales).</summary>
		public Gauge Gauge { get; internal set; }

		public Axis Axis { get; set; } = new NumericAxis();

		public abstract GaugeScaleLabelsAppearance GetLabels();

		public abstract GaugeScaleTickmarkAppearance GetMajorTickmarks();

		public abstract GaugeScaleTickmarkAppearance GetMinorTickmarks();
	}

	public class RadialGaugeScale : GaugeScale
	{
		public RadialGaugeScale()
		{
			this.Markers = new GaugeMarkerCollection<RadialGaugeMarker>(this);
			this.Ranges = new GaugeRangeCollection<RadialGaugeRange>(this);
		}

		public GaugeMarkerCollection<RadialGaugeMarker> Markers { get; }

		public GaugeRangeCollection<RadialGaugeRange> Ranges { get; }

		public double StartAngle { get; set; } = 135;

		public double EndAngle { get; set; } = 405;

		public double InnerExtentStart { get; set; }

		public double InnerExtentEnd { get; set; }

		public double OuterExtent { get; set; } = 100;

		public RadialGaugeScaleLabelsAppearance Labels { get; } = new RadialGaugeScaleLabelsAppearance();

		public RadialGaugeScaleTickmarkAppearance MajorTickmarks { get; } = new RadialGaugeScaleTickmarkAppearance();

		public RadialGaugeScaleTickmarkAppearance MinorTickmarks { get; } = new RadialGaugeScaleTickmarkAppearance();

		public override GaugeScaleLabelsAppearance GetLabels()
		{
			return this.Labels;
		}

		public override GaugeScaleTickmarkAppearance GetMajorTickmarks()
		{
			return this.MajorTickmarks;
		}

		public override GaugeScaleTickmarkAppearance GetMinorTickmarks()
		{
			return this.MinorTickmarks;
		}
	}

	public class LinearGaugeScale : GaugeScale
	{
		public LinearGaugeScale()
		{
			this.Markers = new GaugeMarkerCollection<LinearGaugeMarker>(this);
			this.Ranges = new GaugeRangeCollection<LinearGaugeRange>(this);
		}

		public GaugeMarkerCollection<LinearGaugeMarker> Markers { get; }

		public GaugeRangeCollection<LinearGaugeRange> Ranges { get; }

		public double StartExtent { get; set; }

		public double EndExtent { get; set; } = 100;

		public double InnerExtent { get; set; }

		public double OuterExtent { get; set; } = 100;

		public LinearGaugeScaleLabelsAppearance Labels { get; } = new LinearGaugeScaleLabelsAppearance();

		public LinearGaugeScaleTickmarkAppearance MajorTickmarks { get; } = new LinearGaugeScaleTickmarkAppearance();

		public LinearGaugeScaleTickmarkAppearance MinorTickmarks { get; } = new LinearGaugeScaleTickmarkAppearance();

		public override GaugeScaleLabelsAppearance GetLabels()
		{
			return this.Labels;
		}

		public override GaugeScaleTickmarkAppearance GetMajorTickmarks()
		{
			return this.MajorTickmarks;
		}

		public override GaugeScaleTickmarkAppearance GetMinorTickmarks()
		{
			return this.MinorTickmarks;
		}
	}

	public class RadialGaugeScaleCollection : GaugeOwnedCollection<RadialGaugeScale>
	{
		public RadialGaugeScaleCollection(RadialGauge owner)
			: base(scale => scale.Gauge = owner)
		{
		}
	}

	public class LinearGaugeScaleCollection : GaugeOwnedCollection<LinearGaugeScale>
	{
		public LinearGaugeScaleCollection(LinearGauge owner)
			: base(scale => scale.Gauge = owner)
		{
		}
	}

	/// <summary>A marker of a value on a scale (a needle or a bar).</summary>
	public abstract class GaugeMarker : GaugeAppearanceObject
	{
		/// <summary>The scale the marker is on (set when it is added to the scale's Markers).</summary>
		public GaugeScale Scale { get; internal set; }

		/// <summary>The marked value: a number, or a DateTime on a time axis.</summary>
		public object Value { get; set; }

		/// <summary>The step the value is rounded to (a number, or a TimeSpan); null or "" for none.</summary>
		public object Precision { get; set; }
	}

	public abstract class RadialGaugeMarker : GaugeMarker
	{
		public new RadialGaugeScale Scale
		{
			get { return (RadialGaugeScale)base.Scale; }
		}
	}

	public abstract class LinearGaugeMarker : GaugeMarker
	{
		public new LinearGaugeScale Scale
		{
			get { return (LinearGaugeScale)base.Scale; }
		}
	}

	/// <summary>A needle: its width at the start, middle and end of its extent.</summary>
	public class RadialGaugeNeedle : RadialGaugeMarker
	{
		public double StartExtent { get; set; }

		public double MidExtent { get; set; } = 50;

		public double EndExtent { get; set; } = 100;

		public double StartWidth { get; set; } = 4;

		public double MidWidth { get; set; } = 4;

		public double EndWidth { get; set; } = 1;

		public Measure WidthMeasure { get; set; }

		/// <summary>The cap over the needle's pivot.</summary>
		public RadialGaugeNeedleAnchor Anchor { get; } = new RadialGaugeNeedleAnchor();

		/// <summary>The cap behind the needle's pivot.</summary>
		public RadialGaugeNeedleAnchor BackAnchor { get; } = new RadialGaugeNeedleAnchor();
	}

	public class RadialGaugeNeedleAnchor : GaugeAppearanceObject
	{
		public double Radius { get; set; } = 10;

		public Measure RadiusMeasure { get; set; }

		public double Extent { get; set; }

		public double SpokeDepth { get; set; }

		public double SpokeSweep { get; set; }
	}

	public class RadialGaugeBarMarker : RadialGaugeMarker
	{
		public double StartAngle { get; set; }

		public double InnerExtent { get; set; }

		public double OuterExtent { get; set; } = 100;

		public double SegmentSpan { get; set; }
	}

	public class LinearGaugeNeedle : LinearGaugeMarker
	{
		public double StartExtent { get; set; }

		public double MidExtent { get; set; } = 50;

		public double EndExtent { get; set; } = 100;

		public double StartWidth { get; set; } = 4;

		public double MidWidth { get; set; } = 4;

		public double EndWidth { get; set; } = 1;
	}

	public class LinearGaugeBarMarker : LinearGaugeMarker
	{
		public double StartExtent { get; set; }

		public double InnerExtent { get; set; }

		public double OuterExtent { get; set; } = 100;

		public double SegmentSpan { get; set; }

		/// <summary>The span of the bulb at the bar's start (0: none).</summary>
		public double BulbSpan { get; set; }
	}

	public class GaugeMarkerCollection<T> : GaugeOwnedCollection<T> where T : GaugeMarker
	{
		public GaugeMarkerCollection(GaugeScale owner)
			: base(marker => marker.Scale = owner)
		{
		}
	}

	/// <summary>A band of a scale from StartValue to EndValue.</summary>
	public abstract class GaugeRange : GaugeAppearanceObject
	{
		public GaugeScale Scale { get; internal set; }

		/// <summary>A number, or a DateTime on a time axis.</summary>
		public object StartValue { get; set; }

		public object EndValue { get; set; }
	}

	public class RadialGaugeRange : GaugeRange
	{
		public double InnerExtentStart { get; set; }

		public double InnerExtentEnd { get; set; }

		public double OuterExtent { get; set; } = 100;
	}

	public class LinearGaugeRange : GaugeRange
	{
		public double InnerExtent { get; set; }

		public double OuterExtent { get; set; } = 100;
	}

	public class GaugeRangeCollection<T> : GaugeOwnedCollection<T> where T : GaugeRange
	{
		public GaugeRangeCollection(GaugeScale owner)
			: base(range => range.Scale = owner)
		{
		}
	}
}
