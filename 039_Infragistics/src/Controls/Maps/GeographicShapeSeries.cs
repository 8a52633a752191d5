/*
 * Hosts a ScatterPolygonSeries on a geographic map and adds shape-style and marker settings on top
 * of GeographicShapeSeriesBase. Each setting is a dependency property whose change callback calls
 * RaisePropertyChanged with the property's name. PropertyUpdatedOverride switches on the same
 * names, held as string constants at the top of the class. MarkerOutlineMode and MarkerFillMode
 * are copied straight onto the hosted series, which is cast to ScatterPolygonSeries, the type
 * CreateSeries builds. Every other handled name goes to the GeographicShapeSeriesView stored by
 * OnViewCreated, so the view must exist before those properties change.
 */
using Infragistics.Controls.Charts;
using Infragistics.Portable.Components;
using Infragistics.Portable.Components.Data;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Graphics.Media;

using Infragistics.Win.DataVisualization;


namespace Infragistics.Controls.Maps
{
    [Infragistics.Portable.Runtime.WidgetModule("GeographicMap")]
    [Infragistics.Portable.Runtime.TSWidgetIncludeDepends("Infragistics.Controls.Charts.ScatterPolygonSeries")]
    [Infragistics.Portable.Runtime.TSEmitModuleDefinitions("IgxScatterPolygonSeriesDynamicModule:igniteui-charts/igx-scatter-polygon-series-dynamic-module")]
    internal class GeographicShapeSeries : GeographicShapeSeriesBase
    {
        #region Member Variables

        /// <summary>
        /// These constants are the case labels in PropertyUpdatedOverride, so each must stay
        /// identical to the string its dependency property passes to RaisePropertyChanged, or the
        /// change is silently ignored.
        /// </summary>
        internal const string ShapeStyleSelectorPropertyName = "ShapeStyleSelector";
		internal const string ShapeStylePropertyName = "ShapeStyle";

        /// <summary>
        /// Of these names, MarkerOutlineMode and MarkerFillMode are applied to the hosted
        /// ScatterPolygonSeries. The others are handled by methods on ShapeView.
        /// </summary>
        internal const string MarkerTypePropertyName = "MarkerType";
        internal const string MarkerOutlineModePropertyName = "MarkerOutlineMode";
        internal const string MarkerFillModePropertyName = "MarkerFillMode";
        internal const string MarkerTemplatePropertyName = "MarkerTemplate";
        internal const string MarkerBrushPropertyName = "MarkerBrush";
        internal const string MarkerOutlinePropertyName = "MarkerOutline";
        internal const string MarkerStylePropertyName = "MarkerStyle";
        internal const string MarkerThicknessPropertyName = "MarkerThickness";
        internal const string MarkerCollisionAvoidancePropertyName = "MarkerCollisionAvoidance";

        #endregion // Member Variables

        #region Constructor

