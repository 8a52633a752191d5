using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Security.Permissions;
using EvteRio.Windows.iGridLib;

namespace EvteRio.Windows.iGridLib
{
    /// <summary>
    /// Represents the iGrid grid control. Allows you to display and edit tabular data.
    /// </summary>
	public partial class iGrid : Control, ISupportInitialize
    {
        #region Columns

        #region Column widths

        /// <summary>
        /// Sets the new widths for the columns.
        /// </summary>
        /// <param name="colOrder">
        /// A column index (with 0 base value) from which (start) setup the new column widths.
        /// </param>
        /// <param name="oldWidths">
        /// An array of the old column widths.
        /// </param>
        /// <param name="visibleAllowResizeCount">
        /// A count of visible columns that can be resized.
        /// </param>
        /// <param name="delta">
        /// A count of pixils to increase / decrease the width of the columns.
        /// </param>
        /// <returns>
        /// A count of pixels the width of columns is changed.
        /// </returns>
        internal int SetColsWidths(int colOrder, int[] oldWidths, int visibleAllowResizeCount, int delta)
        {
            return SetColsWidths(colOrder, oldWidths, 0, 0, visibleAllowResizeCount, visibleAllowResizeCount, delta);
        }

        /// <summary>
        /// Sets the new widths for the columns.
        /// </summary>
        /// <param name="colOrder">
        /// A column index (with 0 base value) from which (start) setup the new column widths.
        /// </param>
        /// <param name="oldWidths">
        /// An array of the old column widths.
        /// </param>
        /// <param name="visibleAllowResizeCount">
        /// A count of visible columns that can be resized.
        /// </param>
        /// <param name="visibleAllowDecreaseCount">
        /// A count of visible columns that can be resized if the value of delta parameter is less than 0.
        /// </param>
        /// <param name="delta">
        /// A count of pixils to increase / decrease the width of the columns.
        /// </param>
        /// <returns>
        /// A count of pixels the width of columns is changed.
        /// </returns>
        internal int SetColsWidths(int colOrder, int[] oldWidths,
            int prohibitDecreaseColOrder, int prohibitDecreaseColCount,
            int visibleAllowResizeCount, int visibleAllowDecreaseCount, int delta)
        {
            // Determing the count of columns the width of which should be changed.
            int visibleCount;
            if (delta < 0)
                visibleCount = visibleAllowDecreaseCount;
            else
                visibleCount = visibleAllowResizeCount;

            if (visibleCount == 0)
                return 0;

            int difWidth;
            // Floor rounds toward negative infinity, so a negative delta gets a more negative
            // share. Example: delta -7 over 3 columns gives difWidth -3 and difPlus 2, and -3*3 +
            // 2 = -7.
            difWidth = (int)Math.Floor((double)delta / visibleCount);

            // difPlus is the leftover that the even share does not cover. It is handed to the
            // first column that takes it, and after that it carries any amount a column could not
            // absorb because of its MinWidth or MaxWidth.
            int difPlus;
            // For a positive delta the remainder is non-negative, e.g. delta 7 over 3 columns
            // gives difWidth 2 and difPlus 1. For a negative delta, C# % would keep the sign, so
            // the remainder is rebuilt from the floored share so that it stays non-negative.
            if (delta > 0)
                difPlus = delta % visibleCount;
            else
                difPlus = -difWidth * visibleCount + delta;

            int oldGridWidth = 0;

            // The first pass sets every width from the saved oldWidths. Later passes only push the
            // remaining difPlus onto the current widths, and the loop keeps going while some
            // amount is still left over.
            for (bool startCalculation = true; (difPlus != 0) | startCalculation; startCalculation = false)
            {
                // The real number of visible columns whithout column restrictions
                int visibleCountWidth = visibleCount;
                // j counts only the columns that take part, so the scan ends after visibleCount
                // resizable visible columns or at the last column, whichever comes first.
                for (int i = colOrder, j = 0;
                            (j < visibleCount) &&
                            (i < fColCount);
                            i++)
                {
                    int idx = fColIdxFromOrd[i];
                    iGColData item = fColDatas[idx];

                    bool allowProceed = item.AllowSizing;

                    // When shrinking, the columns in the range starting at
                    // prohibitDecreaseColOrder and covering prohibitDecreaseColCount columns are
                    // skipped. The two-argument overload passes 0 and 0, which makes this range
                    // empty.
                    if (delta < 0)
                        allowProceed &=
                              (i < prohibitDecreaseColOrder) ||
                              (i >= prohibitDecreaseColOrder + prohibitDecreaseColCount);

                    if (allowProceed && IsColVisible(item.Visible, item.ShowWhenGrouped, idx))
                    {
                        int oldWidth = item.Width;
                        int newWidth;
                        if (startCalculation)
                            newWidth = oldWidths[i - colOrder] + difWidth + difPlus;
                        else
                            newWidth = oldWidth + difPlus;
                        int minW = item.MinWidth;
                        int maxW = item.MaxWidth;
                        // A negative MinWidth is treated as 0, so no width can ever go below zero.
                        if (minW < 0)
                            minW = 0;
                        // The part of the new width beyond the bound is moved to difPlus, so the
                        // next allowed column absorbs it. For example, newWidth 5 with MinWidth 20
                        // leaves difPlus -15.
                        if (newWidth <= minW)
                        {
                            difPlus = newWidth - minW;
                            newWidth = minW;
                        }
                        else if ((maxW > 0) && (newWidth >= maxW))
                        {
                            difPlus = newWidth - maxW;
                            newWidth = maxW;
                        }
                        else
                        {
                            difPlus = 0;
                            visibleCountWidth--;
                        }
                        // This is the change actually applied, measured against the width before
                        // this pass. Summed over all passes, it gives the total change even when
                        // the delta is clamped.
                        oldGridWidth += newWidth - oldWidth;

                        fColDatas[idx].Width = newWidth;
                        j++;
                    }
                }
                // All participating columns hit a bound in this pass, so no further pass can place
                // the rest.
                if (visibleCountWidth == visibleCount)
                    break;
            }

            // The cached total width of the visible columns is kept in step with the change made
            // here, and the caller gets the same value back.
            if (oldGridWidth != 0)
                fVisibleColsWidthPlusGroupObjectLevelArea += oldGridWidth;

            return oldGridWidth;
        }

