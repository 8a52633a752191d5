using System;
using System.Collections;
using System.Collections.Generic;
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

		public int Index
		{
			get { return this.gridRow.Index; }
		}

		/// <summary>
		/// The object of the data source that the row shows.
		/// </summary>
		public object ListObject
		{
			get { return this.gridRow.DataBoundItem; }
		}

		public CellsCollection Cells
		{
			get { return this.cells; }
		}

		public override bool Equals(object obj)
		{
			UltraGridRow other = obj as UltraGridRow;
			return other != null && other.gridRow == this.gridRow;
		}

		public override int GetHashCode()
		{
			return this.gridRow.GetHashCode();
		}
	}

	public class UltraGridCell
	{
		private readonly DataGridViewCell gridCell;

		internal UltraGridCell(DataGridViewCell gridCell)
		{
			this.gridCell = gridCell;
		}

		public object Value
		{
			get { return this.gridCell.Value; }
			set { this.gridCell.Value = value; }
		}

		public string Text
		{
			get { return Convert.ToString(this.gridCell.FormattedValue); }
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
				return new UltraGridCell(this.row.GridRow.Cells[column.Index]);
			}
		}

		public UltraGridCell this[int index]
		{
			get { return new UltraGridCell(this.row.GridRow.Cells[index]); }
		}
	}

	/// <summary>
	/// The rows of the grid's first band.
	/// </summary>
	public class RowsCollection : IEnumerable<UltraGridRow>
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

		public IEnumerator<UltraGridRow> GetEnumerator()
		{
			foreach (DataGridViewRow row in this.grid.DataRows)
				yield return new UltraGridRow(this.grid, row);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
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

	public class SelectedRowsCollection : IEnumerable<UltraGridRow>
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

		public UltraGridRow this[int index]
		{
			get { return new UltraGridRow(this.grid, this.grid.SelectedRows[index]); }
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

		public void Clear()
		{
			this.grid.ClearSelection();
		}

		public IEnumerator<UltraGridRow> GetEnumerator()
		{
			foreach (DataGridViewRow row in this.grid.SelectedRows)
				yield return new UltraGridRow(this.grid, row);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}
}
