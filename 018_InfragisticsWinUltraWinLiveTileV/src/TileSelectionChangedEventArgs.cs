using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Provides data for the TileSelectionChanged event
    /// </summary>
    public class TileSelectionChangedEventArgs : UIActionEventArgs
    {
        /// <summary>
        /// Initializes a new <see cref="TileSelectionChangedEventArgs"/>
        /// </summary>
        public TileSelectionChangedEventArgs(TileBase tile, UltraLiveTileView control, UIAction action) : base(action)
        {
            // The live collection reference, so it reflects the state after the change.
            this.SelectedTiles = control.SelectedTiles;
            this.Tile = tile;
        }

        /// <summary>
        /// Gets the collection of currently selected tiles
        /// </summary>
        public SelectedTilesCollection SelectedTiles { get; private set; }

        /// <summary>
        /// The tile that has become selected or deselected.
        /// </summary>
        public TileBase Tile { get; private set; }

    }
}
