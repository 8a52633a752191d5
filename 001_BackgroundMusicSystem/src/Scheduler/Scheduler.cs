/*
 * Picks the next song for one zone from one channel. Schedule loads the channel and zone, opens a
 * connection and reads the channel's eligible songs as JSON, ordered with never-scheduled songs
 * first and then the oldest scheduled. It also reads the zone's artist and song history and fills
 * CharacteristicsCounts from the most recent history. It then walks the song stack from a random
 * offset and drops songs on the avoid lists and songs that fail artist separation, characteristic
 * limits or title separation. Each full pass narrows the artist and title windows by 5 minutes.
 * CharacteristicsCounts is state shared across calls: BuildCharacteristicCounts must fill it
 * before Rule_CharacteristicsSeparation reads it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Database.Model;
using BackgroundMusicSystem.Scheduler.Data;
using Dapper;
using Newtonsoft.Json;
using NLog;

namespace BackgroundMusicSystem.Scheduler;

/// <summary>
/// Set ChannelId, ZoneId, PlayTime and ConnectionString before calling Schedule. The two avoid
/// collections must also be non-null whenever the stack holds more than 10 songs, because Schedule
/// reads them then.
/// </summary>
internal class Scheduler
{
    public Guid ChannelId { get; set; }
    public Guid ZoneId { get; set; }
    public DateTime PlayTime { get; set; }
    public string ConnectionString { get; set; }
    /// <summary>
    /// Song ids that Schedule skips. They are consulted only when the stack holds more than 10
    /// songs.
    /// </summary>
    public List<Guid> ScheduledTracksToAvoid { get; set; }

    /// <summary>
    /// Artist names that Schedule skips. A song is skipped when its Artist1, Artist2 or Artist3
    /// appears here.
    /// </summary>
    public HashSet<string> ScheduleArtistsToAvoid { get; set; }

    /// <summary>
    /// Maps each characteristic id to a boxed int that counts recent plays. Schedule adds the keys
    /// with Add, so one instance supports a single Schedule call; a second call would add existing
    /// keys and throw.
    /// </summary>
    private Hashtable CharacteristicsCounts = new();

    /// <summary>
    /// Returns the chosen song id. It returns Guid.Empty when the channel or zone is not found,
    /// when the connection or any of the three queries fails, or when the stack is empty.
    /// </summary>
    public Guid Schedule()
    {
        var log = LogManager.GetLogger("Scheduler");

        var channel = DBRoutines.Select_Channel(ChannelId);

        if (channel == null) return Guid.Empty;

        var zone = Zones.Get_Zone_Settings(ZoneId);

        if (zone == null) return Guid.Empty;

        log.Debug("Scheduler: schedule song for zone " + zone.Name + " from channel " + channel.Name);

        using (var database = new SqlConnection(ConnectionString))
        {
            try
            {
                // An open failure is logged and ends scheduling with Guid.Empty.
                database.Open();
            }
            catch (Exception ex)
            {
                log.Error(ex, "Could not connect to the database");

                return Guid.Empty;
            }

            // Every characteristic starts at zero. Later code casts CharacteristicsCounts[sc.id]
            // to int, and that cast needs an existing key.
            foreach (var characteristic in database.Query<Guid>("SELECT id FROM characteristics"))
                CharacteristicsCounts.Add(characteristic, 0);

            var sqlQuery = Get_Query_SQL_AllFields(channel, zone.Id);

            SongStack[] items;
            try
            {
                // A null deserialization result falls back to an empty array. Malformed JSON and
                // query errors are caught below.
                items = JsonConvert.DeserializeObject<IEnumerable<SongStack>>(
                    SongQuery.getResults(database, sqlQuery, ZoneId, ChannelId, PlayTime))?.ToArray() ?? Array.Empty<SongStack>();
            }
            catch (Exception ex)
            {
                log.Error(ex);

                return Guid.Empty;
            }

            // The stack is already in scheduling order, so index 0 is the song that was never
            // scheduled or was scheduled longest ago.
            var stackSize = items.Length;
            if (stackSize == 0)
            {
                log.Info("Scheduler: schedule song for zone " + zone.Name + " from channel " + channel.Name +
                         ", 0 songs were found in the stack, unable to schedule");
                return Guid.Empty;
            }

            ArtistHistoryItem[] artistHistory;
            try
            {
                // Rows come oldest first. Rule_CheckArtistSeparation scans every row, so order
                // does not affect its result.
                artistHistory =
                    database.Query<ArtistHistoryItem>(Get_Artist_History_SQL(), new { zoneId = zone.Id }).ToArray();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return Guid.Empty;
            }

            SongHistoryItem[] songHistory;
            try
            {
                // History arrives newest first and is capped at 2000 rows.
                // BuildCharacteristicCounts depends on that order to look only at the most recent
                // entries.
                songHistory = JsonConvert.DeserializeObject<IEnumerable<SongHistoryItem>>(
                    SongQuery.getHistoryResults(database, Get_Song_History_SQL(), zone.Id))?.ToArray() ?? Array.Empty<SongHistoryItem>();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return Guid.Empty;
            }


            // This must run before the selection loop, because Rule_CharacteristicsSeparation
            // reads the counts it produces.
            BuildCharacteristicCounts(songHistory, channel, log);

            // Because history is sorted descending, element 0 is the most recently scheduled song.
            if (songHistory.Any() && songHistory[0].Characteristics != null)
            {
                // show the last song scheduled in the zone
                var characteristicsList = songHistory[0].Characteristics.Select(character => character.Name).ToList();
                var characteristicsString = string.Join(" -> ", characteristicsList);
                log.Info(
                    $"Most recent song to have been scheduled is {songHistory[0].fk_song_id}, at {songHistory[0].ScheduledDate}");
                log.Info(".... characteristics: " + characteristicsString);
            }

            // This value becomes the starting width of the artist window and also sets how many
            // relaxation passes run, at 5 minutes per pass. For example, 90 gives passes at 90,
            // 85, down to 5, which is 18 passes.
            var separationMinutes = GetArtistSeparationMinutes(database, channel);
            // Records how far the title window has been narrowed. It grows in step with the artist
            // window's reduction.
            var currentOffsetTotal = 0;

            log.Info(
                $"Scheduler: Channel {channel.Name}, optimum artist separation minutes has been found as {separationMinutes} minutes");

            // GetUpperBound(0) is Length − 1, so an empty history logs −1. The value is used only
            // in the debug message.
            var artistHistoryStackMaxSize = artistHistory.GetUpperBound(0);
            var r = new Random();
            var seed = 0;

            log.Trace($"Song Stack for channel {channel.Name}");
            // Traces at most the first 10 songs of the stack.
            for (var index = 0; index < 10; index++)
                if (index < stackSize)
                    log.Trace(
                        $"   position {index}  Title: {items[index].Title}; Artist: {items[index].Artist1}; Last Scheduled: {items[index].ScheduledDate}");

            // With fewer than 10 candidates, the head of the stack is returned without any rule or
            // avoid-list checks.
            if (stackSize < 10) return items[0].Id;

            // Later conditions overwrite earlier ones, so only the largest threshold reached
            // decides the range, and the upper bound is exclusive. For example, 120 songs give an
            // offset of 0–5, 600 songs give 0–9, and 20 or fewer give 0. The offset is always
            // below stackSize, because stackSize is at least 10 here.
            if (stackSize > 20)
                seed = r.Next(0, 2);
            if (stackSize > 50)
                seed = r.Next(0, 5);

            if (stackSize > 100)
                seed = r.Next(0, 6);

            if (stackSize > 500)
                seed = r.Next(0, 10);

            log.Debug(
                $"Scheduler: zone: {zone.Name}, channel: {channel.Name}, stack size: {stackSize}, artist history stack: {artistHistoryStackMaxSize}, random offset: {seed}");


            // Each pass retries the stack from the offset with narrower windows. If the computed
            // separation is 0 or less, no pass runs and the fallback below applies.
            while (separationMinutes > 0)
            {
                for (var i = seed; i < stackSize; i++)
                {
                    // With exactly 10 songs the avoid lists are not applied. Empty artist fields
                    // never match an avoided name.
                    if (stackSize > 10 &&
                        (ScheduledTracksToAvoid.Contains(items[i].Id) ||
                        (!string.IsNullOrEmpty(items[i].Artist1) && ScheduleArtistsToAvoid.Contains(items[i].Artist1)) ||
                        (!string.IsNullOrEmpty(items[i].Artist2) && ScheduleArtistsToAvoid.Contains(items[i].Artist2)) ||
                        (!string.IsNullOrEmpty(items[i].Artist3) && ScheduleArtistsToAvoid.Contains(items[i].Artist3))))
                        continue;


                    // check the artist separation rule
                    var artistPass = Rule_CheckArtistSeparation(items[i], artistHistory, separationMinutes, 0, 10, log);
                    // With daysBack 0, only today's window around PlayTime is tested, so the taper
                    // argument of 10 has no effect.
                    if (!artistPass) continue;

                    // check the characteristics compliance - e.g. only 3 male vocals 
                    var charPass = Rule_CharacteristicsSeparation(items[i], channel, log);
                    // Characteristic limits do not relax between passes. A song that fails here
                    // fails in every pass.
                    if (!charPass) continue;

                    // only check if enabled
                    var songPass = true;
                    // The title window shrinks as the offset grows. For example,
                    // last_play_song_rule_mins 60 after 3 passes gives 45. Once the result is 0 or
                    // below, the title rule is skipped and songPass stays true.
                    var lastPlayMinutesTmp = channel.last_play_song_rule_mins - currentOffsetTotal;
                    if (lastPlayMinutesTmp > 0)
                        songPass = Rule_CheckTitleSeparation(items[i], songHistory,
                            lastPlayMinutesTmp, channel.last_play_song_rule_days, channel.yesterday_song_rule_mins, log);

                    log.Trace(
                        $"Scheduler: Zone={zone.Name}; Channel={channel.Name}; Song={items[i].Title}; songPass={songPass}; artistPass={artistPass}; characteristicPass={charPass}");

                    if (!songPass) continue;

                    log.Info($"Song scheduled with ID {items[i].Id}");

                    // The first song that passes every rule wins, so stack order and the random
                    // offset decide ties.
                    return items[i].Id;
                }

                // Both windows narrow by 5 minutes before the next pass over the stack.
                currentOffsetTotal += 5;
                separationMinutes -= 5;
            }

            log.Trace(
                $"Scheduler: zone: {zone.Name}, channel: {channel.Name}, exhausted all tracks, unable to schedule with any separation rules, selecting random track {seed} from the list");
            // When no song passes in any pass, the song at the random offset is returned without
            // further checks.
            return items[seed].Id;
        }
    }

    /// <summary>
    /// Fails the song when any of its three artist fields equals a history name scheduled strictly
    /// inside PlayTime ± the window. The check repeats for each day back, from 0 to daysBack, and
    /// the window shrinks by taperMinutes per day. For example, with separation 60, taper 10 and j
    /// = 1, the window is one day before PlayTime ± 50 minutes. If the tapered width reaches 0 or
    /// below, start is not before end, and that day cannot fail. History names are non-empty, so
    /// null or empty artist fields never match.
    /// </summary>
    private bool Rule_CheckArtistSeparation(SongStack song, IReadOnlyList<ArtistHistoryItem> artistHistory, int separationMinutes, int daysBack,
        int taperMinutes, NLog.ILogger logger)
    {
        // first check the artist standard scheduling rule 
        var historySize = artistHistory.Count;
        for (var i = 0; i < historySize; i++)
        for (var j = 0; j <= daysBack; j++)
            if (song.Artist1 == artistHistory[i].Name || song.Artist2 == artistHistory[i].Name ||
                song.Artist3 == artistHistory[i].Name)
            {
                var separationMinutesTmp = separationMinutes - j * taperMinutes;
                var start = PlayTime.AddDays(0 - j).AddMinutes(0 - separationMinutesTmp);
                var end = PlayTime.AddDays(0 - j).AddMinutes(separationMinutesTmp);

                if (artistHistory[i].ScheduledDate > start && artistHistory[i].ScheduledDate < end)
                {
                    logger.Trace(
                        $"Scheduler: Rule_CheckArtistSeparation. Song={song.Title}; Days Back={j}; FAILED Artist Separation: {artistHistory[i].Name}, played at {artistHistory[i].ScheduledDate} which is between the excluded window of {start} and {end}");

                    return false;
                }
            }

        return true;
    }


    /// <summary>
    /// Uses the same day-by-day window logic as the artist rule but matches on song id. Schedule
    /// passes last_play_song_rule_days as daysBack and yesterday_song_rule_mins as the per-day
    /// taper. For example, with window 60, taper 30 and 1 day back, a play yesterday within ±30
    /// minutes of PlayTime fails the song.
    /// </summary>
    private bool Rule_CheckTitleSeparation(SongStack song, IReadOnlyList<SongHistoryItem> songHistory, int separationMinutes, int daysBack,
        int taperMinutes, NLog.ILogger logger)
    {
        var historySize = songHistory.Count;
        for (var i = 0; i < historySize; i++)
        for (var j = 0; j <= daysBack; j++)
            if (song.Id == songHistory[i].fk_song_id)
            {
                var separationMinutesTmp = separationMinutes - j * taperMinutes;
                var start = PlayTime.AddDays(0 - j).AddMinutes(0 - separationMinutesTmp);
                var end = PlayTime.AddDays(0 - j).AddMinutes(separationMinutesTmp);

                if (songHistory[i].ScheduledDate > start && songHistory[i].ScheduledDate < end)
                {
                    logger.Trace(
                        $"Scheduler: Rule_CheckTitleSeparation. Song={song.Title}; Days Back={j}; FAILED Title Separation, played at {songHistory[i].ScheduledDate} which is between the excluded window of {start} and {end}");
                    return false;
                }
            }

        return true;
    }

    /// <summary>
    /// The keys are copied into a list first, so values can be assigned through the indexer while
    /// iterating.
    /// </summary>
    private void ResetCharacteristicCounts()
    {
        // reset all to 0
        foreach (var key in CharacteristicsCounts.Keys.Cast<Guid>().ToList()) CharacteristicsCounts[key] = 0;
    }

    /// <summary>
    /// Counts how often each characteristic appears among the newest history entries. It looks at
    /// most max(limits) entries deep and counts a characteristic at position i only if i is below
    /// its own list's limit. For example, limits {3,0,5,0} give depth 5: list-1 characteristics
    /// count in entries 0–2, list-3 characteristics in entries 0–4, and list-2 characteristics
    /// never count. It returns early and leaves counts untouched for null or empty input, a null
    /// channel, or when no breakable flag is set.
    /// </summary>
    private void BuildCharacteristicCounts(IReadOnlyList<SongHistoryItem> songHistory, channel channel, NLog.ILogger logger)
    {
        if (songHistory == null) return;
        if (channel == null) return;
        var songHistorySize = songHistory.Count;
        if (songHistorySize == 0) return;


        // Index k holds the limit for characteristic list k+1, so ListNumber must be between 1 and
        // 4.
        var CharacteristicLimits = new[]
        {
            channel.setAttrib_1_amount, channel.setAttrib_2_amount, channel.setAttrib_3_amount,
            channel.setAttrib_4_amount
        };

        var CharacteristicBreakables = new[]
        {
            channel.setAttrib_1_breakable, channel.setAttrib_2_breakable, channel.setAttrib_3_breakable,
            channel.setAttrib_4_breakable
        };

        // Counting is skipped entirely unless at least one list is flagged breakable, because only
        // breakable lists are checked later.
        var foundCharacteristicBreakable = false;
        foreach (var t in CharacteristicBreakables)
            if (t)
            {
                foundCharacteristicBreakable = true;
                break;
            }

        if (!foundCharacteristicBreakable)
        {
            logger.Trace("Scheduler: BuildCharacteristicCounts. No checks required");
            return;
        }

        // build the count of each characteristics from the most recent songs scheduled
        // to the maximum configured in the characteristics setting
        var maxdepth = CharacteristicLimits.Max();
        // Clamping keeps i within songHistory. For example, limit 5 with 3 history entries gives
        // depth 3.
        if (maxdepth > songHistorySize) maxdepth = songHistorySize;

        // The counts reset before recounting, so values left by an earlier run never accumulate.
        ResetCharacteristicCounts();


        logger.Trace($"Scheduler: BuildCharacteristicCounts. Checking with max depth of {maxdepth}");

        // History is newest first, so i is the number of songs back from the most recent one.
        for (var i = 0; i < maxdepth; i++)
            if (songHistory[i].Characteristics != null)
                foreach (var sc in songHistory[i].Characteristics)
                    // don't count the characteristic if the list who's impact has expired
                    if (i < CharacteristicLimits[sc.ListNumber - 1])
                    {
                        CharacteristicsCounts[sc.id] = (int)CharacteristicsCounts[sc.id] + 1;
                        logger.Trace(
                            $"Scheduler: BuildCharacteristicCounts. Song History found characteristic {sc.id} has been played {CharacteristicsCounts[sc.id]} times");
                    }
    }

    /// <summary>
    /// Passes a song unless one of its characteristics, in a list flagged breakable with a positive
    /// limit, has already been counted at least that limit in recent history. For example, limit 3
    /// fails at count 3 and passes at count 2. A null song or channel, no breakable list, or a song
    /// without characteristics all pass.
    /// </summary>
    private bool Rule_CharacteristicsSeparation(SongStack song, channel channel, NLog.ILogger logger)
    {
        if (song == null) return true;

        if (channel == null) return true;


        var CharacteristicLimits = new[]
        {
            channel.setAttrib_1_amount, channel.setAttrib_2_amount, channel.setAttrib_3_amount,
            channel.setAttrib_4_amount
        };

        var CharacteristicBreakables = new[]
        {
            channel.setAttrib_1_breakable, channel.setAttrib_2_breakable, channel.setAttrib_3_breakable,
            channel.setAttrib_4_breakable
        };

        var foundCharacteristicBreakable = false;
        foreach (var t in CharacteristicBreakables)
            if (t)
                foundCharacteristicBreakable = true;

        if (!foundCharacteristicBreakable)
        {
            logger.Trace("Scheduler: Rule_CharacteristicsSeparation. No checks required");
            return true;
        }

        if (song.Characteristics == null)
        {
            logger.Debug($"Song {song.Id} does not have any characteristics! Cannot check the rules");
            return true;
        }

        foreach (var sc in song.Characteristics)
            // this characteristic list has the rule implemented
            if (CharacteristicBreakables[sc.ListNumber - 1] && CharacteristicLimits[sc.ListNumber - 1] > 0)
            {
                var countPlayed = (int)CharacteristicsCounts[sc.id];
                var maximum = CharacteristicLimits[sc.ListNumber - 1];

                // The comparison is greater-or-equal, so the limit is the number of recent plays
                // allowed before this song would exceed it.
                if (countPlayed >= maximum)
                {
                    logger.Trace(
                        $"Scheduler: Rule_CharacteristicsSeparation. Song={song.Title}; FAILED Characteristic Separation, {sc.Name} has played {countPlayed} times contiguously");
                    return false;
                }

                logger.Trace(
                    $"Scheduler: Rule_CharacteristicsSeparation. Song: {song.Title} Characteristic: {sc.Name}, has not broken the scheduling rules ({countPlayed}/{maximum})");
            }

        logger.Trace("Scheduler: Rule_CharacteristicsSeparation. Song: " + song.Title + "; PASSED characteristic checks");

        return true;
    }

    /// <summary>
    /// Returns the zone's artist history with the oldest ScheduledDate first. Filtering on
    /// artist_history.fk_zone_Id keeps only artists with history in this zone, and the name filter
    /// drops empty and null names. READPAST skips rows that other transactions hold locked.
    /// </summary>
    private string Get_Artist_History_SQL()
    {
        var query = @"SELECT artist.Id, artist.Name, artist_history.playdate, artist_history.ScheduledDate FROM artist WITH (READPAST NOWAIT)
                        LEFT JOIN artist_history ON artist.Id = artist_history.fk_artist_Id
                        WHERE artist_history.fk_zone_Id = @zoneId
                        AND artist.Name <> ''
                        ORDER BY artist_history.ScheduledDate ASC";

        return query;
    }

    /// <summary>
    /// Returns the zone's newest 2000 song history rows as one JSON array. Each row carries a
    /// nested Characteristics array built by a correlated FOR JSON subquery. JSON_QUERY keeps that
    /// array as raw JSON instead of an escaped string, so it deserializes into SongCharacteristic
    /// objects.
    /// </summary>
    private string Get_Song_History_SQL()
    {
        var query = @"SELECT TOP(2000) fk_song_Id, playdate, Played, ScheduledDate,
                    JSON_QUERY((
					    SELECT [fk_characteristic_id] as id, characteristic_lists.ListNumber as ListNumber, characteristic_lists.Name as ListName, characteristics.Name as Name
					    FROM song_characteristics 
					    JOIN characteristics on song_characteristics.fk_characteristic_Id = characteristics.Id
					    JOIN characteristic_lists on characteristics.fk_characteristic_list_Id = characteristic_lists.Id
					    WHERE song_history.fk_song_Id = fk_song_Id 
					    FOR JSON PATH
					)) 
					AS [Characteristics]
                    FROM 
                         song_history WITH (READPAST NOWAIT)
                    WHERE 
                         fk_zone_Id = @zoneId
                    ORDER BY ScheduledDate DESC
                    FOR JSON PATH;";

        return query;
    }

    private string Get_Query_SQL_AllFields(channel channel, Guid zoneId)
    {
        var songQuery =
            @"SELECT sng.Id, Artist1, Artist2, Artist3, Title, Priority, play.ScheduledDate,
                                JSON_QUERY((SELECT [fk_characteristic_id] as id, characteristic_lists.ListNumber as ListNumber, characteristic_lists.Name as ListName, characteristics.Name as Name
					                        FROM song_characteristics 
					                        JOIN characteristics on song_characteristics.fk_characteristic_Id = characteristics.Id
					                        JOIN characteristic_lists on characteristics.fk_characteristic_list_Id = characteristic_lists.Id
					                        WHERE sng.Id = fk_song_Id 
					                        FOR JSON PATH)) AS [Characteristics]
                                FROM songs as sng WITH (READPAST NOWAIT)
                                JOIN channel_songs on sng.id = channel_songs.fk_song_Id
                                OUTER APPLY (SELECT TOP(1) song_history.fk_song_Id, song_history.ScheduledDate FROM song_history WITH (READPAST NOWAIT) WHERE song_history.fk_zone_Id= @ZoneId AND song_history.fk_song_Id = sng.Id ORDER BY song_history.ScheduledDate DESC) play
                                WHERE channel_songs.fk_channel_Id = @ChannelID
                                AND sng.Active = 1";

        if (channel.timeRestrictions_breakable)
            songQuery += $@" AND (sng.todStart <= {PlayTime.Hour:00}{PlayTime.Minute:00})
                        AND (sng.todEnd >= {PlayTime.Hour:00}{PlayTime.Minute:00})";

        if (channel.seasonalRestriction_breakable)
            songQuery += $@" AND (sng.seasonalDateStart <= {PlayTime.Month:00}{PlayTime.Day:00}) 
                        AND (sng.seasonalDateEnd >= {PlayTime.Month:00}{PlayTime.Day:00})";

        if (channel.dayRestrictions_breakable)
            switch (PlayTime.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    songQuery += " AND (Monday = 1)";
                    break;
                case DayOfWeek.Tuesday:
                    songQuery += " AND (Tuesday = 1)";
                    break;
                case DayOfWeek.Wednesday:
                    songQuery += " AND (Wednesday = 1)";
                    break;
                case DayOfWeek.Thursday:
                    songQuery += " AND (Thursday = 1)";
                    break;
                case DayOfWeek.Friday:
                    songQuery += " AND (Friday = 1)";
                    break;
                case DayOfWeek.Saturday:
                    songQuery += " AND (Saturday = 1)";
                    break;
                case DayOfWeek.Sunday:
                    songQuery += " AND (Sunday = 1)";
                    break;
            }


        // expire
        songQuery +=
            " AND (commenceDate IS NULL OR commenceDate <= @NowTime) AND (expireDate IS NULL OR expireDate >= @NowTime)";

        // order by
        songQuery += " ORDER BY (CASE WHEN [ScheduledDate] IS NULL THEN 1 ELSE 0 END) DESC, [ScheduledDate] ASC";

        // convert to JSON
        songQuery += " FOR JSON PATH;";

        return songQuery;
    }


    /// <summary>
    /// Counts distinct Artist1 values among the channel's active songs. Any query exception returns
    /// 0.
    /// </summary>
    private int GetUniqueArtistCountForChannel(System.Data.IDbConnection database, channel channel)
    {
        var sqlQuery = @"SELECT COUNT(DISTINCT(Artist1))
                        FROM songs as sng WITH(READPAST NOWAIT)
                        JOIN channel_songs on sng.id = channel_songs.fk_song_Id
                        WHERE channel_songs.fk_channel_Id = @channelId
                        AND sng.Active = 1";

        try
        {
            var countDistinctArtistIshrOrFiveMax = database.ExecuteScalar<int>(sqlQuery, new { channelId = channel.Id });

            return countDistinctArtistIshrOrFiveMax;
        }
        catch (Exception)
        {
            return 0;
        }
    }

    /// <summary>
    /// Averages CueMarkerMix − CueMarkerStart over the channel's active songs, and the caller
    /// treats the result as seconds. Any query exception returns 0.
    /// </summary>
    private float GetAverageSongDurationForChannel(System.Data.IDbConnection database, channel channel)
    {
        var sqlQuery = @"SELECT AVG(CueMarkerMix-CueMarkerStart)
                                FROM songs as sng WITH (READPAST NOWAIT)
                                JOIN channel_songs on sng.id = channel_songs.fk_song_Id
                                WHERE channel_songs.fk_channel_Id = @channelId
                                AND sng.Active = 1";
        try
        {
            var averageSongDurationSeconds = database.ExecuteScalar<float>(sqlQuery, new { channelId = channel.Id });
            return averageSongDurationSeconds;
        }
        catch (Exception)
        {
            return 0;
        }
    }

    /// <summary>
    /// Separation is the floor of distinct artists × average seconds ÷ 60. For example, 40 artists
    /// × 210 s = 8400 s, which gives 140 minutes. If either helper returns 0, the result is 0, and
    /// Schedule then skips its rule loop and returns the song at the random offset.
    /// </summary>
    private int GetArtistSeparationMinutes(System.Data.IDbConnection database, channel channel)
    {
        var countDistinctArtist = GetUniqueArtistCountForChannel(database, channel);

        var averageSongDurationSeconds = GetAverageSongDurationForChannel(database, channel);


        return (int)Math.Floor(countDistinctArtist * averageSongDurationSeconds / 60);
    }
}
