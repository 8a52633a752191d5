namespace BackgroundMusicSystem.Database.BackupToLocal
{
    using System;
    using System.Data.SqlClient;
    using System.IO;

    public class BackupToLocalDb
    {
        #region Instance Variables
        private const string AppFolder = "BMS 8.0";

        public String ConnectionStringSQL { get; set; }

        public String ConnectionStringLocalDB { get; set; }

        #endregion Instance Variables

        /// <summary>
        /// Backs up the SQL database named in ConnectionStringSQL to a fixed file, then restores
        /// that file into the LocalDB instance under the same name.
        /// </summary>
        public void BackupDatabase()
        {
            String backupFolder;
            String appDataFolder;

            //  get the location for the backup
            backupFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Galmedex Systems Limited",
                AppFolder, "Backup");
            // CreateDirectory also creates missing parent folders.
            if (!Directory.Exists(backupFolder))
            {
                Directory.CreateDirectory(backupFolder);
            }
            // The same fixed file name is used on every run, so the last run's file is deleted
            // first: the restore reads the first backup set in the file.
            appDataFolder = Path.Combine(backupFolder, "BMSDatabase.bak");
            File.Delete(appDataFolder);

            //  Connect to a our SQL database
            SqlConnection myConn = new SqlConnection() { ConnectionString = ConnectionStringSQL };
            // The database name comes from the connection string's Initial Catalog, so the backup
            // and the restore both use the name given there.
            String dbname = myConn.Database;
            myConn.Open();
            myConn.CreateCommand();

            //  Backup our SQL database to a file
            SqlCommand myCommand = new SqlCommand(@"BACKUP DATABASE @dbname TO DISK = @disk", myConn);
            myCommand.Parameters.AddWithValue("@dbname", dbname);
            myCommand.Parameters.AddWithValue("@disk", appDataFolder);
            // Runs before the LocalDB connection is opened, so the restore always reads the file
            // this backup wrote.
            myCommand.ExecuteNonQuery();
            myConn.Close();

            //  Connect to the LocalDB database
            SqlConnection myConnLocalDB = new SqlConnection() { ConnectionString = ConnectionStringLocalDB };
            // The LocalDB instance must be able to read the backup folder for the restore to
            // succeed.
            myConnLocalDB.Open();

            using (SqlCommand cmdLocal = new SqlCommand())
            {
                cmdLocal.Connection = myConnLocalDB;
                // An existing database with the same name in LocalDB is not replaced by this
                // statement, because no REPLACE option is given.
                cmdLocal.CommandText = @"RESTORE DATABASE @dbname FROM DISK = @disk";
                cmdLocal.Parameters.AddWithValue("@dbname", dbname);
                cmdLocal.Parameters.AddWithValue("@disk", appDataFolder);
                cmdLocal.ExecuteNonQuery();
            }
            myConnLocalDB.Close();
        }
    }
}
