using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Imaging;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.ComponentModel;

namespace EvteRio.Windows.iGridLib {
public partial class iGrid : Control, ISupportInitialize {

    private void ProcessFooterMouseMove(int x, int y, MouseButtons button) {
        // Returns false when a handler for the area being left wants to stop the default action;
        // nothing more is done on this move.
        if (!this.RaiseMouseLeaveEventForPreviousMouseArea(iGMouseArea.Footer))
        {
            // user wants to stop the default action
            return;
        }

        // get the information about the cell under the mouse
        Rectangle newMouseDataBounds;
        int newMouseDataRowIndex, newMouseDataRowSpan, newMouseDataColOrder, newMouseDataColSpan;
        if (GetFooterCellFromPointInternal(x, y, out newMouseDataRowIndex, out newMouseDataRowSpan,
                                           out newMouseDataColOrder, out newMouseDataColSpan, out newMouseDataBounds))
        {
            // mouse is over one of the columns of the area
            iGMouseEventsData newMouseData = new iGMouseEventsData(x, y, button, iGMouseArea.Footer,
                                                                   newMouseDataRowIndex, newMouseDataRowSpan,
                                                                   newMouseDataColOrder, newMouseDataColSpan,
                                                                   iGControlState.Normal, newMouseDataBounds, false,
                                                                   -1, iGElemControl.None, Rectangle.Empty, null);

            // A new cell is one with another row or col order, or any move that comes from outside
            // the footer; in that case Leave for the old cell is raised before Enter for the new
            // one.
            if (fMouseData.IsEmpty || fMouseData.Area != iGMouseArea.Footer || fMouseData.RowIndex != newMouseDataRowIndex ||
                                      fMouseData.ColOrder != newMouseDataColOrder)
            {
                // the mouse is over another cell

                // we need to handle MouseLeave for the old cell
                if (!fMouseData.IsEmpty && fMouseData.Area == iGMouseArea.Footer) {
                    DoFooterCellMouseLeaveWrapper();
                    // A Leave or Enter handler stops the default action by emptying fMouseData, so
                    // the check follows each raise.
                    if (fMouseData.IsEmpty) {
                        // user wants to stop the default action
                        return;
                    }
                }

                // now update the mouse data
                fMouseData = newMouseData;
                // next function should not set fMouseData to empty
                DoFooterCellMouseEnter();
                if (fMouseData.IsEmpty) {
                    // user wants to stop the default action
                    return;
                }

                // update the tooltip
                this.GridToolTipInitFromMouseData();
            }
            else
            {
                // update the fMouseData
                fMouseData = newMouseData;
            }

        }
        else if (this.GetFooterRowHdrBounds().Contains(x, y))
        {
            // gets out only if the user wants to -> no need to check the return value
            if (!fMouseData.IsEmpty && fMouseData.Area == iGMouseArea.Footer &&
                !fMouseData.IsFooterRowHdr)
            {
                DoFooterCellMouseLeaveWrapper();
                if (fMouseData.IsEmpty) {
                    // user wants to stop the default action
                    return;
                }
            }

            iGMouseEventsData newMouseData = iGMouseEventsData.CreateFooterRowHdrData(fFooterRowCount,
                                                                                      this.GetFooterRowHdrBounds(),
                                                                                      new Point(x, y));

            if (fMouseData.IsEmpty || !fMouseData.IsFooterRowHdr)
            {
                fMouseData = newMouseData;

                // next function should not set fMouseData to empty
                DoFooterCellMouseEnter();
                if (fMouseData.IsEmpty) {
                    // user wants to stop the default action
                    return;
                }

                // update the tooltip
                this.GridToolTipInitFromMouseData();
            }

            // The new data is always stored, so the mouse position is current for the MouseMove
            // event even when no Enter was raised.
            fMouseData = newMouseData;
        }
        else
        {
            // gets out only if the user wants to -> no need to check the return value
            if (!fMouseData.IsEmpty && fMouseData.Area == iGMouseArea.Footer &&
                !fMouseData.IsFooterExtraCell)
            {
                DoFooterCellMouseLeaveWrapper();
                if (fMouseData.IsEmpty) {
                    // user wants to stop the default action
                    return;
                }
            }

            iGMouseEventsData newMouseData = iGMouseEventsData.CreateFooterExtraCellData(fFooterRowCount,
                                                                                         this.GetFooterExtraCellBounds(),
                                                                                         new Point(x, y));

            if (fMouseData.IsEmpty || !fMouseData.IsFooterExtraCell)
            {
                fMouseData = newMouseData;
                
                // next function should not set fMouseData to empty
                DoFooterCellMouseEnter();
                if (fMouseData.IsEmpty) {
                    // user wants to stop the default action
                    return;
                }

                // update the tooltip
                this.GridToolTipInitFromMouseData();
            }

            fMouseData = newMouseData;
        }

        // do default action for MouseMove
        DoFooterCellMouseMove(button);
    }

    private void ProcessFooterMouseDown(int x, int y, MouseButtons button) {
        // update the mouse data
        fMouseData.MousePos = new Point(x, y);
        // The press position is kept apart from MousePos, which later moves keep updating.
        fMouseData.MouseDownMousePos = fMouseData.MousePos;
        fMouseData.State = iGControlState.Pressed;
        fMouseData.MouseButton = button;

        // do default action for MouseDown (the return value of this function is ignored)
        DoFooterCellMouseDown();
    }

    private void ProcessFooterMouseUp(int x, int y, MouseButtons button) {
        // do default action for MouseUp (the return value of this function is ignored)
        DoFooterCellMouseUp();
        if (fMouseData.IsEmpty) {
            // user wants to stop the default action
            return;
        }

        // A click is raised only for a left press and left release inside the same cell bounds.
        if (fMouseData.State == iGControlState.Pressed && button == MouseButtons.Left &&
                fMouseData.MouseButton == MouseButtons.Left &&
                (fMouseData.CellBounds.Contains(x, y))) {

            // do default action for Click (the return value of this function is ignored)
            DoFooterCellClick(Control.ModifierKeys);
            if (fMouseData.IsEmpty) {
                // user wants to stop the default action
                return;
            }
        }

        // update the mouse data
        fMouseData.State = iGControlState.Normal;
        fMouseData.MouseButton = button;
    }

