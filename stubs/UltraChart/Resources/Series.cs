// Plain stand-in for the UltraChart object model's series interfaces and collection
// (Infragistics.UltraChart.Resources.Appearance): a series, the points it provides, the series of a chart.
using System.Collections;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>The data points of a series, by index.</summary>
	public interface IProvideDataPoints
	{
		int Count { get; }
		object this[ int index ] { get; }
	}

	/// <summary>A series of a chart.</summary>
	public interface ISeries
	{
		string Key { get; set; }
		string Label { get; set; }
		PaintElementCollection PEs { get; }
		IProvideDataPoints GetPoints();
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
				System.ComponentModel.PropertyDescriptor keyProperty = System.ComponentModel.TypeDescriptor.GetProperties( item )[ "Key" ];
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
}
