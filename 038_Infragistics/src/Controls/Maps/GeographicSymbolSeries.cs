using Infragistics.Controls.Charts;
using Infragistics.Portable;
using Infragistics.Portable.Components;
using Infragistics.Portable.Components.Data;
using Infragistics.Portable.Graphics;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Runtime;
using Win = Infragistics.Win.DataVisualization;

namespace Infragistics.Controls.Maps
{
	/// <summary>
	/// Creates a Symbol layer series for the GeographicMap.
	/// </summary>
	[WidgetModule("GeographicMap")]
	[TSWidgetIncludeDepends("Infragistics.Controls.Charts.ScatterSeries")]
	[TSEmitModuleDefinitions("IgxScatterSeriesDynamicModule:igniteui-charts/igx-scatter-series-dynamic-module")]
	internal class GeographicSymbolSeries : GeographicSymbolSeriesBase
	{
		#region Constructors
		/// <summary>
		/// Creates an instance of the <see cref="GeographicSymbolSeries"/> class.
		/// </summary>
		public GeographicSymbolSeries()
		{
			// Each instance looks up its default style by this concrete type, so a subclass that
			// keeps this key shares the symbol-series style.
			DefaultStyleKey = typeof(GeographicSymbolSeries);
		}
		#endregion

		#region Internal methods

		internal override Infragistics.Win.DataVisualization.Series CreateExternalObject()
		{
			// The Windows Forms wrapper is built around this instance, so both refer to the same
			// series state.
			return new Win.GeographicSymbolSeries(this);
		}
		#endregion

		#region Protected Overrides
		/// <summary>
		/// Creates the <see cref="SeriesView"/> representing the Symbol series that can constantly render current set of data points.
		/// </summary>
		/// <returns><see cref="SeriesView"/> instance.</returns>
		protected override SeriesView CreateView()
		{
			// OnViewCreated casts the view to GeographicSymbolSeriesView, so this must return that
			// type or the cast throws.
			return new GeographicSymbolSeriesView(this);
		}

		/// <summary>
		/// Called when series view was created.
		/// </summary>
		/// <param name="view"></param>
		protected internal override void OnViewCreated(SeriesView view)
		{
			base.OnViewCreated(view);
			// Every view call in PropertyUpdatedOverride goes through SymbolView, so it must be
			// set here before any property change is forwarded.
			this.SymbolView = (GeographicSymbolSeriesView)view;
		}

		[TSSuppressSynthesizedInitializer]
		internal GeographicSymbolSeriesView SymbolView { get; set; }
		#endregion

		#region Overrides

		/// <summary>
		/// Crates the <see cref="Controls.Charts.Series"/> instance.
		/// </summary>
		/// <returns><see cref="Controls.Charts.Series"/> instance.</returns>
		protected override Controls.Charts.Series CreateSeries()
		{
			// The map hosts a plain scatter series; this class adds the latitude and longitude
			// mapping and marker settings on top.
			return new ScatterSeries();
		}

		/// <summary>
		/// Nothing in this class assigns this property, so it stays null unless set elsewhere.
		/// </summary>
		private ScatterSeries ScatterSeries { get; set; }

