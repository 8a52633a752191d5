// Plain stand-in for the UltraChart object model's image skins (Infragistics.UltraChart.Resources):
// a bitmap strip cut into named elements (ASkin/SkinElement) or into a grid of equal tiles (TileSkin).
using System.Drawing;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>One named part of a skin bitmap.</summary>
	public class SkinElement
	{
		public SkinElement( string name, Rectangle bounds )
		{
			this.Name = name;
			this.Bounds = bounds;
		}

		public string Name { get; }

		public Rectangle Bounds { get; }

		/// <summary>The element's part of the bitmap, cut when the skin is loaded.</summary>
		public Bitmap Image { get; set; }
	}

	/// <summary>A skin: a bitmap whose elements each cover a rectangle of it.</summary>
	public abstract class ASkin
	{
		public SkinElement[] Elements { get; set; } = new SkinElement[ 0 ];

		/// <summary>Cuts every element's image out of the bitmap.</summary>
		public void LoadSkin( Bitmap bmp )
		{
			foreach ( SkinElement element in this.Elements )
			{
				Rectangle bounds = Rectangle.Intersect( element.Bounds, new Rectangle( Point.Empty, bmp.Size ) );
				element.Image = bounds.Width > 0 && bounds.Height > 0
					? bmp.Clone( bounds, bmp.PixelFormat )
					: new Bitmap( System.Math.Max( 1, element.Bounds.Width ), System.Math.Max( 1, element.Bounds.Height ) );
			}
		}

		/// <summary>Makes the colour transparent in every element's image.</summary>
		public void MakeTransparent( Color color )
		{
			foreach ( SkinElement element in this.Elements )
				if ( element.Image != null )
					element.Image.MakeTransparent( color );
		}
	}

	/// <summary>A skin of equal tiles laid out in rows and columns, left to right, top to bottom.</summary>
	public class TileSkin : ASkin
	{
		/// <param name="bmp">The bitmap.</param>
		/// <param name="tileSize">The size of one tile.</param>
		/// <param name="grid">Columns (Width) and rows (Height).</param>
		/// <param name="spacing">The gap between tiles.</param>
		/// <param name="padding">The offset of the first tile from the top left corner.</param>
		public TileSkin( Bitmap bmp, Size tileSize, Size grid, Size spacing, Size padding )
		{
			SkinElement[] elements = new SkinElement[ grid.Width * grid.Height ];
			for ( int row = 0; row < grid.Height; row++ )
				for ( int col = 0; col < grid.Width; col++ )
				{
					Rectangle bounds = new Rectangle(
						padding.Width + col * ( tileSize.Width + spacing.Width ),
						padding.Height + row * ( tileSize.Height + spacing.Height ),
						tileSize.Width, tileSize.Height );
					int index = row * grid.Width + col;
					elements[ index ] = new SkinElement( "T" + index, bounds );
				}
			this.Elements = elements;
			this.LoadSkin( bmp );
		}
	}
}
