// Choosing the announcement of a category for a zone at a time (the zone players' and the
// exact-time events' choice), with the message history it rests on.
using System;
using System.Data.SqlClient;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Import.Model;
using Dapper;
using Xunit;

namespace BackgroundMusicSystem.Tests
{
    [Collection("Program database")]
    public class AnnouncementTests
    {
        // a Monday at noon
        static readonly DateTime Monday = new DateTime(2025, 3, 3, 12, 0, 0);

        readonly DatabaseFixture db;
        readonly Guid category = Guid.NewGuid();
        readonly Guid zone = Guid.NewGuid();

        public AnnouncementTests(DatabaseFixture db)
        {
            this.db = db;
            using (var connection = DatabaseConnection.GetConnection())
            {
                connection.Open();
                connection.Execute("INSERT INTO message_categories (Id, Name, VolumeOffset) VALUES (@category, 'Adverts', -3)", new { category });
            }
        }

        Guid AddMessage(string title, string changes = null)
        {
            var id = Guid.NewGuid();
            using (var connection = DatabaseConnection.GetConnection())
            {
                connection.Open();
                connection.Execute(@"INSERT INTO messages (ID, fk_message_categories_id, Title, AudioFilename, CueMarkerStart, CueMarkerMix, LevelReference,
                                         Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday, todStart, todEnd, seasonalDateStart, seasonalDateEnd)
                                     VALUES (@id, @category, @title, @file, 0, 10, 1, 1, 1, 1, 1, 1, 1, 1, 0, 2359, 101, 1231)",
                    new { id, category, title, file = title + Guid.NewGuid().ToString("N") + ".mp3" });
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
            NonMusicItems.logMessagePlayed(first, zone);
            Assert.Equal(second, NonMusicItems.GetNonMusicItem(category, zone, Monday));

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
            Assert.Equal(first, NonMusicItems.GetNonMusicItem(category, zone, Monday));
        }

        [Fact]
        public void AMessageOutsideItsDaysHoursSeasonOrDatesIsNotChosen()
        {
            AddMessage("NotOnMondays", "Monday = 0");
            AddMessage("Evenings", "todStart = 1800, todEnd = 2300");
            AddMessage("Christmas", "seasonalDateStart = 1201, seasonalDateEnd = 1231");
            AddMessage("Expired", "expireDate = @expired");
            AddMessage("NotYet", "commenceDate = @later");
            Assert.Equal(Guid.Empty, NonMusicItems.GetNonMusicItem(category, zone, Monday));

            var night = AddMessage("Night", "todStart = 2200, todEnd = 600");
            Assert.Equal(Guid.Empty, NonMusicItems.GetNonMusicItem(category, zone, Monday));
            Assert.Equal(night, NonMusicItems.GetNonMusicItem(category, zone, Monday.Date.AddHours(2)));
        }

        [Fact]
        public void AnImportFileAddsUpdatesAndRemovesItsMessage()
        {
            string file = "import" + Guid.NewGuid().ToString("N") + ".mp3";
            NonMusicItems.UpsertMessageApi(category, new CommercialImport { AudioFilename = file, Title = "Spring sale" });
            NonMusicItems.UpsertMessageApi(category, new CommercialImport { AudioFilename = file, Title = "Summer sale" });
            var message = NonMusicItems.Select_Message(file);
            Assert.Equal("Summer sale", message.Title);
            Assert.Equal(category, message.fk_message_categories_id);
            Assert.Equal(-3f, NonMusicItems.GetCategoryLevelOffset(message.fk_message_categories_id));

            NonMusicItems.UpsertMessageApi(category, new CommercialImport { AudioFilename = file, Enabled = false });
            Assert.Null(NonMusicItems.Select_Message(file));
        }
    }
}
