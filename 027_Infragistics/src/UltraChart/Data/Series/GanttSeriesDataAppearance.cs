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
	/// with the <see cref="SeriesDataAppearance"/>.
	/// </summary>
	public class GanttSeriesDataAppearance : SeriesDataAppearance
	{			
		/// <summary>
		/// Constructs a new instance of GanttSeriesDataAppearance
		/// </summary>
		public GanttSeriesDataAppearance()
            : this( null )
        {
		}


		/// <summary>
		/// Constructs a new instance of GanttSeriesDataAppearance relative
		/// to a chart component and series.
		/// </summary>
		/// <param name="chartComponent">A class implementing IChartComponent</param>
		public GanttSeriesDataAppearance( IChartComponent chartComponent )
			: base( chartComponent )
		{
		}


		/// <summary>
		/// Specifies the name of the column that should be used to bind to the StartTime property of a GanttSeriesDataPoint
		/// data point.
		/// </summary>
		[Editor( "Infragistics.UltraChart.Resources.Editor.SeriesDateTimeDataColumnEditor, Fensarix.Win.UltraChart.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
		public string StartTimeColumn
		{
			get
			{
				return this._StartTimeColumn;
			}
			set
			{
				this._StartTimeColumn = value;
			}
		}

		/// <summary>
		/// Specifies the name of the column that should be used to bind to the EndTime property of a GanttSeriesDataPoint
		/// data point.
		/// </summary>
		[Editor( "Infragistics.UltraChart.Resources.Editor.SeriesDateTimeDataColumnEditor, Fensarix.Win.UltraChart.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
		public string EndTimeColumn
		{
			get
			{
				return this._EndTimeColumn;
			}
			set
			{
				this._EndTimeColumn = value;
			}
		}

		/// <summary>
		/// Specifies the name of the column that should be used to bind to the TimeEntryID property of a GanttSeriesDataPoint
		/// data point.
		/// </summary>
		[Editor( "Infragistics.UltraChart.Resources.Editor.SeriesInt32DataColumnEditor, Fensarix.Win.UltraChart.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
		public string TimeEntryIDColumn
		{
			get
			{
				return this._TimeEntryIDColumn;
			}
			set
			{
				this._TimeEntryIDColumn = value;
			}
		}

		/// <summary>
		/// Specifies the name of the column that should be used to bind to the LinkToID property of a GanttSeriesDataPoint
		/// data point.
		/// </summary>
		[Editor( "Infragistics.UltraChart.Resources.Editor.SeriesInt32DataColumnEditor, Fensarix.Win.UltraChart.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
		public string LinkToIDColumn
		{
			get
			{
				return this._LinkToIDColumn;
			}
			set
			{
				this._LinkToIDColumn = value;
			}
		}

		/// <summary>
		/// Specifies the name of the column that should be used to bind to the PercentComplete property of a GanttSeriesDataPoint
		/// data point.
		/// </summary>
		[Editor( "Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
		public string PercentCompleteColumn
		{
			get
			{
				return this._PercentCompleteColumn;
			}
			set
			{
				this._PercentCompleteColumn = value;
			}
		}


		/// <summary>
		/// Specifies the name of the column that should be used to bind to the Owner property of a GanttSeriesDataPoint
		/// data point.
		/// </summary>
		[Editor( "Infragistics.UltraChart.Resources.Editor.SeriesStringDataColumnEditor, Fensarix.Win.UltraChart.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
		public string OwnerColumn
		{
			get
			{
				return this._OwnerColumn;
			}
			set
			{
				this._OwnerColumn = value;
			}
		}

		/// <summary>
		/// These fields have no initializer, so every column name starts as null, not "". Null
		/// means the column is not set.
		/// </summary>
		private string _StartTimeColumn;
		private string _EndTimeColumn;
		private string _TimeEntryIDColumn;
		private string _LinkToIDColumn;
		private string _PercentCompleteColumn;
		private string _OwnerColumn;




	}
}
