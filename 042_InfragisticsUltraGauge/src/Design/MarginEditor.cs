/*
 * Edits a Gauge's margin at design time with four numeric scroll editors and a measure drop-down.
 * Setting Element copies the gauge's margin into the editors while updates are suspended. After
 * that, any editor change rebuilds a Margin from all four values and the selected measure, writes
 * it to the gauge and invalidates FactoryClass.Gauge. An Element that is not a Gauge is ignored by
 * every method.
 */
using Infragistics.UltraGauge.Resources;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.UltraGauge.Design
{

	[ToolboxItem(false)]
	internal class MarginEditor : UserControl
	{
		private IContainer components;
		private ComboScroll rightEditor;
		private ComboScroll leftEditor;
		private ComboScroll bottomEditor;
		private ComboScroll topEditor;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor measureEditor;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private object _Element;
		/// <summary>
		/// True while UpdateEditors fills the controls, so the ValueChanged events those
		/// assignments raise do not write a half-loaded margin (new top, old left) back to the
		/// gauge.
		/// </summary>
		private bool _SuspendUpdates;

		public MarginEditor()
		{
			InitializeComponent();

			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		}

		#region public
		internal object Element
		{
			get
			{
				return this._Element;
			}

			set
			{
				this._Element = value;
				// The editors are refreshed at once, so a new Element shows its own margin
				// immediately.
				this.UpdateEditors();
			}
		}
		#endregion
		#region private
		private bool SuspendUpdates
		{
			get
			{
				return this._SuspendUpdates;
			}
			set
			{
				this._SuspendUpdates = value;
			}
		}

		#region UpdateEditors
		private void UpdateEditors()
		{
			Gauge gauge = this.Element as Gauge;
			if (gauge != null)
			{
				this.SuspendUpdates = true;

				// The int cast drops any fractional part of the margin.
				this.topEditor.Value = (int)gauge.Margin.Top;
				this.leftEditor.Value = (int)gauge.Margin.Left;
				this.bottomEditor.Value = (int)gauge.Margin.Bottom;
				this.rightEditor.Value = (int)gauge.Margin.Right;

				// SelectedIndex is the Measure value, so the drop-down items (pixels, then
				// percent) must stay in the same order as the Measure values.
				this.measureEditor.SelectedIndex = (int)gauge.Margin.Measure;

				this.SuspendUpdates = false;
			}
		}
		#endregion
		#region UpdateElementMargin
		private void UpdateElementMargin()
		{
			Gauge gauge = this.Element as Gauge;
			if (gauge != null)
			{
				double top = (double)this.topEditor.Value;
				double left = (double)this.leftEditor.Value;
				double bottom = (double)this.bottomEditor.Value;
				double right = (double)this.rightEditor.Value;

				gauge.Margin = new Margin(left, top, right, bottom);
				// Measure is set after the assignment because the new Margin object replaces the
				// old one and its measure.
				gauge.Margin.Measure = (Measure)this.measureEditor.SelectedIndex;
				// Redraws the gauge held by FactoryClass so the new margin shows.
				FactoryClass.Gauge.Invalidate();
			}
		}
		#endregion

		#region editors_ValueChanged
		private void editors_ValueChanged(object sender, EventArgs e)
		{
			if (!this.SuspendUpdates)
				this.UpdateElementMargin();
		}
		#endregion

		#region Set
		/// <summary>
		/// Writes the gauge only; it neither refreshes the editors nor invalidates, so the editors
		/// show old values until Element is set again.
		/// </summary>
		public void Set(Margin margin, Measure measure)
		{
			Gauge gauge = this.Element as Gauge;
			if (gauge != null)
			{
				gauge.Margin = margin;
				gauge.Margin.Measure = measure;
			}
		}
		#endregion

		#region MarginEditor_Load

		private void MarginEditor_Load(object sender, EventArgs e)
		{
			this.ultraLabel3.Text = SR.GetString("SR_PropertyTab_Left");
			this.ultraLabel2.Text = SR.GetString("SR_PropertyTab_Top");
			this.ultraLabel5.Text = SR.GetString("SR_PropertyTab_Right");
			this.ultraLabel4.Text = SR.GetString("SR_PropertyTab_Bottom");
			this.ultraLabel1.Text = SR.GetString("SR_PropertyTab_Units");
		}

		#endregion // MarginEditor_Load

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
				this.components.Dispose();
			base.Dispose(disposing);
		}
		#endregion // Dispose

		#region Component Designer generated code
		/// <summary>
		/// The numeric editors accept 0 to 999 while the scroll bars span 0 to 100 in steps of 1.
		/// All five editors send ValueChanged to editors_ValueChanged.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarginEditor));
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			this.rightEditor = new Infragistics.UltraGauge.Design.ComboScroll();
			this.leftEditor = new Infragistics.UltraGauge.Design.ComboScroll();
			this.bottomEditor = new Infragistics.UltraGauge.Design.ComboScroll();
			this.topEditor = new Infragistics.UltraGauge.Design.ComboScroll();
			this.measureEditor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.rightEditor.NumericEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.leftEditor.NumericEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bottomEditor.NumericEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.topEditor.NumericEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.measureEditor)).BeginInit();
			this.SuspendLayout();
			// 
			// rightEditor
			// 
			this.rightEditor.ButtonScrollBarStyleSetName = "btnComboScroll";
			this.rightEditor.ButtonScrollBarVisible = true;
			resources.ApplyResources(this.rightEditor, "rightEditor");
			this.rightEditor.Name = "rightEditor";
			// 
			// rightEditor.NumericEditor
			// 
			this.rightEditor.NumericEditor.AlwaysInEditMode = true;
			this.rightEditor.NumericEditor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock")));
			this.rightEditor.NumericEditor.FormatString = "###";
			this.rightEditor.NumericEditor.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location")));
			this.rightEditor.NumericEditor.MaskInput = "nnn";
			this.rightEditor.NumericEditor.MaxValue = 999;
			this.rightEditor.NumericEditor.MinValue = 0;
			this.rightEditor.NumericEditor.Name = "ultraNumericEditor1";
			this.rightEditor.NumericEditor.PromptChar = ' ';
			this.rightEditor.NumericEditor.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size")));
			this.rightEditor.NumericEditor.TabIndex = ((int)(resources.GetObject("resource.TabIndex")));
			this.rightEditor.NumericEditor.Value = 100;
			this.rightEditor.NumericEditorScrollBarStyleSetName = "";
			this.rightEditor.ScrollBarIncrement = 1;
			this.rightEditor.ScrollBarMax = 100;
			this.rightEditor.ScrollBarMin = 0;
			this.rightEditor.ScrollBarStyleSetName = "";
			this.rightEditor.Value = 100;
			this.rightEditor.ValueChanged += new System.EventHandler(this.editors_ValueChanged);
			// 
			// leftEditor
			// 
			this.leftEditor.ButtonScrollBarStyleSetName = "btnComboScroll";
			this.leftEditor.ButtonScrollBarVisible = true;
			resources.ApplyResources(this.leftEditor, "leftEditor");
			this.leftEditor.Name = "leftEditor";
			// 
			// leftEditor.NumericEditor
			// 
			this.leftEditor.NumericEditor.AlwaysInEditMode = true;
			this.leftEditor.NumericEditor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock1")));
			this.leftEditor.NumericEditor.FormatString = "###";
			this.leftEditor.NumericEditor.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location1")));
			this.leftEditor.NumericEditor.MaskInput = "nnn";
			this.leftEditor.NumericEditor.MaxValue = 999;
			this.leftEditor.NumericEditor.MinValue = 0;
			this.leftEditor.NumericEditor.Name = "ultraNumericEditor1";
			this.leftEditor.NumericEditor.PromptChar = ' ';
			this.leftEditor.NumericEditor.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size1")));
			this.leftEditor.NumericEditor.TabIndex = ((int)(resources.GetObject("resource.TabIndex1")));
			this.leftEditor.NumericEditor.Value = 100;
			this.leftEditor.NumericEditorScrollBarStyleSetName = "";
			this.leftEditor.ScrollBarIncrement = 1;
			this.leftEditor.ScrollBarMax = 100;
			this.leftEditor.ScrollBarMin = 0;
			this.leftEditor.ScrollBarStyleSetName = "";
			this.leftEditor.Value = 100;
			this.leftEditor.ValueChanged += new System.EventHandler(this.editors_ValueChanged);
			// 
			// bottomEditor
			// 
			this.bottomEditor.ButtonScrollBarStyleSetName = "btnComboScroll";
			this.bottomEditor.ButtonScrollBarVisible = true;
			resources.ApplyResources(this.bottomEditor, "bottomEditor");
			this.bottomEditor.Name = "bottomEditor";
			// 
			// bottomEditor.NumericEditor
			// 
			this.bottomEditor.NumericEditor.AlwaysInEditMode = true;
			this.bottomEditor.NumericEditor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock2")));
			this.bottomEditor.NumericEditor.FormatString = "###";
			this.bottomEditor.NumericEditor.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location2")));
			this.bottomEditor.NumericEditor.MaskInput = "nnn";
			this.bottomEditor.NumericEditor.MaxValue = 999;
			this.bottomEditor.NumericEditor.MinValue = 0;
			this.bottomEditor.NumericEditor.Name = "ultraNumericEditor1";
			this.bottomEditor.NumericEditor.PromptChar = ' ';
			this.bottomEditor.NumericEditor.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size2")));
			this.bottomEditor.NumericEditor.TabIndex = ((int)(resources.GetObject("resource.TabIndex2")));
			this.bottomEditor.NumericEditor.Value = 100;
			this.bottomEditor.NumericEditorScrollBarStyleSetName = "";
			this.bottomEditor.ScrollBarIncrement = 1;
			this.bottomEditor.ScrollBarMax = 100;
			this.bottomEditor.ScrollBarMin = 0;
			this.bottomEditor.ScrollBarStyleSetName = "";
			this.bottomEditor.Value = 100;
			this.bottomEditor.ValueChanged += new System.EventHandler(this.editors_ValueChanged);
			// 
			// topEditor
			// 
			this.topEditor.ButtonScrollBarStyleSetName = "btnComboScroll";
			this.topEditor.ButtonScrollBarVisible = true;
			resources.ApplyResources(this.topEditor, "topEditor");
			this.topEditor.Name = "topEditor";
			// 
			// topEditor.NumericEditor
			// 
			this.topEditor.NumericEditor.AlwaysInEditMode = true;
			this.topEditor.NumericEditor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock3")));
			this.topEditor.NumericEditor.FormatString = "###";
			this.topEditor.NumericEditor.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location3")));
			this.topEditor.NumericEditor.MaskInput = "nnn";
			this.topEditor.NumericEditor.MaxValue = 999;
			this.topEditor.NumericEditor.MinValue = 0;
			this.topEditor.NumericEditor.Name = "ultraNumericEditor1";
			this.topEditor.NumericEditor.PromptChar = ' ';
			this.topEditor.NumericEditor.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size3")));
			this.topEditor.NumericEditor.TabIndex = ((int)(resources.GetObject("resource.TabIndex3")));
			this.topEditor.NumericEditor.Value = 100;
			this.topEditor.NumericEditorScrollBarStyleSetName = "";
			this.topEditor.ScrollBarIncrement = 1;
			this.topEditor.ScrollBarMax = 100;
			this.topEditor.ScrollBarMin = 0;
			this.topEditor.ScrollBarStyleSetName = "";
			this.topEditor.Value = 100;
			this.topEditor.ValueChanged += new System.EventHandler(this.editors_ValueChanged);
			// 
			// measureEditor
			// 
			this.measureEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			valueListItem1.DataValue = "pixels";
			resources.ApplyResources(valueListItem1, "valueListItem1");
			valueListItem1.ForceApplyResources = "";
			valueListItem2.DataValue = "percent";
			resources.ApplyResources(valueListItem2, "valueListItem2");
			valueListItem2.ForceApplyResources = "";
			this.measureEditor.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
			resources.ApplyResources(this.measureEditor, "measureEditor");
			this.measureEditor.Name = "measureEditor";
			this.measureEditor.ValueChanged += new System.EventHandler(this.editors_ValueChanged);
			// 
			// ultraLabel3
			// 
			resources.ApplyResources(appearance1, "appearance1");
			appearance1.ForceApplyResources = "";
			this.ultraLabel3.Appearance = appearance1;
			resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.StyleSetName = "lblEditor";
			// 
			// ultraLabel2
			// 
			resources.ApplyResources(appearance2, "appearance2");
			appearance2.ForceApplyResources = "";
			this.ultraLabel2.Appearance = appearance2;
			resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.StyleSetName = "lblEditor";
			// 
			// ultraLabel5
			// 
			resources.ApplyResources(appearance3, "appearance3");
			appearance3.ForceApplyResources = "";
			this.ultraLabel5.Appearance = appearance3;
			resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
			this.ultraLabel5.Name = "ultraLabel5";
			this.ultraLabel5.StyleSetName = "lblEditor";
			// 
			// ultraLabel4
			// 
			resources.ApplyResources(appearance4, "appearance4");
			appearance4.ForceApplyResources = "";
			this.ultraLabel4.Appearance = appearance4;
			resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.StyleSetName = "lblEditor";
			// 
			// ultraLabel1
			// 
			resources.ApplyResources(appearance5, "appearance5");
			appearance5.ForceApplyResources = "";
			this.ultraLabel1.Appearance = appearance5;
			resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.StyleSetName = "lblEditor";
			// 
			// MarginEditor
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.ultraLabel1);
			this.Controls.Add(this.ultraLabel3);
			this.Controls.Add(this.ultraLabel2);
			this.Controls.Add(this.ultraLabel5);
			this.Controls.Add(this.ultraLabel4);
			this.Controls.Add(this.rightEditor);
			this.Controls.Add(this.leftEditor);
			this.Controls.Add(this.bottomEditor);
			this.Controls.Add(this.topEditor);
			this.Controls.Add(this.measureEditor);
			this.Name = "MarginEditor";
			this.Load += new System.EventHandler(this.MarginEditor_Load);
			((System.ComponentModel.ISupportInitialize)(this.rightEditor.NumericEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.leftEditor.NumericEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bottomEditor.NumericEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.topEditor.NumericEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.measureEditor)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
