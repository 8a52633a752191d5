using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>A row whose bottom divider lies under the mouse, so the user can resize it.</summary>
	internal struct RowToResizeInfo
	{
		public int RowIndex;
		public int RowY;
		public int RowHeight;
		public bool IsOverRowHdr;
		public int MinHeight;
		/// <summary>
		/// 0 means there is no upper limit.
		/// </summary>
		public int MaxHeight;
	}

	/// <summary>The state of a row resize by the mouse (kept in the mouse data's Tag).</summary>
	internal class iGResizeRowData
	{
		public bool IsOverRowHdr;
		public int RowY;
		public int OldHeight;
		public int NewHeight;
		public int MinHeight;
		public int MaxHeight;
		/// <summary>
		/// int.MinValue means no resize line is on screen.
		/// </summary>
		public int LineY = int.MinValue;
	}

	public partial class iGrid
	{
		#region Column sizing

		/// <summary>Whether the columns that allow sizing are resized so that the visible columns fill the grid's width.</summary>
		[DefaultValue(false)]
		[Category("Behavior"), Description("Determines whether the columns are resized so that they fill the width of the grid.")]
		public bool AutoResizeCols
		{
			get { return fAutoResizeCols; }
			set
			{
				if (fAutoResizeCols == value)
					return;
				fAutoResizeCols = value;
				NullOldColWidths();
				// Switching the mode on resizes the columns at once. Switching it off leaves the
				// current widths as they are.
				if (value)
					DoAutoResizeCols();
			}
		}

		/// <summary>What auto width fits a column to: its header, its cells, or both.</summary>
		[DefaultValue(iGAutoWidthColMode.HeaderAndCells)]
		[Category("Behavior"), Description("Determines what the automatic width of a column takes into account.")]
		public iGAutoWidthColMode AutoWidthColMode
		{
			get { return fAutoWidthColMode; }
			set { fAutoWidthColMode = value; }
		}

		#endregion Column sizing

		#region Auto height of the header and footer

		private bool ShallHeaderAutoHeightOnEvent(iGAutoHeightEvents autoHeightEvent)
		{
			// The events are bit flags, so any matching bit makes the header refit.
			return (fHeaderAutoHeightEvents & autoHeightEvent) != 0;
		}

		private bool ShallFooterAutoHeightOnEvent(iGAutoHeightEvents autoHeightEvent)
		{
			return (fFooterAutoHeightEvents & autoHeightEvent) != 0;
		}

		/// <summary>Fits the header rows to their contents when the header is set to follow this kind of change.</summary>
		internal void AutoHeightHeaderOnEvent(iGAutoHeightEvents autoHeightEvent, bool adjustScrollBarsIfRedraw)
		{
			// Measuring needs the window; the header is fitted when it is created.
			if (!ShallHeaderAutoHeightOnEvent(autoHeightEvent) || !IsHandleCreated || fHeaderRows == null)
				return;
			AutoHeightHeader(adjustScrollBarsIfRedraw);
		}

		internal void AutoHeightFooterOnEvent(iGAutoHeightEvents autoHeightEvent, bool adjustScrollBarsIfRedraw)
		{
			if (!ShallFooterAutoHeightOnEvent(autoHeightEvent) || !IsHandleCreated || !fFooterVisible || fFooterRows == null)
				return;
			AutoHeightFooter(adjustScrollBarsIfRedraw);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			HeaderOnHandleCreated();
			// The footer is fitted here because its height could not be measured before the handle
			// existed.
			AutoHeightFooterOnEvent(iGAutoHeightEvents.OnContentsChange, false);
			AdjustScrollBars();
		}

		/// <summary>A row is at least as tall as its row header glyph area needs.</summary>
		private void IncludeRowHdrHeightInAutoHeightRowResult(int rowIndex, ref int preferredHeight, Graphics g)
		{
			// The row header counts toward a row's height only in RowHdrAndCells mode and only
			// when the row header is shown.
			if (fAutoHeightRowMode != iGAutoHeightRowMode.RowHdrAndCells || !fRowHeader.Visible)
				return;
			int glyphHeight = 0;
			int customHeight;
			bool includeIndents;
			DoCustomDrawRowHdrGetHeight(rowIndex, g, ref glyphHeight, out customHeight, out includeIndents);
			preferredHeight = Math.Max(preferredHeight, Math.Max(glyphHeight, customHeight));
		}

		#endregion Auto height of the header and footer

		#region Contents size

		/// <summary>
		/// The height a cell's contents need with the content indent: the text wrapped to the
		/// available width, the image, the check box.
		/// </summary>
		private int GetUniCellContentsWithIndentsHeight(iGGridSection section, Graphics g, int rowIndex, int colOrder, Font font, int availableWidth, object value, object auxValue, int imageIndex, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, IiGControlPaint controlPaint, int sortIndex, bool forceSortInfo, bool measureText)
		{
			// A column order out of range gives column index -1.
			int colIndex = colOrder >= 0 && colOrder < fColCount ? fColIdxFromOrd[colOrder] : -1;
			iGIndent indent = GetPropFromStyles_ContentIndent(cellStyle, rowStyle, colStyle);
			iGCellDrawType drawType = section == iGGridSection.Footer ? iGCellDrawType.Text : GetPropFromStyles_DrawType(cellStyle, rowStyle, colStyle);
			iGCellContents contents = GetUniCellContentsInternal(section, -1, colIndex, value, auxValue, imageIndex, cellStyle, rowStyle, colStyle, drawType, iGCellDrawTypeFlags.None, GetPropFromStyles_DrawFlags(cellStyle, rowStyle, colStyle), null);
			int height = 0;
			// int.MaxValue stands for unlimited width and is kept as is. Otherwise the left and
			// right indents are taken off.
			int textWidth = availableWidth == int.MaxValue ? int.MaxValue : availableWidth - indent.fLeft - indent.fRight;
			if (drawType == iGCellDrawType.Check)
				height = GetCheckBoxSize(fCellControlPaintStyle.ControlPaint).Height;
			else if (IsCellImageReallyDrawn(contents))
			{
				height = contents.ImageList.ImageSize.Height;
				if (textWidth != int.MaxValue)
					textWidth -= contents.ImageList.ImageSize.Width + 2;
			}
			if (drawType != iGCellDrawType.Check && font != null)
			{
				// An empty cell is measured with sample text, so it still gets the height of one
				// line.
				string text = string.IsNullOrEmpty(contents.Text) ? "Wg" : contents.Text;
				g.TextRenderingHint = fTextRenderingHint;
				using (StringFormat sf = GetUniCellStringFormat(section, rowIndex, colIndex, cellStyle, rowStyle, colStyle))
				{
					// With no width limit, no room, or NoWrap, the text is measured on one line.
					// Otherwise it wraps to textWidth.
					SizeF size = textWidth == int.MaxValue || textWidth <= 0 || (sf.FormatFlags & StringFormatFlags.NoWrap) != 0
						? g.MeasureString(text, font, new PointF(0, 0), sf)
						: g.MeasureString(text, font, textWidth, sf);
					height = Math.Max(height, (int)Math.Ceiling(size.Height));
				}
			}
			return height + indent.fTop + indent.fBottom;
		}

		/// <summary>
		/// The width a cell's contents need on one line with the content indent: check box or
		/// image, text, the cell buttons and, in the header, the sort info.
		/// </summary>
		private int GetUniCellContentsWithIndentsWidth(iGGridSection section, Graphics g, Font font, int availableHeight, object value, object auxValue, int imageIndex, int rowIndex, int colIndex, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, IiGControlPaint controlPaint, int sortIndex, bool forceSortInfo, bool measureText)
		{
			iGIndent indent = GetPropFromStyles_ContentIndent(cellStyle, rowStyle, colStyle);
			iGCellDrawType drawType = section == iGGridSection.Footer ? iGCellDrawType.Text : GetPropFromStyles_DrawType(cellStyle, rowStyle, colStyle);
			iGCellDrawTypeFlags flags = section == iGGridSection.Footer ? iGCellDrawTypeFlags.None : GetPropFromStyles_DrawTypeFlags(cellStyle, rowStyle, colStyle);
			IiGDropDownControl dropDown = section == iGGridSection.Footer ? null : GetPropFromStyles_DropDownControl(cellStyle, rowStyle, colStyle);
			iGCellContents contents = GetUniCellContentsInternal(section, -1, colIndex, value, auxValue, imageIndex, cellStyle, rowStyle, colStyle, drawType, flags, GetPropFromStyles_DrawFlags(cellStyle, rowStyle, colStyle), dropDown);
			int width = indent.fLeft + indent.fRight;
			if (drawType == iGCellDrawType.Check)
				width += GetCheckBoxSize(fCellControlPaintStyle.ControlPaint).Width;
			else
			{
				if (IsCellImageReallyDrawn(contents))
					width += contents.ImageList.ImageSize.Width + 2;
				if (measureText && IsCellTextReallyDrawn(contents) && font != null)
				{
					g.TextRenderingHint = fTextRenderingHint;
					using (StringFormat sf = GetUniCellStringFormat(section, rowIndex, colIndex, cellStyle, rowStyle, colStyle))
					{
						// The width is measured for one untrimmed line. The extra 1 pixel covers
						// rounding.
						sf.FormatFlags |= StringFormatFlags.NoWrap;
						sf.Trimming = StringTrimming.None;
						width += (int)Math.Ceiling(g.MeasureString(contents.Text, font, new PointF(0, 0), sf).Width) + 1;
					}
				}
			}
			int buttonWidth = GetCellButtonSize().Width + 1;
			// The ellipsis button counts only in the cells, while the combo button counts in any
			// section.
			if (ShouldDrawEllipsisButton(flags) && section == iGGridSection.Cells)
				width += buttonWidth;
			if (ShouldDrawComboButton(drawType, flags, dropDown))
				width += buttonWidth;
			if (section == iGGridSection.Header)
			{
				IiGControlPaint paint = controlPaint ?? fHeaderControlPaintStyle.ControlPaint;
				iGIndent hdrIndent = paint.GetHeaderIndent(RightToLeft == RightToLeft.Yes);
				width += hdrIndent.fLeft + hdrIndent.fRight;
				// A negative sortIndex means no sort info is shown.
				if (sortIndex >= 0 && font != null)
				{
					SortInfoParams p = GetSortInfoParams(g, sortIndex, paint, font, cellStyle as iGColHdrStyle, colStyle as iGColHdrStyle, forceSortInfo, false);
					width += p.WholeSize.Width;
				}
			}
			return width;
		}

		#endregion Contents size

		#region Row resizing

		/// <summary>The row whose bottom divider is under the point (in the row header, or in the cells as the mode allows).</summary>
		private bool GetRowToResize(int x, int y, out RowToResizeInfo info)
		{
			info = new RowToResizeInfo();
			info.RowIndex = -1;
			if (fRowResizeMode == iGRowResizeMode.None)
				return false;
			bool overRowHdr = GetRowHeaderAreaBounds().Contains(x, y);
			bool overCells = GetCellsAreaBoundsNoRowHdr().Contains(x, y);
			if (!(overRowHdr || fRowResizeMode == iGRowResizeMode.Cells && overCells))
				return false;
			int rowIndex, rowY, rowHeight;
			if (!GetRowFromY(y, out rowIndex, out rowY, out rowHeight))
				return false;
			int extent = fRowResizeAreaExtentToDivider;
			// A point within the extent of the bottom edge picks this row. A point within the
			// extent of the top edge picks the previous visible row. The middle of a row picks
			// nothing.
			if (y >= rowY + rowHeight - extent)
			{
				// The bottom divider of this row.
			}
			else if (y < rowY + extent)
			{
				// The divider above: the previous visible row's bottom.
				int prev = rowIndex - 1;
				// Hidden rows have no divider, so the search skips them.
				while (prev >= 0 && !IsRowVisibleInternal(prev))
					prev--;
				// The previous row must be on the same side of the frozen rows. Across that
				// boundary it need not lie directly above on screen, and rowY -= rowHeight would
				// then be wrong.
				if (prev < 0 || (prev < fFrozenRowCount) != (rowIndex < fFrozenRowCount))
					return false;
				rowHeight = GetRowDataInternal(prev).Height;
				rowY -= rowHeight;
				rowIndex = prev;
			}
			else
				return false;
			info.RowIndex = rowIndex;
			info.RowY = rowY;
			info.RowHeight = rowHeight;
			info.IsOverRowHdr = overRowHdr;
			// The host may refuse the resize and sets the height limits.
			return DoRequestRowResize(rowIndex, out info.MinHeight, out info.MaxHeight);
		}

		private void ProcessRowResizeAreaMouseMove(int x, int y, MouseButtons button, RowToResizeInfo info)
		{
			if (!RaiseMouseLeaveEventForPreviousMouseArea(iGMouseArea.RowResize))
				return;
			iGResizeRowData data = new iGResizeRowData();
			data.IsOverRowHdr = info.IsOverRowHdr;
			data.RowY = info.RowY;
			data.OldHeight = info.RowHeight;
			data.NewHeight = info.RowHeight;
			data.MinHeight = info.MinHeight;
			data.MaxHeight = info.MaxHeight;
			Rectangle bounds = new Rectangle(GetRowHeaderAreaBounds().X, info.RowY, Width, info.RowHeight);
			// The row header is repainted only when the hot row or area changes, not on every
			// move.
			bool changed = fMouseData.IsEmpty || fMouseData.Area != iGMouseArea.RowResize || fMouseData.RowIndex != info.RowIndex;
			fMouseData = new iGMouseEventsData(x, y, button, iGMouseArea.RowResize, info.RowIndex, 1, 0, 1, iGControlState.Hot, bounds, false, -1, iGElemControl.None, Rectangle.Empty, data);
			SetCursor(Cursors.HSplit);
			if (changed && fRedraw)
				Invalidate(GetRowHeaderAreaBounds());
		}

		private void ProcessRowResizeAreaMouseDown(int x, int y, MouseButtons button)
		{
			// Only the left button starts a resize, and only after any open edit commits. If the
			// commit fails, no resize begins.
			if (button != MouseButtons.Left || !CommitAnyEdit())
				return;
			iGResizeRowData data = (iGResizeRowData)fMouseData.Tag;
			fMouseData.MouseButton = button;
			fMouseData.State = iGControlState.Pressed;
			fMouseData.MouseDownMousePos = new Point(x, y);
			fIsRowResizing = true;
			// Mouse capture keeps the moves coming while the pointer is outside the grid.
			Capture = true;
			iGRowHeightEventArgs e = new iGRowHeightEventArgs(fMouseData.RowIndex, data.OldHeight);
			OnRowHeightStartChange(e);
			if (!fImmediateRowResizing)
			{
				// The line starts on the bottom pixel row of the row being resized.
				data.LineY = data.RowY + data.OldHeight - 1;
				DrawHResizeLine(data.LineY);
			}
		}

		private void ProcessRowResizeAreaMouseMovePressed(int x, int y)
		{
			if (!fIsRowResizing)
				return;
			iGResizeRowData data = (iGResizeRowData)fMouseData.Tag;
			fMouseData.MousePos = new Point(x, y);
			// The height never drops below 1. A MaxHeight of 0 means no upper limit. MinHeight is
			// applied last, so it wins if it is larger than MaxHeight.
			int height = Math.Max(1, data.OldHeight + y - fMouseData.MouseDownMousePos.Y);
			if (data.MaxHeight > 0 && height > data.MaxHeight)
				height = data.MaxHeight;
			if (height < data.MinHeight)
				height = data.MinHeight;
			// A move that does not change the height does nothing, so no event is raised and
			// nothing is redrawn.
			if (height == data.NewHeight)
				return;
			data.NewHeight = height;
			DoRowHeightChanging(height);
			if (fImmediateRowResizing)
				SetRowHeight(fMouseData.RowIndex, height);
			else
			{
				// The line at the old y is drawn again before the new one. StopResizingRow does
				// the same to take the line away, and int.MinValue marks that no line is shown.
				if (data.LineY != int.MinValue)
					DrawHResizeLine(data.LineY);
				data.LineY = data.RowY + height - 1;
				DrawHResizeLine(data.LineY);
			}
		}

		private void ProcessRowResizeAreaMouseUp(int x, int y, MouseButtons button)
		{
			if (fIsRowResizing)
				StopResizingRow(true);
			// The move is processed again so the hot area and the cursor match the pointer's new
			// place.
			ProcessMouseMove(x, y, button);
		}

		/// <summary>Ends a row resize: with apply the new height stays, otherwise the old one comes back.</summary>
		private bool StopResizingRow(bool apply)
		{
			if (!fIsRowResizing)
				return false;
			fIsRowResizing = false;
			Capture = false;
			iGResizeRowData data = fMouseData.Tag as iGResizeRowData;
			int rowIndex = fMouseData.RowIndex;
			if (data != null)
			{
				if (data.LineY != int.MinValue)
				{
					DrawHResizeLine(data.LineY);
					data.LineY = int.MinValue;
				}
				int height = apply ? data.NewHeight : data.OldHeight;
				// The row may no longer exist, and its height is set only when it differs.
				if (rowIndex >= 0 && rowIndex < fRowCount && GetRowDataInternal(rowIndex).Height != height)
					SetRowHeight(rowIndex, height);
				DoRowHeightEndChange(height);
			}
			fMouseData.State = iGControlState.Hot;
			return true;
		}

		/// <summary>A double click on a row divider fits the row to its contents.</summary>
		private void ProcessRowResizeAreaDoubleClick()
		{
			if (fMouseData.RowIndex < 0 || fMouseData.RowIndex >= fRowCount)
				return;
			if (DoRowDividerDoubleClick())
				AutoHeightRow(fMouseData.RowIndex);
		}

		private void DoRowResizeAreaMouseLeave()
		{
			SetCursor(null);
			if (fRedraw)
				Invalidate(GetRowHeaderAreaBounds());
		}

		#endregion Row resizing


		#region Merged cells

		/// <summary>
		/// Merges the cells of a rectangle (rows by columns in display order) into the cell at its
		/// top-left corner: the root keeps the spans, the other cells keep (zero or negative)
		/// offsets back to it. The old area of the root is released first; the new one may not
		/// overlap another merged cell.
		/// </summary>
		internal void SetCellSpanCore(int rowIndex, int colIndex, int spanRows, int spanCols)
		{
			CheckCellIndices(rowIndex, colIndex);
			if (spanRows < 1 || spanCols < 1)
				throw new ArgumentOutOfRangeException(spanRows < 1 ? "spanRows" : "spanCols", "Value cannot be less than 1");
			int colOrder = GetColOrder(colIndex);
			if (rowIndex + spanRows > fRowCount || colOrder + spanCols > fColCount)
				throw new ArgumentOutOfRangeException(rowIndex + spanRows > fRowCount ? "spanRows" : "spanCols", "Merged cell exceeds the grid");
			iGCellData root = GetCellDataInternal(rowIndex, colIndex);
			// A cell inside another merged cell holds zero or negative offsets to its root, never
			// a span of 1 or more.
			if (root.SpanRows < 1 || root.SpanCols < 1)
				throw new ArgumentException("The cell is a part of another merged cell");
			for (int r = rowIndex; r < rowIndex + spanRows; r++)
				for (int c = colOrder; c < colOrder + spanCols; c++)
				{
					if (r == rowIndex && c == colOrder)
						continue;
					iGCellData d = GetCellDataInternal(r, fColIdxFromOrd[c]);
					// Cells inside the root's current area hold offsets, not 1 by 1, and they may
					// be taken again because that area is released below. Any other cell must be a
					// plain, unmerged cell.
					bool ownPart = r < rowIndex + root.SpanRows && c < colOrder + root.SpanCols;
					if (!ownPart && (d.SpanRows != 1 || d.SpanCols != 1))
						throw new ArgumentException("Merged cells cannot overlap");
				}
			// The old area is released.
			if (root.SpanRows > 1 || root.SpanCols > 1)
			{
				for (int r = rowIndex; r < rowIndex + root.SpanRows; r++)
					for (int c = colOrder; c < colOrder + root.SpanCols; c++)
						SetCellSpanDirect(r, fColIdxFromOrd[c], 1, 1);
				// The counters and the list change only when the old area really was merged, and
				// they are raised again below only when the new one is.
				fMergedCellCountAll--;
				if (root.SpanRows > 1) fMergedCellCountVert--;
				if (root.SpanCols > 1) fMergedCellCountHorz--;
				int i = fMergedCells.IndexOf(new iGCellNavigator(rowIndex, colIndex));
				if (i >= 0) fMergedCells.RemoveAt(i);
			}
			// Every cell of the area, the root included, gets its offsets first (0, 0 for the
			// root). The root is then overwritten with the spans, so this order must stay.
			for (int r = rowIndex; r < rowIndex + spanRows; r++)
				for (int c = colOrder; c < colOrder + spanCols; c++)
					SetCellSpanDirect(r, fColIdxFromOrd[c], rowIndex - r, colOrder - c);
			SetCellSpanDirect(rowIndex, colIndex, spanRows, spanCols);
			if (spanRows > 1 || spanCols > 1)
			{
				fMergedCellCountAll++;
				if (spanRows > 1) fMergedCellCountVert++;
				if (spanCols > 1) fMergedCellCountHorz++;
				fMergedCells.Add(new iGCellNavigator(rowIndex, colIndex));
			}
			if (fRedraw)
				Invalidate();
		}

		private void SetCellSpanDirect(int rowIndex, int colIndex, int spanRows, int spanCols)
		{
			iGRowNavigator n = fRowsMap[rowIndex];
			iGCellData d = fPages[n.PageIndex].GetCellData(n.RowIndex, colIndex);
			d.SpanRows = spanRows;
			d.SpanCols = spanCols;
			fPages[n.PageIndex].SetCellData(n.RowIndex, colIndex, d);
		}

		internal void SetCellSpanRowsCore(int rowIndex, int colIndex, int spanRows)
		{
			// The span that is not being set stays as it is. A cell that is not a root gives 1 for
			// it.
			SetCellSpanCore(rowIndex, colIndex, spanRows, Math.Max(1, GetCellDataInternal(rowIndex, colIndex).SpanCols));
		}

		internal void SetCellSpanColsCore(int rowIndex, int colIndex, int spanCols)
		{
			SetCellSpanCore(rowIndex, colIndex, Math.Max(1, GetCellDataInternal(rowIndex, colIndex).SpanRows), spanCols);
		}

		/// <summary>Sets how many columns a cell spans (iGCell.SpanCols).</summary>
		internal void Span__PropertySpanColsSet(int rowIndex, int colIndex, int spanCols)
		{
			SetCellSpanColsCore(rowIndex, colIndex, spanCols);
		}

		/// <summary>Sets how many rows a cell spans (iGCell.SpanRows).</summary>
		internal void Span__PropertySpanRowsSet(int rowIndex, int colIndex, int spanRows)
		{
			SetCellSpanRowsCore(rowIndex, colIndex, spanRows);
		}

		/// <summary>The span map and the row count of the header or the footer.</summary>
		private int[] GetSpanMap(iGGridSection section, out int rowCount)
		{
			if (section == iGGridSection.Footer)
			{
				rowCount = fFooterRowCount;
				return fFooterSpanMap;
			}
			rowCount = fHeaderRowCount;
			return fHeaderSpanMap;
		}

		/// <summary>Points the map entries of a rectangle of header or footer cells (rows by columns in display order) at their root cell.</summary>
		private void SetSpan(iGGridSection section, int rowIndex, int colIndex, int spanRows, int spanCols)
		{
			int rowCount;
			int[] map = GetSpanMap(section, out rowCount);
			int root = rowIndex * fColCount + colIndex;
			// The map holds, for each cell, row * fColCount + column index of its root, and an
			// unmerged cell points at itself. Every entry that pointed at this root is first reset
			// to itself, which releases the old area before the new one is written.
			for (int i = 0; i < map.Length; i++)
				if (map[i] == root)
					map[i] = i;
			int colOrder = GetColOrder(colIndex);
			// The new area is clipped to the section's rows and columns, and a span below 1 counts
			// as 1.
			for (int r = rowIndex; r < rowIndex + Math.Max(1, spanRows) && r < rowCount; r++)
				for (int c = colOrder; c < colOrder + Math.Max(1, spanCols) && c < fColCount; c++)
					map[r * fColCount + fColIdxFromOrd[c]] = root;
			if (fRedraw)
				Invalidate();
		}

		/// <summary>The current spans of a header or footer root cell.</summary>
		private void GetSpan(iGGridSection section, int rowIndex, int colIndex, out int spanRows, out int spanCols)
		{
			int rowCount;
			int[] map = GetSpanMap(section, out rowCount);
			int root = rowIndex * fColCount + colIndex;
			spanRows = 0;
			// Rows are counted down the root's own column, and columns are counted in display
			// order along its row. A cell that is not a root counts 0 both ways, so both spans are
			// raised to at least 1.
			while (rowIndex + spanRows < rowCount && map[(rowIndex + spanRows) * fColCount + colIndex] == root)
				spanRows++;
			spanCols = 0;
			int colOrder = GetColOrder(colIndex);
			while (colOrder + spanCols < fColCount && map[rowIndex * fColCount + fColIdxFromOrd[colOrder + spanCols]] == root)
				spanCols++;
			spanRows = Math.Max(1, spanRows);
			spanCols = Math.Max(1, spanCols);
		}

		internal void Span__PropertySpanColsSet(iGGridSection section, int rowIndex, int colIndex, int spanCols)
		{
			int spanRows, oldCols;
			GetSpan(section, rowIndex, colIndex, out spanRows, out oldCols);
			SetSpan(section, rowIndex, colIndex, spanRows, spanCols);
		}

		internal void Span__PropertySpanRowsSet(iGGridSection section, int rowIndex, int colIndex, int spanRows)
		{
			int oldRows, spanCols;
			GetSpan(section, rowIndex, colIndex, out oldRows, out spanCols);
			SetSpan(section, rowIndex, colIndex, spanRows, spanCols);
		}

		/// <summary>Widens a header or footer cell's horizontal bounds to its merged cell: the first column order, the column count, x and width.</summary>
		private void Span__GetMergedCellBoundsHorz(iGGridSection section, int rowIndex, ref int colOrder, ref int colSpan, ref int x, ref int width, bool rightToLeft)
		{
			int rowCount;
			int[] map = GetSpanMap(section, out rowCount);
			int root = map[rowIndex * fColCount + fColIdxFromOrd[colOrder]];
			int first = colOrder;
			while (first > 0 && map[rowIndex * fColCount + fColIdxFromOrd[first - 1]] == root)
				first--;
			int last = colOrder;
			while (last < fColCount - 1 && map[rowIndex * fColCount + fColIdxFromOrd[last + 1]] == root)
				last++;
			colOrder = first;
			colSpan = last - first + 1;
			bool visible;
			x = ColToX(first, false, out visible);
			width = 0;
			// Hidden columns inside the span add no width.
			for (int c = first; c <= last; c++)
				if (IsColVisible(fColIdxFromOrd[c]))
					width += GetShownColWidth(c);
			// In right-to-left layout the merged cell starts at the x of its last column in
			// display order.
			if (rightToLeft)
				x = ColToX(last, false, out visible);
		}

		/// <summary>Widens a header cell's vertical bounds to its merged cell (header rows count from the bottom).</summary>
		private void Span__GetMergedCellBoundsVert(iGGridSection section, ref int rowIndex, ref int rowSpan, int colOrder, ref int y, ref int height)
		{
			int rowCount;
			int[] map = GetSpanMap(section, out rowCount);
			int colIndex = fColIdxFromOrd[colOrder];
			int root = map[rowIndex * fColCount + colIndex];
			int first = rowIndex;
			while (first > 0 && map[(first - 1) * fColCount + colIndex] == root)
				first--;
			int last = rowIndex;
			while (last < rowCount - 1 && map[(last + 1) * fColCount + colIndex] == root)
				last++;
			// Example: the cell is in row 1, the merge covers rows 0 to 2, and each row is 20
			// high. Then extra = 40 and below = 20. A header cell moves up by 20, because row 2 is
			// above it. A footer cell moves up by 20, to the top of row 0.
			int extra = 0;
			for (int r = first; r <= last; r++)
				if (r != rowIndex && (section != iGGridSection.Header || fHeaderRows[r].Visible))
					extra += section == iGGridSection.Header ? fHeaderRows[r].Height : fFooterRows[r].Height;
			int below = 0;
			// Hidden header rows add no height.
			for (int r = first; r < rowIndex; r++)
				if (section != iGGridSection.Header || fHeaderRows[r].Visible)
					below += section == iGGridSection.Header ? fHeaderRows[r].Height : fFooterRows[r].Height;
			// Header rows above the cell are the higher indices; footer rows below are.
			if (section == iGGridSection.Header)
				y -= extra - below;
			else
				y -= below;
			height += extra;
			rowIndex = first;
			rowSpan = last - first + 1;
		}

		/// <summary>The (internal) column index of the root of the header cell at a place.</summary>
		private int GetColIndexOfMergedColHdrs(int rowIndex, int colOrder)
		{
			// Map values are row * fColCount + column index of the root, so the remainder is the
			// root's column index. For example, with 5 columns, the value 7 gives column 2.
			return fHeaderSpanMap[rowIndex * fColCount + fColIdxFromOrd[colOrder]] % fColCount;
		}

		private int GetColIndexOfMergedFooterCells(int rowIndex, int colOrder)
		{
			return fFooterSpanMap[rowIndex * fColCount + fColIdxFromOrd[colOrder]] % fColCount;
		}

		/// <summary>Undoes the merging of cells in columns; with clearCellStyles the merged cells' styles are removed too.</summary>
		public void UnmergeCellsInCols(int[] colIndices, bool clearCellStyles)
		{
			if (colIndices == null)
				throw new ArgumentNullException("colIndices");
			// EndUpdate runs in finally, so an invalid index that throws part-way still ends the
			// batch.
			BeginUpdate();
			try
			{
				foreach (int publicIndex in colIndices)
				{
					// Public column indices are one less than the internal ones.
					int colIndex = publicIndex + 1;
					CheckColIndex(colIndex);
					for (int r = 0; r < fRowCount; r++)
					{
						iGCellData d = GetCellDataInternal(r, colIndex);
						// Only vertical merges are undone. Each root keeps its column span, and
						// only roots have SpanRows above 1.
						if (d.SpanRows > 1)
						{
							SetCellSpanRowsCore(r, colIndex, 1);
							if (clearCellStyles)
								SetCellStyleInternal(r, colIndex, null);
						}
					}
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		public void UnmergeCellsInCols(string[] colKeys, bool clearCellStyles)
		{
			if (colKeys == null)
				throw new ArgumentNullException("colKeys");
			int[] indices = new int[colKeys.Length];
			for (int i = 0; i < colKeys.Length; i++)
				indices[i] = ColKeyToIndex(colKeys[i], true) - 1;
			UnmergeCellsInCols(indices, clearCellStyles);
		}

		/// <summary>Cuts the part of a scrolled cell's bounds that lies under the frozen rows or columns.</summary>
		private Rectangle ClipFrozenArea(Rectangle bounds, bool scrolledRow, bool scrolledCol)
		{
			Rectangle cells = GetCellsAreaBoundsNoRowHdr();
			if (scrolledRow)
			{
				int top = cells.Y + fFrozenRowsHeight;
				if (bounds.Y < top)
				{
					bounds.Height -= top - bounds.Y;
					bounds.Y = top;
				}
			}
			if (scrolledCol)
			{
				if (RightToLeft == RightToLeft.Yes)
				{
					// In right-to-left layout the frozen columns are on the right, so the right
					// edge is cut.
					int right = cells.Right - fFrozenColsWidth;
					if (bounds.Right > right)
						bounds.Width -= bounds.Right - right;
				}
				else
				{
					int left = cells.X + fFrozenColsWidth;
					if (bounds.X < left)
					{
						bounds.Width -= left - bounds.X;
						bounds.X = left;
					}
				}
			}
			// A cell lying wholly under the frozen area ends up with zero size, never a negative
			// one.
			if (bounds.Width < 0) bounds.Width = 0;
			if (bounds.Height < 0) bounds.Height = 0;
			return bounds;
		}

		#endregion Merged cells

		#region Tool tips

		[Category("Tooltips"), Description("Occurs when the tooltip of a cell is about to be shown.")]
		public event iGRequestCellToolTipTextEventHandler RequestCellToolTipText;

		[Category("Tooltips"), Description("Occurs when the tooltip of a column header is about to be shown.")]
		public event iGRequestColHdrToolTipTextEventHandler RequestColHdrToolTipText;

		[Category("Tooltips"), Description("Occurs when the tooltip of a footer cell is about to be shown.")]
		public event iGRequestFooterCellToolTipTextEventHandler RequestFooterCellToolTipText;

		[Category("Tooltips"), Description("Occurs when the tooltip of a cell's elementary control is about to be shown.")]
		public event iGRequestElemControlToolTipTextEventHandler RequestCellElemControlToolTipText;

		[Category("Tooltips"), Description("Occurs when the tooltip of a column header's elementary control is about to be shown.")]
		public event iGRequestElemControlToolTipTextEventHandler RequestColHdrElemControlToolTipText;

		[Category("Tree"), Description("Occurs when the place of a tree button is computed; lets the host move it vertically.")]
		public event iGAdjustTreeButtonLocationEventHandler AdjustTreeButtonLocation;

		/// <summary>
		/// Sets the tooltip for the item under the mouse: a cell shows its text when the text
		/// does not fit; the Request...ToolTipText events let the host set any text.
		/// </summary>
		private void GridToolTipInitFromMouseData()
		{
			string text = null;
			fToolTipTextForCellControlDiffers = false;
			if (!fMouseData.IsEmpty && fMouseData.RowIndex >= 0 && fMouseData.ColOrder >= 0 && fMouseData.ColOrder < fColCount)
			{
				int colIndex = fColIdxFromOrd[fMouseData.ColOrder];
				switch (fMouseData.Area)
				{
					case iGMouseArea.Cells:
						if (fMouseData.RowIndex < fRowCount)
						{
							text = GetTruncatedCellText(fMouseData.RowIndex, colIndex, fMouseData.CellBounds);
							// The host may replace the text or clear it, even when the text fits.
							DoRequestCellToolTipText(fMouseData.RowIndex, colIndex, ref text);
						}
						break;
					case iGMouseArea.Header:
						DoRequestColHdrToolTipText(fMouseData.RowIndex, GetColIndexOfColHdrFromMouseData(), GetColHdrKindFromMouseData(), ref text);
						break;
					case iGMouseArea.Footer:
						DoRequestFooterCellToolTipText(fMouseData.RowIndex, GetColIndexOfFooterCellFromMouseData(), GetFooterCellKindFromMouseData(), ref text);
						break;
				}
			}
			fToolTipTextForCell = text;
			GridToolTipSetTo(text);
		}

		/// <summary>The text of a cell when it is wider than the cell shows, else null.</summary>
		private string GetTruncatedCellText(int rowIndex, int colIndex, Rectangle bounds)
		{
			string text = GetCellText(rowIndex, colIndex);
			// Measuring needs the window handle. A null result means no tooltip.
			if (string.IsNullOrEmpty(text) || !IsHandleCreated)
				return null;
			iGRowData rowData = GetRowDataInternal(rowIndex);
			iGCellData cellData = GetCellDataInternal(rowIndex, colIndex);
			// Check box cells never get a truncated-text tooltip.
			if (GetPropFromStyles_DrawType(cellData.Style, rowData.CellStyle, fColDatas[colIndex].CellStyle) == iGCellDrawType.Check)
				return null;
			using (Graphics g = CreateGraphics())
			{
				Font font = GetUniCellFont(iGGridSection.Cells, rowIndex, colIndex, cellData.Style, rowData.CellStyle, fColDatas[colIndex].CellStyle, iGControlState.Normal, false, false, false, false);
				int needed = GetUniCellContentsWithIndentsWidth(iGGridSection.Cells, g, font, bounds.Height, cellData.Value, cellData.AuxValue, cellData.ImageIndex, rowIndex, colIndex, cellData.Style, rowData.CellStyle, fColDatas[colIndex].CellStyle, null, -1, false, true);
				return needed > bounds.Width ? text : null;
			}
		}

		/// <summary>Over an elementary control the host may give it a tooltip of its own.</summary>
		private void GridToolTipAdjustForElemControl(int rowIndex, int colIndex, bool header, iGElemControl elemControl)
		{
			if (elemControl == iGElemControl.None)
				return;
			string text = fToolTipTextForCell;
			if (header)
				DoRequestColHdrElemControlToolTipText(rowIndex, colIndex, elemControl, ref text);
			else
				DoRequestCellElemControlToolTipText(rowIndex, colIndex, elemControl, ref text);
			// The flag records that the host gave the elementary control its own text.
			fToolTipTextForCellControlDiffers = text != fToolTipTextForCell;
			GridToolTipSetTo(text);
		}

		private void GridToolTipSetTo(string text)
		{
			if (fGridToolTip == null)
				return;
			// Null is treated as empty text. SetToolTip is called only when the text changes.
			text = text ?? string.Empty;
			if (fGridToolTip.GetToolTip(this) != text)
				fGridToolTip.SetToolTip(this, text);
		}

		private void GridToolTipClear()
		{
			fToolTipTextForCell = null;
			fToolTipTextForCellControlDiffers = false;
			GridToolTipSetTo(null);
		}

		#endregion Tool tips
	}
}
