namespace BackgroundMusicSystem
{
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    [DesignerGenerated]
    public partial class ExactManager : Form
    {
        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private System.ComponentModel.IContainer components;

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.LabelZone = new Label();
            this.ComboZone = new ComboBox();
            this.ListEvents = new ListView();
            this.LabelName = new Label();
            this.TextName = new TextBox();
            this.LabelDay = new Label();
            this.ComboDay = new ComboBox();
            this.LabelTime = new Label();
            this.TimeEvent = new DateTimePicker();
            this.LabelCategory = new Label();
            this.ComboCategory = new ComboBox();
            this.LabelMessage = new Label();
            this.ComboMessage = new ComboBox();
            this.LabelFade = new Label();
            this.NumericFade = new NumericUpDown();
            this.LabelPad = new Label();
            this.NumericPad = new NumericUpDown();
            this.CheckImmediate = new CheckBox();
            this.ButtonNew = new Button();
            this.ButtonSave = new Button();
            this.ButtonDelete = new Button();
            this.ButtonClose = new Button();
            this.SuspendLayout();
            this.LabelZone.AutoSize = true;
            this.LabelZone.Location = new Point(12, 15);
            this.LabelZone.Name = "LabelZone";
            this.LabelZone.Text = "Zone:";
            this.ComboZone.Location = new Point(60, 12);
            this.ComboZone.Name = "ComboZone";
            this.ComboZone.Size = new Size(300, 21);
            this.ComboZone.TabIndex = 0;
            this.ComboZone.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboZone.SelectedIndexChanged += new EventHandler(this.ComboZone_SelectedIndexChanged);
            this.ListEvents.Location = new Point(12, 42);
            this.ListEvents.Name = "ListEvents";
            this.ListEvents.Size = new Size(560, 220);
            this.ListEvents.TabIndex = 1;
            this.ListEvents.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ListEvents.Columns.Add("Day", 90);
            this.ListEvents.Columns.Add("Time", 70);
            this.ListEvents.Columns.Add("Name", 150);
            this.ListEvents.Columns.Add("Announcement", 160);
            this.ListEvents.Columns.Add("Immediate", 70);
            this.ListEvents.FullRowSelect = true;
            this.ListEvents.HideSelection = false;
            this.ListEvents.MultiSelect = false;
            this.ListEvents.View = View.Details;
            this.ListEvents.SelectedIndexChanged += new EventHandler(this.ListEvents_SelectedIndexChanged);
            this.LabelName.AutoSize = true;
            this.LabelName.Location = new Point(12, 278);
            this.LabelName.Name = "LabelName";
            this.LabelName.Text = "Name:";
            this.TextName.Location = new Point(140, 275);
            this.TextName.Name = "TextName";
            this.TextName.Size = new Size(250, 21);
            this.TextName.TabIndex = 2;
            this.LabelDay.AutoSize = true;
            this.LabelDay.Location = new Point(12, 306);
            this.LabelDay.Name = "LabelDay";
            this.LabelDay.Text = "Day:";
            this.ComboDay.Location = new Point(140, 303);
            this.ComboDay.Name = "ComboDay";
            this.ComboDay.Size = new Size(250, 21);
            this.ComboDay.TabIndex = 3;
            this.ComboDay.DropDownStyle = ComboBoxStyle.DropDownList;
            this.LabelTime.AutoSize = true;
            this.LabelTime.Location = new Point(12, 334);
            this.LabelTime.Name = "LabelTime";
            this.LabelTime.Text = "Time:";
            this.TimeEvent.Location = new Point(140, 331);
            this.TimeEvent.Name = "TimeEvent";
            this.TimeEvent.Size = new Size(250, 21);
            this.TimeEvent.TabIndex = 4;
            this.TimeEvent.Format = DateTimePickerFormat.Custom;
            this.TimeEvent.CustomFormat = "HH:mm:ss";
            this.TimeEvent.ShowUpDown = true;
            this.LabelCategory.AutoSize = true;
            this.LabelCategory.Location = new Point(12, 362);
            this.LabelCategory.Name = "LabelCategory";
            this.LabelCategory.Text = "Category:";
            this.ComboCategory.Location = new Point(140, 359);
            this.ComboCategory.Name = "ComboCategory";
            this.ComboCategory.Size = new Size(250, 21);
            this.ComboCategory.TabIndex = 5;
            this.ComboCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            this.LabelMessage.AutoSize = true;
            this.LabelMessage.Location = new Point(12, 390);
            this.LabelMessage.Name = "LabelMessage";
            this.LabelMessage.Text = "Message:";
            this.ComboMessage.Location = new Point(140, 387);
            this.ComboMessage.Name = "ComboMessage";
            this.ComboMessage.Size = new Size(250, 21);
            this.ComboMessage.TabIndex = 6;
            this.ComboMessage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.LabelFade.AutoSize = true;
            this.LabelFade.Location = new Point(12, 418);
            this.LabelFade.Name = "LabelFade";
            this.LabelFade.Text = "Background fade (dB):";
            this.NumericFade.Location = new Point(140, 415);
            this.NumericFade.Name = "NumericFade";
            this.NumericFade.Size = new Size(250, 21);
            this.NumericFade.TabIndex = 7;
            this.NumericFade.Minimum = -60;
            this.NumericFade.Maximum = 0;
            this.LabelPad.AutoSize = true;
            this.LabelPad.Location = new Point(12, 446);
            this.LabelPad.Name = "LabelPad";
            this.LabelPad.Text = "Pad message (s):";
            this.NumericPad.Location = new Point(140, 443);
            this.NumericPad.Name = "NumericPad";
            this.NumericPad.Size = new Size(250, 21);
            this.NumericPad.TabIndex = 8;
            this.NumericPad.DecimalPlaces = 1;
            this.NumericPad.Maximum = 60;
            this.CheckImmediate.AutoSize = true;
            this.CheckImmediate.Location = new Point(140, 471);
            this.CheckImmediate.Name = "CheckImmediate";
            this.CheckImmediate.TabIndex = 9;
            this.CheckImmediate.Text = "Play immediately (interrupts the music)";
            this.ButtonNew.Location = new Point(12, 503);
            this.ButtonNew.Name = "ButtonNew";
            this.ButtonNew.Size = new Size(75, 23);
            this.ButtonNew.TabIndex = 10;
            this.ButtonNew.Text = "New";
            this.ButtonNew.Click += new EventHandler(this.ButtonNew_Click);
            this.ButtonSave.Location = new Point(97, 503);
            this.ButtonSave.Name = "ButtonSave";
            this.ButtonSave.Size = new Size(75, 23);
            this.ButtonSave.TabIndex = 11;
            this.ButtonSave.Text = "Save";
            this.ButtonSave.Click += new EventHandler(this.ButtonSave_Click);
            this.ButtonDelete.Location = new Point(182, 503);
            this.ButtonDelete.Name = "ButtonDelete";
            this.ButtonDelete.Size = new Size(75, 23);
            this.ButtonDelete.TabIndex = 12;
            this.ButtonDelete.Text = "Delete";
            this.ButtonDelete.Click += new EventHandler(this.ButtonDelete_Click);
            this.ButtonClose.Location = new Point(497, 503);
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Size = new Size(75, 23);
            this.ButtonClose.TabIndex = 13;
            this.ButtonClose.Text = "Close";
            this.ButtonClose.Click += new EventHandler(this.ButtonClose_Click);
            this.CancelButton = this.ButtonClose;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 538);
            this.Controls.Add(this.LabelZone);
            this.Controls.Add(this.ComboZone);
            this.Controls.Add(this.ListEvents);
            this.Controls.Add(this.LabelName);
            this.Controls.Add(this.TextName);
            this.Controls.Add(this.LabelDay);
            this.Controls.Add(this.ComboDay);
            this.Controls.Add(this.LabelTime);
            this.Controls.Add(this.TimeEvent);
            this.Controls.Add(this.LabelCategory);
            this.Controls.Add(this.ComboCategory);
            this.Controls.Add(this.LabelMessage);
            this.Controls.Add(this.ComboMessage);
            this.Controls.Add(this.LabelFade);
            this.Controls.Add(this.NumericFade);
            this.Controls.Add(this.LabelPad);
            this.Controls.Add(this.NumericPad);
            this.Controls.Add(this.CheckImmediate);
            this.Controls.Add(this.ButtonNew);
            this.Controls.Add(this.ButtonSave);
            this.Controls.Add(this.ButtonDelete);
            this.Controls.Add(this.ButtonClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExactManager";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Exact Time Events";
            this.Load += new EventHandler(this.ExactManager_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal Label LabelZone;
        internal ComboBox ComboZone;
        internal ListView ListEvents;
        internal Label LabelName;
        internal TextBox TextName;
        internal Label LabelDay;
        internal ComboBox ComboDay;
        internal Label LabelTime;
        internal DateTimePicker TimeEvent;
        internal Label LabelCategory;
        internal ComboBox ComboCategory;
        internal Label LabelMessage;
        internal ComboBox ComboMessage;
        internal Label LabelFade;
        internal NumericUpDown NumericFade;
        internal Label LabelPad;
        internal NumericUpDown NumericPad;
        internal CheckBox CheckImmediate;
        internal Button ButtonNew;
        internal Button ButtonSave;
        internal Button ButtonDelete;
        internal Button ButtonClose;
    }
}
