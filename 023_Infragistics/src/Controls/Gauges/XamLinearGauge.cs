/*
 * Implements a linear gauge control: a horizontal or vertical scale with major and minor ticks,
 * labels, coloured ranges, a backing shape and a needle that points at Value. Each
 * dependency-property change goes through OnPropertyChanged, which usually sets IsDirty and asks
 * the view to schedule an arrange. ArrangeGauge then measures labels, shrinks the scale viewport
 * to make room for them, fills NextFrame with scaled pixel positions, and renders either NextFrame
 * directly or, when TransitionDuration is positive, an interpolation between PreviousFrame and
 * NextFrame driven by the DoubleAnimator. Drawing goes through XamLinearGaugeView, and tick, label
 * and range shapes are recycled through StackPools. The outline of the rendered needle is kept for
 * hit testing, which supports tooltips and needle dragging by mouse or touch.
 */
namespace Infragistics.Controls.Gauges
{
    using System;
    using System.Collections.Generic;
    using Infragistics.Portable.Components;
    using Infragistics.Portable.Graphics;
    using Infragistics.Portable.Graphics.Media;
    using Infragistics.Portable.Graphics.Shapes;
    using Infragistics.Portable.Runtime;
    using Infragistics.Portable.Components.UI;
    using System.Collections.Specialized;
    using Infragistics.Portable;
    using System.ComponentModel;
    using Infragistics.Portable.Components.UI.Controls;
    using Infragistics.Portable.VisualData;
    using Infragistics.Portable.Gauges.VisualData;

    [Widget("LinearGauge")]
    [MainWidget("LinearGauge")]
    [WidgetModule("LinearGauge")]
    [XamWrapperWidget("XamLinearGauge")]
    [XamiOSWidget("LinearGaugeView")]
    [XamAndroidWidget("LinearGaugeView")]
    [UwpWidget("XamLinearGauge")]
    [XamiOSTreatAsDouble]
    [WidgetElement]
    [XamWrapper]
    [WidgetDependencyProperty]
    [WFWidget("UltraLinearGauge", IsLicensed = true)]
    [WfWidgetDescription(true)]
    internal class XamLinearGauge : Control, IWidgetInternalObject
    {
        #region Internal



        /// <summary>
        /// Outer wrapper object handed out through IWidgetInternalObject once it has been assigned.
        /// </summary>
        internal Win.DataVisualization.UltraLinearGauge ExternalObject;

        /// <summary>
        /// Virtual so a subclass can supply a different wrapper; the new wrapper receives this
        /// gauge as its inner control.
        /// </summary>
        internal virtual Win.DataVisualization.UltraLinearGauge CreateExternalObject()
        {
            return new Win.DataVisualization.UltraLinearGauge(this);
        }

        #region IWidgetInternalObject Members

        object IWidgetInternalObject.ExternalObject
        {
            // Returns the assigned wrapper when there is one; otherwise it returns a wrapper built
            // by CreateExternalObject.
            get { return this.ExternalObject ?? this.CreateExternalObject(); }
        }

        #endregion

        #endregion //Internal



        #region Constructor

        /// <summary>
        /// The view is built before any dependency property is assigned. Assigning Ranges below
        /// runs OnPropertyChanged, which calls View.ScheduleArrange, so a null View at that point
        /// would throw.
        /// </summary>
        public XamLinearGauge()
        {
            // These are written to the backing fields, not through the setters, so no change
            // notification reaches the view during construction. NaN means no explicit ratio was
            // requested, and the actual ratio starts at 1, the same fallback OnPropertyChanged
            // uses.
            _pixelScalingRatio = double.NaN;
            _actualPixelScalingRatio = 1d;
            this.View = new XamLinearGaugeView(this);
            this.View.OnInit();
            // Empty rectangles keep IsValid false, so ArrangeGauge does nothing until the host
            // sets a real Viewport.
            _viewport = Rect.Empty;
            _scaleViewport = Rect.Empty;
            _backingViewport = Rect.Empty;

            // Three frame buffers. NextFrame receives freshly prepared geometry, PreviousFrame
            // holds the state a transition starts from, and CurrentFrame receives the blend of the
            // two. ArrangeGauge and the TransitionProgress handler swap these references instead
            // of copying frames.
            PreviousFrame = new LinearGaugeFrame();
            NextFrame = new LinearGaugeFrame();
            CurrentFrame = new LinearGaugeFrame();
            // Assigning a new collection fires the Ranges property callback, which subscribes to
            // CollectionChanged so that later adds and removes mark the gauge dirty.
            this.Ranges = new LinearGraphRangeCollection();
            // Starting dirty makes the first valid ArrangeGauge prepare and render everything.
            this.IsDirty = true;
            // The animator runs progress from 0 to 1. TransitionDuration still has its registered
            // default of 0 here; later changes reach the animator's IntervalMilliseconds through
            // OnPropertyChanged.
            this.Animator = new DoubleAnimator(0, 1, this.TransitionDuration);
            // Each animator update copies the progress into TransitionProgress, and that setter
            // drives the per-frame redraw.
            Animator.PropertyChanged += Animator_PropertyChanged;

            base.DefaultStyleKey = typeof(XamLinearGauge);

            // Each pool creates, activates, deactivates and destroys its shapes through view
            // callbacks, so the gauge only pushes and pops instances. RangeShapes supplies the
            // range band paths drawn in RenderScale.
            this.RangeShapes = new StackPool<Path>
            {
                Activate = this.View.RangePathActivate,
                Deactivate = this.View.RangePathDeactivate,
                Destroy = this.View.RangePathDestroy,
                Create = this.View.RangePathCreate,
            };

            // Ticks and MinorTicks use the same view callbacks for plain paths.
            this.Ticks = new StackPool<Path>
            {
                Activate = this.View.PathActivate,
                Deactivate = this.View.PathDeactivate,
                Destroy = this.View.PathDestroy,
                Create = this.View.PathCreate,
            };

            this.MinorTicks = new StackPool<Path>
            {
                Activate = this.View.PathActivate,
                Deactivate = this.View.PathDeactivate,
                Destroy = this.View.PathDestroy,
                Create = this.View.PathCreate,
            };

            // Supplies the TextBlocks that RenderLabels fills and positions.
            this.Labels = new StackPool<TextBlock>
            {
                Activate = this.View.LabelActivate,
                Deactivate = this.View.LabelDeactivate,
                Destroy = this.View.LabelDestroy,
                Create = this.View.LabelCreate,
            };

            // Title text blocks use their own set of view callbacks.
            this.Titles = new StackPool<TextBlock>
            {
                Activate = this.View.TitleActivate,
                Deactivate = this.View.TitleDeactivate,
                Destroy = this.View.TitleDestroy,
                Create = this.View.TitleCreate,
            };
        }

        /// <summary>
        /// Produces the 0-to-1 progress that blends PreviousFrame into NextFrame while a transition
        /// runs.
        /// </summary>
        protected internal DoubleAnimator Animator { get; set; }

        /// <summary>
        /// Assigning through the private setter raises OnPropertyChanged for TransitionProgress,
        /// which redraws CurrentFrame on every animator update.
        /// </summary>
        private void Animator_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.TransitionProgress = this.Animator.TransitionProgress;
        }
        #endregion //Constructor

        #region Public

        /// <summary>
        /// True while the animator runs. ArrangeGauge reads it to decide whether a new change must
        /// start from the partly blended CurrentFrame.
        /// </summary>
        [WFWidgetDesignTimeHiddenAttribute]
        public bool Animating
        {
            get
            {
                return this.Animator.AnimationActive();
            }
        }
        #endregion

        #region Transition Progress


        /// <summary>
        /// Name constant matched in OnPropertyChanged to trigger the per-tick redraw.
        /// </summary>
        internal const string TransitionProgressPropertyName = "TransitionProgress";
        private double _transitionProgress;

        [WFWidgetDesignTimeHiddenAttribute]
        public double TransitionProgress
        {
            get { return _transitionProgress; }
            // Private, so only the animator handler changes progress with notification.
            // StartAnimation writes the field directly, so resetting to 0 does not cause a redraw
            // of its own.
            private set
            {
                double oldValue = _transitionProgress;
                _transitionProgress = value;
                this.OnPropertyChanged(XamLinearGauge.TransitionProgressPropertyName, oldValue, _transitionProgress);
            }
        }

        /// <summary>
        /// Resets progress silently, then stops and restarts the animator, so a new transition
        /// always begins at 0 even when one was still running.
        /// </summary>
        private void StartAnimation()
        {
            _transitionProgress = 0;
            this.Animator.Stop();
            this.Animator.Start();
        }

        /// <summary>
        /// With the default TransitionDuration of 0 this is false, and ArrangeGauge renders
        /// NextFrame directly without starting the animator.
        /// </summary>
        private bool ShouldAnimate
        {
            get
            {
                return TransitionDuration > 0;
            }
        }

        #endregion //Transition Progress

        #region Events

        /// <summary>
        /// Raised once per label in PrepareLabels and MeasureLabels, after BindingFormatter or
        /// ToString has produced the text; a handler may replace ea.Label, and the replacement is
        /// what gets measured and drawn.
        /// </summary>
        public event FormatLinearGraphLabelHandler FormatLabel;

        /// <summary>
        /// Raised once per label in PrepareLabels after measuring and default offsets are set; a
        /// handler may change Width, Height and the X and Y offsets that place the label relative
        /// to its anchor.
        /// </summary>
        public event AlignLinearGraphLabelHandler AlignLabel;

        /// <summary>
        /// Raised from OnPropertyChanged whenever the Value property changes, including changes
        /// made by needle dragging, with the old and new values.
        /// </summary>
        [WFSuppressWidgetMember]
        [WidgetHighFrequencyEvent]
        public event DoubleValueChangedEventHandler ValueChanged;
        #endregion 
        #region Internal
        /// <summary>
        /// Swapped with NextFrame or CurrentFrame by ArrangeGauge and the TransitionProgress
        /// handler; always one of the three buffers created in the constructor.
        /// </summary>
        protected LinearGaugeFrame PreviousFrame { get; set; }
        protected LinearGaugeFrame NextFrame { get; set; }

        protected LinearGaugeFrame CurrentFrame { get; set; }

        /// <summary>
        /// Maps values between ActualMinimumValue and ActualMaximumValue to pixel positions along
        /// the scale. ArrangeGauge rebuilds it on every valid pass, and OnPropertyChanged rebuilds
        /// it when range, orientation or scale extents change. GetValueForPoint uses Unscale for
        /// the reverse mapping.
        /// </summary>
        protected LinearGraphScaler Scaler { get; set; }

        #endregion //Internal

        /// <summary>
        /// Owns the platform shapes and text measurement; every render method writes into shapes
        /// taken from it or from the pools wired to it.
        /// </summary>
        [DontObfuscate]
        protected XamLinearGaugeView View { get; set; }

        #region ITypescriptGauge Members

        /// <summary>
        /// Forwarded to the view when the host removes the control; the gauge's own state is left
        /// as it is.
        /// </summary>
        [DontObfuscate]
        internal void OnDetachedFromUI()
        {
            View.OnDetachedFromUI();
        }

        /// <summary>
        /// Forwarded to the view when the host attaches the control.
        /// </summary>
        [DontObfuscate]
        internal void OnAttachedToUI()
        {
            View.OnAttachedToUI();
        }

#endregion

        #region Properties

        #region Default Properties

        internal const string OrientationPropertyName = "Orientation";
        /// <summary>
        /// Chooses the axis the values run along. Horizontal values grow to the right; vertical
        /// values grow upward, which is why vertical code measures positions down from
        /// ViewportLength. A change recomputes the actual range and the scaler.
        /// </summary>
        [WidgetDefaultString("horizontal")]
        [XamiOSEnumName("IGLinearScaleOrientation")]
        public LinearScaleOrientation Orientation
        {
            get
            {
                return (LinearScaleOrientation)this.GetValue(XamLinearGauge.OrientationProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.OrientationProperty, value);
            }
        }


        #endregion

        #region Ranges
        /// <summary>
        /// Coloured bands drawn over the scale. The constructor assigns an empty collection;
        /// replacing it moves the CollectionChanged and per-range PropertyChanged subscriptions to
        /// the new collection in OnPropertyChanged.
        /// </summary>
        internal const string RangesPropertyName = "Ranges";
        [SuppressWidgetMember]
        [DontObfuscate]
        [JsonAPITreatAsCollection]
        public LinearGraphRangeCollection Ranges
        {
            get
            {
                return (LinearGraphRangeCollection)this.GetValue(XamLinearGauge.RangesProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.RangesProperty, value);
            }
        }
        #endregion

        #region RangeBrushes

        /// <summary>
        /// Fallback fills for ranges whose own Brush is null, chosen by GetBrushByIndex from the
        /// range's position in Ranges modulo the number of brushes. A change also reaches the view
        /// through OnRangeBrushesChanged.
        /// </summary>
        internal const string RangeBrushesPropertyName = "RangeBrushes";
        [WFSuppressWidgetMember]
        [XamWrapperCreateDefaultValue]
        public BrushCollection RangeBrushes
        {
            get
            {
                return (BrushCollection)this.GetValue(XamLinearGauge.RangeBrushesProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.RangeBrushesProperty, value);
            }
        }
        /// <summary>
        /// Returns the palette supplied by a static method on the view.
        /// </summary>
        internal BrushCollection GetDefaultRangeBrushes()
        {
            return XamLinearGaugeView.GetDefaultRangeBrushes();
        }

        #endregion

        #region RangeOutlines

        /// <summary>
        /// Fallback outlines for ranges whose own Outline is null, chosen the same cyclic way as
        /// RangeBrushes.
        /// </summary>
        internal const string RangeOutlinesPropertyName = "RangeOutlines";
        [WFSuppressWidgetMember]
        [XamWrapperCreateDefaultValue]
        public BrushCollection RangeOutlines
        {
            get
            {
                return (BrushCollection)this.GetValue(XamLinearGauge.RangeOutlinesProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.RangeOutlinesProperty, value);
            }
        }
        internal BrushCollection GetDefaultRangeOutlines()
        {
            return XamLinearGaugeView.GetDefaultRangeOutlines();
        }
        #endregion

        #region MinimumValue

        /// <summary>
        /// One end of the value range. MinimumValue may be larger than MaximumValue, because
        /// OnPropertyChanged sorts the two into ActualMinimumValue and ActualMaximumValue.
        /// </summary>
        internal const string MinimumValuePropertyName = "MinimumValue";

