/*
 * A dialog that collects a start time, zone, day, channel and optional wheel, then inserts one row
 * into the Schedule table. When the form is shown, it fills the day list with Monday to Sunday and
 * loads zones through a stored procedure, channels through a query, and wheels from DBRoutines
 * with a "None" entry appended. The time box is range-checked when it loses focus. Insert checks
 * that every required field is filled, writes a row keyed by a new Guid and closes the form
 * whether or not the write succeeded. When the selected channel's value parses to Guid.Empty, the
 * wheel list is moved to its "None" entry.
 */
using System;
using System.Windows.Forms;
using BackgroundMusicSystem;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Database.Model;

namespace BackgroundMusicSystem {
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class frmNewScheduleItem : System.Windows.Forms.Form {
        /// <summary>
        /// Disposes the designer component container, then the base form; the finally block runs
        /// base disposal even if disposing the components throws.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing) {
            try {
                if (disposing && components != null) {
                    components.Dispose();
                }
            }
            finally {
                base.Dispose(disposing);
            }
        }

        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.ComboBox comboDay;
        internal System.Windows.Forms.ComboBox comboZone;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Button btnInsert;
        internal System.Windows.Forms.ComboBox comboSet;
        internal System.Windows.Forms.MaskedTextBox txtTime;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.ComboBox comboWheel;
        internal Label lblWheel;

