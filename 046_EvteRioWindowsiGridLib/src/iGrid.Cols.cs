using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>The state of a column resize with the mouse.</summary>
	internal class iGColResizeData
	{
		public int[] OldWidths;
		public int DeltaScrollPos;
		public int OldX;
		public int LastRight;
		public int VisibleAllowedCount;
		public int MinWidth;
		public int MaxWidth;
		public int ColsLeft;
		public int ColsWidth;

		public iGColResizeData(int[] oldWidths, int deltaScrollPos, int oldX, int lastRight, int visibleAllowedCount,
			int minWidth, int maxWidth, int colsLeft, int colsWidth)
		{
			OldWidths = oldWidths;
			DeltaScrollPos = deltaScrollPos;
			OldX = oldX;
			LastRight = lastRight;
			VisibleAllowedCount = visibleAllowedCount;
			MinWidth = minWidth;
			MaxWidth = maxWidth;
			ColsLeft = colsLeft;
			ColsWidth = colsWidth;
		}
	}

	/// <summary>The state of a column header drag: the images dragged and where the columns would go.</summary>
	internal class iGColMoveData
	{
		public Bitmap HeaderBitmap;
		public Bitmap ColHdrBitmap;
		public int ColHdrBitmapYDelta;
		public int StartOrder;
		public int EndOrder;
		public bool[] Rows;
		public bool CanBeGrouped;
		public int RealColOrder;
		public int RealColCount;
		public int AutoScrollDX;
		public bool CanPlaceTo;
		public bool MoveToGroupBox;
		/// <summary>The order the columns go to, or the index in the group box; -1 when none.</summary>
		public int MoveToOrderOrGroupIndex = -1;

		public iGColMoveData(Bitmap headerBitmap, Bitmap colHdrBitmap, int colHdrBitmapYDelta, int startOrder, int endOrder,
			bool[] rows, bool canBeGrouped, int realColOrder, int realColCount, int autoScrollDX)
		{
			HeaderBitmap = headerBitmap;
			ColHdrBitmap = colHdrBitmap;
			ColHdrBitmapYDelta = colHdrBitmapYDelta;
			StartOrder = startOrder;
			EndOrder = endOrder;
			Rows = rows;
			CanBeGrouped = canBeGrouped;
			RealColOrder = realColOrder;
			RealColCount = realColCount;
			AutoScrollDX = autoScrollDX;
		}
	}

	// Column order and disposition: where the columns stand and what part of the row they show.
	public partial class iGrid
	{
		protected virtual void OnColOrderChanged(EventArgs e)
		{
			if (ColOrderChanged != null) ColOrderChanged(this, e);
		}

		internal iGColDisposition GetColDisposition(int colOrder)
		{
			return GetColDisposition(colOrder, IsRowTextDisplayed());
		}

		/// <summary>Order 0 holds the row text column: drawn as the row text when it is displayed, else never.
		/// The columns the row text spans show their cells above it.</summary>
		internal iGColDisposition GetColDisposition(int colOrder, bool rowTextDisplayed)
		{
			if (colOrder == 0)
				return rowTextDisplayed ? iGColDisposition.RowText : iGColDisposition.Auxiliary;
			if (rowTextDisplayed && colOrder >= fRowTextStartColNear && colOrder <= GetRowTextEndColOrder())
				return iGColDisposition.AboveRowText;
			return iGColDisposition.Normal;
		}

		/// <summary>The last visible column order the row text spans; -1 when none is visible.</summary>
		internal int GetRowTextEndVisibleColOrder()
		{
			for (int order = GetRowTextEndColOrder(); order >= fRowTextStartColNear && order >= 1; order--)
			{
				if (IsColVisible(fColIdxFromOrd[order]))
					return order;
			}
			return -1;
		}

		/// <summary>Moves count column orders from srcOrder so that they start at dstOrder.</summary>
		internal static void MoveColsInColIdxFromOrdArray(int[] colIdxFromOrd, int srcOrder, int dstOrder, int count)
		{
			iGArrayManager.MoveElement(colIdxFromOrd, srcOrder, dstOrder, count);
		}

		/// <summary>Moves columns in the display order and raises ColOrderChanged.</summary>
		internal void MoveColsInternal(int srcOrder, int dstOrder, int count)
		{
			if (srcOrder == dstOrder || count <= 0)
				return;
			if (!CommitAnyEdit())
				CancelAnyEdit();
			MoveColsInColIdxFromOrdArray(fColIdxFromOrd, srcOrder, dstOrder, count);
			fLastVisibleColIndex = GetLastVisibleColIndex();
			InvalidateGridAndAdjustScrollBarsIfRedraw();
			OnColOrderChanged(EventArgs.Empty);
		}

		/// <summary>The first and the last visible row of the scrollable (not frozen) part of the viewport, with
		/// their tops and heights; -1 for the rows when there is none.</summary>
		internal void GetStartEndVisibleScrollableRow(out int startRow, out int startRowY, out int startRowHeight,
			out int endRow, out int endRowY, out int endRowHeight)
		{
			startRow = endRow = -1;
			startRowY = endRowY = 0;
			startRowHeight = endRowHeight = 0;
			Rectangle area = GetCellsAreaBoundsNoRowHdr();
			int top = area.Top + fFrozenRowsHeight;
			int bottom = area.Bottom;
			if (!GetRowFromY(top, out startRow, out startRowY, out startRowHeight))
			{
				startRow = -1;
				return;
			}
			endRow = startRow;
			endRowY = startRowY;
			endRowHeight = startRowHeight;
			int y = startRowY + startRowHeight;
			for (int r = startRow + 1; r < fRowCount && y < bottom; r++)
			{
				if (!IsRowVisibleInternal(r))
					continue;
				int h = GetRowDataInternal(r).Height;
				endRow = r;
				endRowY = y;
				endRowHeight = h;
				y += h;
			}
		}

		/// <summary>The first and the last visible column order of the horizontally scrollable part of the viewport,
		/// with their x and widths; -1 for the orders when there is none.</summary>
		internal void GetStartEndVisibleScrollableCol(out int startCol, out int startColX, out int startColWidth,
			out int endCol, out int endColX, out int endColWidth)
		{
			startCol = endCol = -1;
			startColX = endColX = 0;
			startColWidth = endColWidth = 0;
			Rectangle area = GetCellsAreaBoundsNoRowHdr();
			for (int order = Math.Max(fFrozenColCount, 1); order < fColCount; order++)
			{
				int colIndex = fColIdxFromOrd[order];
				if (GetColDisposition(order) == iGColDisposition.Auxiliary || !IsColVisible(colIndex))
					continue;
				bool visible;
				int x = ColToX(order, false, out visible);
				int w = fColDatas[colIndex].Width;
				if (!visible || x + w <= area.Left || x >= area.Right)
					continue;
				if (startCol < 0)
				{
					startCol = order;
					startColX = x;
					startColWidth = w;
				}
				endCol = order;
				endColX = x;
				endColWidth = w;
			}
		}
	}
}
