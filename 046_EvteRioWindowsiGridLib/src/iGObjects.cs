using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	// Column indices inside the grid are one higher than the ones its users see: internal column 0
	// is the row text column. The objects below keep the internal index and show the public one.

	#region Patterns

	/// <summary>The parameters of a new column: its data, its header and its default cell.</summary>
	public class iGColPattern
	{
		internal iGColData fColData;
		internal iGColHdrData fColHdr;
		internal iGCellData fDefaultCell;
		private string fKey;

		public iGColPattern()
		{
			fColData.Width = 64;
			fColData.MinWidth = -1;
			fColData.MaxWidth = -1;
			fColData.Visible = true;
			fColData.AllowSizing = true;
			fColData.AllowMoving = true;
			fColData.AllowGrouping = true;
			fColData.IncludeInSelect = true;
			fColData.SortOrder = iGSortOrder.Ascending;
			fColData.SortType = iGSortType.Auto;
			fColHdr = iGColHdrData.CreateDefault();
			fDefaultCell = iGCellData.CreateDefault();
		}

		internal iGColPattern(iGrid grid) : this()
		{
		}

		internal iGColData ColData { get { return fColData; } }
		internal iGColHdrData ColHdr { get { return fColHdr; } }
		internal iGCellData DefaultCell { get { return fDefaultCell; } }

		public string Key { get { return fKey; } set { fKey = value; } }
		public object Text { get { return fColHdr.Value; } set { fColHdr.Value = value; } }
		public int ImageIndex { get { return fColHdr.ImageIndex; } set { fColHdr.ImageIndex = value; } }
		public object Tag { get { return fColData.Tag; } set { fColData.Tag = value; } }

		public int Width
		{
			get { return fColData.Width; }
			set
			{
				// The new width is checked against the current minimum and maximum before it is
				// stored.
				iGrid.CheckColWidth(value, fColData.MinWidth, fColData.MaxWidth);
				fColData.Width = value;
			}
		}

		public int MinWidth
		{
			get { return fColData.MinWidth; }
			set
			{
				// The new minimum is checked against the maximum before it is stored. The width is
				// then brought within the new bounds, so changing a limit can change Width.
				iGrid.CheckColWidthMinMaxValues(value, fColData.MaxWidth);
				fColData.MinWidth = value;
				iGrid.AdjustColWidthAfterMinMaxWidthChange(ref fColData.Width, fColData.MinWidth, fColData.MaxWidth);
			}
		}

		public int MaxWidth
		{
			get { return fColData.MaxWidth; }
			set
			{
				// Same order as MinWidth: check the pair, store, then adjust the width to the
				// bounds.
				iGrid.CheckColWidthMinMaxValues(fColData.MinWidth, value);
				fColData.MaxWidth = value;
				iGrid.AdjustColWidthAfterMinMaxWidthChange(ref fColData.Width, fColData.MinWidth, fColData.MaxWidth);
			}
		}

		public bool Visible { get { return fColData.Visible; } set { fColData.Visible = value; } }
		public bool ShowWhenGrouped { get { return fColData.ShowWhenGrouped; } set { fColData.ShowWhenGrouped = value; } }
		public bool AllowSizing { get { return fColData.AllowSizing; } set { fColData.AllowSizing = value; } }
		public bool AllowMoving { get { return fColData.AllowMoving; } set { fColData.AllowMoving = value; } }
		public bool AllowGrouping { get { return fColData.AllowGrouping; } set { fColData.AllowGrouping = value; } }
		public bool IncludeInSelect { get { return fColData.IncludeInSelect; } set { fColData.IncludeInSelect = value; } }
		public bool CustomGrouping { get { return fColData.CustomGrouping; } set { fColData.CustomGrouping = value; } }
		public iGSortOrder SortOrder { get { return fColData.SortOrder; } set { fColData.SortOrder = value; } }
		public iGSortType SortType { get { return fColData.SortType; } set { fColData.SortType = value; } }
		public iGCellStyle CellStyle { get { return fColData.CellStyle; } set { fColData.CellStyle = value; } }
		public iGColHdrStyle ColHdrStyle { get { return fColData.ColHdrStyle; } set { fColData.ColHdrStyle = value; } }
		public object DefaultCellValue { get { return fDefaultCell.Value; } set { fDefaultCell.Value = value; } }
		public int DefaultCellImageIndex { get { return fDefaultCell.ImageIndex; } set { fDefaultCell.ImageIndex = value; } }
	}

	/// <summary>The default column of the grid as the designer shows it.</summary>
	public class iGDesignTimeDefaultColPattern : iGColPattern
	{
		internal iGDesignTimeDefaultColPattern(iGrid grid) : base(grid)
		{
		}
	}

	/// <summary>The parameters of a new row.</summary>
	public class iGRowPattern
	{
		internal iGRowData fRowData;

		public iGRowPattern()
		{
			fRowData.Height = 18;
			fRowData.NormalCellHeight = 18;
			fRowData.Visible = true;
			fRowData.VisibleParentExpanded = true;
			fRowData.Expanded = true;
			fRowData.Sortable = true;
			fRowData.Selectable = true;
			fRowData.TreeButton = iGTreeButtonState.Absent;
			fRowData.Type = iGRowType.Normal;
		}

		public int Height
		{
			get { return fRowData.Height; }
			set
			{
				iGrid.CheckRowHeight(value);
				fRowData.Height = value;
			}
		}

		public int NormalCellHeight { get { return fRowData.NormalCellHeight; } set { fRowData.NormalCellHeight = value; } }
		public bool Visible { get { return fRowData.Visible; } set { fRowData.Visible = value; } }
		public bool VisibleParentExpanded { get { return fRowData.VisibleParentExpanded; } set { fRowData.VisibleParentExpanded = value; } }
		public bool Expanded { get { return fRowData.Expanded; } set { fRowData.Expanded = value; } }

		public int Level
		{
			get { return fRowData.Level; }
			set
			{
				iGrid.CheckRowLevel(value);
				fRowData.Level = value;
			}
		}

		public bool Sortable { get { return fRowData.Sortable; } set { fRowData.Sortable = value; } }
		public bool Selectable { get { return fRowData.Selectable; } set { fRowData.Selectable = value; } }
		public iGTreeButtonState TreeButton { get { return fRowData.TreeButton; } set { fRowData.TreeButton = value; } }
		public iGRowType Type { get { return fRowData.Type; } set { fRowData.Type = value; } }
		public iGCellStyle CellStyle { get { return fRowData.CellStyle; } set { fRowData.CellStyle = value; } }
		public string Key { get { return fRowData.Key; } set { fRowData.Key = value; } }
		public object Tag { get { return fRowData.Tag; } set { fRowData.Tag = value; } }
	}

	/// <summary>The default row of the grid as the designer shows it.</summary>
	public class iGDesignTimeDefaultRowPattern : iGRowPattern
	{
		internal iGDesignTimeDefaultRowPattern(iGrid grid)
		{
			// The base constructor's defaults are set first, then replaced by the grid's default
			// row data.
			fRowData = grid.fDefaultRow.fRowData;
		}
	}

	/// <summary>The parameters of a cell.</summary>
	public class iGCellPattern
	{
		internal iGCellData fData = iGCellData.CreateDefault();

		public object Value { get { return fData.Value; } set { fData.Value = value; } }
		public object AuxValue { get { return fData.AuxValue; } set { fData.AuxValue = value; } }
		public int ImageIndex { get { return fData.ImageIndex; } set { fData.ImageIndex = value; } }
		public iGCellStyle Style { get { return fData.Style; } set { fData.Style = value; } }
		public object Tag { get { return fData.Tag; } set { fData.Tag = value; } }
	}

	/// <summary>The parameters of a new header row.</summary>
	public class iGHdrRowPattern
	{
		internal iGHdrRowData fData = new iGHdrRowData(19, true);

		public int Height { get { return fData.Height; } set { fData.Height = value; } }
		public bool Visible { get { return fData.Visible; } set { fData.Visible = value; } }
		public object Tag { get { return fData.Tag; } set { fData.Tag = value; } }
	}

	#endregion

	#region iGCell

	/// <summary>A cell of the grid.</summary>
	public class iGCell
	{
		private readonly iGrid fGrid;
		private readonly int fRowIndex;
		private readonly int fColIndex; // internal index

		internal iGCell(iGrid grid, int rowIndex, int colIndex)
		{
			fGrid = grid;
			fRowIndex = rowIndex;
			fColIndex = colIndex;
		}

		public iGrid Grid { get { return fGrid; } }
		public int RowIndex { get { return fRowIndex; } }
		/// <summary>
		/// fColIndex is internal; the public index is one lower, so the row text cell (internal 0)
		/// reports ColIndex -1.
		/// </summary>
		public int ColIndex { get { return fColIndex - 1; } }
		public iGRow Row { get { return new iGRow(fGrid, fRowIndex); } }
		public iGCol Col { get { return new iGCol(fGrid, fColIndex); } }

		/// <summary>
		/// A handle keeps only indices, and every property reads back through the grid. It follows
		/// whatever sits at that index, not the cell that was there when the handle was made.
		/// </summary>
		private iGCellData Data { get { return fGrid.GetCellData(fRowIndex, fColIndex); } }

		public object Value
		{
			get { return Data.Value; }
			set { fGrid.SetCellValueAndInvalidateGrid(fRowIndex, fColIndex, value, true, true, true); }
		}

		public object AuxValue
		{
			get { return Data.AuxValue; }
			set { fGrid.SetCellAuxValueAndInvalidateGrid(fRowIndex, fColIndex, value); }
		}

		public int ImageIndex
		{
			get { return Data.ImageIndex; }
			set { fGrid.SetCellImageIndexAndInvalidateGrid(fRowIndex, fColIndex, value); }
		}

		public object Tag
		{
			get { return Data.Tag; }
			set { fGrid.SetCellTag(fRowIndex, fColIndex, value); }
		}

		/// <summary>The text the cell shows: its value formatted by its style.</summary>
		public string Text
		{
			get { return fGrid.GetCellText(fRowIndex, fColIndex); }
		}

		public iGCellStyle Style
		{
			get { return Data.Style; }
			set { fGrid.SetCellStyleInternal(fRowIndex, fColIndex, value); }
		}

		/// <summary>The style properties set for this cell alone; the style is created on first use.</summary>
		private iGCellStyle OwnStyle
		{
			get
			{
				iGCellStyle s = Data.Style;
				if (s == null)
				{
					s = new iGCellStyle();
					fGrid.SetCellStyleInternal(fRowIndex, fColIndex, s);
				}
				return s;
			}
		}

		/// <summary>
		/// Only the cell's own style is read. Without it the getters below return NotSet,
		/// Color.Empty or null, not any value from the row or column.
		/// </summary>
		private iGCellStyle EffectiveStyleOrNull { get { return Data.Style; } }

		public iGCellType Type
		{
			get { iGCellStyle s = EffectiveStyleOrNull; return s == null ? iGCellType.NotSet : s.Type; }
			set { OwnStyle.Type = value; fGrid.InvalidateCell(fRowIndex, fColIndex); }
		}

		public iGCellTypeFlags TypeFlags
		{
			get { iGCellStyle s = EffectiveStyleOrNull; return s == null ? iGCellTypeFlags.NotSet : s.TypeFlags; }
			set { OwnStyle.TypeFlags = value; fGrid.InvalidateCell(fRowIndex, fColIndex); }
		}

		public IiGDropDownControl DropDownControl
		{
			get { iGCellStyle s = EffectiveStyleOrNull; return s == null ? null : s.DropDownControl; }
			set { OwnStyle.DropDownControl = value; fGrid.InvalidateCell(fRowIndex, fColIndex); }
		}

		public iGBool Enabled
		{
			get { iGCellStyle s = EffectiveStyleOrNull; return s == null ? iGBool.NotSet : s.Enabled; }
			set { OwnStyle.Enabled = value; fGrid.InvalidateCell(fRowIndex, fColIndex); }
		}

		public iGBool ReadOnly
		{
			get { iGCellStyle s = EffectiveStyleOrNull; return s == null ? iGBool.NotSet : s.ReadOnly; }
			set { OwnStyle.ReadOnly = value; fGrid.InvalidateCell(fRowIndex, fColIndex); }
		}

		public iGBool Selectable
		{
			get { iGCellStyle s = EffectiveStyleOrNull; return s == null ? iGBool.NotSet : s.Selectable; }
			set { OwnStyle.Selectable = value; }
		}

		public iGBool SingleClickEdit
		{
			get { iGCellStyle s = EffectiveStyleOrNull; return s == null ? iGBool.NotSet : s.SingleClickEdit; }
			set { OwnStyle.SingleClickEdit = value; }
		}

		public string FormatString
		{
			get { iGCellStyle s = EffectiveStyleOrNull; return s == null ? null : s.FormatString; }
			set { OwnStyle.FormatString = value; fGrid.InvalidateCell(fRowIndex, fColIndex); }
		}

		public Color BackColor
		{
			get { iGCellStyle s = EffectiveStyleOrNull; return s == null ? Color.Empty : s.BackColor; }
			set { OwnStyle.BackColor = value; fGrid.InvalidateCell(fRowIndex, fColIndex); }
		}

		public Color ForeColor
		{
			get { iGCellStyle s = EffectiveStyleOrNull; return s == null ? Color.Empty : s.ForeColor; }
			set { OwnStyle.ForeColor = value; fGrid.InvalidateCell(fRowIndex, fColIndex); }
		}

		public Font Font
		{
			get { iGCellStyle s = EffectiveStyleOrNull; return s == null ? null : s.Font; }
			set { OwnStyle.Font = value; fGrid.InvalidateCell(fRowIndex, fColIndex); }
		}

		public iGContentAlignment TextAlign
		{
			get { iGCellStyle s = EffectiveStyleOrNull; return s == null ? iGContentAlignment.NotSet : s.TextAlign; }
			set { OwnStyle.TextAlign = value; fGrid.InvalidateCell(fRowIndex, fColIndex); }
		}

		public iGContentAlignment ImageAlign
		{
			get { iGCellStyle s = EffectiveStyleOrNull; return s == null ? iGContentAlignment.NotSet : s.ImageAlign; }
			set { OwnStyle.ImageAlign = value; fGrid.InvalidateCell(fRowIndex, fColIndex); }
		}

		public ImageList ImageList
		{
			get { iGCellStyle s = EffectiveStyleOrNull; return s == null ? null : s.ImageList; }
			set { OwnStyle.ImageList = value; fGrid.InvalidateCell(fRowIndex, fColIndex); }
		}

		public Type ValueType
		{
			get { iGCellStyle s = EffectiveStyleOrNull; return s == null ? null : s.ValueType; }
			set { OwnStyle.ValueType = value; }
		}

		public int SpanCols
		{
			get { return Data.SpanCols; }
			set { fGrid.Span__PropertySpanColsSet(fRowIndex, fColIndex, value); }
		}

		public int SpanRows
		{
			get { return Data.SpanRows; }
			set { fGrid.Span__PropertySpanRowsSet(fRowIndex, fColIndex, value); }
		}

		public bool Selected
		{
			get { return fGrid.GetCellSelected(fRowIndex, fColIndex); }
			set { fGrid.SetCellSelectedAndInvalidateGrid(fRowIndex, fColIndex, value); }
		}

		public bool Visible
		{
			// A cell counts as visible only when both its row and its column are visible.
			get { return fGrid.IsRowVisibleInternal(fRowIndex) && fGrid.fColDatas[fColIndex].Visible; }
		}

		public Rectangle Bounds
		{
			// GetCellBounds takes the column's display order, not its index.
			get { return fGrid.GetCellBounds(fRowIndex, fGrid.GetColOrder(fColIndex), false); }
		}

		public void EnsureVisible()
		{
			fGrid.EnsureVisibleInternal(fRowIndex, fColIndex);
		}

		public override bool Equals(object obj)
		{
			iGCell c = obj as iGCell;
			return c != null && c.fGrid == fGrid && c.fRowIndex == fRowIndex && c.fColIndex == fColIndex;
		}

		public override int GetHashCode()
		{
			// The grid is not part of the hash, so equal indices in two grids collide, and Equals
			// tells them apart. Row 1, internal column 2 gives 397 ^ 2 = 399; the multiply wraps
			// silently on overflow in the default unchecked context.
			return fRowIndex * 397 ^ fColIndex;
		}
	}

	#endregion

	#region iGRow

	/// <summary>A row of the grid.</summary>
	public class iGRow
	{
		private readonly iGrid fGrid;
		private readonly int fIndex;

		internal iGRow(iGrid grid, int index)
		{
			fGrid = grid;
			fIndex = index;
		}

		public iGrid Grid { get { return fGrid; } }
		public int Index { get { return fIndex; } }

		private iGRowData Data { get { return fGrid.GetRowData(fIndex); } }

		/// <summary>The cells of this row, by column index or key.</summary>
		public iGRowCellCollection Cells { get { return new iGRowCellCollection(fGrid, fIndex); } }

		/// <summary>The cell that shows the row text.</summary>
		public iGCell RowTextCell { get { return new iGCell(fGrid, fIndex, 0); } }

		public iGCell this[int colIndex] { get { return Cells[colIndex]; } }
		public iGCell this[string colKey] { get { return Cells[colKey]; } }

		public string Key
		{
			get { return Data.Key; }
			set { fGrid.SetRowKey(fIndex, value, true); }
		}

		public object Tag
		{
			get { return Data.Tag; }
			set { fGrid.SetRowTag(fIndex, value); }
		}

		public int Height
		{
			get { return Data.Height; }
			set { fGrid.SetRowHeight(fIndex, value); }
		}

		public int NormalCellHeight
		{
			get { return Data.NormalCellHeight; }
			set
			{
				// The row data is changed on a local and handed back through the grid, rather than
				// left on the value Data returned.
				iGRowData d = Data;
				d.NormalCellHeight = value;
				fGrid.SetRowDataNoVisibleHeightTypeSortableChange(fIndex, d);
			}
		}

		public bool Visible
		{
			get { return Data.Visible; }
			set
			{
				// the program's own setting: the row is no longer one the search hid
				iGRowData d = Data;
				d.HiddenBySearch = false;
				fGrid.SetRowDataNoVisibleHeightTypeSortableChange(fIndex, d);
				fGrid.SetRowVisible(fIndex, value);
			}
		}

		public bool VisibleParentExpanded { get { return Data.VisibleParentExpanded; } }

		public bool Expanded
		{
			get { return Data.Expanded; }
			set { fGrid.ExpandCollapseRow(fIndex, value, true); }
		}

		public int Level
		{
			get { return Data.Level; }
			set { fGrid.SetRowLevel(fIndex, value); }
		}

		public bool Sortable
		{
			get { return Data.Sortable; }
			set { fGrid.SetRowSortable(fIndex, value); }
		}

		public bool Selectable
		{
			get { return Data.Selectable; }
			set { fGrid.SetRowSelectable(fIndex, value); }
		}

		public iGTreeButtonState TreeButton
		{
			get { return Data.TreeButton; }
			set { fGrid.SetRowTreeButton(fIndex, value); }
		}

		public iGRowType Type
		{
			get { return Data.Type; }
			set { fGrid.SetRowType(fIndex, value); }
		}

		/// <summary>The cell style of the row. When none is set and the grid creates row styles dynamically,
		/// reading this property creates one.</summary>
		public iGCellStyle CellStyle
		{
			get
			{
				iGCellStyle s = Data.CellStyle;
				// When the grid does not create row styles dynamically, this returns null for a
				// row with no style of its own.
				if (s == null && fGrid.fCreateRowCellStyleDynamically)
				{
					s = new iGCellStyle();
					fGrid.SetRowCellStyleInternal(fIndex, s);
				}
				return s;
			}
			set { fGrid.SetRowCellStyle(fIndex, value); }
		}

		public bool Selected
		{
			get { return fGrid.GetRowSelected(fIndex); }
			set { fGrid.SetRowSelected(fIndex, value); }
		}

		/// <summary>The top of the row in the grid's client area, when the row is visible.</summary>
		public int Y
		{
			get { return fGrid.GetRowY(fIndex); }
		}

		public iGRow Parent
		{
			get { return fGrid.GetParentRow(fIndex); }
		}

		public int TreeButtonIndent
		{
			get { return fGrid.TreeButtonIndent; }
		}

		public void EnsureVisible()
		{
			fGrid.EnsureVisibleInternal(fIndex, -1);
		}

		public void AutoHeight()
		{
			fGrid.AutoHeightRow(fIndex);
		}

		public override bool Equals(object obj)
		{
			iGRow r = obj as iGRow;
			return r != null && r.fGrid == fGrid && r.fIndex == fIndex;
		}

		public override int GetHashCode()
		{
			// Rows of different grids with the same index share a hash; Equals also compares the
			// grid.
			return fIndex;
		}
	}

	#endregion

	#region iGCol

	/// <summary>A column of the grid.</summary>
	public class iGCol
	{
		private readonly iGrid fGrid;
		private readonly int fIndex; // internal index

		internal iGCol(iGrid grid, int index)
		{
			fGrid = grid;
			fIndex = index;
		}

		public iGrid Grid { get { return fGrid; } }
		public int Index { get { return fIndex - 1; } }
		/// <summary>
		/// Display order is also shifted by one; the first order slot belongs to the row text
		/// column, which ApplyOrder in the layout keeps in place.
		/// </summary>
		public int Order { get { return fGrid.GetColOrder(fIndex) - 1; } }

		private iGColData Data { get { return fGrid.GetColData(fIndex); } }

		public string Key
		{
			get { return fGrid.GetColKey(fIndex); }
			set { fGrid.SetColKey(fIndex, value); }
		}

		/// <summary>The text of the column's header (its cell in the bottom header row).</summary>
		public object Text
		{
			get { return ColHdr.Value; }
			set { ColHdr.Value = value; }
		}

		/// <summary>
		/// The column's header cell is the one in the last (bottom) header row.
		/// </summary>
		public iGColHdr ColHdr { get { return new iGColHdr(fGrid, fGrid.fHeaderRowCount - 1, fIndex); } }

		public object Tag
		{
			get { return Data.Tag; }
			set { fGrid.fColDatas[fIndex].Tag = value; }
		}

		public int Width
		{
			get { return Data.Width; }
			set { fGrid.SetColWidth(fIndex, value); }
		}

		public int MinWidth
		{
			get { return Data.MinWidth; }
			set { fGrid.SetColMinMaxWidth(fIndex, value, Data.MaxWidth); }
		}

		public int MaxWidth
		{
			get { return Data.MaxWidth; }
			set { fGrid.SetColMinMaxWidth(fIndex, Data.MinWidth, value); }
		}

		public bool Visible
		{
			get { return Data.Visible; }
			set { fGrid.SetColVisible(fIndex, value); }
		}

		/// <summary>
		/// These store straight into the grid's column array with no repaint. ShowWhenGrouped,
		/// IncludeInSelect and the two styles below also call
		/// InvalidateGridAndAdjustScrollBarsIfRedraw.
		/// </summary>
		public bool AllowSizing { get { return Data.AllowSizing; } set { fGrid.fColDatas[fIndex].AllowSizing = value; } }
		public bool AllowMoving { get { return Data.AllowMoving; } set { fGrid.fColDatas[fIndex].AllowMoving = value; } }
		public bool AllowGrouping { get { return Data.AllowGrouping; } set { fGrid.fColDatas[fIndex].AllowGrouping = value; } }
		public bool ShowWhenGrouped { get { return Data.ShowWhenGrouped; } set { fGrid.fColDatas[fIndex].ShowWhenGrouped = value; fGrid.InvalidateGridAndAdjustScrollBarsIfRedraw(); } }
		public bool CustomGrouping { get { return Data.CustomGrouping; } set { fGrid.fColDatas[fIndex].CustomGrouping = value; } }

		public bool IncludeInSelect
		{
			get { return Data.IncludeInSelect; }
			set { fGrid.fColDatas[fIndex].IncludeInSelect = value; fGrid.InvalidateGridAndAdjustScrollBarsIfRedraw(); }
		}

		public iGSortOrder SortOrder { get { return Data.SortOrder; } set { fGrid.fColDatas[fIndex].SortOrder = value; } }
		public iGSortType SortType { get { return Data.SortType; } set { fGrid.fColDatas[fIndex].SortType = value; } }

		public iGCellStyle CellStyle
		{
			get { return Data.CellStyle; }
			set { fGrid.fColDatas[fIndex].CellStyle = value; fGrid.InvalidateGridAndAdjustScrollBarsIfRedraw(); }
		}

		public iGColHdrStyle ColHdrStyle
		{
			get { return Data.ColHdrStyle; }
			set { fGrid.fColDatas[fIndex].ColHdrStyle = value; fGrid.InvalidateGridAndAdjustScrollBarsIfRedraw(); }
		}

		public object DefaultCellValue
		{
			get { return fGrid.GetDefaultCell(fIndex).Value; }
			set { fGrid.SetDefaultCellValue(fIndex, value); }
		}

		public int DefaultCellImageIndex
		{
			get { return fGrid.GetDefaultCell(fIndex).ImageIndex; }
			set { fGrid.SetDefaultCellImageIndex(fIndex, value); }
		}

		/// <summary>The cells of this column, by row index or key.</summary>
		public iGCell this[int rowIndex] { get { return fGrid.Cells[rowIndex, fIndex - 1]; } }

		public void AutoWidth()
		{
			// Measures every row, 0 up to fRowCount.
			fGrid.AutoWidthCol(fIndex, false, 0, fGrid.fRowCount, true);
		}

		public void EnsureVisible()
		{
			// With no rows there is nothing to scroll to. Otherwise the current cell's row is
			// used, or row 0 when there is no current cell.
			if (fGrid.fRowCount > 0)
				fGrid.EnsureVisibleInternal(fGrid.fCurCell.IsEmpty ? 0 : fGrid.fCurCell.RowIndex, fIndex);
		}

		public override bool Equals(object obj)
		{
			iGCol c = obj as iGCol;
			return c != null && c.fGrid == fGrid && c.fIndex == fIndex;
		}

		public override int GetHashCode()
		{
			return fIndex;
		}
	}

	#endregion

	#region iGColHdr

	/// <summary>A cell of the column header.</summary>
	public class iGColHdr
	{
		private readonly iGrid fGrid;
		private readonly int fRowIndex;
		private readonly int fColIndex; // internal index

		internal iGColHdr(iGrid grid, int rowIndex, int colIndex)
		{
			fGrid = grid;
			fRowIndex = rowIndex;
			fColIndex = colIndex;
		}

		public int RowIndex { get { return fRowIndex; } }
		public int ColIndex { get { return fColIndex - 1; } }
		public iGCol Col { get { return new iGCol(fGrid, fColIndex); } }

		private iGColHdrData Data { get { return fGrid.GetColHdrData(fRowIndex, fColIndex); } }

		public object Value
		{
			get { return Data.Value; }
			set { fGrid.SetColHdrValueAndInvalidateGrid(fRowIndex, fColIndex, value); }
		}

		public object Text { get { return Value; } set { Value = value; } }

		public int ImageIndex
		{
			get { return Data.ImageIndex; }
			set { fGrid.SetColHdrImageIndexAndInvalidateGrid(fRowIndex, fColIndex, value); }
		}

		public iGColHdrStyle Style
		{
			get { return Data.Style; }
			set { fGrid.SetColHdrStyle(fRowIndex, fColIndex, value); }
		}

		public object Tag
		{
			get { return Data.Tag; }
			set
			{
				// The header data is read, changed and passed back through
				// SetColHdrDataAndInvalidateGrid, not changed in place.
				iGColHdrData d = Data;
				d.Tag = value;
				fGrid.SetColHdrDataAndInvalidateGrid(fRowIndex, fColIndex, d);
			}
		}
	}

	#endregion

	#region iGFooterCell

	/// <summary>A cell of the footer.</summary>
	public class iGFooterCell
	{
		private readonly iGrid fGrid;
		private readonly int fRowIndex;
		private readonly int fColIndex; // internal index

		internal iGFooterCell(iGrid grid, int rowIndex, int colIndex)
		{
			fGrid = grid;
			fRowIndex = rowIndex;
			fColIndex = colIndex;
		}

		public int RowIndex { get { return fRowIndex; } }
		public int ColIndex { get { return fColIndex - 1; } }

		public object Value
		{
			get { return fGrid.GetFooterCellData(fRowIndex, fColIndex).Value; }
			set { fGrid.SetFooterCellValue(fRowIndex, fColIndex, value); }
		}

		public iGCellStyle Style
		{
			get { return fGrid.GetFooterCellData(fRowIndex, fColIndex).Style; }
			set { fGrid.SetFooterCellStyle(fRowIndex, fColIndex, value); }
		}
	}

	#endregion

	#region iGHdrRow / iGFooterRow

	/// <summary>A row of the column header.</summary>
	public class iGHdrRow
	{
		private readonly iGrid fGrid;
		private readonly int fIndex;

		internal iGHdrRow(iGrid grid, int index)
		{
			fGrid = grid;
			fIndex = index;
		}

		public int Index { get { return fIndex; } }

		public int Height
		{
			get { return fGrid.GetHeaderRow(fIndex).Height; }
			set { fGrid.SetHeaderRowHeight(fIndex, value, true); }
		}

		public bool Visible
		{
			get { return fGrid.GetHeaderRow(fIndex).Visible; }
			set { fGrid.SetHeaderRowVisible(fIndex, value); }
		}
	}

	/// <summary>A row of the footer.</summary>
	public class iGFooterRow
	{
		private readonly iGrid fGrid;
		private readonly int fIndex;

		internal iGFooterRow(iGrid grid, int index)
		{
			fGrid = grid;
			fIndex = index;
		}

		public int Index { get { return fIndex; } }

		public int Height
		{
			get { return fGrid.fFooterRows[fIndex].Height; }
			set { fGrid.SetFooterRowHeight(fIndex, value, true); }
		}

		public bool Visible
		{
			get { return fGrid.fFooterRows[fIndex].Visible; }
			set
			{
				// Visibility is stored directly in the footer row array and followed by a repaint.
				// Height goes through SetFooterRowHeight instead.
				fGrid.fFooterRows[fIndex].Visible = value;
				fGrid.InvalidateGridAndAdjustScrollBarsIfRedraw();
			}
		}
	}

	#endregion
}
