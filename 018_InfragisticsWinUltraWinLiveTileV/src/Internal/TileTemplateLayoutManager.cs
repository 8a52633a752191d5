using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.UltraWinLiveTileView.Internal
{
	/// <summary>
	/// Lays out the text and image fields of a template content as content elements, at the
	/// 100 percent metrics (the elements scale themselves to the control's resolution).
	/// </summary>
	/// <remarks>
	/// A tile-sized image (a large or wide slot) fills the tile and its texts stack up from the
	/// bottom over it; several of them share the tile in equal columns. A smaller image sits at the
	/// top left and the texts stack down beside it; without images the texts stack down from the
	/// top. Every field keeps the large padding from the tile's edges, e.g. on a 150 pixel medium
	/// tile a text of one 20 pixel line is placed at (8, 8, 134, 20).
	/// </remarks>
	internal class TileTemplateLayoutManager
	{
		private readonly UltraLiveTileView control;

		internal TileTemplateLayoutManager( UltraLiveTileView control )
		{
			this.control = control;
		}

		internal List<LiveTileContentElementBase> GetElements( LiveTileWideTemplateContentBase content )
		{
			return this.GetElementsHelper( content );
		}

		internal List<LiveTileContentElementBase> GetElements( LiveTileMediumTemplateContentBase content )
		{
			return this.GetElementsHelper( content );
		}

		internal List<LiveTileContentElementBase> GetElements( LiveTileLargeTemplateContentBase content )
		{
			return this.GetElementsHelper( content );
		}

		private List<LiveTileContentElementBase> GetElementsHelper( LiveTileContentBase content )
		{
			List<LiveTileContentElementBase> elements = new List<LiveTileContentElementBase>();

			if ( content == null )
				return elements;

			ResolutionScale scale = ResolutionScale.Scale100Percent;
			ResolutionIndependentMetrics metrics = this.control.Metrics[scale];
			Size tileSize = GetTileSize( metrics, content.TileSize );
			int padding = metrics.PaddingLarge;
			int spacing = metrics.PaddingSmall;

			Rectangle textArea = new Rectangle( padding, padding, tileSize.Width - padding * 2, tileSize.Height - padding * 2 );
			bool textsFromBottom = false;

			// Images first: the tile-sized ones in equal columns, the others down the left edge.
			List<LiveTileTemplateImage> fullImages = new List<LiveTileTemplateImage>();
			List<LiveTileTemplateImage> smallImages = new List<LiveTileTemplateImage>();

			for ( int i = 0, count = content.ImageFieldCount; i < count; i++ )
			{
				LiveTileTemplateImage image = content.GetImageField( i );

				if ( image == null )
					continue;

				switch ( image.TemplateImageSize )
				{
					case TileImageSize.Large:
					case TileImageSize.Wide:
					case TileImageSize.ImageCollectionMain:
					case TileImageSize.LargeImageCollection:
						fullImages.Add( image );
						break;
					default:
						smallImages.Add( image );
						break;
				}
			}

			if ( fullImages.Count > 0 )
			{
				int columnWidth = tileSize.Width / fullImages.Count;

				for ( int i = 0; i < fullImages.Count; i++ )
				{
					int width = i == fullImages.Count - 1 ? tileSize.Width - columnWidth * i : columnWidth;
					elements.Add( this.CreateImageElement( content, fullImages[i], new Rectangle( columnWidth * i, 0, width, tileSize.Height ) ) );
				}

				textsFromBottom = true;
			}

			int imageBottom = padding;
			int textLeft = textArea.Left;

			foreach ( LiveTileTemplateImage image in smallImages )
			{
				Size size = this.control.Metrics.GetImageSize( scale, image.TemplateImageSize );
				size.Width = Math.Min( size.Width, textArea.Width );
				size.Height = Math.Min( size.Height, Math.Max( 0, tileSize.Height - padding - imageBottom ) );

				elements.Add( this.CreateImageElement( content, image, new Rectangle( new Point( padding, imageBottom ), size ) ) );

				imageBottom += size.Height + spacing;
				textLeft = Math.Max( textLeft, padding + size.Width + padding );
			}

			textArea.Width = Math.Max( 0, textArea.Right - textLeft );
			textArea.X = textLeft;

			// Then the texts, each as tall as its lines.
			List<LiveTileTemplateText> texts = new List<LiveTileTemplateText>();

			// GetTextField gives null past the template's last field.
			for ( LiveTileTemplateText text = content.GetTextField( 0 ); text != null; text = content.GetTextField( texts.Count ) )
				texts.Add( text );

			if ( textsFromBottom )
				texts.Reverse();

			int y = textsFromBottom ? textArea.Bottom : textArea.Top;

			foreach ( LiveTileTemplateText text in texts )
			{
				int height = this.GetTextHeight( scale, text );

				if ( textsFromBottom )
					y -= height;

				if ( y < textArea.Top || y + height > textArea.Bottom )
					break;

				LiveTileContentTextElement element = new LiveTileContentTextElement( text );
				element.Initialize( content );
				element.Bounds = new Rectangle( textArea.X, y, textArea.Width, height );
				elements.Add( element );

				y = textsFromBottom ? y - spacing : y + height + spacing;
			}

			return elements;
		}

		private LiveTileContentImageElement CreateImageElement( LiveTileContentBase content, LiveTileTemplateImage image, Rectangle bounds )
		{
			LiveTileContentImageElement element = new LiveTileContentImageElement( content );
			element.Image = image;
			element.Initialize( content );
			element.Bounds = bounds;
			return element;
		}

		/// <summary>The height of a text's lines in its template font, at least one line.</summary>
		private int GetTextHeight( ResolutionScale scale, LiveTileTemplateText text )
		{
			Font font = this.control.InternalMetrics.FontServer[scale, text.TextSize];
			int lines = Math.Max( 1, text.MaxLines );
			return font.Height * lines;
		}

		private static Size GetTileSize( ResolutionIndependentMetrics metrics, TileSize tileSize )
		{
			switch ( tileSize )
			{
				case TileSize.Small:
					return new Size( metrics.TileSizeSmall, metrics.TileSizeSmall );
				case TileSize.Wide:
					return metrics.TileSizeWide;
				case TileSize.Large:
					return metrics.TileSizeLarge;
				default:
					return metrics.TileSizeMedium;
			}
		}
	}
}
