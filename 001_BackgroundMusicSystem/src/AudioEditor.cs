/*
 * Edits one song record from the database in a dialog: its metadata, schedule limits,
 * characteristic and playlist links, and the start and mix cue points chosen over a drawn
 * waveform. On Load the playlist and characteristic grids are filled first, then the song is read
 * by SongId and its links are selected in those grids, so SongId must be set before the form
 * loads. The audio file is opened twice through user file callbacks that share the two-slot stream
 * array: slot 0 feeds a paused mixer channel for preview playback, and slot 1 feeds the waveform
 * renderer, whose result is cached in a file beside the audio. A timer polls the playback position
 * to move the track bar and redraw a marker overlay, and the end-of-stream sync hands the stop
 * back to the UI thread. Saving writes the song row, any new artist names and the replaced link
 * rows in one transaction, then closes the form.
 */
using System;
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
using BackgroundMusicSystem.File_Handling;
using BackgroundMusicSystem.Scheduler;
using BackgroundMusicSystem.Scheduler.Data;
using BackgroundMusicSystem.Tools.FormMetrics;
using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Microsoft.VisualBasic.CompilerServices;
using NLog;
using EvteRio.Windows.iGridLib;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Mix;
using Un4seen.Bass.Misc;
using Utils = Un4seen.Bass.Utils;

namespace BackgroundMusicSystem;

/// <summary>
/// Designer-built dialog whose editing state lives in the private fields below and is changed only
/// by the event handlers wired in InitializeComponent.
/// </summary>
[DesignerGenerated]
public class AudioEditor : Form
{
    /// <summary>
    /// Names for the integer codes that BASS_GetErrorDescription turns into text; that method
    /// switches on raw ints rather than on this enum, so a code added here needs its own case
    /// there.
    /// </summary>
    public enum Bass_ErrorCodes
    {
        Bass_Error_Already = 14,
        Bass_Error_Buflost = 4,
        Bass_Error_Create = 33,
        Bass_Error_Decode = 38,
        Bass_Error_Device = 23,
        Bass_Error_Driver = 3,
        Bass_Error_Dx = 39,
        Bass_Error_Empty = 31,
        Bass_Error_Fileform = 41,
        Bass_Error_Fileopen = 2,
        Bass_Error_Format = 6,
        Bass_Error_Freq = 25,
        Bass_Error_Handle = 5,
        Bass_Error_Illparam = 20,
        Bass_Error_Illtype = 19,
        Bass_Error_Init = 8,
        Bass_Error_Mem = 1,
        Bass_Error_No3D = 21,
        Bass_Error_Nochan = 18,
        Bass_Error_Noeax = 22,
        Bass_Error_Nofx = 34,
        Bass_Error_Nohw = 29,
        Bass_Error_Nonet = 32,
        Bass_Error_Nopause = 16,
        Bass_Error_Noplay = 24,
        Bass_Error_Notaudio = 17,
        Bass_Error_Notavail = 37,
        Bass_Error_Notfile = 27,
        Bass_Error_Ok = 0,
        Bass_Error_Playing = 35,
        Bass_Error_Position = 7,
        Bass_Error_Speaker = 42,
        Bass_Error_Start = 9,
        Bass_Error_Timeout = 40,
        Bass_Error_Unknown = -1
    }

    internal Button btnSave;
    internal Button btnCancel;
    internal ImageList ImageList1;
    /// <summary>
    /// Polls the playback position every 25 ms while preview plays; btnPlay_Click_1 enables it and
    /// StopAudio disables it.
    /// </summary>
    internal System.Windows.Forms.Timer tmrPosition;
    /// <summary>
    /// Ticks every 50 ms once enabled; its handler switches it off before stopping, so it acts once
    /// per enable.
    /// </summary>
    internal System.Windows.Forms.Timer trmFinished;
    internal ToolTip ToolTip1;
    internal iGCellStyle IGrid1DefaultCellStyle;
    internal iGColHdrStyle IGrid1DefaultColHdrStyle;
    internal iGCellStyle IGrid1RowTextColCellStyle;
    internal TabControl TabControl1;
    internal TabPage TabPage1;
    internal TabPage TabPage2;
    internal GroupBox GroupBox2;
    internal UltraLabel UltraLabel9;
    internal UltraLabel UltraLabel8;
    internal UltraLabel UltraLabel7;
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
    /// <summary>
    /// Position in units of 1000 bytes of decoded stream; LoadAudioFile sets Maximum from the
    /// stream length.
    /// </summary>
    internal TrackBar trackBarPlayback;
    internal Button btnPlay;
    /// <summary>
    /// The waveform picture goes into BackgroundImage and the moving position marker into Image, so
    /// each layer can be replaced without redrawing the other.
    /// </summary>
    internal PictureBox picWaveform;
    internal UltraGroupBox UltraGroupBox1;
    internal Button Button1;
    internal UltraTextEditor txtAudioFileName;
    internal UltraLabel UltraLabel6;
    internal UltraGroupBox GroupBoxMetaData;
    internal CheckBox chkUseExpire;
    internal CheckBox chkUseCommence;
    internal UltraLabel UltraLabel5;
    internal UltraLabel UltraLabel4;
    internal UltraTextEditor txtArtist3;
    internal UltraTextEditor txtArtist2;
    internal UltraTextEditor txtArtist1;
    internal UltraTextEditor txtTitle;
    internal UltraLabel UltraLabel2;
    internal UltraLabel UltraLabel1;
    internal UltraTextEditor txtAttribute4Name;
    internal UltraTextEditor txtAttribute3Name;
    internal UltraTextEditor txtAttribute2Name;
    internal UltraTextEditor txtAttribute1Name;
    internal iGrid iGridResults4;
    internal iGrid iGridResults3;
    internal iGrid iGridResults2;
    internal iGrid iGridResults1;
    internal GroupBox GroupBox3;
    internal UltraLabel UltraLabel3;
    internal UltraLabel UltraLabel10;
    internal UltraLabel UltraLabel11;
    internal MaskedTextBox txtSeasonalityEnd;
    internal MaskedTextBox txtSeasonalityStart;
    internal TabPage TabPage3;
    internal iGrid iGridSets;
    internal TabPage TabPage4;
    internal iGrid iGridHistory;
    /// <summary>
    /// Ranges from 0 to 50 with a default of 5; the value is saved as the song's Priority.
    /// </summary>
    internal TrackBar trkPriority;
    internal UltraLabel UltraLabel12;
    internal UltraLabel UltraLabel14;
    internal UltraLabel UltraLabel13;
    internal Label lblDrawing;
    internal Button ButtonSetMix;
    internal Button ButtonSetStart;
    internal Button ButtonAutoSet;
    /// <summary>
    /// Disabled display of the mix cue in the 00:00.000 mask; the saved value comes from dblOutro,
    /// not from this text.
    /// </summary>
    internal MaskedTextBox txtMarkerMix;
    /// <summary>
    /// Disabled display of the start cue; the saved value comes from dblStart.
    /// </summary>
    internal MaskedTextBox txtMarkerStart;
    internal Button ButtonStop;
    /// <summary>
    /// Enabled only while chkUseExpire is ticked; when that box is unticked, NULL is saved whatever
    /// this editor holds.
    /// </summary>
    private UltraDateTimeEditor expireDate;
    /// <summary>
    /// Enabled only while chkUseCommence is ticked, with the same NULL rule on save as expireDate.
    /// </summary>
    private UltraDateTimeEditor CommenceDate;
    private IContainer components;
    private UltraCheckEditor checkActive;

    private readonly Logger _logger = LogManager.GetLogger("Audio Editor");

    /// <summary>
    /// Song loaded by loadSongInfo; it starts as an empty instance so reads have an object before
    /// the load. LoadAudioFile and GetWaveForm read its cue markers and level reference, while
    /// btnSave_Click reads the controls instead.
    /// </summary>
    private song TheSong = new();

    /// <summary>
    /// Streams behind the BASS user file callbacks, indexed by the callback's user value: slot 0
    /// for the preview stream, slot 1 for the waveform stream. The close callback empties a slot,
    /// and the other callbacks treat an empty slot as no data.
    /// </summary>
    private readonly Stream[] _fs = new Stream[2];

    private Guid _songId;
    /// <summary>
    /// Preview decode stream plugged into the output mixer; 0 means no audio is open, which
    /// StopAudio and btnPlay_Click_1 check before acting.
    /// </summary>
    private int _audioHandle;
    /// <summary>
    /// Decode stream used only to render the waveform; it reads through slot 1 of _fs.
    /// </summary>
    private int lWaveformHandle;

    /// <summary>
    /// Path actually opened, which can differ from the stored name shown in txtAudioFileName when
    /// FileLocator had to find the file.
    /// </summary>
    private string sAudioFilename;

    /// <summary>
    /// Mix cue in seconds, with dblStart as the start cue. Both are set from the loaded song,
    /// waveform clicks, the Set buttons or auto-detect, and are saved as CueMarkerMix and
    /// CueMarkerStart.
    /// </summary>
    private double dblOutro;
    private double dblStart;
    /// <summary>
    /// Kept in a field so the delegate handed to BASS_ChannelSetSync stays referenced, and is not
    /// collected, while BASS can still call it.
    /// </summary>
    private SYNCPROC MySyncProc;
    private WaveForm WF;
    /// <summary>
    /// True while the mouse is down on the track bar, so tmrPosition_Tick does not move the thumb
    /// while the user drags it.
    /// </summary>
    private bool _scrolMouseDown;
    /// <summary>
    /// Kept in a field so the four callback delegates stay referenced as long as either BASS stream
    /// may call them.
    /// </summary>
    private BASS_FILEPROCS _myStreamCreateUser;

