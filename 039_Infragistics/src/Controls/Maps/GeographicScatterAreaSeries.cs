/*
 * Puts a ScatterAreaSeries chart series onto a geographic map. CreateSeries builds that hosted
 * series and subscribes to its triangulation status event, which this object re-raises with itself
 * as sender. ColorMemberPath is a dependency property, while ColorScale is kept in a plain field
 * and pushed to the hosted series whenever it changes. PropertyUpdatedOverride sends changes to
 * either name on to the GeographicScatterAreaSeriesView captured in OnViewCreated, so the view has
 * to exist before either property changes.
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
    [Infragistics.Portable.Runtime.TSWidgetIncludeDepends("Infragistics.Controls.Charts.ScatterAreaSeries")]
    [Infragistics.Portable.Runtime.TSEmitModuleDefinitions("IgxScatterAreaSeriesDynamicModule:igniteui-charts/igx-scatter-area-series-dynamic-module")]
    internal class GeographicScatterAreaSeries : GeographicXYTriangulatingSeries
    {
        #region Constructors

        /// <summary>
        /// Must match the name ColorMemberPathProperty registers and raises, because
        /// PropertyUpdatedOverride compares incoming names against this constant.
        /// </summary>
        internal const string ColorMemberPathPropertyName = "ColorMemberPath";

        /// <summary>
        /// Creates the Infragistics.Win.DataVisualization counterpart and passes it this instance,
        /// tying that object to this series.
        /// </summary>
        internal override Infragistics.Win.DataVisualization.Series CreateExternalObject()
        {
            return new Infragistics.Win.DataVisualization.GeographicScatterAreaSeries(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeographicScatterAreaSeries"/> class.
        /// </summary>
        public GeographicScatterAreaSeries()
        {
            // Style lookup uses this exact type, not the base host type.
            this.DefaultStyleKey = typeof(GeographicScatterAreaSeries);
        }

        #endregion //Constructors

        #region Properties


        /// <summary>
        /// Returns or sets the ColorMemberPath
        /// </summary>
        [Infragistics.Portable.Runtime.WFWidgetCategory("Data")]
		
        public string ColorMemberPath
        {
            get
            {
                return (string)this.GetValue(GeographicScatterAreaSeries.ColorMemberPathProperty);
            }
            set
            {
                // The value is stored through the dependency property, and that property's change
                // callback raises the ColorMemberPath notification.
                this.SetValue(GeographicScatterAreaSeries.ColorMemberPathProperty, (object)value);
            }
        }

		/// <summary>
		/// Unlike ColorMemberPath, ColorScale is not a dependency property, and its setter below
		/// does the change handling by hand.
		/// </summary>
		private const string ColorScalePropertyName = "ColorScale";
		private Infragistics.Controls.Charts.ColorScale _ColorScale = null;

        /// <summary>
        /// Returns or sets the ColorScale for this series.
        /// </summary>
        [Infragistics.Portable.Runtime.WFWidgetCategory("Behavior")]
		
       public Infragistics.Controls.Charts.ColorScale ColorScale
        {
            get
            {
                return this._ColorScale;
            }
            set
            {
                Infragistics.Controls.Charts.ColorScale oldValue = this._ColorScale;

                this._ColorScale = value;

                // Reference comparison: assigning the same instance again raises nothing and
                // leaves the hosted series untouched, and null to null is also no change.
                if ((object)oldValue != (object)this._ColorScale)
                {
                    // The notification is raised before the new scale is copied onto the hosted
                    // series.
                    this.RaisePropertyChanged(GeographicScatterAreaSeries.ColorScalePropertyName, oldValue, (Infragistics.Controls.Charts.ColorScale)this._ColorScale);
                    // Before CreateSeries has run there is no hosted series, so only the field is
                    // updated.
                    if (this.HostedScatterAreaSeries != null)
                        this.HostedScatterAreaSeries.ColorScale = value;
                }
            }
        }

        /// <summary>
        /// Contains the ScatterAreaSeries that the series wraps
        /// </summary>
        [Infragistics.Portable.Runtime.TSSuppressSynthesizedInitializer]
		
        internal Infragistics.Controls.Charts.ScatterAreaSeries HostedScatterAreaSeries
        {
            // Assigned in CreateSeries and null until it runs.
            get;
            set;
        }

        #endregion //Properties

        #region Methods

        #region CreateSeries
        /// <inheritdoc />
        protected override Infragistics.Controls.Charts.Series CreateSeries()
        {
            this.HostedScatterAreaSeries = new Infragistics.Controls.Charts.ScatterAreaSeries();
            // Subscribing here lets the triangulation status of the hosted series reach this
            // object's own TriangulationStatusChanged event.
            this.HostedScatterAreaSeries.TriangulationStatusChanged += this.HostedScatterAreaSeries_TriangulationStatusChanged;

            return this.HostedScatterAreaSeries;
        }

        private void HostedScatterAreaSeries_TriangulationStatusChanged(object sender, Infragistics.Controls.Charts.TriangulationStatusEventArgs args)
        {
            // With no subscribers the event is null and nothing is raised. The sender is replaced
            // by this series, while the hosted series' args are passed on unchanged.
            if (this.TriangulationStatusChanged != null)
                this.TriangulationStatusChanged(this, args);
        }
        #endregion // CreateSeries

        #region CreateView
		/// <inheritdoc />
		protected override Infragistics.Controls.Charts.SeriesView CreateView()
		{
			// OnViewCreated casts the view it receives to GeographicScatterAreaSeriesView, so this
			// must stay that type.
			return new GeographicScatterAreaSeriesView( this );
		}

        /// <inheritdoc />
		protected internal override void OnViewCreated( Infragistics.Controls.Charts.SeriesView view )
		{
            base.OnViewCreated(view);
			// The base setup runs first, then the typed view is kept for the color notifications
			// in PropertyUpdatedOverride.
			this.GeographicScatterAreaView = ( GeographicScatterAreaSeriesView )view;
		}

        /// <summary>
        /// Contains the series view that determines the visual rendering of the series
        /// </summary>
        [Infragistics.Portable.Runtime.TSSuppressSynthesizedInitializer]
		
        internal GeographicScatterAreaSeriesView GeographicScatterAreaView
        {
            get;
            set;
        }
		#endregion // CreateView

        #region PropertyUpdated
        /// <summary>
        /// The base handling runs first. After it, only the two color properties are forwarded,
        /// each to its own view method.
        /// </summary>
        protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
        {
            base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);
            if (propertyName == GeographicScatterAreaSeries.ColorMemberPathPropertyName)
            {
                // Uses the view stored in OnViewCreated, so this expects the view to have been
                // created already.
                this.GeographicScatterAreaView.ColorMemberPathUpdated();
            }
            else if (propertyName == GeographicScatterAreaSeries.ColorScalePropertyName)
            {
                this.GeographicScatterAreaView.ColorScaleUpdated();
            }
        }
		#endregion //PropertyUpdated

		#endregion //Methods

        #region Events

        /// <summary>
        /// Re-raised from the hosted series with this object as sender. See
        /// HostedScatterAreaSeries_TriangulationStatusChanged.
        /// </summary>
        public event Infragistics.Controls.Charts.TriangulationStatusEventHandler TriangulationStatusChanged;


        #endregion // Events

        #region GeographicScatterAreaSeries Dependency Properties

        /// <summary>
        /// Identifies the <see cref="ColorMemberPath"/> dependency property
        /// </summary>
        	
        public static readonly Infragistics.Portable.Components.DependencyProperty ColorMemberPathProperty =
            Infragistics.Portable.Components.DependencyProperty.Register("ColorMemberPath",
                typeof(string),
                typeof(GeographicScatterAreaSeries), new PropertyMetadata("Value",
					new PropertyChangedCallback((sender, e) =>
					{
						((GeographicScatterAreaSeries)sender).RaisePropertyChanged("ColorMemberPath", e.OldValue, e.NewValue);
					  })));

		#endregion//GeographicScatterAreaSeries Dependency Properties

		#region Base Class Overrides

        /// <summary>
        /// Always true, so this series opts into the base class's deferred mouse enter and leave
        /// handling.
        /// </summary>
        protected override bool UseDeferredMouseEnterAndLeave
        {
            get
            {
                return true;
            }
        }
		#endregion // Base Class Overrides
    }
}
