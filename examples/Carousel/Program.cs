// Short example of part 043 (carousel): a carousel's items bound to a list of albums follow the list,
// and a predefined path gets scaling and opacity stops, kept in order along the path. UltraCarousel
// runs the component licence check, which refuses here, so this works with the classes under the
// control and prints what they hold.
using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinCarousel;

namespace CarouselExample
{
	internal static class Program
	{
		public class Album
		{
			public string Title { get; set; }
			public int Year { get; set; }
		}

		[STAThread]
		private static int Main(string[] args)
		{
			try
			{
				new UltraCarousel().Dispose();
				Console.WriteLine("UltraCarousel: licensed");
			}
			catch (LicenseException e)
			{
				Console.WriteLine("UltraCarousel refuses: {0}", e.Message);
			}

			// Items made from a bound list: one per album, its text from the display member.
			BindingList<Album> albums = new BindingList<Album>
			{
				new Album { Title = "Blue Train", Year = 1958 },
				new Album { Title = "Kind of Blue", Year = 1959 },
				new Album { Title = "Time Out", Year = 1959 },
			};
			CarouselItemsCollection items = new CarouselItemsCollection(null);
			items.DisplayMember = "Title";
			items.DataSource = albums;
			Print("bound to 3 albums", items);

			// The list changes; the items are made again from it as the carousel's element does
			// before it lays them out (an album's item is kept).
			CarouselItem first = items[0];
			albums.Add(new Album { Title = "Mingus Ah Um", Year = 1959 });
			albums.RemoveAt(1);
			albums[0].Title = "Blue Train (mono)";
			items.VerifyBoundItems();
			Print("after adding one album, removing one and renaming the first", items);
			Console.WriteLine("  the first album keeps its item: {0}", object.ReferenceEquals(first, items[0]));

			items.DisplayMember = "Year";
			Print("display member Year", items);

			try
			{
				items.Add("extra", "Extra");
			}
			catch (NotSupportedException e)
			{
				Console.WriteLine("adding while bound: {0}", e.Message);
			}
			try
			{
				items[0].Text = "Other";
			}
			catch (NotSupportedException e)
			{
				Console.WriteLine("setting a bound item's text: {0}", e.Message);
			}

			items.DataSource = null;
			items.Add("green", "Green");
			items.Add("red", "Red");
			Print("unbound, two items added in code", items);

			// A predefined path with stops: each stop says at what part of the way along the path
			// an item has what size or opacity.
			CarouselPath path = UltraCarousel.GetPredefinedPath(PredefinedPath.EllipseBottom);
			path.LoadPredefinedScalingStops(PredefinedPathScalingStops.ShrinkFromMiddle);
			path.LoadPredefinedOpacityStops(PredefinedPathOpacityStops.FadeOut);
			Console.WriteLine("path \"{0}\": {1} points, {2} item slots", path.Name, path.PointCount, path.ItemSlots);
			PrintStops(path);

			// Stops added out of order, or moved, are kept in order of their place along the path.
			path.OpacityStops.Add(0.25f, 0.9f);
			path.ScalingStops[1f].Percentage = 0.3f;
			Console.WriteLine("after adding an opacity stop at 25% and moving the last scaling stop to 30%:");
			PrintStops(path);

			Console.WriteLine("The size and opacity each item gets between the stops are worked out by the carousel's path manager, which needs the control that refuses here: not run.");
			return 0;
		}

		private static void Print(string title, CarouselItemsCollection items)
		{
			Console.WriteLine("{0}: {1} items{2}", title, items.Count, items.IsBound ? " (bound)" : "");
			for (int i = 0; i < items.Count; i++)
				Console.WriteLine("  {0}: {1}", i, items[i].Text);
		}

		private static void PrintStops(CarouselPath path)
		{
			foreach (PathScalingStop stop in path.ScalingStops)
				Console.WriteLine("  scaling {0,4:0%} -> {1:0.##}", stop.Percentage, stop.Scaling);
			foreach (PathOpacityStop stop in path.OpacityStops)
				Console.WriteLine("  opacity {0,4:0%} -> {1:0.##}", stop.Percentage, stop.Opacity);
		}
	}
}
