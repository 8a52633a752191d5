/*
 * Paints the grid's column header band and the small header cells that can be drawn on their own.
 * DrawHeader paints the group box strip, then walks columns in display order. For each column it
 * walks header rows from the bottom up, using fHeaderSpanMap to measure how far each cell spans
 * across columns and up rows. Each cell gets a state from GetColHdrState and is painted by
 * DoDrawColHdr, which resolves formatting, paints the background, applies the painter's indent and
 * hands the contents to DrawUniCellContents. Clip regions are saved before scrollable columns are
 * clipped and restored before the row-header corner and separator are drawn. The public
 * Draw*Contents methods set fAdjustDrawingForPrinter only for the length of one call.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using EvteRio.Windows.iGridLib;

namespace EvteRio.Windows.iGridLib
{
    /// <summary>
    /// Represents the iGrid grid control. Allows you to display and edit tabular data.
    /// </summary>
    public partial class iGrid
    {
        /// <summary>
        /// Measures the hint text and pads it by cSuperIndent, then caps its height at the group
        /// box column-header height. It places the hint fGroupBoxDrawPadding in from the leading
        /// edge and centres it vertically in that slot. It fills the background before drawing the
        /// text, centred, over it. Example: with colHdrHeight 20 and a measured hintHeight of 16,
        /// hintY is groupBoxY + padding + 2.
        /// </summary>
        private void DrawGroupBoxHint(Graphics g, int groupBoxX, int groupBoxY, int groupBoxWidth, bool rightToLeft)
        {
            g.TextRenderingHint = fTextRenderingHint;

            Font font = GetHeaderFont();
            SizeF hintTextSize = g.MeasureString(fUIStrings.fGroupBoxHintText, font);
            // Rounding the measured size up keeps the last pixel of text from being cut off when
            // the float size is truncated to int.
            int hintWidth = (int) Math.Ceiling(hintTextSize.Width) + iGStyleBase.cSuperIndent.fLeft + iGStyleBase.cSuperIndent.fRight;
            int hintHeight = (int) Math.Ceiling(hintTextSize.Height) + iGStyleBase.cSuperIndent.fTop + iGStyleBase.cSuperIndent.fBottom;
            int colHdrHeight = GetGroupBoxColHdrHeight();
            // The cap keeps (colHdrHeight - hintHeight) / 2 from going negative, so the hint never
            // starts above the column-header slot.
            if (hintHeight > colHdrHeight)
                hintHeight = colHdrHeight;
            int hintX;
            if (!rightToLeft)
                hintX = groupBoxX + fGroupBoxDrawPadding;
            else
                hintX = groupBoxWidth - groupBoxX - fGroupBoxDrawPadding - hintWidth;
            int hintY = groupBoxY + fGroupBoxDrawPadding + (colHdrHeight - hintHeight) / 2;

            using (SolidBrush brush = new SolidBrush(fGroupBoxHintBackColor))
                g.FillRectangle(brush, hintX, hintY, hintWidth, hintHeight);

            AdjustGroupBoxHintStringFormat(rightToLeft);
            using (SolidBrush brush = new SolidBrush(fGroupBoxHintForeColor))
                g.DrawString(fUIStrings.fGroupBoxHintText, font, brush, new Rectangle(hintX, hintY, hintWidth, hintHeight), fGroupBoxHintStringFormat);
        }

        /// <summary>
        /// Builds the cached format on first use only. The rightToLeft flag is applied only when
        /// the format is first built; once it is cached, later calls return at once and leave it as
        /// it is.
        /// </summary>
        private void AdjustGroupBoxHintStringFormat(bool rightToLeft)
        {
            if (fGroupBoxHintStringFormat != null)
                return;
            fGroupBoxHintStringFormat = new StringFormat(StringFormatFlags.NoWrap);
            fGroupBoxHintStringFormat.Alignment = StringAlignment.Center;
            fGroupBoxHintStringFormat.LineAlignment = StringAlignment.Center;
            if (rightToLeft)
                fGroupBoxHintStringFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
        }

        /// <summary>
        /// A disabled grid shows every header cell as Disabled. Otherwise only the cell recorded in
        /// fColHdrDrawnHot can be anything but Normal, and its look comes from the current mouse
        /// data. Any Hot result is then reduced to Normal unless hot tracking is on for the grid
        /// and the header and the Background hot-track flag is set.
        /// </summary>
        private iGControlState GetColHdrState(int rowIndex, int colIndex)
        {
            if (!Enabled)
                return iGControlState.Disabled;

            iGControlState state = iGControlState.Normal;

            if (!fColHdrDrawnHot.IsEmpty && fColHdrDrawnHot.RowIndex == rowIndex && fColHdrDrawnHot.ColIndex == colIndex)
            {
                // While a column is being resized with the resize cursor and the mouse is pressed,
                // the cell shows Hot rather than Pressed. It also shows Hot while its drop-down is
                // open.
                if (Cursor == iGrid.fCursorColResize && fMouseData.State == iGControlState.Pressed)
                    state = iGControlState.Hot;
                else if (fColHdrDropDownActive)
                    state = iGControlState.Hot;
                else
                {
                    switch (fMouseData.State)
                    {
                        case iGControlState.Normal:
                        case iGControlState.HotPressed:
                        case iGControlState.Disabled:
                            break;
                        case iGControlState.Hot:
                            state = iGControlState.Hot;
                            break;
                        // A press shows as Pressed only when pressing is allowed for the header
                        // and for the current column, and the left button is down. A press over
                        // the combo or X button shows the cell as Hot, and any other element
                        // leaves it Normal.
                        case iGControlState.Pressed:
                            if (fHeaderAllowPress && fCurColHeaderAllowPress && fMouseData.MouseButton == MouseButtons.Left)
                            {
                                switch (fMouseData.ElemControl)
                                {
                                    case iGElemControl.None:
                                        state = iGControlState.Pressed;
                                        break;
                                    case iGElemControl.ComboButton:
                                    case iGElemControl.XButton:
                                        state = iGControlState.Hot;
                                        break;
                                }
                            }
                            break;
                    }
                }

                if (state == iGControlState.Hot)
                {
                    if (!fHotTracking || !fHeaderHotTracking || !IsHeaderHotTrackFlagSet(iGHdrHotTrackFlags.Background))
                        state = iGControlState.Normal;
                }
            }

            return state;
        }

        /// <summary>
        /// Draws nothing when the header is hidden. Each section is skipped when it lies outside
        /// clipRectangle, but the running positions still advance past it. After the group box, y
        /// is moved down to the top of the header rows.
        /// </summary>
        private void DrawHeader(Graphics g, int x, int y, int width, int height, Rectangle clipRectangle)
        {
            if (!fHeaderVisible)
                return;

            bool rightToLeft = RightToLeft == RightToLeft.Yes;

            // Group box area
            int groupBoxHeight = GetGroupBoxHeight();
            if (clipRectangle.IntersectsWith(new Rectangle(x, y, width, groupBoxHeight)))
                DrawGroupBoxInternal(g, x, y, width, groupBoxHeight, fGroupBoxColHdrBorderColor, true, true, true, false, true, true, true, rightToLeft);

            // Width of the row header, which sits on the leading side of the header rows. The
            // column cells start past it, and the corner cell above the row header fills it.
            int rowHdrOffs = fRowHeader.EffectiveWidth();
            y += groupBoxHeight;
            int headerHeight = HeaderVisibleRowsTotalHeight;
            int headerY2 = y + headerHeight;

            if (!clipRectangle.IntersectsWith(new Rectangle(x, y, width, headerHeight)))
                return;
            IiGControlPaint hdrToUse;
            IiGControlPaint cellCtrlsToUse;
            iGIndent cellIndent;
            bool plainSortInfo;
            // Only the painters and plainSortInfo are used here. When plainSortInfo is set, all
            // four kinds of line are switched off at once.
            GetHeaderDrawParams(true, out hdrToUse, out cellCtrlsToUse, out cellIndent, out plainSortInfo);

            GridLineParams vpen = GetGridLineStyleParams(fHeaderVGridLinesStyle, iGOrientation.Vertical, false);
            GridLineParams hpen = GetGridLineStyleParams(fHeaderHGridLinesStyle, iGOrientation.Horizontal, false);
            GridLineParams spen = GetGridLineStyleParams(fHeaderSeparatingLine, iGOrientation.Horizontal, false);
            GridLineParams fpen = GetGridLineStyleParams(fFrozenColsSeparatingLineStyle, iGOrientation.Vertical, true);
            if (plainSortInfo)
                vpen.Visible = hpen.Visible = spen.Visible = fpen.Visible = false;

            // Both the native GDI clip region and the GDI+ Clip are saved before any clipping for
            // scrollable columns. hasGdiOldClip is true only when GetClipRgn reports that a region
            // existed (return value 1). RestoreGdiPlusAndGdiClipRegions later puts back whichever
            // clip applied.
            IntPtr oldClip = iGNativeMethods.CreateRectRgn(0, 0, 0, 0);
            IntPtr hDC = g.GetHdc();
            bool hasGdiOldClip = (iGNativeMethods.GetClipRgn(hDC, oldClip) == 1);
            g.ReleaseHdc(hDC);
            Region gdiPlusOldClip = g.Clip;

            // cx is the leading edge of the next column. In RTL it moves leftward and a cell
            // covers cx - w to cx; otherwise it moves rightward and a cell covers cx to cx + w.
            int cx;
            if (rightToLeft)
                cx = GetFirstColX(rightToLeft, x, width - rowHdrOffs);
            else
                cx = GetFirstColX(rightToLeft, x + rowHdrOffs, width - rowHdrOffs);

            int cy, w;
            iGColData colData;
            iGHdrRowData hdrRow;
            int headerMapColIdx, headerMapIdx;
            bool separatingLineDrawn = false;
            int sortedNotGroupedColCount = GetSortedNotGroupedColCount();
            int headerRowFromWhichToDraw = GetHeaderFirstVisibleRowIndex();
            // For each header row, this holds the display order just past the last column covered
            // by the span most recently drawn in that row. A later column whose order is below
            // that value was already painted as part of a span, so it is skipped, though cy still
            // moves up by the row's height.
            int[] headerMapColOrdLast = new int[fHeaderRowCount];
            bool firstVisibleScrollableCol = true;
            int lastVisibleFrozenColOrder = GetLastVisibleFrozenColOrder();
            // The outer loop visits columns in display order. Hidden columns add no width, but
            // they can still be part of a span.
            for (int colOrd = 0; colOrd < fColCount; colOrd++)
            {
                // Switch to scrollable cols
                if (colOrd == fFrozenColCount)
                {
                    if (IsScrollableHorz())
                        SetNonFrozenColsClipRect(g, cx, x, y, width, headerHeight, rightToLeft);
                    cx = GetScrolledX(cx, rightToLeft);
                }

                // Rows are drawn from the bottom of the header upward: row index 0 ends at
                // headerY2, and each later row sits above the previous one.
                cy = headerY2;
                headerMapColIdx = fColIdxFromOrd[colOrd];
                colData = fColDatas[headerMapColIdx];
                if (IsColVisible(colData.Visible, colData.ShowWhenGrouped, headerMapColIdx))
                {
                    for (int rowIdx = 0; rowIdx < fHeaderRowCount; )
                    {
                        hdrRow = fHeaderRows[rowIdx];
                        if (!hdrRow.Visible)
                        {
                            rowIdx++;
                            continue;
                        }
                        if (headerMapColOrdLast[rowIdx] > colOrd)
                        {
                            rowIdx++;
                            cy -= hdrRow.Height;
                            continue;
                        }
                        // fHeaderSpanMap is stored row by row, at rowIndex * fColCount + column
                        // index. Every cell of a span holds the same value, which indexes
                        // fColHdrs. Its remainder modulo fColCount is used as the column of the
                        // span's own cell. Example: with fColCount 5, a value of 7 gives column 2.
                        int headerMapColIdxStart = rowIdx * fColCount;
                        headerMapIdx = headerMapColIdxStart + headerMapColIdx;
                        int spanMapVal = fHeaderSpanMap[headerMapIdx];
                        int spanMapValCol = spanMapVal % fColCount;

                        w = 0;

                        iGSortOrder sortOrder;
                        int sortIndex;
                        GetColHdrSortInfoForDrawing(rowIdx, headerMapColIdx, false, sortedNotGroupedColCount, out sortOrder, out sortIndex);

                        int colOrd2 = colOrd;
                        int colIdx;
                        // Measures the span across: it walks later columns in display order while
                        // their map entry in this row is unchanged, adding the widths of the
                        // visible ones. colOrd2 ends at the first order outside the span, or at
                        // fColCount. Example: two spanned columns 50 and 60 wide, followed by a
                        // different entry, give w = 110 and colOrd2 = colOrd + 2.
                        while (fHeaderSpanMap[headerMapIdx] == spanMapVal)
                        {
                            colIdx = fColIdxFromOrd[colOrd2];
                            iGColData spanColData = fColDatas[colIdx];
                            if (IsColVisible(spanColData.Visible, spanColData.ShowWhenGrouped, colIdx))
                            {
                                // firstVisibleScrollableCol stays true until the first visible
                                // column has been handled, so the group-level indent widens only
                                // that first cell.
                                if (firstVisibleScrollableCol && colOrd2 == colOrd)
                                    w += GetGroupLevelsExtraWidth();
                                w += spanColData.Width;
                            }
                            if (++colOrd2 == fColCount)
                                break;
                            headerMapIdx = headerMapColIdxStart + fColIdxFromOrd[colOrd2];
                        }

                        headerMapIdx = headerMapColIdxStart + headerMapColIdx;
                        int cy2 = cy;
                        int rowIdx2 = rowIdx;
                        // Measures the span upward through the rows above, in the same column.
                        // Heights of visible rows are taken from cy2, and colOrd2 is recorded for
                        // every covered row so those rows skip the spanned columns later. rowIdx
                        // ends past the span, so the for loop continues with the next row above
                        // it.
                        while (fHeaderSpanMap[headerMapIdx] == spanMapVal)
                        {
                            headerMapIdx += fColCount;
                            hdrRow = fHeaderRows[rowIdx];
                            headerMapColOrdLast[rowIdx] = colOrd2;
                            if (hdrRow.Visible)
                                cy2 -= hdrRow.Height;
                            if (++rowIdx == fHeaderRowCount)
                                break;
                        }

                        int cx2;
                        if (rightToLeft)
                            cx2 = cx - w;
                        else
                            cx2 = cx;

                        if (clipRectangle.IntersectsWith(new Rectangle(cx2, cy2, w, cy - cy2)))
                        {
                            int extraVToDraw = 0, extraHToDraw = 0;
                            bool keepAwayFromFrozenSepLine = false;
                            // When the cell ends just before the first non-frozen column, the
                            // frozen separator takes the place of the vertical grid line, and its
                            // width is kept clear of the cell contents. The separator is drawn
                            // only once, over the full header height from y to headerY2.
                            if (fpen.Visible && colOrd2 == lastVisibleFrozenColOrder + 1)
                            {
                                keepAwayFromFrozenSepLine = true;
                                extraVToDraw = fFrozenColsSeparatingLineStyle.Width;
                                if (!separatingLineDrawn)
                                {
                                    // The vertical line sits on the cell's trailing edge. That is
                                    // cx2 + w in LTR, or the left edge plus the line width in RTL,
                                    // each shifted back by the pen offset.
                                    int x2 = cx2 - fpen.PenOffset;
                                    if (rightToLeft)
                                        x2 += extraVToDraw;
                                    else
                                        x2 += w;
                                    g.DrawLine(fpen.Pen, x2, y, x2, headerY2 + fpen.PenExtra);
                                    separatingLineDrawn = true;
                                }
                            }
                            else if (vpen.Visible)
                            {
                                extraVToDraw = fHeaderVGridLinesStyle.Width;
                                int x2 = cx2 - vpen.PenOffset;
                                if (rightToLeft)
                                    x2 += extraVToDraw;
                                else
                                    x2 += w;
                                g.DrawLine(vpen.Pen, x2, cy2, x2, cy + vpen.PenExtra);
                            }

                            // In the header row next to the separating line, only the separator's
                            // width is reserved here. The separator itself is drawn once across
                            // the whole header at the end. Other rows get a horizontal grid line
                            // along their bottom edge.
                            if (rowIdx2 == headerRowFromWhichToDraw && spen.Visible)
                                extraHToDraw = fHeaderSeparatingLine.Width;
                            else if (hpen.Visible)
                            {
                                extraHToDraw = fHeaderHGridLinesStyle.Width;
                                int y2 = cy - hpen.PenOffset;
                                int x1 = cx2;
                                int x2 = cx2 + w + hpen.PenExtra;
                                // The horizontal line is shortened by the frozen separator's width
                                // so the two lines do not overlap.
                                if (keepAwayFromFrozenSepLine)
                                {
                                    if (rightToLeft)
                                        x1 += fFrozenColsSeparatingLineStyle.Width;
                                    else
                                        x2 -= fFrozenColsSeparatingLineStyle.Width;
                                }
                                g.DrawLine(hpen.Pen, x1, y2, x2, y2);
                            }

                            // The contents rectangle loses the reserved line widths. In RTL the
                            // vertical line is on the left, so the contents also move right by its
                            // width.
                            int cx3 = cx2;
                            if (rightToLeft)
                                cx3 += extraVToDraw;
                            // The state and drawing use the bottom row of the span (rowIdx2) and
                            // the span's own column, so a spanned cell reacts to the mouse as a
                            // single cell.
                            DoDrawColHdr(g, hdrToUse, cellCtrlsToUse, GetColHdrState(rowIdx2, spanMapValCol), spanMapVal, rowIdx2, spanMapValCol, cx3, cy2, w - extraVToDraw, cy - cy2 - extraHToDraw, sortOrder, sortIndex, false, false, true, true, true, false);
                        }

                        cy = cy2;
                    }
                    // cx advances by this column's width only, not by the span width. Columns
                    // inside a span are passed over through headerMapColOrdLast. The loop stops
                    // once cx passes the visible edge, because no further column can be seen.
                    if (rightToLeft)
                    {
                        cx -= colData.Width;
                        if (firstVisibleScrollableCol)
                            cx -= GetGroupLevelsExtraWidth();
                        if (cx <= x) // All visible cols have been drawn
                            break;
                    }
                    else
                    {
                        cx += colData.Width;
                        if (firstVisibleScrollableCol)
                            cx += GetGroupLevelsExtraWidth();
                        if (cx >= x + width) // All visible cols have been drawn
                            break;
                    }
                    firstVisibleScrollableCol = false;
                }
            }
            // Any room left past the last column is filled with the ItemRight header part, in
            // Normal state. Its height leaves out the bottom line's width so that line is not
            // painted over.
            bool headerHasXSpace = (rightToLeft && cx > x) || (!rightToLeft && cx < x + width);
            if (headerHasXSpace)
            {
                if (rightToLeft)
                {
                    w = cx - x;
                    cx = x;
                }
                else
                    w = x + width - cx;

                int height2 = headerHeight;
                if (spen.Visible)
                    height2 -= fHeaderSeparatingLine.Width;
                else if (hpen.Visible)
                    height2 -= fHeaderHGridLinesStyle.Width;

                hdrToUse.DrawHeader(g, cx, y, w, height2, iGHeaderPart.ItemRight, iGControlState.Normal, Color.Empty, Color.Empty, Color.Empty, true, true, rightToLeft);

                if (hpen.Visible && !spen.Visible)
                {
                    int yy = headerY2 - hpen.PenOffset - fHeaderSeparatingLine.Width;
                    g.DrawLine(hpen.Pen, cx, yy, cx + w - hpen.PenExtra, yy);
                }
            }
            // The saved clip must be back in place before the corner cell and the separator are
            // drawn. Otherwise they would stay clipped to the scrollable-column area.
            RestoreGdiPlusAndGdiClipRegions(g, gdiPlusOldClip, oldClip, hasGdiOldClip);

            // Left edge of the corner cell above the row header: x in LTR, or the right end minus
            // the row header width in RTL.
            int rightSidePosX;
            if (rightToLeft)
                rightSidePosX = x + width - rowHdrOffs;
            else
                rightSidePosX = x;

            int colHdrW = rowHdrOffs;
            int colHdrY = y;
            int colHdrH = headerHeight;
            // Width of whichever line runs along the header's bottom edge. It is kept out of the
            // corner cell's height.
            int mint;
            if (spen.Visible)
                mint = fHeaderSeparatingLine.Width;
            else if (hpen.Visible)
                mint = fHeaderHGridLinesStyle.Width;
            else
                mint = 0;

            int rowHdrXAddToDraw = 0;
            // The corner's vertical line is on the side that faces the columns: its right edge in
            // LTR, its left edge in RTL.
            if (vpen.Visible)
            {
                rowHdrXAddToDraw = fHeaderVGridLinesStyle.Width;

                int x2;
                if (rightToLeft)
                    x2 = rightSidePosX + fHeaderVGridLinesStyle.Width - vpen.PenOffset;
                else
                    x2 = rightSidePosX + colHdrW - vpen.PenOffset;

                g.DrawLine(vpen.Pen, x2, colHdrY, x2, colHdrY + colHdrH + vpen.PenExtra);
            }

            int gcX = rightSidePosX;
            int gcW = colHdrW - rowHdrXAddToDraw;
            if (rightToLeft)
                gcX += rowHdrXAddToDraw;
            int gcY = colHdrY;
            int gcH = colHdrH - mint;

            iGControlState gcState;
            // The corner gets a state other than Normal only when the mouse data points at the
            // header's row-header part. Hot falls back to Normal under the same hot-tracking rules
            // as the column header cells.
            if (!fMouseData.IsEmpty && fMouseData.Area == iGMouseArea.Header && fMouseData.IsHeaderRowHdr)
            {
                gcState = fMouseData.State;

                if (gcState == iGControlState.Hot)
                {
                    if (!fHotTracking || !fHeaderHotTracking || !IsHeaderHotTrackFlagSet(iGHdrHotTrackFlags.Background))
                        gcState = iGControlState.Normal;
                }
            }
            else
                gcState = iGControlState.Normal;
            DoDrawRowHeaderColHdr(g, gcX, gcY, gcW, gcH, gcState, true, true, rightToLeft);

            if (hpen.Visible && !spen.Visible)
            {
                int yy = headerY2 - hpen.PenOffset;
                g.DrawLine(hpen.Pen, rightSidePosX, yy, rightSidePosX + rowHdrOffs - hpen.PenExtra, yy);
            }

            // The separating line is drawn last, across the full width, so it lies over both the
            // cell backgrounds and the corner.
            if (spen.Visible)
            {
                int yy = headerY2 - spen.PenOffset;
                g.DrawLine(spen.Pen, x, yy, x + width - spen.PenExtra, yy);
            }

            // The pens held by the four line parameter sets are disposed here. The null checks
            // cover any set that has no pen.
            if (spen.Pen != null)
                spen.Pen.Dispose();
            if (fpen.Pen != null)
                fpen.Pen.Dispose();
            if (vpen.Pen != null)
                vpen.Pen.Dispose();
            if (hpen.Pen != null)
                hpen.Pen.Dispose();

            // Graphics.Clip hands back a Region copy, so the saved copy is disposed here. The
            // native region handle is freed next with DeleteObject.
            if (gdiPlusOldClip != null)
                gdiPlusOldClip.Dispose();

            iGNativeMethods.DeleteObject(oldClip);
        }

        /// <summary>
        /// Throws on a null Graphics. It returns without drawing when the width or height is zero
        /// or negative, for example when the row header has no width. The corner is painted as a
        /// plain header Item using the header hot-track and pressed back colours.
        /// </summary>
        private void DoDrawRowHeaderColHdr(Graphics g, int contentsAndFillX, int contentsAndFillY, int contentsAndFillWidth, int contentsAndFillHeight, iGControlState state, bool drawBackground, bool drawSystemBackground, bool rightToLeft)
        {
            if (g == null)
                throw new ArgumentNullException("g");
            if (contentsAndFillWidth <= 0 || contentsAndFillHeight <= 0)
                return;
            IiGControlPaint hdrToUse;
            IiGControlPaint cellCtrlsToUse;
            iGIndent cellIndent;
            bool plainSortInfo;
            GetHeaderDrawParams(true, out hdrToUse, out cellCtrlsToUse, out cellIndent, out plainSortInfo);

            hdrToUse.DrawHeader(g, contentsAndFillX, contentsAndFillY, contentsAndFillWidth, contentsAndFillHeight, iGHeaderPart.Item, state, Color.Empty, fHeaderHotTrackBackColor, fHeaderPressedItemBackColor, drawBackground, drawSystemBackground, rightToLeft);
        }

        /// <summary>
        /// XP-style rendering takes priority over Appearance. Any appearance other than Style3D
        /// uses the flat-style flags.
        /// </summary>
        private iGHdrHotTrackFlags GetHeaderHotTrackFlags()
        {
            if (fHeaderControlPaintStyle.RenderWithXPStyles)
                return fHeaderHotTrackFlagsXPStyles;
            switch (fHeaderControlPaintStyle.Appearance)
            {
                case iGControlPaintAppearance.Style3D:
                    return fHeaderHotTrackFlagsStyle3D;
                default: // iGControlPaintAppearance.StyleFlat
                    return fHeaderHotTrackFlagsStyleFlat;
            }
        }

        private bool IsHeaderHotTrackFlagSet(iGHdrHotTrackFlags flag)
        {
            return (GetHeaderHotTrackFlags() & flag) != 0;
        }

        /// <summary>
        /// A negative sortIndex means the column is not sorted, so empty params come back. Sort
        /// info can also be hidden by style unless forceDrawSortInfo is set. The icon is a square
        /// whose side is the font height rounded up, and the painter may adjust it. A number is
        /// shown only when sortIndex is above 0, so an index of 0 draws the icon alone.
        /// </summary>
        private SortInfoParams GetSortInfoParams(Graphics g, int sortIndex, IiGControlPaint controlPaint, Font font, iGColHdrStyle cellStyle, iGColHdrStyle colStyle, bool forceDrawSortInfo, bool plainSortInfo)
        {
            SortInfoParams sortInfoParams = new SortInfoParams();
            if (sortIndex < 0)
                return sortInfoParams;
            if (!forceDrawSortInfo)
            {
                if (!GetColHdrSortInfoVisible(cellStyle, colStyle))
                    return sortInfoParams;
            }
            IiGControlPaint controlPaintToUse;
            if (!plainSortInfo)
                controlPaintToUse = controlPaint;
            else
                controlPaintToUse = cControlPaintPlain;
            int sortIconSize = (int) Math.Ceiling(font.GetHeight(g));
            sortInfoParams.IconSize = controlPaintToUse.GetHeaderSortIconSize(new Size(sortIconSize, sortIconSize));
            if (sortIndex > 0)
            {
                sortInfoParams.Text = sortIndex.ToString();
                g.TextRenderingHint = fTextRenderingHint;
                sortInfoParams.TextSize = g.MeasureString(sortInfoParams.Text, font).ToSize();
            }
            // Adds 2 pixels of padding on each side. Example: an icon 12 wide and text 8 wide add
            // 24 to the width, and the height is the larger of the two heights.
            sortInfoParams.WholeSize.Width += 2 + sortInfoParams.IconSize.Width + sortInfoParams.TextSize.Width + 2;
            sortInfoParams.WholeSize.Height = Math.Max(sortInfoParams.TextSize.Height, sortInfoParams.IconSize.Height);
            return sortInfoParams;
        }

        /// <summary>
        /// Draws the col header area above the row header.
        /// </summary>
        /// <param name="g">The Graphics object to be drawn on.</param>
        /// <param name="x">Left coordinate of the area to draw.</param>
        /// <param name="y">Top coordinate of the area to draw.</param>
        /// <param name="width">Width of the area to draw.</param>
        /// <param name="height">Height of the area to draw.</param>
        /// <param name="drawBackground">Whether to fill the background.</param>
        /// <param name="drawSystemBackground">Whether to use the system background color.</param>
        /// <param name="adjustForPrinter">Indicates whether to adjust colors and text rendering for proper printing.</param>
        public void DrawRowHeaderColHdrContents(Graphics g, int x, int y, int width, int height, bool drawBackground, bool drawSystemBackground, bool adjustForPrinter)
        {
            // The printer flag lives in a field, so the finally block resets it even if drawing
            // throws. That keeps later on-screen painting from picking it up.
            fAdjustDrawingForPrinter = adjustForPrinter;
            try
            {
                DoDrawRowHeaderColHdr(g, x, y, width, height, iGControlState.Normal, drawBackground, drawSystemBackground, RightToLeft == RightToLeft.Yes);
            }
            finally
            {
                fAdjustDrawingForPrinter = false;
            }
        }

        /// <summary>
        /// Draws the content of the specified col header.
        /// </summary>
        /// <param name="g">The Graphics object to be drawn on.</param>
        /// <param name="rowIndex">The header row index of the cell.</param>
        /// <param name="colIndex">The column index of the cell.</param>
        /// <param name="x">Left coordinate of the rectangle that specifies the location of the cell extra fill and contents.</param>
        /// <param name="y">Top coordinate of the rectangle that specifies the location of the cell extra fill and contents.</param>
        /// <param name="width">Width of the rectangle that specifies the location of the cell extra fill and contents.</param>
        /// <param name="height">Height of the rectangle that specifies the location of the cell extra fill and contents.</param>
        /// <param name="drawBackground">Whether to fill the background.</param>
        /// <param name="drawSystemBackground">Whether to use the system background color.</param>
        /// <param name="plainSortInfo">Whether to draw the sort info using plain graphics.</param>
        /// <param name="drawComboButton">Whether to draw the combo button.</param>
        /// <param name="drawXButton">Whether to draw the X button.</param>
        /// <param name="adjustForPrinter">Indicates whether to adjust colors and text rendering for proper printing.</param>
        public void DrawColHdrContents(Graphics g, int rowIndex, int colIndex, int x, int y, int width, int height, bool drawBackground, bool drawSystemBackground, bool plainSortInfo, bool drawComboButton, bool drawXButton, bool adjustForPrinter)
        {
            // The caller's column index is raised by one before any check. The index then used for
            // validation, sort info, fHeaderSpanMap and DoDrawColHdr is one greater than the one
            // passed in.
            ++colIndex;

            if (g == null)
                throw new ArgumentNullException("g");
            CheckColHdrIndices(rowIndex, colIndex);
            if (width < 0)
                throw new ArgumentOutOfRangeException("width", "Width cannot be negative");
            if (height < 0)
                throw new ArgumentOutOfRangeException("height", "Height cannot be negative");

            IiGControlPaint hdrToUse;
            IiGControlPaint cellCtrlsToUse;
            iGIndent cellIndent;
            bool plainSortInfo2;
            // drawSystemBackground is passed as the first argument to GetHeaderDrawParams. The
            // caller's own plainSortInfo flag is the one that reaches DoDrawColHdr.
            GetHeaderDrawParams(drawSystemBackground, out hdrToUse, out cellCtrlsToUse, out cellIndent, out plainSortInfo2);

            iGSortOrder sortOrder;
            int sortIndex;
            GetColHdrSortInfoForDrawing(rowIndex, colIndex, false, out sortOrder, out sortIndex);

            fAdjustDrawingForPrinter = adjustForPrinter;
            try
            {
                // The cell is always drawn in Normal state. Its header data comes through the span
                // map, so a cell inside a span draws the span's shared header data.
                DoDrawColHdr(g, hdrToUse, cellCtrlsToUse, iGControlState.Normal, fHeaderSpanMap[rowIndex * fColCount + colIndex], rowIndex, colIndex, x, y, width, height, sortOrder, sortIndex, false, plainSortInfo, drawBackground, drawSystemBackground, drawComboButton, drawXButton);
            }
            finally
            {
                fAdjustDrawingForPrinter = false;
            }
        }

        /// <summary>
        /// The header data comes from the span's map value, and the column style comes from
        /// colIndex. Colours and font are resolved for the given state, then the painter draws the
        /// background. The rectangle is shrunk by the painter's indent before the contents are
        /// drawn. Example: a 100x20 cell with indents of 3 left, 3 right, 2 top and 2 bottom leaves
        /// 94x16 of content at x+3, y+2.
        /// </summary>
        private void DoDrawColHdr(Graphics g, IiGControlPaint headerControlPaint, IiGControlPaint cellCtrlsControlPaint, iGControlState cellState, int headerMapValue, int rowIndex, int colIndex, int contentsAndFillX, int contentsAndFillY, int contentsAndFillWidth, int contentsAndFillHeight, iGSortOrder sortOrder, int sortIndex, bool forceDrawSortInfo, bool plainSortInfo, bool drawBackground, bool drawSystemBackground, bool drawComboButton, bool drawXButton)
        {
            bool rightToLeft = RightToLeft == RightToLeft.Yes;

            iGColHdrData colHdrData = fColHdrs[headerMapValue];

            iGColHdrStyle colStyle = fColDatas[colIndex].ColHdrStyle;

            Color foreColor, backColor;
            Font fontToUse;
            GetUniCellFormattingNoSelected(iGGridSection.Header, rowIndex, colIndex, colHdrData.Style, null, colStyle, cellState, false, false, false, false, out foreColor, out backColor, out fontToUse);

            headerControlPaint.DrawHeader(g, contentsAndFillX, contentsAndFillY, contentsAndFillWidth, contentsAndFillHeight, iGHeaderPart.Item, cellState, foreColor, fHeaderHotTrackBackColor, fHeaderPressedItemBackColor, drawBackground, drawSystemBackground, rightToLeft);

            iGIndent cellIndent = headerControlPaint.GetHeaderIndent(rightToLeft);
            contentsAndFillX += cellIndent.fLeft;
            contentsAndFillWidth -= cellIndent.fRight + cellIndent.fLeft;
            contentsAndFillY += cellIndent.fTop;
            contentsAndFillHeight -= cellIndent.fTop + cellIndent.fBottom;

            // The resolved background colour and font are passed on, together with the header
            // painter and the sort order and index, so the contents and sort info are drawn inside
            // the indented area.
            DrawUniCellContents(iGGridSection.Header, g, cellCtrlsControlPaint, rowIndex, colIndex, contentsAndFillX, contentsAndFillY, contentsAndFillWidth, contentsAndFillHeight, drawBackground, contentsAndFillX, contentsAndFillY, contentsAndFillWidth, contentsAndFillHeight, colHdrData.Value, null, colHdrData.ImageIndex, colHdrData.Style, null, colStyle, false, false, false, false, false, cellState, false, false, false, iGRowType.Normal, iGTreeButtonState.Absent, false, Size.Empty, 0, iGTreeBranchState.None, null, drawComboButton, false, false, Color.Empty, backColor, fontToUse, headerControlPaint, sortOrder, sortIndex, forceDrawSortInfo, plainSortInfo, drawXButton);
            // The resolved font is disposed here only in printer-adjusted drawing. In normal
            // drawing this method leaves it alone.
            if (fAdjustDrawingForPrinter && fontToUse != null)
                fontToUse.Dispose();
        }

        /// <summary>
        /// Raises the CustomDrawColHdrForeground event.
        /// </summary>
        /// <param name="e">An iGCustomDrawColHdrEventArgs that contains the event data.</param>
        protected virtual void OnCustomDrawColHdrForeground(iGCustomDrawColHdrEventArgs e)
        {
            if (CustomDrawColHdrForeground != null)
                CustomDrawColHdrForeground(this, e);
        }

        /// <summary>
        /// Raises the CustomDrawColHdrBackground event.
        /// </summary>
        /// <param name="e">An iGCustomDrawColHdrEventArgs that contains the event data.</param>
        protected virtual void OnCustomDrawColHdrBackground(iGCustomDrawColHdrEventArgs e)
        {
            if (CustomDrawColHdrBackground != null)
                CustomDrawColHdrBackground(this, e);
        }

        /// <summary>
        /// A cell style that sets SortInfoVisible overrides the column style. When both are NotSet
        /// the sort info is shown, and any value other than False counts as visible. colStyle is
        /// dereferenced whenever the cell style does not decide, so it must not be null then.
        /// </summary>
        private bool GetColHdrSortInfoVisible(iGColHdrStyle cellStyle, iGColHdrStyle colStyle)
        {
            if (cellStyle == null || cellStyle.SortInfoVisible == iGBool.NotSet)
            {
                if (colStyle.SortInfoVisible == iGBool.NotSet)
                    return true;
                return colStyle.SortInfoVisible != iGBool.False;
            }
            return cellStyle.SortInfoVisible != iGBool.False;
        }
    }
}
