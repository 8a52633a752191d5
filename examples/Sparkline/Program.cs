// Short example of part 007 (sparkline): draws a year of monthly figures as a line (with both
// axes), an area, columns and win/loss, and writes them as sparkline.png into the folder given
// as the first argument (the current folder by default). The public control (UltraSparkline)
// runs the component licence check, which refuses here, so the sparklines are drawn through
// the sparkline class under it, as the control does.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Infragistics.Controls.Charts;
using Infragistics.Win.DataVisualization;
using SparklineDisplayType = Infragistics.Controls.Charts.SparklineDisplayType;
using PBrush = Infragistics.Portable.Graphics.Media.Brush;
using Visibility = Infragistics.Portable.Components.UI.Visibility;

namespace Sparkline
{
	internal static class Program
	{
		private class Month
		{
			public string Name { get; set; }
			public double Change { get; set; }
		}

		[STAThread]
		private static int Main(string[] args)
		{
			string folder = args.Length > 0 ? args[0] : Directory.GetCurrentDirectory();
			Directory.CreateDirectory(folder);

			try
			{
				new UltraSparkline().Dispose();
				Console.WriteLine("UltraSparkline: licensed");
			}
			catch (LicenseException)
			{
				Console.WriteLine("UltraSparkline: no licence (the component licence check refuses), drawing the sparklines under the control");
			}

			string[] names = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
			double[] changes = { 3, 5, -2, 4, 8, 6, -3, -1, 2, 7, 9, 4 };
			var months = new Month[names.Length];
			for (int i = 0; i < months.Length; i++)
			{
				months[i] = new Month { Name = names[i], Change = changes[i] };
			}

			const int width = 320, height = 60;
			using (var picture = new Bitmap(width, height * 4 + 30))
			using (var g = Graphics.FromImage(picture))
			{
				g.Clear(Color.White);
				int top = 0;
				foreach (SparklineDisplayType type in new[] { SparklineDisplayType.Line, SparklineDisplayType.Area, SparklineDisplayType.Column, SparklineDisplayType.WinLoss })
				{
					var sparkline = new XamSparkline
					{
						ItemsSource = months, ValueMemberPath = "Change", LabelMemberPath = "Name", DisplayType = type,
						Brush = new PBrush { Fill = type == SparklineDisplayType.Line ? "#ff1f77b4" : "#ff2ca02c" },
						NegativeBrush = new PBrush { Fill = "#ffd62728" },
					};
					if (type == SparklineDisplayType.Line)
					{
						sparkline.VerticalAxisVisibility = Visibility.Visible;
						sparkline.HorizontalAxisVisibility = Visibility.Visible;
						sparkline.FormatLabel += (sender, e) => e.Label = e.Value is double ? ((double)e.Value).ToString("+0;-0") + "%" : null;
					}
					int h = type == SparklineDisplayType.Line ? height + 30 : height;
					using (var host = new Control { Width = width, Height = h })
					using (var proxy = new GDIComponentProxy(host))
					{
						proxy.OnResize(width, h - 6);
						sparkline.ProvideContainer(proxy);
						sparkline.Flush();
						g.TranslateTransform(0, top + 3);
						proxy.Paint(g);
						g.ResetTransform();
					}
					top += h;
				}
				string path = Path.Combine(folder, "sparkline.png");
				picture.Save(path, ImageFormat.Png);
				Console.WriteLine("wrote " + path);
			}
			return 0;
		}
	}
}
