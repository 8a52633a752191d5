using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Event arguments for the <see cref="UltraLiveTileView.GroupEnteringEditMode"/> event.
    /// </summary>
    /// <remarks>
    /// <para class="note"><b>Note:</b> This functionality applies only to <see cref="GroupLayout.Option2"/>, and is not supported in any other group layout.</para>
    /// </remarks>
    /// <seealso cref="UltraLiveTileView.GroupEnteringEditMode"/>
    public class GroupEnteringEditModeEventArgs : TileGroupCancelEventArgs
    {
        /// <summary>
        /// Initializes a new <see cref="GroupEnteringEditModeEventArgs"/>.
        /// </summary>
        /// <param name="group">The group about to enter edit mode.</param>
        /// <param name="action">The action that is initiating edit mode.</param>
        public GroupEnteringEditModeEventArgs(TileGroup group, UIAction action)
            : base(group, action)
        {
            // Defaults to true, so the text is selected unless a handler turns it off.
            this.SelectText = true;
        }

        /// <summary>
        /// Determines whether the text in the entire group will be selected by default or not. The default is 'True'.
        /// </summary>
        public bool SelectText { get; set; }
    }
}
