/*
 * Dialog that edits the shared ChartWizard.Settings: whether the wizard launches automatically,
 * whether a default preset is used, and the default preset path. On load it fills the controls
 * from the settings, loading "ChartDesignerSettings" if none are held, and disables the controls
 * if the settings are still missing. The path editor shows a bracketed placeholder instead of an
 * empty path, and the edit-mode handlers swap between the placeholder and an empty string. OK
 * turns the placeholder back into "" and saves; Cancel closes without writing anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Text;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

namespace Infragistics.UltraChart.Design
{
	public class ChartWizardPreferencesForm : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Placeholder text that stands for "no path"; comparisons against it decide whether a real
        /// path was entered.
        /// </summary>
        private string _InfragisticsDefaultString = "[" + SR.GetString("SR_INFRAGISTICS_DEFAULT") + "]";
        private UltraCheckEditor ultraCheckEditor2;
        private UltraTextEditor defaultPresetPathEditor;
        private UltraButton cancelButton;
        private UltraButton okButton;
        private UltraCheckEditor ultraCheckEditor1;

        private void InitializeComponent()
        {
            this.defaultPresetPathEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraCheckEditor1 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.okButton = new Infragistics.Win.Misc.UltraButton();
            this.cancelButton = new Infragistics.Win.Misc.UltraButton();
            this.ultraCheckEditor2 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.defaultPresetPathEditor)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // defaultPresetPathEditor
            // 
            this.defaultPresetPathEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.defaultPresetPathEditor.Location = new System.Drawing.Point(200, 0);
            this.defaultPresetPathEditor.Name = "defaultPresetPathEditor";
            this.defaultPresetPathEditor.Size = new System.Drawing.Size(200, 21);
            this.defaultPresetPathEditor.TabIndex = 0;
            this.defaultPresetPathEditor.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.defaultPresetPathEditor_BeforeEnterEditMode);
            this.defaultPresetPathEditor.AfterExitEditMode += new System.EventHandler(this.defaultPresetPathEditor_AfterExitEditMode);
            this.defaultPresetPathEditor.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.defaultPresetPathEditor_EditorButtonClick);
            // 
            // ultraCheckEditor1
            // 
            this.ultraCheckEditor1.Checked = true;
            this.ultraCheckEditor1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ultraCheckEditor1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraCheckEditor1.Name = "ultraCheckEditor1";
            this.ultraCheckEditor1.Size = new System.Drawing.Size(400, 40);
            this.ultraCheckEditor1.TabIndex = 3;
            // 
            // okButton
            // 
            this.okButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.okButton.Location = new System.Drawing.Point(234, 0);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 24);
            this.okButton.TabIndex = 1;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.cancelButton.Location = new System.Drawing.Point(309, 0);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 24);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // ultraCheckEditor2
            // 
            this.ultraCheckEditor2.Checked = true;
            this.ultraCheckEditor2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ultraCheckEditor2.Dock = System.Windows.Forms.DockStyle.Left;
            this.ultraCheckEditor2.Name = "ultraCheckEditor2";
            this.ultraCheckEditor2.Size = new System.Drawing.Size(200, 24);
            this.ultraCheckEditor2.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.defaultPresetPathEditor,
            this.ultraCheckEditor2});
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(400, 24);
            this.panel1.TabIndex = 5;
            // 
            // panel2
            // 
            this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.okButton,
            this.cancelButton,
            this.panel3});
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 70);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(400, 24);
            this.panel2.TabIndex = 6;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(384, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(16, 24);
            this.panel3.TabIndex = 3;
            // 
            // ChartWizardPreferencesForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(400, 94);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.panel2,
            this.panel1,
            this.ultraCheckEditor1});
            this.Name = "ChartWizardPreferencesForm";
            this.Load += new System.EventHandler(this.ChartWizardPreferencesForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.defaultPresetPathEditor)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        	
		public ChartWizardPreferencesForm()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// With no settings object, OK only closes the dialog.
			if (ChartWizard.Settings != null)
			{
				ChartWizard.Settings.LaunchOnce = ultraCheckEditor1.Checked;
				ChartWizard.Settings.UseDefaultPreset = ultraCheckEditor2.Checked;
				// Empty text or the placeholder is stored as "", so the placeholder never reaches
				// the saved settings.
				if (defaultPresetPathEditor.Text != null &&
					defaultPresetPathEditor.Text.Length > 0 &&
					defaultPresetPathEditor.Text != this._InfragisticsDefaultString)
				{
					ChartWizard.Settings.DefaultPresetPath = defaultPresetPathEditor.Text;
				}
				else
				{
					ChartWizard.Settings.DefaultPresetPath = "";
				}

				// The notice is shown before Save runs.
				new MessageBox().MessageBoxShow(SR.GetString("SR_CHANGESWILLTAKEEFFECT"), "");

				ChartWizard.Settings.Save("ChartDesignerSettings");
			}

			Close();
		}

		private void ChartWizardPreferencesForm_Load(object sender, EventArgs e)
		{
			this.ultraCheckEditor1.Text = SR.GetString("SR_AUTOSHOWCHARTWIZARD");
			this.okButton.Text = SR.GetString("SR_OK");
			this.cancelButton.Text = SR.GetString("SR_Cancel");
			this.ultraCheckEditor2.Text = SR.GetString("SR_USEDEFAULTPRESETFILE");
			this.Text = SR.GetString("SR_Preferences");

			// Add buttons to the text field
			EditorButton button1 = new EditorButton("browse");
			// The Key values must match the strings in the EditorButtonClick switch and the
			// "reset" lookups.
			EditorButton button2 = new EditorButton("reset");
			button1.Key = "browse";
			button2.Key = "reset";
			button1.Text = "...";
			button2.Text = SR.GetString("Button_Reset_Text");
			this.defaultPresetPathEditor.ButtonsRight.Add(button1);
			this.defaultPresetPathEditor.ButtonsRight.Add(button2);

			// Trick to redraw the buttons
			this.Width = this.Width + 1;
			this.defaultPresetPathEditor.Invalidate();

			// Settings are static and shared, so they are loaded only when no earlier code has set
			// them.
			if (ChartWizard.Settings == null)
			{
				ChartWizard.Settings = DesignerSettings.Load("ChartDesignerSettings");
			}

			if (ChartWizard.Settings != null)
			{
				ultraCheckEditor1.Checked = ChartWizard.Settings.LaunchOnce;
				ultraCheckEditor2.Checked = ChartWizard.Settings.UseDefaultPreset;
				if (ChartWizard.Settings.DefaultPresetPath != null &&
					ChartWizard.Settings.DefaultPresetPath.Length > 0)
					defaultPresetPathEditor.Text = ChartWizard.Settings.DefaultPresetPath;
				else
					defaultPresetPathEditor.Text = this._InfragisticsDefaultString;
			}
			else
			{
				// Without settings, every editing control is disabled, and OK will not save.
				defaultPresetPathEditor.Enabled = ultraCheckEditor2.Enabled = ultraCheckEditor1.Enabled = false;
			}

			// The reset button is shown only while the editor holds a real path.
			this.defaultPresetPathEditor.ButtonsRight["reset"].Visible = this.defaultPresetPathEditor.Text != this._InfragisticsDefaultString;
		}

		private void defaultPresetPathEditor_EditorButtonClick(object sender, EditorButtonEventArgs e)
		{
			switch (e.Button.Key)
			{
				case "browse":
					// Cancelling the file dialog keeps the current text; either way, the reset
					// button's visibility is recomputed.
					OpenFileDialog ofd = new OpenFileDialog();
					ofd.Filter = "XML Files (*.xml)|*.xml|All Files (*.*)|*.*";
					if (ofd.ShowDialog() != DialogResult.Cancel)
						this.defaultPresetPathEditor.Text = ofd.FileName;
					this.defaultPresetPathEditor.ButtonsRight["reset"].Visible = this.defaultPresetPathEditor.Text != this._InfragisticsDefaultString;
					break;

				case "reset":
					// Reset writes the placeholder, which OK later saves as an empty path.
					this.defaultPresetPathEditor.Text = this._InfragisticsDefaultString;
                    break;
			}
		}

		private void defaultPresetPathEditor_BeforeEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Clears the placeholder on entering edit mode so the user types into an empty field.
			if (defaultPresetPathEditor.Text == this._InfragisticsDefaultString)
				this.defaultPresetPathEditor.Text = "";
		}

		private void defaultPresetPathEditor_AfterExitEditMode(object sender, System.EventArgs e)
		{
			// An empty field goes back to the placeholder on exit, so it still means "no path".
			if (defaultPresetPathEditor.Text == null || defaultPresetPathEditor.Text.Length == 0)
				this.defaultPresetPathEditor.Text = this._InfragisticsDefaultString;
		}


	}
}
