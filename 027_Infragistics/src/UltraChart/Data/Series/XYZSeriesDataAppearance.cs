/*
 * Holds the names of the three data columns that supply a series' X, Y and Z values, and extends
 * the base series data appearance; each setter stores any string, null included, without checking
 * it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using D = Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Data.Series
{
	public class XYZSeriesDataAppearance : Infragistics.UltraChart.Data.Series.SeriesDataAppearance
	{
		/// <summary>
		/// Every column name starts as null, so no column is assigned until its setter runs.
		/// </summary>
		string _ValueXColumn = null;
		string _ValueYColumn = null;
		string _ValueZColumn = null;
		/// <summary>
		/// Chains to the other constructor with null, so the base gets no chart component.
		/// </summary>
		public XYZSeriesDataAppearance() : this( null )
		{
		}
		public XYZSeriesDataAppearance( Infragistics.UltraChart.Resources.IChartComponent chartComponent ) : base(chartComponent)
		{
		}
		/// <summary>
		/// The designer editor is named by an assembly-qualified type string rather than a type
		/// reference, so it is resolved only when the designer needs it.
		/// </summary>
		[System.ComponentModel.Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(System.Drawing.Design.UITypeEditor))]
		public string ValueXColumn
		{
			get{ return this._ValueXColumn; }
			set{ this._ValueXColumn = value; }
		}


		[System.ComponentModel.Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(System.Drawing.Design.UITypeEditor))]
		public string ValueYColumn
		{
			get{ return this._ValueYColumn; }
			set{ this._ValueYColumn = value; }
		}


		[System.ComponentModel.Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(System.Drawing.Design.UITypeEditor))]
		public string ValueZColumn
		{
			// Returns the stored name as it is; nothing here looks it up in a data source.
			get{ return this._ValueZColumn; }
			set{ this._ValueZColumn = value; }
		}
	}
}
