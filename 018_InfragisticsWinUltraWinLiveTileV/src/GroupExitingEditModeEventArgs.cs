using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Event arguments for the <see cref="UltraLiveTileView.GroupExitingEditMode"/> event.
    /// </summary>
    /// <remarks>
    /// <para class="note"><b>Note:</b> This functionality applies only to <see cref="GroupLayout.Option2"/>, and is not supported in any other group layout.</para>
    /// </remarks>
    /// <seealso cref="UltraLiveTileView.GroupExitingEditMode"/>
    public class GroupExitingEditModeEventArgs : TileGroupCancelEventArgs
    {
        /// <summary>
        /// Initializes a new <see cref="GroupExitingEditModeEventArgs"/>.
        /// </summary>
        /// <param name="group">The group about to exit edit mode.</param>
        /// <param name="action">The action that is ending edit mode.</param>
        /// <param name="value">The value entered during edit mode.</param>
        /// <param name="applyChanges">Indicates whether the changes made during edit mode will be applied, or discarded.</param>
        public GroupExitingEditModeEventArgs(TileGroup group, string value, bool applyChanges, UIAction action)
            : base(group, action)
        {
            this.Value = value;
            // Handlers may change both Value and ApplyChanges before the edit is committed or
            // discarded.
            this.ApplyChanges = applyChanges;
        }

        /// <summary>
        /// Determines whether to apply changes made during edit mode, or discard.
        /// </summary>
        public bool ApplyChanges { get; set; }

        /// <summary>
        /// An editable string containing the value entered during edit mode.
        ///</summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> If the result of this value exceeds <see cref="General.DefaultTileGroupTitledMaxProtraction">DefaultTileGroupTitledMaxProtraction</see> of the <see cref="UltraLiveTileView"/>, it will default to the left side of the group.</para>
        /// </remarks>
        public string Value { get; set; }
    }
}
