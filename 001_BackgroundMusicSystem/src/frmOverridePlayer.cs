/*
 * Lets an operator keep override playlists in the database and play one to a chosen set of zones.
 * A channel (override_channel) holds ordered songs (override_channel_songs), which can be edited
 * by adding, deleting and dragging rows. Launch builds a decoding float mixer, splits it into the
 * zone mixers of the selected zones on this machine, fades the regular zone players and publishes
 * a start message. StartPlayback then feeds songs into the mixer on two alternating decks, whose
 * files reach BASS through user file callbacks. BASS sync callbacks at each song's mix point and
 * end queue the next song on the thread pool, and a stop fades the mixer out and then frees it and
 * closes the form. A configuration set through PreloadSettings_And_Play before the form loads
 * makes Load pick the playlist and zones and start at once.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using BackgroundMusicSystem.Audio;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Database.Model;
using BackgroundMusicSystem.Encryption;
using BackgroundMusicSystem.File_Handling;
using BackgroundMusicSystem.License;
using BackgroundMusicSystem.Tools;
using BackgroundMusicSystem.Tools.FormMetrics;
using EasyNetQ;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using EvteRio.Windows.iGridLib;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Fx;
using Un4seen.Bass.AddOn.Mix;
using Un4seen.Bass.Misc;
using Convert = System.Convert;
using File = BackgroundMusicSystem.Encryption.File;

#endregion

namespace BackgroundMusicSystem
{
    /// <summary>
    /// State here is shared between the UI thread, BASS sync callbacks and thread-pool work items,
    /// so UI updates from the latter go through Invoke or SafeInvoke.
    /// </summary>
    public class frmOverridePlayer : Form
    {
        /// <summary>
        /// These delegates are used with Control.Invoke so that calls made on BASS or thread-pool
        /// threads run on the form's UI thread.
        /// </summary>
        private delegate void CloseFormCallback();

        private delegate void ColourItemCallback(int item, Color colour);

        private delegate void FadeZonePlayersDel(bool bFadeOut);

        private delegate void SetButtonCallback(bool bEnabled);

        #region Class variables

        /// <summary>
        /// The logger name "Override Player" tags every entry this form writes.
        /// </summary>
        private readonly NLog.Logger _logger = NLog.LogManager.GetLogger("Override Player");

        /// <summary>
        /// Stream handle of each deck; index 0 and 1 match lHandleID, and the same index is passed
        /// to BASS as the user value of file and sync callbacks.
        /// </summary>
        private int[] lOutputHandle = new int[2];
        /// <summary>
        /// Per-deck value that OutroSyncProc and EndSyncProc reset to 0.
        /// </summary>
        private int[] lOutroSyncHdl = new int[2];
        /// <summary>
        /// Per-deck flag: StartPlayback sets it false once a song is mixed in, and OutroSyncProc
        /// sets it true when it has started the next song, so the later end sync of that deck does
        /// not start another one.
        /// </summary>
        private bool[] bHasMixedOK = new bool[2];
        /// <summary>
        /// Per-deck value that EndSyncProc resets to 0.
        /// </summary>
        private int[] lEndSyncHdl = new int[2];

        /// <summary>
        /// Source file stream of each deck, read by the BASS file callbacks through the deck index
        /// in their user pointer; null means the deck has no open file.
        /// </summary>
        private Stream[] _fs = new Stream[2];
        /// <summary>
        /// SliderSyncProc frees every non-zero handle among the first LicensedZoneCount entries and
        /// sets it back to 0.
        /// </summary>
        private int[] _streamHandle = new int[33];

        /// <summary>
        /// One gain and one mono DSP object per deck, created by InitAudioSyncs.
        /// </summary>
        private DSP_Gain[] gainDSP = new DSP_Gain[2];
        private DSP_Mono[] monoDSP = new DSP_Mono[2];

        #region Audio variables

        /// <summary>
        /// Deck in use: -1 before the first song, then StartPlayback toggles it between 0 and 1 for
        /// each song it tries.
        /// </summary>
        private int lHandleID;
        /// <summary>
        /// Decoding mixer that every song is added to and that feeds the zone mixers through
        /// splits; 0 if creation failed and -1 if creation threw.
        /// </summary>
        private int _overrideMixerHandle;

        /// <summary>
        /// The sync delegates live in fields so they stay referenced while BASS holds them; a
        /// delegate passed to native code and then collected by the garbage collector would leave
        /// BASS calling freed memory.
        /// </summary>
        private SYNCPROC MySyncProc_Outro;
        private SYNCPROC MySyncProc;
        private SYNCPROC MySyncProc_Slider;
        private SYNCPROC MySyncProc_Position;
        /// <summary>
        /// Grid row of the next song to try; StartPlayback advances it past every song it plays or
        /// skips.
        /// </summary>
        private int iPlaybackListIndex;

        #endregion

        #region Form variables

        /// <summary>
        /// Zone player form taken from the MDI parent at load; null when that lookup failed, in
        /// which case FadeZonePlayers does nothing.
        /// </summary>
        private frmZonePlayers frmPlayers;

        /// <summary>
        /// Drop destination row found by DragOver, read by Paint, DragDrop and ClearHighlightItem;
        /// -1 means no valid destination.
        /// </summary>
        private int fDstIndex;

        /// <summary>
        /// Channel whose songs are in the grid; set by loadOverridePlaylist and sent as channelId
        /// in start and stop messages.
        /// </summary>
        private Guid SelectedPlaybackChannel;

        #endregion

        #region New setup

        /// <summary>
        /// Settings received from another machine; _preLoadedConfig tells Load to apply them and
        /// keeps Send_Network_Command from publishing them again.
        /// </summary>
        private BackgroundMusicSystem.Tools.OverrideMessage _preLoadedSettings;
        private bool _preLoadedConfig;
        private DSP_PeakLevelMeter _peakLevelMeter;
        /// <summary>
        /// Holds the file callback set in a field so BASS can keep calling it for as long as a user
        /// file stream is alive.
        /// </summary>
        private BASS_FILEPROCS _myStreamCreateUser;

        #endregion

        #endregion

        #region Form controls

        internal iGrid IGrid1;
        internal ImageList ImageList1;
        internal iGrid iGridZones;
        internal iGCellStyle IGrid2DefaultCellStyle;
        internal iGColHdrStyle IGrid2DefaultColHdrStyle;
        internal iGCellStyle IGrid2RowTextColCellStyle;
        internal CheckBox chkAllZones;
        internal UI.PeakMeter PeakMeterRight;
        internal UI.PeakMeter PeakMeterLeft;
        internal Infragistics.Win.Misc.UltraButton btnDeletePlaylist;
        internal Infragistics.Win.Misc.UltraButton btnCreateNewPlaylist;
        internal Infragistics.Win.Misc.UltraButton btnLaunch;
        internal Infragistics.Win.Misc.UltraLabel UltraLabel1;
        internal Infragistics.Win.Misc.UltraLabel UltraLabel2;
        internal Infragistics.Win.Misc.UltraButton btnAddSong;
        internal Infragistics.Win.Misc.UltraButton btnDeleteSong;
        internal Infragistics.Win.UltraWinEditors.UltraComboEditor UltraComboChannels;
        internal TableLayoutPanel TableLayoutPanel1;
        internal Panel Panel1;
        internal Panel Panel2;
        internal Panel Panel3;
        internal Panel Panel4;
        private IContainer components;

        #endregion

        /// <summary>
        /// Only builds the controls; the grids and playlist list are filled in
        /// frmOverridePlayer_Load.
        /// </summary>
        public frmOverridePlayer()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer component container before the base form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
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
        /// Lays out a one-column table of four rows: a fixed 100-pixel row for the playlist picker
        /// and its buttons, a stretching row for the song grid, a fixed 205-pixel row for zone
        /// selection and Launch, and a fixed 52-pixel row for the left and right peak meters. The
        /// Tag set on btnLaunch here is the string "0"; Load replaces it with an int through
        /// SetButtonsStatus, which is the type btnLaunch_Click casts to.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(frmOverridePlayer));
            IGrid1 = new iGrid();
            ImageList1 = new ImageList(components);
            iGridZones = new iGrid();
            chkAllZones = new CheckBox();
            btnDeletePlaylist = new Infragistics.Win.Misc.UltraButton();
            btnCreateNewPlaylist = new Infragistics.Win.Misc.UltraButton();
            btnLaunch = new Infragistics.Win.Misc.UltraButton();
            UltraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            UltraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            btnAddSong = new Infragistics.Win.Misc.UltraButton();
            btnDeleteSong = new Infragistics.Win.Misc.UltraButton();
            UltraComboChannels = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            TableLayoutPanel1 = new TableLayoutPanel();
            Panel1 = new Panel();
            Panel2 = new Panel();
            Panel3 = new Panel();
            Panel4 = new Panel();
            IGrid2DefaultCellStyle = new iGCellStyle(true);
            IGrid2DefaultColHdrStyle = new iGColHdrStyle(true);
            PeakMeterLeft = new UI.PeakMeter();
            PeakMeterRight = new UI.PeakMeter();
            IGrid2RowTextColCellStyle = new iGCellStyle(true);
            ((ISupportInitialize) IGrid1).BeginInit();
            ((ISupportInitialize) iGridZones).BeginInit();
            ((ISupportInitialize) UltraComboChannels).BeginInit();
            TableLayoutPanel1.SuspendLayout();
            Panel1.SuspendLayout();
            Panel2.SuspendLayout();
            Panel3.SuspendLayout();
            Panel4.SuspendLayout();
            SuspendLayout();
            // 
            // IGrid1
            // 
            IGrid1.AllowDrop = true;
            IGrid1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            IGrid1.Header.Height = 16;
            IGrid1.ImageList = ImageList1;
            IGrid1.Location = new Point(3, 3);
            IGrid1.Name = "IGrid1";
            IGrid1.Size = new Size(696, 240);
            IGrid1.TabIndex = 11;
            IGrid1.StartDragCell += IGrid1_StartDragCell;
            IGrid1.DragDrop += IGrid1_DragDrop;
            IGrid1.DragOver += IGrid1_DragOver;
            IGrid1.DragLeave += IGrid1_DragLeave;
            IGrid1.Paint += IGrid1_Paint;
            IGrid1.KeyDown += IGrid1_KeyDown;
            // 
            // ImageList1
            // 
            ImageList1.ImageStream = (ImageListStreamer) resources.GetObject("ImageList1.ImageStream");
            ImageList1.TransparentColor = Color.Transparent;
            ImageList1.Images.SetKeyName(0, "Sound16.png");
            ImageList1.Images.SetKeyName(1, "Tick.png");
            ImageList1.Images.SetKeyName(2, "Warning.png");
            ImageList1.Images.SetKeyName(3, "Play Circle.png");
            // 
            // iGridZones
            // 
            iGridZones.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            iGridZones.DefaultCol.CellStyle = IGrid2DefaultCellStyle;
            iGridZones.DefaultCol.ColHdrStyle = IGrid2DefaultColHdrStyle;
            iGridZones.Header.Height = 16;
            iGridZones.Location = new Point(3, 37);
            iGridZones.Name = "iGridZones";
            iGridZones.Size = new Size(691, 122);
            iGridZones.TabIndex = 16;
            iGridZones.Click += iGridZones_Click;
            // 
            // chkAllZones
            // 
            chkAllZones.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            chkAllZones.AutoSize = true;
            chkAllZones.CheckAlign = ContentAlignment.MiddleRight;
            chkAllZones.Location = new Point(624, 5);
            chkAllZones.Name = "chkAllZones";
            chkAllZones.Size = new Size(70, 17);
            chkAllZones.TabIndex = 17;
            chkAllZones.Text = "All Zones";
            chkAllZones.UseVisualStyleBackColor = true;
            chkAllZones.CheckedChanged += chkAllZones_CheckedChanged;
            // 
            // btnDeletePlaylist
            // 
            btnDeletePlaylist.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnDeletePlaylist.Location = new Point(446, 68);
            btnDeletePlaylist.Margin = new Padding(1);
            btnDeletePlaylist.Name = "btnDeletePlaylist";
            btnDeletePlaylist.Size = new Size(124, 25);
            btnDeletePlaylist.TabIndex = 21;
            btnDeletePlaylist.Text = "Delete Playlist";
            btnDeletePlaylist.Click += btnDeletePlaylist_Click;
            // 
            // btnCreateNewPlaylist
            // 
            btnCreateNewPlaylist.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCreateNewPlaylist.Location = new Point(573, 68);
            btnCreateNewPlaylist.Margin = new Padding(1);
            btnCreateNewPlaylist.Name = "btnCreateNewPlaylist";
            btnCreateNewPlaylist.Size = new Size(124, 25);
            btnCreateNewPlaylist.TabIndex = 22;
            btnCreateNewPlaylist.Text = "Create New Playlist";
            btnCreateNewPlaylist.Click += btnCreateNewPlaylist_Click;
            // 
            // btnLaunch
            // 
            btnLaunch.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnLaunch.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Bold | FontStyle.Underline,
                GraphicsUnit.Point, 0);
            btnLaunch.Location = new Point(3, 163);
            btnLaunch.Margin = new Padding(1);
            btnLaunch.Name = "btnLaunch";
            btnLaunch.Size = new Size(691, 34);
            btnLaunch.TabIndex = 23;
            btnLaunch.Tag = "0";
            btnLaunch.Text = "Launch";
            btnLaunch.Click += btnLaunch_Click;
            // 
            // UltraLabel1
            // 
            UltraLabel1.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            UltraLabel1.Location = new Point(1, 1);
            UltraLabel1.Margin = new Padding(1);
            UltraLabel1.Name = "UltraLabel1";
            UltraLabel1.Size = new Size(141, 27);
            UltraLabel1.TabIndex = 24;
            UltraLabel1.Text = "Select Playlist";
            // 
            // UltraLabel2
            // 
            UltraLabel2.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            UltraLabel2.Location = new Point(3, 5);
            UltraLabel2.Margin = new Padding(1);
            UltraLabel2.Name = "UltraLabel2";
            UltraLabel2.Size = new Size(139, 27);
            UltraLabel2.TabIndex = 25;
            UltraLabel2.Text = "Select Zones";
            // 
            // btnAddSong
            // 
            btnAddSong.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnAddSong.Enabled = false;
            btnAddSong.Location = new Point(572, 247);
            btnAddSong.Margin = new Padding(1);
            btnAddSong.Name = "btnAddSong";
            btnAddSong.Size = new Size(124, 24);
            btnAddSong.TabIndex = 26;
            btnAddSong.Text = "Add song";
            btnAddSong.Click += btnAddSong_Click;
            // 
            // btnDeleteSong
            // 
            btnDeleteSong.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnDeleteSong.Location = new Point(446, 247);
            btnDeleteSong.Margin = new Padding(1);
            btnDeleteSong.Name = "btnDeleteSong";
            btnDeleteSong.Size = new Size(124, 24);
            btnDeleteSong.TabIndex = 27;
            btnDeleteSong.Text = "Delete item";
            btnDeleteSong.Click += btnDeleteSong_Click;
            // 
            // UltraComboChannels
            // 
            UltraComboChannels.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            UltraComboChannels.Location = new Point(1, 30);
            UltraComboChannels.Margin = new Padding(1);
            UltraComboChannels.Name = "UltraComboChannels";
            UltraComboChannels.Size = new Size(695, 21);
            UltraComboChannels.TabIndex = 28;
            UltraComboChannels.ValueChanged += UltraComboChannels_ValueChanged;
            // 
            // TableLayoutPanel1
            // 
            TableLayoutPanel1.ColumnCount = 1;
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            TableLayoutPanel1.Controls.Add(Panel1, 0, 0);
            TableLayoutPanel1.Controls.Add(Panel2, 0, 1);
            TableLayoutPanel1.Controls.Add(Panel3, 0, 2);
            TableLayoutPanel1.Controls.Add(Panel4, 0, 3);
            TableLayoutPanel1.Dock = DockStyle.Fill;
            TableLayoutPanel1.Location = new Point(0, 0);
            TableLayoutPanel1.Name = "TableLayoutPanel1";
            TableLayoutPanel1.RowCount = 4;
            TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 100f));
            TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 205f));
            TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 52f));
            TableLayoutPanel1.Size = new Size(703, 636);
            TableLayoutPanel1.TabIndex = 29;
            // 
            // Panel1
            // 
            Panel1.Controls.Add(UltraComboChannels);
            Panel1.Controls.Add(btnDeletePlaylist);
            Panel1.Controls.Add(UltraLabel1);
            Panel1.Controls.Add(btnCreateNewPlaylist);
            Panel1.Dock = DockStyle.Fill;
            Panel1.Location = new Point(3, 3);
            Panel1.Name = "Panel1";
            Panel1.Size = new Size(697, 94);
            Panel1.TabIndex = 0;
            // 
            // Panel2
            // 
            Panel2.Controls.Add(IGrid1);
            Panel2.Controls.Add(btnDeleteSong);
            Panel2.Controls.Add(btnAddSong);
            Panel2.Dock = DockStyle.Fill;
            Panel2.Location = new Point(3, 103);
            Panel2.Name = "Panel2";
            Panel2.Size = new Size(697, 273);
            Panel2.TabIndex = 1;
            // 
            // Panel3
            // 
            Panel3.Controls.Add(iGridZones);
            Panel3.Controls.Add(UltraLabel2);
            Panel3.Controls.Add(chkAllZones);
            Panel3.Controls.Add(btnLaunch);
            Panel3.Dock = DockStyle.Fill;
            Panel3.Location = new Point(3, 382);
            Panel3.Name = "Panel3";
            Panel3.Size = new Size(697, 199);
            Panel3.TabIndex = 2;
            // 
            // Panel4
            // 
            Panel4.BackColor = SystemColors.ControlDarkDark;
            Panel4.Controls.Add(PeakMeterLeft);
            Panel4.Controls.Add(PeakMeterRight);
            Panel4.Dock = DockStyle.Fill;
            Panel4.Location = new Point(3, 587);
            Panel4.Name = "Panel4";
            Panel4.Size = new Size(697, 46);
            Panel4.TabIndex = 3;
            // 
            // PeakMeterLeft
            // 
            PeakMeterLeft.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            PeakMeterLeft.Location = new Point(0, 5);
            PeakMeterLeft.Name = "PeakMeterLeft";
            PeakMeterLeft.Orientation = UI.PeakMeter.OrientationStyle.Horizontal_LeftToRight;
            PeakMeterLeft.Preset = UI.PeakMeter.LayoutPresets.Custom;
            PeakMeterLeft.ShowLevelText = true;
            PeakMeterLeft.ShowMarkers = UI.PeakMeter.ShowMarkerStyle.BothSides;
            PeakMeterLeft.Size = new Size(697, 15);
            PeakMeterLeft.TabIndex = 19;
            PeakMeterLeft.ValueDB = -999d;
            PeakMeterLeft.ValueFloat = 0f;
            // 
            // PeakMeterRight
            // 
            PeakMeterRight.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            PeakMeterRight.Location = new Point(0, 25);
            PeakMeterRight.Name = "PeakMeterRight";
            PeakMeterRight.Orientation = UI.PeakMeter.OrientationStyle.Horizontal_LeftToRight;
            PeakMeterRight.Preset = UI.PeakMeter.LayoutPresets.Custom;
            PeakMeterRight.ShowLevelText = true;
            PeakMeterRight.ShowMarkers = UI.PeakMeter.ShowMarkerStyle.BothSides;
            PeakMeterRight.Size = new Size(697, 15);
            PeakMeterRight.TabIndex = 18;
            PeakMeterRight.ValueDB = -999d;
            PeakMeterRight.ValueFloat = 0f;
            // 
            // frmOverridePlayer
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(703, 636);
            Controls.Add(TableLayoutPanel1);
            Icon = (Icon) resources.GetObject("$this.Icon");
            Name = "frmOverridePlayer";
            Text = "Override Player";
            FormClosing += frmOverridePlayer_FormClosing;
            FormClosed += frmOverridePlayer_FormClosed;
            Load += frmOverridePlayer_Load;
            Shown += frmOverridePlayer_Shown;
            ((ISupportInitialize) IGrid1).EndInit();
            ((ISupportInitialize) iGridZones).EndInit();
            ((ISupportInitialize) UltraComboChannels).EndInit();
            TableLayoutPanel1.ResumeLayout(false);
            Panel1.ResumeLayout(false);
            Panel1.PerformLayout();
            Panel2.ResumeLayout(false);
            Panel3.ResumeLayout(false);
            Panel3.PerformLayout();
            Panel4.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Public way to stop the override: it starts the fade-out that ends with the mixer being
        /// freed and the form closed, and sends no stop message on the bus.
        /// </summary>
        public void CloseOverride()
        {
            Stop_The_Player();
        }

        #region properties

        /// <summary>
        /// Write-only; it must be set before the form loads, since only frmOverridePlayer_Load
        /// reads the stored settings to select the playlist and zones and start playback.
        /// </summary>
        public BackgroundMusicSystem.Tools.OverrideMessage PreloadSettings_And_Play
        {
            set
            {
                // must have zones and playlistID available
                _preLoadedSettings = value;
                // Also suppresses the start message in Send_Network_Command, so a player started
                // from a received message does not broadcast it again.
                _preLoadedConfig = true;

                // The value must not be null, as its OriginComputer is read right away.
                _logger.Debug("Override player has been pre-loaded with a configuration from {0}",
                    _preLoadedSettings.OriginComputer);
            }
        }

        #endregion

        #region IGrid setup, data loading and saving.

        /// <summary>
        /// Builds the song grid columns. The hidden Id, songId and position columns carry keys used
        /// elsewhere in this form: Id by DeleteSelectedSongs, songId by StartPlayback, the drag
        /// handlers and SaveChannel.
        /// </summary>
        private void setupGrid()
        {
            IGrid1.Cols.Clear();

            var iCol = IGrid1.Cols.Add("Id", "ID");
            iCol.Visible = false;
            iCol.MaxWidth = 0;

            var iCol2 = IGrid1.Cols.Add("songId", "Song Id");
            iCol2.Visible = false;
            iCol2.MaxWidth = 0;

            var iCol3 = IGrid1.Cols.Add("position", "Order");
            iCol3.Visible = false;
            iCol3.MaxWidth = 0;

            IGrid1.Cols.Add("Title", "Title", 180);
            IGrid1.Cols.Add("Artist1", "Artist", 170);

            // Multiple row selection lets DeleteSelectedSongs remove several songs at once.
            IGrid1.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.MultiExtended;
            IGrid1.ReadOnly = true;
            IGrid1.ImageList = ImageList1;
            IGrid1.RowMode = true;
            IGrid1.DefaultRow.Height = IGrid1.GetPreferredRowHeight(true, true);
            IGrid1.GridLines.Mode = EvteRio.Windows.iGridLib.iGGridLinesMode.Horizontal;
            IGrid1.Header.AllowPress = false;


            // Columns size to both header and cell text, so Title and Artist widen to fit their
            // contents.
            IGrid1.AutoWidthColMode = EvteRio.Windows.iGridLib.iGAutoWidthColMode.HeaderAndCells;
            IGrid1.AutoResizeCols = true;
        }

        /// <summary>
        /// Guid.Empty leaves the combo's selection to whatever the rebinding gives.
        /// </summary>
        private void loadOverrideList()
        {
            loadOverrideList(Guid.Empty);
        }

        /// <summary>
        /// Binds the playlist combo to all channels sorted by name, showing Name and holding Id as
        /// the value. If the connection does not open, no adapter is available or the fill throws,
        /// the combo keeps its previous binding; a fill error is only logged.
        /// </summary>
        private void loadOverrideList(Guid channelToSelect)
        {
            var strSQL = "SELECT Id, Name FROM override_channel ORDER BY Name ASC";

            using (var cnn = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(cnn))
                {
                    var dbFactory = DatabaseConnection.GetFactory();

                    using (var cmd = cnn.CreateCommand())
                    {
                        cmd.CommandText = strSQL;

                        using (var da = dbFactory.CreateDataAdapter())
                        {
                            if (da != null)
                            {
                                da.SelectCommand = cmd;

                                using (var dataset = new DataSet())
                                {
                                    try
                                    {
                                        da.Fill(dataset);
                                        UltraComboChannels.DisplayMember = "Name";
                                        UltraComboChannels.ValueMember = "Id";
                                        // The DataSet is disposed when the using block ends, but
                                        // the bound DataTable remains referenced by the combo.
                                        UltraComboChannels.SetDataBinding(dataset.Tables[0], null);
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
            } // and finally shutdown the connection

            // A non-empty id selects that channel, which createNewPlaylist uses to show a playlist
            // it has just inserted.
            if (channelToSelect != Guid.Empty)
            {
                UltraComboChannels.Value = channelToSelect;
            }
        }

        /// <summary>
        /// Fills the song grid with the channel's songs in stored position order and records the
        /// channel as the one to play and announce.
        /// </summary>
        private void loadOverridePlaylist(Guid channelId)
        {
            SelectedPlaybackChannel = channelId;

            string strSQL;

            // The join drops any entry whose song no longer exists in songs, so such entries never
            // reach the grid.
            strSQL =
                @"SELECT override_channel_songs.id, songs.id as songId, songs.Title, songs.Artist1, override_channel_songs.position 
                        FROM override_channel_songs
                        JOIN songs ON songs.Id = override_channel_songs.fk_song_id
                        WHERE override_channel_songs.fk_override_channel_Id = @ChannelID
                        ORDER BY position ASC";

            using (var cnn = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(cnn))
                {
                    using (var cmd = cnn.CreateCommand())
                    {
                        cmd.CommandText = strSQL;
                        DatabaseConnection.AddParameter(cmd, "@ChannelID", channelId);
                        IGrid1.FillWithData(cmd);
                    }
                }
            }
            // The add and delete buttons are enabled even when the connection fails to open,
            // leaving the grid as it was.
            btnAddSong.Enabled = true;
            btnDeleteSong.Enabled = true;
        }

        #endregion

        #region colouring items

        /// <summary>
        /// Sets a song row's background, going through Invoke when called off the UI thread.
        /// </summary>
        private void ColourGridRow(int iRow, Color colour)
        {
            if (IGrid1.InvokeRequired)
            {
                var colCallback = new ColourItemCallback(colourItem);
                Invoke(colCallback, new object[] {iRow, colour});
            }
            else
            {
                IGrid1.Rows[iRow].CellStyle.BackColor = colour;
            }
        }

        private void colourItem(int item, Color colour)
        {
            IGrid1.Rows[item].CellStyle.BackColor = colour;
        }

        /// <summary>
        /// Marshals to the UI thread because clearAudioPlayer calls this from thread-pool work
        /// started by BASS syncs.
        /// </summary>
        private void SetButtonsStatus(bool bEnabled)
        {
            if (InvokeRequired)
            {
                var buttonCallback = new SetButtonCallback(btnStatus);
                Invoke(buttonCallback, new object[] {bEnabled});
            }
            else
            {
                btnStatus(bEnabled);
            }
        }

        /// <summary>
        /// Tag 0 means idle, so Launch starts playback; Tag 1 means playing, so the same button
        /// stops it. The playlist combo is disabled while playing so the grid being played is not
        /// swapped for another channel.
        /// </summary>
        private void btnStatus(bool bEnabled)
        {
            UltraComboChannels.Enabled = bEnabled;

            if (bEnabled)
            {
                btnLaunch.Text = "Launch!";
                btnLaunch.Tag = 0;
            }
            else
            {
                btnLaunch.Text = "Stop!";
                btnLaunch.Tag = 1;
            }
        }

        /// <summary>
        /// Called from thread-pool work items; Invoke blocks the caller until Close has run on the
        /// UI thread.
        /// </summary>
        private void CloseForm()
        {
            if (InvokeRequired)
            {
                var closeCallback = new CloseFormCallback(CloseTheForm);
                Invoke(closeCallback);
            }
            else
            {
                Close();
            }
        }

        private void CloseTheForm()
        {
            Close();
        }
      

        #endregion

        #region BASS streaming functions

        /// <summary>
        ///     This uses the very powerful BASS 'Stream system to make Stream based playback.
        /// </summary>
        /// <param name="user"></param>
        private void MyFileProcUserClose(IntPtr user)
        {
            // BASS calls this when it frees a user stream. Closing and emptying the deck slot is
            // what makes StartPlayback open a fresh file the next time that deck is used.
            if (_fs[user.ToInt32()] == null) return;

            _fs[user.ToInt32()].Close();
            _fs[user.ToInt32()] = null;
        }

        /// <summary>
        ///     This uses the very powerful BASS 'Stream system to make Stream based playback.
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        private long MyFileProcUserLength(IntPtr user)
        {
            // Reports 0 when the deck has no open file.
            if (_fs[user.ToInt32()] == null) return 0;
            return _fs[user.ToInt32()].Length;
        }

        /// <summary>
        ///     This uses the very powerful BASS 'Stream system to make Stream based playback.
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="length"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        private int MyFileProcUserRead(IntPtr buffer, int length, IntPtr user)
        {
            // BASS passes an unmanaged buffer; data is read into a managed array and copied
            // across. The count returned can be below length near the end of the file, and 0 tells
            // BASS the file has ended.
            if (_fs[user.ToInt32()] == null) return 0;

            var data = new byte[length]; // allocate data buffer
            var count = _fs[user.ToInt32()].Read(data, 0, length); // read from file
            Marshal.Copy(data, 0, buffer, count); // copy from managed to unmanaged memory
            return count;
        }

        /// <summary>
        ///     This uses the very powerful BASS 'Stream system to make Stream based playback.
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        private bool MyFileProcUserSeek(long offset, IntPtr user)
        {
            // Seeks from the start of the file; any exception, or an empty deck slot, reports
            // failure to BASS.
            if (_fs[user.ToInt32()] == null) return false;
            try
            {
                _fs[user.ToInt32()].Seek(offset, SeekOrigin.Begin);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Runs on the thread pool. The mixer is freed before the form is asked to close, so
        /// frmOverridePlayer_FormClosing sees a handle that is no longer playing and lets the close
        /// go ahead.
        /// </summary>
        private void StopOutputMixer(object param)
        {
            Bass.BASS_StreamFree(_overrideMixerHandle);

            CloseForm();
        }

        /// <summary>
        ///     This is used to signal when outbound playback is entering silence.
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="channel"></param>
        /// <param name="data"></param>
        /// <param name="user"></param>
        public void PositionSyncProc(int handle, int channel, int data, IntPtr user)
        {
            // Fired by the position sync that SetupEndOfFadeSync places on the mixer once the
            // fade-out is complete; the actual freeing and closing is queued so this BASS callback
            // returns at once.
            try
            {
                ThreadPool.QueueUserWorkItem(StopOutputMixer);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        /// <summary>
        ///     This is used to to move the song that is currently playing into the 'OutroPlaying'
        ///     state. It also passes in the next item to be played so it can be loaded correctly.
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="channel"></param>
        /// <param name="data"></param>
        /// <param name="user"></param>
        public void OutroSyncProc(int handle, int channel, int data, IntPtr user)
        {
            // One-time position sync at the mix point of a song. Marking the deck as mixed stops
            // its end sync from starting yet another song, and FadeAndPlay then fades this deck
            // and starts the next one.
            _logger.Debug(string.Format("Override Player:: OutroSyncProc called for channel {0}", channel));

            bHasMixedOK[user.ToInt32()] = true;
            lOutroSyncHdl[user.ToInt32()] = 0;
            try
            {
                ThreadPool.QueueUserWorkItem(FadeAndPlay);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        /// <summary>
        ///     This is used to signal when the currently played items as reached its intended end.
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="channel"></param>
        /// <param name="data"></param>
        /// <param name="user"></param>
        public void EndSyncProc(int handle, int channel, int data, IntPtr user)
        {
            // Runs when a deck's song reaches its end inside the mixer. If the outro sync already
            // started the next song, nothing more happens; otherwise, for example when the mix
            // point lies past the real end of the file, the next song is started here.
            _logger.Debug(string.Format("Override Player:: EndSyncProc called for channel {0}", channel));
            var playDeckId = user.ToInt32();
            lOutroSyncHdl[playDeckId] = 0;
            lEndSyncHdl[playDeckId] = 0;

            if (bHasMixedOK[playDeckId]) return;

            bHasMixedOK[playDeckId] = true;
            try
            {
                ThreadPool.QueueUserWorkItem(StartPlayback);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        /// <summary>
        ///     This is used to fade out the player
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="channel"></param>
        /// <param name="data"></param>
        /// <param name="user"></param>
        public void SliderSyncProc(int handle, int channel, int data, IntPtr user)
        {
            // A deck index means the volume slide set by FadeAndPlay on that deck has finished, so
            // only that deck's stream is stopped and freed. The value -1 tears down the whole
            // player: per-zone handles, the peak meter, the mixer, and finally the form.
            if (user.ToInt32() != -1)
            {
                try
                {
                    Bass.BASS_ChannelStop(lOutputHandle[user.ToInt32()]);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "ZonePlayer:: SliderSyncProc, ChannelStop Error");
                }

                try
                {
                    Bass.BASS_StreamFree(lOutputHandle[user.ToInt32()]);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "ZonePlayer:: SliderSyncProc, StreamFree Error");
                }
            }
            else
            {
                // Only the first LicensedZoneCount entries are visited, and slots holding 0 are
                // skipped.
                for (var i = 0; i <= LicenseSystem.LicensedZoneCount - 1; i++)
                {
                    if (_streamHandle[i] == 0) continue;

                    Bass.BASS_StreamFree(_streamHandle[i]);
                    _logger.Debug(string.Format("Override player, freeing stream {0}", _streamHandle[i]));
                    _streamHandle[i] = 0;
                }

                if (_peakLevelMeter != null) _peakLevelMeter.Stop();
                Bass.BASS_ChannelStop(_overrideMixerHandle);
                Bass.BASS_StreamFree(_overrideMixerHandle);
                CloseForm();
            }
        }

        /// <summary>
        ///     This is needed to handle audio syncing requests from the BASS audio library.
        /// </summary>
        private void InitAudioSyncs()
        {
            // Must run before InitAudioPlayer creates the file callbacks and before any sync is
            // set, since the syncs pass these field delegates to BASS.
            MySyncProc_Position = PositionSyncProc;
            MySyncProc_Outro = OutroSyncProc;
            MySyncProc = EndSyncProc;
            MySyncProc_Slider = SliderSyncProc;

            monoDSP[0] = new DSP_Mono();
            monoDSP[1] = new DSP_Mono();

            gainDSP[0] = new DSP_Gain();
            gainDSP[1] = new DSP_Gain();
        }

         /// <summary>
         /// Gives each selected zone that belongs to this machine its own split of the override
         /// mixer, added to that zone's mixer with autofree. The zone mixer index is the zone
         /// number minus the machine's start zone: with a start zone of 5, zone 7 uses
         /// ZoneMixerHandle[2]. The mixer is locked while splits are added and then reset, so all
         /// zones begin from the same point of the output.
         /// </summary>
         private void SetupStreamCopying()
        {
            Bass.BASS_ChannelLock(_overrideMixerHandle, true);
            foreach (iGRow row in iGridZones.SelectedRows)
            {
                // Zones on other machines are skipped here; those machines are reached through the
                // start message that Send_Network_Command publishes.
                if ((string) row.Cells["Machine"].Value != MachineConfiguration.Machine_Name)
                    continue;
                _logger.Debug($"Creating split mixer output for zone {row.Cells["ID"].Value}");
                var splitHandle = BassMix.BASS_Split_StreamCreate(_overrideMixerHandle,
                    BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_SAMPLE_FLOAT, null);

                var zoneOutputNumber = Convert.ToInt32(row.Cells["Zone_Number"].Value);

                // A split that BASS could not create (handle 0) is skipped, so that zone stays
                // silent.
                if (splitHandle != 0)
                {
                    BassMix.BASS_Mixer_StreamAddChannel(
                        CommonAudioFunctions.ZoneMixerHandle[
                            zoneOutputNumber - MachineConfiguration.Machine_Get_Start_Zone()], splitHandle,
                        BASSFlag.BASS_STREAM_AUTOFREE);
                }
            }

            _logger.Debug("Resetting the mixer to gain sync");
            Bass.BASS_ChannelLock(_overrideMixerHandle, false);
            BassMix.BASS_Split_StreamReset(_overrideMixerHandle);

            _logger.Debug("Completed copying the streams");
        }

        /// <summary>
        /// Runs on the thread pool when a song reaches its mix point. lHandleID still names the
        /// deck now ending: its volume slides to 0 over 2000 ms, the slide sync then frees it, and
        /// StartPlayback moves to the other deck, so the two songs overlap for a two-second
        /// crossfade.
        /// </summary>
        private void FadeAndPlay(object param)
        {
            Bass.BASS_ChannelSetSync(lOutputHandle[lHandleID], BASSSync.BASS_SYNC_SLIDE, 2, MySyncProc_Slider,
                new IntPtr(lHandleID));
            Bass.BASS_ChannelSlideAttribute(lOutputHandle[lHandleID], BASSAttribute.BASS_ATTRIB_VOL, 0.0f, 2000);

            StartPlayback(null);
        }

        #endregion

        #region Send commands across the network

        /// <summary>
        /// Publishes a StartPlayback message listing the selected zone ids and the channel so other
        /// machines can start their zones. It runs only when this machine started the override
        /// itself and a queue server is configured. Being async void, it returns to InitAudioPlayer
        /// at its first await, so playback does not wait for the bus; a bus built for this one
        /// message is disposed afterwards, and any error is only logged.
        /// </summary>
        private async void Send_Network_Command()
        {       
            if (!_preLoadedConfig)
            {
                // send a pause command to all the other zone players.
                if (Properties.Settings.Default.QueueServer.Length == 0) return;
                _logger.Debug("The override has been started from this machine, so sending a network command to the MQ server");

                // Every selected zone is listed, including those on this machine that
                // SetupStreamCopying already handles.
                var outputList = new List<Guid>();
                foreach (iGRow row in iGridZones.SelectedRows)
                {
                    outputList.Add((Guid) row.Cells["ID"].Value);
                }
                try
                {
                    await using (var bus = new ServiceCollection().AddEasyNetQ(Properties.Settings.Default.QueueServer).Services.BuildServiceProvider())
                    {
                        var msg = new OverrideMessage
                        {
                            Action = BackgroundMusicSystem.Tools.OverrideMessage.OverideAction.StartPlayback,
                            MessageDate = DateTime.Now,
                            OriginComputer = MachineConfiguration.Machine_Name,
                            ZonesToPlay = outputList,
                            channelId = SelectedPlaybackChannel
                        };
                        await bus.GetRequiredService<IBus>().PubSub.PublishAsync(msg);
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Publishes an EndPlayback message for the selected zones and channel whenever a queue
        /// server is configured, whether or not this player was started by a message; errors are
        /// only logged.
        /// </summary>
        private async void Send_Network_Stop_Command()
        {
            if (string.IsNullOrEmpty(Properties.Settings.Default.QueueServer)) return;
            {
                _logger.Debug("Sending stop command to RabbitMQ");

                var outputList = new List<Guid>();
                foreach (iGRow row in iGridZones.SelectedRows)
                {
                    outputList.Add((Guid) row.Cells["ID"].Value);
                }

                try
                {
                    await using (var bus = new ServiceCollection().AddEasyNetQ(Properties.Settings.Default.QueueServer).Services.BuildServiceProvider())
                    {
                        var msg = new OverrideMessage
                        {
                            Action = BackgroundMusicSystem.Tools.OverrideMessage.OverideAction.EndPlayback,
                            MessageDate = DateTime.Now,
                            OriginComputer = MachineConfiguration.Machine_Name,
                            ZonesToPlay = outputList,
                            channelId = SelectedPlaybackChannel
                        };
                        await bus.GetRequiredService<IBus>().PubSub.PublishAsync(msg);
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Unable to send end command to message bus");
                }
            }
        }

        /// <summary>
        /// InitAudioPlayer passes true when the override starts and the stop and end paths pass
        /// false. It collects the ids of the selected zone rows and hands them to the zone player
        /// form, marshalling to the UI thread first when needed.
        /// </summary>
        private void FadeZonePlayers(bool bFadeOut)
        {
            if (iGridZones.InvokeRequired)
            {
                var localUpdate = new FadeZonePlayersDel(FadeZonePlayers);
                Invoke(localUpdate, new object[] {bFadeOut});
            }
            else
            {
                _logger.Debug("Fading the zone players");

                var outputList = new List<Guid>();
                foreach (iGRow row in iGridZones.Rows)
                {
                    if (row.Selected) outputList.Add((Guid) row.Cells["ID"].Value);
                }
                if (frmPlayers != null) frmPlayers.fadePlayers(bFadeOut, outputList);
            }
        }

        #endregion

        #region player commands

        /// <summary>
        /// Ends playback after the last song: the zone players are faded back, the calling thread
        /// waits 3 seconds, then buttons are reset, the mixer is stopped and freed and the form
        /// closed. Because the mixer is freed first, FormClosing allows the close.
        /// </summary>
        private void clearAudioPlayer()
        {
            FadeZonePlayers(false);
            Thread.Sleep(3000);
            SetButtonsStatus(true);
            Bass.BASS_ChannelStop(_overrideMixerHandle);
            Bass.BASS_StreamFree(_overrideMixerHandle);
            CloseForm();
        }

        /// <summary>
        /// Start sequence used by Launch and by a preloaded configuration. The order matters:
        /// buttons switch to Stop, delegates and file callbacks are created, the deck is reset to
        /// -1, and the mixer is created. Only then are the meter, gain offset, zone splits, start
        /// message and fade of zone players set up, ahead of the first song. If the mixer cannot be
        /// created, none of these steps run and the failure is logged.
        /// </summary>
        private void InitAudioPlayer()
        {
            SetButtonsStatus(false);
            InitAudioSyncs();

            // setup the callback that is needed when Bass has finished searching the file.

            _myStreamCreateUser = new BASS_FILEPROCS(MyFileProcUserClose,
                MyFileProcUserLength,
                MyFileProcUserRead,
                MyFileProcUserSeek);
            lHandleID = -1;

            try
            {
                // A decoding stereo float mixer at the engine sample rate. It is decoding because
                // its output reaches the zones only through splits, and non-stop so it keeps
                // producing silence between songs rather than ending.
                _overrideMixerHandle = BassMix.BASS_Mixer_StreamCreate((int) Properties.Settings.Default.EngineSampleRate, 2,
                    BASSFlag.BASS_SAMPLE_FLOAT | BASSFlag.BASS_MIXER_NONSTOP | BASSFlag.BASS_STREAM_DECODE);

                _logger.Debug(string.Format("Override player:: MixerOutputInit handle = {0}", _overrideMixerHandle));
                _logger.Debug("Mixer status:: " + Bass.BASS_ChannelIsActive(_overrideMixerHandle));

                if (_overrideMixerHandle != 0)
                {
                    // Meter on the mixer whose notifications drive the two peak meter controls
                    // every 0.02 seconds with peak rather than RMS values.
                    _peakLevelMeter = new DSP_PeakLevelMeter(_overrideMixerHandle, 1);
                    _peakLevelMeter.UpdateTime = 0.02f;
                    _peakLevelMeter.CalcRMS = false;
                    _peakLevelMeter.Notification += _peakLevelMeter_Notification;
                    _peakLevelMeter.Start();

                    // The Override_Player_Offset setting is in dB and is turned into a linear
                    // level for the whole mixer; for example -6 dB gives about 0.5.
                    setFXVolume(_overrideMixerHandle, (float) Utils.DBToLevel(Properties.Settings.Default.Override_Player_Offset, 1d), 2);
                    SetupStreamCopying();
                    Send_Network_Command();
                    FadeZonePlayers(true);
                    StartPlayback(null);
                }
                else
                {
                    _logger.Debug($"Could not create output mixer = {Bass.BASS_ErrorGetCode()}:{CommonAudioFunctions.BASS_GetErrorDescription(Bass.BASS_ErrorGetCode())}");
                    _logger.Info("Could not create output mixer :: " +
                                       CommonAudioFunctions.BASS_GetErrorDescription(Bass.BASS_ErrorGetCode()));
                }
            }
            catch (Exception ex)
            {
                _overrideMixerHandle = -1;
                _logger.Info("Could not create output mixer :: " + ex.Message);
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Adds a BASS_FX volume effect at the given priority and sets its level. The add-on is
        /// touched first so it is loaded before its effect type is requested. A failure is logged
        /// and playback goes on at the channel's normal level.
        /// </summary>
        private void setFXVolume(int audioHandle, float volume, int priority)
        {
            BassFx.BASS_FX_GetVersion();

            var hfx = Bass.BASS_ChannelSetFX(audioHandle, BASSFXType.BASS_FX_BFX_VOLUME, priority);
            var fxVol = new BASS_BFX_VOLUME();

            if (hfx != 0)
            {
                fxVol.fVolume = volume;
                Bass.BASS_FXSetParameters(hfx, fxVol);
               
            }
            else
            {
                _logger.Fatal("Override Player, unable to initiate volume gain, with error {0}",
                    CommonAudioFunctions.BASS_GetErrorDescription(Bass.BASS_ErrorGetCode()));
            }
        }

        /// <summary>
        /// Advances the two-deck player to the next playable song and mixes it in. lHandleID
        /// alternates between decks 0 and 1; -1 means nothing has played yet, so the first song
        /// goes to deck 0. The loop only exits by returning or by breaking after a song has been
        /// added to the mixer. Songs no longer in the song table, or whose file cannot be found,
        /// opened, turned into a stream or added to the mixer, are skipped by advancing
        /// iPlaybackListIndex; a file that cannot be found or added is marked with the warning image.
        /// </summary>
        private void StartPlayback(object param)
        {
            //This is different from the main audio players as all the override songs need to be played  - so there is no library to remove items from.
            while (true)
            {
                // Toggles the deck on each try, so a skipped song also moves the next attempt to
                // the other deck.
                switch (lHandleID)
                {
                    case -1:
                        _logger.Debug("Starting playback of first item in the override playlist");
                        lHandleID = 0;
                        break;
                    case 0:
                        _logger.Debug("Starting playback of next item in the override playlist");
                        lHandleID = 1;
                        break;
                    case 1:
                        _logger.Debug("Starting playback of next item in the override playlist");
                        lHandleID = 0;
                        break;
                }

                // Free up the audio stream
                Bass.BASS_StreamFree(lOutputHandle[lHandleID]);

                // An empty playlist returns without clearing the player, so the mixer stays
                // running with silence.
                if (IGrid1.Rows.Count == 0)
                {
                    _logger.Debug("There are no items in the override playlist");
                    return;
                }

                // Past the last row: rows exist, so the index is at least 1 and the row before it
                // is the last one tried. That row is restored to white and marked played before
                // the player is cleared.
                if (iPlaybackListIndex >= IGrid1.Rows.Count)
                {
                    _logger.Debug("The end of the playlist has been reached");
                    IGrid1.SafeInvoke(d => IGrid1.Rows[iPlaybackListIndex - 1].CellStyle.BackColor = Color.White);
                    IGrid1.SafeInvoke(d => IGrid1.Cells[iPlaybackListIndex - 1, "Title"].ImageIndex = 1);
                    IGrid1.SafeInvoke(d => IGrid1.Rows[iPlaybackListIndex - 1].Height = IGrid1.DefaultRow.Height);
                    clearAudioPlayer();
                    return;
                }

                // colour the item that has finished playing
                if (iPlaybackListIndex > 0)
                {
                    // The row just before the index is reset to normal height and marked played;
                    // it may also be a song that was skipped.
                    _logger.Debug("Marking previous item as played");
                    IGrid1.SafeInvoke(d => IGrid1.Rows[iPlaybackListIndex - 1].CellStyle.BackColor = Color.White);
                    IGrid1.SafeInvoke(d => IGrid1.Cells[iPlaybackListIndex - 1, "Title"].ImageIndex = 1);
                    IGrid1.SafeInvoke(d => IGrid1.Rows[iPlaybackListIndex - 1].Height = IGrid1.DefaultRow.Height);
                }

                // get the next song in the list
                var song = DBRoutines.Select_Song((Guid) IGrid1.Cells[iPlaybackListIndex, "songId"].Value);

                // A song id that Select_Song cannot find is skipped.
                if (song == null)
                {
                    iPlaybackListIndex++;
                    continue;
                }

                // A null result means the audio file could not be located.
                var fileCriteria = FileLocator.Find_File(song.AudioFilename);
                _logger.Debug("The next override song is " + song.Title + " / " + song.Artist1 + " / " + fileCriteria);

                if (fileCriteria == null)
                {
                    IGrid1.SafeInvoke(d => IGrid1.Cells[iPlaybackListIndex, 0].ImageIndex = 2);
                    _logger.Info("Unable to find file for " + song.Title + " skipping item");
                    iPlaybackListIndex++;
                    continue;
                }

                // The stored cue-in and mix points are in seconds; the level reference becomes the
                // per-song gain below.
                var iOutroStartPos = song.CueMarkerStart;
                var iMixPoint = song.CueMarkerMix;
                var levelRef = (float) song.LevelReference;

                // Freeing this deck's previous stream above runs the close callback, which empties
                // the slot, so a new file is normally opened here.
                if (_fs[lHandleID] == null)
                {
                    _fs[lHandleID] = File.OpenFileStream(fileCriteria);
                }

                if (_fs[lHandleID] == null)
                {
                    _logger.Error("Error opening audio file " + fileCriteria);
                    iPlaybackListIndex++;
                    continue;
                }

                // BASS reads the file through the user callbacks without its own buffering, and
                // the deck index as user value routes each callback to _fs of that deck. The
                // stream is decoding float because the mixer pulls from it.
                var streamHandle = Bass.BASS_StreamCreateFileUser(BASSStreamSystem.STREAMFILE_NOBUFFER,
                    BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_SAMPLE_FLOAT,
                    _myStreamCreateUser, new IntPtr(lHandleID));

                _logger.Debug($"Song audio handle {lHandleID} is {streamHandle}");

                if (streamHandle == 0)
                {
                    _logger.Error("Error creating audio handle, error= " +
                                        CommonAudioFunctions.BASS_GetErrorDescription(Bass.BASS_ErrorGetCode()));
                    // The close proc empties the deck slot, so the next song on this deck opens its
                    // own file; if the failed creation already ran it, the slot is empty.
                    MyFileProcUserClose(new IntPtr(lHandleID));
                    iPlaybackListIndex++;
                    continue;
                }

                // Kept so FadeAndPlay and SliderSyncProc can fade and free this deck later.
                lOutputHandle[lHandleID] = streamHandle;

                // detect the cue position information when no mix point is stored.
                if ((iMixPoint == 0) && (!Utils.DetectCuePoints(streamHandle, 2.0f, ref iOutroStartPos, 
                    ref iMixPoint, Properties.Settings.Default.studioIntroDB, Properties.Settings.Default.studioOutroDB, 2)))
                {
                    // Fallback mix point two seconds before the end: a 180-second song with no
                    // stored mix point and no detected cues mixes at 178 seconds.
                    iMixPoint = Bass.BASS_ChannelBytes2Seconds(streamHandle,
                                    Bass.BASS_ChannelGetLength(streamHandle)) - 2;
                }

                // apply the DSP gain factor.
                setFXVolume(streamHandle, levelRef, 10);

                // Logs the file and the gain applied at priority 10 to this song's stream.
                _logger.Debug("Starting audio file {0} with a DSP gain factor of {1} ",
                    fileCriteria, levelRef);


                _logger.Debug("Adding to source channel to the mixer");
                // Autofree lets BASS free the stream once it ends in the mixer, which also runs
                // the close callback for this deck.
                var result = BassMix.BASS_Mixer_StreamAddChannel(_overrideMixerHandle, streamHandle, 
                    BASSFlag.BASS_STREAM_AUTOFREE);
                // A false result falls through to the failure marking below and the loop tries the
                // next row.
                if (result)
                {
                    // Ok  - Its mixed in... now set the channel for playback.

                    bHasMixedOK[lHandleID] = false;
                    // Playback begins at the cue-in point rather than at zero.
                    Bass.BASS_ChannelSetPosition(streamHandle, iOutroStartPos);
                    BassMix.BASS_Mixer_ChannelSetSync(streamHandle, BASSSync.BASS_SYNC_END, 0, MySyncProc,
                        new IntPtr(lHandleID)); // EndSyncProc
                    // The mix point is converted to bytes in the stream's own format: 178 seconds
                    // of 44100 Hz stereo float is 178 × 44100 × 2 × 4 = 62,798,400 bytes. Being
                    // one-time, the sync fires once per song.
                    BassMix.BASS_Mixer_ChannelSetSync(streamHandle, BASSSync.BASS_SYNC_POS | BASSSync.BASS_SYNC_ONETIME, Bass.BASS_ChannelSeconds2Bytes(streamHandle, iMixPoint), MySyncProc_Outro, 
                        new IntPtr(lHandleID)); // OutroSync

                    // The playing row gets the play image, a red background and a height of 50;
                    // the index then moves on so the next call plays the following row.
                    IGrid1.SafeInvoke(d => IGrid1.Cells[iPlaybackListIndex, "Title"].ImageIndex = 3);
                    IGrid1.SafeInvoke(d => IGrid1.Rows[iPlaybackListIndex].CellStyle.BackColor = Color.Red);
                    IGrid1.SafeInvoke(d => IGrid1.Rows[iPlaybackListIndex].Height = 50);
                    iPlaybackListIndex++;
  
                    break;
                }

                // Adding to the mixer failed; the row is marked and the next song is tried.
                IGrid1.SafeInvoke(d => IGrid1.Cells[iPlaybackListIndex, 0].ImageIndex = 2);
                _logger.Info("Could not plugin mixer channel, error:: " +
                                   CommonAudioFunctions.BASS_GetErrorDescription(Bass.BASS_ErrorGetCode()));
                iPlaybackListIndex++;
            }
        }

        #endregion

        #region OnLoad + LoadList Methods
         /// <summary>
         /// Adds columns without clearing the existing ones, unlike setupGrid. ID, Zone_Number and
         /// Machine are read by SetupStreamCopying and the message senders. The MultiSimple
         /// selection mode is used for choosing the target zones.
         /// </summary>
         private void LoadZoneConfigList()
         {
             iGridZones.Cols.Add("ID", "ID").Visible = false;
             iGridZones.Cols.Add("Zone_Number", "Zone Number").Visible = false;
             iGridZones.Cols.Add("Name", "Name", 200).Visible = true;
             iGridZones.Cols.Add("Machine", "Machine", 200).Visible = true;

             iGridZones.RowMode = true;
             iGridZones.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.MultiSimple;

             iGridZones.HScrollBar.Visibility = EvteRio.Windows.iGridLib.iGScrollBarVisibility.Hide;

             using (var cnn = DatabaseConnection.GetConnection())
             {
                 if (DatabaseConnection.OpenConnection(cnn))
                 {
                     using (var cmd = cnn.CreateCommand())
                     {
                         cmd.CommandText = @"SELECT Zones.ID, Zones.Name, Zones.Zone_Number, Machines.Name As Machine FROM Zones 
                                                                JOIN Machines ON Zones.fk_machine_id = Machines.id
                                                                ORDER BY Zone_Number ASC";

                         iGridZones.FillWithData(cmd);
                     }
                 }
             } // and finally shutdown the connection
         }
        #endregion       
        #region form events

        /// <summary>
        /// Refuses to close while the mixer still reports playing; every stop path frees the mixer
        /// before calling Close, so only a user close during playback is blocked.
        /// </summary>
        private void frmOverridePlayer_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Bass.BASS_ChannelIsActive(_overrideMixerHandle) == BASSActive.BASS_ACTIVE_PLAYING)
            {
                Interaction.MsgBox("Unable to close form while override is still playing",
                    MsgBoxStyle.Exclamation);
                e.Cancel = true;
            }

        }

        public void frmOverridePlayer_HelpButtonClicked(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        ///     This is triggered automatically when the form loads
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void frmOverridePlayer_Load(object sender, EventArgs e)
        {
            _logger.Info("Loading the override player");
            try
            {
                // Any failure getting the zone player form is only logged; frmPlayers stays null
                // and zone fading is skipped.
                frmPlayers = frmMDI.Default.ZonePlayerForm;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }

            LoadZoneConfigList();
            setupGrid();
            loadOverrideList();
            SetButtonsStatus(true);

            if (_preLoadedConfig)
            {
                _logger.Debug("There is already a pre-configured setting available for the override player");
                _logger.Debug(JsonConvert.SerializeObject(_preLoadedSettings));

                _logger.Debug("Loading the pre-configured playlist");
                // The playlist is loaded straight into the grid without changing the combo's
                // selection.
                loadOverridePlaylist(_preLoadedSettings.channelId);

                _logger.Debug("Loading the pre-configured zones");
                foreach (iGRow row in iGridZones.Rows)
                {
                    // Every zone row whose id is in the received list is selected; zones not in
                    // the grid are simply ignored.
                    if (_preLoadedSettings.ZonesToPlay.Contains((Guid) row.Cells["Id"].Value))
                    {
                        row.Selected = true;
                    }
                }

                InitAudioPlayer();
            }
        }

        #endregion

        #region audio override specific

        /// <summary>
        /// Puts a volume envelope on the mixer: full level until 0.2 s after the current position,
        /// then a straight fall to silence 3.5 s after it. For a position of 120 s the nodes are at
        /// 0, 120.2 and 123.5 seconds.
        /// </summary>
        private void CreateFadeCurve(int channel)
        {
            var pos = Bass.BASS_ChannelGetPosition(channel);
            double seconds = Bass.BASS_ChannelBytes2Seconds(channel, pos);

            var myEnv = new BASS_BFX_VOLUME_ENV(new[]
            {
                new BASS_BFX_ENV_NODE(0, 1.0f),
                new BASS_BFX_ENV_NODE(seconds + 0.200, 1.0f),
                new BASS_BFX_ENV_NODE(seconds + 3.5, 0.0f)
            });

            var fxHandle = Bass.BASS_ChannelSetFX(channel, BASSFXType.BASS_FX_BFX_VOLUME_ENV, 100);

            if (!Bass.BASS_FXSetParameters(fxHandle, myEnv))
            {
                _logger.Error($"Unable to create the volume curve for the Override Player, {Bass.BASS_ErrorGetCode()}");
            }
        }

        /// <summary>
        /// Sets a position sync on the mixer 3.8 s after the current position, 0.3 s after the
        /// envelope from CreateFadeCurve reaches silence; for a position of 120 s it fires at 123.8
        /// s and runs PositionSyncProc.
        /// </summary>
        private void SetupEndOfFadeSync(int channel)
        {
            var pos = Bass.BASS_ChannelGetPosition(channel);
            double seconds = Bass.BASS_ChannelBytes2Seconds(channel, pos);
            var fadeEnd = Bass.BASS_ChannelSeconds2Bytes(channel, seconds + 3.8);

            Bass.BASS_ChannelSetSync(_overrideMixerHandle, BASSSync.BASS_SYNC_POS, fadeEnd, MySyncProc_Position,
                new IntPtr(-1));
        }

        /// <summary>
        /// Order matters: the envelope and its end sync are both set from the same current
        /// position, so the sync fires after the fade has finished. The button is disabled so a
        /// second stop cannot be queued, and the zone players are faded back while the override
        /// fades out.
        /// </summary>
        public void Stop_The_Player()
        {
            _logger.Debug("Override Player is about to stop (Stop_The_Player)");
            CreateFadeCurve(_overrideMixerHandle);
            SetupEndOfFadeSync(_overrideMixerHandle);

            btnLaunch.Text = global::BackgroundMusicSystem.My.Resources.Languages.frmOverridePlayer_Stop_The_Player_Fading_and_closing;
            btnLaunch.Enabled = false;
            FadeZonePlayers(false);
        }

        /// <summary>
        ///     This is used to create a new playlist and add it to the database.
        /// </summary>
        private void createNewPlaylist()
        {
            using (var oGetText = new DialogAddNewOverride())
            {
                if (oGetText.ShowDialog() == DialogResult.OK)
                {
                    const string strSQL = "INSERT INTO override_channel (Id, Name) VALUES (@id, @name)";
                    // The id is generated here so that the list reload below can select the new
                    // channel.
                    var channelId = Guid.NewGuid();

                    using (var cnn = DatabaseConnection.GetConnection())
                    {
                        if (DatabaseConnection.OpenConnection(cnn))
                        {
                            using (var cmd = cnn.CreateCommand())
                            {
                                cmd.CommandText = strSQL;
                                DatabaseConnection.AddParameter(cmd, "@ID", channelId);
                                DatabaseConnection.AddParameter(cmd, "@name", oGetText.EnteredText);

                                // An insert error is only logged; the list is reloaded in any
                                // case.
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
                    } // and finally shutdown the connection
                    loadOverrideList(channelId);
                }
            }
        }

        #endregion

        #region IGrid events

        /// <summary>
        /// The song is inserted at the index computed during DragOver, and the channel is saved so
        /// the new order is stored. Where DragOver found no valid destination (-1, e.g. over the
        /// header) the stored list is reloaded instead, which puts the song back in its place.
        /// fDstIndex is reset to -1 to stop the highlight line being drawn.
        /// </summary>
        public void IGrid1_DragDrop(object sender, DragEventArgs e)
        {
            // Only do a copy operation. Note that e.AllowedEffect
            // was set by iGrid, so don't set it here.
            if (e.AllowedEffect != DragDropEffects.Copy) return;
            // The dragged song id is the Guid that IGrid1_StartDragCell put on the drag data.
            var songId = (Guid) e.Data.GetData(typeof(Guid));
            IGrid1.PerformAction(EvteRio.Windows.iGridLib.iGActions.PasteRows);
            if (fDstIndex < 0)
                loadOverridePlaylist((Guid) UltraComboChannels.Value);
            else
                IGrid1.Rows.Insert(fDstIndex).Cells["songId"].Value = songId;
            Cursor = Cursors.Default;
            e.Effect = DragDropEffects.None;
            fDstIndex = -1;
            ClearHighlightItem();
            // Saving rewrites every row with its new position and reloads the grid with fresh row
            // ids.
            SaveChannel();
        }

        /// <summary>
        /// Clearing the destination before leaving means Paint stops drawing the drop line.
        /// </summary>
        public void IGrid1_DragLeave(object sender, EventArgs e)
        {
            ClearHighlightItem();
            IGrid1.Cursor = Cursors.Default;

            fDstIndex = -1;
        }

        /// <summary>
        /// Recomputes the drop row for each mouse move, scrolls when the pointer is within half a
        /// row of the top or bottom of the cells area, and invalidates only the strip where the new
        /// drop line goes.
        /// </summary>
        public void IGrid1_DragOver(object sender, DragEventArgs e)
        {
            // Remove a highlight line, if any before getting
            // a new destination row index
            ClearHighlightItem();

            // iDstIndex determines where to drop new rows.
            var iDstIndex = 0;

            // Translate the client coordinates into a point in the grid
            var ptGrid = new Point(e.X, e.Y);
            ptGrid = IGrid1.PointToClient(ptGrid);

            // Vertically, during drag and drop, you want to scroll
            // the grid when its current left/right-most column is
            // dragged near a visible or partially visible top or
            // bottom row, so you still have easy access to new rows.
            var iScrollLimit = IGrid1.DefaultRow.Height / 2;
            var rc = IGrid1.CellsAreaBounds;
            if (ptGrid.Y - rc.Top <= iScrollLimit)
                IGrid1.VScrollBar.Value -= IGrid1.VScrollBar.SmallChange;
            else if (rc.Bottom - ptGrid.Y <= iScrollLimit) IGrid1.VScrollBar.Value += IGrid1.VScrollBar.SmallChange;

            // Convert a valid hit into a grid row destination index
            iDstIndex = GetDstIndexFromPoint(IGrid1, ptGrid.X, ptGrid.Y);
            // Save new index for ClearHighlightRow() and DragDrop
            fDstIndex = iDstIndex;
            // Copy matches the only effect IGrid1_DragDrop accepts.
            e.Effect = DragDropEffects.Copy;

            // Draw a highlight line only for a valid destination
            if ((fDstIndex >= 0) && (IGrid1 != null))
            {
                // Inside the rows the line sits just above the destination row; past the last row
                // it sits at the bottom of that row; in an empty grid it sits at the top of the
                // cells area.
                if (fDstIndex < IGrid1.Rows.Count)
                {
                    IGrid1.Invalidate(new Rectangle(0, Convert.ToInt32(IGrid1.Rows[fDstIndex].Y - 2), IGrid1.Width, 3));
                }
                else if (fDstIndex > 0)
                {
                    IGrid1.Invalidate(new Rectangle(0,
                        Convert.ToInt32(Convert.ToInt32(IGrid1.Rows[fDstIndex - 1].Y + IGrid1.Rows[fDstIndex - 1].Height) - 2),
                        IGrid1.Width, 3));
                }
                else
                {
                    IGrid1.Invalidate(new Rectangle(0, IGrid1.CellsAreaBounds.Y, IGrid1.Width, 1));
                }
            }
        }

        /// <summary>
        /// Delete asks for confirmation and removes the selected songs, the same as the Delete item
        /// button.
        /// </summary>
        public void IGrid1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedSongs();
            }
        }


        /// <summary>
        /// Draws a 3-pixel line at the drop position found by DragOver, using the same three
        /// placement cases, clipped to the cells area so it cannot cover the header.
        /// </summary>
        public void IGrid1_Paint(object sender, PaintEventArgs e)
        {
            if ((fDstIndex < 0) || (IGrid1 != sender)) return;
            var rc = IGrid1.CellsAreaBounds;
            var iTransferY = 0;
            if (fDstIndex < IGrid1.Rows.Count)
                iTransferY = Convert.ToInt32(IGrid1.Rows[fDstIndex].Y - 2);
            else if (fDstIndex > 0)
                iTransferY = Convert.ToInt32(IGrid1.Rows[fDstIndex - 1].Y + IGrid1.Rows[fDstIndex - 1].Height - 2);
            else
                iTransferY = rc.Y - 2;
            // Save clipping Region to restore after we highlight
            var reg = e.Graphics.Clip;
            e.Graphics.SetClip(rc,
                System.Drawing.Drawing2D.CombineMode.Intersect);
            // Draw a highlight line
            try
            {
                e.Graphics.FillRectangle(Brushes.SandyBrown,
                    new Rectangle(0, iTransferY, IGrid1.Width, 3));
            }
            finally
            {
                // Restore original clipping Region
                e.Graphics.Clip = reg;
            }
        }

        /// <summary>
        /// The row leaves the grid before the drag starts, so only the drop handler puts the song
        /// back; the song id travels as the drag data.
        /// </summary>
        public void IGrid1_StartDragCell(object sender, EvteRio.Windows.iGridLib.iGStartDragCellEventArgs e)
        {
            var songId = new Guid();
            {
                songId = (Guid) IGrid1.Cells[e.RowIndex, "songId"].Value;
                IGrid1.Rows.RemoveAt(e.RowIndex);
                IGrid1.DoDragDrop(songId, DragDropEffects.Copy);
            }
        }

        #endregion

        #region helper functions - string parsers, iGrid helpers, database readers

        /// <summary>
        /// The upper half of a row drops before it and the lower half after it: for a row at index
        /// 3 with top 60 and height 20, y 65 gives 3 and y 75 gives 4. A point in the empty cells
        /// area below the rows gives Rows.Count, and anything else -1.
        /// </summary>
        private int GetDstIndexFromPoint(EvteRio.Windows.iGridLib.iGrid grid, int x, int y)
        {
            var iFirstRow = grid.Rows.FromY(y, out var rowTop, out var rowHeight);

            if (iFirstRow != null)
            {
                if (y < rowTop + (rowHeight / 2.0)) return iFirstRow.Index;
                return iFirstRow.Index + 1;
            }

            if (grid.CellsAreaBounds.Contains(x, y)) return grid.Rows.Count;

            return -1; // Return -1 for an invalid destination
        }
        /// <summary>
        /// Must run before fDstIndex changes, since it invalidates the old line's strip so the grid
        /// repaints it away.
        /// </summary>
        private void ClearHighlightItem()
        {
            // Invalidate the render area of the highlight line using 
            // the row index returned in GetDragRowIndex / DragOver...
            if ((fDstIndex >= 0) && (IGrid1 != null))
            {
                if (fDstIndex < IGrid1.Rows.Count)
                {
                    IGrid1.Invalidate(new Rectangle(0, Convert.ToInt32(IGrid1.Rows[fDstIndex].Y - 2), IGrid1.Width, 3));
                }
                else if (fDstIndex > 0)
                {
                    IGrid1.Invalidate(new Rectangle(0,
                        Convert.ToInt32(Convert.ToInt32(IGrid1.Rows[fDstIndex - 1].Y + IGrid1.Rows[fDstIndex - 1].Height) - 2),
                        IGrid1.Width, 3));
                }
                else
                {
                    IGrid1.Invalidate(new Rectangle(0, IGrid1.CellsAreaBounds.Y, IGrid1.Width, 1));
                }
            }
        }

        /// <summary>
        /// Asks first, with No as default, then deletes every selected row by its
        /// override_channel_songs Id in one transaction. A failing row is logged and still removed
        /// from the grid; a commit failure is rethrown.
        /// </summary>
        private void DeleteSelectedSongs()
        {
            if (MessageBox.Show("Remove selected audio clips", "Remove", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
            // Grid indexes of deleted rows, removed only after the database work is done.
            var rowIndex = new ArrayList();
            if (IGrid1.SelectedRows.Count > 0)
            {
                using (var cnn = DatabaseConnection.GetConnection())
                {
                    if (DatabaseConnection.OpenConnection(cnn))
                    {
                        var transaction = cnn.BeginTransaction();

                        using (var cmd = cnn.CreateCommand())
                        {
                            cmd.Transaction = transaction;

                            cmd.CommandText = "DELETE FROM override_channel_songs WHERE Id = @Id";
                            cmd.Prepare();
                            DatabaseConnection.AddParameter(cmd, "@Id", DbType.Guid);

                            foreach (iGRow row in IGrid1.SelectedRows)
                            {
                                cmd.Parameters["@Id"].Value = (Guid) row.Cells["Id"].Value;

                                try
                                {
                                    cmd.ExecuteNonQuery();
                                }
                                catch (Exception ex)
                                {
                                    _logger.Error(ex);
                                }

                                rowIndex.Add(row.Index);
                            }
                        }

                        try
                        {
                            transaction.Commit();
                        }
                        catch (Exception err)
                        {
                            Console.WriteLine(err);
                            throw;
                        }
                    }
                } // End cnn usage, connection is shutdown
            }
            var i = 0;
            // Each removal shifts later rows up by one, so the count of removals so far is
            // subtracted: selected indexes 2 and 5, collected in that order, remove rows 2 and
            // then 4.
            foreach (int row in rowIndex)
            {
                IGrid1.Rows.RemoveAt(row - i);
                i += 1;
            }
        }

        /// <summary>
        /// Rewrites the whole channel in one transaction: all its rows are deleted and each grid
        /// row is inserted with a new id and its grid index as position. Failed statements and a
        /// failed commit are only logged, and the grid is reloaded from the database either way.
        /// The combo's value must be a Guid, as it is unboxed without a check.
        /// </summary>
        private void SaveChannel()
        {
            using (var cnn = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(cnn))
                {
                    //Used transaction to increase performance as it will commit all the transactions at once
                    var transaction = cnn.BeginTransaction();

                    using (var cmd = cnn.CreateCommand())

                    {
                        cmd.CommandText = "DELETE FROM override_channel_songs WHERE fk_override_channel_id = @ID";
                        cmd.Transaction = transaction;
                        DatabaseConnection.AddParameter(cmd, "@ID", (Guid) UltraComboChannels.Value);

                        try
                        {
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                        }
                    }

                    if (IGrid1.Rows.Count > 0)
                    {
                        foreach (iGRow row in IGrid1.Rows)
                        {
                            const string strSQL =
                                "INSERT INTO override_channel_songs (id, fk_override_Channel_ID, fk_song_ID, position) VALUES (@id, @fk_overrideChannelID, @fk_songID, @playorder)";

                            using (var cmd = cnn.CreateCommand())
                            {
                                cmd.CommandText = strSQL;
                                cmd.Transaction = transaction;
                                DatabaseConnection.AddParameter(cmd, "@id", Guid.NewGuid());
                                DatabaseConnection.AddParameter(cmd, "@fk_overrideChannelID",
                                    (Guid) UltraComboChannels.Value);
                                DatabaseConnection.AddParameter(cmd, "@fk_songID", (Guid) row.Cells["songId"].Value);
                                DatabaseConnection.AddParameter(cmd, "@playorder", row.Index);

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

                    try
                    {
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                    }
                }
            } // and finally shutdown the connection
            loadOverridePlaylist((Guid) UltraComboChannels.Value);
        }

        #endregion

        public void iGridZones_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Checking selects every zone row and unchecking deselects them all, overriding any
        /// row-by-row choice.
        /// </summary>
        public void chkAllZones_CheckedChanged(object sender, EventArgs e)
        {
            foreach (iGRow row in iGridZones.Rows)
            {
                row.Selected = chkAllZones.Checked;
            }
        }

        /// <summary>
        /// Copies the mixer's left and right peak levels in dBV to the meter controls.
        /// </summary>
        private void _peakLevelMeter_Notification(object sender, EventArgs e)
        {
            PeakMeterLeft.ValueDB = _peakLevelMeter.LevelL_dBV;
            PeakMeterRight.ValueDB = _peakLevelMeter.LevelR_dBV;
        }

        #region Form Control Events

        public void btnCreateNewPlaylist_Click(object sender, EventArgs e)
        {
            createNewPlaylist();
        }

        /// <summary>
        /// Does nothing without a selected channel; after deletion the combo is rebound with no
        /// channel chosen.
        /// </summary>
        public void btnDeletePlaylist_Click(object sender, EventArgs e)
        {
            if (UltraComboChannels.Value == null) return;

            if (MessageBox.Show("Delete overide playlist?", "Delete?", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                Database.Override.DeleteOverrideChannel((Guid)UltraComboChannels.Value);
                loadOverrideList();
            }
        }

        /// <summary>
        /// The Tag set by btnStatus decides the action: 0 starts playback, anything else publishes
        /// a stop and fades the player out.
        /// </summary>
        public void btnLaunch_Click(object sender, EventArgs e)
        {
            if ((int) btnLaunch.Tag == 0)
            {
                InitAudioPlayer();
            }
            else
            {
                Send_Network_Stop_Command();
                Stop_The_Player();
            }
        }

        public void btnDeleteSong_Click(object sender, EventArgs e)
        {
            DeleteSelectedSongs();
        }

        /// <summary>
        /// Each song selected in the library popup is appended with its library Id as songId;
        /// SaveChannel then stores the whole order and reloads the grid.
        /// </summary>
        public void btnAddSong_Click(object sender, EventArgs e)
        {
            using (var popup = new DialogPopupLibrary())
            {
                if (popup.ShowDialog() == DialogResult.OK)
                {
                    foreach (iGRow row in popup.IGrid1.SelectedRows)
                    {
                        IGrid1.Rows.Add().Cells["songId"].Value = row.Cells["Id"].Value;
                    }

                    SaveChannel();
                }
            }
        }

        /// <summary>
        /// A null value, as when no channel is chosen, leaves the grid unchanged.
        /// </summary>
        public void UltraComboChannels_ValueChanged(object sender, EventArgs e)
        {
            if (UltraComboChannels.Value == null) return;
            loadOverridePlaylist((Guid) UltraComboChannels.Value);
        }

        #endregion

        #region frm properties

        /// <summary>
        /// Restores the saved screen metrics when the form is first shown; FormClosed saves them
        /// again.
        /// </summary>
        public void frmOverridePlayer_Shown(object sender, EventArgs e)
        {
            FormMetrics.ReturnScreenMetrics(this);
        }

        public void frmOverridePlayer_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormMetrics.SaveScreenMetrics(this);
        }

        #endregion
    }
}
