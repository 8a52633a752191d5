using System;
using System.Reflection;
using System.Windows.Forms;

namespace Infragistics.UltraChart.Design
{
	public partial class ChartWizardPane
	{
		/// <summary>
		/// Creates the pane's controls, puts the wizard's pages into its tab control and lays each page out: the page's
		/// controls in a column on the left and, on the right, the panel that tabControl1_SelectedIndexChanged moves the
		/// shared heading and preview (panel6) into. The captions are set by the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.charttype = new System.Windows.Forms.TabPage();
			this.chartdata = new System.Windows.Forms.TabPage();
			this.charttitle = new System.Windows.Forms.TabPage();
			this.colormodel = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel6 = new System.Windows.Forms.Panel();
			this.panel7 = new System.Windows.Forms.Panel();
			this.panel8 = new System.Windows.Forms.Panel();
			this.panel10 = new System.Windows.Forms.Panel();
			this.newLabelControl1 = new NewLabelControl();
			this.panel11 = new System.Windows.Forms.Panel();
			this.panel12 = new System.Windows.Forms.Panel();
			this.panel13 = new System.Windows.Forms.Panel();
			this.panel14 = new System.Windows.Forms.Panel();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.panel15 = new System.Windows.Forms.Panel();
			this.panel16 = new System.Windows.Forms.Panel();
			this.panel17 = new System.Windows.Forms.Panel();
			this.panel18 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox11 = new System.Windows.Forms.PictureBox();
			this.panel19 = new System.Windows.Forms.Panel();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.panel20 = new System.Windows.Forms.Panel();
			this.listBox1 = new Infragistics.UltraChart.Design.RoundBorderListBox();
			this.checkBox4 = new System.Windows.Forms.CheckBox();
			this.panel21 = new System.Windows.Forms.Panel();
			this.panel22 = new System.Windows.Forms.Panel();
			this.splitter3 = new System.Windows.Forms.Splitter();
			this.titleWithFont1 = new TitleWithFont();
			this.titleWithFont2 = new TitleWithFont();
			this.titleWithFont3 = new TitleWithFont();
			this.titleWithFont4 = new TitleWithFont();
			this.newLabelControl3 = new NewLabelControl();
			this.newLabelControl4 = new NewLabelControl();
			this.newLabelControl5 = new NewLabelControl();
			this.panel24 = new System.Windows.Forms.Panel();
			this.newLabelControl2 = new NewLabelControl();
			this.panel26 = new System.Windows.Forms.Panel();
			this.panel25 = new System.Windows.Forms.Panel();
			this.panel29 = new System.Windows.Forms.Panel();
			this.panel30 = new System.Windows.Forms.Panel();
			this.panel31 = new System.Windows.Forms.Panel();
			this.panel32 = new System.Windows.Forms.Panel();
			this.panel27 = new System.Windows.Forms.Panel();
			this.panel28 = new System.Windows.Forms.Panel();
			this.panel33 = new System.Windows.Forms.Panel();
			this.panel34 = new System.Windows.Forms.Panel();
			this.panel35 = new System.Windows.Forms.Panel();
			this.splitter4 = new System.Windows.Forms.Splitter();
			this.panel36 = new System.Windows.Forms.Panel();
			this.listBox2 = new Infragistics.UltraChart.Design.RoundBorderListBox();
			this.newLabelControl6 = new NewLabelControl();
			this.newLabelControl7 = new NewLabelControl();
			this.newLabelControl8 = new NewLabelControl();
			this.newLabelControl9 = new NewLabelControl();
			this.panel23 = new System.Windows.Forms.Panel();
			this.axes = new System.Windows.Forms.TabPage();
			this.splitter6 = new System.Windows.Forms.Splitter();
			this.splitter7 = new System.Windows.Forms.Splitter();
			this.panel41 = new System.Windows.Forms.Panel();
			this.panel42 = new System.Windows.Forms.Panel();
			this.panel43 = new System.Windows.Forms.Panel();
			this.splitter8 = new System.Windows.Forms.Splitter();
			this.panel44 = new System.Windows.Forms.Panel();
			this.panel45 = new System.Windows.Forms.Panel();
			this.panel46 = new System.Windows.Forms.Panel();
			this.panel47 = new System.Windows.Forms.Panel();
			this.panel48 = new System.Windows.Forms.Panel();
			this.newLabelControl12 = new NewLabelControl();
			this.checkBox5 = new System.Windows.Forms.CheckBox();
			this.checkBox6 = new System.Windows.Forms.CheckBox();
			this.checkBox7 = new System.Windows.Forms.CheckBox();
			this.checkBox8 = new System.Windows.Forms.CheckBox();
			this.newLabelControl13 = new NewLabelControl();
			this.panel54 = new System.Windows.Forms.Panel();
			this.panel55 = new System.Windows.Forms.Panel();
			this.panel56 = new System.Windows.Forms.Panel();
			this.panel57 = new System.Windows.Forms.Panel();
			this.panel58 = new System.Windows.Forms.Panel();
			this.splitter9 = new System.Windows.Forms.Splitter();
			this.panel59 = new System.Windows.Forms.Panel();
			this.showLegend = new System.Windows.Forms.CheckBox();
			this.newLabelControl14 = new NewLabelControl();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.radioButton4 = new System.Windows.Forms.RadioButton();
			this.panel60 = new System.Windows.Forms.Panel();
			this.panel61 = new System.Windows.Forms.Panel();
			this.panel62 = new System.Windows.Forms.Panel();
			this.panel63 = new System.Windows.Forms.Panel();
			this.panel64 = new System.Windows.Forms.Panel();
			this.splitter12 = new System.Windows.Forms.Splitter();
			this.panel65 = new System.Windows.Forms.Panel();
			this.checkBox9 = new System.Windows.Forms.CheckBox();
			this.checkBox10 = new System.Windows.Forms.CheckBox();
			this.checkBox11 = new System.Windows.Forms.CheckBox();
			this.checkBox12 = new System.Windows.Forms.CheckBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cmdUnbindFromDataSource2 = new Infragistics.Win.Misc.UltraButton();
			this.propertyGrid1 = new Infragistics.Shared.UltraPropPagePropertyGrid();
			this.panel9 = new System.Windows.Forms.Panel();
			this.splitter5 = new System.Windows.Forms.Splitter();
			this.listBox3 = new Infragistics.UltraChart.Design.RoundBorderListBox();
			this.roundRectGroupBox2 = new RoundRectGroupBox();
			this.roundRectTextBox1 = new RoundRectTextBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.label5 = new System.Windows.Forms.Label();
			this.colorBeginEditor = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.colorEndEditor = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.datalabels = new System.Windows.Forms.TabPage();
			this.legend = new TabPage();
			this.roundRectGroupBox3 = new RoundRectGroupBox();
			this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
			this.roundRectGroupBox4 = new RoundRectGroupBox();
			this.numericUpDown1 = new NumericUpDown();
			this.label2 = new Label();
			this.panel37 = new System.Windows.Forms.Panel();
			this.panel38 = new System.Windows.Forms.Panel();
			this.pictureBox15 = new System.Windows.Forms.PictureBox();
			this.label6 = new System.Windows.Forms.Label();
			this.axisWizardTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.listBox4 = new RoundBorderListBox();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gridControl1 = new Infragistics.UltraChart.Resources.Editor.GridControl();
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.charttype.Name = "charttype";
			this.tabControl1.TabPages.Add(this.charttype);
			this.chartdata.Name = "chartdata";
			this.tabControl1.TabPages.Add(this.chartdata);
			this.charttitle.Name = "charttitle";
			this.tabControl1.TabPages.Add(this.charttitle);
			this.colormodel.Name = "colormodel";
			this.tabControl1.TabPages.Add(this.colormodel);
			this.axes.Name = "axes";
			this.tabControl1.TabPages.Add(this.axes);
			this.datalabels.Name = "datalabels";
			this.tabControl1.TabPages.Add(this.datalabels);
			this.legend.Name = "legend";
			this.tabControl1.TabPages.Add(this.legend);
			this.Controls.Add(this.tabControl1);

