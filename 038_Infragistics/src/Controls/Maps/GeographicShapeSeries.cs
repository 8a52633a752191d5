using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Infragistics.Portable.Components;
using Infragistics.Portable.Components.Data;
using Infragistics.Portable.Components.Panels;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Components.UI.Managers;
using Infragistics.Portable.Graphics;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Runtime;
#if SILVERLIGHT
using System.Windows.Media;
#else
using Infragistics.Portable;
#endif
using Infragistics.Controls.Charts;
using Infragistics.Controls.Charts.Util;
using Panel = Infragistics.Portable.Components.Panels.Panel;

namespace Infragistics.Controls.Maps
{
	using InternalUtilities = global::Infragistics.Controls.Charts.Util;

	/// <summary>
	/// Represents a geographic shape series used to draw a map.
	/// </summary>
	[WidgetModule("GeographicMap")]
	[TSWidgetIncludeDepends("Infragistics.Controls.Charts.ScatterPolygonSeries")]
	[TSEmitModuleDefinitions("IgxScatterPolygonSeriesDynamicModule:igniteui-charts/igx-scatter-polygon-series-dynamic-module")]
	internal class GeographicShapeSeries : GeographicShapeSeriesBase
	{
		internal override Infragistics.Win.DataVisualization.Series CreateExternalObject()
		{
			return new Infragistics.Win.DataVisualization.GeographicShapeSeries(this);
		}

		/// <summary>
		/// Identifies the ShapeStyleSelector property.
		/// </summary>
		public static readonly DependencyProperty ShapeStyleSelectorProperty = DependencyProperty.Register(ShapeStyleSelectorPropertyName, typeof(StyleSelector), typeof(GeographicShapeSeries),
			new PropertyMetadata(null, (sender, e) => ((GeographicShapeSeries)sender).RaisePropertyChanged(ShapeStyleSelectorPropertyName, e.OldValue, e.NewValue)));
		internal const string ShapeStyleSelectorPropertyName = "ShapeStyleSelector";

		/// <summary>
		/// Identifies the ShapeStyle property.
		/// </summary>
		public static readonly DependencyProperty ShapeStyleProperty = DependencyProperty.Register(ShapeStylePropertyName, typeof(Style), typeof(GeographicShapeSeries),
			new PropertyMetadata(null, (sender, e) => ((GeographicShapeSeries)sender).RaisePropertyChanged(ShapeStylePropertyName, e.OldValue, e.NewValue)));
		internal const string ShapeStylePropertyName = "ShapeStyle";

		/// <summary>
		/// Identifies the MarkerTypeProperty.
		/// </summary>
		public static readonly DependencyProperty MarkerTypeProperty = DependencyProperty.Register(MarkerTypePropertyName, typeof(MarkerType), typeof(GeographicShapeSeries),
			new PropertyMetadata(MarkerType.None, (sender, e) => ((GeographicShapeSeries)sender).RaisePropertyChanged(MarkerTypePropertyName, e.OldValue, e.NewValue)));
		internal const string MarkerTypePropertyName = "MarkerType";

		/// <summary>
		/// Identifies the MarkerTemplateProperty.
		/// </summary>
		public static readonly DependencyProperty MarkerTemplateProperty = DependencyProperty.Register(MarkerTemplatePropertyName, typeof(DataTemplate), typeof(GeographicShapeSeries),
			new PropertyMetadata(null, (sender, e) => ((GeographicShapeSeries)sender).RaisePropertyChanged(MarkerTemplatePropertyName, e.OldValue, e.NewValue)));
		internal const string MarkerTemplatePropertyName = "MarkerTemplate";

		/// <summary>
		/// Identifies the MarkerBrushProperty.
		/// </summary>
		public static readonly DependencyProperty MarkerBrushProperty = DependencyProperty.Register(MarkerBrushPropertyName, typeof(Brush), typeof(GeographicShapeSeries),
			new PropertyMetadata((sender, e) => ((GeographicShapeSeries)sender).RaisePropertyChanged(MarkerBrushPropertyName, e.OldValue, e.NewValue)));
		internal const string MarkerBrushPropertyName = "MarkerBrush";