        /// <summary>
        /// Calculate width of range of columns
        /// </summary>
        /// <param name="colOrder">
        /// A index (with 0 base value) of the column to calculate the width from.
        /// </param>
        /// <param name="colCount">
        /// A count of the columns to calculate the width.
        /// </param>
        /// <returns>
        /// A summarized width of columns.
        /// </returns>
        int GetWidthFromWidths(int colOrder, int colCount)
        {
            int colsWidth = 0;
            // Hidden columns are skipped, so this is the width that is actually drawn for the
            // range.
            for (int i = colOrder + colCount - 1; i >= colOrder; --i)
			{
				int idx = fColIdxFromOrd[i];
				iGColData item = fColDatas[idx];
				if (IsColVisible(item.Visible, item.ShowWhenGrouped, idx))
					colsWidth += item.Width;
			}
            return colsWidth;
        }

        #endregion

        #region Column header action functions and events

        /// <summary>
        /// Stops performing the column header action.
        /// </summary>
        /// <param name="apply">
        /// Specifies whether to apply the column header action.
        /// The default value is true.
        /// </param>
        void DoStopHeaderActionColResize(bool apply)
        {
            fMouseData.State = iGControlState.Normal;
            fMouseData.MouseButton = MouseButtons.None;
            // Without immediate resizing, only an XOR-style line follows the mouse during the
            // drag. It is drawn again at its last spot to erase it, and the widths are applied
            // only now.
            if (!fImmediateColResizing)
            {
                iGColResizeData resizeData = (iGColResizeData)fMouseData.Tag;
                DrawVResizeLine(resizeData.LastRight);
                if (apply)
                {
                    // Moving the mouse to the right gives a positive value here. In right-to-left
                    // layout the sign is flipped, because a header grows toward the left there.
                    int delta = resizeData.OldX - fMouseData.MousePos.X;
                    if (RightToLeft == RightToLeft.Yes)
                        delta = -delta;
                    // Adjust delta to be between MinWidth and MaxWidth
                    delta = AdjustDelta(delta, resizeData);
                    // Grid-wide updates run only when some width really changed. They are skipped
                    // when every column was already at its bound.
                    if (SetColsWidths(fMouseData.ColOrder, resizeData.OldWidths, resizeData.VisibleAllowedCount, delta) != 0)
                    {
                        if (fAutoResizeCols)
                            DoAutoResizeCols(0, fMouseData.ColOrder + fMouseData.ColCount, false, false, false);
                        AutoHeightHeaderOnEvent(iGAutoHeightEvents.OnResizeCol, false);
                        AutoHeightFooterOnEvent(iGAutoHeightEvents.OnResizeCol, false);
                        InvalidateGridAndAdjustScrollBarsIfRedraw();
                    }
                }
            }
            // The cell bounds are refreshed after the resize, so the hot-tracked header matches
            // the new width.
            fMouseData.CellBounds = GetColHdrBounds(fMouseData.RowIndex, fMouseData.ColOrder);
            fColHdrDrawnHot.Bounds = fMouseData.CellBounds;

            int colsWidth = GetWidthFromWidths(fMouseData.ColOrder, fMouseData.ColCount);
            DoColWidthEndChange(colsWidth);

            fIsColResizing = false;
            // The saved widths are dropped only after DoColWidthEndChange has received the final
            // total.
            NullOldColWidths();
        }

        /// <summary>
        /// Adjusts delta to avoid obtaining widths that are outside of min/max bounds
        /// </summary>
        int AdjustDelta(int delta, iGColResizeData resizeData)
        {
            if (resizeData.ColsWidth + delta < resizeData.MinWidth)
                return resizeData.MinWidth - resizeData.ColsWidth;
            // A negative MaxWidth means there is no upper bound.
            if (resizeData.MaxWidth >= 0 && resizeData.ColsWidth + delta > resizeData.MaxWidth)
                return resizeData.MaxWidth - resizeData.ColsWidth;
            return delta;
        }

