using System.Collections.Generic;
using System.Collections;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    ///  Collection of selected tiles
    /// </summary>
    public class SelectedTilesCollection : KeyedCollectionBase<TileBase>
    {

        #region Member Variables

        /// <summary>
        /// Owning control; used to raise selection events and to dirty its UI elements after a
        /// selection change.
        /// </summary>
        private UltraLiveTileView control;

        #endregion //Member Variables

        #region Constructor

        /// <summary>
        /// The control doubles as the property-change listener for the collection, so it must
        /// implement IPropChangeNotify or the cast throws.
        /// </summary>
        internal SelectedTilesCollection(UltraLiveTileView control)
            : base((IPropChangeNotify)control)
        {
            this.control = control;
        }

        #endregion //Constructor

        #region Methods

        #region Public Methods

        #region Add

        /// <summary>
        /// Selects the specified tile.
        /// </summary>
        public void Add(TileBase tile)
        {
            // Adding without clearing keeps the existing selection, so repeated calls build up a
            // multi-selection.
            this.Add(tile, false);
        }

        /// <summary>
        /// Selects the specified tile, optionally clearing the existing selection first.
        /// </summary>
        public void Add(TileBase tile, bool clearExisting)
        {
            this.Add(tile, clearExisting, Infragistics.Win.UIActionNotification.UIAction.Unspecified);
        }

        /// <summary>
        /// Internal overload lets callers record which UI action caused the selection, which is
        /// passed to the Changing and Changed events.
        /// </summary>
        internal void Add(TileBase tile, bool clearExisting, Infragistics.Win.UIActionNotification.UIAction action)
        {
            this.Transition(tile, true, clearExisting, action);
        }

        #endregion //Add

        /// <summary>
        /// Shared path for select, deselect and clear. A null tile with clearExisting true only
        /// clears. A null tile with clearExisting false still raises both events but changes
        /// nothing.
        /// </summary>
        private void Transition(TileBase tile, bool select, bool clearExisting, Infragistics.Win.UIActionNotification.UIAction action)
        {
            // Clearing happens before the Changing event is raised, so cancelling that event does
            // not restore the earlier selection.
            if (clearExisting)
            {
                foreach (TileBase t in this)
                {
                    // The Selected flag is removed from each tile before the items are dropped, so
                    // a tile never stays flagged while it is out of the collection.
                    t.State &= ~TileStates.Selected;
                }

                // The items are dropped only after the loop, because removing them during the
                // foreach would modify the collection being enumerated.
                this.ClearHelper(false);
            }

            // The args snapshot the current selection and the proposed one, so this must be built
            // after any clearing above.
            TileSelectionChangingEventArgs args = new TileSelectionChangingEventArgs(action, control, tile, select);

            control.RaiseEvent(UltraLiveTileViewEventIds.TileSelectionChanging, args);

            // A cancelled change skips the state update, the repaint and the Changed event.
            if (args.Cancel)
                return;

            if (select)
            {
                if (null != tile)
                {
                    // The tile's Selected flag and its membership in this collection are updated
                    // together, so the two always agree.
                    tile.State |= TileStates.Selected;
                    this.AddHelper(tile, true);
                }
            }
            else
            {
                if (null != tile)
                {
                    tile.State &= ~TileStates.Selected;
                    base.RemoveHelper(tile, true);
                }
            }

            // dirty the control's child elements to
            // reflect the latest selected states accordingly...
            this.control.UIElement.DirtyChildElements();

            // Changed is raised only after the UI elements are dirtied, so handlers see the new
            // selection state.
            TileSelectionChangedEventArgs changedargs = new TileSelectionChangedEventArgs(tile, control, action);
            control.RaiseEvent(UltraLiveTileViewEventIds.TileSelectionChanged, changedargs);
        }

        #region Remove

        /// <summary>
        /// Deselects the specified tile.
        /// </summary>
        public void Remove(TileBase tile)
        {
            this.Remove(tile, Infragistics.Win.UIActionNotification.UIAction.Unspecified);
        }

        internal void Remove(TileBase tile, Infragistics.Win.UIActionNotification.UIAction action)
        {
            this.Transition(tile, false, false, action);
        }

        #endregion //Remove

        #region Clear

        /// <summary>
        /// Deselects all tiles.
        /// </summary>
        public override void Clear()
        {
            // On an empty collection nothing is raised at all, not even the selection events.
            if (this.Count > 0)
            {
                // Clearing goes through Transition with a null tile, so handlers receive Tile ==
                // null for a full clear.
                this.Transition(null, false, true, Infragistics.Win.UIActionNotification.UIAction.Unspecified);
                this.NotifyPropChange();
            }
        }

        #endregion //Clear

        #endregion //Public Methods

        #region Internal Methods

        /// <summary>
        /// Yields only the selected tiles that are LiveTile; other TileBase kinds are skipped.
        /// </summary>
        internal IEnumerable<LiveTile> LiveTiles
        {
            get
            {
                int count = this.Count;
                if (count == 0) yield break;

                for (int i = 0; i < count; i++)
                {
                    LiveTile t = this[i] as LiveTile;
                    if (null != t)
                        yield return t;
                }
            }
        }

        /// <summary>
        /// Tiles that do not support tileSize keep their current size; only the others are resized.
        /// </summary>
        internal void Resize(TileSize tileSize)
        {
            // We obviously can't use a foreach loop, because setting the CurrentSize changes the selection. We need to create a copy of the list
            // and iterate that list to prevent modifying the collection during the enumeration.
            List<TileBase> selectedTilesList = this.ToList();

            if (selectedTilesList == null || selectedTilesList.Count == 0)
                return;

            // Suspend metrics processing while we change the tiles. This will prevent fragments of info from being calculated multiple times
            // because dependent properties changed.
            this.control.InternalMetrics.SuspendProcessing();

            try
            {
                // We need to iterate over the copy of the list, so we don't modify the collection while enumerating.
                foreach (TileBase tile in selectedTilesList)
                {
                    if (tile.IsSizeAvailable(tileSize, true))
                        tile.CurrentSize = tileSize;
                }
            }
            finally
            {
                // Resume metrics processing. This will verify if the metrics are valid and if not, it will calculate them.
                this.control.InternalMetrics.ResumeProcessing(true);
            }
        }

        internal void EnableFrameChanging(bool enable)
        {
            // Use a temp list rather than looping over the entire collection.
            List<TileBase> selectedTilesList = this.ToList();

            if (selectedTilesList == null || selectedTilesList.Count == 0)
                return;

            // The frame manager is suspended while flags change and resumed in finally, even on an
            // exception.
            control.FrameManager.Suspend();
            try
            {
                // We need to iterate over the copy of the list, so we don't modify the collection while enumerating.
                foreach (TileBase tile in selectedTilesList)
                {
                    LiveTile liveTile = tile as LiveTile;

                    if (null != liveTile)
                        liveTile.FrameChangingEnabled = enable;
                }
            }
            finally
            {
                control.FrameManager.Resume();
            }
        }

        #endregion //Internal Methods

        #endregion //Methods
    }
}
