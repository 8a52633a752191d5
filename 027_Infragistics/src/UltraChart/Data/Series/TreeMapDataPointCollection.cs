using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// A collection of TreeMapDataPoint objects.
	/// </summary>
	public class TreeMapDataPointCollection : DataPointCollection
	{
		/// <summary>
		/// Converts this collection into an array of TreeMapDataPoint objects.
		/// </summary>
		/// <returns>An array of TreeMapDataPoint objects.</returns>
		public virtual TreeMapDataPoint[] ToArray()
		{
			// The array is sized from Count before copying, so an empty collection gives an empty
			// array, not null.
			TreeMapDataPoint[] array = new TreeMapDataPoint[this.Count];
			this.CopyTo( array, 0 );
			return array;
		}

		/// <summary>
		/// Adds an array of TreeMapDataPoint objects to the end of the collection.
		/// </summary>
		/// <param name="points">An array of TreeMapDataPoint objects</param>
		public virtual void AddRange( TreeMapDataPoint[] points )
		{
			// Each point goes through Add, and so through AddPoint, one at a time. A null array
			// throws before anything is added. If a later point fails, the points before it stay
			// in the collection.
			foreach ( TreeMapDataPoint point in points )
			{
				this.Add( point );
			}
		}

		/// <summary>
		/// Indicates whether or not the specified TreeMapDataPoint exists within the collection.
		/// </summary>
		/// <param name="point">A TreeMapDataPoint instance</param>
		/// <returns>True, if the collection contains the specified instance, otherwise False.</returns>
		public virtual bool Contains( TreeMapDataPoint point )
		{
			// Membership uses the underlying list's Contains, which compares with Equals, so the
			// result depends on how the point type defines equality.
			return this.List.Contains( point );
		}

		/// <summary>
		/// Constructs a new TreeMapDataPointCollection
		/// </summary>
		public TreeMapDataPointCollection()
            : this( null )
        {
        }

		/// <summary>
		/// Constructs a new TreeMapDataPointCollection relative to an IChartComponent
		/// </summary>
		/// <param name="chartComponent">A class implementing IChartComponent</param>
		public TreeMapDataPointCollection( IChartComponent chartComponent )
			: base( chartComponent )
		{			
		}

		/// <summary>
		/// Gets or sets the point stored at the specified index within the collection.
		/// </summary>
		public TreeMapDataPoint this[ int index ]
		{
			get
			{
				// The "as" cast returns null for an item stored at this index that is not a
				// TreeMapDataPoint. It does not throw. An index out of range still throws from the
				// list.
				return this.List[ index ] as TreeMapDataPoint;
			}
			set
			{
				// The setter writes straight into the list and does not call AddPoint, so any work
				// AddPoint does for new points is skipped here.
				this.List[ index ] = value;
			}
		}

        /// <summary>
        /// Adds a point to the collection at the end of the collection
        /// </summary>
        /// <param name="point">A TreeMapDataPoint record</param>
        public int Add( TreeMapDataPoint point )
        {
           // Returns the index given back by AddPoint. OnAddNew relies on that value to read the
           // new point back.
           return this.AddPoint(point);
        }


		/// <summary>
		/// Clones this collection and returns the clone to the caller.
		/// </summary>
		/// <returns>A clone of this object.</returns>		
		protected override DataPointCollection OnClone()
		{
			// Sends the base clone hook to the typed Clone, so both entry points produce the same
			// deep copy.
			return this.Clone();
		}

		/// <summary>
		/// Clones this collection and returns it to the caller.
		/// </summary>
		/// <returns>A TreeMapDataPoint collection.</returns>
		public TreeMapDataPointCollection Clone()
		{
			// The clone is built with the parameterless constructor, so it starts with no chart
			// component even when this collection has one.
			TreeMapDataPointCollection clone = new TreeMapDataPointCollection();
			for ( int i = 0; i < this.Count; i++ )
			{
				// Each point is cloned, so editing the copy leaves the original untouched. An
				// entry that reads as null here (a null or non-tree-map item) throws on the Clone
				// call.
				clone.Add( this[ i ].Clone() );
			}
			return clone;
		}

		/// <summary>
		/// Invoked from IEditableCollectionView::AddNew(), this creates a new
		/// TreeMapDataPoint object and adds it to this collection.
		/// </summary>
		/// <returns>A new TreeMapDataPoint record.</returns>
		protected override object OnAddNew()
		{
			// Add returns the new point's index, and the indexer reads the same instance back for
			// the caller.
			return this[ this.Add( new TreeMapDataPoint() ) ];
		}

		/// <summary>
		/// Sorts the collection such that the TreeMapDataPoints are
		/// sorted based on the value of their SizeValue property.
		/// </summary>
		public virtual void Sort()
		{
			// Orders points by ascending SizeValue, using ValueComparer.
			this.List.Sort( new ValueComparer() );
		}		

		/// <summary>
		/// Reverses the order of the points in the collection.
		/// </summary>
		public virtual void Reverse()
		{
			this.List.Reverse();
		}

		#region Nested Classes

		/// <summary>
		/// Compares two TreeMapDataPoints by SizeValue. When one side is null or not a
		/// TreeMapDataPoint, the comparer reports them equal, so such items have no fixed place in
		/// the order.
		/// </summary>
		internal class ValueComparer : IComparer
		{
			#region IComparer Members

			int IComparer.Compare(object a, object b)
			{
				TreeMapDataPoint atmdp = a as TreeMapDataPoint;
				TreeMapDataPoint btmdp = b as TreeMapDataPoint;

				// Reference check. The same instance, or two nulls, compare equal without reading
				// SizeValue.
				if (atmdp == btmdp)
					return 0;

				if (atmdp != null && btmdp != null)
					return atmdp.SizeValue.CompareTo(btmdp.SizeValue);

				// Only one side is a usable point, so the pair is treated as equal.
				return 0;
			}

			#endregion
		}

		#endregion //Nested Classes
	}
}
