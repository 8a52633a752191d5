/*
 * Modal editor for a chart's axis collection. TypeNames offers a horizontal and a vertical entry,
 * but both map to AxisAppearance, and AddItem is overridden with an empty body. Instead, OnLoaded
 * subscribes to toolbar clicks. ToolClick picks the X or Y axis by which type name the clicked
 * tool's key contains, adds a new AxisItem to the collection and the list, and redraws the chart.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.UltraChart.Design;

using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinGrid;

namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// Summary description for AxisCollectionEditorForm.
	/// </summary>
	internal sealed class AxisCollectionEditorForm : ChartCollectionEditorBaseForm
	{
		private System.ComponentModel.Container components = null;

		public AxisCollectionEditorForm( IChartCollection collection, PropertyDescriptor property )
            : base(collection, property)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // propertyGrid
            // 
            this.propertyGrid.HelpVisible = true;
            this.propertyGrid.ToolbarVisible = true;
            this.propertyGrid.Visible = true;
            // 
            // listBox
            // 
            this.listBox.Visible = true;
            // 
            // AxisCollectionEditorForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(624, 405);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.propertyGrid,
                                                                          this.listBox});
            this.Name = "AxisCollectionEditorForm";
            this.Text = SR.GetString("SR_Axis_Collection_Editor");
            this.ResumeLayout(false);

		}
		#endregion
		#region Overrides

		/// <summary>
		/// These labels are matched as substrings of toolbar keys in ToolClick, so changing them
		/// changes which click creates which axis.
		/// </summary>
		protected override string[] TypeNames
		{
			get
			{
				return new string[] { "Horizontal Axis", "Vertical Axis" };
			}
		}

		protected override System.Type[] ItemTypes
		{
			get
			{
				// Both entries are the same type; the axis direction is decided in ToolClick from
				// the tool key, not from this array.
				return new Type[] { typeof(AxisAppearance), typeof(AxisAppearance) } ; 
			}
		}

        /// <summary>
        /// Empty override: the base form's add path creates nothing here, and axes are added only
        /// through ToolClick.
        /// </summary>
        protected override void AddItem(System.Type type)
        {
        }

        protected override void OnLoaded()
        {
            // The handler is attached each time OnLoaded runs, using the toolbar manager held by
            // the base form.
            this.ultraToolbarsManager1.ToolClick += new ToolClickEventHandler(ToolClick);
        }

        private void ToolClick(object sender, ToolClickEventArgs e)
        {
            // With no tool or no collection nothing is added, but the chart is still refreshed
            // below.
            if (null != e.Tool && null != this.Collection)
            {
                AxisItem axis = null;

                string key = e.Tool.Key;

                // A key containing "Horizontal Axis" gives X_Axis and one containing "Vertical
                // Axis" gives Y_Axis; horizontal is tested first, and a key matching neither
                // leaves axis null.
                if (key.IndexOf(this.TypeNames[0]) != -1)
                    axis = new AxisItem(this.Collection.ChartComponent, AxisNumber.X_Axis);
                else if (key.IndexOf(this.TypeNames[1]) >= 0)
                    axis = new AxisItem(this.Collection.ChartComponent, AxisNumber.Y_Axis);

                if (null != axis)
                {
                    ((AxisCollection)this.Collection).Add(axis);
                    // Items.Add returns the new item's index, so the new axis becomes the selected
                    // entry and shows in the property grid.
                    listBox.SelectedIndex = listBox.Items.Add(axis);
                }
            }

            // Runs on every click, including clicks that added nothing.
            RefreshChart();
        }

		#endregion

	}
}
