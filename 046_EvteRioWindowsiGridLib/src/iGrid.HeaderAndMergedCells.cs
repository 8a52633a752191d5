using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Media;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
    /// <summary>
    /// Represents the iGrid grid control.
    /// </summary>
	public partial class iGrid : Control, ISupportInitialize
	{
        #region IMPLEMENTATIONS

        #region iGHeader

        /// <summary>
        /// Sets the header row count.
        /// </summary>
        /// <param name="newRowCount">The new row count.</param>
        internal void SetHeaderRowCount(int newRowCount)
        {
            if (fHeaderRowCount == newRowCount)
            {
                return;
            }

            if (newRowCount > fHeaderRowCount)
            {
                AddHeaderRows(newRowCount - fHeaderRowCount);
            }
            else
            {
                // Storage is row-major (row * fColCount + col), so resizing to newRowCount *
                // fColCount drops exactly the trailing rows. Growth goes through AddHeaderRows,
                // which updates fHeaderRowCount itself.
                Array.Resize(ref fHeaderRows, newRowCount);

                int size = newRowCount * fColCount;
                Array.Resize(ref fColHdrs, size);
                Array.Resize(ref fHeaderSpanMap, size);

                fHeaderRowCount = newRowCount;

                InvalidateGridAndAdjustScrollBarsIfRedraw();
            }
        }

        /// <summary>
        /// Always starts with one header row. Each flat header cell maps to itself in
        /// fHeaderSpanMap, meaning no cell is merged.
        /// </summary>
        private void CreateHeaderData()
        {
            fHeaderRowCount = 1;
            int size = fColCount * fHeaderRowCount;

            fHeaderRows = new iGHdrRowData[fHeaderRowCount];

            fHeaderSpanMap = new int[size];
            fColHdrs = new iGColHdrData[size]; // because of colspan, rows and cols are separated

            for (int r = 0; r < fHeaderRowCount; r++)
            {
                fHeaderRows[r] = new iGHdrRowData(19, true);
            }
            for (int c = 0; c < size; c++)
            {
                fHeaderSpanMap[c] = c;
                fColHdrs[c] = new iGColHdrData(null, -1);
            }
        }

        /// <summary>
        /// Adds the header rows.
        /// </summary>
        /// <param name="count">The count.</param>
        /// <returns></returns>
        internal int AddHeaderRows(int count)
        {
            return AddHeaderRows(count, new iGHdrRowPattern());
        }

        /// <summary>
        /// Adds the header rows.
        /// </summary>
        /// <param name="count">The count.</param>
        /// <param name="headerRowPattern">The header row pattern.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">headerRowPattern</exception>
        internal int AddHeaderRows(int count, iGHdrRowPattern headerRowPattern)
        {
            // Thrown before any state changes.
            if (headerRowPattern == null)
            {
                throw new ArgumentNullException();
            }

            // The count grows first, so fHeaderRowCount - count is the old count for the rest of
            // the method.
            fHeaderRowCount += count;

            int size = fColCount * fHeaderRowCount;
            int i;

            iGHdrRowData[] rows = new iGHdrRowData[fHeaderRowCount];
            Array.Copy(fHeaderRows, 0, rows, 0, fHeaderRowCount - count);
            for (i = fHeaderRowCount - count; i < fHeaderRowCount; i++)
            {
                rows[i] = headerRowPattern.fData;
            }
            fHeaderRows = rows;

            iGColHdrData[] colHdrs = new iGColHdrData[size];
            int[] headerSpanMap = new int[size];
            Array.Copy(fColHdrs, 0, colHdrs, 0, size - count * fColCount);
            Array.Copy(fHeaderSpanMap, 0, headerSpanMap, 0, size - count * fColCount);
            // New rows go at the end, so existing flat indices and span references keep their
            // values. Each new cell is its own root and starts from fDefaultCol.ColHdr.
            for (i = size - count * fColCount; i < size; i++)
            {
                colHdrs[i] = fDefaultCol.ColHdr;
                headerSpanMap[i] = i;
            }
            fHeaderSpanMap = headerSpanMap;
            fColHdrs = colHdrs;

            InvalidateGridAndAdjustScrollBarsIfRedraw();
            // Returns the index of the first added row. Example: with 2 rows, adding 3 returns 2.
            return fHeaderRowCount - count;
        }

        /// <summary>
        /// Removes headerrows in the range starting at rowIndex and containing count rows
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="count"></param>
        internal void RemoveHeaderRowRange(int rowIndex, int count)
        {
            CheckHeaderRowIndex(rowIndex);

            // count 0 returns only after rowIndex has been validated.
            if (count == 0)
            {
                return;
            }

            if (count < 0)
            {
                throw new ArgumentOutOfRangeException();
            }

            // Row 0 can never be removed; the range must start at row 1 or later.
            if (rowIndex < 1)
            {
                throw new ArgumentOutOfRangeException();
            }
            int newRowCount = fHeaderRowCount - count;
            iGHdrRowData[] newRows = new iGHdrRowData[newRowCount];
            Array.Copy(fHeaderRows, newRows, rowIndex);

            for (int i = 0; i < fHeaderRowCount - rowIndex - count; i++)
            {
                newRows[rowIndex + i] = fHeaderRows[rowIndex + i + count];
            }

            fHeaderRows = newRows;

            int newColHdrsSize = newRowCount * fColCount;

            iGColHdrData[] newColHdrs = new iGColHdrData[newColHdrsSize];
            Array.Copy(fColHdrs, newColHdrs, rowIndex * fColCount);
            for (int r = 0; r < fHeaderRowCount - rowIndex - count; r++)
            {
                for (int c = 0; c < fColCount; c++)
                {
                    newColHdrs[(rowIndex + r) * fColCount + c] =
                        fColHdrs[(rowIndex + r + count) * fColCount + c];
                }
            }
            fColHdrs = newColHdrs;

            int[] headerSpanMap = new int[newColHdrsSize];
            Array.Copy(fHeaderSpanMap, headerSpanMap, rowIndex * fColCount);
            // Span roots at or after the removed block move up by count rows. Roots in earlier
            // rows, such as a span reaching down from above, keep their index. Example: with 3
            // columns, removing row 1 with count 1 turns a reference to 7 into 4, and a reference
            // to 1 stays 1.
            int minHeaderSpanMap = (rowIndex + count) * fColCount;

            for (int r = 0; r < fHeaderRowCount - rowIndex - count; r++)
            {
                for (int c = 0; c < fColCount; c++)
                {
                    int headerSpanIndex = fHeaderSpanMap[(rowIndex + r + count) * fColCount + c];
                    if (headerSpanIndex >= minHeaderSpanMap)
                    {
                        headerSpanIndex -= count * fColCount;
                    }

                    headerSpanMap[(rowIndex + r) * fColCount + c] = headerSpanIndex;
                }
            }
            fHeaderSpanMap = headerSpanMap;
            // Set last, because the loops above need the old row count.
            fHeaderRowCount = newRowCount;

            AutoHeightHeaderOnEvent(iGAutoHeightEvents.OnRemoveRow, false);
            InvalidateGridAndAdjustScrollBarsIfRedraw();
        }

        /// <summary>
        /// Sets the header row height.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="value">The value.</param>
        /// <param name="adjustScrollBarsIfRedraw">if set to <c>true</c> [adjust scroll bars if redraw].</param>
        /// <returns></returns>
        internal bool SetHeaderRowHeight(int rowIndex, int value, bool adjustScrollBarsIfRedraw)
        {
            CheckHeaderRowIndex(rowIndex);
            CheckRowHeight(value);

            // Returns false without redrawing when the height is unchanged, so callers can tell
            // whether anything happened.
            if (fHeaderRows[rowIndex].Height == value)
            {
                return false;
            }

            fHeaderRows[rowIndex].Height = value;
            if (fAutoResizeCols)
            {
                DoAutoResizeCols(0, 0, /*onlyVisible*/false, /*onlyMissing*/false, false);
            }

            InvalidateGridAndAdjustScrollBarsIfRedraw(adjustScrollBarsIfRedraw);
            return true;
        }

        /// <summary>
        /// Sets the header row visible.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="value">if set to <c>true</c> [value].</param>
        internal void SetHeaderRowVisible(int rowIndex, bool value)
        {
            CheckHeaderRowIndex(rowIndex);

            if (fHeaderRows[rowIndex].Visible == value)
            {
                return;
            }

            fHeaderRows[rowIndex].Visible = value;
            if (fAutoResizeCols)
            {
                DoAutoResizeCols(0, 0, /*onlyVisible*/false, /*onlyMissing*/false, false);
            }

            InvalidateGridAndAdjustScrollBarsIfRedraw();
        }

        /// <summary>
        /// Sets the header row.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="value">The value.</param>
        internal void SetHeaderRow(int rowIndex, iGHdrRowData value)
        {
            CheckHeaderRowIndex(rowIndex);
            CheckRowHeight(value.Height);

            iGHdrRowData oldValue = fHeaderRows[rowIndex];
            fHeaderRows[rowIndex] = value;
            // Scroll bars are adjusted only when the height or visibility differs from the old
            // row.
            InvalidateGridAndAdjustScrollBarsIfRedraw(
                oldValue.Height != value.Height || oldValue.Visible != value.Visible);
        }

        /// <summary>
        /// Sets the header row direct.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="value">The value.</param>
        internal void SetHeaderRowDirect(int rowIndex, iGHdrRowData value)
        {
            // Skips the index and height checks and any redraw.
            fHeaderRows[rowIndex] = value;
        }

        /// <summary>
        /// Gets the header row.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <returns></returns>
        internal iGHdrRowData GetHeaderRow(int rowIndex)
        {
            CheckHeaderRowIndex(rowIndex);
            return fHeaderRows[rowIndex];
        }

        /// <summary>
        /// Sets the col value and invalidate grid.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="colIndex">Index of the col.</param>
        /// <param name="value">The value.</param>
        internal void SetColHdrValueAndInvalidateGrid(int rowIndex, int colIndex, object value)
        {
            CheckColHdrIndices(rowIndex, colIndex);
            fColHdrs[rowIndex * fColCount + colIndex].Value = value;

            UpdateGroupBoxColHdrSizes();
            
            if (fRedraw)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Sets the col aux value and invalidate grid.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="colIndex">Index of the col.</param>
        /// <param name="value">The value.</param>
        internal void SetColHdrAuxValueAndInvalidateGrid(int rowIndex, int colIndex, object value)
        {
            CheckColHdrIndices(rowIndex, colIndex);
            fColHdrs[rowIndex * fColCount + colIndex].AuxValue = value;

            if (fRedraw)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Sets the col style.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="colIndex">Index of the col.</param>
        /// <param name="value">The value.</param>
        internal void SetColHdrStyle(int rowIndex, int colIndex, iGColHdrStyle value)
        {
            CheckColHdrIndices(rowIndex, colIndex);
            // No redraw and no group box update, unlike the other setters.
            fColHdrs[rowIndex * fColCount + colIndex].Style = value;
        }

        /// <summary>
        /// Sets the col image index and invalidate grid.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="colIndex">Index of the col.</param>
        /// <param name="imageIndex">Index of the image.</param>
        internal void SetColHdrImageIndexAndInvalidateGrid(int rowIndex, int colIndex, int imageIndex)
        {
            CheckColHdrIndices(rowIndex, colIndex);
            fColHdrs[rowIndex * fColCount + colIndex].ImageIndex = imageIndex;

            UpdateGroupBoxColHdrSizes();
            
            if (fRedraw)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Sets the col hdr data and invalidate grid.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="colIndex">Index of the col.</param>
        /// <param name="colHdrData">The col HDR data.</param>
        internal void SetColHdrDataAndInvalidateGrid(int rowIndex, int colIndex, iGColHdrData colHdrData)
        {
            CheckColHdrIndices(rowIndex, colIndex);
            fColHdrs[rowIndex * fColCount + colIndex] = colHdrData;
            // Storing the data alone does not touch fHeaderSpanMap. The span setters are therefore
            // called afterwards with the new SpanCols and SpanRows.
            Span__PropertySpanColsSet(iGGridSection.Header, rowIndex, colIndex, colHdrData.SpanCols);
            Span__PropertySpanRowsSet(iGGridSection.Header, rowIndex, colIndex, colHdrData.SpanRows);

            UpdateGroupBoxColHdrSizes();
            
            if (fRedraw)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Gets the col HDR data.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="colIndex">Index of the col.</param>
        /// <returns></returns>
        internal iGColHdrData GetColHdrData(int rowIndex, int colIndex)
        {
            CheckColHdrIndices(rowIndex, colIndex);
            return GetColHdrDataInternal(rowIndex, colIndex);
        }

        /// <summary>
        /// Gets the col HDR data internal.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="colIndex">Index of the col.</param>
        /// <returns></returns>
        internal iGColHdrData GetColHdrDataInternal(int rowIndex, int colIndex)
        {
            // No index check; callers must pass valid indices.
            return fColHdrs[rowIndex * fColCount + colIndex];
        }

        /// <summary>
        /// Headers the on col added.
        /// </summary>
        /// <param name="cells">The cells.</param>
        /// <param name="colBefore">The col before.</param>
        /// <param name="count">The count.</param>
        private void HeaderOnColAdded(iGColHdrData[] cells, int colBefore, int count)
        {
            iGColHdrData emptyCell = new iGColHdrData(null, -1);

            int size = fColCount * fHeaderRowCount;

            int[] headerSpanMap = new int[size];
            iGColHdrData[] newHeaderSpanData = new iGColHdrData[size];

            // fColCount already includes the inserted columns when this runs. Subtracting count
            // gives the old width that the old flat indices in fHeaderSpanMap are based on.
            int spanBoundaryCnt = fColCount - count /*the number of columns before inserting new cols*/;
            int dataSpanBoundaryCnt = spanBoundaryCnt - colBefore;

            int newHeaderSpan;
            int i = 0;
            int j = 0;
            for (int r = 0; r < fHeaderRowCount; r++)
            {
                for (int c = 0; c < fColCount; c++)
                {
                    // Inserted cells are their own span roots. Every header row receives the same
                    // cells[c - colBefore] entry. With no span map yet, every cell is treated as
                    // new.
                    if (fHeaderSpanMap == null || c >= colBefore && c < colBefore + count)
                    {
                        headerSpanMap[i] = i;
                        if (cells != null)
                        {
                            newHeaderSpanData[i] = cells[c - colBefore];
                        }
                        else
                        {
                            newHeaderSpanData[i] = emptyCell;
                        }
                    }
                    else
                    {
                        newHeaderSpan = fHeaderSpanMap[j];
                        // Remaps an old flat index (oldRow * oldCount + oldCol) to the wider
                        // layout. Dividing (index + oldCount - colBefore) by oldCount gives
                        // oldRow, plus 1 when oldCol >= colBefore. So every row adds count, and
                        // columns at or right of the insert point add count more. Example:
                        // oldCount 4, colBefore 1, count 2: index 6 (row 1, col 2) gives 9 / 4 =
                        // 2, so 6 + 4 = 10, which is row 1, col 4 of 6 columns.
                        newHeaderSpan += ((newHeaderSpan + dataSpanBoundaryCnt) / spanBoundaryCnt) * count;
                        headerSpanMap[i] = newHeaderSpan;
                        newHeaderSpanData[i] = fColHdrs[j];
                        // j walks the old arrays and advances only for kept cells, while i walks
                        // the new ones.
                        j++;
                    }
                    i++;
                }
            }
            fHeaderSpanMap = headerSpanMap;
            fColHdrs = newHeaderSpanData;
        }

        /// <summary>
        /// Headers the on col removed.
        /// </summary>
        /// <param name="colIndex">Index of the col.</param>
        /// <param name="count">The count.</param>
        private void HeaderOnColRemoved(int colIndex, int count)
        {
            int size = fColCount * fHeaderRowCount;

            int[] headerSpanMap = new int[size];
            iGColHdrData[] headerSpanData = new iGColHdrData[size];

            int indexEnd = colIndex + count;
            // fColCount has already been reduced here, so the old row width is fColCount + count,
            // and old flat indices are divided by it.
            int span = fColCount + count;

            int i = 0;
            int j = 0;
            // With no columns left, both arrays stay empty.
            if (fColCount > 0)
            {
                for (int r = 0; r < fHeaderRowCount; r++)
                {
                    // The deleted block is skipped before the exit test. This way a block removed
                    // at the right edge (colIndex equal to the new fColCount) is still skipped in
                    // every row, and j lands on the next row's first old cell.
                    for (int c = 0; ; c++)
                    {
                        if (c == colIndex)
                        {
                            j += count; /*deleted cells*/
                        }
                        if (c >= fColCount)
                        {
                            break;
                        }

                        int newHeaderSpanIndex = fHeaderSpanMap[j];
                        // remainder is the old column of this cell's span root.
                        int remainder = newHeaderSpanIndex % span;
                        // if headerSmanMap[j] references a deleted cell
                        if (remainder >= colIndex && remainder < indexEnd)
                        {
                            // A span whose root was deleted gets its root moved to column
                            // colIndex, the first kept column after the gap. Only the cell now at
                            // colIndex takes over the old root's data.
                            if (c == colIndex)
                            {
                                // first cell to be deleted becomes the defining cell,
                                // data is copied to the first cell that remains
                                headerSpanData[i] = fColHdrs[newHeaderSpanIndex];
                            }
                            newHeaderSpanIndex -= remainder - colIndex;
                        }
                        else
                        {
                            headerSpanData[i] = fColHdrs[j];
                            if (remainder >= indexEnd)
                            {
                                // Roots right of the gap move left by count within their row.
                                // Roots left of the gap keep their column.
                                newHeaderSpanIndex -= count;
                            }
                        }

                        // Subtracts count once per preceding row to convert to the narrower width.
                        // The row itself is unchanged by the steps above, since the root column
                        // stays inside the old row. Example: old width 5, remove 2 at column 1:
                        // index 8 (row 1, col 3) becomes 6, then 6 - 1 * 2 = 4, which is row 1,
                        // col 1 of 3.
                        newHeaderSpanIndex -= (newHeaderSpanIndex / span) * count;
                        headerSpanMap[i] = newHeaderSpanIndex;
                        i++;
                        j++;
                    }
                }
            }

            fHeaderSpanMap = headerSpanMap;
            fColHdrs = headerSpanData;
        }

        // optimization helper: true if any column 
        // within the column range in en enumeration
        /// <summary>
        /// Cols the range contains non moveable cols.
        /// </summary>
        /// <param name="colOrder">The col order.</param>
        /// <param name="colCount">The col count.</param>
        /// <returns></returns>
        private bool ColRangeContainsNonMoveableCols(int colOrder, int colCount)
        {
            for (int colOrderIndex = colOrder + colCount - 1; colOrderIndex >= colOrder; colOrderIndex--)
            {
                if (!fColDatas[fColIdxFromOrd[colOrderIndex]].AllowMoving)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Cols the range contains non groupable cols.
        /// </summary>
        /// <param name="colOrder">The col order.</param>
        /// <param name="colCount">The col count.</param>
        /// <returns></returns>
        private bool ColRangeContainsNonGroupableCols(int colOrder, int colCount)
        {
            for (int colOrderIndex = colOrder + colCount - 1; colOrderIndex >= colOrder; colOrderIndex--)
            {
                if (!fColDatas[fColIdxFromOrd[colOrderIndex]].AllowGrouping)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Cols the contains row text.
        /// </summary>
        /// <param name="colIndex">Index of the col.</param>
        /// <returns></returns>
        internal bool ColContainsRowText(int colIndex)
        {
            bool retVal = false;

            if (IsRowTextDisplayed())
            {
                int colOrder = GetColOrder(colIndex);
                // Row text covers orders from fRowTextStartColNear up to, but not including,
                // fColCount - fRowTextEndColFar. Example: 10 columns, start 2, far 1 gives orders
                // 2 to 8. A start of 1 drops the lower test, and a far of 0 drops the upper one.
                bool isNear = fRowTextStartColNear == 1;
                bool isFar = fRowTextEndColFar == 0;
                if (isNear && isFar)
                {
                    retVal = true;
                }
                else if (isNear)
                {
                    retVal = colOrder < fColCount - fRowTextEndColFar;
                }
                else if (isFar)
                {
                    retVal = fRowTextStartColNear <= colOrder;
                }
                else
                {
                    retVal = fRowTextStartColNear <= colOrder && colOrder < fColCount - fRowTextEndColFar;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Determines whether this instance [can move cols] the specified src order.
        /// </summary>
        /// <param name="srcOrder">The SRC order.</param>
        /// <param name="srcCount">The SRC count.</param>
        /// <param name="dstStartOrder">The DST start order.</param>
        /// <param name="dstEndOrder">The DST end order.</param>
        /// <param name="rowsMap">The rows map.</param>
        /// <param name="reasonCantMove">The reason cant move.</param>
        /// <returns>
        ///   <c>true</c> if this instance can move cols the specified src order; otherwise, <c>false</c>.
        /// </returns>
        internal bool CanMoveCols(int srcOrder, int srcCount, out int dstStartOrder, out int dstEndOrder, out bool[] rowsMap, out string reasonCantMove)
        {
            // On success, outputs the range of start orders where the block may be dropped, plus
            // rowsMap. In rowsMap, true marks header rows where the block is not inside a span
            // shared with its neighbours; CanPlaceColsTo checks only those rows at the
            // destination. The out values are reset first, so early returns report -1 and null.
            CheckColIndexAndCount(srcOrder, srcCount, "srcOrder");

            dstStartOrder = -1;
            dstEndOrder = -1;
            rowsMap = null;
            reasonCantMove = null;

            if (IsExtraCol(srcOrder))
            {
                reasonCantMove = "Cannot move row text column";
                return false;
            }
            if (ColRangeContainsNonMoveableCols(srcOrder, srcCount))
            {
                reasonCantMove = "Cannot move non-moveable columns";
                return false;
            }

            int srcIndex = fColIdxFromOrd[srcOrder];
            int? srcBeforeIndex = null;
            if (srcOrder > 0)
            {
                srcBeforeIndex = fColIdxFromOrd[srcOrder - 1];
            }
            int srcLastIndex = fColIdxFromOrd[srcOrder + srcCount - 1];
            int? srcAfterIndex = null;
            if (srcOrder + srcCount < fColCount)
            {
                srcAfterIndex = fColIdxFromOrd[srcOrder + srcCount];
            }

            if (fMergedCellCountHorz > 0)
            {
                if (srcBeforeIndex != null)
                {
                    for (int rowIndex = 0; rowIndex < fRowCount; rowIndex++)
                    {
                        // A negative SpanCols marks a cell that continues a horizontal merge from
                        // its left. If the first moved column, or the column just after the block,
                        // holds such a cell in any row, the move would split that merge.
                        if (GetCellDataInternal(rowIndex, srcIndex).SpanCols < 0)
                        {
                            reasonCantMove = "Cannot break merged cells";
                            return false;
                        }
                    }
                }
                if (srcAfterIndex != null)
                {
                    for (int rowIndex = 0; rowIndex < fRowCount; rowIndex++)
                    {
                        if (GetCellDataInternal(rowIndex, srcAfterIndex.Value).SpanCols < 0)
                        {
                            reasonCantMove = "Cannot break merged cells";
                            return false;
                        }
                    }
                }
            }

            int footerIndex = 0;
            for (int r = 0; r < fFooterRowCount; r++, footerIndex += fColCount)
            {
                // Footer cells of one span share a span map value. Equal values across the block's
                // left or right edge mean the block cuts through a footer merge. Unlike the header
                // rows below, footer merges never allow the block to move within them.
                if (srcBeforeIndex != null
                    && fFooterSpanMap[footerIndex + srcBeforeIndex.Value] == fFooterSpanMap[footerIndex + srcIndex])
                {
                    reasonCantMove = "Cannot break merged cells";
                    return false;
                }
                if (srcAfterIndex != null
                    && fFooterSpanMap[footerIndex + srcLastIndex] == fFooterSpanMap[footerIndex + srcAfterIndex.Value])
                {
                    reasonCantMove = "Cannot break merged cells";
                    return false;
                }
            }

            const int MAX_SPAN = int.MaxValue;
            int headerIndex = 0;
            int minBefore = MAX_SPAN;
            int minAfter = MAX_SPAN;
            dstStartOrder = 0;
            dstEndOrder = fColCount - 1;
            rowsMap = new bool[fHeaderRowCount];
            for (int r = 0; r < fHeaderRowCount; r++, headerIndex += fColCount)
            {
                if (srcBeforeIndex != null)
                {
                    int srcHeaderSpanMap = fHeaderSpanMap[headerIndex + srcIndex];
                    // The block's first column shares a span with its left neighbour. The block
                    // may then move only inside that span, and only if the whole block belongs to
                    // it; a block that starts inside and ends outside is refused.
                    if (srcHeaderSpanMap == fHeaderSpanMap[headerIndex + srcBeforeIndex.Value])
                    {
                        if (fHeaderSpanMap[headerIndex + srcLastIndex] != srcHeaderSpanMap)
                        {
                            rowsMap = null;
                            reasonCantMove = "Cannot break merged cells";
                            return false;
                        }

                        if (srcAfterIndex != null)
                        {
                            int cntAfter = 1;
                            int dstAfterIndex = srcOrder + cntAfter;
                            // Counts span columns to the right of srcOrder, stopping at the span's
                            // end, the last column, or the smallest limit found in earlier rows.
                            // minAfter therefore ends as the narrowest room over all constraining
                            // rows. The leftward count below works the same way for minBefore.
                            while (cntAfter <= minAfter)
                            {
                                if (fHeaderSpanMap[headerIndex + fColIdxFromOrd[dstAfterIndex]] != srcHeaderSpanMap)
                                {
                                    break;
                                }
                                cntAfter++;
                                dstAfterIndex++;
                                if (dstAfterIndex >= fColCount)
                                {
                                    break;
                                }
                            }
                            minAfter = cntAfter - 1;
                        }
                        else
                        {
                            minAfter = 0;
                        }

                        int cntBefore = 1;
                        int dstBeforeIndex = srcOrder - cntBefore;
                        while (cntBefore <= minBefore)
                        {
                            if (fHeaderSpanMap[headerIndex + fColIdxFromOrd[dstBeforeIndex]] != srcHeaderSpanMap)
                            {
                                break;
                            }
                            cntBefore++;
                            dstBeforeIndex--;
                            if (dstBeforeIndex < 0)
                            {
                                break;
                            }
                        }
                        minBefore = cntBefore - 1;
                        continue;
                    }
                }
                if (srcAfterIndex != null)
                {
                    int srcHeaderSpanMap = fHeaderSpanMap[headerIndex + srcLastIndex];
                    // Here the first column is not joined to a left neighbour, but the last column
                    // is joined to the right one. The span must then start at the block's first
                    // column, so the block cannot move left (minBefore 0) and can move right only
                    // within the span.
                    if (srcHeaderSpanMap == fHeaderSpanMap[headerIndex + srcAfterIndex.Value])
                    {
                        if (fHeaderSpanMap[headerIndex + srcIndex] != srcHeaderSpanMap)
                        {
                            rowsMap = null;
                            reasonCantMove = "Cannot break merged cells";
                            return false;
                        }

                        minBefore = 0;

                        int cntAfter = 1;
                        int dstAfterIndex = srcOrder + cntAfter;
                        while (cntAfter <= minAfter)
                        {
                            if (fHeaderSpanMap[headerIndex + fColIdxFromOrd[dstAfterIndex]] != srcHeaderSpanMap)
                            {
                                break;
                            }
                            cntAfter++;
                            dstAfterIndex++;
                            if (dstAfterIndex >= fColCount)
                            {
                                break;
                            }
                        }
                        minAfter = cntAfter - 1;

                        continue;
                    }
                }
                // The block is not inside any span in this row, so the destination gap must be
                // checked in this row.
                rowsMap[r] = true;
            }

            // With no constraining header row, the range stays 0 to fColCount - 1 before the clamp
            // below.
            if (minBefore != MAX_SPAN)
            {
                // Example: a span covers orders 2 to 6, and a block of 2 sits at order 4. Then
                // minBefore is 2 and minAfter is 2, so start orders run from 2 to 4 + 2 + 1 - 2 =
                // 5; the last start puts the block on orders 5 and 6.
                dstStartOrder = srcOrder - minBefore;
                dstEndOrder = srcOrder + minAfter + 1 - srcCount;
            }
            // Order 0 is never a start order.
            if (dstStartOrder < 1)
            {
                dstStartOrder = 1;
            }

            // A start order that is not below the end order is refused, even when the two are
            // equal.
            if (dstStartOrder >= dstEndOrder)
            {
                reasonCantMove = "Invalid source or destination order";
                return false;
            }

            return true;
        }

        private void HeaderImageList_RecreateHandle(object sender, EventArgs e)
        {
            AutoHeightHeaderOnEvent(iGAutoHeightEvents.OnContentsChange, true);

            if (fRedraw)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Determines whether this instance [can place cols to] the specified src order.
        /// </summary>
        /// <param name="srcOrder">The SRC order.</param>
        /// <param name="dstOrder">The DST order.</param>
        /// <param name="count">The count.</param>
        /// <param name="rowsMap">The rows map.</param>
        /// <param name="reasonCantPlace">The reason cant place.</param>
        /// <returns>
        ///   <c>true</c> if this instance can place cols to the specified src order; otherwise, <c>false</c>.
        /// </returns>
        internal bool CanPlaceColsTo(int srcOrder, int dstOrder, int count, bool[] rowsMap, out string reasonCantPlace)
        {
            CheckColIndexAndCount(srcOrder, count, "srcOrder");
            CheckColIndexAndCount(dstOrder, count, "dstOrder");

            reasonCantPlace = null;

            if (srcOrder <= dstOrder)
            {
                // When moving right, the columns at orders srcOrder + count to dstOrder + count -
                // 1 shift left past the block. When moving left, those at dstOrder to srcOrder - 1
                // shift right. All of them must allow moving.
                if (ColRangeContainsNonMoveableCols(srcOrder + count, dstOrder - srcOrder))
                {
                    reasonCantPlace = "Cannot move non-moveable columns";
                    return false;
                }
            }
            else
            {
                if (ColRangeContainsNonMoveableCols(dstOrder, srcOrder - dstOrder))
                {
                    reasonCantPlace = "Cannot move non-moveable columns";
                    return false;
                }
            }

            if (fFrozenColCount > 1)
            {
                // boundaryOrder stays -1, skipping the check, unless the block crosses
                // fFrozenColCount. It also stays -1 when the block's end lands exactly on
                // fFrozenColCount. The pair is taken from the current order and checked with
                // rowsMap null, so every header row counts.
                int boundaryOrder = -1;
                if (srcOrder >= fFrozenColCount)
                {
                    if (dstOrder < fFrozenColCount)
                    {
                        int dropped = dstOrder + count;
                        if (dropped < fFrozenColCount)
                        {
                            boundaryOrder = dropped;
                        }
                        else if (dropped > fFrozenColCount)
                        {
                            boundaryOrder = srcOrder + fFrozenColCount - dstOrder;
                        }
                    }
                }
                else
                {
                    if (dstOrder + count > fFrozenColCount)
                    {
                        if (dstOrder >= fFrozenColCount)
                        {
                            boundaryOrder = fFrozenColCount + count;
                        }
                        else
                        {
                            boundaryOrder = srcOrder + fFrozenColCount - dstOrder;
                        }
                    }
                }
                if (boundaryOrder > 0 && !CanSeparateCols(fColIdxFromOrd[boundaryOrder - 1], fColIdxFromOrd[boundaryOrder], null))
                {
                    reasonCantPlace = "Cannot break merged cells";
                    return false;
                }
            }

            // Skipped when the block lands at either end, since there is then no neighbour pair on
            // that side. boundary1 and boundary2 are the columns that are adjacent now and will
            // have the block inserted between them. rowsMap limits the header rows checked to
            // those where the block is not moving inside its own span.
            if (dstOrder != 0 && dstOrder + count != fColCount)
            {
                int boundary1;
                int boundary2;
                if (dstOrder <= srcOrder)
                {
                    boundary1 = fColIdxFromOrd[dstOrder - 1];
                    boundary2 = fColIdxFromOrd[dstOrder];
                }
                else
                {
                    boundary1 = fColIdxFromOrd[dstOrder + count - 1];
                    boundary2 = fColIdxFromOrd[dstOrder + count];
                }
                if (!CanSeparateCols(boundary1, boundary2, rowsMap))
                {
                    reasonCantPlace = "Cannot break merged cells";
                    return false;
                }
            }

            if (IsRowTextDisplayed() && fMergedCellCountAll > 0)
            {
                // cannot paste merged cells to the extra cols
                int[] newColIdxFromOrd = new int[fColIdxFromOrd.Length];
                Array.Copy(fColIdxFromOrd, newColIdxFromOrd, fColIdxFromOrd.Length);
                MoveColsInColIdxFromOrdArray(newColIdxFromOrd, srcOrder, dstOrder, count);
                if (this.WillMergedCellsIntersectRowTexts(fRowTextStartColNear, fRowTextEndColFar, newColIdxFromOrd, int.MaxValue, 0))
                {
                    reasonCantPlace = "Row text cells and merged cells cannot overlap";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Cans the separate cols.
        /// </summary>
        /// <param name="colIndex1">The col index1.</param>
        /// <param name="colIndex2">The col index2.</param>
        /// <param name="rowsMap">The rows map.</param>
        /// <returns></returns>
        private bool CanSeparateCols(int colIndex1, int colIndex2, bool[] rowsMap)
        {
            // Two adjacent columns may be split only if they share no span in the checked header
            // rows (all rows when rowsMap is null) and no footer span. In addition, colIndex2 must
            // not continue a horizontal body merge. Only colIndex2 is tested in the body, because
            // a negative SpanCols leads left toward its root.
            for (int r = 0; r < fHeaderRowCount; r++)
            {
                if (rowsMap == null || rowsMap[r])
                {
                    int headerIndex = r * fColCount;
                    if (fHeaderSpanMap[headerIndex + colIndex1] == fHeaderSpanMap[headerIndex + colIndex2])
                    {
                        return false;
                    }
                }
            }
            for (int r = 0; r < fFooterRowCount; r++)
            {
                int footerIndex = r * fColCount;
                if (fFooterSpanMap[footerIndex + colIndex1] == fFooterSpanMap[footerIndex + colIndex2])
                {
                    return false;
                }
            }

            if (fMergedCellCountHorz > 0)
            {
                for (int rowIndex = 0; rowIndex < fRowCount; rowIndex++)
                {
                    if (GetCellDataInternal(rowIndex, colIndex2).SpanCols < 0)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Headers the reset data.
        /// </summary>
        internal void HeaderResetData()
        {
            CreateHeaderData();
            InvalidateGridAndAdjustScrollBarsIfRedraw();
        }

        /// <summary>
        /// Sets the header image list.
        /// </summary>
        /// <param name="value">The value.</param>
        internal void SetHeaderImageList(ImageList value)
        {
            if (value == fHeaderImageList)
            {
                return;
            }

            if (fHeaderImageList != null)
            {
                // The old list is unhooked first, so it no longer triggers height recalculation or
                // redraws of this grid.
                fHeaderImageList.RecreateHandle -= new EventHandler(HeaderImageList_RecreateHandle);
            }

            fHeaderImageList = value;

            if (value != null)
            {
                // Heights are recalculated now only if the list already has a handle.
                if (value.HandleCreated)
                {
                    AutoHeightHeaderOnEvent(iGAutoHeightEvents.OnContentsChange, true);
                }
                value.RecreateHandle += new EventHandler(HeaderImageList_RecreateHandle);
            }

            if (fRedraw)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Headers the on handle created.
        /// </summary>
        private void HeaderOnHandleCreated()
        {
            AutoHeightHeaderOnEvent(iGAutoHeightEvents.OnContentsChange, true);
        }

        #region Drawing Events

        /// <summary>
        /// Occurs when the foreground of a custom draw column header is redrawn.
        /// </summary>
        [Description("Occurs when the foreground of a custom draw column header is redrawn.")]
        [Category("Column Header Appearance")]
        public event iGCustomDrawColHdrEventHandler CustomDrawColHdrForeground;
        /// <summary>
        /// Occurs when the background of a custom draw column header is redrawn.
        /// </summary>
        [Description("Occurs when the background of a custom draw column header is redrawn.")]
        [Category("Column Header Appearance")]
        public event iGCustomDrawColHdrEventHandler CustomDrawColHdrBackground;


        /// <summary>
        /// Occurs when the grid needs the width enough to display
        /// the contents of a custom draw column header without clipping.
        /// </summary>
        [Description("Occurs when the grid needs the width enough to display the contents of a custom draw column header without clipping.")]
        [Category("Column Header Appearance")]
        public event iGCustomDrawColHdrGetWidthEventHandler CustomDrawColHdrGetWidth;
        /// <summary>
        /// Occurs when the grid needs the height enough to display
        /// the contents of a custom draw column header without clipping.
        /// </summary>
        [Description("Occurs when the grid needs the height enough to display the contents of a custom draw column header without clipping.")]
        [Category("Column Header Appearance")]
        public event iGCustomDrawColHdrGetHeightEventHandler CustomDrawColHdrGetHeight;

        #endregion

        #endregion

        #region iGColumns

        /// <summary>
        /// Gets the cell kind as merged.
        /// </summary>
        /// <param name="cell">The cell.</param>
        /// <returns></returns>
        private iGCellKindAsMerged GetCellKindAsMerged(iGCellNavigator cell)
        {
            return GetCellKindAsMerged(cell.RowIndex, cell.ColIndex);
        }

        /// <summary>
        /// Gets the cell kind as merged.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="colIndex">Index of the col.</param>
        /// <returns></returns>
        private iGCellKindAsMerged GetCellKindAsMerged(int rowIndex, int colIndex)
        {
            iGCellData cellData = GetCellDataInternal(rowIndex, colIndex);

            if (cellData.SpanCols == 1 && cellData.SpanRows == 1)
            {
                return iGCellKindAsMerged.Normal;
            }

            // A cell with no count above 1 and at least one count below 1 is a non-root part of a
            // merge.
            if (cellData.SpanCols > 1 || cellData.SpanRows > 1)
            {
                return iGCellKindAsMerged.MergedRoot;
            }

            return iGCellKindAsMerged.MergedNonRoot;
        }

        /// <summary>
        /// Merged the cell expand width delta.
        /// </summary>
        /// <param name="colOrder">The col order.</param>
        /// <param name="spanCols">The span cols.</param>
        /// <returns></returns>
        private int MergedCellExpandWidthDelta(int colOrder, int spanCols)
        {
            int toBeExpandedDelta = 0;

            // Starts at 1, so the root's own width is excluded. Hidden columns add nothing.
            // Example: a span of 3 over widths 50, 40 (hidden) and 30 adds 30.
            for (int c = 1; c < spanCols; c++)
            {
                int colIndex = fColIdxFromOrd[colOrder + c];
                if (IsColVisible(colIndex))
                {
                    toBeExpandedDelta += fColDatas[colIndex].Width;
                }
            }
            return toBeExpandedDelta;
        }

        /// <summary>
        /// Merged the cell expand height delta.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="spanRows">The span rows.</param>
        /// <returns></returns>
        private int MergedCellExpandHeightDelta(int rowIndex, int spanRows)
        {
            int toBeExpandedDelta = 0;

            for (int r = 1; r < spanRows; r++)
            {
                iGRowData rowData = GetRowDataInternal(rowIndex + r);
                if (IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded))
                {
                    toBeExpandedDelta += rowData.Height;
                }
            }
            return toBeExpandedDelta;
        }

        /// <summary>
        /// If the cell is part of a merged cell, the root cell
        /// tag is assigned to rowIndex and colOrder.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="colOrder"></param>
        private void IfMergedCellSetRowColToRoot(ref int rowIndex, ref int colOrder)
		{
			if (fMergedCellCountAll > 0) 
			{
				iGCellData cell_data = GetCellDataInternal(rowIndex, fColIdxFromOrd[colOrder]);
				// SpanCols and SpanRows below 1 are offsets from this cell to its root. Example:
				// SpanCols -2 at order 5 gives order 3. Both offsets come from the cell read
				// first, so they are applied independently.
				if (cell_data.SpanCols < 1)
				{
					colOrder = colOrder + cell_data.SpanCols;
				}
				if (cell_data.SpanRows < 1)
				{
					rowIndex = rowIndex + cell_data.SpanRows;
				}
			}
		}

        /// <summary>
        /// Checks the unmerge cells sort group.
        /// </summary>
        /// <param name="reason">The reason.</param>
        /// <param name="colIndex">Index of the column.</param>
        /// <returns></returns>
        private bool CheckUnmergeCellsSortGroup(iGUnmergeCellsRequiredReason reason, int colIndex)
        {
            bool cellsUnmerged = true;

            if (fMergedCellCountVert > 0)
            {
                // Handlers must set CellsUnmerged to true to allow the operation, because it
                // starts false. With no vertical merges, no event is raised and true is returned.
                iGUnmergeCellsRequiredEventArgs e = new iGUnmergeCellsRequiredEventArgs(
                    false /*cellsUnmerged*/, reason, colIndex);

                this.OnUnmergeCellsRequired(e);

                cellsUnmerged = e.CellsUnmerged;
            }

            return cellsUnmerged;
        }

        #endregion

        #region iGMergedCells

        /// <summary>
        /// The selected cells collection of cells that are part of merged cells.
        /// </summary>
        [Browsable(false)]
        public iGSelectedCellsCollection MergedCells
        {
            get
            {
                // Created on first access and reused afterwards.
                if (fMergedCellsPublicCollection == null)
                {
                    fMergedCellsPublicCollection = new iGSelectedCellsCollection(this, fMergedCells);
                }
                return fMergedCellsPublicCollection;
            }
        }

        /// <summary>
        /// Makes rows that contain the same text in the specified column into single cells.
        /// </summary>
        /// <param name="colIndex">The column index.</param>
        public void MergeCellsInCols(int colIndex)
        {
            // A one-element array holding null means no style is applied.
            MergeCellsInCols(new int[] { colIndex }, new iGCellStyle[1]);
        }

        /// <summary>
        /// Makes rows that contain the same text in the specified column into single cells.
        /// </summary>
        /// <param name="colIndex">The column index.</param>
        /// <param name="mergedCellStyle">The style to be assigned to merged cells in the specified column.</param>
        public void MergeCellsInCols(int colIndex, iGCellStyle mergedCellStyle)
        {
            MergeCellsInCols(new int[] { colIndex }, new iGCellStyle[] { mergedCellStyle });
        }

        /// <summary>
        /// Makes rows that contain the same text in the specified column into single cells.
        /// </summary>
        /// <param name="colKey">The column key.</param>
        public void MergeCellsInCols(string colKey)
        {
            MergeCellsInCols(new string[] { colKey }, new iGCellStyle[1]);
        }

        /// <summary>
        /// Makes rows that contain the same text in the specified column into single cells.
        /// </summary>
        /// <param name="colKey">The column key.</param>
        /// <param name="mergedCellStyle">The style to be assigned to merged cells in the specified column.</param>
        /// <exception cref="Exception">An exception thrown.</exception>
        public void MergeCellsInCols(string colKey, iGCellStyle mergedCellStyle)
        {
            MergeCellsInCols(new string[] { colKey }, new iGCellStyle[] { mergedCellStyle });
        }

        /// <summary>
        /// Makes rows that contain the same text in the specified column into single cells.
        /// </summary>
        /// <param name="colIndices">Indices of column.</param>
        public void MergeCellsInCols(int[] colIndices)
        {
            MergeCellsInCols(colIndices, new iGCellStyle[1]);
        }

        /// <summary>
        /// Makes rows that contain the same text in the specified column into single cells.
        /// </summary>
        /// <param name="colIndices">Indices of column.</param>
        /// <param name="mergedCellStyle">The style to be assigned to merged cells in the specified columns.</param>
        public void MergeCellsInCols(int[] colIndices, iGCellStyle mergedCellStyle)
        {
            MergeCellsInCols(colIndices, new iGCellStyle[] { mergedCellStyle });
        }

        /// <summary>
        /// Makes rows that contain the same text in the specified column into single cells.
        /// </summary>
        /// <param name="colKeys">The column keys.</param>
        public void MergeCellsInCols(string[] colKeys)
        {
            MergeCellsInCols(colKeys, new iGCellStyle[1]);
        }

        /// <summary>
        /// Makes rows that contain the same text in the specified column into single cells.
        /// </summary>
        /// <param name="colKeys">The column keys.</param>
        /// <param name="mergedCellStyle">The style to be assigned to merged cells in the specified columns.</param>
        /// <exception cref="Exception">An exception thrown.</exception>
        public void MergeCellsInCols(string[] colKeys, iGCellStyle mergedCellStyle)
        {
            MergeCellsInCols(colKeys, new iGCellStyle[] { mergedCellStyle });
        }

        /// <summary>
        /// Makes rows that contain the same text in the specified column into single cells.
        /// </summary>
        /// <param name="colKeys">The column keys.</param>
        /// <param name="mergedCellStyles">The styles (in order accordingly to the columns) to be assigned to merged cells in the specified columns.</param>
        /// <exception cref="Exception">An exception thrown.</exception>
        public void MergeCellsInCols(string[] colKeys, iGCellStyle[] mergedCellStyles)
        {
            int[] colIndices = new int[colKeys.Length];
            for (int c = 0; c < colKeys.Length; c++)
            {
                // Subtracting 1 gives the same index form as the int overloads, which add 1 back
                // before each internal call.
                colIndices[c] = ColKeyToIndex(colKeys[c], true) - 1;
            }
            this.MergeCellsInCols(colIndices, mergedCellStyles);
        }

        /// <summary>
        /// Makes rows that contain the same text in the specified column into single cells.
        /// </summary>
        /// <param name="colIndices">The column indices.</param>
        /// <param name="mergedCellStyles">The styles (in order accordingly to the columns) to be assigned to merged cells in the specified columns.</param>
        public void MergeCellsInCols(int[] colIndices, iGCellStyle[] mergedCellStyles)
        {
            if (colIndices.Length == 0)
                throw new System.ArgumentException("Column array must contain values", "columns");
            int[] colOrders = new int[colIndices.Length];
            for (int c = 0; c < colIndices.Length; c++)
            {
                int colIndex = colIndices[c];
                CheckColIndex(colIndex);
                // colIndices hold indices one below those passed to GetColOrder and
                // GetCellDataInternal; every internal use adds 1.
                colOrders[c] = GetColOrder(colIndex + 1);
            }

            for (int r = 0; r < this.fMergedCells.Count; r++)
            {
                iGCellNavigator cell = this.fMergedCells.GetItem(r);
                iGCellData cellData = GetCellDataInternal(cell.RowIndex, cell.ColIndex);
                int cellOrder = GetColOrder(cell.ColIndex);
                // Throws before any change if an existing merged cell's column range covers a
                // target column.
                for (int c = cellOrder; c <= cellOrder + cellData.SpanCols - 1; c++)
                {
                    if (Array.IndexOf(colOrders, c) > -1)
                    {
                        throw new System.ArgumentException("Merged cells cannot overlap", "columns");
                    }
                }
            }

            if (IsRowTextDisplayed())
            {
                int endRowTextColOrder = GetRowTextEndColOrder();
                for (int c = 0; c < colIndices.Length; c++)
                {
                    int colOrder = colOrders[c];
                    // Target columns inside the row text range are refused, because merged cells
                    // and row text cells cannot overlap.
                    if (colOrder >= fRowTextStartColNear && colOrder <= endRowTextColOrder)
                    {
                        throw new System.ArgumentException("Row text cells and merged cells cannot overlap");
                    }
                }
            }

            // With fewer than two rows there is nothing to merge. The checks above still run
            // first.
            if (fRowCount < 2)
            {
                return;
            }

            this.BeginUpdate();
            for (int c = 0; c < colIndices.Length; c++)
            {
                // array of cell values under processing from colIdx to colIdx + c
                object[] cellValues = new object[c + 1];

                int rowIdxBegin = 0;

                iGCellStyle mergedCellStyle = null;
                if (mergedCellStyles != null)
                {
                    // If there are fewer styles than columns, later columns reuse the last style.
                    // Example: 3 columns with 1 style all get that style.
                    int colIdxMin = c < mergedCellStyles.Length ? c : mergedCellStyles.Length - 1;
                    mergedCellStyle = mergedCellStyles[colIdxMin];
                }

                // r runs one past the last row as a sentinel that closes the final run; no cell is
                // read for it.
                for (int r = 0; r <= fRowCount; r++)
                {
                    bool needsMerging = false;
                    bool useFirstRowIdx = false;
                    if (r == 0)
                    {
                        useFirstRowIdx = true;
                    }
                    else if (r == fRowCount)
                    {
                        needsMerging = true;
                    }
                    else
                    {
                        // Example for c = 1: column 0 holds A, A, B, B and column 1 holds x, y, y,
                        // z. Rows 1 and 2 share y but cross the A/B change, so they are not
                        // merged.
                        for (int i = c; i >= 0; i--)
                        {
                            // This is the static object.Equals, so two null values count as equal,
                            // and boxed values compare by their own Equals.
                            if (!Equals(GetCellDataInternal(r, colIndices[i] + 1).Value, cellValues[i]))
                            {
                                needsMerging = true;
                                useFirstRowIdx = true;
                                break;
                            }
                        }
                    }

                    if (needsMerging)
                    {
                        int rowIdxAdd = r - rowIdxBegin;
                        int colIdx = colIndices[c] + 1;
                        // Single-row runs get no span but still receive the style.
                        if (rowIdxAdd > 1)
                        {
                            this.SetCellSpanRowsCore(rowIdxBegin, colIdx, rowIdxAdd);
                        }
                        if (mergedCellStyle != null)
                        {
                            this.SetCellStyleInternal(rowIdxBegin, colIdx, mergedCellStyle);
                        }
                        // The row that broke the run starts the next run.
                        rowIdxBegin = r;
                    }

                    if (useFirstRowIdx)
                    {
                        for (int i = 0; i <= c; i++)
                        {
                            cellValues[i] = GetCellDataInternal(r, colIndices[i] + 1).Value;
                        }
                    }
                }
            }
            this.EndUpdate();
        }

        /// <summary>
        /// Removes the effect of MergeCellsInCols,
        /// giving each cell of the specified column
        /// its own row area, no longer merged.
        /// </summary>
        /// <param name="colIndex">The index of the column</param>
        public void UnmergeCellsInCols(int colIndex)
        {
            this.UnmergeCellsInCols(new int[]{colIndex}, false);
        }

        /// <summary>
        /// Removes the effect of MergeCellsInCols,
        /// giving each cell of the specified column
        /// its own row area, no longer merged.
        /// </summary>
        /// <param name="colIndex">The index of the column</param>
        /// <param name="clearCellStyles">if true the cell style of previously merged cells/></param>
        public void UnmergeCellsInCols(int colIndex, bool clearCellStyles)
        {
            this.UnmergeCellsInCols(new int[]{colIndex}, clearCellStyles);
        }

        /// <summary>
        /// Removes the effect of MergeCellsInCols,
        /// giving each cell of the specified column
        /// its own row area, no longer merged.
        /// </summary>
        /// <param name="colKey">The key of the column</param>
        public void UnmergeCellsInCols(string colKey)
        {
            this.UnmergeCellsInCols(new string[]{colKey}, false);
        }

        /// <summary>
        /// Removes the effect of MergeCellsInCols,
        /// giving each cell of the specified column
        /// its own row area, no longer merged.
        /// </summary>
        /// <param name="colKey">The key of the column</param>
        /// <param name="clearCellStyles">if true the cell style of previously merged cells/></param>
        public void UnmergeCellsInCols(string colKey, bool clearCellStyles)
        {
            this.UnmergeCellsInCols(new string[]{colKey}, clearCellStyles);
        }
        
        /// <summary>
        /// Determines whether [will merged cells intersect row texts] [the specified row text start col near].
        /// </summary>
        /// <param name="rowTextStartColNear">The row text start col near.</param>
        /// <param name="rowTextEndColFar">The row text end col far.</param>
        /// <param name="colIdxFromOrd">The col idx from ord.</param>
        /// <param name="colCountDeltaOrder">The col count delta order.</param>
        /// <param name="colCountDelta">The col count delta.</param>
        /// <returns>
        /// 	<c>true</c> if [will merged cells intersect row texts] [the specified row text start col near]; otherwise, <c>false</c>.
        /// </returns>
        private bool WillMergedCellsIntersectRowTexts(
            int rowTextStartColNear,
            int rowTextEndColFar,
            int[] colIdxFromOrd,
            int colCountDeltaOrder,
            int colCountDelta)
        {
            // check that this operation will no overlap merged cells with rowtexts
            int endRowTextColOrder = GetRowTextEndColOrder(rowTextEndColFar, fColCount + colCountDelta);
            // Row text covers orders rowTextStartColNear to endRowTextColOrder in the given
            // layout. Cell orders at or after colCountDeltaOrder are shifted by colCountDelta to
            // model added or removed columns. A horizontal merge crossing either edge counts as an
            // overlap, and so does any vertical merge whose root column lies inside the range.
            for (int r = 0; r < fMergedCells.Count; r++)
            {
                iGCellNavigator cell = fMergedCells.GetItem(r);
                iGCellData cellData = GetCellDataInternal(cell.RowIndex, cell.ColIndex);
                int cellOrder = GetColOrder(cell.ColIndex, colIdxFromOrd);
                if (cellOrder >= colCountDeltaOrder)
                {
                    cellOrder += colCountDelta;
                }
                if (cellData.SpanCols > 1)
                {
                    int rightColOrder = cellOrder + cellData.SpanCols - 1;
                    if (cellOrder < rowTextStartColNear && rowTextStartColNear <= rightColOrder)
                    {
                        return true;
                    }
                    if (cellOrder <= endRowTextColOrder && endRowTextColOrder < rightColOrder)
                    {
                        return true;
                    }
                }
                if (cellData.SpanRows > 1)
                {
                    if (cellOrder >= rowTextStartColNear && cellOrder <= endRowTextColOrder)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #endregion
    }
}
