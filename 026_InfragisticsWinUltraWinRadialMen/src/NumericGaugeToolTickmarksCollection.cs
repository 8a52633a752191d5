using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Utils = Infragistics.Shared.Serialization.Utils;

namespace Infragistics.Win.UltraWinRadialMenu
{
    /// <summary>
    /// A collection of <see cref="NumericGaugeToolTickmark"/> objects.
    /// </summary>
    /// <seealso cref="RadialMenuNumericGaugeTool"/>
    /// <seealso cref="NumericGaugeToolTickmark"/>
    [Serializable]
    public class NumericGaugeToolTickmarksCollection : SubObjectsCollectionBase, IList, ICollection, IEnumerable, IList<NumericGaugeToolTickmark>, ICollection<NumericGaugeToolTickmark>, IEnumerable<NumericGaugeToolTickmark>, ISerializable
    {
        #region Member Variables

        /// <summary>
        /// Back-reference to the owning gauge tool. It may be null, for example after
        /// deserialization, in which case the RadialMenu property also yields null and added
        /// tickmarks are not hooked to the menu's appearances.
        /// </summary>
        private RadialMenuNumericGaugeTool parentTool;
        
        #endregion Member Variables

        #region Constructor
        internal NumericGaugeToolTickmarksCollection(RadialMenuNumericGaugeTool parentTool)
            : this(8, parentTool)
        {
        }

        private int initialCapacity = 8;

        /// <summary>
        /// The capacity given here is reported through InitialCapacity. The base class uses it when
        /// growing its inner list.
        /// </summary>
        internal NumericGaugeToolTickmarksCollection(int initialCapacity, RadialMenuNumericGaugeTool parentTool)
        {
            this.parentTool = parentTool;
            this.initialCapacity = initialCapacity;
        }

        #region Constructor For Serialization
        /// <summary>
        /// Initializes a new instance of the <see cref="NumericGaugeToolTickmarksCollection"/> for use in <b>serialization</b>.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> which contains the information necessary to initialize a new instance.</param>
        /// <param name="context">The <see cref="StreamingContext"/> sored for the object.</param>
        /// <remarks>
        /// <para class="body">You should not call this method as it is intended to be used for <b>serialization</b> purposes only.</para>
        /// </remarks>
        protected NumericGaugeToolTickmarksCollection(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            // Entries are read in whatever order the SerializationInfo holds them. Tickmarks are
            // added in enumeration order, so the list order follows the order in which
            // GetObjectData wrote them.
            SerializationInfoEnumerator siEnum = info.GetEnumerator();

            while (siEnum.MoveNext())
            {
                SerializationEntry entry = siEnum.Current;

                // Tickmark entries are recognised by their stored type rather than their name,
                // because GetObjectData names each one by its index ("0", "1", ...).
                if (entry.ObjectType == typeof(NumericGaugeToolTickmark) ||
                    entry.ObjectType.IsSubclassOf(typeof(NumericGaugeToolTickmark)))
                {
                    // found a serialized tickmark settingsobject so deserialize it and add it to the list

                    NumericGaugeToolTickmark activeAppearance = (NumericGaugeToolTickmark)Utils.DeserializeProperty(entry, typeof(NumericGaugeToolTickmark), null);
                    // Tickmarks added here are not subscribed to SubObjectPropChanged and not
                    // given an appearances collection. Only Add and Insert do that wiring.
                    if (activeAppearance != null)
                        this.InternalAdd(activeAppearance);
                }
                else
                {
                    switch (entry.Name)
                    {
                        case "Count":
                            // The saved count can only raise the capacity, never lower it.
                            // Starting from 8, a stored Count of 3 leaves 8, while 20 gives 20.
                            initialCapacity = Math.Max(initialCapacity, (int)Utils.DeserializeProperty(entry, typeof(int), initialCapacity));
                            break;

                        case "Tag":
                            this.DeserializeTag(entry);
                            break;

                        default:
                            break;
                    }
                }
            }
        }
        #endregion //Constructor for Serialization
        #endregion // Constructor

        #region Infrastructure

        # region GetObjectData

        /// <summary>
        /// Overridden. Used for serializing/deserializing the object.
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/></param>
        /// <param name="context"><see cref="StreamingContext"/></param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            // "Count" is written before the items, but the deserializing constructor does not
            // depend on the order. It only uses Count to size the capacity.
            Utils.SerializeProperty(info, "Count", this.Count);
            for (int i = 0; i < this.Count; i++)
            {
                NumericGaugeToolTickmark activeAppearance = this[i];
                // Each tickmark is keyed by its index string. The reader relies on the entry type,
                // not these names, to find them.
                Utils.SerializeProperty(info, i.ToString(), activeAppearance);
            }

