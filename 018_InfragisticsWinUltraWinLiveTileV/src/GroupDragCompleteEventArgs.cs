using Infragistics.Win.UIActionNotification;


namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>
    /// Event arguments for the <see cref="UltraLiveTileView.GroupDragComplete"/> event.
	/// </summary>
    /// <seealso cref="UltraLiveTileView.GroupDragComplete"/>
    public class GroupDragCompleteEventArgs : TileGroupEventArgs
	{
        /// <summary>
        /// Initializes a new <see cref="GroupDragCompleteEventArgs"/>
        /// </summary>
        public GroupDragCompleteEventArgs(TileGroup group, UIAction action)
            : base(group, action)
		{
		}
	}
}
