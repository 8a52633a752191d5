-- The stored procedures the program calls by name.

CREATE PROCEDURE Upsert_Machine
    @name nvarchar(100), @zone_start int, @zone_end int, @is_hotspair bit
AS
BEGIN
    IF EXISTS (SELECT 1 FROM machines WHERE Name = @name)
        UPDATE machines SET Zones_Start = @zone_start, Zones_End = @zone_end, Is_HotSpare = @is_hotspair WHERE Name = @name
    ELSE
        INSERT INTO machines (Id, Name, Zones_Start, Zones_End, Is_HotSpare) VALUES (NEWID(), @name, @zone_start, @zone_end, @is_hotspair)
END
GO
CREATE PROCEDURE Upsert_Song
    @Id uniqueidentifier, @Title nvarchar(255), @Artist1 nvarchar(255) = NULL, @Artist2 nvarchar(255) = NULL, @Artist3 nvarchar(255) = NULL,
    @AudioFilename nvarchar(400), @CueMarkerStart float = 0, @CueMarkerMix float = 0, @Priority int = 5,
    @Monday bit = 1, @Tuesday bit = 1, @Wednesday bit = 1, @Thursday bit = 1, @Friday bit = 1, @Saturday bit = 1, @Sunday bit = 1,
    @LevelReference float = 0, @todStart int = 0, @todEnd int = 2359, @seasonalDateStart int = 101, @seasonalDateEnd int = 1231,
    @UserDef1 nvarchar(255) = NULL, @UserDef2 nvarchar(255) = NULL, @UserDef3 nvarchar(255) = NULL, @UserDef4 nvarchar(255) = NULL, @UserDef5 nvarchar(255) = NULL,
    @UserDef6 nvarchar(255) = NULL, @UserDef7 nvarchar(255) = NULL, @UserDef8 nvarchar(255) = NULL, @UserDef9 nvarchar(255) = NULL, @UserDef10 nvarchar(255) = NULL,
    @Local bit = 0
AS
BEGIN
    IF EXISTS (SELECT 1 FROM songs WHERE Id = @Id)
        UPDATE songs SET Title = @Title, Artist1 = @Artist1, Artist2 = @Artist2, Artist3 = @Artist3, AudioFilename = @AudioFilename,
            CueMarkerStart = @CueMarkerStart, CueMarkerMix = @CueMarkerMix, Priority = @Priority,
            Monday = @Monday, Tuesday = @Tuesday, Wednesday = @Wednesday, Thursday = @Thursday, Friday = @Friday, Saturday = @Saturday, Sunday = @Sunday,
            LevelReference = @LevelReference, todStart = @todStart, todEnd = @todEnd, seasonalDateStart = @seasonalDateStart, seasonalDateEnd = @seasonalDateEnd,
            UserDef1 = @UserDef1, UserDef2 = @UserDef2, UserDef3 = @UserDef3, UserDef4 = @UserDef4, UserDef5 = @UserDef5,
            UserDef6 = @UserDef6, UserDef7 = @UserDef7, UserDef8 = @UserDef8, UserDef9 = @UserDef9, UserDef10 = @UserDef10,
            Local = @Local, LastDataUpdate = GETDATE()
        WHERE Id = @Id
    ELSE
        INSERT INTO songs (Id, Title, Artist1, Artist2, Artist3, AudioFilename, CueMarkerStart, CueMarkerMix, Priority,
            Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday, LevelReference, todStart, todEnd, seasonalDateStart, seasonalDateEnd,
            UserDef1, UserDef2, UserDef3, UserDef4, UserDef5, UserDef6, UserDef7, UserDef8, UserDef9, UserDef10, Local, CreationDate, LastDataUpdate)
        VALUES (@Id, @Title, @Artist1, @Artist2, @Artist3, @AudioFilename, @CueMarkerStart, @CueMarkerMix, @Priority,
            @Monday, @Tuesday, @Wednesday, @Thursday, @Friday, @Saturday, @Sunday, @LevelReference, @todStart, @todEnd, @seasonalDateStart, @seasonalDateEnd,
            @UserDef1, @UserDef2, @UserDef3, @UserDef4, @UserDef5, @UserDef6, @UserDef7, @UserDef8, @UserDef9, @UserDef10, @Local, GETDATE(), GETDATE())
