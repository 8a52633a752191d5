// Plain stand-in for the suite's worksheet chart model (Infragistics.Documents.Excel and
// .Charts): a chart with its series, axes, title, legend and fills, holding the values they are
// given, with the few resolutions (fills by series index, axis positions, label formats) that the
// chart adapter asks for. No chart is laid out or drawn here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Infragistics.Documents.Excel.Charts;
using Infragistics.Documents.Excel.CalcEngine;

namespace Infragistics.Documents.Excel
{
	/// <summary>
	/// A chart shape on a worksheet.
	/// </summary>
	public class WorksheetChart : WorksheetShape
	{
		public WorksheetChart(Worksheet worksheet, ChartType chartType)
		{
			this.Worksheet = worksheet;
			this.ChartType = chartType;
			this.SeriesCollection = new SeriesCollection(this);
			this.AxisCollection = new AxisCollection(this);
			this.PlotArea = new PlotArea();
			this.ChartArea = new ChartArea();
			this.DoughnutHoleSize = 50;
			if (worksheet != null)
			{
				worksheet.Shapes.Add(this);
			}
		}

		public ChartType ChartType { get; set; }

		public SeriesCollection SeriesCollection { get; private set; }

		public AxisCollection AxisCollection { get; private set; }

		public ChartTitle ChartTitle { get; set; }

		public Legend Legend { get; set; }

		public PlotArea PlotArea { get; private set; }

		public ChartArea ChartArea { get; private set; }

		public UpDownBars UpDownBars { get; set; }

		/// <summary>
		/// The angle, in degrees clockwise from the top, of the first slice of a pie or doughnut.
		/// </summary>
		public int FirstSliceAngle { get; set; }

		/// <summary>
		/// The hole of a doughnut as a percentage of its size.
		/// </summary>
		public int DoughnutHoleSize { get; set; }

		/// <summary>
		/// The side an axis is drawn on: its own position unless Automatic; then a category axis of
		/// a bar chart goes left and a value axis bottom, otherwise category or series axes go bottom
		/// and value axes left, and secondary axes take the opposite side.
		/// </summary>
		public AxisPosition GetResolvedAxisPosition(Axis axis, bool ignoreReversal)
		{
			if (axis.Position != AxisPosition.Automatic)
			{
				return axis.Position;
			}
			bool horizontalBars = this.ChartType.ToString().StartsWith("Bar") && this.ChartType != ChartType.BarOfPie;
			bool isScatter = this.ChartType.ToString().Contains("Scatter") || this.ChartType.ToString().StartsWith("Bubble");
			bool horizontal;
			if (isScatter)
			{
				// Of two value axes the first one of a group is the horizontal one.
				horizontal = this.AxisCollection.IndexInGroup(axis) == 0;
			}
			else
			{
				horizontal = axis.Type != AxisType.Value;
			}
			if (horizontalBars)
			{
				horizontal = !horizontal;
			}
			bool secondary = axis.AxisGroup == AxisGroup.Secondary;
			if (horizontal)
			{
				return secondary ? AxisPosition.Top : AxisPosition.Bottom;
			}
			return secondary ? AxisPosition.Right : AxisPosition.Left;
		}
	}
}

namespace Infragistics.Documents.Excel.Charts
{
	public enum ChartType
	{
		Area, AreaStacked, AreaStacked100, BarClustered, BarOfPie, BarStacked, BarStacked100, Bubble, Bubble3DEffect,
		ColumnClustered, ColumnStacked, ColumnStacked100, Combo, Doughnut, DoughnutExploded, Line, LineMarkers,
		LineMarkersStacked, LineMarkersStacked100, LineStacked, LineStacked100, Pie, Pie3D, Pie3DExploded, PieExploded,
		PieOfPie, Radar, RadarFilled, RadarMarkers, StockHLC, StockOHLC, StockVHLC, StockVOHLC, XYScatter, XYScatterLines,
		XYScatterLinesNoMarkers, XYScatterSmooth, XYScatterSmoothNoMarkers
	}

	public enum AxisGroup { Primary, Secondary }

	public enum AxisType { Category, Value, SeriesAxis }

	public enum AxisPosition { Automatic, Bottom, Left, Right, Top }

	public enum ScaleType { Linear, Logarithmic }

	public enum CategoryType { AutomaticScale, CategoryScale, TimeScale }

	public enum TickLabelPosition { NextToAxis, High, Low, None }

	public enum LegendPosition { Bottom, Corner, CustomProperties, Left, Right, Top, TopRight }