    private void ProcessFooterDoubleClick() {
        // do default action for DoubleClick (the return value of this function is ignored)
        DoFooterCellDoubleClick();
    }

    private void ProcessHeaderMouseMove(int x, int y, MouseButtons button) {
        int rowIndex = -1, colOrder = -1, newMouseDataX = 0, newMouseDataY = 0, newMouseDataWidth = 0, newMouseDataHeight = 0;
        int resizeOffset = this.fColResizeAreaExtentToDivider;
        bool isRightToLeft = this.RightToLeft == RightToLeft.Yes;
        bool isLastVisibleCol = false;
        bool getColHdrAllowed = false;
        bool mousePosIsOverGroupBox = false;
        bool mousePosIsInsideAColGroupBox = false;

        if (!this.RaiseMouseLeaveEventForPreviousMouseArea(iGMouseArea.Header))
        {
            // user wants to stop the default action
            return;
        }

        int newMouseDataColHdrColOrder;
        Rectangle groupBox = this.GetGroupBoxBounds(isRightToLeft);
        mousePosIsOverGroupBox = groupBox.Contains(x, y);
        newMouseDataColHdrColOrder = -1;
        // get the information about the cell under the mouse
        if (mousePosIsOverGroupBox)
        {
            // the mouse is over the group box, so it is not over a column header
            getColHdrAllowed = false;
            using (Graphics g = this.CreateGraphics())
            {
                int groupBoxColIndex;
                mousePosIsInsideAColGroupBox =
                    this.GetGroupBoxColHdrFromPointInternal(g, x, y,
                        isRightToLeft, out newMouseDataColHdrColOrder,
                        out groupBoxColIndex, out newMouseDataX, out newMouseDataY,
                        out newMouseDataWidth, out newMouseDataHeight);

                if (mousePosIsInsideAColGroupBox)
                {
                    // yes -> let's prepare the data for that group box
                    rowIndex = 0;
                    colOrder = this.GetColOrder(groupBoxColIndex);
                }
            }
        }
        else
        {
            mousePosIsInsideAColGroupBox = false;
            getColHdrAllowed = this.GetColHdrFromPointNoMerge(x, y, out rowIndex, out colOrder,
                out newMouseDataX, out newMouseDataY, out newMouseDataWidth, out newMouseDataHeight,
                resizeOffset, isRightToLeft, out isLastVisibleCol);
        }

        if (getColHdrAllowed || mousePosIsInsideAColGroupBox)
        {
            // it looks like the mouse is over one of the columns of the area

            // these are the default colspan and rowspan, used if the column isn't merged
            int newRowSpan = 1;
            int newColSpan = 1;
            bool ColResizeCouldOccur = false;

            // but is the column merged?
            if (getColHdrAllowed)
            {
                this.Span__GetMergedCellBoundsHorz(iGGridSection.Header, rowIndex, ref colOrder, ref newColSpan,
                                                   ref newMouseDataX, ref newMouseDataWidth, isRightToLeft);

                // save the information as it's needed later if the column cannot be resized
                int unmergedColOrder = colOrder;
                int unmergedColSpan = newColSpan;
                int unmergedNewMouseDataX = newMouseDataX;
                int unmergedNewMouseDataWidth = newMouseDataWidth;

                // next code modifies the above values
                this.ColHdrMouseMoveCheckFrozenColsAndColWidth(isRightToLeft, x,
                    ref resizeOffset, ref colOrder, ref newMouseDataX, ref newMouseDataWidth,
                    ref isLastVisibleCol);

                if (ColHdrMouseMoveCheckAndAdjustForResizing(isRightToLeft, resizeOffset, x, rowIndex,
                    ref colOrder, ref newColSpan, ref newMouseDataX, ref newMouseDataWidth, isLastVisibleCol))
                {
                    // the mouse is over a resize area; the column can be
                    // resized only when no mouse button is pressed
                    if (button == MouseButtons.None)
                    {
                        ColResizeCouldOccur =
                            (this.CanResizeAtLeastOneCol(colOrder, newColSpan)) &&
                            (!IsCellDropDownActive());
                    }

                    // Without a possible resize the hit goes back to the cell actually under the
                    // mouse, so hot tracking and events refer to that cell and not to the
                    // neighbour whose divider was hit.
                    if (!ColResizeCouldOccur)
                    {
                        // restore the information to the info
                        // before adjusting for resizing
                        colOrder = unmergedColOrder;
                        newColSpan = unmergedColSpan;
                        newMouseDataX = unmergedNewMouseDataX;
                        newMouseDataWidth = unmergedNewMouseDataWidth;
                    }
                }

                // The vertical merge is applied after the final colOrder is known, because the
                // resize adjustment can change the column.
                Span__GetMergedCellBoundsVert(
                    iGGridSection.Header, ref rowIndex, ref newRowSpan, colOrder,
                    ref newMouseDataY, ref newMouseDataHeight);
            }

            // update the fMouseData
            int newMouseDataColIdx = fColIdxFromOrd[colOrder];

            IiGControlPaint controlPaint, otherControlPaint;
            iGIndent contentIndent;
            bool drawParamFlag;
            this.GetHeaderDrawParams(true, out controlPaint, out otherControlPaint,
                                     out contentIndent, out drawParamFlag);

            // the area in which the ElemControls are searched
            int elemAreaX = newMouseDataX;
            int elemAreaY = newMouseDataY;
            int elemAreaWidth = newMouseDataWidth;
            int elemAreaHeight = newMouseDataHeight;
            if (getColHdrAllowed)
            {
                this.ExcludeGridLinesFromColHdrBounds(rowIndex, colOrder, isRightToLeft,
                    ref elemAreaX, ref elemAreaY, ref elemAreaWidth, ref elemAreaHeight);
            }
            else if (mousePosIsInsideAColGroupBox && !controlPaint.HeaderHasBorder)
            {
                elemAreaX++;
                elemAreaY++;
                elemAreaWidth -= 2;
                elemAreaHeight -= 2;
            }
            elemAreaX += contentIndent.fLeft;
            elemAreaWidth -= contentIndent.fRight + contentIndent.fLeft;
            elemAreaY += contentIndent.fTop;
            elemAreaHeight -= contentIndent.fTop + contentIndent.fBottom;

            Rectangle newMouseDataElemCtlBounds;
            iGElemControl newMouseDataElemCtl = this.GetElemControlUnderMouse(
                iGGridSection.Header, rowIndex, newMouseDataColIdx,
                x, y, elemAreaX, elemAreaY,
                elemAreaWidth, elemAreaHeight, isRightToLeft,
                mousePosIsInsideAColGroupBox,
                out newMouseDataElemCtlBounds);

            // no column resizing over an ElemControl or while a drop-down is active
            if (newMouseDataElemCtl != iGElemControl.None || this.IsAnyDropDownActive())
            {
                ColResizeCouldOccur = false;
            }

            Rectangle newMouseDataBounds = new Rectangle(newMouseDataX, newMouseDataY,
                                                         newMouseDataWidth, newMouseDataHeight);
            iGMouseEventsData newMouseData = new iGMouseEventsData(x, y, button, iGMouseArea.Header,
                                                                   rowIndex, newRowSpan, colOrder, newColSpan,
                     iGControlState.Hot,
                     newMouseDataBounds, mousePosIsInsideAColGroupBox,
                     newMouseDataColHdrColOrder, newMouseDataElemCtl,
                     newMouseDataElemCtlBounds, null);

            // The group-box flag is part of the comparison because a group-box item and a column
            // header can share the same row and col order.
            if (fMouseData.IsEmpty || mousePosIsInsideAColGroupBox != fMouseData.HeaderGroupBox ||
                fMouseData.Area != iGMouseArea.Header ||
                rowIndex != fMouseData.RowIndex || colOrder != fMouseData.ColOrder)
            {
                // the mouse is over another cell

                // we need to handle MouseLeave for the old cell
                if (!fMouseData.IsEmpty && fMouseData.Area == iGMouseArea.Header) {
                    DoColHdrMouseLeaveWrapper();
                    if (fMouseData.IsEmpty) {
                        // user wants to stop the default action
                        return;
                    }
                }

                // now update the mouse data
                fMouseData = newMouseData;

                // An active cell drop-down draws the hot state itself; an active column-header
                // drop-down keeps the cell it was opened for drawn hot.
                if (this.IsCellDropDownActive())
                {
                    // no drawn hot for the cell under the mouse since
                    // the active DropDown will draw hot this cell
                    fColHdrDrawnHot = iGColHdrNavigator.Empty;
                }
                else if (!this.fColHdrDropDownActive)
                {
                    fColHdrDrawnHot = new iGColHdrNavigator(rowIndex, newMouseDataColIdx,
                                                            newMouseDataBounds);
                }
                // keep drawn hot for the cell under the active RowHdr DropDown

                // next function should not set fMouseData to empty
                DoColHdrMouseEnter();
                if (fMouseData.IsEmpty) {
                    // user wants to stop the default action
                    return;
                }

                // update the tooltip
                this.GridToolTipInitFromMouseData();

                if (newMouseDataElemCtl != iGElemControl.None)
                {
                    // make sure the tooltip is adjsted properly
                    this.GridToolTipAdjustForElemControl(rowIndex, newMouseDataColIdx,
                                                         true, newMouseDataElemCtl);
                    // invalidate the cell so ElemControl is drawn hot
                    this.Invalidate(newMouseDataBounds);
                }
            }
            else
            {
                // not entering a new mouse cell, but the ElemControl
                // could have changed, so check that
                if (newMouseDataElemCtl != fMouseData.ElemControl)
                {
                    // the ElemControl has changed, let's adjust the tooltip
                    // and invalidate so the new ElemControl is hot drawn
                    if (newMouseDataElemCtl != iGElemControl.None)
                    {
                        // there is a new ElemControl, adjust the tooltip accordingly
                        this.GridToolTipAdjustForElemControl(rowIndex, newMouseDataColIdx,
                                                             true, newMouseDataElemCtl);
                    }
                    else if (this.fToolTipTextForCellControlDiffers)
                    {
                        // restore the tooltip to be the one for the cell
                        this.GridToolTipSetTo(fToolTipTextForCell);
                    }

                    // invalidate the cell so the new ElemControl is drawn hot
                    this.Invalidate(newMouseDataBounds);
                }

                // update the fMouseData
                fMouseData = newMouseData;
            }

            if (ColResizeCouldOccur)
            {
                this.SetCursor(fCursorColResize);
            }
            else
            {
                this.SetCursor(null);
            }

            // do default action for MouseMove
            this.DoColHdrMouseMove(button);

            if (fMouseData.IsEmpty)
            {
                // user wants to stop the default action
                return;
            }
        }
        else
        {
            // no header cell with mouse over it. It could be extra header
            // cell or the row header area

            // check the extra header cell
            Rectangle extraHdrBounds = this.GetHeaderExtraCellBounds(isRightToLeft);
            if (extraHdrBounds.Contains(x, y))
            {
                // gets out only if the user wants to -> no need to check the return value
                if (!fMouseData.IsEmpty && fMouseData.Area == iGMouseArea.Header &&
                    !fMouseData.IsHeaderExtraCell) {
                    DoColHdrMouseLeaveWrapper();
                    if (fMouseData.IsEmpty) {
                        // user wants to stop the default action
                        return;
                    }
                }

                // On entry the new data was just built, so it is not rebuilt before the MouseMove
                // event; otherwise it is refreshed with the current position.
                bool fireMouseMoveNow = true;
                if (fMouseData.IsEmpty || !fMouseData.IsHeaderExtraCell)
                {
                    fMouseData = iGMouseEventsData.CreateHeaderExtraCellData(fHeaderRowCount,
                                                                             iGControlState.Hot,
                                                                             extraHdrBounds,
                                                                             new Point(x, y));
                    fireMouseMoveNow = false;

                    // next function should not set fMouseData to empty
                    DoColHdrMouseEnter();
                    if (fMouseData.IsEmpty) {
                        // user wants to stop the default action
                        return;
                    }

                    // update the tooltip
                    this.GridToolTipInitFromMouseData();
                }

                // The invalidation only happens when the extra cell was left in a state other than
                // Hot, such as after a press.
                if (fMouseData.State != iGControlState.Hot)
                {
                    // set the extra cell drawn hot
                    InvalidateMouseDataCellOnHotChangedIfRequired();
                }

                if (fireMouseMoveNow)
                {
                    fMouseData = iGMouseEventsData.CreateHeaderExtraCellData(fHeaderRowCount,
                                                                             iGControlState.Hot,
                                                                             extraHdrBounds,
                                                                             new Point(x, y));
                }

                // do default action for MouseMove
                DoColHdrMouseMove(button);
                if (fMouseData.IsEmpty) {
                    // user wants to stop the default action
                    return;
                }
            }
            else
            {
                // gets out only if the user wants to -> no need to check the return value
                int rowHeaderLeft = this.GetRowHeaderAreaLeft(isRightToLeft);
                int rowHeaderWidth = fRowHeader.EffectiveWidth();
                // The row header part of the header counts only outside the group box, since the
                // group box can overlap the same x range.
                if (!mousePosIsOverGroupBox &&
                    x >= rowHeaderLeft && x < rowHeaderLeft + rowHeaderWidth)
                {
                    Rectangle rowHeaderBounds = new Rectangle(rowHeaderLeft,
                                                              this.GetColumnHeaderAreaTopEdge(),
                                                              rowHeaderWidth, this.HeaderVisibleRowsTotalHeight);

                    if (!fMouseData.IsEmpty && fMouseData.Area == iGMouseArea.Header &&
                        !fMouseData.IsHeaderRowHdr)
                    {
                        DoColHdrMouseLeaveWrapper();
                        if (fMouseData.IsEmpty) {
                            // user wants to stop the default action
                            return;
                        }
                    }

                    iGMouseEventsData newMouseData = iGMouseEventsData.CreateHeaderRowHdrData(fHeaderRowCount,
                        this.IsAnyDropDownActive() ? iGControlState.Normal : iGControlState.Hot,
                        rowHeaderBounds, new Point(x, y));

                    if (fMouseData.IsEmpty || !fMouseData.IsHeaderRowHdr)
                    {
                        fMouseData = newMouseData;

                        // next function should not set fMouseData to empty
                        DoColHdrMouseEnter();
                        if (fMouseData.IsEmpty) {
                            // user wants to stop the default action
                            return;
                        }

                        // update the tooltip
                        this.GridToolTipInitFromMouseData();
                    }

                    fMouseData = newMouseData;
                    // do default action for MouseMove
                    DoColHdrMouseMove(button);
                    if (fMouseData.IsEmpty) {
                        // user wants to stop the default action
                        return;
                    }
                }
                else
                {
                    // the mouse isn't over a valid cell
                    // gets out only if the user wants to -> no need to check the return value
                    if (!fMouseData.IsEmpty && fMouseData.Area == iGMouseArea.Header) {
                        DoColHdrMouseLeaveWrapper();
                    }
                    // Outside every header part the mouse data is cleared, so the next move into
                    // any cell starts with a fresh MouseEnter.
                    fMouseData = iGMouseEventsData.Empty;
                }
            }
        }
    }

