using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace BackgroundMusicSystem.Zone_Player
{
    public partial class ZonePlayer : UserControl, IZonePlayer
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Zone_Player.ZonePlayer));
            Infragistics.Win.Appearance Appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton ClearButton = new Infragistics.Win.UltraWinEditors.EditorButton();
            Infragistics.Win.Appearance Appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance9 = new Infragistics.Win.Appearance();
            PopupSetList = new Infragistics.Win.Misc.UltraPopupControlContainer(components);
            iGridSetList = new EvteRio.Windows.iGridLib.iGrid();
            tmrUpdateDisplay = new System.Windows.Forms.Timer(components);
            UltraPopupControlContainer1 = new Infragistics.Win.Misc.UltraPopupControlContainer(components);
            tmrSchedule = new System.Windows.Forms.Timer(components);
            tmrEnableButton = new System.Windows.Forms.Timer(components);
            ImageList1 = new System.Windows.Forms.ImageList(components);
            PanelManualChoice = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            Button_ChangeUntilNextSchedule = new System.Windows.Forms.Button();
            Button_60Minutes = new System.Windows.Forms.Button();
            Button_30Minutes = new System.Windows.Forms.Button();
            Button_15Minutes = new System.Windows.Forms.Button();
            PopupTimeChooser = new Infragistics.Win.Misc.UltraPopupControlContainer(components);
            UltraPanelManualSelection = new Infragistics.Win.Misc.UltraPanel();
            TableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            Button15Minutes = new Infragistics.Win.Misc.UltraButton();
            UltraDateTimeChannelEnd = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            LabelUntilDate = new System.Windows.Forms.Label();
            Button30Minutes = new Infragistics.Win.Misc.UltraButton();
            Button1Hour = new Infragistics.Win.Misc.UltraButton();
            label1 = new System.Windows.Forms.Label();
            btnPlay = new Infragistics.Win.Misc.UltraButton();
            btnNext = new Infragistics.Win.Misc.UltraButton();
            btnStop = new Infragistics.Win.Misc.UltraButton();
            btnSelectChannel = new Infragistics.Win.Misc.UltraButton();
            IGridPlaylist = new EvteRio.Windows.iGridLib.iGrid();
            IGrid1DefaultCellStyle = new EvteRio.Windows.iGridLib.iGCellStyle(true);
            IGrid1DefaultColHdrStyle = new EvteRio.Windows.iGridLib.iGColHdrStyle(true);
            UltraProgressScheduling = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            tmrReloadExactList = new System.Windows.Forms.Timer(components);
            tmrExactMessagePlayer = new System.Windows.Forms.Timer(components);
            TableLayoutPanelDisplay = new System.Windows.Forms.TableLayoutPanel();
            LabelZoneName = new System.Windows.Forms.Label();
            LabelCurrentlyScheduled = new System.Windows.Forms.Label();
            LabelNowPlaying = new Infragistics.Win.Misc.UltraLabel();
            contextMenuStripPlayer = new System.Windows.Forms.ContextMenuStrip(components);
            enableVUMetersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            enableSoftSaturationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            enableBrickwallLimiterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            digitalClock1 = new BackgroundMusicSystem.UI.DigitalClock();
            peakMeter1 = new BackgroundMusicSystem.UI.PeakMeter();
            IGrid1DefaultCellStyle2 = new EvteRio.Windows.iGridLib.iGCellStyle(true);
            IGrid1DefaultColHdrStyle2 = new EvteRio.Windows.iGridLib.iGColHdrStyle(true);
            IGrid1RowTextColCellStyle = new EvteRio.Windows.iGridLib.iGCellStyle(true);
            ((System.ComponentModel.ISupportInitialize)iGridSetList).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PanelManualChoice).BeginInit();
            PanelManualChoice.SuspendLayout();
            UltraPanelManualSelection.ClientArea.SuspendLayout();
            UltraPanelManualSelection.SuspendLayout();
            TableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)UltraDateTimeChannelEnd).BeginInit();
            ((System.ComponentModel.ISupportInitialize)IGridPlaylist).BeginInit();
            TableLayoutPanelDisplay.SuspendLayout();
            contextMenuStripPlayer.SuspendLayout();
            SuspendLayout();
            // 
            // PopupSetList
            // 
            PopupSetList.PopupControl = iGridSetList;
            // 
            // iGridSetList
            // 
            iGridSetList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            iGridSetList.BackColor = System.Drawing.Color.Green;
            iGridSetList.DefaultAutoGroupRow.Height = 24;
            iGridSetList.DefaultRow.Height = 24;
            iGridSetList.DefaultRow.NormalCellHeight = 24;
            iGridSetList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            iGridSetList.Header.Height = 22;
            iGridSetList.Location = new System.Drawing.Point(600, 31);
            iGridSetList.Name = "iGridSetList";
            iGridSetList.Size = new System.Drawing.Size(236, 220);
            iGridSetList.TabIndex = 7;
            iGridSetList.Visible = false;
            iGridSetList.CellClick += iGridSetList_CellClick;
            // 
            // tmrUpdateDisplay
            // 
            tmrUpdateDisplay.Interval = 50;
            tmrUpdateDisplay.Tick += tmrUpdateDisplay_Tick;
            // 
            // tmrSchedule
            // 
            tmrSchedule.Interval = 3000;
            tmrSchedule.Tick += tmrSchedule_Tick;
            // 
            // tmrEnableButton
            // 
            tmrEnableButton.Interval = 2100;
            tmrEnableButton.Tick += tmrEnableButton_Tick;
            // 
            // ImageList1
            // 
            ImageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("ImageList1.ImageStream");
            ImageList1.TransparentColor = System.Drawing.Color.Transparent;
            ImageList1.Images.SetKeyName(0, "compact-disc.png");
            ImageList1.Images.SetKeyName(1, "megaphone.png");
            // 
            // PanelManualChoice
            // 
            PanelManualChoice.Anchor = System.Windows.Forms.AnchorStyles.None;
            PanelManualChoice.Controls.Add(Button_ChangeUntilNextSchedule);
            PanelManualChoice.Controls.Add(Button_60Minutes);
            PanelManualChoice.Controls.Add(Button_30Minutes);
            PanelManualChoice.Controls.Add(Button_15Minutes);
            PanelManualChoice.Controls.Add(iGridSetList);
            PanelManualChoice.Location = new System.Drawing.Point(-122, 87);
            PanelManualChoice.Name = "PanelManualChoice";
            PanelManualChoice.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2013;
            PanelManualChoice.Size = new System.Drawing.Size(459, 251);
            PanelManualChoice.TabIndex = 13;
            PanelManualChoice.Visible = false;
            // 
            // Button_ChangeUntilNextSchedule
            // 
            Button_ChangeUntilNextSchedule.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            Button_ChangeUntilNextSchedule.BackColor = System.Drawing.SystemColors.ControlDark;
            Button_ChangeUntilNextSchedule.FlatAppearance.BorderColor = System.Drawing.Color.White;
            Button_ChangeUntilNextSchedule.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            Button_ChangeUntilNextSchedule.Location = new System.Drawing.Point(4, 191);
            Button_ChangeUntilNextSchedule.Name = "Button_ChangeUntilNextSchedule";
            Button_ChangeUntilNextSchedule.Size = new System.Drawing.Size(452, 39);
            Button_ChangeUntilNextSchedule.TabIndex = 21;
            Button_ChangeUntilNextSchedule.Text = "Until next schedule change";
            Button_ChangeUntilNextSchedule.UseVisualStyleBackColor = false;
            Button_ChangeUntilNextSchedule.Click += Button_ChangeUntilNextSchedule_Click;
            // 
            // Button_60Minutes
            // 
            Button_60Minutes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            Button_60Minutes.BackColor = System.Drawing.SystemColors.ControlDark;
            Button_60Minutes.FlatAppearance.BorderColor = System.Drawing.Color.White;
            Button_60Minutes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            Button_60Minutes.Location = new System.Drawing.Point(4, 146);
            Button_60Minutes.Name = "Button_60Minutes";
            Button_60Minutes.Size = new System.Drawing.Size(452, 39);
            Button_60Minutes.TabIndex = 20;
            Button_60Minutes.Text = "60 minutes";
            Button_60Minutes.UseVisualStyleBackColor = false;
            Button_60Minutes.Click += Button_60Minutes_Click;
            // 
            // Button_30Minutes
            // 
            Button_30Minutes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            Button_30Minutes.BackColor = System.Drawing.SystemColors.ControlDark;
            Button_30Minutes.FlatAppearance.BorderColor = System.Drawing.Color.White;
            Button_30Minutes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            Button_30Minutes.Location = new System.Drawing.Point(4, 101);
            Button_30Minutes.Name = "Button_30Minutes";
            Button_30Minutes.Size = new System.Drawing.Size(452, 39);
            Button_30Minutes.TabIndex = 19;
            Button_30Minutes.Text = "30 minutes";
            Button_30Minutes.UseVisualStyleBackColor = false;
            Button_30Minutes.Click += Button_30Minutes_Click;
            // 
            // Button_15Minutes
            // 
            Button_15Minutes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            Button_15Minutes.BackColor = System.Drawing.SystemColors.ControlDark;
            Button_15Minutes.FlatAppearance.BorderColor = System.Drawing.Color.White;
            Button_15Minutes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            Button_15Minutes.Location = new System.Drawing.Point(4, 56);
            Button_15Minutes.Name = "Button_15Minutes";
            Button_15Minutes.Size = new System.Drawing.Size(452, 39);
            Button_15Minutes.TabIndex = 18;
            Button_15Minutes.Text = "15 minutes";
            Button_15Minutes.UseVisualStyleBackColor = false;
            Button_15Minutes.Click += Button_15Minutes_Click;
            // 
            // PopupTimeChooser
            // 
            PopupTimeChooser.PopupControl = UltraPanelManualSelection;
            // 
            // UltraPanelManualSelection
            // 
            Appearance5.BackColor = System.Drawing.Color.GreenYellow;
            UltraPanelManualSelection.Appearance = Appearance5;
            // 
            // UltraPanelManualSelection.ClientArea
            // 
            UltraPanelManualSelection.ClientArea.Controls.Add(TableLayoutPanel4);
            UltraPanelManualSelection.Location = new System.Drawing.Point(487, 23);
            UltraPanelManualSelection.Name = "UltraPanelManualSelection";
            UltraPanelManualSelection.Size = new System.Drawing.Size(240, 340);
            UltraPanelManualSelection.TabIndex = 19;
            UltraPanelManualSelection.Visible = false;
            // 
            // TableLayoutPanel4
            // 
            TableLayoutPanel4.ColumnCount = 1;
            TableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0f));
            TableLayoutPanel4.Controls.Add(Button15Minutes, 0, 1);
            TableLayoutPanel4.Controls.Add(UltraDateTimeChannelEnd, 0, 5);
            TableLayoutPanel4.Controls.Add(LabelUntilDate, 0, 4);
            TableLayoutPanel4.Controls.Add(Button30Minutes, 0, 2);
            TableLayoutPanel4.Controls.Add(Button1Hour, 0, 3);
            TableLayoutPanel4.Controls.Add(label1, 0, 0);
            TableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            TableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            TableLayoutPanel4.Name = "TableLayoutPanel4";
            TableLayoutPanel4.RowCount = 6;
            TableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30.0f));
            TableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0f));
            TableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0f));
            TableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0f));
            TableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0f));
            TableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0f));
            TableLayoutPanel4.Size = new System.Drawing.Size(240, 340);
            TableLayoutPanel4.TabIndex = 5;
            // 
            // Button15Minutes
            // 
            Button15Minutes.Dock = System.Windows.Forms.DockStyle.Fill;
            Button15Minutes.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            Button15Minutes.Location = new System.Drawing.Point(3, 33);
            Button15Minutes.Name = "Button15Minutes";
            Button15Minutes.Size = new System.Drawing.Size(234, 56);
            Button15Minutes.TabIndex = 1;
            Button15Minutes.Text = "15 Minutes";
            Button15Minutes.Click += Button15Minutes_Click;
            // 
            // UltraDateTimeChannelEnd
            // 
            UltraDateTimeChannelEnd.AutoFillDate = Infragistics.Win.UltraWinMaskedEdit.AutoFillDate.MonthAndYear;
            UltraDateTimeChannelEnd.AutoFillTime = Infragistics.Win.UltraWinMaskedEdit.AutoFillTime.Hour;
            // 
            // ClearButton
            // 
            Appearance8.BackColor = System.Drawing.Color.Red;
            Appearance8.FontData.BoldAsString = "True";
            ClearButton.Appearance = Appearance8;
            ClearButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button;
            ClearButton.Text = "Set";
            ClearButton.Width = 75;
            UltraDateTimeChannelEnd.ButtonsRight.Add(ClearButton);
            UltraDateTimeChannelEnd.DateTime = new System.DateTime(2021, 3, 18, 0, 0, 0, 0);
            UltraDateTimeChannelEnd.Dock = System.Windows.Forms.DockStyle.Fill;
            UltraDateTimeChannelEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            UltraDateTimeChannelEnd.Location = new System.Drawing.Point(3, 281);
            UltraDateTimeChannelEnd.MaskInput = "{date} {time}";
            UltraDateTimeChannelEnd.Name = "UltraDateTimeChannelEnd";
            UltraDateTimeChannelEnd.Size = new System.Drawing.Size(234, 26);
            UltraDateTimeChannelEnd.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            UltraDateTimeChannelEnd.TabIndex = 0;
            UltraDateTimeChannelEnd.Value = new System.DateTime(2021, 3, 18, 0, 0, 0, 0);
            UltraDateTimeChannelEnd.EditorButtonClick += UltraDateTimeChannelEnd_EditorButtonClick;
            // 
            // LabelUntilDate
            // 
            LabelUntilDate.AutoSize = true;
            LabelUntilDate.Dock = System.Windows.Forms.DockStyle.Fill;
            LabelUntilDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            LabelUntilDate.Location = new System.Drawing.Point(3, 216);
            LabelUntilDate.Name = "LabelUntilDate";
            LabelUntilDate.Size = new System.Drawing.Size(234, 62);
            LabelUntilDate.TabIndex = 4;
            LabelUntilDate.Text = "Or until selected date/time";
            LabelUntilDate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // Button30Minutes
            // 
            Button30Minutes.Dock = System.Windows.Forms.DockStyle.Fill;
            Button30Minutes.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            Button30Minutes.Location = new System.Drawing.Point(3, 95);
            Button30Minutes.Name = "Button30Minutes";
            Button30Minutes.Size = new System.Drawing.Size(234, 56);
            Button30Minutes.TabIndex = 2;
            Button30Minutes.Text = "30 Minutes";
            Button30Minutes.Click += Button30Minutes_Click;
            // 
            // Button1Hour
            // 
            Button1Hour.Dock = System.Windows.Forms.DockStyle.Fill;
            Button1Hour.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            Button1Hour.Location = new System.Drawing.Point(3, 157);
            Button1Hour.Name = "Button1Hour";
            Button1Hour.Size = new System.Drawing.Size(234, 56);
            Button1Hour.TabIndex = 3;
            Button1Hour.Text = "1 Hour";
            Button1Hour.Click += Button1Hour_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            label1.Location = new System.Drawing.Point(3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(234, 30);
            label1.TabIndex = 5;
            label1.Text = "Select pre-set Duration";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnPlay
            // 
            Appearance2.BackColor = System.Drawing.Color.Black;
            Appearance2.BackColor2 = System.Drawing.Color.FromArgb(Conversions.ToInteger(Conversions.ToByte(64)), Conversions.ToInteger(Conversions.ToByte(64)), Conversions.ToInteger(Conversions.ToByte(64)));
            Appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.ReflectSunken;
            Appearance2.BorderColor = System.Drawing.Color.Silver;
            Appearance2.Image = My.Resources.Resources.Media_Play1;
            Appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            Appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
            btnPlay.Appearance = Appearance2;
            btnPlay.Dock = System.Windows.Forms.DockStyle.Fill;
            btnPlay.ImageSize = new System.Drawing.Size(24, 24);
            btnPlay.Location = new System.Drawing.Point(1, 91);
            btnPlay.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            btnPlay.Name = "btnPlay";
            btnPlay.Size = new System.Drawing.Size(109, 45);
            btnPlay.TabIndex = 18;
            btnPlay.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            btnPlay.Click += btnPlay_Click;
            // 
            // btnNext
            // 
            Appearance3.BackColor = System.Drawing.Color.Black;
            Appearance3.BackColor2 = System.Drawing.Color.FromArgb(Conversions.ToInteger(Conversions.ToByte(64)), Conversions.ToInteger(Conversions.ToByte(64)), Conversions.ToInteger(Conversions.ToByte(64)));
            Appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.ReflectSunken;
            Appearance3.BorderColor = System.Drawing.Color.Silver;
            Appearance3.Image = My.Resources.Resources.Media_Next_01;
            Appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
            Appearance3.ImageVAlign = Infragistics.Win.VAlign.Middle;
            btnNext.Appearance = Appearance3;
            btnNext.Dock = System.Windows.Forms.DockStyle.Fill;
            btnNext.ImageSize = new System.Drawing.Size(24, 24);
            btnNext.Location = new System.Drawing.Point(112, 91);
            btnNext.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            btnNext.Name = "btnNext";
            btnNext.Size = new System.Drawing.Size(110, 45);
            btnNext.TabIndex = 19;
            btnNext.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            btnNext.Click += btnNext_Click;
            // 
            // btnStop
            // 
            Appearance4.BackColor = System.Drawing.Color.Black;
            Appearance4.BackColor2 = System.Drawing.Color.FromArgb(Conversions.ToInteger(Conversions.ToByte(64)), Conversions.ToInteger(Conversions.ToByte(64)), Conversions.ToInteger(Conversions.ToByte(64)));
            Appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.ReflectSunken;
            Appearance4.BorderColor = System.Drawing.Color.Silver;
            Appearance4.Image = My.Resources.Resources.Media_Stop_white;
            Appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
            Appearance4.ImageVAlign = Infragistics.Win.VAlign.Middle;
            btnStop.Appearance = Appearance4;
            btnStop.Dock = System.Windows.Forms.DockStyle.Fill;
            btnStop.ImageSize = new System.Drawing.Size(20, 20);
            btnStop.Location = new System.Drawing.Point(223, 91);
            btnStop.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            btnStop.Name = "btnStop";
            btnStop.Size = new System.Drawing.Size(110, 45);
            btnStop.TabIndex = 20;
            btnStop.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            btnStop.Click += btnStop_Click;
            // 
            // btnSelectChannel
            // 
            Appearance1.BackColor = System.Drawing.Color.Black;
            Appearance1.BackColor2 = System.Drawing.Color.FromArgb(Conversions.ToInteger(Conversions.ToByte(64)), Conversions.ToInteger(Conversions.ToByte(64)), Conversions.ToInteger(Conversions.ToByte(64)));
            Appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.ReflectSunken;
            Appearance1.BorderColor = System.Drawing.Color.Silver;
            Appearance1.Image = My.Resources.Resources.Folder_Open_01;
            Appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            Appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            btnSelectChannel.Appearance = Appearance1;
            btnSelectChannel.Dock = System.Windows.Forms.DockStyle.Fill;
            btnSelectChannel.ImageSize = new System.Drawing.Size(24, 24);
            btnSelectChannel.Location = new System.Drawing.Point(334, 91);
            btnSelectChannel.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            btnSelectChannel.Name = "btnSelectChannel";
            btnSelectChannel.Size = new System.Drawing.Size(111, 45);
            btnSelectChannel.TabIndex = 21;
            btnSelectChannel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            btnSelectChannel.Click += btnSelectChannel_Click;
            //
            // IGridPlaylist
            // 
            IGridPlaylist.BackColor = System.Drawing.Color.Black;
            IGridPlaylist.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.Flat;
            IGridPlaylist.CellCtrlBackColor = System.Drawing.Color.Black;
            IGridPlaylist.CellCtrlForeColor = System.Drawing.Color.White;
            TableLayoutPanelDisplay.SetColumnSpan(IGridPlaylist, 4);
            IGridPlaylist.DefaultCol.CellStyle = IGrid1DefaultCellStyle;
            IGridPlaylist.DefaultCol.ColHdrStyle = IGrid1DefaultColHdrStyle;
            IGridPlaylist.Dock = System.Windows.Forms.DockStyle.Fill;
            IGridPlaylist.FocusRect = false;
            IGridPlaylist.ForeColor = System.Drawing.Color.White;
            IGridPlaylist.Header.Height = 16;
            IGridPlaylist.Header.Visible = false;
            IGridPlaylist.Location = new System.Drawing.Point(0, 136);
            IGridPlaylist.Margin = new System.Windows.Forms.Padding(0);
            IGridPlaylist.Name = "IGridPlaylist";
            IGridPlaylist.Size = new System.Drawing.Size(445, 293);
            IGridPlaylist.TabIndex = 20;
            IGridPlaylist.Click += IGridPlaylist_Click;
            IGridPlaylist.Paint += IGridPlaylist_Paint;
            //
            // UltraProgressScheduling
            // 
            Appearance9.BackColor = System.Drawing.Color.FromArgb(Conversions.ToInteger(Conversions.ToByte(17)), Conversions.ToInteger(Conversions.ToByte(17)), Conversions.ToInteger(Conversions.ToByte(17)));
            Appearance9.BackColor2 = System.Drawing.Color.FromArgb(Conversions.ToInteger(Conversions.ToByte(17)), Conversions.ToInteger(Conversions.ToByte(17)), Conversions.ToInteger(Conversions.ToByte(17)));
            Appearance9.BackColorDisabled = System.Drawing.Color.Black;
            Appearance9.BackColorDisabled2 = System.Drawing.Color.Black;
            Appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalSolid;
            Appearance9.ForeColor = System.Drawing.Color.White;
            UltraProgressScheduling.Appearance = Appearance9;
            UltraProgressScheduling.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            TableLayoutPanelDisplay.SetColumnSpan(UltraProgressScheduling, 4);
            UltraProgressScheduling.Dock = System.Windows.Forms.DockStyle.Fill;
            Appearance6.BackColor = System.Drawing.Color.Green;
            Appearance6.BackColor2 = System.Drawing.Color.Green;
            Appearance6.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            UltraProgressScheduling.FillAppearance = Appearance6;
            UltraProgressScheduling.Location = new System.Drawing.Point(0, 429);
            UltraProgressScheduling.Margin = new System.Windows.Forms.Padding(0);
            UltraProgressScheduling.Name = "UltraProgressScheduling";
            UltraProgressScheduling.Size = new System.Drawing.Size(445, 20);
            UltraProgressScheduling.TabIndex = 21;
            UltraProgressScheduling.Text = "Scheduling [Percent]%";
            UltraProgressScheduling.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            UltraProgressScheduling.Visible = false;
            // 
            // tmrReloadExactList
            // 
            tmrReloadExactList.Interval = 10000;
            tmrReloadExactList.Tick += tmrReloadExactList_Tick;
            // 
            // tmrExactMessagePlayer
            // 
            tmrExactMessagePlayer.Interval = 800;
            tmrExactMessagePlayer.Tick += tmrExactMessagePlayer_Tick;
            // 
            // TableLayoutPanelDisplay
            // 
            TableLayoutPanelDisplay.ColumnCount = 4;
            TableLayoutPanelDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.0f));
            TableLayoutPanelDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.0f));
            TableLayoutPanelDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.0f));
            TableLayoutPanelDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.0f));
            TableLayoutPanelDisplay.Controls.Add(btnSelectChannel, 3, 3);
            TableLayoutPanelDisplay.Controls.Add(btnStop, 2, 3);
            TableLayoutPanelDisplay.Controls.Add(btnNext, 1, 3);
            TableLayoutPanelDisplay.Controls.Add(UltraProgressScheduling, 0, 5);
            TableLayoutPanelDisplay.Controls.Add(IGridPlaylist, 0, 4);
            TableLayoutPanelDisplay.Controls.Add(btnPlay, 0, 3);
            TableLayoutPanelDisplay.Controls.Add(LabelZoneName, 0, 0);
            TableLayoutPanelDisplay.Controls.Add(LabelCurrentlyScheduled, 2, 0);
            TableLayoutPanelDisplay.Controls.Add(digitalClock1, 0, 1);
            TableLayoutPanelDisplay.Controls.Add(LabelNowPlaying, 2, 1);
            TableLayoutPanelDisplay.Controls.Add(peakMeter1, 0, 2);
            TableLayoutPanelDisplay.Location = new System.Drawing.Point(0, 0);
            TableLayoutPanelDisplay.Name = "TableLayoutPanelDisplay";
            TableLayoutPanelDisplay.RowCount = 6;
            TableLayoutPanelDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20.0f));
            TableLayoutPanelDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45.0f));
            TableLayoutPanelDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26.0f));
            TableLayoutPanelDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45.0f));
            TableLayoutPanelDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0f));
            TableLayoutPanelDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20.0f));
            TableLayoutPanelDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20.0f));
            TableLayoutPanelDisplay.Size = new System.Drawing.Size(445, 449);
            TableLayoutPanelDisplay.TabIndex = 20;
            TableLayoutPanelDisplay.Paint += TableLayoutPanelDisplay_Paint;
            // 
            // LabelZoneName
            // 
            LabelZoneName.AutoSize = true;
            TableLayoutPanelDisplay.SetColumnSpan(LabelZoneName, 2);
            LabelZoneName.Dock = System.Windows.Forms.DockStyle.Fill;
            LabelZoneName.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            LabelZoneName.ForeColor = System.Drawing.Color.White;
            LabelZoneName.Location = new System.Drawing.Point(3, 0);
            LabelZoneName.Name = "LabelZoneName";
            LabelZoneName.Size = new System.Drawing.Size(216, 20);
            LabelZoneName.TabIndex = 0;
            LabelZoneName.Text = "Zone Name";
            LabelZoneName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            LabelZoneName.Click += LabelZoneName_Click;
            LabelZoneName.MouseDown += LabelZoneName_MouseDown;
            // 
            // LabelCurrentlyScheduled
            // 
            LabelCurrentlyScheduled.AutoSize = true;
            TableLayoutPanelDisplay.SetColumnSpan(LabelCurrentlyScheduled, 2);
            LabelCurrentlyScheduled.Dock = System.Windows.Forms.DockStyle.Fill;
            LabelCurrentlyScheduled.ForeColor = System.Drawing.Color.White;
            LabelCurrentlyScheduled.Location = new System.Drawing.Point(225, 0);
            LabelCurrentlyScheduled.Name = "LabelCurrentlyScheduled";
            LabelCurrentlyScheduled.Size = new System.Drawing.Size(217, 20);
            LabelCurrentlyScheduled.TabIndex = 2;
            LabelCurrentlyScheduled.Text = "- No Schedule -";
            LabelCurrentlyScheduled.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LabelNowPlaying
            // 
            Appearance7.ForeColor = System.Drawing.Color.Lime;
            Appearance7.TextHAlignAsString = "Center";
            Appearance7.TextVAlignAsString = "Middle";
            LabelNowPlaying.Appearance = Appearance7;
            TableLayoutPanelDisplay.SetColumnSpan(LabelNowPlaying, 2);
            LabelNowPlaying.Dock = System.Windows.Forms.DockStyle.Fill;
            LabelNowPlaying.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            LabelNowPlaying.Location = new System.Drawing.Point(225, 23);
            LabelNowPlaying.Name = "LabelNowPlaying";
            LabelNowPlaying.Size = new System.Drawing.Size(217, 39);
            LabelNowPlaying.TabIndex = 24;
            LabelNowPlaying.Text = "- Empty - ";
            // 
            // contextMenuStripPlayer
            // 
            contextMenuStripPlayer.Font = new System.Drawing.Font("Segoe UI", 9.0f);
            contextMenuStripPlayer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { enableVUMetersToolStripMenuItem, enableSoftSaturationToolStripMenuItem, enableBrickwallLimiterToolStripMenuItem });
            contextMenuStripPlayer.Name = "contextMenuStripPlayer";
            contextMenuStripPlayer.Size = new System.Drawing.Size(200, 92);
            // 
            // enableVUMetersToolStripMenuItem
            // 
            enableVUMetersToolStripMenuItem.CheckOnClick = true;
            enableVUMetersToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            enableVUMetersToolStripMenuItem.Name = "enableVUMetersToolStripMenuItem";
            enableVUMetersToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            enableVUMetersToolStripMenuItem.Text = "Enable VU Meters";
            enableVUMetersToolStripMenuItem.Click += enableVUMetersToolStripMenuItem_Click;
            // 
            // enableSoftSaturationToolStripMenuItem
            // 
            enableSoftSaturationToolStripMenuItem.Checked = true;
            enableSoftSaturationToolStripMenuItem.CheckOnClick = true;
            enableSoftSaturationToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            enableSoftSaturationToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            enableSoftSaturationToolStripMenuItem.Name = "enableSoftSaturationToolStripMenuItem";
            enableSoftSaturationToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            enableSoftSaturationToolStripMenuItem.Text = "Enable Soft Saturation";
            enableSoftSaturationToolStripMenuItem.Click += enableSoftSaturationToolStripMenuItem_Click;
            // 
            // enableBrickwallLimiterToolStripMenuItem
            // 
            enableBrickwallLimiterToolStripMenuItem.Checked = true;
            enableBrickwallLimiterToolStripMenuItem.CheckOnClick = true;
            enableBrickwallLimiterToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            enableBrickwallLimiterToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            enableBrickwallLimiterToolStripMenuItem.Name = "enableBrickwallLimiterToolStripMenuItem";
            enableBrickwallLimiterToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            enableBrickwallLimiterToolStripMenuItem.Text = "Enable Brickwall Limiter";
            enableBrickwallLimiterToolStripMenuItem.Click += enableBrickwallLimiterToolStripMenuItem_Click;
            // 
            // digitalClock1
            // 
            digitalClock1.BackColor = System.Drawing.Color.FromArgb(17, 17, 17);
            TableLayoutPanelDisplay.SetColumnSpan(digitalClock1, 2);
            digitalClock1.DecimalPlaces = BackgroundMusicSystem.UI.DigitalClock.ClockDecimalPlaces.Two;
            digitalClock1.Dock = System.Windows.Forms.DockStyle.Fill;
            digitalClock1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            digitalClock1.Location = new System.Drawing.Point(3, 23);
            digitalClock1.Name = "digitalClock1";
            digitalClock1.Size = new System.Drawing.Size(216, 39);
            digitalClock1.TabIndex = 26;
            digitalClock1.TimeValue = new System.DateTime(2021, 4, 16, 17, 52, 40, 376);
            // 
            // peakMeter1
            // 
            TableLayoutPanelDisplay.SetColumnSpan(peakMeter1, 4);
            peakMeter1.Dock = System.Windows.Forms.DockStyle.Fill;
            peakMeter1.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            peakMeter1.ForeColor = System.Drawing.Color.LightGray;
            peakMeter1.Location = new System.Drawing.Point(3, 68);
            peakMeter1.MarkerSize = new System.Drawing.Size(3, 1);
            peakMeter1.Name = "peakMeter1";
            peakMeter1.Orientation = BackgroundMusicSystem.UI.PeakMeter.OrientationStyle.Horizontal_LeftToRight;
            peakMeter1.PeakFallSpeed = 20;
            peakMeter1.Preset = BackgroundMusicSystem.UI.PeakMeter.LayoutPresets.Custom;
            peakMeter1.ShowLevelText = true;
            peakMeter1.ShowMarkers = BackgroundMusicSystem.UI.PeakMeter.ShowMarkerStyle.BothSides;
            peakMeter1.Size = new System.Drawing.Size(439, 20);
            peakMeter1.TabIndex = 27;
            peakMeter1.ValueDB = -999.0d;
            peakMeter1.ValueFloat = 0.0f;
            // 
            // ZonePlayer
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(17, 17, 17);
            Controls.Add(TableLayoutPanelDisplay);
            Controls.Add(UltraPanelManualSelection);
            Controls.Add(PanelManualChoice);
            DoubleBuffered = true;
            Name = "ZonePlayer";
            Size = new System.Drawing.Size(759, 449);
            Load += ctlSourcePlayer_Load;
            Disposed += ctlSourcePlayer_Disposed;
            ((System.ComponentModel.ISupportInitialize)iGridSetList).EndInit();
            ((System.ComponentModel.ISupportInitialize)PanelManualChoice).EndInit();
            PanelManualChoice.ResumeLayout(false);
            UltraPanelManualSelection.ClientArea.ResumeLayout(false);
            UltraPanelManualSelection.ResumeLayout(false);
            TableLayoutPanel4.ResumeLayout(false);
            TableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)UltraDateTimeChannelEnd).EndInit();
            ((System.ComponentModel.ISupportInitialize)IGridPlaylist).EndInit();
            TableLayoutPanelDisplay.ResumeLayout(false);
            TableLayoutPanelDisplay.PerformLayout();
            contextMenuStripPlayer.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