    public AudioEditor()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Disposes the components container, which owns the timers, image list and tooltip, before the
    /// base class disposes the controls; the BASS stream is freed in frmAudioEditor_FormClosed, not
    /// here.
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
    /// Creates and lays out the controls and wires the handlers below: timer ticks, waveform
    /// mouse-down, track bar scroll and mouse up and down, the marker and play buttons, the date
    /// check boxes, the TabPage2 resize and the form's Load, Shown, Resize and closing events. Play
    /// and Stop start disabled, and the two marker boxes stay disabled, so cue values change only
    /// through the handlers.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    private void InitializeComponent()
    {
        components = new Container();
        var resources = new ComponentResourceManager(typeof(AudioEditor));
        var appearance1 = new Infragistics.Win.Appearance();
        var appearance2 = new Infragistics.Win.Appearance();
        var appearance3 = new Infragistics.Win.Appearance();
        var appearance4 = new Infragistics.Win.Appearance();
        var appearance5 = new Infragistics.Win.Appearance();
        IGrid1DefaultCellStyle = new iGCellStyle(true);
        IGrid1DefaultColHdrStyle = new iGColHdrStyle(true);
        IGrid1RowTextColCellStyle = new iGCellStyle(true);
        ImageList1 = new ImageList(components);
        tmrPosition = new System.Windows.Forms.Timer(components);
        trmFinished = new System.Windows.Forms.Timer(components);
        ToolTip1 = new ToolTip(components);
        GroupBox2 = new GroupBox();
        UltraLabel9 = new UltraLabel();
        UltraLabel7 = new UltraLabel();
        txtStartEnd = new MaskedTextBox();
        txtStartTime = new MaskedTextBox();
        UltraLabel8 = new UltraLabel();
        GroupBox1 = new GroupBox();
        chkTue = new CheckBox();
        chkMon = new CheckBox();
        chkWeds = new CheckBox();
        chkSun = new CheckBox();
        chkThu = new CheckBox();
        chkSat = new CheckBox();
        chkFri = new CheckBox();
        GroupBox3 = new GroupBox();
        UltraLabel3 = new UltraLabel();
        UltraLabel11 = new UltraLabel();
        txtSeasonalityEnd = new MaskedTextBox();
        txtSeasonalityStart = new MaskedTextBox();
        UltraLabel10 = new UltraLabel();
        picWaveform = new PictureBox();
        btnCancel = new Button();
        btnSave = new Button();
        TabControl1 = new TabControl();
        TabPage1 = new TabPage();
        ButtonStop = new Button();
        txtMarkerMix = new MaskedTextBox();
        txtMarkerStart = new MaskedTextBox();
        ButtonAutoSet = new Button();
        ButtonSetMix = new Button();
        ButtonSetStart = new Button();
        lblDrawing = new Label();
        trackBarPlayback = new TrackBar();
        btnPlay = new Button();
        UltraGroupBox1 = new UltraGroupBox();
        Button1 = new Button();
        txtAudioFileName = new UltraTextEditor();
        UltraLabel6 = new UltraLabel();
        GroupBoxMetaData = new UltraGroupBox();
        expireDate = new UltraDateTimeEditor();
        CommenceDate = new UltraDateTimeEditor();
        UltraLabel14 = new UltraLabel();
        UltraLabel13 = new UltraLabel();
        trkPriority = new TrackBar();
        UltraLabel12 = new UltraLabel();
        chkUseExpire = new CheckBox();
        chkUseCommence = new CheckBox();
        UltraLabel5 = new UltraLabel();
        UltraLabel4 = new UltraLabel();
        txtArtist3 = new UltraTextEditor();
        txtArtist2 = new UltraTextEditor();
        txtArtist1 = new UltraTextEditor();
        txtTitle = new UltraTextEditor();
        UltraLabel2 = new UltraLabel();
        UltraLabel1 = new UltraLabel();
        TabPage2 = new TabPage();
        txtAttribute4Name = new UltraTextEditor();
        txtAttribute3Name = new UltraTextEditor();
        txtAttribute2Name = new UltraTextEditor();
        txtAttribute1Name = new UltraTextEditor();
        iGridResults4 = new iGrid();
        iGridResults3 = new iGrid();
        iGridResults2 = new iGrid();
        iGridResults1 = new iGrid();
        TabPage3 = new TabPage();
        iGridSets = new iGrid();
        TabPage4 = new TabPage();
        iGridHistory = new iGrid();
        checkActive = new UltraCheckEditor();
        GroupBox2.SuspendLayout();
        GroupBox1.SuspendLayout();
        GroupBox3.SuspendLayout();
        ((ISupportInitialize)picWaveform).BeginInit();
        TabControl1.SuspendLayout();
        TabPage1.SuspendLayout();
        ((ISupportInitialize)trackBarPlayback).BeginInit();
        ((ISupportInitialize)UltraGroupBox1).BeginInit();
        UltraGroupBox1.SuspendLayout();
        ((ISupportInitialize)txtAudioFileName).BeginInit();
        ((ISupportInitialize)GroupBoxMetaData).BeginInit();
        GroupBoxMetaData.SuspendLayout();
        ((ISupportInitialize)expireDate).BeginInit();
        ((ISupportInitialize)CommenceDate).BeginInit();
        ((ISupportInitialize)trkPriority).BeginInit();
        ((ISupportInitialize)txtArtist3).BeginInit();
        ((ISupportInitialize)txtArtist2).BeginInit();
        ((ISupportInitialize)txtArtist1).BeginInit();
        ((ISupportInitialize)txtTitle).BeginInit();
        TabPage2.SuspendLayout();
        ((ISupportInitialize)txtAttribute4Name).BeginInit();
        ((ISupportInitialize)txtAttribute3Name).BeginInit();
        ((ISupportInitialize)txtAttribute2Name).BeginInit();
        ((ISupportInitialize)txtAttribute1Name).BeginInit();
        ((ISupportInitialize)iGridResults4).BeginInit();
        ((ISupportInitialize)iGridResults3).BeginInit();
        ((ISupportInitialize)iGridResults2).BeginInit();
        ((ISupportInitialize)iGridResults1).BeginInit();
        TabPage3.SuspendLayout();
        ((ISupportInitialize)iGridSets).BeginInit();
        TabPage4.SuspendLayout();
        ((ISupportInitialize)iGridHistory).BeginInit();
        ((ISupportInitialize)checkActive).BeginInit();
        SuspendLayout();
        // 
        // ImageList1
        // 
        ImageList1.ImageStream = (ImageListStreamer)resources.GetObject("ImageList1.ImageStream");
        ImageList1.TransparentColor = Color.Transparent;
        ImageList1.Images.SetKeyName(0, "GreenPlay32.png");
        ImageList1.Images.SetKeyName(1, "GreenStop32.png");
        ImageList1.Images.SetKeyName(2, "SaveAllBlack32.png");
        ImageList1.Images.SetKeyName(3, "Cancel32.png");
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
        GroupBox2.Location = new Point(3, 255);
        GroupBox2.Name = "GroupBox2";
        GroupBox2.Size = new Size(213, 45);
        GroupBox2.TabIndex = 34;
        GroupBox2.TabStop = false;
        GroupBox2.Text = "Time Of Day";
        ToolTip1.SetToolTip(GroupBox2, "Choose the time of the day which this audio item can play\r\nwithin.  The audio item won't play outside of these bounds.");
        // 
        // UltraLabel9
        // 
        UltraLabel9.Location = new Point(157, 21);
        UltraLabel9.Name = "UltraLabel9";
        UltraLabel9.Size = new Size(56, 18);
        UltraLabel9.TabIndex = 26;
        UltraLabel9.Text = "(HHMM)";
        // 
        // UltraLabel7
        // 
        UltraLabel7.Location = new Point(14, 21);
        UltraLabel7.Name = "UltraLabel7";
        UltraLabel7.Size = new Size(38, 18);
        UltraLabel7.TabIndex = 24;
        UltraLabel7.Text = "From";
        // 
        // txtStartEnd
        // 
        txtStartEnd.Location = new Point(114, 18);
        txtStartEnd.Mask = "0000";
        txtStartEnd.Name = "txtStartEnd";
        txtStartEnd.Size = new Size(37, 20);
        txtStartEnd.TabIndex = 23;
        txtStartEnd.ValidatingType = typeof(DateTime);
        // 
        // txtStartTime
        // 
        txtStartTime.Location = new Point(58, 18);
        txtStartTime.Mask = "0000";
        txtStartTime.Name = "txtStartTime";
        txtStartTime.Size = new Size(37, 20);
        txtStartTime.TabIndex = 22;
        txtStartTime.ValidatingType = typeof(DateTime);
        // 
        // UltraLabel8
        // 
        UltraLabel8.Location = new Point(94, 21);
        UltraLabel8.Name = "UltraLabel8";
        UltraLabel8.Size = new Size(26, 18);
        UltraLabel8.TabIndex = 25;
        UltraLabel8.Text = "To";
        // 
        // GroupBox1
        // 
        GroupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        GroupBox1.Controls.Add(chkTue);
        GroupBox1.Controls.Add(chkMon);
        GroupBox1.Controls.Add(chkWeds);
        GroupBox1.Controls.Add(chkSun);
        GroupBox1.Controls.Add(chkThu);
        GroupBox1.Controls.Add(chkSat);
        GroupBox1.Controls.Add(chkFri);
        GroupBox1.Location = new Point(3, 304);
        GroupBox1.Name = "GroupBox1";
        GroupBox1.Size = new Size(447, 53);
        GroupBox1.TabIndex = 33;
        GroupBox1.TabStop = false;
        GroupBox1.Text = "Week Days";
        ToolTip1.SetToolTip(GroupBox1, "Choose which days of the week you'd like this audio item to play on.\r\n\r\nBy default all days are selected.\r\n");
        // 
        // chkTue
        // 
        chkTue.AutoSize = true;
        chkTue.Location = new Point(75, 19);
        chkTue.Name = "chkTue";
        chkTue.Size = new Size(45, 17);
        chkTue.TabIndex = 16;
        chkTue.Text = "Tue";
        chkTue.UseVisualStyleBackColor = true;
        // 
        // chkMon
        // 
        chkMon.AutoSize = true;
        chkMon.Location = new Point(9, 19);
        chkMon.Name = "chkMon";
        chkMon.Size = new Size(47, 17);
        chkMon.TabIndex = 15;
        chkMon.Text = "Mon";
        chkMon.UseVisualStyleBackColor = true;
        // 
        // chkWeds
        // 
        chkWeds.AutoSize = true;
        chkWeds.Location = new Point(140, 19);
        chkWeds.Name = "chkWeds";
        chkWeds.Size = new Size(49, 17);
        chkWeds.TabIndex = 17;
        chkWeds.Text = "Wed";
        chkWeds.UseVisualStyleBackColor = true;
        // 
        // chkSun
        // 
        chkSun.AutoSize = true;
        chkSun.Location = new Point(394, 19);
        chkSun.Name = "chkSun";
        chkSun.Size = new Size(45, 17);
        chkSun.TabIndex = 21;
        chkSun.Text = "Sun";
        chkSun.UseVisualStyleBackColor = true;
        // 
        // chkThu
        // 
        chkThu.AutoSize = true;
        chkThu.Location = new Point(207, 19);
        chkThu.Name = "chkThu";
        chkThu.Size = new Size(45, 17);
        chkThu.TabIndex = 18;
        chkThu.Text = "Thu";
        chkThu.UseVisualStyleBackColor = true;
        // 
        // chkSat
        // 
        chkSat.AutoSize = true;
        chkSat.Location = new Point(335, 19);
        chkSat.Name = "chkSat";
        chkSat.Size = new Size(42, 17);
        chkSat.TabIndex = 20;
        chkSat.Text = "Sat";
        chkSat.UseVisualStyleBackColor = true;
        // 
        // chkFri
        // 
        chkFri.AutoSize = true;
        chkFri.Location = new Point(278, 19);
        chkFri.Name = "chkFri";
        chkFri.Size = new Size(37, 17);
        chkFri.TabIndex = 19;
        chkFri.Text = "Fri";
        chkFri.UseVisualStyleBackColor = true;
        // 
        // GroupBox3
        // 
        GroupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        GroupBox3.Controls.Add(UltraLabel3);
        GroupBox3.Controls.Add(UltraLabel11);
        GroupBox3.Controls.Add(txtSeasonalityEnd);
        GroupBox3.Controls.Add(txtSeasonalityStart);
        GroupBox3.Controls.Add(UltraLabel10);
        GroupBox3.Location = new Point(238, 255);
        GroupBox3.Name = "GroupBox3";
        GroupBox3.Size = new Size(212, 45);
        GroupBox3.TabIndex = 35;
        GroupBox3.TabStop = false;
        GroupBox3.Text = "Seasonality";
        ToolTip1.SetToolTip(GroupBox3, "Choose the time of the day which this audio item can play\r\nwithin.  The audio item won't play outside of these bounds.");
        // 
        // UltraLabel3
        // 
        UltraLabel3.Location = new Point(157, 21);
        UltraLabel3.Name = "UltraLabel3";
        UltraLabel3.Size = new Size(47, 18);
        UltraLabel3.TabIndex = 26;
        UltraLabel3.Text = "(MMDD)";
        // 
        // UltraLabel11
        // 
        UltraLabel11.Location = new Point(14, 21);
        UltraLabel11.Name = "UltraLabel11";
        UltraLabel11.Size = new Size(38, 18);
        UltraLabel11.TabIndex = 24;
        UltraLabel11.Text = "From";
        // 
        // txtSeasonalityEnd
        // 
        txtSeasonalityEnd.Location = new Point(113, 18);
        txtSeasonalityEnd.Mask = "0000";
        txtSeasonalityEnd.Name = "txtSeasonalityEnd";
        txtSeasonalityEnd.Size = new Size(37, 20);
        txtSeasonalityEnd.TabIndex = 23;
        txtSeasonalityEnd.ValidatingType = typeof(DateTime);
        // 
        // txtSeasonalityStart
        // 
        txtSeasonalityStart.Location = new Point(58, 18);
        txtSeasonalityStart.Mask = "0000";
        txtSeasonalityStart.Name = "txtSeasonalityStart";
        txtSeasonalityStart.Size = new Size(37, 20);
        txtSeasonalityStart.TabIndex = 22;
        txtSeasonalityStart.ValidatingType = typeof(DateTime);
        // 
        // UltraLabel10
        // 
        UltraLabel10.Location = new Point(94, 21);
        UltraLabel10.Name = "UltraLabel10";
        UltraLabel10.Size = new Size(26, 18);
        UltraLabel10.TabIndex = 25;
        UltraLabel10.Text = "To";
        // 
        // picWaveform
        // 
        picWaveform.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        picWaveform.BackColor = Color.Black;
        picWaveform.Location = new Point(4, 451);
        picWaveform.Name = "picWaveform";
        picWaveform.Size = new Size(453, 69);
        picWaveform.TabIndex = 25;
        picWaveform.TabStop = false;
        ToolTip1.SetToolTip(picWaveform, "Audio waveform\r\n\r\nUse the left mouse button to set start marker\r\nUse the right mouse button to set mix marker");
        picWaveform.Click += picWaveform_Click;
        picWaveform.MouseDown += picWaveform_MouseDown1;
        // 
        // btnCancel
        // 
        btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnCancel.ImageKey = "Cancel32.png";
        btnCancel.ImageList = ImageList1;
        btnCancel.Location = new Point(342, 617);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new Size(56, 36);
        btnCancel.TabIndex = 4;
        ToolTip1.SetToolTip(btnCancel, "Close editor without saving changes\r\n");
        btnCancel.UseVisualStyleBackColor = true;
        btnCancel.Click += btnCancel_Click;
        // 
        // btnSave
        // 
        btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnSave.ImageKey = "SaveAllBlack32.png";
        btnSave.ImageList = ImageList1;
        btnSave.Location = new Point(401, 617);
        btnSave.Name = "btnSave";
        btnSave.Size = new Size(56, 36);
        btnSave.TabIndex = 3;
        ToolTip1.SetToolTip(btnSave, "Save audio and close the editor");
        btnSave.UseVisualStyleBackColor = true;
        btnSave.Click += btnSave_Click;
        // 
        // TabControl1
        // 
        TabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        TabControl1.Controls.Add(TabPage1);
        TabControl1.Controls.Add(TabPage2);
        TabControl1.Controls.Add(TabPage3);
        TabControl1.Controls.Add(TabPage4);
        TabControl1.Location = new Point(0, 1);
        TabControl1.Name = "TabControl1";
        TabControl1.SelectedIndex = 0;
        TabControl1.Size = new Size(468, 610);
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
        TabPage1.Controls.Add(lblDrawing);
        TabPage1.Controls.Add(GroupBox3);
        TabPage1.Controls.Add(GroupBox2);
        TabPage1.Controls.Add(GroupBox1);
        TabPage1.Controls.Add(trackBarPlayback);
        TabPage1.Controls.Add(btnPlay);
        TabPage1.Controls.Add(picWaveform);
        TabPage1.Controls.Add(UltraGroupBox1);
        TabPage1.Controls.Add(GroupBoxMetaData);
        TabPage1.Location = new Point(4, 22);
        TabPage1.Name = "TabPage1";
        TabPage1.Padding = new Padding(3);
        TabPage1.Size = new Size(460, 584);
        TabPage1.TabIndex = 0;
        TabPage1.Text = "Song data";
        TabPage1.UseVisualStyleBackColor = true;
        // 
        // ButtonStop
        // 
        ButtonStop.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        ButtonStop.BackColor = Color.White;
        ButtonStop.Enabled = false;
        ButtonStop.FlatStyle = FlatStyle.Flat;
        ButtonStop.Image = global::BackgroundMusicSystem.My.Resources.Resources.Stop_Media_01_WF;
        ButtonStop.Location = new Point(56, 524);
        ButtonStop.Name = "ButtonStop";
        ButtonStop.Size = new Size(43, 41);
        ButtonStop.TabIndex = 45;
        ButtonStop.UseVisualStyleBackColor = false;
        ButtonStop.Click += ButtonStop_Click;
        // 
        // txtMarkerMix
        // 
        txtMarkerMix.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        txtMarkerMix.Enabled = false;
        txtMarkerMix.Location = new Point(241, 526);
        txtMarkerMix.Mask = "00:00.000";
        txtMarkerMix.Name = "txtMarkerMix";
        txtMarkerMix.Size = new Size(84, 20);
        txtMarkerMix.TabIndex = 44;
        txtMarkerMix.TextAlign = HorizontalAlignment.Right;
        // 
        // txtMarkerStart
        // 
        txtMarkerStart.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        txtMarkerStart.Enabled = false;
        txtMarkerStart.Location = new Point(132, 526);
        txtMarkerStart.Mask = "00:00.000";
        txtMarkerStart.Name = "txtMarkerStart";
        txtMarkerStart.Size = new Size(84, 20);
        txtMarkerStart.TabIndex = 43;
        txtMarkerStart.TextAlign = HorizontalAlignment.Right;
        // 
        // ButtonAutoSet
        // 
        ButtonAutoSet.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        ButtonAutoSet.Location = new Point(347, 526);
        ButtonAutoSet.Name = "ButtonAutoSet";
        ButtonAutoSet.Size = new Size(103, 48);
        ButtonAutoSet.TabIndex = 42;
        ButtonAutoSet.Text = "Auto-set markers";
        ButtonAutoSet.UseVisualStyleBackColor = true;
        ButtonAutoSet.Click += ButtonAutoSet_Click;
        // 
        // ButtonSetMix
        // 
        ButtonSetMix.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        ButtonSetMix.Location = new Point(241, 552);
        ButtonSetMix.Name = "ButtonSetMix";
        ButtonSetMix.Size = new Size(84, 22);
        ButtonSetMix.TabIndex = 41;
        ButtonSetMix.Text = "Set Mix";
        ButtonSetMix.UseVisualStyleBackColor = true;
        ButtonSetMix.Click += ButtonSetMix_Click;
        // 
        // ButtonSetStart
        // 
        ButtonSetStart.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        ButtonSetStart.Location = new Point(132, 552);
        ButtonSetStart.Name = "ButtonSetStart";
        ButtonSetStart.Size = new Size(84, 22);
        ButtonSetStart.TabIndex = 40;
        ButtonSetStart.Text = "Set Start";
        ButtonSetStart.UseVisualStyleBackColor = true;
        ButtonSetStart.Click += ButtonSetStart_Click;
        // 
        // lblDrawing
        // 
        lblDrawing.AutoSize = true;
        lblDrawing.BackColor = Color.White;
        lblDrawing.ForeColor = Color.Black;
        lblDrawing.Location = new Point(10, 457);
        lblDrawing.Name = "lblDrawing";
        lblDrawing.Size = new Size(46, 13);
        lblDrawing.TabIndex = 39;
        lblDrawing.Text = "Drawing";
        lblDrawing.Visible = false;
        // 
        // trackBarPlayback
        // 
        trackBarPlayback.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        trackBarPlayback.AutoSize = false;
        trackBarPlayback.Location = new Point(-4, 417);
        trackBarPlayback.Name = "trackBarPlayback";
        trackBarPlayback.Size = new Size(462, 28);
        trackBarPlayback.TabIndex = 32;
        trackBarPlayback.TickStyle = TickStyle.None;
        trackBarPlayback.Scroll += trackBarPlayback_Scroll_1;
        trackBarPlayback.MouseDown += trackBarPlayback_MouseDown;
        trackBarPlayback.MouseUp += trackBarPlayback_MouseUp;
        // 
        // btnPlay
        // 
        btnPlay.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnPlay.BackColor = Color.White;
        btnPlay.Enabled = false;
        btnPlay.FlatStyle = FlatStyle.Flat;
        btnPlay.Image = global::BackgroundMusicSystem.My.Resources.Resources.Media_Play1_WF;
        btnPlay.Location = new Point(8, 524);
        btnPlay.Name = "btnPlay";
        btnPlay.Size = new Size(42, 41);
        btnPlay.TabIndex = 26;
        btnPlay.UseVisualStyleBackColor = false;
        btnPlay.Click += btnPlay_Click_1;
        // 
        // UltraGroupBox1
        // 
        UltraGroupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        UltraGroupBox1.Controls.Add(Button1);
        UltraGroupBox1.Controls.Add(txtAudioFileName);
        UltraGroupBox1.Controls.Add(UltraLabel6);
        UltraGroupBox1.Location = new Point(3, 360);
        UltraGroupBox1.Name = "UltraGroupBox1";
        UltraGroupBox1.Size = new Size(447, 52);
        UltraGroupBox1.TabIndex = 24;
        UltraGroupBox1.Text = "Files";
        // 
        // Button1
        // 
        Button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        Button1.Location = new Point(400, 19);
        Button1.Name = "Button1";
        Button1.Size = new Size(39, 21);
        Button1.TabIndex = 7;
        Button1.Text = "...";
        Button1.UseVisualStyleBackColor = true;
        // 
        // txtAudioFileName
        // 
        txtAudioFileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtAudioFileName.Location = new Point(89, 19);
        txtAudioFileName.Name = "txtAudioFileName";
        txtAudioFileName.Size = new Size(308, 21);
        txtAudioFileName.TabIndex = 6;
        // 
        // UltraLabel6
        // 
        UltraLabel6.Location = new Point(13, 23);
        UltraLabel6.Name = "UltraLabel6";
        UltraLabel6.Size = new Size(70, 17);
        UltraLabel6.TabIndex = 5;
        UltraLabel6.Text = "Audio File";
        // 
        // GroupBoxMetaData
        // 
        GroupBoxMetaData.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        GroupBoxMetaData.Controls.Add(checkActive);
        GroupBoxMetaData.Controls.Add(expireDate);
        GroupBoxMetaData.Controls.Add(CommenceDate);
        GroupBoxMetaData.Controls.Add(UltraLabel14);
        GroupBoxMetaData.Controls.Add(UltraLabel13);
        GroupBoxMetaData.Controls.Add(trkPriority);
        GroupBoxMetaData.Controls.Add(UltraLabel12);
        GroupBoxMetaData.Controls.Add(chkUseExpire);
        GroupBoxMetaData.Controls.Add(chkUseCommence);
        GroupBoxMetaData.Controls.Add(UltraLabel5);
        GroupBoxMetaData.Controls.Add(UltraLabel4);
        GroupBoxMetaData.Controls.Add(txtArtist3);
        GroupBoxMetaData.Controls.Add(txtArtist2);
        GroupBoxMetaData.Controls.Add(txtArtist1);
        GroupBoxMetaData.Controls.Add(txtTitle);
        GroupBoxMetaData.Controls.Add(UltraLabel2);
        GroupBoxMetaData.Controls.Add(UltraLabel1);
        GroupBoxMetaData.Location = new Point(3, 3);
        GroupBoxMetaData.Name = "GroupBoxMetaData";
        GroupBoxMetaData.Size = new Size(447, 246);
        GroupBoxMetaData.TabIndex = 23;
        GroupBoxMetaData.Text = "Metadata";
        // 
        // expireDate
        // 
        expireDate.Enabled = false;
        expireDate.Location = new Point(233, 167);
        expireDate.Name = "expireDate";
        expireDate.Size = new Size(144, 21);
        expireDate.TabIndex = 23;
        // 
        // CommenceDate
        // 
        CommenceDate.Enabled = false;
        CommenceDate.Location = new Point(233, 132);
        CommenceDate.Name = "CommenceDate";
        CommenceDate.Size = new Size(144, 21);
        CommenceDate.TabIndex = 22;
        // 
        // UltraLabel14
        // 
        UltraLabel14.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        UltraLabel14.Location = new Point(411, 227);
        UltraLabel14.Name = "UltraLabel14";
        UltraLabel14.Size = new Size(30, 19);
        UltraLabel14.TabIndex = 21;
        UltraLabel14.Text = "High";
        // 
        // UltraLabel13
        // 
        UltraLabel13.Location = new Point(89, 227);
        UltraLabel13.Name = "UltraLabel13";
        UltraLabel13.Size = new Size(46, 19);
        UltraLabel13.TabIndex = 20;
        UltraLabel13.Text = "Low";
        // 
        // trkPriority
        // 
        trkPriority.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        trkPriority.AutoSize = false;
        trkPriority.Location = new Point(88, 194);
        trkPriority.Maximum = 50;
        trkPriority.Name = "trkPriority";
        trkPriority.Size = new Size(351, 32);
        trkPriority.TabIndex = 19;
        trkPriority.Value = 5;
        // 
        // UltraLabel12
        // 
        UltraLabel12.Location = new Point(14, 199);
        UltraLabel12.Name = "UltraLabel12";
        UltraLabel12.Size = new Size(46, 19);
        UltraLabel12.TabIndex = 18;
        UltraLabel12.Text = "Priority";
        // 
        // chkUseExpire
        // 
        chkUseExpire.AutoSize = true;
        chkUseExpire.Location = new Point(88, 169);
        chkUseExpire.Name = "chkUseExpire";
        chkUseExpire.Size = new Size(106, 17);
        chkUseExpire.TabIndex = 14;
        chkUseExpire.Text = "Use expire date?";
        chkUseExpire.UseVisualStyleBackColor = true;
        chkUseExpire.CheckedChanged += chkUseExpire_CheckedChanged_1;
        // 
        // chkUseCommence
        // 
        chkUseCommence.AutoSize = true;
        chkUseCommence.Location = new Point(89, 137);
        chkUseCommence.Name = "chkUseCommence";
        chkUseCommence.Size = new Size(130, 17);
        chkUseCommence.TabIndex = 13;
        chkUseCommence.Text = "Use commence date?";
        chkUseCommence.UseVisualStyleBackColor = true;
        chkUseCommence.CheckedChanged += chkUseCommence_CheckedChanged_1;
        // 
        // UltraLabel5
        // 
        UltraLabel5.Location = new Point(13, 170);
        UltraLabel5.Name = "UltraLabel5";
        UltraLabel5.Size = new Size(46, 19);
        UltraLabel5.TabIndex = 11;
        UltraLabel5.Text = "Expire";
        // 
        // UltraLabel4
        // 
        UltraLabel4.Location = new Point(14, 138);
        UltraLabel4.Name = "UltraLabel4";
        UltraLabel4.Size = new Size(64, 19);
        UltraLabel4.TabIndex = 10;
        UltraLabel4.Text = "Commence";
        // 
        // txtArtist3
        // 
        txtArtist3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtArtist3.Location = new Point(89, 105);
        txtArtist3.MaxLength = 100;
        txtArtist3.Name = "txtArtist3";
        txtArtist3.Size = new Size(350, 21);
        txtArtist3.TabIndex = 7;
        // 
        // txtArtist2
        // 
        txtArtist2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtArtist2.Location = new Point(89, 78);
        txtArtist2.MaxLength = 100;
        txtArtist2.Name = "txtArtist2";
        txtArtist2.Size = new Size(350, 21);
        txtArtist2.TabIndex = 6;
        // 
        // txtArtist1
        // 
        txtArtist1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtArtist1.Location = new Point(89, 51);
        txtArtist1.MaxLength = 100;
        txtArtist1.Name = "txtArtist1";
        txtArtist1.Size = new Size(350, 21);
        txtArtist1.TabIndex = 5;
        // 
        // txtTitle
        // 
        txtTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtTitle.Location = new Point(89, 20);
        txtTitle.MaxLength = 100;
        txtTitle.Name = "txtTitle";
        txtTitle.Size = new Size(269, 21);
        txtTitle.TabIndex = 4;
        // 
        // UltraLabel2
        // 
        UltraLabel2.Location = new Point(13, 55);
        UltraLabel2.Name = "UltraLabel2";
        UltraLabel2.Size = new Size(33, 15);
        UltraLabel2.TabIndex = 1;
        UltraLabel2.Text = "Artist";
        // 
        // UltraLabel1
        // 
        UltraLabel1.Location = new Point(13, 24);
        UltraLabel1.Name = "UltraLabel1";
        UltraLabel1.Size = new Size(33, 15);
        UltraLabel1.TabIndex = 0;
        UltraLabel1.Text = "Title";
        // 
        // TabPage2
        // 
        TabPage2.Controls.Add(txtAttribute4Name);
        TabPage2.Controls.Add(txtAttribute3Name);
        TabPage2.Controls.Add(txtAttribute2Name);
        TabPage2.Controls.Add(txtAttribute1Name);
        TabPage2.Controls.Add(iGridResults4);
        TabPage2.Controls.Add(iGridResults3);
        TabPage2.Controls.Add(iGridResults2);
        TabPage2.Controls.Add(iGridResults1);
        TabPage2.Location = new Point(4, 22);
        TabPage2.Name = "TabPage2";
        TabPage2.Padding = new Padding(3);
        TabPage2.Size = new Size(460, 584);
        TabPage2.TabIndex = 1;
        TabPage2.Text = "Characteristics";
        TabPage2.UseVisualStyleBackColor = true;
        TabPage2.Resize += TabPage2_Resize;
        // 
        // txtAttribute4Name
        // 
        appearance1.TextHAlignAsString = "Center";
        appearance1.TextVAlignAsString = "Middle";
        txtAttribute4Name.Appearance = appearance1;
        txtAttribute4Name.Location = new Point(419, 3);
        txtAttribute4Name.Name = "txtAttribute4Name";
        txtAttribute4Name.ReadOnly = true;
        txtAttribute4Name.Size = new Size(127, 21);
        txtAttribute4Name.TabIndex = 44;
        // 
        // txtAttribute3Name
        // 
        appearance2.TextHAlignAsString = "Center";
        appearance2.TextVAlignAsString = "Middle";
        txtAttribute3Name.Appearance = appearance2;
        txtAttribute3Name.Location = new Point(285, 3);
        txtAttribute3Name.Name = "txtAttribute3Name";
        txtAttribute3Name.ReadOnly = true;
        txtAttribute3Name.Size = new Size(130, 21);
        txtAttribute3Name.TabIndex = 43;
        // 
        // txtAttribute2Name
        // 
        appearance3.TextHAlignAsString = "Center";
        appearance3.TextVAlignAsString = "Middle";
        txtAttribute2Name.Appearance = appearance3;
        txtAttribute2Name.Location = new Point(145, 3);
        txtAttribute2Name.Name = "txtAttribute2Name";
        txtAttribute2Name.ReadOnly = true;
        txtAttribute2Name.Size = new Size(132, 21);
        txtAttribute2Name.TabIndex = 42;
        // 
        // txtAttribute1Name
        // 
        appearance4.TextHAlignAsString = "Center";
        appearance4.TextVAlignAsString = "Middle";
        txtAttribute1Name.Appearance = appearance4;
        txtAttribute1Name.Location = new Point(0, 3);
        txtAttribute1Name.Name = "txtAttribute1Name";
        txtAttribute1Name.ReadOnly = true;
        txtAttribute1Name.Size = new Size(139, 21);
        txtAttribute1Name.TabIndex = 41;
        // 
        // iGridResults4
        // 
        iGridResults4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
        iGridResults4.Header.Height = 16;
        iGridResults4.Location = new Point(419, 30);
        iGridResults4.Name = "iGridResults4";
        iGridResults4.SelCellsBackColorNoFocus = SystemColors.Highlight;
        iGridResults4.SelCellsForeColorNoFocus = SystemColors.HighlightText;
        iGridResults4.SelRowsBackColor = SystemColors.Highlight;
        iGridResults4.SelRowsBackColorNoFocus = SystemColors.Highlight;
        iGridResults4.SelRowsForeColor = SystemColors.HighlightText;
        iGridResults4.SelRowsForeColorNoFocus = SystemColors.HighlightText;
        iGridResults4.Size = new Size(127, 507);
        iGridResults4.TabIndex = 40;
        // 
        // iGridResults3
        // 
        iGridResults3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
        iGridResults3.Header.Height = 16;
        iGridResults3.Location = new Point(283, 30);
        iGridResults3.Name = "iGridResults3";
        iGridResults3.SelCellsBackColorNoFocus = SystemColors.Highlight;
        iGridResults3.SelCellsForeColorNoFocus = SystemColors.HighlightText;
        iGridResults3.SelRowsBackColor = SystemColors.Highlight;
        iGridResults3.SelRowsBackColorNoFocus = SystemColors.Highlight;
        iGridResults3.SelRowsForeColor = SystemColors.HighlightText;
        iGridResults3.SelRowsForeColorNoFocus = SystemColors.HighlightText;
        iGridResults3.Size = new Size(130, 507);
        iGridResults3.TabIndex = 39;
        // 
        // iGridResults2
        // 
        iGridResults2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
        iGridResults2.Header.Height = 16;
        iGridResults2.Location = new Point(150, 30);
        iGridResults2.Name = "iGridResults2";
        iGridResults2.SelCellsBackColorNoFocus = SystemColors.Highlight;
        iGridResults2.SelCellsForeColorNoFocus = SystemColors.HighlightText;
        iGridResults2.SelRowsBackColor = SystemColors.Highlight;
        iGridResults2.SelRowsBackColorNoFocus = SystemColors.Highlight;
        iGridResults2.SelRowsForeColor = SystemColors.HighlightText;
        iGridResults2.SelRowsForeColorNoFocus = SystemColors.HighlightText;
        iGridResults2.Size = new Size(132, 507);
        iGridResults2.TabIndex = 38;
        // 
        // iGridResults1
        // 
        iGridResults1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
        iGridResults1.Header.Height = 16;
        iGridResults1.Location = new Point(0, 30);
        iGridResults1.Name = "iGridResults1";
        iGridResults1.SelCellsBackColorNoFocus = SystemColors.Highlight;
        iGridResults1.SelCellsForeColorNoFocus = SystemColors.HighlightText;
        iGridResults1.SelRowsBackColor = SystemColors.Highlight;
        iGridResults1.SelRowsBackColorNoFocus = SystemColors.Highlight;
        iGridResults1.SelRowsForeColor = SystemColors.HighlightText;
        iGridResults1.SelRowsForeColorNoFocus = SystemColors.HighlightText;
        iGridResults1.Size = new Size(141, 507);
        iGridResults1.TabIndex = 37;
        // 
        // TabPage3
        // 
        TabPage3.Controls.Add(iGridSets);
        TabPage3.Location = new Point(4, 22);
        TabPage3.Name = "TabPage3";
        TabPage3.Padding = new Padding(3);
        TabPage3.Size = new Size(460, 584);
        TabPage3.TabIndex = 2;
        TabPage3.Text = "Playlists";
        TabPage3.UseVisualStyleBackColor = true;
        // 
        // iGridSets
        // 
        iGridSets.Dock = DockStyle.Fill;
        iGridSets.Header.Height = 16;
        iGridSets.Location = new Point(3, 3);
        iGridSets.Name = "iGridSets";
        iGridSets.SelCellsBackColorNoFocus = SystemColors.Highlight;
        iGridSets.SelCellsForeColorNoFocus = SystemColors.HighlightText;
        iGridSets.SelRowsBackColor = SystemColors.Highlight;
        iGridSets.SelRowsBackColorNoFocus = SystemColors.Highlight;
        iGridSets.SelRowsForeColor = SystemColors.HighlightText;
        iGridSets.SelRowsForeColorNoFocus = SystemColors.HighlightText;
        iGridSets.Size = new Size(454, 578);
        iGridSets.TabIndex = 38;
        // 
        // TabPage4
        // 
        TabPage4.Controls.Add(iGridHistory);
        TabPage4.Location = new Point(4, 22);
        TabPage4.Name = "TabPage4";
        TabPage4.Padding = new Padding(3);
        TabPage4.Size = new Size(460, 584);
        TabPage4.TabIndex = 3;
        TabPage4.Text = "History";
        TabPage4.UseVisualStyleBackColor = true;
        // 
        // iGridHistory
        // 
        iGridHistory.Dock = DockStyle.Fill;
        iGridHistory.Header.Height = 16;
        iGridHistory.Location = new Point(3, 3);
        iGridHistory.Name = "iGridHistory";
        iGridHistory.SelCellsBackColorNoFocus = SystemColors.Highlight;
        iGridHistory.SelCellsForeColorNoFocus = SystemColors.HighlightText;
        iGridHistory.SelRowsBackColor = SystemColors.Highlight;
        iGridHistory.SelRowsBackColorNoFocus = SystemColors.Highlight;
        iGridHistory.SelRowsForeColor = SystemColors.HighlightText;
        iGridHistory.SelRowsForeColorNoFocus = SystemColors.HighlightText;
        iGridHistory.Size = new Size(454, 578);
        iGridHistory.TabIndex = 39;
        // 
        // checkActive
        // 
        checkActive.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        appearance5.TextHAlignAsString = "Right";
        checkActive.Appearance = appearance5;
        checkActive.Location = new Point(384, 21);
        checkActive.Name = "checkActive";
        checkActive.Size = new Size(57, 20);
        checkActive.TabIndex = 24;
        checkActive.Text = "Active";
        // 
        // AudioEditor
        // 
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(468, 658);
        Controls.Add(TabControl1);
        Controls.Add(btnCancel);
        Controls.Add(btnSave);
        Icon = (Icon)resources.GetObject("$this.Icon");
        MinimumSize = new Size(484, 542);
        Name = "AudioEditor";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Audio Editor";
        FormClosing += AudioEditor_FormClosing;
        FormClosed += frmAudioEditor_FormClosed;
        Load += frmAudioEditor_Load;
        Shown += AudioEditor_Shown;
        Resize += frmAudioEditor_Resize;
        GroupBox2.ResumeLayout(false);
        GroupBox2.PerformLayout();
        GroupBox1.ResumeLayout(false);
        GroupBox1.PerformLayout();
        GroupBox3.ResumeLayout(false);
        GroupBox3.PerformLayout();
        ((ISupportInitialize)picWaveform).EndInit();
        TabControl1.ResumeLayout(false);
        TabPage1.ResumeLayout(false);
        TabPage1.PerformLayout();
        ((ISupportInitialize)trackBarPlayback).EndInit();
        ((ISupportInitialize)UltraGroupBox1).EndInit();
        UltraGroupBox1.ResumeLayout(false);
        UltraGroupBox1.PerformLayout();
        ((ISupportInitialize)txtAudioFileName).EndInit();
        ((ISupportInitialize)GroupBoxMetaData).EndInit();
        GroupBoxMetaData.ResumeLayout(false);
        GroupBoxMetaData.PerformLayout();
        ((ISupportInitialize)expireDate).EndInit();
        ((ISupportInitialize)CommenceDate).EndInit();
        ((ISupportInitialize)trkPriority).EndInit();
        ((ISupportInitialize)txtArtist3).EndInit();
        ((ISupportInitialize)txtArtist2).EndInit();
        ((ISupportInitialize)txtArtist1).EndInit();
        ((ISupportInitialize)txtTitle).EndInit();
        TabPage2.ResumeLayout(false);
        TabPage2.PerformLayout();
        ((ISupportInitialize)txtAttribute4Name).EndInit();
        ((ISupportInitialize)txtAttribute3Name).EndInit();
        ((ISupportInitialize)txtAttribute2Name).EndInit();
        ((ISupportInitialize)txtAttribute1Name).EndInit();
        ((ISupportInitialize)iGridResults4).EndInit();
        ((ISupportInitialize)iGridResults3).EndInit();
        ((ISupportInitialize)iGridResults2).EndInit();
        ((ISupportInitialize)iGridResults1).EndInit();
        TabPage3.ResumeLayout(false);
        ((ISupportInitialize)iGridSets).EndInit();
        TabPage4.ResumeLayout(false);
        ((ISupportInitialize)iGridHistory).EndInit();
        ((ISupportInitialize)checkActive).EndInit();
        ResumeLayout(false);
    }

