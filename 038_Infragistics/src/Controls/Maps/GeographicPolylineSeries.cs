/*
 * Declares a map series that draws polylines, pairing a GeographicPolylineSeriesView with a
 * ScatterPolylineSeries. CreateView supplies the view, OnViewCreated keeps it as PolylineView, and
 * CreateSeries supplies the chart series instance. Setting ShapeStyleSelector or ShapeStyle raises
 * a property change under the matching name constant. PropertyUpdatedOverride handles those two
 * names by first running the base update and then telling the polyline view which style changed.
 */
namespace Infragistics.Controls.Maps
{
    using Infragistics.Controls.Charts;
    using Infragistics.Portable.Components;
    using Infragistics.Portable.Components.UI;
    using Infragistics.Portable.DataSources;
    using Infragistics.Portable.Physics;
    using Infragistics.Portable.Runtime;
    using Infragistics.Portable.Services;

    /// <summary>
    /// The dependency named here is ScatterPolylineSeries, the same type that CreateSeries
    /// instantiates.
    /// </summary>
    [Infragistics.Portable.Runtime.TSWidgetIncludeDepends("Infragistics.Controls.Charts.ScatterPolylineSeries")]
    [Infragistics.Portable.Runtime.TSEmitModuleDefinitions("IgxScatterPolylineSeriesDynamicModule:igniteui-charts/igx-scatter-polyline-series-dynamic-module")]
	[Infragistics.Portable.Runtime.WidgetModule("GeographicMap")]
	class GeographicPolylineSeries : GeographicShapeSeriesBase
	{
        #region Members

        #region PropertyNames
        /// <summary>
        /// Used both to register the dependency property and as the name passed to
        /// RaisePropertyChanged; the "ShapeStyleSelector" case label in PropertyUpdatedOverride
        /// must keep the same text.
        /// </summary>
        internal const string ShapeStyleSelectorPropertyName = "ShapeStyleSelector";
        /// <summary>
        /// Same role for ShapeStyle; the "ShapeStyle" case label in PropertyUpdatedOverride must
        /// match it.
        /// </summary>
        internal const string ShapeStylePropertyName = "ShapeStyle";
        #endregion //PropertyNames

        #endregion // Members

        #region Constructor
        public GeographicPolylineSeries()
        {
            // Style lookup uses this concrete type, not the base class.
            this.DefaultStyleKey = typeof(GeographicPolylineSeries);
        }
        #endregion // Constructor

        #region Methods

        #region CreatExternalObject
        internal override Win.DataVisualization.Series CreateExternalObject()
        {
            // Builds a new wrapper around this series on each call; nothing here caches it.
            return new Win.DataVisualization.GeographicPolylineSeries(this);
        }
        #endregion //CreatExternalObject

        #endregion // Methods
         
        #region Properties

        #region CreateView
        protected override SeriesView CreateView()
        {
            return new GeographicPolylineSeriesView(this);
        }
        #endregion // CreateView

        #region OnViewCreated
        /// <summary>
        /// Tracks the view object.
        /// </summary>
        protected internal override void OnViewCreated(SeriesView view)
        {
            base.OnViewCreated(view);

            // This is a direct cast, so a view of any other type throws InvalidCastException;
            // CreateView above returns the matching type. PropertyUpdatedOverride reads
            // PolylineView, so style changes depend on this assignment having run.
            this.PolylineView = (GeographicPolylineSeriesView)view;
        }
        #endregion //OnViewCreated


        #region PolylineView
        [TSSuppressSynthesizedInitializer]
        internal GeographicPolylineSeriesView PolylineView { get; set; }
        #endregion // PolylineView 
        #endregion // Properties

        #region Dependency Properties

        #region ShapeStyleSelector

        /// <summary>
        /// Gets or sets a Style that will be applied to shapes depending on their shape type.
        /// </summary>
        [WFWidgetCategory("Behavior")]
        [TSSuppressWidgetMember]
        [Infragistics.Portable.Runtime.JsonAPITreatAsRef]
        public Infragistics.Controls.Charts.StyleSelector ShapeStyleSelector
        {
            get
            {
                // Null, the registered default, comes back until a selector is set.
                return (Infragistics.Controls.Charts.StyleSelector)this.GetValue(GeographicPolylineSeries.ShapeStyleSelectorProperty);
            }
            set
            {
                this.SetValue(GeographicPolylineSeries.ShapeStyleSelectorProperty, value);
            }
        }
        /// <summary>
        /// Identifies the ShapeStyleSelector dependency property.
        /// </summary>
        public static readonly DependencyProperty ShapeStyleSelectorProperty =
            DependencyProperty.Register(ShapeStyleSelectorPropertyName, 
										typeof(Infragistics.Controls.Charts.StyleSelector), 
										typeof(GeographicPolylineSeries), new PropertyMetadata((StyleSelector)null,
        
            delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
            {
                ((GeographicPolylineSeries)sender).RaisePropertyChanged(ShapeStyleSelectorPropertyName, e.OldValue, e.NewValue);
            }
        ));

        
        #endregion //ShapeStyleSelector 
        
        #region ShapeStyle

        /// <summary>
        /// Gets or sets a non-highlighted shape style.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        public Infragistics.Portable.Components.UI.Style ShapeStyle
        {
            get
            {
                // Null, the registered default, comes back until a style is set.
                return (Infragistics.Portable.Components.UI.Style)this.GetValue(GeographicPolylineSeries.ShapeStyleProperty);
            }
            set
            {
                this.SetValue(GeographicPolylineSeries.ShapeStyleProperty, value);
            }
        }
        /// <summary>
        /// Identifies the ShapeStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty ShapeStyleProperty =
            DependencyProperty.Register(ShapeStylePropertyName, 
										typeof(Infragistics.Portable.Components.UI.Style), 
										typeof(GeographicPolylineSeries), new PropertyMetadata((Style)null,
        
            delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
            {
                ((GeographicPolylineSeries)sender).RaisePropertyChanged(ShapeStylePropertyName, e.OldValue, e.NewValue);
            }
        ));

        
        #endregion //ShapeStyle 
        #endregion Dependency Properties

        #region CreateSeries

        protected override Series CreateSeries()
        {
            // Returns a fresh instance on every call, with no shared series.
            return new ScatterPolylineSeries();
        }

        #endregion // CreateSeries

        #region PropertyUpdatedOverride
        protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
        {
            // Base handling runs first, so shared property logic is applied before the view reacts
            // to a style change.
            base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);
            // Any name other than the two cases below gets only the base handling.
            switch (propertyName)
            {
                case "ShapeStyleSelector":
                {
                    // The view is told which style source changed; the new selector is read from
                    // the property, not from newValue.
                    this.PolylineView.ShapeStyleSelectorUpdated();
                    break;
				}

                case "ShapeStyle":
                {
                    // Same notification for the plain style; oldValue and newValue are not used
                    // here.
                    this.PolylineView.ShapeStyleUpdated();
                    break;
				}
            }
        }
        #endregion // PropertyUpdatedOverride
    }
}
