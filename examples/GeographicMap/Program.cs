// Short example of part 039 (+038, geographic map): places a few cities on a 1000 x 1000 pixel map
// through the map's spherical Mercator projection and prints their pixels for the whole world,
// after zooming to Europe, and after zooming back out. The public control (UltraGeographicMap)
// runs the component licence check, which refuses here, and the map engine is a plain stand-in
// that draws nothing, so the example works on the map under the control.
using System;
using System.ComponentModel;
using Infragistics.Controls.Maps;
using Infragistics.Portable;
using UltraGeographicMap = Infragistics.Win.DataVisualization.UltraGeographicMap;

namespace GeographicMap
{
	internal static class Program
	{
		private static readonly string[] Names = { "Paris", "London", "Rome", "New York", "Tokyo" };
		private static readonly Point[] Places = { new Point(2.35, 48.86), new Point(-0.13, 51.51), new Point(12.5, 41.9), new Point(-74.0, 40.71), new Point(139.69, 35.69) };

		[STAThread]
		private static int Main()
		{
			try
			{
				new UltraGeographicMap().Dispose();
				Console.WriteLine("UltraGeographicMap: licensed");
			}
			catch (LicenseException)
			{
				Console.WriteLine("UltraGeographicMap: no licence (the component licence check refuses), using the map under the control");
			}

			var map = new XamGeographicMap();
			map.ViewportRect = new Rect(0, 0, 1000, 1000);
			Print(map, "whole world");

			// Europe: 10 degrees west to 40 east, 35 to 70 north.
			map.ZoomToGeographic(new Rect(-10, 35, 50, 35));
			Print(map, "zoomed to Europe");

			map.ZoomToGeographic(new Rect(-180, -85, 360, 170));
			Print(map, "zoomed back out");
			return 0;
		}

		/// <summary>
		/// Prints the window shown and each place's pixel (marked when it falls outside the map).
		/// </summary>
		private static void Print(XamGeographicMap map, string title)
		{
			Rect window = map.ActualWindowRect;
			Console.WriteLine("{0}: window ({1:0.000}, {2:0.000}) {3:0.000} x {4:0.000}", title, window.Left, window.Top, window.Width, window.Height);
			for (int i = 0; i < Places.Length; i++)
			{
				Point pixel = map.GetPixelPoint(Places[i]);
				bool shown = pixel.X >= 0 && pixel.X <= 1000 && pixel.Y >= 0 && pixel.Y <= 1000;
				Console.WriteLine("  {0,-9} ({1,7:0.00}, {2,6:0.00})  ->  pixel ({3,8:0.0}, {4,8:0.0}){5}", Names[i], Places[i].X, Places[i].Y, pixel.X, pixel.Y, shown ? "" : "  off the map");
			}
		}
	}
}
