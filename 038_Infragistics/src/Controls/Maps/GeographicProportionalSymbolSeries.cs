namespace Infragistics.Controls.Maps
{
	/// <summary>
	/// Represents a series in a geographic map that displays geographic coordinates combined with data points that are rendered with a symbol of varying sizes and colors.
	/// </summary>
	/// <seealso cref="Infragistics.Controls.Maps.GeographicMapSeriesHost"/>
	/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeriesView"/>
	[Infragistics.Portable.Runtime.WidgetModuleAttribute("GeographicMap")]
	[Infragistics.Portable.Runtime.TSWidgetIncludeDependsAttribute("Infragistics.Controls.Charts.BubbleSeries")]
	[Infragistics.Portable.Runtime.TSEmitModuleDefinitionsAttribute("IgxBubbleSeriesDynamicModule:igniteui-charts/igx-bubble-series-dynamic-modul" + 
"e")]
	internal class GeographicProportionalSymbolSeries : GeographicProportionalSymbolSeriesBase
	{
		/// <summary>
		/// Builds the public Windows Forms wrapper object that is paired with this internal series.
		/// </summary>
		internal override Infragistics.Win.DataVisualization.Series CreateExternalObject()
		{
			return new Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries( this );
		}

		/// <summary>
		/// The style key is the concrete type, so default styling is looked up for this series and
		/// not for its base class.
		/// </summary>
		public GeographicProportionalSymbolSeries ()
		{
			this.DefaultStyleKey = typeof(Infragistics.Controls.Maps.GeographicProportionalSymbolSeries);
		}

		/// <summary>
		/// Supplies the view type that OnViewCreated later casts to.
		/// </summary>
		protected override Infragistics.Controls.Charts.SeriesView CreateView()
		{
			return new Infragistics.Controls.Maps.GeographicProportionalSymbolSeriesView( this );
		}

		/// <summary>
		/// Keeps a typed reference to the view so property changes can call its specific handlers
		/// without casting each time.
		/// </summary>
		protected internal override void OnViewCreated ( Infragistics.Controls.Charts.SeriesView view )
		{
			base.OnViewCreated(view);
			// The cast assumes the view passed in is the one built by CreateView; a view of any
			// other type throws InvalidCastException here.
			this.ProportionalView = (Infragistics.Controls.Maps.GeographicProportionalSymbolSeriesView)view;
		}

		/// <summary>
		/// ProportionalView is set only after the view is created, so it carries no initial value
		/// of its own.
		/// </summary>
		[Infragistics.Portable.Runtime.TSSuppressSynthesizedInitializerAttribute]
		internal Infragistics.Controls.Maps.GeographicProportionalSymbolSeriesView ProportionalView { get; set; }

		/// <summary>
		/// The map series draws through a bubble series, which takes care of the proportional
		/// sizing and colouring; this matches the bubble series dependency declared on the class.
		/// </summary>
		protected override Infragistics.Controls.Charts.Series CreateSeries ()
		{
			return new Infragistics.Controls.Charts.BubbleSeries();
		}

		/// <summary>
		/// Nothing in this class reads or assigns this property, so it stays null unless the base
		/// class sets it.
		/// </summary>
		private Infragistics.Controls.Charts.BubbleSeries BubbleSeries { get; set; }

		/// <summary>
		/// Identifies the <see cref="LatitudeMemberPath"/> dependency property.
		/// </summary>
		/// <seealso cref="LatitudeMemberPath"/>
		public static readonly Infragistics.Portable.Components.DependencyProperty LatitudeMemberPathProperty = 
			Infragistics.Portable.Components.DependencyProperty.Register(LatitudeMemberPathPropertyName,
			typeof(string),
			typeof(global::Infragistics.Controls.Maps.GeographicProportionalSymbolSeries)
			, new Infragistics.Portable.Components.PropertyMetadata(
				(object)null, 
				(sender, e) =>  ((GeographicProportionalSymbolSeries)sender).
					RaisePropertyChanged(LatitudeMemberPathPropertyName, e.OldValue, e.NewValue)));

		#region LatitudeMemberPath

		/// <summary>
		/// Each property name constant must equal the registered name, because
		/// PropertyUpdatedOverride matches changes by this string.
		/// </summary>
		internal const string LatitudeMemberPathPropertyName = "LatitudeMemberPath";

		/// <summary>
		/// Gets or sets the name of the column in the underlying ItemsSource that 
		/// holds the latitude value of the data point.
		/// </summary>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.LongitudeMemberPath"/>
		/// <remarks>
		/// In addition to setting this, you should also set the <see cref="LongitudeMemberPath"/> otherwise
		/// the series will not have any meaningful coordinates to draw the symbols.
		/// </remarks>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.RadiusMemberPath"/>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.FillMemberPath"/>
		[Infragistics.Portable.Runtime.WFWidgetCategoryAttribute("Data")]
		public string LatitudeMemberPath
		{
			get
			{
				return (string)GetValue(LatitudeMemberPathProperty);
			}

			set
			{
				this.SetValue(LatitudeMemberPathProperty, value);
			}
		}

		#endregion	//LatitudeMemberPath

		/// <summary>
		/// Identifies the <see cref="LongitudeMemberPath"/> dependency property.
		/// </summary>
		/// <seealso cref="LongitudeMemberPath"/>
		public static readonly Infragistics.Portable.Components.DependencyProperty LongitudeMemberPathProperty = 
			Infragistics.Portable.Components.DependencyProperty.Register(LongitudeMemberPathPropertyName,
			typeof(string),
			typeof(global::Infragistics.Controls.Maps.GeographicProportionalSymbolSeries)
			, new Infragistics.Portable.Components.PropertyMetadata(
				(object)null, 
				(sender, e) =>  ((GeographicProportionalSymbolSeries)sender).
					RaisePropertyChanged(LongitudeMemberPathPropertyName, e.OldValue, e.NewValue)));

		#region LongitudeMemberPath

		internal const string LongitudeMemberPathPropertyName = "LongitudeMemberPath";

		/// <summary>
		/// Gets or sets the name of the column in the underlying ItemsSource that 
		/// holds the longitude value of the data point.
		/// </summary>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.LatitudeMemberPath"/>
		/// <remarks>
		/// In addition to setting this, you should also set the <see cref="LatitudeMemberPath"/> otherwise
		/// the series will not have any meaningful coordinates to draw the symbols.
		/// </remarks>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.RadiusMemberPath"/>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.FillMemberPath"/>
		[Infragistics.Portable.Runtime.WFWidgetCategoryAttribute("Data")]
		public string LongitudeMemberPath
		{
			get
			{
				return (string)GetValue(LongitudeMemberPathProperty);
			}

			set
			{
				this.SetValue(LongitudeMemberPathProperty, value);
			}
		}

		#endregion	//LongitudeMemberPath

		/// <summary>
		/// Identifies the <see cref="MarkerType"/> dependency property.
		/// </summary>
		/// <seealso cref="MarkerType"/>
		public static readonly Infragistics.Portable.Components.DependencyProperty MarkerTypeProperty = 
			Infragistics.Portable.Components.DependencyProperty.Register(MarkerTypePropertyName,
			typeof(Infragistics.Controls.Charts.MarkerType),
			typeof(global::Infragistics.Controls.Maps.GeographicProportionalSymbolSeries)
			, new Infragistics.Portable.Components.PropertyMetadata(
				Infragistics.Controls.Charts.MarkerType.None, 
				(sender, e) =>  ((GeographicProportionalSymbolSeries)sender).
					RaisePropertyChanged(MarkerTypePropertyName, e.OldValue, e.NewValue)));

		#region MarkerType

		internal const string MarkerTypePropertyName = "MarkerType";

		/// <summary>
		/// Gets or sets which built-in symbol to use for the markers.
		/// </summary>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.MarkerTemplate"/>
		[Infragistics.Portable.Runtime.WFWidgetCategoryAttribute("Appearance")]
		public Infragistics.Controls.Charts.MarkerType MarkerType
		{
			get
			{
				return (Infragistics.Controls.Charts.MarkerType)GetValue(MarkerTypeProperty);
			}

			set
			{
				this.SetValue(MarkerTypeProperty, value);
			}
		}

		#endregion	//MarkerType

		/// <summary>
		/// Identifies the <see cref="MarkerTemplate"/> dependency property.
		/// </summary>
		/// <seealso cref="MarkerTemplate"/>
		public static readonly Infragistics.Portable.Components.DependencyProperty MarkerTemplateProperty = 
			Infragistics.Portable.Components.DependencyProperty.Register(MarkerTemplatePropertyName,
			typeof(Infragistics.Portable.Components.Data.DataTemplate),
			typeof(global::Infragistics.Controls.Maps.GeographicProportionalSymbolSeries)
			, new Infragistics.Portable.Components.PropertyMetadata(
				(object)null, 
				(sender, e) =>  ((GeographicProportionalSymbolSeries)sender).
					RaisePropertyChanged(MarkerTemplatePropertyName, e.OldValue, e.NewValue)));

		#region MarkerTemplate

		internal const string MarkerTemplatePropertyName = "MarkerTemplate";

		/// <summary>
		/// Gets or sets the <see cref="Infragistics.Portable.Components.Data.DataTemplate"/> to use for the markers drawn by the series.
		/// </summary>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.MarkerType"/>
		[Infragistics.Portable.Runtime.WFWidgetCategoryAttribute("Behavior")]
		public Infragistics.Portable.Components.Data.DataTemplate MarkerTemplate
		{
			get
			{
				return (Infragistics.Portable.Components.Data.DataTemplate)GetValue(MarkerTemplateProperty);
			}

			set
			{
				this.SetValue(MarkerTemplateProperty, value);
			}
		}

		#endregion	//MarkerTemplate

		/// <summary>
		/// Identifies the <see cref="MarkerBrush"/> dependency property.
		/// </summary>
		/// <seealso cref="MarkerBrush"/>
		public static readonly Infragistics.Portable.Components.DependencyProperty MarkerBrushProperty = 
			Infragistics.Portable.Components.DependencyProperty.Register(MarkerBrushPropertyName,
			typeof(Infragistics.Portable.Graphics.Media.Brush),
			typeof(global::Infragistics.Controls.Maps.GeographicProportionalSymbolSeries)
			, new Infragistics.Portable.Components.PropertyMetadata(
				 new Infragistics.Portable.Components.PropertyChangedCallback( (sender, e) =>  ((GeographicProportionalSymbolSeries)sender).
					RaisePropertyChanged(MarkerBrushPropertyName, e.OldValue, e.NewValue))));

		#region MarkerBrush

		internal const string MarkerBrushPropertyName = "MarkerBrush";

		/// <summary>
		/// Gets or sets a standard brush to apply to all markers. Typically overridden by the <see cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.FillScale"/>.
		/// </summary>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.FillScale"/>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.MarkerOutline"/>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.FillScaleUseGlobalValues"/>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.MarkerOutlineBrightness"/>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.MarkerBrushBrightness"/>
		[Infragistics.Portable.Runtime.WFWidgetCategoryAttribute("Appearance")]
		public Infragistics.Portable.Graphics.Media.Brush MarkerBrush
		{
			get
			{
				return (Infragistics.Portable.Graphics.Media.Brush)GetValue(MarkerBrushProperty);
			}

			set
			{
				this.SetValue(MarkerBrushProperty, value);
			}
		}

		#endregion	//MarkerBrush

		/// <summary>
		/// Identifies the <see cref="MarkerOutline"/> dependency property.
		/// </summary>
		/// <seealso cref="MarkerOutline"/>
		public static readonly Infragistics.Portable.Components.DependencyProperty MarkerOutlineProperty = 
			Infragistics.Portable.Components.DependencyProperty.Register(MarkerOutlinePropertyName,
			typeof(Infragistics.Portable.Graphics.Media.Brush),
			typeof(global::Infragistics.Controls.Maps.GeographicProportionalSymbolSeries)
			, new Infragistics.Portable.Components.PropertyMetadata(
				 new Infragistics.Portable.Components.PropertyChangedCallback( (sender, e) =>  ((GeographicProportionalSymbolSeries)sender).
					RaisePropertyChanged(MarkerOutlinePropertyName, e.OldValue, e.NewValue))));

		#region MarkerOutline

		internal const string MarkerOutlinePropertyName = "MarkerOutline";

		/// <summary>
		/// Gets or sets the brush to use as an outline for the markers.
		/// </summary>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.MarkerOutlineUsesFillScale"/>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.MarkerOutlineBrightness"/>
		[Infragistics.Portable.Runtime.WFWidgetCategoryAttribute("Appearance")]
		public Infragistics.Portable.Graphics.Media.Brush MarkerOutline
		{
			get
			{
				return (Infragistics.Portable.Graphics.Media.Brush)GetValue(MarkerOutlineProperty);
			}

			set
			{
				this.SetValue(MarkerOutlineProperty, value);
			}
		}

		#endregion	//MarkerOutline

		/// <summary>
		/// Identifies the <see cref="MaximumMarkers"/> dependency property.
		/// </summary>
		/// <seealso cref="MaximumMarkers"/>
		public static readonly Infragistics.Portable.Components.DependencyProperty MaximumMarkersProperty = 
			Infragistics.Portable.Components.DependencyProperty.Register(MaximumMarkersPropertyName,
			typeof(int),
			typeof(global::Infragistics.Controls.Maps.GeographicProportionalSymbolSeries)
			, new Infragistics.Portable.Components.PropertyMetadata(
				400, 
				(sender, e) =>  ((GeographicProportionalSymbolSeries)sender).
					RaisePropertyChanged(MaximumMarkersPropertyName, e.OldValue, e.NewValue)));

		#region MaximumMarkers

		/// <summary>
		/// The default of 400 is registered twice, as the metadata value and in the attribute on
		/// the property; changing one without the other leaves them out of step.
		/// </summary>
		internal const string MaximumMarkersPropertyName = "MaximumMarkers";

		/// <summary>
		/// Gets or sets the maximum number of markers displayed by the series.
		/// </summary>
		/// <remarks>
		/// Setting this to a higher number will result in slower rendering time
		/// as well as the possibility of the UI becoming unresponsive due to the
		/// large number of markers being instantiated (some of which
		/// are never even seen).
		/// </remarks>
		[Infragistics.Portable.Runtime.WidgetDefaultNumberAttribute(400d)]
		[Infragistics.Portable.Runtime.WFWidgetCategoryAttribute("Behavior")]
		public int MaximumMarkers
		{
			get
			{
				return (int)GetValue(MaximumMarkersProperty);
			}

			set
			{
				this.SetValue(MaximumMarkersProperty, value);
			}
		}

		#endregion	//MaximumMarkers

		/// <summary>
		/// Identifies the <see cref="RadiusMemberPath"/> dependency property.
		/// </summary>
		/// <seealso cref="RadiusMemberPath"/>
		public static readonly Infragistics.Portable.Components.DependencyProperty RadiusMemberPathProperty = 
			Infragistics.Portable.Components.DependencyProperty.Register(RadiusMemberPathPropertyName,
			typeof(string),
			typeof(global::Infragistics.Controls.Maps.GeographicProportionalSymbolSeries)
			, new Infragistics.Portable.Components.PropertyMetadata(
				(object)null, 
				(sender, e) =>  ((GeographicProportionalSymbolSeries)sender).
					RaisePropertyChanged(RadiusMemberPathPropertyName, e.OldValue, e.NewValue)));

		#region RadiusMemberPath

		internal const string RadiusMemberPathPropertyName = "RadiusMemberPath";

		/// <summary>
		/// Gets or sets the name of the column in the ItemsSource that holds the radius value.
		/// </summary>
		/// <remarks>
		/// Sets the column that holds the radius value. The radius values are then converted
		/// according to the settings for <see cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.RadiusScale"/>.
		/// </remarks>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.RadiusScale"/>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.FillMemberPath"/>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.LabelMemberPath"/>
		[Infragistics.Portable.Runtime.WFWidgetCategoryAttribute("Data")]
		public string RadiusMemberPath
		{
			get
			{
				return (string)GetValue(RadiusMemberPathProperty);
			}

			set
			{
				this.SetValue(RadiusMemberPathProperty, value);
			}
		}

		#endregion	//RadiusMemberPath

		/// <summary>
		/// Identifies the <see cref="RadiusScale"/> dependency property.
		/// </summary>
		/// <seealso cref="RadiusScale"/>
		public static readonly Infragistics.Portable.Components.DependencyProperty RadiusScaleProperty = 
			Infragistics.Portable.Components.DependencyProperty.Register(RadiusScalePropertyName,
			typeof(Infragistics.Controls.Charts.SizeScale),
			typeof(global::Infragistics.Controls.Maps.GeographicProportionalSymbolSeries)
			, new Infragistics.Portable.Components.PropertyMetadata(
				 new Infragistics.Portable.Components.PropertyChangedCallback( (sender, e) =>  ((GeographicProportionalSymbolSeries)sender).
					RaisePropertyChanged(RadiusScalePropertyName, e.OldValue, e.NewValue))));

		#region RadiusScale

		internal const string RadiusScalePropertyName = "RadiusScale";

		/// <summary>
		/// Gets or sets the <see cref="Infragistics.Controls.Charts.SizeScale"/> to use when converting the <see cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.RadiusMemberPath"/>
		/// values to meaningful sizes for the markers.
		/// </summary>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.RadiusMemberPath"/>
		[Infragistics.Portable.Runtime.WFWidgetCategoryAttribute("Behavior")]
		public Infragistics.Controls.Charts.SizeScale RadiusScale
		{
			get
			{
				return (Infragistics.Controls.Charts.SizeScale)GetValue(RadiusScaleProperty);
			}

			set
			{
				this.SetValue(RadiusScaleProperty, value);
			}
		}

		#endregion	//RadiusScale

		/// <summary>
		/// Identifies the <see cref="LabelMemberPath"/> dependency property.
		/// </summary>
		/// <seealso cref="LabelMemberPath"/>
		public static readonly Infragistics.Portable.Components.DependencyProperty LabelMemberPathProperty = 
			Infragistics.Portable.Components.DependencyProperty.Register(LabelMemberPathPropertyName,
			typeof(string),
			typeof(global::Infragistics.Controls.Maps.GeographicProportionalSymbolSeries)
			, new Infragistics.Portable.Components.PropertyMetadata(
				 new Infragistics.Portable.Components.PropertyChangedCallback( (sender, e) =>  ((GeographicProportionalSymbolSeries)sender).
					RaisePropertyChanged(LabelMemberPathPropertyName, e.OldValue, e.NewValue))));

		#region LabelMemberPath

		internal const string LabelMemberPathPropertyName = "LabelMemberPath";

		/// <summary>
		/// Gets or sets the name of the column in the underlying ItemsSource that holds
		/// a string label for the data point.
		/// </summary>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.RadiusMemberPath"/>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.FillMemberPath"/>
		[Infragistics.Portable.Runtime.WFWidgetCategoryAttribute("Data")]
		public string LabelMemberPath
		{
			get
			{
				return (string)GetValue(LabelMemberPathProperty);
			}

			set
			{
				this.SetValue(LabelMemberPathProperty, value);
			}
		}

		#endregion	//LabelMemberPath

		/// <summary>
		/// Identifies the <see cref="FillMemberPath"/> dependency property.
		/// </summary>
		/// <seealso cref="FillMemberPath"/>
		public static readonly Infragistics.Portable.Components.DependencyProperty FillMemberPathProperty = 
			Infragistics.Portable.Components.DependencyProperty.Register(FillMemberPathPropertyName,
			typeof(string),
			typeof(global::Infragistics.Controls.Maps.GeographicProportionalSymbolSeries)
			, new Infragistics.Portable.Components.PropertyMetadata(
				 new Infragistics.Portable.Components.PropertyChangedCallback( (sender, e) =>  ((GeographicProportionalSymbolSeries)sender).
					RaisePropertyChanged(FillMemberPathPropertyName, e.OldValue, e.NewValue))));

		#region FillMemberPath

		internal const string FillMemberPathPropertyName = "FillMemberPath";

		/// <summary>
		/// Gets or sets the name of the column in the underlying ItemsSource that contains
		/// the data values used to fill the corresponding data points.
		/// </summary>
		/// <remarks>
		/// The number values will be interpolated according to the <see cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.FillScale"/>. If you set
		/// <see cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.FillScaleUseGlobalValues"/> to <b>true</b> you'll have a series where the values
		/// are compared against the data within this entire geographic map rather than just within the series.
		/// </remarks>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.FillScale"/>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.RadiusMemberPath"/>
		[Infragistics.Portable.Runtime.WFWidgetCategoryAttribute("Data")]
		public string FillMemberPath
		{
			get
			{
				return (string)GetValue(FillMemberPathProperty);
			}

			set
			{
				this.SetValue(FillMemberPathProperty, value);
			}
		}

		#endregion	//FillMemberPath

		/// <summary>
		/// Identifies the <see cref="FillScale"/> dependency property.
		/// </summary>
		/// <seealso cref="FillScale"/>
		public static readonly Infragistics.Portable.Components.DependencyProperty FillScaleProperty = 
			Infragistics.Portable.Components.DependencyProperty.Register(FillScalePropertyName,
			typeof(Infragistics.Controls.Charts.BrushScale),
			typeof(global::Infragistics.Controls.Maps.GeographicProportionalSymbolSeries)
			, new Infragistics.Portable.Components.PropertyMetadata(
				 new Infragistics.Portable.Components.PropertyChangedCallback( (sender, e) =>  ((GeographicProportionalSymbolSeries)sender).
					RaisePropertyChanged(FillScalePropertyName, e.OldValue, e.NewValue))));

		#region FillScale

		internal const string FillScalePropertyName = "FillScale";

		/// <summary>
		/// Gets or sets the <see cref="Infragistics.Controls.Charts.BrushScale"/> to use when converting the values
		/// associated with <see cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.FillMemberPath"/> to matching brush
		/// colors.
		/// </summary>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.FillMemberPath"/>
		[Infragistics.Portable.Runtime.WFWidgetCategoryAttribute("Behavior")]
		public Infragistics.Controls.Charts.BrushScale FillScale
		{
			get
			{
				return (Infragistics.Controls.Charts.BrushScale)GetValue(FillScaleProperty);
			}

			set
			{
				this.SetValue(FillScaleProperty, value);
			}
		}

		#endregion	//FillScale

		/// <summary>
		/// Identifies the <see cref="FillScaleUseGlobalValues"/> dependency property.
		/// </summary>
		/// <seealso cref="FillScaleUseGlobalValues"/>
		public static readonly Infragistics.Portable.Components.DependencyProperty FillScaleUseGlobalValuesProperty = 
			Infragistics.Portable.Components.DependencyProperty.Register(FillScaleUseGlobalValuesPropertyName,
			typeof(bool),
			typeof(global::Infragistics.Controls.Maps.GeographicProportionalSymbolSeries)
			, new Infragistics.Portable.Components.PropertyMetadata(
				false, 
				(sender, e) =>  ((GeographicProportionalSymbolSeries)sender).
					RaisePropertyChanged(FillScaleUseGlobalValuesPropertyName, e.OldValue, e.NewValue)));

		#region FillScaleUseGlobalValues

		internal const string FillScaleUseGlobalValuesPropertyName = "FillScaleUseGlobalValues";

		/// <summary>
		/// Gets or sets whether to include the rest of the <see cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.FillMemberPath"/> values from within the entire
		/// geographic map when converting the <see cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.FillMemberPath"/> values to brush instances.
		/// </summary>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.FillScale"/>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.FillMemberPath"/>
		[Infragistics.Portable.Runtime.WFWidgetDesignTimeHiddenAttribute]
		public bool FillScaleUseGlobalValues
		{
			get
			{
				return (bool)GetValue(FillScaleUseGlobalValuesProperty);
			}

			set
			{
				this.SetValue(FillScaleUseGlobalValuesProperty, value);
			}
		}

		#endregion	//FillScaleUseGlobalValues

		/// <summary>
		/// Identifies the <see cref="MarkerOutlineUsesFillScale"/> dependency property.
		/// </summary>
		/// <seealso cref="MarkerOutlineUsesFillScale"/>
		public static readonly Infragistics.Portable.Components.DependencyProperty MarkerOutlineUsesFillScaleProperty = 
			Infragistics.Portable.Components.DependencyProperty.Register(MarkerOutlineUsesFillScalePropertyName,
			typeof(bool),
			typeof(global::Infragistics.Controls.Maps.GeographicProportionalSymbolSeries)
			, new Infragistics.Portable.Components.PropertyMetadata(
				false, 
				(sender, e) =>  ((GeographicProportionalSymbolSeries)sender).
					RaisePropertyChanged(MarkerOutlineUsesFillScalePropertyName, e.OldValue, e.NewValue)));

		#region MarkerOutlineUsesFillScale

		internal const string MarkerOutlineUsesFillScalePropertyName = "MarkerOutlineUsesFillScale";

		/// <summary>
		/// Gets or sets whether the <see cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.FillScale"/> should be used to the determine the color of the
		/// <see cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.MarkerOutline"/> as well as potentially adjusting its lightness or darkness according
		/// to the <see cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.MarkerOutlineBrightness"/> setting.
		/// </summary>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.MarkerOutline"/>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.MarkerOutlineBrightness"/>
		[Infragistics.Portable.Runtime.WFWidgetDesignTimeHiddenAttribute]
		public bool MarkerOutlineUsesFillScale
		{
			get
			{
				return (bool)GetValue(MarkerOutlineUsesFillScaleProperty);
			}

			set
			{
				this.SetValue(MarkerOutlineUsesFillScaleProperty, value);
			}
		}

		#endregion	//MarkerOutlineUsesFillScale

		/// <summary>
		/// Identifies the <see cref="MarkerOutlineBrightness"/> dependency property.
		/// </summary>
		/// <seealso cref="MarkerOutlineBrightness"/>
		public static readonly Infragistics.Portable.Components.DependencyProperty MarkerOutlineBrightnessProperty = 
			Infragistics.Portable.Components.DependencyProperty.Register(MarkerOutlineBrightnessPropertyName,
			typeof(double),
			typeof(global::Infragistics.Controls.Maps.GeographicProportionalSymbolSeries)
			, new Infragistics.Portable.Components.PropertyMetadata(
				double.NaN, 
				(sender, e) =>  ((GeographicProportionalSymbolSeries)sender).
					RaisePropertyChanged(MarkerOutlineBrightnessPropertyName, e.OldValue, e.NewValue)));

		#region MarkerOutlineBrightness

		/// <summary>
		/// NaN is the default for both brightness settings and stands for no value set.
		/// </summary>
		internal const string MarkerOutlineBrightnessPropertyName = "MarkerOutlineBrightness";

		/// <summary>
		/// Gets or sets the lightness or darkness multiplier to use when <see cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.MarkerOutlineUsesFillScale"/> is
		/// set to <b>true</b> (which causes the <see cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.MarkerOutline"/> to be determined by the <see cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.FillScale"/>).
		/// </summary>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.MarkerOutline"/>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.MarkerOutlineUsesFillScale"/>
		[Infragistics.Portable.Runtime.WFWidgetDesignTimeHiddenAttribute]
		public double MarkerOutlineBrightness
		{
			get
			{
				return (double)GetValue(MarkerOutlineBrightnessProperty);
			}

			set
			{
				this.SetValue(MarkerOutlineBrightnessProperty, value);
			}
		}

		#endregion	//MarkerOutlineBrightness

		/// <summary>
		/// Identifies the <see cref="MarkerBrushBrightness"/> dependency property.
		/// </summary>
		/// <seealso cref="MarkerBrushBrightness"/>
		public static readonly Infragistics.Portable.Components.DependencyProperty MarkerBrushBrightnessProperty = 
			Infragistics.Portable.Components.DependencyProperty.Register(MarkerBrushBrightnessPropertyName,
			typeof(double),
			typeof(global::Infragistics.Controls.Maps.GeographicProportionalSymbolSeries)
			, new Infragistics.Portable.Components.PropertyMetadata(
				double.NaN, 
				(sender, e) =>  ((GeographicProportionalSymbolSeries)sender).
					RaisePropertyChanged(MarkerBrushBrightnessPropertyName, e.OldValue, e.NewValue)));

		#region MarkerBrushBrightness

		internal const string MarkerBrushBrightnessPropertyName = "MarkerBrushBrightness";

		/// <summary>
		/// Gets or sets the lightness or darkness multiplier to use when applying values resulting from the <see cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.FillMemberPath"/> using the <see cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.FillScale"/>.
		/// </summary>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.FillMemberPath"/>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.FillScale"/>
		[Infragistics.Portable.Runtime.WFWidgetDesignTimeHiddenAttribute]
		public double MarkerBrushBrightness
		{
			get
			{
				return (double)GetValue(MarkerBrushBrightnessProperty);
			}

			set
			{
				this.SetValue(MarkerBrushBrightnessProperty, value);
			}
		}

		#endregion	//MarkerBrushBrightness

		/// <summary>
		/// Identifies the <see cref="MarkerThickness"/> dependency property.
		/// </summary>
		/// <seealso cref="MarkerThickness"/>
		public static readonly Infragistics.Portable.Components.DependencyProperty MarkerThicknessProperty = 
			Infragistics.Portable.Components.DependencyProperty.Register(MarkerThicknessPropertyName,
			typeof(double),
			typeof(global::Infragistics.Controls.Maps.GeographicProportionalSymbolSeries)
			, new Infragistics.Portable.Components.PropertyMetadata(
				Infragistics.Portable.DeviceUtils.ToPixelUnits(2d), 
				(sender, e) =>  ((GeographicProportionalSymbolSeries)sender).
					RaisePropertyChanged(MarkerThicknessPropertyName, e.OldValue, e.NewValue)));

		#region MarkerThickness

		/// <summary>
		/// The default thickness is 2 converted with ToPixelUnits, so the value actually stored
		/// depends on the device it is computed on.
		/// </summary>
		internal const string MarkerThicknessPropertyName = "MarkerThickness";

		/// <summary>
		/// Gets or sets the stroke thickness for the markers.
		/// </summary>
		[Infragistics.Portable.Runtime.WFWidgetCategoryAttribute("Appearance")]
		public double MarkerThickness
		{
			get
			{
				return (double)GetValue(MarkerThicknessProperty);
			}

			set
			{
				this.SetValue(MarkerThicknessProperty, value);
			}
		}

		#endregion	//MarkerThickness

		/// <summary>
		/// Identifies the <see cref="RadiusScaleUseGlobalValues"/> dependency property.
		/// </summary>
		/// <seealso cref="RadiusScaleUseGlobalValues"/>
		public static readonly Infragistics.Portable.Components.DependencyProperty RadiusScaleUseGlobalValuesProperty = 
			Infragistics.Portable.Components.DependencyProperty.Register(RadiusScaleUseGlobalValuesPropertyName,
			typeof(bool),
			typeof(global::Infragistics.Controls.Maps.GeographicProportionalSymbolSeries)
			, new Infragistics.Portable.Components.PropertyMetadata(
				false, 
				(sender, e) =>  ((GeographicProportionalSymbolSeries)sender).
					RaisePropertyChanged(RadiusScaleUseGlobalValuesPropertyName, e.OldValue, e.NewValue)));

		#region RadiusScaleUseGlobalValues

		internal const string RadiusScaleUseGlobalValuesPropertyName = "RadiusScaleUseGlobalValues";

		/// <summary>
		/// Gets or sets whether to use the rest of the <see cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.RadiusMemberPath"/> values from within the entire
		/// geographic map containing this series in calculating the <see cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.RadiusScale"/>
		/// conversions.
		/// </summary>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.RadiusScale"/>
		/// <seealso cref="Infragistics.Controls.Maps.GeographicProportionalSymbolSeries.RadiusMemberPath"/>
		[Infragistics.Portable.Runtime.WFWidgetDesignTimeHiddenAttribute]
		public bool RadiusScaleUseGlobalValues
		{
			get
			{
				return (bool)GetValue(RadiusScaleUseGlobalValuesProperty);
			}

			set
			{
				this.SetValue(RadiusScaleUseGlobalValuesProperty, value);
			}
		}

		#endregion	//RadiusScaleUseGlobalValues

		/// <summary>
		/// Routes every property change to the view method that handles it. ProportionalView is
		/// only assigned in OnViewCreated, so this relies on the view existing before any listed
		/// property changes; a change that arrives earlier would dereference null here.
		/// </summary>
		protected override void PropertyUpdatedOverride ( object sender , string propertyName , object oldValue , object newValue )
		{
			// The base handler runs first, so the view's per-property handlers see whatever state
			// the base has already updated for the same change.
			base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);

			// Property names that match no case are ignored here; they are still handled by the
			// base call above.
			switch (propertyName)
			{
				// "SeriesViewer", "XAxis" and "YAxis" are names of properties this class does not
				// declare, so they are matched as string literals rather than through a local name
				// constant.
				case "SeriesViewer":
					this.ProportionalView.OnSeriesViewerUpdated();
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

				// From here on the view's handlers lack the "On" prefix used by the cases above,
				// so a new case must use the handler name as the view declares it.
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
			}
		}

		/// <summary>
		/// Extends the base tooltip with the coordinates of the hovered item, read through the
		/// current longitude and latitude member paths.
		/// </summary>
		internal override Infragistics.Win.DataVisualization.DefaultTooltipInfo GetDefaultTooltipInfo ( Infragistics.Controls.Charts.DataContext context )
		{
			var info = base.GetDefaultTooltipInfo(context);

			// With no item under the pointer there is nothing to read the paths from, so the base
			// info is returned unchanged.
			if (context.Item != null)
			{
				// Longitude is added before latitude, so the tooltip lists the two values in that
				// order.
				info.InterrogateAndAdd(this.LongitudeMemberPath, context.Item, null);
				info.InterrogateAndAdd(this.LatitudeMemberPath, context.Item, null);
			}

			return info;
		}
	}

	/// <summary>
	/// Abstract base that forces subclasses to state which chart series they host.
	/// </summary>
	internal abstract class GeographicProportionalSymbolSeriesBase : GeographicMapSeriesHost
	{
		/// <summary>
		/// Redeclared as abstract so that every concrete subclass must provide the hosted series.
		/// </summary>
		protected abstract override Infragistics.Controls.Charts.Series CreateSeries();

		protected GeographicProportionalSymbolSeriesBase ()
		{
		}
	}
}
