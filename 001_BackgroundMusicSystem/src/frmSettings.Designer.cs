using Infragistics.Win.UltraWinEditors;
using Microsoft.VisualBasic;
namespace BackgroundMusicSystem
{
    public partial class frmSettings : System.Windows.Forms.Form
    {

        // Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is not null)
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
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSettings));
            this.IGrid1 = new EvteRio.Windows.iGridLib.iGrid();
            this.FolderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.TabControl1 = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.TabPage5 = new System.Windows.Forms.TabPage();
            this.IGridUpdateSchedule = new EvteRio.Windows.iGridLib.iGrid();
            this.IGrid2DefaultCellStyle = new EvteRio.Windows.iGridLib.iGCellStyle(true);
            this.IGrid2DefaultColHdrStyle = new EvteRio.Windows.iGridLib.iGColHdrStyle(true);
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.ToolStripButtonNewUpdate = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonDeleteupdate = new System.Windows.Forms.ToolStripButton();
            this.TabPage6 = new System.Windows.Forms.TabPage();
            this.IGridImportFolders = new EvteRio.Windows.iGridLib.iGrid();
            this.ToolStrip3 = new System.Windows.Forms.ToolStrip();
            this.ToolStripButtonAddImportFolder = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.TabPage2 = new System.Windows.Forms.TabPage();
            this.tabControlZoneSettings = new System.Windows.Forms.TabControl();
            this.TabPage3 = new System.Windows.Forms.TabPage();
            this.IGridZoneConfig = new EvteRio.Windows.iGridLib.iGrid();
            this.TabPage4 = new System.Windows.Forms.TabPage();
            this.UltraDateTimeEditor = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.iGridMixins = new EvteRio.Windows.iGridLib.iGrid();
            this.ToolStrip2 = new System.Windows.Forms.ToolStrip();
            this.ToolStripButton_AddMixin = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButton_RemoveMixin = new System.Windows.Forms.ToolStripButton();
            this.iGridZones = new EvteRio.Windows.iGridLib.iGrid();
            this.ButtonSaveZoneConfig = new System.Windows.Forms.Button();
            this.IGrid1DefaultColHdrStyle = new EvteRio.Windows.iGridLib.iGColHdrStyle(true);
            this.IGrid1DefaultCellStyle = new EvteRio.Windows.iGridLib.iGCellStyle(true);
            this.IGrid1RowTextColCellStyle = new EvteRio.Windows.iGridLib.iGCellStyle(true);
            this.BackgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.IGrid2RowTextColCellStyle = new EvteRio.Windows.iGridLib.iGCellStyle(true);
            this.ContextMenuCommonCron = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.EveryDayAt3amToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Every15MinutesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MondayAt5amToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LastFridayOfTheMonthAt3pmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)this.IGrid1).BeginInit();
            this.TabControl1.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.TabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.IGridUpdateSchedule).BeginInit();
            this.ToolStrip1.SuspendLayout();
            this.TabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.IGridImportFolders).BeginInit();
            this.ToolStrip3.SuspendLayout();
            this.TabPage2.SuspendLayout();
            this.tabControlZoneSettings.SuspendLayout();
            this.TabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.IGridZoneConfig).BeginInit();
            this.TabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.UltraDateTimeEditor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.iGridMixins).BeginInit();
            this.ToolStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.iGridZones).BeginInit();
            this.ContextMenuCommonCron.SuspendLayout();
            this.SuspendLayout();
            // 
            // IGrid1
            // 
            this.IGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IGrid1.Header.Height = 16;
            this.IGrid1.Location = new System.Drawing.Point(3, 3);
            this.IGrid1.Name = "IGrid1";
            this.IGrid1.Size = new System.Drawing.Size(787, 562);
            this.IGrid1.TabIndex = 0;
            this.IGrid1.BeforeCommitEdit += new EvteRio.Windows.iGridLib.iGBeforeCommitEditEventHandler(this.IGrid1_BeforeCommitEdit);
            this.IGrid1.CellEllipsisButtonClick += new EvteRio.Windows.iGridLib.iGEllipsisButtonClickEventHandler(this.IGrid1_EllipsisButtonClick);
            // 
            // OpenFileDialog1
            // 
            this.OpenFileDialog1.FileName = "OpenFileDialog1";
            // 
            // TabControl1
            // 
            this.TabControl1.Controls.Add(this.TabPage1);
            this.TabControl1.Controls.Add(this.TabPage5);
            this.TabControl1.Controls.Add(this.TabPage6);
            this.TabControl1.Controls.Add(this.TabPage2);
            this.TabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl1.Location = new System.Drawing.Point(0, 0);
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.SelectedIndex = 0;
            this.TabControl1.Size = new System.Drawing.Size(801, 594);
            this.TabControl1.TabIndex = 1;
            // 
            // TabPage1
            // 
            this.TabPage1.Controls.Add(this.IGrid1);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage1.Size = new System.Drawing.Size(793, 568);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "Application Settings";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // TabPage5
            // 
            this.TabPage5.Controls.Add(this.IGridUpdateSchedule);
            this.TabPage5.Controls.Add(this.ToolStrip1);
            this.TabPage5.Location = new System.Drawing.Point(4, 22);
            this.TabPage5.Name = "TabPage5";
            this.TabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage5.Size = new System.Drawing.Size(793, 568);
            this.TabPage5.TabIndex = 2;
            this.TabPage5.Text = "Update Scheduling";
            this.TabPage5.UseVisualStyleBackColor = true;
            // 
            // IGridUpdateSchedule
            // 
            this.IGridUpdateSchedule.DefaultCol.CellStyle = this.IGrid2DefaultCellStyle;
            this.IGridUpdateSchedule.DefaultCol.ColHdrStyle = this.IGrid2DefaultColHdrStyle;
            this.IGridUpdateSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IGridUpdateSchedule.Header.Height = 16;
            this.IGridUpdateSchedule.Location = new System.Drawing.Point(3, 34);
            this.IGridUpdateSchedule.Name = "IGridUpdateSchedule";
            this.IGridUpdateSchedule.RowMode = true;
            this.IGridUpdateSchedule.Size = new System.Drawing.Size(787, 531);
            this.IGridUpdateSchedule.TabIndex = 0;
            this.IGridUpdateSchedule.FillWithDataRowAdded += new EvteRio.Windows.iGridLib.iGFillWithDataRowAddedEventHandler(this.IGridUpdateSchedule_FillWithDataRowAdded);
            this.IGridUpdateSchedule.BeforeCommitEdit += new EvteRio.Windows.iGridLib.iGBeforeCommitEditEventHandler(this.IGridUpdateSchedule_BeforeCommitEdit);
            this.IGridUpdateSchedule.AfterCommitEdit += new EvteRio.Windows.iGridLib.iGAfterCommitEditEventHandler(this.IGridUpdateSchedule_AfterCommitEdit);
            this.IGridUpdateSchedule.CurRowChanged += new System.EventHandler(this.IGridUpdateSchedule_CurRowChanged);
            this.IGridUpdateSchedule.Click += new System.EventHandler(this.IGridUpdateSchedule_Click);
            this.IGridUpdateSchedule.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IGridUpdateSchedule_MouseUp);
            // 
            // ToolStrip1
            // 
            this.ToolStrip1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ToolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripButtonNewUpdate,
            this.ToolStripButtonDeleteupdate});
            this.ToolStrip1.Location = new System.Drawing.Point(3, 3);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(787, 31);
            this.ToolStrip1.TabIndex = 15;
            this.ToolStrip1.Text = "ToolStrip1";
            // 
            // ToolStripButtonNewUpdate
            // 
            this.ToolStripButtonNewUpdate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolStripButtonNewUpdate.Image = My.Resources.Resources.PlusButton;
            this.ToolStripButtonNewUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonNewUpdate.Name = "ToolStripButtonNewUpdate";
            this.ToolStripButtonNewUpdate.Size = new System.Drawing.Size(28, 28);
            this.ToolStripButtonNewUpdate.Text = "Add new mixin";
            this.ToolStripButtonNewUpdate.Click += new System.EventHandler(this.ToolStripButtonNewUpdate_Click);
            // 
            // ToolStripButtonDeleteupdate
            // 
            this.ToolStripButtonDeleteupdate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolStripButtonDeleteupdate.Image = My.Resources.Resources.DeleteCrossIcon;
            this.ToolStripButtonDeleteupdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonDeleteupdate.Name = "ToolStripButtonDeleteupdate";
            this.ToolStripButtonDeleteupdate.Size = new System.Drawing.Size(28, 28);
            this.ToolStripButtonDeleteupdate.Text = "Remove update schedule";
            this.ToolStripButtonDeleteupdate.Click += new System.EventHandler(this.ToolStripButtonDeleteupdate_Click);
            // 
            // TabPage6
            // 
            this.TabPage6.Controls.Add(this.IGridImportFolders);
            this.TabPage6.Controls.Add(this.ToolStrip3);
            this.TabPage6.Location = new System.Drawing.Point(4, 22);
            this.TabPage6.Name = "TabPage6";
            this.TabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage6.Size = new System.Drawing.Size(793, 568);
            this.TabPage6.TabIndex = 3;
            this.TabPage6.Text = "Message Importing";
            this.TabPage6.UseVisualStyleBackColor = true;
            // 
            // IGridImportFolders
            // 
            this.IGridImportFolders.DefaultCol.CellStyle = this.IGrid2DefaultCellStyle;
            this.IGridImportFolders.DefaultCol.ColHdrStyle = this.IGrid2DefaultColHdrStyle;
            this.IGridImportFolders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IGridImportFolders.Header.Height = 16;
            this.IGridImportFolders.Location = new System.Drawing.Point(3, 34);
            this.IGridImportFolders.Name = "IGridImportFolders";
            this.IGridImportFolders.Size = new System.Drawing.Size(787, 531);
            this.IGridImportFolders.TabIndex = 16;
            this.IGridImportFolders.BeforeCommitEdit += new EvteRio.Windows.iGridLib.iGBeforeCommitEditEventHandler(this.IGridImportFolders_BeforeCommitEdit);
            this.IGridImportFolders.AfterCommitEdit += new EvteRio.Windows.iGridLib.iGAfterCommitEditEventHandler(this.IGridImportFolders_AfterCommitEdit);
            this.IGridImportFolders.CellEllipsisButtonClick += new EvteRio.Windows.iGridLib.iGEllipsisButtonClickEventHandler(this.IGridImportFolders_CellEllipsisButtonClick);
            // 
            // ToolStrip3
            // 
            this.ToolStrip3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ToolStrip3.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.ToolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripButtonAddImportFolder,
            this.ToolStripButton2});
            this.ToolStrip3.Location = new System.Drawing.Point(3, 3);
            this.ToolStrip3.Name = "ToolStrip3";
            this.ToolStrip3.Size = new System.Drawing.Size(787, 31);
            this.ToolStrip3.TabIndex = 17;
            this.ToolStrip3.Text = "ToolStrip3";
            // 
            // ToolStripButtonAddImportFolder
            // 
            this.ToolStripButtonAddImportFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolStripButtonAddImportFolder.Image = My.Resources.Resources.PlusButton;
            this.ToolStripButtonAddImportFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonAddImportFolder.Name = "ToolStripButtonAddImportFolder";
            this.ToolStripButtonAddImportFolder.Size = new System.Drawing.Size(28, 28);
            this.ToolStripButtonAddImportFolder.Text = "Add new mixin";
            this.ToolStripButtonAddImportFolder.Click += new System.EventHandler(this.ToolStripButtonAddImportFolder_Click);
            // 
            // ToolStripButton2
            // 
            this.ToolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolStripButton2.Image = My.Resources.Resources.DeleteCrossIcon;
            this.ToolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButton2.Name = "ToolStripButton2";
            this.ToolStripButton2.Size = new System.Drawing.Size(28, 28);
            this.ToolStripButton2.Text = "Remove mixin";
            this.ToolStripButton2.Click += new System.EventHandler(this.ToolStripButton2_Click);
            // 
            // TabPage2
            // 
            this.TabPage2.Controls.Add(this.tabControlZoneSettings);
            this.TabPage2.Controls.Add(this.iGridZones);
            this.TabPage2.Controls.Add(this.ButtonSaveZoneConfig);
            this.TabPage2.Location = new System.Drawing.Point(4, 22);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage2.Size = new System.Drawing.Size(793, 568);
            this.TabPage2.TabIndex = 1;
            this.TabPage2.Text = "Zone Configuration";
            this.TabPage2.UseVisualStyleBackColor = true;
            // 
            // tabControlZoneSettings
            // 
            this.tabControlZoneSettings.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tabControlZoneSettings.Controls.Add(this.TabPage3);
            this.tabControlZoneSettings.Controls.Add(this.TabPage4);
            this.tabControlZoneSettings.Location = new System.Drawing.Point(153, 3);
            this.tabControlZoneSettings.Name = "tabControlZoneSettings";
            this.tabControlZoneSettings.SelectedIndex = 0;
            this.tabControlZoneSettings.Size = new System.Drawing.Size(637, 530);
            this.tabControlZoneSettings.TabIndex = 5;
            // 
            // TabPage3
            // 
            this.TabPage3.Controls.Add(this.IGridZoneConfig);
            this.TabPage3.Location = new System.Drawing.Point(4, 22);
            this.TabPage3.Name = "TabPage3";
            this.TabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage3.Size = new System.Drawing.Size(629, 504);
            this.TabPage3.TabIndex = 0;
            this.TabPage3.Text = "Settings";
            this.TabPage3.UseVisualStyleBackColor = true;
            // 
            // IGridZoneConfig
            // 
            this.IGridZoneConfig.Appearance = EvteRio.Windows.iGridLib.iGControlPaintAppearance.StyleOffice2007;
            this.IGridZoneConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IGridZoneConfig.Header.Height = 16;
            this.IGridZoneConfig.Location = new System.Drawing.Point(3, 3);
            this.IGridZoneConfig.Name = "IGridZoneConfig";
            this.IGridZoneConfig.Size = new System.Drawing.Size(623, 498);
            this.IGridZoneConfig.TabIndex = 1;
            this.IGridZoneConfig.AfterCommitEdit += new EvteRio.Windows.iGridLib.iGAfterCommitEditEventHandler(this.IGridZoneConfig_AfterCommitEdit);
            this.IGridZoneConfig.CellEllipsisButtonClick += new EvteRio.Windows.iGridLib.iGEllipsisButtonClickEventHandler(this.IGridZoneConfig_CellEllipsisButtonClick);
            // 
            // TabPage4
            // 
            this.TabPage4.Controls.Add(this.UltraDateTimeEditor);
            this.TabPage4.Controls.Add(this.iGridMixins);
            this.TabPage4.Controls.Add(this.ToolStrip2);
            this.TabPage4.Location = new System.Drawing.Point(4, 22);
            this.TabPage4.Name = "TabPage4";
            this.TabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage4.Size = new System.Drawing.Size(629, 504);
            this.TabPage4.TabIndex = 1;
            this.TabPage4.Text = "Mixins";
            this.TabPage4.UseVisualStyleBackColor = true;
            // 
            // UltraDateTimeEditor
            // 
            this.UltraDateTimeEditor.DateTime = new System.DateTime(2018, 3, 30, 0, 0, 0, 0);
            this.UltraDateTimeEditor.Location = new System.Drawing.Point(18, 76);
            this.UltraDateTimeEditor.MaskInput = "{date} {time}";
            this.UltraDateTimeEditor.Name = "UltraDateTimeEditor";
            this.UltraDateTimeEditor.Size = new System.Drawing.Size(141, 21);
            this.UltraDateTimeEditor.TabIndex = 16;
            this.UltraDateTimeEditor.Value = new System.DateTime(2018, 3, 30, 0, 0, 0, 0);
            this.UltraDateTimeEditor.Visible = false;
            this.UltraDateTimeEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UltraDateTimeEditor_KeyDown);
            this.UltraDateTimeEditor.Leave += new System.EventHandler(this.UltraDateTimeEditor_Leave);
            // 
            // iGridMixins
            // 
            this.iGridMixins.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iGridMixins.Header.Height = 16;
            this.iGridMixins.Location = new System.Drawing.Point(3, 34);
            this.iGridMixins.Name = "iGridMixins";
            this.iGridMixins.Size = new System.Drawing.Size(623, 467);
            this.iGridMixins.TabIndex = 15;
            this.iGridMixins.RequestEdit += new EvteRio.Windows.iGridLib.iGRequestEditEventHandler(this.iGridMixins_RequestEdit);
            this.iGridMixins.QuitCustomEdit += new System.EventHandler(this.iGridMixins_QuitCustomEdit);
            this.iGridMixins.BeforeCommitEdit += new EvteRio.Windows.iGridLib.iGBeforeCommitEditEventHandler(this.iGridMixins_BeforeCommitEdit);
            this.iGridMixins.AfterCommitEdit += new EvteRio.Windows.iGridLib.iGAfterCommitEditEventHandler(this.iGridMixins_AfterCommitEdit);
            this.iGridMixins.KeyDown += new System.Windows.Forms.KeyEventHandler(this.iGridMixins_KeyDown);
            // 
            // ToolStrip2
            // 
            this.ToolStrip2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ToolStrip2.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.ToolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripButton_AddMixin,
            this.ToolStripButton_RemoveMixin});
            this.ToolStrip2.Location = new System.Drawing.Point(3, 3);
            this.ToolStrip2.Name = "ToolStrip2";
            this.ToolStrip2.Size = new System.Drawing.Size(623, 31);
            this.ToolStrip2.TabIndex = 14;
            this.ToolStrip2.Text = "ToolStrip2";
            // 
            // ToolStripButton_AddMixin
            // 
            this.ToolStripButton_AddMixin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolStripButton_AddMixin.Image = My.Resources.Resources.PlusButton;
            this.ToolStripButton_AddMixin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButton_AddMixin.Name = "ToolStripButton_AddMixin";
            this.ToolStripButton_AddMixin.Size = new System.Drawing.Size(28, 28);
            this.ToolStripButton_AddMixin.Text = "Add new mixin";
            this.ToolStripButton_AddMixin.Click += new System.EventHandler(this.ToolStripButton_AddMixin_Click);
            // 
            // ToolStripButton_RemoveMixin
            // 
            this.ToolStripButton_RemoveMixin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolStripButton_RemoveMixin.Image = My.Resources.Resources.DeleteCrossIcon;
            this.ToolStripButton_RemoveMixin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButton_RemoveMixin.Name = "ToolStripButton_RemoveMixin";
            this.ToolStripButton_RemoveMixin.Size = new System.Drawing.Size(28, 28);
            this.ToolStripButton_RemoveMixin.Text = "Remove mixin";
            this.ToolStripButton_RemoveMixin.Click += new System.EventHandler(this.ToolStripButton_RemoveMixin_Click);
            // 
            // iGridZones
            // 
            this.iGridZones.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.iGridZones.Appearance = EvteRio.Windows.iGridLib.iGControlPaintAppearance.StyleOffice2007;
            this.iGridZones.Header.Height = 16;
            this.iGridZones.Location = new System.Drawing.Point(0, 3);
            this.iGridZones.Name = "iGridZones";
            this.iGridZones.Size = new System.Drawing.Size(156, 562);
            this.iGridZones.TabIndex = 4;
            this.iGridZones.CellClick += new EvteRio.Windows.iGridLib.iGCellClickEventHandler(this.iGridZones_CellClick);
            this.iGridZones.CurRowChanged += new System.EventHandler(this.iGridZones_CurRowChanged);
            // 
            // ButtonSaveZoneConfig
            // 
            this.ButtonSaveZoneConfig.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.ButtonSaveZoneConfig.Location = new System.Drawing.Point(687, 539);
            this.ButtonSaveZoneConfig.Name = "ButtonSaveZoneConfig";
            this.ButtonSaveZoneConfig.Size = new System.Drawing.Size(103, 23);
            this.ButtonSaveZoneConfig.TabIndex = 3;
            this.ButtonSaveZoneConfig.Text = "Save Zone Config";
            this.ButtonSaveZoneConfig.UseVisualStyleBackColor = true;
            this.ButtonSaveZoneConfig.Click += new System.EventHandler(this.ButtonSaveZoneConfig_Click);
            // 
            // ContextMenuCommonCron
            // 
            this.ContextMenuCommonCron.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EveryDayAt3amToolStripMenuItem,
            this.Every15MinutesToolStripMenuItem,
            this.MondayAt5amToolStripMenuItem,
            this.LastFridayOfTheMonthAt3pmToolStripMenuItem});
            this.ContextMenuCommonCron.Name = "ContextMenuCommonCron";
            this.ContextMenuCommonCron.Size = new System.Drawing.Size(244, 92);
            // 
            // EveryDayAt3amToolStripMenuItem
            // 
            this.EveryDayAt3amToolStripMenuItem.Name = "EveryDayAt3amToolStripMenuItem";
            this.EveryDayAt3amToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.EveryDayAt3amToolStripMenuItem.Text = "Every day at 3am";
            this.EveryDayAt3amToolStripMenuItem.Click += new System.EventHandler(this.EveryDayAt3amToolStripMenuItem_Click);
            // 
            // Every15MinutesToolStripMenuItem
            // 
            this.Every15MinutesToolStripMenuItem.Name = "Every15MinutesToolStripMenuItem";
            this.Every15MinutesToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.Every15MinutesToolStripMenuItem.Text = "Every 15 minutes";
            this.Every15MinutesToolStripMenuItem.Click += new System.EventHandler(this.Every15MinutesToolStripMenuItem_Click);
            // 
            // MondayAt5amToolStripMenuItem
            // 
            this.MondayAt5amToolStripMenuItem.Name = "MondayAt5amToolStripMenuItem";
            this.MondayAt5amToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.MondayAt5amToolStripMenuItem.Text = "Monday at 5am";
            this.MondayAt5amToolStripMenuItem.Click += new System.EventHandler(this.MondayAt5amToolStripMenuItem_Click);
            // 
            // LastFridayOfTheMonthAt3pmToolStripMenuItem
            // 
            this.LastFridayOfTheMonthAt3pmToolStripMenuItem.Name = "LastFridayOfTheMonthAt3pmToolStripMenuItem";
            this.LastFridayOfTheMonthAt3pmToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.LastFridayOfTheMonthAt3pmToolStripMenuItem.Text = "Last Friday of the month at 3pm";
            this.LastFridayOfTheMonthAt3pmToolStripMenuItem.Click += new System.EventHandler(this.LastFridayOfTheMonthAt3pmToolStripMenuItem_Click);
            // 
            // frmSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(801, 594);
            this.Controls.Add(this.TabControl1);
            this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
            this.Name = "frmSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmSettings_FormClosing);
            this.Load += new System.EventHandler(frmSettings_Load);
            this.Shown += new System.EventHandler(frmSettings_Shown);
            ((System.ComponentModel.ISupportInitialize)this.IGrid1).EndInit();
            this.TabControl1.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage5.ResumeLayout(false);
            this.TabPage5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.IGridUpdateSchedule).EndInit();
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            this.TabPage6.ResumeLayout(false);
            this.TabPage6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.IGridImportFolders).EndInit();
            this.ToolStrip3.ResumeLayout(false);
            this.ToolStrip3.PerformLayout();
            this.TabPage2.ResumeLayout(false);
            this.tabControlZoneSettings.ResumeLayout(false);
            this.TabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.IGridZoneConfig).EndInit();
            this.TabPage4.ResumeLayout(false);
            this.TabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.UltraDateTimeEditor).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.iGridMixins).EndInit();
            this.ToolStrip2.ResumeLayout(false);
            this.ToolStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.iGridZones).EndInit();
            this.ContextMenuCommonCron.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        internal EvteRio.Windows.iGridLib.iGrid IGrid1;
        internal System.Windows.Forms.FolderBrowserDialog FolderBrowserDialog1;
        internal System.Windows.Forms.OpenFileDialog OpenFileDialog1;
        internal System.Windows.Forms.TabControl TabControl1;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.TabPage TabPage2;
        internal EvteRio.Windows.iGridLib.iGrid IGridZoneConfig;
        internal System.Windows.Forms.Button ButtonSaveZoneConfig;
        internal EvteRio.Windows.iGridLib.iGColHdrStyle IGrid1DefaultColHdrStyle;
        internal EvteRio.Windows.iGridLib.iGCellStyle IGrid1DefaultCellStyle;
        internal EvteRio.Windows.iGridLib.iGCellStyle IGrid1RowTextColCellStyle;
        internal EvteRio.Windows.iGridLib.iGrid iGridZones;
        internal System.Windows.Forms.TabControl tabControlZoneSettings;
        internal System.Windows.Forms.TabPage TabPage3;
        internal System.Windows.Forms.TabPage TabPage4;
        private EvteRio.Windows.iGridLib.iGrid iGridMixins;
        internal System.Windows.Forms.ToolStrip ToolStrip2;
        internal System.Windows.Forms.ToolStripButton ToolStripButton_AddMixin;
        internal System.Windows.Forms.ToolStripButton ToolStripButton_RemoveMixin;
        internal UltraDateTimeEditor UltraDateTimeEditor;
        internal System.ComponentModel.BackgroundWorker BackgroundWorker1;
        internal System.Windows.Forms.TabPage TabPage5;
        internal EvteRio.Windows.iGridLib.iGrid IGridUpdateSchedule;
        internal EvteRio.Windows.iGridLib.iGCellStyle IGrid2DefaultCellStyle;
        internal EvteRio.Windows.iGridLib.iGColHdrStyle IGrid2DefaultColHdrStyle;
        internal EvteRio.Windows.iGridLib.iGCellStyle IGrid2RowTextColCellStyle;
        internal System.Windows.Forms.ToolStrip ToolStrip1;
        internal System.Windows.Forms.ToolStripButton ToolStripButtonNewUpdate;
        internal System.Windows.Forms.ToolStripButton ToolStripButtonDeleteupdate;
        internal System.Windows.Forms.ContextMenuStrip ContextMenuCommonCron;
        internal System.Windows.Forms.ToolStripMenuItem EveryDayAt3amToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem Every15MinutesToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem MondayAt5amToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem LastFridayOfTheMonthAt3pmToolStripMenuItem;
        internal System.Windows.Forms.TabPage TabPage6;
        internal EvteRio.Windows.iGridLib.iGrid IGridImportFolders;
        internal System.Windows.Forms.ToolStrip ToolStrip3;
        internal System.Windows.Forms.ToolStripButton ToolStripButtonAddImportFolder;
        internal System.Windows.Forms.ToolStripButton ToolStripButton2;
    }
}
