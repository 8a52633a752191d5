using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Provides data for events that concern a group.
    /// </summary>
    public class TileGroupEventArgs : UIActionEventArgs
    {
        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="TileGroupEventArgs"/>
        /// </summary>
        public TileGroupEventArgs(TileGroup group, UIAction action)
            : base(action)
        {
            // The group may be whatever the caller supplies; this class does not check it.
            this.Group = group;
        }

        #endregion //Constructor

        #region Properties

        #region Public Properties

        #region Group

        /// <summary>
        /// Gets a reference to the group to which the event action occurs.
        /// </summary>
        public TileGroup Group { get; private set; }

        #endregion //Group

        #endregion //Public Properties

        #endregion //Properties
    }
}