        /// <summary>
        /// Checks whether at least one column in the range can be resized.
        /// </summary>
        bool CanResizeAtLeastOneCol(int colOrder, int colCount)
        {
            bool allowSizing = false;
            int colsWidth = 0;
            for (int i = colOrder + colCount - 1; i >= colOrder; --i)
            {
                int colIdx = fColIdxFromOrd[i];
                iGColData colData = fColDatas[colIdx];
                if (IsColVisible(colData.Visible, colData.ShowWhenGrouped, colIdx))
                {
                    if (colData.AllowSizing)
                        allowSizing = true;
                    colsWidth += colData.Width;
                }
            }

            // Check auto resizing
            if (fAutoResizeCols & allowSizing)
            {
                allowSizing = false;
                bool dummy;
                // In right-to-left layout the visual left edge belongs to the last column of the
                // range.
                int x = ColToX(colOrder + (RightToLeft == RightToLeft.Yes ? colCount - 1 : 0), false, out dummy);
                int maxWidth, minWidth;
                GetColsMinMaxWidth(colOrder, colCount, x, x + colsWidth, true, true, out maxWidth, out minWidth);
                if (minWidth < maxWidth)
                    allowSizing = true;
            }
            return allowSizing;
        }

        /// <summary>
        /// Processes Header MouseMove for Col Move operation
        /// </summary>
        void ProcessHeaderMouseMoveColMove(int x, int y)
        {
            if (StartColMove(x, y))
            {
                int moveColHdrDrawX;
                int moveColHdrDrawY;
                DrawColMoveHdr(x, y, out moveColHdrDrawX, out moveColHdrDrawY);

                iGColMoveData moveData = fMouseData.Tag as iGColMoveData;
                Rectangle cellsBounds = GetCellsAreaBoundsNoRowHdr();
                Rectangle groupBoxBounds = GetGroupBoxBounds(RightToLeft == RightToLeft.Yes);
                // The dragged header image is still inside the group box area, so it counts as a
                // grouping target and must not start auto-scroll.
                bool beyondGroupBox = fGroupBoxVisible && moveColHdrDrawY + moveData.ColHdrBitmap.Height < groupBoxBounds.Bottom;
                if (!cellsBounds.Contains(fMouseData.MousePos) && !beyondGroupBox)
                {
                    int dummy;
                    iGAutoScrollMoveDirection direction = 
                        GetAutoScrollMoveDirection(x, y, cellsBounds, GetAutoScrollDirections(),
                            out moveData.AutoScrollDX, out dummy);
                    // The timer is started only once. Each later move just updates AutoScrollDX,
                    // which the tick reads.
                    if ((direction & (iGAutoScrollMoveDirection.Left | iGAutoScrollMoveDirection.Right)) != 0 && fAutoScrollTimer == null)
                    {
                        StartColMoveAutoScroll();
                        // Returning here leaves AutoScrollDX as it was just set, so the timer
                        // scrolls at that speed.
                        return;
                    }
                }
                else
                    moveData.AutoScrollDX = 0;
            }
        }

        /// <summary>
        /// Starts the column moving auto scroll.
        /// </summary>
        void StartColMoveAutoScroll()
        {
            StartAutoScrollTimer(new EventHandler(AutoScrollTimerColMove_Tick));
        }

        /// <summary>
        /// Performs the automatic column moving scrolling.
        /// </summary>
        void AutoScrollTimerColMove_Tick(object sender, EventArgs e)
        {
            // The drag may already have ended, by release or cancel, while the timer was still
            // running, so the timer stops itself.
            if (!IsColMoving())
            {
                StopAutoScrollTimer();
                return;
            }
            iGColMoveData moveData = fMouseData.Tag as iGColMoveData;
            AutoScrollScrollBars(moveData.AutoScrollDX, 0);
        }

        /// <summary>
        /// Performs the column move after scrolling.
        /// </summary>
        void MouseColMoveOnScroll()
        {
            // The cached header snapshot shows the old scroll position, so it is rebuilt after
            // scrolling. Otherwise stale headers would be drawn behind the dragged column.
            Bitmap headerBitmap, colHdrBitmap;
            int ydelta;
            GetColMoveDataHeaderBitmaps(out headerBitmap, out colHdrBitmap, out ydelta);
            iGColMoveData data = (iGColMoveData)fMouseData.Tag;
            data.ColHdrBitmap = colHdrBitmap;
            data.HeaderBitmap = headerBitmap;
            data.ColHdrBitmapYDelta = ydelta;
        }

