/*
 * Brings the database schema up to date in two separate ways. UpgradeDatabase hands SQL scripts
 * embedded in the executing assembly to DbUp against ConnectionString. UpgradeDatabase2 instead
 * runs loose .sql files from UpdateDirectory through DatabaseConnection and checks each against
 * the file names recorded in the SQLUpdates table. Each file in the folder is used once: applied,
 * recorded and deleted; skipped and deleted; or renamed to .failed.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using Dapper;
using DbUp;
using NLog;

namespace BackgroundMusicSystem.Database
{
    public class CheckUpgrade
    {
        /// <summary>
        /// Used only by UpgradeDatabase; UpgradeDatabase2 connects through DatabaseConnection
        /// instead.
        /// </summary>
        public string ConnectionString { get; set; }
        public string UpdateDirectory { get; set; }

        public void UpgradeDatabase()
        {
            var upgrader =
                DeployChanges.To
                    .SqlDatabase(ConnectionString)
                    .WithScriptsEmbeddedInAssembly(System.Reflection.Assembly.GetExecutingAssembly())
                    .LogToAutodetectedLog()
                    .LogToTrace()
                    .LogScriptOutput()
                    .Build();
            
            // PerformUpgrade runs the scripts not yet in DbUp's journal and reports failure
            // through the result rather than by throwing. A failed result is not acted on here.
            var result = upgrader.PerformUpgrade();

            // On success, MarkAsExecuted records every embedded script in the journal as run,
            // without running any of them.
            if (result.Successful)
                upgrader.MarkAsExecuted();
        }

        public void UpgradeDatabase2()
        {
            Logger logger = LogManager.GetLogger("CheckUpgrade");
            // A missing folder is a silent no-op.
            if (Directory.Exists(UpdateDirectory))
            {
                logger.Info("Checking {0} for SQL files...", UpdateDirectory);
                IEnumerable<string> files = Directory.EnumerateFiles(UpdateDirectory, "*.sql", SearchOption.TopDirectoryOnly);
                // Read once before the loop, so files applied during this pass are not added to
                // the list. When the read fails the list is empty, and every file in the folder is
                // treated as new.
                List<string> updates = SelectAllUpdates();
                using (var db = DatabaseConnection.GetConnection())
                {

                    // If the connection fails, no file is run, moved or deleted, so all of them
                    // are tried again on the next call.
                    if (DatabaseConnection.OpenConnection(db))
                    {
                        foreach (string file in files)
                        {
                            logger.Info("... {0} found", Path.GetFileName(file));
                            // The comparison uses the full path returned by the enumeration, which
                            // is also the value InsertUpdate stores. A file therefore counts as
                            // applied only under the same path and spelling.
                            if (!updates.Contains(file)) {
                                using (var command = db.CreateCommand())
                                {
                                    bool applied = false;
                                    // The whole file text is executed as a single command, so a
                                    // failure anywhere in it leaves applied false for the entire
                                    // file.
                                    command.CommandText = File.ReadAllText(file);
                                    try
                                    {
                                        command.ExecuteNonQuery();
                                        applied = true;
                                    }
                                    catch (Exception exception)
                                    {
                                        logger.Error(exception);
                                    }

                                    if (applied)
                                    {
                                        // The history row is written on a separate connection. If
                                        // that insert fails it is only logged, and the .sql file
                                        // is still deleted.
                                        InsertUpdate(file);
                                        try
                                        {
                                            File.Delete(file);
                                        }
                                        catch (Exception exception)
                                        {
                                            logger.Error(exception);
                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // Renaming drops the .sql extension:
                                            // C:\Updates\007.sql becomes C:\Updates\007.failed.
                                            // The *.sql filter no longer matches it, so a failing
                                            // script is not retried.
                                            File.Move(file, Path.Combine(Path.GetDirectoryName(file) ?? string.Empty, Path.GetFileNameWithoutExtension(file) + ".failed"));
                                        }
                                        catch (Exception exception)
                                        {
                                            logger.Error(exception);
                                        }
                                    }
                                }
                            }  else
                            {
                                try
                                {
                                    // Already recorded, so the file is removed without being run
                                    // again.
                                    File.Delete(file);
                                }
                                catch (Exception exception)
                                {
                                    logger.Error(exception);
                                }
                            }
                        }
                    }
                }
            }
        }

        private static void InsertUpdate(string Filename)
        {
            Logger logger = LogManager.GetLogger("InsertUpdate");
            using (var db = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(db))
                {
                    logger.Info("Logging that " + Filename + " has been applied to the database");
                    using (var command = db.CreateCommand())
                    {
                        command.CommandText = "INSERT INTO SQLUpdates (FileName, Applied) VALUES (@Filename, @Applied)";
                        DatabaseConnection.AddParameter(command, "@Filename", Filename);
                        // Stamped with the local time of the machine running the upgrade.
                        DatabaseConnection.AddParameter(command, "@Applied", DateTime.Now);
                        try
                        {
                            command.ExecuteNonQuery();
                        }
                        catch (Exception exception)
                        {
                            logger.Error(exception, "Could not insert SQL Update history for " + Filename); 
                        }
                    }
                }
            }
        }

        private static List<string> SelectAllUpdates()
        {
            Logger logger = LogManager.GetLogger("SelectAllUpdated");
            using (var db = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(db))
                    try
                    {
                        return db.Query<string>("SELECT Filename FROM SQLUpdates").AsList();
                    }
                    catch (Exception exception)
                    {
                        logger.Error(exception, "Could not select existing SQL updates from the database"); 
                    }
            }

            // Reached when the connection does not open or the query throws; callers cannot tell
            // this apart from a table with no rows.
            return new List<string>();
        }
    }
}
