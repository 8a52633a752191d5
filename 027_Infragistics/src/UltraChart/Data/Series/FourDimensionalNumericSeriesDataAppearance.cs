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
	public class FourDimensionalNumericSeriesDataAppearance : SeriesDataAppearance
    {
		/// <summary>
		/// Constructs a new instance of FourDimensionalNumericSeriesDataAppearance
		/// </summary>
        public FourDimensionalNumericSeriesDataAppearance()
            : this( null )
        {
		}


        /// <summary>
        /// Constructs a new instance of FourDimensionalNumericSeriesDataAppearance relative
        /// to a chart component and series.
        /// </summary>
        /// <param name="chartComponent">A class implementing IChartComponent</param>
        public FourDimensionalNumericSeriesDataAppearance( IChartComponent chartComponent )
            : base( chartComponent )
        {
		}


		
		/// <summary>
		/// Specifies the name of the column that should be used to bind to the ValueW property of an XYZW
		/// data point.
		/// </summary>
        [Editor( "Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
		[DefaultValue( "" )]
		public string ValueWColumn
		{
			// Returns the stored name as is. It starts as an empty string, which means no column
			// is bound.
			get
			{
				return this._ValueWColumn;
			}
			set
			{
				// No check is made that the column exists or is numeric. Null is accepted and
				// stored.
				this._ValueWColumn = value;
			}
		}


		/// <summary>
		/// Used by the designers to determine whether or not the ValueWColumn property should be persisted by code-serialization.
		/// </summary>
		/// <returns>True to indicate that the property should be persisted to code.</returns>
		[EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        protected virtual bool ShouldSerializeValueWColumn()
		{
			// Persist only a non-empty name. Null and "" both count as the default, which matches
			// DefaultValue("").
			return this.ValueWColumn != null && this.ValueWColumn.Length > 0;
		}

		/// <summary>
		/// Used by the design-time features to allow for the designers to reset the property back to its default value.
		/// </summary>
		[EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        public virtual void ResetValueWColumn()
		{
			// Resets to "" rather than null, so the value agrees with DefaultValue and
			// ShouldSerialize.
			this.ValueWColumn = "";
        }

        /// <summary>
		/// Specifies the name of the column that should be used to bind to the ValueX property of an XYZ/XYZW
		/// data point.
		/// </summary>
        [Editor( "Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
		[DefaultValue( "" )]
		public string ValueXColumn
		{
			get
			{
				return this._ValueXColumn;
			}
			set
			{
				this._ValueXColumn = value;
			}
		}


		/// <summary>
		/// Used by the designers to determine whether or not the ValueXColumn property should be persisted by code-serialization.
		/// </summary>
		/// <returns>True to indicate that the property should be persisted to code.</returns>
		[EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        protected virtual bool ShouldSerializeValueXColumn()
		{
			// Null and the empty string are both treated as unset, so neither is written to code.
			return this.ValueXColumn != null && this.ValueXColumn.Length > 0;
		}

		/// <summary>
		/// Used by the design-time features to allow for the designers to reset the property back to its default value.
		/// </summary>
		[EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        public virtual void ResetValueXColumn()
		{
			// "" is the reset value, matching the field initializer and the DefaultValue
			// attribute.
			this.ValueXColumn = "";
        }

        /// <summary>
		/// Specifies the name of the column that should be used to bind to the ValueY property of an XYZ/XYZW
		/// data point.
		/// </summary>
        [Editor( "Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
		[DefaultValue( "" )]
		public string ValueYColumn
		{
			get
			{
				return this._ValueYColumn;
			}
			set
			{
				this._ValueYColumn = value;
			}
		}


		/// <summary>
		/// Used by the designers to determine whether or not the ValueYColumn property should be persisted by code-serialization.
		/// </summary>
		/// <returns>True to indicate that the property should be persisted to code.</returns>
		[EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        protected virtual bool ShouldSerializeValueYColumn()
		{
			// Serialized only when a column name is actually given.
			return this.ValueYColumn != null && this.ValueYColumn.Length > 0;
		}

		/// <summary>
		/// Used by the design-time features to allow for the designers to reset the property back to its default value.
		/// </summary>
		[EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        public virtual void ResetValueYColumn()
		{
			// Returns ValueYColumn to the same "" default the field starts with.
			this.ValueYColumn = "";
        }

        /// <summary>
		/// Specifies the name of the column that should be used to bind to the ValueZ property of an XYZ/XYZW
		/// data point.
		/// </summary>
        [Editor( "Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
		[DefaultValue( "" )]
		public string ValueZColumn
		{
			get
			{
				return this._ValueZColumn;
			}
			set
			{
				this._ValueZColumn = value;
			}
		}


		/// <summary>
		/// Used by the designers to determine whether or not the ValueZColumn property should be persisted by code-serialization.
		/// </summary>
		/// <returns>True to indicate that the property should be persisted to code.</returns>
		[EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        protected virtual bool ShouldSerializeValueZColumn()
		{
			// An empty or null name is not persisted.
			return this.ValueZColumn != null && this.ValueZColumn.Length > 0;
		}

		/// <summary>
		/// Used by the design-time features to allow for the designers to reset the property back to its default value.
		/// </summary>
		[EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        public virtual void ResetValueZColumn()
		{
			// Resetting gives "", the value that DefaultValue declares.
			this.ValueZColumn = "";
		}

		/// <summary>
		/// The fields start as "" so that a new instance already equals each property's
		/// DefaultValue. That keeps designers from treating the default as a change.
		/// </summary>
		private string _ValueWColumn = "";
		private string _ValueXColumn = "";
		private string _ValueYColumn = "";
        private string _ValueZColumn = "";

    }
}