    private void ProcessHeaderMouseDown(int x, int y, MouseButtons button) {
        // A new press starts without the flag for a closing header drop-down, which would block
        // column moving on the next drag.
        fClosingColHdrDropDown = false;

        // update the mouse data only for a valid cell
        fMouseData.MousePos = new Point(x, y);
        fMouseData.MouseDownMousePos = fMouseData.MousePos;

        // do default action for MouseDown
        fCurColHeaderAllowPress = this.DoColHdrMouseDown(button);
        if (fMouseData.IsEmpty) {
            // user wants to stop the default action
            return;
        }

        // update the mouse data
        fMouseData.State = iGControlState.Pressed;
        fMouseData.MouseButton = button;

        if (button == MouseButtons.Left)
        {
            // A press on a resize divider starts a resize; none of the press handling below
            // applies to it.
            if (Cursor == fCursorColResize)
                return;

            if (fCurColHeaderAllowPress)
            {
                // set the indicator
                fMouseData.MouseDownOnAColHdr = true;

                // check where the mouse is going down
                // if the focus is on a header drop down
                // then the header shouldn't be drawn pressed,
                // because the click action will only close
                // the DropDown and allow focus in the grid
                switch (fMouseData.ElemControl)
                {
                // These ElemControls do their work on click, so the header is not drawn pressed.
                case iGElemControl.EllipsisButton:
                case iGElemControl.CheckBox:
                case iGElemControl.TreeButton:
                    break;
                case iGElemControl.None:
                    // the header should be drawn pressed
                    InvalidateMouseDataCellOnPressChangedIfRequired();
                    break;
                case iGElemControl.XButton:
                    this.Invalidate(fMouseData.CellBounds);
                    break;
                // The combo button opens the column header drop-down at once, but only while a
                // header cell is drawn hot.
                case iGElemControl.ComboButton:
                    if (!fColHdrDrawnHot.IsEmpty)
                    {
                        RequestEditColHdrInternal();
                    }
                    break;
                }
            }
        }
    }

