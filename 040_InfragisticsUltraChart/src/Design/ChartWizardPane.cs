/*
 * Lets a designer edit a chart component through a preview chart, ultraChart1, and then write the
 * edits back. Setting Component sends a preset of the target's settings through a string into the
 * preview and binds demo data. It then pulls in axis margins and visibility and syncs the list
 * boxes, title editors, checkboxes and legend radio buttons to the result. ApplySettings runs the
 * other way: it saves the preview as a preset and loads it into the component through reflection,
 * then pushes back margins, axis visibility, series paint elements, tooltip and crosshair settings
 * and, for Windows components, the data source. Component must be set first, or ApplySettings
 * returns without doing anything.
 */
#region Using directives

using System;
using System.Runtime.Serialization;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;

using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Editor;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data.Series;
using Infragistics.Win.UltraWinChart;

using Infragistics.Win.UltraWinMaskedEdit;

using System.Globalization;




#endregion


namespace Infragistics.UltraChart.Design
{
	using UltraChart = Infragistics.Win.UltraWinChart.UltraChart;

	/// <summary>
	/// Summary description for ChartWizardPane.
	/// </summary>
	/// 
	[ToolboxItem(false)]
	public partial class ChartWizardPane : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage charttype;
		private System.Windows.Forms.TabPage chartdata;
		private System.Windows.Forms.TabPage charttitle;
		private System.Windows.Forms.TabPage colormodel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Panel panel10;
		private NewLabelControl newLabelControl1;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.Panel panel12;
		private System.Windows.Forms.Panel panel13;
		private System.Windows.Forms.Panel panel14;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Panel panel15;
		private System.Windows.Forms.Panel panel16;
		private System.Windows.Forms.Panel panel17;
		private System.Windows.Forms.Panel panel18;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox11;
		private System.Windows.Forms.Panel panel19;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.Panel panel20;
		private Infragistics.UltraChart.Design.RoundBorderListBox listBox1;
		private System.Windows.Forms.CheckBox checkBox4;
		private System.Windows.Forms.Panel panel21;
		private System.Windows.Forms.Panel panel22;
		private System.Windows.Forms.Splitter splitter3;
		private TitleWithFont titleWithFont1;
		private TitleWithFont titleWithFont2;
		private TitleWithFont titleWithFont3;
		private TitleWithFont titleWithFont4;
		private NewLabelControl newLabelControl3;
		private NewLabelControl newLabelControl4;
		private NewLabelControl newLabelControl5;
		private System.Windows.Forms.Panel panel24;
		private NewLabelControl newLabelControl2;
		private System.Windows.Forms.Panel panel26;
		private System.Windows.Forms.Panel panel25;
		private System.Windows.Forms.Panel panel29;
		private System.Windows.Forms.Panel panel30;
		private System.Windows.Forms.Panel panel31;
		private System.Windows.Forms.Panel panel32;
		private System.Windows.Forms.Panel panel27;
		private System.Windows.Forms.Panel panel28;
		private System.Windows.Forms.Panel panel33;
		private System.Windows.Forms.Panel panel34;
		private System.Windows.Forms.Panel panel35;
		private System.Windows.Forms.Splitter splitter4;
		private System.Windows.Forms.Panel panel36;
		private Infragistics.UltraChart.Design.RoundBorderListBox listBox2;
		private NewLabelControl newLabelControl6;
		private NewLabelControl newLabelControl7;
		private NewLabelControl newLabelControl8;
		private NewLabelControl newLabelControl9;
		private System.Windows.Forms.Panel panel23;
		private System.Windows.Forms.TabPage axes;
		private System.Windows.Forms.Splitter splitter6;
		private System.Windows.Forms.Splitter splitter7;
		private System.Windows.Forms.Panel panel41;
		private System.Windows.Forms.Panel panel42;
		private System.Windows.Forms.Panel panel43;
		private System.Windows.Forms.Splitter splitter8;
		private System.Windows.Forms.Panel panel44;
		private System.Windows.Forms.Panel panel45;
		private System.Windows.Forms.Panel panel46;
		private System.Windows.Forms.Panel panel47;
		private System.Windows.Forms.Panel panel48;
		private NewLabelControl newLabelControl12;
		private System.Windows.Forms.CheckBox checkBox5;
		private System.Windows.Forms.CheckBox checkBox6;
		private System.Windows.Forms.CheckBox checkBox7;
		private System.Windows.Forms.CheckBox checkBox8;
		private NewLabelControl newLabelControl13;
		private System.Windows.Forms.Panel panel54;
		private System.Windows.Forms.Panel panel55;
		private System.Windows.Forms.Panel panel56;
		private System.Windows.Forms.Panel panel57;
		private System.Windows.Forms.Panel panel58;
		private System.Windows.Forms.Splitter splitter9;
		private System.Windows.Forms.Panel panel59;
		private System.Windows.Forms.CheckBox showLegend;
		private NewLabelControl newLabelControl14;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.RadioButton radioButton4;
		private System.Windows.Forms.Panel panel60;
		private System.Windows.Forms.Panel panel61;
		private System.Windows.Forms.Panel panel62;
		private System.Windows.Forms.Panel panel63;
		private System.Windows.Forms.Panel panel64;
		private System.Windows.Forms.Splitter splitter12;
		private System.Windows.Forms.Panel panel65;
		private System.Windows.Forms.CheckBox checkBox9;
		private System.Windows.Forms.CheckBox checkBox10;
		private System.Windows.Forms.CheckBox checkBox11;
		private System.Windows.Forms.CheckBox checkBox12;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label4;
		private Infragistics.Win.Misc.UltraButton cmdUnbindFromDataSource2;
		private Infragistics.Shared.UltraPropPagePropertyGrid propertyGrid1;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Splitter splitter5;
		private Infragistics.UltraChart.Design.RoundBorderListBox listBox3;
		private RoundRectGroupBox roundRectGroupBox2;
		private RoundRectTextBox roundRectTextBox1;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.Label label5;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker colorBeginEditor;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker colorEndEditor;
			
