using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Event arguments for the <see cref="UltraLiveTileView.GroupActivating"/> event. 
    /// </summary>
    /// <seealso cref="UltraLiveTileView.GroupActivating"/>
    public class GroupActivatingEventArgs : TileGroupCancelEventArgs
    {
        /// <summary>
        /// Initializes a new <see cref="GroupActivatingEventArgs"/>
        /// </summary>
        public GroupActivatingEventArgs(TileGroup group, UIAction action)
            : base(group, action)
        {
        }
    }
}