        public double MinimumValue
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.MinimumValueProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.MinimumValueProperty, value);
            }
        }

        #endregion //MinimumValue

        #region ActualMinimumValue

        /// <summary>
        /// Starts at 0 to match the MinimumValue default, because the actual values are recomputed
        /// only when a range-affecting property changes.
        /// </summary>
        private double _actualMinimumValue;

        [WFWidgetDesignTimeHidden]
        [TSTwoWayProperty(true)]
        public double ActualMinimumValue
        {
            // Read by the scaler, range clamping, tick and label loops, needle clamping and
            // IsValid.
            get { return _actualMinimumValue; }
            internal set { _actualMinimumValue = value; }
        }

        #endregion //ActualMinimumValue

        #region MaximumValue

        internal const string MaximumValuePropertyName = "MaximumValue";

        [WidgetDefaultNumber(100.0)]
        public double MaximumValue
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.MaximumValueProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.MaximumValueProperty, value);
            }
        }

        #endregion //MaximumValue

        #region ActualMaximumValue
        /// <summary>
        /// Starts at 100 to match the MaximumValue default, for the same reason as the minimum.
        /// </summary>
        private double _actualMaximumValue = 100.0;

        [WFWidgetDesignTimeHidden]
        [TSTwoWayProperty(true)]
        public double ActualMaximumValue
        {
            get { return _actualMaximumValue; }
            internal set { _actualMaximumValue = value; }
        }

        #endregion //ActualMaximumValue

        #region Value
        /// <summary>
        /// Needle position in data units. The default NaN hides the needle: PrepareNeedle writes
        /// nothing and RenderNeedle clears the path. A value outside the actual range is kept but
        /// not drawn.
        /// </summary>
        internal const string ValuePropertyName = "Value";

        [XamTwoWayProperty(true)]
        [TSTwoWayProperty(true, "ValueChanged", "NewValue", true)]
        [WidgetDefaultNumberAttribute(Double.NaN)]
        public double Value
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.ValueProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.ValueProperty, value);
            }
        }

        #endregion

        #region NeedleShape
        /// <summary>
        /// Copied into the needle parameters by PrepareNeedle; LinearGraphNeedlePreparer builds the
        /// outline from it.
        /// </summary>
        internal const string NeedleShapePropertyName = "NeedleShape";
        [WidgetDefaultStringAttribute("needle")]
        public LinearGraphNeedleShape NeedleShape
        {
            get
            {
                return (LinearGraphNeedleShape)this.GetValue(XamLinearGauge.NeedleShapeProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.NeedleShapeProperty, value);
            }
        }

        #endregion //NeedleShape

        #region NeedleName
        /// <summary>
        /// Listed among the needle properties whose change marks the gauge dirty and schedules an
        /// arrange.
        /// </summary>
        internal const string NeedleNamePropertyName = "NeedleName";
        public string NeedleName
        {
            get
            {
                return (string)this.GetValue(XamLinearGauge.NeedleNameProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.NeedleNameProperty, value);
            }
        }
        #endregion //NeedleName

        #region RangeInnerExtent
        /// <summary>
        /// Inner edge, as a fraction of the scale breadth, used for any range whose own inner start
        /// or end extent is NaN.
        /// </summary>
        internal const string RangeInnerExtentPropertyName = "RangeInnerExtent";
        [WidgetDefaultNumber(0.05)]
        public double RangeInnerExtent
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.RangeInnerExtentProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.RangeInnerExtentProperty, value);
            }
        }
        #endregion //RangeInnerExtent

        #region ScaleInnerExtent
        /// <summary>
        /// Inner and outer edges of the scale bar across its breadth. If any of the four scale
        /// extents is NaN, RenderScale clears the scale path so no bar is drawn.
        /// </summary>
        internal const string ScaleInnerExtentPropertyName = "ScaleInnerExtent";
        [WidgetDefaultNumber(0.05)]
        public double ScaleInnerExtent
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.ScaleInnerExtentProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.ScaleInnerExtentProperty, value);
            }
        }
        #endregion //ScaleInnerExtent

        #region RangeOuterExtent
        /// <summary>
        /// Outer edge used for any range whose own outer start or end extent is NaN.
        /// </summary>
        internal const string RangeOuterExtentPropertyName = "RangeOuterExtent";
        [WidgetDefaultNumber(0.65)]
        public double RangeOuterExtent
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.RangeOuterExtentProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.RangeOuterExtentProperty, value);
            }
        }
        #endregion

        #region ScaleOuterExtent
        /// <summary>
        /// Outer edge of the scale bar; see ScaleInnerExtent for the NaN rule.
        /// </summary>
        internal const string ScaleOuterExtentPropertyName = "ScaleOuterExtent";
        [WidgetDefaultNumber(0.65)]
        public double ScaleOuterExtent
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.ScaleOuterExtentProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.ScaleOuterExtentProperty, value);
            }
        }
        #endregion //ScaleOuterExtent

        #region NeedleInnerExtent
        /// <summary>
        /// NaN by default, like the other needle geometry properties below; all of them are passed
        /// unchanged to LinearGraphNeedlePreparer, which decides how to treat NaN.
        /// </summary>
        internal const string NeedleInnerExtentPropertyName = "NeedleInnerExtent";
        [WidgetDefaultNumber(Double.NaN)]
        public double NeedleInnerExtent
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.NeedleInnerExtentProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.NeedleInnerExtentProperty, value);
            }
        }

        #endregion //NeedleInnerExtent

        #region NeedleOuterExtent
        internal const string NeedleOuterExtentPropertyName = "NeedleOuterExtent";
        [WidgetDefaultNumber(Double.NaN)]
        public double NeedleOuterExtent
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.NeedleOuterExtentProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.NeedleOuterExtentProperty, value);
            }
        }
        #endregion //NeedleOuterExtent

        #region NeedleInnerBaseWidth
        /// <summary>
        /// Needle base and point widths and point extents are copied into the needle parameters one
        /// for one in PrepareNeedle.
        /// </summary>
        internal const string NeedleInnerBaseWidthPropertyName = "NeedleInnerBaseWidth";
        [WidgetDefaultNumber(Double.NaN)]
        public double NeedleInnerBaseWidth
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.NeedleInnerBaseWidthProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.NeedleInnerBaseWidthProperty, value);
            }
        }

        #endregion //NeedleInnerBaseWidth

        #region NeedleOuterBaseWidth
        internal const string NeedleOuterBaseWidthPropertyName = "NeedleOuterBaseWidth";
        [WidgetDefaultNumber(Double.NaN)]
        public double NeedleOuterBaseWidth
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.NeedleOuterBaseWidthProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.NeedleOuterBaseWidthProperty, value);
            }
        }

        #endregion //NeedleOuterBaseWidth

        #region NeedleInnerPointWidth
        internal const string NeedleInnerPointWidthPropertyName = "NeedleInnerPointWidth";
        [WidgetDefaultNumber(Double.NaN)]
        public double NeedleInnerPointWidth
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.NeedleInnerPointWidthProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.NeedleInnerPointWidthProperty, value);
            }
        }

        #endregion //NeedleInnerPointWidth

        #region NeedleOuterPointWidth
        internal const string NeedleOuterPointWidthPropertyName = "NeedleOuterPointWidth";
        [WidgetDefaultNumber(Double.NaN)]
        public double NeedleOuterPointWidth
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.NeedleOuterPointWidthProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.NeedleOuterPointWidthProperty, value);
            }
        }

        #endregion //NeedleOuterPointWidth

        #region NeedleInnerPointExtent
        internal const string NeedleInnerPointExtentPropertyName = "NeedleInnerPointExtent";
        [WidgetDefaultNumber(Double.NaN)]
        public double NeedleInnerPointExtent
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.NeedleInnerPointExtentProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.NeedleInnerPointExtentProperty, value);
            }
        }

        #endregion //NeedleInnerPointExtent

        #region NeedleOuterPointExtent
        internal const string NeedleOuterPointExtentPropertyName = "NeedleOuterPointExtent";
        [WidgetDefaultNumber(Double.NaN)]
        public double NeedleOuterPointExtent
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.NeedleOuterPointExtentProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.NeedleOuterPointExtentProperty, value);
            }
        }

        #endregion //NeedleOuterPointExtent

        #region Interval
        /// <summary>
        /// Value step between major ticks. NaN means a tenth of the actual span, and 0 means one
        /// step covering the whole span; a range of 0 to 100 with NaN gives 10 and ticks at 0, 10,
        /// ..., 100. The resolved value is also the default for LabelInterval.
        /// </summary>
        internal const string IntervalPropertyName = "Interval";
        [WidgetDefaultNumber(Double.NaN)]
        public double Interval
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.IntervalProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.IntervalProperty, value);
            }
        }

        #endregion

        #region TicksPostInitial
        /// <summary>
        /// Offset from ActualMinimumValue to the first major tick. With 0 to 100, Interval 10 and
        /// TicksPostInitial 5, ticks fall at 5, 15, ..., 95, because 105 passes the end.
        /// </summary>
        internal const string TicksPostInitialPropertyName = "TicksPostInitial";
        public double TicksPostInitial
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.TicksPostInitialProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.TicksPostInitialProperty, value);
            }
        }
        #endregion

        #region TicksPreTerminal
        /// <summary>
        /// Moves the last allowed tick back from ActualMaximumValue by this many value units; minor
        /// ticks past that point are dropped too.
        /// </summary>
        internal const string TicksPreTerminalPropertyName = "TicksPreTerminal";
        public double TicksPreTerminal
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.TicksPreTerminalProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.TicksPreTerminalProperty, value);
            }
        }
        #endregion

        #region LabelInterval
        /// <summary>
        /// Value step between labels; NaN falls back to the resolved Interval, and 0 to the whole
        /// span.
        /// </summary>
        internal const string LabelIntervalPropertyName = "LabelInterval";
        [WidgetDefaultNumber(Double.NaN)]
        public double LabelInterval
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.LabelIntervalProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.LabelIntervalProperty, value);
            }
        }

        /// <summary>
        /// Position of each label's anchor across the full viewport breadth. Horizontally 0 puts
        /// the anchor on the bottom edge; vertically it puts it on ScaleViewport.Left, as
        /// RenderLabels computes.
        /// </summary>
        internal const string LabelExtentPropertyName = "LabelExtent";
        public double LabelExtent
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.LabelExtentProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.LabelExtentProperty, value);
            }
        }

        /// <summary>
        /// Offset from ActualMinimumValue to the first label, in value units.
        /// </summary>
        internal const string LabelsPostInitialPropertyName = "LabelsPostInitial";
        public double LabelsPostInitial
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.LabelsPostInitialProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.LabelsPostInitialProperty, value);
            }
        }

        /// <summary>
        /// Moves the last allowed label back from ActualMaximumValue by this many value units.
        /// </summary>
        internal const string LabelsPreTerminalPropertyName = "LabelsPreTerminal";
        public double LabelsPreTerminal
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.LabelsPreTerminalProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.LabelsPreTerminalProperty, value);
            }
        }
        #endregion //LabelInterval

        #region MinorTickCount
        /// <summary>
        /// Minor ticks spaced evenly inside each major interval: with Interval 10 and a count of 4
        /// they fall 2, 4, 6 and 8 units past each major tick. Stored as a double and compared
        /// against an integer loop counter.
        /// </summary>
        internal const string MinorTickCountPropertyName = "MinorTickCount";
        [WidgetDefaultNumberAttribute(4)]
        public double MinorTickCount
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.MinorTickCountProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.MinorTickCountProperty, value);
            }
        }
        #endregion //MinorTickCount

        #region TickStartExtent
        /// <summary>
        /// Fraction of the scale breadth where major ticks start. Horizontally it is measured up
        /// from the bottom of the scale band, vertically rightward from its left edge.
        /// </summary>
        internal const string TickStartExtentPropertyName = "TickStartExtent";
        [WidgetDefaultNumber(0.05)]
        public double TickStartExtent
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.TickStartExtentProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.TickStartExtentProperty, value);
            }
        }
        #endregion

        #region TickEndExtent
        /// <summary>
        /// Fraction of the scale breadth where major ticks end; with the start of 0.05 the default
        /// ticks span 0.05 to 0.65.
        /// </summary>
        internal const string TickEndExtentPropertyName = "TickEndExtent";
        [WidgetDefaultNumber(0.65)]
        public double TickEndExtent
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.TickEndExtentProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.TickEndExtentProperty, value);
            }
        }
        #endregion

        #region TickStrokeThickness
        /// <summary>
        /// Line thickness copied into the scale frame for major ticks.
        /// </summary>
        internal const string TickStrokeThicknessPropertyName = "TickStrokeThickness";
        [JAVASuppressWidgetMember]
        [WidgetDefaultNumberAttribute(2.0d)]
        [TreatAsDP]
        public double TickStrokeThickness
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.TickStrokeThicknessProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.TickStrokeThicknessProperty, value);
            }
        }
        #endregion

        #region TickBrush
        /// <summary>
        /// Stroke for major ticks; a change is forwarded to the view's OnBrushChanged and also
        /// marks the gauge dirty.
        /// </summary>
        internal const string TickBrushPropertyName = "TickBrush";
        public Brush TickBrush
        {
            get
            {
                return (Brush)this.GetValue(XamLinearGauge.TickBrushProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.TickBrushProperty, value);
            }
        }
        #endregion 

        #region FontBrush
        /// <summary>
        /// Copied into the scale frame and applied to each label through View.SetTextBrush; a
        /// change also asks the view to update its style.
        /// </summary>
        internal const string FontBrushPropertyName = "FontBrush";
        public Brush FontBrush
        {
            get
            {
                return (Brush)this.GetValue(XamLinearGauge.FontBrushProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.FontBrushProperty, value);
            }
        }
        #endregion //FontBrush

        #region NeedleBreadth
        /// <summary>
        /// Needle width in pixels. PrepareNeedle converts half of it into a fraction of
        /// ScaleBreadth for the preparer's DefaultWidth.
        /// </summary>
        internal const string NeedleBreadthPropertyName = "NeedleBreadth";
        [JAVASuppressWidgetMember]
        [TreatAsDP]
        [WidgetDefaultNumber(6.0)]
        public double NeedleBreadth
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.NeedleBreadthProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.NeedleBreadthProperty, value);
            }
        }
        #endregion //NeedleBreadth

        #region NeedleBrush
        /// <summary>
        /// Needle fill, stored in the needle frame; a change is also forwarded to the view's
        /// OnBrushChanged.
        /// </summary>
        internal const string NeedleBrushPropertyName = "NeedleBrush";
        public Brush NeedleBrush
        {
            get
            {
                return (Brush)this.GetValue(XamLinearGauge.NeedleBrushProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.NeedleBrushProperty, value);
            }
        }
        #endregion 

        #region NeedleOutline
        internal const string NeedleOutlinePropertyName = "NeedleOutline";
        public Brush NeedleOutline
        {
            get
            {
                return (Brush)this.GetValue(XamLinearGauge.NeedleOutlineProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.NeedleOutlineProperty, value);
            }
        }
        #endregion 

        #region NeedleStrokeThickness
        /// <summary>
        /// Outline thickness stored in the needle frame and applied to the needle path in
        /// RenderNeedle.
        /// </summary>
        internal const string NeedleStrokeThicknessPropertyName = "NeedleStrokeThickness";
        [TreatAsDP]
        [JAVASuppressWidgetMember]
        [WidgetDefaultNumberAttribute(1.0d)]
        public double NeedleStrokeThickness
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.NeedleStrokeThicknessProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.NeedleStrokeThicknessProperty, value);
            }
        }
        #endregion //NeedleStrokeThickness

        #region MinorTickExtent
        /// <summary>
        /// Fraction of the scale breadth where minor ticks start.
        /// </summary>
        internal const string MinorTickStartExtentPropertyName = "MinorTickStartExtent";
        [WidgetDefaultNumber(0.05)]
        public double MinorTickStartExtent
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.MinorTickStartExtentProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.MinorTickStartExtentProperty, value);
            }
        }
        #endregion //MinorTickStartExtent

        #region MinorTickEndExtent
        /// <summary>
        /// Fraction where minor ticks end; the default 0.35 makes them shorter than major ticks,
        /// which end at 0.65.
        /// </summary>
        internal const string MinorTickEndExtentPropertyName = "MinorTickEndExtent";
        [WidgetDefaultNumber(0.35)]
        public double MinorTickEndExtent
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.MinorTickEndExtentProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.MinorTickEndExtentProperty, value);
            }
        }
        #endregion //MinorTickEndExtent

        #region MinorTickStrokeThickness
        /// <summary>
        /// Line thickness copied into the scale frame for minor ticks.
        /// </summary>
        internal const string MinorTickStrokeThicknessPropertyName = "MinorTickStrokeThickness";
        [JAVASuppressWidgetMember]
        [TreatAsDP]
        [WidgetDefaultNumber(1.0)]
        public double MinorTickStrokeThickness
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.MinorTickStrokeThicknessProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.MinorTickStrokeThicknessProperty, value);
            }
        }
        #endregion

        #region MinorTickBrush
        /// <summary>
        /// Stroke for minor ticks; also forwarded to the view's OnBrushChanged.
        /// </summary>
        internal const string MinorTickBrushPropertyName = "MinorTickBrush";
        public Brush MinorTickBrush
        {
            get
            {
                return (Brush)this.GetValue(XamLinearGauge.MinorTickBrushProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.MinorTickBrushProperty, value);
            }
        }
        #endregion //MinorTickBrush

        #region IsScaleInverted

        /// <summary>
        /// Reverses the scale direction. It is passed to the scaler and the needle preparer, and
        /// ScaleStart and ScaleStartPoint use 1 - ScaleEndExtent as the start fraction.
        /// </summary>
        internal const string IsScaleInvertedPropertyName = "IsScaleInverted";
        [WidgetDefaultBoolean(false)]
        public bool IsScaleInverted
        {
            get
            {
                return (bool)this.GetValue(XamLinearGauge.IsScaleInvertedProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.IsScaleInvertedProperty, value);
            }
        }

        #endregion //IsScaleInverted

        #region BackingBrush
        /// <summary>
        /// Fill of the backing shape; copied into the backing frame and also forwarded to the
        /// view's OnBrushChanged.
        /// </summary>
        internal const string BackingBrushPropertyName = "BackingBrush";
        public Brush BackingBrush
        {
            get
            {
                return (Brush)this.GetValue(XamLinearGauge.BackingBrushProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.BackingBrushProperty, value);
            }
        }
	#endregion 

        #region BackingOutline
        internal const string BackingOutlinePropertyName = "BackingOutline";
        public Brush BackingOutline
        {
            get
            {
                return (Brush)this.GetValue(XamLinearGauge.BackingOutlineProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.BackingOutlineProperty, value);
            }
        }
        #endregion //BackingOutline

        #region BackingStrokeThickness
        /// <summary>
        /// Outline thickness copied into the backing frame.
        /// </summary>
        internal const string BackingStrokeThicknessPropertyName = "BackingStrokeThickness";
        [JAVASuppressWidgetMember]
        [TreatAsDP]
        [WidgetDefaultNumberAttribute(2.0)]
        public double BackingStrokeThickness
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.BackingStrokeThicknessProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.BackingStrokeThicknessProperty, value);
            }
        }
        #endregion //BackingStrokeThickness

        #region BackingInnerExtent
        /// <summary>
        /// Inner and outer backing extents are copied unchanged into the backing frame; the
        /// defaults are 0 and 1.
        /// </summary>
        internal const string BackingInnerExtentPropertyName = "BackingInnerExtent";
        public double BackingInnerExtent
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.BackingInnerExtentProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.BackingInnerExtentProperty, value);
            }
        }
        #endregion //BackingInnerExtent

        #region BackingOuterExtent
        internal const string BackingOuterExtentPropertyName = "BackingOuterExtent";
        [WidgetDefaultNumberAttribute(1.0)]
        public double BackingOuterExtent
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.BackingOuterExtentProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.BackingOuterExtentProperty, value);
            }
        }
        #endregion //BackingOuterExtent

        #region ScaleStartExtent
        /// <summary>
        /// Fraction of the viewport length where the scale begins. With 0.05 and 0.95 on a
        /// 400-pixel-wide horizontal viewport, ScaleStart gives 20 and ScaleLength 360.
        /// </summary>
        internal const string ScaleStartExtentPropertyName = "ScaleStartExtent";
        [WidgetDefaultNumber(0.05)]
        public double ScaleStartExtent
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.ScaleStartExtentProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.ScaleStartExtentProperty, value);
            }
        }
        #endregion

        #region ScaleEndExtent
        /// <summary>
        /// Fraction of the viewport length where the scale ends; also used flipped as 1 -
        /// ScaleEndExtent when the scale is inverted.
        /// </summary>
        internal const string ScaleEndExtentPropertyName = "ScaleEndExtent";
        [WidgetDefaultNumber(0.95)]
        public double ScaleEndExtent
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.ScaleEndExtentProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.ScaleEndExtentProperty, value);
            }
        }
        #endregion

        #region ScaleBrush
        /// <summary>
        /// Read directly by RenderScale rather than from a frame, so scale colours change at once
        /// instead of blending over a transition.
        /// </summary>
        internal const string ScaleBrushPropertyName = "ScaleBrush";
        public Brush ScaleBrush
        {
            get
            {
                return (Brush)this.GetValue(XamLinearGauge.ScaleBrushProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.ScaleBrushProperty, value);
            }
        }
        #endregion

        #region ScaleOutline
        internal const string ScaleOutlinePropertyName = "ScaleOutline";
        public Brush ScaleOutline
        {
            get
            {
                return (Brush)this.GetValue(XamLinearGauge.ScaleOutlineProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.ScaleOutlineProperty, value);
            }
        }
        #endregion

        #region ScaleStrokeThickness
        /// <summary>
        /// Applied to the scale path in RenderScale straight from the property.
        /// </summary>
        internal const string ScaleStrokeThicknessPropertyName = "ScaleStrokeThickness";
        [JAVASuppressWidgetMember]
        [TreatAsDP]
        [WidgetDefaultNumberAttribute(1.0)]
        public double ScaleStrokeThickness
        {
            get
            {
                return (double)this.GetValue(XamLinearGauge.ScaleStrokeThicknessProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.ScaleStrokeThicknessProperty, value);
            }
        }
        #endregion //ScaleStrokeThickness

        #region MergeViewPorts

        /// <summary>
        /// Private and false by default. When true, ScaleBreadth uses the whole viewport and
        /// ScaleStartPoint uses a left of 0, ignoring the label space RefreshViewport reserved.
        /// </summary>
        internal const string MergeViewPortsPropertyName = "MergeViewPorts";

        private bool MergeViewPorts
        {
            get
            {
                return (bool)this.GetValue(XamLinearGauge.MergeViewPortsProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.MergeViewPortsProperty, value);
            }
        }

        #endregion //MergeViewPorts

        #region IsNeedleDraggingEnabled
        /// <summary>
        /// Checked only when a press begins in OnMouseDown; turning it off during a drag does not
        /// end that drag.
        /// </summary>
        internal const string IsNeedleDraggingEnabledPropertyName = "IsNeedleDraggingEnabled";
        [WidgetDefaultBoolean(false)]
        public bool IsNeedleDraggingEnabled
        {
            get
            {
                return (bool)this.GetValue(XamLinearGauge.IsNeedleDraggingEnabledProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.IsNeedleDraggingEnabledProperty, value);
            }
        }
        #endregion

        /// <summary>
        /// True from a press that hits the needle until the next mouse up.
        /// </summary>
        internal bool IsDragging
        {
            get { return _isDragging; }
        }

        #region LabelFormat
        /// <summary>
        /// When non-null, OnPropertyChanged builds a BindingFormatter from it and
        /// LabelFormatSpecifiers; when null, labels use the value's ToString.
        /// </summary>
        internal const string LabelFormatPropertyName = "LabelFormat";
        public string LabelFormat
        {
            get
            {
                return (string)this.GetValue(XamLinearGauge.LabelFormatProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.LabelFormatProperty, value);
            }
        }
        #endregion //LabelFormat

        #region LabelFormatSpecifiers
        /// <summary>
        /// Extra arguments for the label format string; changing them rebuilds the formatter the
        /// same way LabelFormat does.
        /// </summary>
        internal const string LabelFormatSpecifiersPropertyName = "LabelFormatSpecifiers";
        [WidgetDefaultStringAttribute("null")]
        [JsonAPITreatAsCollectionAttribute("FormatSpecifier")]
        public object[] LabelFormatSpecifiers
        {
            get
            {
                return (object[])this.GetValue(XamLinearGauge.LabelFormatSpecifiersProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.LabelFormatSpecifiersProperty, value);
            }
        }

        /// <summary>
        /// Rebuilt whenever LabelFormat or LabelFormatSpecifiers change; null means labels are
        /// formatted with ToString.
        /// </summary>
        internal BindingFormatter BindingFormatter { get; set; }
        #endregion //LabelFormatSpecifiers

        #region TransitionDuration
        /// <summary>
        /// Milliseconds each transition lasts; the default 0 disables animation. A change updates
        /// the animator and schedules an arrange but does not mark the gauge dirty.
        /// </summary>
        internal const string TransitionDurationPropertyName = "TransitionDuration";
        public int TransitionDuration
        {
            get
            {
                return (int)this.GetValue(XamLinearGauge.TransitionDurationProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.TransitionDurationProperty, value);
            }
        }
        #endregion

        #region ShowToolTipTimeout
        /// <summary>
        /// Stored only; OnPropertyChanged has no case for it, so a change schedules nothing.
        /// </summary>
        internal const string ShowToolTipTimeoutPropertyName = "ShowToolTipTimeout";
        [XamSuppressWidgetMemberAttribute]
        [UwpSuppressWidgetMemberAttribute]
        [WFSuppressWidgetMemberAttribute]
        [WidgetDefaultNumber(500d)]
        public int ShowToolTipTimeout
        {
            get
            {
                return (int)this.GetValue(XamLinearGauge.ShowToolTipTimeoutProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.ShowToolTipTimeoutProperty, value);
            }
        }
        #endregion

        #region ToolTip

        /// <summary>
        /// Stored only; OnPropertyChanged has no case for it.
        /// </summary>
        internal const string ToolTipPropertyName = "ToolTip";

        /// <summary>
        /// Gets or sets the tooltip for the <see cref="XamLinearGauge"/>.
        /// </summary>
        [SuppressWidgetMember]
        [DontObfuscate]
        public object ToolTip
        {
            get
            {
                return this.GetValue(XamLinearGauge.ToolTipProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.ToolTipProperty, value);
            }
        }

        #endregion //ToolTip

        #region ShowToolTip
        /// <summary>
        /// A plain property with no change notification; OnMouseOver and OnMouseLeave read it on
        /// each call.
        /// </summary>
        [XamSuppressWidgetMemberAttribute]
        [UwpSuppressWidgetMemberAttribute]
        [WFSuppressWidgetMemberAttribute]
        [WidgetDefaultBooleanAttribute(false)]
        public bool ShowToolTip
        {
            get;
            set;
        }
        #endregion

        #region Font
        /// <summary>
        /// Font description string that GetFontInfo turns into a FontInfo; a change asks the view
        /// to update its style and re-arranges.
        /// </summary>
        internal const string FontPropertyName = "Font";
        [WidgetFontProperty ("", "text", "Verdana", 11.0, false, false)]
        public string Font
        {
            get
            {
                return (string)this.GetValue(XamLinearGauge.FontProperty);
            }

            set
            {
                this.SetValue(XamLinearGauge.FontProperty, value);
            }
        }
        #endregion

        #region Object Pools

        /// <summary>
        /// Pool of tick paths reused across renders instead of being recreated.
        /// </summary>
        internal StackPool<Path> Ticks { get; set; }

        internal StackPool<Path> MinorTicks { get; set; }

        internal StackPool<TextBlock> Labels { get; set; }

        internal StackPool<TextBlock> Titles { get; set; }

        /// <summary>
        /// Pool of range paths popped by RenderScale.
        /// </summary>
        internal StackPool<Path> RangeShapes { get; set; }

        /// <summary>
        /// Shapes currently on screen. Each render pushes them back to their pool and refills the
        /// list, and the order of _displayedRanges is the index reported for range tooltips.
        /// </summary>
        private List<TextBlock> _displayedLabels = new List<TextBlock>();
        private List<TextBlock> _displayedTitles = new List<TextBlock>();
        private List<Path> _displayedTicks = new List<Path>();
        private List<Path> _displayedRanges = new List<Path>();

        #endregion //Object Pools
        #endregion

        #region Methods

        /// <summary>
        /// Converts a point in gauge coordinates back into a data value through Scaler.Unscale, so
        /// ArrangeGauge must have built Scaler first. Horizontal uses X directly; vertical flips Y
        /// because values grow upward: in a 300-pixel-high viewport, Y = 50 is unscaled as 250.
        /// </summary>
        public double GetValueForPoint(Portable.Point point)
        {
            // y stays 0 horizontally, so x - y below is just point.X.
            double y = 0;
            double x = point.X;

            if (this.Orientation == LinearScaleOrientation.Vertical)
            {
                y = point.Y;
                x = Viewport.Height;
            }

            return Scaler.Unscale(x - y);
        }

        /// <summary>
        /// Needle outline as last rendered, or null when no needle is drawn; set and cleared by
        /// RenderNeedle.
        /// </summary>
        private List<Portable.Point> _needleBoundingPoints = null;
        /// <summary>
        /// Axis-aligned bounds of the outline, used as the larger touch target.
        /// </summary>
        private Portable.Rect _needleBoundingRect;
        [TSSuppressWidgetMember]
        public bool NeedleContainsPoint(Portable.Point point)
        {
            // No rendered needle means nothing can be hit.
            if (_needleBoundingPoints == null)
                return false;

            return PolygonUtil.PolygonContainsPoint(_needleBoundingPoints, point);
        }

        /// <summary>
        /// Touch input tests the bounding rectangle, which is easier to hit and cheaper than the
        /// exact polygon; pointer input tests the polygon.
        /// </summary>
        [TSClientName("needleContainsPoint")]
        public bool NeedleContainsPoint(Portable.Point point, bool isFinger)
        {
            if (_needleBoundingPoints == null)
                return false;

            if (isFinger)
                return _needleBoundingRect.Contains(point);

            return PolygonUtil.PolygonContainsPoint(_needleBoundingPoints, point);
        }

        /// <summary>
        /// Moves the needle to the value under the pointer while a drag is active.
        /// </summary>
        protected void DragNeedle(Portable.Point point, bool isFinger)
        {
            double pos = this.GetValueForPoint(point);

            // Clamps to the actual range: with 0 to 100, a point that unscales to 120 sets Value
            // to 100, and one at -5 sets it to 0.
            pos = Math.Max(Math.Min(pos, this.ActualMaximumValue), this.ActualMinimumValue);

            // Assigning only on a change avoids a redundant ValueChanged event and re-arrange for
            // each move that lands on the same value.
            if (pos != this.Value)
                this.Value = pos;
        }

        /// <summary>
        /// Builds a snapshot of what is drawn. The empty label, tick and range lists are created
        /// here and filled by the view from its current shapes; the needle carries the raw Value.
        /// If a tooltip is showing, it is linked to the matching exported item.
        /// </summary>
        [TSSuppressWidgetMember]
        [JAVASuppressWidgetMember]
        public LinearGaugeVisualData ExportVisualData()
        {
            var result = new LinearGaugeVisualData();

            // Export the viewport
            result.Viewport = new Portable.VisualData.RectData(Viewport.Left, Viewport.Top, Viewport.Width, Viewport.Height);

            // Export the scale labels
            result.ScaleLabels = new LinearGraphScaleLabelVisualDataList();

            // Export the scale tickmarks
            result.ScaleTickmarks = new LinearGraphScaleTickmarkVisualDataList();

            // Export the range data
            result.Ranges = new LinearGraphRangeVisualDataList();

            // Export the needle data
            result.Needle = new LinearNeedleVisualData()
            {
                Value = this.Value
            };

            // Must run before the tooltip lookup below, which indexes into result.Ranges.
            View.ExportViewShapes(result);

            // Null when no tooltip is showing, in which case result.ToolTip stays unset.
            ToolTipInfo info = this.View.GetToolTipInfo();

            if (info != null)
            {
                ToolTipItemVisualData tooltipItem = null;

                // A range tooltip's Index selects from result.Ranges; any type other than range or
                // needle leaves Item null while the brush, outline and thickness are still
                // exported.
                switch (info.Type)
                {
                    case "range":
                        tooltipItem = result.Ranges[info.Index];
                        break;
                    case "needle":
                        tooltipItem = result.Needle;
                        break;
                }

                result.ToolTip = new LinearGraphToolTipVisualData()
                {
                    Item = tooltipItem,
                    ItemBrush = Portable.VisualData.AppearanceHelper.FromBrush(info.DataContext.Brush),
                    Outline = Portable.VisualData.AppearanceHelper.FromBrush(info.DataContext.Outline),
                    Thickness = info.DataContext.Thickness
                };
            }
            return result;
        }

        public void Flush()
        {
            this.View.Flush();
        }

        /// <summary>
        /// Detaches the gauge from its host by handing the view a null container.
        /// </summary>
        [JAVASuppressWidgetMember]
        [XamSuppressWidgetMemberAttribute]
        [UwpSuppressWidgetMemberAttribute]
        [TSSuppressWidgetMember]
        [DontObfuscate]
        public void Destroy()
        {
            this.ProvideContainer(null);
        }

        /// <summary>
        /// Gives the view the host element it draws into; the view decides how to attach.
        /// </summary>
        [JAVASuppressWidgetMember]
        [XamSuppressWidgetMemberAttribute]
        [UwpSuppressWidgetMemberAttribute]
        [DontObfuscate]
        public void ProvideContainer(object container)
        {
            this.View.OnContainerProvided(container);
        }

        /// <summary>
        /// Runs a tooltip hit test at the pointer when ShowToolTip is on; otherwise hovering does
        /// nothing.
        /// </summary>
        [DontObfuscate]
        internal virtual void OnMouseOver(Portable.Point point, bool onMouseMove, bool isFinger)
        {
            if (ShowToolTip)
                ShowTooltips(point, null);
        }

        /// <summary>
        /// Uses a point far outside any shape, so ShowTooltips finds no hit and hides the tooltip.
        /// </summary>
        [DontObfuscate]
        internal virtual void OnMouseLeave()
        {
            if (ShowToolTip)
                ShowTooltips(new Portable.Point(-10000, -10000), null);
        }

        /// <summary>
        /// Movement changes Value only while a drag started by OnMouseDown is active.
        /// </summary>
        [DontObfuscate]
        internal virtual void OnMouseMove(Portable.Point point, bool isFinger)
        {
            if (_isDragging)
                DragNeedle(point, isFinger);
        }

        /// <summary>
        /// Set only by OnMouseDown and cleared only by OnMouseUp.
        /// </summary>
        private bool _isDragging = false;

        /// <summary>
        /// Starts a drag only when dragging is enabled, no drag is in progress, and the press hits
        /// the needle, by bounding box for touch and by polygon otherwise.
        /// </summary>
        [DontObfuscate]
        internal virtual void OnMouseDown(Portable.Point point, bool isFinger)
        {
            if (IsNeedleDraggingEnabled && !_isDragging && NeedleContainsPoint(point, isFinger))
                _isDragging = true;
        }

        /// <summary>
        /// Ends the drag wherever the pointer is released; the release point is not used.
        /// </summary>
        [DontObfuscate]
        internal virtual void OnMouseUp(Portable.Point point)
        {
            if (_isDragging)
                _isDragging = false;
        }

        /// <summary>
        /// Tells the view the host changed size; the view is expected to report the new Viewport,
        /// whose setter marks the gauge dirty.
        /// </summary>
        [JAVASuppressWidgetMember]
        [XamSuppressWidgetMemberAttribute]
        [UwpSuppressWidgetMemberAttribute]
        [DontObfuscate]
        public void ContainerResized()
        {
            this.View.OnContainerResized();
        }

        /// <summary>
        /// Asks the view to re-read style information.
        /// </summary>
        [JAVASuppressWidgetMember]
        [XamSuppressWidgetMemberAttribute]
        [UwpSuppressWidgetMemberAttribute]
        public void StyleUpdated()
        {
            this.View.StyleUpdated();
        }

        /// <summary>
        /// The needle is tested first, so it wins where it overlaps a range. Ranges are then tested
        /// in displayed order and the first hit shows its tooltip. The index passed is the position
        /// in _displayedRanges, which excludes ranges PrepareScale dropped as outside the actual
        /// range, so it can differ from the position in Ranges. No hit hides the tooltip.
        /// </summary>
        private void ShowTooltips(Portable.Point point, object data)
        {
            var yNeedlePoints = _needleBoundingPoints;
            // An empty or missing outline means the needle is hidden and cannot be hovered.
            if (yNeedlePoints != null && yNeedlePoints.Count > 0)
            {
                if (PolygonUtil.PolygonContainsPoint(yNeedlePoints, point))
                {
                    this.View.ShowTooltip(point, data, -1, "needle");
                    return;
                }
            }

            for (int xCounter = 0; xCounter < _displayedRanges.Count; xCounter++)
            {
                Path yRange = _displayedRanges[xCounter];

                var yPathWrapper = new PathVisualData("range", yRange);
                // Only the first point set of each range path is used as its polygon.
                var pointsets = yPathWrapper.GetPoints(new GetPointsSettings());
                if (pointsets.Count > 0)
                {
                    if (PolygonUtil.PolygonContainsPoint(ToPointList(pointsets[0]), point))
                    {
                        this.View.ShowTooltip(point, data, xCounter, "range");
                        return;
                    }
                }
            }

            // Reached only when neither the needle nor any range contains the point.
            this.View.HideTooltip();
        }

        /// <summary>
        /// Reserves room for labels beside the scale using the label sizes PrepareLabels just
        /// stored in NextFrame, so it must run after PrepareLabels. Horizontally the tallest label
        /// comes off the bottom: a 300x100 viewport with labels 14 and 16 high gives a scale
        /// viewport of 300x84 at (0, 0). Vertically the widest label comes off the left: 100x300
        /// with a 40-wide label gives (40, 0, 60, 300).
        /// </summary>
        private void RefreshViewport()
        {
            // Called only from ArrangeGauge's dirty branch, so a clean gauge keeps its existing
            // ScaleViewport.
            if (!this.IsDirty)
                return;

            var nextFrame = this.NextFrame.ScaleFrame;

            if (this.Orientation == LinearScaleOrientation.Horizontal)
            {
                double maxHeight = 0;
                for (int i = 0; i < nextFrame.LabelHeights.Length; i++)
                {
                    maxHeight = Math.Max(maxHeight, nextFrame.LabelHeights[i]);
                }

                // A label taller than the whole viewport leaves the full height to the scale
                // rather than a negative one.
                var newHeight = this.Viewport.Height >= maxHeight ? this.Viewport.Height - maxHeight : this.Viewport.Height;
                this.ScaleViewport = new Rect(0, 0, this.Viewport.Width, newHeight);
            }
            else
            {
                double maxWidth = 0;
                for (int i = 0; i < nextFrame.LabelWidths.Length; i++)
                {
                    maxWidth = Math.Max(maxWidth, nextFrame.LabelWidths[i]);
                }

                // Same guard as the horizontal case, applied to width.
                var newWidth = this.Viewport.Width >= maxWidth ? this.Viewport.Width - maxWidth : this.Viewport.Width;

                this.ScaleViewport = new Rect(maxWidth, 0, newWidth, Viewport.Height);
            }
        }

        private Rect _viewport;
        private Rect _scaleViewport;
        private Rect _backingViewport;

        /// <summary>
        /// The whole drawing area. Assigning a different rectangle marks the gauge dirty and
        /// schedules an arrange; assigning an equal one does nothing.
        /// </summary>
        protected internal Rect Viewport
        {
            get
            {
                return _viewport;
            }
            set
            {
                Rect oldViewport = _viewport;
                _viewport = value;

                // The comparison keeps repeated size reports from the host from causing extra
                // arrange passes.
                if (!oldViewport.Equals(_viewport))
                    OnViewportChanged(oldViewport, _viewport);
            }
        }

        /// <summary>
        /// Part of Viewport left to the scale after label space is removed; recomputed by
        /// RefreshViewport on every dirty arrange.
        /// </summary>
        protected internal Rect ScaleViewport
        {
            get
            {
                return _scaleViewport;
            }
            set
            {
                _scaleViewport = value;
            }
        }

        /// <summary>
        /// Rectangle whose width and height RenderBacking hands to the backing geometry, swapped by
        /// orientation.
        /// </summary>
        protected internal Rect BackingViewport
        {
            get
            {
                return _backingViewport;
            }
            set
            {
                _backingViewport = value;
            }
        }

        /// <summary>
        /// Arranging needs a finite actual range, a non-empty viewport and a view that reports
        /// itself ready; if any is missing, ArrangeGauge returns early.
        /// </summary>
        protected virtual bool IsValid()
        {
            return !(double.IsNaN(this.ActualMinimumValue) ||
                double.IsNaN(this.ActualMaximumValue) ||
                Viewport.IsEmpty ||
                !View.Ready());
        }

        /// <summary>
        /// One layout and render pass. It rebuilds the scaler, rotates frame buffers, prepares
        /// NextFrame when something changed, and then either starts a transition or draws NextFrame
        /// directly. A pass with nothing dirty and no animation only reports completion to the
        /// view.
        /// </summary>
        internal void ArrangeGauge()
        {
            // Returning here leaves IsDirty set, so the pending change is handled on the next
            // arrange once the gauge becomes valid.
            if (!IsValid())
                return;

            // Rebuilt on each pass so the scaler follows the current Viewport, which can change
            // without any property change. A 400-wide viewport at left 0 with extents 0.05 and
            // 0.95 maps the actual range onto pixels 20 to 380.
            double start = ScaleStart();
            this.Scaler = new LinearGraphScaler(ActualMinimumValue, ActualMaximumValue, start, start + ScaleLength(), this.IsScaleInverted);

            if (this.IsDirty)
            {
                // A change arrived mid-transition. CurrentFrame holds what is on screen, so it
                // becomes PreviousFrame and the new transition starts from there instead of
                // jumping back.
                if (this.Animating)
                {
                    // The animator is flushed first when it reports that it needs it.
                    if (Animator.NeedsFlush)
                        Animator.Flush();

                    // We are already animating.  Just use the cycle our frames
                    var tempFrame = this.PreviousFrame;
                    this.PreviousFrame = this.CurrentFrame;
                    this.CurrentFrame = tempFrame;
                }
                else
                {
                    // Swap the Previous and Next frames
                    var tempFrame = this.PreviousFrame;
                    this.PreviousFrame = this.NextFrame;
                    this.NextFrame = tempFrame;
                }
            }
            else
            {
                // Nothing changed but a transition is running, so the in-between frame is drawn
                // again. Ticks and labels are not redrawn on this path.
                if (this.Animating)
                {
                    CurrentFrame.Interpolate(this.TransitionProgress, this.PreviousFrame, this.NextFrame);
                    this.RenderBacking(this.CurrentFrame);
                    this.RenderScale(this.CurrentFrame);
                    this.RenderNeedle(this.CurrentFrame);
                }
            }

            // Prepare the next frame.
            if (this.IsDirty)
            {
                // Order matters: labels are measured first, RefreshViewport shrinks ScaleViewport
                // from those sizes, and the needle and scale then read ScaleBreadth from the
                // resulting ScaleViewport.
                this.PrepareLabels();
                this.RefreshViewport();
                this.PrepareNeedle();
                this.PrepareScale();
                this.PrepareBacking();
            }

            // Render the new frame.
            if (this.IsDirty && this.ShouldAnimate)
            {
                // StartAnimation resets progress to 0 and CurrentFrame is drawn at that progress;
                // later frames come from the TransitionProgress handler as the animator advances.
                this.StartAnimation();
                this.CurrentFrame.Interpolate(this.TransitionProgress, this.PreviousFrame, this.NextFrame);
                this.RenderBacking(this.CurrentFrame);
                this.RenderScale(this.CurrentFrame);
                this.RenderNeedle(this.CurrentFrame);
                this.RenderTicks(this.CurrentFrame);
                this.RenderLabels(this.CurrentFrame);
            }
            else if (this.IsDirty)
            {
                // Without animation NextFrame is drawn directly, including ticks and labels.
                this.RenderBacking(this.NextFrame);
                this.RenderScale(this.NextFrame);
                this.RenderNeedle(this.NextFrame);
                this.RenderTicks(this.NextFrame);
                this.RenderLabels(this.NextFrame);
            }

            // Cleared only after a valid pass, so changes made before the view was ready are not
            // lost.
            this.IsDirty = false;

            // Lets the view finish the arrange it scheduled.
            View.ArrangeComplete();
        }

        /// <summary>
        /// Fills NextFrame.ScaleFrame with the scale extents, the clamped and scaled range bands,
        /// the tick appearance, and the pixel positions of major and minor ticks.
        /// </summary>
        private void PrepareScale()
        {
            var nextFrame = this.NextFrame.ScaleFrame;
            var scaler = this.Scaler;
            var minorTickCount = this.MinorTickCount;
            var viewport = this.ScaleViewport;

            // Extents are copied into the frame so RenderScale can test them for NaN on whichever
            // frame it draws.
            nextFrame.ScaleStartExtent = ScaleStartExtent;
            nextFrame.ScaleEndExtent = ScaleEndExtent;
            nextFrame.ScaleInnerExtent = ScaleInnerExtent;
            nextFrame.ScaleOuterExtent = ScaleOuterExtent;

            // Range frames are rebuilt from scratch on every preparation.
            nextFrame.Ranges.Clear();
            for (int i = 0; i < Ranges.Count; ++i)
            {
                var range = Ranges[i];

                // Ranges entirely outside the actual range are skipped. With 0 to 100, ranges 110
                // to 120 and -10 to 0 are both dropped, since an end equal to the minimum counts
                // as outside.
                if (range.EndValue <= this.ActualMinimumValue || range.StartValue > this.ActualMaximumValue)
                    continue;

                double adjustedStart = range.StartValue;
                double adjustedEnd = range.EndValue;

                // Partly visible ranges are clamped to the actual range: 80 to 120 becomes 80 to
                // 100.
                if (adjustedStart < this.ActualMinimumValue)
                    adjustedStart = this.ActualMinimumValue;

                if (adjustedEnd > this.ActualMaximumValue)
                    adjustedEnd = this.ActualMaximumValue;

                var rangeFrame = new LinearGraphRectFrame();

                // A range's own brush or outline wins; otherwise the gauge-level collection cycles
                // by i, the position in Ranges counting skipped ranges.
                rangeFrame.Brush = range.Brush != null ? range.Brush : this.GetBrushByIndex(i, this.RangeBrushes);
                rangeFrame.Outline = range.Outline != null ? range.Outline : this.GetBrushByIndex(i, this.RangeOutlines);
                rangeFrame.StrokeThickness = range.StrokeThickness;
                // Range ends are stored as pixel positions, not data values.
                rangeFrame.StartValue = scaler.Scale(adjustedStart);
                rangeFrame.EndValue = scaler.Scale(adjustedEnd);

                rangeFrame.StartInnerExtent = range.InnerStartExtent;
                rangeFrame.EndInnerExtent = range.InnerEndExtent;
                rangeFrame.StartOuterExtent = range.OuterStartExtent;
                rangeFrame.EndOuterExtent = range.OuterEndExtent;

                // NaN extents on a range fall back to the gauge-wide RangeInnerExtent and
                // RangeOuterExtent.
                if (double.IsNaN(rangeFrame.StartInnerExtent))
                    rangeFrame.StartInnerExtent = RangeInnerExtent;

                rangeFrame.EndInnerExtent = range.InnerEndExtent;
                if (double.IsNaN(rangeFrame.EndInnerExtent))
                    rangeFrame.EndInnerExtent = RangeInnerExtent;

                rangeFrame.StartOuterExtent = range.OuterStartExtent;
                if (double.IsNaN(rangeFrame.StartOuterExtent))
                    rangeFrame.StartOuterExtent = RangeOuterExtent;

                rangeFrame.EndOuterExtent = range.OuterEndExtent;
                if (double.IsNaN(rangeFrame.EndOuterExtent))
                    rangeFrame.EndOuterExtent = RangeOuterExtent;

                nextFrame.Ranges.Add(rangeFrame);
            }

            // Font and tick appearance are copied so each frame carries its own values.
            nextFrame.FontBrush = this.FontBrush;

            nextFrame.TickBrush = this.TickBrush;
            nextFrame.TickStrokeThickness = this.TickStrokeThickness;
            nextFrame.TickStartExtent = TickStartExtent;
            nextFrame.TickEndExtent = TickEndExtent;

            nextFrame.MinorTickBrush = this.MinorTickBrush;
            nextFrame.MinorTickStrokeThickness = this.MinorTickStrokeThickness;
            nextFrame.MinorTickStartExtent = MinorTickStartExtent;
            nextFrame.MinorTickEndExtent = MinorTickEndExtent;

            // NaN interval defaults to a tenth of the actual span.
            double interval = Interval;
            if (double.IsNaN(interval))
                interval = (ActualMaximumValue - ActualMinimumValue) / 10.0;

            // A zero interval becomes the whole span so the loop below still advances; with a zero
            // span it stays 0 and no ticks are produced.
            if (interval == 0.0)
                interval = ActualMaximumValue - ActualMinimumValue;

            var tickList = new List<double>();
            var minorTickList = new List<double>();
            // A negative interval produces no ticks.
            if (interval > 0)
            {
                // The first tick is shifted in by TicksPostInitial and the last allowed position
                // is pulled back by TicksPreTerminal.
                var ticksPostInitial = ActualMinimumValue + TicksPostInitial;
                var ticksPostTerminal = ActualMaximumValue - TicksPreTerminal;

                // Rejects intervals smaller than a hundred-thousandth of the tick span, which caps
                // the loop at about 100000 steps; a span of 100 needs an interval of at least
                // 0.001.
                double difference = Math.Abs(ticksPostTerminal - ticksPostInitial) / 100000;
                if (interval >= difference)
                {
                    // Repeated addition can land slightly past the last tick, for example
                    // 100.00000000001 instead of 100; ValueCloseEnough keeps such a value so the
                    // end tick is not lost.
                    for (double i = ticksPostInitial;
                        (i <= ticksPostTerminal || ValueCloseEnough(i, ticksPostTerminal, interval));
                        i += interval)
                    {
                        tickList.Add(scaler.Scale(i));

                        // Minor Ticks
                        for (int j = 0; j < minorTickCount; j++)
                        {
                            // Each interval is split into minorTickCount + 1 parts, and minor
                            // ticks past the terminal value are dropped, so none follow a last
                            // major tick sitting at the end. With 0 to 100, Interval 10 and 4
                            // minor ticks this gives 11 major and 40 minor ticks.
                            double minorTickValue = (interval / (minorTickCount + 1)) * (j + 1);
                            if (minorTickValue + i <= ticksPostTerminal)
                                minorTickList.Add(scaler.Scale(minorTickValue + i));
                        }
                    }
                }
            }

            // Both arrays are reallocated together when either count changes; otherwise they are
            // overwritten in place.
            if (nextFrame.Ticks.Length != tickList.Count
                || nextFrame.MinorTicks.Length != minorTickList.Count)
            {
                nextFrame.Ticks = new double[tickList.Count];
                nextFrame.MinorTicks = new double[minorTickList.Count];
            }

            for (int i = 0; i < tickList.Count; i++)
            {
                nextFrame.Ticks[i] = tickList[i];
            }

            for (int i = 0; i < minorTickList.Count; i++)
            {
                nextFrame.MinorTicks[i] = minorTickList[i];
            }
        }

        /// <summary>
        /// Estimates the space all labels need without touching any frame. It builds the same label
        /// value list as PrepareLabels, formats each label the same way, raises FormatLabel and
        /// measures the text through the view. Along the scale it sums label sizes, adjusts for the
        /// ends, adds 5 pixels per gap and scales by the unused fraction of the length; across the
        /// scale it takes the largest label.
        /// </summary>
        private Size MeasureLabels()
        {
            double interval = Interval;
            double labelInterval = LabelInterval;

            if (double.IsNaN(interval))
                interval = (ActualMaximumValue - ActualMinimumValue) / 10.0;

            if (double.IsNaN(labelInterval))
                labelInterval = interval;

            if (labelInterval == 0.0)
                labelInterval = ActualMaximumValue - ActualMinimumValue;

            // Raw data values only; positions along the scale are not needed for measuring.
            var labelList = new List<double>();

            if (labelInterval > 0)
            {
                var labelsPostInitial = LabelsPostInitial + ActualMinimumValue;
                var labelsPostTerminal = ActualMaximumValue - LabelsPreTerminal;

                double difference = Math.Abs(labelsPostTerminal - labelsPostInitial) / 100000;
                if (labelInterval >= difference)
                {
                    for (double i = labelsPostInitial;
                        (i <= labelsPostTerminal || ValueCloseEnough(i, labelsPostTerminal, interval));
                        i += labelInterval)
                    {
                        labelList.Add(i);
                    }
                }
            }
            var labelWidths = new double[labelList.Count];
            var labelHeights = new double[labelList.Count];

            for (int i = 0; i < labelList.Count; i++)
            {
                double labelValue = labelList[i];

                // Formatting order matches PrepareLabels: ToString, then BindingFormatter if set,
                // then the FormatLabel handler.
                string label = labelValue.ToString();
                if (this.BindingFormatter != null)
                    label = this.BindingFormatter.Format(labelValue);

                // A fresh args object per label, so the min and max fields PrepareLabels sets are
                // left at their defaults here.
                var ea = new FormatLinearGraphLabelEventArgs();
                ea.Value = labelValue;
                ea.Label = label;
                if (this.FormatLabel != null)
                    FormatLabel(this, ea);

                label = ea.Label;

                var size = View.GetLabelSize(new TextBlock { Text = label });
                labelWidths[i] = size.Width;
                labelHeights[i] = size.Height;
            }

            double totalHeight = 0;
            double maxWidth = 0;
            // offset is the fraction of the length outside the scale: with extents 0.05 and 0.95
            // it is 0.1, so sizes are divided by 0.9.
            double offset = 1 - this.ScaleEndExtent + this.ScaleStartExtent;

            // Horizontal example: widths 20, 30 and 20 sum to 70, half the first and last add 10
            // and 10, two gaps add 10, giving 100, and dividing by 0.9 gives about 111.1. The
            // tallest label height becomes the other dimension.
            if (this.Orientation == LinearScaleOrientation.Horizontal)
            {
                for (int i = 0; i < labelHeights.Length; i++)
                {
                    maxWidth = Math.Max(maxWidth, labelHeights[i]);
                }

                for (int i = 0; i < labelWidths.Length; i++)
                {
                    totalHeight += labelWidths[i];
                }

                // A single label adds half its width once; two or more add half of both the first
                // and the last.
                if (labelWidths.Length > 0)
                {
                    totalHeight += labelWidths[0] / 2;
                }

                if (labelWidths.Length > 1)
                {
                    totalHeight += labelWidths[labelWidths.Length - 1] / 2;
                }

                if (labelWidths.Length > 0)
                {
                    // A 5-pixel gap between each pair of neighbouring labels.
                    totalHeight += (labelWidths.Length - 1) * 5;
                }



                // Dividing by 1 - offset turns the space needed inside the scale into space needed
                // over the whole length.
                if (offset > 0)
                {
                    totalHeight /= Math.Abs(1 - offset);
                }
            }
            else
            {
                // Vertically the widest label is the size across the scale and the summed heights
                // are the size along it.
                for (int i = 0; i < labelWidths.Length; i++)
                {
                    totalHeight = Math.Max(totalHeight, labelWidths[i]);
                }

                for (int i = 0; i < labelHeights.Length; i++)
                {
                    maxWidth += labelHeights[i];
                }

                if (labelHeights.Length > 0)
                {
                    maxWidth -= labelHeights[0] / 2;
                }

                if (labelHeights.Length > 1)
                {
                    maxWidth -= labelHeights[labelHeights.Length - 1] / 2;
                }

                // In this branch the division comes before the gaps are added, and the half
                // heights of the end labels are subtracted rather than added.
                if (offset > 0)
                {
                    maxWidth /= Math.Abs(1 - offset);
                }

                if (labelHeights.Length > 0)
                {
                    maxWidth += (labelHeights.Length - 1) * 5;
                }
            }

            // The first component is always the horizontal need and the second the vertical need,
            // whatever the orientation.
            return new Size(totalHeight, maxWidth);
        }

        /// <summary>
        /// Fills the label arrays of NextFrame.ScaleFrame with one label per LabelInterval step
        /// from ActualMinimumValue + LabelsPostInitial up to ActualMaximumValue -
        /// LabelsPreTerminal. Each label is formatted, possibly replaced by FormatLabel, measured,
        /// given default offsets, and then passed to AlignLabel; LabelValues stores the scaled
        /// pixel position, not the data value.
        /// </summary>
        private void PrepareLabels()
        {
            var nextFrame = this.NextFrame.ScaleFrame;
            var scaler = this.Scaler;
            var interval = Interval;
            var labelInterval = LabelInterval;
            var minorTickCount = MinorTickCount;

            // Interval and LabelInterval resolve as in PrepareScale: NaN gives a tenth of the
            // span, and a zero label interval gives the whole span.
            if (double.IsNaN(interval))
                interval = (ActualMaximumValue - ActualMinimumValue) / 10.0;

            if (double.IsNaN(labelInterval))
                labelInterval = interval;

            if (labelInterval == 0.0)
                labelInterval = ActualMaximumValue - ActualMinimumValue;

            // Each entry pairs the data value used for the text with its scaled position used for
            // placement.
            var labelList = new List<Tuple<double, double>>();

            if (labelInterval > 0)
            {
                var labelsPostInitial = LabelsPostInitial + ActualMinimumValue;
                var labelsPostTerminal = ActualMaximumValue - LabelsPreTerminal;

                // Same step guard as PrepareScale, bounding the loop at about 100000 labels.
                double difference = Math.Abs(labelsPostTerminal - labelsPostInitial) / 100000;
                if (labelInterval >= difference)
                {
                    for (double i = labelsPostInitial;
                        (i <= labelsPostTerminal || ValueCloseEnough(i, labelsPostTerminal, labelInterval));
                        i += labelInterval)
                    {
                        // The end-value tolerance here is based on labelInterval, so floating
                        // drift near the last label still keeps it.
                        labelList.Add(new Tuple<double, double>(i, scaler.Scale(i)));
                    }
                }
            }

            // All six arrays are sized from the label count and reallocated together only when
            // that count changes.
            if (nextFrame.Labels.Length != labelList.Count)
            {
                nextFrame.LabelValues = new double[labelList.Count];
                nextFrame.Labels = new string[labelList.Count];
                nextFrame.LabelWidths = new double[labelList.Count];
                nextFrame.LabelHeights = new double[labelList.Count];
                nextFrame.LabelXOffsets = new double[labelList.Count];
                nextFrame.LabelYOffsets = new double[labelList.Count];
            }

            nextFrame.LabelExtent = LabelExtent;

            // One args object of each kind is reused for every label, so a handler that keeps a
            // reference sees it overwritten by the next label.
            var ea = new FormatLinearGraphLabelEventArgs();
            ea.ActualMinimumValue = this.ActualMinimumValue;
            ea.ActualMaximumValue = this.ActualMaximumValue;
            var aea = new AlignLinearGraphLabelEventArgs();
            aea.ActualMinimumValue = this.ActualMinimumValue;
            aea.ActualMaximumValue = this.ActualMaximumValue;

            for (int i = 0; i < labelList.Count; ++i)
            {
                var labelValue = labelList[i].Item1;
                // Formatting order: ToString, then BindingFormatter when set, then the FormatLabel
                // handler.
                string label = labelValue.ToString();
                if (this.BindingFormatter != null)
                    label = this.BindingFormatter.Format(labelValue);

                ea.Value = labelValue;
                aea.Value = labelValue;
                ea.Label = label;
                if (this.FormatLabel != null)
                    this.FormatLabel(this, ea);

                // The handler's text is what gets measured and drawn.
                label = ea.Label;
                aea.Label = label;
                var size = View.GetLabelSize(new TextBlock { Text = label });
                aea.Width = size.Width;
                aea.Height = size.Height;

                // Default offsets place the anchor relative to the label. Horizontally a 30x12
                // label gets (-15, -12), centred over the anchor and sitting above it; vertically
                // it gets (-30, -6), to the left of the anchor and centred on it.
                if (this.Orientation == LinearScaleOrientation.Horizontal)
                {
                    aea.OffsetX = -1 * (size.Width / 2.0);
                    aea.OffsetY = -1 * size.Height;
                }
                else
                {
                    aea.OffsetX = -1 * size.Width;
                    aea.OffsetY = -1 * (size.Height / 2.0);
                }

                // AlignLabel may change size and offsets; whatever it leaves is stored.
                if (this.AlignLabel != null)
                    this.AlignLabel(this, aea);

                // The stored widths and heights are what RefreshViewport uses to reserve label
                // space, so a handler can enlarge or shrink the reserved band.
                nextFrame.LabelWidths[i] = aea.Width;
                nextFrame.LabelHeights[i] = aea.Height;
                nextFrame.LabelXOffsets[i] = aea.OffsetX;
                nextFrame.LabelYOffsets[i] = aea.OffsetY;
                nextFrame.Labels[i] = label;
                // Item2 is the scaled pixel position produced by the scaler.
                nextFrame.LabelValues[i] = labelList[i].Item2;
            }
        }

        /// <summary>
        /// Tolerance is a ten-thousandth of the step, so an interval of 10 accepts values within
        /// 0.001 of the target. A NaN interval falls back to 0.00001.
        /// </summary>
        private bool ValueCloseEnough(double val1, double val2, double interval)
        {
            double epsilon = interval / 10000;
            if (double.IsNaN(epsilon))
            {
                epsilon = .00001;
            }

            if (Math.Abs(val1 - val2) < epsilon)
                return true;

            return false;
        }

        /// <summary>
        /// Copies the backing appearance and extents into NextFrame.BackingFrame, which
        /// RenderBacking later reads from whichever frame it draws.
        /// </summary>
        private void PrepareBacking()
        {
            var nextFrame = this.NextFrame.BackingFrame;

            nextFrame.Brush = this.BackingBrush;
            nextFrame.Outline = this.BackingOutline;
            nextFrame.StrokeThickness = this.BackingStrokeThickness;
            nextFrame.InnerExtent = this.BackingInnerExtent;
            nextFrame.OuterExtent = this.BackingOuterExtent;
        }

        /// <summary>
        /// Builds the needle geometry into NextFrame.ScaleFrame from the needle properties and the
        /// scaled Value.
        /// </summary>
        private void PrepareNeedle()
        {
            // With a NaN Value nothing is written, so NextFrame keeps whatever needle it held
            // before; RenderNeedle hides the needle by its own NaN check.
            var value = Value;
            if (double.IsNaN(value))
                return;

            // The scale frame is cast to the gauge-specific frame type that carries a Needle.
            var nextFrame = (LinearGaugeScaleFrame)this.NextFrame.ScaleFrame;
            var scaler = this.Scaler;
            var parameters = new LinearGraphNeedleParameters();

            parameters.NeedleShape = this.NeedleShape;
            parameters.IsScaleInverted = this.IsScaleInverted;
            parameters.ScaleOrientation = this.Orientation;
            parameters.OuterExtent = this.NeedleOuterExtent;
            parameters.InnerExtent = this.NeedleInnerExtent;
            parameters.OuterPointExtent = this.NeedleOuterPointExtent;
            parameters.InnerPointExtent = this.NeedleInnerPointExtent;
            parameters.OuterBaseWidth = this.NeedleOuterBaseWidth;
            parameters.InnerBaseWidth = this.NeedleInnerBaseWidth;
            parameters.InnerPointWidth = this.NeedleInnerPointWidth;
            parameters.OuterPointWidth = this.NeedleOuterPointWidth;
            // Half the needle breadth as a fraction of the scale breadth: NeedleBreadth 6 on an
            // 84-pixel-high scale gives 3 / 84, about 0.036. ScaleBreadth depends on
            // RefreshViewport having already run.
            parameters.DefaultWidth = this.NeedleBreadth * 0.5 / this.ScaleBreadth();

            var needleFrame = new LinearGraphNeedleFrame();
            needleFrame.NeedleBrush = this.NeedleBrush;
            needleFrame.NeedleOutline = this.NeedleOutline;
            needleFrame.NeedleStrokeThickness = this.NeedleStrokeThickness;
            var creator = new LinearGraphNeedlePreparer() { Parameters = parameters };

            // The preparer fills the needle frame's shape from the parameters before the value and
            // angle are set below.
            creator.PrepareNeedle(needleFrame);

            // The angle is fixed; NeedleValue carries the scaled pixel position along the scale.
            needleFrame.NeedleAngle = -90d;
            var scaledValue = scaler.Scale(value);
            needleFrame.NeedleValue = scaledValue;
            nextFrame.Needle = needleFrame;

        }

        /// <summary>
        /// Cycles through the collection: with 3 brushes, index 4 uses brushes[1]. Returns null for
        /// a null or empty collection, so the range then gets no fallback brush.
        /// </summary>
        internal Brush GetBrushByIndex(int index, BrushCollection brushes)
        {
            if (brushes != null && brushes.Count > 0)
                return brushes[index % brushes.Count];

            return null;
        }

        /// <summary>
        /// Draws the major and minor ticks of the given frame as straight line paths. Previously
        /// displayed paths go back into the pool first and are popped again as needed, so shapes
        /// are reused rather than recreated.
        /// </summary>
        private void RenderTicks(LinearGraphFrame frame)
        {
            var viewport = this.ScaleViewport;
            var scaleFrame = frame.ScaleFrame;
            var ticks = this.Ticks;
            var ticksArray = scaleFrame.Ticks;
            var tickStartExtent = scaleFrame.TickStartExtent;
            var tickEndExtent = scaleFrame.TickEndExtent;
            var tickBrush = scaleFrame.TickBrush;
            var tickStrokeThickness = scaleFrame.TickStrokeThickness;
            var minorTicks = this.MinorTicks;
            var minorTicksArray = scaleFrame.MinorTicks;
            var minorTickStartExtent = scaleFrame.MinorTickStartExtent;
            var minorTickEndExtent = scaleFrame.MinorTickEndExtent;
            var minorTickBrush = scaleFrame.MinorTickBrush;
            var minorTickStrokeThickness = scaleFrame.MinorTickStrokeThickness;

            // The pool's DeferDisactivate flag is held true for the whole push-and-pop pass and
            // reset at the end.
            ticks.DeferDisactivate = true;

            // Put existing ticks back in stack.
            for (int i = 0; i < _displayedTicks.Count; ++i)
            {
                // Returning every displayed tick first lets the pops below reuse them.
                ticks.Push(_displayedTicks[i]);
            }

            _displayedTicks.Clear();

            // Tick positions across the scale use ScaleBreadth; vertical positions along the scale
            // are measured from the full viewport length.
            double breadth = this.ScaleBreadth();
            double length = this.ViewportLength();

            for (int i = 0; i < ticksArray.Length; ++i)
            {
                double startX, startY, endX, endY;
                // Vertically a tick runs across the scale at height length - position, since
                // positions grow upward. Horizontally it stands at x = Left + position and runs
                // from breadth * (1 - start) to breadth * (1 - end): with breadth 84 and extents
                // 0.05 and 0.65, from y 79.8 up to 29.4.
                if (Orientation == LinearScaleOrientation.Vertical)
                {
                    startX = viewport.Left + breadth * tickStartExtent;
                    startY = length - ticksArray[i];
                    endX = viewport.Left + breadth * tickEndExtent;
                    endY = startY;
                }
                else
                {
                    startX = viewport.Left + ticksArray[i];
                    startY = breadth * (1 - tickStartExtent);
                    endX = startX;
                    endY = breadth * (1 - tickEndExtent);
                }

                // The pool creates a new path through the view when none is free.
                var tick = ticks.Pop();


                // Geometry is rebuilt for every tick on every render.
                var path = new PathGeometry();

                var figure = new PathFigure { StartPoint = new Portable.Point(startX, startY) };
                figure.Segments.Add(new LineSegment { Point = new Portable.Point(endX, endY) });
                path.Figures.Add(figure);

                tick.Data = path;
                tick.Stroke = tickBrush;
                tick.StrokeThickness = tickStrokeThickness;

                _displayedTicks.Add(tick);
            }

            // Minor ticks use their own extents, brush and thickness and join _displayedTicks, so
            // the next pass recycles them together with the major ticks.
            for (int i = 0; i < minorTicksArray.Length; ++i)
            {
                double startX, startY, endX, endY;
                if (Orientation == LinearScaleOrientation.Vertical)
                {
                    startX = viewport.Left + breadth * minorTickStartExtent;
                    startY = length - minorTicksArray[i];
                    endX = viewport.Left + breadth * minorTickEndExtent;
                    endY = startY;
                }
                else
                {
                    startX = minorTicksArray[i];
                    startY = breadth * (1 - minorTickStartExtent);
                    endX = startX;
                    endY = breadth * (1 - minorTickEndExtent);
                }

                var tick = ticks.Pop();


                var path = new PathGeometry();

                var figure = new PathFigure { StartPoint = new Portable.Point(startX, startY) };
                figure.Segments.Add(new LineSegment { Point = new Portable.Point(endX, endY) });
                path.Figures.Add(figure);

                tick.Data = path;
                tick.Stroke = minorTickBrush;
                tick.StrokeThickness = minorTickStrokeThickness;

                _displayedTicks.Add(tick);
            }

            // Reset only after all ticks are popped.
            ticks.DeferDisactivate = false;
        }

        /// <summary>
        /// Places label TextBlocks from the frame's label arrays. Each anchor is computed from
        /// ScaleViewport plus the full viewport breadth, then shifted by the stored offsets.
        /// </summary>
        private void RenderLabels(LinearGraphFrame frame)
        {
            var viewport = this.ScaleViewport;
            var scaleFrame = frame.ScaleFrame;
            var labelValues = scaleFrame.LabelValues;
            var labelStrings = scaleFrame.Labels;
            var labelXOffsets = scaleFrame.LabelXOffsets;
            var labelYOffsets = scaleFrame.LabelYOffsets;
            var labelWidths = scaleFrame.LabelWidths;
            var labelHeights = scaleFrame.LabelHeights;
            var labelExtent = scaleFrame.LabelExtent;
            var labels = this.Labels;

            // Same recycle pattern as RenderTicks: displayed labels return to the pool and are
            // popped again.
            labels.DeferDisactivate = true;

            // Put existing labels back in stack.
            for (int i = 0; i < _displayedLabels.Count; ++i)
            {
                labels.Push(_displayedLabels[i]);
            }

            _displayedLabels.Clear();

            var fontBrush = scaleFrame.FontBrush;
            // Full viewport breadth, not ScaleBreadth, so labels can sit in the band
            // RefreshViewport removed from the scale.
            var breadth = this.ViewportBreadth();
            var length = this.ViewportLength();

            for (int i = 0; i < labelStrings.Length; ++i)
            {
                double startX, startY;

                // With LabelExtent 0 a horizontal anchor lies on the bottom edge of the viewport,
                // and the default offset of minus the label height lifts the label into the
                // reserved band. Vertically the anchor lies on ScaleViewport.Left, and the default
                // offset of minus the width right-aligns the label against it.
                if (Orientation == LinearScaleOrientation.Vertical)
                {
                    startX = viewport.Left + breadth * labelExtent;
                    startY = viewport.Top + length - labelValues[i];
                }
                else
                {
                    startX = viewport.Left + labelValues[i];
                    startY = viewport.Top + breadth * (1 - labelExtent);
                }

                var label = labels.Pop();
                label.Text = labelStrings[i];
                this.View.SetTextBrush(label, fontBrush);
                var labelWidth = labelWidths[i];
                var labelHeight = labelHeights[i];
                var xOffset = labelXOffsets[i];
                var yOffset = labelYOffsets[i];

                // Offsets come from PrepareLabels, after any AlignLabel changes.
                View.PositionLabel(label, startX + xOffset, startY + yOffset);

                _displayedLabels.Add(label);
            }

            labels.DeferDisactivate = false;
        }

        /// <summary>
        /// Draws the scale bar and the range bands. Range paths are recycled through RangeShapes;
        /// the scale bar is a single path owned by the view.
        /// </summary>
        private void RenderScale(LinearGraphFrame frame)
        {
            var scaleFrame = frame.ScaleFrame;
            var scale = this.RangeShapes;
            // Held true while range paths are returned and reused, and reset at the end.
            scale.DeferDisactivate = true;

            // Put existing ranges back in stack.
            for (int i = 0; i < _displayedRanges.Count; ++i)
            {
                scale.Push(_displayedRanges[i]);
            }

            _displayedRanges.Clear();

            // ranges draw first
            double breadth = this.ScaleBreadth();
            // Ranges receive the full viewport length while the scale bar below receives
            // ScaleLength.
            double length = this.ViewportLength();
            var start = this.ScaleStartPoint();
            // The scale bar path comes from the view rather than the pool, so there is always
            // exactly one.
            var shape = this.View.GetScalePath();

            // if these are true we will clear the path and not render the scale
            if (double.IsNaN(scaleFrame.ScaleInnerExtent) ||
                double.IsNaN(scaleFrame.ScaleOuterExtent) ||
                double.IsNaN(scaleFrame.ScaleStartExtent) ||
                double.IsNaN(scaleFrame.ScaleEndExtent))
            {
                // Any NaN scale extent clears the path, so no scale bar is drawn while ranges
                // still are.
                shape.Data = null;
            }
            else
            {
                // The geometry comes from the frame, but fill, outline and thickness come straight
                // from the gauge properties.
                var scaleLength = this.ScaleLength();
                shape.Data = scaleFrame.GetPathGeometry(start, breadth, scaleLength, this.Orientation);
                shape.Fill = this.ScaleBrush;
                shape.Stroke = this.ScaleOutline;
                shape.StrokeThickness = this.ScaleStrokeThickness;
            }

            for (int i = 0; i < scaleFrame.Ranges.Count; ++i)
            {
                var range = scaleFrame.Ranges[i];

                // One pooled path per range in the frame, in frame order, which is also the order
                // ShowTooltips reports.
                var path = scale.Pop();

                // Range fill, outline and thickness come from the frame, where PrepareScale
                // resolved the fallbacks.
                path.Data = range.GetPathGeometry(start, breadth, length, this.Orientation);
                path.Fill = range.Brush;
                path.Stroke = range.Outline;
                path.StrokeThickness = range.StrokeThickness;

                _displayedRanges.Add(path);
            }

            // Hands the final range list to the view for ordering.
            View.SetRangeRenderOrder(_displayedRanges);
            scale.DeferDisactivate = false;
        }

        /// <summary>
        /// Draws the backing shape from the frame's backing appearance.
        /// </summary>
        private void RenderBacking(LinearGraphFrame frame)
        {

            var backingViewPort = this.BackingViewport;
            var shape = this.View.GetBackingPath();
            var backingFrame = frame.BackingFrame;
            // Orientation swaps width and height so the geometry always receives the cross-scale
            // size first and the along-scale size second: a horizontal 400x100 BackingViewport
            // passes 100 and 400.
            var backingHeight = this.Orientation == LinearScaleOrientation.Horizontal ? backingViewPort.Height : backingViewPort.Width;
            var backingWidth = this.Orientation == LinearScaleOrientation.Horizontal ? backingViewPort.Width : backingViewPort.Height;
            var backingGeometry = backingFrame.GetPathGeometry(backingHeight, backingWidth, this.Orientation);
            shape.Data = backingGeometry;
            shape.Fill = backingFrame.Brush;
            shape.Stroke = backingFrame.Outline;
            shape.StrokeThickness = backingFrame.StrokeThickness;
        }

        /// <summary>
        /// Converts exported point data into Point values for PolygonUtil.
        /// </summary>
        private List<Portable.Point> ToPointList(List<Portable.VisualData.PointData> list)
        {
            var result = new List<Portable.Point>();
            for (int index = 0; index < list.Count; index++)
            {
                var point = list[index];
                result.Add(new Portable.Point(point.X, point.Y));
            }

            return result;
        }

        /// <summary>
        /// Draws the needle from the frame and records its outline for hit testing.
        /// </summary>
        private void RenderNeedle(LinearGraphFrame frame)
        {
            // Cleared first so hit tests and tooltips report no needle whenever the needle is
            // hidden below.
            _needleBoundingPoints = null;

            var shape = this.View.GetNeedlePath();
            var value = Value;
            // The check uses the live Value, not the frame, so an out-of-range or NaN Value hides
            // the needle even mid-transition.
            if (double.IsNaN(value) ||
                value < ActualMinimumValue ||
                value > ActualMaximumValue)
            {
                shape.Data = null;
                return;
            }

            // The cast matches PrepareNeedle, which stores the needle on the gauge-specific scale
            // frame.
            var scaleFrame = (LinearGaugeScaleFrame)frame.ScaleFrame;
            var breadth = this.ScaleBreadth();
            var length = this.ViewportLength();
            var normalxLength = breadth;
            var scale = scaleFrame.Needle.NeedleValue;
            var yLength = 0d;
            // Horizontal needles are placed by their scaled value along x with no vertical offset;
            // vertical ones start at ScaleViewport.Left and are positioned at length - value,
            // because positions grow upward.
            if (this.Orientation == LinearScaleOrientation.Vertical)
            {
                scale = ScaleViewport.Left;
                yLength = length - scaleFrame.Needle.NeedleValue;
            }
            // Fill, outline and thickness come from the needle frame rather than the gauge
            // properties.
            shape.Data = scaleFrame.Needle.GetPathGeometry(normalxLength, scale, yLength);
            shape.Fill = scaleFrame.Needle.NeedleBrush;
            shape.Stroke = scaleFrame.Needle.NeedleOutline;
            shape.StrokeThickness = scaleFrame.Needle.NeedleStrokeThickness;

            // The drawn shape is read back as point data so the hit test matches exactly what is
            // on screen.
            var yNeedlePathWrapper = new PathVisualData("needle", shape);
            var yNeedlePoints = yNeedlePathWrapper.GetPoints(new GetPointsSettings());
            // A path with no points leaves the outline null, so nothing can hit the needle.
            if (yNeedlePoints.Count > 0)
            {
                _needleBoundingPoints = ToPointList(yNeedlePoints[0]);

                // This simple calc will improve mobile performance
                double minX = double.MaxValue;
                // Starting from the extreme double values, the loop narrows min and max to the
                // outline's bounding box for touch hit tests.
                double minY = double.MaxValue;
                double maxX = double.MinValue;
                double maxY = double.MinValue;
                for (int index = 0; index < _needleBoundingPoints.Count; index++)
                {
                    var point = _needleBoundingPoints[index];
                    minX = point.X < minX ? point.X : minX;
                    minY = point.Y < minY ? point.Y : minY;
                    maxX = point.X > maxX ? point.X : maxX;
                    maxY = point.Y > maxY ? point.Y : maxY;
                }
                // Rectangle built from the two corners found above.
                _needleBoundingRect = new Portable.Rect(new Portable.Point(minX, minY),
                    new Portable.Point(maxX, maxY));
            }
        }

        /// <summary>
        /// Any real viewport change needs new label space, scaler and geometry, so the whole gauge
        /// is re-prepared.
        /// </summary>
        private void OnViewportChanged(Infragistics.Portable.Rect oldViewport, Infragistics.Portable.Rect newViewport)
        {
            this.IsDirty = true;
            View.ScheduleArrange();
        }

        /// <summary>
        /// Same reaction as a main viewport change: mark dirty and schedule an arrange.
        /// </summary>
        private void OnLabelsViewportChanged(Infragistics.Portable.Rect oldViewport, Infragistics.Portable.Rect newViewport)
        {
            this.IsDirty = true;
            View.ScheduleArrange();
        }

        /// <summary>
        /// Size of the scale across its direction: ScaleViewport's height or width, or the full
        /// Viewport's when MergeViewPorts is set. Used for tick positions, needle width and range
        /// and scale geometry.
        /// </summary>
        private double ScaleBreadth()
        {
            if (this.Orientation == LinearScaleOrientation.Horizontal)
            {
                if (!this.MergeViewPorts)
                    return ScaleViewport.Height;

                return Viewport.Height;
            }
            else
            {
                if (!this.MergeViewPorts)
                    return ScaleViewport.Width;

                return Viewport.Width;
            }
        }

        /// <summary>
        /// Scale length in pixels, taken from the full viewport: a 400-wide horizontal viewport
        /// with extents 0.05 and 0.95 gives 360.
        /// </summary>
        private double ScaleLength()
        {
            if (this.Orientation == LinearScaleOrientation.Horizontal)
            {
                return Viewport.Width * (this.ScaleEndExtent - this.ScaleStartExtent);
            }
            else
            {
                return Viewport.Height * (this.ScaleEndExtent - this.ScaleStartExtent);
            }
        }

        /// <summary>
        /// Cross-scale size of the whole viewport, used by RenderLabels.
        /// </summary>
        private double ViewportBreadth()
        {
            if (this.Orientation == LinearScaleOrientation.Horizontal)
            {
                return Viewport.Height;
            }
            else
            {
                return Viewport.Width;
            }
        }

        /// <summary>
        /// Along-scale size of the whole viewport, used to flip vertical positions and for range
        /// geometry.
        /// </summary>
        private double ViewportLength()
        {
            if (this.Orientation == LinearScaleOrientation.Horizontal)
            {
                return Viewport.Width;
            }
            else
            {
                return Viewport.Height;
            }
        }

        /// <summary>
        /// Pixel coordinate where the scaler's output begins. When inverted, the start fraction
        /// becomes 1 - ScaleEndExtent so the bar keeps a mirrored position: with extents 0.1 and
        /// 0.8 on a 400-wide viewport, the start is 40 normally and 80 inverted, while the length
        /// stays 280.
        /// </summary>
        private double ScaleStart()
        {
            double start = this.ScaleStartExtent;

            if (this.Orientation == LinearScaleOrientation.Horizontal)
            {
                if (this.IsScaleInverted)
                {
                    start = 1 - this.ScaleEndExtent;
                }

                return Viewport.Left + Viewport.Width * start;
            }
            else
            {
                if (this.IsScaleInverted)
                {
                    start = 1 - this.ScaleEndExtent;
                }

                return Viewport.Top + Viewport.Height * start;
            }
        }

        /// <summary>
        /// Drawing origin for the scale and range geometry, in ScaleViewport coordinates.
        /// </summary>
        private Point ScaleStartPoint()
        {
            double left = this.ScaleViewport.Left;
            // Merged viewports draw from the left edge instead of after the label band.
            if (this.MergeViewPorts)
            {
                left = 0;
            }
            double start = this.ScaleStartExtent;
            Point result;

            if (this.Orientation == LinearScaleOrientation.Horizontal)
            {
                if (this.IsScaleInverted)
                {
                    start = 1 - this.ScaleEndExtent;
                }

                result = new Point(left + this.ScaleViewport.Width * start, this.ScaleViewport.Top);
            }
            else
            {
                // Vertically the fraction flips when the scale is not inverted, because drawing
                // runs from the top while values grow from the bottom: a 300-high scale viewport
                // with ScaleEndExtent 0.95 starts at Top + 15.
                if (!this.IsScaleInverted)
                {
                    start = 1 - this.ScaleEndExtent;
                }

                result = new Point(left, this.ScaleViewport.Top + this.ScaleViewport.Height * start);
            }

            return result;
        }

        /// <summary>
        /// Central change handler for every dependency property and for the notifying plain
        /// properties. The first switch forwards brush and pixel-scaling changes to the view; the
        /// second invalidates layout or runs animation steps. A name can match in both, as the
        /// brush properties do, so both effects apply.
        /// </summary>
        private void OnPropertyChanged(string propertyName, object oldValue, object newValue)
        {
            switch (propertyName)
            {

                // These brushes are forwarded to the view here and also mark the gauge dirty in
                // the second switch.
                case BackingBrushPropertyName:
                case BackingOutlinePropertyName:
                case ScaleBrushPropertyName:
                case ScaleOutlinePropertyName:
                case TickBrushPropertyName:
                case MinorTickBrushPropertyName:
                case NeedleBrushPropertyName:
                case NeedleOutlinePropertyName:
                    View.OnBrushChanged(propertyName, oldValue, newValue);
                    break;
                case RangeBrushesPropertyName:
                    View.OnRangeBrushesChanged((BrushCollection)oldValue, (BrushCollection)newValue);
                    break;
                case RangeOutlinesPropertyName:
                    View.OnRangeOutlinesChanged((BrushCollection)oldValue, (BrushCollection)newValue);
                    break;

                // The requested ratio is clamped through DeviceUtils, and a NaN result falls back
                // to 1. Setting ActualPixelScalingRatio re-enters this method and reaches the view
                // through the next case.
                case PixelScalingRatioPropertyName:
                    if (double.IsNaN(DeviceUtils.ClampPixelScalingRatio(this.PixelScalingRatio)))
                    {
                        this.ActualPixelScalingRatio = 1d;
                    }
                    else
                    {
                        this.ActualPixelScalingRatio = DeviceUtils.ClampPixelScalingRatio(this.PixelScalingRatio);
                    }
                    break;
                // Runs on every assignment of the actual ratio, including one that repeats the old
                // value.
                case ActualPixelScalingRatioPropertyName:
                    View.PixelScalingRatioChanged();
                    break;
            }

            switch (propertyName)
            {

                case LabelFormatPropertyName:
                case LabelFormatSpecifiersPropertyName:

                    // A formatter is built only when a format string exists; clearing LabelFormat
                    // sets it to null, so labels go back to ToString.
                    if (LabelFormat != null)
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
                    View.ScheduleArrange();
                    break;

                // Value changes raise ValueChanged and then re-prepare everything, since the
                // needle lives in the scale frame.
                case ValuePropertyName:

                    // Raised before the redraw is scheduled, with the old and new values unboxed
                    // as doubles.
                    if (ValueChanged != null)
                        ValueChanged(this, new DoubleValueChangedEventArgs((double)oldValue, (double)newValue));

                    IsDirty = true;
                    View.ScheduleArrange();
                    break;

                case TransitionDurationPropertyName:
                    // Only the timing changes; nothing is marked dirty, so the new duration
                    // applies to the next transition.
                    this.Animator.IntervalMilliseconds = this.TransitionDuration;
                    View.ScheduleArrange();
                    break;

                case TransitionProgressPropertyName:

                    // Transition finished: the animator stops, the frames swap so the reached
                    // target becomes PreviousFrame, and NextFrame is prepared afresh from the
                    // current properties and drawn.
                    if (this.TransitionProgress >= 1.0)
                    {
                        this.Animator.Stop();
                        var tempFrame = this.NextFrame;
                        this.NextFrame = this.PreviousFrame;
                        this.PreviousFrame = tempFrame;

                        // Preparation here runs in the same order as ArrangeGauge's labels,
                        // needle, scale and backing steps.
                        this.PrepareLabels();
                        this.PrepareNeedle();
                        this.PrepareScale();
                        this.PrepareBacking();

                        this.RenderBacking(this.NextFrame);
                        this.RenderScale(this.NextFrame);
                        this.RenderNeedle(this.NextFrame);
                        this.RenderTicks(this.NextFrame);
                        this.RenderLabels(this.NextFrame);
                    }

                    // Runs for every progress update, including the last, so CurrentFrame is
                    // redrawn at the current progress each time.
                    this.CurrentFrame.Interpolate(this.TransitionProgress, this.PreviousFrame, this.NextFrame);

                    this.RenderBacking(this.CurrentFrame);
                    this.RenderScale(this.CurrentFrame);
                    this.RenderNeedle(this.CurrentFrame);
                    this.RenderTicks(this.CurrentFrame);
                    this.RenderLabels(this.CurrentFrame);

                    // Each animation step ends by telling the view the arrange is complete.
                    View.ArrangeComplete();
                    break;

                // These properties change only what NextFrame will contain, so they mark the gauge
                // dirty and let ArrangeGauge redo the whole preparation.
                case NeedleBrushPropertyName:
                case NeedleNamePropertyName:
                case NeedleBreadthPropertyName:
                case NeedleShapePropertyName:
                case NeedleInnerExtentPropertyName:
                case NeedleOuterExtentPropertyName:
                case NeedleInnerPointExtentPropertyName:
                case NeedleOuterPointExtentPropertyName:
                case NeedleInnerBaseWidthPropertyName:
                case NeedleOuterBaseWidthPropertyName:
                case NeedleInnerPointWidthPropertyName:
                case NeedleOuterPointWidthPropertyName:
                case NeedleStrokeThicknessPropertyName:
                case NeedleOutlinePropertyName:
                case BackingBrushPropertyName:
                case BackingOutlinePropertyName:
                case BackingStrokeThicknessPropertyName:
                case BackingInnerExtentPropertyName:
                case BackingOuterExtentPropertyName:
                case ScaleBrushPropertyName:
                case ScaleOutlinePropertyName:
                case ScaleStrokeThicknessPropertyName:
                case ScaleInnerExtentPropertyName:
                case ScaleOuterExtentPropertyName:
                case TickBrushPropertyName:
                case MinorTickBrushPropertyName:
                case RangeBrushesPropertyName:
                case RangeOutlinesPropertyName:
                case RangeInnerExtentPropertyName:
                case RangeOuterExtentPropertyName:
                case IntervalPropertyName:
                case LabelIntervalPropertyName:
                case LabelExtentPropertyName:
                case LabelsPostInitialPropertyName:
                case LabelsPreTerminalPropertyName:
                case TicksPostInitialPropertyName:
                case TicksPreTerminalPropertyName:
                case TickStartExtentPropertyName:
                case TickEndExtentPropertyName:
                case TickStrokeThicknessPropertyName:
                case MinorTickStartExtentPropertyName:
                case MinorTickEndExtentPropertyName:
                case MinorTickCountPropertyName:
                case MinorTickStrokeThicknessPropertyName:

                    this.IsDirty = true;
                    View.ScheduleArrange();
                    break;
                // Replacing the Ranges collection moves all subscriptions from the old collection
                // and its items to the new ones.
                case RangesPropertyName:
                    var oldranges = (LinearGraphRangeCollection)oldValue;
                    var newranges = (LinearGraphRangeCollection)newValue;
                    // Unsubscribing the old collection and items stops stale ranges from
                    // scheduling arranges for this gauge.
                    if (oldranges != null)
                    {
                        oldranges.CollectionChanged -= this.Ranges_CollectionChanged;
                        foreach (XamLinearGraphRange oldRange in oldranges)
                            oldRange.PropertyChanged -= this.Range_PropertyChanged;
                    }
                    // Subscribing each existing item makes edits to ranges already in the new
                    // collection mark the gauge dirty too.
                    if (newranges != null)
                    {
                        newranges.CollectionChanged += this.Ranges_CollectionChanged;
                        foreach (XamLinearGraphRange newRange in newranges)
                            newRange.PropertyChanged += this.Range_PropertyChanged;
                    }

                    this.IsDirty = true;
                    View.ScheduleArrange();
                    break;

                // These change where values land, so the actual range and scaler are rebuilt
                // before the arrange.
                case OrientationPropertyName:
                case IsScaleInvertedPropertyName:
                case MinimumValuePropertyName:
                case MaximumValuePropertyName:
                case ScaleEndExtentPropertyName:
                case ScaleStartExtentPropertyName:

                    // Sorting the two ends lets MinimumValue exceed MaximumValue: 100 and 0 give
                    // an actual range of 0 to 100. Scale direction comes only from
                    // IsScaleInverted.
                    this.ActualMinimumValue = Math.Min(this.MinimumValue, this.MaximumValue);
                    this.ActualMaximumValue = Math.Max(this.MinimumValue, this.MaximumValue);

                    // Built from the current Viewport; ArrangeGauge rebuilds it again on its next
                    // valid pass.
                    var start = this.ScaleStart();
                    this.Scaler = new LinearGraphScaler(this.ActualMinimumValue, this.ActualMaximumValue, start, start + this.ScaleLength(), this.IsScaleInverted);
                    this.IsDirty = true;
                    View.ScheduleArrange();
                    break;

                // Font changes can alter label sizes, so after updating the style the layout is
                // redone.
                case FontBrushPropertyName:
                case FontPropertyName:
                    View.UpdateStyle();
                    this.IsDirty = true;
                    View.ScheduleArrange();
                    break;
            }
        }
        #endregion //Methods


        /// <summary>
        /// Keeps per-range subscriptions in step with the collection: removed ranges are unhooked
        /// and added ones hooked, so edits to any range's properties mark the gauge dirty. Every
        /// collection change triggers a re-arrange.
        /// </summary>
        [WeakAttribute]
        private void Ranges_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (XamLinearGraphRange oldRange in e.OldItems)
                {
                    oldRange.PropertyChanged -= this.Range_PropertyChanged;
                }
            }

            if (e.NewItems != null)
            {
                foreach (XamLinearGraphRange newRange in e.NewItems)
                {
                    newRange.PropertyChanged += this.Range_PropertyChanged;
                }
            }

            this.IsDirty = true;
            View.ScheduleArrange();
        }

        /// <summary>
        /// Any property change on a range, whatever its name, re-prepares the whole gauge.
        /// </summary>
        [WeakAttribute]
        private void Range_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.IsDirty = true;
            View.ScheduleArrange();
        }

        /// <summary>
        /// Marks the gauge dirty and schedules an arrange for any needle property change.
        /// </summary>
        [WeakAttribute]
        private void Needle_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.IsDirty = true;
            View.ScheduleArrange();
        }

        #region Internal
        /// <summary>
        /// Set by every change that affects geometry. ArrangeGauge prepares new frames only while
        /// it is true and clears it at the end of a valid pass.
        /// </summary>
        protected bool IsDirty { get; set; }
        #endregion //Internal

        #region Render Refresh

        /// <summary>
        /// Forces a full re-prepare and redraw on the next arrange even when no property changed.
        /// </summary>
        [DontObfuscate]
        internal void Refresh()
        {
            this.IsDirty = true;
            View.ScheduleArrange();
        }

        /// <summary>
        /// Converts the Font string into the FontInfo used for text.
        /// </summary>
        internal FontInfo GetFontInfo()
        {
            return FontUtil.ToFontInfo(Font);
        }

        #endregion //Render Refresh


        #region Internals

        #region PixelScalingRatio
        /// <summary>
        /// Requested scaling, stored in a plain field with manual notification.
        /// </summary>
        internal const string PixelScalingRatioPropertyName = "PixelScalingRatio";
        private double _pixelScalingRatio;

        [WidgetDefaultNumberAttribute(Double.NaN)]
        [WFSuppressWidgetMember]
        [XamWPSuppressWidgetMember]
        public double PixelScalingRatio
        {
            get { return _pixelScalingRatio; }
            // Every assignment, even of an equal value, recomputes ActualPixelScalingRatio.
            set
            {
                var oldValue = _pixelScalingRatio;
                _pixelScalingRatio = value;
                this.OnPropertyChanged(PixelScalingRatioPropertyName, oldValue, _pixelScalingRatio);
            }
        }

        #endregion //PixelScalingRatio
        #region ActualPixelScalingRatio
        /// <summary>
        /// Effective scaling after clamping; starts at 1 from the constructor.
        /// </summary>
        internal const string ActualPixelScalingRatioPropertyName = "ActualPixelScalingRatio";
        private double _actualPixelScalingRatio;

        [WidgetDefaultNumberAttribute(1d)]
        [WFSuppressWidgetMember]
        public double ActualPixelScalingRatio
        {
            get { return _actualPixelScalingRatio; }
            // Internal so only the clamp logic in OnPropertyChanged sets it; each assignment
            // notifies the view.
            internal set
            {
                var oldValue = _actualPixelScalingRatio;
                _actualPixelScalingRatio = value;
                this.OnPropertyChanged(ActualPixelScalingRatioPropertyName, oldValue, _actualPixelScalingRatio);
            }
        }

        #endregion //ActualPixelScalingRatio

        #endregion //Internals


        #region PropertyDescriptors
        #region Orientation

        /// <summary>
        /// Each registration below stores a default value and routes changes through a callback to
        /// OnPropertyChanged with the property's name constant. Orientation defaults to horizontal.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(LinearScaleOrientation), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(LinearScaleOrientation.Horizontal, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.OrientationPropertyName, e.OldValue, e.NewValue);

              }));

        #endregion //Orientation

        #region Ranges

        /// <summary>
        /// Null by default; the constructor replaces it with an empty collection, which fires this
        /// callback and subscribes to it.
        /// </summary>
        public static readonly DependencyProperty RangesProperty = DependencyProperty.Register("Ranges", typeof(LinearGraphRangeCollection), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(((LinearGraphRangeCollection)(null)), (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.RangesPropertyName, e.OldValue, e.NewValue);

              }));
        #endregion //Ranges

        #region RangeBrushes

        public static readonly DependencyProperty RangeBrushesProperty = DependencyProperty.Register("RangeBrushes", typeof(BrushCollection), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(((BrushCollection)(null)), (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.RangeBrushesPropertyName, e.OldValue, e.NewValue);

              }));
        #endregion //RangeBrushes

        #region RangeOutlines

        public static readonly DependencyProperty RangeOutlinesProperty = DependencyProperty.Register("RangeOutlines", typeof(BrushCollection), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(((BrushCollection)(null)), (o, e) =>
               {
                   (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.RangeOutlinesPropertyName, e.OldValue, e.NewValue);

               }));

        #endregion //RangeOutlines

        #region MinimumValue
        /// <summary>
        /// Defaults of 0 and 100 match the initial ActualMinimumValue and ActualMaximumValue
        /// fields.
        /// </summary>
        public static readonly DependencyProperty MinimumValueProperty = DependencyProperty.Register("MinimumValue", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(0.0, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.MinimumValuePropertyName, e.OldValue, e.NewValue);

              }));

        #endregion //MinimumValue

        #region MaximumValue
        public static readonly DependencyProperty MaximumValueProperty = DependencyProperty.Register("MaximumValue", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(100.0, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.MaximumValuePropertyName, e.OldValue, e.NewValue);

              }));

        #endregion //MaximumValue

        #region Value
        /// <summary>
        /// The NaN default keeps the needle hidden until a value is set.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(double.NaN, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.ValuePropertyName, e.OldValue, e.NewValue);

              }));

        #endregion //Value

        #region NeedleShape

        /// <summary>
        /// Needle is the default shape passed to the preparer.
        /// </summary>
        public static readonly DependencyProperty NeedleShapeProperty = DependencyProperty.Register("NeedleShape", typeof(LinearGraphNeedleShape), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(LinearGraphNeedleShape.Needle, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.NeedleShapePropertyName, e.OldValue, e.NewValue);

              }));

        #endregion //NeedleShape

        #region NeedleName
        public static readonly DependencyProperty NeedleNameProperty = DependencyProperty.Register("NeedleName", typeof(string), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(((string)(null)), (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.NeedleNamePropertyName, e.OldValue, e.NewValue);

              }));
        #endregion //NeedleName

        #region RangeInnerExtent
        public static readonly DependencyProperty RangeInnerExtentProperty = DependencyProperty.Register("RangeInnerExtent", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(0.05, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.RangeInnerExtentPropertyName, e.OldValue, e.NewValue);

              }));

        #endregion //RangeInnerExtent

        #region ScaleInnerExtent
        public static readonly DependencyProperty ScaleInnerExtentProperty = DependencyProperty.Register("ScaleInnerExtent", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(0.05, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.ScaleInnerExtentPropertyName, e.OldValue, e.NewValue);

              }));

        #endregion //ScaleInnerExtent

        #region RangeOuterExtent
        public static readonly DependencyProperty RangeOuterExtentProperty = DependencyProperty.Register("RangeOuterExtent", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(0.65, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.RangeOuterExtentPropertyName, e.OldValue, e.NewValue);

              }));

        #endregion //RangeOuterExtent

        #region ScaleOuterExtent
        public static readonly DependencyProperty ScaleOuterExtentProperty = DependencyProperty.Register("ScaleOuterExtent", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(0.65, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.ScaleOuterExtentPropertyName, e.OldValue, e.NewValue);

              }));

        #endregion //ScaleOuterExtent

        #region NeedleInnerExtent
        /// <summary>
        /// NaN defaults are passed unchanged to the needle preparer.
        /// </summary>
        public static readonly DependencyProperty NeedleInnerExtentProperty = DependencyProperty.Register("NeedleInnerExtent", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(double.NaN, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.NeedleInnerExtentPropertyName, e.OldValue, e.NewValue);

              }));

        #endregion //NeedleInnerExtent

        #region NeedleOuterExtent
        public static readonly DependencyProperty NeedleOuterExtentProperty = DependencyProperty.Register("NeedleOuterExtent", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(double.NaN, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.NeedleOuterExtentPropertyName, e.OldValue, e.NewValue);

              }));

        #endregion //NeedleOuterExtent

        #region NeedleInnerBaseWidth
        public static readonly DependencyProperty NeedleInnerBaseWidthProperty = DependencyProperty.Register("NeedleInnerBaseWidth", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(double.NaN, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.NeedleInnerBaseWidthPropertyName, e.OldValue, e.NewValue);

              }));

        #endregion //NeedleInnerBaseWidth

        #region NeedleOuterBaseWidth
        public static readonly DependencyProperty NeedleOuterBaseWidthProperty = DependencyProperty.Register("NeedleOuterBaseWidth", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(double.NaN, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.NeedleOuterBaseWidthPropertyName, e.OldValue, e.NewValue);

              }));

        #endregion //NeedleOuterBaseWidth

        #region NeedleInnerPointWidth
        public static readonly DependencyProperty NeedleInnerPointWidthProperty = DependencyProperty.Register("NeedleInnerPointWidth", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(double.NaN, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.NeedleInnerPointWidthPropertyName, e.OldValue, e.NewValue);

              }));

        #endregion //NeedleInnerPointWidth

        #region NeedleOuterPointWidth
        public static readonly DependencyProperty NeedleOuterPointWidthProperty = DependencyProperty.Register("NeedleOuterPointWidth", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(double.NaN, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.NeedleOuterPointWidthPropertyName, e.OldValue, e.NewValue);

              }));

        #endregion //NeedleOuterPointWidth

        #region NeedleInnerPointExtent
        public static readonly DependencyProperty NeedleInnerPointExtentProperty = DependencyProperty.Register("NeedleInnerPointExtent", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(double.NaN, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.NeedleInnerPointExtentPropertyName, e.OldValue, e.NewValue);

              }));

        #endregion //NeedleInnerPointExtent

        #region NeedleOuterPointExtent
        public static readonly DependencyProperty NeedleOuterPointExtentProperty = DependencyProperty.Register("NeedleOuterPointExtent", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(double.NaN, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.NeedleOuterPointExtentPropertyName, e.OldValue, e.NewValue);

              }));

        #endregion //NeedleOuterPointExtent

        #region Interval
        /// <summary>
        /// NaN default selects a tenth of the span in PrepareScale and PrepareLabels.
        /// </summary>
        public static readonly DependencyProperty IntervalProperty = DependencyProperty.Register("Interval", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(double.NaN, (o, e) =>
            {
                (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.IntervalPropertyName, e.OldValue, e.NewValue);

            }));

        #endregion //Interval

        #region TicksPostInitial
        public static readonly DependencyProperty TicksPostInitialProperty = DependencyProperty.Register("TicksPostInitial", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(0.0, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.TicksPostInitialPropertyName, e.OldValue, e.NewValue);

              }));
        #endregion

        #region TicksPreTerminal
        public static readonly DependencyProperty TicksPreTerminalProperty = DependencyProperty.Register("TicksPreTerminal", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(0.0, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.TicksPreTerminalPropertyName, e.OldValue, e.NewValue);

              }));
        #endregion

        #region LabelInterval
        public static readonly DependencyProperty LabelIntervalProperty = DependencyProperty.Register("LabelInterval", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(double.NaN, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.LabelIntervalPropertyName, e.OldValue, e.NewValue);

              }));
        /// <summary>
        /// Default 0 anchors labels on the edge next to the reserved label band.
        /// </summary>
        public static readonly DependencyProperty LabelExtentProperty = DependencyProperty.Register("LabelExtent", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(0.0, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.LabelExtentPropertyName, e.OldValue, e.NewValue);

              }));

        public static readonly DependencyProperty LabelsPostInitialProperty = DependencyProperty.Register("LabelsPostInitial", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(0.0, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.LabelsPostInitialPropertyName, e.OldValue, e.NewValue);

              }));

        public static readonly DependencyProperty LabelsPreTerminalProperty = DependencyProperty.Register("LabelsPreTerminal", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(0.0, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.LabelsPreTerminalPropertyName, e.OldValue, e.NewValue);

              }));
        #endregion //LabelInterval

        #region MinorTickCount
        /// <summary>
        /// Registered as the double 4.0 because the wrapper unboxes with a cast to double; an int
        /// default would fail that cast.
        /// </summary>
        public static readonly DependencyProperty MinorTickCountProperty = DependencyProperty.Register("MinorTickCount", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(4.0, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.MinorTickCountPropertyName, e.OldValue, e.NewValue);

              }));
        #endregion //MinorTickCount

        #region TickStartExtent
        public static readonly DependencyProperty TickStartExtentProperty = DependencyProperty.Register("TickStartExtent", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(0.05, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.TickStartExtentPropertyName, e.OldValue, e.NewValue);

              }));
        #endregion

        #region TickEndExtent
        public static readonly DependencyProperty TickEndExtentProperty = DependencyProperty.Register("TickEndExtent", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(0.65, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.TickEndExtentPropertyName, e.OldValue, e.NewValue);

              }));
        #endregion

        #region TickStrokeThickness
        public static readonly DependencyProperty TickStrokeThicknessProperty = DependencyProperty.Register("TickStrokeThickness", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(2.0, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.TickStrokeThicknessPropertyName, e.OldValue, e.NewValue);

              }));
        #endregion

        #region TickBrush
        public static readonly DependencyProperty TickBrushProperty = DependencyProperty.Register("TickBrush", typeof(Brush), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(((Brush)(null)), (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.TickBrushPropertyName, e.OldValue, e.NewValue);

              }));
        #endregion 

        #region FontBrush

        public static readonly DependencyProperty FontBrushProperty = DependencyProperty.Register("FontBrush", typeof(Brush), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(((Brush)(null)), (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.FontBrushPropertyName, e.OldValue, e.NewValue);

              }));

        #endregion //FontBrush

        #region NeedleBreadth
        public static readonly DependencyProperty NeedleBreadthProperty = DependencyProperty.Register("NeedleBreadth", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(6.0, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.NeedleBreadthPropertyName, e.OldValue, e.NewValue);
              }));
        #endregion //NeedleBreadth

        #region NeedleBrush
        public static readonly DependencyProperty NeedleBrushProperty = DependencyProperty.Register("NeedleBrush", typeof(Brush), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(((Brush)(null)), (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.NeedleBrushPropertyName, e.OldValue, e.NewValue);

              }));
        #endregion 

        #region NeedleOutline
        public static readonly DependencyProperty NeedleOutlineProperty = DependencyProperty.Register("NeedleOutline", typeof(Brush), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(((Brush)(null)), (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.NeedleOutlinePropertyName, e.OldValue, e.NewValue);

              }));
        #endregion 

        #region NeedleStrokeThickness
        public static readonly DependencyProperty NeedleStrokeThicknessProperty = DependencyProperty.Register("NeedleStrokeThickness", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(1.0, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.NeedleStrokeThicknessPropertyName, e.OldValue, e.NewValue);

              }));
        #endregion //NeedleStrokeThickness

        #region MinorTickStartExtent
        public static readonly DependencyProperty MinorTickStartExtentProperty = DependencyProperty.Register("MinorTickStartExtent", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(0.05, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.MinorTickStartExtentPropertyName, e.OldValue, e.NewValue);

              }));
        #endregion //MinorTickStartExtent

        #region MinorTickEndExtent
        public static readonly DependencyProperty MinorTickEndExtentProperty = DependencyProperty.Register("MinorTickEndExtent", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(0.35, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.MinorTickEndExtentPropertyName, e.OldValue, e.NewValue);

              }));
        #endregion //MinorTickEndExtent

        #region MinorTickStrokeThickness
        public static readonly DependencyProperty MinorTickStrokeThicknessProperty = DependencyProperty.Register("MinorTickStrokeThickness", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(1.0, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.MinorTickStrokeThicknessPropertyName, e.OldValue, e.NewValue);

              }));
        #endregion

        #region MinorTickBrush
        public static readonly DependencyProperty MinorTickBrushProperty = DependencyProperty.Register("MinorTickBrush", typeof(Brush), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(((Brush)(null)), (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.MinorTickBrushPropertyName, e.OldValue, e.NewValue);

              }));
        #endregion //MinorTickBrush

        #region IsScaleInverted
        /// <summary>
        /// False by default, so values grow to the right or upward.
        /// </summary>
        public static readonly DependencyProperty IsScaleInvertedProperty = DependencyProperty.Register("IsScaleInverted", typeof(bool), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(false, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.IsScaleInvertedPropertyName, e.OldValue, e.NewValue);

              }));

        #endregion //IsScaleInverted

        #region BackingBrush
        public static readonly DependencyProperty BackingBrushProperty = DependencyProperty.Register("BackingBrush", typeof(Brush), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(((Brush)(null)), (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.BackingBrushPropertyName, e.OldValue, e.NewValue);

              }));
	#endregion 

        #region BackingOutline
        public static readonly DependencyProperty BackingOutlineProperty = DependencyProperty.Register("BackingOutline", typeof(Brush), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(((Brush)(null)), (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.BackingOutlinePropertyName, e.OldValue, e.NewValue);

              }));
        #endregion //BackingOutline

        #region BackingStrokeThickness
        public static readonly DependencyProperty BackingStrokeThicknessProperty = DependencyProperty.Register("BackingStrokeThickness", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(2.0, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.BackingStrokeThicknessPropertyName, e.OldValue, e.NewValue);

              }));
        #endregion //BackingStrokeThickness

        #region BackingInnerExtent
        /// <summary>
        /// Backing extents default to 0 and 1.
        /// </summary>
        public static readonly DependencyProperty BackingInnerExtentProperty = DependencyProperty.Register("BackingInnerExtent", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(0.0, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.BackingInnerExtentPropertyName, e.OldValue, e.NewValue);
              }));
        #endregion //BackingInnerExtent

        #region BackingOuterExtent
        public static readonly DependencyProperty BackingOuterExtentProperty = DependencyProperty.Register("BackingOuterExtent", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(1.0, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.BackingOuterExtentPropertyName, e.OldValue, e.NewValue);

              }));
        #endregion //BackingOuterExtent

        #region ScaleStartExtent
        /// <summary>
        /// Scale extents default to 0.05 and 0.95, leaving 5 percent of the length free at each
        /// end.
        /// </summary>
        public static readonly DependencyProperty ScaleStartExtentProperty = DependencyProperty.Register("ScaleStartExtent", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(0.05, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.ScaleStartExtentPropertyName, e.OldValue, e.NewValue);

              }));
        #endregion 

        #region ScaleEndExtent
        public static readonly DependencyProperty ScaleEndExtentProperty = DependencyProperty.Register("ScaleEndExtent", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(0.95, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.ScaleEndExtentPropertyName, e.OldValue, e.NewValue);

              }));
        #endregion

        #region ScaleBrush
        public static readonly DependencyProperty ScaleBrushProperty = DependencyProperty.Register("ScaleBrush", typeof(Brush), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(((Brush)(null)), (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.ScaleBrushPropertyName, e.OldValue, e.NewValue);

              }));
        #endregion

        #region ScaleOutline
        public static readonly DependencyProperty ScaleOutlineProperty = DependencyProperty.Register("ScaleOutline", typeof(Brush), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(((Brush)(null)), (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.ScaleOutlinePropertyName, e.OldValue, e.NewValue);

              }));
        #endregion

        #region ScaleStrokeThickness
        public static readonly DependencyProperty ScaleStrokeThicknessProperty = DependencyProperty.Register("ScaleStrokeThickness", typeof(double), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(1.0, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.ScaleStrokeThicknessPropertyName, e.OldValue, e.NewValue);

              }));
        #endregion //ScaleStrokeThickness

        #region MergeViewPorts
        /// <summary>
        /// Private registration; only code in this class can change MergeViewPorts.
        /// </summary>
        private static readonly DependencyProperty MergeViewPortsProperty = DependencyProperty.Register("MergeViewPorts", typeof(bool), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(false, (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.MergeViewPortsPropertyName, e.OldValue, e.NewValue);

              }));

        #endregion //MergeViewPorts

        #region IsNeedleDraggingEnabled

        /// <summary>
        /// Changes reach OnPropertyChanged but match no case there; the flag is read when a press
        /// begins.
        /// </summary>
        public static readonly DependencyProperty IsNeedleDraggingEnabledProperty = DependencyProperty.Register("IsNeedleDraggingEnabled", typeof(bool), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(false, (o, e) =>

              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.IsNeedleDraggingEnabledPropertyName, e.OldValue, e.NewValue);

              }));

        #endregion //IsNeedleDraggingEnabled

        #region LabelFormat
        public static readonly DependencyProperty LabelFormatProperty = DependencyProperty.Register("LabelFormat", typeof(string), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(((string)(null)), (o, e) =>
            {
                (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.LabelFormatPropertyName, e.OldValue, e.NewValue);

            }));
        #endregion //LabelFormat

        #region LabelFormatSpecifiers
        /// <summary>
        /// Null by default, which BindingFormatter receives as its specifiers when only LabelFormat
        /// is set.
        /// </summary>
        public static readonly DependencyProperty LabelFormatSpecifiersProperty = DependencyProperty.Register("LabelFormatSpecifiers", typeof(object[]), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(((object[])(null)), (sender, e) =>
        {
            (((object)sender) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.LabelFormatSpecifiersPropertyName, e.OldValue, e.NewValue);

        }));
        #endregion //LabelFormatSpecifiers

        #region TransitionDuration
        /// <summary>
        /// Registered as the int 0 to match the int cast in the wrapper; 0 means no animation.
        /// </summary>
        public static readonly DependencyProperty TransitionDurationProperty = DependencyProperty.Register("TransitionDuration", typeof(int), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(0, (o, e) =>
        {
            (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.TransitionDurationPropertyName, e.OldValue, e.NewValue);
        }));
        #endregion //TransitionDuration

        #region ShowToolTipTimeout
        /// <summary>
        /// 500 by default; stored only.
        /// </summary>
        public static readonly DependencyProperty ShowToolTipTimeoutProperty = DependencyProperty.Register("ShowToolTipTimeout", typeof(int), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(500, (o, e) =>
        {
            (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.ShowToolTipTimeoutPropertyName, e.OldValue, e.NewValue);

        }));
        #endregion

        #region ToolTip
        public static readonly DependencyProperty ToolTipProperty = DependencyProperty.Register("ToolTip", typeof(object), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(((object)(null)), (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.ToolTipPropertyName, e.OldValue, e.NewValue);
              }));

        #endregion //ToolTip

        #region Font
        /// <summary>
        /// Null by default; FontUtil receives whatever string is set.
        /// </summary>
        public static readonly DependencyProperty FontProperty = DependencyProperty.Register("Font", typeof(string), typeof(XamLinearGauge), new Portable.Components.PropertyMetadata(((string)(null)), (o, e) =>
              {
                  (((object)o) as XamLinearGauge).OnPropertyChanged(XamLinearGauge.FontPropertyName, e.OldValue, e.NewValue);

              }));

        #endregion //Font

        #endregion //PropertyDescriptors
    }
}
