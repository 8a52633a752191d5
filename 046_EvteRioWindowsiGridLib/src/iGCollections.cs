using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	#region iGRowCollection

	/// <summary>The rows of the grid.</summary>
	public class iGRowCollection : IEnumerable
	{
		private readonly iGrid fGrid;

		internal iGRowCollection(iGrid grid)
		{
			fGrid = grid;
		}

		/// <summary>The number of rows; setting it adds rows at the end or removes the last ones.</summary>
		public int Count
		{
			get { return fGrid.fRowCount; }
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("value");
				// Growing adds rows at the end. Setting 0 clears the rows. Shrinking removes rows
				// from the end. The same count changes nothing.
				if (value > fGrid.fRowCount)
					fGrid.AddRowRange(fGrid.fRowCount, value - fGrid.fRowCount);
				else if (value == 0)
					fGrid.ClearRows();
				else if (value < fGrid.fRowCount)
					fGrid.RemoveRowRange(value, fGrid.fRowCount - value);
			}
		}

		public iGRow this[int index]
		{
			get
			{
				fGrid.CheckRowIndex(index);
				// Every access builds a new iGRow holding the grid and the index.
				return new iGRow(fGrid, index);
			}
		}

		public iGRow this[string key]
		{
			get { return new iGRow(fGrid, fGrid.RowKeyToIndex(key, true)); }
		}

		public iGRow Add()
		{
			// AddRowRange returns the index of the first added row.
			return new iGRow(fGrid, fGrid.AddRowRange(fGrid.fRowCount, 1));
		}

		public iGRow Add(string key)
		{
			iGRowPattern pattern = new iGRowPattern();
			pattern.fRowData = fGrid.fDefaultRow.fRowData;
			pattern.Key = key;
			return new iGRow(fGrid, fGrid.AddRowRange(fGrid.fRowCount, 1, pattern));
		}

		public iGRow Add(iGRowPattern pattern)
		{
			return new iGRow(fGrid, fGrid.AddRowRange(fGrid.fRowCount, 1, pattern));
		}

		/// <summary>Adds count rows at the end and returns them.</summary>
		public iGRow[] AddRange(int count)
		{
			return InsertRange(fGrid.fRowCount, count);
		}

		public iGRow Insert(int index)
		{
			return new iGRow(fGrid, fGrid.AddRowRange(index, 1));
		}

		public iGRow Insert(int index, iGRowPattern pattern)
		{
			return new iGRow(fGrid, fGrid.AddRowRange(index, 1, pattern));
		}

		public iGRow[] InsertRange(int index, int count)
		{
			int first = fGrid.AddRowRange(index, count);
			iGRow[] rows = new iGRow[count];
			for (int i = 0; i < count; i++)
				rows[i] = new iGRow(fGrid, first + i);
			return rows;
		}

		public void RemoveAt(int index)
		{
			fGrid.RemoveRowRange(index, 1);
		}

		public void RemoveAt(string key)
		{
			fGrid.RemoveRowRange(fGrid.RowKeyToIndex(key, true), 1);
		}

		public void RemoveRange(int index, int count)
		{
			fGrid.RemoveRowRange(index, count);
		}

		public void Clear()
		{
			fGrid.ClearRows();
		}

		public bool KeyExists(string key)
		{
			return fGrid.RowKeyExists(key);
		}

		public void Move(int srcIndex, int count, int rowBefore)
		{
			fGrid.MoveRows(srcIndex, count, rowBefore);
		}

		/// <summary>The row at the y coordinate of the client area, with its top and height; null when there is none.</summary>
		public iGRow FromY(int y, out int rowY, out int rowHeight)
		{
			int rowIndex;
			if (fGrid.GetRowFromY(y, out rowIndex, out rowY, out rowHeight))
				return new iGRow(fGrid, rowIndex);
			return null;
		}

		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < fGrid.fRowCount; i++)
				yield return new iGRow(fGrid, i);
		}
	}

	#endregion

	#region iGColCollection

	/// <summary>The columns of the grid (the row text column is not among them).</summary>
	public class iGColCollection : IEnumerable
	{
		private readonly iGrid fGrid;

		internal iGColCollection(iGrid grid)
		{
			fGrid = grid;
		}

		/// <summary>
		/// Internal column 0 is the row text column. Public index i is internal index i + 1, so
		/// public 0 is internal 1.
		/// </summary>
		public int Count { get { return fGrid.fColCount - 1; } }

		public iGCol this[int index]
		{
			get
			{
				fGrid.CheckColIndex(index + 1);
				return new iGCol(fGrid, index + 1);
			}
		}

		public iGCol this[string key]
		{
			// ColKeyToIndex gives an internal index, which is used here unchanged.
			get { return new iGCol(fGrid, fGrid.ColKeyToIndex(key, true)); }
		}

		/// <summary>The column at a display order.</summary>
		public iGCol FromOrder(int order)
		{
			// The order map also counts the row text column, so public order n is entry n + 1. The
			// entry is already an internal index.
			return new iGCol(fGrid, fGrid.fColIdxFromOrd[order + 1]);
		}

		public iGCol Add()
		{
			return new iGCol(fGrid, fGrid.AddColRange(fGrid.fColCount, null, 1, false));
		}

		public iGCol Add(iGColPattern pattern)
		{
			return new iGCol(fGrid, fGrid.AddColRange(fGrid.fColCount, new iGColPattern[] { pattern }, 1, false));
		}

		public iGCol Add(string key)
		{
			return Add(key, null);
		}

		public iGCol Add(string key, object text)
		{
			return Add(key, text, fGrid.fDefaultCol.Width);
		}

		public iGCol Add(string key, object text, int width)
		{
			iGColPattern pattern = CopyOfDefault();
			pattern.Key = key;
			pattern.Text = text;
			pattern.Width = width;
			return Add(pattern);
		}

		public iGCol[] AddRange(int count)
		{
			int first = fGrid.AddColRange(fGrid.fColCount, null, count, false);
			iGCol[] cols = new iGCol[count];
			for (int i = 0; i < count; i++)
				cols[i] = new iGCol(fGrid, first + i);
			return cols;
		}

		public iGCol Insert(int index)
		{
			// Public index to internal index.
			return new iGCol(fGrid, fGrid.AddColRange(index + 1, null, 1, false));
		}

		public iGCol Insert(int index, string key, object text, int width)
		{
			iGColPattern pattern = CopyOfDefault();
			pattern.Key = key;
			pattern.Text = text;
			pattern.Width = width;
			return new iGCol(fGrid, fGrid.AddColRange(index + 1, new iGColPattern[] { pattern }, 1, false));
		}

		public void RemoveAt(int index)
		{
			fGrid.RemoveColRange(index + 1, 1);
		}

		public void RemoveAt(string key)
		{
			fGrid.RemoveColRange(fGrid.ColKeyToIndex(key, true), 1);
		}

		public void RemoveRange(int index, int count)
		{
			fGrid.RemoveColRange(index + 1, count);
		}

		public void Clear()
		{
			fGrid.ClearCols();
		}

		public bool KeyExists(string key)
		{
			return fGrid.ColKeyExists(key);
		}

		/// <summary>Fits the width of every column to its contents.</summary>
		public void AutoWidth()
		{
			fGrid.AutoWidthCols(false, 0, fGrid.fRowCount);
		}

		/// <summary>A pattern holding the grid's default column; styles are cloned by the grid when it adds the column.</summary>
		private iGColPattern CopyOfDefault()
		{
			iGColPattern d = fGrid.fDefaultCol;
			iGColPattern p = new iGColPattern();
			p.fColData = d.fColData;
			// Styles are replaced with clones; a null style stays null.
			p.fColData.CellStyle = d.CellStyle == null ? null : d.CellStyle.Clone();
			p.fColData.ColHdrStyle = d.ColHdrStyle == null ? null : d.ColHdrStyle.Clone();
			p.fColHdr = d.fColHdr;
			p.fDefaultCell = d.fDefaultCell;
			return p;
		}

		public IEnumerator GetEnumerator()
		{
			// Starts at 1 to leave out the row text column.
			for (int i = 1; i < fGrid.fColCount; i++)
				yield return new iGCol(fGrid, i);
		}
	}

	#endregion

	#region Cell collections

	/// <summary>The cells of the grid, by row and column.</summary>
	public class iGCellCollection
	{
		private readonly iGrid fGrid;

		internal iGCellCollection(iGrid grid)
		{
			fGrid = grid;
		}

		public iGCell this[int rowIndex, int colIndex]
		{
			get
			{
				fGrid.CheckCellIndices(rowIndex, colIndex + 1);
				return new iGCell(fGrid, rowIndex, colIndex + 1);
			}
		}

		public iGCell this[int rowIndex, string colKey]
		{
			// Minus 1 turns the internal index into a public one, because the int indexer adds 1
			// back.
			get { return this[rowIndex, fGrid.ColKeyToIndex(colKey, true) - 1]; }
		}

		public iGCell this[string rowKey, string colKey]
		{
			get { return this[fGrid.RowKeyToIndex(rowKey, true), fGrid.ColKeyToIndex(colKey, true) - 1]; }
		}

		public iGCell this[string rowKey, int colIndex]
		{
			get { return this[fGrid.RowKeyToIndex(rowKey, true), colIndex]; }
		}

		/// <summary>The cell at a point of the client area, null when there is none.</summary>
		public iGCell FromPoint(int x, int y)
		{
			int rowIndex, colOrder;
			Rectangle bounds;
			if (!fGrid.GetCellFromPointInternal(x, y, false, out rowIndex, out colOrder, out bounds))
				return null;
			// The hit test yields an internal display order. The map turns it into an internal
			// column index, so no shift is needed.
			return new iGCell(fGrid, rowIndex, fGrid.fColIdxFromOrd[colOrder]);
		}
	}

	/// <summary>The cells of one row, by column index or key.</summary>
	public class iGRowCellCollection : IEnumerable
	{
		private readonly iGrid fGrid;
		private readonly int fRowIndex;

		internal iGRowCellCollection(iGrid grid, int rowIndex)
		{
			fGrid = grid;
			fRowIndex = rowIndex;
		}

		public int Count { get { return fGrid.fColCount - 1; } }

		public iGCell this[int colIndex]
		{
			get { return fGrid.Cells[fRowIndex, colIndex]; }
		}

		public iGCell this[string colKey]
		{
			get { return fGrid.Cells[fRowIndex, colKey]; }
		}

		public IEnumerator GetEnumerator()
		{
			for (int i = 1; i < fGrid.fColCount; i++)
				yield return new iGCell(fGrid, fRowIndex, i);
		}
	}

	/// <summary>The values of the cells, read and written without cell objects.</summary>
	public class iGCellValues
	{
		private readonly iGrid fGrid;

		internal iGCellValues(iGrid grid)
		{
			fGrid = grid;
		}

		public object this[int rowIndex, int colIndex]
		{
			// Public column index to internal index, as for the other indexers.
			get { return fGrid.GetCellData(rowIndex, colIndex + 1).Value; }
			set { fGrid.SetCellValueAndInvalidateGrid(rowIndex, colIndex + 1, value, true, true, true); }
		}

		public object this[int rowIndex, string colKey]
		{
			get { return this[rowIndex, fGrid.ColKeyToIndex(colKey, true) - 1]; }
			set { this[rowIndex, fGrid.ColKeyToIndex(colKey, true) - 1] = value; }
		}
	}

	#endregion

	#region Header and footer collections

	/// <summary>The cells of the column header, by header row and column.</summary>
	public class iGColHdrCollection
	{
		private readonly iGrid fGrid;

		internal iGColHdrCollection(iGrid grid)
		{
			fGrid = grid;
		}

		public iGColHdr this[int rowIndex, int colIndex]
		{
			get
			{
				fGrid.CheckHeaderRowIndex(rowIndex);
				fGrid.CheckColIndex(colIndex + 1);
				return new iGColHdr(fGrid, rowIndex, colIndex + 1);
			}
		}

		public iGColHdr this[int rowIndex, string colKey]
		{
			get { return this[rowIndex, fGrid.ColKeyToIndex(colKey, true) - 1]; }
		}
	}

	/// <summary>The rows of the column header.</summary>
	public class iGHdrRowCollection
	{
		private readonly iGrid fGrid;

		internal iGHdrRowCollection(iGrid grid)
		{
			fGrid = grid;
		}

		public int Count
		{
			get { return fGrid.fHeaderRowCount; }
			set { fGrid.SetHeaderRowCount(value); }
		}

		public iGHdrRow this[int index]
		{
			get
			{
				fGrid.CheckHeaderRowIndex(index);
				return new iGHdrRow(fGrid, index);
			}
		}

		public iGHdrRow Add()
		{
			return new iGHdrRow(fGrid, fGrid.AddHeaderRows(1));
		}

		public void RemoveAt(int index)
		{
			fGrid.RemoveHeaderRowRange(index, 1);
		}
	}

	/// <summary>The rows of the footer.</summary>
	public class iGFooterRowCollection
	{
		private readonly iGrid fGrid;

		internal iGFooterRowCollection(iGrid grid)
		{
			fGrid = grid;
		}

		public int Count
		{
			get { return fGrid.fFooterRowCount; }
			set { fGrid.SetFooterRowCount(value); }
		}

		public iGFooterRow this[int index]
		{
			get
			{
				fGrid.CheckFooterRowIndex(index);
				return new iGFooterRow(fGrid, index);
			}
		}
	}

	/// <summary>The cells of the footer, by footer row and column.</summary>
	public class iGFooterCellCollection
	{
		private readonly iGrid fGrid;

		internal iGFooterCellCollection(iGrid grid)
		{
			fGrid = grid;
		}

		public iGFooterCell this[int rowIndex, int colIndex]
		{
			get
			{
				fGrid.CheckFooterRowIndex(rowIndex);
				fGrid.CheckColIndex(colIndex + 1);
				return new iGFooterCell(fGrid, rowIndex, colIndex + 1);
			}
		}

		public iGFooterCell this[int rowIndex, string colKey]
		{
			get { return this[rowIndex, fGrid.ColKeyToIndex(colKey, true) - 1]; }
		}
	}

	#endregion

	#region Selected cells and rows

	/// <summary>Cells kept ordered by row, then column (internal column indices): the selected cells and the roots of merged cells.</summary>
	internal class iGInternalOrderedCellCollection
	{
		private static readonly iGCellNavigatorComparer cComparer = new iGCellNavigatorComparer();
		private readonly iGrid fGrid;
		private List<iGCellNavigator> fItems = new List<iGCellNavigator>();

		public iGInternalOrderedCellCollection(iGrid grid)
		{
			fGrid = grid;
		}

		public int Count { get { return fItems.Count; } }

		public iGCellNavigator GetItem(int index) { return fItems[index]; }

		public void SetCapacity(int capacity)
		{
			if (capacity > fItems.Capacity)
				fItems.Capacity = capacity;
		}

		/// <summary>Adds the cell at its place in the order.</summary>
		public void Add(iGCellNavigator item)
		{
			int i = IndexOf(item);
			// A negative result is the complement of the insertion point, which keeps the list
			// ordered. A cell already present is not added again.
			if (i < 0)
				fItems.Insert(~i, item);
		}

		/// <summary>
		/// Inserts at the given index without searching; the caller must keep the order, since
		/// every search relies on it.
		/// </summary>
		public void Insert(iGCellNavigator item, int index) { fItems.Insert(index, item); }
		public void RemoveAt(int index) { fItems.RemoveAt(index); }
		public void Clear() { fItems.Clear(); }
		public bool Contains(iGCellNavigator item) { return IndexOf(item) >= 0; }

		/// <summary>The index of the cell, or the complement of the index it would be inserted at.</summary>
		public int IndexOf(iGCellNavigator item)
		{
			return IndexOf(item, 0);
		}

		public int IndexOf(iGCellNavigator item, int startPos)
		{
			// BinarySearch is only correct while the list stays ordered by cComparer.
			return fItems.BinarySearch(startPos, fItems.Count - startPos, item, cComparer);
		}

		/// <summary>The index of the first cell of the row, or the complement of the index the row's cells would start at.</summary>
		public int IndexOfRow(int rowIndex)
		{
			return IndexOfRow(rowIndex, 0);
		}

		public int IndexOfRow(int rowIndex, int startPos)
		{
			// Finds the first cell whose row is not below rowIndex. For example, with rows
			// [1,1,3,3], row 3 gives 2 and row 2 gives ~2.
			int lo = startPos, hi = fItems.Count;
			while (lo < hi)
			{
				int mid = (lo + hi) / 2;
				if (fItems[mid].RowIndex < rowIndex)
					lo = mid + 1;
				else
					hi = mid;
			}
			if (lo < fItems.Count && fItems[lo].RowIndex == rowIndex)
				return lo;
			return ~lo;
		}

		public void OnRowRangeAdded(int rowBefore, int count)
		{
			for (int i = 0; i < fItems.Count; i++)
			{
				iGCellNavigator n = fItems[i];
				// Cells at or below the insertion point shift down by count. All of them shift
				// equally, so the order holds.
				if (n.RowIndex >= rowBefore)
					fItems[i] = new iGCellNavigator(n.RowIndex + count, n.ColIndex);
			}
		}

		public void OnRowRangeRemoved(int rowIndex, int count)
		{
			// Cells in the removed rows are dropped and the cells below them shift up. The result
			// goes into a new list.
			List<iGCellNavigator> items = new List<iGCellNavigator>(fItems.Count);
			foreach (iGCellNavigator n in fItems)
			{
				if (n.RowIndex < rowIndex)
					items.Add(n);
				else if (n.RowIndex >= rowIndex + count)
					items.Add(new iGCellNavigator(n.RowIndex - count, n.ColIndex));
			}
			fItems = items;
		}

		public void OnRowRangeMoved(int srcIndex, int dstIndex, int count)
		{
			for (int i = 0; i < fItems.Count; i++)
			{
				iGCellNavigator n = fItems[i];
				fItems[i] = new iGCellNavigator(iGInternalOrderedRowCollection.MovedRowIndex(n.RowIndex, srcIndex, dstIndex, count), n.ColIndex);
			}
			// A move can swap rows past each other, so the list is sorted again.
			fItems.Sort(cComparer);
		}

		public void OnColRangeAdded(int colBefore, int count)
		{
			for (int i = 0; i < fItems.Count; i++)
			{
				iGCellNavigator n = fItems[i];
				if (n.ColIndex >= colBefore)
					fItems[i] = new iGCellNavigator(n.RowIndex, n.ColIndex + count);
			}
		}

		public void OnColRangeRemoved(int colIndex, int count)
		{
			List<iGCellNavigator> items = new List<iGCellNavigator>(fItems.Count);
			foreach (iGCellNavigator n in fItems)
			{
				if (n.ColIndex < colIndex)
					items.Add(n);
				else if (n.ColIndex >= colIndex + count)
					items.Add(new iGCellNavigator(n.RowIndex, n.ColIndex - count));
			}
			fItems = items;
		}
	}

	/// <summary>Row indices kept in ascending order: the selected rows.</summary>
	internal class iGInternalOrderedRowCollection
	{
		private readonly iGrid fGrid;
		private List<int> fItems = new List<int>();

		public iGInternalOrderedRowCollection(iGrid grid)
		{
			fGrid = grid;
		}

		public int Count { get { return fItems.Count; } }
		public int GetItem(int index) { return fItems[index]; }

		public void SetCapacity(int capacity)
		{
			if (capacity > fItems.Capacity)
				fItems.Capacity = capacity;
		}

		public void Add(int rowIndex)
		{
			int i = IndexOf(rowIndex);
			if (i < 0)
				fItems.Insert(~i, rowIndex);
		}

		public void Insert(int rowIndex, int index) { fItems.Insert(index, rowIndex); }
		public void RemoveAt(int index) { fItems.RemoveAt(index); }
		public void Clear() { fItems.Clear(); }
		public bool Contains(int rowIndex) { return IndexOf(rowIndex) >= 0; }

		/// <summary>The index of the row, or the complement of the index it would be inserted at.</summary>
		public int IndexOf(int rowIndex)
		{
			return IndexOf(rowIndex, 0);
		}

		public int IndexOf(int rowIndex, int startPos)
		{
			// A null comparer uses the default int comparison.
			return fItems.BinarySearch(startPos, fItems.Count - startPos, rowIndex, null);
		}

		public void OnRowRangeAdded(int rowBefore, int count)
		{
			for (int i = 0; i < fItems.Count; i++)
			{
				if (fItems[i] >= rowBefore)
					fItems[i] += count;
			}
		}

		public void OnRowRangeRemoved(int rowIndex, int count)
		{
			List<int> items = new List<int>(fItems.Count);
			foreach (int r in fItems)
			{
				if (r < rowIndex)
					items.Add(r);
				else if (r >= rowIndex + count)
					items.Add(r - count);
			}
			fItems = items;
		}

		public void OnRowRangeMoved(int srcIndex, int dstIndex, int count)
		{
			for (int i = 0; i < fItems.Count; i++)
				fItems[i] = MovedRowIndex(fItems[i], srcIndex, dstIndex, count);
			// Re-sorted for the same reason as the cell collection.
			fItems.Sort();
		}

		/// <summary>The index a row gets when count rows move from srcIndex to start at dstIndex.</summary>
		internal static int MovedRowIndex(int r, int srcIndex, int dstIndex, int count)
		{
			// dstIndex is the position of the first moved row after the move. For example, moving
			// 2 rows from 1 to 3 in rows 0 to 5 maps 1→3, 2→4, 3→1, 4→2, and leaves 0 and 5 in
			// place.
			if (r >= srcIndex && r < srcIndex + count)
				return r - srcIndex + dstIndex;
			int j = r >= srcIndex + count ? r - count : r;
			return j >= dstIndex ? j + count : j;
		}
	}

	/// <summary>The selected cells (or the merged cells) as the grid's users see them.</summary>
	public class iGSelectedCellsCollection : IEnumerable
	{
		private readonly iGrid fGrid;
		private readonly iGInternalOrderedCellCollection fCells;

		internal iGSelectedCellsCollection(iGrid grid, iGInternalOrderedCellCollection cells)
		{
			fGrid = grid;
			fCells = cells;
		}

		public int Count { get { return fCells.Count; } }

		public iGCell this[int index]
		{
			get
			{
				iGCellNavigator n = fCells.GetItem(index);
				// The stored column index is internal and is passed on unchanged.
				return new iGCell(fGrid, n.RowIndex, n.ColIndex);
			}
		}

		public IEnumerator GetEnumerator()
		{
			// Enumerates by row, then by column.
			for (int i = 0; i < fCells.Count; i++)
				yield return this[i];
		}
	}

	/// <summary>The selected rows.</summary>
	public class iGSelectedRowsCollection : IEnumerable
	{
		private readonly iGrid fGrid;
		private readonly iGInternalOrderedRowCollection fRows;

		internal iGSelectedRowsCollection(iGrid grid, iGInternalOrderedRowCollection rows)
		{
			fGrid = grid;
			fRows = rows;
		}

		public int Count { get { return fRows.Count; } }

		public iGRow this[int index]
		{
			get { return new iGRow(fGrid, fRows.GetItem(index)); }
		}

		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < fRows.Count; i++)
				yield return this[i];
		}
	}

	#endregion
}
