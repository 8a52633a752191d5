using Infragistics.Portable;
using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Maps  
{																																					
	/// <summary>
	/// Implements the view logic of BingMapsMapImagery  
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This View class provides the view logic observers for bindings between BingMapsMapImagery and SeriesViewer model classes.
	/// </para>
	/// </remarks>
	internal class BingMapsMapImageryView : GeographicMapImageryView
	{
		#region Constructors

		public BingMapsMapImageryView(BingMapsMapImagery model)
			: base(model)
		{ 
			this.BingModel = model;
		}

		#endregion

		#region Private Properties

		[TSSuppressSynthesizedInitializer]
		protected BingMapsMapImagery BingModel { get; set; }

		#endregion

		#region Internal Observe Methods
		
		/// <summary>
		/// Pushes tile path, subdomains and culture to the tile source in one pass; TileSource must
		/// be a BingMapsTileSource or the casts throw.
		/// </summary>
		internal void OnInit()
		{
			((BingMapsTileSource)this.BingModel.TileSource).TilePath = this.BingModel.ActualTilePath;
				((BingMapsTileSource)this.BingModel.TileSource).SubDomains = this.BingModel.ActualSubDomains;
				((BingMapsTileSource)this.BingModel.TileSource).CultureName = this.BingModel.CultureName;
		}

		/// <summary>
		/// Path and subdomains use the Actual values, while culture is passed as set on the model.
		/// </summary>
		internal void OnTilePathPropertyChanged()
		{
			((BingMapsTileSource)this.BingModel.TileSource).TilePath = this.BingModel.ActualTilePath;
		}

		internal void OnCultureNamePropertyChanged()
		{
			((BingMapsTileSource)this.BingModel.TileSource).CultureName = this.BingModel.CultureName;
		}
		
		internal void OnSubDomainsPropertyChanged()
		{
			((BingMapsTileSource)this.BingModel.TileSource).SubDomains = this.BingModel.ActualSubDomains;
		}
		#endregion
	}
}