		/// <summary>
		/// The component being edited, as given to the Component setter; a null value never
		/// replaces it.
		/// </summary>
		private object _Component;
		/// <summary>
		/// True when the component's type namespace does not end with "UltraWebChart", false
		/// otherwise; set in the Component setter next to _IPropPack.
		/// </summary>
		private bool _WinComponent;

		/// <summary>
		/// The Ip/Pack
		/// </summary>
		private IPropPack _IPropPack;
		private System.Windows.Forms.TabPage datalabels;
		private TabPage legend;
		private RoundRectGroupBox roundRectGroupBox3;
		private Infragistics.Win.Misc.UltraButton ultraButton1;
		private RoundRectGroupBox roundRectGroupBox4;
		private NumericUpDown numericUpDown1;
		private Label label2;
		private System.Windows.Forms.Panel panel37;
		private System.Windows.Forms.Panel panel38;
		private System.Windows.Forms.PictureBox pictureBox15;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// The component's own tooltip display, kept here because the preview's is forced to Never;
		/// ApplySettings writes this value back to the component.
		/// </summary>
		private Infragistics.UltraChart.Shared.Styles.TooltipDisplay tooltipDisplay;
		/// <summary>
		/// The component's own crosshair flag, kept for the same reason as tooltipDisplay and
		/// restored by ApplySettings.
		/// </summary>
		private bool enableCrossHair;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl axisWizardTabControl;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private RoundBorderListBox listBox4;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		/// <summary>
		/// True only while the Component setter assigns listBox1's selection, so code that reads it
		/// can tell that assignment from a user's choice.
		/// </summary>
		private bool freezeChartType;
		private static System.Collections.Hashtable surrogateTableData;
		private PaintElement _TextPropBarPE;
		private Infragistics.UltraChart.Resources.Editor.GridControl gridControl1;
		private ChartWizard _WizardForm;
		private Box b1;
		private Box b2;
		private Box b3;
		private AxisSettings[][] mAxesName;
		private System.Drawing.Brush br;
		private TileSkin chartImages;
		private ChartAppearance appearanceUnderobservation;
		private Regex datValFormat;
		private Regex rowLabelFormat;
		private Regex colLabelFormat;
		private Regex percentFormat;

