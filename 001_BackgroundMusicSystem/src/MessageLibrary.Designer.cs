using Microsoft.VisualBasic.CompilerServices;

namespace BackgroundMusicSystem
{
    [DesignerGenerated()]
    public partial class MessageLibrary : System.Windows.Forms.Form
    {

        // Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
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

        // Required by the Windows Form Designer

        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var statusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            var statusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            var statusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            var statusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageLibrary));
            IGrid1 = new EvteRio.Windows.iGridLib.iGrid();
            IGrid1DefaultCellStyle = new EvteRio.Windows.iGridLib.iGCellStyle(true);
            IGrid1DefaultColHdrStyle = new EvteRio.Windows.iGridLib.iGColHdrStyle(true);
            IGrid1RowTextColCellStyle = new EvteRio.Windows.iGridLib.iGCellStyle(true);
            FolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            OpenFileDialogImport = new System.Windows.Forms.OpenFileDialog();
            IGrid2DefaultCellStyle = new EvteRio.Windows.iGridLib.iGCellStyle(true);
            IGrid2DefaultColHdrStyle = new EvteRio.Windows.iGridLib.iGColHdrStyle(true);
            IGrid2RowTextColCellStyle = new EvteRio.Windows.iGridLib.iGCellStyle(true);
            ToolStrip1 = new System.Windows.Forms.ToolStrip();
            ToolStripButton1 = new System.Windows.Forms.ToolStripButton();
            ToolStripButton2 = new System.Windows.Forms.ToolStripButton();
            ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            ToolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            txtLibrarySearch = new System.Windows.Forms.ToolStripTextBox();
            ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            ToolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            ManageNonMusicCategoriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            WheelManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            ExactTimeEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            Timer1 = new System.Windows.Forms.Timer(components);
            ultraStatusBar1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            ((System.ComponentModel.ISupportInitialize) IGrid1).BeginInit();
            ToolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) ultraStatusBar1).BeginInit();
            SuspendLayout();
            // 
            // IGrid1
            // 
            IGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            IGrid1.Header.Height = 16;
            IGrid1.Location = new System.Drawing.Point(0, 54);
            IGrid1.Name = "IGrid1";
            IGrid1.Size = new System.Drawing.Size(782, 281);
            IGrid1.TabIndex = 0;
            IGrid1.CellDoubleClick += new EvteRio.Windows.iGridLib.iGCellDoubleClickEventHandler(IGrid1_CellDoubleClick);
            IGrid1.Click += new System.EventHandler(IGrid1_Click);
            IGrid1.KeyUp += new System.Windows.Forms.KeyEventHandler(IGrid1_KeyUp);
            // 
            // OpenFileDialogImport
            // 
            OpenFileDialogImport.FileName = "OpenFileDialog";
            // 
            // ToolStrip1
            // 
            ToolStrip1.Font = new System.Drawing.Font("Segoe UI", 9f);
            ToolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { ToolStripButton1, ToolStripButton2, ToolStripSeparator1, ToolStripLabel1, txtLibrarySearch, ToolStripSeparator2, ToolStripDropDownButton1 });
            ToolStrip1.Location = new System.Drawing.Point(0, 0);
            ToolStrip1.Name = "ToolStrip1";
            ToolStrip1.Size = new System.Drawing.Size(782, 54);
            ToolStrip1.TabIndex = 6;
            ToolStrip1.Text = "ToolStrip1";
            // 
            // ToolStripButton1
            // 
            ToolStripButton1.Image = (System.Drawing.Image)My.Resources.Resources.Menu_Music;
            ToolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            ToolStripButton1.Name = "ToolStripButton1";
            ToolStripButton1.Size = new System.Drawing.Size(69, 51);
            ToolStripButton1.Text = "Add Folder";
            ToolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ToolStripButton1.Click += new System.EventHandler(ToolStripButton1_Click);
            // 
            // ToolStripButton2
            // 
            ToolStripButton2.Image = (System.Drawing.Image)My.Resources.Resources.Document_Music;
            ToolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            ToolStripButton2.Name = "ToolStripButton2";
            ToolStripButton2.Size = new System.Drawing.Size(54, 51);
            ToolStripButton2.Text = "Add File";
            ToolStripButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ToolStripButton2.Click += new System.EventHandler(ToolStripButton2_Click);
            // 
            // ToolStripSeparator1
            // 
            ToolStripSeparator1.Name = "ToolStripSeparator1";
            ToolStripSeparator1.Size = new System.Drawing.Size(6, 54);
            // 
            // ToolStripLabel1
            // 
            ToolStripLabel1.Name = "ToolStripLabel1";
            ToolStripLabel1.Size = new System.Drawing.Size(81, 51);
            ToolStripLabel1.Text = "Library Search";
            ToolStripLabel1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // txtLibrarySearch
            // 
            txtLibrarySearch.Name = "txtLibrarySearch";
            txtLibrarySearch.Size = new System.Drawing.Size(200, 54);
            txtLibrarySearch.TextBox.MinimumSize = new System.Drawing.Size(200, 0); // Mono lays a ToolStripTextBox out 0 wide otherwise
            txtLibrarySearch.KeyDown += new System.Windows.Forms.KeyEventHandler(txtLibrarySearch_KeyDown);
            // 
            // ToolStripSeparator2
            // 
            ToolStripSeparator2.Name = "ToolStripSeparator2";
            ToolStripSeparator2.Size = new System.Drawing.Size(6, 54);
            // 
            // ToolStripDropDownButton1
            // 
            ToolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { ManageNonMusicCategoriesToolStripMenuItem, ToolStripMenuItem1, WheelManagerToolStripMenuItem, ToolStripMenuItem2, ExactTimeEventsToolStripMenuItem });
            ToolStripDropDownButton1.Image = (System.Drawing.Image)My.Resources.Resources.setting_cogs;
            ToolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            ToolStripDropDownButton1.Name = "ToolStripDropDownButton1";
            ToolStripDropDownButton1.Size = new System.Drawing.Size(79, 51);
            ToolStripDropDownButton1.Text = "Tools";
            // 
            // ManageNonMusicCategoriesToolStripMenuItem
            // 
            ManageNonMusicCategoriesToolStripMenuItem.Name = "ManageNonMusicCategoriesToolStripMenuItem";
            ManageNonMusicCategoriesToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            ManageNonMusicCategoriesToolStripMenuItem.Text = "Manage announcement categories";
            ManageNonMusicCategoriesToolStripMenuItem.Click += new System.EventHandler(ManageNonMusicCategoriesToolStripMenuItem_Click);
            // 
            // ToolStripMenuItem1
            // 
            ToolStripMenuItem1.Name = "ToolStripMenuItem1";
            ToolStripMenuItem1.Size = new System.Drawing.Size(255, 6);
            // 
            // WheelManagerToolStripMenuItem
            // 
            WheelManagerToolStripMenuItem.Name = "WheelManagerToolStripMenuItem";
            WheelManagerToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            WheelManagerToolStripMenuItem.Text = "Manage announcement layouts";
            WheelManagerToolStripMenuItem.Click += new System.EventHandler(WheelManagerToolStripMenuItem_Click);
            // 
            // ToolStripMenuItem2
            // 
            ToolStripMenuItem2.Name = "ToolStripMenuItem2";
            ToolStripMenuItem2.Size = new System.Drawing.Size(255, 6);
            // 
            // ExactTimeEventsToolStripMenuItem
            // 
            ExactTimeEventsToolStripMenuItem.Name = "ExactTimeEventsToolStripMenuItem";
            ExactTimeEventsToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            ExactTimeEventsToolStripMenuItem.Text = "Exact Time Events";
            ExactTimeEventsToolStripMenuItem.Click += new System.EventHandler(ExactTimeEventsToolStripMenuItem_Click);
            // 
            // ultraStatusBar1
            // 
            ultraStatusBar1.Location = new System.Drawing.Point(0, 335);
            ultraStatusBar1.Name = "ultraStatusBar1";
            statusPanel1.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Progress;
            statusPanel1.Visible = false;
            statusPanel1.Width = 300;
            statusPanel2.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            statusPanel2.Visible = false;
            statusPanel3.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            statusPanel4.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            statusPanel4.Visible = false;
            ultraStatusBar1.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] { statusPanel1, statusPanel2, statusPanel3, statusPanel4 });
            ultraStatusBar1.Size = new System.Drawing.Size(782, 23);
            ultraStatusBar1.TabIndex = 7;
            ultraStatusBar1.Text = "ultraStatusBar1";
            // 
            // MessageLibrary
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(782, 358);
            Controls.Add(IGrid1);
            Controls.Add(ultraStatusBar1);
            Controls.Add(ToolStrip1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "MessageLibrary";
            Text = "Announcement manager";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmMessageLibrary_FormClosing);
            Load += new System.EventHandler(frmAudioLibrary_Load);
            Shown += new System.EventHandler(MessageLibrary_Shown);
            ((System.ComponentModel.ISupportInitialize) IGrid1).EndInit();
            ToolStrip1.ResumeLayout(false);
            ToolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) ultraStatusBar1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        internal EvteRio.Windows.iGridLib.iGrid IGrid1;
        internal EvteRio.Windows.iGridLib.iGCellStyle IGrid1DefaultCellStyle;
        internal EvteRio.Windows.iGridLib.iGColHdrStyle IGrid1DefaultColHdrStyle;
        internal EvteRio.Windows.iGridLib.iGCellStyle IGrid1RowTextColCellStyle;
        internal System.Windows.Forms.FolderBrowserDialog FolderBrowserDialog;
        internal System.Windows.Forms.OpenFileDialog OpenFileDialogImport;
        internal EvteRio.Windows.iGridLib.iGCellStyle IGrid2DefaultCellStyle;
        internal EvteRio.Windows.iGridLib.iGColHdrStyle IGrid2DefaultColHdrStyle;
        internal EvteRio.Windows.iGridLib.iGCellStyle IGrid2RowTextColCellStyle;
        internal System.Windows.Forms.ToolStrip ToolStrip1;
        internal System.Windows.Forms.ToolStripButton ToolStripButton1;
        internal System.Windows.Forms.ToolStripButton ToolStripButton2;
        internal System.Windows.Forms.ToolStripLabel ToolStripLabel1;
        internal System.Windows.Forms.ToolStripTextBox txtLibrarySearch;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator2;
        internal System.Windows.Forms.ToolStripDropDownButton ToolStripDropDownButton1;
        internal System.Windows.Forms.ToolStripMenuItem ManageNonMusicCategoriesToolStripMenuItem;
        internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem1;
        internal System.Windows.Forms.ToolStripMenuItem WheelManagerToolStripMenuItem;
        internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem2;
        internal System.Windows.Forms.ToolStripMenuItem ExactTimeEventsToolStripMenuItem;
        internal System.Windows.Forms.Timer Timer1;
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar ultraStatusBar1;
    }
}
