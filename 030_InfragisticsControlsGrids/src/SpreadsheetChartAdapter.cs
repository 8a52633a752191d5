/*
 * Turns an Excel worksheet chart from the document model into data-visualization descriptions that
 * a ComponentRenderer draws into platform container elements. The adapter keeps the list of
 * accepted chart types. In CreateChartUI it creates a private element-info object that owns the
 * containers, the renderer, the cached data items and the built chart and legend descriptions. Its
 * constructor and UpdateChartUI both end in BuildAndRenderDescriptions, which gathers the kept
 * series, picks a builder by chart type, flattens values into data items given to the renderer
 * under named refs, lays out chart, legend and title in a grid, and renders. Descriptions reach
 * data, tooltips and legend only through those ref names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Infragistics;
using Infragistics.Documents.Excel;
using Infragistics.Documents.Excel.CalcEngine;
using Infragistics.Documents.Excel.Charts;
using Axis = Infragistics.Documents.Excel.Charts.Axis;
using Series = Infragistics.Documents.Excel.Charts.Series;
using Infragistics.Controls.Grids.Core;
using Infragistics.Win.Description;
using Infragistics.Portable.Runtime;
using Infragistics.Win.DataVisualization;

namespace Infragistics.Controls.Grids
{
    /// <summary>
	/// A SpreadsheetChartAdapter object is used to create, configure, and manage 
    /// a description-based representation of an Excel worksheet chart. It is 
    /// used to display and manage charts based on description-based 
    /// technology in the spreadsheet control.
	/// </summary>
    public class SpreadsheetChartAdapter : SpreadsheetChartAdapterBase
    {
        #region Private Members

        /// <summary>
        /// Holds the element info returned by the latest CreateChartUI call. Each call replaces it,
        /// so when one adapter creates UI for several charts only the newest is kept here. The
        /// caller works with the returned object, not with this field.
        /// </summary>
        private SpreadsheetChartElementInfoPrivate _chartElementInfo;
        /// <summary>
        /// Filled once by the constructor. IsSupported checks a chart's overall ChartType against
        /// it with a linear Contains, and the private element info reads the same list through its
        /// adapter reference. Adding a chart type here is not enough on its own:
        /// BuildChartDescription also needs a case that builds a description for it.
        /// </summary>
        private List<ChartType> _supportedChartTypes;

        #endregion  // Private Members

        #region Constants

        /// <summary>
        /// Type names passed to EnsureTypeNameLoaded before a description of that kind is built.
        /// Category, scatter, bubble, radar, combo and stock charts all load the data chart name;
        /// only doughnut and pie charts use their own.
        /// </summary>
        internal const string PLATFORM_NEUTRAL_TYPE_NAME_DATACHART = "datachart";
        internal const string PLATFORM_NEUTRAL_TYPE_NAME_PIECHART = "piechart";
        internal const string PLATFORM_NEUTRAL_TYPE_NAME_DOUGHNUTCHART = "doughnutchart";
        /// <summary>
        /// Format string whose single placeholder takes a group index. BuildGroupedSeriesData
        /// provides groupedseriesdata0, groupedseriesdata1 and so on, and each series description
        /// formats the same string with its own series index. Group positions and series positions
        /// must line up for a series to read its own points.
        /// </summary>
        internal const string GROUPED_SERIES_DATA_REF_NAME = "groupedseriesdata{0}";
        /// <summary>
        /// Scatter counterpart of the grouped name. BuildGroupedScatterSeriesData provides one ref
        /// per series-name group, and SetupDVScatterBubbleSeriesDescription binds to the ref built
        /// from its series index.
        /// </summary>
        internal const string GROUPED_SCATTER_SERIES_DATA_REF_NAME = "groupedscatterseriesdata{0}";
        /// <summary>
        /// One ref shared by the stacked data items and by every category axis once a stacked
        /// series is present. The axis then labels its categories from the same
        /// StackedSeriesDataItem array the stacked series reads.
        /// </summary>
        internal const string STACKED_SERIES_DATA_REF_NAME = "stackedseriesdata";
        /// <summary>
        /// Refs under which BuildPieData and BuildStockData hand their arrays to the renderer; the
        /// pie description and all stock axes and series bind to these exact names.
        /// </summary>
        internal const string PIE_DATA_REF_NAME = "piedata";
        internal const string STOCK_DATA_REF_NAME = "stockdata";
        /// <summary>
        /// Refs for the tooltip template strings. The template text is provided to the renderer
        /// under the ref, and descriptions point at it through TooltipTemplateRef.
        /// </summary>
        internal const string PIE_CHART_TOOLTIP_REF_NAME = "piecharttooltip";
        internal const string DOUGHNUT_CHART_TOOLTIP_REF_NAME = "doughnutcharttooltip";
        /// <summary>
        /// Used both as the Name of the legend description and as the LegendRef that a chart or
        /// ring series description points at, which is how a chart finds its legend.
        /// </summary>
        internal const string CHART_LEGEND_REF_NAME = "legend";
        internal const string SERIES_TOOLTIP_REF_NAME = "seriestooltip{0}";
        /// <summary>
        /// Takes the fragment's position in ChartSeriesInfos; SetupDVStackedSeriesDescription
        /// provides one title string per stacked fragment under this ref.
        /// </summary>
        internal const string FRAGMENT_SERIES_TITLE_REF_NAME = "fragmentseriestitle{0}";
        internal const string AXIS_CROSSING_VALUE_REF_NAME = "axiscrossingvalue-{0}";
        /// <summary>
        /// Stock charts name their axes with these strings and point series at them through
        /// XAxisRef and YAxisRef. The member-path strings match the ClientName names on
        /// StockDataItem, which is how each stock series reads its own component from the shared
        /// stock data.
        /// </summary>
        internal const string STOCKCHART_X_AXIS_NAME = "XAxis";
        internal const string STOCKCHART_PRICES_AXIS_NAME = "Prices";
        internal const string STOCKCHART_VOLUME_AXIS_NAME = "Volume";
        internal const string STOCKCHART_MEMBER_PATH_HIGH = "High";
        internal const string STOCKCHART_MEMBER_PATH_LOW = "Low";
        internal const string STOCKCHART_MEMBER_PATH_CLOSE = "Close";
        internal const string STOCKCHART_MEMBER_PATH_OPEN = "Open";
        internal const string STOCKCHART_MEMBER_PATH_VOLUME = "Volume";
        /// <summary>
        /// Axis names that category, scatter and stacked series use in their axis refs, chosen by
        /// the Excel series' AxisGroup: primary series point at the primary pair and other series
        /// at the secondary pair. Radar series use the angle and radius names instead.
        /// </summary>
        internal const string DATACHART_X_AXIS_PRIMARY_NAME = "XAxisPrimary";
        internal const string DATACHART_X_AXIS_SECONDARY_NAME = "XAxisSecondary";
        internal const string DATACHART_Y_AXIS_PRIMARY_NAME = "YAxisPrimary";
        internal const string DATACHART_Y_AXIS_SECONDARY_NAME = "YAxisSecondary";
        internal const string DATACHART_CATEGORY_ANGLE_AXIS_NAME = "CategoryAngleAxis";
        internal const string DATACHART_NUMERIC_RADIUS_AXIS_NAME = "NumericRadiusAxis";
        internal const string DATACHART_NUMERIC_ANGLE_AXIS_NAME = "NumericAngleAxis";
        /// <summary>
        /// CSS colors with zero alpha. They are used wherever a fill resolves to no color string,
        /// so the background or outline is drawn invisible rather than left at a renderer default.
        /// </summary>
        internal const string CSS_TRANSPARENT = "rgba(0, 0, 0, 0)";
        internal const string CSS_TRANSPARENT_WHITE = "rgba(255, 255, 255, 0)";

        #endregion  // Constants

        #region Constructor

        /// <summary>
        /// Only chart types in this list pass IsSupported. Types such as PieOfPie or BarOfPie are
        /// absent; they also have no case in BuildChartDescription, which throws
        /// NotSupportedException for them.
        /// </summary>
        public SpreadsheetChartAdapter()
        {
            _supportedChartTypes = new List<ChartType>(new ChartType[]
            {
                ChartType.Area,
                ChartType.AreaStacked,
                ChartType.AreaStacked100,
                ChartType.BarClustered,
                ChartType.BarStacked,
                ChartType.BarStacked100,
                ChartType.Bubble,
                ChartType.Bubble3DEffect,
                ChartType.ColumnClustered,
                ChartType.ColumnStacked,
                ChartType.ColumnStacked100,
                ChartType.Combo,
                ChartType.Doughnut,
                ChartType.DoughnutExploded,
                ChartType.Line,
                ChartType.LineStacked,
                ChartType.LineStacked100,
                ChartType.LineMarkers,
                ChartType.LineMarkersStacked,
                ChartType.LineMarkersStacked100,
                ChartType.Pie,
                ChartType.Pie3D,
                ChartType.Pie3DExploded,
                ChartType.PieExploded,
                ChartType.Radar,
                ChartType.RadarFilled,
                ChartType.RadarMarkers,
                ChartType.StockHLC,
                ChartType.StockOHLC,
                ChartType.StockVHLC,
                ChartType.StockVOHLC,
                ChartType.XYScatter,
                ChartType.XYScatterLines,
                ChartType.XYScatterLinesNoMarkers,
                ChartType.XYScatterSmooth,
                ChartType.XYScatterSmoothNoMarkers
            });
        }

        #endregion  // Constructor

        #region CreateChartUI

        /// <summary>
        /// Stores the spreadsheet before creating the element info because that constructor reads
        /// the adapter's Spreadsheet to create its platform helper. The constructor also builds and
        /// renders right away, so any NotSupportedException from description building surfaces from
        /// this call.
        /// </summary>
        internal override SpreadsheetChartElementInfo CreateChartUI(WorksheetChart chartData, Spreadsheet spreadsheet)
        {
            this.Spreadsheet = spreadsheet;

            // The title factory captures the spreadsheet and asks its resolved view for a title
            // element. The element info passes null on first use and the earlier element
            // afterwards, so the view can update that element instead of creating a new one.
            CreateChartTitleUI createChartTitle = (WorksheetChart chart, object existingElement) =>
            {
                return spreadsheet.ViewResolved.CreateChartTitleElement(chart.ChartTitle, existingElement);
            };

            return _chartElementInfo = new SpreadsheetChartElementInfoPrivate(this, chartData, createChartTitle);
        }

        #endregion  // CreateChartUI

        #region IsSupported

        /// <summary>
        /// Checks only the chart's overall ChartType. For a Combo chart the individual series types
        /// are not checked here; a series type that GetDVSeriesDescription cannot map still makes
        /// description building throw later.
        /// </summary>
        internal override bool IsSupported(WorksheetChart chartData)
        {
            return _supportedChartTypes.Contains(chartData.ChartType);
        }

        #endregion  // IsSupported

        #region Spreadsheet

        /// <summary>
        /// Set by CreateChartUI and read by the element info's constructor; it has no other writer
        /// in this class.
        /// </summary>
        private Spreadsheet Spreadsheet { get; set; }

        #endregion  // Spreadsheet

        #region GetResourceString

        /// <summary>
        /// Formats a localized message through the resource lookup with the given arguments; the
        /// element info uses it for the text of each NotSupportedException it throws.
        /// </summary>
        internal string GetResourceString(string resourceName, params object[] args)
        {
            return LocalSR.SR.GetString(resourceName, args);
        }

        #endregion  // GetResourceString

        #region private class SpreadsheetChartElementInfoPrivate

        /// <summary>
        /// Per-chart state behind the UI of one worksheet chart. The fields fall into three groups:
        /// platform elements (containers, title, root grid) with readiness flags; renderer-facing
        /// objects (renderer, descriptions, adapter state); and cached data-item lists that
        /// ProcessChartDataChange clears so the next build recomputes them.
        /// </summary>
        private class SpreadsheetChartElementInfoPrivate : SpreadsheetChartElementInfo
        {
            #region Private Members

            /// <summary>
            /// Back reference used for the supported-type list and for resource strings.
            /// </summary>
            SpreadsheetChartAdapter _chartAdapter;

            /// <summary>
            /// Created once by AddChartContainerElement and kept for the life of the element info.
            /// Its ready flag comes from the out parameter of GetPlatformContainerElement and later
            /// from OnPlatformElementReady; BuildAndRenderDescriptions does nothing until it is
            /// true.
            /// </summary>
            object _chartContainer;
            bool _chartContainerNativeElementReady = false;
            /// <summary>
            /// Exists only while the chart has a legend. AddLegendContainerElementIfNecessary
            /// creates it when Legend is set, and detaches and nulls it when Legend becomes null.
            /// Its ready flag is checked only when HasLegend is true.
            /// </summary>
            object _legendContainer;
            bool _legendContainerNativeElementReady = false;

            /// <summary>
            /// One renderer per chart. Module registrations, ref values and rendered descriptions
            /// all live in its context, which is why ProcessChartDataChange clears refs through
            /// this renderer and the containers.
            /// </summary>
            ComponentRenderer _renderer;
            /// <summary>
            /// Cached chart description. BuildChartDescription returns early while it exists and
            /// _isDataChanged is false, so it is rebuilt only after ProcessChartStructureChange
            /// nulls it or after data has changed.
            /// </summary>
            Description _chartDescription;
            /// <summary>
            /// Cached legend description. It is kept until a structure change or the removal of the
            /// Excel legend nulls it, and is then rebuilt by BuildLegendDescriptionIfNecessary.
            /// </summary>
            Description _legendDescription;

            /// <summary>
            /// True from construction and after ProcessChartDataChange. Every Build*Data method
            /// returns without work while it is false, and UpdateChartUI sets it back to false once
            /// a build pass has run.
            /// </summary>
            bool _isDataChanged = false;
            bool _isStructureChanged = false;
            /// <summary>
            /// Cached flattened data. GetSeriesDataItems and GetScatterSeriesDataItems return an
            /// existing list without recomputing, so these must be nulled, as
            /// ProcessChartDataChange does, before new worksheet values can be read.
            /// </summary>
            List<SeriesDataItem> _seriesDataItems;
            List<List<SeriesDataItem>> _groupedSeriesDataItems;
            private List<ScatterSeriesDataItem> _scatterSeriesDataItems;
            private List<List<ScatterSeriesDataItem>> _groupedScatterSeriesDataItems;
            private List<StackedSeriesDataItem> _stackedSeriesDataItems;
            private List<PieDataItem> _pieDataItems;
            List<StockDataItem> _stockDataItems;

            /// <summary>
            /// Number of series infos at the last completed render, or -1 before any render.
            /// GetDVDataChartDescription compares it with the current count to detect an added or
            /// removed series.
            /// </summary>
            int _lastSeriesListCount = -1;

            /// <summary>
            /// Template strings provided to the renderer under the tooltip refs; the placeholders
            /// in braces name data-item members.
            /// </summary>
            string _pieChartToolTip;
            string _doughnutChartToolTip;

            /// <summary>
            /// Created lazily by AdapterState with the chart data and containers current at that
            /// moment, and reused afterwards. Its counter supplies the numeric suffixes for
            /// duplicate series names.
            /// </summary>
            SpreadsheetChartAdapterState _adapterState;

            /// <summary>
            /// True only inside UpdateChartUI, so the clearing render in GetDVDataChartDescription
            /// can happen during updates but not during the first build from the constructor.
            /// </summary>
            bool _isUpdatingChartUI = false;

            /// <summary>
            /// Rebuilt at the start of every pass of BuildAndRenderDescriptions. All builders read
            /// series through it rather than through the Excel series collection.
            /// </summary>
            List<ChartSeriesInfo> _chartSeriesInfos;
            /// <summary>
            /// The title factory from the adapter, the title element it produced, and the platform
            /// container that holds that element. Both elements are created on the first
            /// positioning pass and reused after that.
            /// </summary>
            private CreateChartTitleUI _createChartTitle;
            private object _chartTitleElement;
            private object _chartTitleElementContainer;


            #endregion Private Members

            #region Constructor

            /// <summary>
            /// The platform helper must exist first because container and layout calls go through
            /// it, and it receives OnPlatformElementReady as its readiness callback. Workbook is
            /// set before the first build because color and unit conversions take it. The cast to
            /// WorksheetShape throws InvalidCastException for a chart that is not a shape.
            /// </summary>
            internal SpreadsheetChartElementInfoPrivate(
                SpreadsheetChartAdapter chartAdapter,
                WorksheetChart chartData,
                CreateChartTitleUI createChartTitle)
            {
                 this.ChartElementPlatformHelper = new ChartElementPlatformHelper(chartAdapter.Spreadsheet,
                     this.OnPlatformElementReady);

                _chartAdapter = chartAdapter;
                _chartData = chartData;

                _createChartTitle = createChartTitle;

                // Root grid element into which PositionChartLegendAndTitleElements places the
                // chart container, the legend container and the title.
                this._rootContainerElement = ChartElementPlatformHelper.GetPlatformLayoutElement();

                this._createChartTitle = createChartTitle;
                this._renderer = new ComponentRenderer();
                // Both flags start true so the first pass computes every data list and provides
                // every ref.
                _isDataChanged = true;
                _isStructureChanged = true;
                this.Workbook = ((WorksheetShape)_chartData).Worksheet.Workbook;
                // If the platform containers are not ready yet, this returns without building.
                // OnPlatformElementReady only records readiness and does not start a build, so
                // rendering then waits for a later BuildAndRenderDescriptions call.
                BuildAndRenderDescriptions();
            }
            #endregion Constructor 

            #region Internal Methods

            #region AfterElementRemovedFromUI
            /// <summary>
            /// Disposes the chart and legend containers when they implement IDisposable. The fields
            /// are not cleared, so they still refer to the disposed objects afterwards.
            /// </summary>
            internal override void AfterElementRemovedFromUI()
            {
                if (_chartContainer != null && _chartContainer is IDisposable)
                    ((IDisposable)_chartContainer).Dispose();
                if (_legendContainer != null && _legendContainer is IDisposable)
                    ((IDisposable)_legendContainer).Dispose();
            }
            #endregion // AfterElementRemovedFromUI

            #region BeforeElementRemovedFromUI
            internal override void BeforeElementRemovedFromUI()
            {

            }
            #endregion // BeforeElementRemovedFromUI

            #region UpdateChartUI
            /// <summary>
            /// A different chart instance forces both a structure and a data change and replaces
            /// the stored chart; the same instance with neither flag set returns at once. Otherwise
            /// structure processing runs, data processing runs only for a data change, and one
            /// build-and-render pass follows. Every path that returns gives true.
            /// </summary>
            internal override bool UpdateChartUI(WorksheetChart chartData, bool isStructureChanged, bool isDataChanged)
            {
                // determine if structure changed or data changed if not specified
                if (chartData != this._chartData)
                {
                    isStructureChanged = true;
                    isDataChanged = true;
                    this._chartData = chartData;
                }
                else if (!isStructureChanged && !isDataChanged)
                {
                    return true;
                }

                _isUpdatingChartUI = true;
                
                // Any call that gets here has at least one flag set, so the chart and legend
                // descriptions are discarded on every real update and rebuilt by the pass below.
                if (isStructureChanged || isDataChanged)
                {
                    ProcessChartStructureChange();
                }
                // For a structure-only change this is skipped and _isDataChanged stays false, so
                // the Build*Data methods reuse their cached lists and refs. A data change clears
                // them first, so the pass recomputes everything.
                if (isDataChanged)
                {
                    ProcessChartDataChange();
                }
                BuildAndRenderDescriptions();
                // The flags are cleared after the pass whether or not BuildAndRenderDescriptions
                // got past its readiness checks.
                _isDataChanged = false;
                _isStructureChanged = false;
                _isUpdatingChartUI = false;
                return true;
            }
            #endregion // UpdateChartUI
            #region AdapterState
            /// <summary>
            /// Built on first access with the chart data, containers, renderer and helper current
            /// at that time, and reused afterwards. Axis helpers and unique-name suffixing both go
            /// through it.
            /// </summary>
            SpreadsheetChartAdapterState AdapterState
            {
                get
                {
                    if (_adapterState == null)
                        _adapterState = new SpreadsheetChartAdapterState(_chartData, _chartContainer, _legendContainer, _renderer, ChartElementPlatformHelper);
                    return _adapterState;
                }
            }
            #endregion // AdapterState

            #region ChartElementPlatformHelper

            private ChartElementPlatformHelper ChartElementPlatformHelper { get; set; }

            #endregion  // ChartElementPlatformHelper

            #region ChartSeriesInfos

            /// <summary>
            /// Null until the first BuildChartSeriesInfos call. Every description builder reads it,
            /// so BuildAndRenderDescriptions fills it before building the chart description.
            /// </summary>
            private List<ChartSeriesInfo> ChartSeriesInfos
            {
                get
                {
                    return this._chartSeriesInfos;
                }
            }

            #endregion // ChartSeriesInfos

            #endregion Internal Methods

            #region Private Methods

            #region HasLegend

            /// <summary>
            /// Needs the Excel legend, a built legend description and a legend container. On the
            /// first pass the legend description does not exist yet, so the legend readiness check
            /// in BuildAndRenderDescriptions does not apply then; layout consults it only after
            /// BuildLegendDescriptionIfNecessary has run.
            /// </summary>
            private bool HasLegend
            {
                get
                {
                    return this._chartData.Legend != null && this._legendDescription != null && this._legendContainer != null;
                }
            }

            #endregion  // HasLegend

            #region IsComboChart

            private bool IsComboChart
            {
                get
                {
                    return (ChartType.Combo == this._chartData.ChartType);
                }
            }

            #endregion  // IsComboChart

            #region IsStockChart

            /// <summary>
            /// True only for the four stock types, all of which GetDVStockChartDescription handles.
            /// </summary>
            private bool IsStockChart
            {
                get
                {
                    switch (this._chartData.ChartType)
                    {
                        case ChartType.StockHLC:
                        case ChartType.StockOHLC:
                        case ChartType.StockVHLC:
                        case ChartType.StockVOHLC:
                            return true;

                        default:
                            return false;
                    }
                }
            }

            #endregion  // IsStockChart

            #region IsStackedChart
            /// <summary>
            /// Matches on the enum name text, so every chart type whose name contains "Stacked"
            /// counts, including the 100 percent variants such as LineMarkersStacked100. The same
            /// substring test is applied to individual series chart types elsewhere.
            /// </summary>
            private bool IsStackedChart
            {
                get
                {
                    return _chartData.ChartType.ToString().Contains("Stacked");
                }
            }
            #endregion // IsStackedChart 

            #region WorkBook Property
            /// <summary>
            /// Set once in the constructor from the chart's worksheet; the color and point-to-pixel
            /// helpers receive it.
            /// </summary>
            private Workbook Workbook { get; set; }
            #endregion WorkBook Property

            #region AddChartContainerElement

            /// <summary>
            /// Creates the container only on the first call. The out argument writes the ready flag
            /// directly, so a container that is ready at once lets the same pass continue.
            /// </summary>
            private void AddChartContainerElement()
            {
                if (_chartContainer == null)
                    _chartContainer = ChartElementPlatformHelper.GetPlatformContainerElement(out this._chartContainerNativeElementReady);
            }

            #endregion  // AddChartContainerElement

            #region AddLegendContainerElementIfNecessary

            /// <summary>
            /// Keeps the legend container in step with the Excel legend. When the legend is gone,
            /// the container is detached from the root grid and from the chart container before
            /// being dropped; the legend description itself is cleared separately in
            /// BuildLegendDescriptionIfNecessary.
            /// </summary>
            private void AddLegendContainerElementIfNecessary()
            {
                // create legend container if chart has legend and doesn't have legend container
                if (this._chartData.Legend != null)
                {
                    if (this._legendContainer == null)
                        this._legendContainer = ChartElementPlatformHelper.GetPlatformContainerElement(out this._legendContainerNativeElementReady);
                }

                    // remove legend container if chart has no legend, and already has legend container
                else if (this._legendContainer != null)
                {
                    ChartElementPlatformHelper.RemoveChildElementFromContainerElement(
                        this._legendContainer, this._rootContainerElement);

                    if (this._chartContainer != null)
                        ChartElementPlatformHelper.RemoveChildElementFromContainerElement(
                            this._legendContainer, _chartContainer);

                    this._legendContainer = null;
                }
            }

            #endregion // AddLegendContainerElementIfNecessary

            #region AddDVStockChartLineSeriesDescriptionsIfNeeded

            /// <summary>
            /// Adds a thin line series for each stock component whose Excel series exists and draws
            /// a visible line, meaning its line fill is not a ChartEmptyFill. Price components go
            /// on the prices axis and volume on the volume axis, and each line reads its own member
            /// of the shared stock data. Example: a StockHLC chart whose close series has a solid
            /// line gets one extra line series titled Close.
            /// </summary>
            private void AddDVStockChartLineSeriesDescriptionsIfNeeded(
                Series excelSeriesHigh,
                Series excelSeriesLow,
                Series excelSeriesClose,
                Series excelSeriesOpen,
                Series excelSeriesVolume,
                List<SeriesDescription> seriesDescriptions,
                string xAxisref,
                string priceAxisRef,
                string volumeAxisRef = null)
            {
                if (excelSeriesHigh != null && !(excelSeriesHigh.Line.Fill is ChartEmptyFill))
                    seriesDescriptions.Add(
                            GetDVStockLineSeriesDescription(excelSeriesHigh, STOCKCHART_MEMBER_PATH_HIGH, xAxisref, priceAxisRef));

                if (excelSeriesLow != null && !(excelSeriesLow.Line.Fill is ChartEmptyFill))
                    seriesDescriptions.Add(
                            GetDVStockLineSeriesDescription(excelSeriesLow, STOCKCHART_MEMBER_PATH_LOW, xAxisref, priceAxisRef));

                if (excelSeriesClose != null && !(excelSeriesClose.Line.Fill is ChartEmptyFill))
                    seriesDescriptions.Add(
                            GetDVStockLineSeriesDescription(excelSeriesClose, STOCKCHART_MEMBER_PATH_CLOSE, xAxisref, priceAxisRef));

                if (excelSeriesOpen != null && !(excelSeriesOpen.Line.Fill is ChartEmptyFill))
                    seriesDescriptions.Add(
                            GetDVStockLineSeriesDescription(excelSeriesOpen, STOCKCHART_MEMBER_PATH_OPEN, xAxisref, priceAxisRef));

                // Unlike the price components, the volume series is also checked for a null Line.
                // It is passed only for the two volume chart types, which are also the only ones
                // that supply volumeAxisRef.
                if (excelSeriesVolume != null && excelSeriesVolume.Line != null && !(excelSeriesVolume.Line.Fill is ChartEmptyFill))
                    seriesDescriptions.Add(
                            GetDVStockLineSeriesDescription(excelSeriesVolume, "Volume", xAxisref, volumeAxisRef));
            }

            #endregion // AddDVStockChartLineSeriesDescriptionsIfNeeded

            #region BuildAndRenderDescriptions

            /// <summary>
            /// The order matters. Series infos come before the chart description because every
            /// builder reads them. The legend description must exist before SetChartLegendRef and
            /// layout consult HasLegend. Rendering follows layout so the description lands in a
            /// placed container. The series count is recorded only after a full render, so the next
            /// comparison is against what was actually drawn.
            /// </summary>
            private void BuildAndRenderDescriptions()
            {
                // ensure chart/legend containers
                this.AddChartContainerElement();
                this.AddLegendContainerElementIfNecessary();

                // Nothing is built until the platform reports the chart container ready, and, when
                // a legend is in use, the legend container too.
                if (!this._chartContainerNativeElementReady)
                    return;
                if (this.HasLegend && !this._legendContainerNativeElementReady)
                    return;
                                
                this.BuildChartSeriesInfos();
                this.BuildChartDescription();
                
                // return early if chart cannot be built
                if (this._chartDescription == null)
                    return;

                // build legend description if necessary
                this.BuildLegendDescriptionIfNecessary();

                // Runs after the legend description is built, so the chart either points at the
                // legend ref or has it cleared, in line with HasLegend.
                this.SetChartLegendRef();
                
                this.PositionChartLegendAndTitleElements();

                // render description
                this.RenderChartDescription();
                this.RenderLegendDescriptionIfNecessary();
                _lastSeriesListCount = _chartSeriesInfos.Count;
            }

            #endregion  // BuildAndRenderDescriptions

            #region BuildChartDescription
            /// <summary>
            /// Returns at once with the cached description when data is unchanged. With
            /// performBuild true, the default, the description is discarded and rebuilt by the
            /// builder for the chart type. With false it only reports whether a builder exists,
            /// returning true for a handled type without touching the description. A type without a
            /// case leaves the description null and throws NotSupportedException.
            /// </summary>
            private bool BuildChartDescription(bool performBuild = true)
            {

                    if (_chartDescription != null && !_isDataChanged)
                        return true;
                    if (performBuild)
                        _chartDescription = null;
                    // build chart description
                    switch (this._chartData.ChartType)
                    {
                        case ChartType.Area:
                        case ChartType.AreaStacked:
                        case ChartType.AreaStacked100:
                        case ChartType.Line:
                        case ChartType.LineMarkers:
                        case ChartType.LineMarkersStacked:
                        case ChartType.LineMarkersStacked100:
                        case ChartType.LineStacked:
                        case ChartType.LineStacked100:
                        case ChartType.BarClustered:
                        case ChartType.BarStacked:
                        case ChartType.BarStacked100:
                        case ChartType.ColumnClustered:
                        case ChartType.ColumnStacked:
                        case ChartType.ColumnStacked100:
                        case ChartType.XYScatter:
                        case ChartType.XYScatterLines:
                        case ChartType.XYScatterLinesNoMarkers:
                        case ChartType.XYScatterSmooth:
                        case ChartType.XYScatterSmoothNoMarkers:
                        case ChartType.Bubble:
                        case ChartType.Bubble3DEffect:
                        case ChartType.Radar:
                        case ChartType.RadarFilled:
                        case ChartType.RadarMarkers:
                            if (performBuild)
                            {
                                VerifyChartTypeIsInSupportedList();
                                _chartDescription = GetDVDataChartDescription();
                            }
                            else return true;
                            break;

                        case ChartType.Doughnut:
                        case ChartType.DoughnutExploded:
                            if (performBuild)
                            {
                                VerifyChartTypeIsInSupportedList();
                                _chartDescription = GetDVDoughnutChartDescription();
                            }
                            else return true;
                            break;

                        case ChartType.Pie:
                        case ChartType.Pie3D:
                        case ChartType.PieExploded:
                        case ChartType.Pie3DExploded:
                            if (performBuild)
                            {
                                VerifyChartTypeIsInSupportedList();
                                _chartDescription = GetDVPieChartDescription();
                            }
                            else return true;
                            break;

                        case ChartType.StockHLC:
                        case ChartType.StockOHLC:
                        case ChartType.StockVHLC:
                        case ChartType.StockVOHLC:

                            if (performBuild)
                            {
                                VerifyChartTypeIsInSupportedList();
                                _chartDescription = GetDVStockChartDescription();
                            }
                            else return true;
                            break;

                        // combo chart
                        case ChartType.Combo:
                            // Combo charts use the data chart builder too. Each series is then
                            // described according to its own series type and chart type, and axes
                            // are adjusted for series on the secondary group.
                            if (performBuild)
                            {
                                VerifyChartTypeIsInSupportedList();
                                _chartDescription = GetDVDataChartDescription();
                            }
                            else return true;
                            break;
                    }

                    // Reached with a null description for chart types that have no case above,
                    // such as PieOfPie or BarOfPie; the message names the chart type.
                    if (this._chartDescription == null)
                        throw new NotSupportedException(_chartAdapter.GetResourceString("Error_ChartTypeNotSupportedForRendering",
                            this._chartData.ChartType.ToString()));
                
                return true;
            }


            #endregion  // BuildChartDescription

            #region BuildGroupedScatterSeriesData
            /// <summary>
            /// Groups scatter items by series name and provides each group to the renderer as
            /// groupedscatterseriesdata{i}. Names come from ChartSeriesInfos, where they are made
            /// unique and each kept series has at least one point, so there is one group per
            /// series; the series description at index i binds to ref i. Example: series A with
            /// three points and B with two give a three-item group and a two-item group.
            /// </summary>
            private void BuildGroupedScatterSeriesData()
            {
                if (!this._isDataChanged)
                    return;

                // Reads through the cache, so after ProcessChartDataChange has nulled it this
                // recomputes from the worksheet, and otherwise it reuses the earlier list.
                this._scatterSeriesDataItems = GetScatterSeriesDataItems();

                Dictionary<string, List<ScatterSeriesDataItem>> groups =
                    new Dictionary<string, List<ScatterSeriesDataItem>>();

                foreach (ScatterSeriesDataItem item in this._scatterSeriesDataItems)
                {
                    string key = item.SeriesName;
                    if (groups.ContainsKey(key))
                        groups[key].Add(item);
                    else
                    {
                        groups[key] = new List<ScatterSeriesDataItem>();
                        groups[key].Add(item);
                    }
                }

                for (int i = 0; i < groups.Values.Count; i++)
                {
                    string key = String.Format(GROUPED_SCATTER_SERIES_DATA_REF_NAME, i.ToString());
                    this.ChartElementPlatformHelper.ProvideRendererRefValue(
                        _renderer, this._chartContainer, key, groups.Values.ToList()[i].ToArray());
                }

                this._groupedScatterSeriesDataItems = groups.Values.ToList();
            }
            #endregion //BuildGroupedScatterSeriesData

            #region BuildGroupedSeriesData

            /// <summary>
            /// Flattens all series points and groups them either by category text (Row) or by
            /// series name (Col), providing group i as groupedseriesdata{i}. Example: series S1 and
            /// S2 over Q1, Q2 and Q3 give two three-point groups when grouped by Col, or three
            /// two-point groups when grouped by Row. Within one data-changed pass it can run
            /// several times; a later call overwrites the refs with the same index.
            /// </summary>
            private void BuildGroupedSeriesData(GroupedSeriesOrderBy orderBy = GroupedSeriesOrderBy.Row)
            {
                if (!this._isDataChanged)
                    return;

                this._seriesDataItems = GetSeriesDataItems();

                Dictionary<string, List<SeriesDataItem>> groups = new Dictionary<string, List<SeriesDataItem>>();

                foreach (SeriesDataItem item in this._seriesDataItems)
                {
                    // Row keys are category labels produced by GetSeriesDataItems, where a missing
                    // label becomes the text of its zero-based index, so unlabeled points still
                    // land in distinct groups.
                    string key = (orderBy == GroupedSeriesOrderBy.Row) ? item.Row : item.Col;
                    if (groups.ContainsKey(key))
                        groups[key].Add(item);
                    else
                    {
                        groups[key] = new List<SeriesDataItem>();
                        groups[key].Add(item);
                    }
                }

                for (int i = 0; i < groups.Values.Count; i++)
                {
                    string key = String.Format(GROUPED_SERIES_DATA_REF_NAME, i.ToString());
                    this.ChartElementPlatformHelper.ProvideRendererRefValue(
                        _renderer, this._chartContainer, key, groups.Values.ToList()[i].ToArray());
                }

                this._groupedSeriesDataItems = groups.Values.ToList();
            }

            #endregion  // BuildGroupedSeriesData

            #region BuildChartSeriesInfos

            /// <summary>
            /// Lists the series to draw, skipping those that ShouldSkipSeries rejects, so
            /// ExcelSeriesIndex is a position among kept series, not among all Excel series. Names
            /// are normalized with the one-based position and made unique by appending the adapter
            /// state's next counter value. Example: two series that both normalize to Sales become
            /// Sales and Sales followed by a counter number.
            /// </summary>
            private void BuildChartSeriesInfos()
            {
                _chartSeriesInfos = new List<ChartSeriesInfo>();

                // manage UWS series names
                HashSet<string> uniqueNamesHashSet = new HashSet<string>();

                int excelSeriesIndex = 0;
                foreach (Series excelSeries in this._chartData.SeriesCollection)
                {
                    if (this.ShouldSkipSeries(excelSeries))
                        continue;

                    string excelSeriesName =
                        SpreadsheetChartAdapterHelpers.NormalizeSeriesName(excelSeries, excelSeriesIndex + 1, true);

                    // if name already exists, append suffix until not unique anymore
                    string suffixedName = excelSeriesName;
                    // The counter lives in the adapter state, which survives rebuilds, so the
                    // suffix is not reset between passes and can differ from one pass to the next.
                    while (uniqueNamesHashSet.Contains(suffixedName))
                        suffixedName = excelSeriesName + this.AdapterState.GetNextCounterValue().ToString();

                    uniqueNamesHashSet.Add(suffixedName);

                    string excelSeriesTitle =
                        SpreadsheetChartAdapterHelpers.NormalizeSeriesTitleName(excelSeries, excelSeriesIndex + 1);

                    this._chartSeriesInfos.Add(new ChartSeriesInfo
                    {
                        ExcelSeries = excelSeries,
                        ExcelSeriesName = suffixedName,
                        ExcelSeriesTitle = excelSeriesTitle,
                        ExcelSeriesIndex = excelSeriesIndex
                    });

                    excelSeriesIndex++;
                }
            }

            #endregion  // BuildChartSeriesInfos

            #region BuildPieData

            /// <summary>
            /// Builds pie items by category, taking only the first point in each category group.
            /// Points are listed series by series, so the first series supplies every category it
            /// has and a later series adds only categories the earlier ones lack. Example: series A
            /// over X and Y, and B over X, Y and Z, give X and Y from A and Z from B.
            /// </summary>
            private void BuildPieData()
            {
                if (!this._isDataChanged)
                    return;

                this._seriesDataItems = GetSeriesDataItems();

                Dictionary<string, List<SeriesDataItem>> groups = new Dictionary<string, List<SeriesDataItem>>();

                foreach (SeriesDataItem item in this._seriesDataItems)
                {
                    string key = item.Row;
                    if (groups.ContainsKey(key))
                        groups[key].Add(item);
                    else
                    {
                        groups[key] = new List<SeriesDataItem>();
                        groups[key].Add(item);
                    }
                }

                List<List<SeriesDataItem>> seriesDataItemsList = groups.Values.ToList();
                this._pieDataItems = new List<PieDataItem>();

                foreach (List<SeriesDataItem> seriesDataItems in seriesDataItemsList)
                {
                    // The first item of a group is always present, because a group is created only
                    // when an item is added to it.
                    PieDataItem item = new PieDataItem
                    {
                        CategoryName = seriesDataItems[0].Row,
                        Value = seriesDataItems[0].Value,
                        SeriesName = seriesDataItems[0].Col

                    };
                    this._pieDataItems.Add(item);
                }

                this.ChartElementPlatformHelper.ProvideRendererRefValue(
                    _renderer, this._chartContainer, PIE_DATA_REF_NAME, this._pieDataItems.ToArray());
            }

            #endregion  // BuildPieData

            #region BuildLegendDescriptionIfNecessary

            /// <summary>
            /// Three cases: an Excel legend with an existing description keeps it; no Excel legend
            /// drops any existing description; otherwise a new description is built. The last case
            /// also runs when there is neither an Excel legend nor a description, and
            /// GetDVLegendDescription then returns without building.
            /// </summary>
            private void BuildLegendDescriptionIfNecessary()
            {
                if (this._chartData.Legend != null)
                {
                    if (this._legendDescription != null)
                        return;
                }

                else if (this._legendDescription != null)
                {
                    this._legendDescription = null;
                    return;

                }

                this.GetDVLegendDescription();
            }

            #endregion  // BuildLegendDescriptionIfNecessary

            #region BuildStackedSeriesData
            /// <summary>
            /// Transposes series values into one item per category, each with arrays of values and
            /// series names indexed by series position in ChartSeriesInfos. Categories come from
            /// the first series' x values, so every series needs at least that many values.
            /// Example: S1 with values 1 and 2 and S2 with values 3 and 4 over categories Q1 and Q2
            /// give Q1 with values 1, 3 and Q2 with values 2, 4.
            /// </summary>
            private void BuildStackedSeriesData()
            {
                if (!this._isDataChanged)
                    return;

                this._stackedSeriesDataItems = new List<StackedSeriesDataItem>();

                // Needs at least one series info; the first series decides how many categories the
                // stacked data has.
                this.GetSeriesValuesNormalized(this.ChartSeriesInfos[0].ExcelSeries, out object[] values, out object[] xValues);
                int categoryCount = xValues.Length;
                int valueCount = values.Length;
                int categoryIndex = 0;

                int seriesCount = this.ChartSeriesInfos.Count;

                // Every series info gets a column, stacked or not, so fragment i can bind to
                // SeriesValues[i] using its position in ChartSeriesInfos.
                object[,] valueMap = new object[categoryCount, seriesCount];

                // transpose grid data
                for (int i = 0; i < categoryCount; i++)
                {
                    int seriesIndex = 0;
                    foreach (ChartSeriesInfo info in this.ChartSeriesInfos)
                    {
                        this.GetSeriesValuesNormalized(info.ExcelSeries, out object[] thisvalues, out object[] thisxValues);

                        valueMap[categoryIndex, seriesIndex] = Convert.ToDouble(thisvalues[categoryIndex]);
                        seriesIndex++;
                    }
                    categoryIndex++;
                }

                // group by category
                categoryIndex = 0;
                for (int i = 0; i < categoryCount; i++)
                {
                    double[] stackedSeriesValues = new double[seriesCount];
                    string[] stackedSeriesNames = new string[seriesCount];

                    int j = 0;
                    foreach (ChartSeriesInfo info in this.ChartSeriesInfos)
                    {
                        stackedSeriesValues[j] = Convert.ToDouble(valueMap[categoryIndex, j]);
                        stackedSeriesNames[j] = info.ExcelSeriesName;
                        j++;
                    }

                    // Category labels come from the first series' normalized x values, so an empty
                    // label shows as its zero-based index.
                    StackedSeriesDataItem item = new StackedSeriesDataItem
                    {
                        CategoryName = xValues[i].ToString(),
                        SeriesValues = stackedSeriesValues,
                        SeriesNames = stackedSeriesNames
                    };

                    this._stackedSeriesDataItems.Add(item);
                    categoryIndex++;
                }

                this.ChartElementPlatformHelper.ProvideRendererRefValue(
                    _renderer, this._chartContainer, STACKED_SERIES_DATA_REF_NAME, this._stackedSeriesDataItems.ToArray());
            }
            #endregion // BuildStackedSeriesData

            #region BuildStockData

            /// <summary>
            /// Folds series points into one StockDataItem per category label. Points arrive series
            /// by series, and the index advances each time the series name changes, so it equals
            /// the series position, which SetPropertyValue maps to a component. Example: StockHLC
            /// with series H, L and C over days D1 and D2 yields two items, each holding High, Low
            /// and Close.
            /// </summary>
            private void BuildStockData()
            {
                if (!this._isDataChanged)
                    return;
                this._stockDataItems = new List<StockDataItem>();

                this._seriesDataItems = GetSeriesDataItems();

                ChartType chartType = this._chartData.ChartType;

                // 0: stockHLC 1: stockOHLC 2:stockVHLC 3:stockVOHLC
                string currentCol = string.Empty;
                StockDataItem item = null;
                int seriesIndex = -1;
                // The dictionary keeps one item per category label, so later series write into the
                // item created by the first series for that label.
                Dictionary<string, StockDataItem> stockDataItemsInOrder =
                    new Dictionary<string, StockDataItem>();
                foreach (SeriesDataItem seriesDataItem in this._seriesDataItems)
                {
                    // create a stock item for each category (row)
                    if (!stockDataItemsInOrder.ContainsKey(seriesDataItem.Row))
                    {
                        item = new StockDataItem();
                        item.CategoryName = seriesDataItem.Row;
                        stockDataItemsInOrder.Add(item.CategoryName, item);
                    }
                    else
                        item = stockDataItemsInOrder[seriesDataItem.Row];

                    // update series index when series has changed (changes with each column)
                    if (seriesDataItem.Col != currentCol)
                    {
                        // Series names are unique, so the name changes exactly when the points of
                        // the next series start.
                        seriesIndex++;
                        currentCol = seriesDataItem.Col;
                    }

                    // set property value according to series index
                    item.SetPropertyValue(chartType, seriesIndex, seriesDataItem.Value);

                }

                foreach (StockDataItem stockDataItem in stockDataItemsInOrder.Values)
                    this._stockDataItems.Add(stockDataItem);


                this.ChartElementPlatformHelper.ProvideRendererRefValue(
                    _renderer, this._chartContainer, STOCK_DATA_REF_NAME, this._stockDataItems.ToArray());
            }

            #endregion  // BuildStockData

            #region GetDVDataChartDescription
            /// <summary>
            /// Builds the data chart description used for category, scatter, bubble, radar and
            /// combo charts. Each Excel axis becomes an axis info, using angle and radius axes for
            /// radar types, and each kept series becomes a series description. Combo axis fixes,
            /// name checks and gridline syncing are then applied before axes and series are set on
            /// the description.
            /// </summary>
            private Description GetDVDataChartDescription()
            {
                ChartElementPlatformHelper.EnsureTypeNameLoaded(
                          PLATFORM_NEUTRAL_TYPE_NAME_DATACHART);

                DataChartCategoryCoreDescriptionModule.Register(this._renderer.Context);
                DataChartCategoryDescriptionModule.Register(this._renderer.Context);
                DataChartVerticalCategoryDescriptionModule.Register(this._renderer.Context);

                DataChartDescription returnValue = new DataChartDescription();
                AxisInfos axisInfos = new AxisInfos();

                // axis descriptions
                foreach (Axis excelAxis in this._chartData.AxisCollection)
                {
                    switch (excelAxis.Type)
                    {
                        // Category axes first provide row-grouped data. Series descriptions that
                        // bind to grouped data later regroup by series into the same ref names,
                        // overwriting the refs at the indexes both groupings share.
                        case AxisType.Category:
                            this.BuildGroupedSeriesData(GroupedSeriesOrderBy.Row);
                            if (this._chartData.ChartType == ChartType.Radar || this._chartData.ChartType == ChartType.RadarMarkers || this._chartData.ChartType == ChartType.RadarFilled)
                            {
                                axisInfos.Add(
                                SpreadsheetChartAdapterHelpers.GetDVCategoryAngleAxisInfo(excelAxis, this.AdapterState));
                            }
                            else
                            {
                                axisInfos.Add(
                                SpreadsheetChartAdapterHelpers.GetDVCategoryAxisInfo(excelAxis, this.AdapterState));
                            }
                            break;
                        case AxisType.Value:
                            if (this._chartData.ChartType == ChartType.Radar || this._chartData.ChartType == ChartType.RadarMarkers || this._chartData.ChartType == ChartType.RadarFilled)
                            {
                                axisInfos.Add(
                                SpreadsheetChartAdapterHelpers.GetDVNumericRadiusAxisInfo(excelAxis, this.AdapterState));
                            }
                            else
                            {
                                axisInfos.Add(
                                SpreadsheetChartAdapterHelpers.GetDVValueAxisInfo(excelAxis, this.AdapterState));
                            }
                            break;
                        case AxisType.SeriesAxis:
                            break;
                    }
                }

                // series descriptions
                List<SeriesDescription> seriesDescriptions = new List<SeriesDescription>();
                int seriesIndex = 0;
                bool isDualYAxis = false;

                int enabledStackedSeriesCount = 0;

                Dictionary<Series, SeriesDescription> excelToSeriesDescriptions =
                    new Dictionary<Series, SeriesDescription>();

                Dictionary<SeriesDescription, Series> seriesDescriptionToExcel =
                    new Dictionary<SeriesDescription, Series>();


                foreach (ChartSeriesInfo chartSeriesInfo in this.ChartSeriesInfos)
                {
                    Series excelSeries = chartSeriesInfo.ExcelSeries;



                    // All stacked series are drawn by one stacked description whose fragments
                    // cover every stacked series, so only the first stacked series gets a
                    // description. Later stacked series are skipped but still advance seriesIndex,
                    // keeping grouped-data refs aligned with series positions. Example: stacked
                    // series at positions 0, 1 and 2 give one description with three fragments.
                    if (excelSeries.ChartType.ToString().Contains("Stacked"))
                    {
                        enabledStackedSeriesCount++;
                        if (enabledStackedSeriesCount > 1) {
                            seriesIndex++;
                            continue;
                        }
                    }

                    // if combo chart and series is on secondary axis, need to set isDualYAxis to true
                    if (this.IsComboChart && SpreadsheetChartAdapterHelpers.GetSeriesHasDualNumericAxes(excelSeries))
                        isDualYAxis = true;

                    // create series description based on excel series type
                    SeriesDescription seriesDescription = this.GetDVSeriesDescription(excelSeries, seriesIndex, axisInfos) as SeriesDescription;
                    if (seriesDescription != null)
                    {
                        seriesDescriptions.Add(seriesDescription);

                        excelToSeriesDescriptions.Add(excelSeries, seriesDescription);
                        seriesDescriptionToExcel.Add(seriesDescription, excelSeries);

                        // Once any stacked series exists, category axes take their labels from the
                        // stacked data, whose items carry the category text in CategoryName.
                        if (excelSeries.ChartType.ToString().Contains("Stacked"))
                        {
                            // revise category axis for stacked series
                            foreach (AxisInfo axisInfo in axisInfos.List)
                            {
                                if (axisInfo.IsCategoryAxis)
                                {
                                    ((CategoryAxisBaseDescription)axisInfo.AxisDescription).Label = "CategoryName";
                                    ((CategoryAxisBaseDescription)axisInfo.AxisDescription).DataSourceRef = STACKED_SERIES_DATA_REF_NAME;
                                }
                            }

                        }
                    }
                    else
                    {
                        // Raised when GetDVSeriesDescription has no mapping for the series type;
                        // the message names that type.
                        throw new NotSupportedException(this._chartAdapter.GetResourceString(
                            "Error_UnsupportedSeriesType",
                            excelSeries.Type.ToString()));
                    }

                    seriesIndex++;
                }

                // if it is a combo chart and it contains a series on secondary axis
                // then the series without dual axes are moved to the primary axes
                if (this.IsComboChart && isDualYAxis)
                {
                    // Only horizontal anchored category series that point at the secondary X axis
                    // are moved, and both of their axis refs switch to the primary pair; other
                    // description kinds keep their refs.
                    foreach (Series excelSeries in excelToSeriesDescriptions.Keys)
                    {
                        if (!SpreadsheetChartAdapterHelpers.GetSeriesHasDualNumericAxes(excelSeries))
                        {
                            SeriesDescription seriesDescription = excelToSeriesDescriptions[excelSeries];
                            if (seriesDescription is HorizontalAnchoredCategorySeriesDescription &&
                                ((HorizontalAnchoredCategorySeriesDescription)seriesDescription).XAxisRef == DATACHART_X_AXIS_SECONDARY_NAME)
                            {
                                ((HorizontalAnchoredCategorySeriesDescription)seriesDescription).XAxisRef = DATACHART_X_AXIS_PRIMARY_NAME;
                                ((HorizontalAnchoredCategorySeriesDescription)seriesDescription).YAxisRef = DATACHART_Y_AXIS_PRIMARY_NAME;
                            }
                        }
                    }
                }

                // If the series list has changed then the DataChart description must be re-rendered. This is because the DataChart description
                // imports all non-instance mutable member changes after it is initially rendered. Because the series collection is an instance mutable
                // member, any changes that occur to the series list need to have the description completely re-rendered rather than the changes just 
                // imported.
                if (this._isUpdatingChartUI && _lastSeriesListCount != -1 && _lastSeriesListCount != this.ChartSeriesInfos.Count)
                {
                    // The reset render uses the new description object with empty axes and series,
                    // clearing what is drawn before BuildAndRenderDescriptions renders the full
                    // description. It is skipped on the first render, while the stored count is
                    // still -1.
                    returnValue.Axes = new AxisDescription[0];
                    returnValue.Series = new SeriesDescription[0];
                    this.RenderChartDescription(returnValue);
                }

                // Runs before the axes array is taken from the infos, because it sets
                // RangeChangedRef on the axis descriptions those infos hold.
                this.SyncAxisMajorGridLines(axisInfos);

                // Series names from ChartSeriesInfos are already unique; this pass still renames
                // any duplicate among the final descriptions by appending counter values.
                this.VerifyUniqueSeriesNames(seriesDescriptions);

                returnValue.Axes = axisInfos.GetAxisDescriptionArray();
                returnValue.Series = seriesDescriptions.ToArray();

                this.SetCommonDataChartProperties(returnValue);

                return returnValue;
            }

            #endregion  // GetDVDataChartDescription

            #region GetDVDoughnutChartDescription

            /// <summary>
            /// Builds one ring per kept series with values, all sharing a tooltip template whose
            /// placeholders name SeriesDataItem members. StartAngle is FirstSliceAngle minus 90,
            /// clamped at -360, so 0 gives -90 and 45 gives -45. DoughnutHoleSize is passed through
            /// unchanged as the inner extent.
            /// </summary>
            private Description GetDVDoughnutChartDescription()
            {
                ChartElementPlatformHelper.EnsureTypeNameLoaded(
                        PLATFORM_NEUTRAL_TYPE_NAME_DOUGHNUTCHART);

                DoughnutChartDescriptionMetadata.Register(this._renderer.Context);

                DoughnutChartDescription returnValue = new DoughnutChartDescription();

                // set common data series properties
                this._doughnutChartToolTip = "Series '{Col}' Point '{Row}' Value: {Value}";
                this.ChartElementPlatformHelper.ProvideRendererRefValue(
                    _renderer, this._chartContainer, DOUGHNUT_CHART_TOOLTIP_REF_NAME, this._doughnutChartToolTip);

                // series descriptions
                int seriesIndex = 0;

                List<RingSeriesDescription> seriesDescriptions = new List<RingSeriesDescription>();

                foreach (ChartSeriesInfo chartSeriesInfo in this.ChartSeriesInfos)
                {
                    Series excelSeries = chartSeriesInfo.ExcelSeries;

                    // skip if series has no values
                    if (excelSeries.Values == null || excelSeries.Values.GetValues().Length < 1)
                    {
                        // A series with null Values or an empty value array is skipped but still
                        // advances seriesIndex, so data refs and point colors stay tied to its
                        // position.
                        seriesIndex++;
                        continue;
                    }

                    // create series description based on excel series type
                    RingSeriesDescription seriesDescription = this.GetDVSeriesDescription(excelSeries, seriesIndex, null) as RingSeriesDescription;
                    // GetDVSeriesDescription received null axis infos, because ring series use no
                    // axes.
                    if (seriesDescription != null)
                    {
                        // doughnut chart specific properties
                        seriesDescription.StartAngle = Math.Max(-360, 
                            this._chartData.FirstSliceAngle - 90);

                        // add to collection
                        seriesDescriptions.Add(seriesDescription);

                        // set common data series properties
                        seriesDescription.TooltipTemplateRef = DOUGHNUT_CHART_TOOLTIP_REF_NAME;

                        // series point fill
                        seriesDescription.Brushes =
                            SpreadsheetChartAdapterHelpers.GetSeriesDataPointsFillColorArray(excelSeries, seriesIndex);
                    }
                    else
                    {
                        throw new NotSupportedException(this._chartAdapter.GetResourceString(
                            "Error_UnsupportedSeriesType",
                            excelSeries.Type.ToString()));
                    }

                    seriesIndex++;
                }

                // set properties common to all doughnut chart series
                returnValue.InnerExtent = this._chartData.DoughnutHoleSize;

                returnValue.Series = seriesDescriptions.ToArray();

                // chart plot area fill color
                string plotFillColor = SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(
                    this._chartData.PlotArea.FillResolved, this.Workbook);
                // An empty color string from the plot area fill falls back to a transparent
                // background.
                if (!string.IsNullOrEmpty(plotFillColor))
                    returnValue.Background = plotFillColor;
                else
                    returnValue.Background = CSS_TRANSPARENT;

                return returnValue;
            }

            #endregion  // GetDVDoughnutChartDescription

            #region GetDVLegendDescription

            /// <summary>
            /// Stores its result in the legend field instead of returning it. Pie and doughnut
            /// types get an item legend and other types a series legend. The name is the legend ref
            /// that chart descriptions point at, and an unresolved legend fill gives a transparent
            /// background.
            /// </summary>
            private void GetDVLegendDescription()
            {
                if (this._chartData.Legend == null)
                    return;

                LegendDescriptionModule.Register(this._renderer.Context);
                ItemLegendDescriptionModule.Register(this._renderer.Context);

                string fillColor;
                switch (this._chartData.ChartType)
                {
                    case ChartType.Doughnut:
                    case ChartType.DoughnutExploded:
                    case ChartType.Pie:
                    case ChartType.Pie3D:
                    case ChartType.PieOfPie:
                    case ChartType.PieExploded:
                    case ChartType.Pie3DExploded:
                    case ChartType.BarOfPie:
                        this._legendDescription = new ItemLegendDescription();
                        break;
                    default:
                        this._legendDescription = new LegendDescription();
                        break;
                }

                this._legendDescription.Name = CHART_LEGEND_REF_NAME;

                fillColor = SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(
                        this._chartData.Legend.FillResolved, Workbook);

                if (!string.IsNullOrEmpty(fillColor))
                    ((LegendBaseDescription)this._legendDescription).Background = fillColor;
                else
                    ((LegendBaseDescription)this._legendDescription).Background = CSS_TRANSPARENT;
            }

            #endregion  // GetDVLegendDescription

            #region GetDVPieChartDescription

            /// <summary>
            /// Builds a pie chart from pie items bound through ValueMemberPath and LabelMemberPath.
            /// Only the first kept series supplies slice colors and explosion. ExplodedRadius is
            /// the larger of the biggest point explosion and the series explosion, divided by 100:
            /// 25 and 10 give 0.25. The others threshold is set to double.MinValue, below which no
            /// finite slice value can fall.
            /// </summary>
            private Description GetDVPieChartDescription()
            {
                ChartElementPlatformHelper.EnsureTypeNameLoaded(
                        PLATFORM_NEUTRAL_TYPE_NAME_PIECHART);

                PieChartDescriptionModule.Register(this._renderer.Context);

                this.BuildPieData();

                PieChartDescription returnValue = new PieChartDescription();

                // pie chart specific properties
                returnValue.DataSourceRef = PIE_DATA_REF_NAME;
                returnValue.ValueMemberPath = "Value";
                returnValue.LabelMemberPath = "CategoryName";
                returnValue.LegendRef = CHART_LEGEND_REF_NAME;

                returnValue.StartAngle = Math.Max(-360, 
                    this._chartData.FirstSliceAngle - 90);

                // The placeholders name PieDataItem members, so the tooltip shows the series,
                // category and value of the hovered slice.
                this._pieChartToolTip = "Series '{SeriesName}' Point '{CategoryName}' Value: {Value}";
                this.ChartElementPlatformHelper.ProvideRendererRefValue(
                    _renderer, this._chartContainer, PIE_CHART_TOOLTIP_REF_NAME, this._pieChartToolTip);

                returnValue.TooltipTemplateRef = PIE_CHART_TOOLTIP_REF_NAME;

                // first series
                if (this.ChartSeriesInfos.Count > 0)
                {
                    // Reached only when at least one series is kept; with none, colors, explosion
                    // and threshold keep their defaults.
                    int seriesIndex = 0;
                    Series excelSeries = this.ChartSeriesInfos[seriesIndex].ExcelSeries;

                    // pie series point fill
                    returnValue.Brushes =
                        SpreadsheetChartAdapterHelpers.GetSeriesDataPointsFillColorArray(excelSeries, seriesIndex);

                    // pie series point explosion values
                    int maxExplodedPercentage = 0;
                    returnValue.ExplodedSlices =
                        SpreadsheetChartAdapterHelpers.GetSeriesDataPointsExplosionValues(excelSeries, seriesIndex, ref maxExplodedPercentage);
                    returnValue.ExplodedRadius = Math.Max(maxExplodedPercentage, excelSeries.Explosion) / 100.0;

                    returnValue.OthersCategoryThreshold = double.MinValue;
                }

                // pie chart plot area fill color
                string plotFillColor = SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(
                    this._chartData.PlotArea.FillResolved, this.Workbook);
                if (!string.IsNullOrEmpty(plotFillColor))
                    returnValue.Background = plotFillColor;
                else
                    returnValue.Background = CSS_TRANSPARENT;

                return returnValue;
            }

            #endregion  // GetDVPieChartDescription

            #region GetDVSeriesDescription
            /// <summary>
            /// Chooses a builder by Excel series type; within a builder, the chart type picks the
            /// exact description class. Returns null for any other series type, which callers turn
            /// into NotSupportedException.
            /// </summary>
            private Description GetDVSeriesDescription(
                Series excelSeries,
                int seriesIndex,
                AxisInfos axisInfos)
            {
                switch (excelSeries.Type)
                {
                    case Documents.Excel.Charts.SeriesType.Area:
                    case Documents.Excel.Charts.SeriesType.Bar:
                    case Documents.Excel.Charts.SeriesType.Line:
                            return this.SetupDVBarColumnLineAreaSeriesDescription(excelSeries, seriesIndex);

                    case Documents.Excel.Charts.SeriesType.Ring:
                            return this.SetupDVRingSeriesDescription(excelSeries, seriesIndex);

                    case Documents.Excel.Charts.SeriesType.Radial:
                            return this.SetupDVRadialSeriesDescription(excelSeries, seriesIndex, axisInfos);

                    case Documents.Excel.Charts.SeriesType.Bubble:
                    case Documents.Excel.Charts.SeriesType.Scatter:
                        return this.SetupDVScatterBubbleSeriesDescription(excelSeries, seriesIndex, axisInfos);
                    
                    default:
                        return null;
                }
            }

            #endregion  // GetDVSeriesDescription

            #region GetDVStockChartDescription

            /// <summary>
            /// Builds a data chart with a category axis, a prices axis and, for the two volume
            /// types, a volume axis. Series positions in ChartSeriesInfos are fixed by chart type
            /// and match StockDataItem.SetPropertyValue: StockVOHLC expects volume, open, high, low
            /// and close at positions 0 to 4. The chart holds a volume column series where
            /// applicable, one financial price series and optional line series.
            /// </summary>
            private Description GetDVStockChartDescription()
            {
                if (!this.IsStockChart)
                    return null;

                ChartElementPlatformHelper.EnsureTypeNameLoaded(
                    PLATFORM_NEUTRAL_TYPE_NAME_DATACHART);

                DataChartFinancialDescriptionModule.Register(this._renderer.Context);
                DataChartCategoryDescriptionModule.Register(this._renderer.Context);

                DataChartDescription returnValue = null;

                // Stock data must be provided before the axes and series are described, since all
                // of them bind to the stock data ref.
                this.BuildStockData();
                switch (this._chartData.ChartType)
                {
                    case ChartType.StockHLC:

                        // HLC and OHLC need exactly one visible category axis, one visible primary
                        // non-category axis and no visible secondary non-category axis; any other
                        // count throws with the chart type in the message.
                        if (!this.VerifyExcelAxesCountAndType(1, 1, 0))
                            throw new NotSupportedException(this._chartAdapter.GetResourceString(
                                "Error_InvalidAxesCountOrTypeForChartType",
                                this._chartData.ChartType.ToString()));

                        returnValue = new DataChartDescription();

                        CategoryAxisBaseDescription xAxisDV1 =
                            this.GetDVStockChartXAxisDescription(
                                SpreadsheetChartAdapterHelpers.GetExcelAxisByAxisType(AxisGroupType.PrimaryX, this._chartData.AxisCollection, this.AdapterState));

                        NumericYAxisDescription pricesAxisDV1 =
                            this.GetDVStockChartYAxisPricesDescription(
                                SpreadsheetChartAdapterHelpers.GetExcelAxisByAxisType(AxisGroupType.PrimaryY, this._chartData.AxisCollection, this.AdapterState));

                        returnValue.Axes = new AxisDescription[]
                        {
                         xAxisDV1,
                         pricesAxisDV1
                        };

                        List<SeriesDescription> series1 = new List<SeriesDescription>();
                        series1.Add(this.GetDVStockSeries_HLC_Description(xAxisDV1.Name, pricesAxisDV1.Name));

                        // A missing position gives null, and
                        // AddDVStockChartLineSeriesDescriptionsIfNeeded ignores null components.
                        Series excelSeriesH1 = this.ChartSeriesInfos.Count > 0 ? this.ChartSeriesInfos[0].ExcelSeries : null;
                        Series excelSeriesL1 = this.ChartSeriesInfos.Count > 1 ? this.ChartSeriesInfos[1].ExcelSeries : null;
                        Series excelSeriesC1 = this.ChartSeriesInfos.Count > 2 ? this.ChartSeriesInfos[2].ExcelSeries : null;

                        AddDVStockChartLineSeriesDescriptionsIfNeeded(
                                                excelSeriesH1, excelSeriesL1, excelSeriesC1, null, null,
                                                series1,
                                                xAxisDV1.Name,
                                                pricesAxisDV1.Name);

                        returnValue.Series = series1.ToArray();

                        break;
                    case ChartType.StockOHLC:

                        if (!this.VerifyExcelAxesCountAndType(1, 1, 0))
                            throw new NotSupportedException(this._chartAdapter.GetResourceString(
                                "Error_InvalidAxesCountOrTypeForChartType",
                                this._chartData.ChartType.ToString()));

                        returnValue = new DataChartDescription();

                        CategoryAxisBaseDescription xAxisDV2 =
                            this.GetDVStockChartXAxisDescription(
                                SpreadsheetChartAdapterHelpers.GetExcelAxisByAxisType(AxisGroupType.PrimaryX, this._chartData.AxisCollection, this.AdapterState));

                        NumericYAxisDescription pricesAxisDV2 =
                            this.GetDVStockChartYAxisPricesDescription(
                                SpreadsheetChartAdapterHelpers.GetExcelAxisByAxisType(AxisGroupType.PrimaryY, this._chartData.AxisCollection, this.AdapterState));
                        
                        returnValue.Axes = new AxisDescription[]
                        {
                            xAxisDV2,
                            pricesAxisDV2
                        };

                        List<SeriesDescription> series2 = new List<SeriesDescription>();
                        series2.Add(this.GetDVStockSeries_OHLC_Description(xAxisDV2.Name, pricesAxisDV2.Name));

                        Series excelSeriesO2 = this.ChartSeriesInfos.Count > 0 ? this.ChartSeriesInfos[0].ExcelSeries : null;
                        Series excelSeriesH2 = this.ChartSeriesInfos.Count > 1 ? this.ChartSeriesInfos[1].ExcelSeries : null;
                        Series excelSeriesL2 = this.ChartSeriesInfos.Count > 2 ? this.ChartSeriesInfos[2].ExcelSeries : null;
                        Series excelSeriesC2 = this.ChartSeriesInfos.Count > 3 ? this.ChartSeriesInfos[3].ExcelSeries : null;

                        AddDVStockChartLineSeriesDescriptionsIfNeeded(
                                                excelSeriesH2, excelSeriesL2, excelSeriesC2, excelSeriesO2, null,
                                                series2,
                                                xAxisDV2.Name,
                                                pricesAxisDV2.Name);

                        returnValue.Series = series2.ToArray();

                        break;

                    // The volume types also need one visible secondary non-category axis, which
                    // becomes the volume axis.
                    case ChartType.StockVHLC:

                        if (!this.VerifyExcelAxesCountAndType(1, 1, 1))
                            throw new NotSupportedException(this._chartAdapter.GetResourceString(
                                "Error_InvalidAxesCountOrTypeForChartType",
                                this._chartData.ChartType.ToString()));

                        returnValue = new DataChartDescription();

                        CategoryAxisBaseDescription xAxisDV3 =
                            this.GetDVStockChartXAxisDescription(
                                SpreadsheetChartAdapterHelpers.GetExcelAxisByAxisType(AxisGroupType.PrimaryX, this._chartData.AxisCollection, this.AdapterState));

                        NumericYAxisDescription pricesAxisDV3 =
                            this.GetDVStockChartYAxisPricesDescription(
                                SpreadsheetChartAdapterHelpers.GetExcelAxisByAxisType(AxisGroupType.PrimaryY, this._chartData.AxisCollection, this.AdapterState));

                        NumericYAxisDescription volumeAxisDV3 =
                            this.GetDVStockChartYAxisVolumeDescription(
                                SpreadsheetChartAdapterHelpers.GetExcelAxisByAxisType(AxisGroupType.SecondaryY, this._chartData.AxisCollection, this.AdapterState));

                        returnValue.Axes = new AxisDescription[]
                        {
                            xAxisDV3,
                            pricesAxisDV3,
                            volumeAxisDV3
                        };

                        Series excelSeriesV3 = this.ChartSeriesInfos.Count > 0 ? this.ChartSeriesInfos[0].ExcelSeries : null;
                        Series excelSeriesH3 = this.ChartSeriesInfos.Count > 1 ? this.ChartSeriesInfos[1].ExcelSeries : null;
                        Series excelSeriesL3 = this.ChartSeriesInfos.Count > 2 ? this.ChartSeriesInfos[2].ExcelSeries : null;
                        Series excelSeriesC3 = this.ChartSeriesInfos.Count > 3 ? this.ChartSeriesInfos[3].ExcelSeries : null;

                        List<SeriesDescription> series3 = new List<SeriesDescription>();
                        // The volume column series is added before the price series, so it comes
                        // first in the series array.
                        series3.Add(this.GetDVStockSeries_Volume_Description(excelSeriesV3, xAxisDV3.Name, volumeAxisDV3.Name));
                        series3.Add(this.GetDVStockSeries_HLC_Description(xAxisDV3.Name, pricesAxisDV3.Name));

                        AddDVStockChartLineSeriesDescriptionsIfNeeded(
                                                excelSeriesH3, excelSeriesL3, excelSeriesC3, null, excelSeriesV3,
                                                series3,
                                                xAxisDV3.Name,
                                                pricesAxisDV3.Name,
                                                volumeAxisDV3.Name);

                        returnValue.Series = series3.ToArray();

                        break;

                    case ChartType.StockVOHLC:

                        if (!this.VerifyExcelAxesCountAndType(1, 1, 1))
                            throw new NotSupportedException(this._chartAdapter.GetResourceString(
                                "Error_InvalidAxesCountOrTypeForChartType",
                                this._chartData.ChartType.ToString()));

                        returnValue = new DataChartDescription();

                        CategoryAxisBaseDescription xAxisDV4 =
                            this.GetDVStockChartXAxisDescription(
                                SpreadsheetChartAdapterHelpers.GetExcelAxisByAxisType(AxisGroupType.PrimaryX, this._chartData.AxisCollection, this.AdapterState));

                        NumericYAxisDescription pricesAxisDV4 =
                            this.GetDVStockChartYAxisPricesDescription(
                                SpreadsheetChartAdapterHelpers.GetExcelAxisByAxisType(AxisGroupType.PrimaryY, this._chartData.AxisCollection, this.AdapterState));

                        NumericYAxisDescription volumeAxisDV4 =
                            this.GetDVStockChartYAxisVolumeDescription(
                                SpreadsheetChartAdapterHelpers.GetExcelAxisByAxisType(AxisGroupType.SecondaryY, this._chartData.AxisCollection, this.AdapterState));

                        returnValue.Axes = new AxisDescription[]
                        {
                            xAxisDV4,
                            pricesAxisDV4,
                            volumeAxisDV4
                        };

                        Series excelSeriesV4 = this.ChartSeriesInfos.Count > 0 ? this.ChartSeriesInfos[0].ExcelSeries : null;
                        Series excelSeriesO4 = this.ChartSeriesInfos.Count > 1 ? this.ChartSeriesInfos[1].ExcelSeries : null;
                        Series excelSeriesH4 = this.ChartSeriesInfos.Count > 2 ? this.ChartSeriesInfos[2].ExcelSeries : null;
                        Series excelSeriesL4 = this.ChartSeriesInfos.Count > 3 ? this.ChartSeriesInfos[3].ExcelSeries : null;
                        Series excelSeriesC4 = this.ChartSeriesInfos.Count > 4 ? this.ChartSeriesInfos[4].ExcelSeries : null;

                        List<SeriesDescription> series4 = new List<SeriesDescription>();
                        series4.Add(this.GetDVStockSeries_Volume_Description(excelSeriesV4, xAxisDV4.Name, volumeAxisDV4.Name));
                        series4.Add(this.GetDVStockSeries_OHLC_Description(xAxisDV4.Name, pricesAxisDV4.Name));

                        AddDVStockChartLineSeriesDescriptionsIfNeeded(
                                                excelSeriesH4, excelSeriesL4, excelSeriesC4, excelSeriesO4, excelSeriesV4,
                                                series4,
                                                xAxisDV4.Name,
                                                pricesAxisDV4.Name,
                                                volumeAxisDV4.Name);
                        returnValue.Series = series4.ToArray();

                        break;
                }
                // set properties common to all data chart series
                if (returnValue != null)
                    this.SetCommonDataChartProperties(returnValue);

                return returnValue;
            }

            #endregion  // GetDVStockChartDescription

            #region GetDVStockChartXAxisDescription

            /// <summary>
            /// Category axis for stock charts, labeled by CategoryName from the stock data. Tick
            /// length and gap are set before the shared axis properties are applied, while
            /// UseClusteringMode is set afterwards so the helper cannot overwrite it.
            /// </summary>
            private CategoryAxisBaseDescription GetDVStockChartXAxisDescription(Axis excelAxis)
            {
                CategoryXAxisDescription returnValue = new CategoryXAxisDescription();

                returnValue.Name = STOCKCHART_X_AXIS_NAME;
                returnValue.Label = "CategoryName";
                returnValue.DataSourceRef = STOCK_DATA_REF_NAME;
                returnValue.TickLength = 10.0;
                returnValue.Gap = 0.35;

                SpreadsheetChartAdapterHelpers.SetCommonAxisProperties(
                    returnValue, excelAxis, this.AdapterState);

                returnValue.UseClusteringMode = true;

                return returnValue;
            }


            #endregion  // GetDVStockChartXAxisDescription

            #region GetDVStockChartYAxisPricesDescription

            /// <summary>
            /// Prices axis starting at 0 with large numbers abbreviated. For a visible Excel axis
            /// it hooks a label-format callback under formatlabelstockchartaxis_Prices: a double is
            /// formatted with the axis label formatter and its tick-label number format, and
            /// anything else, or a format that fails, falls back to ToString. A hidden axis gets an
            /// empty format ref.
            /// </summary>
            private NumericYAxisDescription GetDVStockChartYAxisPricesDescription(Axis excelAxis)
            {
                NumericYAxisDescription returnValue = new NumericYAxisDescription();

                returnValue.Name = STOCKCHART_PRICES_AXIS_NAME;
                returnValue.MinimumValue = 0;
                returnValue.AbbreviateLargeNumbers = true;

                SpreadsheetChartAdapterHelpers.SetCommonAxisProperties(
                    returnValue, excelAxis, this.AdapterState);

                if (excelAxis.Visible)
                {
                    string axisFormatLabelRef = "formatlabelstockchartaxis_" + returnValue.Name;
                    ChartElementPlatformHelper.HookAxisFormatLabelEvent(
                        this.AdapterState.Renderer, this.AdapterState.ChartContainerElement, axisFormatLabelRef,
                        delegate(object sender, object value)
                        {
                            if (value is double)
                            {
                                double number = (double)value;
                                ValueFormatter labelValueFormatter = excelAxis.ResolveLabelFormat();
                                if (labelValueFormatter != null)
                                {
                                    string formattedNumber = string.Empty;

                                    if (labelValueFormatter.TryFormatValue(number, excelAxis.TickLabels.NumberFormat, ref formattedNumber))
                                    {
                                        return formattedNumber;
                                    }
                                }
                            }

                            return value.ToString();
                        });

                    returnValue.FormatLabelRef = axisFormatLabelRef;
                }
                else
                {
                    returnValue.FormatLabelRef = string.Empty;
                }

                return returnValue;
            }

            #endregion  // GetDVStockChartYAxisPricesDescription

            #region GetDVStockChartYAxisVolumeDescription

            /// <summary>
            /// Volume axis starting at 0 with large numbers abbreviated; unlike the prices axis, it
            /// gets no label-format callback.
            /// </summary>
            private NumericYAxisDescription GetDVStockChartYAxisVolumeDescription(Axis excelAxis)
            {
                NumericYAxisDescription returnValue = new NumericYAxisDescription();

                returnValue.Name = STOCKCHART_VOLUME_AXIS_NAME;
                returnValue.MinimumValue = 0;
                returnValue.AbbreviateLargeNumbers = true;

                SpreadsheetChartAdapterHelpers.SetCommonAxisProperties(
                    returnValue, excelAxis, this.AdapterState);

                return returnValue;
            }

            #endregion  // GetDVStockChartYAxisVolumeDescription

            #region GetDVStockLineSeriesDescription

            /// <summary>
            /// Line series bound to one stock member. Title and thickness are set after
            /// SetDVSeriesDescriptionProperties, so the title is the member path text, for example
            /// High, and the width is 1 regardless of the Excel line width.
            /// </summary>
            private SeriesDescription GetDVStockLineSeriesDescription(
                Series excelSeries, 
                string valueMemberPath,
                string xAxisRef,
                string yAxisRef)
            {
                LineSeriesDescription returnValue = new LineSeriesDescription();
                returnValue.ShowDefaultTooltip = true;

                this.SetDVSeriesDescriptionProperties(
                    returnValue, excelSeries);

                returnValue.Title = valueMemberPath;
                returnValue.Thickness = 1;

                returnValue.XAxisRef = xAxisRef;
                returnValue.YAxisRef = yAxisRef;

                returnValue.DataSourceRef = STOCK_DATA_REF_NAME;
                returnValue.ValueMemberPath = valueMemberPath;

                return returnValue;
            }

            #endregion  // GetDVStockLineSeriesDescription

            #region GetDVStockSeries_Volume_Description

            /// <summary>
            /// Column series drawing volume on the volume axis; the title and a thickness of 1
            /// override anything set from the Excel series.
            /// </summary>
            private SeriesDescription GetDVStockSeries_Volume_Description(
                Series excelSeries, 
                string volumeXAxisRef,
                string volumeYAxisRef)
            {
                ColumnSeriesDescription returnValue = new ColumnSeriesDescription();
                returnValue.ShowDefaultTooltip = true;

                this.SetDVSeriesDescriptionProperties(
                    returnValue, excelSeries);

                returnValue.Title = "Volume";
                returnValue.Thickness = 1;

                returnValue.XAxisRef = volumeXAxisRef;
                returnValue.YAxisRef = volumeYAxisRef;

                returnValue.DataSourceRef = STOCK_DATA_REF_NAME;
                returnValue.ValueMemberPath = "Volume";

                return returnValue;
            }

            #endregion  // GetDVStockSeries_Volume_Description

            #region GetDVStockSeries_OHLC_Description

            /// <summary>
            /// Financial price series drawn as candlesticks from the four price members; up and
            /// down bar colors come from the chart's UpDownBars when present.
            /// </summary>
            private SeriesDescription GetDVStockSeries_OHLC_Description(
                string xAxisRef,
                string yAxisRef)
            {
                FinancialPriceSeriesDescription returnValue = new FinancialPriceSeriesDescription();
                returnValue.DisplayType = PriceDisplayType.Candlestick.ToString();
                returnValue.ShowDefaultTooltip = true;

                this.SetupDVFinancialSeriesUpDownBars(returnValue);

                returnValue.Title = "Open High Low Close";
                returnValue.Thickness = 1;

                returnValue.XAxisRef = xAxisRef;
                returnValue.YAxisRef = yAxisRef;

                returnValue.DataSourceRef = STOCK_DATA_REF_NAME;
                returnValue.HighMemberPath = STOCKCHART_MEMBER_PATH_HIGH;
                returnValue.LowMemberPath = STOCKCHART_MEMBER_PATH_LOW;
                returnValue.OpenMemberPath = STOCKCHART_MEMBER_PATH_OPEN;
                returnValue.CloseMemberPath = STOCKCHART_MEMBER_PATH_CLOSE;

                return returnValue;
            }

            #endregion  // GetDVStockSeries_OHLC_Description

            #region GetDVStockSeries_HLC_Description

            /// <summary>
            /// Financial price series drawn in OHLC style for HLC charts. The open member path is
            /// still set, and HLC items leave Open at its default of 0.
            /// </summary>
            private SeriesDescription GetDVStockSeries_HLC_Description(
                string xAxisRef,
                string yAxisRef)
            {
                FinancialPriceSeriesDescription returnValue = new FinancialPriceSeriesDescription();
                returnValue.DisplayType = PriceDisplayType.OHLC.ToString();

                this.SetupDVFinancialSeriesUpDownBars(returnValue);

                returnValue.Title = "High Low Close";

                returnValue.XAxisRef = xAxisRef;
                returnValue.YAxisRef = yAxisRef;

                returnValue.DataSourceRef = STOCK_DATA_REF_NAME;
                returnValue.HighMemberPath = STOCKCHART_MEMBER_PATH_HIGH;
                returnValue.LowMemberPath = STOCKCHART_MEMBER_PATH_LOW;
                returnValue.OpenMemberPath = STOCKCHART_MEMBER_PATH_OPEN;
                returnValue.CloseMemberPath = STOCKCHART_MEMBER_PATH_CLOSE;
                returnValue.ShowDefaultTooltip = true;

                return returnValue;
            }

            #endregion  // GetDVStockSeries_HLC_Description

            #region GetHasBubbleSizes
            /// <summary>
            /// True only when bubble sizes exist and every entry is a double or an int; a null or
            /// text entry makes the whole series use radius 0. An empty size array passes, since no
            /// entry fails the test.
            /// </summary>
            private bool GetHasBubbleSizes(Series excelSeries)
            {
                if (excelSeries.BubbleSizes == null)
                    return false;

                object[] bubbleSizeValues = excelSeries.BubbleSizes.GetValues();
                foreach (var size in bubbleSizeValues)
                {
                    if (size == null || (!(size is double) && !(size is int)))
                        return false;
                }

                return true;
            }
            #endregion // GetHasBubbleSizes

            #region GetScatterSeriesDataItems
            /// <summary>
            /// Flattens every kept series into scatter points and caches the list until
            /// ProcessChartDataChange clears it. X values are forced numeric: a non-numeric x
            /// becomes its one-based position, so x values Jan, 5 and null become 1, 5 and 3.
            /// Non-numeric y values become 0, and radius is 0 unless GetHasBubbleSizes accepts the
            /// series. The loop reads one x per y value.
            /// </summary>
            public List<ScatterSeriesDataItem> GetScatterSeriesDataItems()
            {
                if (this._scatterSeriesDataItems != null)
                    return this._scatterSeriesDataItems;

                #region GetProcessScatterSeriesDataItems

                this._scatterSeriesDataItems = new List<ScatterSeriesDataItem>();

                int excelSeriesIndex = 0;
                foreach (ChartSeriesInfo chartSeriesInfo in this.ChartSeriesInfos)
                {
                    // get series values
                    Series excelSeries = chartSeriesInfo.ExcelSeries;

                    this.LogExcelSeriesData(excelSeries);

                    this.GetSeriesValuesNormalized(excelSeries, out object[] values,
                        out object[] xValues, forceNumericXValues: true);

                    bool hasBubbleSizes = this.GetHasBubbleSizes(excelSeries);

                    object[] bubbleSizeValues = null;
                    if (hasBubbleSizes)
                        bubbleSizeValues = excelSeries.BubbleSizes.GetValues();

                    string seriesName = chartSeriesInfo.ExcelSeriesName;

                    for (int j = 0; j < values.Length; j++)
                    {
                        double yValue = Convert.ToDouble(values[j]);
                        double xValue = Convert.ToDouble(xValues[j]);

                        double radius = 0;
                        if (hasBubbleSizes)
                        {
                            radius = Convert.ToDouble(bubbleSizeValues[j]);
                        }

                        ScatterSeriesDataItem item = new ScatterSeriesDataItem(xValue, yValue, radius, seriesName);
                        this._scatterSeriesDataItems.Add(item);
                    }

                    excelSeriesIndex++;
                }

                #endregion // GetProcessScatterSeriesDataItems

                return this._scatterSeriesDataItems;
            }
            #endregion // GetScatterSeriesDataItems

            #region GetSeriesDataItems

            /// <summary>
            /// Flattens every kept series into one item per point, cached until
            /// ProcessChartDataChange clears it. Row is the category text, Col the unique series
            /// name and Value the numeric value. Example: series Sales with values 10 and n/a over
            /// Q1 and Q2 gives (Q1, Sales, 10) and (Q2, Sales, 0). A point past the end of the x
            /// values gets an empty Row.
            /// </summary>
            public List<SeriesDataItem> GetSeriesDataItems()
            {
                if (this._seriesDataItems != null)
                    return this._seriesDataItems;

                #region GetProcessSeriesDataItems

                this._seriesDataItems = new List<SeriesDataItem>();
                int excelSeriesIndex = 0;
                foreach (ChartSeriesInfo chartSeriesInfo in this.ChartSeriesInfos)
                {
                    // get series values
                    Series excelSeries = chartSeriesInfo.ExcelSeries;

                    this.LogExcelSeriesData(excelSeries);

                    this.GetSeriesValuesNormalized(excelSeries, out object[] values,
                        out object[] xValues);

                    for (int j = 0; j < values.Length; j++)
                    {
                        string seriesName = chartSeriesInfo.ExcelSeriesName;

                        double value = Convert.ToDouble(values[j]);

                        object xObject = j < xValues.Length ? xValues[j] : null;
                        string xString = xObject == null ? "" : xObject.ToString();


                        SeriesDataItem item = new SeriesDataItem
                        {
                            Row = xString,
                            Col = seriesName,
                            Value = value
                        };

                        this._seriesDataItems.Add(item);
                    }

                    excelSeriesIndex++;
                }

                #endregion // GetProcessSeriesDataItems

                return this._seriesDataItems;
            }
            #endregion // GetSeriesDataItems
            #region GetSeriesValuesNormalized
            /// <summary>
            /// Writes over the elements of the arrays returned by GetValues. A value that is not an
            /// int or a double, such as null or text, becomes 0. With forceNumericXValues, a
            /// non-numeric x becomes its one-based position; otherwise only null or empty text is
            /// replaced, by its zero-based position. Example: x values null and B give 1 and 2 when
            /// forced, and 0 and B otherwise.
            /// </summary>
            private void GetSeriesValuesNormalized(
                Series excelSeries,
                out object[] values,
                out object[] xValues,
                bool forceNumericXValues = false)
            {
                excelSeries.GetValues(out values, out xValues);

                int count = values.Length;
                for (int i = 0; i < count; i++)
                {
                    object value = values[i];
                    if (value is int || value is double)
                    {
                        values[i] = value;
                    }
                    else
                        values[i] = 0d;
                }

                count = xValues.Length;
                for (int i = 0; i < count; i++)
                {
                    object value = xValues[i];
                    if (forceNumericXValues)
                    {
                        if (value is int || value is double)
                        {
                            xValues[i] = value;
                        }
                        else
                            xValues[i] = i + 1;
                    }
                    else if (value == null || (value is string && string.IsNullOrEmpty((string)value)))
                    {
                        xValues[i] = i;
                    }
                    else
                        xValues[i] = value;
                }
            }

            #endregion  // GetSeriesValuesNormalized

            #region LogExcelSeriesData

            private void LogExcelSeriesData(Series excelSeries)
            {
            }

            #endregion  // LogExcelSeriesData

            #region OnPlatformElementReady

            /// <summary>
            /// Only containers that exist and are not yet ready are rechecked; once a flag is true
            /// it is not checked again. Rendering itself waits for the next
            /// BuildAndRenderDescriptions call.
            /// </summary>
            internal void OnPlatformElementReady()
            {
                // only continue elements are not already ready, i.e. container element is null or native element is not yet ready
                if (this._chartContainer != null && !_chartContainerNativeElementReady)
                    this._chartContainerNativeElementReady = ChartElementPlatformHelper.GetIsContainerReady(this._chartContainer);
                if (this._legendContainer != null && !_legendContainerNativeElementReady)
                    this._legendContainerNativeElementReady = ChartElementPlatformHelper.GetIsContainerReady(this._legendContainer);
            }

            #endregion  // OnPlatformElementReady

            #region PositionChartLegendAndTitleElements

            /// <summary>
            /// Rebuilds the root grid on every pass. Row 0 is an auto-sized title row and row 1 the
            /// star-sized chart row; a left legend adds an auto column before the chart and a right
            /// legend one after it. Example: a Bottom legend is treated as Right, giving columns
            /// star and auto, the chart at row 1 column 0, the legend at row 1 column 1, and the
            /// title in row 0 spanning two columns.
            /// </summary>
            private void PositionChartLegendAndTitleElements()
            {
                int mainRow = 0;
                int mainColumn = 0;
                int mainRowSpan = 1;
                int mainColumnSpan = 1;

                int legendRow = 0;
                int legendColumn = 0;
                int legendRowSpan = 1;
                int legendColumnSpan = 1;

                int legendRowCount = 0;

                bool isOverlayLegend = false;

                // Clearing the root grid and detaching the legend from the chart container below
                // means every child is re-added in this pass, so calling the method again does not
                // stack duplicates.
                Legend excelLegend = this._chartData.Legend;

                // Without an Excel legend the position defaults to CustomProperties; it then has
                // no effect, because HasLegend is false.
                LegendPosition legendPosition = (excelLegend != null) ? excelLegend.Position : LegendPosition.CustomProperties;

                // clear layout
                ChartElementPlatformHelper.ClearLayoutElementContents(this._rootContainerElement);

                // remove chart container from legend container so that it can be repositioned
                if (this._legendContainer != null)
                    ChartElementPlatformHelper.RemoveChildElementFromContainerElement(this._legendContainer,
                        this._chartContainer);

                // declare functions
                Func<bool> isLegendPositionBefore = () => { return legendPosition == LegendPosition.Left; };
                Func<bool> isLegendPositionAfter = () => { return legendPosition == LegendPosition.Right || legendPosition == LegendPosition.TopRight; };

                Func<bool> isLegendPositionTop = () => { return legendPosition == LegendPosition.Top; };
                Func<bool> isLegendPositionBottom = () => { return legendPosition == LegendPosition.Bottom; };
                
                // Top is remapped to Left and Bottom to Right. The lambdas read legendPosition
                // when called, so after this remap the Top and Bottom checks below are false and the
                // legend ends up in a side column.
                if (isLegendPositionTop() == true)
                {
                    legendPosition = LegendPosition.Left;
                }
                else if (isLegendPositionBottom() == true)
                {
                    legendPosition = LegendPosition.Right;
                }

                List<RowColLength> rowLengths = new List<RowColLength>();
                List<RowColLength> colLengths = new List<RowColLength>();

                // This first auto row holds the title, and legendRowCount becomes 1, which is the
                // row index the chart container is placed in.
                rowLengths.Add(RowColLength.Auto);
                legendRowCount++;

                if (isLegendPositionTop() == true && this.HasLegend && isOverlayLegend == false)
                {
                    rowLengths.Add(RowColLength.Auto);
                    legendRowCount++;
                }

                rowLengths.Add(new RowColLength(1, RowColUnitType.Star));

                if(isLegendPositionBottom() == true && this.HasLegend == true && isOverlayLegend == false)
                {
                    rowLengths.Add(RowColLength.Auto);
                }


                if (isLegendPositionBefore() == true && this.HasLegend == true && isOverlayLegend == false)
                {
                    colLengths.Add(RowColLength.Auto);
                }

                colLengths.Add(new RowColLength(1, RowColUnitType.Star));

                if (isLegendPositionAfter() == true && this.HasLegend == true && isOverlayLegend == false)
                {
                    colLengths.Add(RowColLength.Auto);
                }

                ChartElementPlatformHelper.SetLayoutElementRowsAndColumns(this._rootContainerElement, rowLengths.ToArray(), colLengths.ToArray());

                if (this.HasLegend)
                {
                    switch (legendPosition)
                    {
                        case LegendPosition.Top:

                            legendRow = legendRowCount - 1;
                            legendRowSpan = 1;
                            legendColumn = 0;
                            legendColumnSpan = 1;

                            break;

                        case LegendPosition.Bottom:
                        case LegendPosition.Corner:
                        case LegendPosition.CustomProperties:

                            legendRow = isOverlayLegend == false ? 2 : 1;
                            legendRowSpan = 1;
                            legendColumn = 0;
                            legendColumnSpan = 1;

                            break;

                        case LegendPosition.Left:

                            legendRow = legendRowCount;
                            legendRowSpan = 1;
                            legendColumn = 0;
                            legendColumnSpan = 1;

                            break;

                        case LegendPosition.Right:
                        case LegendPosition.TopRight:

                            legendRow = legendRowCount;
                            legendRowSpan = 1;

                            int legendIndex = isOverlayLegend == true ? 0 : 1;
                            legendColumn = legendIndex;
                            legendColumnSpan = 1;

                            break;
                    }
                }

                mainRow = 0;
                mainColumn = 0;
                mainRowSpan = 1;
                mainColumnSpan = 2;

                // The chart shifts to column 1 only when a left legend occupies column 0.
                int chartColumn = (!this.HasLegend || !isLegendPositionBefore() || isOverlayLegend) ? 0 : 1;

                // The chart container fills one cell at row legendRowCount, which is 1 when the
                // legend sits beside the chart.
                this.ChartElementPlatformHelper.AddChildElementToLayoutElement(this._rootContainerElement, this._chartContainer,
                    DockingStyle.Fill, true, legendRowCount, chartColumn, 1, 1, HAlign.Stretch, VAlign.Stretch, AnchorStyle.Top|AnchorStyle.Left);

                if (this.HasLegend)
                {
                  

                    // Overlay placement docks the legend inside the chart container, on the side
                    // matching its position, instead of giving it a grid cell.
                    if (isOverlayLegend)
                    {
                        DockingStyle legendDockingStyle = DockingStyle.None;
                        switch (legendPosition)
                        {
                            case LegendPosition.Top:
                                legendDockingStyle = DockingStyle.Top;
                                break;

                            case LegendPosition.Bottom:
                            case LegendPosition.Corner:
                            case LegendPosition.CustomProperties:
                                legendDockingStyle = DockingStyle.Bottom;
                                break;

                            case LegendPosition.Left:
                                legendDockingStyle = DockingStyle.Left;
                                break;

                            case LegendPosition.Right:
                            case LegendPosition.TopRight:
                                legendDockingStyle = DockingStyle.Right;
                                break;
                        }

                        ChartElementPlatformHelper.AddChildElementToContainerElement(
                            this._legendContainer, this._chartContainer, legendDockingStyle, true,
                            HAlign.Stretch, VAlign.Stretch);

                    }
                    else
                    {
                        // Grid placement: left and right legends are not docked but anchored left
                        // and right within their column and centered vertically, while TopRight
                        // aligns to the top of its cell.
                        DockingStyle legendDockingStyle = DockingStyle.Top;
                        AnchorStyle legendAnchorStyle = AnchorStyle.None;
                        VAlign legendVAlign = VAlign.Center;
                        switch (legendPosition)
                        {
                            case LegendPosition.Top:
                                legendDockingStyle = DockingStyle.Fill;
                                break;

                            case LegendPosition.Bottom:
                            case LegendPosition.Corner:
                                legendDockingStyle = DockingStyle.Fill;
                                break;

                            case LegendPosition.Left:
                                legendDockingStyle = DockingStyle.None;
                                legendAnchorStyle = AnchorStyle.Left | AnchorStyle.Right;
                                break;

                            case LegendPosition.Right:
                                legendDockingStyle = DockingStyle.None;
                                legendAnchorStyle = AnchorStyle.Left | AnchorStyle.Right;
                                break;

                            case LegendPosition.TopRight:
                                legendDockingStyle = DockingStyle.None;
                                legendAnchorStyle = AnchorStyle.Top | AnchorStyle.Left | AnchorStyle.Right;
                                legendVAlign = VAlign.Top;
                                break;
                        }

                        ChartElementPlatformHelper.AddChildElementToLayoutElement(
                            this._rootContainerElement, this._legendContainer, legendDockingStyle, true, legendRow,
                            legendColumn,
                            legendRowSpan, legendColumnSpan, HAlign.Stretch, legendVAlign, legendAnchorStyle);
                    }
                }

                // chart title element
                if (this._chartData.ChartTitle != null && this._createChartTitle != null)
                {
                    // The title container is created once, and the title element is added to it
                    // only when first created; later passes ask the factory to update the existing
                    // element. Without a platform title container, the element goes straight into
                    // row 0, centered horizontally.
                    if (this._chartTitleElementContainer == null)

                        this._chartTitleElementContainer = ChartElementPlatformHelper.GetChartTitleElementContainer();
                    bool hasChartTitleContainerElement = this._chartTitleElementContainer != null;

                    if (this._chartTitleElement == null)
                    {
                        this._chartTitleElement = this._createChartTitle(this._chartData, null);
                        if (hasChartTitleContainerElement)
                            ChartElementPlatformHelper.AddChildElementToContainerElement(
                     this._chartTitleElement, this._chartTitleElementContainer, DockingStyle.None, false,
                    HAlign.Stretch, VAlign.Stretch);
                    }
                    else
                        this._chartTitleElement = this._createChartTitle(this._chartData, this._chartTitleElement);

                    if (hasChartTitleContainerElement)
                        ChartElementPlatformHelper.AddChildElementToLayoutElement(
                    this._rootContainerElement, this._chartTitleElementContainer, DockingStyle.Fill, true, mainRow, mainColumn,
                    mainRowSpan, mainColumnSpan, HAlign.Stretch, VAlign.Stretch, AnchorStyle.Top | AnchorStyle.Left);
                    else
                        ChartElementPlatformHelper.AddChildElementToLayoutElement(
                              this._rootContainerElement, this._chartTitleElement, DockingStyle.Fill, true, mainRow, mainColumn,
                              mainRowSpan, mainColumnSpan, HAlign.Center, VAlign.Stretch, AnchorStyle.Top | AnchorStyle.Left);


                }
            }

            #endregion  // PositionChartLegendAndTitleElements

            #region ProcessChartDataChange

            /// <summary>
            /// Drops every cached data list and all renderer refs on both containers, so the next
            /// pass rereads worksheet values and provides fresh refs. The arrays already handed to
            /// the renderer were separate arrays made by ToArray, so clearing the lists does not
            /// change them. Setting the data flag makes every Build*Data method run again.
            /// </summary>
            private void ProcessChartDataChange()
            {
                // remove chart data container elements
                if (this._groupedSeriesDataItems != null)
                {
                    this._groupedSeriesDataItems.Clear();
                    this._groupedSeriesDataItems = null;
                }

                if (this._groupedScatterSeriesDataItems != null)
                {
                    this._groupedScatterSeriesDataItems.Clear();
                    this._groupedScatterSeriesDataItems = null;
                }

                if (this._stackedSeriesDataItems != null)
                {
                    this._stackedSeriesDataItems.Clear();
                    this._stackedSeriesDataItems = null;
                }

                if (this._pieDataItems != null)
                {
                    this._pieDataItems.Clear();
                    this._pieDataItems = null;
                }

                if (this._seriesDataItems != null)
                {
                    this._seriesDataItems.Clear();
                    this._seriesDataItems = null;
                }

                if (this._scatterSeriesDataItems != null)
                {
                    this._scatterSeriesDataItems.Clear();
                    this._scatterSeriesDataItems = null;
                }

                if (this._stockDataItems != null)
                {
                    this._stockDataItems.Clear();
                    this._stockDataItems = null;
                }

                // release outstanding element and reference objects to cause the 
                // underlying framework to release its memory location. The element
                // and reference objects are rebuilt when the description is re-rendered
                if (this._chartContainer != null)
                {
                    // remove chart container refs to release them from memory
                    this.ChartElementPlatformHelper.ClearAllRefValues(this._renderer, this._chartContainer);
                }
                if (this._legendContainer != null)
                {
                    // remove chart container refs to release them from memory
                    this.ChartElementPlatformHelper.ClearAllRefValues(this._renderer, this._legendContainer);
                }

                this._isDataChanged = true;
            }

            #endregion  // ProcessChartDataChange

            #region ProcessChartStructureChange

            /// <summary>
            /// Dropping both descriptions makes the next pass build new description objects instead
            /// of reusing ones already rendered.
            /// </summary>
            private void ProcessChartStructureChange()
            {
                // remove description (and also make sure that underlying description is not reused)
                this._chartDescription = null;
                this._legendDescription = null;

                // record that the charts structure has changed so that control can react to changes in the strucutre. 
                // (i.e. the data series list changed)
                _isStructureChanged = true;
            }

            #endregion  // ProcessChartStructureChange

            #region RenderChartDescription

            /// <summary>
            /// With an argument it renders that description, as the reset render in
            /// GetDVDataChartDescription does; without one it renders the cached chart description.
            /// Nothing is rendered without a description or a chart container.
            /// </summary>
            private void RenderChartDescription(Description chartDescriptionToUse = null)
            {
                // render the given description, or the current chart description if none is given
                Description oldChartDescription = (chartDescriptionToUse == null) ? this._chartDescription : chartDescriptionToUse;

                // can't render if no description object
                if (oldChartDescription == null)
                    return;

                if (this._chartContainer == null)
                    return;

                this.ChartElementPlatformHelper.Render(_renderer, oldChartDescription, this._chartContainer);
            }

            #endregion  // RenderChartDescription

            #region RenderLegendDescriptionIfNecessary

            /// <summary>
            /// Renders into the legend container whenever a legend description exists.
            /// </summary>
            private void RenderLegendDescriptionIfNecessary()
            {
                // only render legend if chart has legend
                if (this._legendDescription != null)
                {
                    this.ChartElementPlatformHelper.Render(_renderer, this._legendDescription, this._legendContainer);
                }
                
            }

            #endregion  // RenderLegendDescriptionIfNecessary

            #region SetChartLegendRef

            /// <summary>
            /// Only descriptions derived from SeriesViewerDescription carry a legend ref. Without a
            /// legend any ref is set to null; otherwise it is set to the legend name the legend
            /// description carries.
            /// </summary>
            private void SetChartLegendRef()
            {
                // remove legend from chart
                if (!this.HasLegend)
                {
                    if (this._chartDescription is SeriesViewerDescription)
                        ((SeriesViewerDescription)this._chartDescription).LegendRef = null;

                    return;
                }

                // add legend to chart
                if (this._chartDescription is SeriesViewerDescription)
                    ((SeriesViewerDescription)this._chartDescription).LegendRef = CHART_LEGEND_REF_NAME;
            }

            #endregion  // SetChartLegendRef

            #region SetDVDataChartProperties

            /// <summary>
            /// The chart background is always transparent. The plot area takes the plot area fill,
            /// falls back to the chart area fill, and is left unset when neither resolves to a
            /// color.
            /// </summary>
            private void SetCommonDataChartProperties(DataChartDescription dvChart)
            {
                dvChart.Background = CSS_TRANSPARENT;

                string plotColor = SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(
                                    this._chartData.PlotArea.FillResolved, Workbook);

                if (!string.IsNullOrEmpty(plotColor))
                    dvChart.PlotAreaBackground = plotColor;
                else
                {
                    plotColor = SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(
                                    this._chartData.ChartArea.FillResolved, Workbook);

                    if (!string.IsNullOrEmpty(plotColor))
                        dvChart.PlotAreaBackground = plotColor;
                }
            }

            #endregion  // SetDVDataChartProperties

            #region SetDVSeriesDescriptionMarkerProperties

            /// <summary>
            /// Applies markers only to marker series and stacked fragments. Bubble series get
            /// circles; other series map the Excel marker style, for example Dash to Square, Plus
            /// to Tetragram and Star to Pentagram. Marker fill and border colors are applied only
            /// when they resolve to a non-empty color string.
            /// </summary>
            private void SetDVSeriesDescriptionMarkerProperties(object dvSeries, Series excelSeries)
            {
                if (!(dvSeries is MarkerSeriesDescription) && !(dvSeries is StackedFragmentSeriesDescription))
                    return;

                // set marker props
                MarkerType markerType = MarkerType.None;
                if (dvSeries is BubbleSeriesDescription)
                {
                    markerType = MarkerType.Circle;
                }
                else
                {
                    switch (excelSeries.MarkerStyle)
                    {
                        case Documents.Excel.Charts.MarkerStyle.Automatic:
                            markerType = MarkerType.Automatic;
                            break;

                        case Documents.Excel.Charts.MarkerStyle.Circle:
                        case Documents.Excel.Charts.MarkerStyle.Dot:
                        case Documents.Excel.Charts.MarkerStyle.Picture:
                            markerType = MarkerType.Circle;
                            break;

                        case Documents.Excel.Charts.MarkerStyle.Dash:
                            markerType = MarkerType.Square;
                            break;

                        case Documents.Excel.Charts.MarkerStyle.Diamond:
                            markerType = MarkerType.Diamond;
                            break;

                        case Documents.Excel.Charts.MarkerStyle.None:
                            markerType = MarkerType.None;
                            break;

                        case Documents.Excel.Charts.MarkerStyle.Plus:
                            markerType = MarkerType.Tetragram;
                            break;

                        case Documents.Excel.Charts.MarkerStyle.Square:
                            markerType = MarkerType.Square;
                            break;

                        case Documents.Excel.Charts.MarkerStyle.Star:
                            markerType = MarkerType.Pentagram;
                            break;

                        case Documents.Excel.Charts.MarkerStyle.Triangle:
                            markerType = MarkerType.Triangle;
                            break;

                        case Documents.Excel.Charts.MarkerStyle.X:
                            markerType = MarkerType.Triangle;
                            break;
                    }
                }

                if (markerType == MarkerType.Automatic &&
                    dvSeries is BubbleSeriesDescription &&
                    excelSeries.ChartType == ChartType.Bubble3DEffect)
                {
                    ((MarkerSeriesDescription)dvSeries).MarkerBrush = "rgba(0,162,232,1)";
                    ((MarkerSeriesDescription)dvSeries).MarkerOutline = CSS_TRANSPARENT;
                }
                else
                {
                    // The series position among kept series is what the resolved marker fill uses
                    // to pick an automatic color.
                    int seriesIndex = this.ChartSeriesInfos.Where(csi => csi.ExcelSeries == excelSeries).FirstOrDefault().ExcelSeriesIndex;
                    if (dvSeries is MarkerSeriesDescription)
                    {
                        ((MarkerSeriesDescription)dvSeries).MarkerType = markerType.ToString();
                        string markerColor = SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(
                            excelSeries.GetResolvedMarkerFill(seriesIndex), Workbook);
                        if (!string.IsNullOrEmpty(markerColor))
                            ((MarkerSeriesDescription)dvSeries).MarkerBrush = markerColor;

                        if (excelSeries.MarkerBorder != null)
                        {
                            markerColor = SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(
                                excelSeries.MarkerBorder.FillResolved, Workbook);
                            if (!string.IsNullOrEmpty(markerColor))
                                ((MarkerSeriesDescription)dvSeries).MarkerOutline = markerColor;
                        }
                    }
                    else if (dvSeries is StackedFragmentSeriesDescription)
                    {
                        ((StackedFragmentSeriesDescription)dvSeries).MarkerType = markerType.ToString();
                        string markerColor = SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(
                            excelSeries.GetResolvedMarkerFill(seriesIndex), Workbook);
                        if (!string.IsNullOrEmpty(markerColor))
                            ((StackedFragmentSeriesDescription)dvSeries).MarkerBrush = markerColor;

                        if (excelSeries.MarkerBorder != null)
                        {
                            markerColor = SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(
                                excelSeries.MarkerBorder.FillResolved, Workbook);
                            if (!string.IsNullOrEmpty(markerColor))
                                ((StackedFragmentSeriesDescription)dvSeries).MarkerOutline = markerColor;
                        }
                        
                    }
                }
            }

            #endregion  // SetDVSeriesDescriptionMarkerProperties

            #region SetDVSeriesDescriptionProperties

            /// <summary>
            /// Copies fill, outline, thickness, markers and the first trendline from an Excel
            /// series, and returns without changes for a series not in ChartSeriesInfos. Line
            /// series take their brush from the line fill, others from the main fill. Stacked
            /// descriptions skip brush and markers because their fragments carry those. Thickness
            /// is set from the border and then from the line, so with a 2 point border and a 1
            /// point line the line width wins.
            /// </summary>
            private void SetDVSeriesDescriptionProperties(SeriesDescription dvSeries, Series excelSeries)
            {
                ChartSeriesInfo currentChartSeriesInfo =
                    this.ChartSeriesInfos.Where(csi => csi.ExcelSeries == excelSeries).FirstOrDefault();

                if (currentChartSeriesInfo == null)
                    return;

                int seriesIndex = currentChartSeriesInfo.ExcelSeriesIndex;
                bool isStackedDesc = dvSeries is StackedSeriesBaseDescription;

                if (!isStackedDesc)
                {
                    if (Documents.Excel.Charts.SeriesType.Line == excelSeries.Type)
                    {
                        if (excelSeries.Line != null)
                        {
                            string lineFillColor = SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(
                                excelSeries.GetResolvedLineFill(seriesIndex), Workbook);
                            if (!string.IsNullOrEmpty(lineFillColor))
                                dvSeries.Brush = lineFillColor;
                        }
                    }
                    else
                    {
                        string fillColor = SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(
                                 excelSeries.GetResolvedFill(seriesIndex), Workbook);
                        if (!string.IsNullOrEmpty(fillColor))
                            dvSeries.Brush = fillColor;
                    }
                }

                // border
                if (excelSeries.Border != null)
                {
                    string borderColor = SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(
                         excelSeries.Border.FillResolved, Workbook);
                    if (!string.IsNullOrEmpty(borderColor))
                        dvSeries.Outline = borderColor;
                    else
                        dvSeries.Outline = CSS_TRANSPARENT;

                    dvSeries.Thickness = SpreadsheetChartAdapterHelpers.ConvertPointsToPixels(excelSeries.Border.WidthInPoints, Workbook);
                }
                else
                {
                    dvSeries.Outline = CSS_TRANSPARENT;
                }

                // line
                if (excelSeries.Line != null)
                {
                    dvSeries.Thickness = SpreadsheetChartAdapterHelpers.ConvertPointsToPixels(
                        excelSeries.Line.WidthInPoints, this._chartData.Worksheet.Workbook);
                }

                // markers
                if (!isStackedDesc)
                {
                    this.SetDVSeriesDescriptionMarkerProperties(dvSeries, excelSeries);
                }

                // trendline
                if (excelSeries.TrendlineCollection != null && excelSeries.TrendlineCollection.Count > 0)
                {
                    // Only the first trendline is used, and only anchored category, scatter and
                    // polar descriptions receive it; other description kinds ignore it.
                    Trendline trendLine = excelSeries.TrendlineCollection[0];

                    string dvTrendLineType = SpreadsheetChartAdapterHelpers.DVTrendLineTypeFromExcelTrendLineType(trendLine.TrendlineType, trendLine.Order).ToString();
                    int dvTrendlinePeriod = trendLine.Period;
                    string dvTrendlineBrush = SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(trendLine.Line.GetResolvedFill(seriesIndex), Workbook);
                    double dvTrendlineThickness = SpreadsheetChartAdapterHelpers.ConvertPointsToPixels(
                        trendLine.Line.WidthInPoints, Workbook);

                    if (dvSeries is AnchoredCategorySeriesDescription)
                    {
                        ((AnchoredCategorySeriesDescription)dvSeries).TrendLineType = dvTrendLineType;
                        ((AnchoredCategorySeriesDescription)dvSeries).TrendLinePeriod = dvTrendlinePeriod;
                        ((AnchoredCategorySeriesDescription)dvSeries).TrendLineBrush = dvTrendlineBrush;
                        ((AnchoredCategorySeriesDescription)dvSeries).TrendLineThickness = dvTrendlineThickness;
                    }
                    else if (dvSeries is ScatterBaseDescription)
                    {
                        ((ScatterBaseDescription)dvSeries).TrendLineType = dvTrendLineType;
                        ((ScatterBaseDescription)dvSeries).TrendLinePeriod = dvTrendlinePeriod;
                        ((ScatterBaseDescription)dvSeries).TrendLineBrush = dvTrendlineBrush;
                        ((ScatterBaseDescription)dvSeries).TrendLineThickness = dvTrendlineThickness;
                    }
                    else if (dvSeries is PolarBaseDescription)
                    {
                        ((PolarBaseDescription)dvSeries).TrendLineType = dvTrendLineType;
                        ((PolarBaseDescription)dvSeries).TrendLinePeriod = dvTrendlinePeriod;
                        ((PolarBaseDescription)dvSeries).TrendLineBrush = dvTrendlineBrush;
                        ((PolarBaseDescription)dvSeries).TrendLineThickness = dvTrendlineThickness;
                    }
                }

            }

            #endregion  // SetDVSeriesDescriptionProperties

            #region SetupDVBarColumnLineAreaSeriesDescription

            /// <summary>
            /// Maps the series chart type to a category description class; the LineMarkers variants
            /// use the same classes as plain lines, leaving markers to the marker style. Stacked
            /// descriptions get their fragments and axis refs. Other descriptions bind to the
            /// by-series group at their series index with ValueMemberPath Value. Name and title
            /// come from the series info in every case.
            /// </summary>
            private SeriesDescription SetupDVBarColumnLineAreaSeriesDescription(Series excelSeries, int seriesIndex)
            {
                DataChartCategoryCoreDescriptionModule.Register(this._renderer.Context);
                DataChartCategoryDescriptionModule.Register(this._renderer.Context);
                DataChartVerticalCategoryDescriptionModule.Register(this._renderer.Context);

                SeriesDescription returnValue = null;

                switch (excelSeries.ChartType)
                {
                    case Documents.Excel.Charts.ChartType.ColumnStacked:
                        returnValue = new StackedColumnSeriesDescription();
                        break;

                    case Documents.Excel.Charts.ChartType.ColumnStacked100:
                        returnValue = new Stacked100ColumnSeriesDescription();
                        break;

                    case Documents.Excel.Charts.ChartType.ColumnClustered:
                        returnValue = new ColumnSeriesDescription();
                        break;

                    case Documents.Excel.Charts.ChartType.BarStacked:
                        returnValue = new StackedBarSeriesDescription();
                        break;

                    case Documents.Excel.Charts.ChartType.BarStacked100:
                        returnValue = new Stacked100BarSeriesDescription();
                        break;

                    case Documents.Excel.Charts.ChartType.BarClustered:
                        returnValue = new BarSeriesDescription();
                        break;

                    case Documents.Excel.Charts.ChartType.Line:
                    case Documents.Excel.Charts.ChartType.LineMarkers:
                        returnValue = new LineSeriesDescription();
                        break;

                    case Documents.Excel.Charts.ChartType.LineStacked:
                    case Documents.Excel.Charts.ChartType.LineMarkersStacked:
                        returnValue = new StackedLineSeriesDescription();
                        break;

                    case Documents.Excel.Charts.ChartType.LineStacked100:
                    case Documents.Excel.Charts.ChartType.LineMarkersStacked100:
                        returnValue = new Stacked100LineSeriesDescription();
                        break;

                    case Documents.Excel.Charts.ChartType.Area:
                        returnValue = new AreaSeriesDescription();
                        break;

                    case Documents.Excel.Charts.ChartType.AreaStacked:
                        returnValue = new StackedAreaSeriesDescription();
                        break;

                    case Documents.Excel.Charts.ChartType.AreaStacked100:
                        returnValue = new Stacked100AreaSeriesDescription();
                        break;
                }

                // stacked series
                if (returnValue is StackedSeriesBaseDescription)
                {
                    this.SetupDVStackedSeriesDescription(returnValue as StackedSeriesBaseDescription);

                    if (returnValue is HorizontalStackedSeriesBaseDescription)
                    {
                        ((HorizontalStackedSeriesBaseDescription)returnValue).XAxisRef =
                            (excelSeries.AxisGroup == AxisGroup.Primary) ? DATACHART_X_AXIS_PRIMARY_NAME : DATACHART_X_AXIS_SECONDARY_NAME;
                        ((HorizontalStackedSeriesBaseDescription)returnValue).YAxisRef =
                            (excelSeries.AxisGroup == AxisGroup.Primary) ? DATACHART_Y_AXIS_PRIMARY_NAME : DATACHART_Y_AXIS_SECONDARY_NAME;
                    }
                    else if (returnValue is VerticalStackedSeriesBaseDescription)
                    {
                        ((VerticalStackedSeriesBaseDescription)returnValue).XAxisRef =
                        (excelSeries.AxisGroup == AxisGroup.Primary) ? DATACHART_X_AXIS_PRIMARY_NAME : DATACHART_X_AXIS_SECONDARY_NAME;
                        ((VerticalStackedSeriesBaseDescription)returnValue).YAxisRef =
                            (excelSeries.AxisGroup == AxisGroup.Primary) ? DATACHART_Y_AXIS_PRIMARY_NAME : DATACHART_Y_AXIS_SECONDARY_NAME;
                    }
                }
                    // grouped series
                else
                {
                    // Regrouping by series makes groupedseriesdata{seriesIndex} hold exactly this
                    // series' points.
                    this.BuildGroupedSeriesData(GroupedSeriesOrderBy.Col);

                    returnValue.DataSourceRef = String.Format(
                        GROUPED_SERIES_DATA_REF_NAME, seriesIndex);

                    this.SetDVSeriesDescriptionProperties(returnValue, excelSeries);

                    if (returnValue is VerticalAnchoredCategorySeriesDescription)
                    {
                        ((VerticalAnchoredCategorySeriesDescription)returnValue).XAxisRef =
                            (excelSeries.AxisGroup == AxisGroup.Primary) ? DATACHART_X_AXIS_PRIMARY_NAME : DATACHART_X_AXIS_SECONDARY_NAME;
                        ((VerticalAnchoredCategorySeriesDescription)returnValue).YAxisRef =
                            (excelSeries.AxisGroup == AxisGroup.Primary) ? DATACHART_Y_AXIS_PRIMARY_NAME : DATACHART_Y_AXIS_SECONDARY_NAME;
                    }
                    else if (returnValue is HorizontalAnchoredCategorySeriesDescription)
                    {
                        ((HorizontalAnchoredCategorySeriesDescription)returnValue).XAxisRef =
                            (excelSeries.AxisGroup == AxisGroup.Primary) ? DATACHART_X_AXIS_PRIMARY_NAME : DATACHART_X_AXIS_SECONDARY_NAME;
                        ((HorizontalAnchoredCategorySeriesDescription)returnValue).YAxisRef =
                            (excelSeries.AxisGroup == AxisGroup.Primary) ? DATACHART_Y_AXIS_PRIMARY_NAME : DATACHART_Y_AXIS_SECONDARY_NAME;
                    }

                    ((AnchoredCategorySeriesDescription)returnValue).ValueMemberPath = "Value";
                }
                
                // A stacked description is named after the series that produced it, which in a
                // data chart is the first stacked series.
                ChartSeriesInfo currentChartSeriesInfo =
                    this.ChartSeriesInfos.Where(csi => csi.ExcelSeries == excelSeries).FirstOrDefault();

                returnValue.Name = currentChartSeriesInfo.ExcelSeriesName;
                returnValue.Title = currentChartSeriesInfo.ExcelSeriesTitle;
                returnValue.ShowDefaultTooltip = true;

                return returnValue;
            }

            #endregion  // SetupDVBarColumnLineAreaSeriesDescription

            #region SetupDVFinancialSeriesUpDownBars

            /// <summary>
            /// Up bar colors go to the positive brush and outline, and down bar colors to the
            /// negative ones; without UpDownBars the renderer's defaults remain.
            /// </summary>
            private void SetupDVFinancialSeriesUpDownBars(FinancialPriceSeriesDescription dvSeries)
            {
                if (this._chartData.UpDownBars != null)
                {
                    // series (up bar)
                    dvSeries.Brush =
                        SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(
                            this._chartData.UpDownBars.UpBar.FillResolved, this.Workbook);
                    dvSeries.Outline =
                        SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(
                            this._chartData.UpDownBars.UpBar.Border.FillResolved, this.Workbook);
                    dvSeries.NegativeBrush =
                        SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(
                            this._chartData.UpDownBars.DownBar.FillResolved, this.Workbook);
                    dvSeries.NegativeOutline =
                        SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(
                            this._chartData.UpDownBars.DownBar.Border.FillResolved, this.Workbook);
                }
            }

            #endregion  // SetupDVFinancialSeriesUpDownBars

            #region SetupDVRingSeriesDescription

            /// <summary>
            /// Ring series bound to this series' by-series group, taking its value from Value and
            /// its label from the category text in Row. Only the ring built with seriesIndex 0 is
            /// given the legend ref.
            /// </summary>
            private RingSeriesDescription SetupDVRingSeriesDescription(Series excelSeries, int seriesIndex)
            {

                RingSeriesBaseDescriptionMetadata.Register(this._renderer.Context);
                RingSeriesDescriptionMetadata.Register(this._renderer.Context);
                HierarchicalRingSeriesDescriptionMetadata.Register(this._renderer.Context);

                this.BuildGroupedSeriesData(GroupedSeriesOrderBy.Col);

                RingSeriesDescription returnValue = new RingSeriesDescription();

                returnValue.ValueMemberPath = "Value";
                returnValue.LabelMemberPath = "Row";

                // point properties
                returnValue.DataSourceRef = String.Format(
                    GROUPED_SERIES_DATA_REF_NAME, seriesIndex);
                returnValue.TooltipTemplateRef = DOUGHNUT_CHART_TOOLTIP_REF_NAME;

                // series point fill
                returnValue.Brushes =
                    SpreadsheetChartAdapterHelpers.GetSeriesDataPointsFillColorArray(excelSeries, seriesIndex);

                if (seriesIndex == 0)
                    returnValue.LegendRef = CHART_LEGEND_REF_NAME;

                return returnValue;
            }
            #endregion  // SetupDVRingSeriesDescription
            #region SetupDVRadialSeriesDescription

            /// <summary>
            /// Radar and RadarMarkers map to radial lines, and RadarFilled to a radial area. The
            /// series binds to its by-series group and to the fixed angle and radius axis names. In
            /// a combo chart the axis infos are adjusted for the series' axis group.
            /// </summary>
            private SeriesDescription SetupDVRadialSeriesDescription(
                Series excelSeries,
                int seriesIndex,
                AxisInfos axisInfos)
            {

                DataChartCategoryCoreDescriptionModule.Register(this._renderer.Context);
                DataChartCategoryDescriptionModule.Register(this._renderer.Context);
                DataChartVerticalCategoryDescriptionModule.Register(this._renderer.Context);
                DataChartRadialCoreDescriptionModule.Register(this._renderer.Context);
                DataChartRadialDescriptionModule.Register(this._renderer.Context);

                SeriesDescription returnValue = null;

                switch(excelSeries.ChartType)
                {
                    case Documents.Excel.Charts.ChartType.Radar:
                    case Documents.Excel.Charts.ChartType.RadarMarkers:
                        returnValue = new RadialLineSeriesDescription();
                        break;
                    case Documents.Excel.Charts.ChartType.RadarFilled:
                        returnValue = new RadialAreaSeriesDescription();
                        break;
                }

                // grouped series
                this.BuildGroupedSeriesData(GroupedSeriesOrderBy.Col);

                returnValue.DataSourceRef = String.Format(
                    GROUPED_SERIES_DATA_REF_NAME, seriesIndex);

                this.SetDVSeriesDescriptionProperties(returnValue, excelSeries);
                
                ((AnchoredRadialSeriesDescription)returnValue).AngleAxisRef = DATACHART_CATEGORY_ANGLE_AXIS_NAME;
                ((AnchoredRadialSeriesDescription)returnValue).ValueAxisRef = DATACHART_NUMERIC_RADIUS_AXIS_NAME;
                ((AnchoredRadialSeriesDescription)returnValue).ValueMemberPath = "Value";

                ChartSeriesInfo currentChartSeriesInfo = 
                    this.ChartSeriesInfos.Where(csi => csi.ExcelSeries == excelSeries).FirstOrDefault();

                returnValue.Name = currentChartSeriesInfo.ExcelSeriesName;
                returnValue.Title = currentChartSeriesInfo.ExcelSeriesTitle;
                returnValue.ShowDefaultTooltip = true;

                if (this.IsComboChart)
                    axisInfos.EnsureCorrectAxesForRadialSeries(
                        (excelSeries.AxisGroup == AxisGroup.Primary), this.AdapterState);

                return returnValue;
            }

            #endregion  // SetupDVRadialSeriesDescription

            #region SetupDVScatterBubbleSeriesDescription

            /// <summary>
            /// A bubble series type always gives a bubble description. Other scatter series are
            /// picked by chart type: XYScatter gives plain scatter, the Smooth variants give
            /// splines and the Lines variants give lines. Combo charts route axes by axis group and
            /// other charts use the primary pair. The line and marker colors set at the end
            /// override those set by SetDVSeriesDescriptionProperties.
            /// </summary>
            private SeriesDescription SetupDVScatterBubbleSeriesDescription(
                Series excelSeries, 
                int seriesIndex,
                AxisInfos axisInfos)
            {
                DataChartScatterDescriptionModule.Register(this._renderer.Context);


                this.BuildGroupedScatterSeriesData();

                SeriesDescription returnValue = null;
                ChartType chartType = excelSeries.ChartType;
                switch (excelSeries.Type)
                {
                    case Documents.Excel.Charts.SeriesType.Bubble:
                        returnValue = new BubbleSeriesDescription();
                        break;
                    default:
                        switch (chartType)
                        {
                            case Documents.Excel.Charts.ChartType.XYScatter:
                                returnValue = new ScatterSeriesDescription();
                                break;

                            case Documents.Excel.Charts.ChartType.XYScatterSmoothNoMarkers:
                            case Documents.Excel.Charts.ChartType.XYScatterSmooth:
                                returnValue = new ScatterSplineSeriesDescription();
                                break;

                            case Documents.Excel.Charts.ChartType.XYScatterLines:
                            case Documents.Excel.Charts.ChartType.XYScatterLinesNoMarkers:
                                returnValue = new ScatterLineSeriesDescription();
                                break;

                        }
                        break;
                }

                returnValue.ShowDefaultTooltip = true;
                this.SetDVSeriesDescriptionProperties(returnValue, excelSeries);

                #region GetProcessScatterSeriesDataItems

                returnValue.Name = this.ChartSeriesInfos.Where(csi => csi.ExcelSeries == excelSeries).FirstOrDefault().ExcelSeriesName;
                returnValue.Title = this.ChartSeriesInfos.Where(csi => csi.ExcelSeries == excelSeries).FirstOrDefault().ExcelSeriesTitle;
                if (this.IsComboChart)
                {
                    ((ScatterBaseDescription)returnValue).XAxisRef = 
                        (excelSeries.AxisGroup == AxisGroup.Primary) ? DATACHART_X_AXIS_PRIMARY_NAME : DATACHART_X_AXIS_SECONDARY_NAME;
                    ((ScatterBaseDescription)returnValue).YAxisRef =
                        (excelSeries.AxisGroup == AxisGroup.Primary) ? DATACHART_Y_AXIS_PRIMARY_NAME : DATACHART_Y_AXIS_SECONDARY_NAME;
                }
                else
                {
                    ((ScatterBaseDescription)returnValue).XAxisRef = DATACHART_X_AXIS_PRIMARY_NAME;
                    ((ScatterBaseDescription)returnValue).YAxisRef = DATACHART_Y_AXIS_PRIMARY_NAME;
                }

                // The ref index is the series position, matching the group order built by
                // BuildGroupedScatterSeriesData.
                returnValue.DataSourceRef = String.Format(GROUPED_SCATTER_SERIES_DATA_REF_NAME, seriesIndex);


                ((ScatterBaseDescription)returnValue).YMemberPath = "Y";
                ((ScatterBaseDescription)returnValue).XMemberPath = "X";
                if (Documents.Excel.Charts.SeriesType.Bubble == excelSeries.Type)
                {
                    // This check only needs a non-empty size array. The radii in the data items
                    // come from GetHasBubbleSizes, which also needs every size to be numeric, and
                    // are 0 otherwise.
                    bool hasBubbleSizes = excelSeries.BubbleSizes != null && excelSeries.BubbleSizes.GetValues().Length != 0;
                    if (hasBubbleSizes)
                        ((BubbleSeriesDescription)returnValue).RadiusMemberPath = "Radius";
                }
                #endregion // GetProcessScatterSeriesDataItems

                if (this.IsComboChart)
                {
                    axisInfos.EnsureTwoNumericAxesForSeries(
                        (excelSeries.AxisGroup == AxisGroup.Primary), this.AdapterState);
                }

                string lineColor = SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(
                        excelSeries.GetResolvedLineFill(seriesIndex), Workbook);
                if (!string.IsNullOrEmpty(lineColor))
                    returnValue.Brush = lineColor;

                string markerColor = SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(
                        excelSeries.GetResolvedMarkerFill(seriesIndex), Workbook);
                if (!string.IsNullOrEmpty(markerColor))
                    ((MarkerSeriesDescription)returnValue).MarkerBrush = markerColor;
                return returnValue;

            }

            #endregion  // SetupDVScatterBubbleSeriesDescription

            #region SetupDVStackedSeriesDescription

            /// <summary>
            /// Creates one fragment per stacked series, bound to SeriesValues[i], where i is the
            /// position in ChartSeriesInfos, matching the columns of BuildStackedSeriesData.
            /// Example: series 0 and 2 stacked and series 1 a line give fragments on
            /// SeriesValues[0] and SeriesValues[2]. Fragment names use the normalized Excel name
            /// plus _stacked and are then made unique; titles go through per-fragment refs.
            /// </summary>
            private void SetupDVStackedSeriesDescription(StackedSeriesBaseDescription dvStackedSeries)
            {
                DataChartStackedDescriptionModule.Register(this._renderer.Context);

                // build stacked series data and register
                this.BuildStackedSeriesData();

                int seriesCount = this.ChartSeriesInfos.Count;

                // create a fragment description for each series
                List<StackedFragmentSeriesDescription> stackedFragmentSeriesDescriptions =
                    new List<StackedFragmentSeriesDescription>();
                for (int i = 0; i < seriesCount; i++)
                {
                    Series excelSeries = this.ChartSeriesInfos[i].ExcelSeries;
                    if (excelSeries.ChartType.ToString().Contains("Stacked"))
                    {
                        StackedFragmentSeriesDescription stackedFragmentSeriesDescription =
                            new StackedFragmentSeriesDescription();

                        // bind series fragment to indexed value
                        stackedFragmentSeriesDescription.ValueMemberPath =
                            String.Format("SeriesValues[{0}]", i.ToString());

                        if (Documents.Excel.Charts.SeriesType.Line == excelSeries.Type)
                        {
                            if (excelSeries.Line != null)
                            {
                                string lineFillColor = SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(
                                    excelSeries.GetResolvedLineFill(i), Workbook);
                                if (!string.IsNullOrEmpty(lineFillColor))
                                    stackedFragmentSeriesDescription.Brush = lineFillColor;
                            }
                        }
                        else
                        {
                            string fillColor = SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(
                                     excelSeries.GetResolvedFill(i), Workbook);
                            if (!string.IsNullOrEmpty(fillColor))
                                stackedFragmentSeriesDescription.Brush = fillColor;
                        }

                        // border
                        if (excelSeries.Border != null)
                        {
                            string borderColor = SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(
                                 excelSeries.Border.FillResolved, Workbook);
                            if (!string.IsNullOrEmpty(borderColor))
                                stackedFragmentSeriesDescription.Outline = borderColor;
                            else
                                stackedFragmentSeriesDescription.Outline = CSS_TRANSPARENT;

                            stackedFragmentSeriesDescription.Thickness = SpreadsheetChartAdapterHelpers.ConvertPointsToPixels(excelSeries.Border.WidthInPoints, Workbook);
                        }
                        else
                        {
                            stackedFragmentSeriesDescription.Outline = CSS_TRANSPARENT;
                        }

                        // markers
                        this.SetDVSeriesDescriptionMarkerProperties(
                                stackedFragmentSeriesDescription, excelSeries);

                        stackedFragmentSeriesDescription.Name =
                            SpreadsheetChartAdapterHelpers.NormalizeSeriesName(excelSeries, i + 1, true) + "_stacked";
                        string fragmentSeriesTitleRef = String.Format(
                            FRAGMENT_SERIES_TITLE_REF_NAME, i.ToString());
                        this.ChartElementPlatformHelper.ProvideRendererRefValue(
                            _renderer, this._chartContainer, fragmentSeriesTitleRef,
                            SpreadsheetChartAdapterHelpers.NormalizeSeriesTitleName(excelSeries, i + 1));
                        stackedFragmentSeriesDescription.TitleRef = fragmentSeriesTitleRef;

                        stackedFragmentSeriesDescriptions.Add(stackedFragmentSeriesDescription);
                    }
                }

                dvStackedSeries.DataSourceRef = STACKED_SERIES_DATA_REF_NAME;
                this.VerifyUniqueStackedFragmentSeriesNames(stackedFragmentSeriesDescriptions);
                dvStackedSeries.Series = stackedFragmentSeriesDescriptions.ToArray();
            }

            #endregion  // SetupDVStackedSeriesDescription

            #region ShouldSkipSeries
            /// <summary>
            /// Skips a series whose normalized value array is empty, whose Values is null, or whose
            /// raw values are all null. The last test reads the raw values again, because
            /// normalization turns null into 0. Example: raw values null and null are skipped; null
            /// and x are kept, with x drawn as 0.
            /// </summary>
            private bool ShouldSkipSeries(Series excelSeries)
            {
                // get the normalized values of the series
                object[] xValues, values;
                this.GetSeriesValuesNormalized(excelSeries, out values, out xValues, false );

                // skip series with no values
                if (values == null || values.Length < 1)
                    return true;

                // skip series whose values are not set
                var seriesValues = excelSeries.Values;
                if (seriesValues == null)
                    return true;

                // skip series whose points are all empty
                bool shouldSkipSeries = true;
                values = seriesValues.GetValues();
                foreach (var value in values)
                {
                    if (value != null)
                    {
                        shouldSkipSeries = false;
                        break;
                    }
                }

                return shouldSkipSeries;
            }

            #endregion // ShouldSkipSeries

            #region SyncAxisMajorGridLines

            /// <summary>
            /// Clears RangeChangedRef on every axis first so that no ref from an earlier pass stays
            /// attached. Then, separately for X and for Y, an autoscaled numeric axis list with at
            /// least two axes, all having major gridlines, gets a shared sync ref on its first two
            /// axes and a range-normalizing callback.
            /// </summary>
            private void SyncAxisMajorGridLines(AxisInfos axisInfos)
            {
                // get all axes and reset range changed refs, this is important because the user's may have UWS
                // on the page in multiple controls at the same time
                foreach (AxisInfo axisInfoIter in axisInfos.List)
                {
                    // clear sync range changed ref
                    axisInfoIter.AxisDescription.RangeChangedRef = string.Empty;
                }

                // return out early if there are no lists to work with
                if (axisInfos.AutoscaleNumericXAxisList.Count < 1 && axisInfos.AutoscaleNumericYAxisList.Count < 1)
                    return;


                // helper function to determine if a certain axis list is syncable (all axes must use gridlines)
                Func<List<AxisInfo>, bool> fnIsSyncableAxis = (List<AxisInfo> a) =>
                {
                    // all axes use gridlines or are inferred to use gridlines by default, if even one axis doesn't
                    // use gridlines, do not perform any syncronization.
                    foreach (AxisInfo aixs in a)
                    {
                        if (aixs.ExcelAxis.MajorGridLines == null)
                            return false;
                    }

                    return true;
                };

                // setup each axion in list to assign range changed events to each axis it contains
                for (int i = 0; i < 2; i++)
                {
                    List<AxisInfo> selectedAxisInfoList = null;
                    string rangeChangedRef = string.Empty;

                    // x axis list
                    if (i == 0)
                    {
                        selectedAxisInfoList = axisInfos.AutoscaleNumericXAxisList;

                        // only process non empty lists, which use gridlines on all axes
                        if (selectedAxisInfoList.Count <= 1 || !fnIsSyncableAxis(selectedAxisInfoList))
                            continue;

                        // set range changed ref
                        rangeChangedRef = "syncrange_xaxis";
                    }
                    else
                    {
                        selectedAxisInfoList = axisInfos.AutoscaleNumericYAxisList;

                        // only process non empty lists, which use gridlines on all axes
                        if (selectedAxisInfoList.Count <= 1 || !fnIsSyncableAxis(selectedAxisInfoList))
                            continue;

                        // set range changed ref
                        rangeChangedRef = "syncrange_yaxis";
                    }

                    // assign range changed event for each axis description
                    selectedAxisInfoList[0].AxisDescription.RangeChangedRef = rangeChangedRef;
                    selectedAxisInfoList[1].AxisDescription.RangeChangedRef = rangeChangedRef;

                    // Expects a positive x. Rounding maps the leading factor below 1.5 to 1, below
                    // 3 to 2, below 7 to 5, and otherwise to 10; the ceiling mode takes the
                    // smallest of 1, 2, 5 and 10 at or above the factor. For 63214 the exponent is
                    // 4 and the factor 6.3214, so rounding gives 50000 and the ceiling gives
                    // 100000; for 1200 they give 1000 and 2000.
                    Func<double, bool, double> fnNormalizeRange = (double x, bool round) =>
                    {
                        // e.g. 63214 => 6 * 10^4 => 10^4    6 * 10^4         1
                        int exponentX = (int)Math.Floor(Math.Log10(x));
                        double initialFactor = x / Math.Pow(10d, (double)exponentX);

                        if (round)
                        {
                            double factorRound =
                                (initialFactor < 1.5) ? 1 :
                                (initialFactor < 3) ? 2 :
                                (initialFactor < 7) ? 5 : 10;
                            return factorRound * Math.Pow(10, exponentX);
                        }
                        else
                        {
                            double factorCeiling =
                                (initialFactor <= 1) ? 1 :
                                (initialFactor <= 2) ? 2 :
                                (initialFactor <= 5) ? 5 : 10;
                            return factorCeiling * Math.Pow(10, exponentX);
                        }
                    };

                    ChartElementPlatformHelper.ProcessAxisRangeChangedEventAndSyncMajorGridLines(_renderer,
                        this._chartContainer, rangeChangedRef, fnNormalizeRange);
                }
            }

            #endregion  // SyncAxisMajorGridLines

            #region VerifyChartTypeIsInSupportedList
            private void VerifyChartTypeIsInSupportedList()
            {
                if(!this._chartAdapter._supportedChartTypes.Contains( this._chartData.ChartType))
                    return;
            }
            #endregion // VerifyChartTypeIsInSupportedList

            #region VerifyExcelAxesCountAndType

            /// <summary>
            /// Counts visible axes only and needs exact matches. Category axes count as X whatever
            /// their group; other axes count by primary or secondary group. Example: a visible
            /// category axis plus visible primary and secondary value axes give 1, 1, 1, which the
            /// volume stock types need; hiding the secondary value axis gives 1, 1, 0.
            /// </summary>
            private bool VerifyExcelAxesCountAndType(
                int totalXAxesExpected,
                int totalPrimaryYAxesExpected,
                int totalSecondaryYAxesExpected)
            {
                int actualXAxesCount = 0;
                int actualPrimaryYAxesCount = 0;
                int actualSecondaryYAxesCount = 0;

                foreach (Axis excelAxis in this._chartData.AxisCollection)
                {
                    // exclude auto hidden stock chart axes
                    if (excelAxis.Type == AxisType.Category && excelAxis.Visible == true)
                        actualXAxesCount++;
                    else if (excelAxis.AxisGroup == AxisGroup.Primary && excelAxis.Visible == true)
                        actualPrimaryYAxesCount++;
                    else if (excelAxis.AxisGroup == AxisGroup.Secondary && excelAxis.Visible == true)
                        actualSecondaryYAxesCount++;
                }

                return
                (
                    (actualXAxesCount == totalXAxesExpected) &&
                    (actualPrimaryYAxesCount == totalPrimaryYAxesExpected) &&
                    (actualSecondaryYAxesCount == totalSecondaryYAxesExpected)
                );
            }

            #endregion  // VerifyExcelAxesCountAndType

            #region VerifyUniqueSeriesName
            /// <summary>
            /// Keeps the first occurrence of each name and renames later duplicates to the name
            /// plus the adapter state's next counter value, repeating until the result is unused in
            /// this list.
            /// </summary>
            private void VerifyUniqueSeriesNames(List<SeriesDescription> dvSeriesList)
            {
                HashSet<string> uniqueNamesHashSet = new HashSet<string>();
                foreach (SeriesDescription dvSeriesDescription in dvSeriesList)
                {
                    string currentName = dvSeriesDescription.Name;

                    while (uniqueNamesHashSet.Contains(currentName))
                        currentName = dvSeriesDescription.Name + this.AdapterState.GetNextCounterValue().ToString();

                    uniqueNamesHashSet.Add(currentName);
                    if (dvSeriesDescription.Name != currentName)
                        dvSeriesDescription.Name = currentName;
                }
            }
            #endregion // VerifyUniqueSeriesName

            #region VerifyUniqueStackedSeriesNames
            /// <summary>
            /// Applies the same renaming rule to stacked fragments, whose names can repeat because
            /// they come from normalized Excel names rather than from the unique series-info names.
            /// </summary>
            private void VerifyUniqueStackedFragmentSeriesNames(List<StackedFragmentSeriesDescription> dvSeriesList)
            {
                HashSet<string> uniqueNamesHashSet = new HashSet<string>();
                foreach (StackedFragmentSeriesDescription dvSeriesDescription in dvSeriesList)
                {
                    string currentName = dvSeriesDescription.Name;

                    while (uniqueNamesHashSet.Contains(currentName))
                        currentName = dvSeriesDescription.Name + this.AdapterState.GetNextCounterValue().ToString();

                    uniqueNamesHashSet.Add(currentName);
                    if (dvSeriesDescription.Name != currentName)
                        dvSeriesDescription.Name = currentName;
                }
            }
            #endregion // VerifyUniqueStackedSeriesNames

            #endregion  // Private Methods
        }


        #endregion  // SpreadsheetChartElementInfoPrivate
        #region Private Nested Classes
        /// <summary>
        /// One chart point: Row holds the category text and Col the unique series name. The
        /// ClientName names match the member paths and tooltip placeholders used by the
        /// descriptions.
        /// </summary>
        [DontObfuscate]
        internal class SeriesDataItem
        {
            [ClientName("Col")]
            public string Col { get; set; }
            [ClientName("Row")]
            public string Row { get; set; }
            [ClientName("Value")]
            public double Value { get; set; }
        }
        /// <summary>
        /// Scatter or bubble point, fixed at construction; X, Y and Radius match the member paths
        /// set in SetupDVScatterBubbleSeriesDescription.
        /// </summary>
        [DontObfuscate]
        internal class ScatterSeriesDataItem
        {
            internal ScatterSeriesDataItem(double x, double y, double radius, string seriesName)
            {
                this.X = x;
                this.Y = y;
                this.Radius = radius;
                this.SeriesName = seriesName;
            }
            [ClientName("Radius")]
            public double Radius { get; private set; }

            [ClientName("X")]
            public double X { get; private set; }

            [ClientName("Y")]
            public double Y { get; private set; }

            [ClientName("SeriesName")]
            public string SeriesName { get; private set; }
        }

        /// <summary>
        /// One category of stacked data; SeriesValues and SeriesNames are parallel arrays indexed
        /// by series position in ChartSeriesInfos.
        /// </summary>
        [DontObfuscate]
        internal class StackedSeriesDataItem
        {
            [ClientName("CategoryName")]
            public string CategoryName { get; set; }

            [ClientName("SeriesNames")]
            public string[] SeriesNames { get; set; }

            [ClientName("SeriesValues")]
            public double[] SeriesValues { get; set; }
        }

        /// <summary>
        /// One pie slice; the pie description reads Value and CategoryName, and the tooltip also
        /// shows SeriesName.
        /// </summary>
        [DontObfuscate]
        internal class PieDataItem
        {
            [ClientName("CategoryName")]
            public string CategoryName { get; set; }
            [ClientName("SeriesName")]
            public string SeriesName { get; set; }

            [ClientName("Value")]
            public double Value { get; set; }
        }

        /// <summary>
        /// One category of stock data; a component that the chart type does not supply, such as
        /// Open for StockHLC, stays 0.
        /// </summary>
        [DontObfuscate]
        internal class StockDataItem
        {
            [ClientName("Open")]
            public double Open { get; set; }
            [ClientName("High")]
            public double High { get; set; }
            [ClientName("Low")]
            public double Low { get; set; }
            [ClientName("Close")]
            public double Close { get; set; }
            [ClientName("Volume")]
            public double Volume { get; set; }
            [ClientName("CategoryName")]
            public string CategoryName { get; set; }

            /// <summary>
            /// Maps a series position to a component for each stock type. Positions beyond the last
            /// component, and non-stock types, leave the item unchanged. Example: for StockVHLC,
            /// positions 0 to 3 set Volume, High, Low and Close.
            /// </summary>
            internal void SetPropertyValue(ChartType chartType, int seriesIndex, double propertyValue)
            {
                switch (chartType)
                {
                    case ChartType.StockHLC:
                        switch (seriesIndex)
                        {
                            // high
                            case 0:
                                this.High = propertyValue;
                                break;

                            // low
                            case 1:
                                this.Low = propertyValue;
                                break;

                            // close
                            case 2:
                                this.Close = propertyValue;
                                break;
                        }
                        break;

                    case ChartType.StockOHLC:
                        switch (seriesIndex)
                        {
                            // open
                            case 0:
                                this.Open = propertyValue;
                                break;
                            // high
                            case 1:
                                this.High = propertyValue;
                                break;

                            // low
                            case 2:
                                this.Low = propertyValue;
                                break;

                            // close
                            case 3:
                                this.Close = propertyValue;
                                break;
                        }
                        break;

                    case ChartType.StockVHLC:
                        switch (seriesIndex)
                        {
                            // volume
                            case 0:
                                this.Volume = propertyValue;
                                break;

                            // high
                            case 1:
                                this.High = propertyValue;
                                break;

                            // low
                            case 2:
                                this.Low = propertyValue;
                                break;

                            // close
                            case 3:
                                this.Close = propertyValue;
                                break;
                        }
                        break;

                    case ChartType.StockVOHLC:
                        switch (seriesIndex)
                        {
                            // volume
                            case 0:
                                this.Volume = propertyValue;
                                break;

                            // open
                            case 1:
                                this.Open = propertyValue;
                                break;

                            // high
                            case 2:
                                this.High = propertyValue;
                                break;

                            // low
                            case 3:
                                this.Low = propertyValue;
                                break;

                            // close
                            case 4:
                                this.Close = propertyValue;
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Chooses the grouping key for BuildGroupedSeriesData: Row groups points by category text,
        /// and Col groups them by series name.
        /// </summary>
        private enum GroupedSeriesOrderBy
        {
            Row,
            Col
        }

        #endregion  // Private Nested Classes
    }
}
