using System;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
    public partial class iGrid
    {
        //  Move the active cell to the first row.
        private void ActionFirstRow(bool initiatedFromCode, bool skipGroupRows)
        {
            if (fRowCount == 0 || fColCount == 0)
                return;

            for (int Row = 0; Row < fRowCount; ++Row)
            {
                bool IsGroup = IsGroupRow(Row);
                if (skipGroupRows && IsGroup)
                    continue;

                int ToCol = GetColOrderOfCellToSelectInRowNoMerged(Row);
                if (ToCol >= 0)
                {
                    int ToRowNoMerged = Row;
                    int ToColNoMerged = ToCol;

                    // Group rows are always entered at column order 0 and are never resolved as
                    // merged cells.
                    if (IsGroup)
                        ToCol = 0;
                    else
                        IfMergedCellSetRowColToRoot(ref Row, ref ToCol);

                    if (CanSelectCell(Row, ToCol, false))
                    {
                        int ToColIdx = fColIdxFromOrd[ToCol];

                        // A vetoed request ends the search; later rows are not tried.
                        if (!CurCellOrRowChangeRequestAccepted(Row, ToColIdx, initiatedFromCode))
                            break;

                        SetCurCellWithEventsEnsureVisibleIfSpecified(new iGCellNavigator(Row, ToColIdx), initiatedFromCode, true);

                        // Keep the position from before the merge-root adjustment. Later moves out
                        // of a merged cell start from it rather than from the root.
                        fEnterMergedCellRowIndex = ToRowNoMerged;
                        fEnterMergedCellColOrder = ToColNoMerged;
                        break;
                    }
                }
            }
        }

        //  Move the active cell to the last row.
        private void ActionLastRow(bool initiatedFromCode, bool skipGroupRows)
        {
            if (fRowCount == 0 || fColCount == 0)
                return;

            for (int Row = fRowCount - 1; Row >= 0; --Row)
            {
                bool IsGroup = IsGroupRow(Row);
                if (skipGroupRows && IsGroup)
                    continue;

                int ToCol = GetColOrderOfCellToSelectInRowNoMerged(Row);
                if (ToCol >= 0)
                {
                    int ToRowNoMerged = Row;
                    int ToColNoMerged = ToCol;

                    if (IsGroup)
                        ToCol = 0;
                    else
                        IfMergedCellSetRowColToRoot(ref Row, ref ToCol);

                    if (CanSelectCell(Row, ToCol, false))
                    {
                        int ToColIdx = fColIdxFromOrd[ToCol];

                        if (!CurCellOrRowChangeRequestAccepted(Row, ToColIdx, initiatedFromCode))
                            break;

                        SetCurCellWithEventsEnsureVisibleIfSpecified(new iGCellNavigator(Row, ToColIdx), initiatedFromCode, true);

                        fEnterMergedCellRowIndex = ToRowNoMerged;
                        fEnterMergedCellColOrder = ToColNoMerged;
                        break;
                    }
                }
            }
        }

        //  Move the active cell to the first column.
        private void ActionFirstCol(bool initiatedFromCode)
        {
            int newCurCellRowIndex = 0;
            int newCurCellColOrder = 0;
            // The ref values stay 0 unless a target is found.
            if (FindFirstCol(ref newCurCellRowIndex, ref newCurCellColOrder))
            {
                // Resolve to the merge root before converting the order to a column index.
                IfMergedCellSetRowColToRoot(ref newCurCellRowIndex, ref newCurCellColOrder);
                int newCurCellColIndex = fColIdxFromOrd[newCurCellColOrder];
                if (CurCellOrRowChangeRequestAccepted(newCurCellRowIndex, newCurCellColIndex, initiatedFromCode))
                    SetCurCellWithEventsEnsureVisibleIfSpecified(new
                        iGCellNavigator(newCurCellRowIndex, newCurCellColIndex), initiatedFromCode, true);
            }
        }

        //  Test wheteher we can find the first column to select.
        //  If found, sets newCurCellRowIndex, newCurCellColIndex.
        private bool FindFirstCol(ref int newCurCellRowIndex, ref int newCurCellColOrder)
        {
            // With no current cell, scan rows from the top for the first one whose first navigable
            // cell is selectable. Otherwise only the current row is tried.
            if (fCurCell.IsEmpty)
            {
                for (int Row = 0; Row < fRowCount; ++Row)
                {
                    int Col;
                    if (IsGroupRow(Row))
                        Col = 0;
                    else
                        Col = GetColOrderOfFirstCellToNavigateInRow(Row);

                    if (Col >= 0 && CanSelectCell(Row, Col, false))
                    {
                        newCurCellColOrder = Col;
                        newCurCellRowIndex = Row;
                        return true;
                    }
                }
                return false;
            }
            else
            {
                int Col;

                if (IsGroupRow(fCurCell.RowIndex))
                    Col = 0;
                else
                    Col = GetColOrderOfFirstCellToNavigateInRow(fCurCell.RowIndex);

                if (Col < 0)
                    return false;

                if (CanSelectCell(fCurCell.RowIndex, Col, false))
                {
                    newCurCellColOrder = Col;
                    newCurCellRowIndex = fCurCell.RowIndex;
                    return true;
                }

                return false;
            }
        }

        //  Move the active cell to the last column.
        private void ActionLastCol(bool initiatedFromCode)
        {
            int newCurCellRowIndex = 0;
            int newCurCellColOrder = 0;
            if (FindLastCol(ref newCurCellRowIndex, ref newCurCellColOrder))
            {
                IfMergedCellSetRowColToRoot(ref newCurCellRowIndex, ref newCurCellColOrder);
                int newCurCellColIndex = fColIdxFromOrd[newCurCellColOrder];
                if (CurCellOrRowChangeRequestAccepted(newCurCellRowIndex, newCurCellColIndex, initiatedFromCode))
                    SetCurCellWithEventsEnsureVisibleIfSpecified(new
                        iGCellNavigator(newCurCellRowIndex, newCurCellColIndex), initiatedFromCode, true);
            }
        }

        //  Test wheteher we can find the last column to select.
        //  If found, sets newCurCellRowIndex, newCurCellColIndex.
        private bool FindLastCol(ref int newCurCellRowIndex, ref int newCurCellColIndex)
        {
            // The value written to newCurCellColIndex is a column order; ActionLastCol converts it
            // through fColIdxFromOrd. The ref values change only when true is returned.
            if (fCurCell.IsEmpty)
            {
                for (int Row = 0; Row < fRowCount; ++Row)
                {
                    int Col;
                    if (IsGroupRow(Row))
                        Col = 0;
                    else
                        Col = GetColOrderOfLastCellToNavigateInRow(Row);

                    if (Col >= 0 && CanSelectCell(Row, Col, false))
                    {
                        newCurCellColIndex = Col;
                        newCurCellRowIndex = Row;
                        return true;
                    }
                }
                return false;
            }
            else
            {
                int Col;

                if (IsGroupRow(fCurCell.RowIndex))
                    Col = 0;
                else
                    Col = GetColOrderOfLastCellToNavigateInRow(fCurCell.RowIndex);

                if (Col < 0)
                    return false;

                if (CanSelectCell(fCurCell.RowIndex, Col, false))
                {
                    newCurCellColIndex = Col;
                    newCurCellRowIndex = fCurCell.RowIndex;
                    return true;
                }
                return false;
            }
        }

        //  Move the active cell to the first one non group row.
        private void ActionFirstRowCol(bool initiatedFromCode, bool skipGroupRows)
        {
            if (fRowCount == 0 || fColCount == 0)
                return;

            for (int Row = 0; Row < fRowCount; ++Row)
            {
                bool IsGroup = IsGroupRow(Row);
                if (skipGroupRows && IsGroup)
                    continue;

                int ColOrder;
                if (IsGroup)
                    ColOrder = 0;
                else
                    ColOrder = GetColOrderOfFirstCellToNavigateInRow(Row);

                if (ColOrder >= 0)
                {
                    if (!IsGroup)
                        IfMergedCellSetRowColToRoot(ref Row, ref ColOrder);

                    if (CanSelectCell(Row, ColOrder, false))
                    {
                        int ColIndex = fColIdxFromOrd[ColOrder];
                        if (CurCellOrRowChangeRequestAccepted(Row, ColIndex, initiatedFromCode))
                            SetCurCellWithEventsEnsureVisibleIfSpecified(new
                                iGCellNavigator(Row, ColIndex), initiatedFromCode, true);
                        // Return after the first selectable candidate, whether or not the host
                        // accepts the move.
                        return;
                    }
                }
            }
        }
        //  Move the active cell to the last one non group row.
        private void ActionLastRowCol(bool initiatedFromCode, bool skipGroupRows)
        {
            if (fRowCount == 0 || fColCount == 0)
                return;

            //  Find the last non group row.
            for (int Row = fRowCount - 1; Row >= 0; --Row)
            {
                bool IsGroup = IsGroupRow(Row);
                if (skipGroupRows && IsGroup)
                    continue;

                int ColOrder;
                if (IsGroup)
                    ColOrder = 0;
                else
                    ColOrder = GetColOrderOfLastCellToNavigateInRow(Row);

                if (ColOrder >= 0)
                {
                    if (!IsGroup)
                        IfMergedCellSetRowColToRoot(ref Row, ref ColOrder);

                    if (CanSelectCell(Row, ColOrder, false))
                    {
                        int ColIndex = fColIdxFromOrd[ColOrder];
                        if (CurCellOrRowChangeRequestAccepted(Row, ColIndex, initiatedFromCode))
                            SetCurCellWithEventsEnsureVisibleIfSpecified(new
                                iGCellNavigator(Row, ColIndex), initiatedFromCode, true);
                        // Return after the first selectable candidate, whether or not the host
                        // accepts the move.
                        return;
                    }
                }
            }
        }

        //  Move the active cell to the previous one in the same row.
        //  If it's in the first cell, move it to the last cell in the
        //  previous row, and so on.
        private void ActionPrevCol(bool initiatedFromCode)
        {
            if (fColCount == 0 || fRowCount == 0)
                return;

            // With no current cell, fall back to ActionNextCol.
            if (fCurCell.IsEmpty)
            {
                ActionNextCol(initiatedFromCode);
                return;
            }

            int curCellRowIndex = fCurCell.RowIndex;
            int colOrder = GetColOrder(fCurCell.ColIndex);
            if (IsGroupRow(curCellRowIndex))
                colOrder = DrawColOrderToColOrder(0);

            //  For the calculation of the previous column in the same row, ensure that the row index
            //  is the lowest index of the merged cell the curcell navigator points to.
            if (fMergedCellCountAll > 0 &&
                (GetCellDataInternal(fCurCell.RowIndex, fCurCell.ColIndex).SpanRows) > 1)
            {
                // For a cell spanning several rows, continue from the row where the merged cell
                // was entered, not from its root. Otherwise a move left from a tall merged cell
                // would always land on its top row.
                curCellRowIndex = fEnterMergedCellRowIndex;
            }

            while (true)
            {
                //  Ensure that there is a previous column to select, otherwise go to the previous row.
                if (!GetPrevColToNavigate(ref colOrder) && !GetPrevRowToNavigate(ref curCellRowIndex))
                    return;

                int newCurCellRowIndex = curCellRowIndex;
                int newCurCellColOrder = colOrder;
                if (IsGroupRow(curCellRowIndex))
                    colOrder = 0;
                else
                    IfMergedCellSetRowColToRoot(ref curCellRowIndex, ref colOrder);

                if (CanSelectCell(curCellRowIndex, colOrder, false, false))
                {
                    int newCurCellColIndex = fColIdxFromOrd[colOrder];
                    if (CurCellOrRowChangeRequestAccepted(curCellRowIndex, newCurCellColIndex, initiatedFromCode))
                    {
                        SetCurCellWithEventsEnsureVisible(new
                            iGCellNavigator(curCellRowIndex, newCurCellColIndex), initiatedFromCode);

                        // The entry position is recorded only after an accepted move, and it is
                        // the position from before the merge-root adjustment.
                        fEnterMergedCellRowIndex = newCurCellRowIndex;
                        fEnterMergedCellColOrder = newCurCellColOrder;
                    }
                    return;
                }
                // Undo the move to the merge root, so the next pass continues from the row being
                // scanned and not from the root above it.
                curCellRowIndex = newCurCellRowIndex;
            }
        }

        //  Move the active cell to the next one in the same row.
        //  If it's in the last cell, move it to the first cell in the
        //  next row, and so on.        
        internal void ActionNextCol(bool initiatedFromCode)
        {
            if (fColCount == 0 || fRowCount == 0)
                return;

            bool isCurCellEmpty = fCurCell.IsEmpty;
            int curCellRowIndex = fCurCell.RowIndex;
            int colOrder = isCurCellEmpty ? -1 : GetColOrder(fCurCell.ColIndex);

            //  For the calculation of the next column in the same row, ensure that the row index
            //  is the lowest index of the merged cell the curcell navigator points to +
            //  ensure that the column index is the highest index of the merged cell the
            //  curcell navigator points to.
            if (fMergedCellCountAll > 0 && !isCurCellEmpty)
            {
                iGCellData cd = GetCellDataInternal(fCurCell.RowIndex, fCurCell.ColIndex);
                if (cd.SpanCols > 1)
                    colOrder = colOrder + cd.SpanCols - 1;
                if (cd.SpanRows > 1)
                    curCellRowIndex = fEnterMergedCellRowIndex;
            }

            while (true)
            {
                // Ensure that there is a next column to select.
                if ((!GetNextColToNavigate(ref colOrder) | isCurCellEmpty) && !GetNextRowToNavigate(ref curCellRowIndex))
                    return;

                int newCurCellRowIndex = curCellRowIndex;
                int newCurCellColOrder = colOrder;
                if (IsGroupRow(curCellRowIndex))
                    colOrder = 0;
                else
                    IfMergedCellSetRowColToRoot(ref curCellRowIndex, ref colOrder);

                if (CanSelectCell(curCellRowIndex, colOrder, false, false))
                {
                    int newCurCellColIndex = fColIdxFromOrd[colOrder];
                    if (CurCellOrRowChangeRequestAccepted(curCellRowIndex, newCurCellColIndex, initiatedFromCode))
                    {
                        SetCurCellWithEventsEnsureVisible(new
                            iGCellNavigator(curCellRowIndex, newCurCellColIndex), initiatedFromCode);

                        fEnterMergedCellRowIndex = newCurCellRowIndex;
                        fEnterMergedCellColOrder = newCurCellColOrder;
                    }
                    return;
                }

                // When a merged root can't be selected, skip the other columns it spans and
                // restore the row, so the next pass starts after the merged area. Example: a root
                // at order 2 with SpanCols 3 leaves colOrder at 4, and the search resumes after
                // it.
                if (GetCellKindAsMerged(curCellRowIndex, colOrder) == iGCellKindAsMerged.MergedRoot)
                {
                    iGCellData cdbelow = GetCellDataInternal(curCellRowIndex, fColIdxFromOrd[colOrder]);
                    colOrder += cdbelow.SpanCols - 1;
                    curCellRowIndex = newCurCellRowIndex;
                }
            }
        }

        //  Move the active cell to the up one cell.
        private void ActionPrevRow(bool initiatedFromCode, bool skipGroupRows)
        {
            if (fColCount == 0 || fRowCount == 0)
                return;

            // With no current cell, fall back to ActionNextCol.
            if (fCurCell.IsEmpty)
            {
                ActionNextCol(initiatedFromCode);
                return;
            }

            int curCellRowIndex = fCurCell.RowIndex;

            while (true)
            {
                //  Ensure that there is a previous row to select.
                if (!GetPrevRowToNavigate(ref curCellRowIndex))
                    return;

                //  Check also whether the curCellRowIndex with colOrder is a group row.
                bool isGroupRow = IsGroupRow(curCellRowIndex);

                if (skipGroupRows && isGroupRow)
                    continue;

                // Take the column from the current cell or from the recorded merged-cell entry, so
                // up and down moves stay in one column.
                int colOrder = GetColOrderOfCellToSelectInRowNoMerged(curCellRowIndex);
                if (colOrder >= 0)
                {
                    int newCurCellRowIndex = curCellRowIndex;
                    int newCurCellColOrder = colOrder;
                    if (isGroupRow)
                        colOrder = 0;
                    else
                        IfMergedCellSetRowColToRoot(ref curCellRowIndex, ref colOrder);

                    if (CanSelectCell(curCellRowIndex, colOrder, false, false))
                    {
                        int curCellColIndex = fColIdxFromOrd[colOrder];

                        if (CurCellOrRowChangeRequestAccepted(curCellRowIndex, curCellColIndex, initiatedFromCode))
                        {
                            SetCurCellWithEventsEnsureVisible(new
                                iGCellNavigator(curCellRowIndex, curCellColIndex), initiatedFromCode);

                            fEnterMergedCellRowIndex = newCurCellRowIndex;
                            fEnterMergedCellColOrder = newCurCellColOrder;
                        }
                        return;
                    }
                }
            }

        }

        //  Move the active cell to the down one cell.
        private void ActionNextRow(bool initiatedFromCode, bool skipGroupRows)
        {
            if (fColCount == 0 || fRowCount == 0)
                return;

            if (fCurCell.IsEmpty)
            {
                ActionNextCol(initiatedFromCode);
                return;
            }

            int curCellRowIndex = fCurCell.RowIndex;

            if (fMergedCellCountAll > 0)
            {
                iGCellData cd = GetCellDataInternal(fCurCell.RowIndex, fCurCell.ColIndex);
                // Start below the whole merged cell. Example: current row 4 with SpanRows 3 gives
                // 6, so the search starts at row 7.
                if (cd.SpanRows > 1)
                    curCellRowIndex = curCellRowIndex + cd.SpanRows - 1;
            }


            while (true)
            {
                //  Ensure that there is a next row to select.
                if (!GetNextRowToNavigate(ref curCellRowIndex))
                    return;

                //  Check also whether the curCellRowIndex with colOrder is a group row.
                bool isGroupRow = IsGroupRow(curCellRowIndex);

                if (skipGroupRows && isGroupRow)
                    continue;

                int colOrder = GetColOrderOfCellToSelectInRowNoMerged(curCellRowIndex);
                if (colOrder >= 0)
                {
                    int newCurCellRowIndex = curCellRowIndex;
                    int newCurCellColOrder = colOrder;
                    if (isGroupRow)
                        colOrder = 0;
                    else
                        IfMergedCellSetRowColToRoot(ref curCellRowIndex, ref colOrder);

                    if (CanSelectCell(curCellRowIndex, colOrder, false, false))
                    {
                        int curCellColIndex = fColIdxFromOrd[colOrder];

                        if (CurCellOrRowChangeRequestAccepted(curCellRowIndex, curCellColIndex, initiatedFromCode))
                        {
                            SetCurCellWithEventsEnsureVisible(new
                                iGCellNavigator(curCellRowIndex, curCellColIndex), initiatedFromCode);

                            fEnterMergedCellRowIndex = newCurCellRowIndex;
                            fEnterMergedCellColOrder = newCurCellColOrder;
                        }
                        return;
                    }

                    //  If the rows below in a merged cell are visible, then go to
                    //  the next cell underneath the merged cell.
                    if (GetCellKindAsMerged(curCellRowIndex, colOrder) == iGCellKindAsMerged.MergedRoot)
                    {
                        iGCellData cdbelow = GetCellDataInternal(curCellRowIndex, fColIdxFromOrd[colOrder]);
                        // Skip the remaining rows of the merge. Example: a root at row 10 with
                        // SpanRows 2 gives 11, so the next pass looks at row 12.
                        curCellRowIndex = curCellRowIndex + cdbelow.SpanRows - 1;
                    }
                }
            }
        }

        //  Move the active cell to the previous visible cell with respect to
        //  the height of the iGrid.
        private void ActionPrevPage(bool initiatedFromCode, bool skipGroupRows)
        {
            if (fRowCount == 0 || fColCount == 0)
                return;

            if (fCurCell.IsEmpty)
            {
                ActionNextCol(initiatedFromCode);
                return;
            }

            // Without vertical scrolling all rows fit, so a page up is the same as going to the
            // first row.
            if (!IsScrollableVert())
            {
                ActionFirstRow(initiatedFromCode, skipGroupRows);
                return;
            }

            int lgChange = fVScrollBar.fLargeChange;
            int curHeight = 0;
            int curCellRowIndex = fCurCell.RowIndex;
            int curCellColOrder = GetColOrder(fCurCell.ColIndex);
            bool found = false;

            int newCurCellRowIndex = -1;
            int newCurCellColOrder = -1;
            for (int r = fCurCell.RowIndex; r >= 0; --r)
            {
                // Stop once a page height has been walked and a target is found. If nothing
                // selectable turns up within a page, the walk goes on until one does or the rows
                // run out. The current row's own height counts, and hidden rows add nothing.
                // Example: LargeChange 100 and rows 20 high put the target four rows up.
                if (curHeight >= lgChange && found)
                    break;

                iGRowData rd = GetRowDataInternal(r);
                if (IsRowVisibleInternal(rd.Visible, rd.VisibleParentExpanded))
                {
                    curHeight += rd.Height;

                    bool isGroupRow = IsGroupRow(r);
                    if (skipGroupRows && isGroupRow)
                        continue;

                    int colOrder = GetColOrderOfCellToSelectInRowNoMerged(r);
                    if (colOrder >= 0)
                    {
                        newCurCellRowIndex = r;
                        newCurCellColOrder = colOrder;

                        if (isGroupRow)
                            colOrder = 0;
                        else
                            IfMergedCellSetRowColToRoot(ref r, ref colOrder);

                        if (CanSelectCell(r, colOrder, false))
                        {
                            found = true;
                            curCellRowIndex = r;
                            curCellColOrder = colOrder;
                        }
                    }
                }
            }

            if (found)
            {
                int newCurCellColIndex = fColIdxFromOrd[curCellColOrder];
                if (CurCellOrRowChangeRequestAccepted(curCellRowIndex, newCurCellColIndex, initiatedFromCode))
                {
                    //  If the cell which becomes current is a frozen one,
                    //  set the vertical scroll bar of the scrollable area to its minumum.
                    if (curCellRowIndex < fFrozenRowCount && CanScrollVert())
                        SetVScrollBarValue(0, true);

                    SetCurCellWithEventsEnsureVisible(new
                            iGCellNavigator(curCellRowIndex, newCurCellColIndex), initiatedFromCode);

                    fEnterMergedCellRowIndex = newCurCellRowIndex;
                    fEnterMergedCellColOrder = newCurCellColOrder;
                }
            }
        }

        //  Move the active cell to the next visible cell with respect to
        //  the height of the iGrid.
        private void ActionNextPage(bool initiatedFromCode, bool skipGroupRows)
        {
            if (fRowCount == 0 || fColCount == 0)
                return;

            if (fCurCell.IsEmpty)
            {
                ActionNextCol(initiatedFromCode);
                return;
            }

            // Without vertical scrolling all rows fit, so a page down is the same as going to the
            // last row.
            if (!IsScrollableVert())
            {
                ActionLastRow(initiatedFromCode, skipGroupRows);
                return;
            }

            int lgChange = fVScrollBar.fLargeChange;
            int curHeight = 0;
            int curCellRowIndex = fCurCell.RowIndex;
            int curCellColOrder = GetColOrder(fCurCell.ColIndex);
            bool found = false;

            int newCurCellRowIndex = -1;
            int newCurCellColOrder = -1;
            for (int r = fCurCell.RowIndex; r < fRowCount; ++r)
            {
                // Same page rule as ActionPrevPage, walking downward.
                if (curHeight >= lgChange && found)
                    break;

                iGRowData rd = GetRowDataInternal(r);
                if (IsRowVisibleInternal(rd.Visible, rd.VisibleParentExpanded))
                {
                    curHeight += rd.Height;

                    bool isGroupRow = IsGroupRow(r);
                    if (skipGroupRows && isGroupRow)
                        continue;

                    int colOrder = GetColOrderOfCellToSelectInRowNoMerged(r);
                    if (colOrder >= 0)
                    {
                        newCurCellRowIndex = r;
                        newCurCellColOrder = colOrder;

                        if (isGroupRow)
                            colOrder = 0;
                        else
                            IfMergedCellSetRowColToRoot(ref r, ref colOrder);

                        if (CanSelectCell(r, colOrder, false))
                        {
                            found = true;
                            curCellRowIndex = r;
                            curCellColOrder = colOrder;
                        }
                        // IfMergedCellSetRowColToRoot may have moved r up to the merge root.
                        // Restoring it keeps the forward scan from going back over rows whose
                        // height was already counted.
                        r = newCurCellRowIndex;
                    }
                }
            }

            if (found)
            {
                int newCurCellColIndex = fColIdxFromOrd[curCellColOrder];
                if (CurCellOrRowChangeRequestAccepted(curCellRowIndex, newCurCellColIndex, initiatedFromCode))
                {
                    SetCurCellWithEventsEnsureVisible(new
                            iGCellNavigator(curCellRowIndex, newCurCellColIndex), initiatedFromCode);

                    fEnterMergedCellRowIndex = newCurCellRowIndex;
                    fEnterMergedCellColOrder = newCurCellColOrder;
                }
            }
        }

        //  Return true if the CurRowChange or CurCellChange request is accepted.
        private bool CurCellOrRowChangeRequestAccepted(int rowIndex, int colIndex, bool initiatedFromCode)
        {
            // Moves started from code bypass the host's request events.
            if (initiatedFromCode)
                return true;

            // The row request is raised only when the row changes or there is no current cell. A
            // veto of either request cancels the move, and after a row veto the cell request is
            // never raised.
            if (fCurCell.IsEmpty || fCurCell.RowIndex != rowIndex)
            {
                iGCurRowChangeRequestEventArgs e = new iGCurRowChangeRequestEventArgs(rowIndex, true);
                OnCurRowChangeRequest(e);
                if (!e.DoDefault)
                    return false;
            }

            if (fCurCell.IsEmpty || fCurCell.RowIndex != rowIndex || fCurCell.ColIndex != colIndex)
            {
                iGCurCellChangeRequestEventArgs e = new iGCurCellChangeRequestEventArgs(rowIndex, colIndex - 1, true);
                OnCurCellChangeRequest(e);
                if (!e.DoDefault)
                    return false;
            }
            return true;
        }

        //  Return true if the active cell can be moved to the rowIndex and colOrder,
        //  taking also the column width in consideration.
        private bool CanNavigateToCellCheckColWidth(int rowIndex, int colOrder)
        {
            // Zero-width columns count as unreachable even when the cell itself is selectable.
            return CanSelectCell(rowIndex, colOrder, false) &&
                fColDatas[fColIdxFromOrd[colOrder]].Width > 0;
        }

        //  Get the Col order of the active cell to select in row, when we don't work with merged cells.
        private int GetColOrderOfCellToSelectInRowNoMerged(int rowIndex)
        {
            // With no current cell, take the row's first navigable column. Otherwise try to stay
            // in the current column, so vertical moves keep their column.
            int colOrder;
            if (fCurCell.IsEmpty)
                colOrder = GetColOrderOfFirstCellToNavigateInRow(rowIndex);
            else
            {
                colOrder = GetColOrder(fCurCell.ColIndex);

                //  Check whether the last known column is selectable.
                if (colOrder == 0 || //  This is in case the fCurCell markes the root cell (like Vista file view)
                    GetCellKindAsMerged(fCurCell) == iGCellKindAsMerged.MergedRoot)
                //  Check whether the last known entering 
                //  merged cell column is selectable.
                {
                    // -1 means no entry into a merged cell has been recorded.
                    if (fEnterMergedCellColOrder != -1)
                        colOrder = fEnterMergedCellColOrder;

                    //  Find the first not-merged root cell.
                    if (!CanSelectCell(rowIndex, colOrder, false))
                        colOrder = FindFirstSelectableCellColOrderInRowNoMerged(rowIndex, colOrder);
                }
            }
            return colOrder;
        }

        //  Find the first selectable cell in view port in absolute order. A selectable cell is neither a grouprow
        //  cell, nor a visible cell (if ColWidth == 0 or ! Column.Visible) cell.
        private int FindFirstSelectableCellColOrderInRowNoMerged(int rowIndex, int startColOrder)
        {
            int drawStartColOrder = ColOrderToDrawColOrder(startColOrder);
            int drawColOrder = drawStartColOrder;

            // Visits every column once in draw order, starting at startColOrder and wrapping.
            // Example: 5 columns starting at draw position 3 visits 3, 4, 0, 1, 2. Returns -1 if
            // none fits.
            do
            {
                int colOrder = DrawColOrderToColOrder(drawColOrder);

                if (CanNavigateToCellCheckColWidth(rowIndex, colOrder))
                    return colOrder;

                ++drawColOrder;
                if (drawColOrder == fColCount)
                    drawColOrder = 0;
            }
            while (drawColOrder != drawStartColOrder);
            return -1;
        }

        private bool GetPrevColToNavigate(ref int colOrder)
        {
            for (int drawColOrder = ColOrderToDrawColOrder(colOrder) - 1; drawColOrder >= 0; --drawColOrder)
            {
                colOrder = DrawColOrderToColOrder(drawColOrder);
                if (CanNavigateToCellsInCol(colOrder))
                    return true;
            }
            // On failure colOrder is left at the last drawn column, so the caller's step to the
            // previous row starts from that row's right end.
            colOrder = DrawColOrderToColOrder(fColCount - 1);
            return false;
        }

        private bool GetNextColToNavigate(ref int colOrder)
        {
            for (int drawColOrder = ColOrderToDrawColOrder(colOrder) + 1; drawColOrder < fColCount; ++drawColOrder)
            {
                colOrder = DrawColOrderToColOrder(drawColOrder);
                if (CanNavigateToCellsInCol(colOrder))
                    return true;
            }
            // On failure colOrder is left at the first drawn column, so the caller's step to the
            // next row starts from that row's left end.
            colOrder = DrawColOrderToColOrder(0);
            return false;
        }

        private bool CanNavigateToCellsInCol(int colOrder)
        {
            return
                CanSelectCellsInCol(colOrder, false, true) &&
                fColDatas[fColIdxFromOrd[colOrder]].Width > 0;
        }

        private bool GetPrevRowToNavigate(ref int rowIndex)
        {
            // On failure rowIndex is left at 0, and the callers stop.
            while (rowIndex > 0)
            {
                --rowIndex;
                if (CanNavigateToCellsInRow(rowIndex))
                    return true;
            }
            return false;
        }

        private bool GetNextRowToNavigate(ref int rowIndex)
        {
            // On failure rowIndex is left at fRowCount - 1, and the callers stop.
            while (rowIndex < fRowCount - 1)
            {
                ++rowIndex;
                if (CanNavigateToCellsInRow(rowIndex))
                    return true;
            }
            return false;
        }

        private bool CanNavigateToCellsInRow(int rowIndex)
        {
            return
                CanSelectCellsInRow(rowIndex, false, true) &&
                GetRowDataInternal(rowIndex).Height > 0;
        }

        //  Return the column order of the first cell in the current row, which we can navigate to,
        //  or -1 if that row doesn't exists/visible, or there is no navigating column.
        private int GetColOrderOfFirstCellToNavigateInRow(int rowIndex)
        {
            for (int drawColOrder = 0; drawColOrder < fColCount; ++drawColOrder)
            {
                int colOrder = DrawColOrderToColOrder(drawColOrder);
                // Work on a copy so the merge-root lookup can't change rowIndex for the next
                // column. When the cell is merged, the returned value is the root's column order.
                int rr = rowIndex;
                IfMergedCellSetRowColToRoot(ref rr, ref colOrder);
                if (CanNavigateToCellCheckColWidth(rr, colOrder))
                    return colOrder;
            }
            return -1;
        }

        //  Return the column order of the last cell in the current row, which we can navigate to,
        //  or -1 if that row doesn't exists/visible, or there is no navigating column.
        private int GetColOrderOfLastCellToNavigateInRow(int rowIndex)
        {
            for (int drawColOrder = fColCount - 1; drawColOrder >= 0; --drawColOrder)
            {
                int colOrder = DrawColOrderToColOrder(drawColOrder);
                int rr = rowIndex;
                IfMergedCellSetRowColToRoot(ref rr, ref colOrder);
                if (CanNavigateToCellCheckColWidth(rr, colOrder))
                    return colOrder;
            }
            return -1;
        }

        //  Select the item in cell mode or selects the row in row mode.
        //  Return false if the SelectionChangeBegin event is not enabled.
        private bool SetItemSelectedToTrue(int rowIndex, int colIndex, bool multiSelect, bool invalidate)
        {
            if (fRowMode)
                return SetRowSelectedToTrue(rowIndex, multiSelect, invalidate);
            else
                return SetCellSelectedToTrue(rowIndex, colIndex, multiSelect, invalidate);
        }

        //  Make the selected row into selected state.
        //  Return false if the SelectionChangeBegin event is not enabled.
        internal bool SetRowSelectedToTrue(int rowIndex, bool multiSelect, bool invalidate)
        {
            // Fast path: when this row is already the only selected row, nothing is deselected or
            // redrawn, and false is returned.
            bool curRowIsSelected = (fSelectedRows.Count == 1 && fSelectedRows.GetItem(0) == rowIndex);

            if (!curRowIsSelected)
            {
                // Without multiSelect the old selection is cleared first, with generateEvent
                // false.
                if (!multiSelect)   //   If in multiselection mode we have to deselect the rest of the selected cells and rows.
                    DeselectAllRows(invalidate, false);
            }

            bool mustInvalidate = false;
            //  Set the selected state of the row at rowIndex, change the flag mustInvalidate
            //  only if that row isn't already selected.
            if (!curRowIsSelected)
            {
                // Contains prevents duplicates when multiSelect keeps the earlier rows.
                if (!fSelectedRows.Contains(rowIndex))
                {
                    fSelectedRows.Add(rowIndex);
                    mustInvalidate = true;
                }
            }
            if (fRedraw && invalidate && mustInvalidate)
                InvalidateRow(rowIndex);
            return !curRowIsSelected;
        }

        //  Make the selected cell into selected state.
        //  Return false if the SelectionChangeBegin event is not enabled.
        private bool SetCellSelectedToTrue(int rowIndex, int colIndex, bool multiSelect, bool invalidate)
        {
            // Fast path: when this cell is already the only selected cell, nothing changes and
            // false is returned.
            bool curCellIsSelected = (fSelectedCells.Count == 1 &&
                fSelectedCells.GetItem(0) == new iGCellNavigator(rowIndex, colIndex));

            if (!curCellIsSelected)
            {
                if (!multiSelect)   //   If in multiselection mode we have to deselect the rest of the selected cells and rows.
                    DeselectAllCells(invalidate, false);
            }

            bool mustInvalidate = false;
            //  Set the selected state of the cell at rowIndex, colIndex, change the flag mustInvalidate
            //  only if that cell isn't already selected.
            if (!curCellIsSelected && !GetCellSelectedInternal(rowIndex, colIndex))
            {
                fSelectedCells.Add(new iGCellNavigator(rowIndex, colIndex));
                mustInvalidate = true;
            }

            if (fRedraw && invalidate && mustInvalidate)
                InvalidateCell(rowIndex, colIndex);
            return !curCellIsSelected;
        }

        //  Deselect the item in cell mode or row mode.
        private bool SetItemSelectedToFalse(int rowIndex, int colIndex, bool invalidate)
        {
            if (fRowMode)
                return SetRowSelectedToFalse(rowIndex, invalidate);
            else
                return SetCellSelectedToFalse(rowIndex, colIndex, invalidate);
        }

        //  Deselect the row at rowIndex, and return true, if that row was selected and we deselected it.
        private bool SetRowSelectedToFalse(int rowIndex, bool invalidate)
        {
            // A row that is not in the list returns false without a redraw.
            int pos = fSelectedRows.IndexOf(rowIndex);
            if (pos >= 0)
            {
                fSelectedRows.RemoveAt(pos);
                if (fRedraw && invalidate)
                    InvalidateRow(rowIndex);
                return true;
            }
            return false;
        }

        //  Deselect the cell at rowIndex, colIndex, and return true, if that cell was selected and we deselected it.
        private bool SetCellSelectedToFalse(int rowIndex, int colIndex, bool invalidate)
        {
            // A cell that is not in the list returns false without a redraw.
            int pos = fSelectedCells.IndexOf(new iGCellNavigator(rowIndex, colIndex));
            if (pos >= 0)
            {
                fSelectedCells.RemoveAt(pos);
                if (fRedraw && invalidate)
                    InvalidateCell(rowIndex, colIndex);
                return true;
            }
            return false;
        }

        //  Return true if the cell or row at rowIndex, colIndex, is selected.
        internal bool GetItemSelectedInternal(int rowIndex, int colIndex)
        {
            if (fRowMode)
                return GetRowSelectedInternal(rowIndex);
            else
                return GetCellSelectedInternal(rowIndex, colIndex);
        }

        //  Return true if the cell at rowIndex, colIndex, is selected.
        internal bool GetCellSelectedInternal(int rowIndex, int colIndex)
        {
            return fSelectedCells.Contains(new iGCellNavigator(rowIndex, colIndex));
        }

        //  Return true if the row at rowIndex is selected.
        internal bool GetRowSelectedInternal(int rowIndex)
        {
            // A null list counts as no selected rows.
            if (fSelectedRows == null)
                return false;
            else
                return fSelectedRows.Contains(rowIndex);
        }

        //  Select all cells in the rectangle formed by navigator1 and navigator2 
        //  if select is true, or deselect them if select is false.
        private void SelectRange(iGCellNavigator navigator1, iGCellNavigator navigator2, bool select)
        {
            if (fRowMode)
                SelectRangeOfRows(navigator1.RowIndex, navigator2.RowIndex, select);
            else
                SelectRangeOfCells(navigator1, navigator2, select);
        }

        private void SelectRangeOfRows(int rowIndex1, int rowIndex2, bool select)
        {
            int startRowIndex, endRowIndex;
            GetMinMax(rowIndex1, rowIndex2, out startRowIndex, out endRowIndex);
            // fSelectedRows is kept in row order. A negative result from IndexOf is the complement
            // of the insertion position, which Insert gets back through ~. Example: -4 means "not
            // found, insert at 3". Each search resumes from the previous position because
            // iRowIndex only rises.
            int foundRowPos = fSelectedRows.IndexOf(startRowIndex);
            for (int iRowIndex = startRowIndex; iRowIndex <= endRowIndex; ++iRowIndex)
            {
                int startPos;
                if (foundRowPos >= 0)
                    startPos = foundRowPos;
                else
                    startPos = ~foundRowPos;
                // Past the end nothing can match, so the result is set to ~Count, meaning
                // "append".
                if (startPos < fSelectedRows.Count)
                    foundRowPos = fSelectedRows.IndexOf(iRowIndex, startPos);
                else
                    foundRowPos = ~fSelectedRows.Count;

                if (foundRowPos >= 0)   //  found
                {
                    if (!select)
                        fSelectedRows.RemoveAt(foundRowPos);
                }
                else   // Not found
                {
                    if (select && CanSelectRow(iRowIndex, true))
                        fSelectedRows.Insert(iRowIndex, ~foundRowPos);
                }
            }
        }

        private void SelectRangeOfCells(iGCellNavigator navigator1, iGCellNavigator navigator2, bool select)
        {
            int startRowIndex, endRowIndex;
            GetMinMax(navigator1.RowIndex, navigator2.RowIndex, out startRowIndex, out endRowIndex);
            int startColOrder, endColOrder;
            GetMinMax(GetColOrder(navigator1.ColIndex), GetColOrder(navigator2.ColIndex), out startColOrder, out endColOrder);


            if (fMergedCellCountAll == 0)
            {
                // Same scheme for cells: foundRowPos is the position of the row's first selected
                // cell, or the complement of where it would go.
                int foundRowPos = fSelectedCells.IndexOfRow(startRowIndex);
                for (int iRowIndex = startRowIndex; iRowIndex <= endRowIndex; ++iRowIndex)
                {
                    int startPos;
                    if (foundRowPos >= 0)
                        startPos = foundRowPos;
                    else
                        startPos = ~foundRowPos;
                    if (startPos < fSelectedCells.Count)
                        foundRowPos = fSelectedCells.IndexOfRow(iRowIndex, startPos);
                    else
                        foundRowPos = ~fSelectedCells.Count;

                    for (int iColOrder = startColOrder; iColOrder <= endColOrder; ++iColOrder)
                    {
                        iGCellNavigator ng = new iGCellNavigator(iRowIndex, fColIdxFromOrd[iColOrder]);
                        //  Search only the selected cells of the iRowIndex, and search the cell ng.
                        int foundCellPos;
                        // When the row has no selected cells, the row's insertion point is also
                        // the cell's.
                        if (foundRowPos >= 0)
                            foundCellPos = fSelectedCells.IndexOf(ng, foundRowPos);
                        else
                            foundCellPos = foundRowPos;
                        if (foundCellPos >= 0)  //  found
                        {
                            if (!select)
                                fSelectedCells.RemoveAt(foundCellPos);
                        }
                        else   // Not found
                        {
                            if (select && CanSelectCell(iRowIndex, iColOrder, true))
                            {
                                fSelectedCells.Insert(ng, ~foundCellPos);
                                // After the first insert, the row has an entry at that position,
                                // so later columns of the row search from it.
                                if (foundRowPos < 0)
                                    foundRowPos = ~foundRowPos;
                            }
                        }
                    }
                }
            }
            else
            {
                //  We treat now the whole merged area as a single cell.
                //  If we already have a selectNavigator (selected merged cell) in the area,
                //  remove it if we deselect cells. If we don't have any select navigator (selected merged cell) in the area,
                //  try to select the specified from navigator1 and navigator2 merged cell.
                for (int iRowIndex = startRowIndex; iRowIndex <= endRowIndex; ++iRowIndex)
                {
                    for (int iColOrder = startColOrder; iColOrder <= endColOrder; ++iColOrder)
                    {
                        //  Check if the first cell of the merged cell area at iRowIndex and iColOrder
                        //  is in the selectedCells collection.
                        iGCellKindAsMerged cellKindAsMerged = GetCellKindAsMerged(iRowIndex, fColIdxFromOrd[iColOrder]);
                        int rowIndex = iRowIndex;
                        int colOrder = iColOrder;
                        // Every cell of a merged area maps to its root, so the whole area is
                        // selected or deselected as one entry.
                        IfMergedCellSetRowColToRoot(ref rowIndex, ref colOrder);
                        int colIndex = fColIdxFromOrd[colOrder];

                        iGCellNavigator ngRootSelected = new iGCellNavigator(rowIndex, colIndex);
                        int found = fSelectedCells.IndexOf(ngRootSelected);
                        if (found >= 0) //  found.
                        {
                            if (!select)
                                fSelectedCells.RemoveAt(found);
                        }
                        else   // Not found.
                        {
                            if (select)
                            {
                                bool res;
                                if (cellKindAsMerged == iGCellKindAsMerged.None)
                                {
                                    res = CanSelectCell(rowIndex, colOrder, true);
                                }
                                else
                                {
                                    bool endRowFound = false;
                                    bool endColFound = false;

                                    //  Check whether the part of the merged area inside the range
                                    //  contains a visible row and a visible column.
                                    iGCellData cd = GetCellDataInternal(rowIndex, colIndex);

                                    int unused;
                                    int iFromRowIndex, iToRowIndex;
                                    // Clip the merged area to the range, taking the larger of the
                                    // two starts and the smaller of the two ends. Example: a root
                                    // at row 3 with SpanRows 4 (rows 3 to 6) and a range of rows 5
                                    // to 8 checks rows 5 and 6.
                                    GetMinMax(rowIndex, startRowIndex, out unused, out iFromRowIndex);
                                    GetMinMax(rowIndex + cd.SpanRows - 1, endRowIndex, out iToRowIndex, out unused);

                                    for (int rr = iFromRowIndex; rr <= iToRowIndex; ++rr)
                                    {
                                        if (IsRowVisibleInternal(rr))
                                        {
                                            endRowFound = true;
                                            break;
                                        }
                                    }

                                    int icFromColOrder, icToColOrder;
                                    GetMinMax(colOrder, startColOrder, out unused, out icFromColOrder);
                                    GetMinMax(colOrder + cd.SpanCols - 1, endColOrder, out icToColOrder, out unused);

                                    for (int cc = icFromColOrder; cc <= icToColOrder; ++cc)
                                    {
                                        if (IsColVisible(fColIdxFromOrd[cc]))
                                        {
                                            endColFound = true;
                                            break;
                                        }
                                    }

                                    // If the clipped part has no visible row or column,
                                    // fSelectInvisibleCells alone decides.
                                    if (endColFound && endRowFound)
                                        res = CanSelectCell(rowIndex, colOrder, false, false);
                                    else
                                        res = fSelectInvisibleCells;
                                }
                                if (res)
                                    fSelectedCells.Insert(ngRootSelected, ~found);
                            }
                        }
                    }
                }
            }
        }

        private void SelectAllCells()
        {
            if (fRowCount == 0)
                return;
            // Row mode and the None or One selection modes leave the cell selection untouched.
            if (fRowMode || (fSelectionMode == iGSelectionMode.None || fSelectionMode == iGSelectionMode.One))
                return;

            // The list is cleared first, so this replaces the selection rather than extending it.
            fSelectedCells.Clear();
            // Reserve room for every cell up front. Inserting at Count appends, and rows are
            // visited in rising order.
            fSelectedCells.SetCapacity(fRowCount * fColCount);

            for (int rowIndex = 0; rowIndex < fRowCount; ++rowIndex)
            {
                for (int colOrder = 1; colOrder < fColCount; ++colOrder)
                {
                    if (CanSelectCell(rowIndex, GetColOrder(colOrder), true))
                    {
                        fSelectedCells.Insert(new iGCellNavigator(rowIndex, colOrder), fSelectedCells.Count);
                    }
                }
            }
            // SelectionChanged is raised once, after the whole fill.
            DoSelectionChanged();
            if (fRedraw)
                Invalidate();
        }

        private void SelectAllRows()
        {
            if (fRowCount == 0)
                return;
            if (fRowMode)
            {
                // In row mode, None and One allow no select-all.
                if (fSelectionMode == iGSelectionMode.None || fSelectionMode == iGSelectionMode.One)
                    return;
            }
            else
            {
                // In cell mode, row select-all depends on fRowSelectionInCellMode instead.
                if (fRowSelectionInCellMode == iGRowSelectionInCellModeTypes.None ||
                    fRowSelectionInCellMode == iGRowSelectionInCellModeTypes.SingleRow)
                    return;
            }

            fSelectedRows.Clear();
            fSelectedRows.SetCapacity(fRowCount);

            for (int rowIndex = 0; rowIndex < fRowCount; ++rowIndex)
            {
                if (CanSelectRow(rowIndex, true))
                    fSelectedRows.Insert(rowIndex, fSelectedRows.Count);
            }

            DoSelectionChanged();
            if (fRedraw)
                Invalidate();
        }

        //  Deselect all selected rows. Invalidate the iGrid if Redraw and invalidate is true.
        //  Fire the SelectionChanged event if generateEvent. Return true if any rows were removed from
        //  the selectedRows collection
        private bool DeselectAll(bool invalidate, bool generateEvent, bool checkSelectionMode)
        {
            // checkSelectionMode lets callers skip clearing under None or One.
            if (checkSelectionMode)
            {
                if (fSelectionMode == iGSelectionMode.None || fSelectionMode == iGSelectionMode.One)
                    return false;
            }
            if (fRowMode)
                return DeselectAllRows(invalidate, generateEvent);
            else
                return DeselectAllCells(invalidate, generateEvent);
        }

        private void DeselectAllCells()
        {
            // The parameterless overloads always redraw and raise SelectionChanged.
            DeselectAllCells(true, true);
        }

        private void DeselectAllRows()
        {
            DeselectAllRows(true, true);
        }
    }
}
