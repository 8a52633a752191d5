using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using Xunit;

namespace iGridLib.Tests
{
	/// <summary>
	/// Editing, drop-down lists, search-as-type and the drag-and-drop manager of the grid.
	/// </summary>
	public class EditingTests
	{
		/// <summary>
		/// A grid whose key handling the tests drive as the keyboard would.
		/// </summary>
		class KeyGrid : iGrid
		{
			public void Type(string text)
			{
				foreach (char c in text)
					OnKeyPress(new KeyPressEventArgs(c));
			}

			public void Key(Keys keyData)
			{
				OnKeyDown(new KeyEventArgs(keyData));
			}
		}

		static KeyGrid CreateGrid(params string[] colKeys)
		{
			KeyGrid grid = new KeyGrid();
			grid.Size = new Size(400, 300);
			foreach (string key in colKeys)
				grid.Cols.Add(key, key, 80);
			return grid;
		}

		[Fact]
		public void TextEditIsCommittedThroughTheEventsAndCanBeCancelled()
		{
			using (KeyGrid grid = CreateGrid("name", "count"))
			{
				AddRows(grid, 2);
				grid.Cells[0, "name"].Value = "old";
				grid.Cells[0, "count"].Value = 5;

				string seenText = null;
				object seenValue = null;
				int afterRow = -1, afterCol = -1;
				bool cancel = false;
				grid.BeforeCommitEdit += delegate(object sender, iGBeforeCommitEditEventArgs e)
				{
					seenText = e.NewText;
					seenValue = e.NewValue;
					if (cancel)
						e.Result = iGEditResult.Cancel;
				};
				grid.AfterCommitEdit += delegate(object sender, iGAfterCommitEditEventArgs e)
				{
					afterRow = e.RowIndex;
					afterCol = e.ColIndex;
				};

				// A number cell: the text is converted to the type of the value it holds.
				grid.SetCurCell(0, 1);
				Assert.True(grid.RequestEditCurCell());
				Assert.True(grid.IsEditing);
				Assert.Equal("5", grid.TextBox.Text);
				grid.TextBox.Text = "12";
				Assert.True(grid.CommitEditCurCell());
				Assert.False(grid.IsEditing);
				Assert.Equal("12", seenText);
				Assert.Equal(12, seenValue);
				Assert.Equal(12, grid.Cells[0, 1].Value);
				Assert.Equal(0, afterRow);
				Assert.Equal(1, afterCol);

				// Typing on the current cell starts the edit with the typed character; a
				// cancelled commit keeps the old value and raises no AfterCommitEdit.
				grid.SetCurCell(0, 0);
				afterRow = -1;
				cancel = true;
				grid.Type("x");
				Assert.True(grid.IsEditing);
				Assert.Equal("x", grid.TextBox.Text);
				grid.CommitEditCurCell();
				Assert.Equal("x", seenText);
				Assert.Equal("old", grid.Cells[0, 0].Value);
				Assert.Equal(-1, afterRow);
				Assert.False(grid.IsEditing);
			}
		}

		[Fact]
		public void BadNumberKeepsTheEditorOpenAndReadOnlyCellsDoNotEdit()
		{
			using (KeyGrid grid = CreateGrid("count"))
			{
				grid.SilentValidation = true;
				AddRows(grid, 2);
				grid.Cells[0, 0].Value = 5;
				grid.SetCurCell(0, 0);
				Assert.True(grid.RequestEditCurCell());
				grid.TextBox.Text = "five";
				Assert.False(grid.CommitEditCurCell());
				Assert.True(grid.IsEditing);
				grid.CancelEditCurCell();
				Assert.Equal(5, grid.Cells[0, 0].Value);

				grid.ReadOnly = true;
				Assert.False(grid.RequestEditCurCell());
				Assert.False(grid.IsEditing);
			}
		}

		[Fact]
		public void RequestEditWithoutDefaultLeavesTheEditToTheHostUntilQuit()
		{
			using (KeyGrid grid = CreateGrid("date"))
			{
				AddRows(grid, 1);
				int quits = 0;
				grid.RequestEdit += delegate(object sender, iGRequestEditEventArgs e) { e.DoDefault = false; };
				grid.QuitCustomEdit += delegate { quits++; };
				grid.SetCurCell(0, 0);
				Assert.True(grid.RequestEditCurCell());
				Assert.True(grid.IsEditing);
				Assert.False(grid.TextBox.Visible);
				grid.CommitEditCurCell();
				Assert.Equal(1, quits);
				Assert.False(grid.IsEditing);
			}
		}

