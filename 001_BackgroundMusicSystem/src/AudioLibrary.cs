/*
 * Lists, imports, searches and deletes songs in the background music library, whose database is
 * reached through DatabaseConnection. Loading the form builds the grid columns, restores their
 * saved layout and fills the grid from the View_Songs procedure; closing the form saves the
 * layout. Both import commands pass each file to one routine that skips .wf files and names
 * already in the database, writes an encrypted copy of outside files into the update folder, reads
 * tags and audio levels, and calls Upsert_Song inside a transaction the caller owns. Deleting
 * removes database rows and audio files, then the matching grid rows, and a Tools menu item writes
 * a report of songs whose audio file cannot be found.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.File_Handling;
using BackgroundMusicSystem.Tools;
using Infragistics.Win.UltraWinStatusBar;
using Microsoft.VisualBasic;
using BackgroundMusicSystem.My.Resources;
using NLog;
using BackgroundMusicSystem.Properties;
using EvteRio.Windows.iGridLib;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Tags;
using XDMessaging;

namespace BackgroundMusicSystem
{
    public partial class AudioLibrary : Form
    {
        //Logging methods
        private readonly Logger Logger;

        private XDMessagingClient client;

        public AudioLibrary()
        {
            Logger = LogManager.GetLogger("Audio Library");
            InitializeComponent();
        }
        private void setupGrid()
        {
            // Columns
            IGrid1.Cols.Add("Id", "Song ID", 0);
            IGrid1.Cols.Add("Title", "Title", 200);
            IGrid1.Cols.Add("Artist1", "Artist 1", 200);
            IGrid1.Cols.Add("Artist2", "Artist 2", 200);
            IGrid1.Cols.Add("Artist3", "Artist 3", 200);
            IGrid1.Cols.Add("Duration", "Duration", 100);
            // Row style
            IGrid1.SelectionMode = iGSelectionMode.MultiExtended;
            // Read-only row mode with multi-extended selection lets the Delete key act on several
            // whole rows at once.
            IGrid1.ReadOnly = true;
            IGrid1.DefaultRow.Height = IGrid1.GetPreferredRowHeight(true, false);
            IGrid1.RowMode = true;
            // Hide cell borders
            IGrid1.GridLines.Mode = iGGridLinesMode.None;
            IGrid1.SearchAsType.Mode = iGSearchAsTypeMode.Seek;
            IGrid1.SearchAsType.DisplayKeyboardHint = true;
            IGrid1.SearchAsType.DisplaySearchText = true;
            // Restore grid layout
            GridLayout.Load_Grid_Settings(IGrid1);
        }
        private void OpenInitialView()
        {
            // A new connection is opened for each call; if it cannot be opened, the grid keeps its
            // previous rows, but the count below is still refreshed.
            using (DbConnection cn = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(cn))
                {
                    using (DbCommand dbCommand = cn.CreateCommand())
                    {
                        // With no @searchValue, View_Songs lists the whole library; searchText
                        // calls the same procedure with one.
                        dbCommand.CommandText = "View_Songs";
                        dbCommand.CommandType = CommandType.StoredProcedure;
                        IGrid1.FillWithData(dbCommand, true);                        
                        // The fill keeps the restored or clicked sort order but does not apply it.
                        IGrid1.Sort();
                    }
                }
            }

            ultraStatusBar1.Panels[2].Text = $"{IGrid1.Rows.Count} songs";
        }

        private void AddFile()
        {
            Logger.Debug("Import file");

            // get supported files for bass and the addons
            string filter = Utils.BASSAddOnGetSupportedFileFilter(null, "All formats");
            // The name is cleared so the dialog opens with no file preselected from the previous
            // use.
            OpenFileDialogImport.FileName = "";
            OpenFileDialogImport.Multiselect = true;
            OpenFileDialogImport.Filter = filter;
            if (OpenFileDialogImport.ShowDialog() == DialogResult.OK)
            {
                string[] fileNames = OpenFileDialogImport.FileNames;
                // Each file goes through the single-file overload, so each gets its own connection
                // and transaction and commits apart from the others.
                foreach (string filename in fileNames)
                {
                    AddFileToDatabase(filename);
                }
            }

            // This runs even when the dialog is cancelled, so the grid is reloaded either way.
            OpenInitialView();

        }

        private void AddFolder()
        {
            FolderBrowserDialog.Description = Languages.frmAudioLibrary_AddFolder_Select_folder_to_import;

            if (FolderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                string folderPath = FolderBrowserDialog.SelectedPath;
                Logger.Info(Languages.frmAudioLibrary_AddFolder_Importing_folder__0_, folderPath);
                // All files under the chosen folder, subfolders included, go into one batch
                // import.
                var files = FileHelper.GetFilesRecursive(folderPath);
                AddFileToDatabase(files);
                // Unlike AddFile, the grid is reloaded only when a folder was chosen.
                OpenInitialView();
            }
        }

        private void AddFileToDatabase(string filename)
        {
            using (DbConnection cn = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(cn))
                {
                    // The per-file routine does not commit, so this wrapper owns the transaction
                    // for its one file.
                    DbTransaction transaction = cn.BeginTransaction();

                    AddFileToDatabase(filename, cn, transaction);

                    // A failed commit is only logged; AddFile still reloads the grid afterwards.
                    try
                    {
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                    }
                }
            }


        }

        private void AddFileToDatabase(IEnumerable<string> filenames)
        {
            using (DbConnection cn = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(cn))
                {

                    // The maximum is set to the file count before the loop, so with 3 files the
                    // bar is set to 3 and the value below steps 1, 2, 3.
                    ultraStatusBar1.SafeInvoke(d => d.Panels[0].ProgressBarInfo.Maximum = filenames.Count());
                    ultraStatusBar1.SafeInvoke(d => d.Panels[0].ProgressBarInfo.Value = 0);
                    ultraStatusBar1.SafeInvoke(d => d.Panels[0].Visible = true);
                    ultraStatusBar1.SafeInvoke(d => d.Panels[1].Visible = true);

                    DbTransaction transaction = cn.BeginTransaction();


                    // Errors inside the per-file import are caught and logged there, so one bad
                    // file does not stop the loop.
                    foreach (string file in filenames)
                    {
                        ultraStatusBar1.SafeInvoke(d => d.Panels[1].Text = "Importing " + file);
                        // The value is raised before each file is imported, so it reaches the
                        // maximum as the last file starts.
                        ultraStatusBar1.SafeInvoke(d => d.Panels[0].ProgressBarInfo.Value++);
                        ultraStatusBar1.SafeInvoke(d => d.Refresh());
                        AddFileToDatabase(file, cn, transaction);
                    }

                    try
                    {
                        // One commit covers every file in the batch.
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                    }

                    // The progress panels are hidden whether or not the commit succeeded.
                    ultraStatusBar1.SafeInvoke(d => d.Panels[0].Visible = false);
                    ultraStatusBar1.SafeInvoke(d => d.Panels[1].Visible = false);
                }
            }
        }

        /// <summary>
        /// Imports one file using the caller's connection and transaction and never commits;
        /// callers commit after one file or after a whole batch.
        /// </summary>
        private void AddFileToDatabase(string sFilename, DbConnection connection, DbTransaction transaction)
        {
            string[] artist = new string[0];
            string title = "None";
            double cueStart = 0;
            double cueEnd = 0;
            // This default of 1 is what gets stored as @LevelReference if gain detection throws.
            float ng = 1f;
            float pl = 0f;

            Logger.Debug("Import file {0} to BMS database", sFilename);

            // Check if file is multifile and do not process if it is
            if (Path.GetExtension(sFilename).ToLower() == ".wf")
            {
                // Files with the .wf extension, in any letter case, are never imported.
                return;
            }

            // The duplicate check uses the file name alone, so C:\a\song.mp3 and D:\b\song.mp3
            // collide and the second one is skipped.
            if (DBRoutines.doesFileExist(Path.GetFileName(sFilename), connection, transaction) == true)
            {
                Logger.Debug("{0} already exists in the database, it won't be imported again", sFilename);
                return;
            }

            // COPY FILE TO BACKGROUND MUSIC FOLDER IF NECESSARY
            if (Path.GetDirectoryName(sFilename) != Settings.Default.updateBaseDirectory)
            {
                // The copy keeps the original file name inside updateBaseDirectory, which matches
                // the bare name stored as @AudioFilename.
                string updateFile = System.IO.Path.Combine(Settings.Default.updateBaseDirectory, Path.GetFileName(sFilename));
                Logger.Debug("Encrypting file " + sFilename + " to " + updateFile);
                Encryption.File.EncryptFile(sFilename, updateFile);
            }


            // Tags and the level detection below read the original file, not the encrypted copy.
            TAG_INFO tagInfo = BassTags.BASS_TAG_GetFromFile(sFilename);
            if (tagInfo is object)
            {
                // Artists are split on ';' or ','; for example "A; B,C" gives "A", " B" and "C",
                // which the trim below turns into A, B, C.
                artist = tagInfo.artist.Split(';', ',');
                title = tagInfo.title;
            }
            else
            {
                // Without tag info the title is the file name with its extension, and the artist
                // list stays empty.
                title = Path.GetFileName(sFilename);
            }

            // DETECT CUE POINTS
            try
            {
                Logger.Debug("Detecting cue points in " + sFilename);
                // If detection throws, both cue values stay 0; the value in cueEnd is later stored
                // as @CueMarkerStart and cueStart as @CueMarkerMix.
                Utils.DetectCuePoints(sFilename, 2f, ref cueEnd, ref cueStart, Settings.Default.studioIntroDB, Settings.Default.studioOutroDB, 0);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }

            // DETECT NORMALIZATION GAIN LEVEL
            try
            {
                Logger.Debug("Detecting normalization gain in " + sFilename);
                // The gain step receives the cue values found above, so it runs after cue
                // detection.
                ng = Utils.GetNormalizationGain(sFilename, 2f, cueEnd, cueStart, ref pl);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }

            // TRIM ANY WHITESPACE FROM ARTIST NAMES
            if (artist.Length >= 1)
            {
                for (int i = 0, loopTo = artist.Length - 1; i <= loopTo; i++)
                    artist[i] = artist[i].Trim();
            }

            // SAVE TO DATABASE
            using (DbCommand cmd = connection.CreateCommand())
            {
                cmd.Connection = connection;
                cmd.Transaction = transaction;
                cmd.CommandText = "Upsert_Song";
                cmd.CommandType = CommandType.StoredProcedure;
                // A new Guid is made on every call; repeat imports are only held back by the
                // file-name check above.
                DatabaseConnection.AddParameter(cmd, "@Id", Guid.NewGuid());
                DatabaseConnection.AddParameter(cmd, "@Title", title);
                // An empty artist list stores all three artist fields as NULL.
                if (artist.Length == 0)
                {
                    DatabaseConnection.AddParameter(cmd, "@Artist1", DBNull.Value);
                    DatabaseConnection.AddParameter(cmd, "@Artist2", DBNull.Value);
                    DatabaseConnection.AddParameter(cmd, "@Artist3", DBNull.Value);
                }
                else
                {
                    // Only the first three artists are stored, and any more are dropped. An empty
                    // artist tag splits into one empty string, so Artist1 is stored as an empty
                    // string rather than NULL.
                    if (artist.Length >= 1)
                        DatabaseConnection.AddParameter(cmd, "@Artist1", artist[0]);
                    if (artist.Length >= 2)
                        DatabaseConnection.AddParameter(cmd, "@Artist2", artist[1]);
                    else
                        DatabaseConnection.AddParameter(cmd, "@Artist2", DBNull.Value);
                    if (artist.Length >= 3)
                        DatabaseConnection.AddParameter(cmd, "@Artist3", artist[2]);
                    else
                        DatabaseConnection.AddParameter(cmd, "@Artist3", DBNull.Value);
                }
                DatabaseConnection.AddParameter(cmd, "@AudioFilename", Path.GetFileName(sFilename));
                DatabaseConnection.AddParameter(cmd, "@CueMarkerStart", cueEnd);
                DatabaseConnection.AddParameter(cmd, "@CueMarkerMix", cueStart);
                // Priority, the weekday flags, the time and date range and the user-defined fields
                // get the same constant values on every import; only the title, artists, file
                // name, cue points, level and Id differ from file to file.
                DatabaseConnection.AddParameter(cmd, "@Priority", 5);
                DatabaseConnection.AddParameter(cmd, "@Monday", true);
                DatabaseConnection.AddParameter(cmd, "@Tuesday", true);
                DatabaseConnection.AddParameter(cmd, "@Wednesday", true);
                DatabaseConnection.AddParameter(cmd, "@Thursday", true);
                DatabaseConnection.AddParameter(cmd, "@Friday", true);
                DatabaseConnection.AddParameter(cmd, "@Saturday", true);
                DatabaseConnection.AddParameter(cmd, "@Sunday", true);
                DatabaseConnection.AddParameter(cmd, "@LevelReference", ng);
                DatabaseConnection.AddParameter(cmd, "@todStart", 0, DbType.Int16);
                DatabaseConnection.AddParameter(cmd, "@todEnd", 2359, DbType.Int16);
                DatabaseConnection.AddParameter(cmd, "@seasonalDateStart", 101);
                DatabaseConnection.AddParameter(cmd, "@seasonalDateEnd", 1231);
                DatabaseConnection.AddParameter(cmd, "@UserDef1", DBNull.Value);
                DatabaseConnection.AddParameter(cmd, "@UserDef2", DBNull.Value);
                DatabaseConnection.AddParameter(cmd, "@UserDef3", DBNull.Value);
                DatabaseConnection.AddParameter(cmd, "@UserDef4", DBNull.Value);
                DatabaseConnection.AddParameter(cmd, "@UserDef5", DBNull.Value);
                DatabaseConnection.AddParameter(cmd, "@UserDef6", DBNull.Value);
                DatabaseConnection.AddParameter(cmd, "@UserDef7", DBNull.Value);
                DatabaseConnection.AddParameter(cmd, "@UserDef8", DBNull.Value);
                DatabaseConnection.AddParameter(cmd, "@UserDef9", DBNull.Value);
                DatabaseConnection.AddParameter(cmd, "@UserDef10", DBNull.Value);
                DatabaseConnection.AddParameter(cmd, "@Local", true);
            

                // A failed insert is logged and swallowed, so a batch goes on; any encrypted copy
                // written above stays in place.
                try
                {
                    Logger.Debug("Adding " + sFilename + " to the database");
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Checks every song in the database against the file locator and appends the missing ones
        /// to a dated text report, then opens the reports folder.
        /// </summary>
        private void scanForMissingSoundfiles()
        {
            var ds = new DataSet();

            Logger.Info("Scanning for missing soundfiles");

            using (DbConnection cn = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(cn))
                {
                    DbProviderFactory f = DatabaseConnection.GetFactory();

                    using (DbCommand cmd = cn.CreateCommand())
                    {
                        // This reads the whole songs table sorted by title, so the report lists
                        // missing songs in title order.
                        cmd.CommandText = "SELECT AudioFilename, Title, Artist1 FROM songs ORDER BY Title ASC";
                        using (DbDataAdapter da = f.CreateDataAdapter())
                        {
                            if (da != null)
                            {
                                da.SelectCommand = cmd;
                                da.Fill(ds);
                            }

                            Logger.Info("There are {0} songs to scan", ds.Tables[0].Rows.Count);

                            // The reports folder is created on first use.
                            if (!Directory.Exists(Application.CommonAppDataPath + @"\reports\"))
                            {
                                Directory.CreateDirectory(Application.CommonAppDataPath + @"\reports\");
                            }

                            var missingSoundfiles = 0;
                            // The report name holds the current date and the file opens in append
                            // mode, so two scans on the same day add to the same file one after
                            // the other.
                            var sw = new StreamWriter(Application.CommonAppDataPath + @"\reports\" + "Missing Soundfiles " + Strings.Format(DateTime.Now, "dd-MM-yyyy") + ".txt", true);
                            sw.WriteLine(Languages.frmAudioLibrary_scanForMissingSoundfiles_Missing_soundfile_report_for__0_, DateTime.Now.ToLongDateString());
                            // Title and Artist are left-aligned in 50-character columns, followed
                            // by a space and the file name.
                            sw.WriteLine($"{"Title",-50}{"Artist",-50} {"Filename"}");
                            sw.WriteLine("");
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow r in ds.Tables[0].Rows)
                                {
                                    // A song counts as missing when the locator returns null or
                                    // the path it returns does not exist.
                                    string audioFilePath = FileLocator.Find_File(Convert.ToString(r["AudioFilename"]));
                                    if (audioFilePath is null || !File.Exists(audioFilePath))
                                    {
                                        missingSoundfiles += 1;
                                        // Title and artist are truncated to 49 characters before
                                        // padding to 50, so at least one space separates the
                                        // columns.
                                        sw.WriteLine($"{StringExt.Truncate(r["Title"].ToString(), 49),-50}{StringExt.Truncate(r["Artist1"].ToString(), 49),-50} {Convert.ToString(r["AudioFilename"])}");
                                    }
                                }
                            }

                            sw.WriteLine("");
                            sw.WriteLine("------------------------------------------------------------------");
                            sw.WriteLine($"{missingSoundfiles} files were missing");
                            sw.WriteLine(Languages.frmAudioLibrary_scanForMissingSoundfiles_End_of_report);
                            sw.WriteLine("------------------------------------------------------------------");
                            sw.Close();
                        }
                    }
                }
            }

            // Explorer opens on the reports folder even when the scan found nothing missing; where
            // there is no Explorer (Mono) the report stays written and the failure is logged.
            var startInfo = new ProcessStartInfo("explorer") { Arguments = Application.CommonAppDataPath + @"\reports\" };
            try
            {
                Process.Start(startInfo);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                Logger.Error(ex);
            }
        }

        public void frmAudioLibrary_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saving here pairs with the load in setupGrid, so column layout and sort persist
            // between openings.
            GridLayout.Save_Grid_Settings(IGrid1);
        }

        public void frmAudioLibrary_Load(object sender, EventArgs e)
        {
            // The columns must exist before the saved layout is restored and before the data fill.
            setupGrid();
            OpenInitialView();
        }

        public void IGrid1_CellDoubleClick(object sender, iGCellDoubleClickEventArgs e)
        {
            Guid id;
            // The hidden column 0 holds the song Guid; the cast fails if that column is moved or
            // holds another type.
            id = (Guid)IGrid1.Cells[e.RowIndex, 0].Value;

            using (var frm = new AudioEditor() { SongId = id })
            {
                // ShowDialog blocks until the editor closes, so panel 3 shows the song Id only
                // while the song is being edited.
                ultraStatusBar1.Panels[3].Visible = true;
                ultraStatusBar1.Panels[3].Text = $"Editing content id {id}";
                frm.ShowDialog(this);
                ultraStatusBar1.Panels[3].Visible = false;
            }
        }

        private void DeleteSelectedSongs()
        {
            // Nothing selected means no prompt and no work.
            if (IGrid1.SelectedRows.Count == 0)
            {
                return;
            }

            Logger.Debug("Deleting selected songs from the audio library");

            // No is the default button, so pressing Enter at the prompt cancels the delete.
            DialogResult dialog = MessageBox.Show(string.Format("Delete {0} audio clips?", IGrid1.SelectedRows.Count), "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dialog == DialogResult.Yes)
            {
                Logger.Debug("The user has selected Yes to delete the songs");
                var deletedRowIndex = new ArrayList();

                if (IGrid1.Rows.Count > 0)
                {
                    using (DbConnection cn = DatabaseConnection.GetConnection())
                    {
                        if (DatabaseConnection.OpenConnection(cn))
                        {
                            DbTransaction transaction = cn.BeginTransaction();
                            using (DbCommand cmd = cn.CreateCommand())
                            {
                                cmd.Transaction = transaction;
                                // One prepared command is reused, and only the @song value changes
                                // for each selected row.
                                cmd.CommandText = "DELETE FROM songs WHERE Id = @song";
                                cmd.Prepare();
                                DatabaseConnection.AddParameter(cmd, "@song", DbType.Guid);

                                foreach (iGRow item in IGrid1.SelectedRows)
                                {
                                    // The file name is looked up before the DELETE runs, so it can
                                    // still be found.
                                    var filename = DBRoutines.Select_Song((Guid)item.Cells[0].Value).AudioFilename;
                                    Logger.Debug("Filename {0} is marked for deletion", filename);

                                    cmd.Parameters["@song"].Value = item.Cells["Id"].Value;
                                    try
                                    {
                                        cmd.ExecuteNonQuery();
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Error(ex);
                                        // A failed delete skips both the file removal and the grid
                                        // removal for that row.
                                        continue;
                                    }

                                    var fullAudioFilepath = string.Empty;
                                    // A bare file name is resolved inside the master folder; a
                                    // name that includes a directory is used as it is.
                                    if (Path.GetDirectoryName(filename) == string.Empty)
                                    {
                                        fullAudioFilepath = Path.Combine(FileLocator.Find_Master_Folder(), filename);
                                    }
                                    else
                                    {
                                        fullAudioFilepath = filename;
                                    }

                                    // A missing audio file is only logged, and the row is still
                                    // removed from the grid.
                                    if (File.Exists(fullAudioFilepath))
                                    {
                                        Logger.Debug("The full filepath to delete is {0}", fullAudioFilepath);
                                        try
                                        {
                                            File.Delete(fullAudioFilepath);
                                        }
                                        catch (Exception ex)
                                        {
                                            Logger.Error(ex, "Unable to delete the file");
                                        }

                                    }
                                    else
                                    {
                                        Logger.Debug("Unable to find the filename {0}, so we are not going to delete the file", fullAudioFilepath);
                                    }

                                    // Only rows whose DELETE succeeded are listed for removal from
                                    // the grid.
                                    deletedRowIndex.Add(item.Index);
                                }
                            }

                            try
                            {
                                // A failed commit is rethrown, so the removal loop below is
                                // skipped and the grid keeps every row.
                                transaction.Commit();
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex);
                                throw;
                            }
                        }
                    }

                    // remove rows
                    int i = 0;
                    // Each earlier removal shifts the later rows up by one, so indices 2, 5 and 7
                    // become RemoveAt(2), RemoveAt(4) and RemoveAt(5); this holds only if the
                    // indices were collected in ascending order.
                    foreach (var item in deletedRowIndex)
                    {
                        IGrid1.Rows.RemoveAt((int)item - i);
                        i += 1;
                    }
                }
            }
        }

        public void IGrid1_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Delete is handled on key release and goes through the same confirmation prompt.
                case Keys.Delete:
                    {
                        DeleteSelectedSongs();
                        break;
                    }
            }
        }

        private void searchText(string stext)
        {
            using (DbConnection cn = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(cn))
                {
                    using (DbCommand dbCommand = cn.CreateCommand())
                    {
                        dbCommand.CommandText = "View_Songs";
                        dbCommand.CommandType = CommandType.StoredProcedure;
                        // The search text is sent as @searchValue to the same View_Songs procedure
                        // used for the full list.
                        DatabaseConnection.AddParameter(dbCommand, "@searchValue", stext);
                        IGrid1.FillWithData(dbCommand, true);
                        IGrid1.Sort();
                    }
                }

                // The count shows the rows returned by the search, not the library total.
                ultraStatusBar1.Panels[2].Text = $"{IGrid1.Rows.Count} songs matching search query";
            }
        }

        public void ToolStripButton1_Click(object sender, EventArgs e)
        {
            // ADD FOLDER

            AddFolder();
        }

        public void ToolStripButton2_Click(object sender, EventArgs e)
        {
            // ADD FILE

            AddFile();
        }

        public void txtLibrarySearch_Click(object sender, EventArgs e)
        {
        }

        public void txtLibrarySearch_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // The search runs only when Enter is pressed, not as the user types.
                case Keys.Return:
                    {
                        searchText(txtLibrarySearch.Text);
                        break;
                    }
            }
        }

        public void ScanForMissingSoundfilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            scanForMissingSoundfiles();
        }

        private void IGrid1_Click(object sender, EventArgs e)
        {

        }
    }
}
