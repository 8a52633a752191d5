using System;
using System.Collections.Generic;
using System.ComponentModel; 
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolTip;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using EvteRio.Windows.iGridLib;
using Convert = System.Convert;
using Font = System.Drawing.Font;

namespace BackgroundMusicSystem
{
	// Microsoft.VisualBasic.CompilerServices.DesignerGenerated
	[DesignerGenerated()]
	public partial class WheelDesigner : System.Windows.Forms.Form
	{
		//This form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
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

        private readonly iGDropDownList _comboMessageCategories = new iGDropDownList();
        private readonly iGDropDownList _comboChannels = new iGDropDownList();
        private readonly iGDropDownList _comboOperators = new iGDropDownList();
        private readonly iGDropDownList _comboSongColumns = new iGDropDownList();
        private readonly iGDragDropManager _fManager = new iGDragDropManager();

		private System.ComponentModel.Container components;

		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			Load += new EventHandler(WheelDesigner_Load);
			Shown += new EventHandler(WheelDesigner_Shown);
			FormClosed += new FormClosedEventHandler(WheelDesigner_FormClosed);
			ComponentResourceManager resources = new ComponentResourceManager(typeof(WheelDesigner));
			IGrid1 = new iGrid();
			IGrid1.AfterCommitEdit += new iGAfterCommitEditEventHandler(IGrid1_AfterCommitEdit);
			IGrid1.FillWithDataRowAdded += new iGFillWithDataRowAddedEventHandler(IGrid1_FillWithDataRowAdded);
			IGrid1DefaultCellStyle = new iGCellStyle(true);
			IGrid1DefaultColHdrStyle = new iGColHdrStyle(true);
			IGrid1RowTextColCellStyle = new iGCellStyle(true);
			UltraToolTipManager1 = new UltraToolTipManager(components);
			ToolStrip1 = new ToolStrip();
			ToolStripButton1 = new ToolStripButton();
			ToolStripButton1.Click += new EventHandler(ToolStripButton1_Click);
			ToolStripButton2 = new ToolStripButton();
			ToolStripButton2.Click += new EventHandler(ToolStripButton2_Click);
			ToolStripSeparator1 = new ToolStripSeparator();
			ToolStripButton3 = new ToolStripButton();
			ToolStripButton3.Click += new EventHandler(ToolStripButton3_Click);
			ToolStripButton5 = new ToolStripButton();
			ToolStripButton5.Click += new EventHandler(ToolStripButton5_Click);
			comboWheels = new ComboBox();
			comboWheels.SelectedIndexChanged += new EventHandler(comboWheels_SelectedIndexChanged);
			ButtonSave = new Button();
			ButtonSave.Click += new EventHandler(ButtonSave_Click);
			((ISupportInitialize)IGrid1).BeginInit();
			ToolStrip1.SuspendLayout();
			SuspendLayout();
			//
			//IGrid1
			//
			IGrid1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			IGrid1.Location = new Point(12, 81);
			IGrid1.Name = "IGrid1";
			IGrid1.Size = new Size(622, 281);
			IGrid1.TabIndex = 1;
			//
			//UltraToolTipManager1
			//
			UltraToolTipManager1.ContainingControl = this;
			//
			//ToolStrip1
			//
			ToolStrip1.Font = new Font("Segoe UI", 9.0f);
			ToolStrip1.ImageScalingSize = new Size(20, 20);
			ToolStrip1.Items.AddRange(new ToolStripItem[] {ToolStripButton1, ToolStripButton2, ToolStripSeparator1, ToolStripButton3, ToolStripButton5});
			ToolStrip1.Location = new Point(0, 0);
			ToolStrip1.Name = "ToolStrip1";
			ToolStrip1.Size = new Size(642, 42);
			ToolStrip1.TabIndex = 12;
			ToolStrip1.Text = "ToolStrip1";
			//
			//ToolStripButton1
			//
			ToolStripButton1.Image = My.Resources.Resources.PlusButton;
			ToolStripButton1.ImageTransparentColor = Color.Magenta;
			ToolStripButton1.Name = "ToolStripButton1";
			ToolStripButton1.Size = new Size(69, 39);
			ToolStripButton1.Text = "Add Wheel";
			ToolStripButton1.TextImageRelation = TextImageRelation.ImageAboveText;
			//
			//ToolStripButton2
			//
			ToolStripButton2.Image = My.Resources.Resources.DeleteCrossIcon;
			ToolStripButton2.ImageTransparentColor = Color.Magenta;
			ToolStripButton2.Name = "ToolStripButton2";
			ToolStripButton2.Size = new Size(80, 39);
			ToolStripButton2.Text = "Delete Wheel";
			ToolStripButton2.TextImageRelation = TextImageRelation.ImageAboveText;
			//
			//ToolStripSeparator1
			//
			ToolStripSeparator1.Name = "ToolStripSeparator1";
			ToolStripSeparator1.Size = new Size(6, 42);
			//
			//ToolStripButton3
			//
			ToolStripButton3.Image = My.Resources.Resources.CD_Music;
			ToolStripButton3.ImageTransparentColor = Color.Magenta;
			ToolStripButton3.Name = "ToolStripButton3";
			ToolStripButton3.Size = new Size(60, 39);
			ToolStripButton3.Text = "Add item";
			ToolStripButton3.TextImageRelation = TextImageRelation.ImageAboveText;
			//
			//ToolStripButton5
			//
			ToolStripButton5.Image = My.Resources.Resources.DeleteCrossIcon;
			ToolStripButton5.ImageTransparentColor = Color.Magenta;
			ToolStripButton5.Name = "ToolStripButton5";
			ToolStripButton5.Size = new Size(81, 39);
			ToolStripButton5.Text = "Remove item";
			ToolStripButton5.TextImageRelation = TextImageRelation.ImageAboveText;
			//
			//comboWheels
			//
			comboWheels.FormattingEnabled = true;
			comboWheels.Location = new Point(12, 54);
			comboWheels.Name = "comboWheels";
			comboWheels.Size = new Size(407, 21);
			comboWheels.TabIndex = 13;
			//
			//ButtonSave
			//
			ButtonSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			ButtonSave.Location = new Point(559, 368);
			ButtonSave.Name = "ButtonSave";
			ButtonSave.Size = new Size(75, 23);
			ButtonSave.TabIndex = 14;
			ButtonSave.Text = "Save";
			ButtonSave.UseVisualStyleBackColor = true;
			//
			//WheelDesigner
			//
			AutoScaleDimensions = new SizeF(6.0f, 13.0f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(642, 397);
			Controls.Add(ButtonSave);
			Controls.Add(comboWheels);
			Controls.Add(ToolStrip1);
			Controls.Add(IGrid1);
			Icon = (Icon) resources.GetObject("$this.Icon");
			Name = "WheelDesigner";
			Text = "Wheel Designer";
			((ISupportInitialize)IGrid1).EndInit();
			ToolStrip1.ResumeLayout(false);
			ToolStrip1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();

		}