    /// <summary>
    /// Maps a numeric BASS error code to a message, which LoadAudioFile logs when a stream cannot
    /// be created. Codes with no case, for example 39, 40 and 42 from the enum above, give "Unknown
    /// Error".
    /// </summary>
    public string BASS_GetErrorDescription(int ErrorCode)
    {
        return ErrorCode switch
        {
            -1 => "Some Other Mystery Error",
            0 => "All is OK",
            1 => "Memory Error",
            2 => "Can't Open the File",
            3 => "Can't Find a Free Sound Driver",
            4 => "The Sample Buffer Was Lost - Please Report This!",
            5 => "Invalid Handle",
            6 => "Unsupported Format",
            7 => "Invalid Playback Position",
            8 => "BASS_Init Has Not Been Successfully Called",
            9 => "BASS_Start Has Not Been Successfully Called",
            14 => "Already Initialized",
            16 => "Not Paused",
            17 => "Not An Audio Track",
            18 => "Can't Get a Free Channel",
            19 => "An Illegal Type Was Specified",
            20 => "An Illegal Parameter Was Specified",
            21 => "No 3D Support",
            22 => "No EAX Support",
            23 => "Illegal Device Number",
            24 => "Not Playing",
            25 => "Illegal Sample Rate",
            27 => "The Stream is Not a File Stream (WAV/MP3)",
            29 => "No Hardware Voices Available",
            31 => "The MOD music has no sequence data",
            32 => "No Internet connection could be opened",
            33 => "Couldn't create the file",
            34 => "Effects are not enabled",
            35 => "The channel is playing",
            37 => "The requested data is not available",
            38 => "The channel is a 'decoding channel'",
            41 => "Unsupported file format",
            _ => "Unknown Error",
        };
    }

