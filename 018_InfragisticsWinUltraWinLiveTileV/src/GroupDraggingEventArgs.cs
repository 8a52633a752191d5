using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Event arguments for the <see cref="UltraLiveTileView.GroupDragging"/> event. 
    /// </summary>
    /// <seealso cref="UltraLiveTileView.GroupDragging"/>
    public class GroupDraggingEventArgs : TileGroupCancelEventArgs
    {
        /// <summary>
        /// Initializes a new <see cref="GroupDraggingEventArgs"/>
        /// </summary>
        public GroupDraggingEventArgs(TileGroup group, DragPhase phase, UIAction action)
            : base(group, action)
        {
            // Phase lets one handler tell the stages of a drag apart; Cancel comes from the base.
            this.Phase = phase;
        }

        /// <summary>
        /// Gets the phase of the drag operation now occurring
        /// </summary>
        public DragPhase Phase { get; private set; }
    }
}
