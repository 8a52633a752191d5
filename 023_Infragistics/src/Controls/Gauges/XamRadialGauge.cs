using System.Collections.Generic;
using System.Linq;
using Infragistics.Portable.Components;
using Infragistics.Portable.Runtime;
using System;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Graphics;
using Infragistics.Portable.Graphics.Shapes;
using Infragistics.Portable.Components.UI.Controls;
using System.Collections.Specialized;
using Infragistics.Portable.Components.UI;
using System.ComponentModel;
using Infragistics.Portable;
using Infragistics.Portable.Gauges.VisualData;
using Infragistics;
using Infragistics.Portable.VisualData;
namespace Infragistics.Controls.Gauges
{
    /// <summary>
    /// A class that represents a radial gauge within an application.
    /// </summary>
    [Widget("RadialGauge")]
    [MainWidget("RadialGauge")]
    [WidgetModule("RadialGauge")]
    [XamWrapperWidget("XamRadialGauge")]
    [XamiOSWidget("RadialGaugeView")]
    [XamAndroidWidget("RadialGaugeView")]
    [WFWidget("UltraRadialGauge", IsLicensed = true)]
    [WfWidgetDescription(true)]
    [UwpWidget("XamRadialGauge")]
    [WidgetElement]
    [XamWrapper]
    [WidgetDependencyProperty]
    internal class XamRadialGauge : Control, IWidgetInternalObject
    {
        #region External object
        internal Infragistics.Win.DataVisualization.UltraRadialGauge ExternalObject;
        internal virtual Infragistics.Win.DataVisualization.UltraRadialGauge CreateExternalObject()
        {
            return new Infragistics.Win.DataVisualization.UltraRadialGauge(this);
        }
        object IWidgetInternalObject.ExternalObject
        {
            get
            {
                // While ExternalObject is unset, this returns a new wrapper on each access. The
                // result is not stored in the field.
                return this.ExternalObject ?? this.CreateExternalObject();
            }
        }
        #endregion //External object

        private Stack<TextBlock> _displayedLabels = new Stack<TextBlock>();
        private List<Path> _displayedTicks = new List<Path>();
        private List<Path> _displayedRanges = new List<Path>();
        private List<Path> _displayedMinorTicks = new List<Path>();

        /// <summary>
        /// Creates a new radial gauge.
        /// </summary>
        public XamRadialGauge()
        {
            this.View = new XamRadialGaugeView(this);
            this.View.OnInit();
            this._viewport = Rect.Empty;
            this.PreviousFrame = new RadialGaugeFrame();
            this.NextFrame = new RadialGaugeFrame();
            this.CurrentFrame = new RadialGaugeFrame();
            this.Ranges = new RadialGaugeRangeCollection();
            this.IsDirty = true;
            // The animator runs from 0 to 1 over TransitionDuration milliseconds. A later change
            // to TransitionDuration updates IntervalMilliseconds in OnPropertyChanged.
            this.Animator = new DoubleAnimator(0d, 1d, this.TransitionDuration);
            this.Animator.PropertyChanged += Animator_PropertyChanged;
            this.DefaultStyleKey = typeof(XamRadialGauge);
            this.Labels = new StackPool<TextBlock>
            {
                Activate = this.View.LabelActivate,
                Deactivate = this.View.LabelDeactivate,
                Destroy = this.View.LabelDestroy,
                Create = this.View.LabelCreate
            };
            this.Ticks = new StackPool<Path>
            {
                Activate = this.View.PathActivate,
                Deactivate = this.View.PathDeactivate,
                Destroy = this.View.PathDestroy,
                Create = this.View.PathCreate
            };
            this.MinorTicks = new StackPool<Path>
            {
                Activate = this.View.PathActivate,
                Deactivate = this.View.PathDeactivate,
                Destroy = this.View.PathDestroy,
                Create = this.View.PathCreate
            };
            this.RangeShapes = new StackPool<Path>
            {
                Activate = this.View.RangePathActivate,
                Deactivate = this.View.RangePathDeactivate,
                Destroy = this.View.RangePathDestroy,
                Create = this.View.RangePathCreate
            };
            this.Scaler = new RadialGaugeScaler(ActualMinimumValue, ActualMaximumValue, ScaleStartAngle, ScaleEndAngle, ScaleSweepDirection);
        }

        [DontObfuscate]
        internal void OnDetachedFromUI()
        {
            this.View.OnDetachedFromUI();
        }

        [DontObfuscate]
        internal void OnAttachedToUI()
        {
            this.View.OnAttachedToUI();
        }

        /// <summary>
        /// Scales a value on the gauge's scale to an angle.
        /// </summary>
        public double ScaleValue(double value)
        {
            return this.Scaler.Scale(value);
        }

        /// <summary>
        /// Converts an angle back to a value on the gauge's scale.
        /// </summary>
        public double UnscaleValue(double angle)
        {
            return this.Scaler.Unscale(angle);
        }

        /// <summary>
        /// Gets the scale value represented by the given point.
        /// </summary>
        public double GetValueForPoint(Point point)
        {
            var center = GetGaugeCenter();
            var angle = GeometryUtil.GetAngleTo(new Point(center.X, center.Y), point);
            // GetAngleTo's result is shifted by a full turn into the scaler's window. For example,
            // with a start angle of 135° (about 2.356 rad), a click at 10° (0.175 rad) becomes
            // about 6.458 rad and lands after the start.
            if (this.Scaler != null && angle < this.Scaler.StartAngle)
            {
                angle += Math.PI * 2;
            }
            // A shift that overshoots the end angle is undone, so points in the gap between end
            // and start unscale to values outside the min..max range.
            if (this.Scaler != null && angle > this.Scaler.EndAngle)
            {
                angle -= Math.PI * 2;
            }
            return UnscaleValue(angle);
        }

        /// <summary>
        /// Gets the point at the given value and relative extent from the gauge's center.
        /// </summary>
        [TreatAsPX]
        public Point GetPointForValue(double value, double extent)
        {
            var angle = ScaleValue(value);
            // The distance uses the smaller half-dimension, so the gauge fits the viewport. For
            // example, a 400×300 viewport with multiplier 1 and extent 0.5 gives 150 × 0.5 = 75
            // pixels.
            var distance = Math.Min(this.Viewport.Width / 2d, this.Viewport.Height / 2d) * this.RadiusMultiplier * extent;
            var center = GetGaugeCenter();
            var x = center.X + Math.Cos(angle) * distance;
            var y = center.Y + Math.Sin(angle) * distance;
            return new Point(x, y);
        }

        private Brush GetBrushByIndex(int index, BrushCollection brushes)
        {
            // A null or empty collection gives null, and the caller then draws the range without
            // that brush.
            if (brushes != null && brushes.Count > 0)
            {
                // Brushes repeat when there are more ranges than brushes. For example, range 5
                // with 3 brushes uses brush 2.
                return brushes[index % brushes.Count];
            }
            return null;
        }

        [DontObfuscate]
        protected XamRadialGaugeView View { get; set; }

        private void Animator_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The animator's progress is forwarded into TransitionProgress. Its setter runs the
            // render step for each tick.
            this.TransitionProgress = this.Animator.TransitionProgress;
        }

        protected internal DoubleAnimator Animator { get; set; }

        #region Members



        #region RangeBrushes