	public enum MarkerStyle { Automatic, None, Circle, Dash, Diamond, Dot, Picture, Plus, Square, Star, Triangle, X }

	public enum TrendlineType { Exponential, Linear, Logarithmic, MovingAverage, Polynomial, Power }

	public enum TrendlinePolynomialOrder { Quadratic = 2, Cubic, Quartic, Quintic, Sextic }

	public enum GradientType { Linear, Radial, Path, Rectangular }

	public enum SeriesType { Area, Bar, Bubble, Line, Ring, Radial, Scatter }

	/// <summary>
	/// Base of the fills of chart elements.
	/// </summary>
	public abstract class ChartFillBase
	{
	}

	/// <summary>
	/// No fill: the element is not drawn.
	/// </summary>
	public class ChartEmptyFill : ChartFillBase
	{
	}

	public class ChartSolidFill : ChartFillBase
	{
		public ChartSolidFill(WorkbookColorInfo color)
		{
			this.Color = color;
		}

		public ChartSolidFill(Color color) : this(new WorkbookColorInfo(color)) { }

		public WorkbookColorInfo Color { get; private set; }
	}

	public class GradientStop
	{
		public GradientStop(WorkbookColorInfo color, double position)
		{
			this.Color = color;
			this.Position = position;
		}

		public WorkbookColorInfo Color { get; private set; }

		/// <summary>
		/// From 0 to 1 along the gradient.
		/// </summary>
		public double Position { get; private set; }
	}

	public class ChartGradientFill : ChartFillBase
	{
		private List<GradientStop> _stops;

		public ChartGradientFill(GradientType gradientType, double angle, IEnumerable<GradientStop> stops)
		{
			this.GradientType = gradientType;
			this.Angle = angle;
			this._stops = new List<GradientStop>(stops);
		}

		public GradientType GradientType { get; private set; }

		public double Angle { get; private set; }

		public GradientStop[] GetStops()
		{
			return this._stops.ToArray();
		}
	}

	/// <summary>
	/// An element with a fill and a border.
	/// </summary>
	public abstract class ChartFilledElement
	{
		public ChartFillBase Fill { get; set; }

		public ChartBorder Border { get; set; }

		/// <summary>
		/// The fill the element shows: its own, or none.
		/// </summary>
		public virtual ChartFillBase FillResolved
		{
			get { return this.Fill; }
		}
	}

	public class ChartBorder
	{
		public ChartBorder()
		{
			this.WidthInPoints = 0.75;
		}

		public ChartFillBase Fill { get; set; }

		public double WidthInPoints { get; set; }

		public ChartFillBase FillResolved
		{
			get { return this.Fill; }
		}

		public ChartFillBase GetResolvedFill(int seriesIndex)
		{
			return this.Fill ?? ChartDefaults.GetSeriesFill(seriesIndex);
		}
	}

	public class PlotArea : ChartFilledElement { }

	public class ChartArea : ChartFilledElement { }

	public class UpDownBar : ChartFilledElement { }

	public class UpDownBars
	{
		public UpDownBars()
		{
			this.UpBar = new UpDownBar();
			this.DownBar = new UpDownBar();
		}

		public UpDownBar UpBar { get; private set; }

		public UpDownBar DownBar { get; private set; }
	}

	public class ChartTitle : ChartFilledElement
	{
		public string Text { get; set; }

		public double Rotation { get; set; }

		public WorkbookFont Font { get; set; }

		public WorkbookColorInfo FontColor { get; set; }

		public WorkbookColorInfo DefaultFontColorResolved
		{
			get { return this.FontColor ?? new WorkbookColorInfo(System.Drawing.Color.Black); }
		}

		/// <summary>
		/// The title's font, or the default 14 point (10 point when not a chart title) Calibri.
		/// </summary>
		public WorkbookFont GetResolvedFont(bool isAxisTitle)
		{
			return this.Font ?? new WorkbookFont { Name = "Calibri", Height = (isAxisTitle ? 10 : 14) * Workbook.TwipsPerPoint, Bold = ExcelDefaultableBoolean.True };
		}
	}

	public class Legend : ChartFilledElement
	{
		public Legend()
		{
			this.Position = LegendPosition.Right;
		}

		public LegendPosition Position { get; set; }
	}

	public class TickLabels
	{
		public string NumberFormat { get; set; }

		public double Rotation { get; set; }

		public WorkbookFont Font { get; set; }

		public WorkbookColorInfo FontColor { get; set; }

