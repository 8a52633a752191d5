using System;
using System.Windows.Forms;
using BackgroundMusicSystem.Audio;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.License;
using BackgroundMusicSystem.Security;
using BackgroundMusicSystem.Updater;
using NLog;

namespace BackgroundMusicSystem
{
    /// <summary>
    /// The main window: starts the audio engine, logs in the default user, holds the zone
    /// players and opens every screen from its menu, as far as the user's permissions and the
    /// licence allow.
    /// </summary>
    public partial class frmMDI
    {
        private readonly Logger _logger = LogManager.GetLogger("StartUp");

        /// <summary>
        /// The first window constructed claims the default instance, so the window BMS.Main runs
        /// and frmMDI.Default are the same object.
        /// </summary>
        private static frmMDI defaultInstance;

        public frmMDI()
        {
            InitializeComponent();

            if (defaultInstance is null || defaultInstance.IsDisposed)
            {
                defaultInstance = this;
            }
        }

        public static frmMDI Default
        {
            get
            {
                if (defaultInstance is null || defaultInstance.IsDisposed)
                {
                    defaultInstance = new frmMDI();
                }

                return defaultInstance;
            }
        }

        /// <summary>
        /// The window with the zone players; null until the main window has loaded.
        /// </summary>
        public frmZonePlayers ZonePlayerForm { get; private set; }

        public void frmMDI_Load(object sender, EventArgs e)
        {
            _logger.Info("Main window loading: starting the audio engine");
            CommonAudioFunctions.Init_Audio_Engine(Handle);

            LoginDefault.LoginDefaultUser();
            _logger.Info("Logged in as {0}", Current.CurrentUser?.Name ?? "(nobody)");

            Apply_Permissions();
            Update_Status_Bar();
            Open_Zone_Players();
            Start_Background_Work();
        }

        /// <summary>
        /// Each screen's menu item follows the logged-in user's permission and, for the
        /// announcement library and the override player, the licence's feature.
        /// </summary>
        internal void Apply_Permissions()
        {
            var user = Current.CurrentUser;
            bool Allowed(Features.ProductFeatures feature) => user != null && user.CheckPermission((int)feature);

            MusicLibraryToolStripMenuItem.Enabled = Allowed(Features.ProductFeatures.MusicLibrary);
            AnnouncementLibraryToolStripMenuItem.Enabled = Allowed(Features.ProductFeatures.CommercialLibrary) && LicenseSystem.bNonMusicEnabled;
            PlaylistsToolStripMenuItem.Enabled = Allowed(Features.ProductFeatures.ChannelView);
            NewScheduleItemToolStripMenuItem.Enabled = Allowed(Features.ProductFeatures.ScheduleEdit);
            OverridePlayerToolStripMenuItem.Enabled = Allowed(Features.ProductFeatures.OverridePlayer) && LicenseSystem.licensed_OverridePlayer;
            SettingsToolStripMenuItem.Enabled = Allowed(Features.ProductFeatures.Settings);
            UsersToolStripMenuItem.Enabled = Allowed(Features.ProductFeatures.AddUsers);
            LicenceToolStripMenuItem.Enabled = Allowed(Features.ProductFeatures.Licensing);
        }

        private void Open_Zone_Players()
        {
            ZonePlayerForm = new frmZonePlayers
            {
                MdiParent = this,
                WindowState = FormWindowState.Maximized,
            };
            ZonePlayerForm.Show();
        }

        /// <summary>
        /// Closes the zone players (each player frees its streams) and opens them anew, so they
        /// pick up changed settings.
        /// </summary>
        private void Reload_Zone_Players()
        {
            _logger.Info("Settings changed, reloading the zone players");
            if (ZonePlayerForm != null && !ZonePlayerForm.IsDisposed)
            {
                ZonePlayerForm.Close();
            }

            Open_Zone_Players();
        }

        private void Show_Child(Form child)
        {
            child.MdiParent = this;
            child.Show();
        }

        public void Update_Status_Bar()
        {
            StatusDatabaseServer.Text = "Database: " + DatabaseConnection.ConnectedDbServerName;
            StatusBackupDatabase.Text = DatabaseConnection.IsConnectedToBackupDb ? "BACKUP DATABASE" : "Primary database";
            StatusBackupDatabase.ForeColor = DatabaseConnection.IsConnectedToBackupDb ? System.Drawing.Color.Red : System.Drawing.SystemColors.ControlText;
            StatusProduct.Text = LicenseSystem.Get_Product_Name();
            StatusLicensee.Text = LicenseSystem.GetLicenseeName();
        }

        /// <summary>
        /// Shows a content update's progress (items done of the total) in the status bar; an
        /// updater's UpdateProgress event is handed here.
        /// </summary>
        public void Updater_UpdateProgress(object sender, UpdateProgressEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => Updater_UpdateProgress(sender, e)));
                return;
            }

            StatusUpdateProgress.Visible = e.Progress < e.Count;
            StatusUpdateProgress.Maximum = Math.Max(1, e.Count);
            StatusUpdateProgress.Value = Math.Max(0, Math.Min(e.Progress, StatusUpdateProgress.Maximum));
        }

        public void TimerStatus_Tick(object sender, EventArgs e)
        {
            Update_Status_Bar();
        }

        #region Menu
        public void MusicLibraryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Show_Child(new AudioLibrary());
        }

        public void AnnouncementLibraryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Show_Child(new MessageLibrary());
        }

        public void PlaylistsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Show_Child(new FrmSetListEditor());
        }

        public void NewScheduleItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var scheduleItem = new frmNewScheduleItem())
            {
                scheduleItem.ShowDialog(this);
            }
        }

        public void OverridePlayerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Show_Child(new frmOverridePlayer());
        }

        public void SettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool changed;
            using (var settings = new frmSettings())
            {
                settings.ShowDialog(this);
                changed = settings.IsDirty;
            }

            if (changed)
            {
                Reload_Zone_Players();
            }

            // The update schedule, the message queue and the import folders are saved as they
            // are edited, without marking the screen changed.
            Restart_Background_Work();
        }

        public void UsersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var users = new ManageUsers())
            {
                users.ShowDialog(this);
            }
        }

        public void LicenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var licence = new DialogLicense())
            {
                licence.ShowDialog(this);
            }

            Update_Status_Bar();
        }

        public void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        public void frmMDI_FormClosed(object sender, FormClosedEventArgs e)
        {
            _logger.Info("Main window closed, closing the audio devices");
            TimerStatus.Enabled = false;
            if (ZonePlayerForm != null && !ZonePlayerForm.IsDisposed)
            {
                ZonePlayerForm.Close();
            }

            Stop_Background_Work();
            CommonAudioFunctions.CloseAllAudioDevices();
        }
    }
}
