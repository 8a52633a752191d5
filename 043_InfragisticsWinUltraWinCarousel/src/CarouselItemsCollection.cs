using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// The items of an <see cref="UltraCarousel"/>: added in code, or made from the rows of a bound data
    /// source (one item per list object; the display member gives the text, the image member the image).
    /// </summary>
    [Serializable]
    public class CarouselItemsCollection : KeyedSubObjectsCollectionBase, ISerializable, IEnumerable<CarouselItem>
    {
        [NonSerialized]
        private UltraCarousel control;
        [NonSerialized]
        private object dataSource;
        private string dataMember = string.Empty;
        private string displayMember = string.Empty;
        private string imageMember = string.Empty;
        [NonSerialized]
        private IList dataList;
        [NonSerialized]
        private List<CarouselItem> boundItems;
        [NonSerialized]
        private bool boundItemsDirty;
        /// <summary>
        /// Raised on every change of the source, the bound members or the list's contents; it
        /// starts at 1 and only ever grows.
        /// </summary>
        [NonSerialized]
        internal int dataListVersion = 1;

        /// <summary>Creates the collection of a control.</summary>
        public CarouselItemsCollection(UltraCarousel control)
        {
            this.control = control;
        }

        /// <summary>Deserialization constructor.</summary>
        protected CarouselItemsCollection(SerializationInfo info, StreamingContext context)
        {
            // Items are added in entry order, which is the order GetObjectData wrote them. The
            // names are ignored and entries that are neither items nor "Tag" are skipped. The
            // control is left null here until InitControl is called.
            foreach (SerializationEntry entry in info)
            {
                CarouselItem item = entry.Value as CarouselItem;
                if (item != null)
                {
                    // The same order as Add: the item is given its collection before it enters the
                    // list, and is hooked only once it is in.
                    item.InitCollection(this);
                    this.InternalAdd(item);
                    item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                else if (entry.Name == "Tag")
                    this.DeserializeTag(entry);
            }
        }

        /// <summary>The control the items belong to.</summary>
        public UltraCarousel Control
        {
            get { return this.control; }
        }

        /// <summary>The item at the index.</summary>
        public CarouselItem this[int index]
        {
            get { return (CarouselItem)this.GetItem(index); }
        }

        /// <summary>The item with the key.</summary>
        public CarouselItem this[string key]
        {
            get { return (CarouselItem)this.GetItem(key); }
        }

        /// <summary>
        /// Bound items come from the list objects, so every adding and removing method throws while
        /// a source is set.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return this.IsBound; }
        }

        protected override int InitialCapacity
        {
            get { return 10; }
        }

        #region Adding and removing

        /// <summary>Adds the item; throws while the collection is bound.</summary>
        public int Add(CarouselItem item)
        {
            this.VerifyNotBound();
            if (item == null)
                throw new ArgumentNullException("item");
            // An item already in this collection passes this check; an item owned by another
            // collection is refused.
            if (item.ParentCollection != null && item.ParentCollection != this)
                throw new ArgumentException(SR.GetString("LE_ItemInOtherCollection"), "item");
            item.InitCollection(this);
            int index = this.InternalAdd(item);
            item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            return index;
        }

        /// <summary>Adds a new item with the key and text.</summary>
        public CarouselItem Add(string key, string text)
        {
            // When the collection is bound, Add throws and the new item is simply dropped.
            CarouselItem item = new CarouselItem(key);
            item.Text = text;
            this.Add(item);
            return item;
        }

        /// <summary>
        /// Items are added one at a time, so a null or refused item leaves the ones before it
        /// added. A null array throws from the foreach.
        /// </summary>
        public void AddRange(CarouselItem[] items)
        {
            foreach (CarouselItem item in items)
                this.Add(item);
        }

        public void Insert(int index, CarouselItem item)
        {
            this.VerifyNotBound();
            if (item == null)
                throw new ArgumentNullException("item");
            item.InitCollection(this);
            this.InternalInsert(index, item);
            item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
        }

        public void Remove(CarouselItem item)
        {
            this.VerifyNotBound();
            // An item that isn't in the collection is ignored.
            int index = this.IndexOf(item);
            if (index >= 0)
                this.RemoveAt(index);
        }

        public void RemoveAt(int index)
        {
            this.VerifyNotBound();
            CarouselItem item = this[index];
            // The handler is unhooked before the removal, and OnRemoved runs only after the item
            // has left the list.
            item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            this.InternalRemove(index);
            item.OnRemoved();
        }

        /// <summary>Removes every item; throws while the collection is bound.</summary>
        public void Clear()
        {
            this.VerifyNotBound();
            this.ClearItems();
        }

        private void ClearItems()
        {
            // The items are copied first because the list is empty by the time OnRemoved runs on
            // each of them.
            CarouselItem[] items = new CarouselItem[this.Count];
            this.List.CopyTo(items, 0);
            foreach (CarouselItem item in items)
                item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            this.InternalClear();
            foreach (CarouselItem item in items)
                item.OnRemoved();
        }

        private void VerifyNotBound()
        {
            if (this.IsBound)
                throw new NotSupportedException(SR.GetString("LE_ItemsCollectionIsBound"));
        }

        /// <summary>
        /// Sets the owner after construction, as the deserialization constructor leaves it unset.
        /// </summary>
        internal void InitControl(UltraCarousel control)
        {
            this.control = control;
        }

        #endregion

        #region Data binding

        /// <summary>The data source the items are made from (null: the items are added in code).</summary>
        public object DataSource
        {
            get { return this.dataSource; }
            set { this.SetDataBindingHelper(value, this.dataMember, true); }
        }

        public string DataMember
        {
            get { return this.dataMember; }
            set { this.SetDataBindingHelper(this.dataSource, value, true); }
        }

        /// <summary>The member of the list objects that gives the item text (empty: the object's text).</summary>
        public string DisplayMember
        {
            get { return this.displayMember; }
            set
            {
                // Null is stored as empty, so null and "" count as the same value and setting
                // either again does nothing.
                value = value ?? string.Empty;
                if (value == this.displayMember)
                    return;
                this.displayMember = value;
                this.OnBoundMembersChanged(PropertyIds.DisplayMember);
            }
        }

        /// <summary>The member of the list objects that gives the item image.</summary>
        public string ImageMember
        {
            get { return this.imageMember; }
            set
            {
                value = value ?? string.Empty;
                if (value == this.imageMember)
                    return;
                this.imageMember = value;
                this.OnBoundMembersChanged(PropertyIds.ImageMember);
            }
        }

        /// <summary>The image member, or, when none is set (or it names no member), the first member whose values are images.</summary>
        public string ImageMemberResolved
        {
            get
            {
                PropertyDescriptor descriptor = this.GetImageDescriptor();
                return descriptor == null ? string.Empty : descriptor.Name;
            }
        }

        /// <summary>
        /// Designer pattern: a member is written only when it differs from its reset value. Each
        /// Reset goes through the property setter.
        /// </summary>
        public bool ShouldSerializeDataSource() { return this.dataSource != null; }
        public void ResetDataSource() { this.DataSource = null; }
        public bool ShouldSerializeDataMember() { return !string.IsNullOrEmpty(this.dataMember); }
        public void ResetDataMember() { this.DataMember = string.Empty; }
        public bool ShouldSerializeDisplayMember() { return !string.IsNullOrEmpty(this.displayMember); }
        public void ResetDisplayMember() { this.DisplayMember = string.Empty; }
        public bool ShouldSerializeImageMember() { return !string.IsNullOrEmpty(this.imageMember); }
        public void ResetImageMember() { this.ImageMember = string.Empty; }

        /// <summary>True while the items are made from a data source.</summary>
        public bool IsBound
        {
            get { return this.dataSource != null; }
        }

        /// <summary>The bound list (null when not bound).</summary>
        internal IList DataList
        {
            get { return this.dataList; }
        }

        /// <summary>The bound items in the order of the list objects.</summary>
        internal List<CarouselItem> BoundItemList
        {
            get { return this.IsBound ? this.boundItems : null; }
        }

        /// <summary>Binds the items to the list of the data source and member (null unbinds and clears them).</summary>
        internal void SetDataBindingHelper(object dataSource, string dataMember, bool notify)
        {
            // Null and empty members are treated alike, so re-setting the same source with either
            // is no change.
            dataMember = dataMember ?? string.Empty;
            if (dataSource == this.dataSource && dataMember == this.dataMember)
                return;

            // This must run before the fields change, because UnhookList reads the old list from
            // dataList.
            this.UnhookList();
            // Captured before dataSource is overwritten.
            bool wasBound = this.IsBound;
            this.dataSource = dataSource;
            this.dataMember = dataMember;

            // Items are cleared when binding or unbinding. Changing only DataMember while unbound
            // keeps the items added in code. ClearItems is used instead of Clear because
            // dataSource is already set, and VerifyNotBound would throw.
            if (wasBound || dataSource != null)
                this.ClearItems();

            if (dataSource != null)
            {
                // The source and member must resolve to an IList.
                this.dataList = ListBindingHelper.GetList(dataSource, dataMember) as IList;
                if (this.dataList == null)
                    throw new ArgumentException(SR.GetString("LE_InvalidDataSource"), "dataSource");
                IBindingList bindingList = this.dataList as IBindingList;
                // Only an IBindingList raises ListChanged. Other lists are read again only when
                // the source is set again.
                if (bindingList != null)
                    bindingList.ListChanged += this.OnListChanged;
                this.boundItems = new List<CarouselItem>();
                // Left empty and dirty so VerifyBoundItems builds one item per list object.
                this.boundItemsDirty = true;
            }
            else
            {
                this.dataList = null;
                this.boundItems = null;
            }

            this.dataListVersion++;
            this.NotifyPropChange(PropertyIds.DataSource);
            // Cached property descriptors belong to the old list.
            if (this.control != null)
                this.control.ResetPropertyDescriptorManager();
            // With notify false the items stay unbuilt until VerifyBoundItems is next called.
            if (notify)
                this.VerifyBoundItems();
        }

        private void UnhookList()
        {
            IBindingList bindingList = this.dataList as IBindingList;
            if (bindingList != null)
                bindingList.ListChanged -= this.OnListChanged;
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            // Every list change raises the version, even one that only redraws a single item.
            this.dataListVersion++;
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                // Only the text or image of an item changed: its element is redrawn.
                if (this.boundItems != null && e.NewIndex >= 0 && e.NewIndex < this.boundItems.Count)
                    this.boundItems[e.NewIndex].SafeDirtyUIElement();
                return;
            }
            // Adds, removes, moves, resets and schema changes are all handled by a full rebuild on
            // the next VerifyBoundItems.
            this.boundItemsDirty = true;
            if (this.control != null)
                this.control.SafeDirtyChildElements();
        }

        /// <summary>
        /// The items themselves are kept: the objects they map to are unchanged, only the
        /// descriptors used to read text and images are dropped.
        /// </summary>
        private void OnBoundMembersChanged(PropertyIds propId)
        {
            if (this.control != null)
                this.control.ResetPropertyDescriptorManager();
            if (this.descriptorManager != null)
                this.descriptorManager.Dispose();
            this.descriptorManager = null;
            this.dataListVersion++;
            this.NotifyPropChange(propId);
        }

        /// <summary>Makes the items match the bound list: one item per list object (an object's item is kept), in list order.</summary>
        internal void VerifyBoundItems()
        {
            if (!this.IsBound || !this.boundItemsDirty)
                return;
            // Cleared before any event is raised, so a handler that calls back in returns at once.
            this.boundItemsDirty = false;

            UltraCarousel carousel = this.control;
            if (carousel != null)
                carousel.OnDataItemsCollectionPopulating(new DataItemsCollectionPopulatingEventArgs(this));

            // Matching uses the list objects' Equals and GetHashCode, so objects that compare
            // equal share one item.
            Dictionary<object, CarouselItem> existing = new Dictionary<object, CarouselItem>();
            foreach (CarouselItem item in this.boundItems)
                if (item.listObject != null && !existing.ContainsKey(item.listObject))
                    existing.Add(item.listObject, item);

            List<CarouselItem> items = new List<CarouselItem>(this.dataList.Count);
            List<KeyValuePair<CarouselItem, bool>> initialize = new List<KeyValuePair<CarouselItem, bool>>();
            foreach (object listObject in this.dataList)
            {
                CarouselItem item = null;
                // A null object, or an object seen again, gets a new item. With the list [a, a]
                // and one old item for a, the first a keeps that item and the second gets a new
                // one.
                bool reinitialize = listObject != null && existing.TryGetValue(listObject, out item);
                if (reinitialize)
                    existing.Remove(listObject);
                else
                    item = new CarouselItem(this, null);
                item.listObject = listObject;
                items.Add(item);
                // The flag tells InitializeDataItem handlers whether the item was reused.
                initialize.Add(new KeyValuePair<CarouselItem, bool>(item, reinitialize));
            }

            // The list is replaced without the add and remove notifications of every item.
            foreach (CarouselItem old in this.List)
                old.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            // OnRemoved runs only for items whose objects are no longer in the list.
            foreach (CarouselItem removed in existing.Values)
                removed.OnRemoved();
            // List is changed directly, so the base raises no per-item notifications; a single
            // ItemsCollectionCleared is raised after.
            this.List.Clear();
            foreach (CarouselItem item in items)
            {
                this.List.Add(item);
                item.InitCollection(this);
                item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }
            this.boundItems = items;
            this.dataListVersion++;
            this.NotifyPropChange(PropertyIds.ItemsCollectionCleared);

            if (carousel != null)
            {
                // Raised only once the whole collection is in place, so handlers see every item.
                foreach (KeyValuePair<CarouselItem, bool> pair in initialize)
                    carousel.OnInitializeDataItem(new InitializeDataItemEventArgs(pair.Key, pair.Value));
                carousel.OnDataItemsCollectionPopulated(new DataItemsCollectionPopulatedEventArgs(this));
            }
        }

        /// <summary>
        /// With a control, the control's manager is used. Without one, a private manager is created
        /// on first use, and OnBoundMembersChanged disposes it.
        /// </summary>
        private Internal.PropertyDescriptorManager DescriptorManager
        {
            get
            {
                if (this.control != null)
                    return this.control.PropertyDescriptorManager;
                if (this.descriptorManager == null)
                    this.descriptorManager = new Internal.PropertyDescriptorManager();
                return this.descriptorManager;
            }
        }

        [NonSerialized]
        private Internal.PropertyDescriptorManager descriptorManager;

        private PropertyDescriptor GetDisplayDescriptor()
        {
            return this.dataList == null ? null : this.DescriptorManager.GetPropertyDescriptor(this.dataList, this.displayMember);
        }

        private PropertyDescriptor GetImageDescriptor()
        {
            if (this.dataList == null)
                return null;
            Internal.PropertyDescriptorManager manager = this.DescriptorManager;
            return manager.GetPropertyDescriptor(this.dataList, this.imageMember) ?? manager.FindImageProperty(this.dataList);
        }

        /// <summary>The text of a bound item: its list object's display member (or the object's text); false when the item isn't bound.</summary>
        internal bool GetBoundText(CarouselItem item, out string text)
        {
            text = null;
            if (!this.IsBound)
                return false;
            object listObject = item.ListObject;
            if (listObject == null)
                return false;
            PropertyDescriptor descriptor = this.GetDisplayDescriptor();
            // Without a descriptor, an empty display member uses the object itself, while a
            // display member that names nothing gives empty text.
            object value = descriptor != null ? descriptor.GetValue(listObject) : string.IsNullOrEmpty(this.displayMember) ? listObject : null;
            // Null and DBNull give empty text. True means the text comes from the list, even when
            // it is empty.
            text = value == null || value is DBNull ? string.Empty : value.ToString();
            return true;
        }

        /// <summary>The image of a bound item from its image member: an image, image bytes, or an index into the control's image list.</summary>
        internal void GetBoundImage(CarouselItem item, out Image image)
        {
            // Any value that is not an image, non-empty bytes, or an in-range image list index
            // leaves the image null.
            image = null;
            object listObject = item.ListObject;
            PropertyDescriptor descriptor = listObject == null ? null : this.GetImageDescriptor();
            object value = descriptor == null ? null : descriptor.GetValue(listObject);

            if (value is Image)
                image = (Image)value;
            else if (value is byte[] && ((byte[])value).Length > 0)
            {
                try
                {
                    // The stream is left open because an image read with Image.FromStream needs
                    // its stream for as long as the image lives. Bytes that aren't an image throw
                    // ArgumentException, which leaves the image null.
                    image = Image.FromStream(new MemoryStream((byte[])value));
                }
                catch (ArgumentException)
                {
                }
            }
            else if (value is int && this.control != null && this.control.ImageList != null)
            {
                int index = (int)value;
                if (index >= 0 && index < this.control.ImageList.Images.Count)
                    image = this.control.ImageList.Images[index];
            }
        }

        /// <summary>A bound item's text comes from its list object: it can't be set.</summary>
        internal void VerifyCanSetItemText()
        {
            if (this.IsBound)
                throw new NotSupportedException(SR.GetString("LE_CannotSetTextOfBoundItem"));
        }

        #endregion

        #region Notifications

        // The base collection reports adds, inserts, removes and clears with the shared ids; the
        // carousel reads them as its own ids.
        protected override void NotifyPropChange(object propId, PropChangeInfo trigger)
        {
            // Ids that aren't shared ids pass through unchanged. Add and Insert both become
            // ItemAdded, and any other shared id becomes None.
            if (propId is Shared.PropertyIds)
            {
                switch ((Shared.PropertyIds)propId)
                {
                    case Shared.PropertyIds.Add:
                    case Shared.PropertyIds.Insert:
                        propId = PropertyIds.ItemAdded;
                        break;
                    case Shared.PropertyIds.Remove:
                        propId = PropertyIds.ItemRemoved;
                        break;
                    case Shared.PropertyIds.Clear:
                        propId = PropertyIds.ItemsCollectionCleared;
                        break;
                    default:
                        propId = PropertyIds.None;
                        break;
                }
            }
            base.NotifyPropChange(propId, trigger);
        }

        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // An item shown or hidden changes the visible items and so the positions of all of them.
            if (propChange != null && propChange.PropId is PropertyIds && (PropertyIds)propChange.PropId == PropertyIds.Visible && this.control != null)
            {
                this.control.SafeDirtyVisibleItems();
                this.control.SafeDirtyVirtualPath();
            }
            base.OnSubObjectPropChanged(propChange);
        }

        #endregion

        /// <summary>True when there are items added in code to keep (bound items are made again from the data source).</summary>
        public override bool ShouldSerialize()
        {
            // An empty collection is not written either.
            return !this.IsBound && this.Count > 0;
        }

        protected override void OnDispose()
        {
            this.UnhookList();
            base.OnDispose();
        }

        IEnumerator<CarouselItem> IEnumerable<CarouselItem>.GetEnumerator()
        {
            foreach (CarouselItem item in this.List)
                yield return item;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // A bound collection writes nothing, not even its tag. Items are written as Item0,
            // Item1 and so on, in collection order.
            if (this.IsBound)
                return;
            for (int i = 0; i < this.Count; i++)
                Utils.SerializeProperty(info, "Item" + i, this[i]);
            if (this.ShouldSerializeTag())
                this.SerializeTag(info);
        }
    }
}