		/// <summary>
		/// Exposes propertyGrid1 as the service provider for design-time services; hidden from
		/// designer serialization.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.IServiceProvider DesignSite
		{
			get
			{
				return this.propertyGrid1;
			}
		}

		/// <summary>
		/// The chart component under edit; assigning it loads the preview and every editor control
		/// from it, and ApplySettings later writes back to it.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Component
		{
			get
			{
				return this._Component;
			}
			set
			{
				// A null value is ignored, leaving the previous component, preview and controls as
				// they were.
				if (value == null)
					return;

				_Component = value;

				// The grid gets null here when the value is not an IComponent; for Windows
				// components the next branch replaces its selected object with the prop pack.
				propertyGrid1.Initialize(value as System.ComponentModel.IComponent);

				// Empties the preview's ChartText collections for each chart type, so none left
				// from an earlier component remain when the preset is loaded.
				this.ultraChart1.ColumnChart.ChartText.Clear();
				this.ultraChart1.BarChart.ChartText.Clear();
				this.ultraChart1.AreaChart.ChartText.Clear();
				this.ultraChart1.LineChart.ChartText.Clear();
				this.ultraChart1.PieChart.ChartText.Clear();
				this.ultraChart1.BubbleChart.ChartText.Clear();
				this.ultraChart1.ScatterChart.ChartText.Clear();
				this.ultraChart1.HeatMapChart.ChartText.Clear();
				((ScatterChartAppearance)this.ultraChart1.ProbabilityChart).ChartText.Clear();
				((HierarchicalChartAppearance)this.ultraChart1.FunnelChart).ChartText.Clear();
				((HierarchicalChartAppearance)this.ultraChart1.PyramidChart).ChartText.Clear();

                // Web components get no prop pack, a hidden panel37 and the web wording for the
                // data source label; all other components take the Windows path.
                if (value.GetType().Namespace.EndsWith("UltraWebChart"))
				{
					_IPropPack = null;
					panel37.Visible = false;
					_WinComponent = false;
					label1.Text = SR.GetString("DS_DataSource_Text1_Web");
				}
				else
				{
					_IPropPack = new WinPropPack((System.ComponentModel.IComponent)_Component);
			  
					// Swap out the grid selected object with our prop pack wrapper over the selected component.
					((System.Windows.Forms.PropertyGrid)this.propertyGrid1).SelectedObject = this._IPropPack;

					panel37.Visible = true;
					_WinComponent = true;
					label1.Text = SR.GetString("DS_DataSource_Text1");
				}

				// Only an UltraChart writes its full preset, named "saved", into the writer; the
				// text is then read into the preview, which copies the component's settings onto
				// ultraChart1.
				StringWriter sw = new StringWriter();
				if (_Component is UltraChart)
					((UltraChart)_Component).SavePreset(sw, "saved", "saved", Infragistics.Win.UltraWinChart.WinChartHelper.PresetType.All);

				string tempstr="";
				tempstr = sw.GetStringBuilder().ToString();
				StringReader txr = new StringReader(tempstr);
				this.ultraChart1.LoadPreset(txr,true);
				// The preview shows demo data picked for its chart type, not the component's real
				// data, and is rebound right away.
				this.ultraChart1.Data.DataSource = DemoDataSourceForChartType (this.ultraChart1.ChartType);
				this.ultraChart1.Data.DataBind();
				if (this.Component is UltraChart)
				{
					// The background image is copied on its own here; ApplySettings copies it back
					// the same way.
					this.ultraChart1.BackgroundImage = ((UltraChart)this.Component).BackgroundImage;
				}
			
				// Margins and axis visibility are read from the component by property path after
				// the preset load, so these values win over whatever the preset set.
				GetMargins(_Component as IChartComponent, this.ultraChart1);
				GetAxisVisibility(_Component as IChartComponent, this.ultraChart1);

				// For SideBySideBarChart the chart type list keeps its current selection; for
				// other types freezeChartType brackets the programmatic change.
				if (this.ultraChart1.ChartType != ChartType.SideBySideBarChart)
				{
					freezeChartType = true;
					// IndexOf returns -1 for a type missing from OrderedChartTypes, which clears
					// the selection; so does FinancialChart, which the list leaves out.
					this.listBox1.L.SelectedIndex = this.ultraChart1.ChartType == ChartType.FinancialChart ? -1 : Array.IndexOf<ChartType>(ChartTypeCtrl.OrderedChartTypes, this.ultraChart1.ChartType);
					freezeChartType = false;
				}
				// Selection indexes equal the enum's integer value, so the item order in listBox2
				// and listBox3 must match the ColorModel enum order; listBox4 always starts at its
				// first item.
				this.listBox2.L.SelectedIndex = (int)this.ultraChart1.ColorModel.ModelStyle;
				this.listBox3.L.SelectedIndex = (int)this.ultraChart1.ColorModel.Scaling;
				this.listBox4.L.SelectedIndex = 0;
			
				// The title editors are bound to the preview's titles, so edits change ultraChart1
				// and reach the component only through ApplySettings.
				titleWithFont1.SelectedObject = this.ultraChart1.TitleTop;
				titleWithFont2.SelectedObject = this.ultraChart1.TitleBottom;
				titleWithFont3.SelectedObject = this.ultraChart1.TitleLeft;
				titleWithFont4.SelectedObject = this.ultraChart1.TitleRight;

				// The data checkboxes mirror the preview's flags; numericUpDown1 throws
				// ArgumentOutOfRangeException if RowLabelsColumn lies outside its Minimum to
				// Maximum range.
				this.checkBox1.Checked = this.ultraChart1.Data.SwapRowsAndColumns;
				this.checkBox2.Checked = this.ultraChart1.Data.ZeroAligned;
				this.checkBox4.Checked = this.ultraChart1.Data.UseRowLabelsColumn;
				this.numericUpDown1.Value = this.ultraChart1.Data.RowLabelsColumn;
				DatApp.SetComponent(_Component as IChartComponent);

				// Legend values are read from the component, not the preview; the direct cast
				// requires the component to implement IChartComponent, or it throws
				// InvalidCastException.
				this.showLegend.Checked = (bool)((IChartComponent)_Component).GetProperty("Legend.Visible");
				LegendLocation legloc = (LegendLocation)((IChartComponent)_Component).GetProperty("Legend.Location");
				// All four buttons are cleared first, so a location other than the four handled
				// below leaves none checked; for example, Right checks only radioButton2.
				this.radioButton1.Checked = false;
				this.radioButton2.Checked = false;
                this.radioButton3.Checked = false;
				this.radioButton4.Checked = false;

				switch (legloc)
				{
					case LegendLocation.Left:
						this.radioButton1.Checked = true;
						break;
					case LegendLocation.Right:  
						this.radioButton2.Checked = true;
						break;
					case LegendLocation.Automatic:  
						this.radioButton3.Checked = true;
						break;
					case LegendLocation.Bottom:  
						this.radioButton4.Checked = true;
						break;
				}

				IChartComponent component = (IChartComponent)_Component;
                // Both values are taken from the component before the preview's own settings are
                // switched off, and ApplySettings restores them.
                tooltipDisplay = (TooltipDisplay) component.GetProperty("Tooltips.Display");
                enableCrossHair = (bool)component.GetProperty("EnableCrossHair");

				// We should not display tooltips in designer
				this.ultraChart1.Tooltips.Display = TooltipDisplay.Never;
				this.ultraChart1.EnableCrossHair = false;

				// These refreshes run last, after the preview holds the loaded preset, demo data
				// and synced controls.
				this.UpdateFormatString();
				this.UpdateCheckboxes();
			}
		}

