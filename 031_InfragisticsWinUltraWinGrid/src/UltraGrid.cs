// Stands in for the suite's grid control (UltraGrid) as the program's ManageUsers uses it: a DataGridView showing its DataSource in the first band's columns.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A grid that shows the rows of its DataSource in the columns of its first band, laid out by
	/// <see cref="DisplayLayout"/>, with an active row, selected rows and AfterSelectChange.
	/// </summary>
	public class UltraGrid : DataGridView
	{
		private readonly UltraGridLayout displayLayout = new UltraGridLayout();
		private readonly RowsCollection rows;
		private readonly Selected selected;
		/// <summary>
		/// True while DataSource is being set. Selection changes raised by rebinding then do not
		/// fire AfterSelectChange.
		/// </summary>
		private bool binding;
		/// <summary>
		/// Guards against re-entry: setting the last column's width raises OnColumnWidthChanged,
		/// which calls ExtendLastColumn again.
		/// </summary>
		private bool extending;

		/// <summary>
		/// Raised after the selected rows change.
		/// </summary>
		public event AfterSelectChangeEventHandler AfterSelectChange;

		/// <summary>Raised before the user's deletion of rows; Cancel keeps them.</summary>
		public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;

		/// <summary>Raised after rows were deleted.</summary>
		public event EventHandler AfterRowsDeleted;

		/// <summary>Raised after a cell's value was changed.</summary>
		public event CellEventHandler AfterCellUpdate;

		/// <summary>Raised after a row became the active row.</summary>
		public event EventHandler AfterRowActivate;

		/// <summary>The style set of the app style library the grid is drawn with.</summary>
		public string StyleSetName { get; set; }

		public UltraGrid()
		{
			this.rows = new RowsCollection(this);
			this.selected = new Selected(this);
			this.AutoGenerateColumns = true;
			// The add row starts off. ApplyLayout later turns it on only for
			// AllowAddNew.TemplateOnBottom.
			this.AllowUserToAddRows = false;
		}

		public UltraGridLayout DisplayLayout
		{
			get { return this.displayLayout; }
		}

		/// <summary>
		/// The list (a DataTable, DataView or other list) whose rows the grid shows.
		/// </summary>
		public new object DataSource
		{
			get { return base.DataSource; }
			set
			{
				// Binding, layout and clearing the selection all run with `binding` set, so none
				// of them fire AfterSelectChange. The finally block resets the flag even when
				// binding throws.
				this.binding = true;
				try
				{
					base.DataSource = value;
					this.ApplyLayout();
					this.ClearSelection();
				}
				finally
				{
					this.binding = false;
				}
			}
		}

		/// <summary>
		/// Reads the data source again (after its rows or columns changed).
		/// </summary>
		public void DataBind()
		{
			// Setting null and then the same source rebuilds the columns and rows. The layout is
			// applied and the selection cleared on both assignments.
			object source = base.DataSource;
			this.DataSource = null;
			this.DataSource = source;
		}

		/// <summary>
		/// The rows of the first band.
		/// </summary>
		public new RowsCollection Rows
		{
			get { return this.rows; }
		}

		/// <summary>
		/// The row that has the focus, or null when there is none.
		/// </summary>
		public UltraGridRow ActiveRow
		{
			get
			{
				DataGridViewRow row = this.CurrentRow;
				// The new-row placeholder counts as no active row. Every get wraps the row in a
				// new UltraGridRow.
				return row == null || row.IsNewRow ? null : new UltraGridRow(this, row);
			}
			set
			{
				if (value == null)
				{
					this.CurrentCell = null;
					return;
				}
				// Focuses the row's first visible cell. A row with no visible cell leaves the
				// current cell unchanged.
				foreach (DataGridViewCell cell in value.GridRow.Cells)
				{
					if (cell.Visible)
					{
						this.CurrentCell = cell;
						return;
					}
				}
			}
		}

		/// <summary>
		/// The selected rows.
		/// </summary>
		public Selected Selected
		{
			get { return this.selected; }
		}

		internal UltraGridBand FirstBand
		{
			get { return this.displayLayout.Bands[0]; }
		}

		internal DataGridViewColumn FindGridColumn(string key)
		{
			foreach (DataGridViewColumn column in base.Columns)
			{
				// Matches a key against the bound property name or the column name, ignoring case.
				// The first match in column order wins.
				if (string.Equals(column.DataPropertyName, key, StringComparison.OrdinalIgnoreCase) || string.Equals(column.Name, key, StringComparison.OrdinalIgnoreCase))
					return column;
			}
			return null;
		}

		internal IEnumerable<DataGridViewRow> DataRows
		{
			get
			{
				foreach (DataGridViewRow row in base.Rows)
					if (!row.IsNewRow)
						yield return row;
			}
		}

		protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
		{
			base.OnDataBindingComplete(e);
			this.ApplyLayout();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			this.ApplyLayout();
		}

		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);
			if (!this.binding)
				this.OnAfterSelectChange(new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
		}

		protected override void OnUserDeletingRow(DataGridViewRowCancelEventArgs e)
		{
			base.OnUserDeletingRow(e);
			// Skipped when no handler is attached or an earlier step already cancelled. Each
			// deleted row raises its own event with a one-row array.
			if (this.BeforeRowsDeleted == null || e.Cancel)
				return;
			BeforeRowsDeletedEventArgs args = new BeforeRowsDeletedEventArgs(new[] { new UltraGridRow(this, e.Row) }, true);
			this.BeforeRowsDeleted(this, args);
			e.Cancel = args.Cancel;
		}

		protected override void OnUserDeletedRow(DataGridViewRowEventArgs e)
		{
			base.OnUserDeletedRow(e);
			if (this.AfterRowsDeleted != null)
				this.AfterRowsDeleted(this, EventArgs.Empty);
		}

		protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
		{
			base.OnCellValueChanged(e);
			// Header cells report negative indexes and raise no AfterCellUpdate.
			if (this.AfterCellUpdate != null && e.RowIndex >= 0 && e.ColumnIndex >= 0)
			{
				UltraGridRow row = new UltraGridRow(this, base.Rows[e.RowIndex]);
				this.AfterCellUpdate(this, new CellEventArgs(row.Cells[KeyOf(base.Columns[e.ColumnIndex])]));
			}
		}

		protected override void OnRowEnter(DataGridViewCellEventArgs e)
		{
			base.OnRowEnter(e);
			if (this.AfterRowActivate != null)
				this.AfterRowActivate(this, EventArgs.Empty);
		}

		protected virtual void OnAfterSelectChange(AfterSelectChangeEventArgs e)
		{
			if (this.AfterSelectChange != null)
				this.AfterSelectChange(this, e);
		}

		/// <summary>
		/// Applies the layout's settings and the first band's columns to the grid's columns.
		/// </summary>
		private void ApplyLayout()
		{
			UltraGridOverride settings = this.displayLayout.Override;
			this.ReadOnly = settings.AllowUpdate == DefaultableBoolean.False;
			this.AllowUserToDeleteRows = settings.AllowDelete != DefaultableBoolean.False;
			// Only TemplateOnBottom shows an add row; every other AllowAddNew value hides it.
			this.AllowUserToAddRows = settings.AllowAddNew == AllowAddNew.TemplateOnBottom;
			this.RowHeadersVisible = settings.RowSelectors != DefaultableBoolean.False;
			// Multiple selection is off only for Single and SingleAutoDrag, so Default allows it.
			this.MultiSelect = settings.SelectTypeRow != SelectType.Single && settings.SelectTypeRow != SelectType.SingleAutoDrag;
			// Rows are selected whole when cell selection is off or a cell click selects the row.
			this.SelectionMode = settings.SelectTypeCell == SelectType.None || settings.CellClickAction == CellClickAction.RowSelect
				? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.RowHeaderSelect;
			this.BorderStyle = this.displayLayout.BorderStyle == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;

			Appearance layoutAppearance = this.displayLayout.AppearanceIfSet;
			if (layoutAppearance != null && !layoutAppearance.BackColor.IsEmpty)
				this.BackgroundColor = layoutAppearance.BackColor;
			ApplyToStyle(this.DefaultCellStyle, settings.RowAppearance, false);
			// The row appearance sets the normal colours and the active row appearance sets the
			// selection colours, both on the default cell style.
			ApplyToStyle(this.DefaultCellStyle, settings.ActiveRowAppearance, true);
			if (settings.CellAppearance != null && !settings.CellAppearance.BorderColor.IsEmpty)
				this.GridColor = settings.CellAppearance.BorderColor;
			if (settings.HeaderAppearance != null && (!settings.HeaderAppearance.BackColor.IsEmpty || !settings.HeaderAppearance.ForeColor.IsEmpty))
			{
				// With header visual styles on, the theme draws the headers and the colours set
				// here would not show.
				this.EnableHeadersVisualStyles = false;
				ApplyToStyle(this.ColumnHeadersDefaultCellStyle, settings.HeaderAppearance, false);
			}

			UltraGridBand band = this.FirstBand;
			foreach (DataGridViewColumn gridColumn in base.Columns)
			{
				string key = string.IsNullOrEmpty(gridColumn.DataPropertyName) ? gridColumn.Name : gridColumn.DataPropertyName;
				// Grid columns the band lacks are appended with VisiblePosition equal to the
				// band's count, so they come after the configured ones. Band columns matching no
				// grid column are skipped below.
				if (band.Columns[key] == null)
				{
					UltraGridColumn added = new UltraGridColumn(key);
					added.Header.VisiblePosition = band.Columns.Count;
					band.Columns.Add(added);
				}
			}
			List<DataGridViewColumn> ordered = new List<DataGridViewColumn>();
			UltraGridColumn sortColumn = null;
			foreach (UltraGridColumn column in band.Columns)
			{
				DataGridViewColumn gridColumn = this.FindGridColumn(column.Key);
				if (gridColumn == null)
					continue;
				column.Bind(gridColumn.ValueType);
				gridColumn.Visible = !column.Hidden;
				if (column.Header.Caption != null)
					gridColumn.HeaderText = column.Header.Caption;
				gridColumn.SortMode = settings.HeaderClickAction == HeaderClickAction.SortMulti || settings.HeaderClickAction == HeaderClickAction.SortSingle
					? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
				ordered.Add(gridColumn);
				// Only the first band column marked Ascending or Descending is used for sorting.
				if (sortColumn == null && (column.SortIndicator == SortIndicator.Ascending || column.SortIndicator == SortIndicator.Descending))
					sortColumn = column;
			}
			// DisplayIndex follows VisiblePosition: positions 5, 0, 2 give display indexes 2, 0,
			// 1. List.Sort is not stable, so equal positions can come in either order.
			ordered.Sort((a, b) => band.Columns[KeyOf(a)].Header.VisiblePosition.CompareTo(band.Columns[KeyOf(b)].Header.VisiblePosition));
			for (int i = 0; i < ordered.Count; i++)
				ordered[i].DisplayIndex = i;

			// Must follow the DisplayIndex assignment, because the last column is found by
			// DisplayIndex.
			this.ExtendLastColumn();

			// Sorts only when nothing is sorted yet and rows exist, so a rebind keeps a sort the
			// user chose.
			if (sortColumn != null && base.DataSource != null && this.SortedColumn == null)
			{
				DataGridViewColumn gridColumn = this.FindGridColumn(sortColumn.Key);
				if (gridColumn != null && base.Rows.Count > 0)
					this.Sort(gridColumn, sortColumn.SortIndicator == SortIndicator.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending);
			}
		}

		/// <summary>
		/// With AutoFitStyle ExtendLastColumn, widens the last visible column to the grid's right edge.
		/// </summary>
		private void ExtendLastColumn()
		{
			if (this.displayLayout.AutoFitStyle != AutoFitStyle.ExtendLastColumn || this.extending)
				return;
			DataGridViewColumn last = null;
			foreach (DataGridViewColumn column in base.Columns)
				if (column.Visible && (last == null || column.DisplayIndex > last.DisplayIndex))
					last = column;
			if (last == null)
				return;
			// Example: Width 500, border 2, scroll bar 17, row headers 41 and other columns 100 +
			// 150 give the last column 500 - 2 - 17 - 291 = 190.
			int used = this.RowHeadersVisible ? this.RowHeadersWidth : 0;
			foreach (DataGridViewColumn column in base.Columns)
				if (column.Visible && column != last)
					used += column.Width;
			// The fixed single border takes one pixel on each side.
			int border = this.BorderStyle == System.Windows.Forms.BorderStyle.None ? 0 : 2;
			int scrollBar = this.VerticalScrollBar.Visible ? this.VerticalScrollBar.Width : 0;
			int width = this.Width - border - scrollBar - used;
			// Too little room leaves the last column as it is; it is never shrunk to its minimum.
			// An equal width is not set again.
			if (width > last.MinimumWidth && width != last.Width)
			{
				this.extending = true;
				try
				{
					last.Width = width;
				}
				finally
				{
					this.extending = false;
				}
			}
		}

		/// <summary>
		/// Resizing the grid or any column re-fits the last column.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			this.ExtendLastColumn();
		}

		protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
		{
			base.OnColumnWidthChanged(e);
			this.ExtendLastColumn();
		}

		private static string KeyOf(DataGridViewColumn column)
		{
			return string.IsNullOrEmpty(column.DataPropertyName) ? column.Name : column.DataPropertyName;
		}

		/// <summary>
		/// A null appearance or an empty colour leaves the style's existing colour unchanged.
		/// </summary>
		private static void ApplyToStyle(DataGridViewCellStyle style, Appearance appearance, bool selection)
		{
			if (appearance == null)
				return;
			if (!appearance.BackColor.IsEmpty)
			{
				if (selection)
					style.SelectionBackColor = appearance.BackColor;
				else
					style.BackColor = appearance.BackColor;
			}
			if (!appearance.ForeColor.IsEmpty)
			{
				if (selection)
					style.SelectionForeColor = appearance.ForeColor;
				else
					style.ForeColor = appearance.ForeColor;
			}
		}
	}

	/// <summary>
	/// OnSelectionChanged always passes typeof(UltraGridRow).
	/// </summary>
	public class AfterSelectChangeEventArgs : EventArgs
	{
		private readonly Type type;

		public AfterSelectChangeEventArgs(Type type)
		{
			this.type = type;
		}

		/// <summary>
		/// The type of the objects whose selection changed (UltraGridRow for rows).
		/// </summary>
		public Type Type
		{
			get { return this.type; }
		}
	}

	public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);
}