        /// <summary>
        /// Creates the Infragistics.Win.DataVisualization counterpart and passes it this instance.
        /// </summary>
        internal override Infragistics.Win.DataVisualization.Series CreateExternalObject()
        {
            return new Infragistics.Win.DataVisualization.GeographicShapeSeries(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeographicShapeSeries"/> class.
        /// </summary>
        public GeographicShapeSeries()
        {
            // Style lookup uses this exact type, not GeographicShapeSeriesBase.
            this.DefaultStyleKey = typeof(GeographicShapeSeries);
        }
        #endregion // Constructor

        #region Methods

        #region CreateView
        /// <inheritdoc />
        protected override Infragistics.Controls.Charts.SeriesView CreateView()
        {
            // OnViewCreated casts the view it receives to GeographicShapeSeriesView, so this must
            // stay that type.
            return new GeographicShapeSeriesView(this);
        }

        /// <summary>
        /// Contains the series view that determines the visual rendering of the series
        /// </summary>
        [Infragistics.Portable.Runtime.TSSuppressSynthesizedInitializer]
		
        internal GeographicShapeSeriesView ShapeView
        {
            get;
            set;
        }

        /// <inheritdoc />
		protected internal override void OnViewCreated( Infragistics.Controls.Charts.SeriesView view )
		{
            base.OnViewCreated(view);
			// The base setup runs first, then the typed view is kept, since most branches of
			// PropertyUpdatedOverride call methods on ShapeView.
			this.ShapeView = ( GeographicShapeSeriesView )view;
		}
        #endregion // CreateView

        /// <inheritdoc />
        protected override Infragistics.Controls.Charts.Series CreateSeries()
        {
            // No typed reference is kept here. PropertyUpdatedOverride reaches this series through
            // HostedSeries and casts it back to ScatterPolygonSeries, so the type returned here
            // must stay in step with those casts.
            return new Infragistics.Controls.Charts.ScatterPolygonSeries();
        }

        #region ShapeStyleSelector
        /// <summary>
        /// Returns or sets a <see cref="Infragistics.Controls.Charts.StyleSelector"/> object that selects the style that will be applied.
        /// </summary>
        [Infragistics.Portable.Runtime.TSSuppressWidgetMember]
        [Infragistics.Portable.Runtime.JsonAPITreatAsRef]
        [Infragistics.Portable.Runtime.WFWidgetCategory("Behavior")]
		
        public Infragistics.Controls.Charts.StyleSelector ShapeStyleSelector
        {
            get
            {
                // Goes through ShapeStyleSelectorProperty, whose default is null. A change reaches
                // the view through ShapeStyleSelectorUpdated.
                return (Infragistics.Controls.Charts.StyleSelector)this.GetValue(GeographicShapeSeries.ShapeStyleSelectorProperty);
            }
            set
            {
                this.SetValue(GeographicShapeSeries.ShapeStyleSelectorProperty, (object)value);
            }
        }
        #endregion // ShapeStyleSelector


        /// <summary>
        /// Returns or sets the ShapeStyle.
        /// </summary>
        [Infragistics.Portable.Runtime.WFWidgetCategory("Appearance")]
		
        public Infragistics.Portable.Components.UI.Style ShapeStyle
        {
            get
            {
                // Goes through ShapeStyleProperty, whose default is null. A change reaches the
                // view through ShapeStyleUpdated.
                return (Infragistics.Portable.Components.UI.Style)this.GetValue(GeographicShapeSeries.ShapeStyleProperty);
            }
            set
            {
                this.SetValue(GeographicShapeSeries.ShapeStyleProperty, (object)value);
            }
        }


        /// <summary>
        /// The stored default comes from MarkerTypeProperty's metadata. A change is routed to
        /// ShapeView.MarkerTypeUpdated.
        /// </summary>
        [Infragistics.Portable.Runtime.WidgetDefaultString("none")]
        [Infragistics.Portable.Runtime.WFWidgetCategory("Appearance")]
		
        public Infragistics.Controls.Charts.MarkerType MarkerType
        {
            get
            {
                return (Infragistics.Controls.Charts.MarkerType)this.GetValue(GeographicShapeSeries.MarkerTypeProperty);
            }
            set
            {
                this.SetValue(GeographicShapeSeries.MarkerTypeProperty, (object)value);
            }
        }

        /// <summary>
        /// A change to this value is not handled by the view. PropertyUpdatedOverride copies it
        /// onto the hosted ScatterPolygonSeries.
        /// </summary>
        [Infragistics.Portable.Runtime.WidgetDefaultString("auto")]
        [Infragistics.Portable.Runtime.WFWidgetCategory("Appearance")]
		
        public Infragistics.Controls.Charts.MarkerOutlineMode MarkerOutlineMode
        {
            get
            {
                return (Infragistics.Controls.Charts.MarkerOutlineMode)this.GetValue(GeographicShapeSeries.MarkerOutlineModeProperty);
            }
            set
            {
                this.SetValue(GeographicShapeSeries.MarkerOutlineModeProperty, (object)value);
            }
        }

        /// <summary>
        /// Like MarkerOutlineMode, a change is copied onto the hosted ScatterPolygonSeries rather
        /// than passed to the view.
        /// </summary>
        [Infragistics.Portable.Runtime.WidgetDefaultString("auto")]
        [Infragistics.Portable.Runtime.WFWidgetCategory("Appearance")]
		
        public Infragistics.Controls.Charts.MarkerFillMode MarkerFillMode
        {
            get
            {
                return (Infragistics.Controls.Charts.MarkerFillMode)this.GetValue(GeographicShapeSeries.MarkerFillModeProperty);
            }
            set
            {
                this.SetValue(GeographicShapeSeries.MarkerFillModeProperty, (object)value);
            }
        }

        /// <summary>
        /// Goes through MarkerTemplateProperty, whose default is null. A new template reaches the
        /// view through MarkerTemplatePropertyUpdated.
        /// </summary>
        [Infragistics.Portable.Runtime.WidgetDefaultString("none")]
        [Infragistics.Portable.Runtime.WFWidgetCategory("Behavior")]
		
        public Infragistics.Portable.Components.Data.DataTemplate MarkerTemplate
        {
            get
            {
                return (Infragistics.Portable.Components.Data.DataTemplate)this.GetValue(GeographicShapeSeries.MarkerTemplateProperty);
            }
            set
            {
                this.SetValue(GeographicShapeSeries.MarkerTemplateProperty, (object)value);
            }
        }

        /// <summary>
        /// MarkerBrushProperty registers no explicit default. A change goes to MarkerBrushUpdated
        /// on the view.
        /// </summary>
        [Infragistics.Portable.Runtime.WFWidgetCategory("Appearance")]
		
        public Infragistics.Portable.Graphics.Media.Brush MarkerBrush
        {
            get
            {
                return (Infragistics.Portable.Graphics.Media.Brush)this.GetValue(GeographicShapeSeries.MarkerBrushProperty);
            }
            set
            {
                this.SetValue(GeographicShapeSeries.MarkerBrushProperty, (object)value);
            }
        }

        /// <summary>
        /// MarkerOutlineProperty registers no explicit default. A change goes to
        /// MarkerOutlineUpdated on the view.
        /// </summary>
        [Infragistics.Portable.Runtime.WFWidgetCategory("Appearance")]
		
        public Infragistics.Portable.Graphics.Media.Brush MarkerOutline
        {
            get
            {
                return (Infragistics.Portable.Graphics.Media.Brush)this.GetValue(GeographicShapeSeries.MarkerOutlineProperty);
            }
            set
            {
                this.SetValue(GeographicShapeSeries.MarkerOutlineProperty, (object)value);
            }
        }

        /// <summary>
        /// MarkerStyleProperty registers no explicit default. A change is forwarded to
        /// MarkerStyleUpdated on the view.
        /// </summary>
        [Infragistics.Portable.Runtime.SuppressWidgetMember]
        public Infragistics.Portable.Components.UI.Style MarkerStyle
        {
            get
            {
                return (Infragistics.Portable.Components.UI.Style)this.GetValue(GeographicShapeSeries.MarkerStyleProperty);
            }
            set
            {
                this.SetValue(GeographicShapeSeries.MarkerStyleProperty, (object)value);
            }
        }

        /// <summary>
        /// The default is 2 converted by DeviceUtils.ToPixelUnits. A change is reported to the view
        /// through OnMarkerThicknessUpdated.
        /// </summary>
        [Infragistics.Portable.Runtime.WFWidgetCategory("Appearance")]
		
        public double MarkerThickness
		{
			get
			{
                return (double)this.GetValue(GeographicShapeSeries.MarkerThicknessProperty);
			}
			set
			{
                this.SetValue(GeographicShapeSeries.MarkerThicknessProperty, (object)value);
			}
		}

        /// <summary>
        /// Overrides the base hook with no further resolution: the resolved thickness is just
        /// MarkerThickness, so with the registered default it is ToPixelUnits(2).
        /// </summary>
        protected internal override double GetResolvedMarkerThickness()
        {
            return this.MarkerThickness;
        }

        /// <summary>
        /// The default is the enum value cast from 0. A change goes to
        /// MarkerCollisionAvoidanceUpdated on the view.
        /// </summary>
        [Infragistics.Portable.Runtime.WidgetDefaultString("none")]
        [Infragistics.Portable.Runtime.WFWidgetCategory("Behavior")]
		
        public Infragistics.Controls.Charts.CollisionAvoidanceType MarkerCollisionAvoidance
        {
            get
            {
                return (Infragistics.Controls.Charts.CollisionAvoidanceType)this.GetValue(GeographicShapeSeries.MarkerCollisionAvoidanceProperty);
            }
            set
            {
                this.SetValue(GeographicShapeSeries.MarkerCollisionAvoidanceProperty, (object)value);
            }
        }

        /// <inheritdoc />
        protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
        {
            // The base class handles the name first, so base-level reactions happen before the
            // marker and shape updates below.
            base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);

            // Names with no case fall through with no effect beyond the base call. That includes
            // any name whose constant and registered string drift apart.
            switch (propertyName)
            {
                // Reads the current property value, not newValue, and assigns it to the hosted
                // series. This assumes HostedSeries is the ScatterPolygonSeries from CreateSeries.
                case GeographicShapeSeries.MarkerOutlineModePropertyName:
                { 
                    ((Infragistics.Controls.Charts.ScatterPolygonSeries)this.HostedSeries).MarkerOutlineMode = this.MarkerOutlineMode;
					} 
					break;
                // Handled the same way as MarkerOutlineMode: the current value is copied onto the
                // cast hosted series.
                case GeographicShapeSeries.MarkerFillModePropertyName:
                { 
                    ((Infragistics.Controls.Charts.ScatterPolygonSeries)this.HostedSeries).MarkerFillMode = this.MarkerFillMode;
					} 
					break;
                // This case and the ones after it call ShapeView, which OnViewCreated sets, so
                // they expect the view to have been created.
                case GeographicShapeSeries.MarkerTemplatePropertyName:
                {
                    this.ShapeView.MarkerTemplatePropertyUpdated();
                } 
                break;
                case GeographicShapeSeries.MarkerThicknessPropertyName:
                   {
                    this.ShapeView.OnMarkerThicknessUpdated();
                }
                break;
                case GeographicShapeSeries.MarkerCollisionAvoidancePropertyName:
                {
                    this.ShapeView.MarkerCollisionAvoidanceUpdated();
                } 
                break;
                case GeographicShapeSeries.MarkerTypePropertyName:
                {
                    this.ShapeView.MarkerTypeUpdated();
                } 
                break;
                case GeographicShapeSeries.MarkerBrushPropertyName:
                {
                    this.ShapeView.MarkerBrushUpdated();
                } 
                break;
                case GeographicShapeSeries.MarkerOutlinePropertyName:
                {
                    this.ShapeView.MarkerOutlineUpdated();
                } 
                break;
                case GeographicShapeSeries.MarkerStylePropertyName:
                {
                    this.ShapeView.MarkerStyleUpdated();
                } 
                break; 
                // The selector and the plain ShapeStyle below are sent to the view separately,
                // through two different view methods.
                case GeographicShapeSeries.ShapeStyleSelectorPropertyName:
                {
                    this.ShapeView.ShapeStyleSelectorUpdated();
                } 
                break;
                case GeographicShapeSeries.ShapeStylePropertyName:
                {
                    this.ShapeView.ShapeStyleUpdated();
                }
                // The final case needs its break, because C# does not let a switch section fall
                // through.
                break;
            }
        }
        #endregion // Methods


        #region GeographicShapeSeries Dependency Properties

		
        /// <summary>
        /// Identifies the ShapeStyleSelector dependency property.
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty ShapeStyleSelectorProperty =
            Infragistics.Portable.Components.DependencyProperty.Register("ShapeStyleSelector",
                typeof(Infragistics.Controls.Charts.StyleSelector),
                typeof(GeographicShapeSeries), new PropertyMetadata(null,
					new PropertyChangedCallback((sender, e) =>
					{
						((GeographicShapeSeries)sender).RaisePropertyChanged("ShapeStyleSelector", e.OldValue, e.NewValue);
					  })));

		
        /// <summary>
        /// Identifies the ShapeStyle dependency property.
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty ShapeStyleProperty =
            Infragistics.Portable.Components.DependencyProperty.Register("ShapeStyle",
                typeof(Infragistics.Portable.Components.UI.Style),
                typeof(GeographicShapeSeries), new PropertyMetadata(null,
					new PropertyChangedCallback((sender, e) =>
					{
						((GeographicShapeSeries)sender).RaisePropertyChanged("ShapeStyle", e.OldValue, e.NewValue);
					  })));


        	
        /// <summary>
        /// The default is a raw numeric cast, so it depends on MarkerType's underlying numbering.
        /// The name raised must equal MarkerTypePropertyName.
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty MarkerTypeProperty =
            Infragistics.Portable.Components.DependencyProperty.Register("MarkerType",
                typeof(Infragistics.Controls.Charts.MarkerType),
                typeof(GeographicShapeSeries), new PropertyMetadata((Infragistics.Controls.Charts.MarkerType)1,
					new PropertyChangedCallback((sender, e) =>
					{
						((GeographicShapeSeries)sender).RaisePropertyChanged("MarkerType", e.OldValue, e.NewValue);
					  })));

        	
        /// <summary>
        /// Casting 0 gives the enum value with underlying value zero. The raised name must equal
        /// MarkerOutlineModePropertyName for the hosted series to be updated.
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty MarkerOutlineModeProperty =
            Infragistics.Portable.Components.DependencyProperty.Register("MarkerOutlineMode",
                typeof(Infragistics.Controls.Charts.MarkerOutlineMode),
                typeof(GeographicShapeSeries), new PropertyMetadata((Infragistics.Controls.Charts.MarkerOutlineMode)0,
					new PropertyChangedCallback((sender, e) =>
					{
						((GeographicShapeSeries)sender).RaisePropertyChanged("MarkerOutlineMode", e.OldValue, e.NewValue);
					  })));

        	
        /// <summary>
        /// Casting 0 gives the enum value with underlying value zero. The raised name must equal
        /// MarkerFillModePropertyName for the hosted series to be updated.
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty MarkerFillModeProperty =
            Infragistics.Portable.Components.DependencyProperty.Register("MarkerFillMode",
                typeof(Infragistics.Controls.Charts.MarkerFillMode),
                typeof(GeographicShapeSeries), new PropertyMetadata((Infragistics.Controls.Charts.MarkerFillMode)0,
					new PropertyChangedCallback((sender, e) =>
					{
						((GeographicShapeSeries)sender).RaisePropertyChanged("MarkerFillMode", e.OldValue, e.NewValue);
					  })));

        	
        /// <summary>
        /// A null default means no custom marker template until one is set. The raised name must
        /// equal MarkerTemplatePropertyName.
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty MarkerTemplateProperty =
            Infragistics.Portable.Components.DependencyProperty.Register("MarkerTemplate",
                typeof(Infragistics.Portable.Components.Data.DataTemplate),
                typeof(GeographicShapeSeries), new PropertyMetadata(null,
					new PropertyChangedCallback((sender, e) =>
					{
						((GeographicShapeSeries)sender).RaisePropertyChanged("MarkerTemplate", e.OldValue, e.NewValue);
					  })));

        	
        /// <summary>
        /// This metadata takes only the change callback and no default value, as do MarkerOutline
        /// and MarkerStyle below.
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty MarkerBrushProperty =
            Infragistics.Portable.Components.DependencyProperty.Register("MarkerBrush",
                typeof(Infragistics.Portable.Graphics.Media.Brush),
                typeof(GeographicShapeSeries), new PropertyMetadata(
					new PropertyChangedCallback((sender, e) =>
					{
						((GeographicShapeSeries)sender).RaisePropertyChanged("MarkerBrush", e.OldValue, e.NewValue);
					  })));

        	
        /// <summary>
        /// Registered like MarkerBrush, with a callback but no explicit default. The raised name
        /// must equal MarkerOutlinePropertyName.
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty MarkerOutlineProperty =
            Infragistics.Portable.Components.DependencyProperty.Register("MarkerOutline",
                typeof(Infragistics.Portable.Graphics.Media.Brush),
                typeof(GeographicShapeSeries), new PropertyMetadata(
					new PropertyChangedCallback((sender, e) =>
					{
						((GeographicShapeSeries)sender).RaisePropertyChanged("MarkerOutline", e.OldValue, e.NewValue);
					  })));

        	
        /// <summary>
        /// Registered with a callback but no explicit default. The raised name must equal
        /// MarkerStylePropertyName for MarkerStyleUpdated to run.
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty MarkerStyleProperty =
            Infragistics.Portable.Components.DependencyProperty.Register("MarkerStyle",
                typeof(Infragistics.Portable.Components.UI.Style),
                typeof(GeographicShapeSeries), new PropertyMetadata(
					new PropertyChangedCallback((sender, e) =>
					{
						((GeographicShapeSeries)sender).RaisePropertyChanged("MarkerStyle", e.OldValue, e.NewValue);
					  })));

        	
        /// <summary>
        /// The default is computed once, when this static field is initialized, by converting 2
        /// with DeviceUtils.ToPixelUnits. GetResolvedMarkerThickness returns this value until the
        /// property is set.
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty MarkerThicknessProperty =
            Infragistics.Portable.Components.DependencyProperty.Register("MarkerThickness",
                typeof(double),
                typeof(GeographicShapeSeries), new PropertyMetadata(Infragistics.Portable.DeviceUtils.ToPixelUnits(2d),
					new PropertyChangedCallback((sender, e) =>
					{
						((GeographicShapeSeries)sender).RaisePropertyChanged("MarkerThickness", e.OldValue, e.NewValue);
					  })));


        	
        /// <summary>
        /// Casting 0 gives the enum value with underlying value zero. The raised name must equal
        /// MarkerCollisionAvoidancePropertyName for the view to be notified.
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty MarkerCollisionAvoidanceProperty =
            Infragistics.Portable.Components.DependencyProperty.Register("MarkerCollisionAvoidance",
                typeof(Infragistics.Controls.Charts.CollisionAvoidanceType),
                typeof(GeographicShapeSeries), new PropertyMetadata((Infragistics.Controls.Charts.CollisionAvoidanceType)0,
					new PropertyChangedCallback((sender, e) =>
					{
						((GeographicShapeSeries)sender).RaisePropertyChanged("MarkerCollisionAvoidance", e.OldValue, e.NewValue);
					  })));

        #endregion // GeographicShapeSeries Dependency Properties
    }
}