		/// <summary>
		/// Copies the six axis margins (X, Y, Z and their secondary X2, Y2, Z2) from the component
		/// into the preview; does nothing if either argument is null. Each property value must be
		/// an AxisMarginAppearance, or the cast throws.
		/// </summary>
		private void GetMargins(IChartComponent chartComponent, UltraChart chart)
		{
			if (chart == null || chartComponent == null)
				return;

			ChartGridAppearance grid = chart.Axis;
			grid.X.Margin = (AxisMarginAppearance)chartComponent.GetProperty("Axis.X.Margin");
			grid.Y.Margin = (AxisMarginAppearance)chartComponent.GetProperty("Axis.Y.Margin");
			grid.Z.Margin = (AxisMarginAppearance)chartComponent.GetProperty("Axis.Z.Margin");
			grid.X2.Margin = (AxisMarginAppearance)chartComponent.GetProperty("Axis.X2.Margin");
			grid.Y2.Margin = (AxisMarginAppearance)chartComponent.GetProperty("Axis.Y2.Margin");
			grid.Z2.Margin = (AxisMarginAppearance)chartComponent.GetProperty("Axis.Z2.Margin");
		}

		/// <summary>
		/// Copies the visibility of the six axes from the component into the preview; each property
		/// must return a boxed bool for the unboxing cast to succeed.
		/// </summary>
		private void GetAxisVisibility(IChartComponent chartComponent, UltraChart chart)
		{
			if (chart == null || chartComponent == null)
				return;

			ChartGridAppearance grid = chart.Axis;
			grid.X.Visible = (bool)chartComponent.GetProperty("Axis.X.Visible");
			grid.Y.Visible = (bool)chartComponent.GetProperty("Axis.Y.Visible");
			grid.Z.Visible = (bool)chartComponent.GetProperty("Axis.Z.Visible");
			grid.X2.Visible = (bool)chartComponent.GetProperty("Axis.X2.Visible");
			grid.Y2.Visible = (bool)chartComponent.GetProperty("Axis.Y2.Visible");
			grid.Z2.Visible = (bool)chartComponent.GetProperty("Axis.Z2.Visible");
		}

