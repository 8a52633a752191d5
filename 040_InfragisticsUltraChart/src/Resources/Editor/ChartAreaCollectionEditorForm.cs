using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinGrid;
using Infragistics.UltraChart.Design;

using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Editor
{
    /// <summary>
    /// Summary description for ChartAreaCollectionEditorForm.
    /// </summary>
    public sealed class ChartAreaCollectionEditorForm : ChartCollectionEditorBaseForm
    {
        /// <summary>
        /// Nothing in InitializeComponent assigns this field, so Dispose skips it while it stays
        /// null.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartAreaCollectionEditorForm"/> class.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <param name="property">The property.</param>
        public ChartAreaCollectionEditorForm(IChartCollection collection, PropertyDescriptor property)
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
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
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
            // ChartAreaCollectionEditorForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(624, 405);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.propertyGrid,
                                                                          this.listBox});
            this.Name = "ChartAreaCollectionEditorForm";
            this.Text = SR.GetString("SR_ChartArea_Collection_Editor");
            this.ResumeLayout(false);

        }
        #endregion
        #region Overrides

        /// <summary>
        /// The single name pairs with the single entry in ItemTypes. Both arrays must keep the same
        /// length and order.
        /// </summary>
        protected override string[] TypeNames
        {
            get
            {
                return new string[] { "Chart Area" };
            }
        }

        protected override System.Type[] ItemTypes
        {
            get
            {
                // Only plain ChartArea items can be added from this dialog.
                return new Type[] { typeof(ChartArea) };
            }
        }

        #endregion
    }
}
