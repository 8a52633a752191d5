using Infragistics.Controls.Charts;
using Infragistics.Portable.Components;
using Infragistics.Portable.Components.Data;
using Infragistics.Portable.Graphics.Media;



using Infragistics.Portable.Runtime;


#line 1 "WinForms"


namespace Infragistics.Controls.Maps
{
	/// <summary>
    /// A series that represents a collection of like data items by proportionately sized symbols mapped to a location on earth using lat/long coordinates.
    /// </summary>
    /// <remarks>
    /// <para class="body">
    /// The members for symbols are radius and color.
    /// </para>
    /// <para class="body">
    /// Members of class <see cref="Win.DataVisualization.GeographicProportionalSymbolSeries"/> are exposed in MXP. <seealso cref="Win.UltraWinMaps.ValueLayer"/>
    /// can contain <see cref="Win.DataVisualization.GeographicProportionalSymbolSeries"/>. Use the MxpPaths below to add and configure a
    /// <see cref="Win.DataVisualization.GeographicProportionalSymbolSeries"/> from the Map Designer UI.
    /// The Path for a <see cref="Win.DataVisualization.GeographicProportionalSymbolSeries"/> object within a <see cref="Win.UltraWinMaps.ValueLayer"/> is:
    /// <c>FeatureLayers->Layer i->MapSeries->Series->GeographicProportionalSymbolSeries</c>.<br></br>
    /// <code>Series.YMemberPath</code>
    /// <code>Series.XMemberPath</code>
    /// <code>Series.XAxis.Stroke</code>
    /// <code>Series.YAxis.Stroke</code>
    /// <code>Series.MarkerThickness</code>
    /// <code>Series.MarkerType</code>
    /// <code>Series.MarkerTemplate</code>
    /// <code>Series.MarkerBrush</code>
    /// <code>Series.MarkerOutline</code>
    /// <code>Series.ShowDefaultTooltip</code>
    /// <code>Series.TooltipTemplate</code>
    /// <code>Series.ToolTip</code>
    /// <code>Series.Radius</code>
    /// <code>Series.RadiusScale</code>
    /// <code>Series.FillMemberPath</code>
    /// <code>Series.FillScale</code>
    /// <code>Series.LabelMemberPath</code>
    /// <code>Series.Label</code>
    /// </para>
    /// </remarks>
    /// <example>
    /// <para class="body">
    /// The following example demonstrates how to add a geographic proportional symbol series
    /// to the map, set the data source, members etc.
    /// </para>
    /// <para class="body">
    /// First, we need to declare the geographic proportional symbol series in the XAML
    /// as follows:
    /// </para>
    /// <code lang="xaml">
    /// <Window.Resources>
    ///     <infraGmap:SymbolLayer x:Key="SymbolLayer">
    ///         <infraGmap:GeographicProportionalSymbolSeries
    ///             x:Name="series"
    ///             <b>LatitudeMemberPath="Latitude"
    ///             LongitudeMemberPath="Longitude</b>"
    ///             RadiusMemberPath="Revenue"
    ///             FillMemberPath="Revenue"
    ///             ItemsSource="{StaticResource DataPoints}" />
    ///     </infraGmap:SymbolLayer>
    /// </Window.Resources>
    /// </code>
    /// <para class="body">
    /// Second, we need to add the <see cref="Win.DataVisualization.GeographicProportionalSymbolSeries"/>
    /// to the map via binding to <see cref="Win.DataVisualization.SymbolLayer"/> defined via the XAML above.
    /// </para>
    /// <code lang="xaml">
    /// <infragmap:XamGeographicMap
    ///     x:Name="Map">
    ///     <b><infragmap:XamGeographicMap.Layers></b>
    ///         <b><infragmap:SymbolLayer DataContext="{StaticResource SymbolLayer}" /></b>
    ///     <b></infragmap:XamGeographicMap.Layers></b>
    /// </infragmap:XamGeographicMap>
    /// </code>
    /// <para class="body">
    /// Lastly, we can iterate the geographic proportional symbol series and add all the symbols
    /// to the proportional symbol layer like this:
    /// </para>
    /// <code lang="xaml">
    /// var layer = (SymbolLayer)Resources["SymbolLayer"];
    /// var series = layer.Series.Item(0);
    /// 
    /// int count = series.ItemCount;
    /// 
    /// for(int i = 0; i < count; i++)
    /// {
    ///     object item = series.ItemAt(i);
    /// }
    /// </code>
    /// </example>
    /// <seealso href="41305200">How to: Customize a Symbol Layer</seealso>
	[Infragistics.Portable.Runtime.WidgetModule("GeographicMap")]
	[Infragistics.Portable.Runtime.TSWidgetIncludeDepends("Infragistics.Controls.Charts.BubbleSeries")]
	[Infragistics.Portable.Runtime.TSEmitModuleDefinitions("IgxBubbleSeriesDynamicModule:igniteui-charts/igx-bubble-series-dynamic-module")]
    internal class GeographicProportionalSymbolSeries : GeographicProportionalSymbolSeriesBase
    {
		
#line 1
/// <summary>
        /// Identifies the <see cref="LatitudeMemberPath"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty LatitudeMemberPathProperty =
			DependencyProperty.Register(nameof(LatitudeMemberPath),
			typeof(string), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(null, (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("LatitudeMemberPath", e.OldValue, e.NewValue)));
		internal const string LatitudeMemberPathPropertyName = "LatitudeMemberPath";
		/// <summary>
        /// Identifies the <see cref="LongitudeMemberPath"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty LongitudeMemberPathProperty =
			DependencyProperty.Register(nameof(LongitudeMemberPath),
			typeof(string), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(null, (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("LongitudeMemberPath", e.OldValue, e.NewValue)));
		internal const string LongitudeMemberPathPropertyName = "LongitudeMemberPath";
		/// <summary>
        /// Identifies the <see cref="MarkerType"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty MarkerTypeProperty =
			DependencyProperty.Register(nameof(MarkerType),
			typeof(MarkerType), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(MarkerType.Automatic, (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("MarkerType", e.OldValue, e.NewValue)));
		internal const string MarkerTypePropertyName = "MarkerType";
		/// <summary>
        /// Identifies the <see cref="MarkerOutlineMode"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty MarkerOutlineModeProperty =
			DependencyProperty.Register(nameof(MarkerOutlineMode),
			typeof(MarkerOutlineMode), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(MarkerOutlineMode.Auto, (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("MarkerOutlineMode", e.OldValue, e.NewValue)));
		internal const string MarkerOutlineModePropertyName = "MarkerOutlineMode";
		/// <summary>
        /// Identifies the <see cref="MarkerFillMode"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty MarkerFillModeProperty =
			DependencyProperty.Register(nameof(MarkerFillMode),
			typeof(MarkerFillMode), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(MarkerFillMode.Auto, (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("MarkerFillMode", e.OldValue, e.NewValue)));
		internal const string MarkerFillModePropertyName = "MarkerFillMode";
		/// <summary>
        /// Identifies the <see cref="MarkerTemplate"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty MarkerTemplateProperty =
			DependencyProperty.Register(nameof(MarkerTemplate),
			typeof(DataTemplate), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(null, (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("MarkerTemplate", e.OldValue, e.NewValue)));
		internal const string MarkerTemplatePropertyName = "MarkerTemplate";
		/// <summary>
        /// Identifies the <see cref="MarkerBrush"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty MarkerBrushProperty =
			DependencyProperty.Register(nameof(MarkerBrush),
			typeof(Brush), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(null, (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("MarkerBrush", e.OldValue, e.NewValue)));
		internal const string MarkerBrushPropertyName = "MarkerBrush";
		/// <summary>
        /// Identifies the <see cref="MarkerOutline"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty MarkerOutlineProperty =
			DependencyProperty.Register(nameof(MarkerOutline),
			typeof(Brush), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(null, (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("MarkerOutline", e.OldValue, e.NewValue)));
		internal const string MarkerOutlinePropertyName = "MarkerOutline";
		/// <summary>
        /// Identifies the <see cref="MaximumMarkers"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty MaximumMarkersProperty =
			DependencyProperty.Register(nameof(MaximumMarkers),
			typeof(int), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(400, (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("MaximumMarkers", e.OldValue, e.NewValue)));
		/// <summary>
		/// Defaults to 400 markers.
		/// </summary>
		internal const string MaximumMarkersPropertyName = "MaximumMarkers";
		/// <summary>
        /// Identifies the <see cref="RadiusMemberPath"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty RadiusMemberPathProperty =
			DependencyProperty.Register(nameof(RadiusMemberPath),
			typeof(string), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(null, (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("RadiusMemberPath", e.OldValue, e.NewValue)));
		internal const string RadiusMemberPathPropertyName = "RadiusMemberPath";
		/// <summary>
        /// Identifies the <see cref="RadiusScale"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty RadiusScaleProperty =
			DependencyProperty.Register(nameof(RadiusScale),
			typeof(SizeScale), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(null, (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("RadiusScale", e.OldValue, e.NewValue)));
		internal const string RadiusScalePropertyName = "RadiusScale";
		/// <summary>
        /// Identifies the <see cref="LabelMemberPath"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty LabelMemberPathProperty =
			DependencyProperty.Register(nameof(LabelMemberPath),
			typeof(string), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(null, (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("LabelMemberPath", e.OldValue, e.NewValue)));
		internal const string LabelMemberPathPropertyName = "LabelMemberPath";
		/// <summary>
        /// Identifies the <see cref="FillMemberPath"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty FillMemberPathProperty =
			DependencyProperty.Register(nameof(FillMemberPath),
			typeof(string), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(null, (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("FillMemberPath", e.OldValue, e.NewValue)));
		internal const string FillMemberPathPropertyName = "FillMemberPath";
		/// <summary>
        /// Identifies the <see cref="FillScale"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty FillScaleProperty =
			DependencyProperty.Register(nameof(FillScale),
			typeof(BrushScale), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(null, (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("FillScale", e.OldValue, e.NewValue)));
		internal const string FillScalePropertyName = "FillScale";
		/// <summary>
        /// Identifies the <see cref="FillScaleUseGlobalValues"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty FillScaleUseGlobalValuesProperty =
			DependencyProperty.Register(nameof(FillScaleUseGlobalValues),
			typeof(bool), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(false, (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("FillScaleUseGlobalValues", e.OldValue, e.NewValue)));
		internal const string FillScaleUseGlobalValuesPropertyName = "FillScaleUseGlobalValues";
		/// <summary>
        /// Identifies the <see cref="MarkerOutlineUsesFillScale"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty MarkerOutlineUsesFillScaleProperty =
			DependencyProperty.Register(nameof(MarkerOutlineUsesFillScale),
			typeof(bool), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(false, (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("MarkerOutlineUsesFillScale", e.OldValue, e.NewValue)));
		internal const string MarkerOutlineUsesFillScalePropertyName = "MarkerOutlineUsesFillScale";
		/// <summary>
        /// Identifies the <see cref="MarkerOutlineBrightness"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty MarkerOutlineBrightnessProperty =
			DependencyProperty.Register(nameof(MarkerOutlineBrightness),
			typeof(double), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(double.NaN, (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("MarkerOutlineBrightness", e.OldValue, e.NewValue)));
		/// <summary>
		/// NaN is the default for both brightness properties, which distinguishes "not set" from a
		/// brightness of zero.
		/// </summary>
		internal const string MarkerOutlineBrightnessPropertyName = "MarkerOutlineBrightness";
		/// <summary>
        /// Identifies the <see cref="MarkerBrushBrightness"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty MarkerBrushBrightnessProperty =
			DependencyProperty.Register(nameof(MarkerBrushBrightness),
			typeof(double), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(double.NaN, (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("MarkerBrushBrightness", e.OldValue, e.NewValue)));
		internal const string MarkerBrushBrightnessPropertyName = "MarkerBrushBrightness";
		/// <summary>
        /// Identifies the <see cref="MarkerThickness"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty MarkerThicknessProperty =
			DependencyProperty.Register(nameof(MarkerThickness),
			typeof(double), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(Infragistics.Portable.DeviceUtils.ToPixelUnits(2.0), (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("MarkerThickness", e.OldValue, e.NewValue)));
		/// <summary>
		/// Defaults to 2.0 converted through DeviceUtils.ToPixelUnits, so the default thickness
		/// follows the device's units rather than a fixed pixel count.
		/// </summary>
		internal const string MarkerThicknessPropertyName = "MarkerThickness";
		/// <summary>
        /// Identifies the <see cref="RadiusScaleUseGlobalValues"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty RadiusScaleUseGlobalValuesProperty =
			DependencyProperty.Register(nameof(RadiusScaleUseGlobalValues),
			typeof(bool), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(false, (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("RadiusScaleUseGlobalValues", e.OldValue, e.NewValue)));
		internal const string RadiusScaleUseGlobalValuesPropertyName = "RadiusScaleUseGlobalValues";
		/// <summary>
        /// Identifies the <see cref="IsCustomScatterStyleAllowed"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty IsCustomScatterStyleAllowedProperty =
			DependencyProperty.Register(nameof(IsCustomScatterStyleAllowed),
			typeof(bool), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(false, (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("IsCustomScatterStyleAllowed", e.OldValue, e.NewValue)));
		protected internal const string IsCustomScatterStyleAllowedPropertyName = "IsCustomScatterStyleAllowed";
		/// <summary>
        /// Identifies the <see cref="IsCustomScatterMarkerStyleAllowed"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty IsCustomScatterMarkerStyleAllowedProperty =
			DependencyProperty.Register(nameof(IsCustomScatterMarkerStyleAllowed),
			typeof(bool), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(false, (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("IsCustomScatterMarkerStyleAllowed", e.OldValue, e.NewValue)));
		protected internal const string IsCustomScatterMarkerStyleAllowedPropertyName = "IsCustomScatterMarkerStyleAllowed";
		/// <summary>
        /// Identifies the <see cref="ItemSearchMode"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty ItemSearchModeProperty =
			DependencyProperty.Register(nameof(ItemSearchMode),
			typeof(ScatterItemSearchMode), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(ScatterItemSearchMode.Auto, (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("ItemSearchMode", e.OldValue, e.NewValue)));
		internal const string ItemSearchModePropertyName = "ItemSearchMode";
		/// <summary>
        /// Identifies the <see cref="ItemSearchThreshold"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty ItemSearchThresholdProperty =
			DependencyProperty.Register(nameof(ItemSearchThreshold),
			typeof(int), typeof(GeographicProportionalSymbolSeries),
			new PropertyMetadata(10000, (sender, e) => ((GeographicProportionalSymbolSeries)sender).RaisePropertyChanged("ItemSearchThreshold", e.OldValue, e.NewValue)));
		/// <summary>
		/// Defaults to 10000 items.
		/// </summary>
		internal const string ItemSearchThresholdPropertyName = "ItemSearchThreshold";
		/// <summary>
		/// Wraps this instance in the Win.DataVisualization counterpart that is exposed outside the
		/// control.
		/// </summary>
		internal override Win.DataVisualization.Series CreateExternalObject()
		{
			return new Win.DataVisualization.GeographicProportionalSymbolSeries(this);
		}





#region HostedSeries





		/// <summary>
		/// Initializes a new instance of the <see cref="GeographicProportionalSymbolSeries"/> class.
		/// </summary>
		public GeographicProportionalSymbolSeries()
		{
			// Ties default style lookup to this exact type, so styles defined for the base type
			// are not used in its place.
			this.DefaultStyleKey = typeof(GeographicProportionalSymbolSeries);		
		}

		

		/// <summary>
		/// Creates the view of the chart, which is responsible for interpreting the
		/// data model and projection and converting those to visualized points.
		/// </summary>
		protected override SeriesView CreateView()
		{
			// The view created here is the one that OnViewCreated later casts and stores in
			// ProportionalView.
			return new GeographicProportionalSymbolSeriesView(this);
		}



   
#endregion //HostedSeries

#region Overrides

		/// <summary>
		/// Notification that a view instance was created that will be used to visualize this instance of the chart.
		/// </summary>
		/// <param name="view">The view instance that was created.</param>
		protected internal override void OnViewCreated(SeriesView view)
		{
			base.OnViewCreated( view );
			// The view is kept under its concrete type so that the change handlers in
			// PropertyUpdatedOverride can call members specific to the proportional view. The cast
			// fails if CreateView returns any other view type.
			this.ProportionalView = ( GeographicProportionalSymbolSeriesView )view;
		}

		[Infragistics.Portable.Runtime.TSSuppressSynthesizedInitializer]
		internal GeographicProportionalSymbolSeriesView ProportionalView
		{
			get;
			set;
		}

		
        /// <summary>
        /// Overrides the default marker fill opacity to 0.7, so overlapping symbols stay partly
        /// see-through.
        /// </summary>
        protected override double ResolveDefaultMarkerFillOpacity()
        {
            return 0.7;
        }

		
		
#endregion //Overrides

		/// <summary>
		/// Returns a new instance of the default <see cref="ISeries"/> type
		/// that should be used with this type of model.
		/// </summary>
		protected override Infragistics.Controls.Charts.Series CreateSeries()
		{
			// The hosted series is always a BubbleSeries. The casts in PropertyUpdatedOverride
			// rely on this.
			return new BubbleSeries();
		}

		/// <summary>
		/// This property is never assigned in the code here. The hosted series is reached through
		/// HostedSeries instead.
		/// </summary>
		BubbleSeries BubbleSeries
		{
		    get;
			set;
		}

#region LatitudeMemberPath

		/// <summary>
        /// Gets or sets the name of the latitude member path.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The latitude member is used to project the chart data onto a flat
        /// surface.
        /// </para>
        /// <para class="note">
        /// <b>Note:</b> Numeric values are only valid for members containing
        /// latitude values.  Values must be in the range of -90.0 to 90.0.
        /// </para>
        /// </remarks>
        /// <seealso cref="LongitudeMemberPath"/>
		[Infragistics.Portable.Runtime.WFWidgetCategory(Infragistics.Portable.Runtime.WidgetPropertyCategory.Data)]
        public string LatitudeMemberPath
        {
	        get
	        {
		        return (string)this.GetValue(LatitudeMemberPathProperty);
	        }
	        set
	        {
		        this.SetValue(LatitudeMemberPathProperty, value);
	        }
        }

		
#endregion //LatitudeMemberPath

#region LongitudeMemberPath

		/// <summary>
        /// Gets or sets the name of the longitude member path.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The longitude member is used to project the chart data onto a flat
        /// surface.
        /// </para>
        /// <para class="note">
        /// <b>Note:</b> Numeric values are only valid for members containing
        /// longitude values.  Values must be in the range of -180.0 to 180.0.
        /// </para>
        /// </remarks>
        /// <seealso cref="LatitudeMemberPath"/>
		[Infragistics.Portable.Runtime.WFWidgetCategory(Infragistics.Portable.Runtime.WidgetPropertyCategory.Data)]
        public string LongitudeMemberPath
        {
	        get
	        {
		        return (string)this.GetValue(LongitudeMemberPathProperty);
	        }
	        set
	        {
		        this.SetValue(LongitudeMemberPathProperty, value);
	        }
        }

		
#endregion //LongitudeMemberPath

#region MarkerType	

		/// <summary>
        /// Gets or sets the type of the shape of a marker^.
        /// </summary>
        /// <value>A value of the <see cref="MarkerType"/> enumeration. Default is <see cref="MarkerType"/>.Automatic.</value>
        /// <remarks>
        /// <para class="body">
        /// Set this property to entries in the <see cref="MarkerType"/> enumeration to change
        /// the shape of the markers within this series. The property provides a way to override
        /// the <see cref="MarkerType"/> setting on the <see cref="CategoryChart"/>. If you do not
        /// explicitly define it, the series inherits <see cref="MarkerType"/> from its parent chart.
        /// </para>
        /// </remarks>
		[Infragistics.Portable.Runtime.WFWidgetCategory(Infragistics.Portable.Runtime.WidgetPropertyCategory.Appearance)]
        public MarkerType MarkerType
        {
	        get
	        {
		        return (MarkerType)this.GetValue(MarkerTypeProperty);
	        }
	        set
	        {
		        this.SetValue(MarkerTypeProperty, value);
	        }
        }

		
#endregion //MarkerType

#region MarkerOutlineMode

		/// <summary>
        /// Gets or sets the mode which determines the outline color applied to the markers.
        /// </summary>
        /// <value>A value of the <see cref="MarkerOutlineMode"/> enumeration.</value>
        /// <remarks>
        /// <para class="body">
        /// This setting only applies to series that use markers. The mode determines how the outline color of the markers will be resolved from the <see cref="StylingSeries.PaletteIndex"/>. 
        /// </para>
        /// </remarks>
        /// <see cref="MarkerFillMode"/>
		[Infragistics.Portable.Runtime.WidgetDefaultString("auto")]
		[Infragistics.Portable.Runtime.WFWidgetCategory(Infragistics.Portable.Runtime.WidgetPropertyCategory.Appearance)]
        public MarkerOutlineMode MarkerOutlineMode
        {
	        get
	        {
		        return (MarkerOutlineMode)this.GetValue(MarkerOutlineModeProperty);
	        }
	        set
	        {
		        this.SetValue(MarkerOutlineModeProperty, value);
	        }
        }

		
#endregion //MarkerOutlineMode

#region MarkerFillMode

		/// <summary>
        /// Gets or sets the mode which determines the fill color applied to the markers.
        /// </summary>
        /// <value>A value of the <see cref="MarkerFillMode"/> enumeration.</value>
        /// <remarks>
        /// <para class="body">
        /// This setting only applies to series that use markers. The mode determines how the marker fill color is resolved from the <see cref="StylingSeries.PaletteIndex"/>. 
        /// </para>
        /// </remarks>
        /// <seealso cref="MarkerOutlineMode"/>
		[Infragistics.Portable.Runtime.WidgetDefaultString("auto")]
		[Infragistics.Portable.Runtime.WFWidgetCategory(Infragistics.Portable.Runtime.WidgetPropertyCategory.Appearance)]
        public MarkerFillMode MarkerFillMode
        {
	        get
	        {
		        return (MarkerFillMode)this.GetValue(MarkerFillModeProperty);
	        }
	        set
	        {
		        this.SetValue(MarkerFillModeProperty, value);
	        }
        }

		
#endregion //MarkerFillMode

#region MarkerTemplate

		/// <summary>
        /// Gets or sets the DataTemplate to use for markers when not using MarkerType.Auto.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// While other marker styles like only resolve geometry, this allows you to set a DataTemplate
        /// of arbitrary complexity. As a result, you can layout markers
        /// in any way you want. Size appropriately!
        /// </para>
        /// </remarks>
        /// <seealso cref="MarkerType"/>
		[Infragistics.Portable.Runtime.WFWidgetCategory(Infragistics.Portable.Runtime.WidgetPropertyCategory.Behavior)]
        public DataTemplate MarkerTemplate
        {
	        get
	        {
		        return (DataTemplate)this.GetValue(MarkerTemplateProperty);
	        }
	        set
	        {
		        this.SetValue(MarkerTemplateProperty, value);
	        }
        }

		
#endregion //MarkerTemplate

#region MarkerBrush

		/// <summary>
        /// Gets or sets the Brush to use to fill the interioir of markers.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// When MarkerBrush is not set then the FillBrush will be set on the markers.
        /// </para>
        /// </remarks>
		[Infragistics.Portable.Runtime.WFWidgetCategory(Infragistics.Portable.Runtime.WidgetPropertyCategory.Appearance)]
        public Brush MarkerBrush
        {
	        get
	        {
		        return (Brush)this.GetValue(MarkerBrushProperty);
	        }
	        set
	        {
		        this.SetValue(MarkerBrushProperty, value);
	        }
        }

		
#endregion //MarkerBrush

#region MarkerOutline

		/// <summary>
        /// Gets or sets the Brush to use to stroke / outline markers.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// When MarkerOutline is not set then the Stroke will be set on the markers.
        /// </para>
        /// </remarks>
		[Infragistics.Portable.Runtime.WFWidgetCategory(Infragistics.Portable.Runtime.WidgetPropertyCategory.Appearance)]
        public Brush MarkerOutline
        {
	        get
	        {
		        return (Brush)this.GetValue(MarkerOutlineProperty);
	        }
	        set
	        {
		        this.SetValue(MarkerOutlineProperty, value);
	        }
        }

		
#endregion //MarkerOutline

#region MaximumMarkers

		/// <summary>
        /// Gets or sets the maximum number of markers (and actual data points) that should be displayed in the chart. 
        /// </summary>
        /// <value>An integer.</value>
        /// <remarks>
        /// <para class="body">
        /// <b>MaximumMarkers</b> is similar to <b>ItemSearchThreshold</b>, but instead of dynamically updating the threshold based on
        /// the performance of the user's machine, it uses the constant specified by the user.
        /// </para>
        /// </remarks>
        /// <seealso cref="ItemSearchThreshold">ItemSearchThreshold Property</seealso>
		[Infragistics.Portable.Runtime.WidgetDefaultNumber(400d)]
		[Infragistics.Portable.Runtime.WFWidgetCategory(Infragistics.Portable.Runtime.WidgetPropertyCategory.Behavior)]
        public int MaximumMarkers
        {
	        get
	        {
		        return (int)this.GetValue(MaximumMarkersProperty);
	        }
	        set
	        {
		        this.SetValue(MaximumMarkersProperty, value);
	        }
        }

		
#endregion //MaximumMarkers

#region RadiusMemberPath

		/// <summary>
        /// Gets or sets the name of the member path for determining marker radius.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// <seealso cref="RadiusMemberPath"/> is used with the <see cref="RadiusScale"/> to create star size bindings.
        /// </para>
        /// </remarks>
		[Infragistics.Portable.Runtime.WFWidgetCategory(Infragistics.Portable.Runtime.WidgetPropertyCategory.Data)]
        public string RadiusMemberPath
        {
	        get
	        {
		        return (string)this.GetValue(RadiusMemberPathProperty);
	        }
	        set
	        {
		        this.SetValue(RadiusMemberPathProperty, value);
	        }
        }

		
#endregion //RadiusMemberPath

#region RadiusScale

		/// <summary>
        /// Gets or sets the RadiusScale
        /// </summary>
        /// <remarks>
        /// <para class="body">RadiusScale is used with the <see cref="RadiusMemberPath"/> to create star size bindings.</para>
        /// </remarks>
		[Infragistics.Portable.Runtime.WFWidgetCategory(Infragistics.Portable.Runtime.WidgetPropertyCategory.Behavior)]
        public SizeScale RadiusScale
        {
	        get
	        {
		        return (SizeScale)this.GetValue(RadiusScaleProperty);
	        }
	        set
	        {
		        this.SetValue(RadiusScaleProperty, value);
	        }
        }

		
#endregion //RadiusScale

#region LabelMemberPath

		/// <summary>
        /// Gets or sets the member name to use for the visible labels.
        /// </summary>
        /// <value>A <see cref="System.String"/>. This value names the member
        /// within the data source to which <see cref="CategoryChart"/> should
        /// bind for the series' labels.</value>
        /// <remarks>This property identifies the model member, or path through
        /// a set of model members, that <see cref="CategoryChart"/> accesses to
        /// create data labels for the series.
        /// <para class="body">Labels appear unless the
        /// <see cref="CategoryChart"/>.<see cref="CategoryChart.ShowSeriesLabels"/>
        /// property is set to <b>False</b>, in which case
        /// <see cref="CategoryChart"/> hides the labeling controls.</para>
        /// </remarks>
		[Infragistics.Portable.Runtime.WFWidgetCategory(Infragistics.Portable.Runtime.WidgetPropertyCategory.Data)]
        public string LabelMemberPath
        {
	        get
	        {
		        return (string)this.GetValue(LabelMemberPathProperty);
	        }
	        set
	        {
		        this.SetValue(LabelMemberPathProperty, value);
	        }
        }

		
#endregion //LabelMemberPath

#region FillMemberPath

		/// <summary>
        /// Gets or sets the name of the member path for determining marker FillBrush.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// <seealso cref="FillMemberPath"/> is used with the <see cref="FillScale"/> to create star opacity bindings.
        /// </para>
        /// </remarks>
		[Infragistics.Portable.Runtime.WFWidgetCategory(Infragistics.Portable.Runtime.WidgetPropertyCategory.Data)]
        public string FillMemberPath
        {
	        get
	        {
		        return (string)this.GetValue(FillMemberPathProperty);
	        }
	        set
	        {
		        this.SetValue(FillMemberPathProperty, value);
	        }
        }

		
#endregion //FillMemberPath

#region FillScale

		/// <summary>
        /// Gets or sets the FillScale
        /// </summary>
        /// <remarks>
        /// <para class="body">FillScale is used with the <see cref="FillMemberPath"/> to create star opacity bindings.</para>
        /// </remarks>
		[Infragistics.Portable.Runtime.WFWidgetCategory(Infragistics.Portable.Runtime.WidgetPropertyCategory.Behavior)]
        public BrushScale FillScale
        {
	        get
	        {
		        return (BrushScale)this.GetValue(FillScaleProperty);
	        }
	        set
	        {
		        this.SetValue(FillScaleProperty, value);
	        }
        }

		
#endregion //FillScale

#region FillScaleUseGlobalValues

		
        /// <summary>
        /// Gets or sets whether to use global values for fill members.
        /// </summary>
        /// <remarks>
        /// <para class="body">FillScaleUseGlobalValues causes the maximum and minimum values of the fill members to be updated accross all series that share the same <see cref="Win.DataVisualization.DataChart.FillScale"/> object. </para>
        /// </remarks>
		[Infragistics.Portable.Runtime.WFWidgetDesignTimeHidden]
        public bool FillScaleUseGlobalValues
        {
	        get
	        {
		        return (bool)this.GetValue(FillScaleUseGlobalValuesProperty);
	        }
	        set
	        {
		        this.SetValue(FillScaleUseGlobalValuesProperty, value);
	        }
        }

		

#endregion //FillScaleUseGlobalValues

#region MarkerOutlineUsesFillScale

		/// <summary>
        /// Gets or sets the whether to use the <see cref="FillScale"/> to resolve the <see cref="MarkerOutline"/> color.
        /// </summary>
        /// <remarks>
        /// <para class="body">MarkerOutlineUsesFillScale causes the outline color to to use the <see cref="FillScale"/>. 
		/// The fill color is used as starting point for blending adjacent colors from the <see cref="FillScale"/>. 
		/// The outline is resolved using a color based on the same value. 
		/// If <see cref="FillScaleUseGlobalValues"/> is set to <b>False</b>, 
		/// the minimum and maximum property values of each series have to be resolved if the member exists.
		/// </para>
        /// </remarks>
		[Infragistics.Portable.Runtime.WFWidgetDesignTimeHidden]
        public bool MarkerOutlineUsesFillScale
        {
	        get
	        {
		        return (bool)this.GetValue(MarkerOutlineUsesFillScaleProperty);
	        }
	        set
	        {
		        this.SetValue(MarkerOutlineUsesFillScaleProperty, value);
	        }
        }

		

#endregion //MarkerOutlineUsesFillScale

#region MarkerOutlineBrightness

		/// <summary>
        /// Gets or sets the brightness to apply to the <see cref="MarkerOutline"/> color.
        /// </summary>
		[Infragistics.Portable.Runtime.WFWidgetDesignTimeHidden]
        public double MarkerOutlineBrightness
        {
	        get
	        {
		        return (double)this.GetValue(MarkerOutlineBrightnessProperty);
	        }
	        set
	        {
		        this.SetValue(MarkerOutlineBrightnessProperty, value);
	        }
        }

		

#endregion //MarkerOutlineBrightness

#region MarkerBrushBrightness

		/// <summary>
        /// Gets or sets the brightness to apply to the <see cref="MarkerBrush"/> color.
        /// </summary>
		[Infragistics.Portable.Runtime.WFWidgetDesignTimeHidden]
        public double MarkerBrushBrightness
        {
	        get
	        {
		        return (double)this.GetValue(MarkerBrushBrightnessProperty);
	        }
	        set
	        {
		        this.SetValue(MarkerBrushBrightnessProperty, value);
	        }
        }

		

#endregion //MarkerBrushBrightness

#region MarkerThickness

		/// <summary>
        /// Gets or set the thickness to use when stroking <see cref="OutlineMode"/> outlines. This value is provided as an option, because the canvas is scaled with resolution.
        /// </summary>
		[Infragistics.Portable.Runtime.WFWidgetCategory(Infragistics.Portable.Runtime.WidgetPropertyCategory.Appearance)]
        public double MarkerThickness
        {
	        get
	        {
		        return (double)this.GetValue(MarkerThicknessProperty);
	        }
	        set
	        {
		        this.SetValue(MarkerThicknessProperty, value);
	        }
        }

		
		/// <summary>
		/// The resolved thickness is MarkerThickness as set, with no further adjustment in this
		/// class.
		/// </summary>
		protected internal override double GetResolvedMarkerThickness()
		{
			return this.MarkerThickness;
		}
#endregion //MarkerThickness

#region RadiusScaleUseGlobalValues

		
        /// <summary>
        /// Gets or sets whether to use global values for radius definition.
        /// </summary>
        /// <remarks>
        /// <para class="body">RadiusScaleUseGlobalValues causes the maximum and minimum values of the fill members to be updated accross all series that share the same RadiusScale object. </para>
        /// </remarks>
		[Infragistics.Portable.Runtime.WFWidgetDesignTimeHidden]
        public bool RadiusScaleUseGlobalValues
        {
	        get
	        {
		        return (bool)this.GetValue(RadiusScaleUseGlobalValuesProperty);
	        }
	        set
	        {
		        this.SetValue(RadiusScaleUseGlobalValuesProperty, value);
	        }
        }

		

#endregion //RadiusScaleUseGlobalValues

#region IsCustomScatterStyleAllowed

        /// <summary>
        /// Gets or sets whether the user is allowed to customize the marker under the cursor using a right click.
        /// </summary>
        /// <value>A <see cref="System.Boolean"/>.</value>
        /// <remarks>
        /// <para class="body">
        /// Marker style overrides allow the user to customize the color and outline of the marker under the cursor using right click.
        /// If 'Pitstop' toolbar is enabled the marker style is synced with user interaction on the toolbar as well.
        /// </para>
        /// <para class="body">
        /// Registering to AssigningScatterStyle event allows overriding the default marker style overrides.
        /// IsCustomScatterStyleAllowed must be true for the style override to take effect.
        /// </para>
        /// <para class="body">
        /// 1. The marker style override affects one marker only.Each marker requiring different style than the current style must be assigned new style in the event handler.
        /// 2. The default behavior of right-click is later than the AssignStyleOverride event.
        /// Therefore it may reset the style overrides that were done by the AssignStyleOverride event handler.
        /// This may occur when the application is opened, going from landscape to portrait and vice-a-versa, resizing the chart etc.
        /// </para>
        /// <para class="note">
        /// <b>Note:</b> This feature can not be used in conjunction with ColorScale or it will trigger an exception.
        /// </para>
        /// </remarks>
		/// <seealso cref="IsCustomScatterStyleAllowed"/>
		/// <seealso cref="IsCustomScatterMarkerStyleAllowed"/>
		/// <seealso cref="AssigningScatterStyle"/>
		/// <seealso cref="AssigningScatterMarkerStyle"/>
		/// <seealso cref="ScatterStyleOverride"/>
		/// <seealso cref="ScatterMarkerStyleOverride"/>
		[Infragistics.Portable.Runtime.WidgetDefaultBoolean(false)]
		[Infragistics.Portable.Runtime.WFWidgetCategory(Infragistics.Portable.Runtime.WidgetPropertyCategory.Misc)]
		public bool IsCustomScatterStyleAllowed
		{
			get
			{
				return (bool)GetValue(IsCustomScatterStyleAllowedProperty);
			}
			set
			{
				SetValue(IsCustomScatterStyleAllowedProperty, value);
			}
		}

		
#endregion //IsCustomScatterStyleAllowed

#region IsCustomScatterMarkerStyleAllowed

        /// <summary>
        /// Gets or sets whether the user is allowed to customize the marker under the cursor using a right click.
        /// </summary>
        /// <value>A <see cref="System.Boolean"/>.</value>
        /// <remarks>
        /// <para class="body">
        /// Marker style overrides allow the user to customize the color and outline of the marker under the cursor using right click.
        /// If 'Pitstop' toolbar is enabled the marker style is synced with user interaction on the toolbar as well.
        /// </para>
        /// <para class="body">
        /// Registering to AssigningScatterMarkerStyle event allows overriding the default marker style overrides.
        /// IsCustomScatterStyleAllowed must be true for the style override to take effect.
        /// </para>
        /// <para class="body">
        /// 1. The marker style override affects one marker only.Each marker requiring different style than the current style must be assigned new style in the event handler.
        /// 2. The default behavior of right-click is later than the AssignStyleOverride event.
        /// Therefore it may reset the style overrides that were done by the AssignStyleOverride event handler.
        /// This may occur when the application is opened, going from landscape to portrait and vice-a-versa, resizing the chart etc.
        /// </para>
        /// <para class="note">
        /// <b>Note:</b> This feature can not be used in conjunction with ColorScale or it will trigger an exception.
        /// </para>
        /// </remarks>
		/// <seealso cref="IsCustomScatterStyleAllowed"/>
		/// <seealso cref="IsCustomScatterMarkerStyleAllowed"/>
		/// <seealso cref="AssigningScatterStyle"/>
		/// <seealso cref="AssigningScatterMarkerStyle"/>
		/// <seealso cref="ScatterStyleOverride"/>
		/// <seealso cref="ScatterMarkerStyleOverride"/>
		[Infragistics.Portable.Runtime.WidgetDefaultBoolean(false)]
		[Infragistics.Portable.Runtime.WFWidgetCategory(Infragistics.Portable.Runtime.WidgetPropertyCategory.Misc)]
		public bool IsCustomScatterMarkerStyleAllowed
		{
			get
			{
				return (bool)GetValue(IsCustomScatterMarkerStyleAllowedProperty);
			}
			set
			{
				SetValue(IsCustomScatterMarkerStyleAllowedProperty, value);
			}
		}

		
		/// <summary>
		/// Gets whether the user is allowed to customize the marker under the cursor using a right click.
		/// </summary>
		/// <value>A <see cref="System.Boolean"/>.</value>
		/// <remarks>
		/// <para class="body">
		/// Marker style overrides allow the user to customize the color and outline of the marker under the cursor using right click.
		/// If 'Pitstop' toolbar is enabled the marker style is synced with user interaction on the toolbar as well.
		/// </para>
		/// <para class="body">
		/// Registering to AssigningScatterStyle event allows overriding the default marker style overrides.
		/// IsCustomScatterStyleAllowed must be true for the style override to take effect.
		/// </para>
		/// <para class="body">
		/// 1. The marker style override affects one marker only.Each marker requiring different style than the current style must be assigned new style in the event handler.
		/// 2. The default behavior of right-click is later than the AssignStyleOverride event.
		/// Therefore it may reset the style overrides that were done by the AssignStyleOverride event handler.
		/// This may occur when the application is opened, going from landscape to portrait and vice-a-versa, resizing the chart etc.
		/// </para>
		/// <para class="note">
		/// <b>Note:</b> This feature can not be used in conjunction with ColorScale or it will trigger an exception.
		/// </para>
		/// </remarks>
		
		protected bool ActualIsCustomScatterStyleAllowed
		{
			get
			{
				return this.actualIsCustomScatterStyleAllowed;
			}
			private set
			{
				this.actualIsCustomScatterStyleAllowed = value;
			}
		}
		/// <summary>
		/// Backing field for the Actual value. It changes only when IsCustomScatterStyleAllowed
		/// changes, and it is false until then.
		/// </summary>
		private bool actualIsCustomScatterStyleAllowed;

		
		/// <summary>
		/// Gets whether the user is allowed to customize the marker under the cursor using a right click.
		/// </summary>
		/// <value>A <see cref="System.Boolean"/>.</value>
		/// <remarks>
		/// <para class="body">
		/// Marker style overrides allow the user to customize the color and outline of the marker under the cursor using right click.
		/// If 'Pitstop' toolbar is enabled the marker style is synced with user interaction on the toolbar as well.
		/// </para>
		/// <para class="body">
		/// Registering to AssigningScatterStyle event allows overriding the default marker style overrides.
		/// IsCustomScatterStyleAllowed must be true for the style override to take effect.
		/// </para>
		/// <para class="body">
		/// 1. The marker style override affects one marker only.Each marker requiring different style than the current style must be assigned new style in the event handler.
		/// 2. The default behavior of right-click is later than the AssignStyleOverride event.
		/// Therefore it may reset the style overrides that were done by the AssignStyleOverride event handler.
		/// This may occur when the application is opened, going from landscape to portrait and vice-a-versa, resizing the chart etc.
		/// </para>
		/// <para class="note">
		/// <b>Note:</b> This feature can not be used in conjunction with ColorScale or it will trigger an exception.
		/// </para>
		/// </remarks>
		
		protected bool ActualIsCustomScatterMarkerStyleAllowed
		{
			get
			{
				return this.actualIsCustomScatterMarkerStyleAllowed;
			}
			private set
			{
				this.actualIsCustomScatterMarkerStyleAllowed = value;
			}
		}
		/// <summary>
		/// Backing field for the Actual value. It changes only when
		/// IsCustomScatterMarkerStyleAllowed changes.
		/// </summary>
		private bool actualIsCustomScatterMarkerStyleAllowed;
		
		/// <summary>
        /// Gets whether the series uses highlighting.
        /// </summary>
        /// <value>A value of type <b>Boolean</b>. True for supported series types when <see cref="IsScatterStyleOverridesAllowed"/> and <see cref="IsScatterMarkerStyleOverridesAllowed"/> is enabled.</value>
        /// <remarks>
        /// <para class="body">
        /// This property is read-only and indicates series support of highlighting.
        /// Returns <b>true</b> (the series uses hightlighting) for ScatterSeries, ScatterAreaSeries, XyContourSeries, GeographicSymbolSeries, GeographicContourLineSeries, GeographicSymbolSeries types.
        /// </para>
        /// <para class="note">
        /// <b>Note:</b> This feature can not be used in conjunction with ColorScale or it will trigger an exception.
        /// </para>
        /// </remarks>
		protected override bool IsHighlightingSupported
		{
			get
			{
				// This series always reports that it supports highlighting.
				return true;
			}
		}
		
#endregion //IsCustomScatterMarkerStyleAllowed

#region AssigningScatterStyle

		/// <summary>
        /// Occurs before scatter style is applied to data.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// To access certain properties like Style, MarkerStyle, etc, the declared type of the sender argument
        /// of the event handler should be cast to ScatterSeries.
        /// </para>
        /// <para class="body">
        /// AssigningScatterStyle event will only fire for implementations of ScatterBase
        /// </para>
        /// <para class="note">
        /// <b>Note:</b> This feature can not be used in conjunction with ColorScale or it will trigger an exception.
        /// </para>
        /// </remarks>
        /// <seealso cref="AssigningScatterMarkerStyle"/>
        /// <seealso cref="AssigningScatterStyle"/>
        /// <seealso cref="ScatterStyleOverride"/>
        /// <seealso cref="ScatterMarkerStyleOverride"/>
        /// <seealso cref="IsCustomScatterStyleAllowed"/>
        /// <seealso cref="IsCustomScatterMarkerStyleAllowed"/>
		[Infragistics.Portable.Runtime.WidgetHighFrequencyEvent]
		public event AssigningScatterStyleEventHandler AssigningScatterStyle;
		#endregion //AssigningScatterStyle

#region AssigningScatterMarkerStyle

		/// <summary>
        /// Occurs before scatter marker style is applied to data.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// To access certain properties like Style, MarkerStyle, etc, the declared type of the sender argument
        /// of the event handler should be cast to ScatterSeries.
        /// </para>
        /// <para class="body">
        /// AssigningScatterMarkerStyle event will only fire for implementations of ScatterBase
        /// </para>
        /// <para class="note">
        /// <b>Note:</b> This feature can not be used in conjunction with ColorScale or it will trigger an exception.
        /// </para>
        /// </remarks>
        /// <seealso cref="AssigningScatterMarkerStyle"/>
        /// <seealso cref="AssigningScatterStyle"/>
        /// <seealso cref="ScatterStyleOverride"/>
        /// <seealso cref="ScatterMarkerStyleOverride"/>
        /// <seealso cref="IsCustomScatterStyleAllowed"/>
        /// <seealso cref="IsCustomScatterMarkerStyleAllowed"/>
		[Infragistics.Portable.Runtime.WidgetHighFrequencyEvent]
        public event AssigningScatterMarkerStyleEventHandler AssigningScatterMarkerStyle;
		#endregion //AssigningScatterMarkerStyle

#region ItemSearchMode

		/// <summary>
        /// Gets or sets the threshold that the Chart uses to determine if dynamic search is on or off.
        /// </summary>
        /// <value>A value of type <see cref="ScatterItemSearchMode"/>.</value>
        /// <remarks>
        /// <para class="body">
        /// ItemSearchMode determines if the chart will dynamically optimize the
        /// search criteria for data in relation to the <see cref="ItemSearchThreshold"/> property.
        /// The ItemSearchMode property can be used to override this dynamic setting.
        /// If the the value of <see cref="ScatterItemSearchMode"/> is ForceOn, then the search will be on
        /// even for a small number of data points.
        /// If the value is ForceOff, then the search will always be off, even if
        /// the series contains a large number of data points.
        /// </para>
        /// <para class="body">
        /// A marker can be displayed by setting the
        /// <see cref="ScatterBase.MarkerType"/> to one of the values in the
        /// <see cref="MarkerType"/> enumeration.
        /// If the markers are not visible, then dynamic search may be enabled
        /// and it may improve performance.
        /// </para>
        /// <para class="note">
        /// <b>Note:</b> The default value of this property is <b>Auto</b>.
        /// <b>ItemSearchThreshold</b> default value is 10000.
        /// </para>
        /// <para class="note">
        /// <b>Note:</b> Dynamic search speeds up rendering performance for a chart which
        /// has a scatter based series with a large number of data items.
        /// If marker style is set to convey information about the data,
        /// then the search should be turned off.
        /// </para>
        /// </remarks>
        /// <seealso cref="ItemSearchThreshold">ItemSearchThreshold Property</seealso>
		[Infragistics.Portable.Runtime.WidgetDefaultString("auto")]
		[Infragistics.Portable.Runtime.WFWidgetCategory(Infragistics.Portable.Runtime.WidgetPropertyCategory.Behavior)]
		public ScatterItemSearchMode ItemSearchMode
		{
			get
			{
				return (ScatterItemSearchMode)GetValue(ItemSearchModeProperty);
			}
			set
			{
				SetValue(ItemSearchModeProperty, value);
			}
		}

		
#endregion //ItemSearchMode

#region ItemSearchThreshold

        /// <summary>
        /// Gets or sets the data threshold value that determines if dynamic search is on or off.
        /// </summary>
        /// <value>An integer.</value>
        /// <remarks>
        /// <para class="body">
        /// ItemSearchThreshold property sets a threshold value that determines
        /// whether the markers will be searched dynamically when the series is rendered.
        /// </para>
        /// <para class="body">
        /// In case of BubbleSeries or ScatterSeries, certain markers can be removed from the chart for optimization.
        /// Such optimization is performed dynamically based on the performance time of the previous rendering.
        /// This optimization is initiated when the number of data objects exceeds the threshold value set by this property.
        /// The performance and appearance of the chart may vary based on the number of data points and the threshold value.
        /// </para>
        /// </remarks>
        /// <seealso cref="CategoryItemSearchMode">ItemSearchThreshold Property</seealso>
		[Infragistics.Portable.Runtime.WidgetDefaultNumber(10000d)]
		[Infragistics.Portable.Runtime.WFWidgetCategory(Infragistics.Portable.Runtime.WidgetPropertyCategory.Behavior)]
        public int ItemSearchThreshold
        {
	        get
	        {
		        return (int)this.GetValue(ItemSearchThresholdProperty);
	        }
	        set
	        {
		        this.SetValue(ItemSearchThresholdProperty, value);
	        }
        }

		
#endregion //ItemSearchThreshold
#region PropertyUpdated


		/// <summary>
		/// Called when a property has been assigned a value.
		/// </summary>
		/// <param name="sender">The object whose property value was updated.</param>
		/// <param name="propertyName">The name of the property that was updated.</param>
		/// <param name="oldValue">The previous value of the property. Will be null if the property had no previous value.</param>
		/// <param name="newValue">The new value of the property.</param>
		protected override void PropertyUpdatedOverride( object sender, string propertyName, object oldValue, object newValue )
		{
			// The base class handles the change first, and only then is the change forwarded to
			// the view or to the hosted series. Forwarding therefore sees any state the base class
			// has just updated.
			base.PropertyUpdatedOverride( sender, propertyName, oldValue, newValue );
			switch ( propertyName )
			{
				// "SeriesViewer", "XAxis" and "YAxis" are names of properties defined outside this
				// class, so they are matched as literals. Every branch that calls into
				// ProportionalView needs OnViewCreated to have run first, or it dereferences null.
				case "SeriesViewer":
					this.ProportionalView.OnSeriesViewerUpdated();
					break;


				// The hosted series is cast to BubbleSeries and then to MarkerSeries. This holds
				// only while CreateSeries returns a BubbleSeries; any other hosted type throws an
				// InvalidCastException here.
				case MarkerOutlineModePropertyName:
					((MarkerSeries)(BubbleSeries)this.HostedSeries).MarkerOutlineMode = this.MarkerOutlineMode;
					break;


				case MarkerFillModePropertyName:
					((MarkerSeries)(BubbleSeries)this.HostedSeries).MarkerFillMode = this.MarkerFillMode;
					break;

				case LongitudeMemberPathPropertyName:
					this.ProportionalView.OnLongitudeMemberPathUpdated();
					break;

				case LatitudeMemberPathPropertyName:
					this.ProportionalView.OnLatitudeMemberPathUpdated();
					break;

				case MarkerTypePropertyName:
					this.ProportionalView.OnMarkerTypeUpdated();
					break;
		
				case MarkerTemplatePropertyName:
					this.ProportionalView.OnMarkerTemplateUpdated();
					break;

				case MarkerThicknessPropertyName:
					this.ProportionalView.OnMarkerThicknessUpdated();
					break;

				case MaximumMarkersPropertyName:
					this.ProportionalView.OnMaximumMarkersUpdated();
					break;
				case "XAxis":
					this.ProportionalView.OnXAxisUpdated();
					break;
				case "YAxis":
					this.ProportionalView.OnYAxisUpdated();
					break;

				case MarkerBrushPropertyName:
					this.ProportionalView.OnMarkerBrushUpdated();
					break;

				case MarkerOutlinePropertyName:
					this.ProportionalView.OnMarkerOutlineUpdated();
					break;

				case RadiusMemberPathPropertyName:
					this.ProportionalView.RadiusMemberPathUpdated();
					break;

				case RadiusScalePropertyName:
					this.ProportionalView.RadiusScaleUpdated();
					break;

				case RadiusScaleUseGlobalValuesPropertyName:
					this.ProportionalView.RadiusScaleUseGlobalValuesUpdated();
					break;

				case LabelMemberPathPropertyName:
					this.ProportionalView.LabelMemberPathUpdated();
					break;

				case FillMemberPathPropertyName:
					this.ProportionalView.FillMemberPathUpdated();
					break;

				case FillScalePropertyName:
					this.ProportionalView.FillScaleUpdated();
					break;

				case FillScaleUseGlobalValuesPropertyName:
					this.ProportionalView.FillScaleUseGlobalValuesUpdated();
					break;

				case MarkerOutlineUsesFillScalePropertyName:
					this.ProportionalView.MarkerOutlineUsesFillScaleUpdated();
					break;

				case MarkerOutlineBrightnessPropertyName:
					this.ProportionalView.MarkerOutlineBrightnessUpdated();
					break;

				case MarkerBrushBrightnessPropertyName:
					this.ProportionalView.MarkerBrushBrightnessUpdated();
					break;

				// Mirrors the flag onto the hosted series and into the Actual value, then
				// subscribes or unsubscribes the forwarding handler so that only the setting
				// actually assigned decides whether the AssigningScatterStyle event of this series
				// can fire. A repeated assignment of true is not deduplicated here; whether it
				// raises a change notification at all depends on the dependency property system.
				case IsCustomScatterStyleAllowedPropertyName:
					((ScatterBase)this.HostedSeries).IsCustomScatterStyleAllowed = this.IsCustomScatterStyleAllowed;
					this.ActualIsCustomScatterStyleAllowed = this.IsCustomScatterStyleAllowed;
					if (this.IsCustomScatterStyleAllowed)
						((ScatterBase)this.HostedSeries).AssigningScatterStyle += this.GeographicSymbolSeries_AssigningScatterStyle;
					else
						((ScatterBase)this.HostedSeries).AssigningScatterStyle -= this.GeographicSymbolSeries_AssigningScatterStyle;
					break;

				// The subscribe or unsubscribe decision in this case reads
				// IsCustomScatterMarkerStyleAllowed. Forwarding of AssigningScatterMarkerStyle
				// therefore follows the marker style flag at the moment this property changes.
				case IsCustomScatterMarkerStyleAllowedPropertyName:
					((ScatterBase)this.HostedSeries).IsCustomScatterMarkerStyleAllowed = this.IsCustomScatterMarkerStyleAllowed;
					this.ActualIsCustomScatterMarkerStyleAllowed = this.IsCustomScatterMarkerStyleAllowed;
					if (this.IsCustomScatterMarkerStyleAllowed)
						((ScatterBase)this.HostedSeries).AssigningScatterMarkerStyle += this.GeographicSymbolSeries_AssigningScatterMarkerStyle;
					else
						((ScatterBase)this.HostedSeries).AssigningScatterMarkerStyle -= this.GeographicSymbolSeries_AssigningScatterMarkerStyle;
					break;

				// The item search settings are pushed straight onto the hosted ScatterBase rather
				// than going through the view. The hosted series therefore keeps its own defaults
				// until these properties change on this series.
				case ItemSearchModePropertyName:
					((ScatterBase)this.HostedSeries).ItemSearchMode = this.ItemSearchMode;
					break;

				case ItemSearchThresholdPropertyName:
					((ScatterBase)this.HostedSeries).ItemSearchThreshold = this.ItemSearchThreshold;
					break;
			}
		}
#endregion //PropertyUpdated
		/// <summary>
		/// Re-raises the hosted series' event with this series as the sender. Handlers attached to
		/// this series then receive the map series, not the internal BubbleSeries. Nothing is
		/// raised when no handler is attached.
		/// </summary>
		private void GeographicSymbolSeries_AssigningScatterStyle(object sender, AssigningScatterStyleEventArgs args)
		{
			if (this.AssigningScatterStyle != null)
				this.AssigningScatterStyle(this, args);
		}

		/// <summary>
		/// Re-raises the hosted marker style event with this series as the sender. The args object
		/// is passed through unchanged, so changes a handler makes reach the hosted series.
		/// </summary>
		private void GeographicSymbolSeries_AssigningScatterMarkerStyle(object sender, AssigningScatterMarkerStyleEventArgs args)
		{
			if (this.AssigningScatterMarkerStyle != null)
				this.AssigningScatterMarkerStyle(this, args);
		}

		/// <summary>
		/// Extends the base tooltip info with the longitude value of the item and then its latitude
		/// value, in that order. When the context has no item, the base info is returned unchanged.
		/// </summary>
		internal override Infragistics.Win.DataVisualization.DefaultTooltipInfo GetDefaultTooltipInfo(DataContext context)
		{
			var info = base.GetDefaultTooltipInfo(context);
		
			var item = context.Item;

			// With no data item there is nothing to interrogate, so the coordinate entries are
			// skipped.
			if (item == null)
				return info;

			info.InterrogateAndAdd(this.LongitudeMemberPath, item);
			info.InterrogateAndAdd(this.LatitudeMemberPath, item);

			return info;
		}
	}
}
