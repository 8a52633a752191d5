using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The pen and placement of one kind of grid line. A line of width W takes the last W pixels
	/// of the cell it closes; PenOffset moves a line drawn at a cell's far edge back onto them.
	/// </summary>
	internal class GridLineParams
	{
		public Pen Pen;
		public int PenOffset;
		public int PenExtra;
		public bool Visible;
		public int Width;
	}

	/// <summary>The measured parts of a column header's sort info: the arrow and the sort number.</summary>
	internal struct SortInfoParams
	{
		public Size IconSize;
		public Size TextSize;
		public Size WholeSize;
		public string Text;
	}

	public partial class iGrid
	{
		#region Areas

		internal int GetBorderSize()
		{
			switch (fBorderStyle)
			{
				case iGBorderStyle.None:
					return 0;
				case iGBorderStyle.Flat:
					// Only a flat border has a width of its own; every other style is 1 pixel.
					return fBorderWidth;
				default:
					return 1;
			}
		}

		private void DrawBorder(Graphics g, int x, int y, int width, int height)
		{
			int size = GetBorderSize();
			// Nothing is drawn for no border or an empty control.
			if (size <= 0 || width <= 0 || height <= 0)
				return;
			Color color = fBorderStyle == iGBorderStyle.Flat ? fBorderColor : SystemColors.ControlDark;
			using (Brush brush = new SolidBrush(color))
			{
				// Four strips, each size thick; the corners are painted twice.
				g.FillRectangle(brush, x, y, width, size);
				g.FillRectangle(brush, x, y + height - size, width, size);
				g.FillRectangle(brush, x, y, size, height);
				g.FillRectangle(brush, x + width - size, y, size, height);
			}
		}

		/// <summary>The total height of the visible header rows (without the group box).</summary>
		internal int HeaderVisibleRowsTotalHeight
		{
			get
			{
				int height = 0;
				for (int i = 0; i < fHeaderRowCount; i++)
					if (fHeaderRows[i].Visible)
						height += fHeaderRows[i].Height;
				return height;
			}
		}

		internal int GetHeaderAreaHeight()
		{
			if (!fHeaderVisible)
				return 0;
			return GetGroupBoxHeight() + HeaderVisibleRowsTotalHeight;
		}

		/// <summary>The bottom-most visible header row (header row 0 is drawn nearest the cells).</summary>
		private int GetHeaderFirstVisibleRowIndex()
		{
			for (int i = 0; i < fHeaderRowCount; i++)
				if (fHeaderRows[i].Visible)
					return i;
			// -1 when no header row is visible.
			return -1;
		}

		/// <summary>The top-most visible header row.</summary>
		private int GetHeaderLastVisibleRowIndex()
		{
			for (int i = fHeaderRowCount - 1; i >= 0; i--)
				if (fHeaderRows[i].Visible)
					return i;
			return -1;
		}

		internal int GetFooterAreaHeight()
		{
			if (!fFooterVisible || fFooterRows == null)
				return 0;
			int height = 0;
			for (int i = 0; i < fFooterRowCount; i++)
				if (fFooterRows[i].Visible)
					height += fFooterRows[i].Height;
			return height;
		}

		internal int GetHScrollBarHeight()
		{
			return fHScrollBar != null && fHScrollBar.Visible ? fHScrollBar.Height : 0;
		}

		internal int GetVScrollBarWidth()
		{
			return fVScrollBar != null && fVScrollBar.Visible ? fVScrollBar.Width : 0;
		}

		/// <summary>
		/// The area of the cells and the row header below the header and above the footer. With
		/// excludeScrollBars the scroll bars are cut off it.
		/// </summary>
		internal Rectangle GetCellsAndRowHeaderAreaBounds(bool excludeScrollBars)
		{
			// Width 200, Height 100, a border of 1, a header of 20 and a footer of 10 give (1, 21,
			// 198, 68).
			int border = GetBorderSize();
			int header = GetHeaderAreaHeight();
			Rectangle r = new Rectangle(border, border + header,
				Width - 2 * border, Height - 2 * border - header - GetFooterAreaHeight());
			if (excludeScrollBars)
			{
				int vWidth = GetVScrollBarWidth();
				r.Width -= vWidth;
				// In right-to-left the vertical scroll bar sits at the left, so the area starts
				// after it.
				if (RightToLeft == RightToLeft.Yes)
					r.X += vWidth;
				// With the scroll bars excluded, the bottom meets the top of the footer, which
				// sits above the horizontal scroll bar.
				r.Height -= GetHScrollBarHeight();
			}
			// A control too small for its bands gives an empty area, never a negative size.
			if (r.Width < 0) r.Width = 0;
			if (r.Height < 0) r.Height = 0;
			return r;
		}

		/// <summary>The cells area without the row header and the scroll bars.</summary>
		internal Rectangle GetCellsAreaBoundsNoRowHdr()
		{
			Rectangle r = GetCellsAndRowHeaderAreaBounds(true);
			int rowHdrWidth = fRowHeader.EffectiveWidth();
			// In right-to-left the row header is on the right, so only the width shrinks.
			if (RightToLeft != RightToLeft.Yes)
				r.X += rowHdrWidth;
			r.Width -= rowHdrWidth;
			if (r.Width < 0) r.Width = 0;
			return r;
		}

		private Rectangle GetHeaderAreaBounds()
		{
			int border = GetBorderSize();
			return new Rectangle(border, border, Width - 2 * border, GetHeaderAreaHeight());
		}

		private Rectangle GetFooterAreaBounds()
		{
			int border = GetBorderSize();
			int height = GetFooterAreaHeight();
			// The footer sits just above the horizontal scroll bar, inside the border.
			return new Rectangle(border, Height - border - GetHScrollBarHeight() - height, Width - 2 * border, height);
		}

		/// <summary>The header part right of (left of in right-to-left) the last column.</summary>
		private Rectangle GetHeaderExtraCellBounds(bool rightToLeft)
		{
			Rectangle header = GetHeaderAreaBounds();
			// The extra cell lies below the group box.
			int groupBox = GetGroupBoxHeight();
			int colsEnd = GetColsEndX(rightToLeft, header.X, header.Width);
			Rectangle r = rightToLeft
				? new Rectangle(header.X, header.Y + groupBox, colsEnd - header.X, header.Height - groupBox)
				: new Rectangle(colsEnd, header.Y + groupBox, header.Right - colsEnd, header.Height - groupBox);
			if (r.Width < 0) r.Width = 0;
			return r;
		}

		private Rectangle GetFooterExtraCellBounds()
		{
			bool rightToLeft = RightToLeft == RightToLeft.Yes;
			Rectangle footer = GetFooterAreaBounds();
			int colsEnd = GetColsEndX(rightToLeft, footer.X, footer.Width);
			Rectangle r = rightToLeft
				? new Rectangle(footer.X, footer.Y, colsEnd - footer.X, footer.Height)
				: new Rectangle(colsEnd, footer.Y, footer.Right - colsEnd, footer.Height);
			if (r.Width < 0) r.Width = 0;
			return r;
		}

		private Rectangle GetFooterRowHdrBounds()
		{
			Rectangle footer = GetFooterAreaBounds();
			int width = fRowHeader.EffectiveWidth();
			if (RightToLeft == RightToLeft.Yes)
				return new Rectangle(footer.Right - width, footer.Y, width, footer.Height);
			return new Rectangle(footer.X, footer.Y, width, footer.Height);
		}

		/// <summary>The x where the visible columns end, scrolled, within the area (x, width).</summary>
		private int GetColsEndX(bool rightToLeft, int x, int width)
		{
			int rowHdr = fRowHeader.EffectiveWidth();
			int colsX = rightToLeft ? x : x + rowHdr;
			int colsWidth = width - rowHdr;
			// Frozen columns never scroll away, so at least their width is kept: with 500 pixels
			// of columns, a scroll value of 450 and 80 frozen pixels, 80 counts.
			int scrolled = fVisibleColsWidthPlusGroupObjectLevelArea - fHScrollBar.Value;
			if (scrolled < fFrozenColsWidth) scrolled = fFrozenColsWidth;
			if (rightToLeft)
				return Math.Max(x, colsX + colsWidth - scrolled);
			// The result never passes the far edge of the area.
			return Math.Min(x + width, colsX + scrolled);
		}

		/// <summary>The top of the column header rows (below the group box).</summary>
		private int GetColumnHeaderAreaTopEdge()
		{
			return GetBorderSize() + GetGroupBoxHeight();
		}

		/// <summary>The left edge of the cells area (after the row header), as in a left-to-right layout.</summary>
		private int GetCellsAreaLeft_NoRightToLeft()
		{
			return GetBorderSize() + fRowHeader.EffectiveWidth();
		}

		internal bool IsPointOverRowHeader(int x, int y)
		{
			Rectangle r = GetRowHeaderAreaBounds();
			// A point below the last row is not over the row header, even inside its area.
			return r.Contains(x, y) && GetRowFromY(y, out int rowIndex, out int rowY, out int rowHeight);
		}

		#endregion Areas

		#region Columns and rows on the screen

		/// <summary>Orders two values: min gets the smaller.</summary>
		private static void GetMinMax(int a, int b, out int min, out int max)
		{
			// Equal values leave a in min.
			if (a <= b)
			{
				min = a;
				max = b;
			}
			else
			{
				min = b;
				max = a;
			}
		}

		/// <summary>Where the first column starts: the near edge of the columns area.</summary>
		private int GetFirstColX(bool rightToLeft, int colsX, int colsWidth)
		{
			// In right-to-left the first column starts at the far right and later ones move left.
			return rightToLeft ? colsX + colsWidth : colsX;
		}

		/// <summary>Moves a column x by the horizontal scroll position.</summary>
		private int GetScrolledX(int x, bool rightToLeft)
		{
			// In right-to-left scrolling moves columns right.
			return rightToLeft ? x + fHScrollBar.Value : x - fHScrollBar.Value;
		}

		/// <summary>Columns are drawn in their display order.</summary>
		internal int DrawColOrderToColOrder(int drawColOrder)
		{
			return drawColOrder;
		}

		internal int ColOrderToDrawColOrder(int colOrder)
		{
			return colOrder;
		}

		/// <summary>The extra width the tree column gets for the group levels (one indent per grouped column).</summary>
		internal int GetGroupLevelsExtraWidth()
		{
			return GetGroupObjectColCount() * fLevelIndent;
		}

		/// <summary>The width a column shows with: its width, plus the group levels on the tree column.</summary>
		private int GetShownColWidth(int colOrder)
		{
			int colIndex = fColIdxFromOrd[colOrder];
			int width = fColDatas[colIndex].Width;
			// With two grouped columns and a level indent of 16, a 100-pixel tree column shows 132
			// wide.
			if (colOrder == GetTreeColOrderShown())
				width += GetGroupLevelsExtraWidth();
			return width;
		}

		/// <summary>The order of the column that shows the tree: the tree column, or the first visible one.</summary>
		private int GetTreeColOrderShown()
		{
			// A set tree column is returned even when hidden or auxiliary; otherwise the first
			// visible non-auxiliary column shows the tree, and -1 means none.
			for (int colOrder = 0; colOrder < fColCount; colOrder++)
			{
				int colIndex = fColIdxFromOrd[colOrder];
				if (IsTreeColSpecified())
				{
					if (IsTreeCol(colIndex))
						return colOrder;
				}
				else if (GetColDisposition(colOrder) != iGColDisposition.Auxiliary && IsColVisible(colIndex))
					return colOrder;
			}
			return -1;
		}

		/// <summary>
		/// The x of a column's near edge in client coordinates (scrolled when the column is not
		/// frozen). visible tells whether the column is visible.
		/// </summary>
		internal int ColToX(int colOrder, bool nearEdgeInRightToLeft, out bool visible)
		{
			bool rightToLeft = RightToLeft == RightToLeft.Yes;
			Rectangle cells = GetCellsAndRowHeaderAreaBounds(false);
			int rowHdr = fRowHeader.EffectiveWidth();
			int colsX = rightToLeft ? cells.X : cells.X + rowHdr;
			int x = 0;
			// Only visible, non-auxiliary columns before colOrder add width. With the cells area
			// at x 1, a 20-pixel row header, column widths 50 and 60, one frozen column and a
			// scroll value of 30, column 2 starts at 21 + 110 - 30 = 101.
			for (int order = 0; order < colOrder && order < fColCount; order++)
				if (IsColVisible(fColIdxFromOrd[order]) && GetColDisposition(order) != iGColDisposition.Auxiliary)
					x += GetShownColWidth(order);
			visible = colOrder < fColCount && IsColVisible(fColIdxFromOrd[colOrder]);
			// Frozen columns keep their place; only the others move with the horizontal scroll
			// bar.
			if (colOrder >= fFrozenColCount)
				x -= fHScrollBar.Value;
			if (rightToLeft)
			{
				int right = colsX + cells.Width - rowHdr - x;
				// Past the last column no width is taken off, so the result is where the columns
				// end.
				return nearEdgeInRightToLeft || colOrder >= fColCount ? right : right - GetShownColWidth(colOrder);
			}
			return colsX + x;
		}

		/// <summary>
		/// Finds the column under x in the cells area. Frozen columns cover the scrolled ones.
		/// colX and colWidth give the column as drawn.
		/// </summary>
		private bool GetColFromXInternal(int x, int startColOrder, bool includeFrozen, out int colOrder, out int colX, out int colWidth)
		{
			bool inMiddle;
			return GetColFromXInternal(x, startColOrder, includeFrozen, out colOrder, out colX, out colWidth, 0, RightToLeft == RightToLeft.Yes, out inMiddle);
		}

		/// <summary>
		/// middleAreaWidth marks a band at each edge: with a width of 50 and middleAreaWidth 5,
		/// inMiddle holds for x from left + 5 up to left + 45. With no hit colOrder is -1 and colX
		/// and colWidth are 0.
		/// </summary>
		private bool GetColFromXInternal(int x, int startColOrder, bool includeFrozen, out int colOrder, out int colX, out int colWidth, int middleAreaWidth, bool rightToLeft, out bool inMiddle)
		{
			inMiddle = false;
			Rectangle cells = GetCellsAreaBoundsNoRowHdr();
			int near = rightToLeft ? cells.Right : cells.X;
			int frozenEdge = rightToLeft ? near - fFrozenColsWidth : near + fFrozenColsWidth;
			int pos = 0;
			// pos grows before the startColOrder and frozen tests, so a skipped column still
			// pushes the later ones along.
			for (int order = 0; order < fColCount; order++)
			{
				int colIndex = fColIdxFromOrd[order];
				if (GetColDisposition(order) == iGColDisposition.Auxiliary || !IsColVisible(colIndex))
					continue;
				int width = GetShownColWidth(order);
				int start = pos;
				pos += width;
				if (order < startColOrder || (!includeFrozen && order < fFrozenColCount))
					continue;
				if (order >= fFrozenColCount)
				{
					start -= fHScrollBar.Value;
					// A scrolled column under the frozen ones is hidden there.
					bool underFrozen = rightToLeft ? x > frozenEdge : x < frozenEdge;
					if (underFrozen && fFrozenColsWidth > 0)
						continue;
				}
				// In right-to-left the offset runs leftward from the right edge of the cells area.
				int left = rightToLeft ? near - start - width : near + start;
				if (x >= left && x < left + width)
				{
					colOrder = order;
					colX = left;
					colWidth = width;
					inMiddle = x >= left + middleAreaWidth && x < left + width - middleAreaWidth;
					return true;
				}
			}
			colOrder = -1;
			colX = 0;
			colWidth = 0;
			return false;
		}

		/// <summary>Top of the first scrolled row, in client coordinates (it may lie above the frozen rows' bottom).</summary>
		private int GetScrolledRowsTop()
		{
			Rectangle cells = GetCellsAndRowHeaderAreaBounds(false);
			// The first scrolled row starts its hidden part above the frozen rows' bottom: with
			// frozen rows 40 high and 12 pixels hidden, it starts 28 below the area's top.
			return cells.Y + fFrozenRowsHeight - fViewportFirstRowHiddenHeight;
		}

		/// <summary>The visible row under y in the cells area, with its top and height.</summary>
		internal bool GetRowFromY(int y, out int rowIndex, out int rowY, out int rowHeight)
		{
			Rectangle cells = GetCellsAndRowHeaderAreaBounds(true);
			rowIndex = -1;
			rowY = 0;
			rowHeight = 0;
			if (y < cells.Y || y >= cells.Bottom)
				return false;
			int top = cells.Y;
			for (int r = 0; r < fFrozenRowCount && r < fRowCount; r++)
			{
				iGRowData data = GetRowDataInternal(r);
				if (!IsRowVisibleInternal(data.Visible, data.VisibleParentExpanded))
					continue;
				if (y >= top && y < top + data.Height)
				{
					rowIndex = r;
					rowY = top;
					rowHeight = data.Height;
					return true;
				}
				top += data.Height;
			}
			// A point in the frozen band below the frozen rows does not fall through to a scrolled
			// row drawn under them.
			if (y < cells.Y + fFrozenRowsHeight)
				return false;
			top = GetScrolledRowsTop();
			// Scrolled rows start at the viewport's first row and never among the frozen ones; the
			// walk ends at the area's bottom, and hidden rows take no height.
			for (int r = Math.Max(fViewportFirstRowIndex, fFrozenRowCount); r < fRowCount && top < cells.Bottom; r++)
			{
				iGRowData data = GetRowDataInternal(r);
				if (!IsRowVisibleInternal(data.Visible, data.VisibleParentExpanded))
					continue;
				if (y >= top && y < top + data.Height)
				{
					rowIndex = r;
					rowY = top;
					rowHeight = data.Height;
					return true;
				}
				top += data.Height;
			}
			return false;
		}

		/// <summary>The top of a row in client coordinates (scrolled rows by the viewport), or int.MinValue when it is hidden.</summary>
		internal int GetRowY(int rowIndex)
		{
			Rectangle cells = GetCellsAndRowHeaderAreaBounds(false);
			if (!IsRowVisibleInternal(rowIndex))
				return int.MinValue;
			if (rowIndex < fFrozenRowCount)
			{
				int top = cells.Y;
				for (int r = 0; r < rowIndex; r++)
					if (IsRowVisibleInternal(r))
						top += GetRowDataInternal(r).Height;
				return top;
			}
			int y = GetScrolledRowsTop();
			int first = Math.Max(fViewportFirstRowIndex, fFrozenRowCount);
			if (rowIndex >= first)
			{
				for (int r = first; r < rowIndex; r++)
					if (IsRowVisibleInternal(r))
						y += GetRowDataInternal(r).Height;
			}
			else
			{
				// A row above the viewport's first row lies above the area: with the viewport at
				// row 10 and rows 8 and 9 each 20 high, row 8 starts 40 above the scrolled rows'
				// top.
				for (int r = rowIndex; r < first; r++)
					if (IsRowVisibleInternal(r))
						y -= GetRowDataInternal(r).Height;
			}
			return y;
		}

		/// <summary>The bounds of a row header in client coordinates.</summary>
		private Rectangle GetRowHdrBounds(int rowIndex)
		{
			Rectangle area = GetRowHeaderAreaBounds();
			return new Rectangle(area.X, GetRowY(rowIndex), area.Width, GetRowDataInternal(rowIndex).Height);
		}

		/// <summary>
		/// The bounds of a cell as drawn, in client coordinates. With spanMerged a merged cell
		/// gives the bounds of the whole merged area.
		/// </summary>
		internal Rectangle GetCellBounds(int rowIndex, int colOrder, bool spanMerged)
		{
			if (spanMerged)
				IfMergedCellSetRowColToRoot(ref rowIndex, ref colOrder);
			bool visible;
			bool rightToLeft = RightToLeft == RightToLeft.Yes;
			int x = ColToX(colOrder, false, out visible);
			int width = GetShownColWidth(colOrder);
			iGRowData rowData = GetRowDataInternal(rowIndex);
			int height = rowData.Height;
			int y = GetRowY(rowIndex);
			if (spanMerged && fMergedCellCountAll > 0)
			{
				iGCellData cellData = GetCellDataInternal(rowIndex, fColIdxFromOrd[colOrder]);
				if (cellData.SpanCols > 1)
				{
					// Merged columns lie further left in right-to-left, so x moves left as the
					// width grows.
					int delta = MergedCellExpandWidthDelta(colOrder, cellData.SpanCols);
					width += delta;
					if (rightToLeft) x -= delta;
				}
				if (cellData.SpanRows > 1)
					height += MergedCellExpandHeightDelta(rowIndex, cellData.SpanRows);
			}
			// The tree column starts after the row's own level indent.
			if (colOrder == GetTreeColOrderShown() && rowIndex >= fFrozenRowCount && rowData.Level > 0)
			{
				// Frozen rows get no level indent; in right-to-left the indent lies on the right,
				// so only the width shrinks.
				int indent = rowData.Level * fLevelIndent;
				width -= indent;
				if (!rightToLeft) x += indent;
			}
			return new Rectangle(x, y, width, height);
		}

		/// <summary>The cell under a point, with its bounds. Merged cells give their root and whole bounds unless noMerge.</summary>
		internal bool GetCellFromPointInternal(int x, int y, bool noMerge, out int rowIndex, out int colOrder, out Rectangle cellBounds)
		{
			cellBounds = Rectangle.Empty;
			colOrder = -1;
			int rowY, rowHeight, colX, colWidth;
			if (!GetCellsAreaBoundsNoRowHdr().Contains(x, y) || !GetRowFromY(y, out rowIndex, out rowY, out rowHeight))
			{
				rowIndex = -1;
				return false;
			}
			iGRowData rowData = GetRowDataInternal(rowIndex);
			if (IsGroupRow(rowData))
			{
				// A group row is one cell over the whole width, after its level indent as drawn.
				Rectangle cells = GetCellsAreaBoundsNoRowHdr();
				// A group row is reported as column order 0 for the whole row; its width ends
				// where the columns or the cells area end, whichever comes first.
				colOrder = 0;
				int indent = rowData.Level * fLevelIndent;
				cellBounds = new Rectangle(RightToLeft == RightToLeft.Yes ? cells.X : cells.X + indent, rowY, Math.Min(cells.Width, fVisibleColsWidthPlusGroupObjectLevelArea) - indent, rowHeight);
				return true;
			}
			if (!GetColFromXInternal(x, 0, true, out colOrder, out colX, out colWidth))
				return false;
			if (!noMerge && fMergedCellCountAll > 0)
			{
				// The bounds are taken before the root is resolved; GetCellBounds finds the root
				// itself.
				cellBounds = GetCellBounds(rowIndex, colOrder, true);
				IfMergedCellSetRowColToRoot(ref rowIndex, ref colOrder);
				return true;
			}
			cellBounds = GetCellBounds(rowIndex, colOrder, false);
			return true;
		}

		/// <summary>Takes the grid lines drawn at the far edges of a cell off its bounds.</summary>
		private void ExcludeGridLinesFromCellBounds(int rowIndex, int colOrder, bool rightToLeft, ref int x, ref int y, ref int width, ref int height)
		{
			bool isLastCol = fColIdxFromOrd[colOrder] == fLastVisibleColIndex;
			int vWidth = GetColVGridLineWidth(colOrder, GetLastVisibleFrozenColOrder(), GetColDisposition(colOrder), false, GetRowTextEndVisibleColOrder());
			iGRowData rowData = GetRowDataInternal(rowIndex);
			int hWidth = GetCellHGridLineWidth(rowIndex, IsGroupRow(rowData), false, GetLastVisibleFrozenRowIndex(), null);
			// In right-to-left the vertical line is on the cell's left, so x moves past it.
			width -= vWidth;
			if (rightToLeft) x += vWidth;
			height -= hWidth;
		}

		private void ExcludeGridLinesFromColHdrBounds(int rowIndex, int colOrder, bool rightToLeft, ref int x, ref int y, ref int width, ref int height)
		{
			int vWidth = fHeaderVGridLinesStyle.Width;
			int hWidth = GetHeaderHGridLineWidth(rowIndex);
			width -= vWidth;
			if (rightToLeft) x += vWidth;
			height -= hWidth;
		}

		/// <summary>The bounds of a column header cell (its merged area) in client coordinates.</summary>
		private Rectangle GetColHdrBounds(int rowIndex, int colOrder)
		{
			bool visible;
			int x = ColToX(colOrder, false, out visible);
			int colIndex = fColIdxFromOrd[colOrder];
			// Header cells of one merged area share a span value; the run of consecutive orders
			// holding it gives the width, and hidden columns add nothing.
			int span = fHeaderSpanMap[rowIndex * fColCount + colIndex];
			int width = 0;
			int order = colOrder;
			while (order < fColCount && fHeaderSpanMap[rowIndex * fColCount + fColIdxFromOrd[order]] == span)
			{
				if (IsColVisible(fColIdxFromOrd[order]))
					width += GetShownColWidth(order);
				order++;
			}
			// Header row 0 sits nearest the cells, so y starts at the header's bottom edge and
			// moves up over every visible row below rowIndex and over each row the merged cell
			// covers. With a zero top and three rows 20 high, an unmerged cell of row 1 gets y 20
			// and height 20.
			int y = GetBorderSize() + GetGroupBoxHeight() + HeaderVisibleRowsTotalHeight;
			int height = 0;
			for (int r = 0; r < fHeaderRowCount; r++)
			{
				if (!fHeaderRows[r].Visible)
					continue;
				if (r < rowIndex)
					y -= fHeaderRows[r].Height;
				else if (fHeaderSpanMap[r * fColCount + colIndex] == span)
				{
					y -= fHeaderRows[r].Height;
					height += fHeaderRows[r].Height;
				}
			}
			return new Rectangle(x, y, width, height);
		}

		/// <summary>
		/// The header cell under a point, header rows counted from the bottom, and its bounds.
		/// Merged header cells are not resolved here.
		/// </summary>
		private bool GetColHdrFromPointNoMerge(int x, int y, out int rowIndex, out int colOrder, out int cellX, out int cellY, out int cellWidth, out int cellHeight, int resizeOffset, bool rightToLeft, out bool isLastVisibleCol)
		{
			rowIndex = -1;
			cellY = cellHeight = 0;
			isLastVisibleCol = false;
			if (!GetColFromXInternal(x, 0, true, out colOrder, out cellX, out cellWidth))
				return false;
			isLastVisibleCol = fColIdxFromOrd[colOrder] == fLastVisibleColIndex;
			// Header rows are walked upwards from the bottom edge, row 0 first; hidden rows take
			// no height.
			int bottom = GetBorderSize() + GetHeaderAreaHeight();
			for (int r = 0; r < fHeaderRowCount; r++)
			{
				if (!fHeaderRows[r].Visible)
					continue;
				int top = bottom - fHeaderRows[r].Height;
				if (y >= top && y < bottom)
				{
					rowIndex = r;
					cellY = top;
					cellHeight = fHeaderRows[r].Height;
					return true;
				}
				bottom = top;
			}
			return false;
		}

		/// <summary>The footer cell under a point; spans give the merged area.</summary>
		private bool GetFooterCellFromPointInternal(int x, int y, out int rowIndex, out int rowSpan, out int colOrder, out int colSpan, out Rectangle bounds)
		{
			rowIndex = -1;
			rowSpan = colSpan = 1;
			bounds = Rectangle.Empty;
			Rectangle footer = GetFooterAreaBounds();
			int colX, colWidth;
			if (!footer.Contains(x, y) || !GetColFromXInternal(x, 0, true, out colOrder, out colX, out colWidth))
			{
				colOrder = -1;
				return false;
			}
			int top = footer.Y;
			for (int r = 0; r < fFooterRowCount; r++)
			{
				if (!fFooterRows[r].Visible)
					continue;
				if (y >= top && y < top + fFooterRows[r].Height)
				{
					rowIndex = r;
					// The cell grows both ways over neighbouring orders with the same span value;
					// colSpan counts hidden columns too, while the width counts only visible ones.
					int span = fFooterSpanMap[r * fColCount + fColIdxFromOrd[colOrder]];
					int first = colOrder;
					while (first > 0 && fFooterSpanMap[r * fColCount + fColIdxFromOrd[first - 1]] == span)
						first--;
					int last = colOrder;
					while (last < fColCount - 1 && fFooterSpanMap[r * fColCount + fColIdxFromOrd[last + 1]] == span)
						last++;
					bool visible;
					int left = ColToX(first, false, out visible);
					int width = 0;
					for (int c = first; c <= last; c++)
						if (IsColVisible(fColIdxFromOrd[c]))
							width += GetShownColWidth(c);
					colOrder = first;
					colSpan = last - first + 1;
					bounds = new Rectangle(left, top, width, fFooterRows[r].Height);
					return true;
				}
				top += fFooterRows[r].Height;
			}
			return false;
		}

		/// <summary>The width of the visible columns between the row text start and end columns.</summary>
		private int GetSumOfColWidthsAboveRowText()
		{
			int width = 0;
			for (int order = fRowTextStartColNear; order < fColCount && order <= fRowTextEndColFar; order++)
				if (IsColVisible(fColIdxFromOrd[order]))
					width += GetShownColWidth(order);
			return width;
		}

		/// <summary>The width left for the contents of a cell of the given column width in a row.</summary>
		private int GetCellWidthFromColWidth(bool rowTextOrGroup, int colIndex, int colWidth, int rowIndex, int rowLevel, int groupObjectColCount)
		{
			int width = colWidth;
			int colOrder = GetColOrder(colIndex);
			if (colOrder == GetTreeColOrderShown() || rowTextOrGroup)
				width += groupObjectColCount * fLevelIndent - (rowIndex >= fFrozenRowCount ? rowLevel * fLevelIndent : 0);
			return width;
		}

		#endregion Columns and rows on the screen

		#region Grid lines

		private bool IsGridLineVisible(iGPenStyle style, iGOrientation orientation, bool cellsArea)
		{
			// A style with no width or a fully transparent colour draws nothing.
			if (style == null || style.Width <= 0 || style.Color.IsEmpty || style.Color.A == 0)
				return false;
			// The frozen columns and frozen rows separating lines show in every grid lines mode;
			// the mode hides only the other lines of the cells area.
			if (cellsArea && !ReferenceEquals(style, fFrozenColsSeparatingLineStyle) && !ReferenceEquals(style, fFrozenRowsSeparatingLineStyle))
			{
				switch (fGridLinesMode)
				{
					case iGGridLinesMode.None:
						return false;
					case iGGridLinesMode.Horizontal:
						return orientation == iGOrientation.Horizontal;
					case iGGridLinesMode.Vertical:
						return orientation == iGOrientation.Vertical;
				}
			}
			return true;
		}

		/// <summary>The pen and placement of a kind of grid line. The caller disposes the pen.</summary>
		private GridLineParams GetGridLineStyleParams(iGPenStyle style, iGOrientation orientation, bool cellsArea)
		{
			GridLineParams p = new GridLineParams();
			// Width is the style's width even for a hidden line, while Pen stays null then; code
			// that disposes the pens checks for null.
			p.Width = style == null ? 0 : style.Width;
			p.Visible = IsGridLineVisible(style, orientation, cellsArea);
			if (p.Visible)
			{
				// The pen is centred on its line, so it is drawn at the far edge minus PenOffset:
				// width 1 gives an offset of 1, width 2 gives 1, width 3 gives 2.
				p.Pen = new Pen(fAdjustDrawingForPrinter ? style.Color : style.Color, style.Width);
				p.Pen.DashStyle = style.DashStyle;
				// A line W wide drawn at a far edge covers the W pixels before it.
				p.PenOffset = style.Width / 2 + style.Width % 2;
				p.PenExtra = 0;
			}
			return p;
		}

		private void GetColVGridLineWidthAndVisible(bool isLastCol, bool isLastFrozenCol, bool lastColLineVisible, bool frozenLineVisible, bool lineVisible, out bool visible, out int width)
		{
			if (isLastCol)
			{
				// The last column's line wins over the frozen separator, which replaces the normal
				// line only while it is visible.
				visible = lastColLineVisible;
				width = fVLastColGridLineStyle.Width;
			}
			else if (isLastFrozenCol && frozenLineVisible)
			{
				visible = true;
				width = fFrozenColsSeparatingLineStyle.Width;
			}
			else
			{
				visible = lineVisible;
				width = fVGridLinesStyle.Width;
			}
		}

		/// <summary>The width of the vertical grid line that closes a column's cells.</summary>
		private int GetColVGridLineWidth(int colOrder, int lastFrozenColOrder, iGColDisposition disposition, bool groupRow, int rowTextEndColOrder)
		{
			bool visible;
			int width;
			// Group rows, and row-text cells whose text ends at the last column, close with the
			// last column's line.
			bool isLastCol = groupRow || fColIdxFromOrd[colOrder] == fLastVisibleColIndex ||
				(disposition == iGColDisposition.RowText && rowTextEndColOrder >= 0 && fColIdxFromOrd[rowTextEndColOrder] == fLastVisibleColIndex);
			GetColVGridLineWidthAndVisible(isLastCol, colOrder == lastFrozenColOrder,
				IsGridLineVisible(fVLastColGridLineStyle, iGOrientation.Vertical, true),
				IsGridLineVisible(fFrozenColsSeparatingLineStyle, iGOrientation.Vertical, true),
				IsGridLineVisible(fVGridLinesStyle, iGOrientation.Vertical, true), out visible, out width);
			return width;
		}

		private int GetColVGridLineWidth(int colOrder, iGColDisposition disposition, bool groupRow)
		{
			return GetColVGridLineWidth(colOrder, GetLastVisibleFrozenColOrder(), disposition, groupRow, GetRowTextEndVisibleColOrder());
		}

		/// <summary>The width of the horizontal grid line under a row's cells.</summary>
		private int GetCellHGridLineWidth(int rowIndex, bool groupRow, bool aboveRowText, int? lastFrozenRowIndex, bool? followedByGroup)
		{
			// Null arguments are looked up here; callers drawing many rows can pass the values in
			// once.
			int lastFrozen = lastFrozenRowIndex ?? GetLastVisibleFrozenRowIndex();
			bool nextIsGroup = followedByGroup ?? IsNextVisibleRowGroup(rowIndex);
			// Precedence: the row-text line, the frozen rows separator, the group line on or above
			// a group row, the last row's line, the normal line.
			if (aboveRowText)
				return fHGridLinesStyle.Width;
			if (rowIndex == lastFrozen)
				return fFrozenRowsSeparatingLineStyle.Width;
			if (groupRow || nextIsGroup)
				return fGroupRowsGridLinesStyle.Width;
			if (rowIndex == fLastVisibleRowIndex)
				return fHLastRowGridLineStyle.Width;
			return fHGridLinesStyle.Width;
		}

		/// <summary>The width of the line under a header row: the separating line under the bottom row.</summary>
		private int GetHeaderHGridLineWidth(int rowIndex)
		{
			// The bottom visible header row takes the separating line when that line is visible.
			if (rowIndex == GetHeaderFirstVisibleRowIndex() && IsGridLineVisible(fHeaderSeparatingLine, iGOrientation.Horizontal, false))
				return fHeaderSeparatingLine.Width;
			return IsGridLineVisible(fHeaderHGridLinesStyle, iGOrientation.Horizontal, false) ? fHeaderHGridLinesStyle.Width : 0;
		}

		private int GetHeaderVGridLineWidth(int colOrder)
		{
			return GetHeaderVGridLineWidth(colOrder, IsGridLineVisible(fFrozenColsSeparatingLineStyle, iGOrientation.Vertical, true), GetLastVisibleFrozenColOrder());
		}

		private int GetHeaderVGridLineWidth(int colOrder, bool frozenLineVisible, int lastFrozenColOrder)
		{
			if (frozenLineVisible && colOrder == lastFrozenColOrder)
				return fFrozenColsSeparatingLineStyle.Width;
			return IsGridLineVisible(fHeaderVGridLinesStyle, iGOrientation.Vertical, false) ? fHeaderVGridLinesStyle.Width : 0;
		}

		private int GetFooterHGridLinesWidth(int rowIndex)
		{
			return IsGridLineVisible(fHGridLinesStyle, iGOrientation.Horizontal, true) ? fHGridLinesStyle.Width : 0;
		}

		#endregion Grid lines

		#region Clipping

		/// <summary>Limits GDI+ drawing to the rectangle, within the clip already set.</summary>
		private void SetClipRectGdiPlus(Graphics g, int x, int y, int width, int height)
		{
			// IntersectClip only narrows the clip already set, so inner areas stay within outer
			// ones; a negative size gives an empty clip.
			g.IntersectClip(new Rectangle(x, y, Math.Max(0, width), Math.Max(0, height)));
		}

		/// <summary>Sets the clip of the device context (kept by iGNativeMethods for GDI drawing).</summary>
		private void SetClipRectGdi(IntPtr hdc, int x, int y, int width, int height)
		{
			iGNativeMethods.SetDcClip(hdc, new Rectangle(x, y, Math.Max(0, width), Math.Max(0, height)));
		}

		/// <summary>Puts back a saved GDI+ clip and the GDI clip saved in a region handle.</summary>
		private void RestoreGdiPlusAndGdiClipRegions(Graphics g, Region gdiPlusClip, IntPtr gdiRgn, bool gdiRgnIsValid)
		{
			// A null region means no clip had been set, so the clip is reset.
			if (gdiPlusClip != null)
				g.Clip = gdiPlusClip;
			else
				g.ResetClip();
			iGNativeMethods.SelectClipRgn(iGNativeMethods.LastDc, gdiRgn, gdiRgnIsValid);
		}

		/// <summary>Clips drawing to the scrolled columns: the columns area less the frozen columns.</summary>
		private void SetNonFrozenColsClipRect(Graphics g, int startX, int colsX, int colsY, int colsWidth, int colsHeight, bool rightToLeft)
		{
			int x, width;
			if (rightToLeft)
			{
				x = colsX;
				// startX is where the scrolled columns begin, at the end of the frozen ones; in
				// right-to-left they lie to its left.
				width = startX - colsX;
			}
			else
			{
				x = startX;
				width = colsX + colsWidth - startX;
			}
			SetClipRectGdiPlus(g, x, colsY, width, colsHeight);
			SetClipRectGdi(iGNativeMethods.LastDc, x, colsY, width, colsHeight);
		}

		#endregion Clipping

		#region Cell formatting

		private static T FirstSet<T>(T a, T b, T c, Func<T, bool> isSet)
		{
			// All three values are evaluated before the call.
			if (isSet(a)) return a;
			if (isSet(b)) return b;
			return c;
		}

		private Font GetHeaderFont()
		{
			return fHeaderFont ?? Font;
		}

		private Font GetFooterFont()
		{
			return Font;
		}

		/// <summary>The font of a cell, header or footer cell from its styles (a copy when drawing for a printer).</summary>
		private Font GetUniCellFont(iGGridSection section, int rowIndex, int colIndex, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, iGControlState state, bool evenRow, bool oddRow, bool selected, bool rowSelected)
		{
			Font font = null;
			if (cellStyle != null && cellStyle.fFont != null) font = cellStyle.fFont;
			else if (rowStyle != null && rowStyle.fFont != null) font = rowStyle.fFont;
			else if (colStyle != null && colStyle.fFont != null) font = colStyle.fFont;
			else if (section == iGGridSection.Header) font = GetHeaderFont();
			else if (section == iGGridSection.Footer) font = GetFooterFont();
			else font = Font;
			if (fAdjustDrawingForPrinter)
				font = AdjustFontForPrinting(font);
			// When drawing for a printer the caller disposes the font, so the control's own Font
			// is cloned rather than handed out.
			if (fAdjustDrawingForPrinter && ReferenceEquals(font, Font))
				font = (Font)font.Clone();
			return font;
		}

		/// <summary>
		/// The back colour, fore colour and font of a cell before selection colours: the styles
		/// first, then the section's colours (alternate row colours for cells), then the grid's.
		/// </summary>
		private void GetUniCellFormattingNoSelected(iGGridSection section, int rowIndex, int colIndex, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, iGControlState state, bool evenRow, bool oddRow, bool selected, bool rowSelected, out Color backColor, out Color foreColor, out Font font)
		{
			backColor = Color.Empty;
			foreColor = Color.Empty;
			// A colour in the cell style wins over the row style, which wins over the column
			// style.
			if (cellStyle != null && !cellStyle.fBackColor.IsEmpty) backColor = cellStyle.fBackColor;
			else if (rowStyle != null && !rowStyle.fBackColor.IsEmpty) backColor = rowStyle.fBackColor;
			else if (colStyle != null && !colStyle.fBackColor.IsEmpty) backColor = colStyle.fBackColor;
			if (cellStyle != null && !cellStyle.fForeColor.IsEmpty) foreColor = cellStyle.fForeColor;
			else if (rowStyle != null && !rowStyle.fForeColor.IsEmpty) foreColor = rowStyle.fForeColor;
			else if (colStyle != null && !colStyle.fForeColor.IsEmpty) foreColor = colStyle.fForeColor;
			switch (section)
			{
				case iGGridSection.Header:
					// Hot tracking sets the header text colour ahead of any style colour.
					if (state == iGControlState.Hot && IsHeaderHotTrackFlagSet(iGHdrHotTrackFlags.Text))
						foreColor = fHeaderHotTrackForeColor;
					if (foreColor.IsEmpty) foreColor = fHeaderForeColor;
					if (foreColor.IsEmpty) foreColor = SystemColors.ControlText;
					break;
				case iGGridSection.Footer:
					if (backColor.IsEmpty) backColor = fFooterBackColor;
					if (foreColor.IsEmpty) foreColor = fFooterForeColor;
					if (backColor.IsEmpty) backColor = SystemColors.Control;
					if (foreColor.IsEmpty) foreColor = ForeColor;
					break;
				default:
					if (backColor.IsEmpty)
					{
						// The even rows colour wins over the odd rows one; with neither set the
						// control's BackColor is used.
						if (evenRow && !fBackColorEvenRows.IsEmpty) backColor = fBackColorEvenRows;
						else if (oddRow && !fBackColorOddRows.IsEmpty) backColor = fBackColorOddRows;
						else backColor = BackColor;
					}
					if (foreColor.IsEmpty) foreColor = ForeColor;
					// A disabled cell takes the disabled fore colour even over a style's colour.
					if (state == iGControlState.Disabled) foreColor = fForeColorDisabled;
					break;
			}
			font = GetUniCellFont(section, rowIndex, colIndex, cellStyle, rowStyle, colStyle, state, evenRow, oddRow, selected, rowSelected);
		}

		/// <summary>Switches a cell's fore colour to the current-cell or selection colour that is drawn over it.</summary>
		private void AdjustCellForeColorWithSelColors(ref Color foreColor, bool curCell, bool cellHighlighted, bool rowHighlighted, bool enabled, bool drawAsFocused)
		{
			// Disabled cells keep their colour. Otherwise the current cell's colour comes first,
			// then selected cells, then selected rows, which fall back to the selected cells
			// colour; each has a focused and a no-focus variant.
			if (!enabled)
				return;
			Color c = Color.Empty;
			if (curCell)
				c = drawAsFocused ? fCurCellForeColor : fCurCellForeColorNoFocus;
			if (c.IsEmpty && cellHighlighted)
				c = drawAsFocused ? fSelCellsForeColor : fSelCellsForeColorNoFocus;
			if (c.IsEmpty && rowHighlighted)
			{
				c = drawAsFocused ? fSelRowsForeColor : fSelRowsForeColorNoFocus;
				if (c.IsEmpty)
					c = drawAsFocused ? fSelCellsForeColor : fSelCellsForeColorNoFocus;
			}
			if (!c.IsEmpty)
				foreColor = c;
		}

		/// <summary>Whether the selection is drawn in the focused colours.</summary>
		private bool GetDrawAsFocusedState()
		{
			// While a drop-down is active the selection still shows in the focused colours.
			return fDrawAsFocused || ContainsFocus || (fDropDownManager != null && IsAnyDropDownActive());
		}

		private static StringAlignment HAlignOf(ContentAlignment a)
		{
			switch (a)
			{
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					return StringAlignment.Center;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					return StringAlignment.Far;
			}
			return StringAlignment.Near;
		}

		private static StringAlignment VAlignOf(ContentAlignment a)
		{
			switch (a)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					return StringAlignment.Near;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					return StringAlignment.Far;
			}
			return StringAlignment.Center;
		}

		private static ContentAlignment ToContentAlignment(iGContentAlignment a)
		{
			switch (a)
			{
				case iGContentAlignment.TopLeft: return ContentAlignment.TopLeft;
				case iGContentAlignment.TopCenter: return ContentAlignment.TopCenter;
				case iGContentAlignment.TopRight: return ContentAlignment.TopRight;
				case iGContentAlignment.MiddleCenter: return ContentAlignment.MiddleCenter;
				case iGContentAlignment.MiddleRight: return ContentAlignment.MiddleRight;
				case iGContentAlignment.BottomLeft: return ContentAlignment.BottomLeft;
				case iGContentAlignment.BottomCenter: return ContentAlignment.BottomCenter;
				case iGContentAlignment.BottomRight: return ContentAlignment.BottomRight;
			}
			return ContentAlignment.MiddleLeft;
		}

		/// <summary>The text alignment of a cell from its styles (middle left when none sets it).</summary>
		private ContentAlignment GetTextAlign(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
		{
			iGContentAlignment a = iGContentAlignment.NotSet;
			if (cellStyle != null && cellStyle.fTextAlign != iGContentAlignment.NotSet) a = cellStyle.fTextAlign;
			else if (rowStyle != null && rowStyle.fTextAlign != iGContentAlignment.NotSet) a = rowStyle.fTextAlign;
			else if (colStyle != null && colStyle.fTextAlign != iGContentAlignment.NotSet) a = colStyle.fTextAlign;
			return ToContentAlignment(a);
		}

		/// <summary>The string format a cell's text is drawn with; the caller disposes it.</summary>
		private StringFormat GetUniCellStringFormat(iGGridSection section, int rowIndex, int colIndex, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
		{
			// With no style setting, text does not wrap and is trimmed with an ellipsis.
			StringFormatFlags flags = StringFormatFlags.NoWrap;
			if (cellStyle != null && cellStyle.fTextFormatFlagsSet) flags = cellStyle.fTextFormatFlags;
			else if (rowStyle != null && rowStyle.fTextFormatFlagsSet) flags = rowStyle.fTextFormatFlags;
			else if (colStyle != null && colStyle.fTextFormatFlagsSet) flags = colStyle.fTextFormatFlags;
			StringFormat sf = new StringFormat(flags);
			ContentAlignment align = GetTextAlign(cellStyle, rowStyle, colStyle);
			sf.Alignment = HAlignOf(align);
			sf.LineAlignment = VAlignOf(align);
			StringTrimming trimming = StringTrimming.EllipsisCharacter;
			if (cellStyle != null && cellStyle.fTextTrimmingSet) trimming = cellStyle.fTextTrimming;
			else if (rowStyle != null && rowStyle.fTextTrimmingSet) trimming = rowStyle.fTextTrimming;
			else if (colStyle != null && colStyle.fTextTrimmingSet) trimming = colStyle.fTextTrimming;
			sf.Trimming = trimming;
			// The right-to-left flag is added after the style flags, so no style clears it.
			if (RightToLeft == RightToLeft.Yes)
				sf.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
			return sf;
		}

		/// <summary>The part of the contents area the text takes: beside the image, on the side the image leaves free.</summary>
		private Rectangle GetCellTextRect(Rectangle cellRect, Size imageSize, ContentAlignment imageAlign, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, bool rightToLeft)
		{
			if (imageSize.Width <= 0)
				return cellRect;
			// The image takes its width plus 2 pixels: with a 100-pixel area and a 16-pixel image
			// on the near side, the text starts 18 pixels in and is 82 wide.
			int gap = imageSize.Width + 2;
			StringAlignment h = HAlignOf(imageAlign);
			// In right-to-left near and far swap sides; a centred image leaves the text the whole
			// area.
			if (rightToLeft && h != StringAlignment.Center)
				h = h == StringAlignment.Near ? StringAlignment.Far : StringAlignment.Near;
			Rectangle r = cellRect;
			if (h == StringAlignment.Far)
				r.Width -= gap;
			else if (h == StringAlignment.Near)
			{
				r.X += gap;
				r.Width -= gap;
			}
			return r;
		}

		private void DrawText(Graphics g, string text, Font font, Brush brush, StringFormat format, Rectangle rect, bool rightToLeft)
		{
			if (font == null || string.IsNullOrEmpty(text) || rect.Width <= 0 || rect.Height <= 0)
				return;
			g.TextRenderingHint = fTextRenderingHint;
			g.DrawString(text, font, brush, rect, format);
		}

		/// <summary>The width an image and text of a cell need side by side.</summary>
		private int GetImageAndTextWidth(iGGridSection section, Graphics g, iGCellContents contents, int rowIndex, int colIndex, Font font, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, int height)
		{
			int width = 0;
			if (IsCellImageReallyDrawn(contents))
				width += contents.ImageList.ImageSize.Width + 2;
			if (IsCellTextReallyDrawn(contents) && font != null)
			{
				g.TextRenderingHint = fTextRenderingHint;
				using (StringFormat sf = GetUniCellStringFormat(section, rowIndex, colIndex, cellStyle, rowStyle, colStyle))
					width += (int)Math.Ceiling(g.MeasureString(contents.Text, font, new PointF(0, 0), sf).Width);
			}
			return width;
		}

		#endregion Cell formatting

		#region Elementary controls

		private Size GetCheckBoxSize(IiGControlPaint paint)
		{
			return paint.GetCheckBoxSize(GetElemControlSuggestedSize(iGSizeableElemControl.CheckBox));
		}

		private Rectangle GetCheckBoxBounds(IiGControlPaint paint, int x, int y, int width, int height, ContentAlignment align, bool rightToLeft)
		{
			Size size = GetCheckBoxSize(paint);
			// The box is cut down to the cell and then made square on its smaller side: a 13 by 13
			// box in a cell 10 high becomes 10 by 10.
			if (size.Width > width) size.Width = width;
			if (size.Height > height) size.Height = height;
			int side = Math.Min(size.Width, size.Height);
			iGAligner.AdjustImageLocation(ref x, ref y, width, height, side, side, align, iGIndent.Zero, rightToLeft);
			return new Rectangle(x, y, side, side);
		}

		private void DrawCheckBox(Graphics g, IiGControlPaint paint, CheckState checkState, iGControlState cellState, bool isReadOnly, bool singleClickEdit, bool isCurCell, int x, int y, int width, int height, ContentAlignment align, bool plain, bool rightToLeft)
		{
			Rectangle r = GetCheckBoxBounds(paint, x, y, width, height, align, rightToLeft);
			// A read-only check box looks as usual but shows no hot or pressed state.
			iGControlState state = cellState == iGControlState.Disabled ? iGControlState.Disabled : iGControlState.Normal;
			// Hot and pressed show only while the mouse data is on a check box and the cell is not
			// read-only.
			if (!isReadOnly && state != iGControlState.Disabled && fMouseData.ElemControl == iGElemControl.CheckBox && cellState != iGControlState.Normal)
				state = cellState;
			IiGControlPaint p = plain ? cControlPaintPlain : paint;
			// A custom paint object that supports check boxes is used even when plain drawing is
			// asked for.
			if (fCustomControlPaint != null && (fCustomControlPaint.SupportedFunctions & iGControlPaintFunctions.CheckBox) != 0)
				p = fCustomControlPaint;
			p.DrawCheckBox(g, r.X, r.Y, r.Width, r.Height, checkState, state);
		}

		private iGControlState GetCellButtonState(int rowIndex, int colIndex, iGElemControl elem, iGControlState cellState, bool isReadOnly)
		{
			if (isReadOnly || cellState == iGControlState.Disabled)
				return iGControlState.Disabled;
			// A button counts as under the mouse only when element, row and column all match;
			// ColOrder is range checked before it indexes fColIdxFromOrd. Pressed needs the left
			// button, otherwise the state is hot.
			if (fMouseData.ElemControl == elem && fMouseData.RowIndex == rowIndex && fMouseData.ColOrder >= 0 && fMouseData.ColOrder < fColCount && fColIdxFromOrd[fMouseData.ColOrder] == colIndex)
				return fMouseData.State == iGControlState.Pressed && fMouseData.MouseButton == MouseButtons.Left ? iGControlState.Pressed : iGControlState.Hot;
			return iGControlState.Normal;
		}

		private void DrawEllipsisButton(Graphics g, IiGControlPaint paint, int rowIndex, int colIndex, iGControlState cellState, bool isReadOnly, bool singleClickEdit, Rectangle bounds, bool rightToLeft)
		{
			iGControlState state = GetCellButtonState(rowIndex, colIndex, iGElemControl.EllipsisButton, cellState, isReadOnly);
			if (fEllipsisButtonGlyph != null)
			{
				// The button frame is drawn, its inside 2 pixels in from each side is filled over,
				// and the glyph is centred on it.
				paint.DrawCellButton(g, bounds.X, bounds.Y, bounds.Width, bounds.Height, true, state);
				using (Brush brush = new SolidBrush(SystemColors.Control))
					g.FillRectangle(brush, bounds.X + 2, bounds.Y + 2, Math.Max(0, bounds.Width - 4), Math.Max(0, bounds.Height - 4));
				int gx = bounds.X + (bounds.Width - fEllipsisButtonGlyph.Width) / 2;
				int gy = bounds.Y + (bounds.Height - fEllipsisButtonGlyph.Height) / 2;
				g.DrawImage(fEllipsisButtonGlyph, gx, gy, fEllipsisButtonGlyph.Width, fEllipsisButtonGlyph.Height);
				return;
			}
			paint.DrawCellButton(g, bounds.X, bounds.Y, bounds.Width, bounds.Height, true, state);
		}

		private void DrawComboButton(iGGridSection section, Graphics g, IiGControlPaint paint, int rowIndex, int colIndex, iGControlState cellState, bool isCurCell, bool textEdit, bool singleClickEdit, bool isReadOnly, Rectangle bounds)
		{
			iGControlState state = GetCellButtonState(rowIndex, colIndex, iGElemControl.ComboButton, cellState, isReadOnly);
			// The combo button stays pressed while its drop-down is open.
			if (section == iGGridSection.Cells && isCurCell && (fCurCellComboPressed || IsCellDropDownActive()))
				state = iGControlState.Pressed;
			else if (section == iGGridSection.Header && fColHdrDropDownActive)
				state = iGControlState.Pressed;
			paint.DrawCellButton(g, bounds.X, bounds.Y, bounds.Width, bounds.Height, false, state);
		}

		/// <summary>Which elementary control (check box, buttons, tree button) of a cell lies under the point, and its bounds.</summary>
		private iGElemControl GetElemControlUnderMouse(iGGridSection section, int rowIndex, int colIndex, int x, int y, int cellX, int cellY, int cellWidth, int cellHeight, bool rightToLeft, bool colHdrInGroupBox, out Rectangle bounds)
		{
			bounds = Rectangle.Empty;
			if (section == iGGridSection.Footer || rowIndex < 0 || colIndex < 0)
				return iGElemControl.None;
			iGStyleBase cellStyle, rowStyle, colStyle;
			object value;
			bool isCurRow = false, isCurCell = false, isReadOnly = false;
			if (section == iGGridSection.Header)
			{
				iGColHdrData hdr = GetColHdrDataInternal(rowIndex, colIndex);
				cellStyle = hdr.Style;
				rowStyle = null;
				colStyle = fColDatas[colIndex].ColHdrStyle;
				value = hdr.Value;
				// A header cell is hit-tested inside the header indent.
				iGIndent hdrIndent = fHeaderControlPaintStyle.ControlPaint.GetHeaderIndent(rightToLeft);
				cellX += hdrIndent.fLeft;
				cellY += hdrIndent.fTop;
				cellWidth -= hdrIndent.fLeft + hdrIndent.fRight;
				cellHeight -= hdrIndent.fTop + hdrIndent.fBottom;
			}
			else
			{
				iGCellData cellData = GetCellDataInternal(rowIndex, colIndex);
				iGRowData rowData = GetRowDataInternal(rowIndex);
				cellStyle = cellData.Style;
				rowStyle = rowData.CellStyle;
				colStyle = fColDatas[colIndex].CellStyle;
				value = cellData.Value;
				GetCellCurrentAndReadOnlyStatuses(rowIndex, colIndex, cellData.Style, rowData.CellStyle, fColDatas[colIndex].CellStyle, out isCurRow, out isCurCell, out isReadOnly);
				// The tree button.
				int colOrder = GetColOrder(colIndex);
				bool treeCell = IsGroupRow(rowData) || colOrder == GetTreeColOrderShown();
				if (treeCell && rowData.TreeButton == iGTreeButtonState.Visible)
				{
					// The tree button is hit within 2 pixels around it.
					Rectangle tb = GetTreeButtonBounds(cellX, cellY, cellWidth, cellHeight, rightToLeft);
					Rectangle hit = tb;
					hit.Inflate(2, 2);
					if (hit.Contains(x, y))
					{
						bounds = tb;
						return iGElemControl.TreeButton;
					}
				}
				// A group row holds only the tree button.
				if (IsGroupRow(rowData))
					return iGElemControl.None;
			}
			iGIndent indent = GetPropFromStyles_ContentIndent(cellStyle, rowStyle, colStyle);
			Rectangle r = new Rectangle(cellX + indent.fLeft, cellY + indent.fTop, cellWidth - indent.fLeft - indent.fRight, cellHeight - indent.fTop - indent.fBottom);
			iGCellDrawType drawType = GetPropFromStyles_DrawType(cellStyle, rowStyle, colStyle);
			iGCellDrawTypeFlags flags = GetPropFromStyles_DrawTypeFlags(cellStyle, rowStyle, colStyle);
			IiGDropDownControl dropDown = GetPropFromStyles_DropDownControl(cellStyle, rowStyle, colStyle);
			bool buttons = ShowButtonsInCell(section, isCurRow, isCurCell, isReadOnly);
			// Buttons are taken off the far side of the contents in this order: X button,
			// ellipsis, combo; each narrows what is left by its width plus 1 pixel, and the check
			// box is looked for in the rest.
			if (ShouldDrawXButton(section, colHdrInGroupBox))
			{
				Rectangle xb = GetCellButtonBounds(r.X, r.Y, r.Width, r.Height, rightToLeft);
				if (xb.Contains(x, y)) { bounds = xb; return iGElemControl.XButton; }
				r.Width -= xb.Width + 1;
				if (rightToLeft) r.X += xb.Width + 1;
			}
			if (buttons && ShouldDrawEllipsisButton(flags) && section == iGGridSection.Cells)
			{
				Rectangle eb = GetCellButtonBounds(r.X, r.Y, r.Width, r.Height, rightToLeft);
				if (eb.Contains(x, y)) { bounds = eb; return iGElemControl.EllipsisButton; }
				r.Width -= eb.Width + 1;
				if (rightToLeft) r.X += eb.Width + 1;
			}
			if (buttons && ShouldDrawComboButton(drawType, flags, dropDown))
			{
				Rectangle cb = GetCellButtonBounds(r.X, r.Y, r.Width, r.Height, rightToLeft);
				if (cb.Contains(x, y)) { bounds = cb; return iGElemControl.ComboButton; }
				r.Width -= cb.Width + 1;
			}
			if (drawType == iGCellDrawType.Check && section == iGGridSection.Cells)
			{
				ContentAlignment align = GetPropFromStyles_ImageAlign(cellStyle, rowStyle, colStyle);
				Rectangle ck = GetCheckBoxBounds(fCellControlPaintStyle.ControlPaint, r.X, r.Y, r.Width, r.Height, align, rightToLeft);
				if (ck.Contains(x, y)) { bounds = ck; return iGElemControl.CheckBox; }
			}
			return iGElemControl.None;
		}

		#endregion Elementary controls

		#region Header, group box, footer

		/// <summary>The header and cell-control paint objects the header is drawn with, the header cell indent, and whether the sort info is drawn plain.</summary>
		private void GetHeaderDrawParams(bool drawSystemBackground, out IiGControlPaint headerPaint, out IiGControlPaint cellCtrlsPaint, out iGIndent cellIndent, out bool plainSortInfo)
		{
			headerPaint = fHeaderControlPaintStyle.ControlPaint;
			cellCtrlsPaint = fCellControlPaintStyle.ControlPaint;
			cellIndent = headerPaint.GetHeaderIndent(RightToLeft == RightToLeft.Yes);
			plainSortInfo = fAdjustDrawingForPrinter;
		}

		/// <summary>The number of columns sorted and not grouped.</summary>
		private int GetSortedNotGroupedColCount()
		{
			if (fSortObject == null)
				return 0;
			int count = 0;
			for (int i = 0; i < fSortObject.Count; i++)
			{
				int colIndex = fSortObject.GetColIndexInternal(i);
				// Grouped columns show their order in the group box, so only the other sorted
				// columns count here.
				if (fLastGroupObject == null || colIndex >= fLastGroupObject.fParams.Length || fLastGroupObject.fParams[colIndex].SortIndex < 0)
					count++;
			}
			return count;
		}

		/// <summary>
		/// The sort order and number a column header shows: a grouped column shows its group
		/// order, a sorted one its order and its place among the sorted columns (no number when
		/// it is the only one).
		/// </summary>
		private void GetColHdrSortInfoForDrawing(int rowIndex, int colIndex, bool inGroupBox, int sortedNotGroupedColCount, out iGSortOrder sortOrder, out int sortIndex)
		{
			sortOrder = iGSortOrder.None;
			sortIndex = -1;
			// Sort info shows only on the bottom visible header row and in the group box.
			if (rowIndex != GetHeaderFirstVisibleRowIndex() && !inGroupBox)
				return;
			// A grouped column shows its group order with index 0, that is with no number.
			if (fLastGroupObject != null && colIndex < fLastGroupObject.fParams.Length && fLastGroupObject.fParams[colIndex].SortIndex >= 0)
			{
				sortOrder = fLastGroupObject.fParams[colIndex].SortOrder;
				sortIndex = 0;
				return;
			}
			if (inGroupBox || fSortObject == null || colIndex >= fSortObject.fParams.Length)
				return;
			iGSortObject.Param p = fSortObject.fParams[colIndex];
			if (p.SortIndex < 0 || p.SortOrder == iGSortOrder.None)
				return;
			sortOrder = p.SortOrder;
			// The number counts only sorted columns that are not grouped: with the sort list A
			// (grouped), B, C, column C gets 2. With only one such column no number is shown.
			int index = 0;
			for (int i = 0; i < p.SortIndex; i++)
			{
				int c = fSortObject.GetColIndexInternal(i);
				if (fLastGroupObject == null || c >= fLastGroupObject.fParams.Length || fLastGroupObject.fParams[c].SortIndex < 0)
					index++;
			}
			sortIndex = sortedNotGroupedColCount > 1 ? index + 1 : 0;
		}

		private void GetColHdrSortInfoForDrawing(int rowIndex, int colIndex, bool inGroupBox, out iGSortOrder sortOrder, out int sortIndex)
		{
			GetColHdrSortInfoForDrawing(rowIndex, colIndex, inGroupBox, GetSortedNotGroupedColCount(), out sortOrder, out sortIndex);
		}

		private int GetColHdrSortIndexForDrawing(int rowIndex, int colIndex, bool inGroupBox, int sortedNotGroupedColCount)
		{
			iGSortOrder order;
			int index;
			GetColHdrSortInfoForDrawing(rowIndex, colIndex, inGroupBox, sortedNotGroupedColCount, out order, out index);
			return index;
		}

		/// <summary>The height left for the contents of a header row.</summary>
		private int GetColHdrContentsHeight(int rowIndex)
		{
			// The row height less the line under the row and the header indent above and below.
			iGIndent indent = fHeaderControlPaintStyle.ControlPaint.GetHeaderIndent(RightToLeft == RightToLeft.Yes);
			return fHeaderRows[rowIndex].Height - GetHeaderHGridLineWidth(rowIndex) - indent.fTop - indent.fBottom;
		}

		/// <summary>Keeps the header cell drawn hot in step with the mouse data.</summary>
		private void UpdateColHdrDrawnHot()
		{
			iGColHdrNavigator hot = iGColHdrNavigator.Empty;
			if (!fMouseData.IsEmpty && fMouseData.Area == iGMouseArea.Header && !fMouseData.HeaderGroupBox && !fMouseData.IsHeaderRowHdr && !fMouseData.IsHeaderExtraCell && fMouseData.RowIndex >= 0 && fMouseData.ColOrder >= 0 && fMouseData.ColOrder < fColCount)
			{
				int span = fHeaderSpanMap[fMouseData.RowIndex * fColCount + fColIdxFromOrd[fMouseData.ColOrder]];
				// The span value is read as header row times fColCount plus the column index of
				// the merged cell's root: with fColCount 5, span 7 names row 1, column 2. The
				// bounds are those of the whole merged cell.
				hot = new iGColHdrNavigator(span / fColCount, span % fColCount, GetColHdrBounds(fMouseData.RowIndex, fMouseData.ColOrder));
			}
			fColHdrDrawnHot = hot;
			if (fRedraw)
				Invalidate(GetHeaderAreaBounds());
		}

		private int GetGroupBoxColHdrHeight()
		{
			Font font = GetHeaderFont();
			// Font height plus the super indent above and below and 2 pixels.
			return font.Height + iGStyleBase.cSuperIndent.fTop + iGStyleBase.cSuperIndent.fBottom + 2;
		}

		internal int GetGroupBoxHeight()
		{
			if (!fGroupBoxVisible)
				return 0;
			int count = GetGroupObjectColCount();
			// Each grouped column header sits fGroupBoxDrawColHdrDY lower than the one before: a
			// padding of 4, a header height of 20, a step of 10 and three grouped columns give 8 +
			// 20 + 20 = 48.
			return 2 * fGroupBoxDrawPadding + GetGroupBoxColHdrHeight() + (count > 1 ? (count - 1) * fGroupBoxDrawColHdrDY : 0);
		}

		private int GetGroupBoxColHdrY(int index, int borderSize)
		{
			return borderSize + fGroupBoxDrawPadding + index * fGroupBoxDrawColHdrDY;
		}

		private Rectangle GetGroupBoxBounds(bool rightToLeft)
		{
			int border = GetBorderSize();
			return new Rectangle(border, border, Width - 2 * border, GetGroupBoxHeight());
		}

		/// <summary>The width of a column header drawn in the group box.</summary>
		private int GetGroupBoxColHdrWidth(Graphics g, int colIndex)
		{
			Font font = GetHeaderFont();
			string text = Convert.ToString(GetColHdrDataInternal(0, colIndex).Value);
			// The width comes from the text of header row 0 plus the indent, 6 pixels and the sort
			// arrow with 4 more; an X button adds its width and 1 pixel.
			int width = (int)Math.Ceiling(g.MeasureString(text ?? string.Empty, font).Width) + iGStyleBase.cSuperIndent.fLeft + iGStyleBase.cSuperIndent.fRight + 6;
			width += iGDrawGridItem.GetSortArrowSize(new Size(font.Height, font.Height)).Width + 4;
			if (fGroupBoxColHdrXButtons)
				width += GetCellButtonSize().Width + 1;
			return width;
		}

		/// <summary>The x of the group box column header with the given index.</summary>
		private int GetGroupBoxColHdrX(Graphics g, int index, int borderSize, bool rightToLeft, out int width)
		{
			int x = borderSize + fGroupBoxDrawPadding;
			width = 0;
			// Each header starts after the earlier ones and their spacing; in right-to-left the
			// position is mirrored across the control's width.
			for (int i = 0; i <= index && i < GetGroupObjectColCount(); i++)
			{
				width = GetGroupBoxColHdrWidth(g, fLastGroupObject.GetColIndexInternal(i));
				if (i < index)
					x += width + fGroupBoxColHdrSpace;
			}
			if (rightToLeft)
				x = Width - x - width;
			return x;
		}

		/// <summary>The group box column header under a point.</summary>
		private bool GetGroupBoxColHdrFromPointInternal(Graphics g, int x, int y, bool rightToLeft, out int colOrder, out int groupIndex, out int hdrX, out int hdrY, out int hdrWidth, out int hdrHeight)
		{
			int border = GetBorderSize();
			hdrHeight = GetGroupBoxColHdrHeight();
			for (int i = 0; i < GetGroupObjectColCount(); i++)
			{
				hdrX = GetGroupBoxColHdrX(g, i, border, rightToLeft, out hdrWidth);
				hdrY = GetGroupBoxColHdrY(i, border);
				if (x >= hdrX && x < hdrX + hdrWidth && y >= hdrY && y < hdrY + hdrHeight)
				{
					groupIndex = i;
					colOrder = GetColOrder(fLastGroupObject.GetColIndexInternal(i));
					return true;
				}
			}
			colOrder = groupIndex = -1;
			hdrX = hdrY = hdrWidth = 0;
			return false;
		}

		/// <summary>The place among the grouped columns a column dropped at x goes to, and the x of its mark.</summary>
		private int GetGroupIndexToInsert(Graphics g, int x, bool rightToLeft, out int xOfCol)
		{
			int border = GetBorderSize();
			int count = GetGroupObjectColCount();
			xOfCol = border + fGroupBoxDrawPadding;
			for (int i = 0; i < count; i++)
			{
				int width;
				int hdrX = GetGroupBoxColHdrX(g, i, border, rightToLeft, out width);
				// A drop before a header's middle goes in front of it: with headers at x 5 and 70,
				// each 60 wide, a drop at x 30 gets index 0 and one at 50 gets index 1. Past every
				// middle the column goes last.
				bool before = rightToLeft ? x > hdrX + width / 2 : x < hdrX + width / 2;
				if (before)
				{
					xOfCol = rightToLeft ? hdrX + width : hdrX;
					return i;
				}
				// The mark for a later place sits half the spacing after this header.
				xOfCol = rightToLeft ? hdrX - fGroupBoxColHdrSpace / 2 : hdrX + width + fGroupBoxColHdrSpace / 2;
			}
			return count;
		}

		/// <summary>The group box sizes depend on the grouped columns' header texts; the box is drawn again.</summary>
		internal void UpdateGroupBoxColHdrSizes()
		{
			if (fGroupBoxVisible && fRedraw)
				Invalidate();
		}

		internal void ReAdjustGroupBoxColHdrWidthsWhenRequired()
		{
			UpdateGroupBoxColHdrSizes();
		}

		/// <summary>
		/// Draws the group box: its background, the grouped columns' headers (each a step lower
		/// than the one before, joined by connector lines) or the hint when none is grouped.
		/// </summary>
		private void DrawGroupBoxInternal(Graphics g, int x, int y, int width, int height, Color borderColor, bool drawBackground, bool drawColHdrs, bool drawHint, bool forPrinter, bool drawConnectors, bool drawSortInfo, bool drawXButtons, bool rightToLeft)
		{
			if (height <= 0 || width <= 0)
				return;
			if (drawBackground)
				using (Brush brush = new SolidBrush(fGroupBoxBackColor.IsEmpty ? SystemColors.ControlDark : fGroupBoxBackColor))
					g.FillRectangle(brush, x, y, width, height);
			int count = GetGroupObjectColCount();
			if (count == 0)
			{
				if (drawHint)
					DrawGroupBoxHint(g, x, y, width, rightToLeft);
				return;
			}
			if (!drawColHdrs)
				return;
			IiGControlPaint hdrPaint, cellPaint;
			iGIndent indent;
			bool plain;
			GetHeaderDrawParams(true, out hdrPaint, out cellPaint, out indent, out plain);
			int hdrHeight = GetGroupBoxColHdrHeight();
			int prevX = 0, prevY = 0, prevWidth = 0;
			using (Pen border = new Pen(borderColor.IsEmpty ? SystemColors.ControlDarkDark : borderColor))
			{
				for (int i = 0; i < count; i++)
				{
					int colIndex = fLastGroupObject.GetColIndexInternal(i);
					int hdrWidth;
					int hdrX = GetGroupBoxColHdrX(g, i, x, rightToLeft, out hdrWidth);
					int hdrY = GetGroupBoxColHdrY(i, y);
					iGControlState state = iGControlState.Normal;
					if (!fMouseData.IsEmpty && fMouseData.Area == iGMouseArea.Header && fMouseData.HeaderGroupBox && fMouseData.GroupBoxColHdrOrder == i)
						state = fMouseData.State;
					iGSortOrder order = fLastGroupObject.fParams[colIndex].SortOrder;
					// Group box headers use the span value of header row 0 for their column.
					DoDrawColHdr(g, hdrPaint, cellPaint, state, fHeaderSpanMap[colIndex], 0, colIndex, hdrX, hdrY, hdrWidth, hdrHeight, order, drawSortInfo ? 0 : -1, drawSortInfo, plain, true, true, false, drawXButtons && fGroupBoxColHdrXButtons);
					g.DrawRectangle(border, hdrX, hdrY, hdrWidth - 1, hdrHeight - 1);
					if (i > 0 && drawConnectors && fGroupBoxConnectorLines)
					{
						// A connector runs from 6 pixels inside the previous header's near edge,
						// down from its bottom to the middle of this header, then across to this
						// header's near edge.
						int cx = rightToLeft ? prevX + prevWidth - 6 : prevX + 6;
						g.DrawLine(border, cx, prevY + hdrHeight, cx, hdrY + hdrHeight / 2);
						g.DrawLine(border, cx, hdrY + hdrHeight / 2, rightToLeft ? hdrX + hdrWidth : hdrX, hdrY + hdrHeight / 2);
					}
					prevX = hdrX;
					prevY = hdrY;
					prevWidth = hdrWidth;
				}
			}
		}

		/// <summary>Draws the footer rows: one cell per footer cell span, the row header part and the part after the last column.</summary>
		private void DrawFooter(Graphics g, int x, int y, int width, int height, Rectangle clipRectangle)
		{
			if (height <= 0 || width <= 0 || !clipRectangle.IntersectsWith(new Rectangle(x, y, width, height)))
				return;
			bool rightToLeft = RightToLeft == RightToLeft.Yes;
			Region oldClip = g.Clip;
			SetClipRectGdiPlus(g, x, y, width, height);
			IiGControlPaint cp = fCellControlPaintStyle.ControlPaint;
			using (Brush back = new SolidBrush(fFooterBackColor.IsEmpty ? SystemColors.Control : fFooterBackColor))
				g.FillRectangle(back, x, y, width, height);
			GridLineParams hpen = GetGridLineStyleParams(fHGridLinesStyle, iGOrientation.Horizontal, true);
			GridLineParams vpen = GetGridLineStyleParams(fVGridLinesStyle, iGOrientation.Vertical, true);
			GridLineParams spen = GetGridLineStyleParams(fFooterSeparatingLine, iGOrientation.Horizontal, false);
			int rowHdr = fRowHeader.EffectiveWidth();
			int colsX = rightToLeft ? x : x + rowHdr;
			int colsWidth = width - rowHdr;
			int rowY = y;
			if (spen.Visible)
			{
				g.DrawLine(spen.Pen, x, y + spen.PenOffset - 1, x + width, y + spen.PenOffset - 1);
				rowY += fFooterSeparatingLine.Width;
			}
			for (int r = 0; r < fFooterRowCount; r++)
			{
				if (!fFooterRows[r].Visible)
					continue;
				// Row 0 gives up the separating line's width from its height so the footer rows
				// still fit the footer's height.
				int rowHeight = fFooterRows[r].Height - (r == 0 && spen.Visible ? fFooterSeparatingLine.Width : 0);
				int startX = GetFirstColX(rightToLeft, colsX, colsWidth);
				for (int colOrder = 0; colOrder < fColCount; colOrder++)
				{
					// From the first unfrozen column on, columns are shifted by the horizontal
					// scroll value.
					if (colOrder == fFrozenColCount)
						startX = GetScrolledX(startX, rightToLeft);
					int colIndex = fColIdxFromOrd[colOrder];
					if (GetColDisposition(colOrder) == iGColDisposition.Auxiliary || !IsColVisible(colIndex))
						continue;
					int span = fFooterSpanMap[r * fColCount + colIndex];
					int cellWidth = GetShownColWidth(colOrder);
					// A merged footer cell takes the following orders with the same span value;
					// colOrder moves past them so they are not drawn again.
					while (colOrder + 1 < fColCount && fFooterSpanMap[r * fColCount + fColIdxFromOrd[colOrder + 1]] == span)
					{
						colOrder++;
						if (IsColVisible(fColIdxFromOrd[colOrder]))
							cellWidth += GetShownColWidth(colOrder);
					}
					int cellX = rightToLeft ? startX - cellWidth : startX;
					// startX moves on before the clip test, so the cells after a skipped one keep
					// their place.
					if (rightToLeft) startX -= cellWidth; else startX += cellWidth;
					if (cellX > clipRectangle.Right || cellX + cellWidth < clipRectangle.X)
						continue;
					// The span value indexes the footer cell data, so all columns of a merged cell
					// draw one cell.
					iGFooterCellData cell = fFooterCells[span];
					int vw = vpen.Visible ? fVGridLinesStyle.Width : 0;
					int hw = hpen.Visible ? fHGridLinesStyle.Width : 0;
					Color backColor, foreColor;
					Font font;
					GetUniCellFormattingNoSelected(iGGridSection.Footer, r, colIndex, cell.Style, null, fColDatas[colIndex].CellStyle, iGControlState.Normal, false, false, false, false, out backColor, out foreColor, out font);
					int contentX = rightToLeft ? cellX + vw : cellX;
					DrawUniCellContents(iGGridSection.Footer, g, cp, r, colIndex, contentX, rowY, cellWidth - vw, rowHeight - hw, true, contentX, rowY, cellWidth - vw, rowHeight - hw, cell.Value, cell.AuxValue, cell.ImageIndex, cell.Style, null, fColDatas[colIndex].CellStyle, false, false, false, false, false, iGControlState.Normal, true, false, false, iGRowType.Normal, iGTreeButtonState.Absent, false, Size.Empty, 0, iGTreeBranchState.None, null, false, false, false, backColor, foreColor, font, null, iGSortOrder.None, -1, false, false, false);
					// When drawing for a printer GetUniCellFont hands back a font of its own,
					// never the control's Font, so it is disposed here.
					if (fAdjustDrawingForPrinter && font != null) font.Dispose();
					if (vpen.Visible)
					{
						// A vertical line closes a cell on its far side: the right edge, or the
						// left edge in right-to-left.
						int lx = rightToLeft ? cellX + vpen.PenOffset - 1 : cellX + cellWidth - vpen.PenOffset;
						g.DrawLine(vpen.Pen, lx, rowY, lx, rowY + rowHeight);
					}
					if (hpen.Visible)
						g.DrawLine(hpen.Pen, cellX, rowY + rowHeight - hpen.PenOffset, cellX + cellWidth, rowY + rowHeight - hpen.PenOffset);
				}
				if (rowHdr > 0)
				{
					int hdrX = rightToLeft ? x + width - rowHdr : x;
					using (Brush brush = new SolidBrush(SystemColors.Control))
						g.FillRectangle(brush, hdrX, rowY, rowHdr, rowHeight);
				}
				rowY += rowHeight;
			}
			// Pens of hidden lines are null and are passed over.
			foreach (GridLineParams p in new GridLineParams[] { hpen, vpen, spen })
				if (p.Pen != null) p.Pen.Dispose();
			// g.Clip returned a copy, so the saved region is disposed once it is put back.
			g.Clip = oldClip ?? new Region();
			if (oldClip != null) oldClip.Dispose();
		}

		#endregion Header, group box, footer

		#region Level area and tree

		/// <summary>The brush of the level area of group rows of a level (their back colour).</summary>
		private void SetLevelBrush(int rowIndex, int colIndex, int level, ref SolidBrush[] levelBrushes)
		{
			// Levels outside the brush array are ignored; a replaced brush is disposed, so the
			// array owns its brushes.
			if (level < 0 || level >= levelBrushes.Length || !fColorizeRowLevelIndent)
				return;
			iGRowData rowData = GetRowDataInternal(rowIndex);
			iGCellData cellData = GetCellDataInternal(rowIndex, colIndex);
			Color color = Color.Empty;
			// Cell style colour first, then row style, then the automatic style of the level, then
			// the system control colour.
			if (cellData.Style != null && !cellData.Style.fBackColor.IsEmpty) color = cellData.Style.fBackColor;
			else if (rowData.CellStyle != null && !rowData.CellStyle.fBackColor.IsEmpty) color = rowData.CellStyle.fBackColor;
			else
			{
				iGCellStyle levelStyle = GetAutoGroupRowLevelStyle(level);
				if (levelStyle != null && !levelStyle.fBackColor.IsEmpty) color = levelStyle.fBackColor;
			}
			if (color.IsEmpty)
				color = SystemColors.Control;
			if (levelBrushes[level] != null)
				levelBrushes[level].Dispose();
			levelBrushes[level] = new SolidBrush(color);
		}

		private iGCellStyle GetAutoGroupRowLevelStyle(int level)
		{
			if (fAutoGroupRowLevelStyles == null || fAutoGroupRowLevelStyles.Length == 0)
				return null;
			// Levels beyond the styles reuse the last one: with two styles, level 5 uses index 1.
			return fAutoGroupRowLevelStyles[Math.Min(level, fAutoGroupRowLevelStyles.Length - 1)];
		}

		/// <summary>
		/// Seeds the level brushes for the first scrolled row from the group rows above it (its
		/// ancestors scrolled out of the viewport).
		/// </summary>
		private void FillLevelAreaBrushes(int rowIndex, bool rowIsAutoGroupRow, int rowLevel, ref SolidBrush[] levelBrushes, ref int topMostContentAlignedLevel)
		{
			int level = rowIsAutoGroupRow ? rowLevel : rowLevel;
			// Walking up, each row with a lower level than found so far is the nearest ancestor at
			// that level; frozen rows end the walk.
			for (int r = rowIndex - 1; r >= fFrozenRowCount && level > 0; r--)
			{
				iGRowData data = GetRowDataInternal(r);
				if (data.Level < level)
				{
					level = data.Level;
					if (data.Type == iGRowType.AutoGroupRow)
					{
						SetLevelBrush(r, 0, data.Level, ref levelBrushes);
						if (topMostContentAlignedLevel < data.Level)
							topMostContentAlignedLevel = data.Level;
					}
				}
			}
		}

		/// <summary>
		/// Keeps the tree line state of each level for the next row: Full where a later sibling
		/// follows at that level, Up where this row is the last child, Unused where no line runs.
		/// </summary>
		private void FillTreeBranchData(List<iGTreeBranchState> data, int rowIndex, bool firstRow, object reserved)
		{
			iGRowData rowData = GetRowDataInternal(rowIndex);
			// Frozen rows are treated as level 0.
			int level = rowIndex < fFrozenRowCount ? 0 : rowData.Level;
			while (data.Count <= level)
				data.Add(iGTreeBranchState.Unused);
			for (int l = 0; l <= level; l++)
			{
				bool siblingFollows = HasLaterVisibleRowAtLevel(rowIndex, l);
				if (l == level)
				{
					// At the root, lines show only with fTreeLinesShowRootLines. A root row with
					// no visible row at its level or deeper right above starts its line there
					// (Down) or, with no sibling after it, has none (None).
					bool hasPrev = l > 0 || fTreeLinesShowRootLines && PrevVisibleRowLevelAtLeast(rowIndex, l);
					if (l == 0 && !fTreeLinesShowRootLines)
						data[l] = iGTreeBranchState.Unused;
					else if (siblingFollows)
						data[l] = hasPrev || l > 0 ? iGTreeBranchState.Full : iGTreeBranchState.Down;
					else
						data[l] = hasPrev || l > 0 ? iGTreeBranchState.Up : iGTreeBranchState.None;
				}
				else
					data[l] = siblingFollows ? iGTreeBranchState.Full : iGTreeBranchState.Unused;
			}
			// Entries deeper than this row are cleared so the lines of a deeper row before it do
			// not run on.
			for (int l = level + 1; l < data.Count; l++)
				data[l] = iGTreeBranchState.Unused;
		}

		private bool HasLaterVisibleRowAtLevel(int rowIndex, int level)
		{
			for (int r = rowIndex + 1; r < fRowCount; r++)
			{
				iGRowData d = GetRowDataInternal(r);
				// A row of a lower level ends the parent, so no later sibling follows.
				if (d.Level < level)
					return false;
				if (d.Level == level && IsRowVisibleInternal(d.Visible, d.VisibleParentExpanded))
					return true;
			}
			return false;
		}

		private bool PrevVisibleRowLevelAtLeast(int rowIndex, int level)
		{
			for (int r = rowIndex - 1; r >= fFrozenRowCount; r--)
			{
				iGRowData d = GetRowDataInternal(r);
				if (!IsRowVisibleInternal(d.Visible, d.VisibleParentExpanded))
					continue;
				// Only the nearest visible row above counts.
				return d.Level >= level;
			}
			return false;
		}

		private void DrawTreeBranch(Graphics g, int x1, int y1, int x2, int y2, Pen customPen)
		{
			Pen pen = customPen;
			if (pen == null)
			{
				// The default dotted pen is made once and kept in fTreeBranchPen.
				if (fTreeBranchPen == null)
				{
					fTreeBranchPen = new Pen(SystemColors.ControlDark);
					fTreeBranchPen.DashStyle = DashStyle.Dot;
				}
				pen = fTreeBranchPen;
			}
			g.DrawLine(pen, x1, y1, x2, y2);
		}

		/// <summary>
		/// Draws the level area of a row: the indents of its ancestor levels, coloured as their
		/// group rows, with the tree lines of those levels, and the bottom line across it.
		/// </summary>
		private void DrawLevelArea(Graphics g, int rowIndex, int rowLevel, int nextRowLevel, bool groupRow, bool firstVisibleCol, bool selectableArea, bool aboveRowText, bool isRowTextStartCol, int x, int width, int y, int height, int normalCellHeight, iGCellStyle cellStyle, iGCellStyle rowStyle, iGCellStyle colStyle, bool selected, bool drawAsFocused, SolidBrush[] levelBrushes, bool hLineVisible, int hLineWidth, GridLineParams groupLinesParams, bool rightToLeft, List<iGTreeBranchState> treeBranchData, bool evenRow, bool oddRow)
		{
			if (width <= 0 || height <= 0 || rowLevel <= 0)
				return;
			// The indent is cut to the cell: level 3 with a 16-pixel indent in a 40-pixel cell
			// fills 40.
			int indentWidth = Math.Min(rowLevel * fLevelIndent, width);
			int areaX = rightToLeft ? x + width - indentWidth : x;
			Color back = BackColor;
			if (evenRow && !fBackColorEvenRows.IsEmpty) back = fBackColorEvenRows;
			else if (oddRow && !fBackColorOddRows.IsEmpty) back = fBackColorOddRows;
			using (Brush brush = new SolidBrush(back))
				g.FillRectangle(brush, areaX, y, indentWidth, height);
			for (int level = 0; level < rowLevel; level++)
			{
				int lx = rightToLeft ? x + width - (level + 1) * fLevelIndent : x + level * fLevelIndent;
				// Level brushes paint each ancestor level over the row's back colour.
				if (levelBrushes != null && level < levelBrushes.Length && levelBrushes[level] != null)
					g.FillRectangle(levelBrushes[level], lx, y, fLevelIndent, height);
				if (treeBranchData != null && level < treeBranchData.Count && fTreeLinesVisible)
				{
					iGTreeBranchState state = treeBranchData[level];
					int mx = lx + fLevelIndent / 2;
					if (state == iGTreeBranchState.Full || state == iGTreeBranchState.Down)
						DrawTreeBranch(g, mx, y, mx, y + height, null);
				}
			}
			if (selected && selectableArea && fColorizeRowLevelIndent)
				using (Brush brush = new SolidBrush(Color.FromArgb(60, GetSelRowsBackColor(drawAsFocused))))
					g.FillRectangle(brush, areaX, y, indentWidth, height);
			// The bottom line runs under the levels the next row does not share.
			if (hLineVisible && groupLinesParams != null && groupLinesParams.Visible && nextRowLevel < rowLevel)
			{
				// With row level 3, next level 1, an indent of 16 and x 0, the line runs from 16
				// to 48.
				int from = rightToLeft ? x + width - rowLevel * fLevelIndent : x + nextRowLevel * fLevelIndent;
				int to = rightToLeft ? x + width - nextRowLevel * fLevelIndent : x + rowLevel * fLevelIndent;
				int ly = y + height - groupLinesParams.PenOffset;
				g.DrawLine(groupLinesParams.Pen, Math.Max(from, x), ly, Math.Min(to, x + width), ly);
			}
		}

		internal bool IsTreeColSpecified()
		{
			return fTreeColIndex >= 0;
		}

		internal bool IsTreeCol(int colIndex)
		{
			return fTreeColIndex == colIndex;
		}

		internal void ClearTreeColIndex()
		{
			fTreeColIndex = -1;
		}

		/// <summary>The tree button side: from the element base size, odd so its lines stay centred.</summary>
		private Size GetTreeButtonFullSize(IiGControlPaint paint)
		{
			return paint.GetTreeButtonSize(GetElemControlSuggestedSize(iGSizeableElemControl.TreeButton));
		}

		private Size GetTreeButtonFullSize()
		{
			return GetTreeButtonFullSize(fCellControlPaintStyle.ControlPaint);
		}

		private int GetTreeButtonAreaWidth(Size treeButtonFullSize)
		{
			return treeButtonFullSize.Width + 2 * fTreeButtonIndent;
		}

		private int GetTreeButtonAreaWidth()
		{
			return GetTreeButtonAreaWidth(GetTreeButtonFullSize());
		}

		/// <summary>The tree button at the near edge of the contents, centred vertically (the host may move it).</summary>
		private Rectangle GetTreeButtonBounds(int x, int y, int width, int height, bool rightToLeft)
		{
			Size size = GetTreeButtonFullSize();
			// The button sits fTreeButtonIndent in from the near edge, which is the right edge in
			// right-to-left.
			int bx = rightToLeft ? x + width - fTreeButtonIndent - size.Width : x + fTreeButtonIndent;
			int by = y + (height - size.Height) / 2;
			DoAdjustTreeButtonLocation(ref by, size.Height, y, height);
			return new Rectangle(bx, by, size.Width, size.Height);
		}

		private bool IsPointOverTreeButton(int x, int y, int rowIndex, int colOrder, iGRowType rowType, int rowLevel, int cellX, int cellY, int cellWidth, int cellHeight, out Rectangle rect)
		{
			int bx = cellX, by = cellY, bw = cellWidth, bh = cellHeight;
			// Grid lines come off first so the button is placed in the same box as the cell's
			// contents.
			ExcludeGridLinesFromCellBounds(rowIndex, colOrder, RightToLeft == RightToLeft.Yes, ref bx, ref by, ref bw, ref bh);
			rect = GetTreeButtonBounds(bx, by, bw, bh, RightToLeft == RightToLeft.Yes);
			Rectangle hit = rect;
			hit.Inflate(2, 2);
			// The button is drawn only in the tree column's cell and in a group row.
			return hit.Contains(x, y) && (IsGroupRow(rowType) || colOrder == GetTreeColOrderShown());
		}

		/// <summary>Whether a point lies on the level indent of a row; level gives the indent's level.</summary>
		private bool IsPointOverRowLevelArea(int x, int y, out int level)
		{
			level = -1;
			int rowIndex, rowY, rowHeight;
			if (!GetCellsAreaBoundsNoRowHdr().Contains(x, y) || !GetRowFromY(y, out rowIndex, out rowY, out rowHeight) || rowIndex < fFrozenRowCount)
				return false;
			iGRowData rowData = GetRowDataInternal(rowIndex);
			if (rowData.Level <= 0)
				return false;
			int treeOrder = GetTreeColOrderShown();
			if (treeOrder < 0)
				return false;
			bool visible;
			bool rightToLeft = RightToLeft == RightToLeft.Yes;
			int colX = ColToX(treeOrder, false, out visible);
			int offset = rightToLeft ? colX + GetShownColWidth(treeOrder) - x : x - colX;
			if (IsGroupRow(rowData))
			{
				Rectangle cells = GetCellsAreaBoundsNoRowHdr();
				// A group row's indent starts at the cells area's near edge, shifted by the
				// horizontal scroll in left-to-right.
				offset = rightToLeft ? cells.Right - x : x - cells.X + fHScrollBar.Value;
			}
			if (offset < 0 || offset >= rowData.Level * fLevelIndent)
				return false;
			// With an indent of 16, an offset of 40 lies on level 2.
			level = offset / fLevelIndent;
			return true;
		}

		/// <summary>The indent of a level: the tree button area width.</summary>
		private int LevelIndentAutoValue
		{
			get { return GetTreeButtonAreaWidth(); }
		}

		/// <summary>Whether the level area of group rows scrolls with the columns (no tree column in the frozen ones).</summary>
		private bool IsLevelAreaScrollableNoTreeCol()
		{
			int treeOrder = GetTreeColOrderShown();
			// treeOrder -1 means no column shows the tree.
			return treeOrder < 0 || treeOrder >= fFrozenColCount;
		}

		private bool IsGroupRowContentScrollable()
		{
			return fScrollGroupRows;
		}

		/// <summary>The width of a group row when its level area does not scroll: up to the columns area's far edge.</summary>
		private int GetGroupRowWidthWhenLevelAreaIsFrozen(int x, int width, bool rightToLeft)
		{
			Rectangle cells = GetCellsAreaBoundsNoRowHdr();
			int available = rightToLeft ? x - cells.X : cells.Right - x;
			// The result stays between 0 and width.
			return Math.Max(0, Math.Min(width, Math.Max(available, 0)));
		}

		#endregion Level area and tree

		#region Paint events

		[Category("Custom Draw"), Description("Occurs when the background of a cell with custom draw flags is drawn.")]
		public event iGCustomDrawCellEventHandler CustomDrawCellBackground;

		[Category("Custom Draw"), Description("Occurs when the foreground of a cell with custom draw flags is drawn.")]
		public event iGCustomDrawCellEventHandler CustomDrawCellForeground;

		[Category("Custom Draw"), Description("Occurs when the background of a footer cell with custom draw flags is drawn.")]
		public event iGCustomDrawFooterCellEventHandler CustomDrawFooterCellBackground;

		[Category("Custom Draw"), Description("Occurs when the foreground of a footer cell with custom draw flags is drawn.")]
		public event iGCustomDrawFooterCellEventHandler CustomDrawFooterCellForeground;

		[Category("Custom Draw"), Description("Occurs when the width of a custom drawn cell is measured.")]
		public event iGCustomDrawCellGetWidthEventHandler CustomDrawCellGetWidth;

		[Category("Custom Draw"), Description("Occurs when the height of a custom drawn cell is measured.")]
		public event iGCustomDrawCellGetHeightEventHandler CustomDrawCellGetHeight;

		[Category("Custom Draw"), Description("Occurs after the grid has been drawn; lets the host draw over it.")]
		public event PaintEventHandler PostPaint;

		[Category("Custom Draw"), Description("Occurs when the background of the grid is drawn and custom background drawing is on.")]
		public event PaintEventHandler CustomDrawBackground;

		protected virtual void OnCustomDrawCellBackground(iGCustomDrawCellEventArgs e)
		{
			if (CustomDrawCellBackground != null) CustomDrawCellBackground(this, e);
		}

		protected virtual void OnCustomDrawCellForeground(iGCustomDrawCellEventArgs e)
		{
			if (CustomDrawCellForeground != null) CustomDrawCellForeground(this, e);
		}

		protected virtual void OnCustomDrawFooterCellBackground(iGCustomDrawFooterCellEventArgs e)
		{
			if (CustomDrawFooterCellBackground != null) CustomDrawFooterCellBackground(this, e);
		}

		protected virtual void OnCustomDrawFooterCellForeground(iGCustomDrawFooterCellEventArgs e)
		{
			if (CustomDrawFooterCellForeground != null) CustomDrawFooterCellForeground(this, e);
		}

		private void DoCustomDrawBackground(Graphics g, Rectangle clipRect)
		{
			if (CustomDrawBackground != null)
				CustomDrawBackground(this, new PaintEventArgs(g, clipRect));
			else
				using (Brush brush = new SolidBrush(BackColor))
					g.FillRectangle(brush, clipRect);
		}

		private void DoPostPaint(Graphics g, Rectangle clipRect)
		{
			if (PostPaint != null)
				PostPaint(this, new PaintEventArgs(g, clipRect));
		}

		private void SystemEvents_UserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
		{
			// Zero clears the cached scroll bar width so it is taken again.
			fVerticalScrollBarWidthCached = 0;
			if (fElemControlBaseSizeOverride == null)
				CalcElemControlBaseSize();
			UpdateLevelIndentVars();
			// BeginInvoke needs a window handle; the theme change runs later through the message
			// queue.
			if (!fDisposed && IsHandleCreated)
				BeginInvoke(new MethodInvoker(OnThemeChange));
		}

		/// <summary>Touch gestures are not handled; the system's default applies.</summary>
		private bool EnableGestures(ref Message m)
		{
			return false;
		}

		#endregion Paint events
	}
}
