using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The columns the grid sorts (iGrid.SortObject) or groups (iGrid.GroupObject) by, in order,
	/// each with its sort order and sort type. iGrid.Sort() and iGrid.Group() apply it.
	/// </summary>
	public class iGSortObject
	{
		/// <summary>The sort state of one column: its place in the object (-1: not in it), order and type.</summary>
		internal struct Param
		{
			public int SortIndex;
			public iGSortOrder SortOrder;
			public iGSortType SortType;

			public static readonly Param Empty = new Param { SortIndex = -1, SortOrder = iGSortOrder.None, SortType = iGSortType.None };
		}

		/// <summary>Indexed by the grid's internal column index.</summary>
		internal Param[] fParams;
		private readonly List<iGSortItem> fItems = new List<iGSortItem>();
		private readonly iGrid fGrid;
		private readonly bool fIsGroupObject;

		internal iGSortObject(int colCount, iGrid grid, bool isGroupObject)
		{
			fGrid = grid;
			fIsGroupObject = isGroupObject;
			fParams = new Param[colCount];
			for (int i = 0; i < colCount; i++)
				fParams[i] = Param.Empty;
		}

		/// <summary>The number of columns in the object.</summary>
		public int Count
		{
			get { return fItems.Count; }
		}

		public iGSortItem this[int index]
		{
			get { return fItems[index]; }
		}

		/// <summary>Adds a column (by index) with its default sort order (ascending when it has none).</summary>
		public iGSortItem Add(int colIndex)
		{
			fGrid.CheckColIndex(colIndex + 1);
			return AddInternal(colIndex + 1, iGSortOrder.None, iGSortType.None);
		}

		public iGSortItem Add(string colKey)
		{
			return AddInternal(fGrid.ColKeyToIndex(colKey, true), iGSortOrder.None, iGSortType.None);
		}

		public iGSortItem Add(int colIndex, iGSortOrder sortOrder)
		{
			fGrid.CheckColIndex(colIndex + 1);
			return AddInternal(colIndex + 1, sortOrder, iGSortType.None);
		}

		public iGSortItem Add(string colKey, iGSortOrder sortOrder)
		{
			return AddInternal(fGrid.ColKeyToIndex(colKey, true), sortOrder, iGSortType.None);
		}

		public iGSortItem Add(int colIndex, iGSortOrder sortOrder, iGSortType sortType)
		{
			fGrid.CheckColIndex(colIndex + 1);
			return AddInternal(colIndex + 1, sortOrder, sortType);
		}

		/// <summary>Removes all columns.</summary>
		public void Clear()
		{
			fItems.Clear();
			for (int i = 0; i < fParams.Length; i++)
				fParams[i] = Param.Empty;
		}

		/// <summary>Removes the column at the given place.</summary>
		public void RemoveAt(int index)
		{
			fParams[fItems[index].fColIndex] = Param.Empty;
			fItems.RemoveAt(index);
			Reindex();
		}

		/// <summary>
		/// Adds a column by internal index; a column already in the object keeps its place and
		/// takes the new order. An order of None takes the column's own sort order.
		/// </summary>
		internal iGSortItem AddInternal(int colIndex, iGSortOrder sortOrder, iGSortType sortType)
		{
			EnsureSize();
			if (sortOrder == iGSortOrder.None)
				sortOrder = fGrid.fColDatas[colIndex].SortOrder;
			if (sortOrder == iGSortOrder.None)
				sortOrder = iGSortOrder.Ascending;
			if (sortType == iGSortType.None)
				sortType = fGrid.fColDatas[colIndex].SortType;
			if (sortType == iGSortType.None)
				sortType = iGSortType.Auto;
			iGSortItem item = FindItem(colIndex);
			if (item == null)
			{
				item = new iGSortItem(this, colIndex);
				fItems.Add(item);
			}
			fParams[colIndex].SortOrder = sortOrder;
			fParams[colIndex].SortType = sortType;
			Reindex();
			return item;
		}

		internal int GetColIndexInternal(int index)
		{
			return fItems[index].fColIndex;
		}

		private iGSortItem FindItem(int colIndex)
		{
			foreach (iGSortItem item in fItems)
				if (item.fColIndex == colIndex)
					return item;
			return null;
		}

		private void EnsureSize()
		{
			if (fParams.Length >= fGrid.fColCount)
				return;
			int old = fParams.Length;
			Array.Resize(ref fParams, fGrid.fColCount);
			for (int i = old; i < fParams.Length; i++)
				fParams[i] = Param.Empty;
		}

		private void Reindex()
		{
			for (int i = 0; i < fItems.Count; i++)
				fParams[fItems[i].fColIndex].SortIndex = i;
		}

		internal void OnGridAddCol(int colBefore, int count)
		{
			Param[] p = new Param[fParams.Length + count];
			for (int i = 0, j = 0; i < p.Length; i++)
				p[i] = i >= colBefore && i < colBefore + count ? Param.Empty : fParams[j++];
			fParams = p;
			foreach (iGSortItem item in fItems)
				if (item.fColIndex >= colBefore)
					item.fColIndex += count;
		}

		internal void OnGridRemoveCol(int colIndex, int count)
		{
			fItems.RemoveAll(delegate(iGSortItem item) { return item.fColIndex >= colIndex && item.fColIndex < colIndex + count; });
			foreach (iGSortItem item in fItems)
				if (item.fColIndex >= colIndex + count)
					item.fColIndex -= count;
			Param[] p = new Param[Math.Max(0, fParams.Length - count)];
			for (int i = 0, j = 0; j < fParams.Length; j++)
				if (j < colIndex || j >= colIndex + count)
					p[i++] = fParams[j];
			fParams = p;
			Reindex();
		}

		/// <summary>Moves a column of the object to another place.</summary>
		internal void MoveGroupCol(int colIndex, int newIndex)
		{
			iGSortItem item = FindItem(colIndex);
			if (item == null)
				return;
			fItems.Remove(item);
			fItems.Insert(Math.Max(0, Math.Min(newIndex, fItems.Count)), item);
			Reindex();
		}

		/// <summary>Puts the visible columns of a range of column orders at a place of the object (they are grouped).</summary>
		internal void InsertVisibleCols(int index, int colOrder, int colCount)
		{
			EnsureSize();
			index = Math.Max(0, Math.Min(index, fItems.Count));
			for (int order = colOrder; order < colOrder + colCount; order++)
			{
				int colIndex = fGrid.fColIdxFromOrd[order];
				if (!fGrid.IsColVisible(colIndex) || FindItem(colIndex) != null)
					continue;
				iGSortItem item = new iGSortItem(this, colIndex);
				fItems.Insert(index++, item);
				iGSortOrder sortOrder = fGrid.fColDatas[colIndex].SortOrder;
				fParams[colIndex].SortOrder = sortOrder == iGSortOrder.None ? iGSortOrder.Ascending : sortOrder;
				iGSortType sortType = fGrid.fColDatas[colIndex].SortType;
				fParams[colIndex].SortType = sortType == iGSortType.None ? iGSortType.Auto : sortType;
			}
			Reindex();
		}

		/// <summary>Sets the order of the column at a place; None takes it out of the object.</summary>
		internal void SetSortOrder(int index, iGSortOrder sortOrder)
		{
			if (index < 0 || index >= fItems.Count)
				return;
			if (sortOrder == iGSortOrder.None)
				RemoveAt(index);
			else
				fParams[fItems[index].fColIndex].SortOrder = sortOrder;
		}

		/// <summary>A copy with the same columns, orders and types.</summary>
		internal iGSortObject Clone()
		{
			iGSortObject copy = new iGSortObject(fParams.Length, fGrid, fIsGroupObject);
			Array.Copy(fParams, copy.fParams, fParams.Length);
			foreach (iGSortItem item in fItems)
				copy.fItems.Add(new iGSortItem(copy, item.fColIndex));
			return copy;
		}

		/// <summary>Makes this object hold the same columns as another.</summary>
		internal void CopyFrom(iGSortObject source)
		{
			fItems.Clear();
			fParams = (Param[])source.fParams.Clone();
			foreach (iGSortItem item in source.fItems)
				fItems.Add(new iGSortItem(this, item.fColIndex));
		}
	}

	/// <summary>One column of a sort or group object.</summary>
	public class iGSortItem
	{
		private readonly iGSortObject fOwner;
		internal int fColIndex;

		internal iGSortItem(iGSortObject owner, int colIndex)
		{
			fOwner = owner;
			fColIndex = colIndex;
		}

		/// <summary>The index of the column.</summary>
		public int ColIndex
		{
			get { return fColIndex - 1; }
		}

		public iGSortOrder SortOrder
		{
			get { return fOwner.fParams[fColIndex].SortOrder; }
			set { fOwner.fParams[fColIndex].SortOrder = value; }
		}

		public iGSortType SortType
		{
			get { return fOwner.fParams[fColIndex].SortType; }
			set { fOwner.fParams[fColIndex].SortType = value; }
		}
	}

	/// <summary>The properties of the group rows the grid creates when it groups (iGrid.DefaultAutoGroupRow).</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class iGDefaultAutoGroupRow
	{
		private readonly iGrid fGrid;

		internal iGDefaultAutoGroupRow(iGrid grid)
		{
			fGrid = grid;
		}

		public int Height
		{
			get { return fGrid.DefaultAutoGroupRowHeight; }
			set { fGrid.DefaultAutoGroupRowHeight = value; }
		}

		/// <summary>Whether new group rows are expanded.</summary>
		public bool Expanded
		{
			get { return fGrid.DefaultAutoGroupRowExpanded; }
			set { fGrid.DefaultAutoGroupRowExpanded = value; }
		}

		public iGTreeButtonState TreeButton
		{
			get { return fGrid.DefaultAutoGroupRowTreeButton; }
			set { fGrid.DefaultAutoGroupRowTreeButton = value; }
		}
	}
}
