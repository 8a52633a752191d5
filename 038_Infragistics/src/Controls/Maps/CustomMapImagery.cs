using Infragistics.Portable.Runtime;
#region Infragistics Namespaces
using Infragistics.Portable.Components;
#endregion // Infragistics Namespaces

namespace Infragistics.Controls.Maps {
	[TSWidget] 
	internal class CustomMapImagery : GeographicMapImagery {
		/// <summary>
		/// Returns an Externalized object for use from other language bindings.
		/// </summary>
		internal override Win.DataVisualization.GeographicMapImagery CreateExternalObject()
		{
			return new Win.DataVisualization.CustomMapImagery(this);
		}
		
		/// <summary>
		/// The subscription keeps this imagery reachable from the tile source for as long as the
		/// tile source lives; it is never detached.
		/// </summary>
		public CustomMapImagery(CustomMapTileSource tileSource) : base(tileSource) {
			// Hook up events from the custom tile source to events on this class.
			tileSource.GetTileImageUri += this.TileSource_GetTileImageUri;
		}

		void TileSource_GetTileImageUri(object sender, GetTileImageUriArgs e) {
			this.OnGetTileImageUri(e);
		}

		/// <summary>
		/// The event is raised per tile and marked high frequency, so handlers should be cheap.
		/// With no handler attached, the tile URI is left as the tile source set it.
		/// </summary>
		protected virtual void OnGetTileImageUri( GetTileImageUriArgs e ) {
			if (this.GetTileImageUri!=null)
			{
				this.GetTileImageUri(this, e);
			}
		}

		[WidgetHighFrequencyEvent()]
		public event GetTileImageUriEventHandler GetTileImageUri;
	}
}
