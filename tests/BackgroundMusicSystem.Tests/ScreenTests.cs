// The program's library, playlist, settings and user screens as the main window opens them: each
// test does one job through the screen's own handlers and checks its result in the database.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.File_Handling;
using BackgroundMusicSystem.Security;
using BackgroundMusicSystem.Tools;
using Dapper;
using EvteRio.Windows.iGridLib;
using Xunit;

namespace BackgroundMusicSystem.Tests
{
    /// <summary>
    /// Drives the program's main window and its child screens in-process: each test opens a fresh
    /// frmMDI, reaches a screen through its menu item or constructor, calls the screen's handlers
    /// directly (private ones through the reflection helpers Call and Field), then reads the result
    /// back through DatabaseConnection with Dapper. Modal screens and message boxes block the
    /// calling thread, so OnModal and ReadMessageBoxes arm WinForms timers before the blocking
    /// call, and their ticks act on the shown form from inside its modal loop. The tests share the
    /// collection's database and Properties.Settings and run one at a time, so each one tags its
    /// names and folders with a new Guid to keep its rows apart from other tests' rows.
    /// </summary>
    [Collection("Program database")]
    public class ScreenTests : IDisposable
    {
        readonly DatabaseFixture db;
        public ScreenTests(DatabaseFixture db) { this.db = db; }

        /// <summary>The next test's main window starts the audio engine again.</summary>
        public void Dispose() => TestAudio.FreeAudioEngine();

        /// <summary>A 44.1 kHz stereo tone between lead and tail silence, with a RIFF INFO title and artist.</summary>
        static string Wav(string folder, string name, string title, string artist, double lead, double seconds, double tail)
        {
            // A no-op when the folder already exists, so several calls can write into one album
            // folder.
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, name);
            // Lead, tone and tail lengths are in seconds; the library test reads them back as cue
            // markers, e.g. lead 1.0 and tone 3.0 give a start near 1 s and a mix point near 4 s.
            TestAudio.WriteTone(path, lead, seconds, tail, 16000, title, artist);
            return path;
        }

        /// <summary>
        /// Only builds a unique path; callers create the folder themselves, or Wav does.
        /// </summary>
        static string NewFolder() => Path.Combine(Path.GetTempPath(), "bms-screens-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Picks the one instance method, public or not, whose name and argument count match and
        /// whose every parameter accepts its argument's runtime type; a null argument matches any
        /// parameter. Single throws when no method fits or several do, so an ambiguous overload
        /// fails the test instead of being chosen silently.
        /// </summary>
        static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Single(m => m.Name == method && m.GetParameters().Length == args.Length &&
                             m.GetParameters().Zip(args, (p, a) => a == null || p.ParameterType.IsInstanceOfType(a)).All(ok => ok))
                .Invoke(target, args);

        /// <summary>
        /// GetField returns null for an unknown name, which surfaces as a NullReferenceException; a
        /// field of another type fails the cast.
        /// </summary>
        internal static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);

        /// <summary>Starts a timer that hands each message box that shows (a form of its own on Mono) to read and closes it with OK.</summary>
        internal static Timer ReadMessageBoxes(Action<string> read)
        {
            // A WinForms timer ticks through whatever message loop is running, including a modal
            // box's own loop, so this handler runs while the code that showed the box is still
            // blocked.
            var boxes = new Timer { Interval = 50 };
            boxes.Tick += (s, e) =>
            {
                // Only visible boxes are taken, so a box that has already been dismissed is not
                // handed to read again.
                var box = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                // The box's text is read from the private field of Mono's message box form.
                read(Field<string>(box, "msgbox_text"));
                // Setting DialogResult on a modal form ends its modal loop, which returns OK to
                // the code that showed it.
                box.DialogResult = DialogResult.OK;
            };
            // Unlike OnModal, this timer keeps running, so every box shown while it lives is read
            // in order; the caller's using disposes it, and that stops it.
            boxes.Start();
            return boxes;
        }

