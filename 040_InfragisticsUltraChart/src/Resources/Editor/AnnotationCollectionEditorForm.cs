/*
 * Modal editor for a chart's annotation collection. The base form supplies the list, the property
 * grid and item handling, and this form names the five annotation kinds it can create.
 * InitializeComponent reads almost every layout value for the form and its extra label from the
 * form's resource file. TypeNames and ItemTypes are parallel arrays, so the localized name at a
 * position labels the annotation type at that same position.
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
	/// Summary description for AnnotationCollectionEditorForm.
	/// </summary>
	internal sealed class AnnotationCollectionEditorForm : ChartCollectionEditorBaseForm
	{
		/// <summary>
		/// Label added beside the list and property grid; all of its settings, including text and
		/// position, come from the resource file.
		/// </summary>
		System.Windows.Forms.Label annotationsListLabel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// C# runs the base constructor before this body, so InitializeComponent can then adjust
		/// the propertyGrid and listBox that the base form holds.
		/// </summary>
		public AnnotationCollectionEditorForm(IChartCollection collection, PropertyDescriptor property) : base(collection, property)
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
			// Owned components are released only on explicit disposal, while the base form is
			// disposed in both cases.
			if( disposing )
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AnnotationCollectionEditorForm));
            this.annotationsListLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // propertyGrid
            // 
            this.propertyGrid.HelpVisible = ((bool)(resources.GetObject("propertyGrid.HelpVisible")));
            this.propertyGrid.ToolbarVisible = true;
            this.propertyGrid.Visible = ((bool)(resources.GetObject("propertyGrid.Visible")));
            // 
            // listBox
            // 
            this.listBox.Visible = ((bool)(resources.GetObject("listBox.Visible")));
            // 
            // annotationsListLabel
            // 
            this.annotationsListLabel.AccessibleDescription = ((string)(resources.GetObject("annotationsListLabel.AccessibleDescription")));
            this.annotationsListLabel.AccessibleName = ((string)(resources.GetObject("annotationsListLabel.AccessibleName")));
            this.annotationsListLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("annotationsListLabel.Anchor")));
            this.annotationsListLabel.AutoSize = ((bool)(resources.GetObject("annotationsListLabel.AutoSize")));
            this.annotationsListLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("annotationsListLabel.Dock")));
            this.annotationsListLabel.Enabled = ((bool)(resources.GetObject("annotationsListLabel.Enabled")));
            this.annotationsListLabel.Font = ((System.Drawing.Font)(resources.GetObject("annotationsListLabel.Font")));
            this.annotationsListLabel.Image = ((System.Drawing.Image)(resources.GetObject("annotationsListLabel.Image")));
            this.annotationsListLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("annotationsListLabel.ImageAlign")));
            this.annotationsListLabel.ImageIndex = ((int)(resources.GetObject("annotationsListLabel.ImageIndex")));
            this.annotationsListLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("annotationsListLabel.ImeMode")));
            this.annotationsListLabel.Location = ((System.Drawing.Point)(resources.GetObject("annotationsListLabel.Location")));
            this.annotationsListLabel.Name = "annotationsListLabel";
            this.annotationsListLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("annotationsListLabel.RightToLeft")));
            this.annotationsListLabel.Size = ((System.Drawing.Size)(resources.GetObject("annotationsListLabel.Size")));
            this.annotationsListLabel.TabIndex = ((int)(resources.GetObject("annotationsListLabel.TabIndex")));
            this.annotationsListLabel.Text = resources.GetString("annotationsListLabel.Text");
            this.annotationsListLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("annotationsListLabel.TextAlign")));
            this.annotationsListLabel.Visible = ((bool)(resources.GetObject("annotationsListLabel.Visible")));
            // 
            // AnnotationCollectionEditorForm
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.propertyGrid,
                                                                          this.listBox,
                                                                          this.annotationsListLabel});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "AnnotationCollectionEditorForm";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.ResumeLayout(false);

		}
		#endregion
		
        /// <summary>
        /// Order must match ItemTypes: entry 0, the line annotation label, pairs with
        /// LineAnnotation, and entry 4 pairs with LineImageAnnotation, so adding a kind means
        /// adding to both arrays at the same index.
        /// </summary>
        protected override string[] TypeNames
        {
            get
            {
                // A new array of freshly looked-up resource strings is built on every read.
                return new string[]
                {
                    SR.GetString("SR_Line_Annotation"), 
                    SR.GetString("SR_Ellipse_Annotation"), 
                    SR.GetString("SR_Callout_Annotation"), 
                    SR.GetString("SR_Box_Annotation"), 
                    SR.GetString("SR_LineImage_Annotation"),
                };
            }
        }

        /// <summary>
        /// Each type here is the annotation class created for the name at the same position in
        /// TypeNames.
        /// </summary>
        protected override Type[] ItemTypes
        {
            get
            {
                return new Type[] 
                { 
                    typeof(LineAnnotation), 
                    typeof(EllipseAnnotation),
                    typeof(CalloutAnnotation), 
                    typeof(BoxAnnotation), 
                    typeof(LineImageAnnotation)
                };
            }
        }
    }
}
