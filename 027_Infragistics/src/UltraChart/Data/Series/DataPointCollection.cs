using System;
using System.Collections;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// The base of the typed data point collections of a series.
	/// </summary>
	public abstract class DataPointCollection : ICollection, IProvideDataPoints, IProvideChartComponent, ICloneable
	{
		private readonly ArrayList _List = new ArrayList();

		private IChartComponent _ChartComponent;

		/// <summary>
		/// While set, added or removed points don't redraw the chart.
		/// </summary>
		private bool _NoUpdate;

		/// <summary>
		/// Constructs a new DataPointCollection relative to an IChartComponent, which may be null.
		/// </summary>
		protected DataPointCollection( IChartComponent chartComponent )
		{
			this._ChartComponent = chartComponent;
		}

		/// <summary>
		/// Returns a copy of this collection.
		/// </summary>
		protected abstract DataPointCollection OnClone();

		/// <summary>
		/// Creates a new point of the collection's type and adds it.
		/// </summary>
		protected virtual object OnAddNew()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Adds a new point of the collection's type and returns it.
		/// </summary>
		public object AddNew()
		{
			return this.OnAddNew();
		}

		/// <summary>
		/// The chart component this collection belongs to.
		/// </summary>
		public IChartComponent ChartComponent
		{
			get { return this._ChartComponent; }
			set { this._ChartComponent = value; }
		}

		/// <summary>
		/// The points, in order.
		/// </summary>
		protected ArrayList List
		{
			get { return this._List; }
		}

		public int Count
		{
			get { return this._List.Count; }
		}

		object IProvideDataPoints.this[ int index ]
		{
			get { return this._List[ index ]; }
		}

		public IEnumerator GetEnumerator()
		{
			return this._List.GetEnumerator();
		}

		bool ICollection.IsSynchronized
		{
			get { return false; }
		}

		object ICollection.SyncRoot
		{
			get { return this._List.SyncRoot; }
		}

		/// <summary>
		/// Appends a point and returns its index.
		/// </summary>
		protected int AddPoint( object point )
		{
			int index = this._List.Add( point );
			this.Invalidate();
			return index;
		}

		/// <summary>
		/// Removes a point from the collection.
		/// </summary>
		public void Remove( object point )
		{
			this._List.Remove( point );
			this.Invalidate();
		}

		/// <summary>
		/// Copies the points to an array, starting at the given index.
		/// </summary>
		public void CopyTo( Array array, int index )
		{
			this._List.CopyTo( array, index );
		}

		/// <summary>
		/// Turns redrawing on changes off (true) or on again (false, which redraws once).
		/// </summary>
		public void SetNoUpdate( bool noUpdate )
		{
			this._NoUpdate = noUpdate;
			if ( !noUpdate )
				this.Invalidate();
		}

		private void Invalidate()
		{
			if ( !this._NoUpdate && this._ChartComponent != null )
				this._ChartComponent.Invalidate( CacheLevel.LayerLevelCache );
		}

		object ICloneable.Clone()
		{
			return this.OnClone();
		}
	}
}
