/*
 * Handles mouse-up, double-click and re-hit-testing for the grid, and runs press-and-drag cell
 * selection from start to finish. All current mouse state lives in fMouseData: its Area picks
 * which handler runs, and during a drag selection its Tag holds an iGSelectCellsData with the end
 * cell, the end bounds, the auto-scroll step and the last scroll values. A drag begins in
 * StartMousePressedSelection, which a SelectionStartChange handler can cancel. Each move goes
 * through ProcessSelectionMouseMovePressed, which moves the end cell, repaints only the changed
 * strip and raises SelectionChanging. StopMousePressedSelection raises SelectionEndChange and, if
 * that allows it, selects the range. Scrolling and row insertion or removal shift the stored
 * positions, and a 1 ms timer schedules a re-hit-test of the pointer.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>Represents the iGrid grid control. Allows you to display and edit tabular data.</summary>
	public partial class iGrid : Control, ISupportInitialize
	{
		#region Internal Functions

		/// <summary>
		/// Checks run in priority order: a running auto-scroll first, then a drag selection, then
		/// dispatch by the stored mouse area, and finally the empty-area handler when no mouse data
		/// exists.
		/// </summary>
		internal void ProcessMouseUp(int x, int y, MouseButtons button)
		{
			if (fDisposed) return;

			// Released on every button-up, whichever branch handles it.
			fLockFirstMouseDown = false;

			if (IsAutoScroll())
			{
				// Releasing the middle button goes to its own auto-scroll handler. Any other
				// button ends the auto-scroll at once.
				if (button == MouseButtons.Middle)
					AutoScrollMiddleButtonUp(x, y);
				else
					StopAutoScroll();
			}
			else if (IsMousePressedSelection())
			{
				// Commits the dragged range. Stopping empties fMouseData, so the next call
				// hit-tests the pointer again to restore hover state.
				StopMousePressedSelection(true);
				ProcessMouseMove();
			}
			else if (!fMouseData.IsEmpty)
			{
				if (fMouseData.Area == iGMouseArea.Header)
					ProcessHeaderMouseUp(x, y, button);
				else if (fMouseData.Area == iGMouseArea.Footer)
					ProcessFooterMouseUp(x, y, button);
				else if (fMouseData.Area == iGMouseArea.RowResize)
					ProcessRowResizeAreaMouseUp(x, y, button);
				else if (fMouseData.Area == iGMouseArea.RowHdr)
					ProcessRowHdrMouseUp(x, y, button);
				else if (fMouseData.Area == iGMouseArea.Cells)
					ProcessCellsMouseUp(x, y, button);
			}
			else
				ProcessEmptyAreaMouseUp(x, y, button);

			// Runs after every branch, including auto-scroll and empty-area clicks.
			ResetChangeSelectionOnMouseUp();
		}

		/// <summary>
		/// Ignored while a text editor is open or while mouse-down is locked. No handler runs for
		/// an empty area or a drag selection.
		/// </summary>
		internal void ProcessDoubleClick()
		{
			if (fDisposed) return;

			if (IsGridInTextEdit()) return;

			if (fMouseDownLocked) return;

			if (!fMouseData.IsEmpty)
			{
				if (fMouseData.Area == iGMouseArea.Header)
					ProcessHeaderDoubleClick();
				else if (fMouseData.Area == iGMouseArea.Footer)
					ProcessFooterDoubleClick();
				else if (fMouseData.Area == iGMouseArea.RowResize)
					ProcessRowResizeAreaDoubleClick();
				else if (fMouseData.Area == iGMouseArea.RowHdr)
					ProcessRowHdrDoubleClick();
				else if (fMouseData.Area == iGMouseArea.Cells)
					ProcessCellsDoubleClick();
			}
		}

		/// <summary>
		/// Re-reads the cursor position and converts it to client coordinates. Scrolling, the
		/// refresh timer and the end of a selection use this to update hover state without a real
		/// mouse event.
		/// </summary>
		void ProcessMouseMove()
		{
			if (fDisposed) return;

			if (!IsHandleCreated) return;

			Point p = MousePosition;
			p = PointToClient(p);

			// Points outside the client rectangle (right and bottom edges excluded) or over a
			// scrollbar are not processed.
			if (p.X < 0 || p.Y < 0 || p.X >= Width || p.Y >= Height)
				return;
			if (IsPointOverVScrollBar(p.X, p.Y) || IsPointOverHScrollBar(p.X, p.Y))
				return;
			ProcessMouseMove(p.X, p.Y, MouseButtons);
		}

		/// <summary>
		/// Gets a value indicating whether the mouse is captured by any part of grid/controls.
		/// </summary>
		/// <returns> true if the mouse is captured by some part of grid/controls; otherwise false </returns>
		public bool IsMouseCaptured()
		{
			// True while the grid holds a pressed state or while either scrollbar has a pressed
			// part.
			return (IsMouseCapturedByGrid() || IsMouseCapturedByVScrollBar() || IsMouseCapturedByHScrollBar());
		}

		internal bool IsMouseCapturedByGrid()
		{
			// A drag selection counts as capture because StartMousePressedSelection stores the
			// Pressed state.
			return (!fMouseData.IsEmpty && fMouseData.State == iGControlState.Pressed);
		}

		internal bool IsMouseCapturedByVScrollBar()
		{
			return fVScrollBar.fSomePressed;
		}

		internal bool IsMouseCapturedByHScrollBar()
		{
			return fHScrollBar.fSomePressed;
		}

		/// <summary>
		/// Stops any action without applying it, header actions included, before the mouse-leave
		/// event, so the action's cleanup still sees the old mouse data. MouseLeave is raised only
		/// when there was mouse data to clear.
		/// </summary>
		internal void EmptyMouse()
		{
			StopAnyMouseAction(false);
			if (!fMouseData.IsEmpty)
			{
				RaiseMouseLeaveEvent();
				fMouseData = iGMouseEventsData.Empty;
			}
		}

		/// <summary>
		/// Repaints the hovered cell only when hovering changes how it looks. Cells qualify only if
		/// they show a check box or an in-cell button. Header cells qualify when header hot
		/// tracking is on and the cell is not the extra cell. Row header and row-resize areas
		/// follow the row header's hot tracking. Nothing is repainted while fRedraw is false.
		/// </summary>
		void InvalidateMouseDataCellOnHotChangedIfRequired()
		{
			if (!fMouseData.IsEmpty && fRedraw)
			{
				bool invalidate = false;
				switch(fMouseData.Area)
				{
					case iGMouseArea.Cells:
						invalidate = IsMouseOverCellWithControl();
						break;
					case iGMouseArea.Header:
						invalidate = !fMouseData.IsHeaderExtraCell && fHeaderHotTracking;
						break;
					case iGMouseArea.RowHdr:
						invalidate = fRowHeader.HotTracking;
						break;
					case iGMouseArea.RowResize:
						invalidate = fRowHeader.HotTracking;
						break;
				}
				if (invalidate)
					Invalidate(fMouseData.CellBounds);
			}
		}

		/// <summary>
		/// On a press change, cells with in-cell controls and every non-extra header cell are
		/// repainted. Row header areas are not repainted here.
		/// </summary>
		void InvalidateMouseDataCellOnPressChangedIfRequired()
		{
			if (!fMouseData.IsEmpty && fRedraw)
			{
				bool invalidate = false;
				switch(fMouseData.Area)
				{
					case iGMouseArea.Cells:
						invalidate = IsMouseOverCellWithControl();
						break;
					case iGMouseArea.Header:
						invalidate = !fMouseData.IsHeaderExtraCell;
						break;
				}
				if (invalidate)
					Invalidate(fMouseData.CellBounds);
			}
		}

		/// <summary>
		/// Resolves the draw type, flags and drop-down control from three style levels: cell, row
		/// and column. A check-box cell always counts. Any other cell counts only when it would
		/// draw a combo or ellipsis button and ShowButtonsInCell allows buttons for its current and
		/// read-only state.
		/// </summary>
		bool IsMouseOverCellWithControl()
		{
			int colIndex = fColIdxFromOrd[fMouseData.ColOrder];
			iGCellStyle cs1 = GetCellDataInternal(fMouseData.RowIndex, colIndex).Style;
			iGCellStyle cs2 = GetRowDataInternal(fMouseData.RowIndex).CellStyle;
			iGCellStyle cs3 = fColDatas[colIndex].CellStyle;
			iGCellDrawType drawType = GetPropFromStyles_DrawType(cs1, cs2, cs3);

			bool isCurrentCell, isReadOnlyGrid, isReadOnlyCell;
			GetCellCurrentAndReadOnlyStatuses(fMouseData.RowIndex, colIndex, cs1, cs2, cs3,
				out isCurrentCell, out isReadOnlyGrid, out isReadOnlyCell);

			if (drawType == iGCellDrawType.Check)
				return true;

			iGCellDrawTypeFlags drawFlags = GetPropFromStyles_DrawTypeFlags(cs1, cs2, cs3);
			IiGDropDownControl dropDownControl = GetPropFromStyles_DropDownControl(cs1, cs2, cs3);
			return
				(
					ShouldDrawComboButton(drawType, drawFlags, dropDownControl)
			            ||
					ShouldDrawEllipsisButton(drawFlags)
				)
				&&
				ShowButtonsInCell(iGGridSection.Cells, isCurrentCell, isReadOnlyGrid, isReadOnlyCell);
		}

		/// <summary>
		/// Called after the scroll position changes. During auto-scroll nothing happens, and drag
		/// selection and column moving have their own handlers. Otherwise the stored cell bounds
		/// move to the cell's new screen location and keep their size.
		/// </summary>
		void MouseOnScroll()
		{
			if (IsAutoScroll()) return;

			if (IsMousePressedSelection())
				MousePressedSelectionOnScroll();
			else if (IsColMoving())
				MouseColMoveOnScroll();
			else if (!fMouseData.IsEmpty)
			{
				if (fMouseData.Area == iGMouseArea.Header)
				{
					// The header's row-header corner and its extra cell are not moved.
					if (!fMouseData.IsHeaderExtraCell && !fMouseData.IsHeaderRowHdr)
						fMouseData.CellBounds.Location = GetColHdrBounds(fMouseData.RowIndex, fMouseData.ColOrder).Location;
				}
				else if (fMouseData.Area == iGMouseArea.RowHdr)
					fMouseData.CellBounds.Location = GetRowHdrBounds(fMouseData.RowIndex).Location;
				else if (fMouseData.Area == iGMouseArea.Cells)
					fMouseData.CellBounds.Location = GetCellBounds(fMouseData.RowIndex, fMouseData.ColOrder, false).Location;
				// Hover under the column header is hit-tested again only when immediate column
				// resizing is on. All other areas are always hit-tested again.
				if (fMouseData.Area != iGMouseArea.Header || fImmediateColResizing)
					ProcessMouseMove();
			}
		}

		/// <summary>
		/// Skipped when the cursor is unchanged, so repeated moves don't reset it. Cursor.Current
		/// is then set from the control's Cursor property.
		/// </summary>
		void SetCursor(Cursor cursor)
		{
			if (fCursor == cursor)
				return;
			fCursor = cursor;
			Cursor.Current = Cursor;
		}

		/// <summary>
		/// Every area except header and footer stores a row index that refers to a grid row.
		/// </summary>
		bool IsMouseDataAreaRelatedToCellRows()
		{
            return (!fMouseData.IsEmpty && fMouseData.Area != iGMouseArea.Header && fMouseData.Area != iGMouseArea.Footer);
		}

		/// <summary>
		/// Header actions are left running (checkHeaderAction is false). A stored row at or after
		/// the insertion point shifts down. Example: hovering row 5, inserting 2 rows before row 3
		/// makes it row 7. Inserting before row 5 itself also shifts it.
		/// </summary>
		void AdjustMouseDataBeforeRowAdded(int rowBefore, int rowCount)
		{
			StopAnyMouseAction(false, false);
			if (IsMouseDataAreaRelatedToCellRows() && fMouseData.RowIndex >= rowBefore)
				fMouseData.RowIndex += rowCount;
			RefreshMouseDataWithTimer();
		}

		/// <summary>
		/// Example: removing 2 rows at index 3 deletes rows 3 and 4. A stored row 4 empties the
		/// mouse data, a stored row 6 becomes 4, and a stored row 2 stays.
		/// </summary>
		void AdjustMouseDataBeforeRowRemoved(int rowIndex, int rowCount)
		{
			StopAnyMouseAction(false, false);
			if (IsMouseDataAreaRelatedToCellRows() && fMouseData.RowIndex >= rowIndex)
			{
				if (fMouseData.RowIndex < rowIndex + rowCount)
					EmptyMouse();
				else
					fMouseData.RowIndex -= rowCount;
			}
			RefreshMouseDataWithTimer();
		}

		/// <summary>
		/// Creates a 1 ms WinForms timer on first use. While it is enabled, further calls merge
		/// into the one pending tick, so the pointer is hit-tested again only after the row change
		/// has finished.
		/// </summary>
		void RefreshMouseDataWithTimer()
		{
			if (fRefreshMouseDataTimer == null)
			{
				fRefreshMouseDataTimer = new Timer();
				fRefreshMouseDataTimer.Interval = 1;
				fRefreshMouseDataTimer.Tick += new EventHandler(fRefreshMouseDataTimer_Tick);
			}
			if (fRefreshMouseDataTimer.Enabled) return;
			fRefreshMouseDataTimer.Enabled = true;
		}

		void fRefreshMouseDataTimer_Tick(object sender, EventArgs e)
		{
			// Disabling first makes each scheduling fire once. A tick that arrives after disabling
			// does nothing.
			if (!fRefreshMouseDataTimer.Enabled) return;
			fRefreshMouseDataTimer.Enabled = false;
			ProcessMouseMove();
		}

		bool StopAnyMouseAction(bool apply)
		{
			return StopAnyMouseAction(apply, true);
		}

		/// <summary>
		/// Stops only the first matching action, in this order: header action (when checked),
		/// auto-scroll, row resizing, drag selection. Returns false at once when there is no mouse
		/// data. Auto-scroll is stopped without regard to apply.
		/// </summary>
		bool StopAnyMouseAction(bool apply, bool checkHeaderAction)
		{
			if (fMouseData.IsEmpty)
				return false;

			if (checkHeaderAction && fMouseData.Area == iGMouseArea.Header)
				return StopHeaderAction(apply);

			if (IsAutoScroll())
			{
				StopAutoScroll();
				return true;
			}

			if (fIsRowResizing)
				return StopResizingRow(apply);

			if (IsMousePressedSelection())
			{
				StopMousePressedSelection(apply);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Each wheel notch reports 120 units. Multiplying by the lines-per-notch setting before
		/// dividing keeps partial deltas. Example: delta 120, 3 lines, SmallChange 20 lowers the
		/// value by 60. Delta 30 gives 90/120 = 0, so nothing scrolls. A positive delta lowers the
		/// value.
		/// </summary>
		void HScrollBarWheel(int delta)
		{
			SetHScrollBarValue(fHScrollBar.Value -
				fHScrollBar.SmallChange * (delta * SystemInformation.MouseWheelScrollLines / 120), false);
		}

		/// <summary>
		/// Same calculation as the horizontal wheel, applied to the vertical scrollbar.
		/// </summary>
		void VScrollBarWheel(int delta)
		{
			SetVScrollBarValue(fVScrollBar.Value -
				fVScrollBar.SmallChange * (delta * SystemInformation.MouseWheelScrollLines / 120),
				false);
		}

		/// <summary>
		/// Starts a drag selection only from a row whose type is Normal. Returns false without
		/// changing state when a SelectionStartChange handler cancels, or when the mouse-leave
		/// event for the previous area fails.
		/// </summary>
		bool StartMousePressedSelection(
			int x, int y, int startRowIndex, int startColOrder, Rectangle startBounds,
			int endRowIndex, int endColOrder, Rectangle endBounds,
			MouseButtons button)
		{
			if (GetRowDataInternal(startRowIndex).Type != iGRowType.Normal)
				return false;
			// In row mode the start and end cells become column order 0 and span the full control
			// width, so whole rows are selected and repainted.
			if (fRowMode)
			{	//Row Select Mode
				//select entire row
				startColOrder = 0;
				startBounds.X = 0;
				startBounds.Width = Width;
				endColOrder = 0;
				endBounds.X = 0;
				endBounds.Width = Width;
			}

			if (!DoSelectionStartChange(startRowIndex, startColOrder, endRowIndex, endColOrder))
				return false;

			if (!RaiseMouseLeaveEventForPreviousMouseArea(iGMouseArea.PressedSelection))
				return false;

			// The cells-area rectangle is clipped according to the start cell's frozen status.
			// Auto-scroll begins when the pointer leaves this rectangle. Scroll deltas start at
			// zero, and the current scroll values are recorded as the base for later offsets.
			iGSelectCellsData selData = new iGSelectCellsData(
				endRowIndex, endColOrder, ClipFrozenArea(endBounds, endRowIndex, endColOrder),
				ClipFrozenArea(GetCellsAreaBoundsNoRowHdr(), startRowIndex, startColOrder),
				0, 0, fHScrollBar.Value, fVScrollBar.Value
				);
			fMouseData = new iGMouseEventsData(x, y, button,
				iGMouseArea.PressedSelection,
				startRowIndex, 1, startColOrder, 1,
				iGControlState.Pressed, ClipFrozenArea(startBounds, startRowIndex, startColOrder),
				false, -1, iGElemControl.None, Rectangle.Empty, selData
				);

			// Without merged cells only the rectangle spanning the start and end cells is
			// repainted. If any merged cell exists, the whole control is repainted.
			if (fMergedCellCountAll == 0)
				MousePressed_InvalidateSelection();
			else
				Invalidate();

			return true;
		}

		bool IsMousePressedSelection()
		{
			return (!fMouseData.IsEmpty && fMouseData.Area == iGMouseArea.PressedSelection);
		}

		/// <summary>
		/// Leaving the clipped cells area picks an auto-scroll direction and starts the timer if it
		/// is not already running. Coming back inside zeroes the deltas, so a running timer then
		/// scrolls nothing.
		/// </summary>
		void ProcessSelectionMouseMovePressed(int x, int y)
		{
			int rowIndex, colOrder;
			Rectangle bounds;
			GetCellAtPointForMousePressedSelection(x, y, fMouseData.RowIndex, fMouseData.ColOrder,
				out rowIndex, out colOrder, out bounds);
			bounds = ClipFrozenArea(bounds, rowIndex, colOrder);

			fMouseData.MousePos = new Point(x, y);

			iGSelectCellsData selData = (iGSelectCellsData)fMouseData.Tag;
			if (!selData.CellsAreaBounds.Contains(fMouseData.MousePos))
			{
				if (GetAutoScrollMoveDirection(x, y, selData.CellsAreaBounds, GetAutoScrollDirections(), out selData.AutoScrollDX, out selData.AutoScrollDY) != iGAutoScrollMoveDirection.None)
				{
					if (fAutoScrollTimer == null)
						StartPressedSelectionAutoScroll();
				}
			}
			else
			{
				selData.AutoScrollDX = 0;
				selData.AutoScrollDY = 0;
			}

			// The repaint and the SelectionChanging event happen only when the end cell actually
			// changes.
			if (selData.EndRowIndex != rowIndex || selData.EndColOrder != colOrder)
			{
				selData.EndRowIndex = rowIndex;
				selData.EndColOrder = colOrder;

				if (fMergedCellCountAll == 0)
					MousePressed_InvalidateSelectionDelta(selData.EndBounds, bounds);
				else
					Invalidate();

				DoSelectionChanging();
				// A handler may have emptied the mouse data. In that case the stale selection data
				// is left alone.
				if (fMouseData.IsEmpty) return;
			}

			// Always stored, so after a scroll the same end cell's new position is kept.
			selData.EndBounds = bounds;
		}

		/// <summary>
		/// Clears the Shift-selection anchor. A SelectionEndChange handler can turn off apply. The
		/// drag is then still repainted and cleared, but nothing is selected.
		/// </summary>
		void StopMousePressedSelection(bool apply)
		{
			fBeginSelectWithShiftCell = iGCellNavigator.Empty;
			iGSelectCellsData selData = (iGSelectCellsData)fMouseData.Tag;
			apply &= DoSelectionEndChange();
			if (fMouseData.IsEmpty) return;

			if (apply)
			{
				// In MultiExtended mode without Ctrl, the earlier selection is cleared first. With
				// Ctrl the dragged range is added to it.
				if (SelectionMode == iGSelectionMode.MultiExtended && (ModifierKeys & Keys.Control) != Keys.Control)
					DeselectAll(true, false, false);

				SelectRange(
					new iGCellNavigator(fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder]),
					new iGCellNavigator(selData.EndRowIndex, fColIdxFromOrd[selData.EndColOrder]),
					true
					);

				DoSelectionChanged();
				// A SelectionChanged handler may have emptied the mouse data. If so, the method
				// returns before the repaint and reset.
				if (fMouseData.IsEmpty) return;
			}

			if (fMergedCellCountAll == 0)
				MousePressed_InvalidateSelection();
			else
				Invalidate();

			fMouseData = iGMouseEventsData.Empty;
		}


		/// <summary>
		/// Used when no row lies under y. The pointer snaps to the first visible scrollable row if
		/// it is above the last visible one, otherwise to the last. So dragging above the area
		/// gives the first row and below gives the last.
		/// </summary>
		void GetStartOrEndVisibleScrollableRow(int y, out int rowIndex, out int rowY, out int rowHeight)
		{
			int startRow, startRowY, startRowHeight;
			GetStartEndVisibleScrollableRow(out startRow, out startRowY, out startRowHeight,
				out rowIndex, out rowY, out rowHeight);
			if (y < rowY)
			{
				rowIndex = startRow;
				rowY = startRowY;
				rowHeight = startRowHeight;
			}
		}

		/// <summary>
		/// Column version of the same snapping. In right-to-left layout columns run from the right,
		/// so the comparison is reversed.
		/// </summary>
		void GetStartOrEndVisibleScrollableCol(int x, out int colOrder, out int colX, out int colWidth)
		{
			int startCol, startColX, startColWidth;
			GetStartEndVisibleScrollableCol(out startCol, out startColX, out startColWidth,
				out colOrder, out colX, out colWidth);
			if ((RightToLeft == RightToLeft.No && x < colX) || (RightToLeft == RightToLeft.Yes && x > colX))
			{
				colOrder = startCol;
				colX = startColX;
				colWidth = startColWidth;
			}
		}

		/// <summary>
		/// Finds the first visible row, frozen or not. Its top sits just below the border and
		/// header. If no row is visible, all outputs stay zero.
		/// </summary>
		void GetFirstVisibleRowIncludingFrozen(int borderSize, int headerSize,
			out int rowIndex, out int rowY, out int rowHeight)
		{
			rowIndex = 0;
			rowY = 0;
			rowHeight = 0;

			for (int row = 0; row < fRowCount; ++row)
			{
				iGRowData rowData = GetRowDataInternal(row);
				if (IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded))
				{
					rowIndex = row;
					rowHeight = rowData.Height;
					rowY = borderSize + headerSize;
					break;
				}
			}
		}

		/// <summary>
		/// Scans columns in display order. The width includes the extra width for group levels, and
		/// in right-to-left layout X is measured from the right edge. If no column is visible, all
		/// outputs stay zero.
		/// </summary>
		void GetFirstVisibleColIncludingFrozen(bool rightToLeft, int borderSize, int rowHdrWidth,
			out int colOrder, out int colX, out int colWidth)
		{
			colOrder = 0;
			colX = 0;
			colWidth = 0;

			for (int orderIndex = 0; orderIndex < fColCount; ++orderIndex)
			{
				int colIndex = fColIdxFromOrd[orderIndex];
				iGColData colData = fColDatas[colIndex];
				if (IsColVisible(colData.Visible, colData.ShowWhenGrouped, colIndex))
				{
					colOrder = orderIndex;
					colWidth = colData.Width + GetGroupLevelsExtraWidth();
					if (rightToLeft)
						colX = Width - borderSize - rowHdrWidth - colWidth;
					else
						colX = borderSize + rowHdrWidth;
					break;
				}
			}
		}

		/// <summary>
		/// Returns the cell under the point or, when the point misses, the nearest visible cell.
		/// The result is false whenever either axis had to snap. Frozen rows and columns get
		/// special handling so the end cell never jumps between frozen and scrollable parts in ways
		/// the start cell's position rules out.
		/// </summary>
		bool GetCellAtPointForMousePressedSelection(int x, int y,
			int startSelRowIndex, int startSelColOrder,
			out int rowIndex, out int colOrder, out Rectangle bounds)
		{
			bool rowOk = true;

			int rowY, rowHeight;
			int borderSize = GetBorderSize();
			int headerSize = GetHeaderAreaHeight();
			bool yOverFrozenRows = (y < borderSize + headerSize + fFrozenRowsHeight);

			// Started in a frozen row: a miss over the frozen band snaps to the first visible row,
			// and a miss elsewhere snaps to the start or end scrollable row.
			if (startSelRowIndex < fFrozenRowCount)
			{
				if (!GetRowFromY(y, out rowIndex, out rowY, out rowHeight))
				{
					if (yOverFrozenRows)
						GetFirstVisibleRowIncludingFrozen(borderSize, headerSize,
							out rowIndex, out rowY, out rowHeight);
					else
						GetStartOrEndVisibleScrollableRow(y, out rowIndex, out rowY, out rowHeight);
					rowOk = false;
				}
			}
			else if (fFrozenRowCount > 0 && startSelRowIndex >= fFrozenRowCount && yOverFrozenRows)
			{
				if (fVScrollBar.Value == 0)
				{
					if (!GetRowFromY(y, out rowIndex, out rowY, out rowHeight))
					{
						GetFirstVisibleRowIncludingFrozen(borderSize, headerSize,
							out rowIndex, out rowY, out rowHeight);
						rowOk = false;
					}
				}
				else
				{
					GetStartOrEndVisibleScrollableRow(y, out rowIndex, out rowY, out rowHeight);
					rowOk = false;
				}
			}
			else
			{
				if (!GetRowFromY(y, out rowIndex, out rowY, out rowHeight))
				{
					GetStartOrEndVisibleScrollableRow(y, out rowIndex, out rowY, out rowHeight);
					rowOk = false;
				}
			}

			int rowHdrWidth = fRowHeader.EffectiveWidth();

            int colX, colWidth;
            // Row mode matches StartMousePressedSelection: column order 0 with full control width.
            if (fRowMode)
            {	//Row Select Mode
                colOrder = 0;
                colX = 0;
                colWidth = this.Width;
            }
            else
            {
                bool rightToLeft = (RightToLeft == RightToLeft.Yes);
                // The frozen column band lies just after the row header: on the left normally, on
                // the right in right-to-left layout.
                bool xOverFrozenCols = (
                    (!rightToLeft && x < borderSize + rowHdrWidth + fFrozenColsWidth) ||
                    (rightToLeft && x >= Width - borderSize - rowHdrWidth - fFrozenColsWidth)
                );

                if (startSelColOrder < fFrozenColCount)
                {
                    if (!GetColFromXInternal(x, 0, true, out colOrder, out colX, out colWidth))
                    {
                        if (xOverFrozenCols)
                            GetFirstVisibleColIncludingFrozen(rightToLeft, borderSize, rowHdrWidth,
                                out colOrder, out colX, out colWidth);
                        else
                            GetStartOrEndVisibleScrollableCol(x, out colOrder, out colX, out colWidth);
                        rowOk = false;
                    }
                }
                else if (fFrozenColCount > 1 && xOverFrozenCols)
                {
                    if (fHScrollBar.Value == 0)
                    {
                        if (!GetColFromXInternal(x, 0, true,
                            out colOrder, out colX, out colWidth))
                        {
                            GetFirstVisibleColIncludingFrozen(rightToLeft, borderSize, rowHdrWidth,
                                out colOrder, out colX, out colWidth);
                            rowOk = false;
                        }
                    }
                    else
                    {
                        GetStartOrEndVisibleScrollableCol(x, out colOrder, out colX, out colWidth);
                        rowOk = false;
                    }
                }
                else
                {
                    if (!GetColFromXInternal(x, 0, true, out colOrder, out colX, out colWidth))
                    {
                        GetStartOrEndVisibleScrollableCol(x, out colOrder, out colX, out colWidth);
                        rowOk = false;
                    }
                }
            }

			// Combines the chosen column and row geometry. After snapping, this is the geometry of
			// the snapped cell.
			bounds = new Rectangle(colX, rowY, colWidth, rowHeight);
			return rowOk;
		}

		/// <summary>
		/// A RowText column's bounds cover only the text strip under the normal cells. They are
		/// stretched to full row height and moved up by the normal cell height. Example: normal
		/// height 20, row height 50, strip at Y=120 gives Y=100, height 50. AboveRowText keeps its
		/// Y and gets full row height.
		/// </summary>
		Rectangle MousePressedSelection_AdjustBoundsForRowTextCell(Rectangle bounds)
		{
			iGColDisposition colDisposition = GetColDisposition(fMouseData.ColOrder);
			Rectangle newBounds = bounds;
			if (colDisposition == iGColDisposition.RowText)
			{
				iGRowData rowData = GetRowDataInternal(fMouseData.RowIndex);
				newBounds.Height = rowData.Height;
				newBounds.Y -= rowData.NormalCellHeight;
			}
			else if (colDisposition == iGColDisposition.AboveRowText)
			{
				iGRowData rowData = GetRowDataInternal(fMouseData.RowIndex);
				newBounds.Height = rowData.Height;
			}
			return newBounds;
		}

		/// <summary>
		/// In row mode the stored full-width bounds are used as they are.
		/// </summary>
		Rectangle MousePressed_GetStartBounds()
		{
            if (fRowMode)
            {	//Row Select Mode
                return fMouseData.CellBounds;
            }
            Rectangle startBounds = fMouseData.CellBounds;

			// compensate for possible additional expand symbol column width
			iGRowData rowData = GetRowDataInternal(fMouseData.RowIndex);
			bool isFirstVisibleCol;
			if (IsTreeColSpecified())
				isFirstVisibleCol = IsTreeCol(GetColIndex(fMouseData.ColOrder));
			else
				isFirstVisibleCol = IsFirstVisibleCol(fMouseData.ColOrder);
			// For a nested row in the tree column (or the first visible column when no tree column
			// is set), the start bounds widen by indent times level. This happens only when the
			// row is scrollable and frozen rows exist. Example: indent 16, level 2 adds 32.
			// Left-to-right layout also moves X left by the group-level extra width.
			if (rowData.Level > 0 && fMouseData.RowIndex >= fFrozenRowCount && fFrozenRowCount > 0 && isFirstVisibleCol)
			{
				if (RightToLeft == RightToLeft.Yes)
					startBounds.Width += fLevelIndent * rowData.Level;
				else
				{
					startBounds.X -= GetGroupLevelsExtraWidth();
					startBounds.Width += fLevelIndent * rowData.Level;
				}
			}
			return startBounds;
		}

		void MousePressed_InvalidateSelection()
		{
			// The union covers every cell between the start and the end of the drag.
			Rectangle bounds = Rectangle.Union(MousePressed_GetStartBounds(), ((iGSelectCellsData)fMouseData.Tag).EndBounds);
			Invalidate(bounds);
		}

		/// <summary>
		/// Repaints only the strip where the old and new selection rectangles differ. Example:
		/// start (0,0,50,20), old end at Y=40, new end at Y=60, both height 20. The unions have
		/// bottoms 60 and 80, so only (0,60,50,20) is repainted.
		/// </summary>
		void MousePressed_InvalidateSelectionDelta(Rectangle oldEndSelectionBounds, Rectangle newEndSelectionBounds)
		{
			Rectangle startBounds = MousePressed_GetStartBounds();
			Rectangle oldBounds = Rectangle.Union(startBounds, oldEndSelectionBounds);
			Rectangle newBounds = Rectangle.Union(startBounds, newEndSelectionBounds);
			Rectangle bounds = RectanglesDifference(oldBounds, newBounds);
			if (!bounds.IsEmpty)
				Invalidate(bounds);
		}

		Rectangle ClipFrozenArea(Rectangle cellBounds, int rowIndex, int colOrder)
		{
			// Each flag tells whether that axis scrolls for this cell. In row mode the column axis
			// never counts as scrollable.
			return ClipFrozenArea(cellBounds, rowIndex >= fFrozenRowCount, colOrder >= fFrozenColCount && !fRowMode);
		}

		/// <summary>
		/// Finds one axis's changed span from near and far edges. Example: near edges 10 and 30
		/// with equal far edges give coord 10, size 20. If both near and far edges differ, the span
		/// runs from the smaller near edge to the larger far edge. If nothing differs, it returns
		/// false with zeros.
		/// </summary>
		bool CoordinatesDifference(int nearCoord1, int nearCoord2, int farCoord1, int farCoord2,
			out int coord, out int size)
		{
			int coordDiff = nearCoord1 - nearCoord2;
			if (coordDiff != 0)
			{
				if (coordDiff > 0)
				{
					coord = nearCoord2;
					size = coordDiff;
				}
				else
				{
					coord = nearCoord1;
					size = -coordDiff;
				}

				coordDiff = farCoord1 - farCoord2;
				if (coordDiff != 0)
				{
					if (coordDiff > 0)
						size = farCoord1 - coord;
					else
						size = farCoord2 - coord;
				}
			}
			else
			{
				coordDiff = farCoord1 - farCoord2;
				if (coordDiff != 0)
				{
					if (coordDiff > 0)
					{
						coord = farCoord2;
						size = coordDiff;
					}
					else
					{
						coord = farCoord1;
						size = -coordDiff;
					}
				}
				else
				{
					coord = 0;
					size = 0;
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// If neither axis changed, the result is empty. If both changed, it is the union of both
		/// rectangles. If only one axis changed, it is a strip across that axis, taking rect1's
		/// position and size on the other axis.
		/// </summary>
		Rectangle RectanglesDifference(Rectangle rect1, Rectangle rect2)
		{
			int x, width;
			bool xOk;
			if (!CoordinatesDifference(rect1.X, rect2.X, rect1.Right, rect2.Right, out x, out width))
			{
				x = rect1.X;
				width = rect1.Width;
				xOk = false;
			}
			else
				xOk = true;

			int y, height;
			if (!CoordinatesDifference(rect1.Y, rect2.Y, rect1.Bottom, rect2.Bottom, out y, out height))
			{
				if (!xOk)
					return Rectangle.Empty;
				y = rect1.Y;
				height = rect1.Height;
			}
			else if (xOk)
				return Rectangle.Union(rect1, rect2);
				
			return new Rectangle(x, y, width, height);
		}

		#endregion

		#region Selection Scroll

		/// <summary>
		/// Reuses the shared auto-scroll timer with a tick handler for drag selection.
		/// </summary>
		void StartPressedSelectionAutoScroll()
		{
			StartAutoScrollTimer(new EventHandler(AutoScrollTimerSelection_Tick));
		}

		void AutoScrollTimerSelection_Tick(object sender, EventArgs e)
		{
			// Stops the timer once the drag selection has ended by any route.
			if (!IsMousePressedSelection())
			{
				StopAutoScrollTimer();
				return;
			}
			iGSelectCellsData selData = (iGSelectCellsData)fMouseData.Tag;
			AutoScrollScrollBars(selData.AutoScrollDX, selData.AutoScrollDY);
		}

		/// <summary>
		/// Shifts the stored start-cell bounds by the scroll change on scrollable axes only, so
		/// frozen start cells stay put. Example, left to right: horizontal value 100 to 140 moves
		/// the bounds 40 left. The sign flips in right-to-left layout. Then the last pointer
		/// position is processed again so the end cell follows the scroll.
		/// </summary>
		void MousePressedSelectionOnScroll()
		{
			iGSelectCellsData selData = (iGSelectCellsData)fMouseData.Tag;
			Rectangle b = fMouseData.CellBounds;
			if (RightToLeft == RightToLeft.Yes)
				b.Offset(fMouseData.ColOrder >= fFrozenColCount && !fRowMode ? fHScrollBar.Value - selData.OldHScrollValue : 0,
					fMouseData.RowIndex >= fFrozenRowCount ? selData.OldVScrollValue - fVScrollBar.Value : 0);
			else
				b.Offset(fMouseData.ColOrder >= fFrozenColCount && !fRowMode ? selData.OldHScrollValue - fHScrollBar.Value : 0,
					fMouseData.RowIndex >= fFrozenRowCount ? selData.OldVScrollValue - fVScrollBar.Value : 0);
			fMouseData.CellBounds = b;
			selData.OldHScrollValue = fHScrollBar.Value;
			selData.OldVScrollValue = fVScrollBar.Value;
			ProcessSelectionMouseMovePressed(fMouseData.MousePos.X, fMouseData.MousePos.Y);
		}

		#endregion

		#region Events Support
		/// <summary>
		/// Handlers get the column index minus one. Returning DoDefault lets a handler cancel the
		/// drag.
		/// </summary>
		bool DoSelectionStartChange(int startRowIndex, int startColOrder, int endRowIndex, int endColOrder)
		{
			iGSelectionStartEndChangeEventArgs e =
				new iGSelectionStartEndChangeEventArgs(
					startRowIndex, fColIdxFromOrd[startColOrder] - 1,
					endRowIndex, fColIdxFromOrd[endColOrder] - 1
					);
			OnSelectionStartChange(e);
			return e.DoDefault;
		}

		/// <summary>
		/// Handlers can observe the changing range but not cancel it.
		/// </summary>
		void DoSelectionChanging()
		{
			iGSelectCellsData selData = fMouseData.Tag as iGSelectCellsData;
			iGSelectionChangingEventArgs e = new iGSelectionChangingEventArgs(
					fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder] - 1,
					selData.EndRowIndex, fColIdxFromOrd[selData.EndColOrder] - 1
				);
			OnSelectionChanging(e);
		}

		/// <summary>
		/// DoDefault false makes StopMousePressedSelection skip selecting the range.
		/// </summary>
		bool DoSelectionEndChange()
		{
			iGSelectCellsData selData = fMouseData.Tag as iGSelectCellsData;
			iGSelectionStartEndChangeEventArgs e =
				new iGSelectionStartEndChangeEventArgs(
					fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder] - 1,
					selData.EndRowIndex, fColIdxFromOrd[selData.EndColOrder] - 1
					);
			OnSelectionEndChange(e);
			return e.DoDefault;
		}

		/// <summary>
		/// Also clears the grid tooltip shown for the cell being left.
		/// </summary>
		void DoCellMouseLeaveWrapper()
		{
			DoCellMouseLeave();
			GridToolTipClear();
		}

		/// <summary>
		/// The event is raised before the hot-state repaint.
		/// </summary>
		void DoCellMouseLeave()
		{
			iGCellMouseEnterLeaveEventArgs e = new iGCellMouseEnterLeaveEventArgs(
				fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder] - 1, fMouseData.CellBounds
				);
			OnCellMouseLeave(e);
			InvalidateMouseDataCellOnHotChangedIfRequired();
		}

		void DoCellMouseEnter()
		{
			iGCellMouseEnterLeaveEventArgs e = new iGCellMouseEnterLeaveEventArgs(
				fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder] - 1, fMouseData.CellBounds
				);
			OnCellMouseEnter(e);
			InvalidateMouseDataCellOnHotChangedIfRequired();
		}

		void DoCellMouseMove(MouseButtons button)
		{
			iGCellMouseMoveEventArgs e = new iGCellMouseMoveEventArgs(
				fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder] - 1,
				button, fMouseData.CellBounds, fMouseData.MousePos, fMouseData.ElemControl
				);
			OnCellMouseMove(e);
		}

		/// <summary>
		/// The caller uses DoDefault to decide whether the grid's default mouse-down handling runs.
		/// </summary>
		bool DoCellMouseDown(MouseButtons buttons, Keys modifierKeys)
		{
			iGCellMouseDownEventArgs e = new iGCellMouseDownEventArgs(
				fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder] - 1,
				buttons, fMouseData.CellBounds, fMouseData.MousePos, modifierKeys, fMouseData.ElemControl
				);
			OnCellMouseDown(e);
			return e.DoDefault;
		}

		bool DoCellMouseUp(MouseButtons button, Keys modifierKeys)
		{
			iGCellMouseUpEventArgs e = new iGCellMouseUpEventArgs(
				fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder] - 1,
				button, fMouseData.CellBounds, fMouseData.MousePos, modifierKeys, fMouseData.ElemControl
				);
			OnCellMouseUp(e);
			return e.DoDefault;
		}

		bool DoCellClick(Keys modifierKeys, iGElemControl elemControl)
		{
			iGCellClickEventArgs e = new iGCellClickEventArgs(
				fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder] - 1,
				fMouseData.CellBounds, modifierKeys, elemControl
				);
			OnCellClick(e);
			return e.DoDefault;
		}

		bool DoCellDoubleClick()
		{
			iGCellDoubleClickEventArgs e = new iGCellDoubleClickEventArgs(
				fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder] - 1,
				fMouseData.CellBounds, fMouseData.ElemControl
				);
			OnCellDoubleClick(e);
			return e.DoDefault;
		}

		void DoCellEllipsisButtonClick()
		{
			iGEllipsisButtonClickEventArgs e =
				new iGEllipsisButtonClickEventArgs(
					fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder] - 1
					);
			OnCellEllipsisButtonClick(e);
		}

		void DoStartDragCell(Keys modifierKeys)
		{
			iGStartDragCellEventArgs e = new iGStartDragCellEventArgs(
				fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder] - 1,
				fMouseData.MouseButton, fMouseData.MousePos, modifierKeys
				);
			OnStartDragCell(e);
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Reports whether a specific point lies in the cell area of the grid.
		/// </summary>
		/// <param name="x">the x-coordinate of the point to test, in client coordinates</param>
		/// <param name="y">the y-coordinate of the point to test, in client coordinates</param>
		/// <returns>true if the point lies in the cell area; false otherwise</returns>
		public bool IsPointOverCellsArea(int x, int y)
		{
			// The row header is excluded, so a point over row headers returns false.
			return GetCellsAreaBoundsNoRowHdr().Contains(x, y);
		}
		#endregion
	}
}