    private void ProcessHeaderMouseMovePressed(int x, int y, MouseButtons button) {
        // A left-button drag can resize, press the X button or move the column; any other drag
        // only raises MouseMove.
        if (fMouseData.MouseButton == MouseButtons.Left) {
            if (Cursor == fCursorColResize) {
                ProcessHeaderMouseMoveColResize(x, y);
            }
            else if (fMouseData.ElemControl == iGElemControl.XButton) {
                this.ProcessHeaderMouseMovePressedXButton(x, y, button);
            }
            else if (!fMouseData.IsHeaderExtraCell && !fMouseData.IsHeaderRowHdr &&
                !IsAnyDropDownActive() && !fClosingColHdrDropDown &&
                    fMouseData.ElemControl == iGElemControl.None) {
                ProcessHeaderMouseMoveColMove(x, y);
            }
            else {
                this.DoColHdrMouseMove(button);
            }
        }
        else {
            // do default action for MouseMove
            this.DoColHdrMouseMove(button);
        }
    }

    private void ProcessHeaderMouseMovePressedXButton(int x, int y, MouseButtons button) {
        // update the mouse position
        this.fMouseData.MousePos = new Point(x, y);

        // do default action for MouseMove
        this.DoColHdrMouseMove(button);

        this.Invalidate(fMouseData.CellBounds);
    }

