// The tests reach the adapter's internal entry points (CreateChartUI, UpdateChartUI) as the spreadsheet does.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Library.Tests")]
