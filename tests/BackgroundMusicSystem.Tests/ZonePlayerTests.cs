// The zone players as the main window opens them (behind the licence check): each follows its
// zone's schedule row, the scheduler picks songs from the channel, the player plays them through
// the BASS stand-in's mixer and crossfades at the mix point; wheel announcements and exact-time
// events; the schedule item dialog. Then the rules these rest on: song selection, schedule lookup,
// the mix point from the cue markers.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BackgroundMusicSystem.Audio;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Database.Model;
using BackgroundMusicSystem.Tools;
using BackgroundMusicSystem.Zone_Player;
using Dapper;
using Xunit;

namespace BackgroundMusicSystem.Tests
{
    /// <summary>
    /// Like the updater tests, these run one class at a time over the shared database and program
    /// settings.
    /// </summary>
    [Collection("Program database")]
    public class ZonePlayerTests : IDisposable
    {
        // a Monday at noon
        static readonly DateTime Monday = new DateTime(2025, 3, 3, 12, 0, 0);

        readonly DatabaseFixture db;
        readonly string audioDir = Path.Combine(Path.GetTempPath(), "bms-audio-" + Guid.NewGuid().ToString("N"));
        readonly string savedAudioDir = Properties.Settings.Default.updateBaseDirectory;

        /// <summary>
        /// Each test gets an empty audio folder, and the program's audio base directory points at
        /// it for the players and the scheduler.
        /// </summary>
        public ZonePlayerTests(DatabaseFixture db)
        {
            this.db = db;
            Directory.CreateDirectory(audioDir);
            Properties.Settings.Default.updateBaseDirectory = audioDir;
        }

        public void Dispose()
        {
            Properties.Settings.Default.updateBaseDirectory = savedAudioDir;
        }

        /// <summary>
        /// Writes a 44.1 kHz stereo tone of the given length (then as much silence), stored the way
        /// the library stores audio (Encryption.File), and returns its name in the audio folder.
        /// </summary>
        internal string Tone(double seconds, double silence = 0)
        {
            // Each call reuses the name plain.wav for the unencrypted file and deletes it
            // afterwards, so only the encrypted copy under a random name is left.
            string plain = Path.Combine(audioDir, "plain.wav"), name = Guid.NewGuid().ToString("N") + ".wav";
            // The tone has no lead silence and an amplitude of 12000, with the given silence after
            // it.
            TestAudio.WriteTone(plain, 0, seconds, silence, 12000);
            Encryption.File.EncryptFile(plain, Path.Combine(audioDir, name));
            File.Delete(plain);
            return name;
        }

        /// <summary>
        /// Creates a song through the Upsert_Song stored procedure with a level reference of 1.0.
        /// If changes is given, it is a SET clause applied afterwards, which the scheduler tests
        /// use for day, time and season limits.
        /// </summary>
        internal static Guid AddSong(string title, string artist, string file, double cueStart, double cueMix, string changes = null)
        {
            var id = Guid.NewGuid();
            using (var connection = DatabaseConnection.GetConnection())
            {
                // OpenConnection's result is asserted, so a database that cannot be reached fails
                // the test here.
                Assert.True(DatabaseConnection.OpenConnection(connection));
                using (var cmd = connection.CreateCommand())
                {
                    cmd.CommandText = "Upsert_Song";
                    cmd.CommandType = CommandType.StoredProcedure;
                    DatabaseConnection.AddParameter(cmd, "@Id", id);
                    DatabaseConnection.AddParameter(cmd, "@Title", title);
                    DatabaseConnection.AddParameter(cmd, "@Artist1", artist);
                    DatabaseConnection.AddParameter(cmd, "@AudioFilename", file);
                    DatabaseConnection.AddParameter(cmd, "@CueMarkerStart", cueStart);
                    DatabaseConnection.AddParameter(cmd, "@CueMarkerMix", cueMix);
                    DatabaseConnection.AddParameter(cmd, "@LevelReference", 1.0);
                    cmd.ExecuteNonQuery();
                }
                if (changes != null)
                    connection.Execute("UPDATE songs SET " + changes + " WHERE Id = @id", new { id });
            }
            return id;
        }

        /// <summary>
        /// Makes a channel holding the given songs. If rules is given, it is a SET clause on the
        /// channel row, such as the rotation rules or the restriction flags.
        /// </summary>
        internal static Guid AddChannel(string name, IEnumerable<Guid> songs, string rules = null)
        {
            var id = Guid.NewGuid();
            DBRoutines.Insert_Channel(id, name);
            DBRoutines.UpdateChannelSongs(id, songs);
            if (rules != null)
                Execute("UPDATE channel SET " + rules + " WHERE Id = @id", new { id });
            return id;
        }

