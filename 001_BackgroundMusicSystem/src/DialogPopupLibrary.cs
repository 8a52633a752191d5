using System;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using BackgroundMusicSystem.Database;
using Dapper;
using EvteRio.Windows.iGridLib;
using NLog;

namespace BackgroundMusicSystem
{
    /// <summary>
    /// Song chooser: searches the music library by title or artist; the rows selected in IGrid1
    /// are what the caller adds when the dialog returns OK.
    /// </summary>
    public partial class DialogPopupLibrary
    {
        private readonly Logger _logger = LogManager.GetLogger("Channel Editor");

        private class SongRow
        {
            public Guid Id { get; set; }
            public string Title { get; set; }
            public string Artist1 { get; set; }
            public string Artist2 { get; set; }
            public string Artist3 { get; set; }
        }

        public DialogPopupLibrary()
        {
            InitializeComponent();
        }

        private void setupGrid()
        {
            // The hidden column keeps each row's song Guid next to its visible text.
            IGrid1.Cols.Add("Id", "Id").Visible = false;
            IGrid1.Cols.Add("Title", "Title", 250);
            IGrid1.Cols.Add("Artist1", "Artist", 180);
            IGrid1.Cols.Add("Artist2", "Artist 2", 120);
            IGrid1.Cols.Add("Artist3", "Artist 3", 120);
            // Several songs can be picked at once, and a click selects the whole row.
            IGrid1.SelectionMode = iGSelectionMode.MultiExtended;
            IGrid1.RowMode = true;
            IGrid1.ReadOnly = true;
        }

        /// <summary>
        /// Lists the songs whose title or artists contain the search text (all songs when it is
        /// empty), by title.
        /// </summary>
        private void Search()
        {
            // Cleared before connecting, so a failed connection or query leaves an empty list, not
            // stale results.
            IGrid1.Rows.Clear();
            using (DbConnection conn = DatabaseConnection.GetConnection())
            {
                if (conn == null || !DatabaseConnection.OpenConnection(conn))
                    return;
                try
                {
                    // "rock" becomes "%rock%", a contains-match on any of the four columns. As a
                    // parameter the text cannot alter the SQL, but a typed % or _ still acts as a
                    // wildcard. An empty search matches every row with a non-null value in at
                    // least one column.
                    var songs = conn.Query<SongRow>(@"SELECT Id, Title, Artist1, Artist2, Artist3 FROM songs
                                                      WHERE Title LIKE @search OR Artist1 LIKE @search OR Artist2 LIKE @search OR Artist3 LIKE @search
                                                      ORDER BY Title ASC", new { search = "%" + TextBoxSearch.Text.Trim() + "%" }).ToList();
                    foreach (var song in songs)
                    {
                        var row = IGrid1.Rows.Add();
                        row.Cells["Id"].Value = song.Id;
                        row.Cells["Title"].Value = song.Title;
                        row.Cells["Artist1"].Value = song.Artist1;
                        row.Cells["Artist2"].Value = song.Artist2;
                        row.Cells["Artist3"].Value = song.Artist3;
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }
        }

        public void DialogPopupLibrary_Load(object sender, EventArgs e)
        {
            // Columns must exist before Search writes cells by column name.
            setupGrid();
            Search();
        }

        public void ButtonSearch_Click(object sender, EventArgs e)
        {
            Search();
        }

        public void OK_Button_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        public void Cancel_Button_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
