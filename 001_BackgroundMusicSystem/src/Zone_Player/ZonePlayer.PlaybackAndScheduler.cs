/*
 * Starts playback of the next playlist item in a zone and keeps the playlist filled from a
 * background scheduler thread. StartPlayback runs a chain of guards, loads the next valid item
 * into the other of two player slots and sets up level processing by item kind. It then adds the
 * item paused to the output mixer, registers end, free, mix and ten-second syncs, seeks to the
 * cue-in point and starts it, updating history and the UI. ThreadedScheduler sleeps on
 * _schedulerSleep and, on each signal, works on a deep copy of _playlist. It fills unscheduled
 * music slots first and then content slots, copies the result back into _playlist and calls
 * SchedulerComplete, which starts playback if no handle is playing. StartPlayback and the
 * scheduler share _playlist, _currentHandles and the estimated start and end times on each
 * WheelSpoke.
 */
using System;
using System.Collections.Generic;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Database.Model;
using BackgroundMusicSystem.Audio;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using BackgroundMusicSystem.Tools;
using Infragistics.Win.Misc;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Fx;
using Un4seen.Bass.AddOn.Mix;
using Un4seen.Bass.Misc;
using System.IO;
using BackgroundMusicSystem.Audio.DSP;
using System.Diagnostics;
using NLog;