            if (this.ShouldSerializeTag())
                Utils.SerializeProperty(info, "Tag", this.Tag);
        }

        #endregion //GetObjectData

        #region InitialCapacity

        /// <summary>
        /// Returns the hardcoded number by which the internal InnerList is expanded when EnsureLegalCapacity call is made.
        /// </summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        protected override int InitialCapacity
        {
            get { return this.initialCapacity; }
        }

        #endregion //InitialCapacity

        #region IsReadOnly

        [System.ComponentModel.Browsable(false), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        #endregion // IsReadOnly

        #region OnSubObjectPropChanged
        /// <summary>
        /// Notification that a <see cref="SubObjectBase"/> object contained in this collection has had one of its properties modified.
        /// </summary>
        /// <param name="propChange">Detailed information about the change that has occurred.</param>
        /// <remarks>
        /// <para class="body">This virtual method is called when a <see cref="SubObjectBase"/> object in the collection has notified us that one of its properties has changed.</para>
        /// </remarks>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Changes raised by a contained tickmark are forwarded as a TickmarkSettings change so
            // that listeners on the collection see them. Any other source falls through to the
            // base handling.
            NumericGaugeToolTickmark tickmarkSettings = propChange.Source as NumericGaugeToolTickmark;

            if (tickmarkSettings != null)
            {
                this.NotifyPropChange(NumericGaugeTickmarkPropertyIds.TickmarkSettings, propChange);
            }
            else
                base.OnSubObjectPropChanged(propChange);
        }
        #endregion // OnSubObjectPropChanged

        #region ShouldSerialize

        internal bool ShouldSerialize()
        {
            // An empty collection is still persisted if a Tag has been set.
            return this.Count > 0 || this.ShouldSerializeTag();
        }

        #endregion // ShouldSerialize

        #region VerifyCanAddTickmarkSettings

        private void VerifyCanAddTickmarkSettings(NumericGaugeToolTickmark tickmarkSettings)
        {
        }

        #endregion // VerifyCanAddTickmarkSettings

        #endregion // Infrastructure

        #region Properties

        #region Public Properties

        #region Item

        /// <summary>
        /// Returns the <see cref="NumericGaugeToolTickmark"/> at the specified index.
        /// </summary>
        public NumericGaugeToolTickmark this[int index]
        {
            // The cast assumes the list holds only NumericGaugeToolTickmark instances. The IList
            // paths pass null for any other type rather than a foreign object.
            get { return (NumericGaugeToolTickmark)this.List[index]; }

            set
            {
                // The replaced item is unhooked from change notification and appearances before
                // the slot is overwritten. The incoming value is then subscribed and given
                // appearances, and a change notification is raised.
                this.VerifyCanAddTickmarkSettings(value);

                NumericGaugeToolTickmark tickmarkSettings = (NumericGaugeToolTickmark)this.List[index];
                tickmarkSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                // Clean up appearance collection

                tickmarkSettings.InitializeAppearancesCollection(null);

                this.List[index] = value;

                if (null != value)
                {
                    value.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                    UltraRadialMenu radialMenu = this.RadialMenu;

                    if (null != radialMenu)
                        value.InitializeAppearancesCollection(radialMenu.Appearances);
                }

                this.NotifyPropChange(ToolPropertyIds.Tickmarks);
            }
        }

        #endregion //Item

        #region IList Implementation

        int IList.Add(object value)
        {
            // A value of another type becomes null through the "as" cast. Add then fails when it
            // subscribes to the null item's event.
            return this.Add(value as NumericGaugeToolTickmark);
        }

        void IList.Clear()
        {
            this.Clear();
        }

        bool IList.Contains(object value)
        {
            return this.Contains(value as NumericGaugeToolTickmark);
        }

        int IList.IndexOf(object value)
        {
            return this.IndexOf(value as NumericGaugeToolTickmark);
        }

        void IList.Insert(int index, object value)
        {
            this.Insert(index, value as NumericGaugeToolTickmark);
        }

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        bool IList.IsReadOnly
        {
            get { return this.IsReadOnly; }
        }

        void IList.Remove(object value)
        {
            this.Remove(value as NumericGaugeToolTickmark);
        }

        void IList.RemoveAt(int index)
        {
            this.RemoveAt(index);
        }

