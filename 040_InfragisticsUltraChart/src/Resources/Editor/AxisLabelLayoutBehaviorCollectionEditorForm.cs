/*
 * Modal editor for the axis label layout behaviors. It offers five behavior types, each paired by
 * position with a localized name. The form adds a panel holding label l and button b, whose texts
 * are set from localized strings after InitializeComponent. Clicking b replaces the whole
 * collection with AxisLabelLayoutBehaviorCollection.GetDefaultCollection and rebuilds the list in
 * step with it.
 */
using System;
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
	/// Summary description for AxisLabelLayoutBehaviorCollectionEditorForm.
	/// </summary>
	internal sealed class AxisLabelLayoutBehaviorCollectionEditorForm : ChartCollectionEditorBaseForm
	{
        /// <summary>
        /// Button whose Click runs b_Click; its text is replaced in the constructor.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton b;
        /// <summary>
        /// Label whose text is replaced in the constructor.
        /// </summary>
        private Infragistics.Win.Misc.UltraLabel l;
        /// <summary>
        /// Holds b and l and is placed above the other controls through SetChildIndex.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// The texts are set after InitializeComponent so these localized strings override whatever
		/// ApplyResources put on l and b.
		/// </summary>
		public AxisLabelLayoutBehaviorCollectionEditorForm( IChartCollection collection, PropertyDescriptor property ) : base(collection, property)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // set the text for text label and the button based on the resource manager
            this.l.Text = SR.GetString("SR_LAYOUTBEHAVIORSCLICKHERELABEL");
            this.b.Text = SR.GetString("SR_INFRAGISTICS_DEFAULT");
            
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AxisLabelLayoutBehaviorCollectionEditorForm));
            this.b = new Infragistics.Win.Misc.UltraButton();
            this.l = new Infragistics.Win.Misc.UltraLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // propertyGrid
            // 
            this.ultraToolbarsManager1.SetContextMenuUltra(this.propertyGrid, "propertyGridContextMenu");
            // 
            // addButton
            // 
            resources.ApplyResources(this.addButton, "addButton");
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
            this.ultraToolbarsManager1.ToolbarSettings.ForceSerialization = true;
            // 
            // b
            // 
            resources.ApplyResources(this.b, "b");
            this.b.Name = "b";
            this.b.Click += new System.EventHandler(this.b_Click);
            // 
            // l
            // 
            resources.ApplyResources(this.l, "l");
            this.l.Name = "l";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.b);
            this.panel1.Controls.Add(this.l);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // AxisLabelLayoutBehaviorCollectionEditorForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.Name = "AxisLabelLayoutBehaviorCollectionEditorForm";
            this.Controls.SetChildIndex(this.downButton, 0);
            this.Controls.SetChildIndex(this.upButton, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.okButton, 0);
            this.Controls.SetChildIndex(this.removeButton, 0);
            this.Controls.SetChildIndex(this.addButton, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.listBox, 0);
            this.Controls.SetChildIndex(this.propertyGrid, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

        /// <summary>
        /// Clears both the collection and the list's items, then adds each default behavior to both
        /// in the same order, so list position i matches collection position i.
        /// </summary>
        private void b_Click(object sender, System.EventArgs e)
        {
            this.Collection.Clear();
            this.listBox.L.Items.Clear();
            AxisLabelLayoutBehaviorCollection behaviors = AxisLabelLayoutBehaviorCollection.GetDefaultCollection();
            // Inside this loop b is the behavior being copied, not the button field of the same
            // name.
            foreach(Infragistics.UltraChart.Resources.Appearance.AxisLabelLayoutBehavior b in behaviors)
            {
                this.Collection.Add(b);
                this.listBox.L.Items.Add(b);
            }
            // Selecting the first entry shows it in the property grid right after the reset.
            this.listBox.SelectedIndex = 0;
        }
        #region Overrides
        /// <summary>
        /// Order must match ItemTypes: the font scaling name pairs with
        /// FontScalingAxisLabelLayoutBehavior and the clip text name with
        /// ClipTextAxisLabelLayoutBehavior.
        /// </summary>
        protected override string[] TypeNames
		{
			get
			{
				return new string[] { 
                                        SR.GetString("SR_Behavior_FontScaling"), 
                                        SR.GetString("SR_Behavior_WrapText"),
                                        SR.GetString("SR_Behavior_Stagger"),
                                        SR.GetString("SR_Behavior_Rotate"),
                                        SR.GetString("SR_Behavior_ClipText") };
			}
		}

		protected override System.Type[] ItemTypes
		{
			get
			{
				// Each type is created for the name at the same position in TypeNames.
				return new Type[] { typeof(FontScalingAxisLabelLayoutBehavior), 
                                      typeof( WrapTextAxisLabelLayoutBehavior),
                                      typeof( StaggerAxisLabelLayoutBehavior), 
                                      typeof( RotateAxisLabelLayoutBehavior), 
                                      typeof( ClipTextAxisLabelLayoutBehavior) } ; 
			}
		}

		#endregion
	}
}
