/*
 * Wraps the music system's SQL reads and writes in static methods, most of which take a fresh
 * connection from DatabaseConnection, open it, run one or a few statements and dispose it before
 * returning. Reads map rows onto model types through Dapper or, for a full song, deserialize a
 * JSON document built by the server. Writes build provider commands through
 * DatabaseConnection.GetFactory and bind values with DatabaseConnection.AddParameter. Most
 * failures are logged and swallowed, so reads come back as null, Guid.Empty or false and writes
 * return silently. The only shared state is the static logger; doesFileExist and doesArtistExist
 * instead run on the caller's connection and transaction.
 */
using BackgroundMusicSystem.Database.Model;
using BackgroundMusicSystem.Database.Utils;
using BackgroundMusicSystem.Tools;
using Dapper;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Text;

namespace BackgroundMusicSystem.Database
{
    /// <summary>
    /// A stateless holder of static data-access methods; no method here calls another public method
    /// of the class, so each can be called on its own, and all of them share only the Logger below.
    /// </summary>
    internal sealed class DBRoutines
    {

        #region Message Categories
        /// <summary>
        /// One named logger shared by every method; each catch block writes its exception here at
        /// Error level, and for the swallowed failures that entry is the only trace the error
        /// leaves.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetLogger("Database");

        #region --Select Message Category--
        /// <summary>
        /// Selects a message category given a Guid ID.
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static message_category Select_Message_Category(Guid Id)
        {
            // The using block disposes the connection on every return path, including the early
            // null returns.
            using (var connection = DatabaseConnection.GetConnection())
            {
                // OpenConnection reports failure as false rather than throwing, so an unreachable
                // database yields null here, the same result as an unknown Id.
                if (DatabaseConnection.OpenConnection(connection))
                {
                    try
                    {
                        // SingleOrDefault gives null when no row matches and throws when more than
                        // one does; that exception is caught below, so duplicate Ids also come
                        // back as null.
                        var message_category = connection.Query<message_category>("SELECT Id, Name, VolumeOffset FROM message_categories WHERE Id = @ID",
                            new { ID = Id }).SingleOrDefault();
                        return message_category;
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                        return null;
                    }
                }
                else
                    return null;
            }

        }
        #endregion