END
GO
CREATE PROCEDURE View_Songs
    @searchValue nvarchar(255) = NULL
AS
BEGIN
    SELECT Id, Title, Artist1, Artist2, Artist3, CueMarkerMix - CueMarkerStart AS Duration, AudioFilename, Priority, Year, commenceDate, expireDate, Active, CreationDate
    FROM songs
    WHERE @searchValue IS NULL
       OR Title LIKE '%' + @searchValue + '%'
       OR Artist1 LIKE '%' + @searchValue + '%'
       OR Artist2 LIKE '%' + @searchValue + '%'
       OR Artist3 LIKE '%' + @searchValue + '%'
       OR AudioFilename LIKE '%' + @searchValue + '%'
    ORDER BY Title ASC
END
GO
CREATE PROCEDURE ViewZoneList
AS
BEGIN
    SELECT Id AS ID, Name, Zone_Number FROM zones ORDER BY Zone_Number ASC
END
GO
CREATE PROCEDURE Log_Song_Played
    @song_id uniqueidentifier, @zone_id uniqueidentifier, @played_timestamp datetime
AS
BEGIN
    DECLARE @history_id uniqueidentifier = NEWID()
    INSERT INTO song_history (Id, fk_song_Id, fk_zone_Id, playdate, ScheduledDate, Played, hasSynced)
    VALUES (@history_id, @song_id, @zone_id, @played_timestamp, @played_timestamp, 1, 0)
    INSERT INTO artist_history (Id, fk_artist_Id, fk_zone_Id, fk_song_play_id, playdate, ScheduledDate, Played)
    SELECT NEWID(), artist.Id, @zone_id, @history_id, @played_timestamp, @played_timestamp, 1
    FROM songs JOIN artist ON artist.Name IN (songs.Artist1, songs.Artist2, songs.Artist3)
    WHERE songs.Id = @song_id
END
GO
CREATE PROCEDURE Log_Song_Scheduled
    @song_id uniqueidentifier, @zone_id uniqueidentifier, @played_timestamp datetime, @history_id uniqueidentifier OUTPUT
AS
BEGIN
    SET @history_id = NEWID()
    INSERT INTO song_history (Id, fk_song_Id, fk_zone_Id, playdate, ScheduledDate, Played, hasSynced)
    VALUES (@history_id, @song_id, @zone_id, NULL, @played_timestamp, 0, 0)
    INSERT INTO artist_history (Id, fk_artist_Id, fk_zone_Id, fk_song_play_id, playdate, ScheduledDate, Played)
    SELECT NEWID(), artist.Id, @zone_id, @history_id, NULL, @played_timestamp, 0
    FROM songs JOIN artist ON artist.Name IN (songs.Artist1, songs.Artist2, songs.Artist3)
    WHERE songs.Id = @song_id
END
GO
CREATE PROCEDURE Get_Zone_Song_History
    @Player uniqueidentifier, @48HrAgo datetime, @now datetime
AS
BEGIN
    SELECT song_history.playdate, song_history.fk_song_Id AS fk_song_ID, songs.Title, songs.Artist1, songs.Artist2, songs.Artist3
    FROM song_history JOIN songs ON songs.Id = song_history.fk_song_Id
    WHERE song_history.fk_zone_Id = @Player AND song_history.Played = 1
      AND song_history.playdate BETWEEN @48HrAgo AND @now
    ORDER BY song_history.playdate DESC
END
GO
CREATE PROCEDURE Get_Zone_Artist_History
    @Player uniqueidentifier, @48HrAgo datetime, @now datetime
AS
BEGIN
    SELECT artist.Name, artist_history.playdate
    FROM artist_history JOIN artist ON artist.Id = artist_history.fk_artist_Id
    WHERE artist_history.fk_zone_Id = @Player AND artist_history.Played = 1
      AND artist_history.playdate BETWEEN @48HrAgo AND @now
    ORDER BY artist_history.playdate DESC
END
GO
CREATE PROCEDURE Refresh_Artist_Table
AS
BEGIN
    INSERT INTO artist (Id, Name, CreationDate)
    SELECT NEWID(), names.Name, GETDATE()
    FROM (SELECT Artist1 AS Name FROM songs UNION SELECT Artist2 FROM songs UNION SELECT Artist3 FROM songs) AS names
    WHERE names.Name IS NOT NULL AND names.Name <> ''
      AND NOT EXISTS (SELECT 1 FROM artist WHERE artist.Name = names.Name)
