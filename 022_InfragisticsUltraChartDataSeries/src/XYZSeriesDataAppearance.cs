namespace Infragistics.UltraChart.Data.Series
{
	#region Using directives

	using System;
	using Drawing = System.Drawing;
	using System.Drawing.Design;
	using Infragistics.UltraChart.Core.Primitives;
	using Infragistics.UltraChart.Core.Layers;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Resources.Editor;
	using System.ComponentModel;
	using System.ComponentModel.Design;

	#endregion // Using directives

    /// <summary>
    /// Defines the appearance of data in an XYZ series.
    /// </summary>
    public class XYZSeriesDataAppearance : SeriesDataAppearance
    {
        /// <summary>
        /// All three column names start as null, so a new appearance names no X, Y or Z column
        /// until one is assigned.
        /// </summary>
        private string _ValueXColumn = null;
        private string _ValueYColumn = null;
        private string _ValueZColumn = null;


        /// <summary>
        /// Constructor
        /// </summary>
		public XYZSeriesDataAppearance( )
			:
			this( null )
		{
		}
		

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="chartComponent">IChartComponent parent.</param>
		public XYZSeriesDataAppearance( IChartComponent chartComponent )
			:
			base( chartComponent )
		{
		}

        /// <summary>
        /// A column in the datasource to for the x-axis of an XYZ plot
        /// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public string ValueXColumn
        {
            // No check is made here: the name may be null, empty or absent from the data source,
            // and is returned exactly as set.
            get { return this._ValueXColumn; }
            set { this._ValueXColumn = value; }
        }

        /// <summary>
        /// A column in the datasource to for the y-axis of an XYZ plot
        /// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public string ValueYColumn
        {
            // As with the X column, the name is stored without validation; the picker offers only
            // numeric columns at design time, but code can assign any string.
            get { return this._ValueYColumn; }
            set { this._ValueYColumn = value; }
        }

        /// <summary>
        /// A column in the datasource to for the z-axis of an XYZ plot
        /// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public string ValueZColumn
        {
            // The Z column is held independently of X and Y, so nothing stops the same column name
            // being used for more than one axis.
            get { return this._ValueZColumn; }
            set { this._ValueZColumn = value; }
        }
        


    }
}
