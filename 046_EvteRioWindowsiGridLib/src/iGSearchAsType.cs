using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The search-as-type settings of a grid: typing while the grid has the focus moves the
	/// current cell to the next cell whose text matches what was typed.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class iGSearchAsType : IDisposable
	{
		private readonly iGrid fGrid;
		internal iGSearchAsTypeManager fManager;
		private iGSearchAsTypeMode fMode = iGSearchAsTypeMode.None;
		private iGMatchRule fMatchRule = iGMatchRule.StartsWith;
		private int fSearchCol = -1;
		private bool fStartFromCurRow = true;
		private bool fLoopSearch = true;
		private bool fDisplayKeyboardHint;
		private bool fDisplaySearchText;

		public iGSearchAsType(iGrid grid)
		{
			fGrid = grid;
		}

		/// <summary>
		/// Determines the search-as-type behavior: None, Seek (moves to the row whose cell in the
		/// search column matches), Cell (moves to the matching cell of the search column),
		/// MultiColumn (moves to the first matching cell of any visible column) or Filter (moves as
		/// Seek and shows only the rows that match).
		/// </summary>
		[DefaultValue(iGSearchAsTypeMode.None)]
		[Description("Determines the search-as-type behavior.")]
		public iGSearchAsTypeMode Mode
		{
			get { return fMode; }
			set
			{
				if (value == fMode)
					return;
				Cancel(false);
				fMode = value;
			}
		}

		/// <summary>
		/// Indicates how to determine whether a cell text matches the search string: StartsWith,
		/// Contains, or Custom (the SearchAsTypeCustomCompare event decides).
		/// </summary>
		[DefaultValue(iGMatchRule.StartsWith)]
		public iGMatchRule MatchRule
		{
			get { return fMatchRule; }
			set { fMatchRule = value; }
		}

		/// <summary>
		/// Determines the column to search by; -1 searches the column of the current cell.
		/// </summary>
		[DefaultValue(-1)]
		public int SearchCol
		{
			get { return fSearchCol; }
			set { fSearchCol = value; }
		}

		/// <summary>
		/// Determines whether to start searching from the current row or from the first row.
		/// </summary>
		[DefaultValue(true)]
		public bool StartFromCurRow
		{
			get { return fStartFromCurRow; }
			set { fStartFromCurRow = value; }
		}

		/// <summary>
		/// Indicates whether searching goes on from the beginning when no row after the current
		/// one matches.
		/// </summary>
		[DefaultValue(true)]
		public bool LoopSearch
		{
			get { return fLoopSearch; }
			set { fLoopSearch = value; }
		}

		/// <summary>
		/// Determines whether to show the keys that go to the next and previous match.
		/// </summary>
		[DefaultValue(false)]
		public bool DisplayKeyboardHint
		{
			get { return fDisplayKeyboardHint; }
			set { fDisplayKeyboardHint = value; }
		}

		/// <summary>
		/// Determines whether to show the search text while searching.
		/// </summary>
		[DefaultValue(false)]
		public bool DisplaySearchText
		{
			get { return fDisplaySearchText; }
			set { fDisplaySearchText = value; }
		}

		/// <summary>
		/// Gets the text typed so far (empty while no search runs).
		/// </summary>
		[Browsable(false)]
		public string SearchText
		{
			get { return fManager == null ? string.Empty : fManager.SearchText; }
		}

		internal bool IsActive
		{
			get { return fManager != null && fManager.IsActive; }
		}

		internal iGrid Grid
		{
			get { return fGrid; }
		}

		internal void AdjustManager()
		{
			if (fManager == null)
				fManager = new iGSearchAsTypeManager(this);
		}

		/// <summary>
		/// Ends the running search and hides the hint.
		/// </summary>
		internal void Cancel(bool keepCurrentRow)
		{
			if (fManager != null)
				fManager.Cancel();
		}

		public override string ToString()
		{
			return fMode.ToString();
		}

		public void Dispose()
		{
			if (fManager != null)
			{
				fManager.Dispose();
				fManager = null;
			}
		}
	}

	/// <summary>
	/// Runs a search as the user types: keeps the search text, finds the matching cell, moves the
	/// current cell there and shows the hint.
	/// </summary>
	internal class iGSearchAsTypeManager : IDisposable
	{
		private readonly iGSearchAsType fOwner;
		private string fSearchText = string.Empty;
		private Label fHint;

		public iGSearchAsTypeManager(iGSearchAsType owner)
		{
			fOwner = owner;
		}

		public bool IsActive
		{
			get { return fSearchText.Length > 0; }
		}

		public iGSearchAsTypeMode Mode
		{
			get { return fOwner.Mode; }
		}

		public string SearchText
		{
			get { return fSearchText; }
		}

		iGrid Grid
		{
			get { return fOwner.Grid; }
		}

		/// <summary>
		/// Letters, digits, punctuation and symbols start or extend a search; a space only extends
		/// a running one. Nothing is searched while a cell is edited.
		/// </summary>
		public bool IsInputChar(char charCode)
		{
			if (Mode == iGSearchAsTypeMode.None || Grid.IsEditing)
				return false;
			if (charCode == ' ' || charCode == '\b')
				return IsActive;
			return char.IsLetterOrDigit(charCode) || char.IsPunctuation(charCode) || char.IsSymbol(charCode);
		}

		public void OnKeyPress(KeyPressEventArgs e)
		{
			if (!IsInputChar(e.KeyChar))
				return;
			e.Handled = true;
			if (e.KeyChar == '\b')
			{
				if (fSearchText.Length > 0)
					SetSearchText(fSearchText.Substring(0, fSearchText.Length - 1));
				return;
			}
			string text = fSearchText + e.KeyChar;
			// The first character starts at the current row (or the first row); later characters
			// keep the current row while it still matches.
			int startRow = fSearchText.Length == 0 && !fOwner.StartFromCurRow ? 0 : Math.Max(0, Grid.CurRow == null ? 0 : Grid.CurRow.Index);
			int rowIndex, colIndex;
			if (Find(text, startRow, true, out rowIndex, out colIndex))
			{
				SetSearchText(text);
				GoTo(rowIndex, colIndex);
			}
			else if (fSearchText.Length == 0)
				SetSearchText(string.Empty);
		}

		/// <summary>
		/// While a search runs: Escape ends it, Ctrl+Down (or F3) goes to the next match, Ctrl+Up
		/// (or Shift+F3) to the previous one; other keys end the search and work as usual.
		/// </summary>
		public void OnKeyDown(KeyEventArgs e)
		{
			if (!IsActive)
				return;
			switch (e.KeyCode)
			{
				case Keys.Escape:
					Cancel();
					e.Handled = true;
					return;
				case Keys.Back:
					return;
				case Keys.ShiftKey:
				case Keys.ControlKey:
				case Keys.Menu:
					return;
				case Keys.Down:
				case Keys.Up:
				case Keys.F3:
					bool next = e.KeyCode == Keys.F3 ? !e.Shift : e.KeyCode == Keys.Down;
					if (e.Control || e.KeyCode == Keys.F3)
					{
						int current = Grid.CurRow == null ? -1 : Grid.CurRow.Index;
						int rowIndex, colIndex;
						if (Find(fSearchText, current + (next ? 1 : -1), next, out rowIndex, out colIndex))
							GoTo(rowIndex, colIndex);
						e.Handled = true;
						return;
					}
					break;
			}
			if (!IsInputChar(KeyToChar(e)))
				Cancel();
		}

		static char KeyToChar(KeyEventArgs e)
		{
			if (e.Control || e.Alt)
				return '\0';
			if (e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z)
				return (char)('a' + (e.KeyCode - Keys.A));
			if (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9)
				return (char)('0' + (e.KeyCode - Keys.D0));
			if (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)
				return (char)('0' + (e.KeyCode - Keys.NumPad0));
			if (e.KeyCode == Keys.Space)
				return ' ';
			if (e.KeyCode >= Keys.Oem1 && e.KeyCode <= Keys.Oem102 || e.KeyCode >= Keys.Multiply && e.KeyCode <= Keys.Divide)
				return '.';
			return '\0';
		}

		/// <summary>
		/// The columns searched: the search column (or the current cell's column) in Seek and Cell
		/// mode, every visible column in display order in MultiColumn mode. The indexes are the
		/// host's column indexes.
		/// </summary>
		List<int> GetSearchCols()
		{
			List<int> cols = new List<int>();
			iGrid grid = Grid;
			if (Mode == iGSearchAsTypeMode.MultiColumn)
			{
				for (int i = 0; i < grid.Cols.Count; i++)
					if (grid.Cols[i].Visible)
						cols.Add(i);
				cols.Sort(delegate(int a, int b) { return grid.Cols[a].Order.CompareTo(grid.Cols[b].Order); });
				return cols;
			}
			int col = fOwner.SearchCol;
			if (col < 0 || col >= grid.Cols.Count)
				col = grid.CurCell != null ? grid.CurCell.ColIndex : -1;
			if (col < 0 || col >= grid.Cols.Count)
			{
				int order = int.MaxValue;
				for (int i = 0; i < grid.Cols.Count; i++)
					if (grid.Cols[i].Visible && grid.Cols[i].Order < order)
					{
						order = grid.Cols[i].Order;
						col = i;
					}
			}
			if (col >= 0)
				cols.Add(col);
			return cols;
		}

		/// <summary>
		/// Finds the first row from startRow on (downward or upward) having a cell that matches the
		/// text; the search wraps round when LoopSearch is set.
		/// </summary>
		internal bool Find(string text, int startRow, bool forward, out int rowIndex, out int colIndex)
		{
			rowIndex = -1;
			colIndex = -1;
			iGrid grid = Grid;
			int rowCount = grid.Rows.Count;
			if (rowCount == 0 || text.Length == 0)
				return false;
			List<int> cols = GetSearchCols();
			if (cols.Count == 0)
				return false;
			iGMatchRule[] rules = GetMatchRules(cols);
			int count = fOwner.LoopSearch ? rowCount : (forward ? rowCount - startRow : startRow + 1);
			for (int n = 0; n < count; n++)
			{
				int row = forward ? startRow + n : startRow - n;
				row = ((row % rowCount) + rowCount) % rowCount;
				if (!grid.Rows[row].Visible)
					continue;
				colIndex = MatchingCol(row, cols, rules, text);
				if (colIndex >= 0)
				{
					rowIndex = row;
					return true;
				}
			}
			return false;
		}

		iGMatchRule[] GetMatchRules(List<int> cols)
		{
			iGMatchRule[] rules = new iGMatchRule[cols.Count];
			for (int k = 0; k < cols.Count; k++)
				rules[k] = Grid.DoRequestSearchAsTypeMatchRule(cols[k] + 1, fOwner.MatchRule);
			return rules;
		}

		/// <summary>
		/// The first of the search columns whose cell in the row matches the text, or -1.
		/// </summary>
		int MatchingCol(int row, List<int> cols, iGMatchRule[] rules, string text)
		{
			for (int k = 0; k < cols.Count; k++)
			{
				bool match = rules[k] == iGMatchRule.Custom
					? Grid.DoSearchAsTypeCustomCompare(row, cols[k] + 1, text)
					: Matches(Grid.Cells[row, cols[k]].Text, text, rules[k]);
				if (match)
					return cols[k];
			}
			return -1;
		}

		/// <summary>
		/// In Filter mode only the rows that match the search text are shown while it stands, and
		/// the rows it hid come back once it is cleared (a row the host hid stays hidden); the host
		/// hears of each change of the row set.
		/// </summary>
		void Filter()
		{
			iGrid grid = Grid;
			List<int> cols = GetSearchCols();
			iGMatchRule[] rules = GetMatchRules(cols);
			bool changed = false;
			grid.BeginUpdate();
			for (int row = 0; row < grid.Rows.Count; row++)
			{
				iGRowData data = grid.GetRowDataInternal(row);
				if (!data.Visible && !data.HiddenBySearch)
					continue;
				bool show = fSearchText.Length == 0 || MatchingCol(row, cols, rules, fSearchText) >= 0;
				if (data.Visible != show)
				{
					data.HiddenBySearch = !show;
					grid.SetRowDataNoVisibleHeightTypeSortableChange(row, data);
					grid.SetRowVisible(row, show);
					changed = true;
				}
			}
			grid.EndUpdate();
			if (changed)
				grid.DoSearchAsTypeRowSetChanged();
		}

		internal static bool Matches(string cellText, string searchText, iGMatchRule rule)
		{
			if (cellText == null)
				return false;
			CompareInfo compare = CultureInfo.CurrentCulture.CompareInfo;
			if (rule == iGMatchRule.Contains)
				return compare.IndexOf(cellText, searchText, CompareOptions.IgnoreCase) >= 0;
			return compare.IsPrefix(cellText, searchText, CompareOptions.IgnoreCase);
		}

		void GoTo(int rowIndex, int colIndex)
		{
			iGrid grid = Grid;
			grid.SetCurCell(rowIndex, colIndex);
			grid.Cells[rowIndex, colIndex].EnsureVisible();
			UpdateHint();
		}

		void SetSearchText(string text)
		{
			fSearchText = text;
			if (Mode == iGSearchAsTypeMode.Filter)
				Filter();
			UpdateHint();
		}

		/// <summary>
		/// Shows the search text and the keyboard hint in a small box at the bottom left of the
		/// cells while a search runs.
		/// </summary>
		void UpdateHint()
		{
			iGrid grid = Grid;
			string hint = string.Empty;
			if (IsActive && fOwner.DisplaySearchText)
				hint = "Search: " + fSearchText;
			if (IsActive && fOwner.DisplayKeyboardHint)
				hint += (hint.Length > 0 ? "   " : string.Empty) + "Ctrl+Down: next, Ctrl+Up: previous";
			if (hint.Length == 0)
			{
				if (fHint != null)
					fHint.Visible = false;
				return;
			}
			if (fHint == null || fHint.IsDisposed)
			{
				fHint = new Label();
				fHint.AutoSize = true;
				fHint.BorderStyle = BorderStyle.FixedSingle;
				fHint.BackColor = SystemColors.Info;
				fHint.ForeColor = SystemColors.InfoText;
				fHint.Padding = new Padding(2);
			}
			fHint.Font = grid.Font;
			fHint.Text = hint;
			if (fHint.Parent != grid)
				grid.Controls.Add(fHint);
			Rectangle area = grid.CellsAreaBounds;
			Size size = fHint.PreferredSize;
			fHint.Location = new Point(area.Left + 2, Math.Max(area.Top, area.Bottom - size.Height - 2));
			fHint.Visible = true;
			fHint.BringToFront();
		}

		public void Cancel()
		{
			if (fSearchText.Length == 0 && (fHint == null || !fHint.Visible))
				return;
			SetSearchText(string.Empty);
		}

		public void OnColAdded(int colBeforeIndex, int count)
		{
			// The search column is kept by the host index, so a column added in front of it
			// shifts it.
			if (fOwner.SearchCol >= 0 && fOwner.SearchCol >= colBeforeIndex - 1)
				fOwner.SearchCol += count;
		}

		public void OnColRemoved(int colIndex, int count)
		{
			int searchCol = fOwner.SearchCol;
			if (searchCol < 0)
				return;
			int first = colIndex - 1;
			if (searchCol >= first + count)
				fOwner.SearchCol = searchCol - count;
			else if (searchCol >= first)
				fOwner.SearchCol = -1;
		}

		public void Dispose()
		{
			if (fHint != null)
			{
				fHint.Dispose();
				fHint = null;
			}
		}
	}
}
