using Infragistics.Controls.Charts;
using Infragistics.Portable.Components;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Maps
{
	/// <summary>
	/// Renders a series as a set of geographically arranged line strings, including figure-eight shapes and more.
	/// </summary>
	[WidgetModule("GeographicMap")]
	[TSWidgetIncludeDepends("Infragistics.Controls.Charts.ScatterPolylineSeries")]
	[TSEmitModuleDefinitions("IgxScatterPolylineSeriesDynamicModule:igniteui-charts/igx-scatter-polyline-series-dynamic-module")]
	internal class GeographicPolylineSeries
		: GeographicShapeSeriesBase
	{
		#region ExternalObject
		internal override Win.DataVisualization.Series CreateExternalObject()
		{
			return new Win.DataVisualization.GeographicPolylineSeries(this);
		}
		#endregion // ExternalObject

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="GeographicPolylineSeries"/> class.
		/// </summary>
		public GeographicPolylineSeries()
		{
			// Selects this type's default style rather than the one inherited from the base
			// series.
			this.DefaultStyleKey = typeof(GeographicPolylineSeries);
		}

		/// <summary>
		/// Creates the  infrastructure necessary to display series dynamically.
		/// </summary>
		/// <returns>The SeriaView that will display this series.</returns>
		protected override SeriesView CreateView()
		{
			return new GeographicPolylineSeriesView(this);
		}

		/// <summary>
		/// Gets reference to the <see cref="GeographicPolylineSeriesView"/>.
		/// </summary>
		protected internal override void OnViewCreated(SeriesView view)
		{
			// The base call must run first so HostView is assigned; the host forwards
			// items-source, resolution and opacity changes through it.
			base.OnViewCreated(view);

			// The direct cast throws if the base ever supplies a different view type, unlike the
			// "as" cast in the host, which would silently leave HostView null.
			this.PolylineView = (GeographicPolylineSeriesView)view;
		}

		/// <summary>
		/// Gets reference to the <see cref="GeographicPolylineSeriesView"/>.
		/// </summary>
		[TSSuppressSynthesizedInitializer]
		internal GeographicPolylineSeriesView PolylineView
		{
			get;
			set;
		}
		#endregion // Constructor

		#region Properties
		internal const string ShapeStyleSelectorPropertyName = "ShapeStyleSelector";
		/// <summary>
		/// Identifies the <see cref="ShapeStyleSelector"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ShapeStyleSelectorProperty = DependencyProperty.Register(ShapeStyleSelectorPropertyName, typeof(StyleSelector), typeof(GeographicPolylineSeries), new PropertyMetadata(null, (sender, e) =>
		{
			// The "as" cast yields null for any other sender type, so the next line would throw
			// rather than skip.
			var owner = sender as GeographicPolylineSeries;
			owner.RaisePropertyChanged(ShapeStyleSelectorPropertyName, e.OldValue, e.NewValue);
		}));

		/// <summary>
		/// Gets or sets a style selector object that can determine which point should have certain appearance.
		/// </summary>
		[WFWidgetCategory("Behavior")]
		[TSSuppressWidgetMember]
		[JsonAPITreatAsRef]
		public StyleSelector ShapeStyleSelector
		{
			get
			{
				return (StyleSelector)this.GetValue(ShapeStyleSelectorProperty);
			}
			set
			{
				this.SetValue(ShapeStyleSelectorProperty, value);
			}
		}

		internal const string ShapeStylePropertyName = "ShapeStyle";
		/// <summary>
		/// Identifies the <see cref="ShapeStyle"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ShapeStyleProperty = DependencyProperty.Register(ShapeStylePropertyName, typeof(Style), typeof(GeographicPolylineSeries), new PropertyMetadata(null, (sender, e) =>
		{
			var owner = sender as GeographicPolylineSeries;
			owner.RaisePropertyChanged(ShapeStylePropertyName, e.OldValue, e.NewValue);
		}));

		/// <summary>
		/// Gets or sets a <see cref="Style"/> to apply to the shape series.
		/// </summary>
		[WFWidgetCategory("Appearance")]
		public Style ShapeStyle
		{
			get
			{
				return (Style)this.GetValue(ShapeStyleProperty);
			}
			set
			{
				this.SetValue(ShapeStyleProperty, value);
			}
		}

		#endregion // Properties

		#region Base Class Overrides

		protected override Series CreateSeries()
		{
			// The hosted series is built in the base constructor, before this constructor body
			// runs, so it must not depend on fields set here.
			return new ScatterPolylineSeries();
		}

		protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
		{
			// The base handler runs first so the hosted series receives viewer, index, visibility
			// and items-source changes before the shape style is pushed to the view.
			base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);

			// Only the two style properties are handled here; every other name is left to the base
			// switch.
			if (propertyName == ShapeStyleSelectorPropertyName)
			{
				// PolylineView is set only in OnViewCreated, so a style change arriving before the
				// view exists would dereference null.
				this.PolylineView.ShapeStyleSelectorUpdated();
			}
			else if (propertyName == ShapeStylePropertyName)
			{
				this.PolylineView.ShapeStyleUpdated();
			}
		}

		#endregion // Base Class Overrides	
	}
}