        //Required by the Windows Form Designer
        private System.ComponentModel.Container components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewScheduleItem));
            this.Label1 = new System.Windows.Forms.Label();
            this.comboDay = new System.Windows.Forms.ComboBox();
            this.comboZone = new System.Windows.Forms.ComboBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.btnInsert = new System.Windows.Forms.Button();
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            this.comboSet = new System.Windows.Forms.ComboBox();
            this.comboSet.SelectedIndexChanged += new System.EventHandler(this.comboSet_SelectedIndexChanged);
            this.comboSet.SelectedValueChanged += new System.EventHandler(this.comboSet_SelectedValueChanged);
            this.txtTime = new System.Windows.Forms.MaskedTextBox();
            this.txtTime.LostFocus += new System.EventHandler(this.txtTime_LostFocus);
            this.txtTime.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this.txtTime_MaskInputRejected);
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.comboWheel = new System.Windows.Forms.ComboBox();
            this.lblWheel = new Label();
            this.SuspendLayout();
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(12, 16);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(88, 13);
            this.Label1.TabIndex = 1;
            this.Label1.Text = "Start time (hhmm)";
            // 
            // comboDay
            // 
            this.comboDay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboDay.FormattingEnabled = true;
            this.comboDay.Location = new System.Drawing.Point(106, 66);
            this.comboDay.Name = "comboDay";
            this.comboDay.Size = new System.Drawing.Size(203, 21);
            this.comboDay.TabIndex = 2;
            // 
            // comboZone
            // 
            this.comboZone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboZone.FormattingEnabled = true;
            this.comboZone.Location = new System.Drawing.Point(106, 39);
            this.comboZone.Name = "comboZone";
            this.comboZone.Size = new System.Drawing.Size(203, 21);
            this.comboZone.TabIndex = 1;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(13, 42);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(32, 13);
            this.Label2.TabIndex = 5;
            this.Label2.Text = "Zone";
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(13, 69);
            this.Label3.Name = "label3";
            this.Label3.Size = new System.Drawing.Size(26, 13);
            this.Label3.TabIndex = 6;
            this.Label3.Text = "Day";
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(13, 96);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(46, 13);
            this.Label4.TabIndex = 7;
            this.Label4.Text = "Channel";
            // 
            // btnInsert
            // 
            this.btnInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInsert.Location = new System.Drawing.Point(234, 171);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(75, 23);
            this.btnInsert.TabIndex = 4;
            this.btnInsert.Text = "Insert";
            this.btnInsert.UseVisualStyleBackColor = true;
            // 
            // comboSet
            // 
            this.comboSet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboSet.FormattingEnabled = true;
            this.comboSet.Location = new System.Drawing.Point(106, 93);
            this.comboSet.Name = "comboSet";
            this.comboSet.Size = new System.Drawing.Size(203, 21);
            this.comboSet.TabIndex = 3;
            // 
            // txtTime
            // 
            this.txtTime.Location = new System.Drawing.Point(106, 13);
            this.txtTime.Mask = "0000";
            this.txtTime.Name = "txtTime";
            this.txtTime.Size = new System.Drawing.Size(36, 20);
            this.txtTime.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(153, 171);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // comboWheel
            // 
            this.comboWheel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboWheel.FormattingEnabled = true;
            this.comboWheel.Location = new System.Drawing.Point(106, 120);
            this.comboWheel.Name = "comboWheel";
            this.comboWheel.Size = new System.Drawing.Size(203, 21);
            this.comboWheel.TabIndex = 9;
            // 
            // lblWheel
            // 
            this.lblWheel.AutoSize = true;
            this.lblWheel.Location = new System.Drawing.Point(13, 123);
            this.lblWheel.Name = "lblWheel";
            this.lblWheel.Size = new System.Drawing.Size(38, 13);
            this.lblWheel.TabIndex = 10;
            this.lblWheel.Text = "Wheel";
            // 
            // frmNewScheduleItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(328, 206);
            this.Controls.Add(this.comboWheel);
            this.Controls.Add(this.lblWheel);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtTime);
            this.Controls.Add(this.comboSet);
            this.Controls.Add(this.btnInsert);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.comboZone);
            this.Controls.Add(this.comboDay);
            this.Controls.Add(this.Label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmNewScheduleItem";
            this.Text = "Schedule Item";
            this.Shown += new System.EventHandler(this.frmNewScheduleItem_Shown);
            this.Load += new System.EventHandler(this.frmNewScheduleItem_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Only builds the controls; the combo lists stay empty until the Shown handler loads them.
        /// </summary>
        public frmNewScheduleItem() {
            InitializeComponent();
        }

        /// <summary>
        /// Checks run in a fixed order: time, zone, day, channel. The first failure shows a
        /// message, focuses that control and returns before the database is touched. The wheel is
        /// not required.
        /// </summary>
        public void btnInsert_Click(object sender, System.EventArgs e) {
            // With the "0000" mask, Text reaches four characters only when all four digits are
            // typed. The hour and minute ranges are checked only in txtTime_LostFocus.
            if (txtTime.Text.Length != 4) {
                Microsoft.VisualBasic.Interaction.MsgBox("Please enter the time correctly - formatted as hhmm", Microsoft.VisualBasic.MsgBoxStyle.Exclamation, "Time error");
                txtTime.Focus();
                return;
            }
            if (comboZone.SelectedIndex < 0) {
                Microsoft.VisualBasic.Interaction.MsgBox("Please select a zone from the dropdown list", Microsoft.VisualBasic.MsgBoxStyle.Exclamation, "Zone error");
                comboZone.Focus();
                return;
            }
            if (comboDay.SelectedIndex < 0) {
                Microsoft.VisualBasic.Interaction.MsgBox("Please select a day from the dropdown list", Microsoft.VisualBasic.MsgBoxStyle.Exclamation, "Day error");
                comboDay.Focus();
                return;
            }
            if (comboSet.SelectedIndex < 0) {
                Microsoft.VisualBasic.Interaction.MsgBox("Please select a set from the dropdown list", Microsoft.VisualBasic.MsgBoxStyle.Exclamation, "Set error");
                comboSet.Focus();
                return;
            }

            using (DbConnection conn = DatabaseConnection.GetConnection()) {
                // If the connection does not open, nothing is written but the form still closes at
                // the end.
                if (DatabaseConnection.OpenConnection(conn)) {
                    string cmdString = @"INSERT INTO Schedule (Id, fk_zone_Id, fk_channel_id, fk_wheel_id, dow, startminute) 
                                        VALUES (@Id, @fk_zone_Id, @fk_channel_id, @fk_wheel_id, @dow, @startminute)";
                    // SelectedValue is null when no wheel is selected, so DBNull is passed and the
                    // column is written as NULL.
                    var wheelModel = comboWheel.SelectedValue ?? DBNull.Value;
                    using (DbCommand cmd = conn.CreateCommand()) {
                        cmd.CommandText = cmdString;
                        DatabaseConnection.AddParameter(cmd, "@Id", Guid.NewGuid());
                        // Day items were added Monday first, so Monday (index 0) is stored as 1
                        // and Sunday (index 6) as 7.
                        DatabaseConnection.AddParameter(cmd, "@dow", comboDay.SelectedIndex + 1);
                        DatabaseConnection.AddParameter(cmd, "@fk_zone_id", comboZone.SelectedValue);
                        // The digits are stored as one number, not as minutes since midnight:
                        // "0930" becomes 930.
                        DatabaseConnection.AddParameter(cmd, "@startminute", Convert.ToInt32(txtTime.Text));
                        DatabaseConnection.AddParameter(cmd, "@fk_channel_id", comboSet.SelectedValue);
                        DatabaseConnection.AddParameter(cmd, "@fk_wheel_id", wheelModel);
                        // A failed insert only shows a message; Close() still runs afterwards, so
                        // the entered values are lost.
                        try {
                            cmd.ExecuteNonQuery();
                        } catch (Exception ex) {
                            MessageBox.Show("The schedule item could not be saved: " + ex.Message);
                        }
                    }
                }
            }
            Close();
        }

        /// <summary>
        /// Empty text is allowed so the user can leave the field, and Insert then rejects it. Each
        /// failed check reselects the text and refocuses the box, keeping the user in the field.
        /// </summary>
        public void txtTime_LostFocus(object sender, System.EventArgs e) {
            if (txtTime.Text.Length == 0)
                return;
            if (txtTime.Text.Length != 4) {
                MessageBox.Show("Time must be from 0000 to 2359");
                txtTime.SelectAll();
                txtTime.Focus();
                return;
            }
            if (int.Parse(txtTime.Text) < 0) {
                MessageBox.Show("Invalid time entered");
                txtTime.SelectAll();
                txtTime.Focus();
                return;
            }
            // The whole four-digit value is checked first, then the minute part on its own.
            if (int.Parse(txtTime.Text) > 2359) {
                MessageBox.Show("Time cannot be greater than 2359");
                txtTime.SelectAll();
                txtTime.Focus();
                return;
            }
            // The last two digits are the minutes: 1275 passes the 2359 check but fails here
            // because 75 is above 59.
            if (int.Parse(txtTime.Text) % 100 > 59) {
                MessageBox.Show("Minutes must be from 00 to 59");
                txtTime.SelectAll();
                txtTime.Focus();
                return;
            }
        }

        /// <summary>
        /// Hooked up in InitializeComponent; keystrokes the mask rejects are dropped without
        /// feedback.
        /// </summary>
        public void txtTime_MaskInputRejected(object sender, MaskInputRejectedEventArgs e) {
        }
        
        public void btnCancel_Click(object sender, System.EventArgs e) {
            Close();
        }

        /// <summary>
        /// Lists are filled here rather than in Load. The day order must match the day number
        /// mapping used in btnInsert_Click.
        /// </summary>
        public void frmNewScheduleItem_Shown(object sender, System.EventArgs e) {
            comboDay.Items.Add(DayOfWeek.Monday.ToString());
            comboDay.Items.Add(DayOfWeek.Tuesday.ToString());
            comboDay.Items.Add(DayOfWeek.Wednesday.ToString());
            comboDay.Items.Add(DayOfWeek.Thursday.ToString());
            comboDay.Items.Add(DayOfWeek.Friday.ToString());
            comboDay.Items.Add(DayOfWeek.Saturday.ToString());
            comboDay.Items.Add(DayOfWeek.Sunday.ToString());

            using (DbConnection conn = DatabaseConnection.GetConnection()) {
                if (DatabaseConnection.OpenConnection(conn)) {

                    // The provider factory supplies the data adapters, because the connection
                    // object cannot create one itself.
                    DbProviderFactory factory = DatabaseConnection.GetFactory();

                    using (DbCommand cmd = conn.CreateCommand()) {
                        cmd.CommandText = "ViewZoneList";
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        using (DbDataAdapter da = factory.CreateDataAdapter()) {
                            if (da != null) {
                                da.SelectCommand = cmd;
                                System.Data.DataSet ds = new System.Data.DataSet();
                                da.Fill(ds);
                                // The first result table must have "Name" and "ID" columns for the
                                // display and value members below. If no adapter is created, those
                                // members are set with no data source.
                                comboZone.DataSource = ds.Tables[0];
                            }

                            comboZone.DisplayMember = "Name";
                            comboZone.ValueMember = "ID";
                            comboZone.Enabled = true;
                        }
                    }

                    using (DbCommand cmd2 = conn.CreateCommand()) {
                        cmd2.CommandText = "SELECT ID, Name FROM channel ORDER BY Name";
                        using (DbDataAdapter da = factory.CreateDataAdapter()) {
                            if (da != null) {
                                da.SelectCommand = cmd2;
                                using (System.Data.DataSet ds = new System.Data.DataSet()) {
                                    da.Fill(ds);
                                    // Binding the channels raises comboSet_SelectedValueChanged.
                                    // At that point the wheel list is not yet bound, so that
                                    // handler finds no "None" entry and changes nothing.
                                    comboSet.DataSource = ds.Tables[0];
                                    comboSet.DisplayMember = "Name";
                                    comboSet.ValueMember = "ID";
                                    comboSet.Enabled = true;
                                }
                            }
                        }
                    }

                    List<Wheel> wheelList = Enumerable.ToList(DBRoutines.GetAllWheels());

                    // "None" is appended after the database wheels, so it is the last item.
                    // comboSet_SelectedValueChanged finds it by its text.
                    wheelList.Add(new Wheel("None"));
                    BindingSource wheels =
                        new BindingSource(wheelList, null);

                    // The display and value members are set before DataSource, so the binding uses
                    // them as soon as the list is attached.
                    comboWheel.DisplayMember = "Name";
                    comboWheel.ValueMember = "Id";
                    comboWheel.DataSource = wheels;
                    comboWheel.Enabled = true;
                }
            }
        }

        public void frmNewScheduleItem_Load(object sender, System.EventArgs e) {
        }
        
        public void comboSet_SelectedIndexChanged(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// The item count guard skips calls made while the channel list has no items yet.
        /// </summary>
        public void comboSet_SelectedValueChanged(object sender, System.EventArgs e) {
            if (comboSet.Items.Count == 0) return;
            Guid itemGuid = new Guid();
            if (Guid.TryParse(comboSet.SelectedValue.ToString(), out itemGuid) && itemGuid == Guid.Empty) {
                // FindString does a case-insensitive prefix match and returns the first hit, so a
                // wheel whose name starts with "None" and comes earlier in the list would be
                // chosen instead.
                var noneIndex = comboWheel.FindString("None");
                if (noneIndex >= 0) {
                    comboWheel.SelectedIndex = noneIndex;
                }
            }
        }
    }
}
