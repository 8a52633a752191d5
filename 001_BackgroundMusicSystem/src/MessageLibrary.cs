/*
 * Keeps a library of announcement audio files, shown in a grid grouped by category and sorted by
 * title, and lets the user import, edit, delete and search them. When the form is shown, setupGrid
 * builds the columns and then openInitialView fills them from the messages table. Imports from
 * AddFile or AddFolder ask for one category, then pass each file to AddFileToDatabase, which reads
 * a title, measures cue points and gain, stores an encrypted copy and inserts a row; the grid is
 * then reloaded. Deletions run in one database transaction and also remove the stored audio files,
 * while the grid layout is restored in setupGrid and saved on closing.
 */
using System;
using System.Data.Common;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using BackgroundMusicSystem.Database;
using TagLib;
using NLog;
using Un4seen.Bass;
using BackgroundMusicSystem.Tools;
using BackgroundMusicSystem.File_Handling;
using BackgroundMusicSystem.Encryption;
using EvteRio.Windows.iGridLib;
using BackgroundMusicSystem.Database.Model;
using System.Linq;

namespace BackgroundMusicSystem
{
    public partial class MessageLibrary : Form
    {
        /// <summary>
        /// Shared by the import and delete paths; a failed tag read is logged at Debug level, while
        /// failed inserts and deletes are logged as errors.
        /// </summary>
        private readonly Logger Logger;

        public MessageLibrary()
        {
            Logger = LogManager.GetLogger("Non-music library manager");
            InitializeComponent();
        }

        /// <summary>
        /// Column keys match the column names returned by the queries, so "Name" holds the category
        /// name from the join and the Id column is hidden at width 0. FormatString "{0:0000}" pads
        /// to four digits, so a stored todStart of 900 shows as 0900 and a seasonal value of 101
        /// shows as 0101.
        /// </summary>
        private void setupGrid()
        {
            IGrid1.Cols.Add("Id", "Id", 0).Visible = false;
            IGrid1.Cols.Add("Title", "Title", 400);
            IGrid1.Cols.Add("Name", "Category", 200);
            IGrid1.Cols.Add("todStart", "Start Time", 50).CellStyle.FormatString = "{0:0000}";
            IGrid1.Cols.Add("todEnd", "End Time", 50).CellStyle.FormatString = "{0:0000}";
            IGrid1.Cols.Add("seasonalDateStart", "Seasonal Start", 50).CellStyle.FormatString = "{0:0000}";
            IGrid1.Cols.Add("seasonalDateEnd", "Seasonal End", 50).CellStyle.FormatString = "{0:0000}";
            IGrid1.Cols.Add("Monday", "Mon", 30).CellStyle.Type = iGCellType.Check;
            IGrid1.Cols.Add("Tuesday", "Tue", 30).CellStyle.Type = iGCellType.Check;
            IGrid1.Cols.Add("Wednesday", "Wed", 30).CellStyle.Type = iGCellType.Check;
            IGrid1.Cols.Add("Thursday", "Thu", 30).CellStyle.Type = iGCellType.Check;
            IGrid1.Cols.Add("Friday", "Fri", 30).CellStyle.Type = iGCellType.Check;
            IGrid1.Cols.Add("Saturday", "Sat", 30).CellStyle.Type = iGCellType.Check;
            IGrid1.Cols.Add("Sunday", "Sun", 30).CellStyle.Type = iGCellType.Check;
            IGrid1.Cols.Add("commenceDate", "Commence Date", 100);
            IGrid1.Cols.Add("expireDate", "Expire Date", 100);

            // Rows are grouped under their category name, and within each group they are sorted by
            // title.
            iGSortItem sort_item = IGrid1.GroupObject.Add("Name");
            sort_item.SortOrder = iGSortOrder.Ascending;
            sort_item.SortType = iGSortType.Auto;

            iGSortItem sort_item2 = IGrid1.SortObject.Add("Title");
            sort_item2.SortOrder = iGSortOrder.Ascending;
            sort_item2.SortType = iGSortType.Auto;

            IGrid1.SelectionMode = iGSelectionMode.MultiExtended;

            IGrid1.ReadOnly = true;
            IGrid1.DefaultRow.Height = IGrid1.GetPreferredRowHeight(true, false);
            IGrid1.RowMode = true;
            IGrid1.GridLines.Mode = iGGridLinesMode.Normal;

            IGrid1.SearchAsType.Mode = iGSearchAsTypeMode.Cell;
            IGrid1.SearchAsType.DisplayKeyboardHint = true;
            IGrid1.SearchAsType.DisplaySearchText = true;

            // Runs last, after every column and sort item has been added; Save_Grid_Settings in
            // FormClosing is its counterpart.
            GridLayout.Load_Grid_Settings(IGrid1);
        }
        // sets up initial database view
        private void openInitialView()
        {
            // A LEFT JOIN keeps messages whose category row is missing; they appear with a null
            // Name.
            string sqlGetItems = @"SELECT messages.id, message_categories.Name, Title, AudioFileName,
                                commenceDate, expireDate,
                                Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday,
                                todStart, todEnd, seasonalDateStart, seasonalDateEnd
                                    FROM messages
                                    LEFT JOIN message_categories ON messages.fk_message_categories_id = message_categories.id
                               ORDER BY Title ASC";
            using (var con = DatabaseConnection.GetConnection())
            {
                // If the connection does not open, the grid keeps its old rows, but the count
                // below is still refreshed from them.
                if (DatabaseConnection.OpenConnection(con))
                {
                    using (var cmd = con.CreateCommand())
                    {
                        cmd.CommandText = sqlGetItems;
                        IGrid1.FillWithData(cmd, true);
                        // Grouping and sorting are applied again after each refill, so the new
                        // rows are arranged like the old ones.
                        IGrid1.Group();
                        IGrid1.Sort();
                    }
                }
            }
            // Panels[2] is the only status panel the designer leaves visible, and it carries the
            // row count.
            ultraStatusBar1.Panels[2].Text = string.Format("{0} commercials", IGrid1.Rows.Count);
        }