    private void ProcessHeaderMouseUp(int x, int y, MouseButtons button) {
        // the left mouse button must be used to switch between
        // colmove colresize or to stop any drop down
        if (button == MouseButtons.Left) {
            // A left release that ends a resize or a column move consumes the release, so no click
            // is raised for it.
            if (StopHeaderAction(true)) {
                return;
            }
        }

        Keys modifierKeys = Control.ModifierKeys;

        // do default action for MouseUp
        DoColHdrMouseUp(modifierKeys, button);
        if (fMouseData.IsEmpty) {
            // user wants to stop the default action
            return;
        }

        // A click needs a left press and release in the same cell, not on a resize divider, with
        // pressing allowed for the header and this cell and no drop-down open.
        if (fMouseData.State == iGControlState.Pressed && button == MouseButtons.Left &&
                (fMouseData.CellBounds.Contains(x, y)) &&
                Cursor != fCursorColResize && fHeaderAllowPress &&
                fCurColHeaderAllowPress && !IsAnyDropDownActive())
        {
            // do default action for Click
            bool isColHdrCell = !fMouseData.IsHeaderRowHdr && !fMouseData.IsHeaderExtraCell;
            bool isColHdrGroupBox = fMouseData.HeaderGroupBox;
            bool sortColHdrCellValidElem = isColHdrCell && fMouseData.ElemControl == iGElemControl.None;
            int colOrder = fMouseData.ColOrder;
            int colCount = fMouseData.ColCount;

            // search for ElemControl only if the colhdr cell is active
            iGElemControl elemCtl = iGElemControl.None;
            Rectangle elemCtlBounds;
            if (isColHdrCell)
            {
                elemCtl = this.GetElemControlUnderMouse(iGGridSection.Header,
                    fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder],
                    x, y, fMouseData.CellBounds.X, fMouseData.CellBounds.Y,
                    fMouseData.CellBounds.Width, fMouseData.CellBounds.Height,
                    this.RightToLeft == RightToLeft.Yes, fMouseData.HeaderGroupBox,
                    out elemCtlBounds);
            }

            // The ElemControl is searched again at the release point; the click counts only when
            // it matches the one under the press.
            if (elemCtl == fMouseData.ElemControl)
            {
                if (DoColHdrClick(modifierKeys, elemCtl))
                {
                    if (elemCtl == iGElemControl.XButton)
                    {
                        // remove from the group box only if the click was on the button
                        if (fMouseData.ElemControlBounds.Contains(fMouseData.MousePos) &&
                            DoColHdrXButtonClick())
                        {
                            RemoveColFromGroupBox(fMouseData.ColOrder, fMouseData.ColOrder, fMouseData.ColOrder, 1);
                        }
                    }
                    else if ((sortColHdrCellValidElem || isColHdrGroupBox) &&
                        CheckUnmergeCellsSortGroup(iGUnmergeCellsRequiredReason.Sorting,
                        fColIdxFromOrd[colOrder] - 1))
                    {
                        if (isColHdrGroupBox)
                        {
                            DoDefaultGroupInternal(fColIdxFromOrd[colOrder]);
                        }
                        else if (sortColHdrCellValidElem)
                        {
                            AdjustSortObject();
                            bool isColGrouped = false;
                            iGSortOrder groupSortOrder = iGSortOrder.None;
                            bool firstGroupedColParsed = false;
                            // All columns of a merged header are scanned; groupSortOrder ends as
                            // their shared order, or None when the orders differ.
                            for (int col = colOrder; col < colOrder + colCount; col++)
                            {
                                int colIndex = this.GetColIndex(col);
                                iGColData colData = this.GetColData(colIndex);
                                if (fLastGroupObject != null &&
                                       fLastGroupObject.fParams[colIndex].SortType != iGSortType.None)
                                {
                                    if (!firstGroupedColParsed)
                                    {
                                        groupSortOrder = fLastGroupObject.fParams[colIndex].SortOrder;
                                    }
                                    else
                                    {
                                        if (groupSortOrder !=
                                            fLastGroupObject.fParams[colIndex].SortOrder)
                                        {
                                            groupSortOrder = iGSortOrder.None;
                                        }
                                    }
                                    firstGroupedColParsed = true;
                                    isColGrouped = true;
                                }
                                else if (colData.SortType != iGSortType.None)
                                {
                                    if (!firstGroupedColParsed)
                                    {
                                        groupSortOrder = fSortObject.fParams[colIndex].SortOrder;
                                    }
                                    else
                                    {
                                        if (fSortObject.fParams[colIndex].SortOrder != groupSortOrder)
                                        {
                                            groupSortOrder = iGSortOrder.None;
                                        }
                                    }
                                    firstGroupedColParsed = true;
                                }
                            }
                            iGSortOrder order = fColDatas[GetColIndex(colOrder)].SortOrder;
                            // The new order toggles a shared order; with mixed orders the first
                            // column's order is used, and an unsorted first column starts
                            // Ascending.
                            if (groupSortOrder == iGSortOrder.Ascending)
                            {
                                groupSortOrder = iGSortOrder.Descending;
                            }
                            else if (groupSortOrder == iGSortOrder.Descending || order == iGSortOrder.None)
                            {
                                groupSortOrder = iGSortOrder.Ascending;
                            }
                            else
                            {
                                groupSortOrder = order;
                            }
                            if (isColGrouped)
                            {
                                this.SetGroupObjPropsFromLastGroupObj();
                                for (int col = colOrder; col < colOrder + colCount; col++)
                                {
                                    int colIndex = this.GetColIndex(col);
                                    if (fLastGroupObject != null &&
                                        fLastGroupObject.fParams[colIndex].SortType != iGSortType.None)
                                    {
                                        fGroupObject.fParams[colIndex].SortOrder = groupSortOrder;
                                    }
                                }
                            }

                            DoDefaultSortInternal(colOrder, colCount, modifierKeys, groupSortOrder, !isColGrouped);
                            if (isColGrouped)
                                Group();
                        }
                    }

                    // update the tooltip in case the action should update it
                    this.GridToolTipInitFromMouseData();
                }
                else if (fMouseData.IsEmpty) {
                    // user wants to stop the default action
                    return;
                }
            }
        }

        // redraw should be done anyway because the header is redrawn always on mouse down
        // update the mouse data
        fMouseData.State = iGControlState.Hot;
        fMouseData.MouseButton = MouseButtons.None;
        UpdateColHdrDrawnHot();