        /// <summary>
        /// Draws column being moved.
        /// </summary>
        void DrawColMoveHdr(int x, int y, out int moveColHdrDrawX, out int moveColHdrDrawY)
        {
			bool isRightToLeft = RightToLeft == RightToLeft.Yes;
			int idx;
			iGColData item;
			iGColMoveData data = (iGColMoveData)fMouseData.Tag;
			// Each frame is put together off-screen from the cached header snapshot and then
			// copied in one call. This avoids flicker and also erases the image from the previous
			// frame.
			using (Graphics g_f = CreateGraphics())
			{
				using (Bitmap headerImage = new Bitmap(data.HeaderBitmap.Width, data.HeaderBitmap.Height, g_f))
				{
					using (Graphics g = Graphics.FromImage(headerImage))
					{
						// Copies initial control background and header in the place where the column is being moved.
						int borderSize = GetBorderSize();
						// The clip keeps the copied frame from drawing over the control border.
						g_f.SetClip(new Rectangle(borderSize, borderSize,
							Width - 2 * borderSize, Height - 2 * borderSize));
						g.DrawImageUnscaled(data.HeaderBitmap, 0, 0);

						// Finds a place where to draw the column being moved
						moveColHdrDrawX = fMouseData.CellBounds.X + x - fMouseData.MousePos.X;

						// Draws the column being moved
						if (fGroupBoxVisible && data.CanBeGrouped)
						{
							// The dragged header follows the mouse vertically only when it can be
							// dropped into the group box. Otherwise it stays on its header row.
							moveColHdrDrawY = fMouseData.CellBounds.Y + y - fMouseData.MousePos.Y;
							int headerAreaHeight = GetHeaderAreaHeight();
							// dy is how far the image would fall below the header area. It is
							// pulled back up so it stays visible, and then kept from rising above
							// the top border.
							int dy = moveColHdrDrawY + data.ColHdrBitmap.Height - headerAreaHeight - borderSize;
							if (dy > 0)
								moveColHdrDrawY = moveColHdrDrawY - dy;
							if (moveColHdrDrawY < borderSize)
								moveColHdrDrawY = borderSize;
						}
						else
							moveColHdrDrawY = fMouseData.CellBounds.Y + data.ColHdrBitmapYDelta;
						g.DrawImage(data.ColHdrBitmap, new Rectangle(moveColHdrDrawX, moveColHdrDrawY, data.ColHdrBitmap.Width, data.ColHdrBitmap.Height),
							0, 0, data.ColHdrBitmap.Width, data.ColHdrBitmap.Height, GraphicsUnit.Pixel, fColMoveImageAttributes);

						// Drawing a place to where the column can be moved
						bool canPlaceTo = false;
						if (fGroupBoxVisible)
						{
							int selectY = y;
							Rectangle groupBoxBounds = GetGroupBoxBounds(isRightToLeft);
							if (selectY < groupBoxBounds.Bottom)
							{
								// When the mouse is over the Group Header than the column can be grouped.
								// Determing the place where the column can be grouped
								int xOfCol;
								int indexToInsert = GetGroupIndexToInsert(g_f, x, isRightToLeft, out xOfCol);
								idx = fColIdxFromOrd[fMouseData.ColOrder];
								bool changeIndex;
								// Dropping a column that is already grouped next to its current
								// group position would change nothing, so no target is shown
								// there.
								if (!data.CanBeGrouped)
									changeIndex = false;
								else if (fMouseData.ColCount > 1)
									changeIndex = true;
								else if (fLastGroupObject != null && fLastGroupObject.fParams[idx].SortType != iGSortType.None)
								{
									if (fLastGroupObject.fParams[idx].SortIndex == indexToInsert - 1 ||
										fLastGroupObject.fParams[idx].SortIndex == indexToInsert)
									{
										changeIndex = false;
									}
									else
										changeIndex = true;
								}
								else
									changeIndex = true;
								if (changeIndex)
								{
									// Owner-Drawing an image representing a place of the group
									int y1;
									// Past the last group item, the marker goes under the last
									// item, because no item exists at that index.
									if (fLastGroupObject != null && fLastGroupObject.Count != 0 && indexToInsert == fLastGroupObject.Count)
										y1 = GetGroupBoxColHdrY(indexToInsert - 1, borderSize) + GetGroupBoxColHdrHeight();
									else
										y1 = GetGroupBoxColHdrY(indexToInsert, borderSize) + GetGroupBoxColHdrHeight();
									// The column being moved is taken out before it is inserted
									// again, so targets after its current position shift down by
									// one.
									if (fLastGroupObject != null && fLastGroupObject.fParams[idx].SortType != iGSortType.None && indexToInsert > fLastGroupObject.fParams[idx].SortIndex)
										indexToInsert--;
									// The handler result is reused while the target has not
									// changed, so DoColHdrDragging is not raised again on every
									// mouse move.
									if (data.MoveToGroupBox && data.MoveToOrderOrGroupIndex == indexToInsert)
										canPlaceTo = data.CanPlaceTo;
									else
									{
										canPlaceTo = DoColHdrDragging(indexToInsert, true);
										// The event handler may have cancelled the drag and
										// cleared the mouse state. In that case the frame is
										// abandoned.
										if (fMouseData.IsEmpty)
											return;
									}
									if (canPlaceTo)
									{
										if (fArrowUpIcon == null)
											fArrowUpIcon = new Icon(GetResourceStream("ArrowUp.ico"));
										// A rectangle of size zero makes the icon draw at its
										// natural size, centred on the column's x position.
										g.DrawIconUnstretched(fArrowUpIcon, new Rectangle(xOfCol - fArrowUpIcon.Width / 2, y1, 0, 0));
									}
									data.MoveToOrderOrGroupIndex = indexToInsert;
									data.MoveToGroupBox = true;
									data.CanPlaceTo = canPlaceTo;
									// Copies the image to the control
									g_f.DrawImageUnscaled(headerImage, 0, 0);
									return;
								}
								// The mouse is not postioned at the index from which the grouping is possible
								data.CanPlaceTo = false;
								data.MoveToOrderOrGroupIndex = -1;
								g_f.DrawImageUnscaled(headerImage, 0, 0);
								return;
							}
						}
						int colOrder;
						int colX;
                        int cellWidth;
                        bool drawVariableInMiddle;
                        bool dummyInMiddle;
                        int indPlus = 0;

						// Searches the current column order
						// Determing the position there the column is to be put
						if (fVisibleColCount == 0)
						{
                            drawVariableInMiddle = true;
							colOrder = data.RealColOrder;

                            if (isRightToLeft)
							    colX = Width - borderSize - fRowHeader.EffectiveWidth();
                            else
                                colX = borderSize + fRowHeader.EffectiveWidth();

                            cellWidth = 0;
						}
						else if (GetColFromXInternal(
							x, 0, true,										// Scan the whole window for the columns
							out colOrder,		// index of the column that mouse pointer is over
							out colX,	// left x-pixel of the column
							out cellWidth,	// the width of the column
                            Int32.MaxValue / 2, isRightToLeft,
                            out dummyInMiddle))						// The column mouse is over
						{
                            drawVariableInMiddle = true;
							// Finding the drawing position.
							if (isRightToLeft)
							{
								// In right-to-left layout a column is mirrored, so the left half
								// of a column means the drop goes after it.
								if (x < colX + cellWidth / 2)
								{
                                    // Moving right
									if (colOrder == fColCount - 1)
										indPlus = 1;
									else
									{
										do
										{
											// Finding the visible column from the left
											colOrder++;
											idx = fColIdxFromOrd[colOrder];
											item = fColDatas[idx];
											if (IsColVisible(item.Visible, item.ShowWhenGrouped, idx))
											{
												cellWidth = item.Width;
												colX -= cellWidth;
												break;
											}
											cellWidth = 0;
										}
										while (colOrder < data.RealColOrder);
									}
								}
								else
								{
									// Going back over hidden columns stops at the end of the
									// dragged block, so the target never lands inside it.
									while (colOrder > data.RealColOrder + data.RealColCount)
									{
										// Moving left
										idx = fColIdxFromOrd[colOrder - 1];
										item = fColDatas[idx];
										if (IsColVisible(item.Visible, item.ShowWhenGrouped, idx))
											break;
										colOrder--;
										colX += cellWidth;
										cellWidth = 0;
									}
								}
							}
							else
							{
								if (x > colX + cellWidth / 2)
								{
                                    // Moving right
									if (colOrder == fColCount - 1)
										indPlus = 1;
									else
									{
										do
										{
											// Finding the visible column from the left
											colOrder++;
											colX += cellWidth;
											idx = fColIdxFromOrd[colOrder];
											item = fColDatas[idx];
											if (IsColVisible(item.Visible, item.ShowWhenGrouped, idx))
											{
												cellWidth = item.Width;
												break;
											}
											cellWidth = 0;
										}
										while (colOrder < data.RealColOrder);
									}
								}
								else
								{
									while (colOrder > data.RealColOrder + data.RealColCount)
									{
										// Moving left
										idx = fColIdxFromOrd[colOrder - 1];
										item = fColDatas[idx];
										if (IsColVisible(item.Visible, item.ShowWhenGrouped, idx))
											break;
										colOrder--;
										cellWidth = 0;
									}
								}
							}
							// The target is moved along until it sits on a boundary where the
							// columns can be split, that is, at a visible column or a point where
							// CanSeparateCols allows it. This keeps merged header cells from being
							// broken apart.
							if (colOrder > data.RealColOrder + data.RealColCount && indPlus == 0)
							{
								for (; ; )
								{
									idx = fColIdxFromOrd[colOrder];
									item = fColDatas[idx];
									if (IsColVisible(item.Visible, item.ShowWhenGrouped, idx) ||
										CanSeparateCols(fColIdxFromOrd[colOrder - 1], idx, data.Rows))
									{
										break;
									}
									if (colOrder == fColCount - 1)
									{
										indPlus = 1;
										break;
									}
									colOrder++;
								}
							}
							else if (colOrder < data.RealColOrder)
							{
								// The scan stops at order 1 and never checks order 0, because
								// CanSeparateCols looks at the column before.
								for (; colOrder > 1; colOrder--)
								{
									idx = fColIdxFromOrd[colOrder - 1];
									item = fColDatas[idx];
									if (IsColVisible(item.Visible, item.ShowWhenGrouped, idx) ||
										CanSeparateCols(idx, fColIdxFromOrd[colOrder], data.Rows))
									{
										break;
									}
								}
							}
						}
						else
                        {
                            drawVariableInMiddle = false;
                        }

                        // Draws the column being moved
                        if (drawVariableInMiddle)
                        {
                            bool collapseColInds;
                            if (fMouseData.HeaderGroupBox)
                                collapseColInds = true;
                            else
                            {
                                // Moving to a spot with no visible column in between would change
                                // nothing that shows, so no arrow is drawn.
                                if (colOrder < data.RealColOrder || colOrder + indPlus > data.RealColOrder + data.RealColCount)
                                    collapseColInds = AreThereVisibleColBetween(data.RealColOrder, data.RealColCount, colOrder + indPlus);
                                else
                                    collapseColInds = false;
                            }
                            // Targets after the dragged block are shifted to the index they will
                            // have once the block is removed, and indPlus is added for an
                            // end-of-row drop.
                            if (colOrder >= data.RealColOrder + data.RealColCount)
                                colOrder += indPlus - data.RealColCount;
                            if (collapseColInds && data.StartOrder <= colOrder && data.EndOrder >= colOrder)
                            {
                                if (!data.MoveToGroupBox && data.MoveToOrderOrGroupIndex == colOrder)
                                    canPlaceTo = data.CanPlaceTo;
                                else
                                {
                                    string messageToUser;
                                    canPlaceTo = CanPlaceColsTo(data.RealColOrder, colOrder, data.RealColCount, data.Rows, out messageToUser);
                                    if (canPlaceTo)
                                    {
                                        canPlaceTo = DoColHdrDragging(colOrder, false);
                                        if (fMouseData.IsEmpty)
                                            return;
                                    }
                                }
                                if (canPlaceTo)
                                {
                                    if (fArrowsIcon == null)
                                        fArrowsIcon = new Icon(GetResourceStream("Arrows.ico"));
                                    if (isRightToLeft)
                                        colX += (1 - indPlus) * cellWidth + 1;
                                    else
                                        colX += indPlus * cellWidth;
                                    // The arrow icon is moved left by 8 pixels so it sits centred
                                    // on the boundary between columns.
                                    colX -= 8;
                                    int yArrow;
                                    if (fMouseData.HeaderGroupBox)
                                        yArrow = data.HeaderBitmap.Height - fHeaderRows[0].Height / 2 - 4;
                                    else
                                        yArrow = fMouseData.CellBounds.Y + fMouseData.CellBounds.Height / 2 - 4;
                                    g.DrawIconUnstretched(fArrowsIcon, new Rectangle(colX, yArrow, 0, 0));
                                }
                            }
                            data.CanPlaceTo = canPlaceTo;
                            data.MoveToOrderOrGroupIndex = colOrder;
                            data.MoveToGroupBox = false;
                        }
                        else
                        {
                            data.CanPlaceTo = false;
                            data.MoveToOrderOrGroupIndex = -1;
                        }
					}

                    // Copies the image to the control
					g_f.DrawImageUnscaled(headerImage, 0, 0);
				}
			}
        }