		[Fact]
		public void CheckCellIsToggledBySpace()
		{
			using (KeyGrid grid = CreateGrid("on"))
			{
				grid.Cols[0].CellStyle.Type = iGCellType.Check;
				AddRows(grid, 1);
				grid.Cells[0, 0].Value = false;
				int commits = 0;
				grid.AfterCommitEdit += delegate { commits++; };
				grid.SetCurCell(0, 0);
				grid.Type(" ");
				Assert.Equal(true, grid.Cells[0, 0].Value);
				Assert.Equal(1, commits);
				Assert.False(grid.IsEditing);
			}
		}

		[Fact]
		public void ComboCellShowsTheTextOfItsValueAndTakesTheValueOfTypedText()
		{
			using (KeyGrid grid = CreateGrid("op"))
			using (iGDropDownList list = new iGDropDownList())
			{
				list.Items.Add(Convert.ToInt16(0), "=");
				list.Items.Add(Convert.ToInt16(4), "CONTAINS");
				list.Items.Add(DBNull.Value, "");
				grid.Cols[0].CellStyle.DropDownControl = list;
				AddRows(grid, 2);
				// The stored value is an Int32 (as a database may give it); the item holds Int16.
				grid.Cells[0, 0].Value = 4;
				Assert.Equal("CONTAINS", grid.Cells[0, 0].Text);

				grid.SetCurCell(0, 0);
				Assert.True(grid.RequestEditCurCell());
				Assert.Equal("CONTAINS", grid.TextBox.Text);
				grid.TextBox.Text = "=";
				grid.CommitEditCurCell();
				Assert.Equal(Convert.ToInt16(0), grid.Cells[0, 0].Value);
				Assert.Equal("=", grid.Cells[0, 0].Text);
			}
		}

		[Fact]
		public void DropDownListCommitsTheChosenItemToTheCell()
		{
			using (KeyGrid grid = CreateGrid("side"))
			using (iGDropDownList list = new iGDropDownList())
			using (Form form = new Form())
			{
				list.Items.Add(0f, "Left + Right");
				list.Items.Add(-1f, "Left");
				list.Items.Add(1f, "Right");
				iGDropDownListItem changedTo = null;
				list.SelectedItemChanged += delegate(object sender, iGSelectedItemChangedEventArgs e) { changedTo = e.SelectedItem; };
				grid.Cols[0].CellStyle.DropDownControl = list;
				grid.Cols[0].CellStyle.TypeFlags = iGCellTypeFlags.NoTextEdit;
				AddRows(grid, 1);
				grid.Cells[0, 0].Value = 0f;
				form.Controls.Add(grid);
				form.Show();
				grid.SetCurCell(0, 0);

				// F4 opens the list with the item of the value selected; the next item is chosen.
				grid.Key(Keys.F4);
				ListBox listBox = grid.fDropDownManager.ListBox;
				Assert.True(grid.fDropDownManager.IsDropDownFormVisible);
				Assert.Equal(0, listBox.SelectedIndex);
				listBox.SelectedIndex = 1;
				grid.fDropDownManager.Hide(true);

				Assert.Equal(-1f, grid.Cells[0, 0].Value);
				Assert.Equal("Left", grid.Cells[0, 0].Text);
				Assert.Same(list.Items[1], changedTo);
				Assert.False(grid.IsEditing);
				form.Close();
			}
		}

		[Fact]
		public void SearchAsTypeMovesToTheMatchingRow()
		{
			using (KeyGrid grid = CreateGrid("title", "artist"))
			{
				grid.RowMode = true;
				string[,] data = { { "Alpha", "Zed" }, { "Beta", "Cher" }, { "Charlie", "Abba" }, { "Chorus", "Blur" } };
				AddRows(grid, 4);
				for (int r = 0; r < 4; r++)
				{
					grid.Cells[r, 0].Value = data[r, 0];
					grid.Cells[r, 1].Value = data[r, 1];
				}
				grid.SearchAsType.Mode = iGSearchAsTypeMode.Seek;
				grid.SearchAsType.SearchCol = 0;
				grid.SetCurCell(0, 0);

				grid.Type("ch");
				Assert.Equal(2, grid.CurRow.Index);
				grid.Type("o");
				Assert.Equal(3, grid.CurRow.Index);
				Assert.Equal("cho", grid.SearchAsType.SearchText);
				// A text nothing matches leaves the current row.
				grid.Type("x");
				Assert.Equal(3, grid.CurRow.Index);
				grid.Key(Keys.Escape);
				Assert.Equal("", grid.SearchAsType.SearchText);

				// Multi-column mode finds the text in any column; Ctrl+Down goes to the next match.
				grid.SearchAsType.Mode = iGSearchAsTypeMode.MultiColumn;
				grid.SetCurCell(0, 0);
				grid.Type("b");
				Assert.Equal(1, grid.CurRow.Index);
				grid.Key(Keys.Control | Keys.Down);
				Assert.Equal(3, grid.CurRow.Index);
			}
		}