namespace BackgroundMusicSystem.Zone_Player
{
    public partial class ZonePlayer : UserControl, IZonePlayer
    {
        private void StartPlayback(object param)
        {
            // The guards below run in order and each one returns without changing any state. The
            // re-entry check comes only after the schedule and playlist checks, so a second call
            // that fails an earlier guard is logged at debug level rather than as an error.
            _logger.Debug("StartPlayback: zone {0}", ZoneId);

            if (_halt)
            {
                _logger.Debug("Zone {0}, halt mode is active, cannot StartPlayback", ZoneId);
                return;
            }

            if (_stopForced)
            {
                _logger.Debug("Zone {0}, zone has been stopped, cannot StartPlayback", ZoneId);
                return;
            }

            if (!IsThereAnActiveSchedule())
            {
                _logger.Debug("The channel for zone {0} is either not set, or is a stop command, cannot progress", ZoneId);
                return;
            }

            if (!IsThereAnythingInThePlaylist())
            {
                _logger.Debug("StartPlayback: zone {0}.  The playlist is totally empty, unable to play anything!", ZoneId);
                return;
            }

            // _inStartPlayback is set further down and cleared only on the success path or by
            // PlaybackStartError. A call that arrives while it is set logs its own stack trace so
            // the second caller can be found.
            if (_inStartPlayback)
            {
                _logger.Error("Zone {0}, Unexpected StartPlayback call, StartPlayback is already active, cannot continue", ZoneId);
                StackTrace st = new StackTrace();
                _logger.Error(st.ToString());
                return;
            }

            // A null result stops here, before _haltTimer and _inStartPlayback are set, so this
            // early return has nothing to undo.
            WheelSpoke nextPlaylistItem = GetNextValidPlaylistItem();
            if (nextPlaylistItem == null)
            {
                _logger.Debug("StartPlayback: zone {0}.  Unable to play anything in the playlist - items were either not scheduled or audio didn't exist", ZoneId);
                return;
            }

            // Both flags are cleared on the success path at the end, and by PlaybackStartError
            // before every early return after this point.
            _haltTimer = true;
            _inStartPlayback = true;

            // The now-playing label is cleared before loading starts, so a failed load does not
            // leave the previous title on show.
            LabelNowPlaying.SafeInvoke(d => d.Text = string.Empty);
            UpdatePlaylistGrid();

            // The old slot index is kept so that a failed audio load can put _playerHandleIndex
            // back where it was.
            int persistedPlayerHandleIndex = _playerHandleIndex;

            _playerHandleIndex = Switch_Handle(_playerHandleIndex);

            // A non-zero entry means the slot chosen by Switch_Handle still holds a stream. That
            // stream is dropped from _currentHandles and freed before the slot is reused.
            if (_audioChannelHandle[_playerHandleIndex] != 0)
            {
                _logger.Debug("Zone {0}, the previously playing (in player {1}) item is still not cleared, freeing it now", ZoneId, _playerHandleIndex);

                _currentHandles.Remove(_audioChannelHandle[_playerHandleIndex]);
                Bass.BASS_StreamFree(_audioChannelHandle[_playerHandleIndex]);

                // This polls every 10 ms until the slot reads zero. The method does not clear the
                // slot itself, so the wait ends only when the slot is set to zero elsewhere after
                // the stream is freed.
                do
                {
                    Thread.Sleep(10);
                } while (_audioChannelHandle[_playerHandleIndex] != 0);

                _logger.Debug("Zone {0}, previously playing item has now been freed properly", ZoneId);
            }

            int handle = GetValidAudioHandle(_playerHandleIndex, nextPlaylistItem);

            // A handle of 0 means the load failed. The BASS error code read on the next lines is
            // the one from that load.
            if (handle == 0)
            {
                // The GC handle for the slot is released so that it is not left pinned when no
                // stream uses it.
                if (_gcHandles[_playerHandleIndex].IsAllocated)
                {
                    _gcHandles[_playerHandleIndex].Free();
                }

                _playerHandleIndex = persistedPlayerHandleIndex;
                PlaybackStartError("Could not create audio handle, error: " + CommonAudioFunctions.BASS_GetErrorDescription(Bass.BASS_ErrorGetCode()));

                // The history entry is removed so that an item that never played is not recorded
                // as scheduled.
                if (nextPlaylistItem.history_id != null)
                    DBRoutines.RemoveHistoryItem((Guid)nextPlaylistItem.history_id);
                return;
            }

            _audioChannelHandle[_playerHandleIndex] = handle;
            string audioFilename = nextPlaylistItem.AudioFilename;

            _logger.Debug("StartPlayback: zone {0}, loaded audio file {1} to audio channel {2}", ZoneId, audioFilename, _audioChannelHandle[_playerHandleIndex]);

            BASS_CHANNELINFO fileInfo = Bass.BASS_ChannelGetInfo(handle);

            _logger.Debug("File {0} loaded. Handle: {1}, Channels: {2}, Freq: {3}, Internal Player {4}",
                Path.GetFileName(audioFilename),
                handle,
                fileInfo.chans,
                fileInfo.freq,
                _playerHandleIndex);

            // An exact value of 1.0 means no level change. Any other value, for example 0.5, gets
            // a volume effect on the stream.
            if (!nextPlaylistItem.LevelReference.Equals(1.0f))
            {
                setFXVolume(handle, nextPlaylistItem.LevelReference);
            }

            // Songs get AGC, a compressor, a brickwall limiter and soft saturation, all tied to
            // the zone's music target level. Content items take their level from their message
            // category and get no saturation. An item with neither a songID nor a category gets no
            // processing at all.
            if (nextPlaylistItem.songID != null)
            {
                // Setup AGC and Compressor for songs
                setupFxAGCGainController(handle, _zoneSettings.Music_TargetDB);

                // The compressor threshold sits 10 dB under the AGC target. A target of -14 dB,
                // for example, gives a threshold of -24 dB.
                setupFxCompressor(handle, _zoneSettings.Music_TargetDB - 10.0f,
                    Properties.Settings.Default.Compressor_Attack, Properties.Settings.Default.Compressor_Release,
                    Properties.Settings.Default.Compressor_Ratio, Properties.Settings.Default.Compressor_Gain, 11);

                // The limiter and saturation objects are built once per slot and reused. Each load
                // points them at the new handle before Start, so the order of these assignments
                // matters.
                if (_brickwallLimiter[_playerHandleIndex] == null)
                    _brickwallLimiter[_playerHandleIndex] = new BrickwallLimiter(handle, 5);

                _brickwallLimiter[_playerHandleIndex].ChannelHandle = handle;
                _brickwallLimiter[_playerHandleIndex].Threshold = _zoneSettings.Music_TargetDB;
                _brickwallLimiter[_playerHandleIndex].Start();

                if( _softSaturation[_playerHandleIndex] == null)
                    _softSaturation[_playerHandleIndex] = new DSP_SoftSaturation(handle, 6);

                _softSaturation[_playerHandleIndex].ChannelHandle = handle;
                // With a target of -14 dB the saturation factor becomes -16 dB, which is 2 dB
                // under the target.
                _softSaturation[_playerHandleIndex].Factor_dBV = _zoneSettings.Music_TargetDB - 2.0f;
                _softSaturation[_playerHandleIndex].Depth = 0.2;
                _softSaturation[_playerHandleIndex].Start();
            }
            else if (nextPlaylistItem.fk_message_categories_id != null)
            {
                // Setup AGC and Compressor for content
                float categoryLevelOffset =
                    NonMusicItems.GetCategoryLevelOffset((Guid)nextPlaylistItem.fk_message_categories_id);
                // Both the AGC target and the limiter threshold come from the category offset. A
                // compressor threshold is then 10 dB under that offset.
                setupFxAGCGainController(handle, categoryLevelOffset);

                setupFxCompressor(handle, categoryLevelOffset - 10.0f,
                    Properties.Settings.Default.Compressor_Attack, Properties.Settings.Default.Compressor_Release,
                    Properties.Settings.Default.Compressor_Ratio, Properties.Settings.Default.Compressor_Gain, 11);

                if (_brickwallLimiter[_playerHandleIndex] == null)
                    _brickwallLimiter[_playerHandleIndex] = new BrickwallLimiter(handle, 5);
                _brickwallLimiter[_playerHandleIndex].ChannelHandle = handle;
                _brickwallLimiter[_playerHandleIndex].Threshold = categoryLevelOffset;
                _brickwallLimiter[_playerHandleIndex].Start();
            }

            // A mixer start position of 0 means the item enters the mix as soon as it is unpaused.
            long mixerPlayPosition = 0;
            // _exactHandle being non-zero changes how the item enters the mix. A message gets a
            // mixer start delay sized to ExactTimeRemaining(), in the mixer's bytes. A song instead
            // gets volume automation.
            if (_exactHandle != 0)
            {
                if (nextPlaylistItem.songID == null)
                {
                    // ExactTimeRemaining() is in seconds. It is turned into bytes in the mixer's
                    // own format, because the mixer measures its start delay in bytes.
                    mixerPlayPosition = Bass.BASS_ChannelSeconds2Bytes(_outputMixerHandle, ExactTimeRemaining());
                }
                else
                {
                    Create_Volume_Automation(handle);
                }
            }

            // The stream is added paused (BASS_MIXER_PAUSE) so that it can be cued before it
            // sounds; BASS_Mixer_ChannelPlay further down starts it. AUTOFREE frees the stream
            // when it ends, and DOWNMIX matches its channel count to the mixer's.
            if (BassMix.BASS_Mixer_StreamAddChannelEx(_outputMixerHandle, handle,
                BASSFlag.BASS_STREAM_AUTOFREE | BASSFlag.BASS_MIXER_PAUSE | BASSFlag.BASS_MIXER_BUFFER | BASSFlag.BASS_MIXER_DOWNMIX,
                mixerPlayPosition, 0))
            {
                _currentPlaylistItem = nextPlaylistItem;
                long length = Bass.BASS_ChannelGetLength(handle);
                double lengthInSeconds = Bass.BASS_ChannelBytes2Seconds(handle, length);

                // Setup Sync Events
                Bass.BASS_ChannelSetSync(handle, BASSSync.BASS_SYNC_END, 0, _mySyncProcEnd, new IntPtr(_playerHandleIndex));
                Bass.BASS_ChannelSetSync(handle, BASSSync.BASS_SYNC_FREE, 0, _mySyncProcChannelFree, new IntPtr(_playerHandleIndex));

                // Detect Start/Mix positions if they are not set
                if (nextPlaylistItem.CueMarkerMix.Equals(0.0d))
                {
                    _logger.Info("Zone " + _zoneSettings.Name + ", there are no cue markers for file " + audioFilename);
                    // AUTOFREE is switched off while cue points are detected, because the
                    // detection reads the stream and reaching its end would otherwise free it. The
                    // flag is set again once detection is done.
                    BassMix.BASS_Mixer_ChannelFlags(handle, 0, BASSFlag.BASS_STREAM_AUTOFREE);
                    double fadeIn = 0.0;
                    double fadeOut = 0.0;
                    if (!Un4seen.Bass.Utils.DetectCuePoints(handle, 1.0F, ref fadeIn, ref fadeOut,
                        Properties.Settings.Default.studioIntroDB, Properties.Settings.Default.studioOutroDB, 2))
                    {
                        _logger.Error("Zone " + _zoneSettings.Name + ", could not detect cue markers for file " + audioFilename + ", error: " + CommonAudioFunctions.BASS_GetErrorDescription(Bass.BASS_ErrorGetCode()));
                        // When detection fails, the fallback plays from the start and mixes 3
                        // seconds before the end, so a 180 s track gets a mix point at 177 s.
                        fadeIn = 0.0;
                        fadeOut = lengthInSeconds - 3.0;
                    }

                    // The detected markers are written only to the in-memory playlist item.
                    nextPlaylistItem.CueMarkerStart = fadeIn;
                    nextPlaylistItem.CueMarkerMix = fadeOut;

                    BassMix.BASS_Mixer_ChannelFlags(handle, BASSFlag.BASS_STREAM_AUTOFREE, BASSFlag.BASS_STREAM_AUTOFREE);

                    _logger.Info(string.Format("Zone {0}, cue points detected at CueIn: {1}, CueMix: {2} for file {3}", _zoneSettings.Name, fadeIn, fadeOut, audioFilename));
                }

                // Start playback at cue in position
                try
                {
                    // This overload takes seconds. A failure here is logged and playback still
                    // goes ahead from the current position.
                    Bass.BASS_ChannelSetPosition(handle, nextPlaylistItem.CueMarkerStart);
                }
                catch (DivideByZeroException e)
                {
                    _logger.Error(e, "Attempted to set the channel position to {0}, track length is {1}, filename is {2}",
                        nextPlaylistItem.CueMarkerStart, lengthInSeconds, nextPlaylistItem.AudioFilename);
                }
                catch (Exception e)
                {
                    _logger.Error(e);
                }

                // The checked mix marker replaces the item's value and is also stored per slot in
                // _mixPosition for the mix sync handler.
                nextPlaylistItem.CueMarkerMix = CheckCuePoints.CheckMixMarker(nextPlaylistItem.CueMarkerMix, lengthInSeconds);

                _logger.Debug(string.Format("Audio file {0} has been loaded in zone {1} with an length of {2:0.000}sec and mix mark of {3:0.000}sec", Path.GetFileName(audioFilename), _zoneSettings.Name, lengthInSeconds, nextPlaylistItem.CueMarkerMix));
                _mixPosition[_playerHandleIndex] = nextPlaylistItem.CueMarkerMix;

                // This is a one-time position sync at the mix point. If it cannot be set, the
                // error is only logged and the item plays on to its end with no mix callback.
                if (Bass.BASS_ChannelSetSync(handle,
                        Un4seen.Bass.BASSSync.BASS_SYNC_POS |
                        Un4seen.Bass.BASSSync.BASS_SYNC_ONETIME,
                        Bass.BASS_ChannelSeconds2Bytes(handle, nextPlaylistItem.CueMarkerMix), _mySyncProcMix, IntPtr.Zero) == 0)
                {
                    _logger.Error("Unable to set the mix marker on channel {0} on zone {1}, last error reported is {2}", handle, ZoneId, CommonAudioFunctions.BASS_GetErrorDescription(Bass.BASS_ErrorGetCode()));
                }

                // When the mix point is more than 10 s in, a warning sync fires 10 s before it and
                // the clock turns lime. A mix point of 175 s, for example, fires at 165 s. Shorter
                // items get no warning and a red clock.
                if (nextPlaylistItem.CueMarkerMix > 10.0d)
                {
                    Bass.BASS_ChannelSetSync(handle, BASSSync.BASS_SYNC_POS, Bass.BASS_ChannelSeconds2Bytes(handle, nextPlaylistItem.CueMarkerMix - 10.0d), _mySyncProc10Seconds, IntPtr.Zero);
                    digitalClock1.SafeInvoke(d => d.ForeColor = Color.Lime);
                }
                else
                {
                    digitalClock1.SafeInvoke(d => d.ForeColor = Color.Red);
                }

                // The handle is added to _currentHandles before play starts, and is taken out
                // again if play fails.
                _currentHandles.Add(handle);

                if (!BassMix.BASS_Mixer_ChannelPlay(handle))
                {
                    _logger.Error("Unable to start playing channel {0} on zone {1}, last error reported is {2}", handle, ZoneId, CommonAudioFunctions.BASS_GetErrorDescription(Bass.BASS_ErrorGetCode()));
                    _currentHandles.Remove(handle);
                    PlaybackStartError("Could not start playback of audio, error: " + CommonAudioFunctions.BASS_GetErrorDescription(Bass.BASS_ErrorGetCode()));
                    if (_gcHandles[_playerHandleIndex].IsAllocated)
                    {
                        _gcHandles[_playerHandleIndex].Free();
                    }

                    if (nextPlaylistItem.history_id != null)
                        DBRoutines.RemoveHistoryItem((Guid)nextPlaylistItem.history_id);

                    return;
                }

                // Estimated times are recalculated only once the item is really playing, because
                // they begin from its remaining time.
                ResetPlaylistStartAndEndTimes();

                if (nextPlaylistItem.songID != null)
                {
                    if (nextPlaylistItem.history_id != null)
                        DBRoutines.LogSongPlayedTimestamp((Guid)nextPlaylistItem.history_id, DateTime.Now);

                    string[] artists = { nextPlaylistItem.Artist1, nextPlaylistItem.Artist2, nextPlaylistItem.Artist3 };
                    // Blank artist fields are dropped before joining. A title "Song" with artists
                    // "A", empty and "C" shows as "Song - A/C".
                    LabelNowPlaying.SafeInvoke(d => d.Text = nextPlaylistItem.Title + " - " + string.Join("/", Array.FindAll<string>(artists, s => !String.IsNullOrEmpty(s))));
                }
                else
                {
                    if (nextPlaylistItem.messageID != null)
                    {
                        // Only content with a messageID is logged as played. Songs are logged by
                        // their history id above.
                        NonMusicItems.logMessagePlayed((Guid)nextPlaylistItem.messageID, ZoneId);
                    }

                    LabelNowPlaying.SafeInvoke(d => d.Text = nextPlaylistItem.Title);
                }
                LabelNowPlaying.SafeInvoke(d => d.Appearance.ForeColor = Color.Lime);
                btnStop.SafeInvoke(d => d.Enabled = true);
                btnNext.SafeInvoke(d => d.Enabled = true);
                btnPlay.SafeInvoke(d => d.Enabled = false);
            }
            else
            {
                // The item was not accepted by the mixer, so AUTOFREE never takes effect. The slot
                // is cleared and the stream is freed directly here.
                _logger.Debug("Zone {0}, could not plug {1} into mixer channel, error: {2}", ZoneId, handle, CommonAudioFunctions.BASS_GetErrorDescription(Bass.BASS_ErrorGetCode()));
                _currentHandles.Remove(handle);
                _audioChannelHandle[_playerHandleIndex] = 0;
                PlaybackStartError("Could not add audio handle to zone player mixer, error: " + CommonAudioFunctions.BASS_GetErrorDescription(Bass.BASS_ErrorGetCode()));
                if (_gcHandles[_playerHandleIndex].IsAllocated)
                {
                    _gcHandles[_playerHandleIndex].Free();
                }
                Bass.BASS_StreamFree(handle);

                if (nextPlaylistItem.history_id != null)
                    DBRoutines.RemoveHistoryItem((Guid)nextPlaylistItem.history_id);

                return;
            }

            // Only this success path clears _haltTimer and _inStartPlayback itself; every failure
            // path hands this to PlaybackStartError.
            _logger.Info("Zone {0}, StartPlayback has completed successfully", ZoneId);
            _haltTimer = false;
            _inStartPlayback = false;
            IsActive = true;
            _standbyString = "";
            UpdatePlaylistGrid();
        }

