/*
 * Abstract base view for geographic symbol series that only keeps a typed, private reference to
 * its model and adds no behavior.
 */
using Infragistics.Controls.Maps;

namespace Infragistics.Controls.Maps
{
    internal abstract class GeographicSymbolSeriesBaseView : HostSeriesView
    {
        public GeographicSymbolSeriesBaseView(GeographicSymbolSeriesBase model)
            : base(model)
        {
            this.SymbolModel = model;
        }

        GeographicSymbolSeriesBase SymbolModel { get; set; }

    }
}
