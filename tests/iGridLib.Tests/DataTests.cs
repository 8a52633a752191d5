using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using EvteRio.Windows.iGridLib;
using Xunit;

namespace iGridLib.Tests
{
	/// <summary>
	/// The data side of the grid: filling, cells by index and key, rows and columns, typed values,
	/// the current cell and selection.
	/// </summary>
	public class DataTests
	{
		/// <summary>A command that hands out a reader over a table, as a database command would.</summary>
		class TableCommand : IDbCommand
		{
			private readonly DataTable fTable;
			public TableCommand(DataTable table) { fTable = table; }
			/// <summary>
			/// Each call returns a new reader positioned before the first row, whatever behaviour
			/// is asked for, so every fill sees all three rows.
			/// </summary>
			public IDataReader ExecuteReader() { return fTable.CreateDataReader(); }
			public IDataReader ExecuteReader(CommandBehavior behavior) { return fTable.CreateDataReader(); }
			public string CommandText { get; set; }
			public int CommandTimeout { get; set; }
			public CommandType CommandType { get; set; }
			public IDbConnection Connection { get; set; }
			public IDataParameterCollection Parameters { get { return null; } }
			public IDbTransaction Transaction { get; set; }
			public UpdateRowSource UpdatedRowSource { get; set; }
			public void Cancel() { }
			public IDbDataParameter CreateParameter() { return null; }
			public int ExecuteNonQuery() { return 0; }
			public object ExecuteScalar() { return null; }
			public void Prepare() { }
			public void Dispose() { }
		}

		static DataTable Songs()
		{
			DataTable t = new DataTable();
			t.Columns.Add("Id", typeof(int));
			t.Columns.Add("Title", typeof(string));
			t.Columns.Add("Active", typeof(bool));
			// The Ids are out of order (7, 3, 9), so a 3 in row 1 shows the grid keeps table order
			// rather than sorting by Id.
			t.Rows.Add(7, "Blue", true);
			t.Rows.Add(3, "Red", false);
			t.Rows.Add(9, "Green", true);
			return t;
		}

		static iGrid CreateGrid()
		{
			iGrid grid = new iGrid();
			grid.Size = new Size(400, 300);
			return grid;
		}

		[Fact]
		public void FillFromDataTable_MakesTypedColumnsAndRaisesRowAdded()
		{
			iGrid grid = CreateGrid();
			List<int> added = new List<int>();
			// Records indices in the order the events come, so the assertion checks both count and
			// sequence.
			grid.FillWithDataRowAdded += (s, e) => added.Add(e.RowIndex);

			grid.FillWithData(Songs());

			Assert.Equal(3, grid.Cols.Count);
			Assert.Equal(3, grid.Rows.Count);
			Assert.Equal(new[] { 0, 1, 2 }, added);
			Assert.Equal("Title", grid.Cols[1].Key);
			Assert.Equal(typeof(int), grid.Cols["Id"].CellStyle.ValueType);
			Assert.Equal(iGCellType.Check, grid.Cols["Active"].CellStyle.Type);
			// Only the int column is checked for right alignment; the string column is left as the
			// default.
			Assert.Equal(iGContentAlignment.MiddleRight, grid.Cols["Id"].CellStyle.TextAlign);
			// Row 1, column 0 is the second table row's Id.
			Assert.Equal(3, grid.Cells[1, 0].Value);
			Assert.Equal("Green", grid.Cells[2, "Title"].Value);
			Assert.Equal("Red", grid.Rows[1].Cells["Title"].Value);
		}

		[Fact]
		public void FillFromCommand_WithCurrentColumns_FillsByKeyAndSkipsOthers()
		{
			iGrid grid = CreateGrid();
			grid.Cols.Add("Title", "Song");
			grid.Cols.Add("Id", "Number");
			grid.Cols.Add("Extra", "Not in the data");

			// Passing true keeps the grid's columns and matches reader fields to them by key, not
			// position. The return value is the number of rows read.
			int rows = grid.FillWithData(new TableCommand(Songs()), true);

			Assert.Equal(3, rows);
			Assert.Equal(3, grid.Cols.Count);
			Assert.Equal("Blue", grid.Cells[0, 0].Value);
			Assert.Equal(9, grid.Cells[2, "Id"].Value);
			// A column with no matching field stays empty rather than being removed.
			Assert.Null(grid.Cells[0, "Extra"].Value);
			// The header text set with Cols.Add survives the fill.
			Assert.Equal("Song", grid.Cols[0].Text);
		}