        if (button == MouseButtons.Left) {
            InvalidateMouseDataCellOnPressChangedIfRequired();
        }
    }

    private void ProcessHeaderDoubleClick() {
        // A double-click on a divider auto-sizes each sizable column under it whose divider event
        // allows it; the width change events frame each resize.
        if (this.Cursor == fCursorColResize)
        {
            // auto-size the resizable columns under the divider
            iGMouseEventsData mouseData = fMouseData;
            for (int i = 0; i < mouseData.ColCount; i++)
            {
                int colIndex = fColIdxFromOrd[mouseData.ColOrder + i];
                if (this.fColDatas[colIndex].AllowSizing)
                {
                    if (DoColDividerDoubleClick(mouseData.RowIndex, mouseData.ColOrder + i))
                    {
                        DoColWidthStartChange(this.fColDatas[colIndex].Width);
                        this.AutoWidthCol(colIndex, false, 0, fRowCount, true);
                        DoColWidthEndChange(this.fColDatas[colIndex].Width);
                    }
                }
            }
            // Clearing the mouse data makes the next move start over with Enter, since the column
            // widths and bounds have changed.
            this.EmptyMouse();
        }
        else
        {
            // do default action for DoubleClick (the return value of this function is ignored)
            DoColHdrDoubleClick();
        }
    }

    private iGColHdrKind GetColHdrKindFromMouseData() {
        if (fMouseData.IsHeaderExtraCell) {
            return iGColHdrKind.Extra;
        }
        else if (fMouseData.IsHeaderRowHdr) {
            return iGColHdrKind.RowHdr;
        }
        else if (fMouseData.ColOrder == 0) {
            return iGColHdrKind.RowText;
        }
        else {
            return iGColHdrKind.Normal;
        }
    }

    private int GetColIndexOfColHdr(bool isExtraCell, bool isRowHdr,
                                    int rowIndex, int colOrder) {
        // Extra cells and row headers have no column and report col index 0, which becomes -1 in
        // the footer events.
        if (isExtraCell || isRowHdr) {
            return 0;
        }
        return this.GetColIndexOfMergedColHdrs(rowIndex, colOrder);
    }

    private int GetColIndexOfColHdrFromMouseData()
    {
        return GetColIndexOfColHdr(
            fMouseData.IsHeaderExtraCell, fMouseData.IsHeaderRowHdr,
            fMouseData.RowIndex, fMouseData.ColOrder);
    }


    private iGFooterCellKind GetFooterCellKindFromMouseData() {
        if (fMouseData.IsFooterExtraCell) {
            return iGFooterCellKind.Extra;
        }
        else if (fMouseData.IsFooterRowHdr) {
            return iGFooterCellKind.RowHdr;
        }
        return iGFooterCellKind.Normal;
    }

    private int GetColIndexOfFooterCell(bool isExtraBand, bool isRowHdrBand,
                                        int rowIndex, int colOrder) {
        if (isExtraBand || isRowHdrBand) {
            return 0;
        }
        return this.GetColIndexOfMergedFooterCells(rowIndex, colOrder);
    }

    private int GetColIndexOfFooterCellFromMouseData()
    {
        return GetColIndexOfFooterCell(
            fMouseData.IsFooterExtraCell, fMouseData.IsFooterRowHdr,
            fMouseData.RowIndex, fMouseData.ColOrder);
    }

    public bool IsPointOverHeader(int x, int y) {
        Rectangle headerRect = this.GetHeaderAreaBounds();
        return headerRect.Contains(x, y);
    }

    public bool IsPointOverFooter(int x, int y) {
        Rectangle footerRect = this.GetFooterAreaBounds();
        return footerRect.Contains(x, y);
    }

    private void ColHdrMouseMoveCheckFrozenColsAndColWidth(
                        bool rightToLeft, int mouseX,
                        ref int resizeOffset,
                        ref int colOrder, ref int x, ref int width,
                        ref bool isLastVisibleCol) {
        // compute a separating boundary between the frozen cols and the non frozen cols
        int boderSize = this.GetBorderSize();
        int rowHdrWidth = fRowHeader.EffectiveWidth();
        int separatingBoundary;
        if (rightToLeft) {
            // Example in left-to-right mode: frozen width 100, border 2 and row header 20 put the
            // boundary at x = 122.
            separatingBoundary = this.Width - fFrozenColsWidth - boderSize - rowHdrWidth;
        }
        else {
            separatingBoundary = fFrozenColsWidth + boderSize + rowHdrWidth;
        }

        // tempWidth is the part of the column not hidden under the frozen columns; only this part
        // is used to size the resize areas, while width itself stays unchanged unless the mouse is
        // on the boundary.
        int tempWidth = width;
        bool changeVarsToSeparateFrozenPart = false;

        // adjust the width if crossing the boundary
        if (fFrozenVisibleColCount > 0 && colOrder >= fFrozenColCount)
        {
            // this is is group of unfrozen cols
            // check if the mouse point is on frozen cols
            if (rightToLeft) {
                if (x + width > separatingBoundary) {
                    changeVarsToSeparateFrozenPart = true;
                    tempWidth = separatingBoundary - x;
                }
            }
            else {
                // Only the part of the unfrozen column right of the boundary is visible; example:
                // x = 110 with boundary 122 gives tempWidth = width - 12.
                if (x < separatingBoundary) {
                    changeVarsToSeparateFrozenPart = true;
                    tempWidth -= separatingBoundary - x;
                }
            }
        }

        // check if the cursor can be over a divider since the resizing is being done
        // with the whole width of the area if the colwidth is too small
        if (tempWidth < fColResizeAreaProtectedSpace + 2 * fColResizeAreaExtentToDivider)
        {
            // center the near resize area relative to the divider
            // it can be the case that the column position is somewhere on the
            // boundary between normal and frozen cols -> resizeOffset can be negative
            // resulting in an invalid selection of the col
            resizeOffset = (tempWidth - fColResizeAreaProtectedSpace) / 2;
            if (resizeOffset < 0)
            {
                resizeOffset = 0;
            }
        }

        // the position inside, if it wasn't the frozen part
        if (changeVarsToSeparateFrozenPart)
        {
            bool mousePosIsOverFrozenColsBoundary;
            if (rightToLeft) {
                mousePosIsOverFrozenColsBoundary = mouseX >= separatingBoundary - resizeOffset;
            }
            else {
                mousePosIsOverFrozenColsBoundary = mouseX < separatingBoundary + resizeOffset;
            }

            // When the mouse is at the frozen boundary, the hit is moved to the first visible
            // unfrozen column with zero width at the boundary, so the following resize check
            // treats the boundary as that column's near divider.
            if (mousePosIsOverFrozenColsBoundary) {
                int i;
                // The loop stops at colOrder at the latest, so i never passes the original column
                // even when no earlier unfrozen column is visible.
                for (i = fFrozenColCount; i <= colOrder; i++) {
                    if (this.IsColVisible(fColIdxFromOrd[i])) {
                        break;
                    }
                }
                colOrder = i;
                x = separatingBoundary;
                width = 0;
                isLastVisibleCol = false;
            }
        }
    }

