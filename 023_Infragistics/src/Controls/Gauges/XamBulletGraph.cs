/*
 * Implements a bullet graph gauge. Dependency properties describe a numeric scale, colored ranges,
 * a value bar, a target marker, ticks and labels, and every change goes through OnPropertyChanged.
 * That method either forwards brushes to the view or marks the gauge dirty and asks
 * XamBulletGraphView to schedule an arrange. ArrangeGauge then builds a LinearGraphScaler for the
 * current viewport, fills NextFrame through the Prepare methods and draws it through the Render
 * methods, which recycle paths and text blocks from stack pools. Three BulletGraphFrame buffers
 * are rotated so that, when TransitionDuration is positive, CurrentFrame is interpolated between
 * PreviousFrame and NextFrame as the DoubleAnimator reports progress. Tooltip hit-testing and
 * ExportVisualData read the shapes left by the last render.
 */
using System;
using System.Collections.Generic;
using Infragistics.Portable.Components;
using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// The control keeps layout numbers and frame state, and XamBulletGraphView owns the platform
	/// shapes. Most setters end in View.ScheduleArrange, so the view has to exist before any
	/// dependency property is assigned; the constructor creates it before it sets Ranges.
	/// </summary>
	[Widget("BulletGraph")]
	[MainWidget("BulletGraph")]
	[WidgetModule("BulletGraph")]
	[XamWrapperWidget("XamBulletGraph")]
	[UwpWidget("XamBulletGraph")]
	[XamiOSWidget("BulletGraphView")]
	[XamAndroidWidget("BulletGraphView")]
	[XamiOSTreatAsDouble]
	[WidgetElement]
	[XamWrapper]
	[WidgetDependencyProperty]
	[WFWidget("UltraBulletGraph", IsLicensed = true)]
	[WfWidgetDescription(true)]
	internal class XamBulletGraph : Infragistics.Portable.Components.UI.Control, Portable.Runtime.IWidgetInternalObject
	{
		#region ExternalObject
		/// <summary>
		/// Platform wrapper for this gauge. While it is unset, the explicit interface property
		/// below hands out a new UltraBulletGraph built around this instance.
		/// </summary>
		internal Win.DataVisualization.UltraBulletGraph ExternalObject;

		/// <summary>
		/// Virtual, so a derived class can return a different wrapper for the interface property to
		/// hand out.
		/// </summary>
		internal virtual Win.DataVisualization.UltraBulletGraph CreateExternalObject()
		{
			return new Win.DataVisualization.UltraBulletGraph(this);
		}

		object Portable.Runtime.IWidgetInternalObject.ExternalObject
		{
			// Returns the stored wrapper when one was assigned. Otherwise it creates one on each
			// call and does not store it in the field.
			get { return this.ExternalObject ?? this.CreateExternalObject(); }
		}
		#endregion // ExternalObject

		/// <summary>
		/// Starts at 100, and ActualMinimumValue starts at 0, so both match the MinimumValue and
		/// MaximumValue defaults before any change recomputes them in OnPropertyChanged.
		/// </summary>
		private double _actualMaximumValue = 100;

		/// <summary>
		/// Also used as a case label in OnPropertyChanged, where a progress of 1 or more ends the
		/// transition and redraws the final frame.
		/// </summary>
		internal const string TransitionProgressPropertyName = "TransitionProgress";
		/// <summary>
		/// Written through the TransitionProgress setter by the animator handler, or reset straight
		/// to 0 by StartAnimation so that no progress notification fires.
		/// </summary>
		private double _transitionProgress;

		/// <summary>
		/// Its PropertyChanged is wired to Range_PropertyChanged, so an edit to it marks the gauge
		/// dirty and schedules an arrange like a range edit does.
		/// </summary>
		private XamLinearGraphRange _scaleBackgroundRange;

        /// <summary>
        /// NaN stands for no explicit ratio; the PixelScalingRatio case maps it to an actual ratio
        /// of 1.
        /// </summary>
        private double _pixelScalingRatio = double.NaN;
        /// <summary>
        /// Effective ratio reported to the view. It stays 1 until PixelScalingRatio changes and the
        /// clamped result is copied here.
        /// </summary>
        private double _actualPixelScalingRatio = 1d;

		/// <summary>
		/// Contructs a new <see cref="XamBulletGraph"/> instance.
		/// </summary>
		public XamBulletGraph()
		{
            _pixelScalingRatio = double.NaN;
            _actualPixelScalingRatio = 1d;

            // Created before View, but its handler only runs on later edits, by which time View is
            // set.
            _scaleBackgroundRange = new XamLinearGraphRange();
            _scaleBackgroundRange.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.Range_PropertyChanged);
			// Assigning Ranges below reaches OnPropertyChanged through the property's change
			// callback, and that calls View.ScheduleArrange, so the view is created first.
			this.View = new XamBulletGraphView(this);
            
			// The view is initialized before the pools below take its create, activate, deactivate
			// and destroy callbacks.
			this.View.OnInit();

			// Empty viewports make IsValid fail, so ArrangeGauge draws nothing until the view
			// assigns a real size through the Viewport setter.
			_viewport = Portable.Rect.Empty;
            _scaleViewport = Portable.Rect.Empty;
            _backingViewport = Portable.Rect.Empty;

			// Three frame buffers. The Prepare methods fill NextFrame, PreviousFrame keeps the
			// state a transition starts from, and CurrentFrame receives interpolations.
			// ArrangeGauge and the TransitionProgress case swap these buffers instead of
			// allocating new ones.
			this.PreviousFrame = new BulletGraphFrame();
			this.NextFrame = new BulletGraphFrame();
			this.CurrentFrame = new BulletGraphFrame();
			// Setting Ranges goes through the Ranges case of OnPropertyChanged. With an old value
			// of null, that case only subscribes to the new collection and its items, then
			// schedules an arrange.
			this.Ranges = new LinearGraphRangeCollection();

			// Forces the first successful ArrangeGauge to prepare and render every part of the
			// gauge.
			this.IsDirty = true;

			// Animates progress from 0 to 1. TransitionDuration is still its default 0 here; later
			// changes reach the animator through IntervalMilliseconds in the TransitionDuration
			// case.
			this.Animator = new Portable.DoubleAnimator(0, 1, this.TransitionDuration);
			// Each property change on the animator copies its TransitionProgress into this
			// control, and that is what drives frame interpolation while a transition runs.
			this.Animator.PropertyChanged += Animator_PropertyChanged;

			this.DefaultStyleKey = typeof(XamBulletGraph);

            #region Stack Pools
            // Each pool hands element lifetime to the view's callbacks. The render methods push
            // every displayed element back and pop elements again on each draw, so shapes are
            // reused instead of recreated.
            RangeShapes = new Portable.StackPool<Portable.Graphics.Shapes.Path>
            {
                Activate = this.View.RangePathActivate,
                Deactivate = this.View.RangePathDeactivate,
                Destroy = this.View.RangePathDestroy,
                Create = this.View.RangePathCreate
            };

            // Ticks and MinorTicks share the same plain path callbacks, while range paths use the
            // view's range-specific ones.
            Ticks = new Portable.StackPool<Portable.Graphics.Shapes.Path>
            {
                Activate = this.View.PathActivate,
                Deactivate = this.View.PathDeactivate,
                Destroy = this.View.PathDestroy,
                Create = this.View.PathCreate
            };

            MinorTicks = new Portable.StackPool<Portable.Graphics.Shapes.Path>
            {
                Activate = this.View.PathActivate,
                Deactivate = this.View.PathDeactivate,
                Destroy = this.View.PathDestroy,
                Create = this.View.PathCreate
            };

            // Text blocks for scale labels come from this pool in RenderLabels; titles have their
            // own callbacks.
            Labels = new Portable.StackPool<Portable.Components.UI.Controls.TextBlock>
            {
                Activate = this.View.LabelActivate,
                Deactivate = this.View.LabelDeactivate,
                Destroy = this.View.LabelDestroy,
                Create = this.View.LabelCreate
            };

            Titles = new Portable.StackPool<Portable.Components.UI.Controls.TextBlock>
            {
                Activate = this.View.TitleActivate,
                Deactivate = this.View.TitleDeactivate,
                Destroy = this.View.TitleDestroy,
                Create = this.View.TitleCreate
            };
            #endregion Stack Pools
		}

		#region Animator

		/// <summary>
		/// Gets an instance of an object representing the animation driver for this gauge.
		/// </summary>
		protected internal Portable.DoubleAnimator Animator { get; set; }

		/// <summary>
		/// Attach and detach notifications are passed straight to the view, which owns the platform
		/// elements.
		/// </summary>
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
		/// Runs for any animator property change, not only progress, and copies the progress every
		/// time. The setter raises a change even when the value is the same.
		/// </summary>
		private void Animator_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			this.TransitionProgress = this.Animator.TransitionProgress;
		}

		/// <summary>
		/// True while the animator reports an active animation. ArrangeGauge uses it to choose
		/// which frames to swap and whether to redraw an unchanged layout.
		/// </summary>
		[WFWidgetDesignTimeHidden]
		/// <summary>
		/// Gets whether the scale is animating.
		/// </summary>
		public bool Animating
		{
			get
			{
				return this.Animator.AnimationActive();
			}
		}

		/// <summary>
		/// Read-only to callers. The private setter routes through OnPropertyChanged on every set,
		/// and that handler interpolates and renders CurrentFrame.
		/// </summary>
		[WFWidgetDesignTimeHidden]
		/// <summary>
		/// Gets the current progress of the scale animation.
		/// </summary>
		public double TransitionProgress
		{
			get
			{
				return _transitionProgress;
			}

			private set
			{
				double oldValue = _transitionProgress;
				_transitionProgress = value;

				this.OnPropertyChanged(TransitionProgressPropertyName, oldValue, _transitionProgress);
			}
		}

		/// <summary>
		/// Resets progress to 0 through the field, so no notification fires, then stops and
		/// restarts the animator. ArrangeGauge interpolates and draws the first frame itself right
		/// after this call.
		/// </summary>
		private void StartAnimation()
		{
			_transitionProgress = 0;
			this.Animator.Stop();
			this.Animator.Start();
		}

		/// <summary>
		/// A TransitionDuration of 0 (the default) or less makes every dirty arrange render
		/// NextFrame directly, without interpolation.
		/// </summary>
		private bool ShouldAnimate
		{
			get
			{
				return this.TransitionDuration > 0;
			}
		}

		#endregion // Animator

		#region Events

		/// <summary>
		/// Occurs when label is requested from data binding expression.
		/// </summary>
		public event FormatLinearGraphLabelHandler FormatLabel;

		/// <summary>
		/// Occurs when the label is about to be positioned on the scale. The <see cref="AlignLinearGraphLabelEventArgs.OffsetX"/> and <see cref="AlignLinearGraphLabelEventArgs.OffsetY"/> can be used to specify how the item should be offset from its position calculated by the gauge.
		/// </summary>
		public event AlignLinearGraphLabelHandler AlignLabel;

		#endregion // Events

		/// <summary>
		/// Starting point of an interpolation. ArrangeGauge and the TransitionProgress case swap it
		/// with NextFrame or CurrentFrame to reuse the buffers.
		/// </summary>
		protected BulletGraphFrame PreviousFrame { get; set; }

		/// <summary>
		/// Target of every Prepare method. It is rendered directly when no transition runs.
		/// </summary>
		protected BulletGraphFrame NextFrame { get; set; }

		/// <summary>
		/// Holds the blend of PreviousFrame and NextFrame at the current progress while a
		/// transition runs.
		/// </summary>
		protected BulletGraphFrame CurrentFrame { get; set; }

		/// <summary>
		/// Maps scale values to pixel positions along the scale and back. It is rebuilt at the
		/// start of each ArrangeGauge and whenever orientation, bounds, inversion or scale extents
		/// change. It is null until one of those happens.
		/// </summary>
		protected LinearGraphScaler Scaler { get; set; }

		/// <summary>
		/// Returns the default Range Brushes as an enumerable collection
		/// </summary>
		/// <returns>The default range brushes</returns>
		internal BrushCollection GetDefaultRangeBrushes()
		{
			return XamBulletGraphView.GetDefaultRangeBrushes();
		}

		/// <summary>
		/// Returns the default Range Outlines as an enumerable collection
		/// </summary>
		/// <returns>The default range outlines</returns>
		internal BrushCollection GetDefaultRangeOutlines()
		{
			return XamBulletGraphView.GetDefaultRangeOutlines();
		}

		#region Properties

		#region Orientation
        /// <summary>
        /// Horizontal lays values along x and measures extents across the height. Vertical lays
        /// values along y, growing upward from the bottom, and measures extents across the width. A
        /// change rebuilds the Scaler immediately.
        /// </summary>
        [WidgetDefaultString("horizontal")]
		public LinearScaleOrientation Orientation
		{
			get
			{
				return (LinearScaleOrientation)this.GetValue(OrientationProperty);
			}
			set
			{
				this.SetValue(OrientationProperty, value);
			}
		}

		internal const string OrientationPropertyName = "Orientation";
		/// <summary>
		/// Every dependency property below follows this pattern: the change callback casts the
		/// owner and forwards the name, old value and new value to OnPropertyChanged, where the
		/// name decides what is redrawn.
		/// </summary>
		public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(OrientationPropertyName, typeof(LinearScaleOrientation), typeof(XamBulletGraph), new PropertyMetadata(LinearScaleOrientation.Horizontal, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(OrientationPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // Orientation

		#region ScaleBackgroundBrush

		/// <summary>
		/// Fill of the scale background path. PrepareScale stretches that path from
		/// ActualMinimumValue to ActualMaximumValue, between RangeInnerExtent and RangeOuterExtent.
		/// </summary>
		public Portable.Graphics.Media.Brush ScaleBackgroundBrush
		{
			get
			{
				return ((Portable.Graphics.Media.Brush)this.GetValue(ScaleBackgroundBrushProperty));
			}
			set
			{
				this.SetValue(ScaleBackgroundBrushProperty, value);
			}
		}

		internal const string ScaleBackgroundBrushName = "ScaleBackgroundBrush";
		public static readonly DependencyProperty ScaleBackgroundBrushProperty = DependencyProperty.Register(ScaleBackgroundBrushName, typeof(Portable.Graphics.Media.Brush), typeof(XamBulletGraph), new PropertyMetadata(null, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(ScaleBackgroundBrushName, e.OldValue, e.NewValue);
		}));
		#endregion //ScaleBackgroundBrush

		#region ScaleBackgroundOutline

		/// <summary>
		/// Stroke of the same background path. Like the fill, it reaches the path only on the next
		/// arrange, when PrepareScale copies it into the frame.
		/// </summary>
		public Portable.Graphics.Media.Brush ScaleBackgroundOutline
		{
			get
			{
				return ((Portable.Graphics.Media.Brush)this.GetValue(ScaleBackgroundOutlineProperty));
			}
			set
			{
				this.SetValue(ScaleBackgroundOutlineProperty, value);
			}
		}

		internal const string ScaleBackgroundOutlineName = "ScaleBackgroundOutline";
		public static readonly DependencyProperty ScaleBackgroundOutlineProperty = DependencyProperty.Register(ScaleBackgroundOutlineName, typeof(Portable.Graphics.Media.Brush), typeof(XamBulletGraph), new PropertyMetadata(null, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(ScaleBackgroundOutlineName, e.OldValue, e.NewValue);
		}));
		#endregion //ScaleBackgroundOutline

		#region ScaleBackgroundThickness
        /// <summary>
        /// Stroke thickness of the scale background path, default 1. It is copied into the
        /// background frame on each dirty arrange.
        /// </summary>
        [JAVASuppressWidgetMember] // The Java designer will support this as XamlValueAttribute
        [WidgetDefaultNumber(1)]
        [TreatAsDP]
        public double ScaleBackgroundThickness
		{
			get 
			{
				return (double)this.GetValue(ScaleBackgroundThicknessProperty);
			}
			set
			{
				this.SetValue(ScaleBackgroundThicknessProperty, value);
			}
		}

		internal const string ScaleBackgroundThicknessName = "ScaleBackgroundThickness";
		public static readonly DependencyProperty ScaleBackgroundThicknessProperty = DependencyProperty.Register(ScaleBackgroundThicknessName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(1d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(ScaleBackgroundThicknessName, e.OldValue, e.NewValue);
		}));
		#endregion // ScaleBackgroundThickness

		#region Ranges
		/// <summary>
		/// Replacing the collection moves the collection and item change handlers from the old
		/// instance to the new one, so only the current collection triggers arranges.
		/// </summary>
		[SuppressWidgetMember]
        [DontObfuscate]
        [JsonAPITreatAsCollection]
		public LinearGraphRangeCollection	Ranges
		{
			get
			{
				return (LinearGraphRangeCollection)this.GetValue(RangesProperty);
			}
			set
			{
				this.SetValue(RangesProperty, value);
			}
		}

		internal const string RangesPropertyName = "Ranges";
		public static readonly DependencyProperty RangesProperty = DependencyProperty.Register(RangesPropertyName, typeof(LinearGraphRangeCollection), typeof(XamBulletGraph), new PropertyMetadata(null, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(RangesPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // Ranges

		#region RangeBrushes
        /// <summary>
        /// Palette for ranges whose own Brush is null. A range's position i in Ranges selects
        /// brushes[i % Count], so colors repeat once the palette runs out.
        /// </summary>
        [WFSuppressWidgetMember]
        [XamWrapperCreateDefaultValue]
		public Infragistics.BrushCollection RangeBrushes
		{
			get
			{
				return ((Infragistics.BrushCollection)this.GetValue(RangeBrushesProperty));
			}
			set
			{
				this.SetValue(RangeBrushesProperty, value);
			}
		}

		internal const string RangeBrushesPropertyName = "RangeBrushes";
		public static readonly DependencyProperty RangeBrushesProperty = DependencyProperty.Register(RangeBrushesPropertyName, typeof(Infragistics.BrushCollection), typeof(XamBulletGraph), new PropertyMetadata(null, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(RangeBrushesPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // RangeBrushes

		#region RangeOutlines
        /// <summary>
        /// Same wrap-around palette rule, applied to range outlines when a range's Outline is null.
        /// </summary>
        [WFSuppressWidgetMember]
        [XamWrapperCreateDefaultValue]
		public Infragistics.BrushCollection RangeOutlines
		{
			get
			{
				return ((Infragistics.BrushCollection)this.GetValue(RangeOutlinesProperty));
			}
			set
			{
				this.SetValue(RangeOutlinesProperty, value);
			}
		}

		internal const string RangeOutlinesPropertyName = "RangeOutlines";
		public static readonly DependencyProperty RangeOutlinesProperty = DependencyProperty.Register(RangeOutlinesPropertyName, typeof(Infragistics.BrushCollection), typeof(XamBulletGraph), new PropertyMetadata(null, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(RangeOutlinesPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // RangeOutlines

		#region MinimumValue
        /// <summary>
        /// Minimum and maximum may be given in either order. OnPropertyChanged stores the smaller
        /// as ActualMinimumValue and the larger as ActualMaximumValue, so MinimumValue 80 with
        /// MaximumValue 20 gives a 20 to 80 scale.
        /// </summary>
        [WidgetDefaultNumber(0)]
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

		internal const string MinimumValuePropertyName = "MinimumValue";
		public static readonly DependencyProperty MinimumValueProperty = DependencyProperty.Register(MinimumValuePropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(0d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(MinimumValuePropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // MinimumValue

		#region ActualMinimumValue

		/// <summary>
		/// Ordered lower bound used by every Prepare and Render method. A NaN here makes IsValid
		/// fail and skips arranging.
		/// </summary>
		[WFWidgetDesignTimeHidden]
        [TSTwoWayProperty(true, null, null, true)]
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

		private double _actualMinimumValue;
		#endregion ActualMinimumValue

		#region MaximumValue
        /// <summary>
        /// The default 100 matches the initial ActualMaximumValue field, so the scale is 0 to 100
        /// before any change.
        /// </summary>
        [WidgetDefaultNumber(100)]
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

		internal const string MaximumValuePropertyName = "MaximumValue";
		public static readonly DependencyProperty MaximumValueProperty = DependencyProperty.Register(MaximumValuePropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(100d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(MaximumValuePropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // MaximumValue

		#region ActualMaximumValue

		/// <summary>
		/// Ordered upper bound. Ranges are clipped against it, ticks and labels stop at it, and the
		/// value bar and target marker are hidden beyond it.
		/// </summary>
		[WFWidgetDesignTimeHidden]
        [TSTwoWayProperty(true, null, null, true)]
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
		#endregion ActualMaximumValue

		#region TargetValue
        /// <summary>
        /// NaN (the default) or a value outside the actual bounds removes the target marker path.
        /// Inside the bounds, the marker is TargetValueBreadth pixels wide and centered on the
        /// scaled value.
        /// </summary>
        [WidgetDefaultNumber(Double.NaN)]
		public double TargetValue
		{
			get
			{
				return (double)this.GetValue(TargetValueProperty);
			}
			set
			{
				this.SetValue(TargetValueProperty, value);
			}
		}

		internal const string TargetValuePropertyName = "TargetValue";
		public static readonly DependencyProperty TargetValueProperty = DependencyProperty.Register(TargetValuePropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(double.NaN, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(TargetValuePropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // TargetValue

		#region TargetValueName
        [XamSuppressWidgetMember]
        [UwpSuppressWidgetMember]
		public string TargetValueName
		{
			get
			{
				return (string)this.GetValue(TargetValueNameProperty);
			}
			set
			{
				this.SetValue(TargetValueNameProperty, value);
			}
		}

		internal const string TargetValueNamePropertyName = "TargetValueName";
		public static readonly DependencyProperty TargetValueNameProperty = DependencyProperty.Register(TargetValueNamePropertyName, typeof(string), typeof(XamBulletGraph), new PropertyMetadata(null, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(TargetValueNamePropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // TargetValueName

		#region Value
        /// <summary>
        /// Drawn as a bar from ActualMinimumValue to this value. NaN, a value at or below the
        /// minimum, or a value above the maximum leaves no bar.
        /// </summary>
        [WidgetDefaultNumber(Double.NaN)]
        [XamTwoWayProperty(true)]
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

		internal const string ValuePropertyName = "Value";
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(ValuePropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(double.NaN, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(ValuePropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // Value

		#region ValueName
        [XamSuppressWidgetMember]
        [UwpSuppressWidgetMember]
		public string ValueName
		{
			get
			{
				return (string)this.GetValue(ValueNameProperty);
			}
			set
			{
				this.SetValue(ValueNameProperty, value);
			}
		}

		internal const string ValueNamePropertyName = "ValueName";
		public static readonly DependencyProperty ValueNameProperty = DependencyProperty.Register(ValueNamePropertyName, typeof(string), typeof(XamBulletGraph), new PropertyMetadata(null, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(ValueNamePropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // ValueName

		#region RangeInnerExtent
        /// <summary>
        /// Fraction of the scale breadth where ranges and the scale background begin. A range whose
        /// own inner extents are NaN falls back to this value.
        /// </summary>
        [WidgetDefaultNumber(0.2d)]
		public double RangeInnerExtent
		{
			get
			{
				return (double)this.GetValue(RangeInnerExtentProperty);
			}
			set
			{
				this.SetValue(RangeInnerExtentProperty, value);
			}
		}

		internal const string RangeInnerExtentPropertyName = "RangeInnerExtent";
		public static readonly DependencyProperty RangeInnerExtentProperty = DependencyProperty.Register(RangeInnerExtentPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(0.2d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(RangeInnerExtentPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // RangeInnerExtent

		#region RangeOuterExtent
        /// <summary>
        /// Matching outer edge, default 0.95. Each range's NaN outer extents fall back to it.
        /// </summary>
        [WidgetDefaultNumber(0.95d)]
		public double RangeOuterExtent
		{
			get
			{
				return (double)this.GetValue(RangeOuterExtentProperty);
			}
			set
			{
				this.SetValue(RangeOuterExtentProperty, value);
			}
		}

		internal const string RangeOuterExtentPropertyName = "RangeOuterExtent";
		public static readonly DependencyProperty RangeOuterExtentProperty = DependencyProperty.Register(RangeOuterExtentPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(0.95d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(RangeOuterExtentPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // RangeOuterExtent

		#region ValueInnerExtent
        /// <summary>
        /// Inner and outer edges of the value bar across the breadth. The defaults 0.5 and 0.65
        /// make it a narrow band inside the ranges' default 0.2 to 0.95.
        /// </summary>
        [WidgetDefaultNumber(0.5d)]
		public double ValueInnerExtent
		{
			get
			{
				return (double)this.GetValue(ValueInnerExtentProperty);
			}
			set
			{
				this.SetValue(ValueInnerExtentProperty, value);
			}
		}

		internal const string ValueInnerExtentPropertyName = "ValueInnerExtent";
		public static readonly DependencyProperty ValueInnerExtentProperty = DependencyProperty.Register(ValueInnerExtentPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(0.5d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(ValueInnerExtentPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // ValueInnerExtent

		#region ValueOuterExtent
        /// <summary>
        /// Outer edge of the value bar, copied into each new value frame by PrepareValue.
        /// </summary>
        [WidgetDefaultNumber(0.65d)]
		public double ValueOuterExtent
		{
			get
			{
				return (double)this.GetValue(ValueOuterExtentProperty);
			}
			set
			{
				this.SetValue(ValueOuterExtentProperty, value);
			}
		}

		internal const string ValueOuterExtentPropertyName = "ValueOuterExtent";
		public static readonly DependencyProperty ValueOuterExtentProperty = DependencyProperty.Register(ValueOuterExtentPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(0.65d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(ValueOuterExtentPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // ValueOuterExtent

		#region Interval
        /// <summary>
        /// Distance between major ticks in scale units. NaN uses a tenth of the actual span, so 0
        /// to 100 gives 10. An explicit 0 uses the whole span, giving ticks only at both ends; a
        /// zero span gives no ticks.
        /// </summary>
        [XamiOSTreatAsFloat]
        [WidgetDefaultNumber(Double.NaN)]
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

		internal const string IntervalPropertyName = "Interval";
		public static readonly DependencyProperty IntervalProperty = DependencyProperty.Register(IntervalPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(double.NaN, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(IntervalPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // Interval

		#region TicksPostInitial

		/// <summary>
		/// Moves the first tick above ActualMinimumValue. With 5 on a 0 to 100 scale and interval
		/// 10, major ticks fall at 5, 15 and so on up to 95.
		/// </summary>
		public double TicksPostInitial
		{
			get
			{
				return (double)this.GetValue(TicksPostInitialProperty);
			}
			set
			{
				this.SetValue(TicksPostInitialProperty, value);
			}
		}

		internal const string TicksPostInitialPropertyName = "TicksPostInitial";
		public static readonly DependencyProperty TicksPostInitialProperty = DependencyProperty.Register(TicksPostInitialPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(0d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(TicksPostInitialPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // TicksPostInitial

		#region TicksPreTerminal

		/// <summary>
		/// Pulls the last tick position down from ActualMaximumValue. Minor ticks beyond that end
		/// are dropped too.
		/// </summary>
		public double TicksPreTerminal
		{
			get
			{
				return (double)this.GetValue(TicksPreTerminalProperty);
			}
			set
			{
				this.SetValue(TicksPreTerminalProperty, value);
			}
		}

		internal const string TicksPreTerminalPropertyName = "TicksPreTerminal";
		public static readonly DependencyProperty TicksPreTerminalProperty = DependencyProperty.Register(TicksPreTerminalPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(0d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(TicksPreTerminalPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // TicksPreTerminal

		#region LabelInterval
        /// <summary>
        /// Label spacing in scale units. NaN follows the effective tick interval, and 0 uses the
        /// whole span, labeling only the two ends.
        /// </summary>
        [WidgetDefaultNumber(Double.NaN)]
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

		internal const string LabelIntervalPropertyName = "LabelInterval";
		public static readonly DependencyProperty LabelIntervalProperty = DependencyProperty.Register(LabelIntervalPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(double.NaN, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(LabelIntervalPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // LabelInterval

		#region LabelExtent
		private const double defaultLabelExtent = 0;

		/// <summary>
		/// Places label anchors across the full viewport breadth: up from the bottom edge
		/// horizontally, and in from the scale viewport's left edge vertically. The default 0 puts
		/// labels in the strip RefreshViewport reserves below or left of the scale.
		/// </summary>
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

		internal const string LabelExtentPropertyName = "LabelExtent";
		public static readonly DependencyProperty LabelExtentProperty = DependencyProperty.Register(LabelExtentPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(defaultLabelExtent, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(LabelExtentPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // LabelExtent

		#region LabelsPostInitial

		/// <summary>
		/// Moves the first label value above ActualMinimumValue, the same way TicksPostInitial does
		/// for ticks.
		/// </summary>
		public double LabelsPostInitial
		{
			get
			{
				return (double)this.GetValue(LabelsPostInitialProperty);
			}
			set
			{
				this.SetValue(LabelsPostInitialProperty, value);
			}
		}

		internal const string LabelsPostInitialPropertyName = "LabelsPostInitial";
		public static readonly DependencyProperty LabelsPostInitialProperty = DependencyProperty.Register(LabelsPostInitialPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(0d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(LabelsPostInitialPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // LabelsPostInitial

		#region LabelsPreTerminal

		/// <summary>
		/// Pulls the last label value down from ActualMaximumValue, the same way TicksPreTerminal
		/// does for ticks.
		/// </summary>
		public double LabelsPreTerminal
		{
			get
			{
				return (double)this.GetValue(LabelsPreTerminalProperty);
			}
			set
			{
				this.SetValue(LabelsPreTerminalProperty, value);
			}
		}

		internal const string LabelsPreTerminalPropertyName = "LabelsPreTerminal";
		public static readonly DependencyProperty LabelsPreTerminalProperty = DependencyProperty.Register(LabelsPreTerminalPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(0d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(LabelsPreTerminalPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // LabelsPreTerminal

		#region MinorTickCount

        /// <summary>
        /// Number of minor ticks after each major tick. NaN is treated as 3. Each minor tick sits
        /// at a step of interval/(count+1), so interval 10 and count 3 give offsets 2.5, 5 and 7.5.
        /// </summary>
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

		internal const string MinorTickCountPropertyName = "MinorTickCount";
		public static readonly DependencyProperty MinorTickCountProperty = DependencyProperty.Register(MinorTickCountPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(3d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(MinorTickCountPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // MinorTickCount

		#region TickStartExtent
        /// <summary>
        /// Major tick endpoints as fractions of the scale breadth, counted up from the bottom
        /// horizontally and in from the left vertically. The defaults 0.06 to 0.2 draw short marks
        /// on the label side.
        /// </summary>
        [WidgetDefaultNumber(0.06d)]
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

		internal const string TickStartExtentPropertyName = "TickStartExtent";
		const double tickStartExtentValue = 0.06;
		public static readonly DependencyProperty TickStartExtentProperty = DependencyProperty.Register(TickStartExtentPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(tickStartExtentValue, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(TickStartExtentPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // TickStartExtent

		#region TickEndExtent
        [WidgetDefaultNumber(0.2d)]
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

		internal const string TickEndExtentPropertyName = "TickEndExtent";
		const double tickEndExtentValue = 0.2;
		public static readonly DependencyProperty TickEndExtentProperty = DependencyProperty.Register(TickEndExtentPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(tickEndExtentValue, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(TickEndExtentPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // TickEndExtent

		#region TickStrokeThickness
        /// <summary>
        /// Stroke thickness for major ticks, copied into the scale frame and applied to each tick
        /// path in RenderTicks.
        /// </summary>
        [JAVASuppressWidgetMember] // The Java designer will support this as XamlValueAttribute
        [WidgetDefaultNumber(2d)]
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

		internal const string TickStrokeThicknessPropertyName = "TickStrokeThickness";
		public static readonly DependencyProperty TickStrokeThicknessProperty = DependencyProperty.Register(TickStrokeThicknessPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(2d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(TickStrokeThicknessPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // TickStrokeThickness

		#region TickBrush
		/// <summary>
		/// Forwarded to the view as a brush change and also marks the gauge dirty, because it
		/// appears in both switches of OnPropertyChanged.
		/// </summary>
		public Portable.Graphics.Media.Brush TickBrush
		{
			get
			{
				return ((Portable.Graphics.Media.Brush)this.GetValue(TickBrushProperty));
			}
			set
			{
				this.SetValue(TickBrushProperty, value);
			}
		}

		internal const string TickBrushPropertyName = "TickBrush";
		public static readonly DependencyProperty TickBrushProperty = DependencyProperty.Register(TickBrushPropertyName, typeof(Portable.Graphics.Media.Brush), typeof(XamBulletGraph), new PropertyMetadata(null, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(TickBrushPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // TickBrush

		#region FontBrush
		/// <summary>
		/// A change restyles the view through UpdateStyle before the relayout, the same as a Font
		/// change.
		/// </summary>
		public Portable.Graphics.Media.Brush FontBrush
		{
			get
			{
				return ((Portable.Graphics.Media.Brush)this.GetValue(FontBrushProperty));
			}
			set
			{
				this.SetValue(FontBrushProperty, value);
			}
		}

		internal const string FontBrushPropertyName = "FontBrush";
		public static readonly DependencyProperty FontBrushProperty = DependencyProperty.Register(FontBrushPropertyName, typeof(Portable.Graphics.Media.Brush), typeof(XamBulletGraph), new PropertyMetadata(null, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(FontBrushPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // FontBrush

		#region ValueBrush
		/// <summary>
		/// Fill of the value bar. PrepareValue copies it into each new value frame, and it also
		/// goes to the view as a brush change.
		/// </summary>
		public Portable.Graphics.Media.Brush ValueBrush
		{
			get
			{
				return ((Portable.Graphics.Media.Brush)this.GetValue(ValueBrushProperty));
			}
			set
			{
				this.SetValue(ValueBrushProperty, value);
			}
		}

		internal const string ValueBrushPropertyName = "ValueBrush";
		public static readonly DependencyProperty ValueBrushProperty = DependencyProperty.Register(ValueBrushPropertyName, typeof(Portable.Graphics.Media.Brush), typeof(XamBulletGraph), new PropertyMetadata(null, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(ValueBrushPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // ValueBrush

		#region ValueOutline
		public Portable.Graphics.Media.Brush ValueOutline
		{
			get
			{
				return ((Portable.Graphics.Media.Brush)this.GetValue(ValueOutlineProperty));
			}
			set
			{
				this.SetValue(ValueOutlineProperty, value);
			}
		}

		internal const string ValueOutlinePropertyName = "ValueOutline";
		public static readonly DependencyProperty ValueOutlineProperty = DependencyProperty.Register(ValueOutlinePropertyName, typeof(Portable.Graphics.Media.Brush), typeof(XamBulletGraph), new PropertyMetadata(null, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(ValueOutlinePropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // ValueOutline

		#region ValueStrokeThickness
        [JAVASuppressWidgetMember] // The Java designer will support this as XamlValueAttribute
        [WidgetDefaultNumber(1d)]
        [TreatAsDP]
        public double ValueStrokeThickness
		{
			get
			{
				return (double)this.GetValue(ValueStrokeThicknessProperty);
			}
			set
			{
				this.SetValue(ValueStrokeThicknessProperty, value);
			}
		}

		internal const string ValueStrokeThicknessPropertyName = "ValueStrokeThickness";
		public static readonly DependencyProperty ValueStrokeThicknessProperty = DependencyProperty.Register(ValueStrokeThicknessPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(1d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(ValueStrokeThicknessPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // ValueStrokeThickness

		#region MinorTickStartExtent
        /// <summary>
        /// Same fraction rules as the major tick extents. The defaults 0.1 to 0.2 make minor marks
        /// shorter than major ones.
        /// </summary>
        [WidgetDefaultNumber(0.1d)]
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

		internal const string MinorTickStartExtentPropertyName = "MinorTickStartExtent";
		const double minorTickStartExtentValue = 0.1;
		public static readonly DependencyProperty MinorTickStartExtentProperty = DependencyProperty.Register(MinorTickStartExtentPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(minorTickStartExtentValue, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(MinorTickStartExtentPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // MinorTickStartExtent

		#region MinorTickEndExtent
        [WidgetDefaultNumber(0.2d)]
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

		internal const string MinorTickEndExtentPropertyName = "MinorTickEndExtent";
		const double minorTickEndExtentValue = 0.2;
		public static readonly DependencyProperty MinorTickEndExtentProperty = DependencyProperty.Register(MinorTickEndExtentPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(minorTickEndExtentValue, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(MinorTickEndExtentPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // MinorTickEndExtent

		#region MinorTickStrokeThickness
        [JAVASuppressWidgetMember] // The Java designer will support this as XamlValueAttribute
        [WidgetDefaultNumber(1d)]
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

		internal const string MinorTickStrokeThicknessPropertyName = "MinorTickStrokeThickness";
		public static readonly DependencyProperty MinorTickStrokeThicknessProperty = DependencyProperty.Register(MinorTickStrokeThicknessPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(1d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(MinorTickStrokeThicknessPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // MinorTickStrokeThickness

		#region MinorTickBrush
		public Portable.Graphics.Media.Brush MinorTickBrush
		{
			get
			{
				return ((Portable.Graphics.Media.Brush)this.GetValue(MinorTickBrushProperty));
			}
			set
			{
				this.SetValue(MinorTickBrushProperty, value);
			}
		}

		internal const string MinorTickBrushPropertyName = "MinorTickBrush";
		public static readonly DependencyProperty MinorTickBrushProperty = DependencyProperty.Register(MinorTickBrushPropertyName, typeof(Portable.Graphics.Media.Brush), typeof(XamBulletGraph), new PropertyMetadata(null, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(MinorTickBrushPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // MinorTickBrush

		#region IsScaleInverted
        /// <summary>
        /// Reverses the direction of the scale. The Scaler receives it, and ScaleStart mirrors the
        /// margin: a 0.1 to 0.8 scale on a 400-pixel width starts at 80 instead of 40.
        /// </summary>
        [WidgetDefaultBoolean(false)]
		public bool IsScaleInverted
		{
			get
			{
				return (bool)this.GetValue(IsScaleInvertedProperty);
			}
			set
			{
				this.SetValue(IsScaleInvertedProperty, value);
			}
		}

		internal const string IsScaleInvertedPropertyName = "IsScaleInverted";
		public static readonly DependencyProperty IsScaleInvertedProperty = DependencyProperty.Register(IsScaleInvertedPropertyName, typeof(bool), typeof(XamBulletGraph), new PropertyMetadata(false, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(IsScaleInvertedPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion

		#region BackingBrush
		/// <summary>
		/// Fill of the backing shape. Its geometry comes from BackingViewport and from
		/// BackingInnerExtent to BackingOuterExtent, which default to 0 and 1, the whole breadth.
		/// </summary>
		public Portable.Graphics.Media.Brush BackingBrush
		{
			get
			{
				return ((Portable.Graphics.Media.Brush)this.GetValue(BackingBrushProperty));
			}
			set
			{
				this.SetValue(BackingBrushProperty, value);
			}
		}

		internal const string BackingBrushPropertyName = "BackingBrush";
		public static readonly DependencyProperty BackingBrushProperty = DependencyProperty.Register(BackingBrushPropertyName, typeof(Portable.Graphics.Media.Brush), typeof(XamBulletGraph), new PropertyMetadata(null, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(BackingBrushPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // BackingBrush

		#region BackingOutline
		public Portable.Graphics.Media.Brush BackingOutline
		{
			get
			{
				return ((Portable.Graphics.Media.Brush)this.GetValue(BackingOutlineProperty));
			}
			set
			{
				this.SetValue(BackingOutlineProperty, value);
			}
		}

		internal const string BackingOutlinePropertyName = "BackingOutline";
		public static readonly DependencyProperty BackingOutlineProperty = DependencyProperty.Register(BackingOutlinePropertyName, typeof(Portable.Graphics.Media.Brush), typeof(XamBulletGraph), new PropertyMetadata(null, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(BackingOutlinePropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // BackingOutline

		#region BackingStrokeThickness
        /// <summary>
        /// Stroke thickness of the backing path, default 2, copied into the backing frame by
        /// PrepareBacking.
        /// </summary>
        [JAVASuppressWidgetMember] // The Java designer will support this as XamlValueAttribute
        [WidgetDefaultNumber(2d)]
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

		internal const string BackingStrokeThicknessPropertyName = "BackingStrokeThickness";
		public static readonly DependencyProperty BackingStrokeThicknessProperty = DependencyProperty.Register(BackingStrokeThicknessPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(2d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(BackingStrokeThicknessPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // BackingStrokeThickness

		#region BackingInnerExtent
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

		internal const string BackingInnerExtentPropertyName = "BackingInnerExtent";
		public static readonly DependencyProperty BackingInnerExtentProperty = DependencyProperty.Register(BackingInnerExtentPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(0d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(BackingInnerExtentPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // BackingInnerExtent

		#region BackingOuterExtent
        [WidgetDefaultNumber(1d)]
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

		internal const string BackingOuterExtentPropertyName = "BackingOuterExtent";
		public static readonly DependencyProperty BackingOuterExtentProperty = DependencyProperty.Register(BackingOuterExtentPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(1d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(BackingOuterExtentPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // BackingOuterExtent

		#region ScaleStartExtent
        /// <summary>
        /// Fraction of the viewport length where the scale begins. The scale spans the viewport
        /// length times (ScaleEndExtent - ScaleStartExtent), so the defaults 0.05 and 0.95 on a
        /// 400-pixel width give a 360-pixel scale starting at 20.
        /// </summary>
        [WidgetDefaultNumber(0.05d)]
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

		internal const string ScaleStartExtentPropertyName = "ScaleStartExtent";
		public static readonly DependencyProperty ScaleStartExtentProperty = DependencyProperty.Register(ScaleStartExtentPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(0.05d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(ScaleStartExtentPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // ScaleStartExtent

		#region ScaleEndExtent
        /// <summary>
        /// Fraction of the viewport length where the scale ends. When the scale is inverted, 1
        /// minus this value becomes the starting margin.
        /// </summary>
        [WidgetDefaultNumber(0.95d)]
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

		internal const string ScaleEndExtentPropertyName = "ScaleEndExtent";
		public static readonly DependencyProperty ScaleEndExtentProperty = DependencyProperty.Register(ScaleEndExtentPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(0.95d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(ScaleEndExtentPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // ScaleEndExtent

		#region TargetValueBrush
		public Portable.Graphics.Media.Brush TargetValueBrush
		{
			get
			{
				return ((Portable.Graphics.Media.Brush)this.GetValue(TargetValueBrushProperty));
			}
			set
			{
				this.SetValue(TargetValueBrushProperty, value);
			}
		}

		internal const string TargetValueBrushPropertyName = "TargetValueBrush";
		public static readonly DependencyProperty TargetValueBrushProperty = DependencyProperty.Register(TargetValueBrushPropertyName, typeof(Portable.Graphics.Media.Brush), typeof(XamBulletGraph), new PropertyMetadata(null, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(TargetValueBrushPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // TargetValueBrush

		#region TargetValueBreadth
        /// <summary>
        /// Width of the target marker in pixels, not scale units, because PrepareTargetValue adds
        /// half of it on each side of the already scaled position.
        /// </summary>
        [JAVASuppressWidgetMember] // The Java designer will support this as XamlValueAttribute
        [WidgetDefaultNumber(3d)]
        [TreatAsDP]
        public double TargetValueBreadth
		{
			get
			{
				return (double)this.GetValue(TargetValueBreadthProperty);
			}
			set
			{
				this.SetValue(TargetValueBreadthProperty, value);
			}
		}

		internal const string TargetValueBreadthPropertyName = "TargetValueBreadth";
		public static readonly DependencyProperty TargetValueBreadthProperty = DependencyProperty.Register(TargetValueBreadthPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(3d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(TargetValueBreadthPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // TargetValueBreadth

		#region TargetValueInnerExtent
        /// <summary>
        /// Cross extents of the target marker. The defaults 0.3 to 0.85 cover more of the breadth
        /// than the value bar's 0.5 to 0.65.
        /// </summary>
        [WidgetDefaultNumber(0.3d)]
		public double TargetValueInnerExtent
		{
			get
			{
				return (double)this.GetValue(TargetValueInnerExtentProperty);
			}
			set
			{
				this.SetValue(TargetValueInnerExtentProperty, value);
			}
		}

		internal const string TargetValueInnerExtentPropertyName = "TargetValueInnerExtent";
		public static readonly DependencyProperty TargetValueInnerExtentProperty = DependencyProperty.Register(TargetValueInnerExtentPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(0.3d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(TargetValueInnerExtentPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // TargetValueInnerExtent

		#region TargetValueOuterExtent
        [WidgetDefaultNumber(0.85d)]
		public double TargetValueOuterExtent
		{
			get
			{
				return (double)this.GetValue(TargetValueOuterExtentProperty);
			}
			set
			{
				this.SetValue(TargetValueOuterExtentProperty, value);
			}
		}

		internal const string TargetValueOuterExtentPropertyName = "TargetValueOuterExtent";
		public static readonly DependencyProperty TargetValueOuterExtentProperty = DependencyProperty.Register(TargetValueOuterExtentPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(0.85d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(TargetValueOuterExtentPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // TargetValueOuterExtent

		#region TargetValueOutline
		public Portable.Graphics.Media.Brush TargetValueOutline
		{
			get
			{
				return ((Portable.Graphics.Media.Brush)this.GetValue(TargetValueOutlineProperty));
			}
			set
			{
				this.SetValue(TargetValueOutlineProperty, value);
			}
		}

		internal const string TargetValueOutlinePropertyName = "TargetValueOutline";
		public static readonly DependencyProperty TargetValueOutlineProperty = DependencyProperty.Register(TargetValueOutlinePropertyName, typeof(Portable.Graphics.Media.Brush), typeof(XamBulletGraph), new PropertyMetadata(null, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(TargetValueOutlinePropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // TargetValueOutline

		#region TargetValueStrokeThickness
        [JAVASuppressWidgetMember] // The Java designer will support this as XamlValueAttribute
        [WidgetDefaultNumber(1d)]
        [TreatAsDP]
        public double TargetValueStrokeThickness
		{
			get
			{
				return (double)this.GetValue(TargetValueStrokeThicknessProperty);
			}
			set
			{
				this.SetValue(TargetValueStrokeThicknessProperty, value);
			}
		}

		internal const string TargetValueStrokeThicknessPropertyName = "TargetValueStrokeThickness";
		public static readonly DependencyProperty TargetValueStrokeThicknessProperty = DependencyProperty.Register(TargetValueStrokeThicknessPropertyName, typeof(double), typeof(XamBulletGraph), new PropertyMetadata(1d, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(TargetValueStrokeThicknessPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // TargetValueStrokeThickness

		#region MergeViewPorts
		/// <summary>
		/// When true, the scale uses the full viewport breadth and an x origin of 0 instead of the
		/// scale viewport. It is private and defaults to false.
		/// </summary>
		private bool MergeViewPorts
		{
			get
			{
				return (bool)this.GetValue(MergeViewPortsProperty);
			}
			set
			{
				this.SetValue(MergeViewPortsProperty, value);
			}
		}

		internal const string MergeViewPortsPropertyName = "MergeViewPorts";
		private static readonly DependencyProperty MergeViewPortsProperty = DependencyProperty.Register(MergeViewPortsPropertyName, typeof(bool), typeof(XamBulletGraph), new PropertyMetadata(false, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(MergeViewPortsPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // MergeViewPorts

		#region LabelFormat
		/// <summary>
		/// A non-null value creates a BindingFormatter that replaces the default value.ToString()
		/// text of each label. Setting it back to null drops the formatter.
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

		internal const string LabelFormatPropertyName = "LabelFormat";
		public static readonly DependencyProperty LabelFormatProperty = DependencyProperty.Register(LabelFormatPropertyName, typeof(string), typeof(XamBulletGraph), new PropertyMetadata(null, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(LabelFormatPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // LabelFormat

		#region LabelFormatSpecifiers
        /// <summary>
        /// Passed to the formatter together with LabelFormat. Without a LabelFormat, no formatter
        /// exists and these have no effect.
        /// </summary>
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

		/// <summary>
		/// Identifies the <see cref="LabelFormatSpecifiers"/> dependency property.
		/// </summary>
		internal const string LabelFormatSpecifiersPropertyName = "LabelFormatSpecifiers";
		public static readonly DependencyProperty LabelFormatSpecifiersProperty = DependencyProperty.Register(LabelFormatSpecifiersPropertyName, typeof(object[]), typeof(XamBulletGraph), new PropertyMetadata(null, (sender, e) =>
		{
			((XamBulletGraph)sender).OnPropertyChanged(LabelFormatSpecifiersPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // LabelFormatSpecifiers

		#region Label Formatter
		/// <summary>
		/// Returns the object that provides label formatting functionality for this object.
		/// </summary>
		internal BindingFormatter BindingFormatter { get; set; }
		#endregion // Label Formatter

		#region TransitionDuration
		/// <summary>
		/// Duration in milliseconds given to the animator. A change does not mark the gauge dirty,
		/// so it applies from the next layout change.
		/// </summary>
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

		internal const string TransitionDurationPropertyName = "TransitionDuration";
		public static readonly DependencyProperty TransitionDurationProperty = DependencyProperty.Register(TransitionDurationPropertyName, typeof(int), typeof(XamBulletGraph), new PropertyMetadata(0, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(TransitionDurationPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // TransitionDuration

		#region ShowToolTipTimeout
        [XamSuppressWidgetMember]
        [UwpSuppressWidgetMember]
		[WFSuppressWidgetMember]
		public int ShowToolTipTimeout
		{
			get
			{
				return (int)this.GetValue(ShowToolTipTimeoutProperty);
			}
			set
			{
				this.SetValue(ShowToolTipTimeoutProperty, value);
			}
		}

		internal const string ShowToolTipTimeoutPropertyName = "ShowToolTipTimeout";
		public static readonly DependencyProperty ShowToolTipTimeoutProperty = DependencyProperty.Register(ShowToolTipTimeoutPropertyName, typeof(int), typeof(XamBulletGraph), new PropertyMetadata(500, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(ShowToolTipTimeoutPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // ShowToolTipTimeout
		
		#region ToolTip
		
		[SuppressWidgetMember]
        [DontObfuscate]
        public object ToolTip
		{
			get
			{
				return (object)this.GetValue(ToolTipProperty);
			}
			set
			{
				this.SetValue(ToolTipProperty, value);
			}
		}

		internal const string ToolTipPropertyName = "ToolTip";
		public static readonly DependencyProperty ToolTipProperty = DependencyProperty.Register(ToolTipPropertyName, typeof(object), typeof(XamBulletGraph), new PropertyMetadata(null, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(ToolTipPropertyName, e.OldValue, e.NewValue);
		}));

		#endregion // ToolTip

		#region ShowToolTip

		/// <summary>
		/// A plain auto-property, so toggling it raises no change. The mouse handlers check it on
		/// each move and leave.
		/// </summary>
		[JAVASuppressWidgetMember]
        [WidgetDefaultBoolean(false)]
		[XamSuppressWidgetMember]
		[UwpSuppressWidgetMember]
		[WFSuppressWidgetMember]
		public bool ShowToolTip { get; set; }

		#endregion // ShowToolTip

		#region Font
		/// <summary>
		/// Font description string, converted by GetFontInfo. A change restyles the view and
		/// relayouts, because label sizes depend on it.
		/// </summary>
		[WidgetFontProperty("", "text", "Verdana", 11d, false, false)]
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

		internal const string FontPropertyName = "Font";
		public static readonly DependencyProperty FontProperty = DependencyProperty.Register(FontPropertyName, typeof(string), typeof(XamBulletGraph), new PropertyMetadata(null, (o, e) =>
		{
			((XamBulletGraph)o).OnPropertyChanged(FontPropertyName, e.OldValue, e.NewValue);
		}));
		#endregion // Font

		#endregion // Properties

		/// <summary>
		/// Elements currently on screen, one list per kind. Each render pushes them back into their
		/// pool, clears the list and refills it with the popped elements, so list order matches
		/// draw order.
		/// </summary>
		private System.Collections.Generic.List<Portable.Components.UI.Controls.TextBlock> _displayedLabels =
			new System.Collections.Generic.List<Portable.Components.UI.Controls.TextBlock>();

		private System.Collections.Generic.List<Portable.Components.UI.Controls.TextBlock> _displayedTitles =
			new System.Collections.Generic.List<Portable.Components.UI.Controls.TextBlock>();

		private System.Collections.Generic.List<Portable.Graphics.Shapes.Path> _displayedTicks =
			new System.Collections.Generic.List<Portable.Graphics.Shapes.Path>();

		/// <summary>
		/// Filled by RenderScale in the frame's range order. The index ShowTooltips passes to the
		/// view for a range is a position in this list.
		/// </summary>
		private System.Collections.Generic.List<Portable.Graphics.Shapes.Path> _displayedRanges =
			new System.Collections.Generic.List<Portable.Graphics.Shapes.Path>();

        internal Portable.StackPool<Portable.Graphics.Shapes.Path> Ticks { get; set; }
        internal Portable.StackPool<Portable.Graphics.Shapes.Path> MinorTicks { get; set; }
        internal Portable.StackPool<Portable.Components.UI.Controls.TextBlock> Labels { get; set; }
        internal Portable.StackPool<Portable.Components.UI.Controls.TextBlock> Titles { get; set; }
		internal Portable.StackPool<Portable.Graphics.Shapes.Path> RangeShapes { get; set; }

		/// <summary>
		/// Returns the corresponding value for the pixel value
		/// associated with the specified point.
		/// </summary>
		/// <param name="point">A point in view coordinates.</param>
		/// <returns>The corresponding scale value.</returns>
		public double GetValueForPoint(Portable.Point point)
		{
			// Horizontally the pixel is point.X unchanged. Vertically it becomes Viewport.Height
			// minus point.Y, because values grow upward from the bottom, so on a 200-pixel-high
			// gauge y 50 is unscaled from 150. Scaler must already have been built.
			double viewportCoordinate = 0;
			double pointCoordinate = point.X;
			if (this.Orientation == LinearScaleOrientation.Vertical)
			{
				viewportCoordinate = point.Y;
				pointCoordinate = this.Viewport.Height;
			}

			double scalerValue = this.Scaler.Unscale(pointCoordinate - viewportCoordinate);

			return scalerValue;
		}
		#region Visual Data

        #region ExportVisualData

        /// <summary>
        /// Exports the visual data for the control
        /// </summary>
        /// <returns>The visual data container for the control.</returns>
        [TSSuppressWidgetMember]
        [JAVASuppressWidgetMember]
        public Gauges.VisualData.BulletGraphVisualData ExportVisualData()
        {
            // Builds a snapshot of the current rendering: the viewport, empty shape lists, and the
            // raw Value and TargetValue. The view then adds its shapes to the container.
            Gauges.VisualData.BulletGraphVisualData data = new Gauges.VisualData.BulletGraphVisualData();
            data.Viewport = new Portable.VisualData.RectData(this.Viewport.Left, this.Viewport.Top, this.Viewport.Width, this.Viewport.Height);
            data.ScaleLabels = new Portable.Gauges.VisualData.LinearGraphScaleLabelVisualDataList();
            data.ScaleTickmarks = new Portable.Gauges.VisualData.LinearGraphScaleTickmarkVisualDataList();
            data.Ranges = new Portable.Gauges.VisualData.LinearGraphRangeVisualDataList();
            data.Value = new Gauges.VisualData.ValueVisualData() { Value = this.Value };
            data.TargetValue = new Gauges.VisualData.BulletGraphTargetValueVisualData() { Value = this.TargetValue };
            this.View.ExportViewShapes(data);

            // When the view reports an open tooltip, the snapshot points at its item. Type "range"
            // selects data.Ranges at the reported index, "value" selects the value bar, and any
            // other type selects the target value.
            ToolTipInfo toolTipInfo = this.View.GetToolTipInfo();
            if (toolTipInfo != null)
            {
                Portable.Gauges.VisualData.ToolTipItemVisualData item;

                switch (toolTipInfo.Type)
                {
                    case "range":
                        item = data.Ranges[toolTipInfo.Index];
                        break;
                    case "value":
                        item = data.Value;
                        break;
                    default: 
                        item = data.TargetValue;
                        break;
                }

                // Brush, outline and thickness come from the tooltip's data context, converted
                // into appearance data for the snapshot.
                data.ToolTip = new Portable.Gauges.VisualData.LinearGraphToolTipVisualData()
                {
                    Item = item,
                    ItemBrush = Portable.VisualData.AppearanceHelper.FromBrush(toolTipInfo.DataContext.Brush),
                    Outline = Portable.VisualData.AppearanceHelper.FromBrush(toolTipInfo.DataContext.Outline),
                    Thickness = toolTipInfo.DataContext.Thickness
                };
            }

            return data;
        }
        #endregion
		#endregion

		#region Methods


		#region Implemented by Platform

		#region Destroy
		[DontObfuscate]
		[JAVASuppressWidgetMember]
		[XamSuppressWidgetMember]
		[UwpSuppressWidgetMember]
		[TSSuppressWidgetMember]
		public void Destroy()
		{
			// Teardown hands the view a null container.
			this.ProvideContainer(null);
		}
		#endregion // Destroy

		#region ProvideContainer
		[DontObfuscate]
		[JAVASuppressWidgetMember]
		[XamSuppressWidgetMember]
		[UwpSuppressWidgetMember]
		public void ProvideContainer(object container)
		{
			this.View.OnContainerProvided(container);
		}
		#endregion // ProvideContainer

		#region OnMouseMove
		[DontObfuscate]
		internal virtual void OnMouseOver(Portable.Point point, bool onMouseMove, bool isFinger)
		{
			#region ToolTip

			// Hit-tests only when ShowToolTip is set. The onMouseMove and isFinger arguments do
			// not affect the result.
			if (this.ShowToolTip)
				this.ShowTooltips(point, null);

			#endregion
		}
		#endregion // OnMouseMove

		#region OnMouseLeave
		[DontObfuscate]
		internal virtual void OnMouseLeave()
		{
			#region ToolTip

			// Uses a point far off the control so the hit tests miss and ShowTooltips hides the
			// tooltip.
			if (this.ShowToolTip)
				this.ShowTooltips(new Portable.Point(-10000, -10000), null);

			#endregion // ToolTip

		}
		#endregion // OnMouseLeave

		#region ContainerResized
		[DontObfuscate]
		[JAVASuppressWidgetMember]
		[XamSuppressWidgetMember]
		[UwpSuppressWidgetMember]
		public void ContainerResized()
		{
			this.View.OnContainerResized();
		}
		#endregion // ContainerResized

		#region StyleUpdated
		[JAVASuppressWidgetMember]
		[XamSuppressWidgetMember]
		[UwpSuppressWidgetMember]
		public void StyleUpdated()
		{
			this.View.StyleUpdated();
		}
		#endregion // StyleUpdated

		#endregion // Implemented by Platform

		#region Flush

		/// <summary>
		/// Forces all pending geometries and/or visuals to be applied in the view.
		/// </summary>
		public void Flush()
		{
			this.View.Flush();
		}

		#region ToPoints
        /// <summary>
        /// Copies visual point data into Point values so PolygonContainsPoint can test them.
        /// </summary>
        private System.Collections.Generic.List<Portable.Point> ToPointList(System.Collections.Generic.List<Portable.VisualData.PointData> list)
		{
            System.Collections.Generic.List<Portable.Point> points = new System.Collections.Generic.List<Portable.Point>();

			for (int index = 0; index < list.Count; index++)
				points.Add(new Portable.Point(list[index].X, list[index].Y));

			return points;
		}
		#endregion

		/// <summary>
		/// Hit-tests in priority order: target marker, value bar, then ranges in display order. The
		/// first shape containing the point wins, and only the first figure of each path is tested.
		/// data passes through to the view unchanged.
		/// </summary>
		private void ShowTooltips(Portable.Point point, object data)
		{
			// Target Value tooltip
			{

                // Flattens the target marker path into point lists for the polygon test; an empty
                // list skips the test.
                System.Collections.Generic.List<System.Collections.Generic.List<Portable.VisualData.PointData>> targetValue = new Portable.VisualData.PathVisualData("targetValue", this.View.GetTargetValuePath())
                    .GetPoints(new Portable.VisualData.GetPointsSettings());

				if (targetValue.Count > 0 && Portable.PolygonUtil.PolygonContainsPoint(this.ToPointList(targetValue[0]), point))
				{
					this.View.ShowTooltip(point, data, -1, "targetvalue");
					return;
				}
			}

			// Value tooltip
			{
                System.Collections.Generic.List<System.Collections.Generic.List<Portable.VisualData.PointData>> value = new Portable.VisualData.PathVisualData("value", this.View.GetValuePath())
                    .GetPoints(new Portable.VisualData.GetPointsSettings());

				if (value.Count > 0 && Portable.PolygonUtil.PolygonContainsPoint(this.ToPointList(value[0]), point))
				{
					this.View.ShowTooltip(point, data, -1, "value");
					return;
				}
			}

			// check the range indicators.
			for (int i = 0; i < this._displayedRanges.Count; i++)
			{
				// i is the position in _displayedRanges, which holds only ranges that survived
				// clipping in PrepareScale, so dropped ranges are not counted in the index.
				var shape = this._displayedRanges[i];

				System.Collections.Generic.List<System.Collections.Generic.List<Portable.VisualData.PointData>> visualPoints = new Portable.VisualData.PathVisualData("range", shape)
					.GetPoints(new Portable.VisualData.GetPointsSettings());

				if (visualPoints.Count > 0 && Portable.PolygonUtil.PolygonContainsPoint(this.ToPointList(visualPoints[0]), point))
				{
					this.View.ShowTooltip(point, data, i, "range");
					return;
				}
			}

			// If no indicator was found, then hide.
			this.View.HideTooltip();
		}
		#endregion // Flush

		#region Private

		#region RefreshViewport

		/// <summary>
		/// Reserves room for labels and sets ScaleViewport from the label sizes PrepareLabels just
		/// stored in NextFrame, so it has to run after PrepareLabels.
		/// </summary>
		private void RefreshViewport()
		{
			// Skips when nothing changed; ArrangeGauge only calls it on dirty passes.
			if (this.IsDirty == false)
				return;

            LinearGraphScaleFrame scaleFrame = this.NextFrame.ScaleFrame;

			switch (this.Orientation)
			{
				case LinearScaleOrientation.Horizontal:
					{
						double h = 0;

						for (int i = 0; i < scaleFrame.LabelHeights.Length; i++)
							h = System.Math.Max(h, scaleFrame.LabelHeights[i]);

						// Horizontally, the tallest label height is cut from the bottom: a
						// 100-pixel-high viewport with 14-pixel labels gives an 86-high scale
						// viewport. If the labels are taller than the viewport, the whole height
						// is kept.
						double scaleHeight = this.Viewport.Height >= h ? this.Viewport.Height - h : this.Viewport.Height;

						this.ScaleViewport =
						  new Portable.Rect(0, 0, this.Viewport.Width, scaleHeight);
						break;
					}
				case LinearScaleOrientation.Vertical:
					{
						double w = 0;

						for (int i = 0; i < scaleFrame.LabelWidths.Length; i++)
							w = System.Math.Max(w, scaleFrame.LabelWidths[i]);

						// Vertically, the widest label is reserved on the left: a 120-wide
						// viewport with 30-wide labels gives a scale viewport at x 30, 90 wide.
						double scaleWidth = this.Viewport.Width >= w ? this.Viewport.Width - w : this.Viewport.Width;

						this.ScaleViewport =
						  new Portable.Rect(w, 0, scaleWidth, this.Viewport.Height);
						break;
					}
			}
		}
		#endregion // RefreshViewport

		#region Properties

		/// <summary>
		/// Platform view that owns the shapes, the pool callbacks and arrange scheduling; nearly
		/// every method here calls into it.
		/// </summary>
		[DontObfuscate]
		protected XamBulletGraphView View { get; set; }

		#region Viewport
		private Portable.Rect _viewport;
		protected internal Portable.Rect Viewport
		{
			get { return _viewport; }
			// Only a real change marks the gauge dirty and schedules an arrange. Assigning an
			// equal rectangle stores it and does nothing more.
			set
			{
				var oldValue = _viewport;
				_viewport = value;

				if (!oldValue.Equals(_viewport))
					this.OnViewportChanged(oldValue, _viewport);
			}
		}
		#endregion // Viewport

		#region ScaleViewport
		private Portable.Rect _scaleViewport;
		/// <summary>
		/// Plain storage written by RefreshViewport. Changing it triggers nothing on its own.
		/// </summary>
		protected internal Portable.Rect ScaleViewport
		{
			get { return _scaleViewport; }
			set
			{
				_scaleViewport = value;
			}
		}
		#endregion // ScaleViewport

		#region LabelsViewport
		private Portable.Rect _backingViewport;
		/// <summary>
		/// Rectangle RenderBacking sizes the backing from. It starts empty and has no change
		/// handling.
		/// </summary>
		protected internal Portable.Rect BackingViewport
		{
			get { return _backingViewport; }
			set
			{
				_backingViewport = value;
			}
		}
		#endregion // LabelsViewport

        #region PixelScalingRatio
        /// <summary>
        /// Gets/sets a specific pixel scaling value which can be used to override the device's regular scaling factor.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> typically you would choose not to set this property and allow the control to
        /// read the value from the device that it's running on. This might be useful in rare scenarios where you want more control
        /// the scaling.</p>
        /// </remarks>
        [WidgetDefaultNumber(Double.NaN)]
        [XamWPSuppressWidgetMember]
        [WFSuppressWidgetMember]
        public double PixelScalingRatio
        {
            get { return _pixelScalingRatio; }
            // Raises a change on every set. The handler clamps the value into
            // ActualPixelScalingRatio.
            set
            {
                double oldVal = _pixelScalingRatio;
                _pixelScalingRatio = value;
                this.OnPropertyChanged(PixelScalingRatioPropertyName, oldVal, _pixelScalingRatio);
            }
        }
        
        internal const string PixelScalingRatioPropertyName = "PixelScalingRatio";

        /// <summary>
        /// The currently applied pixel scaling value applied to the control. <see cref="PixelScalingRatio"/>
        /// </summary>
        [WidgetDefaultNumber(1d)]
        [WFSuppressWidgetMember]
        public double ActualPixelScalingRatio
        {
            get { return _actualPixelScalingRatio; }
            // Each set notifies the view through PixelScalingRatioChanged, whether or not the
            // value differs.
            internal set
            {
                double oldVal = _actualPixelScalingRatio;
                _actualPixelScalingRatio = value;
                this.OnPropertyChanged(ActualPixelScalingRatioPropertyName, oldVal, _actualPixelScalingRatio);
            }
        }

        internal const string ActualPixelScalingRatioPropertyName = "ActualPixelScalingRatio";
        #endregion // PixelScalingRatio
		
		#region IsValid

		/// <summary>
		/// Gate for ArrangeGauge: it needs numeric actual bounds, a non-empty viewport and a view
		/// that reports Ready. A failed check returns before IsDirty is cleared, so the next
		/// arrange tries again.
		/// </summary>
		protected virtual bool IsValid()
		{
            if (double.IsNaN(this.ActualMinimumValue) || double.IsNaN(this.ActualMaximumValue))
				return false;

			if (this.Viewport.IsEmpty)
				return false;

			// Finally check with the view
			if (!this.View.Ready())
				return false;

			return true;
		}
		#endregion // IsValid

		#region IsDirty
		/// <summary>
		/// Set by every layout change and cleared at the end of ArrangeGauge. While it is false, an
		/// arrange only advances a running transition.
		/// </summary>
		protected bool IsDirty { get; set; }
		#endregion // IsDirty

		#endregion // Properties

		#endregion // Methods

		#region ArrangeScale
		/// <summary>
		/// Does one layout and draw pass. Dirty passes prepare NextFrame and either draw it or
		/// start a transition toward it; clean passes only redraw the interpolated frame of a
		/// running transition.
		/// </summary>
		internal void ArrangeGauge()
		{
			if (this.IsValid() == false)
				return;
			
			double scaleStart = this.ScaleStart();
			// Rebuilt on every pass because ScaleStart and ScaleLength depend on the current
			// Viewport, which may have changed since the last property change.
			this.Scaler = new LinearGraphScaler(this.ActualMinimumValue, this.ActualMaximumValue, scaleStart,
				scaleStart + this.ScaleLength(), this.IsScaleInverted);

			if (this.IsDirty)
			{
				// if a transition is currently running then we need to flush it after 
				// it gets stopped so it painted in its final position. NOTE: the actual
				// flush won't occur until after the method below which will cancel the 
				// animation.
				if (this.Animating)
				{
					if (this.Animator.NeedsFlush)
						this.Animator.Flush();

					// then swap the next and previous frames so the currently painted frame
					// can change into the next frame
					var temp = this.PreviousFrame;
					// The interpolated frame on screen becomes the new start of the transition,
					// and the old PreviousFrame buffer is reused as CurrentFrame.
					this.PreviousFrame = this.CurrentFrame;
					this.CurrentFrame = temp;
				}
				else
				{
					var temp = this.PreviousFrame;
					// With no transition running, the last prepared NextFrame becomes
					// PreviousFrame, and the older buffer is refilled below as the new NextFrame.
					this.PreviousFrame = this.NextFrame;
					this.NextFrame = temp;
				}
			}
			else if (this.Animating)
			{
				// update the next frame to the current one
				this.CurrentFrame.Interpolate(this.TransitionProgress, this.PreviousFrame, this.NextFrame);

                // Not dirty but animating: only the backing, scale, target and value are redrawn
                // here; ticks and labels keep their current shapes.
                this.RenderBacking(this.CurrentFrame);
				this.RenderScale(this.CurrentFrame);
				this.RenderTargetValue(this.CurrentFrame);
				this.RenderValue(this.CurrentFrame);
			}

			if (this.IsDirty)
			{
				// update the scale frames for the show/hide labels etc.
				this.PrepareLabels();
				// PrepareLabels has to come first because RefreshViewport reads the label sizes it
				// stored, and the scale viewport it produces is what the render methods position
				// against.
				this.RefreshViewport();
				this.PrepareTargetValue();
				this.PrepareValue();
				this.PrepareScale();
                this.PrepareBacking();
			}
			
			// A dirty pass with a positive duration starts a transition at progress 0 and draws
			// its first interpolated frame; later frames come from the TransitionProgress case.
			if (this.IsDirty && this.ShouldAnimate)
			{
				this.StartAnimation();

				this.CurrentFrame.Interpolate(this.TransitionProgress, this.PreviousFrame, this.NextFrame);
                this.RenderBacking(this.CurrentFrame);
				this.RenderScale(this.CurrentFrame);
				this.RenderTargetValue(this.CurrentFrame);
				this.RenderValue(this.CurrentFrame);
				this.RenderTicks(this.CurrentFrame);
				this.RenderLabels(this.CurrentFrame);
			}
			else if (this.IsDirty)
			{
                // Without animation, the freshly prepared NextFrame is drawn unchanged.
                this.RenderBacking(this.NextFrame);
				this.RenderScale(this.NextFrame);
				this.RenderTargetValue(this.NextFrame);
				this.RenderValue(this.NextFrame);
				this.RenderTicks(this.NextFrame);
				this.RenderLabels(this.NextFrame);
			}

			// Cleared even on clean passes, so a later arrange without changes only advances
			// transitions.
			this.IsDirty = false;

			this.View.ArrangeComplete();
		}

		/// <summary>
		/// Fills NextFrame.ScaleFrame with scaled ranges, the scale background, tick styling and
		/// tick pixel positions. It reads Scaler, so ArrangeGauge builds the scaler first.
		/// </summary>
		private void PrepareScale()
		{
            LinearGraphScaleFrame f = this.NextFrame.ScaleFrame;

            LinearGraphScaler scaler = this.Scaler;
            double minorTickCountValue = this.MinorTickCount;

            if (double.IsNaN(minorTickCountValue))
                minorTickCountValue = 3;

            f.ScaleStartExtent = this.ScaleStartExtent;
            f.ScaleEndExtent = this.ScaleEndExtent;

            // The scale itself spans the whole breadth; ranges and ticks narrow it with their own
            // extents.
            f.ScaleInnerExtent = 0;
            f.ScaleOuterExtent = 1;

            #region Ranges

            var ranges = this.Ranges;

            // Range frames are rebuilt from scratch on each dirty pass.
            f.Ranges.Clear();

            for (int i = 0; i < ranges.Count; i++)
            {
                // A range is kept only if it overlaps the actual bounds, and is then clipped. On 0
                // to 100, a 80 to 120 range becomes 80 to 100, a -10 to 0 range is dropped, and a
                // 100 to 150 range stays as a zero-length 100 to 100.
                var r = ranges[i];

                // Only include Ranges within specified Scale Min/Max Values
                if (r.EndValue <= this.ActualMinimumValue)
                    continue;

                if (r.StartValue > this.ActualMaximumValue)
                    continue;

                double sValue = r.StartValue;
                double eValue = r.EndValue;

                if (sValue < this.ActualMinimumValue)
                    sValue = this.ActualMinimumValue;

                if (eValue > this.ActualMaximumValue)
                    eValue = this.ActualMaximumValue;

                LinearGraphRectFrame rectFrame = new LinearGraphRectFrame();

                // i counts every range, including dropped ones, so a range keeps the same palette
                // entry when its neighbors fall out of view.
                rectFrame.Brush = r.Brush != null ? r.Brush : this.GetBrushByIndex(i, this.RangeBrushes);
                rectFrame.Outline = r.Outline != null ? r.Outline : this.GetBrushByIndex(i, this.RangeOutlines);
                rectFrame.StrokeThickness = r.StrokeThickness;
                // Start and end become pixel positions here; the frame stores no scale values for
                // ranges.
                rectFrame.StartValue = scaler.Scale(sValue);
                rectFrame.EndValue = scaler.Scale(eValue);

                rectFrame.StartInnerExtent = r.InnerStartExtent;
                rectFrame.EndInnerExtent = r.InnerEndExtent;

                rectFrame.StartOuterExtent = r.OuterStartExtent;
                rectFrame.EndOuterExtent = r.OuterEndExtent;

                // NaN per-range extents fall back to the gauge-wide RangeInnerExtent and
                // RangeOuterExtent.
                if (double.IsNaN(rectFrame.StartInnerExtent))
                    rectFrame.StartInnerExtent = this.RangeInnerExtent;
                rectFrame.EndInnerExtent = r.InnerEndExtent;
                if (double.IsNaN(rectFrame.EndInnerExtent))
                    rectFrame.EndInnerExtent = this.RangeInnerExtent;

                rectFrame.StartOuterExtent = r.OuterStartExtent;
                if (double.IsNaN(rectFrame.StartOuterExtent))
                    rectFrame.StartOuterExtent = this.RangeOuterExtent;
                rectFrame.EndOuterExtent = r.OuterEndExtent;
                if (double.IsNaN(rectFrame.EndOuterExtent))
                    rectFrame.EndOuterExtent = this.RangeOuterExtent;

                f.Ranges.Add(rectFrame);
            }
            #endregion // Ranges

            f.ScaleBackgroundFrame.Brush = this.ScaleBackgroundBrush;
            f.ScaleBackgroundFrame.Outline = this.ScaleBackgroundOutline;
            f.ScaleBackgroundFrame.StrokeThickness = this.ScaleBackgroundThickness;
            // The background always covers the full actual bounds, whatever the ranges cover.
            f.ScaleBackgroundFrame.StartValue = scaler.Scale(this.ActualMinimumValue);
            f.ScaleBackgroundFrame.EndValue = scaler.Scale(this.ActualMaximumValue);
            f.ScaleBackgroundFrame.StartInnerExtent = this.RangeInnerExtent;
            f.ScaleBackgroundFrame.EndInnerExtent = this.RangeInnerExtent;
            f.ScaleBackgroundFrame.StartOuterExtent = this.RangeOuterExtent;
            f.ScaleBackgroundFrame.EndOuterExtent = this.RangeOuterExtent;

            f.FontBrush = this.FontBrush;
            f.TickBrush = this.TickBrush;
            f.TickStrokeThickness = this.TickStrokeThickness;
            f.TickStartExtent = this.TickStartExtent;
            f.TickEndExtent = this.TickEndExtent;
            f.MinorTickBrush = this.MinorTickBrush;
            f.MinorTickStrokeThickness = this.MinorTickStrokeThickness;
            f.MinorTickStartExtent = this.MinorTickStartExtent;
            f.MinorTickEndExtent = this.MinorTickEndExtent;

            // NaN falls back to a tenth of the span, so 20 to 70 gives 5.
            double interval = this.Interval;

            if (double.IsNaN(interval))
                interval = (this.ActualMaximumValue - this.ActualMinimumValue) / 10;

            // Prevents Exception when Maximum < Minimum and Interval=0
            if (interval == 0)
                interval = this.ActualMaximumValue - this.ActualMinimumValue;

            List<double> ticks = new List<double>();
            List<double> minorTicks = new List<double>();

            // A zero span or a negative explicit Interval produces no ticks; the arrays below then
            // shrink to length 0.
            if (interval > 0)
            {
                // The tick run starts and ends at the bounds, shifted inward by the post-initial
                // and pre-terminal offsets.
                double startValue = this.ActualMinimumValue + this.TicksPostInitial;
                double endValue = this.ActualMaximumValue - this.TicksPreTerminal;

                // Reduce when additional ticks are added within this computed delta
                double comparisonDelta = System.Math.Abs(endValue - startValue) / 100000;
                // Intervals smaller than a 100000th of the tick span produce no ticks, which caps
                // the loop at about 100000 steps; on 0 to 100 the limit is 0.001.
                if (interval >= comparisonDelta)
                {
                    // Adding interval repeatedly can overshoot the end by a rounding error, as 0.1
                    // + 0.1 + 0.1 gives 0.30000000000000004. ValueCloseEnough still admits that
                    // final tick when it is within interval/10000 of the end.
                    for (double d = startValue; d <= endValue || this.ValueCloseEnough(d, endValue, interval); d += interval)
                    {
                        ticks.Add(scaler.Scale(d));

                        for (int j = 0; j < minorTickCountValue; j++)
                        {
                            // The minor ticks should not be drawn if they are 
                            // greater than the max value.
                            double m = interval / (minorTickCountValue + 1) * (j + 1);

                            // Minor ticks past endValue are skipped, so none follow the last major
                            // tick; with interval 10 on 0 to 100, the tick at 100 gets none.
                            if (m + d > endValue)
                            {
                                continue;
                            }
                            else
                            {
                                minorTicks.Add(scaler.Scale(m + d));
                            }
                        }
                    }
                }
            }

            // Arrays are reused when both counts match and replaced together otherwise, then
            // overwritten in place.
            if (f.Ticks.Length != ticks.Count || f.MinorTicks.Length != minorTicks.Count)
            {
                f.Ticks = new double[ticks.Count];
                f.MinorTicks = new double[minorTicks.Count];
            }

            for (int i = 0; i < ticks.Count; i++)
                f.Ticks[i] = ticks[i];

            for (int i = 0; i < minorTicks.Count; i++)
                f.MinorTicks[i] = minorTicks[i];
		}

		/// <summary>
		/// Estimates the size the labels need along and across the scale. It uses the same label
		/// values, formatting and FormatLabel event as PrepareLabels, but not AlignLabel.
		/// </summary>
		private Portable.Size MeasureLabels()
		{
			double interval = this.Interval;
			double labelInterval = this.LabelInterval;

			if (double.IsNaN(interval))
				interval = (this.ActualMaximumValue - this.ActualMinimumValue) / 10;

			if (double.IsNaN(labelInterval))
				labelInterval = interval;

			if (labelInterval == 0)
				labelInterval = this.ActualMaximumValue - this.ActualMinimumValue;

			List<double> labels = new List<double>();

			if (labelInterval > 0)
			{
				double lpi = this.LabelsPostInitial + this.ActualMinimumValue;
				double lpt = this.ActualMaximumValue - this.LabelsPreTerminal;
				double comparisonDelta = System.Math.Abs(lpt - lpi) / 100000;

				// Reduce when additional labels are added within this computed delta
				if (labelInterval >= comparisonDelta)
				{
					for (double d = lpi; d <= lpt || this.ValueCloseEnough(d, lpt, interval); d += labelInterval)
						labels.Add(d);
				}
			}

			double[] labelWidths = new double[labels.Count];
			double[] labelHeights = new double[labels.Count];

			for (int i = 0; i < labels.Count; i++)
			{
				double value = labels[i];

				// Text starts as the value's ToString(), is replaced by BindingFormatter when
				// LabelFormat is set, and may then be rewritten by a FormatLabel handler.
				string labelString = value.ToString();
				if ( this.BindingFormatter != null )
					labelString = this.BindingFormatter.Format(value);

                var args = new FormatLinearGraphLabelEventArgs();
				args.Value = value;
				args.Label = labelString;

				if (this.FormatLabel != null)
					this.FormatLabel(this, args);

				labelString = args.Label;

                // Measured through the view on a throwaway TextBlock that is not taken from the
                // Labels pool.
                Portable.Size s = this.View.GetLabelSize(new Portable.Components.UI.Controls.TextBlock()
				{
					Text = labelString,
				});

				labelWidths[i] = s.Width;
				labelHeights[i] = s.Height;
			}

			double width = 0;
            double height = 0;

			// Fraction of the length that lies outside the scale. Dividing by 1 minus it stretches
			// the label run to the full length; the defaults 0.05 and 0.95 give 0.1, so the factor
			// is 1/0.9.
			double scaleThickness = 1 - this.ScaleEndExtent + this.ScaleStartExtent;

			// Horizontally, three 20-wide labels need 60, plus 10 and 10 for the halves, plus two
			// gaps of 5, which is 90; divided by 0.9 that gives 100.
			if (this.Orientation == LinearScaleOrientation.Horizontal)
			{
                // Max height of text
                for (int i = 0; i < labelHeights.Length; i++)
                    height = System.Math.Max(height, labelHeights[i]);

                // Now sum of width of all labels + 1/2 the first and last labels for each extent
				for (int i = 0; i < labelWidths.Length; i++)
					width += labelWidths[i];
				if (labelWidths.Length > 0)
					width += labelWidths[0] / 2;
				if (labelWidths.Length > 1)
					width += labelWidths[labelWidths.Length - 1] / 2;

                // Leave an average minumum of 5 units between labels
				if (labelWidths.Length > 0)
					width += (labelWidths.Length - 1) * 5;

                // Affect by scale take up percentage
                if (scaleThickness > 0)
                    width /= System.Math.Abs(1 - scaleThickness);

            }
            else
            {
                // Vertically, width is the widest label. Height sums the label heights minus half
                // of the first and last, scales that like the horizontal width, then adds 5 per
                // gap, so three 12-high labels give (36 - 12) / 0.9 + 10, about 36.7.
                for (int i = 0; i < labelWidths.Length; i++)
                    width = System.Math.Max(width, labelWidths[i]);

                for (int i = 0; i < labelHeights.Length; i++)
                    height = height + labelHeights[i];

                // Now sum of width of all labels + 1/2 the first and last labels for each extent
                if (labelHeights.Length > 0)
                    height -= labelHeights[0] / 2;
                if (labelHeights.Length > 1)
                    height -= labelHeights[labelHeights.Length - 1] / 2;

                // Affect by scale take up percentage
                if (scaleThickness > 0)
                    height /= System.Math.Abs(1 - scaleThickness);

                // Leave an average minumum of 5 units between labels
                if (labelHeights.Length > 0)
                    height += (labelHeights.Length - 1) * 5;
            }


            return new Portable.Size(width, height);
		}

		/// <summary>
		/// Computes label values, text, measured size and offsets into NextFrame.ScaleFrame.
		/// ArrangeGauge runs it first because RefreshViewport reads the stored widths and heights.
		/// </summary>
		private void PrepareLabels()
		{
            LinearGraphScaleFrame f = this.NextFrame.ScaleFrame;

            LinearGraphScaler scaler = this.Scaler;
            double interval = this.Interval;
            double labelInterval = this.LabelInterval;

            if (double.IsNaN(interval))
                interval = (this.ActualMaximumValue - this.ActualMinimumValue) / 10;

            if (double.IsNaN(labelInterval))
                labelInterval = interval;

            if (labelInterval == 0)
                labelInterval = this.ActualMaximumValue - this.ActualMinimumValue;

            // Pairs each label's scale value with its pixel position from Scaler.
            List<Tuple<double, double>> labels = new List<Tuple<double, double>>();

            if (labelInterval > 0)
            {
                double lpi = this.LabelsPostInitial + this.ActualMinimumValue;
                double lpt = this.ActualMaximumValue - this.LabelsPreTerminal;
                double comparisonDelta = System.Math.Abs(lpt - lpi) / 100000;

                // Reduce when additional labels are added within this computed delta
                if (labelInterval >= comparisonDelta)
                {
                    // Same stepping and end tolerance as the tick loop, based on labelInterval.
                    for (double d = lpi; d <= lpt || this.ValueCloseEnough(d, lpt, labelInterval); d += labelInterval)
                        labels.Add(new Tuple<double, double>(d, scaler.Scale(d)));
                }
            }

            // All six arrays are resized together, based only on the label count.
            if (f.Labels.Length != labels.Count)
            {
                f.LabelValues = new double[labels.Count];
                f.Labels = new string[labels.Count];
                f.LabelWidths = new double[labels.Count];
                f.LabelHeights = new double[labels.Count];
                f.LabelXOffsets = new double[labels.Count];
                f.LabelYOffsets = new double[labels.Count];
            }

            f.LabelExtent = this.LabelExtent;

            // One args object per event serves every label. Value, Label, Width, Height and the
            // offsets are reset each time, and the actual bounds stay fixed for the pass.
            FormatLinearGraphLabelEventArgs formatArgs = new FormatLinearGraphLabelEventArgs();
            formatArgs.ActualMinimumValue = this.ActualMinimumValue; formatArgs.ActualMaximumValue = this.ActualMaximumValue;

            AlignLinearGraphLabelEventArgs alignArgs = new AlignLinearGraphLabelEventArgs();
            alignArgs.ActualMinimumValue = this.ActualMinimumValue; alignArgs.ActualMaximumValue = this.ActualMaximumValue;

            for (int i = 0; i < labels.Count; i++)
            {
                double value = labels[i].Item1;

                string labelString = value.ToString();
                if ( this.BindingFormatter != null )
                    labelString = this.BindingFormatter.Format(value);

                formatArgs.Value = value;
                alignArgs.Value = value;

                formatArgs.Label = labelString;
                if (this.FormatLabel != null)
                    this.FormatLabel(this, formatArgs);

                labelString = formatArgs.Label;
                alignArgs.Label = labelString;

                Portable.Size s = this.View.GetLabelSize(new Portable.Components.UI.Controls.TextBlock()
                {
                    Text = labelString,
                });

                alignArgs.Width = s.Width;
                alignArgs.Height = s.Height;

                // Default offsets anchor horizontal labels at their bottom center and vertical
                // labels at their right middle, so a 30 by 12 label gets (-15, -12) horizontally
                // and (-30, -6) vertically.
                if (this.Orientation == LinearScaleOrientation.Horizontal)
                {
                    alignArgs.OffsetX = -1 * s.Width / 2;
                    alignArgs.OffsetY = -1 * s.Height;
                }
                else
                {
                    alignArgs.OffsetX = -1 * s.Width;
                    alignArgs.OffsetY = -1 * s.Height / 2;
                }

                // An AlignLabel handler may change size and offsets; the stored values are
                // whatever it leaves.
                if (this.AlignLabel != null)
                    this.AlignLabel(this, alignArgs);

                f.LabelWidths[i] = alignArgs.Width;
                f.LabelHeights[i] = alignArgs.Height;
                f.LabelXOffsets[i] = alignArgs.OffsetX;
                f.LabelYOffsets[i] = alignArgs.OffsetY;
                f.Labels[i] = labelString;
                // LabelValues holds pixel positions, not scale values, and RenderLabels adds them
                // to the viewport origin.
                f.LabelValues[i] = labels[i].Item2;
            }
		}

		/// <summary>
		/// Treats two values as equal when they differ by less than interval/10000, which is 0.001
		/// for interval 10. A NaN interval falls back to 0.00001, and a negative interval gives a
		/// negative tolerance that no difference meets.
		/// </summary>
		private bool ValueCloseEnough(double val1, double val2, double interval)
		{
			double diff = interval / 10000;

			if (double.IsNaN(diff))
				diff = 0.00001;

			if (System.Math.Abs(val1 - val2) < diff)
				return true;

			return false;
		}

        /// <summary>
        /// Copies the backing styling into NextFrame; the geometry is computed at render time from
        /// BackingViewport.
        /// </summary>
        private void PrepareBacking()
        {
            LinearGraphBackingFrame backingFrame = this.NextFrame.BackingFrame;

            backingFrame.Brush = this.BackingBrush;
            backingFrame.Outline = this.BackingOutline;
            backingFrame.StrokeThickness = this.BackingStrokeThickness;
            backingFrame.InnerExtent = this.BackingInnerExtent;
            backingFrame.OuterExtent = this.BackingOuterExtent;
        }

        /// <summary>
        /// Styling and extents are copied even when no marker will be drawn.
        /// </summary>
        private void PrepareTargetValue()
		{
			LinearGraphRectFrame f = this.NextFrame.NeedleFrame;

			LinearGraphScaler scaler = this.Scaler;

			f.StartInnerExtent	= this.TargetValueInnerExtent;
			f.EndInnerExtent	= this.TargetValueInnerExtent;

			f.StartOuterExtent	= this.TargetValueOuterExtent;
			f.EndOuterExtent	= this.TargetValueOuterExtent;

			f.Brush		= this.TargetValueBrush;
			f.Outline	= this.TargetValueOutline;
			f.StrokeThickness = this.TargetValueStrokeThickness;

			// nothing to compute since we won't render anything
			if (double.IsNaN(this.TargetValue))
				return;

			// Breadth is added in pixels around the scaled center: a target mapped to 300 with
			// breadth 3 spans 298.5 to 301.5. For a NaN target, StartValue and EndValue keep what
			// the frame held, and RenderTargetValue removes the path.
			double thicknessValue = scaler.Scale(this.TargetValue);

			double halfBreadth = this.TargetValueBreadth / 2;

			f.StartValue = thicknessValue - halfBreadth;
			f.EndValue = thicknessValue + halfBreadth;
		}

		private void PrepareValue()
		{
			// The cast through object compiles for any static type and succeeds at run time only
			// when ScaleFrame really is a BulletGraphScaleFrame; otherwise it throws
			// InvalidCastException.
			BulletGraphScaleFrame f = (BulletGraphScaleFrame)(object)this.NextFrame.ScaleFrame;
		   
			LinearGraphScaler scaler = this.Scaler;

			// For NaN, the frame's previous ActualValue stays in place, and RenderValue hides the
			// bar.
			if (double.IsNaN(this.Value))
				return;

			double minimumValue = this.ActualMinimumValue;

			double value = this.Value;

            LinearGraphRectFrame rectFrame = new LinearGraphRectFrame();
            rectFrame.Brush = this.ValueBrush;
            rectFrame.Outline = this.ValueOutline;
            rectFrame.StrokeThickness = this.ValueStrokeThickness;
            // The bar starts at the scaled minimum and ends at the scaled value. Out-of-range
            // values are not clipped here; RenderValue hides them.
            rectFrame.StartValue = scaler.Scale(minimumValue);
            rectFrame.EndValue = scaler.Scale(value);
            rectFrame.StartInnerExtent = this.ValueInnerExtent;
            rectFrame.EndInnerExtent = this.ValueInnerExtent;
            rectFrame.StartOuterExtent = this.ValueOuterExtent;
            rectFrame.EndOuterExtent = this.ValueOuterExtent;

            f.ActualValue = rectFrame;
		}
		#endregion // ArrangeScale

		/// <summary>
		/// Wraps the index around the palette: with three brushes, index 4 gets brushes[1]. A null
		/// or empty palette yields null.
		/// </summary>
		internal Infragistics.Portable.Graphics.Media.Brush GetBrushByIndex(int index, Infragistics.BrushCollection brushes)
		{
			if (brushes != null)
				if (((System.Collections.ObjectModel.Collection<Infragistics.Portable.Graphics.Media.Brush>)brushes).Count > 0)
					return brushes[index % ((System.Collections.ObjectModel.Collection<Infragistics.Portable.Graphics.Media.Brush>)brushes).Count];

			return null;
		}

		#region RenderScale

		/// <summary>
		/// Draws one straight line for each major and minor tick position in the frame, recycling
		/// every previously displayed tick path through the Ticks pool.
		/// </summary>
		private void RenderTicks(LinearGraphFrame frame)
		{
			var viewport = this.ScaleViewport;

            LinearGraphScaleFrame s = frame.ScaleFrame;

            Portable.StackPool<Portable.Graphics.Shapes.Path> ticks = this.Ticks;
            double[] items = s.Ticks;
            double startExtent = s.TickStartExtent;
            double endExtent = s.TickEndExtent;
            var brush = s.TickBrush;
            double strokeThickness = s.TickStrokeThickness;

            double[] minorItems = s.MinorTicks;
            double minorStartExtent = s.MinorTickStartExtent;
            double minorEndExtent = s.MinorTickEndExtent;
            var minorBrush = s.MinorTickBrush;
            double minorStrokeThickness = s.MinorTickStrokeThickness;

            // DeferDisactivate stays true while the displayed paths are pushed back and popped
            // again, and is cleared at the end.
            ticks.DeferDisactivate = true;

            for (int i = 0; i < _displayedTicks.Count; i++)
                 ticks.Push(_displayedTicks[i]);

            _displayedTicks.Clear();

			// Tick ends are fractions of the scale breadth, and tick positions run along the full
			// viewport length.
			double h = this.ScaleBreadth();
			double hV = this.ViewportLength();

			for (int i = 0; i < items.Length; i++)
			{
				double x1, y1, x2, y2;
				// Horizontally, extents count up from the bottom of the breadth: with h 80,
				// extents 0.06 and 0.2 draw the tick from y 75.2 up to y 64.
				if (this.Orientation == LinearScaleOrientation.Horizontal)
				{
					x1 = viewport.Left + items[i];
					y1 = h * (1 - startExtent);
					x2 = x1;
					y2 = h * (1 - endExtent);
				}
				else
				{
					// Vertically, extents count in from the scale viewport's left edge, and y is
					// flipped so values grow upward from the bottom.
					x1 = viewport.Left + h * startExtent;
					y1 = hV - items[i];
					x2 = viewport.Left + h * endExtent;
					y2 = y1;
				}

                Portable.Graphics.Shapes.Path path = this.Ticks.Pop();
                path.Data = new Portable.Graphics.Media.PathGeometry()
                {
                    Figures = 
                    {
                        new Portable.Graphics.Media.PathFigure()
                        {
                            StartPoint = new Portable.Point(x1, y1),
                            Segments = 
                            {
                                new Portable.Graphics.Media.LineSegment()
                                {
                                    Point = new Portable.Point(x2, y2)
                                }
                            }
                        }
                    }
                };
                path.Stroke = brush;
                path.StrokeThickness = strokeThickness;
                _displayedTicks.Add(path);
			}

			for (int i = 0; i < minorItems.Length; i++)
			{
				double x1, y1, x2, y2;
				if (this.Orientation == LinearScaleOrientation.Horizontal)
				{
					x1 = minorItems[i];
					y1 = h * (1 - minorStartExtent);
					x2 = x1;
					y2 = h * (1 - minorEndExtent);
				}
				else
				{
					x1 = viewport.Left + h * minorStartExtent;
					y1 = hV - minorItems[i];
					x2 = viewport.Left + h * minorEndExtent;
					y2 = y1;
				}

                Infragistics.Portable.Graphics.Shapes.Path path = this.Ticks.Pop();
                path.Data = new Portable.Graphics.Media.PathGeometry()
                {
                    Figures = 
                    {
                        new Portable.Graphics.Media.PathFigure()
                        {
                            StartPoint = new Portable.Point(x1, y1),
                            Segments = 
                            {
                                new Portable.Graphics.Media.LineSegment()
                                {
                                    Point = new Portable.Point(x2, y2)
                                }
                            }
                        }
                    }
                };
                path.Stroke = minorBrush;
                path.StrokeThickness = minorStrokeThickness;
                _displayedTicks.Add(path);
			}

            ticks.DeferDisactivate = false;
		}

		/// <summary>
		/// Places one recycled TextBlock per prepared label, at its anchor plus the stored offsets,
		/// in the frame's font brush.
		/// </summary>
		private void RenderLabels(LinearGraphFrame frame)
		{
            Portable.Rect viewport = this.ScaleViewport;
            LinearGraphScaleFrame f = frame.ScaleFrame;
            double[] values = f.LabelValues;
            string[] items = f.Labels;
            double[] xOffsets = f.LabelXOffsets;
            double[] yOffsets = f.LabelYOffsets;
            double startExtent = f.LabelExtent;

            Portable.StackPool<Portable.Components.UI.Controls.TextBlock> labels = this.Labels;

            labels.DeferDisactivate = true;

            for (int i = 0; i < _displayedLabels.Count; i++)
                labels.Push(_displayedLabels[i]);

            _displayedLabels.Clear();

            var brush = f.FontBrush;
			// Cross positions use the full viewport breadth, while anchors start from the scale
			// viewport origin.
			double h = this.ViewportBreadth();
			double hV = this.ViewportLength();

			for (int i = 0; i < items.Length; i++)
			{
				double x1, y1;
				if (this.Orientation == LinearScaleOrientation.Horizontal)
				{
					x1 = viewport.Left + values[i];
					// With LabelExtent 0, a horizontal anchor sits on the viewport's bottom edge.
					// The default -height offset then puts a 14-high label in the strip
					// RefreshViewport reserved below an 86-high scale.
					y1 = viewport.Top + h * (1 - startExtent);
				}
				else
				{
					// Vertically, ScaleViewport.Left equals the widest label width, so extent 0
					// with the default -width offset right-aligns labels against the scale.
					x1 = viewport.Left + h * startExtent;
					y1 = viewport.Top + hV - values[i]; 
				}

                Portable.Components.UI.Controls.TextBlock el = labels.Pop();
                el.Text = items[i];

                this.View.SetTextBrush(el, brush);

                double dx = xOffsets[i];
                double dy = yOffsets[i];

				this.View.PositionLabel(el, x1 + dx, y1 + dy);

                _displayedLabels.Add(el);
			}

            labels.DeferDisactivate = false;
		}

		/// <summary>
		/// Redraws the scale outline path, one filled path per prepared range in frame order, and
		/// the scale background. Range paths are recycled through RangeShapes.
		/// </summary>
		private void RenderScale(LinearGraphFrame frame)
		{
            LinearGraphScaleFrame f = frame.ScaleFrame;

            var containerList = this.RangeShapes;
            containerList.DeferDisactivate = true;

            for (int i = 0; i < _displayedRanges.Count; i++)
                containerList.Push(_displayedRanges[i]);

            _displayedRanges.Clear();

			double h = this.ScaleBreadth();
			double hV = this.ViewportLength();
            // Ranges and the background are positioned from the scale's start point in the scale
            // viewport, and sized by the scale breadth and the full viewport length.
            Portable.Point point = this.ScaleStartPoint();

            this.View.GetScalePath().Data = f.GetPathGeometry(point,
				h, hV, this.Orientation);

			for (int i = 0; i < f.Ranges.Count; i++)
			{
                LinearGraphRectFrame item = f.Ranges[i];

                Portable.Graphics.Shapes.Path r = containerList.Pop();

                r.Data = item.GetPathGeometry(point, h, hV, this.Orientation);

                r.Fill = item.Brush;
                r.Stroke = item.Outline;
                r.StrokeThickness = item.StrokeThickness;

                _displayedRanges.Add(r);
            }

			// The view receives the ranges in frame order while the pool's deferral is still
			// active.
			this.View.SetRangeRenderOrder(_displayedRanges);

            containerList.DeferDisactivate = false;

            var scaleBackroundPath = this.View.GetScaleBackgroundPath();

            scaleBackroundPath.Data = f.ScaleBackgroundFrame.GetPathGeometry(point, h, hV, this.Orientation);
            scaleBackroundPath.Fill = f.ScaleBackgroundFrame.Brush;
            scaleBackroundPath.Stroke = f.ScaleBackgroundFrame.Outline;
            scaleBackroundPath.StrokeThickness = f.ScaleBackgroundFrame.StrokeThickness;
        }

        /// <summary>
        /// Sizes the backing from BackingViewport alone: the breadth is its height when horizontal
        /// and its width when vertical.
        /// </summary>
        private void RenderBacking(LinearGraphFrame frame)
        {
            Portable.Rect viewport = this.BackingViewport;

            var path = this.View.GetBackingPath();

            var backingFrame = frame.BackingFrame;

            double h = this.Orientation == LinearScaleOrientation.Horizontal ? viewport.Height : viewport.Width;
            double hV = this.Orientation == LinearScaleOrientation.Horizontal ? viewport.Width : viewport.Height;

            var pg = backingFrame.GetPathGeometry(h, hV,
                this.Orientation);

            path.Data = pg;
            path.Fill = backingFrame.Brush;
            path.Stroke = backingFrame.Outline;
            path.StrokeThickness = backingFrame.StrokeThickness;
        }

		#endregion // RenderScale

		#region RenderNeedle

		/// <summary>
		/// Visibility is checked against the live TargetValue rather than the frame, with inclusive
		/// bounds: on 0 to 100 a target of 100 is drawn and 100.5 is not.
		/// </summary>
		private void RenderTargetValue(LinearGraphFrame frame)
		{
            var geometry = this.View.GetTargetValuePath();

			if (double.IsNaN(this.TargetValue) || this.TargetValue < this.ActualMinimumValue || this.TargetValue > this.ActualMaximumValue) // NEVER SET VALUE || ACTUAL LESS THAN AXIS MINIMUM, MM RESET, REFRESH, ETC ||FIXES CRASHES FROM NEVER SET VALUE
			{
				geometry.Data = null;
				return;
			}

			var needleFrame = frame.NeedleFrame;

			double w = this.ScaleBreadth();
			double hV = this.ViewportLength();
            Portable.Point point = this.ScaleStartPoint();

            // Uses the same start point and sizes as the scale, so the marker lines up with the
            // ranges.
            geometry.Data = needleFrame.GetPathGeometry(point, w, hV, this.Orientation);
            geometry.Fill = needleFrame.Brush;
            geometry.Stroke = needleFrame.Outline;
            geometry.StrokeThickness = needleFrame.StrokeThickness;
		}

        /// <summary>
        /// Unlike the target, a value equal to ActualMinimumValue is hidden too, and any value
        /// above the maximum is hidden rather than clipped.
        /// </summary>
        private void RenderValue(LinearGraphFrame frame)
        {
            var geometry = this.View.GetValuePath();

            var value = Value;

            if (value <= this.ActualMinimumValue || value > this.ActualMaximumValue || double.IsNaN(value)) // NEVER SET VALUE || ACTUAL LESS THAN AXIS MINIMUM, MM RESET, REFRESH, ETC ||FIXES CRASHES FROM NEVER SET VALUE
            {
                geometry.Data = null;
                return;
            }

            // Same run-time cast requirement as in PrepareValue; ActualValue holds the bar
            // prepared for this frame.
            BulletGraphScaleFrame f = (BulletGraphScaleFrame)(object)frame.ScaleFrame;

            double w = this.ScaleBreadth();
            double hV = this.ViewportLength();
            Portable.Point point = this.ScaleStartPoint();
            var valueNeedleFrame = f.ActualValue;

            geometry.Data = valueNeedleFrame.GetPathGeometry(point, w, hV, this.Orientation);
            geometry.Fill = valueNeedleFrame.Brush;
            geometry.Stroke = valueNeedleFrame.Outline;
            geometry.StrokeThickness = valueNeedleFrame.StrokeThickness;

        }

		#endregion // RenderNeedle

		#endregion // Private

		#region Internal

		#region OnViewportChanged
		/// <summary>
		/// Any size or position change invalidates the layout, because the scale length, the scaler
		/// and the label strip all derive from the viewport.
		/// </summary>
		private void OnViewportChanged(Portable.Rect oldViewport, Portable.Rect newViewport)
		{
			this.IsDirty = true;
			
			this.View.ScheduleArrange();
		}
		#endregion // OnViewportChanged

		#region OnLabelsViewportChanged
		private void OnLabelsViewportChanged(Portable.Rect oldViewport, Portable.Rect newViewport)
		{
			this.IsDirty = true;

			this.View.ScheduleArrange();
		}
		#endregion // OnLabelsViewportChanged

		#region Helper methods

		/// <summary>
		/// Breadth used to turn extents into pixels: the scale viewport's height or width, or the
		/// full viewport's when MergeViewPorts is set.
		/// </summary>
		private double ScaleBreadth()
		{

			if (this.Orientation == LinearScaleOrientation.Horizontal)
			{
				if (!this.MergeViewPorts)
					return this.ScaleViewport.Height;

				return Viewport.Height;
			}
			else
			{
				if (!this.MergeViewPorts)
					return this.ScaleViewport.Width;

				return Viewport.Width;
			}
		}

		/// <summary>
		/// Together with ScaleStart, gives the pixel end passed to LinearGraphScaler, e.g. 400 *
		/// (0.95 - 0.05) = 360.
		/// </summary>
		private double ScaleLength()
		{
			if (this.Orientation == LinearScaleOrientation.Horizontal)
			{
				// The scale should use the viewport of the gauge and not the scale's viewport.
				return this.Viewport.Width * (this.ScaleEndExtent - this.ScaleStartExtent);
			}
			else
			{
				// The scale should use the viewport of the gauge and not the scale's viewport.
				return this.Viewport.Height * (this.ScaleEndExtent - this.ScaleStartExtent);
			}
		}

		/// <summary>
		/// Full viewport breadth across the scale, used for label cross positions.
		/// </summary>
		private double ViewportBreadth()
		{
			if (this.Orientation == LinearScaleOrientation.Horizontal)
			{
				return this.Viewport.Height;
			}
			else
			{
				return this.Viewport.Width;
			}
		}

		/// <summary>
		/// Full viewport length along the scale, used to flip vertical positions and to size scale
		/// geometries.
		/// </summary>
		private double ViewportLength()
		{
			if (this.Orientation == LinearScaleOrientation.Horizontal)
				return this.Viewport.Width;
			else
				return this.Viewport.Height;
		}

		/// <summary>
		/// Pixel where the scaler's range begins, measured on the full viewport. Inverting uses the
		/// end margin instead, so start 0.1 and end 0.8 on a 400-wide viewport give 40, or 80 when
		/// inverted.
		/// </summary>
		private double ScaleStart()
		{
			double ret = this.ScaleStartExtent;

			if (this.Orientation == LinearScaleOrientation.Horizontal)
			{
				if (IsScaleInverted)
					ret = 1 - this.ScaleEndExtent;

				// The scale should use the viewport of the gauge and not the scale's viewport.
				return this.Viewport.Left + (this.Viewport.Width * ret);
			}
			else
			{
				if (IsScaleInverted)
					ret = 1 - this.ScaleEndExtent;

				// The scale should use the viewport of the gauge and not the scale's viewport.
				return this.Viewport.Top + this.Viewport.Height * ret;
			}
		}

        /// <summary>
        /// Origin handed to the frame geometries, based on ScaleViewport. The vertical branch uses
        /// 1 - ScaleEndExtent when not inverted, the reverse of the horizontal rule, so a 200-high
        /// scale viewport with end 0.95 gives y 10.
        /// </summary>
        private Portable.Point ScaleStartPoint()
		{

			var left = ScaleViewport.Left;

			if (MergeViewPorts)
				left = 0;

			double ret = this.ScaleStartExtent;

			if (this.Orientation == LinearScaleOrientation.Horizontal)
			{
				if (IsScaleInverted)
					ret = 1 - this.ScaleEndExtent;

				return new Portable.Point(left + ScaleViewport.Width * ret,
							ScaleViewport.Top);
			}
			else
			{
				if (!IsScaleInverted)
					ret = 1 - this.ScaleEndExtent;

				return new Portable.Point(left,
					ScaleViewport.Top + ScaleViewport.Height * ret);
			}
		}

		#endregion // Helper methods

		#region OnPropertyChanged
		/// <summary>
		/// Central handler for every dependency property and for the plain properties that call it.
		/// The first switch forwards brush changes to the view and the second invalidates layout,
		/// so a brush listed in both does both.
		/// </summary>
		private void OnPropertyChanged(string propertyName, object oldValue, object newValue)
		{
			#region brush changes

			switch (propertyName)
			{
				case ValueBrushPropertyName:
				case TargetValueBrushPropertyName:
				case TargetValueOutlinePropertyName:
				case BackingBrushPropertyName:
				case BackingOutlinePropertyName:
				case ValueOutlinePropertyName:
                case TickBrushPropertyName:
				case MinorTickBrushPropertyName:
					this.View.OnBrushChanged(propertyName, oldValue, newValue);
					break;
				case RangeBrushesPropertyName:
					this.View.OnRangeBrushesChanged((Infragistics.BrushCollection)oldValue, (Infragistics.BrushCollection)newValue);
					break;
				case RangeOutlinesPropertyName:
					this.View.OnRangeOutlinesChanged((Infragistics.BrushCollection)oldValue, (Infragistics.BrushCollection)newValue);
					break;
			}

			#endregion // brush changes

			// Names with no case here, such as ValueName, ShowToolTipTimeout and ToolTip, cause no
			// redraw.
			switch (propertyName)
			{
                #region Orientation/Scale extents/etc.
				case OrientationPropertyName:
                case IsScaleInvertedPropertyName:
                case MinimumValuePropertyName:
                case MaximumValuePropertyName:
				case ScaleEndExtentPropertyName:
				case ScaleStartExtentPropertyName:
					#region Orientation
					{
                        // Orders the bounds and rebuilds the scaler at once, so GetValueForPoint
                        // sees the new mapping before the scheduled arrange runs.
                        this.ActualMinimumValue = Math.Min(this.MinimumValue, this.MaximumValue);
                        this.ActualMaximumValue = Math.Max(this.MinimumValue, this.MaximumValue);

						double scaleStart = this.ScaleStart();
						this.Scaler = new LinearGraphScaler(this.ActualMinimumValue, this.ActualMaximumValue,
							scaleStart, scaleStart + this.ScaleLength(), this.IsScaleInverted);
                        this.IsDirty = true;
                        this.View.ScheduleArrange();
						break;
					}
					#endregion // Orientation
                #endregion // Orientation/Scale extents/etc.
                #region Font/FontBrush
                case FontBrushPropertyName:
                case FontPropertyName:
                    // Restyles the view before the arrange that remeasures labels with the new
                    // font.
                    this.View.UpdateStyle();
                    this.IsDirty = true;
                    this.View.ScheduleArrange();
                    break;
                #endregion // Font/FontBrush
                #region LabelFormat
                case LabelFormatPropertyName:
                case LabelFormatSpecifiersPropertyName:
                    {
                        // Specifiers alone do not create a formatter, and each change builds a new
                        // formatter rather than updating the old one.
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
                    }
                    break;
                #endregion // LabelFormat
                #region TransitionDuration
                case TransitionDurationPropertyName:
                    // Only reconfigures the animator. IsDirty is left as it was, so the new
                    // duration applies from the next layout change.
                    this.Animator.IntervalMilliseconds = this.TransitionDuration;
                    this.View.ScheduleArrange();
                    break;
                #endregion // TransitionDuration
                // Animation Properties
                #region TransitionProgress
                case TransitionProgressPropertyName:
                    {
                        // Reaching the end stops the animator and swaps buffers, so the frame just
                        // reached becomes PreviousFrame. NextFrame is then prepared again from the
                        // current properties and drawn.
                        if (this.TransitionProgress >= 1)
                        {
                            this.Animator.Stop();

                            // swap the next and previous frames so the currently painted frame
                            // can change into the next frame
                            var temp = this.NextFrame;
                            this.NextFrame = this.PreviousFrame;
                            this.PreviousFrame = temp;

                            this.PrepareLabels();
                            this.PrepareTargetValue();
                            this.PrepareValue();
                            this.PrepareScale();
                            this.PrepareBacking();

                            this.RenderBacking(this.NextFrame);
                            this.RenderScale(this.NextFrame);
                            this.RenderTargetValue(this.NextFrame);
                            this.RenderValue(this.NextFrame);
                            this.RenderTicks(this.NextFrame);
                            this.RenderLabels(this.NextFrame);
                        }

                        // CurrentFrame is then blended at the current progress and drawn over
                        // those shapes; at 1 or more this runs right after the final NextFrame
                        // draw.
                        this.CurrentFrame.Interpolate(this.TransitionProgress, this.PreviousFrame, this.NextFrame);
                        this.RenderBacking(this.CurrentFrame);
                        this.RenderScale(this.CurrentFrame);
                        this.RenderTargetValue(this.CurrentFrame);
                        this.RenderValue(this.CurrentFrame);
                        this.RenderTicks(this.CurrentFrame);
                        this.RenderLabels(this.CurrentFrame);
                        this.View.ArrangeComplete();
                        break;
                    }
                #endregion // TransitionProgress
                #region PixelScalingRatio
                case PixelScalingRatioPropertyName:
                    {
                        // A NaN result from ClampPixelScalingRatio, as for the default NaN,
                        // becomes 1; otherwise the clamped value is used.
                        if (double.IsNaN(Portable.DeviceUtils.ClampPixelScalingRatio(PixelScalingRatio)))
                            ActualPixelScalingRatio = 1d;
                        else
                            ActualPixelScalingRatio = Portable.DeviceUtils.ClampPixelScalingRatio(PixelScalingRatio);
                        break;
                    }
                #endregion // PixelScalingRatio
                #region ActualPixelScalingRatio
                case ActualPixelScalingRatioPropertyName:
                    View.PixelScalingRatioChanged();
                    break;
                #endregion // ActualPixelScalingRatio
                #region Scale properties
                // These only invalidate layout; the Prepare methods read each property again on
                // the next arrange.
                case ValuePropertyName:
                case ValueInnerExtentPropertyName:
                case ValueOuterExtentPropertyName:
                case ValueBrushPropertyName:
                case ValueOutlinePropertyName:
                case ValueStrokeThicknessPropertyName:
                case TargetValueBrushPropertyName:
                case TargetValueOutlinePropertyName:
                case TargetValueStrokeThicknessPropertyName:
                case TargetValueBreadthPropertyName:
                case TargetValueInnerExtentPropertyName:
                case TargetValueOuterExtentPropertyName:
                case BackingBrushPropertyName:
                case BackingOutlinePropertyName:
                case TickBrushPropertyName:
                case MinorTickBrushPropertyName:
                case RangeBrushesPropertyName:
                case RangeOutlinesPropertyName:
                case MergeViewPortsPropertyName:
                case TargetValuePropertyName:
                case TargetValueNamePropertyName:
                case RangeInnerExtentPropertyName:
                case RangeOuterExtentPropertyName:
                case BackingStrokeThicknessPropertyName:
                case BackingInnerExtentPropertyName:
                case BackingOuterExtentPropertyName:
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
                case ScaleBackgroundBrushName:
                case ScaleBackgroundOutlineName:
                case ScaleBackgroundThicknessName:
                    this.IsDirty = true;
                    this.View.ScheduleArrange();
                    break;
				#endregion // Scale properties
                #region Ranges
				case RangesPropertyName:
                    {
                        LinearGraphRangeCollection oldRanges = (LinearGraphRangeCollection)oldValue;
                        LinearGraphRangeCollection newRanges = (LinearGraphRangeCollection)newValue;
                        // The handler is moved from the old collection to the new one, so a
                        // replaced collection stops triggering arranges. The items' own
                        // Range_PropertyChanged subscriptions move with their collection.
                        if (oldRanges != null)
                        {
                            ((System.Collections.Specialized.INotifyCollectionChanged)oldRanges).CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Ranges_CollectionChanged);
                            for (int i = 0; i < oldRanges.Count; i++)
                                oldRanges[i].PropertyChanged -= this.Range_PropertyChanged;
                        }
                        if (newRanges != null)
                        {
                            ((System.Collections.Specialized.INotifyCollectionChanged)newRanges).CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Ranges_CollectionChanged);
                            for (int i = 0; i < newRanges.Count; i++)
                                newRanges[i].PropertyChanged += this.Range_PropertyChanged;
                        }

                        this.IsDirty = true;
                        this.View.ScheduleArrange();
                    }
                    break;
				#endregion // Ranges
			}
		}

		/// <summary>
		/// Keeps per-item subscriptions in step with the collection: removed items stop triggering
		/// Range_PropertyChanged and added items start. Items have to be XamLinearGraphRange, or
		/// the foreach cast throws.
		/// </summary>
		[Weak]
		private void Ranges_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
            if (e.OldItems != null)
            {
                foreach (XamLinearGraphRange range in e.OldItems)
                    range.PropertyChanged -= this.Range_PropertyChanged;
            }

            if (e.NewItems != null)
            {
                foreach (XamLinearGraphRange range in e.NewItems)
                    range.PropertyChanged += this.Range_PropertyChanged;
            }

			this.IsDirty = true;
			this.View.ScheduleArrange();
		}

		/// <summary>
		/// Any property change on a subscribed range or on the scale background range forces a full
		/// re-prepare on the next arrange.
		/// </summary>
		[Weak]
		private void Range_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			this.IsDirty = true;
			this.View.ScheduleArrange();
		}

		#endregion // OnPropertyChanged

		#region Refresh
		/// <summary>
		/// Forces a full re-prepare and redraw even when no property changed.
		/// </summary>
		[DontObfuscate]
		internal void Refresh()
		{
			this.IsDirty = true;

			this.View.ScheduleArrange();
		}
		#endregion // Refresh	

		#region GetFontInfo
		/// <summary>
		/// Converts the Font string through FontUtil; the string is passed as stored, including
		/// null.
		/// </summary>
		internal Infragistics.Portable.FontInfo GetFontInfo()
		{
			return Infragistics.Portable.FontUtil.ToFontInfo(this.Font);
		}
		#endregion // GetFontInfo

		#endregion // Internal
	}
}