        /// <summary>
        /// Ducks the whole mixer output with a volume envelope that is timed against the mixer's
        /// current position in seconds.
        /// </summary>
        public bool DuckPlayerMasterOutput(double seconds)
        {
            double currentChannelTime = Bass.BASS_ChannelBytes2Seconds(_outputMixerHandle, Bass.BASS_ChannelGetPosition(_outputMixerHandle));

            // At position 120 s with seconds = 10, the level stays at 1 until 120, falls to 0 by
            // 120.5, holds until 130 and is back at 1 by 131.
            BASS_BFX_VOLUME_ENV volume_Parameters = new BASS_BFX_VOLUME_ENV(new BASS_BFX_ENV_NODE[] {
                new BASS_BFX_ENV_NODE(0, 1),                        // start
                new BASS_BFX_ENV_NODE(currentChannelTime, 1),       // normal playback
                new BASS_BFX_ENV_NODE(currentChannelTime + 0.5, 0), // fade time
                new BASS_BFX_ENV_NODE(currentChannelTime + seconds, 0), // fade out time
                new BASS_BFX_ENV_NODE(currentChannelTime + seconds + 1, 1),
            });

            // Each call adds a new envelope effect at priority 1 on the mixer. The return value is
            // whether the envelope parameters were accepted.
            return Bass.BASS_FXSetParameters(Bass.BASS_ChannelSetFX(_outputMixerHandle, BASSFXType.BASS_FX_BFX_VOLUME_ENV, 1), volume_Parameters);
        }