		[Fact]
		public void FillFromCommand_WithoutColumns_MakesThemFromTheReader()
		{
			iGrid grid = CreateGrid();
			grid.Cols.Add("Old", "Old");

			// Without the flag the existing columns are replaced by the reader's fields, so "Old"
			// disappears.
			grid.FillWithData(new TableCommand(Songs()));

			Assert.Equal(3, grid.Cols.Count);
			Assert.False(grid.Cols.KeyExists("Old"));
			Assert.Equal("Red", grid.Cells[1, "Title"].Value);
			Assert.Equal(true, grid.Cells[2, "Active"].Value);
		}

		[Fact]
		public void RowsAndColumns_AddInsertRemove_KeepCellsKeysAndRaiseEvents()
		{
			iGrid grid = CreateGrid();
			int rowsAdded = 0, rowsRemoved = 0, colsAdded = 0;
			grid.RowsAdded += (s, e) => rowsAdded += e.Count;
			grid.RowsRemoved += (s, e) => rowsRemoved += e.Count;
			grid.ColsAdded += (s, e) => colsAdded += e.Count;

			grid.Cols.Add("A", "A");
			grid.Cols.Add("C", "C");
			grid.Cols.Insert(1, "B", "B", 50);
			Assert.Equal(new[] { "A", "B", "C" }, new[] { grid.Cols[0].Key, grid.Cols[1].Key, grid.Cols[2].Key });
			Assert.Equal(50, grid.Cols["B"].Width);

			iGRow first = grid.Rows.Add("first");
			first.Cells["C"].Value = "c0";
			iGRow last = grid.Rows.Add("last");
			last.Cells["A"].Value = "a1";
			// Insert(1) places the new row between "first" and "last", pushing "last" to index 2.
			grid.Rows.Insert(1).Cells["B"].Value = "b-mid";

			Assert.Equal(3, grid.Rows.Count);
			Assert.Equal(0, grid.Rows["first"].Index);
			Assert.Equal(2, grid.Rows["last"].Index);
			Assert.Equal("b-mid", grid.Cells[1, "B"].Value);
			Assert.Equal("a1", grid.Cells[2, 0].Value);

			// Removing row 0 shifts every later index down by one; lookup by key follows the row.
			grid.Rows.RemoveAt(0);
			Assert.Equal(1, grid.Rows["last"].Index);
			Assert.Equal("b-mid", grid.Cells[0, "B"].Value);
			Assert.False(grid.Rows.KeyExists("first"));

			grid.Cols.RemoveAt("A");
			Assert.Equal(2, grid.Cols.Count);
			Assert.Equal(0, grid.Cols["B"].Index);
			// Cells move with their column: after "A" is removed, "B" is column 0 and still holds
			// its value.
			Assert.Equal("b-mid", grid.Cells[0, 0].Value);

			// Three rows came from two Add calls and one Insert, and three columns likewise. Each
			// event reports a count, so the handlers sum it.
			Assert.Equal(3, rowsAdded);
			Assert.Equal(1, rowsRemoved);
			Assert.Equal(3, colsAdded);
			// Row keys are unique; adding an existing key throws.
			Assert.Throws<ArgumentException>(() => grid.Rows.Add("last"));
		}

		[Fact]
		public void CellValue_IsConvertedToTheColumnValueType()
		{
			iGrid grid = CreateGrid();
			iGCol col = grid.Cols.Add("Volume", "Volume");
			col.CellStyle.ValueType = typeof(double);
			col.CellStyle.FormatString = "{0:0.0}";
			grid.Rows.Add();

			// The string "2" is converted to the column's double type, giving 2.0.
			grid.Cells[0, "Volume"].Value = "2";

			Assert.Equal(2.0, grid.Cells[0, "Volume"].Value);
			// The expected text is built with the current culture, so the check holds where the
			// decimal separator is a comma.
			Assert.Equal(2.5.ToString("0.0"), FormatOf(grid, 2.5));

			// A string that cannot be converted is stored as given, with no exception.
			grid.Cells[0, "Volume"].Value = "not a number";
			Assert.Equal("not a number", grid.Cells[0, "Volume"].Value);
		}

