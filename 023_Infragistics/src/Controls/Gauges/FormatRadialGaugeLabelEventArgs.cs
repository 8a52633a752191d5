using System;
using Infragistics.Portable.Runtime;


namespace Infragistics.Controls.Gauges
{

    /// <summary>
    /// Data for a handler that formats a radial gauge label. The public fields Value and Label are
    /// the ones a handler reads and changes.
    /// </summary>
    [XamWidget]
    [UwpWidget]
    [WFWidget]
    internal class FormatRadialGaugeLabelEventArgs : EventArgs, IWidgetInternalObject
    {
        /// <summary>
        /// Set when an external wrapper already exists. When it is null, a new wrapper is made on
        /// every access.
        /// </summary>
        internal Infragistics.Win.DataVisualization.FormatRadialGaugeLabelEventArgs ExternalObject;

        /// <summary>
        /// The value associated with the current label.
        /// </summary>
        [ClientName("value")]
        [DontObfuscate]
        public double Value;

        /// <summary>
        /// The label to display next to the feature of the RadialGauge indicating the value.
        /// </summary>
        [ClientName("label")]
        [DontObfuscate]
        public string Label;

        internal virtual Infragistics.Win.DataVisualization.FormatRadialGaugeLabelEventArgs CreateExternalObject()
        {
            return new Infragistics.Win.DataVisualization.FormatRadialGaugeLabelEventArgs(this);
        }

        object IWidgetInternalObject.ExternalObject
        {
            // The created wrapper is not stored, so repeated reads while ExternalObject is null
            // each return a different object.
            get { return this.ExternalObject ?? this.CreateExternalObject(); }
        }

        /// <summary>
        /// The lowest number that will be represented on the gauge axis. This might be larger than the <see cref="FormatRadialGaugeLabelEventArgs.Value">Value</see> property.
        /// </summary>
        [ClientName("actualMinimumValue")]
        [DontObfuscate]
        public double ActualMinimumValue
        {
            // These range and angle values can only be set inside the assembly, so handlers can
            // read them but not change them.
            get;
            internal set;
        }

        /// <summary>
        /// The greatest number that will be represented on the gauge axis. This might be smaller than the <see cref="FormatRadialGaugeLabelEventArgs.Value">Value</see> property.
        /// </summary>
        [ClientName("actualMaximumValue")]
        [DontObfuscate]
        public double ActualMaximumValue
        {
            get;
            internal set;
        }

        /// <summary>
        /// The angle in degrees at which the scale dimension asked for its dimensions.
        /// </summary>
        [ClientName("startAngle")]
        [DontObfuscate]
        public double StartAngle
        {
            get;
            internal set;
        }

        /// <summary>
        /// The angle in degrees at which the scale dimension stopped requesting dimensions.
        /// </summary>
        [ClientName("endAngle")]
        [DontObfuscate]
        public double EndAngle
        {
            get;
            internal set;
        }

        /// <summary>
        /// The angle to render the label.
        /// </summary>
        [ClientName("angle")]
        [DontObfuscate]
        public double Angle
        {
            get;
            internal set;
        }
    }
}
