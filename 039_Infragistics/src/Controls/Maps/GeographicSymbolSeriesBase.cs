/*
 * Serves as the abstract base for symbol map series and requires each subclass to supply its
 * hosted series through CreateSeries.
 */
using Infragistics.Controls.Charts;
using Infragistics.Portable.Components;
using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Maps
{
    #region GeographicSymbolSeriesBase

    internal abstract class GeographicSymbolSeriesBase : GeographicMapSeriesHost
    {
        protected GeographicSymbolSeriesBase()
        {
        }

        protected abstract override Series CreateSeries();
    }

    #endregion GeographicSymbolSeriesBase
}
