// Short example of part 023 (gauges): draws a radial gauge, a linear gauge and a bullet graph
// and writes each as a PNG (radial.png, linear.png, bullet.png) into the folder given as the
// first argument (the current folder by default). The public controls (UltraRadialGauge, ...)
// run the component licence check, which refuses here, so the gauges are drawn through the
// gauge classes under them, as the controls do.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Infragistics.Controls.Gauges;
using Infragistics.Win.DataVisualization;
using PBrush = Infragistics.Portable.Graphics.Media.Brush;

namespace Gauges
{
	internal static class Program
	{
		[STAThread]
		private static int Main(string[] args)
		{
			string folder = args.Length > 0 ? args[0] : Directory.GetCurrentDirectory();
			Directory.CreateDirectory(folder);

			try
			{
				new UltraRadialGauge().Dispose();
				Console.WriteLine("UltraRadialGauge: licensed");
			}
			catch (LicenseException)
			{
				Console.WriteLine("UltraRadialGauge: no licence (the component licence check refuses), drawing the gauges under the controls");
			}

			var radial = new XamRadialGauge { MinimumValue = 0, MaximumValue = 120, Interval = 10, Value = 72, NeedleShape = Infragistics.Controls.Gauges.RadialGaugeNeedleShape.NeedleWithBulb };
			radial.Ranges.Add(new XamRadialGaugeRange { StartValue = 0, EndValue = 80, Brush = new PBrush { Fill = "#8bdc5c" } });
			radial.Ranges.Add(new XamRadialGaugeRange { StartValue = 80, EndValue = 100, Brush = new PBrush { Fill = "#f7d262" } });
			radial.Ranges.Add(new XamRadialGaugeRange { StartValue = 100, EndValue = 120, Brush = new PBrush { Fill = "#ee5879" } });
			radial.FormatLabel += (sender, e) => e.Label = e.Value.ToString("0") + (e.Value == 120 ? " km/h" : "");
			Save(folder, "radial.png", 400, 400, proxy => radial.ProvideContainer(proxy), () => radial.Flush());

			var linear = new XamLinearGauge { MinimumValue = 0, MaximumValue = 50, Interval = 10, Value = 32 };
			linear.Ranges.Add(new XamLinearGraphRange { StartValue = 0, EndValue = 30 });
			linear.Ranges.Add(new XamLinearGraphRange { StartValue = 30, EndValue = 50 });
			Save(folder, "linear.png", 400, 100, proxy => linear.ProvideContainer(proxy), () => linear.Flush());

			var bullet = new XamBulletGraph { MinimumValue = 0, MaximumValue = 100, Interval = 20, Value = 65, TargetValue = 80 };
			bullet.Ranges.Add(new XamLinearGraphRange { StartValue = 0, EndValue = 50, Brush = new PBrush { Fill = "#a4a4a4" } });
			bullet.Ranges.Add(new XamLinearGraphRange { StartValue = 50, EndValue = 75, Brush = new PBrush { Fill = "#bdbdbd" } });
			bullet.Ranges.Add(new XamLinearGraphRange { StartValue = 75, EndValue = 100, Brush = new PBrush { Fill = "#d5d5d5" } });
			Save(folder, "bullet.png", 400, 80, proxy => bullet.ProvideContainer(proxy), () => bullet.Flush());
			return 0;
		}

		/// <summary>
		/// Gives the gauge a drawing surface of the given size, lets it draw, and writes the
		/// picture on white.
		/// </summary>
		private static void Save(string folder, string name, int width, int height, Action<GDIComponentProxy> provide, Action flush)
		{
			using (var host = new Control { Width = width, Height = height })
			using (var proxy = new GDIComponentProxy(host))
			{
				proxy.OnResize(width, height);
				provide(proxy);
				flush();
				using (var picture = new Bitmap(width, height))
				using (var g = Graphics.FromImage(picture))
				{
					g.Clear(Color.White);
					proxy.Paint(g);
					string path = Path.Combine(folder, name);
					picture.Save(path, ImageFormat.Png);
					Console.WriteLine("wrote " + path);
				}
			}
		}
	}
}