        #region --Select Song--
        /// <summary>
        /// Select a song from the database. Also retrieves its characteristics, channels and play history.
        /// </summary>
        /// <returns></returns>
        public static song Select_Song(Guid songID)
        {
            using (var connection = DatabaseConnection.GetConnection())
            {
                // A connection that does not open returns null before any command is built.
                if (!DatabaseConnection.OpenConnection(connection))
                {
                    return null;
                }
                // This method drives a raw provider command instead of Dapper because the result
                // is JSON text to be reassembled, not columns to map.
                using (var command = DatabaseConnection.GetFactory().CreateCommand())
                {
                    command.Connection = connection;

                    // The server builds the whole song as one JSON object: FOR JSON PATH with
                    // WITHOUT_ARRAY_WRAPPER drops the outer array, and each JSON_QUERY wraps a
                    // nested FOR JSON subquery so Characteristics, Channels and History arrive as
                    // real JSON arrays rather than escaped strings. Characteristics are ordered by
                    // list number, channels by name, and History holds at most the 100 newest rows
                    // with Played = 1, newest first.
                    command.CommandText = @"SELECT sng.Id as Id, sng.Title, Title2, Artist1, Artist2, Artist3, AudioFileName
                                          , sng.CueMarkerStart
                                          , sng.CueMarkerMix
                                          , sng.CueMarkerIntro
                                          , sng.LevelReference
                                          , sng.[Priority]
                                          , sng.[Year]
                                          , sng.[commenceDate]
                                          , sng.[expireDate]
                                          , sng.[todStart]
                                          , sng.[todEnd]
                                          , sng.[seasonalDateStart]
                                          , sng.[seasonalDateEnd]
                                          , sng.InfoText
                                          , sng.LastAudioUpdate
                                          , sng.LastDataUpdate
                                          , sng.UserDef1
                                          , sng.UserDef2
                                          , sng.UserDef3
                                          , sng.UserDef4
                                          , sng.UserDef5
                                          , sng.UserDef6
                                          , sng.UserDef7
                                          , sng.UserDef8
                                          , sng.UserDef9
                                          , sng.UserDef10
                                          , sng.CreationDate
                                          , sng.Monday
                                          , sng.Tuesday
                                          , sng.Wednesday
                                          , sng.Thursday
                                          , sng.Friday
                                          , sng.Saturday
                                          , sng.Sunday
                                          , sng.AudioChecksum
                                          , sng.[Local]
                                          , sng.Active
                                          , JSON_QUERY((
												SELECT [fk_characteristic_id] as [id], characteristic_lists.[ListNumber] as [ListNumber], characteristic_lists.[Name] as [ListName], characteristics.[Name] as [Name]
												FROM song_characteristics 
												JOIN characteristics on song_characteristics.fk_characteristic_Id = characteristics.Id
												JOIN characteristic_lists on characteristics.fk_characteristic_list_Id = characteristic_lists.Id
												WHERE sng.Id = song_characteristics.fk_song_Id
                                                ORDER BY characteristic_lists.ListNumber ASC
												FOR JSON PATH
					                        )) AS [Characteristics]
                                        , JSON_QUERY((
												SELECT fk_channel_id as [id], channel.[Name] as [Name]
												FROM channel_songs 
												JOIN channel on channel_songs.fk_channel_Id = channel.Id
												WHERE sng.Id = channel_songs.fk_song_Id
                                                ORDER BY channel.[Name] ASC
												FOR JSON PATH
					                        )) AS [Channels]
                                       , JSON_QUERY((
												SELECT TOP 100 [song_history].Id as Id, fk_zone_id as [ZoneId], zones.[Name] as [ZoneName], song_history.playdate
												FROM song_history 
												JOIN zones on song_history.fk_zone_Id = zones.Id
												WHERE sng.Id = song_history.fk_song_Id
												AND song_history.Played = 1
                                                ORDER BY song_history.playdate DESC
												FOR JSON PATH
					                        )) AS [History]
                                        FROM songs AS sng
                                        WHERE ID = @Id
                                        FOR JSON PATH, WITHOUT_ARRAY_WRAPPER;";
                    // Binding songID as @Id keeps the Guid out of the SQL text.
                    DatabaseConnection.AddParameter(command, "@Id", songID);
                    // SQL Server can split a long FOR JSON result across several rows of a single
                    // column, so the pieces are gathered here and joined in read order.
                    var sb = new StringBuilder();
                    // ExecuteReader and the reads below sit outside the try, so a SQL error at
                    // this point reaches the caller instead of becoming null.
                    var reader = command.ExecuteReader();
                    // With no matching song the text becomes [] instead of staying empty.
                    if (!reader.HasRows)
                    {
                        sb.Append("[]");
                    }

                    // Each row carries the next fragment in column 0; appending them in order
                    // rebuilds the one JSON document.
                    while (reader.Read())
                    {
                        sb.Append(reader.GetValue(0).ToString());
                    }
                    // Close releases the result set before the text is parsed.
                    reader.Close();

                    string rawJson = sb.ToString();
                    try
                    {
                        // Json.NET maps the object's properties, including the three nested
                        // arrays, onto the song model by name; any parsing or mapping error is
                        // logged and null returned.
                        return JsonConvert.DeserializeObject<song>(rawJson);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                        return null;
                    }

                }
            }
        }
        /// <summary>
        /// Selects a song given a Song ID.
        /// </summary>
        /// <param name="songId"></param>
        /// <returns></returns>
        public static song Select_Song_X(Guid songId)
        {
            using (var connection = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(connection))
                {
                    try
                    {
                        // Reads only the songs row with SELECT *, letting Dapper fill properties
                        // whose names match columns; unlike Select_Song it does not load
                        // characteristics, channels or play history.
                        var song = connection.Query<song>("SELECT * FROM songs WHERE ID = @ID",
                            new { ID = songId }).SingleOrDefault();
                        return song;
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                        return null;
                    }
                }
                else
                    return null;
            }

        }
        #endregion
        /// <summary>
        /// Get simplified list of channels
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<channel> Get_Channel_List()
        {
            using (var connection = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(connection))
                {
                    try
                    {
                        // ToList runs the query while the connection is still open, so the
                        // returned list stays usable after disposal. No rows gives an empty list,
                        // while a failure gives null, so callers can tell the two apart.
                        var channels = connection.Query<channel>("SELECT * FROM channel").ToList();
                        return channels;
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                        return null;
                    }
                }
                else
                    return null;
            }

        }
        /// <summary>
        /// Get simplified list of zones
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<SimpleZone> Get_Zone_List()
        {
            using (var connection = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(connection))
                {
                    try
                    {
                        // Only Name and ID are selected, and Dapper matches them to SimpleZone
                        // properties by name without regard to case.
                        var zones = connection.Query<SimpleZone>("Select Name, ID FROM Zones").ToList();
                        return zones;
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                        return null;
                    }
                }
                else
                    return null;
            }

        }

        /// <summary>
        /// Select Channel
        /// </summary>
        /// <param name="id">channel Id</param>
        public static channel Select_Channel(Guid id)
        {
            // Logged at Debug level before connecting, so the request is recorded even when the
            // connection then fails.
            Logger.Debug("Select Channel [{0}]", id);
            using (var connection = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(connection))
                {
                    try
                    {
                        // Null for an unknown Id; more than one matching row throws inside
                        // SingleOrDefault and also ends as null through the catch.
                        return connection.Query<channel>("Select * FROM channel WHERE Id = @ID", new { ID = id }).SingleOrDefault();
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                        return null;
                    }
                }
                else
                    return null;
            }

        }

        /// <summary>
        /// Save a Channel
        /// </summary>
        /// <param name="channel"></param>
        public static void Save_Channel(channel channel)
        {
            // channel is dereferenced here before anything else, so a null argument throws
            // NullReferenceException to the caller instead of being logged.
            Logger.Debug($@"Save Channel {channel.Id}/{channel.Name}");
            using (var connection = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(connection))
                {
                    // Rewrites the name and every rule column of the row matched by Id; the Id
                    // itself never changes, and an Id with no row updates nothing and raises no
                    // error.
                    var sql = @"UPDATE channel SET 
					    Name = @Name,
						setAttrib_1_amount = @setAttrib_1_amount,
						setAttrib_2_amount = @setAttrib_2_amount,
						setAttrib_3_amount = @setAttrib_3_amount,
						setAttrib_4_amount = @setAttrib_4_amount,
						setAttrib_1_breakable = @setAttrib_1_breakable,
						setAttrib_2_breakable = @setAttrib_2_breakable,
						setAttrib_3_breakable = @setAttrib_3_breakable,
						setAttrib_4_breakable = @setAttrib_4_breakable,
						seasonalRestriction_breakable = @seasonalRestriction_breakable,
						dayRestrictions_breakable = @dayRestrictions_breakable,
						timeRestrictions_breakable = @timeRestrictions_breakable,
						last_play_song_rule_on = @last_play_song_rule_on,
						last_play_song_rule_days = @last_play_song_rule_days,
						last_play_song_rule_mins = @last_play_song_rule_mins,
						yesterday_artist_rule_on = @yesterday_artist_rule_on,
						yesterday_artist_rule_mins = @yesterday_artist_rule_mins,
						yesterday_song_rule_on = @yesterday_song_rule_on,
						yesterday_song_rule_mins = @yesterday_song_rule_mins
					    WHERE ID = @Id";

                    using (var command = DatabaseConnection.GetFactory().CreateCommand())
                    {
                        // If the provider returns no command, the method does nothing.
                        if (command != null)
                        {
                            command.CommandText = sql;
                            command.Connection = connection;
                            // ToSqlParamsArray has to supply a parameter for each @ name in the
                            // statement, @Id included; a missing one makes ExecuteNonQuery fail,
                            // and that failure is only logged.
                            var sqlParams = channel.ToSqlParamsArray();
                            command.Parameters.AddRange(sqlParams);
                            try
                            {
                                command.ExecuteNonQuery();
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

        /// <summary>
        /// Adds a channel row with just its Id and Name; the rule columns written by Save_Channel
        /// are left to whatever the table provides. A duplicate Id or any other database error is
        /// logged and not rethrown.
        /// </summary>
        public static void Insert_Channel(Guid id, string Name)
        {
            Logger.Debug(@"Insert Channel, {0}/{1}", id, Name);
            using (var connection = DatabaseConnection.GetConnection())
            {
                if (!DatabaseConnection.OpenConnection(connection))
                {
                    return;
                }
                using (var command = DatabaseConnection.GetFactory().CreateCommand())
                {
                    if (command != null)
                    {
                        // Both values are bound as parameters, so Name can hold any characters
                        // without altering the statement.
                        command.CommandText = "INSERT INTO channel (Id, Name) VALUES (@Id, @Name)";
                        command.Connection = connection;
                        DatabaseConnection.AddParameter(command, "@Id", id);
                        DatabaseConnection.AddParameter(command, "@Name", Name);
                        try
                        {
                            command.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Update the channel with songs
        /// </summary>
        public static void UpdateChannelSongs(Guid channelId, IEnumerable<Guid> songIds)
        {
            Logger.Debug(@"Update channel songs, {0}", channelId);
            using (var connection = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(connection))
                {
                    // One transaction spans all the inserts for this channel.
                    var factory = DatabaseConnection.GetFactory();
                    // BeginTransaction sits outside any try, so a failure to start the transaction
                    // escapes to the caller.
                    var transaction = connection.BeginTransaction();
                    // This method only inserts: existing channel_songs rows stay, so replacing a
                    // channel's list takes DeleteAllSongsInChannel first, and a song Id already
                    // linked gets a second row unless a table constraint rejects it.
                    foreach (var songId in songIds)
                    {
                        using (var command = factory.CreateCommand())
                        {
                            if (command != null)
                            {
                                command.CommandText =
                                    "INSERT INTO channel_songs (id, fk_channel_id, fk_song_id) VALUES (@id, @fk_channelID, @fk_songID)";
                                command.Connection = connection;
                                command.Transaction = transaction;
                                // Each link row gets its own new Guid as primary key.
                                DatabaseConnection.AddParameter(command, "@id", Guid.NewGuid());
                                DatabaseConnection.AddParameter(command, "@fk_channelID", channelId);
                                DatabaseConnection.AddParameter(command, "@fk_songID", songId);
                                try
                                {
                                    command.ExecuteNonQuery();
                                }
                                catch (Exception ex)
                                {
                                    // A failing insert is logged and the loop moves on to the next
                                    // song, so the commit below still runs for the others.
                                    Logger.Error(ex);
                                }
                            }
                        }
                    }
                    try
                    {
                        // Commit makes the successful inserts visible together; an empty songIds
                        // sequence commits a transaction with no work in it.
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                    }

                }
            }
        }

        /// <summary>
        /// Trash all songs in a channel
        /// </summary>
        public static void DeleteAllSongsInChannel(Guid channelId)
        {
            Logger.Debug(@"Delete all songs in channel, {0}", channelId);
            using (var connection = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(connection))
                {
                    using (var command = DatabaseConnection.GetFactory().CreateCommand())
                    {
                        if (command != null)
                        {
                            // Removes only the channel-to-song link rows; the songs themselves and
                            // the channel row stay.
                            command.CommandText = "DELETE FROM channel_songs WHERE fk_channel_id = @id";
                            command.Connection = connection;
                            DatabaseConnection.AddParameter(command, "@id", channelId);
                            try
                            {
                                command.ExecuteNonQuery();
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

        /// <summary>
        /// Delete a channel
        /// </summary>
        public static void Delete_Channel(Guid id)
        {
            Logger.Debug(@"Delete channel, {0}", id);
            using (var connection = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(connection))
                {
                    using (var command = DatabaseConnection.GetFactory().CreateCommand())
                    {
                        if (command != null)
                        {
                            // Deletes only the channel row; this method issues no delete for the
                            // channel's channel_songs links, and any database error is logged and
                            // swallowed.
                            command.CommandText = "DELETE FROM channel WHERE Id = @id";
                            command.Connection = connection;
                            DatabaseConnection.AddParameter(command, "@id", id);
                            try
                            {
                                command.ExecuteNonQuery();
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

        /// <summary>
        /// Get a list of all wheels
        /// </summary>
        /// <returns>List&lt;Wheel&gt;</returns>
        public static IEnumerable<Wheel> GetAllWheels()
        {
            Logger.Debug("GetAllWheels");
            using (var connection = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(connection))
                {
                    try
                    {
                        // Only Id and Name are read, sorted by Name ascending.
                        var wheels = connection
                            .Query<Wheel>("SELECT Id, Name FROM message_wheels ORDER BY Name ASC").ToList();
                        return wheels;
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                    }
                }
                // Reached both when the connection does not open and when the query throws, since
                // the catch above does not return.
                return null;
            }
        }

        /// <summary>
        /// Check if filename exists
        /// </summary>
        /// <param name="sFileName"></param>
        /// <param name="connection"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public static bool doesFileExist(string sFileName, DbConnection connection, DbTransaction transaction)
        {
            // COUNT gives how many songs already use this exact file name.
            var sSQL = "SELECT COUNT(AudioFilename) FROM songs WHERE AudioFilename = @File";
            object scalar = null;
            // Runs on the caller's connection and transaction, so the check sees rows the caller
            // has inserted but not yet committed; the connection has to be open already, and it is
            // not disposed here.
            using (DbCommand dbCommand = connection.CreateCommand())
            {
                dbCommand.Transaction = transaction;
                dbCommand.CommandText = sSQL;
                DatabaseConnection.AddParameter(dbCommand, "@File", sFileName);
                try
                {
                    scalar = dbCommand.ExecuteScalar();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }

            // Convert.ToBoolean turns a nonzero count into true: a count of 2 gives true and 0
            // gives false. A failed query leaves scalar null, which also reads as false.
            return (scalar != null) && Convert.ToBoolean(scalar);
        }

        /// <summary>
        /// Check if artist exists
        /// </summary>
        /// <param name="sArtistName"></param>
        /// <param name="Database"></param>
        /// <param name="Transaction"></param>
        /// <returns></returns>
        public static bool doesArtistExist(string sArtistName, DbConnection Database, DbTransaction Transaction = null)
        {
            var sSQL = "SELECT COUNT(Name) FROM artist WHERE Name = @Name";
            object scalar = null;
            using (DbCommand command = Database.CreateCommand())
            {
                // Transaction is optional here, unlike in doesFileExist; when one is given it must
                // belong to the Database connection or the command cannot run.
                if (Transaction != null)
                {
                    command.Transaction = Transaction;
                }
                command.CommandText = sSQL;
                DatabaseConnection.AddParameter(command, "@Name", sArtistName);
                try
                {
                    scalar = command.ExecuteScalar();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }

            // As in doesFileExist, any count above zero means the artist name exists, and a query
            // error reads as false.
            return (scalar != null) && Convert.ToBoolean(scalar);
        }

        /// <summary>
        /// Log the song as played
        /// </summary>
        public static void LogSongPlayed(Guid songId, Guid zoneId)
        {
            // The debug line records both Ids, so every play request leaves a trace even when the
            // procedure call later fails.
            Logger.Debug($"LogSongPlayed, song:{songId}; zone:{zoneId}");
            using (var connection = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(connection))
                {
                    using (var command = DatabaseConnection.GetFactory().CreateCommand())
                    {
                        if (command != null)
                        {
                            // Log_Song_Played is a stored procedure; which rows it writes is
                            // decided on the server.
                            command.CommandText = "Log_Song_Played";
                            command.CommandType = CommandType.StoredProcedure;
                            command.Connection = connection;
                            DatabaseConnection.AddParameter(command, "@song_id", songId);
                            DatabaseConnection.AddParameter(command, "@zone_id", zoneId);
                            // The play time is the local clock at the moment of the call, not UTC.
                            DatabaseConnection.AddParameter(command, "@played_timestamp", DateTime.Now);
                            try
                            {
                                command.ExecuteNonQuery();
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

        /// <summary>
        /// Log the song as played.
        /// Use a specific date/time.
        /// </summary>
        public static void LogSongPlayed(Guid songId, Guid zoneId, DateTime playDateTime)
        {
            // Same procedure as the overload above, but with a caller-given timestamp, so a play
            // can be recorded at a time other than now.
            Logger.Debug($"LogSongPlayed, song:{songId}; zone:{zoneId}; Timestamp: {playDateTime}");
            using (var connection = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(connection))
                {
                    using (var command = DatabaseConnection.GetFactory().CreateCommand())
                    {
                        if (command != null)
                        {
                            command.CommandText = "Log_Song_Played";
                            command.CommandType = CommandType.StoredProcedure;
                            command.Connection = connection;
                            DatabaseConnection.AddParameter(command, "@song_id", songId);
                            DatabaseConnection.AddParameter(command, "@zone_id", zoneId);
                            DatabaseConnection.AddParameter(command, "@played_timestamp", playDateTime);
                            try
                            {
                                command.ExecuteNonQuery();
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

        /// <summary>
        /// Update a history item when it has actually been played
        /// </summary>
        public static void LogSongPlayedTimestamp(Guid historyId, DateTime playDateTime)
        {
            Logger.Debug($"LogSongPlayedTimestamp, historyId:{historyId}; Timestamp: {playDateTime}");
            using (var connection = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(connection))
                {
                    DbProviderFactory factory = DatabaseConnection.GetFactory();
                    // Marks the song_history row as really played: playdate and ScheduledDate both
                    // take the given time and Played becomes 1, the flag that Select_Song's
                    // History and the unplayed-delete methods filter on.
                    const string songQuery = "UPDATE song_history SET playdate = @played_timestamp, ScheduledDate = @played_timestamp, Played = 1 WHERE Id = @Id";
                    using (var command = factory.CreateCommand())
                    {
                        if (command != null)
                        {
                            command.CommandText = songQuery;
                            command.Connection = connection;
                            DatabaseConnection.AddParameter(command, "@Id", historyId);
                            DatabaseConnection.AddParameter(command, "@played_timestamp", playDateTime);
                            try
                            {
                                command.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                Logger.Error(ex);
                            }
                        }
                    }

                    // The artist_history rows linked through fk_song_play_id to the same history
                    // Id get the same update. The two updates run as separate commands with no
                    // transaction, so a failure in the first is logged and the second still runs.
                    const string artistQuery = "UPDATE artist_history SET playdate = @played_timestamp, ScheduledDate = @played_timestamp, Played = 1 WHERE fk_song_play_id = @Id";
                    using (var command = factory.CreateCommand())
                    {
                        if (command != null)
                        {
                            command.CommandText = artistQuery;
                            command.Connection = connection;
                            DatabaseConnection.AddParameter(command, "@Id", historyId);
                            DatabaseConnection.AddParameter(command, "@played_timestamp", playDateTime);
                            try
                            {
                                command.ExecuteNonQuery();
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

        /// <summary>
        /// Update a history item when it is calculated from rules.
        /// </summary>
        public static void UpdatePredictedPlayTimestamp(Guid historyId, DateTime playDateTime)
        {
            using (var connection = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(connection))
                {
                    DbProviderFactory factory = DatabaseConnection.GetFactory();
                    // Only ScheduledDate moves; playdate and Played are left alone, so an unplayed
                    // entry stays unplayed.
                    const string songQuery = "UPDATE song_history SET ScheduledDate = @played_timestamp WHERE Id = @Id";
                    using (var command = factory.CreateCommand())
                    {
                        if (command != null)
                        {
                            command.CommandText = songQuery;
                            command.Connection = connection;
                            DatabaseConnection.AddParameter(command, "@Id", historyId);
                            DatabaseConnection.AddParameter(command, "@played_timestamp", playDateTime);
                            try
                            {
                                command.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                Logger.Error(ex);
                            }
                        }
                    }

                    // The artist_history rows tied to the same history Id get the same predicted
                    // time.
                    const string artistQuery = "UPDATE artist_history SET ScheduledDate = @played_timestamp WHERE fk_song_play_id = @Id";
                    using (var command = factory.CreateCommand())
                    {
                        if (command != null)
                        {
                            command.CommandText = artistQuery;
                            command.Connection = connection;
                            DatabaseConnection.AddParameter(command, "@Id", historyId);
                            DatabaseConnection.AddParameter(command, "@played_timestamp", playDateTime);
                            try
                            {
                                command.ExecuteNonQuery();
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

        /// <summary>
        /// Delete all unplayed history items from the unplayed songs list
        /// </summary>
        public static void RemoveAllUnplayedHistoryItems()
        {
            using (var connection = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(connection))
                {
                    using (var command = DatabaseConnection.GetFactory().CreateCommand())
                    {
                        if (command != null)
                        {
                            // Deletes unplayed song history for every zone assigned to this
                            // machine; message_history is not touched here, unlike in the per-zone
                            // overload.
                            command.CommandText = "DELETE FROM song_history WHERE Played = 0 AND fk_zone_id IN (@Zones)";
                            command.Connection = connection;
                            // The zone list comes from Select_Workstation_Zones for this machine's
                            // name.
                            var zones = zonesDb.Select_Workstation_Zones(MachineConfiguration.Machine_Name);
                            var zoneIds = new List<Guid>();
                            zoneIds.AddRange(zones.Select(zone => zone.Id));
                            // The single @Zones placeholder is expanded to one parameter per zone
                            // because ADO.NET cannot bind a list to one parameter: with two zones
                            // the text becomes IN (@Zone0,@Zone1), and the loop binds @Zone0 and
                            // @Zone1 to the zone Ids in the same order.
                            var zoneParameterNames = zoneIds.Select((zoneId, index) => "@Zone" + index).ToList();
                            command.CommandText = command.CommandText.Replace("@Zones", string.Join(",", zoneParameterNames));
                            for (int i = 0; i < zoneIds.Count; i++)
                            {
                                DatabaseConnection.AddParameter(command, zoneParameterNames[i], zoneIds[i]);
                            }
                            try
                            {
                                command.ExecuteNonQuery();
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

        /// <summary>
        /// Delete all unplayed history items from the unplayed songs list of a zone
        /// </summary>
        public static void RemoveAllUnplayedHistoryItems(Guid zoneId)
        {
            using (var connection = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(connection))
                {
                    using (var command = DatabaseConnection.GetFactory().CreateCommand())
                    {
                        if (command != null)
                        {
                            // Deletes the zone's unplayed rows from song_history and then from
                            // message_history, both on this one command.
                            command.CommandText = "DELETE FROM song_history WHERE Played = 0 AND fk_zone_id = @ZoneId";
                            command.Connection = connection;
                            DatabaseConnection.AddParameter(command, "@ZoneId", zoneId);
                            try
                            {
                                command.ExecuteNonQuery();
                                // Reusing the command keeps @ZoneId bound, so only @Played is
                                // added. If the first delete throws, the second one is skipped.
                                command.CommandText = "DELETE FROM message_history WHERE Played = @Played AND fk_zone_id = @ZoneId";
                                DatabaseConnection.AddParameter(command, "@Played", false);
                                command.ExecuteNonQuery();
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

        /// <summary>
        /// Delete a history item given a specific id
        /// </summary>
        public static void RemoveHistoryItem(Guid historyId)
        {
            using (var connection = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(connection))
                {
                    DbProviderFactory factory = DatabaseConnection.GetFactory();
                    // Removes the song_history row first and then, on a separate command, the
                    // artist_history rows linked to it; a failure in the first delete does not
                    // stop the second.
                    const string songQuery = "DELETE FROM song_history WHERE Id = @Id";
                    using (var command = factory.CreateCommand())
                    {
                        if (command != null)
                        {
                            command.CommandText = songQuery;
                            command.Connection = connection;
                            DatabaseConnection.AddParameter(command, "@Id", historyId);
                            try
                            {
                                command.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                Logger.Error(ex);
                            }
                        }
                    }

                    const string artistQuery = "DELETE FROM artist_history WHERE fk_song_play_id = @Id";
                    using (var command = factory.CreateCommand())
                    {
                        if (command != null)
                        {
                            command.CommandText = artistQuery;
                            command.Connection = connection;
                            DatabaseConnection.AddParameter(command, "@Id", historyId);
                            try
                            {
                                command.ExecuteNonQuery();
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

        /// <summary>
        /// Log the song as scheduled
        /// </summary>
        public static Guid LogSongScheduled(Guid songId, Guid zoneId, DateTime playDateTime)
        {
            using (var connection = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(connection))
                {
                    using (var command = DatabaseConnection.GetFactory().CreateCommand())
                    {
                        if (command != null)
                        {
                            // Log_Song_Scheduled creates the history entry on the server and
                            // returns its new Id through the @history_id output parameter.
                            command.CommandText = "Log_Song_Scheduled";
                            command.CommandType = CommandType.StoredProcedure;
                            command.Connection = connection;
                            DatabaseConnection.AddParameter(command, "@song_id", songId);
                            DatabaseConnection.AddParameter(command, "@zone_id", zoneId);
                            DatabaseConnection.AddParameter(command, "@played_timestamp", playDateTime);
                            // AddParameterWithReturn registers an output parameter of type Guid,
                            // which is read after execution.
                            var idParameter = DatabaseConnection.AddParameterWithReturn(command, "@history_id", DbType.Guid);
                            try
                            {
                                command.ExecuteNonQuery();
                                // The cast expects the procedure to have filled the parameter; if
                                // it holds no Guid the cast throws, the catch logs it, and the
                                // method ends with Guid.Empty.
                                return (Guid)idParameter.Value;
                            }
                            catch (Exception ex)
                            {
                                Logger.Error(ex);
                            }
                        }
                    }
                }
            }
            // Guid.Empty stands for any failure: the connection did not open, no command was
            // created, or execution threw.
            return Guid.Empty;
        }

        /// <summary>
        /// Get a mixin, if any, for a zone on current date.
        /// </summary>
        /// <param name="zoneId"></param>
        /// <returns></returns>
        public static Mixin Select_Valid_Mixin(Guid zoneId)
        {

            using (var connection = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(connection))
                {
                    // A mixin matches when today's month-day number lies inside its mmdd range and
                    // today's date lies inside the optional specific dates, where a NULL bound
                    // means no limit on that side.
                    const string query = @"SELECT id, fk_channel_id, interval, name 
                         FROM seasonal_mixins
                         WHERE fk_zone_id = @zoneID 
                         AND (mmdd_start <= @start and mmdd_end >= @start) 
                         AND (specific_start_date IS NULL OR specific_start_date <= @date) 
                         AND (specific_end_date IS NULL OR specific_end_date >= @date)";
                    // Today as a month-day integer: month 3, day 7 gives the text 0307, which
                    // parses to 307, and month 12, day 24 gives 1224. The mmdd columns are
                    // compared against it as plain numbers, so a range matches only when
                    // mmdd_start is at most and mmdd_end at least that number.
                    var mmddToday = Convert.ToInt32(DateTime.Now.ToString("MMdd"));
                    try
                    {
                        // zoneId, start and date fill the query's parameters; when several mixins
                        // match, FirstOrDefault takes whichever row the server returns first, and
                        // it gives null when none apply.
                        var mixin = connection.Query<Mixin>(query, new { zoneId, start = mmddToday, date = DateTime.Now }).FirstOrDefault();
                        return mixin;
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                        return null;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Get the day number from a date, but push Sunday converts from 0 to 7.
        /// </summary>
        private static int GetDayOfWeek_For_Date(DateTime scheduleDate)
        {
            // For a Wednesday this is 3 and is returned unchanged; only Sunday is remapped, so the
            // result always lies in 1 to 7.
            var dow = (int)scheduleDate.DayOfWeek;
            //// Schedule table uses 1-7 for dow & .NET uses 0-6, so push sunday to 7
            if (dow == 0)
            {
                dow = 7;
            }
            return dow;
        }

        /// <summary>
        /// Get the current schedule for a zone
        /// </summary>
        public static Schedule Select_CurrentSchedule(Guid zoneId)
        {
            using (var connection = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(connection))
                {
                    // One timestamp drives both the time filter and the day number, so both refer
                    // to the same moment.
                    var now = DateTime.Now;
                    // The current time as four-digit HHmm text, 9:05 giving 0905 and 17:30 giving
                    // 1730.
                    var nowStartMinute = $"{now.Hour:00}{now.Minute:00}";
                    try
                    {
                        // Picks today's active entry for the zone with the latest start at or
                        // before now; the LEFT JOINs keep an entry that has no wheel or channel,
                        // with those names coming back null.
                        var sSchedule = connection.Query<Schedule>(@"SELECT TOP 1 Schedule.Id, message_wheels.Name, channel.Name as ChannelName, fk_zone_id, fk_channel_id,
                                                                        fk_wheel_id, dow, startminute 
                                                                        FROM Schedule
                                                                        LEFT JOIN message_wheels ON fk_wheel_id = message_wheels.id 
                                                                        LEFT JOIN channel ON fk_channel_id = channel.id
                                                                        WHERE fk_zone_id = @zoneId 
                                                                            AND (dow = @DOW) 
                                                                            AND (startminute <= @time)
                                                                            AND (Active = 1)
                                                                            ORDER BY startminute DESC",
                            new
                            {
                                zoneId,
                                DOW = GetDayOfWeek_For_Date(now),
                                time = nowStartMinute
                            }).FirstOrDefault();

                        if (sSchedule != null)
                        {
                            return sSchedule;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure in this first query ends the search with null, while failures
                        // in the fallback loop below are logged and the next earlier day is tried.
                        Logger.Error(ex);
                        return null;
                    }

                    //// ok, there's nothing found for this day, so pull the last one found on the previous days
                    for (int i = 1; i <= 6; i++)
                    {
                        // Steps back one day per pass, up to six days, and takes that day's latest
                        // active entry with no time filter, since any start on an earlier day has
                        // already begun. Example: on Monday at 08:00 with no Monday entry before
                        // 08:00, it tries Sunday (7), then Saturday (6), and so on down to Tuesday
                        // (2).
                        now = now.Subtract(new TimeSpan(1, 0, 0, 0));
                        try
                        {
                            var sSchedule = connection.Query<Schedule>(@"SELECT TOP 1 Schedule.Id, message_wheels.Name, channel.Name as ChannelName, fk_zone_id, fk_channel_id,
                                                                        fk_wheel_id, dow, startminute 
                                                                        FROM Schedule
                                                                        LEFT JOIN message_wheels ON fk_wheel_id = message_wheels.id 
                                                                        LEFT JOIN channel ON fk_channel_id = channel.id
                                                                        WHERE fk_zone_id = @zoneId 
                                                                            AND (dow = @DOW) 
                                                                            AND (Active = 1)
                                                                            ORDER BY startminute DESC",
                                new
                                {
                                    zoneId,
                                    DOW = GetDayOfWeek_For_Date(now)
                                }).FirstOrDefault();

                            if (sSchedule != null)
                            {
                                return sSchedule;
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex);
                        }
                    }
                    // Null when none of the seven days checked has an active entry for the zone.
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the spokes of one message wheel in ascending position order, with every column
        /// mapped by Dapper; an empty list means the wheel has no spokes, and null means the query
        /// failed or the connection did not open.
        /// </summary>
        public static IEnumerable<WheelSpoke> GetWheelSpokes(Guid wheelId)
        {

            using (var connection = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(connection))
                {
                    try
                    {
                        var wheelSpokes = connection
                            .Query<WheelSpoke>("SELECT * FROM message_wheel_spokes WHERE fk_message_wheel_id = @Id ORDER BY position ASC",
                                new { Id = wheelId }).ToList();
                        return wheelSpokes;
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                        return null;
                    }
                }
            }
            return null;
        }

        #endregion
    }
}
