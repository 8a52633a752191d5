/*
 * Describes a skin image as horizontal strips: the constructor assigns a fixed table of named
 * rectangles to the inherited Elements, then passes the bitmap to the inherited LoadSkin.
 */
using System.Drawing.Drawing2D;
using System.Drawing;

using Infragistics.UltraChart.Resources;


namespace Infragistics.UltraChart.Design
{
	/// <summary>
	/// An implemenation of the ASkin class to handle loading the theme skin image and mapping the elements 
	/// to the appropriate bounds in the image.
	/// </summary>
	public class ThemeSkin : ASkin
	{
		#region Constructor
		public ThemeSkin( Bitmap bmp )
		{
			// Each region starts at x=0 and is 598 pixels wide, and the strips are stacked down
			// the image. For example, I2 covers rows 24 through 48 (24+25-1). Some strips have
			// gaps between them: I3 begins at row 55.
			this.Elements = new SkinElement[]{ 
											   new SkinElement( "I1", new Rectangle( 0,0, 598, 23 )),
											   new SkinElement( "I2", new Rectangle( 0,24, 598,25 )),
											   new SkinElement( "I3", new Rectangle( 0,55, 598,25 )),
											   new SkinElement( "I4", new Rectangle( 0,83, 598,26 )),
											   new SkinElement( "I5", new Rectangle( 0,112, 598,23 )),
											   new SkinElement( "I6", new Rectangle( 0,143, 598,25 )),
											   new SkinElement( "I7", new Rectangle( 0,173, 598,25 )),
											   new SkinElement( "I8", new Rectangle( 0,202, 598,25 )),
											   new SkinElement( "I9", new Rectangle( 0,232, 598,23 )),
											   new SkinElement( "I10", new Rectangle( 0,260, 598,28 )),
											   new SkinElement( "I11", new Rectangle( 0,291, 598,27 )),
											   new SkinElement( "I12", new Rectangle( 0,321, 598,35 )),
											   new SkinElement( "I13", new Rectangle( 0,358, 598,21 )),
											   new SkinElement( "I13", new Rectangle( 0,381, 598,14 )),
											   new SkinElement( "I14", new Rectangle( 0,398, 598,50 ))
											};

			// Runs only after Elements has been assigned, so the region table is already in place
			// when the bitmap is handed over.
			LoadSkin( bmp );
		}
		#endregion
	}
}
