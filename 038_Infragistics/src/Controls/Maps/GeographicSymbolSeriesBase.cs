/*
 * Abstract base for symbol map series, with no state of its own.
 */
using Infragistics.Controls.Charts;
using Infragistics.Portable.Components;
using Win = Infragistics.Win.DataVisualization;

namespace Infragistics.Controls.Maps
{
	internal abstract class GeographicSymbolSeriesBase : GeographicMapSeriesHost
	{
		protected GeographicSymbolSeriesBase()
		{
		}

		/// <summary>
		/// Re-declared abstract, so each concrete subclass must supply the chart series it hosts.
		/// </summary>
		protected override abstract Controls.Charts.Series CreateSeries();
	}
}
