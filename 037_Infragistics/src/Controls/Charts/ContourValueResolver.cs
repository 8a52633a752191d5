using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Portable.Runtime;
using WChart = Infragistics.Controls.Charts;
using W = Infragistics.Win.DataVisualization;

namespace Infragistics.Controls.Charts
{
    using Infragistics.Portable;
    using Infragistics.Portable.Components;

    /// <summary>
    /// An object which resolves the contour values used by a contour series.
    /// </summary>
    [WFWidget]
    [HybridJavaWidget]
    [TSEmitModuleDefinitions]
    [TSWidget]
    [XamWrapper]
    internal abstract class ContourValueResolver : DependencyObject, IWidgetInternalObject
    {
        #region Methods

        #region Public Methods

        internal W.ContourValueResolver ExternalObject;

        /// <summary>
        /// Each derived resolver supplies its own platform-side counterpart.
        /// </summary>
        internal abstract Infragistics.Win.DataVisualization.ContourValueResolver CreateExternalObject();
        /// <summary>
        /// Returns the contour values resolved from the value column.
        /// </summary>
        [TSSuppressWidgetMember]
        public abstract System.Collections.Generic.IEnumerable<double> GetContourValues(IFastItemColumn<double> valueColumn);
        #endregion //Public Methods


        #endregion //Methods

       

        #region IWidgetInternalObject Members

        object Portable.Runtime.IWidgetInternalObject.ExternalObject

        {
            // The getter never stores its result, so while the field is null every read calls
            // CreateExternalObject again and may return a different object each time.
            get { return this.ExternalObject != null ? this.ExternalObject : this.CreateExternalObject(); }
        }

        #endregion // IWidgetInternalObject Members

        #region Updated

        /// <summary>
        /// Gets called when one of the exposed properties are updated in xWrapper
        /// </summary>
        protected virtual void PropertyUpdated(string propertyName, object oldValue, object newValue)
        {
            // Raised for any property change, even when oldValue equals newValue, and carries no
            // property name. With no subscribers nothing is raised.
            if (this.Updated != null)
                this.Updated(this, EventArgs.Empty);
        }

        /// <summary>
        ///  Invoked when a related property on an object is updated.
        /// </summary>
        public event EventHandler<EventArgs> Updated;
        #endregion Updated
    }
}
