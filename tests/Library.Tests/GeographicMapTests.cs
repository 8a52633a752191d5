using System;
using Infragistics.Controls.Maps;
using Infragistics.Portable;
using Xunit;

namespace Library.Tests
{
	/// <summary>
	/// Parts 038 + 039: the geographic map. The public control refuses without a licence, so the
	/// test works on the map under it, which places longitudes and latitudes on its viewport
	/// through the spherical Mercator projection.
	/// </summary>
	public class GeographicMapTests
	{
		[Fact]
		public void GeographicPointsArePlacedByTheMercatorProjection()
		{
			var map = new XamGeographicMap();
			map.ViewportRect = new Rect(0, 0, 512, 512);

			// The whole world fills the viewport: (0, 0) is in its middle, the date line at its edge.
			Point centre = map.GetPixelPoint(new Point(0, 0));
			Assert.Equal(256, centre.X, 6);
			Assert.Equal(256, centre.Y, 6);
			Assert.Equal(0, map.GetPixelPoint(new Point(-180, 0)).X, 6);

			// North is up, and Mercator stretches latitudes away from the equator.
			Point berlin = map.GetPixelPoint(new Point(13.4, 52.5));
			Assert.Equal(256 + 512 * 13.4 / 360, berlin.X, 6);
			double mercatorY = Math.Log(Math.Tan(Math.PI / 4 + 52.5 * Math.PI / 360));
			Assert.Equal(256 - 512 * mercatorY / (2 * Math.PI), berlin.Y, 3);

			// A pixel gives back the geographic point it shows.
			Point back = map.GetGeographicPoint(berlin);
			Assert.Equal(13.4, back.X, 6);
			Assert.Equal(52.5, back.Y, 6);
		}

		[Fact]
		public void ZoomingToARegionMovesPointsAsTheProjectionSays()
		{
			var map = new XamGeographicMap();
			map.ViewportRect = new Rect(0, 0, 1000, 1000);

			// The window shown scales the whole world's pixels: Paris moves from (506, 344) to (296, 698).
			var paris = new Point(2.35, 48.86);
			Point whole = map.GetPixelPoint(paris);

			// Europe, from 10 degrees west to 40 east and from 35 to 70 north.
			map.ZoomToGeographic(new Rect(-10, 35, 50, 35));
			Rect window = map.ActualWindowRect;
			Assert.True(window.Width < 0.2);
			Point zoomed = map.GetPixelPoint(paris);
			Assert.Equal((whole.X / 1000 - window.Left) / window.Width * 1000, zoomed.X, 6);
			Assert.Equal((whole.Y / 1000 - window.Top) / window.Height * 1000, zoomed.Y, 6);

			// Zooming out to the whole world puts Paris back where it was.
			map.ZoomToGeographic(new Rect(-180, -85, 360, 170));
			Point back = map.GetPixelPoint(paris);
			Assert.Equal(whole.X, back.X, 6);
			Assert.Equal(whole.Y, back.Y, 6);
		}
	}
}
