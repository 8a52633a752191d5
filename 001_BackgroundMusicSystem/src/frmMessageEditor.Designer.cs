using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace BackgroundMusicSystem
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class frmMessageEditor : Form
    {
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is not null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private IContainer components;

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMessageEditor));
            IGrid1DefaultCellStyle = new EvteRio.Windows.iGridLib.iGCellStyle(true);
            IGrid1DefaultColHdrStyle = new EvteRio.Windows.iGridLib.iGColHdrStyle(true);
            IGrid1RowTextColCellStyle = new EvteRio.Windows.iGridLib.iGCellStyle(true);
            btnSave = new Button();
            ImageList1 = new ImageList(components);
            btnCancel = new Button();
            tmrPosition = new Timer(components);
            trmFinished = new Timer(components);
            ToolTip1 = new ToolTip(components);
            GroupBox2 = new GroupBox();
            UltraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            UltraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            txtStartEnd = new MaskedTextBox();
            txtStartTime = new MaskedTextBox();
            UltraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            GroupBox1 = new GroupBox();
            chkTue = new CheckBox();
            chkMon = new CheckBox();
            chkWeds = new CheckBox();
            chkSun = new CheckBox();
            chkThu = new CheckBox();
            chkSat = new CheckBox();
            chkFri = new CheckBox();
            picWaveform = new PictureBox();
            GroupBox3 = new GroupBox();
            UltraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            UltraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            txtSeasonalityEnd = new MaskedTextBox();
            txtSeasonalityStart = new MaskedTextBox();
            UltraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            TabControl1 = new TabControl();
            TabPage1 = new TabPage();
            ButtonStop = new Button();
            txtMarkerMix = new MaskedTextBox();
            txtMarkerStart = new MaskedTextBox();
            ButtonAutoSet = new Button();
            ButtonSetMix = new Button();
            ButtonSetStart = new Button();
            btnPlay = new Button();
            lblDrawing = new Label();
            trackBarPlayback = new TrackBar();
            UltraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            Button1 = new Button();
            txtAudioFileName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            UltraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            GroupBoxMetaData = new Infragistics.Win.Misc.UltraGroupBox();
            expireDate = new DateTimePicker();
            CommenceDate = new DateTimePicker();
            comboCategories = new ComboBox();
            UltraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            chkUseExpire = new CheckBox();
            chkUseCommence = new CheckBox();
            UltraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            UltraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            txtTitle = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            UltraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            TabPage4 = new TabPage();
            iGridHistory = new EvteRio.Windows.iGridLib.iGrid();
            ultraMessageBoxManager1 = new Infragistics.Win.UltraMessageBox.UltraMessageBoxManager(components);
            tabPage2 = new TabPage();
            txtChecksum = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            GroupBox2.SuspendLayout();
            GroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picWaveform).BeginInit();
            GroupBox3.SuspendLayout();
            TabControl1.SuspendLayout();
            TabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)trackBarPlayback).BeginInit();
            ((System.ComponentModel.ISupportInitialize)UltraGroupBox1).BeginInit();
            UltraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtAudioFileName).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GroupBoxMetaData).BeginInit();
            GroupBoxMetaData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtTitle).BeginInit();
            TabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)iGridHistory).BeginInit();
            tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtChecksum).BeginInit();
            SuspendLayout();
            // 
            // btnSave
            // 
            btnSave.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btnSave.ImageKey = "SaveAllBlack32.png";
            btnSave.ImageList = ImageList1;
            btnSave.Location = new System.Drawing.Point(401, 617);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(56, 36);
            btnSave.TabIndex = 3;
            ToolTip1.SetToolTip(btnSave, "Save audio and close the editor");
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // ImageList1
            // 
            ImageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
            ImageList1.TransparentColor = System.Drawing.Color.Transparent;
            ImageList1.Images.SetKeyName(0, "GreenPlay32.png");
            ImageList1.Images.SetKeyName(1, "GreenStop32.png");
            ImageList1.Images.SetKeyName(2, "SaveAllBlack32.png");
            ImageList1.Images.SetKeyName(3, "Cancel32.png");
            // 
            // btnCancel
            // 
            btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btnCancel.ImageKey = "Cancel32.png";
            btnCancel.ImageList = ImageList1;
            btnCancel.Location = new System.Drawing.Point(342, 617);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(56, 36);
            btnCancel.TabIndex = 4;
            ToolTip1.SetToolTip(btnCancel, "Close editor without saving changes\r\n");
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // tmrPosition
            // 
            tmrPosition.Interval = 25;
            tmrPosition.Tick += tmrPosition_Tick;
            // 
            // trmFinished
            // 
            trmFinished.Interval = 50;
            trmFinished.Tick += trmFinished_Tick;
            // 
            // GroupBox2
            // 
            GroupBox2.Controls.Add(UltraLabel9);
            GroupBox2.Controls.Add(UltraLabel7);
            GroupBox2.Controls.Add(txtStartEnd);
            GroupBox2.Controls.Add(txtStartTime);
            GroupBox2.Controls.Add(UltraLabel8);
            GroupBox2.Location = new System.Drawing.Point(3, 147);
            GroupBox2.Name = "GroupBox2";
            GroupBox2.Size = new System.Drawing.Size(213, 45);
            GroupBox2.TabIndex = 34;
            GroupBox2.TabStop = false;
            GroupBox2.Text = "Time Of Day";
            ToolTip1.SetToolTip(GroupBox2, "Choose the time of the day which this audio item can play\r\nwithin.  The audio item won't play outside of these bounds.");
            // 
            // UltraLabel9
            // 
            UltraLabel9.Location = new System.Drawing.Point(157, 21);
            UltraLabel9.Name = "UltraLabel9";
            UltraLabel9.Size = new System.Drawing.Size(56, 18);
            UltraLabel9.TabIndex = 26;
            UltraLabel9.Text = "(HHMM)";
            // 
            // UltraLabel7
            // 
            UltraLabel7.Location = new System.Drawing.Point(14, 21);
            UltraLabel7.Name = "UltraLabel7";
            UltraLabel7.Size = new System.Drawing.Size(38, 18);
            UltraLabel7.TabIndex = 24;
            UltraLabel7.Text = "From";
            // 
            // txtStartEnd
            // 
            txtStartEnd.Location = new System.Drawing.Point(114, 18);
            txtStartEnd.Mask = "0000";
            txtStartEnd.Name = "txtStartEnd";
            txtStartEnd.Size = new System.Drawing.Size(37, 20);
            txtStartEnd.TabIndex = 23;
            txtStartEnd.ValidatingType = typeof(DateTime);
            // 
            // txtStartTime
            // 
            txtStartTime.Location = new System.Drawing.Point(58, 18);
            txtStartTime.Mask = "0000";
            txtStartTime.Name = "txtStartTime";
            txtStartTime.Size = new System.Drawing.Size(37, 20);
            txtStartTime.TabIndex = 22;
            txtStartTime.ValidatingType = typeof(DateTime);
            // 
            // UltraLabel8
            // 
            UltraLabel8.Location = new System.Drawing.Point(94, 21);
            UltraLabel8.Name = "UltraLabel8";
            UltraLabel8.Size = new System.Drawing.Size(26, 18);
            UltraLabel8.TabIndex = 25;
            UltraLabel8.Text = "To";
            // 
            // GroupBox1
            // 
            GroupBox1.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            GroupBox1.Controls.Add(chkTue);
            GroupBox1.Controls.Add(chkMon);
            GroupBox1.Controls.Add(chkWeds);
            GroupBox1.Controls.Add(chkSun);
            GroupBox1.Controls.Add(chkThu);
            GroupBox1.Controls.Add(chkSat);
            GroupBox1.Controls.Add(chkFri);
            GroupBox1.Location = new System.Drawing.Point(3, 198);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new System.Drawing.Size(447, 53);
            GroupBox1.TabIndex = 33;
            GroupBox1.TabStop = false;
            GroupBox1.Text = "Week Days";
            ToolTip1.SetToolTip(GroupBox1, "Choose which days of the week you'd like this audio item to play on.\r\n\r\nBy default all days are selected.\r\n");
            // 
            // chkTue
            // 
            chkTue.AutoSize = true;
            chkTue.Location = new System.Drawing.Point(75, 19);
            chkTue.Name = "chkTue";
            chkTue.Size = new System.Drawing.Size(45, 17);
            chkTue.TabIndex = 16;
            chkTue.Text = "Tue";
            chkTue.UseVisualStyleBackColor = true;
            // 
            // chkMon
            // 
            chkMon.AutoSize = true;
            chkMon.Location = new System.Drawing.Point(9, 19);
            chkMon.Name = "chkMon";
            chkMon.Size = new System.Drawing.Size(47, 17);
            chkMon.TabIndex = 15;
            chkMon.Text = "Mon";
            chkMon.UseVisualStyleBackColor = true;
            // 
            // chkWeds
            // 
            chkWeds.AutoSize = true;
            chkWeds.Location = new System.Drawing.Point(140, 19);
            chkWeds.Name = "chkWeds";
            chkWeds.Size = new System.Drawing.Size(49, 17);
            chkWeds.TabIndex = 17;
            chkWeds.Text = "Wed";
            chkWeds.UseVisualStyleBackColor = true;
            // 
            // chkSun
            // 
            chkSun.AutoSize = true;
            chkSun.Location = new System.Drawing.Point(394, 19);
            chkSun.Name = "chkSun";
            chkSun.Size = new System.Drawing.Size(45, 17);
            chkSun.TabIndex = 21;
            chkSun.Text = "Sun";
            chkSun.UseVisualStyleBackColor = true;
            // 
            // chkThu
            // 
            chkThu.AutoSize = true;
            chkThu.Location = new System.Drawing.Point(207, 19);
            chkThu.Name = "chkThu";
            chkThu.Size = new System.Drawing.Size(45, 17);
            chkThu.TabIndex = 18;
            chkThu.Text = "Thu";
            chkThu.UseVisualStyleBackColor = true;
            // 
            // chkSat
            // 
            chkSat.AutoSize = true;
            chkSat.Location = new System.Drawing.Point(335, 19);
            chkSat.Name = "chkSat";
            chkSat.Size = new System.Drawing.Size(42, 17);
            chkSat.TabIndex = 20;
            chkSat.Text = "Sat";
            chkSat.UseVisualStyleBackColor = true;
            // 
            // chkFri
            // 
            chkFri.AutoSize = true;
            chkFri.Location = new System.Drawing.Point(278, 19);
            chkFri.Name = "chkFri";
            chkFri.Size = new System.Drawing.Size(37, 17);
            chkFri.TabIndex = 19;
            chkFri.Text = "Fri";
            chkFri.UseVisualStyleBackColor = true;
            // 
            // picWaveform
            // 
            picWaveform.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            picWaveform.BackColor = System.Drawing.Color.Black;
            picWaveform.Location = new System.Drawing.Point(3, 349);
            picWaveform.Name = "picWaveform";
            picWaveform.Size = new System.Drawing.Size(453, 169);
            picWaveform.TabIndex = 25;
            picWaveform.TabStop = false;
            ToolTip1.SetToolTip(picWaveform, "Audio waveform\r\n\r\nUse the left mouse button to set start marker\r\nUse the right mouse button to set mix marker");
            picWaveform.MouseDown += picWaveform_MouseDown1;
            // 
            // GroupBox3
            // 
            GroupBox3.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            GroupBox3.Controls.Add(UltraLabel3);
            GroupBox3.Controls.Add(UltraLabel11);
            GroupBox3.Controls.Add(txtSeasonalityEnd);
            GroupBox3.Controls.Add(txtSeasonalityStart);
            GroupBox3.Controls.Add(UltraLabel10);
            GroupBox3.Location = new System.Drawing.Point(238, 147);
            GroupBox3.Name = "GroupBox3";
            GroupBox3.Size = new System.Drawing.Size(212, 45);
            GroupBox3.TabIndex = 35;
            GroupBox3.TabStop = false;
            GroupBox3.Text = "Seasonality";
            ToolTip1.SetToolTip(GroupBox3, "Choose the time of the day which this audio item can play\r\nwithin.  The audio item won't play outside of these bounds.");
            // 
            // UltraLabel3
            // 
            UltraLabel3.Location = new System.Drawing.Point(157, 21);
            UltraLabel3.Name = "UltraLabel3";
            UltraLabel3.Size = new System.Drawing.Size(47, 18);
            UltraLabel3.TabIndex = 26;
            UltraLabel3.Text = "(MMDD)";
            // 
            // UltraLabel11
            // 
            UltraLabel11.Location = new System.Drawing.Point(14, 21);
            UltraLabel11.Name = "UltraLabel11";
            UltraLabel11.Size = new System.Drawing.Size(38, 18);
            UltraLabel11.TabIndex = 24;
            UltraLabel11.Text = "From";
            // 
            // txtSeasonalityEnd
            // 
            txtSeasonalityEnd.Location = new System.Drawing.Point(113, 18);
            txtSeasonalityEnd.Mask = "0000";
            txtSeasonalityEnd.Name = "txtSeasonalityEnd";
            txtSeasonalityEnd.Size = new System.Drawing.Size(37, 20);
            txtSeasonalityEnd.TabIndex = 23;
            txtSeasonalityEnd.ValidatingType = typeof(DateTime);
            // 
            // txtSeasonalityStart
            // 
            txtSeasonalityStart.Location = new System.Drawing.Point(58, 18);
            txtSeasonalityStart.Mask = "0000";
            txtSeasonalityStart.Name = "txtSeasonalityStart";
            txtSeasonalityStart.Size = new System.Drawing.Size(37, 20);
            txtSeasonalityStart.TabIndex = 22;
            txtSeasonalityStart.ValidatingType = typeof(DateTime);
            // 
            // UltraLabel10
            // 
            UltraLabel10.Location = new System.Drawing.Point(94, 21);
            UltraLabel10.Name = "UltraLabel10";
            UltraLabel10.Size = new System.Drawing.Size(26, 18);
            UltraLabel10.TabIndex = 25;
            UltraLabel10.Text = "To";
            // 
            // TabControl1
            // 
            TabControl1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)));
            TabControl1.Controls.Add(TabPage1);
            TabControl1.Controls.Add(TabPage4);
            TabControl1.Controls.Add(tabPage2);
            TabControl1.Location = new System.Drawing.Point(0, 1);
            TabControl1.Name = "TabControl1";
            TabControl1.SelectedIndex = 0;
            TabControl1.Size = new System.Drawing.Size(468, 610);
            TabControl1.TabIndex = 23;
            // 
            // TabPage1
            // 
            TabPage1.Controls.Add(ButtonStop);
            TabPage1.Controls.Add(txtMarkerMix);
            TabPage1.Controls.Add(txtMarkerStart);
            TabPage1.Controls.Add(ButtonAutoSet);
            TabPage1.Controls.Add(ButtonSetMix);
            TabPage1.Controls.Add(ButtonSetStart);
            TabPage1.Controls.Add(btnPlay);
            TabPage1.Controls.Add(lblDrawing);
            TabPage1.Controls.Add(GroupBox3);
            TabPage1.Controls.Add(GroupBox2);
            TabPage1.Controls.Add(GroupBox1);
            TabPage1.Controls.Add(trackBarPlayback);
            TabPage1.Controls.Add(picWaveform);
            TabPage1.Controls.Add(UltraGroupBox1);
            TabPage1.Controls.Add(GroupBoxMetaData);
            TabPage1.Location = new System.Drawing.Point(4, 22);
            TabPage1.Name = "TabPage1";
            TabPage1.Padding = new Padding(3);
            TabPage1.Size = new System.Drawing.Size(460, 584);
            TabPage1.TabIndex = 0;
            TabPage1.Text = "Message information";
            TabPage1.UseVisualStyleBackColor = true;
            // 
            // ButtonStop
            // 
            ButtonStop.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            ButtonStop.BackColor = System.Drawing.Color.White;
            ButtonStop.Enabled = false;
            ButtonStop.FlatStyle = FlatStyle.Flat;
            ButtonStop.Image = My.Resources.Resources.Stop_Media_01_WF;
            ButtonStop.Location = new System.Drawing.Point(56, 528);
            ButtonStop.Name = "ButtonStop";
            ButtonStop.Size = new System.Drawing.Size(43, 41);
            ButtonStop.TabIndex = 52;
            ButtonStop.UseVisualStyleBackColor = false;
            ButtonStop.Click += ButtonStop_Click;
            // 
            // txtMarkerMix
            // 
            txtMarkerMix.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            txtMarkerMix.Enabled = false;
            txtMarkerMix.Location = new System.Drawing.Point(241, 530);
            txtMarkerMix.Mask = "00:00.000";
            txtMarkerMix.Name = "txtMarkerMix";
            txtMarkerMix.Size = new System.Drawing.Size(84, 20);
            txtMarkerMix.TabIndex = 51;
            txtMarkerMix.TextAlign = HorizontalAlignment.Right;
            // 
            // txtMarkerStart
            // 
            txtMarkerStart.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            txtMarkerStart.Enabled = false;
            txtMarkerStart.Location = new System.Drawing.Point(132, 530);
            txtMarkerStart.Mask = "00:00.000";
            txtMarkerStart.Name = "txtMarkerStart";
            txtMarkerStart.Size = new System.Drawing.Size(84, 20);
            txtMarkerStart.TabIndex = 50;
            txtMarkerStart.TextAlign = HorizontalAlignment.Right;
            // 
            // ButtonAutoSet
            // 
            ButtonAutoSet.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            ButtonAutoSet.Location = new System.Drawing.Point(347, 530);
            ButtonAutoSet.Name = "ButtonAutoSet";
            ButtonAutoSet.Size = new System.Drawing.Size(103, 48);
            ButtonAutoSet.TabIndex = 49;
            ButtonAutoSet.Text = "Auto-set markers";
            ButtonAutoSet.UseVisualStyleBackColor = true;
            ButtonAutoSet.Click += ButtonAutoSet_Click;
            // 
            // ButtonSetMix
            // 
            ButtonSetMix.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            ButtonSetMix.Location = new System.Drawing.Point(241, 556);
            ButtonSetMix.Name = "ButtonSetMix";
            ButtonSetMix.Size = new System.Drawing.Size(84, 22);
            ButtonSetMix.TabIndex = 48;
            ButtonSetMix.Text = "Set Mix";
            ButtonSetMix.UseVisualStyleBackColor = true;
            ButtonSetMix.Click += ButtonSetMix_Click;
            // 
            // ButtonSetStart
            // 
            ButtonSetStart.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            ButtonSetStart.Location = new System.Drawing.Point(132, 556);
            ButtonSetStart.Name = "ButtonSetStart";
            ButtonSetStart.Size = new System.Drawing.Size(84, 22);
            ButtonSetStart.TabIndex = 47;
            ButtonSetStart.Text = "Set Start";
            ButtonSetStart.UseVisualStyleBackColor = true;
            ButtonSetStart.Click += ButtonSetStart_Click;
            // 
            // btnPlay
            // 
            btnPlay.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            btnPlay.BackColor = System.Drawing.Color.White;
            btnPlay.Enabled = false;
            btnPlay.FlatStyle = FlatStyle.Flat;
            btnPlay.Image = My.Resources.Resources.Media_Play1_WF;
            btnPlay.Location = new System.Drawing.Point(8, 528);
            btnPlay.Name = "btnPlay";
            btnPlay.Size = new System.Drawing.Size(42, 41);
            btnPlay.TabIndex = 46;
            btnPlay.UseVisualStyleBackColor = false;
            btnPlay.Click += btnPlay_Click;
            // 
            // lblDrawing
            // 
            lblDrawing.AutoSize = true;
            lblDrawing.BackColor = System.Drawing.Color.White;
            lblDrawing.ForeColor = System.Drawing.Color.Black;
            lblDrawing.Location = new System.Drawing.Point(6, 358);
            lblDrawing.Name = "lblDrawing";
            lblDrawing.Size = new System.Drawing.Size(46, 13);
            lblDrawing.TabIndex = 39;
            lblDrawing.Text = "Drawing";
            lblDrawing.Visible = false;
            // 
            // trackBarPlayback
            // 
            trackBarPlayback.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            trackBarPlayback.AutoSize = false;
            trackBarPlayback.Location = new System.Drawing.Point(3, 315);
            trackBarPlayback.Name = "trackBarPlayback";
            trackBarPlayback.Size = new System.Drawing.Size(454, 28);
            trackBarPlayback.TabIndex = 32;
            trackBarPlayback.TickStyle = TickStyle.None;
            trackBarPlayback.Scroll += trackBarPlayback_Scroll_1;
            // 
            // UltraGroupBox1
            // 
            UltraGroupBox1.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            UltraGroupBox1.Controls.Add(Button1);
            UltraGroupBox1.Controls.Add(txtAudioFileName);
            UltraGroupBox1.Controls.Add(UltraLabel6);
            UltraGroupBox1.Location = new System.Drawing.Point(3, 257);
            UltraGroupBox1.Name = "UltraGroupBox1";
            UltraGroupBox1.Size = new System.Drawing.Size(447, 52);
            UltraGroupBox1.TabIndex = 24;
            UltraGroupBox1.Text = "Files";
            // 
            // Button1
            // 
            Button1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            Button1.Location = new System.Drawing.Point(400, 19);
            Button1.Name = "Button1";
            Button1.Size = new System.Drawing.Size(39, 21);
            Button1.TabIndex = 7;
            Button1.Text = "...";
            Button1.UseVisualStyleBackColor = true;
            // 
            // txtAudioFileName
            // 
            txtAudioFileName.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            txtAudioFileName.Location = new System.Drawing.Point(114, 19);
            txtAudioFileName.Name = "txtAudioFileName";
            txtAudioFileName.Size = new System.Drawing.Size(283, 21);
            txtAudioFileName.TabIndex = 6;
            // 
            // UltraLabel6
            // 
            UltraLabel6.Location = new System.Drawing.Point(13, 23);
            UltraLabel6.Name = "UltraLabel6";
            UltraLabel6.Size = new System.Drawing.Size(82, 17);
            UltraLabel6.TabIndex = 5;
            UltraLabel6.Text = "Audio File";
            // 
            // GroupBoxMetaData
            // 
            GroupBoxMetaData.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            GroupBoxMetaData.Controls.Add(expireDate);
            GroupBoxMetaData.Controls.Add(CommenceDate);
            GroupBoxMetaData.Controls.Add(comboCategories);
            GroupBoxMetaData.Controls.Add(UltraLabel2);
            GroupBoxMetaData.Controls.Add(chkUseExpire);
            GroupBoxMetaData.Controls.Add(chkUseCommence);
            GroupBoxMetaData.Controls.Add(UltraLabel5);
            GroupBoxMetaData.Controls.Add(UltraLabel4);
            GroupBoxMetaData.Controls.Add(txtTitle);
            GroupBoxMetaData.Controls.Add(UltraLabel1);
            GroupBoxMetaData.Location = new System.Drawing.Point(3, 3);
            GroupBoxMetaData.Name = "GroupBoxMetaData";
            GroupBoxMetaData.Size = new System.Drawing.Size(447, 138);
            GroupBoxMetaData.TabIndex = 23;
            GroupBoxMetaData.Text = "Metadata";
            // 
            // expireDate
            // 
            expireDate.Location = new System.Drawing.Point(235, 106);
            expireDate.Name = "expireDate";
            expireDate.Size = new System.Drawing.Size(200, 20);
            expireDate.TabIndex = 21;
            // 
            // CommenceDate
            // 
            CommenceDate.Location = new System.Drawing.Point(235, 75);
            CommenceDate.Name = "CommenceDate";
            CommenceDate.Size = new System.Drawing.Size(200, 20);
            CommenceDate.TabIndex = 20;
            // 
            // comboCategories
            // 
            comboCategories.FormattingEnabled = true;
            comboCategories.Location = new System.Drawing.Point(89, 47);
            comboCategories.Name = "comboCategories";
            comboCategories.Size = new System.Drawing.Size(211, 21);
            comboCategories.TabIndex = 19;
            // 
            // UltraLabel2
            // 
            UltraLabel2.Location = new System.Drawing.Point(13, 50);
            UltraLabel2.Name = "UltraLabel2";
            UltraLabel2.Size = new System.Drawing.Size(69, 15);
            UltraLabel2.TabIndex = 18;
            UltraLabel2.Text = "Category";
            // 
            // chkUseExpire
            // 
            chkUseExpire.AutoSize = true;
            chkUseExpire.Location = new System.Drawing.Point(89, 109);
            chkUseExpire.Name = "chkUseExpire";
            chkUseExpire.Size = new System.Drawing.Size(106, 17);
            chkUseExpire.TabIndex = 14;
            chkUseExpire.Text = "Use expire date?";
            chkUseExpire.UseVisualStyleBackColor = true;
            chkUseExpire.CheckedChanged += chkUseExpire_CheckedChanged_1;
            // 
            // chkUseCommence
            // 
            chkUseCommence.AutoSize = true;
            chkUseCommence.Location = new System.Drawing.Point(89, 77);
            chkUseCommence.Name = "chkUseCommence";
            chkUseCommence.Size = new System.Drawing.Size(130, 17);
            chkUseCommence.TabIndex = 13;
            chkUseCommence.Text = "Use commence date?";
            chkUseCommence.UseVisualStyleBackColor = true;
            chkUseCommence.CheckedChanged += chkUseCommence_CheckedChanged_1;
            // 
            // UltraLabel5
            // 
            UltraLabel5.Location = new System.Drawing.Point(14, 109);
            UltraLabel5.Name = "UltraLabel5";
            UltraLabel5.Size = new System.Drawing.Size(46, 19);
            UltraLabel5.TabIndex = 11;
            UltraLabel5.Text = "Expire";
            // 
            // UltraLabel4
            // 
            UltraLabel4.Location = new System.Drawing.Point(13, 78);
            UltraLabel4.Name = "UltraLabel4";
            UltraLabel4.Size = new System.Drawing.Size(64, 19);
            UltraLabel4.TabIndex = 10;
            UltraLabel4.Text = "Commence";
            // 
            // txtTitle
            // 
            txtTitle.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            txtTitle.Location = new System.Drawing.Point(89, 20);
            txtTitle.MaxLength = 100;
            txtTitle.Name = "txtTitle";
            txtTitle.Size = new System.Drawing.Size(350, 21);
            txtTitle.TabIndex = 4;
            // 
            // UltraLabel1
            // 
            UltraLabel1.Location = new System.Drawing.Point(13, 24);
            UltraLabel1.Name = "UltraLabel1";
            UltraLabel1.Size = new System.Drawing.Size(64, 17);
            UltraLabel1.TabIndex = 0;
            UltraLabel1.Text = "Title";
            // 
            // TabPage4
            // 
            TabPage4.Controls.Add(iGridHistory);
            TabPage4.Location = new System.Drawing.Point(4, 22);
            TabPage4.Name = "TabPage4";
            TabPage4.Padding = new Padding(3);
            TabPage4.Size = new System.Drawing.Size(460, 584);
            TabPage4.TabIndex = 3;
            TabPage4.Text = "History";
            TabPage4.UseVisualStyleBackColor = true;
            // 
            // iGridHistory
            // 
            iGridHistory.Dock = DockStyle.Fill;
            iGridHistory.Header.Height = 16;
            iGridHistory.Location = new System.Drawing.Point(3, 3);
            iGridHistory.Name = "iGridHistory";
            iGridHistory.SelCellsBackColorNoFocus = System.Drawing.SystemColors.Highlight;
            iGridHistory.SelCellsForeColorNoFocus = System.Drawing.SystemColors.HighlightText;
            iGridHistory.SelRowsBackColor = System.Drawing.SystemColors.Highlight;
            iGridHistory.SelRowsBackColorNoFocus = System.Drawing.SystemColors.Highlight;
            iGridHistory.SelRowsForeColor = System.Drawing.SystemColors.HighlightText;
            iGridHistory.SelRowsForeColorNoFocus = System.Drawing.SystemColors.HighlightText;
            iGridHistory.Size = new System.Drawing.Size(454, 578);
            iGridHistory.TabIndex = 39;
            // 
            // ultraMessageBoxManager1
            // 
            ultraMessageBoxManager1.ContainingControl = this;
            ultraMessageBoxManager1.StartPosition = Infragistics.Win.UltraMessageBox.DialogStartPosition.CenterParent;
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(ultraLabel12);
            tabPage2.Controls.Add(txtChecksum);
            tabPage2.Location = new System.Drawing.Point(4, 22);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(3);
            tabPage2.Size = new System.Drawing.Size(460, 584);
            tabPage2.TabIndex = 4;
            tabPage2.Text = "Tools";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // txtChecksum
            // 
            txtChecksum.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            txtChecksum.Location = new System.Drawing.Point(10, 38);
            txtChecksum.Name = "txtChecksum";
            txtChecksum.Size = new System.Drawing.Size(443, 21);
            txtChecksum.TabIndex = 0;
            // 
            // ultraLabel12
            // 
            ultraLabel12.Location = new System.Drawing.Point(10, 9);
            ultraLabel12.Name = "ultraLabel12";
            ultraLabel12.Size = new System.Drawing.Size(442, 23);
            ultraLabel12.TabIndex = 1;
            ultraLabel12.Text = "Audio file checksum";
            // 
            // frmMessageEditor
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(468, 658);
            Controls.Add(TabControl1);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            Icon = ((System.Drawing.Icon)resources.GetObject("$this.Icon"));
            MinimumSize = new System.Drawing.Size(484, 542);
            Name = "frmMessageEditor";
            Text = "Audio Editor";
            FormClosed += frmAudioEditor_FormClosed;
            Load += frmMessageEditor_Load;
            Shown += frmMessageEditor_Shown;
            Resize += frmAudioEditor_Resize;
            GroupBox2.ResumeLayout(false);
            GroupBox2.PerformLayout();
            GroupBox1.ResumeLayout(false);
            GroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picWaveform).EndInit();
            GroupBox3.ResumeLayout(false);
            GroupBox3.PerformLayout();
            TabControl1.ResumeLayout(false);
            TabPage1.ResumeLayout(false);
            TabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)trackBarPlayback).EndInit();
            ((System.ComponentModel.ISupportInitialize)UltraGroupBox1).EndInit();
            UltraGroupBox1.ResumeLayout(false);
            UltraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)txtAudioFileName).EndInit();
            ((System.ComponentModel.ISupportInitialize)GroupBoxMetaData).EndInit();
            GroupBoxMetaData.ResumeLayout(false);
            GroupBoxMetaData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)txtTitle).EndInit();
            TabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)iGridHistory).EndInit();
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)txtChecksum).EndInit();
            ResumeLayout(false);
        }

        internal Button btnSave;
        internal Button btnCancel;
        internal ImageList ImageList1;
        internal Timer tmrPosition;
        internal Timer trmFinished;
        internal ToolTip ToolTip1;
        internal EvteRio.Windows.iGridLib.iGCellStyle IGrid1DefaultCellStyle;
        internal EvteRio.Windows.iGridLib.iGColHdrStyle IGrid1DefaultColHdrStyle;
        internal EvteRio.Windows.iGridLib.iGCellStyle IGrid1RowTextColCellStyle;
        internal TabControl TabControl1;
        internal TabPage TabPage1;
        internal GroupBox GroupBox2;
        internal Infragistics.Win.Misc.UltraLabel UltraLabel9;
        internal Infragistics.Win.Misc.UltraLabel UltraLabel8;
        internal Infragistics.Win.Misc.UltraLabel UltraLabel7;
        internal MaskedTextBox txtStartEnd;
        internal MaskedTextBox txtStartTime;
        internal GroupBox GroupBox1;
        internal CheckBox chkTue;
        internal CheckBox chkMon;
        internal CheckBox chkWeds;
        internal CheckBox chkSun;
        internal CheckBox chkThu;
        internal CheckBox chkSat;
        internal CheckBox chkFri;
        internal TrackBar trackBarPlayback;
        internal PictureBox picWaveform;
        internal Infragistics.Win.Misc.UltraGroupBox UltraGroupBox1;
        internal Button Button1;
        internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtAudioFileName;
        internal Infragistics.Win.Misc.UltraLabel UltraLabel6;
        internal Infragistics.Win.Misc.UltraGroupBox GroupBoxMetaData;
        internal CheckBox chkUseExpire;
        internal CheckBox chkUseCommence;
        internal Infragistics.Win.Misc.UltraLabel UltraLabel5;
        internal Infragistics.Win.Misc.UltraLabel UltraLabel4;
        internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtTitle;
        internal Infragistics.Win.Misc.UltraLabel UltraLabel1;
        internal GroupBox GroupBox3;
        internal Infragistics.Win.Misc.UltraLabel UltraLabel3;
        internal Infragistics.Win.Misc.UltraLabel UltraLabel10;
        internal Infragistics.Win.Misc.UltraLabel UltraLabel11;
        internal MaskedTextBox txtSeasonalityEnd;
        internal MaskedTextBox txtSeasonalityStart;
        internal TabPage TabPage4;
        internal EvteRio.Windows.iGridLib.iGrid iGridHistory;
        internal Label lblDrawing;
        internal Infragistics.Win.Misc.UltraLabel UltraLabel2;
        internal DateTimePicker expireDate;
        internal DateTimePicker CommenceDate;
        internal ComboBox comboCategories;
        internal Button ButtonStop;
        internal MaskedTextBox txtMarkerMix;
        internal MaskedTextBox txtMarkerStart;
        internal Button ButtonAutoSet;
        internal Button ButtonSetMix;
        internal Button ButtonSetStart;
        internal Button btnPlay;
        private Infragistics.Win.UltraMessageBox.UltraMessageBoxManager ultraMessageBoxManager1;
        private TabPage tabPage2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel12;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtChecksum;
    }
}
