#pragma warning disable 1591

using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Win.UltraWinStatusBar;
using Microsoft.VisualBasic.CompilerServices;
using EvteRio.Windows.iGridLib;

namespace BackgroundMusicSystem
{
    [DesignerGenerated]
    public partial class AudioLibrary : Form
    {
        private Container components;

        internal iGrid IGrid1;

        internal iGCellStyle IGrid1DefaultCellStyle;

        internal iGColHdrStyle IGrid1DefaultColHdrStyle;

        internal iGCellStyle IGrid1RowTextColCellStyle;

        internal FolderBrowserDialog FolderBrowserDialog;

        internal OpenFileDialog OpenFileDialogImport;

        internal iGCellStyle IGrid2DefaultCellStyle;

        internal iGColHdrStyle IGrid2DefaultColHdrStyle;

        internal iGCellStyle IGrid2RowTextColCellStyle;

        internal ToolStrip ToolStrip1;

        internal ToolStripButton ToolStripButton1;

        internal ToolStripButton ToolStripButton2;

        internal ToolStripLabel ToolStripLabel1;

        internal ToolStripTextBox txtLibrarySearch;

        internal ToolStripSeparator ToolStripSeparator1;

        internal ToolStripDropDownButton ToolStripDropDownButton1;

        internal ToolStripMenuItem ScanForMissingSoundfilesToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator2;