			// The axes page's tab control: the axes list first, the grid settings second.
			this.axisWizardTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBox4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axisWizardTabControl.Tabs.Add("axes", "").TabPage.Controls.Add(this.listBox4);
			this.axisWizardTabControl.Tabs.Add("grid", "Grid").TabPage.Controls.Add(this.gridControl1);
			this.axisWizardTabControl.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.axisWizardTabControl_SelectedTabChanged);

			// The row labels column: -1 while no column holds the row labels.
			this.numericUpDown1.Minimum = -1;
			this.numericUpDown1.Maximum = 1000;

			// Each control is named after its field, as a designer names them.
			foreach (FieldInfo field in typeof(ChartWizardPane).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (typeof(Control).IsAssignableFrom(field.FieldType) && field.GetValue(this) != null)
					((Control)field.GetValue(this)).Name = field.Name;

			// The shared heading over the preview chart (ChartWizardPane_Load puts the chart into panel7); it starts on
			// the chart type page.
			this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.newLabelControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.newLabelControl1.Height = 60;
			this.panel6.Controls.Add(this.panel7);
			this.panel6.Controls.Add(this.newLabelControl1);
			this.panel20.Controls.Add(this.panel6);

			// Chart type: the list of chart types.
			LayOutPage(this.charttype, this.panel5, 250, this.splitter1, this.panel20);
			this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel5.Controls.Add(this.listBox1);

			// Data: the data source (hidden for a web chart) and how the data is read.
			LayOutPage(this.chartdata, this.panel14, 300, this.splitter2, this.panel15);
			this.label1.Height = 30;
			this.panel37.Height = 190;
			this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid1.ToolbarVisible = false;
			this.propertyGrid1.HelpVisible = false;
			this.cmdUnbindFromDataSource2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel37.Controls.Add(this.propertyGrid1);
			this.panel37.Controls.Add(this.cmdUnbindFromDataSource2);
			int top = Stack(this.panel14, 8, this.label1, this.panel37, this.checkBox2, this.checkBox1, this.checkBox4);
			this.label2.SetBounds(8, top + 3, 130, 20);
			this.numericUpDown1.SetBounds(140, top, 80, 20);
			this.panel14.Controls.Add(this.label2);
			this.panel14.Controls.Add(this.numericUpDown1);
			// The row labels column shows while checkBox4 is ticked (checkBox4_CheckedChanged), and it starts unticked.
			this.label2.Visible = this.numericUpDown1.Visible = false;

			// Titles: a caption and a title editor for each side of the chart.
			LayOutPage(this.charttitle, this.panel22, 300, this.splitter3, this.panel23);
			this.label6.Height = 30;
			this.newLabelControl2.Height = this.newLabelControl3.Height = this.newLabelControl4.Height = this.newLabelControl5.Height = 20;
			Stack(this.panel22, 8, this.label6, this.newLabelControl2, this.titleWithFont1, this.newLabelControl3, this.titleWithFont2,
				this.newLabelControl4, this.titleWithFont3, this.newLabelControl5, this.titleWithFont4);

			// Colors: the colour model, its scaling and its begin and end colours.
			LayOutPage(this.colormodel, this.panel35, 300, this.splitter4, this.panel36);
			this.newLabelControl6.Height = this.newLabelControl7.Height = 44;
			this.newLabelControl8.Height = this.newLabelControl9.Height = 36;
			this.listBox2.Height = 112;
			this.listBox3.Height = 76;
			this.roundRectGroupBox4.Height = Stack(this.roundRectGroupBox4, 10, this.newLabelControl8, this.colorBeginEditor, this.newLabelControl9, this.colorEndEditor);
			Stack(this.panel35, 8, this.newLabelControl6, this.listBox2, this.newLabelControl7, this.listBox3, this.roundRectGroupBox4);

			// Axes: the axes list and grid (ChartWizardPane_Load puts their tab control into panel47), the chosen axis's
			// visibility and grid lines, and its label format.
			LayOutPage(this.axes, this.panel43, 300, this.splitter8, this.panel44);
			this.panel47.Height = 140;
			this.newLabelControl12.Height = 48;
			this.newLabelControl13.Height = 20;
			this.roundRectTextBox1.Height = 26;
			this.roundRectGroupBox3.Height = Stack(this.roundRectGroupBox3, 10, this.checkBox5, this.checkBox6, this.newLabelControl13, this.checkBox7, this.checkBox8);
			this.label5.Height = 30;
			top = Stack(this.roundRectGroupBox2, 10, this.label5, this.roundRectTextBox1);
			this.ultraButton1.SetBounds(this.roundRectGroupBox2.Width - 88, top, 80, 24);
			this.ultraButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.roundRectGroupBox2.Controls.Add(this.ultraButton1);
			this.roundRectGroupBox2.Height = top + 32;
			Stack(this.panel43, 8, this.panel47, this.newLabelControl12, this.roundRectGroupBox3, this.roundRectGroupBox2);

			// Data labels: whether the chart shows them.
			LayOutPage(this.datalabels, this.panel64, 300, this.splitter12, this.panel65);
			this.label4.Height = 30;
			Stack(this.panel64, 8, this.label4, this.checkBox9);

			// Legend: whether it shows, and where.
			LayOutPage(this.legend, this.panel58, 300, this.splitter9, this.panel59);
			this.label3.Height = 30;
			this.newLabelControl14.Height = 44;
			Stack(this.panel58, 8, this.label3, this.newLabelControl14, this.showLegend, this.radioButton1, this.radioButton2, this.radioButton3, this.radioButton4);

			this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
			this.colorBeginEditor.ColorChanged += new EventHandler(this.ultraColorPicker1_ColorChanged);
			this.colorEndEditor.ColorChanged += new EventHandler(this.ultraColorPicker2_ColorChanged);
			this.ultraButton1.Click += new EventHandler(this.ultraButton1_Click_1);
			this.cmdUnbindFromDataSource2.Click += new EventHandler(this.cmdUnbindFromDataSource2_Click);
			this.numericUpDown1.ValueChanged += new EventHandler(this.numericUpDown1_ValueChanged);
			this.showLegend.CheckedChanged += new EventHandler(this.showLegend_CheckedChanged);
			this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
			this.checkBox2.CheckedChanged += new EventHandler(this.checkBox2_CheckedChanged);
			this.checkBox4.CheckedChanged += new EventHandler(this.checkBox4_CheckedChanged);
			this.checkBox5.CheckedChanged += new EventHandler(this.checkBox5_CheckedChanged);
			this.checkBox7.CheckedChanged += new EventHandler(this.checkBox7_CheckedChanged);
			this.checkBox8.CheckedChanged += new EventHandler(this.checkBox8_CheckedChanged);
			this.checkBox9.CheckedChanged += new EventHandler(this.checkBox9_CheckedChanged);
			this.checkBox10.CheckedChanged += new EventHandler(this.checkBox10_CheckedChanged);
			this.checkBox11.CheckedChanged += new EventHandler(this.checkBox11_CheckedChanged);
			this.checkBox12.CheckedChanged += new EventHandler(this.checkBox12_CheckedChanged);
			this.radioButton1.CheckedChanged += new EventHandler(this.radioButton1_CheckedChanged);
			this.radioButton2.CheckedChanged += new EventHandler(this.radioButton2_CheckedChanged);
			this.radioButton3.CheckedChanged += new EventHandler(this.radioButton3_CheckedChanged);
			this.radioButton4.CheckedChanged += new EventHandler(this.radioButton4_CheckedChanged);

			this.Load += new EventHandler(this.ChartWizardPane_Load);
			this.Name = "ChartWizardPane";
			this.Size = new System.Drawing.Size(640, 480);
			this.ResumeLayout(false);
		}

		/// <summary>Docks a page's column of controls on the left, a splitter beside it and the host panel in the rest.</summary>
		private static void LayOutPage(TabPage page, Panel column, int columnWidth, Splitter splitter, Panel host)
		{
			host.Dock = DockStyle.Fill;
			splitter.Dock = DockStyle.Left;
			column.Dock = DockStyle.Left;
			column.Width = columnWidth;
			// The host is added first: WinForms docks the last-added control first, so the column
			// takes the left edge, the splitter docks beside it and the host fills the rest.
			page.Controls.Add(host);
			page.Controls.Add(splitter);
			page.Controls.Add(column);
		}

		/// <summary>
		/// Puts the controls one under another from top down, each as wide as the container less a margin, and returns
		/// the top of the next row.
		/// </summary>
		private static int Stack(Control container, int top, params Control[] controls)
		{
			foreach (Control control in controls)
			{
				// The width is taken from the container now, and the right anchor keeps it
				// following later resizes. Example: rows 30 and 190 high, starting at top 8, sit
				// at 8 and 42, and 240 is returned.
				control.SetBounds(8, top, container.Width - 16, control.Height);
				control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				container.Controls.Add(control);
				top += control.Height + 4;
			}
			return top + 4;
		}
	}
}
