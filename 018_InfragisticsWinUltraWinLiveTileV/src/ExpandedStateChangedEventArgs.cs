using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Provides data for the ExpandedStateChanged event
    /// </summary>
    public class ExpandedStateChangedEventArgs : UIActionEventArgs
    {
        /// <summary>
        /// Initializes a new <see cref="ExpandedStateChangedEventArgs"/>
        /// </summary>
        public ExpandedStateChangedEventArgs(UIAction action, bool expand) : base(action)
        {
            // False means the group has collapsed.
            this.Expanded = expand;
        }

        /// <summary>
        /// Gets a value that indicates that the expanded state has changed to expanded.
        /// </summary>
        public bool Expanded { get; private set; }

    }
}
