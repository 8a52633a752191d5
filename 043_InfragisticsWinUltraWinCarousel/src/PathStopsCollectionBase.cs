/*
 * Keeps a list of path stops ordered by Percentage, which PathStopBase's CompareTo compares. Every
 * add or insert goes through AddHelper, which subscribes the collection to the stop's
 * SubObjectPropChanged, stores the stop, re-sorts and calls NotifyCollectionChanged, which each
 * subclass maps to its own property id. Later changes on a stop come back through
 * OnSubObjectPropChanged, which re-sorts when Percentage changed. Serialization writes each stop
 * under its index plus the tag; deserialization adds the stops back sorted without raising
 * notifications.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinCarousel
{
    public abstract class PathStopsCollectionBase<T> : SubObjectsCollectionBase, IList, ICollection, IEnumerable, IEnumerable<T>, ISerializable
        where T : PathStopBase
    {
        /// <summary>
        /// Notifies host that the collection changed.
        /// </summary>
        protected abstract void NotifyCollectionChanged( PropChangeInfo propChange = null );

        internal PathStopsCollectionBase()
		{
		}

		public Int32 Add( T item )
        {
            // The stop is appended at Count but then sorted, so the returned index is its sorted
            // position: with stops at 0.2 and 0.8, adding 0.5 returns 1.
            return this.AddHelper( item, this.Count, true, true );
		}

		public void Clear()
		{
			// Handlers are detached before clearing so the removed stops no longer forward their
			// changes to this collection.
			foreach ( T item in this )
			{
				item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}

			this.InternalClear();

			this.NotifyCollectionChanged();
		}

		public Boolean Contains( T item )
		{
			return base.Contains( item );
		}

		public void CopyTo( T[] itemArray, int arrayIndex )
		{
			base.CopyTo( itemArray, arrayIndex );
		}

		/// <summary>
		/// Returns the index of a PathStop object in the collection.
		/// </summary>
		/// <param name="item">The PathStop object search for.</param>
		/// <returns>An integer representing the index.</returns>
		public Int32 IndexOf( T item )
		{
			return base.IndexOf( item );
		}

		public void Insert( int index, T item )
		{
			// The index is only range-checked; the re-sort in AddHelper then moves the stop to
			// wherever its Percentage belongs.
			this.AddHelper( item, index, true, true );
		}

		public void Remove( T item )
        {
            // A null item, including one produced by IList.Remove when the cast to T fails, is
            // ignored without notification.
            if ( item != null )
            {
                item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                base.InternalRemove( item );

                this.NotifyCollectionChanged();
            }
		}

		public void RemoveAt( int index )
		{
            // Goes through Remove so the handler is detached and the change is notified.
            this.Remove( this[index] );
		}

        /// <summary>
        /// Resets the collection to its default values.
        /// </summary>
		public void Reset()
		{
			this.ResetTag();
			this.Clear();
		}

        /// <summary>
        /// Returns true if the Items property should be serialized.
        /// </summary>
        public Boolean ShouldSerialize()
		{
			// True when the tag or any stop holds non-default data; an empty collection with no
			// tag returns false.
			if ( this.ShouldSerializeTag() )
				return true;

			foreach ( T item in this.All )
				if ( item.ShouldSerialize() )
					return true;

			return false;
		}

        private int AddHelper( T item, int index, bool resort, bool notify )
        {
            if ( item == null )
                throw new System.ArgumentNullException( "item", "A valid item must be specified" );

            // A stop already in the collection is not added or subscribed a second time; its
            // current index is returned.
            if ( this.Contains( item ) )
                return this.IndexOf( item );

            // Index may equal Count, which means append.
            if ( index < 0 || index > this.Count )
                throw new System.ArgumentOutOfRangeException( "index", index, string.Format( "Index must be between 0 and {0}", this.Count ) );

            item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            this.InternalAdd( item );

            // Sorting after every add keeps the Percentage order that the percent indexer and
            // callers rely on.
            if ( resort )
                this.List.Sort();

            // Deserialization passes false here, so rebuilding the collection raises no change
            // notifications.
            if ( notify )
                this.NotifyCollectionChanged();

            return this.IndexOf( item );
        }

        public T this[int index]
        {
            get { return this.GetItem( index ) as T; }
        }

        public T this[float percent]
        {
            get
            { 
                // Matches by exact float equality and scans from the end, so with duplicate
                // percentages the stop with the highest index wins; returns null when none
                // matches.
                for ( int i = this.Count - 1; i >= 0; i-- )
                {
                    T stop = this[i];
                    if ( stop.Percentage == percent )
                        return stop;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets or sets the array of items.
        /// </summary>
		public override object[] All
		{
			get { return base.All; }
			// Items cannot be replaced as a whole; use Add, Insert, Remove or Clear.
			set { throw new NotSupportedException(); }
		}

		protected override object[] CreateArray()
		{
			return new T[this.Count];
		}

        protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
        {
            // Only changes raised by stops of type T are handled; a Percentage change re-sorts
            // before the change is forwarded with its original info.
            if ( propChange.Source is T )
            {
                if ( propChange.PropId is PropertyIds && (PropertyIds)propChange.PropId == PropertyIds.Percentage )
                    this.List.Sort();

                this.NotifyCollectionChanged( propChange );
            }
        }

		protected override int InitialCapacity
		{
			get { return 5; }
		}

		public override bool IsReadOnly
		{
			get { return false; }
		}

        int IList.Add( Object item )
        {
            // An object that is not a T becomes null here, so AddHelper throws
            // ArgumentNullException.
            return this.Add( item as T );
        }

        void IList.Insert( Int32 index, Object item )
        {
            this.Insert( index, item as T );
        }

        Boolean IList.IsFixedSize
        {
            get { return false; }
        }

        void IList.Remove( Object item )
        {
            this.Remove( item as T );
        }

        Object IList.this[Int32 index]
        {
            get { return this[index]; }
            // Assigning by index is not supported, since a replaced stop would bypass subscription
            // and sorting.
            set { throw new NotSupportedException(); }
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            foreach ( T item in this.List )
                yield return item;
        }

		IEnumerator IEnumerable.GetEnumerator()
		{
			return new PathStopBaseEnumerator( this );
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PathStopsCollectionBase"/> class as a copy of an existing instance.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		protected PathStopsCollectionBase( SerializationInfo info, StreamingContext context )
		{
            SerializationInfoEnumerator infoEnumerator = info.GetEnumerator();

            while ( infoEnumerator.MoveNext() )
            {
                SerializationEntry entry = infoEnumerator.Current;

                // Stops are read by type rather than by the index-based names they were saved
                // under, and they are added sorted and subscribed to their change events.
                if ( entry.Value is T )
                {
                    T value = (T)Utils.DeserializeProperty( entry, typeof( T ), null );

                    if ( value != null )
                        this.AddHelper( value, this.Count, true, false );
                }
                else
                {
                    switch ( entry.Name )
                    {
                        // The tag is read from its own named entry; other entries that are not
                        // stops are skipped.
                        case "Tag": this.DeserializeTag( info, "Tag" ); break;
                        default: break;
                    }
                }
            }
        }

		/// <summary>
		/// Returns the serialized data.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
			// Each stop is stored under its index as the entry name, such as "0" and "1"; the
			// constructor above ignores these names and reads entries by type.
			for ( int i = 0; i < this.Count; i++ )
			{
                T item = this.GetItem( i ) as T;
				Utils.SerializeProperty( info, i.ToString(), item );
            }

			this.SerializeTag( info );
		}

		bool IList.Contains( object value )
		{
			return base.Contains( value );
		}

        public class PathStopBaseEnumerator : DisposableObjectEnumeratorBase
		{
			internal PathStopBaseEnumerator( PathStopsCollectionBase<T> items ) : base( items )
			{
			}

            public PathStopBase Current
			{
                get { return (PathStopBase)((IEnumerator)this).Current; }
			}
		}
	}
}
