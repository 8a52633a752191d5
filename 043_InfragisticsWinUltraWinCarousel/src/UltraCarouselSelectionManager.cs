using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// Changes the carousel's selection: it builds the proposed selection, raises ItemSelectionChanging
    /// (a handler may cancel it, or change the proposal), takes it and raises ItemSelectionChanged.
    /// The select and deselect methods return true when the change was cancelled.
    /// </summary>
    internal class UltraCarouselSelectionManager
    {
        private readonly UltraCarousel carousel;
        private UltraCarouselSelectedItemsCollection initialSelection;
        private CarouselItem pivotItem;
        private ISelectionStrategy selectionStrategy;

        internal UltraCarouselSelectionManager(UltraCarousel carousel)
        {
            this.carousel = carousel;
        }

        /// <summary>The item a range selection starts from.</summary>
        internal CarouselItem PivotItem
        {
            get { return this.pivotItem; }
            set { this.pivotItem = value; }
        }

        /// <summary>The selection when a drag selection started.</summary>
        internal UltraCarouselSelectedItemsCollection InitialSelection
        {
            get
            {
                // Created on first use and then kept.
                if (this.initialSelection == null)
                    this.initialSelection = new UltraCarouselSelectedItemsCollection(this.carousel, false);
                return this.initialSelection;
            }
        }

        /// <summary>The area a drag may move in without scrolling the carousel.</summary>
        internal Rectangle NoDragScrollArea
        {
            get
            {
                UIElement element = this.carousel.UIElement;
                Rectangle rect = element != null ? element.RectInsideBorders : this.carousel.ClientRectangle;
                // Leaves an 8-pixel margin on each side: a 200 by 100 area gives 184 by 84 at (8,
                // 8).
                rect.Inflate(-8, -8);
                return rect;
            }
        }

        /// <summary>The strategy for the carousel's selection type (single or extended).</summary>
        internal ISelectionStrategy SelectionStrategy
        {
            get
            {
                bool multi = this.carousel.SelectionTypeResolved == SelectionType.Extended;
                // The strategy is rebuilt whenever the resolved selection type switches to or from
                // Extended. Single and None both get the single-select strategy.
                if (this.selectionStrategy == null || this.selectionStrategy.IsMultiSelect != multi)
                    this.selectionStrategy = new Strategy(this.carousel, multi);
                return this.selectionStrategy;
            }
        }

        /// <summary>The further the mouse is outside the no-scroll area, the faster the drag scrolls (10 to 100 ms).</summary>
        internal int GetDragScrollTimerInterval(Orientation orientation, int distance)
        {
            // Each pixel of distance takes 3 ms off, from 100 ms at the edge down to the 10 ms
            // floor at 30 pixels. A negative distance counts as 0. Example: 10 pixels gives 70 ms.
            return Math.Max(10, 100 - Math.Max(0, distance) * 3);
        }

        internal bool CanSelectItem(CarouselItem item)
        {
            // False for a null item, when the selection type resolves to None, or when the item is
            // not selectable.
            return item != null
                && this.carousel.SelectionTypeResolved != SelectionType.None
                && ((ISelectableItem)item).IsSelectable;
        }

        internal bool SelectItem(CarouselItem item, bool clearExisting, bool fireEvents)
        {
            if (!this.CanSelectItem(item))
                return true;

            // Single selection always starts from an empty proposal, so the item replaces any
            // existing selection.
            UltraCarouselSelectedItemsCollection proposed = this.CreateProposal(clearExisting || this.carousel.SelectionTypeResolved == SelectionType.Single);
            proposed.Add(item);
            // The pivot moves only when there is none yet or the selection was cleared, so adding
            // an item keeps the range anchor.
            if (this.pivotItem == null || clearExisting)
                this.pivotItem = item;
            return this.Commit(proposed, fireEvents);
        }

        internal bool DeselectItem(CarouselItem item, bool clearExisting)
        {
            if (item == null)
                return true;

            // Unlike selecting, this always raises the events and does not check the selection
            // type.
            UltraCarouselSelectedItemsCollection proposed = this.CreateProposal(clearExisting);
            proposed.Remove(item);
            return this.Commit(proposed, true);
        }

        /// <summary>Selects (or, with deselect, unselects) the items from the pivot item to the item.</summary>
        internal bool SelectRange(CarouselItem item, bool clearExisting, bool deselect, bool fireEvents)
        {
            if (!this.CanSelectItem(item))
                return true;

            // A missing or hidden pivot (visible index -1) makes the range just the item itself.
            // The range includes both ends.
            CarouselItem pivot = this.pivotItem != null && this.pivotItem.VisibleIndex >= 0 ? this.pivotItem : item;
            int from = Math.Min(pivot.VisibleIndex, item.VisibleIndex);
            int to = Math.Max(pivot.VisibleIndex, item.VisibleIndex);

            // Deselecting never clears the current selection first.
            UltraCarouselSelectedItemsCollection proposed = this.CreateProposal(clearExisting && !deselect);
            VisibleItemsCollection visibleItems = this.carousel.VisibleItems;
            // Starting at 0 and stopping at Count keeps a -1 or stale index inside the list.
            for (int i = Math.Max(0, from); i <= to && i < visibleItems.Count; i++)
            {
                CarouselItem rangeItem = visibleItems[i];
                if (deselect)
                    proposed.Remove(rangeItem);
                else if (((ISelectableItem)rangeItem).IsSelectable)
                    proposed.Add(rangeItem);
            }
            return this.Commit(proposed, fireEvents);
        }

        private UltraCarouselSelectedItemsCollection CreateProposal(bool empty)
        {
            // Builds a new collection, filled from the current selection unless empty is true.
            UltraCarouselSelectedItemsCollection proposed = new UltraCarouselSelectedItemsCollection(this.carousel, false);
            if (!empty)
                proposed.InitializeFrom(this.carousel.SelectedItems);
            return proposed;
        }

        private bool Commit(UltraCarouselSelectedItemsCollection proposed, bool fireEvents)
        {
            UltraCarouselSelectedItemsCollection selected = this.carousel.SelectedItems;
            if (SameItems(proposed, selected))
                return false;

            if (fireEvents)
            {
                ItemSelectionChangingEventArgs changing = new ItemSelectionChangingEventArgs(proposed);
                this.carousel.RaiseEvent(UltraCarouselEventIds.ItemSelectionChanging, changing);
                if (changing.Cancel)
                    return true;
                // A handler may replace the proposal; whatever is in its SelectedItems is what
                // gets applied.
                proposed = changing.SelectedItems;
            }

            // The old items are captured before InitializeFrom overwrites the selection, so items
            // leaving and items joining are both redrawn.
            List<CarouselItem> changed = new List<CarouselItem>(selected.GetSortedItems());
            selected.InitializeFrom(proposed);
            changed.AddRange(selected);
            foreach (CarouselItem item in changed)
                item.SafeDirtyUIElement();

            // Listeners are notified before ItemSelectionChanged is raised.
            this.carousel.NotifySelectionChanged();

            if (fireEvents)
                this.carousel.RaiseEvent(UltraCarouselEventIds.ItemSelectionChanged, new ItemSelectionChangedEventArgs(this.carousel));
            return false;
        }

        private static bool SameItems(UltraCarouselSelectedItemsCollection a, UltraCarouselSelectedItemsCollection b)
        {
            // The comparison ignores order: both need the same count, and every item of a must be
            // found in b.
            if (a.Count != b.Count)
                return false;
            foreach (CarouselItem item in (IEnumerable<CarouselItem>)a)
                if (!b.Contains(item))
                    return false;
            return true;
        }

        /// <summary>The mouse and keyboard rules of single and extended selection.</summary>
        private sealed class Strategy : ISelectionStrategy
        {
            private readonly UltraCarousel carousel;
            private readonly bool multi;

            internal Strategy(UltraCarousel carousel, bool multi)
            {
                this.carousel = carousel;
                this.multi = multi;
            }

            public bool IsMultiSelect { get { return this.multi; } }

            public bool IsSingleSelect { get { return !this.multi; } }

            public bool CanItemBeNavigatedTo(ISelectableItem selectableItem, bool shiftKeyDown, bool ctlKeyDown)
            {
                // Shift and Control don't affect navigation; any selectable item may be reached.
                return selectableItem != null && selectableItem.IsSelectable;
            }

            public void OnCancelMode()
            {
            }

            public bool OnMouseMessage(ISelectableItem item, ref MouseMessageInfo msg)
            {
                // Only the left button selects. Modifier keys are read from the current keyboard
                // state.
                if (msg.Button != MouseButtons.Left)
                    return false;
                return this.ProcessKeyBoardItem(item, (Control.ModifierKeys & Keys.Shift) != 0, (Control.ModifierKeys & Keys.Control) != 0);
            }

            public bool ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control)
            {
                return this.ProcessKeyBoardItem(item, shift, control, false);
            }

            /// <summary>
            /// Returns true unless the change was cancelled or the item can't be selected.
            /// </summary>
            public bool ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control, bool forceToggle)
            {
                CarouselItem carouselItem = item as CarouselItem;
                if (carouselItem == null)
                    return false;
                UltraCarouselSelectionManager manager = this.carousel.SelectionManager;
                if (!this.multi)
                    return manager.SelectItem(carouselItem, true, true) == false;
                if (shift)
                    return manager.SelectRange(carouselItem, !control, false, true) == false;
                if (control || forceToggle)
                {
                    bool cancelled = carouselItem.IsSelected
                        ? manager.DeselectItem(carouselItem, false)
                        : manager.SelectItem(carouselItem, false, true);
                    // The pivot follows a toggle only when the change went through.
                    if (!cancelled)
                        manager.PivotItem = carouselItem;
                    return !cancelled;
                }
                // A plain click selects only this item.
                return manager.SelectItem(carouselItem, true, true) == false;
            }
        }
    }
}
