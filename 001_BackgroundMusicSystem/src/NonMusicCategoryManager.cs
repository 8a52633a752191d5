/*
 * Lets the user list, add, rename, re-weight and delete rows of the message_categories table
 * through an editable grid. On load the grid columns are built first, then filled from the table
 * sorted by name. New rows exist only in the grid, with an empty Guid as ID, until the first
 * committed edit inserts them; later edits update them by ID. Deletion asks for confirmation and
 * removes the grid row only after the database delete succeeds. Window size and position are
 * restored when the form is shown and saved when it closes.
 */
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using EvteRio.Windows.iGridLib;
using System;
using NLog;

namespace BackgroundMusicSystem
{
    
    [DesignerGenerated()]
    public class NonMusicCategoryManager : System.Windows.Forms.Form
    {
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;
        internal iGrid IGrid1;
        internal iGCellStyle IGrid1DefaultCellStyle;
        internal iGColHdrStyle IGrid1DefaultColHdrStyle;
        internal iGCellStyle IGrid1RowTextColCellStyle;
        internal System.Windows.Forms.ToolStrip ToolStrip1;
        internal System.Windows.Forms.ToolStripButton ToolStripButton1;
        internal System.Windows.Forms.ToolStripButton ToolStripButton2;
        /// <summary>
        /// Receives the exceptions from the insert, update and delete commands, which are logged
        /// instead of shown to the user.
        /// </summary>
        private readonly Logger _logger;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Wires every form, grid and toolbar event handler here, so the handlers below run only
        /// after this has been called from the constructor.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NonMusicCategoryManager));
            IGrid1 = new iGrid();
            Load += new System.EventHandler(NonMusicCategoryManager_Load);
            IGrid1.AfterCommitEdit += new EvteRio.Windows.iGridLib.iGAfterCommitEditEventHandler(IGrid1_AfterCommitEdit);
            ((System.Windows.Forms.Control)IGrid1).Click += new System.EventHandler(IGrid1_Click);
            Shown += new System.EventHandler(NonMusicCategoryManager_Shown);
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(NonMusicCategoryManager_FormClosed);
            IGrid1DefaultCellStyle = new iGCellStyle(true);
            IGrid1DefaultColHdrStyle = new iGColHdrStyle(true);
            IGrid1RowTextColCellStyle = new iGCellStyle(true);
            ToolStrip1 = new System.Windows.Forms.ToolStrip();
            ToolStripButton1 = new System.Windows.Forms.ToolStripButton();
            ToolStripButton1.Click += new System.EventHandler(ToolStripButton1_Click);
            ToolStripButton2 = new System.Windows.Forms.ToolStripButton();
            ToolStripButton2.Click += new System.EventHandler(ToolStripButton2_Click);
            ((System.ComponentModel.ISupportInitialize)IGrid1).BeginInit();
            ToolStrip1.SuspendLayout();
            SuspendLayout();
        //
        //IGrid1
        //
            ((System.Windows.Forms.Control)IGrid1).Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right);
            ((System.Windows.Forms.Control)IGrid1).Location = new System.Drawing.Point(1, 44);
            ((System.Windows.Forms.Control)IGrid1).Name = "IGrid1";
            ((System.Windows.Forms.Control)IGrid1).Size = new System.Drawing.Size(276, 311);
            ((System.Windows.Forms.Control)IGrid1).TabIndex = 0;
        //
        //ToolStrip1
        //
            ToolStrip1.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            ToolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { ToolStripButton1, ToolStripButton2});
            ToolStrip1.Location = new System.Drawing.Point(0, 0);
            ToolStrip1.Name = "ToolStrip1";
            ToolStrip1.Size = new System.Drawing.Size(278, 42);
            ToolStrip1.TabIndex = 16;
        //
        //ToolStripButton1
        //
            ToolStripButton1.Image = global::BackgroundMusicSystem.My.Resources.Resources.PlusButton;
            ToolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            ToolStripButton1.Name = "ToolStripButton1";
            ToolStripButton1.Size = new System.Drawing.Size(33, 39);
            ToolStripButton1.Text = "Add";
            ToolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        //
        //ToolStripButton2
        //
            ToolStripButton2.Image = global::BackgroundMusicSystem.My.Resources.Resources.DeleteCrossIcon;
            ToolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            ToolStripButton2.Name = "ToolStripButton2";
            ToolStripButton2.Size = new System.Drawing.Size(54, 39);
            ToolStripButton2.Text = "Remove";
            ToolStripButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(278, 355);
            Controls.Add(ToolStrip1);
            Controls.Add(IGrid1);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "NonMusicCategoryManager";
            Text = "Non Music Categories";
            ((System.ComponentModel.ISupportInitialize)IGrid1).EndInit();
            ToolStrip1.ResumeLayout(false);
            ToolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        public NonMusicCategoryManager()
        {
            _logger = LogManager.GetLogger("Announcement Category Manager");
            InitializeComponent();

        }

        private void setupGrid()
        {
            // The hidden zero-width ID column sits at index 0, which is why the edit handler only
            // reacts to column indexes of 1 or more.
            IGrid1.Cols.Add("ID", "ID", 0).Visible = false;
            IGrid1.Cols.Add("Name", "Title", 100);

            var vol = IGrid1.Cols.Add("VolumeOffset", "Volume Offset", 50);
            // Shows the offset with two decimals, so 0.0f from a new row displays as 0.00.
            vol.CellStyle.FormatString = "{0:0.00}";
            vol.CellStyle.TextAlign= iGContentAlignment.MiddleRight;

            IGrid1.ReadOnly = false;
            IGrid1.DefaultRow.Height = IGrid1.GetPreferredRowHeight(true, false);
            // Row mode selects whole rows, which the Remove button relies on through SelectedRows.
            IGrid1.RowMode = true;
            IGrid1.GridLines.Mode = EvteRio.Windows.iGridLib.iGGridLinesMode.Horizontal;
            IGrid1.AutoResizeCols = true;
        }

        private void openInitialView()
        {
            var dataSet = new DataSet();
            string sqlCleanDisplay = "SELECT * FROM message_categories ORDER BY Name ASC";

            // Clears any rows first, so calling this again reloads rather than appends.
            IGrid1.Rows.Count = 0;

            using (var conn = Database.DatabaseConnection.GetConnection())
            {
                // If the connection does not open, the grid is simply left empty with no message.
                if (Database.DatabaseConnection.OpenConnection(conn))
                {
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = sqlCleanDisplay;
                        IGrid1.FillWithData(cmd, true);
                    }

                }
            }
        }

        public void NonMusicCategoryManager_Load(object sender, EventArgs e)
        {
            // Columns must exist before the fill and before any handler reads the ID, Name or
            // VolumeOffset cells, so setupGrid runs first.
            setupGrid();
            openInitialView();
        }

        private void ButtonNewCategory_Click(object sender, EventArgs e)
        {
        }

        public void IGrid1_AfterCommitEdit(object sender, iGAfterCommitEditEventArgs e)
        {
            // Index 0 is the hidden ID column, so only edits to Title or Volume Offset reach the
            // database.
            if (e.ColIndex >= 1)
            {
                // An empty Guid marks a row added by the Add button that has not been stored yet.
                // The cast requires the ID cell to hold a Guid.
                if ((Guid)IGrid1.Cells[e.RowIndex, "id"].Value == Guid.Empty)
                {
                    string insertQuery = "INSERT INTO message_categories (ID, Name, VolumeOffset) VALUES (@nmCatID, @nmCategoryName, @VolumeOffset)";

                    using (var conn = Database.DatabaseConnection.GetConnection())
                    {

                        if (Database.DatabaseConnection.OpenConnection(conn))
                        {
                            using (var cmd = conn.CreateCommand())
                            {
                                //Query
                                cmd.CommandText = insertQuery;

                                // The key is generated here rather than by the database, so the
                                // grid can be given the same value.
                                var newId = Guid.NewGuid();
                                Database.DatabaseConnection.AddParameter(cmd, "@nmCatID", newId);
                                Database.DatabaseConnection.AddParameter(cmd, "@nmCategoryName", IGrid1.Rows[e.RowIndex].Cells["Name"].Value);
                                Database.DatabaseConnection.AddParameter(cmd, "@VolumeOffset", IGrid1.Rows[e.RowIndex].Cells["VolumeOffset"].Value);

                                //And now execute the query
                                try
                                {
                                    cmd.ExecuteNonQuery();
                                    // The ID is written back only after the insert succeeds, so
                                    // the next edit of this row becomes an update. If the insert
                                    // throws, the ID stays empty and the next edit tries the
                                    // insert again. Example: Add, rename to "Jingles" (insert with
                                    // a new Guid), then set the offset to 1.5 (update by that
                                    // Guid).
                                    IGrid1.Rows[e.RowIndex].Cells["ID"].Value = newId;
                                }
                                catch (Exception ex)
                                {
                                    _logger.Error(ex);
                                }
                            }

                        }
                    }
                }
                else
                {
                    // Both editable fields are written on every edit, so changing only the name
                    // still rewrites VolumeOffset with the cell's current value.
                    string updateQuery = "UPDATE message_categories SET Name = @nmCategoryName, VolumeOffset = @VolumeOffset WHERE ID = @nmCatID";

                    using (var conn = Database.DatabaseConnection.GetConnection())
                    {
                        if (Database.DatabaseConnection.OpenConnection(conn))
                        {
                            using (var cmd = conn.CreateCommand())
                            {
                                cmd.CommandText = updateQuery;

                                Database.DatabaseConnection.AddParameter(cmd, "@nmCatID", IGrid1.Rows[e.RowIndex].Cells["ID"].Value);
                                Database.DatabaseConnection.AddParameter(cmd, "@nmCategoryName", IGrid1.Rows[e.RowIndex].Cells["Name"].Value);
                                Database.DatabaseConnection.AddParameter(cmd, "@VolumeOffset", IGrid1.Rows[e.RowIndex].Cells["VolumeOffset"].Value);

                                //And now execute the query
                                try
                                {
                                    cmd.ExecuteNonQuery();
                                }
                                catch (Exception ex)
                                {
                                    _logger.Error(ex);
                                }
                            }

                        }
                    }
                }
            }
      
        
        }

        public void IGrid1_Click(object sender, EventArgs e)
        {   
        }

        public void ToolStripButton1_Click(object sender, EventArgs e)
        {
            // Nothing is saved here. The row reaches the database only when one of its cells is
            // edited and committed.
            var newRow = IGrid1.Rows.Add();
            newRow.Cells["ID"].Value = Guid.Empty;
            newRow.Cells["Name"].Value = "Untitled";
            newRow.Cells["VolumeOffset"].Value = 0.0f;
            
            // Selecting the Name cell puts the focus on the field the user is expected to change
            // first.
            newRow.Cells["Name"].Selected = true;
            newRow.Cells["Name"].Type = iGCellType.Text;
        }

        public void ToolStripButton2_Click(object sender, EventArgs e)
        {
            // Acts only when exactly one row is selected. With none or several, the click does
            // nothing.
            if (IGrid1.SelectedRows.Count == 1)
            {
                var categoryName = Convert.ToString(IGrid1.SelectedRows[0].Cells["Name"].Value);
                var categoryId = (Guid)IGrid1.SelectedRows[0].Cells["ID"].Value;

                // Button2 (No) is the default, so pressing Enter cancels the deletion.
                if (MessageBox.Show("Please confirm you want to delete the " + categoryName + " category?", "Delete category?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    using (var conn = Database.DatabaseConnection.GetConnection())
                    {
                        if (Database.DatabaseConnection.OpenConnection(conn))
                        {
                            using (var cmd = conn.CreateCommand())
                            {
                                cmd.CommandText = "DELETE FROM message_categories WHERE ID = @CatID";
                                Database.DatabaseConnection.AddParameter(cmd, "@CatID", categoryId);
                                try
                                {
                                    cmd.ExecuteNonQuery();
                                }
                                catch (Exception ex)
                                {
                                    _logger.Error(ex);
                                    // Returning here keeps the row in the grid when the delete
                                    // fails, so the grid still matches the table.
                                    return;
                                }
                            }
                            // Reached only after a successful delete. A row that was never saved
                            // deletes nothing by its empty ID and is still removed from the grid.
                            IGrid1.Rows.RemoveAt(IGrid1.SelectedRows[0].Index);
                        }
                    }
                }
            }
        }

        public void NonMusicCategoryManager_Shown(object sender, EventArgs e)
        {
            // Restores the saved window metrics each time the form is shown.
            Tools.FormMetrics.FormMetrics.ReturnScreenMetrics(this);
        }

        public void NonMusicCategoryManager_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Saves the window metrics as the form closes, for the next Shown to restore.
            Tools.FormMetrics.FormMetrics.SaveScreenMetrics(this);
        }
    }
}