		/// <summary>
		/// Identifies the MarkerOutlineProperty.
		/// </summary>
		public static readonly DependencyProperty MarkerOutlineProperty = DependencyProperty.Register(MarkerOutlinePropertyName, typeof(Brush), typeof(GeographicShapeSeries),
			new PropertyMetadata((sender, e) => ((GeographicShapeSeries)sender).RaisePropertyChanged(MarkerOutlinePropertyName, e.OldValue, e.NewValue)));
		internal const string MarkerOutlinePropertyName = "MarkerOutline";

		/// <summary>
		/// Identifies the MarkerStyle property.
		/// </summary>
		public static readonly DependencyProperty MarkerStyleProperty = DependencyProperty.Register(MarkerStylePropertyName, typeof(Style), typeof(GeographicShapeSeries),
			new PropertyMetadata((sender, e) => ((GeographicShapeSeries)sender).RaisePropertyChanged(MarkerStylePropertyName, e.OldValue, e.NewValue)));
		internal const string MarkerStylePropertyName = "MarkerStyle";

		/// <summary>
		/// Identifies the MarkerThickness property.
		/// </summary>
		public static readonly DependencyProperty MarkerThicknessProperty = DependencyProperty.Register(MarkerThicknessPropertyName, typeof(double), typeof(GeographicShapeSeries),
			new PropertyMetadata(DeviceUtils.ToPixelUnits(2), (sender, e) => ((GeographicShapeSeries)sender).RaisePropertyChanged(MarkerThicknessPropertyName, e.OldValue, e.NewValue)));
		internal const string MarkerThicknessPropertyName = "MarkerThickness";

		/// <summary>
		/// Identifies the MarkerCollisionAvoidance property.
		/// </summary>
		public static readonly DependencyProperty MarkerCollisionAvoidanceProperty = DependencyProperty.Register(MarkerCollisionAvoidancePropertyName, typeof(CollisionAvoidanceType), typeof(GeographicShapeSeries),
			new PropertyMetadata(CollisionAvoidanceType.None, (sender, e) => ((GeographicShapeSeries)sender).RaisePropertyChanged(MarkerCollisionAvoidancePropertyName, e.OldValue, e.NewValue)));
		internal const string MarkerCollisionAvoidancePropertyName = "MarkerCollisionAvoidance";

		/// <summary>
		/// Initializes a new instance of the <see cref="GeographicShapeSeries"/> class.
		/// </summary>
		public GeographicShapeSeries()
		{
			base.DefaultStyleKey = typeof(GeographicShapeSeries);
		}

		#region View

		#region Overrides

		protected override SeriesView CreateView()
		{
			return new GeographicShapeSeriesView(this);
		}

		[TSSuppressSynthesizedInitializer]
        internal GeographicShapeSeriesView ShapeView { get; set; }

        protected internal override void OnViewCreated(SeriesView view)
        {
            base.OnViewCreated(view);
            this.ShapeView = (GeographicShapeSeriesView)view;
        }

        protected override Series CreateSeries()
        {
			return new ScatterPolygonSeries();
        }

		#endregion // Overrides

		#endregion // View

		#region Shape Style Properties

		/// <summary>
		/// Gets or sets the StyleSelector object used to determine the ShapeStyle to be applied to shapes in each series.
		/// </summary>
		[WFWidgetCategory("Behavior")]
		[TSSuppressWidgetMember]
		[JsonAPITreatAsRef]
				public StyleSelector ShapeStyleSelector
		{
			get { return (StyleSelector)this.GetValue(ShapeStyleSelectorProperty); }
			set { this.SetValue(ShapeStyleSelectorProperty, value); }
		}

