using System;
using System.Data.Common;
using Dapper;

namespace BackgroundMusicSystem.Database
{
    /// <summary>
    /// The override player's playlists.
    /// </summary>
    internal sealed class Override
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetLogger("Override Player");

        /// <summary>
        /// Deletes the override playlist with its songs. False when the database cannot be
        /// reached or the delete fails.
        /// </summary>
        public static bool DeleteOverrideChannel(Guid channelId)
        {
            using (DbConnection conn = DatabaseConnection.GetConnection())
            {
                if (conn != null && DatabaseConnection.OpenConnection(conn))
                {
                    try
                    {
                        conn.Execute("DELETE FROM override_channel_songs WHERE fk_override_channel_id = @channelId", new { channelId });
                        conn.Execute("DELETE FROM override_channel WHERE Id = @channelId", new { channelId });
                        return true;
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                    }
                }
            }
            return false;
        }
    }
}
