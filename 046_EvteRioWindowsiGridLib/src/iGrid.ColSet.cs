using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;

using System.Runtime.InteropServices;


using System.Xml.Serialization;
using System.Resources;
using System.Text.RegularExpressions;

namespace EvteRio.Windows.iGridLib {
////////////////////////////////////////

public partial class iGrid : Control, ISupportInitialize {

/// === ADD/REMOVE COLUMNS ====================================================
/// <summary>
/// Inserts the specified array of column patterns at the colBeforeIndex position.
/// </summary>
/// <param name="colBeforeIndex">The position at which insert the set of columns.
/// Columns after this position will be shifted by the count value positions to the right.</param>
/// <param name="colPatterns">The array of the column patterns.
/// The array is copied before processing,
/// then any changes of the elements of the array does not affect the inserted columns.
/// If this parameter is null, the default column pattern will be used for all the new columns.</param>
/// <param name="count">The number of columns in the array.
/// It cannot be less than or equal to 0.</param>
/// <param name="init">Determines whether the method was called before control is initialized.
/// Some checks and updates are skipped if this parameter is true.</param>
/// <returns> The position of the first inserted column (as colBeforeIndex parameter).</returns>
internal int AddColRange(int colBeforeIndex, iGColPattern[] colPatterns, int count, bool init) {
    CancelAnyEdit();
    EmptyMouse();
    CancelSearchAsType();
    NullOldColWidths();

    #region check arguments
    if(count <= 0) throw new ArgumentOutOfRangeException("count", "Value cannot be less than or equal to zero");

    // Inserting at fColCount appends past the last column. That index is not a valid existing
    // column, so it is exempt from the range check.
    if(colBeforeIndex != fColCount)
        // if colBeforeIndex is negative, then throws "Value cannot be less than zero" ArgumentOutOfRangeException
        // if colBeforeIndex > fColCount, then throws "Value cannot be greater than..." ArgumentOutOfRangeException
        CheckColIndex(colBeforeIndex);

    // Index 0 is the row text column. Only the initialization path may place columns at position
    // 0.
    if(!init && colBeforeIndex < 1)
        throw new ArgumentOutOfRangeException("Cannnot insert columns before the row text column");

    int colBeforeOrder;
    if(colBeforeIndex == fColCount) colBeforeOrder = fColCount;
    else {
        colBeforeOrder = GetColOrder(colBeforeIndex);
        // A new column dropped between two display-order neighbours must not split a merged cell
        // that spans both of them. Orders 1 and fColCount have no such neighbours, so the check is
        // skipped for them.
        if(1 < colBeforeOrder && colBeforeOrder < fColCount &&
            !CanSeparateCols(
                fColIdxFromOrd[colBeforeOrder - 1], // the previous col index
                colBeforeIndex,
                // following col info will be calculated only if the calculation is necessary
                null))
            throw new ArgumentException("Cannot break merged cells");

        // After insertion the frozen edge stays at fFrozenColCount orders. The columns that will
        // sit on either side of it are taken from the current order array, shifted back by count,
        // and they must not share a merged cell.
        if(fFrozenColCount > 1 && // there are frozen cols, excluding the row text col
            colBeforeOrder + count < fFrozenColCount && // boundary is inside the frozen area
            !CanSeparateCols(
                fColIdxFromOrd[fFrozenColCount - count - 1], // the previous col index to the boundary
                fColIdxFromOrd[fFrozenColCount - count],     // the next col index to the boundary
                // following col info will be calculated only if the calculation is necessary
                null))
            throw new ArgumentException("Frozen area edge cannot break merged cells");
    }

    // All validation happens before any state changes, so a rejected pattern array leaves the grid
    // untouched.
    if(colPatterns != null) {
        if(colPatterns.Length != count)
            throw new ArgumentException();

        for(int i = 0; i < count; ++i) {
            iGColPattern colPattern = colPatterns[i];
            if(colPattern == null) throw new ArgumentException("Array element cannot be null");

            string strKey = colPattern.Key;
            if(iGKeyManager.IsKeySpecified(strKey)) {
                // Duplicate keys are rejected both inside the new batch and against keys that
                // already exist. Patterns with no key specified are ignored by both checks.
                for(int j = 0; j < i; ++j) {
                    if(iGKeyManager.IsKeySpecified(colPatterns[j].Key) &&
                        colPatterns[j].Key == strKey) throw new ArgumentException("Key already exists");
                }
                if(fColKeys.GetItemIndexFromKey(strKey) != -1) throw new ArgumentException("Key already exists");
            }
        }
    }

    // The check is made against the column count the grid will have after insertion, because row
    // text visibility can depend on it.
    if(IsRowTextDisplayed(fRowMode, fRowTextVisible, fRowTextStartColNear, fRowTextEndColFar, fColCount + count) &&
        WillMergedCellsIntersectRowTexts(
            fRowTextStartColNear, fRowTextEndColFar,
            fColIdxFromOrd, colBeforeOrder, count)) throw new ArgumentException("Row text cells and merged cells cannot overlap");

    ///////////////////////////////////////////////////
    fColKeys.BeforeAddItems(colBeforeIndex, count); // prepare keys collection for changes
    #endregion /// check arguments

    // The last visible column's display order after insertion is computed before the arrays are
    // reshaped, so it can be compared with the new columns' orders in the loop below.
    int lastVisibleColOrder;
    if(fLastVisibleColIndex < 0) // no visible columns before the add operation
        lastVisibleColOrder = -1;
    else {
        lastVisibleColOrder = GetColOrder(fLastVisibleColIndex);
        if(lastVisibleColOrder >= colBeforeOrder) lastVisibleColOrder += count;
    }

    #region default cells, columns data and columns order arrays refreshment

    // Default cells are extended first because the cell pages below take fDefaultCells to fill the
    // newly inserted cells, so the array must already hold the new columns' defaults.
    fDefaultCells = (iGCellData[])iGArrayManager.ExtendArray(fDefaultCells, typeof(iGCellData), colBeforeIndex, count, fColCount, true);
    // the row text cell will not be extended because of the row text col is the first col with index 0

    if(colBeforeIndex < fColCount) { // if not assigned to the col past last, do check
        // Runs before fColIdxFromOrd is extended, so only the fColCount existing entries are
        // shifted. For example, inserting 2 columns at index 3 turns a stored index 5 into 7,
        // while 2 stays 2.
        for(int i = 0; i < fColCount; i++) {
            // shift those column indexes which are located after the insertion point
            if(fColIdxFromOrd[i] >= colBeforeIndex) fColIdxFromOrd[i] = fColIdxFromOrd[i] + count;
        }
    }

    // extend the col data array
    fColDatas = (iGColData[])iGArrayManager.ExtendArray(fColDatas, 
        typeof(iGColData), colBeforeIndex, count, fColCount, false);

    // extend the columns' order array
    fColIdxFromOrd = (int[])iGArrayManager.ExtendArray(fColIdxFromOrd,
        typeof(int), colBeforeOrder, count, fColCount, false);

    // update the col count property
    fColCount += count;

    // fill new items in cols' data and order arrays
    for(int i = 0; i < count; ++i) {
        // Order positions colBeforeOrder..colBeforeOrder+count-1 map to the new indexes
        // colBeforeIndex..colBeforeIndex+count-1, so inserted columns appear contiguous in display
        // order where colBeforeIndex stood.
        fColIdxFromOrd[colBeforeOrder + i] = colBeforeIndex + i;

        if(colPatterns == null) { // if all parameters should be equal to the fDefaultCol properties
            // Extra columns do not count toward visible count, visible width or last-visible
            // tracking.
            if(!IsExtraCol(colBeforeOrder + i)) {
                // A visible new column placed after the current last visible one becomes the last
                // visible column. Otherwise the last visible index is shifted right when insertion
                // happens at or before it.
                if(fDefaultCol.fColData.Visible && colBeforeOrder + i > lastVisibleColOrder)
                    fLastVisibleColIndex = colBeforeIndex + i;
                else if(colBeforeIndex <= fLastVisibleColIndex) fLastVisibleColIndex++;

                if(fDefaultCol.fColData.Visible) {
                    ++fVisibleColCount;
                    fVisibleColsWidthPlusGroupObjectLevelArea += fDefaultCol.ColData.Width;
                }
            }
            // When no patterns are given, every new column shares the same default ColData and
            // DefaultCell values. The styles are then replaced per column so that columns do not
            // share style objects.
            fColDatas[colBeforeIndex + i] = fDefaultCol.ColData;
            fDefaultCells[colBeforeIndex + i] = fDefaultCol.DefaultCell;
            SetNewColumnsCellStyle(colBeforeIndex + i);
            SetNewColumnsHeaderStyle(colBeforeIndex + i);
        }
        else { // if parameters may be different from fDefaultCol properties
            iGColPattern colPattern = colPatterns[i];
            if(!IsExtraCol(colBeforeOrder + i)) {
                if(colPattern.fColData.Visible && colBeforeOrder + i > lastVisibleColOrder)
                    fLastVisibleColIndex = colBeforeIndex + i;
                else if(colBeforeIndex + i <= fLastVisibleColIndex) fLastVisibleColIndex++;

                if(colPattern.fColData.Visible) {
                    ++fVisibleColCount;
                    fVisibleColsWidthPlusGroupObjectLevelArea += colPattern.Width;
                }
            }

            string key = colPattern.Key;
            if(iGKeyManager.IsKeySpecified(key))
                fColKeys.SetItemKey(colBeforeIndex + i, key, null, fColCount);
            fColDatas[colBeforeIndex + i] = colPattern.ColData;
            fDefaultCells[colBeforeIndex + i] = colPattern.DefaultCell;
            // A null style in a pattern is replaced with a clone of the default style, or a fresh
            // style object, so every column ends up with its own style.
            if(colPatterns[i].fColData.CellStyle == null)
                SetNewColumnsCellStyle(colBeforeIndex + i);
            if(colPatterns[i].ColHdrStyle == null)
                SetNewColumnsHeaderStyle(colBeforeIndex + i);
        }
    }
    #endregion by default

    #region update cell pages data
    // add cols to pages - just insert the cells
    if(fPageCount > 0) {
        // new cells adding - but only in the currently already existing pages
        for(int p = 0; p < fPageCount; ++p) fPages[p].AddCol(colBeforeIndex, count, fDefaultCells);
    }
    #endregion cell pages

    #region update columns header data
    // One header data entry is needed for each inserted column, taken from its pattern or from the
    // default column.
    iGColHdrData[] chd = null;

    // acquire columns header patterns
    chd = new iGColHdrData[count];
    if(colPatterns != null) {
        for(int i = 0; i < count; ++i)
            chd[i] = colPatterns[i].ColHdr;
    } else {
        for(int i = 0; i < count; ++i)
            chd[i] = fDefaultCol.ColHdr;
    }
    // set column header data
    HeaderOnColAdded(chd, colBeforeIndex, count);

    FooterOnColAdded(colBeforeIndex, count);
    #endregion column header data

    #region update column specific lists when column(s) are added
    // The group object is notified first and the last group object second, as the inline note
    // requires.
    if(fGroupObject != null) { // group object first, and last group object second
        fGroupObject.OnGridAddCol(colBeforeIndex, count);
        if(fLastGroupObject != null) fLastGroupObject.OnGridAddCol(colBeforeIndex, count);
    }
    if(fSortObject != null) fSortObject.OnGridAddCol(colBeforeIndex, count);
    fMergedCells.OnColRangeAdded(colBeforeIndex, count);
    fSelectedCells.OnColRangeAdded(colBeforeIndex, count);

    CurCellOnColAdded(colBeforeIndex, count); ////// set CurCell to the right position
    AdjustSearchAsTypeObject();
    if(fSearchAsTypeObject.fManager != null) fSearchAsTypeObject.fManager.OnColAdded(colBeforeIndex, count);

    if(fAutoResizeCols)
        DoAutoResizeCols(0, 0, false,
            !ShallHeaderAutoHeightOnEvent(iGAutoHeightEvents.OnAddCol),
            !ShallFooterAutoHeightOnEvent(iGAutoHeightEvents.OnAddCol));

    if(!init) {
        AutoHeightHeaderOnEvent(iGAutoHeightEvents.OnAddCol, false);
        AutoHeightFooterOnEvent(iGAutoHeightEvents.OnAddCol, false);
    }

    // A tree column at or after the insertion point moves right by count.
    if(IsTreeColSpecified() && colBeforeIndex <= fTreeColIndex) fTreeColIndex += count;
    #endregion column specific lists

    // Event arguments use colBeforeIndex - 1, so the reported position excludes the row text
    // column.
    iGColSetChangeEventArgs e = new iGColSetChangeEventArgs(colBeforeIndex - 1, count);
    OnColsAdded(e);

    InvalidateGridAndAdjustScrollBarsIfRedraw();

    return colBeforeIndex;
} // ---------------------------------------------------------
/// <summary>
/// Removes a range of the columns.
/// </summary>
/// <param name="colIndex">The start index of the range.</param>
/// <param name="count">The count of columns in the range.</param>
internal void RemoveColRange(int colIndex, int count) {
    bool sortedRemoved = false;
    // Sort and group involvement is detected before validation. After removal it decides whether
    // the data must be regrouped or resorted.
    if(fStaySorted && fSortObject != null) {
        for(int i = colIndex + count - 1; i >= colIndex; --i) {
            if(fSortObject.fParams[i].SortIndex >= 0) {
                sortedRemoved = true; break;
            }
        }
    }
    bool grouppedRemoved = false;
    if(fGroupObject != null && fLastGroupObject != null) {
        for(int i = colIndex + count - 1; i >= colIndex; --i) {
            if(fLastGroupObject.fParams[i].SortOrder != iGSortOrder.None) {
                grouppedRemoved = true; break;
            }
        }
    }

    // Index 0 is the row text column and can never be removed.
    CheckColIndexAndCount(colIndex, count, "colIndex");
    if(colIndex < 1) throw new ArgumentOutOfRangeException("Cannot remove the row text column");

    int colBeforeOrder = GetColOrder(colIndex);

    if(IsRowTextDisplayed(fRowMode, fRowTextVisible, fRowTextStartColNear, fRowTextEndColFar, fColCount - count) &&
        WillMergedCellsIntersectRowTexts(
            fRowTextStartColNear, fRowTextEndColFar,
            fColIdxFromOrd, colBeforeOrder, -count)) throw new ArgumentException("Row text cells and merged cells cannot overlap");
    ///////////////////////////////////////////////////

    // break sort, group if there are columns which must be removed
    if(sortedRemoved || grouppedRemoved) CheckSortGroupBreakMergedCells();

    bool[] visCellLayout; // layout of the columns which remain after the removing
    #region check boundary and merged cells state and calculate the layout of the columns after removing
    // visCellLayout[order] is true for columns that survive removal. Each boundary where it flips
    // between true and false is an edge where a merged cell would be split.
    visCellLayout = new bool[fColCount];

    for(int order = 1; order < fColCount; ++order) { // orders of cols which remain after removing
        int index = fColIdxFromOrd[order];
        visCellLayout[order] = index < colIndex || index >= colIndex + count;
    }

    // check boundary between removing cols and the previous/next
    bool isPrevVisCell = visCellLayout[1];
    for(int order = 2; order < fColCount; ++order) {
        if(isPrevVisCell != visCellLayout[order]) {
            if(!CanSeparateCols(
                    fColIdxFromOrd[order - 1],
                    fColIdxFromOrd[order], null))
                throw new ArgumentException("Cannot break merged cells");
            isPrevVisCell = visCellLayout[order];
        }
    }

    // This is the surviving display order, still holding the old indexes. It is re-based further
    // down, once the checks have passed.
    int[] colIdxFromOrdRem = new int[fColCount - count];
    int ind = 0;
    for(int order = 0; order < fColCount; ++order) {
        int index = fColIdxFromOrd[order];
        if(index < colIndex || index >= colIndex + count)
            colIdxFromOrdRem[ind++] = index;
    }

    // Checks that, after removal, the columns on either side of the frozen edge do not share a
    // merged cell.
    if(fFrozenColCount > 1 && colBeforeOrder < fFrozenColCount && // the removing cols are located in the frozen area
        fFrozenColCount + count < fColCount && // boundary is inside the frozen area
        !CanSeparateCols(
            colIdxFromOrdRem[fFrozenColCount - 1], // the previous col index to the boundary
            colIdxFromOrdRem[fFrozenColCount],     // the next col index to the boundary
            // following col info will be calculated only if the calculation is necessary
            null))
        throw new ArgumentException("Frozen area edge cannot break merged cells");
    #endregion check and calculate

    // The Removing event is raised only after all argument checks, so handlers never see a removal
    // that will then be rejected.
    iGColSetChangeEventArgs e = new iGColSetChangeEventArgs(colIndex - 1, count);
    OnColsRemoving(e);

    #region remove
    ///////////////////////////////////////////////////
    CancelAnyEdit();
    EmptyMouse();
    CancelSearchAsType();
    NullOldColWidths();

    ReAdjustGroupBoxColHdrWidthsWhenRequired();
    fColKeys.BeforeRemoveItems(colIndex, count);

    // remove the cells from pages
    for(int p = 0; p < fPageCount; ++p) fPages[p].RemoveCol(colIndex, count);

    // Surviving indexes past the removed range move left by count. For example, removing 2 columns
    // at index 3 turns index 6 into 4. The array keeps its old length, with stale entries at the
    // tail.
    for(int i = colIdxFromOrdRem.Length - 1; i >= 0; --i) {
        int index = colIdxFromOrdRem[i];
        if(index >= colIndex) index -= count;
        fColIdxFromOrd[i] = index;
    }

    // calculate fVisibleColCount and fVisibleColsWidthPlusGroupObjectLevelArea
    for(int i = colIndex + count - 1; i >= colIndex; --i) {
        iGColData colData = fColDatas[i];
        if(IsColVisible(colData.Visible, colData.ShowWhenGrouped, i)) {
            --fVisibleColCount;
            fVisibleColsWidthPlusGroupObjectLevelArea -= colData.Width;
        }
    }

    fDefaultCells = (iGCellData[])iGArrayManager.ShortenArray(fDefaultCells, typeof(iGCellData), colIndex, count, fColCount, true);
    fColDatas = (iGColData[])iGArrayManager.ShortenArray(fColDatas, typeof(iGColData), colIndex, count, fColCount, false);

    fColCount -= count;

    HeaderOnColRemoved(colIndex, count);
    FooterOnColRemoved(colIndex, count);

    fMergedCells.OnColRangeRemoved(colIndex, count);
    fSelectedCells.OnColRangeRemoved(colIndex, count);

    CurCellOnColRemoved(colIndex, count);
    AdjustSearchAsTypeObject();
    if(fSearchAsTypeObject.fManager != null)
        fSearchAsTypeObject.fManager.OnColRemoved(colIndex, count);

    if(fGroupObject != null) {
        if(fLastGroupObject != null) {
            // Each removed grouped column also takes one level indent off the accumulated visible
            // width.
            for(int i = colIndex + count - 1; i >= colIndex; --i) {
                if(fLastGroupObject.fParams[i].SortOrder != iGSortOrder.None)
                    fVisibleColsWidthPlusGroupObjectLevelArea -= fLevelIndent;
            }
            fLastGroupObject.OnGridRemoveCol(colIndex, count);
        }
        fGroupObject.OnGridRemoveCol(colIndex, count);
    }
    if(fSortObject != null) fSortObject.OnGridRemoveCol(colIndex, count);

    // Regrouping takes precedence over resorting when both apply.
    if(grouppedRemoved) Group();
    else if(sortedRemoved) SortInternal(); // fSortObject != null because of sortedRemoved
    #endregion remove

    if(fAutoResizeCols)
        DoAutoResizeCols(0, 0, false,
            !ShallHeaderAutoHeightOnEvent(iGAutoHeightEvents.OnRemoveCol),
            !ShallFooterAutoHeightOnEvent(iGAutoHeightEvents.OnRemoveCol));

    AutoHeightHeaderOnEvent(iGAutoHeightEvents.OnRemoveCol, false);
    AutoHeightFooterOnEvent(iGAutoHeightEvents.OnRemoveCol, false);

    #region update columns specific features
    // If the last visible column was removed, it is recomputed. If it lay after the removed range,
    // it shifts left.
    if(fLastVisibleColIndex >= colIndex && fLastVisibleColIndex < colIndex + count)
        fLastVisibleColIndex = GetLastVisibleColIndex();
    else if(fLastVisibleColIndex > colIndex)
        fLastVisibleColIndex -= count;

    if(IsTreeColSpecified()) {
        // Removing the tree column clears it. A tree column after the removed range shifts left.
        if(colIndex <= fTreeColIndex && colIndex + count > fTreeColIndex)
            ClearTreeColIndex(); else if(colIndex < fTreeColIndex) fTreeColIndex -= count;
    }
    #endregion

    e = new iGColSetChangeEventArgs(colIndex - 1, count);
    OnColsRemoved(e);

    InvalidateGridAndAdjustScrollBarsIfRedraw();
} // ---------------------------------------------------------
/// <summary>
/// Removes all of the columns except the row text column.
/// </summary>
internal void ClearCols() {
    // Only the row text column remains, so there is nothing to remove.
    if(fColCount == 1) return;
    RemoveColRange(1, fColCount - 1);
} // ---------------------------------------------------------
/********************************************************/
#region default cells
internal iGCellData GetDefaultCell(int colIndex) {
    CheckColIndex(colIndex);
    return fDefaultCells[colIndex];
} // ---------------------------------------------------------
internal void SetDefaultCell(int colIndex, iGCellData cellData) {
    CheckColIndex(colIndex);

    fDefaultCells[colIndex] = cellData;
} // ---------------------------------------------------------
internal void SetDefaultCellImageIndex(int colIndex, int value) {
    CheckColIndex(colIndex);

    fDefaultCells[colIndex].ImageIndex = value;
} // ---------------------------------------------------------
internal void SetDefaultCellValue(int colIndex, Object value) {
    CheckColIndex(colIndex);

    fDefaultCells[colIndex].Value = value;
} // ---------------------------------------------------------
internal void SetDefaultCellAuxValue(int colIndex, Object value) {
    CheckColIndex(colIndex);

    fDefaultCells[colIndex].AuxValue = value;
} // ---------------------------------------------------------
#endregion default cells

#region col key indexing
/// <summary>
/// Gets the column index by its key.
/// </summary>
/// <param name="key">The column key.</param>
/// <param name="throwException">
/// Determines whether an exception is thrown
/// if the column key is not specified or the column was not found.</param>
/// <returns>The column index or -1 if the column was not found.</returns>
internal int ColKeyToIndex(string key, bool throwException) {
    if(!iGKeyManager.IsKeySpecified(key)) {
        if(throwException) throw new ArgumentNullException(); else return -1;
    }
    int ind = GetColIndexFromKey(key);
    // A non-short-circuit & is used here. The result is the same because both operands are bool.
    if(ind == -1 & throwException) throw new ArgumentException("Invalid key");
    return ind;
} // ---------------------------------------------------------
/// <summary>
/// Determines whether the specified column key (ie. index) exists.
/// </summary>
/// <param name="key">The column key.</param>
/// <returns>true if the key found; otherwise, false.</returns>
internal bool ColKeyExists(string key) {
    if(!iGKeyManager.IsKeySpecified(key)) throw new ArgumentNullException();
    return GetColIndexFromKey(key) != -1;
} // ---------------------------------------------------------
private int GetColIndexFromKey(string key) {
    return fColKeys.GetItemIndexFromKey(key);
} // ---------------------------------------------------------
#endregion col key indexing

// column

/// <summary>
/// Checks whether the specified width is in range defined by minWidth and maxWidth
/// and throws an exception if the width is out of one of the limits.
/// </summary>
/// <param name="value">The width.</param>
/// <param name="minWidth">The min width limit.</param>
/// <param name="maxWidth">The max width limit.</param>
internal static void CheckColWidth(int value, int minWidth, int maxWidth) {
    if(value < 0) throw new ArgumentOutOfRangeException("value", "Width cannot be negative");
    // A negative minWidth or maxWidth means that limit is not set. With min 20 and max -1, a width
    // of 500 passes and 10 fails.
    if(minWidth >= 0 && value < minWidth || maxWidth >= 0 && value > maxWidth) throw new ArgumentException("Column width is out of min/max range");
} // ---------------------------------------------------------
/// <summary>
/// Checks that the specified min and max width values do not contradict with each other.
/// </summary>
/// <param name="minWidth">The min width limit.</param>
/// <param name="maxWidth">The max width limit.</param>
internal static void CheckColWidthMinMaxValues(int minWidth, int maxWidth) {
    // The check applies only when both limits are set, that is, non-negative.
    if(minWidth >= 0 && maxWidth >= 0 && minWidth > maxWidth)
        throw new ArgumentException("The maximum column width cannot exceed the minimum column width");
} // ---------------------------------------------------------
/// <summary>
/// Adjust the column width to conform to specified limit values, if required.
/// </summary>
/// <returns>True if the column width was adjusted; otherwise, false.</returns>
internal static bool AdjustColWidthAfterMinMaxWidthChange(ref int width, int minWidth, int maxWidth) {
    // The maximum is applied first. With min 50 and max 40, a width of 60 becomes 40 and the
    // minimum is not rechecked. A width is clamped to 0 only when no minimum is set.
    if(maxWidth >= 0 && width > maxWidth) {
        width = maxWidth; return true;
    } else if(minWidth >= 0) {
        if(width < minWidth) {
            width = minWidth; return true;
        }
    } else if(width < 0) {
        width = 0; return true;
    }
    return false;
} // ---------------------------------------------------------
/// <summary>
/// Changes the width of the specified column and check the limit rules.
/// </summary>
/// <param name="colIndex">The column index.</param>
/// <param name="value">The new width.</param>
/// <returns>True if the column width was changed; otherwise, false.</returns>
private bool SetColWidthInternal(int colIndex, int value) {
    iGColData colData = fColDatas[colIndex];

    AdjustColWidthAfterMinMaxWidthChange(ref value, colData.MinWidth, colData.MaxWidth);

    // The delta is taken before the stored width is overwritten, because colData is a copy read
    // beforehand.
    int changedBy = value - colData.Width; // will be > 0 or < 0 if resized - otherwise == 0
    fColDatas[colIndex].Width = value;

    // Hidden columns still store their new width but do not affect the visible width total.
    if(!IsColVisible(colData.Visible, colData.ShowWhenGrouped, colIndex)) return false;
    // resized but not visible - no need to recalculate the fCol* variables

    if(changedBy != 0) {
        fVisibleColsWidthPlusGroupObjectLevelArea += changedBy;
        return true; // indicating something has changed
    }
    return false;
} // ---------------------------------------------------------
private void SetNewColumnsCellStyle(int colIndex) {
    if(fDefaultCol.CellStyle != null) fColDatas[colIndex].CellStyle = fDefaultCol.CellStyle.Clone();
    else { // first create then assign
        iGCellStyle cellStyle = new iGCellStyle(true);
        fColDatas[colIndex].CellStyle = cellStyle;
    }
} // ---------------------------------------------------------
private void SetNewColumnsHeaderStyle(int colIndex) {
    if(fDefaultCol.ColHdrStyle != null) fColDatas[colIndex].ColHdrStyle = fDefaultCol.ColHdrStyle.Clone();
    else { // first create then assign
        iGColHdrStyle colHdrStyle = new iGColHdrStyle(true);
        fColDatas[colIndex].ColHdrStyle = colHdrStyle;
    }
} // ---------------------------------------------------------




///// PROPERTIES /////

/// <summary>
/// Gets or sets whether iGrid automately creates the row's cell style object if it was not set.
/// </summary>
[DefaultValue(true), Category("Behavior"),
Description("Determines whether iGrid automatically creates the row's cell style object if it was not set.")]
public bool CreateRowCellStyleDynamically {
    get {
        return fCreateRowCellStyleDynamically;
    }
    set {
        fCreateRowCellStyleDynamically = value;
    }
} // ---------------------------------------------------------
/// <summary>
/// Gets or sets the capacity of the cell pages.
/// </summary>
[DefaultValue(100), Category("Behavior"), Description("The capacity of the cell pages.")]
public int PageCapacity {
    get {
        return fPageCapacity;
    }
    set {
        // fRowsMap is sized to the capacity, so it cannot change once pages hold rows.
        if(fPageCapacity == value) return;

        if(fPageCount > 0) throw new ArgumentException("Cannot set page capacity after rows are added");

        fPageCapacity = value;
        fRowsMap = new iGRowNavigator[fPageCapacity];
    }
} // ---------------------------------------------------------
/// <summary>
/// Gets the collection object of columns.
/// </summary>
[Category("Data"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
Description("The collection of the columns."), RefreshProperties(RefreshProperties.All)]
public iGColCollection Cols {
    get {
        return fColCollection;
    }
} // ---------------------------------------------------------
/// <summary>
/// Gets the collection object of rows.
/// </summary>
[Category("Data"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("The collection of the rows.")]
public iGRowCollection Rows {
    get {
        return fRowCollection;
    }
} // ---------------------------------------------------------
/// <summary>
/// Gets or sets whether DefaultRow.Height and DefaultRow.NormalCellHeight are to be rewritten with optimal values
/// to display 1 line of cell text after initialization in ISupportInitialize.EndInit() OR NOT.
/// </summary>
[Category("Default Settings"),
Description("Determines whether DefaultRow.Height and DefaultRow.NormalCellHeight are rewritten with optimal values to display 1 line of cell text after initialization in ISupportInitialize.EndInit()."),
DefaultValue(true)]
public bool DefaultRowHeightAutoSet {
    get {
        return fDefaultRowHeightAutoSet;
    }
    set {
        fDefaultRowHeightAutoSet = value;
    }
} // ---------------------------------------------------------
/// <summary>
/// Gets a copy of the default row pattern object.
/// Set the properties of this object to control the default values of the row properties.
/// Set the CreateRowCellStyleDynamically property to control the automatic creation of the CellStyle properties.
/// </summary>
[Category("Default Settings"), Description("The default parameters of the rows."),
TypeConverter("EvteRio.Windows.iGridLib.Design.iGDesignTimeDefaultRowPatternConverter, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0"),
DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
public iGRowPattern DefaultRow {
    get {
        // in designer - create only design-time default row pattern
        if(DesignMode && !(fDefaultRow is iGDesignTimeDefaultRowPattern))
            fDefaultRow = new iGDesignTimeDefaultRowPattern(this);

        return fDefaultRow;
    }
    set {
        if(value == null) throw new ArgumentNullException();

        fDefaultRow = value;
    }
} // ---------------------------------------------------------
/// <summary>
/// Gets a copy of the default column pattern object.
/// Set the properties of this object to control the default values of column properties.
/// Set the CreateRowCellStyleDynamically property to control the automatic creation of CellStyle column properties.
/// </summary>
[Category("Default Settings"), Description("The default parameters of the columns."),
TypeConverter("EvteRio.Windows.iGridLib.Design.iGDesignTimeDefaultColPatternConverter, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0"),
DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
public iGColPattern DefaultCol {
    get {
        // in designer - create only design-time default col pattern
        if(DesignMode && !(fDefaultCol is iGDesignTimeDefaultColPattern))
            fDefaultCol = new iGDesignTimeDefaultColPattern(this);

        return fDefaultCol;
    }
    set {
        if(value == null) throw new ArgumentNullException();

        fDefaultCol = value;
    }
} // ---------------------------------------------------------
[Browsable(false)]
public iGCellCollection Cells {
    get {return fCellCollection;}
}
/// <summary>
/// Other accessor interface for all kind of Cell's data - value, image index, auxiliary value.
/// </summary>
[Browsable(false)]
public iGCellValues CellValues {
    get {return fCellValues;}
}
/// <summary>
/// Gets the column for the row text.
/// The column cells are placed in the group rows and under the normal cells in the normal rows.
/// </summary>
[Category("Data"), Description("The parameters of the row text column. The cells of this column are displayed in the group rows and under the normal cells in the normal rows."),
TypeConverter("EvteRio.Windows.iGridLib.Design.iGRowTextColObjectConverter, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0"),
DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
public iGCol RowTextCol {
    get {
        return fRowTextColObject;
    }
}
[Category("Default Settings"), Description("The default parameters of the automatically created group rows."),
TypeConverter("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0"),
DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
public iGDefaultAutoGroupRow DefaultAutoGroupRow {
    get {
        if(fDefaultAutoGroupRow == null) fDefaultAutoGroupRow = new iGDefaultAutoGroupRow(this);
        return fDefaultAutoGroupRow;
    }
}
/// <summary>
/// Default Height of the autogenerated group rows.
/// </summary>
internal int DefaultAutoGroupRowHeight {
    get {
        return fDefaultAutoGroupRowHeight;
    }
    set {
        fDefaultAutoGroupRowHeight = value;
    }
}
/// <summary>
/// Default Expanded property of the autogenerated group rows.
/// </summary>
internal bool DefaultAutoGroupRowExpanded {
    get {
        return fDefaultAutoGroupRowExpanded;
    }
    set {
        fDefaultAutoGroupRowExpanded = value;
    }
}
/// <summary>
/// Default TreeButton property of the autogenerated group rows.
/// </summary>
internal iGTreeButtonState DefaultAutoGroupRowTreeButton {
    get {
        return fDefaultAutoGroupRowTreeButton;
    }
    set {
        fDefaultAutoGroupRowTreeButton = value;
    }
}
[Category("Appearance"), Description("Determines the array of styles used for the automatically created group rows."),
Editor("EvteRio.Windows.iGridLib.Design.iGCellStyleArrayEditor, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0", typeof(UITypeEditor)),
TypeConverter("EvteRio.Windows.iGridLib.Design.iGCellStyleArrayConverter, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0")]
public iGCellStyle[] GroupRowLevelStyles {
    get {
        return fAutoGroupRowLevelStyles;
    }
    set {
        if(value == null) throw new ArgumentNullException();
        if(value.Length < 1) throw new ArgumentException();
        fAutoGroupRowLevelStyles = value;
        if(fRedraw) Invalidate();
    }
}

///// EVENTS /////

/// <summary>
/// Occurs just after a set of columns has changed their visible order.
/// </summary>
[Category("Columns"), Description("Occurs just after a set of columns has changed their visible order.")]
public event iGColOrderChangedEventHandler ColOrderChanged;
/// <summary>
/// Gets or sets the custom base value to calculate sizes of cell and column header elementary controls.
/// </summary>
[Category("Appearance"), Description(
"The custom base value to calculate sizes of cell and column header elementary controls. Clear the property value to calculate the base size value automatically."),
DefaultValue((string)null)]
public int? ElemControlBaseSizeOverride {
    get {
        return fElemControlBaseSizeOverride;
    }
    set {
        // A null value compares as false here, so null is allowed and means the base size is
        // computed automatically.
        if(value < 0) throw new ArgumentOutOfRangeException();

        if(fElemControlBaseSizeOverride == value) return;

        fElemControlBaseSizeOverride = value;
        // The base size must be recalculated before the level indent and group box sizes that
        // depend on it.
        CalcElemControlBaseSize();
        // update the size values depending on the custom base value
        UpdateLevelIndentVars();
        UpdateGroupBoxColHdrSizes();

        // repaint with new size
        if(fRedraw) Invalidate();
    }
} // ---------------------------------------------------------
private void CalcElemControlBaseSize() {
    if(fElemControlBaseSizeOverride != null) {
        fElemControlBaseSize = (int)fElemControlBaseSizeOverride;
        return;
    }
    fElemControlBaseSize = ElemControlBaseSizeAutoValue;
} // ---------------------------------------------------------
/// <summary>
/// Gets the VerticalScrollBarWidth system metric.
/// </summary>
[Browsable(false)]
public int ElemControlBaseSizeAutoValue {
    get {
        // Zero marks "not cached yet". The system metric is read once and reused afterwards.
        if(fVerticalScrollBarWidthCached == 0) // lazy caching
            fVerticalScrollBarWidthCached = SystemInformation.VerticalScrollBarWidth;
        return fVerticalScrollBarWidthCached;
    }
}
/// <summary>
/// Gets the custom base value to calculate sizes of cell and column header elementary controls.
/// </summary>
[Browsable(false)]
public int ElemControlBaseSize {
    get { return fElemControlBaseSize; }
}
/// <summary>
/// Determines the preferred screen size of an elementary control.
/// </summary>
/// <param name="cellPart">The elementary control.</param>
/// <returns>The screen size of the specified elementary control.</returns>
private Size GetElemControlSuggestedSize(iGSizeableElemControl cellPart) {
    switch(cellPart) {
        case iGSizeableElemControl.CellButton:
            return new Size(fElemControlBaseSize, fElemControlBaseSize);
        case iGSizeableElemControl.CheckBox: {
                // Check boxes and tree buttons scale the base size by constant factors, truncated
                // to int. Any other kind yields Size.Empty.
                int baseTemp = (int)(fElemControlBaseSize * cSuggestedSizeFactorCheckBox);
                return new Size(baseTemp, baseTemp);
            }
        case iGSizeableElemControl.TreeButton: {
                int baseTemp = (int)(fElemControlBaseSize * cSuggestedSizeFactorTreeButton);
                return new Size(baseTemp, baseTemp);
            }
    }
    return Size.Empty;
}
/// <summary>
/// Gets the height value to display the combo button so the button to align by the bottom side of the surrounding rows.
/// </summary>
/// <returns>The combo button height value when the property FitToCellIfSpace is used.</returns>
private Size GetCellButtonSize() {
    // Int32.MaxValue means no cell height is given, so neither stretching nor clamping applies.
    return GetCellButtonSize(Int32.MaxValue); // no restricting the size of the desired button size - ignore the properties
}
/// <summary>
/// Gets the button height value to display the combo button so the button to align by the bottom side of the surrounding rows
/// or to reach the height of the tallest surrounding row.
/// </summary>
/// <returns>The combo button height value when the property FitToCellIfSpace is used.</returns>
private Size GetCellButtonSize(int cellHeight) {
    Size cellButtonSize = GetElemControlSuggestedSize(iGSizeableElemControl.CellButton);

    // When stretching is on, the height becomes the cell height. Either way, the height never
    // exceeds the cell.
    if(cellHeight != Int32.MaxValue && fStretchComboButton) cellButtonSize.Height = cellHeight;

    if(cellButtonSize.Height > cellHeight) cellButtonSize.Height = cellHeight;

    return cellButtonSize;
}
/// <summary>
/// Gets the bounds of the combo button when the property FitToCellIfSpace is used.
/// Ie. the combo button can be lower then the surrounded cells by the bounds of the cell will be.
/// </summary>
/// <param name="x">The left side of the cell hosting the button.</param>
/// <param name="y">The top side of the cell hosting the button.</param>
/// <param name="width">The width of the cell hosting the button.</param>
/// <param name="height">The height of the cell hosting the button.</param>
/// <returns>The bounds of the combo button.</returns>
private Rectangle GetCellButtonBounds(int x, int y, int width, int height, bool rightToLeft) {
    // fit button height to cell height - FitToCellIfSpace property functionality
    Size buttonSize = GetCellButtonSize(height);

    #region validate the height of the button
    // A negative cell height would otherwise produce a negative button size.
    if(buttonSize.Width < 0) buttonSize.Width = 0;
    if(buttonSize.Height < 0) buttonSize.Height = 0;
    #endregion validate the height

    #region calculate the bounds of the button in the cell
    // the button is always right aligned in the cell - LTR and RTL text direction
    iGAligner.AdjustImageLocation(ref x, ref y, width, height, // aligning area
        buttonSize.Width, buttonSize.Height, // #image size#
        System.Drawing.ContentAlignment.MiddleRight, iGIndent.Zero, rightToLeft);
    #endregion calculate

    return new Rectangle(x, y, buttonSize.Width, buttonSize.Height);
}
/// <summary>
/// Excludes the combo button bounds from the cell bounds so text and other elements
/// of a combo cell to not cover the area of the combo button.
/// </summary>
/// <param name="rightToLeft">Whether the text direction is Right-To-Left.
/// In this case, to exclude the right button area, the left cell boundary is modified.</param>
/// <param name="x">The left side of the cell hosting the button.</param>
/// <param name="width">The width of the cell hosting the button.</param>
/// <param name="height">The height of the cell hosting the button.</param>
private void ExcludeCellButtonFromCellBounds(bool rightToLeft, ref int x, ref int width, ref int height) {
    // One extra pixel separates the button from the remaining content. With a base of 17, the cell
    // loses 18 pixels of width.
    int buttonWidth = GetCellButtonSize(height).Width + 1; // fit button height to cell height

    if(rightToLeft) {
        x = x + buttonWidth; // for Right-To-Left, left border is modified
    }

    width = width - buttonWidth;
}
/// <summary>
/// Determines whether the column header x-button is to be drawn in the specified header's section.
/// </summary>
/// <param name="gridSection">The grid section (header) where the x-button will be drawn.</param>
/// <param name="colHdrInGroupBox">Whether the column header box were drawn in the group box.</param>
/// <returns>True to draw the column header x-button; otherwise, false.</returns>
private bool ShouldDrawXButton(iGGridSection gridSection, bool colHdrInGroupBox) {
    return (gridSection == iGGridSection.Header) && colHdrInGroupBox && fGroupBoxColHdrXButtons;
}
/// <summary>
/// Determines whether the ellipsis button is to be drawn in the cell.
/// </summary>
private static bool ShouldDrawEllipsisButton(iGCellDrawTypeFlags cellTypeFlags) {
    return (cellTypeFlags & iGCellDrawTypeFlags.HasEllipsisButton) != 0;
}
/// <summary>
/// Determines whether the combo button is to be drawn in the cell.
/// </summary>
private bool ShouldDrawComboButton(iGCellDrawType cellType, iGCellDrawTypeFlags cellTypeFlags,
    IiGDropDownControl dropDownControl) {
    return (cellType == iGCellDrawType.Text) && dropDownControl != null && (cellTypeFlags & iGCellDrawTypeFlags.HideComboButton) == 0;
}
/// <summary>
/// Determines whether the buttons are to be drawn in the cell of the grid's section.
/// </summary>
/// <param name="gridSection">The grid's section.</param>
/// <param name="isCurRow">Whether the row of the cell is current.</param>
/// <param name="isCurCell">Whether the cell is current.</param>
/// <param name="isReadOnly">Whether the cell is read-only.</param>
/// <returns>True if the buttons may be drawn in the cell; otherwise, false.</returns>
private bool ShowButtonsInCell(iGGridSection gridSection, bool isCurRow, bool isCurCell, bool isReadOnly) {
    switch(gridSection) {
        case iGGridSection.Header:
            return true;
        case iGGridSection.Cells:
            // In row mode every cell of the current row shows buttons. Otherwise only the current
            // cell does. Read-only cells never show them. Footer cells never show buttons.
            if(fShowControlsInAllCells || (fRowMode ? isCurRow : isCurCell)) return !isReadOnly;
            break;
        case iGGridSection.Footer:
            break;
    }
    return false;
}
/// <summary>
/// Gets the isCurRow and isReadOnly values for the specified cell.
/// </summary>
/// <param name="rowIndex">The row index of the cell which is determined.</param>
/// <param name="colIndex">The column index of the cell which is determined.</param>
/// <param name="cellStyle">The cell style of the cell which is determined.</param>
/// <param name="rowStyle">The row style of the row of the cell which is determined.</param>
/// <param name="colStyle">The column style of the cell which is determined.</param>
/// <param name="isCurRow">Returns value whether the row of the cell is current.</param>
/// <param name="isCurCell">Returns value whether the cell is current.</param>
/// <param name="isReadOnly">Returns value whether the cell is read-only.</param>
private void GetCellCurrentAndReadOnlyStatuses(
    int rowIndex, int colIndex, iGCellStyle cellStyle, iGCellStyle rowStyle, iGCellStyle colStyle,
    out bool isCurRow, out bool isCurCell, out bool isReadOnly) {
    // An empty current cell means no row counts as current.
    isCurRow = !fCurCell.IsEmpty && rowIndex == fCurCell.RowIndex; // used a few times
    isCurCell = isCurRow && colIndex == fCurCell.ColIndex;

    isReadOnly = fReadOnly || GetPropFromStyles_ReadOnly(cellStyle, rowStyle, colStyle);
}


///////////////////////////////////////////////////
} // igrid
} // namespace
