// The tests and the example reach the adapter's internal entry points (CreateChartUI, UpdateChartUI) as the spreadsheet does.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Library.Tests")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ChartAdapter")]
