// Plain stand-in for the UltraChart object model's series: the series interface and collection
// (Infragistics.UltraChart.Data.Series), the base of the chart's collections, and the series kinds
// the composite chart wizard adds (Infragistics.UltraChart.Resources.Appearance). A series here keeps
// its key, label, paint elements and points; nothing is drawn.
using System.Collections;
using System.ComponentModel;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>The data points of a series, by index.</summary>
	public interface IProvideDataPoints
	{
		int Count { get; }
		object this[ int index ] { get; }
	}

	/// <summary>The base of the chart's collections: a list that knows its chart.</summary>
	public class ChartCollectionBase : CollectionBase, IChartCollection
	{
		public IChartComponent ChartComponent { get; set; }

		/// <summary>The item whose Key is the given key, or null.</summary>
		public object FromKey( string key )
		{
			foreach ( object item in this.List )
			{
				PropertyDescriptor keyProperty = TypeDescriptor.GetProperties( item )[ "Key" ];
				if ( keyProperty != null && object.Equals( keyProperty.GetValue( item ), key ) )
					return item;
			}
			return null;
		}

		public bool Contains( object item )
		{
			return this.List.Contains( item );
		}

		public int Add( object item )
		{
			return this.List.Add( item );
		}

		public void Remove( object item )
		{
			this.List.Remove( item );
		}

		public object[] ToArray()
		{
			object[] array = new object[ this.Count ];
			this.InnerList.CopyTo( array );
			return array;
		}
	}

	/// <summary>A series kind the chart can hold: keyed, labelled, with paint elements and points.</summary>
	public abstract class ChartSeries : ISeries, IProvideChartComponent
	{
		private readonly ArrayList points = new ArrayList();

		protected ChartSeries( IChartComponent chartComponent )
		{
			this.ChartComponent = chartComponent;
			this.PEs = new PaintElementCollection( chartComponent );
		}

		public IChartComponent ChartComponent { get; set; }
		public string Key { get; set; } = "";
		public string Label { get; set; } = "";
		public PaintElementCollection PEs { get; }

		/// <summary>The series' points.</summary>
		public IList Points
		{
			get { return this.points; }
		}

		IProvideDataPoints ISeries.GetPoints()
		{
			return new PointList( this.points );
		}

		public override string ToString()
		{
			return this.Key;
		}

		private sealed class PointList : IProvideDataPoints
		{
			private readonly ArrayList list;

			internal PointList( ArrayList list )
			{
				this.list = list;
			}

			public int Count
			{
				get { return this.list.Count; }
			}

			public object this[ int index ]
			{
				get { return this.list[ index ]; }
			}
		}
	}

	public class NumericSeries : ChartSeries { public NumericSeries( IChartComponent chartComponent ) : base( chartComponent ) { } }
	public class XYSeries : ChartSeries { public XYSeries( IChartComponent chartComponent ) : base( chartComponent ) { } }
	public class XYZSeries : ChartSeries { public XYZSeries( IChartComponent chartComponent ) : base( chartComponent ) { } }
	public class NumericTimeSeries : ChartSeries { public NumericTimeSeries( IChartComponent chartComponent ) : base( chartComponent ) { } }
	public class CandleSeries : ChartSeries { public CandleSeries( IChartComponent chartComponent ) : base( chartComponent ) { } }
	public class BoxSetSeries : ChartSeries { public BoxSetSeries( IChartComponent chartComponent ) : base( chartComponent ) { } }
}

namespace Infragistics.UltraChart.Data.Series
{
	using Infragistics.UltraChart.Resources.Appearance;

	/// <summary>A series of a chart.</summary>
	public interface ISeries
	{
		string Key { get; set; }
		string Label { get; set; }
		PaintElementCollection PEs { get; }
		IProvideDataPoints GetPoints();
	}

	/// <summary>The series of a chart or layer.</summary>
	public class SeriesCollection : ChartCollectionBase
	{
		public ISeries this[ int index ]
		{
			get { return (ISeries)this.List[ index ]; }
		}

		public int Add( ISeries series )
		{
			return this.List.Add( series );
		}

		public new ISeries FromKey( string key )
		{
			return (ISeries)base.FromKey( key );
		}
	}

	/// <summary>A series of tasks over time for the Gantt chart.</summary>
	public class GanttSeries : ChartSeries
	{
		public GanttSeries( IChartComponent chartComponent ) : base( chartComponent )
		{
		}
	}
}