		/// <summary>
		/// Gets or sets the path to a member inside the items of the data source that provides latitude.
		/// </summary>
		[WFWidgetCategory("Data")]
		public string LatitudeMemberPath
		{
			get
			{
				return (string)GetValue(GeographicSymbolSeries.LatitudeMemberPathProperty);
			}
			set
			{
				base.SetValue(GeographicSymbolSeries.LatitudeMemberPathProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the path to a member inside the items of the data source that provides longitude.
		/// </summary>
		[WFWidgetCategory("Data")]
		public string LongitudeMemberPath
		{
			get
			{
				return (string)GetValue(GeographicSymbolSeries.LongitudeMemberPathProperty);
			}
			set
			{
				base.SetValue(GeographicSymbolSeries.LongitudeMemberPathProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether we should display marker for each data point. 
		/// </summary>
		[WidgetDefaultString("none")]
		[WFWidgetCategory("Appearance")]
		public MarkerType MarkerType
		{
			get
			{
				return (MarkerType)GetValue(GeographicSymbolSeries.MarkerTypeProperty);
			}
			set
			{
				base.SetValue(GeographicSymbolSeries.MarkerTypeProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating how to avoid visual collisions between markers. 
		/// </summary>
		[WidgetDefaultString("none")]
		[WFWidgetCategory("Behavior")]
		public CollisionAvoidanceType MarkerCollisionAvoidance
		{
			get
			{
				return (CollisionAvoidanceType)GetValue(GeographicSymbolSeries.MarkerCollisionAvoidanceProperty);
			}
			set
			{
				base.SetValue(GeographicSymbolSeries.MarkerCollisionAvoidanceProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the template to use when marker needs to display. 
		/// </summary>
		[WidgetDefaultString("none")]
		[WFWidgetCategory("Behavior")]
		public DataTemplate MarkerTemplate
		{
			get
			{
				return (DataTemplate)GetValue(GeographicSymbolSeries.MarkerTemplateProperty);
			}
			set
			{
				base.SetValue(GeographicSymbolSeries.MarkerTemplateProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the brush to use for symbol fill. 
		/// </summary>
		[WFWidgetCategory("Appearance")]
		public Brush MarkerBrush
		{
			get
			{
				return (Brush)GetValue(GeographicSymbolSeries.MarkerBrushProperty);
			}
			set
			{
				base.SetValue(GeographicSymbolSeries.MarkerBrushProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the brush to use for symbol outline. 
		/// </summary>
		[WFWidgetCategory("Appearance")]
		public Brush MarkerOutline
		{
			get
			{
				return (Brush)GetValue(GeographicSymbolSeries.MarkerOutlineProperty);
			}
			set
			{
				base.SetValue(GeographicSymbolSeries.MarkerOutlineProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets a number that represents the maximum number of markers to display.
		/// </summary>
		[WidgetDefaultNumber(400.0)]
		[WFWidgetCategory("Behavior")]
		public int MaximumMarkers
		{
			get
			{
				return (int)GetValue(GeographicSymbolSeries.MaximumMarkersProperty);
			}
			set
			{
				base.SetValue(GeographicSymbolSeries.MaximumMarkersProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets a double that represents the stroke thickness of the outline to show around markers.
		/// </summary>
		[WFWidgetCategory("Appearance")]
		public double MarkerThickness
		{
			get
			{
				return (double)GetValue(GeographicSymbolSeries.MarkerThicknessProperty);
			}
			set
			{
				base.SetValue(GeographicSymbolSeries.MarkerThicknessProperty, value);
			}
		}
		#endregion

		#region SeriesViewer Overrides

		/// <summary>
		/// Called when a property on series changed its value.
		/// </summary>
		/// <param name="sender">The series.</param>
		/// <param name="propertyName">The name of the property that was changed.</param>
		/// <param name="oldValue">The old value of the property.</param>
		/// <param name="newValue">The new value of the property.</param>
		protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
		{
			// The base runs first so that shared state, such as the viewer, is updated before the
			// view reacts.
			base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);

			// Names not listed here change nothing in the view. A newly registered property needs
			// its own case, or its changes never reach the view.
			switch (propertyName)
			{
				// "SeriesViewer", "XAxis" and "YAxis" are raised by the base class, which is why
				// they appear as string literals rather than constants.
				case "SeriesViewer":
					// SymbolView is read with no null check, so a property change raised before
					// OnViewCreated would throw here.
					this.SymbolView.OnSeriesViewerUpdated();
					break;
				case GeographicSymbolSeries.LongitudeMemberPathPropertyName:
					SymbolView.OnLongitudeMemberPathUpdated();
					break;
				case GeographicSymbolSeries.LatitudeMemberPathPropertyName:
					SymbolView.OnLatitudeMemberPathUpdated();
					break;
				case GeographicSymbolSeries.MarkerCollisionAvoidancePropertyName:
					SymbolView.OnMarkerCollisionAvoidanceUpdated();
					break;
				case GeographicSymbolSeries.MarkerTypePropertyName:
					SymbolView.OnMarkerTypeUpdated();
					break;
				case GeographicSymbolSeries.MarkerTemplatePropertyName:
					SymbolView.OnMarkerTemplateUpdated();
					break;
				case GeographicSymbolSeries.MarkerThicknessPropertyName:
					SymbolView.OnMarkerThicknessUpdated();
					break;
				case GeographicSymbolSeries.MaximumMarkersPropertyName:
					SymbolView.OnMaximumMarkersUpdated();
					break;
				case "XAxis":
					SymbolView.OnXAxisUpdated();
					break;
				case "YAxis":
					SymbolView.OnYAxisUpdated();
					break;
				case GeographicSymbolSeries.MarkerBrushPropertyName:
					SymbolView.OnMarkerBrushUpdated();
					break;
				case GeographicSymbolSeries.MarkerOutlinePropertyName:
					SymbolView.OnMarkerOutlineUpdated();
					break;
			}
		}

		/// <summary>
		/// The tooltip lists longitude and then latitude as extra fields after the fields the base
		/// supplies.
		/// </summary>
		internal override Win.DefaultTooltipInfo GetDefaultTooltipInfo(DataContext context)
		{
			Win.DefaultTooltipInfo info = base.GetDefaultTooltipInfo(context);

			var item = context.Item;
			// Fields are added only when the context carries an item, so a context with no item
			// gets just the base tooltip.
			if (item != null)
			{
				info.InterrogateAndAdd(this.LongitudeMemberPath, item, null);
				info.InterrogateAndAdd(this.LatitudeMemberPath, item, null);
			}

			return info;
		}

		#endregion SeriesViewer Overrides

		#region Properties

		#region LatitudeMemberPath
		internal const string LatitudeMemberPathPropertyName = "LatitudeMemberPath";
		/// <summary>
		/// Each change callback reports the old and new values under the constant name.
		/// PropertyUpdatedOverride matches on that constant, so the constant and the case label
		/// must stay in step.
		/// </summary>
		public static readonly DependencyProperty LatitudeMemberPathProperty = DependencyProperty.Register(GeographicSymbolSeries.LatitudeMemberPathPropertyName,
			typeof(string), typeof(GeographicSymbolSeries), new PropertyMetadata(null, (DependencyObject sender, DependencyPropertyChangedEventArgs e) =>
			{
				(sender as GeographicSymbolSeries).RaisePropertyChanged(GeographicSymbolSeries.LatitudeMemberPathPropertyName, e.OldValue, e.NewValue);
			}));
		#endregion // LatitudeMemberPath

		#region LongitudeMemberPath
		internal const string LongitudeMemberPathPropertyName = "LongitudeMemberPath";
		public static readonly DependencyProperty LongitudeMemberPathProperty = DependencyProperty.Register(GeographicSymbolSeries.LongitudeMemberPathPropertyName,
			typeof(string), typeof(GeographicSymbolSeries), new PropertyMetadata(null, (DependencyObject sender, DependencyPropertyChangedEventArgs e) =>
			{
				(sender as GeographicSymbolSeries).RaisePropertyChanged(GeographicSymbolSeries.LongitudeMemberPathPropertyName, e.OldValue, e.NewValue);
			}));
		#endregion // LongitudeMemberPath

		#region MarkerType

		internal const string MarkerTypePropertyName = "MarkerType";
		/// <summary>
		/// Identifies the <see cref="MarkerType"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MarkerTypeProperty = DependencyProperty.Register(GeographicSymbolSeries.MarkerTypePropertyName,
			typeof(MarkerType), typeof(GeographicSymbolSeries), new PropertyMetadata(MarkerType.Automatic, (DependencyObject sender, DependencyPropertyChangedEventArgs e) =>
			{
				(sender as GeographicSymbolSeries).RaisePropertyChanged(GeographicSymbolSeries.MarkerTypePropertyName, e.OldValue, e.NewValue);
			}));

		#endregion // MarkerType
		#region MarkerCollisionAvoidance

		internal const string MarkerCollisionAvoidancePropertyName = "MarkerCollisionAvoidance";
		/// <summary>
		/// Identifies the <see cref="MarkerCollisionAvoidance"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MarkerCollisionAvoidanceProperty = DependencyProperty.Register(GeographicSymbolSeries.MarkerCollisionAvoidancePropertyName,
			typeof(CollisionAvoidanceType), typeof(GeographicSymbolSeries), new PropertyMetadata(CollisionAvoidanceType.None, (DependencyObject sender, DependencyPropertyChangedEventArgs e) =>
			{
				(sender as GeographicSymbolSeries).RaisePropertyChanged(GeographicSymbolSeries.MarkerCollisionAvoidancePropertyName, e.OldValue, e.NewValue);
			}));

		#endregion // MarkerCollisionAvoidance
		#region MarkerTemplate

		internal const string MarkerTemplatePropertyName = "MarkerTemplate";
		/// <summary>
		/// Identifies the <see cref="MarkerTemplate"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MarkerTemplateProperty = DependencyProperty.Register(GeographicSymbolSeries.MarkerTemplatePropertyName,
			typeof(DataTemplate), typeof(GeographicSymbolSeries), new PropertyMetadata(null, (DependencyObject sender, DependencyPropertyChangedEventArgs e) =>
			{
				(sender as GeographicSymbolSeries).RaisePropertyChanged(GeographicSymbolSeries.MarkerTemplatePropertyName, e.OldValue, e.NewValue);
			}));

		#endregion // MarkerTemplate
		#region MarkerBrush

		internal const string MarkerBrushPropertyName = "MarkerBrush";
		/// <summary>
		/// Identifies the <see cref="MarkerBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MarkerBrushProperty = DependencyProperty.Register(GeographicSymbolSeries.MarkerBrushPropertyName,
			typeof(Brush), typeof(GeographicSymbolSeries), new PropertyMetadata((DependencyObject sender, DependencyPropertyChangedEventArgs e) =>
			{
				(sender as GeographicSymbolSeries).RaisePropertyChanged(GeographicSymbolSeries.MarkerBrushPropertyName, e.OldValue, e.NewValue);
			}));

		#endregion // MarkerBrush
		#region MarkerOutline

		internal const string MarkerOutlinePropertyName = "MarkerOutline";
		/// <summary>
		/// Identifies the <see cref="MarkerOutline"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MarkerOutlineProperty = DependencyProperty.Register(GeographicSymbolSeries.MarkerOutlinePropertyName,
			typeof(Brush), typeof(GeographicSymbolSeries), new PropertyMetadata((DependencyObject sender, DependencyPropertyChangedEventArgs e) =>
			{
				(sender as GeographicSymbolSeries).RaisePropertyChanged(GeographicSymbolSeries.MarkerOutlinePropertyName, e.OldValue, e.NewValue);
			}));

		#endregion // MarkerOutline

		#region MaximumMarkers

		internal const string MaximumMarkersPropertyName = "MaximumMarkers";
		/// <summary>
		/// Identifies the <see cref="MaximumMarkers"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MaximumMarkersProperty = DependencyProperty.Register(GeographicSymbolSeries.MaximumMarkersPropertyName,
			typeof(int), typeof(GeographicSymbolSeries), new PropertyMetadata(400, (DependencyObject sender, DependencyPropertyChangedEventArgs e) =>
			{
				(sender as GeographicSymbolSeries).RaisePropertyChanged(GeographicSymbolSeries.MaximumMarkersPropertyName, e.OldValue, e.NewValue);
			}));

		#endregion // MaximumMarkers

		#region MarkerThickness

		internal const string MarkerThicknessPropertyName = "MarkerThickness";
		/// <summary>
		/// Identifies the <see cref="MarkerThickness"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MarkerThicknessProperty = DependencyProperty.Register(GeographicSymbolSeries.MarkerThicknessPropertyName,
			typeof(double), typeof(GeographicSymbolSeries), new PropertyMetadata(DeviceUtils.ToPixelUnits(2.0), (DependencyObject sender, DependencyPropertyChangedEventArgs e) =>
			{
				(sender as GeographicSymbolSeries).RaisePropertyChanged(GeographicSymbolSeries.MarkerThicknessPropertyName, e.OldValue, e.NewValue);
			}));
		#endregion // MarkerThickness

		#region UseLightweightMarkers

		/// <summary>
		/// This property is hidden from the widget surface, and PropertyUpdatedOverride has no case
		/// for it, so a change never reaches the view directly.
		/// </summary>
		[SuppressWidgetMember]
		public bool UseLightweightMarkers
		{
			get
			{
				return (bool)GetValue(GeographicSymbolSeries.UseLightweightMarkersProperty);
			}
			set
			{
				base.SetValue(GeographicSymbolSeries.UseLightweightMarkersProperty, value);
			}
		}
		internal const string UseLightweightMarkersPropertyName = "UseLightweightMarkers";
		public static readonly DependencyProperty UseLightweightMarkersProperty = DependencyProperty.Register(GeographicSymbolSeries.UseLightweightMarkersPropertyName,
			typeof(bool), typeof(GeographicSymbolSeries), new PropertyMetadata(false, (DependencyObject sender, DependencyPropertyChangedEventArgs e) =>
			{
				(sender as GeographicSymbolSeries).RaisePropertyChanged(GeographicSymbolSeries.UseLightweightMarkersPropertyName, e.OldValue, e.NewValue);
			}));
		#endregion //UseLightweightMarkers

		#endregion Properties
	}
}