        private UltraStatusBar ultraStatusBar1;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            UltraStatusPanel ultraStatusPanel = new UltraStatusPanel();
            UltraStatusPanel ultraStatusPanel2 = new UltraStatusPanel();
            UltraStatusPanel ultraStatusPanel3 = new UltraStatusPanel();
            UltraStatusPanel ultraStatusPanel4 = new UltraStatusPanel();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(AudioLibrary));
            IGrid1 = new iGrid();
            IGrid1DefaultCellStyle = new iGCellStyle(true);
            IGrid1DefaultColHdrStyle = new iGColHdrStyle(true);
            IGrid1RowTextColCellStyle = new iGCellStyle(true);
            FolderBrowserDialog = new FolderBrowserDialog();
            OpenFileDialogImport = new OpenFileDialog();
            IGrid2DefaultCellStyle = new iGCellStyle(true);
            IGrid2DefaultColHdrStyle = new iGColHdrStyle(true);
            IGrid2RowTextColCellStyle = new iGCellStyle(true);
            ToolStrip1 = new ToolStrip();
            ToolStripButton1 = new ToolStripButton();
            ToolStripButton2 = new ToolStripButton();
            ToolStripSeparator1 = new ToolStripSeparator();
            ToolStripLabel1 = new ToolStripLabel();
            txtLibrarySearch = new ToolStripTextBox();
            toolStripSeparator2 = new ToolStripSeparator();
            ToolStripDropDownButton1 = new ToolStripDropDownButton();
            ScanForMissingSoundfilesToolStripMenuItem = new ToolStripMenuItem();
            ultraStatusBar1 = new UltraStatusBar();
            ((ISupportInitialize)IGrid1).BeginInit();
            ToolStrip1.SuspendLayout();
            ((ISupportInitialize)ultraStatusBar1).BeginInit();
            SuspendLayout();
            IGrid1.Dock = DockStyle.Fill;
            IGrid1.Header.Height = 16;
            IGrid1.Location = new System.Drawing.Point(0, 54);
            IGrid1.Name = "IGrid1";
            IGrid1.Size = new System.Drawing.Size(763, 396);
            IGrid1.TabIndex = 0;
            IGrid1.CellDoubleClick += IGrid1_CellDoubleClick;
            IGrid1.Click += IGrid1_Click;
            IGrid1.KeyUp += IGrid1_KeyUp;
            OpenFileDialogImport.FileName = "OpenFileDialog";
            ToolStrip1.Font = new System.Drawing.Font("Segoe UI", 9f);
            ToolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            ToolStrip1.Items.AddRange(new ToolStripItem[7] { ToolStripButton1, ToolStripButton2, ToolStripSeparator1, ToolStripLabel1, txtLibrarySearch, toolStripSeparator2, ToolStripDropDownButton1 });
            ToolStrip1.Location = new System.Drawing.Point(0, 0);
            ToolStrip1.Name = "ToolStrip1";
            ToolStrip1.Size = new System.Drawing.Size(763, 54);
            ToolStrip1.TabIndex = 6;
            ToolStrip1.Text = "ToolStrip1";
            ToolStripButton1.Image = (System.Drawing.Image)My.Resources.Resources.Menu_Music;
            ToolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            ToolStripButton1.Name = "ToolStripButton1";
            ToolStripButton1.Size = new System.Drawing.Size(69, 51);
            ToolStripButton1.Text = "Add Folder";
            ToolStripButton1.TextImageRelation = TextImageRelation.ImageAboveText;
            ToolStripButton1.Click += ToolStripButton1_Click;
            ToolStripButton2.Image = (System.Drawing.Image)My.Resources.Resources.Document_Music;
            ToolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            ToolStripButton2.Name = "ToolStripButton2";
            ToolStripButton2.Size = new System.Drawing.Size(54, 51);
            ToolStripButton2.Text = "Add File";
            ToolStripButton2.TextImageRelation = TextImageRelation.ImageAboveText;
            ToolStripButton2.Click += ToolStripButton2_Click;
            ToolStripSeparator1.Name = "ToolStripSeparator1";
            ToolStripSeparator1.Size = new System.Drawing.Size(6, 54);
            ToolStripLabel1.Name = "ToolStripLabel1";
            ToolStripLabel1.Size = new System.Drawing.Size(81, 51);
            ToolStripLabel1.Text = "Library Search";
            ToolStripLabel1.TextImageRelation = TextImageRelation.ImageAboveText;
            txtLibrarySearch.Name = "txtLibrarySearch";
            txtLibrarySearch.Size = new System.Drawing.Size(100, 54);
            txtLibrarySearch.TextBox.MinimumSize = new System.Drawing.Size(100, 0); // Mono lays a ToolStripTextBox out 0 wide otherwise
            txtLibrarySearch.KeyDown += txtLibrarySearch_KeyDown;
            txtLibrarySearch.Click += txtLibrarySearch_Click;
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(6, 54);
            ToolStripDropDownButton1.DropDownItems.AddRange(new ToolStripItem[1] { ScanForMissingSoundfilesToolStripMenuItem });
            ToolStripDropDownButton1.Image = (System.Drawing.Image)My.Resources.Resources.setting_cogs;
            ToolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            ToolStripDropDownButton1.Name = "ToolStripDropDownButton1";
            ToolStripDropDownButton1.Size = new System.Drawing.Size(79, 51);
            ToolStripDropDownButton1.Text = "Tools";
            ScanForMissingSoundfilesToolStripMenuItem.Name = "ScanForMissingSoundfilesToolStripMenuItem";
            ScanForMissingSoundfilesToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            ScanForMissingSoundfilesToolStripMenuItem.Text = "Scan for missing soundfiles";
            ScanForMissingSoundfilesToolStripMenuItem.Click += ScanForMissingSoundfilesToolStripMenuItem_Click;
            ultraStatusBar1.Location = new System.Drawing.Point(0, 450);
            ultraStatusBar1.Name = "ultraStatusBar1";
            ultraStatusPanel.ProgressBarInfo.Label = "Import progress [Formatted]";
            ultraStatusPanel.Style = PanelStyle.Progress;
            ultraStatusPanel.Visible = false;
            ultraStatusPanel.Width = 300;
            ultraStatusPanel2.SizingMode = PanelSizingMode.Automatic;
            ultraStatusPanel2.Text = "Importing file";
            ultraStatusPanel2.Visible = false;
            ultraStatusPanel3.SizingMode = PanelSizingMode.Automatic;
            ultraStatusPanel4.SizingMode = PanelSizingMode.Automatic;
            ultraStatusPanel4.Visible = false;
            ultraStatusBar1.Panels.AddRange(new UltraStatusPanel[4] { ultraStatusPanel, ultraStatusPanel2, ultraStatusPanel3, ultraStatusPanel4 });
            ultraStatusBar1.Size = new System.Drawing.Size(763, 23);
            ultraStatusBar1.TabIndex = 7;
            ultraStatusBar1.Text = "ultraStatusBarStatus";
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(763, 473);
            Controls.Add(IGrid1);
            Controls.Add(ultraStatusBar1);
            Controls.Add(ToolStrip1);
            Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
            Name = "AudioLibrary";
            Text = "Music Library";
            FormClosing += frmAudioLibrary_FormClosing;
            Load += frmAudioLibrary_Load;
            ((ISupportInitialize)IGrid1).EndInit();
            ToolStrip1.ResumeLayout(false);
            ToolStrip1.PerformLayout();
            ((ISupportInitialize)ultraStatusBar1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
