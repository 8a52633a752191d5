using System;
using System.Drawing;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using Xunit;

namespace iGridLib.Tests
{
	/// <summary>
	/// Painting, scrolling, merged cells and the tree; sorting, grouping, the layout
	/// text and column sizing.
	/// </summary>
	public class PaintSortLayoutTests
	{
		static iGrid CreateGrid(int rowCount)
		{
			iGrid grid = new iGrid();
			grid.Size = new Size(400, 300);
			grid.Cols.Add("Name", "Name", 120);
			grid.Cols.Add("Count", "Count", 80);
			// Rows are 20 pixels high, so the scroll values in these tests are multiples of 20.
			grid.DefaultRow.Height = 20;
			for (int i = 0; i < rowCount; i++)
			{
				iGRow row = grid.Rows.Add();
				row.Cells[0].Value = "Row " + i;
				row.Cells[1].Value = i;
			}
			return grid;
		}

		/// <summary>
		/// The values come in groups of four: artist, title, length, date. A length that is not a
		/// multiple of four runs past the array.
		/// </summary>
		static iGrid CreateTracks(params object[] artistTitleLengthDate)
		{
			iGrid grid = new iGrid();
			grid.Size = new Size(400, 300);
			grid.Cols.Add("Artist", "Artist", 100);
			grid.Cols.Add("Title", "Title", 100);
			grid.Cols.Add("Length", "Length", 60);
			grid.Cols.Add("Added", "Added", 80);
			for (int i = 0; i < artistTitleLengthDate.Length; i += 4)
			{
				iGRow row = grid.Rows.Add();
				for (int c = 0; c < 4; c++)
					row.Cells[c].Value = artistTitleLengthDate[i + c];
			}
			return grid;
		}

		static string[] Column(iGrid grid, int colIndex)
		{
			string[] values = new string[grid.Rows.Count];
			for (int r = 0; r < values.Length; r++)
				values[r] = Convert.ToString(grid.Cells[r, colIndex].Value);
			return values;
		}

		[Fact]
		public void ScrollPosition_IsClampedAndFrozenRowsStay()
		{
			iGrid grid = CreateGrid(100);
			grid.FrozenArea.RowCount = 2;
			// A value far past the end is clamped to Maximum rather than rejected.
			grid.VScrollBar.Value = 1000000;
			Assert.True(grid.VScrollBar.Value > 0);
			Assert.Equal(grid.VScrollBar.Maximum, grid.VScrollBar.Value);
			// The frozen rows are still at the top, the last row at the bottom.
			Rectangle first = grid.Cells[0, 0].Bounds;
			// Even scrolled to the end, the frozen row 0 is still found at its own position.
			Assert.Equal(0, grid.Cells.FromPoint(first.X + 5, first.Y + 5).RowIndex);
			Rectangle last = grid.Cells[99, 0].Bounds;
			Assert.True(last.Bottom <= grid.Height);
		}

		[Fact]
		public void EnsureVisible_BringsARowIntoTheViewportAndBack()
		{
			iGrid grid = CreateGrid(100);
			Rectangle area = new Rectangle(Point.Empty, grid.ClientSize);

			grid.Rows[80].EnsureVisible();
			Rectangle b = grid.Cells[80, 0].Bounds;
			Assert.True(area.Contains(b), b.ToString());
			// The scroll value is in pixels. Row 80 ends at 80 × 20 + 20 = 1620, and the grid
			// scrolls just far enough to put that bottom at the viewport's lower edge. With a
			// LargeChange of 260, the value would be 1360.
			Assert.Equal(80 * 20 + 20 - grid.VScrollBar.LargeChange, grid.VScrollBar.Value);

			grid.Rows[3].EnsureVisible();
			// Scrolling up puts row 3 at the top: 3 × 20 = 60.
			Assert.Equal(60, grid.VScrollBar.Value);
		}

