/*
 * Part of the ZonePlayer control that handles three things: playlist entries whose playback
 * depends on a condition, manual overrides of the schedule, and commands that start, stop or skip
 * playback from outside the user interface. EvaluateContent reads only _playlist and answers
 * whether the condition on one entry holds. It tests that condition against a field of the nearest
 * music entry before or after it. The override buttons all go through ManualTimeSet, which empties
 * the playlist and its unplayed history, sets an expiry time, and then runs CheckTimedEvents on a
 * pool thread. FillEmptySchedule and the API methods share the player's state with the rest of the
 * class: _playlist, _currentHandles, the scheduler wait handle and the buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Database.Model;
using BackgroundMusicSystem.Scheduler;
using BackgroundMusicSystem.Tools;
using BackgroundMusicSystem.UI;
using Infragistics.Win;
using Infragistics.Win.Misc;
using NLog;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Tags;
using Un4seen.BassWasapi;
using XDMessaging;
using Timer = System.Windows.Forms.Timer;
using System.Linq;

namespace BackgroundMusicSystem.Zone_Player
{
    public partial class ZonePlayer : UserControl, IZonePlayer
    {
        /// <summary>
        /// Returns true when the condition stored on the entry at position is met by the chosen
        /// field of a nearby music entry, and false otherwise. It only reads _playlist, except that
        /// it may write ConditionPrevious. position must be a valid index, because
        /// _playlist[position] is read before any check.
        /// </summary>
        private bool EvaluateContent(int position)
        {
            _logger.Debug("Evaluating content in position {0}", position);
            // Handle conditional content

            var previousValidNonCategoryItem = 0;


            // An entry with no operator counts as unconditional. It returns false at once, before
            // any neighbour search or column lookup.
            if (_playlist[position].ConditionOperator == null)
            {
                // Do not evaluate as there are no conditions to consider
                return false;
            }

            // Default to next track unless flagged by designer
            if (_playlist[position].ConditionPrevious == null)
            {
                // A null ConditionPrevious is written back into the list entry as false. Later
                // calls and other readers of this entry therefore see false rather than null.
                _playlist[position].ConditionPrevious = false;
            }

            // ConditionPrevious picks the direction: false scans forward toward the end of the
            // list, true scans backward toward index 0. Example: with [0 music, 1 message, 2
            // music] and position 1, a forward scan settles on 2 and a backward scan settles on 0.
            if (_playlist[position].ConditionPrevious == false)
            {
                // The scan starts at position itself. A conditional entry that is itself a music
                // item (empty category) is therefore compared against its own fields.
                for (int i = position; i <= _playlist.Count - 1; i++)
                {
                    // An empty category id is what marks a music entry here. Entries with any
                    // other category id are stepped over.
                    if (_playlist[i].fk_message_categories_id.Equals(Guid.Empty))
                    {
                        _logger.Debug("The next music item to evaluate against is in position {0}", i);
                        // If no music entry is found in the chosen direction,
                        // previousValidNonCategoryItem keeps its initial 0, and the condition is
                        // tested against the first playlist entry.
                        previousValidNonCategoryItem = i;
                        // The break keeps the nearest match, so only the closest music entry in
                        // that direction is ever compared.
                        break;
                    }
                }
            }
            else
            {
                // Backward scan for ConditionPrevious == true. It also starts at position and
                // stops at index 0 at the latest.
                for (int i = position; i >= 0; i--)
                {
                    if (_playlist[i].fk_message_categories_id.Equals(Guid.Empty))
                    {
                        _logger.Debug("The previous music item to evaluate against is in position {0}", i);
                        previousValidNonCategoryItem = i;
                        break;
                    }
                }
            }

            // ConditionColumn is dereferenced through Trim() here and in every branch below, so it
            // must be non-null whenever ConditionOperator is set.
            _logger.Debug(string.Format("Conditional operator is {0} on field {1}", _playlist[position].ConditionOperator,
                _playlist[position].ConditionColumn.Trim()));

            // Column names are matched after trimming, exactly and case-sensitively. A name that
            // matches none of the listed branches takes the final else and returns true, so an
            // unknown column counts as a met condition.
            if ((_playlist[position].ConditionColumn.Trim() == "Title"))
            {
                // A null or empty field never meets any operator, Not Equal included. Control
                // falls through to the final return false.
                if (!string.IsNullOrEmpty(_playlist[previousValidNonCategoryItem].Title))
                {
                    // Only operator codes 0 (Equals), 1 (Not Equal) and 4 (Contains) are handled.
                    // Any other value matches nothing and the method returns false.
                    if (_playlist[position].ConditionOperator == 0) // Equals
                    {
                        // string.Equals(string) is ordinal and case-sensitive, so "Rock" against
                        // "rock" does not match. A null ConditionArgs makes Equals return false
                        // rather than throw.
                        if (_playlist[previousValidNonCategoryItem].Title.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 1) // Not Equal
                    {
                        // Because Equals with a null argument returns false, a null ConditionArgs
                        // makes Not Equal succeed for any non-empty field.
                        if (!_playlist[previousValidNonCategoryItem].Title.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 4) // Contains
                    {
                        // Contains is ordinal and case-sensitive. An empty ConditionArgs is
                        // contained in every string, so it always matches. A null ConditionArgs
                        // throws ArgumentNullException here, which this branch does not catch.
                        if (_playlist[previousValidNonCategoryItem].Title.Contains(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                }
            }
            else if ((_playlist[position].ConditionColumn.Trim() == "Artist 1"))
            {
                // Same three-operator pattern as Title, applied to Artist1. The empty-field check
                // again means a blank artist never satisfies even Not Equal.
                if (!string.IsNullOrEmpty(_playlist[previousValidNonCategoryItem].Artist1))
                {
                    if (_playlist[position].ConditionOperator == 0) // Equals
                    {
                        if (_playlist[previousValidNonCategoryItem].Artist1.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 1) // Not Equal
                    {
                        if (!_playlist[previousValidNonCategoryItem].Artist1.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 4) // Contains
                    {
                        if (_playlist[previousValidNonCategoryItem].Artist1.Contains(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                }
            }
            else if ((_playlist[position].ConditionColumn.Trim() == "Artist 2"))
            {
                // Same pattern for Artist2 of the chosen music entry.
                if (!string.IsNullOrEmpty(_playlist[previousValidNonCategoryItem].Artist2))
                {
                    if (_playlist[position].ConditionOperator == 0) // Equals
                    {
                        if (_playlist[previousValidNonCategoryItem].Artist2.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 1) // Not Equal
                    {
                        if (!_playlist[previousValidNonCategoryItem].Artist2.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 4) // Contains
                    {
                        if (_playlist[previousValidNonCategoryItem].Artist2.Contains(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                }
            }
            else if ((_playlist[position].ConditionColumn.Trim() == "Artist 3"))
            {
                // Same pattern for Artist3 of the chosen music entry.
                if (!string.IsNullOrEmpty(_playlist[previousValidNonCategoryItem].Artist3))
                {
                    if (_playlist[position].ConditionOperator == 0) // Equals
                    {
                        if (_playlist[previousValidNonCategoryItem].Artist3.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 1) // Not Equal
                    {
                        if (!_playlist[previousValidNonCategoryItem].Artist3.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 4) // Contains
                    {
                        if (_playlist[previousValidNonCategoryItem].Artist3.Contains(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                }
            }
            else if ((_playlist[position].ConditionColumn.Trim() == "Year"))
            {
            }
            else if ((_playlist[position].ConditionColumn.Trim() == "Priority"))
            {
            }
            else if ((_playlist[position].ConditionColumn.Trim() == "UserDef1"))
            {
                // UserDef1 through UserDef10 follow the same pattern as Title: empty field gives
                // false, and operators 0, 1 and 4 compare ordinally against ConditionArgs.
                if (!string.IsNullOrEmpty(_playlist[previousValidNonCategoryItem].UserDef1))
                {
                    if (_playlist[position].ConditionOperator == 0) // Equals
                    {
                        // Ordinal, case-sensitive equality between the neighbour's UserDef1 and
                        // the condition argument.
                        if (
                            _playlist[previousValidNonCategoryItem].UserDef1.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 1) // Not Equal
                    {
                        if (
                            !_playlist[previousValidNonCategoryItem].UserDef1.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 4) // Contains
                    {
                        if (_playlist[previousValidNonCategoryItem].UserDef1.Contains(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                }
            }
            else if ((_playlist[position].ConditionColumn.Trim() == "UserDef2"))
            {
                if (!string.IsNullOrEmpty(_playlist[previousValidNonCategoryItem].UserDef2))
                {
                    if (_playlist[position].ConditionOperator == 0) // Equals
                    {
                        if (
                            _playlist[previousValidNonCategoryItem].UserDef2.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 1) // Not Equal
                    {
                        if (
                            !_playlist[previousValidNonCategoryItem].UserDef2.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 4) // Contains
                    {
                        if (_playlist[previousValidNonCategoryItem].UserDef2.Contains(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                }
            }
            else if ((_playlist[position].ConditionColumn.Trim() == "UserDef3"))
            {
                if (!string.IsNullOrEmpty(_playlist[previousValidNonCategoryItem].UserDef3))
                {
                    if (_playlist[position].ConditionOperator == 0) // Equals
                    {
                        if (
                            _playlist[previousValidNonCategoryItem].UserDef3.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 1) // Not Equal
                    {
                        if (
                            !_playlist[previousValidNonCategoryItem].UserDef3.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 4) // Contains
                    {
                        if (_playlist[previousValidNonCategoryItem].UserDef3.Contains(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                }
            }
            else if ((_playlist[position].ConditionColumn.Trim() == "UserDef4"))
            {
                if (!string.IsNullOrEmpty(_playlist[previousValidNonCategoryItem].UserDef4))
                {
                    if (_playlist[position].ConditionOperator == 0) // Equals
                    {
                        if (
                            _playlist[previousValidNonCategoryItem].UserDef4.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 1) // Not Equal
                    {
                        if (
                            !_playlist[previousValidNonCategoryItem].UserDef4.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 4) // Contains
                    {
                        if (_playlist[previousValidNonCategoryItem].UserDef4.Contains(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                }
            }
            else if ((_playlist[position].ConditionColumn.Trim() == "UserDef5"))
            {
                if (!string.IsNullOrEmpty(_playlist[previousValidNonCategoryItem].UserDef5))
                {
                    if (_playlist[position].ConditionOperator == 0) // Equals
                    {
                        if (
                            _playlist[previousValidNonCategoryItem].UserDef5.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 1) // Not Equal
                    {
                        if (
                            !_playlist[previousValidNonCategoryItem].UserDef5.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 4) // Contains
                    {
                        if (_playlist[previousValidNonCategoryItem].UserDef5.Contains(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                }
            }
            else if ((_playlist[position].ConditionColumn.Trim() == "UserDef6"))
            {
                if (!string.IsNullOrEmpty(_playlist[previousValidNonCategoryItem].UserDef6))
                {
                    if (_playlist[position].ConditionOperator == 0) // Equals
                    {
                        if (
                            _playlist[previousValidNonCategoryItem].UserDef6.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 1) // Not Equal
                    {
                        if (
                            !_playlist[previousValidNonCategoryItem].UserDef6.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 4) // Contains
                    {
                        if (_playlist[previousValidNonCategoryItem].UserDef6.Contains(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                }
            }
            else if ((_playlist[position].ConditionColumn.Trim() == "UserDef7"))
            {
                if (!string.IsNullOrEmpty(_playlist[previousValidNonCategoryItem].UserDef7))
                {
                    if (_playlist[position].ConditionOperator == 0) // Equals
                    {
                        if (
                            _playlist[previousValidNonCategoryItem].UserDef7.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 1) // Not Equal
                    {
                        if (
                            !_playlist[previousValidNonCategoryItem].UserDef7.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 4) // Contains
                    {
                        // Only this Contains test is wrapped. When ConditionArgs is null, the
                        // ArgumentNullException is logged and the method goes on to return false
                        // instead of propagating.
                        try
                        {
                            if (_playlist[previousValidNonCategoryItem].UserDef7.Contains(
                                _playlist[position].ConditionArgs))
                            {
                                return true;
                            }
                        }
                        catch (ArgumentNullException exception)
                        {
                            // After logging, execution leaves the branch chain and reaches the
                            // final return false.
                            _logger.Error(exception);
                        }
                    }
                }
            }
            else if ((_playlist[position].ConditionColumn.Trim() == "UserDef8"))
            {
                if (!string.IsNullOrEmpty(_playlist[previousValidNonCategoryItem].UserDef8))
                {
                    if (_playlist[position].ConditionOperator == 0) // Equals
                    {
                        if (
                            _playlist[previousValidNonCategoryItem].UserDef8.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 1) // Not Equal
                    {
                        if (
                            !_playlist[previousValidNonCategoryItem].UserDef8.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 4) // Contains
                    {
                        if (_playlist[previousValidNonCategoryItem].UserDef8.Contains(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                }
            }
            else if ((_playlist[position].ConditionColumn.Trim() == "UserDef9"))
            {
                if (!string.IsNullOrEmpty(_playlist[previousValidNonCategoryItem].UserDef9))
                {
                    if (_playlist[position].ConditionOperator == 0) // Equals
                    {
                        if (
                            _playlist[previousValidNonCategoryItem].UserDef9.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 1) // Not Equal
                    {
                        if (
                            !_playlist[previousValidNonCategoryItem].UserDef9.Equals(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 4) // Contains
                    {
                        if (_playlist[previousValidNonCategoryItem].UserDef9.Contains(_playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                }
            }
            else if ((_playlist[position].ConditionColumn.Trim() == "UserDef10"))
            {
                // UserDef10 is the last recognised column. The empty Year and Priority branches
                // above always lead to false.
                if (!string.IsNullOrEmpty(_playlist[previousValidNonCategoryItem].UserDef10))
                {
                    if (_playlist[position].ConditionOperator == 0) // Equals
                    {
                        if (
                            _playlist[previousValidNonCategoryItem].UserDef10.Equals(
                                _playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 1) // Not Equal
                    {
                        if (
                            !_playlist[previousValidNonCategoryItem].UserDef10.Equals(
                                _playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                    else if (_playlist[position].ConditionOperator == 4) // Contains
                    {
                        if (
                            _playlist[previousValidNonCategoryItem].UserDef10.Contains(
                                _playlist[position].ConditionArgs))
                        {
                            return true;
                        }
                    }
                }
            }
            else
            {
                // Condition column not recognized, return true
                return true;
            }

            // Reached when the field was empty, the operator was not 0, 1 or 4, the comparison
            // failed, a handled exception was logged, or the column was Year or Priority.
            return false;
        }

        /// <summary>
        /// Asks the scheduler to fill the playlist using defaultMusicChannelId. It does no
        /// scheduling itself: it only prepares the progress bar, stores the channel id and signals
        /// _schedulerSleep.
        /// </summary>
        private void FillEmptySchedule(Guid defaultMusicChannelId)
        {
            // While _schedulerRunning is set, the call is ignored entirely. The progress bar is
            // not reset and the channel id passed in is discarded.
            if (_schedulerRunning)
            {
                return;
            }

            UltraProgressScheduling.SafeInvoke(d => d.Visible = true);
            // The bar's range is the playlist length at call time. An empty playlist gives a
            // Maximum of 0, with Value also set to 0.
            UltraProgressScheduling.SafeInvoke(d => d.Maximum = _playlist.Count);
            UltraProgressScheduling.SafeInvoke(d => d.Value = 0);

            // The channel id is stored before the handle is signalled, so a thread that wakes on
            // _schedulerSleep and reads _defaultSchedulingChannelId sees this call's value.
            _defaultSchedulingChannelId = defaultMusicChannelId;
            try
            {
                // If the wait handle has already been disposed, the error is only logged. The
                // progress bar stays visible and no scheduling is triggered.
                _schedulerSleep.Set();
            }
            catch (ObjectDisposedException exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// Shared by the override buttons. It replaces scheduled playback for the given number of
        /// minutes by clearing the current queue and letting CheckTimedEvents rebuild from the new
        /// expiry.
        /// </summary>
        private void ManualTimeSet(int minutes)
        {
            _logger.Info("Manual Override: Zone {0}, User has overridden playlist for {1} minutes", ZoneId, minutes);
            // Setting _blockedUntil one second in the past makes any block that was in force
            // already expired when CheckTimedEvents runs.
            _blockedUntil = DateTime.Now.AddSeconds(-1);
            // The in-memory playlist and the zone's unplayed history rows are both cleared, so
            // neither the queue nor the stored history keeps items from the previous schedule.
            _playlist.Clear();
            DBRoutines.RemoveAllUnplayedHistoryItems(ZoneId);
            try
            {
                // Expiry is counted from now. For example, ManualTimeSet(30) at 14:00 gives 14:30.
                // If the addition leaves DateTime's range, the exception is logged and
                // _manuallySelectedExpiry keeps its previous value.
                _manuallySelectedExpiry = DateTime.Now.AddMinutes(minutes);
                _logger.Debug("Manual Override: Zone {0}, manually selected playlist will run until {1}", ZoneId,
                    _manuallySelectedExpiry);
            }
            catch (ArgumentOutOfRangeException exception)
            {
                _logger.Error(exception);
            }

            // The popup is closed after the state changes and before the background check is
            // queued, whether or not the expiry was set.
            PopupTimeChooser.Close();
            // CheckTimedEvents runs on a thread-pool thread, so this method returns without
            // waiting for the new timing to be applied.
            ThreadPool.QueueUserWorkItem(CheckTimedEvents);
        }

        public void Button_15Minutes_Click(object sender, EventArgs e)
        {
            ManualTimeSet(15);
        }

        public void Button_30Minutes_Click(object sender, EventArgs e)
        {
            ManualTimeSet(30);
        }

        public void Button_60Minutes_Click(object sender, EventArgs e)
        {
            ManualTimeSet(60);
        }

        public void Button_ChangeUntilNextSchedule_Click(object sender, EventArgs e)
        {
            // 12*60 gives 720 minutes, which is a twelve-hour override passed through the same
            // path as the fixed-length buttons.
            ManualTimeSet(12*60);
        }

        #region API Commands

        /// <summary>
        /// Silences the zone by freeing every current BASS stream, then switches the display into a
        /// stopped state with only Play enabled.
        /// </summary>
        public void API_StopPlayer()
        {
            // The handles are copied and the shared list is emptied before any stream is freed.
            // The loop then walks a private copy, and _currentHandles is already empty while the
            // frees happen.
            var localHandlesCollection = new List<int>();
            localHandlesCollection.AddRange(_currentHandles);
            _currentHandles.Clear();

            foreach (var handle in localHandlesCollection)
            {
                // Each handle is freed once. The return value of BASS_StreamFree is not checked,
                // so a handle that is no longer valid is simply passed over.
                Bass.BASS_StreamFree(handle);
            }

            // The red warning text stays until other code changes LabelNowPlaying.
            LabelNowPlaying.SafeInvoke(d => d.Appearance.ForeColor = Color.Red);
            LabelNowPlaying.SafeInvoke(d => d.Text = "WARNING: Output stopped via API");
            digitalClock1.SafeInvoke(d => d.ForeColor = Color.FromArgb(64, 64, 64));
            // The position display is reset to 0 because no stream is left to report a position.
            UpdatePositionLabel(0);
            btnStop.SafeInvoke(d => d.Enabled = false);
            btnNext.SafeInvoke(d => d.Enabled = false);
            btnPlay.SafeInvoke(d => d.Enabled = true);
        }

        /// <summary>
        /// Clears _stopForced before asking for the next item. SyncStartNextItem therefore runs
        /// with that flag already false.
        /// </summary>
        public void API_StartPlayer()
        {
            _stopForced = false;
            _logger.Info("API user has started playback for zone {0}", ZoneId);
            SyncStartNextItem();
        }

        /// <summary>
        /// Skips to the next item on an external request. Next is disabled and tmrEnableButton is
        /// started, so repeated skips cannot be issued through that button until the timer's
        /// handler acts.
        /// </summary>
        public void API_Next()
        {
            btnNext.SafeInvoke(d => d.Enabled = false);
            tmrEnableButton.Enabled = true;
            // _currentHandles is emptied before FadeAndPlay runs. FadeAndPlay therefore starts
            // from an empty handle list, and this method does not call BASS_StreamFree on the
            // handles it drops.
            _currentHandles.Clear();
            FadeAndPlay();
        }

        #endregion
    }
}
