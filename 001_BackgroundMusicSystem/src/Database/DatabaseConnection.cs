/*
 * Opens SQL Server connections and builds command parameters. GetConnection and
 * GetConnectionBackup return unopened connections. _Open_Database_Connection opens a connection
 * the caller supplies, and falls back to the standby server when the primary fails and
 * LicenseSystem.Get_Failover_Flag() returns true. Three static fields carry state between calls:
 * whether the standby was used last, a display name for the server, and a time before which the
 * primary is not retried.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using NLog;

using BackgroundMusicSystem.License;

namespace BackgroundMusicSystem.Database
{
    
    sealed class DatabaseConnection
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetLogger("Database");

        /// <summary>
        /// Set true only when the standby opens; the primary opening or the standby failing sets it
        /// back to false. While it is true, the primary is skipped until TryAgainDate passes.
        /// </summary>
        public static bool IsConnectedToBackupDb = false;
        /// <summary>
        /// GetConnection and GetConnectionBackup write DataSource\Database here before any open;
        /// _Open_Database_Connection writes DataSource alone, after a successful open.
        /// </summary>
        public static string ConnectedDbServerName = String.Empty;
        /// <summary>
        /// Read only while IsConnectedToBackupDb is true; each primary failure sets it to 10
        /// seconds after the failure.
        /// </summary>
        public static DateTime TryAgainDate;

        /// <summary>
        /// Output parameter with no value; the caller reads its Value after the command runs.
        /// </summary>
        public static IDbDataParameter AddParameterWithReturn(IDbCommand command, string name, DbType type)
        {
            IDbDataParameter dbParam = command.CreateParameter();
            dbParam.ParameterName = name;
            dbParam.DbType = type;
            dbParam.Direction = ParameterDirection.Output;
            command.Parameters.Add(dbParam);
            return dbParam;
        }

        /// <summary>
        /// The DbType is left for the provider to infer from the value.
        /// </summary>
        public static void AddParameter(IDbCommand command, string name, object value)
        {
            IDbDataParameter dbParam = command.CreateParameter();
            dbParam.ParameterName = name;
            dbParam.Value = value;
            command.Parameters.Add(dbParam);
        }

        /// <summary>
        /// Typed parameter whose Value stays unset until the caller assigns it.
        /// </summary>
        public static void AddParameter(IDbCommand command, string name, DbType type)
        {
            IDbDataParameter dbParam = command.CreateParameter();
            dbParam.ParameterName = name;
            dbParam.DbType = type;
            command.Parameters.Add(dbParam);
        }

        public static void AddParameter(IDbCommand command, string name, object value, DbType type)
        {
            IDbDataParameter dbParam = command.CreateParameter();
            dbParam.ParameterName = name;
            dbParam.Value = value;
            dbParam.DbType = type;
            command.Parameters.Add(dbParam);
        }


        /// <summary>
        /// Only the primary string decides the result; an empty one gives null even if a standby
        /// string exists.
        /// </summary>
        public static DbProviderFactory GetFactory()
        {
            if (Properties.Settings.Default.Database_Connection_String.Length > 0)
            {
                return SqlClientFactory.Instance;
            }
            return null;
        }

        /// <summary>
        /// Returns null for an empty string. The name is recorded from the parsed string before any
        /// open, e.g. Data Source=srv;Initial Catalog=music gives srv\music.
        /// </summary>
        public static DbConnection GetConnection()
        {
            if (Properties.Settings.Default.Database_Connection_String.Length > 0)
            {
                SqlConnection conn = new SqlConnection(Properties.Settings.Default.Database_Connection_String);
                ConnectedDbServerName = conn.DataSource + "\\" + conn.Database;
                return conn;
            }
            return null;
        }

        public static DbConnection GetConnectionBackup()
        {
            if (Properties.Settings.Default.Standby_Connection_String.Length > 0)
            {
                SqlConnection conn = new SqlConnection(Properties.Settings.Default.Standby_Connection_String);
                ConnectedDbServerName = conn.DataSource + "\\" + conn.Database;
                return conn;
            }
            return null;
        }

        /// <summary>
        /// Any exception from Open is logged and turned into false, so none reaches the caller.
        /// </summary>
        public static bool OpenConnection(DbConnection connection)
        {
            try
            {
                connection.Open();
                return true;
            }
            catch (Exception exc)
            {
                Logger.Error(exc, "Could not open the database connection");
            }
            return false;
        }

        /// <summary>
        /// Leaves the caller's connection open on success; the caller owns it and must close it.
        /// </summary>
        public static bool _Open_Database_Connection(SqlConnection sqlConnection)
        {
            bool StandbyOperation = false;
            bool TryPrimaryDB = true;
             
            try
            {
                // An ArgumentException means a malformed string, and an InvalidOperationException
                // means the connection is already open or connecting; either one ends the call
                // with false.
                sqlConnection.ConnectionString = Properties.Settings.Default.Database_Connection_String;
            }
            catch (ArgumentException ax)
            {
                Logger.Error(ax);
                return false;
            }
            catch (InvalidOperationException ioex)
            {
                Logger.Error(ioex);
                return false;
            }



            // Example: the primary fails at T and the standby opens, so TryAgainDate is T+10s. A
            // call at T+5s goes straight to the standby, and a call at T+11s tries the primary
            // first.
            if (IsConnectedToBackupDb)
            {
                if (DateTime.Now > TryAgainDate)
                {
                    TryPrimaryDB = true;
                    StandbyOperation = false;
                }
                else
                {
                    TryPrimaryDB = false;
                    StandbyOperation = true;
                }
            }
            

            if (TryPrimaryDB)
            {
                try
                {
                    sqlConnection.Open();
                    IsConnectedToBackupDb = false;
                }
                catch (InvalidOperationException ioe)
                {
                    Logger.Error(ioe, "Database connection string configuration error - data source or server not specified");
                    // Each of the three catches blocks the primary for 10 seconds and sends
                    // control to the standby branch.
                    TryAgainDate = DateTime.Now.AddSeconds(10);
                    Logger.Error("BMS has blocked connection to the primary server until {0}", TryAgainDate);
                    StandbyOperation = true;
                }
                catch (SqlException qex)
                {
                    Logger.Error(qex);

                    TryAgainDate = DateTime.Now.AddSeconds(10);
                    Logger.Error("Connection error to primary database, connection blocked until {0}", TryAgainDate);
                    StandbyOperation = true;
                }
                catch (Exception exc)
                {
                    Logger.Error(exc, "Open_Database_Connection, Unable to connect to database");
                    TryAgainDate = DateTime.Now.AddSeconds(10);
                    Logger.Error("BMS has blocked connection to the primary server until {0}", TryAgainDate);
                    StandbyOperation = true;
                }
            }
            
            // Without the failover flag nothing is opened here, and the state check below returns
            // false.
            if (StandbyOperation)
            {
                if (LicenseSystem.Get_Failover_Flag())
                {
                    try
                    {
                        sqlConnection.ConnectionString = Properties.Settings.Default.Standby_Connection_String;
                    }
                    catch (ArgumentException ax)
                    {
                        Logger.Error("Standby connection string is invalid");
                        Logger.Error(ax);
                        return false;
                    }
                    catch (InvalidOperationException ioex)
                    {
                        Logger.Error(ioex);
                        return false;
                    }

                    try
                    {
                        sqlConnection.Open();
                        IsConnectedToBackupDb = true;
                    }
                    catch (Exception exc)
                    {
                        Logger.Error(exc, "!!!!! Open_Database_Connection, Unable to connect to standby database");
                        // Clearing the flag makes the next call try the primary at once, whatever
                        // TryAgainDate holds.
                        IsConnectedToBackupDb = false;
                        return false;
                    }
                   
                }
            }
            // The state check covers both branches; the recorded name has no database part, unlike
            // GetConnection.
            if (sqlConnection.State == ConnectionState.Open)
            {
                ConnectedDbServerName = sqlConnection.DataSource;
                return true;
            }
            return false;
        }
    }
}
