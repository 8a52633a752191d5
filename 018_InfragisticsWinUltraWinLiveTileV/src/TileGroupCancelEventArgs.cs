using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Provides data about a cancelable group-scoped event.
    /// </summary>
    public class TileGroupCancelEventArgs : UIActionCancelableEventArgs
{
        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="TileGroupCancelEventArgs"/>
        /// </summary>
        public TileGroupCancelEventArgs(TileGroup group, UIAction action)
            : base(action)
        {
            // Setting Cancel, inherited from the base, is how handlers stop the group action.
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
