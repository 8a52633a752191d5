using Infragistics.Portable;

namespace Infragistics.Controls.Charts.Messaging
{
    /// <summary>
    /// Reports a change in a slice label's measured size.
    /// </summary>
    internal class LabelSizeChangedMessage : InteractionMessage
    {
        /// <summary>
        /// Index of the slice whose label changed size.
        /// </summary>
        public int SliceIndex { get; set; }
        public Size NewSize { get; set; }
        public Size OldSize { get; set; }

        /// <summary>
        /// The outer or the inner (center) label.
        /// </summary>
        public bool IsOuter { get; set; }
    }
}
