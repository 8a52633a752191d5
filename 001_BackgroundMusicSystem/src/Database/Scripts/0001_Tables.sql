-- The program's tables. DbUp runs the scripts of this folder once each, in name order.

CREATE TABLE machines (
    Id uniqueidentifier NOT NULL PRIMARY KEY DEFAULT NEWID(),
    Name nvarchar(100) NOT NULL UNIQUE,
    Zones_Start int NOT NULL DEFAULT 1,
    Zones_End int NOT NULL DEFAULT 1,
    Is_HotSpare bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE zones (
    Id uniqueidentifier NOT NULL PRIMARY KEY DEFAULT NEWID(),
    fk_machine_id uniqueidentifier NULL,
    Zone_Number int NOT NULL,
    Name nvarchar(100) NULL,
    Synchronise_Schedule bit NOT NULL DEFAULT 0,
    Flags int NOT NULL DEFAULT 0,
    Panning real NOT NULL DEFAULT 0,
    Mono bit NOT NULL DEFAULT 0,
    Endpoint_Type int NOT NULL DEFAULT 0,
    Endpoint_Device int NOT NULL DEFAULT 0,
    AGC_Aggression int NOT NULL DEFAULT 0,
    Music_TargetDB real NOT NULL DEFAULT 0,
    BrickWallLimiterMusic bit NOT NULL DEFAULT 1,
    BrickWallLimiterMusicTolerance real NOT NULL DEFAULT 0.1,
    BrickWallLimiterZoneThreshold real NOT NULL DEFAULT 0,
    BrickWallLimiterZone bit NOT NULL DEFAULT 1,
    VST_File nvarchar(400) NULL,
    VST_Config nvarchar(max) NULL
)
GO
CREATE TABLE songs (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Title nvarchar(255) NULL,
    Title2 nvarchar(255) NULL,
    Artist1 nvarchar(255) NULL,
    Artist2 nvarchar(255) NULL,
    Artist3 nvarchar(255) NULL,
    AudioFilename nvarchar(400) NULL,
    CueMarkerStart float NOT NULL DEFAULT 0,
    CueMarkerMix float NOT NULL DEFAULT 0,
    CueMarkerIntro float NOT NULL DEFAULT 0,
    LevelReference float NOT NULL DEFAULT 0,
    Priority int NOT NULL DEFAULT 5,
    Year int NOT NULL DEFAULT 0,
    commenceDate datetime NULL,
    expireDate datetime NULL,
    todStart int NOT NULL DEFAULT 0,
    todEnd int NOT NULL DEFAULT 2359,
    seasonalDateStart int NOT NULL DEFAULT 101,
    seasonalDateEnd int NOT NULL DEFAULT 1231,
    InfoText nvarchar(max) NULL,
    LastAudioUpdate datetime NULL,
    LastDataUpdate datetime NULL,
    UserDef1 nvarchar(255) NULL,
    UserDef2 nvarchar(255) NULL,
    UserDef3 nvarchar(255) NULL,
    UserDef4 nvarchar(255) NULL,
    UserDef5 nvarchar(255) NULL,
    UserDef6 nvarchar(255) NULL,
    UserDef7 nvarchar(255) NULL,
    UserDef8 nvarchar(255) NULL,
    UserDef9 nvarchar(255) NULL,
    UserDef10 nvarchar(255) NULL,
    CreationDate datetime NOT NULL DEFAULT GETDATE(),
    Monday bit NOT NULL DEFAULT 1,
    Tuesday bit NOT NULL DEFAULT 1,
    Wednesday bit NOT NULL DEFAULT 1,
    Thursday bit NOT NULL DEFAULT 1,
    Friday bit NOT NULL DEFAULT 1,
    Saturday bit NOT NULL DEFAULT 1,
    Sunday bit NOT NULL DEFAULT 1,
    AudioChecksum nvarchar(100) NULL,
    Local bit NOT NULL DEFAULT 0,
    Active bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE artist (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(255) NOT NULL,
    CreationDate datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE song_history (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    fk_song_Id uniqueidentifier NOT NULL,
    fk_zone_Id uniqueidentifier NOT NULL,
    playdate datetime NULL,
    ScheduledDate datetime NULL,
    Played bit NOT NULL DEFAULT 0,
    hasSynced bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE artist_history (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    fk_artist_Id uniqueidentifier NOT NULL,
    fk_zone_Id uniqueidentifier NOT NULL,
    fk_song_play_id uniqueidentifier NULL,
    playdate datetime NULL,
    ScheduledDate datetime NULL,
    Played bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE channel (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    setAttrib_1_amount int NOT NULL DEFAULT 0,
    setAttrib_2_amount int NOT NULL DEFAULT 0,
    setAttrib_3_amount int NOT NULL DEFAULT 0,
    setAttrib_4_amount int NOT NULL DEFAULT 0,
    setAttrib_1_breakable bit NOT NULL DEFAULT 0,
    setAttrib_2_breakable bit NOT NULL DEFAULT 0,
    setAttrib_3_breakable bit NOT NULL DEFAULT 0,
    setAttrib_4_breakable bit NOT NULL DEFAULT 0,
    seasonalRestriction_breakable bit NOT NULL DEFAULT 0,
    dayRestrictions_breakable bit NOT NULL DEFAULT 0,
    timeRestrictions_breakable bit NOT NULL DEFAULT 0,
    last_play_song_rule_on bit NOT NULL DEFAULT 0,
    last_play_song_rule_days int NOT NULL DEFAULT 10,
    last_play_song_rule_mins int NOT NULL DEFAULT 10,
    yesterday_artist_rule_on bit NOT NULL DEFAULT 0,
    yesterday_artist_rule_mins int NOT NULL DEFAULT 10,
    yesterday_song_rule_on bit NOT NULL DEFAULT 0,
    yesterday_song_rule_mins int NOT NULL DEFAULT 10,
    ChannelType tinyint NOT NULL DEFAULT 0
)
GO
CREATE TABLE channel_songs (
    id uniqueidentifier NOT NULL PRIMARY KEY,
    fk_channel_id uniqueidentifier NOT NULL,
    fk_song_id uniqueidentifier NOT NULL
)
GO
CREATE TABLE characteristic_lists (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(100) NOT NULL,
    ListNumber int NOT NULL UNIQUE
)
GO
CREATE TABLE characteristics (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(100) NOT NULL,
    fk_characteristic_list_Id uniqueidentifier NULL
)
GO
CREATE TABLE song_characteristics (
    id uniqueidentifier NOT NULL PRIMARY KEY,
    fk_song_Id uniqueidentifier NOT NULL,
    fk_characteristic_Id uniqueidentifier NOT NULL
)
GO
CREATE TABLE message_categories (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(100) NOT NULL,
    VolumeOffset float NOT NULL DEFAULT 0
)
GO
CREATE TABLE messages (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    fk_message_categories_id uniqueidentifier NULL,
    Title nvarchar(255) NULL,
    AudioFilename nvarchar(400) NULL,
    AudioChecksum nvarchar(100) NULL,
    CueMarkerStart float NOT NULL DEFAULT 0,
    CueMarkerMix float NOT NULL DEFAULT 0,
    LevelReference float NOT NULL DEFAULT 0,
    commenceDate datetime NULL,
    expireDate datetime NULL,
    Monday bit NOT NULL DEFAULT 1,
    Tuesday bit NOT NULL DEFAULT 1,
    Wednesday bit NOT NULL DEFAULT 1,
    Thursday bit NOT NULL DEFAULT 1,
    Friday bit NOT NULL DEFAULT 1,
    Saturday bit NOT NULL DEFAULT 1,
    Sunday bit NOT NULL DEFAULT 1,
    todStart int NOT NULL DEFAULT 0,
    todEnd int NOT NULL DEFAULT 2359,
    seasonalDateStart int NOT NULL DEFAULT 101,
    seasonalDateEnd int NOT NULL DEFAULT 1231,
    Local bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE message_history (
    Id uniqueidentifier NOT NULL PRIMARY KEY DEFAULT NEWID(),
    fk_message_id uniqueidentifier NOT NULL,
    fk_zone_id uniqueidentifier NOT NULL,
    playdate datetime NULL,
    ScheduledDate datetime NULL,
    Played bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE message_wheels (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(100) NOT NULL
)
GO
CREATE TABLE message_wheel_spokes (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    fk_message_wheel_id uniqueidentifier NULL,
    fk_message_categories_id uniqueidentifier NULL,
    fk_channel_id uniqueidentifier NULL,
    Position int NOT NULL DEFAULT 0,
    ConditionColumn nvarchar(100) NULL,
    ConditionArgs nvarchar(400) NULL,
    ConditionPrevious bit NULL,
    ConditionOperator tinyint NULL
)
GO
CREATE TABLE Schedule (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    fk_zone_Id uniqueidentifier NULL,
    fk_channel_id uniqueidentifier NULL,
    fk_wheel_id uniqueidentifier NULL,
    dow int NOT NULL,
    startminute int NOT NULL,
    Active bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE seasonal_mixins (
    id uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(100) NULL,
    fk_channel_Id uniqueidentifier NULL,
    fk_zone_Id uniqueidentifier NULL,
    interval int NULL DEFAULT 0,
    mmdd_start int NULL DEFAULT 101,
    mmdd_end int NULL DEFAULT 1231,
    specific_start_date datetime NULL,
    specific_end_date datetime NULL
)
GO
CREATE TABLE exact_timed_events (
    id uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(100) NULL,
    fk_zone_id uniqueidentifier NOT NULL,
    fk_message_id uniqueidentifier NULL,
    fk_message_category uniqueidentifier NULL,
    event_time nvarchar(16) NOT NULL,
    background_fade_dB float NOT NULL DEFAULT 0,
    pad_message_seconds float NOT NULL DEFAULT 0,
    day_of_week int NOT NULL,
    immediate bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE override_channel (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL
)
GO
CREATE TABLE override_channel_songs (
    id uniqueidentifier NOT NULL PRIMARY KEY,
    fk_override_channel_id uniqueidentifier NOT NULL,
    fk_song_id uniqueidentifier NOT NULL,
    position int NOT NULL DEFAULT 0
)
GO
CREATE TABLE import_folders (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    FolderPath nvarchar(400) NOT NULL,
    fk_message_categories_id uniqueidentifier NULL
)
GO
CREATE TABLE updateConfig (
    id uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(100) NULL,
    Expression nvarchar(100) NULL,
    Include int NULL DEFAULT 0
)
GO
CREATE TABLE updateLog (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    update_type int NOT NULL,
    result smallint NOT NULL,
    object_id nvarchar(100) NULL,
    update_time datetime NOT NULL
)
GO
CREATE TABLE UserAccounts (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Name nvarchar(100) NOT NULL UNIQUE,
    Rights bigint NOT NULL DEFAULT 0,
    Password nvarchar(200) NULL,
    PasswordSalt nvarchar(200) NULL
)
GO
CREATE TABLE audio_error_log (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AudioFilename nvarchar(400) NULL,
    ErrorString nvarchar(400) NULL,
    ErrorNumber int NULL,
    LogDate datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE SQLUpdates (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    FileName nvarchar(400) NOT NULL,
    Applied datetime NOT NULL
)
GO
