/*
 * Writes one row per update outcome to the updateLog table, stamped with the local time of the
 * call.
 */
using System;
using BackgroundMusicSystem.Database;

namespace BackgroundMusicSystem.Updater
{
    internal sealed class UpdateLog
    {

        /// <summary>
        /// Values are distinct powers of two, from Music at 1 up to Wheel at 16.
        /// </summary>
        public enum update_type { Music = 1, Commercial = 2, Time_Schedule = 4, Channel = 8, Wheel = 16 }

        public static void CreateUpdateLogEvent(update_type update_type, short result, string object_id )
        {
            using (var conn = DatabaseConnection.GetConnection())
            {
                // If the connection cannot be opened, nothing is written and the caller is not
                // told.
                if (DatabaseConnection.OpenConnection(conn) == true)
                {
                    const string insertstmt = "INSERT INTO updateLog (update_type, result, object_id, update_time) VALUES (@update_type, @result, @object_id, @update_time)";
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = insertstmt;
                        
                        // Values go in as named parameters rather than being spliced into the SQL
                        // text.
                        DatabaseConnection.AddParameter(cmd, "@update_type", update_type);
                        DatabaseConnection.AddParameter(cmd, "@result", result);
                        DatabaseConnection.AddParameter(cmd, "@object_id", object_id);
                        DatabaseConnection.AddParameter(cmd, "@update_time", DateTime.Now);
                        
                        // A failed insert is swallowed, so the caller gets no error from
                        // ExecuteNonQuery.
                        try
                        {
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }
    }
}