        /// <summary>
        /// Identifies the <see cref="RangeBrushes"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RangeBrushesProperty = DependencyProperty.Register("RangeBrushes",
            typeof(BrushCollection),
            typeof(XamRadialGauge),
            new PropertyMetadata(null, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(RangeBrushesPropertyName, e.OldValue, e.NewValue); }));

        internal const string RangeBrushesPropertyName = "RangeBrushes";

        /// <summary>
        /// Returns or sets a collection of fill brushes for radial gauge ranges.
        /// </summary>
        /// <p class="body">Ranges will render with a fill brush determined by the indexed slot in either the RangeBrushes collection.</p>
        /// <p class="note"><b>Note: </b>The RangeBrushes collection will recycle brushes if it <see cref="BrushCollection.Count"/> is less than the number of ranges, though the Ranges' indices will still progress monotonically.</p>
        [WFWidgetCategory("Appearance")]
        [WFSuppressWidgetMember]
        [XamWrapperCreateDefaultValue]
        public BrushCollection RangeBrushes
        {
            get
            {
                return (BrushCollection)this.GetValue(RangeBrushesProperty);
            }
            set
            {
                this.SetValue(RangeBrushesProperty, value);
            }
        }
        #endregion //RangeBrushes

        #region RangeOutlines

        /// <summary>
        /// Identifies the <see cref="RangeOutlines"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RangeOutlinesProperty = DependencyProperty.Register("RangeOutlines",
            typeof(BrushCollection),
            typeof(XamRadialGauge),
            new PropertyMetadata(null, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(RangeOutlinesPropertyName, e.OldValue, e.NewValue); }));

        internal const string RangeOutlinesPropertyName = "RangeOutlines";

        /// <summary>
        /// Returns or sets a collection of outline brushes for radial gauge ranges.
        /// </summary>
        /// <p class="body">Ranges will render with a stroke brush determined by the indexed slot in either the RangeBrushes collection.</p>
        /// <p class="note"><b>Note: </b>The RangeOutlines collection will recycle brushes if it <see cref="BrushCollection.Count"/> is less than the number of ranges, though the Ranges' indices will still progress monotonically.</p>
        [WFWidgetCategory("Appearance")]
        [WFSuppressWidgetMember]
        [XamWrapperCreateDefaultValue]
        public BrushCollection RangeOutlines
        {
            get
            {
                return (BrushCollection)this.GetValue(RangeOutlinesProperty);
            }
            set
            {
                this.SetValue(RangeOutlinesProperty, value);
            }
        }
        #endregion //RangeOutlines

        #region MinimumValue

        /// <summary>
        /// Identifies the <see cref="MinimumValue"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MinimumValueProperty = DependencyProperty.Register("MinimumValue",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*MinimumValueDefaultValue*/0d, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(MinimumValuePropertyName, e.OldValue, e.NewValue); }));

        internal const string MinimumValuePropertyName = "MinimumValue";

		[WFSuppressWidgetMember]
		public const double MinimumValueDefaultValue = 0d;

        /// <summary>
        /// Returns or sets the minimum value represented by start angle of a radial gauge.
        /// </summary>
		/// <p class="note"><b>Note: </b>This value is the lowest value on the gauge scale, placed at <see cref="ScaleStartAngle"/>.</p>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(MinimumValueDefaultValue)]
        public double MinimumValue
        {
            get
            {
                return (double)this.GetValue(MinimumValueProperty);
            }
            set
            {
                this.SetValue(MinimumValueProperty, value);
            }
        }
        #endregion //MinimumValue

        #region ActualMinimumValue

        private double _actualMinimumValue = 0d;
		internal const string ActualMinimumValuePropertyName = "ActualMinimumValue";

        /// <summary>
        /// Returns the actual minimum value of a radial gauge.
        /// </summary>
        /// <remarks>
        /// The returned value may differ from <see cref="MinimumValue"/> when <see cref="MinimumValue" /> is set to an invalid value. See <a href="igGauge_Conceptual_Values.html">igGauge Conceptual Values</a> for more information.
        /// </remarks>
        [WFWidgetDesignTimeHidden]
        [TSTwoWayProperty(true, null, null)]
        public double ActualMinimumValue
        {
            get
            {
                return this._actualMinimumValue;
            }
            internal set
            {
                this._actualMinimumValue = value;
            }
        }
        #endregion //ActualMinimumValue

        #region MaximumValue

        /// <summary>
        /// Identifies the <see cref="MaximumValue"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MaximumValueProperty = DependencyProperty.Register("MaximumValue",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*MaximimValueDefaultValue*/100d, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(MaximumValuePropertyName, e.OldValue, e.NewValue); }));

        internal const string MaximumValuePropertyName = "MaximumValue";

		[WFSuppressWidgetMember]
        public const double MaximumValueDefaultValue = 100d;

        /// <summary>
        /// Returns or sets the maximum value represented by the end angle of a radial gauge.
        /// </summary>
		/// <p class="note"><b>Note: </b>This value is the highest value on the gauge scale, placed at <see cref="ScaleEndAngle"/>.</p>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(MaximumValueDefaultValue)]
        public double MaximumValue
        {
            get
            {
                return (double)this.GetValue(MaximumValueProperty);
            }
            set
            {
                this.SetValue(MaximumValueProperty, value);
            }
        }
        #endregion //MaximumValue

        #region ActualMaximumValue

        private double _actualMaximumValue = 100d;
        internal const string ActualMaximumValuePropertyName = "ActualMaximumValue";

        /// <summary>
        /// Returns the actual maximum value of a radial gauge.
        /// </summary>
        /// <remarks>
        /// The returned value may differ from <see cref="MaximumValue"/> when <see cref="MaximumValue" /> is set to an invalid value. See <a href="igGauge_Conceptual_Values.html">igGauge Conceptual Values</a> for more information.
        /// </remarks>
        [WFWidgetDesignTimeHidden]
        [TSTwoWayProperty(true, null, null)]
        public double ActualMaximumValue
        {
            get
            {
                return this._actualMaximumValue;
            }
            internal set
            {
                this._actualMaximumValue = value;
            }
        }
        #endregion //ActualMaximumValue

        #region Interval

        /// <summary>
        /// Identifies the <see cref="Interval"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IntervalProperty = DependencyProperty.Register("Interval",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*IntervalDefaultValue*/double.NaN, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(IntervalPropertyName, e.OldValue, e.NewValue); }));

        internal const string IntervalPropertyName = "Interval";

        /// <summary>
        /// Returns or sets a value that indicates the interval between scale ticks. The value of the Interval property will determine both the location and the number of tickmarks of radial gauges. This value must be zero or greater. If the value is NaN, the default interval will be computed by dividing the gauge span by 10.
        /// </summary>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(double.NaN)]
        public double Interval
        {
            get
            {
                return (double)this.GetValue(IntervalProperty);
            }
            set
            {
                this.SetValue(IntervalProperty, value);
            }
        }
        #endregion //Interval

        #region CenterX

        /// <summary>
        /// Identifies the <see cref="CenterX"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CenterXProperty = DependencyProperty.Register("CenterX",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*CenterXDefaultValue*/0.5, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(CenterXPropertyName, e.OldValue, e.NewValue); }));

        internal const string CenterXPropertyName = "CenterX";

        /// <summary>
        /// Returns or sets a relative point that indicates the x-coordinate around which the radial gauge is centered. The default value is 0.5.
        /// </summary>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(0.5)]
        public double CenterX
        {
            get
            {
                return (double)this.GetValue(CenterXProperty);
            }
            set
            {
                this.SetValue(CenterXProperty, value);
            }
        }
        #endregion //CenterX

        #region CenterY

        /// <summary>
        /// Identifies the <see cref="CenterY"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CenterYProperty = DependencyProperty.Register("CenterY",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*CenterYDefaultValue*/0.5, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(CenterYPropertyName, e.OldValue, e.NewValue); }));

        internal const string CenterYPropertyName = "CenterY";

        /// <summary>
        /// Returns or sets a relative point that indicates the y-coordinate around which the radial gauge is centered. The default value is 0.5.
        /// </summary>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(0.5)]
        public double CenterY
        {
            get
            {
                return (double)this.GetValue(CenterYProperty);
            }
            set
            {
                this.SetValue(CenterYProperty, value);
            }
        }
        #endregion //CenterY

        #region Value

        /// <summary>
        /// Identifies the <see cref="Value"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*ValueDefaultValue*/0d, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(ValuePropertyName, e.OldValue, e.NewValue); }));

        internal const string ValuePropertyName = "Value";

        /// <summary>
        /// Gets or sets the current value of the radial gauge.
        /// </summary>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(0d)]
        [XamTwoWayProperty(true)]
        [TSTwoWayProperty(true, "ValueChanged", "NewValue")]
        public double Value
        {
            get
            {
                return (double)this.GetValue(ValueProperty);
            }
            set
            {
                this.SetValue(ValueProperty, value);
            }
        }
        #endregion //Value

        #region ScaleStartAngle

        /// <summary>
        /// Identifies the <see cref="ScaleStartAngle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ScaleStartAngleProperty = DependencyProperty.Register("ScaleStartAngle",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*ScaleStartAngleDefaultValue*/135d, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(ScaleStartAnglePropertyName, e.OldValue, e.NewValue); }));

        internal const string ScaleStartAnglePropertyName = "ScaleStartAngle";

        /// <summary>
        /// Returns or sets the start angle position (in degrees) for the radial gauge.
        /// </summary>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(135d)]
        public double ScaleStartAngle
        {
            get
            {
                return (double)this.GetValue(ScaleStartAngleProperty);
            }
            set
            {
                this.SetValue(ScaleStartAngleProperty, value);
            }
        }
        #endregion //ScaleStartAngle

        #region ScaleEndAngle

        /// <summary>
        /// Identifies the <see cref="ScaleEndAngle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ScaleEndAngleProperty = DependencyProperty.Register("ScaleEndAngle",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*ScaleEndAngleDefaultValue*/45d, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(ScaleEndAnglePropertyName, e.OldValue, e.NewValue); }));

        internal const string ScaleEndAnglePropertyName = "ScaleEndAngle";

        /// <summary>
        /// Returns or sets the end angle position (in degrees) for the radial gauge.
        /// </summary>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(45d)]
        public double ScaleEndAngle
        {
            get
            {
                return (double)this.GetValue(ScaleEndAngleProperty);
            }
            set
            {
                this.SetValue(ScaleEndAngleProperty, value);
            }
        }
        #endregion //ScaleEndAngle

        #region ScaleSweepDirection

        /// <summary>
        /// Identifies the <see cref="ScaleSweepDirection"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ScaleSweepDirectionProperty = DependencyProperty.Register("ScaleSweepDirection",
            typeof(SweepDirection),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*ScaleSweepDirectionDefaultValue*/SweepDirection.Clockwise, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(ScaleSweepDirectionPropertyName, e.OldValue, e.NewValue); }));

        internal const string ScaleSweepDirectionPropertyName = "ScaleSweepDirection";

        /// <summary>
        /// Returns or sets a value that indicates whether the gauge scale should progress in a clockwise or counterclockwise direction when progressing towards a value of interest. The default value is Clockwise.
        /// </summary>
        [WFWidgetCategory("Behavior")]
		[WidgetDefaultString("clockwise")]
        public SweepDirection ScaleSweepDirection
        {
            get
            {
                return (SweepDirection)this.GetValue(ScaleSweepDirectionProperty);
            }
            set
            {
                this.SetValue(ScaleSweepDirectionProperty, value);
            }
        }
        #endregion //ScaleSweepDirection

        #region TransitionDuration

        /// <summary>
        /// Identifies the <see cref="TransitionDuration"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TransitionDurationProperty = DependencyProperty.Register("TransitionDuration",
            typeof(int),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*TransitionDurationDefaultValue*/0, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(TransitionDurationPropertyName, e.OldValue, e.NewValue); }));

        internal const string TransitionDurationPropertyName = "TransitionDuration";

        /// <summary>
        /// Returns or sets the value used to determine the duration of any animations applied to the radial gauge.
        /// </summary>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(0d)]
        public int TransitionDuration
        {
            get
            {
                return (int)this.GetValue(TransitionDurationProperty);
            }
            set
            {
                this.SetValue(TransitionDurationProperty, value);
            }
        }
        #endregion //TransitionDuration

        #region TransitionEasingFunction

        /// <summary>
        /// Identifies the <see cref="TransitionEasingFunction"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TransitionEasingFunctionProperty = DependencyProperty.Register("TransitionEasingFunction",
            typeof(EasingFunctionHandler),
            typeof(XamRadialGauge),
            new PropertyMetadata(null, (sender, e) => { (sender as XamRadialGauge).OnPropertyChanged(TransitionEasingFunctionPropertyName, e.OldValue, e.NewValue); }));

        internal const string TransitionEasingFunctionPropertyName = "TransitionEasingFunction";

        /// <summary>
        /// Returns or sets the value used to determine how the easing of any animations applied to the radial gauge should be performed.
        /// </summary>
        /// <remarks>
        /// Easing functions determine how the animation should vary over time. Values returned are typically in the range of 0 to 1, representing the relative progress of the animation. A value of .5 might imply that the animation is 50% complete at the halfway point (linear function), or might imply that it is only 2% complete, and suddenly accelerates. In the Ignite UI Widgets, the easing function takes 4 arguments: time, start, change, duration. Time is the time in milliseconds that has elapsed since the start of the animation. Start is the target parameter value when the progress is 0. Change is the value synonymous with the full range of motion desired for the parameter; it is the value that when added to the starting value ENDS with the property in its final state. Duration is the specified duration of the animation, in milliseconds. In most all cases the resulting value is 
        /// </remarks>
        [WFWidgetCategory("Behavior")]
        [JAVASuppressWidgetMember]
        [WFSuppressWidgetMember]
        public EasingFunctionHandler TransitionEasingFunction
        {
            get
            {
                return (EasingFunctionHandler)this.GetValue(TransitionEasingFunctionProperty);
            }
            set
            {
                this.SetValue(TransitionEasingFunctionProperty, value);
            }
        }
        #endregion //TransitionEasingFunction

        #region NeedleBrush

        /// <summary>
        /// Identifies the <see cref="NeedleBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NeedleBrushProperty = DependencyProperty.Register("NeedleBrush",
            typeof(Brush),
            typeof(XamRadialGauge),
            new PropertyMetadata(null, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(NeedleBrushPropertyName, e.OldValue, e.NewValue); }));

        internal const string NeedleBrushPropertyName = "NeedleBrush";

        /// <summary>
        /// Returns or sets the brush used to fill the space within the outlining need shape. If not set, the needle will not be rendered.
        /// </summary>
        /// <p class="body">By default, the radial gauge's needle will not be rendered.</p>
        [WFWidgetCategory("Appearance")]
        public Brush NeedleBrush
        {
            get
            {
                return (Brush)this.GetValue(NeedleBrushProperty);
            }
            set
            {
                this.SetValue(NeedleBrushProperty, value);
            }
        }
        #endregion //NeedleBrush

        #region NeedleOutline

        /// <summary>
        /// Identifies the <see cref="NeedleOutline"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NeedleOutlineProperty = DependencyProperty.Register("NeedleOutline",
            typeof(Brush),
            typeof(XamRadialGauge),
            new PropertyMetadata(null, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(NeedleOutlinePropertyName, e.OldValue, e.NewValue); }));

        internal const string NeedleOutlinePropertyName = "NeedleOutline";

        /// <summary>
        /// Returns or sets the brush used to stroke the needle shape. If not set, defaults to the control's Foreground brush value.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        public Brush NeedleOutline
        {
            get
            {
                return (Brush)this.GetValue(NeedleOutlineProperty);
            }
            set
            {
                this.SetValue(NeedleOutlineProperty, value);
            }
        }
        #endregion //NeedleOutline

        #region NeedleStartExtent

        /// <summary>
        /// Identifies the <see cref="NeedleStartExtent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NeedleStartExtentProperty = DependencyProperty.Register("NeedleStartExtent",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*NeedleStartExtentDefaultValue*/double.NaN, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(NeedleStartExtentPropertyName, e.OldValue, e.NewValue); }));

        internal const string NeedleStartExtentPropertyName = "NeedleStartExtent";

        /// <summary>
        /// Returns or sets the near end of the needle by pixel distance from the center, or the near limit of the backing, whichever is less. If not set, defaults to a value of 0.
        /// </summary>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(double.NaN)]
        public double NeedleStartExtent
        {
            get
            {
                return (double)this.GetValue(NeedleStartExtentProperty);
            }
            set
            {
                this.SetValue(NeedleStartExtentProperty, value);
            }
        }
        #endregion //NeedleStartExtent

        #region NeedleEndExtent

        /// <summary>
        /// Identifies the <see cref="NeedleEndExtent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NeedleEndExtentProperty = DependencyProperty.Register("NeedleEndExtent",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*NeedleEndExtentDefaultValue*/double.NaN, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(NeedleEndExtentPropertyName, e.OldValue, e.NewValue); }));

        internal const string NeedleEndExtentPropertyName = "NeedleEndExtent";

        /// <summary>
        /// Returns or sets the near end of the needle by pixel distance from the center, or the near limit of the radial gauge's normal rendering bounds, whichever is smaller.
        /// </summary>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(double.NaN)]
        public double NeedleEndExtent
        {
            get
            {
                return (double)this.GetValue(NeedleEndExtentProperty);
            }
            set
            {
                this.SetValue(NeedleEndExtentProperty, value);
            }
        }
        #endregion //NeedleEndExtent

        #region NeedleShape

        /// <summary>
        /// Identifies the <see cref="NeedleShape"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NeedleShapeProperty = DependencyProperty.Register("NeedleShape",
            typeof(RadialGaugeNeedleShape),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*NeedleShapeDefaultValue*/RadialGaugeNeedleShape.Trapezoid, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(NeedleShapePropertyName, e.OldValue, e.NewValue); }));

        internal const string NeedleShapePropertyName = "NeedleShape";

        /// <summary>
        /// Returns or sets the shape of the needle. If not set, defaults to Trapezoid.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        [WidgetDefaultString("trapezoid")]
        public RadialGaugeNeedleShape NeedleShape
        {
            get
            {
                return (RadialGaugeNeedleShape)this.GetValue(NeedleShapeProperty);
            }
            set
            {
                this.SetValue(NeedleShapeProperty, value);
            }
        }
        #endregion //NeedleShape

        #region NeedleStartWidthRatio

        /// <summary>
        /// Identifies the <see cref="NeedleStartWidthRatio"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NeedleStartWidthRatioProperty = DependencyProperty.Register("NeedleStartWidthRatio",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*NeedleStartWidthRatioDefaultValue*/double.NaN, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(NeedleStartWidthRatioPropertyName, e.OldValue, e.NewValue); }));

        internal const string NeedleStartWidthRatioPropertyName = "NeedleStartWidthRatio";

        /// <summary>
        /// Returns or sets a value multiplied with the MinimumValue value to determine the width of the needle where it intersects <see cref="NeedleStartExtent"/>.
        /// An invalid value will cause the start to fall back to the end width.
        /// </summary>
		/// <p class="note"><b>Note: </b>Values should be less than or equal to 1.</p>
        [WFWidgetCategory("Appearance")]
        [WidgetDefaultNumber(double.NaN)]
        public double NeedleStartWidthRatio
        {
            get
            {
                return (double)this.GetValue(NeedleStartWidthRatioProperty);
            }
            set
            {
                this.SetValue(NeedleStartWidthRatioProperty, value);
            }
        }
        #endregion //NeedleStartWidthRatio

        #region NeedleEndWidthRatio

        /// <summary>
        /// Identifies the <see cref="NeedleEndWidthRatio"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NeedleEndWidthRatioProperty = DependencyProperty.Register("NeedleEndWidthRatio",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*NeedleEndWidthRatioDefaultValue*/double.NaN, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(NeedleEndWidthRatioPropertyName, e.OldValue, e.NewValue); }));

        internal const string NeedleEndWidthRatioPropertyName = "NeedleEndWidthRatio";

        /// <summary>
        /// Returns or sets a value multiplied with the backing's radius to determine the width of the needle where it intersects with <see cref="NeedleEndExtent"/>.
        /// An invalid value will cause the end parameters to fall back to the start.
        /// </summary>
		/// <p class="note"><b>Note: </b>Values should be less than or equal to 1.</p>
        [WFWidgetCategory("Appearance")]
        [WidgetDefaultNumber(double.NaN)]
        public double NeedleEndWidthRatio
        {
            get
            {
                return (double)this.GetValue(NeedleEndWidthRatioProperty);
            }
            set
            {
                this.SetValue(NeedleEndWidthRatioProperty, value);
            }
        }
        #endregion //NeedleEndWidthRatio

        #region NeedleBaseFeatureWidthRatio

        /// <summary>
        /// Identifies the <see cref="NeedleBaseFeatureWidthRatio"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NeedleBaseFeatureWidthRatioProperty = DependencyProperty.Register("NeedleBaseFeatureWidthRatio",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*NeedleBaseFeatureWidthRatioDefaultValue*/double.NaN, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(NeedleBaseFeatureWidthRatioPropertyName, e.OldValue, e.NewValue); }));

        internal const string NeedleBaseFeatureWidthRatioPropertyName = "NeedleBaseFeatureWidthRatio";

        /// <summary>
        /// Returns or sets the maximum width across of the needle's base feature's Bezier curves. Invalid values will use the <see cref="NeedleStartWidthRatio"/> instead.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        [WidgetDefaultNumber(double.NaN)]
        public double NeedleBaseFeatureWidthRatio
        {
            get
            {
                return (double)this.GetValue(NeedleBaseFeatureWidthRatioProperty);
            }
            set
            {
                this.SetValue(NeedleBaseFeatureWidthRatioProperty, value);
            }
        }
        #endregion //NeedleBaseFeatureWidthRatio

        #region NeedleBaseFeatureExtent

        /// <summary>
        /// Identifies the <see cref="NeedleBaseFeatureExtent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NeedleBaseFeatureExtentProperty = DependencyProperty.Register("NeedleBaseFeatureExtent",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*NeedleBaseFeatureExtentDefaultValue*/double.NaN, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(NeedleBaseFeatureExtentPropertyName, e.OldValue, e.NewValue); }));

        internal const string NeedleBaseFeatureExtentPropertyName = "NeedleBaseFeatureExtent";

        /// <summary>
        /// Returns or sets the maximum extent of the needle's base feature from the gauge's center. Invalid values will use the <see cref="NeedleStartExtent"/> instead.
        /// </summary>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(double.NaN)]
        public double NeedleBaseFeatureExtent
        {
            get
            {
                return (double)this.GetValue(NeedleBaseFeatureExtentProperty);
            }
            set
            {
                this.SetValue(NeedleBaseFeatureExtentProperty, value);
            }
        }
        #endregion //NeedleBaseFeatureExtent

        #region NeedlePointFeatureWidthRatio

        /// <summary>
        /// Identifies the <see cref="NeedlePointFeatureWidthRatio"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NeedlePointFeatureWidthRatioProperty = DependencyProperty.Register("NeedlePointFeatureWidthRatio",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*NeedlePointFeatureWidthRatioDefaultValue*/double.NaN, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(NeedlePointFeatureWidthRatioPropertyName, e.OldValue, e.NewValue); }));

        internal const string NeedlePointFeatureWidthRatioPropertyName = "NeedlePointFeatureWidthRatio";

        /// <summary>
        /// Returns or sets the maximum width across of the needle's point feature's Bezier curves. Invalid values will use the <see cref="NeedleEndWidthRatio"/> instead.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        [WidgetDefaultNumber(double.NaN)]
        public double NeedlePointFeatureWidthRatio
        {
            get
            {
                return (double)this.GetValue(NeedlePointFeatureWidthRatioProperty);
            }
            set
            {
                this.SetValue(NeedlePointFeatureWidthRatioProperty, value);
            }
        }
        #endregion //NeedlePointFeatureWidthRatio

        #region NeedlePointFeatureExtent

        /// <summary>
        /// Identifies the <see cref="NeedlePointFeatureExtent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NeedlePointFeatureExtentProperty = DependencyProperty.Register("NeedlePointFeatureExtent",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*NeedlePointFeatureExtentDefaultValue*/double.NaN, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(NeedlePointFeatureExtentPropertyName, e.OldValue, e.NewValue); }));

        internal const string NeedlePointFeatureExtentPropertyName = "NeedlePointFeatureExtent";

        /// <summary>
        /// Returns or sets the near limit of the needle's point feature relative to the <see cref="NeedleEndExtent"/>. Invalid values will use the NeedleEndExtent instead.
        /// </summary>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(double.NaN)]
        public double NeedlePointFeatureExtent
        {
            get
            {
                return (double)this.GetValue(NeedlePointFeatureExtentProperty);
            }
            set
            {
                this.SetValue(NeedlePointFeatureExtentProperty, value);
            }
        }
        #endregion //NeedlePointFeatureExtent

        #region NeedlePivotWidthRatio

        /// <summary>
        /// Identifies the <see cref="NeedlePivotWidthRatio"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NeedlePivotWidthRatioProperty = DependencyProperty.Register("NeedlePivotWidthRatio",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*NeedlePivotWidthRatioDefaultValue*/double.NaN, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(NeedlePivotWidthRatioPropertyName, e.OldValue, e.NewValue); }));

        internal const string NeedlePivotWidthRatioPropertyName = "NeedlePivotWidthRatio";

        /// <summary>
        /// Returns or sets the width, in pixels, of the needle's pivot.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        [WidgetDefaultNumber(double.NaN)]
        public double NeedlePivotWidthRatio
        {
            get
            {
                return (double)this.GetValue(NeedlePivotWidthRatioProperty);
            }
            set
            {
                this.SetValue(NeedlePivotWidthRatioProperty, value);
            }
        }
        #endregion //NeedlePivotWidthRatio

        #region NeedlePivotInnerWidthRatio

        /// <summary>
        /// Identifies the <see cref="NeedlePivotInnerWidthRatio"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NeedlePivotInnerWidthRatioProperty = DependencyProperty.Register("NeedlePivotInnerWidthRatio",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*NeedlePivotInnerWidthRatioDefaultValue*/double.NaN, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(NeedlePivotInnerWidthRatioPropertyName, e.OldValue, e.NewValue); }));

        internal const string NeedlePivotInnerWidthRatioPropertyName = "NeedlePivotInnerWidthRatio";

        /// <summary>
        /// Returns or sets the width, in pixels, of the needle's inner radius.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        [WidgetDefaultNumber(double.NaN)]
        public double NeedlePivotInnerWidthRatio
        {
            get
            {
                return (double)this.GetValue(NeedlePivotInnerWidthRatioProperty);
            }
            set
            {
                this.SetValue(NeedlePivotInnerWidthRatioProperty, value);
            }
        }
        #endregion //NeedlePivotInnerWidthRatio

        #region NeedlePivotShape

        /// <summary>
        /// Identifies the <see cref="NeedlePivotShape"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NeedlePivotShapeProperty = DependencyProperty.Register("NeedlePivotShape",
            typeof(RadialGaugePivotShape),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*NeedlePivotShapeDefaultValue*/RadialGaugePivotShape.CircleOverlay, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(NeedlePivotShapePropertyName, e.OldValue, e.NewValue); }));

        internal const string NeedlePivotShapePropertyName = "NeedlePivotShape";

        /// <summary>
        /// Returns or sets the shape of the needle's pivot.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        [WidgetDefaultString("circleOverlay")]
        public RadialGaugePivotShape NeedlePivotShape
        {
            get
            {
                return (RadialGaugePivotShape)this.GetValue(NeedlePivotShapeProperty);
            }
            set
            {
                this.SetValue(NeedlePivotShapeProperty, value);
            }
        }
        #endregion //NeedlePivotShape

        #region ScaleStartExtent

        /// <summary>
        /// Identifies the <see cref="ScaleStartExtent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ScaleStartExtentProperty = DependencyProperty.Register("ScaleStartExtent",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*ScaleStartExtentDefaultValue*/0.5, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(ScaleStartExtentPropertyName, e.OldValue, e.NewValue); }));

        internal const string ScaleStartExtentPropertyName = "ScaleStartExtent";

		[WFSuppressWidgetMember]
        public const double ScaleStartExtentDefaultValue = 0.5;

        /// <summary>
        /// Returns or sets the near limit of the radial gauge's scale in relative units.
        /// </summary>
        /// <p class="note"><b>Note: </b>Values of less than 0 will result in the radial gauge's scale being drawn beyond the backing; values greater than <see cref="ScaleEndExtent"/> result in an inverted scale.</p>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(ScaleStartExtentDefaultValue)]
        public double ScaleStartExtent
        {
            get
            {
                return (double)this.GetValue(ScaleStartExtentProperty);
            }
            set
            {
                this.SetValue(ScaleStartExtentProperty, value);
            }
        }

        #endregion //ScaleStartExtent

        #region NeedlePivotBrush

        /// <summary>
        /// Identifies the <see cref="NeedlePivotBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NeedlePivotBrushProperty = DependencyProperty.Register("NeedlePivotBrush",
            typeof(Brush),
            typeof(XamRadialGauge),
            new PropertyMetadata(null, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(NeedlePivotBrushPropertyName, e.OldValue, e.NewValue); }));

        internal const string NeedlePivotBrushPropertyName = "NeedlePivotBrush";

        /// <summary>
        /// Returns or sets the brush used to fill the space within the outlining need pivot shape. If not set, the needle pivot will not be rendered.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        public Brush NeedlePivotBrush
        {
            get
            {
                return (Brush)this.GetValue(NeedlePivotBrushProperty);
            }
            set
            {
                this.SetValue(NeedlePivotBrushProperty, value);
            }
        }
        #endregion //NeedlePivotBrush

        #region NeedlePivotOutline

        /// <summary>
        /// Identifies the <see cref="NeedlePivotOutline"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NeedlePivotOutlineProperty = DependencyProperty.Register("NeedlePivotOutline",
            typeof(Brush),
            typeof(XamRadialGauge),
            new PropertyMetadata(null, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(NeedlePivotOutlinePropertyName, e.OldValue, e.NewValue); }));

        internal const string NeedlePivotOutlinePropertyName = "NeedlePivotOutline";

        /// <summary>
        /// Returns or sets the brush used to stroke the needle pivot shape. If not set, defaults to the control's Foreground brush value.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        public Brush NeedlePivotOutline
        {
            get
            {
                return (Brush)this.GetValue(NeedlePivotOutlineProperty);
            }
            set
            {
                this.SetValue(NeedlePivotOutlineProperty, value);
            }
        }
        #endregion //NeedlePivotOutline

        #region NeedleStrokeThickness

        internal static readonly double NeedleStrokeThicknessDefaultValue = DeviceUtils.ToPixelUnits(1.0);

        /// <summary>
        /// Identifies the <see cref="NeedleStrokeThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NeedleStrokeThicknessProperty = DependencyProperty.Register("NeedleStrokeThickness",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(NeedleStrokeThicknessDefaultValue, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(NeedleStrokeThicknessPropertyName, e.OldValue, e.NewValue); }));

        internal const string NeedleStrokeThicknessPropertyName = "NeedleStrokeThickness";

        /// <summary>
        /// Returns or sets the stroke thickness, in pixels, of the needle's outline.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        [WidgetDefaultNumber(1d)]
        [JAVASuppressWidgetMember]
        [TreatAsDP]
        public double NeedleStrokeThickness
        {
            get
            {
                return (double)this.GetValue(NeedleStrokeThicknessProperty);
            }
            set
            {
                this.SetValue(NeedleStrokeThicknessProperty, value);
            }
        }
        #endregion //NeedleStrokeThickness

        #region NeedlePivotStrokeThickness

        internal static readonly double NeedlePivotStrokeThicknessDefaultValue = DeviceUtils.ToPixelUnits(1.0);

        /// <summary>
        /// Identifies the <see cref="NeedlePivotStrokeThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NeedlePivotStrokeThicknessProperty = DependencyProperty.Register("NeedlePivotStrokeThickness",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(NeedlePivotStrokeThicknessDefaultValue, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(NeedlePivotStrokeThicknessPropertyName, e.OldValue, e.NewValue); }));

        internal const string NeedlePivotStrokeThicknessPropertyName = "NeedlePivotStrokeThickness";

        /// <summary>
        /// Returns or sets the stroke thickness, in pixels, of the needle's pivot.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        [WidgetDefaultNumber(1d)]
        [JAVASuppressWidgetMember]
        [TreatAsDP]
        public double NeedlePivotStrokeThickness
        {
            get
            {
                return (double)this.GetValue(NeedlePivotStrokeThicknessProperty);
            }
            set
            {
                this.SetValue(NeedlePivotStrokeThicknessProperty, value);
            }
        }
        #endregion //NeedlePivotStrokeThickness
        #region ScaleEndExtent

        /// <summary>
        /// Identifies the <see cref="ScaleEndExtent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ScaleEndExtentProperty = DependencyProperty.Register("ScaleEndExtent",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*ScaleEndExtentDefaultValue*/0.57, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(ScaleEndExtentPropertyName, e.OldValue, e.NewValue); }));

        internal const string ScaleEndExtentPropertyName = "ScaleEndExtent";

		[WFSuppressWidgetMember]
        public const double ScaleEndExtentDefaultValue = 0.57;

        /// <summary>
        /// Returns or sets the far limit of the radial gauge's scale in relative units.
        /// </summary>
        /// <p class="note"><b>Note: </b>Values outside 0 and <see cref="ScaleStartExtent"/> will result in the radial gauge's scale being drawn beyond the backing; values greater than ScaleStartExtent result in an inverted scale.</p>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(ScaleEndExtentDefaultValue)]
        public double ScaleEndExtent
        {
            get
            {
                return (double)this.GetValue(ScaleEndExtentProperty);
            }
            set
            {
                this.SetValue(ScaleEndExtentProperty, value);
            }
        }
        #endregion //ScaleEndExtent

        #region LabelExtent

        /// <summary>
        /// Identifies the <see cref="LabelExtent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LabelExtentProperty = DependencyProperty.Register("LabelExtent",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*LabelExtentDefaultValue*/0.65, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(LabelExtentPropertyName, e.OldValue, e.NewValue); }));

        internal const string LabelExtentPropertyName = "LabelExtent";

		[WFSuppressWidgetMember]
        public const double LabelExtentDefaultValue = 0.65;

        /// <summary>
        /// Returns or sets the distance of the labels from the center of the radial gauge in relative units.
        /// </summary>
        /// <p class="body">Setting this property to a higher value than the maximum extent of the backing <see cref="BackingOuterExtent"/> will move the labels outside the radial gauge's arranged bounds.</p>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(LabelExtentDefaultValue)]
        public double LabelExtent
        {
            get
            {
                return (double)this.GetValue(LabelExtentProperty);
            }
            set
            {
                this.SetValue(LabelExtentProperty, value);
            }
        }
        #endregion //LabelExtent

        #region LabelInterval

        /// <summary>
        /// Identifies the <see cref="LabelInterval"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LabelIntervalProperty = DependencyProperty.Register("LabelInterval",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*LabelIntervalDefaultValue*/double.NaN, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(LabelIntervalPropertyName, e.OldValue, e.NewValue); }));

        internal const string LabelIntervalPropertyName = "LabelInterval";

        /// <summary>
        /// Returns or sets the value used to determine the spacing of the radial gauge's labels.
        /// </summary>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(double.NaN)]
        public double LabelInterval
        {
            get
            {
                return (double)this.GetValue(LabelIntervalProperty);
            }
            set
            {
                this.SetValue(LabelIntervalProperty, value);
            }
        }
        #endregion //LabelInterval

        #region TickStartExtent

        /// <summary>
        /// Identifies the <see cref="TickStartExtent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TickStartExtentProperty = DependencyProperty.Register("TickStartExtent",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*TickStartExtentDefaultValue*/0.5, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(TickStartExtentPropertyName, e.OldValue, e.NewValue); }));

        internal const string TickStartExtentPropertyName = "TickStartExtent";

		[WFSuppressWidgetMember]
		public const double TickStartExtentDefaultValue = 0.5;

        /// <summary>
        /// Returns or sets the near limit of the radial gauge's ticks relative to the radial gauge's scale.
        /// </summary>
		/// <p class="note"><b>Note: </b>Setting this value to less than 0 will result in ticks being rendered past the radial gauge's scale. Values greater than the TickEndExtent will cause the tickmarks to be rendered in the opposite direction.</p>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(TickStartExtentDefaultValue)]
        public double TickStartExtent
        {
            get
            {
                return (double)this.GetValue(TickStartExtentProperty);
            }
            set
            {
                this.SetValue(TickStartExtentProperty, value);
            }
        }
        #endregion //TickStartExtent

        #region TickEndExtent

        /// <summary>
        /// Identifies the <see cref="TickEndExtent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TickEndExtentProperty = DependencyProperty.Register("TickEndExtent",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*TickEndExtentDefaultValue*/0.57, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(TickEndExtentPropertyName, e.OldValue, e.NewValue); }));

        internal const string TickEndExtentPropertyName = "TickEndExtent";

		[WFSuppressWidgetMember]
		public const double TickEndExtentDefaultValue = 0.57;

        /// <summary>
        /// Returns or sets the far limit of the radial gauge's ticks relative to the radial gauge's scale.
        /// </summary>
		/// <p class="note"><b>Note: </b>Setting this value to less than 0 will result in tickmarks being rendered past the radial gauge's scale.</p>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(TickEndExtentDefaultValue)]
        public double TickEndExtent
        {
            get
            {
                return (double)this.GetValue(TickEndExtentProperty);
            }
            set
            {
                this.SetValue(TickEndExtentProperty, value);
            }
        }
        #endregion //TickEndExtent

        #region TickStrokeThickness

        internal static readonly double TickStrokeThicknessDefaultValue = DeviceUtils.ToPixelUnits(3.0);

        /// <summary>
        /// Identifies the <see cref="TickStrokeThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TickStrokeThicknessProperty = DependencyProperty.Register("TickStrokeThickness",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(TickStrokeThicknessDefaultValue, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(TickStrokeThicknessPropertyName, e.OldValue, e.NewValue); }));

        internal const string TickStrokeThicknessPropertyName = "TickStrokeThickness";

        /// <summary>
        /// Returns or sets the stroke thickness value, in pixels, of the radial gauge's tickmarks.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        [JAVASuppressWidgetMember]
        [WidgetDefaultNumber(3d)]
        [TreatAsDP]
        public double TickStrokeThickness
        {
            get
            {
                return (double)this.GetValue(TickStrokeThicknessProperty);
            }
            set
            {
                this.SetValue(TickStrokeThicknessProperty, value);
            }
        }
        #endregion //TickStrokeThickness

        #region TickBrush

        /// <summary>
        /// Identifies the <see cref="TickBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TickBrushProperty = DependencyProperty.Register("TickBrush",
            typeof(Brush),
            typeof(XamRadialGauge),
            new PropertyMetadata(null, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(TickBrushPropertyName, e.OldValue, e.NewValue); }));

        internal const string TickBrushPropertyName = "TickBrush";

        /// <summary>
        /// Returns or sets the brush used when rendering the tickmarks of the radial gauge.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        public Brush TickBrush
        {
            get
            {
                return (Brush)this.GetValue(TickBrushProperty);
            }
            set
            {
                this.SetValue(TickBrushProperty, value);
            }
        }
        #endregion //TickBrush

        #region FontBrush

        /// <summary>
        /// Identifies the <see cref="FontBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FontBrushProperty = DependencyProperty.Register("FontBrush",
            typeof(Brush),
            typeof(XamRadialGauge),
            new PropertyMetadata(null, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(FontBrushPropertyName, e.OldValue, e.NewValue); }));

        internal const string FontBrushPropertyName = "FontBrush";

        /// <summary>
        /// Returns or sets the brush used when rendering the label text of the scale.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        public Brush FontBrush
        {
            get
            {
                return (Brush)this.GetValue(FontBrushProperty);
            }
            set
            {
                this.SetValue(FontBrushProperty, value);
            }
        }
        #endregion //FontBrush

        #region MinorTickStartExtent

        /// <summary>
        /// Identifies the <see cref="MinorTickStartExtent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MinorTickStartExtentProperty = DependencyProperty.Register("MinorTickStartExtent",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*MinorTickStartExtentDefaultValue*/0.54, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(MinorTickStartExtentPropertyName, e.OldValue, e.NewValue); }));

        internal const string MinorTickStartExtentPropertyName = "MinorTickStartExtent";

		[WFSuppressWidgetMember]
		public const double MinorTickStartExtentDefaultValue = 0.54;

        /// <summary>
        /// Returns or sets the near limit of the radial gauge's minor ticks relative to the radial gauge's scale.
        /// </summary>
		/// <p class="note"><b>Note: </b>Setting this value to less than 0 will result in ticks being rendered past the radial gauge's scale. Values greater than the TickEndExtent will cause the tickmarks to be rendered in the opposite direction.</p>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(MinorTickStartExtentDefaultValue)]
        public double MinorTickStartExtent
        {
            get
            {
                return (double)this.GetValue(MinorTickStartExtentProperty);
            }
            set
            {
                this.SetValue(MinorTickStartExtentProperty, value);
            }
        }
        #endregion //MinorTickStartExtent

        #region MinorTickEndExtent

        /// <summary>
        /// Identifies the <see cref="MinorTickEndExtent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MinorTickEndExtentProperty = DependencyProperty.Register("MinorTickEndExtent",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*MinorTickEndExtentDefaultValue*/0.57, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(MinorTickEndExtentPropertyName, e.OldValue, e.NewValue); }));

        internal const string MinorTickEndExtentPropertyName = "MinorTickEndExtent";

		[WFSuppressWidgetMember]
		public const double MinorTickEndExtentDefaultValue = 0.57;

        /// <summary>
        /// Returns or sets the far limit of the radial gauge's minor ticks relative to the radial gauge's scale.
        /// </summary>
		/// <p class="note"><b>Note: </b>Setting this value to less than 0 will result in tickmarks being rendered past the radial gauge's scale.</p>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(MinorTickEndExtentDefaultValue)]
        public double MinorTickEndExtent
        {
            get
            {
                return (double)this.GetValue(MinorTickEndExtentProperty);
            }
            set
            {
                this.SetValue(MinorTickEndExtentProperty, value);
            }
        }
        #endregion //MinorTickEndExtent

        #region MinorTickStrokeThickness

        internal static readonly double MinorTickStrokeThicknessDefaultValue = DeviceUtils.ToPixelUnits(2.0);

        /// <summary>
        /// Identifies the <see cref="MinorTickStrokeThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MinorTickStrokeThicknessProperty = DependencyProperty.Register("MinorTickStrokeThickness",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(MinorTickStrokeThicknessDefaultValue, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(MinorTickStrokeThicknessPropertyName, e.OldValue, e.NewValue); }));

        internal const string MinorTickStrokeThicknessPropertyName = "MinorTickStrokeThickness";

        /// <summary>
        /// Returns or sets the stroke thickness of the radial gauge's minor tickmarks, in pixels.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        [JAVASuppressWidgetMember]
        [WidgetDefaultNumber(2d)]
        [TreatAsDP]
        public double MinorTickStrokeThickness
        {
            get
            {
                return (double)this.GetValue(MinorTickStrokeThicknessProperty);
            }
            set
            {
                this.SetValue(MinorTickStrokeThicknessProperty, value);
            }
        }
        #endregion //MinorTickStrokeThickness

        #region MinorTickBrush

        /// <summary>
        /// Identifies the <see cref="MinorTickBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MinorTickBrushProperty = DependencyProperty.Register("MinorTickBrush",
            typeof(Brush),
            typeof(XamRadialGauge),
            new PropertyMetadata(null, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(MinorTickBrushPropertyName, e.OldValue, e.NewValue); }));

        internal const string MinorTickBrushPropertyName = "MinorTickBrush";

        /// <summary>
        /// Returns or sets the brush used to render minor tickmarks.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        public Brush MinorTickBrush
        {
            get
            {
                return (Brush)this.GetValue(MinorTickBrushProperty);
            }
            set
            {
                this.SetValue(MinorTickBrushProperty, value);
            }
        }
        #endregion //MinorTickBrush

        #region MinorTickCount

        /// <summary>
        /// Identifies the <see cref="MinorTickCount"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MinorTickCountProperty = DependencyProperty.Register("MinorTickCount",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*MinorTickCountDefaultValue*/3d, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(MinorTickCountPropertyName, e.OldValue, e.NewValue); }));

        internal const string MinorTickCountPropertyName = "MinorTickCount";

        /// <summary>
        /// Returns or sets the number of minor ticks that should be placed between every major interval.
        /// </summary>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(3d)]
        public double MinorTickCount
        {
            get
            {
                return (double)this.GetValue(MinorTickCountProperty);
            }
            set
            {
                this.SetValue(MinorTickCountProperty, value);
            }
        }
        #endregion //MinorTickCount

        #region ScaleBrush

        /// <summary>
        /// Identifies the <see cref="ScaleBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ScaleBrushProperty = DependencyProperty.Register("ScaleBrush",
            typeof(Brush),
            typeof(XamRadialGauge),
            new PropertyMetadata(null, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(ScaleBrushPropertyName, e.OldValue, e.NewValue); }));

        internal const string ScaleBrushPropertyName = "ScaleBrush";

        /// <summary>
        /// Returns or sets the brush used to render the radial gauge's scale.
        /// </summary>
        /// <p class="note"><b>Note: </b>The scale will not draw unless the <see cref="BackingStrokeThickness"/> is greater than zero.</p>
        [WFWidgetCategory("Appearance")]
        public Brush ScaleBrush
        {
            get
            {
                return (Brush)this.GetValue(ScaleBrushProperty);
            }
            set
            {
                this.SetValue(ScaleBrushProperty, value);
            }
        }
        #endregion //ScaleBrush

        #region BackingBrush

        /// <summary>
        /// Identifies the <see cref="BackingBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackingBrushProperty = DependencyProperty.Register("BackingBrush",
            typeof(Brush),
            typeof(XamRadialGauge),
            new PropertyMetadata(null, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(BackingBrushPropertyName, e.OldValue, e.NewValue); }));

        internal const string BackingBrushPropertyName = "BackingBrush";

        /// <summary>
        /// Returns or sets the brush used to fill the radial gauge's backing area.
        /// </summary>
		/// <p class="body">A <see cref="RadialGaugeBackingShape"/> of Circle will fill curve-rectangle area between the <see cref="BackingInnerExtent"/> and the <see cref="BackingOuterExtent"/>.</p>
        [WFWidgetCategory("Appearance")]
        public Brush BackingBrush
        {
            get
            {
                return (Brush)this.GetValue(BackingBrushProperty);
            }
            set
            {
                this.SetValue(BackingBrushProperty, value);
            }
        }
        #endregion //BackingBrush

        #region BackingOutline

        /// <summary>
        /// Identifies the <see cref="BackingOutline"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackingOutlineProperty = DependencyProperty.Register("BackingOutline",
            typeof(Brush),
            typeof(XamRadialGauge),
            new PropertyMetadata(null, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(BackingOutlinePropertyName, e.OldValue, e.NewValue); }));

        internal const string BackingOutlinePropertyName = "BackingOutline";

        /// <summary>
        /// Returns or sets the brush used to stroke the radial gauge's backing area.
        /// </summary>
		/// <p class="body">A <see cref="RadialGaugeBackingShape"/> of Circle will stroke curve-rectangle area between the <see cref="BackingInnerExtent"/> and the <see cref="BackingOuterExtent"/>.</p>
        [WFWidgetCategory("Appearance")]
        public Brush BackingOutline
        {
            get
            {
                return (Brush)this.GetValue(BackingOutlineProperty);
            }
            set
            {
                this.SetValue(BackingOutlineProperty, value);
            }
        }
        #endregion //BackingOutline

        #region BackingStrokeThickness

        internal static readonly double BackingStrokeThicknessDefaultValue = DeviceUtils.ToPixelUnits(12.0);

        /// <summary>
        /// Identifies the <see cref="BackingStrokeThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackingStrokeThicknessProperty = DependencyProperty.Register("BackingStrokeThickness",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(BackingStrokeThicknessDefaultValue, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(BackingStrokeThicknessPropertyName, e.OldValue, e.NewValue); }));

        internal const string BackingStrokeThicknessPropertyName = "BackingStrokeThickness";

        /// <summary>
        /// Returns or sets the stroke thickness value, in pixels, of the radial gauge's outline.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        [JAVASuppressWidgetMember]
        [WidgetDefaultNumber(12d)]
        [TreatAsDP]
        public double BackingStrokeThickness
        {
            get
            {
                return (double)this.GetValue(BackingStrokeThicknessProperty);
            }
            set
            {
                this.SetValue(BackingStrokeThicknessProperty, value);
            }
        }
        #endregion //BackingStrokeThickness

        #region BackingOuterExtent

        /// <summary>
        /// Identifies the <see cref="BackingOuterExtent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackingOuterExtentProperty = DependencyProperty.Register("BackingOuterExtent",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*BackingOuterExtentDefaultValue*/0.82, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(BackingOuterExtentPropertyName, e.OldValue, e.NewValue); }));

        internal const string BackingOuterExtentPropertyName = "BackingOuterExtent";

		[WFSuppressWidgetMember]
		public const double BackingOuterExtentDefaultValue = 0.82;

        /// <summary>
        /// Returns or sets the far limit of the radial gauge's backing in relative units.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        [WidgetDefaultNumber(BackingOuterExtentDefaultValue)]
        public double BackingOuterExtent
        {
            get
            {
                return (double)this.GetValue(BackingOuterExtentProperty);
            }
            set
            {
                this.SetValue(BackingOuterExtentProperty, value);
            }
        }
        #endregion //BackingOuterExtent

        #region BackingOversweep

        /// <summary>
        /// Identifies the <see cref="BackingOversweep"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackingOversweepProperty = DependencyProperty.Register("BackingOversweep",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*BackingOversweepDefaultValue*/3d, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(BackingOversweepPropertyName, e.OldValue, e.NewValue); }));

        internal const string BackingOversweepPropertyName = "BackingOversweep";

        /// <summary>
        /// Returns or sets the degrees that the radial gauge's backing will be extended past the <see cref="ScaleStartAngle"/> and <see cref="ScaleEndAngle"/>.
        /// </summary>
		/// <p class="note"><b>Note: </b>Degree measurements should be a positive value and are not in radians.</p>
        [WFWidgetCategory("Appearance")]
        [WidgetDefaultNumber(3d)]
        public double BackingOversweep
        {
            get
            {
                return (double)this.GetValue(BackingOversweepProperty);
            }
            set
            {
                this.SetValue(BackingOversweepProperty, value);
            }
        }
        #endregion //BackingOversweep

        #region ScaleOversweep

        /// <summary>
        /// Identifies the <see cref="ScaleOversweep"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ScaleOversweepProperty = DependencyProperty.Register("ScaleOversweep",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*ScaleOversweepDefaultValue*/2.8, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(ScaleOversweepPropertyName, e.OldValue, e.NewValue); }));

        internal const double ScaleOversweepDefaultValue = 2.8;
        internal const string ScaleOversweepPropertyName = "ScaleOversweep";

        /// <summary>
        /// Returns or sets the degrees that the radial gauge's scale will be extended past <see cref="ScaleStartAngle"/> and <see cref="ScaleEndAngle"/>.
        /// </summary>
		/// <p class="note"><b>Note: </b>Degree measurements should be a positive value and are not in radians.</p>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(ScaleOversweepDefaultValue)]
        public double ScaleOversweep
        {
            get
            {
                return (double)this.GetValue(ScaleOversweepProperty);
            }
            set
            {
                this.SetValue(ScaleOversweepProperty, value);
            }
        }
        #endregion //ScaleOversweep

        #region ScaleOversweepShape

        /// <summary>
        /// Identifies the <see cref="ScaleOversweepShape"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ScaleOversweepShapeProperty = DependencyProperty.Register("ScaleOversweepShape",
            typeof(RadialGaugeScaleOversweepShape),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*ScaleOversweepShapeDefaultValue*/RadialGaugeScaleOversweepShape.Auto, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(ScaleOversweepShapePropertyName, e.OldValue, e.NewValue); }));

        internal const string ScaleOversweepShapePropertyName = "ScaleOversweepShape";

        /// <summary>
        /// Returns or sets the shape that the radial gauge's scale will be extended past <see cref="ScaleStartAngle"/> and <see cref="ScaleEndAngle"/> by.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        [WidgetDefaultString("auto")]
        public RadialGaugeScaleOversweepShape ScaleOversweepShape
        {
            get
            {
                return (RadialGaugeScaleOversweepShape)this.GetValue(ScaleOversweepShapeProperty);
            }
            set
            {
                this.SetValue(ScaleOversweepShapeProperty, value);
            }
        }
        #endregion //ScaleOversweepShape

        #region BackingCornerRadius

        /// <summary>
        /// Identifies the <see cref="BackingCornerRadius"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackingCornerRadiusProperty = DependencyProperty.Register("BackingCornerRadius",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*BackingCornerRadiusDefaultValue*/4d, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(BackingCornerRadiusPropertyName, e.OldValue, e.NewValue); }));

		[WFSuppressWidgetMember]
		public const double BackingCornerRadiusDefaultValue = 4d;
        internal const string BackingCornerRadiusPropertyName = "BackingCornerRadius";

        /// <summary>
        /// Returns or sets the radius of the corners of the radial gauge's backing.
        /// </summary>
        /// <p class="body">Negative values will result in a backing being rendered flush across its arced path.</p>
        [WFWidgetCategory("Appearance")]
        [WidgetDefaultNumber(BackingCornerRadiusDefaultValue)]
        public double BackingCornerRadius
        {
            get
            {
                return (double)this.GetValue(BackingCornerRadiusProperty);
            }
            set
            {
                this.SetValue(BackingCornerRadiusProperty, value);
            }
        }
        #endregion //BackingCornerRadius

        #region BackingInnerExtent

        /// <summary>
        /// Identifies the <see cref="BackingInnerExtent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackingInnerExtentProperty = DependencyProperty.Register("BackingInnerExtent",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*BackingInnerExtentDefaultValue*/0.12, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(BackingInnerExtentPropertyName, e.OldValue, e.NewValue); }));

        internal const string BackingInnerExtentPropertyName = "BackingInnerExtent";

		[WFSuppressWidgetMember]
        public const double BackingInnerExtentDefaultValue = 0.12;

        /// <summary>
        /// Returns or sets the near limit of the radial gauge's backing in relative units.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        [WidgetDefaultNumber(BackingInnerExtentDefaultValue)]
        public double BackingInnerExtent
        {
            get
            {
                return (double)this.GetValue(BackingInnerExtentProperty);
            }
            set
            {
                this.SetValue(BackingInnerExtentProperty, value);
            }
        }
        #endregion //BackingInnerExtent

        #region BackingShape

        /// <summary>
        /// Identifies the <see cref="BackingShape"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackingShapeProperty = DependencyProperty.Register("BackingShape",
            typeof(RadialGaugeBackingShape),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*BackingShapeDefaultValue*/RadialGaugeBackingShape.Circular, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(BackingShapePropertyName, e.OldValue, e.NewValue); }));

        internal const string BackingShapePropertyName = "BackingShape";

        /// <summary>
        /// Returns or sets the shape in which the backing brush will be drawn between the <see cref="BackingInnerExtent"/> and the <see cref="BackingOuterExtent"/>.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        [WidgetDefaultString("circular")]
        public RadialGaugeBackingShape BackingShape
        {
            get
            {
                return (RadialGaugeBackingShape)this.GetValue(BackingShapeProperty);
            }
            set
            {
                this.SetValue(BackingShapeProperty, value);
            }
        }
        #endregion //BackingShape

        #region Ranges

        /// <summary>
        /// Identifies the <see cref="Ranges"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RangesProperty = DependencyProperty.Register("Ranges",
            typeof(RadialGaugeRangeCollection),
            typeof(XamRadialGauge),
            new PropertyMetadata(null, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(RangesPropertyName, e.OldValue, e.NewValue); }));

        internal const string RangesPropertyName = "Ranges";

        /// <summary>
        /// Returns or sets a collection of <see cref="XamRadialGaugeRange"/> objects that render as colored circular gauges between the 
        /// </summary>
        [SuppressWidgetMember]
        [DontObfuscate]
        [JsonAPITreatAsCollection]
        public RadialGaugeRangeCollection Ranges
        {
            get
            {
                return (RadialGaugeRangeCollection)this.GetValue(RangesProperty);
            }
            set
            {
                this.SetValue(RangesProperty, value);
            }
        }
        #endregion //Ranges

        #region RadiusMultiplier

        /// <summary>
        /// Identifies the <see cref="RadiusMultiplier"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RadiusMultiplierProperty = DependencyProperty.Register("RadiusMultiplier",
            typeof(double),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*LinearMultiplierDefaultValue*/1d, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(RadiusMultiplierPropertyName, e.OldValue, e.NewValue); }));

        internal const string RadiusMultiplierPropertyName = "RadiusMultiplier";

        /// <summary>
        /// Returns or sets a value by which the drawing of the radial gauge is scaled.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        [WidgetDefaultNumber(1d)]
        public double RadiusMultiplier
        {
            get
            {
                return (double)this.GetValue(RadiusMultiplierProperty);
            }
            set
            {
                this.SetValue(RadiusMultiplierProperty, value);
            }
        }
        #endregion //RadiusMultiplier

        #region DuplicateLabelOmissionStrategy

        /// <summary>
        /// Identifies the <see cref="DuplicateLabelOmissionStrategy"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DuplicateLabelOmissionStrategyProperty = DependencyProperty.Register("DuplicateLabelOmissionStrategy",
            typeof(RadialGaugeDuplicateLabelOmissionStrategy),
            typeof(XamRadialGauge),
            new PropertyMetadata(/*DuplicateLabelOmissionStrategyDefaultValue*/RadialGaugeDuplicateLabelOmissionStrategy.OmitLast, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(DuplicateLabelOmissionStrategyPropertyName, e.OldValue, e.NewValue); }));

        internal const string DuplicateLabelOmissionStrategyPropertyName = "DuplicateLabelOmissionStrategy";

        /// <summary>
        /// Returns or sets the strategy used to determine how to omit end scale values where scale sweep direction is 0, leading to duplicate values on the scale.
        /// </summary>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultString("omitLast")]
        public RadialGaugeDuplicateLabelOmissionStrategy DuplicateLabelOmissionStrategy
        {
            get
            {
                return (RadialGaugeDuplicateLabelOmissionStrategy)this.GetValue(DuplicateLabelOmissionStrategyProperty);
            }
            set
            {
                this.SetValue(DuplicateLabelOmissionStrategyProperty, value);
            }
        }
        #endregion //DuplicateLabelOmissionStrategy

		internal bool IsDragging
        {
            get;
            set;
        }

        #region IsNeedleDraggingEnabled

        /// <summary>
        /// Identifies the <see cref="IsNeedleDraggingEnabled"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsNeedleDraggingEnabledProperty = DependencyProperty.Register("IsNeedleDraggingEnabled",
            typeof(bool),
            typeof(XamRadialGauge),
            new PropertyMetadata(false, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(IsNeedleDraggingEnabledPropertyName, e.OldValue, e.NewValue); }));

        internal const string IsNeedleDraggingEnabledPropertyName = "IsNeedleDraggingEnabled";

        /// <summary>
        /// Gets or sets whether the needle in a radial gauge can be dragged.
        /// </summary>
        [WidgetDefaultBoolean(false)]
        public bool IsNeedleDraggingEnabled
        {
            get
            {
                return (bool)this.GetValue(IsNeedleDraggingEnabledProperty);
            }
            set
            {
                this.SetValue(IsNeedleDraggingEnabledProperty, value);
            }
        }
        #endregion //IsNeedleDraggingEnabled

        #region IsNeedleDraggingConstrained

        /// <summary>
        /// Identifies the <see cref="IsNeedleDraggingConstrained"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsNeedleDraggingConstrainedProperty = DependencyProperty.Register("IsNeedleDraggingConstrained",
            typeof(bool),
            typeof(XamRadialGauge),
            new PropertyMetadata(true, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(IsNeedleDraggingConstrainedPropertyName, e.OldValue, e.NewValue); }));

        internal const string IsNeedleDraggingConstrainedPropertyName = "IsNeedleDraggingConstrained";

        /// <summary>
        /// Gets or sets whether the needle in a radial gauge can be dragged outside of the range of values on its scale.
        /// </summary>
        [WidgetDefaultBoolean(true)]
        public bool IsNeedleDraggingConstrained
        {
            get
            {
                return (bool)this.GetValue(IsNeedleDraggingConstrainedProperty);
            }
            set
            {
                this.SetValue(IsNeedleDraggingConstrainedProperty, value);
            }
        }
        #endregion //IsNeedleDraggingConstrained

        #region Font

        /// <summary>
        /// Identifies the <see cref="Font"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FontProperty = DependencyProperty.Register("Font",
            typeof(string),
            typeof(XamRadialGauge),
            new PropertyMetadata(null, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(FontPropertyName, e.OldValue, e.NewValue); }));

        internal const string FontPropertyName = "Font";

        /// <summary>
        /// Returns or sets the font of the labels displayed on the scale.
        /// </summary>
        [WidgetFontProperty("", "text", "Verdana", 11, false, false)]
        public string Font
        {
            get
            {
                return (string)this.GetValue(FontProperty);
            }
            set
            {
                this.SetValue(FontProperty, value);
            }
        }
        #endregion //Font

        #region FormatLabel

        /// <summary>
        /// Occurs when a <see cref="XamRadialGauge"/> is about to render a label.
        /// </summary>
        public event FormatRadialGaugeLabelHandler FormatLabel;
        #endregion //FormatLabel

        #region LabelFormat

        /// <summary>
        /// Identifies the <see cref="LabelFormat"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LabelFormatProperty = DependencyProperty.Register("LabelFormat",
            typeof(string),
            typeof(XamRadialGauge),
            new PropertyMetadata(null, (o, e) => { ((XamRadialGauge)o).OnPropertyChanged(LabelFormatPropertyName, e.OldValue, e.NewValue); }));

        internal const string LabelFormatPropertyName = "LabelFormat";

        /// <summary>
        /// Returns or sets the formatting to use on values for the display of labels on the scale.
        /// </summary>
        public string LabelFormat
        {
			get
			{
				return (string)this.GetValue(LabelFormatProperty);
			}
			set
			{
				this.SetValue(LabelFormatProperty, value);
			}
        }
        #endregion //LabelFormat

        #region LabelFormatSpecifiers

        /// <summary>
        /// Identifies the <see cref="LabelFormatSpecifiers"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LabelFormatSpecifiersProperty = DependencyProperty.Register("LabelFormatSpecifiers",
            typeof(object[]),
            typeof(XamRadialGauge),
            new PropertyMetadata(null, (sender, e) => { (sender as XamRadialGauge).OnPropertyChanged(LabelFormatSpecifiersPropertyName, e.OldValue, e.NewValue); }));

        internal const string LabelFormatSpecifiersPropertyName = "LabelFormatSpecifiers";

        /// <summary>
        /// Returns or sets the objects to use with LabelFormat for the formatting of values for the display of labels on the scale.
        /// </summary>
        /// <remarks>
        /// If any objects are set, the LabelFormat may include '{0}' special characters which reference the contents of the objects contained by the array. An array with more than one item may have more than one set of '{0}' special characters. The objects are accessed via zero based index, which is zero the first value in the array. 
        /// </remarks>
        [WidgetDefaultString("null")]
        [JsonAPITreatAsCollection("FormatSpecifier")]
        public object[] LabelFormatSpecifiers
        {
            get
            {
                return (object[])this.GetValue(LabelFormatSpecifiersProperty);
            }
            set
            {
                this.SetValue(LabelFormatSpecifiersProperty, value);
            }
        }
        #endregion //LabelFormatSpecifiers

        internal BindingFormatter BindingFormatter
        {
            get;
            set;
        }

        #region AlignLabel

        /// <summary>
        /// Occurs for every label that will be displayed on the scale as the radial gauge is arranged.
        /// </summary>
        public event AlignRadialGaugeLabelHandler AlignLabel;
        #endregion //AlignLabel

        /// <summary>
        /// Occurs when the Value property changes.
        /// </summary>
        [WFSuppressWidgetMember]
        [WidgetHighFrequencyEvent]
        public event DoubleValueChangedEventHandler ValueChanged;
        #endregion

        protected bool IsDirty { get; set; }
        protected RadialGaugeScaler Scaler { get; set; }

        internal BrushCollection GetDefaultRangeBrushes()
        {
            return XamRadialGaugeView.GetDefaultRangeBrushes();
        }

        internal BrushCollection GetDefaultRangeOutlines()
        {
            return XamRadialGaugeView.GetDefaultRangeOutlines();
        }

        [DontObfuscate]
        internal void Refresh()
        {
            this.IsDirty = true;
            this.View.ScheduleArrange();
        }

        private void OnPropertyChanged(string propertyName, object oldValue, object newValue)
        {
            // The first switch forwards brush and pixel-ratio changes to the view. The second
            // switch handles invalidation. A brush property can match both switches, and both
            // actions run.
            switch (propertyName)
            {
                case NeedleBrushPropertyName:
                case NeedleOutlinePropertyName:
                case NeedlePivotBrushPropertyName:
                case NeedlePivotOutlinePropertyName:
                case BackingBrushPropertyName:
                case BackingOutlinePropertyName:
                case ScaleBrushPropertyName:
                case TickBrushPropertyName:
                case MinorTickBrushPropertyName:
                    this.View.OnBrushChanged(propertyName, oldValue, newValue);
                    break;
                case RangeBrushesPropertyName:
                    this.View.OnRangeBrushesChanged((BrushCollection)oldValue, (BrushCollection)newValue);
                    break;
                case RangeOutlinesPropertyName:
                    this.View.OnRangeOutlinesChanged((BrushCollection)oldValue, (BrushCollection)newValue);
                    break;
				case PixelScalingRatioPropertyName:
					// The clamped ratio is computed once for the NaN test and again for the
					// assignment. A NaN result gives an effective ratio of 1.
					if (double.IsNaN(DeviceUtils.ClampPixelScalingRatio(PixelScalingRatio)))
					{
						ActualPixelScalingRatio = 1;
					}
					else
					{
						ActualPixelScalingRatio = DeviceUtils.ClampPixelScalingRatio(PixelScalingRatio);
					}
					break;
				case ActualPixelScalingRatioPropertyName:
					View.PixelScalingRatioChanged();
					break;
            }
            switch (propertyName)
            {
                case LabelFormatPropertyName:
                case LabelFormatSpecifiersPropertyName:
                    // A formatter exists only while LabelFormat is set. Changing either the format
                    // or its specifiers rebuilds it, so the two stay in step.
                    if (this.LabelFormat != null)
                    {
                        this.BindingFormatter = new BindingFormatter();
                        this.BindingFormatter.FormatString = this.LabelFormat;
                        this.BindingFormatter.FormatSpecifiers = this.LabelFormatSpecifiers;
                    }
                    else
                    {
                        this.BindingFormatter = null;
                    }
                    this.IsDirty = true;
                    this.View.ScheduleArrange();
                    break;
				case ValuePropertyName:
					// ValueChanged is raised before the redraw is scheduled, so handlers see the
					// new Value while the needle still shows the old one.
					if (this.ValueChanged != null)
					{
						this.ValueChanged(this, new DoubleValueChangedEventArgs((double)oldValue, (double)newValue));
					}
					IsDirty = true;
					View.ScheduleArrange();
					break;
                case BackingBrushPropertyName:
                case BackingOutlinePropertyName:
                case BackingStrokeThicknessPropertyName:
                case BackingShapePropertyName:
                case BackingInnerExtentPropertyName:
                case BackingOuterExtentPropertyName:
                case BackingOversweepPropertyName:
                case BackingCornerRadiusPropertyName:
					IsDirty = true;
					View.ScheduleArrange();
					break;
                case ScaleSweepDirectionPropertyName:
                case ScaleStartAnglePropertyName:
                case ScaleEndAnglePropertyName:
                case ScaleOversweepPropertyName:
                case ScaleOversweepShapePropertyName:
					// Angle or sweep changes rebuild the scaler, because Scale and Unscale depend
					// on them.
					Scaler = new RadialGaugeScaler(ActualMinimumValue, ActualMaximumValue, ScaleStartAngle, ScaleEndAngle, ScaleSweepDirection);
					IsDirty = true;
					View.ScheduleArrange();
					break;
                case MinimumValuePropertyName:
                case MaximumValuePropertyName:
                    double newMin = MinimumValue;
                    double newMax = MaximumValue;
                    // Non-finite bounds fall back to the defaults 0 and 100 separately.
                    if (Double.IsInfinity(newMin) || Double.IsNaN(newMin))
                    {
                        newMin = MinimumValueDefaultValue;
                    }
                    if (double.IsInfinity(newMax) || Double.IsNaN(newMax))
                    {
                        newMax = MaximumValueDefaultValue;
                    }
                    // The bounds are ordered, so swapped inputs still give a valid scale. For
                    // example, MinimumValue 50 with MaximumValue 10 gives an actual range of 10 to
                    // 50. Equal bounds give a zero span.
                    ActualMinimumValue = Math.Min(newMin, newMax);
                    ActualMaximumValue = Math.Max(newMin, newMax);

                    Scaler = new RadialGaugeScaler(ActualMinimumValue, ActualMaximumValue, ScaleStartAngle, ScaleEndAngle, ScaleSweepDirection);
                    this.IsDirty = true;
                    this.View.ScheduleArrange();
                    break;
                case IntervalPropertyName:
                case ScaleStartExtentPropertyName:
                case ScaleEndExtentPropertyName:
                case LabelExtentPropertyName:
                case TickStartExtentPropertyName:
                case TickEndExtentPropertyName:
                case TickBrushPropertyName:
                case ScaleBrushPropertyName:
                case LabelIntervalPropertyName:
                case MinorTickCountPropertyName:
                case TickStrokeThicknessPropertyName:
                case MinorTickStrokeThicknessPropertyName:
                case MinorTickBrushPropertyName:
                case MinorTickStartExtentPropertyName:
                case MinorTickEndExtentPropertyName:
                case CenterXPropertyName:
                case CenterYPropertyName:
                case RadiusMultiplierPropertyName:
                case DuplicateLabelOmissionStrategyPropertyName:
                    Scaler = new RadialGaugeScaler(ActualMinimumValue, ActualMaximumValue, ScaleStartAngle, ScaleEndAngle, ScaleSweepDirection);
                    this.IsDirty = true;
                    this.View.ScheduleArrange();
                    break;
                case NeedleStartExtentPropertyName:
                case NeedleEndExtentPropertyName:
                case NeedleBrushPropertyName:
                case NeedleOutlinePropertyName:
                case NeedleStartWidthRatioPropertyName:
                case NeedleEndWidthRatioPropertyName:
                case NeedlePivotBrushPropertyName:
                case NeedlePivotOutlinePropertyName:
                case NeedleStrokeThicknessPropertyName:
                case NeedlePivotStrokeThicknessPropertyName:
                case NeedleBaseFeatureExtentPropertyName:
                case NeedleBaseFeatureWidthRatioPropertyName:
                case NeedlePointFeatureExtentPropertyName:
                case NeedlePointFeatureWidthRatioPropertyName:
                case NeedlePivotWidthRatioPropertyName:
                case NeedlePivotInnerWidthRatioPropertyName:
                case NeedlePivotShapePropertyName:
                case NeedleShapePropertyName:
                    this.IsDirty = true;
                    this.View.ScheduleArrange();
                    break;
                case TransitionDurationPropertyName:
                    // Only the duration is updated here. An animation already running continues
                    // with its existing timing until StartAnimation restarts it.
                    this.Animator.IntervalMilliseconds = TransitionDuration;
                    this.View.ScheduleArrange();
                    break;
                case TransitionEasingFunctionPropertyName:
                    this.Animator.EasingFunction = TransitionEasingFunction;
                    break;
                // Progress reaching 1 ends the transition. The animator is stopped and the frames
                // are swapped, then the current settings are prepared and rendered again so the
                // final picture matches the properties exactly.
                case TransitionProgressPropertyName:
                    if (this.TransitionProgress >= 1)
                    {
                        this.Animator.Stop();
                        // NextFrame and PreviousFrame are exchanged. The Prepare* calls that
                        // follow then fill NextFrame again from the live properties.
                        RadialGaugeFrame temp = this.NextFrame;
                        NextFrame = PreviousFrame;
                        PreviousFrame = temp;
                        // Here the backing is prepared first, while ArrangeGauge prepares the
                        // needle first. The three Prepare* methods only write their own parts of
                        // NextFrame, so the order does not change the result.
                        this.PrepareBacking();
                        this.PrepareNeedle();
                        this.PrepareScale();
                        this.RenderBacking(this.NextFrame);
                        this.RenderNeedle(this.NextFrame);
                        this.RenderScale(this.NextFrame);
                        this.View.ArrangeComplete();
                    }
                    else
                    {
                        this.CurrentFrame.Interpolate(this.TransitionProgress, this.PreviousFrame, this.NextFrame);
                        this.RenderBacking(this.CurrentFrame);
                        this.RenderNeedle(this.CurrentFrame);
                        this.RenderScale(this.CurrentFrame);
                        this.View.ArrangeComplete();
                    }
                    break;
                case RangesPropertyName:
                    RadialGaugeRangeCollection oldValueCollection = (RadialGaugeRangeCollection)oldValue;
                    RadialGaugeRangeCollection newValueCollection = (RadialGaugeRangeCollection)newValue;
                    // Handlers are moved from the old collection to the new one, so a replaced
                    // collection no longer triggers redraws.
                    if (oldValueCollection != null)
                    {
                        ((INotifyCollectionChanged)oldValueCollection).CollectionChanged -= Ranges_CollectionChanged;
                        foreach (XamRadialGaugeRange o in oldValueCollection)
                            o.PropertyChanged -= Range_PropertyChanged;
                    }
                    if (newValueCollection != null)
                    {
                        ((INotifyCollectionChanged)newValueCollection).CollectionChanged += Ranges_CollectionChanged;
                        foreach (XamRadialGaugeRange o in newValueCollection)
                            o.PropertyChanged += Range_PropertyChanged;
                    }
                    this.IsDirty = true;
                    this.View.ScheduleArrange();
                    break;
                case RangeOutlinesPropertyName:
                case RangeBrushesPropertyName:
                    this.IsDirty = true;
                    this.View.ScheduleArrange();
                    break;
				case FontBrushPropertyName:
				case FontPropertyName:
					IsDirty = true;
					// Font changes need the view's style refreshed before arranging, because label
					// sizes depend on the font.
					View.UpdateStyle();
					View.ScheduleArrange();
					break;
            }            
        }

        [JAVASuppressWidgetMember]
		[XamSuppressWidgetMember]
		[UwpSuppressWidgetMember]
        public void StyleUpdated()
        {
            this.View.StyleUpdated();
        }

		[Weak]
        private void Ranges_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Items leaving the collection are unsubscribed, so edits to removed ranges no longer
            // redraw this gauge.
            if (e.OldItems != null)
            {
                foreach (XamRadialGaugeRange o in e.OldItems)
                {
                    o.PropertyChanged -= Range_PropertyChanged;
                }
            }
            if (e.NewItems != null)
            {
                foreach (XamRadialGaugeRange o in e.NewItems)
                {
                    o.PropertyChanged += Range_PropertyChanged;
                }
            }
            this.IsDirty = true;
            this.View.ScheduleArrange();
        }

		[Weak]
        private void Range_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.IsDirty = true;
            this.View.ScheduleArrange();
        }

        Rect _viewport;
        protected internal Rect Viewport
        {
            get
            {
                return this._viewport;
            }
            set
            {
                var oldValue = this._viewport;
                this._viewport = value;
                // Setting the same viewport again does not invalidate, which avoids a relayout on
                // repeated resize notifications.
                if (!oldValue.Equals(this._viewport))
                {
                    this.OnViewportChanged(oldValue, this._viewport);
                }
            }
        }

        private void OnViewportChanged(Rect oldViewport, Rect newViewport)
        {
            this.IsDirty = true;
            this.View.ScheduleArrange();
        }

        protected virtual bool IsValid()
        {
            // Arranging requires finite-ish bounds, a numeric Value, a non-empty viewport and a
            // ready view. Until then, ArrangeGauge does nothing.
            return !double.IsNaN(ActualMinimumValue) && !double.IsNaN(ActualMaximumValue) && !double.IsNaN(Value) && !Viewport.IsEmpty && View.Ready();
        }

        /// <summary>
        /// Method that arranges and renders the radial gauge.
        /// </summary>
        internal void ArrangeGauge()
        {
            if (!this.IsValid())
            {
                return;
            }

			// A new layout is about to be prepared into NextFrame, so the frame that should become
			// the transition's starting point is parked in PreviousFrame first. While animating,
			// the starting point is the interpolated CurrentFrame, so the transition continues
			// from where the needle visibly is rather than jumping back. Otherwise the last
			// settled NextFrame is used.
			if (IsDirty)
			{
				if (Animating)
				{
					// Pending animator work is flushed before CurrentFrame is captured, so the
					// captured frame reflects the latest progress tick.
					if (Animator.NeedsFlush) Animator.Flush();
					// The frames are swapped, not copied, so the three frame objects are reused
					// and the old starting frame becomes scratch space.
					var temp = PreviousFrame;
					PreviousFrame = CurrentFrame;
					CurrentFrame = temp;
				}
				else
				{
					// When not animating, the previous target becomes the new start, and the old
					// start object is reused as the next target.
					var temp = PreviousFrame;
					PreviousFrame = NextFrame;
					NextFrame = temp;
				}
				
			}
			else if (Animating)
			{
				CurrentFrame.Interpolate(TransitionProgress, PreviousFrame, NextFrame);
				RenderBacking(CurrentFrame);
				RenderNeedle(CurrentFrame);
				RenderScale(CurrentFrame);
			}

			// Prepare* methods always write into NextFrame. The swaps above must happen before
			// this point, or the new layout would overwrite the frame the transition starts from.
			if (IsDirty)
			{
				this.PrepareNeedle();
				this.PrepareScale();
				this.PrepareBacking();
			}

			// With a positive TransitionDuration, the animation restarts at progress 0. The first
			// render uses the interpolated frame, which at progress 0 matches PreviousFrame, so
			// nothing jumps on screen.
			if (IsDirty && ShouldAnimate)
            {
				StartAnimation();
				this.CurrentFrame.Interpolate(TransitionProgress, PreviousFrame, NextFrame);
				this.RenderBacking(this.CurrentFrame);
				this.RenderNeedle(this.CurrentFrame);
				this.RenderScale(this.CurrentFrame);
			}
			else if (IsDirty)
            {
				RenderBacking(NextFrame);
				RenderNeedle(NextFrame);
				RenderScale(NextFrame);
			}

            // The dirty flag is cleared only after a full pass. An early return from IsValid
            // leaves it set, so the work is retried on the next arrange.
            this.IsDirty = false;
            
            this.View.ArrangeComplete();
        }

        private void StartAnimation()
        {
            // The backing field is set directly, so resetting to 0 does not raise
            // TransitionProgress handling, which could otherwise end the animation or render
            // before it starts.
            _transitionProgress = 0d;
            // The animator is stopped and then started, so a transition already under way restarts
            // from the beginning instead of continuing its old timeline.
            Animator.Stop();
            Animator.Start();
        }

        private bool ShouldAnimate
        {
            // A TransitionDuration of zero or less turns animation off, and changes are drawn at
            // once.
            get { return TransitionDuration > 0; }
        }

        private void RenderBacking(RadialGaugeFrame frame)
        {
            var vp = this.Viewport;

            var shape = this.View.GetBackingPath();
            var frameData = frame.BackingFrame;

            // The same radius formula as GetPointForValue is used, so backing, needle and scale
            // share one coordinate scale.
            var radius = Math.Min(vp.Width / 2d, vp.Height / 2d) * frame.RadiusMultiplier;

            var center = GetGaugeCenter();
            var centerX = center.X;
            var centerY = center.Y;

            var geometry = frameData.GetPathGeometry(radius, centerX, centerY);
            shape.Data = geometry;
            shape.Fill = frameData.Brush;
            shape.Stroke = frameData.Outline;
            shape.StrokeThickness = frameData.StrokeThickness;
        }
        
        /// <summary>
        /// Determines whether a point intersects a needle with a bounding area inflated by the view's needle stroke thickness.
        /// </summary>
        /// <param name="point">Point to evaluate.</param>
        /// <returns>True if the point intersects the needle; false otherwise.</returns>
        [TSSuppressWidgetMember]
        public bool NeedleContainsPoint([TreatAsPX] Point point)
        {
            // Before the first render, no polygon exists, and every point misses.
            if (_needleBoundingPoints == null)
            {
                return false;
            }
            return PolygonUtil.PolygonContainsPoint(_needleBoundingPoints, point);
        }

        /// <summary>
        /// Determines whether a point intersects a needle with a bounding area inflated by the view's needle stroke thickness. Using isFinger will make the collision respond as though a finger might be used to manipulate the needle.
        /// </summary>
        /// <param name="point">Point to evaluate.</param>
        /// <param name="isFinger">Indicates that the point should be measured with the size of a finger in mind.</param>
        /// <returns>True if the point intersects the needle; false otherwise.</returns>
        [TSClientName("needleContainsPoint")]
        public bool NeedleContainsPoint([TreatAsPX] Point point, bool isFinger)
        {
            if (_needleBoundingPoints == null)
            {
                return false;
            }
            if (!isFinger)
            {
                return PolygonUtil.PolygonContainsPoint(_needleBoundingPoints, point);
            }
            else
            {
                return PolygonUtil.PolygonContainsPoint(_needleTouchBoundingPoints, point);
            }
        }
        
        List<Point> _needleBoundingPoints;
        List<Point> _needleTouchBoundingPoints;
        private void RenderNeedle(RadialGaugeFrame frame)
        {
            var vp = this.Viewport;

            var pathAngle = frame.NeedleFrame.NeedleAngle;
            var brush = frame.NeedleFrame.NeedleBrush;
            var outline = frame.NeedleFrame.NeedleOutline;
            var strokeThickness = frame.NeedleFrame.NeedleStrokeThickness;
            var capBrush = frame.NeedleFrame.CapBrush;
            var capOutline = frame.NeedleFrame.CapOutline;
            var capStrokeThickness = frame.NeedleFrame.CapStrokeThickness;

            var shape = this.View.GetNeedlePath();
            var positiveFeature = this.View.GetUnderlayPath();
            var negativeFeature = this.View.GetOverlayPath();
            var frameData = frame.NeedleFrame;

            var radius = Math.Min(vp.Width / 2d, vp.Height / 2d) * frame.RadiusMultiplier;

            var center = GetGaugeCenter();
            var centerX = center.X;
            var centerY = center.Y;

            var geometry = frameData.GetPathGeometry(radius, centerX, centerY);

            // The rotate transform expects degrees, while the frame stores the needle angle in
            // radians. For example, π/2 becomes 90.
            double degAngle = pathAngle * 180.0 / Math.PI;
            
            shape.Data = geometry;

            var transform = new TransformGroup();
            transform.Children.Add(new RotateTransform()
                                        {
                                            CenterX = centerX,
                                            CenterY = centerY,
                                            Angle = degAngle,
                                        });

            shape.RenderTransform = transform;
            shape.Fill = brush;
            shape.Stroke = outline;
            shape.StrokeThickness = strokeThickness;

            positiveFeature.Data = frameData.GetUnderlayPathGeometry(radius, centerX, centerY);
            negativeFeature.Data = frameData.GetOverlayPathGeometry(radius, centerX, centerY);

            positiveFeature.Fill = capBrush;
            positiveFeature.Stroke = capOutline;
            positiveFeature.StrokeThickness = capStrokeThickness;

            negativeFeature.Fill = capBrush;
            negativeFeature.Stroke = capOutline;
            negativeFeature.StrokeThickness = capStrokeThickness;

            var boundingPoints =
                new List<Point>();

            // The bounding quad is built along the x-axis and rotated by the needle angle, so
            // hit-testing follows the drawn needle.
            var cosAngle = Math.Cos(pathAngle);
            var sinAngle = Math.Sin(pathAngle);
            var needleWidth = frameData.NeedleWidth / 2d;

            // Extents and half-width are relative to the radius. For example, a width ratio of 0.1
            // on a radius of 100 gives corners 5 pixels on either side of the axis.
            var startPointWide = new Point(frameData.NeedleStartExtent * radius, needleWidth * radius);
            var endPointWide = new Point(frameData.NeedleEndExtent * radius, needleWidth * radius);
            var endPointNarrow = new Point(frameData.NeedleEndExtent * radius, -needleWidth * radius);
            var startPointNarrow = new Point(frameData.NeedleStartExtent * radius, -needleWidth * radius);

            // This is the standard 2-D rotation (x·cos − y·sin, y·cos + x·sin), then a translation
            // to the gauge centre.
            startPointWide = new Point(startPointWide.X * cosAngle - startPointWide.Y * sinAngle + centerX, startPointWide.Y * cosAngle + startPointWide.X * sinAngle + centerY);
            endPointWide = new Point(endPointWide.X * cosAngle - endPointWide.Y * sinAngle + centerX, endPointWide.Y * cosAngle + endPointWide.X * sinAngle + centerY);
            endPointNarrow = new Point(endPointNarrow.X * cosAngle - endPointNarrow.Y * sinAngle + centerX, endPointNarrow.Y * cosAngle + endPointNarrow.X * sinAngle + centerY);
            startPointNarrow = new Point(startPointNarrow.X * cosAngle - startPointNarrow.Y * sinAngle + centerX, startPointNarrow.Y * cosAngle + startPointNarrow.X * sinAngle + centerY);
            boundingPoints.Add(startPointWide);
            boundingPoints.Add(endPointWide);
            boundingPoints.Add(endPointNarrow);
            boundingPoints.Add(startPointNarrow);
            _needleBoundingPoints = boundingPoints;


            // The touch polygon is computed separately from the mouse polygon, so
            // NeedleContainsPoint can choose one by isFinger.
            needleWidth = frameData.NeedleWidth / 2d * radius;
            var startTouchPointWide = new Point(frameData.NeedleStartExtent * radius, needleWidth);
            var endTouchPointWide = new Point(frameData.NeedleEndExtent * radius, needleWidth);
            var endTouchPointNarrow = new Point(frameData.NeedleEndExtent * radius, -needleWidth);
            var startTouchPointNarrow = new Point(frameData.NeedleStartExtent * radius, -needleWidth);

            startTouchPointWide = new Point(startTouchPointWide.X * cosAngle - startTouchPointWide.Y * sinAngle + centerX, startTouchPointWide.Y * cosAngle + startTouchPointWide.X * sinAngle + centerY);
            endTouchPointWide = new Point(endTouchPointWide.X * cosAngle - endTouchPointWide.Y * sinAngle + centerX, endTouchPointWide.Y * cosAngle + endTouchPointWide.X * sinAngle + centerY);
            endTouchPointNarrow = new Point(endTouchPointNarrow.X * cosAngle - endTouchPointNarrow.Y * sinAngle + centerX, endTouchPointNarrow.Y * cosAngle + endTouchPointNarrow.X * sinAngle + centerY);
            startTouchPointNarrow = new Point(startTouchPointNarrow.X * cosAngle - startTouchPointNarrow.Y * sinAngle + centerX, startTouchPointNarrow.Y * cosAngle + startTouchPointNarrow.X * sinAngle + centerY);

            _needleTouchBoundingPoints = new List<Point>();
            _needleTouchBoundingPoints.Add(startTouchPointWide);
            _needleTouchBoundingPoints.Add(endTouchPointWide);
            _needleTouchBoundingPoints.Add(endTouchPointNarrow);
            _needleTouchBoundingPoints.Add(startTouchPointNarrow);
        }

        private Point GetGaugeCenter()
        {
            var vp = this.Viewport;

            // NaN centres fall back to the middle of the viewport.
            var atCenterX = double.IsNaN(this.CenterX) ? 0.5 : this.CenterX;
            var atCenterY = double.IsNaN(this.CenterY) ? 0.5 : this.CenterY;

            var centerX = vp.Left + atCenterX * vp.Width;
            var centerY = vp.Top + atCenterY * vp.Height;
            return new Point(centerX, centerY);
        }

        /// <summary>
        /// Infinity becomes NaN, so the needle preparer's own fallbacks for unset values apply.
        /// </summary>
        private double SanitizeNeedleSetting(double value)
        {
            if (Double.IsInfinity(value))
            {
                return double.NaN;
            }
            return value;
        }

        private void PrepareNeedle()
        {
            
            var frame = this.NextFrame;
            frame.RadiusMultiplier = this.RadiusMultiplier;

            var scaler = this.Scaler;

            // A NaN or infinite Value draws the needle at 0 instead of failing.
            double value = SanitizeScaleSettingToDefault(Value, 0.0);
            double needleAngle = scaler.Scale(value);

            var preparer = new RadialGaugeNeedlePreparer();
            
            var paramObj = new RadialGaugeNeedleParameters();
            paramObj.NeedleShape = NeedleShape;
            paramObj.NeedleStrokeThickness = SanitizeNeedleSetting(NeedleStrokeThickness);
            paramObj.NeedleBrush = NeedleBrush;
            paramObj.NeedleOutline = NeedleOutline;
            paramObj.MinExtent = SanitizeNeedleSetting(NeedleStartExtent);
            paramObj.MaxExtent = SanitizeNeedleSetting(NeedleEndExtent);
            paramObj.BaseFeatureExtent = SanitizeNeedleSetting(NeedleBaseFeatureExtent);
            paramObj.BaseFeatureWidth = SanitizeNeedleSetting(NeedleBaseFeatureWidthRatio);
            paramObj.PointFeatureExtent = SanitizeNeedleSetting(NeedlePointFeatureExtent);
            paramObj.PointFeatureWidth = SanitizeNeedleSetting(NeedlePointFeatureWidthRatio);
            paramObj.CapWidth = SanitizeNeedleSetting(NeedlePivotWidthRatio);
            paramObj.CapInnerWidth = SanitizeNeedleSetting(NeedlePivotInnerWidthRatio);
            paramObj.CapFill = NeedlePivotBrush;
            paramObj.CapOutline = NeedlePivotOutline;
            paramObj.CapShape = NeedlePivotShape;
            paramObj.CapStrokeThickness = SanitizeNeedleSetting(NeedlePivotStrokeThickness);
            paramObj.MinWidth = SanitizeNeedleSetting(NeedleStartWidthRatio);
            paramObj.MaxWidth = SanitizeNeedleSetting(NeedleEndWidthRatio);


            // Stroke thicknesses get a concrete default here instead of NaN, because they are
            // applied directly to shapes.
            if (double.IsNaN(paramObj.NeedleStrokeThickness))
            {
                paramObj.NeedleStrokeThickness = NeedleStrokeThicknessDefaultValue;
            }
            if (double.IsNaN(paramObj.CapStrokeThickness))
            {
                paramObj.CapStrokeThickness = NeedlePivotStrokeThicknessDefaultValue;
            }

            preparer.Parameters = paramObj;
            preparer.PrepareNeedle(frame.NeedleFrame);

            // The angle is set after PrepareNeedle, so any angle the preparer writes is
            // overwritten with the current value's angle.
            frame.NeedleFrame.NeedleAngle = needleAngle;
        }
               
        /// <summary>
        /// Gets or sets the frame from the beginning of a transition of radial gauge property values. 
        /// </summary>
        protected RadialGaugeFrame PreviousFrame { get; set; }

        /// <summary>
        /// Gets or sets the frame for the final state of radial gauge property values. 
        /// </summary>
        protected RadialGaugeFrame NextFrame { get; set; }

        /// <summary>
        /// Gets or sets the frame that represents the radial gauge property values used to render the radial gauge at a certain state in a value/size change transition.
        /// </summary>
        protected RadialGaugeFrame CurrentFrame { get; set; }

        private void RenderScale(RadialGaugeFrame frame)
        {
            var vp = this.Viewport;
            var frameData = frame.ScaleFrame;

            var labelAngles = frameData.LabelAngles;
            var labels = frameData.Labels;
            var labelXOffsets = frameData.LabelXOffsets;
            var labelYOffsets = frameData.LabelYOffsets;
            var labelExtent = frameData.LabelExtent;

            var minorStartExtent = frameData.ScaleStartExtent;
            var minorEndExtent = frameData.ScaleEndExtent;

            var tickAngles = frameData.TickAngles;
            var minorTickAngles = frameData.MinorTickAngles;
            var tickStartExtent = frameData.TickStartExtent;
            var tickEndExtent = frameData.TickEndExtent;

            var pathStartAngle = frameData.ScaleStartAngle;
            var pathEndAngle = frameData.ScaleEndAngle;
            var pathBrush = frameData.ScaleBrush;
            var tickBrush = frameData.TickBrush;
            var tickStrokeThickness = frameData.TickStrokeThickness;
            var minorTickBrush = frameData.MinorTickBrush;
            var minorTickStartExtent = frameData.MinorTickStartExtent;
            var minorTickEndExtent = frameData.MinorTickEndExtent;
            var minorTickStrokeThickness = frameData.MinorTickStrokeThickness;

            var path = this.View.GetScalePath();
            var oversweep = frameData.ScaleOversweep;

            // Negative scale extents are clamped to 0, so the arc radii below are never negative.
            minorStartExtent = Math.Max(0, minorStartExtent);
            minorEndExtent = Math.Max(0, minorEndExtent);

            // The scale's ends are cut along radial lines ("inverted" oversweep) unless a circular
            // oversweep is asked for explicitly, or chosen by Auto because the backing is
            // circular.
            bool isInverted = true;
            if (this.ScaleOversweepShape == RadialGaugeScaleOversweepShape.Circular ||
                (this.ScaleOversweepShape == RadialGaugeScaleOversweepShape.Auto && this.BackingShape == RadialGaugeBackingShape.Circular))
            {
                isInverted = false;
            }
            
            var radius = Math.Min(vp.Width / 2d, vp.Height / 2d) * frame.RadiusMultiplier;
            
            var center = GetGaugeCenter();
            var centerX = center.X;
            var centerY = center.Y;

            var trueStartAngle = pathStartAngle;
            var trueEndAngle = pathEndAngle;

            // Oversweep widens the drawn arc past the true start and end angles. The unwidened
            // angles are kept for the end-cap intersection below.
            pathStartAngle -= oversweep;
            pathEndAngle += oversweep;

            bool pathIsFlat = false;

            // Once the widened arc covers a full turn or more, the scale is drawn as a closed
            // ring, built from two half arcs between 0 and π.
            if ((pathEndAngle - pathStartAngle) >= 2 * Math.PI)
            {
                pathIsFlat = true;
                pathStartAngle = 0;
                pathEndAngle = Math.PI;
            }

            var geometry = new PathGeometry();
            var minorArcFigure = new PathFigure();

            var cosMinStart = Math.Cos(pathStartAngle);
            var sinMinStart = Math.Sin(pathStartAngle);

            var cosMinEnd = Math.Cos(pathEndAngle);
            var sinMinEnd = Math.Sin(pathEndAngle);

            // The "Min" points are the inner and outer corners at the start angle, and the "Maj"
            // points are the corners at the end angle. The start/end in their names refers to the
            // scale's inner and outer extents.
            var startXMin = centerX + radius * minorStartExtent * cosMinStart;
            var startYMin = centerY + radius * minorStartExtent * sinMinStart;
            var endXMin = centerX + radius * minorEndExtent * cosMinStart;
            var endYMin = centerY + radius * minorEndExtent * sinMinStart;

            var startXMaj = centerX + radius * minorStartExtent * cosMinEnd;
            var startYMaj = centerY + radius * minorStartExtent * sinMinEnd;
            var endXMaj = centerX + radius * minorEndExtent * cosMinEnd;
            var endYMaj = centerY + radius * minorEndExtent * sinMinEnd;

            // This records whether the ring case was chosen before the end-cap logic, so the
            // corner points are recomputed only if that logic switches to a ring later.
            var initiallyFlat = pathIsFlat;

            // With inverted oversweep, each end of the scale is cut along a line through its true
            // angle. The inner corner moves to where that line meets the inner circle, which keeps
            // the oversweep band even in thickness.
            if (oversweep != 0 && !pathIsFlat && isInverted)
            {
                var atMinStart = trueStartAngle;
                var atMinEnd = trueEndAngle;

                var cosAtStart = Math.Cos(atMinStart);
                var sinAtStart = Math.Sin(atMinStart);

                var cosAtEnd = Math.Cos(atMinEnd);
                var sinAtEnd = Math.Sin(atMinEnd);

                var atStartX = centerX + radius * minorStartExtent * cosAtStart;
                var atStartY = centerY + radius * minorStartExtent * sinAtStart;
                var atEndX = centerX + radius * minorEndExtent * cosAtStart;
                var atEndY = centerY + radius * minorEndExtent * sinAtStart;

                var atStartX2 = centerX + radius * minorStartExtent * cosAtEnd;
                var atStartY2 = centerY + radius * minorStartExtent * sinAtEnd;
                var atEndX2 = centerX + radius * minorEndExtent * cosAtEnd;
                var atEndY2 = centerY + radius * minorEndExtent * sinAtEnd;

                // These fallbacks are used when an end line is vertical and has no finite slope.
                double minIntX = endXMin;
                double minIntY = startYMin;
                double maxIntX = endXMaj;
                double maxIntY = startYMaj;

                // A second point on the line through the outer corner is found at x = centerX,
                // using the slope of the true-angle radial line. A zero run would divide by zero,
                // so that case keeps the fallback.
                if (atEndX - atStartX != 0)
                {
                    minIntX = centerX;
                    minIntY = (atEndY - atStartY) / (atEndX - atStartX) * (centerX - endXMin) + endYMin;
                }

                // The end line is intersected with the inner circle. Both roots are returned, and
                // the nearer one is picked below.
                var iMin = GeometryUtil.GetCircleIntersection(new Point(minIntX, minIntY), new Point(endXMin, endYMin), new Point(centerX, centerY), radius * minorStartExtent);

                if (atEndX2 - atStartX2 != 0)
                {
                    maxIntX = centerX;
                    maxIntY = (atEndY2 - atStartY2) / (atEndX2 - atStartX2) * (centerX - endXMaj) + endYMaj;
                }

                var iMax = GeometryUtil.GetCircleIntersection(new Point(maxIntX, maxIntY), new Point(endXMaj, endYMaj), new Point(centerX, centerY), radius * minorStartExtent);

                // A NaN in any intersection means the line misses the inner circle, for example
                // when the inner extent is 0. The scale then falls back to a closed ring.
                if (double.IsNaN(iMin.Item1.X) || double.IsNaN(iMin.Item1.Y) || double.IsNaN(iMin.Item2.X) || double.IsNaN(iMin.Item2.Y) ||
                    double.IsNaN(iMax.Item1.X) || double.IsNaN(iMax.Item1.Y) || double.IsNaN(iMax.Item2.X) || double.IsNaN(iMax.Item2.Y))
                {
                    pathIsFlat = true;
                    pathStartAngle = 0;
                    pathEndAngle = Math.PI;
                }
                else
                {
                    Point iStart;
                    // Of the two intersections, the one closer to the outer corner at the same end
                    // is the true cut point. The other one lies on the far side of the circle.
                    if ((Math.Pow((iMin.Item1.X - endXMin), 2) + Math.Pow((iMin.Item1.Y - endYMin), 2)
                        < (Math.Pow((iMin.Item2.X - endXMin), 2) + Math.Pow((iMin.Item2.Y - endYMin), 2))))
                    {
                        iStart = iMin.Item1;
                    }
                    else
                    {
                        iStart = iMin.Item2;
                    }

                    Point iEnd;
                    if ((Math.Pow((iMax.Item1.X - endXMaj), 2) + Math.Pow((iMax.Item1.Y - endYMaj), 2)
                        < (Math.Pow((iMax.Item2.X - endXMaj), 2) + Math.Pow((iMax.Item2.Y - endYMaj), 2))))
                    {
                        iEnd = iMax.Item1;
                    }
                    else
                    {
                        iEnd = iMax.Item2;
                    }

                    // If the end cut point is no farther from the start's outer corner than the
                    // start cut point, the two cuts have crossed, and the scale is drawn as a
                    // ring.
                    if ((Math.Pow((iEnd.X - endXMin), 2) + Math.Pow((iEnd.Y - endYMin), 2)) <=
                        (Math.Pow((iStart.X - endXMin), 2) + Math.Pow((iStart.Y - endYMin), 2)))
                    {
                        pathIsFlat = true;
                        pathStartAngle = 0;
                        pathEndAngle = Math.PI;
                    }
                    else
                    {

                        // The angles of the cut points are measured to check whether the cuts
                        // extend the arc past a full turn.
                        var tMin = GeometryUtil.GetAngleTo(new Point(centerX, centerY), iStart);
                        var tMax = GeometryUtil.GetAngleTo(new Point(centerX, centerY), iEnd);

                        var truePathStartAngle = pathStartAngle;
                        var truePathEndAngle = pathEndAngle;
                        // Both path angles are folded into (−∞, 2π] before the deltas are compared
                        // with the cut-point angles, which lie in one turn.
                        while (truePathStartAngle > Math.PI * 2)
                        {
                            truePathStartAngle -= Math.PI * 2;
                        }
                        while (truePathEndAngle > Math.PI * 2)
                        {
                            truePathEndAngle -= Math.PI * 2;
                        }

                        // Each delta is the smaller of the direct difference and a difference
                        // measured across the 2π seam, so a cut just past 0 still counts as close
                        // to an angle near 2π.
                        var deltaStart = Math.Min(Math.Abs(tMin - truePathStartAngle), Math.Abs((Math.PI * 2) - tMin - truePathStartAngle));
                        var deltaEnd = Math.Min(Math.Abs(tMax - truePathEndAngle), Math.Abs((Math.PI * 2) - tMax - truePathEndAngle));

                        // If the arc plus both cut extensions reaches a full turn, the ends would
                        // overlap, so a ring is drawn instead.
                        if ((pathEndAngle - pathStartAngle + deltaStart + deltaEnd) >= Math.PI * 2)
                        {
                            pathIsFlat = true;
                            pathStartAngle = 0;
                            pathEndAngle = Math.PI;
                        }
                        else
                        {
                            // Only the inner corners move to the cut points. The outer corners
                            // stay on the widened arc.
                            startXMin = iStart.X;
                            startYMin = iStart.Y;
                            startXMaj = iEnd.X;
                            startYMaj = iEnd.Y;
                        }
                    }
                }
            }

            // When the cap logic switched to a ring, the corner points still hold the widened-arc
            // values. They are rebuilt for angles 0 and π.
            if (pathIsFlat && !initiallyFlat)
            {
                cosMinStart = Math.Cos(pathStartAngle);
                sinMinStart = Math.Sin(pathStartAngle);

                cosMinEnd = Math.Cos(pathEndAngle);
                sinMinEnd = Math.Sin(pathEndAngle);

                startXMin = centerX + radius * minorStartExtent * cosMinStart;
                startYMin = centerY + radius * minorStartExtent * sinMinStart;
                endXMin = centerX + radius * minorEndExtent * cosMinStart;
                endYMin = centerY + radius * minorEndExtent * sinMinStart;

                startXMaj = centerX + radius * minorStartExtent * cosMinEnd;
                startYMaj = centerY + radius * minorStartExtent * sinMinEnd;
                endXMaj = centerX + radius * minorEndExtent * cosMinEnd;
                endYMaj = centerY + radius * minorEndExtent * sinMinEnd;
            }

            // A ring is drawn as two figures, outer and inner circles, each made of two half arcs.
            // A single arc cannot start and end at the same point.
            if (pathIsFlat)
            {
                minorArcFigure.StartPoint = new Point(endXMin, endYMin);
                minorArcFigure.Segments.Add(new ArcSegment()
                {
                    Point = new Point(endXMaj, endYMaj),
                    IsLargeArc = false,
                    SweepDirection = SweepDirection.Clockwise, 
                    Size = new Size(radius * minorEndExtent, radius * minorEndExtent)
                });
                minorArcFigure.Segments.Add(new ArcSegment()
                {
                    Point = new Point(endXMin, endYMin),
                    IsLargeArc = false,
                    SweepDirection = SweepDirection.Clockwise,
                    Size = new Size(radius * minorEndExtent, radius * minorEndExtent)
                });

                var majorArcFigure = new PathFigure
                {
                    StartPoint = new Point(startXMin, startYMin)
                };
                // The inner circle runs in the opposite direction to the outer one. With a nonzero
                // fill rule, this leaves the centre of the ring unfilled.
                majorArcFigure.Segments.Add(new ArcSegment()
                {
                    Point = new Point(startXMaj, startYMaj),
                    IsLargeArc = false,
                    SweepDirection = SweepDirection.Counterclockwise,
                    Size = new Size(radius * minorStartExtent, radius * minorStartExtent)
                });
                majorArcFigure.Segments.Add(new ArcSegment()
                {
                    Point = new Point(startXMin, startYMin),
                    IsLargeArc = false,
                    SweepDirection = SweepDirection.Counterclockwise,
                    Size = new Size(radius * minorStartExtent, radius * minorStartExtent)
                });
                            
                geometry.Figures.Add(minorArcFigure);
                geometry.Figures.Add(majorArcFigure);
            }
            else
            {
                // An open scale is one closed figure: the start edge, the outer arc, the end edge,
                // then the inner arc back to the start.
                minorArcFigure.StartPoint = new Point(startXMin, startYMin);
                minorArcFigure.Segments.Add(new LineSegment() { Point = new Point(endXMin, endYMin), });
                minorArcFigure.Segments.Add(new ArcSegment()
                {
                    Point = new Point(endXMaj, endYMaj),
                    IsLargeArc = (pathEndAngle - pathStartAngle) > Math.PI,
                    SweepDirection = SweepDirection.Clockwise,
                    Size = new Size(radius * minorEndExtent, radius * minorEndExtent)
                });
                minorArcFigure.Segments.Add(new LineSegment() { Point = new Point(startXMaj, startYMaj), });
                minorArcFigure.Segments.Add(new ArcSegment()
								{
                    Point = new Point(startXMin, startYMin), 
                    IsLargeArc = (pathEndAngle - pathStartAngle) > Math.PI, 
                    SweepDirection = SweepDirection.Counterclockwise, 
                    Size = new Size(radius * minorStartExtent, radius * minorStartExtent)
                });
                
                geometry.Figures.Add(minorArcFigure);
            }

            path.Data = geometry;
            path.Fill = pathBrush;

			#region Labels
			// Labels shown last pass go back into the pool and are popped again below, so existing
			// TextBlocks are reused instead of recreated.
			var labelStack = Labels;
            // While deferral is on, labels pushed back into the pool are not deactivated at once.
            // A label reused in the same pass then avoids a hide-and-show cycle.
            labelStack.DeferDisactivate = true;
			foreach(var removedLabel in this._displayedLabels)
			{
				labelStack.Push(removedLabel);
			}
			this._displayedLabels.Clear();

			var fontBrush = frameData.FontBrush;
            for (int i = 0; i < labelAngles.Length; i++)
            {
                double x = centerX + radius * labelExtent * Math.Cos(labelAngles[i]);
                double y = centerY + radius * labelExtent * Math.Sin(labelAngles[i]);

                var label = labelStack.Pop();

				// Text is assigned only when it differs, which avoids needless text updates on
				// reused labels.
				if (label.Text != labels[i])
				{
					label.Text = labels[i];
				}
				this.View.SetTextBrush(label, fontBrush);

				var offsetX = labelXOffsets[i];
                var offsetY = labelYOffsets[i];
                this.View.PositionLabel(label, x + offsetX, y + offsetY);
				this._displayedLabels.Push(label);
				
            }
            // Ending deferral lets the pool deactivate any pushed-back labels that were not popped
            // again this pass.
            labelStack.DeferDisactivate = false;
			#endregion //Labels

			#region Tickmarks
			var tickStack = Ticks;
            tickStack.DeferDisactivate = true;
			for(int i = 0; i < this._displayedTicks.Count; i++)
			{
				tickStack.Push(this._displayedTicks[i]);
			}
			this._displayedTicks.Clear();
            for (int i = 0; i < tickAngles.Length; i++)
            {
                var x1 = centerX + radius * tickStartExtent * Math.Cos(tickAngles[i]);
                var y1 = centerY + radius * tickStartExtent * Math.Sin(tickAngles[i]);
                var x2 = centerX + radius * tickEndExtent * Math.Cos(tickAngles[i]);
                var y2 = centerY + radius * tickEndExtent * Math.Sin(tickAngles[i]);

                var shape = tickStack.Pop();
                var tickPath = new PathGeometry();
                var tickPathFig = new PathFigure();
                tickPathFig.StartPoint = new Point(x1, y1);
                tickPathFig.Segments.Add(new LineSegment() { Point = new Point(x2, y2) });
                tickPath.Figures.Add(tickPathFig);
                shape.Data = tickPath;
                shape.Stroke = tickBrush;
                shape.StrokeThickness = tickStrokeThickness;
				this._displayedTicks.Add(shape);
				
            }
            tickStack.DeferDisactivate = false;

            var minorTickStack = MinorTicks;
            minorTickStack.DeferDisactivate = true;
			for (int i = 0; i < this._displayedMinorTicks.Count; i++)
			{
				minorTickStack.Push(this._displayedMinorTicks[i]);
			}
			this._displayedMinorTicks.Clear();
            for (int i = 0; i < minorTickAngles.Length; i++)
            {
                var x1 = centerX + radius * minorTickStartExtent * Math.Cos(minorTickAngles[i]);
                var y1 = centerY + radius * minorTickStartExtent * Math.Sin(minorTickAngles[i]);
                var x2 = centerX + radius * minorTickEndExtent * Math.Cos(minorTickAngles[i]);
                var y2 = centerY + radius * minorTickEndExtent * Math.Sin(minorTickAngles[i]);

                var shape = minorTickStack.Pop();
                var tickPath = new PathGeometry();
                var tickPathFig = new PathFigure();
                tickPathFig.StartPoint = new Point(x1, y1);
                tickPathFig.Segments.Add(new LineSegment() { Point = new Point(x2, y2) });
                tickPath.Figures.Add(tickPathFig);
                shape.Data = tickPath;
                shape.Stroke = minorTickBrush;
                shape.StrokeThickness = minorTickStrokeThickness;
				this._displayedMinorTicks.Add(shape);
				
            }
            minorTickStack.DeferDisactivate = false;

			#endregion //Tickmarks


			#region Ranges

			var rangeStack = RangeShapes;
			rangeStack.DeferDisactivate = true;
			// Ranges are pushed in reverse, so popping returns them in their original order. Each
			// range shape is then most likely reused for the same range.
			for (int i = this._displayedRanges.Count - 1; i >= 0; i--)
			{
				rangeStack.Push(this._displayedRanges[i]);
			}
			this._displayedRanges.Clear();
			for (int i = 0; i < frameData.Ranges.Count; i++)
			{
				var range = frameData.Ranges[i];
				var shape = rangeStack.Pop();
				
				shape.Data = range.GetPathGeometry(radius, centerX, centerY);
				shape.Fill = range.Brush;
				shape.Stroke = range.Outline;
				shape.StrokeThickness = range.StrokeThickness;

				this._displayedRanges.Add(shape);
						
			}

			// Render order is reapplied after reuse, so ranges draw in collection order whichever
			// pooled shapes they received.
			View.SetRangeRenderOrder(this._displayedRanges);
            rangeStack.DeferDisactivate = false;
			#endregion //Ranges
		}

        

        /// <summary>
        /// Two values count as equal when they differ by less than a ten-thousandth of the
        /// interval. For example, with interval 10, epsilon is 0.001. This absorbs floating-point
        /// drift from repeated addition, such as 0.1 added ten times not being exactly 1.0.
        /// </summary>
        private bool ValueCloseEnough(double val1, double val2, double interval)
        {
            double epsilon = interval / 10000;

            // A NaN interval gives a NaN epsilon, which would make every comparison false. A fixed
            // tolerance of 0.00001 is used instead.
            if (Double.IsNaN(epsilon))
            {
                epsilon = 0.00001;
            }
            if (Math.Abs(val1 - val2) < epsilon)
            {
                return true;
            }
            return false;
        }

        private double SanitizeScaleSetting(double value)
        {
            if (Double.IsInfinity(value))
            {
                return double.NaN;
            }
            return value;
        }

        private double SanitizeBackingSettingToDefault(double value, double defaultValue)
        {
            if (Double.IsInfinity(value))
            {
                return defaultValue;
            }
            return value;
        }

        private double SanitizeScaleSettingToDefault(double value, double defaultValue)
        {
            if (Double.IsInfinity(value) || Double.IsNaN(value))
            {
                return defaultValue;
            }
            return value;
        }

        private void PrepareScale()
        {
            var frame = this.NextFrame;
            frame.RadiusMultiplier = this.SanitizeScaleSetting(this.RadiusMultiplier);
            // A non-finite radius multiplier becomes 1 for the scale, while PrepareNeedle and
            // PrepareBacking copy the raw value.
            if (double.IsNaN(frame.RadiusMultiplier)) { frame.RadiusMultiplier = 1d; }

            var scaler = this.Scaler;

            var explicitInterval = this.SanitizeScaleSetting(this.Interval);
            var explicitLabelInterval = this.SanitizeScaleSetting(this.LabelInterval);
            var explicitMinorTickCount = this.SanitizeScaleSetting(this.MinorTickCount);
            // With no usable interval, the span is split into ten parts. For example, 0..100 gives
            // a tick every 10.
            if (double.IsNaN(explicitInterval))
            {
                explicitInterval = (ActualMaximumValue - ActualMinimumValue) / 10d;
            }
            if (double.IsNaN(explicitLabelInterval))
            {
                // Labels default to the tick interval, so every major tick gets a label unless
                // LabelInterval is set.
                explicitLabelInterval = explicitInterval;
            }
            if (double.IsNaN(explicitMinorTickCount))
            {
                // A NaN MinorTickCount falls back to 3, which matches the property's default.
                explicitMinorTickCount = 3d;
            }

            List<Tuple<double, double>> labelDataList = new List<Tuple<double, double>>();

            var startAngle = scaler.StartAngle;
            var endAngle = scaler.EndAngle;
            
            // Angles are folded below 2π before comparing, so a scale from 0 to 2π is recognised
            // as flat (a closed circle). Only values of 2π or more are reduced.
            while (startAngle >= Math.PI * 2)
            {
                startAngle -= Math.PI * 2;
            }

            while (endAngle >= Math.PI * 2)
            {
                endAngle -= Math.PI * 2;
            }

            // A start and end angle within 0.0001 radians of each other means the scale closes on
            // itself, and duplicate label handling applies.
            var isFlat = Math.Abs(endAngle - startAngle) < .0001;
            var omitMin = this.DuplicateLabelOmissionStrategy == RadialGaugeDuplicateLabelOmissionStrategy.OmitFirst || this.DuplicateLabelOmissionStrategy == RadialGaugeDuplicateLabelOmissionStrategy.OmitBoth;
            var omitMax = this.DuplicateLabelOmissionStrategy == RadialGaugeDuplicateLabelOmissionStrategy.OmitLast || this.DuplicateLabelOmissionStrategy == RadialGaugeDuplicateLabelOmissionStrategy.OmitBoth;

            // The loop also runs when i has overshot the maximum by floating-point noise. This
            // keeps the last label from being lost: with min 0, max 1 and step 0.1, the last i can
            // be 1.0000000000000002.
            for (double i = ActualMinimumValue; i <= ActualMaximumValue || this.ValueCloseEnough(i, ActualMaximumValue, explicitLabelInterval); i += explicitLabelInterval)
            {
                // On a full-circle scale, the first and last values fall at the same angle. The
                // omission strategy decides which of the two duplicate labels is dropped.
                if (isFlat && this.ValueCloseEnough(i, ActualMinimumValue, explicitLabelInterval) && omitMin)
                {
                    continue;
                }
                if (isFlat && this.ValueCloseEnough(i, ActualMaximumValue, explicitLabelInterval) && omitMax)
                {
                    continue;
                }

                labelDataList.Add(new Tuple<double,double>(i, scaler.Scale(i)));

                // A zero label interval would never advance i. The loop stops after emitting a
                // single label at the minimum.
                if (explicitLabelInterval == 0)
                {
                    break;
                }
            }

            var tickList = new List<double>();
            var minorTickList = new List<double>();

            // Major ticks use the same tolerant end test as the labels, so the tick at the maximum
            // survives accumulated rounding.
            for (double i = ActualMinimumValue; i <= ActualMaximumValue || this.ValueCloseEnough(i, ActualMaximumValue, explicitInterval); i += explicitInterval)
            {
                tickList.Add(scaler.Scale(i));

                // A fractional MinorTickCount is compared against an integer counter, so 2.5
                // yields 3 minor ticks. The spacing still divides by 3.5.
                for (int j = 0; j < explicitMinorTickCount; j++)
                {
                    // Minor ticks split each major interval evenly. For example, an interval of 10
                    // with 3 minor ticks gives a step of 2.5, so minor ticks fall at +2.5, +5 and
                    // +7.5.
                    var deltaInterval = explicitInterval / (explicitMinorTickCount + 1d);
                    var minorOffset = (deltaInterval * (j + 1));

                    // Minor ticks past the maximum are skipped. This matters when the span is not
                    // a whole number of intervals, for example span 25 with interval 10.
                    if (minorOffset + i <= ActualMaximumValue)
                    {
                        minorTickList.Add(scaler.Scale(minorOffset + i));
                    }
                }

                // As with labels, a zero interval stops the loop after one major tick and its
                // minor ticks.
                if (explicitInterval == 0)
                {
                    break;
                }
            }

            // Label arrays are reallocated only when the label count changes. Otherwise the
            // frame's existing arrays are overwritten in place, which keeps allocations down
            // during repeated layouts.
            if (frame.ScaleFrame.LabelAngles.Length != labelDataList.Count)
            {
                frame.ScaleFrame.LabelAngles = new double[labelDataList.Count];
                frame.ScaleFrame.Labels = new string[labelDataList.Count];
                frame.ScaleFrame.LabelWidths = new double[labelDataList.Count];
                frame.ScaleFrame.LabelHeights = new double[labelDataList.Count];
                frame.ScaleFrame.LabelXOffsets = new double[labelDataList.Count];
                frame.ScaleFrame.LabelYOffsets = new double[labelDataList.Count];
            }
            // Major and minor tick arrays are reallocated together when either count changes.
            if (frame.ScaleFrame.TickAngles.Length != tickList.Count || frame.ScaleFrame.MinorTickAngles.Length != minorTickList.Count)
            {
                frame.ScaleFrame.TickAngles = new double[tickList.Count];
                frame.ScaleFrame.MinorTickAngles = new double[minorTickList.Count];
            }

            var eventArgs = new FormatRadialGaugeLabelEventArgs();
            // The shared event-argument objects are filled once with the scale bounds and reused
            // for every label. Handlers should not keep references to them.
            eventArgs.StartAngle = this.Scaler.StartAngle;
            eventArgs.EndAngle = this.Scaler.EndAngle;
            eventArgs.ActualMinimumValue = this.ActualMinimumValue;
            eventArgs.ActualMaximumValue = this.ActualMaximumValue;

            var alignLabelEventArgs = new AlignRadialGaugeLabelEventArgs();
            alignLabelEventArgs.StartAngle = eventArgs.StartAngle;
            alignLabelEventArgs.EndAngle = eventArgs.EndAngle;
            alignLabelEventArgs.ActualMinimumValue = eventArgs.ActualMinimumValue;
            alignLabelEventArgs.ActualMaximumValue = eventArgs.ActualMaximumValue;


            for (int i = 0; i < labelDataList.Count; i++)
            {
                eventArgs.Angle = labelDataList[i].Item2;
                alignLabelEventArgs.Angle = eventArgs.Angle;
                frame.ScaleFrame.LabelAngles[i] = labelDataList[i].Item2;                                                                                            

                var atValue = labelDataList[i].Item1;
                eventArgs.Value = atValue;
                var defaultValue = atValue;
                // Without a LabelFormat, the default text is rounded to two decimals. For example,
                // 33.333333 becomes 33.33, which hides float noise from the stepping loop. With
                // one, the formatter built from it gives the text.
                if (this.BindingFormatter == null)
                {
                    defaultValue = System.Math.Round(atValue * 100.0) / 100.0;
                }
                
                eventArgs.Label = defaultValue.ToString();
                if (this.BindingFormatter != null)
                    eventArgs.Label = this.BindingFormatter.Format(atValue);
                // FormatLabel may replace Label. Whatever text it leaves is what gets measured and
                // shown.
                if (this.FormatLabel != null)
                {
                    this.FormatLabel(this, eventArgs);
                }

                alignLabelEventArgs.Value = eventArgs.Value;
                alignLabelEventArgs.Label = eventArgs.Label;
                
                var formattedLabel = eventArgs.Label;
                
                // The label is measured with a throwaway TextBlock, so the size is known before
                // AlignLabel runs and pooled labels are not disturbed.
                var labelSize = this.View.GetLabelSize(new TextBlock() { Text = formattedLabel });

                alignLabelEventArgs.Width = labelSize.Width;
                alignLabelEventArgs.Height = labelSize.Height;
                // The default offsets centre the label on its anchor point. For example, a 40×14
                // label gets offsets of −20 and −7. AlignLabel may change these values, and the
                // size.
                alignLabelEventArgs.OffsetX = -1 * (labelSize.Width / 2);
                alignLabelEventArgs.OffsetY = -1 * (labelSize.Height / 2);
                if (this.AlignLabel != null)
                {
                    this.AlignLabel(this, alignLabelEventArgs);
                }

                frame.ScaleFrame.LabelWidths[i] = alignLabelEventArgs.Width;
                frame.ScaleFrame.LabelHeights[i] = alignLabelEventArgs.Height;
                frame.ScaleFrame.LabelXOffsets[i] = alignLabelEventArgs.OffsetX;
                frame.ScaleFrame.LabelYOffsets[i] = alignLabelEventArgs.OffsetY;

                // The text stored for rendering is taken from the align arguments, so an
                // AlignLabel handler has the final say on the label text.
                frame.ScaleFrame.Labels[i] = alignLabelEventArgs.Label;
            }

            for (int i = 0; i < tickList.Count; i++)
            {
                frame.ScaleFrame.TickAngles[i] = tickList[i];
            }
            for (int i = 0; i < minorTickList.Count; i++)
            {
                frame.ScaleFrame.MinorTickAngles[i] = minorTickList[i];
            }

            // Infinite or NaN extents fall back to each property's documented default, so a bad
            // value never reaches the geometry code.
            frame.ScaleFrame.ScaleStartExtent = this.SanitizeScaleSettingToDefault(this.ScaleStartExtent, ScaleStartExtentDefaultValue);
            frame.ScaleFrame.ScaleEndExtent = this.SanitizeScaleSettingToDefault(this.ScaleEndExtent, ScaleEndExtentDefaultValue);
            frame.ScaleFrame.LabelExtent = this.SanitizeScaleSettingToDefault(this.LabelExtent, LabelExtentDefaultValue);
            frame.ScaleFrame.TickStartExtent = this.SanitizeScaleSettingToDefault(this.TickStartExtent, TickStartExtentDefaultValue);
            frame.ScaleFrame.TickEndExtent = this.SanitizeScaleSettingToDefault(this.TickEndExtent, TickEndExtentDefaultValue);
            frame.ScaleFrame.MinorTickStartExtent = this.SanitizeScaleSettingToDefault(this.MinorTickStartExtent, MinorTickStartExtentDefaultValue);
            frame.ScaleFrame.MinorTickEndExtent = this.SanitizeScaleSettingToDefault(this.MinorTickEndExtent, MinorTickEndExtentDefaultValue);
            frame.ScaleFrame.ScaleStartAngle = this.Scaler.StartAngle;
            frame.ScaleFrame.ScaleEndAngle = this.Scaler.EndAngle;

            // Only NaN is replaced here. An infinite oversweep is passed through to the conversion
            // below.
            var oversweep = ScaleOversweep;
            if (double.IsNaN(oversweep))
            {
                oversweep = ScaleOversweepDefaultValue;
            }
            // Degrees are converted to radians. For example, the default 2.8° is about 0.0489 rad.
            // Negative values are clamped to 0, so the scale is never shortened.
            var radianOversweep = oversweep * Math.PI / 180;
            if (radianOversweep < 0)
            {
                radianOversweep = 0;
            }
            frame.ScaleFrame.ScaleOversweep = radianOversweep;

            frame.ScaleFrame.TickBrush = this.TickBrush;
            frame.ScaleFrame.FontBrush = this.FontBrush;
            frame.ScaleFrame.MinorTickBrush = this.MinorTickBrush;
            frame.ScaleFrame.ScaleBrush = this.ScaleBrush;

            frame.ScaleFrame.TickStrokeThickness = this.SanitizeScaleSetting(this.TickStrokeThickness);
            frame.ScaleFrame.MinorTickStrokeThickness = this.SanitizeScaleSetting(this.MinorTickStrokeThickness);
            // Tick thickness is sanitized in two steps: infinity becomes NaN, and NaN becomes the
            // device-scaled default.
            if (double.IsNaN(frame.ScaleFrame.TickStrokeThickness))
            {
                frame.ScaleFrame.TickStrokeThickness = TickStrokeThicknessDefaultValue;
            }
            if (double.IsNaN(frame.ScaleFrame.MinorTickStrokeThickness))
            {
                frame.ScaleFrame.MinorTickStrokeThickness = MinorTickStrokeThicknessDefaultValue;
            }

            // Range frames are rebuilt from scratch on each prepare, so removed ranges disappear
            // from NextFrame.
            frame.ScaleFrame.Ranges.Clear();
            for (int i = 0; i < this.Ranges.Count; i++)
            {
                var atRange = this.Ranges[i];

                // Start and end are ordered first, so a range entered backwards, such as 80 to 20,
                // draws the same as 20 to 80.
                var atStartValue = SanitizeScaleSetting(Math.Min(atRange.StartValue, atRange.EndValue));
                var atEndValue = SanitizeScaleSetting(Math.Max(atRange.StartValue, atRange.EndValue));

                // A range with an infinite or NaN bound is skipped, but its index i still
                // advances. Later ranges keep their brush slot in RangeBrushes.
                if (double.IsNaN(atStartValue) || double.IsNaN(atEndValue))
                {
                    continue;
                }

                var rangeStartAngle = this.Scaler.Scale(atStartValue);
                var rangeEndAngle = this.Scaler.Scale(atEndValue);
                // The scaled angles are normalized for the sweep direction, so the range path
                // always runs from its first angle to its second.
                var normalizedAngles = RadialGaugeScaler.NormalizeAngles(rangeStartAngle, rangeEndAngle, ScaleSweepDirection);
                rangeStartAngle = normalizedAngles.Item1;
                rangeEndAngle = normalizedAngles.Item2;

                var rangeFrame = new RadialGaugeRangeFrame();
                rangeFrame.StartAngle = rangeStartAngle;
                rangeFrame.EndAngle = rangeEndAngle;
                // A brush set on the range itself wins. Otherwise the palette is indexed by the
                // range's position in the collection.
                rangeFrame.Brush = atRange.Brush == null ? this.GetBrushByIndex(i, this.RangeBrushes) : atRange.Brush;
                rangeFrame.Outline = atRange.Outline == null ?  this.GetBrushByIndex(i, this.RangeOutlines) : atRange.Outline;
                rangeFrame.StrokeThickness = this.SanitizeScaleSettingToDefault(atRange.StrokeThickness, XamRadialGaugeRange.StrokeThicknessDefaultValue);
                rangeFrame.StartInnerExtent = SanitizeScaleSetting(atRange.InnerStartExtent);
                // When a range does not set its inner extent, it hugs the scale's inner edge,
                // clamped to at least 0.
                if (double.IsNaN(rangeFrame.StartInnerExtent))
                {
                    rangeFrame.StartInnerExtent = Math.Max(0, this.ScaleStartExtent);
                }
                rangeFrame.EndInnerExtent = SanitizeScaleSetting(atRange.InnerEndExtent);
                if (double.IsNaN(rangeFrame.EndInnerExtent))
                {
                    rangeFrame.EndInnerExtent = Math.Max(0, this.ScaleStartExtent);
                }
                rangeFrame.StartOuterExtent = SanitizeScaleSetting(atRange.OuterStartExtent);
                // A missing outer extent falls back to the scale's outer edge, clamped to at least
                // 0.
                if (double.IsNaN(rangeFrame.StartOuterExtent))
                {
                    rangeFrame.StartOuterExtent = Math.Max(0, this.ScaleEndExtent);
                }
                rangeFrame.EndOuterExtent = SanitizeScaleSetting(atRange.OuterEndExtent);
                if (double.IsNaN(rangeFrame.EndOuterExtent))
                {
                    rangeFrame.EndOuterExtent = Math.Max(0, this.ScaleEndExtent);
                }

                // Counterclockwise scales reverse the angle order after normalization. Start and
                // end extents are swapped to match, so a tapered range still narrows toward the
                // correct value.
                if (ScaleSweepDirection == SweepDirection.Counterclockwise)
                {
                    var swap = rangeFrame.StartInnerExtent;
                    rangeFrame.StartInnerExtent = rangeFrame.EndInnerExtent;
                    rangeFrame.EndInnerExtent = swap;

                    swap = rangeFrame.StartOuterExtent;
                    rangeFrame.StartOuterExtent = rangeFrame.EndOuterExtent;
                    rangeFrame.EndOuterExtent = swap;
                }
                frame.ScaleFrame.Ranges.Add(rangeFrame);
            }
        }

        private void PrepareBacking()
        {
            var frame = this.NextFrame;
            frame.RadiusMultiplier = this.RadiusMultiplier;
            var frameData = frame.BackingFrame;

            var brush = this.BackingBrush;
            var outline = this.BackingOutline;
            // Backing thickness falls back to the default only for infinity. NaN is passed
            // through.
            var strokeThickness = this.SanitizeBackingSettingToDefault(this.BackingStrokeThickness, BackingStrokeThicknessDefaultValue);
            var shape = this.BackingShape;
            var outer = this.BackingOuterExtent;
            var inner = this.BackingInnerExtent;
            if (Double.IsInfinity(inner) || Double.IsNaN(inner))
            {
                inner = BackingInnerExtentDefaultValue;
            }
            if (Double.IsInfinity(outer) || Double.IsNaN(outer))
            {
                outer = BackingOuterExtentDefaultValue;
            }
            var cornerRadius = this.BackingCornerRadius;
            if (Double.IsInfinity(cornerRadius) || Double.IsNaN(cornerRadius))
            {
                cornerRadius = BackingCornerRadiusDefaultValue;
            }

            // Inner and outer are swapped when reversed, so the backing band always has a
            // non-negative width. For example, inner 0.9 with outer 0.3 draws a band from 0.3 to
            // 0.9.
            if (inner > outer)
            {
                var swap = outer;
                outer = inner;
                inner = swap;
            }

            var scaler = this.Scaler;
            var startAngle = scaler.StartAngle;
            var endAngle = scaler.EndAngle;

            frameData.Brush = brush;
            frameData.Outline = outline;
            frameData.StrokeThickness = strokeThickness;

            // A circular backing ignores angles, corners and inner extent, and draws a full disc
            // out to the outer extent.
            if (shape == RadialGaugeBackingShape.Circular)
            {
                frameData.CornerRadius = 0d;
                frameData.StartAngle = 0d;
                frameData.EndAngle = 0d;
                frameData.InnerExtent = 0d;
                frameData.OuterExtent = this.BackingOuterExtent;
                return;
            }

            frameData.CornerRadius = cornerRadius;
            // Backing oversweep is given in degrees. For example, the default 3° is about 0.0524
            // rad. Negative values are treated as 0.
            var oversweepAngle = (this.BackingOversweep * Math.PI) / 180.0;
            if (oversweepAngle < 0)
            {
                oversweepAngle = 0;
            }
            // If adding the oversweep at both ends would close the gap between the scale's ends,
            // the backing is drawn as a full shape with no corners. For example, a 358° scale with
            // 3° of oversweep leaves a 2° gap, which is less than 3°.
            if (2 * Math.PI - (endAngle - startAngle) < oversweepAngle)
            {
                frameData.Oversweep = 0d;
                frameData.CornerRadius = 0d;
                frameData.StartAngle = 0d;
                frameData.EndAngle = 0d;
                frameData.InnerExtent = 0d;
                frameData.OuterExtent = outer;
            }
            else
            {
                // Otherwise the backing follows the scale angles, extended by the oversweep and
                // with rounded corners.
                frameData.Oversweep = oversweepAngle;
                frameData.StartAngle = startAngle;
                frameData.EndAngle = endAngle;
                frameData.CornerRadius = cornerRadius;
                frameData.InnerExtent = inner;
                frameData.OuterExtent = outer;
            }
        }

        #region Animating

        [WFWidgetDesignTimeHidden]
        public bool Animating
        {
            get
            {
                return this.Animator.AnimationActive();
            }
        }
            
        #endregion //Animating

        #region TransitionProgress

        private double _transitionProgress = 0d;
        internal const string TransitionProgressPropertyName = "TransitionProgress";

        [WidgetDefaultNumber(0)]
        [WFWidgetDesignTimeHidden]
        public double TransitionProgress
        {
            get
            {
                return this._transitionProgress;
            }
            // Every assignment goes through OnPropertyChanged, even when the value is unchanged.
            // Each animator tick therefore drives one render.
            internal set
            {
                var oldValue = this._transitionProgress;
                this._transitionProgress = value;
                this.OnPropertyChanged(TransitionProgressPropertyName, oldValue, this._transitionProgress);
            }
        }
        #endregion //TransitionProgress

		internal StackPool<Path> Ticks { get; set; }
		internal StackPool<Path> MinorTicks { get; set; }
		internal StackPool<TextBlock> Labels { get; set; }
		internal StackPool<Path> RangeShapes { get; set; }

		protected void DragNeedle(Point point, bool isFinger)
        {
            var temp = this.GetValueForPoint(point);

            bool constrainToRange = this.IsNeedleDraggingConstrained;

            if (constrainToRange)
            {

                // testMin is the value one full turn before the end angle. It serves as a midpoint
                // for deciding which end a point in the gap belongs to.
                var testMin = UnscaleValue(this.Scaler.EndAngle - 2 * Math.PI);
                var sweep = this.ScaleSweepDirection;

                if (sweep == SweepDirection.Clockwise)
                {
                    // Clockwise: a drag past the minimum snaps to the maximum if the point is
                    // nearer the end side of the gap, and to the minimum otherwise. This keeps the
                    // needle from jumping across the gap.
                    if (temp < this.ActualMinimumValue)
                    {
                        if (temp < (testMin + this.ActualMinimumValue) * 0.5)
                        {
                            temp = this.ActualMaximumValue;
                        }
                        else
                        {
                            temp = this.ActualMinimumValue;
                        }
                    }
                }
                else if (sweep == SweepDirection.Counterclockwise)
                {
                    // Counterclockwise mirrors this, comparing against the midpoint between
                    // testMin and the maximum.
                    if (temp > this.ActualMaximumValue)
                    {
                        if (temp < (testMin + this.ActualMaximumValue) * 0.5) 
                        {
                            temp = this.ActualMaximumValue;
                        }
                        else
                        {
                            temp = this.ActualMinimumValue;
                        }
                    }
                }
            }

            // Value is written only when it changes, which avoids ValueChanged events and redraws
            // on every mouse move.
            if (temp != Value)
            {
                Value = temp;
            }
        }

		[JAVASuppressWidgetMember]
		[XamSuppressWidgetMember]
		[UwpSuppressWidgetMember]
		[TSSuppressWidgetMember]
        [DontObfuscate]
        public void Destroy()
        {
            // Passing a null container to the view is how the gauge is detached.
            this.ProvideContainer(null);
        }

        [WFSuppressWidgetMember]
        [JAVASuppressWidgetMember]
        [XamSuppressWidgetMember]
        [UwpSuppressWidgetMember]
        [DontObfuscate]
        public void ProvideContainer(object container)
        {
            this.View.OnContainerProvided(container);
        }

        [DontObfuscate]
        internal virtual void OnMouseMove(Point point, bool isFinger)
        {
            if (IsDragging)
            {
                DragNeedle(point, isFinger);
            }
        }

		[DontObfuscate]
		internal virtual void OnMouseDown(Point point, bool isFinger = false)
        {
            // Dragging starts only on a press that hits the needle. isFinger picks the touch
            // polygon.
            if (this.IsNeedleDraggingEnabled && this.NeedleContainsPoint(point, isFinger) && !this.IsDragging)
            {
                this.IsDragging = true;
            }
        }
              
        [DontObfuscate]
		internal virtual void OnMouseUp(Point point)
        {
            if (this.IsDragging)
            {
                this.IsDragging = false;
            }
        }


		[JAVASuppressWidgetMember]
		[XamSuppressWidgetMember]
		[UwpSuppressWidgetMember]
		[DontObfuscate]
        public void ContainerResized()
        {
            this.View.OnContainerResized();
        }

        /// <summary>
        /// Forces rendering updates needed to make the radial gauge's visual state match its current data, ignoring transition animations.
        /// </summary>
        public void Flush()
        {
            this.View.Flush();
        }

        [JAVASuppressWidgetMember]
		[TSSuppressWidgetMember]
        public GaugeVisualData ExportVisualData()
        {
            var visualData = new GaugeVisualData();
            visualData.Viewport = new RectData(this.Viewport.Left, this.Viewport.Top, this.Viewport.Width, this.Viewport.Height);

            visualData.ScaleLabels = new ScaleLabelVisualDataList();
            visualData.ScaleTickmarks = new ScaleTickmarkVisualDataList();
            visualData.Ranges = new RangeVisualDataList();
            visualData.Needle = new NeedleVisualData();

            this.View.ExportViewShapes(visualData);

            return visualData;
        }

        #region Methods
        internal FontInfo GetFontInfo()
        {
            var fontInfo = FontUtil.ToFontInfo(this.Font);
            return fontInfo;
        }
		#endregion //Methods

		#region Properties
		#region Public Properties

		#region PixelScalingRatio

		private double _pixelScalingRatio = double.NaN;
		internal const string PixelScalingRatioPropertyName = "PixelScalingRatio";
		/// <summary>
		/// Returns or sets the size of a device-independent pixel relative to a logical pixel. A value of <c>NaN</c> will check the container for this property. If unavailable on the container, the value will fall back to a value of 1.
		/// </summary>
		[WFWidgetCategory("Appearance")]
		[WidgetDefaultNumber(double.NaN)]
		[XamWPSuppressWidgetMember]
		[WFSuppressWidgetMember]
		public double PixelScalingRatio
		{
			get
			{
				return this._pixelScalingRatio;
			}
			set
			{
				var oldValue = this._pixelScalingRatio;
				this._pixelScalingRatio = value;
				OnPropertyChanged(PixelScalingRatioPropertyName, oldValue, this._pixelScalingRatio);
			}
		}
		#endregion //PixelScalingRatio

		#region ActualPixelScalingRatio

		private double _actualPixelScalingRatio = 1;
		internal const string ActualPixelScalingRatioPropertyName = "ActualPixelScalingRatio";

		/// <summary>
		/// Returns the effective pixel scaling ratio used to calculate scaling metrics used by the control taking <see cref="PixelScalingRatio"/> into account. This value also factors in what is available from the application itself if available.
		/// </summary>
		/// <remarks>
		/// If either the control's <see cref="PixelScalingRatio"/> and the underlying container (application) return invalid values, the default of 1 will be used.
		/// </remarks>
		[WFWidgetCategory("Appearance")]
		[WFSuppressWidgetMember]
		[WidgetDefaultNumber(1)]
		public double ActualPixelScalingRatio
		{
			get
			{
				return this._actualPixelScalingRatio;
			}
			internal set
			{
				var oldValue = this._actualPixelScalingRatio;
				this._actualPixelScalingRatio = value;
				OnPropertyChanged(ActualPixelScalingRatioPropertyName, oldValue, this._actualPixelScalingRatio);
			}
		}
		#endregion //ActualPixelScalingRatio

		#endregion //Public Properties
		#endregion //Properties

	}
}
