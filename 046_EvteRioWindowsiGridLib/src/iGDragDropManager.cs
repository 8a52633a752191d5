using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("iGridLib.Tests")]

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// Lets the user drag rows within a grid and between the grids it manages: a drag started on
	/// a cell carries the selected rows (or the row of the cell); dropping them moves or copies
	/// them to the row under the pointer (or to the end of the grid).
	/// </summary>
	[ToolboxItem(true)]
	public class iGDragDropManager : Component
	{
		private bool fAllowMove = true;
		private bool fAllowCopy = true;
		private bool fAllowInsert = true;
		private bool fAllowMoveWithinOneGrid;
		private readonly List<iGrid> fSources = new List<iGrid>();
		private readonly List<iGrid> fTargets = new List<iGrid>();

		public iGDragDropManager()
		{
		}

		public iGDragDropManager(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		/// <summary>
		/// Gets or sets whether dropped rows can be moved (taken from their grid).
		/// </summary>
		[DefaultValue(true)]
		public bool AllowMove
		{
			get { return fAllowMove; }
			set { fAllowMove = value; }
		}

		/// <summary>
		/// Gets or sets whether dropped rows can be copied (with Ctrl held, or when moving is not
		/// allowed).
		/// </summary>
		[DefaultValue(true)]
		public bool AllowCopy
		{
			get { return fAllowCopy; }
			set { fAllowCopy = value; }
		}

		/// <summary>
		/// Gets or sets whether rows are inserted at the row under the pointer; otherwise they are
		/// added at the end of the grid.
		/// </summary>
		[DefaultValue(true)]
		public bool AllowInsert
		{
			get { return fAllowInsert; }
			set { fAllowInsert = value; }
		}

		/// <summary>
		/// Gets or sets whether rows can be moved to another place of their own grid.
		/// </summary>
		[DefaultValue(false)]
		public bool AllowMoveWithinOneGrid
		{
			get { return fAllowMoveWithinOneGrid; }
			set { fAllowMoveWithinOneGrid = value; }
		}

		/// <summary>
		/// Manages a grid: as a drag source its rows can be dragged, as a drop target rows can be
		/// dropped on it.
		/// </summary>
		public void Manage(iGrid grid, bool dragSource, bool dropTarget)
		{
			if (grid == null)
				throw new ArgumentNullException("grid");
			if (dragSource && !fSources.Contains(grid))
			{
				fSources.Add(grid);
				grid.StartDragCell += Grid_StartDragCell;
			}
			if (dropTarget && !fTargets.Contains(grid))
			{
				fTargets.Add(grid);
				grid.AllowDrop = true;
				grid.DragOver += Grid_DragOver;
				grid.DragDrop += Grid_DragDrop;
			}
		}

		/// <summary>
		/// Stops managing the grid.
		/// </summary>
		public void Unmanage(iGrid grid)
		{
			if (fSources.Remove(grid))
				grid.StartDragCell -= Grid_StartDragCell;
			if (fTargets.Remove(grid))
			{
				grid.DragOver -= Grid_DragOver;
				grid.DragDrop -= Grid_DragDrop;
			}
		}

		/// <summary>
		/// The rows being dragged and the grid they come from.
		/// </summary>
		internal class DragData
		{
			public iGrid Source;
			public int[] Rows;
		}

		void Grid_StartDragCell(object sender, iGStartDragCellEventArgs e)
		{
			iGrid grid = (iGrid)sender;
			if (e.Button != MouseButtons.Left || grid.IsEditing)
				return;
			DragData data = new DragData();
			data.Source = grid;
			data.Rows = GetDraggedRows(grid, e.RowIndex);
			if (data.Rows.Length == 0)
				return;
			DragDropEffects effects = DragDropEffects.None;
			if (fAllowMove)
				effects |= DragDropEffects.Move;
			if (fAllowCopy)
				effects |= DragDropEffects.Copy;
			if (effects == DragDropEffects.None)
				return;
			grid.DoDragDrop(new DataObject(typeof(DragData).FullName, data), effects);
		}

		/// <summary>
		/// The selected rows when the pressed row is one of them, else the pressed row alone, in
		/// their order in the grid.
		/// </summary>
		static int[] GetDraggedRows(iGrid grid, int rowIndex)
		{
			List<int> rows = new List<int>();
			bool pressedSelected = false;
			foreach (iGRow row in grid.SelectedRows)
			{
				rows.Add(row.Index);
				if (row.Index == rowIndex)
					pressedSelected = true;
			}
			if (!pressedSelected)
			{
				rows.Clear();
				if (rowIndex >= 0 && rowIndex < grid.Rows.Count)
					rows.Add(rowIndex);
			}
			rows.Sort();
			return rows.ToArray();
		}

		static DragData GetData(DragEventArgs e)
		{
			if (e.Data == null || !e.Data.GetDataPresent(typeof(DragData).FullName))
				return null;
			return e.Data.GetData(typeof(DragData).FullName) as DragData;
		}

		/// <summary>
		/// The effect of a drop: a copy when Ctrl is held (or moving is not allowed), else a
		/// move; a move within the source grid needs AllowMoveWithinOneGrid.
		/// </summary>
		internal DragDropEffects GetDropEffect(iGrid source, iGrid target, bool controlKey, DragDropEffects allowed)
		{
			if (source == null || !fTargets.Contains(target))
				return DragDropEffects.None;
			bool copy = fAllowCopy && (allowed & DragDropEffects.Copy) != 0 && (controlKey || !fAllowMove);
			if (copy)
				return DragDropEffects.Copy;
			if (fAllowMove && (allowed & DragDropEffects.Move) != 0 && (source != target || fAllowMoveWithinOneGrid))
				return DragDropEffects.Move;
			return DragDropEffects.None;
		}

		void Grid_DragOver(object sender, DragEventArgs e)
		{
			DragData data = GetData(e);
			if (data == null)
				return;
			iGrid target = (iGrid)sender;
			e.Effect = GetDropEffect(data.Source, target, (e.KeyState & 8) != 0, e.AllowedEffect);
			if (e.Effect != DragDropEffects.None)
				target.DragDropAutoScroll(target.PointToClient(new Point(e.X, e.Y)));
		}

		void Grid_DragDrop(object sender, DragEventArgs e)
		{
			DragData data = GetData(e);
			if (data == null)
				return;
			iGrid target = (iGrid)sender;
			DragDropEffects effect = GetDropEffect(data.Source, target, (e.KeyState & 8) != 0, e.AllowedEffect);
			if (effect == DragDropEffects.None)
				return;
			int rowBefore = fAllowInsert ? target.GetDropRowBefore(target.PointToClient(new Point(e.X, e.Y))) : target.Rows.Count;
			DropRows(data.Source, data.Rows, target, rowBefore, effect == DragDropEffects.Copy);
			e.Effect = effect;
		}

		/// <summary>
		/// Moves or copies the rows (indexes in ascending order) of the source grid so that they
		/// stand before the row rowBefore of the target grid (rowBefore = row count: at the end).
		/// </summary>
		internal void DropRows(iGrid source, int[] rows, iGrid target, int rowBefore, bool copy)
		{
			if (rows.Length == 0)
				return;
			if (source == target && !copy)
			{
				MoveRowsWithinGrid(target, rows, rowBefore);
				return;
			}
			int[] targetCols = MapCols(source, target);
			// The values are read before any row is inserted, because inserting into the source
			// grid itself shifts the rows.
			object[][] values = new object[rows.Length][];
			for (int i = 0; i < rows.Length; i++)
			{
				values[i] = new object[targetCols.Length];
				for (int col = 0; col < targetCols.Length; col++)
					values[i][col] = source.Cells[rows[i], col].Value;
			}
			target.BeginUpdate();
			try
			{
				int insertAt = Math.Max(0, Math.Min(rowBefore, target.Rows.Count));
				for (int i = 0; i < rows.Length; i++)
				{
					iGRow newRow = target.Rows.Insert(insertAt);
					for (int col = 0; col < targetCols.Length; col++)
						if (targetCols[col] >= 0)
							newRow.Cells[targetCols[col]].Value = values[i][col];
					insertAt++;
				}
			}
			finally
			{
				target.EndUpdate();
			}
			if (!copy)
			{
				source.BeginUpdate();
				try
				{
					for (int i = rows.Length - 1; i >= 0; i--)
						source.Rows.RemoveAt(rows[i]);
				}
				finally
				{
					source.EndUpdate();
				}
			}
		}

		/// <summary>
		/// For every column of the source grid, the column of the target grid with the same key
		/// (or, for columns without a key, the same index), -1 for none.
		/// </summary>
		static int[] MapCols(iGrid source, iGrid target)
		{
			int[] map = new int[source.Cols.Count];
			for (int col = 0; col < map.Length; col++)
			{
				map[col] = -1;
				string key = source.Cols[col].Key;
				if (source == target)
					map[col] = col;
				else if (!string.IsNullOrEmpty(key))
				{
					for (int t = 0; t < target.Cols.Count; t++)
						if (string.Equals(target.Cols[t].Key, key, StringComparison.OrdinalIgnoreCase))
						{
							map[col] = t;
							break;
						}
				}
				else if (col < target.Cols.Count)
					map[col] = col;
			}
			return map;
		}

		/// <summary>
		/// Moves the rows inside their grid, keeping their order, so the block stands where
		/// rowBefore stood. The rows are moved one at a time into their final places.
		/// </summary>
		static void MoveRowsWithinGrid(iGrid grid, int[] rows, int rowBefore)
		{
			int rowCount = grid.Rows.Count;
			List<int> moved = new List<int>(rows);
			List<int> final = new List<int>(rowCount);
			int insertPos = 0;
			for (int row = 0; row < rowCount; row++)
			{
				if (moved.Contains(row))
					continue;
				if (row < rowBefore)
					insertPos++;
				final.Add(row);
			}
			final.InsertRange(insertPos, moved);
			List<int> current = new List<int>(rowCount);
			for (int row = 0; row < rowCount; row++)
				current.Add(row);
			for (int pos = 0; pos < rowCount; pos++)
			{
				int currentPos = current.IndexOf(final[pos]);
				if (currentPos == pos)
					continue;
				grid.MoveRows(currentPos, 1, pos);
				int value = current[currentPos];
				current.RemoveAt(currentPos);
				current.Insert(pos, value);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (iGrid grid in fSources.ToArray())
					Unmanage(grid);
				foreach (iGrid grid in fTargets.ToArray())
					Unmanage(grid);
			}
			base.Dispose(disposing);
		}
	}
}
