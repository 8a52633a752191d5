/*
 * Hosts an existing UltraChart inside a design-time user control used to edit composite charts.
 * SetComponent takes over the chart it is handed, moves it into chartPanel, forces it into
 * composite mode and fills the pane's list boxes and combo editors from the chart's CompositeChart
 * collections of chart areas, chart layers, series and legends. Each list gets its first entry
 * selected when it has one. Two multi-selection lists then mark membership: which series belong to
 * the selected chart layer, and which layers belong to the selected legend. Dispose releases the
 * designer's components container before the base control cleans up.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;


namespace Infragistics.UltraChart.Design
{
	/// <summary>
	/// Summary description for CompositeChartWizardPane.
	/// </summary>
	[ToolboxItem(false)]
	public partial class CompositeChartWizardPane : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel1;
		private Infragistics.Win.Misc.UltraButton removeChartAreaButton;
		private Infragistics.Win.Misc.UltraButton addChartAreaButton;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl9;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl10;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl chartAreasTabControl;
		private Infragistics.Shared.UltraPropPagePropertyGrid chartAreaPEPropertyGrid;
		private RoundBorderListBox chartLayersListBox;
		private System.Windows.Forms.GroupBox groupBox2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel7;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
		private Infragistics.Win.Misc.UltraLabel compositeChartAxesTabLabel;
		private System.Windows.Forms.GroupBox groupBox3;
		private RoundBorderListBox axesListBox;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel chartPanel;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl2;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage3;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
		private Infragistics.Win.Misc.UltraLabel ultraLabel8;
		private Infragistics.Win.Misc.UltraLabel ultraLabel9;
		private Infragistics.Win.Misc.UltraButton addAxisButton;
		private Infragistics.Win.Misc.UltraButton removeAxisButton;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor axisOrientationEditor;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor axisExtentEditor;
		private System.Windows.Forms.Panel panel3;
		private Infragistics.Win.Misc.UltraButton removeChartLayerButton;
		private Infragistics.Win.Misc.UltraButton addChartLayerButton;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl8;
		private Infragistics.Shared.UltraPropPagePropertyGrid axisItemLabelsPropertyGrid;
		private Infragistics.Shared.UltraPropPagePropertyGrid axisSeriesLabelsPropertyGrid;
		private Infragistics.Win.Misc.UltraLabel ultraLabel10;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor axisDataTypeEditor;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor axisSetLabelAxisTypeEditor;
		private Infragistics.Win.Misc.UltraLabel axisSetLabelAxisTypeLabel;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage4;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl11;
		private Infragistics.Win.Misc.UltraLabel ultraLabel14;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor chartLayerChartTypeEditor;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl12;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl13;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl14;
		private Infragistics.Win.Misc.UltraLabel ultraLabel11;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor chartLayerChartAreaEditor;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor chartLayerAxisXEditor;
		private Infragistics.Win.Misc.UltraLabel chartLayerAxisXLabel;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor chartLayerAxisYEditor;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor chartLayerAxisY2Editor;
		private Infragistics.Win.Misc.UltraLabel chartLayerAxisInformationLabel;
		private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Panel panel4;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl4;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage5;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl15;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompositeChartWizardPane_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompositeChartWizardPane_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompositeChartWizardPane_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompositeChartWizardPane_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.Misc.UltraButton removeSeriesButton;
		private Infragistics.Win.Misc.UltraButton addSeriesButton;
		private RoundBorderListBox seriesListBox;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Panel panel5;
		private Infragistics.Win.Misc.UltraButton removeLegendButton;
		private Infragistics.Win.Misc.UltraButton addLegendButton;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl5;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage6;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl16;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl17;
		private Infragistics.Win.Misc.UltraLabel ultraLabel15;
		private RoundBorderListBox legendsListbox;
		/// <summary>
		/// Holds every chart layer of the composite chart; the selected rows show which layers the
		/// legend selected in legendsListbox contains, rather than the list holding only that
		/// legend's layers.
		/// </summary>
		private RoundBorderListBox legendChartLayersListBox;
		private BoundsEditor chartAreaBoundsEditor;
		private BoundsEditor legendBoundsEditor;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl18;
		private Infragistics.Shared.UltraPropPagePropertyGrid legendPEPropertyGrid;
		/// <summary>
		/// Holds every composite series; the selected rows show which series belong to the chart
		/// layer selected in chartLayersListBox, so the contents stay the same and only the
		/// selection changes.
		/// </summary>
		private RoundBorderListBox chartLayerSeriesListBox;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl19;
		private System.Windows.Forms.Panel panel6;
		private RoundBorderListBox seriesPEsListBox;
		private System.Windows.Forms.Panel panel7;
		private Infragistics.Win.Misc.UltraButton seriesRemovePEButton;
		private Infragistics.Win.Misc.UltraButton seriesAddPEButton;
		private System.Windows.Forms.Splitter splitter1;
		private Infragistics.Shared.UltraPropPagePropertyGrid seriesPEPropertyGrid;
		private Infragistics.Shared.UltraPropPagePropertyGrid chartLayerChartTypeAppearancePropertyGrid;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl chartLayerTabControl;
		private Infragistics.Win.Misc.UltraLabel chartLayerAxisY2Label;
		private Infragistics.Win.Misc.UltraLabel chartLayerAxisYLabel;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor seriesLabelEditor;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor axisSmartTicksEditor;
		/// <summary>
		/// Points at the chart passed to SetComponent, and every CompositeChart lookup in this
		/// class goes through it, so it must be set before any list is filled.
		/// </summary>
		private Infragistics.Win.UltraWinChart.UltraChart ultraChart1;
		private RoundBorderListBox chartAreasListBox;
		internal Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
		private bool noUpdateChart;

		/// <summary>
		/// InitializeComponent builds the child controls, so none of the lists may be touched
		/// before it runs; no chart data is loaded here and the lists stay empty until SetComponent
		/// is called.
		/// </summary>
		public CompositeChartWizardPane()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		
		}

		/// <summary>
		/// The order of steps matters: each list is filled before its first item is selected, and
		/// the chart-layer and legend lists must be filled and selected before the membership loops
		/// read their SelectedItem.
		/// </summary>
		internal void SetComponent(Infragistics.Win.UltraWinChart.UltraChart chart)
		{
			// Assigned first so that the CompositeChart reads below operate on the chart being
			// edited.
			this.ultraChart1 = chart;

			// remove the chart object from any existting parent
			if (chart.Parent != null)
				chart.Parent.Controls.Remove(chart);
			
			
			// Dock Fill makes the chart take all of chartPanel and follow it as the pane resizes.
			this.chartPanel.Controls.Add(chart);			
			chart.Dock = DockStyle.Fill;

			// The chart is switched to composite mode whatever type it had before, because every
			// collection read below comes from CompositeChart.
			ultraChart1.ChartType = ChartType.CompositeChart;

			// populate chart layer property editors
			Util.PopulateItems(this.chartLayerChartAreaEditor.Items, this.ultraChart1.CompositeChart.ChartAreas);

			// Every series is listed here, not only those of one layer; membership is shown later
			// through the selection loop.
			Util.PopulateItems(this.chartLayerSeriesListBox.L.Items, this.ultraChart1.CompositeChart.Series);

			

			// chart areas
			Util.PopulateItems(this.chartAreasListBox.L.Items, this.ultraChart1.CompositeChart.ChartAreas);

			// Guarded because index 0 is out of range on an empty list, for example a composite
			// chart with no chart areas yet.
			if (chartAreasListBox.L.Items.Count > 0)
				this.chartAreasListBox.L.SelectedIndex = 0;

			// This list is also the source of cla below, so it has to be filled and given a
			// selection before the series loop runs.
			Util.PopulateItems(chartLayersListBox.L.Items, this.ultraChart1.CompositeChart.ChartLayers);

			// With at least one layer, layer 0 becomes the selected layer, and its series drive
			// the selection in chartLayerSeriesListBox.
			if (chartLayersListBox.L.Items.Count > 0)
				chartLayersListBox.L.SelectedIndex = 0;


			// series
			Util.PopulateItems(seriesListBox.L.Items, this.ultraChart1.CompositeChart.Series);

			// Same guard as for chart areas: the first series is selected only when at least one
			// exists.
			if (seriesListBox.L.Items.Count > 0)
				seriesListBox.L.SelectedIndex = 0;

			

			// chart layer series selection
			ChartLayerAppearance cla= chartLayersListBox.L.SelectedItem as ChartLayerAppearance;

			// cla is null when there are no layers or the selected item is not a
			// ChartLayerAppearance; in that case the series list keeps whatever selection it had.
			if (cla != null)
			{
				// Every row is set explicitly, true or false, so no earlier selection remains;
				// with series S1, S2, S3 and a layer holding only S2, the rows become unselected,
				// selected, unselected.
				for (int i = 0; i < this.chartLayerSeriesListBox.L.Items.Count; i++)
				{
					ISeries series = this.chartLayerSeriesListBox.L.Items[i] as ISeries;
					// Any item that is not an ISeries is always left unselected, because the null
					// check fails before Contains is reached.
					bool selected = series != null && cla.Series.Contains(series);
					this.chartLayerSeriesListBox.L.SetSelected(i, selected);
				}
			}


			// Legends follow the same fill-then-select-first pattern, and the legend chosen here
			// decides the layer selection below.
			Util.PopulateItems(legendsListbox.L.Items, ultraChart1.CompositeChart.Legends);

			// When the chart has no legends nothing is selected, l below is null and the legend
			// layer loop is skipped.
			if (legendsListbox.L.Items.Count > 0)
				legendsListbox.L.SelectedIndex = 0;

			// legend chart layer slection
			Util.PopulateItems(this.legendChartLayersListBox.L.Items, this.ultraChart1.CompositeChart.ChartLayers);
			// Only the legend selected a few lines above, that is the first one, is synced here;
			// this method does not update the selection for legends picked later.
			CompositeLegend l = legendsListbox.L.SelectedItem as CompositeLegend;

			if (l != null)
			{
				// Mirrors the series loop: each layer row is selected exactly when the legend's
				// ChartLayers collection contains that layer, and every other row is cleared.
				for (int i = 0; i < this.legendChartLayersListBox.L.Items.Count; i++)
				{
					ChartLayerAppearance chartLayer = this.legendChartLayersListBox.L.Items[i] as ChartLayerAppearance;
					// A row holding anything other than a ChartLayerAppearance is deselected
					// without calling Contains.
					bool selected = chartLayer != null && l.ChartLayers.Contains(chartLayer);
					this.legendChartLayersListBox.L.SetSelected(i, selected);
				}
			}
			
		}


		/// <summary>
		/// disposing is true only for an explicit Dispose call, so the components container is
		/// released then and not during finalization; base.Dispose runs in both cases.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
	}
}