        /// <summary>
        /// Check the enablement of Col Move operation and sets Col Move Data
        /// </summary>
        bool StartColMove(int x, int y)
        {
            // The move data is created once, on the first move that qualifies. Later moves reuse
            // it.
            if (fMouseData.Tag == null)
            {
                if (!fMouseData.MouseDownOnAColHdr)
                    return false;

                // The distance between the x-mouse position and the left x-position of the column header
                // When pressed the left or the rigth mouse button over the column header
                if (Math.Abs(x - fMouseData.MouseDownMousePos.X) < 5)
                {
                    if (!fGroupBoxVisible || Math.Abs(y - fMouseData.MouseDownMousePos.Y) < 5)
                        return false;
                }
                int realColOrder, realColCount;
                bool[] rows;
                string messageToUser;
                if (!CanMoveCols(fMouseData.ColOrder, fMouseData.ColCount,
                    out realColOrder, out realColCount, out rows, out messageToUser))
                {
                    return false;
                }
                else
                {
                    if (!DoColHdrStartDrag())
                        return false;
                    // The start-drag handler may have cancelled the mouse operation.
                    if (fMouseData.IsEmpty)
                        return false;
                    // Checking for merged area if any
                    int leftOrder, mergedColCount;
                    GetMergedColHdrLeftAndRightOrder(fMouseData.ColOrder, out leftOrder, out mergedColCount);
                    // When the clicked header is part of a merged header and is the only visible
                    // part of it, the whole merged block moves as one.
                    if (mergedColCount > 1)
                    {
                        int visibleTotalCount = GetVisibleColCount(leftOrder, mergedColCount);
                        if (fMouseData.HeaderGroupBox && visibleTotalCount == 0 ||
                            !fMouseData.HeaderGroupBox && visibleTotalCount == 1)
                        {
                            bool[] realRows;
                            int realStartOrder, realEndOrder;
                            if (CanMoveCols(leftOrder, mergedColCount, out realStartOrder, out realEndOrder, out realRows, out messageToUser))
                            {
                                fMouseData.Tag = GetColMoveData(realStartOrder, realEndOrder, realRows,
                                    leftOrder, mergedColCount);
                                return true;
                            }
                        }
                    }
                    fMouseData.Tag = GetColMoveData(realColOrder, realColCount, rows,
                        fMouseData.ColOrder, fMouseData.ColCount);
                }
            }
            return true;
        }

