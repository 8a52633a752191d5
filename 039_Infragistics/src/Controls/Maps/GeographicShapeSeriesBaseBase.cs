/*
 * Abstract layer over GeographicMapSeriesHost that makes each concrete subclass supply its hosted
 * Series through CreateSeries.
 */
using Infragistics.Controls.Charts;

namespace Infragistics.Controls.Maps
{
    internal abstract class GeographicShapeSeriesBaseBase : GeographicMapSeriesHost
    {
        protected abstract override Series CreateSeries();
        protected GeographicShapeSeriesBaseBase()
        {
        }
    }
}
