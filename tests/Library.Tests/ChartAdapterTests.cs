using System;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Controls.Grids;
using Infragistics.Documents.Excel;
using Infragistics.Documents.Excel.Charts;
using Infragistics.Win.Description;
using Xunit;

namespace Library.Tests
{
    /// <summary>
    /// Part 030: worksheet charts of several types adapted to data-chart description trees.
    /// </summary>
    public class ChartAdapterTests
    {
        /// <summary>
        /// Every chart type gets the same input: a title, a legend, primary category and value
        /// axes, and two series of three values over the same three months.
        /// </summary>
        private static WorksheetChart CreateChart(ChartType type)
        {
            Workbook workbook = new Workbook();
            WorksheetChart chart = new WorksheetChart(workbook.AddWorksheet("Sheet1"), type);
            chart.ChartTitle = new ChartTitle { Text = "Sales" };
            chart.Legend = new Legend();
            chart.AxisCollection.Add(AxisType.Category, AxisGroup.Primary);
            chart.AxisCollection.Add(AxisType.Value, AxisGroup.Primary);
            chart.SeriesCollection.Add("North", 10.0, 12.0, 9.0).XValues = new SeriesValues("Jan", "Feb", "Mar");
            chart.SeriesCollection.Add("South", 7.0, 8.0, 11.0).XValues = new SeriesValues("Jan", "Feb", "Mar");
            return chart;
        }

        /// <summary>
        /// Reads a private instance field by reflection; if the field is renamed, GetField returns
        /// null and this throws instead of returning a value.
        /// </summary>
        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// Axis and series kinds are compared in order as comma-joined lists, and an empty string
        /// means no entries. The stacked-line row expects one stacked series for the two worksheet
        /// series. The pie row's lists are never compared, because only the data-chart and doughnut
        /// branches read them.
        /// </summary>
        [Theory]
        [InlineData(ChartType.ColumnClustered, "DataChart", "CategoryXAxis,NumericYAxis", "ColumnSeries,ColumnSeries", "Legend")]
        [InlineData(ChartType.BarClustered, "DataChart", "CategoryYAxis,NumericXAxis", "BarSeries,BarSeries", "Legend")]
        [InlineData(ChartType.LineStacked, "DataChart", "CategoryXAxis,NumericYAxis", "StackedLineSeries", "Legend")]
        [InlineData(ChartType.Radar, "DataChart", "CategoryAngleAxis,NumericRadiusAxis", "RadialLineSeries,RadialLineSeries", "Legend")]
        [InlineData(ChartType.Doughnut, "DoughnutChart", "", "RingSeries,RingSeries", "ItemLegend")]
        [InlineData(ChartType.Pie, "PieChart", "", "", "ItemLegend")]
        public void WorksheetChartIsAdaptedToADescriptionTree(ChartType chartType, string chartKind, string axisKinds, string seriesKinds, string legendKind)
        {
            WorksheetChart chart = CreateChart(chartType);
            SpreadsheetChartAdapter adapter = new SpreadsheetChartAdapter();
            Assert.True(adapter.IsSupported(chart));

            SpreadsheetChartElementInfo info = adapter.CreateChartUI(chart, new Spreadsheet());

            Description description = Field<Description>(info, "_chartDescription");
            Assert.Equal(chartKind, description.GetDescriptionType());
            // These type checks are independent, so only the branch that matches the adapted
            // description runs.
            if (description is DataChartDescription)
            {
                DataChartDescription dataChart = (DataChartDescription)description;
                Assert.Equal(axisKinds, string.Join(",", Array.ConvertAll(dataChart.Axes, a => a.GetDescriptionType())));
                Assert.Equal(seriesKinds, string.Join(",", Array.ConvertAll(dataChart.Series, s => s.GetDescriptionType())));
                // The data chart must refer to its legend by the same name the legend description
                // is given below.
                Assert.Equal("legend", dataChart.LegendRef);
            }
            if (description is DoughnutChartDescription)
            {
                DoughnutChartDescription doughnut = (DoughnutChartDescription)description;
                Assert.Equal(seriesKinds, string.Join(",", Array.ConvertAll(doughnut.Series, s => s.GetDescriptionType())));
                Assert.Equal(50, doughnut.InnerExtent);
            }
            if (description is PieChartDescription)
            {
                Assert.Equal("Value", ((PieChartDescription)description).ValueMemberPath);
            }

            Description legend = Field<Description>(info, "_legendDescription");
            Assert.Equal(legendKind, legend.GetDescriptionType());
            Assert.Equal("legend", legend.Name);

            // The title is shown above the chart in the root layout.
            Control root = (Control)info.RootElement;
            Assert.True(FindText(root, "Sales"));
        }

        [Fact]
        public void SeriesAreBoundToTheirAxesAndColouredFromTheWorkbook()
        {
            WorksheetChart chart = CreateChart(ChartType.ColumnClustered);
            // Only the second series gets an explicit fill. The first keeps its default, which
            // must differ from it for the NotEqual check to hold.
            chart.SeriesCollection[1].Fill = new ChartSolidFill(System.Drawing.Color.FromArgb(255, 0, 128, 0));

            SpreadsheetChartElementInfo info = new SpreadsheetChartAdapter().CreateChartUI(chart, new Spreadsheet());

            DataChartDescription dataChart = Field<DataChartDescription>(info, "_chartDescription");
            ColumnSeriesDescription north = (ColumnSeriesDescription)dataChart.Series[0];
            ColumnSeriesDescription south = (ColumnSeriesDescription)dataChart.Series[1];
            Assert.Equal("North", north.Title);
            Assert.Equal(dataChart.Axes[0].Name, north.XAxisRef);
            Assert.Equal(dataChart.Axes[1].Name, north.YAxisRef);
            // Spaces are stripped so the check ignores how the colour string is spaced. Alpha 255
            // is written as 1.
            Assert.Equal("rgba(0,128,0,1)", south.Brush.Replace(" ", ""));
            Assert.NotEqual(north.Brush, south.Brush);
        }

        [Fact]
        public void ScatterSeriesIsBoundToThePrimaryValueAxis()
        {
            WorksheetChart chart = CreateChart(ChartType.XYScatter);

            DataChartDescription dataChart = Field<DataChartDescription>(new SpreadsheetChartAdapter().CreateChartUI(chart, new Spreadsheet()), "_chartDescription");

            ScatterSeriesDescription north = (ScatterSeriesDescription)dataChart.Series[0];
            // The scatter series refers to the primary value axis by name, and an axis of that
            // name must exist.
            Assert.Equal("YAxisPrimary", north.YAxisRef);
            Assert.Contains(dataChart.Axes, a => a.Name == north.YAxisRef);
        }

        [Fact]
        public void UnsupportedChartTypeIsRefused()
        {
            // The chart is built in full as for the supported types, so the refusal depends on the
            // chart type alone.
            Assert.False(new SpreadsheetChartAdapter().IsSupported(CreateChart(ChartType.PieOfPie)));
        }

        /// <summary>
        /// Searches the control tree depth first and returns true at the first control whose Text
        /// equals the given text exactly.
        /// </summary>
        private static bool FindText(Control control, string text)
        {
            if (control.Text == text)
            {
                return true;
            }
            foreach (Control child in control.Controls)
            {
                if (FindText(child, text))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
