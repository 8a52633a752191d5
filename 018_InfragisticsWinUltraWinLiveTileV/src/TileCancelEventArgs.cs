using Infragistics.Win.UIActionNotification;


namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Provides data for cancelable tile-scoped events
    /// </summary>
    public class TileCancelEventArgs : UIActionCancelableEventArgs
    {
        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="TileCancelEventArgs"/>
        /// </summary>
        public TileCancelEventArgs(TileBase tile, UIAction action)
            : base(action)
        {
            // Setting Cancel, inherited from the base, is how handlers stop the tile action.
            this.Tile = tile;
        }

        #endregion //Constructor

        #region Properties

        #region Public Properties

        #region Tile

        /// <summary>
        /// Gets a reference to the tile to which the event action occurs.
        /// </summary>
        public TileBase Tile { get; private set; }

        #endregion //Tile

        #endregion //Public Properties

        #endregion //Properties
    }
}
