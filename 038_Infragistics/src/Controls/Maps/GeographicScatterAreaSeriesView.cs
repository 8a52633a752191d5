using Infragistics.Controls.Charts;

namespace Infragistics.Controls.Maps
{																																					
	/// <summary>
	/// Implements the view logic of GeographicScatterAreaSeries
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This View class provides the view logic observers for bindings between <see cref="GeographicScatterAreaSeries"/> and SeriesViewer model classes.
	/// </para>
	/// </remarks>
	internal class GeographicScatterAreaSeriesView : GeographicXYTriangulatingSeriesView
	{
		#region Constructors
        
		/// <summary>
		/// Initializes a new instance of the <see cref="GeographicScatterAreaSeriesView"/> class.  
		/// </summary>
		/// <param name="model">The model element.</param>
		public GeographicScatterAreaSeriesView(GeographicScatterAreaSeries model)
			: base(model)
		{
			this.GeographicScatterAreaModel = model;
		}

		#endregion

		#region Private Properties

        /// <summary>
        /// Gets the Model for the view.
        /// </summary>
        private GeographicScatterAreaSeries GeographicScatterAreaModel { get; set; }

		#endregion

        #region Internal Observe Methods

        /// <summary>
        /// Called when <see cref="GeographicMapSeriesHost.HostedSeries"/> was updated.
        /// </summary>
		internal override void OnHostedSeriesUpdated()
		{
			// Color path and color scale are forwarded after the base settings, and only while a
			// scatter area series is hosted.
			base.OnHostedSeriesUpdated();
			if (this.GeographicScatterAreaModel.HostedScatterAreaSeries != null)
			{
				this.GeographicScatterAreaModel.HostedScatterAreaSeries.ColorMemberPath = this.GeographicScatterAreaModel.ColorMemberPath;
				this.GeographicScatterAreaModel.HostedScatterAreaSeries.ColorScale = this.GeographicScatterAreaModel.ColorScale;
			}
		}

        /// <summary>
        /// Called when <see cref="GeographicScatterAreaSeries.ColorMemberPath"/> was updated.
        /// </summary>
		internal void ColorMemberPathUpdated()
		{
			// A change made while no series is hosted is dropped here, but OnHostedSeriesUpdated
			// forwards the current value later.
			if (this.GeographicScatterAreaModel.HostedScatterAreaSeries != null)
			{
				this.GeographicScatterAreaModel.HostedScatterAreaSeries.ColorMemberPath = this.GeographicScatterAreaModel.ColorMemberPath;
			}
		}

        /// <summary>
        /// Called when <see cref="GeographicScatterAreaSeries.ColorScale"/> was updated.
        /// </summary>
		internal void ColorScaleUpdated()
		{
			if (this.GeographicScatterAreaModel.HostedScatterAreaSeries != null)
			{
				this.GeographicScatterAreaModel.HostedScatterAreaSeries.ColorScale = this.GeographicScatterAreaModel.ColorScale;
			}
		}

		#endregion
	}
}
