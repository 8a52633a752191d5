/*
 * A user control that edits the font of a gauge element's label with a font-name list, a size
 * spinner, a unit combo and four style toggle buttons. Assigning Element copies the label's
 * current font into these editors through UpdateFontEditors. A change in any editor, or a click on
 * a style button, runs fontEfitors_ValueChanged, which builds a new Font from all the editors,
 * assigns it to the label and redraws the gauge. The SuspentUpdates flag is raised while the
 * control fills its own editors, so those changes are not written back as edits.
 */
namespace Infragistics.UltraGauge.Design
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;    

	/// <summary>
	/// Control for editing the font of a gauge label or annotation.
	/// </summary>
	[ToolboxItem(false)]
	public class FontEditor : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The element whose font is edited: either a LabelAppearance, or a GaugeAnnotation whose
		/// Label property is read by reflection; for any other object the handlers leave both
		/// editors and element untouched.
		/// </summary>
		private	object _element;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor fontUnit;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor fontSize;
		/// <summary>
		/// While true, both change handlers return at once; it is raised only while the control
		/// writes its own editors.
		/// </summary>
		private bool _suspendUpdates;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
		private Infragistics.Win.UltraWinEditors.UltraFontNameEditor fontNameList;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FontEditor_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FontEditor_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FontEditor_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FontEditor_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;

		private bool SuspentUpdates
		{
			get { return this._suspendUpdates; }
			set	{ this._suspendUpdates = value;	}
		}	
	
		internal object Element
		{
			get { return this._element; }
			set		
			{ 
				// The field is stored before the refresh because UpdateFontEditors reads the
				// element back through this property.
				this._element = value;
				UpdateFontEditors();
			}
		}	

		/// <summary>
		/// Default constructor.
		/// </summary>
		public FontEditor()
		{
			// Required for GUI support
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		// ********************************************************************************
		#region Event Handlers
		// ********************************************************************************
		private void FontEditor_Load(object sender, System.EventArgs e)
		{
			// Filling the combo raises ValueChanged, so updates are suspended to keep that from
			// being treated as a user edit.
			this.SuspentUpdates = true;
			Infragistics.UltraGauge.Resources.Editor.Utils.FillComboFromEnum(fontUnit, GraphicsUnit.Point);
			// The item at index 1 of the filled list is dropped, so it cannot be chosen as a unit.
			this.fontUnit.Items.RemoveAt(1);
			this.SuspentUpdates = false;
		}

		private void fontEfitors_ValueChanged(object sender, System.EventArgs e)
		{
			if (this.SuspentUpdates)
			{
				return;
			}
			Infragistics.UltraGauge.Resources.LabelAppearance label = this.Element as Infragistics.UltraGauge.Resources.LabelAppearance;
			if (label == null)
			{
				Infragistics.UltraGauge.Resources.GaugeAnnotation annotation = this.Element as Infragistics.UltraGauge.Resources.GaugeAnnotation;
				if (annotation != null)
				{
					label = (Infragistics.UltraGauge.Resources.LabelAppearance)annotation.GetType().GetProperty("Label").GetValue(this.Element, null);
				}
			}

			if (label != null)
			{
				// The style flags are combined by OR, so Bold and Underline both checked gives
				// Bold | Underline.
				FontStyle fontStyle = FontStyle.Regular;
				if (((Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ultraToolbarsManager1.Tools["fontBold"]).Checked)
				{
					fontStyle |= FontStyle.Bold;
				}
				if (((Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ultraToolbarsManager1.Tools["fontItalic"]).Checked)
				{
					fontStyle |= FontStyle.Italic;
				}

				if (((Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ultraToolbarsManager1.Tools["fontStrikeout"]).Checked)
				{
					fontStyle |= FontStyle.Strikeout;
				}

				if (((Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ultraToolbarsManager1.Tools["fontUnderline"]).Checked)
				{
					fontStyle |= FontStyle.Underline;
				}
				// The unit is parsed back from the combo text by enum name, matching how
				// UpdateFontEditors writes it with ToString.
				GraphicsUnit fontUnit = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), this.fontUnit.Text);
				try
				{
					label.Font = new Font(this.fontNameList.Text, (float)Convert.ToDouble(this.fontSize.Value), fontStyle, fontUnit);
				}
				catch (ArgumentException)
				{
					// Font construction throws ArgumentException on invalid input such as a size
					// of zero; the editors are then reset from the label's unchanged font, which
					// discards the edit.
					UpdateFontEditors();
				}
			}

			// The gauge is redrawn even when no label was resolved.
			FactoryClass.Gauge.Invalidate();
		}
		#endregion	//Event Handlers
		// ********************************************************************************

		private void UpdateFontEditors()
		{
			// Each assignment below raises ValueChanged; without suspension the first one would
			// rebuild the label's font from a mix of new and stale editor values.
			this.SuspentUpdates = true;
			Infragistics.UltraGauge.Resources.LabelAppearance label = this.Element as Infragistics.UltraGauge.Resources.LabelAppearance;
			if (label == null)
			{
				Infragistics.UltraGauge.Resources.GaugeAnnotation annotation = this.Element as Infragistics.UltraGauge.Resources.GaugeAnnotation;
				if (annotation != null)
				{
					label = (Infragistics.UltraGauge.Resources.LabelAppearance)annotation.GetType().GetProperty("Label").GetValue(this.Element, null);
				}
			}

			if (label != null)
			{
				this.fontNameList.Text = label.Font.FontFamily.Name;
				this.fontSize.Value = label.Font.Size;
				this.fontUnit.Text = label.Font.Unit.ToString();
				((Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ultraToolbarsManager1.Tools["fontBold"]).Checked = label.Font.Bold;
				((Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ultraToolbarsManager1.Tools["fontItalic"]).Checked = label.Font.Italic;
				((Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ultraToolbarsManager1.Tools["fontStrikeout"]).Checked = label.Font.Strikeout;
				((Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ultraToolbarsManager1.Tools["fontUnderline"]).Checked = label.Font.Underline;
			}
			this.SuspentUpdates = false;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Infragistics.UltraGauge.Design.FontEditor));
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this._FontEditor_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._FontEditor_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FontEditor_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FontEditor_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.fontNameList = new Infragistics.Win.UltraWinEditors.UltraFontNameEditor();
            this.fontSize = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.fontUnit = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontNameList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontUnit)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.SolidColor;
            this.ultraGroupBox1.Controls.Add(this.fontNameList);
            this.ultraGroupBox1.Controls.Add(this.fontUnit);
            this.ultraGroupBox1.Controls.Add(this.fontSize);
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            // 
            // _FontEditor_Toolbars_Dock_Area_Left
            // 
            this._FontEditor_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FontEditor_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.Transparent;
            this._FontEditor_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._FontEditor_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FontEditor_Toolbars_Dock_Area_Left, "_FontEditor_Toolbars_Dock_Area_Left");
            this._FontEditor_Toolbars_Dock_Area_Left.Name = "_FontEditor_Toolbars_Dock_Area_Left";
            this._FontEditor_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            this._FontEditor_Toolbars_Dock_Area_Left.UseAppStyling = false;
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.ImageSizeSmall = new System.Drawing.Size(18, 18);
            this.ultraToolbarsManager1.LockToolbars = true;
            this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("buttonToolbar");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("fontBold", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("fontItalic", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("fontStrikeout", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("fontUnderline", "");
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool1,
            stateButtonTool2,
            stateButtonTool3,
            stateButtonTool4});
            resources.ApplyResources(ultraToolbar1, "ultraToolbar1");
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.ultraToolbarsManager1.ToolbarSettings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.None;
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("fontBold", "");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            appearance1.Image = global::Infragistics.UltraGauge.Design.Strings.bold_true;
            stateButtonTool5.SharedProps.AppearancesSmall.Appearance = appearance1;
            resources.ApplyResources(stateButtonTool5.SharedProps, "stateButtonTool5.SharedProps");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("fontItalic", "");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            appearance2.Image = global::Infragistics.UltraGauge.Design.Strings.Italic_true;
            stateButtonTool6.SharedProps.AppearancesSmall.Appearance = appearance2;
            resources.ApplyResources(stateButtonTool6.SharedProps, "stateButtonTool6.SharedProps");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("fontStrikeout", "");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            appearance3.Image = global::Infragistics.UltraGauge.Design.Strings.Strike_true;
            stateButtonTool7.SharedProps.AppearancesSmall.Appearance = appearance3;
            resources.ApplyResources(stateButtonTool7.SharedProps, "stateButtonTool7.SharedProps");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("fontUnderline", "");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            appearance4.Image = global::Infragistics.UltraGauge.Design.Strings.Underline_true;
            stateButtonTool8.SharedProps.AppearancesSmall.Appearance = appearance4;
            resources.ApplyResources(stateButtonTool8.SharedProps, "stateButtonTool8.SharedProps");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Font");
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
            resources.ApplyResources(comboBoxTool1.SharedProps, "comboBoxTool1.SharedProps");
            comboBoxTool1.ValueList = valueList1;
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool2 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Units");
            Infragistics.Win.ValueList valueList2 = new Infragistics.Win.ValueList(0);
            resources.ApplyResources(comboBoxTool2.SharedProps, "comboBoxTool2.SharedProps");
            comboBoxTool2.ValueList = valueList2;
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool5,
            stateButtonTool6,
            stateButtonTool7,
            stateButtonTool8,
            comboBoxTool1,
            comboBoxTool2});
            this.ultraToolbarsManager1.UseAppStyling = false;
            this.ultraToolbarsManager1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // _FontEditor_Toolbars_Dock_Area_Right
            // 
            this._FontEditor_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FontEditor_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.Transparent;
            this._FontEditor_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._FontEditor_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FontEditor_Toolbars_Dock_Area_Right, "_FontEditor_Toolbars_Dock_Area_Right");
            this._FontEditor_Toolbars_Dock_Area_Right.Name = "_FontEditor_Toolbars_Dock_Area_Right";
            this._FontEditor_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            this._FontEditor_Toolbars_Dock_Area_Right.UseAppStyling = false;
            // 
            // _FontEditor_Toolbars_Dock_Area_Top
            // 
            this._FontEditor_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FontEditor_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.Transparent;
            this._FontEditor_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._FontEditor_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FontEditor_Toolbars_Dock_Area_Top, "_FontEditor_Toolbars_Dock_Area_Top");
            this._FontEditor_Toolbars_Dock_Area_Top.Name = "_FontEditor_Toolbars_Dock_Area_Top";
            this._FontEditor_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            this._FontEditor_Toolbars_Dock_Area_Top.UseAppStyling = false;
            // 
            // _FontEditor_Toolbars_Dock_Area_Bottom
            // 
            this._FontEditor_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FontEditor_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.Transparent;
            this._FontEditor_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._FontEditor_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FontEditor_Toolbars_Dock_Area_Bottom, "_FontEditor_Toolbars_Dock_Area_Bottom");
            this._FontEditor_Toolbars_Dock_Area_Bottom.Name = "_FontEditor_Toolbars_Dock_Area_Bottom";
            this._FontEditor_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            this._FontEditor_Toolbars_Dock_Area_Bottom.UseAppStyling = false;
            // 
            // fontNameList
            // 
            this.fontNameList.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.fontNameList.LimitToList = true;
            resources.ApplyResources(this.fontNameList, "fontNameList");
            this.fontNameList.Name = "fontNameList";
            this.fontNameList.Nullable = false;
            this.fontNameList.SyncWithCurrencyManager = false;
            this.fontNameList.ValueChanged += new System.EventHandler(this.fontEfitors_ValueChanged);
            // 
            // fontSize
            // 
            resources.ApplyResources(this.fontSize, "fontSize");
            this.fontSize.MaskInput = "nn";
            this.fontSize.Name = "fontSize";
            this.fontSize.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.fontSize.PromptChar = ' ';
            this.fontSize.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.fontSize.ValueChanged += new System.EventHandler(this.fontEfitors_ValueChanged);
            // 
            // fontUnit
            // 
            this.fontUnit.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.fontUnit.LimitToList = true;
            resources.ApplyResources(this.fontUnit, "fontUnit");
            this.fontUnit.Name = "fontUnit";
            this.fontUnit.Nullable = false;
            this.fontUnit.SyncWithCurrencyManager = false;
            this.fontUnit.ValueChanged += new System.EventHandler(this.fontEfitors_ValueChanged);
            // 
            // FontEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this._FontEditor_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._FontEditor_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._FontEditor_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._FontEditor_Toolbars_Dock_Area_Bottom);
            this.Name = "FontEditor";
            this.Load += new System.EventHandler(this.FontEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontNameList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontUnit)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion	// Component Designer generated code

		private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			if (this.SuspentUpdates)
			{
				return;
			}
			// Only the four style buttons lead to a font rebuild; the Font and Units tools
			// registered on the toolbar manager are ignored here.
			switch (e.Tool.Key)
			{
				case "fontBold":
				case "fontItalic":
				case "fontStrikeout":
				case "fontUnderline":
					this.fontEfitors_ValueChanged(sender, new EventArgs());
					break;
			}
		}
	}
}
