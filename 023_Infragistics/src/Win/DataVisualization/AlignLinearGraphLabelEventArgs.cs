using Infragistics.Controls.Gauges;
namespace Infragistics.Win.DataVisualization
{
    /// <summary>
    /// Contains information about the alignment of the label for the linear graph.
    /// </summary>
    public class AlignLinearGraphLabelEventArgs : FormatLinearGraphLabelEventArgs
    {
        /// <summary>
        /// The wrapped object is cast to the base args type so the base constructor stores it and
        /// sets its ExternalObject back to this wrapper.
        /// </summary>
        internal AlignLinearGraphLabelEventArgs(Infragistics.Controls.Gauges.AlignLinearGraphLabelEventArgs impl):base((Infragistics.Controls.Gauges.FormatLinearGraphLabelEventArgs)impl)
        {
        }
        
        /// <summary>
        /// The AlignLinearGraphLabelEventArgs default constructor.
        /// </summary>
        public AlignLinearGraphLabelEventArgs()
            : this(new Infragistics.Controls.Gauges.AlignLinearGraphLabelEventArgs())
        {
        }

        /// <summary>
        /// This hides the base Implementation and casts the stored field back to the align type;
        /// the cast holds because both constructors only pass an align instance.
        /// </summary>
        internal new Infragistics.Controls.Gauges.AlignLinearGraphLabelEventArgs Implementation
        {
            get
            {
                return (Infragistics.Controls.Gauges.AlignLinearGraphLabelEventArgs)this._implementation;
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
                // The measured height can be overwritten here, and the new value goes straight to
                // the wrapped args that the gauge reads.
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
                // This value is not checked here, so any double, including negatives, is passed on
                // unchanged.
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
