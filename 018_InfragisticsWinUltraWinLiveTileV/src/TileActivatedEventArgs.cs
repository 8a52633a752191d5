using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Event arguments for the <see cref="UltraLiveTileView.TileActivated"/> event.
    /// </summary>
    /// <seealso cref="UltraLiveTileView.TileActivated"/>
    public class TileActivatedEventArgs : TileEventArgs
    {
        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="TileActivatedEventArgs"/>
        /// </summary>
        public TileActivatedEventArgs(TileBase tile, UIAction action)
            : base(tile, action)
        {
        }

        #endregion //Constructor
    }
}
