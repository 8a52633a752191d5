/*
 * Keeps the composite chart wizard's editor controls and the chart model in step in both
 * directions. The Sync...Controls methods copy the object selected in a list box (area, axis,
 * layer, series or legend) into the editors while noUpdateChart is raised. The matching Sync...
 * methods copy editor values back into that object only while the flag is clear, then invalidate
 * the chart's layers. Because editor change handlers call the Sync... methods, raising the flag
 * during loading stops half-loaded editor values from being written back. The Load handler
 * prepares selection modes, enum drop-downs, toolbar menus and a property-grid filter, and the
 * grid layout handler orders point columns by the kind of series bound.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Editor;
using Infragistics.UltraChart.Data.Series;

namespace Infragistics.UltraChart.Design
{
	#region CompositeChartWizardPane class

	/// <summary>
	/// Wizard pane for editing the areas, axes, layers, series and legends of a composite chart.
	/// </summary>
	public partial class CompositeChartWizardPane : System.Windows.Forms.UserControl
	{
				/// <summary>
				/// Orders the columns of the point grid's first band so Label comes first and the
				/// bound point kind's value columns follow in a fixed order. The point kind is
				/// detected by which column exists: Value; ValueX/ValueY/ValueZ;
				/// NumericValue/TimeValue; Date with Open, Close, High, Low and Volume; or Min, Max
				/// and Q1 to Q3.
				/// </summary>
				private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			// Nothing is reordered unless band 0 has a Label column.
			if (e.Layout.Bands.Count > 0 && e.Layout.Bands[0].Columns["Label"] != null)
			{
				e.Layout.Bands[0].Columns["Label"].Header.VisiblePosition = 0;
				if (e.Layout.Bands[0].Columns.Exists("Value"))
				{
					e.Layout.Bands[0].Columns["Value"].Header.VisiblePosition = 1;
				}
				else
				{
					// Example: XY points give the order Label, ValueX, ValueY, and ValueZ takes
					// position 3 only for XYZ points. Each column is placed only inside its
					// predecessor's check, so a missing ValueY leaves ValueZ unplaced.
					if (e.Layout.Bands[0].Columns.Exists("ValueX"))
					{
						e.Layout.Bands[0].Columns["ValueX"].Header.VisiblePosition = 1;
						if (e.Layout.Bands[0].Columns.Exists("ValueY"))
						{
							e.Layout.Bands[0].Columns["ValueY"].Header.VisiblePosition = 2;
							if (e.Layout.Bands[0].Columns.Exists("ValueZ"))
							{
								e.Layout.Bands[0].Columns["ValueZ"].Header.VisiblePosition = 3;
							}
						}
	
	
						// Leaving here is needed because the numeric-time, candle and box checks
						// below are not in an else branch and would otherwise also run.
						return;
					}
	
					// Numeric-time points: NumericValue takes position 1 and TimeValue position 2
					// when present.
					if (e.Layout.Bands[0].Columns.Exists("NumericValue"))
					{
						e.Layout.Bands[0].Columns["NumericValue"].Header.VisiblePosition = 1;
						if (e.Layout.Bands[0].Columns.Exists("TimeValue"))
						{
							e.Layout.Bands[0].Columns["TimeValue"].Header.VisiblePosition = 2;
						}
	
					}
					else
					{
						// Candle points: Date, Open, Close, High, Low and Volume take positions 1
						// to 6.
						if (e.Layout.Bands[0].Columns.Exists("Date"))
						{
							e.Layout.Bands[0].Columns["Date"].Header.VisiblePosition = 1;
							if (e.Layout.Bands[0].Columns.Exists("Open"))
							{
								e.Layout.Bands[0].Columns["Open"].Header.VisiblePosition = 2;
								if (e.Layout.Bands[0].Columns.Exists("Close"))
								{
									e.Layout.Bands[0].Columns["Close"].Header.VisiblePosition = 3;
								}
								// High is placed whether or not Close exists, but only when Open
								// does; Low and Volume still require High.
								if (e.Layout.Bands[0].Columns.Exists("High"))
								{
									e.Layout.Bands[0].Columns["High"].Header.VisiblePosition = 4;
									if (e.Layout.Bands[0].Columns.Exists("Low"))
									{
										e.Layout.Bands[0].Columns["Low"].Header.VisiblePosition = 5;
										if (e.Layout.Bands[0].Columns.Exists("Volume"))
										{
											e.Layout.Bands[0].Columns["Volume"].Header.VisiblePosition = 6;
										}
									}
								}
							}
						}
						else
						{
							// Box-set points: Min, Max and Q1 to Q3 take positions 0 to 4 in a
							// chain, each placed only when every column before it exists.
							if (e.Layout.Bands[0].Columns.Exists("Min"))
							{
								e.Layout.Bands[0].Columns["Min"].Header.VisiblePosition = 0;
								if (e.Layout.Bands[0].Columns.Exists("Max"))
								{
									e.Layout.Bands[0].Columns["Max"].Header.VisiblePosition = 1;
									if (e.Layout.Bands[0].Columns.Exists("Q1"))
									{
										e.Layout.Bands[0].Columns["Q1"].Header.VisiblePosition = 2;
										if (e.Layout.Bands[0].Columns.Exists("Q2"))
										{
											e.Layout.Bands[0].Columns["Q2"].Header.VisiblePosition = 3;
											if (e.Layout.Bands[0].Columns.Exists("Q3"))
											{
												e.Layout.Bands[0].Columns["Q3"].Header.VisiblePosition = 4;
	
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

				/// <summary>
				/// Prepares the pane's controls once, before any of the Sync methods fill them.
				/// </summary>
				private void CompositeChartWizardPane_Load(object sender, System.EventArgs e)
		{
			// MultiSimple lets a click toggle one row without clearing the others, so several
			// series per layer and several layers per legend can be marked; the Sync...Controls
			// methods set those marks row by row with SetSelected.
			this.chartLayerSeriesListBox.L.SelectionMode = SelectionMode.MultiSimple;
			this.legendChartLayersListBox.L.SelectionMode = SelectionMode.MultiSimple;

			// The drop-downs are filled with each enum type's values, so the Sync methods can find
			// entries by enum name with FindString and cast SelectedItem.DataValue back to the
			// enum.
			Util.AddEnumValues(typeof(AxisDataType), this.axisDataTypeEditor.Items);
			Util.AddEnumValues(typeof(SetLabelAxisType), this.axisSetLabelAxisTypeEditor.Items);

			// SyncAxisControls selects orientation entries by the fixed indices 0 to 3 for X, Y,
			// X2 and Y2, so its switch must match the order in which these items are added here.
			Util.AddEnumValues(typeof(AxisNumber), this.axisOrientationEditor.Items);
			Util.AddEnumValues(typeof(ChartType), this.chartLayerChartTypeEditor.Items);

			((PopupMenuTool)this.ultraToolbarsManager1.Tools["addSeriesPopupMenuTool"]).Tools.AddToolRange(new string[] { "addNumericSeriesButtonTool", "addXYSeriesButtonTool", "addXYZSeriesButtonTool", "addNumericTimeSeriesButtonTool", "addCandleSeriesButtonTool", "addGanttSeriesButtonTool", "addBoxSetSeriesButtonTool" });
			((PopupMenuTool)this.ultraToolbarsManager1.Tools["addAxisPopupMenuTool"]).Tools.AddToolRange(new string[] { "addXAxisButtonTool", "addYAxisButtonTool", "addX2AxisButtonTool", "addY2AxisButtonTool" });

			this.axisExtentEditor.MouseWheel += new MouseEventHandler(this.editors_MouseWheel);

			// Copies the area PE grid's current browsable-attribute filter into an array one slot
			// longer and appends WizardBrowsableAttribute(true), so existing filters are kept and
			// the grid shows only properties that also match the wizard attribute.
			Attribute[] newAttributes;
			newAttributes = new Attribute[this.chartAreaPEPropertyGrid.BrowsableAttributes.Count + 1];
			this.chartAreaPEPropertyGrid.BrowsableAttributes.CopyTo(newAttributes, 0);
			newAttributes[newAttributes.Length - 1] = new WizardBrowsableAttribute(true);
			this.chartAreaPEPropertyGrid.BrowsableAttributes = new AttributeCollection(newAttributes);
		}

		/// <summary>
		/// Raised after the pane's own tab handling, passing on the tab control's event arguments.
		/// </summary>
		public event EventHandler SelectedTabChanged;

				/// <summary>
				/// When the second tab (index 1) is shown, its label becomes the localized axes
				/// caption, a space and the selected area's key; with no area selected the label
				/// keeps its earlier text.
				/// </summary>
				private void ultraTabControl1_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
			int selIndex = this.ultraTabControl1.SelectedTab.Index;
			if (selIndex == 1)
			{
				ChartArea area = this.chartAreasListBox.L.SelectedItem as ChartArea;
				if (area != null)
				{
					compositeChartAxesTabLabel.Text = SR.GetString("CompositeChartWizard_Axes_Tab_Text") + " " + area.Key;
				}
			}
	
			if (SelectedTabChanged != null)
				SelectedTabChanged(this, e);
		}

		/// <summary>
		/// Flashes a paint element: it is made solid yellow at opacity 150, redrawn, held for 100
		/// ms, then given back its saved type, fill and opacity and redrawn again. DoEvents lets
		/// pending paints run before each Sleep blocks the UI thread, so the highlight is visible,
		/// and Updated is raised after each change so listeners redraw too. The loop bound of 1
		/// gives a single flash.
		/// </summary>
		private void BlinkPE(PaintElement peToBlink)
		{
			PaintElementType origType = peToBlink.ElementType;
			Color origColor = peToBlink.Fill;
			byte origOpacity = peToBlink.FillOpacity;
			for (int i=0; i<1; i++)
			{
				peToBlink.ElementType = PaintElementType.Solid;
				peToBlink.Fill = Color.Yellow;
				peToBlink.FillOpacity = 150;
				ultraChart1.InvalidateLayers();
				this.Invalidate();

				if (this.Updated != null) 
					this.Updated(this, EventArgs.Empty);

				Application.DoEvents();
				System.Threading.Thread.Sleep(100);
				peToBlink.ElementType = origType;
				peToBlink.Fill = origColor;
				peToBlink.FillOpacity = origOpacity;
				ultraChart1.InvalidateLayers();
				this.Invalidate();
				if (this.Updated != null) 
					this.Updated(this, EventArgs.Empty);

				Application.DoEvents();
				System.Threading.Thread.Sleep(100);
			}

		}

		/// <summary>
		/// Loads the selected area's bounds, measure type and PE into the editors and its axes into
		/// the axes list; with no area selected the axes list is emptied.
		/// </summary>
		private void SyncChartAreaControls()
		{
			// The flag is saved and restored instead of being reset to false, so a call made while
			// another sync already holds it leaves it raised.
			bool origNoUpdateChart = this.noUpdateChart;
			this.noUpdateChart = true;

			ChartArea area = this.chartAreasListBox.L.SelectedItem as ChartArea;
			if (area != null)
			{
				this.chartAreaBoundsEditor.SelectedBounds = area.Bounds;
				this.chartAreaBoundsEditor.BoundsMeasureType = area.BoundsMeasureType;
				this.chartAreaPEPropertyGrid.SelectedObject = area.PE;
				Util.PopulateItems(this.axesListBox.L.Items, area.Axes);
			}
			else
			{
				this.axesListBox.L.Items.Clear();
			}

			this.noUpdateChart = origNoUpdateChart;
		}

		/// <summary>
		/// Loads the selected axis into the axis editors; with no axis selected the editors keep
		/// their current values.
		/// </summary>
		private void SyncAxisControls()
		{
			bool origNoUpdateChart = this.noUpdateChart;
			this.noUpdateChart = true;

			AxisItem axis = this.axesListBox.L.SelectedItem as AxisItem;
			if (axis != null)
			{
				this.axisExtentEditor.Value = axis.Extent;

				// Orientation maps to the fixed indices 0 to 3; any other value leaves the current
				// selection unchanged.
				AxisNumber axiSnumer = axis.OrientationType;
				switch (axiSnumer)
				{
					case AxisNumber.X_Axis:
						this.axisOrientationEditor.SelectedIndex = 0;
						break;
					case AxisNumber.Y_Axis:
						this.axisOrientationEditor.SelectedIndex = 1;
						break;
					case AxisNumber.X2_Axis:
						this.axisOrientationEditor.SelectedIndex = 2;
						break;
					case AxisNumber.Y2_Axis:
						this.axisOrientationEditor.SelectedIndex = 3;
						break;

				}

				this.axisItemLabelsPropertyGrid.SelectedObject = axis.Labels;
				this.axisSeriesLabelsPropertyGrid.SelectedObject = axis.Labels.SeriesLabels;

				// Entries are matched by the enum value's name text.
				this.axisDataTypeEditor.SelectedIndex = this.axisDataTypeEditor.FindString(axis.DataType.ToString());
				this.axisSetLabelAxisTypeEditor.SelectedIndex = this.axisSetLabelAxisTypeEditor.FindString(axis.SetLabelAxisType.ToString());

				this.axisSmartTicksEditor.Checked = axis.TickmarkStyle == AxisTickStyle.Smart;

				// The set-label axis type editor and its label are shown only for String axes.
				this.axisSetLabelAxisTypeEditor.Visible = this.axisSetLabelAxisTypeLabel.Visible = axis.DataType == AxisDataType.String;
			}

			this.noUpdateChart = origNoUpdateChart;
		}
		
		/// <summary>
		/// Loads the selected layer's chart type, area, axis keys and series membership into the
		/// layer editors.
		/// </summary>
		private void SyncChartLayerControls()
		{
			bool origNoUpdateChart = this.noUpdateChart;
			this.noUpdateChart = true;

			ChartLayerAppearance layer = this.chartLayersListBox.L.SelectedItem as ChartLayerAppearance;
			if (layer != null)
			{
				this.chartLayerChartTypeEditor.SelectedIndex = this.chartLayerChartTypeEditor.FindString(layer.ChartType.ToString());
				this.chartLayerChartTypeAppearancePropertyGrid.SelectedObject = layer.ChartTypeAppearance;

				// Without a chart area the area and all three axis editors are cleared to index
				// -1.
				if (layer.ChartArea != null)
				{
					this.chartLayerChartAreaEditor.SelectedIndex = this.chartLayerChartAreaEditor.FindString(layer.ChartArea.Key);
					this.chartLayerAxisXEditor.SelectedIndex = this.chartLayerAxisXEditor.FindString(layer.AxisXKey);
					this.chartLayerAxisYEditor.SelectedIndex = this.chartLayerAxisYEditor.FindString(layer.AxisYKey);
					this.chartLayerAxisY2Editor.SelectedIndex = this.chartLayerAxisY2Editor.FindString(layer.AxisY2Key);
				}
				else
				{
					this.chartLayerAxisXEditor.SelectedIndex = this.chartLayerAxisYEditor.SelectedIndex = this.chartLayerAxisY2Editor.SelectedIndex = -1;
					this.chartLayerChartAreaEditor.SelectedIndex = -1;
				}

				// Each row of the series list is selected exactly when that series belongs to the
				// layer; rows that are not ISeries are deselected.
				for (int i=0; i<this.chartLayerSeriesListBox.L.Items.Count; i++)
				{
					ISeries series = this.chartLayerSeriesListBox.L.Items[i] as ISeries;
					bool isChecked = series != null && layer.Series.Contains(series);
					this.chartLayerSeriesListBox.L.SetSelected(i, isChecked);
				}

			}

			this.noUpdateChart = origNoUpdateChart;

		}

		
		/// <summary>
		/// Shows or hides the layer's axis editors by chart type and needs no noUpdateChart guard
		/// because it only changes visibility. Column-line and scatter-line show X, Y and Y2; pie
		/// and doughnut types hide all of them; every other type shows X and Y and hides Y2.
		/// </summary>
		private void SyncChartLayerChartType()
		{
			ChartLayerAppearance layer = this.chartLayersListBox.L.SelectedItem as ChartLayerAppearance;
			if (layer != null)
			{
				switch (layer.ChartType)
				{
					case ChartType.ColumnLineChart:
					case ChartType.ScatterLineChart:
						this.chartLayerAxisXEditor.Visible = this.chartLayerAxisYEditor.Visible = this.chartLayerAxisXLabel.Visible = this.chartLayerAxisYLabel.Visible = this.chartLayerAxisY2Editor.Visible = this.chartLayerAxisY2Label.Visible = true;
						break;
					case ChartType.PieChart:
					case ChartType.DoughnutChart:
					case ChartType.DoughnutChart3D:
					{
						this.chartLayerAxisXEditor.Visible = this.chartLayerAxisYEditor.Visible = this.chartLayerAxisXLabel.Visible = this.chartLayerAxisYLabel.Visible = this.chartLayerAxisY2Editor.Visible = this.chartLayerAxisY2Label.Visible = false;
						break;
					}
					default:
					{
						this.chartLayerAxisXEditor.Visible = this.chartLayerAxisXLabel.Visible = this.chartLayerAxisYEditor.Visible = this.chartLayerAxisYLabel.Visible = true;
						this.chartLayerAxisY2Editor.Visible = this.chartLayerAxisY2Label.Visible = false;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Binds the point grid to the selected series' points and fills its PE list and label;
		/// band 0 must have Empty and PE columns, which are hidden.
		/// </summary>
		private void SyncSeriesControls()
		{
			bool origNoUpdateChart = this.noUpdateChart;
			this.noUpdateChart = true;

			ISeries series = this.seriesListBox.L.SelectedItem as ISeries;
			if (series != null)
			{
				this.ultraGrid1.DataSource = series.GetPoints();
				this.ultraGrid1.DisplayLayout.Bands[0].Columns["Empty"].Hidden = this.ultraGrid1.DisplayLayout.Bands[0].Columns["PE"].Hidden = true;

				// hide certain columns in gantt charts

				if (this.ultraGrid1.DisplayLayout.Bands.Count == 2)
				{
					if (this.ultraGrid1.DisplayLayout.Bands[1].Columns.Exists("ID"))
						this.ultraGrid1.DisplayLayout.Bands[1].Columns["ID"].Hidden = true;

					if (this.ultraGrid1.DisplayLayout.Bands[1].Columns.Exists("LinkToID"))
						this.ultraGrid1.DisplayLayout.Bands[1].Columns["LinkToID"].Hidden = true;

					if (this.ultraGrid1.DisplayLayout.Bands[1].Columns.Exists("Length"))
						this.ultraGrid1.DisplayLayout.Bands[1].Columns["Length"].Hidden = true;

					if (this.ultraGrid1.DisplayLayout.Bands[1].Columns.Exists("Start"))
						this.ultraGrid1.DisplayLayout.Bands[1].Columns["Start"].Header.VisiblePosition = 0;

					if (this.ultraGrid1.DisplayLayout.Bands[1].Columns.Exists("End"))
						this.ultraGrid1.DisplayLayout.Bands[1].Columns["End"].Header.VisiblePosition = 1;

					if (this.ultraGrid1.DisplayLayout.Bands[1].Columns.Exists("Owner"))
						this.ultraGrid1.DisplayLayout.Bands[1].Columns["Owner"].Header.VisiblePosition = 2;

					if (this.ultraGrid1.DisplayLayout.Bands[1].Columns.Exists("PercentComplete"))
						this.ultraGrid1.DisplayLayout.Bands[1].Columns["PercentComplete"].Header.VisiblePosition = 3;
				}


				Util.PopulateItems(this.seriesPEsListBox.L.Items, series.PEs);
				this.seriesLabelEditor.Text = series.Label;

				this.ultraGrid1.DataBind();
			}

			this.noUpdateChart = origNoUpdateChart;

		}

		/// <summary>
		/// Loads the selected legend's bounds, PE and layer membership into the legend editors.
		/// </summary>
		private void SyncLegendControls()
		{
			bool origNoUpdateChart = this.noUpdateChart;
			this.noUpdateChart = true;

			CompositeLegend legend = this.legendsListbox.L.SelectedItem as CompositeLegend;
			if (legend != null)
			{
				this.legendBoundsEditor.BoundsMeasureType = legend.BoundsMeasureType;
				this.legendBoundsEditor.SelectedBounds = legend.Bounds;
				this.legendPEPropertyGrid.SelectedObject = legend.PE;
				
				// Each load appends another WizardBrowsableAttribute(true) to the legend grid's
				// current filter.
				Attribute[] newAttributes;
				newAttributes = new Attribute[this.legendPEPropertyGrid.BrowsableAttributes.Count + 1];
				this.legendPEPropertyGrid.BrowsableAttributes.CopyTo(newAttributes, 0);
				newAttributes[newAttributes.Length - 1] = new WizardBrowsableAttribute(true);
				this.legendPEPropertyGrid.BrowsableAttributes = new AttributeCollection(newAttributes);

				// The list is refilled with all of the chart's layers, then each row is selected
				// exactly when the legend contains that layer.
				Util.PopulateItems(this.legendChartLayersListBox.L.Items, this.ultraChart1.CompositeChart.ChartLayers);

				for (int i=0; i<this.legendChartLayersListBox.L.Items.Count; i++)
				{
					ChartLayerAppearance chartLayer = this.legendChartLayersListBox.L.Items[i] as ChartLayerAppearance;
					bool isChecked = chartLayer != null && legend.ChartLayers.Contains(chartLayer);
					this.legendChartLayersListBox.L.SetSelected(i, isChecked);
				}

			}

			this.noUpdateChart = origNoUpdateChart;
		}

		/// <summary>
		/// Writes the bounds editor back to the selected area unless loading is in progress; unlike
		/// the other Sync methods, it invalidates the layers even when the flag blocks the write.
		/// </summary>
		private void SyncChartArea()
		{
			if (!this.noUpdateChart)
			{
				ChartArea area = this.chartAreasListBox.L.SelectedItem as ChartArea;
				if (area != null)
				{
					area.BoundsMeasureType = this.chartAreaBoundsEditor.BoundsMeasureType;
					area.Bounds = this.chartAreaBoundsEditor.SelectedBounds;
				}
			}

			this.ultraChart1.InvalidateLayers();

		}

		/// <summary>
		/// Writes orientation, extent, data type, set-label type and tick style back to the
		/// selected axis; the casts assume each drop-down has a selected item.
		/// </summary>
		private void SyncAxis()
		{
			if (!this.noUpdateChart)
			{
				AxisItem axis = this.axesListBox.L.SelectedItem as AxisItem;
				if (axis != null)
				{
					axis.OrientationType = (AxisNumber)this.axisOrientationEditor.SelectedItem.DataValue;
					axis.Extent = (int)this.axisExtentEditor.Value;
					axis.DataType = (AxisDataType)this.axisDataTypeEditor.SelectedItem.DataValue;
					axis.SetLabelAxisType = (SetLabelAxisType)this.axisSetLabelAxisTypeEditor.SelectedItem.DataValue;

					// Checking the box sets Smart ticks; unchecking changes the style only when it
					// is Smart, to DataInterval, so any other style is kept.
					if (this.axisSmartTicksEditor.Checked)
						axis.TickmarkStyle = AxisTickStyle.Smart;
					else if (axis.TickmarkStyle == AxisTickStyle.Smart)
						axis.TickmarkStyle = AxisTickStyle.DataInterval;

					this.ultraChart1.InvalidateLayers();
				}
			}
		}

		/// <summary>
		/// Only the label is written back; point edits go through the grid's binding.
		/// </summary>
		private void SyncSeries()
		{
			if (!this.noUpdateChart)
			{
				ISeries series = this.seriesListBox.L.SelectedItem as ISeries;
				if (series != null)
				{
					series.Label = this.seriesLabelEditor.Text;

					this.ultraChart1.InvalidateLayers();
				}
			}
		}

		/// <summary>
		/// Each editor is applied only when it has a selection, so an editor cleared to -1 leaves
		/// that layer property as it is; a DataValue of another type becomes null through the as
		/// cast.
		/// </summary>
		private void SyncChartLayer()
		{
			if (!this.noUpdateChart)
			{
				ChartLayerAppearance layer = this.chartLayersListBox.L.SelectedItem as ChartLayerAppearance;
				if (layer != null)
				{
					if (this.chartLayerChartAreaEditor.SelectedItem != null)
						layer.ChartArea = this.chartLayerChartAreaEditor.SelectedItem.DataValue as ChartArea; 
					if (this.chartLayerAxisXEditor.SelectedItem != null)
						layer.AxisX = this.chartLayerAxisXEditor.SelectedItem.DataValue as AxisItem;
					if (this.chartLayerAxisYEditor.SelectedItem != null)
						layer.AxisY = this.chartLayerAxisYEditor.SelectedItem.DataValue as AxisItem;
					if (this.chartLayerAxisY2Editor.SelectedItem != null)
						layer.AxisY2 = this.chartLayerAxisY2Editor.SelectedItem.DataValue as AxisItem;
					if (this.chartLayerChartTypeEditor.SelectedItem != null)
						layer.ChartType = (ChartType)this.chartLayerChartTypeEditor.SelectedItem.DataValue;

					this.ultraChart1.InvalidateLayers();
				}
			}
		}

		/// <summary>
		/// Clears and refills the legend list from the chart's legends, then selects the given
		/// index, which must be valid for the new list.
		/// </summary>
		private void RebuildLegendsListbox(int selectedIndex)
		{
			this.legendsListbox.Items.Clear();
			foreach (CompositeLegend legend in ultraChart1.CompositeChart.Legends)
			{
				this.legendsListbox.Items.Add(legend);
			}
			this.legendsListbox.SelectedIndex = selectedIndex;
		}
		
		private void SyncLegend()
		{
			if (!this.noUpdateChart)
			{
				CompositeLegend legend = this.legendsListbox.L.SelectedItem as CompositeLegend;
				if (legend != null)
				{
					legend.Bounds = this.legendBoundsEditor.SelectedBounds;
					legend.BoundsMeasureType = this.legendBoundsEditor.BoundsMeasureType;
					// Passing the current index keeps the same legend selected after rebuilding,
					// which also refreshes the text shown for the edited legend.
					this.RebuildLegendsListbox(this.legendsListbox.L.SelectedIndex);

					this.ultraChart1.InvalidateLayers();
				}
			}
		}

		private void chartAreaRectEditors_ValueChanged(object sender, System.EventArgs e)
		{
			this.SyncChartArea();
		}



		/// <summary>
		/// Visibility is re-checked after the write-back because the data type may have changed;
		/// this runs even when noUpdateChart blocked the write.
		/// </summary>
		private void axisEditors_ValueChanged(object sender, System.EventArgs e)
		{
			this.SyncAxis();

			AxisItem axis = this.axesListBox.L.SelectedItem as AxisItem;
			if (axis != null)
			{
				this.axisSetLabelAxisTypeEditor.Visible = this.axisSetLabelAxisTypeLabel.Visible = axis.DataType == AxisDataType.String;
			}
		}

		private void seriesEditors_ValueChanged(object sender, System.EventArgs e)
		{
			this.SyncSeries();
		}

	}

	#endregion
}