    private bool ColHdrMouseMoveCheckAndAdjustForResizing(bool rightToLeft, int resizeOffset, int mouseX,
                    int rowIndex, ref int colOrder, ref int colCount, ref int x, ref int width,
                    bool isLastVisibleCol) {
        bool mousePosIsOverFarResizeAreaOfLastVisibleCol;

        // the resize area of the last visible column is not disabled when the fAutoResizeCols is
        // true, because the exact position of the previous column divider cannot be determined
        // however, the resizing will not have any effect when dragging, but the cursor will change
        if (rightToLeft)
        {
            // In right-to-left mode the far side of the last visible column is on its left, so the
            // test is on x instead of x + width.
            mousePosIsOverFarResizeAreaOfLastVisibleCol = isLastVisibleCol && mouseX < x;
        }
        else
        {
            mousePosIsOverFarResizeAreaOfLastVisibleCol = isLastVisibleCol && mouseX >= x + width; 
        }

        // The near resize area of a column belongs to the divider on its near side, so the hit is
        // moved to the previous visible column and that column becomes the one resized; the far
        // area of the last visible column is excluded so its own right edge stays with it.
        if (IsPointOverNearResizeArea(mouseX, x, width, resizeOffset, rightToLeft) &&
            !mousePosIsOverFarResizeAreaOfLastVisibleCol) {

            // move to the first visible column 
            for (int i = colOrder - 1; i >= 0; i--) {
                int tmpColIndex = fColIdxFromOrd[i];
                iGColData tmpColData = fColDatas[tmpColIndex];
                if (IsColVisible(tmpColData.Visible, tmpColData.ShowWhenGrouped, tmpColIndex)) {
                    colOrder = i;
   
                    // do it like this, because the width could be merged
                    // ignoring the target col merged width when updating
                    int prevColWidth = tmpColData.Width;

                    // include group box level extent when determining the first visible column
                    if (IsFirstVisibleCol(i)) {
                        // The first visible column also carries the extra width of the group
                        // levels, so that width is added before the previous column's left edge is
                        // computed from its width.
                        prevColWidth += GetGroupLevelsExtraWidth();
                    }

                    if (rightToLeft) {
                        x = x + width;
                    } else {
                        x = x - prevColWidth;
                    }
                    width = prevColWidth;

                    // The span is reset to 1 and widened again through the merge lookup because
                    // the previous column can be part of a merged header cell of this row.
                    colCount = 1;
                    this.Span__GetMergedCellBoundsHorz(iGGridSection.Header, rowIndex,
                                                       ref colOrder, ref colCount,
                                                       ref x, ref width, rightToLeft);

                    return true;
                }
            }
        } else {
            // if the last visible column and auto column width is on, return false
            // to indicate that the resizing area is disabled
            if (isLastVisibleCol && fAutoResizeCols) {
                return false;
            }

            // if in the resize area, return true
            if (IsPointOverFarResizeArea(mouseX, x, width, resizeOffset, rightToLeft)) {
                return true;
            }
        }

        return false;
	}

    /// <summary>
    /// Returns the col order of the first visible column.
    /// </summary>
    /// <returns>The col order of the first visible col if one is found or -1 if there are no visible columns. </returns>
    private int GetFirstVisibleColOrder()
    {
        // Columns are scanned in draw order, so the first visible column is the one drawn first.
        for (int i = 0; i < fColCount; ++i)
        {
            int colOrder = DrawColOrderToColOrder(i);
            int colIndex = fColIdxFromOrd[colOrder];
            if (this.IsColVisible(colIndex))
            {
                // found the first visible column, return col order
                return colOrder;
            }
        }

        return -1;
    }

    /// <summary>
    /// Determines if the col order belongs to the first visible column.
    /// </summary>
    /// <param name="colOrder"> The col order of the column to test.</param>
    /// <returns>True if the col order belongs to the first visible column, false otherwise. </returns>
    private bool IsFirstVisibleCol(int colOrder)
    {
        // get first visible column and check if the col order matches
        return GetFirstVisibleColOrder() == colOrder;
    }

    /// <summary>
    /// Determines if the passed in x coordinate is in the near resizing area of the clmn.
    /// </summary>
    /// <param name="pointX">The x coordinate of the point to test.</param>
    /// <param name="x">The x coordinate of the column whose resize area is being tested.</param>
    /// <param name="width">The width of the column whose resize area is being tested.</param>
    /// <param name="resizeOffset">A value indicationg how nearby the other resize area is.</param>
    /// <param name="rightToLeft">A flag indicating if the column is rtl.</param>
    /// <returns>True if the column is in the near resizing area of the column, false otherwise.</returns>
    private bool IsPointOverNearResizeArea(int pointX, int x, int width, int resizeOffset, bool rightToLeft)
    {
        if (rightToLeft)
        {
            // In right-to-left mode the near divider is on the right edge of the column.
            return pointX >= x + width - resizeOffset;
        }

        return pointX < x + resizeOffset;
    }

