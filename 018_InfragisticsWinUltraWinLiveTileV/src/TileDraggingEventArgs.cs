using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Event arguments for the <see cref="UltraLiveTileView.TileDragging"/> event. 
    /// </summary>
    /// <seealso cref="UltraLiveTileView.TileDragging"/>
    public class TileDraggingEventArgs : TileCancelEventArgs
    {
        /// <summary>
        /// Initializes a new <see cref="TileDraggingEventArgs"/>
        /// </summary>
        public TileDraggingEventArgs(TileBase tile, DragPhase phase, UIAction action)
            : base(tile, action)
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