		[Fact]
		public void MergeCellsInCols_SpansRunsOfRepeatedValues()
		{
			// Artist runs are A×3, B×2 and C×1, so the spans expected are 3, 2 and 1.
			iGrid grid = CreateTracks(
				"A", "t1", 1, null, "A", "t2", 2, null, "A", "t3", 3, null,
				"B", "t4", 4, null, "B", "t5", 5, null, "C", "t6", 6, null);

			grid.MergeCellsInCols(0);

			Assert.Equal(3, grid.Cells[0, 0].SpanRows);
			Assert.Equal(2, grid.Cells[3, 0].SpanRows);
			Assert.Equal(1, grid.Cells[5, 0].SpanRows);
			// A point in the second row of the first run finds the merged cell's root.
			Rectangle second = grid.Cells[1, 1].Bounds;
			Rectangle merged = grid.Cells[0, 0].Bounds;
			// The x lies in column 0 and the y in row 1, inside the merged cell whose root is row
			// 0.
			Assert.Equal(0, grid.Cells.FromPoint(merged.X + 3, second.Y + 3).RowIndex);

			grid.UnmergeCellsInCols(0);
			Assert.Equal(1, grid.Cells[0, 0].SpanRows);
		}

		[Fact]
		public void CollapsingATreeRow_HidesItsChildrenAndMovesTheRowsBelowUp()
		{
			iGrid grid = CreateGrid(5);
			// Levels run 0, 1, 2, 1, 0, so rows 1 to 3 belong under row 0 and row 4 does not.
			grid.Rows[1].Level = 1;
			grid.Rows[2].Level = 2;
			grid.Rows[3].Level = 1;
			grid.Rows[0].TreeButton = iGTreeButtonState.Visible;
			grid.Rows[1].TreeButton = iGTreeButtonState.Visible;
			int row1Y = grid.Cells[1, 1].Bounds.Y;

			grid.Rows[0].Expanded = false;

			Assert.False(grid.Rows[1].VisibleParentExpanded);
			Assert.False(grid.Rows[2].VisibleParentExpanded);
			Assert.False(grid.Rows[3].VisibleParentExpanded);
			Assert.True(grid.Rows[4].VisibleParentExpanded);
			Rectangle b = grid.Cells[4, 1].Bounds;
			// Row 4 moves up to where row 1 was before the collapse.
			Assert.Equal(row1Y, b.Y);
			Assert.Equal(4, grid.Cells.FromPoint(b.X + 3, b.Y + 3).RowIndex);

			// Expanding again shows the children but keeps row 2 under its collapsed parent.
			grid.Rows[1].Expanded = false;
			grid.Rows[0].Expanded = true;
			Assert.True(grid.Rows[1].VisibleParentExpanded);
			Assert.False(grid.Rows[2].VisibleParentExpanded);
			Assert.True(grid.Rows[3].VisibleParentExpanded);
		}

		[Fact]
		public void Paint_DrawsCellBackgroundsTextAndGridLines()
		{
			iGrid grid = CreateGrid(3);
			grid.Cells[1, 0].BackColor = Color.Red;
			grid.GridLines.Mode = iGGridLinesMode.Both;
			Rectangle b = grid.Cells[1, 0].Bounds;
			using (Bitmap bmp = new Bitmap(grid.Width, grid.Height))
			{
				grid.DrawToBitmap(bmp, new Rectangle(0, 0, grid.Width, grid.Height));
				// The sample sits near the cell's right edge, clear of the left-aligned text.
				Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(b.Right - 4, b.Y + 2).ToArgb());
				// The sample is three pixels below the cell, in the next row, which must not be
				// red.
				Assert.NotEqual(Color.Red.ToArgb(), bmp.GetPixel(b.X + 3, b.Bottom + 3).ToArgb());
				// The cell text is drawn in the fore colour over the red background.
				bool textPixel = false;
				for (int x = b.X; x < b.X + 40 && !textPixel; x++)
					for (int y = b.Y; y < b.Bottom && !textPixel; y++)
					{
						Color c = bmp.GetPixel(x, y);
						// Pure red fails this test because its R is 255, so only dark text pixels
						// pass.
						textPixel = c.R < 128 && c.G < 128;
					}
				Assert.True(textPixel);
			}
		}

