/*
 * Wires up the interactive controls of a chart wizard pane; each handler pushes the user's choice
 * straight onto the preview chart ultraChart1. InitWizardEvents must run before the owner-drawn
 * list boxes are used, because it attaches their selection and paint handlers and sets their row
 * heights. Picking a chart type binds demo data and reconfigures the data options. It also
 * snapshots the axis and pie label format strings and refills the axes list. Selecting an axis
 * then stores its appearance in appearanceUnderobservation, the shared target that the format box,
 * check boxes and reset button all edit. Switching tabs moves the one shared panel6 into the
 * active tab and calls back into the owning wizard form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.UltraChart.Design;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Design
{
	public partial class ChartWizardPane : System.Windows.Forms.UserControl
	{
	

		/// <summary>
		/// The owning wizard. Tab switching calls its UpdateStatus, so this must be assigned before
		/// the tab control changes selection.
		/// </summary>
		public ChartWizard WizardForm
		{
			get
			{
				return _WizardForm;
			}
			set
			{
				_WizardForm = value;
			}
		}

		#region Give Chart
		/// <summary>
		/// Moves ultraChart1 back into panel7 when another container holds it; if it already sits
		/// in panel7, nothing happens.
		/// </summary>
		public void GiveChart(Infragistics.Win.UltraWinChart.UltraChart chart)
		{
			if ( ultraChart1.Parent != this.panel7 )
			{
				ultraChart1.Parent.Controls.Remove(ultraChart1);
				panel7.Controls.Add(this.ultraChart1);		
			}
		}
		#endregion


		#region Load
		/// <summary>
		/// Places the preview chart so it fills panel7 and hosts the axis tab control in panel47.
		/// It also points gridControl1 at the chart's axes, which the visibility check box later
		/// repaints.
		/// </summary>
		private void ChartWizardPane_Load(object sender, System.EventArgs e)
		{
			panel7.Controls.Add(this.ultraChart1);
			ultraChart1.Dock = DockStyle.Fill;
			panel47.Controls.AddRange( new Control[]{axisWizardTabControl} );
			gridControl1.Grid = ultraChart1.Axis;
		}
		#endregion
		/// <summary>
		/// Calling this more than once attaches every handler again, so each event would then be
		/// handled twice.
		/// </summary>
		public void InitWizardEvents()
		{

			this.ultraButton1.Text = SR.GetString("Button_Reset_Text");
			// The chart type icons come from the ChartTypeCtrl image skin, with white made
			// transparent.
			this.chartImages = ChartTypeCtrl.ChartImagesSkin;
			((ASkin)this.chartImages).MakeTransparent(Color.White);
			this.listBox1.L.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			this.listBox1.L.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			// Rows are 48 px high so each chart icon fits; listBox1_DrawItem sizes its square icon
			// area from this height.
			this.listBox1.L.ItemHeight = 48;
			this.listBox1.L.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox1_DrawItem);

			this.listBox2.L.SelectedIndexChanged += new System.EventHandler(this.listBox2_SelectedIndexChanged);
			this.listBox2.L.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listBox2.L.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.Gradient_DrawItem);
			this.listBox3.L.SelectedIndexChanged += new System.EventHandler(this.listBox3_SelectedIndexChanged);
			this.listBox3.L.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listBox3.L.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.Gradient_DrawItem);

			this.listBox4.L.SelectedIndexChanged += new System.EventHandler(this.listBox4_SelectedIndexChanged);
			this.listBox4.L.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listBox4.L.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.Gradient_DrawItem);
			
			// The three gradient lists share Gradient_DrawItem, one 18 px row height and one font.
			this.listBox2.L.ItemHeight = 
			this.listBox3.L.ItemHeight =
			this.listBox4.L.ItemHeight = 18;
			
			this.listBox2.L.Font = 
			this.listBox3.L.Font = 
			this.listBox4.L.Font = new Font("Trebuchet MS",9);
			this.roundRectGroupBox2.PE.Fill = Color.WhiteSmoke;
		}

		#region Draw Methods
		/// <summary>
		/// Paints one chart type row in four steps: the background, a frame that depends on the
		/// row's state, the type's icon from the skin, then its name to the right of the icon.
		/// </summary>
		private void listBox1_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			render.G = e.Graphics;
			ListBox box = (ListBox)sender;

			// The rectangle is trimmed by 5 px on the right. b2's rect is made square from the row
			// height, so a 48 px row gives 48 by 48.
			Rectangle rect = e.Bounds;
			rect.Width-=5;
			b1.rect = rect;
			b2.rect = rect;
			b2.rect.Width = b2.rect.Height;

			Brush bg = new SolidBrush(box.BackColor);
			e.Graphics.FillRectangle(bg, e.Bounds);
			bg.Dispose();
			// Xoffset picks the icon variant: 0 for plain, 56 for hot-tracked and 112 for
			// selected. br1 draws normal text and br2 selected text.
			int Xoffset = 0;
			br = br1;
			if ( (e.State&DrawItemState.Selected) > 0 )
			{
				
				render.Draw(b1);
				Xoffset = 112;
				br = br2;
			}
			else if ( (e.State&DrawItemState.HotLight) > 0)
			{
				Xoffset = 56;
				e.Graphics.DrawRectangle(System.Drawing.Pens.Red,rect);
			}

			// The row index maps through OrderedChartTypes to the type's icon info, and SkinIndex
			// plus Xoffset picks the skin element. For example, SkinIndex 3 on a selected row
			// reads element 115. The list order must match OrderedChartTypes.
			int index = ((ChartTypeCtrl.ChartIconInfo)ChartTypeCtrl.ChartIconInfoTable[ChartTypeCtrl.OrderedChartTypes[e.Index]]).SkinIndex + Xoffset;

			Bitmap bmp1 = ((ASkin)this.chartImages).Elements[index].Image;
			bmp1.MakeTransparent(Color.White);

			e.Graphics.DrawImage(
				bmp1,
				e.Bounds.Location.X+4,
				e.Bounds.Location.Y);

			string s = listBox1.L.Items[e.Index].ToString();
			SizeF size = e.Graphics.MeasureString(s,listBox1.Font);
			int yoffset = (int)((rect.Height - size.Height)/2);
			// Text starts rect.Height + 4 px from the row's left edge, just past the square icon
			// area. yoffset centres it vertically: a 48 px row with 16 px text gives yoffset 16.
			e.Graphics.DrawString(s, listBox1.Font,br, rect.Height + rect.X+4, rect.Y+yoffset);
		}

		/// <summary>
		/// Shared painter for the three gradient lists. It fills the background, draws the
		/// selection highlight via render, then draws the item text indented 4 px; disabled rows
		/// use br3.
		/// </summary>
		private void Gradient_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			ListBox box = (ListBox)sender;
			render.G = e.Graphics;
			Rectangle rect = e.Bounds;
			b1.rect = rect;

			Brush bg = new SolidBrush(box.BackColor);
			e.Graphics.FillRectangle(bg, e.Bounds);
			bg.Dispose();

			br = br1;
			if ( (e.State&DrawItemState.Selected) > 0 )
			{
				render.Draw(b1);
				br = br2;
			}
			else if ( (e.State&DrawItemState.Disabled) > 0 )
			{
				br = br3;
			}
			
			string s = box.Items[e.Index].ToString();
			SizeF size = e.Graphics.MeasureString(s,box.Font);
			int yoffset = (int)((rect.Height - size.Height)/2);
			e.Graphics.DrawString(s, box.Font,br, rect.X+4, rect.Y+yoffset);
		}

		/// <summary>
		/// Paints a tab header in the same style. Unselected tabs get a band 2 px wider and 5 px
		/// taller, and the last tab's band runs 300 px further right, over the strip past the final
		/// tab.
		/// </summary>
		private void Gradient_DrawItem1(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			TabControl tab = (TabControl)sender;
			render.G = e.Graphics;
			Rectangle rect = e.Bounds;
			// Inflate(1,1) grows the bounds by 1 px on each side, so 80 by 20 at (10,2) becomes 82
			// by 22 at (9,1).
			rect.Inflate(1,1);
			b3.rect = rect;
			b2.rect = rect;
			
			Brush bg = new SolidBrush(tab.BackColor);
			e.Graphics.FillRectangle(bg, e.Bounds);
			bg.Dispose();

			br = br1;
			if ( (e.State&DrawItemState.Selected) > 0 )
			{
				render.Draw(b3);
				br = br2;
			}
			else
			{
							
				if ( e.Index == tab.TabCount-1 )
					b2.rect = new Rectangle(rect.X-1,rect.Y,rect.Width+300,rect.Height+5);
				else
					b2.rect = new Rectangle(rect.X-1,rect.Y,rect.Width+2,rect.Height+5);

				render.Draw(b2);
			}

			
			string s = tab.TabPages[e.Index].Text;
			SizeF size = e.Graphics.MeasureString(s, tab.Font);
			int yoffset = (int)((rect.Height - size.Height)/2);
			e.Graphics.DrawString(s, tab.Font,br, rect.X+4, rect.Y+yoffset);
		}

		#endregion
		#region Selected Tab
		public int SelectedTab
		{
			get{
				return tabControl1.SelectedIndex;
			}
			set{
				tabControl1.SelectedIndex = value;
			}
		}

		/// <summary>
		/// Reads the text of the tab at SelectedIndex. With no tab selected the index is -1, which
		/// names no page.
		/// </summary>
		public string SelectedTabTitle
		{
			get{
				return tabControl1.TabPages[tabControl1.SelectedIndex].Text;
			}
		}   
		#endregion

		#region EventHandlers

		  #region ChartType Event Handlers


		/// <summary>
		/// Updates the heading from the newly selected tab and moves the shared panel6 into that
		/// tab's host panel. It then refreshes the wizard status and the colour editors.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			newLabelControl1.Text1 = this.SelectedTabTitle;
			// The chart type tab describes the selected chart type; every other tab uses a per-tab
			// description keyed by the tab's Name.
			if ( tabControl1.SelectedTab.Name.Equals("charttype") )
			{
				// A FinancialChart chart, which the list leaves out, has no row selected: -1 names no type and has no
				// description, so the heading shows none, as on opening.
				ChartType t = listBox1.L.SelectedIndex < 0 ? (ChartType)(-1) : ChartTypeCtrl.OrderedChartTypes[listBox1.L.SelectedIndex];
				newLabelControl1.Text2 =  SR.GetString("Description_" + t.ToString());
			}
			else
			{
				newLabelControl1.Text2 =  SR.GetString("Tab_Description_" + tabControl1.SelectedTab.Name);
			}
			// Adding panel6 to another panel's Controls reparents it and removes it from its
			// previous host, so only the active tab shows it. A tab name with no case leaves
			// panel6 where it was.
			switch(tabControl1.SelectedTab.Name)
			{
				case "charttype":
					this.panel20.Controls.Add(this.panel6);
					break;
				case "chartdata":
					// Outside the WinForms component, the data tab uses the description with the
					// "_web" suffix.
					if ( !this._WinComponent)
						newLabelControl1.Text2 =  SR.GetString("Tab_Description_" + tabControl1.SelectedTab.Name + "_web");
					this.panel15.Controls.Add(this.panel6);
					break;
				case "legend":
					this.panel59.Controls.Add(this.panel6);
					break;
				case "charttitle":
					this.panel23.Controls.Add(this.panel6);
					break;

				case "axes":
					this.panel44.Controls.Add(this.panel6);
					break;
				
				case "colormodel":
					this.panel36.Controls.Add(this.panel6);
					break;

				case "datalabels":
					this.panel65.Controls.Add(this.panel6);
					break;

			}
			_WizardForm.UpdateStatus();
			// The colour editors reload from the chart on every tab change, so changes made
			// elsewhere show up here.
			this.colorBeginEditor.Color = ultraChart1.ColorModel.ColorBegin;
			this.colorEndEditor.Color = ultraChart1.ColorModel.ColorEnd ;
		}

		#endregion

		  #region Color Model Event Handlers
		/// <summary>
		/// Applies the colour model picked in listBox2. The list index is cast straight to
		/// ColorModels, so the item order must follow that enum's values.
		/// </summary>
		private void listBox2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ColorModels m = (ColorModels)listBox2.L.SelectedIndex;
			this.newLabelControl7.Text1 = m.ToString();
			bool doesnothaverange;
			// The label text comes from one of five resource formats, each filled in with the
			// model name.
			switch ( m )
			{
				case    ColorModels.LinearRange:
				case    ColorModels.CustomRange:
				case    ColorModels.CustomLinear:
				case    ColorModels.CustomLinearRange:
				{
					doesnothaverange = false;
					this.newLabelControl7.Text2 = string.Format(SR.GetString("DS_ColorModel_Text3_1"),m.ToString());
					break;
				}
				case    ColorModels.BlueShades:
				{
					doesnothaverange = false;
					this.newLabelControl7.Text2 = string.Format(SR.GetString("DS_ColorModel_Text3_2"),m.ToString());
					break;
				}
				case    ColorModels.PastelShades:
				{
					doesnothaverange = false;
					this.newLabelControl7.Text2 = string.Format(SR.GetString("DS_ColorModel_Text3_3"),m.ToString());
					break;
				}
				case    ColorModels.CustomSkin:
				{
					doesnothaverange = false;
					this.newLabelControl7.Text2 = string.Format(SR.GetString("DS_ColorModel_Text3_4"),m.ToString());
					break;
				}
				default:
				{
					doesnothaverange = true;
					this.newLabelControl7.Text2 = string.Format(SR.GetString("DS_ColorModel_Text3"),m.ToString());
					break;
				}
			}


			ultraChart1.ColorModel.ModelStyle = m ;

			// This is true for the models with fixed colours (the switch's default), which disable the
			// colour group; the range, custom and shade models named in the switch keep it enabled.
			bool deletecolor = doesnothaverange;
			if ( deletecolor )
			{
                newLabelControl8.Text2 =   SR.GetString("DS_ColorModel_Text4_1_1");
				newLabelControl9.Text2 =   SR.GetString("DS_ColorModel_Text5_1_1");
				roundRectGroupBox4.Enabled = false;
			}
			else
			{
				newLabelControl8.Text2 =   SR.GetString("DS_ColorModel_Text4_1");
				newLabelControl9.Text2 =   SR.GetString("DS_ColorModel_Text5_1");
				roundRectGroupBox4.Enabled = true;
				// With CustomSkin only the begin colour applies, so the end colour editor and its
				// label are disabled; for the other range models both stay enabled.
				this.colorEndEditor.Enabled = this.newLabelControl9.Enabled = !(ultraChart1.ColorModel.ModelStyle == ColorModels.CustomSkin);
			}
			
			// Scaling is turned off for BlueShades and CustomSkin by disabling listBox3.
			switch ( m )
			{
				case ColorModels.BlueShades:
				case ColorModels.CustomSkin:
				listBox3.Enabled = false;
					break;
				default:
				listBox3.Enabled = true;
					break;
			}
		}


		/// <summary>
		/// The list index is cast to ColorScaling, so the item order must match that enum.
		/// </summary>
		private void listBox3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ultraChart1.ColorModel.Scaling = (ColorScaling)listBox3.L.SelectedIndex;
		}

		private void ultraColorPicker2_ColorChanged(object sender, System.EventArgs e)
		{
			ultraChart1.ColorModel.ColorEnd = colorEndEditor.Color;
		}

		private void ultraColorPicker1_ColorChanged(object sender, System.EventArgs e)
		{
			ultraChart1.ColorModel.ColorBegin = colorBeginEditor.Color;
		}
		 #endregion

		 #region Chart Data Event Handlers
		/// <summary>
		/// Snapshots the current label format strings as reset values. Slots 0 to 5 hold the X, Y,
		/// Z, X2, Y2 and Z2 axes, and slot 6 holds the pie labels.
		/// </summary>
		private void UpdateFormatString()
		{
			
			formatString[0] = this.ultraChart1.Axis.X.Labels.ItemFormatString;
			formatString[1] = this.ultraChart1.Axis.Y.Labels.ItemFormatString;
			formatString[2] = this.ultraChart1.Axis.Z.Labels.ItemFormatString;
			formatString[3] = this.ultraChart1.Axis.X2.Labels.ItemFormatString;
			formatString[4] = this.ultraChart1.Axis.Y2.Labels.ItemFormatString;
			formatString[5] = this.ultraChart1.Axis.Z2.Labels.ItemFormatString;
			formatString[6] = this.ultraChart1.PieChart.Labels.FormatString;
		}

		/// <summary>
		/// Picks sample data for the chart type. Gantt, scatter, bubble and area types get
		/// DemoTable tables, box charts get box chart data, polar plots get a fixed 7 by 4 array,
		/// and all other types get all-positive values.
		/// </summary>
		private object DemoDataSourceForChartType(ChartType type)
		{
			switch (type)
			{
				case ChartType.GanttChart:
					return Infragistics.UltraChart.Data.DemoTable.Table(8);
				case ChartType.ScatterChart:
				case ChartType.ScatterLineChart:
				case ChartType.ScatterLineMarkerChart:
					return Infragistics.UltraChart.Data.DemoTable.Table(1);
				case ChartType.BubbleChart:
					return Infragistics.UltraChart.Data.DemoTable.Table(4);
				case ChartType.AreaChart:
					return Infragistics.UltraChart.Data.DemoTable.Table(5);
				case ChartType.BoxChart:
					return Infragistics.UltraChart.Data.DemoTable.BoxChartData;
                case ChartType.PolarPlotChart:
                    return new double[,]{{45,50,38,18},{60,80,35,4},{45,50,67,7},{60,90,46,2},{65,50,74,25},{70,30,26,7},{20,34,67,3}};
                default:
					return Infragistics.UltraChart.Data.DemoTable.AllPositive();
			}
		}
	
		/// <summary>
		/// Runs on chart type selection and, with null arguments, from the unbind button. It
		/// rebinds demo data, reconfigures the data options, applies the type unless frozen,
		/// snapshots the format strings and refills the axes list. It needs a selected row, because
		/// the index into OrderedChartTypes is used as is.
		/// </summary>
		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Demo data replaces any earlier binding to the real data source below, so the button
			// returns to offering Bind.
			this.cmdUnbindFromDataSource2.Text = SR.GetString("LD_Bind");
			ChartType type = ChartTypeCtrl.OrderedChartTypes[this.listBox1.L.SelectedIndex];
			// The four row and label options start enabled, and the switches below turn off those
			// that don't apply.
			this.numericUpDown1.Enabled = this.label2.Enabled = this.checkBox1.Enabled = this.checkBox4.Enabled = true;

			ultraChart1.Data.DataSource = DemoDataSourceForChartType(type);
			ultraChart1.Data.DataBind();

			// The types listed first support data labels. Scatter types clear and lock the swap
			// and row label options. Every other type shows data labels as not applicable.
			switch(type)
			{
			
				case ChartType.AreaLineChart:
				case ChartType.RadarChart:
				case ChartType.RadarLineChart:
				case ChartType.LineChart:
				case ChartType.ColumnChart:
				case ChartType.ColumnLineChart:
				case ChartType.CylinderChart:
				case ChartType.BarChart:
				case ChartType.StackBarChart:
				case ChartType.StackAreaChart:
				case ChartType.StackColumnChart:
				case ChartType.StackCylinderChart:
				case ChartType.GanttChart:
                case ChartType.Polar3DAreaChart:
                case ChartType.Financial3DChart:
                case ChartType.Polar3DBarChart:
                case ChartType.Polar3DColumnChart:
                case ChartType.Polar3DStackBarChart:
                case ChartType.Polar3DStackColumnChart:
                case ChartType.StackPolar3DAreaChart:
                case ChartType.StackPolar3DBarChart:
                case ChartType.StackPolar3DColumnChart:
					this.checkBox9.Enabled = this.label4.Enabled = true;
					this.label4.Text = SR.GetString("DS_DataLabels_Text");
					break;
				case ChartType.ScatterChart:
				case ChartType.ScatterLineChart:
				case ChartType.ScatterLineMarkerChart:
					this.checkBox1.Checked = false;
					this.checkBox4.Checked = false;
					this.numericUpDown1.Value = -1;
					this.numericUpDown1.Enabled = this.label2.Enabled = this.checkBox1.Enabled = this.checkBox4.Enabled = false;
					break;
				default:
					this.label4.Enabled = this.checkBox9.Enabled = false;
					this.label4.Text = SR.GetString("DS_DataLabels_Text_NotApplicable");
					break;
			}
			// The row labels column is unavailable for these types. ColumnChart, enabled above,
			// ends up disabled here because this switch runs second.
			switch ( type )
			{
				case ChartType.CylinderChart:
				case ChartType.ColumnChart:
				case ChartType.ScatterChart:
				case ChartType.ScatterLineChart:
				case ChartType.ScatterLineMarkerChart:
				case ChartType.GanttChart:
				{
					checkBox4.Checked = false;
					checkBox4.Enabled = false;
					break;
				}
				default:
				{
					checkBox4.Enabled = true;
					break;
				}
			}
			// While freezeChartType is set, the data and options still change but the chart keeps
			// its type. Axis labels then follow each axis's own visibility.
			if ( !this.freezeChartType )
			{
				ultraChart1.ChartType = type;
				this.ultraChart1.Axis.X.Labels.Visible = this.ultraChart1.Axis.X.Visible;
				this.ultraChart1.Axis.Y.Labels.Visible = this.ultraChart1.Axis.Y.Visible;
				this.ultraChart1.Axis.Z.Labels.Visible = this.ultraChart1.Axis.Z.Visible;
				this.ultraChart1.Axis.X2.Labels.Visible = this.ultraChart1.Axis.X2.Visible;
				this.ultraChart1.Axis.Y2.Labels.Visible = this.ultraChart1.Axis.Y2.Visible;
				this.ultraChart1.Axis.Z2.Labels.Visible = this.ultraChart1.Axis.Z2.Visible;
			}
			if ( type == ChartType.BubbleChart )
				checkBox1.Checked = false;
			// Bubble charts can't swap rows and columns, so the option is cleared and locked.
			this.checkBox1.Enabled = type != ChartType.BubbleChart;
			// The second axis wizard tab is hidden for the column-based types, area charts and any
			// type whose name contains "3D".
			this.axisWizardTabControl.Tabs[1].Visible = type != ChartType.ColumnChart && 
														type != ChartType.ColumnLineChart &&
														type != ChartType.StackColumnChart &&
														type != ChartType.AreaChart &&
                                                        type != ChartType.Polar3DColumnChart &&
                                                        type != ChartType.Polar3DStackColumnChart &&
                                                        type != ChartType.StackPolar3DColumnChart &&
														type.ToString().IndexOf("3D")<0;
			// Taken after the type change, so the reset button restores the new type's format
			// strings.
			UpdateFormatString();

			object p = null;
			if(type.ToString().ToLower().IndexOf("stack") > -1 )
			{
                p = ((IChartComponent)this.ultraChart1).GetProperty("Stack");
			}
			else
			{	
                p = ((IChartComponent)this.ultraChart1).GetProperty(type.ToString());
			}
			// mAxesName is indexed by the ChartType value and must hold an object[] of axis
			// entries for it. Selecting index 0 raises listBox4_SelectedIndexChanged, which loads
			// that axis; this fails if the array is empty.
			this.listBox4.L.Items.Clear();
			this.listBox4.L.Items.AddRange ((object[])this.mAxesName[(int)type]);
            this.listBox4.L.SelectedIndex = 0;
			UpdateCheckboxes();

			// A missing resource name falls back to splitting the enum name. For example,
			// "Polar3DBarChart" becomes "Polar3DBar Chart" and then "Polar 3DBar Chart".
			this.newLabelControl1.Text1 = SR.GetString("SR_" + type.ToString());
			if(this.newLabelControl1.Text1 == null || this.newLabelControl1.Text1.Length == 0)
			{
				this.newLabelControl1.Text1 = type.ToString().Replace("Chart"," Chart").Replace("3D"," 3D");
			}
            this.newLabelControl1.Text2 = SR.GetString("Description_" + type.ToString());
		}	

		
		
		/// <summary>
		/// Items are AxisSettings. The appearance named by the item's Property is fetched from the
		/// chart through DVS and becomes the target of every axis editor below, and the editors are
		/// then filled from it.
		/// </summary>
		private void listBox4_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.newLabelControl12.Text1 = this.listBox4.L.SelectedItem.ToString();

			AxisSettings axis = (AxisSettings)this.listBox4.L.SelectedItem;
            appearanceUnderobservation = (ChartAppearance)DVS.DigAndGetProperty(axis.Property, ultraChart1);
			LoadAxesSettings();
		}


		// to loading and unloading settings
		private void LoadAxesSettings()
		{
			// Axis appearances fill every editor and enable the axis group. Pie label appearances
			// fill only the format box and disable the group. Any other appearance leaves the
			// editors as they were.
			if ( appearanceUnderobservation is Infragistics.UltraChart.Resources.Appearance.AxisAppearance )
			{
				this.roundRectTextBox1.TextBox.Text = ((AxisAppearance)appearanceUnderobservation).Labels.ItemFormatString ;
				this.checkBox5.Checked = ((AxisAppearance)appearanceUnderobservation).Visible ;
                // Series labels count as shown whenever their format is anything but None.
                this.checkBox6.Checked = ((AxisAppearance)appearanceUnderobservation).Labels.SeriesLabels.Format != UltraChart.Shared.Styles.SeriesLabelStyles.None;
				this.checkBox7.Checked = ((AxisAppearance)appearanceUnderobservation).MinorGridLines.Visible ;
				this.checkBox8.Checked = ((AxisAppearance)appearanceUnderobservation).MajorGridLines.Visible ;
                this.roundRectGroupBox3.Enabled =
                    true;
			}
			if ( appearanceUnderobservation is PieLabelAppearance )
			{
				this.roundRectTextBox1.TextBox.Text = ((PieLabelAppearance)appearanceUnderobservation).FormatString ;
				this.roundRectGroupBox3.Enabled = false;
			}
		}

		private void roundRectTextBox1_TextChanged(object sender, System.EventArgs e)
		{	
			// Writes the format on every text change, so each keystroke reaches the chart. Filling
			// the box from LoadAxesSettings writes the same value back.
			if ( appearanceUnderobservation is Infragistics.UltraChart.Resources.Appearance.AxisAppearance  )
			{
				((AxisAppearance)appearanceUnderobservation).Labels.ItemFormatString = this.roundRectTextBox1.TextBox.Text;
			}
			if ( appearanceUnderobservation is Infragistics.UltraChart.Resources.Appearance.PieLabelAppearance )
			{
				((PieLabelAppearance)appearanceUnderobservation).FormatString = this.roundRectTextBox1.TextBox.Text;
			}
		}

		private void checkBox7_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( appearanceUnderobservation is Infragistics.UltraChart.Resources.Appearance.AxisAppearance )
			{
				((AxisAppearance)appearanceUnderobservation).MinorGridLines.Visible = this.checkBox7.Checked;
			}
		}

		private void checkBox8_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( appearanceUnderobservation is Infragistics.UltraChart.Resources.Appearance.AxisAppearance )
			{
				((AxisAppearance)appearanceUnderobservation).MajorGridLines.Visible = this.checkBox8.Checked;
			}
		}

		/// <summary>
		/// Shows or hides the axis and its labels together, then repaints gridControl1, which
		/// displays the chart's axes.
		/// </summary>
		private void checkBox5_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( appearanceUnderobservation is Infragistics.UltraChart.Resources.Appearance.AxisAppearance )
			{
                ((AxisAppearance)appearanceUnderobservation).Labels.Visible =
				((AxisAppearance)appearanceUnderobservation).Visible = this.checkBox5.Checked;
                this.gridControl1.Invalidate();
			}
		}

		/// <summary>
		/// Restores the format string saved by UpdateFormatString and reloads the editors. For axes
		/// the slot is axisNumber cast to int, so the axis numbering must match slots 0 to 5; pie
		/// labels use slot 6.
		/// </summary>
		private void ultraButton1_Click_1(object sender, System.EventArgs e)
		{
			if ( appearanceUnderobservation is Infragistics.UltraChart.Resources.Appearance.AxisAppearance )
			{
				((AxisAppearance)appearanceUnderobservation).Labels.ItemFormatString = formatString[(int)((AxisAppearance)appearanceUnderobservation).axisNumber];
				LoadAxesSettings();
			}

			if ( appearanceUnderobservation is Infragistics.UltraChart.Resources.Appearance.PieLabelAppearance )
			{
				((PieLabelAppearance)appearanceUnderobservation).FormatString = formatString[6];
				LoadAxesSettings();
			}
		}

		/// <summary>
		/// The button text holds the state. On Bind, it wraps the designer's DataSource and
		/// DataMember in a surrogate and binds the chart. Otherwise it re-runs the chart type
		/// handler, which rebinds demo data and sets the text back to Bind.
		/// </summary>
		private void cmdUnbindFromDataSource2_Click(object sender, System.EventArgs e)
		{
			// The comparison is against the localized string, so the button text must come from
			// the same resource key set elsewhere.
			if ( cmdUnbindFromDataSource2.Text.Equals(SR.GetString("LD_Bind")) )
			{
				cmdUnbindFromDataSource2.Text = SR.GetString("LD_Unbind");
				ultraChart1.DataSource = CreateSurrogateDataSource(this._IPropPack.DataSource, _IPropPack.DataMember, null, null);
				ultraChart1.DataMember = _IPropPack.DataMember;
				ultraChart1.Data.DataBind();
			}
			else
			{
				cmdUnbindFromDataSource2.Text = SR.GetString("LD_Bind");
				this.listBox1_SelectedIndexChanged(null,null);
			}
		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			ultraChart1.Data.SwapRowsAndColumns = this.checkBox1.Checked ;
		}

		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			ultraChart1.Data.ZeroAligned = this.checkBox2.Checked ;
		}

		/// <summary>
		/// One chained assignment sets UseRowLabelsColumn and shows or hides the column picker and
		/// its label together. Hiding resets the picker to -1, which numericUpDown1_ValueChanged
		/// passes on as the row labels column.
		/// </summary>
		private void checkBox4_CheckedChanged(object sender, System.EventArgs e)
		{
			this.numericUpDown1.Visible = this.label2.Visible = 
				ultraChart1.Data.UseRowLabelsColumn = this.checkBox4.Checked ;
			if ( !this.numericUpDown1.Visible )
				this.numericUpDown1.Value = -1;
		}
		
		private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
		{
			ultraChart1.Data.RowLabelsColumn = (int)this.numericUpDown1.Value;
		}

		private void showLegend_CheckedChanged(object sender, System.EventArgs e)
		{
			ultraChart1.Legend.Visible = this.showLegend.Checked ;
		}
		#endregion


		  #region Legend Event Handlers




		/// <summary>
		/// Each of these handlers sets its location on every state change, unchecking included,
		/// without reading Checked.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			ultraChart1.Legend.Location = LegendLocation.Left;
		}

		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			ultraChart1.Legend.Location = LegendLocation.Right;
		}

		private void radioButton3_CheckedChanged(object sender, System.EventArgs e)
		{
			ultraChart1.Legend.Location = LegendLocation.Top;
		}

		private void radioButton4_CheckedChanged(object sender, System.EventArgs e)
		{
			ultraChart1.Legend.Location = LegendLocation.Bottom;
		}

		#endregion


		#endregion
	}
}
