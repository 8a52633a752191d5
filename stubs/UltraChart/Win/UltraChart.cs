// Plain stand-in for the chart control (Infragistics.Win.UltraWinChart.UltraChart): it holds the
// chart's settings (type, axes, legend, titles, colour model, data, composite layers) and saves
// and loads them as preset XML; it draws no chart.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.Win.UltraWinChart
{
	[ToolboxItem( true )]
	public class UltraChart : Control, IChartComponent
	{
		public UltraChart()
		{
		}

		public ChartType ChartType { get; set; } = ChartType.ColumnChart;

		public ChartGridAppearance Axis { get; } = new ChartGridAppearance();

		public LegendAppearance Legend { get; } = new LegendAppearance();

		public ColorAppearance ColorModel { get; } = new ColorAppearance();

		public TitleAppearance TitleTop { get; } = new TitleAppearance();
		public TitleAppearance TitleBottom { get; } = new TitleAppearance();
		public TitleAppearance TitleLeft { get; } = new TitleAppearance();
		public TitleAppearance TitleRight { get; } = new TitleAppearance();

		public SeriesCollection Series { get; } = new SeriesCollection();

		public object DataSource { get; set; }

		public string DataMember { get; set; } = "";

		public bool EnableCrossHair { get; set; }

		/// <summary>Throws away the chart's cached layers.</summary>
		public void InvalidateLayers()
		{
			this.Invalidate();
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

		ArrayList IChartComponent.GetComponentInfo()
		{
			return new ArrayList();
		}
	}
}
