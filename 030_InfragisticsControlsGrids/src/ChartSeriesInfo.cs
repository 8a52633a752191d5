using Infragistics.Documents.Excel.Charts;


namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// Stores information about an Excel Series being converted to a UltraChart seriesDescription.
    /// </summary>
    internal class ChartSeriesInfo
    {
        /// <summary>
        /// Plain holder for one series being converted; nothing here checks that ExcelSeriesIndex
        /// or the name and title match ExcelSeries.
        /// </summary>
        public Series ExcelSeries { get; set; }
        public string ExcelSeriesName { get; set; }
        public string ExcelSeriesTitle { get; set; }
        public int ExcelSeriesIndex { get; set; }
    }

} //  Infragistics.Controls.Grids
