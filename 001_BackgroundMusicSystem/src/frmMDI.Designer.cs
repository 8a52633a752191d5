namespace BackgroundMusicSystem
{
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    [DesignerGenerated]
    public partial class frmMDI : Form
    {
        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private IContainer components;

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(frmMDI));
            this.MenuStrip1 = new MenuStrip();
            this.FileToolStripMenuItem = new ToolStripMenuItem();
            this.ExitToolStripMenuItem = new ToolStripMenuItem();
            this.LibraryToolStripMenuItem = new ToolStripMenuItem();
            this.MusicLibraryToolStripMenuItem = new ToolStripMenuItem();
            this.AnnouncementLibraryToolStripMenuItem = new ToolStripMenuItem();
            this.PlaylistsToolStripMenuItem = new ToolStripMenuItem();
            this.ScheduleToolStripMenuItem = new ToolStripMenuItem();
            this.NewScheduleItemToolStripMenuItem = new ToolStripMenuItem();
            this.ToolsToolStripMenuItem = new ToolStripMenuItem();
            this.OverridePlayerToolStripMenuItem = new ToolStripMenuItem();
            this.SettingsToolStripMenuItem = new ToolStripMenuItem();
            this.UsersToolStripMenuItem = new ToolStripMenuItem();
            this.LicenceToolStripMenuItem = new ToolStripMenuItem();
            this.StatusStrip1 = new StatusStrip();
            this.StatusDatabaseServer = new ToolStripStatusLabel();
            this.StatusBackupDatabase = new ToolStripStatusLabel();
            this.StatusProduct = new ToolStripStatusLabel();
            this.StatusLicensee = new ToolStripStatusLabel();
            this.StatusUpdateProgress = new ToolStripProgressBar();
            this.TimerStatus = new Timer(this.components);
            this.MenuStrip1.SuspendLayout();
            this.StatusStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // MenuStrip1
            //
            this.MenuStrip1.Items.AddRange(new ToolStripItem[] { this.FileToolStripMenuItem, this.LibraryToolStripMenuItem, this.ScheduleToolStripMenuItem, this.ToolsToolStripMenuItem });
            this.MenuStrip1.Location = new Point(0, 0);
            this.MenuStrip1.Name = "MenuStrip1";
            this.MenuStrip1.Size = new Size(1024, 24);
            this.MenuStrip1.TabIndex = 0;
            this.FileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.ExitToolStripMenuItem });
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Text = "&File";
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            this.ExitToolStripMenuItem.Text = "E&xit";
            this.ExitToolStripMenuItem.Click += new EventHandler(this.ExitToolStripMenuItem_Click);
            this.LibraryToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.MusicLibraryToolStripMenuItem, this.AnnouncementLibraryToolStripMenuItem, this.PlaylistsToolStripMenuItem });
            this.LibraryToolStripMenuItem.Name = "LibraryToolStripMenuItem";
            this.LibraryToolStripMenuItem.Text = "&Library";
            this.MusicLibraryToolStripMenuItem.Image = global::BackgroundMusicSystem.My.Resources.Resources.Menu_Music;
            this.MusicLibraryToolStripMenuItem.Name = "MusicLibraryToolStripMenuItem";
            this.MusicLibraryToolStripMenuItem.Text = "&Music Library";
            this.MusicLibraryToolStripMenuItem.Click += new EventHandler(this.MusicLibraryToolStripMenuItem_Click);
            this.AnnouncementLibraryToolStripMenuItem.Image = global::BackgroundMusicSystem.My.Resources.Resources.Menu_Microphone;
            this.AnnouncementLibraryToolStripMenuItem.Name = "AnnouncementLibraryToolStripMenuItem";
            this.AnnouncementLibraryToolStripMenuItem.Text = "&Announcement Library";
            this.AnnouncementLibraryToolStripMenuItem.Click += new EventHandler(this.AnnouncementLibraryToolStripMenuItem_Click);
            this.PlaylistsToolStripMenuItem.Image = global::BackgroundMusicSystem.My.Resources.Resources.ChannelEditor;
            this.PlaylistsToolStripMenuItem.Name = "PlaylistsToolStripMenuItem";
            this.PlaylistsToolStripMenuItem.Text = "&Playlists";
            this.PlaylistsToolStripMenuItem.Click += new EventHandler(this.PlaylistsToolStripMenuItem_Click);
            this.ScheduleToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.NewScheduleItemToolStripMenuItem });
            this.ScheduleToolStripMenuItem.Name = "ScheduleToolStripMenuItem";
            this.ScheduleToolStripMenuItem.Text = "&Schedule";
            this.NewScheduleItemToolStripMenuItem.Image = global::BackgroundMusicSystem.My.Resources.Resources.Calendar_32x32;
            this.NewScheduleItemToolStripMenuItem.Name = "NewScheduleItemToolStripMenuItem";
            this.NewScheduleItemToolStripMenuItem.Text = "&New Schedule Item";
            this.NewScheduleItemToolStripMenuItem.Click += new EventHandler(this.NewScheduleItemToolStripMenuItem_Click);
            this.ToolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.OverridePlayerToolStripMenuItem, this.SettingsToolStripMenuItem, this.UsersToolStripMenuItem, this.LicenceToolStripMenuItem });
            this.ToolsToolStripMenuItem.Name = "ToolsToolStripMenuItem";
            this.ToolsToolStripMenuItem.Text = "&Tools";
            this.OverridePlayerToolStripMenuItem.Image = global::BackgroundMusicSystem.My.Resources.Resources.microphone;
            this.OverridePlayerToolStripMenuItem.Name = "OverridePlayerToolStripMenuItem";
            this.OverridePlayerToolStripMenuItem.Text = "&Override Player";
            this.OverridePlayerToolStripMenuItem.Click += new EventHandler(this.OverridePlayerToolStripMenuItem_Click);
            this.SettingsToolStripMenuItem.Image = global::BackgroundMusicSystem.My.Resources.Resources.setting_cogs;
            this.SettingsToolStripMenuItem.Name = "SettingsToolStripMenuItem";
            this.SettingsToolStripMenuItem.Text = "&Settings";
            this.SettingsToolStripMenuItem.Click += new EventHandler(this.SettingsToolStripMenuItem_Click);
            this.UsersToolStripMenuItem.Image = global::BackgroundMusicSystem.My.Resources.Resources.Login2;
            this.UsersToolStripMenuItem.Name = "UsersToolStripMenuItem";
            this.UsersToolStripMenuItem.Text = "&Users";
            this.UsersToolStripMenuItem.Click += new EventHandler(this.UsersToolStripMenuItem_Click);
            this.LicenceToolStripMenuItem.Image = global::BackgroundMusicSystem.My.Resources.Resources.key;
            this.LicenceToolStripMenuItem.Name = "LicenceToolStripMenuItem";
            this.LicenceToolStripMenuItem.Text = "&Licence";
            this.LicenceToolStripMenuItem.Click += new EventHandler(this.LicenceToolStripMenuItem_Click);
            //
            // StatusStrip1
            //
            this.StatusStrip1.Items.AddRange(new ToolStripItem[] { this.StatusDatabaseServer, this.StatusBackupDatabase, this.StatusProduct, this.StatusLicensee, this.StatusUpdateProgress });
            this.StatusStrip1.Location = new Point(0, 746);
            this.StatusStrip1.Name = "StatusStrip1";
            this.StatusStrip1.Size = new Size(1024, 22);
            this.StatusStrip1.TabIndex = 1;
            this.StatusDatabaseServer.Name = "StatusDatabaseServer";
            this.StatusDatabaseServer.BorderSides = ToolStripStatusLabelBorderSides.Right;
            this.StatusBackupDatabase.Name = "StatusBackupDatabase";
            this.StatusBackupDatabase.BorderSides = ToolStripStatusLabelBorderSides.Right;
            this.StatusProduct.Name = "StatusProduct";
            this.StatusProduct.BorderSides = ToolStripStatusLabelBorderSides.Right;
            this.StatusLicensee.Name = "StatusLicensee";
            this.StatusLicensee.Spring = true;
            this.StatusLicensee.TextAlign = ContentAlignment.MiddleLeft;
            this.StatusUpdateProgress.Name = "StatusUpdateProgress";
            this.StatusUpdateProgress.Size = new Size(150, 16);
            this.StatusUpdateProgress.Visible = false;
            //
            // TimerStatus
            //
            this.TimerStatus.Enabled = true;
            this.TimerStatus.Interval = 5000;
            this.TimerStatus.Tick += new EventHandler(this.TimerStatus_Tick);
            //
            // frmMDI
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1024, 768);
            this.Controls.Add(this.StatusStrip1);
            this.Controls.Add(this.MenuStrip1);
            this.Icon = ((Icon)resources.GetObject("$this.Icon"));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.MenuStrip1;
            this.Name = "frmMDI";
            this.Text = "Background Music System";
            this.WindowState = FormWindowState.Maximized;
            this.FormClosed += new FormClosedEventHandler(this.frmMDI_FormClosed);
            this.Load += new EventHandler(this.frmMDI_Load);
            this.MenuStrip1.ResumeLayout(false);
            this.MenuStrip1.PerformLayout();
            this.StatusStrip1.ResumeLayout(false);
            this.StatusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal MenuStrip MenuStrip1;
        internal ToolStripMenuItem FileToolStripMenuItem;
        internal ToolStripMenuItem ExitToolStripMenuItem;
        internal ToolStripMenuItem LibraryToolStripMenuItem;
        internal ToolStripMenuItem MusicLibraryToolStripMenuItem;
        internal ToolStripMenuItem AnnouncementLibraryToolStripMenuItem;
        internal ToolStripMenuItem PlaylistsToolStripMenuItem;
        internal ToolStripMenuItem ScheduleToolStripMenuItem;
        internal ToolStripMenuItem NewScheduleItemToolStripMenuItem;
        internal ToolStripMenuItem ToolsToolStripMenuItem;
        internal ToolStripMenuItem OverridePlayerToolStripMenuItem;
        internal ToolStripMenuItem SettingsToolStripMenuItem;
        internal ToolStripMenuItem UsersToolStripMenuItem;
        internal ToolStripMenuItem LicenceToolStripMenuItem;
        internal StatusStrip StatusStrip1;
        internal ToolStripStatusLabel StatusDatabaseServer;
        internal ToolStripStatusLabel StatusBackupDatabase;
        internal ToolStripStatusLabel StatusProduct;
        internal ToolStripStatusLabel StatusLicensee;
        internal ToolStripProgressBar StatusUpdateProgress;
        internal Timer TimerStatus;
    }
}
