using System;
using System.ComponentModel;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using System.Drawing.Design;
using Infragistics.UltraChart.Shared;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// Provides design-time information about how to bind the series provided
	/// with the data appearance
	/// </summary>
	public class NumericTimeSeriesDataAppearance : SeriesDataAppearance
	{

		/// <summary>
		/// Constructs a new instance of DataAppearance
		/// </summary>
		public NumericTimeSeriesDataAppearance()
            : this( null )
        {
		}


		/// <summary>
		/// Constructs a new instance of DataAppearance relative
		/// to a chart component.
		/// </summary>
		/// <param name="chartComponent">A class implementing IChartComponent</param>
		public NumericTimeSeriesDataAppearance( IChartComponent chartComponent )
			: base( chartComponent )
		{
		}




		/// <summary>
		/// Property which is used to specify the name of the column that should be used to bind to the Value
		/// property of a data point.
		/// </summary>
		[Editor( "Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
		public string ValueColumn
		{
			// No DefaultValue attribute is given here. An unset value is null, because the field
			// has no initializer.
			get
			{
				return this._ValueColumn;
			}
			set
			{
				this._ValueColumn = value;
			}
		}

		/// <summary>
		/// Property which is used to specify the name of the column that should be used to bind to the TimeValue
		/// property of a data point.
		/// </summary>
		[Editor( "Infragistics.UltraChart.Resources.Editor.SeriesDateTimeDataColumnEditor, Fensarix.Win.UltraChart.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
		public string TimeValueColumn
		{
			get
			{
				return this._TimeValueColumn;
			}
			set
			{
				this._TimeValueColumn = value;
			}
		}

		/// <summary>
		/// Both column names start as null until they are assigned.
		/// </summary>
		private string _ValueColumn;
		private string _TimeValueColumn;
	}
}
