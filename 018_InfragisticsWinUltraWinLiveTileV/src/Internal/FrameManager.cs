/*
 * Drives live tile frame changes from one WinForms timer that ticks every 50 ms. Tiles are
 * registered with the time their next frame is due. On each tick, due tiles advance one frame, are
 * re-registered for their next interval and are handed to the animation manager, and the view is
 * redrawn if any advanced tile is in view. Each tick also forwards to the animation manager and,
 * when present, the badge notification manager. Restart and VerifyTile decide from each tile's
 * current frame whether the tile belongs in the table at all.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Infragistics.Win.UltraWinLiveTileView.Internal;

namespace Infragistics.Win.UltraWinLiveTileView.Internal
{
    internal class FrameManager : IDisposable
    {
        #region Constants

        /// <summary>
        /// Timer period in milliseconds; due times are checked only at this granularity.
        /// </summary>
        private const int INTERVAL = 50;

        #endregion  // Constants

        #region Member Variables

        private UltraLiveTileView control = null;

        private Timer timer = null;

        /// <summary>
        /// Due time of the next frame change for each registered tile; created by the first
        /// Register.
        /// </summary>
        private Dictionary<LiveTile, DateTime> table = null;

        /// <summary>
        /// While true, each tick returns without advancing frames, animations or badges.
        /// </summary>
        private bool suspended = false;

        #endregion  // Member Variables

        #region Constructor

        internal FrameManager( UltraLiveTileView control )
        {
            this.control = control;
        }

        #endregion  // Constructor

        #region Methods

        #region Internal

        /// <summary>
        /// Ignored in design mode. A tile that is already registered is replaced, so each tile has
        /// at most one due time, start plus interval; start t with an interval of 2 s gives t + 2
        /// s.
        /// </summary>
        public void Register( LiveTile tile, DateTime start, TimeSpan interval )
        {
            if ( this.control.IsDesignMode ) return;

            if ( this.table == null )
                this.table = new Dictionary<LiveTile, DateTime>();
            else this.Unregister( tile );

            DateTime time = start.Add( interval );
            this.table.Add( tile, time );

            this.StartTimer();
        }

        public void Unregister( LiveTile tile )
        {
            if ( this.table == null )
                return;
            if ( this.table.ContainsKey( tile ) )
                this.table.Remove( tile );
        }

        /// <summary>
        /// Creates and starts the timer only once; later calls do nothing, and the timer keeps
        /// running until Dispose even when the table is empty.
        /// </summary>
        public void StartTimer()
        {
            if ( this.timer == null )
            {
                this.timer = new Timer();
                this.timer.Interval = INTERVAL;
                this.timer.Tick += new EventHandler(OnTimerTick);
                this.timer.Start();
            }
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            // Whenever the timer is disposed, force bail-out.

			UltraLiveTileView control = this.control;
            if (this.timer == null || this.suspended)
                return;

            AnimationManager animationManager = control.AnimationManager;

            DateTime now = DateTime.Now;

            // Progress the registered items that are due.
            //
            if (this.table != null && this.table.Count > 0)
            {
                // Do not proceed if collapsed (odd).
                //
                if (control.Collapsed)
                    return;

                // Enumerate over registered items and change the live tile view
                // on any that are due, dirtying the view when any are displayed.
                //
                List<LiveTile> list = null;
                // Due tiles are collected first because the dictionary cannot be changed while it
                // is being enumerated.
                foreach (var pair in this.table)
                {
                    LiveTile key = pair.Key;
                    DateTime value = pair.Value;

                    if (now > value)
                    {
                        if (list == null)
                            list = new List<LiveTile>();

                        list.Add(key);
                    }
                }

                if (list != null)
                {
                    // Process items.
                    //
                    foreach (var item in list)
                    {
                        // Removing the due tiles before advancing lets each one be added back with
                        // its new due time.
                        table.Remove(item);
                    }

                    bool dirty = false;

                    foreach (var item in list)
                    {                        
                        LiveTileView tileView = item.CurrentView;
                        TileFrameAnimation frameTransition = TileFrameAnimation.None;

                        // Advances the view one frame and returns how long the new frame lasts,
                        // along with the transition to animate.
                        TimeSpan interval = tileView.IncrementFrame(out frameTransition);

                        // The interval is adjusted for the transition only when an animation
                        // manager exists, even though the call is static.
                        if (animationManager != null)
                            AnimationManager.AdjustInterval(frameTransition, ref interval);

                        // A zero or negative interval leaves the tile unregistered, so its frames
                        // stop changing until VerifyTile or Restart registers it again.
                        if (interval > TimeSpan.Zero)
                        {
                            // The next due time counts from this tick, not from the missed due
                            // time, so a late tick does not produce catch-up frames.
                            var nextTime = now.Add(interval);
                            table.Add(item, nextTime);
                        }

                        // Only tiles that are in view cause a redraw.
                        dirty = dirty || item.IsInView;
                                               
                        if (animationManager != null)
                        {
                            int index    = -1;
                            int interval1 = -1;
                            frameTransition = TileFrameAnimation.None;

                            if (tileView.GetAnimationInfo(out index, out interval1, out frameTransition))
                                animationManager.Add(item, index, interval1, frameTransition);
                        }
                    }

                    // Dirty the view, if any.
                    //
                    if (dirty)                                            
                        control.DirtyView(true, true);
                }
            }

            // Animation and badge ticks also run when nothing is registered, but not when the
            // control is collapsed while tiles are registered, because that case returns earlier.
            if (animationManager != null)
                animationManager.OnTimerTick();

            if (control.HasBadgeNotificationManager)
               control.BadgeNotificationManager.OnTimerTick(now);
        }

        #region Restart
        /// <summary>
        /// Re-evaluates every live tile in every group and staggers their start times by 500 ms,
        /// wrapping once the offset passes 5 s. The offsets run 0, 0.5, ... 5.0 s and then start
        /// again at 0.
        /// </summary>
        public void Restart()
        {
            DateTime now = DateTime.Now;
            DateTime time = now;

            foreach (TileGroup group in this.control.Groups)
            {
                foreach (var tile in group.Tiles)
                {
                    LiveTile live = tile as LiveTile;
                    if (live != null)
                    {
                        // delaying start of subsequent timer by increments ensures shuffling.
                        this.VerifyTile(live, time);

                        time = time.AddMilliseconds(500);
                        if (time.Subtract(now).TotalSeconds > 5)
                        {
                            time = now;
                        }
                    }
                }
            }
        }
        #endregion Restart

        /// <summary>
        /// Registers the tile when it has a current frame, frame changing is enabled and the frame
        /// interval is positive; otherwise it removes the tile. The due time is time (or now when
        /// time is null) plus the interval.
        /// </summary>
        public void VerifyTile(LiveTile liveTile, DateTime? time = null)
        {
            if (liveTile == null)
                return;

            bool register = false;
            bool unregister = false;

            TimeSpan interval = TimeSpan.Zero;

            LiveTileView liveTileView = liveTile.CurrentView;
            ITileFrame frame = liveTileView != null ? liveTileView.CurrentFrame : null;
            if (frame == null || liveTile.FrameChangingEnabled == false)
            {
                unregister = true;
               
            }
            else
            {
                interval = frame.Interval;
                if (interval <= TimeSpan.Zero)
                {
                    unregister = true;                    
                }
                else
                {
                    register = true;
                }
            }

            if (register)
            {
                DateTime t = time.HasValue ? time.Value : DateTime.Now;
                this.Register(liveTile, t, interval);
            }
            else if (unregister)
            {
                this.Unregister(liveTile);
            }
        }

        /// <summary>
        /// Sets the flag before purging animations, so the tick it then runs returns at once.
        /// </summary>
        public void Suspend()
        {
            this.suspended = true;

            AnimationManager animationManager = this.control.AnimationManager;
            if (animationManager != null)
            {
                animationManager.Purge();
            }

            OnTimerTick(this.timer, EventArgs.Empty);
        }

        public void Resume()
        {
            this.suspended = false;
            // Runs a tick immediately, so overdue tiles advance without waiting for the next timer
            // tick.
            OnTimerTick(this.timer, EventArgs.Empty);
        }

        #endregion  // Internal

        #region IDisposable Members

        /// <summary>
        /// Drops the table and stops the timer; any tick arriving afterwards sees the null timer
        /// and returns.
        /// </summary>
        internal void Dispose()
        {
            this.table = null;

            if (this.timer != null)
            {
                this.timer.Stop();
                this.timer.Dispose();
                this.timer = null;
            }
        }

        void IDisposable.Dispose()
        {
             this.Dispose();
        }

        #endregion

        #endregion  // Methods
    }
}