		public WorkbookFont FontResolved
		{
			get { return this.Font ?? new WorkbookFont { Name = "Calibri", Height = 9 * Workbook.TwipsPerPoint }; }
		}

		public WorkbookColorInfo FontColorResolved
		{
			get { return this.FontColor ?? new WorkbookColorInfo(System.Drawing.Color.FromArgb(89, 89, 89)); }
		}
	}

	public class ChartLine
	{
		public ChartLine()
		{
			this.WidthInPoints = 0.75;
		}

		public ChartFillBase Fill { get; set; }

		public double WidthInPoints { get; set; }

		public ChartFillBase GetResolvedFill(int seriesIndex)
		{
			return this.Fill ?? ChartDefaults.GetSeriesFill(seriesIndex);
		}
	}

	public class Axis
	{
		internal Axis(WorksheetChart chart, AxisType type, AxisGroup group)
		{
			this.Chart = chart;
			this.Type = type;
			this.AxisGroup = group;
			this.Visible = true;
			this.MinimumScaleIsAuto = true;
			this.MaximumScaleIsAuto = true;
			this.LogBase = 10;
			this.TickLabels = new TickLabels();
			this.TickLabelSpacing = 1;
		}

		internal WorksheetChart Chart { get; private set; }

		public Workbook Workbook
		{
			get { return this.Chart.Worksheet == null ? null : this.Chart.Worksheet.Workbook; }
		}

		public AxisType Type { get; private set; }

		public AxisGroup AxisGroup { get; private set; }

		public AxisPosition Position { get; set; }

		public bool Visible { get; set; }

		public ChartTitle AxisTitle { get; set; }

		public TickLabels TickLabels { get; private set; }

		public TickLabelPosition TickLabelPosition { get; set; }

		public int TickLabelSpacing { get; set; }

		public ChartLine TickLines { get; set; }

		public ChartLine MajorGridLines { get; set; }

		public ChartLine MinorGridLines { get; set; }

		public ScaleType ScaleType { get; set; }

		public double LogBase { get; set; }

		public CategoryType CategoryType { get; set; }

		public double MinimumScale { get; set; }

		public bool MinimumScaleIsAuto { get; set; }

		public double MaximumScale { get; set; }

		public bool MaximumScaleIsAuto { get; set; }

		public bool ReversePlotOrder { get; set; }

		/// <summary>
		/// The value where the other axis crosses this one.
		/// </summary>
		public double CrossesAt { get; set; }

		/// <summary>
		/// The formatter of the tick labels' number format.
		/// </summary>
		public ValueFormatter ResolveLabelFormat()
		{
			return new ValueFormatter();
		}
	}

	public class AxisCollection : List<Axis>
	{
		private WorksheetChart _chart;

		internal AxisCollection(WorksheetChart chart)
		{
			this._chart = chart;
		}

		public Axis Add(AxisType type, AxisGroup group)
		{
			Axis axis = new Axis(this._chart, type, group);
			this.Add(axis);
			return axis;
		}

		internal int IndexInGroup(Axis axis)
		{
			int index = 0;
			foreach (Axis a in this)
			{
				if (a == axis)
				{
					return index;
				}
				if (a.AxisGroup == axis.AxisGroup)
				{
					index++;
				}
			}
			return -1;
		}
	}

	public class Trendline
	{
		public Trendline()
		{
			this.Line = new ChartLine();
			this.Period = 2;
			this.Order = TrendlinePolynomialOrder.Quadratic;
		}

		public TrendlineType TrendlineType { get; set; }

		public int Period { get; set; }

		public TrendlinePolynomialOrder Order { get; set; }

		public ChartLine Line { get; private set; }
	}

	public class DataPoint : ChartFilledElement
	{
		internal Series Series { get; set; }

		public int? Explosion { get; set; }

		public int ExplosionResolved
		{
			get { return this.Explosion ?? (this.Series == null ? 0 : this.Series.Explosion); }
		}

		public ChartFillBase GetResolvedFill(int pointIndex)
		{
			return this.Fill ?? ChartDefaults.GetSeriesFill(pointIndex);
		}
	}

	/// <summary>
	/// The values of a series part (values, x values, bubble sizes), as the cells give them.
	/// </summary>
	public class SeriesValues
	{
		private object[] _values;

		public SeriesValues(params object[] values)
		{
			this._values = values ?? new object[0];
		}

		public object[] GetValues()
		{
			return (object[])this._values.Clone();
		}
	}

