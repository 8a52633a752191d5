using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Database.Model;
using Dapper;
using Microsoft.VisualBasic;
using NLog;
using static BackgroundMusicSystem.Database.DBRoutines;

namespace BackgroundMusicSystem.Scheduler.Data
{
    /// <summary>
    /// Class for handling SQL database operations related to music scheduling and playlist management.
    /// This class provides methods for caching data, querying song information, and managing playlists.
    /// </summary>
    public class Connector
    {
        /// <summary>
        /// The constructor below already queries the database through Cache_Song_Attributes_v2, so
        /// this field initializer has to run first for that query's logging to work.
        /// </summary>
        private readonly Logger _logger = LogManager.GetLogger("Scheduler.Data.Connector");

        /// <summary>
        /// Gets or sets the database connection string.
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Connector"/> class.
        /// Sets up the artist history and song attributes cache.
        /// </summary>
        public Connector()
        {
            // ArtistHistory starts out empty. GetArtistHistory matches nothing until this list is
            // replaced with the result of Cache_Artist_History.
            ArtistHistory = new List<ArtistPlay>();
            // This runs inside the constructor, before ConnectionString can be set by an object
            // initializer. If the connection cannot open, this becomes null, and
            // GetAllSongCharacteristics then logs the exception and returns null.
            SongAttributes = Cache_Song_Attributes_v2();
        }

        /// <summary>
        /// Gets or sets the unique identifier for the playback zone.
        /// </summary>
        public Guid ZoneId { get; set; }

        /// <summary>
        /// Gets or sets the list of artist play history records.
        /// </summary>
        public List<ArtistPlay> ArtistHistory { get; set; }

        /// <summary>
        /// Gets or sets the dictionary mapping song IDs to their play history.
        /// </summary>
        public Dictionary<Guid, List<SongPlay>> SongHistory { get; set; }

        /// <summary>
        /// Gets or sets the dictionary mapping song IDs to their categories/attributes.
        /// </summary>
        public Dictionary<Guid, List<SongAttribute>> SongAttributes { get; set; }

        /// <summary>
        /// Gets or sets the set of song IDs that are part of the current playlist channel.
        /// </summary>
        public HashSet<Guid> SongsInChannel { get; set; }

        /// <summary>
        /// Gets or sets the unique identifier for the current playlist channel.
        /// </summary>
        public Guid ChannelId { get; set; }

        #region Helper Methods

        /// <summary>
        /// Safely gets a string value from a data reader, returning empty string for DBNull values.
        /// </summary>
        /// <param name="reader">The data reader.</param>
        /// <param name="colIndex">The column index.</param>
        /// <returns>The string value or empty string if DBNull.</returns>
        private string SafeGetString(IDataReader reader, int colIndex)
        {
            // A missing string becomes empty, which is what makes Song.AddArtist skip an artist
            // column with no value.
            return reader.IsDBNull(colIndex) ? string.Empty : reader.GetString(colIndex);
        }

        /// <summary>
        /// Safely gets a double value from a data reader, returning 0 for DBNull values.
        /// </summary>
        /// <param name="reader">The data reader.</param>
        /// <param name="colIndex">The column index.</param>
        /// <returns>The double value or 0 if DBNull.</returns>
        private double SafeGetDouble(IDataReader reader, int colIndex)
        {
            // A missing cue marker counts as 0, so a song with no start marker gets its length
            // measured from time zero.
            return reader.IsDBNull(colIndex) ? 0.0 : reader.GetDouble(colIndex);
        }

        #endregion