END
GO
CREATE PROCEDURE Upsert_Channel
    @Id uniqueidentifier, @Name nvarchar(200),
    @setAttrib_1_amount int = 0, @setAttrib_2_amount int = 0, @setAttrib_3_amount int = 0, @setAttrib_4_amount int = 0,
    @setAttrib_1_breakable bit = 0, @setAttrib_2_breakable bit = 0, @setAttrib_3_breakable bit = 0, @setAttrib_4_breakable bit = 0,
    @seasonalRestriction_breakable bit = 0, @dayRestrictions_breakable bit = 0, @timeRestrictions_breakable bit = 0,
    @last_play_song_rule_on bit = 0, @last_play_song_rule_days int = 0, @last_play_song_rule_mins int = 0,
    @yesterday_artist_rule_on bit = 0, @yesterday_artist_rule_mins int = 0, @yesterday_song_rule_on bit = 0, @yesterday_song_rule_mins int = 0
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM channel WHERE Id = @Id)
        INSERT INTO channel (Id, Name) VALUES (@Id, @Name)
    UPDATE channel SET Name = @Name,
        setAttrib_1_amount = @setAttrib_1_amount, setAttrib_2_amount = @setAttrib_2_amount, setAttrib_3_amount = @setAttrib_3_amount, setAttrib_4_amount = @setAttrib_4_amount,
        setAttrib_1_breakable = @setAttrib_1_breakable, setAttrib_2_breakable = @setAttrib_2_breakable, setAttrib_3_breakable = @setAttrib_3_breakable, setAttrib_4_breakable = @setAttrib_4_breakable,
        seasonalRestriction_breakable = @seasonalRestriction_breakable, dayRestrictions_breakable = @dayRestrictions_breakable, timeRestrictions_breakable = @timeRestrictions_breakable,
        last_play_song_rule_on = @last_play_song_rule_on, last_play_song_rule_days = @last_play_song_rule_days, last_play_song_rule_mins = @last_play_song_rule_mins,
        yesterday_artist_rule_on = @yesterday_artist_rule_on, yesterday_artist_rule_mins = @yesterday_artist_rule_mins,
        yesterday_song_rule_on = @yesterday_song_rule_on, yesterday_song_rule_mins = @yesterday_song_rule_mins
    WHERE Id = @Id
END
GO
CREATE PROCEDURE Upsert_Channel_Song
    @song_id uniqueidentifier, @channel_id uniqueidentifier
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM channel_songs WHERE fk_song_id = @song_id AND fk_channel_id = @channel_id)
        INSERT INTO channel_songs (id, fk_channel_id, fk_song_id) VALUES (NEWID(), @channel_id, @song_id)
END
GO
CREATE PROCEDURE Upsert_Characteristic
    @Id uniqueidentifier, @name nvarchar(100), @list_number int
AS
BEGIN
    DECLARE @list_id uniqueidentifier
    SELECT @list_id = Id FROM characteristic_lists WHERE ListNumber = @list_number
    IF EXISTS (SELECT 1 FROM characteristics WHERE Id = @Id)
        UPDATE characteristics SET Name = @name, fk_characteristic_list_Id = @list_id WHERE Id = @Id
    ELSE
        INSERT INTO characteristics (Id, Name, fk_characteristic_list_Id) VALUES (@Id, @name, @list_id)
