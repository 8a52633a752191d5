// Stands in for the suite's grid rows, cells and selection as the program's ManageUsers reads them.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A row of the grid: its cells by column key.
	/// </summary>
	public class UltraGridRow
	{
		private readonly UltraGrid grid;
		private readonly DataGridViewRow gridRow;
		private readonly CellsCollection cells;

		internal UltraGridRow(UltraGrid grid, DataGridViewRow gridRow)
		{
			this.grid = grid;
			this.gridRow = gridRow;
			this.cells = new CellsCollection(this);
		}

		internal UltraGrid Grid
		{
			get { return this.grid; }
		}

		internal DataGridViewRow GridRow
		{
			get { return this.gridRow; }
		}

		public CellsCollection Cells
		{
			get { return this.cells; }
		}

		/// <summary>The row's position among the grid's rows.</summary>
		public int Index
		{
			get { return this.gridRow.Index; }
		}

		/// <summary>True for the grid's row for adding a new record.</summary>
		public bool IsAddRow
		{
			get { return this.gridRow.IsNewRow; }
		}

		/// <summary>Commits the row's pending edits to the data source; false when there was nothing to commit.</summary>
		public bool Update()
		{
			if (!this.grid.IsCurrentRowDirty || this.grid.CurrentRow != this.gridRow)
				return false;
			return this.grid.EndEdit();
		}
	}

	public class UltraGridCell
	{
		private readonly UltraGridRow row;
		private readonly DataGridViewCell gridCell;

		internal UltraGridCell(UltraGridRow row, DataGridViewCell gridCell)
		{
			this.row = row;
			this.gridCell = gridCell;
		}

		/// <summary>The row the cell is in.</summary>
		public UltraGridRow Row
		{
			get { return this.row; }
		}

		public object Value
		{
			get { return this.gridCell.Value; }
			set { this.gridCell.Value = value; }
		}
	}

	public class CellsCollection
	{
		private readonly UltraGridRow row;

		internal CellsCollection(UltraGridRow row)
		{
			this.row = row;
		}

		public UltraGridCell this[string key]
		{
			get
			{
				DataGridViewColumn column = this.row.Grid.FindGridColumn(key);
				if (column == null)
					throw new ArgumentException("No column with the key '" + key + "'.", "key");
				return new UltraGridCell(this.row, this.row.GridRow.Cells[column.Index]);
			}
		}
	}

	/// <summary>
	/// The rows of the grid's first band.
	/// </summary>
	public class RowsCollection
	{
		private readonly UltraGrid grid;

		internal RowsCollection(UltraGrid grid)
		{
			this.grid = grid;
		}

		public int Count
		{
			get
			{
				int count = 0;
				foreach (DataGridViewRow row in this.grid.DataRows)
					count++;
				return count;
			}
		}

		public UltraGridRow this[int index]
		{
			get
			{
				foreach (DataGridViewRow row in this.grid.DataRows)
					if (index-- == 0)
						return new UltraGridRow(this.grid, row);
				throw new ArgumentOutOfRangeException("index");
			}
		}
	}

	/// <summary>
	/// The selected objects of the grid.
	/// </summary>
	public class Selected
	{
		private readonly SelectedRowsCollection rows;

		internal Selected(UltraGrid grid)
		{
			this.rows = new SelectedRowsCollection(grid);
		}

		public SelectedRowsCollection Rows
		{
			get { return this.rows; }
		}
	}

	public class SelectedRowsCollection
	{
		private readonly UltraGrid grid;

		internal SelectedRowsCollection(UltraGrid grid)
		{
			this.grid = grid;
		}

		public int Count
		{
			get { return this.grid.SelectedRows.Count; }
		}

		/// <summary>
		/// Selects the row (only it, when the grid selects one row at a time).
		/// </summary>
		public void Add(UltraGridRow row)
		{
			if (!this.grid.MultiSelect)
				this.grid.ClearSelection();
			row.GridRow.Selected = true;
		}
	}
}
