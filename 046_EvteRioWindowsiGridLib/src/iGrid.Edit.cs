using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// Cell editing: the in-place text box, check cells, drop-down cells, the commit events and
	/// PerformAction. Column indexes inside this file are the internal ones (one higher than the
	/// index the host sees), like everywhere in the grid's own code.
	/// </summary>
	public partial class iGrid
	{
		#region Fields

		/// <summary>
		/// Set while a commit or cancel closes the editor, so the text box's Leave does not commit
		/// a second time.
		/// </summary>
		private bool fEndingEdit;

		#endregion

		#region Public methods

		/// <summary>
		/// Starts editing the current cell, as the Enter key does.
		/// </summary>
		/// <returns>True if the cell went into edit mode.</returns>
		public bool RequestEditCurCell()
		{
			if (fCurCell.IsEmpty)
				return false;
			if (IsEditing && fEditCell == fCurCell)
				return true;
			return RequestEditCellInternal(fCurCell.RowIndex, fCurCell.ColIndex, '\0', false,
				GetRowDataInternal(fCurCell.RowIndex).Type == iGRowType.Normal);
		}

		/// <summary>
		/// Commits the edit of the current cell. BeforeCommitEdit and AfterCommitEdit are raised.
		/// </summary>
		/// <returns>True if nothing is edited any more; false if the editor stays open.</returns>
		public bool CommitEditCurCell()
		{
			return CommitAnyEdit();
		}

		/// <summary>
		/// Cancels the edit of the current cell; the cell keeps its value.
		/// </summary>
		public void CancelEditCurCell()
		{
			CancelAnyEdit();
		}

		/// <summary>
		/// Performs one of the grid's keyboard or menu actions.
		/// </summary>
		public void PerformAction(iGActions action)
		{
			switch (action)
			{
				case iGActions.GoFirstRow:
					ActionFirstRow(true, false);
					break;
				case iGActions.GoLastRow:
					ActionLastRow(true, false);
					break;
				case iGActions.GoFirstCol:
					ActionFirstCol(true);
					break;
				case iGActions.GoLastCol:
					ActionLastCol(true);
					break;
				case iGActions.GoPrevPage:
					ActionPrevPage(true, false);
					break;
				case iGActions.GoNextPage:
					ActionNextPage(true, false);
					break;
				case iGActions.SelectAllCells:
					SelectAllCells();
					break;
				case iGActions.DeselectAllCells:
					DeselectAllCells();
					break;
				case iGActions.SelectAllRows:
					SelectAllRows();
					break;
				case iGActions.DeselectAllRows:
					DeselectAllRows();
					break;
				case iGActions.ExpandAll:
					CommitAnyEdit();
					ExpandAll();
					break;
				case iGActions.CollapseAll:
					CommitAnyEdit();
					CollapseAll();
					break;
				case iGActions.PasteRows:
					PasteRows();
					break;
			}
		}

		#endregion

		#region Edit state

		bool IsGridInTextEdit()
		{
			return !fEditCell.IsEmpty && fEditType == iGEditType.Default && fCellEditControl != null;
		}

		bool IsCellInTextEdit(int rowIndex, int colIndex)
		{
			return IsGridInTextEdit() && fEditCell.RowIndex == rowIndex && fEditCell.ColIndex == colIndex;
		}

		bool IsCellDropDownActive()
		{
			return fDropDownManager != null && fDropDownManager.IsDropDownFormVisible && !fColHdrDropDownActive;
		}

		internal bool IsAnyDropDownActive()
		{
			return fColHdrDropDownActive || IsCellDropDownActive();
		}

		bool CanEditCellWithDropDown(iGCellStyle cellStyle, iGCellStyle rowStyle, iGCellStyle colStyle)
		{
			return GetPropFromStyles_DrawType(cellStyle, rowStyle, colStyle) == iGCellDrawType.Text &&
				GetPropFromStyles_DropDownControl(cellStyle, rowStyle, colStyle) != null &&
				!IsCellReadOnlyOrDisabled(cellStyle, rowStyle, colStyle) && !fReadOnly;
		}

		void SetPasswordCharEffective()
		{
			fPasswordCharEffective = fPasswordChar != '\0' ? fPasswordChar : '*';
		}

		#endregion

		#region Starting an edit

		/// <summary>
		/// Starts editing the current cell from the keyboard: a typed character, Enter ('\r'),
		/// F2 or F4 ('\0' with the key code).
		/// </summary>
		bool StartEditCellOnKeyPress(char keyChar, Keys keyCode, iGCellStyle cellStyle, iGCellStyle rowStyle, iGCellStyle colStyle, bool normalRow)
		{
			if (fCurCell.IsEmpty)
				return false;
			iGCellDrawType drawType = GetPropFromStyles_DrawType(cellStyle, rowStyle, colStyle);
			// A check cell is toggled by the space bar only.
			if (drawType == iGCellDrawType.Check && keyChar != ' ')
				return false;
			bool dropDown = keyCode == Keys.F4;
			return RequestEditCellInternal(fCurCell.RowIndex, fCurCell.ColIndex, keyChar, dropDown, normalRow);
		}

		/// <summary>
		/// Called after a left press in a cell changed the current cell. A text cell starts editing
		/// when it was already current before the press or edits on a single click; a press on the
		/// combo button opens the drop-down. Check cells are toggled on mouse up.
		/// </summary>
		void StartEditCellOnMouseDown(Keys modifierKeys, bool normalRow)
		{
			if (fMouseData.IsEmpty || fCurCell.IsEmpty)
				return;
			int rowIndex = fMouseData.RowIndex;
			int colIndex = fColIdxFromOrd[fMouseData.ColOrder];
			if (fCurCell.RowIndex != rowIndex || fCurCell.ColIndex != colIndex)
				return;
			if (fSelectionMode == iGSelectionMode.MultiSimple)
				return;
			if (fSelectionMode == iGSelectionMode.MultiExtended && modifierKeys != Keys.None)
				return;
			iGCellStyle cs = GetCellDataInternal(rowIndex, colIndex).Style;
			iGCellStyle rs = GetRowDataInternal(rowIndex).CellStyle;
			iGCellStyle os = fColDatas[colIndex].CellStyle;
			if (GetPropFromStyles_DrawType(cs, rs, os) == iGCellDrawType.Check)
				return;
			bool comboButton = fMouseData.ElemControl == iGElemControl.ComboButton;
			bool singleClickEdit = GetPropFromStyles_SingleClickEdit(cs, rs, os);
			if (!comboButton && !fMouseData.MouseDownOnTheCurCell && !singleClickEdit)
				return;
			RequestEditCellInternal(rowIndex, colIndex, '\0', comboButton, normalRow);
		}

		/// <summary>
		/// Starts editing a cell: raises RequestEdit, then toggles a check cell, opens the drop-down
		/// list of a combo cell or shows the text box.
		/// </summary>
		/// <returns>True if the cell went into edit mode (or a check cell was toggled).</returns>
		bool RequestEditCellInternal(int rowIndex, int colIndex, char keyChar, bool dropDown, bool normalRow)
		{
			if (!normalRow)
				return false;
			if (!fEditCell.IsEmpty && !CommitAnyEdit())
				return false;
			iGCellStyle cs = GetCellDataInternal(rowIndex, colIndex).Style;
			iGCellStyle rs = GetRowDataInternal(rowIndex).CellStyle;
			iGCellStyle os = fColDatas[colIndex].CellStyle;
			if (fReadOnly || IsCellReadOnlyOrDisabled(cs, rs, os))
				return false;
			iGCellDrawType drawType = GetPropFromStyles_DrawType(cs, rs, os);
			iGCellDrawTypeFlags flags = GetPropFromStyles_DrawTypeFlags(cs, rs, os);
			IiGDropDownControl dropDownControl = drawType == iGCellDrawType.Text ? GetPropFromStyles_DropDownControl(cs, rs, os) : null;
			if (drawType == iGCellDrawType.Text && dropDownControl == null && (flags & iGCellDrawTypeFlags.NoTextEdit) != 0)
				return false;

			iGRequestEditEventArgs e = new iGRequestEditEventArgs(rowIndex, colIndex - 1, keyChar);
			OnRequestEdit(e);
			if (!e.DoDefault)
			{
				// The host edits the cell with its own control until the grid asks it to quit.
				fEditCell = new iGCellNavigator(rowIndex, colIndex);
				fEditType = iGEditType.Custom;
				InvalidateRowHdr(rowIndex);
				return true;
			}
			if (rowIndex >= fRowCount || colIndex >= fColCount)
				return false;

			if (drawType == iGCellDrawType.Check)
			{
				object oldValue = Cells[rowIndex, colIndex - 1].Value;
				object newValue = GetNextCheckValue(oldValue);
				fEditCell = new iGCellNavigator(rowIndex, colIndex);
				fEditType = iGEditType.Default;
				CommitEditValue(newValue, Convert.ToString(newValue, CultureInfo.CurrentCulture));
				return true;
			}

			if (dropDownControl != null && (dropDown || (flags & iGCellDrawTypeFlags.NoTextEdit) != 0))
			{
				ShowCellDropDown(rowIndex, colIndex, dropDownControl);
				return true;
			}

			StartTextEdit(rowIndex, colIndex, keyChar, flags);
			return true;
		}

		/// <summary>
		/// The value a check cell gets when it is toggled: booleans and check states flip, numbers
		/// flip between 0 and 1, an empty cell becomes true.
		/// </summary>
		static object GetNextCheckValue(object value)
		{
			if (value is CheckState)
				return (CheckState)value == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
			if (value == null || value is DBNull || value is bool)
				return !(value is bool && (bool)value);
			if (value is string)
			{
				bool b;
				return bool.TryParse((string)value, out b) ? (object)(!b).ToString() : bool.TrueString;
			}
			try
			{
				bool isSet = Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
				return Convert.ChangeType(isSet ? 0 : 1, value.GetType(), CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
				return true;
			}
		}

		/// <summary>
		/// Shows the grid's text box over the cell. A typed character replaces the text, Enter
		/// selects the whole text, F2 and a click put the caret at the end.
		/// </summary>
		void StartTextEdit(int rowIndex, int colIndex, char keyChar, iGCellDrawTypeFlags flags)
		{
			iGTextBox textBox = TextBox;
			fEditCell = new iGCellNavigator(rowIndex, colIndex);
			fEditType = iGEditType.Default;
			fEndingEdit = true;
			try
			{
				iGCell cell = Cells[rowIndex, colIndex - 1];
				cell.EnsureVisible();
				textBox.PasswordChar = (flags & iGCellDrawTypeFlags.Password) != 0 ? fPasswordCharEffective : '\0';
				textBox.Font = Font;
				bool typed = keyChar != '\0' && keyChar != '\r';
				textBox.Text = typed ? keyChar.ToString() : GetCellEditText(rowIndex, colIndex);
				textBox.Bounds = GetTextEditBounds(rowIndex, colIndex, flags);
				if (textBox.Parent != this)
					Controls.Add(textBox);
				fCellEditControl = textBox;
				fCellEditor = textBox;
				textBox.Visible = true;
				textBox.BringToFront();
				if (keyChar == '\r')
					textBox.SelectAll();
				else
					textBox.Select(textBox.TextLength, 0);
				if (Focused || ContainsFocus)
					textBox.Focus();
			}
			finally
			{
				fEndingEdit = false;
			}
			InvalidateRowHdr(rowIndex);
			if (fRedraw)
				Invalidate();
			DoTextBoxTextChanged();
		}

		/// <summary>
		/// The cell bounds less the grid lines and the cell buttons.
		/// </summary>
		Rectangle GetTextEditBounds(int rowIndex, int colIndex, iGCellDrawTypeFlags flags)
		{
			Rectangle bounds = Cells[rowIndex, colIndex - 1].Bounds;
			bounds.Width -= GridLines.Vertical.Width;
			bounds.Height -= GridLines.Horizontal.Width;
			int x = bounds.X, width = bounds.Width, height = bounds.Height;
			bool rtl = RightToLeft == RightToLeft.Yes;
			iGCellStyle cs = GetCellDataInternal(rowIndex, colIndex).Style;
			iGCellStyle rs = GetRowDataInternal(rowIndex).CellStyle;
			iGCellStyle os = fColDatas[colIndex].CellStyle;
			if (ShouldDrawEllipsisButton(flags))
				ExcludeCellButtonFromCellBounds(rtl, ref x, ref width, ref height);
			if (ShouldDrawComboButton(iGCellDrawType.Text, flags, GetPropFromStyles_DropDownControl(cs, rs, os)))
				ExcludeCellButtonFromCellBounds(rtl, ref x, ref width, ref height);
			Rectangle visible = CellsAreaBounds;
			Rectangle result = Rectangle.Intersect(new Rectangle(x, bounds.Y, Math.Max(width, 1), Math.Max(height, 1)), visible);
			return result.Width > 0 && result.Height > 0 ? result : new Rectangle(x, bounds.Y, Math.Max(width, 1), Math.Max(height, 1));
		}

		/// <summary>
		/// The text the editor starts with: the text of the drop-down item holding the value, or
		/// the value itself, unformatted.
		/// </summary>
		string GetCellEditText(int rowIndex, int colIndex)
		{
			object value = Cells[rowIndex, colIndex - 1].Value;
			iGCellStyle cs = GetCellDataInternal(rowIndex, colIndex).Style;
			iGCellStyle rs = GetRowDataInternal(rowIndex).CellStyle;
			iGCellStyle os = fColDatas[colIndex].CellStyle;
			string itemText = GetDropDownCellText(GetPropFromStyles_DropDownControl(cs, rs, os), value);
			if (itemText != null)
				return itemText;
			if (value == null || value is DBNull)
				return string.Empty;
			return Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// The text a cell with a drop-down list shows for its value: the text of the item holding
		/// the value, or null when the list has no such item.
		/// </summary>
		internal static string GetDropDownCellText(IiGDropDownControl dropDownControl, object value)
		{
			if (dropDownControl == null)
				return null;
			object item = dropDownControl.GetItemByValue(value, true);
			return item == null ? null : dropDownControl.GetItemText(item);
		}

		#endregion

		#region Drop-down editing

		void AdjustDropDownManager()
		{
			if (fDropDownManager == null)
				fDropDownManager = new iGDropDownManager(this);
		}

		/// <summary>
		/// Opens the cell's drop-down list below the cell; the chosen item's value is committed.
		/// </summary>
		void ShowCellDropDown(int rowIndex, int colIndex, IiGDropDownControl dropDownControl)
		{
			AdjustDropDownManager();
			iGCell cell = Cells[rowIndex, colIndex - 1];
			cell.EnsureVisible();
			fEditCell = new iGCellNavigator(rowIndex, colIndex);
			fEditType = iGEditType.Default;
			fCurCellComboPressed = true;
			InvalidateRowHdr(rowIndex);
			if (fRedraw)
				Invalidate();
			fDropDownManager.DoNotHideWhenDeactivate = !fHideDropDownOnDeactivate;
			fDropDownManager.Show(dropDownControl, RectangleToScreen(cell.Bounds), cell.Value, Font,
				delegate(object item) { OnCellDropDownCommit(dropDownControl, item); }, OnCellDropDownCancel);
		}

		void OnCellDropDownCommit(IiGDropDownControl dropDownControl, object item)
		{
			if (fEditCell.IsEmpty)
				return;
			fCurCellComboPressed = false;
			CommitEditValue(dropDownControl.GetItemValue(item), dropDownControl.GetItemText(item) ?? string.Empty);
			if (!IsDisposed && CanFocus)
				Focus();
		}

		void OnCellDropDownCancel()
		{
			fCurCellComboPressed = false;
			if (!fEditCell.IsEmpty && fEditType == iGEditType.Default && fCellEditControl == null)
			{
				iGCellNavigator cell = fEditCell;
				fEditCell = iGCellNavigator.Empty;
				DoCancelEdit(cell.RowIndex, cell.ColIndex);
				InvalidateRowHdr(cell.RowIndex);
			}
			if (fRedraw && !IsDisposed)
				Invalidate();
		}

		/// <summary>
		/// Opens the drop-down list of the pressed column header. The chosen item goes through
		/// ColHdrComboBeforeCommit and ColHdrComboAfterCommit.
		/// </summary>
		void RequestEditColHdrInternal()
		{
			if (fMouseData.IsEmpty || fMouseData.Area != iGMouseArea.Header)
				return;
			int rowIndex = fMouseData.RowIndex;
			int colIndex = fColIdxFromOrd[fMouseData.ColOrder];
			iGColHdrData colHdrData = GetColHdrDataInternal(rowIndex, colIndex);
			IiGDropDownControl dropDownControl = GetPropFromStyles_DropDownControl(colHdrData.Style, null, fColDatas[colIndex].ColHdrStyle);
			if (dropDownControl == null)
				return;
			CommitAnyEdit();
			AdjustDropDownManager();
			fColHdrDropDownActive = true;
			fDropDownManager.DoNotHideWhenDeactivate = !fHideDropDownOnDeactivate;
			fDropDownManager.Show(dropDownControl, RectangleToScreen(fMouseData.CellBounds), colHdrData.Value, Font,
				delegate(object item)
				{
					fColHdrDropDownActive = false;
					iGColHdrComboBeforeCommitEventArgs before = new iGColHdrComboBeforeCommitEventArgs(rowIndex, colIndex - 1, item);
					if (ColHdrComboBeforeCommit != null)
						ColHdrComboBeforeCommit(this, before);
					if (before.Result != iGEditResult.Cancel)
						OnColHdrComboAfterCommit(new iGColHdrComboAfterCommitEventArgs(rowIndex, colIndex - 1, item));
					if (fRedraw)
						Invalidate();
				},
				delegate
				{
					fColHdrDropDownActive = false;
					fClosingColHdrDropDown = true;
					OnColHdrComboCancel(new iGColHdrComboCancelEventArgs(rowIndex, colIndex - 1));
					if (fRedraw)
						Invalidate();
				});
		}

		#endregion

		#region Commit and cancel

		/// <summary>
		/// Commits the running edit. A text that cannot be converted to the cell's value type keeps
		/// the editor open (with a message unless SilentValidation is set). A custom edit is asked
		/// to quit.
		/// </summary>
		/// <returns>True if no edit runs any more.</returns>
		internal bool CommitAnyEdit()
		{
			if (fEditCell.IsEmpty || fEndingEdit)
				return true;
			if (fEditType != iGEditType.Default)
			{
				QuitCustomEditInternal();
				return true;
			}
			if (fCellEditControl == null)
			{
				// A drop-down without a text box: closing it commits nothing.
				if (fDropDownManager != null && fDropDownManager.IsDropDownFormVisible)
					fDropDownManager.Hide(false);
				else
					OnCellDropDownCancel();
				return true;
			}
			if (fDropDownManager != null && fDropDownManager.IsDropDownFormVisible)
				fDropDownManager.Hide(false);
			string text = fCellEditor.Text;
			object newValue;
			if (!TextToCellValue(fEditCell.RowIndex, fEditCell.ColIndex, text, out newValue))
			{
				if (!fSilentValidation)
					MessageBox.Show(this, "The text \"" + text + "\" cannot be converted to the cell's value type.",
						Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			CommitEditValue(newValue, text);
			return true;
		}

		/// <summary>
		/// Raises BeforeCommitEdit for the edited cell, then stores the value and raises
		/// AfterCommitEdit unless the handler cancelled; a cancelled commit raises CancelEdit. The
		/// editor is closed in both cases.
		/// </summary>
		/// <returns>True if the value was stored.</returns>
		bool CommitEditValue(object newValue, string newText)
		{
			int rowIndex = fEditCell.RowIndex, colIndex = fEditCell.ColIndex;
			iGBeforeCommitEditEventArgs e = new iGBeforeCommitEditEventArgs(rowIndex, colIndex - 1, newValue, newText ?? string.Empty);
			OnBeforeCommitEdit(e);
			EndEditCore();
			if (e.Result == iGEditResult.Cancel)
			{
				DoCancelEdit(rowIndex, colIndex);
				return false;
			}
			if (rowIndex >= fRowCount || colIndex >= fColCount)
				return false;
			Cells[rowIndex, colIndex - 1].Value = e.NewValue;
			OnAfterCommitEdit(new iGAfterCommitEditEventArgs(rowIndex, colIndex - 1));
			return true;
		}

		/// <summary>
		/// Ends the running edit without storing anything; CancelEdit is raised for a default edit
		/// and QuitCustomEdit for a custom one.
		/// </summary>
		internal void CancelAnyEdit()
		{
			if (fEditCell.IsEmpty || fEndingEdit)
				return;
			if (fEditType != iGEditType.Default)
			{
				QuitCustomEditInternal();
				return;
			}
			int rowIndex = fEditCell.RowIndex, colIndex = fEditCell.ColIndex;
			if (fDropDownManager != null && fDropDownManager.IsDropDownFormVisible)
				fDropDownManager.Hide(false);
			EndEditCore();
			DoCancelEdit(rowIndex, colIndex);
		}

		void QuitCustomEditInternal()
		{
			int rowIndex = fEditCell.RowIndex;
			fEditCell = iGCellNavigator.Empty;
			fEditType = iGEditType.Default;
			InvalidateRowHdr(rowIndex);
			OnQuitCustomEdit(EventArgs.Empty);
		}

		/// <summary>
		/// Leaves edit mode: hides the text box and gives the focus back to the grid.
		/// </summary>
		void EndEditCore()
		{
			int rowIndex = fEditCell.RowIndex;
			Control editControl = fCellEditControl;
			fEditCell = iGCellNavigator.Empty;
			fCellEditControl = null;
			fCellEditor = null;
			fCurCellComboPressed = false;
			if (editControl != null)
			{
				fEndingEdit = true;
				try
				{
					bool hadFocus = editControl.Focused;
					if (hadFocus && CanFocus)
						Focus();
					editControl.Visible = false;
				}
				finally
				{
					fEndingEdit = false;
				}
			}
			if (rowIndex >= 0)
				InvalidateRowHdr(rowIndex);
			if (fRedraw && !IsDisposed)
				Invalidate();
		}

		/// <summary>
		/// Converts the edited text to the cell's value. In a cell with a drop-down list the text
		/// selects the item with that text (with ComboPreferValue, an item whose value reads as the
		/// text is taken first). Otherwise the text is converted to the style's ValueType, or to
		/// the type of the present value; an empty text gives an empty value.
		/// </summary>
		internal bool TextToCellValue(int rowIndex, int colIndex, string text, out object value)
		{
			object oldValue = Cells[rowIndex, colIndex - 1].Value;
			iGCellStyle cs = GetCellDataInternal(rowIndex, colIndex).Style;
			iGCellStyle rs = GetRowDataInternal(rowIndex).CellStyle;
			iGCellStyle os = fColDatas[colIndex].CellStyle;
			IiGDropDownControl dropDownControl = GetPropFromStyles_DropDownControl(cs, rs, os);
			if (dropDownControl != null)
			{
				bool preferValue = (GetPropFromStyles_TypeFlags(cs, rs, os) & iGCellTypeFlags.ComboPreferValue) != 0;
				object item = dropDownControl.GetItemByText(text, preferValue);
				if (item != null)
				{
					value = dropDownControl.GetItemValue(item);
					return true;
				}
			}
			Type valueType = GetPropFromStyles_ValueType(cs, rs, os);
			if (valueType == null)
				valueType = oldValue == null || oldValue is DBNull ? null : oldValue.GetType();
			if (valueType == null || valueType == typeof(string) || valueType == typeof(object))
			{
				value = text;
				return true;
			}
			if (text.Length == 0)
			{
				value = oldValue is DBNull ? (object)DBNull.Value : null;
				return true;
			}
			try
			{
				TypeConverter converter = TypeDescriptor.GetConverter(valueType);
				value = converter.ConvertFromString(null, CultureInfo.CurrentCulture, text.Trim());
				return true;
			}
			catch (Exception)
			{
				value = null;
				return false;
			}
		}

		#endregion

		#region Text box events

		/// <summary>
		/// Handles a key pressed in the edit text box: Enter commits, Escape cancels, Tab and the
		/// Up/Down keys commit and move on, F4 and Alt+Down open the drop-down list of a combo
		/// cell.
		/// </summary>
		internal void ProcessTextBoxKeyDown(KeyEventArgs e)
		{
			if (fEditCell.IsEmpty)
				return;
			iGTextBoxKeyDownEventArgs args = new iGTextBoxKeyDownEventArgs(fEditCell.RowIndex, fEditCell.ColIndex - 1, e);
			if (TextBoxKeyDown != null)
				TextBoxKeyDown(this, args);
			if (e.Handled)
				return;
			switch (e.KeyCode)
			{
				case Keys.Enter:
					e.Handled = true;
					e.SuppressKeyPress = true;
					CommitAnyEdit();
					break;
				case Keys.Escape:
					e.Handled = true;
					e.SuppressKeyPress = true;
					CancelAnyEdit();
					break;
				case Keys.Tab:
				case Keys.Up:
				case Keys.Down:
				case Keys.F4:
					if (e.KeyCode == Keys.F4 || (e.KeyCode == Keys.Down && e.Alt))
					{
						iGCellStyle cs = GetCellDataInternal(fEditCell.RowIndex, fEditCell.ColIndex).Style;
						iGCellStyle rs = GetRowDataInternal(fEditCell.RowIndex).CellStyle;
						iGCellStyle os = fColDatas[fEditCell.ColIndex].CellStyle;
						IiGDropDownControl dropDownControl = GetPropFromStyles_DropDownControl(cs, rs, os);
						if (dropDownControl != null)
						{
							e.Handled = true;
							ShowTextEditDropDown(dropDownControl);
						}
						break;
					}
					if (e.Alt || e.Control)
						break;
					e.Handled = true;
					e.SuppressKeyPress = true;
					if (CommitAnyEdit())
						ProcessKeyDown(e.KeyCode, e.Shift, false, false);
					break;
			}
		}

		/// <summary>
		/// Opens the drop-down list while the text box is shown; the chosen item commits the edit.
		/// </summary>
		void ShowTextEditDropDown(IiGDropDownControl dropDownControl)
		{
			AdjustDropDownManager();
			int rowIndex = fEditCell.RowIndex, colIndex = fEditCell.ColIndex;
			object value;
			if (!TextToCellValue(rowIndex, colIndex, fCellEditor.Text, out value))
				value = Cells[rowIndex, colIndex - 1].Value;
			fCurCellComboPressed = true;
			fDropDownManager.DoNotHideWhenDeactivate = !fHideDropDownOnDeactivate;
			fDropDownManager.Show(dropDownControl, RectangleToScreen(Cells[rowIndex, colIndex - 1].Bounds), value, Font,
				delegate(object item) { OnCellDropDownCommit(dropDownControl, item); },
				delegate
				{
					fCurCellComboPressed = false;
					if (fCellEditControl != null && fCellEditControl.CanFocus)
						fCellEditControl.Focus();
				});
		}

		internal void ProcessTextBoxKeyPress(KeyPressEventArgs e)
		{
			if (fEditCell.IsEmpty)
				return;
			if (e.KeyChar == '\r' || e.KeyChar == '\x1b' || e.KeyChar == '\t')
			{
				e.Handled = true;
				return;
			}
			if (TextBoxKeyPress != null)
				TextBoxKeyPress(this, new iGTextBoxKeyPressEventArgs(fEditCell.RowIndex, fEditCell.ColIndex - 1, e));
			if (e.Handled || char.IsControl(e.KeyChar))
				return;
			char charToFilter = e.KeyChar;
			if (DoTextBoxFilterChar(fEditCell.RowIndex, fEditCell.ColIndex, ref charToFilter, true))
				e.Handled = true;
			else if (charToFilter != e.KeyChar)
			{
				e.Handled = true;
				if (charToFilter != '\0')
					fCellEditor.SelectedText = charToFilter.ToString();
			}
		}

		internal void ProcessTextBoxKeyUp(KeyEventArgs e)
		{
			if (!fEditCell.IsEmpty && TextBoxKeyUp != null)
				TextBoxKeyUp(this, new iGTextBoxKeyUpEventArgs(fEditCell.RowIndex, fEditCell.ColIndex - 1, e));
		}

		/// <summary>
		/// Raises TextBoxFilterChar. The handler may replace the character or set it to '\0' to
		/// drop it.
		/// </summary>
		/// <returns>True if the handler dropped the character.</returns>
		bool DoTextBoxFilterChar(int rowIndex, int colIndex, ref char charToFilter, bool fromTextBox)
		{
			if (TextBoxFilterChar == null)
				return false;
			iGTextBoxFilterCharEventArgs e = new iGTextBoxFilterCharEventArgs(rowIndex, colIndex - 1, charToFilter);
			TextBoxFilterChar(this, e);
			charToFilter = e.Char;
			return charToFilter == '\0';
		}

		internal void DoTextBoxTextChanged()
		{
			if (IsGridInTextEdit() && TextBoxTextChanged != null)
				TextBoxTextChanged(this, new iGTextBoxTextChangedEventArgs(fEditCell.RowIndex, fEditCell.ColIndex - 1));
		}

		/// <summary>
		/// The focus left the text box for another control: the edit is committed, or cancelled
		/// when the text cannot be converted.
		/// </summary>
		internal void ProcessTextBoxLeave()
		{
			if (fEndingEdit || !IsGridInTextEdit())
				return;
			if (fDropDownManager != null && fDropDownManager.IsDropDownFormVisible)
				return;
			if (!CommitAnyEdit())
				CancelAnyEdit();
		}

		internal void DoTextBoxMouseEvent(string name)
		{
			EventHandler handler = null;
			switch (name)
			{
				case "MouseHover": handler = TextBoxMouseHover; break;
				case "MouseLeave": handler = TextBoxMouseLeave; break;
				case "MouseEnter": handler = TextBoxMouseEnter; break;
				case "MouseDoubleClick": handler = TextBoxMouseDoubleClick; break;
				case "MouseClick": handler = TextBoxMouseClick; break;
				case "MouseMove": handler = TextBoxMouseMove; break;
				case "MouseUp": handler = TextBoxMouseUp; break;
				case "MouseDown": handler = TextBoxMouseDown; break;
			}
			if (handler != null)
				handler(fTextBoxObject, EventArgs.Empty);
		}

		#endregion

		#region Pasting rows

		/// <summary>
		/// Pastes the clipboard text as rows below the current row (or at the end): one row a
		/// line, the tab-separated fields going to the visible columns in their display order.
		/// </summary>
		void PasteRows()
		{
			if (fReadOnly || !Clipboard.ContainsText())
				return;
			string text = Clipboard.GetText();
			PasteRowsFromText(text);
		}

		internal void PasteRowsFromText(string text)
		{
			if (string.IsNullOrEmpty(text))
				return;
			CommitAnyEdit();
			string[] lines = text.Replace("\r\n", "\n").Split('\n');
			int lineCount = lines.Length;
			if (lineCount > 0 && lines[lineCount - 1].Length == 0)
				lineCount--;
			List<int> cols = new List<int>();
			for (int i = 0; i < Cols.Count; i++)
				if (Cols[i].Visible)
					cols.Add(i);
			cols.Sort(delegate(int a, int b) { return Cols[a].Order.CompareTo(Cols[b].Order); });
			int insertAt = fCurCell.IsEmpty ? fRowCount : fCurCell.RowIndex + 1;
			BeginUpdate();
			try
			{
				for (int lineIndex = 0; lineIndex < lineCount; lineIndex++)
				{
					string[] fields = lines[lineIndex].Split('\t');
					iGRow row = Rows.Insert(insertAt);
					for (int k = 0; k < fields.Length && k < cols.Count; k++)
					{
						object value;
						if (!TextToCellValue(insertAt, cols[k] + 1, fields[k], out value))
							value = fields[k];
						row.Cells[cols[k]].Value = value;
					}
					insertAt++;
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		#endregion

		#region Drag and drop

		/// <summary>
		/// The row a drop at the client point puts rows before: the row under the point when the
		/// point is in its upper half, the next row when in the lower half, and the end of the grid
		/// below the last row.
		/// </summary>
		internal int GetDropRowBefore(Point clientPoint)
		{
			int rowIndex, rowY, rowHeight;
			if (GetRowFromY(clientPoint.Y, out rowIndex, out rowY, out rowHeight) && rowIndex >= 0 && rowIndex < fRowCount)
				return clientPoint.Y < rowY + rowHeight / 2 ? rowIndex : rowIndex + 1;
			return clientPoint.Y < CellsAreaBounds.Top && fRowCount > 0 ? 0 : fRowCount;
		}

		/// <summary>
		/// Scrolls the grid while something is dragged over its upper or lower edge.
		/// </summary>
		internal void DragDropAutoScroll(Point clientPoint)
		{
			Rectangle area = CellsAreaBounds;
			int edge = Math.Max(8, Font.Height);
			if (!CanScrollVert())
				return;
			if (clientPoint.Y < area.Top + edge)
				SetVScrollBarValue(fVScrollBar.Value - fVScrollBar.SmallChange, false);
			else if (clientPoint.Y > area.Bottom - edge)
				SetVScrollBarValue(fVScrollBar.Value + fVScrollBar.SmallChange, false);
		}

		#endregion

		#region Event raisers

		/// <summary>
		/// Occurs when the user starts dragging a cell with the mouse.
		/// </summary>
		[Category("Mouse")]
		[Description("Occurs when the user starts dragging a cell with the mouse.")]
		public event iGStartDragCellEventHandler StartDragCell;

		/// <summary>
		/// Touch gestures are not decoded: WM_GESTURE goes on to the default window procedure.
		/// </summary>
		bool DecodeGesture(ref Message m)
		{
			return false;
		}

		void DoCancelEdit(int rowIndex, int colIndex)
		{
			OnCancelEdit(new iGCancelEditEventArgs(rowIndex, colIndex - 1));
		}

		void InvalidateRowHdr(int rowIndex)
		{
			// The row header shows the Editing glyph while a cell of the row is edited.
			if (fRedraw && !IsDisposed && rowIndex >= 0)
				Invalidate();
		}

		/// <summary>
		/// Raises the RequestEdit event.
		/// </summary>
		protected virtual void OnRequestEdit(iGRequestEditEventArgs e)
		{
			if (RequestEdit != null)
				RequestEdit(this, e);
		}

		/// <summary>
		/// Raises the QuitCustomEdit event.
		/// </summary>
		protected virtual void OnQuitCustomEdit(EventArgs e)
		{
			if (QuitCustomEdit != null)
				QuitCustomEdit(this, e);
		}

		/// <summary>
		/// Raises the BeforeCommitEdit event.
		/// </summary>
		protected virtual void OnBeforeCommitEdit(iGBeforeCommitEditEventArgs e)
		{
			if (BeforeCommitEdit != null)
				BeforeCommitEdit(this, e);
		}

		/// <summary>
		/// Raises the AfterCommitEdit event.
		/// </summary>
		protected virtual void OnAfterCommitEdit(iGAfterCommitEditEventArgs e)
		{
			if (AfterCommitEdit != null)
				AfterCommitEdit(this, e);
		}

		/// <summary>
		/// Raises the CancelEdit event.
		/// </summary>
		protected virtual void OnCancelEdit(iGCancelEditEventArgs e)
		{
			if (CancelEdit != null)
				CancelEdit(this, e);
		}

		#endregion
	}
}