		[Fact]
		public void Sort_ByNumbersAndByTextThenDateDescending()
		{
			iGrid grid = CreateTracks(
				"B", "x", 30, new DateTime(2020, 1, 3),
				"A", "y", 9, new DateTime(2020, 1, 1),
				"B", "z", 100, new DateTime(2021, 5, 1),
				"A", "w", 10, new DateTime(2019, 1, 1));

			grid.SortObject.Add("Length");
			grid.Sort();
			// Numeric sort puts 9 before 10, unlike text order.
			Assert.Equal(new[] { "9", "10", "30", "100" }, Column(grid, 2));

			grid.SortObject.Clear();
			grid.SortObject.Add("Artist");
			grid.SortObject.Add("Added", iGSortOrder.Descending);
			grid.Sort();
			// Artist A comes before B, and within each artist the later date comes first: y (2020)
			// before w (2019), and z (2021) before x (2020).
			Assert.Equal(new[] { "y", "w", "z", "x" }, Column(grid, 1));

			// By text, 100 sorts before 30.
			grid.SortObject.Clear();
			grid.SortObject.Add("Length").SortType = iGSortType.ByText;
			grid.Sort();
			Assert.Equal(new[] { "10", "100", "30", "9" }, Column(grid, 2));
		}

		/// <summary>A grid whose mouse input a test can send.</summary>
		class MouseGrid : iGrid
		{
			public void Click(int x, int y)
			{
				// A move, then a press and a release at one point, in the order a real click
				// produces.
				OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
				OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
				OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
			}

