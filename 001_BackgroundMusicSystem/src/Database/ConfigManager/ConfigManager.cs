/*
 * Lets a user build or correct a SQL connection string through the standard data connection
 * dialog.
 */
namespace BackgroundMusicSystem.Database.ConfigManager
{
    using BackgroundMusicSystem.Database.Model;
    using Microsoft.Data.ConnectionUI;
    using System;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using Formatting = Newtonsoft.Json.Formatting;
    using NLog;

    internal sealed class InitialChecks
    {
        public static void CheckDbIsConfigured(bool checkConnections)
        {
        }
    }

    /// <summary>
    /// This only really needs to be used when something goes wrong and the connections need redefining
    /// </summary>
    internal sealed class SqlDialog
    {
        /// <summary>
        /// Returns the string built in the dialog only when the user confirms with OK; on Cancel or
        /// close it returns connectionString unchanged, which is empty by default.
        /// </summary>
        public static string GetUserConnectionString(String connectionString = "", String dialogTitle = "")
        {
            using (DataConnectionDialog dataConnectionDialog = new DataConnectionDialog())
            {
                // Registers the standard data sources so the dialog has providers to offer.
                DataSource.AddStandardDataSources(dataConnectionDialog);
                dataConnectionDialog.Title = dialogTitle;

                return DataConnectionDialog.Show(dataConnectionDialog) == DialogResult.OK ? dataConnectionDialog.ConnectionString : connectionString;
            }
        }
    }
}