    /// <summary>
    /// Determines if the passed in x coordinate is in the far resizing area of the column.
    /// </summary>
    /// <param name="pointX">The x coordinate of the point to test.</param>
    /// <param name="x">The x coordinate of the column whose resize area is being tested.</param>
    /// <param name="width">The width of the column whose resize area is being tested.</param>
    /// <param name="resizeOffset">A value indicationg how nearby the other resize area is.</param>
    /// <param name="rightToLeft">A flag indicating if the column is rtl.</param>
    /// <returns>True if the point is in the far resizing area of the column, false otherwise.</returns>
    private bool IsPointOverFarResizeArea(int pointX, int x, int width, int resizeOffset, bool rightToLeft)
    {
        if (rightToLeft)
        {
            return pointX < x + resizeOffset;
        }

        return pointX >= x + width - resizeOffset;
    }

    private bool StopHeaderAction(bool apply) {
        // cancel column resizing
        if (fIsColResizing) {
            DoStopHeaderActionColResize(apply);
            // The tooltip is refreshed only when the mouse data still points at a cell.
            if (!fMouseData.IsEmpty) {
                // update the tooltip in case the action should update it
                this.GridToolTipInitFromMouseData();
            }
            return true;
        }
        else if (IsColMoving()) {
            DoStopHeaderActionColMove(apply);
            return true;
        }

        return false;
    }

    #region Footer events

    protected virtual void OnFooterCellMouseMove(iGFooterCellMouseMoveEventArgs e) {
        if (FooterCellMouseMove != null) {
            FooterCellMouseMove(this, e);
        }
    }

    protected virtual void OnFooterCellMouseDown(iGFooterCellMouseDownEventArgs e) {
        if (FooterCellMouseDown != null) {
            FooterCellMouseDown(this, e);
        }
    }

    protected virtual void OnFooterCellMouseUp(iGFooterCellMouseUpEventArgs e) {
        if (FooterCellMouseUp != null) {
            FooterCellMouseUp(this, e);
        }
    }

    protected virtual void OnFooterCellMouseEnter(iGFooterCellMouseEnterLeaveEventArgs e) {
        if (FooterCellMouseEnter != null) {
            FooterCellMouseEnter(this, e);
        }
    }

    protected virtual void OnFooterCellMouseLeave(iGFooterCellMouseEnterLeaveEventArgs e) {
        if (FooterCellMouseLeave != null) {
            FooterCellMouseLeave(this, e);
        }
    }

    protected virtual void OnFooterCellClick(iGFooterCellClickEventArgs e) {
        if (FooterCellClick != null) {
            FooterCellClick(this, e);
        }
    }

    protected virtual void OnFooterCellDoubleClick(iGFooterCellDoubleClickEventArgs e) {
        if (FooterCellDoubleClick != null) {
            FooterCellDoubleClick(this, e);
        }
    }

    private void DoFooterCellMouseMove(MouseButtons button) {
        // The footer events get the col index minus one.
        iGFooterCellMouseMoveEventArgs e = new iGFooterCellMouseMoveEventArgs(fMouseData.RowIndex,
                              GetColIndexOfFooterCellFromMouseData() - 1,
                              GetFooterCellKindFromMouseData(),
                              button, fMouseData.CellBounds, fMouseData.MousePos,
                              Control.ModifierKeys);
        OnFooterCellMouseMove(e);
    }

    private void DoFooterCellMouseDown() {
        iGFooterCellMouseDownEventArgs e = new iGFooterCellMouseDownEventArgs(fMouseData.RowIndex,
                              GetColIndexOfFooterCellFromMouseData() - 1,
                              GetFooterCellKindFromMouseData(),
                              fMouseData.MouseButton, fMouseData.CellBounds, fMouseData.MousePos,
                              Control.ModifierKeys);
        OnFooterCellMouseDown(e);
    }

    private void DoFooterCellMouseUp() {
        iGFooterCellMouseUpEventArgs e = new iGFooterCellMouseUpEventArgs(fMouseData.RowIndex,
                              GetColIndexOfFooterCellFromMouseData() - 1,
                              GetFooterCellKindFromMouseData(),
                              fMouseData.MouseButton, fMouseData.CellBounds, fMouseData.MousePos,
                              Control.ModifierKeys);
        OnFooterCellMouseUp(e);
    }

    private void DoFooterCellMouseLeaveWrapper() {
        this.DoFooterCellMouseLeave();
        // The tooltip is cleared with every Leave so the next cell sets its own.
        this.GridToolTipClear();
    }

    private void DoFooterCellMouseLeave() {
        iGFooterCellMouseEnterLeaveEventArgs e = new iGFooterCellMouseEnterLeaveEventArgs(fMouseData.RowIndex,
                              GetColIndexOfFooterCellFromMouseData() - 1,
                              GetFooterCellKindFromMouseData(), fMouseData.CellBounds);
        OnFooterCellMouseLeave(e);
    }

    private void DoFooterCellMouseEnter() {
        iGFooterCellMouseEnterLeaveEventArgs e = new iGFooterCellMouseEnterLeaveEventArgs(fMouseData.RowIndex,
                              GetColIndexOfFooterCellFromMouseData() - 1,
                              GetFooterCellKindFromMouseData(), fMouseData.CellBounds);
        OnFooterCellMouseEnter(e);
    }

    private void DoFooterCellClick(Keys modifierKeys) {
        iGFooterCellClickEventArgs e = new iGFooterCellClickEventArgs(fMouseData.RowIndex,
                              GetColIndexOfFooterCellFromMouseData() - 1,
                              GetFooterCellKindFromMouseData(), fMouseData.CellBounds,
                              modifierKeys);
        OnFooterCellClick(e);
    }

    private void DoFooterCellDoubleClick() {
        iGFooterCellDoubleClickEventArgs e = new iGFooterCellDoubleClickEventArgs(fMouseData.RowIndex,
                              GetColIndexOfFooterCellFromMouseData() - 1,
                              GetFooterCellKindFromMouseData(), fMouseData.CellBounds);
        OnFooterCellDoubleClick(e);
    }

    #endregion Footer events

    private void AutoScrollMiddleButtonUp(int x, int y) {
        // if fCursor is null, then the MouseMove won't result in auto scroll
        if (fCursor == null) {
            // set the auto scroll indication reset point, enable auto scroll on MouseMove
            StartAutoScrollOnMiddleButtonUp(x, y);
        }
        else {
            // disable auto scroll, restore the arrow cursor
            StopAutoScroll();
            ProcessMouseMove(x, y, Control.MouseButtons);
        }
    }

}     // class iGrid

}     // namespace EvteRio.Windows.iGridLib
