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
			Assert.Equal(256 - 512 * Mercator(52.5) / (2 * Math.PI), berlin.Y, 3);

			// A pixel gives back the geographic point it shows.
			Point back = map.GetGeographicPoint(berlin);
			Assert.Equal(13.4, back.X, 6);
			Assert.Equal(52.5, back.Y, 6);
		}

		[Fact]
		public void ZoomingToARegionMovesPointsAsTheProjectionSays()
		{
			// On a view that is not square the world is its centred square, at every zoom.
			var map = new XamGeographicMap();
			map.ViewportRect = new Rect(0, 0, 800, 600);
			var paris = new Point(2.35, 48.86);
			AssertAt(HandPixel(paris, 800, 600, false), map.GetPixelPoint(paris));

			// Europe, from 10 degrees west to 40 east and from 35 to 70 north: zoomed to it, Paris
			// moves where the projection puts it, unstretched; zooming out puts it back.
			var europe = new Rect(-10, 35, 50, 35);
			map.ZoomToGeographic(europe);
			AssertAt(HandPixel(paris, 800, 600, true), map.GetPixelPoint(paris));
			map.ZoomToGeographic(new Rect(-180, -85, 360, 170));
			AssertAt(HandPixel(paris, 800, 600, false), map.GetPixelPoint(paris));

			// Zoomed to 110-180 E, 48-8 S, the region's 70 degrees span the middle 600 pixels, so the
			// view's top-left is at 98.33 E. A resize keeps that place at the top-left over the new
			// size's world square, Sydney with it; where the view would then run past the date line
			// (900x450 shows 140 degrees), it ends there instead.
			var sydney = new Point(151.21, -33.87);
			map.ZoomToGeographic(new Rect(110, -48, 70, 40));
			map.ViewportRect = new Rect(0, 0, 800, 800);
			AssertAt(RegionPixel(sydney, 110 - 100 * 70.0 / 600, 800), map.GetPixelPoint(sydney));
			map.ViewportRect = new Rect(0, 0, 900, 450);
			AssertAt(RegionPixel(sydney, 180 - 140, 450), map.GetPixelPoint(sydney));

			// A zoom asked for before the map has a size is applied once it is sized.
			var early = new XamGeographicMap();
			early.ZoomToGeographic(europe);
			early.ViewportRect = new Rect(0, 0, 900, 450);
			AssertAt(HandPixel(paris, 900, 450, true), early.GetPixelPoint(paris));
		}

		[Fact]
		public void WrappedTilingModeWrapsTheBackgroundImagery()
		{
			var map = new XamGeographicMap();
			map.BackgroundTilingMode = MapBackgroundTilingMode.Wrapped;
			Assert.True(map.BackgroundImagery.IsHorizontalWrappingEnabled);
		}

		/// <summary>
		/// Spherical Mercator by hand on a view wider than high: the world is the centred square;
		/// zoomed to Europe (taller than wide) its latitudes fill the view's height and its middle
		/// longitude (15 E) is at the view's middle, at one scale both ways.
		/// </summary>
		private static Point HandPixel(Point place, double width, double height, bool zoomedToEurope)
		{
			double left = (width - height) / 2;
			double x = left + height * (place.X + 180) / 360;
			double y = height * (0.5 - Mercator(place.Y) / (2 * Math.PI));
			if (!zoomedToEurope)
			{
				return new Point(x, y);
			}
			double scale = 2 * Math.PI / (Mercator(70) - Mercator(35));
			return new Point(width / 2 + (x - left - height * 195 / 360) * scale, (y - height * (0.5 - Mercator(70) / (2 * Math.PI))) * scale);
		}

		/// <summary>
		/// Zoomed to 110-180 E, 48-8 S on a view no higher than wide: the view is as high as the
		/// region's 70 degrees of longitude (its latitudes padded to that about their middle), at one
		/// scale both ways, and its left edge is at the given longitude.
		/// </summary>
		private static Point RegionPixel(Point place, double left, double height)
		{
			double top = (Mercator(-48) + Mercator(-8)) / 2 + Math.PI * 70 / 360;
			return new Point((place.X - left) * height / 70, (top - Mercator(place.Y)) * height * 180 / (Math.PI * 70));
		}

		/// <summary>The spherical Mercator projection's y of a latitude, in radians of longitude.</summary>
		private static double Mercator(double latitude)
		{
			return Math.Log(Math.Tan(Math.PI / 4 + latitude * Math.PI / 360));
		}

		private static void AssertAt(Point expected, Point actual)
		{
			Assert.Equal(expected.X, actual.X, 6);
			Assert.Equal(expected.Y, actual.Y, 6);
		}
	}
}