		/// <summary>
		/// Overwrites row 0 of "Volume" and returns the formatted text.
		/// </summary>
		static string FormatOf(iGrid grid, double value)
		{
			grid.Cells[0, "Volume"].Value = value;
			return grid.Cells[0, "Volume"].Text;
		}

		[Fact]
		public void CurrentCellAndSelection_ChangeWithTheirEvents()
		{
			iGrid grid = CreateGrid();
			grid.Cols.Add("A", "A");
			grid.Cols.Add("B", "B");
			for (int i = 0; i < 4; i++)
				grid.Rows.Add();
			// In row mode, setting the current row also selects that whole row.
			grid.RowMode = true;
			grid.SelectionMode = iGSelectionMode.MultiExtended;
			int curCellChanged = 0, curRowChanged = 0, selectionChanged = 0;
			grid.CurCellChanged += (s, e) => curCellChanged++;
			grid.CurRowChanged += (s, e) => curRowChanged++;
			grid.SelectionChanged += (s, e) => selectionChanged++;

			grid.SetCurRow(2);
			Assert.Equal(2, grid.CurRow.Index);
			Assert.Equal(1, grid.SelectedRows.Count);
			Assert.Equal(2, grid.SelectedRows[0].Index);
			Assert.True(curCellChanged == 1 && curRowChanged == 1 && selectionChanged == 1);

			// Moving to another column of the same row raises CurCellChanged but not
			// CurRowChanged.
			grid.SetCurCell(2, 1);
			Assert.Equal(1, grid.CurCell.ColIndex);
			Assert.Equal(2, curCellChanged);
			Assert.Equal(1, curRowChanged);

			grid.Rows[0].Selected = true;
			Assert.Equal(2, grid.SelectedRows.Count);
			// SelectedRows is ordered by row index, not by the order of selection, so row 0 comes
			// first.
			Assert.Equal(0, grid.SelectedRows[0].Index);

			grid.Rows.RemoveAt(0);
			// After row 0 is removed, both the current row and the selection move from index 2 to
			// 1.
			Assert.Equal(1, grid.CurRow.Index);
			Assert.Equal(1, grid.SelectedRows[0].Index);

			grid.DeselectAllRows(true, true);
			Assert.Equal(0, grid.SelectedRows.Count);
			grid.CurRow = null;
			// Clearing the current row also clears the current cell.
			Assert.Null(grid.CurCell);
		}

		/// <summary>A grid whose keys the test presses as the user would.</summary>
		class KeyboardGrid : iGrid
		{
			public void Press(System.Windows.Forms.Keys keyData)
			{
				// Calls the handler directly, so no window or focus is needed.
				OnKeyDown(new System.Windows.Forms.KeyEventArgs(keyData));
			}
		}

		[Fact]
		public void CurrentRowChangeRequest_CanRefuseAMoveByTheUser()
		{
			KeyboardGrid grid = new KeyboardGrid();
			grid.Size = new Size(400, 300);
			grid.Cols.Add("A", "A");
			grid.Rows.Add();
			grid.Rows.Add();
			grid.SetCurCell(0, 0);
			bool refuse = true;
			int requested = -1;
			// The handler records the requested row and lets the move happen only when refuse is
			// false.
			grid.CurRowChangeRequest += (s, e) => { requested = e.RowIndex; e.DoDefault = !refuse; };

			grid.Press(System.Windows.Forms.Keys.Down);
			// The request names row 1, but refusing it leaves row 0 current.
			Assert.Equal(1, requested);
			Assert.Equal(0, grid.CurRow.Index);

			refuse = false;
			grid.Press(System.Windows.Forms.Keys.Down);
			Assert.Equal(1, grid.CurRow.Index);
		}
	}
}
