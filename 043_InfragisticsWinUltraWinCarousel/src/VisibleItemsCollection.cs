using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// The carousel's visible items in the order of its <see cref="UltraCarousel.Items"/>. It is rebuilt
    /// when dirty, and the rebuild gives each item its visible index (-1 for a hidden item).
    /// </summary>
    internal class VisibleItemsCollection : IEnumerable<CarouselItem>
    {
        private readonly UltraCarousel carousel;
        private readonly List<CarouselItem> items = new List<CarouselItem>();
        private bool isDirty = true;
        private bool verifying;

        internal VisibleItemsCollection(UltraCarousel carousel)
        {
            this.carousel = carousel;
        }

        internal bool IsDirty
        {
            get { return this.isDirty; }
            set { this.isDirty = value; }
        }

        /// <summary>
        /// None of these members rebuild the list; they read it as last built, so VerifyCollection
        /// must run first when it may be dirty.
        /// </summary>
        internal int Count
        {
            get { return this.items.Count; }
        }

        internal CarouselItem this[int index]
        {
            get { return this.items[index]; }
        }

        internal CarouselItem First
        {
            get { return this.items.Count > 0 ? this.items[0] : null; }
        }

        internal CarouselItem Last
        {
            get { return this.items.Count > 0 ? this.items[this.items.Count - 1] : null; }
        }

        internal int IndexOf(CarouselItem item)
        {
            return item == null ? -1 : this.items.IndexOf(item);
        }

        internal void VerifyCollection()
        {
            // The verifying flag makes a call made during the rebuild return at once, with the
            // list as it stands.
            if (!this.isDirty || this.verifying)
                return;

            this.verifying = true;
            try
            {
                // The flag is cleared before rebuilding, so anything that marks the collection
                // dirty during the rebuild causes another rebuild next time.
                this.isDirty = false;
                this.items.Clear();

                foreach (CarouselItem item in this.carousel.Items)
                {
                    if (item.Visible)
                    {
                        // Visible indexes run from 0 to Count - 1 in Items order, with no gaps.
                        item.SetVisibleIndex(this.items.Count);
                        this.items.Add(item);
                    }
                    else
                        item.SetVisibleIndex(-1);
                }

                // The virtual positions of the items follow their visible indexes.
                this.carousel.SafeDirtyVirtualPath();
            }
            finally
            {
                this.verifying = false;
            }
        }

        public IEnumerator<CarouselItem> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
