// Plain stand-in for the UltraChart object model's appearance classes
// (Infragistics.UltraChart.Resources.Appearance): the settings objects of axes, legends, titles,
// layers and areas that the chart designers read and write. They hold values; nothing is drawn.
using System;
using System.Collections;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>The base of the chart's appearance objects: they know the chart they belong to.</summary>
	public class ChartAppearance : IProvideChartComponent
	{
		public IChartComponent ChartComponent { get; set; }
	}

	/// <summary>A text of the chart (a title).</summary>
	public class TitleAppearance : ChartAppearance
	{
		public string Text { get; set; } = "";
		public Font Font { get; set; }
		public Color FontColor { get; set; } = Color.Black;
		public bool Visible { get; set; } = true;
	}

	/// <summary>The legend of a chart.</summary>
	public class LegendAppearance : ChartAppearance
	{
		public bool Visible { get; set; }
		public LegendLocation Location { get; set; } = LegendLocation.Right;
	}

	/// <summary>How the chart picks its colours.</summary>
	public class ColorAppearance : ChartAppearance
	{
		public ColorModels ModelStyle { get; set; } = ColorModels.CustomLinear;
		public Color ColorBegin { get; set; } = Color.DarkGoldenrod;
		public Color ColorEnd { get; set; } = Color.Navy;
		public ColorScaling Scaling { get; set; }
	}

	public enum ColorScaling { None, Increasing, Decreasing, Oscillating, Random }

	/// <summary>The labels of an axis.</summary>
	public class AxisLabelAppearance : ChartAppearance
	{
		public bool Visible { get; set; } = true;
		public string ItemFormatString { get; set; } = "<ITEM_LABEL>";
		public AxisSeriesLabelAppearance SeriesLabels { get; } = new AxisSeriesLabelAppearance();
	}

	/// <summary>The series labels of an axis.</summary>
	public class AxisSeriesLabelAppearance : ChartAppearance
	{
		public bool Visible { get; set; } = true;
		public string FormatString { get; set; } = "<SERIES_LABEL>";
		public SeriesLabelStyles Format { get; set; } = SeriesLabelStyles.Default;
	}

	/// <summary>One side of an axis margin.</summary>
	public class AxisMarginItem
	{
		public double Value { get; set; }
		public LocationType MarginType { get; set; } = LocationType.Percentage;
	}

	/// <summary>The near and far margins of an axis.</summary>
	public class AxisMarginAppearance : ChartAppearance
	{
		public AxisMarginItem Near { get; set; } = new AxisMarginItem();
		public AxisMarginItem Far { get; set; } = new AxisMarginItem();
	}

	/// <summary>Grid lines of an axis.</summary>
	public class GridlinesAppearance : ChartAppearance
	{
		public bool Visible { get; set; }
		public Color Color { get; set; } = Color.Gainsboro;
	}

	/// <summary>An axis of a chart or chart area.</summary>
	public class AxisAppearance : ChartAppearance
	{
		public string Key { get; set; } = "";
		public bool Visible { get; set; } = true;
		public int Extent { get; set; } = 80;
		public AxisNumber OrientationType { get; set; }
		public AxisDataType DataType { get; set; }
		public AxisTickStyle TickmarkStyle { get; set; }
		public AxisLabelAppearance Labels { get; } = new AxisLabelAppearance();
		public AxisMarginAppearance Margin { get; set; } = new AxisMarginAppearance();
		public GridlinesAppearance MajorGridLines { get; } = new GridlinesAppearance { Visible = true };
		public GridlinesAppearance MinorGridLines { get; } = new GridlinesAppearance();
		public Color LineColor { get; set; } = Color.Black;
		public int LineThickness { get; set; } = 1;
		public SetLabelAxisType SetLabelAxisType { get; set; }

		/// <summary>Which axis this is.</summary>
		public AxisNumber axisNumber
		{
			get { return this.OrientationType; }
		}

		public override string ToString()
		{
			return this.Key;
		}
	}

	/// <summary>The X, Y and Z axes of a chart.</summary>
	public class ChartGridAppearance : ChartAppearance
	{
		public AxisAppearance X { get; } = new AxisAppearance { Key = "X", OrientationType = AxisNumber.X_Axis };
		public AxisAppearance Y { get; } = new AxisAppearance { Key = "Y", OrientationType = AxisNumber.Y_Axis };
		public AxisAppearance Z { get; } = new AxisAppearance { Key = "Z", OrientationType = AxisNumber.Z_Axis, Visible = false };
		public AxisAppearance X2 { get; } = new AxisAppearance { Key = "X2", OrientationType = AxisNumber.X2_Axis, Visible = false };
		public AxisAppearance Y2 { get; } = new AxisAppearance { Key = "Y2", OrientationType = AxisNumber.Y2_Axis, Visible = false };
		public AxisAppearance Z2 { get; } = new AxisAppearance { Key = "Z2", OrientationType = AxisNumber.Z2_Axis, Visible = false };
	}
}

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>Text and line alignment of a chart text.</summary>
	public interface ITextAlignment
	{
		StringAlignment HorizontalAlign { get; set; }
		StringAlignment VerticalAlign { get; set; }
	}

	/// <summary>A label drawn at data points (a data label of a chart type).</summary>
	public class ChartTextAppearance : ChartAppearance, ITextAlignment
	{
		public ChartTextAppearance()
		{
		}

		public ChartTextAppearance( IChartComponent chartComponent )
		{
			this.ChartComponent = chartComponent;
		}

		public bool Visible { get; set; } = true;
		public string ItemFormatString { get; set; } = "<DATA_VALUE:00.##>";
		public int Row { get; set; } = -2;
		public int Column { get; set; } = -2;
		public StringAlignment HorizontalAlign { get; set; } = StringAlignment.Center;
		public StringAlignment VerticalAlign { get; set; } = StringAlignment.Center;

		public void SetComponent( IChartComponent chartComponent )
		{
			this.ChartComponent = chartComponent;
		}

		/// <summary>True when this label is placed at the given row and column (-2 stands for any).</summary>
		public bool Match( int row, int column )
		{
			return ( this.Row == -2 || this.Row == row ) && ( this.Column == -2 || this.Column == column );
		}
	}

	/// <summary>The data labels of a chart type.</summary>
	public class ChartTextCollection : ChartCollectionBase
	{
		public ChartTextAppearance this[ int index ]
		{
			get { return (ChartTextAppearance)this.List[ index ]; }
		}
	}
}