        public void FadePlayer(bool bFadeOut)
        {
            FadeMasterMixer(bFadeOut);
        }


        /// <summary>
        /// Chains estimated start and end times across the playlist, starting from the current
        /// item's remaining time.
        /// </summary>
        private void ResetPlaylistStartAndEndTimes()
        {
            if (_playlist.Count <= 0) return;

            DateTime dtTemp = DateTime.Now;
            // With 30 s left on the current item, the first scheduled item is estimated to start
            // 30 s from now.
            dtTemp = dtTemp.AddSeconds(GetCurrentRemainingDuration());

            for (int i = 0; i < _playlist.Count; i++)
            {
                // Unscheduled items keep their old times and add nothing to the running time.
                if (!_playlist[i].isScheduled)
                {
                    continue;
                }

                _playlist[i].EstimatedStartTime = dtTemp;
                // Each item's length is its mix point minus its cue-in. An item with start 2 and
                // mix 200 starting at now+30 s is estimated to end at now+228 s.
                dtTemp = dtTemp.AddSeconds(_playlist[i].CueMarkerMix - _playlist[i].CueMarkerStart);
                _playlist[i].EstimatedEndTime = dtTemp;

                // Only items that have a history record get their predicted play time written to
                // the database.
                if (_playlist[i].history_id != null)
                {
                    DBRoutines.UpdatePredictedPlayTimestamp(_playlist[i].history_id ?? Guid.Empty, _playlist[i].EstimatedStartTime);
                }
            }
        }

