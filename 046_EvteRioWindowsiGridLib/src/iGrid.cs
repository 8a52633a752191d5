namespace EvteRio.Windows.iGridLib
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Windows.Forms; 

    public partial class iGrid : Control, ISupportInitialize
    {
        // MoveRows moves a range of consecutive rows to a position
        // between other rows or beyond them.
        // When rowBefore==fRowCount, the rows specified are moved to the end of the grid.
        // When rowBefore==fRowCount and count==fRowCount, no rows are moved.
        // This method redraws the control only once after the rows have been moved.
        // This method raises no events.

        internal void MoveRows(int srcIndex, int count, int rowBefore)
        {
            // Validates the moved range; count must be positive and srcIndex + count may not
            // exceed fRowCount.
            CheckRowIndexAndCount(srcIndex, count, "count");  // may raise exceptions
            // rowBefore equal to fRowCount is allowed as "after the last row", so only other
            // values are range-checked.
            if (rowBefore != fRowCount)
            {
                CheckRowIndex(rowBefore);  // may raise exceptions
            }
            // A target strictly inside the moved range has no meaning. rowBefore == srcIndex or
            // srcIndex + count is accepted and becomes a no-op move.
            if (rowBefore > srcIndex && rowBefore < srcIndex + count)
            {
                throw new ArgumentException();
            }
            // Moving rows by hand would break the sort order that stay sorted mode keeps.
            if (fStaySorted)
            {
                throw new InvalidOperationException("Cannot move rows in stay sorted mode");
            }
            // cannot move rows that divide merged cells
            if (srcIndex > 0 && !CanSeparateRows(srcIndex))
            {
                throw new ArgumentException("Cannot break merged cells");
            }
            // The lower edge of the moved block must not cut a vertically merged cell either.
            if (srcIndex + count < fRowCount && !CanSeparateRows(srcIndex + count))
            {
                throw new ArgumentException("Cannot break merged cells");
            }
            // The insertion point must not lie inside a merged cell. 0 and fRowCount are grid
            // edges, so they are not checked.
            if (0 < rowBefore && rowBefore < fRowCount && !CanSeparateRows(rowBefore))
            {
                throw new ArgumentException("Cannot break merged cells");
            }
            // rowBefore counts positions before the move, and MoveRowsInternal expects the index
            // the block starts at after the move.
            MoveRowsInternal(srcIndex, count, GetDstIndexFromRowBefore(srcIndex, count, rowBefore));
            if (fRedraw)
            {
                Invalidate();
            }
        }

        // checks whether the border between the row and and its previous (upper) row
        // does not break any merged cells

        private bool CanSeparateRows(int rowIndex2)
        {
            // With no vertically merged cells there is nothing to break, so the column scan is
            // skipped.
            if (fMergedCellCountVert > 0)
            {
                // finds out if merged cells strech through
                // the border between the row with index rowIndex2-1 and rowIndex2
                for (int colIndex = 1; colIndex < fColCount; colIndex++)
                {
                    // A negative SpanRows marks a cell covered by a merge that starts in an
                    // earlier row, so a border above this row would split that merge.
                    if (GetCellDataInternal(rowIndex2, colIndex).SpanRows < 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private int GetDstIndexFromRowBefore(int srcIndex, int count, int rowBefore)
        {
            // When the block moves down, taking it out first shifts the target up by count.
            // Example: srcIndex 2, count 3, rowBefore 10 gives dstIndex 7.
            if (srcIndex < rowBefore)
            {
                return rowBefore - count;
            }
            else
            {
                return rowBefore;
            }
        }

        /// <summary>
        /// Moves count rows from srcIndex so that the block starts at dstIndex. Every index-based
        /// structure is remapped, and the cached last visible row index is recomputed.
        /// </summary>
        private void MoveRowsInternal(int srcIndex, int count, int dstIndex)
        {
            // An active edit refers to a row index, so it is cancelled before the indices shift,
            // even when nothing moves.
            CancelAnyEdit();
            if (srcIndex == dstIndex)
            {
                return;
            }
            // Only the index map is rearranged. Row data stays in its pages.
            iGArrayManager.MoveElement(fRowsMap, srcIndex, dstIndex, count);
            // The merged cell, selection and key structures must be remapped with the same
            // arguments, or they would point at the wrong rows.
            fMergedCells.OnRowRangeMoved(srcIndex, dstIndex, count);
            fSelectedCells.OnRowRangeMoved(srcIndex, dstIndex, count);
            fSelectedRows.OnRowRangeMoved(srcIndex, dstIndex, count);
            // After a move the remembered row index is stale, so it is reset.
            fLastSelectedInCellModeRowIndex = -1;
            CurCellAfterRowsMove(srcIndex, count, dstIndex);
            // Update indices in fRowKeys to reflect row indices changes            
            fRowKeys.AfterItemIndicesChanged(fRowCount, srcIndex, count, dstIndex);
            if (fRedraw)
            {
                // The viewport first-row variables are rebuilt from the top, because the rows
                // above the viewport may have changed.
                NullViewportFirstRowVars();
                if (fVisibleRowCount != 0)
                {
                    AdjustViewportFirstRowVars_Plus(0);
                }
            }
            //
            // calculate new value for the fLastVisibleRowIndex variable
            //

            if (fLastVisibleRowIndex >= srcIndex && fLastVisibleRowIndex < srcIndex + count)
            {
                // when the last visible row is among the moved group

                if (dstIndex > srcIndex)
                {
                    // On a move down the whole block shifts by dstIndex - srcIndex, so the row
                    // keeps its place relative to the block. Example: srcIndex 2, dstIndex 7, old
                    // index 4 gives 9.
                    fLastVisibleRowIndex += dstIndex - srcIndex;
                }
                else
                {
                    // On a move up, rows that were below the block now follow it. The last visible
                    // row is searched again from the old end of the block.
                    fLastVisibleRowIndex = GetLastVisibleRowIndex(srcIndex + count - 1);
                }
            }
            else if (fLastVisibleRowIndex > srcIndex && fLastVisibleRowIndex < dstIndex + count)
            {
                // find out if the last visible row index existed among the visible rows
                // upon rows displacement
                // rows before this row are displaced to the place that meant to be occupied by the moved group

                int i = GetLastVisibleRowIndex(dstIndex + count - 1, dstIndex);
                if (i >= 0)
                {
                    fLastVisibleRowIndex = i;
                }
                else
                {
                    // No visible row in the block, so the old last visible row just shifts up by
                    // count.
                    fLastVisibleRowIndex -= count;
                }
            }
            else if (fLastVisibleRowIndex < srcIndex && fLastVisibleRowIndex >= dstIndex)
            {
                // when the old last visible row index is destined to be displaced to the place
                // that meant to be occupied by the moved group

                fLastVisibleRowIndex += count;
            }
        }   


        // RowKeyToIndex returns the index of the row with the specified key
        // or -1 when there is no such row and throwException is false.

        internal int RowKeyToIndex(string key, bool throwException)
        {
            // A missing key is treated as "not found" rather than as an invalid key.
            if (!iGKeyManager.IsKeySpecified(key))
            {
                if (throwException)
                {
                    throw new ArgumentNullException();
                }
                return -1;
            }
            int index = GetRowIndexFromKey(key);
            if (index == -1 && throwException)
            {
                throw new ArgumentException("Invalid key");
            }
            return index;
        }

        internal void SetRowKey(int rowIndex, string key, bool checkUnique)
        {
            CheckRowIndex(rowIndex);  // may raise exceptions
            // The key index is updated first, using the old key, so that it stays consistent with
            // the page data written next.
            fRowKeys.SetItemKey(rowIndex, key, GetRowDataInternal(rowIndex).Key, fRowCount);
            SetRowKeyInternal(rowIndex, key);
        }

        private int GetRowIndexFromKey(string key)
        {
            return fRowKeys.GetItemIndexFromKey(key);
        }

        internal bool RowKeyExists(string key)
        {
            // Unlike RowKeyToIndex, a missing key is always an error here.
            if (!iGKeyManager.IsKeySpecified(key))
            {
                throw new ArgumentNullException();
            }
            return GetRowIndexFromKey(key) != -1;
        }

        private void SetRowKeyInternal(int rowIndex, string value)
        {
            iGRowNavigator nav = fRowsMap[rowIndex];
            fPages[nav.PageIndex].SetRowKey(nav.RowIndex, value);
        }


        // RemoveRowRange removes a range of consecutive rows.
        // This method redraws the control only once after the rows have been removed.
        // This method raises RowsRemoving and RowsRemoved events.
                
        internal void RemoveRowRange(int rowIndex, int count)
        {
            // Validation and all merged-cell checks happen before any state changes or events, so
            // a rejected call leaves the grid untouched.
            CheckRowIndexAndCount(rowIndex, count, "count");  // may raise exceptions

            // cannot remove rows that divide merged cells

            if (rowIndex > 0 && !CanSeparateRows(rowIndex))
            {
                throw new ArgumentException("Cannot break merged cells");
            }
            // The bottom edge of the range must not cut a merge.
            if (rowIndex + count < fRowCount && !CanSeparateRows(rowIndex + count))
            {
                throw new ArgumentException("Cannot break merged cells");
            }

            // cannot remove rows that divide frozen area from the other row area

            if (fFrozenRowCount > 0 && rowIndex < FrozenRowCount && FrozenRowCount + count < fRowCount &&
                !CanSeparateRows(FrozenRowCount + count))
            {
                throw new ArgumentException("Frozen area edge cannot break merged cells");
            }
            
            // raise the RowsRemoving event

            iGRowSetChangeEventArgs e = new iGRowSetChangeEventArgs(rowIndex, count);           
            // RowsRemoving is raised before any change, so handlers still see the rows being
            // removed.
            OnRowsRemoving(e);

            CancelAnyEdit();

            CancelSearchAsType();

            // perform the rows removal

            bool isVScrollBarVisible = false;
            // The scroll bar visibility is captured before removal so it can be compared
            // afterwards. Columns are resized only if it flips.
            int borderSize = 0;
            int headerAreaHeight = 0;
            if (fAutoResizeCols)
            {
                borderSize = GetBorderSize();
                headerAreaHeight = GetHeaderAreaHeight();
                isVScrollBarVisible = GetVScrollBarVisible(headerAreaHeight, borderSize);
            }

            // Mouse state and key indices refer to row indices, so they are adjusted while the
            // rows still exist.
            AdjustMouseDataBeforeRowRemoved(rowIndex, count);
            fRowKeys.BeforeRemoveItems(rowIndex, count);
            // the height of the scrolled rows above the first row visible at the moment
            int totalViewportTopBottomHeight = fVScrollBar.Value - fViewportFirstRowHiddenHeight;
            int removeVisibleRowsHeight = 0; // the sum total height of removed visible rows
            int removeVisibleRowsCount = 0; // the number of removed visible rows
            // the number of removed visible rows before the first row visible at the moment
            int removeVisibleRowsCountBeforeFirstRowVisible = 0;
            // the number of removed rows before the first row visible at the moment
            int removeRowCountBeforeFirstRowVisible = 0;
            // push deleted rows onto the removed rows stack
            int i = rowIndex + count;
            if (i < fFrozenRowCount)
            {
                i = fFrozenRowCount;
            }
            // The loop runs bottom-up, so the stack pops the lowest index first when rows are
            // reused in AddRowRange.
            for (int index = rowIndex + count - 1; index >= rowIndex; index--)
            {
                iGRowNavigator oldRowNavigator = fRowsMap[index];
                // Page slots are not freed. Their navigators are pushed for reuse by later
                // additions.
                fDeletedRows.Push(oldRowNavigator);
                iGRowData rowData = fPages[oldRowNavigator.PageIndex].GetRowData(oldRowNavigator.RowIndex);
                if (IsGroupRow(rowData))
                {
                    // The group and not-sortable counters must reflect the rows that remain.
                    fGroupRowCount--;
                }
                if (!rowData.Sortable)
                {
                    fNotSortableRowCount--;
                }
                if (IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded))
                {
                    removeVisibleRowsHeight += rowData.Height;
                    removeVisibleRowsCount++;
                    if (index < fViewportFirstRowIndex)
                    {
                        removeVisibleRowsCountBeforeFirstRowVisible++;
                        removeRowCountBeforeFirstRowVisible++;
                        // calculate new totalViewportTopBottomHeight
                        if (index >= fFrozenRowCount)
                        {
                            totalViewportTopBottomHeight -= rowData.Height;
                        }
                    }
                }
                else if (index <= fViewportFirstRowIndex)
                {
                    removeRowCountBeforeFirstRowVisible++;
                }

                // Each removed frozen row pulls one row from below into the frozen area. That row
                // leaves the scrolled region, so its height leaves the offset.
                if (IsScrollableVert() && (index < fFrozenRowCount) && (i < fRowCount))
                {
                    // a removed frozen row is replaced by the next remaining row
                    // that moves into the frozen area;
                    // calculate the new totalViewportTopBottomHeight
                    iGRowData afterRowData = GetRowDataInternal(i++);
                    if (IsRowVisibleInternal(afterRowData.Visible, afterRowData.VisibleParentExpanded))
                    {
                        totalViewportTopBottomHeight -= afterRowData.Height;
                    }
                }
            }
            fVisibleRowsHeight -= removeVisibleRowsHeight;
            fVisibleRowCount -= removeVisibleRowsCount;

            // update rows map

            int copyElementCount = fRowCount - count - rowIndex;
            if (copyElementCount > 0)
            {
                // The surviving rows are shifted up over the removed range in the index map.
                System.Array.Copy(fRowsMap, rowIndex + count, fRowsMap, rowIndex, copyElementCount);
            }
            fRowCount -= count;

            // update fLastVisibleRowIndex
            if (fLastVisibleRowIndex >= rowIndex && fLastVisibleRowIndex < rowIndex + count)
            {
                // If the last visible row was removed, the search for a new one starts just above
                // the range. The result is -1 when none remains.
                fLastVisibleRowIndex = GetLastVisibleRowIndex(rowIndex - 1);
            }
            else if (fLastVisibleRowIndex > rowIndex)
            {
                // A last visible row below the range shifts up by count.
                fLastVisibleRowIndex -= count;
            }

            fMergedCells.OnRowRangeRemoved(rowIndex, count);
            fSelectedCells.OnRowRangeRemoved(rowIndex, count);
            fSelectedRows.OnRowRangeRemoved(rowIndex, count);
            fLastSelectedInCellModeRowIndex = -1;
            // Current cell handling runs after the map and fRowCount are updated, so it sees the
            // final indices.
            CurCellOnRowRemoved(rowIndex, count);

            if (fAutoResizeCols && isVScrollBarVisible != GetVScrollBarVisible(headerAreaHeight, borderSize))
            {
                DoAutoResizeCols(0, 0, false, true, true);
            }

            // RowsRemoved is raised once the internal state is consistent again.
            OnRowsRemoved(e);

            RecalcTotals();

            if (fRedraw)
            {
                // update display, adjust scroll bar values 
                //if the rows removed included the first visible row in the viewport

                if (rowIndex <= fViewportFirstRowIndex && IsScrollableVert())
                {
                    // number of removed rows before the current first row visible at the moment
                    fViewportFirstRowIndex -= removeRowCountBeforeFirstRowVisible;
                    // number of visible rows before the current first row visible at the moment
                    fViewportFirstRowVisibleCountBefore -= removeVisibleRowsCountBeforeFirstRowVisible;
                    
                    // If only frozen rows remain, there is no scrollable first row to recompute.
                    if (fRowCount > fFrozenRowCount)
                    {
                        // If the first row fell into the frozen area, the variables are reset
                        // before they are advanced again.
                        if (fViewportFirstRowIndex < fFrozenRowCount)
                        {
                            NullViewportFirstRowVars();
                        }
                        AdjustViewportFirstRowVars_Plus(totalViewportTopBottomHeight);
                    }
                    
                }                
            }

            // Redrawing happens once, after every counter is updated.
            InvalidateGridAndAdjustScrollBarsIfRedraw();
        }


        // ClearRows removes all the rows.
        // This method redraws the control only once.
        // This method raises no events.
        
        internal void ClearRows()
        {
            // Edits, mouse state and search refer to rows, so they are dropped before the rows
            // disappear.
            CancelAnyEdit();
            EmptyMouse();
            CancelSearchAsType();

            fRowKeys.Clear();
            fGroupRowCount = 0;
            fNotSortableRowCount = 0;

            bool isVScrollBarVisible = false;
            if (fAutoResizeCols)
            {
                // The scroll bar visibility is taken before the rows go. With no rows the bar is
                // assumed gone, so columns are resized only if it was shown.
                isVScrollBarVisible = GetVScrollBarVisible(GetHeaderAreaHeight(), GetBorderSize());
            }

            fRowCount = 0;
            for (int i = 0; i < fPageCount; i++)
            {
                // Pages are dropped rather than reused. The deleted-row stack is cleared with them
                // because its navigators would point into freed pages.
                fPages[i] = null;
            }
            fPageCount = 0;
            fDeletedRows.Clear();
            fVisibleRowsHeight = 0;
            fVisibleRowCount = 0;
            // -1 means that no visible row exists.
            fLastVisibleRowIndex = -1;
            fMergedCells.Clear();
            fSelectedCells.Clear();
            fSelectedRows.Clear();
            CurCellOnRowsClear();

            if (isVScrollBarVisible)
            {
                DoAutoResizeCols(false);
            }

            InvalidateGridAndAdjustScrollBarsIfRedraw();
        }


        // GetRowData 

        internal iGRowData GetRowData(int rowIndex)
        {
            CheckRowIndex(rowIndex);  // may raise exceptions
            return GetRowDataInternal(rowIndex);
        }

        internal iGRowData GetRowDataInternal(int rowIndex)
        {
            iGRowNavigator n = fRowsMap[rowIndex];
            return fPages[n.PageIndex].GetRowData(n.RowIndex);
        }

        // GetParentRow determines parent row
        // Returns null when there's no parent row

        internal iGRow GetParentRow(int rowIndex)
        {
            // calculate parent row level

            int i = GetRowDataInternal(rowIndex).Level - 1;
            // Level 0 rows have no parent.
            if (i < 0)
            {
                return null;
            }

            // find the closest previous visible row with level i

            for (int j = rowIndex - 1; j >= 0; j--)
            {
                iGRowData r = GetRowDataInternal(j);
                // Hidden rows are skipped, so the parent is the nearest preceding visible row one
                // level up.
                if (IsRowVisibleInternal(r.Visible, r.VisibleParentExpanded) && r.Level == i)
                {
                    return new iGRow(this, j);
                }
            }

            // otherwise, parent row not found

            return null;
        }


        // SetRowHeight takes care about resetting autoresized columns.
        // This method redraws the control only once.
        // This method raises no events.

        internal void SetRowHeight(int rowIndex, int value)
        {
            CheckRowIndex(rowIndex);  // may raise exceptions
            CheckRowHeight(value);  // may raise exceptions

            iGRowNavigator n = fRowsMap[rowIndex];
            iGPage p = fPages[n.PageIndex];
            iGRowData d = p.GetRowData(n.RowIndex);
            // An unchanged height returns early, so it causes no redraw or resize.
            if (d.Height == value)
            {
                return;
            }
            
            bool isVScrollBarVisible = false;
            int borderSize = 0;
            int headerAreaHeight = 0;
            if (fAutoResizeCols)
            {
                borderSize = GetBorderSize();
                headerAreaHeight = GetHeaderAreaHeight();
                isVScrollBarVisible = GetVScrollBarVisible(headerAreaHeight, borderSize);
            }

            int oldHeight = d.Height;
            d.Height = value;
            // Row data is read as a copy, so it must be written back to the page.
            p.SetRowData(n.RowIndex, d);

            // A hidden row does not add to the visible height, so the counters and viewport stay
            // as they are.
            if (IsRowVisibleInternal(d.Visible, d.VisibleParentExpanded))
            {
                bool redrawGrid = RowHeightChanged(rowIndex, value - oldHeight);

                if (fAutoResizeCols && isVScrollBarVisible != GetVScrollBarVisible(headerAreaHeight, borderSize))
                {
                    DoAutoResizeCols(0, 0, false, true, true);
                }

                InvalidateGridAndAdjustScrollBarsIfRedraw(redrawGrid);
            }            
        }


        // SetRowType

        internal void SetRowType(int rowIndex, iGRowType value)
        {
            CheckRowIndex(rowIndex);

            iGRowNavigator n = fRowsMap[rowIndex];

            iGRowType oldRowType = fPages[n.PageIndex].GetRowData(n.RowIndex).Type;
            if (oldRowType == value)
            {
                return;
            }
            // Only transitions between group and non-group rows change fGroupRowCount.
            if (!IsGroupRow(oldRowType))
            {
                if (IsGroupRow(value))
                {
                    if (fStaySorted)
                    {
                        throw new InvalidOperationException("Cannot create group rows in stay sorted mode");
                    }
                    // Group rows need the tree column to be the first column.
                    if (IsTreeColSpecified())
                    {
                        throw new InvalidOperationException(
                            "Cannot create group rows when the tree column is different from the first");
                    }

                    fGroupRowCount++;
                }
            }
            else if (!IsGroupRow(value))
            {
                fGroupRowCount--;
            }
            fPages[n.PageIndex].SetRowType(n.RowIndex, value);         

            if (fRedraw)
            {
                Invalidate();
            }
        }


        /// <summary>
        /// Writes row data without updating any counters. The caller must leave Visible, Height,
        /// Type and Sortable as they were.
        /// </summary>
        internal void SetRowDataNoVisibleHeightTypeSortableChange(int rowIndex, iGRowData value)
        {
            CheckRowIndex(rowIndex);
            
            iGRowNavigator n = fRowsMap[rowIndex];
            fPages[n.PageIndex].SetRowData(n.RowIndex, value);

            if (fRedraw)
            {
                Invalidate();
            }
        }

        // returns whether redraw of the whole grid is required indeed

        private bool RowHeightChanged(int rowIndex, int deltaHeight)
        {
            // fVisibleRowsHeight always changes. The viewport needs adjusting only when drawing is
            // on.
            fVisibleRowsHeight += deltaHeight;
            if (fRedraw)
            {
                // adjust viewport first row variables
                // when the row between the first visible and
                // the rows that height was changed
                // is not frozen

                if (rowIndex <= fViewportFirstRowIndex && rowIndex >= fFrozenRowCount)
                {
                    // A row above the first row shifts the hidden part of the offset. The first
                    // row's own change affects only what is shown.
                    if (rowIndex < fViewportFirstRowIndex)
                    {
                        fViewportFirstRowHiddenHeight -= deltaHeight;
                    }
                    // A taller row pushes content down, so the first row is searched backwards. A
                    // shorter row makes it search forwards.
                    if (deltaHeight > 0)
                    {
                        AdjustViewportFirstRowVars_Minus(fVScrollBar.Value - fViewportFirstRowHiddenHeight);
                    }
                    else
                    {
                        AdjustViewportFirstRowVars_Plus(fVScrollBar.Value - fViewportFirstRowHiddenHeight);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Updates the visible counters and the viewport for a change of one row's height or
        /// visibility. Returns whether the whole grid needs a redraw.
        /// </summary>
        internal bool RowHeightOrVisibleChanged(int rowIndex, bool oldVisible, bool newVisible,
            int oldHeight, int newHeight, bool adjustViewportFirstRowVars)
        {
            if (newVisible)
            {
                if (oldVisible)
                {
                    // the row is visible both before and after operation that changes its properties
                    // update total visible rows height

                    int deltaHeight = newHeight - oldHeight;
                    // A height change returns true only when drawing is on. Otherwise false.
                    if (deltaHeight != 0 && RowHeightChanged(rowIndex, deltaHeight))
                    {
                        return true;
                    }
                }
                else
                {
                    // row become visible as a result of recent changes

                    fVisibleRowsHeight += newHeight;
                    fVisibleRowCount++;

                    // update fLastVisibleRowIndex

                    if (rowIndex > fLastVisibleRowIndex)
                    {
                        // A newly shown row past the last visible row becomes the new last visible
                        // row.
                        fLastVisibleRowIndex = rowIndex;
                    }

                    // update viewport related settings

                    if (fRedraw)
                    {
                        // A newly shown row above the viewport's first row adds newHeight above
                        // it. Frozen rows add no scroll offset.
                        if (adjustViewportFirstRowVars && rowIndex < fViewportFirstRowIndex)
                        {
                            if (rowIndex >= fFrozenRowCount)
                            {
                                AdjustViewportFirstRowVars_Minus(
                                    fVScrollBar.Value - fViewportFirstRowHiddenHeight + newHeight);
                            }
                            fViewportFirstRowVisibleCountBefore++;    
                        }
                        return true;
                    }                    
                }
            }
            else if (oldVisible)
            {
                // the row was visible, but has become hidden as a result of recent changes

                // update total visible rows height

                fVisibleRowsHeight -= oldHeight;
                fVisibleRowCount--;
                
                // update fLastVisibleRowIndex

                if (rowIndex == fLastVisibleRowIndex)
                {
                    // If the hidden row was the last visible row, the search continues upward for
                    // the new one.
                    fLastVisibleRowIndex = GetLastVisibleRowIndex(rowIndex - 1);
                }

                // update viewport related settings

                if (fRedraw)
                {
                    // Uses <= because hiding the first row itself also moves the viewport start.
                    if (adjustViewportFirstRowVars && rowIndex <= fViewportFirstRowIndex)
                    {
                        if (rowIndex >= fFrozenRowCount)
                        {
                            AdjustViewportFirstRowVars_Plus(
                                fVScrollBar.Value - fViewportFirstRowHiddenHeight - oldHeight);
                        }
                        fViewportFirstRowVisibleCountBefore--; 
                    }
                    return true;
                }                                    
            }
            return false;
        }
        
        internal void SetRowData(int rowIndex, iGRowData value)
        {
            CheckRowIndex(rowIndex);
            // All validation, including the key uniqueness check in SetItemKey, happens before the
            // counters change.
            CheckRowData(value.Height, value.Level);

            iGRowNavigator n = fRowsMap[rowIndex];
            iGPage p = fPages[n.PageIndex];
            iGRowData oldData = p.GetRowData(n.RowIndex);

            fRowKeys.SetItemKey(rowIndex, value.Key, oldData.Key, fRowCount);

            // count GroupRow
            if (!IsGroupRow(oldData))
            {
                if (IsGroupRow(value))
                {
                    if (fStaySorted)
                    {
                        throw new InvalidOperationException("Cannot create group rows in stay sorted mode");
                    }
                    if (IsTreeColSpecified())
                    {
                        throw new InvalidOperationException(
                            "Cannot create group rows when the tree column is different from the first");
                    }

                    fGroupRowCount++;
                }
            }
            else if (!IsGroupRow(value))
            {
                fGroupRowCount--;
            }

            // count Sortable

            if (oldData.Sortable != value.Sortable)
            {
                if (value.Sortable)
                {
                    fNotSortableRowCount--;
                }
                else
                {
                    fNotSortableRowCount++;
                }
            }

            // AutoResizeCols

            bool vScrollBarVisible = false;
            int borderSize = 0;
            int headerAreaHeight = 0;
            if (fAutoResizeCols)
            {
                borderSize = GetBorderSize();
                headerAreaHeight = GetHeaderAreaHeight();
                vScrollBarVisible = GetVScrollBarVisible(headerAreaHeight, borderSize);
            }

            // The page must already hold the visible data when the counters are updated, because
            // searches such as GetLastVisibleRowIndex read page data.
            if (value.Visible)
            {
                // a visible row gets its new data before the visible rows
                // counters are updated
                p.SetRowData(n.RowIndex, value);
            }
            
            bool oldRowIsVisible = IsRowVisibleInternal(oldData.Visible, oldData.VisibleParentExpanded);
            bool newRowIsVisible = IsRowVisibleInternal(value.Visible, value.VisibleParentExpanded);
            bool viewportChanged = RowHeightOrVisibleChanged(rowIndex, oldRowIsVisible, newRowIsVisible,
                oldData.Height, value.Height, true);

            // A row being hidden keeps its old data until the counters are updated, so searches
            // still see it as visible where they need to.
            if (!value.Visible)
            {
                // a hidden row gets its new data after the visible rows
                // counters are updated
                p.SetRowData(n.RowIndex, value);
            }            

            // AutoResizeCols
            
            if (fAutoResizeCols && vScrollBarVisible != GetVScrollBarVisible(headerAreaHeight, borderSize))
            {
                DoAutoResizeCols(0, 0, false, true, true);
            }

            InvalidateGridAndAdjustScrollBarsIfRedraw(viewportChanged);
        }
        
        // SetRowVisible

        internal void SetRowVisible(int rowIndex, bool value)
        {
            CheckRowIndex(rowIndex);

            // get to current row data
            iGRowNavigator n = fRowsMap[rowIndex];
            iGPage p = fPages[n.PageIndex];
            iGRowData r = p.GetRowData(n.RowIndex);
            
            if (r.Visible == value)
            {
                return;
            }
            
            //AutoResizeCols
            
            bool vScrollBarVisible = false;
            int borderSize = 0;
            int headerAreaHeight = 0;
            if (fAutoResizeCols)
            {
                borderSize = GetBorderSize();
                headerAreaHeight = GetHeaderAreaHeight();
                vScrollBarVisible = GetVScrollBarVisible(headerAreaHeight, borderSize);
            }

            if (value)
            {
                // a row being shown gets its new visibility before the visible rows
                // counters are updated
                r.Visible = value;
                p.SetRowData(n.RowIndex, r);
            }

            // Visible differs from value before this call, so !value is the old state.
            bool oldRowIsVisible = IsRowVisibleInternal(!value, r.VisibleParentExpanded);
            bool newRowIsVisible = IsRowVisibleInternal(value, r.VisibleParentExpanded);
            bool redrawGrid = RowHeightOrVisibleChanged(rowIndex, oldRowIsVisible, newRowIsVisible,
                r.Height, r.Height, true);

            if (!value)
            {
                // a row being hidden gets its new visibility after the visible rows
                // counters are updated
                r.Visible = value;
                p.SetRowData(n.RowIndex, r);
            }

            //AutoResizeCols
            
            if (fAutoResizeCols && vScrollBarVisible != GetVScrollBarVisible(headerAreaHeight, borderSize))
            {
                DoAutoResizeCols(0, 0, false, true, true);
            }
            
            // RowVisibleChanged is raised after the counters and columns are up to date.
            iGRowVisibleChangedEventArgs e = new iGRowVisibleChangedEventArgs(rowIndex, value);

            OnRowVisibleChanged(e);

            RecalcTotals();

            InvalidateGridAndAdjustScrollBarsIfRedraw(redrawGrid);
        }

        // checks whether rowIndex exists

        internal void CheckRowIndex(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= fRowCount)
            {
                throw new ArgumentOutOfRangeException();
            }
        }

        private void CheckRowIndexAndCount(int rowIndex, int count, string countParamName)
        {
            // Count is checked first, so a non-positive count always reports its own parameter
            // name.
            if (count <= 0)
            {
                throw new ArgumentOutOfRangeException(countParamName, "Value cannot be less than or equal to zero");
            }
            if (rowIndex < 0 || rowIndex >= fRowCount)
            {
                throw new ArgumentOutOfRangeException("rowIndex");
            }
            // The range must end within the grid. rowIndex + count == fRowCount is allowed.
            if (rowIndex + count > fRowCount)
            {
                throw new ArgumentException("Invalid row index or count");
            }
        }

        internal static void CheckRowHeight(int height)
        {
            if (height < 0)
            {
                throw new ArgumentOutOfRangeException("value", "Height cannot be negative");
            }
        }

        internal static void CheckRowData(int height, int level)
        {
            CheckRowHeight(height);
            CheckRowLevel(level);
        }

        internal static void CheckRowLevel(int level)
        {
            if (level < 0)
            {
                throw new ArgumentOutOfRangeException("value", "Level cannot be negative");
            }
        }

        internal void SetRowLevel(int rowIndex, int value)
        {
            CheckRowIndex(rowIndex);
            CheckRowLevel(value);

            iGRowNavigator map = fRowsMap[rowIndex];
            fPages[map.PageIndex].SetRowLevel(map.RowIndex, value);

            if (fRedraw)
            {
                Invalidate();
            }
        }


        internal void SetRowSortable(int rowIndex, bool value)
        {
            CheckRowIndex(rowIndex);

            iGRowNavigator map = fRowsMap[rowIndex];
            if (fPages[map.PageIndex].GetRowData(map.RowIndex).Sortable == value)
            {
                return;
            }
            if (value)
            {
                fNotSortableRowCount--;
            }
            else
            {
                fNotSortableRowCount++;
            }
            fPages[map.PageIndex].SetRowSortable(map.RowIndex, value);            
        }


        // SetRowSelectable

        internal void SetRowSelectable(int rowIndex, bool value)
        {
            CheckRowIndex(rowIndex);
            
            iGRowNavigator map = fRowsMap[rowIndex];
            if (fPages[map.PageIndex].GetRowData(map.RowIndex).Selectable == value)
            {
                return;
            }
            fPages[map.PageIndex].SetRowSelectable(map.RowIndex, value);
        }


        // SetRowTreeButton

        internal void SetRowTreeButton(int rowIndex, iGTreeButtonState value)
        {
            CheckRowIndex(rowIndex);

            iGRowNavigator map = fRowsMap[rowIndex];
            fPages[map.PageIndex].SetRowTreeButton(map.RowIndex, value);
            if (fRedraw)
            {
                Invalidate();
            }
        }


        // SetRowLevelAndExpandedInternal
        // Logical rows level and expanded setter function.
        // Public properties setter should check rowIndex parameter first.
        // It is used internally when we quickly need to set new values
        // but do not want to do additional checks.

        internal void SetRowLevelAndExpandedInternal(int rowIndex, int level, bool expanded)
        {
            // rowIndex is not validated. An invalid index fails on the array access.
            iGRowNavigator map = fRowsMap[rowIndex];
            fPages[map.PageIndex].SetRowLevelAndExpanded(map.RowIndex, level, expanded);
        }


        // SetRowExpandedInternal
        // Logical rows expanded setter function.
        // Public properties setter should check rowIndex parameter first.
        // It is used internally when we quickly need to set new values
        // but do not want to do additional checks.

        internal void SetRowExpandedInternal(int rowIndex, bool value)
        {
            iGRowNavigator map = fRowsMap[rowIndex];
            fPages[map.PageIndex].SetRowExpanded(map.RowIndex, value);
        }


        // SetRowCellStyle

        internal void SetRowCellStyle(int rowIndex, iGCellStyle value)
        {
            CheckRowIndex(rowIndex);  // may raise exceptions
            SetRowCellStyleInternal(rowIndex, value);
        }

        internal void SetRowCellStyleInternal(int rowIndex, iGCellStyle value)
        {
            iGRowNavigator map = fRowsMap[rowIndex];
            fPages[map.PageIndex].SetRowCellStyle(map.RowIndex, value);

            if (fRedraw)
            {
                Invalidate();
            }
        }

        // checks whether both indices are correct (exist)

        internal void CheckCellIndices(int rowIndex, int colIndex)
        {
            CheckRowIndex(rowIndex);  // may raise exceptions
            CheckColIndex(colIndex);  // may raise exceptions
        }


        // GetCellData

        internal iGCellData GetCellDataInternal(int rowIndex, int colIndex)
        {
            iGRowNavigator n = fRowsMap[rowIndex];
            return fPages[n.PageIndex].GetCellData(n.RowIndex, colIndex);
        }

        internal iGCellData GetCellData(int rowIndex, int colIndex)
        {
            CheckCellIndices(rowIndex, colIndex);
            return GetCellDataInternal(rowIndex, colIndex);
        }

        
        // GetRowCells
        // SetRowCellsFromPatterns

        private void GetRowCells(int rowIndex, iGCellData[] cells)
        {
            iGRowNavigator nav = fRowsMap[rowIndex];
            fPages[nav.PageIndex].GetRowCells(nav.RowIndex, cells);
        }
        
        internal void SetRowCellsFromPatterns(int rowIndex, iGCellPattern[] cellPatterns, int startIndex)
        {
            iGRowNavigator nav = fRowsMap[rowIndex];
            iGPage page = fPages[nav.PageIndex];
            // cellPatterns must hold at least startIndex + fColCount items. Each cell is corrected
            // for its position before it is stored.
            for (int colIndex = 0; colIndex < fColCount; colIndex++)
            {
                iGCellData d = cellPatterns[startIndex + colIndex].fData;
                CorrectCellPatternDataToSet(rowIndex, colIndex, ref d);
                page.SetCellData(nav.RowIndex, colIndex, d);
            }
        }


        // AddRowRange. 
        // This method redraws the control only once.
        // InvalidOperationException is thrown in stay sorted mode, 
        // group rows can't be created in this mode.
        // This method raises RowsAdded event.
        internal int AddRowRange(int rowBefore, int count)
        {
            // Uses the default row data, and the group and sort rules are applied.
            return AddRowRange(rowBefore, count, fDefaultRow.fRowData, true);
        }

        // This method redraws the control only once.
        // InvalidOperationException is thrown in stay sorted mode, 
        // group rows can't be created in this mode.
        // count cannot be negative or zero
        // This method raises RowsAdded event.
        internal int AddRowRange(int rowBefore, int count, iGRowPattern rowPattern)
        {
            if (rowPattern == null)
            {
                throw new ArgumentNullException();
            }
            return AddRowRange(rowBefore, count, rowPattern.fRowData, true);
        }

        // This method redraws the control only once.
        // count cannot be negative or zero
        // This method raises RowsAdded event.
        internal int AddRowRange(int rowBefore, int count, iGRowData rowData, bool checkGroupAndSortParams)
        {
            // rowBefore == fRowCount appends at the end.
            if (rowBefore < 0 || rowBefore > fRowCount)
            {
                throw new ArgumentOutOfRangeException("rowBefore");
            }

            if (count <= 0)
            {
                throw new ArgumentOutOfRangeException("count", "Value cannot be less than or equal to zero");
            }

            CheckRowData(rowData.Height, rowData.Level);

            if (iGKeyManager.IsKeySpecified(rowData.Key))
            {
                // A key must be unique, so several rows cannot share one key.
                if (count > 1)
                {
                    throw new ArgumentException("Key already exists");
                }
                if (fRowKeys.GetItemIndexFromKey(rowData.Key) != -1)
                {
                    throw new ArgumentException("Key already exists");
                }
            }

            if (checkGroupAndSortParams)
            {
                if (fStaySorted)
                {
                    // In stay sorted mode the requested position is replaced by the position that
                    // keeps the sort order.
                    rowBefore = GetRowBeforeToInsert(rowData.Type, rowData.CellStyle, fDefaultCells,
                                                     rowBefore, fFrozenRowCount, fSortFrozenRows);
                }

                // The new rows take their visibility from their parents' expanded state at the
                // insertion point.
                rowData.VisibleParentExpanded = GetRowBeforeVisibleParentExpanded(rowBefore, rowData.Level);
            }

            // cannot insert rows that divide merged cells

            if (rowBefore > 0 && rowBefore < fRowCount && !CanSeparateRows(rowBefore))
            {
                throw new ArgumentException("Cannot break merged cells");
            }
            // Inserting frozen rows pushes rows out of the frozen area, so the new frozen edge
            // must not cut a merge.
            if (fFrozenRowCount > 0 && rowBefore + count < FrozenRowCount &&
                !CanSeparateRows(FrozenRowCount - count))
            {
                throw new ArgumentException("Frozen area edge cannot break merged cells");
            }

            // check whether group rows are created in sorted mode or 
            // whether there is a tree column specified that is different from the first

            bool isGroupRow = IsGroupRow(rowData);
            if (isGroupRow)
            {
                if (fStaySorted)
                {
                    throw new InvalidOperationException("Cannot create group rows in stay sorted mode");
                }
                if (IsTreeColSpecified())
                {
                    throw new InvalidOperationException(
                        "Cannot create group rows when the tree column is different from the first");
                }
            }

            // Edits, search and mouse data refer to row indices and are adjusted before the
            // indices shift.
            CancelAnyEdit();

            CancelSearchAsType();

            AdjustMouseDataBeforeRowAdded(rowBefore, count);

            if (isGroupRow)
            {
                fGroupRowCount += count;
            }
            if (!rowData.Sortable)
            {
                fNotSortableRowCount += count;
            }

            bool isVScrollBarVisible = false;
            int borderSize = 0;
            int headerAreaHeight = 0;
            if (fAutoResizeCols)
            {
                borderSize = GetBorderSize();
                headerAreaHeight = GetHeaderAreaHeight();
                isVScrollBarVisible = GetVScrollBarVisible(headerAreaHeight, borderSize);
            }

            // Opens a gap in the key index and the row map for the new rows.
            fRowKeys.BeforeAddItems(rowBefore, count);

            fRowsMap = (iGRowNavigator[])iGArrayManager.ExtendArray(fRowsMap,
                typeof(iGRowNavigator), rowBefore, count, fRowCount, false);
            int elemRestCount = count;
            int index = rowBefore;

            // add new rows using removed tops

            for (; (fDeletedRows.Count > 0 && elemRestCount > 0); elemRestCount--)
            {
                iGRowNavigator oldRowNavigator = (iGRowNavigator)fDeletedRows.Pop();
                fRowsMap[index] = oldRowNavigator;
                iGPage page2;
                page2 = fPages[oldRowNavigator.PageIndex];
                page2.SetRowCells(oldRowNavigator.RowIndex, fDefaultCells);
                page2.SetRowData(oldRowNavigator.RowIndex, rowData);
                index++;
            }

            // calculate how many pages should be created to add the rest of rows
            int addPageCount = elemRestCount;
            if (fPageCount > 0)
            {
                // Rows that still fit in the last page need no new page.
                addPageCount -= fPageCapacity - fPages[fPageCount - 1].fRowCount;
            }
            if (addPageCount < 0)
            {
                addPageCount = 0;
            }
            else
            {
                // Ceiling division. Example: 25 remaining rows with capacity 10 need 3 pages.
                addPageCount = (addPageCount - 1)/fPageCapacity + 1;
            }

            // extend pages array if needed
            if (addPageCount + fPageCount > fPages.Length)
            {
                // the array length is doubled, or increased to the needed length
                // when doubling is not enough

                // the current length of the pages array
                int pageLength = fPages.Length;

                // variable used temporary to increase the array length by doubling
                int doubleLength = 2*pageLength;

                // check if doubleLength is less then needed length
                if (doubleLength < addPageCount + fPageCount)
                {
                    doubleLength = addPageCount + fPageCount;
                }

                // increase the array length
                iGPage[] p = new iGPage[doubleLength];
                if (fPageCount > 0)
                {
                    // copy from the source array

                    // only the first elements that contains page objects
                    // the rest of the elements contain nulls only
                    Array.Copy(fPages, 0, p, 0, fPageCount);
                }
                fPages = p;
            }

            // allocate new pages
            int pageIndex = fPageCount + addPageCount - 1;
            for (; pageIndex >= fPageCount; pageIndex--)
            {
                // New pages are created from the top down, so pageIndex ends one below the first
                // new page.
                fPages[pageIndex] = new iGPage(fPageCapacity, fColCount);
            }
            fPageCount += addPageCount;

            // start filling whole pages
            if (pageIndex < 0)
            {
                // If no page existed before, filling starts at page 0. Otherwise it starts at the
                // former last page, which may still have room.
                pageIndex = 0;
            }

            for (; elemRestCount > 0; pageIndex++)
            {
                iGPage page = fPages[pageIndex];
                // how many rows are need to be added to the page under processing
                int newRowCount = fPageCapacity - page.fRowCount;
                if (newRowCount > elemRestCount)
                {
                    newRowCount = elemRestCount;
                }

                // add rows
                if (newRowCount > 0)
                {
                    // fills the page with rows and returns the index of the first row just added
                    int firstRowIndex = page.AddRows(newRowCount, fDefaultCells, rowData);
                    // create row navigators to the rows that were just added to the page
                    for (int colIndex = 0; colIndex < newRowCount; colIndex++)
                    {
                        // The loop variable counts rows, not columns.
                        fRowsMap[index++] = new iGRowNavigator(pageIndex, firstRowIndex++);
                    }
                    elemRestCount -= newRowCount;
                }
            }

            // update fRowCount

            fRowCount += count;

            // update fRowKeys
            if (iGKeyManager.IsKeySpecified(rowData.Key))
            {
                // index is one past the inserted block here. With count forced to 1, the new row
                // is at index - 1.
                fRowKeys.SetItemKey(index - 1, rowData.Key, null, fRowCount);
            }

            bool rowIsVisible = IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded);
            if (rowIsVisible)
            {
                fVisibleRowsHeight += (count*rowData.Height);
                fVisibleRowCount += count;
            }

            // update fLastVisibleRowIndex
            if (rowBefore > fLastVisibleRowIndex)
            {
                // if the indices of the rows that we insert follow
                // the index of the last visible row that has existed before
                if (rowIsVisible)
                {
                    fLastVisibleRowIndex = rowBefore + count - 1;
                }
            }
            else
            {
                // Otherwise the last visible row shifts down by count.
                fLastVisibleRowIndex += count;
            }

            fMergedCells.OnRowRangeAdded(rowBefore, count);
            fSelectedCells.OnRowRangeAdded(rowBefore, count);
            fSelectedRows.OnRowRangeAdded(rowBefore, count);
            fLastSelectedInCellModeRowIndex = -1;
            // Selections, merges and the current cell are remapped before handlers of RowsAdded
            // see the grid.
            CurCellOnRowAdded(rowBefore, count);

            if (fAutoResizeCols && isVScrollBarVisible != GetVScrollBarVisible(headerAreaHeight, borderSize))
            {
                DoAutoResizeCols(0, 0, false, true, true);
            }

            // raise the RowsAdded event

            iGRowSetChangeEventArgs e = new iGRowSetChangeEventArgs(rowBefore, count);
            OnRowsAdded(e);

            RecalcTotals();

            // Only an insertion at or above the viewport's first row changes its index and offset.
            if (fRedraw && fViewportFirstRowIndex >= rowBefore && IsScrollableVert())
            {
                int frozenCount; // the number of frozen rows added
                //, they are added before other already existed
                int nonIrozenCount; // the number of non frozen rows added

                if (rowBefore < fFrozenRowCount)
                {
                    // Rows inserted into the frozen area push the same number of rows out of it
                    // into the scrolled region. Example: 3 frozen rows, rowBefore 1, count 4 gives
                    // frozenCount 2 and nonIrozenCount 2.
                    nonIrozenCount = rowBefore + count - fFrozenRowCount;
                    if (nonIrozenCount < 0)
                    {
                        nonIrozenCount = 0;
                    }
                    frozenCount = fFrozenRowCount - rowBefore;
                    if (count < frozenCount)
                    {
                        frozenCount = count;
                    }
                }
                else
                {
                    nonIrozenCount = count;
                    frozenCount = 0;
                }

                fViewportFirstRowIndex += count;
                int deltaHeight = 0;

                if (IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded))
                {
                    // visible rows before the first visible in the viewport
                    fViewportFirstRowVisibleCountBefore += count;
                    // update hidden part height above the visible rows in the viewport
                    deltaHeight += nonIrozenCount*rowData.Height;
                }

                if (frozenCount > 0)
                {
                    // The rows pushed out of the frozen area now add their heights above the
                    // viewport.
                    int t = rowBefore + count;
                    if (t < fFrozenRowCount)
                    {
                        t = fFrozenRowCount;
                    }
                    for (int r = t + frozenCount - 1; r >= t; r--)
                    {
                        iGRowData afterRowData = GetRowDataInternal(r);
                        if (IsRowVisibleInternal(afterRowData.Visible, afterRowData.VisibleParentExpanded))
                        {
                            deltaHeight += afterRowData.Height;
                        }
                    }
                }

                // Offsets only grow here, so the first row is searched backwards.
                if (deltaHeight > 0)
                {
                    AdjustViewportFirstRowVars_Minus(
                        fVScrollBar.Value - fViewportFirstRowHiddenHeight + deltaHeight);
                }
            }
            
            InvalidateGridAndAdjustScrollBarsIfRedraw();

            // Returns the actual insertion index, which can differ from the argument in stay
            // sorted mode.
            return rowBefore;
        }
    }
}
