using System.Collections.Generic;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// A collection of XYDataPoint objects.
	/// </summary>
	public class XYDataPointCollection : DataPointCollection
	{
		/// <summary>
		/// Constructs a new XYDataPointCollection.
		/// </summary>
		public XYDataPointCollection()
            : this( null )
        {
        }

		/// <summary>
		/// Constructs a new XYDataPointCollection relative to an IChartComponent.
		/// </summary>
		/// <param name="component">A class implementing IChartComponent that this collection belongs to.</param>
		public XYDataPointCollection( IChartComponent component )
			: base( component )
		{
			
		}


		/// <summary>
		/// Gets or sets the point stored at the specified index within the collection.
		/// </summary>
		public XYDataPoint this[ int index ]
		{
			get
			{
				// A stored item that is not an XYDataPoint reads as null instead of throwing.
				return this.List[ index ] as XYDataPoint;
			}
			set
			{
				// Assigning through the indexer skips AddPoint. Only Add routes through it.
				this.List[ index ] = value;
			}
		}

        /// <summary>
        /// Adds a point to the collection at the end of the collection
        /// </summary>
        /// <param name="point">A XYDataPoint record</param>
        public int Add( XYDataPoint point )
        {
           // The returned index is what OnAddNew uses to fetch the point it just created.
           return this.AddPoint(point);
        }


		/// <summary>
		/// Clones this collection and returns the clone to the caller.
		/// </summary>
		/// <returns>A clone of this object.</returns>		
		protected override DataPointCollection OnClone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Clones this collection and returns it to the caller.
		/// </summary>
		/// <returns>A XYDataPoint collection.</returns>
		public XYDataPointCollection Clone()
		{
			// The copy has no chart component, because the parameterless constructor passes null
			// to the base.
			XYDataPointCollection clone = new XYDataPointCollection();
			for ( int i = 0; i < this.Count; i++ )
			{
				// Points are cloned one by one, so the copy shares no point instances with this
				// collection. A null entry throws here.
				clone.Add( this[ i ].Clone() );
			}
			return clone;
		}

		/// <summary>
		/// Invoked from IEditableCollectionView::AddNew(), this creates a new
		/// XYDataPoint object and adds it to this collection.
		/// </summary>
		/// <returns>A new XYDataPoint record.</returns>
		protected override object OnAddNew()
		{
			// Creates a default XYDataPoint, appends it, and returns the same instance by its
			// index.
			return this[ this.Add( new XYDataPoint() ) ];
		}		
	}
}
