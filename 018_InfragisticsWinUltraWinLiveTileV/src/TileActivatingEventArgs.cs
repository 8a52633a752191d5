using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Event arguments for the <see cref="UltraLiveTileView.TileActivating"/> event.
    /// </summary>
    /// <seealso cref="UltraLiveTileView.TileActivating"/>
    public class TileActivatingEventArgs : TileCancelEventArgs
    {
        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="TileActivatingEventArgs"/>
        /// </summary>
        public TileActivatingEventArgs(TileBase tile, UIAction action)
            : base(tile, action)
        {
        }

        #endregion //Constructor
    }
}