    /// <summary>
    /// Close callback: BASS passes back the user value given when the stream was created (0 or 1),
    /// which indexes _fs. The slot is closed and set to null so later calls find no stream.
    /// </summary>
    private void MyFileProcUserClose(IntPtr user)
    {
        if (_fs[(int)user] != null)
        {
            _fs[(int)user].Close();
            _fs[(int)user] = null;
        }
    }

    /// <summary>
    /// Length callback: returns the stream's byte length, or 0 once the slot has been closed.
    /// </summary>
    private long MyFileProcUserLength(IntPtr user)
    {
        if (_fs[(int)user] != null)
        {
            return _fs[(int)user].Length;
        }
        return 0L;
    }

    /// <summary>
    /// Read callback: reads up to length bytes into a managed array and copies only the bytes
    /// actually read into BASS's buffer, returning that count. A return of 0 marks end of data,
    /// which includes an empty slot. For example, a 65,536-byte request with 1,000 bytes left
    /// copies and returns 1,000.
    /// </summary>
    private int MyFileProcUserRead(IntPtr buffer, int length, IntPtr user)
    {
        if (_fs[(int)user] == null)
        {
            return 0;
        }
        var array = new byte[length];
        var num = _fs[(int)user].Read(array, 0, length);
        Marshal.Copy(array, 0, buffer, num);
        return num;
    }

