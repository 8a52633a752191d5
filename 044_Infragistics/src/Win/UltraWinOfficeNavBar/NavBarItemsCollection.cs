using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinOfficeNavBar
{
    /// <summary>
    /// Where an item goes relative to another when it is repositioned.
    /// </summary>
    public enum RelativePosition
    {
        /// <summary>Before the other item.</summary>
        Before,

        /// <summary>After the other item.</summary>
        After,
    }

    /// <summary>
    /// The items of an <see cref="UltraOfficeNavBar"/>. Items added here join the control's
    /// <see cref="UltraOfficeNavBar.VisibleItems"/> at the end of the display order.
    /// </summary>
    [Serializable]
    public class NavBarItemsCollection : KeyedSubObjectsCollectionBase, ISerializable, IEnumerable<NavBarItem>
    {
        /// <summary>
        /// The owner is not serialized; after deserialization InitControl sets it again.
        /// </summary>
        [NonSerialized]
        private UltraOfficeNavBar control;

        /// <summary>Creates the collection of a control.</summary>
        public NavBarItemsCollection(UltraOfficeNavBar control)
        {
            this.control = control;
        }

        /// <summary>Deserialization constructor.</summary>
        protected NavBarItemsCollection(SerializationInfo info, StreamingContext context)
        {
            // Entries that are not NavBarItem are skipped. The control is still null here, so the
            // items are not added to VisibleItems.
            foreach (SerializationEntry entry in info)
            {
                NavBarItem item = entry.Value as NavBarItem;
                if (item != null)
                    this.AddItem(item);
            }
        }

        /// <summary>The control the items belong to.</summary>
        public UltraOfficeNavBar Control
        {
            get { return this.control; }
        }

        /// <summary>The item at the index.</summary>
        public NavBarItem this[int index]
        {
            get { return (NavBarItem)this.GetItem(index); }
        }

        /// <summary>The item with the key.</summary>
        public NavBarItem this[string key]
        {
            get { return (NavBarItem)this.GetItem(key); }
        }

        protected override int InitialCapacity
        {
            get { return 10; }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>Adds a new item with the key and text.</summary>
        public NavBarItem Add(string key, string text)
        {
            NavBarItem item = new NavBarItem(key);
            item.Text = text;
            this.Add(item);
            return item;
        }

        /// <summary>Adds the item at the end.</summary>
        public int Add(NavBarItem item)
        {
            return this.AddItem(item);
        }

        private int AddItem(NavBarItem item)
        {
            // The item is in the list before InitCollection, so it can already find itself in its
            // collection.
            int index = this.InternalAdd(item);
            item.InitCollection(this);
            item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            // While the control initializes, items are not put into the display order one by one.
            if (this.control != null && !this.control.IsInitializing)
                this.control.VisibleItems.AddInternal(item);
            return index;
        }

        /// <summary>Removes the item.</summary>
        public void Remove(NavBarItem item)
        {
            // A null item, or one from another collection, is ignored.
            if (item == null || !this.Contains(item))
                return;
            // Unhooked first, so the changes made while removing it are not forwarded to this
            // collection.
            item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            if (this.control != null)
            {
                this.control.VisibleItems.RemoveInternal(item);
                // The control must not keep a removed item as its selection.
                if (this.control.SelectedItem == item)
                    this.control.SelectedItem = null;
            }
            this.InternalRemove(item);
            item.OnRemoved();
        }

        /// <summary>Removes every item.</summary>
        public void Clear()
        {
            // Iterates over a copy because Remove changes the underlying list.
            foreach (NavBarItem item in new List<NavBarItem>(this))
                this.Remove(item);
        }

        /// <summary>Moves the item next to another in this collection.</summary>
        internal void RepositionItem(NavBarItem item, NavBarItem relativeItem, RelativePosition position)
        {
            // Moving an item next to itself, or using an item this collection lacks, does nothing.
            if (item == relativeItem || !this.Contains(item) || !this.Contains(relativeItem))
                return;
            IList list = this.List;
            list.Remove(item);
            // The index is taken after the removal. For example, [A,B,C,D] with A moved after C:
            // removing A gives [B,C,D], IndexOf(C) is 1, plus 1 gives 2, so the result is
            // [B,C,A,D].
            int index = list.IndexOf(relativeItem) + (position == RelativePosition.After ? 1 : 0);
            list.Insert(index, item);
            // Only the collection order changes here; the display order is moved separately by
            // VisibleItemsCollection.RepositionItem.
            this.NotifyPropChange(PropertyIds.Items);
        }

        /// <summary>Hands the items to a control (after deserialization).</summary>
        internal void InitControl(UltraOfficeNavBar control)
        {
            this.control = control;
            foreach (NavBarItem item in this)
            {
                item.InitCollection(this);
                // Removing before adding keeps exactly one subscription, even when the handler is
                // already attached.
                item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }
        }

        public override bool ShouldSerialize()
        {
            // An empty collection writes nothing.
            return this.Count > 0;
        }

        IEnumerator<NavBarItem> IEnumerable<NavBarItem>.GetEnumerator()
        {
            foreach (NavBarItem item in this.List)
                yield return item;
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Items are written as "Item0", "Item1" and so on. The deserialization constructor
            // does not look them up by key; it reads them in the order it enumerates them.
            for (int i = 0; i < this.Count; i++)
                info.AddValue("Item" + i, this[i]);
        }

        protected override void OnDispose()
        {
            // The items are disposed before the base collection.
            foreach (NavBarItem item in this)
                item.Dispose();
            base.OnDispose();
        }
    }

    /// <summary>
    /// The control's items in the order they are displayed; hidden items keep their place.
    /// </summary>
    public class VisibleItemsCollection : IEnumerable<NavBarItem>
    {
        private readonly UltraOfficeNavBar control;
        private readonly List<NavBarItem> items = new List<NavBarItem>();

        internal VisibleItemsCollection(UltraOfficeNavBar control)
        {
            this.control = control;
        }

        public int Count
        {
            get { return this.items.Count; }
        }

        public NavBarItem this[int index]
        {
            get { return this.items[index]; }
        }

        public int IndexOf(NavBarItem item)
        {
            return this.items.IndexOf(item);
        }

        /// <summary>The number of items that are shown (visible).</summary>
        internal int ActualVisibleItemsCount
        {
            get
            {
                int count = 0;
                foreach (NavBarItem item in this.items)
                    if (item.VisibleResolved)
                        count++;
                return count;
            }
        }

        /// <summary>True when no shown item follows the index.</summary>
        internal bool IsLastVisibleItem(int index)
        {
            // True when index is the last position or beyond it. An index of -1 checks the whole
            // list.
            for (int i = index + 1; i < this.items.Count; i++)
                if (this.items[i].VisibleResolved)
                    return false;
            return true;
        }

        internal void AddInternal(NavBarItem item)
        {
            // An item is never listed twice. The change is still signalled when the item was
            // already there.
            if (!this.items.Contains(item))
                this.items.Add(item);
            this.OnChanged();
        }

        internal void AddRangeInternal(NavBarItem[] items)
        {
            foreach (NavBarItem item in items)
                if (item != null && !this.items.Contains(item))
                    this.items.Add(item);
            this.OnChanged();
        }

        internal void RemoveInternal(NavBarItem item)
        {
            // Only a real removal dirties the elements.
            if (this.items.Remove(item))
                this.OnChanged();
        }

        internal void ClearInternal()
        {
            this.items.Clear();
            this.OnChanged();
        }

        /// <summary>Moves the item next to another in the display order.</summary>
        internal void RepositionItem(NavBarItem item, NavBarItem relativeItem, RelativePosition position)
        {
            if (item == relativeItem || !this.items.Contains(item) || !this.items.Contains(relativeItem))
                return;
            this.items.Remove(item);
            // Computed after the removal, as in NavBarItemsCollection.RepositionItem.
            int index = this.items.IndexOf(relativeItem) + (position == RelativePosition.After ? 1 : 0);
            this.items.Insert(index, item);
            this.OnChanged();
        }

        private void OnChanged()
        {
            if (this.control != null)
                this.control.SafeDirtyChildElements(true);
        }

        public IEnumerator<NavBarItem> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.items.GetEnumerator();
        }
    }
}
