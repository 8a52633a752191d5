namespace Infragistics.Controls.Maps  
{																																					
	/// <summary>
	/// Implements the view logic of GeographicPolylineSeries  
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This View class provides the view logic observers for bindings between GeographicPolylineSeries and SeriesViewer model classes.
	/// </para>
	/// </remarks>
	internal class GeographicPolylineSeriesView : GeographicShapeSeriesBaseView
	{
		#region Constructors

		public GeographicPolylineSeriesView(GeographicPolylineSeries model)
			: base(model)
		{ 
			this.PolylineModel = model;
		}

		#endregion

		#region Private Properties

		protected GeographicPolylineSeries PolylineModel { get; set; }

		#endregion

		#region Internal Observe Methods

		/// <summary>
		/// Base settings go first, then the polyline styles; HostedSeries must be a
		/// ScatterPolylineSeries or the casts throw.
		/// </summary>
		internal override void OnHostedSeriesUpdated()
		{
			base.OnHostedSeriesUpdated();
			((Charts.ScatterPolylineSeries)this.PolylineModel.HostedSeries).ShapeStyleSelector = this.PolylineModel.ShapeStyleSelector;
			((Charts.ScatterPolylineSeries)this.PolylineModel.HostedSeries).ShapeStyle = this.PolylineModel.ShapeStyle;
		}

		internal void ShapeStyleSelectorUpdated()
		{
			((Charts.ScatterPolylineSeries)this.PolylineModel.HostedSeries).ShapeStyleSelector = this.PolylineModel.ShapeStyleSelector;
		}

		internal void ShapeStyleUpdated()
		{
			((Charts.ScatterPolylineSeries)this.PolylineModel.HostedSeries).ShapeStyle = this.PolylineModel.ShapeStyle;
		}

		#endregion
	}
}
