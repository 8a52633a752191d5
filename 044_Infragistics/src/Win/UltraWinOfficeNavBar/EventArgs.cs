using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinOfficeNavBar
{
    /// <summary>Names the item an event is about.</summary>
    public class NavBarItemEventArgs : EventArgs
    {
        private readonly NavBarItem item;

        /// <summary>
        /// The item is stored as given and never checked, so Item may be null.
        /// </summary>
        public NavBarItemEventArgs(NavBarItem item)
        {
            this.item = item;
        }

        public NavBarItem Item
        {
            get { return this.item; }
        }
    }

    /// <summary>Names the item a cancelable event is about.</summary>
    public class NavBarItemCancelEventArgs : CancelEventArgs
    {
        private readonly NavBarItem item;

        public NavBarItemCancelEventArgs(NavBarItem item)
        {
            this.item = item;
        }

        public NavBarItem Item
        {
            get { return this.item; }
        }
    }

    /// <summary>For <see cref="UltraOfficeNavBar.ItemClicked"/>.</summary>
    public class ItemClickedEventArgs : NavBarItemEventArgs
    {
        /// <summary>
        /// Carries only the item; handlers cannot cancel the click through these args.
        /// </summary>
        public ItemClickedEventArgs(NavBarItem item) : base(item) { }
    }

    /// <summary>For <see cref="UltraOfficeNavBar.ItemContextMenuInitializing"/>: the menu to fill; cancel to show none.</summary>
    public class ItemContextMenuEventArgs : NavBarItemCancelEventArgs
    {
        private readonly ContextMenu menu;

        /// <summary>
        /// The menu is passed in by the caller, and handlers add their entries to that same
        /// instance. Only the reference is read-only.
        /// </summary>
        public ItemContextMenuEventArgs(NavBarItem item, ContextMenu menu) : base(item)
        {
            this.menu = menu;
        }

        public ContextMenu Menu
        {
            get { return this.menu; }
        }
    }

    /// <summary>For the overflow menu's event: the menu to fill; cancel to show none.</summary>
    public class OverflowMenuEventArgs : CancelEventArgs
    {
        private readonly ContextMenu menu;

        /// <summary>
        /// Setting Cancel leaves the passed menu unshown, whatever entries handlers have added.
        /// </summary>
        public OverflowMenuEventArgs(ContextMenu menu)
        {
            this.menu = menu;
        }

        public ContextMenu Menu
        {
            get { return this.menu; }
        }
    }

    /// <summary>For <see cref="UltraOfficeNavBar.PeekButtonClicked"/>.</summary>
    public class PeekButtonClickedEventArgs : NavBarItemEventArgs
    {
        private readonly EditorButtonEventArgs buttonEventArgs;

        public PeekButtonClickedEventArgs(NavBarItem item, EditorButtonEventArgs buttonEventArgs) : base(item)
        {
            this.buttonEventArgs = buttonEventArgs;
        }

        /// <summary>The caption button that was clicked.</summary>
        public EditorButton Button
        {
            // This is null when no editor button args were passed, rather than throwing.
            get { return this.buttonEventArgs == null ? null : this.buttonEventArgs.Button; }
        }

        /// <summary>Set to close the peek after the event.</summary>
        public bool ClosePeek { get; set; }
    }

    /// <summary>For <see cref="UltraOfficeNavBar.PeekOpening"/>: the content to show (the item's by default); cancel to show none.</summary>
    public class PeekOpeningEventArgs : NavBarItemCancelEventArgs
    {
        public PeekOpeningEventArgs(NavBarItem item) : base(item)
        {
            // The content is preset from the item, or null when there is no item. A handler may
            // replace it or set it to null before the peek opens.
            this.PeekContent = item == null ? null : item.PeekContent;
        }

        /// <summary>
        /// This setter exists so a handler can substitute its own control for the item's peek
        /// content.
        /// </summary>
        public Control PeekContent { get; set; }
    }

    /// <summary>For <see cref="UltraOfficeNavBar.PeekOpened"/>.</summary>
    public class PeekOpenedEventArgs : NavBarItemEventArgs
    {
        private readonly Control peekContent;

        public PeekOpenedEventArgs(NavBarItem item, Control peekContent) : base(item)
        {
            this.peekContent = peekContent;
        }

        public Control PeekContent
        {
            get { return this.peekContent; }
        }
    }

    /// <summary>For <see cref="UltraOfficeNavBar.PeekClosed"/>.</summary>
    public class PeekClosedEventArgs : PeekOpenedEventArgs
    {
        /// <summary>
        /// This reuses the opened args, so PeekContent is the control that was shown.
        /// </summary>
        public PeekClosedEventArgs(NavBarItem item, Control peekContent) : base(item, peekContent) { }
    }

    /// <summary>For <see cref="UltraOfficeNavBar.SelectedItemChanging"/>; cancel to keep the selection.</summary>
    public class SelectedItemChangingEventArgs : NavBarItemCancelEventArgs
    {
        public SelectedItemChangingEventArgs(NavBarItem newSelectedItem) : base(newSelectedItem) { }

        public NavBarItem NewSelectedItem
        {
            // This is the same object as Item, exposed under a name that says it is the item about
            // to become selected.
            get { return this.Item; }
        }
    }

    /// <summary>For <see cref="UltraOfficeNavBar.SelectedItemChanged"/>.</summary>
    public class SelectedItemChangedEventArgs : EventArgs
    {
        private readonly NavBarItem previousSelectedItem;
        private readonly NavBarItem selectedItem;

        /// <summary>
        /// Either item may be null, for instance when there was no selection before or none after.
        /// </summary>
        public SelectedItemChangedEventArgs(NavBarItem previousSelectedItem, NavBarItem selectedItem)
        {
            this.previousSelectedItem = previousSelectedItem;
            this.selectedItem = selectedItem;
        }

        public NavBarItem PreviousSelectedItem
        {
            get { return this.previousSelectedItem; }
        }

        public NavBarItem SelectedItem
        {
            get { return this.selectedItem; }
        }
    }

    /// <summary>For <see cref="UltraOfficeNavBar.CustomizationDialogDisplaying"/>: what the dialog will allow; cancel to show none.</summary>
    public class CustomizationDialogDisplayingEventArgs : CancelEventArgs
    {
        public CustomizationDialogDisplayingEventArgs(bool allowChangeMaxVisibleItems, bool allowChangeDisplayStyle,
            CustomizationDisplayStyleFlags possibleDisplayStyleValues, bool allowReorder, bool useCustomFormBorders)
        {
            this.AllowChangeMaxVisbleItems = allowChangeMaxVisibleItems;
            this.AllowChangeDisplayStyle = allowChangeDisplayStyle;
            this.PossibleDisplayStyleValues = possibleDisplayStyleValues;
            this.AllowReorder = allowReorder;
            this.UseCustomFormBorders = useCustomFormBorders;
        }

        public bool AllowChangeMaxVisbleItems { get; set; }

        public bool AllowChangeDisplayStyle { get; set; }

        public CustomizationDisplayStyleFlags PossibleDisplayStyleValues { get; set; }

        public bool AllowReorder { get; set; }

        public bool UseCustomFormBorders { get; set; }
    }

    /// <summary>For <see cref="UltraOfficeNavBar.CustomizationDialogClosed"/>.</summary>
    public class CustomizationDialogClosedEventArgs : EventArgs
    {
    }

    /// <summary>For <see cref="UltraOfficeNavBar.DragItemStart"/>; cancel to keep the item in place.</summary>
    public class DragItemStartEventArgs : NavBarItemCancelEventArgs
    {
        public DragItemStartEventArgs(NavBarItem item) : base(item) { }
    }

    /// <summary>For <see cref="UltraOfficeNavBar.DragItemEnd"/>.</summary>
    public class DragItemEndEventArgs : NavBarItemEventArgs
    {
        public DragItemEndEventArgs(NavBarItem item) : base(item) { }
    }

    /// <summary>For <see cref="UltraOfficeNavBar.DragItemCancel"/>.</summary>
    public class DragItemCancelEventArgs : NavBarItemEventArgs
    {
        public DragItemCancelEventArgs(NavBarItem item) : base(item) { }
    }

    /// <summary>For <see cref="UltraOfficeNavBar.ItemMoving"/>: the item and where it is going; cancel to keep it.</summary>
    public class ItemMovingEventArgs : NavBarItemCancelEventArgs
    {
        private readonly int newVisibleIndex;

        public ItemMovingEventArgs(NavBarItem item, int newVisibleIndex) : base(item)
        {
            // When raised by DragManager, this is the drop target's visible index, taken before
            // any move.
            this.newVisibleIndex = newVisibleIndex;
        }

        public int NewVisibleIndex
        {
            get { return this.newVisibleIndex; }
        }
    }

    /// <summary>For <see cref="UltraOfficeNavBar.ItemMoved"/>.</summary>
    public class ItemMovedEventArgs : NavBarItemEventArgs
    {
        private readonly int oldVisibleIndex;

        public ItemMovedEventArgs(NavBarItem item, int oldVisibleIndex) : base(item)
        {
            // This is the index before the move. Item.VisibleIndex already holds the new one when
            // the event is raised.
            this.oldVisibleIndex = oldVisibleIndex;
        }

        public int OldVisibleIndex
        {
            get { return this.oldVisibleIndex; }
        }
    }
}
