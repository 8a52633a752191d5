/*
 * Decides what a zone should play and keeps its playlist stocked, and also handles VU meter
 * visibility, the limiter and saturation bypasses, and the override colour. A timer-style check,
 * CheckTimedEvents, looks at three sources in turn: a manually picked channel until its expiry, a
 * wheel schedule, or a channel schedule. The playlist is refilled only when it holds four or fewer
 * scheduled entries. A refill appends empty WheelSpoke slots, turns some of them into mixin
 * drop-ins, refreshes the grid, then fills the gaps with songs. _playlist, _schedulingLock and the
 * current wheel, channel and schedule ids are shared by all these steps, and the order of calls
 * matters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using BackgroundMusicSystem.Audio.DSP;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Database.Model;
using BackgroundMusicSystem.Properties;
using BackgroundMusicSystem.Tools;
using Infragistics.Win;
using Microsoft.VisualBasic.Devices;
using NLog;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Fx;
using Un4seen.Bass.AddOn.Tags;
using Un4seen.Bass.Misc;
using Un4seen.BassWasapi;
using Timer = System.Windows.Forms.Timer;

namespace BackgroundMusicSystem.Zone_Player
{
    public partial class ZonePlayer : UserControl, IZonePlayer
    {
        private readonly NLog.Logger _logger = LogManager.GetLogger("ZonePlayer");
        private readonly AutoResetEvent _schedulerSleep = new AutoResetEvent(false);
        /// <summary>
        /// Holds two positions. The three-slot arrays below line up with the index loops (0 to 2)
        /// in setBrickwallActive and setSoftSaturationActive.
        /// </summary>
        private readonly double[] _mixPosition = new double[2];
        private readonly int[] _audioChannelHandle = new int[3];
        private readonly Dictionary<int, int> _agcHandles = new Dictionary<int, int>();
        private readonly List<int> _currentHandles = new List<int>();
        private List<WheelSpoke> _playlist = new List<WheelSpoke>();
        private Guid _defaultMusicForWheel = Guid.Empty;
        private List<ExactTimedEvent> _exactPlays = new List<ExactTimedEvent>();
        private readonly Stream[] _fs = new Stream[3];
        private readonly GCHandle[] _gcHandles = new GCHandle[3];
        private BrickwallLimiter[] _brickwallLimiter = new BrickwallLimiter[3];
        private DSP_SoftSaturation[] _softSaturation = new DSP_SoftSaturation[3];

        private Guid _currentWheelId = Guid.Empty;
        private Guid _currentChanelId = Guid.Empty;
        private Guid _currentScheduleId = Guid.Empty;
        private Guid _manuallySelectedChannel = Guid.Empty;
        /// <summary>
        /// Id of the mixin that mixinPosition is currently counting for. A different active mixin
        /// restarts the count.
        /// </summary>
        private Guid lastMixinId = Guid.Empty;

        /// <summary>
        /// Reset to "Standby" when a channel schedule points at the empty channel.
        /// </summary>
        private string _standbyString = "Standby";

        public ZonePlayer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hiding sets row 2 to zero height and tears the meter down, removing the handler before
        /// Dispose. Showing recreates the meter only if none exists, on _outputMixerHandle, with
        /// updates every 0.04 s (25 per second).
        /// </summary>
        private void SetVUMeterVisibility(bool visible)
        {
            if (!visible)
            {
                TableLayoutPanelDisplay.RowStyles[2] = new RowStyle(SizeType.Absolute, 0);
                if (_plm != null)
                {
                    _plm.Stop();
                    _plm.Notification -= PlmOnNotification;
                    _plm.Dispose();
                    _plm = null;
                }

                return;
            }

            TableLayoutPanelDisplay.RowStyles[2] = new RowStyle(SizeType.Absolute, 26);
            if (_plm == null)
            {
                _plm = new DSP_PeakLevelMeter(_outputMixerHandle, 1)
                {
                    CalcRMS = false,
                    UpdateTime = 0.04f,
                    DSPPriority = 2
                };
                _plm.Notification += PlmOnNotification;
            }
        }

        /// <summary>
        /// Bypass is the inverse of active. Slots that are null or not assigned to a channel are
        /// skipped.
        /// </summary>
        private void setBrickwallActive(bool active)
        {
            for (var index = 0; index < 3; index++)
            {
                if (_brickwallLimiter[index] != null)
                {
                    if (_brickwallLimiter[index].IsAssigned)
                    {
                        _brickwallLimiter[index].SetBypass(!active);
                    }
                }
            }
        }

        private void setSoftSaturationActive(bool active)
        {
            for (var index = 0; index < 3; index++)
            {
                if (_softSaturation[index] != null)
                {
                    if (_softSaturation[index].IsAssigned)
                    {
                        _softSaturation[index].SetBypass(!active);
                    }
                }
            }
        }

        /// <summary>
        /// Dark orchid marks the override state, and ARGB 17,17,17 is the normal near-black
        /// background. Both the panel and the clock are recoloured through SafeInvoke.
        /// </summary>
        public void setOverridePlayerStatus(bool active)
        {
            if (active)
            {
                TableLayoutPanelDisplay.SafeInvoke(d => d.BackColor = Color.DarkOrchid);
                digitalClock1.SafeInvoke(d => d.BackColor = Color.DarkOrchid);
            }
            else
            {
                TableLayoutPanelDisplay.SafeInvoke(d => d.BackColor = Color.FromArgb(17, 17, 17));
                digitalClock1.SafeInvoke(d => d.BackColor = Color.FromArgb(17, 17, 17));
            }
        }

        /// <summary>
        /// Adds up the remaining seconds of every current handle, converting byte length and byte
        /// position to seconds. For example, 200 s at 50 s plus 180 s at 170 s gives 150 + 10 =
        /// 160.
        /// </summary>
        private double GetCurrentRemainingDuration()
        {
            return _currentHandles.Select(handle => new
                    {length = Bass.BASS_ChannelBytes2Seconds(handle, Bass.BASS_ChannelGetLength(handle)), position = Bass.BASS_ChannelBytes2Seconds(handle, Bass.BASS_ChannelGetPosition(handle))})
                .Select(chan => chan.length - chan.position).Sum();
        }

        /// <summary>
        /// Counts spokes that already have a song. On an exception it logs and returns 0, so the
        /// callers' "four or fewer" test treats the playlist as needing a refill.
        /// </summary>
        private int CountPlaylist()
        {
            try
            {
                return _playlist.Count(y => y.isScheduled);
            }
            catch (System.Exception e)
            {
                _logger.Error(e);
                return 0;
            }
        }

        /// <summary>
        /// param is not read. Two flags guard against overlap: an active scheduler run, or a
        /// scheduling pass that still holds _schedulingLock, makes this call return at once.
        /// </summary>
        private void CheckTimedEvents(Object param)
        {
            // check if the scheduler is already running. If it is, quit this function.
            if (_schedulerRunning) return;

            if (_schedulingLock)
            {
                return;
            }

            _schedulingLock = true;

            bool forceScheduled = false;
            
            // if a user has selected a non-scheduled channel
            // play that channel until the expiry.
            if (_manuallySelectedExpiry != default(DateTime))
            {
                // The manual channel only adds songs when ScheduleChannel finds four or fewer
                // scheduled entries. Otherwise forceScheduled stays false and the lock is released
                // at the end. If the expiry equals Now exactly, neither branch runs on this pass.
                if (_manuallySelectedExpiry > DateTime.Now)
                {
                    forceScheduled = ScheduleChannel(_manuallySelectedChannel);
                    if (forceScheduled)
                    {
                        LabelCurrentlyScheduled.SafeInvoke(d => d.Text = $@"{DBRoutines.Select_Channel(_manuallySelectedChannel).Name} until {_manuallySelectedExpiry:HH:mm:ss}");
                    }
                }
                else if (_manuallySelectedExpiry < DateTime.Now)
                {
                    // reset the manually selected expiry so that we
                    // no longer play the manually selected channel.
                    _playlist.Clear();
                    DBRoutines.RemoveAllUnplayedHistoryItems(ZoneId);
                    LabelCurrentlyScheduled.SafeInvoke(d => d.Text = global::BackgroundMusicSystem.My.Resources.Languages.ZonePlayer_CheckTimedEvents___No_Schedule__);
                    // A new DateTime equals default(DateTime), so from here on the normal schedule
                    // logic below takes over.
                    _manuallySelectedExpiry = new DateTime();
                    UpdatePlaylistGrid();
                }
            }

            // A null schedule with a manual channel still running falls through, so the manual
            // channel keeps playing.
            Schedule schedule = DBRoutines.Select_CurrentSchedule(ZoneId);
            // if there isnt a schedule now and no manually selected channel,
            // clear the playlist and stop.
            if (schedule == null && _manuallySelectedExpiry == default(DateTime))
            {
                LabelCurrentlyScheduled.SafeInvoke(d => d.Text = global::BackgroundMusicSystem.My.Resources.Languages.ZonePlayer_CheckTimedEvents___No_Schedule__);
                _playlist.Clear();
                DBRoutines.RemoveAllUnplayedHistoryItems(ZoneId);
                
                // Fade out the music gracefully on stop command
                if (Settings.Default.FadeOutOnStopCommand)
                {
                    Gracefully_Fade_Playing_Items(Settings.Default.FadeOutOnStopSeconds);
    
                }
                // Clearing the schedule id and releasing the lock here matters, because this path
                // returns before the release at the end.
                _currentScheduleId = Guid.Empty;
                _schedulingLock = false;
                UpdatePlaylistGrid();
                return;
            }
            
            // if we are not forcing a schedule run from user input..
            if (!forceScheduled && _manuallySelectedExpiry == default(DateTime))
            {
                // if we have a wheel, schedule that.
                if (schedule?.fk_wheel_Id != null)
                {
                    LabelCurrentlyScheduled.SafeInvoke(d => d.Text = $@"{schedule.Name}");

                    forceScheduled = ScheduleWheel(schedule);
                }
                else
                {
                    LabelCurrentlyScheduled.SafeInvoke(d => d.Text = $@"{schedule?.ChannelName}");

                    // ScheduleChannel also handles the empty-channel stop case and a schedule with
                    // no channel.
                    forceScheduled = ScheduleChannel(schedule);
                }

                if (schedule != null)
                {
                    _currentScheduleId = schedule.Id;
                }

            }

            // The lock is released only when no refill was started. After a successful refill,
            // this method leaves _schedulingLock set.
            if (!forceScheduled)
                _schedulingLock = false;
        }

        /// <summary>
        /// Clears the playlist and unplayed history when the wheel changes, or when the schedule
        /// names a default channel different from the one last used. Refills happen only at four or
        /// fewer scheduled spokes.
        /// </summary>
        private bool ScheduleWheel(Schedule schedule)
        {
            if (schedule.fk_wheel_Id == null)
            {
                return false;
            }

            if (schedule.fk_wheel_Id != _currentWheelId)
            {
                _playlist.Clear();
                DBRoutines.RemoveAllUnplayedHistoryItems(ZoneId);
            }

            if (schedule.fk_channel_Id != null)
            {
                if (_defaultMusicForWheel != schedule.fk_channel_Id)
                {
                    _playlist.Clear();
                    DBRoutines.RemoveAllUnplayedHistoryItems(ZoneId);
                }
            }

            if (CountPlaylist() <= 4)
            {
                // get a new playlist.
                _currentWheelId = schedule.fk_wheel_Id.Value;

                // Create empty schedule first so that the rest can fill in the gaps
                _logger.Debug("Playlist Scheduler: Creating a schedule for wheel {0}", _currentWheelId);
                // Appends the wheel's spokes after whatever is still queued, so surviving entries
                // stay at the front.
                CreateEmptyScheduleGrid(_currentWheelId);

                // Shove in our mixins that we have scheduled.
                ModifyScheduleGridForDropIns();

                UpdatePlaylistGrid();

                // Stays Guid.Empty when the schedule has no default channel. ScheduleSingleSongNew
                // returns Guid.Empty for that channel.
                var defaultChannel = Guid.Empty;
                if (schedule.fk_channel_Id != null)
                {
                    defaultChannel = schedule.fk_channel_Id.Value;
                    _defaultMusicForWheel = defaultChannel;
                }

                FillEmptySchedule(defaultChannel);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Comparing the nullable id with _currentChanelId means a null channel never matches. Such
        /// a schedule clears the playlist and then returns false from the final check.
        /// </summary>
        private bool ScheduleChannel(Schedule schedule)
        {
            if (schedule.fk_channel_Id != _currentChanelId)
            {
                _playlist.Clear();
                DBRoutines.RemoveAllUnplayedHistoryItems(ZoneId);
            }

            if (schedule.fk_channel_Id != null)
            {
                // The empty channel means stop. The playlist is cleared, playback may fade out,
                // the player is marked inactive in standby, and the lock is released because false
                // is returned.
                if (schedule.fk_channel_Id == Guid.Empty)
                {
                    _playlist.Clear();
                    DBRoutines.RemoveAllUnplayedHistoryItems(ZoneId);

                    // Fade out the music gracefully on stop command
                    if (Settings.Default.FadeOutOnStopCommand)
                    {
                        Gracefully_Fade_Playing_Items(Settings.Default.FadeOutOnStopSeconds);

                    }
                    LabelNowPlaying.SafeInvoke(d => d.Text = "");
                    LabelCurrentlyScheduled.SafeInvoke(d => d.Text = global::BackgroundMusicSystem.My.Resources.Languages.ZonePlayer_CheckTimedEvents___No_Schedule__);
                    _currentScheduleId = Guid.Empty;
                    _schedulingLock = false;
                    IsActive = false;
                    _standbyString = "Standby";
                    UpdatePlaylistGrid();
                    return false;
                }
            }

            if (schedule.fk_channel_Id != null && (CountPlaylist() <= 4))
            {
                // Switching to a channel drops the wheel id, so a later wheel schedule counts as a
                // change and clears the playlist.
                _currentWheelId = Guid.Empty;

                _currentChanelId = schedule.fk_channel_Id.Value;
                _logger.Debug("Playlist Scheduler: Creating a schedule for channel {0}, scheduling 10 items", _currentChanelId);
                // Appends ten spokes with Positions 1 to 10 for this channel, then runs the same
                // drop-in, grid and fill steps as a wheel.
                for (int i = 0; i <= 9; i++)
                {
                    var spoke = new WheelSpoke
                    {
                        fk_channel_id = _currentChanelId,
                        Position = i + 1
                    };
                    _playlist.Add(spoke);
                }

                // Shove in our mixins that we have scheduled.
                ModifyScheduleGridForDropIns();
                UpdatePlaylistGrid();

                FillEmptySchedule(_currentChanelId);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Used for the manual channel. Unlike the Schedule overload, it does not clear on a
        /// channel change, sets no Position and leaves _currentWheelId as is.
        /// </summary>
        private bool ScheduleChannel(Guid channel)
        {
            if (CountPlaylist() <= 4)
            {
                _logger.Debug("Playlist Scheduler: Creating a schedule for channel {0}, scheduling 10 items", channel);
                _currentChanelId = channel;
                for (int i = 0; i <= 9; i++)
                {
                    var spoke = new WheelSpoke
                    {
                        fk_channel_id = channel
                    };
                    _playlist.Add(spoke);
                }

                // Shove in our mixins that we have scheduled.
                ModifyScheduleGridForDropIns();

                UpdatePlaylistGrid();

                FillEmptySchedule(channel);
                return true;
            }

            return false;
        }


        /// <summary>
        /// mixinPosition persists between calls while the same mixin stays active, so the spacing
        /// continues across refills. Every spoke advances the count. An existing drop-in resets it.
        /// An unscheduled, non-message spoke becomes a drop-in once the count exceeds the interval.
        /// For example, with interval 3 and four empty spokes, the count reaches 1, 2, 3, 4, and
        /// the fourth spoke is converted.
        /// </summary>
        private void ModifyScheduleGridForDropIns()
        {
            _logger.Debug("Zone {0}, checking for dropins which are scheduled/valid", ZoneId);

            var activeMixin = DBRoutines.Select_Valid_Mixin(ZoneId); // Try to get the active mixin for the zone - because we generally put dropins 'at the front' of the schedule

            if (activeMixin == null) // If theres no dropins to worry about
            {
                // With no valid mixin, the count and the remembered id are both reset, so a mixin
                // that starts later counts from the front.
                mixinPosition = 0; // Reset to start of schedule
                lastMixinId = Guid.Empty; // and No need to save off mixin id
                return;
            }

            if (lastMixinId != activeMixin.id)
            {
                mixinPosition = 0;
                lastMixinId = activeMixin.id;
            }

            foreach (BackgroundMusicSystem.Database.Model.WheelSpoke spoke in _playlist)
            {
                mixinPosition ++;

                if (spoke.isDropIn)
                {
                    // A drop-in already in place restarts the spacing from itself, so inserted
                    // drop-ins are not crowded next to earlier ones.
                    mixinPosition = 0;
                    continue;
                }
                if (!spoke.isScheduled)
                {
                    // If we got here then our item selected by the wheel is NOT SCHEDULED, so we can use the mixin here
                    if (spoke.fk_message_categories_id == null)
                    {
                        // If we got here then our item selected by the wheel is NOT SCHEDULED, and is NOT A MESSAGE, so we can use the mixin here
                        if (mixinPosition > activeMixin.interval)
                        {
                            // If we got here then the position of our schduled events within the zone is great enough for us to deem a mixin as scheduled
                            spoke.fk_channel_id = activeMixin.fk_channel_id;
                            spoke.isDropIn = true;
                            // Restart the spacing after this drop-in.
                            mixinPosition = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends the spoke objects returned for the wheel. A null result adds nothing.
        /// </summary>
        private void CreateEmptyScheduleGrid(Guid id)
        {
            var spokes = DBRoutines.GetWheelSpokes(id);
            if (spokes ==  null) { return; }
            foreach (var spoke in spokes)
            {
                _playlist.Add(spoke);
            }
        }

        /// <summary>
        /// Builds avoid lists from the scheduled spokes in the given playlist: song ids, which can
        /// repeat in the list, and non-empty artist names, which the HashSet de-duplicates with
        /// case-sensitive matching. These, together with the channel, start time and zone, go to a
        /// Scheduler that reads the configured database, and its chosen id is returned.
        /// </summary>
        private Guid ScheduleSingleSongNew(Guid channelId, DateTime itemScheduleStart, IEnumerable<WheelSpoke>  playlist)
        {
            if (channelId == Guid.Empty) return Guid.Empty; // If theres no starting music channel then dont bother wasting the cpu time loop

            var scheduledTracksToAvoid = new List<Guid>();
            var scheduledArtistsToAvoid = new HashSet<string>();
            foreach (var spoke in playlist)
            {
                if (spoke.isScheduled) {
                    if(spoke.songID != null){

                        scheduledTracksToAvoid.Add(spoke.songID.Value);

                        if (!string.IsNullOrEmpty(spoke.Artist1)) { scheduledArtistsToAvoid.Add(spoke.Artist1); }
                        if (!string.IsNullOrEmpty(spoke.Artist2)) { scheduledArtistsToAvoid.Add(spoke.Artist2); }
                        if (!string.IsNullOrEmpty(spoke.Artist3)) { scheduledArtistsToAvoid.Add(spoke.Artist3); }
                    }
                }
            }

            var scheduler = new Scheduler.Scheduler
            {
                ConnectionString = Settings.Default.Database_Connection_String,
                ChannelId = channelId,
                PlayTime = itemScheduleStart,
                ZoneId = ZoneId,
                ScheduledTracksToAvoid = scheduledTracksToAvoid,
                ScheduleArtistsToAvoid = scheduledArtistsToAvoid 
            };

            // Logs at Info level the zone name and the planned start time for this song.
            _logger.Info($"Zone {_zoneSettings.Name}, scheduling song to play at {itemScheduleStart}");
            return scheduler.Schedule();
        }
    }
}
