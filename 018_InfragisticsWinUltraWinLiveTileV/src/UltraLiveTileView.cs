using System;
using System.Collections.Generic;
using System.Text;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinLiveTileView;
using System.Collections;
using System.Linq;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>
	/// A base class for object collections. <see cref="IndexedCollectionBase&lt;T&gt;"/> must
	/// be derived from to create objects that encapsulate a set of objects based on
	/// <see cref="SubObjectBase"/>.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// <see cref="IndexedCollectionBase&lt;T&gt;"/> implements <see cref="IList&lt;T&gt;"/>, which in turn inherits from 
	/// <see cref="ICollection&lt;T&gt;"/>.
	/// The <see cref="IList&lt;T&gt;"/> interface specifies that a class support the concept of an ordered set of objects.
	/// The <see cref="ICollection&lt;T&gt;"/> interface specifies that a class support the concept of a group of objects.
	/// However, the <see cref="ICollection&lt;T&gt;"/> interface does not specify that a class follow any specific order for the items 
	/// that it contains. 
	/// </para>
	/// <para class="body">
	/// <see cref="IndexedCollectionBase&lt;T&gt;"/> provides all generic functionality. It is left up to derived 
	/// classes to handle type safety and to chose what the items in the collection will be. The <see cref="List&lt;T&gt;"/> class
	/// is used internally to store the items in the collection.
	/// </para>
	/// <para class="body">
	/// All collections are created off of a specific object model. The object models manage
	/// the style information (<see cref="UltraLiveTileViewRole"/>) for
	/// all elements within the hierarchy.
	/// </para>
	/// <para class="body">
	/// You add items to the collection in a derived class specific to the type of item you
	/// are using in the collection. For example:
	/// <code>
	/// public LiveTileViewGroup AddNew()
	/// {
	///     LiveTileViewGroup group = new LiveTileViewGroup(this.Owner.LiveTileView);
	///     
	///     return this.AddItem(group);
	/// };
	/// </code>
	/// </para>
	/// </remarks>
	/// <seealso cref="CollectionBase"/>
	/// <seealso cref="IList"/>
	/// <seealso cref="ICollection"/>
	/// <seealso cref="IEnumerable"/>
	[Serializable()]
	public class IndexedCollectionBase<T>: IEnumerable<T>, System.Collections.IEnumerable, IDisposable, System.Runtime.Serialization.ISerializable, IIndexedCollection, IPropChangeNotify, System.Collections.Generic.IList<T>, System.Collections.Generic.ICollection<T>, System.Collections.IList, System.Collections.ICollection where T : SubObjectBase
	{
		#region Member Variables

		private List<T> list;
		private IPropChangeNotify notify;
		private int version;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="IndexedCollectionBase&lt;T&gt;"/>.
		/// </summary>
		/// <param name="notify">Contains an interface that defines the methods to notify the owner when properties are changed.</param>
		internal IndexedCollectionBase(IPropChangeNotify notify)
		{
			this.Initialize(notify);
		}

		/// <summary>
		/// Initializer method.
		/// </summary>
		/// <param name="notify">Contains an interface that defines the methods to notify the owner when properties are changed.</param>
		internal void Initialize(IPropChangeNotify notify)
		{
			this.notify = notify;
		}
		#endregion Constructor

		#region Base Class Overrides

		#region Public and Internal Overrides

		#region Owner

		internal IPropChangeNotify Owner 
		{
			get { return this.notify; }
		}
		#endregion //Owner 

		#region Indexer (Generic IList<T>)

		/// <summary>
		/// Returns the item at the specified index.
		/// </summary>
		public T this[int index]
		{
			get
			{
				int count = list == null ? 0 : list.Count;
				if (index < 0 || index >= count)
					throw new ArgumentOutOfRangeException();

				return this.list[index];
			}
		}
		#endregion //Indexer (Generic IList<T>)

		#region PropertyId

		/// <summary>
		/// Gets the property corresponding to the collection or PropertyIds.None by default if
		/// the collection doesn't support a PropertyChanged enum id to distinguish it from other
		/// collections
		/// </summary>
		protected virtual PropertyIds PropertyId { get { return PropertyIds.None; } }

		#endregion //PropertyId

		#region Count

		/// <summary>
		/// Returns the number of objects in the collection.
		/// </summary>
		public int Count 
		{ 
			get 
			{
				if (null != this.list)
					return this.list.Count;
				else
					return 0;
			}
		}
		#endregion //Count

		#region ToString

		/// <remarks>
		/// <para class="body"><b>Note:</b> Overridden in derived classes to display a description of the collection and its contents.</para>
		/// </remarks>
		public override string ToString()
		{
			return SR.GetString("CountEquals", Count);
		}

		#endregion //ToString

		#region ToList, ToArray

		internal List<T> ToList()
		{
			return this.list;
		}

		internal T[] ToArray()
		{
			if (this.list == null)
				return null;

			return this.list.ToArray();
		}
		#endregion ToList, ToArray

		#region IndexOf (Generic IList<T>)

		/// <summary>
		/// Determines the index of a specific item in the collection.
		/// </summary>
		/// <param name="item">The item to locate in the collection.</param>
		/// <returns>Index of the specified item.</returns>
		public int IndexOf(T item)
		{
			if (this.list == null)
				return -1;

			return this.list.IndexOf(item);
		}
		#endregion // IndexOf (Generic IList<T>)

		#region Clear

		/// <summary>
		/// Removes all items from the collection and raises the list change notification.
		/// </summary>
		public virtual void Clear()
		{
			this.ClearHelper(true);
		}

		internal virtual void ClearHelper(bool notify)
		{
			// The items are copied before the list is cleared so OnItemRemoved can be called for
			// each one afterwards.
			List<T> tmpArray = new List<T>(this);
			// On an empty collection nothing changes: the version is not bumped and no
			// notification is raised.
			if (this.list != null && this.list.Count > 0)
			{
				this.list.Clear();
				this.BumpVersion();

				foreach (T item in tmpArray)
				{
					this.OnItemRemoved(item);
				}

				if (notify)
					this.NotifyPropChange(new PropChangeInfo(this, PropertyIds.CollectionChanged, null));
			}
		}
		#endregion //Clear

		#region BumpVersion

		/// <summary>
		/// Internal method called to bump the collection version.
		/// </summary>
		protected void BumpVersion()
		{ 
			this.version++;
		}
		#endregion //BumpVersion

		#region AddHelper

		internal int AddHelper(T item, bool notify)
		{
			int count = this.Count;

			this.InsertHelper(item, count, notify);

			// The index returned is the count before the insert, which is where the item lands.
			return count;
		}

		#endregion //AddHelper

		#region InsertHelper

		internal void InsertHelper(T item, int index, bool notify)
		{
			int count = this.Count;

			// Index equal to Count is allowed and appends; this throws IndexOutOfRangeException,
			// unlike the indexer's ArgumentOutOfRangeException.
			if (index < 0 || index > count)
				throw new IndexOutOfRangeException();

			this.InsertIntoList(index, item);

			this.OnItemAdded(item);

			if (notify)
				this.NotifyPropChange(new PropChangeInfo(this, PropertyIds.CollectionChanged, null));
		}

		#endregion //InsertHelper

		#region RemoveHelper

		internal void RemoveHelper(T item, bool notify)
		{
			// The version is bumped even when the item was not in the list, and OnItemRemoved
			// still runs.
			this.RemoveFromList(item);

			this.OnItemRemoved(item);

			if (notify)
				this.NotifyPropChange(new PropChangeInfo(this, PropertyIds.CollectionChanged, null));
		}

		#endregion //RemoveHelper

		#region AddItem

		/// <summary>
		/// Inserts an item into the list.
		/// </summary>
		/// <param name="item">item object</param>
		protected virtual int AddItem(T item)
		{
			return this.AddHelper(item, true);
		}

		#endregion //AddItem

		#region InsertItem

		/// <summary>
		/// Inserts an item into the list at a specified index.
		/// </summary>
		/// <param name="index">Index at which the item is to be inserted.</param>
		/// <param name="item">item object</param>
		protected virtual void InsertItem(int index, T item)
		{
			this.InsertHelper(item, index, true);
		}

		#endregion //InsertItem

		#region RemoveItemAt

		/// <summary>
		/// Removes an item from the list.
		/// </summary>
		/// <param name="index">Index from which the item is to be removed.</param>
		protected virtual void RemoveItemAt(int index)
		{
			this.RemoveHelper(this[index], true);
		}

		#endregion //RemoveItemAt

		#endregion //Public and Internal Overrides

		#region Private Overrides
		#region IEnumerable<T> members

		/// <summary>
		/// Returns an enumerator that iterates through a collection.
		/// </summary>
		/// <returns>An IEnumerator object that can be used to iterate through the collection.</returns>
		IEnumerator<T> IEnumerable<T>.GetEnumerator()
		{
			if (this.list != null)
			{
				// Enumerates the live list; no version check is made, so changing the collection
				// during enumeration fails in List<T>'s own enumerator.
				if (this.list.Count == 0)
					yield break;

				foreach (T item in this.list)
				{
					yield return item;
				}
			}
		}

		#endregion IEnumerable<T> members

		#region IEnumerable members

		/// <summary>
		/// Returns an enumerator that iterates through a collection.
		/// </summary>
		/// <returns>An IEnumerator object that can be used to iterate through the collection.</returns>
		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IEnumerable<T>)this).GetEnumerator();
		}

		#endregion IEnumerable members

		#endregion //Private Overrides
		#endregion //Base Class Overrides

		#region Methods

		#region InsertIntoList

		/// <summary>
		/// Inserts an item into the list without error checking
		/// </summary>
		/// <param name="index">Index at which the item is to be inserted.</param>
		/// <param name="item">item object</param>
		protected void InsertIntoList(int index, T item)
		{
			if (this.list == null)
				this.list = new List<T>();

			// Appending at Count uses Add; other positions shift later items up by one.
			if (index == this.list.Count)
				// if it is to be inserted at the end, just add it to the back of the list
				this.list.Add(item);
			else
				this.list.Insert(index, item);

			this.BumpVersion();
		}
		#endregion //InsertIntoList

		#region RemoveFromList

		/// <summary>
		/// Removes an item from the list.
		/// </summary>
		/// <param name="item">Item object</param>
		protected void RemoveFromList(T item)
		{
			if (this.list != null)
				this.list.Remove(item);

			this.BumpVersion();
		}

		#endregion //RemoveFromList

		#region NotifyPropChange

		/// <summary>
		/// Raises a PropChange for the specified PropChangeInfo.
		/// </summary>
		/// <remarks>
		/// <para class="body">Use this method to notify the Owner to fire a property notification.</para>
		/// </remarks>
		/// <param name="pci">Property Change Information</param>
		protected virtual void NotifyPropChange(PropChangeInfo pci = null)
		{
			if (this.notify != null)
				this.notify.RaisePropChange( pci );
		}

		void IPropChangeNotify.RaisePropChange(PropChangeInfo pci)
		{
			this.RaisePropChange(pci);
		}

		/// <summary>
		/// Prepend the PropChangeInfo with some additional information.
		/// </summary>
		/// <param name="pci">Property Change Information</param>
		/// <remarks>
		/// <para class="body">This implementation will raise the collection 'Item' property id whenever
		/// the collection is changed.  This can be overridden in the derived collection.</para>
		/// </remarks>
        internal void RaisePropChange(PropChangeInfo pci)
		{
			// Changes from a child are wrapped as an Item change of this collection, with the
			// original info nested, and forwarded to the owner.
			PropertyIds propId = PropertyIds.Item;

			// verify the entire hierarchy
			TileViewUtilities.VerifyPropChange(this, propId, pci);

			pci = new PropChangeInfo(this, propId, pci);

			this.NotifyPropChange( pci );
		}

		/// <summary>
		/// Returns the collection version.
		/// </summary>
		internal int Version
		{
			get { return this.version; }
		}

		/// <summary>
		/// Checks to see if the version hasn't changed
		/// </summary>
		/// <param name="value">version info for any dependent collections</param>
		/// <returns>true if the version is the same</returns>
		internal bool VersionEquals(ref int value)
		{
			// On a mismatch the caller's copy is updated, so a second call with the same variable
			// returns true until the next change.
			if (value == this.version)
				return true;

			// after raising a propchange update the value 
			value = this.version;

			return false;
		}

		#endregion //NotifyPropChange

		#endregion //Methods

		#region IDisposable
		/// <summary>
		/// Disposes of the IndexedCollectionBase.
		/// </summary>
		/// <remarks>Derived classes must override this method.</remarks>
		protected internal virtual void Dispose()
		{
			
		}

		void IDisposable.Dispose()
		{
			this.Dispose();
		}
		#endregion //IDisposable

		#region OnItemAdded, OnItemRemoved

		/// <summary>
		/// Called after the item is added to the collection
		/// </summary>
		/// <param name="item">The item added to the collection</param>
		/// <remarks>
		/// <para class="body">This method is called after an item has been added to the collection.</para>
		/// </remarks>
		protected virtual void OnItemAdded(T item)
		{
			
		}

		/// <summary>
		/// Called after the item is removed to the collection
		/// </summary>
		/// <param name="item">The item removed from the collection</param>
		/// <remarks>
		/// <para class="body">This method is called after an item has been removed from the collection.</para>
		/// </remarks>
		protected virtual void OnItemRemoved(T item)
		{
			
		}

		#endregion //OnItemAdded, OnItemRemoved

		#region IIndexedCollection

		internal int GetIndexHelper(object item, ref int? index)
		{
			IList list = this.list;

			if (list == null)
				return -1;

			// The cached index is a hint: it is used only when still in range and pointing at the
			// same reference, otherwise a linear search refreshes it to the new index or -1.
			if (index != null && index.Value >= 0 &&
				index.Value < list.Count &&
				list[index.Value] == item)
				return index.Value;

			index = list.IndexOf(item);

			return index.Value;
		}

		int IIndexedCollection.GetIndexHelper(object item, ref int? index)
		{
			return this.GetIndexHelper(item, ref index);
		}

		int IIndexedCollection.Count
		{
			get { return this.Count; }
		}
		#endregion //IIndexedCollection

		#region SerializeItem/DeserializeItem

		/// <summary>
		/// used to serialize the item stored in the list
		/// </summary>
		protected virtual void SerializeItem(SerializationInfo info, T item, int index) {}

		/// <summary>
		/// used to deserialize the item stored in the list
		/// </summary>
		protected virtual void DeserializeItem(SerializationEntry entry) {}

		#endregion //SerializeItem/DeserializeItem	
    
		#region IList<T>

		int IList<T>.IndexOf(T item)
		{
			return this.IndexOf(item);
		}

		void IList<T>.Insert(int index, T item)
		{
			this.InsertItem(index, item);
		}

		void IList<T>.RemoveAt(int index)
		{
			this.RemoveItemAt(index);
		}

		T IList<T>.this[int index]
		{
			get { return this[index]; }
			// Items can only be added, inserted or removed; replacing one by index is not
			// supported.
			set { throw new NotSupportedException(); }
		}

		#endregion //IList<T>

		#region ICollection<T>

		void ICollection<T>.Add(T item)
		{
			this.AddItem(item);
		}

		void ICollection<T>.Clear()
		{
			this.Clear();
		}

		bool ICollection<T>.Contains(T item)
		{
			return -1 != this.IndexOf(item);
		}

		void ICollection<T>.CopyTo(T[] array, int arrayIndex)
		{
			if (null != this.list && this.list.Count > 0)
				this.list.CopyTo(array, arrayIndex);
		}

		int ICollection<T>.Count
		{
			get { return this.Count; }
		}

		bool ICollection<T>.IsReadOnly
		{
			get { return false; }
		}

		bool ICollection<T>.Remove(T item)
		{
			int index = this.IndexOf(item);

			if (index < 0)
				return false;
            
			this.RemoveItemAt(index);
			return true;
		}

		#endregion //ICollection<T>

		#region IList

		int IList.Add(object value)
		{
			// A value not of type T throws InvalidCastException.
			T item = (T)value;

			return this.AddItem(item);
		}

		void IList.Clear()
		{
			this.Clear();
		}

		bool IList.Contains(object value)
		{
			T item = (T)value;

			return -1 != this.IndexOf(item);
		}

		int IList.IndexOf(object value)
		{
			T item = (T)value;

			return this.IndexOf(item);
		}

		void IList.Insert(int index, object value)
		{
			T item = (T)value;

			// This skips InsertItem, so a derived override of InsertItem is not applied here,
			// unlike IList<T>.Insert.
			this.InsertHelper(item, index, true);
		}

		bool IList.IsFixedSize
		{
			get { return false; }
		}

		bool IList.IsReadOnly
		{
			get { return false; }
		}

		void IList.Remove(object value)
		{
			T item = (T)value;

			int index = this.IndexOf(item);

			if (index >= 0)
				this.RemoveItemAt(index);
		}

		void IList.RemoveAt(int index)
		{
			this.RemoveItemAt(index);
		}

		object IList.this[int index]
		{
			get { return this[index]; }
			set { throw new NotSupportedException(); }
		}

		#endregion //IList

		#region ICollection
		void ICollection.CopyTo(Array array, int index)
		{
			// Copying through a typed temporary lets an empty or not-yet-created list still copy
			// zero items into the target.
			T[] tmp = new T[this.Count];

			if (this.list != null)
				this.list.CopyTo(tmp, 0);

			tmp.CopyTo(array, index);
		}

		int ICollection.Count
		{
			get { return this.Count; }
		}

		bool ICollection.IsSynchronized
		{
			get { return false; }
		}

		object ICollection.SyncRoot
		{
			get { return null; }
		}
		#endregion //ICollection
		#region ISerializable Members

		/// <summary>
		/// Creates an IndexedCollectionBase object with serialized data.
		/// </summary>
		/// <param name="info">The SerializationInfo that holds the serialized object data.</param>
		/// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
		protected IndexedCollectionBase(SerializationInfo info, StreamingContext context)
		{
			SerializationInfoEnumerator infoEnum = info.GetEnumerator( );

			while ( infoEnum.MoveNext( ) )
			{
				SerializationEntry entry = infoEnum.Current;

				// Every entry goes to DeserializeItem in the order stored; the base implementation
				// does nothing, so items are restored only by derived classes.
				DeserializeItem(entry);
			}
		}

		/// <summary>
		/// Populates a serialization info object with the data need to serialize the IndexedCollectionBase object.
		/// </summary>
		/// <param name="info">SerializationInfo to populate with data.</param>
		/// <param name="context"> StreamingContext that contains contextual information about the source or destination.</param>
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			int count = this.Count;

			if (count == 0)
				return;

			// Each item is handed to SerializeItem with its position; an empty collection writes
			// no entries.
			for (int i = 0; i < count; i++)
			{
				T item = this.list[i];

				this.SerializeItem(info, item, i);
			}
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		#endregion ISerializable Members
	}

	/// <summary>
	/// Interface IIndexedCollection
	/// </summary>
	internal interface IIndexedCollection
	{
		int GetIndexHelper(Object item, ref int? index);
		int Count { get; }
	}
}
