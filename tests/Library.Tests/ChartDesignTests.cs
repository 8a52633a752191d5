using System;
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
	// UltraChart design (040+041): the designer gives a new chart the embedded default preset, the
	// preset selector previews a chosen preset, keeps it on OK and undoes it on Cancel, and the chart
	// wizard's pages hold the controls their code reads and Finish gives the chart their settings. The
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

		[Fact]
		public void WizardPagesHoldTheirControlsAndFinishAppliesThem()
		{
			string[][] pageControls =
			{
				new[] { "charttype", "listBox1" },
				new[] { "chartdata", "propertyGrid1", "checkBox1", "checkBox2", "checkBox4", "numericUpDown1" },
				new[] { "charttitle", "titleWithFont1", "titleWithFont2", "titleWithFont3", "titleWithFont4" },
				new[] { "colormodel", "listBox2", "listBox3", "colorBeginEditor", "colorEndEditor" },
				new[] { "axes", "listBox4", "checkBox5", "checkBox7", "checkBox8", "roundRectTextBox1" },
				new[] { "datalabels", "checkBox9" },
				new[] { "legend", "showLegend", "radioButton1", "radioButton2", "radioButton3", "radioButton4" },
			};
			UltraChart chart = new UltraChart();
			ShowWizard( chart, wizard =>
			{
				TabControl pages = (TabControl)wizard.Controls.Find( "tabControl1", true ).Single();
				foreach ( string[] page in pageControls )
					foreach ( string name in page.Skip( 1 ) )
						Assert.Single( pages.TabPages[ page[ 0 ] ].Controls.Find( name, true ) );
				// The chart's colour model (CustomLinear) runs from a begin to an end colour, so their editors are on.
				Assert.True( wizard.Controls.Find( "roundRectGroupBox4", true ).Single().Enabled );

				ListBox types = ( (RoundBorderListBox)wizard.Controls.Find( "listBox1", true ).Single() ).L;
				types.SelectedIndex = types.Items.IndexOf( "LineChart" );
				wizard.Controls.Find( "titleWithFont1", true ).Single().Controls.OfType<TextBox>().Single().Text = "Sales";
				( (CheckBox)wizard.Controls.Find( "showLegend", true ).Single() ).Checked = true;
			} );
			Assert.Equal( ChartType.LineChart, chart.ChartType );
			Assert.Equal( "Sales", chart.TitleTop.Text );
			Assert.True( chart.Legend.Visible );
		}

		[Fact]
		public void WizardTypeRowsAfterTheLeftOutFinancialChartApplyAndSelectTheirOwnType()
		{
			// Back on the Chart Type tab, the heading describes the selected row's type (RadarChart is the 17th row).
			var radar = OpenWizard( ChartType.ColumnChart, "RadarChart" );
			Assert.Equal( ChartType.RadarChart, radar.Applied );
			Assert.Equal( "Shows values on axes radiating from a centre.", radar.Back );
			var composite = OpenWizard( ChartType.Composite, null );
			Assert.Equal( "Composite", composite.Row );
			Assert.Equal( "Combines several chart layers in one chart.", composite.Back );
			// FinancialChart has no row: the wizard opens with none selected, and back on the tab shows what it showed then.
			var financial = OpenWizard( ChartType.FinancialChart, null );
			Assert.Null( financial.Row );
			Assert.Equal( financial.Opened, financial.Back );
		}

		// Opens the wizard on a chart of the given type and clicks the named row (if any); returns the
		// selected row, the heading's description then and after going to the Legend tab and back, and
		// the chart's type after Finish.
		private static (string Row, string Opened, string Back, ChartType Applied) OpenWizard( ChartType type, string row )
		{
			UltraChart chart = new UltraChart { ChartType = type };
			string selected = null, opened = null, back = null;
			ShowWizard( chart, wizard =>
			{
				ListBox types = ( (RoundBorderListBox)wizard.Controls.Find( "listBox1", true ).Single() ).L;
				if ( row != null )
					types.SelectedIndex = types.Items.IndexOf( row );
				selected = (string)types.SelectedItem;
				NewLabelControl heading = (NewLabelControl)wizard.Controls.Find( "newLabelControl1", true ).Single();
				opened = heading.Text2;
				TabControl pages = (TabControl)wizard.Controls.Find( "tabControl1", true ).Single();
				pages.SelectedTab = pages.TabPages[ "legend" ];
				pages.SelectedTab = pages.TabPages[ "charttype" ];
				back = heading.Text2;
			} );
			return ( selected, opened, back, chart.ChartType );
		}

		// Opens the wizard on the chart as the designer's Chart Wizard verb does, runs the given steps
		// once it is shown, and presses Finish.
		private static void ShowWizard( UltraChart chart, Action<ChartWizard> steps )
		{
			Exception failure = null;
			using ( ChartWizard wizard = new ChartWizard() )
			{
				wizard.Component = chart;
				wizard.Shown += delegate
				{
					try
					{
						steps( wizard );
						( (Button)wizard.AcceptButton ).PerformClick();
					}
					catch ( Exception e )
					{
						failure = e;
						wizard.Close();
					}
				};
				wizard.ShowDialog();
			}
			Assert.True( failure == null, failure?.ToString() );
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
