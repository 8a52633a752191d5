// Tests of the program's data code against the SQL Server stand-in (stubs/SqlServer), with the
// schema that DbUp applies from the scripts embedded in the program.
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Database.Model;
using BackgroundMusicSystem.Scheduler.Data;
using Dapper;
using Xunit;

namespace BackgroundMusicSystem.Tests
{
    /// <summary>Starts the stand-in on a free port with an empty data folder and points the program's settings at it.</summary>
    public sealed class DatabaseFixture : IDisposable
    {
        readonly SqlServer.Server server;
        public int Port => server.Port;

        public DatabaseFixture()
        {
            // The in-process server, the zone players' starts and their BASS syncs all run on pool
            // threads: enough of them from the start that one slow test machine doesn't queue them.
            System.Threading.ThreadPool.SetMinThreads(64, 64);
            server = new SqlServer.Server(0, Path.Combine(Path.GetTempPath(), "bms-db-tests-" + Guid.NewGuid().ToString("N")));
            server.Start();
            Properties.Settings.Default.Database_Connection_String = ConnectionString("bms");
            Properties.Settings.Default.Standby_Connection_String = ConnectionString("bms");
            new CheckUpgrade { ConnectionString = ConnectionString("bms") }.UpgradeDatabase();
        }

        public string ConnectionString(string catalog) =>
            $"Data Source=127.0.0.1,{server.Port};Initial Catalog={catalog};User ID=sa;Password=bms;Connect Timeout=5";

        public void Dispose()
        {
            SqlConnection.ClearAllPools();
            server.Dispose();
        }
    }

    public class DatabaseTests : IClassFixture<DatabaseFixture>
    {
        readonly DatabaseFixture db;
        public DatabaseTests(DatabaseFixture db) { this.db = db; }

        static SqlConnection Open(string connectionString)
        {
            var connection = new SqlConnection(connectionString);
            connection.Open();
            return connection;
        }

        static void UpsertSong(Guid id, string title, string artist)
        {
            using (var connection = DatabaseConnection.GetConnection())
            {
                Assert.True(DatabaseConnection.OpenConnection(connection));
                using (var cmd = connection.CreateCommand())
                {
                    cmd.CommandText = "Upsert_Song";
                    cmd.CommandType = CommandType.StoredProcedure;
                    DatabaseConnection.AddParameter(cmd, "@Id", id);
                    DatabaseConnection.AddParameter(cmd, "@Title", title);
                    DatabaseConnection.AddParameter(cmd, "@Artist1", artist);
                    DatabaseConnection.AddParameter(cmd, "@AudioFilename", title + ".mp3");
                    DatabaseConnection.AddParameter(cmd, "@CueMarkerStart", 1.5);
                    DatabaseConnection.AddParameter(cmd, "@CueMarkerMix", 180.25);
                    DatabaseConnection.AddParameter(cmd, "@Priority", 5);
                    DatabaseConnection.AddParameter(cmd, "@todStart", 0, DbType.Int16);
                    DatabaseConnection.AddParameter(cmd, "@todEnd", 2359, DbType.Int16);
                    DatabaseConnection.AddParameter(cmd, "@Local", true);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        [Fact]
        public void SongSavedByUpsertSongIsFoundByViewSongsAndByTheSchedulersJsonQuery()
        {
            Guid songId = Guid.NewGuid(), channelId = Guid.NewGuid(), zoneId = Guid.NewGuid();
            DBRoutines.Insert_Channel(channelId, "Morning set");
            UpsertSong(songId, "Blue Harbour", "The Tides");
            UpsertSong(songId, "Blue Harbour (edit)", "The Tides");
            DBRoutines.UpdateChannelSongs(channelId, new[] { songId });

            using (var connection = (SqlConnection)DatabaseConnection.GetConnection())
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = "View_Songs";
                command.CommandType = CommandType.StoredProcedure;
                DatabaseConnection.AddParameter(command, "@searchValue", "harbour");
                var table = new DataTable();
                new SqlDataAdapter(command).Fill(table);
                var row = Assert.Single(table.Rows.Cast<DataRow>());
                Assert.Equal(songId, row["Id"]);
                Assert.Equal("Blue Harbour (edit)", row["Title"]);

                var scheduler = FormatterServices.GetUninitializedObject(typeof(BackgroundMusicSystem.Scheduler.Scheduler));
                var query = (string)typeof(BackgroundMusicSystem.Scheduler.Scheduler).GetMethod("Get_Query_SQL_AllFields", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(scheduler, new object[] { new channel { Id = channelId }, zoneId });
                string json = SongQuery.getResults(connection, query, zoneId, channelId, DateTime.Now);
                var found = Newtonsoft.Json.Linq.JArray.Parse(json).Single();
                Assert.Equal(songId, (Guid)found["Id"]);
                Assert.Equal("The Tides", (string)found["Artist1"]);
            }

            var song = DBRoutines.Select_Song(songId);
            Assert.Equal("Blue Harbour (edit)", song.Title);
            Assert.Equal(180.25, song.CueMarkerMix);
            Assert.Equal(channelId, Assert.Single(song.Channels).id);
        }

        [Fact]
        public void LogSongScheduledReturnsTheIdOfTheNewHistoryRow()
        {
            Guid songId = Guid.NewGuid(), zoneId = Guid.NewGuid();
            UpsertSong(songId, "Night Drive", "Neon");
            var when = new DateTime(2024, 5, 6, 7, 8, 9);

            Guid historyId = DBRoutines.LogSongScheduled(songId, zoneId, when);

            Assert.NotEqual(Guid.Empty, historyId);
            using (var connection = Open(Properties.Settings.Default.Database_Connection_String))
            {
                var row = connection.QuerySingle("SELECT fk_song_Id, ScheduledDate, Played FROM song_history WHERE Id = @historyId", new { historyId });
                Assert.Equal(songId, (Guid)row.fk_song_Id);
                Assert.Equal(when, (DateTime)row.ScheduledDate);
                Assert.False((bool)row.Played);
            }
        }
    }
}
