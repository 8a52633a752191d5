using System;
using System.Drawing;
using Infragistics.Win.UltraWinOfficeNavBar.UIElements;

namespace Infragistics.Win.UltraWinOfficeNavBar.Internal
{
    /// <summary>
    /// Moves an item by dragging it onto another: raises the drag and move events and
    /// repositions the item among the visible items.
    /// </summary>
    internal class DragManager : IDisposable
    {
        private readonly UltraOfficeNavBar navBar;
        private NavBarItem dragItem;

        internal DragManager(UltraOfficeNavBar navBar)
        {
            this.navBar = navBar;
        }

        internal bool IsDragging
        {
            get { return this.dragItem != null; }
        }

        internal void DragStart(NavBarItem item, Point location)
        {
            // A second start while one drag is running is ignored, so the first dragged item is
            // kept.
            if (item == null || this.IsDragging)
                return;
            DragItemStartEventArgs e = new DragItemStartEventArgs(item);
            this.navBar.EventManager.RaiseEvent(UltraOfficeNavBarEventIds.DragItemStart, e);
            // A cancelled start leaves no drag state, so later DragMove and DragEnd calls do
            // nothing.
            if (e.Cancel)
                return;
            this.dragItem = item;
            this.navBar.Cursor = System.Windows.Forms.Cursors.Hand;
        }

        internal void DragMove(Point location)
        {
            if (!this.IsDragging)
                return;
            // The cursor shows Hand only over an item that could take the drop, and No everywhere
            // else.
            this.navBar.Cursor = this.GetTarget(location) != null ? System.Windows.Forms.Cursors.Hand : System.Windows.Forms.Cursors.No;
        }

        /// <summary>Drops the dragged item on the item under the point (if any).</summary>
        internal void DragEnd(Point location)
        {
            NavBarItem item = this.dragItem;
            if (item == null)
                return;
            // Drag state and cursor are reset before any event is raised, so handlers see no drag
            // in progress.
            this.dragItem = null;
            this.navBar.Cursor = System.Windows.Forms.Cursors.Default;

            NavBarItem target = this.GetTarget(location);
            if (target == null)
            {
                this.navBar.EventManager.RaiseEvent(UltraOfficeNavBarEventIds.DragItemCancel, new DragItemCancelEventArgs(item));
                // A drop off any item raises only DragItemCancel, with no DragItemEnd.
                return;
            }

            if (target != item)
            {
                // The old index is read before the move, for ItemMoved.
                int oldIndex = item.VisibleIndex;
                int newIndex = target.VisibleIndex;
                ItemMovingEventArgs moving = new ItemMovingEventArgs(item, newIndex);
                this.navBar.EventManager.RaiseEvent(UltraOfficeNavBarEventIds.ItemMoving, moving);
                if (!moving.Cancel)
                {
                    item.VisibleIndex = newIndex;
                    this.navBar.EventManager.RaiseEvent(UltraOfficeNavBarEventIds.ItemMoved, new ItemMovedEventArgs(item, oldIndex));
                }
            }

            // This is raised after a drop on the item itself or a cancelled move too, and no move
            // events are raised in those cases.
            this.navBar.EventManager.RaiseEvent(UltraOfficeNavBarEventIds.DragItemEnd, new DragItemEndEventArgs(item));
        }

        private NavBarItem GetTarget(Point location)
        {
            UIElement element = this.navBar.UIElement.ElementFromPoint(location);
            // A hit on a child element still finds its item, through the NavBarItemUIElement
            // ancestor.
            NavBarItemUIElement itemElement = element as NavBarItemUIElement ?? (element == null ? null : element.GetAncestor(typeof(NavBarItemUIElement)) as NavBarItemUIElement);
            return itemElement == null ? null : itemElement.Item;
        }

        public void Dispose()
        {
            if (this.dragItem != null)
            {
                NavBarItem item = this.dragItem;
                // The field is cleared first, so a repeated Dispose raises nothing.
                this.dragItem = null;
                this.navBar.EventManager.RaiseEvent(UltraOfficeNavBarEventIds.DragItemCancel, new DragItemCancelEventArgs(item));
            }
        }
    }
}