        internal static void Execute(string sql, object param)
        {
            using (var connection = DatabaseConnection.GetConnection())
            {
                connection.Open();
                connection.Execute(sql, param);
            }
        }

        /// <summary>
        /// Opens its own connection and returns the first column of the first row, converted to T.
        /// </summary>
        static T Scalar<T>(string sql, object param)
        {
            using (var connection = DatabaseConnection.GetConnection())
            {
                connection.Open();
                return connection.ExecuteScalar<T>(sql, param);
            }
        }

        /// <summary>
        /// Maps .NET's Sunday-first numbering to the schedule's day numbers: Monday 1 through
        /// Saturday 6, and Sunday 7 instead of 0.
        /// </summary>
        internal static int DayNumber(DateTime day) => day.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)day.DayOfWeek;

        /// <summary>Registers a new workstation owning one zone, as the licence dialog does on a first start.</summary>
        internal static Guid AddWorkstationZone(int zoneNumber)
        {
            // A unique machine name gives each test a workstation of its own. Single() then
            // asserts that it owns exactly one zone.
            MachineConfiguration.Machine_Name = "PLAY-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            MachineConfiguration.Register_Workstation(false, zoneNumber, zoneNumber);
            Zones.Zones_Configure_Zones_FirstTime();
            return zonesDb.Select_Workstation_Zones(MachineConfiguration.Machine_Name).Single().Id;
        }

        internal static frmMDI OpenMainWindow()
        {
            // One process here opens several main windows; the program opens one, so the audio
            // devices and its output device table start empty.
            TestAudio.FreeAudioEngine();
            // The main window fills the output mixer table as it opens, so it is emptied first.
            DefaultOutput.OutputMixers.Clear();
            var main = new frmMDI();
            main.Show();
            // One pass of DoEvents lets the window's startup messages run before the test looks at
            // its controls.
            Application.DoEvents();
            return main;
        }

