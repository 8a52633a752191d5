/*
 * Handles mouse input over the grid's cells and the column-resize drag in the column header, and
 * raises the matching public events. Every handler reads and writes the shared fMouseData record,
 * which holds the area, row index, column order, bounds, state, button and element control under
 * the pointer. After each event is raised the code checks fMouseData.IsEmpty again and stops if
 * the record has been cleared. Mouse-down marks the cell pressed and either toggles a tree row or
 * changes selection and may start editing; pressed moves start range selection or a drag; mouse-up
 * raises the click, resets the pressed state and replays a mouse move. A column resize stores an
 * iGColResizeData in fMouseData.Tag when it begins and updates it on each move, clamped by the
 * minimum and maximum widths worked out at the bottom of the file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
    public partial class iGrid : Control, ISupportInitialize
    {
        #region Cells mouse behavior methods
        /// <summary>
        /// Tracks which cell is under the pointer: raises leave and enter when the cell changes,
        /// updates the tooltip and repaints when the element control under the pointer changes
        /// within a cell, then raises the cell mouse-move event. When the point is over no cell, a
        /// leave is raised for a previous cell and fMouseData is cleared.
        /// </summary>
        private void ProcessCellsMouseMove(int x, int y, MouseButtons button)
        {
            // Stops at once when the leave step for the previous area, given Cells as the new
            // area, returns false.
            if (!RaiseMouseLeaveEventForPreviousMouseArea(iGMouseArea.Cells))
            {
                return;
            }

            int rowIndex, colOrder;
            Rectangle cellBounds;
            // On success rowIndex, colOrder and cellBounds describe the cell under the point;
            // colOrder is a display order and is turned into a column index just below.
            if (GetCellFromPointInternal(x, y, false, out rowIndex, out colOrder, out cellBounds))
            {
                int colIndex = GetColIndex(colOrder);
                int bx = cellBounds.X;
                int by = cellBounds.Y;
                int bw = cellBounds.Width;
                int bh = cellBounds.Height;
                bool rightToLeft = this.RightToLeft == RightToLeft.Yes;

                // The bounds are copied into separate ints so grid lines can be trimmed for
                // hit-testing element controls, while the untrimmed cellBounds is still used for
                // the event data and for repainting.
                ExcludeGridLinesFromCellBounds(rowIndex, colOrder, rightToLeft, ref bx, ref by, ref bw, ref bh);
                
                Rectangle elemControlBounds;
                iGElemControl elemControl = GetElemControlUnderMouse(iGGridSection.Cells, 
                    rowIndex, colIndex, x, y, 
                    bx, by, bw, bh, rightToLeft, false, out elemControlBounds);
                
                // The cell is reported as Hot unless a drop-down is open, in which case it is
                // reported as Normal.
                iGMouseEventsData data = new iGMouseEventsData(x, y, button,
                    iGMouseArea.Cells, 
                    rowIndex, 1, colOrder, 1,
                    IsAnyDropDownActive() ? iGControlState.Normal : iGControlState.Hot,
                    cellBounds, false, -1, elemControl, elemControlBounds, null);

                // The pointer has reached a new cell when there is no previous record, the
                // previous area was not Cells, or the row or column order differs.
                if (fMouseData.IsEmpty ||
                    fMouseData.Area != iGMouseArea.Cells ||
                    fMouseData.RowIndex != rowIndex ||
                    fMouseData.ColOrder != colOrder)
                {

                    // A cell leave is raised only when the previous record was a cell; another
                    // area gets no cell leave here.
                    if (!fMouseData.IsEmpty && fMouseData.Area == iGMouseArea.Cells)
                    {
                        DoCellMouseLeaveWrapper();

                        if (fMouseData.IsEmpty)
                        {
                            return;
                        }
                    }

                    // The record is replaced before the enter event so the enter handler sees the
                    // new cell.
                    fMouseData = data;

                    DoCellMouseEnter();

                    if (fMouseData.IsEmpty)
                    {
                        return;
                    }

                    // The tooltip is first set up for the cell itself and then switched to the
                    // element control's text when the pointer is already over one; the cell is
                    // repainted so the control can show its hot look.
                    GridToolTipInitFromMouseData();

                    if (elemControl != iGElemControl.None)
                    {
                        GridToolTipAdjustForElemControl(rowIndex, colIndex, false, elemControl);
                        Invalidate(cellBounds);
                    }
                }
                else
                {
                    // Within the same cell nothing visible changes unless the element control
                    // under the pointer differs from the one recorded; leaving a control restores
                    // the cell tooltip only when its text differs from the control's.
                    if (elemControl != fMouseData.ElemControl)
                    {
                        if (elemControl != iGElemControl.None)
                        {
                            GridToolTipAdjustForElemControl(rowIndex, colIndex, false, elemControl);
                        }
                        else if (fToolTipTextForCellControlDiffers)
                        {
                            GridToolTipSetTo(fToolTipTextForCell);
                        }

                        Invalidate(cellBounds);
                    }

                    // The record is overwritten on every move inside the same cell so position and
                    // element control stay current.
                    fMouseData = data;
                }
				
                // The mouse-move event is raised both for a newly entered cell and for a move
                // inside the same cell.
                DoCellMouseMove(button);
                if (fMouseData.IsEmpty)
                {
                    return;
                }

                return;
            }

            // The pointer is over no cell; a cell that was under it before gets its leave event.
            if (!fMouseData.IsEmpty &&
                fMouseData.Area == iGMouseArea.Cells)
            {
                DoCellMouseLeaveWrapper();

                if (fMouseData.IsEmpty)
                {
                    return;
                }
            }

            // Any previous record, whatever its area, is discarded when the pointer is over no
            // cell.
            fMouseData = iGMouseEventsData.Empty;
        }

        /// <summary>
        /// Turns the current record into a press: stores position, pressed state and button, raises
        /// the cell mouse-down event, and for the left button either toggles the row's expansion
        /// when the tree button was hit or changes the selection and current cell and may start
        /// editing.
        /// </summary>
        private void ProcessCellsMouseDown(int x, int y, MouseButtons button)
        {
            fMouseData.MousePos = new Point(x, y);
            fMouseData.MouseDownMousePos = fMouseData.MousePos;
            // Whether the press landed on the current cell is taken before the selection changes;
            // ProcessCellsMouseUp uses it to decide on ellipsis clicks and check-box editing.
            fMouseData.MouseDownOnTheCurCell = fCurCell.RowIndex == fMouseData.RowIndex &&
                fCurCell.ColIndex == fColIdxFromOrd[fMouseData.ColOrder];

            fMouseData.State = iGControlState.Pressed;
            fMouseData.MouseButton = button;

            // Reset so the start-drag event can be raised once for this press in
            // ProcessCellsMouseMovePressed.
            fStartDragCellWasRaised = false;
            // Repaints the cell now that its state has become Pressed, when that is required.
            InvalidateMouseDataCellOnPressChangedIfRequired();

            // The modifier keys are read once and passed to both the mouse-down event and the
            // selection change.
            Keys modifierKeys = ModifierKeys;
            // A false result from the event stops all default processing of the press.
            if (!DoCellMouseDown(button, modifierKeys))
            {
                return;
            }
            if (fMouseData.IsEmpty)
            {
                return;
            }

            // Only the left button goes on to tree toggling, selection and editing.
            if (button != MouseButtons.Left)
            {
                return;
            }

            iGRowData rowData = this.GetRowDataInternal(fMouseData.RowIndex);
            bool flagWasTreeButton = false;
            // The tree button is hit-tested only on rows where it is visible.
            if (rowData.TreeButton == iGTreeButtonState.Visible)
            {
                Rectangle rect;
                flagWasTreeButton = IsPointOverTreeButton(x, y, fMouseData.RowIndex, fMouseData.ColOrder, rowData.Type, rowData.Level, fMouseData.CellBounds.X, fMouseData.CellBounds.Y, fMouseData.CellBounds.Width, fMouseData.CellBounds.Height, out rect);
            }
            
            if (flagWasTreeButton)
            {
                int rowIndex = fMouseData.RowIndex;
                // The row index is saved and checked against fRowCount after the before-change
                // event, and nothing is toggled when it no longer names a valid row.
                if (DoBeforeRowStateChanged(fMouseData.RowIndex, rowData.Expanded))
                {
                    if (rowIndex >= fRowCount)
                    {
                        return;
                    }

                    ExpandCollapseRow(rowIndex, rowData, !rowData.Expanded);
                    DoAfterRowStateChanged(rowIndex, !rowData.Expanded);
                }
            }
            else
            {
                if (!ChangeSelectionAndCurCellOnMouseDownInCell(modifierKeys))
                {
                    return;
                }
                if (fMouseData.IsEmpty)
                {
                    return;
                }
                // A press on the ellipsis button does not start editing; the button's click is
                // raised on mouse-up instead.
                if (fMouseData.ElemControl == iGElemControl.EllipsisButton)
                {
                    return;
                }

                // ModifierKeys is read again here, after the selection change, and editing is
                // started with the knowledge of whether the row is a Normal row.
                StartEditCellOnMouseDown(ModifierKeys, rowData.Type == iGRowType.Normal);
            }
        }

        /// <summary>
        /// Ends a press in a cell: raises mouse-up, changes the selection when the event allows,
        /// raises the click when the left button is released inside the pressed cell, then handles
        /// an ellipsis click or a check-box edit. The pressed state is always reset at the end
        /// unless the record was cleared or a running mouse action was stopped first.
        /// </summary>
        private void ProcessCellsMouseUp(int x, int y, MouseButtons button)
        {
            // When StopAnyMouseAction(true) returns true for a left release, no cell events are
            // raised for it.
            if (button == MouseButtons.Left && StopAnyMouseAction(true))
            {
                return;
            }

            Keys modifierKeys = ModifierKeys;
            int colIndex = GetColIndex(fMouseData.ColOrder);
            bool flagChangeSelection = DoCellMouseUp(button, modifierKeys);

            if (fMouseData.IsEmpty)
            {
                return;
            }

            // Worked out before ChangeSelectionOnCellMouseUp so it reflects the selection as it
            // stood at release. It is true only when this cell, or its row in row mode, is
            // selected and is the single selected item; for example, with rows 3 and 5 selected in
            // row mode, fSelectedRows.Count is 2 and it is false.
            bool flagIsOnlySelectedElement = true;
            if (!GetItemSelectedInternal(fMouseData.RowIndex, colIndex))
            {
                flagIsOnlySelectedElement = false;
            }
            else if (fRowMode)
            {
                if (fSelectedRows.Count != 1)
                {
                    flagIsOnlySelectedElement = false;
                }
            }
            else if (fSelectedCells.Count != 1)
            {
                flagIsOnlySelectedElement = false;
            }

            if (flagChangeSelection)
            {
                ChangeSelectionOnCellMouseUp();
            }

            if (fMouseData.IsEmpty)
            {
                return;
            }

            // The click path needs the record still Pressed, and both the pressing and the
            // releasing button to be the left one.
            if (fMouseData.State == iGControlState.Pressed &&
                button == MouseButtons.Left &&
                fMouseData.MouseButton == MouseButtons.Left)
            {
                // The release must fall inside the bounds recorded at the press, so releasing in
                // another cell raises no click.
                if (fMouseData.CellBounds.Contains(x, y))
                {
                    Rectangle elemControlBounds;
                    iGElemControl elemControl = GetElemControlUnderMouse(iGGridSection.Cells, 
                        fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder], x, y,
                        fMouseData.CellBounds.X, fMouseData.CellBounds.Y, fMouseData.CellBounds.Width, fMouseData.CellBounds.Height,
                        RightToLeft == RightToLeft.Yes, false, out elemControlBounds);

                    // The control under the release must match the one recorded at the press;
                    // pressing on the check box and releasing on plain cell area reports the click
                    // with no element control.
                    if (elemControl != fMouseData.ElemControl)
                    {
                        elemControl = iGElemControl.None;
                    }

                    if (DoCellClick(modifierKeys, elemControl))
                    {
                        if (fMouseData.IsEmpty)
                        {
                            return;
                        }

                        // The cell, row and column styles are read together and combined by the
                        // GetPropFromStyles helpers and IsCellReadOnlyOrDisabled.
                        iGCellStyle cs = GetCellDataInternal(fMouseData.RowIndex, colIndex).Style;
                        iGCellStyle rs = GetRowDataInternal(fMouseData.RowIndex).CellStyle;
                        iGCellStyle os = fColDatas[colIndex].CellStyle;

                        bool flagSESE = GetPropFromStyles_SingleClickEdit(cs, rs, os);
                        bool flagRODO = IsCellReadOnlyOrDisabled(cs, rs, os);
                        
                        // The ellipsis event is raised only for an editable cell when single-click
                        // editing is on, the press began on the current cell, or controls are
                        // shown in all cells.
                        if (elemControl == iGElemControl.EllipsisButton)
                        {
                            if (!flagRODO &&
                                (flagSESE || fMouseData.MouseDownOnTheCurCell || fShowControlsInAllCells))
                            {
                                DoCellEllipsisButtonClick();
                            }
                        }
                        else
                        {
                            iGCellDrawType cdt = GetPropFromStyles_DrawType(cs, rs, os);

                            // An edit request for a check cell needs the press on the cell body or
                            // its check box, a cell that is neither read-only nor disabled, and
                            // either single-click editing or a press that began on the current
                            // cell.
                            bool flag = (fMouseData.ElemControl == iGElemControl.None ||
                                fMouseData.ElemControl == iGElemControl.CheckBox) && 
                                cdt == iGCellDrawType.Check && !flagRODO &&
                                (flagSESE || fMouseData.MouseDownOnTheCurCell);
                                
                            // The request is also dropped when the clicked cell is not the current
                            // cell.
                            if (fCurCell.IsEmpty || fCurCell.RowIndex != fMouseData.RowIndex  ||
                                    fCurCell.ColIndex != colIndex)
                            {
                                flag = false;
                            }
                            if (fSelectionMode == iGSelectionMode.MultiSimple)
                            {
                                flag = false;
                            }
                            // In extended multi-selection the request is dropped while any
                            // modifier key is held or when the cell was not the only selected item
                            // at release, so Ctrl- or Shift-clicks only change the selection.
                            if (fSelectionMode == iGSelectionMode.MultiExtended)
                            {
                                if (modifierKeys != Keys.None)
                                {
                                    flag = false;
                                }
                                if (!flagIsOnlySelectedElement)
                                {
                                    flag = false;
                                }
                            }
                            
                            if (flag)
                            {
                                RequestEditCellInternal(
                                    fMouseData.RowIndex, colIndex, '\0',
                                    fMouseData.ElemControl == iGElemControl.ComboButton,
                                    GetRowDataInternal(fMouseData.RowIndex).Type == iGRowType.Normal);
                            }
                        }
                    }
                    if (fMouseData.IsEmpty)
                    {
                        return;
                    }
                }
            }

            // The pressed state and button are cleared and the cell repainted if needed.
            fMouseData.State = iGControlState.Normal;
            fMouseData.MouseButton = MouseButtons.None;
            
            InvalidateMouseDataCellOnPressChangedIfRequired();

            // The mouse move is replayed so hot state, enter and leave match wherever the pointer
            // is after the release.
            ProcessMouseMove();
        }

        /// <summary>
        /// Handles moves while a button is held after a press in a cell. With the left button in
        /// Selection mode, a multi-select mode and a selectable pressed row or cell, leaving the
        /// pressed cell starts mouse-pressed selection, and nothing more is done when that start
        /// returns true. Otherwise the start-drag event is raised once past a threshold and the
        /// cell mouse-move event follows.
        /// </summary>
        private void ProcessCellsMouseMovePressed(int x, int y, MouseButtons button)
        {
            bool flagMultiSelectMode = fSelectionMode == iGSelectionMode.MultiExtended ||
                fSelectionMode == iGSelectionMode.MultiSimple;
            bool flagCanMultiSelect;
            if (fRowMode)
            {
                flagCanMultiSelect = CanSelectRow(fMouseData.RowIndex, false);
            }
            else
            {
                flagCanMultiSelect = CanSelectCell(fMouseData.RowIndex, fMouseData.ColOrder, false);
            }

            if (fMouseData.MouseButton == MouseButtons.Left &&
                fPressedMouseMoveMode == iGPressedMouseMoveMode.Selection &&
                flagMultiSelectMode &&
                flagCanMultiSelect)
            {
                int rowIndex0;
                int colOrder0;
                Rectangle cellBounds0;
                // Selection starts when the point is over no cell, over another row, or over
                // another column outside row mode; in row mode moving along the same row never
                // starts it.
                if (!GetCellAtPointForMousePressedSelection(x, y, 
                    fMouseData.RowIndex, fMouseData.ColOrder,
                    out rowIndex0, out colOrder0, out cellBounds0) ||
                    rowIndex0 != fMouseData.RowIndex ||
                    (!fRowMode && colOrder0 != fMouseData.ColOrder))
                {
                    if (StartMousePressedSelection(x, y,
                        fMouseData.RowIndex, fMouseData.ColOrder,
                        MousePressedSelection_AdjustBoundsForRowTextCell(fMouseData.CellBounds),
                        rowIndex0, colOrder0, cellBounds0,
                        button))
                    {
                        return;
                    }
                }
            }

            if (fMouseData.IsEmpty)
            {
                return;
            }

            if (!fStartDragCellWasRaised)
            {
                // Either axis reaching fStartDragCellDelta is enough: with a delta of 4, a press
                // at (100, 50) and a move to (103, 54) gives 3 and 4, so the start-drag event is
                // raised.
                if (Math.Abs(fMouseData.MouseDownMousePos.X - x) >= fStartDragCellDelta ||
                    Math.Abs(fMouseData.MouseDownMousePos.Y - y) >= fStartDragCellDelta)
                {
                    fStartDragCellWasRaised = true;
                    DoStartDragCell(ModifierKeys);
                }
            }

            if (fMouseData.IsEmpty)
            {
                return;
            }

            // Only the position changes here; row, column and element control stay those of the
            // pressed cell while the button is held.
            fMouseData.MousePos = new Point(x, y);
            DoCellMouseMove(button);
        }

        /// <summary>
        /// Raises the cell double-click event and, when its default handling is allowed, toggles
        /// the row's expansion for rows with a visible tree button as long as the double-click is
        /// not on the button itself, since a press on the button is already handled by
        /// ProcessCellsMouseDown. The before-change event is raised only after the first two
        /// conditions hold, because the &amp;&amp; chain evaluates left to right.
        /// </summary>
        private void ProcessCellsDoubleClick()
        {
            if (DoCellDoubleClick())
            {
                if (fMouseData.IsEmpty)
                {
                    return;
                }

                iGRowData rowData = this.GetRowDataInternal(fMouseData.RowIndex);

                Rectangle rect;
                if (rowData.TreeButton == iGTreeButtonState.Visible && !IsPointOverTreeButton(
                    fMouseData.MousePos.X, fMouseData.MousePos.Y,
                    fMouseData.RowIndex, fMouseData.ColOrder,
                    rowData.Type, rowData.Level,
                    fMouseData.CellBounds.X, fMouseData.CellBounds.Y,
                    fMouseData.CellBounds.Width, fMouseData.CellBounds.Height, out rect) && 
                    DoBeforeRowStateChanged(fMouseData.RowIndex, rowData.Expanded))
                {
                    if (fMouseData.IsEmpty)
                    {
                        return;
                    }

                    int rowIndex = fMouseData.RowIndex;
                    ExpandCollapseRow(rowIndex, rowData, !rowData.Expanded);
                    DoAfterRowStateChanged(rowIndex, !rowData.Expanded);
                }
            }
        }
        #endregion

        #region "Events"

        #region Selection events
        /// <summary>
        /// Raises the <code>SelectionStartChange</code> event at the start of the selection change.
        /// </summary>
        protected virtual void OnSelectionStartChange(iGSelectionStartEndChangeEventArgs e)
        {
            if (SelectionStartChange != null)
            {
                SelectionStartChange(this, e);
            }
        }
        /// <summary>
        /// Raises the <code>SelectionChanging</code> event when the item is selected/unselected.
        /// </summary>
        protected virtual void OnSelectionChanging(iGSelectionChangingEventArgs e)
        {
            if (SelectionChanging != null)
            {
                SelectionChanging(this, e);
            }
        }

        /// <summary>
        /// Raises the <code>SelectionEndChange</code> event at the end of the selection change.
        /// </summary>
        protected virtual void OnSelectionEndChange(iGSelectionStartEndChangeEventArgs e)
        {
            if (SelectionEndChange != null)
            {
                SelectionEndChange(this, e);
            }
        }
        #endregion

        #region Cell Events
        /// <summary>
        /// Each On... method raises its event only when there are subscribers; derived classes can
        /// override the virtual ones to act before or instead of the handlers.
        /// </summary>
        protected virtual void OnCellDoubleClick(iGCellDoubleClickEventArgs e)
        {
            if (CellDoubleClick != null)
            {
                CellDoubleClick(this, e);
            }
        }


        protected virtual void OnCellMouseDown(iGCellMouseDownEventArgs e)
        {
            if (CellMouseDown != null)
            {
                CellMouseDown(this, e);
            }
        }

        protected virtual void OnCellMouseUp(iGCellMouseUpEventArgs e)
        {
            if (CellMouseUp != null)
            {
                CellMouseUp(this, e);
            }
        }

        protected virtual void OnCellMouseEnter(iGCellMouseEnterLeaveEventArgs e)
        {
            if (CellMouseEnter != null)
            {
                CellMouseEnter(this, e);
            }
        }

        protected virtual void OnCellMouseLeave(iGCellMouseEnterLeaveEventArgs e)
        {
            if (CellMouseLeave != null)
            {
                CellMouseLeave(this, e);
            }
        }

        protected virtual void OnCellMouseMove(iGCellMouseMoveEventArgs e)
        {
            if (CellMouseMove != null)
            {
                CellMouseMove(this, e);
            }
        }

        protected virtual void OnCellClick(iGCellClickEventArgs e)
        {
            if (CellClick != null)
            {
                CellClick(this, e);
            }
        }

        protected virtual void OnCellEllipsisButtonClick(iGEllipsisButtonClickEventArgs e)
        {
            if (CellEllipsisButtonClick != null)
            {
                CellEllipsisButtonClick(this, e);
            }
        }
        #endregion

        /// <summary>
        /// Raised from ProcessCellsMouseMovePressed through DoStartDragCell once the drag threshold
        /// is passed.
        /// </summary>
        protected virtual void OnStartDragCell(iGStartDragCellEventArgs e)
        {
            if (StartDragCell != null)
            {
                StartDragCell(this, e);
            }
        }

        #region Column header events
        /// <summary>
        /// The column-header events below follow the same pattern; OnColHdrStartDrag is not
        /// virtual, so it cannot be overridden.
        /// </summary>
        protected virtual void OnColHdrMouseEnter(iGColHdrMouseEnterLeaveEventArgs e)
        {
            if (ColHdrMouseEnter != null)
            {
                ColHdrMouseEnter(this, e);
            }
        }

        protected virtual void OnColHdrMouseLeave(iGColHdrMouseEnterLeaveEventArgs e)
        {
            if (ColHdrMouseLeave != null)
            {
                ColHdrMouseLeave(this, e);
            }
        }

        protected virtual void OnColHdrMouseMove(iGColHdrMouseMoveEventArgs e)
        {
            if (ColHdrMouseMove != null)
            {
                ColHdrMouseMove(this, e);
            }
        }

        protected virtual void OnColHdrClick(iGColHdrClickEventArgs e)
        {
            if (ColHdrClick != null)
            {
                ColHdrClick(this, e);
            }
        }

        protected virtual void OnColHdrDoubleClick(iGColHdrDoubleClickEventArgs e)
        {
            if (ColHdrDoubleClick != null)
            {
                ColHdrDoubleClick(this, e);
            }
        }

        protected virtual void OnColDividerDoubleClick(iGColDividerDoubleClickEventArgs e)
        {
            if (ColDividerDoubleClick != null)
            {
                ColDividerDoubleClick(this, e);
            }
        }

        protected virtual void OnColHdrMouseDown(iGColHdrMouseDownEventArgs e)
        {
            if (ColHdrMouseDown != null)
            {
                ColHdrMouseDown(this, e);
            }
        }

        protected virtual void OnColHdrMouseUp(iGColHdrMouseUpEventArgs e)
        {
            if (ColHdrMouseUp != null)
            {
                ColHdrMouseUp(this, e);
            }
        }
        protected virtual void OnColWidthStartChange(iGColWidthEventArgs e)
        {
            if (ColWidthStartChange != null)
            {
                ColWidthStartChange(this, e);
            }
        }
        protected virtual void OnColWidthChanging(iGColWidthEventArgs e)
        {
            if (ColWidthChanging != null)
            {
                ColWidthChanging(this, e);
            }
        }

        protected virtual void OnColWidthEndChange(iGColWidthEventArgs e)
        {
            if (ColWidthEndChange != null)
            {
                ColWidthEndChange(this, e);
            }
        }

        protected virtual void OnColHdrEndDrag(iGColHdrEndDragEventArgs e)
        {
            if (ColHdrEndDrag != null)
            {
                ColHdrEndDrag(this, e);
            }
        }

        protected void OnColHdrStartDrag(iGColHdrStartDragEventArgs e)
        {
            if (ColHdrStartDrag != null)
            {
                ColHdrStartDrag(this, e);
            }
        }

        protected virtual void OnColHdrDragging(iGColHdrEndDragEventArgs e)
        {
            if (ColHdrDragging != null)
            {
                ColHdrDragging(this, e);
            }
        }

        protected virtual void OnColHdrXButtonClick(iGColHdrXButtonClickEventArgs e)
        {
            if (ColHdrXButtonClick != null)
            {
                ColHdrXButtonClick(this, e);
            }
        }
        #endregion
        #endregion

        
        #region Events wrappers

        /// <summary>
        /// The hot header is cleared unless a header drop-down is open, so a header keeps its hot
        /// look while its drop-down is showing; then the leave event is raised and the tooltip
        /// cleared.
        /// </summary>
        private void DoColHdrMouseLeaveWrapper()
        {
            if (!fColHdrDropDownActive)
            {
                fColHdrDrawnHot = iGColHdrNavigator.Empty;
            }
            DoColHdrMouseLeave();
            GridToolTipClear();
        }
        #endregion

        #region Events calls
        private void DoColHdrMouseLeave()
        {
            // Public events receive the internal column index minus one, so internal index 3 is
            // reported as 2.
            OnColHdrMouseLeave(new iGColHdrMouseEnterLeaveEventArgs(fMouseData.RowIndex, GetColIndexOfColHdrFromMouseData() - 1, GetColHdrKindFromMouseData(), fMouseData.CellBounds));
            SetCursor(null);

            InvalidateMouseDataCellOnHotChangedIfRequired();            
        }

        private void DoColHdrMouseEnter()
        {
            OnColHdrMouseEnter(new iGColHdrMouseEnterLeaveEventArgs(fMouseData.RowIndex, GetColIndexOfColHdrFromMouseData() - 1, GetColHdrKindFromMouseData(), fMouseData.CellBounds));
            
            InvalidateMouseDataCellOnHotChangedIfRequired();
        }

        private void DoColHdrMouseMove(MouseButtons button)
        {
            iGColHdrMouseMoveEventArgs e = new iGColHdrMouseMoveEventArgs(fMouseData.RowIndex, GetColIndexOfColHdrFromMouseData() - 1, 
                GetColHdrKindFromMouseData(), button, 
                fMouseData.CellBounds, fMouseData.MousePos, ModifierKeys, fMouseData.ElemControl);
            OnColHdrMouseMove(e);
        }

        /// <summary>
        /// Width events name the column through GetColIndexOfMergedColHdrs, so a resize of merged
        /// headers reports the column found for the merged group.
        /// </summary>
        private void DoColWidthStartChange(int width)
        {
            iGColWidthEventArgs e = new iGColWidthEventArgs(fMouseData.RowIndex, GetColIndexOfMergedColHdrs(fMouseData.RowIndex, fMouseData.ColOrder) - 1, width);
            OnColWidthStartChange(e);
        }

        private void DoColWidthEndChange(int width)
        {
            iGColWidthEventArgs e = new iGColWidthEventArgs(fMouseData.RowIndex, GetColIndexOfMergedColHdrs(fMouseData.RowIndex, fMouseData.ColOrder) - 1, width);
            OnColWidthEndChange(e);
        }

        private void DoColWidthChanging(int newWidth)
        {
            iGColWidthEventArgs e = new iGColWidthEventArgs(fMouseData.RowIndex, GetColIndexOfMergedColHdrs(fMouseData.RowIndex, fMouseData.ColOrder) - 1, newWidth);
            OnColWidthChanging(e);
        }

        private bool DoColHdrMouseDown(MouseButtons button)
        {
            iGColHdrMouseDownEventArgs e = new iGColHdrMouseDownEventArgs(fMouseData.RowIndex, GetColIndexOfColHdrFromMouseData() - 1, 
                GetColHdrKindFromMouseData(), button,
                fMouseData.CellBounds, fMouseData.MousePos, ModifierKeys, fMouseData.ElemControl);
            OnColHdrMouseDown(e);

            return e.DoDefault;
        }

        private void DoColHdrMouseUp(Keys modifierKeys, MouseButtons button)
        {
            iGColHdrMouseUpEventArgs e = new iGColHdrMouseUpEventArgs(fMouseData.RowIndex, GetColIndexOfColHdrFromMouseData() - 1,
                GetColHdrKindFromMouseData(), button,
                fMouseData.CellBounds, fMouseData.MousePos, modifierKeys, fMouseData.ElemControl);
            OnColHdrMouseUp(e);
        }

        /// <summary>
        /// The target order is passed unchanged for a drop on the group box and reduced by one
        /// otherwise: order 4 dropped in the header is reported as 3, and order 4 dropped on the
        /// group box as 4.
        /// </summary>
        private bool DoColHdrDragging(int newOrder, bool toGroupBox)
        {
            iGColHdrEndDragEventArgs e = new iGColHdrEndDragEventArgs(
                fMouseData.RowIndex,
                GetColIndexOfMergedColHdrs(fMouseData.RowIndex, fMouseData.ColOrder) - 1,
                toGroupBox ? newOrder : newOrder - 1,
                toGroupBox);

            OnColHdrDragging(e);

            return e.DoDefault;
        }

        private bool DoColHdrStartDrag()
        {
            iGColHdrStartDragEventArgs e = new iGColHdrStartDragEventArgs(
                fMouseData.RowIndex,
                GetColIndexOfMergedColHdrs(fMouseData.RowIndex, fMouseData.ColOrder) - 1);

            OnColHdrStartDrag(e);

            return e.DoDefault;
        }

        private bool DoColHdrEndDrag(int newOrder, bool toGroupBox)
        {
            iGColHdrEndDragEventArgs e = new iGColHdrEndDragEventArgs(
                fMouseData.RowIndex,
                GetColIndexOfMergedColHdrs(fMouseData.RowIndex, fMouseData.ColOrder) - 1,
                toGroupBox ? newOrder : newOrder - 1,
                toGroupBox);

            OnColHdrEndDrag(e);

            return e.DoDefault;
        }

        /// <summary>
        /// Unlike the other wrappers, the column comes from the caller's column order rather than
        /// from fMouseData.
        /// </summary>
        private bool DoColDividerDoubleClick(int rowIndex, int colOrder)
        {

            iGColDividerDoubleClickEventArgs e = new iGColDividerDoubleClickEventArgs(rowIndex, fColIdxFromOrd[colOrder] - 1);
            OnColDividerDoubleClick(e);
            return e.DoDefault;
        }

        private void DoColHdrDoubleClick()
        {
            iGColHdrDoubleClickEventArgs e = new iGColHdrDoubleClickEventArgs(fMouseData.RowIndex, GetColIndexOfColHdrFromMouseData() - 1, GetColHdrKindFromMouseData(), fMouseData.CellBounds);
            OnColHdrDoubleClick(e);
        }

        /// <summary>
        /// The returned DoDefault tells the caller whether default handling of the click should go
        /// on.
        /// </summary>
        private bool DoColHdrClick(Keys mofifierKeys, iGElemControl elemControl)
        {
            iGColHdrClickEventArgs e = new iGColHdrClickEventArgs(fMouseData.RowIndex, GetColIndexOfColHdrFromMouseData() - 1, GetColHdrKindFromMouseData(), fMouseData.CellBounds, mofifierKeys, elemControl);
            OnColHdrClick(e);
            return e.DoDefault;
        }

        private bool DoColHdrXButtonClick()
        {
            iGColHdrXButtonClickEventArgs e = new iGColHdrXButtonClickEventArgs(fMouseData.RowIndex,
                fColIdxFromOrd[fMouseData.ColOrder] - 1);
            OnColHdrXButtonClick(e);
            return e.DoDefault;
        }
        #endregion 
        #region special callback methods

        #region Column header mouse behavior methods

        /// <summary>
        /// Handles one move of a column-resize drag in the header. The first move calls
        /// BeginColResize and only then sets fIsColResizing. deltaX is the total distance from the
        /// recorded start X, negated for right-to-left, so a positive value always widens the
        /// column. The columns are either resized at once or a vertical line is moved, and the
        /// changing event reports the resulting width.
        /// </summary>
        private void ProcessHeaderMouseMoveColResize(int x, int y)
        {
            if (!fIsColResizing)
            {
                BeginColResize();
                if (fMouseData.IsEmpty)
                {
                    return;
                }
                fIsColResizing = true;
            }

            bool rightToLeft = RightToLeft == RightToLeft.Yes;

            iGColResizeData data = (iGColResizeData)fMouseData.Tag;
            int deltaX = x - fMouseData.MousePos.X;
            int width = 0;
            // When an immediate resize scrolled the grid, DeltaScrollPos holds the scrolled
            // amount, and moves in the widening direction are absorbed into it: the start X shifts
            // with the pointer and no width changes. After a 20-pixel scroll, the next 20 pixels
            // of widening movement only move the start X.
            if (data.DeltaScrollPos > 0)
            {
                if (((x - data.OldX) > 0 && !rightToLeft) ||
                    ((x - data.OldX) < 0 && rightToLeft))
                {
                    deltaX = x - data.OldX;
                    fMouseData.MousePos.X += deltaX;
                    deltaX = Math.Abs(deltaX);
                    data.DeltaScrollPos -= deltaX;
                    data.OldX = x;
                    fMouseData.Tag = data;
                    return;
                }
            }
            
            if (rightToLeft)
            {
                deltaX = -deltaX;
            }

            // AdjustDelta works with the resize data, which holds the minimum and maximum widths
            // computed in BeginColResize.
            width = AdjustDelta(deltaX, data);

            int regWidth;

            if (fImmediateColResizing)
            {
                int oldHScrollPos = fHScrollBar.Value;
                // width becomes the result of SetColsWidths, and a zero result skips both the
                // repaint and the changing event.
                width = SetColsWidths(fMouseData.ColOrder, data.OldWidths, data.VisibleAllowedCount, width);
                
                if (fAutoResizeCols)
                {
                    DoAutoResizeCols(0, fMouseData.ColOrder + fMouseData.ColCount, 
                        false, false, false);
                }

                AutoHeightHeaderOnEvent(iGAutoHeightEvents.OnResizeCol, false);
                AutoHeightFooterOnEvent(iGAutoHeightEvents.OnResizeCol, false);

                if (width != 0)
                {
                    InvalidateGridAndAdjustScrollBarsIfRedraw();
                }

                // The reported width is read back from the columns after they have been resized.
                regWidth = GetWidthFromWidths(fMouseData.ColOrder, fMouseData.ColCount);
                // A positive difference means the horizontal scroll position dropped during the
                // resize; it is stored only for non-frozen columns, because frozen columns are
                // counted separately from the scrolled ones.
                int sp = oldHScrollPos - fHScrollBar.Value;
                if (sp > 0 && fMouseData.ColOrder >= fFrozenColCount)
                {
                    data.DeltaScrollPos += sp;
                }
            }
            else
            {
                // The line is drawn again at its previous position before being drawn at the new
                // one; BeginColResize drew the first line.
                DrawVResizeLine(data.LastRight);
                if (rightToLeft)
                {
                    // Right-to-left the line moves left from the column's left edge; left-to-right
                    // it sits at the right edge plus the delta, so a column with Right 200 widened
                    // by 30 gets the line at 229.
                    data.LastRight = fMouseData.CellBounds.Left - width;
                }
                else
                {
                    data.LastRight = fMouseData.CellBounds.Right + width - 1;
                }

                DrawVResizeLine(data.LastRight);
                
                // In this mode the reported width is worked out from the starting bounds,
                // because the columns are not resized until the drag ends.
                regWidth = fMouseData.CellBounds.Width + width;
            }
            
            // The changing event is raised only when the delta gives a non-zero width change.
            if (width != 0)
            {
                DoColWidthChanging(regWidth);
                if (fMouseData.IsEmpty)
                {
                    return;
                }
            }

            // The updated data is stored back in fMouseData.Tag for the next move.
            data.OldX = x;
            fMouseData.Tag = data;
        }

        /// <summary>
        /// Starts a column resize: records the current widths of the columns under the header,
        /// raises the start-change event with their total width, and stores an iGColResizeData with
        /// a zero scroll offset, the press X as OldX, the first line position and the allowed width
        /// range.
        /// </summary>
        private void BeginColResize()
        {
            int[] oldWidths;
            int visibleAllowResizeCount;
            GetDataForSetColsWidths(fMouseData.ColOrder, fMouseData.ColCount, out visibleAllowResizeCount, out oldWidths);
            DoColWidthStartChange(GetWidthFromWidths(fMouseData.ColOrder, fMouseData.ColCount));
            
            if (fMouseData.IsEmpty)
            {
                return;
            }

            int resizeLineX;

            bool rightToLeft = RightToLeft == RightToLeft.Yes;
            if (rightToLeft)
            {
                resizeLineX = fMouseData.CellBounds.Left;
            }
            else
            {
                resizeLineX = fMouseData.CellBounds.Right - 1;
            }

            int maxW, minW;
            int x, cbw;
            // For the first visible column the extra width for group levels is left out of the
            // sizable width; left-to-right its left edge also moves right. With X 0, width 150 and
            // an extra width of 40, x becomes 40 and cbw 110.
            if (IsFirstVisibleCol(fMouseData.ColOrder))
            {
                int w = GetGroupLevelsExtraWidth();
                cbw = fMouseData.CellBounds.Width - w;
                x = fMouseData.CellBounds.X;
                if (!rightToLeft)
                {
                    x += w;
                }
            }
            else
            {
                x = fMouseData.CellBounds.X;
                cbw = fMouseData.CellBounds.Width;
            }
            GetColsMinMaxWidth(fMouseData.ColOrder, fMouseData.ColCount, x, x + cbw, true, true, out maxW, out minW);
            fMouseData.Tag = new iGColResizeData(oldWidths, 0, fMouseData.MousePos.X, resizeLineX, 
                visibleAllowResizeCount, minW, maxW, x, cbw);
            
            if (!fImmediateColResizing)
            {
                // In non-immediate mode the first resize line is drawn here and moved by
                // ProcessHeaderMouseMoveColResize.
                DrawVResizeLine(resizeLineX);
            }
        }

        /// <summary>
        /// Same as the fuller overload with an empty protected range, so every sizable visible
        /// column is also counted as one that may shrink.
        /// </summary>
        private int GetDataForSetColsWidths(int colOrder, int colCount, out int visibleAllowResizeCount, out int[] oldWidths)
        {
            int tmp;
            return GetDataForSetColsWidths(colOrder, colCount, 0, 0, out visibleAllowResizeCount, out tmp, out oldWidths);
        }
        
        /// <summary>
        /// Walks colCount consecutive display orders from colOrder. Widths of visible columns go
        /// into oldWidths at their position in the range, and hidden ones stay 0. It counts the
        /// visible sizable columns and, among them, those outside the prohibit-decrease range, and
        /// returns the total visible width. For orders 2 to 4 with order 3 protected, all visible
        /// and sizable, the counts are 3 and 2.
        /// </summary>
        private int GetDataForSetColsWidths(int colOrder, int colCount,
            int prohibitDecreaseColOrder, int prohibitDecreaseColCount,
            out int visibleAllowResizeCount,
            out int visibleAllowDecreaseCount,out int[] oldWidths)
        {
            oldWidths = new int[colCount];
            int i = 0;
            visibleAllowResizeCount = 0;
            visibleAllowDecreaseCount = 0;
            int colWidth = 0;
            while (i < colCount)
            {
                int ci = fColIdxFromOrd[colOrder];
                iGColData cd = fColDatas[ci];
                if (IsColVisible(cd.Visible, cd.ShowWhenGrouped, ci))
                {
                    oldWidths[i] = cd.Width;
                    colWidth += cd.Width;

                    if (cd.AllowSizing)
                    {
                        visibleAllowResizeCount++;

                        if (colOrder < prohibitDecreaseColOrder ||
                            colOrder >= prohibitDecreaseColOrder + prohibitDecreaseColCount)
                        {
                            visibleAllowDecreaseCount++;
                        }
                    }
                }

                i++;
                colOrder++;
            }
            
            return colWidth;
        }
        
        /// <summary>
        /// Adds one column's minimum and maximum width to the running totals, skipping hidden
        /// columns when checkVisible is set. A column that may not be sized, when that is checked,
        /// adds its current width to both totals; a negative MinWidth counts as 0.
        /// </summary>
        private void GetSimpleNormalColMinMaxWidth(int colOrder, bool checkVisible, bool checkAllowSizing,
            ref int max, ref int min)
        {
            int minH;
            int maxH;

            int ci = fColIdxFromOrd[colOrder];
            iGColData cd = fColDatas[ci];
            if (checkVisible && !IsColVisible(cd.Visible, cd.ShowWhenGrouped, ci))
            {
                return;
            }

            if (checkAllowSizing && !cd.AllowSizing)
            {
                minH = cd.Width;
            }
            else if (cd.MinWidth < 0)
            {
                minH = 0;
            }
            else
            {
                minH = cd.MinWidth;
            }
            min += minH;
            // Once max reaches int.MaxValue nothing more is added, which keeps the total from
            // overflowing.
            if (max < int.MaxValue)
            {
                if (checkAllowSizing && !cd.AllowSizing)
                {
                    maxH = cd.Width;
                }
                else if (cd.MaxWidth < 0)
                {
                    // A negative MaxWidth means no limit: adding int.MaxValue minus the current
                    // total sets max to exactly int.MaxValue, so with max at 300 it becomes
                    // int.MaxValue.
                    maxH = int.MaxValue - max;
                }
                else
                {
                    maxH = cd.MaxWidth;
                }
                max = max + maxH;
            }
        }

        private void GetSimpleNormalColsMinMaxWidth(int colOrder, int colCount, bool checkVisible, bool checkAllowSizing,
            ref int max, ref int min)
        {
            // endOrder is inclusive, so colCount display orders starting at colOrder are visited.
            for (int endOrder = colOrder + colCount - 1; colOrder <= endOrder; colOrder++)
            {
                GetSimpleNormalColMinMaxWidth(colOrder, checkVisible, checkAllowSizing, ref max, ref min);
            }
        }

        /// <summary>
        /// Computes the width range a column or column group may be dragged to. Auxiliary columns
        /// get 0 for both. A row-text column uses the whole row-text span, always checking
        /// visibility. With fAutoResizeCols set, the range is then narrowed so the columns after it
        /// still fit between their own minimum and maximum totals.
        /// </summary>
        private void GetColsMinMaxWidth(int colOrder, int colCount, int colLeft, int colRight, 
            bool checkVisible, bool checkAllowSizing, out int max, out int min)
        {
            max = 0;
            min = 0;
            iGColDisposition colDisp = GetColDisposition(colOrder);
            if (colDisp == iGColDisposition.Auxiliary)
            {
                return;
            }
            else if (colDisp == iGColDisposition.RowText)
            {
                // colOrder and colCount are replaced so the loop over later columns below starts
                // after the whole row-text span.
                colOrder = fRowTextStartColNear;
                colCount = GetRowTextEndColOrder() - fRowTextStartColNear + 1; 
                GetSimpleNormalColsMinMaxWidth(colOrder, colCount, true, checkAllowSizing, ref max, ref min);
            }
            else
            {
                GetSimpleNormalColsMinMaxWidth(colOrder, colCount, checkVisible, checkAllowSizing, ref max, ref min);
            }
            if (fAutoResizeCols)
            {
                int minEnd = 0;
                int maxEnd = 0;

                for (int nextOrder = colOrder + colCount; nextOrder < fColCount; nextOrder++)
                {
                    int nextCi = fColIdxFromOrd[nextOrder];
                    iGColData nextCd = fColDatas[nextCi];
                    if (!IsColVisible(nextCd.Visible, nextCd.ShowWhenGrouped, nextCi))
                    {
                        continue;
                    }
                    
                    // A later sizable column adds MinWidth only when it is positive; a MaxWidth
                    // that is not positive makes maxEnd int.MaxValue, and it stays there because
                    // the following additions are skipped.
                    if (nextCd.AllowSizing)
                    {
                        if (nextCd.MinWidth > 0)
                        {
                            minEnd += nextCd.MinWidth;
                        }
                        if (nextCd.MaxWidth > 0 && maxEnd < int.MaxValue)
                        {
                            maxEnd += nextCd.MaxWidth;
                        }
                        else
                        {
                            maxEnd = int.MaxValue;
                        }
                    }
                    else
                    {
                        // A later column that may not be sized needs exactly its current width, so
                        // it is added to both totals.
                        minEnd += nextCd.Width;
                        if (maxEnd < int.MaxValue)
                        {
                            maxEnd += nextCd.Width;
                        }
                    }
                }

                int right;
                if (this.RightToLeft == RightToLeft.Yes)
                {
                    // right is the space available to the range and the columns after it, less the
                    // border and the vertical scroll bar width.
                    right = colRight - GetBorderSize() - GetVScrollBarWidth();
                }
                else
                {
                    right = this.Width - GetBorderSize() - GetVScrollBarWidth() - colLeft;
                }
                // With right 500 and later columns needing 100 to 250, the range may run from 250
                // to 400; with an unbounded maxEnd, minLimit goes negative and is clamped to 0.
                int minLimit = right - maxEnd;
                int maxLimit = right - minEnd;
                if (maxLimit < 0)
                {
                    maxLimit = 0;
                }
                if (minLimit < 0)
                {
                    minLimit = 0;
                }

                // The limits only narrow the range: own bounds of 50 and int.MaxValue become 250
                // and 400.
                if (minLimit > min)
                {
                    min = minLimit;
                }
                if (maxLimit < max)
                {
                    max = maxLimit;
                }
            }

            // When the limits conflict, max is raised to min, so min 250 and max 200 give a range
            // of exactly 250.
            if (min > max)
            {
                max = min;
            }
        }
        #endregion
        #endregion
    }


}
