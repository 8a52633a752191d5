// Choosing the announcement of a category for a zone at a time (the zone players' and the
// exact-time events' choice), with the message history it rests on.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Import.Model;
using Dapper;
using Xunit;

namespace BackgroundMusicSystem.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, so these tests take turns on the shared
    /// program database.
    /// </summary>
    [Collection("Program database")]
    public class AnnouncementTests
    {
        // a Monday at noon
        static readonly DateTime Monday = new DateTime(2025, 3, 3, 12, 0, 0);

        readonly DatabaseFixture db;
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own category and zone and
        /// sees only the messages it adds.
        /// </summary>
        readonly Guid category = Guid.NewGuid();
        readonly Guid zone = Guid.NewGuid();

        public AnnouncementTests(DatabaseFixture db)
        {
            this.db = db;
            using (var connection = DatabaseConnection.GetConnection())
            {
                connection.Open();
                // The -3 offset is what AnImportFileAddsUpdatesAndRemovesItsMessage reads back
                // through GetCategoryLevelOffset.
                connection.Execute("INSERT INTO message_categories (Id, Name, VolumeOffset) VALUES (@category, 'Adverts', -3)", new { category });
            }
        }

        Guid AddMessage(string title, string changes = null)
        {
            var id = Guid.NewGuid();
            using (var connection = DatabaseConnection.GetConnection())
            {
                connection.Open();
                // Each message is allowed on every day, from 0 to 2359 and from 101 to 1231; the
                // random part of the file name keeps AudioFilename unique across tests and runs.
                connection.Execute(@"INSERT INTO messages (ID, fk_message_categories_id, Title, AudioFilename, CueMarkerStart, CueMarkerMix, LevelReference,
                                         Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday, todStart, todEnd, seasonalDateStart, seasonalDateEnd)
                                     VALUES (@id, @category, @title, @file, 0, 10, 1, 1, 1, 1, 1, 1, 1, 1, 0, 2359, 101, 1231)",
                    new { id, category, title, file = title + Guid.NewGuid().ToString("N") + ".mp3" });
                // The changes text is pasted into the SQL as is; it may use @expired (2020-01-01)
                // and @later (2030-01-01).
                if (changes != null)
                    connection.Execute("UPDATE messages SET " + changes + " WHERE ID = @id", new { id, expired = new DateTime(2020, 1, 1), later = new DateTime(2030, 1, 1) });
            }
            return id;
        }

        [Fact]
        public void TheLeastRecentlyPlayedAllowedMessageIsChosen()
        {
            var first = AddMessage("First");
            var second = AddMessage("Second");
            // Only first has played, so second, never played, is the least recent.
            NonMusicItems.logMessagePlayed(first, zone);
            Assert.Equal(second, NonMusicItems.GetNonMusicItem(category, zone, Monday));

            // Once second has played after first, first becomes the least recent.
            NonMusicItems.logMessageSelected(second, zone);
            NonMusicItems.logMessagePlayed(second, zone);
            Assert.Equal(first, NonMusicItems.GetNonMusicItem(category, zone, Monday));
        }

        [Fact]
        public void AMessageChosenAndStillWaitingInThePlaylistIsNotChosenAgain()
        {
            var first = AddMessage("First");
            var second = AddMessage("Second");
            // the zone player fills its playlist ahead: both are chosen, then the first plays
            NonMusicItems.logMessageSelected(first, zone);
            NonMusicItems.logMessageSelected(second, zone);
            NonMusicItems.logMessagePlayed(first, zone);
            // Second was chosen but has not played, so it still waits in the playlist; first is
            // chosen even though it played last.
            Assert.Equal(first, NonMusicItems.GetNonMusicItem(category, zone, Monday));
        }

        [Fact]
        public void AZonePlayerWhosePlaylistIsDiscardedAndRebuiltCountsOnlyTheRebuiltOnesAnnouncementsAsWaiting()
        {
            using (var players = new ZonePlayerTests(db))
            {
                var zone = ZonePlayerTests.AddWorkstationZone(88);
                AddMessage("Spring offer");
                AddMessage("Closing soon");
                // four songs of 20 s, and a wheel of six spokes with an announcement second and fifth
                string file = players.Tone(20);
                var channel = ZonePlayerTests.AddChannel("Long songs", Enumerable.Range(0, 4).Select(i => ZonePlayerTests.AddSong("Long " + i, "Band " + i, file, 0, 19)).ToArray());
                Guid wheel = Guid.NewGuid();
                ZonePlayerTests.Execute("INSERT INTO message_wheels (Id, Name) VALUES (@wheel, 'Every third')", new { wheel });
                // Position % 3 == 2 puts the category on spokes 2 and 5; the other four spokes
                // have no category.
                for (int position = 1; position <= 6; position++)
                    ZonePlayerTests.Execute("INSERT INTO message_wheel_spokes (Id, fk_message_wheel_id, fk_message_categories_id, position) VALUES (@id, @wheel, @spoke, @position)",
                        new { id = Guid.NewGuid(), wheel, spoke = position % 3 == 2 ? category : (Guid?)null, position });
                // The schedule uses today's day number from minute 0, so the zone uses this
                // channel and wheel whenever the test runs.
                ZonePlayerTests.Execute("INSERT INTO Schedule (Id, fk_zone_Id, fk_channel_id, fk_wheel_id, dow, startminute) VALUES (@id, @zone, @channel, @wheel, @dow, 0)",
                    new { id = Guid.NewGuid(), zone, channel, wheel, dow = ZonePlayerTests.DayNumber(DateTime.Now) });

                // the first start chooses both announcements and closes before either plays; the next start rebuilds the playlist
                for (int start = 0; start < 2; start++)
                {
                    using (var main = ZonePlayerTests.OpenMainWindow())
                    {
                        var grid = main.ZonePlayerForm.FlowPanel1.Controls.OfType<BackgroundMusicSystem.Zone_Player.ZonePlayer>().Single().IGridPlaylist;
                        Func<List<string>> announcements = () => Enumerable.Range(0, grid.Rows.Count)
                            .Where(row => "Message".Equals(grid.Cells[row, "Type"].Value)).Select(row => (string)grid.Cells[row, "Title"].Value).ToList();
                        // Gives the player up to 20 s to fill its playlist.
                        Assert.True(ZonePlayerTests.PumpUntil(() => announcements().Count == 2, 20), "the playlist holds two announcements");
                        using (var connection = DatabaseConnection.GetConnection())
                        {
                            connection.Open();
                            // On the second start this holds only if the rows the discarded
                            // playlist left unplayed are no longer counted.
                            Assert.Equal(announcements(), connection.Query<string>(@"SELECT messages.Title FROM message_history JOIN messages ON messages.ID = message_history.fk_message_id
                                                                                   WHERE fk_zone_id = @zone AND Played = 0 ORDER BY ScheduledDate", new { zone }));
                        }
                        main.Close();
                    }
                }
            }
        }

        [Fact]
        public void AMessageOutsideItsDaysHoursSeasonOrDatesIsNotChosen()
        {
            // Each message breaks one rule at Monday noon: the day, the 18:00–23:00 hours, the
            // December season, an expiry in 2020, or a start in 2030.
            AddMessage("NotOnMondays", "Monday = 0");
            AddMessage("Evenings", "todStart = 1800, todEnd = 2300");
            AddMessage("Christmas", "seasonalDateStart = 1201, seasonalDateEnd = 1231");
            AddMessage("Expired", "expireDate = @expired");
            AddMessage("NotYet", "commenceDate = @later");
            Assert.Equal(Guid.Empty, NonMusicItems.GetNonMusicItem(category, zone, Monday));

            // A start of 2200 after an end of 600 spans midnight, so noon falls outside and 02:00
            // falls inside.
            var night = AddMessage("Night", "todStart = 2200, todEnd = 600");
            Assert.Equal(Guid.Empty, NonMusicItems.GetNonMusicItem(category, zone, Monday));
            Assert.Equal(night, NonMusicItems.GetNonMusicItem(category, zone, Monday.Date.AddHours(2)));
        }

        [Fact]
        public void AnImportFileAddsUpdatesAndRemovesItsMessage()
        {
            string file = "import" + Guid.NewGuid().ToString("N") + ".mp3";
            NonMusicItems.UpsertMessageApi(category, new CommercialImport { AudioFilename = file, Title = "Spring sale" });
            // The same AudioFilename updates the message instead of adding a second one.
            NonMusicItems.UpsertMessageApi(category, new CommercialImport { AudioFilename = file, Title = "Summer sale" });
            var message = NonMusicItems.Select_Message(file);
            Assert.Equal("Summer sale", message.Title);
            Assert.Equal(category, message.fk_message_categories_id);
            Assert.Equal(-3f, NonMusicItems.GetCategoryLevelOffset(message.fk_message_categories_id));

            // Enabled = false removes the message, so looking it up by file name gives null.
            NonMusicItems.UpsertMessageApi(category, new CommercialImport { AudioFilename = file, Enabled = false });
            Assert.Null(NonMusicItems.Select_Message(file));
        }
    }
}
