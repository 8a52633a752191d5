using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Event arguments for the <see cref="UltraLiveTileView.TileClick"/> event.
    /// </summary>
    /// <seealso cref="UltraLiveTileView.TileClick"/>
    public class TileClickEventArgs : TileEventArgs
    {
        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="TileClickEventArgs"/>
        /// </summary>
        public TileClickEventArgs(TileBase tile, UIAction action)
            : base(tile, action)
        {
        }

        #endregion //Constructor
    }
}
