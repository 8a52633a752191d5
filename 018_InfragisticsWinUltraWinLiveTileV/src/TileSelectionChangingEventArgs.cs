using System;
using System.Collections.Generic;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win.UltraWinLiveTileView.Internal;
using System.Linq;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Provides data for the TileSelectionChanging event
    /// </summary>
    public class TileSelectionChangingEventArgs : UIActionCancelableEventArgs
    {
        /// <summary>
        /// Initializes a new <see cref="TileSelectionChangingEventArgs"/>
        /// </summary>
        public TileSelectionChangingEventArgs(UIAction action, UltraLiveTileView control, TileBase tile, bool select) : base(action)
        {
            IComparer<TileBase> comparer = new SelectionManager.SelectedTileComparer();

            SelectedTilesCollection selection = control.SelectedTiles;
            // A copy is made here, so changes to the proposed list do not touch the live
            // selection.
            List<TileBase> newSelection = new List<TileBase>(selection);

            if (select)
            {
                // No duplicate check: selecting a tile that is already selected lists it twice,
                // and a null tile is added as null.
                newSelection.Add(tile);
            }
            else
            {
                if (newSelection.Contains(tile))
                    newSelection.Remove(tile);
            }

            // Sorted with the selection comparer so the proposed list comes in that comparer's
            // order, not the order of adding.
            newSelection.Sort(comparer);

            this.Tile = tile;
            this.Select = select;
            // This is the live collection, not a copy, so it reflects any later changes.
            this.PreviousSelection = selection;
            this.NewSelection = newSelection;
        }

        /// <summary>
        /// Gets a read only collection of the current selection
        /// </summary>
        public IEnumerable<TileBase> PreviousSelection { get; internal set; }

        /// <summary>
        /// Gets a read only collection of the proposed selection
        /// </summary>
        public IEnumerable<TileBase> NewSelection { get; internal set; }

        /// <summary>
        /// The tile which is being selected or deselected.
        /// </summary>
        public TileBase Tile { get; private set; }

        /// <summary>
        /// 'True' if the tile is being selected, 'false' if the tile is being deselected.
        /// </summary>
        public bool Select { get; private set; }
    }
}
