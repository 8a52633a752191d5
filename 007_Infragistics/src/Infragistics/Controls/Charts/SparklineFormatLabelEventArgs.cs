/*
 * Carries a sparkline value and its label text, and exposes an external wrapper through
 * IWidgetInternalObject. Value can be set only from inside this assembly, while Label is publicly
 * writable, so a receiver can replace the label text.
 */
using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Charts
{
    [WFWidget()]
    [XamWidget()]
    internal class SparklineFormatLabelEventArgs : IWidgetInternalObject
    {
        #region Properties
        internal Infragistics.Win.DataVisualization.SparklineFormatLabelEventArgs ExternalObject;
        internal virtual Infragistics.Win.DataVisualization.SparklineFormatLabelEventArgs CreateExternalObject()
        {
            return new Infragistics.Win.DataVisualization.SparklineFormatLabelEventArgs(this);
        }

        #region IWidgetInternalObject Members
        /// <summary>
        /// This is the external object that wraps this object.
        /// </summary>
        object IWidgetInternalObject.ExternalObject
        {
            get
            {
                // If ExternalObject is null, this builds a new wrapper on every read and does not
                // store it back, so separate reads return different instances.
                return ExternalObject ?? CreateExternalObject();
            }
        }
        #endregion //IWidgetInternalObject Members

        #region Value
        /// <summary>
        /// Identifies the <see cref="Value"/> property.
        /// </summary>
        public object Value
        {
            get;
            internal set;
        }
        #endregion Value

        #region Label
        /// <summary>
        /// Identifies the <see cref="Label"/> property.
        /// </summary>
        public string Label
        {
            get;
            set;
        }
        #endregion Label

        #endregion //Properties
    }
}