        /// <summary>Runs the action on the next modal form of type T that shows (the action closes it).</summary>
        static void OnModal<T>(Action<T> action) where T : Form
        {
            // Must be armed before the call that shows the form, because ShowDialog does not
            // return until the action closes it.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                // Stopped and disposed before the action runs: the action may open further modal
                // dialogs, whose loops would otherwise pump more ticks and run the action a second
                // time.
                timer.Stop();
                timer.Dispose();
                action(form);
            };
            timer.Start();
        }

        static frmMDI OpenMainWindow()
        {
            // Freed before the window is built, because the new window starts the audio engine
            // itself.
            TestAudio.FreeAudioEngine();
            var main = new frmMDI();
            main.Show();
            // Lets the window's load and show handlers run before the test clicks its menus.
            Application.DoEvents();
            return main;
        }

        /// <summary>
        /// A new connection per query. With no row, QueryFirstOrDefault returns default(T), so a
        /// missing row shows up as 0 or Guid.Empty in the assertions rather than as an exception.
        /// </summary>
        static T Query<T>(string sql, object param = null)
        {
            using (var connection = DatabaseConnection.GetConnection())
            {
                connection.Open();
                return connection.QueryFirstOrDefault<T>(sql, param);
            }
        }

        [Fact]
        public void TheMusicLibraryImportsAListOfFilesFindsEditsAndReportsAMissingSong()
        {
            string media = NewFolder(), album = Path.Combine(NewFolder(), "album");
            Directory.CreateDirectory(media);
            // The import copies each file into this fresh folder, as the File.Exists check below
            // confirms.
            Properties.Settings.Default.updateBaseDirectory = media;
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            var files = new[]
            {
                Wav(album, tag + "harbour.wav", "Harbour " + tag, "The Tides; Neon", 1.0, 3.0, 1.0),
                Wav(album, tag + "fern.wav", "Fern " + tag, "Greenhouse", 0.5, 2.0, 0.5),
            };

            using (var main = OpenMainWindow())
            {
                main.MusicLibraryToolStripMenuItem.PerformClick();
                var library = main.MdiChildren.OfType<AudioLibrary>().Single();

                // The library's list overload; Call matches on the list's runtime type, so the
                // cast only selects nothing by itself.
                Call(library, "AddFileToDatabase", (IEnumerable<string>)files.ToList());
                Call(library, "searchText", "Harbour " + tag);

                // The Guid tag in the title makes this search match exactly one row.
                Assert.Equal(1, library.IGrid1.Rows.Count);
                var id = (Guid)library.IGrid1.Cells[0, "Id"].Value;
                var song = DBRoutines.Select_Song(id);
                // The semicolon in "The Tides; Neon" splits the artist field into the two artist
                // columns.
                Assert.Equal(("The Tides", "Neon"), (song.Artist1, song.Artist2));
                Assert.InRange(song.CueMarkerStart, 0.95, 1.05);   // the tone starts after 1 s of silence
                Assert.InRange(song.CueMarkerMix, 3.95, 4.05);     // and ends 3 s later
                Assert.True(File.Exists(Path.Combine(media, tag + "harbour.wav")));

                using (var editor = new AudioEditor { SongId = id })
                {
                    editor.Show();
                    Application.DoEvents();
                    editor.txtTitle.Text = "Harbour edited " + tag;
                    // another workstation's open write makes this save fail: it says so and the editor stays open
                    string shown = null;
                    // Inside this block the other connection's open transaction has updated the
                    // song row, so the editor's save runs against a row held by that transaction;
                    // disposing the transaction uncommitted rolls it back and releases the row.
                    using (ReadMessageBoxes(text => shown = text))
                    using (var other = DatabaseConnection.GetConnection())
                    {
                        other.Open();
                        using (var hold = other.BeginTransaction())
                        {
                            other.Execute("UPDATE songs SET Title = Title WHERE Id = @id", new { id }, hold);
                            editor.btnSave_Click(editor.btnSave, EventArgs.Empty);
                        }
                    }
                    // shown stays null if no box appeared, and StartsWith then fails.
                    Assert.StartsWith("Could not save song", shown);
                    Assert.True(editor.Visible);
                    // With the hold released, the same save goes through.
                    editor.btnSave_Click(editor.btnSave, EventArgs.Empty);
                }
                Assert.Equal("Harbour edited " + tag, DBRoutines.Select_Song(id).Title);

                // Deleting the copy in the media folder, not the source in the album, is what
                // makes the song missing to the scan.
                File.Delete(Path.Combine(media, tag + "fern.wav"));
                Call(library, "scanForMissingSoundfiles");   // ends by opening Explorer, which is not here
                // The report is named by the day of the scan in day-month-year order under the
                // application's common data folder.
                string report = File.ReadAllText(Application.CommonAppDataPath + @"\reports\" + "Missing Soundfiles " + DateTime.Now.ToString("dd-MM-yyyy") + ".txt");
                Assert.Contains(tag + "fern.wav", report);
                // The harbour song's copy is still present, so it must not be reported.
                Assert.DoesNotContain(tag + "harbour.wav", report);
                main.Close();
            }
        }

        [Fact]
        public void ReimportingAMusicFolderAddsNoSongTwice()
        {
            string media = NewFolder(), album = NewFolder(), title = "Reed " + Guid.NewGuid().ToString("N").Substring(0, 6);
            Directory.CreateDirectory(media);
            Properties.Settings.Default.updateBaseDirectory = media;
            Wav(album, "reed.wav", title, "Marsh", 0.1, 0.5, 0.1);
            using (var main = OpenMainWindow())
            {
                main.MusicLibraryToolStripMenuItem.PerformClick();
                var library = main.MdiChildren.OfType<AudioLibrary>().Single();
                // as the library's folder import passes on the folder's files, twice
                Call(library, "AddFileToDatabase", (IEnumerable<string>)FileHelper.GetFilesRecursive(album));
                Call(library, "AddFileToDatabase", (IEnumerable<string>)FileHelper.GetFilesRecursive(album));
                // The title is unique to this run, so a count of 1 shows the second pass added
                // nothing.
                Assert.Equal(1, Query<int>("SELECT COUNT(*) FROM songs WHERE Title = @title", new { title }));
                main.Close();
            }
        }

        [Fact]
        public void TheMusicLibraryReopensSortedAsItWasClosed()
        {
            string media = NewFolder(), album = NewFolder(), tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            Directory.CreateDirectory(media);
            Properties.Settings.Default.updateBaseDirectory = media;
            using (var main = OpenMainWindow())
            {
                main.MusicLibraryToolStripMenuItem.PerformClick();
                var library = main.MdiChildren.OfType<AudioLibrary>().Single();
                Call(library, "AddFileToDatabase", (IEnumerable<string>)new List<string> {
                    Wav(album, tag + "a.wav", "Aa " + tag, "Sorter", 0.1, 0.5, 0.1), Wav(album, tag + "z.wav", "Zz " + tag, "Sorter", 0.1, 0.5, 0.1) });
                // A descending Title sort, which Close saves with the grid's layout.
                library.IGrid1.SortObject.Add("Title", iGSortOrder.Descending);
                library.Close();   // saves the grid's layout

                // The menu creates a new library screen, whose grid must restore the saved sort.
                main.MusicLibraryToolStripMenuItem.PerformClick();
                var grid = main.MdiChildren.OfType<AudioLibrary>().Single().IGrid1;
                var titles = grid.Rows.Cast<iGRow>().Select(r => (string)r.Cells["Title"].Value).ToList();
                int zz = titles.IndexOf("Zz " + tag), aa = titles.IndexOf("Aa " + tag);
                Assert.True(zz >= 0 && aa >= 0, "both songs are listed");
                // Descending order puts "Zz" before "Aa".
                Assert.True(zz < aa);
                // Closing the main window closes this library too, which saves its layout again,
                // so the sort is cleared first.
                grid.SortObject.Clear();   // the next screens open unsorted
                main.Close();
            }
        }

        [Fact]
        public void TheAnnouncementLibraryFilesAMessageInANewCategoryAndAnExactTimeEventCallsIt()
        {
            // Gives the exact-time event a zone to pick; the zone combo's last entry is chosen
            // below.
            ZonePlayerTests.AddWorkstationZone(71);
            string media = NewFolder(), category = "Offers " + Guid.NewGuid().ToString("N").Substring(0, 6);
            Directory.CreateDirectory(media);
            Properties.Settings.Default.updateBaseDirectory = media;
            string file = Wav(NewFolder(), "offer.wav", category + " spot", "Shop", 0.2, 2.0, 0.2);

            using (var main = OpenMainWindow())
            {
                // The licence stand-in keeps the menu item closed, so the screen is opened as its menu would.
                var library = new MessageLibrary { MdiParent = main };
                library.Show();
                using (var manager = new NonMusicCategoryManager())
                {
                    manager.Show();
                    // The toolbar button adds the category's row, and committing the Name cell
                    // below is what stores it.
                    manager.ToolStripButton1_Click(null, EventArgs.Empty);
                    int row = manager.IGrid1.Rows.Count - 1;
                    manager.IGrid1.Cells[row, "Name"].Value = category;
                    manager.IGrid1_AfterCommitEdit(manager.IGrid1, new iGAfterCommitEditEventArgs(row, 1));
                }
                // Guid.Empty here means the commit stored nothing.
                var categoryId = Query<Guid>("SELECT Id FROM message_categories WHERE Name = @category", new { category });

                // The (file, category) overload files the message into the new category.
                Call(library, "AddFileToDatabase", file, categoryId);
                Call(library, "searchText", category);
                // The category is new, so the only message in it is the one just added.
                var messageId = Query<Guid>("SELECT ID FROM messages WHERE fk_message_categories_id = @categoryId", new { categoryId });
                Assert.Contains(Enumerable.Range(0, library.IGrid1.Rows.Count), r => Equals(library.IGrid1.Cells[r, "Title"].Value, category + " spot"));

                using (var editor = new frmMessageEditor { MessageId = messageId })
                {
                    editor.Show();
                    Application.DoEvents();
                    editor.txtTitle.Text = category + " spot, edited";
                    // The handler does not use its sender, so null is passed.
                    editor.btnSave_Click(null, EventArgs.Empty);
                }
                Assert.Equal(category + " spot, edited", NonMusicItems.Select_Message(messageId).Title);

                using (var exact = new ExactManager())
                {
                    exact.Show();
                    exact.ComboZone.SelectedIndex = exact.ComboZone.Items.Count - 1;
                    exact.TextName.Text = "Closing call";
                    // Index 5 is stored unchanged, as the day_of_week assertion below checks.
                    exact.ComboDay.SelectedIndex = 5;
                    // FindIndex returns -1 if the category is not listed, which leaves no category
                    // selected.
                    exact.ComboCategory.SelectedIndex = exact.ComboCategory.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == category);
                    exact.ButtonSave_Click(null, EventArgs.Empty);
                }
                Assert.Equal(5, Query<int>("SELECT day_of_week FROM exact_timed_events WHERE fk_message_category = @categoryId", new { categoryId }));
                main.Close();
            }
        }

        [Fact]
        public void APlaylistGetsSongsFromTheChooserAndItsRulesReadBack()
        {
            string title = "Chosen " + Guid.NewGuid().ToString("N").Substring(0, 6);
            var songId = Guid.NewGuid();
            using (var connection = DatabaseConnection.GetConnection())
            {
                connection.Open();
                // The song is stored directly through the stored procedure, so the chooser finds
                // it without an import.
                connection.Execute("Upsert_Song", new { Id = songId, Title = title, Artist1 = "Owls", AudioFilename = "chosen.wav" }, commandType: System.Data.CommandType.StoredProcedure);
            }

            using (var main = OpenMainWindow())
            {
                main.PlaylistsToolStripMenuItem.PerformClick();
                var editor = main.MdiChildren.OfType<FrmSetListEditor>().Single();
                Call(editor, "ToolStripButtonAddChannel_Click_1", null, EventArgs.Empty);
                var sets = Field<iGrid>(editor, "iGridSets");
                // Selecting the new channel's row loads its stored rules into the editor before
                // they are changed.
                sets.Rows[sets.Rows.Count - 1].Selected = true;   // a new channel shows its rules as stored
                // Column 0 holds the channel's id.
                var channelId = (Guid)sets.Cells[sets.Rows.Count - 1, 0].Value;

                // Armed before the toolbar handlers, because the chooser shows modally from the
                // handlers called next.
                OnModal<DialogPopupLibrary>(chooser =>
                {
                    chooser.TextBoxSearch.Text = title;
                    chooser.ButtonSearch_Click(null, EventArgs.Empty);
                    chooser.IGrid1.Rows[0].Selected = true;
                    chooser.DialogResult = DialogResult.OK;
                });
                Call(editor, "toolStripButton1_Click", null, EventArgs.Empty);
                Call(editor, "toolStripButton2_Click", null, EventArgs.Empty);
                // MaxSequence is stored as the channel's setAttrib_1_amount.
                editor.CharacteristicSettings1.MaxSequence = 2;
                editor.RuleYesterdayArtistActive.Checked = true;
                editor.YesterdayArtistMinutes.Value = 70;
                Call(editor, "ButtonSaveChannel_Click_1", null, EventArgs.Empty);
                editor.Close();

                Assert.Equal(songId, Query<Guid>("SELECT fk_song_id FROM channel_songs WHERE fk_channel_id = @channelId", new { channelId }));
                var stored = DBRoutines.Select_Channel(channelId);
                Assert.Equal((2, true, 70), (stored.setAttrib_1_amount, stored.yesterday_artist_rule_on, stored.yesterday_artist_rule_mins));
                main.Close();
            }
        }

        [Fact]
        public void TheSettingsScreenStoresAnUpdateScheduleAndAMixinAndShowsTheScheduleAgain()
        {
            ZonePlayerTests.AddWorkstationZone(81);
            string name = "Nightly " + Guid.NewGuid().ToString("N").Substring(0, 6);

            using (var main = OpenMainWindow())
            {
                // Armed before the menu click, which shows the settings screen modally.
                OnModal<frmSettings>(settings =>
                {
                    Assert.True(settings.IGrid1.Cols["Setting"].Width > 100);   // fitted to the values it shows

                    settings.ToolStripButtonNewUpdate_Click(null, EventArgs.Empty);
                    int row = settings.IGridUpdateSchedule.Rows.Count - 1;
                    settings.IGridUpdateSchedule.Cells[row, "name"].Value = name;
                    // Committing column 1 stores the new schedule row under its name; the commit
                    // of column 2 stores its expression and Include flag.
                    settings.IGridUpdateSchedule_AfterCommitEdit(null, new iGAfterCommitEditEventArgs(row, 1));
                    settings.IGridUpdateSchedule.Cells[row, "Expression"].Value = "0 0 3 * * ?";
                    settings.IGridUpdateSchedule.Cells[row, "Include"].Value = 1;
                    settings.IGridUpdateSchedule_AfterCommitEdit(null, new iGAfterCommitEditEventArgs(row, 2));

                    var zones = Field<iGrid>(settings, "iGridZones");
                    // The mixin added next belongs to the current zone row.
                    zones.SetCurRow(zones.Rows.Count - 1);
                    var mixins = Field<iGrid>(settings, "iGridMixins");
                    settings.ToolStripButton_AddMixin_Click(null, EventArgs.Empty);
                    mixins.Cells[mixins.Rows.Count - 1, "name"].Value = name;
                    settings.iGridMixins_AfterCommitEdit(null, new iGAfterCommitEditEventArgs(mixins.Rows.Count - 1, 1));
                    settings.Close();
                });
                main.SettingsToolStripMenuItem.PerformClick();

                Assert.Equal(1, Query<int>("SELECT Include FROM updateConfig WHERE Name = @name", new { name }));
                Assert.Equal(1, Query<int>("SELECT COUNT(*) FROM seasonal_mixins WHERE name = @name", new { name }));

                // Opening the screen a second time reads the schedule back from the database.
                bool shown = false;
                OnModal<frmSettings>(settings =>
                {
                    shown = Enumerable.Range(0, settings.IGridUpdateSchedule.Rows.Count).Any(r => Equals(settings.IGridUpdateSchedule.Cells[r, "Name"].Value, name));
                    settings.Close();
                });
                main.SettingsToolStripMenuItem.PerformClick();
                Assert.True(shown);
                main.Close();
            }
        }

        [Fact]
        public void AnUpdateScheduleChosenFromTheCommonScheduleMenuIsStored()
        {
            ZonePlayerTests.AddWorkstationZone(81);
            string name = "Menu " + Guid.NewGuid().ToString("N").Substring(0, 6);
            using (var settings = new frmSettings())
            {
                settings.Show();
                // The screen is shown without a main window; the schedule's handlers work on their
                // own.
                settings.ToolStripButtonNewUpdate_Click(null, EventArgs.Empty);
                int row = settings.IGridUpdateSchedule.Rows.Count - 1;
                settings.IGridUpdateSchedule.Cells[row, "name"].Value = name;
                settings.IGridUpdateSchedule_AfterCommitEdit(null, new iGAfterCommitEditEventArgs(row, 1));
                // The preset fills the row's Expression and stores it; the assertion compares the
                // grid's value with the stored one rather than with a fixed text.
                settings.EveryDayAt3amToolStripMenuItem.PerformClick();
                Assert.Equal(settings.IGridUpdateSchedule.Cells[row, "Expression"].Value, Query<string>("SELECT Expression FROM updateConfig WHERE Name = @name", new { name }));
                settings.Close();
            }
        }

        [Fact]
        public void TheMixinsGridRefusesAFrequencyOfZeroAndAnEmptyChannel()
        {
            ZonePlayerTests.AddWorkstationZone(82);
            string name = "Carols " + Guid.NewGuid().ToString("N").Substring(0, 6);
            var shown = new List<string>();
            using (var main = OpenMainWindow())
            {
                OnModal<frmSettings>(settings =>
                {
                    var zones = Field<iGrid>(settings, "iGridZones");
                    zones.SetCurRow(zones.Rows.Count - 1);
                    var mixins = Field<iGrid>(settings, "iGridMixins");
                    settings.ToolStripButton_AddMixin_Click(null, EventArgs.Empty);
                    int row = mixins.Rows.Count - 1;
                    // typed into the cells' editors and committed as Enter does
                    foreach (var (column, text) in new[] { ("name", name), ("interval", "0"), ("interval", "4"), ("fk_channel_id", "") })
                    {
                        mixins.SetCurCell(row, column);
                        mixins.RequestEditCurCell();
                        mixins.TextBox.Text = text;
                        mixins.CommitEditCurCell();
                    }
                    settings.Close();
                });
                // The boxes appear while the modal settings screen runs, so the reader wraps the
                // menu click.
                using (ReadMessageBoxes(shown.Add))
                    main.SettingsToolStripMenuItem.PerformClick();
                main.Close();
            }
            Assert.Equal(new[] { "Frequency of mixing should be greater than 0", "Invalid mixin channel" }, shown);
            // The refused 0 left the stored interval at the accepted 4.
            Assert.Equal(4, Query<int>("SELECT interval FROM seasonal_mixins WHERE name = @name", new { name }));
        }

        [Fact]
        public void AUserAddedWithPermissionsAndAPasswordOpensOnlyTheirMenus()
        {
            string name = "Shop " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Restored at the end so later tests run as the same user.
            var saved = Current.CurrentUser;
            using (var main = OpenMainWindow())
            {
                OnModal<ManageUsers>(users =>
                {
                    // Armed inside the users screen's modal loop, before the Add User click that
                    // shows the new-user dialog.
                    OnModal<NewUser>(dialog =>
                    {
                        dialog.TextBoxUsername.Text = name;
                        dialog.AcceptButton.PerformClick();
                    });
                    users.UltraToolbarsManager1_ToolClick(null, new Infragistics.Win.UltraWinToolbars.ToolClickEventArgs(users.UltraToolbarsManager1.Tools["Add User"]));
                    var rows = users.UltraGridUsers.Rows;
                    var row = Enumerable.Range(0, rows.Count).Select(i => rows[i]).Single(r => Equals(r.Cells["Name"].Value, name));
                    // Both the active row and the selection point at the new user, so the
                    // permission ticks, the password change and the save act on that user.
                    users.UltraGridUsers.ActiveRow = row;
                    users.UltraGridUsers.Selected.Rows.Add(row);
                    users.UltraCheckEditor1.Checked = true;   // music library
                    users.UltraCheckEditor10.Checked = true;  // playlists
                    // Armed before the change-password click, which shows this dialog modally.
                    OnModal<ChangePassword>(dialog =>
                    {
                        dialog.TextBoxPassword.Text = "till-42";
                        dialog.TextBoxConfirm.Text = "till-42";
                        dialog.AcceptButton.PerformClick();
                    });
                    users.UltraButtonChangePassword_Click(null, EventArgs.Empty);
                    users.UltraButtonSaveUser_Click(null, EventArgs.Empty);
                    users.Close();
                });
                main.UsersToolStripMenuItem.PerformClick();

                var user = LoadUser.GetUser(name);
                // The stored salt and hash are base64 text; VerifyPassword checks the plain
                // password against them.
                Assert.True(PasswordHasher.VerifyPassword("till-42", Convert.FromBase64String(user.PasswordSalt), Convert.FromBase64String(user.Password)));
                Current.CurrentUser = user;
                // Re-applies the menus for the new user: only the two ticked permissions stay
                // enabled.
                main.Apply_Permissions();
                Assert.True(main.MusicLibraryToolStripMenuItem.Enabled);
                Assert.True(main.PlaylistsToolStripMenuItem.Enabled);
                Assert.False(main.SettingsToolStripMenuItem.Enabled);
                Assert.False(main.UsersToolStripMenuItem.Enabled);
                main.Close();
            }
            Current.CurrentUser = saved;
        }
    }
}
