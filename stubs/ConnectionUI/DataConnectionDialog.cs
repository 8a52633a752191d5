// Stand-in for the Data Connection dialog library (Microsoft.Data.ConnectionUI): a small WinForms
// dialog that edits a SQL Server connection string (server, Windows or SQL Server login, database)
// and can test it with System.Data.SqlClient. 001 shows it when its database connections must be
// defined again.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Data.ConnectionUI
{
    /// <summary>A kind of data source the dialog can connect to.</summary>
    public sealed class DataSource
    {
        /// <summary>Microsoft SQL Server, reached through System.Data.SqlClient.</summary>
        public static readonly DataSource SqlDataSource = new DataSource("MicrosoftSqlServer", "Microsoft SQL Server");

        private DataSource(string name, string displayName)
        {
            Name = name;
            DisplayName = displayName;
        }

        public string Name { get; }

        public string DisplayName { get; }

        /// <summary>Offers the standard data sources in the dialog and selects the first.</summary>
        public static void AddStandardDataSources(DataConnectionDialog dialog)
        {
            // Only SQL Server is offered here, whereas the library's method also adds several
            // other standard sources.
            if (!dialog.DataSources.Contains(SqlDataSource))
                dialog.DataSources.Add(SqlDataSource);
            if (dialog.SelectedDataSource == null)
                dialog.SelectedDataSource = SqlDataSource;
        }
    }

    public class DataConnectionDialog : Form
    {
        private readonly TextBox _server = new TextBox();
        private readonly ComboBox _authentication = new ComboBox();
        private readonly TextBox _userName = new TextBox();
        private readonly TextBox _password = new TextBox();
        private readonly TextBox _database = new TextBox();
        /// <summary>
        /// The data source is only shown, so it cannot be changed here, unlike the library's
        /// dialog.
        /// </summary>
        private readonly Label _dataSource = new Label();

        public DataConnectionDialog()
        {
            Text = "Connection Properties";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 250);

            _authentication.DropDownStyle = ComboBoxStyle.DropDownList;
            _authentication.Items.AddRange(new object[] { "Windows Authentication", "SQL Server Authentication" });
            _authentication.SelectedIndex = 0;
            _authentication.SelectedIndexChanged += (sender, e) => UpdateLoginFields();
            _password.UseSystemPasswordChar = true;

            int top = 12;
            AddRow("Data source:", _dataSource, ref top);
            AddRow("Server name:", _server, ref top);
            AddRow("Authentication:", _authentication, ref top);
            AddRow("User name:", _userName, ref top);
            AddRow("Password:", _password, ref top);
            AddRow("Database name:", _database, ref top);

            var test = new Button { Text = "Test Connection", Location = new Point(12, top + 10), Width = 120 };
            test.Click += (sender, e) => TestConnection();
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(252, top + 10), Width = 75 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(333, top + 10), Width = 75 };
            Controls.AddRange(new Control[] { test, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            UpdateLoginFields();
        }

        private void AddRow(string caption, Control field, ref int top)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(12, top + 3), AutoSize = true });
            field.Location = new Point(120, top);
            field.Width = 288;
            Controls.Add(field);
            top += 30;
        }

        private void UpdateLoginFields()
        {
            bool sqlLogin = _authentication.SelectedIndex == 1;
            _userName.Enabled = sqlLogin;
            _password.Enabled = sqlLogin;
        }

        /// <summary>The data sources offered; see <see cref="DataSource.AddStandardDataSources"/>.</summary>
        public IList<DataSource> DataSources { get; } = new List<DataSource>();

        public DataSource SelectedDataSource
        {
            get { return _selectedDataSource; }
            set
            {
                _selectedDataSource = value;
                _dataSource.Text = value == null ? "" : value.DisplayName;
            }
        }

        private DataSource _selectedDataSource;

        public string Title
        {
            get { return Text; }
            set { Text = string.IsNullOrEmpty(value) ? "Connection Properties" : value; }
        }

        /// <summary>The SQL Server connection string made from the fields.</summary>
        public string ConnectionString
        {
            get
            {
                var builder = new SqlConnectionStringBuilder();
                if (_server.Text.Trim().Length > 0)
                    builder.DataSource = _server.Text.Trim();
                if (_database.Text.Trim().Length > 0)
                    builder.InitialCatalog = _database.Text.Trim();
                if (_authentication.SelectedIndex == 1)
                {
                    builder.UserID = _userName.Text;
                    builder.Password = _password.Text;
                }
                else
                {
                    builder.IntegratedSecurity = true;
                }
                return builder.ConnectionString;
            }
        }

        private void TestConnection()
        {
            try
            {
                using (var connection = new SqlConnection(ConnectionString))
                    connection.Open();
                MessageBox.Show(this, "Test connection succeeded.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Shows the dialog modally; the connection string is kept when the user presses OK.</summary>
        public static DialogResult Show(DataConnectionDialog dialog)
        {
            if (dialog.DataSources.Count == 0)
                throw new InvalidOperationException("No data source has been added to the dialog.");
            return dialog.ShowDialog();
        }
    }
}
