using System.IO;
using Infragistics.UltraChart.Data.Series;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinChart.WinChartHelper;
using Xunit;

namespace Library.Tests
{
	/// <summary>
	/// Part 027: the UltraChart data series' point collections and the preset library's PresetInfo.
	/// </summary>
	public class DataSeriesTests
	{
		[Fact]
		public void TreeMapPointsSortBySizeAndCloneDeeply()
		{
			TreeMapDataPointCollection points = new TreeMapDataPointCollection();
			points.AddRange(new[] { new TreeMapDataPoint("b", 30), new TreeMapDataPoint("a", 10), new TreeMapDataPoint("c", 20) });

			// Sorting by size value ascending (10, 20, 30) orders the labels a, c, b.
			points.Sort();
			Assert.Equal(new[] { "a", "c", "b" }, System.Array.ConvertAll(points.ToArray(), p => p.Label));

			TreeMapDataPointCollection clone = points.Clone();
			// The clone must hold separate point objects: changing one leaves the original's size
			// at 10.
			clone[0].SizeValue = 99;
			Assert.Equal(10, points[0].SizeValue);
			Assert.False(clone.Contains(points[0]));
		}

		[Fact]
		public void PresetInfoReadsNameDescriptionAndTypeOfASavedPreset()
		{
			// A fresh name per run keeps runs from sharing the file, and the finally block deletes
			// it even when an assert fails.
			string file = Path.Combine(Path.GetTempPath(), "designers-preset-" + System.Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				// The writer is disposed before loading, so the saved XML is complete on disk.
				using (UltraChart chart = new UltraChart())
				using (StreamWriter writer = new StreamWriter(file))
					chart.SavePreset(writer, "Blue Look", "A blue look", PresetType.Appearance);

				PresetInfo info = PresetInfo.LoadFromXml(new FileInfo(file), null);

				Assert.Equal("Blue Look", info.Name);
				Assert.Equal("A blue look", info.Description);
				Assert.Equal(PresetType.Appearance, info.PresetType);
				Assert.Equal(file, info.FileInfo.FullName);
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
