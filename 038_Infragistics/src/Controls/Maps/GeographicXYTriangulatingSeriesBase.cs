/*
 * Abstract base for triangulating map series, with no state of its own.
 */
using Infragistics.Controls.Charts;
using Infragistics.Portable.Components;
using Win = Infragistics.Win.DataVisualization;

namespace Infragistics.Controls.Maps
{
	internal abstract class GeographicXYTriangulatingSeriesBase : GeographicMapSeriesHost
	{
		protected GeographicXYTriangulatingSeriesBase()
		{
		}

		/// <summary>
		/// Re-declared abstract, so a concrete subclass must supply the chart series it hosts;
		/// GeographicXYTriangulatingSeries still leaves it unimplemented.
		/// </summary>
		protected override abstract Controls.Charts.Series CreateSeries();
	}
}
