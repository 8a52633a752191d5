using Infragistics.Portable.Runtime;
using Infragistics.Controls.Gauges;

namespace Infragistics.Win.DataVisualization
{
    using Windows = System;


    /// <summary>
    /// Contains information about the formatting of the label for the linear graph.
    /// </summary>
    public class FormatLinearGraphLabelEventArgs : Windows.EventArgs, IWidgetExternalObject
    {
        /// <summary>
        /// The wrapper has no state of its own besides this field; every property reads and writes
        /// through it, and it is readonly so the link is fixed for the object's life.
        /// </summary>
        internal readonly Infragistics.Controls.Gauges.FormatLinearGraphLabelEventArgs _implementation;

        #region Constructor

        /// <summary>
        /// The FormatLinearGraphLabelEventArgs default constructor.
        /// </summary>
        public FormatLinearGraphLabelEventArgs()
            :this(new Infragistics.Controls.Gauges.FormatLinearGraphLabelEventArgs())
        {
        } 
        #endregion

        #region Internal Constructor

        internal FormatLinearGraphLabelEventArgs(Infragistics.Controls.Gauges.FormatLinearGraphLabelEventArgs impl)
        {
            _implementation = impl;
            // The back-reference lets code holding only the wrapped args find this wrapper; both
            // objects point at each other from here on.
            _implementation.ExternalObject = this;
        } 
        #endregion

        /// <summary>
        /// Gets or sets the maximum value within the range of the gauge or graph.
        /// </summary>
        public double ActualMaximumValue
        {
            get
            {
                return Implementation.ActualMaximumValue;
            }
            set
            {
                Implementation.ActualMaximumValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum value within the range of the gauge or graph.
        /// </summary>
        public double ActualMinimumValue
        {
            get
            {
                return Implementation.ActualMinimumValue;
            }
            set
            {
                Implementation.ActualMinimumValue = value;
            }
        }

        internal Infragistics.Controls.Gauges.FormatLinearGraphLabelEventArgs Implementation
        {
            get
            {
                return this._implementation;
            }
        }

        /// <summary>
        /// This exposes the wrapped args through the interface without making Implementation
        /// public.
        /// </summary>
        object IWidgetExternalObject.InternalObject
        {
            get
            {
                return this.Implementation;
            }
        }

        /// <summary>
        /// Gets or sets the label that will be shown inside the gauge or graph.
        /// </summary>
        public string Label
        {
            get
            {
                return Implementation.Label;
            }
            set
            {
                // The label text is stored only on the wrapped args, so a change here shows
                // wherever those args are read.
                Implementation.Label = value;
            }
        }

        /// <summary>
        /// Gets or sets the position of the text label relative to the actual minimum and maximum values.
        /// </summary>
        public double Value
        {
            get
            {
                return Implementation.Value;
            }
            set
            {
                Implementation.Value = value;
            }
        }
    }
}
