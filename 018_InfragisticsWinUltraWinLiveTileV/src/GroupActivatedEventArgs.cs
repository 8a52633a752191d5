using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Event arguments for the <see cref="UltraLiveTileView.GroupActivated"/> event. 
    /// </summary>
    /// <seealso cref="UltraLiveTileView.GroupActivated"/>
    public class GroupActivatedEventArgs : TileGroupEventArgs
    {
        /// <summary>
        /// Initializes a new <see cref="GroupActivatedEventArgs"/>
        /// </summary>
        public GroupActivatedEventArgs(TileGroup group, UIAction action)
            : base(group, action)
        {
        }
    }
}