        /// <summary>
        /// Returns the estimated end of the last scheduled item in _playlist, or the current time
        /// when no item is scheduled. The scheduler uses it as the starting point for new songs.
        /// </summary>
        private DateTime GetLastScheduledEndTime()
        {
            if (_playlist.Count > 0)
            {
                for (int i = _playlist.Count - 1; i >= 0; i--)
                {
                    if (_playlist[i].isScheduled)
                        return _playlist[i].EstimatedEndTime;
                }
            }

            return DateTime.Now;
        }

        /// <summary>
        /// Looks backwards from the slot just before position for a scheduled item and returns its
        /// estimated end. The search reads the live _playlist, not the scheduler's copy.
        /// </summary>
        private DateTime GetPreviousScheduledEndTimeForPosition(int position)
        {
            if (_playlist.Count > 0)
            {
                // Position 0 never enters the loop and gets the current time. With a playlist of 5
                // and position 5, index 4 is skipped as the last item and the search begins at
                // index 3.
                for (int i = position - 1; i >= 0; i--)
                {
                    // Check position i of playlist, ignore last item in playlist
                    if (i < _playlist.Count - 1)
                    {
                        if (_playlist[i].isScheduled)
                            return _playlist[i].EstimatedEndTime;
                    }
                }
            }

            return DateTime.Now;
        }