        object IList.this[int index]
        {
            get { return this[index]; }
            // Assigning an object of another type stores null in the slot.
            set { this[index] = value as NumericGaugeToolTickmark; }
        }

        #endregion //IList Implementation

        #region ICollection Implementation

        void ICollection.CopyTo(Array array, int index)
        {
            this.CopyTo(array, index);
        }

        int ICollection.Count
        {
            get { return this.Count; }
        }

        bool ICollection.IsSynchronized
        {
            get { return this.IsSynchronized; }
        }

        object ICollection.SyncRoot
        {
            get { return this.SyncRoot; }
        }
        #endregion //ICollection Implementation

        #region IEnumerable Implementation

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion //IEnumerable Implementation

        #region ISerializable Implementation

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }
        #endregion //ISerializable Implementation

        #endregion // Public Properties

        #region Private/Internal Properties

        #region ParentTool

        /// <summary>
        /// /// Returns the related property value 
        ///</summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public RadialMenuNumericGaugeTool ParentTool
        {
            get { return this.parentTool; }
        }
        #endregion //ParentTool

        #region RadialMenu

        /// <summary>
        /// Resolves the owning menu through the parent tool. It returns null when there is no
        /// parent tool or the tool is not yet on a menu.
        /// </summary>
        private UltraRadialMenu RadialMenu
        {
            get
            {
                RadialMenuTool parentTool = this.ParentTool;

                return null == parentTool ? null : parentTool.RadialMenu;
            }
        }
        #endregion // RadialMenu

        #endregion // Private/Internal Properties

        #endregion //Properties

        #region Methods
        #region Public Methods

        #region IndexOf

        /// <summary>
        /// Returns the index of the object in the collection.
        /// </summary>
        /// <param name="tickmarkSettings">The <see cref="NumericGaugeToolTickmark"/> instance for which to get the index.</param>
        /// <returns>An integer representing the index of the object in the collection. This is a zero based collection.</returns>
        /// <remarks>
        /// <para class="body">The IndexOf method returns the index of the specified instance in the collection.</para>
        /// <para class="note"><b>Note</b>: Because the collection is zero based, the index of an instance is one less than its position in the collection.</para>
        /// </remarks>
        public int IndexOf(NumericGaugeToolTickmark tickmarkSettings)
        {
            return this.List.IndexOf(tickmarkSettings);
        }

        #endregion //IndexOf

        #region Insert
        /// <summary>
        /// Inserts a <see cref="NumericGaugeToolTickmark"/> at a specified position in the collection.
        /// </summary>
        /// <param name="index">The position at which to insert the new object.</param>
        /// <param name="tickmarkSettings">The <see cref="NumericGaugeToolTickmark"/> object to be added.</param>
        /// <remarks>
        /// <para class="body">Note that the collection is zero based.</para>
        /// </remarks>
        public void Insert(int index, NumericGaugeToolTickmark tickmarkSettings)
        {
            this.VerifyCanAddTickmarkSettings(tickmarkSettings);

            this.InternalInsert(index, tickmarkSettings);
            // Subscribing after the insert means a failed insert never leaves a dangling handler.
            tickmarkSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            UltraRadialMenu radialMenu = this.RadialMenu;

            // Appearances are only linked when the collection is already attached to a menu.
            if (null != radialMenu)
                tickmarkSettings.InitializeAppearancesCollection(radialMenu.Appearances);

            // Insert and Remove report ToolPropertyIds.Tools, whereas Add and Clear report
            // ToolPropertyIds.Tickmarks.
            this.NotifyPropChange(ToolPropertyIds.Tools);
        }
        #endregion //Insert

        #region RemoveAt

        /// <summary>
        /// Removes the object at a specified position in the collection.
        /// </summary>
        /// <param name="index">The position of the <see cref="NumericGaugeToolTickmark"/> in the collection to be removed.</param>
        /// <remarks>
        /// <para class="body">The RemoveAt method removes the instance at a specified position in the collection. Note that the collection is zero based.</para>
        /// </remarks>
        public void RemoveAt(int index)
        {
            NumericGaugeToolTickmark numericGaugeToolTickmark = this[index];

            // Goes through Remove so that unhooking and cleanup of the appearances happen in one
            // place.
            this.Remove(numericGaugeToolTickmark);
        }

        #endregion //RemoveAt

        #endregion // Public Methods

        #region Internal and Private Methods

        #region IList<NumericGaugeToolTickmark> Members

        #region Add

        /// <summary>
        /// Adds an item to the collection.
        /// </summary>
        /// <param name="numericGaugeToolTickmark">The object to add to the collection.</param>
        /// <returns>An integer that specifies the index at which the numeric tool value has been added.</returns>
        /// <see cref="RadialMenuNumericGaugeTool.TickmarkSettings"/>
        public int Add(NumericGaugeToolTickmark numericGaugeToolTickmark)
        {
            this.VerifyCanAddTickmarkSettings(numericGaugeToolTickmark);

            int retVal = this.InternalAdd(numericGaugeToolTickmark);
            // Add adds the item to the list, subscribes it to change notification and, when the
            // collection is on a menu, links the menu's appearances. Passing null fails at this
            // subscription, after InternalAdd has already run.
            numericGaugeToolTickmark.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            UltraRadialMenu radialMenu = this.RadialMenu;

            if (null != radialMenu)
                numericGaugeToolTickmark.InitializeAppearancesCollection(radialMenu.Appearances);

            this.NotifyPropChange(ToolPropertyIds.Tickmarks);

            return retVal;
        }

        void ICollection<NumericGaugeToolTickmark>.Add(NumericGaugeToolTickmark item)
        {
            this.Add(item);
        }

        /// <summary>
        /// Creates and adds a new item to the list.
        /// </summary>
        /// <returns>The newly added <see cref="NumericGaugeToolTickmark"/>.</returns>
        /// <see cref="RadialMenuNumericGaugeTool.TickmarkSettings"/>
        public NumericGaugeToolTickmark Add(int value)
        {
            NumericGaugeToolTickmark tickmark = new NumericGaugeToolTickmark(value);

            this.Add(tickmark);

            return tickmark;
        }
        #endregion //Add

        #region Clear
        /// <summary>
        /// Removes all objects from the collection.
        /// </summary>
        public void Clear()
        {
            // Every item is unhooked before the list is emptied. Otherwise the removed tickmarks
            // would keep raising changes into this collection and keep their appearance links.
            foreach (NumericGaugeToolTickmark numericGaugeToolTickmark in this)
            {
                numericGaugeToolTickmark.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                // Clean up appearance collection

                numericGaugeToolTickmark.InitializeAppearancesCollection(null);
            }

            this.InternalClear();
            this.NotifyPropChange(ToolPropertyIds.Tickmarks);
        }
        #endregion //Clear

        #region Contains

        /// <summary>
        /// Determines whether the collection contains a specified value.
        /// </summary>
        /// <param name="item">The object to verify if in the collection.</param>
        /// <returns>True if the specified value is found, false otherwise.</returns>
        public bool Contains(NumericGaugeToolTickmark item)
        {
            return this.List.Contains(item);
        }
        #endregion //Contains

        #region CopyTo
        /// <summary>
        /// Copies the items to an array.
        /// </summary>
        /// <param name="array">The destination array to copy the items to.</param>
        /// <param name="arrayIndex">The zero based index in the destination array at which to begin copying.</param>
        public void CopyTo(NumericGaugeToolTickmark[] array, int arrayIndex)
        {
            this.List.CopyTo(array, arrayIndex);
        }

        #endregion //CopyTo

        #region Remove

        /// <summary>
        /// Removes the specified instnace from the collection.
        /// </summary>
        /// <param name="tickmarkSettings">A <see cref="NumericGaugeToolTickmark"/> object to be removed from the collection.</param>
        /// <returns>Always true.</returns>
        public bool Remove(NumericGaugeToolTickmark tickmarkSettings)
        {
            // Removal is performed before unhooking. A null argument fails when unsubscribing, and
            // the method returns true whether or not the item was present.
            this.InternalRemove(tickmarkSettings);
            tickmarkSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            // Clean up appearance collection

            tickmarkSettings.InitializeAppearancesCollection(null);

            this.NotifyPropChange(ToolPropertyIds.Tools);

            return true;
        }

        #endregion //Remove

        #region GetEnumerator (<NumericGaugeToolTickmark>)

        /// <summary>
        /// Returns an enumerator over the tickmarks in the collection.
        /// </summary>
        public IEnumerator<NumericGaugeToolTickmark> GetEnumerator()
        {
            // A lazy iterator over the inner list. Modifying the collection while enumerating is
            // not supported.
            foreach (NumericGaugeToolTickmark item in this.List)
                yield return item;
        }

        #endregion //GetEnumerator (<NumericGaugeToolTickmark>)

        #endregion //IList<NumericGaugeToolTickmark> Members

        #endregion // Internal and Private Methods

        #endregion // Methods
    }
}