		[Fact]
		public void SearchAsTypeInFilterModeShowsOnlyTheMatchingRowsWhileTheTextStands()
		{
			using (KeyGrid grid = CreateGrid("title"))
			{
				string[] titles = { "Alpha", "Beta", "Charlie", "Chorus", "Cherry" };
				AddRows(grid, 5);
				for (int r = 0; r < 5; r++)
					grid.Cells[r, 0].Value = titles[r];
				// A row the program hid stays hidden through the search and after it.
				grid.Rows[4].Visible = false;
				Func<string> shown = () => string.Join(" ", titles.Where((t, r) => grid.Rows[r].Visible));
				int rowSetChanges = 0;
				grid.SearchAsTypeRowSetChanged += delegate { rowSetChanges++; };
				grid.SearchAsType.Mode = iGSearchAsTypeMode.Filter;
				grid.SetCurCell(0, 0);

				grid.Type("ch");
				Assert.Equal("Charlie Chorus", shown());
				Assert.Equal(2, grid.CurRow.Index);
				grid.Type("o");
				Assert.Equal("Chorus", shown());
				// Backspace widens the filter again; Escape clears it and shows the rows it hid.
				grid.Type("\b");
				Assert.Equal("Charlie Chorus", shown());
				// A row the program shows while the search stands is the program's again: hidden
				// after the search, it stays hidden through the next one.
				grid.Rows[0].Visible = true;
				grid.Key(Keys.Escape);
				Assert.Equal("Alpha Beta Charlie Chorus", shown());
				Assert.Equal(4, rowSetChanges);
				grid.Rows[0].Visible = false;
				grid.Type("b");
				grid.Key(Keys.Escape);
				Assert.Equal("Beta Charlie Chorus", shown());
			}
		}

		[Fact]
		public void DragDropManagerMovesRowsWithinAGridAndBetweenGrids()
		{
			using (KeyGrid grid = CreateGrid("name"))
			using (KeyGrid other = CreateGrid("id", "name"))
			using (iGDragDropManager manager = new iGDragDropManager())
			{
				AddRows(grid, 5);
				for (int r = 0; r < 5; r++)
					grid.Cells[r, 0].Value = "r" + r;
				manager.AllowMoveWithinOneGrid = true;
				manager.AllowCopy = false;
				manager.Manage(grid, true, true);
				manager.Manage(other, true, true);

				// Rows 1 and 3 dropped before row 0 keep their order.
				manager.DropRows(grid, new[] { 1, 3 }, grid, 0, false);
				Assert.Equal(new[] { "r1", "r3", "r0", "r2", "r4" }, Names(grid, 0));
				// A row dropped below the end.
				manager.DropRows(grid, new[] { 0 }, grid, 5, false);
				Assert.Equal(new[] { "r3", "r0", "r2", "r4", "r1" }, Names(grid, 0));

				// Moving to another grid fills the column with the same key and removes the row.
				AddRows(other, 1);
				other.Cells[0, 1].Value = "o0";
				manager.DropRows(grid, new[] { 2 }, other, 0, false);
				Assert.Equal(new[] { "r2", "o0" }, Names(other, 1));
				Assert.Equal(new[] { "r3", "r0", "r4", "r1" }, Names(grid, 0));

				// Within one grid a plain move needs AllowMoveWithinOneGrid; Ctrl copies only with AllowCopy.
				Assert.Equal(DragDropEffects.Move, manager.GetDropEffect(grid, grid, false, DragDropEffects.Move));
				Assert.Equal(DragDropEffects.Move, manager.GetDropEffect(grid, grid, true, DragDropEffects.Move));
				manager.AllowMoveWithinOneGrid = false;
				Assert.Equal(DragDropEffects.None, manager.GetDropEffect(grid, grid, false, DragDropEffects.Move));
				Assert.Equal(DragDropEffects.Move, manager.GetDropEffect(grid, other, false, DragDropEffects.Move));
			}
		}

		static void AddRows(iGrid grid, int count)
		{
			for (int i = 0; i < count; i++)
				grid.Rows.Add();
		}

		static string[] Names(iGrid grid, int col)
		{
			string[] names = new string[grid.Rows.Count];
			for (int r = 0; r < names.Length; r++)
				names[r] = (string)grid.Cells[r, col].Value;
			return names;
		}

		[Fact]
		public void PasteRowsInsertsTabSeparatedLinesBelowTheCurrentRow()
		{
			using (KeyGrid grid = CreateGrid("a", "b"))
			{
				AddRows(grid, 2);
				grid.Cells[0, 0].Value = "first";
				grid.Cells[1, 0].Value = "last";
				grid.SetCurCell(0, 0);
				grid.PasteRowsFromText("x1\ty1\r\nx2\ty2\r\n");
				Assert.Equal(4, grid.Rows.Count);
				Assert.Equal(new[] { "first", "x1", "x2", "last" }, Names(grid, 0));
				Assert.Equal("y2", grid.Cells[2, 1].Value);
			}
		}
	}
}
