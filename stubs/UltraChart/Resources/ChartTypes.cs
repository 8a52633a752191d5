// Plain stand-in for the UltraChart object model's per-chart-type settings, the composite
// chart's areas, layers and legends, the series kinds, annotations and axis label layout
// behaviours (Infragistics.UltraChart.Resources.Appearance). They hold values; nothing is drawn.
using System;
using System.Drawing;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>The settings of one kind of chart, with its data labels.</summary>
	public class ChartTypeAppearance : ChartAppearance
	{
		public ChartTextCollection ChartText { get; } = new ChartTextCollection();
	}

	public class ColumnChartAppearance : ChartTypeAppearance { }
	public class BarChartAppearance : ChartTypeAppearance { }
	public class AreaChartAppearance : ChartTypeAppearance { }
	public class LineChartAppearance : ChartTypeAppearance { }
	public class BubbleChartAppearance : ChartTypeAppearance { }
	public class ScatterChartAppearance : ChartTypeAppearance { }
	public class HeatMapChartAppearance : ChartTypeAppearance { }
	public class HierarchicalChartAppearance : ChartTypeAppearance { }

	/// <summary>The labels of a pie chart.</summary>
	public class PieLabelAppearance : ChartAppearance
	{
		public bool Visible { get; set; } = true;
		public string FormatString { get; set; } = "<ITEM_LABEL>";
	}

	public class PieChartAppearance : ChartTypeAppearance
	{
		public PieLabelAppearance Labels { get; } = new PieLabelAppearance();
	}

	/// <summary>An area of a composite chart: its bounds and its axes.</summary>
	public class ChartArea : ChartAppearance
	{
		public ChartArea()
		{
		}

		public ChartArea( IChartComponent chartComponent )
		{
			this.ChartComponent = chartComponent;
		}

		public string Key { get; set; } = "";
		public Rectangle Bounds { get; set; } = new Rectangle( 0, 0, 100, 100 );
		public MeasureType BoundsMeasureType { get; set; } = MeasureType.Percentage;
		public PaintElement PE { get; set; } = new PaintElement();
		public AxisCollection Axes { get; } = new AxisCollection();

		public override string ToString()
		{
			return this.Key;
		}
	}

	/// <summary>An axis of a composite chart's area.</summary>
	public class AxisItem : AxisAppearance
	{
		public AxisItem()
		{
		}

		public AxisItem( IChartComponent chartComponent, AxisNumber orientation )
		{
			this.ChartComponent = chartComponent;
			this.OrientationType = orientation;
		}
	}

	/// <summary>A layer of a composite chart: one chart type drawn in an area against two axes.</summary>
	public class ChartLayerAppearance : ChartAppearance
	{
		public ChartLayerAppearance()
		{
		}

		public ChartLayerAppearance( IChartComponent chartComponent )
		{
			this.ChartComponent = chartComponent;
		}

		public string Key { get; set; } = "";
		public ChartType ChartType { get; set; } = ChartType.ColumnChart;
		public ChartTypeAppearance ChartTypeAppearance { get; set; } = new ChartTypeAppearance();
		public ChartArea ChartArea { get; set; }
		public AxisItem AxisX { get; set; }
		public AxisItem AxisY { get; set; }
		public AxisItem AxisY2 { get; set; }
		public string AxisXKey { get; set; } = "";
		public string AxisYKey { get; set; } = "";
		public string AxisY2Key { get; set; } = "";
		public SeriesCollection Series { get; } = new SeriesCollection();

		/// <summary>True when the layer has an area and its X and Y axes belong to that area; else the reason.</summary>
		public bool AxesValidForLayer( out string error )
		{
			error = null;
			if ( this.ChartArea == null )
				error = "The layer has no chart area.";
			else if ( this.AxisX == null || !this.ChartArea.Axes.Contains( this.AxisX ) )
				error = "The layer's X axis is not an axis of its chart area.";
			else if ( this.AxisY == null || !this.ChartArea.Axes.Contains( this.AxisY ) )
				error = "The layer's Y axis is not an axis of its chart area.";
			return error == null;
		}

		public override string ToString()
		{
			return this.Key;
		}
	}

	/// <summary>A legend of a composite chart, listing the series of some layers.</summary>
	public class CompositeLegend : ChartAppearance
	{
		public CompositeLegend()
		{
		}

		public CompositeLegend( IChartComponent chartComponent )
		{
			this.ChartComponent = chartComponent;
		}

		public Rectangle Bounds { get; set; } = new Rectangle( 0, 0, 25, 100 );
		public MeasureType BoundsMeasureType { get; set; } = MeasureType.Percentage;
		public PaintElement PE { get; set; } = new PaintElement();
		public ChartLayerCollection ChartLayers { get; } = new ChartLayerCollection();
	}

	public class AxisCollection : ChartCollectionBase { }
	public class ChartAreaCollection : ChartCollectionBase { }
	public class ChartLayerCollection : ChartCollectionBase { }
	public class CompositeLegendCollection : ChartCollectionBase { }

	/// <summary>The composite chart: areas, layers, series and legends.</summary>
	public class CompositeChartAppearance : ChartAppearance
	{
		public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
		public ChartLayerCollection ChartLayers { get; } = new ChartLayerCollection();
		public SeriesCollection Series { get; } = new SeriesCollection();
		public CompositeLegendCollection Legends { get; } = new CompositeLegendCollection();
	}

	/// <summary>A line's look (for line charts' line appearances).</summary>
	public class LineAppearance : ChartAppearance
	{
		public Color Color { get; set; } = Color.Empty;
		public int Thickness { get; set; } = 1;
	}

	/// <summary>How empty (null) data points are drawn.</summary>
	public class EmptyAppearance : ChartAppearance
	{
		public bool EnablePoint { get; set; } = true;
		public PaintElement PE { get; set; } = new PaintElement();
	}

	/// <summary>A drawn note on the chart.</summary>
	public abstract class Annotation : ChartAppearance
	{
		public string Text { get; set; } = "";
	}

	public class LineAnnotation : Annotation { }
	public class EllipseAnnotation : Annotation { }
	public class CalloutAnnotation : Annotation { }
	public class BoxAnnotation : Annotation { }
	public class LineImageAnnotation : Annotation { }

	/// <summary>How axis labels that don't fit are laid out.</summary>
	public abstract class AxisLabelLayoutBehavior : ChartAppearance
	{
		public bool Enabled { get; set; } = true;
	}

	public class ClipTextAxisLabelLayoutBehavior : AxisLabelLayoutBehavior { }
	public class FontScalingAxisLabelLayoutBehavior : AxisLabelLayoutBehavior { }
	public class RotateAxisLabelLayoutBehavior : AxisLabelLayoutBehavior { }
	public class StaggerAxisLabelLayoutBehavior : AxisLabelLayoutBehavior { }
	public class WrapTextAxisLabelLayoutBehavior : AxisLabelLayoutBehavior { }
	public class AxisLabelLayoutBehaviorCollection : ChartCollectionBase
	{
		/// <summary>The behaviours a new axis starts with: stagger, rotate, then clip.</summary>
		public static AxisLabelLayoutBehaviorCollection GetDefaultCollection()
		{
			AxisLabelLayoutBehaviorCollection behaviors = new AxisLabelLayoutBehaviorCollection();
			behaviors.Add( new StaggerAxisLabelLayoutBehavior() );
			behaviors.Add( new RotateAxisLabelLayoutBehavior() );
			behaviors.Add( new ClipTextAxisLabelLayoutBehavior() );
			return behaviors;
		}
	}

	/// <summary>Text rotation of a chart text.</summary>
	public interface ITextOrientation
	{
		int OrientationAngle { get; set; }
		bool Flip { get; set; }
	}
}