        /// <summary>
        /// Check if there are visible columns between column positions colOrder1 and colOrder2.
        /// </summary>
        bool AreThereVisibleColBetween(int colOrder1, int colCount1, int colOrder2)
        {
            int start, end;
            // This checks only the gap between the block and the target and leaves out the block
            // itself. For a move to the right the gap starts after the block.
            if (colOrder2 > colOrder1)
            {
                start = colOrder1 + colCount1;
                end = colOrder2 - 1;
            }
            else
            {
                start = colOrder2;
                end = colOrder1 - 1;
            }
            for (int i = start; i <= end; ++i)
            {
                int idx = fColIdxFromOrd[i];
                if (IsColVisible(idx))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true if column Move operation is in progress.
        /// </summary>
        bool IsColMoving()
        {
            return !fMouseData.IsEmpty
                    && fMouseData.State == iGControlState.Pressed
                    && fMouseData.MouseButton == MouseButtons.Left
                    && fMouseData.Area == iGMouseArea.Header
                    && fMouseData.Tag is iGColMoveData;
        }

        /// <summary>
        /// Stops performing the column header action.
        /// </summary>
        /// <param name="apply">
        /// Specifies whether to apply the column header action.
        /// The default value is true.
        /// </param>
        void DoStopHeaderActionColMove(bool apply)
        {
            fMouseData.State = iGControlState.Normal;
            fMouseData.MouseButton = MouseButtons.None;
            iGColMoveData moveData = (iGColMoveData)fMouseData.Tag;
            // The drop is applied only if the last drawn frame showed a valid target, and the
            // end-drag handler may still veto it.
            if (apply && moveData.CanPlaceTo)
            {
                bool oldHeaderGroupBox = fMouseData.HeaderGroupBox;
                int oldColOrder = fMouseData.ColOrder;
                int oldColCount = fMouseData.ColCount;
                if (DoColHdrEndDrag(moveData.MoveToOrderOrGroupIndex, moveData.MoveToGroupBox))
                {
                    if (moveData.MoveToGroupBox)
                    {
                        // The index passed is the column index minus one.
                        // CheckUnmergeCellsSortGroup may refuse, and then no grouping happens.
                        if (CheckUnmergeCellsSortGroup(iGUnmergeCellsRequiredReason.Grouping, fColIdxFromOrd[oldColOrder] - 1))
                        {
                            if (oldHeaderGroupBox)
                            {
                                SetGroupObjPropsFromLastGroupObj();
                                GroupObject.MoveGroupCol(fColIdxFromOrd[oldColOrder], moveData.MoveToOrderOrGroupIndex);
                            }
                            else
                            {
                                int cntInsCols = 0, idx = 0;
                                for (int i = oldColOrder; i < oldColOrder + oldColCount; i++)
                                {
                                    int idx1 = fColIdxFromOrd[i];
                                    if (IsColVisible(idx1))
                                    {
                                        if (cntInsCols == 0)
                                            idx = idx1;
                                        cntInsCols++;
                                    }
                                }
                                SetGroupObjPropsFromLastGroupObj();
                                // A single visible column that is already grouped is moved within
                                // the grouping instead of being inserted a second time.
                                if (cntInsCols == 1 && fLastGroupObject != null && fLastGroupObject.fParams[idx].SortType != iGSortType.None)
                                {
                                    GroupObject.MoveGroupCol(idx, moveData.MoveToOrderOrGroupIndex);
                                }
                                else
                                {
                                    GroupObject.InsertVisibleCols(moveData.MoveToOrderOrGroupIndex, oldColOrder, oldColCount);
                                }
                            }
                            Group();
                        }
                    }
                    else if (oldHeaderGroupBox)
                        RemoveColFromGroupBox(oldColOrder, moveData.RealColOrder,
                            moveData.MoveToOrderOrGroupIndex, moveData.RealColCount);
                    else
                        MoveColsInternal(moveData.RealColOrder,  // source index
                            moveData.MoveToOrderOrGroupIndex,    // destination index
                            moveData.RealColCount); // number of columns to move
                }
            }
            // The bitmaps are released whether or not the move was applied. After this the move
            // data can no longer be drawn.
            moveData.ColHdrBitmap.Dispose();
            moveData.HeaderBitmap.Dispose();
            Invalidate();
        }

        void RemoveColFromGroupBox(int colOrder, int srcOrder, int dstOrder, int colCount)
        {
            if (CheckUnmergeCellsSortGroup(iGUnmergeCellsRequiredReason.Grouping, fColIdxFromOrd[colOrder] - 1))
            {
                SetGroupObjPropsFromLastGroupObj();
                // Clearing the sort order takes the column out of the grouping before it is put
                // back among the columns.
                GroupObject.SetSortOrder(GroupObject.fParams[fColIdxFromOrd[colOrder]].SortIndex, iGSortOrder.None);
                MoveColsInternal(srcOrder, dstOrder, colCount);
                Group();
            }
        }

        /// <summary>
        /// Gets the data for column moving.
        /// </summary>
        void GetColMoveDataHeaderBitmaps(out Bitmap headerBitmap, out Bitmap colHdrBitmap, out int colHdrBitmapYDelta)
        {
            colHdrBitmapYDelta = 0;
            using (Graphics graphics = CreateGraphics())
            {
                // Creates the image of the column header
                int borderSize = GetBorderSize();
                int headerAreaHeight = GetHeaderAreaHeight();
                // The snapshot includes the border height, so it can be copied at the control
                // origin without offsets.
                headerBitmap = new Bitmap(Width, headerAreaHeight + borderSize, graphics);
                using (Graphics g = Graphics.FromImage(headerBitmap))
                {
                    g.Clear(BackColor);
                    Rectangle rect = new Rectangle(0, 0, headerBitmap.Width, headerBitmap.Height);
                    OnPaintBackground(new PaintEventArgs(g, rect));
                    DrawHeader(g, borderSize, borderSize, headerBitmap.Width - 2 * borderSize,
                        headerBitmap.Height, new Rectangle(0, 0, headerBitmap.Width, headerBitmap.Height));
                    DrawScrollBars(g);
                }

                // Create the image of the column
                IiGControlPaint dummyPaint1, dummyPaint2;
                iGIndent dummyIndent;
                bool headerGroupBox;
                GetHeaderDrawParams(true, out dummyPaint1, out dummyPaint2, out dummyIndent, out headerGroupBox);
                int draw_w = fMouseData.CellBounds.Width, draw_h = fMouseData.CellBounds.Height;
                Rectangle colBounds = new Rectangle(0, 0,
                    fMouseData.CellBounds.Width, fMouseData.CellBounds.Height);
                if (!headerGroupBox)
                {
                    // Deflate the cell bounds to fit the remaining horizontal lines
                    if (fMouseData.HeaderGroupBox)
                    {
                        colBounds.Inflate(-1, -1);
                    }
                    else
                    {
                        int horLineWidth = GetHeaderHGridLineWidth(fMouseData.RowIndex);

                        // The trailing grid lines are left out of the image. The cell is then
                        // widened by one pixel and, except for the last header row without a group
                        // box, extended upward so the grid line above is covered.
                        // colHdrBitmapYDelta moves the image up to match.
                        colBounds.Width -= GetHeaderVGridLineWidth(fMouseData.ColOrder + fMouseData.ColCount - 1);
                        colBounds.Height -= horLineWidth;

                        draw_w = fMouseData.CellBounds.Width + 1;
                        draw_h = fMouseData.CellBounds.Height;

                        colBounds.X += 1;
                        if (fGroupBoxVisible || fMouseData.RowIndex < GetHeaderLastVisibleRowIndex())
                        {
                            colHdrBitmapYDelta = -horLineWidth;
                            draw_h += horLineWidth;
                            colBounds.Y += horLineWidth;
                        }
                    }
                }
                colHdrBitmap = new Bitmap(draw_w, draw_h, graphics);
                using (Graphics g = Graphics.FromImage(colHdrBitmap))
                {
                    // Draw the image of the column header
                    int colIdx = fColIdxFromOrd[fMouseData.ColOrder];
                    iGControlState colHdrState = GetColHdrState(fMouseData.RowIndex, colIdx);
                    // fHeaderSpanMap is laid out row by row, with fColCount entries for each
                    // header row.
                    int span = fHeaderSpanMap[fMouseData.RowIndex * fColCount + colIdx];
                    DoDrawColHdr(g, dummyPaint1, dummyPaint2, colHdrState, span, fMouseData.RowIndex, colIdx,
                        colBounds.X, colBounds.Y, colBounds.Width, colBounds.Height,
                        iGSortOrder.None, -1, false, false, true, true, false, false);
                    using (Pen pen = new Pen(fGroupBoxColHdrBorderColor, 1.0f))
                        g.DrawRectangle(pen, 0, 0, draw_w - 1, draw_h - 1);
                }
            }
        }

        /// <summary>
        /// Stores the data for column moving.
        /// </summary>
        iGColMoveData GetColMoveData(int startIndex, int endIndex, bool[] rows, int realColOrder, int realColCount)
        {
            Bitmap headerBitmap, colHdrBitmap;
            int ydelta;
            GetColMoveDataHeaderBitmaps(out headerBitmap, out colHdrBitmap, out ydelta);
            // Grouping is offered only when the grid does not stay sorted and every column in the
            // dragged range can be grouped.
            bool canBeGrouped = fStaySorted == false && !ColRangeContainsNonGroupableCols(fMouseData.ColOrder, fMouseData.ColCount);
            return new iGColMoveData(headerBitmap, colHdrBitmap, ydelta, startIndex, endIndex, rows,
                canBeGrouped, realColOrder, realColCount, 0);
        }

        void GetMergedColHdrLeftAndRightOrder(int colOrder, out int boundColOrder, out int boundColCount)
        {
            boundColOrder = colOrder;
            // The scan stops at order 1 and does not check whether order 0 joins order 1.
            while (boundColOrder > 1)
            {
                if (CanSeparateCols(fColIdxFromOrd[boundColOrder], fColIdxFromOrd[boundColOrder - 1],
                    null))
                {
                    break;
                }
                boundColOrder--;
            }
            int colOrder2 = colOrder;
            for (; colOrder2 < fColCount - 1; colOrder2++)
            {
                if (CanSeparateCols(fColIdxFromOrd[colOrder2], fColIdxFromOrd[colOrder2 + 1],
                    null))
                {
                    break;
                }
            }
            boundColCount = colOrder2 - boundColOrder + 1;
        }

        int GetVisibleColCount(int colOrder, int colCount)
        {
            int visibleCount = 0;
            for (int i = colOrder + colCount - 1; i >= colOrder; i--)
            {
                int idx = fColIdxFromOrd[i];
                if (IsColVisible(idx))
                    visibleCount++;
            }
            return visibleCount;
        }
        #endregion

		#region Operations on columns

		/// <summary>
		/// Performs the inner function when mouse leaves the control.
		/// </summary>
		void RaiseMouseLeaveEvent()
		{
			switch (fMouseData.Area)
			{
				case iGMouseArea.Cells:
					DoCellMouseLeaveWrapper();
					break;
				case iGMouseArea.Header:
					DoColHdrMouseLeaveWrapper();
					break;
				case iGMouseArea.Footer:
					DoFooterCellMouseLeaveWrapper();
					break;
				case iGMouseArea.RowHdr:
					DoRowHdrMouseLeave();
					break;
				case iGMouseArea.RowResize:
					DoRowResizeAreaMouseLeave();
					break;
			}
		}

		/// <summary>
		/// Performs the inner function when mouse leaves the control if needed
		/// </summary>
		/// <returns>
		/// true if new area's mouse down is acceptable; false otherwise. 
		/// </returns>
		bool RaiseMouseLeaveEventForPreviousMouseArea(iGMouseArea currentMouseArea)
		{
			if (!fMouseData.IsEmpty)
			{
				if (currentMouseArea != fMouseData.Area)
					RaiseMouseLeaveEvent();
				// A leave handler may have cleared the mouse state. That tells the caller to drop
				// the new mouse-down.
				if (fMouseData.IsEmpty)
                    return false;
            }
            return true;
		}

		#region Footer

		void ProcessFooterMouseMovePressed(int x, int y, MouseButtons button)
		{
			fMouseData.MousePos = new Point(x, y);
			DoFooterCellMouseMove(button);
		}

		#endregion

		#endregion

        #endregion
	}
}
