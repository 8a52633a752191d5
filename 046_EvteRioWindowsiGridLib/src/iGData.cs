using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	#region Data structs

	/// <summary>The data of a row as it is stored in a page.</summary>
	internal struct iGRowData
	{
		public int Height;
		public int NormalCellHeight;
		public bool Visible;
		public bool VisibleParentExpanded;
		public bool Expanded;
		public int Level;
		public bool Sortable;
		public bool Selectable;
		public iGTreeButtonState TreeButton;
		public iGRowType Type;
		public iGCellStyle CellStyle;
		public string Key;
		public object Tag;
		/// <summary>Hidden by search-as-type in Filter mode (kept with the row when rows are sorted).</summary>
		public bool HiddenBySearch;
	}

	/// <summary>The data of a cell as it is stored in a page.</summary>
	internal struct iGCellData
	{
		public object Value;
		public object AuxValue;
		public int ImageIndex;
		public iGCellStyle Style;
		public object Tag;
		/// <summary>1 for a normal cell, more for the root of a merged cell, negative for a cell covered by a merged cell.</summary>
		public int SpanCols;
		public int SpanRows;

		public static iGCellData CreateDefault()
		{
			iGCellData d = new iGCellData();
			d.ImageIndex = -1;
			d.SpanCols = 1;
			d.SpanRows = 1;
			return d;
		}
	}

	/// <summary>The data of a column.</summary>
	internal struct iGColData
	{
		public int Width;
		public int MinWidth;
		public int MaxWidth;
		public bool Visible;
		public bool ShowWhenGrouped;
		public bool AllowSizing;
		public bool AllowMoving;
		public bool AllowGrouping;
		public bool IncludeInSelect;
		public bool CustomGrouping;
		public iGSortOrder SortOrder;
		public iGSortType SortType;
		public iGCellStyle CellStyle;
		public iGColHdrStyle ColHdrStyle;
		public object Tag;
	}

	/// <summary>The data of a column header cell.</summary>
	internal struct iGColHdrData
	{
		public object Value;
		public object AuxValue;
		public int ImageIndex;
		public iGColHdrStyle Style;
		public object Tag;
		public int SpanCols;
		public int SpanRows;

		public iGColHdrData(object value, int imageIndex)
		{
			this = CreateDefault();
			Value = value;
			ImageIndex = imageIndex;
		}

		public static iGColHdrData CreateDefault()
		{
			iGColHdrData d = new iGColHdrData();
			d.ImageIndex = -1;
			d.SpanCols = 1;
			d.SpanRows = 1;
			return d;
		}
	}

	/// <summary>The data of a header row.</summary>
	internal struct iGHdrRowData
	{
		public int Height;
		public bool Visible;
		public object Tag;

		public iGHdrRowData(int height, bool visible)
		{
			Height = height;
			Visible = visible;
			Tag = null;
		}
	}

	/// <summary>The data of a footer row.</summary>
	internal struct iGFooterRowData
	{
		public int Height;
		public bool Visible;
		public object Tag;

		public iGFooterRowData(int height, bool visible)
		{
			Height = height;
			Visible = visible;
			Tag = null;
		}
	}

	/// <summary>The data of a footer cell.</summary>
	internal struct iGFooterCellData
	{
		public object Value;
		public object AuxValue;
		public int ImageIndex;
		public iGCellStyle Style;
		public object Tag;
		public int SpanCols;
		public int SpanRows;

		public static iGFooterCellData CreateDefault()
		{
			iGFooterCellData d = new iGFooterCellData();
			d.ImageIndex = -1;
			d.SpanCols = 1;
			d.SpanRows = 1;
			return d;
		}
	}

	/// <summary>Points at a row inside the pages: the page and the row's slot in it.</summary>
	internal struct iGRowNavigator
	{
		public int PageIndex;
		public int RowIndex;

		public iGRowNavigator(int pageIndex, int rowIndex)
		{
			PageIndex = pageIndex;
			RowIndex = rowIndex;
		}
	}

	#endregion

	#region iGPage

	/// <summary>A page of rows: the row data and the cells of up to capacity rows.</summary>
	internal class iGPage
	{
		private iGRowData[] fRows;
		private iGCellData[][] fCells;
		private int fColCount;
		/// <summary>The number of row slots used in the page.</summary>
		internal int fRowCount;

		public iGPage(int capacity, int colCount)
		{
			fRows = new iGRowData[capacity];
			fCells = new iGCellData[capacity][];
			fColCount = colCount;
		}

		/// <summary>Adds count rows with the default cells and the row data; returns the slot of the first.</summary>
		public int AddRows(int count, iGCellData[] defaultCells, iGRowData rowData)
		{
			int first = fRowCount;
			for (int i = 0; i < count; i++)
			{
				fRows[fRowCount] = rowData;
				fCells[fRowCount] = new iGCellData[fColCount];
				SetRowCells(fRowCount, defaultCells);
				fRowCount++;
			}
			return first;
		}

		public iGRowData GetRowData(int rowIndex) { return fRows[rowIndex]; }
		public void SetRowData(int rowIndex, iGRowData value) { fRows[rowIndex] = value; }

		public void SetRowKey(int rowIndex, string value) { fRows[rowIndex].Key = value; }
		public void SetRowType(int rowIndex, iGRowType value) { fRows[rowIndex].Type = value; }
		public void SetRowLevel(int rowIndex, int value) { fRows[rowIndex].Level = value; }
		public void SetRowSortable(int rowIndex, bool value) { fRows[rowIndex].Sortable = value; }
		public void SetRowSelectable(int rowIndex, bool value) { fRows[rowIndex].Selectable = value; }
		public void SetRowTreeButton(int rowIndex, iGTreeButtonState value) { fRows[rowIndex].TreeButton = value; }
		public void SetRowExpanded(int rowIndex, bool value) { fRows[rowIndex].Expanded = value; }
		public void SetRowCellStyle(int rowIndex, iGCellStyle value) { fRows[rowIndex].CellStyle = value; }
		public void SetRowVisibleParentExpanded(int rowIndex, bool value) { fRows[rowIndex].VisibleParentExpanded = value; }
		public void SetRowTag(int rowIndex, object value) { fRows[rowIndex].Tag = value; }

		public void SetRowLevelAndExpanded(int rowIndex, int level, bool expanded)
		{
			fRows[rowIndex].Level = level;
			fRows[rowIndex].Expanded = expanded;
		}

		public iGCellData GetCellData(int rowIndex, int colIndex) { return fCells[rowIndex][colIndex]; }
		public void SetCellData(int rowIndex, int colIndex, iGCellData value) { fCells[rowIndex][colIndex] = value; }

		/// <summary>Sets all the cells of a row from the given cells (the default cells of the columns).</summary>
		public void SetRowCells(int rowIndex, iGCellData[] cells)
		{
			iGCellData[] row = fCells[rowIndex];
			if (row == null || row.Length != fColCount)
				fCells[rowIndex] = row = new iGCellData[fColCount];
			Array.Copy(cells, 0, row, 0, fColCount);
		}

		/// <summary>Copies the cells of a row into the given array.</summary>
		public void GetRowCells(int rowIndex, iGCellData[] cells)
		{
			Array.Copy(fCells[rowIndex], 0, cells, 0, fColCount);
		}

		/// <summary>Inserts count cells before colBefore in every row, taken from the default cells.</summary>
		public void AddCol(int colBefore, int count, iGCellData[] defaultCells)
		{
			for (int r = 0; r < fRowCount; r++)
			{
				iGCellData[] old = fCells[r];
				iGCellData[] row = new iGCellData[fColCount + count];
				Array.Copy(old, 0, row, 0, colBefore);
				Array.Copy(defaultCells, colBefore, row, colBefore, count);
				Array.Copy(old, colBefore, row, colBefore + count, fColCount - colBefore);
				fCells[r] = row;
			}
			fColCount += count;
		}

		/// <summary>Removes count cells from colIndex in every row.</summary>
		public void RemoveCol(int colIndex, int count)
		{
			for (int r = 0; r < fRowCount; r++)
			{
				iGCellData[] old = fCells[r];
				iGCellData[] row = new iGCellData[fColCount - count];
				Array.Copy(old, 0, row, 0, colIndex);
				Array.Copy(old, colIndex + count, row, colIndex, fColCount - colIndex - count);
				fCells[r] = row;
			}
			fColCount -= count;
		}
	}

	#endregion

	#region iGKeyManager

	/// <summary>Keeps the string keys of items (rows or columns) and the indices they point at.</summary>
	internal class iGKeyManager
	{
		private Dictionary<string, int> fIndexFromKey;

		public iGKeyManager(int capacity)
		{
			fIndexFromKey = new Dictionary<string, int>(capacity, StringComparer.OrdinalIgnoreCase);
		}

		public static bool IsKeySpecified(string key)
		{
			return key != null && key.Length > 0;
		}

		/// <summary>Sets the key of the item: the old key is dropped and the new one points at the item.</summary>
		public void SetItemKey(int index, string newKey, string oldKey, int count)
		{
			if (IsKeySpecified(newKey))
			{
				int existing;
				if (fIndexFromKey.TryGetValue(newKey, out existing) && existing != index)
					throw new ArgumentException("Key already exists");
			}
			if (IsKeySpecified(oldKey))
			{
				int oldIndex;
				if (fIndexFromKey.TryGetValue(oldKey, out oldIndex) && oldIndex == index)
					fIndexFromKey.Remove(oldKey);
			}
			if (IsKeySpecified(newKey))
				fIndexFromKey[newKey] = index;
		}

		/// <summary>The key of the item at the index, null when it has none.</summary>
		public string GetItemKey(int index)
		{
			foreach (KeyValuePair<string, int> p in fIndexFromKey)
			{
				if (p.Value == index)
					return p.Key;
			}
			return null;
		}

		public int GetItemIndexFromKey(string key)
		{
			int index;
			if (key != null && fIndexFromKey.TryGetValue(key, out index))
				return index;
			return -1;
		}

		/// <summary>Shifts the items at and after index by count, before count items are inserted there.</summary>
		public void BeforeAddItems(int index, int count)
		{
			Remap(i => i >= index ? i + count : i);
		}

		/// <summary>Drops the keys of the items removed and shifts the items after them.</summary>
		public void BeforeRemoveItems(int index, int count)
		{
			Remap(i => i < index ? i : (i < index + count ? -1 : i - count));
		}

		/// <summary>Remaps the items after count items were moved from srcIndex so that they start at dstIndex.</summary>
		public void AfterItemIndicesChanged(int itemCount, int srcIndex, int count, int dstIndex)
		{
			Remap(i =>
			{
				if (i >= srcIndex && i < srcIndex + count)
					return i - srcIndex + dstIndex;
				int j = i >= srcIndex + count ? i - count : i; // index with the block taken out
				return j >= dstIndex ? j + count : j;
			});
		}

		public void Clear()
		{
			fIndexFromKey.Clear();
		}

		private void Remap(Func<int, int> map)
		{
			if (fIndexFromKey.Count == 0)
				return;
			Dictionary<string, int> d = new Dictionary<string, int>(fIndexFromKey.Count, StringComparer.OrdinalIgnoreCase);
			foreach (KeyValuePair<string, int> p in fIndexFromKey)
			{
				int i = map(p.Value);
				if (i >= 0)
					d[p.Key] = i;
			}
			fIndexFromKey = d;
		}
	}

	#endregion

	#region iGArrayManager

	/// <summary>Inserts, removes and moves ranges of elements in the grid's arrays.</summary>
	internal static class iGArrayManager
	{
		/// <summary>Opens a gap of count elements at index in an array that holds length elements.
		/// When exactSize is true the result holds exactly length + count elements, else it may keep spare room.</summary>
		public static Array ExtendArray(Array array, Type elementType, int index, int count, int length, bool exactSize)
		{
			Array result = array;
			int needed = length + count;
			if (exactSize ? array.Length != needed : array.Length < needed)
			{
				int newLength = exactSize ? needed : Math.Max(needed, array.Length * 2);
				result = Array.CreateInstance(elementType, newLength);
				Array.Copy(array, 0, result, 0, index);
			}
			Array.Copy(array, index, result, index + count, length - index);
			Array.Clear(result, index, count);
			return result;
		}

		/// <summary>Removes count elements at index from an array that holds length elements.</summary>
		public static Array ShortenArray(Array array, Type elementType, int index, int count, int length, bool exactSize)
		{
			Array result = array;
			if (exactSize)
			{
				result = Array.CreateInstance(elementType, length - count);
				Array.Copy(array, 0, result, 0, index);
			}
			Array.Copy(array, index + count, result, index, length - index - count);
			if (!exactSize)
				Array.Clear(result, length - count, count);
			return result;
		}

		/// <summary>Moves count elements from srcIndex so that the block starts at dstIndex
		/// (dstIndex counts positions with the block taken out).</summary>
		public static void MoveElement(Array array, int srcIndex, int dstIndex, int count)
		{
			if (srcIndex == dstIndex || count <= 0)
				return;
			Array block = Array.CreateInstance(array.GetType().GetElementType(), count);
			Array.Copy(array, srcIndex, block, 0, count);
			if (dstIndex < srcIndex)
				Array.Copy(array, dstIndex, array, dstIndex + count, srcIndex - dstIndex);
			else
				Array.Copy(array, srcIndex + count, array, srcIndex, dstIndex - srcIndex);
			Array.Copy(block, 0, array, dstIndex, count);
		}
	}

	#endregion

	#region iGMouseEventsData

	/// <summary>What the mouse is over or has pressed: the area, the cell and its bounds, the state.</summary>
	internal struct iGMouseEventsData
	{
		public static readonly iGMouseEventsData Empty = new iGMouseEventsData();

		private bool fNotEmpty;
		public Point MousePos;
		public Point MouseDownMousePos;
		public MouseButtons MouseButton;
		public iGMouseArea Area;
		public int RowIndex;
		public int RowCount;
		public int ColOrder;
		public int ColCount;
		public iGControlState State;
		public Rectangle CellBounds;
		/// <summary>The column header is one in the group box.</summary>
		public bool HeaderGroupBox;
		/// <summary>The order of the column header in the group box, -1 elsewhere.</summary>
		public int GroupBoxColHdrOrder;
		public iGElemControl ElemControl;
		public Rectangle ElemControlBounds;
		public object Tag;
		public bool MouseDownOnTheCurCell;
		public bool MouseDownOnAColHdr;
		public bool IsHeaderRowHdr;
		public bool IsHeaderExtraCell;
		public bool IsFooterRowHdr;
		public bool IsFooterExtraCell;

		public iGMouseEventsData(int x, int y, MouseButtons button, iGMouseArea area,
			int rowIndex, int rowCount, int colOrder, int colCount, iGControlState state,
			Rectangle cellBounds, bool headerGroupBox, int groupBoxColHdrOrder,
			iGElemControl elemControl, Rectangle elemControlBounds, object tag)
		{
			this = new iGMouseEventsData();
			fNotEmpty = true;
			MousePos = new Point(x, y);
			MouseButton = button;
			Area = area;
			RowIndex = rowIndex;
			RowCount = rowCount;
			ColOrder = colOrder;
			ColCount = colCount;
			State = state;
			CellBounds = cellBounds;
			HeaderGroupBox = headerGroupBox;
			GroupBoxColHdrOrder = groupBoxColHdrOrder;
			ElemControl = elemControl;
			ElemControlBounds = elemControlBounds;
			Tag = tag;
		}

		public bool IsEmpty
		{
			get { return !fNotEmpty; }
		}

		private static iGMouseEventsData CreateSpecial(iGMouseArea area, int rowCount, iGControlState state, Rectangle bounds, Point mousePos)
		{
			iGMouseEventsData d = new iGMouseEventsData(mousePos.X, mousePos.Y, MouseButtons.None, area,
				0, rowCount, -1, 1, state, bounds, false, -1, iGElemControl.None, Rectangle.Empty, null);
			return d;
		}

		public static iGMouseEventsData CreateHeaderRowHdrData(int rowCount, iGControlState state, Rectangle bounds, Point mousePos)
		{
			iGMouseEventsData d = CreateSpecial(iGMouseArea.Header, rowCount, state, bounds, mousePos);
			d.IsHeaderRowHdr = true;
			return d;
		}

		public static iGMouseEventsData CreateHeaderExtraCellData(int rowCount, iGControlState state, Rectangle bounds, Point mousePos)
		{
			iGMouseEventsData d = CreateSpecial(iGMouseArea.Header, rowCount, state, bounds, mousePos);
			d.IsHeaderExtraCell = true;
			return d;
		}

		public static iGMouseEventsData CreateFooterRowHdrData(int rowCount, Rectangle bounds, Point mousePos)
		{
			iGMouseEventsData d = CreateSpecial(iGMouseArea.Footer, rowCount, iGControlState.Normal, bounds, mousePos);
			d.IsFooterRowHdr = true;
			return d;
		}

		public static iGMouseEventsData CreateFooterExtraCellData(int rowCount, Rectangle bounds, Point mousePos)
		{
			iGMouseEventsData d = CreateSpecial(iGMouseArea.Footer, rowCount, iGControlState.Normal, bounds, mousePos);
			d.IsFooterExtraCell = true;
			return d;
		}
	}

	#endregion
}
