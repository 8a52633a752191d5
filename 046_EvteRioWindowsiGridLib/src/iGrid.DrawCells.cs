/*
 * Paints the grid's cell area and its row headers inside a given rectangle. It first walks the
 * frozen rows, then jumps to the first row in the viewport. For each visible row it steps through
 * the columns in drawing order and works out each cell's bounds from level indents, the tree
 * column, group rows, merged spans and row text, then its state and colours. It passes each cell
 * to DrawUniCellContents and adds grid lines, the row-mode focus rectangle and the row header.
 * GDI+ and GDI clip regions are narrowed for scrolled rows and columns and restored afterwards,
 * and the area below the last row can be filled with extended grid lines and empty row headers.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Security.Permissions;

namespace EvteRio.Windows.iGridLib
{
    public partial class iGrid : Control, ISupportInitialize
    {
        /// <summary>
        /// Paints the rectangle (x, y, width, height), but only rows and cells that intersect
        /// clipRectangle get their contents drawn. When RightToLeft is Yes the horizontal layout is
        /// mirrored: the row header sits on the right, and the running startX is a cell's right
        /// edge, which is decreased before each cell is placed. Every pen, brush and region created
        /// here is released at the end of the method, so any new early return after the setup must
        /// release them too.
        /// </summary>
        private void DrawCellsAndRowHdrs(Graphics g, int x, int y, int width, int height, Rectangle clipRectangle)
        {
            // Nothing can be painted into an empty rectangle or one that lies wholly outside the
            // clip rectangle.
            if (width <= 0 || height <= 0 ||
            !clipRectangle.IntersectsWith(new Rectangle(x, y, width, height))) return;
            // With no rows, only the extended grid lines could appear, so there is nothing to do
            // when they are switched off.
            if (fRowCount == 0 && fExtendGridLinesMode == iGExtendGridLinesMode.None) return;

            bool rightToLeft = this.RightToLeft == RightToLeft.Yes;
            IiGControlPaint cp = fCellControlPaintStyle.ControlPaint;

            // Position in fSelectedRows carried from row to row so each search can start where the
            // last one ended; Int32.MaxValue means no search has been made yet.
            int selRowNear = Int32.MaxValue;
            bool rowSelected = false;

            int minSelectableCol, maxSelectableCol;
            // Only column orders in this range count as part of a selected or current row in row
            // mode; the range also gates the level-area highlight and the focus rectangle.
            GetSelectableColsInRowMode(out minSelectableCol, out maxSelectableCol);
            bool mousePressedSelection = IsMousePressedSelection();
            int minSelRow = 0;
            int maxSelRow = 0;
            int minSelCol = 0;
            int maxSelCol = 0;
            Brush selRangeBehindBrush = null;
            // While the mouse drags a cell selection, the anchor in fMouseData and the drag end in
            // the iGSelectCellsData tag are normalised into min/max rows and column orders, so
            // dragging up or left gives the same range as dragging down or right.
            if (mousePressedSelection)
            {
                iGSelectCellsData selCellsData = (iGSelectCellsData)fMouseData.Tag;

                GetMinMax(selCellsData.EndRowIndex, fMouseData.RowIndex, out minSelRow, out maxSelRow);
                GetMinMax(selCellsData.EndColOrder, fMouseData.ColOrder, out minSelCol, out maxSelCol);

                Color selRangeColor;
                if (fRowMode)
                {
                    if (fSelRowsBackColor.IsEmpty)
                        selRangeColor = SelCellsBackColor;
                    else
                        selRangeColor = fSelRowsBackColor;
                }
                else
                    selRangeColor = SelCellsBackColor;

                // Alpha 50 out of 255 makes the overlay a light tint drawn over the cell
                // background, so the cell stays readable under it.
                selRangeColor = Color.FromArgb(50, selRangeColor.R, selRangeColor.G, selRangeColor.B);
                selRangeBehindBrush = new SolidBrush(selRangeColor);
            }

            // The mode is a flag set, so the right and bottom extensions are tested as separate
            // bits and may both be on.
            bool extendRightGridLine = (fExtendGridLinesMode & iGExtendGridLinesMode.Right) > 0;
            bool extendBottomGridLine = (fExtendGridLinesMode & iGExtendGridLinesMode.Bottom) > 0;

            // Each GridLineParams supplies a Visible flag, a Width, a Pen and the PenOffset and
            // PenExtra corrections used at every DrawLine below. Their pens are disposed at the
            // end of the method.
            GridLineParams vGridLinesParams = GetGridLineStyleParams(fVGridLinesStyle, iGOrientation.Vertical, true);
            GridLineParams vLastColGridLinesParams = GetGridLineStyleParams(fVLastColGridLineStyle, iGOrientation.Vertical, true);
            GridLineParams hGridLinesParams = GetGridLineStyleParams(fHGridLinesStyle, iGOrientation.Horizontal, true);
            GridLineParams hLastRowGridLinesParams = GetGridLineStyleParams(fHLastRowGridLineStyle, iGOrientation.Horizontal, true);
            GridLineParams hGroupRowsGridLinesParams = GetGridLineStyleParams(fGroupRowsGridLinesStyle, iGOrientation.Horizontal, true);
            GridLineParams vFrozenColsSeparatingLinesParams = GetGridLineStyleParams(fFrozenColsSeparatingLineStyle, iGOrientation.Vertical, true);
            GridLineParams hFrozenRowsSeparatingLinesParams = GetGridLineStyleParams(fFrozenRowsSeparatingLineStyle, iGOrientation.Horizontal, true);
            GridLineParams hExtendedGridLinesParams = GetGridLineStyleParams(fHExtendedGridLineStyle, iGOrientation.Horizontal, true);
            GridLineParams vExtendedGridLinesParams = GetGridLineStyleParams(fVExtendedGridLineStyle, iGOrientation.Vertical, true);

            // The row header takes the left edge, or the right edge in right-to-left mode; the
            // columns take the rest. Example: x = 0, width = 500 and a 40-pixel header gives
            // rowHdrX = 0 and colsX = 40 left to right, or rowHdrX = 460 and colsX = 0 right to
            // left, with colsWidth = 460 either way.
            int rowHdrOffsetX = fRowHeader.EffectiveWidth();
            int rowHdrX = rightToLeft ? x + width - rowHdrOffsetX : x;
            int colsX = rightToLeft ? x : x + rowHdrOffsetX;
            int colsY = y;
            int colsWidth = width - rowHdrOffsetX;
            int colsHeight = height;
            // colsY2 and colsXLimit are inclusive last-pixel coordinates, hence the -1;
            // comparisons below use > colsY2 or colsXLimit + 1 accordingly.
            int colsY2 = colsY + colsHeight - 1;
            int colsXLimit = colsX + colsWidth - 1;

            // Empty native regions that receive GetClipRgn results so the device context's
            // clipping can be put back later; both are freed with DeleteObject at the end.
            IntPtr gClipRectGdi2 = iGNativeMethods.CreateRectRgn(0, 0, 0, 0);
            Region gClipRectGdiPlus2 = null;
            IntPtr gClipRectGdiScrolled = iGNativeMethods.CreateRectRgn(0, 0, 0, 0);
            bool exClipRgnScrolledExisted = false;
            bool nonFrozenColsClipSet = false;

            // The previous GDI+ clip is kept so RestoreGdiPlusAndGdiClipRegions can put it back
            // after the rows are drawn; it is disposed at the end.
            Region gClipRectPrevious = g.Clip;
            SetClipRectGdiPlus(g, x, y, width, height);

            // GDI clipping is set on a device context taken from the Graphics. The Graphics cannot
            // be drawn on while the HDC is held, so it is released straight away. GetClipRgn
            // returns 1 only when the context already had a clip region, which decides how that
            // region is restored.
            IntPtr hdc = g.GetHdc();
            bool exClipRgnExisted = (iGNativeMethods.GetClipRgn(hdc, gClipRectGdi2) == 1);

            SetClipRectGdi(hdc, x, y, width, height);

            g.ReleaseHdc(hdc);

            // In row mode the focus rectangle of the current row is built up cell by cell: its X
            // is taken from the first selectable cell, and each further cell adds its width.
            int focusRectX = Int32.MinValue; // Int32.MinValue means not set yet
            int focusRectWidth = 0;
            bool focusRectInScrolledCols = false;
            // Cleared once the first non-frozen row is reached, so the one-time setup for the
            // scrolled rows runs exactly once.
            bool firstScrolledRow = true;

            int lastVisibleFrozenColOrder = GetLastVisibleFrozenColOrder();
            int lastVisibleFrozenRowIndex = GetLastVisibleFrozenRowIndex();

            // Each group object column adds one level indent in front of the tree column. Example:
            // 2 such columns with fLevelIndent = 16 give 32 pixels.
            int groupObjectColCount = GetGroupObjectColCount();
            int groupObjectColumnsLevelWidth = groupObjectColCount * fLevelIndent;

            int nextRowLevel = 0;
            // One brush slot per group level, indexed by level. Slots at or below the current
            // row's level are cleared on each row, and whatever is left in the array is disposed
            // at the end.
            SolidBrush[] levelBrushes = new SolidBrush[groupObjectColCount];
            bool isLevelAreaScrollableNoTreeCol = IsLevelAreaScrollableNoTreeCol();
            Size treeButtonFullSize = GetTreeButtonFullSize(cp);
            int treeButtonAreaWidth = GetTreeButtonAreaWidth(treeButtonFullSize);
            bool isGroupRowContentScrollable = IsGroupRowContentScrollable();

            int topMostContentAlignedLevel = -1;
            int rowTextEndColOrder = GetRowTextEndVisibleColOrder();
            bool rowTextDisplayed = IsRowTextDisplayed();
            bool igridEnabled = this.Enabled;
            bool drawAsFocused = GetDrawAsFocusedState();

            // When scroll bar opacity is exactly 1 the scroll bars hide what lies under them, so
            // the viewport used to fit contents excludes them; in right-to-left mode the vertical
            // bar is on the left. Example: colsX = 0, colsWidth = 460 and a 17-pixel bar give a
            // right-to-left viewport from 17 to 460.
            int vScrollBarWidth = GetVScrollBarWidth();
            int viewportLeft = colsX;
            if (fScrollBarOpacity == 1d && rightToLeft)
                viewportLeft += vScrollBarWidth;
            int viewportWidth = colsWidth;
            if (fScrollBarOpacity == 1d)
                viewportWidth -= vScrollBarWidth;
            int viewportRight = viewportLeft + viewportWidth;

            int viewportTop = colsY;
            int viewportBottom = viewportTop + colsHeight;
            if (fScrollBarOpacity == 1d)
                viewportBottom -= GetHScrollBarHeight();

            // Created only at the first scrolled row when tree lines are visible; each later row
            // updates it, and treeBranchData[rowLevel] gives the branch shape for that row.
            List<iGTreeBranchState> treeBranchData = null;
            int rowStartY = colsY;
            int nextRowIndex = 0;
            bool alternateRowBackFlag = false;
            // The loop starts at -1: that pass draws nothing and only looks ahead for the first
            // visible row and its level. Every pass then jumps to the precomputed nextRowIndex, so
            // hidden rows and rows scrolled above the viewport are never visited.
            for (int rowIndex = -1; rowIndex < fRowCount; rowIndex = nextRowIndex)
            {
                // The level was found by the look-ahead of the previous pass; frozen rows get
                // level 0.
                int rowLevel = nextRowLevel;
                int rowLevelIndent = rowLevel * fLevelIndent;
                bool rowIsAutoGroupRow;
                bool rowIsGroupRow;
                iGRowData rowData;
                if (rowIndex > -1)
                {
                    rowData = GetRowDataInternal(rowIndex);
                    rowIsAutoGroupRow = rowData.Type == iGRowType.AutoGroupRow;
                    rowIsGroupRow = rowIsAutoGroupRow ||
                    rowData.Type == iGRowType.ManualGroupRow;
                }
                else
                {
                    // The -1 pass has no row data; these defaults only keep the variables
                    // assigned.
                    rowData = default(iGRowData);
                    rowIsAutoGroupRow = false;
                    rowIsGroupRow = false;
                }

                // Find the next visible row and its level.
                nextRowIndex = rowIndex + 1;
                // Once the frozen rows are used up, the scan jumps to the first row in the
                // viewport, skipping rows scrolled out above it. Example: fFrozenRowCount = 2 and
                // fViewportFirstRowIndex = 10 make the row after 1 be 10. With no frozen rows the
                // jump happens straight from -1.
                while (true)
                {
                    if (nextRowIndex >= fRowCount)
                    {
                        nextRowLevel = 0;
                        break;
                    }
                    if (nextRowIndex == fFrozenRowCount)
                        nextRowIndex = fViewportFirstRowIndex;
                    iGRowData nextRowData = GetRowDataInternal(nextRowIndex);
                    if (IsRowVisibleInternal(nextRowData.Visible, nextRowData.VisibleParentExpanded))
                    {
                        if (nextRowIndex >= fFrozenRowCount) nextRowLevel = nextRowData.Level;
                        else nextRowLevel = 0;
                        break;
                    }
                    ++nextRowIndex;
                }

                if (rowIndex != -1)
                {
                    // Brushes for the current level and deeper belong to group rows that are no
                    // longer ancestors of this row, so they are cleared before this row's own
                    // brush is set.
                    for (int i = rowLevel; i < levelBrushes.Length; ++i)
                        levelBrushes[i] = null;

                    // An auto group row registers its level brush and becomes the deepest level
                    // whose content is aligned. A shallower or equal non-group row looks back for
                    // the nearest lower level that still has a brush. Example: aligned level 3 and
                    // a level-2 row make the search try level 1, then 0, ending at -1 if neither
                    // has a brush.
                    if (rowIsAutoGroupRow)
                    {
                        SetLevelBrush(rowIndex, 0, rowLevel, ref levelBrushes);
                        topMostContentAlignedLevel = rowLevel;
                    }
                    else if (topMostContentAlignedLevel >= rowLevel)
                    {
                        topMostContentAlignedLevel = rowLevel - 1;
                        for (; topMostContentAlignedLevel >= 0; --topMostContentAlignedLevel)
                        {
                            if (levelBrushes[topMostContentAlignedLevel] != null)
                                break;
                        }
                    }

                    if (firstScrolledRow && rowIndex >= fFrozenRowCount)
                    {
                        // The non-frozen rows must not be painted over the frozen ones.
                        if (rowStartY > colsY && IsScrollableVert())
                        {
                            // The scrolled rows get a clip that starts below the frozen rows.
                            // Example: y = 0, height = 300 and frozen rows ending at 50 give a
                            // clip 250 pixels high starting at 50. The new GDI+ clip is kept so it
                            // can be restored after each row's scrolled-column clip.
                            int scrolledRowsHeight = height - (rowStartY - y);
                            SetClipRectGdiPlus(g, x, rowStartY, width, scrolledRowsHeight);
                            gClipRectGdiPlus2 = g.Clip;

                            hdc = g.GetHdc();
                            SetClipRectGdi(hdc, x, rowStartY, width, scrolledRowsHeight);
                            exClipRgnScrolledExisted = (iGNativeMethods.GetClipRgn(hdc, gClipRectGdiScrolled) == 1);
                            g.ReleaseHdc(hdc);
                        }

                        // The first scrolled row may have its ancestor group rows scrolled out of
                        // view, so their level brushes and the aligned level are rebuilt here from
                        // the row itself.
                        FillLevelAreaBrushes(rowIndex, rowIsAutoGroupRow,
                        rowLevel, ref levelBrushes, ref topMostContentAlignedLevel);

                        if (fTreeLinesVisible)
                        {
                            treeBranchData = new List<iGTreeBranchState>();
                            FillTreeBranchData(treeBranchData, rowIndex, true, null);
                        }

                        // The first viewport row may be partly scrolled off. Starting it higher by
                        // the hidden height, under the clip set above, shows only its lower part.
                        // Example: a 20-pixel row with 8 hidden starts at 42 instead of 50 and
                        // shows 12 pixels.
                        rowStartY -= fViewportFirstRowHiddenHeight;

                        // The alternate colour depends on the count of visible rows above the
                        // viewport, so striping stays the same while scrolling. Example: 3 rows
                        // before gives true; the flag is then toggled after each row.
                        alternateRowBackFlag = fViewportFirstRowVisibleCountBefore % 2 == 1;

                        firstScrolledRow = false;
                    }
                    else if (treeBranchData != null)
                        FillTreeBranchData(treeBranchData, rowIndex, false, null);

                    int rowX = GetFirstColX(rightToLeft, colsX, colsWidth);
                    int startX = rowX;

                    int rowEndY = rowStartY + rowData.Height;

                    // Group rows, the row before one, and the last row get one bottom line drawn
                    // across the whole width after the columns; otherwise each cell draws its own
                    // line segment.
                    bool nextRowIsGroupRow = nextRowIndex < fRowCount &&
                    GetRowDataInternal(nextRowIndex).Type != iGRowType.Normal;
                    bool fullWidthBottomLine = rowIsGroupRow || !(nextRowIndex < fRowCount) || nextRowIsGroupRow;

                    int hGridLinePriority;
                    GridLineParams hGridLineParams;
                    if (rowIndex == lastVisibleFrozenRowIndex)
                    {
                        hGridLinePriority = 2;
                        hGridLineParams = hFrozenRowsSeparatingLinesParams;
                    }
                    else if (rowIsGroupRow || nextRowIsGroupRow)
                    {
                        hGridLinePriority = 1;
                        hGridLineParams = hGroupRowsGridLinesParams;
                    }
                    else if (rowIndex == fLastVisibleRowIndex)
                    {
                        hGridLinePriority = 3;
                        hGridLineParams = hLastRowGridLinesParams;
                    }
                    else
                    {
                        hGridLinePriority = 1;
                        hGridLineParams = hGridLinesParams;
                    }
                    bool hGridLineVisible = hGridLineParams.Visible;

                    // Rows outside the clip rectangle are not painted but still pass through the
                    // position and alternate-colour updates at the end of the pass.
                    if (clipRectangle.Bottom >= rowStartY && clipRectangle.Top < rowEndY)
                    {
                        if (fSelectedRows.Count > 0)
                        {
                            // A failed IndexOf (-1) is turned back into 0 here, so the next search
                            // restarts from the beginning of the list. A found position k becomes
                            // the starting point for the next row's search.
                            if (selRowNear < 0) selRowNear = ~selRowNear;
                            if (selRowNear == Int32.MaxValue)
                                selRowNear = fSelectedRows.IndexOf(rowIndex);
                            else if (selRowNear == fSelectedRows.Count)
                                selRowNear = ~selRowNear;
                            else
                                selRowNear = fSelectedRows.IndexOf(rowIndex, selRowNear);

                            rowSelected = selRowNear >= 0;
                        }

                        // The row text cell lies below the AboveRowText columns. Its X and Y come
                        // from the first such column at or after fRowTextStartColNear, and its
                        // width is the sum of those columns; it is drawn when the RowText column
                        // comes up.
                        int rowTextCellX = Int32.MinValue;
                        int rowTextCellWidth = 0;
                        int rowTextCellY = 0;
                        bool treeColFound = false;
                        bool levelAreaDrawn = false;
                        int levelWidthAdjust = 0;
                        bool firstVisibleCol = true;
                        bool beforeSelectableCols = true;

                        // Drawing order may differ from column order. drawColOrder can jump ahead
                        // past merged columns, and a group row uses only the first pass, which
                        // always reads column order 0.
                        for (int drawColOrder = 0; drawColOrder < fColCount; ++drawColOrder)
                        {
                            int colOrder;
                            if (rowIsGroupRow)
                                colOrder = 0;
                            else
                                colOrder = DrawColOrderToColOrder(drawColOrder);

                            int colIndex = fColIdxFromOrd[colOrder];
                            iGColData colData = fColDatas[colIndex];

                            bool isTreeCol;
                            // Without an explicit tree column, the first column that passes the
                            // visibility check acts as the tree column, because treeColFound is
                            // set only after that check.
                            if (IsTreeColSpecified())
                                isTreeCol = IsTreeCol(colIndex);
                            else
                                isTreeCol = !treeColFound;

                            iGTreeButtonState treeButtonState;
                            if (isTreeCol || rowIsGroupRow)
                                treeButtonState = rowData.TreeButton;
                            else
                                treeButtonState = iGTreeButtonState.Absent;

                            iGColDisposition colDisposition;
                            if (!rowIsGroupRow)
                                colDisposition = GetColDisposition(colOrder, rowTextDisplayed);
                            else
                                colDisposition = iGColDisposition.Normal;

                            iGCellData cellData = GetCellDataInternal(rowIndex, colIndex);

                            // Whether to draw a horizontal grid line below the current cell.
                            bool cellHGridLineVisible;
                            GridLineParams cellHGridLineParams = null;
                            int cellHGridLineWidth = 0;
                            int cellHGridLinePriority = 0;

                            // A cell above the row text that is shorter than the row gets an
                            // ordinary grid line between it and the row text, but only when both
                            // ordinary horizontal and vertical lines are on.
                            if (colDisposition == iGColDisposition.AboveRowText &&
                                rowData.NormalCellHeight < rowData.Height)
                            {
                                cellHGridLineVisible = hGridLinesParams.Visible && vGridLinesParams.Visible;
                                cellHGridLineParams = hGridLinesParams;
                                cellHGridLineWidth = hGridLinesParams.Width;
                                cellHGridLinePriority = 1;
                            }
                            else
                            {
                                cellHGridLineVisible = hGridLineVisible;
                                if (hGridLineVisible)
                                {
                                    cellHGridLineParams = hGridLineParams;
                                    cellHGridLineWidth = hGridLineParams.Width;
                                    cellHGridLinePriority = hGridLinePriority;
                                }
                            }

                            int cellX, cellY, cellHeight, cellWidth;
                            bool paintCell = true;
                            int spanWidthDelta = 0;
                            int spanHeightDelta = 0;
                            int cellYOffset = 0;
                            int rootRowDelta = 0;
                            int rootColDelta = 0;
                            int colsToSkip = 0;
                            bool isRowTextStartCol;
                            bool cellAlternateFlag = alternateRowBackFlag;

                            // Example: a row 40 high with NormalCellHeight 20 gives a row text
                            // cell 20 high, placed 20 pixels below the row top and as wide as the
                            // columns above it.
                            if (colDisposition == iGColDisposition.RowText)
                            {
                                // The row text cell spans the columns placed above it.
                                isRowTextStartCol = false;
                                cellX = rowTextCellX;
                                if (rightToLeft) cellX -= rowTextCellWidth;
                                cellY = rowTextCellY;
                                cellWidth = rowTextCellWidth;
                                cellHeight = rowData.Height - rowData.NormalCellHeight;
                            }
                            else
                            {
                                isRowTextStartCol =
                                colDisposition == iGColDisposition.AboveRowText &&
                                colOrder >= fRowTextStartColNear && rowTextCellX == Int32.MinValue;

                                // The level area of a selected row is highlighted only if the
                                // column lies in the selectable range and selected cells are
                                // highlighted at all.
                                bool levelAreaSelected = rowSelected && rowData.Selectable &&
                                fHighlightSelCells && colOrder >= minSelectableCol &&
                                !(colOrder > maxSelectableCol);

                                if (!rowIsGroupRow)
                                {
                                    // At the first non-frozen column, scrolled columns get their
                                    // own clip so they cannot paint over the frozen ones, and
                                    // startX moves by the horizontal scroll offset. The clip is
                                    // undone after the row.
                                    if (colOrder == fFrozenColCount)
                                    {
                                        if (IsScrollableHorz())
                                        {
                                            SetNonFrozenColsClipRect(g, startX, colsX, colsY,
                                            colsWidth, colsHeight, rightToLeft);
                                            nonFrozenColsClipSet = true;
                                        }

                                        startX = GetScrolledX(startX, rightToLeft);
                                    }

                                    // Skipping with continue also skips the startX advance at the
                                    // bottom of the loop, so hidden and auxiliary columns take up
                                    // no width.
                                    if (colDisposition == iGColDisposition.Auxiliary ||
                                        !IsColVisible(colData.Visible, colData.ShowWhenGrouped, colIndex))
                                    {
                                        // Skip non-visible columns.
                                        continue;
                                    }

                                    // The level area is drawn once per row, at the tree column,
                                    // and only for scrolled rows below top level. It spans the
                                    // column plus all group-object indents.
                                    if (!levelAreaDrawn && isTreeCol)
                                    {
                                        if (rowIndex >= fFrozenRowCount && rowLevel > 0)
                                        {
                                            int levelAreaWidth = colData.Width + groupObjectColumnsLevelWidth;
                                            int levelAreaX = startX;

                                            if (rightToLeft) levelAreaX -= levelAreaWidth;

                                            DrawLevelArea(g, rowIndex, rowLevel, nextRowLevel, false,
                                            firstVisibleCol, beforeSelectableCols && !(colOrder < minSelectableCol),
                                            colDisposition == iGColDisposition.AboveRowText,
                                            isRowTextStartCol, levelAreaX, levelAreaWidth,
                                            rowStartY, rowData.Height, rowData.NormalCellHeight,
                                            cellData.Style, rowData.CellStyle, colData.CellStyle,
                                            levelAreaSelected, drawAsFocused, levelBrushes,
                                            cellHGridLineVisible, cellHGridLineWidth,
                                            hGroupRowsGridLinesParams, rightToLeft, treeBranchData,
                                            alternateRowBackFlag, !alternateRowBackFlag);
                                        }
                                        levelAreaDrawn = true;
                                    }

                                    // The tree column is widened by the group-object indents and
                                    // pushed in by the row's own indent. Example: width 100, two
                                    // group columns, indent 16: level 1 starts 16 pixels in and is
                                    // 116 wide; level 3 starts 48 in and is 84 wide.
                                    cellWidth = colData.Width;
                                    if (isTreeCol)
                                    {
                                        if (rowIndex >= fFrozenRowCount)
                                        {
                                            if (rowLevel > 0)
                                            {
                                                if (rightToLeft)
                                                    startX -= rowLevelIndent;
                                                else
                                                    startX += rowLevelIndent;
                                            }

                                            cellWidth += groupObjectColumnsLevelWidth - rowLevelIndent;

                                            // For levels deeper than the group columns, the width
                                            // plus the unaligned levels may come out negative.
                                            // That negative value is kept in levelWidthAdjust and
                                            // later shortens the level-indent gap of the bottom
                                            // line.
                                            if (rowLevel > groupObjectColCount)
                                            {
                                                int addAlignedLevels;

                                                if (rowLevel <= topMostContentAlignedLevel)
                                                    addAlignedLevels = topMostContentAlignedLevel - rowLevel;
                                                else
                                                    addAlignedLevels = rowLevel - (topMostContentAlignedLevel + 1);

                                                if (cellWidth + addAlignedLevels * fLevelIndent < 0)
                                                    levelWidthAdjust = cellWidth + addAlignedLevels * fLevelIndent;
                                            }
                                        }
                                        else
                                            cellWidth += groupObjectColumnsLevelWidth;

                                        treeColFound = true;
                                    }
                                }
                                else
                                {
                                    // A group row occupies the whole width of the visible columns.
                                    if (rowLevel > 0)
                                    {
                                        // A group row's level area either scrolls with the columns
                                        // or stays fixed and is sized by
                                        // GetGroupRowWidthWhenLevelAreaIsFrozen.
                                        int levelAreaX = startX;
                                        int levelAreaWidth = fVisibleColsWidthPlusGroupObjectLevelArea;
                                        if (isLevelAreaScrollableNoTreeCol)
                                        {
                                            levelAreaX = GetScrolledX(levelAreaX, rightToLeft);
                                            if (rightToLeft) levelAreaX -= levelAreaWidth;
                                        }
                                        else
                                        {
                                            levelAreaWidth = GetGroupRowWidthWhenLevelAreaIsFrozen(levelAreaX,
                                                levelAreaWidth, rightToLeft);

                                            if (rightToLeft) levelAreaX -= levelAreaWidth;

                                            // Non-scrollable group content is trimmed so it does
                                            // not run under the vertical scroll bar. Example, left
                                            // to right: colsX = 40, colsWidth = 460, bar 17 and an
                                            // area from 40 that is 600 wide give an overflow of
                                            // 157 and a width of 443.
                                            if (!isGroupRowContentScrollable)
                                            {
                                                int overflow;
                                                if (rightToLeft)
                                                {
                                                    overflow = colsX + vScrollBarWidth - levelAreaX;
                                                    if (overflow > 0)
                                                    {
                                                        levelAreaX = colsX + vScrollBarWidth;
                                                        levelAreaWidth -= overflow;
                                                    }
                                                }
                                                else
                                                {
                                                    overflow = levelAreaX + levelAreaWidth -
                                                    (colsX + colsWidth - vScrollBarWidth);
                                                    if (overflow > 0)
                                                    {
                                                        levelAreaWidth -= overflow;
                                                    }
                                                }
                                            }
                                        }
                                        DrawLevelArea(g, rowIndex, rowLevel, nextRowLevel, true, true, true, false, false,
                                        levelAreaX, levelAreaWidth, rowStartY, rowData.Height,
                                        rowData.NormalCellHeight, null, rowData.CellStyle, null,
                                        levelAreaSelected, drawAsFocused, levelBrushes, cellHGridLineVisible,
                                        cellHGridLineWidth, hGroupRowsGridLinesParams, rightToLeft, treeBranchData,
                                        false, false);
                                    }

                                    // The group row cell covers every visible column plus the
                                    // group level area, minus its own indent.
                                    cellWidth = fVisibleColsWidthPlusGroupObjectLevelArea;

                                    if (rowLevel > 0)
                                    {
                                        if (rightToLeft)
                                        {
                                            rowX -= rowLevelIndent;
                                            startX -= rowLevelIndent;
                                        }
                                        else
                                        {
                                            rowX += rowLevelIndent;
                                            startX += rowLevelIndent;
                                        }

                                        cellWidth -= rowLevelIndent;
                                    }

                                    // Scrollable group rows move with the horizontal scroll bar;
                                    // otherwise the width is fitted to the frozen layout.
                                    if (isLevelAreaScrollableNoTreeCol)
                                    {
                                        if (rightToLeft)
                                            startX += fHScrollBar.Value;
                                        else
                                            startX -= fHScrollBar.Value;
                                    }
                                    else
                                        cellWidth = GetGroupRowWidthWhenLevelAreaIsFrozen(startX, cellWidth, rightToLeft);
                                }

                                // Root cells store spans of 1 or more. Other covered cells store
                                // non-positive offsets back to their root: the root is at rowIndex
                                // + SpanRows and colOrder + SpanCols. Example: SpanRows = -2 and
                                // SpanCols = -1 at row 5, column order 3 point to a root at row 3,
                                // column order 2.
                                if (!rowIsGroupRow && fMergedCellCountAll > 0)
                                {
                                    if (cellData.SpanCols >= 1 && cellData.SpanRows >= 1)
                                    {
                                        // Root of a merged cell or an ordinary cell.
                                        paintCell = true;

                                        if (cellData.SpanCols > 1)
                                        {
                                            spanWidthDelta = MergedCellExpandWidthDelta(
                                            colOrder, cellData.SpanCols);

                                            colsToSkip = cellData.SpanCols - 1;
                                        }
                                        if (cellData.SpanRows > 1)
                                            spanHeightDelta = MergedCellExpandHeightDelta(
                                            rowIndex, cellData.SpanRows);
                                    }
                                    else
                                    {
                                        // A non-root cell; the merged cell is painted here only
                                        // if its root is not painted elsewhere.
                                        bool rootDrawnElsewhere = false;

                                        // The root row lies above the first viewport row. If this
                                        // is not the first displayed scrolled row, an earlier
                                        // displayed row already drew the merged cell. Otherwise
                                        // the heights of the visible rows from the root down are
                                        // added, so the cell is drawn from the root's top, partly
                                        // above the clip.
                                        if (rowIndex + cellData.SpanRows < fViewportFirstRowIndex)
                                        {
                                            if (rowIndex > fViewportFirstRowIndex)
                                            {
                                                rootDrawnElsewhere = true;
                                            }
                                            else
                                            {
                                                for (int r = rowIndex + cellData.SpanRows; r < rowIndex; ++r)
                                                {
                                                    if (IsRowVisibleInternal(r))
                                                    {
                                                        iGRowData spanRowData = GetRowDataInternal(r);
                                                        if (IsRowVisibleInternal(spanRowData.Visible, spanRowData.VisibleParentExpanded))
                                                        {
                                                            cellYOffset -= spanRowData.Height;
                                                            spanHeightDelta += spanRowData.Height;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // If any row between the root and this one is visible,
                                            // that row (or the root itself) draws the merged cell,
                                            // so this row does not.
                                            for (int r = rowIndex + cellData.SpanRows; r < rowIndex; ++r)
                                            {
                                                if (IsRowVisibleInternal(r))
                                                {
                                                    rootDrawnElsewhere = true;
                                                    break;
                                                }
                                            }
                                        }

                                        // Likewise, a visible column between the root's column and
                                        // this one means the merged cell is drawn further toward
                                        // the start of the row.
                                        if (!rootDrawnElsewhere)
                                        {
                                            for (int c = colOrder + cellData.SpanCols; c < colOrder; ++c)
                                            {
                                                if (IsColVisible(fColIdxFromOrd[c]))
                                                {
                                                    rootDrawnElsewhere = true;
                                                    break;
                                                }
                                            }
                                        }

                                        if (rootDrawnElsewhere)
                                        {
                                            paintCell = false;
                                        }
                                        else
                                        {
                                            paintCell = true;

                                            // This cell stands in for its root: data comes from
                                            // the root, and the spans are recounted from here.
                                            // Example: a root at column order 2 spanning 4
                                            // columns, reached at column order 4, gives
                                            // spanColsFromHere = 2 + 4 - 4 = 2, so 1 column is
                                            // skipped.
                                            rootColDelta = cellData.SpanCols;
                                            rootRowDelta = cellData.SpanRows;

                                            int rootColOrder = colOrder + cellData.SpanCols;
                                            int rootRowIndex = rowIndex + cellData.SpanRows;
                                            cellData = GetCellDataInternal(rootRowIndex, fColIdxFromOrd[rootColOrder]);

                                            int spanColsFromHere = rootColOrder + cellData.SpanCols - colOrder;
                                            int spanRowsFromHere = rootRowIndex + cellData.SpanRows - rowIndex;

                                            spanWidthDelta += MergedCellExpandWidthDelta(colOrder, spanColsFromHere);
                                            spanHeightDelta += MergedCellExpandHeightDelta(rowIndex, spanRowsFromHere);

                                            colsToSkip = spanColsFromHere - 1;

                                            // The alternate flag is flipped once for each visible
                                            // row between the root and this one, so the merged
                                            // cell gets the root row's stripe colour.
                                            for (int r = rowIndex - 1; r >= rootRowIndex; r--)
                                            {
                                                if (IsRowVisibleInternal(r)) cellAlternateFlag = !cellAlternateFlag;
                                            }
                                        }
                                    }
                                }

                                cellWidth += spanWidthDelta;

                                // In row mode the focus rectangle of the current row starts at the
                                // first cell in the selectable range and grows by each drawn
                                // cell's width, spans included.
                                if (fRowMode && fCurCell.RowIndex == rowIndex &&
                                colOrder >= minSelectableCol && colOrder <= maxSelectableCol)
                                {
                                    // Levels between the deepest aligned level and the row's own
                                    // level. Example: row level 3, aligned level 0 and indent 16
                                    // give 2 × 16 = 32 pixels.
                                    int unalignedLevelsWidth = (rowLevel - topMostContentAlignedLevel - 1) * fLevelIndent;

                                    if (focusRectX == Int32.MinValue)
                                    {
                                        focusRectX = startX;

                                        focusRectInScrolledCols = colOrder >= fFrozenColCount;
                                        if (!rowIsAutoGroupRow && unalignedLevelsWidth > 0)
                                        {
                                            if (isTreeCol && fColorizeRowLevelIndent)
                                            {
                                                if (rightToLeft) focusRectX += unalignedLevelsWidth;
                                                else focusRectX -= unalignedLevelsWidth;
                                            }
                                        }
                                    }

                                    if (isTreeCol)
                                    {
                                        if (fColorizeRowLevelIndent || !beforeSelectableCols)
                                        {
                                            if (!rowIsAutoGroupRow && unalignedLevelsWidth > 0)
                                                focusRectWidth += unalignedLevelsWidth;
                                        }
                                    }

                                    focusRectWidth += cellWidth;
                                }

                                // AboveRowText cells are no taller than NormalCellHeight, capped
                                // by the row height. Their widths add up to the row text width,
                                // where the tree column counts only its own column width, not its
                                // indents.
                                if (colDisposition == iGColDisposition.AboveRowText)
                                {
                                    if (rowData.NormalCellHeight <= rowData.Height)
                                    {
                                        cellHeight = rowData.NormalCellHeight;
                                    }
                                    else
                                    {
                                        cellHeight = rowData.Height;
                                    }
                                    if (isTreeCol && !isRowTextStartCol)
                                        rowTextCellWidth += colData.Width;
                                    else if (cellWidth > 0)
                                        rowTextCellWidth += cellWidth;
                                    if (isRowTextStartCol)
                                    {
                                        rowTextCellX = startX;
                                        // A negative width, which a deep tree level can cause,
                                        // moves the row text start by that amount: left in
                                        // left-to-right mode, right in right-to-left mode.
                                        if (cellWidth < 0)
                                        {
                                            if (rightToLeft) rowTextCellX -= cellWidth;
                                            else rowTextCellX += cellWidth;
                                        }
                                        rowTextCellY = rowStartY + cellHeight;
                                    }
                                }
                                else
                                {
                                    cellHeight = rowData.Height;
                                }

                                cellHeight += spanHeightDelta;

                                // In right-to-left mode startX is the cell's right edge, so the
                                // width is subtracted first to get the left edge in cellX.
                                if (rightToLeft)
                                    startX -= cellWidth;
                                cellX = startX;
                                cellY = rowStartY + cellYOffset;
                                firstVisibleCol = false;
                                if (colOrder >= minSelectableCol) beforeSelectableCols = false;
                            }

                            // Only the horizontal overlap is checked here; the vertical test was
                            // made once for the whole row.
                            bool needToPaintCell = clipRectangle.Right > cellX &&
                            clipRectangle.X < cellX + cellWidth;

                            bool sizeOk = cellHeight > 0 && cellWidth > 0;

                            if (needToPaintCell && sizeOk && paintCell)
                            {
                                // When this cell stands in for a merged root, the drawn row and
                                // column are the root's. State, selection and formatting are
                                // looked up for the root.
                                int drawRowIndex = rowIndex + rootRowDelta;
                                int drawColOrderSpan = colOrder + rootColDelta;
                                int drawColIndex = fColIdxFromOrd[drawColOrderSpan];
                                iGrid.iGCellKindAsMerged cellKind = GetCellKindAsMerged(drawRowIndex, drawColIndex);

                                // The last column, or a group row, row text or merged span
                                // reaching it, uses the last-column line style instead of the
                                // ordinary one.
                                bool isLastCol;
                                if (drawColIndex == fLastVisibleColIndex || rowIsGroupRow)
                                {
                                    isLastCol = true;
                                }
                                else if (colDisposition == iGColDisposition.RowText &&
                                fColIdxFromOrd[rowTextEndColOrder] == fLastVisibleColIndex)
                                {
                                    isLastCol = true;
                                }
                                else if (cellData.SpanCols > 1)
                                {
                                    isLastCol =
                                    fColIdxFromOrd[drawColOrderSpan + cellData.SpanCols - 1] >= fLastVisibleColIndex;
                                }
                                else
                                {
                                    isLastCol = false;
                                }

                                bool isLastFrozenCol = drawColOrderSpan == lastVisibleFrozenColOrder ||
                                cellData.SpanCols > 1 && drawColOrderSpan + cellData.SpanCols - 1 == lastVisibleFrozenColOrder;

                                bool vGridLineVisible;
                                int vGridLineWidth;
                                GetColVGridLineWidthAndVisible(isLastCol, isLastFrozenCol,
                                vLastColGridLinesParams.Visible, vFrozenColsSeparatingLinesParams.Visible,
                                vGridLinesParams.Visible, out vGridLineVisible, out vGridLineWidth);

                                // The content area excludes the grid line pixels at the bottom and
                                // at the far side. In right-to-left mode the vertical line is on
                                // the left, so the content moves right by the line width.
                                int cellHeight2 = cellHeight - cellHGridLineWidth;
                                int cellWidth2 = cellWidth - vGridLineWidth;
                                int cellX2 = cellX;
                                if (rightToLeft)
                                {
                                    cellX2 += vGridLineWidth;
                                }

                                bool cellEnabled = igridEnabled && GetPropFromStyles_Enabled(cellData.Style,
                                rowData.CellStyle, colData.CellStyle);

                                bool cellReadOnly = fReadOnly ||
                                GetPropFromStyles_ReadOnly(cellData.Style, rowData.CellStyle,
                                colData.CellStyle);

                                // Disabled overrides everything. Otherwise only the cell under the
                                // mouse takes the mouse state. A press with a button other than
                                // left shows as hot, and hot falls back to normal when hot
                                // tracking is off or a drop-down is active.
                                iGControlState cellState;
                                if (!cellEnabled)
                                {
                                    cellState = iGControlState.Disabled;
                                }
                                else if (!fMouseData.IsEmpty && fMouseData.Area == iGMouseArea.Cells &&
                                fMouseData.RowIndex == drawRowIndex &&
                                fMouseData.ColOrder == drawColOrderSpan)
                                {
                                    cellState = fMouseData.State;
                                    if (fMouseData.State == iGControlState.Pressed && fMouseData.MouseButton !=
                                    MouseButtons.Left) cellState = iGControlState.Hot;

                                    if ((!fHotTracking || IsCellDropDownActive()) &&
                                    cellState == iGControlState.Hot) cellState = iGControlState.Normal;
                                }
                                else cellState = iGControlState.Normal;

                                bool curRow = drawRowIndex == fCurCell.RowIndex;
                                bool curCell = curRow && drawColIndex == fCurCell.ColIndex;

                                bool cellInTextEdit = IsCellInTextEdit(drawRowIndex, drawColIndex);
                                // The current cell is not marked while it is being text-edited. In
                                // row mode it is marked only in group rows or when
                                // fRowModeHasCurCell is set.
                                bool drawCurCell = curCell && !cellInTextEdit && (!fRowMode || IsGroupRow(rowData)
                                || fRowModeHasCurCell);

                                bool cellSelected = false;
                                bool cellTargetForSelectionRange = false;
                                // In cell mode a cell is in the drag range if its area, including
                                // a merged root's full span, intersects the range. MergedNonRoot
                                // never qualifies.
                                if (!fRowMode)
                                {
                                    cellSelected = GetCellSelectedInternal(drawRowIndex, drawColIndex);

                                    if (mousePressedSelection)
                                    {
                                        switch (cellKind)
                                        {
                                            case iGrid.iGCellKindAsMerged.MergedNonRoot:
                                                break;

                                            case iGrid.iGCellKindAsMerged.Normal:
                                                cellTargetForSelectionRange = DoTwoCellRangesIntersect(minSelRow, minSelCol,
                                                maxSelRow, maxSelCol, drawRowIndex, drawColOrderSpan,
                                                drawRowIndex, drawColOrderSpan);
                                                break;

                                            case iGrid.iGCellKindAsMerged.MergedRoot:
                                                iGCellData rootCellData = GetCellDataInternal(drawRowIndex,
                                                drawColIndex);

                                                cellTargetForSelectionRange =
                                                DoTwoCellRangesIntersect(minSelRow, minSelCol, maxSelRow, maxSelCol,
                                                drawRowIndex, drawColOrderSpan,
                                                drawRowIndex + rootCellData.SpanRows - 1,
                                                drawColOrderSpan + rootCellData.SpanCols - 1);
                                                break;
                                        }
                                    }
                                }
                                else if (mousePressedSelection && !rowIsGroupRow)
                                {
                                    // In row mode only rows are compared, and a merged cell's
                                    // extra rows count too, so a merged cell touching the range is
                                    // tinted.
                                    cellTargetForSelectionRange = minSelRow <= drawRowIndex + cellData.SpanRows - 1 &&
                                    !(drawRowIndex > maxSelRow);
                                }

                                bool cellSelectable;
                                if (fRowMode)
                                    cellSelectable = false;
                                else
                                    cellSelectable = GetPropFromStyles_Selectable(cellData.Style, rowData.CellStyle,
                                    colData.CellStyle) && colData.IncludeInSelect;

                                // Row text cells and group rows always take part in row
                                // highlighting; other cells only inside the selectable column
                                // range.
                                bool rowSelectable = (rowData.Selectable && drawColOrderSpan >= minSelectableCol &&
                                drawColOrderSpan <= maxSelectableCol) || colDisposition == iGColDisposition.RowText ||
                                rowIsGroupRow;

                                bool cellHighlighted = cellSelected && cellSelectable && fHighlightSelCells && !cellInTextEdit;

                                bool mergedRowSelected = false;
                                // In row mode a vertically merged root is highlighted when any row
                                // it spans is selected, not only its own.
                                if (fRowMode && fMergedCellCountVert > 0 && fSelectedRows.Count > 0 &&
                                cellKind == iGrid.iGCellKindAsMerged.MergedRoot)
                                {
                                    for (int r = drawRowIndex; r < drawRowIndex + cellData.SpanRows; ++r)
                                    {
                                        if (fSelectedRows.Contains(r))
                                        {
                                            mergedRowSelected = true;
                                            break;
                                        }
                                    }
                                }

                                bool rowHighlighted = (rowSelected || mergedRowSelected) &&
                                rowSelectable && fHighlightSelCells && !cellInTextEdit;

                                bool inSelRange;
                                if (fRowMode)
                                    inSelRange = rowSelectable && cellTargetForSelectionRange;
                                else
                                    inSelRange = cellSelectable && cellTargetForSelectionRange;

                                int contentX, contentWidth;
                                // Group row content may be narrowed to the frozen layout and kept
                                // out from under the vertical scroll bar, mirrored for right to
                                // left. Other cells use the content area as is.
                                if (rowIsGroupRow)
                                {
                                    int overflow;

                                    if (rightToLeft)
                                    {
                                        if (isLevelAreaScrollableNoTreeCol && !fScrollGroupRows && !fTreeLinesVisible)
                                        {
                                            contentWidth = GetGroupRowWidthWhenLevelAreaIsFrozen(rowX,
                                            cellWidth, rightToLeft) - vGridLineWidth;

                                            contentX = rowX - contentWidth;
                                        }
                                        else
                                        {
                                            contentX = cellX2;
                                            contentWidth = cellWidth2;
                                        }

                                        if (!isGroupRowContentScrollable)
                                        {
                                            overflow = colsX + vScrollBarWidth - contentX;
                                            if (overflow > 0)
                                            {
                                                contentX = colsX + vScrollBarWidth;
                                                contentWidth -= overflow;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (isLevelAreaScrollableNoTreeCol && !fScrollGroupRows && !fTreeLinesVisible)
                                        {
                                            contentX = rowX;
                                            contentWidth = GetGroupRowWidthWhenLevelAreaIsFrozen(rowX,
                                            cellWidth, rightToLeft) - vGridLineWidth;
                                        }
                                        else
                                        {
                                            contentX = cellX2;
                                            contentWidth = cellWidth2;
                                        }

                                        if (!isGroupRowContentScrollable)
                                        {
                                            overflow = contentX + contentWidth - (colsX + colsWidth -
                                            vScrollBarWidth);
                                            if (overflow > 0)
                                            {
                                                contentWidth -= overflow;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    contentX = cellX2;
                                    contentWidth = cellWidth2;
                                }

                                int bgX, bgY, bgWidth, bgHeight;
                                // A grid line that has width but is not visible leaves its pixels
                                // to the background, so no unpainted gap appears where the line
                                // would be.
                                if (vGridLineWidth > 0 && !vGridLineVisible)
                                {
                                    bgX = cellX;
                                    bgWidth = cellWidth;
                                }
                                else
                                {
                                    bgX = cellX2;
                                    bgWidth = cellWidth2;
                                }
                                bgY = cellY;
                                if (cellHGridLineWidth > 0 && !cellHGridLineVisible)
                                    bgHeight = cellHeight;
                                else
                                    bgHeight = cellHeight2;

                                Color cellBackColor, cellForeColor;
                                Font cellFont;
                                GetUniCellFormattingNoSelected(iGGridSection.Cells, drawRowIndex, drawColIndex,
                                cellData.Style, rowData.CellStyle, colData.CellStyle, cellState,
                                cellAlternateFlag && !rowIsGroupRow, !cellAlternateFlag && !rowIsGroupRow,
                                cellHighlighted, rowHighlighted, out cellBackColor, out cellForeColor, out cellFont);
                                AdjustCellForeColorWithSelColors(ref cellForeColor, drawCurCell, cellHighlighted,
                                rowHighlighted, cellEnabled, drawAsFocused);

                                // Group rows get no branch shape when a tree column is specified;
                                // otherwise the row's level picks its entry in treeBranchData.
                                iGTreeBranchState treeBranchState;
                                if (!rowIsGroupRow || !IsTreeColSpecified())
                                    treeBranchState = treeBranchData == null ? iGTreeBranchState.None : treeBranchData[rowLevel];
                                else
                                    treeBranchState = iGTreeBranchState.None;

                                int boundsX = contentX;
                                int boundsY = cellY;
                                int boundsWidth = contentWidth;
                                int boundsHeight = cellHeight2;

                                // Keep the cell contents within the visible part of the viewport if requested.
                                iGCellFitContentsInViewport fitContents = GetPropFromStyles_FitContentsInViewport(
                                cellData.Style, rowData.CellStyle, colData.CellStyle);
                                // Content is clipped to the viewport so it stays visible when the
                                // cell is partly scrolled off. Example: boundsX = 20, width 100
                                // and viewportLeft = 40 give a 80-pixel-wide area starting at 40.
                                if ((fitContents & iGCellFitContentsInViewport.Horizontally) != 0)
                                {
                                    if (boundsX < viewportLeft)
                                    {
                                        boundsWidth -= viewportLeft - boundsX;
                                        boundsX = viewportLeft;
                                    }
                                    if (boundsX + boundsWidth > viewportRight)
                                        boundsWidth = viewportRight - boundsX;
                                }
                                if ((fitContents & iGCellFitContentsInViewport.Vertically) != 0)
                                {
                                    if (boundsY < viewportTop)
                                    {
                                        boundsHeight -= viewportTop - boundsY;
                                        boundsY = viewportTop;
                                    }
                                    if (boundsY + boundsHeight > viewportBottom)
                                        boundsHeight = viewportBottom - boundsY;
                                }

                                bool singleClickEdit = GetPropFromStyles_SingleClickEdit(cellData.Style,
                                rowData.CellStyle, colData.CellStyle);

                                DrawUniCellContents(iGGridSection.Cells, g, cp, drawRowIndex,
                                drawColIndex, boundsX, boundsY, boundsWidth, boundsHeight, true,
                                bgX, bgY, bgWidth, bgHeight, cellData.Value,
                                cellData.AuxValue, cellData.ImageIndex,
                                cellData.Style, rowData.CellStyle, colData.CellStyle,
                                curCell, curRow, drawCurCell, cellHighlighted, rowHighlighted,
                                cellState, cellReadOnly, singleClickEdit, drawAsFocused,
                                rowData.Type, treeButtonState, rowData.Expanded,
                                treeButtonFullSize, treeButtonAreaWidth, treeBranchState, null,
                                true, true, false, cellBackColor, cellForeColor, cellFont,
                                null, iGSortOrder.None, -1, false, false, false);

                                // In printer mode the font is disposed after each cell.
                                if (fAdjustDrawingForPrinter && cellFont != null) cellFont.Dispose();

                                // Fill the level indent under an expanded group row with the level colour.
                                if (rowIsAutoGroupRow && nextRowLevel > rowLevel &&
                                (GetPropFromStyles_CustomDrawFlags(cellData.Style, rowData.CellStyle,
                                colData.CellStyle) & iGCustomDrawFlags.Background) == 0)
                                {
                                    // Under an expanded auto group row, the bottom strip left
                                    // between bgHeight and cellHeight, one indent wide, is filled
                                    // with the level colour. This joins it to the indent of the
                                    // rows below. Example: indent 16 and a 1-pixel line give a
                                    // 15-pixel fill, capped by the cell width.
                                    int levelFillWidth = fLevelIndent - cellHGridLineWidth;
                                    if (levelFillWidth > cellWidth - vGridLineWidth)
                                        levelFillWidth = cellWidth - vGridLineWidth;

                                    if (levelFillWidth > 0)
                                    {
                                        if (rightToLeft)
                                        {
                                            if (levelBrushes.Length > rowLevel && levelBrushes[rowLevel] != null)
                                            {
                                                g.FillRectangle(levelBrushes[rowLevel], cellX + cellWidth - levelFillWidth,
                                                cellY + bgHeight, levelFillWidth, cellHeight - bgHeight);
                                            }
                                        }
                                        else if (levelBrushes.Length > rowLevel && levelBrushes[rowLevel] != null)
                                        {
                                            g.FillRectangle(levelBrushes[rowLevel], cellX,
                                            cellY + bgHeight, levelFillWidth, cellHeight - bgHeight);
                                        }
                                    }
                                }

                                // The translucent selection-range tint goes over the cell after
                                // its contents are drawn.
                                if (cellHeight2 > 0 && cellWidth2 > 0 && inSelRange)
                                {
                                    g.FillRectangle(selRangeBehindBrush, bgX, cellY, bgWidth, bgHeight);
                                }

                                // Priority follows the same order as for horizontal lines: last
                                // column 3, frozen separator 2, ordinary 1. It stays 0 when no
                                // vertical line is drawn.
                                int vGridLinePriority = 0;
                                if (vGridLineVisible)
                                {
                                    GridLineParams vLineParams = null;
                                    if (isLastCol)
                                    {
                                        vGridLinePriority = 3;
                                        if (vLastColGridLinesParams.Visible)
                                            vLineParams = vLastColGridLinesParams;
                                    }
                                    else if (isLastFrozenCol)
                                    {
                                        vGridLinePriority = 2;
                                        if (vFrozenColsSeparatingLinesParams.Visible)
                                            vLineParams = vFrozenColsSeparatingLinesParams;
                                    }
                                    else if (vGridLinesParams.Visible)
                                    {
                                        vGridLinePriority = 1;
                                        vLineParams = vGridLinesParams;
                                    }

                                    if (vLineParams != null)
                                    {
                                        // The line goes on the right edge, or the left edge in
                                        // right-to-left mode. PenOffset and PenExtra adjust for
                                        // how the pen's width falls around the line.
                                        int lineX = rightToLeft ? cellX2 : cellX + cellWidth;
                                        lineX -= vLineParams.PenOffset;
                                        int lineBottom = cellY + cellHeight;
                                        g.DrawLine(vLineParams.Pen, lineX, cellY, lineX, lineBottom + vLineParams.PenExtra);
                                    }
                                }

                                if (cellHGridLineVisible)
                                {
                                    // When the row gets a full-width bottom line, cells draw no
                                    // segment of their own, except those above the row text, whose
                                    // line separates them from it.
                                    if (!fullWidthBottomLine || colDisposition == iGColDisposition.AboveRowText)
                                    {
                                        if (cellHGridLineParams != null)
                                        {
                                            // Whether the vertical line is drawn over the horizontal one.
                                            bool vLineOverHLine;
                                            // When the vertical line wins the crossing, the
                                            // horizontal line stops short of the vertical line's
                                            // pixels.
                                            if (cellHGridLinePriority < vGridLinePriority)
                                            {
                                                vLineOverHLine = true;
                                            }
                                            else if (cellHGridLinePriority == vGridLinePriority)
                                            {
                                                vLineOverHLine = fGridLinesZOrder == iGGridLinesZOrder.VerticalOverHorizontal;
                                            }
                                            else
                                            {
                                                vLineOverHLine = false;
                                            }

                                            int lineX1;
                                            int lineX2;
                                            if (!rightToLeft)
                                            {
                                                lineX1 = cellX;
                                                lineX2 = lineX1 + (vLineOverHLine ? cellWidth2 : cellWidth);
                                            }
                                            else
                                            {
                                                lineX1 = vLineOverHLine ? cellX2 : cellX;
                                                lineX2 = cellX + cellWidth;
                                            }
                                            lineX2 += cellHGridLineParams.PenExtra;

                                            // With no group columns, the tree column's line also
                                            // runs under the row's level indent, which lies
                                            // outside the cell's own width.
                                            if (isTreeCol && groupObjectColCount == 0)
                                            {
                                                if (rightToLeft)
                                                    lineX2 += rowLevelIndent;
                                                else
                                                    lineX1 -= rowLevelIndent;
                                            }

                                            int lineY = cellY + cellHeight - cellHGridLineParams.PenOffset;

                                            g.DrawLine(cellHGridLineParams.Pen, lineX1, lineY, lineX2, lineY);
                                        }
                                    }
                                }
                            }

                            // Spanned columns are skipped, since the merged cell already covers
                            // them. The loop stops once past the visible columns, unless row text
                            // needs every column's width.
                            if (colDisposition == iGColDisposition.Normal ||
                            colDisposition == iGColDisposition.AboveRowText)
                            {
                                if (colsToSkip > 0)
                                {
                                    drawColOrder += colsToSkip;
                                }
                                if (rightToLeft)
                                {
                                    // In right-to-left mode startX was already moved at the cell's
                                    // placement.
                                    if (startX <= colsX && !rowTextDisplayed) break;
                                }
                                else
                                {
                                    startX += cellWidth;
                                    if (startX > colsXLimit && !rowTextDisplayed) break;
                                }
                            }

                            // A group row is a single cell across the whole row.
                            if (rowIsGroupRow) break;
                        }

                        // How far the full-width bottom line stays away from the level-indent
                        // area, so the indents of group levels are not cut. Example: an auto group
                        // row at level 1, indent 16, a 1-pixel group line and next level 2 give 2
                        // × 16 - 1 = 31; 32 is not ≤ 31, so 31 stays.
                        int levelIndentLineWidth = 0;
                        if (rowIndex >= fFrozenRowCount)
                        {
                            int levelCount;
                            if (rowIsAutoGroupRow) levelCount = rowLevel + 1;
                            else if (rowLevel <= topMostContentAlignedLevel) levelCount = rowLevel;
                            else levelCount = topMostContentAlignedLevel + 1;

                            levelIndentLineWidth = levelCount * fLevelIndent;
                            if (rowIsAutoGroupRow) levelIndentLineWidth -= fGroupRowsGridLinesStyle.Width;
                            levelIndentLineWidth += levelWidthAdjust;
                            if (nextRowLevel * fLevelIndent <= levelIndentLineWidth)
                                levelIndentLineWidth = nextRowLevel * fLevelIndent;
                        }

                        int colsEndX = startX;

                        int extendedLineEndX;
                        if (rightToLeft)
                            extendedLineEndX = colsX;
                        else
                            extendedLineEndX = colsXLimit + 1;

                        bool anyHGridLineVisible = hGridLinesParams.Visible || hFrozenRowsSeparatingLinesParams.Visible ||
                        hLastRowGridLinesParams.Visible || hGroupRowsGridLinesParams.Visible;

                        // The full-width bottom line in the scrollable columns.
                        if ((!rowIsGroupRow || isLevelAreaScrollableNoTreeCol) && anyHGridLineVisible &&
                        fullWidthBottomLine && hGridLineVisible)
                        {
                            // The part of the bottom line in the scrolled columns runs from just
                            // past the frozen columns, shifted by the scroll offset, to the end of
                            // the last drawn column. It is drawn while the scrolled-column clip is
                            // still set.
                            int lineX1, lineX2;
                            if (rightToLeft)
                            {
                                lineX2 = colsXLimit + 1 - fFrozenColsWidth + fHScrollBar.Value;
                                if (fFrozenColsWidth == 0)
                                    lineX2 -= levelIndentLineWidth;
                                lineX1 = colsEndX;
                                if (vLastColGridLinesParams.Visible)
                                    lineX1 += fVLastColGridLineStyle.Width;
                            }
                            else
                            {
                                lineX1 = colsX + fFrozenColsWidth - fHScrollBar.Value;
                                if (fFrozenColsWidth == 0)
                                    lineX1 += levelIndentLineWidth;
                                lineX2 = colsEndX;
                                if (vLastColGridLinesParams.Visible)
                                    lineX2 -= fVLastColGridLineStyle.Width;
                            }

                            if (lineX1 < lineX2)
                                g.DrawLine(hGridLineParams.Pen, lineX1, rowEndY - hGridLineParams.PenOffset,
                                lineX2 + hGridLineParams.PenExtra, rowEndY - hGridLineParams.PenOffset);
                        }

                        // The focus rectangle is drawn only in row mode, for the current row, when
                        // focus rectangles are enabled and the grid is drawn as focused.
                        bool drawFocusRect = fRowMode && focusRectX > Int32.MinValue &&
                        fFocusRect && fCurCell.RowIndex == rowIndex && drawAsFocused;
                        int focusRectY = 0;
                        int focusRectHeight = 0;

                        if (drawFocusRect)
                        {
                            focusRectY = rowStartY;
                            focusRectHeight = rowData.Height;
                            if (hGridLineVisible)
                                focusRectHeight -= hGridLineParams.Width;

                            // A rectangle that starts in frozen columns but reaches into scrolled
                            // ones loses the scrolled-away width. Example: 300 wide with a scroll
                            // of 50 gives 250.
                            if (fAreCellsSrollableHorz && !focusRectInScrolledCols)
                                focusRectWidth -= fHScrollBar.Value;

                            // The rectangle ends before the vertical line of the last selectable
                            // visible column, whichever line style applies there.
                            int lastFocusColOrder = System.Math.Min(maxSelectableCol, GetLastVisibleColOrder());

                            bool lastFocusColVGridLineVisible;
                            int lastFocusColVGridLineWidth;
                            GetColVGridLineWidthAndVisible(
                            fColIdxFromOrd[lastFocusColOrder] == fLastVisibleColIndex || rowIsGroupRow,
                            lastFocusColOrder == lastVisibleFrozenColOrder,
                            vLastColGridLinesParams.Visible, vFrozenColsSeparatingLinesParams.Visible,
                            vGridLinesParams.Visible, out lastFocusColVGridLineVisible, out lastFocusColVGridLineWidth);

                            if (lastFocusColVGridLineVisible)
                            {
                                focusRectWidth -= lastFocusColVGridLineWidth;
                            }

                            if (rightToLeft)
                                focusRectX -= focusRectWidth;

                            if (focusRectWidth <= 0 || focusRectHeight <= 0)
                            {
                                drawFocusRect = false;
                            }
                        }

                        // A rectangle starting in scrolled columns is drawn under their clip. One
                        // starting in frozen columns is drawn after the clip is restored so it is
                        // not cut at the frozen edge.
                        if (drawFocusRect && focusRectInScrolledCols)
                        {
                            DrawFocusRect(g, focusRectX, focusRectY, focusRectWidth, focusRectHeight);
                        }

                        // The scrolled-column clip is set per row, so it is undone here: to the
                        // clip below the frozen rows once that exists, otherwise to the original
                        // one.
                        if (nonFrozenColsClipSet)
                        {
                            if (gClipRectGdiPlus2 != null)
                            {
                                RestoreGdiPlusAndGdiClipRegions(g, gClipRectGdiPlus2, gClipRectGdiScrolled,
                                exClipRgnScrolledExisted);
                            }
                            else
                            {
                                RestoreGdiPlusAndGdiClipRegions(g, gClipRectPrevious, gClipRectGdi2,
                                exClipRgnExisted);
                            }
                            nonFrozenColsClipSet = false;
                        }

                        if (drawFocusRect && !focusRectInScrolledCols)
                        {
                            DrawFocusRect(g, focusRectX, focusRectY, focusRectWidth, focusRectHeight);
                        }

                        bool drawFrozenPartLine = (!rowIsGroupRow || !isLevelAreaScrollableNoTreeCol) &&
                        anyHGridLineVisible;

                        // The full-width bottom line in the frozen columns.
                        if (drawFrozenPartLine && fullWidthBottomLine && hGridLineVisible)
                        {
                            // The bottom line over the frozen columns starts after the
                            // level-indent gap. If the last visible column is frozen and has a
                            // last-column line, the line ends before it. A group row's line
                            // instead runs to the end of the drawn columns.
                            int frozenLineX1, frozenLineX2, groupLineX1, groupLineX2;

                            if (rightToLeft)
                            {
                                frozenLineX2 = colsXLimit + 1;
                                frozenLineX2 -= levelIndentLineWidth;

                                frozenLineX1 = colsXLimit + 1 - fFrozenColsWidth;
                                if (vLastColGridLinesParams.Visible &&
                                lastVisibleFrozenColOrder >= 0 &&
                                fColIdxFromOrd[lastVisibleFrozenColOrder] == fLastVisibleColIndex)
                                {
                                    frozenLineX1 += fVLastColGridLineStyle.Width;
                                }

                                groupLineX1 = colsEndX;
                                groupLineX2 = frozenLineX2;

                                if (vLastColGridLinesParams.Visible)
                                    groupLineX1 += fVLastColGridLineStyle.Width;
                            }
                            else
                            {
                                frozenLineX1 = colsX;
                                frozenLineX1 += levelIndentLineWidth;

                                frozenLineX2 = colsX + fFrozenColsWidth;
                                if (vLastColGridLinesParams.Visible &&
                                lastVisibleFrozenColOrder >= 0 &&
                                fColIdxFromOrd[lastVisibleFrozenColOrder] == fLastVisibleColIndex)
                                {
                                    frozenLineX2 -= fVLastColGridLineStyle.Width;
                                }

                                groupLineX2 = colsEndX;
                                groupLineX1 = frozenLineX1;

                                if (vLastColGridLinesParams.Visible)
                                    groupLineX2 -= fVLastColGridLineStyle.Width;
                            }

                            int lineX1, lineX2;
                            if (rowIsGroupRow)
                            {
                                lineX1 = groupLineX1;
                                lineX2 = groupLineX2;
                            }
                            else
                            {
                                lineX1 = frozenLineX1;
                                lineX2 = frozenLineX2;
                            }

                            if (lineX1 < lineX2)
                                g.DrawLine(hGridLineParams.Pen, lineX1, rowEndY - hGridLineParams.PenOffset,
                                lineX2 + hGridLineParams.PenExtra, rowEndY - hGridLineParams.PenOffset);
                        }

                        if (drawFrozenPartLine)
                        {
                            // Extend the horizontal line past the last column.
                            if (extendRightGridLine && hExtendedGridLinesParams.Visible && hGridLineVisible &&
                            rowEndY <= colsY2)
                            {
                                // The row's horizontal line is carried on past the last column to
                                // the edge of the area, but only for rows that end inside it.
                                int lineX1;
                                int lineX2;

                                if (rightToLeft)
                                {
                                    lineX1 = extendedLineEndX;
                                    lineX2 = colsEndX;
                                }
                                else
                                {
                                    lineX1 = colsEndX;
                                    lineX2 = extendedLineEndX;
                                }

                                if (lineX1 < lineX2)
                                    g.DrawLine(hExtendedGridLinesParams.Pen, lineX1,
                                    rowEndY - hExtendedGridLinesParams.PenOffset,
                                    lineX2 + hExtendedGridLinesParams.PenExtra, rowEndY -
                                    hExtendedGridLinesParams.PenOffset);
                            }
                        }

                        // The header is hot only while the mouse is over it or over a row resize
                        // on its part. Pressed shows as hot, and hot is dropped when hot tracking
                        // is off for the grid or the header.
                        iGControlState rowHeaderState;
                        if (!fMouseData.IsEmpty)
                        {
                            if (fMouseData.Area == iGMouseArea.RowResize && fMouseData.RowIndex ==
                            rowIndex)
                            {
                                if (((iGResizeRowData)fMouseData.Tag).IsOverRowHdr &&
                                !IsAnyDropDownActive())
                                    rowHeaderState = iGControlState.Hot;
                                else rowHeaderState = iGControlState.Normal;
                            }
                            else if (fMouseData.Area == iGMouseArea.RowHdr && fMouseData.RowIndex ==
                            rowIndex)
                            {
                                if (fMouseData.State == iGControlState.Pressed)
                                    rowHeaderState = iGControlState.Hot;
                                else
                                    rowHeaderState = fMouseData.State;
                            }
                            else rowHeaderState = iGControlState.Normal;
                        }
                        else rowHeaderState = iGControlState.Normal;
                        if (rowHeaderState == iGControlState.Hot)
                        {
                            if (!fHotTracking || !fRowHeader.HotTracking)
                            {
                                rowHeaderState = iGControlState.Normal;
                            }
                        }

                        fRowHeader.DrawRowHdrWithGridLines(g, rowHdrX, rowStartY, rowData.Height,
                        rowIndex, rowHeaderState, rowSelected,
                        rowIndex == lastVisibleFrozenRowIndex, rightToLeft);
                    }

                    // Toggled for every displayed row, painted or not, so the stripes keep their
                    // parity past rows outside the clip.
                    alternateRowBackFlag = !alternateRowBackFlag;

                    rowStartY = rowEndY;
                    // Rows are drawn until one ends past the bottom of the area.
                    if (rowStartY > colsY2) break;
                }
            }

            // The original clips come back before the empty area below the rows is drawn.
            RestoreGdiPlusAndGdiClipRegions(g, gClipRectPrevious, gClipRectGdi2,
            exClipRgnExisted);

            // Show the remaining part where there are no rows.
            if (vExtendedGridLinesParams.Visible && extendBottomGridLine && rowStartY < colsY2)
            {
                // Below the last row, vertical lines continue each column's right edge, and
                // horizontal lines repeat at the default row height, in a frozen part and a
                // scrolled part.
                int extLineX1;
                int extLineX2;
                int colX;

                if (rightToLeft)
                {
                    colX = colsXLimit + 1 - groupObjectColumnsLevelWidth;
                    extLineX1 = colsXLimit + 1;
                }
                else
                {
                    colX = colsX + groupObjectColumnsLevelWidth;
                    extLineX1 = colsX;
                }

                // colsY2 becomes an exclusive bottom, so the lines reach the last pixel of the
                // area.
                ++colsY2;
                for (int colOrder = 0; colOrder < fColCount; ++colOrder)
                {
                    if (colOrder == fFrozenColCount)
                    {
                        if (rightToLeft)
                        {
                            extLineX2 = extLineX1;
                            extLineX1 = colX;
                        }
                        else
                            extLineX2 = colX;

                        if (hExtendedGridLinesParams.Visible && extLineX2 > extLineX1)
                        {
                            // Example: rows end at 200, default height 20, colsY2 = 301 and a
                            // 1-pixel line give lines at 220, 240 and so on up to 300.
                            int lineY = rowStartY + fDefaultRow.Height;
                            while (lineY - fHExtendedGridLineStyle.Width <= colsY2)
                            {
                                g.DrawLine(hExtendedGridLinesParams.Pen, extLineX1,
                                lineY - hExtendedGridLinesParams.PenOffset,
                                extLineX2 + hExtendedGridLinesParams.PenExtra,
                                lineY - hExtendedGridLinesParams.PenOffset);
                                lineY += fDefaultRow.Height;
                            }
                        }

                        // After the frozen columns' horizontal lines, the scrolled part starts at
                        // the scrolled position.
                        colX = GetScrolledX(colX, rightToLeft);
                        extLineX1 = colX;
                    }

                    int colIndex = fColIdxFromOrd[colOrder];
                    iGColData colData = fColDatas[colIndex];

                    if (!IsColVisible(colData.Visible, colData.ShowWhenGrouped, colIndex)) continue;

                    if (rightToLeft) colX -= colData.Width;
                    else colX += colData.Width;

                    // Each column edge uses the same visibility rule as in the rows: the last
                    // column follows the last-column style, and the last frozen column may use the
                    // separator instead of the ordinary line.
                    if (fColIdxFromOrd[colOrder] == fLastVisibleColIndex)
                    {
                        if (!vLastColGridLinesParams.Visible) continue;
                    }
                    else if ((colOrder != lastVisibleFrozenColOrder || !vFrozenColsSeparatingLinesParams.Visible) &&
                    !vGridLinesParams.Visible)
                    {
                        continue;
                    }

                    int lineX = colX;
                    if (rightToLeft)
                    {
                        lineX += fVExtendedGridLineStyle.Width;
                    }
                    g.DrawLine(vExtendedGridLinesParams.Pen, lineX - vExtendedGridLinesParams.PenOffset, rowStartY,
                    lineX - vExtendedGridLinesParams.PenOffset, colsY2);
                }

                // With the right extension on, the scrolled part's horizontal lines reach the edge
                // of the area instead of ending at the last column.
                if (hExtendedGridLinesParams.Visible)
                {
                    if (extendRightGridLine)
                    {
                        if (rightToLeft)
                        {
                            if (colsX < colX) colX = colsX;
                        }
                        else
                        {
                            colX = colsXLimit + 1;
                        }
                    }

                    if (rightToLeft)
                    {
                        extLineX2 = extLineX1;
                        extLineX1 = colX;
                    }
                    else
                    {
                        extLineX2 = colX;
                    }

                    if (extLineX2 > extLineX1)
                    {
                        int lineY = rowStartY + fDefaultRow.Height;
                        while (lineY - fHExtendedGridLineStyle.Width <= colsY2)
                        {
                            g.DrawLine(hExtendedGridLinesParams.Pen, extLineX1,
                            lineY - hExtendedGridLinesParams.PenOffset,
                            extLineX2 + hExtendedGridLinesParams.PenExtra,
                            lineY - hExtendedGridLinesParams.PenOffset);
                            lineY += fDefaultRow.Height;
                        }
                    }
                }

                // Empty row headers (index -1) fill the area below the rows at the default row
                // height.
                int rowHdrY = rowStartY;
                while (rowHdrY <= colsY2)
                {
                    fRowHeader.DrawRowHdrWithGridLines(g, rowHdrX, rowHdrY, fDefaultRow.Height,
                    -1, iGControlState.Normal, false, false, rightToLeft);
                    rowHdrY += fDefaultRow.Height;
                }
            }

            // The saved clips, native regions and pens made for this call are released; the line
            // styles themselves are not disposed.
            if (gClipRectPrevious != null) gClipRectPrevious.Dispose();
            if (gClipRectGdiPlus2 != null) gClipRectGdiPlus2.Dispose();
            iGNativeMethods.DeleteObject(gClipRectGdi2);
            iGNativeMethods.DeleteObject(gClipRectGdiScrolled);

            // Clean up Pens from GridLineParams instances. Don't dispose the underlying styles,
            // those belong to corresponding iGCol/iGRow/iGrid instances.
            if (vGridLinesParams.Pen != null) vGridLinesParams.Pen.Dispose();
            if (hGridLinesParams.Pen != null) hGridLinesParams.Pen.Dispose();
            if (hGroupRowsGridLinesParams.Pen != null) hGroupRowsGridLinesParams.Pen.Dispose();
            if (vLastColGridLinesParams.Pen != null) vLastColGridLinesParams.Pen.Dispose();
            if (hLastRowGridLinesParams.Pen != null) hLastRowGridLinesParams.Pen.Dispose();
            if (hExtendedGridLinesParams.Pen != null) hExtendedGridLinesParams.Pen.Dispose();
            if (vExtendedGridLinesParams.Pen != null) vExtendedGridLinesParams.Pen.Dispose();
            if (vFrozenColsSeparatingLinesParams.Pen != null) vFrozenColsSeparatingLinesParams.Pen.Dispose();
            if (hFrozenRowsSeparatingLinesParams.Pen != null) hFrozenRowsSeparatingLinesParams.Pen.Dispose();

            if (selRangeBehindBrush != null) selRangeBehindBrush.Dispose();
            // Level brushes still in the array are disposed here.
            for (int i = levelBrushes.Length - 1; i >= 0; --i)
                if (levelBrushes[i] != null) levelBrushes[i].Dispose();
        }
    }
}
