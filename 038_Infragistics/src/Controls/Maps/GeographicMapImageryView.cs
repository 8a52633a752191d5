using Infragistics.Portable;
using Infragistics.Portable.Graphics;

namespace Infragistics.Controls.Maps  
{																																					
	/// <summary>
	/// Implements the view logic of GeographicMapImagery  
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This View class provides the view logic observers for bindings between GeographicMapImagery and SeriesViewer model classes.
	/// It also provides the view logic MultiScaleImage.
	/// </para>
	/// </remarks>
	internal class GeographicMapImageryView
	{
		/// <summary>
		/// One means no pixel scaling until PixelScalingRatioChanged is called.
		/// </summary>
		private double _pixelRatio = 1;

		#region Constructors

		public GeographicMapImageryView(GeographicMapImagery model)
		{
			// Stays empty until a viewport is provided, and NeedsRefresh does nothing while it is
			// empty.
			this.MapViewport = Rect.Empty;
			this.Model = model;
			// The image and its source must be attached before OnMSIProvided so the model can work
			// with the new image.
			this.Model.MultiScaleImage = new XamMultiScaleImage();
			this.Model.MultiScaleImage.Source = this.Model.TileSource;
			this.Model.OnMSIProvided();
		}

		#endregion

		#region Protected Properties

		protected GeographicMapImagery Model { get; set; }

		#endregion

		#region Internal Methods
		/// <summary>
		/// Refreshes at the current viewport size; skipped while no viewport is known, so the model
		/// never refreshes at a zero size.
		/// </summary>
		internal void NeedsRefresh()
		{
			if (this.MapViewport.IsEmpty)
			{
				return;
			}
			this.Model.Refresh(new Size(this.MapViewport.Width, this.MapViewport.Height));
		}

		#endregion

		#region Protected Observe Methods
		protected Rect MapViewport { get; set; }

		internal void OnContextProvided(RenderingContext context)
		{
			this.Model.MultiScaleImage.ProvideContext(context);
		}

		/// <summary>
		/// Stores the viewport before the refresh so NeedsRefresh reads the new size.
		/// </summary>
		internal void OnViewportProvided(Rect mapViewport)
		{
			MapViewport = mapViewport;
			Model.MultiScaleImage.ProvideViewport(mapViewport);
			Model.NeedsRefresh();
		}

		protected internal double PixelRatio
		{
			get {
				return _pixelRatio;
			}
		}

		/// <summary>
		/// Keeps the ratio for PixelRatio and passes it on to the multi-scale image.
		/// </summary>
		internal void PixelScalingRatioChanged(double pixelRatio)
		{
			_pixelRatio = pixelRatio;
			Model.MultiScaleImage.PixelScalingRatioChanged(pixelRatio);
		}

		#endregion
	}
}
