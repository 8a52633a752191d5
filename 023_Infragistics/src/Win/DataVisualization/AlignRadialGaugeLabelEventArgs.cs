using Infragistics.Controls.Gauges;


namespace Infragistics.Win.DataVisualization
{
    /// <summary>
    /// Contains information about the alignment of the label for the radial gauge.
    /// </summary>
    public class AlignRadialGaugeLabelEventArgs : FormatRadialGaugeLabelEventArgs
    {
        /// <summary>
        /// The wrapped object is cast to the base args type so the base constructor stores it and
        /// links it back to this wrapper.
        /// </summary>
        internal AlignRadialGaugeLabelEventArgs(Infragistics.Controls.Gauges.AlignRadialGaugeLabelEventArgs impl):base((Infragistics.Controls.Gauges.FormatRadialGaugeLabelEventArgs)impl)
        {
        }

        /// <summary>
        /// The AlignRadialGaugeLabelEventArgs default constructor.
        /// </summary>
        public AlignRadialGaugeLabelEventArgs()
            : this(new Infragistics.Controls.Gauges.AlignRadialGaugeLabelEventArgs())
        {
        }
        
        /// <summary>
        /// This hides the base Implementation with the align type; the cast only holds because both
        /// constructors pass an align instance.
        /// </summary>
        internal new Infragistics.Controls.Gauges.AlignRadialGaugeLabelEventArgs Implementation
        {
            get
            {
                return (Infragistics.Controls.Gauges.AlignRadialGaugeLabelEventArgs)this._implementation;
            }
        }

        /// <summary>
        /// Gets or sets the measured height of the text label.
        /// </summary>
        public double Height
        {
            get
            {
                return Implementation.Height;
            }
            set
            {
                // The value goes straight to the wrapped args; this wrapper keeps no copy, so
                // reading it back returns the wrapped value.
                Implementation.Height = value;
            }
        }

        /// <summary>
        /// Gets or sets the positive horizontal offset to mirror the text label to.
        /// </summary>
        public double OffsetX
        {
            get
            {
                return Implementation.OffsetX;
            }
            set
            {
                // This value is not checked here, so any double is passed on unchanged.
                Implementation.OffsetX = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the positive vertical offset to mirror the text label to.
        /// </summary>
        public double OffsetY
        {
            get
            {
                return Implementation.OffsetY;
            }
            set
            {
                Implementation.OffsetY = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the measured width of the text label.
        /// </summary>
        public double Width
        {
            get
            {
                return Implementation.Width;
            }
            set
            {
                Implementation.Width = value;
            }
        }
    }
}