		/// <summary>
		/// The reverse of GetAxisVisibility; ApplySettings calls it after the preset load, so these
		/// values override any the preset carried.
		/// </summary>
		private void SetAxisVisibility(IChartComponent chartComponent, UltraChart chart)
		{
			if (chart == null || chartComponent == null)
				return;

			ChartGridAppearance grid = chart.Axis;
			chartComponent.SetProperty("Axis.X.Visible", grid.X.Visible);
			chartComponent.SetProperty("Axis.Y.Visible", grid.Y.Visible);
			chartComponent.SetProperty("Axis.Z.Visible", grid.Z.Visible);
			chartComponent.SetProperty("Axis.X2.Visible", grid.X2.Visible);
			chartComponent.SetProperty("Axis.Y2.Visible", grid.Y2.Visible);
			chartComponent.SetProperty("Axis.Z2.Visible", grid.Z2.Visible);
		}

		/// <summary>
		/// The reverse of GetMargins, writing the preview's six axis margins into the component; it
		/// is also called after the preset load.
		/// </summary>
		private void SetMargins(IChartComponent chartComponent, UltraChart chart)
		{
			if (chart == null || chartComponent == null)
				return;

			ChartGridAppearance grid = chart.Axis;
			chartComponent.SetProperty("Axis.X.Margin", grid.X.Margin);
			chartComponent.SetProperty("Axis.Y.Margin", grid.Y.Margin);
			chartComponent.SetProperty("Axis.Z.Margin", grid.Z.Margin);
			chartComponent.SetProperty("Axis.X2.Margin", grid.X2.Margin);
			chartComponent.SetProperty("Axis.Y2.Margin", grid.Y2.Margin);
			chartComponent.SetProperty("Axis.Z2.Margin", grid.Z2.Margin);
		}

