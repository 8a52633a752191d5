/*
 * Wraps an Infragistics.Controls.Maps.GeographicSymbolSeriesBase in an abstract Windows Forms
 * series: the constructor passes the wrapped object to GeographicMapSeriesHost, and Implementation
 * casts the stored _implementation back to that type.
 */
namespace Infragistics.Win.DataVisualization
{
    using Infragistics.Controls.Maps;

    /// <summary>
    /// Provides a means to place symbol markers geographically.
    /// </summary>
    public abstract class GeographicSymbolSeriesBase : GeographicMapSeriesHost
    {
        internal GeographicSymbolSeriesBase(Infragistics.Controls.Maps.GeographicSymbolSeriesBase impl)
            : base(impl)
        {
        }

        internal Infragistics.Controls.Maps.GeographicSymbolSeriesBase Implementation
        {
            get
            {
                // The constructor only accepts an object of this type, and this cast relies on
                // that.
                return (Infragistics.Controls.Maps.GeographicSymbolSeriesBase)this._implementation;
            }
        }

        #region Methods
        /// <exclude/>
        public override void Reset()
        {
            base.Reset();
        }
        #endregion // Methods
    }
}
