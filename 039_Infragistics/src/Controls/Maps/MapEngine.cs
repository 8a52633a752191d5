// Plain stand-in for the map engine's tile machinery (multi-scale image, tile sources, tile
// generator hook-ups): it keeps its settings and works out which tile addresses a view needs;
// no tile is downloaded or drawn.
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
		public Action<Uri, object, byte[]> AlternateDownloadHandler { get; set; }
		public Action<Uri, object, Action<Uri, object, byte[]>> AlternateDownloadHandlerWithCallback { get; set; }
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
	/// Where the tiles of a map come from: the address of tile (level, x, y).
	/// </summary>
	internal abstract class XamMultiScaleTileSource
	{
		protected XamMultiScaleTileSource()
		{
			this.Opacity = 1;
			this.TileWidth = 256;
			this.TileHeight = 256;
		}

		public double Opacity { get; set; }
		public int TileWidth { get; set; }
		public int TileHeight { get; set; }

		public abstract Uri GetTileUri(int level, int x, int y);
	}

	/// <summary>
	/// Tiles from a path with {Z}, {X} and {Y} in it (Open Street Map style).
	/// </summary>
	internal class OpenStreetMapTileSource : XamMultiScaleTileSource
	{
		private const string DefaultTilePath = "http://tile.openstreetmap.org/{Z}/{X}/{Y}.png";

		public string TilePath { get; private set; }

		public void SetTilePathUrl(string path)
		{
			this.TilePath = path;
		}

		public override Uri GetTileUri(int level, int x, int y)
		{
			string path = (this.TilePath ?? DefaultTilePath).Replace("{Z}", level.ToString()).Replace("{X}", x.ToString()).Replace("{Y}", y.ToString());
			return new Uri(path, UriKind.RelativeOrAbsolute);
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

		public override Uri GetTileUri(int level, int x, int y)
		{
			if (string.IsNullOrEmpty(this.TilePath))
			{
				return null;
			}
			char[] quadKey = new char[level];
			for (int i = level; i > 0; i--)
			{
				int mask = 1 << (i - 1);
				int digit = ((x & mask) != 0 ? 1 : 0) + ((y & mask) != 0 ? 2 : 0);
				quadKey[level - i] = (char)('0' + digit);
			}
			string subDomain = this.SubDomains != null && this.SubDomains.Count > 0 ? this.SubDomains[(x + y) % this.SubDomains.Count] : "";
			string path = this.TilePath.Replace("{subdomain}", subDomain).Replace("{quadkey}", new string(quadKey)).Replace("{culture}", this.CultureName ?? "");
			return new Uri(path, UriKind.RelativeOrAbsolute);
		}
	}

	/// <summary>
	/// Tiles a generator makes: addresses only carry (level, x, y) for the imagery to parse.
	/// </summary>
	internal class TileGeneratorTileSource : XamMultiScaleTileSource
	{
		public override Uri GetTileUri(int level, int x, int y)
		{
			return new Uri("http://tilegenerator/" + level + "/" + x + "/" + y + ".png");
		}
	}

	/// <summary>
	/// Tiles whose address the imagery's GetTileImageUri handlers give.
	/// </summary>
	internal class CustomMapTileSource : XamMultiScaleTileSource
	{
		public event GetTileImageUriEventHandler GetTileImageUri;

		public override Uri GetTileUri(int level, int x, int y)
		{
			GetTileImageUriArgs args = new GetTileImageUriArgs { Level = level, X = x, Y = y };
			if (this.GetTileImageUri != null)
			{
				this.GetTileImageUri(this, args);
			}
			return args.TileImageUri;
		}
	}

	/// <summary>
	/// The tiled image of a map: works out which tiles the viewport shows; draws nothing.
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

		/// <summary>
		/// The addresses of the tiles the viewport shows at the current zoom: each is announced
		/// through DownloadingImage (a handler may take it over); nothing is fetched.
		/// </summary>
		public IList<Uri> RequestTiles()
		{
			List<Uri> uris = new List<Uri>();
			if (this.Source == null || _viewport.IsEmpty || this.ViewportWidth <= 0)
			{
				return uris;
			}
			double worldPixels = _viewport.Width / this.ViewportWidth;
			int level = Math.Max(0, (int)Math.Round(Math.Log(worldPixels / this.Source.TileWidth, 2)));
			int count = 1 << level;
			double tilesPerUnit = count;
			int x0 = (int)Math.Floor(this.ViewportOrigin.X * tilesPerUnit);
			int y0 = (int)Math.Floor(this.ViewportOrigin.Y * tilesPerUnit);
			int x1 = (int)Math.Floor((this.ViewportOrigin.X + this.ViewportWidth) * tilesPerUnit);
			int y1 = (int)Math.Floor((this.ViewportOrigin.Y + this.ViewportWidth * _viewport.Height / _viewport.Width) * tilesPerUnit);
			for (int y = Math.Max(0, y0); y <= Math.Min(count - 1, y1); y++)
			{
				for (int x = x0; x <= x1; x++)
				{
					if (!this.IsHorizontalTileWrappingEnabled && (x < 0 || x >= count))
					{
						continue;
					}
					Uri uri = this.Source.GetTileUri(level, ((x % count) + count) % count, y);
					DownloadingMultiScaleImageEventArgs args = new DownloadingMultiScaleImageEventArgs { Uri = uri };
					if (this.DownloadingImage != null)
					{
						this.DownloadingImage(this, args);
					}
					if (uri != null)
					{
						uris.Add(uri);
					}
				}
			}
			if (this.ImageTilesReady != null)
			{
				this.ImageTilesReady(this, EventArgs.Empty);
			}
			return uris;
		}
	}
}