		internal iGrid IGrid1;
		internal iGCellStyle IGrid1DefaultCellStyle;
		internal iGColHdrStyle IGrid1DefaultColHdrStyle;
		internal iGCellStyle IGrid1RowTextColCellStyle;

		internal UltraToolTipManager UltraToolTipManager1;
		internal ToolStrip ToolStrip1;
		internal ToolStripButton ToolStripButton1;
		internal ToolStripButton ToolStripButton2;
		internal ToolStripSeparator ToolStripSeparator1;
		internal ToolStripButton ToolStripButton3;
		internal ToolStripButton ToolStripButton5;
		internal Button ButtonSave;
		internal ComboBox comboWheels;

        private bool bLoading;

        public WheelDesigner()
		{
			Logger = NLog.LogManager.GetLogger("WheelManager");
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

        private readonly NLog.Logger Logger ;

        private void LoadSongColumns()
        {
            _comboSongColumns.Items.Add("Title", "Title");
            _comboSongColumns.Items.Add("Artist1", "Artist1");
            _comboSongColumns.Items.Add("Artist2", "Artist2");
            _comboSongColumns.Items.Add("Artist3", "Artist3");
            _comboSongColumns.Items.Add("AudioFileName", "AudioFileName");
            _comboSongColumns.Items.Add("UserDef1", "UserDef1");
            _comboSongColumns.Items.Add("UserDef2", "UserDef2");
            _comboSongColumns.Items.Add("UserDef3", "UserDef3");
            _comboSongColumns.Items.Add("UserDef4", "UserDef4");
            _comboSongColumns.Items.Add("UserDef5", "UserDef5");
            _comboSongColumns.Items.Add("UserDef6", "UserDef6");
            _comboSongColumns.Items.Add("UserDef7", "UserDef7");
            _comboSongColumns.Items.Add("UserDef8", "UserDef8");
            _comboSongColumns.Items.Add("UserDef9", "UserDef9");
            _comboSongColumns.Items.Add("UserDef10", "UserDef10");
            _comboSongColumns.Items.Add(DBNull.Value, "");       
        }

        private void LoadOperatorCombo()
        {
            _comboOperators.Items.Add(Convert.ToInt16(0), "=");
            _comboOperators.Items.Add(Convert.ToInt16(1), "NOT");
            _comboOperators.Items.Add(Convert.ToInt16(2), ">");
            _comboOperators.Items.Add(Convert.ToInt16(3), "<");
            _comboOperators.Items.Add(Convert.ToInt16(4), "CONTAINS");
            _comboOperators.Items.Add(DBNull.Value, "");            
        }

        private void LoadWheelList()
        {
            string strSQL = "SELECT * FROM message_wheels ORDER BY Name ASC";

            System.Collections.SortedList sortedList = new System.Collections.SortedList();

            using (DbConnection conn = Database.DatabaseConnection.GetConnection())
            {
                if (Database.DatabaseConnection.OpenConnection(conn))
                {
                    DbProviderFactory factory = Database.DatabaseConnection.GetFactory();
                    using (DbCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = strSQL;
                        using (DbDataAdapter adapter = factory.CreateDataAdapter())
                        {
                            if (adapter != null)
                            {
                                adapter.SelectCommand = cmd;
                                using (DataSet ds = new DataSet())
                                {
                                    adapter.Fill(ds);
                                    foreach (DataRow dr in ds.Tables[0].Rows)
                                    {
                                        sortedList.Add(dr["Id"], dr["Name"]);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (sortedList.Count > 0)
            {

                comboWheels.DisplayMember = "Value";
                comboWheels.ValueMember = "Key";
                comboWheels.Enabled = true;
                BindingSource bindSource = new BindingSource(sortedList, null);
                comboWheels.DataSource = bindSource;

            }

        }

        private void LoadMusicChannelCombo()
        {
            using (DbConnection conn = Database.DatabaseConnection.GetConnection())
            {
                if (Database.DatabaseConnection.OpenConnection(conn))
                {
                    using (DbCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "SELECT Id, Name FROM channel WHERE Id <> '00000000-0000-0000-0000-000000000000' ORDER BY Name ASC";
                        this._comboChannels.FillWithData(cmd, "Id", "Name");
                    }
                    _comboChannels.Items.Add(DBNull.Value, "_Default");
                }
            }               
        }
        
        private void LoadMessageCategoryCombo()
        {
            _comboMessageCategories.Items.Clear();
            using (DbConnection conn = Database.DatabaseConnection.GetConnection())
            {
                if (Database.DatabaseConnection.OpenConnection(conn))
                {
                    using (DbCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "SELECT Id, Name FROM message_categories ORDER BY Name ASC";
                        this._comboMessageCategories.FillWithData(cmd, "Id", "Name");
                    }
                }
            }
            _comboMessageCategories.Items.Add(DBNull.Value, "* Music *");              
        }

        private void openSpokes(Guid ID)
        {
            String strSQL = "SELECT * FROM message_wheel_spokes WHERE fk_message_wheel_id = @ID ORDER BY Position ASC";
            IGrid1.Rows.Clear();
            IGrid1.Cols["fk_message_categories_id"].CellStyle.DropDownControl = _comboMessageCategories;
            using (DbConnection conn = Database.DatabaseConnection.GetConnection())
            {
                if (Database.DatabaseConnection.OpenConnection(conn))
                {
                    using (DbCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = strSQL;
                        Database.DatabaseConnection.AddParameter(cmd, "@ID", ID);
                        IGrid1.FillWithData(cmd, true);
                    }
                }
            }

        }

        private void setupWheelGrid()
        {

            IGrid1.Cols.Add("Id", "ID", 0).Visible = false;

            iGCol oCol = IGrid1.Cols.Add("fk_message_categories_id", "Message category");
            oCol.CellStyle.DropDownControl = _comboMessageCategories;
            oCol = IGrid1.Cols.Add("fk_channel_Id", "Channel");
            oCol.CellStyle.DropDownControl = _comboChannels;
            oCol = IGrid1.Cols.Add("ConditionColumn", "Condition");
            oCol.CellStyle.DropDownControl = _comboSongColumns;
            IGrid1.Cols.Add("ConditionArgs", "Condition Args");
            oCol = IGrid1.Cols.Add("ConditionOperator", "Condition Operator");                     
            oCol.CellStyle.DropDownControl = _comboOperators;
            oCol = IGrid1.Cols.Add("ConditionPrevious", "Previous");                   
            oCol.CellStyle.Type = iGCellType.Check;


            IGrid1.ReadOnly = false;
            IGrid1.DefaultRow.Height = IGrid1.GetPreferredRowHeight(true, false);
            IGrid1.RowMode = true;
            IGrid1.AutoResizeCols = true;
            IGrid1.GridLines.Mode = iGGridLinesMode.Vertical;

            _fManager.AllowMoveWithinOneGrid = true;
            _fManager.AllowCopy = false;
            _fManager.AllowInsert = true;
            _fManager.AllowMove = true;
            _fManager.Manage(IGrid1, true, true);                                
        }

        public  void WheelDesigner_Load(object sender, EventArgs e)
		{
		}

        private void DeleteOldSpokes(Guid ID, DbTransaction objTrans)
        {
            string strSQL = "DELETE FROM message_wheel_spokes WHERE fk_message_wheel_id = @ID";
            using (DbCommand sc = objTrans.Connection.CreateCommand())
            {
                sc.CommandText = strSQL;
                sc.Transaction = objTrans;
                Database.DatabaseConnection.AddParameter(sc, "@ID", ID);
                try
                {
                    sc.ExecuteNonQuery();
                }
                catch (Exception err)
                {
                    this.Logger.Error(err);
                }
            }
        }


        public void ButtonSave_Click(object sender, EventArgs e)
        {

            int nCounter = 0;

            if (comboWheels.SelectedValue == null)
            {
                return;
            }

            using (DbConnection conn = Database.DatabaseConnection.GetConnection())
            {
                if (Database.DatabaseConnection.OpenConnection(conn))
                {
                    DbTransaction objTrans = conn.BeginTransaction();
                    DeleteOldSpokes((Guid)comboWheels.SelectedValue, objTrans);
                    using (DbCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "INSERT INTO message_wheel_spokes " +
                                                        "(Id, fk_message_wheel_id, fk_message_categories_id, fk_channel_Id, " +
                                                            "Position, ConditionColumn, ConditionArgs, ConditionPrevious, ConditionOperator) " +
                                                        "VALUES(@Id, @fk_message_wheel_id, @fk_message_categories_id, @fk_channel_Id, " +
                                                            "@Position, @ConditionColumn, @ConditionArgs, @ConditionPrevious, @ConditionOperator)";
                        cmd.Transaction = objTrans;
                        cmd.Prepare();

                        Database.DatabaseConnection.AddParameter(cmd, "@Id", DbType.Guid);
                        Database.DatabaseConnection.AddParameter(cmd, "@fk_message_wheel_id", DbType.Guid);
                        Database.DatabaseConnection.AddParameter(cmd, "@fk_message_categories_id", DbType.Guid);
                        Database.DatabaseConnection.AddParameter(cmd, "@fk_channel_Id", DbType.Guid);
                        Database.DatabaseConnection.AddParameter(cmd, "@ConditionColumn", DbType.String);
                        Database.DatabaseConnection.AddParameter(cmd, "@ConditionArgs", DbType.String);
                        Database.DatabaseConnection.AddParameter(cmd, "@ConditionPrevious", DbType.Byte);
                        Database.DatabaseConnection.AddParameter(cmd, "@ConditionOperator", DbType.Int16);
                        Database.DatabaseConnection.AddParameter(cmd, "@Position", DbType.Int32);

                        foreach (iGRow igr in IGrid1.Rows)
                        {
                            cmd.Parameters["@Id"].Value = Guid.NewGuid();
                            cmd.Parameters["@fk_message_wheel_id"].Value = comboWheels.SelectedValue;
                            cmd.Parameters["@fk_message_categories_id"].Value = igr.Cells["fk_message_categories_id"].Value;
                            cmd.Parameters["@fk_channel_Id"].Value = igr.Cells["fk_channel_Id"].Value;
                            cmd.Parameters["@ConditionColumn"].Value = igr.Cells["ConditionColumn"].Value;
                            cmd.Parameters["@ConditionArgs"].Value = igr.Cells["ConditionArgs"].Value;
                            cmd.Parameters["@ConditionPrevious"].Value = igr.Cells["ConditionPrevious"].Value;
                            cmd.Parameters["@ConditionOperator"].Value = igr.Cells["ConditionOperator"].Value;
                            cmd.Parameters["@Position"].Value = nCounter;
                            nCounter++;
                            try
                            {
                                cmd.ExecuteNonQuery();
                            }
                            catch (SqlException err)
                            {
                                this.Logger.Error(err);
                                objTrans.Rollback();
                                MessageBox.Show("The wheel could not be saved.", "Save Wheel");
                                return;
                            }
                        }
                    }
                    try
                    {
                        objTrans.Commit();
                    }
                    catch (Exception objException)
                    {
                        Console.WriteLine(objException);
                        throw;
                    }
                }
            }

        }

        public void comboWheels_SelectedIndexChanged(object sender, EventArgs e)
        {
                 
                if (comboWheels.Items.Count > 0)
                {                 
                    openSpokes((Guid)comboWheels.SelectedValue);
                }
         
        }
  
		public void ToolStripButton1_Click(object sender, EventArgs e)
		{
            string strWheel = Interaction.InputBox("Enter the title of the new wheel", "New Wheel", "New Wheel");
            Guid ID = Guid.NewGuid();
            string strSQL = "INSERT INTO message_wheels (Id, Name) VALUES (@ID, @Name)";
            if ( strWheel.Length > 0 )
            {
                using (DbConnection conn = Database.DatabaseConnection.GetConnection())
                {
                    if (Database.DatabaseConnection.OpenConnection(conn))
                    {
                        using (DbCommand sc = conn.CreateCommand())
                        {
                            sc.CommandText = strSQL;
                            Database.DatabaseConnection.AddParameter(sc, "@ID", ID);
                            Database.DatabaseConnection.AddParameter(sc, "@Name", strWheel);
                            try
                            {
                                sc.ExecuteNonQuery();
                            }
                            catch (Exception err)
                            {
                                this.Logger.Error(err);
                            }
                        }
                    }
                }
                LoadWheelList();
            }
		}

		public void ToolStripButton2_Click(object sender, EventArgs e)
		{
            if (comboWheels.Items.Count > 0)
            {
                string strDelWheel = comboWheels.SelectedText;
                Guid ID = (Guid)comboWheels.SelectedValue;

                if (Interaction.MsgBox("Please confirm you want to delete the '" + strDelWheel + "' wheel?", MsgBoxStyle.Question | MsgBoxStyle.YesNo, "Delete Wheel?") == MsgBoxResult.Yes)
                {
                    string strSQL = "DELETE FROM message_wheels WHERE Id = @ID";
                    using (DbConnection conn = Database.DatabaseConnection.GetConnection())
                    {
                        if (Database.DatabaseConnection.OpenConnection(conn))
                        {
                            using (DbCommand sc = conn.CreateCommand())
                            {
                                sc.CommandText = strSQL;
                                Database.DatabaseConnection.AddParameter(sc, "@ID", ID);
                                try
                                {
                                    sc.ExecuteNonQuery();
                                }
                                catch (Exception err)
                                {
                                    this.Logger.Error(err);
                                }
                            }
                        }
                    }
                    LoadWheelList();
                }
            }
        }

		public void ToolStripButton3_Click(object sender, EventArgs e)
		{
            
            iGRow Newach1 = IGrid1.Rows.Add();
                
            Newach1.Cells["Id"].Value = Guid.Empty;
            Newach1.Cells["fk_message_categories_id"].Value = DBNull.Value;
            Newach1.Cells["fk_channel_Id"].Value = DBNull.Value;
            Newach1.CellStyle.BackColor = Color.White;
            Newach1.Cells["fk_Channel_id"].Enabled = iGBool.True;
            Newach1.Cells["ConditionOperator"].Enabled = iGBool.False;
            Newach1.Cells["ConditionColumn"].Enabled = iGBool.False;
            Newach1.Cells["ConditionArgs"].Enabled = iGBool.False;
            Newach1.Cells["ConditionPrevious"].Enabled = iGBool.False;
            Newach1.Cells["ConditionOperator"].Value = DBNull.Value;
            Newach1.Cells["ConditionColumn"].Value = DBNull.Value;
            Newach1.Cells["ConditionArgs"].Value = DBNull.Value;
            Newach1.Cells["ConditionPrevious"].Value = DBNull.Value;
                
		}

		public void ToolStripButton5_Click(object sender, EventArgs e)
		{
            if (IGrid1.SelectedRows.Count == 1)
            {
                IGrid1.Rows.RemoveAt(IGrid1.SelectedRows[0].Index);
            }
		}

        public void IGrid1_AfterCommitEdit(object sender, iGAfterCommitEditEventArgs e)
        {
            if (IGrid1.Rows[e.RowIndex].Cells["fk_message_categories_id"].Value.Equals(DBNull.Value))
            {
                 IGrid1.Rows[e.RowIndex].CellStyle.BackColor = Color.White;
                 IGrid1.Rows[e.RowIndex].Cells["fk_Channel_id"].Enabled = iGBool.True;
                 IGrid1.Rows[e.RowIndex].Cells["ConditionOperator"].Enabled = iGBool.False;
                 IGrid1.Rows[e.RowIndex].Cells["ConditionColumn"].Enabled = iGBool.False;
                 IGrid1.Rows[e.RowIndex].Cells["ConditionArgs"].Enabled = iGBool.False;
                 IGrid1.Rows[e.RowIndex].Cells["ConditionPrevious"].Enabled = iGBool.False;
                 IGrid1.Rows[e.RowIndex].Cells["ConditionOperator"].Value = DBNull.Value;
                 IGrid1.Rows[e.RowIndex].Cells["ConditionColumn"].Value = DBNull.Value;
                 IGrid1.Rows[e.RowIndex].Cells["ConditionArgs"].Value = DBNull.Value;
                 IGrid1.Rows[e.RowIndex].Cells["ConditionPrevious"].Value = DBNull.Value;
            }
            else
            {      
                 IGrid1.Rows[e.RowIndex].Cells["fk_Channel_id"].Enabled = iGBool.False;        
                 IGrid1.Rows[e.RowIndex].Cells["ConditionOperator"].Enabled = iGBool.True;
                 IGrid1.Rows[e.RowIndex].Cells["ConditionColumn"].Enabled = iGBool.True;
                 IGrid1.Rows[e.RowIndex].Cells["ConditionArgs"].Enabled = iGBool.True;
                 IGrid1.Rows[e.RowIndex].Cells["ConditionPrevious"].Enabled = iGBool.True;
                 IGrid1.Rows[e.RowIndex].Cells["fk_Channel_id"].Value = DBNull.Value;
                 IGrid1.Rows[e.RowIndex].CellStyle.BackColor = Color.Tomato;
            }
        }

        public void IGrid1_FillWithDataRowAdded(object sender, iGFillWithDataRowAddedEventArgs e)
        {
            if (IGrid1.Rows[e.RowIndex].Cells["fk_message_categories_id"].Value.Equals(DBNull.Value))
            {
                IGrid1.Rows[e.RowIndex].CellStyle.BackColor = Color.White;
                 IGrid1.Rows[e.RowIndex].Cells["fk_Channel_id"].Enabled = iGBool.True;
                 IGrid1.Rows[e.RowIndex].Cells["ConditionOperator"].Enabled = iGBool.False;
                 IGrid1.Rows[e.RowIndex].Cells["ConditionColumn"].Enabled = iGBool.False;
                 IGrid1.Rows[e.RowIndex].Cells["ConditionArgs"].Enabled = iGBool.False;
                 IGrid1.Rows[e.RowIndex].Cells["ConditionPrevious"].Enabled = iGBool.False;
            }
            else
            {
                IGrid1.Rows[e.RowIndex].CellStyle.BackColor = Color.Tomato;
                IGrid1.Rows[e.RowIndex].Cells["fk_Channel_id"].Enabled  = iGBool.False;
                IGrid1.Rows[e.RowIndex].Cells["fk_Channel_id"].DropDownControl = null;
            }
        }

        public void WheelDesigner_Shown(object sender, EventArgs e)
        {
            BackgroundMusicSystem.Tools.FormMetrics.FormMetrics.ReturnScreenMetrics(this);

            LoadMessageCategoryCombo();
            LoadMusicChannelCombo();
            LoadOperatorCombo();
            LoadSongColumns();
            setupWheelGrid();
            LoadWheelList();
        }

        public void WheelDesigner_FormClosed(object sender, FormClosedEventArgs e)
        {
            BackgroundMusicSystem.Tools.FormMetrics.FormMetrics.SaveScreenMetrics(this);
        }


	}
	
	
}
