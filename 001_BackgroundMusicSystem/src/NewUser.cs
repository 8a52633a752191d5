using System;
using System.Windows.Forms;

namespace BackgroundMusicSystem
{
    /// <summary>
    /// Asks for the name of a new user account (its password starts empty).
    /// </summary>
    public partial class NewUser
    {
        public NewUser()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The user name typed in, without surrounding spaces.
        /// </summary>
        public string Username
        {
            get { return TextBoxUsername.Text.Trim(); }
        }

        public void Text_Changed(object sender, EventArgs e)
        {
            OK_Button.Enabled = TextBoxUsername.Text.Trim().Length > 0;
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
