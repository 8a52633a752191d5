using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;

namespace BackgroundMusicSystem
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class FrmSetListEditor : Form
    {
        #region Designer stuff

        // Form overrides dispose to clean up the component list.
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
        internal SplitContainer SplitContainer1;

        internal ImageList imageListButtons;
        internal iGCellStyle IGrid1DefaultCellStyle;
        internal iGColHdrStyle IGrid1DefaultColHdrStyle;
        internal iGCellStyle IGrid1RowTextColCellStyle;

        internal ToolTip ToolTip1;

        internal TabControl TabChannelSettings;
        internal TabPage TabPage2;


        private iGrid iGridSets;

        private iGrid iGridResults;        internal ToolTip ToolTip2;
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar ultraStatusBar1;

        internal TabPage TabPage1;

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        internal FlowLayoutPanel FlowLayoutPanelSettings;
        internal CharacteristicSettings CharacteristicSettings1;
        internal CharacteristicSettings CharacteristicSettings2;
        internal CharacteristicSettings CharacteristicSettings3;
        internal CharacteristicSettings CharacteristicSettings4;
        internal Infragistics.Win.UltraWinEditors.UltraCheckEditor UltraCheckEditorSeasonal;
        internal Infragistics.Win.UltraWinEditors.UltraCheckEditor UltraCheckEditorTime;
        internal Infragistics.Win.UltraWinEditors.UltraCheckEditor UltraCheckEditorDay;
        internal GroupBox GroupBoxYesterdayRules;
        internal Infragistics.Win.UltraWinEditors.UltraTrackBar YesterdaySongMinutes;
        internal Infragistics.Win.UltraWinEditors.UltraTrackBar YesterdayArtistMinutes;
        internal Label Label4;
        internal Label Label3;
        internal CheckBox RuleYesterdaySongActive;
        internal CheckBox RuleYesterdayArtistActive;
        internal GroupBox GroupBoxLastPlaySongRules;
        internal Infragistics.Win.UltraWinEditors.UltraTrackBar LastPlayDaysMinutes;
        internal Infragistics.Win.UltraWinEditors.UltraTrackBar LastPlayDays;
        internal Label Label2;
        internal Label Label1;
        internal CheckBox RuleLastPlaySongActive;
        internal Button ButtonSaveChannel;
        internal ToolStrip ToolStrip3;
        internal ToolStripButton ToolStripButtonAddChannel;
        internal ToolStripButton ToolStripButtonRemoveChannel;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButtonSave;
        private ToolStripButton toolStripButtonDeleteSelected;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSetListEditor));
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            SplitContainer1 = new SplitContainer();
            iGridSets = new EvteRio.Windows.iGridLib.iGrid();
            TabChannelSettings = new TabControl();
            TabPage2 = new TabPage();
            iGridResults = new EvteRio.Windows.iGridLib.iGrid();
            toolStrip1 = new ToolStrip();
            toolStripButton1 = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            toolStripButtonSave = new ToolStripButton();
            TabPage1 = new TabPage();
            FlowLayoutPanelSettings = new FlowLayoutPanel();
            CharacteristicSettings1 = new CharacteristicSettings();
            CharacteristicSettings2 = new CharacteristicSettings();
            CharacteristicSettings3 = new CharacteristicSettings();
            CharacteristicSettings4 = new CharacteristicSettings();
            UltraCheckEditorSeasonal = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            UltraCheckEditorTime = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            UltraCheckEditorDay = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            GroupBoxYesterdayRules = new GroupBox();
            YesterdaySongMinutes = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
            YesterdayArtistMinutes = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
            Label4 = new Label();
            Label3 = new Label();
            RuleYesterdaySongActive = new CheckBox();
            RuleYesterdayArtistActive = new CheckBox();
            GroupBoxLastPlaySongRules = new GroupBox();
            LastPlayDaysMinutes = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
            LastPlayDays = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
            Label2 = new Label();
            Label1 = new Label();
            RuleLastPlaySongActive = new CheckBox();
            ButtonSaveChannel = new Button();
            imageListButtons = new ImageList(components);
            IGrid1DefaultCellStyle = new EvteRio.Windows.iGridLib.iGCellStyle(true);
            IGrid1DefaultColHdrStyle = new EvteRio.Windows.iGridLib.iGColHdrStyle(true);
            IGrid1RowTextColCellStyle = new EvteRio.Windows.iGridLib.iGCellStyle(true);
            ToolTip1 = new ToolTip(components);
            ToolTip2 = new ToolTip(components);
            ToolStrip3 = new ToolStrip();
            ToolStripButtonAddChannel = new ToolStripButton();
            ToolStripButtonRemoveChannel = new ToolStripButton();
            ultraStatusBar1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            toolStripButtonDeleteSelected = new ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)SplitContainer1).BeginInit();
            this.SplitContainer1.Panel1.SuspendLayout();
            this.SplitContainer1.Panel2.SuspendLayout();
            SplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)iGridSets).BeginInit();
            TabChannelSettings.SuspendLayout();
            TabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)iGridResults).BeginInit();
            toolStrip1.SuspendLayout();
            TabPage1.SuspendLayout();
            FlowLayoutPanelSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)UltraCheckEditorSeasonal).BeginInit();
            ((System.ComponentModel.ISupportInitialize)UltraCheckEditorTime).BeginInit();
            ((System.ComponentModel.ISupportInitialize)UltraCheckEditorDay).BeginInit();
            GroupBoxYesterdayRules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)YesterdaySongMinutes).BeginInit();
            ((System.ComponentModel.ISupportInitialize)YesterdayArtistMinutes).BeginInit();
            GroupBoxLastPlaySongRules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)LastPlayDaysMinutes).BeginInit();
            ((System.ComponentModel.ISupportInitialize)LastPlayDays).BeginInit();
            ToolStrip3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ultraStatusBar1).BeginInit();
            SuspendLayout();
            // 
            // SplitContainer1
            // 
            SplitContainer1.Dock = DockStyle.Fill;
            SplitContainer1.Location = new Point(0, 46);
            SplitContainer1.Name = "SplitContainer1";
            // 
            // SplitContainer1.Panel1
            // 
            this.SplitContainer1.Panel1.Controls.Add(this.iGridSets);
            // 
            // SplitContainer1.Panel2
            // 
            this.SplitContainer1.Panel2.Controls.Add(this.TabChannelSettings);
            SplitContainer1.Size = new Size(1028, 637);
            SplitContainer1.SplitterDistance = 337;
            SplitContainer1.TabIndex = 1;
            // 
            // iGridSets
            // 
            this.iGridSets.Dock = DockStyle.Fill;
            // 
            // iGridSets
            // 
            this.iGridSets.Header.Height = 16;
            this.iGridSets.Location = new Point(0, 0);
            this.iGridSets.Name = "iGridSets";
            this.iGridSets.Size = new Size(337, 637);
            this.iGridSets.TabIndex = 7;
            this.iGridSets.AfterCommitEdit += new EvteRio.Windows.iGridLib.iGAfterCommitEditEventHandler(this.iGridSets_AfterCommitEdit_1);
            this.iGridSets.CellClick += new EvteRio.Windows.iGridLib.iGCellClickEventHandler(this.iGridSets_CellClick);
            this.iGridSets.Click += new System.EventHandler(this.iGridSets_Click);
            this.iGridSets.SelectionChanged += new System.EventHandler(this.iGridSets_SelectionChanged_1);
            // 
            // TabChannelSettings
            // 
            this.TabChannelSettings.Controls.Add(this.TabPage2);
            this.TabChannelSettings.Controls.Add(this.TabPage1);
            this.TabChannelSettings.Dock = DockStyle.Fill;
            this.TabChannelSettings.Location = new Point(0, 0);
            this.TabChannelSettings.Name = "TabChannelSettings";
            this.TabChannelSettings.SelectedIndex = 0;
            this.TabChannelSettings.Size = new Size(687, 637);
            this.TabChannelSettings.TabIndex = 56;
            // 
            // TabPage2
            // 
            this.TabPage2.Controls.Add(this.iGridResults);
            this.TabPage2.Controls.Add(this.toolStrip1);
            this.TabPage2.Location = new Point(4, 22);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Padding = new Padding(3);
            this.TabPage2.Size = new Size(679, 611);
            this.TabPage2.TabIndex = 1;
            this.TabPage2.Text = "Playlist Songs";
            this.TabPage2.UseVisualStyleBackColor = true;
            // 
            // iGridResults
            // 
            this.iGridResults.Dock = DockStyle.Fill;
            // 
            // iGridResults
            // 
            this.iGridResults.Header.Height = 16;
            this.iGridResults.Location = new Point(3, 28);
            this.iGridResults.Name = "iGridResults";
            this.iGridResults.Size = new Size(673, 580);
            this.iGridResults.TabIndex = 8;
            this.iGridResults.CellDoubleClick += new EvteRio.Windows.iGridLib.iGCellDoubleClickEventHandler(this.iGridResults_CellDoubleClick_1);
            this.iGridResults.Click += new System.EventHandler(this.iGridResults_Click);
            this.iGridResults.KeyUp += new KeyEventHandler(this.iGridResults_KeyUp);
            this.iGridResults.SelectionChanged += new System.EventHandler(iGridResults_SelectionChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripButton1, this.toolStripButtonDeleteSelected, this.toolStripSeparator1, this.toolStripButtonSave });
            this.toolStrip1.Location = new Point(3, 3);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(673, 25);
            this.toolStrip1.TabIndex = 9;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Enabled = false;
            this.toolStripButton1.Image = ((Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new Size(67, 22);
            this.toolStripButton1.Text = "Add songs";
            this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButtonSave.Enabled = false;
            this.toolStripButtonSave.Image = ((Image)(resources.GetObject("toolStripButtonSave.Image")));
            this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Size = new Size(35, 22);
            this.toolStripButtonSave.Text = "Save";
            this.toolStripButtonSave.Click += new EventHandler(this.toolStripButton2_Click);
            // 
            // TabPage1
            // 
            this.TabPage1.Controls.Add(this.FlowLayoutPanelSettings);
            this.TabPage1.Location = new Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Padding = new Padding(3);
            this.TabPage1.Size = new Size(679, 611);
            this.TabPage1.TabIndex = 2;
            this.TabPage1.Text = "Playlist Settings";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // FlowLayoutPanelSettings
            // 
            this.FlowLayoutPanelSettings.AutoScroll = true;
            this.FlowLayoutPanelSettings.Controls.Add(this.CharacteristicSettings1);
            this.FlowLayoutPanelSettings.Controls.Add(this.CharacteristicSettings2);
            this.FlowLayoutPanelSettings.Controls.Add(this.CharacteristicSettings3);
            this.FlowLayoutPanelSettings.Controls.Add(this.CharacteristicSettings4);
            this.FlowLayoutPanelSettings.Controls.Add(this.UltraCheckEditorSeasonal);
            this.FlowLayoutPanelSettings.Controls.Add(this.UltraCheckEditorTime);
            this.FlowLayoutPanelSettings.Controls.Add(this.UltraCheckEditorDay);
            this.FlowLayoutPanelSettings.Controls.Add(this.GroupBoxYesterdayRules);
            this.FlowLayoutPanelSettings.Controls.Add(this.GroupBoxLastPlaySongRules);
            this.FlowLayoutPanelSettings.Controls.Add(this.ButtonSaveChannel);
            this.FlowLayoutPanelSettings.Dock = DockStyle.Fill;
            this.FlowLayoutPanelSettings.Location = new Point(3, 3);
            this.FlowLayoutPanelSettings.Name = "FlowLayoutPanelSettings";
            this.FlowLayoutPanelSettings.Size = new Size(673, 605);
            this.FlowLayoutPanelSettings.TabIndex = 0;
            // 
            // CharacteristicSettings1
            // 
            this.CharacteristicSettings1.BorderStyle = BorderStyle.FixedSingle;
            this.CharacteristicSettings1.Breakable = false;
            this.CharacteristicSettings1.Location = new Point(3, 3);
            this.CharacteristicSettings1.MaxSequence = 0;
            this.CharacteristicSettings1.Name = "CharacteristicSettings1";
            this.CharacteristicSettings1.Size = new Size(250, 63);
            this.CharacteristicSettings1.TabIndex = 0;
            // 
            // CharacteristicSettings2
            // 
            this.CharacteristicSettings2.BorderStyle = BorderStyle.FixedSingle;
            this.CharacteristicSettings2.Breakable = false;
            this.CharacteristicSettings2.Location = new Point(259, 3);
            this.CharacteristicSettings2.MaxSequence = 0;
            this.CharacteristicSettings2.Name = "CharacteristicSettings2";
            this.CharacteristicSettings2.Size = new Size(250, 63);
            this.CharacteristicSettings2.TabIndex = 1;
            // 
            // CharacteristicSettings3
            // 
            this.CharacteristicSettings3.BorderStyle = BorderStyle.FixedSingle;
            this.CharacteristicSettings3.Breakable = false;
            this.CharacteristicSettings3.Location = new Point(3, 72);
            this.CharacteristicSettings3.MaxSequence = 0;
            this.CharacteristicSettings3.Name = "CharacteristicSettings3";
            this.CharacteristicSettings3.Size = new Size(250, 63);
            this.CharacteristicSettings3.TabIndex = 2;
            // 
            // CharacteristicSettings4
            // 
            this.CharacteristicSettings4.BorderStyle = BorderStyle.FixedSingle;
            this.CharacteristicSettings4.Breakable = false;
            this.CharacteristicSettings4.Location = new Point(259, 72);
            this.CharacteristicSettings4.MaxSequence = 0;
            this.CharacteristicSettings4.Name = "CharacteristicSettings4";
            this.FlowLayoutPanelSettings.SetFlowBreak(this.CharacteristicSettings4, true);
            this.CharacteristicSettings4.Size = new Size(250, 63);
            this.CharacteristicSettings4.TabIndex = 3;
            // 
            // UltraCheckEditorSeasonal
            // 
            this.UltraCheckEditorSeasonal.Location = new Point(3, 141);
            this.UltraCheckEditorSeasonal.Name = "UltraCheckEditorSeasonal";
            this.UltraCheckEditorSeasonal.Size = new Size(146, 20);
            this.UltraCheckEditorSeasonal.TabIndex = 4;
            this.UltraCheckEditorSeasonal.Text = "Seasonal Restrictions";
            // 
            // UltraCheckEditorTime
            // 
            this.UltraCheckEditorTime.Location = new Point(155, 141);
            this.UltraCheckEditorTime.Name = "UltraCheckEditorTime";
            this.UltraCheckEditorTime.Size = new Size(168, 20);
            this.UltraCheckEditorTime.TabIndex = 5;
            this.UltraCheckEditorTime.Text = "Time-of-day Restrictions";
            // 
            // UltraCheckEditorDay
            // 
            this.FlowLayoutPanelSettings.SetFlowBreak(this.UltraCheckEditorDay, true);
            this.UltraCheckEditorDay.Location = new Point(329, 141);
            this.UltraCheckEditorDay.Name = "UltraCheckEditorDay";
            this.UltraCheckEditorDay.Size = new Size(180, 20);
            this.UltraCheckEditorDay.TabIndex = 6;
            this.UltraCheckEditorDay.Text = "Day-of-week Restrictions";
            // 
            // GroupBoxYesterdayRules
            // 
            this.GroupBoxYesterdayRules.Anchor = AnchorStyles.None;
            this.GroupBoxYesterdayRules.Controls.Add(this.YesterdaySongMinutes);
            this.GroupBoxYesterdayRules.Controls.Add(this.YesterdayArtistMinutes);
            this.GroupBoxYesterdayRules.Controls.Add(this.Label4);
            this.GroupBoxYesterdayRules.Controls.Add(this.Label3);
            this.GroupBoxYesterdayRules.Controls.Add(this.RuleYesterdaySongActive);
            this.GroupBoxYesterdayRules.Controls.Add(this.RuleYesterdayArtistActive);
            this.FlowLayoutPanelSettings.SetFlowBreak(this.GroupBoxYesterdayRules, true);
            this.GroupBoxYesterdayRules.Location = new Point(8, 171);
            this.GroupBoxYesterdayRules.Margin = new Padding(8, 7, 8, 7);
            this.GroupBoxYesterdayRules.Name = "GroupBoxYesterdayRules";
            this.GroupBoxYesterdayRules.Padding = new Padding(8, 7, 8, 7);
            this.GroupBoxYesterdayRules.Size = new Size(501, 170);
            this.GroupBoxYesterdayRules.TabIndex = 85;
            this.GroupBoxYesterdayRules.TabStop = false;
            this.GroupBoxYesterdayRules.Text = "Yesterday Rules";
            // 
            // YesterdaySongMinutes
            // 
            this.YesterdaySongMinutes.LargeChange = 60;
            this.YesterdaySongMinutes.Location = new Point(147, 123);
            this.YesterdaySongMinutes.Margin = new Padding(8, 7, 8, 7);
            this.YesterdaySongMinutes.MaxValue = 360;
            this.YesterdaySongMinutes.MinValue = 10;
            this.YesterdaySongMinutes.Name = "YesterdaySongMinutes";
            this.YesterdaySongMinutes.Size = new Size(338, 31);
            this.YesterdaySongMinutes.TabIndex = 89;
            this.YesterdaySongMinutes.TickmarkSettingsMajor.Frequency = 10;
            this.YesterdaySongMinutes.TickmarkSettingsMajor.Visible = Infragistics.Win.DefaultableBoolean.True;
            this.YesterdaySongMinutes.TickmarkSettingsMinor.Visible = Infragistics.Win.DefaultableBoolean.False;
            this.YesterdaySongMinutes.Value = 10;
            this.YesterdaySongMinutes.ValueObject = (object)10;
            this.YesterdaySongMinutes.ValueChanged += new EventHandler(this.YesterdaySongMinutes_Scroll);
            // 
            // YesterdayArtistMinutes
            // 
            this.YesterdayArtistMinutes.LargeChange = 60;
            this.YesterdayArtistMinutes.Location = new Point(147, 48);
            this.YesterdayArtistMinutes.Margin = new Padding(8, 7, 8, 7);
            this.YesterdayArtistMinutes.MaxValue = 360;
            this.YesterdayArtistMinutes.MinValue = 10;
            this.YesterdayArtistMinutes.Name = "YesterdayArtistMinutes";
            this.YesterdayArtistMinutes.Size = new Size(338, 31);
            this.YesterdayArtistMinutes.TabIndex = 88;
            this.YesterdayArtistMinutes.TickmarkSettingsMajor.Frequency = 10;
            this.YesterdayArtistMinutes.TickmarkSettingsMajor.Visible = Infragistics.Win.DefaultableBoolean.True;
            this.YesterdayArtistMinutes.TickmarkSettingsMinor.Visible = Infragistics.Win.DefaultableBoolean.False;
            this.YesterdayArtistMinutes.Value = 10;
            this.YesterdayArtistMinutes.ValueObject = (object)10;
            this.YesterdayArtistMinutes.ValueChanged += new EventHandler(this.YesterdayArtistMinutes_Scroll);
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.ImeMode = ImeMode.NoControl;
            this.Label4.Location = new Point(144, 103);
            this.Label4.Margin = new Padding(8, 0, 8, 0);
            this.Label4.Name = "Label4";
            this.Label4.Size = new Size(188, 13);
            this.Label4.TabIndex = 86;
            this.Label4.Text = "Preferred minutes either side to protect";
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.ImeMode = ImeMode.NoControl;
            this.Label3.Location = new Point(144, 28);
            this.Label3.Margin = new Padding(8, 0, 8, 0);
            this.Label3.Name = "Label3";
            this.Label3.Size = new Size(188, 13);
            this.Label3.TabIndex = 85;
            this.Label3.Text = "Preferred minutes either side to protect";
            // 
            // RuleYesterdaySongActive
            // 
            this.RuleYesterdaySongActive.AutoSize = true;
            this.RuleYesterdaySongActive.ImeMode = ImeMode.NoControl;
            this.RuleYesterdaySongActive.Location = new Point(16, 123);
            this.RuleYesterdaySongActive.Margin = new Padding(8, 7, 8, 7);
            this.RuleYesterdaySongActive.Name = "RuleYesterdaySongActive";
            this.RuleYesterdaySongActive.Size = new Size(101, 17);
            this.RuleYesterdaySongActive.TabIndex = 83;
            this.RuleYesterdaySongActive.Text = "Yesterday Song";
            this.RuleYesterdaySongActive.UseVisualStyleBackColor = true;
            // 
            // RuleYesterdayArtistActive
            // 
            this.RuleYesterdayArtistActive.AutoSize = true;
            this.RuleYesterdayArtistActive.ImeMode = ImeMode.NoControl;
            this.RuleYesterdayArtistActive.Location = new Point(16, 45);
            this.RuleYesterdayArtistActive.Margin = new Padding(8, 7, 8, 7);
            this.RuleYesterdayArtistActive.Name = "RuleYesterdayArtistActive";
            this.RuleYesterdayArtistActive.Size = new Size(99, 17);
            this.RuleYesterdayArtistActive.TabIndex = 82;
            this.RuleYesterdayArtistActive.Text = "Yesterday Artist";
            this.RuleYesterdayArtistActive.UseVisualStyleBackColor = true;
            // 
            // GroupBoxLastPlaySongRules
            // 
            this.GroupBoxLastPlaySongRules.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.GroupBoxLastPlaySongRules.Controls.Add(this.LastPlayDaysMinutes);
            this.GroupBoxLastPlaySongRules.Controls.Add(this.LastPlayDays);
            this.GroupBoxLastPlaySongRules.Controls.Add(this.Label2);
            this.GroupBoxLastPlaySongRules.Controls.Add(this.Label1);
            this.GroupBoxLastPlaySongRules.Controls.Add(this.RuleLastPlaySongActive);
            this.FlowLayoutPanelSettings.SetFlowBreak(this.GroupBoxLastPlaySongRules, true);
            this.GroupBoxLastPlaySongRules.Location = new Point(8, 355);
            this.GroupBoxLastPlaySongRules.Margin = new Padding(8, 7, 8, 7);
            this.GroupBoxLastPlaySongRules.Name = "GroupBoxLastPlaySongRules";
            this.GroupBoxLastPlaySongRules.Padding = new Padding(8, 7, 8, 7);
            this.GroupBoxLastPlaySongRules.Size = new Size(499, 208);
            this.GroupBoxLastPlaySongRules.TabIndex = 84;
            this.GroupBoxLastPlaySongRules.TabStop = false;
            this.GroupBoxLastPlaySongRules.Text = "Last Play Song Rule";
            // 
            // LastPlayDaysMinutes
            // 
            this.LastPlayDaysMinutes.LargeChange = 7;
            this.LastPlayDaysMinutes.Location = new Point(147, 155);
            this.LastPlayDaysMinutes.Margin = new Padding(8, 7, 8, 7);
            this.LastPlayDaysMinutes.MaxValue = 1440;
            this.LastPlayDaysMinutes.Name = "LastPlayDaysMinutes";
            this.LastPlayDaysMinutes.Size = new Size(336, 31);
            this.LastPlayDaysMinutes.TabIndex = 91;
            this.LastPlayDaysMinutes.TickmarkSettingsMajor.Frequency = 60;
            this.LastPlayDaysMinutes.TickmarkSettingsMajor.Visible = Infragistics.Win.DefaultableBoolean.True;
            this.LastPlayDaysMinutes.TickmarkSettingsMinor.Visible = Infragistics.Win.DefaultableBoolean.False;
            this.LastPlayDaysMinutes.Value = 10;
            this.LastPlayDaysMinutes.ValueObject = (object)10;
            this.LastPlayDaysMinutes.ValueChanged += new EventHandler(this.LastPlayDaysMinutes_Scroll);
            // 
            // LastPlayDays
            // 
            this.LastPlayDays.LargeChange = 7;
            this.LastPlayDays.Location = new Point(147, 54);
            this.LastPlayDays.Margin = new Padding(8, 7, 8, 7);
            this.LastPlayDays.MaxValue = 28;
            this.LastPlayDays.MinValue = 1;
            this.LastPlayDays.Name = "LastPlayDays";
            this.LastPlayDays.Size = new Size(336, 31);
            this.LastPlayDays.TabIndex = 90;
            this.LastPlayDays.TickmarkSettingsMajor.Frequency = 10;
            this.LastPlayDays.TickmarkSettingsMajor.Visible = Infragistics.Win.DefaultableBoolean.True;
            this.LastPlayDays.TickmarkSettingsMinor.Visible = Infragistics.Win.DefaultableBoolean.False;
            this.LastPlayDays.Value = 10;
            this.LastPlayDays.ValueObject = (object)10;
            this.LastPlayDays.ValueChanged += new EventHandler(this.LastPlayDays_Scroll);
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.ImeMode = ImeMode.NoControl;
            this.Label2.Location = new Point(144, 109);
            this.Label2.Margin = new Padding(8, 0, 8, 0);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(235, 26);
            this.Label2.TabIndex = 84;
            this.Label2.Text = "Preferred minutes either side to protect on day 1 \r\n(this tapers off on subsequent days)";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.ImeMode = ImeMode.NoControl;
            this.Label1.Location = new Point(144, 34);
            this.Label1.Margin = new Padding(8, 0, 8, 0);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(106, 13);
            this.Label1.TabIndex = 82;
            this.Label1.Text = "Days back to protect";
            // 
            // RuleLastPlaySongActive
            // 
            this.RuleLastPlaySongActive.AutoSize = true;
            this.RuleLastPlaySongActive.ImeMode = ImeMode.NoControl;
            this.RuleLastPlaySongActive.Location = new Point(16, 34);
            this.RuleLastPlaySongActive.Margin = new Padding(8, 7, 8, 7);
            this.RuleLastPlaySongActive.Name = "RuleLastPlaySongActive";
            this.RuleLastPlaySongActive.Size = new Size(62, 17);
            this.RuleLastPlaySongActive.TabIndex = 81;
            this.RuleLastPlaySongActive.Text = "Active?";
            this.RuleLastPlaySongActive.UseVisualStyleBackColor = true;
            // 
            // ButtonSaveChannel
            // 
            this.ButtonSaveChannel.Location = new Point(3, 573);
            this.ButtonSaveChannel.Name = "ButtonSaveChannel";
            this.ButtonSaveChannel.Size = new Size(146, 23);
            this.ButtonSaveChannel.TabIndex = 86;
            this.ButtonSaveChannel.Text = "Save Channel Settings";
            this.ButtonSaveChannel.UseVisualStyleBackColor = true;
            this.ButtonSaveChannel.Click += new EventHandler(this.ButtonSaveChannel_Click_1);
            // 
            // imageListButtons
            // 
            this.imageListButtons.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListButtons.ImageStream")));
            this.imageListButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButtons.Images.SetKeyName(0, "Minus (2).ico");
            this.imageListButtons.Images.SetKeyName(1, "Plus (2).ico");
            this.imageListButtons.Images.SetKeyName(2, "SaveStandard32.png");
            // 
            // ToolTip1
            // 
            this.ToolTip1.ToolTipIcon = ToolTipIcon.Info;
            // 
            // ToolStrip3
            // 
            this.ToolStrip3.Font = new Font("Segoe UI", 9.0f);
            this.ToolStrip3.ImageScalingSize = new Size(24, 24);
            this.ToolStrip3.Items.AddRange(new ToolStripItem[] { this.ToolStripButtonAddChannel, this.ToolStripButtonRemoveChannel });
            this.ToolStrip3.Location = new Point(0, 0);
            this.ToolStrip3.Name = "ToolStrip3";
            this.ToolStrip3.Size = new Size(1028, 46);
            this.ToolStrip3.TabIndex = 18;
            this.ToolStrip3.Text = "ToolStrip3";
            // 
            // ToolStripButtonAddChannel
            // 
            this.ToolStripButtonAddChannel.Image = My.Resources.Resources.PlusButton;
            this.ToolStripButtonAddChannel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonAddChannel.Name = "ToolStripButtonAddChannel";
            this.ToolStripButtonAddChannel.Size = new Size(73, 43);
            this.ToolStripButtonAddChannel.Text = "Add Playlist";
            this.ToolStripButtonAddChannel.TextImageRelation = TextImageRelation.ImageAboveText;
            this.ToolStripButtonAddChannel.Click += new EventHandler(this.ToolStripButtonAddChannel_Click_1);
            // 
            // ToolStripButtonRemoveChannel
            // 
            this.ToolStripButtonRemoveChannel.Image = My.Resources.Resources.DeleteCrossIcon;
            this.ToolStripButtonRemoveChannel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonRemoveChannel.Name = "ToolStripButtonRemoveChannel";
            this.ToolStripButtonRemoveChannel.Size = new Size(94, 43);
            this.ToolStripButtonRemoveChannel.Text = "Remove Playlist";
            this.ToolStripButtonRemoveChannel.TextImageRelation = TextImageRelation.ImageAboveText;
            this.ToolStripButtonRemoveChannel.ToolTipText = "Remove Channel";
            this.ToolStripButtonRemoveChannel.Click += new EventHandler(this.ToolStripButtonRemoveChannel_Click_1);
            // 
            // ultraStatusBar1
            // 
            this.ultraStatusBar1.Location = new Point(0, 683);
            this.ultraStatusBar1.Name = "ultraStatusBar1";
            ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            this.ultraStatusBar1.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] { ultraStatusPanel1 });
            this.ultraStatusBar1.Size = new Size(1028, 23);
            this.ultraStatusBar1.TabIndex = 8;
            this.ultraStatusBar1.Text = "ultraStatusBar1";
            // 
            // toolStripButtonDeleteSelected
            // 
            this.toolStripButtonDeleteSelected.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButtonDeleteSelected.Enabled = false;
            this.toolStripButtonDeleteSelected.Image = ((Image)(resources.GetObject("toolStripButtonDeleteSelected.Image")));
            this.toolStripButtonDeleteSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDeleteSelected.Name = "toolStripButtonDeleteSelected";
            this.toolStripButtonDeleteSelected.Size = new Size(126, 22);
            this.toolStripButtonDeleteSelected.Text = "Delete Selected Songs";
            this.toolStripButtonDeleteSelected.Click += new EventHandler(this.toolStripButtonDeleteSelected_Click);
            // 
            // FrmSetListEditor
            // 
            this.AutoScaleDimensions = new SizeF(96.0f, 96.0f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(1028, 706);
            this.Controls.Add(this.SplitContainer1);
            this.Controls.Add(this.ToolStrip3);
            this.Controls.Add(this.ultraStatusBar1);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmSetListEditor";
            this.Text = "Playlistl Editor";
            this.FormClosing += new FormClosingEventHandler(frmSetListEditor_FormClosing);
            this.Load += new EventHandler(frmSetListEditor_Load);
            this.Shown += new EventHandler(this.FrmSetListEditor_Shown);
            this.SplitContainer1.Panel1.ResumeLayout(false);
            this.SplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)SplitContainer1).EndInit();
            SplitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)iGridSets).EndInit();
            TabChannelSettings.ResumeLayout(false);
            TabPage2.ResumeLayout(false);
            TabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)iGridResults).EndInit();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            TabPage1.ResumeLayout(false);
            FlowLayoutPanelSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)UltraCheckEditorSeasonal).EndInit();
            ((System.ComponentModel.ISupportInitialize)UltraCheckEditorTime).EndInit();
            ((System.ComponentModel.ISupportInitialize)UltraCheckEditorDay).EndInit();
            GroupBoxYesterdayRules.ResumeLayout(false);
            GroupBoxYesterdayRules.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)YesterdaySongMinutes).EndInit();
            ((System.ComponentModel.ISupportInitialize)YesterdayArtistMinutes).EndInit();
            GroupBoxLastPlaySongRules.ResumeLayout(false);
            GroupBoxLastPlaySongRules.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)LastPlayDaysMinutes).EndInit();
            ((System.ComponentModel.ISupportInitialize)LastPlayDays).EndInit();
            ToolStrip3.ResumeLayout(false);
            ToolStrip3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)ultraStatusBar1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region This is code which isn't autogenerated

        private readonly NLog.Logger _logger;

        private Database.Model.channel _loadedChannelId;

        public FrmSetListEditor()
        {
            _logger = NLog.LogManager.GetLogger("Channel Editor");
            InitializeComponent();
        }

        private void ConfigureSetGrid()
        {
            var colId = iGridSets.Cols.Add("ID", "");
            colId.Width = 0;
            colId.Visible = false;
            colId.MaxWidth = 0;
            colId.CellStyle.TypeFlags = iGCellTypeFlags.ReadOnly;

            var colSetList = iGridSets.Cols.Add("Name", "Name");
            colSetList.Width = 200;
            colSetList.CellStyle.TypeFlags = iGCellTypeFlags.None;

            iGridSets.SelectionMode = iGSelectionMode.One;
            iGridSets.ReadOnly = false;

            iGridSets.DefaultRow.Height = iGridSets.GetPreferredRowHeight(true, false);
            iGridSets.RowMode = true;
            iGridSets.GridLines.Mode = iGGridLinesMode.Default;

            Tools.GridLayout.Load_Grid_Settings(iGridSets);
        }

        private void LoadChannels()
        {
            using (DbConnection conn = Database.DatabaseConnection.GetConnection())
            {
                if (Database.DatabaseConnection.OpenConnection(conn) == true)
                {
                    using (DbCommand command = conn.CreateCommand())
                    {
                        command.CommandText =
                            "SELECT Id, Name FROM channel WHERE ID <> '00000000-0000-0000-0000-000000000000' ORDER BY Name ASC";

                        iGridSets.FillWithData(command, true);
                        iGridSets.Sort();
                    }
                }
            }

            if (iGridSets.Rows.Count > 0)
            {
                iGridSets.Rows[0].Selected = true;
            }
        }

        private void SetupGrid()
        {
            var colId = iGridResults.Cols.Add("ID", "Song ID", 0);
            colId.Visible = false;
            colId.MaxWidth = 0;
            iGridResults.Cols.Add("Title", "Title", 200);
            iGridResults.Cols.Add("Artist1", "Artist 1", 200);
            iGridResults.Cols.Add("Artist2", "Artist 2", 200);
            iGridResults.Cols.Add("Artist3", "Artist 3", 200);
            iGridResults.SelectionMode = iGSelectionMode.MultiExtended;
            iGridResults.ReadOnly = true;
            iGridResults.DefaultRow.Height = iGridResults.GetPreferredRowHeight(true, false);
            iGridResults.RowMode = true;
            iGridResults.GridLines.Mode = iGGridLinesMode.Default;
            iGridResults.SearchAsType.Mode = iGSearchAsTypeMode.MultiColumn;
            iGridResults.SearchAsType.DisplayKeyboardHint = true;
            iGridResults.SearchAsType.DisplaySearchText = true;
            // hide duplicates on artist 1
            iGridResults.MergeCellsInCols("Artist1");

            Tools.GridLayout.Load_Grid_Settings(iGridResults);
        }

        public void frmSetListEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.Settings.Default.ChannelFormSplitterDistance = SplitContainer1.SplitterDistance;
            Properties.Settings.Default.Save();

            Tools.GridLayout.Save_Grid_Settings(iGridResults);
            Tools.GridLayout.Save_Grid_Settings(iGridSets);
        }

        public void frmSetListEditor_Load(object sender, EventArgs e)
        {
            Database.CharacteristicDb.Init_Characteristics();
            SetupGrid();
            ConfigureSetGrid();
        }

        public void iGridSets_CellClick(object sender, iGCellClickEventArgs e)
        {
        }

        private void ShowSongs(Guid channelId)
        {
            using (DbConnection conn = Database.DatabaseConnection.GetConnection())
            {
                if (Database.DatabaseConnection.OpenConnection(conn) == true)
                {
                    using (DbCommand command = conn.CreateCommand())
                    {
                        command.CommandText =
                            "SELECT songs.ID, songs.Title, songs.Artist1, songs.Artist2, songs.Artist3 FROM songs\r\n\t\t\t\t\t\t\tJOIN channel_songs On songs.ID = channel_songs.fk_song_id \r\n                            WHERE fk_channel_id = @id\r\n\t\t\t\t\t\t\tORDER BY songs.Title";
                        Database.DatabaseConnection.AddParameter(command, "@ID", channelId);

                        try
                        {
                            iGridResults.FillWithData(command, true);
                            iGridResults.Sort();
                            toolStripButtonSave.Enabled = true;
                            toolStripButton1.Enabled = true;
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex, "Could not show the song grid");
                        }
                    }
                }
            }

            switch (iGridResults.Rows.Count)
            {
                case 0:
                    ultraStatusBar1.Panels[0].Text = ("No songs found in channel");
                    break;
                case 1:
                    ultraStatusBar1.Panels[0].Text = ("1 song found in channel");
                    break;
                default:
                    ultraStatusBar1.Panels[0].Text = string.Format("{0} songs found in channel", iGridResults.Rows.Count);
                    break;
            }
        }

        private void SaveSongs(Guid channelId)
        {
            Database.DBRoutines.DeleteAllSongsInChannel(channelId);

            var songs = new List<Guid>(iGridResults.Rows.Count);
            songs.AddRange(iGridResults.Rows.Cast<iGRow>().Select(myRow => (Guid)myRow.Cells["ID"].Value));

            Database.DBRoutines.UpdateChannelSongs(channelId, songs);
        }

        private void LastPlayDaysMinutes_Scroll(object sender, EventArgs e)
        {
            ToolTip1.SetToolTip((Control)sender, $"{LastPlayDaysMinutes.Value} minutes");
        }

        private void YesterdayArtistMinutes_Scroll(object sender, EventArgs e)
        {
            ToolTip1.SetToolTip((Control)sender, $"{YesterdayArtistMinutes.Value} minutes");
        }

        private void LastPlayDays_Scroll(object sender, EventArgs e)
        {
            ToolTip1.SetToolTip(LastPlayDays, $"{LastPlayDays.Value} days");
        }

        private void YesterdaySongMinutes_Scroll(object sender, EventArgs e)
        {
            ToolTip1.SetToolTip((Control)sender, $"{YesterdaySongMinutes.Value} minutes");
        }

        private void FrmSetListEditor_Shown(object sender, EventArgs e)
        {
            SplitContainer1.SplitterDistance = Properties.Settings.Default.ChannelFormSplitterDistance;
            LoadChannels();
        }

        private void iGridResults_CellDoubleClick_1(object sender, iGCellDoubleClickEventArgs e)
        {
            // open song editor for the song
            using (var f = new AudioEditor())
            {
                f.SongId = (Guid)iGridResults.Cells[e.RowIndex, 0].Value;
                f.ShowDialog(this);
            }
        }

        private void iGridSets_SelectionChanged_1(object sender, EventArgs e)
        {
            if (iGridSets.SelectedRows.Count == 0)
            {
                return;
            }

            Guid setListID = (Guid)iGridSets.Rows[iGridSets.SelectedRows[0].Index].Cells[0].Value;

            ShowSongs(setListID);

            Database.Model.channel requestedChannel = Database.DBRoutines.Select_Channel(setListID);

            if (requestedChannel == null)
            {
                return;
            }

            _loadedChannelId = requestedChannel;

            CharacteristicSettings1.MaxSequence = requestedChannel.setAttrib_1_amount;
            CharacteristicSettings1.Breakable = !requestedChannel.setAttrib_1_breakable;
            CharacteristicSettings1.CharacteristicName = Database.CharacteristicDb.Select_Characteristic_Name(1);
            CharacteristicSettings2.MaxSequence = requestedChannel.setAttrib_2_amount;
            CharacteristicSettings2.Breakable = !requestedChannel.setAttrib_2_breakable;
            CharacteristicSettings2.CharacteristicName = Database.CharacteristicDb.Select_Characteristic_Name(2);
            CharacteristicSettings3.MaxSequence = requestedChannel.setAttrib_3_amount;
            CharacteristicSettings3.Breakable = !requestedChannel.setAttrib_3_breakable;
            CharacteristicSettings3.CharacteristicName = Database.CharacteristicDb.Select_Characteristic_Name(3);
            CharacteristicSettings4.MaxSequence = requestedChannel.setAttrib_4_amount;
            CharacteristicSettings4.Breakable = !requestedChannel.setAttrib_4_breakable;
            CharacteristicSettings4.CharacteristicName = Database.CharacteristicDb.Select_Characteristic_Name(4);
            UltraCheckEditorSeasonal.Checked = requestedChannel.seasonalRestriction_breakable;
            UltraCheckEditorDay.Checked = requestedChannel.dayRestrictions_breakable;
            UltraCheckEditorTime.Checked = requestedChannel.timeRestrictions_breakable;
            RuleYesterdayArtistActive.Checked = requestedChannel.yesterday_artist_rule_on;
            RuleYesterdaySongActive.Checked = requestedChannel.yesterday_song_rule_on;
            RuleLastPlaySongActive.Checked = requestedChannel.last_play_song_rule_on;
            YesterdayArtistMinutes.Value = requestedChannel.yesterday_artist_rule_mins;
            YesterdaySongMinutes.Value = requestedChannel.yesterday_song_rule_mins;
            LastPlayDays.Value = requestedChannel.last_play_song_rule_days;
            LastPlayDaysMinutes.Value = requestedChannel.last_play_song_rule_mins;
        }

        private void ButtonSaveChannel_Click_1(object sender, EventArgs e)
        {
            if (_loadedChannelId == null)
            {
                return;
            }

            _loadedChannelId.setAttrib_1_amount = CharacteristicSettings1.MaxSequence;
            _loadedChannelId.setAttrib_1_breakable = !CharacteristicSettings1.Breakable;
            _loadedChannelId.setAttrib_2_amount = CharacteristicSettings2.MaxSequence;
            _loadedChannelId.setAttrib_2_breakable = !CharacteristicSettings2.Breakable;
            _loadedChannelId.setAttrib_3_amount = CharacteristicSettings3.MaxSequence;
            _loadedChannelId.setAttrib_3_breakable = !CharacteristicSettings3.Breakable;
            _loadedChannelId.setAttrib_4_amount = CharacteristicSettings4.MaxSequence;
            _loadedChannelId.setAttrib_4_breakable = !CharacteristicSettings4.Breakable;
            _loadedChannelId.seasonalRestriction_breakable = UltraCheckEditorSeasonal.Checked;
            _loadedChannelId.dayRestrictions_breakable = UltraCheckEditorDay.Checked;
            _loadedChannelId.timeRestrictions_breakable = UltraCheckEditorTime.Checked;
            _loadedChannelId.yesterday_artist_rule_on = RuleYesterdayArtistActive.Checked;
            _loadedChannelId.yesterday_song_rule_on = RuleYesterdaySongActive.Checked;
            _loadedChannelId.last_play_song_rule_on = RuleLastPlaySongActive.Checked;
            _loadedChannelId.yesterday_artist_rule_mins = YesterdayArtistMinutes.Value;
            _loadedChannelId.yesterday_song_rule_mins = YesterdaySongMinutes.Value;
            _loadedChannelId.last_play_song_rule_days = LastPlayDays.Value;
            _loadedChannelId.last_play_song_rule_mins = LastPlayDaysMinutes.Value;

            Database.DBRoutines.Save_Channel(_loadedChannelId);
        }

        private void ToolStripButtonAddChannel_Click_1(object sender, EventArgs e)
        {
            iGRow row = iGridSets.Rows.Add();

            var newChannelId = Guid.NewGuid();

            row.Cells["Id"].Value = newChannelId;
            row.Cells["Name"].Value = "New Channel";

            Database.Model.channel newIChannel = new Database.Model.channel {Name = "New Channel", Id = newChannelId};

            Database.DBRoutines.Insert_Channel(newIChannel.Id, newIChannel.Name);
        }

        private void ToolStripButtonRemoveChannel_Click_1(object sender, EventArgs e)
        {
            if (iGridSets.SelectedRows.Count != 1)
            {
                return;
            }
            if (MessageBox.Show($"Delete channel '{_loadedChannelId.Name}'?", "Delete?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) !=
                DialogResult.Yes)
            {
                return;
            }
            Database.DBRoutines.Delete_Channel(_loadedChannelId.Id);
            iGridSets.Rows.RemoveAt(iGridSets.SelectedRows[0].Index);
            if (iGridSets.Rows.Count > 0)
            {
                iGridSets.SetCurRow(0);
            }
        }

        private void iGridSets_AfterCommitEdit_1(object sender, iGAfterCommitEditEventArgs e)
        {
            _loadedChannelId.Name = (string)iGridSets.Cells[e.RowIndex, "Name"].Value;
            Database.DBRoutines.Save_Channel(_loadedChannelId);
        }

        private void iGridSets_Click(object sender, EventArgs e)
        {
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            var f = new DialogPopupLibrary();

            if (f.ShowDialog() == DialogResult.OK)
            {
                foreach (iGRow x in f.IGrid1.SelectedRows)
                {
                    var newRow = iGridResults.Rows.Add();
                    newRow.Cells["ID"].Value = x.Cells["Id"].Value;
                    newRow.Cells["Title"].Value = x.Cells["Title"].Value;
                    newRow.Cells["Artist1"].Value = x.Cells["Artist1"].Value;
                    newRow.Cells["Artist2"].Value = x.Cells["Artist2"].Value;
                    newRow.Cells["Artist3"].Value = x.Cells["Artist3"].Value;
                }
            }
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            SaveSongs(_loadedChannelId.Id);
        }

        private void DeleteSelectedSongs()
        {
            var rows = new List<int>(iGridResults.SelectedRows.Count);
            foreach (iGRow row in iGridResults.SelectedRows)
            {
                rows.Add(row.Index);
            }

            int count = 0;
            foreach (int i in rows)
            {
                iGridResults.Rows.RemoveAt(i - count);
                count++;
            }
        }

        private void iGridResults_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedSongs();
            }
        }

        private void iGridResults_Click(object sender, EventArgs e)
        {
        }

        private void iGridResults_SelectionChanged(object sender, EventArgs e)
        {
            toolStripButtonDeleteSelected.Enabled = iGridResults.SelectedRows.Count > 0;
        }

        private void toolStripButtonDeleteSelected_Click(object sender, EventArgs e)
        {
            DeleteSelectedSongs();
        }

        #endregion        
    }
}
