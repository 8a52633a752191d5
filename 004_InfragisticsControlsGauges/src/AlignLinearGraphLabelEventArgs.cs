using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Gauges
{
    /// <summary>
    /// Adds placement data to the format arguments. Width and Height describe the measured label
    /// box, and OffsetX and OffsetY position it.
    /// </summary>
    [XamWidget]
    [UwpWidget]
    [SwiftWidget]
    [JAVAWidget]
    [WFWidget]
    [TSWidget]
    internal class AlignLinearGraphLabelEventArgs : FormatLinearGraphLabelEventArgs
    {
        /// <summary>
        /// Label bounding box width
        /// </summary>
        [DontObfuscate]
        [ClientName("width")]
        public double Width { get; set; }

        /// <summary>
        /// Label bounding box height
        /// </summary>
        [DontObfuscate]
        [ClientName("height")]
        public double Height { get; set; }

        /// <summary>
        /// Gets or sets the Label X coordinate
        /// </summary>
        [DontObfuscate]
        [ClientName("offsetX")]
        public double OffsetX { get; set; }

        /// <summary>
        /// Gets or sets the Label Y coordinate
        /// </summary>
        [DontObfuscate]
        [ClientName("offsetY")]
        public double OffsetY { get; set; }

        /// <summary>
        /// Overrides the factory so that wrapping an instance of this type yields the align wrapper
        /// rather than the format wrapper. Without it, the placement members would be lost on the
        /// external side.
        /// </summary>
        internal override Infragistics.Win.DataVisualization.FormatLinearGraphLabelEventArgs CreateExternalObject()
        {
            return new Infragistics.Win.DataVisualization.AlignLinearGraphLabelEventArgs(this);
        }
    }
}
