using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// The selected items of a carousel. The control's own instance holds the selection; other
    /// instances are proposals (the selection manager's initial selection, the collection an
    /// <see cref="ItemSelectionChangingEventArgs"/> offers).
    /// </summary>
    public class UltraCarouselSelectedItemsCollection : SubObjectsCollectionBase, IEnumerable<CarouselItem>
    {
        private readonly UltraCarousel carousel;
        private readonly bool isMainControlInstance;
        private bool isDirty;

        internal UltraCarouselSelectedItemsCollection(UltraCarousel carousel, bool isMainControlInstance)
        {
            this.carousel = carousel;
            this.isMainControlInstance = isMainControlInstance;
        }

        /// <summary>The carousel whose items these are.</summary>
        public UltraCarousel Carousel
        {
            get { return this.carousel; }
        }

        /// <summary>The item at the index.</summary>
        public CarouselItem this[int index]
        {
            get { return (CarouselItem)this.GetItem(index); }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        protected override int InitialCapacity
        {
            get { return 4; }
        }

        internal bool IsMainControlInstance
        {
            get { return this.isMainControlInstance; }
        }

        /// <summary>Set when items were added to or removed from the carousel; the next read drops the items that left it.</summary>
        internal bool IsDirty
        {
            get { return this.isDirty; }
            set { this.isDirty = value; }
        }

        /// <summary>Adds the item (an item already selected is not added twice).</summary>
        public void Add(CarouselItem item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            if (this.Contains(item))
                return;
            this.List.Add(item);
            this.NotifyPropChange(PropertyIds.SelectedItems);
        }

        public void Remove(CarouselItem item)
        {
            if (!this.Contains(item))
                return;
            this.List.Remove(item);
            this.NotifyPropChange(PropertyIds.SelectedItems);
        }

        public void Clear()
        {
            if (this.Count == 0)
                return;
            this.List.Clear();
            this.NotifyPropChange(PropertyIds.SelectedItems);
        }

        public bool Contains(CarouselItem item)
        {
            return base.Contains(item);
        }

        /// <summary>Takes the items of the other collection (in its order).</summary>
        internal void InitializeFrom(UltraCarouselSelectedItemsCollection source)
        {
            this.List.Clear();
            if (source != null)
                this.List.AddRange(source.List);
            this.NotifyPropChange(PropertyIds.SelectedItems);
        }

        /// <summary>Drops the items that are no longer in the carousel's items.</summary>
        internal void VerifyCollection()
        {
            if (!this.isDirty)
                return;
            this.isDirty = false;

            bool changed = false;
            for (int i = this.List.Count - 1; i >= 0; i--)
            {
                CarouselItem item = (CarouselItem)this.List[i];
                if (item.ParentCollection == null || item.ParentCollection.Control != this.carousel)
                {
                    this.List.RemoveAt(i);
                    changed = true;
                }
            }

            if (changed)
                this.NotifyPropChange(PropertyIds.SelectedItems);
        }

        /// <summary>The items ordered by their visible index (as the carousel shows them).</summary>
        internal List<CarouselItem> GetSortedItems()
        {
            List<CarouselItem> items = new List<CarouselItem>(this);
            items.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
            return items;
        }

        // Adding and removing only passes on that the selection changed.
        protected override void NotifyPropChange(object propId, PropChangeInfo trigger)
        {
            base.NotifyPropChange(propId is PropertyIds ? propId : PropertyIds.SelectedItems, trigger);
        }

        IEnumerator<CarouselItem> IEnumerable<CarouselItem>.GetEnumerator()
        {
            foreach (CarouselItem item in this.List)
                yield return item;
        }
    }
}
