using System;
using System.ComponentModel;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using System.Drawing.Design;
using Infragistics.UltraChart.Shared;
using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// Provides design-time information about how to bind the series provided
	/// with the <see cref="SeriesDataAppearance"/>.
	/// </summary>
    public class NumericSeriesDataAppearance : SeriesDataAppearance
	{
		#region HiddenProperties

        #region ValueColumn
        /// <summary>
        /// DefaultValue(null) matches the uninitialized field, so an unset ValueColumn is not
        /// persisted as an attribute.
        /// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PersistenceMode(PersistenceMode.Attribute)]
        [NotifyParentProperty(true)]
        [DefaultValue(null)]
        public string ValueColumn
        {
            get
            {
                return this._ValueColumn;
            }
            set
            {
                this._ValueColumn = value;
            }
        }
        #endregion //ValueColumn

        #endregion //HiddenProperties

        #region Constructors
        /// <summary>
		/// Constructs a new instance of NumericSeriesDataAppearance
		/// </summary>
		public NumericSeriesDataAppearance()
            : this( null )
        {
		}

		/// <summary>
		/// Constructs a new instance of NumericSeriesDataAppearance relative
		/// to a chart component and series.
		/// </summary>
		/// <param name="chartComponent">A class implementing IChartComponent</param>
		public NumericSeriesDataAppearance( IChartComponent chartComponent )
			: base( chartComponent )
		{
		}
        #endregion //Constructors

        #region Member Variables

        /// <summary>
        /// Starts as null, which agrees with the DefaultValue(null) on ValueColumn.
        /// </summary>
        private string _ValueColumn;
		#endregion Member Variables

	}
}
