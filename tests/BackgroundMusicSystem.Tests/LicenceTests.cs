// The licence check at the start stays in force: the dialog takes a key, the licence stand-in
// refuses it, and the start ends there.
using System.Linq;
using System.Windows.Forms;
using BackgroundMusicSystem.License;
using Xunit;

namespace BackgroundMusicSystem.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void AKeyRefusedInTheLicenceDialogEndsTheLicenceCheck()
        {
            string licensee = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<DialogLicense>().FirstOrDefault();
                if (dialog == null) return;
                timer.Stop();
                licensee = dialog.LabelLicensee.Text;
                dialog.TextBoxKey.Text = "AAAA-BBBB-CCCC-DDDD";
                dialog.OK_Button.PerformClick();
            };
            timer.Start();

            Assert.False(LicenseSystem.IsLicenseValid());
            Assert.False(LicenseSystem.CheckLicenseKey());
            timer.Stop();
            Assert.Equal("Not licensed", licensee);
            Assert.False(LicenseSystem.IsLicenseValid());
        }
    }
}
