/*
 * Declares an abstract map series host that gives no series of its own: each concrete subclass
 * must override CreateSeries to supply the chart series it wraps, and the class adds no state or
 * behavior.
 */
using Infragistics.Controls.Charts;

using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Graphics.Media;

using Infragistics.Win.DataVisualization;



namespace Infragistics.Controls.Maps
{
    internal abstract class GeographicProportionalSymbolSeriesBase : GeographicMapSeriesHost
    {


        protected abstract override Infragistics.Controls.Charts.Series CreateSeries();

        protected GeographicProportionalSymbolSeriesBase()
        {
        }
    }
}
