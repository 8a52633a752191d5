using System;
using Infragistics.Controls.Maps;
using Infragistics.Portable.Components;

namespace Infragistics.Controls.Maps
{
	/// <summary>
	/// TileGeneratorMapImagery is a specialized optimized map imagery that can generate tiles where every tile is a child span of a parent tile (IE zoom up)
	/// </summary>
	[Infragistics.Portable.Runtime.TSWidgetAttribute()]
	internal class TileGeneratorMapImagery : GeographicMapImagery
	{
		internal override Win.DataVisualization.GeographicMapImagery CreateExternalObject()
		{
			return new Infragistics.Win.DataVisualization.TileGeneratorMapImagery(this);
		}
		internal const string TileGeneratorPropertyName = "TileGenerator";

		/// <summary>
		/// Gets or sets the TileGenerator to use for the WorldMapImagery.
		/// </summary>
		public ITileGenerator TileGenerator
		{
			get
			{
				return (ITileGenerator)this.GetValue(TileGeneratorProperty);
			}
			set
			{
				this.SetValue(TileGeneratorProperty, value);
			}
		}
		/// <summary>
		/// Registers properties
		/// </summary>
		public static readonly DependencyProperty TileGeneratorProperty =
			DependencyProperty.Register("TileGenerator", typeof(ITileGenerator), typeof(TileGeneratorMapImagery),
			new PropertyMetadata(null, (o,e) =>
				{
					((TileGeneratorMapImagery)o).OnPropertyUpdated("TileGenerator", e.OldValue, e.NewValue);
				}));

		/// <summary>
		/// Constructor
		/// </summary>
		public TileGeneratorMapImagery() : base(new TileGeneratorTileSource())
		{
            // Both handlers are attached once per instance, so every tile request and cancellation
            // goes through the generator.
            DownloadingImage += new DownloadingMultiScaleImageEventHandler(TileGeneratorMapImagery_DownloadingImage);
            CancellingImage += new CancellingMultiScaleImageEventHandler(TileGeneratorMapImagery_CancellingImage);
		}

		void TileGeneratorMapImagery_CancellingImage(object sender, CancellingMultiScaleImageEventArgs args)
		{
			// The address is split on '/', so segments 3, 4 and 5 hold zoom, x and y; a tile
			// address with fewer segments or a non-numeric segment throws here.
			string[] ss = args.Uri.ToString().Split('/');
			int z = int.Parse(ss[3].Replace("/", ""));
			int x = int.Parse(ss[4].Replace("/", ""));
			// The y segment carries the ".png" suffix, which must be stripped before parsing.
			int y = int.Parse(ss[5].Replace("/", "").Replace(".png", ""));
			if (this.TileGenerator != null)
			{
				this.TileGenerator.CancelTile(z, x, y);
			}
		}

		void TileGeneratorMapImagery_DownloadingImage(object sender, DownloadingMultiScaleImageEventArgs args)
		{
			// Coordinates are read before the address is cleared below, because the handler
			// closure needs them afterwards.
			string[] ss = args.Uri.ToString().Split('/');
			int z = int.Parse(ss[3].Replace("/", ""));
			int x = int.Parse(ss[4].Replace("/", ""));
			int y = int.Parse(ss[5].Replace("/", "").Replace(".png", ""));
			// nullify the URI so the map doesn't try to process it
			args.Uri = null;
			// Without a generator no alternate handler is set and the cleared address gives the
			// map nothing to fetch.
			if (this.TileGenerator != null)
			{
				args.AlternateDownloadHandler = (u, s, callback) => 
					{
						// Only the created handler reports back; the creating and zoom-changing
						// notifications are ignored.
						TileGenerator.GetTile(z, x, y, 
						(o, e) => { callback(u, s, e.ImageData); },  // created handler
						(o, e) => { },	// creating handler
						(o, e) => { }   // zoomChanging handler
							);
					};
			}
		}
	}
}
