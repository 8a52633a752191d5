using System;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// The base of the series data appearances: where a series takes its data from when it is bound.
	/// </summary>
	public abstract class SeriesDataAppearance
	{
		private IChartComponent _ChartComponent;

		protected SeriesDataAppearance( IChartComponent chartComponent )
		{
			this._ChartComponent = chartComponent;
		}

		/// <summary>
		/// The data source the series binds to.
		/// </summary>
		public object DataSource { get; set; }

		/// <summary>
		/// The chart component this appearance belongs to.
		/// </summary>
		public IChartComponent ChartComponent
		{
			get { return this._ChartComponent; }
			set { this._ChartComponent = value; }
		}
	}
}
