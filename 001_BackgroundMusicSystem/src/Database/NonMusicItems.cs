using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using BackgroundMusicSystem.Database.Model;
using BackgroundMusicSystem.Import.Model;
using Dapper;
using EvteRio.Windows.iGridLib;

namespace BackgroundMusicSystem.Database
{
    /// <summary>
    /// The announcements ("non-music items"): lookups, the choice of the next announcement of a
    /// category, the play history and the import of single announcements.
    /// </summary>
    internal sealed class NonMusicItems
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetLogger("Database");

        /// <summary>
        /// A message row with the last time it was chosen or played in the zone (null when never)
        /// and the number of its choices there that have not played yet.
        /// </summary>
        private class MessageCandidate : CommercialMessage
        {
            public DateTime? LastPlayed { get; set; }
            public int Waiting { get; set; }
        }

        #region --Select Message--
        /// <summary>
        /// Returns null when no message has this id or the database cannot be reached.
        /// </summary>
        public static CommercialMessage Select_Message(Guid messageId)
        {
            return QueryFirst<CommercialMessage>("SELECT * FROM messages WHERE ID = @messageId", new { messageId });
        }

        /// <summary>
        /// Finds the message by the name of its audio file.
        /// </summary>
        public static CommercialMessage Select_Message(string audioFilename)
        {
            return QueryFirst<CommercialMessage>("SELECT * FROM messages WHERE AudioFilename = @audioFilename", new { audioFilename });
        }
        #endregion

        #region --Choose Message--
        /// <summary>
        /// Picks the message of the category that may play at the given time: its weekday is
        /// ticked, the time of day (HHMM) lies between todStart and todEnd, the day of the year
        /// (MMDD) between seasonalDateStart and seasonalDateEnd (both ranges may wrap round), and
        /// the date between commenceDate and expireDate where set. Of those, the one least
        /// recently chosen or played in the zone wins, one chosen and still waiting in the playlist
        /// counting as the most recent. Guid.Empty when none may play.
        /// </summary>
        public static Guid GetNonMusicItem(Guid categoryId, Guid zoneId, DateTime time)
        {
            const string sql = @"SELECT messages.*,
                                    (SELECT MAX(COALESCE(message_history.playdate, message_history.ScheduledDate)) FROM message_history
                                     WHERE message_history.fk_message_id = messages.ID AND message_history.fk_zone_id = @zoneId) AS LastPlayed,
                                    (SELECT COUNT(*) FROM message_history
                                     WHERE message_history.fk_message_id = messages.ID AND message_history.fk_zone_id = @zoneId AND message_history.Played = @played) AS Waiting
                                 FROM messages WHERE fk_message_categories_id = @categoryId";

            List<MessageCandidate> candidates;
            using (DbConnection conn = DatabaseConnection.GetConnection())
            {
                if (conn == null || !DatabaseConnection.OpenConnection(conn))
                    return Guid.Empty;
                try
                {
                    candidates = conn.Query<MessageCandidate>(sql, new { categoryId, zoneId, played = false }).ToList();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    return Guid.Empty;
                }
            }

            var chosen = candidates
                .Where(message => Is_Allowed(message, time))
                .OrderBy(message => message.Waiting > 0)
                .ThenBy(message => message.LastPlayed ?? DateTime.MinValue)
                .FirstOrDefault();

            return chosen?.ID ?? Guid.Empty;
        }

        /// <summary>
        /// True when the message's days, time of day, season and commence/expire dates all allow
        /// it at the given time.
        /// </summary>
        private static bool Is_Allowed(CommercialMessage message, DateTime time)
        {
            bool dayAllowed;
            switch (time.DayOfWeek)
            {
                case DayOfWeek.Monday: dayAllowed = message.Monday; break;
                case DayOfWeek.Tuesday: dayAllowed = message.Tuesday; break;
                case DayOfWeek.Wednesday: dayAllowed = message.Wednesday; break;
                case DayOfWeek.Thursday: dayAllowed = message.Thursday; break;
                case DayOfWeek.Friday: dayAllowed = message.Friday; break;
                case DayOfWeek.Saturday: dayAllowed = message.Saturday; break;
                default: dayAllowed = message.Sunday; break;
            }
            if (!dayAllowed)
                return false;

            if (!In_Range(time.Hour * 100 + time.Minute, message.todStart, message.todEnd))
                return false;

            if (!In_Range(time.Month * 100 + time.Day, message.seasonalDateStart, message.seasonalDateEnd))
                return false;

            if (message.commenceDate.HasValue && time < message.commenceDate.Value)
                return false;

            if (message.expireDate.HasValue && time > message.expireDate.Value)
                return false;

            return true;
        }

        /// <summary>
        /// Inclusive range; a start after the end wraps round (2200 to 0600 covers the night).
        /// </summary>
        private static bool In_Range(int value, int start, int end)
        {
            return start <= end ? value >= start && value <= end : value >= start || value <= end;
        }
        #endregion

        #region --Message History--
        /// <summary>
        /// Records that the message was put into the zone's playlist (not played yet).
        /// </summary>
        public static void logMessageSelected(Guid messageId, Guid zoneId)
        {
            Execute("INSERT INTO message_history (Id, fk_message_id, fk_zone_id, ScheduledDate, Played) VALUES (@Id, @messageId, @zoneId, @now, @played)",
                new { Id = Guid.NewGuid(), messageId, zoneId, now = DateTime.Now, played = false });
        }

