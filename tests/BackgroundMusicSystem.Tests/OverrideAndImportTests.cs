// The main window's receiving side of the override player across workstations, over a real RabbitMQ
// (Debian's rabbitmq-server, started here), and the import-folder monitor it starts.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Tools;
using BackgroundMusicSystem.Zone_Player;
using Dapper;
using EvteRio.Windows.iGridLib;
using Newtonsoft.Json;
using Xunit;

namespace BackgroundMusicSystem.Tests
{
    /// <summary>A RabbitMQ node of its own on a free port, with its data in a temporary folder.</summary>
    public sealed class RabbitMqFixture : IDisposable
    {
        /// <summary>
        /// The shell process started below. Because the command uses exec, its Id is the server
        /// script's process, and Dispose sends TERM to it.
        /// </summary>
        readonly Process broker;
        /// <summary>
        /// A new GUID per fixture keeps this node's files separate from any other run. The folder
        /// holds HOME, the node's database and logs, the plugin list and server.log, and Dispose
        /// deletes it.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "bms-rabbitmq-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The AMQP port the tests connect to. It is also part of the node name, so two fixtures on
        /// one machine get different names.
        /// </summary>
        public int Port { get; } = TestAudio.FreePort();

        public RabbitMqFixture()
        {
            // The folder must exist before the plugin file is written and before it becomes the
            // process's working directory.
            Directory.CreateDirectory(folder);
            // An empty Erlang list, so the node starts with no plugins enabled.
            File.WriteAllText(Path.Combine(folder, "enabled_plugins"), "[].");
            // Output goes to server.log in the working folder. The constructor copies that log
            // into its exception if the node never accepts connections.
            var start = new ProcessStartInfo("/bin/sh", "-c \"exec /usr/lib/rabbitmq/bin/rabbitmq-server > server.log 2>&1\"")
            {
                UseShellExecute = false,
                WorkingDirectory = folder,
            };
            // HOME points inside the temporary folder, so files the node keeps under HOME, such as
            // the Erlang cookie, go there and not into the user's home.
            start.EnvironmentVariables["HOME"] = folder;
            start.EnvironmentVariables["RABBITMQ_NODENAME"] = "bmstest" + Port + "@localhost";
            start.EnvironmentVariables["RABBITMQ_NODE_IP_ADDRESS"] = "127.0.0.1";
            start.EnvironmentVariables["RABBITMQ_NODE_PORT"] = Port.ToString();
            // The Erlang distribution port is also taken from a free port, so it can't clash with
            // another node on its default port.
            start.EnvironmentVariables["RABBITMQ_DIST_PORT"] = TestAudio.FreePort().ToString();
            start.EnvironmentVariables["RABBITMQ_MNESIA_BASE"] = Path.Combine(folder, "mnesia");
            start.EnvironmentVariables["RABBITMQ_LOG_BASE"] = Path.Combine(folder, "log");
            start.EnvironmentVariables["RABBITMQ_ENABLED_PLUGINS_FILE"] = Path.Combine(folder, "enabled_plugins");
            // No file is written at this path, so no configuration file found on the machine is
            // applied to the node.
            start.EnvironmentVariables["RABBITMQ_CONFIG_FILE"] = Path.Combine(folder, "none");
            broker = Process.Start(start);

            // Readiness check: try to connect to the port every 200 ms for up to 60 seconds,
            // stopping early if the process exits. The first successful connection returns from
            // the constructor with the node running.
            var until = DateTime.Now.AddSeconds(60);
            while (DateTime.Now < until && !broker.HasExited)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(200);
                }
            }
            // The log has to be read before Dispose, because Dispose deletes the folder that holds
            // it.
            string log = File.Exists(Path.Combine(folder, "server.log")) ? File.ReadAllText(Path.Combine(folder, "server.log")) : "";
            Dispose();
            throw new InvalidOperationException("RabbitMQ did not start:\n" + log);
        }

        public void Dispose()
        {
            // Only a process that is still running needs stopping. After a failed start it may
            // already have exited.
            if (!broker.HasExited)
            {
                // TERM lets the server script stop the node; killing the script would leave it running.
                Process.Start("kill", "-TERM " + broker.Id)?.WaitForExit();
                // Waits up to 30 seconds for the script to exit after TERM. Deleting the folder
                // while the node is still running could fail.
                broker.WaitForExit(30000);
            }
            // A folder that can't be deleted is left behind, so cleanup never fails the run.
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Shares the DatabaseFixture with the other classes in the "Program database" collection, so
    /// none of them run in parallel. IClassFixture starts one broker for all the tests in this
    /// class.
    /// </summary>
    [Collection("Program database")]
    public class OverrideAndImportTests : IClassFixture<RabbitMqFixture>
    {
        readonly DatabaseFixture db;
        readonly RabbitMqFixture rabbit;

        public OverrideAndImportTests(DatabaseFixture db, RabbitMqFixture rabbit)
        {
            this.db = db;
            this.rabbit = rabbit;
        }

        /// <summary>
        /// Runs one statement through the program's own connection factory, with Dapper binding the
        /// anonymous object's properties to the @ parameters.
        /// </summary>
        static void Execute(string sql, object param)
        {
            using (var connection = DatabaseConnection.GetConnection())
            {
                connection.Open();
                connection.Execute(sql, param);
            }
        }

        /// <summary>
        /// Sets the current machine name, registers it with the same zone number for both arguments
        /// and configures its zones. It returns the Id of that workstation's only zone; Single
        /// throws if there is not exactly one.
        /// </summary>
        static Guid RegisterWorkstation(string name, int zoneNumber)
        {
            MachineConfiguration.Machine_Name = name;
            MachineConfiguration.Register_Workstation(false, zoneNumber, zoneNumber);
            Zones.Zones_Configure_Zones_FirstTime();
            return zonesDb.Select_Workstation_Zones(name).Single().Id;
        }

        /// <summary>
        /// Checks done before each round. Each round runs each, pumps Windows messages so forms and
        /// timers advance, and sleeps 50 ms. It returns nothing, so callers test the outcome
        /// themselves. With 30 seconds it runs at most about 600 rounds.
        /// </summary>
        static void PumpUntil(Func<bool> done, int seconds, Action each = null)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < until)
            {
                each?.Invoke();
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void AnOverrideLaunchedOnAnotherWorkstationIsPreloadedAndPlayedOnThisOnesZone()
        {
            // Random suffixes keep both workstation names unique in the shared database.
            string origin = "ORIGIN-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string remote = "REMOTE-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            RegisterWorkstation(origin, 71);
            // Registering remote last leaves Machine_Name set to remote, so the main window opened
            // below runs as the receiving workstation.
            var remoteZone = RegisterWorkstation(remote, 72);
            var channel = Guid.NewGuid();
            Execute("INSERT INTO override_channel (Id, Name) VALUES (@channel, 'Fire drill')", new { channel });
            // Points the program at this fixture's broker. The finally block clears it so later
            // tests don't try to connect.
            Properties.Settings.Default.QueueServer = $"host=127.0.0.1;port={rabbit.Port}";
            try
            {
                // This workstation (remote) listens from its main window.
                TestAudio.FreeAudioEngine();
                using (var main = new frmMDI())
                {
                    main.Show();
                    frmOverridePlayer received = null;
                    using (var sender = new frmOverridePlayer())
                    {
                        // The other workstation's override player, with the channel and our zone chosen.
                        sender.Show();
                        // The sender chooses the channel, and only the row of the remote zone is
                        // selected as the target.
                        sender.UltraComboChannels.Value = channel;
                        foreach (iGRow row in sender.iGridZones.Rows)
                            row.Selected = (Guid)row.Cells["ID"].Value == remoteZone;
                        // The command is private, so it is reached through reflection and called
                        // as the Send button's handler would call it.
                        var send = typeof(frmOverridePlayer).GetMethod("Send_Network_Command", BindingFlags.NonPublic | BindingFlags.Instance);

                        // Sent again until the listener's queue is up; the message names its origin as it is built.
                        var next = DateTime.MinValue;
                        PumpUntil(() => (received = main.MdiChildren.OfType<frmOverridePlayer>().FirstOrDefault()) != null, 60, () =>
                        {
                            if (DateTime.Now < next) return;
                            // The name is swapped to origin only while the message is built, so it
                            // names the other workstation as sender. It is then set back to
                            // remote, so the receiver treats itself as the target.
                            MachineConfiguration.Machine_Name = origin;
                            send.Invoke(sender, null);
                            MachineConfiguration.Machine_Name = remote;
                            next = DateTime.Now.AddSeconds(3);
                        });
                        // The sender closes before the asserts, so the only override player left
                        // is the one the message opened.
                        sender.Close();
                    }

                    // The received player must carry the sent channel in its private field and
                    // have exactly the remote zone selected.
                    Assert.NotNull(received);
                    Application.DoEvents();
                    Assert.Equal(channel, typeof(frmOverridePlayer).GetField("SelectedPlaybackChannel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(received));
                    Assert.Equal(new[] { remoteZone }, received.iGridZones.SelectedRows.Cast<iGRow>().Select(r => (Guid)r.Cells["ID"].Value).ToArray());
                    // The received form was opened by the main window, not by a using block, so it
                    // is disposed explicitly.
                    received.Dispose();
                    main.Close();
                }
                TestAudio.FreeAudioEngine();
            }
            finally
            {
                Properties.Settings.Default.QueueServer = "";
            }
        }

        /// <summary>
        /// Opens the override player on a new channel of the given songs with the zone chosen, lets
        /// change alter the library after the list is shown, presses Launch, hands the playing player
        /// to playing and pumps until the player has played to the end of its list and closed itself.
        /// </summary>
        static bool OverridePlaysToTheEnd(Guid zone, Guid[] songs, Action change, Action<frmOverridePlayer> playing = null)
        {
            // The main window and player stay open only within these using blocks. The result is
            // read before they close, because PumpUntil itself reports nothing.
            using (var main = ZonePlayerTests.OpenMainWindow())
            using (var player = OpenOverrideChannel(songs))
            {
                foreach (iGRow row in player.iGridZones.Rows)
                    row.Selected = (Guid)row.Cells["ID"].Value == zone;
                // The change runs after the list is shown and before Launch, so the player starts
                // from a list that no longer matches the library.
                change?.Invoke();
                // The handler is called directly instead of clicking the button.
                player.btnLaunch_Click(null, EventArgs.Empty);
                playing?.Invoke(player);
                // The player disposes itself when its list ends, so IsDisposed within 30 seconds
                // means it played to the end.
                PumpUntil(() => player.IsDisposed, 30);
                bool ended = player.IsDisposed;
                main.Close();
                TestAudio.FreeAudioEngine();
                return ended;
            }
        }

        /// <summary>Shows the override player on a new channel of the given songs.</summary>
        static frmOverridePlayer OpenOverrideChannel(Guid[] songs)
        {
            // A fresh channel per call keeps each test's list separate from the rest of the
            // database.
            var channel = Guid.NewGuid();
            Execute("INSERT INTO override_channel (Id, Name) VALUES (@channel, 'Evacuation')", new { channel });
            // Position takes the array index, so the list shows the songs in array order starting
            // at 0.
            for (int i = 0; i < songs.Length; i++)
                Execute("INSERT INTO override_channel_songs (id, fk_override_channel_id, fk_song_id, position) VALUES (@id, @channel, @song, @i)",
                    new { id = Guid.NewGuid(), channel, song = songs[i], i });
            // The channel is chosen after Show, once the form is on screen.
            var player = new frmOverridePlayer();
            player.Show();
            player.UltraComboChannels.Value = channel;
            return player;
        }

        [Fact]
        public void ASongDroppedOverTheOverrideListsHeaderStaysInItsPlace()
        {
            var songs = new[] { "Calm", "Siren", "All clear" }.Select(title => ZonePlayerTests.AddSong(title, "Drill", "drill.wav", 0, 0.8)).ToArray();
            using (var main = ZonePlayerTests.OpenMainWindow())
            using (var player = OpenOverrideChannel(songs))
            {
                // the drag takes the middle song out of the list, as its start does, and drops it over the header
                var grid = player.IGrid1;
                var song = (Guid)grid.Cells[1, "songId"].Value;
                grid.Rows.RemoveAt(1);
                // Five pixels right of and three pixels above the top of the cells area, which is
                // over the header row. The point is converted to screen coordinates because
                // DragEventArgs carries screen positions.
                var header = grid.PointToScreen(new System.Drawing.Point(grid.CellsAreaBounds.X + 5, grid.CellsAreaBounds.Y - 3));
                // DragOver gets no data and only reports the position. DragDrop then brings the
                // song's Guid.
                player.IGrid1_DragOver(grid, new DragEventArgs(null, 0, header.X, header.Y, DragDropEffects.Copy, DragDropEffects.None));
                player.IGrid1_DragDrop(grid, new DragEventArgs(new DataObject(song), 0, header.X, header.Y, DragDropEffects.Copy, DragDropEffects.Copy));
                // The dropped song must return to the middle, giving back the original order.
                Assert.Equal(songs, Enumerable.Range(0, grid.Rows.Count).Select(r => (Guid)grid.Cells[r, "songId"].Value));
                main.Close();
            }
            TestAudio.FreeAudioEngine();
        }

        [Fact]
        public void AnOverrideSkipsASongRemovedFromTheLibraryAfterItsListWasShown()
        {
            // Each test registers its own zone number and machine name so its rows don't meet
            // those of other tests in the shared database.
            var zone = RegisterWorkstation("OVERRIDE-" + Guid.NewGuid().ToString("N").Substring(0, 8), 73);
            using (var library = new ZonePlayerTests(db))
            {
                // library.Tone(1) supplies the audio file name of each song.
                var removed = ZonePlayerTests.AddSong("Siren", "Drill", library.Tone(1), 0, 0.8);
                var songs = new[] { ZonePlayerTests.AddSong("Calm", "Drill", library.Tone(1), 0, 0.8), removed, ZonePlayerTests.AddSong("All clear", "Drill", library.Tone(1), 0, 0.8) };
                // The middle song is deleted after its list is shown. The player must still reach
                // the end of the list and close within 30 seconds.
                Assert.True(OverridePlaysToTheEnd(zone, songs, () => Execute("DELETE FROM songs WHERE Id = @removed", new { removed })));
            }
        }

        [Fact]
        public void AnOverrideSkipsASongWhoseFileIsNoAudioAndPlaysTheNextOnesOnBothDecks()
        {
            var zone = RegisterWorkstation("OVERRIDE-" + Guid.NewGuid().ToString("N").Substring(0, 8), 74);
            using (var library = new ZonePlayerTests(db))
            {
                // Plain text is encrypted under a .wav name in the audio folder, so the song's
                // file is found and decrypts but holds no audio.
                string folder = Properties.Settings.Default.updateBaseDirectory, notes = Path.Combine(folder, "notes.txt");
                File.WriteAllText(notes, "Opening hours: nine to five, every day but Sunday.");
                Encryption.File.EncryptFile(notes, Path.Combine(folder, "notes.wav"));
                var songs = new[] { ZonePlayerTests.AddSong("Notes", "Drill", "notes.wav", 0, 0.8), ZonePlayerTests.AddSong("Calm", "Drill", library.Tone(1), 0, 0.8), ZonePlayerTests.AddSong("All clear", "Drill", library.Tone(1), 0, 0.8) };
                // No change is needed: the file itself is what the player must skip.
                Assert.True(OverridePlaysToTheEnd(zone, songs, null));
            }
        }

        [Fact]
        public void AnOverrideRefusesTheUsersCloseWhilePlayingAndStillClosesAtItsEnd()
        {
            var zone = RegisterWorkstation("OVERRIDE-" + Guid.NewGuid().ToString("N").Substring(0, 8), 75);
            using (var library = new ZonePlayerTests(db))
            {
                string shown = null;
                // A single song from library.Tone(2) plays long enough for the close attempt made
                // right after Launch.
                Assert.True(OverridePlaysToTheEnd(zone, new[] { ZonePlayerTests.AddSong("Calm", "Drill", library.Tone(2), 0, 1.8) }, null, player =>
                {
                    // Message boxes shown during the close are read into shown instead of waiting
                    // for a user.
                    using (ScreenTests.ReadMessageBoxes(text => shown = text))
                        player.Close();
                    // The form must survive the user's close, and then still dispose itself at the
                    // end of the song.
                    Assert.False(player.IsDisposed);
                }));
                Assert.Equal("Unable to close form while override is still playing", shown);
            }
        }

        [Fact]
        public void AnImportFolderAddedInTheSettingsIsStoredChangedAndRemoved()
        {
            // Two categories, so the folder can be moved from one to the other.
            Guid category = Guid.NewGuid(), other = Guid.NewGuid();
            Execute("INSERT INTO message_categories (Id, Name, VolumeOffset) VALUES (@category, 'Deli', 0), (@other, 'Butcher', 0)", new { category, other });
            // Returns "path|category" for the row, or null once it is gone. The comparisons
            // upper-case both sides because SQL Server prints a uniqueidentifier in capitals and
            // Guid.ToString uses lower case.
            Func<Guid, string> stored = id =>
            {
                using (var connection = DatabaseConnection.GetConnection())
                {
                    connection.Open();
                    return connection.Query<string>("SELECT FolderPath + '|' + CAST(fk_message_categories_id AS nvarchar(36)) FROM import_folders WHERE Id = @id", new { id }).SingleOrDefault();
                }
            };

            using (var settings = new frmSettings())
            {
                settings.Show();
                Application.DoEvents();
                var grid = settings.IGridImportFolders;
                // The add button appends a row, so the new row is the last one.
                settings.ToolStripButtonAddImportFolder_Click(null, EventArgs.Empty);
                int row = grid.Rows.Count - 1;
                grid.Cells[row, "FolderPath"].Value = "/srv/import/deli";
                grid.Cells[row, "fk_message_categories_id"].Value = category;
                // Committing the category cell stores the row. The row's id cell then holds the
                // new record's non-empty Id.
                settings.IGridImportFolders_AfterCommitEdit(grid, new iGAfterCommitEditEventArgs(row, grid.Cols["fk_message_categories_id"].Index));
                var id = (Guid)grid.Cells[row, "id"].Value;
                Assert.NotEqual(Guid.Empty, id);
                Assert.Equal(("/srv/import/deli|" + category).ToUpperInvariant(), stored(id)?.ToUpperInvariant());

                // A second commit on the same row must update the same record, not add another.
                grid.Cells[row, "fk_message_categories_id"].Value = other;
                settings.IGridImportFolders_AfterCommitEdit(grid, new iGAfterCommitEditEventArgs(row, grid.Cols["fk_message_categories_id"].Index));
                Assert.Equal(("/srv/import/deli|" + other).ToUpperInvariant(), stored(id)?.ToUpperInvariant());

                // The remove button acts on the selected row, so the row is selected first.
                grid.Rows[row].Selected = true;
                settings.ToolStripButton2_Click(null, EventArgs.Empty);
                Assert.Null(stored(id));
            }
        }

        [Fact]
        public void AnAnnouncementDroppedIntoAnImportFolderIsStoredAndQueuedFirstInTheZone()
        {
            // This workstation's single zone receives the imported announcement.
            RegisterWorkstation("IMPORT-" + Guid.NewGuid().ToString("N").Substring(0, 8), 81);
            Guid category = Guid.NewGuid(), folderId = Guid.NewGuid();
            string importFolder = Path.Combine(Path.GetTempPath(), "bms-import-" + Guid.NewGuid().ToString("N"));
            string audioFolder = Path.Combine(Path.GetTempPath(), "bms-import-audio-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(importFolder);
            Directory.CreateDirectory(audioFolder);
            // The audio folder is redirected to a temporary one and restored in the finally block.
            string savedAudioFolders = Properties.Settings.Default.updateBaseDirectory;
            Properties.Settings.Default.updateBaseDirectory = audioFolder;
            Execute("INSERT INTO message_categories (Id, Name, VolumeOffset) VALUES (@category, 'Bakery', 0)", new { category });
            // The monitor is given the folder and its category through this row before the main
            // window starts.
            Execute("INSERT INTO import_folders (Id, FolderPath, fk_message_categories_id) VALUES (@folderId, @importFolder, @category)", new { folderId, importFolder, category });
            try
            {
                TestAudio.FreeAudioEngine();
                using (var main = new frmMDI())
                {
                    main.Show();
                    var wav = TestAudio.Wav(1.0, 660);
                    File.WriteAllBytes(Path.Combine(importFolder, "bread.wav"), wav);
                    // The descriptor is written under .tmp and then renamed, so the .mxf name
                    // appears only once its JSON is complete.
                    File.WriteAllText(Path.Combine(importFolder, "bread.tmp"), JsonConvert.SerializeObject(new { Title = "Fresh bread", AudioFilename = "bread.wav", CueMarkerMix = 0.9, LevelReference = 1.0 }));
                    File.Move(Path.Combine(importFolder, "bread.tmp"), Path.Combine(importFolder, "bread.mxf"));

                    var player = main.ZonePlayerForm.FlowPanel1.Controls.OfType<ZonePlayer>().Single();
                    // nothing plays in the zone, so the announcement put first in its queue may start at once
                    bool QueuedFirst() => player.IGridPlaylist.Rows.Count > 0 && "Fresh bread".Equals(player.IGridPlaylist.Cells[0, "Title"].Value) && "Message".Equals(player.IGridPlaylist.Cells[0, "Type"].Value);
                    // Either outcome passes: the message is first in the queue, or, as nothing
                    // else plays, it has already started as a commercial.
                    Assert.True(ZonePlayerTests.PumpUntil(() => QueuedFirst() || player.CurrentPlayingItem.Title == "Fresh bread" && player.CurrentPlayingItem.Type == "commercial", 60));
                    // The descriptor must be consumed and the audio stored as an encrypted copy
                    // whose decrypted bytes match the dropped file.
                    Assert.False(File.Exists(Path.Combine(importFolder, "bread.mxf")));
                    Assert.Equal(wav, TestAudio.Decrypted(Path.Combine(audioFolder, "bread.wav")));
                    using (var connection = DatabaseConnection.GetConnection())
                    {
                        connection.Open();
                        // The stored message must keep the title, the folder's category and the
                        // Local flag.
                        var stored = connection.QuerySingle("SELECT Title, fk_message_categories_id, Local FROM messages WHERE AudioFilename = 'bread.wav'");
                        Assert.Equal("Fresh bread", (string)stored.Title);
                        Assert.Equal(category, (Guid)stored.fk_message_categories_id);
                        Assert.True((bool)stored.Local);
                    }
                    main.Close();
                }
                TestAudio.FreeAudioEngine();
            }
            finally
            {
                // Removes the row that points at the temporary folder, so it doesn't outlive the
                // test in the shared database.
                Execute("DELETE FROM import_folders WHERE Id = @folderId", new { folderId });
                Properties.Settings.Default.updateBaseDirectory = savedAudioFolders;
            }
        }
    }
}