        /// <summary>
        /// The category is asked for once and applies to every selected file. Cancelling the
        /// category dialog returns without a reload; cancelling the file dialog still reloads the
        /// grid.
        /// </summary>
        private void AddFile()
        {
            OpenFileDialogImport.Multiselect = true;
            if (OpenFileDialogImport.ShowDialog() == DialogResult.OK)
            {
                // new Guid() is Guid.Empty; it is never inserted, because a cancelled category
                // dialog returns first.
                Guid messageCategory = new Guid();
                using (var selectCategory = new DialogSelectMessageCategory())
                {
                    var result = selectCategory.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        messageCategory = selectCategory.SelectedCategory;
                    }
                    else
                    {
                        return;
                    }
                }

                foreach (string fileToAdd in OpenFileDialogImport.FileNames)
                {
                    AddFileToDatabase(fileToAdd, messageCategory);
                }
            }
            openInitialView();
        }

        /// <summary>
        /// Works like AddFile, but walks the chosen folder recursively and reports progress in
        /// status panels 0 and 1, which the designer hides.
        /// </summary>
        private void AddFolder()
        {
            FolderBrowserDialog.Description = "Select Folder To Import";
            if (FolderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                Guid messageCategory = new Guid();
                using (var selectCategory = new DialogSelectMessageCategory())
                {
                    var result = selectCategory.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        messageCategory = selectCategory.SelectedCategory;
                    }
                    else
                    {
                        return;
                    }
                }

                var files = FileHelper.GetFilesRecursive(FolderBrowserDialog.SelectedPath);
                ultraStatusBar1.Panels[0].Visible = true;
                ultraStatusBar1.Panels[1].Visible = true;
                // i is incremented before it is assigned, so the bar ends full; with 3 files it
                // shows 1, 2, 3 against a maximum of 3.
                ultraStatusBar1.Panels[0].ProgressBarInfo.Maximum = files.Count;
                ultraStatusBar1.Panels[0].ProgressBarInfo.Value = 0;

                var i = 0;
                foreach (string loopFile in files)
                {
                    i++;
                    ultraStatusBar1.Panels[1].Text = "Importing " + loopFile;
                    ultraStatusBar1.Panels[0].ProgressBarInfo.Value = i;
                    AddFileToDatabase(loopFile, messageCategory);
                }
            }
            // Reached both after an import and after a cancelled folder dialog; the progress
            // panels are hidden again before the reload.
            ultraStatusBar1.Panels[0].Visible = false;
            ultraStatusBar1.Panels[1].Visible = false;
            openInitialView();
        }

        private void AddFileToDatabase(string sFilename, Guid category)
        {
            // don't import wheel files
            string extension = Path.GetExtension(sFilename);
            // Comparison is case-insensitive through ToUpper, so ".wf" is skipped as well. A name
            // with no extension gives "", which is not skipped.
            if (extension.ToUpper() == ".WF")
            {
                return;
            }

            Logger.Info("Adding new non-music file {0} to library", sFilename);

            // attempt to grab and read tags (for the song title)
            string songTitle = "";
            // Any failure to read tags only leaves songTitle empty, and the import goes on.
            try
            {
                Logger.Debug("Checking if a audio tag exists in the file");
                var tfile = TagLib.File.Create(sFilename);
                if (!(tfile.Tag.IsEmpty))
                {
                    Logger.Debug("Tag found, reading title");
                    songTitle = tfile.Tag.Title ?? "";
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("Checking for tag failed, " + ex.Message);
            }
            if (songTitle.Length == 0)
            {
                // Falls back to the file name with its extension, such as "jingle.mp3", when there
                // is no tag or its title is empty.
                songTitle = Path.GetFileName(sFilename);
            }

            // work out cue points, LUFS levels
            double cueOut = 0;
            double cueIn = 0;
            float lufsLevel = 0;

            // cueIn and cueOut are filled through ref, using the studio intro and outro thresholds
            // from settings; they are stored below as CueMarkerStart and CueMarkerMix.
            Utils.DetectCuePoints(sFilename, 0.5f, ref cueIn, ref cueOut, Properties.Settings.Default.studioIntroDB, Properties.Settings.Default.studioOutroDB, 2);
            // The returned gain is the value stored as LevelReference.
            float lufs = Utils.GetNormalizationGain(sFilename, 5, cueIn, cueOut, ref lufsLevel);

            // store encrypted copy of the new file in the master folder
            Guid newId = Guid.NewGuid();
            // The stored file name is the new row Id plus the original extension, so the database
            // row and the encrypted file share one Guid.
            String newFile = string.Format("{0}{1}", newId, extension);
            Encryption.File.EncryptFile(sFilename, System.IO.Path.Combine(FileLocator.Find_Master_Folder(), newFile));

            // insert new file into db
            using (var con = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(con))
                {
                    // New rows get every weekday enabled and fixed four-digit time and seasonal
                    // values, in the same form the grid pads with {0:0000}.
                    string sqlInsertFile = @"INSERT INTO messages (Id, fk_message_categories_id, Title, 
                                        AudioFileName, CueMarkerStart, CueMarkerMix, LevelReference,
                                        Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday,
                                        todStart, todEnd, seasonalDateStart, seasonalDateEnd) 
                                        VALUES(@Id, @fk_message_categories_id, @Title,
                                            @AudioFileName, @CueMarkerStart, @CueMarkerMix, @LevelReference,
                                            1, 1, 1, 1, 1, 1, 1,
                                            0, 2359, 101, 1231)";
                    using (var cmd = con.CreateCommand())
                    {
                        cmd.CommandText = sqlInsertFile;
                        DatabaseConnection.AddParameter(cmd, "@Id", newId);
                        DatabaseConnection.AddParameter(cmd, "@fk_message_categories_id", category);
                        DatabaseConnection.AddParameter(cmd, "@Title", songTitle);
                        DatabaseConnection.AddParameter(cmd, "@AudioFileName", newFile);
                        DatabaseConnection.AddParameter(cmd, "@CueMarkerStart", cueIn);
                        DatabaseConnection.AddParameter(cmd, "@CueMarkerMix", cueOut);
                        DatabaseConnection.AddParameter(cmd, "@LevelReference", lufs);

                        try
                        {
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex);
                            // A failed insert is logged and the method returns, which lets a
                            // folder import move on to its next file.
                            return;
                        }
                    }
                }
            }
        }

        public void frmMessageLibrary_FormClosing(object sender, FormClosingEventArgs e)
        {
            GridLayout.Save_Grid_Settings(IGrid1);
        }

        public void frmAudioLibrary_Load(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Opens the editor modally for the row's hidden Id, with panel 3 showing which id is being
        /// edited. After the editor closes, the message is read back from the database and every
        /// visible cell of the row is rewritten, whether or not anything changed.
        /// </summary>
        public void IGrid1_CellDoubleClick(object sender, iGCellDoubleClickEventArgs e)
        {
            // open message editor
            using (var message_editor = new frmMessageEditor())
            {
                message_editor.MessageId = (Guid)IGrid1.Cells[e.RowIndex, "Id"].Value;
                ultraStatusBar1.Panels[3].Visible = true;
                ultraStatusBar1.Panels[3].Text = string.Format("Editing content id {0}", message_editor.MessageId);
                message_editor.ShowDialog(this);
                ultraStatusBar1.Panels[3].Visible = false;

                var message = NonMusicItems.Select_Message((Guid)IGrid1.Cells[e.RowIndex, "Id"].Value);
                IGrid1.Cells[e.RowIndex, "Title"].Value = message.Title;
                // The message holds only the category key, so the category name is looked up
                // separately to fill the grouped Name column.
                IGrid1.Cells[e.RowIndex, "Name"].Value = DBRoutines.Select_Message_Category(message.fk_message_categories_id).Name;
                IGrid1.Cells[e.RowIndex, "todStart"].Value = message.todStart;
                IGrid1.Cells[e.RowIndex, "todEnd"].Value = message.todEnd;
                IGrid1.Cells[e.RowIndex, "seasonalDateStart"].Value = message.seasonalDateStart;
                IGrid1.Cells[e.RowIndex, "seasonalDateEnd"].Value = message.seasonalDateEnd;
                IGrid1.Cells[e.RowIndex, "Monday"].Value = message.Monday;
                IGrid1.Cells[e.RowIndex, "Tuesday"].Value = message.Tuesday;
                IGrid1.Cells[e.RowIndex, "Wednesday"].Value = message.Wednesday;
                IGrid1.Cells[e.RowIndex, "Thursday"].Value = message.Thursday;
                IGrid1.Cells[e.RowIndex, "Friday"].Value = message.Friday;
                IGrid1.Cells[e.RowIndex, "Saturday"].Value = message.Saturday;
                IGrid1.Cells[e.RowIndex, "Sunday"].Value = message.Sunday;
                IGrid1.Cells[e.RowIndex, "commenceDate"].Value = message.commenceDate;
                IGrid1.Cells[e.RowIndex, "expireDate"].Value = message.expireDate;

                // Grouping is applied again so a row whose category changed moves to its new
                // group.
                IGrid1.Group();
            }
        }

        private void DeleteSelectedSongs()
        {
            // delete songs from library
            if (IGrid1.SelectedRows.Count == 0)
            {
                return;
            }

            // Button2 makes "No" the default answer, so pressing Enter declines the delete.
            DialogResult result = MessageBox.Show(string.Format("Delete {0} announcements?", IGrid1.SelectedRows.Count), "Delete?",
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Question,
                                                    MessageBoxDefaultButton.Button2);

            if (result == DialogResult.Yes)
            {
                // remove from grid
                var deleted_Rows = new ArrayList();

                // remove from db
                using (var con = DatabaseConnection.GetConnection())
                {
                    if (DatabaseConnection.OpenConnection(con))
                    {
                        // begin database transaction
                        var transaction = con.BeginTransaction();
                        foreach (iGRow song in IGrid1.SelectedRows)
                        {
                            // Cells[0] is the hidden Id column, since it was added first. The
                            // audio file name is read before the row is deleted, because the
                            // lookup would find nothing afterwards.
                            var songName = NonMusicItems.Select_Message(Guid.Parse(song.Cells[0].Value.ToString())).AudioFilename;

                            using (var cmd = con.CreateCommand())
                            {
                                cmd.CommandText = "DELETE FROM messages WHERE Id = @id";
                                // Each delete joins the one transaction, so the database rows go
                                // or stay together when Commit runs.
                                cmd.Transaction = transaction;
                                DatabaseConnection.AddParameter(cmd, "@id", song.Cells["Id"].Value);

                                try
                                {
                                    cmd.ExecuteNonQuery();
                                }
                                catch (Exception ex)
                                {
                                    Logger.Error(ex);
                                    // A row whose delete failed is skipped; its file is kept and
                                    // its index is not recorded, so it stays in the grid.
                                    continue;
                                }
                                // delete actual audio file too
                                try
                                {
                                    // The audio file is deleted right away, outside the
                                    // transaction, before the commit.
                                    string songToDelete = FileLocator.Find_File(songName);
                                    if (songToDelete != null)
                                    {
                                        System.IO.File.Delete(songToDelete);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logger.Error(ex);
                                }

                                // The row index is recorded even when the file removal failed,
                                // so the row still leaves the grid.
                                deleted_Rows.Add(song.Index);
                            }
                        }

                        try
                        {
                            transaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            System.Console.WriteLine(ex);
                            // On a failed commit the exception goes to the console and is
                            // rethrown, before any grid row has been removed.
                            throw;
                        }

                        // finish transaction - any error would have thrown us out so we should be OK here
                        var diff = 0;
                        // Each removal moves later rows up by one, so diff offsets the stored
                        // indices; rows 2 and 5 become RemoveAt(2), then RemoveAt(4). This only
                        // hits the right rows when deleted_Rows is in ascending index order.
                        foreach (int row in deleted_Rows)
                        {
                            IGrid1.Rows.RemoveAt(row - diff);
                            diff += 1;
                        }
                    }
                }
            }
        }

        public void IGrid1_KeyUp(object sender, KeyEventArgs e)
        {
            // delete song from library if they hit delete
            if (e.KeyCode == Keys.Delete)
            {
                // Same path as any other delete: it returns at once when nothing is selected, and
                // otherwise asks for confirmation.
                DeleteSelectedSongs();
            }
        }

        // search
        private void searchText(string stext)
        {
            // The text is wrapped in % on both sides so LIKE matches anywhere in the title; "sale"
            // becomes "%sale%". An empty search becomes "%%", which matches every non-null title,
            // and any % or _ the user types also acts as a wildcard.
            stext = stext.Insert(0, "%");
            stext = stext + "%";

            // search for all messages containing text
            string sqlSearch =
                @"SELECT messages.id, message_categories.Name, Title, AudioFileName, commenceDate, expireDate,
                        Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday,
                        todStart, todEnd, seasonalDateStart, seasonalDateEnd
                            FROM messages
                            LEFT JOIN message_categories ON messages.fk_message_categories_id = message_categories.id
                        WHERE Title LIKE @search
                        ORDER BY Title";

            using (var con = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(con))
                {
                    using (var cmd = con.CreateCommand())
                    {
                        cmd.CommandText = sqlSearch;
                        // The pattern is passed as a parameter, not joined into the SQL text.
                        DatabaseConnection.AddParameter(cmd, "@search", stext);
                        IGrid1.FillWithData(cmd, true);
                        IGrid1.Group();
                        IGrid1.Sort();
                    }
                }
            }
            // Unlike openInitialView, the count text here marks the rows as search matches.
            ultraStatusBar1.Panels[2].Text = string.Format("{0} commercials matching search query", IGrid1.Rows.Count);
        }

        // add folder
        public void ToolStripButton1_Click(object sender, EventArgs e)
        {
            AddFolder();
        }
        // add file
        public void ToolStripButton2_Click(object sender, EventArgs e)
        {
            AddFile();
        }
        //search box
        public void txtLibrarySearch_KeyDown(object sender, KeyEventArgs e)
        {
            // The search only runs on Return, not on each keystroke.
            if (e.KeyCode == Keys.Return)
            {
                searchText(txtLibrarySearch.Text);
            }
        }

        // manage non-music categories
        public void ManageNonMusicCategoriesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each tool window is modal and disposed after it closes. The grid is not reloaded
            // afterwards, so category name changes made there appear only after the next reload or
            // search.
            using (var NMCategoryManager = new NonMusicCategoryManager())
            {
                NMCategoryManager.ShowDialog();
            }
        }

        // wheel designer menu
        public void WheelManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var wheelDesigner = new WheelDesigner())
            {
                wheelDesigner.ShowDialog();
            }
        }
        // exact time events manager
        public void ExactTimeEventsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var DelayManager = new ExactManager())
            {
                // Only this dialog is given the form as its owner.
                DelayManager.ShowDialog(this);
            }
        }

        public void MessageLibrary_Shown(object sender, EventArgs e)
        {
            // setupGrid must run before openInitialView, so the columns and the group and sort
            // items exist before the first fill.
            setupGrid();
            openInitialView();
        }

        public void IGrid1_Click(object sender, EventArgs e)
        {

        }
    }
}
