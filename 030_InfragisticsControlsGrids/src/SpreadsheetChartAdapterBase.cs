using Infragistics.Documents.Excel;

namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// Creates the element that shows a worksheet chart: given a chart (or an existing element),
    /// returns the element for its title.
    /// </summary>
    internal delegate object CreateChartTitleUI(WorksheetChart chart, object existingElement);

    /// <summary>
    /// Base of the objects the spreadsheet asks to show its worksheet charts: it tells which charts
    /// an adapter supports and creates the element info that shows one of them.
    /// </summary>
    public abstract class SpreadsheetChartAdapterBase
    {
        /// <summary>
        /// Creates the elements that show the chart inside the spreadsheet.
        /// </summary>
        internal abstract SpreadsheetChartElementInfo CreateChartUI(WorksheetChart chartData, Spreadsheet spreadsheet);

        /// <summary>
        /// True when the adapter can show the chart.
        /// </summary>
        internal abstract bool IsSupported(WorksheetChart chartData);
    }
}
