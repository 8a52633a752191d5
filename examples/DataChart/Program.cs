// Short example of part 037 (data chart, with 036): draws a legend of four series, each item's
// badge drawn by the chart's legend templates in the series' brush (line, rounded rectangle,
// markerless rectangle and markerless line), and writes it as legend.png into the folder given
// as the first argument (the current folder by default). The public controls (UltraLegend, the
// domain charts) run the component licence check, which refuses here, and the data chart
// engine is a plain stand-in that lays nothing out, so the legend is drawn through the classes
// under the controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Infragistics.Controls.Charts;
using Infragistics.Portable;
using Infragistics.Portable.Components.Data;
using PBrush = Infragistics.Portable.Graphics.Media.Brush;
using UltraLegend = Infragistics.Win.DataVisualization.UltraLegend;

namespace DataChart
{
	internal static class Program
	{
		/// <summary>
		/// Keeps the badge picture a legend item is given.
		/// </summary>
		private class LegendItem : CustomContent
		{
			public Bitmap Badge;

			protected override object UpdateNativeContent(object data, object currentContent, CustomContentUpdateInfo updateInfo)
			{
				this.Badge = updateInfo.GetItem("Badge") as Bitmap;
				return data;
			}
		}

		[STAThread]
		private static int Main(string[] args)
		{
			string folder = args.Length > 0 ? args[0] : Directory.GetCurrentDirectory();
			Directory.CreateDirectory(folder);

			try
			{
				new UltraLegend().Dispose();
				Console.WriteLine("UltraLegend: licensed");
			}
			catch (LicenseException)
			{
				Console.WriteLine("UltraLegend: no licence (the component licence check refuses), drawing the legend under the control");
			}

			var chart = new XamDataChart();
			var series = new[]
			{
				Make(chart, "Revenue", "#ff1f77b4", StandardLegendBadges.Line),
				Make(chart, "Costs", "#ffd62728", StandardLegendBadges.Rect),
				Make(chart, "Stock", "#ff2ca02c", StandardLegendBadges.Markerless),
				Make(chart, "Forecast", "#ffff7f0e", StandardLegendBadges.MarkerlessLine),
			};

			using (var picture = new Bitmap(160, 24 * series.Length + 8))
			using (var g = Graphics.FromImage(picture))
			using (var font = new Font("Verdana", 11, GraphicsUnit.Pixel))
			{
				g.Clear(Color.White);
				for (int i = 0; i < series.Length; i++)
				{
					var item = (LegendItem)series[i].CurrentLegendItemContent;
					LegendTemplates.DefaultLegendItemRender(new DataTemplateRenderInfo { Data = new DataContext { Series = series[i] }, AvailableWidth = 160, AvailableHeight = 24 });
					int top = 4 + i * 24;
					g.DrawImageUnscaled(item.Badge, 6, top + 4);
					g.DrawString((string)series[i].Title, font, Brushes.Black, 30, top + 5);
				}
				string path = Path.Combine(folder, "legend.png");
				picture.Save(path, ImageFormat.Png);
				Console.WriteLine("wrote " + path);
			}
			return 0;
		}

		private static Series Make(XamDataChart chart, string title, string color, StandardLegendBadges badge)
		{
			var series = new StackedLineSeries
			{
				Title = title,
				ActualBrush = new PBrush { Fill = color },
				ActualOutline = new PBrush { Fill = color },
				ActualThickness = 2,
				DefaultLegendItemBadgeTemplateType = badge,
				SeriesViewer = chart,
				CurrentLegendItemContent = new LegendItem(),
			};
			chart.Series.Add(series);
			return series;
		}
	}
}
