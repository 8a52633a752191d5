/*
 * Holds together the objects one chart adaptation needs: the worksheet chart data, the chart and
 * legend container elements, the renderer, and the platform helper, all set once in the
 * constructor and read-only afterwards. It also hands out a running counter whose values start at
 * 1 and rise by one on each call to GetNextCounterValue.
 */
using Infragistics.Controls.Grids.Core;
using Infragistics.Documents.Excel;
using Infragistics.Win.Description;

namespace Infragistics.Controls.Grids
{
    internal class SpreadsheetChartAdapterState
    {
        private int _counter;

        internal SpreadsheetChartAdapterState(
            WorksheetChart chartData, 
            object chartContainer, 
            object legendContainer,
            ComponentRenderer renderer,
            ChartElementPlatformHelper chartElementPlatformHelper)
        {
            this.ChartData = chartData;
            this.ChartContainerElement = chartContainer;
            this.LegendContainerElement = legendContainer;
            this.Renderer = renderer;
            this.ChartElementPlatformHelper = chartElementPlatformHelper;
        }

        internal object ChartContainerElement { get; private set; }

        internal object LegendContainerElement { get; private set; }

        internal ComponentRenderer Renderer { get; private set; }

        internal WorksheetChart ChartData { get; private set; }

        internal ChartElementPlatformHelper ChartElementPlatformHelper { get; private set; }

        internal long GetNextCounterValue()
        {
            this._counter++;
            return (long) this._counter;
        }
    }
}
