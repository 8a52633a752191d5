using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Event arguments for the <see cref="UltraLiveTileView.GroupClick"/> event.
    /// </summary>
    /// <seealso cref="UltraLiveTileView.GroupClick"/>
    public class GroupClickEventArgs : UIActionEventArgs
    {
        /// <summary>
        /// Initializes a new <see cref="GroupClickEventArgs"/>
        /// </summary>
        public GroupClickEventArgs(TileGroup group, UIAction action)
            : base(action)
        {
            this.Group = group;
            // Expand starts as true; handlers can set it to false.
            this.Expand = true;
        }

        /// <summary>
        /// Gets a reference to the group activate
        /// </summary>
        public TileGroup Group { get; private set; }

        /// <summary>
        /// Gets a flag to indicate whether the activated tile should be expanded or collapsed.
        /// </summary>
        public bool Expand { get; set; }
    }
}
