using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid
	{
		#region Sorting

		/// <summary>Creates the sort object on first use and keeps it as wide as the grid.</summary>
		private void AdjustSortObject()
		{
			if (fSortObject == null)
				fSortObject = new iGSortObject(fColCount, this, false);
		}

		private bool IsGridSorted()
		{
			return fSortObject != null && fSortObject.Count > 0;
		}

		/// <summary>The number of grouped columns (of the grouping applied last).</summary>
		internal int GetGroupObjectColCount()
		{
			return fLastGroupObject == null ? 0 : fLastGroupObject.Count;
		}

		/// <summary>
		/// Sorting moves rows, which would cut vertically merged cells: the host is asked to
		/// unmerge them (UnmergeCellsRequired). Returns whether no vertical merge is left.
		/// </summary>
		private bool CheckSortGroupBreakMergedCells()
		{
			if (fMergedCellCountVert == 0)
				return true;
			CheckUnmergeCellsSortGroup(iGUnmergeCellsRequiredReason.Sorting, -1);
			return fMergedCellCountVert == 0;
		}

		/// <summary>
		/// Sorts the rows by the sort object. Rows with children move with them and children are
		/// sorted among their siblings; group rows stay where grouping put them; rows that are
		/// not sortable and frozen rows (unless SortFrozenRows) keep their places.
		/// </summary>
		public void Sort()
		{
			AdjustSortObject();
			if (!CheckSortGroupBreakMergedCells())
				return;
			SortInternal();
		}

		internal void SortInternal()
		{
			AdjustSortObject();
			if (fRowCount < 2)
				return;
			BeginUpdate();
			try
			{
				int start = fSortFrozenRows ? 0 : Math.Min(fFrozenRowCount, fRowCount);
				if (fSortFrozenRows && fFrozenRowCount > 0 && fFrozenRowCount < fRowCount)
				{
					SortRowsRange(0, fFrozenRowCount, CompareRowsBySortObject);
					start = fFrozenRowCount;
				}
				SortRowsRange(start, fRowCount, CompareRowsBySortObject);
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>Compares two rows by the columns of the sort object.</summary>
		private int CompareRowsBySortObject(int rowIndex1, int rowIndex2)
		{
			return CompareRowsBy(fSortObject, rowIndex1, rowIndex2, null);
		}

		/// <summary>Compares two rows by the columns of a sort object, skipping the columns of another.</summary>
		private int CompareRowsBy(iGSortObject sortObject, int rowIndex1, int rowIndex2, iGSortObject skip)
		{
			if (sortObject == null)
				return 0;
			for (int i = 0; i < sortObject.Count; i++)
			{
				int colIndex = sortObject.GetColIndexInternal(i);
				if (skip != null && colIndex < skip.fParams.Length && skip.fParams[colIndex].SortIndex >= 0)
					continue;
				iGSortObject.Param p = sortObject.fParams[colIndex];
				if (p.SortOrder == iGSortOrder.None || p.SortType == iGSortType.None)
					continue;
				int r = CompareCells(rowIndex1, rowIndex2, colIndex, p.SortType);
				if (r != 0)
					return p.SortOrder == iGSortOrder.Descending ? -r : r;
			}
			return 0;
		}

		/// <summary>Compares a column's cells of two rows: by their text, or by their values (Auto, ByValue).</summary>
		private int CompareCells(int rowIndex1, int rowIndex2, int colIndex, iGSortType sortType)
		{
			if (sortType == iGSortType.ByText)
				return string.Compare(GetCellText(rowIndex1, colIndex), GetCellText(rowIndex2, colIndex), StringComparison.CurrentCultureIgnoreCase);
			return CompareValues(GetCellDataInternal(rowIndex1, colIndex).Value, GetCellDataInternal(rowIndex2, colIndex).Value);
		}

		/// <summary>
		/// Sorts the rows of a range as units: each row of the range's top level with the rows
		/// below it of deeper levels. Group rows and rows that are not sortable stay in place and
		/// divide the range into runs sorted separately; then each unit's children are sorted.
		/// </summary>
		private void SortRowsRange(int start, int end, Comparison<int> compare)
		{
			if (end - start < 1)
				return;
			int baseLevel = int.MaxValue;
			for (int r = start; r < end; r++)
				baseLevel = Math.Min(baseLevel, GetRowDataInternal(r).Level);
			List<int[]> units = GetUnits(start, end, baseLevel);
			// Runs of movable units between the fixed ones are sorted.
			int runStart = 0;
			for (int u = 0; u <= units.Count; u++)
			{
				bool fixedUnit = u == units.Count;
				if (!fixedUnit)
				{
					iGRowData head = GetRowDataInternal(units[u][0]);
					fixedUnit = IsGroupRow(head) || !head.Sortable;
				}
				if (fixedUnit)
				{
					if (u - runStart > 1)
						SortUnits(units.GetRange(runStart, u - runStart), compare);
					runStart = u + 1;
				}
			}
			// The units kept their sizes, so their children are found again from the new order.
			foreach (int[] unit in GetUnits(start, end, baseLevel))
				if (unit[1] > 1)
					SortRowsRange(unit[0] + 1, unit[0] + unit[1], compare);
		}

		/// <summary>The units of a range: {first row, row count} of each row at baseLevel with its deeper rows.</summary>
		private List<int[]> GetUnits(int start, int end, int baseLevel)
		{
			List<int[]> units = new List<int[]>();
			int r = start;
			while (r < end)
			{
				int head = r++;
				while (r < end && GetRowDataInternal(r).Level > baseLevel)
					r++;
				units.Add(new int[] { head, r - head });
			}
			return units;
		}

		/// <summary>Puts a run of adjacent units in order (stable: equal units keep their order).</summary>
		private void SortUnits(List<int[]> units, Comparison<int> compare)
		{
			List<int[]> sorted = new List<int[]>(units);
			sorted.Sort(delegate(int[] a, int[] b)
			{
				int r = compare(a[0], b[0]);
				return r != 0 ? r : a[0].CompareTo(b[0]);
			});
			int runStart = units[0][0];
			List<iGRowNavigator> target = new List<iGRowNavigator>();
			foreach (int[] unit in sorted)
				for (int r = unit[0]; r < unit[0] + unit[1]; r++)
					target.Add(fRowsMap[r]);
			ApplyRowOrder(runStart, target);
		}

		/// <summary>Moves rows so that the rows from start on are the given ones in the given order.</summary>
		private void ApplyRowOrder(int start, List<iGRowNavigator> target)
		{
			for (int i = 0; i < target.Count; i++)
			{
				int pos = start + i;
				iGRowNavigator want = target[i];
				if (SameRow(fRowsMap[pos], want))
					continue;
				int j = pos + 1;
				while (j < fRowCount && !SameRow(fRowsMap[j], want))
					j++;
				if (j < fRowCount)
					MoveRowsInternal(j, 1, pos);
			}
		}

		private static bool SameRow(iGRowNavigator a, iGRowNavigator b)
		{
			return a.PageIndex == b.PageIndex && a.RowIndex == b.RowIndex;
		}

		/// <summary>
		/// A click on a column header sorts by its columns: without Ctrl the sort object is
		/// replaced by them, with Ctrl they are added (or their order changed) in it.
		/// </summary>
		private void DoDefaultSortInternal(int colOrder, int colCount, Keys modifierKeys, iGSortOrder sortOrder, bool changeSortObject)
		{
			AdjustSortObject();
			if (!changeSortObject)
				return;
			if ((modifierKeys & Keys.Control) == 0)
				fSortObject.Clear();
			for (int order = colOrder; order < colOrder + colCount && order < fColCount; order++)
			{
				int colIndex = fColIdxFromOrd[order];
				if (fColDatas[colIndex].SortType == iGSortType.None || !IsColVisible(colIndex))
					continue;
				fSortObject.AddInternal(colIndex, sortOrder, iGSortType.None);
			}
			Sort();
		}

		#endregion Sorting

		#region Grouping

		/// <summary>Makes the group object hold the grouping applied last (before it is changed by the user).</summary>
		private void SetGroupObjPropsFromLastGroupObj()
		{
			if (fGroupObject == null)
				fGroupObject = new iGSortObject(fColCount, this, true);
			if (fLastGroupObject != null)
				fGroupObject.CopyFrom(fLastGroupObject);
		}

		/// <summary>A click on a column header in the group box reverses its group order.</summary>
		private void DoDefaultGroupInternal(int colIndex)
		{
			SetGroupObjPropsFromLastGroupObj();
			iGSortOrder order = fGroupObject.fParams[colIndex].SortOrder;
			fGroupObject.fParams[colIndex].SortOrder = order == iGSortOrder.Ascending ? iGSortOrder.Descending : iGSortOrder.Ascending;
			Group();
		}

		/// <summary>
		/// Groups the rows by the columns of the group object: the rows are sorted by the grouped
		/// columns (then by the sort object) and a group row is put before each run of rows with
		/// the same values, one level per grouped column. The group rows of the grouping before
		/// are removed first.
		/// </summary>
		public void Group()
		{
			if (fGroupObject == null)
				fGroupObject = new iGSortObject(fColCount, this, true);
			AdjustSortObject();
			if (fGroupObject.Count > 0 && !CheckSortGroupBreakMergedCells())
				return;
			CancelAnyEdit();
			BeginUpdate();
			try
			{
				int oldLevels = GetGroupObjectColCount();
				// The group rows made before go.
				for (int r = fRowCount - 1; r >= 0; r--)
					if (GetRowDataInternal(r).Type == iGRowType.AutoGroupRow)
						RemoveRowRange(r, 1);
				if (fLastGroupObject == null)
					fLastGroupObject = new iGSortObject(fColCount, this, true);
				fLastGroupObject.CopyFrom(fGroupObject);
				int levels = fLastGroupObject.Count;
				int start = Math.Min(fFrozenRowCount, fRowCount);
				for (int r = start; r < fRowCount; r++)
				{
					iGRowData d = GetRowDataInternal(r);
					int level = Math.Max(0, d.Level - oldLevels);
					if (d.Level != level)
						SetRowDataLevelDirect(r, level);
				}
				if (levels > 0)
				{
					iGSortObject groupObject = fLastGroupObject;
					SortRowsRange(start, fRowCount, delegate(int a, int b)
					{
						int c = CompareRowsBy(groupObject, a, b, null);
						return c != 0 ? c : CompareRowsBy(fSortObject, a, b, groupObject);
					});
					InsertAutoGroupRows(start, levels);
				}
				else if (IsGridSorted())
					SortRowsRange(start, fRowCount, CompareRowsBySortObject);
				UpdateVisibleParentExpanded(start, fRowCount);
				RecalcTotals();
				UpdateLevelIndentVars();
			}
			finally
			{
				EndUpdate();
			}
			if (fRedraw)
				Invalidate();
		}

		private void SetRowDataLevelDirect(int rowIndex, int level)
		{
			iGRowNavigator n = fRowsMap[rowIndex];
			iGRowData d = fPages[n.PageIndex].GetRowData(n.RowIndex);
			d.Level = level;
			fPages[n.PageIndex].SetRowData(n.RowIndex, d);
		}

		/// <summary>Puts the group rows before the runs of sorted rows and moves the rows below their groups.</summary>
		private void InsertAutoGroupRows(int start, int levels)
		{
			object[] prev = null;
			for (int r = start; r < fRowCount; r++)
			{
				iGRowData d = GetRowDataInternal(r);
				if (d.Type != iGRowType.Normal)
					continue;
				object[] values = new object[levels];
				for (int l = 0; l < levels; l++)
					values[l] = GetCellDataInternal(r, fLastGroupObject.GetColIndexInternal(l)).Value;
				int firstChanged = levels;
				for (int l = 0; l < levels; l++)
				{
					if (prev == null || CompareValues(prev[l], values[l]) != 0)
					{
						firstChanged = l;
						break;
					}
				}
				for (int l = firstChanged; l < levels; l++)
				{
					AddAutoGroupRow(r, l, values[l]);
					r++;
				}
				d = GetRowDataInternal(r);
				d.Level += levels;
				SetRowDataLevelDirect(r, d.Level);
				prev = values;
			}
		}

		private void AddAutoGroupRow(int rowBefore, int level, object value)
		{
			iGRowData rowData = new iGRowData();
			rowData.Height = fDefaultAutoGroupRowHeight;
			rowData.NormalCellHeight = fDefaultAutoGroupRowHeight;
			rowData.Visible = true;
			rowData.VisibleParentExpanded = true;
			rowData.Expanded = fDefaultAutoGroupRowExpanded;
			rowData.Level = level;
			rowData.Sortable = true;
			rowData.Selectable = true;
			rowData.TreeButton = fDefaultAutoGroupRowTreeButton;
			rowData.Type = iGRowType.AutoGroupRow;
			rowData.CellStyle = GetAutoGroupRowLevelStyle(level);
			AddRowRange(rowBefore, 1, rowData, false);
			int colIndex = fLastGroupObject.GetColIndexInternal(level);
			string text = FormatCellValue(value, GetPropFromStyles_FormatString(null, null, fColDatas[colIndex].CellStyle), GetPropFromStyles_FormatProvider(null, null, fColDatas[colIndex].CellStyle));
			if (fPrefixGroupValues)
				text = Convert.ToString(GetColHdrDataInternal(0, colIndex).Value) + ": " + text;
			iGRowNavigator n = fRowsMap[rowBefore];
			iGCellData cell = fPages[n.PageIndex].GetCellData(n.RowIndex, 0);
			cell.Value = text;
			fPages[n.PageIndex].SetCellData(n.RowIndex, 0, cell);
		}

		#endregion Grouping

		#region Tree

		/// <summary>
		/// Sets whether the rows of a range are shown by their parents: a row is shown when every
		/// row above it of a lower level up to the range's top is expanded and shown.
		/// </summary>
		private void UpdateVisibleParentExpanded(int start, int end)
		{
			if (start >= end)
				return;
			// shown[l]: whether rows of level l are shown by their parents.
			List<bool> shown = new List<bool>();
			int baseLevel = GetRowDataInternal(start).Level;
			for (int r = start; r < end; r++)
			{
				iGRowNavigator n = fRowsMap[r];
				iGRowData d = fPages[n.PageIndex].GetRowData(n.RowIndex);
				bool vpe;
				if (d.Level <= baseLevel)
				{
					baseLevel = d.Level;
					vpe = d.Level == 0 || GetParentShown(r);
				}
				else
					vpe = d.Level - 1 < shown.Count && shown[d.Level - 1];
				if (d.VisibleParentExpanded != vpe)
					fPages[n.PageIndex].SetRowVisibleParentExpanded(n.RowIndex, vpe);
				while (shown.Count <= d.Level)
					shown.Add(false);
				shown[d.Level] = vpe && d.Expanded;
			}
		}

		/// <summary>Whether the parent of a row (the nearest row above it of a lower level) shows its children.</summary>
		private bool GetParentShown(int rowIndex)
		{
			int level = GetRowDataInternal(rowIndex).Level;
			for (int r = rowIndex - 1; r >= 0; r--)
			{
				iGRowData d = GetRowDataInternal(r);
				if (d.Level < level)
					return d.Expanded && d.VisibleParentExpanded;
			}
			return true;
		}

		/// <summary>Expands or collapses a row: its descendants are shown or hidden (raises no events).</summary>
		internal void ExpandCollapseRow(int rowIndex, iGRowData rowData, bool expand)
		{
			SetRowExpandedInternal(rowIndex, expand);
			int level = rowData.Level;
			int end = rowIndex + 1;
			while (end < fRowCount && GetRowDataInternal(end).Level > level)
				end++;
			UpdateVisibleParentExpanded(rowIndex, end);
			RecalcTotals();
			// The current cell cannot stay on a row that has been hidden.
			if (!expand && !fCurCell.IsEmpty && fCurCell.RowIndex > rowIndex && fCurCell.RowIndex < end)
				SetCurCellToNone();
			InvalidateGridAndAdjustScrollBarsIfRedraw();
		}

		/// <summary>Expands or collapses a row, raising BeforeRowStateChanged (which may cancel) and AfterRowStateChanged.</summary>
		internal void ExpandCollapseRow(int rowIndex, bool expand, bool raiseEvents)
		{
			CheckRowIndex(rowIndex);
			iGRowData rowData = GetRowDataInternal(rowIndex);
			if (rowData.Expanded == expand)
				return;
			if (raiseEvents && !DoBeforeRowStateChanged(rowIndex, rowData.Expanded))
				return;
			ExpandCollapseRow(rowIndex, rowData, expand);
			if (raiseEvents)
				DoAfterRowStateChanged(rowIndex, expand);
		}

		/// <summary>Expands every row that has a tree button.</summary>
		public void ExpandAll()
		{
			ExpandCollapseAll(true);
		}

		/// <summary>Collapses every row that has a tree button.</summary>
		public void CollapseAll()
		{
			ExpandCollapseAll(false);
		}

		private void ExpandCollapseAll(bool expand)
		{
			BeginUpdate();
			try
			{
				for (int r = 0; r < fRowCount; r++)
				{
					iGRowData d = GetRowDataInternal(r);
					if (d.TreeButton != iGTreeButtonState.Absent && d.Expanded != expand)
						SetRowExpandedInternal(r, expand);
				}
				UpdateVisibleParentExpanded(0, fRowCount);
				RecalcTotals();
				if (!expand && !fCurCell.IsEmpty && !IsRowVisibleInternal(fCurCell.RowIndex))
					SetCurCellToNone();
			}
			finally
			{
				EndUpdate();
			}
		}

		#endregion Tree
	}
}
