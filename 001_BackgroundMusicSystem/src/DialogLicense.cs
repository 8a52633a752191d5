using System;
using System.Windows.Forms;
using BackgroundMusicSystem.License;
using LogicNP.CryptoLicensing;
using NLog;

namespace BackgroundMusicSystem
{
    /// <summary>
    /// Shows the product, the licensee and the state of the licence, and takes a licence key.
    /// OK hands the key to the licence object, which stores it only when it validates; the
    /// caller then checks the licence again (LicenseSystem), so a refused key ends there.
    /// </summary>
    public partial class DialogLicense
    {
        private static readonly Logger Logger = LogManager.GetLogger("Licensing");

        public DialogLicense()
        {
            InitializeComponent();
        }

        public void DialogLicense_Load(object sender, EventArgs e)
        {
            LabelProduct.Text = LicenseSystem.Get_Product_Name();
            var licensee = LicenseSystem.GetLicenseeName();
            LabelLicensee.Text = string.IsNullOrEmpty(licensee) ? "Not licensed" : licensee;

            var license = LicenseSystem.GetLicenseObject();
            LabelStatus.Text = license.Load() ? $"Licence status: {license.Status}" : "No licence is installed on this machine";
        }

        public void TextBoxKey_TextChanged(object sender, EventArgs e)
        {
            OK_Button.Enabled = TextBoxKey.Text.Trim().Length > 0;
        }

        public void OK_Button_Click(object sender, EventArgs e)
        {
            var license = LicenseSystem.GetLicenseObject();
            license.LicenseCode = TextBoxKey.Text.Trim();
            if (license.Status == LicenseStatus.Valid)
            {
                license.Save();
                Logger.Info("Licence key accepted and stored");
            }
            else
            {
                Logger.Info("Licence key refused: {0}", license.Status);
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        public void Cancel_Button_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
