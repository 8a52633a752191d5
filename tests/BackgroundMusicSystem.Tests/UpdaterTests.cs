// The content updater (Updater/Updater.cs) against the update server stand-in (stubs/UpdateServer)
// started here on a folder this test writes: the run the main window schedules from updateConfig,
// a repeated run, items removed on the server, a zone left out of the schedule sync in the settings
// screen, a server error, a schedule the updater cannot read, and a schedule name too long for the
// settings screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Tools;
using Dapper;
using Newtonsoft.Json;
using NLog;
using NLog.Config;
using NLog.Targets;
using Xunit;

namespace BackgroundMusicSystem.Tests
{
    /// <summary>A short generated WAV (16-bit mono sine), so no audio file is kept with the tests.</summary>
    internal static class TestAudio
    {
        /// <summary>
        /// Builds a whole WAV file in memory: a 44-byte RIFF header, then one 16-bit sample per
        /// step at 8000 samples a second, scaled to 12000 so it stays well inside the short range.
        /// For example, 1.0 s gives 8000 samples, a data chunk of 16000 bytes and a RIFF size of 36
        /// + 16000 = 16036.
        /// </summary>
        public static byte[] Wav(double seconds, double frequency)
        {
            // With one channel of 16-bit samples, the byte rate (16000) and block align (2)
            // written below both follow from this rate.
            const int rate = 8000;
            // The cast truncates, so 0.5 s at 8000 a second gives exactly 4000 samples.
            int samples = (int)(rate * seconds);
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                // The chunk tags are written as char arrays because Write(string) would put a
                // length prefix before the text. The RIFF size counts everything after that field:
                // "WAVE" (4), the fmt chunk (8 + 16) and the data header (8) make 36, plus the
                // sample bytes.
                writer.Write("RIFF".ToCharArray()); writer.Write(36 + samples * 2); writer.Write("WAVE".ToCharArray());
                // The fmt chunk body is 16 bytes long, and the two shorts mark PCM format (1) and
                // one channel.
                writer.Write("fmt ".ToCharArray()); writer.Write(16); writer.Write((short)1); writer.Write((short)1);
                // Byte rate is the rate times 2 bytes per mono frame; block align is 2, and each
                // sample has 16 bits.
                writer.Write(rate); writer.Write(rate * 2); writer.Write((short)2); writer.Write((short)16);
                writer.Write("data".ToCharArray()); writer.Write(samples * 2);
                // Sample i lies at time i / rate, so the sine runs at the given frequency whatever
                // the length.
                for (int i = 0; i < samples; i++)
                    writer.Write((short)(Math.Sin(2 * Math.PI * frequency * i / rate) * 12000));
                // The writer is flushed so every buffered byte is in the MemoryStream before
                // ToArray copies it.
                writer.Flush();
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Writes a 44.1 kHz stereo 440 Hz tone between lead and tail silence; with a title and artist
        /// it carries them in a RIFF INFO list.
        /// </summary>
        public static void WriteTone(string path, double lead, double seconds, double tail, short amplitude, string title = null, string artist = null)
        {
            // Stereo 16-bit frames take 4 bytes each, which is where rate * 4 and the block align
            // of 4 below come from.
            const int rate = 44100;
            // a is the first tone frame, b the first frame after the tone, and total the frame
            // count with the tail. For example, lead 0, seconds 6 and tail 0 give a = 0 and b =
            // total = 264600.
            int a = (int)(rate * lead), b = a + (int)(rate * seconds), total = b + (int)(rate * tail);
            // This collects the body of the LIST chunk. It stays empty without a title, so no LIST
            // chunk is written at all.
            var info = new MemoryStream();
            if (title != null)
            {
                // The list type comes first, then one INAM subchunk for the title and one IART
                // subchunk for the artist.
                info.Write(Encoding.ASCII.GetBytes("INFO"), 0, 4);
                foreach (var (id, text) in new[] { ("INAM", title), ("IART", artist) })
                {
                    // Each value is NUL-terminated, and its size field counts the terminator. A
                    // null artist concatenates as an empty string, so it is written as a lone NUL.
                    var value = Encoding.ASCII.GetBytes(text + "\0");
                    info.Write(Encoding.ASCII.GetBytes(id), 0, 4);
                    info.Write(BitConverter.GetBytes(value.Length), 0, 4);
                    info.Write(value, 0, value.Length);
                    // RIFF subchunks are padded to an even length, and the pad byte is not counted
                    // in the size. For example, "Dusk" plus NUL is 5 bytes and gets one pad byte.
                    if (value.Length % 2 == 1) info.WriteByte(0);
                }
            }
            // The LIST chunk takes 8 header bytes ("LIST" plus its size) on top of its body, or
            // nothing when there is no body.
            int list = info.Length > 0 ? 8 + (int)info.Length : 0;
            using (var w = new BinaryWriter(File.Create(path)))
            {
                // The RIFF size adds the LIST chunk to the usual 36 bytes plus the sample data.
                // "WAVEfmt " writes the form type and the fmt tag together.
                w.Write("RIFF".ToCharArray()); w.Write(36 + total * 4 + list); w.Write("WAVEfmt ".ToCharArray());
                // Two channels at 44.1 kHz make a byte rate of 176400 and a block align of 4.
                w.Write(16); w.Write((short)1); w.Write((short)2); w.Write(rate); w.Write(rate * 4); w.Write((short)4); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(total * 4);
                // Frames outside [a, b) are written as zero, so the tone sits between the lead
                // silence and the tail silence.
                for (int i = 0; i < total; i++)
                {
                    short s = i >= a && i < b ? (short)(amplitude * Math.Sin(2 * Math.PI * 440 * i / rate)) : (short)0;
                    // The same sample goes to both the left and the right channel.
                    w.Write(s); w.Write(s);
                }
                // The LIST chunk follows the data chunk, and its size field is the body length
                // without its own 8-byte header.
                if (list > 0) { w.Write("LIST".ToCharArray()); w.Write((int)info.Length); w.Write(info.ToArray()); }
            }
        }

        /// <summary>
        /// Reads a stored audio file back through the program's decrypting reader. The assert makes
        /// a file the reader cannot open fail the test here instead of throwing further on.
        /// </summary>
        public static byte[] Decrypted(string file)
        {
            using (var stream = Encryption.File.OpenFileStream(file))
            using (var copy = new MemoryStream())
            {
                Assert.NotNull(stream);
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }

        /// <summary>A main window starts the audio engine itself and stops at a message box when it already runs, so windows are opened and left with it free.</summary>
        public static void FreeAudioEngine()
        {
            // BASS_Free returns true while it has freed an initialised device, so calling it until
            // it returns false undoes every initialisation left by an earlier window.
            while (Un4seen.Bass.Bass.BASS_Free()) { }
        }

        /// <summary>
        /// Binding to port 0 lets the operating system pick an unused port. The port number is
        /// read, and the listener is stopped so the server can bind that port.
        /// </summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>
    /// Classes in the same xUnit collection never run at the same time and share one
    /// DatabaseFixture. This matters here because they change shared program settings and the
    /// shared database.
    /// </summary>
    [Collection("Program database")]
    public class UpdaterTests : IDisposable
    {
        readonly DatabaseFixture db;
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own server folder, audio
        /// folder and ids.
        /// </summary>
        readonly string serverFolder = Path.Combine(Path.GetTempPath(), "bms-update-server-" + Guid.NewGuid().ToString("N"));
        readonly string audioFolder = Path.Combine(Path.GetTempPath(), "bms-update-audio-" + Guid.NewGuid().ToString("N"));
        readonly UpdateServer.Server server;
        /// <summary>
        /// The value is read before the constructor overwrites it, and Dispose puts it back.
        /// </summary>
        readonly string savedAudioFolders = Properties.Settings.Default.updateBaseDirectory;

        /// <summary>
        /// Fresh ids in each test keep its rows apart from rows that earlier tests left in the
        /// shared database.
        /// </summary>
        readonly Guid characteristic = Guid.NewGuid(), channel = Guid.NewGuid(), category = Guid.NewGuid(), wheel = Guid.NewGuid();
        readonly Guid song1 = Guid.NewGuid(), song2 = Guid.NewGuid(), message1 = Guid.NewGuid(), message2 = Guid.NewGuid(), schedule = Guid.NewGuid();
        readonly byte[] songAudio = TestAudio.Wav(1.0, 440), messageAudio = TestAudio.Wav(0.5, 880);
        // Zone numbers stay unique over all machines of the test database (the updater maps schedules by number).
        static int lastZone = 90;
        /// <summary>
        /// The first instance takes 91, and each later instance takes the next number, even when
        /// instances are made on different threads.
        /// </summary>
        readonly int zoneNumber = Interlocked.Increment(ref lastZone);

        /// <summary>
        /// Points the program's settings at this test's audio folder, registers a new machine with
        /// one zone whose schedule follows the server, and writes the JSON and audio that the
        /// server hands out. The server is started last, so every file is in place before any
        /// request arrives.
        /// </summary>
        public UpdaterTests(DatabaseFixture db)
        {
            this.db = db;
            Directory.CreateDirectory(serverFolder);
            Directory.CreateDirectory(audioFolder);
            Properties.Settings.Default.updateBaseDirectory = audioFolder;
            Properties.Settings.Default.EndPointCode = Guid.NewGuid();
            // The secret key setting holds a random value in the form Encrypt.EncryptData gives
            // it.
            Properties.Settings.Default.SecretKey = Encrypt.EncryptData(Guid.NewGuid().ToString());

            // This machine with one zone whose schedule follows the server.
            MachineConfiguration.Machine_Name = "UPDATE-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            MachineConfiguration.Register_Workstation(false, zoneNumber, zoneNumber);
            // After this call the new machine has its zone row, which the UPDATE below selects by
            // number.
            Zones.Zones_Configure_Zones_FirstTime();
            // Schedule sync is switched on for this zone so the server's schedule row is taken.
            // The test that unticks the box shows the updater reads this flag.
            Execute("UPDATE zones SET Synchronise_Schedule = 1 WHERE Zone_Number = @zoneNumber", new { zoneNumber });

            // These file names match the AudioFileName fields served below. The two songs share
            // one set of bytes, and so do the two messages.
            File.WriteAllBytes(Path.Combine(serverFolder, "harbour.wav"), songAudio);
            File.WriteAllBytes(Path.Combine(serverFolder, "tides.wav"), songAudio);
            File.WriteAllBytes(Path.Combine(serverFolder, "sale.wav"), messageAudio);
            File.WriteAllBytes(Path.Combine(serverFolder, "closing.wav"), messageAudio);
            // Each Serve call writes one JSON file named after an API. The property names of the
            // anonymous objects become the field names the updater reads.
            Serve("Characteristic", new[] { new { ID = characteristic, Name = "Upbeat", attributeNumber = 1 } });
            Serve("Channel", new[] { new { ID = channel, Name = "Morning", setAttrib_1_amount = 2, last_play_song_rule_days = 1, last_play_song_rule_mins = 60, yesterday_artist_rule_mins = 60, yesterday_song_rule_mins = 60 } });
            Serve("Song", new[] { Song(song1, "Blue Harbour", "harbour.wav"), Song(song2, "Low Tides", "tides.wav") });
            Serve("MessageCategory", new[] { new { ID = category, Name = "Offers", VolumeOffset = -3.0 } });
            Serve("Message", new[] { Message(message1, "Summer sale", "sale.wav"), Message(message2, "Closing soon", "closing.wav") });
            Serve("Wheel", new[] { new { ID = wheel, Name = "Hourly", Spokes = new[] { new { ID = Guid.NewGuid(), fk_wheelID = wheel, fk_MessageCategoryID = category, Position = 1 } } } });
            // The row is for this test's zone number, with hhmm 480. The first test expects 480
            // back in schedule.startminute.
            Serve("Schedule", new[] { new { scheduleID = schedule, fk_setID = channel, fk_wheelID = wheel, zone = zoneNumber, day_of_week = 1, hhmm = 480 } });
            // An empty array makes the Mixin call return an empty list.
            Serve("Mixin", new object[0]);

            // The port comes free just before the server binds it. EndPointAddress sends the
            // updater run that the main window starts to this server.
            server = new UpdateServer.Server(TestAudio.FreePort(), serverFolder);
            server.Start();
            Properties.Settings.Default.EndPointAddress = server.BaseAddress;
        }

        /// <summary>
        /// Deleting every updateConfig row keeps a schedule added by one test from firing in a
        /// later test's main window. The temporary folders are left on disk.
        /// </summary>
        public void Dispose()
        {
            server.Stop();
            Properties.Settings.Default.updateBaseDirectory = savedAudioFolders;
            Execute("DELETE FROM updateConfig", null);
        }

        /// <summary>
        /// Both songs carry the same characteristic and channel ids, so the channel ends up with
        /// two songs, as the first test counts.
        /// </summary>
        object Song(Guid id, string title, string file) => new
        {
            SongId = id, Title = title, Artist1 = "The Tides", AudioFileName = file, CueMarkerMix = 0.8, LevelReference = 1.0, Priority = 1,
            TodStart = 0, TodEnd = 2359, SeasonalDateStart = 101, SeasonalDateEnd = 1231, dowMonday = true, dowFriday = true,
            Characteristics = new[] { characteristic }, Channels = new[] { channel },
        };

        object Message(Guid id, string title, string file) => new
        {
            ID = id, fk_messageCategoryID = category, Title = title, AudioFileName = file, CueMarkerMix = 0.4, LevelReference = 1.0,
            Monday = true, Tuesday = true, todStart = 0, todEnd = 2359, seasonalDateStart = 101, seasonalDateEnd = 1231,
        };

        /// <summary>
        /// Tests call this again after the constructor to replace what the server hands out on the
        /// next run.
        /// </summary>
        void Serve(string api, object items) => File.WriteAllText(Path.Combine(serverFolder, api + ".json"), JsonConvert.SerializeObject(items));

        static void Execute(string sql, object param)
        {
            using (var connection = DatabaseConnection.GetConnection())
            {
                connection.Open();
                connection.Execute(sql, param);
            }
        }

        /// <summary>
        /// ToList runs inside the using block, so every row is read before the connection is
        /// disposed.
        /// </summary>
        static List<T> Query<T>(string sql, object param = null)
        {
            using (var connection = DatabaseConnection.GetConnection())
            {
                connection.Open();
                return connection.Query<T>(sql, param).ToList();
            }
        }

        /// <summary>Everything an update writes, as text, to compare two runs.</summary>
        string Snapshot()
        {
            // Each row of the five queries becomes one JSON line. Each audio file becomes its path
            // with its write time in ticks appended, so a file written again with the same bytes
            // still changes the snapshot.
            var rows = new[]
                {
                    "SELECT Id, Title, AudioFilename FROM songs WHERE Local = 0", "SELECT ID, Title, AudioFilename FROM messages WHERE Local = 0",
                    "SELECT Id, Name FROM channel", "SELECT fk_song_id, fk_channel_id FROM channel_songs", "SELECT Id, fk_zone_Id, startminute FROM schedule",
                }
                .SelectMany(sql => Query<object>(sql).Select(row => JsonConvert.SerializeObject(row)))
                .Concat(Directory.GetFiles(audioFolder).Select(f => f + File.GetLastWriteTimeUtc(f).Ticks));
            // Sorting makes the snapshot independent of row and file order, so two runs compare
            // equal when they hold the same content.
            return string.Join("\n", rows.OrderBy(r => r));
        }

        /// <summary>
        /// Runs the updater directly, not through the main window, and blocks until it raises
        /// UpdateFinished.
        /// </summary>
        void RunUpdate()
        {
            var updater = new Updater.Updater
            {
                SiteId = Properties.Settings.Default.EndPointCode,
                SecretKey = Guid.NewGuid(),
                EndPointURL = server.BaseAddress,
                AudioFolder = audioFolder,
                UpdateParts = Updater.Updater.UpdateElements.AllContent,
            };
            // The finish event can be raised on another thread, so a ManualResetEventSlim carries
            // the signal back to the test thread. The 90-second limit turns a hung run into a
            // failure.
            using (var finished = new ManualResetEventSlim())
            {
                updater.UpdateFinished += (s, e) => finished.Set();
                updater.StartUpdater();
                Assert.True(finished.Wait(TimeSpan.FromSeconds(90)), "the update run did not finish");
            }
        }

        [Fact]
        public void AnUpdateScheduledInTheSettingsRunsAtItsTimeAndBringsTheServersContent()
        {
            // The time is 4 s ahead so the main window is open before the run is due, and the test
            // can see that it waits.
            var at = DateTime.Now.AddSeconds(4);
            // The expression is built from the second, minute and hour of at, followed by wildcard
            // fields.
            Execute("INSERT INTO updateConfig (id, Name, Expression, Include) VALUES (@id, 'Soon', @expression, 0)",
                new { id = Guid.NewGuid(), expression = $"{at.Second} {at.Minute} {at.Hour} * * ?" });

            TestAudio.FreeAudioEngine();
            using (var main = new frmMDI())
            {
                main.Show();
                // The run ends with the play history it posts to the server.
                var posted = Path.Combine(serverFolder, "SongHistory.posted.json");
                // The window's work runs on this thread, so the loop pumps messages with DoEvents
                // until the posted history file appears or 90 s pass.
                var until = DateTime.Now.AddSeconds(90);
                while (!File.Exists(posted) && DateTime.Now < until)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                Assert.True(File.Exists(posted), "the scheduled update did not run");
                // The expression keeps only whole seconds, so the run can start up to just under a
                // second before at. For example, at 10:00:04.7 fires at 10:00:04.0, hence the
                // one-second leeway.
                Assert.True(DateTime.Now >= at.AddSeconds(-1), "the update ran before its time");
                // This gives the run a moment after its post before the window is closed.
                Thread.Sleep(500);
                main.Close();
            }
            // The engine is freed again so the next test's window can start it.
            TestAudio.FreeAudioEngine();

            Assert.Equal(new[] { "Blue Harbour", "Low Tides" }, Query<string>("SELECT Title FROM songs WHERE Id IN @ids ORDER BY Title", new { ids = new[] { song1, song2 } }));
            Assert.Equal(new[] { "Closing soon", "Summer sale" }, Query<string>("SELECT Title FROM messages WHERE ID IN @ids ORDER BY Title", new { ids = new[] { message1, message2 } }));
            Assert.Equal("Morning", Query<string>("SELECT Name FROM channel WHERE Id = @channel", new { channel }).Single());
            Assert.Equal(2, Query<int>("SELECT COUNT(*) FROM channel_songs WHERE fk_channel_id = @channel", new { channel }).Single());
            // The join checks that the server's schedule landed on this zone number with its hhmm
            // value of 480 stored as startminute.
            Assert.Equal(480, Query<int>("SELECT s.startminute FROM schedule s JOIN zones z ON s.fk_zone_Id = z.Id WHERE s.Id = @schedule AND z.Zone_Number = @zoneNumber", new { schedule, zoneNumber }).Single());

            // The audio arrives encrypted and reads back through the program's own reader.
            var stored = Path.Combine(audioFolder, "harbour.wav");
            // The stored bytes differ from the served bytes, yet they decrypt back to them.
            Assert.NotEqual(songAudio, File.ReadAllBytes(stored));
            Assert.Equal(songAudio, TestAudio.Decrypted(stored));
            Assert.Equal(messageAudio, TestAudio.Decrypted(Path.Combine(audioFolder, "sale.wav")));
        }

        [Fact]
        public void ASecondRunChangesNothingAndItemsDeletedOnTheServerAreRemovedLocally()
        {
            // The first run fills the database and the audio folder. Its snapshot is the reference
            // for the runs that follow.
            RunUpdate();
            string first = Snapshot();
            Assert.Contains("Blue Harbour", first);

            // An equal snapshot means no row changed and no file was written again, since file
            // write times are part of the snapshot.
            RunUpdate();
            Assert.Equal(first, Snapshot());

            // The server now lists only song1 and message1. The next run must delete song2 and
            // message2 from the database.
            Serve("Song", new[] { Song(song1, "Blue Harbour", "harbour.wav") });
            Serve("Message", new[] { Message(message1, "Summer sale", "sale.wav") });
            RunUpdate();
            Assert.Equal(new[] { song1 }, Query<Guid>("SELECT Id FROM songs WHERE Id IN @ids", new { ids = new[] { song1, song2 } }));
            Assert.Equal(new[] { message1 }, Query<Guid>("SELECT ID FROM messages WHERE ID IN @ids", new { ids = new[] { message1, message2 } }));
        }

        [Fact]
        public void AZoneWhoseScheduleSyncIsUntickedInTheSettingsGetsNoScheduleFromTheServer()
        {
            using (var settings = new frmSettings())
            {
                settings.Show();
                // This machine's one zone, chosen in the zone list: its "Synchronise Schedule" box unticked and saved.
                settings.iGridZones.SetCurRow(0);
                settings.IGridZoneConfig.Cells["12", 1].Value = false;
                // The click handler is called directly, so no real button click is needed.
                settings.ButtonSaveZoneConfig_Click(null, EventArgs.Empty);
                settings.Close();
            }
            // No other zone syncs its schedule either, and this zone keeps a schedule made here.
            Execute("UPDATE zones SET Synchronise_Schedule = 0 WHERE Zone_Number <> @zoneNumber", new { zoneNumber });
            // This schedule row is made locally for the same zone (day 2, startminute 600). It
            // must survive the run while the server's row stays out.
            var local = Guid.NewGuid();
            Execute("INSERT INTO schedule (Id, fk_zone_Id, dow, startminute) SELECT @local, Id, 2, 600 FROM zones WHERE Zone_Number = @zoneNumber", new { local, zoneNumber });

            RunUpdate();
            Assert.Empty(Query<Guid>("SELECT Id FROM schedule WHERE Id = @schedule", new { schedule }));
            Assert.Equal(new[] { local }, Query<Guid>("SELECT Id FROM schedule WHERE Id = @local", new { local }));
            // Songs still arrive, so switching sync off affects only the schedule.
            Assert.Contains(song1, Query<Guid>("SELECT Id FROM songs WHERE Id = @song1", new { song1 }));
        }

        [Fact]
        public void AnUpdateScheduleNameOverAHundredCharactersIsRefused()
        {
            using (var settings = new frmSettings())
            {
                settings.Show();
                // The new row is appended, so the edit below targets the last row.
                settings.ToolStripButtonNewUpdate_Click(null, EventArgs.Empty);
                var grid = settings.IGridUpdateSchedule;
                // The proposed value is 101 characters long, one more than the limit in the test's
                // name.
                var edit = new EvteRio.Windows.iGridLib.iGBeforeCommitEditEventArgs(grid.Rows.Count - 1, grid.Cols["name"].Index, null, new string('x', 101));
                // The refusal's message box is closed as soon as it shows.
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                // The Tick handler runs inside the message box's modal loop. Without it, the
                // BeforeCommitEdit call would block until someone closed the box by hand.
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal)?.Close();
                timer.Start();
                settings.IGridUpdateSchedule_BeforeCommitEdit(grid, edit);
                timer.Dispose();
                // A Cancel result means the grid keeps the old value.
                Assert.Equal(EvteRio.Windows.iGridLib.iGEditResult.Cancel, edit.Result);
                settings.Close();
            }
        }

        [Fact]
        public void AServerErrorIsLoggedAndTheRunEndsCleanly()
        {
            // The layout "${level} ${message}" lets the assert below match on the level at the
            // start and on text in the message.
            var log = new MemoryTarget("updaterTest") { Layout = "${level} ${message}" };
            var config = LogManager.Configuration ?? new LoggingConfiguration();
            // The rule catches every level from the logger named "Updater" only.
            config.AddRuleForAllLevels(log, "Updater");
            LogManager.Configuration = config;
            try
            {
                // Not JSON: the server fails on the messages call.
                File.WriteAllText(Path.Combine(serverFolder, "Message.json"), "{ broken");
                RunUpdate();
            }
            finally
            {
                // Removing the target in finally keeps it from collecting log lines in later
                // tests, even when the run fails.
                config.RemoveTarget(log.Name);
                LogManager.Configuration = config;
            }

            // InternalServerError is the name of the HTTP 500 status, so the logged error must
            // carry the server's failure.
            Assert.Contains(log.Logs, l => l.StartsWith("Error") && l.Contains("InternalServerError"));
            // None of the messages are stored.
            Assert.Empty(Query<Guid>("SELECT ID FROM messages WHERE ID IN @ids", new { ids = new[] { message1, message2 } }));
            // The other parts of the run still arrive.
            Assert.Equal(2, Query<int>("SELECT COUNT(*) FROM songs WHERE Id IN @ids", new { ids = new[] { song1, song2 } }).Single());
        }

        [Fact]
        public void AScheduleTheUpdaterCannotReadEndsTheRunCleanly()
        {
            // A start time that is not a number.
            Serve("Schedule", new[] { new { scheduleID = schedule, fk_setID = channel, fk_wheelID = wheel, zone = zoneNumber, day_of_week = 1, hhmm = "eight" } });
            // RunUpdate itself asserts that the run finishes, and the row with the unreadable time
            // is not stored.
            RunUpdate();
            Assert.Empty(Query<Guid>("SELECT Id FROM schedule WHERE Id = @schedule", new { schedule }));
        }
    }
}
