using System;
using System.Windows.Forms;

namespace BackgroundMusicSystem
{
    /// <summary>
    /// Asks for a user's new password, typed twice.
    /// </summary>
    public partial class ChangePassword
    {
        public ChangePassword()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The new password; OK is only enabled when both entries match.
        /// </summary>
        public string Password
        {
            get { return TextBoxPassword.Text; }
        }

        public void Text_Changed(object sender, EventArgs e)
        {
            OK_Button.Enabled = TextBoxPassword.Text == TextBoxConfirm.Text;
        }

        public void OK_Button_Click(object sender, EventArgs e)
        {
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
