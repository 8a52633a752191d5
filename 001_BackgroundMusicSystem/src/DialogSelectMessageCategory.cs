using System;
using System.Linq;
using System.Windows.Forms;
using BackgroundMusicSystem.Database;

namespace BackgroundMusicSystem
{
    /// <summary>
    /// Asks which message category the announcements being imported belong to.
    /// </summary>
    public partial class DialogSelectMessageCategory
    {
        public DialogSelectMessageCategory()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The chosen category; Guid.Empty until one is chosen.
        /// </summary>
        public Guid SelectedCategory
        {
            // Anything other than a Guid, including no selection or an empty list, gives
            // Guid.Empty.
            get { return ComboCategories.SelectedValue is Guid id ? id : Guid.Empty; }
        }

        public void DialogSelectMessageCategory_Load(object sender, EventArgs e)
        {
            var categories = MessageCategories.Select_Message_Categories();
            ComboCategories.DisplayMember = "Name";
            ComboCategories.ValueMember = "Id";
            // A null result from the query leaves the list empty instead of throwing.
            ComboCategories.DataSource = categories?.OrderBy(c => c.Name).ToList();
            // With no categories, OK stays disabled and only Cancel can close the dialog.
            OK_Button.Enabled = ComboCategories.Items.Count > 0;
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
