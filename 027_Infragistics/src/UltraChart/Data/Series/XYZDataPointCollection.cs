using System;
using System.Collections.Generic;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Data.Series
{
    /// <summary>
    /// A collection of XYZDataPoint objects.
    /// </summary>
    public class XYZDataPointCollection : DataPointCollection
    {
        /// <summary>
        /// Constructs a new XYZDataPointCollection.  
        /// </summary>
        public XYZDataPointCollection()
            : this( null )
        {
        }



        /// <summary>
        /// Constructs a new XYZDataPointCollection relative to an IChartComponent.
        /// </summary>
        /// <param name="component">A class implementing IChartComponent that this collection belongs to.</param>
        public XYZDataPointCollection( IChartComponent component )
            : base( component )
        {

        }


        /// <summary>
        /// Gets or sets the point stored at the specified index within the collection.
        /// </summary>
        public XYZDataPoint this[ int index ]
        {
            get
            {
                // Items of another type read as null. Only an index out of range throws.
                return this.List[ index ] as XYZDataPoint;
            }
            set
            {
                // Direct list assignment, which does not pass through AddPoint.
                this.List[ index ] = value;
            }
        }

        /// <summary>
        /// Adds a point to the collection at the end of the collection
        /// </summary>
        /// <param name="point">A XYZDataPoint record</param>
        public int Add( XYZDataPoint point )
        {
            // Appends through AddPoint and returns the new point's position.
            return this.AddPoint( point );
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
        /// <returns>A XYZDataPoint collection.</returns>
        public XYZDataPointCollection Clone()
        {
            // The clone starts without a chart component, whatever this collection is attached to.
            XYZDataPointCollection clone = new XYZDataPointCollection();
            for ( int i = 0; i < this.Count; i++ )
            {
                // Cloning goes through the ICloneable interface, and the result is cast back with
                // "as". If a point's Clone returns something other than an XYZDataPoint, a null is
                // added. A null entry in this collection throws.
                clone.Add( ( this[ i ] as ICloneable).Clone() as XYZDataPoint );
            }
            return clone;
        }

        /// <summary>
        /// Invoked from IEditableCollectionView::AddNew(), this creates a new
        /// XYZDataPoint object and adds it to this collection.
        /// </summary>
        /// <returns>A new XYZDataPoint record.</returns>
        protected override object OnAddNew()
        {
            // The point is created with default values, appended, and then fetched back by the
            // index Add returns.
            return this[ this.Add( new XYZDataPoint() ) ];
        }
    }
}