        /// <summary>
        /// Moves the progress increment to the UI thread. Invoke blocks the scheduler thread until
        /// the UI thread has applied it.
        /// </summary>
        private void SchedulerReportProgress(int value)
        {
            if (UltraProgressScheduling.InvokeRequired)
            {
                var d = new ScheduleProgress(SchedulerReportProgress);
                UltraProgressScheduling?.Invoke(d, new object[] { value });
            }
            else
            {
                UltraProgressScheduling?.IncrementValue(value);
            }
        }

        private void SchedulerComplete()
        {
            // Clearing _schedulingLock first lets a new scheduling request be made while the UI is
            // still being updated.
            _schedulingLock = false;

            UltraProgressScheduling.SafeInvoke(d => d.Visible = false);
            UpdatePlaylistGrid();

            // Playback is started from here only when nothing is playing and halt mode is off.
            // Otherwise the next item is picked up at the next mix or end of the current one.
            if (_currentHandles.Count == 0)
            {
                if (!_halt)
                {
                    _logger.Debug("Scheduling is complete.  There are no current playing handles.  Calling StartPlayback");
                    SyncStartNextItem();
                }
            }
        }

        private void ThreadedScheduler()
        {
            _logger.Debug("Zone {0}, Starting the scheduling thread, waiting for first schedule", ZoneId);

            // The thread waits for the first signal before doing any work. _quitScheduler is
            // checked only after each wake and at the end of each pass.
            _schedulerSleep.Reset();
            _schedulerSleep.WaitOne();
            if (_quitScheduler) return;

            do
            {
                _schedulerRunning = true;
                // The default channel is captured once per pass, so a change made during the pass
                // applies to the next one.
                Guid thisDefaultSchedulingChannelId = _defaultSchedulingChannelId;

                List<WheelSpoke> playlistToScheduleCopy;

                try
                {
                    // If the clone fails, the error is logged, the pass is reported complete and
                    // the thread sleeps until the next signal, as it does after a pass.
                    playlistToScheduleCopy = NClone.Clone.ObjectGraph(_playlist);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                    SchedulerComplete();
                    _schedulerRunning = false;
                    _schedulerSleep.Reset();
                    _schedulerSleep.WaitOne();
                    continue;
                }

                // New songs are placed after the last item that is already scheduled, and each
                // song added moves lastEndTime forward.
                DateTime lastEndTime = GetLastScheduledEndTime();
                _countItemsRemoved = 0;

                foreach (WheelSpoke item in playlistToScheduleCopy)
                {
                    // An abort returns at once without calling SchedulerComplete, so
                    // _schedulingLock and _schedulerRunning keep their current values.
                    if (_threadAbort)
                        return;

                    if (item.isScheduled) continue;

                    // Content slots are skipped in this first pass and handled in the second,
                    // after all music times are known.
                    if (item.fk_message_categories_id != null) continue;

                    if (item.fk_channel_id != null)
                    {
                        _logger.Trace("   ... attempting to schedule music in wheel position {0} from playlist {1}", item.Position, item.fk_channel_id);
                        item.songID = ScheduleSingleSongNew((Guid)item.fk_channel_id, lastEndTime, playlistToScheduleCopy);
                    }
                    else
                    {
                        _logger.Trace("   ... attempting to schedule music in wheel position {0} from playlist {1}", item.Position, thisDefaultSchedulingChannelId);
                        item.songID = ScheduleSingleSongNew(thisDefaultSchedulingChannelId, lastEndTime, playlistToScheduleCopy);
                    }

                    // A result of Guid.Empty means no song could be found. The slot stays
                    // unscheduled and is logged as an error.
                    if (!item.songID.Equals(Guid.Empty))
                    {
                        _logger.Debug("Zone {0}, song {1} was scheduled in position {2}", _zoneSettings.Name, item.songID, item.Position);
                        song scheduledSong = DBRoutines.Select_Song(item.songID.Value);
                        if (scheduledSong != null)
                        {
                            item.Artist1 = scheduledSong.Artist1;
                            item.Artist2 = scheduledSong.Artist2;
                            item.Artist3 = scheduledSong.Artist3;
                            item.Title = scheduledSong.Title;
                            item.AudioFilename = scheduledSong.AudioFilename;
                            item.CueMarkerMix = scheduledSong.CueMarkerMix;
                            item.CueMarkerStart = scheduledSong.CueMarkerStart;
                            item.LevelReference = (float)scheduledSong.LevelReference;

                            item.UserDef1 = scheduledSong.UserDef1;
                            item.UserDef2 = scheduledSong.UserDef2;
                            item.UserDef3 = scheduledSong.UserDef3;
                            item.UserDef4 = scheduledSong.UserDef4;
                            item.UserDef5 = scheduledSong.UserDef5;
                            item.UserDef6 = scheduledSong.UserDef6;
                            item.UserDef7 = scheduledSong.UserDef7;
                            item.UserDef8 = scheduledSong.UserDef8;
                            item.UserDef9 = scheduledSong.UserDef9;
                            item.UserDef10 = scheduledSong.UserDef10;
                            item.Characteristics = scheduledSong.Characteristics;

                            item.EstimatedStartTime = lastEndTime;

                            double duration = scheduledSong.CueMarkerMix - scheduledSong.CueMarkerStart;
                            // A song with no usable markers is given 300 s, so later estimates
                            // still move forward.
                            if (duration == 0.0d)
                            {
                                duration = 300.0d;
                            }
                            item.EstimatedEndTime = lastEndTime.AddSeconds(duration);
                            item.isScheduled = true;
                            lastEndTime = lastEndTime.AddSeconds(duration);

                            // The history record is stored with the advanced lastEndTime, which is
                            // this song's estimated end.
                            item.history_id = DBRoutines.LogSongScheduled(scheduledSong.Id, ZoneId, lastEndTime);
                        }
                    }
                    else
                    {
                        _logger.Error($"           unable to schedule a song in {item.Position}");
                    }

                    // InvalidOperationException is caught so that a progress control without a
                    // window handle does not stop the pass.
                    try
                    {
                        SchedulerReportProgress(1);
                    }
                    catch (InvalidOperationException ex)
                    {
                        _logger.Error(ex);
                        // No action
                    }
                }

                // The counter goes up for every item, including skipped ones, so that it matches
                // the item's index in the copy.
                int postion = 0;

                foreach (WheelSpoke item in playlistToScheduleCopy)
                {
                    if (_threadAbort)
                        return;

                    if (item.isScheduled) { postion++; continue; }
                    // A content slot whose category is Guid.Empty is skipped. Music slots left
                    // unscheduled by the first pass have a null category, so they fall through
                    // both branches below and are logged as not scheduled.
                    if (item.fk_message_categories_id.Equals(Guid.Empty)) { postion++; continue; }

                    // Content starts after the nearest scheduled item before it, so it fits
                    // between the music times set in the first pass.
                    lastEndTime = GetPreviousScheduledEndTimeForPosition(postion);

                    _logger.Info("   ... attempting to schedule content in position {0}", postion);

                    // A slot with a ConditionColumn is filled only when EvaluateContent passes for
                    // its position. When it fails, the slot stays unscheduled.
                    if (!string.IsNullOrEmpty(item.ConditionColumn))
                    {
                        _logger.Debug("Content item has conditions, evaluating the condition now");

                        if (EvaluateContent(postion))
                        {
                            _logger.Debug("Content condition has passed, scheduling position");
                            item.messageID = NonMusicItems.GetNonMusicItem((Guid)item.fk_message_categories_id, _zoneSettings.Id, lastEndTime);
                            if (!item.messageID.Equals(Guid.Empty))
                            {
                                NonMusicItems.logMessageSelected((Guid)item.messageID, _zoneSettings.Id);
                                CommercialMessage message = NonMusicItems.Select_Message((Guid)item.messageID);
                                item.Title = message.Title;
                                item.AudioFilename = message.AudioFilename;
                                item.CueMarkerMix = message.CueMarkerMix;
                                item.CueMarkerStart = message.CueMarkerStart;
                                item.LevelReference = (float)message.LevelReference;
                                item.EstimatedStartTime = lastEndTime;
                                // Content gets no 300 s default, so an item whose cue-in equals
                                // its mix point gets an end time equal to its start time.
                                item.EstimatedEndTime = lastEndTime.AddSeconds(message.CueMarkerMix - message.CueMarkerStart);
                                item.isScheduled = true;
                            }
                        }
                    }
                    else if (item.fk_message_categories_id != null)
                    {
                        _logger.Debug("Finding content for category {0}", item.fk_message_categories_id);

                        item.messageID = NonMusicItems.GetNonMusicItem((Guid)item.fk_message_categories_id, _zoneSettings.Id, lastEndTime);
                        if (!item.messageID.Equals(Guid.Empty))
                        {
                            NonMusicItems.logMessageSelected((Guid)item.messageID, _zoneSettings.Id);
                            CommercialMessage message = NonMusicItems.Select_Message((Guid)item.messageID);
                            item.Title = message.Title;
                            item.AudioFilename = message.AudioFilename;
                            item.CueMarkerMix = message.CueMarkerMix;
                            item.CueMarkerStart = message.CueMarkerStart;
                            item.LevelReference = (float)message.LevelReference;
                            item.EstimatedStartTime = lastEndTime;
                            item.EstimatedEndTime = lastEndTime.AddSeconds(message.CueMarkerMix - message.CueMarkerStart);
                            item.isScheduled = true;
                        }
                    }

                    if (item.isScheduled)
                    {
                        _logger.Info($"           content {item.messageID} was scheduled in position {postion}");
                    }
                    else
                    {
                        _logger.Error($"           content could not be scheduled in position {postion}");
                    }

                    try
                    {
                        SchedulerReportProgress(1);
                    }
                    catch (InvalidOperationException ex)
                    {
                        _logger.Error(ex);
                        // No action
                    }
                    postion++;
                }

                if (_threadAbort)
                    return;

                // _countItemsRemoved was reset at the start of the pass. Any count it has reached
                // by now removes that many items from the front of the copy, and a removal past
                // the end is logged and skipped.
                if (_countItemsRemoved > 0)
                {
                    for (int i = 0; i < _countItemsRemoved; i++)
                    {
                        try
                        {
                            playlistToScheduleCopy.RemoveAt(0);
                        }
                        catch (ArgumentOutOfRangeException ex)
                        {
                            _logger.Error(ex);
                        }
                    }
                }

                lock (_playlist)
                {
                    try
                    {
                        // The copy is cloned again before being swapped in. If this clone fails,
                        // _playlist keeps its previous contents and the work of this pass is lost.
                        _playlist = NClone.Clone.ObjectGraph(playlistToScheduleCopy);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                    }
                }

                // Reset before WaitOne means a signal sent during the pass is cleared, and the
                // thread waits for the next one.
                SchedulerComplete();
                _schedulerRunning = false;
                _schedulerSleep.Reset();
                _schedulerSleep.WaitOne();

            } while (!_quitScheduler);
        }

