// Stand-in for the suite's selection contracts (Infragistics.Shared.ISelectableItem and
// Infragistics.Win.ISelectionManager, ISelectionStrategy, ISelectionStrategyFilter) and the tool tip item
// contract (IToolTipItem, ToolTipInfo). The controls implement them; the element tree hands them on.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Shared
{
	/// <summary>An item that can be selected, dragged and tabbed to.</summary>
	public interface ISelectableItem
	{
		bool IsSelectable { get; }
		bool IsSelected { get; }
		bool IsDraggable { get; }
		bool IsTabStop { get; }
	}
}

namespace Infragistics.Win
{
	/// <summary>How a control's items are selected by mouse and keys.</summary>
	public interface ISelectionStrategy
	{
		bool CanItemBeNavigatedTo(ISelectableItem selectableItem, bool shiftKeyDown, bool ctlKeyDown);
		bool IsMultiSelect { get; }
		bool IsSingleSelect { get; }
		void OnCancelMode();
		bool OnMouseMessage(ISelectableItem item, ref MouseMessageInfo msg);
		bool ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control);
		bool ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control, bool forceToggle);
	}

	/// <summary>Picks the selection strategy for an item.</summary>
	public interface ISelectionStrategyFilter
	{
		ISelectionStrategy GetSelectionStrategy(ISelectableItem item);
	}

	/// <summary>A control that selects its items for a selection strategy.</summary>
	public interface ISelectionManager
	{
		bool ActivateItem(ISelectableItem item);
		void ClearInitialSelection();
		void DoDragScrollHorizontal(int timerInterval);
		void DoDragScrollVertical(int timerInterval);
		bool DoesDragNeedScrollHorizontal(Point mouseLocation, ref int timerInterval);
		bool DoesDragNeedScrollVertical(Point mouseLocation, ref int timerInterval);
		void EnterSnakingMode(ISelectableItem item);
		Control GetControl();
		ISelectableItem GetPivotItem(ISelectableItem item);
		ISelectionStrategy GetSelectionStrategy(ISelectableItem item);
		bool IsItemSelectableWithCurrentSelection(ISelectableItem item);
		bool IsMaxSelectedItemsExceeded(ISelectableItem item);
		ISelectableItem ItemNearestPoint(Point point, ISelectableItem item);
		void OnDragEnd(bool cancelled);
		void OnDragMove(ref MouseMessageInfo msgInfo);
		bool OnDragStart(ISelectableItem item, Point mousePosition);
		void OnMouseUp(ref MouseMessageInfo msginfo);
		bool SelectItem(ISelectableItem item, bool forceToggle);
		bool SelectRange(ISelectableItem item, bool forceToggle);
		void SetInitialSelection(ISelectableItem item);
		void SetPivotItem(ISelectableItem item, bool isRangeSelect);
		void TranslateItem(ref ISelectableItem item);
		bool UnselectItem(ISelectableItem item, bool forceToggle);
		bool UnselectRange(ISelectableItem item, bool forceToggle);
	}

	/// <summary>What a tool tip shows for an element: its text and title, and the object it is about.</summary>
	public class ToolTipInfo
	{
		public ToolTipInfo()
		{
		}

		public ToolTipInfo(string toolTipText)
		{
			this.ToolTipText = toolTipText;
		}

		/// <summary>A tip shown at the point (in the control's coordinates).</summary>
		public ToolTipInfo(Point location)
		{
			this.Location = location;
		}

		public Point Location { get; set; }

		public string ToolTipText { get; set; }
		public string ToolTipTitle { get; set; }
		public object DataContext { get; set; }
		public int Index { get; set; }
		public Type Type { get; set; }
		public bool Enabled { get; set; }
		public int AutoPopDelay { get; set; }
		/// <summary>The widest the tip grows before its text wraps (0 for no limit).</summary>
		public int MaxWidth { get; set; }
	}

	/// <summary>An element that stands for a design-time item (the tiles' text and image elements look for it on their parent).</summary>
	public interface IDesignerElement
	{
	}

	/// <summary>An element that shows a tool tip.</summary>
	public interface IToolTipItem
	{
		ToolTipInfo GetToolTipInfo(Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault);
	}
}
