using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Portable.Runtime;

namespace Infragistics.Win.DataVisualization
{
	#region FormatRadialGaugeLabelEventHandler

	/// <summary>
	///		<p class="body">The <see cref="XamRadialGauge.FormatLabel"/> passes a reference to the FormatRadialGaugeLabelEventHandler delegate to receive the formatted label.</p> 
	/// </summary>
	public class FormatRadialGaugeLabelEventArgs : System.EventArgs, IWidgetExternalObject
    {
        /// <summary>
        /// This object wraps the portable event args, and every property forwards to it.
        /// </summary>
        internal readonly Infragistics.Controls.Gauges.FormatRadialGaugeLabelEventArgs _implementation;

        #region Obsolete
#pragma warning disable 618,612
        /// <summary>
        /// Actual minimum value of the gauge scale
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// property is deprecated. Use ActualMinimumValue instead.
        /// </p>
        /// </remarks>
        [Obsolete("Property is deprecated. Use ActualMinimumValue instead.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double AcrtualMinimumValue
        {
            // The misspelled name is kept for compatibility and returns the same value as
            // ActualMinimumValue.
            get { return this.Implementation.ActualMinimumValue; }
        }
#pragma warning restore 618,612
        #endregion // Obsolete

        #region Constructor
        /// <summary>
        /// Creates a new instance of FormatRadialGaugeLabelEventArgs
        /// </summary>
        public FormatRadialGaugeLabelEventArgs()
            : this(new Infragistics.Controls.Gauges.FormatRadialGaugeLabelEventArgs())
        {
        }

        internal FormatRadialGaugeLabelEventArgs(Infragistics.Controls.Gauges.FormatRadialGaugeLabelEventArgs impl)
        {
            this._implementation = impl;
            // The back-reference lets the implementation find this wrapper.
            this._implementation.ExternalObject = this;
        }
        #endregion // Constructor

        #region Properties
        /// <summary>
        /// Actual maximum value of the gauge scale
        /// </summary>
        public double ActualMaximumValue
        {
            get { return this.Implementation.ActualMaximumValue; }
        }

        /// <summary>
        /// Actual minimum value of the gauge scale
        /// </summary>
        public double ActualMinimumValue
        {
            get { return this.Implementation.ActualMinimumValue; }
        }

        /// <summary>
        /// Angle at which the label is placed
        /// </summary>
        public double Angle
        {
            get { return this.Implementation.Angle; }
        }

        /// <summary>
        /// End angle of the gauge scale
        /// </summary>
        public double EndAngle
        {
            get { return this.Implementation.EndAngle; }
        }

        internal Infragistics.Controls.Gauges.FormatRadialGaugeLabelEventArgs Implementation
        {
            get { return this._implementation; }
        }

        object IWidgetExternalObject.InternalObject
        {
            get { return this.Implementation; }
        }

        /// <summary>
        /// Gets or sets the label text
        /// </summary>
        public string Label
        {
            get { return this.Implementation.Label; }
            // The label written here goes straight to the implementation, and the gauge uses that
            // value.
            set { this.Implementation.Label = value; }
        }

        /// <summary>
        /// Start angle of the gauge scale
        /// </summary>
        public double StartAngle
        {
            get { return this.Implementation.StartAngle; }
        }

        /// <summary>
        /// Gets or sets the value of the label
        /// </summary>
        public double Value
        {
            get { return this.Implementation.Value; }
            set { this.Implementation.Value = value; }
        }
        #endregion // Properties
    }
	#endregion //FormatRadialGaugeLabelEventHandler
}
