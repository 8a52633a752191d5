// Plain stand-in for the map engine's tile machinery (multi-scale image, tile sources, tile
// generator hook-ups): it keeps its settings and the view it is given; no tile is downloaded or
// drawn.
using System;
using System.Collections.Generic;
using Infragistics.Portable;

namespace Infragistics.Controls
{
	/// <summary>
	/// Makes map tiles in code instead of downloading them.
	/// </summary>
	public interface ITileGenerator
	{
		void GetTile(int zoomLevel, int tilePositionX, int tilePositionY, EventHandler<TileGeneratedEventArgs> createdHandler, EventHandler<EventArgs> creatingHandler, EventHandler<EventArgs> zoomChangingHandler);
		void CancelTile(int zoomLevel, int tilePositionX, int tilePositionY);
	}

	/// <summary>
	/// A tile a generator has made.
	/// </summary>
	public class TileGeneratedEventArgs : EventArgs
	{
		public byte[] ImageData { get; set; }
	}
}

namespace Infragistics.Controls.Maps
{
	/// <summary>
	/// Lets a map defer its drawing until its owner asks for it.
	/// </summary>
	internal interface IMapRenderDeferralHandler
	{
		void Register(Infragistics.Portable.Components.DependencyObject source, Action<bool> handler);
		void UnRegister(Infragistics.Portable.Components.DependencyObject source);
		void DeferredRefresh();
	}

	internal delegate void DownloadingMultiScaleImageEventHandler(object sender, DownloadingMultiScaleImageEventArgs args);
	internal delegate void CancellingMultiScaleImageEventHandler(object sender, CancellingMultiScaleImageEventArgs args);
	internal delegate void GetTileImageUriEventHandler(object sender, GetTileImageUriArgs e);

	/// <summary>
	/// A tile about to be fetched; a handler may clear Uri and fetch it itself.
	/// </summary>
	internal class DownloadingMultiScaleImageEventArgs : EventArgs
	{
		public Uri Uri { get; set; }
		public Action<Uri, object, Action<Uri, object, byte[]>> AlternateDownloadHandler { get; set; }
	}

	internal class CancellingMultiScaleImageEventArgs : EventArgs
	{
		public Uri Uri { get; set; }
	}

	/// <summary>
	/// The tile a custom source asks the address of.
	/// </summary>
	internal class GetTileImageUriArgs : EventArgs
	{
		public int Level { get; set; }
		public int X { get; set; }
		public int Y { get; set; }
		public Uri TileImageUri { get; set; }
	}

	/// <summary>
	/// Where the tiles of a map come from.
	/// </summary>
	internal abstract class XamMultiScaleTileSource
	{
		protected XamMultiScaleTileSource()
		{
			this.Opacity = 1;
		}

		public double Opacity { get; set; }
	}

	/// <summary>
	/// Tiles from a path with {Z}, {X} and {Y} in it (Open Street Map style).
	/// </summary>
	internal class OpenStreetMapTileSource : XamMultiScaleTileSource
	{
		public string TilePath { get; private set; }

		public void SetTilePathUrl(string path)
		{
			this.TilePath = path;
		}
	}

	/// <summary>
	/// Tiles from a Bing Maps path with {subdomain}, {quadkey} and {culture} in it.
	/// </summary>
	internal class BingMapsTileSource : XamMultiScaleTileSource
	{
		public string TilePath { get; set; }
		public string CultureName { get; set; }
		public IList<string> SubDomains { get; set; }
	}

	/// <summary>
	/// Tiles a generator makes.
	/// </summary>
	internal class TileGeneratorTileSource : XamMultiScaleTileSource
	{
	}

	/// <summary>
	/// Tiles whose address the imagery's GetTileImageUri handlers give.
	/// </summary>
	internal class CustomMapTileSource : XamMultiScaleTileSource
	{
		public event GetTileImageUriEventHandler GetTileImageUri;
	}

	/// <summary>
	/// The tiled image of a map: keeps the viewport and context it is given; draws nothing.
	/// </summary>
	internal class XamMultiScaleImage
	{
		private Rect _viewport = Rect.Empty;

		public XamMultiScaleImage()
		{
			this.ViewportWidth = 1;
		}

		public XamMultiScaleTileSource Source { get; set; }
		public IMapRenderDeferralHandler DeferralHandler { get; set; }
		public string Referer { get; set; }
		public string UserAgent { get; set; }
		public bool IsHorizontalTileWrappingEnabled { get; set; }
		public double ViewportWidth { get; set; }
		public Point ViewportOrigin { get; set; }
		public double PixelScalingRatio { get; private set; }
		public RenderingContext Context { get; private set; }

		/// <summary>
		/// What the map's drawing waits on until the tiles are in.
		/// </summary>
		public object TileScheduler { get; private set; } = new object();

		public event EventHandler<EventArgs> ImageTilesReady;
		public event EventHandler ImagesChanged;
		public event DownloadingMultiScaleImageEventHandler DownloadingImage;
		public event CancellingMultiScaleImageEventHandler CancellingImage;

		public void ProvideContext(RenderingContext context)
		{
			this.Context = context;
		}

		public void ProvideViewport(Rect viewport)
		{
			_viewport = viewport;
		}

		public void PixelScalingRatioChanged(double ratio)
		{
			this.PixelScalingRatio = ratio;
		}

		/// <summary>
		/// The tiles of the current view are dropped and asked for again.
		/// </summary>
		public void InvalidateTileLayer(int level, int tilePositionX, int tilePositionY, int tileLayer)
		{
			if (this.ImagesChanged != null)
			{
				this.ImagesChanged(this, EventArgs.Empty);
			}
		}
	}
}
