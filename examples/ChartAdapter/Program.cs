// Short example of part 030 (spreadsheet chart adapter): a worksheet column chart with two series
// (North and South over three months) is handed to the adapter as the spreadsheet hands it
// (CreateChartUI), and the chart and legend descriptions it makes are printed as JSON (the chart's axes and series one a line). The
// adapter gives its descriptions only to its renderer, which here builds controls that draw
// nothing (the data chart engine is a plain stand-in), so they are read from the element info.
using System;
using System.Reflection;
using Infragistics.Controls.Grids;
using Infragistics.Documents.Excel;
using Infragistics.Documents.Excel.Charts;
using Infragistics.Win.Description;

namespace ChartAdapter
{
	internal static class Program
	{
		[STAThread]
		private static int Main()
		{
			Workbook workbook = new Workbook();
			WorksheetChart chart = new WorksheetChart(workbook.AddWorksheet("Sheet1"), ChartType.ColumnClustered);
			chart.ChartTitle = new ChartTitle { Text = "Sales" };
			chart.Legend = new Legend();
			chart.AxisCollection.Add(AxisType.Category, AxisGroup.Primary);
			chart.AxisCollection.Add(AxisType.Value, AxisGroup.Primary);
			chart.SeriesCollection.Add("North", 10.0, 12.0, 9.0).XValues = new SeriesValues("Jan", "Feb", "Mar");
			chart.SeriesCollection.Add("South", 7.0, 8.0, 11.0).XValues = new SeriesValues("Jan", "Feb", "Mar");

			SpreadsheetChartAdapter adapter = new SpreadsheetChartAdapter();
			Console.WriteLine("supported: " + adapter.IsSupported(chart));
			SpreadsheetChartElementInfo info = adapter.CreateChartUI(chart, new Spreadsheet());

			DataChartDescription description = (DataChartDescription)Field(info, "_chartDescription");
			Console.WriteLine(description.GetDescriptionType() + ", legend \"" + description.LegendRef + "\"");
			foreach (Description part in description.Axes)
			{
				Console.WriteLine("  axis:   " + ComponentRenderer.ToJson(part).ToJson());
			}
			foreach (Description part in description.Series)
			{
				Console.WriteLine("  series: " + ComponentRenderer.ToJson(part).ToJson());
			}
			Console.WriteLine("legend: " + ComponentRenderer.ToJson(Field(info, "_legendDescription")).ToJson());
			return 0;
		}

		private static Description Field(object target, string name)
		{
			return (Description)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
		}
	}
}