        /// <summary>
        /// Marks the message's open selection in the zone as played now; a message that was
        /// never selected (an exact-time or inserted one) gets a new played row.
        /// </summary>
        public static void logMessagePlayed(Guid messageId, Guid zoneId)
        {
            var now = DateTime.Now;
            var openId = QueryFirst<Guid?>(@"SELECT Id FROM message_history WHERE fk_message_id = @messageId AND fk_zone_id = @zoneId AND Played = @played
                                             ORDER BY ScheduledDate ASC", new { messageId, zoneId, played = false });
            if (openId.HasValue)
            {
                Execute("UPDATE message_history SET playdate = @now, Played = @played WHERE Id = @Id", new { now, played = true, Id = openId.Value });
            }
            else
            {
                Execute("INSERT INTO message_history (Id, fk_message_id, fk_zone_id, ScheduledDate, playdate, Played) VALUES (@Id, @messageId, @zoneId, @now, @now, @played)",
                    new { Id = Guid.NewGuid(), messageId, zoneId, now, played = true });
            }
        }
        #endregion

        /// <summary>
        /// The category's volume offset in dB; 0 when the category is unknown.
        /// </summary>
        public static float GetCategoryLevelOffset(Guid categoryId)
        {
            var category = DBRoutines.Select_Message_Category(categoryId);
            return category == null ? 0f : (float)category.VolumeOffset;
        }

        /// <summary>
        /// Applies an import file to the messages table: an enabled one is inserted or updated
        /// (matched on its audio file name) in the import folder's category, a disabled one is
        /// removed.
        /// </summary>
        public static void UpsertMessageApi(Guid categoryId, CommercialImport import)
        {
            if (import == null || string.IsNullOrEmpty(import.AudioFilename))
                return;

            if (!import.Enabled)
            {
                Execute("DELETE FROM messages WHERE AudioFilename = @AudioFilename", new { import.AudioFilename });
                return;
            }

            var existing = Select_Message(import.AudioFilename);
            var parameters = new
            {
                Id = existing?.ID ?? Guid.NewGuid(),
                categoryId,
                Title = string.IsNullOrEmpty(import.Title) ? import.AudioFilename : import.Title,
                import.AudioFilename,
                import.CueMarkerStart,
                import.CueMarkerMix,
                import.LevelReference,
                import.commenceDate,
                import.expireDate,
                import.Monday, import.Tuesday, import.Wednesday, import.Thursday, import.Friday, import.Saturday, import.Sunday,
                import.todStart, import.todEnd, import.seasonalDateStart, import.seasonalDateEnd,
                Local = true,
            };

            Execute(existing == null
                ? @"INSERT INTO messages (ID, fk_message_categories_id, Title, AudioFilename, CueMarkerStart, CueMarkerMix, LevelReference, commenceDate, expireDate,
                        Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday, todStart, todEnd, seasonalDateStart, seasonalDateEnd, Local)
                    VALUES (@Id, @categoryId, @Title, @AudioFilename, @CueMarkerStart, @CueMarkerMix, @LevelReference, @commenceDate, @expireDate,
                        @Monday, @Tuesday, @Wednesday, @Thursday, @Friday, @Saturday, @Sunday, @todStart, @todEnd, @seasonalDateStart, @seasonalDateEnd, @Local)"
                : @"UPDATE messages SET fk_message_categories_id = @categoryId, Title = @Title, CueMarkerStart = @CueMarkerStart, CueMarkerMix = @CueMarkerMix,
                        LevelReference = @LevelReference, commenceDate = @commenceDate, expireDate = @expireDate, Monday = @Monday, Tuesday = @Tuesday,
                        Wednesday = @Wednesday, Thursday = @Thursday, Friday = @Friday, Saturday = @Saturday, Sunday = @Sunday, todStart = @todStart,
                        todEnd = @todEnd, seasonalDateStart = @seasonalDateStart, seasonalDateEnd = @seasonalDateEnd WHERE ID = @Id", parameters);
        }

        #region --Grids--
        /// <summary>
        /// Fills the drop-down with the message categories (value Id, text Name).
        /// </summary>
        public static void MessageCategoriesToGridCombo(iGDropDownList combo)
        {
            combo.Items.Clear();
            IEnumerable<message_category> categories;
            try
            {
                categories = MessageCategories.Select_Message_Categories();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return;
            }
            if (categories == null)
                return;
            foreach (var category in categories.OrderBy(c => c.Name))
            {
                combo.Items.Add(category.Id, category.Name);
            }
        }

        /// <summary>
        /// Loads the import folders into the grid's id, FolderPath and fk_message_categories_id
        /// columns.
        /// </summary>
        public static void ImportFoldersToGrid(iGrid grid)
        {
            grid.Rows.Clear();
            using (DbConnection conn = DatabaseConnection.GetConnection())
            {
                if (conn == null || !DatabaseConnection.OpenConnection(conn))
                    return;
                try
                {
                    foreach (var folder in conn.Query<import_folder>("SELECT Id, FolderPath, fk_message_categories_id FROM import_folders"))
                    {
                        var row = grid.Rows.Add();
                        row.Cells["id"].Value = folder.Id;
                        row.Cells["FolderPath"].Value = folder.FolderPath;
                        row.Cells["fk_message_categories_id"].Value = folder.fk_message_categories_id;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }
        }
        #endregion

        private static T QueryFirst<T>(string sql, object param)
        {
            using (DbConnection conn = DatabaseConnection.GetConnection())
            {
                if (conn != null && DatabaseConnection.OpenConnection(conn))
                {
                    try
                    {
                        return conn.Query<T>(sql, param).FirstOrDefault();
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                    }
                }
            }
            return default(T);
        }

        private static void Execute(string sql, object param)
        {
            using (DbConnection conn = DatabaseConnection.GetConnection())
            {
                if (conn != null && DatabaseConnection.OpenConnection(conn))
                {
                    try
                    {
                        conn.Execute(sql, param);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                    }
                }
            }
        }
    }
}
