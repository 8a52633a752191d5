using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Event arguments for the <see cref="UltraLiveTileView.TileDragComplete"/> event.
    /// </summary>
    /// <seealso cref="UltraLiveTileView.TileDragComplete"/>
    public class TileDragCompleteEventArgs : TileEventArgs
    {
        /// <summary>
        /// Initializes a new <see cref="TileDragCompleteEventArgs"/>
        /// </summary>
        public TileDragCompleteEventArgs(TileBase tile, UIAction action)
            : base(tile, action)
        {
        }
    }
}
