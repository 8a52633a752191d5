/*
 * Applies tile selection for the control. A right-button press that reaches the selection strategy
 * records a pending item. A mouse up or a press-and-hold release then toggles that item through
 * ApplySelectionChange. ApplySelectionChange enforces the resolved selection mode, moves keyboard
 * focus, updates SelectedTiles and shows or hides the application bar. Also provides the tile
 * selection strategy, created on first use, and a comparer that orders tiles by group and then by
 * position.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UIActionNotification;

#endregion //Using directives

namespace Infragistics.Win.UltraWinLiveTileView.Internal
{
	internal class SelectionManager : IDisposable
	{

		#region Members

		private UltraLiveTileView control;
		/// <summary>
		/// Set on a right-button press when no drag is in progress; cleared on Dispose.
		/// </summary>
		private TileBase lastTileHit;
		private TileSelectionStrategy tileStrategy;
		/// <summary>
		/// Item waiting for the next mouse up or press-and-hold release to be toggled.
		/// </summary>
		private ISelectableItem pendingSelection;

		#endregion //Membrs

		#region SelectedTileComparer

		/// <summary>
		/// Orders tiles by group index and then by tile index. Example: a tile in group 0 at index
		/// 5 sorts before one in group 1 at index 0. Null tiles or tiles without a group compare as
		/// equal.
		/// </summary>
		internal class SelectedTileComparer : IComparer<TileBase>
		{
			#region IComparer<TileBase> Members
			// placed the left tile first if sorting a group
			int IComparer<TileBase>.Compare(TileBase x, TileBase y)
			{
				if (x == null || y == null)
					return 0;

				TileGroup group1 = x.Group;
				TileGroup group2 = y.Group;

				if (group1 == null || group2 == null)
					return 0;

				int index1 = group1.Index;
				int index2 = group2.Index;

				if (index1 != index2)
					return index1 < index2 ? -1 : 1;

				index1 = x.Index;
				index2 = y.Index;

				return index1 == index2 ? 0 : (index1 < index2 ? -1 : 1);
			}

			#endregion IComparer<TileBase> Members
		}

		#endregion // SelectedTileComparer

		#region Constructor

		internal SelectionManager(UltraLiveTileView control)
		{
			this.control = control;
			this.HookEvents(true);
		}

		#endregion //Constructor

		#region HookEvents
		
		/// <summary>
		/// Same pattern as in ScrollManager: unhook everything first, then hook only when asked.
		/// </summary>
		private void HookEvents(bool hook)
		{
			GestureManager gestureManager = this.control.GestureManager;
			PressAndHoldReleasedHandler pressAndHoldReleased = new PressAndHoldReleasedHandler(this.OnPressAndHoldReleased);
			MouseEventHandler mouseDownHandler = new MouseEventHandler(this.OnMouseDown);
			MouseEventHandler mouseUpHandler = new MouseEventHandler(this.OnMouseUp);

			// unhook
			this.control.MouseDown -= mouseDownHandler;
			this.control.MouseUp -= mouseUpHandler;
			gestureManager.PressAndHoldReleased -= pressAndHoldReleased;

			// hook
			if (hook)
			{
				this.control.MouseDown += mouseDownHandler;
				this.control.MouseUp += mouseUpHandler;
				gestureManager.PressAndHoldReleased += pressAndHoldReleased;
			}
		}
		#endregion //HookEvents

		#region OnMouseDown
		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && !this.control.DragManager.IsDragging())
			{
				this.lastTileHit = this.control.TileFromPoint(e.Location);
			}
		}
		#endregion //OnMouseDown

		#region OnMouseUp

		/// <summary>
		/// Runs for every button, but does nothing unless an item is pending.
		/// </summary>
		private void OnMouseUp(object sender, MouseEventArgs e)
		{
			this.SelectPending(UIAction.SelectWithLMB);
		}
		#endregion //OnMouseUp

		#region OnPressAndHoldReleased
		private void OnPressAndHoldReleased(GestureManager sender, PressAndHoldReleasedEventArgs e)
		{
			// Replaces any pending item with the tile under the release point. If no tile is
			// there, nothing gets selected.
			this.pendingSelection = this.control.TileFromPoint(e.Location);
			this.SelectPending(UIAction.PressAndHold);
		}
		#endregion //OnPressAndHoldReleased

		#region SelectPending
		/// <summary>
		/// The field is cleared before applying so a re-entrant event cannot apply it twice. The
		/// item's current state is inverted, so a selected tile is deselected.
		/// </summary>
		private void SelectPending(UIAction action)
		{
			if (this.pendingSelection != null)
			{
				ISelectableItem item = this.pendingSelection;
				this.pendingSelection = null;
				ISelectionManager selectionManager = this.control as ISelectionManager;
				this.ApplySelectionChange(item, !item.IsSelected, action);
			}
		}
		#endregion //SelectPending

		#region DirtyView
		private void DirtyView()
		{
			this.control.DirtyView(true, false);
		}
		#endregion //DirtyView

		// SelectionStrategy 

		#region TileStrategy
		private TileSelectionStrategy TileStrategy
		{
			get
			{
				if (this.tileStrategy == null)
					this.tileStrategy = new TileSelectionStrategy(this.control);

				return this.tileStrategy;
			}
		}
		#endregion //TileStrategy

		#region GetSelectionStrategy
		/// <summary>
		/// Only tiles get a strategy; any other item gets null.
		/// </summary>
		internal SelectionStrategy GetSelectionStrategy(ISelectableItem item)
		{
			if (item is TileBase)
				return this.TileStrategy;

			return null;
		}
		#endregion //GetSelectionStrategy

		#region IsItemSelectableWithCurrentSelection
		/// <summary>
		/// Only tiles can be selectable; groups and other items always return false. Example for
		/// ExtendedWithinGroup: with a tile from group A selected, another group A tile returns
		/// true and a group B tile returns false.
		/// </summary>
		internal bool IsItemSelectableWithCurrentSelection(ISelectableItem item)
		{
			TileBase tile = item as TileBase;
			TileGroup group = tile == null ? item as TileGroup : null;

			bool retval = false;
			if (tile != null)
			{
				switch (this.control.TileSelectionResolved)
				{
					case TileSelection.None:
						retval = false;
						break;
					case TileSelection.Single:
						retval = true;
						break;
					case TileSelection.Extended:
						retval = true;
						break;
					case TileSelection.ExtendedWithinGroup:
						// allow it if no tiles are selected or the tile is in the same group
						retval = this.control.SelectedTiles.Count == 0 || this.control.SelectedTiles[0].Group == tile.Group;
						break;
				}
			}
			
			return retval;
		}
		#endregion //IsItemSelectableWithCurrentSelection

		#region SetPendingSelection & ClearPendingSelection
		internal void SetPendingSelection(ISelectableItem item)
		{
			this.pendingSelection = item;
		}

		internal void ClearPendingSelection()
		{
			this.SetPendingSelection(null);
		}
		#endregion //SetPendingSelection & ClearPendingSelection

		#region ApplySelectionChange
		/// <summary>
		/// Steps run in order: focus is moved first, then the change is rejected if the mode is
		/// None (unless navigating) or the tile is from another group in ExtendedWithinGroup. The
		/// selection is then updated and the application bar synced. Returns false only when
		/// rejected; non-tile items get focus handling and return true.
		/// </summary>
		internal bool ApplySelectionChange(ISelectableItem item, bool select, UIAction action)
		{
			UltraLiveTileView control = this.control;

			// do something simple if we are selecting/deselecting an item
			TileBase tile = item as TileBase;
			IKeyedCollection<TileBase> selectedTiles = tile != null ? control.SelectedTiles : null;

			bool updateCustomizeMode;
			switch (action)
			{
				case UIAction.ContextMenu:
				case UIAction.SelectWithLMB:
					updateCustomizeMode = true;
					break;
				default:
					// ContextMenu, SelectWithLMB and KeyboardSpace send focus to the application
					// bar. Any other action focuses the tile area. Focus is left alone while
					// customizing.
					updateCustomizeMode = action == UIAction.KeyboardSpace;
					break;
			}
			
			if (!control.IsCustomizing)
			{
				KeyboardFocusArea prevKeyboardFocusArea = control.KeyboardFocusArea;

				if (updateCustomizeMode)
				{
					control.SetFocus(KeyboardFocusArea.ApplicationBar, true);					
				}
				else
				{
					control.SetFocus(KeyboardFocusArea.TileArea, true);
				}
			}

			// consume lmb selection if we don't allow selection
			if (action != UIAction.Navigation && tile != null &&
				control.TileSelectionResolved == TileSelection.None)
			{
				return false;
			}

			// In Single mode, Add is told to treat this as a single selection.
			bool isSingleSelection = tile != null ? control.TileSelectionResolved == TileSelection.Single : true;
			if (select
				&& tile != null
				&& control.TileSelectionResolved == TileSelection.ExtendedWithinGroup
				&& control.SelectedTiles.Count > 0)
			{
				TileBase first = control.SelectedTiles[0];
				TileGroup firstGroup = first.Group;
				if (tile.Group != firstGroup)
				{
					return false;
				}
			}

			if (tile != null)
			{
				if (select)
				{
					control.SelectedTiles.Add(tile, isSingleSelection, action);
				}
				else
				{
					control.SelectedTiles.Remove(tile, action);
				}
			}

			// Only open the Application Bar if we successfully selected a tile
			if (tile != null)
			{
				// Reads the count after the change. A non-empty selection initializes the bar for
				// this tile, and an empty one hides it.
				int tileCount = control.SelectedTiles.Count;
				if (tileCount > 0)
				{
					control.ApplicationBar.InitializeApplicationBar(action, tile, true, true);
				}
				else
				{
					control.ApplicationBar.Hide(action, true, true);
				}
			}
			return true;
		}
		#endregion //ApplySelectionChange

		#region Dispose
		internal void Dispose()
		{
			// Unhook before clearing control, since HookEvents reads it.
			this.HookEvents(false);
			this.control = null;
			this.lastTileHit = null;
		}

		void IDisposable.Dispose()
		{
			this.Dispose();
		}
		#endregion //Dispose
	}
}