		/// <summary>
		/// Gets or sets the Style to apply to the series.
		/// </summary>
		/// <remarks>
		/// Many of the brushes to bind to this style are on the series. <see cref="Brush"/>
		/// </remarks>
		[WFWidgetCategory("Appearance")]		
				public Style ShapeStyle
		{
			get { return (Style)this.GetValue(ShapeStyleProperty); }
			set { this.SetValue(ShapeStyleProperty, value); }
		}

		#endregion // Shape Style Properties

		#region Markers
		/// <summary>
		/// Gets or sets the marker type for this series.
		/// </summary>
		
		[WFWidgetCategory("Appearance")]
        [WidgetDefaultString("none")]
				public MarkerType MarkerType
		{
			get { return (MarkerType)this.GetValue(MarkerTypeProperty); }
			set { this.SetValue(MarkerTypeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the marker template for this series.
		/// </summary>
		
		[WFWidgetCategory("Behavior")]
        [WidgetDefaultString("none")]
        public DataTemplate MarkerTemplate
		{
			get { return (DataTemplate)this.GetValue(MarkerTemplateProperty); }
			set { this.SetValue(MarkerTemplateProperty, value); }
		}

		/// <summary>
		/// Gets or sets the brush to use to draw the markers.
		/// </summary>
		
		[WFWidgetCategory("Appearance")]
				public Brush MarkerBrush
		{
			get { return (Brush)this.GetValue(MarkerBrushProperty); }
			set { this.SetValue(MarkerBrushProperty, value); }
		}

		/// <summary>
		/// Gets or sets the outline to use to draw the markers.
		/// </summary>
		
		[WFWidgetCategory("Appearance")]
				public Brush MarkerOutline
		{
			get { return (Brush)this.GetValue(MarkerOutlineProperty); }
			set { this.SetValue(MarkerOutlineProperty, value); }
		}

		/// <summary>
		/// Gets or sets the name of the style of markers to use when drawing markers.
		/// </summary>
		
		[SuppressWidgetMember]		
				public Style MarkerStyle
		{
			get { return (Style)this.GetValue(MarkerStyleProperty); }
			set { this.SetValue(MarkerStyleProperty, value); }
		}

		/// <summary>
		/// Gets or sets the stroke thickness of the marker outline.
		/// </summary>
		
		[WFWidgetCategory("Appearance")]
				public double MarkerThickness
		{
			get { return (double)this.GetValue(MarkerThicknessProperty); }
			set { this.SetValue(MarkerThicknessProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the markers will attempt to move to avoid collisions.
		/// </summary>
		[WFWidgetCategory("Behavior")]
		[WidgetDefaultString("none")]
		public CollisionAvoidanceType MarkerCollisionAvoidance
		{
			get { return (CollisionAvoidanceType)this.GetValue(MarkerCollisionAvoidanceProperty); }
			set { this.SetValue(MarkerCollisionAvoidanceProperty, value); }
		}

		#endregion // Markers

		#region Series Overrides

		protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
		{
			base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);

			switch (propertyName)
			{
				case MarkerTemplatePropertyName:
					this.ShapeView.MarkerTemplatePropertyUpdated();
					break;
				case MarkerThicknessPropertyName:
					this.ShapeView.OnMarkerThicknessUpdated();
					break;
				case MarkerCollisionAvoidancePropertyName:
					this.ShapeView.MarkerCollisionAvoidanceUpdated();
					break;
				case MarkerTypePropertyName:
					this.ShapeView.MarkerTypeUpdated();
					break;
				case MarkerBrushPropertyName:
					this.ShapeView.MarkerBrushUpdated();
					break;
				case MarkerOutlinePropertyName:
					this.ShapeView.MarkerOutlineUpdated();
					break;
				case MarkerStylePropertyName:
					this.ShapeView.MarkerStyleUpdated();
					break;
				case ShapeStyleSelectorPropertyName:
					this.ShapeView.ShapeStyleSelectorUpdated();
					break;
				case ShapeStylePropertyName:
					this.ShapeView.ShapeStyleUpdated();
					break;
			}
		}

		#endregion // Series Overrides
	}
}
