/*
 * Probes whether a SQL Server connection can be opened, using the main connection string from
 * settings or, when standbyServer is true, the standby one. It returns true only if the state
 * reaches Open, and the using block closes the connection again.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace BackgroundMusicSystem.Database
{
    sealed class CheckConnection
    {
        public static bool XCanConnect(bool standbyServer = false)
        {
            using (SqlConnection conn = new SqlConnection())
            {
                try
                {
                    conn.ConnectionString = standbyServer ? Properties.Settings.Default.Standby_Connection_String : Properties.Settings.Default.Database_Connection_String;
                    conn.Open();
                }
                catch (ArgumentException)
                {
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }

                return conn.State == ConnectionState.Open;
            }
        }
    }
}
