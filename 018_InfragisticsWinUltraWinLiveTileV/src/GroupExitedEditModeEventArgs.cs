using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Event arguments for the <see cref="UltraLiveTileView.GroupExitedEditMode"/> event.
    /// </summary>
    /// <remarks>
    /// <para class="note"><b>Note:</b> This functionality applies only to <see cref="GroupLayout.Option2"/>, and is not supported in any other group layout.</para>
    /// </remarks>
    /// <seealso cref="UltraLiveTileView.GroupExitedEditMode"/>
    public class GroupExitedEditModeEventArgs : TileGroupEventArgs
    {
        /// <summary>
        /// Initializes a new <see cref="GroupExitedEditModeEventArgs"/>.
        /// </summary>
        /// <param name="group">The group that has exited edit mode.</param>
        /// <param name="action">The action that had initiated the editing operation.</param>
        public GroupExitedEditModeEventArgs(TileGroup group, UIAction action)
            : base(group, action)
        {
        }
    }
}