        /// <summary>
        /// Retrieves all artists from the database together with their play history.
        /// </summary>
        /// <returns>An enumerable collection of Artist objects, or null if no artists found.</returns>
        public IEnumerable<BackgroundMusicSystem.Scheduler.Artist> Cache_Artists()
        {
            _logger.Debug("Scheduler: Cache Artists");
            using (var connection = new SqlConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                }
                catch (Exception)
                {
                    // A connection failure is not logged here and returns null, the same result as
                    // having no artists. Only errors during the query are logged.
                    return null;
                }

                using (var command = new SqlCommand("SELECT Name FROM artist", connection))
                {
                    try
                    {
                        using (var dataReader = command.ExecuteReader())
                        {
                            // When there are no rows, the code falls through to return null rather
                            // than an empty list.
                            if (dataReader.HasRows)
                            {
                                List<BackgroundMusicSystem.Scheduler.Artist> artistList = new List<BackgroundMusicSystem.Scheduler.Artist>();

                                while (dataReader.Read())
                                {
                                    if (dataReader.IsDBNull(0) == false)
                                    {
                                        BackgroundMusicSystem.Scheduler.Artist item = new BackgroundMusicSystem.Scheduler.Artist
                                        {
                                            Name = dataReader.GetString(0),
                                            FeaturesInChannel = false,
                                            Tally = 0,
                                            WhenPlayed = double.MaxValue,
                                        };
                                        // Each artist's history is matched against ArtistHistory
                                        // by a linear case-insensitive scan, so the total cost
                                        // grows with artists times history rows.
                                        item.AddHistory(GetArtistHistory(item.Name));
                                        artistList.Add(item);
                                        // Sleep(0) gives up the rest of the time slice to other
                                        // ready threads during long reads.
                                        Thread.Sleep(0);
                                    }
                                }

                                return artistList;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Gets all characteristics/categories for a specific song.
        /// </summary>
        /// <param name="songId">The unique identifier of the song.</param>
        /// <returns>A list of Characteristic objects, or null if no attributes found.</returns>
        public List<Characteristic> GetAllSongCharacteristics(Guid songId)
        {
            try
            {
                // If the cache failed to load, SongAttributes is null and Any() throws. The catch
                // turns that into a logged error and a null result.
                if (SongAttributes.Any() == false)
                    return null;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return null;
            }

            // A song with no attributes gets an empty list, not null. Null here means only that
            // the whole cache is missing or empty.
            List<Characteristic> attributes = new List<Characteristic>();
            if (SongAttributes.ContainsKey(songId))
            {
                foreach (SongAttribute sa in SongAttributes[songId])
                {
                    attributes.Add(new Characteristic(sa));
                }
            }

            return attributes;
        }

        /// <summary>
        /// This returns just the characteristic IDs for a song. Unlike the method above, it checks
        /// for null without throwing, and it returns null when the cache is null or empty.
        /// </summary>
        public List<Guid> GetAllSongCharacteristicsIds(Guid songId)
        {
            if (SongAttributes == null)
                return null;

            if (SongAttributes.Any() == false)
                return null;

            List<Guid> attributes = new List<Guid>();
            if (SongAttributes.ContainsKey(songId))
            {
                foreach (SongAttribute sa in SongAttributes[songId])
                {
                    attributes.Add(sa.CategoryID);
                }
            }

            return attributes;
        }

        /// <summary>
        /// Gets the play history for a specific song.
        /// </summary>
        /// <param name="songId">The unique identifier of the song.</param>
        /// <returns>A list of DateTime objects representing when the song was played, or null if there is no history.</returns>
        private List<DateTime> GetSongHistory(Guid songId)
        {
            // There is no null check. SongHistory must be assigned, for example from
            // Cache_History, before Zonify_SongList runs, or this call throws.
            if (SongHistory.Any() == false)
                return null;

            List<DateTime> result = new List<DateTime>();
            if (SongHistory.ContainsKey(songId))
            {
                foreach (SongPlay sp in SongHistory[songId])
                {
                    result.Add(sp.PlayDate);
                }
            }

            return result;
        }

        /// <summary>
        /// Compares two strings for equality using case-insensitive comparison.
        /// </summary>
        /// <param name="a">First string to compare.</param>
        /// <param name="b">Second string to compare.</param>
        /// <returns>True if strings are equal (case-insensitive), false otherwise.</returns>
        private bool CompareStrings(string a, string b)
        {
            // Comparing lengths first returns early for names of different length. A null name on
            // either side would throw here.
            if (a.Length != b.Length)
                return false;
            return string.Compare(a, b, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Gets the play history for a specific artist.
        /// </summary>
        /// <param name="name">The name of the artist.</param>
        /// <returns>A list of DateTime objects representing when the artist was played.</returns>
        private List<DateTime> GetArtistHistory(string name)
        {
            List<DateTime> result = new List<DateTime>();

            // Every history row is scanned on every call, and duplicate plays are kept.
            for (int i = 0; i <= ArtistHistory.Count - 1; i++)
            {
                if (CompareStrings(ArtistHistory[i].Name, name))
                {
                    result.Add(ArtistHistory[i].PlayDate);
                }
            }

            return result;
        }

        /// <summary>
        /// Constructs the SQL query for retrieving songs from a specific channel with time/day restrictions.
        /// </summary>
        /// <param name="channelId">The unique identifier of the channel.</param>
        /// <returns>The SQL query string.</returns>
        private string Get_Query_SQL(Guid channelId)
        {
            var channel = DBRoutines.Select_Channel(channelId);

            // The channel ID goes straight into the query text. A Guid prints only as hex digits
            // and hyphens.
            string query = string.Format(@"SELECT fk_song_id AS id FROM channel_songs 
                                    JOIN songs ON channel_songs.fk_song_Id = songs.Id
				                    WHERE fk_channel_id = '{0}'", channelId);

            if (channel.timeRestrictions_breakable)
            {
                // The times are written as HHMM integers. For example, 14:05 becomes 1405, which
                // is then compared with todStart and todEnd. A window that runs past midnight,
                // such as 2200 to 0200, will never match.
                query += string.
                    Format(
                    " AND (songs.todStart <= {0:00}{1:00}) AND (songs.todEnd >= {2:00}{3:00})",
                    DateTime.Now.Hour,
                    DateTime.Now.Minute,
                    DateTime.Now.Hour,
                    DateTime.Now.Minute);
            }

            if (channel.seasonalRestriction_breakable)
            {
                // Dates are written as MMDD. For example, 3 March becomes 0303, or 303 as a
                // number. A season that runs across the new year will not match.
                query += string.
                    Format(
                    " AND (songs.seasonalDateStart <= {0:00}{1:00}) AND (songs.seasonalDateEnd >= {2:00}{3:00})",
                    DateTime.Now.Month,
                    DateTime.Now.Day,
                    DateTime.Now.Month,
                    DateTime.Now.Day);
            }

            if (channel.dayRestrictions_breakable)
            {
                switch (DateTime.Now.DayOfWeek)
                {
                    case DayOfWeek.Monday:
                        {
                            query += " AND (Monday = 1)";
                            break;
                        }

                    case DayOfWeek.Tuesday:
                        {
                            query += " AND (Tuesday = 1)";
                            break;
                        }

                    case DayOfWeek.Wednesday:
                        {
                            query += " AND (Wednesday = 1)";
                            break;
                        }

                    case DayOfWeek.Thursday:
                        {
                            query += " AND (Thursday = 1)";
                            break;
                        }

                    case DayOfWeek.Friday:
                        {
                            query += " AND (Friday = 1)";
                            break;
                        }

                    case DayOfWeek.Saturday:
                        {
                            query += " AND (Saturday = 1)";
                            break;
                        }

                    case DayOfWeek.Sunday:
                        {
                            query += " AND (Sunday = 1)";
                            break;
                        }
                }
            }
            // Strings.Format with this pattern gives a sortable local timestamp, for example
            // "2024-03-03 14:05:00", which is compared with commenceDate and expireDate. Null
            // dates mean the song has no limit.
            query += string.Format(" AND (commenceDate IS NULL OR commenceDate <= '{0}') AND (expireDate IS NULL OR expireDate >= '{0}')", Strings.Format(DateTime.Now, "yyyy-MM-dd HH:mm:ss"));

            return query;
        }
        /// <summary>
        /// Retrieves the set of song IDs that are part of a specific playlist channel.
        /// This method queries the database for songs that are assigned to the specified channel
        /// and follow the channel's scheduling rules (time, season, day restrictions).
        /// </summary>
        /// <param name="channelId">The unique identifier of the channel to query.</param>
        /// <returns>A HashSet containing the IDs of songs in the specified channel.</returns>
        public HashSet<Guid> Get_Songs_In_Channel(Guid channelId)
        {         
            // Get the playlist that connects to this zone
            var channel = DBRoutines.Select_Channel(channelId);
            // The channel is read here and read again inside Get_Query_SQL, which does not check
            // it for null.
            if (channel == null)
                return null;

            // Get the zone for it's number
            var settings = Zones.Get_Zone_Settings(ZoneId);
            if (settings == null)
            {
                return null;
            }

            _logger.Debug("Scheduler: Zone {0}/{1}, getting songs in playlist {2}", settings.Zone_Number, settings.Name, channel.Name);
            using (var connection = new SqlConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                }
                catch (Exception)
                {
                    return null;
                }
                
                try
                {
                    using (SqlCommand command = new SqlCommand(Get_Query_SQL(channelId), connection))
                    {
                        command.CommandTimeout = 10;
                        using (SqlDataReader dataReader = command.ExecuteReader())
                        {
                            // No matching rows give null rather than an empty set, so callers
                            // cannot tell "empty channel" apart from a failure.
                            if (dataReader.HasRows == false)
                                return null;
                            
                            HashSet<Guid> Song_Id_List= new HashSet<Guid>();
                            int id = 0;
                            while (dataReader.Read())
                            {
                                // The query returns only one column, so index 0 is the song ID.
                                // The set drops duplicate rows.
                                Song_Id_List.Add(dataReader.GetGuid(id));
                                Thread.Sleep(0);
                            }

                            _logger.Debug("Scheduler: Zone {0}/{1}, there were {2} songs found in playlist {3}", settings.Zone_Number, settings.Name, Song_Id_List.Count, channel.Name);
                            return Song_Id_List;
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }

            return null;
        }

        /// <summary>
        /// Retrieves the recent playlist playback history for a specific zone and time period.
        /// </summary>
        /// <param name="daysBack">Number of days to look back for history.</param>
        /// <param name="scheduleTime">The time when scheduling is being done.</param>
        /// <returns>A list of Playlist objects representing recent playback history.</returns>
        public List<Playlist> Get_Recent_Playlist(int daysBack, DateTime scheduleTime)
        {
            _logger.Debug("Scheduler: Getting recent playlist");

            using (var connection = new SqlConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                }
                catch (Exception)
                {
                    return null;
                }

                var Playlists = new List<Playlist>();
                using (var command = new SqlCommand("Get_Zone_Song_History", connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add(new SqlParameter("@Player", ZoneId));
                    // The parameter name says 48 hours, but the window is actually daysBack days
                    // before now. The stored procedure is given the current time, not
                    // scheduleTime.
                    command.Parameters.Add(new SqlParameter("@48HrAgo", DateTime.Now.AddDays(0 - daysBack)));
                    command.Parameters.Add(new SqlParameter("@now", DateTime.Now));
                    // ExecuteReader is outside any try. Unlike the other methods, a query error
                    // here propagates to the caller.
                    using (var dataReader = command.ExecuteReader())
                    {
                        if (dataReader.HasRows)
                        {
                            int PlayDate = dataReader.GetOrdinal("playdate");
                            int SongID = dataReader.GetOrdinal("fk_song_ID");
                            int Title = dataReader.GetOrdinal("Title");
                            int Artist1 = dataReader.GetOrdinal("Artist1");
                            int Artist2 = dataReader.GetOrdinal("Artist2");
                            int Artist3 = dataReader.GetOrdinal("Artist3");
                            while (dataReader.Read())
                            {
                                try
                                {
                                    var newplaylist = new Playlist();
                                    newplaylist.Datetime = dataReader.GetDateTime(PlayDate);
                                    newplaylist.Song = dataReader.GetGuid(SongID);
                                    newplaylist.Title = SafeGetString(dataReader, Title);
                                    // The number of minutes runs from the play to scheduleTime.
                                    // For example, a play at 10:00 scheduled for 11:30 gives 90.
                                    newplaylist.Mins = (scheduleTime - newplaylist.Datetime).TotalMinutes;
                                    newplaylist.AddArtist(SafeGetString(dataReader, Artist1));
                                    newplaylist.AddArtist(SafeGetString(dataReader, Artist2));
                                    newplaylist.AddArtist(SafeGetString(dataReader, Artist3));
                                    // If the attribute cache is missing or empty, the song's
                                    // attributes are skipped and the row is still added.
                                    var attributes = GetAllSongCharacteristicsIds(newplaylist.Song);
                                    if (attributes != null)
                                    {
                                        newplaylist.AddAttribute(attributes);
                                    }
                                    Playlists.Add(newplaylist);
                                }
                                catch (Exception ex)
                                {
                                    _logger.Error(ex);
                                }
                            }
                        }
                        else
                        {
                            // An empty result still returns an empty list, not null.
                            _logger.Trace("There are now rows in the playlist query");
                        }
                    }
                }

                return Playlists;
            }
        }

        /// <summary>
        /// Refreshes the song list to mark which songs are part of the current playlist channel.
        /// </summary>
        /// <param name="songList">The list of songs to refresh.</param>
        /// <returns>An updated list of songs with FeaturesInChannel flags set appropriately.</returns>
        public List<Song> Refresh_Song_List(List<Song> songList)
        {
            if (songList == null)
                return null;
            if (songList.Any() == false)
                return null;

            // Get the zone for it's number
            var settings = Zones.Get_Zone_Settings(ZoneId);
            if (settings == null)
            {
                _logger.Error("Scheduler: Unable to read zone config for zone {0}", ZoneId);
                return null;
            }
            
            var channel = DBRoutines.Select_Channel(ChannelId);
            if (channel == null)
            {
                _logger.Error("Scheduler: Zone {0}, unable to find channel with Id {1}", settings.Zone_Number, ChannelId);
                return null;
            }

            _logger.Info("Scheduler: Zone {0}/{1}, Refreshing song list for channel {2}", settings.Zone_Number, settings.Name, channel.Name);
            var outputList = new List<Song>();            
            // This is a shallow copy. The flags are set on the same Song objects the caller passed
            // in.
            outputList.AddRange(songList);

            // When channel membership is unknown or empty, the songs are returned with their
            // existing FeaturesInChannel values unchanged.
            if (SongsInChannel == null)
                return outputList;

            if (SongsInChannel.Any() == false)
                return outputList;

            foreach (var song in outputList)
            {
                song.FeaturesInChannel = SongsInChannel.Contains(song.SongId);  
            }

            return outputList;
        }

        /// <summary>
        /// This loads every song from the table, with no filter by channel or zone. Channel
        /// membership and history are added later by Zonify_SongList.
        /// </summary>
        public List<Song> BuildGenericSongList()
        {
            // Get the zone for it's number
            var settings = Zones.Get_Zone_Settings(ZoneId);
            // A zone with no settings returns null before any query runs.
            if (settings == null)
            {
                _logger.Error("Scheduler: Unable to read zone config for zone {0}", ZoneId);
                return null;
            }

            _logger.Debug("Scheduler: Zone {0}/{1}, Building generic song list", settings.Zone_Number, settings.Name);
            using (var connection = new SqlConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                }
                catch (Exception)
                {
                    return null;
                }

                using (SqlCommand command = new SqlCommand(
                    "Select Id, Artist1, Artist2, Artist3, " +
                    "Title, Priority, todStart, todEnd, " +
                    "CueMarkerMix, CueMarkerStart " +
                    "FROM songs", connection))
                {
                    using (SqlDataReader dataReader = command.ExecuteReader())
                    {
                        if (dataReader.HasRows == false)
                        {
                            return null;
                        }

                        var songlist = new List<Song>();

                        int Id = dataReader.GetOrdinal("Id");
                        int Artist1 = dataReader.GetOrdinal("Artist1");
                        int Artist2 = dataReader.GetOrdinal("Artist2");
                        int Artist3 = dataReader.GetOrdinal("Artist3");
                        int Title = dataReader.GetOrdinal("Title");
                        int Priority = dataReader.GetOrdinal("Priority");
                        int todStart = dataReader.GetOrdinal("todStart");
                        int todEnd = dataReader.GetOrdinal("todEnd");
                        int CueMarkerMix = dataReader.GetOrdinal("CueMarkerMix");
                        int CueMarkerStart = dataReader.GetOrdinal("CueMarkerStart");
                        while (dataReader.Read())
                        {
                            try
                            {
                                var newsong = new Song();
                                newsong.SongId = dataReader.GetGuid(Id);
                                newsong.SongTitle = SafeGetString(dataReader, Title);
                                // Priority, todStart and todEnd are read without DBNull checks. A
                                // null in any of them throws, and the catch below skips that one
                                // song.
                                newsong.Priority = dataReader.GetInt32(Priority);
                                newsong.startTime= dataReader.GetInt32(todStart);
                                newsong.endTime = dataReader.GetInt32(todEnd);
                                // Length is the mix cue minus the start cue. For example, 215.5 −
                                // 2.5 = 213.0. A missing value on either side counts as 0.
                                newsong.songLength = SafeGetDouble(dataReader, CueMarkerMix) - SafeGetDouble(dataReader, CueMarkerStart);
                                newsong.FeaturesInChannel = false;
                                newsong.AddArtist(SafeGetString(dataReader, Artist1));
                                newsong.AddArtist(SafeGetString(dataReader, Artist2));
                                newsong.AddArtist(SafeGetString(dataReader, Artist3));
                                // If the attribute cache is empty, this receives null, and the
                                // list overload ignores it.
                                newsong.AddCategory(GetAllSongCharacteristics(newsong.SongId));
                                songlist.Add(newsong);
                            }
                            catch (Exception ex)
                            {
                                _logger.Error(ex);
                            }

                            Thread.Sleep(0);
                        }

                        _logger.Debug("Scheduler: Zone {0}/{1}, Generic song list has been built", settings.Zone_Number, settings.Name);
                        return songlist;
                    }
                }
            }
        }

        /// <summary>
        /// This needs ChannelId, ZoneId and SongsInChannel to be set, and SongHistory to be loaded,
        /// before it runs. None of them are checked for null here.
        /// </summary>
        private List<Song> Zonify_SongList(IEnumerable<Song> songList)
        {
            // Get the zone for it's number
            var channel = DBRoutines.Select_Channel(ChannelId);
            var settings = Zones.Get_Zone_Settings(ZoneId);

            _logger.Debug("Scheduler: Zone {0}/{1}, Zoneify Song List for channel {2}", settings.Zone_Number, settings.Name, channel.Name);
            var outputList = new List<Song>();
            outputList.AddRange(songList);

            foreach (var song in outputList)
            {
                // History is added to whatever the song already holds, so running this twice on
                // the same Song objects duplicates its plays.
                song.AddHistory(GetSongHistory(song.SongId));
                song.FeaturesInChannel = SongsInChannel.Contains(song.SongId);
                Thread.Sleep(0);
            }

            // The count logged is the size of the channel's song set, not the number of songs
            // flagged in this list.
            _logger.Debug("Scheduler: Zone {0}/{1}, Zoneify Song List complete for {2}, {3} songs are available to play", settings.Zone_Number, settings.Name, channel.Name, this.SongsInChannel.Count);
            return outputList;
        }

        /// <summary>
        /// Builds a complete song list with metadata including attributes, history, and channel membership.
        /// </summary>
        /// <returns>A list of Song objects with all relevant metadata populated.</returns>
        public List<Song> Build_Song_List()
        {
            var tempSongList = BuildGenericSongList();
            // If BuildGenericSongList returns null, there is no list to zonify and null is returned.
            if (tempSongList == null)
                return null;
            return Zonify_SongList(tempSongList);
        }

        /// <summary>
        /// Caches recent artist play history for a specific zone.
        /// </summary>
        /// <param name="daysBack">Number of days to look back for history.</param>
        /// <returns>A list of ArtistPlay objects representing recent artist play history, or null if there was an error.</returns>
        public List<ArtistPlay> Cache_Artist_History(int daysBack)
        {
            _logger.Debug("Scheduler: Cache Artist History");
            using (var connection = new SqlConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                }
                catch (Exception)
                {
                    return null;
                }

                using (var command = new SqlCommand("Get_Zone_Artist_History", connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add(new SqlParameter("@Player", ZoneId));
                    // This is the same window as the other history queries, daysBack days before
                    // now, worked out with VisualBasic DateAdd.
                    command.Parameters.Add(new SqlParameter("@48HrAgo", DateAndTime.DateAdd(DateInterval.Day, 0 - daysBack, DateTime.Now)));
                    command.Parameters.Add(new SqlParameter("@now", DateTime.Now));
                    try
                    {
                        using (var dataReader = command.ExecuteReader())
                        {
                            var outputList = new List<ArtistPlay>();
                            if (dataReader.HasRows == false)
                                return outputList;

                            while(dataReader.Read())
                            {
                                // Rows with no artist name are skipped. Column 1 must not be null,
                                // or GetDateTime throws and the whole result becomes null.
                                if (dataReader.IsDBNull(0) == false)
                                {
                                    outputList.Add(new ArtistPlay(dataReader.GetString(0), dataReader.GetDateTime(1)));
                                    Thread.Sleep(0);
                                }
                            }
                            return outputList;
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Caches song characteristic attributes for all songs in the database.
        /// This method retrieves all characteristic assignments for songs from the database
        /// and organizes them in a dictionary for efficient lookup by song ID.
        /// </summary>
        /// <returns>A dictionary mapping song IDs to their characteristic attributes, or null if there was an error.</returns>
        public Dictionary<Guid, List<SongAttribute>> Cache_Song_Attributes_v2()
        {
            _logger.Debug("Scheduler: Cache Song Characteristics");
            using (var connection = new SqlConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                }
                catch (Exception)
                {
                    return null;
                }

                using (
                    SqlCommand command =
                        new SqlCommand("" +
                                       "\r\n                                SELECT fk_song_ID, characteristics.[Name], " +
                                       "\r\n                                   fk_characteristic_Id, " +
                                       "\r\n                                   characteristic_lists.ListNumber\r\n                                   FROM song_characteristics " +
                                       "\r\n                                   JOIN characteristics ON song_characteristics.fk_characteristic_Id = characteristics.id" +
                                       "\r\n\t\t\t\t                   JOIN characteristic_lists ON characteristics.fk_characteristic_list_ID = characteristic_lists.Id" +
                                       "\r\n                                   WHERE characteristics.[Name] IS NOT NULL", connection))
                {
                    try
                    {
                        using (var dataReader = command.ExecuteReader())
                        {
                            if (dataReader.HasRows)
                            {
                                // The result groups attribute rows by song ID. The list is changed
                                // in place, so writing it back to the dictionary has no further
                                // effect.
                                Dictionary<Guid, List<SongAttribute>> Category = new Dictionary<Guid, List<SongAttribute>>();
                                while (dataReader.Read())
                                {
                                    // The columns are read by position, in the order of the
                                    // SELECT: 0 song, 1 name, 2 characteristic, 3 list number. The
                                    // query excludes null names, so GetString(1) is not given a
                                    // null.
                                    SongAttribute att = new SongAttribute(dataReader.GetString(1), dataReader.GetInt32(3), dataReader.GetGuid(2), dataReader.GetGuid(0));
                                    if (Category.ContainsKey(att.SongID))
                                    {
                                        var categoryList = Category[att.SongID];
                                        categoryList.Add(att);
                                        Category[att.SongID] = categoryList;

                                    }
                                    else
                                    {
                                        Category.Add(att.SongID, new List<SongAttribute> { att });
                                    }

                                    Thread.Sleep(0);
                                }

                                // With no rows, null is returned rather than an empty dictionary,
                                // and GetAllSongCharacteristics treats both the same way.
                                return Category;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                    }
                }
            }

            return null;
        }

        public List<category> Cache_All_Characteristics()
        {
            _logger.Debug("Scheduler: Cache Characteristics");
            using (var connection = new SqlConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                }
                catch (Exception)
                {
                    return null;
                }

                // Use Dapper to execute query
                return connection.Query<category>(
                    "SELECT characteristics.Id, characteristics.[Name], ListNumber \r\n                                                                    FROM characteristics\r\n                                                                    JOIN characteristic_lists ON characteristics.fk_characteristic_list_ID = characteristic_lists.Id").ToList();
            }
        }

        /// <summary>
        /// This gathers the zone's plays within daysBack days, grouped by song ID, in the form
        /// GetSongHistory expects. No rows give an empty dictionary, while a failure gives null.
        /// </summary>
        public Dictionary<Guid, List<SongPlay>> Cache_History(int daysBack)
        {
            using (var connection = new SqlConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                }
                catch (Exception)
                {
                    return null;
                }

                using (var command = new SqlCommand("Get_Zone_Song_History", connection))
                {
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.Parameters.Add(new SqlParameter("@Player", ZoneId));
                    command.Parameters.Add(new SqlParameter("@48HrAgo", DateTime.Now.Subtract(new TimeSpan(daysBack, 0, 0, 0))));
                    command.Parameters.Add(new SqlParameter("@now", DateTime.Now));
                    try
                    {
                        using (var reader = command.ExecuteReader())
                        {
                            Dictionary<Guid, List<SongPlay>> Value = new Dictionary<Guid, List<SongPlay>>();
                            if (reader.HasRows == false)
                                return Value;

                            int PlayDate = reader.GetOrdinal("playdate");
                            int SongID = reader.GetOrdinal("fk_song_ID");
                            while (reader.Read())
                            {
                                var song_play = new SongPlay(reader.GetGuid(SongID), reader.GetDateTime(PlayDate));                               
                                if (Value.ContainsKey(song_play.SongId))
                                {
                                    var songList = Value[song_play.SongId];
                                    songList.Add(song_play);
                                    Value[song_play.SongId] = songList;
                                }
                                else
                                {
                                    Value.Add(song_play.SongId, new List<SongPlay> { song_play });
                                }

                                Thread.Sleep(0);
                            }

                            return Value;
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Counts the number of unique titles in the database.
        /// </summary>
        /// <returns>The count of unique titles, or 0 if there was an error.</returns>
        public int UniqueTitleCount()
        {
            using (var connection = new SqlConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                    return 0;
                }

                using (var command = new SqlCommand("SELECT COUNT(DISTINCT Title) FROM songs", connection))
                {
                    try
                    {
                        // ExecuteScalar on a COUNT always gives a number. DISTINCT leaves out null
                        // titles, and whether the count is case-sensitive depends on the column's
                        // collation.
                        return Convert.ToInt32(command.ExecuteScalar());
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                        return 0;
                    }
                }
            }
        }
    }
}
