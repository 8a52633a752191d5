using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Event arguments for the <see cref="UltraLiveTileView.GroupEnteredEditMode"/> event.
    /// </summary>
    /// <remarks>
    /// <para class="note"><b>Note:</b> This functionality applies only to <see cref="GroupLayout.Option2"/>, and is not supported in any other group layout.</para>
    /// </remarks>
    /// <seealso cref="UltraLiveTileView.GroupEnteredEditMode"/>
    public class GroupEnteredEditModeEventArgs : TileGroupEventArgs
    {
        /// <summary>
        /// Initializes a new <see cref="GroupEnteredEditModeEventArgs"/>.
        /// </summary>
        /// <param name="group">The group that has entered edit mode.</param>
        /// <param name="action">The action that had initiated the editing operation.</param>
        public GroupEnteredEditModeEventArgs(TileGroup group, UIAction action)
            : base(group, action)
        {
        }
    }
}
