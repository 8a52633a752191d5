/*
 * Event handlers for a composite chart wizard pane that keep its list boxes and editors in step
 * with the chart's chart areas, axes, chart layers, series, legends and series paint elements. Add
 * and remove buttons and toolbar tool clicks change a chart collection and its matching list box,
 * then call an On…CollectionChanged method that repopulates dependent editors and reselects what
 * the current layer or legend refers to. Those refreshes set the shared noUpdateChart flag,
 * restoring its old value afterwards, so the series and legend-layer selection handlers skip
 * writing those programmatic selections back. Tab navigation, data-grid and numeric-editor helpers
 * follow.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources;


using Ag = Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Design
{
	public partial class CompositeChartWizardPane : UserControl
	{
		/// <summary>
		/// When the chart-area editor changes, the three axis editors are refilled from that area's
		/// axes and the selected layer's axis keys are reselected. SyncChartLayer then runs for
		/// every sender, after which the layer's axes are validated and the chart-type grid is
		/// retargeted if the type changed.
		/// </summary>
		private void chartLayerEditors_ValueChanged(object sender, EventArgs e)
		{
			if ( sender == this.chartLayerChartAreaEditor )
			{
				Ag.ChartArea chartArea = this.chartLayerChartAreaEditor.SelectedItem.DataValue as Ag.ChartArea;
				if ( chartArea != null )
				{
					// The previous flag value is restored rather than set to false, so a refresh
					// nested inside another suppressed refresh keeps the outer suppression.
					bool tmp = this.noUpdateChart;
					this.noUpdateChart = true;

					Util.PopulateItems(this.chartLayerAxisXEditor.Items, chartArea.Axes);
					Util.PopulateItems(this.chartLayerAxisYEditor.Items, chartArea.Axes);
					Util.PopulateItems(this.chartLayerAxisY2Editor.Items, chartArea.Axes);

					Ag.ChartLayerAppearance layer = this.chartLayersListBox.L.SelectedItem as Ag.ChartLayerAppearance;
					if ( layer != null )
					{		
						// A null or empty key leaves the editor's selection as repopulation left
						// it; otherwise the index comes from FindString on the key.
						if (layer.AxisXKey != null && layer.AxisXKey.Length > 0)
							this.chartLayerAxisXEditor.SelectedIndex = this.chartLayerAxisXEditor.FindString( layer.AxisXKey  );
						if (layer.AxisYKey != null && layer.AxisYKey.Length > 0)
							this.chartLayerAxisYEditor.SelectedIndex = this.chartLayerAxisYEditor.FindString( layer.AxisYKey  );
						if (layer.AxisY2Key != null && layer.AxisY2Key.Length > 0)
							this.chartLayerAxisY2Editor.SelectedIndex = this.chartLayerAxisY2Editor.FindString( layer.AxisY2Key  );
					}

					this.noUpdateChart = tmp;
				}
			}

			this.SyncChartLayer();	

			Ag.ChartLayerAppearance cla = this.chartLayersListBox.L.SelectedItem as Ag.ChartLayerAppearance;
			if ( cla != null )
			{			
				// The second tab of chartLayerTabControl turns red while AxesValidForLayer fails;
				// Color.Empty restores the default fore color.
				Infragistics.Win.UltraWinTabControl.UltraTab axesTab = this.chartLayerTabControl.Tabs[1];

				string error;
				if ( cla.AxesValidForLayer(out error) )
				{
					axesTab.Appearance.ForeColor = System.Drawing.Color.Empty;
				}
				else
				{
					axesTab.Appearance.ForeColor = System.Drawing.Color.Red;
				}
				
				// The error text from AxesValidForLayer is shown whether or not validation passed.
				this.chartLayerAxisInformationLabel.Text = error;

				// A chart-type change points the property grid at the layer's new
				// ChartTypeAppearance and redraws the layer list box under suppression, so
				// refresh-driven selection events do not write back.
				if ( sender == this.chartLayerChartTypeEditor )
				{
					this.chartLayerChartTypeAppearancePropertyGrid.SelectedObject = cla.ChartTypeAppearance;
					this.SyncChartLayerChartType();

					bool tmp = this.noUpdateChart;
					this.noUpdateChart = true;
					Util.RefreshListBox( this.chartLayersListBox.L );
					this.noUpdateChart = tmp;
				}	
			}			
		}


		/// <summary>
		/// Dispatches on which list box raised the event; each branch syncs the editors for that
		/// list's selected item.
		/// </summary>
		private void listBoxes_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( sender == this.chartAreasListBox.L )
			{
				Ag.ChartArea area = this.chartAreasListBox.L.SelectedItem as Ag.ChartArea;
				// The selected area's paint element is blinked before the area controls are
				// synced.
				if ( area != null ) this.BlinkPE(area.PE);
				this.SyncChartAreaControls();
			}
			else if (sender == this.axesListBox.L)
			{
				this.SyncAxisControls();
			}
			else if (sender == this.chartLayersListBox.L)
			{
				this.SyncChartLayerControls();
			}
			else if (sender == this.seriesListBox.L)
			{
				this.SyncSeriesControls();
			}
			else if (sender == this.legendsListbox.L)
			{
				Ag.CompositeLegend l = this.legendsListbox.L.SelectedItem as Ag.CompositeLegend;
				this.SyncLegendControls();
			}
			else if (sender == this.seriesPEsListBox.L)
			{
				this.seriesPEPropertyGrid.SelectedObject = this.seriesPEsListBox.L.SelectedItem;
			}
			else if ( sender == this.chartLayerSeriesListBox.L )
			{
				// The layer's series are replaced wholesale with the current multi-selection, in
				// list order. This is skipped under noUpdateChart because
				// OnSeriesCollectionChanged sets selections one at a time, and each SetSelected
				// would otherwise rebuild the layer from a partial selection.
				Ag.ChartLayerAppearance layer = this.chartLayersListBox.L.SelectedItem as Ag.ChartLayerAppearance;
				if ( layer != null && !this.noUpdateChart )
				{
					layer.Series.Clear();

					for (int i = 0; i < this.chartLayerSeriesListBox.L.SelectedItems.Count; i++)
						layer.Series.Add( this.chartLayerSeriesListBox.L.SelectedItems[i] as ISeries );

					this.ultraChart1.InvalidateLayers();
				}
			}
			else if (sender == this.legendChartLayersListBox.L)
			{
				// Same wholesale rebuild as for layer series, applied to the selected legend's
				// chart layers.
				Ag.CompositeLegend legend = this.legendsListbox.L.SelectedItem as Ag.CompositeLegend;
				if ( legend != null && !this.noUpdateChart )
				{
					legend.ChartLayers.Clear();

					for (int i = 0; i < this.legendChartLayersListBox.L.SelectedItems.Count; i++)
						legend.ChartLayers.Add( this.legendChartLayersListBox.L.SelectedItems[i] as Ag.ChartLayerAppearance );

					this.ultraChart1.InvalidateLayers();
				}
			}			
		}


		/// <summary>
		/// Refills the chart-area editor from the chart's areas and reselects the area of the
		/// selected layer by its key.
		/// </summary>
		private void OnChartAreasCollectionChanged()
		{
			bool tmp = this.noUpdateChart;
			this.noUpdateChart = true;

			Util.PopulateItems( this.chartLayerChartAreaEditor.Items, this.ultraChart1.CompositeChart.ChartAreas );
			
			Ag.ChartLayerAppearance layer = this.chartLayersListBox.L.SelectedItem as Ag.ChartLayerAppearance;
			if ( layer != null && layer.ChartArea != null )
			{
				this.chartLayerChartAreaEditor.SelectedIndex = this.chartLayerChartAreaEditor.FindString( layer.ChartArea.Key );
			}

			this.noUpdateChart = tmp;
		}


		/// <summary>
		/// Axis editors are refilled from the area selected in chartAreasListBox, not from the
		/// layer's chart-area editor, and the chart is redrawn while suppression is still on.
		/// </summary>
		private void OnAxesCollectionChanged()
		{
			bool tmp = this.noUpdateChart;
			this.noUpdateChart = true;

			Ag.ChartArea chartArea = this.chartAreasListBox.L.SelectedItem as Ag.ChartArea;
			if ( chartArea != null )
			{
				Util.PopulateItems(this.chartLayerAxisXEditor.Items, chartArea.Axes);
				Util.PopulateItems(this.chartLayerAxisYEditor.Items, chartArea.Axes);
				Util.PopulateItems(this.chartLayerAxisY2Editor.Items, chartArea.Axes);

				Ag.ChartLayerAppearance layer = this.chartLayersListBox.L.SelectedItem as Ag.ChartLayerAppearance;
				if ( layer != null )
				{		
					if (layer.AxisXKey != null && layer.AxisXKey.Length > 0)
						this.chartLayerAxisXEditor.SelectedIndex = this.chartLayerAxisXEditor.FindString( layer.AxisXKey  );
					if (layer.AxisYKey != null && layer.AxisYKey.Length > 0)
						this.chartLayerAxisYEditor.SelectedIndex = this.chartLayerAxisYEditor.FindString( layer.AxisYKey  );
					if (layer.AxisY2Key != null && layer.AxisY2Key.Length > 0)
						this.chartLayerAxisY2Editor.SelectedIndex = this.chartLayerAxisY2Editor.FindString( layer.AxisY2Key  );
				}
			}

			this.ultraChart1.InvalidateLayers();

			this.noUpdateChart = tmp;
		}


		/// <summary>
		/// Refills the legend's layer list, then selects exactly the items contained in the
		/// selected legend's ChartLayers; any item that is not a layer is deselected.
		/// </summary>
		private void OnChartLayersCollectionChanged()
		{
			bool tmp = this.noUpdateChart;
			this.noUpdateChart = true;
			
			Util.PopulateItems(this.legendChartLayersListBox.L.Items, this.ultraChart1.CompositeChart.ChartLayers);
			
			Ag.CompositeLegend legend = this.legendsListbox.L.SelectedItem as Ag.CompositeLegend;
			if ( legend != null )
			{
				for (int i = 0; i < this.legendChartLayersListBox.L.Items.Count; i++)
				{
					Ag.ChartLayerAppearance layer = this.legendChartLayersListBox.L.Items[i] as Ag.ChartLayerAppearance;
					bool selected = layer != null && legend.ChartLayers.Contains( layer );				
					this.legendChartLayersListBox.L.SetSelected(i, selected);
				}
			}

			this.noUpdateChart = tmp;
		}


		/// <summary>
		/// List box positions are matched to series by index, so this relies on PopulateItems
		/// keeping the chart's series order. Example: series A, B, C with the layer holding only B
		/// gives SetSelected(1, true) and false for 0 and 2.
		/// </summary>
		private void OnSeriesCollectionChanged()
		{
			bool tmp = this.noUpdateChart;
			this.noUpdateChart = true;
			
			Util.PopulateItems( this.chartLayerSeriesListBox.L.Items, this.ultraChart1.CompositeChart.Series );

			Ag.ChartLayerAppearance layer = this.chartLayersListBox.L.SelectedItem as Ag.ChartLayerAppearance;
			if ( layer != null )
			{
				for (int i = 0; i < this.ultraChart1.CompositeChart.Series.Count; i++)
				{
					ISeries series = this.ultraChart1.CompositeChart.Series[i];
					bool selected = layer.Series.Contains( series );				
					this.chartLayerSeriesListBox.L.SetSelected(i, selected);
				}
			}

			this.noUpdateChart = tmp;
		}


		private void OnLegendsCollectionChanged()
		{
		
		}


		/// <summary>
		/// Chart areas, layers and legends are created against ultraChart1, added to the chart and
		/// the list box, and selected. Axes and series only open a popup menu whose items are
		/// handled in ultraToolbarsManager1_ToolClick.
		/// </summary>
		private void addButtons_Click(object sender, EventArgs e)
		{
			if ( sender == this.addChartAreaButton )
			{
				Ag.ChartArea chartArea = new Ag.ChartArea( this.ultraChart1 );
				this.ultraChart1.CompositeChart.ChartAreas.Add( chartArea );
				
				int index = this.chartAreasListBox.L.Items.Add( chartArea );
				this.chartAreasListBox.L.SelectedIndex = index;

				this.OnChartAreasCollectionChanged();				
			}
			else if ( sender == this.addAxisButton )
			{
				// Show the popup menu for axis types.
				((Infragistics.Win.UltraWinToolbars.PopupMenuTool)this.ultraToolbarsManager1.Tools["addAxisPopupMenuTool"]).ShowPopup();
			}
			else if ( sender == this.addChartLayerButton )
			{
				Ag.ChartLayerAppearance chartLayer = new Ag.ChartLayerAppearance( this.ultraChart1 );
				this.ultraChart1.CompositeChart.ChartLayers.Add( chartLayer  );
				
				int index = this.chartLayersListBox.L.Items.Add( chartLayer  );
				this.chartLayersListBox.L.SelectedIndex = index;

				this.OnChartLayersCollectionChanged();
			}
			else if ( sender == this.addSeriesButton )
			{
				// Show popup menu for series type.
				((Infragistics.Win.UltraWinToolbars.PopupMenuTool)this.ultraToolbarsManager1.Tools["addSeriesPopupMenuTool"]).ShowPopup();
			}
			else if ( sender == this.addLegendButton )
			{
				Ag.CompositeLegend legend = new Ag.CompositeLegend( this.ultraChart1 );
				this.ultraChart1.CompositeChart.Legends.Add( legend );

				int index = this.legendsListbox.L.Items.Add( legend );
				this.legendsListbox.L.SelectedIndex = index;

				this.OnLegendsCollectionChanged();
			}			
			else if ( sender == this.seriesAddPEButton )
			{
				// A paint element is added only when a series is selected; it is also selected in
				// the paint-element list.
				ISeries series = this.seriesListBox.L.SelectedItem as ISeries;
				if ( series != null )
				{
					Ag.PaintElement pe = new Ag.PaintElement();
					series.PEs.Add( pe );

					int index = this.seriesPEsListBox.L.Items.Add( pe );
					this.seriesPEsListBox.L.SelectedIndex = index;
				}							
			}						

			// Updated is raised after every click, including ones that only opened a popup or
			// added nothing.
			if ( this.Updated != null )
				this.Updated( this, EventArgs.Empty );
		}


		/// <summary>
		/// Each branch removes the selected item from the chart's collection first, then from its
		/// list box, and refreshes dependents.
		/// </summary>
		private void removeButtons_Click(object sender, EventArgs e)
		{
			if ( sender == this.removeChartAreaButton )
			{
				Ag.ChartArea chartArea = this.chartAreasListBox.L.SelectedItem as Ag.ChartArea;
				if ( chartArea != null )
				{
					this.ultraChart1.CompositeChart.ChartAreas.Remove( chartArea );
					this.chartAreasListBox.L.Items.Remove( chartArea );

					this.OnChartAreasCollectionChanged();
				}			
			}
			else if ( sender == this.removeAxisButton )
			{
				// The axis is removed from the area selected in chartAreasListBox, and only when
				// both an area and an axis are selected.
				Ag.ChartArea chartArea = this.chartAreasListBox.L.SelectedItem as Ag.ChartArea;
				Ag.AxisItem axis = this.axesListBox.L.SelectedItem as Ag.AxisItem;
				if ( chartArea != null && axis != null )
				{
					chartArea.Axes.Remove( axis );
					this.axesListBox.L.Items.Remove( axis );

					this.OnAxesCollectionChanged();
				}
			}			
			else if ( sender == this.removeChartLayerButton )
			{
				Ag.ChartLayerAppearance chartLayer = this.chartLayersListBox.L.SelectedItem as Ag.ChartLayerAppearance;
				if ( chartLayer  != null )
				{
					this.ultraChart1.CompositeChart.ChartLayers.Remove( chartLayer );
					this.chartLayersListBox.L.Items.Remove( chartLayer );

					this.OnChartLayersCollectionChanged();
				}
			}
			else if ( sender == this.removeSeriesButton )
			{
				ISeries series = this.seriesListBox.L.SelectedItem as ISeries;
				if ( series != null )
				{
					this.ultraChart1.CompositeChart.Series.Remove( series );
					this.seriesListBox.L.Items.Remove( series );

					// The data grid is unbound and rebound, so it no longer shows any data after a
					// series is removed.
					this.ultraGrid1.DataSource = null;
					this.ultraGrid1.DataBind();

					this.OnSeriesCollectionChanged();
				}
			}
			else if ( sender == this.removeLegendButton )
			{
				Ag.CompositeLegend legend = this.legendsListbox.L.SelectedItem as Ag.CompositeLegend;
				if ( legend != null )
				{
					this.ultraChart1.CompositeChart.Legends.Remove( legend );
					this.legendsListbox.L.Items.Remove( legend );

					this.OnLegendsCollectionChanged();
				}
			}	
			else if ( sender == this.seriesRemovePEButton )
			{
				// A paint element is removed only when both a series and one of its paint elements
				// are selected.
				ISeries series = this.seriesListBox.L.SelectedItem as ISeries;
				if ( series != null )
				{
					Ag.PaintElement pe = this.seriesPEsListBox.L.SelectedItem as Ag.PaintElement;
					if ( pe != null )
					{
						series.PEs.Remove( pe );
						this.seriesPEsListBox.L.Items.Remove( pe );
					}
				}							
			}
						
			if ( this.Updated != null )
				this.Updated( this, EventArgs.Empty );
		}


		/// <summary>
		/// Maps the clicked tool's key to a new series or axis; an unknown key leaves both null, so
		/// only Updated is raised.
		/// </summary>
		private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			ISeries series = null;
			Ag.AxisItem axis = null;

			string key = e.Tool.Key;
			switch( key  )
			{
				case "addNumericSeriesButtonTool":
					series = new Ag.NumericSeries( this.ultraChart1 );
					break;

				case "addXYSeriesButtonTool":
					series = new Ag.XYSeries( this.ultraChart1 );
					break;

				case "addXYZSeriesButtonTool":
					series = new Ag.XYZSeries( this.ultraChart1 );
					break;

				case "addNumericTimeSeriesButtonTool":
					series = new Ag.NumericTimeSeries( this.ultraChart1 );
					break;

				case "addCandleSeriesButtonTool":
					series = new Ag.CandleSeries( this.ultraChart1 );
					break;

				case "addGanttSeriesButtonTool":
					series = new GanttSeries( this.ultraChart1 );
					break;

				case "addBoxSetSeriesButtonTool":
					series = new Ag.BoxSetSeries( this.ultraChart1 );
					break;

				case "addXAxisButtonTool":
					axis = new Ag.AxisItem( this.ultraChart1, AxisNumber.X_Axis );
					break;
				
				case "addYAxisButtonTool":
					axis = new Ag.AxisItem( this.ultraChart1, AxisNumber.Y_Axis );
					break;
				
				case "addX2AxisButtonTool":
					axis = new Ag.AxisItem( this.ultraChart1, AxisNumber.X2_Axis );
					break;

				case "addY2AxisButtonTool":
					axis = new Ag.AxisItem( this.ultraChart1, AxisNumber.Y2_Axis );
					break;

				default:
					break;		
			}

			// A new axis is added only when a chart area is selected in chartAreasListBox;
			// otherwise it is discarded.
			if ( axis != null )
			{
				Ag.ChartArea chartArea = this.chartAreasListBox.L.SelectedItem as Ag.ChartArea;
				if ( chartArea != null )
				{
					chartArea.Axes.Add( axis );

					int index = this.axesListBox.L.Items.Add( axis );
					this.axesListBox.L.SelectedIndex = index;

					this.OnAxesCollectionChanged();
				}
			}
			
			if ( series != null )
			{
				this.ultraChart1.CompositeChart.Series.Add( series );

				int index = this.seriesListBox.L.Items.Add( series );
				this.seriesListBox.L.SelectedIndex = index;

				this.OnSeriesCollectionChanged();
			}
			
			if ( this.Updated != null )
				this.Updated( this, EventArgs.Empty );
		}


		private void legendBoundsEditor_ValueChanged(object sender, EventArgs e)
		{
			this.SyncLegend();
		}


		#region navigation system

		/// <summary>
		/// Returns false on the last tab without moving; otherwise selects the next tab and returns
		/// true.
		/// </summary>
		internal bool MoveNext()
		{
			if ( this.ultraTabControl1.SelectedTab.Index == this.ultraTabControl1.Tabs.Count - 1 )
			{
				return false;
			}
			else
			{
				this.ultraTabControl1.SelectedTab = this.ultraTabControl1.Tabs[this.ultraTabControl1.SelectedTab.Index + 1];
				return true;
			}
		}

		/// <summary>
		/// Returns false on the first tab without moving; otherwise selects the previous tab and
		/// returns true.
		/// </summary>
		internal bool MovePrevious()
		{
			if ( this.ultraTabControl1.SelectedTab.Index == 0 )
			{			
				return false;
			}
			else
			{
				this.ultraTabControl1.SelectedTab = this.ultraTabControl1.Tabs[this.ultraTabControl1.SelectedTab.Index - 1];
				return true;
			}
		}

		#endregion

		#region propertyGrids

		/// <summary>
		/// Any property-grid edit redraws the chart's layers.
		/// </summary>
		private void propertyGrids_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			this.ultraChart1.InvalidateLayers();	
		}

		#endregion


		#region data editor
		/// <summary>
		/// Raised at the end of the add, remove and tool-click handlers.
		/// </summary>
		public event EventHandler Updated;

		private void ultraGrid1_AfterRowUpdate(object sender, Infragistics.Win.UltraWinGrid.RowEventArgs e)
		{
			this.ultraChart1.InvalidateLayers();
		}

		/// <summary>
		/// A row inserted through the add row is committed at once by calling Update on it.
		/// </summary>
		private void ultraGrid1_AfterRowInsert(object sender, Infragistics.Win.UltraWinGrid.RowEventArgs e)
		{
			if (e.Row != null)
			{
				if (e.Row.IsAddRow)
					e.Row.Update();
			}
		}
		

		#endregion

		#region editors
		/// <summary>
		/// Entering a numeric editor selects its whole text so typing replaces the value.
		/// </summary>
		private void editors_Enter(object sender, EventArgs e)
		{
			Infragistics.Win.UltraWinEditors.UltraNumericEditor numericEditor = sender as Infragistics.Win.UltraWinEditors.UltraNumericEditor;

			if (numericEditor != null)
				numericEditor.SelectAll();
		}

		/// <summary>
		/// Only int values are stepped, by one per wheel event whatever the Delta size. Up has no
		/// upper limit here; down is clamped at 0. Example: 0 scrolled down stays 0, while a Delta
		/// of 240 from 5 gives 6.
		/// </summary>
		private void editors_MouseWheel(object sender, MouseEventArgs e)
		{
			Infragistics.Win.UltraWinEditors.UltraNumericEditor numericEditor = sender as Infragistics.Win.UltraWinEditors.UltraNumericEditor;
			
			if (numericEditor != null)
			{
				if (numericEditor.Value is int)
				{
					if (e.Delta > 0)
						numericEditor.Value = (int)numericEditor.Value + 1;
					else
						numericEditor.Value = Math.Max(0, (int)numericEditor.Value - 1);
				}
			}
		}
		#endregion
	}
}
