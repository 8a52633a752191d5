// The main window as the start opens it after the licence check: zone players inside it, and
// each menu item opening its screen as far as the user's permissions and the licence allow.
using System;
using System.Linq;
using System.Windows.Forms;
using BackgroundMusicSystem.License;
using BackgroundMusicSystem.Security;
using BackgroundMusicSystem.Tools;
using Xunit;

namespace BackgroundMusicSystem.Tests
{
    [Collection("Program database")]
    public class MainWindowTests
    {
        readonly DatabaseFixture db;
        public MainWindowTests(DatabaseFixture db) { this.db = db; }

        /// <summary>
        /// Clicks the menu item and returns the type of the window it opened: a modal screen is
        /// closed as soon as it shows, an MDI child is closed afterwards.
        /// </summary>
        static Type Open(frmMDI main, ToolStripMenuItem item)
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            Type opened = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f) && f.Modal);
                if (modal == null) return;
                opened = modal.GetType();
                timer.Stop();
                modal.Close();
            };
            timer.Start();
            item.PerformClick();
            timer.Stop();
            Application.DoEvents();
            var child = main.MdiChildren.FirstOrDefault(f => !before.Contains(f));
            if (child != null)
            {
                opened = child.GetType();
                child.Close();
            }
            return opened;
        }

        [Fact]
        public void TheMainWindowHoldsTheZonePlayersAndEachMenuItemOpensItsScreen()
        {
            MachineConfiguration.Machine_Name = "MDI-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            MachineConfiguration.Register_Workstation(false, 61, 61);
            Database.Zones.Zones_Configure_Zones_FirstTime();

            using (var main = new frmMDI())
            {
                main.Show();
                Application.DoEvents();

                Assert.Same(main, frmMDI.Default);
                Assert.Equal("Default", Current.CurrentUser.Name);
                Assert.Same(main, main.ZonePlayerForm.MdiParent);
                Assert.Same(main.ZonePlayerForm, ObjectFinders.Get_Player_Form());
                Assert.Single(main.ZonePlayerForm.FlowPanel1.Controls.OfType<Zone_Player.ZonePlayer>());

                // The licence stand-in grants no feature, so its screens stay closed.
                Assert.False(main.AnnouncementLibraryToolStripMenuItem.Enabled);
                Assert.False(main.OverridePlayerToolStripMenuItem.Enabled);

                Assert.Equal(typeof(AudioLibrary), Open(main, main.MusicLibraryToolStripMenuItem));
                Assert.Equal(typeof(FrmSetListEditor), Open(main, main.PlaylistsToolStripMenuItem));
                Assert.Equal(typeof(frmNewScheduleItem), Open(main, main.NewScheduleItemToolStripMenuItem));
                Assert.Equal(typeof(frmSettings), Open(main, main.SettingsToolStripMenuItem));
                Assert.Equal(typeof(ManageUsers), Open(main, main.UsersToolStripMenuItem));
                Assert.Equal(typeof(DialogLicense), Open(main, main.LicenceToolStripMenuItem));

                main.Close();
            }
        }
    }
}
