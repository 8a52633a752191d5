// Plain stand-in for the chart control (Infragistics.Win.UltraWinChart.UltraChart): it holds the
// chart's settings (type, axes, legend, titles, colour model, data, per-type and composite
// settings) and saves and loads them as preset XML; it draws no chart.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart.WinChartHelper;

namespace Infragistics.Win.UltraWinChart
{
	/// <summary>The chart's border.</summary>
	public class BorderAppearance
	{
		public int CornerRadius { get; set; }
		public Color Color { get; set; } = Color.Black;
		public int Thickness { get; set; } = 1;
	}

	/// <summary>When the chart shows tooltips.</summary>
	public class TooltipsAppearance
	{
		public TooltipDisplay Display { get; set; } = TooltipDisplay.MouseMove;
	}

	[ToolboxItem( true )]
	public class UltraChart : Control, IChartComponent
	{
		/// <summary>Raised by <see cref="IChartComponent.OnUpdated"/> after the chart's settings were edited outside a designer.</summary>
		public event EventHandler Updated;

		public ChartType ChartType { get; set; } = ChartType.ColumnChart;

		public ChartGridAppearance Axis { get; } = new ChartGridAppearance();
		public LegendAppearance Legend { get; } = new LegendAppearance();
		public ColorAppearance ColorModel { get; } = new ColorAppearance();
		public TitleAppearance TitleTop { get; } = new TitleAppearance();
		public TitleAppearance TitleBottom { get; } = new TitleAppearance();
		public TitleAppearance TitleLeft { get; } = new TitleAppearance();
		public TitleAppearance TitleRight { get; } = new TitleAppearance();
		public DataAppearance Data { get; } = new DataAppearance();
		public BorderAppearance Border { get; } = new BorderAppearance();
		public TooltipsAppearance Tooltips { get; } = new TooltipsAppearance();
		public SeriesCollection Series { get; } = new SeriesCollection();
		public CompositeChartAppearance CompositeChart { get; } = new CompositeChartAppearance();

		public ColumnChartAppearance ColumnChart { get; } = new ColumnChartAppearance();
		public BarChartAppearance BarChart { get; } = new BarChartAppearance();
		public AreaChartAppearance AreaChart { get; } = new AreaChartAppearance();
		public LineChartAppearance LineChart { get; } = new LineChartAppearance();
		public PieChartAppearance PieChart { get; } = new PieChartAppearance();
		public BubbleChartAppearance BubbleChart { get; } = new BubbleChartAppearance();
		public ScatterChartAppearance ScatterChart { get; } = new ScatterChartAppearance();
		public HeatMapChartAppearance HeatMapChart { get; } = new HeatMapChartAppearance();
		public ChartTypeAppearance ProbabilityChart { get; } = new ScatterChartAppearance();
		public ChartTypeAppearance FunnelChart { get; } = new HierarchicalChartAppearance();
		public ChartTypeAppearance PyramidChart { get; } = new HierarchicalChartAppearance();

		public object DataSource { get; set; }

		public string DataMember { get; set; } = "";

		public bool EnableCrossHair { get; set; }

		/// <summary>Redraws the chart from the given cache level.</summary>
		public void Invalidate( CacheLevel level )
		{
			this.Invalidate();
		}

		/// <summary>Throws away the chart's cached layers.</summary>
		public void InvalidateLayers()
		{
			this.Invalidate();
		}

		/// <summary>Writes the chart's settings as a preset: a PresetInfo comment, then the settings.</summary>
		public void SavePreset( TextWriter writer, string name, string description, PresetType presetType )
		{
			ChartPreset.Save( this, writer, name, description, presetType );
		}

		/// <summary>Reads a preset file into the chart.</summary>
		/// <param name="resetFirst">Whether settings the preset doesn't name go back to their defaults first.</param>
		public void LoadPreset( string path, bool resetFirst )
		{
			using ( TextReader reader = File.OpenText( path ) )
				this.LoadPreset( reader, resetFirst );
		}

		public void LoadPreset( Stream stream, bool resetFirst )
		{
			this.LoadPreset( new StreamReader( stream ), resetFirst );
		}

		public void LoadPreset( TextReader reader, bool resetFirst )
		{
			if ( resetFirst )
				ChartPreset.Load( new UltraChart(), this, null );
			ChartPreset.Load( this, this, reader );
			this.InvalidateLayers();
		}

		void IChartComponent.Invalidate( CacheLevel level )
		{
			this.Invalidate();
		}

		object IChartComponent.GetProperty( string path )
		{
			return ChartProperties.Get( this, path );
		}

		void IChartComponent.SetProperty( string path, object value )
		{
			ChartProperties.Set( this, path, value );
		}

		/// <summary>The properties a designer hides: none here.</summary>
		ArrayList IChartComponent.GetComponentInfo()
		{
			return new ArrayList();
		}

		object IChartComponent.GetChartAppearance( ChartAppearanceTypes type )
		{
			switch ( type )
			{
				case ChartAppearanceTypes.Preset:
				case ChartAppearanceTypes.Composite:
					return this.CompositeChart;
				case ChartAppearanceTypes.Axis:
					return this.Axis;
				default:
					return this.Legend;
			}
		}

		void IChartComponent.OnUpdated()
		{
			this.Invalidate();
			if ( this.Updated != null )
				this.Updated( this, EventArgs.Empty );
		}
	}
}
