/*
 * Tracks when each live tile's badge notification should expire and clears expired badges on timer
 * ticks. Register stores an absolute expiration per tile and starts the frame timer. OnTimerTick
 * is expected to be called with the current time; it does nothing until the earliest stored
 * expiration, held in nextExpiration, has been reached. Unregister and the tick path both keep
 * nextExpiration equal to the earliest remaining expiration. Either path redraws the view only
 * when an affected tile is in view.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinLiveTileView.Internal
{
    internal class BadgeNotificationManager : IDisposable
    {
        private const int INTERVAL = 50;
        private UltraLiveTileView control;
        /// <summary>
        /// Created lazily on the first registration; each tile has at most one entry.
        /// </summary>
        private Dictionary<LiveTile, DateTime> table;
        /// <summary>
        /// Earliest expiration in the table, or MaxValue when nothing is pending; lets OnTimerTick
        /// return early without scanning the table.
        /// </summary>
        private DateTime nextExpiration = DateTime.MaxValue;

        #region Constructor

        internal BadgeNotificationManager(UltraLiveTileView control)
        {
            this.control = control;
        }

        #endregion // Constructor

        #region Methods

        #region Public

        /// <summary>
        /// Example: now 10:00:00 with a 5 second span stores 10:00:05; a span that is already past
        /// is ignored. Removing any existing entry first replaces the old expiration, since
        /// Dictionary.Add throws on a duplicate key.
        /// </summary>
        public void Register(LiveTile tile, DateTime now, TimeSpan span)
        {
            DateTime expiration = now.Add(span);

            if (expiration <= DateTime.Now)
                return;

            if (this.table == null)
                this.table = new Dictionary<LiveTile, DateTime>();
            else
                this.Unregister(tile);

            if (expiration < this.nextExpiration)
                this.nextExpiration = expiration;

            this.table.Add(tile, expiration);
            this.control.FrameManager.StartTimer();

            if(tile.IsInView)
                this.control.DirtyView();
        }

        /// <summary>
        /// Pass verify as false when removing several tiles in a row; the caller must then call
        /// VerifyNextExpiration once at the end.
        /// </summary>
        public void Unregister(LiveTile tile, bool verify = true)
        {
            if (this.table == null)
                return;

            if (this.table.ContainsKey(tile))
            {
                this.table.Remove(tile);

                if(verify)
                    this.VerifyNextExpiration();
            }

            if (tile.IsInView)
                this.control.DirtyView();
        }

        /// <summary>
        /// Example: a tile registered to expire at 10:00:05 is cleared on the first tick after that
        /// time, because the comparison is strict. Expired tiles are gathered first and removed
        /// after the loop, because removing from a Dictionary while enumerating it throws.
        /// </summary>
        public void OnTimerTick(DateTime now)
        {
            if (now < this.nextExpiration)
                return;

            if (this.table != null && this.table.Count > 0)
            {
                List<LiveTile> expiredTiles = null;
                bool dirty = false;

                foreach (var entry in this.table)
                {
                    var tile = entry.Key;
                    var expiration = entry.Value;

                    if (now > expiration)
                    {
                        if (expiredTiles == null)
                            expiredTiles = new List<LiveTile>();

                        expiredTiles.Add(tile);
                    }
                    else if (expiration < this.nextExpiration)
                        this.nextExpiration = expiration;
                }

                if (expiredTiles != null)
                {
                    foreach (var expiredTile in expiredTiles)
                    {
                        dirty |= expiredTile.IsInView;
                        this.Unregister(expiredTile, false);
                        expiredTile.ClearBadgeNotification();
                    }

                    this.VerifyNextExpiration();
                }

                if (dirty)
                    this.control.DirtyView();
            }
        }

        #endregion // Public

        #region Private

        /// <summary>
        /// Rescans every entry to find the new earliest expiration.
        /// </summary>
        private void VerifyNextExpiration()
        {
            if (this.table == null || this.table.Count == 0)
                return;

            this.nextExpiration = DateTime.MaxValue;

            foreach (var entry in this.table)
            {
                var tile = entry.Key;
                var expiration = entry.Value;

                if (expiration < this.nextExpiration)
                    this.nextExpiration = expiration;
            }
        }

        #endregion // Private
        #endregion // Methods

        #region IDisposable Members

        public void Dispose()
        {
            this.table = null;
            this.nextExpiration = DateTime.MaxValue;
        }

        #endregion // IDisposable Members
    }
}
