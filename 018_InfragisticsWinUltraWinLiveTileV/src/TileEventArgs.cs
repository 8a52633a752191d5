using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinLiveTileView
{
    #region TileEventArgs

    /// <summary>
    /// Provides data for events that concern a tile.
    /// </summary>
    public class TileEventArgs : UIActionEventArgs
    {
        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="TileEventArgs"/>
        /// </summary>
        public TileEventArgs(TileBase tile, UIAction action)
            : base(action)
        {
            // Set once at construction; handlers cannot replace it.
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

    #endregion //TileEventArgs
}