	public class Series : ChartFilledElement
	{
		internal Series(WorksheetChart chart, ChartType chartType)
		{
			this.Chart = chart;
			this.ChartType = chartType;
			this.TrendlineCollection = new List<Trendline>();
			this.DataPointCollection = new DataPointCollection();
			this.Line = new ChartLine();
			this.MarkerStyle = MarkerStyle.Automatic;
		}

		internal WorksheetChart Chart { get; private set; }

		public Workbook Workbook
		{
			get { return this.Chart.Worksheet == null ? null : this.Chart.Worksheet.Workbook; }
		}

		public string Name { get; set; }

		public ChartType ChartType { get; set; }

		/// <summary>
		/// The kind of series the chart type draws.
		/// </summary>
		public SeriesType Type
		{
			get
			{
				string t = this.ChartType.ToString();
				if (t.StartsWith("Area")) return SeriesType.Area;
				if (t.StartsWith("Bar") || t.StartsWith("Column")) return SeriesType.Bar;
				if (t.StartsWith("Bubble")) return SeriesType.Bubble;
				if (t.StartsWith("Pie") || t.StartsWith("Doughnut")) return SeriesType.Ring;
				if (t.StartsWith("Radar")) return SeriesType.Radial;
				if (t.StartsWith("XY")) return SeriesType.Scatter;
				return SeriesType.Line;
			}
		}

		public AxisGroup AxisGroup { get; set; }

		public SeriesValues Values { get; set; }

		public SeriesValues XValues { get; set; }

		public SeriesValues BubbleSizes { get; set; }

		public ChartLine Line { get; private set; }

		public ChartBorder MarkerBorder { get; set; }

		public ChartFillBase MarkerFill { get; set; }

		public MarkerStyle MarkerStyle { get; set; }

		public int Explosion { get; set; }

		public List<Trendline> TrendlineCollection { get; private set; }

		public DataPointCollection DataPointCollection { get; private set; }

		public DataPoint AddDataPoint()
		{
			DataPoint point = new DataPoint { Series = this };
			this.DataPointCollection.Add(point);
			return point;
		}

		public void GetValues(out object[] values, out object[] xValues)
		{
			values = this.Values == null ? new object[0] : this.Values.GetValues();
			xValues = this.XValues == null ? new object[0] : this.XValues.GetValues();
		}

		public ChartFillBase GetResolvedFill(int seriesIndex)
		{
			return this.Fill ?? ChartDefaults.GetSeriesFill(seriesIndex);
		}

		public ChartFillBase GetResolvedLineFill(int seriesIndex)
		{
			return this.Line.GetResolvedFill(seriesIndex);
		}

		public ChartFillBase GetResolvedMarkerFill(int seriesIndex)
		{
			return this.MarkerFill ?? ChartDefaults.GetSeriesFill(seriesIndex);
		}
	}

	public class DataPointCollection : List<DataPoint>
	{
	}

	public class SeriesCollection : List<Series>
	{
		private WorksheetChart _chart;

		internal SeriesCollection(WorksheetChart chart)
		{
			this._chart = chart;
		}

		/// <summary>
		/// A series of the chart's own type.
		/// </summary>
		public Series Add(string name, params object[] values)
		{
			Series series = new Series(this._chart, this._chart.ChartType) { Name = name, Values = new SeriesValues(values) };
			this.Add(series);
			return series;
		}
	}

	/// <summary>
	/// The accent colours series take in turn when they have no fill of their own.
	/// </summary>
	internal static class ChartDefaults
	{
		private static readonly Color[] Accents =
		{
			Color.FromArgb(68, 114, 196), Color.FromArgb(237, 125, 49), Color.FromArgb(165, 165, 165),
			Color.FromArgb(255, 192, 0), Color.FromArgb(91, 155, 213), Color.FromArgb(112, 173, 71)
		};

		internal static ChartFillBase GetSeriesFill(int index)
		{
			return new ChartSolidFill(Accents[((index % Accents.Length) + Accents.Length) % Accents.Length]);
		}
	}
}

namespace Infragistics.Documents.Excel.CalcEngine
{
	/// <summary>
	/// Formats a number by a number format; "General" or no format gives the plain number, other
	/// formats are used as .NET custom numeric formats.
	/// </summary>
	public class ValueFormatter
	{
		public bool TryFormatValue(double value, string format, ref string formatted)
		{
			try
			{
				formatted = string.IsNullOrEmpty(format) || format == "General"
					? value.ToString(CultureInfo.CurrentCulture)
					: value.ToString(format, CultureInfo.CurrentCulture);
				return true;
			}
			catch (FormatException)
			{
				return false;
			}
		}
	}
}
