using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	// The data side of the grid: events of the row and column sets, index checks, column
	// bookkeeping, style resolution, cell values, the current cell and selection, the footer data,
	// update locking and the short forms of FillWithData.
	public partial class iGrid
	{
		/// <summary>What a cell is with regard to merging.</summary>
		internal enum iGCellKindAsMerged
		{
			None,
			Normal,
			MergedRoot,
			MergedNonRoot
		}

		#region Events

		[Category("Rows"), Description("Occurs after rows have been added.")]
		public event iGRowSetChangeEventHandler RowsAdded;

		[Category("Rows"), Description("Occurs before rows are removed.")]
		public event iGRowSetChangeEventHandler RowsRemoving;

		[Category("Rows"), Description("Occurs after rows have been removed.")]
		public event iGRowSetChangeEventHandler RowsRemoved;

		[Category("Rows"), Description("Occurs when a row is shown or hidden.")]
		public event iGRowVisibleChangedEventHandler RowVisibleChanged;

		[Category("Columns"), Description("Occurs after columns have been added.")]
		public event iGColSetChangeEventHandler ColsAdded;

		[Category("Columns"), Description("Occurs before columns are removed.")]
		public event iGColSetChangeEventHandler ColsRemoving;

		[Category("Columns"), Description("Occurs after columns have been removed.")]
		public event iGColSetChangeEventHandler ColsRemoved;

		[Category("Merged Cells"), Description("Occurs when merged cells must be unmerged to sort or group the grid.")]
		public event iGUnmergeCellsRequiredEventHandler UnmergeCellsRequired;

		protected virtual void OnCurCellChangeRequest(iGCurCellChangeRequestEventArgs e)
		{
			if (CurCellChangeRequest != null) CurCellChangeRequest(this, e);
		}

		protected virtual void OnCurRowChangeRequest(iGCurRowChangeRequestEventArgs e)
		{
			if (CurRowChangeRequest != null) CurRowChangeRequest(this, e);
		}

		protected virtual void OnCurCellChanged(EventArgs e)
		{
			if (CurCellChanged != null) CurCellChanged(this, e);
		}

		protected virtual void OnCurRowChanged(EventArgs e)
		{
			if (CurRowChanged != null) CurRowChanged(this, e);
		}

		protected virtual void OnSelectionChanged(EventArgs e)
		{
			if (SelectionChanged != null) SelectionChanged(this, e);
		}

		protected virtual void OnUnmergeCellsRequired(iGUnmergeCellsRequiredEventArgs e)
		{
			if (UnmergeCellsRequired != null) UnmergeCellsRequired(this, e);
		}

		protected virtual void OnRowHdrClick(iGRowHdrClickEventArgs e)
		{
			if (RowHdrClick != null) RowHdrClick(this, e);
		}

		protected virtual void OnRowHdrDoubleClick(iGRowHdrDoubleClickEventArgs e)
		{
			if (RowHdrDoubleClick != null) RowHdrDoubleClick(this, e);
		}

		protected virtual void OnRowHdrMouseDown(iGRowHdrMouseDownEventArgs e)
		{
			if (RowHdrMouseDown != null) RowHdrMouseDown(this, e);
		}

		protected virtual void OnRowHdrMouseUp(iGRowHdrMouseUpEventArgs e)
		{
			if (RowHdrMouseUp != null) RowHdrMouseUp(this, e);
		}

		protected virtual void OnRowHdrMouseMove(iGRowHdrMouseMoveEventArgs e)
		{
			if (RowHdrMouseMove != null) RowHdrMouseMove(this, e);
		}

		protected virtual void OnRowHdrMouseEnter(iGRowHdrMouseEnterLeaveEventArgs e)
		{
			if (RowHdrMouseEnter != null) RowHdrMouseEnter(this, e);
		}

		protected virtual void OnRowHdrMouseLeave(iGRowHdrMouseEnterLeaveEventArgs e)
		{
			if (RowHdrMouseLeave != null) RowHdrMouseLeave(this, e);
		}

		/// <summary>Asks whether the row may be resized; false when a handler refuses.</summary>
		internal bool DoRequestRowResize(int rowIndex)
		{
			int minHeight, maxHeight;
			return DoRequestRowResize(rowIndex, out minHeight, out maxHeight);
		}

		internal bool DoRequestRowResize(int rowIndex, out int minHeight, out int maxHeight)
		{
			iGRequestRowResizeEventArgs e = new iGRequestRowResizeEventArgs(rowIndex);
			OnRequestRowResize(e);
			minHeight = e.MinHeight;
			maxHeight = e.MaxHeight;
			// DoDefault false means a handler refused the resize; the limits are still passed
			// back.
			return e.DoDefault;
		}

		internal void DoSelectionChanged()
		{
			OnSelectionChanged(EventArgs.Empty);
		}

		#endregion

		#region Public data API

		/// <summary>The column header of the grid.</summary>
		[Category("iGrid Areas"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public iGHeader Header
		{
			get
			{
				// Created on first use, so the designer and code always get the same object.
				if (fHeader == null) fHeader = new iGHeader(this);
				return fHeader;
			}
		}

		/// <summary>The footer of the grid.</summary>
		[Category("iGrid Areas"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public iGFooter Footer
		{
			get
			{
				if (fFooter == null) fFooter = new iGFooter(this);
				return fFooter;
			}
		}

		/// <summary>The selected rows, in ascending order.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public iGSelectedRowsCollection SelectedRows
		{
			get
			{
				if (fSelectedRowsCollection == null) fSelectedRowsCollection = new iGSelectedRowsCollection(this, fSelectedRows);
				return fSelectedRowsCollection;
			}
		}

		/// <summary>The selected cells, ordered by row and column.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public iGSelectedCellsCollection SelectedCells
		{
			get
			{
				if (fSelectedCellsCollection == null) fSelectedCellsCollection = new iGSelectedCellsCollection(this, fSelectedCells);
				return fSelectedCellsCollection;
			}
		}

		/// <summary>Makes the cell current (and selected, as the selection mode allows); returns the current cell.</summary>
		public iGCell SetCurCell(int rowIndex, int colIndex)
		{
			// Public column indices are one lower than internal ones, because internal index 0 is
			// the row text column. Public column 0 is internal 1.
			CheckCellIndices(rowIndex, colIndex + 1);
			if (fSelectionMode != iGSelectionMode.None)
				SetCurCellWithEventsEnsureVisible(new iGCellNavigator(rowIndex, colIndex + 1), true);
			return CurCell;
		}

		public iGCell SetCurCell(int rowIndex, string colKey)
		{
			// ColKeyToIndex yields the internal index. One is taken off here because the public
			// overload adds it back.
			return SetCurCell(rowIndex, ColKeyToIndex(colKey, true) - 1);
		}

		/// <summary>Whether the current cell shows a focus rectangle.</summary>
		[DefaultValue(true), Category("Appearance")]
		public bool FocusRect
		{
			get { return fFocusRect; }
			set
			{
				fFocusRect = value;
				InvalidateCurrentCellOrRowIfNecessary();
			}
		}

		/// <summary>Makes the row current: its first selectable cell becomes the current cell.</summary>
		public void SetCurRow(int rowIndex)
		{
			CheckRowIndex(rowIndex);
			if (fSelectionMode == iGSelectionMode.None)
				return;
			int colIndex = GetColIndexOfCellToSelectWhenNotIncludedInSelectionColIsClicked(rowIndex);
			// No column can be picked by the selection rule. The fallback is the first column in
			// display order after the row text column, or index 0 when only that column exists.
			if (colIndex < 0)
				colIndex = fColCount > 1 ? fColIdxFromOrd[1] : 0;
			SetCurCellWithEventsEnsureVisible(new iGCellNavigator(rowIndex, colIndex), true);
		}

		/// <summary>Leaves the grid with no current cell.</summary>
		internal void SetCurCellToNone()
		{
			// With no current cell this does nothing and raises no events.
			if (fCurCell.IsEmpty)
				return;
			if (!CommitAnyEdit())
				CancelAnyEdit();
			iGCellNavigator old = fCurCell;
			fCurCell = iGCellNavigator.Empty;
			fRowModeHasCurCell = false;
			// The old area is invalidated before events, while the old position is still known.
			InvalidateCurCellArea(old);
			OnCurCellChanged(EventArgs.Empty);
			OnCurRowChanged(EventArgs.Empty);
		}

		/// <summary>Deselects every selected cell.</summary>
		public bool DeselectAllCells(bool invalidate, bool generateEvent)
		{
			bool changed = fSelectedCells.Count > 0;
			if (!changed)
				return false;
			fSelectedCells.Clear();
			// The remembered cell-mode row is reset with the selection. Nothing is raised when no
			// cell was selected.
			fLastSelectedInCellModeRowIndex = -1;
			if (invalidate && fRedraw)
				Invalidate();
			if (generateEvent)
				DoSelectionChanged();
			return true;
		}

		/// <summary>Deselects every selected row.</summary>
		public bool DeselectAllRows(bool invalidate, bool generateEvent)
		{
			bool changed = fSelectedRows.Count > 0;
			if (!changed)
				return false;
			fSelectedRows.Clear();
			if (invalidate && fRedraw)
				Invalidate();
			if (generateEvent)
				DoSelectionChanged();
			return true;
		}

		/// <summary>Stops redrawing the grid until the matching EndUpdate.</summary>
		public void BeginUpdate()
		{
			// Calls nest: only the first BeginUpdate turns redrawing off, and only the matching
			// last EndUpdate turns it on.
			if (fUpdateCount++ == 0)
				fRedraw = false;
		}

		/// <summary>Redraws the grid once every BeginUpdate has been matched.</summary>
		public void EndUpdate()
		{
			// An EndUpdate without a BeginUpdate is ignored, so the counter never goes below zero.
			if (fUpdateCount == 0)
				return;
			if (--fUpdateCount == 0)
			{
				fRedraw = true;
				// The viewport was not followed while redrawing was off, so it is rebuilt from the
				// current scroll position.
				NullViewportFirstRowVars();
				if (fVisibleRowCount != 0)
					AdjustViewportFirstRowVars_Plus(fVScrollBar.Value);
				InvalidateGridAndAdjustScrollBarsIfRedraw();
			}
		}

		/// <summary>Fills the grid from a DataTable, DataView, IDataReader or IDbCommand, making a column for each field.</summary>
		public void FillWithData(object dataSource)
		{
			FillWithData(dataSource, false);
		}

		/// <summary>Fills the grid from a data source; with useCurColSet the present columns are kept and filled by key.
		/// Returns the number of rows.</summary>
		public int FillWithData(object dataSource, bool useCurColSet)
		{
			// No row limit is applied, and the row count after filling is returned.
			FillWithData(dataSource, useCurColSet, null, false, null, false, false, 0, Int32.MaxValue);
			return fRowCount;
		}

		#endregion

		#region Internal accessors for the area objects

		internal bool HeaderVisibleInternal
		{
			get { return fHeaderVisible; }
			set
			{
				// Setting the same value skips the relayout.
				if (fHeaderVisible == value)
					return;
				fHeaderVisible = value;
				InvalidateGridAndAdjustScrollBarsIfRedraw();
			}
		}

		internal int TreeButtonIndent
		{
			get { return fTreeButtonIndent; }
		}

		#endregion

		#region Index checks

		internal void CheckColIndex(int colIndex)
		{
			if (colIndex < 0)
				throw new ArgumentOutOfRangeException("colIndex", "Value cannot be less than zero");
			if (colIndex >= fColCount)
				throw new ArgumentOutOfRangeException("colIndex", "Value cannot be greater than or equal to the column count");
		}

		internal void CheckColIndexAndCount(int colIndex, int count, string countParamName)
		{
			CheckColIndex(colIndex);
			// count must be positive and the range must fit. With 5 columns, index 3 with count 2
			// passes and count 3 throws.
			if (count <= 0 || colIndex + count > fColCount)
				throw new ArgumentOutOfRangeException(countParamName);
		}

		internal void CheckHeaderRowIndex(int rowIndex)
		{
			if (rowIndex < 0 || rowIndex >= fHeaderRowCount)
				throw new ArgumentOutOfRangeException("rowIndex");
		}

		internal void CheckFooterRowIndex(int rowIndex)
		{
			if (rowIndex < 0 || rowIndex >= fFooterRowCount)
				throw new ArgumentOutOfRangeException("rowIndex");
		}

		internal void CheckColHdrIndices(int rowIndex, int colIndex)
		{
			CheckHeaderRowIndex(rowIndex);
			CheckColIndex(colIndex);
		}

		#endregion

		#region Columns

		internal iGColData GetColData(int colIndex)
		{
			CheckColIndex(colIndex);
			return fColDatas[colIndex];
		}

		/// <summary>The display order of a column (internal index and order).</summary>
		internal int GetColOrder(int colIndex)
		{
			for (int order = 0; order < fColCount; order++)
			{
				if (fColIdxFromOrd[order] == colIndex)
					return order;
			}
			// Every internal index has an order, so a miss means the index is out of range.
			throw new ArgumentOutOfRangeException("colIndex");
		}

		/// <summary>The order of a column in the given order array.</summary>
		internal static int GetColOrder(int colIndex, int[] colIdxFromOrd)
		{
			for (int order = 0; order < colIdxFromOrd.Length; order++)
			{
				if (colIdxFromOrd[order] == colIndex)
					return order;
			}
			// The static form reports a miss with -1 instead of throwing.
			return -1;
		}

		internal bool IsColVisible(int colIndex)
		{
			iGColData d = fColDatas[colIndex];
			return IsColVisible(d.Visible, d.ShowWhenGrouped, colIndex);
		}

		internal int GetColIndex(int colOrder)
		{
			return fColIdxFromOrd[colOrder];
		}

		/// <summary>A column is shown when it is visible and, if the grid is grouped by it, shown when grouped.</summary>
		internal bool IsColVisible(bool visible, bool showWhenGrouped, int colIndex)
		{
			return IsColVisible(visible, showWhenGrouped, colIndex, true);
		}

		internal bool IsColVisible(bool visible, bool showWhenGrouped, int colIndex, bool checkGrouping)
		{
			// The row text column (index 0) is never drawn as a column of its own.
			if (!visible || colIndex == 0)
				return false;
			// A column is hidden by grouping only while the grid is grouped, its last group sort
			// order is set, and ShowWhenGrouped is off.
			if (checkGrouping && !showWhenGrouped && fLastGroupObject != null && fGroupObject != null &&
				colIndex < fColCount && fLastGroupObject.fParams[colIndex].SortOrder != iGSortOrder.None)
				return false;
			return true;
		}

		/// <summary>The column at order 0 is the row text column, which is never drawn as a column.</summary>
		internal bool IsExtraCol(int colOrder)
		{
			return colOrder == 0;
		}

		internal string GetColKey(int colIndex)
		{
			CheckColIndex(colIndex);
			return fColKeys.GetItemKey(colIndex);
		}

		internal void SetColKey(int colIndex, string key)
		{
			CheckColIndex(colIndex);
			fColKeys.SetItemKey(colIndex, key, fColKeys.GetItemKey(colIndex), fColCount);
		}

		internal void SetColWidth(int colIndex, int value)
		{
			CheckColIndex(colIndex);
			if (value < 0)
				throw new ArgumentOutOfRangeException("value", "Width cannot be negative");
			if (SetColWidthInternal(colIndex, value))
				InvalidateGridAndAdjustScrollBarsIfRedraw();
		}

		internal void SetColMinMaxWidth(int colIndex, int minWidth, int maxWidth)
		{
			CheckColIndex(colIndex);
			CheckColWidthMinMaxValues(minWidth, maxWidth);
			fColDatas[colIndex].MinWidth = minWidth;
			fColDatas[colIndex].MaxWidth = maxWidth;
			// The current width is set again so it is checked against the new limits.
			SetColWidth(colIndex, fColDatas[colIndex].Width);
		}

		internal void SetColVisible(int colIndex, bool value)
		{
			CheckColIndex(colIndex);
			iGColData d = fColDatas[colIndex];
			if (d.Visible == value)
				return;
			bool wasVisible = IsColVisible(d.Visible, d.ShowWhenGrouped, colIndex);
			fColDatas[colIndex].Visible = value;
			bool isVisible = IsColVisible(value, d.ShowWhenGrouped, colIndex);
			// The counters follow effective visibility only. A column hidden by grouping, or at
			// order 0, adds nothing to the count or width.
			if (wasVisible != isVisible && !IsExtraCol(GetColOrder(colIndex)))
			{
				if (isVisible)
				{
					fVisibleColCount++;
					fVisibleColsWidthPlusGroupObjectLevelArea += d.Width;
				}
				else
				{
					fVisibleColCount--;
					fVisibleColsWidthPlusGroupObjectLevelArea -= d.Width;
				}
			}
			// The last visible column is looked up again even when the counters did not change.
			fLastVisibleColIndex = GetLastVisibleColIndex();
			InvalidateGridAndAdjustScrollBarsIfRedraw();
		}

		#endregion

		#region Row text

		internal bool IsRowTextEnabled()
		{
			return IsRowTextEnabled(fRowMode, fRowTextVisible);
		}

		/// <summary>Row text is shown across the row only in row mode.</summary>
		internal bool IsRowTextEnabled(bool rowMode, bool rowTextVisible)
		{
			return rowMode && rowTextVisible;
		}

		internal bool IsRowTextDisplayed()
		{
			return IsRowTextDisplayed(fRowMode, fRowTextVisible, fRowTextStartColNear, fRowTextEndColFar, fColCount);
		}

		/// <summary>Row text is displayed when enabled and at least one column lies in its range.</summary>
		internal bool IsRowTextDisplayed(bool rowMode, bool rowTextVisible, int startColNear, int endColFar, int colCount)
		{
			// Row text shows only when its start order is not past its end order.
			return IsRowTextEnabled(rowMode, rowTextVisible) &&
				startColNear <= GetRowTextEndColOrder(endColFar, colCount);
		}

		internal int GetRowTextEndColOrder()
		{
			return GetRowTextEndColOrder(fRowTextEndColFar, fColCount);
		}

		/// <summary>The last column order the row text covers: the far end counts back from the last column.</summary>
		internal int GetRowTextEndColOrder(int rowTextEndColFar, int colCount)
		{
			// A negative far end means the row text runs to the last column. Example: 5 columns
			// and far end 1 give order 3.
			if (rowTextEndColFar < 0)
				return colCount - 1;
			return colCount - 1 - rowTextEndColFar;
		}

		#endregion

		#region Style resolution

		// A property not set in the cell style is taken from the row style, then from the column
		// style, then the grid's default.

		private static iGCellStyle CS(iGStyleBase s) { return s as iGCellStyle; }

		internal iGCellDrawType GetPropFromStyles_DrawType(iGStyleBase cs, iGStyleBase rs, iGStyleBase os)
		{
			// The first non-null style in cell, row, column order that sets the property wins.
			foreach (iGStyleBase s in new iGStyleBase[] { cs, rs, os })
			{
				// CS skips styles that are not cell styles, so a header style in the chain is
				// passed over.
				iGCellStyle c = CS(s);
				if (c != null && c.fType != iGCellType.NotSet)
					return c.fType == iGCellType.Check ? iGCellDrawType.Check : iGCellDrawType.Text;
			}
			return iGCellDrawType.Text;
		}

		internal iGCellTypeFlags GetPropFromStyles_TypeFlags(iGStyleBase cs, iGStyleBase rs, iGStyleBase os)
		{
			foreach (iGStyleBase s in new iGStyleBase[] { cs, rs, os })
			{
				iGCellStyle c = CS(s);
				if (c != null && c.fTypeFlags != iGCellTypeFlags.NotSet)
					return c.fTypeFlags;
			}
			return iGCellTypeFlags.None;
		}

		internal iGCellDrawTypeFlags GetPropFromStyles_DrawTypeFlags(iGStyleBase cs, iGStyleBase rs, iGStyleBase os)
		{
			iGCellTypeFlags f = GetPropFromStyles_TypeFlags(cs, rs, os);
			// Only these four type flags carry over into the draw type flags, so ReadOnly and
			// others are dropped.
			return (iGCellDrawTypeFlags)((int)f & (int)(iGCellTypeFlags.HasEllipsisButton | iGCellTypeFlags.NoTextEdit |
				iGCellTypeFlags.Password | iGCellTypeFlags.HideComboButton));
		}

		internal iGCellDrawFlags GetPropFromStyles_DrawFlags(iGStyleBase cs, iGStyleBase rs, iGStyleBase os)
		{
			foreach (iGStyleBase s in new iGStyleBase[] { cs, rs, os })
			{
				iGCellFlags f = iGCellFlags.NotSet;
				// Unlike the other lookups, column header styles count here too.
				if (s is iGCellStyle) f = ((iGCellStyle)s).fFlags;
				else if (s is iGColHdrStyle) f = ((iGColHdrStyle)s).fFlags;
				if (f != iGCellFlags.NotSet)
					return (iGCellDrawFlags)((int)f & 3);
			}
			return iGCellDrawFlags.DisplayText | iGCellDrawFlags.DisplayImage;
		}

		internal IiGDropDownControl GetPropFromStyles_DropDownControl(iGStyleBase cs, iGStyleBase rs, iGStyleBase os)
		{
			if (cs != null && cs.fDropDownControl != null) return cs.fDropDownControl;
			if (rs != null && rs.fDropDownControl != null) return rs.fDropDownControl;
			if (os != null && os.fDropDownControl != null) return os.fDropDownControl;
			return null;
		}

		internal iGCustomDrawFlags GetPropFromStyles_CustomDrawFlags(iGStyleBase cs, iGStyleBase rs, iGStyleBase os)
		{
			if (cs != null && cs.fCustomDrawFlagsSet) return cs.fCustomDrawFlags;
			if (rs != null && rs.fCustomDrawFlagsSet) return rs.fCustomDrawFlags;
			if (os != null && os.fCustomDrawFlagsSet) return os.fCustomDrawFlags;
			return iGCustomDrawFlags.None;
		}

		internal iGIndent GetPropFromStyles_ContentIndent(iGStyleBase cs, iGStyleBase rs, iGStyleBase os)
		{
			if (cs != null && cs.fContentIndentSet) return cs.fContentIndent;
			if (rs != null && rs.fContentIndentSet) return rs.fContentIndent;
			if (os != null && os.fContentIndentSet) return os.fContentIndent;
			return iGStyleBase.cSuperIndent;
		}

		private static iGContentAlignment FirstAlignment(iGContentAlignment a, iGContentAlignment b, iGContentAlignment c)
		{
			if (a != iGContentAlignment.NotSet) return a;
			if (b != iGContentAlignment.NotSet) return b;
			return c;
		}

		internal static ContentAlignment ToContentAlignment(iGContentAlignment a, ContentAlignment notSet)
		{
			switch (a)
			{
				case iGContentAlignment.TopLeft: return ContentAlignment.TopLeft;
				case iGContentAlignment.TopCenter: return ContentAlignment.TopCenter;
				case iGContentAlignment.TopRight: return ContentAlignment.TopRight;
				case iGContentAlignment.MiddleLeft: return ContentAlignment.MiddleLeft;
				case iGContentAlignment.MiddleCenter: return ContentAlignment.MiddleCenter;
				case iGContentAlignment.MiddleRight: return ContentAlignment.MiddleRight;
				case iGContentAlignment.BottomLeft: return ContentAlignment.BottomLeft;
				case iGContentAlignment.BottomCenter: return ContentAlignment.BottomCenter;
				case iGContentAlignment.BottomRight: return ContentAlignment.BottomRight;
			}
			return notSet;
		}

		internal ContentAlignment GetPropFromStyles_ImageAlign(iGStyleBase cs, iGStyleBase rs, iGStyleBase os)
		{
			return ToContentAlignment(FirstAlignment(
				cs == null ? iGContentAlignment.NotSet : cs.fImageAlign,
				rs == null ? iGContentAlignment.NotSet : rs.fImageAlign,
				os == null ? iGContentAlignment.NotSet : os.fImageAlign), ContentAlignment.MiddleLeft);
		}

		internal ContentAlignment GetPropFromStyles_TextAlign(iGStyleBase cs, iGStyleBase rs, iGStyleBase os)
		{
			return ToContentAlignment(FirstAlignment(
				cs == null ? iGContentAlignment.NotSet : cs.fTextAlign,
				rs == null ? iGContentAlignment.NotSet : rs.fTextAlign,
				os == null ? iGContentAlignment.NotSet : os.fTextAlign), ContentAlignment.MiddleLeft);
		}

		/// <summary>The horizontal part of the text alignment.</summary>
		internal StringAlignment GetPropFromStyles_TextHAlign(iGStyleBase cs, iGStyleBase rs, iGStyleBase os)
		{
			switch (GetPropFromStyles_TextAlign(cs, rs, os))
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

		private static bool FirstBool(iGStyleBase cs, iGStyleBase rs, iGStyleBase os, Func<iGCellStyle, iGBool> get, bool notSet)
		{
			foreach (iGStyleBase s in new iGStyleBase[] { cs, rs, os })
			{
				iGCellStyle c = CS(s);
				if (c != null)
				{
					iGBool b = get(c);
					if (b != iGBool.NotSet)
						return b == iGBool.True;
				}
			}
			return notSet;
		}

		/// <summary>A cell is read-only when a style says so, or when its type flags hold ReadOnly.</summary>
		internal bool GetPropFromStyles_ReadOnly(iGStyleBase cs, iGStyleBase rs, iGStyleBase os)
		{
			// A ReadOnly type flag at any level wins over a style that sets ReadOnly to false.
			if ((GetPropFromStyles_TypeFlags(cs, rs, os) & iGCellTypeFlags.ReadOnly) != 0)
				return true;
			return FirstBool(cs, rs, os, c => c.fReadOnly, false);
		}

		internal bool GetPropFromStyles_Enabled(iGStyleBase cs, iGStyleBase rs, iGStyleBase os)
		{
			return FirstBool(cs, rs, os, c => c.fEnabled, true);
		}

		internal bool GetPropFromStyles_Selectable(iGStyleBase cs, iGStyleBase rs, iGStyleBase os)
		{
			return FirstBool(cs, rs, os, c => c.fSelectable, true);
		}

		internal bool GetPropFromStyles_SingleClickEdit(iGStyleBase cs, iGStyleBase rs, iGStyleBase os)
		{
			return FirstBool(cs, rs, os, c => c.fSingleClickEdit, fSingleClickEdit);
		}

		internal iGCellFitContentsInViewport GetPropFromStyles_FitContentsInViewport(iGStyleBase cs, iGStyleBase rs, iGStyleBase os)
		{
			foreach (iGStyleBase s in new iGStyleBase[] { cs, rs, os })
			{
				iGCellStyle c = CS(s);
				if (c != null && c.fFitContentsInViewportSet)
					return c.fFitContentsInViewport;
			}
			return iGCellFitContentsInViewport.None;
		}

		internal string GetPropFromStyles_FormatString(iGStyleBase cs, iGStyleBase rs, iGStyleBase os)
		{
			if (cs != null && cs.fFormatString != null) return cs.fFormatString;
			if (rs != null && rs.fFormatString != null) return rs.fFormatString;
			if (os != null && os.fFormatString != null) return os.fFormatString;
			return null;
		}

		internal IFormatProvider GetPropFromStyles_FormatProvider(iGStyleBase cs, iGStyleBase rs, iGStyleBase os)
		{
			if (cs != null && cs.fFormatProvider != null) return cs.fFormatProvider;
			if (rs != null && rs.fFormatProvider != null) return rs.fFormatProvider;
			if (os != null && os.fFormatProvider != null) return os.fFormatProvider;
			return null;
		}

		internal ImageList GetPropFromStyles_ImageList(iGStyleBase cs, iGStyleBase rs, iGStyleBase os)
		{
			if (cs != null && cs.fImageList != null) return cs.fImageList;
			if (rs != null && rs.fImageList != null) return rs.fImageList;
			if (os != null && os.fImageList != null) return os.fImageList;
			// With no image list in the styles, the grid's own list is used.
			return fImageList;
		}

		internal Type GetPropFromStyles_ValueType(iGStyleBase cs, iGStyleBase rs, iGStyleBase os)
		{
			foreach (iGStyleBase s in new iGStyleBase[] { cs, rs, os })
			{
				iGCellStyle c = CS(s);
				if (c != null && c.fValueType != null)
					return c.fValueType;
			}
			return null;
		}

		internal iGEmptyStringAs GetPropFromStyles_EmptyStringAs(iGStyleBase cs, iGStyleBase rs, iGStyleBase os)
		{
			foreach (iGStyleBase s in new iGStyleBase[] { cs, rs, os })
			{
				iGCellStyle c = CS(s);
				if (c != null && c.fEmptyStringAs != iGEmptyStringAs.NotSet)
					return c.fEmptyStringAs;
			}
			return iGEmptyStringAs.Null;
		}

		/// <summary>A cell can't be changed by the user when it is read-only or disabled.</summary>
		internal bool IsCellReadOnlyOrDisabled(iGStyleBase cs, iGStyleBase rs, iGStyleBase os)
		{
			return GetPropFromStyles_ReadOnly(cs, rs, os) || !GetPropFromStyles_Enabled(cs, rs, os);
		}

		#endregion

		#region Cell values and contents

		internal void SetCellStyleInternal(int rowIndex, int colIndex, iGCellStyle value)
		{
			CheckCellIndices(rowIndex, colIndex);
			iGRowNavigator n = fRowsMap[rowIndex];
			iGCellData d = fPages[n.PageIndex].GetCellData(n.RowIndex, colIndex);
			d.Style = value;
			fPages[n.PageIndex].SetCellData(n.RowIndex, colIndex, d);
			InvalidateCell(rowIndex, colIndex);
		}

		private void SetCellDataField(int rowIndex, int colIndex, Func<iGCellData, iGCellData> change)
		{
			CheckCellIndices(rowIndex, colIndex);
			iGRowNavigator n = fRowsMap[rowIndex];
			iGPage p = fPages[n.PageIndex];
			p.SetCellData(n.RowIndex, colIndex, change(p.GetCellData(n.RowIndex, colIndex)));
		}

		internal void SetCellAuxValueAndInvalidateGrid(int rowIndex, int colIndex, object value)
		{
			SetCellDataField(rowIndex, colIndex, d => { d.AuxValue = value; return d; });
			InvalidateCell(rowIndex, colIndex);
		}

		internal void SetCellImageIndexAndInvalidateGrid(int rowIndex, int colIndex, int value)
		{
			SetCellDataField(rowIndex, colIndex, d => { d.ImageIndex = value; return d; });
			InvalidateCell(rowIndex, colIndex);
		}

		internal void SetCellTag(int rowIndex, int colIndex, object value)
		{
			SetCellDataField(rowIndex, colIndex, d => { d.Tag = value; return d; });
		}

		internal void SetRowTag(int rowIndex, object value)
		{
			CheckRowIndex(rowIndex);
			iGRowNavigator n = fRowsMap[rowIndex];
			fPages[n.PageIndex].SetRowTag(n.RowIndex, value);
		}

		/// <summary>Stores a cell value. With convertValue the value is converted to the ValueType of the cell's styles;
		/// in stay sorted mode (adjustStaySorted) the row is moved to keep the order. checkIndices validates the indices.</summary>
		internal void SetCellValueAndInvalidateGrid(int rowIndex, int colIndex, object value, bool checkIndices, bool convertValue, bool adjustStaySorted)
		{
			// With checkIndices false the caller must have checked the indices.
			if (checkIndices)
				CheckCellIndices(rowIndex, colIndex);
			iGRowNavigator n = fRowsMap[rowIndex];
			iGPage p = fPages[n.PageIndex];
			iGCellData d = p.GetCellData(n.RowIndex, colIndex);
			if (convertValue)
			{
				// Styles are resolved in cell, row, column order.
				iGRowData rowData = p.GetRowData(n.RowIndex);
				value = ConvertCellValue(value, d.Style, rowData.CellStyle, fColDatas[colIndex].CellStyle);
			}
			d.Value = value;
			p.SetCellData(n.RowIndex, colIndex, d);
			// The row is moved after the value is stored, so it sorts by the new value.
			if (adjustStaySorted && fStaySorted)
				AdjustRowsToStaySorted(rowIndex, rowIndex);
			InvalidateCell(rowIndex, colIndex);
		}

		/// <summary>Converts a value to the ValueType of the styles; DBNull, null and values that can't be converted stay as they are.</summary>
		internal object ConvertCellValue(object value, iGStyleBase cs, iGStyleBase rs, iGStyleBase os)
		{
			Type t = GetPropFromStyles_ValueType(cs, rs, os);
			// The empty-string rule is tried first and applies only when a non-string ValueType is
			// set. With no ValueType, or a string ValueType, an empty string is kept as it is.
			if (value is string && ((string)value).Length == 0 && t != null && t != typeof(string))
			{
				switch (GetPropFromStyles_EmptyStringAs(cs, rs, os))
				{
					case iGEmptyStringAs.DBNull: return DBNull.Value;
					case iGEmptyStringAs.EmptyString: return value;
					default: return null;
				}
			}
			if (t == null || value == null || value is DBNull || t.IsInstanceOfType(value))
				return value;
			try
			{
				// A nullable ValueType converts to its underlying type, so int? converts as int.
				Type target = Nullable.GetUnderlyingType(t) ?? t;
				if (target.IsEnum)
					return value is string ? Enum.Parse(target, (string)value) : Enum.ToObject(target, value);
				// Conversion uses the current culture, so "1,5" reads differently under different
				// cultures.
				if (value is IConvertible)
					return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
				TypeConverter tc = TypeDescriptor.GetConverter(target);
				if (tc != null && tc.CanConvertFrom(value.GetType()))
					return tc.ConvertFrom(value);
			}
			catch (FormatException)
			{
			}
			catch (InvalidCastException)
			{
			}
			catch (OverflowException)
			{
			}
			catch (ArgumentException)
			{
			}
			// When a conversion fails, the value is stored unchanged instead of throwing.
			return value;
		}

		/// <summary>The text a value shows with a format string ("{0:...}" or a plain .NET format).</summary>
		internal static string FormatCellValue(object value, string formatString, IFormatProvider formatProvider)
		{
			if (value == null || value is DBNull)
				return string.Empty;
			if (!string.IsNullOrEmpty(formatString))
			{
				try
				{
					// A format string holding '{' is a composite format such as "{0:N2}".
					// Otherwise it is passed to IFormattable.ToString, as in "N2".
					if (formatString.IndexOf('{') >= 0)
						return string.Format(formatProvider, formatString, value);
					IFormattable f = value as IFormattable;
					if (f != null)
						return f.ToString(formatString, formatProvider);
				}
				catch (FormatException)
				{
				}
			}
			// A format that throws falls back here, as does a value that is not IFormattable, so
			// formatting never throws a FormatException.
			IFormattable fv = value as IFormattable;
			return fv != null ? fv.ToString(null, formatProvider) : value.ToString();
		}

		/// <summary>The text the cell shows: the text of its drop-down item, or its value formatted by its styles.</summary>
		internal string GetCellText(int rowIndex, int colIndex)
		{
			CheckCellIndices(rowIndex, colIndex);
			iGCellData d = GetCellDataInternal(rowIndex, colIndex);
			iGRowData r = GetRowDataInternal(rowIndex);
			iGCellStyle os = fColDatas[colIndex].CellStyle;
			IiGDropDownControl dd = GetPropFromStyles_DropDownControl(d.Style, r.CellStyle, os);
			if (dd != null)
			{
				// A value missing from the drop-down list falls back to the formatted value.
				string t = GetDropDownCellText(dd, d.Value);
				if (t != null)
					return t;
			}
			return FormatCellValue(d.Value, GetPropFromStyles_FormatString(d.Style, r.CellStyle, os),
				GetPropFromStyles_FormatProvider(d.Style, r.CellStyle, os));
		}

		/// <summary>The contents the cell draws: text (formatted, or from its drop-down list), image and check state.</summary>
		internal iGCellContents GetUniCellContentsInternal(iGGridSection gridSection, int rowIndex, int colIndex,
			object value, object auxValue, int imageIndex, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle,
			iGCellDrawType drawType, iGCellDrawTypeFlags drawTypeFlags, iGCellDrawFlags flags, IiGDropDownControl dropDownControl)
		{
			iGCellContents c = new iGCellContents();
			c.ImageIndex = imageIndex;
			c.ImageList = GetPropFromStyles_ImageList(cellStyle, rowStyle, colStyle);
			if (gridSection == iGGridSection.Header && c.ImageList == null)
				c.ImageList = fHeaderImageList;
			c.CheckState = CheckState.Unchecked;
			string text = null;
			if (drawType == iGCellDrawType.Check)
			{
				c.CheckState = ToCheckState(value);
			}
			else
			{
				if (dropDownControl != null)
				{
					text = GetDropDownCellText(dropDownControl, value);
					if (text != null)
					{
						// The drop-down item's image is used only when the cell has no image of
						// its own.
						int itemImage = dropDownControl.GetItemImageIndex(dropDownControl.GetItemByValue(value, true));
						if (itemImage >= 0 && c.ImageIndex < 0)
							c.ImageIndex = itemImage;
					}
				}
				if (text == null)
					text = FormatCellValue(value, GetPropFromStyles_FormatString(cellStyle, rowStyle, colStyle),
						GetPropFromStyles_FormatProvider(cellStyle, rowStyle, colStyle));
			}
			if (gridSection == iGGridSection.Cells && rowIndex >= 0)
			{
				// Handlers get the public column index, one below the internal one.
				iGCellDynamicContentsEventArgs e = new iGCellDynamicContentsEventArgs(rowIndex, colIndex - 1, text, c.ImageIndex, c.CheckState);
				OnCellDynamicContents(e);
				text = e.Text;
				c.ImageIndex = e.ImageIndex;
				c.CheckState = e.CheckState;
			}
			c.Text = text;
			c.DrawText = (flags & iGCellDrawFlags.DisplayText) != 0 && !string.IsNullOrEmpty(text);
			// An image is drawn only when its index lies within the list, so a stale index draws
			// nothing.
			c.DrawImage = (flags & iGCellDrawFlags.DisplayImage) != 0 && c.ImageList != null &&
				c.ImageIndex >= 0 && c.ImageIndex < c.ImageList.Images.Count;
			return c;
		}

		internal static CheckState ToCheckState(object value)
		{
			if (value == null || value is DBNull)
				return CheckState.Unchecked;
			if (value is CheckState)
				return (CheckState)value;
			if (value is bool)
				return (bool)value ? CheckState.Checked : CheckState.Unchecked;
			try
			{
				// Any numeric value other than zero is Checked; "1" also converts. A value that
				// can't be read as a number gives Indeterminate, not an exception.
				return Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0 ? CheckState.Checked : CheckState.Unchecked;
			}
			catch (Exception)
			{
				return CheckState.Indeterminate;
			}
		}

		/// <summary>Makes the data of a cell pattern fit its place: a merged-cell span is not taken over.</summary>
		internal void CorrectCellPatternDataToSet(int rowIndex, int colIndex, ref iGCellData d)
		{
			// A pattern never brings a merged-cell span to its new place; the cell becomes a
			// single cell.
			d.SpanCols = 1;
			d.SpanRows = 1;
		}

		#endregion

		#region Rows

		/// <summary>Where a row goes in stay sorted mode: after the rows that sort before it.</summary>
		internal int GetRowBeforeToInsert(iGRowType rowType, iGCellStyle rowCellStyle, iGCellData[] rowCells,
			int rowBefore, int firstRowIndex, bool sortFrozenRows)
		{
			// With no sort columns, the caller's insert position is kept.
			if (fSortObject == null || fSortObject.Count == 0)
				return rowBefore;
			// When frozen rows are not sorted, the rows before firstRowIndex are left out of the
			// search. start is clamped so the search range is never inverted.
			int start = sortFrozenRows ? 0 : firstRowIndex;
			if (start > fRowCount)
				start = fRowCount;
			int lo = start, hi = fRowCount;
			while (lo < hi)
			{
				int mid = (lo + hi) / 2;
				// This is an upper-bound search, so a row equal to existing rows goes after them.
				// Example: sorted values 1, 2, 2, 3 and a new 2 give index 3. Rows in [start,
				// fRowCount) must already be in sort order.
				if (CompareRowCellsWithRow(rowCells, mid) >= 0)
					lo = mid + 1;
				else
					hi = mid;
			}
			return lo;
		}

		/// <summary>Compares cells by the columns of the sort object, in its order and directions.</summary>
		private int CompareRowCellsWithRow(iGCellData[] cells, int rowIndex)
		{
			for (int c = 0; c < fColCount; c++)
			{
				iGSortOrder order = fSortObject.fParams[c].SortOrder;
				if (order == iGSortOrder.None)
					continue;
				object a = cells[c].Value;
				object b = GetCellDataInternal(rowIndex, c).Value;
				int r = CompareValues(a, b);
				if (r != 0)
					return order == iGSortOrder.Descending ? -r : r;
			}
			return 0;
		}

		internal static int CompareValues(object a, object b)
		{
			bool an = a == null || a is DBNull, bn = b == null || b is DBNull;
			// null and DBNull are equal to each other and sort before every value.
			if (an || bn)
				return an == bn ? 0 : (an ? -1 : 1);
			if (a.GetType() == b.GetType() && a is IComparable)
				return ((IComparable)a).CompareTo(b);
			// Values of different types, or of a type that is not comparable, compare by text with
			// culture rules and case ignored. For example, 10 and "9" compare as "10" < "9".
			return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
		}

		/// <summary>New rows are visible when every parent row above them (by level) is expanded.</summary>
		internal bool GetRowBeforeVisibleParentExpanded(int rowBefore, int level)
		{
			int wanted = level - 1;
			// Looks upward for the parent at level - 1, then its parent, and so on. Any collapsed
			// ancestor hides the new rows. Level 0 rows are always visible.
			for (int r = rowBefore - 1; r >= 0 && wanted >= 0; r--)
			{
				iGRowData d = GetRowDataInternal(r);
				if (d.Level == wanted)
				{
					if (!d.Expanded || !d.VisibleParentExpanded)
						return false;
					wanted--;
				}
			}
			return true;
		}

		#endregion

		#region Current cell

		private void InvalidateCurCellArea(iGCellNavigator cell)
		{
			if (cell.IsEmpty || !fRedraw)
				return;
			// In row mode the whole row shows the current state, so the whole row is redrawn.
			if (fRowMode)
				InvalidateRow(cell.RowIndex);
			else
				InvalidateCell(cell.RowIndex, cell.ColIndex);
		}

		/// <summary>Moves the current cell (raising CurCellChanged and CurRowChanged), selects it as the selection mode
		/// allows and scrolls it into view.</summary>
		internal void SetCurCellWithEventsEnsureVisible(iGCellNavigator cell, bool initiatedFromCode)
		{
			SetCurCellWithEventsEnsureVisibleIfSpecified(cell, initiatedFromCode, true);
		}

		internal void SetCurCellWithEventsEnsureVisibleIfSpecified(iGCellNavigator cell, bool initiatedFromCode, bool ensureVisible)
		{
			// A pending edit is committed before the current cell moves, or cancelled if the
			// commit fails.
			if (!fCurCell.IsEmpty && fCurCell != cell)
			{
				if (!CommitAnyEdit())
					CancelAnyEdit();
			}
			iGCellNavigator old = fCurCell;
			bool selectionChanged = false;
			if (fSelectionMode != iGSelectionMode.None &&
				(initiatedFromCode || fSelectionMode == iGSelectionMode.One || !GetItemSelectedInternal(cell.RowIndex, cell.ColIndex)))
			{
				selectionChanged = SetItemSelectedToTrue(cell.RowIndex, cell.ColIndex, false, true);
				fBeginSelectWithShiftCell = cell;
			}
			// State is set and the view scrolled before any event, so handlers see the new current
			// cell.
			fCurCell = cell;
			fRowModeHasCurCell = true;
			if (old != cell)
			{
				InvalidateCurCellArea(old);
				InvalidateCurCellArea(cell);
			}
			if (ensureVisible && fRedraw)
				EnsureVisibleInternal(cell.RowIndex, fRowMode ? -1 : cell.ColIndex);
			if (selectionChanged)
				DoSelectionChanged();
			if (old != cell)
			{
				OnCurCellChanged(EventArgs.Empty);
				// CurRowChanged fires only when the row differs, or when there was no current cell
				// before.
				if (old.IsEmpty || old.RowIndex != cell.RowIndex)
					OnCurRowChanged(EventArgs.Empty);
			}
		}

		internal void CurCellOnRowAdded(int rowBefore, int count)
		{
			// Rows inserted at rowBefore push later indices down. Example: the current row 5 and 2
			// rows inserted at 3 give 7.
			if (!fCurCell.IsEmpty && fCurCell.RowIndex >= rowBefore)
				fCurCell.RowIndex += count;
			if (!fBeginSelectWithShiftCell.IsEmpty && fBeginSelectWithShiftCell.RowIndex >= rowBefore)
				fBeginSelectWithShiftCell.RowIndex += count;
		}

		internal void CurCellOnRowRemoved(int rowIndex, int count)
		{
			// The shift anchor is always dropped, even when it lies outside the removed range.
			fBeginSelectWithShiftCell = iGCellNavigator.Empty;
			if (fCurCell.IsEmpty)
				return;
			// Example: removing 2 rows at 3 moves row 6 to 4. Row 3 or 4 leaves no current cell.
			if (fCurCell.RowIndex >= rowIndex + count)
			{
				fCurCell.RowIndex -= count;
			}
			else if (fCurCell.RowIndex >= rowIndex)
			{
				fCurCell = iGCellNavigator.Empty;
				fRowModeHasCurCell = false;
				OnCurCellChanged(EventArgs.Empty);
				OnCurRowChanged(EventArgs.Empty);
			}
		}

		internal void CurCellOnRowsClear()
		{
			fBeginSelectWithShiftCell = iGCellNavigator.Empty;
			if (fCurCell.IsEmpty)
				return;
			fCurCell = iGCellNavigator.Empty;
			fRowModeHasCurCell = false;
			OnCurCellChanged(EventArgs.Empty);
			OnCurRowChanged(EventArgs.Empty);
		}

		internal void CurCellAfterRowsMove(int srcIndex, int count, int dstIndex)
		{
			if (!fCurCell.IsEmpty)
				fCurCell.RowIndex = iGInternalOrderedRowCollection.MovedRowIndex(fCurCell.RowIndex, srcIndex, dstIndex, count);
			if (!fBeginSelectWithShiftCell.IsEmpty)
				fBeginSelectWithShiftCell.RowIndex = iGInternalOrderedRowCollection.MovedRowIndex(fBeginSelectWithShiftCell.RowIndex, srcIndex, dstIndex, count);
		}

		internal void CurCellOnColAdded(int colBefore, int count)
		{
			if (!fCurCell.IsEmpty && fCurCell.ColIndex >= colBefore)
				fCurCell.ColIndex += count;
			if (!fBeginSelectWithShiftCell.IsEmpty && fBeginSelectWithShiftCell.ColIndex >= colBefore)
				fBeginSelectWithShiftCell.ColIndex += count;
		}

		internal void CurCellOnColRemoved(int colIndex, int count)
		{
			// Same rule as for rows: later columns shift back, a removed current column empties
			// the current cell, and the anchor is dropped.
			fBeginSelectWithShiftCell = iGCellNavigator.Empty;
			if (fCurCell.IsEmpty)
				return;
			if (fCurCell.ColIndex >= colIndex + count)
			{
				fCurCell.ColIndex -= count;
			}
			else if (fCurCell.ColIndex >= colIndex)
			{
				fCurCell = iGCellNavigator.Empty;
				fRowModeHasCurCell = false;
				OnCurCellChanged(EventArgs.Empty);
				OnCurRowChanged(EventArgs.Empty);
			}
		}

		#endregion

		#region Selection

		internal void InvalidateCell(int rowIndex, int colIndex)
		{
			if (fRedraw && IsHandleCreated)
				Invalidate();
		}

		internal void InvalidateRow(int rowIndex)
		{
			if (fRedraw && IsHandleCreated)
				Invalidate();
		}

		internal void InvalidateSelected()
		{
			if (fRedraw && IsHandleCreated && (fSelectedCells.Count > 0 || fSelectedRows.Count > 0))
				Invalidate();
		}

		internal void InvalidateCurrentCellOrRowIfNecessary()
		{
			InvalidateCurCellArea(fCurCell);
		}

		/// <summary>The first and last column orders whose cells are selected with a row in row mode.</summary>
		internal void GetSelectableColsInRowMode(out int minSelectableCol, out int maxSelectableCol)
		{
			minSelectableCol = -1;
			maxSelectableCol = -1;
			// Order 0, the row text column, is never selectable. Both outputs stay -1 when no
			// column is included in selection.
			for (int order = 1; order < fColCount; order++)
			{
				iGColData d = fColDatas[fColIdxFromOrd[order]];
				if (!d.IncludeInSelect)
					continue;
				if (minSelectableCol < 0)
					minSelectableCol = order;
				maxSelectableCol = order;
			}
		}

		/// <summary>Do the row/column ranges [r1..r2]x[c1..c2] and [r3..r4]x[c3..c4] overlap?</summary>
		internal static bool DoTwoCellRangesIntersect(int minRow1, int minCol1, int maxRow1, int maxCol1,
			int minRow2, int minCol2, int maxRow2, int maxCol2)
		{
			// The bounds are inclusive, so ranges that only share an edge row or column still
			// intersect. For example, rows 0..2 and 2..5 share row 2.
			return minRow1 <= maxRow2 && minRow2 <= maxRow1 && minCol1 <= maxCol2 && minCol2 <= maxCol1;
		}

		/// <summary>Changes the selection for a click on a cell: Ctrl toggles it, Shift selects the range from the anchor,
		/// a plain click selects it alone.</summary>
		internal void ChangeSelectionOnCellMouseDown(int rowIndex, int colIndex, bool control, bool shift, bool invalidateAll)
		{
			if (fSelectionMode == iGSelectionMode.None)
				return;
			bool multi = fSelectionMode == iGSelectionMode.MultiSimple || fSelectionMode == iGSelectionMode.MultiExtended;
			// A Shift range needs MultiExtended and an anchor; with Ctrl the range is added to the
			// existing selection.
			if (multi && shift && fSelectionMode == iGSelectionMode.MultiExtended && !fBeginSelectWithShiftCell.IsEmpty)
			{
				if (!control)
					DeselectAll(false, false, false);
				SelectRange(fBeginSelectWithShiftCell, new iGCellNavigator(rowIndex, colIndex), true);
				Invalidate();
				DoSelectionChanged();
				return;
			}
			// MultiSimple toggles on a plain click; the other multi mode toggles only with Ctrl.
			if (multi && (control || fSelectionMode == iGSelectionMode.MultiSimple))
			{
				if (GetItemSelectedInternal(rowIndex, colIndex))
					SetItemSelectedToFalse(rowIndex, colIndex, true);
				else
					SetItemSelectedToTrue(rowIndex, colIndex, true, true);
				fBeginSelectWithShiftCell = new iGCellNavigator(rowIndex, colIndex);
				DoSelectionChanged();
				return;
			}
			bool changed = SetItemSelectedToTrue(rowIndex, colIndex, false, true);
			fBeginSelectWithShiftCell = new iGCellNavigator(rowIndex, colIndex);
			if (changed)
				DoSelectionChanged();
		}

		/// <summary>After the keyboard moved the current cell: Shift extends the selection from the anchor, Ctrl leaves it.</summary>
		internal void ChangeSelectionOnCurCellKeyboardChange(iGCellNavigator oldCurCell, bool control, bool shift)
		{
			if (fCurCell.IsEmpty || fSelectionMode == iGSelectionMode.None)
				return;
			if (fSelectionMode == iGSelectionMode.MultiExtended && shift)
			{
				if (fBeginSelectWithShiftCell.IsEmpty)
					fBeginSelectWithShiftCell = oldCurCell.IsEmpty ? fCurCell : oldCurCell;
				DeselectAll(false, false, false);
				SelectRange(fBeginSelectWithShiftCell, fCurCell, true);
				Invalidate();
				DoSelectionChanged();
				return;
			}
			// Moving with Ctrl in a multi mode moves only the current cell, leaving selection and
			// anchor as they were.
			if (control && fSelectionMode != iGSelectionMode.One)
				return;
			fBeginSelectWithShiftCell = fCurCell;
			if (SetItemSelectedToTrue(fCurCell.RowIndex, fCurCell.ColIndex, false, true))
				DoSelectionChanged();
		}

		/// <summary>A press on a cell: asks to move the current cell there and changes the selection by the modifier keys.
		/// Returns false when the move was refused.</summary>
		internal bool ChangeSelectionAndCurCellOnMouseDownInCell(Keys modifierKeys)
		{
			int rowIndex = fMouseData.RowIndex;
			int colOrder = fMouseData.ColOrder;
			// Returning true means the press was not refused; there is just nothing to select.
			if (rowIndex < 0 || colOrder < 0 || fSelectionMode == iGSelectionMode.None)
				return true;
			int colIndex = fColIdxFromOrd[colOrder];
			// In row mode a press on a column left out of selection picks another column of that
			// row.
			if (!fColDatas[colIndex].IncludeInSelect && fRowMode)
				colIndex = GetColIndexOfCellToSelectWhenNotIncludedInSelectionColIsClicked(rowIndex);
			if (colIndex < 0 || !CanSelectCell(rowIndex, GetColOrder(colIndex), false))
				return true;
			// A refused change request leaves the current cell and selection untouched.
			if (!CurCellOrRowChangeRequestAccepted(rowIndex, colIndex, false))
				return false;
			bool control = (modifierKeys & Keys.Control) != 0;
			bool shift = (modifierKeys & Keys.Shift) != 0;
			// The anchor is saved before the current cell moves. A Shift range then starts where
			// the earlier selection began.
			iGCellNavigator anchor = fBeginSelectWithShiftCell;
			iGCellNavigator cell = new iGCellNavigator(rowIndex, colIndex);
			iGCellNavigator old = fCurCell;
			if (old != cell)
			{
				if (!CommitAnyEdit())
					CancelAnyEdit();
			}
			fCurCell = cell;
			fRowModeHasCurCell = true;
			fBeginSelectWithShiftCell = anchor;
			ChangeSelectionOnCellMouseDown(rowIndex, colIndex, control, shift, false);
			// While Shift is held the anchor stays put, so further Shift clicks extend from the
			// same cell.
			if (shift && !anchor.IsEmpty)
				fBeginSelectWithShiftCell = anchor;
			if (old != cell)
			{
				InvalidateCurCellArea(old);
				InvalidateCurCellArea(cell);
				EnsureVisibleInternal(rowIndex, fRowMode ? -1 : colIndex);
				OnCurCellChanged(EventArgs.Empty);
				if (old.IsEmpty || old.RowIndex != rowIndex)
					OnCurRowChanged(EventArgs.Empty);
			}
			return true;
		}

		internal void ChangeSelectionOnCellMouseUp()
		{
		}

		internal void ResetChangeSelectionOnMouseUp()
		{
		}

		/// <summary>A press in the level area of a group row selects its rows (in row mode) or makes it current.</summary>
		internal void ChangeSelectionAndCurCellOnMouseDownInLevelArea(int level, Keys modifierKeys)
		{
			int rowIndex = fMouseData.RowIndex;
			if (rowIndex < 0 || rowIndex >= fRowCount || fSelectionMode == iGSelectionMode.None)
				return;
			// The change request uses the current column, or 0 when there is no current cell.
			if (!CurCellOrRowChangeRequestAccepted(rowIndex, fCurCell.IsEmpty ? 0 : fCurCell.ColIndex, false))
				return;
			SetCurRow(rowIndex);
		}

		internal void ChangeSelectionOnLevelAreaMouseUp(int level)
		{
		}

		#endregion

		#region Row header mouse

		private int fRowHdrHotRowIndex = -1;

		private bool GetRowHdrRowAt(int x, int y, out int rowIndex, out Rectangle bounds)
		{
			bounds = Rectangle.Empty;
			int rowY, rowHeight;
			if (!GetRowFromY(y, out rowIndex, out rowY, out rowHeight))
				return false;
			Rectangle area = GetRowHeaderAreaBounds();
			bounds = new Rectangle(area.X, rowY, area.Width, rowHeight);
			return true;
		}

		internal void ProcessRowHdrMouseMove(int x, int y, MouseButtons button)
		{
			int rowIndex;
			Rectangle bounds;
			if (!GetRowHdrRowAt(x, y, out rowIndex, out bounds))
			{
				DoRowHdrMouseLeave();
				return;
			}
			// Enter and leave events fire only when the row under the mouse changes. The move
			// event fires on every call.
			if (fRowHdrHotRowIndex != rowIndex)
			{
				DoRowHdrMouseLeave();
				fRowHdrHotRowIndex = rowIndex;
				fMouseData = new iGMouseEventsData(x, y, button, iGMouseArea.RowHdr, rowIndex, 1, -1, 1,
					iGControlState.Hot, bounds, false, -1, iGElemControl.None, Rectangle.Empty, null);
				OnRowHdrMouseEnter(new iGRowHdrMouseEnterLeaveEventArgs(rowIndex, bounds));
				if (fRowHeader.HotTracking)
					Invalidate(bounds);
			}
			fMouseData.MousePos = new Point(x, y);
			OnRowHdrMouseMove(new iGRowHdrMouseMoveEventArgs(rowIndex, button, bounds, new Point(x, y), ModifierKeys));
		}

		internal void ProcessRowHdrMouseMovePressed(int x, int y, MouseButtons button)
		{
			int rowIndex;
			Rectangle bounds;
			if (!GetRowHdrRowAt(x, y, out rowIndex, out bounds))
				return;
			OnRowHdrMouseMove(new iGRowHdrMouseMoveEventArgs(rowIndex, button, bounds, new Point(x, y), ModifierKeys));
			// Dragging over the row headers extends a row selection.
			if (fRowMode && fSelectionMode == iGSelectionMode.MultiExtended && !fBeginSelectWithShiftCell.IsEmpty &&
				rowIndex != fCurCell.RowIndex)
			{
				DeselectAll(false, false, false);
				SelectRange(fBeginSelectWithShiftCell, new iGCellNavigator(rowIndex, fBeginSelectWithShiftCell.ColIndex), true);
				iGCellNavigator old = fCurCell;
				fCurCell = new iGCellNavigator(rowIndex, old.IsEmpty ? fBeginSelectWithShiftCell.ColIndex : old.ColIndex);
				Invalidate();
				DoSelectionChanged();
				OnCurCellChanged(EventArgs.Empty);
				OnCurRowChanged(EventArgs.Empty);
			}
		}

		internal void ProcessRowHdrMouseDown(int x, int y, MouseButtons button)
		{
			int rowIndex;
			Rectangle bounds;
			if (!GetRowHdrRowAt(x, y, out rowIndex, out bounds))
				return;
			fMouseData.State = iGControlState.Pressed;
			fMouseData.MouseButton = button;
			fMouseData.MouseDownMousePos = new Point(x, y);
			iGRowHdrMouseDownEventArgs e = new iGRowHdrMouseDownEventArgs(rowIndex, button, bounds, new Point(x, y), ModifierKeys);
			OnRowHdrMouseDown(e);
			if (!e.DoDefault || button != MouseButtons.Left || fSelectionMode == iGSelectionMode.None)
				return;
			// The current column is kept when there is one. Otherwise the column comes from the
			// selection rule for the row.
			int colIndex = fCurCell.IsEmpty ? GetColIndexOfCellToSelectWhenNotIncludedInSelectionColIsClicked(rowIndex) : fCurCell.ColIndex;
			if (colIndex < 0)
				return;
			if (!CurCellOrRowChangeRequestAccepted(rowIndex, colIndex, false))
				return;
			// The press is passed on as a press on that cell of the row, so the cell selection
			// rules apply.
			fMouseData.RowIndex = rowIndex;
			fMouseData.ColOrder = GetColOrder(colIndex);
			ChangeSelectionAndCurCellOnMouseDownInCell(ModifierKeys);
		}

		internal void ProcessRowHdrMouseUp(int x, int y, MouseButtons button)
		{
			int rowIndex;
			Rectangle bounds;
			bool over = GetRowHdrRowAt(x, y, out rowIndex, out bounds);
			fMouseData.State = iGControlState.Normal;
			fMouseData.MouseButton = MouseButtons.None;
			if (!over)
				return;
			OnRowHdrMouseUp(new iGRowHdrMouseUpEventArgs(rowIndex, button, bounds, new Point(x, y), ModifierKeys));
			// A click is raised only when the press also fell inside this row's header, that is,
			// press and release on the same row.
			if (bounds.Contains(fMouseData.MouseDownMousePos))
				OnRowHdrClick(new iGRowHdrClickEventArgs(rowIndex, bounds, ModifierKeys));
		}

		internal void ProcessRowHdrDoubleClick()
		{
			if (fMouseData.IsEmpty || fMouseData.Area != iGMouseArea.RowHdr)
				return;
			OnRowHdrDoubleClick(new iGRowHdrDoubleClickEventArgs(fMouseData.RowIndex, fMouseData.CellBounds));
		}

		internal void DoRowHdrMouseLeave()
		{
			if (fRowHdrHotRowIndex < 0)
				return;
			int rowIndex = fRowHdrHotRowIndex;
			// The hot index is cleared before the event is raised, so a nested call does not raise
			// a second leave.
			fRowHdrHotRowIndex = -1;
			// The hot row may have been removed since it became hot; no leave event is raised for
			// it then.
			if (rowIndex < fRowCount)
			{
				Rectangle bounds = fMouseData.Area == iGMouseArea.RowHdr ? fMouseData.CellBounds : Rectangle.Empty;
				OnRowHdrMouseLeave(new iGRowHdrMouseEnterLeaveEventArgs(rowIndex, bounds));
			}
			if (fMouseData.Area == iGMouseArea.RowHdr)
				fMouseData = iGMouseEventsData.Empty;
			Invalidate();
		}

		#endregion

		#region Footer data

		private const int cDefaultFooterRowHeight = 19;

		internal void CreateFooterData()
		{
			fFooterRows = new iGFooterRowData[fFooterRowCount];
			for (int r = 0; r < fFooterRowCount; r++)
				fFooterRows[r] = new iGFooterRowData(cDefaultFooterRowHeight, true);
			int size = fFooterRowCount * fColCount;
			fFooterCells = new iGFooterCellData[size];
			fFooterSpanMap = new int[size];
			// Each cell starts as its own span root, at the flat index row * colCount + col.
			for (int i = 0; i < size; i++)
			{
				fFooterCells[i] = iGFooterCellData.CreateDefault();
				fFooterSpanMap[i] = i;
			}
		}

		/// <summary>Inserts empty footer cells for new columns; spans of the other cells keep pointing at their roots.</summary>
		internal void FooterOnColAdded(int colBefore, int count)
		{
			if (fFooterCells == null)
				return;
			int oldCount = fColCount - count;
			int size = fFooterRowCount * fColCount;
			iGFooterCellData[] cells = new iGFooterCellData[size];
			int[] map = new int[size];
			for (int r = 0; r < fFooterRowCount; r++)
			{
				// fColCount already counts the new columns when this runs, so the old width is
				// fColCount - count. Cells are stored flat as row * colCount + col, and so are the
				// span roots in fFooterSpanMap. Example: 2 rows, 3 columns, 2 added before column
				// 1. The new cell (1,3) comes from old (1,1) at index 4, and a root stored as 4
				// becomes 1 * 5 + 3 = 8.
				for (int c = 0; c < fColCount; c++)
				{
					int i = r * fColCount + c;
					if (c >= colBefore && c < colBefore + count)
					{
						cells[i] = iGFooterCellData.CreateDefault();
						map[i] = i;
					}
					else
					{
						int oc = c < colBefore ? c : c - count;
						int j = r * oldCount + oc;
						cells[i] = fFooterCells[j];
						int root = fFooterSpanMap[j];
						int rr = root / oldCount, rc = root % oldCount;
						map[i] = rr * fColCount + (rc < colBefore ? rc : rc + count);
					}
				}
			}
			fFooterCells = cells;
			fFooterSpanMap = map;
		}

		internal void FooterOnColRemoved(int colIndex, int count)
		{
			if (fFooterCells == null)
				return;
			int oldCount = fColCount + count;
			int size = fFooterRowCount * fColCount;
			iGFooterCellData[] cells = new iGFooterCellData[size];
			int[] map = new int[size];
			for (int r = 0; r < fFooterRowCount; r++)
			{
				// fColCount already excludes the removed columns, so the old width is fColCount +
				// count. Example: 4 columns and column 1 removed. New column 1 reads old column 2,
				// and a root at old (0,3) becomes 0 * 3 + 2 = 2.
				for (int c = 0; c < fColCount; c++)
				{
					int oc = c < colIndex ? c : c + count;
					int j = r * oldCount + oc;
					int i = r * fColCount + c;
					cells[i] = fFooterCells[j];
					int root = fFooterSpanMap[j];
					int rr = root / oldCount, rc = root % oldCount;
					if (rc >= colIndex && rc < colIndex + count)
						map[i] = i; // the root went away: the cell stands alone
					else
						map[i] = rr * fColCount + (rc < colIndex ? rc : rc - count);
				}
			}
			fFooterCells = cells;
			fFooterSpanMap = map;
		}

		internal iGFooterCellData GetFooterCellDataInternal(int rowIndex, int colIndex)
		{
			return fFooterCells[rowIndex * fColCount + colIndex];
		}

		internal iGFooterCellData GetFooterCellData(int rowIndex, int colIndex)
		{
			CheckFooterRowIndex(rowIndex);
			CheckColIndex(colIndex);
			return GetFooterCellDataInternal(rowIndex, colIndex);
		}

		internal void SetFooterCellValue(int rowIndex, int colIndex, object value)
		{
			CheckFooterRowIndex(rowIndex);
			CheckColIndex(colIndex);
			fFooterCells[rowIndex * fColCount + colIndex].Value = value;
			// The footer is redrawn only when it is shown.
			if (fRedraw && fFooterVisible)
				Invalidate();
		}

		internal void SetFooterCellStyle(int rowIndex, int colIndex, iGCellStyle value)
		{
			CheckFooterRowIndex(rowIndex);
			CheckColIndex(colIndex);
			fFooterCells[rowIndex * fColCount + colIndex].Style = value;
			if (fRedraw && fFooterVisible)
				Invalidate();
		}

		internal void SetFooterRowHeight(int rowIndex, int value, bool adjustScrollBarsIfRedraw)
		{
			CheckFooterRowIndex(rowIndex);
			CheckRowHeight(value);
			// Setting the same height skips the relayout.
			if (fFooterRows[rowIndex].Height == value)
				return;
			fFooterRows[rowIndex].Height = value;
			if (adjustScrollBarsIfRedraw)
				InvalidateGridAndAdjustScrollBarsIfRedraw();
		}

		internal void SetFooterRowCount(int value)
		{
			// Zero is allowed and removes every footer row.
			if (value < 0)
				throw new ArgumentOutOfRangeException("value");
			if (value == fFooterRowCount)
				return;
			int oldRows = fFooterRowCount;
			iGFooterRowData[] rows = new iGFooterRowData[value];
			iGFooterCellData[] cells = new iGFooterCellData[value * fColCount];
			int[] map = new int[value * fColCount];
			// The column count stays the same, so a kept cell has the same flat index in the old
			// and new arrays. A span root that lies in a row cut off here has an index of
			// map.Length or more, and its cell then stands alone. Example: 3 x 4 cut to 2 rows
			// gives map.Length 8, so a root at 9 is dropped.
			for (int r = 0; r < value; r++)
			{
				rows[r] = r < oldRows ? fFooterRows[r] : new iGFooterRowData(cDefaultFooterRowHeight, true);
				for (int c = 0; c < fColCount; c++)
				{
					int i = r * fColCount + c;
					if (r < oldRows && fFooterSpanMap[i] < map.Length)
					{
						cells[i] = fFooterCells[i];
						map[i] = fFooterSpanMap[i];
					}
					else
					{
						cells[i] = r < oldRows ? fFooterCells[i] : iGFooterCellData.CreateDefault();
						map[i] = i;
					}
				}
			}
			fFooterRows = rows;
			fFooterCells = cells;
			fFooterSpanMap = map;
			fFooterRowCount = value;
			InvalidateGridAndAdjustScrollBarsIfRedraw();
		}

		#endregion
	}
}
