// Stand-in for the suite's shared object model (Infragistics.Shared): disposable objects, sub-objects that
// tell their listeners of property changes (PropChangeInfo chains), keyed sub-objects, the collections
// that hold them, and the event manager that turns events on and off.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Infragistics.Shared
{
	/// <summary>A change of a property of <see cref="Source"/>; <see cref="Trigger"/> is the change below it that caused it.</summary>
	public class PropChangeInfo
	{
		private readonly object source;
		private readonly object propId;
		private readonly PropChangeInfo trigger;

		public PropChangeInfo(object source, object propId, PropChangeInfo trigger)
		{
			this.source = source;
			this.propId = propId;
			this.trigger = trigger;
		}

		public object Source { get { return this.source; } }
		public object PropId { get { return this.propId; } }
		public PropChangeInfo Trigger { get { return this.trigger; } }

		/// <summary>The first change in the chain (this one or a trigger) whose source is of the given type.</summary>
		public PropChangeInfo FindTrigger(Type sourceType)
		{
			for (PropChangeInfo p = this; p != null; p = p.trigger)
			{
				if (p.source != null && sourceType.IsInstanceOfType(p.source))
					return p;
			}
			return null;
		}

		/// <summary>The first change in the chain whose source is the object.</summary>
		public PropChangeInfo FindTrigger(object source)
		{
			if (source is Type)
				return this.FindTrigger((Type)source);
			for (PropChangeInfo p = this; p != null; p = p.trigger)
			{
				if (source != null && object.ReferenceEquals(p.source, source))
					return p;
			}
			return null;
		}

		/// <summary>The first change in the chain whose property id equals the given one.</summary>
		public PropChangeInfo FindPropId(object propId)
		{
			for (PropChangeInfo p = this; p != null; p = p.trigger)
			{
				if (object.Equals(p.propId, propId))
					return p;
			}
			return null;
		}

		/// <summary>The source of the first change in the chain whose source is of the given type (null when none is).</summary>
		public object FindSource(Type sourceType)
		{
			PropChangeInfo p = this.FindTrigger(sourceType);
			return p == null ? null : p.source;
		}

		/// <summary>The first change in the chain whose source is the given object.</summary>
		public PropChangeInfo FindSource(object source)
		{
			for (PropChangeInfo p = this; p != null; p = p.trigger)
			{
				if (p.source == source)
					return p;
			}
			return null;
		}

		public override string ToString()
		{
			return (this.source == null ? "null" : this.source.GetType().Name) + "." + this.propId
				+ (this.trigger == null ? string.Empty : " <- " + this.trigger);
		}
	}

	public delegate void SubObjectPropChangeEventHandler(PropChangeInfo propChange);

	public delegate void SubObjectDisposedEventHandler(SubObjectBase notifier);

	/// <summary>An object that can be told of a property change of an object it holds.</summary>
	public interface IPropChangeNotify
	{
		void RaisePropChange(PropChangeInfo propChange);
	}

	/// <summary>An object with a Dispose that runs <see cref="OnDispose"/> once and raises <see cref="Disposed"/>.</summary>
	public abstract class DisposableObject : IDisposable
	{
		private bool disposed;

		/// <summary>True when the type's assembly is signed with the same public key as this (the core's) assembly.</summary>
		public static bool HasSamePublicKey(Type type)
		{
			byte[] mine = typeof(DisposableObject).Assembly.GetName().GetPublicKeyToken() ?? new byte[0];
			byte[] theirs = type == null ? null : type.Assembly.GetName().GetPublicKeyToken() ?? new byte[0];
			return theirs != null && System.Linq.Enumerable.SequenceEqual(mine, theirs);
		}

		public event EventHandler Disposed;

		public bool IsDisposed
		{
			get { return this.disposed; }
		}

		public virtual void Dispose()
		{
			if (this.disposed)
				return;
			this.disposed = true;
			this.OnDispose();
			if (this.Disposed != null)
				this.Disposed(this, EventArgs.Empty);
		}

		protected virtual void OnDispose()
		{
		}
	}

	/// <summary>
	/// A sub-object of a control: tells its listeners of property changes through
	/// <see cref="SubObjectPropChanged"/>, and listens to the sub-objects it holds.
	/// </summary>
	[Serializable]
	public abstract class SubObjectBase : DisposableObject, IPropChangeNotify
	{
		[NonSerialized]
		private SubObjectPropChangeEventHandler subObjectPropChanged;
		/// <summary>The <see cref="Tag"/> value (derived classes read it when they deserialize it themselves).</summary>
		protected object tagValue;
		private bool inNotify;

		protected SubObjectBase()
		{
		}

		/// <summary>Raised after a property of this object, or of an object it listens to, has changed.</summary>
		public event SubObjectPropChangeEventHandler SubObjectPropChanged
		{
			add { this.subObjectPropChanged += value; }
			remove { this.subObjectPropChanged -= value; }
		}

		[Browsable(false)]
		public virtual object Tag
		{
			get { return this.tagValue; }
			set
			{
				if (this.tagValue == value)
					return;
				this.tagValue = value;
				this.NotifyPropChange(PropertyIds.Tag);
			}
		}

		protected bool HasListeners
		{
			get { return this.subObjectPropChanged != null; }
		}

		protected virtual bool ShouldSerializeTag()
		{
			return this.tagValue != null;
		}

		protected virtual void ResetTag()
		{
			this.Tag = null;
		}

		/// <summary>Writes <see cref="Tag"/> when it can be serialized.</summary>
		protected void SerializeTag(System.Runtime.Serialization.SerializationInfo info)
		{
			if (this.tagValue != null && this.tagValue.GetType().IsSerializable)
				info.AddValue("Tag", this.tagValue);
		}

		/// <summary>Reads <see cref="Tag"/> from the entry with the name.</summary>
		protected void DeserializeTag(System.Runtime.Serialization.SerializationInfo info, string name)
		{
			foreach (System.Runtime.Serialization.SerializationEntry entry in info)
				if (entry.Name == name)
					this.tagValue = entry.Value;
		}

		/// <summary>Reads <see cref="Tag"/> from its entry.</summary>
		protected void DeserializeTag(System.Runtime.Serialization.SerializationEntry entry)
		{
			this.tagValue = entry.Value;
		}

		/// <summary>True when any property has a value to keep (the base keeps only <see cref="Tag"/>).</summary>
		public virtual bool ShouldSerialize()
		{
			return this.ShouldSerializeTag();
		}

		public virtual void Reset()
		{
			this.tagValue = null;
		}

		/// <summary>Tells the listeners that the property changed.</summary>
		protected void NotifyPropChange(object propId)
		{
			this.NotifyPropChange(propId, null);
		}

		protected virtual void NotifyPropChange(object propId, PropChangeInfo trigger)
		{
			if (this.inNotify)
				return;
			SubObjectPropChangeEventHandler handler = this.subObjectPropChanged;
			if (handler == null)
				return;
			this.inNotify = true;
			try
			{
				handler(new PropChangeInfo(this, propId, trigger));
			}
			finally
			{
				this.inNotify = false;
			}
		}

		/// <summary>Called when a sub-object this object listens to has changed; passes the change on.</summary>
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (propChange != null)
				this.NotifyPropChange(propChange.PropId, propChange);
		}

		void IPropChangeNotify.RaisePropChange(PropChangeInfo propChange)
		{
			this.OnSubObjectPropChanged(propChange);
		}

		/// <summary>A hook for a change of an object this one holds; derived classes route it where they need it.</summary>
		protected virtual void OnObjectPropChanged(PropChangeInfo propChange)
		{
		}

		/// <summary>The handler to hook to a held sub-object's <see cref="SubObjectPropChanged"/>.</summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get { return new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged); }
		}

		/// <summary>Raised once when the sub-object is disposed.</summary>
		public event SubObjectDisposedEventHandler SubObjectDisposed;

		protected override void OnDispose()
		{
			this.subObjectPropChanged = null;
			SubObjectDisposedEventHandler disposed = this.SubObjectDisposed;
			this.SubObjectDisposed = null;
			if (disposed != null)
				disposed(this);
			base.OnDispose();
		}
	}

	/// <summary>A sub-object with a key, unique within its collection.</summary>
	[Serializable]
	public abstract class KeyedSubObjectBase : SubObjectBase, IKeyedSubObject
	{
		private string key;
		[NonSerialized]
		private KeyedSubObjectsCollectionBase primaryCollection;

		protected KeyedSubObjectBase()
		{
		}

		protected KeyedSubObjectBase(string key)
		{
			this.key = key;
		}

		public virtual string Key
		{
			get { return this.key; }
			set
			{
				if (this.key == value)
					return;
				if (this.primaryCollection != null)
					this.primaryCollection.ValidateKey(this, value);
				this.key = value;
				this.OnKeyChanged();
				this.NotifyPropChange(PropertyIds.Key);
			}
		}

		protected virtual void OnKeyChanged()
		{
		}

		protected bool ShouldSerializeKey()
		{
			return !string.IsNullOrEmpty(this.key);
		}

		public void ResetKey()
		{
			this.Key = null;
		}

		/// <summary>The collection whose keys this object's key must not clash with.</summary>
		public KeyedSubObjectsCollectionBase PrimaryCollection
		{
			get { return this.primaryCollection; }
		}

		void IKeyedSubObject.OnAddedToCollection(KeyedSubObjectsCollectionBase collection)
		{
			this.OnAddedToCollection(collection);
		}

		void IKeyedSubObject.OnRemovedFromCollection(KeyedSubObjectsCollectionBase collection)
		{
			this.OnRemovedFromCollection(collection);
		}

		/// <summary>Called when the object is added to a collection; the first collection becomes its primary collection.</summary>
		protected virtual void OnAddedToCollection(KeyedSubObjectsCollectionBase collection)
		{
			if (this.primaryCollection == null)
				this.primaryCollection = collection;
		}

		protected virtual void OnRemovedFromCollection(KeyedSubObjectsCollectionBase collection)
		{
			if (this.primaryCollection == collection)
				this.primaryCollection = null;
		}

		public override string ToString()
		{
			return this.key ?? base.ToString();
		}
	}

	/// <summary>An object held by a keyed collection.</summary>
	public interface IKeyedSubObject
	{
		string Key { get; set; }
		void OnAddedToCollection(KeyedSubObjectsCollectionBase collection);
		void OnRemovedFromCollection(KeyedSubObjectsCollectionBase collection);
	}

	/// <summary>Property ids of the shared sub-objects.</summary>
	public enum PropertyIds
	{
		Tag,
		Key,
		Add,
		Remove,
		Clear,
		Insert,
		Sort,
		Item,
	}

	/// <summary>A collection of disposable sub-objects.</summary>
	[Serializable]
	public abstract class DisposableObjectCollectionBase : SubObjectBase
	{
		public abstract int Count { get; }
	}

	/// <summary>A collection of sub-objects; changes to it reach its listeners (a derived collection subscribes to its items itself).</summary>
	[Serializable]
	public abstract class SubObjectsCollectionBase : DisposableObjectCollectionBase, ICollection, IEnumerable
	{
		[NonSerialized]
		private ArrayList list;

		protected SubObjectsCollectionBase()
		{
		}

		/// <summary>The list that holds the items, created with <see cref="InitialCapacity"/>.</summary>
		protected ArrayList List
		{
			get
			{
				if (this.list == null)
					this.list = new ArrayList(Math.Max(0, this.InitialCapacity));
				return this.list;
			}
		}

		protected ArrayList InternalList
		{
			get { return (ArrayList)this.List; }
		}

		protected abstract int InitialCapacity { get; }

		public abstract bool IsReadOnly { get; }

		public override int Count
		{
			get { return this.list == null ? 0 : this.list.Count; }
		}

		/// <summary>The items as an array of <see cref="CreateArray"/>'s type.</summary>
		public virtual object[] All
		{
			get
			{
				object[] array = this.CreateArray();
				this.List.CopyTo(array, 0);
				return array;
			}
			set
			{
				this.InternalClear();
				if (value != null)
				{
					foreach (object item in value)
						this.InternalAdd(item);
				}
			}
		}

		protected virtual object[] CreateArray()
		{
			return new object[this.Count];
		}

		protected object GetItem(int index)
		{
			return this.List[index];
		}

		protected virtual int InternalAdd(object item)
		{
			int index = this.List.Add(item);
			this.NotifyPropChange(PropertyIds.Add);
			return index;
		}

		protected virtual void InternalInsert(int index, object item)
		{
			this.List.Insert(index, item);
			this.NotifyPropChange(PropertyIds.Insert);
		}

		protected virtual void InternalRemove(object item)
		{
			int index = this.List.IndexOf(item);
			if (index < 0)
				return;
			this.InternalRemove(index);
		}

		protected virtual void InternalRemove(int index)
		{
			this.List.RemoveAt(index);
			this.NotifyPropChange(PropertyIds.Remove);
		}

		protected virtual void InternalClear()
		{
			if (this.list == null || this.list.Count == 0)
				return;
			this.list.Clear();
			this.NotifyPropChange(PropertyIds.Clear);
		}

		public bool Contains(object item)
		{
			return this.list != null && this.list.Contains(item);
		}

		public int IndexOf(object item)
		{
			return this.list == null ? -1 : this.list.IndexOf(item);
		}

		public void CopyTo(Array array, int index)
		{
			this.List.CopyTo(array, index);
		}

		public virtual IEnumerator GetEnumerator()
		{
			return this.List.GetEnumerator();
		}

		/// <summary>Sorts the items with the comparer (by <see cref="IComparable"/> when none).</summary>
		protected void InternalSort(IComparer comparer)
		{
			((ArrayList)this.List).Sort(comparer);
			this.NotifyPropChange(PropertyIds.Sort);
		}

		public override bool ShouldSerialize()
		{
			return this.Count > 0 || base.ShouldSerialize();
		}

		public override void Reset()
		{
			this.InternalClear();
			base.Reset();
		}

		public bool IsSynchronized { get { return false; } }
		public object SyncRoot { get { return this; } }
	}

	/// <summary>A collection of keyed sub-objects whose keys are unique (ignoring case).</summary>
	[Serializable]
	public abstract class KeyedSubObjectsCollectionBase : SubObjectsCollectionBase
	{
		protected KeyedSubObjectsCollectionBase()
		{
		}

		/// <summary>True when items may share the same object twice.</summary>
		protected virtual bool AllowDuplicateObjects
		{
			get { return false; }
		}

		public bool Exists(string key)
		{
			return this.IndexOf(key) >= 0;
		}

		public int IndexOf(string key)
		{
			if (string.IsNullOrEmpty(key))
				return -1;
			IList list = this.List;
			for (int i = 0; i < list.Count; i++)
			{
				IKeyedSubObject item = list[i] as IKeyedSubObject;
				if (item != null && string.Equals(item.Key, key, StringComparison.OrdinalIgnoreCase))
					return i;
			}
			return -1;
		}

		/// <summary>The item with the key; throws when there is none.</summary>
		protected object GetItem(string key)
		{
			int index = this.IndexOf(key);
			if (index < 0)
				throw new ArgumentException("Key not found: " + key, "key");
			return this.List[index];
		}

		/// <summary>The item with the key (a string) or at the index (an int).</summary>
		protected object GetItem(object keyOrIndex)
		{
			string key = keyOrIndex as string;
			return key != null ? this.GetItem(key) : this.List[Convert.ToInt32(keyOrIndex)];
		}

		internal void ValidateKey(IKeyedSubObject item, string key)
		{
			int index = this.IndexOf(key);
			if (index >= 0 && this.List[index] != item)
				throw new ArgumentException("Key already exists: " + key, "key");
		}

		protected override int InternalAdd(object item)
		{
			this.Validate(item);
			int index = base.InternalAdd(item);
			IKeyedSubObject keyed = item as IKeyedSubObject;
			if (keyed != null)
				keyed.OnAddedToCollection(this);
			return index;
		}

		protected override void InternalInsert(int index, object item)
		{
			this.Validate(item);
			base.InternalInsert(index, item);
			IKeyedSubObject keyed = item as IKeyedSubObject;
			if (keyed != null)
				keyed.OnAddedToCollection(this);
		}

		protected override void InternalRemove(int index)
		{
			IKeyedSubObject keyed = this.List[index] as IKeyedSubObject;
			base.InternalRemove(index);
			if (keyed != null)
				keyed.OnRemovedFromCollection(this);
		}

		protected override void InternalClear()
		{
			foreach (object item in this.List)
			{
				IKeyedSubObject keyed = item as IKeyedSubObject;
				if (keyed != null)
					keyed.OnRemovedFromCollection(this);
			}
			base.InternalClear();
		}

		private void Validate(object item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			if (!this.AllowDuplicateObjects && this.Contains(item))
				throw new ArgumentException("The object is already in the collection.", "item");
			IKeyedSubObject keyed = item as IKeyedSubObject;
			if (keyed != null && this.IndexOf(keyed.Key) >= 0)
				throw new ArgumentException("Key already exists: " + keyed.Key, "item");
		}
	}

	/// <summary>An enumerator that can be disposed.</summary>
	public abstract class DisposableObjectEnumeratorBase : IEnumerator, IDisposable
	{
		private readonly IEnumerable collection;
		private IEnumerator inner;

		protected DisposableObjectEnumeratorBase(IEnumerable collection)
		{
			this.collection = collection;
		}

		public object Current
		{
			get { return this.Inner.Current; }
		}

		private IEnumerator Inner
		{
			get
			{
				if (this.inner == null)
					this.inner = this.collection.GetEnumerator();
				return this.inner;
			}
		}

		public bool MoveNext()
		{
			return this.Inner.MoveNext();
		}

		public void Reset()
		{
			this.inner = null;
		}

		public virtual void Dispose()
		{
			this.inner = null;
		}
	}

	/// <summary>
	/// Turns a control's events on and off (all, or one by one), and counts the events in progress so a
	/// control raises none while the same one runs.
	/// </summary>
	public abstract class EventManagerBase
	{
		private readonly bool[] disabled;
		private readonly int[] inProgress;
		private bool allEventsEnabled = true;

		protected EventManagerBase(int eventCount)
		{
			this.disabled = new bool[eventCount];
			this.inProgress = new int[eventCount];
		}

		public bool AllEventsEnabled
		{
			get { return this.allEventsEnabled; }
			set { this.allEventsEnabled = value; }
		}

		protected bool IsEnabled(int eventId)
		{
			return this.allEventsEnabled && eventId >= 0 && eventId < this.disabled.Length && !this.disabled[eventId];
		}

		protected void SetEnabled(int eventId, bool enabled)
		{
			this.disabled[eventId] = !enabled;
		}

		protected bool InProgress(int eventId)
		{
			return this.inProgress[eventId] > 0;
		}

		protected void IncrementInProgress(int eventId)
		{
			this.inProgress[eventId]++;
		}

		protected void DecrementInProgress(int eventId)
		{
			if (this.inProgress[eventId] > 0)
				this.inProgress[eventId]--;
		}

		/// <summary>True when an event of the given ids is in progress.</summary>
		protected bool IsInProgress(int[] eventIds)
		{
			foreach (int id in eventIds)
			{
				if (this.inProgress[id] > 0)
					return true;
			}
			return false;
		}
	}
}
