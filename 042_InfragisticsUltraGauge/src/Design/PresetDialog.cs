/*
 * Shows a gauge preset picker and passes the chosen preset to the owning wizard form. A preset can
 * come from the PresetChooser event, from the blank-gauge button as an embedded resource name, or
 * from an open-file dialog as a file path. All three routes go through
 * presetChooser1_PresetChosen, which asks the user to confirm, calls the owner's ApplyPreset and
 * closes. On load the chooser is laid out again, focus moves into the selected tab and captions
 * are read from SR string lookups.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;



using Infragistics.Win.UltraWinTree;

namespace Infragistics.UltraGauge.Design
{
    public class PresetDialog : System.Windows.Forms.Form
    {
		private System.ComponentModel.IContainer components;




        PresetChooser presetChooser1;

        private Infragistics.Win.Misc.UltraGroupBox gbFooter;
        private Infragistics.Win.Misc.UltraGroupBox gbHeader;
        private Infragistics.Win.Misc.UltraLabel lblHelp;
        private Infragistics.Win.Misc.UltraButton btnNewBlank;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.Misc.UltraButton btnOpenFile;
        public PresetDialog()
        {
            InitializeComponent();

            // Handlers are attached only after InitializeComponent, because the controls they hook
            // do not exist before it runs.
            this.presetChooser1.PresetChosen += new LoadPresetEventHandler(presetChooser1_PresetChosen);
            this.btnNewBlank.Click += new System.EventHandler(this.btnNewBlank_Click);
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.presetChooser1.TabControl.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(TabControl_SelectedTabChanged);
        }

        private void TabControl_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            // Focus moves only when a tab is selected, it has a page, and that page holds at least
            // one control; otherwise nothing happens.
            if ( this.presetChooser1.TabControl.SelectedTab != null &&
                this.presetChooser1.TabControl.SelectedTab.TabPage != null &&
                this.presetChooser1.TabControl.SelectedTab.TabPage.Controls.Count > 0)
            {
                this.presetChooser1.TabControl.SelectedTab.TabPage.Controls[0].Select();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.presetChooser1.ReLayout();

            // Runs the tab handler once so the first tab's first control gets focus at startup;
            // the handler never reads its event args, so null is accepted.
            this.TabControl_SelectedTabChanged(this, null);
     
            this.lblHelp.Text = SR.GetString("SR_PresetsDialog_Caption");

            this.btnNewBlank.Text = SR.GetString("SR_PresetDialog_BlankGauge");
            this.btnOpenFile.Text = SR.GetString("SR_PresetDialog_OpenPreset");
            this.btnCancel.Text = SR.GetString("SR_PresetDialog_Cancel");
            
            
            this.Text = SR.GetString("SR_PresetDialog_FormCaption");

        }

        private void btnNewBlank_Click(object sender, EventArgs e)
        {
            // Passes true here and false for files chosen on disk, so the handler can tell a
            // resource name from a file path.
            this.presetChooser1_PresetChosen( this, new LoadPresetEventArgs(@"Infragistics.UltraGauge.Design.Presets.Other.Blank.xml", true));
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult to Cancel makes the caller's ShowDialog return Cancel.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // Any result other than Cancel is taken as a chosen file.
                if (dlg.ShowDialog() != DialogResult.Cancel)
                {
                    this.presetChooser1_PresetChosen(this, new LoadPresetEventArgs(dlg.FileName, false));
                }
            }
        }



        void presetChooser1_PresetChosen(object sender, LoadPresetEventArgs e)
        {
            UltraGaugeWizardForm2 owner = this.Owner as UltraGaugeWizardForm2;

            DialogResult dr = MessageBox.Show(this, SR.GetString("SR_CONFIRM_LOAD_PRESET"), SR.GetString("SR_CONFIRM_LOAD_PRESET_CAPTION"), MessageBoxButtons.OKCancel);
            // If the user declines the confirmation, the dialog stays open so another preset can
            // be picked.
            if (dr == DialogResult.OK)
            {
                owner.ApplyPreset(e.Preset, e.EmbeddedResource);
                Close();
      
            }
        }

        protected override void Dispose( bool disposing )
        {
            // The components container is released only on an explicit Dispose, not from a
            // finalizer.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PresetDialog));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.gbFooter = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnNewBlank = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnOpenFile = new Infragistics.Win.Misc.UltraButton();
            this.gbHeader = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblHelp = new Infragistics.Win.Misc.UltraLabel();
            this.presetChooser1 = new Infragistics.UltraGauge.Design.PresetChooser();
            ((System.ComponentModel.ISupportInitialize)(this.gbFooter)).BeginInit();
            this.gbFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbHeader)).BeginInit();
            this.gbHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbFooter
            // 
            this.gbFooter.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rectangle;
            this.gbFooter.Controls.Add(this.btnNewBlank);
            this.gbFooter.Controls.Add(this.btnCancel);
            this.gbFooter.Controls.Add(this.btnOpenFile);
            resources.ApplyResources(this.gbFooter, "gbFooter");
            this.gbFooter.Name = "gbFooter";
            this.gbFooter.StyleSetName = "presetDialogFooter";
            // 
            // btnNewBlank
            // 
            resources.ApplyResources(this.btnNewBlank, "btnNewBlank");
            appearance1.Image = global::Infragistics.UltraGauge.Design.Strings.Document16x16;
            this.btnNewBlank.Appearance = appearance1;
            this.btnNewBlank.Name = "btnNewBlank";
            this.btnNewBlank.StyleSetName = "presetDialog";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleSetName = "presetDialog";
            // 
            // btnOpenFile
            // 
            resources.ApplyResources(this.btnOpenFile, "btnOpenFile");
            appearance2.Image = global::Infragistics.UltraGauge.Design.Strings.Folder_1_Objects;
            this.btnOpenFile.Appearance = appearance2;
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.StyleSetName = "presetDialog";
            // 
            // gbHeader
            // 
            this.gbHeader.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rectangle;
            this.gbHeader.Controls.Add(this.lblHelp);
            resources.ApplyResources(this.gbHeader, "gbHeader");
            this.gbHeader.Name = "gbHeader";
            this.gbHeader.StyleSetName = "presetDialog";
            // 
            // lblHelp
            // 
            resources.ApplyResources(this.lblHelp, "lblHelp");
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.StyleSetName = "presetDialog";
            // 
            // presetChooser1
            // 
            resources.ApplyResources(this.presetChooser1, "presetChooser1");
            this.presetChooser1.Name = "presetChooser1";
            // 
            // PresetDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.presetChooser1);
            this.Controls.Add(this.gbHeader);
            this.Controls.Add(this.gbFooter);
            this.Name = "PresetDialog";
            ((System.ComponentModel.ISupportInitialize)(this.gbFooter)).EndInit();
            this.gbFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbHeader)).EndInit();
            this.gbHeader.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
