using System;
using System.Windows.Forms;

namespace Infragistics.UltraChart.Design
{
	public partial class CompositeChartWizardPane
	{
		/// <summary>
		/// Creates the pane's controls. The pages' own layout is built by the
		/// pane's code as it shows them.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.removeChartAreaButton = new Infragistics.Win.Misc.UltraButton();
			this.addChartAreaButton = new Infragistics.Win.Misc.UltraButton();
			this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl10 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.chartAreasTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.chartAreaPEPropertyGrid = new Infragistics.Shared.UltraPropPagePropertyGrid();
			this.chartLayersListBox = new RoundBorderListBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.compositeChartAxesTabLabel = new Infragistics.Win.Misc.UltraLabel();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.axesListBox = new RoundBorderListBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.chartPanel = new System.Windows.Forms.Panel();
			this.ultraTabControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage3 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
			this.addAxisButton = new Infragistics.Win.Misc.UltraButton();
			this.removeAxisButton = new Infragistics.Win.Misc.UltraButton();
			this.axisOrientationEditor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.axisExtentEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.panel3 = new System.Windows.Forms.Panel();
			this.removeChartLayerButton = new Infragistics.Win.Misc.UltraButton();
			this.addChartLayerButton = new Infragistics.Win.Misc.UltraButton();
			this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.axisItemLabelsPropertyGrid = new Infragistics.Shared.UltraPropPagePropertyGrid();
			this.axisSeriesLabelsPropertyGrid = new Infragistics.Shared.UltraPropPagePropertyGrid();
			this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
			this.axisDataTypeEditor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.axisSetLabelAxisTypeEditor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.axisSetLabelAxisTypeLabel = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTabSharedControlsPage4 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraTabPageControl11 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
			this.chartLayerChartTypeEditor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ultraTabPageControl12 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl13 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl14 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
			this.chartLayerChartAreaEditor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.chartLayerAxisXEditor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.chartLayerAxisXLabel = new Infragistics.Win.Misc.UltraLabel();
			this.chartLayerAxisYEditor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.chartLayerAxisY2Editor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.chartLayerAxisInformationLabel = new Infragistics.Win.Misc.UltraLabel();
			this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.ultraTabControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage5 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraTabPageControl15 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager();
			this._CompositeChartWizardPane_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CompositeChartWizardPane_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CompositeChartWizardPane_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CompositeChartWizardPane_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.removeSeriesButton = new Infragistics.Win.Misc.UltraButton();
			this.addSeriesButton = new Infragistics.Win.Misc.UltraButton();
			this.seriesListBox = new RoundBorderListBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.panel5 = new System.Windows.Forms.Panel();
			this.removeLegendButton = new Infragistics.Win.Misc.UltraButton();
			this.addLegendButton = new Infragistics.Win.Misc.UltraButton();
			this.ultraTabControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage6 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraTabPageControl16 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl17 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraLabel15 = new Infragistics.Win.Misc.UltraLabel();
			this.legendsListbox = new RoundBorderListBox();
			this.legendChartLayersListBox = new RoundBorderListBox();
			this.chartAreaBoundsEditor = new BoundsEditor();
			this.legendBoundsEditor = new BoundsEditor();
			this.ultraTabPageControl18 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.legendPEPropertyGrid = new Infragistics.Shared.UltraPropPagePropertyGrid();
			this.chartLayerSeriesListBox = new RoundBorderListBox();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTabPageControl19 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.panel6 = new System.Windows.Forms.Panel();
			this.seriesPEsListBox = new RoundBorderListBox();
			this.panel7 = new System.Windows.Forms.Panel();
			this.seriesRemovePEButton = new Infragistics.Win.Misc.UltraButton();
			this.seriesAddPEButton = new Infragistics.Win.Misc.UltraButton();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.seriesPEPropertyGrid = new Infragistics.Shared.UltraPropPagePropertyGrid();
			this.chartLayerChartTypeAppearancePropertyGrid = new Infragistics.Shared.UltraPropPagePropertyGrid();
			this.chartLayerTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.chartLayerAxisY2Label = new Infragistics.Win.Misc.UltraLabel();
			this.chartLayerAxisYLabel = new Infragistics.Win.Misc.UltraLabel();
			this.seriesLabelEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.axisSmartTicksEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ultraChart1 = new Infragistics.Win.UltraWinChart.UltraChart();
			this.chartAreasListBox = new RoundBorderListBox();
			this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.Load += new EventHandler(this.CompositeChartWizardPane_Load);
			this.Name = "CompositeChartWizardPane";
			this.Size = new System.Drawing.Size(640, 480);
			this.ResumeLayout(false);
		}
	}
}
