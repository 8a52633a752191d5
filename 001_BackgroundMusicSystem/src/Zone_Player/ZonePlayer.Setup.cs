/*
 * Builds and tears down one zone's player control: InitPlayer loads the zone settings, sets up the
 * set-list and playlist grids, stores the BASS callback delegates, creates the zone's output mixer
 * and starts a low-priority scheduling thread, then starts the UI timers. Audio runs through a
 * decoding mixer stream per zone that is routed either to an ASIO channel or into a shared WASAPI
 * device mixer; the two playing slots in _audioChannelHandle are faded, freed and replaced by sync
 * callbacks that queue StartPlayback on the thread pool. Timer ticks hand the schedule check and
 * the countdown display to the thread pool, and results reach the controls through SafeInvoke or
 * Invoke. _currentHandles records which channels have not yet moved playback on, so only one of
 * the end and fade paths starts the next item for a given channel. Disposal stops the timers
 * first, signals the scheduler to quit, and frees the mixer last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using BackgroundMusicSystem.Audio;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Database.Model;
using BackgroundMusicSystem.Properties;
using BackgroundMusicSystem.Scheduler;
using BackgroundMusicSystem.Server.Models;
using BackgroundMusicSystem.Tools;
using BackgroundMusicSystem.UI;
using Infragistics.Shared;
using Infragistics.Win.Misc;
using RestSharp;
using EvteRio.Windows.iGridLib;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Fx;
using Un4seen.Bass.AddOn.Mix;
using Un4seen.Bass.AddOn.Vst;
using Un4seen.Bass.Misc;
using Un4seen.BassAsio;
using Un4seen.BassWasapi;
using Timer = System.Windows.Forms.Timer;
namespace BackgroundMusicSystem.Zone_Player
{
  public partial class ZonePlayer : UserControl, IZonePlayer
  {
    public void ctlSourcePlayer_Disposed(object sender, EventArgs e)
    {
      // Stops each timer first so no tick queues new schedule or display work while the zone's
      // state is being cleared below.
      _logger.Debug("Disposing zone {0}", ZoneId);
      tmrSchedule.Enabled = false;
      tmrUpdateDisplay.Enabled = false;
      tmrExactMessagePlayer.Enabled = false;
      tmrReloadExactList.Enabled = false;
      _currentHandles.Clear();
      _playlist.Clear();

      // The peak meter exists only when VU meters were enabled at InitAudioOutput, so it may be
      // null here.
      if (_plm != null)
      {
        _plm.Stop();
        _plm.Dispose();
      }

      // Unplayed history rows for this zone are dropped so they are not left queued after the
      // control is gone.
      DBRoutines.RemoveAllUnplayedHistoryItems(ZoneId);
      // The quit flag is set before the wait handle is signalled, so the woken scheduler loop sees
      // it at once.
      _quitScheduler = true;
      _schedulerSleep.Set();

      // The property pattern also rules out a null thread; the abort flag is only raised while the
      // thread is blocked in a wait, sleep or join.
      if (_scheduleThread is { ThreadState: System.Threading.ThreadState.WaitSleepJoin })
        _threadAbort = true;

      // The VST DSP is detached from the mixer before the mixer stream is freed below; a zero
      // handle means no VST was attached.
      if (_vstHandle != 0)
        BassVst.BASS_VST_ChannelRemoveDSP(_outputMixerHandle, _vstHandle);

      Bass.BASS_StreamFree(_outputMixerHandle);
    }

    public void ctlSourcePlayer_Load(object sender, EventArgs e)
    {
      // In the designer there is no zone to show, so the setup is skipped.
      if (DesignMode) return;
      SetVUMeterVisibility(Settings.Default.ShowVUMeters);
      TableLayoutPanelDisplay.Dock = DockStyle.Fill;
    }

    /// <summary>
    /// With bFadeOut true the zone is halted and both playing slots are faded out, each tagged with
    /// its slot index 0 or 1 as the user pointer; with false the halt is cleared and the next item
    /// is queued to start. Exceptions are only logged, leaving _halt at whatever value was set
    /// before the failure.
    /// </summary>
    private void FadeMasterMixer(bool bFadeOut)
    {
      try
      {
        if (bFadeOut)
        {
          _logger.Info("Zone {0}, FadeMasterMixer:: Begin Fade", ZoneId);
          _halt = true;
          if (_audioChannelHandle[0] != 0) Fade_Channel_Out(_audioChannelHandle[0], 3, true, new IntPtr(0));
          if (_audioChannelHandle[1] != 0) Fade_Channel_Out(_audioChannelHandle[1], 3, true, new IntPtr(1));
          LabelNowPlaying.SafeInvoke(d => d.Text = "INFO: Override player active!");
        }
        else
        {
          _logger.Info("Zone {0}, FadeMasterMixer:: End Fade", ZoneId);
          _halt = false;
          LabelNowPlaying.SafeInvoke(d => d.Text = "");
          SyncStartNextItem();
        }
      }
      catch (Exception ex)
      {
        _logger.Info($"ZonePlayer Error, FadeMasterMixer, {ex.Message}");
      }
    }

    #region -- Events --

    /// <summary>
    /// Column 0 of the set list holds the channel Id as a Guid and column 1 its name, matching the
    /// order of the query in LoadChannelList.
    /// </summary>
    public void iGridSetList_CellClick(object sender, iGCellClickEventArgs e)
    {
      try
      {
        var channelId = (Guid) iGridSetList.Cells[e.RowIndex, 0].Value;
        LabelCurrentlyScheduled.Text = iGridSetList.Cells[e.RowIndex, 1].Value.ToString();

        PopupSetList.Close();
        // A new manual choice clears any earlier expiry, so the channel has no end time until one
        // is picked in the time chooser.
        _manuallySelectedExpiry = default;
        _manuallySelectedChannel = channelId;

        // The chooser is shown only once; a second click while it is open just changes the chosen
        // channel.
        if (PopupTimeChooser.IsDisplayed) return;
        // The end-time picker starts at the current time.
        UltraDateTimeChannelEnd.DateTime = DateTime.Now;
        PopupTimeChooser.PreferredDropDownSize = new Size(400, 400);
        PopupTimeChooser.Show();
      }
      catch (Exception ex)
      {
        _logger.Error(ex);
      }
    }

    /// <summary>
    /// Hands the zone mixer to the device's shared WASAPI mixer; returns false if the device cannot
    /// be opened, has no entry in OutputMixers, or refuses the new source.
    /// </summary>
    private bool Init_WASAPI_Output(int channel)
    {
      _logger.Debug("Setting up zone {0} output to use a WASAPI device", ZoneId);

      if (!BackgroundMusicSystem.Audio.DefaultOutput.Init_Output(_zoneSettings.Endpoint_Device, _playerHwnd))
      {
        _logger.Error("Unable to init the WASAPI output");
        return false;
      }

      int wasapiMixer;
      try
      {
        // A device missing from OutputMixers throws here, which is caught and turned into a false
        // result.
        wasapiMixer =
          BackgroundMusicSystem.Audio.DefaultOutput.OutputMixers[_zoneSettings.Endpoint_Device];
      }
      catch (Exception ex)
      {
        _logger.Error(ex);
        return false;
      }

      // BASS_MIXER_DOWNMIX lets a mono or stereo zone mixer feed a device mixer with a different
      // channel count.
      if (!BassMix.BASS_Mixer_StreamAddChannel(
            wasapiMixer,
            channel,
            BASSFlag.BASS_MIXER_DOWNMIX))
      {
        _logger.Error("Error adding mixing channel to WASAPI mixer, error: {0}",
          CommonAudioFunctions.BASS_GetErrorDescription(Bass.BASS_ErrorGetCode()));
        return false;
      }

      return true;
    }

    /// <summary>
    /// Routes the zone mixer to an ASIO channel using the zone's routing flags; the result is
    /// simply what EnableAsioOutputChannel returns.
    /// </summary>
    private bool Init_ASIO_Output(int channel)
    {
      _logger.Debug("Setting up zone {0} output to use a ASIO device, with routing flags {1}",
        ZoneId, _zoneSettings.Flags);

      if (!BackgroundMusicSystem.Audio.AsioOutput.EnableAsioOutputChannel(
            _zoneSettings.Endpoint_Device,
            channel,
            _zoneSettings.Flags,
            false))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    ///   Initialises the player
    /// </summary>
    private void InitPlayer()
    {

      // Every later step reads _zoneSettings, so nothing else runs when the settings cannot be
      // loaded.
      if (DesignMode) return;

      if (!LoadSettings())
      {
        LabelZoneName.SafeInvoke(d => d.Text = "Unable to load Zone Settings");
        return;
      }

      _logger.Info($"Zone {_zoneSettings.Zone_Number}, Initialize player");
      LabelZoneName.SafeInvoke(d => d.Text = _zoneSettings.Name);
      configureSetGrid();
      configurePlaylistGrid();
      // The sync delegates are stored before any stream is created that could use them.
      InitAudioSyncs();

      // Index -1 means no slot is playing yet, which makes UpdateTimerDisplay return early.
      _playerHandleIndex = -1;
      _haltTimer = true;
      LabelNowPlaying.SafeInvoke(d => d.Text = "");
      // Reading Handle creates the control's window if needed and keeps it for BASS calls that
      // need a window handle.
      _playerHwnd = Handle;
      // The hidden progress bar gets its window here, on the UI thread, so that the scheduling
      // threads' Invoke on it reaches this thread (Mono makes a hidden control's window on the
      // thread that first shows it).
      _ = UltraProgressScheduling.Handle;

      // The output mixer must exist before the scheduling thread starts, since that thread starts
      // playback into it.
      InitAudioOutput(null);
      SetupSchedulingThread(null);

      // Now enable the player
      btnStop.Enabled = true;
      // The timers are enabled last, after the mixer and scheduler exist.
      tmrUpdateDisplay.Enabled = true;
      tmrSchedule.Enabled = true;
      tmrExactMessagePlayer.Enabled = true;
      tmrReloadExactList.Enabled = true;
    }

    /// <summary>
    /// A background thread does not keep the process alive on exit, and the lowest priority keeps
    /// scheduling work behind audio and UI work.
    /// </summary>
    private void SetupSchedulingThread(object param)
    {
      _scheduleThread = new Thread(ThreadedScheduler)
      {
        IsBackground = true,
        Priority = ThreadPriority.Lowest,
        Name = $"Zone {_zoneSettings.Zone_Number} Scheduling Thread with lowest priority"

      };
      try
      {
        _scheduleThread.Start();
      }
      catch (Exception ex)
      {
        // A failed start is only logged; InitPlayer still enables the controls and timers.
        _logger.Error(ex);
      }
    }

    private void InitAudioOutput(object param)
    {
      // The file procedures are kept in a field so the delegates stay reachable for as long as
      // BASS may call them through unmanaged code.
      _myStreamCreateUser = new BASS_FILEPROCS(MyFileProcUserClose, MyFileProcUserLength, MyFileProcUserRead,
        MyFileProcUserSeek);
      _logger.Info($"Zone: {_zoneSettings.Zone_Number}, initialize audio output");

      var channels = 2;

      // A mono zone gets a one-channel mixer; otherwise it is stereo.
      if (_zoneSettings.Mono)
        channels = 1;

      var sampleRate = Convert.ToDouble(CommonAudioFunctions.SampleRate);
      // BASS_STREAM_DECODE means the mixer is not played by BASS itself but pulled by the ASIO or
      // WASAPI output; BASS_MIXER_NONSTOP keeps it producing silence when it has no sources.
      var flags = BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_MIXER_NONSTOP | BASSFlag.BASS_SAMPLE_FLOAT;

      // For ASIO the configured rate is replaced by the device's default rate when unsupported,
      // and float samples are dropped when the device lacks the float format.
      if (_zoneSettings.Endpoint_Type == PlayerSettings.SoundcardType.ASIO)
      {
        var supportedRate =
          BackgroundMusicSystem.Audio.AsioOutput.CheckDeviceSampleRate(_zoneSettings.Endpoint_Device, sampleRate);

        if (!supportedRate)
        {
          sampleRate = BackgroundMusicSystem.Audio.AsioOutput.GetDeviceDefaultSampleRate(_zoneSettings.Endpoint_Device);
        }

        var supportFormat =
          BackgroundMusicSystem.Audio.AsioOutput.CheckDeviceSupports(_zoneSettings.Endpoint_Device,
            BASSASIOFormat.BASS_ASIO_FORMAT_FLOAT);
        if (!supportFormat)
          flags = BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_MIXER_NONSTOP;
      }

      // Create a new mixing stream...
      _outputMixerHandle = BassMix.BASS_Mixer_StreamCreate(Convert.ToInt32(sampleRate), channels, flags);

      if (_outputMixerHandle == 0)
      {
        _logger.Error("Unable to create zone player output mixer, error: {0}",
          CommonAudioFunctions.BASS_GetErrorDescription(Bass.BASS_ErrorGetCode()));
        return;
      }

      _logger.Debug("Zone: {0}, output mixer: {1}, Freq: {2}, Chans: {3}",
        _zoneSettings.Zone_Number, _outputMixerHandle, CommonAudioFunctions.SampleRate, channels);

      // Lets this mixer process its sources on two threads.
      Bass.BASS_ChannelSetAttribute(_outputMixerHandle, BASSAttribute.BASS_ATTRIB_MIXER_THREADS, 2.0f);

      if (Settings.Default.ShowVUMeters)
      {
        // The meter taps the output mixer and reports every 0.04 seconds, that is 25 updates a
        // second, with RMS calculation off.
        _plm = new DSP_PeakLevelMeter(_outputMixerHandle, 1)
        {
          CalcRMS = false,
          UpdateTime = 0.04f,
          DSPPriority = 2
        };

        _plm.Notification += PlmOnNotification;
      }

      // The shared table is indexed from the machine's first zone, so with a start zone of 5, zone
      // 7 stores its mixer at index 2.
      CommonAudioFunctions.ZoneMixerHandle[
          _zoneSettings.Zone_Number - MachineConfiguration.Machine_Get_Start_Zone()] = _outputMixerHandle;

      // Panning applies only to stereo mixers, and a zero setting leaves the mixer at its default
      // centre.
      if (!_zoneSettings.Mono)
        if (!_zoneSettings.Panning.Equals(0.0f))
          Bass.BASS_ChannelSetAttribute(_outputMixerHandle, BASSAttribute.BASS_ATTRIB_PAN, _zoneSettings.Panning);


      // Endpoint types other than ASIO and WASAPI get no output route, and the boolean results of
      // both routes are not checked.
      if (_zoneSettings.Endpoint_Type == PlayerSettings.SoundcardType.ASIO)
        Init_ASIO_Output(_outputMixerHandle);
      else if (_zoneSettings.Endpoint_Type == PlayerSettings.SoundcardType.WASAPI)
        Init_WASAPI_Output(_outputMixerHandle);
    }

    private void PlmOnNotification(object sender, EventArgs e)
    {
      // The meter is set only from the left channel level in dBV.
      if (_plm is null) return;
      peakMeter1.ValueDB = _plm.LevelL_dBV;
    }

    private void StopPlayback()
    {
      // Nothing changes unless the user answers Yes.
      if (MessageBox.Show(this,
            "Stop audio on zone '" + _zoneSettings.Name + " (" + _zoneSettings.Name + ")'?",
            "Stop zone?",
            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) !=
          DialogResult.Yes) return;
      // _stopForced and _haltTimer are raised before the streams are freed, and the countdown
      // stops updating.
      _stopForced = true;
      _haltTimer = true;
      if (_audioChannelHandle[0] != 0) Bass.BASS_StreamFree(_audioChannelHandle[0]);
      if (_audioChannelHandle[1] != 0) Bass.BASS_StreamFree(_audioChannelHandle[1]);

      LabelNowPlaying.SafeInvoke(d => d.Appearance.ForeColor = Color.Red);
      LabelNowPlaying.SafeInvoke(d => d.Text = "WARNING: Output stopped by user");
      // The clock is greyed out and reset to zero while output is stopped.
      digitalClock1.SafeInvoke(d => d.ForeColor = Color.FromArgb(64, 64, 64));
      UpdatePositionLabel(0);
      // Only Play stays enabled, so output can be resumed but not stopped or skipped again.
      btnStop.SafeInvoke(d => d.Enabled = false);
      btnNext.SafeInvoke(d => d.Enabled = false);
      btnPlay.SafeInvoke(d => d.Enabled = true);
    }

    public void tmrEnableButton_Tick(object sender, EventArgs e)
    {
      // A one-shot timer: it disables itself, then re-enables the Next button.
      tmrEnableButton.Enabled = false;
      btnNext.SafeInvoke(d => d.Enabled = true);
    }

    public void tmrSchedule_Tick(object sender, EventArgs e)
    {
      // Schedule checks are skipped until _blockedUntil has passed, and run on the thread pool so
      // the UI thread is not held up.
      if (DateTime.Now > _blockedUntil) ThreadPool.QueueUserWorkItem(CheckTimedEvents);
    }

    private void UpdateTimerDisplay(object param)
    {
      // If the player is shutdown across all zones
      if (_playerHandleIndex == -1) return;

      if (_haltTimer) return;

      if (_halt)
      {
        UpdatePositionLabel(0);
        return;
      }

      // If the mixer channel is not active return, if it is continue
      if (BassMix.BASS_Mixer_ChannelIsActive(_audioChannelHandle[_playerHandleIndex]) !=
          BASSActive.BASS_ACTIVE_PLAYING) return;

      // Never known this method return -1 with error code 0
      // So instead we use the lenght - position
      var position =
        BassMix.BASS_Mixer_ChannelGetPosition(
          _audioChannelHandle[_playerHandleIndex], BASSMode.BASS_POS_BYTES);

      // The remaining time is the slot's _mixPosition value minus the elapsed seconds of the byte
      // position; for 180 and a position of 170.5 seconds the clock shows 9.5 seconds.
      var remaining = _mixPosition[_playerHandleIndex] - Bass.BASS_ChannelBytes2Seconds(
        _audioChannelHandle[_playerHandleIndex], position);

      UpdatePositionLabel(remaining);
    }

    /// <summary>
    /// As a plain auto-property override, setting it stores the value without passing it to the
    /// base control.
    /// </summary>
    public override Color BackColor { get; set; }

    public void tmrUpdateDisplay_Tick(object sender, EventArgs e)
    {
      ThreadPool.QueueUserWorkItem(UpdateTimerDisplay);
    }

    #endregion

    #region -- Functions --

    /// <summary>
    ///   Load the player settings
    /// </summary>
    private bool LoadSettings()
    {
      // A null result means no settings exist for this ZoneId.
      _zoneSettings = Zones.Get_Zone_Settings(ZoneId);
      return _zoneSettings != null;
    }

    #endregion

    #region -- BASS functions --

    /// <summary>
    /// The user pointer is an index into _fs; the slot is set to null after closing so later
    /// callbacks for it return 0 or false.
    /// </summary>
    private void MyFileProcUserClose(IntPtr user)
    {
      if (_fs[user.ToInt32()] is null) return;
      _fs[user.ToInt32()].Close();
      _fs[user.ToInt32()].Dispose();
      _fs[user.ToInt32()] = null;
    }

    /// <summary>
    /// Any failure reading the length is logged and reported as length 0.
    /// </summary>
    private long MyFileProcUserLength(IntPtr user)
    {
      if (_fs[user.ToInt32()] is null) return 0;
      try
      {
        return _fs[user.ToInt32()].Length;
      }
      catch (IOException ex)
      {
        _logger.Fatal(ex, "The filestream returned an exception");
      }
      catch (NotSupportedException ex)
      {
        _logger.Fatal(ex, "The file stream did not support CanSeek");
      }
      catch (Exception ex)
      {
        _logger.Fatal(ex);
      }

      return 0;
    }

    /// <summary>
    /// Reads into a managed buffer, then copies only the bytes actually read into BASS's unmanaged
    /// buffer; any exception is reported as 0 bytes read.
    /// </summary>
    private int MyFileProcUserRead(IntPtr buffer, int length, IntPtr user)
    {
      if (_fs[user.ToInt32()] is null) return 0;
      try
      {
        var buf = new byte[length];
        var bytesRead = _fs[user.ToInt32()].Read(buf, 0, length);
        Marshal.Copy(buf, 0, buffer, bytesRead);
        return bytesRead;
      }
      catch
      {
        return 0;
      }
    }

    /// <summary>
    /// The offset is taken from the start of the file, and a failed seek reports false to BASS.
    /// </summary>
    private bool MyFileProcUserSeek(long offset, IntPtr user)
    {
      if (_fs[user.ToInt32()] is null) return false;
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

    #endregion

    #region -- Interface --

    public Guid ZoneId { get; set; }

    public bool IsActive { get; set; }

    /// <summary>
    /// With no current item an empty NowPlaying is returned; otherwise artists are joined with "/"
    /// skipping empty ones, so "A", null and "C" gives "A/C", and an item with a songID is a song,
    /// anything else a commercial.
    /// </summary>
    public NowPlaying CurrentPlayingItem
    {
      get
      {
        var nowPlaying = new NowPlaying();
        if (_currentPlaylistItem is not null)
        {
          nowPlaying.Title = _currentPlaylistItem.Title;
          var artists = new[]
          {
            _currentPlaylistItem.Artist1,
            _currentPlaylistItem.Artist2,
            _currentPlaylistItem.Artist3
          };
          nowPlaying.Artist =
            string.Join("/", Array.FindAll(artists, s => !string.IsNullOrEmpty(s)));
          nowPlaying.RemainingDuration = GetCurrentRemainingDuration();
          nowPlaying.Type = _currentPlaylistItem.songID.HasValue ? "song" : "commercial";
        }

        return nowPlaying;
      }
    }

    public void Init()
    {
      InitPlayer();
    }

    #endregion

    #region -- Generic Functions --

    /// <summary>
    ///   Configure the setlist grid
    /// </summary>
    private void configureSetGrid()
    {
      // Column keys ID, Name and Count line up with the three columns of the query in
      // LoadChannelList.
      iGridSetList.Cols.Clear();
      var idCol = iGridSetList.Cols.Add("Id", "");
      idCol.Key = "ID";
      idCol.Visible = false;

      var nameCol = iGridSetList.Cols.Add("Name", "Name");
      nameCol.Width = 300;
      nameCol.CellStyle.TypeFlags = iGCellTypeFlags.ReadOnly;
      nameCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;

      var countCol = iGridSetList.Cols.Add("Count", "Track Count");
      countCol.Width = 100;
      countCol.CellStyle.TypeFlags = iGCellTypeFlags.ReadOnly;
      countCol.CellStyle.TextAlign = iGContentAlignment.MiddleRight;

      iGridSetList.SelectionMode = iGSelectionMode.One;
      iGridSetList.ReadOnly = true;
      iGridSetList.DefaultRow.Height = iGridSetList.GetPreferredRowHeight(true, false);
      iGridSetList.Header.Visible = false;
      iGridSetList.RowMode = true;
      iGridSetList.GridLines.Mode = iGGridLinesMode.Horizontal;

      iGridSetList.HScrollBar.Visibility = iGScrollBarVisibility.Hide;
    }

    /// <summary>
    ///   Configure the playlist grid
    /// </summary>
    private void configurePlaylistGrid()
    {
      // The column keys Type, Start, Title, Artists and Characteristics are the ones
      // UpdatePlaylistGrid writes by name.
      var typeCol = IGridPlaylist.Cols.Add("Type", "Type");
      typeCol.Width = 30;
      typeCol.MaxWidth = 100; // don't make it wide by autoresize
      typeCol.CellStyle.TypeFlags = iGCellTypeFlags.ReadOnly;
      typeCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
      typeCol.CellStyle.ImageAlign = iGContentAlignment.MiddleLeft;

      var startCol = IGridPlaylist.Cols.Add("Start", "Time");
      startCol.Visible = true;
      startCol.Width = 50;
      startCol.MaxWidth = 80; // don't make it wide by autoresize
      startCol.CellStyle.TypeFlags = iGCellTypeFlags.ReadOnly;
      startCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;

      var titleCol = IGridPlaylist.Cols.Add("Title", "Title");
      titleCol.Visible = true;
      titleCol.Width = 100;
      titleCol.CellStyle.TypeFlags = iGCellTypeFlags.ReadOnly;
      titleCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;

      var artistsCol = IGridPlaylist.Cols.Add("Artists", "Artists");
      artistsCol.Width = 100;
      artistsCol.CellStyle.TypeFlags = iGCellTypeFlags.ReadOnly;
      artistsCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;

      var characteristicsCol = IGridPlaylist.Cols.Add("Characteristics", "");
      characteristicsCol.Width = 100;
      characteristicsCol.CellStyle.TypeFlags = iGCellTypeFlags.ReadOnly;
      characteristicsCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;

      // ImageList1 supplies the icons that UpdatePlaylistGrid picks by index, 0 for music and 1
      // for messages.
      IGridPlaylist.ImageList = ImageList1;
      IGridPlaylist.SelectionMode = iGSelectionMode.One;
      IGridPlaylist.ReadOnly = true;
      IGridPlaylist.DefaultRow.Height = IGridPlaylist.GetPreferredRowHeight(true, true);
      IGridPlaylist.RowMode = true;
      IGridPlaylist.GridLines.Mode = iGGridLinesMode.Horizontal;
      IGridPlaylist.GridLines.Horizontal.DashStyle = DashStyle.Dash;
      IGridPlaylist.HScrollBar.Visibility = iGScrollBarVisibility.Always;
    }

    private void UpdatePlaylistGrid()
    {
      // Calls from other threads are re-run synchronously on the grid's UI thread through Invoke.
      if (IGridPlaylist.InvokeRequired)
      {
        var d = new PopulatePlaylistDelegate(UpdatePlaylistGrid);
        IGridPlaylist.Invoke(d);
      }
      else
      {
        IGridPlaylist.SuspendLayout();
        if (IGridPlaylist.Rows.Count > 0)
        {
          try
          {
            IGridPlaylist.Rows.Clear();
          }
          catch (Exception ex)
          {
            _logger.Error(ex);
          }
        }

        // The lock keeps other threads from changing _playlist while it is counted and enumerated.
        lock (_playlist)
        {
          // Rows are written only for scheduled items, using x as the row index, so this count
          // must cover every scheduled item.
          IGridPlaylist.Rows.Count = CountPlaylist();
          var x = 0;
          foreach (var i in _playlist)
          {
            if (!i.isScheduled) continue;
            var artists = new[] {i.Artist1, i.Artist2, i.Artist3};
            if (i.songID.HasValue)
            {
              IGridPlaylist.Cells[x, "Type"].Value = "Music";
              IGridPlaylist.Cells[x, "Type"].ImageIndex = 0;
            }
            else if (i.messageID.HasValue)
            {
              IGridPlaylist.Cells[x, "Type"].Value = "Message";
              IGridPlaylist.Cells[x, "Type"].ImageIndex = 1;
            }

            if (i.isDropIn)
            {
              IGridPlaylist.Rows[x].CellStyle.BackColor = Color.Crimson;
              IGridPlaylist.Rows[x].CellStyle.ForeColor = Color.Beige;
            }

            // The start column shows the estimated start as a time of day.
            IGridPlaylist.Cells[x, "Start"].Value =
              Utils.FixTimespan(i.EstimatedStartTime.TimeOfDay.TotalSeconds, "HHMMSS");
            IGridPlaylist.Cells[x, "Title"].Value = i.Title;
            IGridPlaylist.Cells[x, "Artists"].Value =
              string.Join("/", Array.FindAll(artists, s => !string.IsNullOrEmpty(s)));

            // Characteristic names are joined in list order, so "Calm" and "Pop" show as "Calm ->
            // Pop".
            if ((i.Characteristics is not null) && i.Characteristics.Any())
            {
              var characts = i.Characteristics.Select(character => character.Name).ToList();
              var resultString = string.Join(" -> ", characts);
              IGridPlaylist.Cells[x, "Characteristics"].Value = resultString;
            }

            x++;
          }

          IGridPlaylist.AutoWidthColMode = iGAutoWidthColMode.ResetAllColumns;
          IGridPlaylist.AutoResizeCols = true;
          // Adjacent rows of the same type are merged into one Type cell.
          IGridPlaylist.MergeCellsInCols("Type");
        }

        IGridPlaylist.ResumeLayout();
      }
    }

    /// <summary>
    ///   Load and populate the channel list
    /// </summary>
    private void LoadChannelList()
    {
      // If the connection cannot be opened the grid keeps its previous rows.
      using (var cn = DatabaseConnection.GetConnection())
      {
        if (DatabaseConnection.OpenConnection(cn))
          using (var cmd = cn.CreateCommand())
          {
            cmd.CommandText =
              "SELECT Id, Name,\r\n                                    (SELECT COUNT(ID) FROM[dbo].[channel_songs] WHERE[fk_channel_id] = c.[ID]) AS count\r\n                                        FROM channel as c\r\n                                        WHERE Id > '00000000-0000-0000-0000-000000000000'\r\n                                        ORDER BY Name ASC";
            iGridSetList.FillWithData(cmd, true);
          }
      }

      iGridSetList.AutoResizeCols = true;
    }

    private void UpdatePositionLabel(double seconds)
    {
      // Negative remainders, as when the elapsed time passes the stored length, are shown as zero.
      if (seconds < 0)
        seconds = 0;
      digitalClock1.SafeInvoke(d => d.TimeSpanValue = TimeSpan.FromSeconds(seconds));
    }

    /// <summary>
    /// Returns false only when the channel was still listed and is removed now; the removal means a
    /// later call for the same channel returns true, so the next item starts at most once per
    /// channel.
    /// </summary>
    private bool HasChannelMixed(int channel)
    {
      _logger.Debug($"Checking if channel {channel} still needs to mix to the next track? Current status is {_currentHandles.Contains(channel)}");
      return !_currentHandles.Remove(channel);
    }

    /// <summary>
    /// The fade of the old channel and the start of the next item are queued as separate work
    /// items, so they run concurrently with no set order.
    /// </summary>
    private void ProceedToNextItemWithFade(int channel, IntPtr user)
    {
      ThreadPool.QueueUserWorkItem(fade => Fade_Channel_Out(channel, true, user));
      try
      {
        ThreadPool.QueueUserWorkItem(StartPlayback);
      }
      catch (Exception ex)
      {
        _logger.Error(ex);
      }
    }
    
    private void SyncStartNextItem()
    {
      try
      {
        ThreadPool.QueueUserWorkItem(StartPlayback);
      }
      catch (Exception ex)
      {
        _logger.Error(ex);
      }
    }

    #endregion

    #region -- Audio sync procedures

    /// <summary>
    /// Starts the next item only when the ended channel was still in _currentHandles.
    /// </summary>
    public void EndSyncProc(int handle, int channel, int data, IntPtr user)
    {
      _logger.Debug("Zone {0}, EncSyncProc callback for channel {1}", ZoneId, channel);
      if (!HasChannelMixed(channel))
      {
        SyncStartNextItem();
      }
    }

    /// <summary>
    /// The callback only queues the free on the thread pool, keeping the callback short.
    /// </summary>
    private void MySyncProcFadeEnd(int handle, int channel, int data, IntPtr user)
    {
      ThreadPool.QueueUserWorkItem(FreeFadedChannel, channel);
    }

    private void FreeFadedChannel(object state)
    {
      var channel = (int) state;
      _logger.Debug($"FreeFadedChannel {channel}");
      // Removing the handle first means a later end sync for this channel does not start another
      // item.
      _currentHandles.Remove(channel);
      Bass.BASS_StreamFree(channel);
    }

    /// <summary>
    /// Each callback is kept in a field so the delegate stays reachable while BASS holds it as an
    /// unmanaged callback.
    /// </summary>
    public void InitAudioSyncs()
    {
      // Set end sync callback function
      _mySyncProcMix = OutroSyncProc;
      _mySyncProcEnd = EndSyncProc;
      _mySyncProcChannelFree = SyncChannelFree;
      _mySyncEndEnvelope = EndEnvelopeProc;
      _mySyncProc10Seconds = MySyncProc10Seconds;
      _mySyncProcFadeEnd = MySyncProcFadeEnd;
    }

    #endregion
  }
}