		/// <summary>
		/// Writes the preview's state into the component; returns at once when no component is set
		/// or the component is not an IChartComponent.
		/// </summary>
		public void ApplySettings()
		{
			IChartComponent chartComponent = _Component as IChartComponent;

			if (chartComponent == null)
				return;

			// Gathers the ChartText collections of eleven chart appearances by property path; any
			// result that is null or not a ChartTextCollection comes through as null and the loop
			// below skips it.
			ChartTextCollection[] texts = new ChartTextCollection[] {
													 chartComponent.GetProperty("ColumnChart.ChartText") as ChartTextCollection,
													 chartComponent.GetProperty("BarChart.ChartText") as ChartTextCollection,
													 chartComponent.GetProperty("AreaChart.ChartText") as ChartTextCollection,
													 chartComponent.GetProperty("LineChart.ChartText") as ChartTextCollection,
													 chartComponent.GetProperty("PieChart.ChartText") as ChartTextCollection,
													 chartComponent.GetProperty("BubbleChart.ChartText") as ChartTextCollection,
													 chartComponent.GetProperty("ScatterChart.ChartText") as ChartTextCollection,
													 chartComponent.GetProperty("HeatMapChart.ChartText") as ChartTextCollection,
													 chartComponent.GetProperty("ProbabilityChart.ChartText") as ChartTextCollection,
													 chartComponent.GetProperty("FunnelChart.ChartText") as ChartTextCollection,
													 chartComponent.GetProperty("PyramidChart.ChartText") as ChartTextCollection
												 };
			for (int i = 0; i < texts.Length; i++)
				if (texts[i] != null)
					texts[i].Clear();

			
			// first save the currently selected chart settings to an xml string.
			StringWriter sw = new StringWriter(); 
			// The preview is saved in full under the name "DesignerGenerated", so the component
			// receives every preset setting the preview holds.
			ultraChart1.SavePreset(sw, "DesignerGenerated", "Designer Generated Preset", Infragistics.Win.UltraWinChart.WinChartHelper.PresetType.All);
			string saveString = "";
			saveString = sw.GetStringBuilder().ToString();

			// then load these settings to our object
			StringReader txr = new StringReader(saveString); 
			// The component's layers, series and legends are emptied before the load, so it keeps
			// none of its earlier entries unless the preset brings them back.
			CompositeChartAppearance appearance = (CompositeChartAppearance)chartComponent.GetChartAppearance(ChartAppearanceTypes.Preset);
			appearance.ChartLayers.Clear();
			appearance.Series.Clear();
			appearance.Legends.Clear();
			// LoadPreset(TextReader, bool) is found by reflection, so any component type with that
			// method works; if the type has none, info is null and Invoke throws
			// NullReferenceException.
			System.Reflection.MethodInfo info = _Component.GetType().GetMethod("LoadPreset", new Type[] { typeof(TextReader), typeof(bool) });
            info.Invoke(_Component, System.Reflection.BindingFlags.InvokeMethod, null, new object[] { txr, true }, System.Globalization.CultureInfo.CurrentCulture);

			// Runs after the preset load, so margins and axis visibility taken from the preview
			// replace what the load set.
			this.SetMargins(chartComponent, ultraChart1);
			this.SetAxisVisibility(chartComponent, ultraChart1);

			// Only an UltraChart component gets the background image and series paint elements
			// copied back.
			UltraChart chart = this.Component as UltraChart;

			if (chart != null)
			{
				chart.BackgroundImage = ultraChart1.BackgroundImage;

				// Each component series whose key matches a preview series gets its PEs replaced
				// by a clone of the preview's PEs collection; a series with no match keeps its
				// own.
				foreach (ISeries series in chart.Series)
				{
					ISeries refSeries = ultraChart1.Series.FromKey(series.Key);
					if (refSeries != null)
					{
						series.PEs.Clear();
						series.PEs.AddRange(refSeries.PEs.Clone().ToArray());
					}
				}
			}

			// Restores the tooltip and crosshair values stashed by the Component setter, since the
			// preview has both turned off.
			chartComponent.SetProperty("Tooltips.Display", this.tooltipDisplay);
            chartComponent.SetProperty("EnableCrossHair", this.enableCrossHair);

			// Only Windows components have a prop pack; their DataSource and DataMember are set
			// from it by reflection, and web components keep their own.
			if (_IPropPack != null)
			{
				_Component.GetType().InvokeMember("DataSource", System.Reflection.BindingFlags.SetProperty, null, _Component, new object[] { this._IPropPack.DataSource });
				_Component.GetType().InvokeMember("DataMember", System.Reflection.BindingFlags.SetProperty, null, _Component, new object[] { this._IPropPack.DataMember });
			}
		}
	}
}
