/*
 * Plays exact-time messages for one zone player and handles a few form events. One tick handler
 * reloads _exactPlays with the zone's events for the day. Another queues CheckAndPlayExactMessage
 * on the thread pool, which takes the event due this second from that list and resolves its
 * message. Non-immediate events, and immediate ones that arrive while a message plays, go to the
 * top of _playlist. Immediate ones over a song are mixed in at once through _exactHandle while the
 * current handles are ducked by a volume envelope. _exactPadding and _exactdBDip keep that event's
 * timing so Create_Volume_Automation can give other channels the same dip.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Database.Model;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using NLog;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Fx;
using Un4seen.Bass.AddOn.Mix;
using static BackgroundMusicSystem.Database.DBRoutines;
using static BackgroundMusicSystem.Database.Model.CommercialMessage;
using static System.Convert;
using static Un4seen.Bass.BASSFXType;
using static Un4seen.Bass.BASSError;
using static Un4seen.Bass.BASSFlag;
using static Un4seen.Bass.BASSSync;
using static Un4seen.Bass.Bass;
using static Un4seen.Bass.AddOn.Mix.BassMix;
using static Un4seen.Bass.BASSTimeType;

// ReSharper disable InconsistentNaming
namespace BackgroundMusicSystem.Zone_Player
{
    public partial class ZonePlayer
    {
        /// <summary>
        /// Mixes a message into the output at once, delayed by the event's padding, and ducks
        /// whatever is playing. It does nothing while _exactHandle is non-zero, so a second
        /// immediate message arriving during the first is not played.
        /// </summary>
        private void PlayExactItemNow(CommercialMessage message, ExactTimedEvent exactEvent)
        {
            if (_exactHandle == 0)
            {
                var audioFilename = Path.Combine(Convert.ToString(Properties.Settings.Default.updateBaseDirectory), message.AudioFilename);

                var newHandle = GetValidAudioHandle(2, audioFilename);

                // Only return (swap) the decode handle with play handle if creation has been successful
                if (newHandle != 0)
                {
                    // Set before the mixer add; a failed add frees the stream and clears it again.
                    _exactHandle = newHandle;

                    // The message category's level offset becomes the gain passed to the AGC
                    // controller setup below.
                    var messageGain = BackgroundMusicSystem.Database.NonMusicItems.GetCategoryLevelOffset(message.fk_message_categories_id);

                    // Setup the FX and add the linear gain.
                    setupFxAGCGainController(newHandle, messageGain);

                    // Position to the msg start cue marker
                    Bass.BASS_ChannelSetPosition(newHandle, message.CueMarkerStart);

                    // Set the sync for when the message is freed
                    Bass.BASS_ChannelSetSync(newHandle, BASSSync.BASS_SYNC_FREE, 0, _mySyncProcChannelFree, new IntPtr(2));

                    // The padding in seconds becomes a byte offset in the mixer's format; passed
                    // as the start position, it delays the message that long after it is added, so
                    // with 2 s of padding the background has fully dipped before the message is
                    // heard.
                    var mixerPlayPosition = Bass.BASS_ChannelSeconds2Bytes(_outputMixerHandle, exactEvent.pad_message_seconds);

                    // BASS_STREAM_AUTOFREE frees the message when it ends, which fires the free
                    // sync set above; BASS_MIXER_NORAMPIN starts it without a volume ramp.
                    var retval = BassMix.BASS_Mixer_StreamAddChannelEx(_outputMixerHandle, newHandle, BASSFlag.BASS_STREAM_AUTOFREE | BASSFlag.BASS_MIXER_NORAMPIN, mixerPlayPosition, 0);

                    if (!retval)
                    {
                        Bass.BASS_StreamFree(newHandle);
                        _exactHandle = 0;
                        return;
                    }

                    // We've got to this point, so let's save the padding
                    _exactPadding = exactEvent.pad_message_seconds;
                    // Kept for Create_Volume_Automation. The duck below lasts from the start cue
                    // to the mix cue, so start 0.5 s and mix 12.5 s give a 12 s dip with a
                    // padding-long ramp on each side.
                    _exactdBDip = exactEvent.background_fade_dB;

                    // Perform the dip and return at the mix marker
                    Duck_Current_Playing_Items(message.CueMarkerMix - message.CueMarkerStart, exactEvent.background_fade_dB, exactEvent.pad_message_seconds);
                    // Logged as played only after the mixer has accepted the stream.
                    BackgroundMusicSystem.Database.NonMusicItems.logMessagePlayed(message.ID, ZoneId);
                }
            }
        }

        /// <summary>
        /// Drops each playlist entry whose AudioFilename matches filename exactly (ordinal,
        /// case-sensitive) and refreshes the grid; it returns true whatever was found.
        /// </summary>
        public bool Remove_Message_From_Players(string filename)
        {
            _logger.Info("Removing message {0} from zone player {1}", filename, ZoneId);
            lock (_playlist)
            {
                var removePositions = new List<int>();
                // Matching indices are gathered in ascending order, e.g. 1 and 4, then reversed so
                // 4 is removed before 1 and index 1 still points at its item.
                for (var i = 0; i <= _playlist.Count - 1; i++)
                    if (_playlist[i].AudioFilename.Equals(filename))
                        removePositions.Add(i);

                // Remove from the end so earlier removals don't shift later positions
                removePositions.Reverse();

                foreach (var removePosition in removePositions)
                    try
                    {
                        _playlist.RemoveAt(removePosition);
                    }
                    catch (ArgumentOutOfRangeException ex)
                    {
                        _logger.Error(ex);
                    }
            }
            
            UpdatePlaylistGrid();
            return true;
        }

        /// <summary>
        /// Puts a message at the head of the playlist, marked isScheduled, without removing any
        /// existing entry, then recomputes the start and end times and the grid.
        /// </summary>
        public void Insert_Message_Into_Playlist(CommercialMessage message)
        {
            var newItem = new WheelSpoke
            {
                messageID = message.ID,
                fk_message_categories_id = message.fk_message_categories_id,
                AudioFilename = message.AudioFilename,
                Title = message.Title,
                CueMarkerStart = message.CueMarkerStart,
                CueMarkerMix = message.CueMarkerMix,
                LevelReference = (float)message.LevelReference,
                isScheduled = true
            };

            //Insert, without dropping an item
            try
            {
                lock (_playlist)
                {
                    _playlist.Insert(0, newItem);
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                _logger.Error("Unable to insert the Exact Play message at the top of the playlist");
                return;
            }

            // Reset the start and end times
            ResetPlaylistStartAndEndTimes();

            // Update the playlist grid
            UpdatePlaylistGrid();

            // If nothing is playing, play the item at the top of the playlist
            if (_currentHandles.Count == 0)
            {
                _logger.Info("InsertMessageIntoPlaylist - nothing is currently playing, so we'll call StartPlayback");
                // With no channel playing, this starts the item just placed at index 0.
                SyncStartNextItem();
            }
        }


        /// <summary>
        /// Fades each current channel linearly from full volume now to silence after duration
        /// seconds, e.g. at position 30 s with a duration of 3 the channel is silent at 33 s.
        /// </summary>
        private void Gracefully_Fade_Playing_Items(double duration)
        {
            if (_currentHandles.Count > 0)
                _logger.Debug("Fade volume of all current playing items");

            foreach (var handle in _currentHandles)
            {
                var positionNow = Bass.BASS_ChannelBytes2Seconds(handle, Bass.BASS_ChannelGetPosition(handle));
                var dipTime = positionNow + duration;

                var envelope = new BASS_BFX_VOLUME_ENV(new[]
                {
                    new BASS_BFX_ENV_NODE(0, 1),
                    new BASS_BFX_ENV_NODE(positionNow, 1),
                    new BASS_BFX_ENV_NODE(dipTime, 0)
                });

                Bass.BASS_FXSetParameters(Bass.BASS_ChannelSetFX(handle, BASS_FX_BFX_VOLUME_ENV, 100), envelope);
                // A one-time position sync one second after silence, at 34 s in the example, calls
                // _mySyncEndEnvelope with the channel handle as user data.
                var dipEndPosition = Bass.BASS_ChannelSeconds2Bytes(handle, dipTime + 1.0);
                Bass.BASS_ChannelSetSync(handle, BASS_SYNC_ONETIME | BASS_SYNC_POS, dipEndPosition, _mySyncEndEnvelope,
                    new IntPtr(handle));
            }
        }

        /// <summary>
        /// Ducks each current channel: it ramps to the dip level over padding seconds, holds for
        /// duration, then ramps back over padding.
        /// </summary>
        private void Duck_Current_Playing_Items(double duration, double dipVolumeDb, double padding)
        {
            _logger.Debug("Duck volume of all current playing items by {0} for {1}sec", Convert.ToString(dipVolumeDb),
                duration);

            // Converts dB to a linear gain factor, e.g. -12 dB gives 10^(-12/20) ≈ 0.25.
            var linearDipVolume = Convert.ToSingle(Math.Pow(10, dipVolumeDb / 20));

            foreach (var handle in _currentHandles)
            {
                var positionNow = Bass.BASS_ChannelBytes2Seconds(handle, Bass.BASS_ChannelGetPosition(handle));
                var preDipHoldUntil = positionNow + padding;
                var dipTime = preDipHoldUntil + duration; // dip the music to this volume level
                var returnRampUntil = dipTime + padding; // return to normal volume at this point

                // At position 60 s with padding 2 and duration 12, the nodes fall at 60, 62, 74
                // and 76 s.
                var envelope = new BASS_BFX_VOLUME_ENV(new[]
                {
                    new BASS_BFX_ENV_NODE(0, 1),
                    new BASS_BFX_ENV_NODE(positionNow, 1),
                    new BASS_BFX_ENV_NODE(preDipHoldUntil, linearDipVolume),
                    new BASS_BFX_ENV_NODE(dipTime, linearDipVolume),
                    new BASS_BFX_ENV_NODE(returnRampUntil, 1)
                });

                Bass.BASS_FXSetParameters(Bass.BASS_ChannelSetFX(handle, BASS_FX_BFX_VOLUME_ENV, 100), envelope);
            }
        }

        /// <summary>
        /// Applies the active exact message's dip to a channel. The channel rises from silence to
        /// the dip level within 0.1 s and holds it until the message's remaining time plus twice
        /// the padding, then returns to full over one second. E.g. position 0, 10 s remaining and 2
        /// s of padding hold the dip to 14 s and reach full volume at 15 s.
        /// </summary>
        private void Create_Volume_Automation(int handle)
        {
            var positionNow = Bass.BASS_ChannelBytes2Seconds(handle, Bass.BASS_ChannelGetPosition(handle));
            var timeToMessageStart = ExactTimeRemaining();

            var envelope = new BASS_BFX_VOLUME_ENV(new[]
            {
                new BASS_BFX_ENV_NODE(0, 0),
                new BASS_BFX_ENV_NODE(0.1, Convert.ToSingle(Math.Pow(10, _exactdBDip / 20))), // attenuate over 100ms
                new BASS_BFX_ENV_NODE(positionNow + timeToMessageStart + (_exactPadding * 2), Convert.ToSingle(Math.Pow(10, _exactdBDip / 20))), // hold till the end of the message play
                new BASS_BFX_ENV_NODE(positionNow + timeToMessageStart + (_exactPadding * 2) + 1, 1) // ramp back up to original gain
            });

            Bass.BASS_FXSetParameters(Bass.BASS_ChannelSetFX(handle, BASS_FX_BFX_VOLUME_ENV, 100), envelope);
        }

        /// <summary>
        /// Returns the unplayed part of the exact message in seconds, from its byte length minus
        /// its position, or 0 when none is active.
        /// </summary>
        private double ExactTimeRemaining()
        {
            if (_exactHandle != 0)
            {
                var remaining = Bass.BASS_ChannelBytes2Seconds(_exactHandle,
                    Bass.BASS_ChannelGetLength(_exactHandle) - Bass.BASS_ChannelGetPosition(_exactHandle));
                return remaining;
            }

            return 0;
        }


        /// <summary>
        /// Runs on a pool thread for each tick: finds the event due this second and routes its
        /// message by its immediate flag and by what is currently playing.
        /// </summary>
        private void CheckAndPlayExactMessage(object param)
        {
            var exactEvent = CheckExactList();

            if (exactEvent != null)
            {
                var messageId = new Guid();

                // An explicit message id wins; otherwise the category picks one through
                // GetNonMusicItem for this zone and the current time.
                if (!exactEvent.fk_message_id.Equals(Guid.Empty))
                    messageId = exactEvent.fk_message_id;
                else if (!exactEvent.fk_message_category.Equals(Guid.Empty))
                    messageId = NonMusicItems.GetNonMusicItem(exactEvent.fk_message_category, ZoneId, DateTime.Now);

                var messageItem = NonMusicItems.Select_Message(messageId);

                if (messageItem != null)
                {
                    if (!exactEvent.immediate) //If it doesn't need to be immediate, then insert it into the playlist
                    {
                        Insert_Message_Into_Playlist(messageItem);
                    }
                    else
                    {
                        // A playing message is not interrupted, and the new one goes to the
                        // playlist instead; over a song it plays at once with ducking. If
                        // _currentPlaylistItem is null, neither branch runs and the event, already
                        // removed from _exactPlays, is not played.
                        if (_currentPlaylistItem?.messageID != null) //Something is playing - it's a message
                            Insert_Message_Into_Playlist(messageItem);
                        else if (_currentPlaylistItem?.songID != null) //Something is playing - it's a song
                            PlayExactItemNow(messageItem, exactEvent); //Otherwise, just play it and pad
                    }
                }
            }
        }

        /// <summary>
        /// Removes and returns the first event whose time matches the current second of the day, or
        /// returns null.
        /// </summary>
        private ExactTimedEvent CheckExactList()
        {
            ExactTimedEvent returnitem = null;
            var location = 0;

            lock (_exactPlays)
            {
                foreach (var item in _exactPlays)
                {
                    try
                    {
                        // Both sides are rounded to whole seconds, so 36000.4 s past midnight
                        // matches an event at 36000. The removal below keeps later ticks from
                        // finding the event again until the list is reloaded, so a tick has to
                        // land within that second.
                        if (ToInt32(item.event_time_seconds) == Convert.ToInt32(DateTime.Now.TimeOfDay.TotalSeconds))
                        {
                            returnitem = item;
                            break;
                        }
                    }
                    catch (OverflowException e)
                    {
                        _logger.Error(e); //The event didn't play, but continue anyway
                    }

                    // location also counts items whose conversion threw, so it stays equal to the
                    // index of the match.
                    location++;
                }

                if (returnitem == null) return null;

                //Remove the item, since it's about to be played
                try
                {
                    _exactPlays.RemoveAt(location);
                }
                catch (ArgumentOutOfRangeException e)
                {
                    _logger.Error(e);
                }
            }

            return returnitem;
        }

        private void RefreshExactList(object param)
        {
            lock (_exactPlays)
            {
                // Swaps in a fresh list of today's events for this zone, discarding the removals
                // CheckExactList made on the old one.
                _exactPlays = ExactTimes.Select_Exact_Events_For_Day_Zone(ZoneId);
            }
        }


        private delegate void PopulatePlaylistDelegate();

        private delegate void ScheduleProgress(int value);

        #region Timed Events

        /// <summary>
        /// Both tick handlers hand the work to a pool thread and return at once; the two workers
        /// share _exactPlays under its lock.
        /// </summary>
        public void tmrReloadExactList_Tick(object sender, EventArgs e)
        {
            ThreadPool.QueueUserWorkItem(RefreshExactList);
        }

        public void tmrExactMessagePlayer_Tick(object sender, EventArgs e)
        {
            ThreadPool.QueueUserWorkItem(CheckAndPlayExactMessage);
        }

        #endregion

        #region Timer Chooser

        public void Button1Hour_Click(object sender, EventArgs e)
        {
            ManualTimeSet(60);
        }

        public void Button30Minutes_Click(object sender, EventArgs e)
        {
            ManualTimeSet(30);
        }

        public void Button15Minutes_Click(object sender, EventArgs e)
        {
            ManualTimeSet(15);
        }

        /// <summary>
        /// Applies a user-chosen end time: the queued playlist and this zone's unplayed history are
        /// dropped, and the expiry falls back to now when no value is set.
        /// </summary>
        public void UltraDateTimeChannelEnd_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            _logger.Info("User has overridden playlist until {0}", UltraDateTimeChannelEnd.Value);
            _playlist.Clear();
            RemoveAllUnplayedHistoryItems(ZoneId);

            _manuallySelectedExpiry = UltraDateTimeChannelEnd.Value != null ? ToDateTime(UltraDateTimeChannelEnd.Value) : DateTime.Now;
            PopupTimeChooser.Close();
        }

        #endregion

        #region Standby Text

        /// <summary>
        /// Paints _standbyString centred over the grid's clip area in bold white.
        /// </summary>
        public void IGridPlaylist_Paint(object sender, PaintEventArgs e)
        {
            var stringFormat = new StringFormat
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Center
            };

            e.Graphics.DrawString(_standbyString,
                new Font("Segue UI", 14.5f, FontStyle.Bold),
                new SolidBrush(Color.White),
                e.Graphics.ClipBounds, stringFormat);
        }

        #endregion

        private void TableLayoutPanelDisplay_Paint(object sender, PaintEventArgs e)
        {

        }

        private void IGridPlaylist_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each menu toggle passes its Checked state straight to the matching setter.
        /// </summary>
        private void enableVUMetersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetVUMeterVisibility(enableVUMetersToolStripMenuItem.Checked);
        }

        private void LabelZoneName_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only a right click opens the player's context menu, placed using the click's X and Y.
        /// </summary>
        private void LabelZoneName_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                contextMenuStripPlayer.Show(this, new Point(e.X, e.Y));
            }
        }

        private void enableSoftSaturationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setSoftSaturationActive(enableSoftSaturationToolStripMenuItem.Checked);
        }

        private void enableBrickwallLimiterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setBrickwallActive(enableBrickwallLimiterToolStripMenuItem.Checked);
        }
    }
}