			public void Wheel(int x, int y, int delta)
			{
				// A delta of −120 is one wheel notch towards the user, which scrolls down.
				OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, x, y, delta));
			}
		}

		[Fact]
		public void ClickingAColumnHeader_SortsAndReversesTheOrder()
		{
			MouseGrid grid = new MouseGrid();
			grid.Size = new Size(400, 300);
			grid.Cols.Add("Name", "Name", 120);
			foreach (string name in new[] { "b", "c", "a" })
				grid.Rows.Add().Cells[0].Value = name;
			Rectangle cell = grid.Cells[0, 0].Bounds;
			// Five pixels above the first cell is in the column header.
			int headerY = cell.Y - 5;

			grid.Click(cell.X + 20, headerY);
			Assert.Equal(new[] { "a", "b", "c" }, Column(grid, 0));
			Assert.Equal(iGSortOrder.Ascending, grid.SortObject[0].SortOrder);

			grid.Click(cell.X + 20, headerY);
			Assert.Equal(new[] { "c", "b", "a" }, Column(grid, 0));

			// With pressing switched off, a click does not sort.
			grid.Header.AllowPress = false;
			grid.Click(cell.X + 20, headerY);
			Assert.Equal(new[] { "c", "b", "a" }, Column(grid, 0));
		}

		[Fact]
		public void OnlyAClickOnTheDrawnTreeButton_TogglesARow()
		{
			MouseGrid tree = new MouseGrid();
			tree.Size = new Size(400, 300);
			tree.Cols.Add("Name", "Name", 120);
			tree.Cols.Add("Plays", "Plays", 80);
			for (int i = 0; i < 3; i++)
				tree.Rows.Add().Cells[0].Value = "Row " + i;
			tree.Rows[1].Level = 1;
			tree.Rows[2].Level = 2;
			tree.Rows[1].TreeButton = iGTreeButtonState.Visible;
			// Near the left edge of another column's cell, where no button is drawn.
			Rectangle plays = tree.Cells[1, 1].Bounds;
			// The offset matches the tree button, but in column 1 no button is drawn, so the row
			// stays expanded.
			tree.Click(plays.X + tree.Rows[1].TreeButtonIndent + 2, plays.Y + plays.Height / 2);
			Assert.True(tree.Rows[1].Expanded);
			AssertTreeButtonClicks(tree, 1);

			// A group row inside a group.
			MouseGrid grouped = new MouseGrid();
			grouped.Size = new Size(400, 300);
			grouped.Cols.Add("Length", "Length", 60);
			grouped.Cols.Add("Artist", "Artist", 100);
			grouped.Cols.Add("Title", "Title", 100);
			grouped.Rows.Add().Cells[1].Value = "A";
			grouped.Cells[0, 2].Value = "t";
			grouped.GroupObject.Add("Artist");
			grouped.GroupObject.Add("Title");
			grouped.Group();
			// Grouping by Artist then Title gives A (level 0), t (level 1) and then the data row.
			Assert.Equal(iGRowType.AutoGroupRow, grouped.Rows[1].Type);
			AssertTreeButtonClicks(grouped, 1);
		}

		/// <summary>
		/// Expects the row at level 1 and expanded. A click left of the cell changes nothing, while
		/// a click at the button's indent in column 0 collapses the row.
		/// </summary>
		static void AssertTreeButtonClicks(MouseGrid grid, int rowIndex)
		{
			Assert.Equal(1, grid.Rows[rowIndex].Level);
			Rectangle cell = grid.Cells[rowIndex, 0].Bounds;
			int y = cell.Y + cell.Height / 2;
			grid.Click(cell.X - 5, y);
			Assert.True(grid.Rows[rowIndex].Expanded);
			grid.Click(cell.X + grid.Rows[rowIndex].TreeButtonIndent + 2, y);
			Assert.False(grid.Rows[rowIndex].Expanded);
		}

		[Fact]
		public void MouseWheel_ScrollsByRows()
		{
			MouseGrid grid = new MouseGrid();
			grid.Size = new Size(400, 300);
			grid.Cols.Add("Name", "Name", 120);
			grid.DefaultRow.Height = 20;
			for (int i = 0; i < 50; i++)
				grid.Rows.Add().Cells[0].Value = i;
			Rectangle cell = grid.Cells[0, 0].Bounds;

			grid.Wheel(cell.X + 5, cell.Y + 5, -120);

			// One notch scrolls MouseWheelScrollLines rows of SmallChange pixels each, for example
			// 3 × 20 = 60.
			Assert.Equal(SystemInformation.MouseWheelScrollLines * grid.VScrollBar.SmallChange, grid.VScrollBar.Value);
			Assert.Equal(SystemInformation.MouseWheelScrollLines, grid.Cells.FromPoint(cell.X + 5, cell.Y + 5).RowIndex);
			// Part of a row further: the point is still in that row, now lower in it.
			grid.VScrollBar.Value += 5;
			Assert.Equal(SystemInformation.MouseWheelScrollLines, grid.Cells.FromPoint(cell.X + 5, cell.Y + 5).RowIndex);
			// Five pixels further down, row n's top is 5 above the cell. The point at +5 is 10
			// pixels into row n; the point at +21 is 6 pixels into row n+1.
			Assert.Equal(SystemInformation.MouseWheelScrollLines + 1, grid.Cells.FromPoint(cell.X + 5, cell.Y + 21).RowIndex);

			// The grid's own scroll bar: its down arrow scrolls one row, its track a page.
			int scrollBarX = grid.Width - 1 - SystemInformation.VerticalScrollBarWidth / 2;
			int before = grid.VScrollBar.Value;
			// Centre of the down arrow, a square as wide as the bar at its bottom.
			grid.Click(scrollBarX, grid.Height - 1 - SystemInformation.VerticalScrollBarWidth / 2);
			Assert.Equal(before + 20, grid.VScrollBar.Value);
			// Just above the down arrow, in the track below the thumb, which pages down.
			grid.Click(scrollBarX, grid.Height - 2 * SystemInformation.VerticalScrollBarWidth - 3);
			Assert.Equal(before + 20 + grid.VScrollBar.LargeChange, grid.VScrollBar.Value);
		}

		[Fact]
		public void StaySorted_MovesARowWhoseCellChanged()
		{
			iGrid grid = CreateTracks("a", "1", 1, null, "b", "2", 2, null, "c", "3", 3, null);
			grid.SortObject.Add("Length");
			grid.StaySorted = true;

			// With StaySorted, changing the length of row 0 to 5 moves that row to the end.
			grid.Cells[0, 2].Value = 5;

			Assert.Equal(new[] { "2", "3", "5" }, Column(grid, 2));
		}

		[Fact]
		public void Group_BuildsAGroupRowPerValueWithItsRowsBelow()
		{
			iGrid grid = CreateTracks(
				"B", "x", 3, null, "A", "y", 2, null, "B", "z", 1, null, "C", "w", 4, null);
			grid.SortObject.Add("Length");
			grid.GroupObject.Add("Artist");

			grid.Group();

			// Three group rows (A, B, C) plus four data rows. Within B, sorting by Length puts z
			// (1) before x (3).
			Assert.Equal(7, grid.Rows.Count);
			iGRowType[] types = new iGRowType[7];
			for (int r = 0; r < 7; r++)
				types[r] = grid.Rows[r].Type;
			Assert.Equal(new[] { iGRowType.AutoGroupRow, iGRowType.Normal, iGRowType.AutoGroupRow, iGRowType.Normal, iGRowType.Normal, iGRowType.AutoGroupRow, iGRowType.Normal }, types);
			Assert.Contains("B", Convert.ToString(grid.Rows[2].RowTextCell.Value));
			// Within a group the rows follow the sort object.
			Assert.Equal("z", grid.Cells[3, 1].Value);
			Assert.Equal("x", grid.Cells[4, 1].Value);
			Assert.Equal(0, grid.Rows[2].Level);
			Assert.Equal(1, grid.Rows[3].Level);

			// Collapsing a group hides its rows; ungrouping removes the group rows.
			grid.Rows[2].Expanded = false;
			Assert.False(grid.Rows[3].VisibleParentExpanded);
			// An empty group object makes Group remove the group rows and reset levels to 0.
			grid.GroupObject.Clear();
			grid.Group();
			Assert.Equal(4, grid.Rows.Count);
			Assert.Equal(0, grid.Rows[0].Level);
		}

		[Fact]
		public void LayoutText_WrittenAndReadBack_RestoresOrderWidthsVisibilityAndSort()
		{
			iGrid grid = CreateTracks("b", "1", 2, null, "a", "2", 1, null);
			grid.Cols["Title"].Width = 140;
			grid.Cols["Added"].Visible = false;
			grid.SortObject.Add("Artist", iGSortOrder.Descending);
			grid.Sort();
			iGrid other = CreateTracks("b", "1", 2, null, "a", "2", 1, null);
			// Move Length to the front in the first grid by its layout, then copy it.
			string text = grid.LayoutObject.Text;
			// Relies on the exact Key/Order attribute text. An order of −1 places Length before
			// all others, and the orders then come out as 0, 1 and so on.
			text = text.Replace("Key=\"Length\" Order=\"2\"", "Key=\"Length\" Order=\"-1\"");

			other.LayoutObject.Text = text;

			Assert.Equal(140, other.Cols["Title"].Width);
			Assert.False(other.Cols["Added"].Visible);
			Assert.Equal(0, other.Cols["Length"].Order);
			Assert.Equal(1, other.Cols["Artist"].Order);
			Assert.Equal(1, other.SortObject.Count);
			Assert.Equal(iGSortOrder.Descending, other.SortObject[0].SortOrder);
			Assert.Equal("b", other.Cells[0, 0].Value);
			// A layout read back into the same grid changes nothing.
			string again = other.LayoutObject.Text;
			other.LayoutObject.Text = again;
			// Reading a layout and writing it again gives the same text.
			Assert.Equal(again, other.LayoutObject.Text);
		}

		[Fact]
		public void AutoWidth_FitsTheWidestText()
		{
			iGrid grid = CreateGrid(0);
			grid.Rows.Add().Cells[0].Value = "short";
			grid.Rows.Add().Cells[0].Value = "a considerably longer text in this cell";
			// Starting narrower than any text makes AutoWidth grow the column.
			grid.Cols[0].Width = 20;

			grid.Cols[0].AutoWidth();

			int needed;
			using (Graphics g = grid.CreateGraphics())
				needed = (int)Math.Ceiling(g.MeasureString("a considerably longer text in this cell", grid.Font).Width);
			// Up to 20 pixels beyond the measured text are allowed for the cell's margins.
			Assert.InRange(grid.Cols[0].Width, needed, needed + 20);
		}
	}
}
