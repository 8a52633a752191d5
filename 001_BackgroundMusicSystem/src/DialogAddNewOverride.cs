using System;
using System.Windows.Forms;

namespace BackgroundMusicSystem
{
    /// <summary>
    /// Asks for the name of a new override playlist.
    /// </summary>
    public partial class DialogAddNewOverride
    {
        public DialogAddNewOverride()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The name typed in, without surrounding spaces.
        /// </summary>
        public string EnteredText
        {
            get { return TextBoxName.Text.Trim(); }
        }

        public void Text_Changed(object sender, EventArgs e)
        {
            OK_Button.Enabled = TextBoxName.Text.Trim().Length > 0;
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