        /// <summary>
        /// Pumps messages between checks so the players' timers can run on this thread. It checks
        /// once more after the deadline. With done returning false, it is a sleep that keeps the
        /// window alive.
        /// </summary>
        internal static bool PumpUntil(Func<bool> done, double seconds)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                if (done()) return true;
                Thread.Sleep(25);
            }
            return done();
        }

        /// <summary>
        /// Returns the songs logged as played for the zone, oldest first, so [0] and [1] are the
        /// first two starts.
        /// </summary>
        static List<dynamic> PlayedSongs(Guid zone) =>
            Query("SELECT fk_song_Id, playdate FROM song_history WHERE fk_zone_Id = @zone AND Played = 1 ORDER BY playdate", new { zone });

        static List<dynamic> Query(string sql, object param)
        {
            using (var connection = DatabaseConnection.GetConnection())
            {
                connection.Open();
                return connection.Query(sql, param).ToList();
            }
        }

        [Fact]
        public void AZonePlayerPlaysItsScheduledChannelCrossfadingAtTheMixPointAndSkipsOnNext()
        {
            // Each song is a 6 s tone with its start marker at 0.5 s and its mix marker at 2.5 s,
            // so the next song should begin 2 s into it. The schedule row starts at minute 0
            // today, so it is current all day.
            var zone = AddWorkstationZone(81);
            var songs = new[] { "Morning", "Harbour", "Lights" }
                .Select((title, i) => AddSong(title, "Artist " + i, Tone(6), 0.5, 2.5)).ToArray();
            var channel = AddChannel("Lunch set", songs);
            Execute("INSERT INTO Schedule (Id, fk_zone_Id, fk_channel_id, dow, startminute) VALUES (@id, @zone, @channel, @dow, 0)",
                new { id = Guid.NewGuid(), zone, channel, dow = DayNumber(DateTime.Now) });

            using (var main = OpenMainWindow())
            {
                // The machine owns only this zone, so the flow panel holds a single player.
                var player = main.ZonePlayerForm.FlowPanel1.Controls.OfType<ZonePlayer>().Single();
                Assert.Equal(zone, player.ZoneId);

                Assert.True(PumpUntil(() => PlayedSongs(zone).Count >= 2, 40), "two songs played in turn");
                var played = PlayedSongs(zone);
                Assert.Equal("Lunch set", player.LabelCurrentlyScheduled.Text);
                Assert.NotEqual((Guid)played[0].fk_song_Id, (Guid)played[1].fk_song_Id);
                // the second song starts at the first one's mix marker (2 s after its start marker), not at its end (5.5 s)
                var gap = ((DateTime)played[1].playdate - (DateTime)played[0].playdate).TotalSeconds;
                Assert.InRange(gap, 1.0, 4.0);
                var now = player.CurrentPlayingItem;
                Assert.Contains(now.Title, new[] { "Morning", "Harbour", "Lights" });
                Assert.StartsWith("Artist ", now.Artist);

                // The start logs the song as played a moment before it is done, and a Next in that
                // moment is ignored by the player's re-entry guard: a user's click comes later.
                PumpUntil(() => false, 0.3);
                // The click comes after 0.3 s of pumping, outside the moment the guard covers.
                player.btnNext_Click(null, EventArgs.Empty);
                // well before the song's own mix point, 2 s after it started
                Assert.True(PumpUntil(() => PlayedSongs(zone).Count >= 3, 1.5), "Next starts the following song at once");
                main.Close();
            }
        }

        [Fact]
        public void WhenTheZoneMixerRefusesItsItemsThePlayerStillGoesThroughThePlaylist()
        {
            var zone = AddWorkstationZone(90);
            var songs = new[] { "North", "South", "East", "West" }
                .Select((title, i) => AddSong(title, "Compass " + i, Tone(6), 0.5, 4.5)).ToArray();
            Execute("INSERT INTO Schedule (Id, fk_zone_Id, fk_channel_id, dow, startminute) VALUES (@id, @zone, @channel, @dow, 0)",
                new { id = Guid.NewGuid(), zone, channel = AddChannel("Compass set", songs), dow = DayNumber(DateTime.Now) });

            using (var main = OpenMainWindow())
            {
                var player = main.ZonePlayerForm.FlowPanel1.Controls.OfType<ZonePlayer>().Single();
                // More than three rows means the playlist still holds items to try once the mixer
                // is gone.
                Assert.True(PumpUntil(() => PlayedSongs(zone).Count >= 1 && player.IGridPlaylist.Rows.Count > 3, 20), "a song plays with more queued");
                // once its start is done, the zone's mixer goes: every start then fails to add its
                // item, and the third start reuses the first one's player slot
                PumpUntil(() => false, 0.5);
                // Freeing the stream handle held in slot 0 of ZoneMixerHandle means later attempts
                // to add items to that mixer fail.
                Un4seen.Bass.Bass.BASS_StreamFree(CommonAudioFunctions.ZoneMixerHandle[0]);
                // The playlist grid empties only if each failed start drops its item and moves on
                // to the next.
                Assert.True(PumpUntil(() => player.IGridPlaylist.Rows.Count == 0, 5), "each queued item is tried in turn");
                main.Close();
            }
        }

        [Fact]
        public void ASongStartedWhileThePlaylistIsRefilledLeavesTheNextScheduledSongFirst()
        {
            var zone = AddWorkstationZone(92);
            // With a 12 s tone and its mix marker at 11.5 s, no song moves on by itself while the
            // test presses Next.
            var songs = new[] { "One", "Two", "Three", "Four" }.Select((title, i) => AddSong(title, "Refill " + i, Tone(12), 0.2, 11.5)).ToArray();
            Execute("INSERT INTO Schedule (Id, fk_zone_Id, fk_channel_id, dow, startminute) VALUES (@id, @zone, @channel, @dow, 0)",
                new { id = Guid.NewGuid(), zone, channel = AddChannel("Refill set", songs), dow = DayNumber(DateTime.Now) });

            using (var main = OpenMainWindow())
            {
                var player = main.ZonePlayerForm.FlowPanel1.Controls.OfType<ZonePlayer>().Single();
                // Field reads the player's member with the given name, so the test can watch its
                // playlist and scheduler flag.
                T Field<T>(string name) => ScreenTests.Field<T>(player, name);
                Assert.True(PumpUntil(() => PlayedSongs(zone).Count == 1, 20), "the first song starts");
                // Next until four scheduled songs are left: a timer tick then refills the playlist
                while (Field<List<WheelSpoke>>("_playlist").Count(s => s.isScheduled) > 4)
                {
                    // The played count is taken before each Next, so the assert waits for the
                    // start that this Next causes.
                    int played = PlayedSongs(zone).Count;
                    PumpUntil(() => false, 0.5);
                    player.btnNext_Click(null, EventArgs.Empty);
                    Assert.True(PumpUntil(() => PlayedSongs(zone).Count > played, 5), "Next starts a song");
                }
                Assert.True(PumpUntil(() => Field<bool>("_schedulerRunning"), 5), "the refill starts");
                // unpumped, the refill waits at its first progress report while a Next takes the top song off
                Thread.Sleep(500);
                var live = Field<List<WheelSpoke>>("_playlist");
                int count = live.Count;
                // Next is pressed without pumping, so the refill's queued progress report cannot
                // run in between.
                player.btnNext_Click(null, EventArgs.Empty);
                // A plain sleep, not PumpUntil, waits for Next to take the top item off the live
                // list.
                for (var until = DateTime.Now.AddSeconds(5); live.Count == count && DateTime.Now < until;) Thread.Sleep(10);
                // This is the scheduled item that Next left at the top of the list. It must still
                // be first after the refill merges its songs.
                var next = live.First(s => s.isScheduled).history_id;
                Assert.True(PumpUntil(() => !Field<bool>("_schedulerRunning"), 10), "the refill ends");
                Assert.Equal(next, Field<List<WheelSpoke>>("_playlist").First(s => s.isScheduled).history_id);
                main.Close();
            }
        }

        [Fact]
        public void ASongWithoutCueMarkersThatTheScheduleEndStopsIsFreedSoTheNextScheduleStartsTheZoneAgain()
        {
            var zone = AddWorkstationZone(91);
            // Cue markers of 0 and 0 leave the player to find the cue points from the 20 s tone
            // itself.
            var channel = AddChannel("Uncued set", new[] { "Plain", "Bare" }.Select((title, i) => AddSong(title, "Uncued " + i, Tone(20), 0, 0)).ToArray());
            const string row = "INSERT INTO Schedule (Id, fk_zone_Id, fk_channel_id, dow, startminute) VALUES (@id, @zone, @channel, @dow, 0)";
            Execute(row, new { id = Guid.NewGuid(), zone, channel, dow = DayNumber(DateTime.Now) });

            using (var main = OpenMainWindow())
            {
                var player = main.ZonePlayerForm.FlowPanel1.Controls.OfType<ZonePlayer>().Single();
                Assert.True(PumpUntil(() => PlayedSongs(zone).Count == 1, 20), "the first song starts, its cue points detected");
                // with no schedule left the song fades out over 2 s and is stopped a second later
                Execute("DELETE FROM Schedule WHERE fk_zone_Id = @zone", new { zone });
                Assert.True(PumpUntil(() => player.LabelCurrentlyScheduled.Text == "- No Schedule -", 10), "the schedule ends");
                // Four seconds covers the 2 s fade and the stop a second later, so the song is
                // gone before the row comes back.
                PumpUntil(() => false, 4);
                // The same schedule row is inserted again. A second logged start shows the zone
                // plays once more.
                Execute(row, new { id = Guid.NewGuid(), zone, channel, dow = DayNumber(DateTime.Now) });
                Assert.True(PumpUntil(() => PlayedSongs(zone).Count == 2, 20), "a new schedule plays again");
                main.Close();
            }
        }

        [Fact]
        public void AWheelPlaysAnAnnouncementBetweenSongsAndAnExactTimeEventPlaysOverTheMusic()
        {
            var zone = AddWorkstationZone(82);
            // Songs run 4.8 s from the 0.2 s start marker to the 5.0 s mix marker. Announcements
            // are 2.5 s tones that mix at 2 s.
            var songs = new[] { "Tide", "Dune" }.Select((title, i) => AddSong(title, "Band " + i, Tone(8), 0.2, 5.0)).ToArray();
            var channel = AddChannel("Shop floor", songs);
            Guid category = Guid.NewGuid(), wheel = Guid.NewGuid(), spokeAdvert = Guid.NewGuid(), exactAdvert = Guid.NewGuid();
            Execute("INSERT INTO message_categories (Id, Name, VolumeOffset) VALUES (@category, 'Offers', 0)", new { category });
            foreach (var message in new[] { spokeAdvert, exactAdvert })
                Execute(@"INSERT INTO messages (ID, fk_message_categories_id, Title, AudioFilename, CueMarkerStart, CueMarkerMix, LevelReference,
                              Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday, todStart, todEnd, seasonalDateStart, seasonalDateEnd)
                          VALUES (@message, @category, @title, @file, 0, 2, 1, 1, 1, 1, 1, 1, 1, 1, 0, 2359, 101, 1231)",
                    new { message, category = message == spokeAdvert ? category : Guid.NewGuid(), title = message == spokeAdvert ? "Spring offer" : "Closing soon", file = Tone(2.5) });
            Execute("INSERT INTO message_wheels (Id, Name) VALUES (@wheel, 'Trading hours')", new { wheel });
            // Spokes 1 and 3 have no category and spoke 2 has Offers, giving the song,
            // announcement, song order counted in the comment below.
            Execute("INSERT INTO message_wheel_spokes (Id, fk_message_wheel_id, position) VALUES (@id, @wheel, 1)", new { id = Guid.NewGuid(), wheel });
            Execute("INSERT INTO message_wheel_spokes (Id, fk_message_wheel_id, fk_message_categories_id, position) VALUES (@id, @wheel, @category, 2)", new { id = Guid.NewGuid(), wheel, category });
            Execute("INSERT INTO message_wheel_spokes (Id, fk_message_wheel_id, position) VALUES (@id, @wheel, 3)", new { id = Guid.NewGuid(), wheel });
            Execute("INSERT INTO Schedule (Id, fk_zone_Id, fk_channel_id, fk_wheel_id, dow, startminute) VALUES (@id, @zone, @channel, @wheel, @dow, 0)",
                new { id = Guid.NewGuid(), zone, channel, wheel, dow = DayNumber(DateTime.Now) });

            using (var main = OpenMainWindow())
            {
                // set from the player's timeline before the exact-time list's first load (10 s after
                // the player starts): songs 4.8 s, the announcement 2 s, so the wheel plays song,
                // announcement, song, song, and 14.5 s after the first song is mid-way through the third
                Assert.True(PumpUntil(() => PlayedSongs(zone).Count > 0, 20), "the first song starts");
                // At 14.5 s after the first start, the event falls mid-way through the third song,
                // away from any transition.
                var at = ((DateTime)PlayedSongs(zone)[0].playdate).AddSeconds(14.5);
                Execute(@"INSERT INTO exact_timed_events (id, name, fk_zone_id, fk_message_id, fk_message_category, event_time, background_fade_dB, pad_message_seconds, day_of_week, immediate)
                          VALUES (@id, 'Closing', @zone, @exactAdvert, @none, @time, -12, 0.5, @day, 1)",
                    new { id = Guid.NewGuid(), zone, exactAdvert, none = Guid.Empty, time = at.ToString("HH:mm:ss"), day = (int)at.DayOfWeek });
                Func<Guid, bool> played = message => Scalar<int>("SELECT COUNT(*) FROM message_history WHERE fk_message_id = @message AND fk_zone_id = @zone AND Played = 1", new { message, zone }) > 0;
                Assert.True(PumpUntil(() => played(spokeAdvert) && played(exactAdvert), 40), "both announcements logged as played");

                // the wheel's announcement came between two songs
                var spokePlay = Scalar<DateTime>("SELECT playdate FROM message_history WHERE fk_message_id = @spokeAdvert AND fk_zone_id = @zone AND Played = 1", new { spokeAdvert, zone });
                Assert.Contains(PlayedSongs(zone), song => (DateTime)song.playdate < spokePlay);
                Assert.True(PumpUntil(() => PlayedSongs(zone).Any(song => (DateTime)song.playdate > spokePlay), 15), "a song follows the announcement");
                // the exact-time event played at the whole second it was stored with
                var exactPlay = Scalar<DateTime>("SELECT playdate FROM message_history WHERE fk_message_id = @exactAdvert AND fk_zone_id = @zone AND Played = 1", new { exactAdvert, zone });
                // at is cut down to its whole second, since the fraction was dropped when the time
                // was stored. For example, 12:00:14.6 becomes 12:00:14.0, and the play must fall
                // within 1 s before it to 3 s after it.
                Assert.InRange((exactPlay - at.AddTicks(-(at.Ticks % TimeSpan.TicksPerSecond))).TotalSeconds, -1.0, 3.0);
                main.Close();
            }
        }

        [Fact]
        public void TheScheduleItemDialogInsertsARowThatTheZonePlayerFollows()
        {
            var zone = AddWorkstationZone(83);
            var channel = AddChannel("Evening set", new[] { AddSong("Dusk", "Owls", Tone(4), 0, 3) });

            using (var main = OpenMainWindow())
            {
                var player = main.ZonePlayerForm.FlowPanel1.Controls.OfType<ZonePlayer>().Single();
                // For 4 s the zone has no schedule row at all, so the label shows "- No Schedule
                // -".
                PumpUntil(() => false, 4);
                Assert.Equal("- No Schedule -", player.LabelCurrentlyScheduled.Text);

                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                // The dialog opens modally from the menu item, so PerformClick below blocks. This
                // timer fills the dialog in once its channel list has loaded, then presses Insert.
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.OfType<frmNewScheduleItem>().FirstOrDefault();
                    if (dialog == null || dialog.comboSet.Items.Count == 0) return;
                    timer.Stop();
                    dialog.txtTime.Text = "0000";
                    dialog.comboZone.SelectedValue = zone;
                    // The day list starts with Monday, so its index is the day number minus 1.
                    dialog.comboDay.SelectedIndex = DayNumber(DateTime.Now) - 1;
                    dialog.comboSet.SelectedValue = channel;
                    dialog.comboWheel.SelectedIndex = dialog.comboWheel.FindString("None");
                    dialog.btnInsert.PerformClick();
                };
                timer.Start();
                main.NewScheduleItemToolStripMenuItem.PerformClick();

                // The menu click has returned by now, so the dialog has closed and its row is in
                // the table.
                var row = Query("SELECT fk_channel_id, fk_wheel_id, dow, startminute FROM Schedule WHERE fk_zone_Id = @zone", new { zone }).Single();
                Assert.Equal(channel, (Guid)row.fk_channel_id);
                // Choosing "None" as the wheel stores a null wheel id.
                Assert.Null(row.fk_wheel_id);
                Assert.Equal(DayNumber(DateTime.Now), (int)row.dow);

                Assert.True(PumpUntil(() => player.LabelCurrentlyScheduled.Text == "Evening set" && PlayedSongs(zone).Count > 0, 20), "the player follows the new row");
                main.Close();
            }
        }

        [Fact]
        public void TheManualChannelPopupShowsTheChannelsAndThePickedOnePlays()
        {
            var zone = AddWorkstationZone(87);
            var song = AddSong("Picked", "Chooser", Tone(4), 0.2, 3);
            var channel = AddChannel("Picked set", new[] { song });

            using (var main = OpenMainWindow())
            {
                var player = main.ZonePlayerForm.FlowPanel1.Controls.OfType<ZonePlayer>().Single();
                player.btnSelectChannel.PerformClick();
                Application.DoEvents();
                var grid = (EvteRio.Windows.iGridLib.iGrid)player.PopupSetList.PopupControl;
                Assert.True(player.PopupSetList.IsDisplayed);
                // the first row lies inside the popup, where it is seen
                var first = grid.Cells[0, 1].Bounds;
                // The cell bounds are relative to the grid. Offsetting them by the grid's location
                // compares them with the popup's client area.
                first.Offset(grid.Location);
                Assert.True(grid.Parent.ClientRectangle.Contains(first), $"row {first} inside the popup {grid.Parent.ClientRectangle}");

                // Column 0 holds each channel's id, so the row is found by matching the value
                // instead of relying on the list's order.
                int row = Enumerable.Range(0, grid.Rows.Count).Single(r => channel.Equals(grid.Cells[r, 0].Value));
                player.iGridSetList_CellClick(grid, new EvteRio.Windows.iGridLib.iGCellClickEventArgs(row, 1, grid.Cells[row, 1].Bounds, Keys.None, EvteRio.Windows.iGridLib.iGElemControl.None));
                // The 15-minute button confirms the choice, and the label then shows the channel
                // with "until" and an end time.
                player.Button15Minutes.PerformClick();
                Assert.True(PumpUntil(() => PlayedSongs(zone).Any(s => (Guid)s.fk_song_Id == song), 20), "the picked channel plays");
                Assert.StartsWith("Picked set until ", player.LabelCurrentlyScheduled.Text);
                main.Close();
            }
        }

        [Fact]
        public void TheCountdownClockDigitsFillMostOfItsHeightAndTheUnlitOnesAreAFaintGhost()
        {
            var zone = AddWorkstationZone(89);
            // With an 8 s tone whose mix marker is at 6 s, the countdown falls under 10 s as soon
            // as the song starts.
            var channel = AddChannel("Clock set", new[] { AddSong("Tick", "Clockwork", Tone(8), 0, 6) });
            Execute("INSERT INTO Schedule (Id, fk_zone_Id, fk_channel_id, dow, startminute) VALUES (@id, @zone, @channel, @dow, 0)",
                new { id = Guid.NewGuid(), zone, channel, dow = DayNumber(DateTime.Now) });

            using (var main = OpenMainWindow())
            {
                // the zone player's clock in its wide, low cell; a song mixing within 10 s turns it red at once
                var clock = main.ZonePlayerForm.FlowPanel1.Controls.OfType<ZonePlayer>().Single().TableLayoutPanelDisplay.Controls.OfType<UI.DigitalClock>().Single();
                Assert.True(PumpUntil(() => clock.ForeColor == System.Drawing.Color.Red, 20), "the countdown runs");
                int width = clock.Width, height = clock.Height;
                using (var bitmap = new System.Drawing.Bitmap(width, height))
                {
                    clock.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, width, height));
                    // These are the rows holding at least one pure red pixel, that is, lit digit
                    // segments.
                    var litRows = Enumerable.Range(0, height).Where(y => Enumerable.Range(0, width).Any(x => bitmap.GetPixel(x, y).ToArgb() == System.Drawing.Color.Red.ToArgb())).ToList();
                    // The lit rows must span at least two thirds of the height. For example, a
                    // clock 60 pixels high needs a span of at least 40 rows.
                    Assert.True(litRows.Count > 0 && litRows.Last() - litRows.First() >= height * 2 / 3, $"lit rows {litRows.FirstOrDefault()}..{litRows.LastOrDefault()} of {width}x{height}");
                    // the unlit segments (the zeros' middle bars) are a faint ghost, well apart from the lit ones
                    Assert.DoesNotContain(Enumerable.Range(0, width * height).Select(i => bitmap.GetPixel(i % width, i / width).R), r => r > 100 && r < 255);
                }
                main.Close();
            }
        }

        /// <summary>
        /// Runs one pick of the scheduler for the channel and zone at the given time. The avoid
        /// lists stand for songs and artists already in the playlist, and the result is the chosen
        /// song's id.
        /// </summary>
        Guid Schedule(Guid channel, Guid zone, DateTime at, IEnumerable<Guid> avoidSongs = null, IEnumerable<string> avoidArtists = null)
        {
            return new Scheduler.Scheduler
            {
                ConnectionString = Properties.Settings.Default.Database_Connection_String,
                ChannelId = channel,
                ZoneId = zone,
                PlayTime = at,
                ScheduledTracksToAvoid = (avoidSongs ?? new Guid[0]).ToList(),
                ScheduleArtistsToAvoid = new HashSet<string>(avoidArtists ?? new string[0]),
            }.Schedule();
        }

        /// <summary>A zone of its own (the scheduler reads the zone's settings and history).</summary>
        static Guid AddZone(int zoneNumber) => AddWorkstationZone(zoneNumber);

        [Fact]
        public void TheSchedulerKeepsAnArtistApartAndSkipsTheSongsAndArtistsAlreadyInThePlaylist()
        {
            var zone = AddZone(84);
            // ten songs of ten minutes; "Alpha 2" was never scheduled, so it heads the stack
            var alpha1 = AddSong("Alpha 1", "Alpha", "a1.wav", 0, 600);
            var alpha2 = AddSong("Alpha 2", "Alpha", "a2.wav", 0, 600);
            var others = Enumerable.Range(0, 9).Select(i => AddSong("Other " + i, "Other artist " + i, "o" + i + ".wav", 0, 600)).ToList();
            var channel = AddChannel("Separation", new[] { alpha1, alpha2 }.Concat(others));
            using (var connection = DatabaseConnection.GetConnection())
            {
                connection.Open();
                // The stored procedure fills the artist table that the artist separation reads.
                connection.Execute("Refresh_Artist_Table", commandType: CommandType.StoredProcedure);
            }
            // The other songs were last scheduled three days back, one minute apart, so others[0]
            // has waited longest.
            for (int i = 0; i < others.Count; i++)
                DBRoutines.LogSongScheduled(others[i], zone, Monday.AddDays(-3).AddMinutes(i));
            DBRoutines.LogSongScheduled(alpha1, zone, Monday.AddMinutes(-5));

            // Alpha played five minutes ago: the next pick is the longest-unscheduled other artist
            Assert.Equal(others[0], Schedule(channel, zone, Monday));
            // the songs and artists already in the playlist are passed over
            Assert.Equal(others[2], Schedule(channel, zone, Monday, new[] { others[0] }, new[] { "Other artist 1" }));
            // a day later Alpha may play again
            Assert.Equal(alpha2, Schedule(channel, zone, Monday.AddDays(1)));
        }

        [Fact]
        public void TheSchedulerKeepsASongApartFromItsPlayOnTheDaysBefore()
        {
            var zone = AddZone(85);
            // each its own artist, none in the artist table, so only the title rule applies
            var songs = Enumerable.Range(0, 10).Select(i => AddSong("Song " + i, "Solo " + Guid.NewGuid(), "s" + i + ".wav", 0, 200)).ToList();
            // Each artist is unique, so the only rule that can stop a song is this one, with a
            // 60-minute window on the previous day.
            var channel = AddChannel("Title rule", songs, "last_play_song_rule_on = 1, last_play_song_rule_mins = 60, last_play_song_rule_days = 1");
            // song 0 played yesterday at this time; the others later yesterday
            DBRoutines.LogSongScheduled(songs[0], zone, Monday.AddDays(-1).AddMinutes(10));
            for (int i = 1; i < songs.Count; i++)
                DBRoutines.LogSongScheduled(songs[i], zone, Monday.AddDays(-1).AddHours(3).AddMinutes(i));

            // At noon, song 0's play at 12:10 the day before falls inside the 60-minute window, so
            // the next longest-waiting song, song 1, is picked.
            Assert.Equal(songs[1], Schedule(channel, zone, Monday));
            // At 14:00, the play 110 minutes earlier the day before is outside the window, and
            // song 0 has waited longest.
            Assert.Equal(songs[0], Schedule(channel, zone, Monday.AddHours(2)));
        }

        [Fact]
        public void TheSchedulerPicksOnlySongsAllowedOnTheDayTimeAndSeasonWhenTheChannelSaysSo()
        {
            var zone = AddZone(86);
            var evenings = AddSong("Evenings", "A", "e.wav", 0, 200, "todStart = 1800, todEnd = 2300");
            var weekends = AddSong("Weekends", "B", "w.wav", 0, 200, "Monday = 0, Tuesday = 0, Wednesday = 0, Thursday = 0, Friday = 0");
            var christmas = AddSong("Christmas", "C", "c.wav", 0, 200, "seasonalDateStart = 1201, seasonalDateEnd = 1231");
            var always = AddSong("Always", "D", "d.wav", 0, 200);
            var songs = new[] { evenings, weekends, christmas, always };
            // the scheduler takes the song scheduled longest ago, so give "Always" the latest history
            for (int i = 0; i < songs.Length; i++)
                DBRoutines.LogSongScheduled(songs[i], zone, Monday.AddDays(-10).AddMinutes(i));

            // As the asserts show, setting these three columns to 1 makes the channel apply each
            // song's time, day and season limits.
            var strict = AddChannel("Restricted", songs, "timeRestrictions_breakable = 1, dayRestrictions_breakable = 1, seasonalRestriction_breakable = 1");
            // At Monday noon, Evenings is out by its hours, Weekends by its days and Christmas by
            // its season, leaving Always.
            Assert.Equal(always, Schedule(strict, zone, Monday));
            // At 19:00, Evenings is allowed, and it has the oldest history.
            Assert.Equal(evenings, Schedule(strict, zone, Monday.Date.AddHours(19)));
            // Evenings is out by its hours and Weekends by its day, so Christmas is allowed and is
            // older than Always.
            Assert.Equal(christmas, Schedule(strict, zone, new DateTime(2025, 12, 15, 12, 0, 0)));    // a Monday in December
            // On a Saturday in March, Christmas is out by its season, and Weekends is older than
            // Always.
            Assert.Equal(weekends, Schedule(strict, zone, new DateTime(2025, 3, 8, 12, 0, 0)));       // a Saturday

            var free = AddChannel("Unrestricted", songs);
            // Without the flags, every song is allowed, so the oldest, Evenings, is picked.
            Assert.Equal(evenings, Schedule(free, zone, Monday));
        }

        [Fact]
        public void TheCurrentScheduleIsTodaysLatestStartedRowOrElseTheLastOneOfTheDaysBefore()
        {
            // The query reads the clock again: a day about to end is waited out.
            if (DateTime.Now.TimeOfDay > new TimeSpan(23, 59, 50)) Thread.Sleep(11000);
            var now = DateTime.Now;
            // Start times are kept as hour × 100 + minute. For example, 14:35 is stored as 1435.
            int nowMinute = now.Hour * 100 + now.Minute;
            Guid today = AddChannel("Today early", new Guid[0]), latest = AddChannel("Today latest", new Guid[0]),
                later = AddChannel("Today later", new Guid[0]), inactive = AddChannel("Switched off", new Guid[0]),
                yesterday = AddChannel("Yesterday", new Guid[0]), dayBefore = AddChannel("Day before", new Guid[0]);
            Guid zone = Guid.NewGuid(), quietZone = Guid.NewGuid();
            void Row(Guid z, Guid channel, DateTime day, int minute, int active = 1) =>
                Execute("INSERT INTO Schedule (Id, fk_zone_Id, fk_channel_id, dow, startminute, Active) VALUES (@id, @z, @channel, @dow, @minute, @active)",
                    new { id = Guid.NewGuid(), z, channel, dow = DayNumber(day), minute, active });

            // These rows are skipped when they would land at the same minute as the latest row,
            // which happens at 00:00 and at 23:59.
            if (nowMinute > 0) Row(zone, today, now, 0);
            Row(zone, latest, now, nowMinute);
            if (nowMinute < 2359) Row(zone, later, now, 2359);
            // An inactive row at the current minute must not take the place of "Today latest".
            Row(zone, inactive, now, nowMinute, 0);
            // The quiet zone has no row today. Its fallback must be yesterday's row, even though
            // the row from two days back starts later in its own day.
            Row(quietZone, yesterday, now.AddDays(-1), 1200);
            Row(quietZone, dayBefore, now.AddDays(-2), 2300);

            Assert.Equal("Today latest", DBRoutines.Select_CurrentSchedule(zone).ChannelName);
            var fallback = DBRoutines.Select_CurrentSchedule(quietZone);
            Assert.Equal(yesterday, fallback.fk_channel_Id);
            // A zone with no rows at all gets null.
            Assert.Null(DBRoutines.Select_CurrentSchedule(Guid.NewGuid()));
        }

        [Fact]
        public void TheMixPointIsTheMixMarkerWithinTheTrackAndTheTrackEndWhenUnsetOrBeyondIt()
        {
            // A mix marker inside the track is kept, while one beyond the length (200 > 180) or an
            // unset one of 0 becomes the track's end.
            Assert.Equal(150.0, CheckCuePoints.CheckMixMarker(150.0, 180.0));
            Assert.Equal(180.0, CheckCuePoints.CheckMixMarker(200.0, 180.0));
            Assert.Equal(180.0, CheckCuePoints.CheckMixMarker(0.0, 180.0));
            // A negative start marker is moved up to 0.
            Assert.Equal(0.0, CheckCuePoints.CheckStartMarker(-2.0));
        }
    }
}
