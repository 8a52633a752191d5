using System.Runtime.CompilerServices;

// The tests and the example draw the chart's parts under the controls, which refuse without a licence.
[assembly: InternalsVisibleTo("Library.Tests")]
[assembly: InternalsVisibleTo("GeographicMap")]
[assembly: InternalsVisibleTo("DataChart")]
[assembly: InternalsVisibleTo("Fensarix.Win.DataVisualization.UltraGeographicMap.v21.1")]
