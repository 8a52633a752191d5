using Infragistics.Portable.Runtime;


namespace Infragistics.Controls.Gauges
{
    /// <summary>
    /// Adds the size and offset of a radial gauge label to the formatting data, so a handler can
    /// position the label as well as change its text.
    /// </summary>
    [XamWidget]
    [UwpWidget]
    [WFWidget]
    internal class AlignRadialGaugeLabelEventArgs : FormatRadialGaugeLabelEventArgs
    {
        /// <summary>
        /// The width to set on the label in the gauge.
        /// </summary>
        [ClientName("width")]
        [DontObfuscate]
        public double Width;

        /// <summary>
        /// The height to set on the label in the gauge.
        /// </summary>
        [ClientName("height")]
        [DontObfuscate]
        public double Height;

        /// <summary>
        /// The horizontal offset to render the label in the gauge.
        /// </summary>
        [ClientName("offsetX")]
        [DontObfuscate]
        public double OffsetX;

        /// <summary>
        /// The vertical offset to render the label in the gauge.
        /// </summary>
        [ClientName("offsetY")]
        [DontObfuscate]
        public double OffsetY;
        
        /// <summary>
        /// Overridden so the wrapper exposed outside is the align variant, not the base format
        /// variant.
        /// </summary>
        internal override Win.DataVisualization.FormatRadialGaugeLabelEventArgs CreateExternalObject()
        {
            return new Win.DataVisualization.AlignRadialGaugeLabelEventArgs(this);
        }
    }
}