        public void btnPlay_Click(object sender, EventArgs e)
        {
            _logger.Info("Zone {0}, Play Button has been clicked!", ZoneId);
            // Clearing _stopForced is needed before starting, because StartPlayback refuses to run
            // while it is set.
            _stopForced = false;
            SyncStartNextItem();
        }

        public void btnNext_Click(object sender, EventArgs e)
        {
            // Next stays disabled until tmrEnableButton fires, which keeps repeated clicks from
            // starting several fades.
            btnNext.SafeInvoke(d => d.Enabled = false);
            tmrEnableButton.Enabled = true;
            // _currentHandles is emptied before FadeAndPlay, so the handles that are fading no
            // longer count as playing.
            _currentHandles.Clear();
            FadeAndPlay();
        }

        public void btnStop_Click(object sender, EventArgs e)
        {
            StopPlayback();
        }


        public void btnSelectChannel_Click(object sender, EventArgs e)
        {
            // The button toggles the popup. The channel list is reloaded each time the popup
            // opens, and it is shown at 400 x 400 below btnPlay.
            if (!PopupSetList.IsDisplayed)
            {
                LoadChannelList();
                PopupSetList.PreferredDropDownSize = new Size(400, 400);
                PopupSetList.Show(btnPlay);
            }
            else
            {
                PopupSetList.Close();
            }
        }
    }
}
