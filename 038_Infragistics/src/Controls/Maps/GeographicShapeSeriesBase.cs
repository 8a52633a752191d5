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
	/// Represents a geographic shape series base used to draw a map.
	/// </summary>
	[TSWidgetIncludeDepends("Infragistics.Controls.Charts.ScatterPolygonSeries")]
	internal abstract class GeographicShapeSeriesBase : GeographicShapeSeriesBaseBase
	{
			
		#region View

		#region Overrides

		protected override SeriesView CreateView()
		{
			return new GeographicShapeSeriesBaseView(this);
		}

        [TSSuppressSynthesizedInitializer]
		internal GeographicShapeSeriesBaseView ShapeBaseView { get; set; }

        protected internal override void OnViewCreated(SeriesView view)
        {
            base.OnViewCreated(view);
            this.ShapeBaseView = (GeographicShapeSeriesBaseView)view;
        }

        #endregion // Overrides

		#endregion // View

		#region Shape Properties

		/// <summary>
		/// Identifies the ShapeMemberPathProperty property.
		/// </summary>
		public static readonly DependencyProperty ShapeMemberPathProperty = DependencyProperty.Register(ShapeMemberPathPropertyName, typeof(string), typeof(GeographicShapeSeriesBase),
			new PropertyMetadata("points", (sender, e) => (sender as GeographicShapeSeriesBase).RaisePropertyChanged(ShapeMemberPathPropertyName, e.OldValue, e.NewValue)));
		internal const string ShapeMemberPathPropertyName = "ShapeMemberPath";

		/// <summary>
		/// Gets or sets the name of the member from which the data for the shapes is populated.
		/// </summary>
		[WFWidgetCategory("Data")]		
		public string ShapeMemberPath
		{
			get { return (string)this.GetValue(ShapeMemberPathProperty); }
			set { this.SetValue(ShapeMemberPathProperty, value); }
		}

		/// <summary>
		/// Identifies the ShapeFilterResolution property.
		/// </summary>
		public static readonly DependencyProperty ShapeFilterResolutionProperty = DependencyProperty.Register(ShapeFilterResolutionPropertyName, typeof(double), typeof(GeographicShapeSeriesBase),
			new PropertyMetadata(2.0, (sender, e) => (sender as GeographicShapeSeriesBase).RaisePropertyChanged(ShapeFilterResolutionPropertyName, e.OldValue, e.NewValue)));
		private const string ShapeFilterResolutionPropertyName = "ShapeFilterResolution";

		#endregion // Shape Properties

		#region Series Overrides

		protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
		{
			base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);

			switch (propertyName)
			{
				case "SeriesViewer":
					this.ShapeBaseView.OnSeriesViewerUpdated();
					break;
				case "ActualBrush":
					this.ShapeBaseView.ActualBrushUpdated();
					break;
				case "ActualOutline":
					this.ShapeBaseView.ActualOutlineUpdated();
					break;
				case ShapeMemberPathPropertyName:
					this.ShapeBaseView.ShapeMemberPathUpdated();
					break;
				case "Thickness":
					this.ShapeBaseView.ThicknessUpdated();
					break;
				case ShapeFilterResolutionPropertyName:
					this.ShapeBaseView.ShapeFilterResolutionUpdated();
					break;
			}
		}

		#endregion // Series Overrides

		#region Shape Filtering Properties

		/// <summary>
		/// Gets or Sets how high the shape filter resolution should be.
		/// </summary>
		[WFWidgetCategory("Behavior")]
		[WidgetDefaultNumber(0.0)]		
		public double ShapeFilterResolution
		{
			get { return (double)this.GetValue(ShapeFilterResolutionProperty); }
			set { this.SetValue(ShapeFilterResolutionProperty, value); }
		}

		#endregion // Shape Filtering Properties

        protected override bool UseDeferredMouseEnterAndLeave
        {
            get { return true; }
        }
    }
}
