/*
 * Wraps an Infragistics.Controls.Maps.GeographicXYTriangulatingSeriesBase as an abstract host
 * series; subclasses reach the wrapped object through Implementation, which casts the
 * _implementation handed to the base constructor.
 */
namespace Infragistics.Win.DataVisualization
{
    using Infragistics.Controls.Maps;

    /// <summary>
    /// Represents a series that renders triangles based on XY positions on the map.
    /// </summary>
    public abstract class GeographicXYTriangulatingSeriesBase : GeographicMapSeriesHost
    {
        internal GeographicXYTriangulatingSeriesBase(Infragistics.Controls.Maps.GeographicXYTriangulatingSeriesBase impl)
            : base(impl)
        {
        }

        internal Infragistics.Controls.Maps.GeographicXYTriangulatingSeriesBase Implementation
        {
            get
            {
                return (Infragistics.Controls.Maps.GeographicXYTriangulatingSeriesBase)this._implementation;
            }
        }

        #region Methods
        /// <exclude/>
        public override void Reset()
        {
            // This class adds no properties of its own, so resetting only defers to the host.
            base.Reset();
        }
        #endregion // Methods
    }
}
