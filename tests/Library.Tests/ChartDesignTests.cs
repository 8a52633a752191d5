using System.Linq;
using System.Windows.Forms;
using Infragistics.UltraChart.Design;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Library.Tests
{
	// UltraChart design (040+041): the designer gives a new chart the embedded default preset, and
	// the preset selector previews a chosen preset, keeps it on OK and undoes it on Cancel. The
	// chart is the plain object-model stand-in (no licence of its own); the suite's licensed
	// controls stay behind their check.
	public class ChartDesignTests
	{
		[Fact]
		public void DefaultPresetAndPresetSelectorPreviewKeepAndUndo()
		{
			UltraChart chart = new UltraChart { ChartType = ChartType.BarChart };
			chart.Legend.Visible = false;

			ChartWizard.Settings = new DesignerSettings { UseDefaultPreset = false };
			DefaultPreset.LoadDefaultPreset( chart );
			Assert.Equal( ChartType.BarChart, chart.ChartType );

			ChartWizard.Settings = new DesignerSettings { UseDefaultPreset = true };
			DefaultPreset.LoadDefaultPreset( chart );
			Assert.Equal( ChartType.ColumnChart, chart.ChartType );
			Assert.True( chart.Legend.Visible );

			chart.ChartType = ChartType.PieChart;
			Assert.True( ChooseDefaultPreset( chart, "ultraButton2" ) );		// Cancel
			Assert.Equal( ChartType.PieChart, chart.ChartType );
			Assert.True( ChooseDefaultPreset( chart, "ultraButton1" ) );		// OK
			Assert.Equal( ChartType.ColumnChart, chart.ChartType );
		}

		// Opens the selector on the chart, picks "Default", and closes it with the named button;
		// returns whether the preview had changed the chart before closing.
		private static bool ChooseDefaultPreset( UltraChart chart, string buttonName )
		{
			ChartType before = chart.ChartType;
			bool previewed = false;
			using ( WinChartPresetsSelector selector = new WinChartPresetsSelector() )
			{
				selector.Shown += delegate
				{
					UltraComboEditor combo = selector.Controls.Find( "ultraComboEditor1", true ).OfType<UltraComboEditor>().Single();
					combo.SelectedItem = combo.Items.Cast<ValueListItem>().First( item => item.DisplayText == "Default" );
					previewed = chart.ChartType != before;
					( (UltraButton)selector.Controls.Find( buttonName, true ).Single() ).PerformClick();
				};
				selector.ShowDialog( chart );
			}
			return previewed;
		}
	}
}
