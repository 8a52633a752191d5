// Short example of parts 040+041 (UltraChart design, over 027's data series): the chart designer's
// "Chart Wizard" verb opens the wizard on a column chart; the example picks the line chart on the
// chart type page, types a top title on the titles page, ticks "Show legend" on the legend page,
// presses Finish and prints the chart's settings. The chart is the plain stand-in over the object
// model (it keeps its settings and draws no chart).
using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.UltraChart.Design;
using Infragistics.Win.UltraWinChart;

namespace ChartDesigner
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			// The chart sits in a container, as on a form being designed, so it has a site with a name.
			UltraChart chart = new UltraChart();
			new System.ComponentModel.Container().Add(chart, "ultraChart1");
			Print("Before", chart);

			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				ChartWizard wizard = Application.OpenForms.OfType<ChartWizard>().FirstOrDefault();
				if (wizard == null || !wizard.Visible)
					return;
				timer.Stop();
				TabControl pages = (TabControl)wizard.Controls.Find("tabControl1", true).Single();
				Console.WriteLine(wizard.Text + ": " + string.Join(", ", pages.TabPages.Cast<TabPage>().Select(p => p.Text)));

				pages.SelectedTab = pages.TabPages["charttype"];
				ListBox types = ((RoundBorderListBox)wizard.Controls.Find("listBox1", true).Single()).L;
				types.SelectedIndex = types.Items.IndexOf("LineChart");
				pages.SelectedTab = pages.TabPages["charttitle"];
				wizard.Controls.Find("titleWithFont1", true).Single().Controls.OfType<TextBox>().Single().Text = "Sales by month";
				pages.SelectedTab = pages.TabPages["legend"];
				((CheckBox)wizard.Controls.Find("showLegend", true).Single()).Checked = true;
				((Button)wizard.AcceptButton).PerformClick();
			};
			timer.Start();

			using (UltraWinChartDesigner designer = new UltraWinChartDesigner())
			{
				designer.Initialize(chart);
				designer.Verbs.Cast<System.ComponentModel.Design.DesignerVerb>().Single(v => v.Text == "Chart Wizard").Invoke();
			}
			Print("After Finish", chart);
		}

		private static void Print(string when, UltraChart chart)
		{
			Console.WriteLine(when + ": type " + chart.ChartType + ", top title \"" + chart.TitleTop.Text + "\", legend "
				+ (chart.Legend.Visible ? "shown" : "hidden") + " (" + chart.Legend.Location + ")");
		}
	}
}
