// Plain stand-in for the UltraChart object model's data side (Infragistics.UltraChart.Data): the
// chart's data settings and the demo tables the chart wizard previews chart types with.
using System;
using System.Data;

namespace Infragistics.UltraChart.Data
{
	/// <summary>Where the chart takes its data from and how it reads it.</summary>
	public class DataAppearance
	{
		public object DataSource { get; set; }
		public string DataMember { get; set; } = "";
		public bool SwapRowsAndColumns { get; set; }
		public bool ZeroAligned { get; set; }
		public bool UseRowLabelsColumn { get; set; }
		public int RowLabelsColumn { get; set; } = -1;

		/// <summary>The table last bound, or null when the data source is not a table.</summary>
		public DataTable BoundTable { get; private set; }

		/// <summary>Reads the data source again.</summary>
		public void DataBind()
		{
			DataTable table = this.DataSource as DataTable;
			if ( table == null && this.DataSource is DataSet set && set.Tables.Count > 0 )
				table = string.IsNullOrEmpty( this.DataMember ) ? set.Tables[ 0 ] : set.Tables[ this.DataMember ];
			if ( table == null && this.DataSource is DataView view )
				table = view.ToTable();
			this.BoundTable = table;
		}
	}

	/// <summary>Demo tables: a label column then numeric columns, values from a fixed seed.</summary>
	public static class DemoTable
	{
		/// <summary>A table of 5 rows whose columns hold values from -50 to 100 (table 1 to 8 differ by column count and seed).</summary>
		public static DataTable Table( int kind )
		{
			return Build( 5, 2 + kind % 4, kind, -50 );
		}

		/// <summary>A table of 5 rows and 3 columns of values from 0 to 100.</summary>
		public static DataTable AllPositive()
		{
			return Build( 5, 3, 0, 0 );
		}

		/// <summary>A table of 5 rows of sample sets (10 values each) for box charts.</summary>
		public static DataTable BoxChartData
		{
			get { return Build( 5, 10, 9, 0 ); }
		}

		private static DataTable Build( int rows, int columns, int seed, int min )
		{
			Random random = new Random( seed );
			DataTable table = new DataTable( "Demo" );
			table.Columns.Add( "Label", typeof( string ) );
			for ( int c = 0; c < columns; c++ )
				table.Columns.Add( "Series " + ( c + 1 ), typeof( double ) );
			for ( int r = 0; r < rows; r++ )
			{
				object[] values = new object[ columns + 1 ];
				values[ 0 ] = "Item " + ( r + 1 );
				for ( int c = 0; c < columns; c++ )
					values[ c + 1 ] = (double)random.Next( min, 101 );
				table.Rows.Add( values );
			}
			return table;
		}
	}
}
