using System;

using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// A custom generic tooltip context for the chart.
    /// </summary>
    [WFWidget()]
    internal class SparklineToolTipContext:EventArgs, IWidgetInternalObject
    {
        /// <summary>
        /// Stays null unless assigned elsewhere; the interface getter falls back to
        /// CreateExternalObject.
        /// </summary>
        internal Infragistics.Win.DataVisualization.SparklineToolTipContext ExternalObject;
        internal virtual Infragistics.Win.DataVisualization.SparklineToolTipContext CreateExternalObject()
        {
            return new Infragistics.Win.DataVisualization.SparklineToolTipContext(this);
        }

        #region IWidgetInternalObject Members
        /// <summary>
        /// This is the external object that wraps this object.
        /// </summary>
        object IWidgetInternalObject.ExternalObject
        {
            get
            {
                // The new wrapper is not cached here, so two reads with a null field give two
                // distinct wrapper objects.
                return ExternalObject ?? CreateExternalObject();
            }
        }
        #endregion //IWidgetInternalObject Members

        #region Value
        #region High
      
        /// <summary>
        /// Identifies the <see cref="High"/> property.
        /// </summary>
        
        [WFSuppressWidgetMemberAttribute]
        public double High
        {
            // The four statistics are independent settable doubles; nothing here checks that Low
            // is at most High or that First and Last lie between them.
            get;
            set;
        }
        #endregion // High  

        #region Low
        /// <summary>
        /// Identifies the <see cref="Low"/> property.
        /// </summary>
        [WFSuppressWidgetMemberAttribute]
        public double Low
        {
            get;
            set;
        }
        #endregion // Low  

        #region First
        /// <summary>
        /// Identifies the <see cref="First"/> property.
        /// </summary>
        [WFSuppressWidgetMemberAttribute]
        public double First
        {
            get;
            set;
        }
        #endregion // First  

        #region Last
        /// <summary>
        /// Identifies the <see cref="Last"/> property.
        /// </summary>
        [WFSuppressWidgetMemberAttribute]
        public double Last
        {
            get;
            set;
        }
        #endregion // Last  
        #endregion Value
    }
}
