using Infragistics.Documents.Excel;

namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// The elements that show one worksheet chart in the spreadsheet: the root element the
    /// spreadsheet hosts, and the updates when the chart changes or the element leaves the view.
    /// </summary>
    public abstract class SpreadsheetChartElementInfo
    {
        internal WorksheetChart _chartData;
        internal object _rootContainerElement;

        /// <summary>
        /// The chart shown.
        /// </summary>
        public WorksheetChart ChartData
        {
            get { return this._chartData; }
        }

        /// <summary>
        /// The element the spreadsheet places where the chart is.
        /// </summary>
        public object RootElement
        {
            get { return this._rootContainerElement; }
        }

        internal abstract void AfterElementRemovedFromUI();

        internal abstract void BeforeElementRemovedFromUI();

        /// <summary>
        /// Brings the elements up to date after the chart's structure or data changed; returns
        /// false when they could not be.
        /// </summary>
        internal abstract bool UpdateChartUI(WorksheetChart chartData, bool isStructureChanged, bool isDataChanged);
    }
}
