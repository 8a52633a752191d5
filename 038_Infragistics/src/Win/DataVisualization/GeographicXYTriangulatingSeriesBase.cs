/*
 * Abstract wrapper that hands a map-control triangulating series to the shared map series host and
 * reads it back under its own type; it adds no properties, so its Reset only defers to the host.
 */
using System.Windows.Forms;


namespace Infragistics.Win.DataVisualization
{
    #region GeographicXYTriangulatingSeriesBase

    /// <summary>
    /// Provides the properties related to the GeographicXYTriangulatingSeriesBase.
    /// </summary>
    public abstract class GeographicXYTriangulatingSeriesBase : GeographicMapSeriesHost
    {
        #region Constructor

        internal GeographicXYTriangulatingSeriesBase(Infragistics.Controls.Maps.GeographicXYTriangulatingSeriesBase impl)
            : base(impl)
        {
        }

        /// <summary>
        /// Hides the host's Implementation with this narrower type; the explicit cast throws
        /// InvalidCastException if _implementation holds an unrelated object.
        /// </summary>
        internal new Infragistics.Controls.Maps.GeographicXYTriangulatingSeriesBase Implementation
        {
            get
            {
                return (Infragistics.Controls.Maps.GeographicXYTriangulatingSeriesBase)this._implementation;
            }
        }

        #endregion    //Constructor

        #region Methods

        #region Reset

        /// <summary>
        /// Resets all properties of the GeographicXYTriangulatingSeriesBase to their default values.
        /// </summary>
        public override void Reset()
        {
            // Nothing of its own to restore, so the whole reset is the host's.
            base.Reset();
        }
        #endregion // Reset
        #endregion // Methods
    }
    #endregion // GeographicXYTriangulatingSeriesBase
}
