/*
 * Collection editor dialog for chart text items. It reuses the base form's list box and property
 * grid. Layout and captions come from the form's resource file. An extra button creates a
 * ChartTextAppearance, adds it to the edited collection and the list, selects it, and redraws the
 * chart.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;


namespace Infragistics.UltraChart.Resources.Editor 
{
	/// <summary>
	/// Editor form for the <see cref="ChartTextAppearance"/>
	/// </summary>
	/// <buildTag>ULTRA_NETSRC</buildTag>
	/// <remarks>
	/// <p class="body">
	/// The form consists of the following custom collection editing button: 'add ChartText'. <br/>
	/// <u>'add ChartText' button</u> <br/>
	/// The button creates a new instance of <see cref="ChartTextAppearance"/> and adds it to collection. <br/>
	/// Then you can configure the new <see cref="ChartTextAppearance"/> instance using the property grid. <br/>
	/// </p>	
	/// </remarks>
	internal sealed class ChartTextCollectionEditorForm : ChartCollectionEditorBaseForm
	{
		// Custom buttons.
		private System.Windows.Forms.Button addPaintElementButton;
		/// <summary>
		/// Caption label whose text and placement come from resources.
		/// </summary>
		private System.Windows.Forms.Label paintElementsListLabel;
		private System.ComponentModel.Container components;

		/// <summary>
		/// The base constructor runs first with the collection and property, and provides the
		/// listBox and propertyGrid that InitializeComponent configures.
		/// </summary>
		public ChartTextCollectionEditorForm(IChartCollection collection, PropertyDescriptor property):base(collection, property)
		{
			InitializeComponent ();			
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on explicit disposal; the base always releases
			// its own.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Infragistics.UltraChart.Resources.Editor.ChartTextCollectionEditorForm));
			this.addPaintElementButton = new System.Windows.Forms.Button();
			this.paintElementsListLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// listBox
			// 
			this.listBox.Visible = ((bool)(resources.GetObject("listBox.Visible")));
			// 
			// propertyGrid
			// 
			this.propertyGrid.HelpVisible = ((bool)(resources.GetObject("propertyGrid.HelpVisible")));
			this.propertyGrid.ToolbarVisible = true;
			this.propertyGrid.Visible = ((bool)(resources.GetObject("propertyGrid.Visible")));
			// 
			// addPaintElementButton
			// 
			this.addPaintElementButton.AccessibleDescription = ((string)(resources.GetObject("addPaintElementButton.AccessibleDescription")));
			this.addPaintElementButton.AccessibleName = ((string)(resources.GetObject("addPaintElementButton.AccessibleName")));
			this.addPaintElementButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("addPaintElementButton.Anchor")));
			this.addPaintElementButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("addPaintElementButton.BackgroundImage")));
			this.addPaintElementButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("addPaintElementButton.Dock")));
			this.addPaintElementButton.Enabled = ((bool)(resources.GetObject("addPaintElementButton.Enabled")));
			this.addPaintElementButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("addPaintElementButton.FlatStyle")));
			this.addPaintElementButton.Font = ((System.Drawing.Font)(resources.GetObject("addPaintElementButton.Font")));
			this.addPaintElementButton.Image = ((System.Drawing.Image)(resources.GetObject("addPaintElementButton.Image")));
			this.addPaintElementButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("addPaintElementButton.ImageAlign")));
			this.addPaintElementButton.ImageIndex = ((int)(resources.GetObject("addPaintElementButton.ImageIndex")));
			this.addPaintElementButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("addPaintElementButton.ImeMode")));
			this.addPaintElementButton.Location = ((System.Drawing.Point)(resources.GetObject("addPaintElementButton.Location")));
			this.addPaintElementButton.Name = "addPaintElementButton";
			this.addPaintElementButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("addPaintElementButton.RightToLeft")));
			this.addPaintElementButton.Size = ((System.Drawing.Size)(resources.GetObject("addPaintElementButton.Size")));
			this.addPaintElementButton.TabIndex = ((int)(resources.GetObject("addPaintElementButton.TabIndex")));
			this.addPaintElementButton.Text = resources.GetString("addPaintElementButton.Text");
			this.addPaintElementButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("addPaintElementButton.TextAlign")));
			this.addPaintElementButton.Visible = ((bool)(resources.GetObject("addPaintElementButton.Visible")));
			this.addPaintElementButton.Click += new System.EventHandler(this.addChartTextButton_Click);
			// 
			// paintElementsListLabel
			// 
			this.paintElementsListLabel.AccessibleDescription = ((string)(resources.GetObject("paintElementsListLabel.AccessibleDescription")));
			this.paintElementsListLabel.AccessibleName = ((string)(resources.GetObject("paintElementsListLabel.AccessibleName")));
			this.paintElementsListLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("paintElementsListLabel.Anchor")));
			this.paintElementsListLabel.AutoSize = ((bool)(resources.GetObject("paintElementsListLabel.AutoSize")));
			this.paintElementsListLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("paintElementsListLabel.Dock")));
			this.paintElementsListLabel.Enabled = ((bool)(resources.GetObject("paintElementsListLabel.Enabled")));
			this.paintElementsListLabel.Font = ((System.Drawing.Font)(resources.GetObject("paintElementsListLabel.Font")));
			this.paintElementsListLabel.Image = ((System.Drawing.Image)(resources.GetObject("paintElementsListLabel.Image")));
			this.paintElementsListLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("paintElementsListLabel.ImageAlign")));
			this.paintElementsListLabel.ImageIndex = ((int)(resources.GetObject("paintElementsListLabel.ImageIndex")));
			this.paintElementsListLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("paintElementsListLabel.ImeMode")));
			this.paintElementsListLabel.Location = ((System.Drawing.Point)(resources.GetObject("paintElementsListLabel.Location")));
			this.paintElementsListLabel.Name = "paintElementsListLabel";
			this.paintElementsListLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("paintElementsListLabel.RightToLeft")));
			this.paintElementsListLabel.Size = ((System.Drawing.Size)(resources.GetObject("paintElementsListLabel.Size")));
			this.paintElementsListLabel.TabIndex = ((int)(resources.GetObject("paintElementsListLabel.TabIndex")));
			this.paintElementsListLabel.Text = resources.GetString("paintElementsListLabel.Text");
			this.paintElementsListLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("paintElementsListLabel.TextAlign")));
			this.paintElementsListLabel.Visible = ((bool)(resources.GetObject("paintElementsListLabel.Visible")));
			// 
			// ChartTextCollectionEditorForm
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
            this.paintElementsListLabel,
            this.addPaintElementButton});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "ChartTextCollectionEditorForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.ResumeLayout(false);

		}
		#endregion
	
		/// <summary>
		/// Wired to the add button in InitializeComponent.
		/// </summary>
		private void addChartTextButton_Click(object sender, System.EventArgs e)
		{
			ChartTextAppearance tmp = new ChartTextAppearance();
			// The item goes into the edited collection first and only then into the list, so the
			// list mirrors the collection.
			Collection.Add(tmp);
			// Items.Add returns the new index, and assigning it selects the new entry at once.
			this.listBox.SelectedIndex = this.listBox.Items.Add(tmp);
			// Redraws the chart so the new text shows without further edits.
			RefreshChart();
		}

		/// <summary>
		/// Gets types, which are stored in the collection.           
		/// </summary>
		/// <value>The item types.</value>               
		/// <remarks>
		/// Order of the types in the array must be the same as in the array of type names.		
		/// </remarks>
		protected override Type[] ItemTypes
		{
			get
			{
				// Only one item type; its position must match the type names array the base pairs
				// it with.
				return new Type[] { 
					typeof(ChartTextAppearance)
				};
			}
		}
	}
}