END
GO
CREATE PROCEDURE Upsert_Message
    @Id uniqueidentifier, @Title nvarchar(255), @fk_message_categories_Id uniqueidentifier = NULL, @AudioFilename nvarchar(400),
    @AudioChecksum nvarchar(100) = NULL, @CueMarkerStart float = 0, @CueMarkerMix float = 0,
    @Monday bit = 1, @Tuesday bit = 1, @Wednesday bit = 1, @Thursday bit = 1, @Friday bit = 1, @Saturday bit = 1, @Sunday bit = 1,
    @LevelReference float = 0, @todStart int = 0, @todEnd int = 2359, @seasonalDateStart int = 101, @seasonalDateEnd int = 1231,
    @commenceDate datetime = NULL, @expireDate datetime = NULL, @Local bit = 0
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM messages WHERE Id = @Id)
        INSERT INTO messages (Id, Title, AudioFilename) VALUES (@Id, @Title, @AudioFilename)
    UPDATE messages SET Title = @Title, fk_message_categories_id = @fk_message_categories_Id, AudioFilename = @AudioFilename,
        AudioChecksum = @AudioChecksum, CueMarkerStart = @CueMarkerStart, CueMarkerMix = @CueMarkerMix,
        Monday = @Monday, Tuesday = @Tuesday, Wednesday = @Wednesday, Thursday = @Thursday, Friday = @Friday, Saturday = @Saturday, Sunday = @Sunday,
        LevelReference = @LevelReference, todStart = @todStart, todEnd = @todEnd, seasonalDateStart = @seasonalDateStart, seasonalDateEnd = @seasonalDateEnd,
        commenceDate = @commenceDate, expireDate = @expireDate, Local = @Local
    WHERE Id = @Id
END
GO
CREATE PROCEDURE Upsert_Message_Category
    @Id uniqueidentifier, @Name nvarchar(100), @Volume_offset float = 0
AS
BEGIN
    IF EXISTS (SELECT 1 FROM message_categories WHERE Id = @Id)
        UPDATE message_categories SET Name = @Name, VolumeOffset = @Volume_offset WHERE Id = @Id
    ELSE
        INSERT INTO message_categories (Id, Name, VolumeOffset) VALUES (@Id, @Name, @Volume_offset)
END
GO
CREATE PROCEDURE Upsert_Message_Wheel
    @id uniqueidentifier, @Name nvarchar(100)
AS
BEGIN
    IF EXISTS (SELECT 1 FROM message_wheels WHERE Id = @id)
        UPDATE message_wheels SET Name = @Name WHERE Id = @id
    ELSE
        INSERT INTO message_wheels (Id, Name) VALUES (@id, @Name)
END
GO
CREATE PROCEDURE Upsert_Message_Wheel_Spoke
    @Id uniqueidentifier, @fk_message_wheel_id uniqueidentifier = NULL, @fk_message_categories_id uniqueidentifier = NULL,
    @fk_channel_id uniqueidentifier = NULL, @Position int = 0, @ConditionColumn nvarchar(100) = NULL, @ConditionArgs nvarchar(400) = NULL,
    @ConditionPrevious bit = NULL, @ConditionOperator tinyint = NULL
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM message_wheel_spokes WHERE Id = @Id)
        INSERT INTO message_wheel_spokes (Id) VALUES (@Id)
    UPDATE message_wheel_spokes SET fk_message_wheel_id = @fk_message_wheel_id, fk_message_categories_id = @fk_message_categories_id,
        fk_channel_id = @fk_channel_id, Position = @Position, ConditionColumn = @ConditionColumn, ConditionArgs = @ConditionArgs,
        ConditionPrevious = @ConditionPrevious, ConditionOperator = @ConditionOperator
    WHERE Id = @Id
END
GO
CREATE PROCEDURE Upsert_Schedule
    @id uniqueidentifier, @fk_channel_id uniqueidentifier = NULL, @fk_wheel_id uniqueidentifier = NULL, @dow int, @startminute int, @zoneNumber int
AS
BEGIN
    DECLARE @zone_id uniqueidentifier
    SELECT TOP 1 @zone_id = Id FROM zones WHERE Zone_Number = @zoneNumber
    IF EXISTS (SELECT 1 FROM Schedule WHERE Id = @id)
        UPDATE Schedule SET fk_zone_Id = @zone_id, fk_channel_id = @fk_channel_id, fk_wheel_id = @fk_wheel_id, dow = @dow, startminute = @startminute WHERE Id = @id
    ELSE
        INSERT INTO Schedule (Id, fk_zone_Id, fk_channel_id, fk_wheel_id, dow, startminute) VALUES (@id, @zone_id, @fk_channel_id, @fk_wheel_id, @dow, @startminute)
END
GO
CREATE PROCEDURE Upsert_Song_Characteristic
    @song_id uniqueidentifier, @characteristic_id uniqueidentifier
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM song_characteristics WHERE fk_song_Id = @song_id AND fk_characteristic_Id = @characteristic_id)
        INSERT INTO song_characteristics (id, fk_song_Id, fk_characteristic_Id) VALUES (NEWID(), @song_id, @characteristic_id)
END
GO