    /// <summary>
    /// Seek callback: seeks to an absolute offset from the start of the stream. An empty slot or
    /// any exception from the stream returns false to BASS.
    /// </summary>
    private bool MyFileProcUserSeek(long offset, IntPtr user)
    {
        if (_fs[(int)user] == null)
        {
            return false;
        }
        try
        {
            _fs[(int)user].Seek(offset, SeekOrigin.Begin);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Sets a control property by name from any thread. Off the UI thread it calls itself again
    /// through Invoke; on the UI thread it uses reflection to set each public property whose name
    /// matches propName, ignoring case. A name that matches nothing does nothing, and a value of
    /// the wrong type throws from SetValue.
    /// </summary>
    private void SetControlPropertyValue(Control oControl, string propName, object propValue)
    {
        if (oControl.InvokeRequired)
        {
            SetControlValueCallback method = SetControlPropertyValue;
            oControl.Invoke(method, oControl, propName, propValue);
        }
        else
        {
            var properties = oControl.GetType().GetProperties();
            foreach (var propertyInfo in properties)
            {
                if (propertyInfo.Name.ToUpper() == propName.ToUpper())
                {
                    propertyInfo.SetValue(oControl, propValue, null);
                }
            }
        }
    }

    /// <summary>
    /// Opens the preview stream and everything that depends on it. A missing file, an output device
    /// that will not initialise or a null file stream ends here with no handle, so Play stays
    /// disabled. The stream is a decode stream that the mixer pulls data from. Because the cue
    /// markers and waveform read TheSong, the song must already be loaded.
    /// </summary>
    private void LoadAudioFile(string sFile)
    {
        if (!File.Exists(sFile))
        {
            return;
        }
        // Built on each load; GetWaveForm reuses the same callbacks with user value 1 for the
        // second stream.
        _myStreamCreateUser = new BASS_FILEPROCS(MyFileProcUserClose, MyFileProcUserLength, MyFileProcUserRead, MyFileProcUserSeek);
        // If bass device not set for editor, initiliase it
        if (!DefaultOutput.Init_Output(Properties.Settings.Default.AudioEditorDevice, Handle))
        {
            MessageBox.Show("Unable to open the audio device for preview", "Audio error",
                MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            return;
        }
        // Slot 0 is filled before BASS_StreamCreateFileUser, because creation reads through the
        // callbacks with user value 0.
        _fs[0] = Encryption.File.OpenFileStream(sFile);
        if (_fs[0] == null)
        {
            return;
        }
        // PRESCAN scans the whole file up front so length and seeking are exact, which the track
        // bar and the cue seek in btnPlay_Click_1 rely on.
        _audioHandle = Bass.BASS_StreamCreateFileUser(BASSStreamSystem.STREAMFILE_NOBUFFER, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_STREAM_PRESCAN, _myStreamCreateUser, IntPtr.Zero);
        if (_audioHandle != 0)
        {
            // Joins the mixer of the configured editor device; BASS_MIXER_PAUSE keeps the channel
            // silent until btnPlay_Click_1 calls BASS_Mixer_ChannelPlay.
            BassMix.BASS_Mixer_StreamAddChannel(DefaultOutput.OutputMixers[Properties.Settings.Default.AudioEditorDevice], _audioHandle, BASSFlag.BASS_MIXER_PAUSE);
            MySyncProc = EndSyncProc;
            // At stream end BASS calls EndSyncProc on its own thread, which passes the stop on.
            Bass.BASS_ChannelSetSync(_audioHandle, BASSSync.BASS_SYNC_END, 0L, MySyncProc, IntPtr.Zero);
            btnPlay.Enabled = true;
            // Track bar units are 1000 bytes: a 10,584,000-byte stream gives a Maximum of 10,584,
            // which matches the division by 1000 in tmrPosition_Tick and the multiplication by
            // 1000 in the scroll handler.
            trackBarPlayback.Maximum = Convert.ToInt32(Bass.BASS_ChannelGetLength(_audioHandle) / 1000L);
            dblOutro = TheSong.CueMarkerMix;
            dblStart = TheSong.CueMarkerStart;
            // Cue values are in seconds; FixTimespan formats them to fit the 00:00.000 mask.
            txtMarkerMix.Text = Utils.FixTimespan(dblOutro, "MMSSFFF");
            txtMarkerStart.Text = Utils.FixTimespan(dblStart, "MMSSFFF");
            GetWaveForm();
            picWaveform.Enabled = true;
            return;
        }
        // On failure no BASS stream owns slot 0, so it is closed here. The BASS error code is
        // converted to int for the description lookup.
        _fs[0]?.Close();
        picWaveform.Enabled = false;
        _logger.Info("Could not open audio file {0} due to error {1}", sFile, BASS_GetErrorDescription(Convert.ToInt32(Bass.BASS_ErrorGetCode())));
    }

    /// <summary>
    /// Runs on a BASS thread when the preview stream ends. It only queues StopAudio to the thread
    /// pool, and StopAudio then moves to the UI thread with BeginInvoke, so no control is touched
    /// from this thread.
    /// </summary>
    public void EndSyncProc(int handle, int channel, int data, nint user)
    {
        ThreadPool.QueueUserWorkItem(StopAudio);
    }

    /// <summary>
    /// Draws the play-position overlay into picWaveform.Image and leaves the waveform in
    /// BackgroundImage untouched. A zero length or a negative position clears the overlay. The x
    /// column is pos divided by bytes per pixel: a len of 1,000,000 over a 500-pixel box gives
    /// 2,000 bytes per pixel, so pos 250,000 lands at x = 125. A line is drawn there with small
    /// filled triangles at the bottom and top edges, and white is then made transparent so the
    /// waveform shows through.
    /// </summary>
    private void DrawWavePosition(long pos, long len)
    {
        var yellow = Color.Yellow;
        if (picWaveform == null)
        {
            return;
        }
        if (len == 0L || pos < 0L)
        {
            // The old bitmap is disposed only after the control stops referencing it, so the
            // control never paints a disposed image.
            var previousImage = picWaveform.Image;
            picWaveform.Image = null;
            previousImage?.Dispose();
            return;
        }

        Bitmap bitmap = null;
        Graphics graphics = null;
        Pen pen = null;
        try
        {
            var num = Convert.ToDouble((double)len / Convert.ToDouble(picWaveform.Width));
            pen = new Pen(yellow);
            bitmap = new Bitmap(picWaveform.Width, picWaveform.Height);
            pen.Width = 1f;
            graphics = Graphics.FromImage(bitmap);
            graphics.Clear(Color.White);
            // Rounds through decimal, whose Math.Round sends halves to the even neighbour: 2.5
            // pixels becomes 2.
            var num2 = Convert.ToInt32(Math.Round(Convert.ToDecimal(pos / num)));
            graphics.DrawLine(pen, num2, 0, num2, picWaveform.Height - 1);
            var point = new Point(num2 - 3, picWaveform.Height);
            var point2 = new Point(num2, picWaveform.Height - 3);
            var point3 = new Point(num2 + 3, picWaveform.Height);
            using System.Drawing.Drawing2D.GraphicsPath graphicsPath = new();
            graphicsPath.AddLine(point.X, point.Y, point2.X, point2.Y);
            graphicsPath.AddLine(point.X, point.Y, point3.X, point3.Y);
            graphicsPath.AddLine(point3.X, point3.Y, point2.X, point2.Y);
            using var region = new Region(graphicsPath);
            using SolidBrush solidBrush = new(Color.Yellow);
            graphics.FillRegion(solidBrush, region);
            point = new Point(num2 - 3, 0);
            point2 = new Point(num2, 3);
            point3 = new Point(num2 + 3, 0);
            using System.Drawing.Drawing2D.GraphicsPath graphicsPath2 = new();
            graphicsPath2.AddLine(point.X, point.Y, point2.X, point2.Y);
            graphicsPath2.AddLine(point.X, point.Y, point3.X, point3.Y);
            graphicsPath2.AddLine(point3.X, point3.Y, point2.X, point2.Y);
            using var region2 = new Region(graphicsPath2);
            using var solidBrush2 = new SolidBrush(Color.Yellow);
            graphics.FillRegion(solidBrush2, region2);
            bitmap.MakeTransparent(Color.White);
        }
        catch
        {
            // If any drawing step throws, the new bitmap is dropped, and the swap below clears the
            // overlay instead of showing a half-drawn marker.
            bitmap?.Dispose();
            bitmap = null;
        }
        finally
        {
            // The pen and graphics are released on every path. The bitmap is kept because it
            // becomes the control's image.
            pen?.Dispose();
            graphics?.Dispose();
        }
        var oldImage = picWaveform.Image;
        picWaveform.Image = bitmap;
        oldImage?.Dispose();
    }

    /// <summary>
    /// Builds the waveform picture from a second decode stream over the same file, in slot 1. If a
    /// cache file loads, the markers are placed and the picture is drawn at once; otherwise
    /// rendering starts and MyWaveFormCallback finishes the job. Both branches place markers from
    /// dblStart and dblOutro, so those fields must already be set.
    /// </summary>
    private void GetWaveForm()
    {
        _logger.Debug("Opening waveform for {0}", sAudioFilename);
        var path = "";
        // This stream is separate from slot 0, so rendering does not move the preview position.
        _fs[1] = Encryption.File.OpenFileStream(sAudioFilename);
        if (_fs[1] == null)
        {
            return;
        }
        // User value 1 makes every callback work on _fs[1].
        lWaveformHandle = Bass.BASS_StreamCreateFileUser(BASSStreamSystem.STREAMFILE_NOBUFFER, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_STREAM_PRESCAN, _myStreamCreateUser, new IntPtr(1));
        if (lWaveformHandle == 0)
        {
            // Creation failed, so no BASS stream will call the close callback; the file is closed
            // here instead.
            _fs[1].Close();
            return;
        }
        // GainFactor scales the drawing by the song's stored level reference, and
        // MyWaveFormCallback receives render progress and the finished flag.
        WF = new WaveForm
        {
            FrameResolution = 0.009999999776482582,
            CallbackFrequency = 1000,
            ColorLeft2 = Color.Lime,
            ColorLeft = Color.Green,
            ColorRight2 = Color.Lime,
            ColorRight = Color.Green,
            ColorBackground = Color.Black,
            ColorMarker = Color.Red,
            GainFactor = (float)TheSong.LevelReference,
            MarkerLength = 0.5f,
            DrawGradient = true,
            MarkerFont = new Font("Segue UI", 10f, FontStyle.Bold),
            NotifyHandler = MyWaveFormCallback
        };
        // The cache file sits next to the audio file, with the last three characters of the name
        // replaced: "track.mp3" becomes "track.wf".
        path = sAudioFilename.Substring(0, sAudioFilename.Length - 3) + "wf";
        if (File.Exists(path) && WF.WaveFormLoadFromFile(path))
        {
            _logger.Debug("There is already a cached waveform ({0})", path);
            WF.DrawMarker = WaveForm.MARKERDRAWTYPE.Line | WaveForm.MARKERDRAWTYPE.Name | WaveForm.MARKERDRAWTYPE.NameBoxOutlined;
            WF.DrawWaveForm = WaveForm.WAVEFORMDRAWTYPE.HalfMonoFlipped;
            WF.ClearAllMarker();
            // Markers are cleared and rebuilt so that only the current start and mix positions
            // show.
            WF.AddMarker("Start{color=0xFFFB00}", dblStart);
            WF.AddMarker("Mix", dblOutro);
            // The cached data is enough, so the decode stream is freed straight away, which lets
            // BASS call the close callback for slot 1.
            Bass.BASS_StreamFree(lWaveformHandle);
            DrawWave();
        }
        else
        {
            try
            {
                // Progress and completion arrive in MyWaveFormCallback. If this call throws, the
                // exception is only logged and no picture is drawn.
                WF.RenderStart(lWaveformHandle, false, true);
                lblDrawing.Visible = false;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }
    }

    /// <summary>
    /// Render progress notification, and only the final call acts. It applies the same marker style
    /// and markers as the cached branch of GetWaveForm, replaces any old cache file with the new
    /// data so a later GetWaveForm can load it, and draws the picture.
    /// </summary>
    private void MyWaveFormCallback(int framesDone, int framesTotal, TimeSpan elapsedTime, bool finished)
    {
        if (finished)
        {
            _logger.Debug("Waveform has been generated, will save as cache file");
            lblDrawing.Visible = false;
            WF.DrawMarker = WaveForm.MARKERDRAWTYPE.Line | WaveForm.MARKERDRAWTYPE.Name | WaveForm.MARKERDRAWTYPE.NameBoxOutlined;
            WF.DrawWaveForm = WaveForm.WAVEFORMDRAWTYPE.HalfMonoFlipped;
            WF.ClearAllMarker();
            WF.AddMarker("Start{color=0xFFFB00}", dblStart);
            WF.AddMarker("Mix", dblOutro);
            var text = sAudioFilename.Substring(0, sAudioFilename.Length - 3) + "wf";
            if (File.Exists(text))
            {
                File.Delete(text);
            }
            WF.WaveFormSaveToFile(text);
            DrawWave();
        }
    }

    /// <summary>
    /// Renders the whole waveform with its markers at the picture box's current size. It is called
    /// after every marker change and on form resize; with no waveform yet the background becomes
    /// null.
    /// </summary>
    private void DrawWave()
    {
        picWaveform.BackgroundImage = WF?.CreateBitmap(picWaveform.Width, picWaveform.Height, -1, -1, true);
    }

    /// <summary>
    /// Id of the song to edit. frmAudioEditor_Load reads it, so it must be set before the form
    /// loads, and it is also the key for the save and history queries.
    /// </summary>
    public Guid SongId
    {
        get => _songId;
        set => _songId = value;
    }

    /// <summary>
    /// Fills the four column headings on the Characteristics tab with the names of lists 1 to 4.
    /// </summary>
    private void loadAttributeNames()
    {
        txtAttribute1Name.Text = CharacteristicDb.Select_Characteristic_Name(1);
        txtAttribute2Name.Text = CharacteristicDb.Select_Characteristic_Name(2);
        txtAttribute3Name.Text = CharacteristicDb.Select_Characteristic_Name(3);
        txtAttribute4Name.Text = CharacteristicDb.Select_Characteristic_Name(4);
    }

    /// <summary>
    /// Fills one of the four characteristic grids with the characteristics of list iList. The query
    /// returns ID then Name, in the same order as the grid's hidden ID column and Name column, so
    /// column 0 holds the Guid that getRowIDfromCategoryID compares. An iList outside 1 to 4
    /// executes nothing, and a connection that will not open leaves the grid empty.
    /// </summary>
    private void loadCategoryList(int iList)
    {
        var commandText = "SELECT characteristics.ID, characteristics.Name FROM characteristics\r\n                            JOIN characteristic_lists ON fk_characteristic_list_id = characteristic_lists.id\r\n                            WHERE characteristic_lists.ListNumber = @ListNumber";
        using var dbConnection = DatabaseConnection.GetConnection();
        if (!DatabaseConnection.OpenConnection(dbConnection))
        {
            return;
        }
        using var dbCommand = dbConnection.CreateCommand();
        dbCommand.CommandText = commandText;
        DatabaseConnection.AddParameter(dbCommand, "@ListNumber", iList);
        switch (iList)
        {
            case 1:
                iGridResults1.FillWithData(dbCommand, true);
                break;
            case 2:
                iGridResults2.FillWithData(dbCommand, true);
                break;
            case 3:
                iGridResults3.FillWithData(dbCommand, true);
                break;
            case 4:
                iGridResults4.FillWithData(dbCommand, true);
                break;
        }
    }

    /// <summary>
    /// Copies the song row into the controls, selects its linked characteristics and playlists in
    /// grids that must already be filled, and loads its history. The audio opens last because
    /// LoadAudioFile reads the song's cue markers and level. A null song shows a message and leaves
    /// the controls as they are.
    /// </summary>
    private void loadSongInfo(Guid id)
    {
        TheSong = DBRoutines.Select_Song(id);
        if (TheSong != null)
        {
            _logger.Info("Opening songId {0} in the editor ({1})", id, TheSong.AudioFilename);
            txtArtist1.Text = TheSong.Artist1;
            txtArtist2.Text = TheSong.Artist2;
            txtArtist3.Text = TheSong.Artist3;
            txtTitle.Text = TheSong.Title;
            // sAudioFilename may be resolved to another path below, while txtAudioFileName keeps
            // the stored name, and that stored name is what btnSave_Click writes back.
            sAudioFilename = TheSong.AudioFilename;
            if (File.Exists(sAudioFilename) == false)
            {
                // try to find the file as we store the audio filename relative to the music folder
                sAudioFilename = FileLocator.Find_File(sAudioFilename);
            }
            trkPriority.Value = TheSong.Priority;
            txtAudioFileName.Text = TheSong.AudioFilename;
            chkMon.Checked = TheSong.Monday;
            chkTue.Checked = TheSong.Tuesday;
            chkWeds.Checked = TheSong.Wednesday;
            chkThu.Checked = TheSong.Thursday;
            chkFri.Checked = TheSong.Friday;
            chkSat.Checked = TheSong.Saturday;
            chkSun.Checked = TheSong.Sunday;
            checkActive.Checked = TheSong.Active;
            // Padded to four digits to fit the 0000 mask: a stored 930 shows as 0930.
            txtStartTime.Text = $"{TheSong.todStart:0000}";
            txtStartEnd.Text = $"{TheSong.todEnd:0000}";
            txtSeasonalityStart.Text = $"{TheSong.seasonalDateStart:0000}";
            txtSeasonalityEnd.Text = $"{TheSong.seasonalDateEnd:0000}";
            // A stored date fills the editor and ticks its box, whose CheckedChanged handler
            // enables the editor; with no date the box is unticked and the editor stays disabled
            // and unused on save.
            if (TheSong.commenceDate.HasValue)
            {
                CommenceDate.Value = TheSong.commenceDate.Value;
                chkUseCommence.Checked = true;
            }
            else
            {
                chkUseCommence.Checked = false;
            }
            if (TheSong.expireDate.HasValue)
            {
                expireDate.Value = TheSong.expireDate.Value;
                chkUseExpire.Checked = true;
            }
            else
            {
                chkUseExpire.Checked = false;
            }
            showCategories();
            showChannels();
            configureHistoryGrid();
            showHistory();
            LoadAudioFile(sAudioFilename);
        }
        else
        {
            MessageBox.Show("Unable to load the song data from the database", "Error opening metadata", MessageBoxButtons.OK,
                            MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }
    }

    /// <summary>
    /// Selects each playlist row whose hidden ID equals a linked channel id, and skips ids with no
    /// row. Saving rewrites the links from the selection, so the rows selected here are the ones
    /// that will be kept.
    /// </summary>
    private void showChannels()
    {
        if (TheSong.Channels == null)
        {
            return;
        }
        foreach (SongChannel channel in TheSong.Channels)
        {
            var rowIndex = getRowIDfromCategoryID(iGridSets, channel.id);
            if (rowIndex >= 0)
            {
                iGridSets.Rows[rowIndex].Selected = true;
            }
        }
    }

    /// <summary>
    /// Lists each play of this song by date, with the zone it played in, keyed by _songId. The
    /// grouping by zone comes from configureHistoryGrid.
    /// </summary>
    private void showHistory()
    {
        using var dbConnection = DatabaseConnection.GetConnection();
        if (!DatabaseConnection.OpenConnection(dbConnection))
        {
            return;
        }
        using var dbCommand = dbConnection.CreateCommand();
        dbCommand.CommandText =
            "SELECT playdate, zones.Name FROM song_history\r\n                                JOIN zones ON song_history.fk_zone_id = zones.id\r\n                                WHERE song_history.fk_song_Id = @songId";
        DatabaseConnection.AddParameter(dbCommand, "@songId", _songId);
        iGridHistory.FillWithData(dbCommand, true);
    }

    /// <summary>
    /// Sends each linked characteristic to the grid for its list number and selects its row. List
    /// numbers outside 1 to 4 and ids not found in the grid are skipped.
    /// </summary>
    private void showCategories()
    {
        if (TheSong.Characteristics == null)
        {
            return;
        }
        foreach (var songCharacteristic in TheSong.Characteristics)
        {
            iGrid iGridObj = songCharacteristic.ListNumber switch
            {
                1 => iGridResults1,
                2 => iGridResults2,
                3 => iGridResults3,
                4 => iGridResults4,
                _ => null,
            };
            if (iGridObj == null)
            {
                continue;
            }
            var rowIndex = getRowIDfromCategoryID(iGridObj, songCharacteristic.id);
            if (rowIndex >= 0)
            {
                iGridObj.Rows[rowIndex].Selected = true;
            }
        }
    }

    /// <summary>
    /// Empties the grid before refilling it from the channel table, so a repeat call does not
    /// append duplicate rows.
    /// </summary>
    private void loadSetList()
    {
        iGridSets.Rows.Count = 0;
        using var dbConnection = DatabaseConnection.GetConnection();
        if (!DatabaseConnection.OpenConnection(dbConnection))
        {
            return;
        }
        using var dbCommand = dbConnection.CreateCommand();
        dbCommand.CommandText = "SELECT * FROM channel WHERE Id <> '00000000-0000-0000-0000-000000000000'";
        iGridSets.FillWithData(dbCommand, true);
    }

    /// <summary>
    /// Adds the date and zone columns that match the playdate and Name fields of showHistory's
    /// query, and groups rows by zone in ascending order. Columns are added on every call, and
    /// loadSongInfo is its only caller.
    /// </summary>
    private void configureHistoryGrid()
    {
        var col = iGridHistory.Cols.Add("playDate", "Play Date");
        col.Width = 200;
        col.CellStyle.TypeFlags = iGCellTypeFlags.ComboPreferValue;
        col = iGridHistory.Cols.Add("Name", "Zone");
        col.Width = 50;
        col.CellStyle.TypeFlags = iGCellTypeFlags.ComboPreferValue;
        iGridHistory.SelectionMode = iGSelectionMode.None;
        iGridHistory.ReadOnly = false;
        iGridHistory.DefaultRow.Height = iGridHistory.GetPreferredRowHeight(true, false);
        iGridHistory.RowMode = true;
        iGridHistory.GridLines.Mode = iGGridLinesMode.None;
        iGridHistory.GroupObject.Add("Name").SortOrder = iGSortOrder.Ascending;
    }

    /// <summary>
    /// The hidden ID column comes first so column 0 holds each playlist's Guid. MultiSimple
    /// selection lets clicks toggle rows, and the selected set is what btnSave_Click links to the
    /// song.
    /// </summary>
    private void configureSetGrid()
    {
        var col = iGridSets.Cols.Add("ID", "");
        col.Visible = false;
        col.CellStyle.TypeFlags = iGCellTypeFlags.ComboPreferValue;
        col = iGridSets.Cols.Add("Name", "Name");
        col.Width = 200;
        col.CellStyle.TypeFlags = iGCellTypeFlags.ComboPreferValue;
        iGridSets.SelectionMode = iGSelectionMode.MultiSimple;
        iGridSets.ReadOnly = false;
        iGridSets.DefaultRow.Height = iGridSets.GetPreferredRowHeight(true, false);
        iGridSets.RowMode = true;
        iGridSets.GridLines.Mode = iGGridLinesMode.None;
    }

    /// <summary>
    /// Column 0 must hold the row's Guid, which is why the hidden ID column is added first. With no
    /// match, or no rows, -1 is returned.
    /// </summary>
    private int getRowIDfromCategoryID(iGrid iGridObj, Guid categoryID)
    {
        if (iGridObj.Rows.Count > 0)
        {
            for (var i = 0; i <= iGridObj.Rows.Count - 1; i++)
            {
                // The cast expects column 0 to hold a Guid; a cell of another type throws here.
                if ((Guid)iGridObj.Rows[i].Cells[0].Value == categoryID)
                {
                    return i;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Gives all four characteristic grids the same layout as the playlist grid: a hidden Guid ID
    /// column first, then Name, toggled multi-selection, no header and tinted even rows.
    /// frmAudioEditor_Load runs it before loadCategoryList.
    /// </summary>
    private void setupCategoryGrid()
    {
        var col = iGridResults1.Cols.Add("ID", "");
        col.Visible = false;
        col.CellStyle.TypeFlags = iGCellTypeFlags.ComboPreferValue;
        col = iGridResults1.Cols.Add("Name", "Name");
        col.Width = 200;
        col.CellStyle.TypeFlags = iGCellTypeFlags.ComboPreferValue;
        iGridResults1.AutoResizeCols = true;
        iGridResults1.SelectionMode = iGSelectionMode.MultiSimple;
        iGridResults1.ReadOnly = false;
        iGridResults1.DefaultRow.Height = iGridResults1.GetPreferredRowHeight(true, false);
        iGridResults1.RowMode = true;
        iGridResults1.GridLines.Mode = iGGridLinesMode.None;
        iGridResults1.Header.Visible = false;
        iGridResults1.BackColorEvenRows = Color.PowderBlue;
        col = iGridResults2.Cols.Add("ID", "");
        col.Visible = false;
        col.CellStyle.TypeFlags = iGCellTypeFlags.ComboPreferValue;
        col = iGridResults2.Cols.Add("Name", "Name");
        col.Width = 200;
        col.CellStyle.TypeFlags = iGCellTypeFlags.ComboPreferValue;
        iGridResults2.AutoResizeCols = true;
        iGridResults2.SelectionMode = iGSelectionMode.MultiSimple;
        iGridResults2.ReadOnly = false;
        iGridResults2.DefaultRow.Height = iGridResults2.GetPreferredRowHeight(true, false);
        iGridResults2.RowMode = true;
        iGridResults2.GridLines.Mode = iGGridLinesMode.None;
        iGridResults2.Header.Visible = false;
        iGridResults2.BackColorEvenRows = Color.PowderBlue;
        col = iGridResults3.Cols.Add("ID", "");
        col.Visible = false;
        col.CellStyle.TypeFlags = iGCellTypeFlags.ComboPreferValue;
        col = iGridResults3.Cols.Add("Name", "Name");
        col.Width = 200;
        col.CellStyle.TypeFlags = iGCellTypeFlags.ComboPreferValue;
        iGridResults3.AutoResizeCols = true;
        iGridResults3.SelectionMode = iGSelectionMode.MultiSimple;
        iGridResults3.ReadOnly = false;
        iGridResults3.DefaultRow.Height = iGridResults3.GetPreferredRowHeight(true, false);
        iGridResults3.RowMode = true;
        iGridResults3.GridLines.Mode = iGGridLinesMode.None;
        iGridResults3.Header.Visible = false;
        iGridResults3.BackColorEvenRows = Color.PowderBlue;
        col = iGridResults4.Cols.Add("ID", "");
        col.Visible = false;
        col.CellStyle.TypeFlags = iGCellTypeFlags.ComboPreferValue;
        col = iGridResults4.Cols.Add("Name", "Name");
        col.Width = 200;
        col.CellStyle.TypeFlags = iGCellTypeFlags.ComboPreferValue;
        iGridResults4.AutoResizeCols = true;
        iGridResults4.SelectionMode = iGSelectionMode.MultiSimple;
        iGridResults4.ReadOnly = false;
        iGridResults4.DefaultRow.Height = iGridResults4.GetPreferredRowHeight(true, false);
        iGridResults4.RowMode = true;
        iGridResults4.GridLines.Mode = iGGridLinesMode.None;
        iGridResults4.Header.Visible = false;
        iGridResults4.BackColorEvenRows = Color.PowderBlue;
    }

    /// <summary>
    /// Everything runs in one transaction. A failing song update or link delete or insert is
    /// rolled back and shown, and the form stays open with the edits; a failing artist insert is
    /// only logged. If the connection cannot be opened, the form just closes without saving.
    /// </summary>
    public void btnSave_Click(object sender, EventArgs e)
    {
        // Each of the four masked boxes must parse as an integer, so "0930" gives 930. An empty
        // box fails the parse and stops the save before any database work.
        if (!int.TryParse(txtStartTime.Text, out var todStart) || !int.TryParse(txtStartEnd.Text, out var todEnd)
            || !int.TryParse(txtSeasonalityStart.Text, out var seasonalStart) || !int.TryParse(txtSeasonalityEnd.Text, out var seasonalEnd))
        {
            MessageBox.Show("Please enter a value in each time of day and seasonality box", "Error",
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            return;
        }
        using var dbConnection = DatabaseConnection.GetConnection();
        if (DatabaseConnection.OpenConnection(dbConnection))
        {
            var dbTransaction = dbConnection.BeginTransaction();
            using (var dbCommand = dbConnection.CreateCommand())
            {
                dbCommand.CommandText =
                    "UPDATE songs SET Title = @Title, Artist1 = @Artist1, Artist2 = @Artist2, Artist3 = @Artist3, AudioFilename = @AudioFilename, CueMarkerStart = @CueMarkerStart, CueMarkerMix = @CueMarkerMix, todStart = @todStart, todEnd = @todEnd, seasonalDateStart = @seasonalDateStart, seasonalDateEnd = @seasonalDateEnd, Priority = @Priority, Monday = @Monday, Tuesday = @Tuesday, Wednesday = @Wednesday, Thursday = @Thursday, Friday = @Friday, Saturday = @Saturday, Sunday = @Sunday, commenceDate = @commenceDate, expireDate = @expireDate, Active = @active WHERE Id = @Id";
                dbCommand.Transaction = dbTransaction;
                DatabaseConnection.AddParameter(dbCommand, "@Id", _songId);
                DatabaseConnection.AddParameter(dbCommand, "@Title", txtTitle.Text);
                DatabaseConnection.AddParameter(dbCommand, "@Artist1", txtArtist1.Text);
                DatabaseConnection.AddParameter(dbCommand, "@Artist2", txtArtist2.Text);
                DatabaseConnection.AddParameter(dbCommand, "@Artist3", txtArtist3.Text);
                DatabaseConnection.AddParameter(dbCommand, "@AudioFilename", txtAudioFileName.Text);
                // Cue markers come from the fields, in seconds, not from the marker text boxes.
                DatabaseConnection.AddParameter(dbCommand, "@CueMarkerStart", dblStart);
                DatabaseConnection.AddParameter(dbCommand, "@CueMarkerMix", dblOutro);
                DatabaseConnection.AddParameter(dbCommand, "@todStart", todStart);
                DatabaseConnection.AddParameter(dbCommand, "@todEnd", todEnd);
                DatabaseConnection.AddParameter(dbCommand, "@seasonalDateStart", seasonalStart);
                DatabaseConnection.AddParameter(dbCommand, "@seasonalDateEnd", seasonalEnd);
                DatabaseConnection.AddParameter(dbCommand, "@Priority", trkPriority.Value);
                // Check boxes are stored as bytes: 1 for ticked and 0 for unticked.
                DatabaseConnection.AddParameter(dbCommand, "@Monday", Convert.ToByte(chkMon.Checked));
                DatabaseConnection.AddParameter(dbCommand, "@Tuesday", Convert.ToByte(chkTue.Checked));
                DatabaseConnection.AddParameter(dbCommand, "@Wednesday", Convert.ToByte(chkWeds.Checked));
                DatabaseConnection.AddParameter(dbCommand, "@Thursday", Convert.ToByte(chkThu.Checked));
                DatabaseConnection.AddParameter(dbCommand, "@Friday", Convert.ToByte(chkFri.Checked));
                DatabaseConnection.AddParameter(dbCommand, "@Saturday", Convert.ToByte(chkSat.Checked));
                DatabaseConnection.AddParameter(dbCommand, "@Sunday", Convert.ToByte(chkSun.Checked));
                DatabaseConnection.AddParameter(dbCommand, "@active", Convert.ToByte(checkActive.Checked));
                // An unticked "Use" box stores NULL whatever date the editor holds.
                DatabaseConnection.AddParameter(dbCommand, "@commenceDate", chkUseCommence.Checked ? CommenceDate.Value : DBNull.Value);
                DatabaseConnection.AddParameter(dbCommand, "@expireDate", chkUseExpire.Checked ? expireDate.Value : DBNull.Value);
                try
                {
                    dbCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                    dbTransaction.Rollback();
                    MessageBox.Show("Could not save song: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            // An artist row is added only for a non-empty name that is not already present, and
            // the check runs inside the same transaction.
            if (txtArtist1.Text.Length > 0 && !DBRoutines.doesArtistExist(txtArtist1.Text, dbConnection, dbTransaction))
            {
                using var dbCommand2 = dbConnection.CreateCommand();
                dbCommand2.Transaction = dbTransaction;
                dbCommand2.CommandText = "INSERT INTO artist (Id, Name, CreationDate) VALUES (@Id, @ArtistName, @Date)";
                DatabaseConnection.AddParameter(dbCommand2, "@Id", Guid.NewGuid());
                DatabaseConnection.AddParameter(dbCommand2, "@ArtistName", txtArtist1.Text);
                DatabaseConnection.AddParameter(dbCommand2, "@Date", DateTime.Now);
                try
                {
                    dbCommand2.ExecuteNonQuery();
                }
                catch (Exception ex2)
                {
                    _logger.Error(ex2);
                }
            }

            if (txtArtist2.Text.Length > 0 && !DBRoutines.doesArtistExist(txtArtist2.Text, dbConnection, dbTransaction))
            {
                using var dbCommand3 = dbConnection.CreateCommand();
                dbCommand3.Transaction = dbTransaction;
                dbCommand3.CommandText = "INSERT INTO artist (Id, Name, CreationDate) VALUES (@Id, @ArtistName, @Date)";
                DatabaseConnection.AddParameter(dbCommand3, "@Id", Guid.NewGuid());
                DatabaseConnection.AddParameter(dbCommand3, "@ArtistName", txtArtist2.Text);
                DatabaseConnection.AddParameter(dbCommand3, "@Date", DateTime.Now);
                try
                {
                    dbCommand3.ExecuteNonQuery();
                }
                catch (Exception ex3)
                {
                    _logger.Error(ex3);
                }
            }

            if (txtArtist3.Text.Length > 0 && !DBRoutines.doesArtistExist(txtArtist3.Text, dbConnection, dbTransaction))
            {
                using var dbCommand4 = dbConnection.CreateCommand();
                dbCommand4.Transaction = dbTransaction;
                dbCommand4.CommandText = "INSERT INTO artist (Id, Name, CreationDate) VALUES (@Id, @ArtistName, @Date)";
                DatabaseConnection.AddParameter(dbCommand4, "@Id", Guid.NewGuid());
                DatabaseConnection.AddParameter(dbCommand4, "@ArtistName", txtArtist3.Text);
                DatabaseConnection.AddParameter(dbCommand4, "@Date", DateTime.Now);
                try
                {
                    dbCommand4.ExecuteNonQuery();
                }
                catch (Exception ex4)
                {
                    _logger.Error(ex4);
                }
            }

            // Characteristic and playlist links are replaced as a whole: all existing rows for the
            // song are deleted, then one row is inserted for each selected grid row, so
            // deselecting a row removes that link.
            using (var dbCommand5 = dbConnection.CreateCommand())
            {
                dbCommand5.Transaction = dbTransaction;
                dbCommand5.CommandText = "DELETE FROM song_characteristics WHERE fk_song_id = @song";
                DatabaseConnection.AddParameter(dbCommand5, "@song", SongId);
                try
                {
                    dbCommand5.ExecuteNonQuery();
                }
                catch (Exception ex5)
                {
                    _logger.Error(ex5);
                    dbTransaction.Rollback();
                    MessageBox.Show("Could not save song: " + ex5.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            using (var dbCommand6 = dbConnection.CreateCommand())
            {
                dbCommand6.CommandText = "DELETE FROM channel_songs WHERE fk_song_id = @song";
                dbCommand6.Transaction = dbTransaction;
                DatabaseConnection.AddParameter(dbCommand6, "@song", SongId);
                try
                {
                    dbCommand6.ExecuteNonQuery();
                }
                catch (Exception ex6)
                {
                    _logger.Error(ex6);
                    dbTransaction.Rollback();
                    MessageBox.Show("Could not save song: " + ex6.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            using (var dbCommand7 = dbConnection.CreateCommand())
            {
                dbCommand7.Transaction = dbTransaction;
                dbCommand7.CommandText = "INSERT INTO channel_songs (id, fk_channel_id, fk_song_id) VALUES (@id, @fk_channelID, @fk_songID)";
                dbCommand7.Prepare();
                // The parameters are created once, and only their values change for each selected
                // row.
                DatabaseConnection.AddParameter(dbCommand7, "@id", DbType.Guid);
                DatabaseConnection.AddParameter(dbCommand7, "@fk_channelID", DbType.Guid);
                DatabaseConnection.AddParameter(dbCommand7, "@fk_songID", DbType.Guid);
                foreach (iGRow selectedRow in iGridSets.SelectedRows)
                {
                    dbCommand7.Parameters["@id"].Value = Guid.NewGuid();
                    // The channel id comes from the row's hidden ID cell.
                    dbCommand7.Parameters["@fk_channelID"].Value = selectedRow.Cells["ID"].Value;
                    dbCommand7.Parameters["@fk_songID"].Value = SongId;
                    try
                    {
                        dbCommand7.ExecuteNonQuery();
                    }
                    catch (Exception ex7)
                    {
                        _logger.Error(ex7);
                        dbTransaction.Rollback();
                        MessageBox.Show("Could not save song: " + ex7.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
            }

            using (var dbCommand8 = dbConnection.CreateCommand())
            {
                dbCommand8.Transaction = dbTransaction;
                dbCommand8.CommandText = "INSERT INTO song_characteristics (id, fk_characteristic_Id, fk_song_id) VALUES (@id, @fk_characteristic_Id, @fk_songID)";
                dbCommand8.Prepare();
                DatabaseConnection.AddParameter(dbCommand8, "@id", DbType.Guid);
                DatabaseConnection.AddParameter(dbCommand8, "@fk_songID", DbType.Guid);
                DatabaseConnection.AddParameter(dbCommand8, "@fk_characteristic_Id", DbType.Guid);
                // All four characteristic grids share this one command, so rows from every list go
                // into the same table.
                foreach (iGRow selectedRow2 in iGridResults1.SelectedRows)
                {
                    dbCommand8.Parameters["@id"].Value = Guid.NewGuid();
                    dbCommand8.Parameters["@fk_songID"].Value = SongId;
                    dbCommand8.Parameters["@fk_characteristic_Id"].Value = selectedRow2.Cells["ID"].Value;
                    try
                    {
                        dbCommand8.ExecuteNonQuery();
                    }
                    catch (Exception ex8)
                    {
                        _logger.Error(ex8);
                        dbTransaction.Rollback();
                        MessageBox.Show("Could not save song: " + ex8.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
                foreach (iGRow selectedRow3 in iGridResults2.SelectedRows)
                {
                    dbCommand8.Parameters["@id"].Value = Guid.NewGuid();
                    dbCommand8.Parameters["@fk_songID"].Value = SongId;
                    dbCommand8.Parameters["@fk_characteristic_Id"].Value = selectedRow3.Cells["ID"].Value;
                    try
                    {
                        dbCommand8.ExecuteNonQuery();
                    }
                    catch (Exception ex9)
                    {
                        _logger.Error(ex9);
                        dbTransaction.Rollback();
                        MessageBox.Show("Could not save song: " + ex9.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
                foreach (iGRow selectedRow4 in iGridResults3.SelectedRows)
                {
                    dbCommand8.Parameters["@id"].Value = Guid.NewGuid();
                    dbCommand8.Parameters["@fk_songID"].Value = SongId;
                    dbCommand8.Parameters["@fk_characteristic_Id"].Value = selectedRow4.Cells["ID"].Value;
                    try
                    {
                        dbCommand8.ExecuteNonQuery();
                    }
                    catch (Exception ex10)
                    {
                        _logger.Error(ex10);
                        dbTransaction.Rollback();
                        MessageBox.Show("Could not save song: " + ex10.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
                foreach (iGRow selectedRow5 in iGridResults4.SelectedRows)
                {
                    dbCommand8.Parameters["@id"].Value = Guid.NewGuid();
                    dbCommand8.Parameters["@fk_songID"].Value = SongId;
                    dbCommand8.Parameters["@fk_characteristic_Id"].Value = selectedRow5.Cells["ID"].Value;
                    try
                    {
                        dbCommand8.ExecuteNonQuery();
                    }
                    catch (Exception ex11)
                    {
                        _logger.Error(ex11);
                        dbTransaction.Rollback();
                        MessageBox.Show("Could not save song: " + ex11.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
            }

            // If the commit fails, Yes keeps the form open for more editing and No falls through
            // to Close.
            try
            {
                dbTransaction.Commit();
            }
            catch (Exception ex12)
            {
                if (MessageBox.Show("Unable to commit the changes to the database, error was: " + ex12.Message + ". Click Yes to continue to edit, or No to exit", "Error",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    return;
                }
            }
        }

        // Reached after a successful commit, after No on a failed commit, or when the connection
        // could not be opened.
        Close();
    }

    /// <summary>
    /// Stops preview and frees the preview stream, which lets BASS call the close callback for slot
    /// 0, then saves the window metrics that AudioEditor_Shown restores.
    /// </summary>
    public void frmAudioEditor_FormClosed(object sender, FormClosedEventArgs e)
    {
        StopAudio(null);
        Bass.BASS_StreamFree(_audioHandle);
        FormMetrics.SaveScreenMetrics(this);
    }

    public void AudioEditor_FormClosing(object sender, FormClosingEventArgs e)
    {
    }

    /// <summary>
    /// The order of calls matters: grid columns are set up before data fills them, and both lists
    /// are filled before loadSongInfo selects the song's rows in them.
    /// </summary>
    public void frmAudioEditor_Load(object sender, EventArgs e)
    {
        configureSetGrid();
        loadSetList();
        setupCategoryGrid();
        loadAttributeNames();
        loadCategoryList(1);
        loadCategoryList(2);
        loadCategoryList(3);
        loadCategoryList(4);
        resizeAttribList();
        loadSongInfo(_songId);
    }

    public void btnCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Redraws the waveform at the new picture box size once one exists; the position overlay is
    /// redrawn on the next timer tick while audio plays.
    /// </summary>
    public void frmAudioEditor_Resize(object sender, EventArgs e)
    {
        if (WF != null)
        {
            DrawWave();
        }
    }

    /// <summary>
    /// Can be called from any thread. Off the UI thread it queues itself with BeginInvoke and
    /// returns at once, so the calling thread never waits on the UI. On the UI thread it pauses the
    /// mixer channel, swaps the Play and Stop buttons back, resets the track bar, moves the overlay
    /// marker to 0 and stops polling. With no open stream it does nothing.
    /// </summary>
    private void StopAudio(object param)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new WaitCallback(StopAudio), param);
            return;
        }
        // If _audioHandle IS NOT 0 then we have an active audio handle.
        // If an active audio handle exists, then we can proceed with stopping playback.
        if (_audioHandle != 0)
        {
            BassMix.BASS_Mixer_ChannelPause(_audioHandle);
            SetControlPropertyValue(btnPlay, "Enabled", true);
            SetControlPropertyValue(ButtonStop, "Enabled", false);
            SetControlPropertyValue(trackBarPlayback, "Value", 0);
            DrawWavePosition(0L, Bass.BASS_ChannelGetLength(_audioHandle));
            tmrPosition.Enabled = false;
        }
    }

    /// <summary>
    /// Moves the track bar to position divided by 1000 and redraws the overlay. The thumb is left
    /// alone while the user holds it, and once the value would reach Maximum, since a value past
    /// Maximum makes TrackBar throw.
    /// </summary>
    public void tmrPosition_Tick(object sender, EventArgs e)
    {
        var len = Bass.BASS_ChannelGetPosition(_audioHandle);
        var num = Bass.BASS_ChannelGetLength(_audioHandle);
        var num2 = len / 1000L;
        if (num2 < trackBarPlayback.Maximum && !_scrolMouseDown)
        {
            trackBarPlayback.Value = (int)num2;
        }
        DrawWavePosition(len, num);
    }

    /// <summary>
    /// Turns itself off first, so the stop runs once for each time the timer is enabled.
    /// </summary>
    public void trmFinished_Tick(object sender, EventArgs e)
    {
        trmFinished.Enabled = false;
        StopAudio(null);
    }

    /// <summary>
    /// Splits TabPage2 into four equal columns, and each grid shares its width and left edge with
    /// the heading above it. A 460-pixel page gives 115 - 2 = 113, so the columns start at 0, 113,
    /// 226 and 339.
    /// </summary>
    private void resizeAttribList()
    {
        var num = Convert.ToInt32(TabPage2.Width / 4.0);
        num -= 2;
        iGridResults1.Width = num;
        iGridResults2.Width = num;
        iGridResults3.Width = num;
        iGridResults4.Width = num;
        txtAttribute1Name.Width = num;
        txtAttribute2Name.Width = num;
        txtAttribute3Name.Width = num;
        txtAttribute4Name.Width = num;
        iGridResults1.Left = 0;
        iGridResults2.Left = num;
        iGridResults3.Left = num * 2;
        iGridResults4.Left = num * 3;
        txtAttribute1Name.Left = 0;
        txtAttribute2Name.Left = num;
        txtAttribute3Name.Left = num * 2;
        txtAttribute4Name.Left = num * 3;
    }

    /// <summary>
    /// Keeps the four columns in step with the tab's width.
    /// </summary>
    public void TabPage2_Resize(object sender, EventArgs e)
    {
        resizeAttribList();
    }

    public void chkUseCommence_CheckedChanged_1(object sender, EventArgs e)
    {
        CommenceDate.Enabled = chkUseCommence.Checked;
    }

    public void chkUseExpire_CheckedChanged_1(object sender, EventArgs e)
    {
        expireDate.Enabled = chkUseExpire.Checked;
    }

    /// <summary>
    /// Always starts from the start cue: the seconds value is converted to a byte position for this
    /// stream before the mixer channel is unpaused. Play stays disabled and Stop enabled until
    /// StopAudio reverses them.
    /// </summary>
    public void btnPlay_Click_1(object sender, EventArgs e)
    {
        // Play it
        if (_audioHandle != 0)
        {
            Bass.BASS_ChannelSetPosition(_audioHandle, Bass.BASS_ChannelSeconds2Bytes(_audioHandle, dblStart));
            BassMix.BASS_Mixer_ChannelPlay(_audioHandle);
            // Set Start button Disabled
            btnPlay.Enabled = false;
            // Set Stop button Enabled
            ButtonStop.Enabled = true;
            // Start the Timer to Monitor the Tracks Position being Played
            tmrPosition.Enabled = true;
        }
    }

    /// <summary>
    /// Turns the thumb value back into a byte position, so a value of 5,000 seeks to byte
    /// 5,000,000. The seek applies whether or not the channel is playing.
    /// </summary>
    public void trackBarPlayback_Scroll_1(object sender, EventArgs e)
    {
        var offset = trackBarPlayback.Value * 1000;
        Bass.BASS_ChannelSetPosition(_audioHandle, (long)offset);
    }

    /// <summary>
    /// The right button sets the mix cue and the left button sets the start cue, at the clicked x.
    /// WaveForm maps x to a byte position across the picture width, and BASS converts that position
    /// to seconds for the preview stream.
    /// </summary>
    public void picWaveform_MouseDown1(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            var num = Bass.BASS_ChannelBytes2Seconds(_audioHandle, WF.GetBytePositionFromX(e.X, picWaveform.Width, 0, -1));
            dblOutro = num;
            txtMarkerMix.Text = Utils.FixTimespan(dblOutro, "MMSSFFF");
            WF.AddMarker("Mix", dblOutro);
            DrawWave();
        }
        if (e.Button == MouseButtons.Left)
        {
            var num = Bass.BASS_ChannelBytes2Seconds(_audioHandle, WF.GetBytePositionFromX(e.X, picWaveform.Width, 0, -1));
            dblStart = num;
            txtMarkerStart.Text = Utils.FixTimespan(dblStart, "MMSSFFF");
            WF.AddMarker("Start{color=0xFFFB00}", dblStart);
            DrawWave();
        }
    }

    /// <summary>
    /// Takes the start cue from the live play position, so it does nothing unless the preview
    /// channel reports playing. The old Start marker is removed before the new one is added.
    /// </summary>
    public void ButtonSetStart_Click(object sender, EventArgs e)
    {
        if (Bass.BASS_ChannelIsActive(_audioHandle) == BASSActive.BASS_ACTIVE_PLAYING)
        {
            var num = Bass.BASS_ChannelBytes2Seconds(_audioHandle, Bass.BASS_ChannelGetPosition(_audioHandle));
            dblStart = num;
            txtMarkerStart.Text = Utils.FixTimespan(dblStart, "MMSSFFF");
            WF.RemoveMarker("Start");
            WF.AddMarker("Start{color=0xFFFB00}", dblStart);
            DrawWave();
        }
    }

    /// <summary>
    /// Same as ButtonSetStart_Click, but sets the mix cue from the live position and replaces the
    /// Mix marker.
    /// </summary>
    public void ButtonSetMix_Click(object sender, EventArgs e)
    {
        if (Bass.BASS_ChannelIsActive(_audioHandle) == BASSActive.BASS_ACTIVE_PLAYING)
        {
            var num = Bass.BASS_ChannelBytes2Seconds(_audioHandle, Bass.BASS_ChannelGetPosition(_audioHandle));
            dblOutro = num;
            txtMarkerMix.Text = Utils.FixTimespan(dblOutro, "MMSSFFF");
            WF.RemoveMarker("Mix");
            WF.AddMarker("Mix", dblOutro);
            DrawWave();
        }
    }

    /// <summary>
    /// Lets WaveForm find start and mix points in the rendered data, using the intro and outro dB
    /// thresholds from settings, and writes them straight into dblStart and dblOutro by reference.
    /// Both markers are then rebuilt. It does nothing before a waveform exists.
    /// </summary>
    public void ButtonAutoSet_Click(object sender, EventArgs e)
    {
        if (WF != null)
        {
            WF.GetCuePoints(ref dblStart, ref dblOutro, Properties.Settings.Default.studioIntroDB, Properties.Settings.Default.studioOutroDB, true);
            txtMarkerStart.Text = Convert.ToString(Utils.FixTimespan(dblStart, "MMSSFFF"));
            txtMarkerMix.Text = Convert.ToString(Utils.FixTimespan(dblOutro, "MMSSFFF"));
            WF.ClearAllMarker();
            WF.AddMarker("Start{color=0xFFFB00}", dblStart);
            WF.AddMarker("Mix", dblOutro);
            DrawWave();
        }
    }

    public void ButtonStop_Click(object sender, EventArgs e)
    {
        StopAudio(null);
    }

    public void picWaveform_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Restores the window size and position saved by frmAudioEditor_FormClosed.
    /// </summary>
    public void AudioEditor_Shown(object sender, EventArgs e)
    {
        FormMetrics.ReturnScreenMetrics(this);
    }

    /// <summary>
    /// Paired with trackBarPlayback_MouseUp to pause timer updates of the thumb while the user
    /// drags it.
    /// </summary>
    private void trackBarPlayback_MouseDown(object sender, MouseEventArgs e)
    {
        _scrolMouseDown = true;
    }

    private void trackBarPlayback_MouseUp(object sender, MouseEventArgs e)
    {
        _scrolMouseDown = false;
    }

    /// <summary>
    /// Signature that SetControlPropertyValue uses to call itself on the UI thread through
    /// Control.Invoke.
    /// </summary>
    private delegate void SetControlValueCallback(Control oControl, string propName, object propValue);
}
