using Infragistics.Portable.Components;
using Infragistics.Portable.Runtime;
using Infragistics.Controls.Charts;

namespace Infragistics.Controls.Maps {
	/// <summary>
	/// GeographicContourLineSeries is used to represent a contour line series plotted on a geographic map.
	/// </summary>
	[WidgetModule("GeographicMap")]
	[TSEmitModuleDefinitions("IgxScatterContourSeriesDynamicModule:igniteui-charts/igx-scatter-contour-series-dynamic-module")]
	[TSWidgetIncludeDepends("Infragistics.Controls.Charts.ScatterContourSeries")]
	internal class GeographicContourLineSeries : GeographicXYTriangulatingSeries {
		/// <summary>
		/// Returns an Externalized object for use from other language bindings.
		/// </summary>
		internal override Win.DataVisualization.Series CreateExternalObject()
		{
			return new Win.DataVisualization.GeographicContourLineSeries(this);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GeographicContourLineSeries"/> class.
		/// </summary>
		public GeographicContourLineSeries() {
			// DefaultStyleKey must be this type so style lookup finds contour-specific defaults
			// rather than the base series style.
			this.DefaultStyleKey = typeof(GeographicContourLineSeries);
		}

		#region ContourLineSeries Code (Contour Lines)

		/// <summary>
		/// Called when the hosted series has been updated.
		/// </summary>
		protected override void OnHostedSeriesUpdated() {
			base.OnHostedSeriesUpdated();
		}

		/// <summary>
		/// Hosted ScatterContourSeries to generate actual data and do projections for contour lines.
		/// </summary>
		[TSSuppressSynthesizedInitializer()]
		internal Charts.ScatterContourSeries HostedContourLineSeries { get; set; }


		/// <summary>
		/// Creates a hosted series to generate the triangulation and contour data.
		/// </summary>
		/// <returns>A map series that acts as a triangulation and contour line generating agent instead of using a geographic map series directly.</returns>
		protected override Series CreateSeries() {
			// create a map series to act as an agent to the contour triangulation and
			// contour line generation.
			HostedContourLineSeries = new Charts.ScatterContourSeries();
			// The hosted series performs the triangulation; its status events are re-raised with
			// this series as the sender, so subscribers never see the hosted instance.
			HostedContourLineSeries.TriangulationStatusChanged += HostedContourLineSeries_TriangulationStatusChanged;
			return HostedContourLineSeries;
		}

		void HostedContourLineSeries_TriangulationStatusChanged(object sender, TriangulationStatusEventArgs args) {
			// The check-then-invoke reads the event field twice, so a handler removed on another
			// thread between the check and the call could cause a null reference.
			if(TriangulationStatusChanged != null)
				TriangulationStatusChanged(this, args);
		}


		#region ValueMemberPath Property

		/// <summary>
		/// The member path of the property to get the value from.
		/// </summary>
		public static readonly DependencyProperty ValueMemberPathProperty =
			DependencyProperty.Register(nameof(ValueMemberPath), typeof(string), typeof(GeographicContourLineSeries),
				new PropertyMetadata("Value", (sender, e) =>
			{
				GeographicContourLineSeries series = (GeographicContourLineSeries)sender;
				// Routing through RaisePropertyChanged is what makes PropertyUpdatedOverride
				// forward the change to the view.
				series.RaisePropertyChanged(ValueMemberPathPropertyName, e.OldValue, e.NewValue);
			}));
		private const string ValueMemberPathPropertyName = "ValueMemberPath";

		/// <summary>
		/// The member path of the property to get the value from.
		/// </summary>
		[WFWidgetCategory("Data")]
		public string ValueMemberPath {
			get {
				return (string)GetValue(ValueMemberPathProperty);
			}
			set {
				SetValue(ValueMemberPathProperty, value);
			}
		}

		#endregion ValueMemberPath Property

		#region FillScale Property

		/// <summary>
		/// The scale used to generate colors for interior filled areas for the contour lines.
		/// </summary>
		public static readonly DependencyProperty FillScaleProperty =
			DependencyProperty.Register(nameof(FillScale), typeof(ValueBrushScale), typeof(GeographicContourLineSeries), new PropertyMetadata(null, (sender, e) =>
			{
				GeographicContourLineSeries series = (GeographicContourLineSeries)sender;
				series.RaisePropertyChanged(FillScalePropertyName, e.OldValue, e.NewValue);
			}));

		private const string FillScalePropertyName = "FillScale";

		/// <summary>
		/// The scale used to generate colors for interior filled areas for the contour lines.
		/// </summary>
		[WFWidgetCategory("Appearance")]
		public ValueBrushScale FillScale
		{
			get {
				return (ValueBrushScale)GetValue(FillScaleProperty);
			}
			set {
				SetValue(FillScaleProperty, value);
			}
		}

		#endregion FillScale Property

		/// <summary>
		/// Creates the view.
		/// </summary>
		/// <returns>
		/// The geographic contour line series view.
		/// </returns>
		protected override SeriesView CreateView()
		{
			return new GeographicContourLineSeriesView(this);
		}

		/// <summary>
		/// Called when the view is created.
		/// </summary>
		/// <param name="view">The view.</param>
		protected internal override void OnViewCreated(SeriesView view) {
			base.OnViewCreated(view);
			// The typed view is stored here. FillScale and ValueMemberPath updates in
			// PropertyUpdatedOverride rely on it being set before those properties change.
			this.GeographicContourLineSeriesView = (GeographicContourLineSeriesView)view;
		}

		/// <summary>
		/// Stores a reference to the view.
		/// </summary>
		[TSSuppressSynthesizedInitializer()]
		internal GeographicContourLineSeriesView GeographicContourLineSeriesView { get; set; }


		#region ValueResolver Property

		/// <summary>
		/// Identifies the ValueResolver dependency property.
		/// </summary>
		public static readonly DependencyProperty ValueResolverProperty =
			DependencyProperty.Register(nameof(ValueResolver), typeof(ContourValueResolver),
				typeof(GeographicContourLineSeries), new PropertyMetadata(null, (sender, e) => {
					GeographicContourLineSeries series = (GeographicContourLineSeries)sender;
					series.RaisePropertyChanged(ValueResolverPropertyName, e.OldValue, e.NewValue);
				}));

		private const string ValueResolverPropertyName = "ValueResolver";

		/// <summary>
		///  Gets/sets the Value resolver to be used.
		/// </summary>
		[WFWidgetCategory("Behavior")]
		public ContourValueResolver ValueResolver {
			get {
				return (ContourValueResolver)GetValue(ValueResolverProperty);
			}
			set {
				SetValue(ValueResolverProperty, value);
			}
		}
		#endregion // ValueResolver

		/// <summary>
		/// Updated the contour properties.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="propertyName">The name of the changed property.</param>
		/// <param name="oldValue">Old value of the property.</param>
		/// <param name="newValue">New value of the property.</param>
		protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
		{
			// Base handling runs first, so shared series state is updated before anything is
			// pushed to the hosted contour series.
			base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);
			switch (propertyName)
			{
				case FillScalePropertyName:
					// FillScale and ValueMemberPath go to the view, not the hosted series, unlike
					// the stroke properties below.
					GeographicContourLineSeriesView.FillScaleUpdated();
					break;
				case ValueMemberPathPropertyName:
					GeographicContourLineSeriesView.ValueMemberPathUpdated();
					break;
				case ValueResolverPropertyName:
					// This assumes CreateSeries has already run; HostedContourLineSeries is null
					// until the hosted series is created.
					HostedContourLineSeries.ValueResolver = ValueResolver;
					break;
				// The stroke properties are matched by literal names because they are declared on
				// base types; a renamed base property would silently stop syncing.
				case "Thickness":
					HostedContourLineSeries.Thickness = Thickness;
					break;
				case "DashArray":
					HostedContourLineSeries.DashArray = DashArray;
					break;
				case "DashCap":
					HostedContourLineSeries.DashCap = DashCap;
					break;
				case "MiterLimit":
					HostedContourLineSeries.MiterLimit = MiterLimit;
					break;
			}
		}
		#endregion ContourLineSeries Code (Contour Lines)

		/// <summary>
		/// Occurs when [triangulation status changed].
		/// </summary>
		public event TriangulationStatusEventHandler TriangulationStatusChanged;
	}
}
