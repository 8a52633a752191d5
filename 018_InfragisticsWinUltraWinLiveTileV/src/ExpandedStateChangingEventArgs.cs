using Infragistics.Shared;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win.UltraWinLiveTileView.Internal;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Provides data for the ExpandedStateChanging event
    /// </summary>
    public class ExpandedStateChangingEventArgs : UIActionCancelableEventArgs
    {
        /// <summary>
        /// Initializes a new <see cref="ExpandedStateChangingEventArgs"/>
        /// </summary>
        public ExpandedStateChangingEventArgs(UIAction action, bool expand) : base(action)
        {
            this.Expanding = expand;
        }

        /// <summary>
        /// Gets a value that indicates that the expanded state is going to change from collapsed to expanded.
        /// </summary>
        public bool Expanding { get; private set; }

        /// <summary>
        /// Gets a value that indicates that the expanded state is going to change from expanded to collapsed.
        /// </summary>
        public bool Collapsing
        {
            // Always the opposite of Expanding; there is no state in which neither is true.
            get { return !this.Expanding; }
        }
    }
}
