/*
 * Abstract base view for geographic triangulating series; it only stores its model in a typed,
 * private property and adds no behavior.
 */
using Infragistics.Controls.Charts;

namespace Infragistics.Controls.Maps
{
    internal abstract class GeographicXYTriangulatingSeriesBaseView : HostSeriesView
    {
        public GeographicXYTriangulatingSeriesBaseView(GeographicXYTriangulatingSeriesBase model)
            : base(model)
        {
            this.GeographicXYModel = model;
        }

        GeographicXYTriangulatingSeriesBase GeographicXYModel { get; set; }
    }
}
