using Infragistics.Controls.Charts;

namespace Infragistics.Controls.Maps
{																																					
	/// <summary>
	/// Implements the view logic of <see cref="GeographicContourLineSeries"/>.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This View class provides the view logic observers for bindings between <see cref="GeographicContourLineSeries"/> and SeriesViewer model classes.
	/// </para>
	/// </remarks>
	internal class GeographicContourLineSeriesView : GeographicXYTriangulatingSeriesView
	{
		#region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="GeographicContourLineSeriesView"/> class.
        /// </summary>
		public GeographicContourLineSeriesView(GeographicContourLineSeries model)
			: base(model)
		{
			this.GeographicContourLineModel = model;
		}

		#endregion

        /// <summary>
        /// Gets the Model for the view.
        /// </summary>
        private GeographicContourLineSeries GeographicContourLineModel { get; set; }

		#region Internal Observe Methods

		/// <summary>
		/// Fill scale and value path are only forwarded when a hosted series exists, so an update
		/// before it is created is skipped.
		/// </summary>
		internal override void OnHostedSeriesUpdated()
		{
			base.OnHostedSeriesUpdated();
			
			if (this.GeographicContourLineModel.HostedSeries != null)
			{
				this.GeographicContourLineModel.HostedContourLineSeries.FillScale = this.GeographicContourLineModel.FillScale;
				this.GeographicContourLineModel.HostedContourLineSeries.ValueMemberPath = this.GeographicContourLineModel.ValueMemberPath;
			}
		}

		/// <summary>
		/// Each setter is skipped while no contour line series is hosted; the value is forwarded by
		/// OnHostedSeriesUpdated once it is.
		/// </summary>
		internal void FillScaleUpdated()
		{
			if (this.GeographicContourLineModel.HostedContourLineSeries != null)
			{
				this.GeographicContourLineModel.HostedContourLineSeries.FillScale = this.GeographicContourLineModel.FillScale;
			}
		}

		internal void ValueMemberPathUpdated()
		{
			if (this.GeographicContourLineModel.HostedContourLineSeries != null)
			{
				this.GeographicContourLineModel.HostedContourLineSeries.ValueMemberPath = this.GeographicContourLineModel.ValueMemberPath;
			}
		}

		#endregion
	}
}
