using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infragistics.Shared;
using SR = Infragistics.Shared.SR;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>
	/// A base class for collections of keyed objects. Items keep their order and can be found by key;
	/// an item without a key gets a generated one when it is added. Changes to the items and to the
	/// collection are passed on to the owner as property change notifications.
	/// </summary>
	public class KeyedCollectionBase<T> : IKeyedCollection<T>, IEnumerable<T>, IEnumerable, IDisposable, ISerializable, IPropChangeNotify
		where T : KeyedObjectBase
	{
		#region Member Variables

		private List<T> list;
		/// <summary>
		/// keys maps each key to its item. It is created together with list on the first insert, so
		/// keys is never null while list is not.
		/// </summary>
		private Dictionary<string, T> keys;
		private IPropChangeNotify notify;
		/// <summary>
		/// Goes up on every add, remove and clear, so a caller that saved a value can tell through
		/// VersionEquals whether the contents have changed since then.
		/// </summary>
		private int version;

		#endregion // Member Variables

		#region Constructor

		internal KeyedCollectionBase( IPropChangeNotify notify )
		{
			this.Initialize( notify );
		}

		/// <summary>Restores the items through <see cref="DeserializeItem"/>.</summary>
		protected KeyedCollectionBase( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();

			while ( infoEnum.MoveNext() )
				this.DeserializeItem( infoEnum.Current );
		}

		internal void Initialize( IPropChangeNotify notify )
		{
			this.notify = notify;
		}

		#endregion // Constructor

		#region Properties

		internal IPropChangeNotify Owner
		{
			get { return this.notify; }
		}

		/// <summary>The item at the index.</summary>
		public T this[int index]
		{
			get
			{
				if ( index < 0 || index >= this.Count )
					throw new ArgumentOutOfRangeException();

				return this.list[index];
			}
		}

		/// <summary>The item with the key.</summary>
		public T this[string key]
		{
			get
			{
				T item;

				if ( !this.TryGetValue( key, out item ) )
					throw new ArgumentException( SR.GetString( "KeyedCollection_Exception_KeyNotFound", key ), "key" );

				return item;
			}
		}

		/// <summary>The id of the property this collection stands for in its owner's notifications.</summary>
		protected virtual PropertyIds PropertyId { get { return PropertyIds.None; } }

		/// <summary>The number of items.</summary>
		public int Count
		{
			// list is created lazily, and a null list counts as zero items.
			get { return this.list == null ? 0 : this.list.Count; }
		}

		internal int Version
		{
			get { return this.version; }
		}

		#endregion // Properties

		#region Methods

		public override string ToString()
		{
			return SR.GetString( "CountEquals", this.Count );
		}

		/// <summary>
		/// When a list exists this returns the internal list itself, not a copy.
		/// </summary>
		internal List<T> ToList()
		{
			return this.list == null ? new List<T>() : this.list;
		}

		internal T[] ToArray()
		{
			return this.list == null ? new T[0] : this.list.ToArray();
		}

		/// <summary>The index of the item, or -1.</summary>
		public int IndexOf( T item )
		{
			return this.list == null ? -1 : this.list.IndexOf( item );
		}

		/// <summary>Whether the item is in the collection.</summary>
		public bool Contains( T item )
		{
			return this.IndexOf( item ) >= 0;
		}

		/// <summary>Whether an item has the key.</summary>
		public bool Exists( string key )
		{
			T item;
			return this.TryGetValue( key, out item );
		}

		internal bool TryGetValue( string key, out T item )
		{
			item = null;
			return key != null && this.keys != null && this.keys.TryGetValue( key, out item );
		}

		/// <summary>Removes every item.</summary>
		public virtual void Clear()
		{
			this.ClearHelper( true );
		}

		internal virtual void ClearHelper( bool notify )
		{
			if ( this.list == null || this.list.Count == 0 )
				return;

			// The copy is taken before clearing, so OnItemRemoved runs for each former item only
			// after the collection is already empty.
			List<T> removed = new List<T>( this.list );

			this.list.Clear();
			this.keys.Clear();
			this.BumpVersion();

			foreach ( T item in removed )
			{
				item.Collection = null;
				this.OnItemRemoved( item );
			}

			if ( notify )
				this.NotifyPropChange( new PropChangeInfo( this, PropertyIds.CollectionChanged, null ) );
		}

		protected void BumpVersion()
		{
			this.version++;
		}

		/// <summary>
		/// Returns true when value is current. Otherwise it stores the current version in value and
		/// returns false, so one call both checks and refreshes. Example: with value 3 and version
		/// 5 it returns false and sets value to 5, and the next call returns true.
		/// </summary>
		internal bool VersionEquals( ref int value )
		{
			if ( value == this.version )
				return true;

			value = this.version;
			return false;
		}

		internal int AddHelper( T item, bool notify )
		{
			return this.AddHelper( item.GenerateKey(), item, notify );
		}

		internal int AddHelper( string key, T item, bool notify )
		{
			int count = this.Count;
			this.InsertHelper( key, item, count, notify );
			return count;
		}

		internal void InsertHelper( T item, int index, bool notify )
		{
			this.InsertHelper( item.GenerateKey(), item, index, notify );
		}

		internal void InsertHelper( string key, T item, int index, bool notify )
		{
			if ( item == null )
				throw new ArgumentNullException( "item", SR.GetString( "LE_ArgumentNullException_20" ) );

			// index may equal Count, which appends; AddHelper relies on this by passing Count.
			if ( index < 0 || index > this.Count )
				throw new IndexOutOfRangeException();

			this.VerifyItemCanBeAdded( item );

			// A null or empty key is replaced by the item's generated key, so the dictionary never
			// gets a null key.
			if ( string.IsNullOrEmpty( key ) )
				key = item.GenerateKey();

			// Every check runs before any state changes, so a rejected item leaves list, keys and
			// item untouched.
			if ( this.keys != null && this.keys.ContainsKey( key ) )
				throw new ArgumentException( SR.GetString( "KeyedCollection_Exception_DuplicateKey", key ), "key" );

			if ( this.list == null )
			{
				this.list = new List<T>();
				this.keys = new Dictionary<string, T>();
			}

			// The item is fully in place (list, key, back reference, version) before OnItemAdded
			// and the notification run.
			this.list.Insert( index, item );
			this.keys[key] = item;
			item.Collection = this;
			this.BumpVersion();

			this.OnItemAdded( item );

			if ( notify )
				this.NotifyPropChange( new PropChangeInfo( this, PropertyIds.CollectionChanged, null ) );
		}

		internal void RemoveHelper( T item, bool notify )
		{
			if ( this.list != null && this.list.Remove( item ) )
			{
				string key = item.GetInternalKey();

				if ( key != null )
					this.keys.Remove( key );

				item.Collection = null;
			}

			this.BumpVersion();
			this.OnItemRemoved( item );

			if ( notify )
				this.NotifyPropChange( new PropChangeInfo( this, PropertyIds.CollectionChanged, null ) );
		}

		/// <summary>Adds the item at the end.</summary>
		protected virtual int AddItem( T item )
		{
			return this.AddHelper( item, true );
		}

		/// <summary>Inserts the item at the index.</summary>
		protected virtual void InsertItem( int index, T item )
		{
			this.InsertHelper( item, index, true );
		}

		/// <summary>Removes the item at the index.</summary>
		protected virtual void RemoveItemAt( int index )
		{
			// this[index] throws for a bad index before anything is removed.
			this.RemoveHelper( this[index], true );
		}

		/// <summary>Throws when the item may not be added to this collection.</summary>
		protected virtual void VerifyItemCanBeAdded( T item )
		{
		}

		protected virtual void OnItemAdded( T item )
		{
		}

		protected virtual void OnItemRemoved( T item )
		{
		}

		/// <summary>Passes a change on to the owner.</summary>
		protected virtual void NotifyPropChange( PropChangeInfo pci = null )
		{
			if ( this.notify != null )
				this.notify.RaisePropChange( pci );
		}

		/// <summary>
		/// A change coming from an item is passed to the owner as an Item change of this
		/// collection, with the item's change kept as the trigger.
		/// </summary>
		internal void RaisePropChange( PropChangeInfo pci )
		{
			PropertyIds propId = PropertyIds.Item;

			TileViewUtilities.VerifyPropChange( this, propId, pci );
			this.NotifyPropChange( new PropChangeInfo( this, propId, pci ) );
		}

		/// <summary>
		/// index is a cached hint. If it still points at the item, it is returned without a search.
		/// Otherwise the list is searched and the hint is rewritten, to -1 when the item is absent.
		/// A null list returns -1 and leaves the hint as it was.
		/// </summary>
		internal int GetIndexHelper( object item, ref int? index )
		{
			List<T> list = this.list;

			if ( list == null )
				return -1;

			if ( index != null && index.Value >= 0 && index.Value < list.Count && list[index.Value] == item )
				return index.Value;

			index = list.IndexOf( item as T );
			return index.Value;
		}

		protected internal virtual void Dispose()
		{
		}

		protected virtual void SerializeItem( SerializationInfo info, T item, int index ) { }

		protected virtual void DeserializeItem( SerializationEntry entry ) { }

		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			for ( int i = 0; i < this.Count; i++ )
				this.SerializeItem( info, this.list[i], i );
		}

		#endregion // Methods

		#region Interfaces

		/// <summary>
		/// Only the dictionary changes; the item keeps its place in the list. A newKey already in
		/// use throws before oldKey is touched. A null newKey removes the entry, so the item can
		/// then be reached by index only.
		/// </summary>
		void IKeyedCollection.ChangeKey( string oldKey, string newKey )
		{
			T item;

			if ( newKey != null && this.keys != null && this.keys.ContainsKey( newKey ) )
				throw new ArgumentException( SR.GetString( "KeyedCollection_Exception_DuplicateKey", newKey ), "key" );

			if ( oldKey != null && this.keys != null && this.keys.TryGetValue( oldKey, out item ) )
			{
				this.keys.Remove( oldKey );

				if ( newKey != null )
					this.keys[newKey] = item;
			}
		}

		int IKeyedCollection.GetIndexHelper( object item, ref int? index )
		{
			return this.GetIndexHelper( item, ref index );
		}

		void IKeyedCollection.RaisePropChange( PropChangeInfo pci )
		{
			this.RaisePropChange( pci );
		}

		void IPropChangeNotify.RaisePropChange( PropChangeInfo pci )
		{
			this.RaisePropChange( pci );
		}

		public IEnumerator<T> GetEnumerator()
		{
			if ( this.list == null )
				return ( (IEnumerable<T>)new T[0] ).GetEnumerator();

			return this.list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		void IDisposable.Dispose()
		{
			this.Dispose();
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#endregion // Interfaces
	}
}
