using System;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

using EvteRio.Windows.iGridLib.iGInternalInfrastructure;


namespace EvteRio.Windows.iGridLib
{
	#region iGrid class

	public partial class iGrid : Control, ISupportInitialize
	{
		#region Grid

		#region Protected methods

		/// <summary>
		/// Raises the ColHdrComboAfterCommit event. This method is called after the selection of an item in the drop-down list is committed and allows you to update the entire grid.
		/// </summary>
		/// <param name="e">An iGColHdrComboAfterCommitEventArgs that contains the event data.</param>
		protected virtual void OnColHdrComboAfterCommit(iGColHdrComboAfterCommitEventArgs e)
		{
			if (ColHdrComboAfterCommit != null)
				ColHdrComboAfterCommit(this, e);
		}
		/// <summary>
		/// Raises the ColHdrComboCancel event. This method is called when the selection is canceled.
		/// </summary>
		/// <param name="e">An iGColHdrComboCancelEventArgs that contains the event data.</param>
		protected virtual void OnColHdrComboCancel(iGColHdrComboCancelEventArgs e)
		{
			if (ColHdrComboCancel != null)
				ColHdrComboCancel(this, e);
		}

		#endregion

		#region Public members
		
		/// <summary>
		/// Gets or sets a value indicating whether the cells can be edited.
		/// </summary>
		[DefaultValue(false)]
		[Category("Behavior")]
		[Description("Determines whether the cells can be edited.")]
		public bool ReadOnly
		{
			get
			{
				return fReadOnly;
			}
			set 
			{
				// An unchanged value skips the repaint. A changed value repaints only while
				// redrawing is enabled.
				if(value == fReadOnly)
					return;
				fReadOnly = value;
				if(fRedraw)
					Invalidate();
			}

		}

		/// <summary>
		/// Gets or sets a value indicating whether any mouse action is locked. If this property is true, any mouse action is locked, otherwise is unlocked.
		/// </summary>
		[DefaultValue(false)]
		[Browsable(false)]
		public bool MouseDownLocked 
		{ 
			get 
			{
				return fMouseDownLocked; 
			}
		
			set 
			{ 
				fMouseDownLocked = value;
				// The lock is copied to both scroll bars, so they also ignore mouse presses while
				// it is set.
				fHScrollBar.MouseDownLocked = value;
				fVScrollBar.MouseDownLocked = value;
			} 

		}

		/// <summary>
		/// Gets a value indicating whether a cell is in edit mode.
		/// </summary>
		[Browsable(false)]
		public bool IsEditing 
		{ 
			get 
			{
				// A cell counts as editing exactly while fEditCell is non-empty.
				return !fEditCell.IsEmpty;
			} 

		}

		/// <summary>
		/// Gets or sets a value indicating whether the grid's current cell is drawn as the grid is focused.
		/// This property is useful if you need to programmatically change a selection and you need the selection to be drawn as focused even if the grid is not focused.
		/// </summary>
		[Browsable(false), DefaultValue(false)]
		public bool DrawAsFocused
		{
			get 
			{
				return fDrawAsFocused;
			}
			set 
			{
				fDrawAsFocused = value;
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether the current cell's drop-down button is pressed.
		/// </summary>
		[Browsable(false), DefaultValue(false)]
		public bool CurCellComboPressed
		{
			get
			{
				return fCurCellComboPressed;
			}
			set
			{
				fCurCellComboPressed = value;
				// Only pressing the button forces a repaint. Setting false leaves repainting to
				// the caller.
				if(value)
					InvalidateCurrentCellOrRowIfNecessary();
			}
		}
		/// <summary>
		/// You may need to access the text box used to edit a text cell in an owner-drawn cell editor, for example.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public iGTextBox TextBox
		{ 
			get
			{
				// The text box is created on first access and reused afterwards.
				if(fTextBoxObject == null)
					fTextBoxObject = new iGTextBox(this);
				return fTextBoxObject;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to show a standard error message for a text box cell while converting an entered text to the cell's value. True for not showing the message.
		/// </summary>
		[DefaultValue(false)]
		[Category("Behavior")]
		[Description("Determines whether to display a standard error message for a text box cell while converting an entered text to the cell's value.")]
		public bool SilentValidation
		{
			get 
			{
				return fSilentValidation;
			}
			set
			{
				fSilentValidation = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the single mouse click starts editing a not current cell. 
		/// If False, only the current cell can be edited with the single mouse click; otherwise, the single click on any of the cells starts its editing.
		/// </summary>
		[DefaultValue(false)]
		[Category("Behavior")]
		[Description("Determines whether the single mouse click starts editing a not current cell. If False, only the current cell can be edited with the single mouse click; otherwise, the single click on any of the cells starts its editing.")]
		public bool SingleClickEdit
		{
			get 
			{
				return fSingleClickEdit;
			}
			set 
			{
				fSingleClickEdit = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the grid must hide the drop-down even while the drop-down form is focused when the grid form gets deactivated.
		/// If True, this property sets the DropDownManager's DoNotHideWhenDeactivate property for the grid to False while there is a visible drop-down form for the grid, otherwise, to True.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool HideDropDownOnDeactivate
		{
			get 
			{
				return fHideDropDownOnDeactivate;
			}
			set 
			{
				fHideDropDownOnDeactivate = value;
				// The change reaches the drop-down manager immediately only while a drop-down form
				// is visible. Otherwise it is just stored.
				if(fDropDownManager != null && fDropDownManager.IsDropDownFormVisible)
					fDropDownManager.DoNotHideWhenDeactivate = ! fHideDropDownOnDeactivate;
			}
		}

		#endregion

		#region Events
		/// <summary>
		/// Occurs before the user starts cell editing.
		/// </summary>
		[Category("Editing")]
		[Description("Occurs before the user starts cell editing.")]
		public event iGRequestEditEventHandler RequestEdit;

		/// <summary>
		/// Occurs when the grid demands to quit custom editing immediately.
		/// </summary>
		[Category("Editing")]
		[Description("Occurs when the grid demands to quit custom editing immediately.")]
		public event EventHandler QuitCustomEdit;


		/// <summary>
		/// Occurs when the user tries to commit cell changes.
		/// </summary>
		[Category("Editing")]
		[Description("Occurs when the user tries to commit cell changes.")]
		public event iGBeforeCommitEditEventHandler BeforeCommitEdit;

		/// <summary>
		/// Occurs when the user has finished cell editing and the changes have been committed.
		/// </summary>
		[Category("Editing")]
		[Description("Occurs when the user has finished cell editing and the changes have been committed.")]
		public event iGAfterCommitEditEventHandler AfterCommitEdit;

		/// <summary>
		/// Occurs when the user has finished cell editing and the changes have been aborted.
		/// </summary>
		[Category("Editing")]
		[Description("Occurs when the user has finished cell editing and the changes have been aborted.")]
		public event iGCancelEditEventHandler CancelEdit;

		/// <summary>
		/// Occurs when the grid requests an auto-complete control for a cell. This event allows you to dynamically attach an auto-complete control to the cell.
		/// </summary>
		[Category("Editing")]
		[Description("Occurs when the grid requests an auto-complete control for a cell. This event allows you to dynamically attach an auto-complete control to the cell.")]
		public event iGRequestAutoCompleteControlEventHandler RequestAutoCompleteControl;

		/// <summary>
		/// Occurs when a key is pressed while editing a text box cell.
		/// </summary>
		[Category("Editing")]
		[Description("Occurs when a key is pressed while editing a text box cell.")]
		public event iGTextBoxKeyDownEventHandler TextBoxKeyDown;

		/// <summary>
		/// Occurs when a key is pressed while editing a text box cell.
		/// </summary>
		[Category("Editing")]
		[Description("Occurs when a key is pressed while editing a text box cell.")]
		public event iGTextBoxKeyPressEventHandler TextBoxKeyPress;

		/// <summary>
		/// Occurs when a key is released while editing a text box cell.
		/// </summary>
		[Category("Editing")]
		[Description("Occurs when a key is released while editing a text box cell.")]
		public event iGTextBoxKeyUpEventHandler TextBoxKeyUp;

		
		/// <summary>
		/// Occurs when the value of the text box in a text cell has been changed.
		/// </summary>
		[Category("Editing")]
		[Description("Occurs when the value of the text box in a text cell has been changed.")]
		public event iGTextBoxTextChangedEventHandler TextBoxTextChanged;

		/// <summary>
		/// Occurs before a key char is processed by the text box in a text cell. Allows you to filter the input chars.
		/// </summary>
		[Category("Editing")]
		[Description("Occurs before a key char is processed by the text box in a text cell. Allows you to filter the input chars.")]
		public event iGTextBoxFilterCharEventHandler TextBoxFilterChar;

		/// <summary>
		/// Occurs when the mouse pointer rests on the text box used to edit text cells.
		/// </summary>
		[Category("Editing")]
		[Description("Occurs when the mouse pointer rests on the text box used to edit text cells.")]
		public event EventHandler TextBoxMouseHover;

		/// <summary>
		/// Occurs when the mouse pointer leaves the text box used to edit text cells.
		/// </summary>
		[Category("Editing")]
		[Description("Occurs when the mouse pointer leaves the text box used to edit text cells.")]
		public event EventHandler TextBoxMouseLeave;

		/// <summary>
		/// Occurs when the mouse pointer enters the text box used to edit text cells.
		/// </summary>
		[Category("Editing")]
		[Description("Occurs when the mouse pointer enters the text box used to edit text cells.")]
		public event EventHandler TextBoxMouseEnter;

		/// <summary>
		/// Occurs when the text box used to edit text cells is double-clicked.
		/// </summary>
		[Category("Editing")]
		[Description("Occurs when the text box used to edit text cells is double-clicked.")]
		public event EventHandler TextBoxMouseDoubleClick;

		/// <summary>
		/// Occurs when the text box used to edit text cells is clicked by the mouse.
		/// </summary>
		[Category("Editing")]
		[Description("Occurs when the text box used to edit text cells is clicked by the mouse.")]
		public event EventHandler TextBoxMouseClick;

		/// <summary>
		/// Occurs when the mouse pointer is moved over the text box used to edit text cells.
		/// </summary>
		[Category("Editing")]
		[Description("Occurs when the mouse pointer is moved over the text box used to edit text cells.")]
		public event EventHandler TextBoxMouseMove;

		/// <summary>
		/// Occurs when the mouse pointer is over the text box used to edit text cells and a mouse button is released.
		/// </summary>
		[Category("Editing")]
		[Description("Occurs when the mouse pointer is over the text box used to edit text cells and a mouse button is released.")]
		public event EventHandler TextBoxMouseUp;
		
		/// <summary>
		/// Occurs when the mouse pointer is over the text box used to edit text cells and a mouse button is pressed.
		/// </summary>
		[Category("Editing")]
		[Description("Occurs when the mouse pointer is over the text box used to edit text cells and a mouse button is pressed.")]
		public event EventHandler TextBoxMouseDown;
		
		/// <summary>
		///	Occurs when the user tries to select an item in the drop-down list attached to the column header.
		/// </summary>
		[Category("Column Header Combo")]
		[Description("Occurs when the user tries to select an item in the drop-down list attached to the column header.")]
		public event iGColHdrComboBeforeCommitEventHandler ColHdrComboBeforeCommit;

		/// <summary>
		///	Occurs when the user has selected an item in the drop-down list attached to the column header.
		/// </summary>
		[Category("Column Header Combo")]
		[Description("Occurs when the user has selected an item in the drop-down list attached to the column header.")]
		public event iGColHdrComboAfterCommitEventHandler ColHdrComboAfterCommit;

		/// <summary>
		///	Occurs when the user has cancelled the selection of an item in the drop-down list attached to the column header.
		/// </summary>
		[Category("Column Header Combo")]
		[Description("Occurs when the user has cancelled the selection of an item in the drop-down list attached to the column header.")]
		public event iGColHdrComboCancelEventHandler ColHdrComboCancel;


		#endregion

		#region Protected methods

		/// <summary>
		/// Determines whether the specified key is a regular input key that the control should process.
		/// </summary>
		/// <param name="keyData">One of the Keys values</param>
		/// <returns>True if the specified key is a regular input key; otherwise, false.</returns>
		protected override bool IsInputKey(Keys keyData)
		{
			// Shift and Control are masked out before the switch, so Shift+Arrow, Ctrl+Home and
			// similar combinations are claimed exactly like the bare keys. Alt is not masked, so
			// Alt combinations always fall through to the base implementation.
			switch (keyData & (Keys)~(Keys.Shift) & (Keys)~(Keys.Control))
			{
				case Keys.ShiftKey:
				case Keys.ControlKey:
				case Keys.Space:
				case Keys.PageUp:
				case Keys.PageDown:
				case Keys.End:
				case Keys.Home:
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
					return true;

				// When ProcessTab is false, Tab stays a dialog key and moves focus to the next
				// control instead of reaching ProcessKeyDown.
				case Keys.Tab:
					if (fProcessTab)
						return true;
					return false;
				
				case Keys.Enter:
					if (fProcessEnter)
						return true;
					return false;
				
				// Escape is claimed only while search-as-type is active. Otherwise the form's
				// normal dialog-key handling, such as a cancel button, still receives it.
				case Keys.Escape:
					if (fSearchAsTypeObject != null && fSearchAsTypeObject.IsActive)
						return true;
					return false;

				default:
					return base.IsInputKey(keyData);
			}
		}

		bool IsInputSymbol(char @char)
		{
			return Char.IsLetterOrDigit(@char) || Char.IsWhiteSpace(@char) || Char.IsPunctuation(@char) ||
				Char.IsSymbol(@char);
		}


		/// <override/>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// The base call runs first so user KeyPress handlers can claim the character.
			// Search-as-type gets it next, and cell editing only sees characters neither of them
			// handled.
			base.OnKeyPress(e);

			if(e.Handled)
				return;

			SearchAsTypeProcessKeyPress(e);

			if(e.Handled)
				return;


			if(IsEditingInputChar(e.KeyChar))
			{
				iGCellNavigator curCell = fCurCell;
				bool curCellExists = !curCell.IsEmpty;
			
				// In MultiSimple mode, and in MultiExtended mode with a modifier held, space
				// toggles selection in ProcessKeyDown. In those cases it must not also start an
				// edit.
				if(e.KeyChar == ' ')
				{
					if(fSelectionMode == iGSelectionMode.MultiSimple)
						curCellExists = false;
					else if(fSelectionMode == iGSelectionMode.MultiExtended && 
						ModifierKeys != Keys.None)
						curCellExists = false;
				}
				
				if(curCellExists)
				{
					iGRowData curRowData = GetRowDataInternal(curCell.RowIndex);
					iGCellStyle curCellStyle = GetCellDataInternal(curCell.RowIndex, curCell.ColIndex).Style;
					iGCellStyle curColCellStyle = GetColData(curCell.ColIndex).CellStyle;
					
					// An editor is already open, so the character goes to it rather than starting
					// a new edit. It uses the edit cell's indexes, not the current cell's.
					if(IsGridInTextEdit())
					{
						// here we are under the already exsiting editor
						char charToFilter = e.KeyChar;
						// The filter may rewrite the character or set it to '\0'. '\0' drops the
						// character; anything else is appended as the filter left it.
						e.Handled = DoTextBoxFilterChar(fEditCell.RowIndex, fEditCell.ColIndex, ref charToFilter, false);
						if(charToFilter != '\0')
						{
							fCellEditControl.Text += charToFilter;
							// The caret is put after the appended text, so further typing
							// continues at the end. A null Text is treated as length 0.
							fCellEditor.SelectionStart = fCellEditControl.Text == null ? 0 : fCellEditControl.Text.Length;
						}
					}
					else // here we aren't under the editor
					{
						// The last argument is true only for rows of type Normal.
						e.Handled = StartEditCellOnKeyPress(e.KeyChar, Keys.None, curCellStyle,
							curRowData.CellStyle, curColCellStyle, curRowData.Type == iGRowType.Normal);
					}
				}
			}
		}

        /// <override/>
		protected override bool IsInputChar(char charCode)
		{
			// A character counts as input when either search-as-type or cell editing wants it.
			// Both KeyPress paths therefore receive it instead of the form's mnemonic handling.
			return IsSearchAsTypeInputChar(charCode) || IsEditingInputChar(charCode);
		}

		bool IsEditingInputChar(char charCode)
		{
			// Tab (9) and carriage return (13) are excluded here because they are handled as keys
			// in ProcessKeyDown, not as typed characters.
			return IsInputSymbol(charCode) && charCode != 9 && charCode != 13;
		}

		/// <override/>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// User handlers run first, then search-as-type, then grid navigation. Each later stage
			// runs only if nothing earlier set Handled.
			base.OnKeyDown(e);

			if(! e.Handled)
				SearchAsTypeProcessKeyDown(e);

			if (! e.Handled)
				e.Handled = ProcessKeyDown(e.KeyCode, e.Shift, e.Control, e.Alt);

			// After a handled key, any mouse action in progress is stopped and the hover state is
			// recomputed from the current pointer position.
			if(e.Handled)
				if(StopAnyMouseAction(false))
					ProcessMouseMove();
		}

		bool ProcessKeyDown(Keys keyCode, bool shift, bool control, bool alt)
		{
			// In right-to-left layout the meanings of Left and Right are swapped below.
			bool rtl = (RightToLeft == RightToLeft.Yes);

			iGCellNavigator curCell = fCurCell;
			bool curCellAction = false;
			// Shift extends the selection only in the two multi-selection modes. In other modes
			// the Shift state is ignored for row movement.
			bool multiSelectionShiftset = 
				(fSelectionMode == iGSelectionMode.MultiExtended ||
					fSelectionMode == iGSelectionMode.MultiSimple) && shift;
							
			switch(keyCode)
			{
				case Keys.Enter:
				case Keys.F2:
				case Keys.F4:
					// Modified Enter, F2 and F4 are reported unhandled so other handlers can use
					// them.
					if(alt || control || shift)
						return false;
					if(keyCode == Keys.Enter && !fProcessEnter)
						return false;
					if(!curCell.IsEmpty) // if cur cell exists
					{
						iGCellStyle cellCellStyle = GetCellDataInternal(curCell.RowIndex, curCell.ColIndex).Style;
						iGCellStyle colCellStyle = fColDatas[curCell.ColIndex].CellStyle;
						iGRowData rowData = GetRowDataInternal(curCell.RowIndex);
						
						// Enter on a row with a visible tree button toggles expansion instead of
						// editing. This happens only for group rows, or in row mode without a
						// current cell. If BeforeRowStateChanged refuses, the key is reported
						// unhandled.
						if(keyCode == Keys.Enter && rowData.TreeButton == iGTreeButtonState.Visible)
						{
							// ExpandCollapse for tree cell
							if(IsGroupRow(rowData) || (fRowMode && ! fRowModeHasCurCell))
							{
								if(DoBeforeRowStateChanged(curCell.RowIndex, rowData.Expanded))
								{
									ExpandCollapseRow(curCell.RowIndex, rowData, ! rowData.Expanded);
									DoAfterRowStateChanged(curCell.RowIndex, ! rowData.Expanded);
									break;
								}
								else
									return false;
							}
						}

						// F4 only opens cells that can be edited with a drop-down. Otherwise the
						// key is left unhandled.
						if(keyCode == Keys.F4)
						{
							if(! CanEditCellWithDropDown(cellCellStyle, rowData.CellStyle, colCellStyle))
								return false;
						}
						
						// Enter passes '\r' and F2/F4 pass '\0' as the starting character. A
						// refused edit makes the key unhandled. With no current cell, the key is
						// still reported handled.
						if(!StartEditCellOnKeyPress(keyCode == Keys.Enter ? '\r' : '\0', keyCode, cellCellStyle, 
							rowData.CellStyle, colCellStyle, true))
							return false;
					}
					break;

				case Keys.Escape:
					if(alt || control || shift)
						return false;
					
					CancelSearchAsType();
					
					break;

				case Keys.Tab :
				case Keys.Left :
				case Keys.Right :
					// shift+tab, or left (right in right-to-left mode)
					if((!rtl && (keyCode == Keys.Left)) || ((rtl && (keyCode == Keys.Right)) || ((keyCode == Keys.Tab) && shift)))
					{
						// Left (Right in right-to-left) first collapses an expanded tree row,
						// again only for group rows or row mode without a current cell. If the
						// collapse is refused, execution falls through to ordinary movement. Tab
						// never collapses.
						if(!curCell.IsEmpty && keyCode != Keys.Tab)
						{
							iGRowData rowData = GetRowDataInternal(curCell.RowIndex);
							if(rowData.TreeButton == iGTreeButtonState.Visible && rowData.Expanded)
							{
								if(IsGroupRow(rowData) || (fRowMode && ! fRowModeHasCurCell))
								{
									if(DoBeforeRowStateChanged(curCell.RowIndex, rowData.Expanded))
									{
										ExpandCollapseRow(curCell.RowIndex, rowData, false);
										DoAfterRowStateChanged(curCell.RowIndex, false);
										break;
									}
								}
							}
						}

						// In cell mode, or row mode with a current cell, horizontal keys move
						// between columns. In row mode without a current cell, Tab moves between
						// rows and Left/Right scroll horizontally.
						if(!fRowMode || fRowModeHasCurCell)
						{
							if(fSelectionMode != iGSelectionMode.None)
							{
								ActionPrevCol(false);
								curCellAction = true;
								break;
							}
						}
						// With selection mode None, Tab does nothing, but the key is still
						// reported handled.
						if(keyCode == Keys.Tab)
						{
							if(fSelectionMode != iGSelectionMode.None)
							{
								ActionPrevRow(false, multiSelectionShiftset);			
								curCellAction = true;
							}
						}
						else
						{
							if(CanScrollHorz())
								SetHScrollBarValue(fHScrollBar.Value - fHScrollBar.SmallChange,false);
						}
					}
					// tab, or right (left in right-to-left mode)
					else
					{
						// This mirrors the branch above. Right (Left in right-to-left) expands a
						// collapsed tree row before any column movement.
						if(!curCell.IsEmpty && keyCode != Keys.Tab)
						{
							iGRowData rowData = GetRowDataInternal(curCell.RowIndex);
							if(rowData.TreeButton == iGTreeButtonState.Visible && !rowData.Expanded)
							{
								if(IsGroupRow(rowData) || (fRowMode && ! fRowModeHasCurCell))
								{
									if(DoBeforeRowStateChanged(curCell.RowIndex, rowData.Expanded))
									{
										ExpandCollapseRow(curCell.RowIndex, rowData, true);
										DoAfterRowStateChanged(curCell.RowIndex, true);
										break;
									}
								}
							}
						}

						if(!fRowMode || fRowModeHasCurCell)
						{
							if(fSelectionMode != iGSelectionMode.None)
							{
								ActionNextCol(false);
								curCellAction = true;
								break;
							}
						}
						if(keyCode == Keys.Tab)
						{
							if(fSelectionMode != iGSelectionMode.None)
							{
								ActionNextRow(false, multiSelectionShiftset);				
								curCellAction = true;
							}
						}
						else
						{
							if(CanScrollHorz())
								SetHScrollBarValue(fHScrollBar.Value + fHScrollBar.SmallChange,false);
						}
					}

					break;

				// Without a selection mode there is no current cell to move, so the arrow and page
				// keys only scroll, by SmallChange or LargeChange.
				case Keys.Up:
					if(fSelectionMode != iGSelectionMode.None)
					{
						ActionPrevRow(false, multiSelectionShiftset);				
						curCellAction = true;
					}
					else if(CanScrollVert())
						SetVScrollBarValue(fVScrollBar.Value - fVScrollBar.SmallChange,false);
					break;

				case Keys.Down :
					if(fSelectionMode != iGSelectionMode.None)
					{
						ActionNextRow(false, multiSelectionShiftset);				
						curCellAction = true;
					}
					else if(CanScrollVert())
						SetVScrollBarValue(fVScrollBar.Value + fVScrollBar.SmallChange,false);
					break;
				
				case Keys.PageUp :
					if(fSelectionMode != iGSelectionMode.None)
					{
						ActionPrevPage(false, multiSelectionShiftset);				
						curCellAction = true;
					}
					else if(CanScrollVert())
						SetVScrollBarValue(fVScrollBar.Value - fVScrollBar.LargeChange,false);
					break;

				case Keys.PageDown :
					if(fSelectionMode != iGSelectionMode.None)
					{
						ActionNextPage(false, multiSelectionShiftset);				
						curCellAction = true;
					}
					else if(CanScrollVert())
						SetVScrollBarValue(fVScrollBar.Value + fVScrollBar.LargeChange,false);
					break;

				case Keys.Home:
					// Ctrl+Home, or Home in row mode without a current cell, goes to the first
					// row. Plain Home stays in the current row and goes to its first column. End
					// mirrors this.
					if(control || (fRowMode && ! fRowModeHasCurCell))
						ActionFirstRowCol(false, multiSelectionShiftset);
					else
						ActionFirstCol(false);
					curCellAction = true;
					break;

				case Keys.End:
					if(control || (fRowMode && ! fRowModeHasCurCell))
						ActionLastRowCol(false, multiSelectionShiftset);
					else
						ActionLastCol(false);
					curCellAction = true;
					break;

				// MultiExtended passes the Control state and MultiSimple always passes true.
				// MultiSimple therefore toggles the current cell as if Ctrl were held.
				case Keys.Space:
					if(!curCell.IsEmpty)
					{
						if(fSelectionMode == iGSelectionMode.MultiExtended)
							ChangeSelectionOnCellMouseDown(curCell.RowIndex, curCell.ColIndex,
								control, false, false);
						else if(fSelectionMode == iGSelectionMode.MultiSimple)
							ChangeSelectionOnCellMouseDown(curCell.RowIndex, curCell.ColIndex,
								true, false, false);
					}
					break;

				default:
					return false;
			}

			// The selection follows the current cell when a navigation action changed its row. In
			// cell mode, any change of column also counts, even without a navigation action.
			if(((curCellAction && fCurCell.RowIndex != curCell.RowIndex) || (!fRowMode && fCurCell.ColIndex != curCell.ColIndex)))
				ChangeSelectionOnCurCellKeyboardChange(curCell, control, shift);
			
			// Every recognized key that did not return false earlier is consumed, even if nothing
			// changed.
			return true;
		}

		#endregion

		#endregion

		#region Events

		/// <summary>
		/// Occurs before iGrid starts searching as typing and allows you to dynamically specify the match rule for a column. 
		/// </summary>
		[Category("Search-as-Type")]
		[Description("Occurs before iGrid starts searching as typing and allows you to dynamically specify the match rule for a column.")]
		public event iGRequestSearchAsTypeMatchRuleEventHandler RequestSearchAsTypeMatchRule;

		/// <summary>
		/// Occurs when searching as typing by a custom criterion and allows you to specify whether a cell matches the search criterion.
		/// </summary>
		[Category("Search-as-Type")]
		[Description("Occurs when searching as typing by a custom criterion and allows you to specify whether a cell matches the search criterion.")]
		public event iGSearchAsTypeCustomCompareEventHandler SearchAsTypeCustomCompare;

		/// <summary>
		/// Occurs when the set of visible rows has changed when searching as typing. 
		/// </summary>
		[Category("Search-as-Type")]
		[Description("Occurs when the set of visible rows has changed when searching as typing.")]
		public event EventHandler SearchAsTypeRowSetChanged;
		#endregion

		#region  Search-as-Type feature

		#region Properties
		/// <summary>
		/// Gets a cell search object of the grid.
		/// </summary>
		[Category("Behavior"), Description("Determines the search as type behavior of the grid.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		TypeConverter("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0")]
		public iGSearchAsType SearchAsType 
		{
			get 
			{
				// The object is created on first read, so this property never returns null.
				AdjustSearchAsTypeObject();
				return fSearchAsTypeObject;
			}
		}
		#endregion
		
		#region Keyboard processing
		bool IsSearchAsTypeFilteringActive()
		{
			AdjustSearchAsTypeObject();
			return fSearchAsTypeObject.fManager != null &&
				fSearchAsTypeObject.fManager.IsActive && 
				fSearchAsTypeObject.fManager.Mode == iGSearchAsTypeMode.Filter;
		}

		/// <summary>
		/// Lazy creation. Callers that must not create the object, such as CancelSearchAsType, test
		/// the field directly instead.
		/// </summary>
		void AdjustSearchAsTypeObject()
		{
			if(fSearchAsTypeObject == null)
				fSearchAsTypeObject = new iGSearchAsType(this);
		}
		
		bool IsSearchAsTypeActive()
		{
			AdjustSearchAsTypeObject();
			return fSearchAsTypeObject.fManager != null && fSearchAsTypeObject.fManager.IsActive;
		}

		void CancelSearchAsType()
		{
			if(fSearchAsTypeObject == null)
				return;
			fSearchAsTypeObject.Cancel(false);
		}

		void SearchAsTypeProcessKeyPress(KeyPressEventArgs e)
		{
			AdjustSearchAsTypeObject();
			// The manager is created and fed keys only when Mode is nonzero. AdjustManager
			// guarantees fManager exists before it is used.
			if(System.Convert.ToInt32(fSearchAsTypeObject.Mode) != 0)
			{
				fSearchAsTypeObject.AdjustManager();
				fSearchAsTypeObject.fManager.OnKeyPress(e);
			}
		}

		bool IsSearchAsTypeInputChar(char charCode)
		{
			AdjustSearchAsTypeObject();

			if(System.Convert.ToInt32(fSearchAsTypeObject.Mode) != 0)
			{
				fSearchAsTypeObject.AdjustManager();
				return fSearchAsTypeObject.fManager.IsInputChar(charCode);
			}
			else
				return false;
		}

		void SearchAsTypeProcessKeyDown(KeyEventArgs e)
		{
			AdjustSearchAsTypeObject();
			if(System.Convert.ToInt32(fSearchAsTypeObject.Mode) != 0)
			{
				fSearchAsTypeObject.AdjustManager();
				fSearchAsTypeObject.fManager.OnKeyDown(e);
			}
		}
		#endregion

		#region Events

		internal iGMatchRule DoRequestSearchAsTypeMatchRule(int colIndex, iGMatchRule matchRule)
		{
			// Column indexes arrive here one higher than the public index put into the event args.
			// Row indexes are passed unchanged.
			iGRequestSearchAsTypeMatchRuleEventArgs e = new iGRequestSearchAsTypeMatchRuleEventArgs(colIndex - 1, 
				matchRule);
			OnRequestSearchAsTypeMatchRule(e); 
			return e.MatchRule;
		}
		
		internal bool DoSearchAsTypeCustomCompare(int rowIndex, int colIndex, String searchText)
		{
			// The same one-higher column offset as in DoRequestSearchAsTypeMatchRule.
			iGSearchAsTypeCustomCompareEventArgs e = new iGSearchAsTypeCustomCompareEventArgs(rowIndex, colIndex - 1, searchText);
			OnSearchAsTypeCustomCompare(e);
			return e.Match;
		}

		internal void DoSearchAsTypeRowSetChanged()
		{
			OnSearchAsTypeRowSetChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Raises the RequestSearchAsTypeMatchRule event. This method is called when the grid starts searching and allows you to dynamically specify the match rule for columns.
		/// </summary>
		/// <param name="e">A iGRequestSearchAsTypeMatchRuleEventArgs that contains the event data.</param>
		protected virtual void OnRequestSearchAsTypeMatchRule(iGRequestSearchAsTypeMatchRuleEventArgs e)
		{
			if(RequestSearchAsTypeMatchRule != null)
				RequestSearchAsTypeMatchRule(this, e);
		}
		
		/// <summary>
		/// Raises the SearchAsTypeCustomCompare event. This method is called when compairing each cell value by a custom criterion and allows to specify whether a cell matches the search criterion.
		/// </summary>
		/// <param name="e">A iGSearchAsTypeCustomCompareEventArgs that contains the event data.</param>
		protected virtual void OnSearchAsTypeCustomCompare(iGSearchAsTypeCustomCompareEventArgs e)
		{
			if(SearchAsTypeCustomCompare != null)
				SearchAsTypeCustomCompare(this, e);
		}

		/// <summary>
		/// Raises the SearchAsTypeRowSetChanged event. This method is called when the set of visible rows has changed while searching as typing.
		/// </summary>
		/// <param name="e">A System.EventArgs that contains the event data.</param>
		protected virtual void OnSearchAsTypeRowSetChanged(EventArgs e)
		{
			if(SearchAsTypeRowSetChanged != null)
				SearchAsTypeRowSetChanged(this, e);
		}

		#endregion

		#endregion

		#region Key processing

		#region Properties

		/// <summary>
		/// Gets or sets a value indicating whether the grid should process the Tab key.
		/// </summary>
		[DefaultValue(true), Category("Behavior")]
		[Description("Determines whether the grid should process the Tab key.")]
		public bool ProcessTab
		{
			get 
			{
				return fProcessTab;
			}

			set 
			{
				fProcessTab = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the grid should process the Enter key and start editing when it is pressed.
		/// </summary>
		[DefaultValue(true), Category("Behavior")]
		[Description("Determines whether the grid should process the Enter key and start editing when it is pressed.")]
		public bool ProcessEnter
		{
			get 
			{
				return fProcessEnter;
			}

			set 
			{
				fProcessEnter = value;
			}
		}

		#endregion



		#endregion

		#region Serialize Logic

        /// <summary>
        /// The field is created lazily, so it may still be null here if SearchAsType was never
        /// read.
        /// </summary>
        System.Boolean ShouldSerializeSearchAsType() { return iGInternalInfrastructure.iGSerializeManager.ShouldSerialize(fSearchAsTypeObject); }
        void ResetSearchAsType() { iGInternalInfrastructure.iGSerializeManager.Reset(fSearchAsTypeObject); }
		#endregion

		#region Mouse

		#region Protected methods

		/// <override/>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// The grid updates its own hover and drag state before user MouseMove handlers run, so
			// they see the new state. The other mouse overrides follow the same order.
			ProcessMouseMove(e.X, e.Y, e.Button);
			base.OnMouseMove(e);
		}

		/// <override/>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			ProcessMouseDown(e.X, e.Y, e.Button);
			base.OnMouseDown(e);
		}

		/// <override/>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			ProcessMouseUp(e.X, e.Y, e.Button);

			base.OnMouseUp(e);
		}

		/// <override/>
		protected override void OnDoubleClick(EventArgs e)
		{
			ProcessDoubleClick();
			base.OnDoubleClick(e);
		}

		/// <override/>
		protected override void OnMouseLeave(EventArgs e)
		{
			// During auto-scroll with no pending mouse state, leaving the control keeps the mouse
			// state so scrolling can continue. Otherwise hover and press state are cleared.
			if(! IsAutoScroll() || fMouseData.State != iGControlState.Normal)
				EmptyMouse();

			ResetChangeSelectionOnMouseUp();
			
			base.OnMouseLeave(e);
		}

		/// <override/>
		protected override void OnLeave(EventArgs e)
		{
			// Losing focus ends any mouse action, cancels search-as-type and drops a selection
			// change waiting for mouse up.
			EmptyMouse();
			CancelSearchAsType();
			ResetChangeSelectionOnMouseUp();
			base.OnLeave(e);
		}

		/// <override/>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			// Any mouse action in progress is stopped first, and hover is recomputed at the wheel
			// position.
			if(StopAnyMouseAction(false))
				ProcessMouseMove(e.X, e.Y, Control.MouseButtons);

			bool canScrollHorz = CanScrollHorz(); 
			bool canScrollVert = CanScrollVert();
			
			// Scrolling happens only if any open edit commits. A failed commit leaves the view
			// where it is.
			if((canScrollHorz || canScrollVert) && CommitAnyEdit())
			{
				// Ctrl alone prefers horizontal scrolling. Any other modifier state, including
				// Ctrl+Shift, prefers vertical. Either falls back to the other direction when the
				// preferred one cannot scroll.
				if(ModifierKeys == Keys.Control) // only ctrl key is pressed when we wheel
				{
					if(CanScrollHorz())
						HScrollBarWheel(e.Delta);
					else if(CanScrollVert())
						VScrollBarWheel(e.Delta);
				}
				else if(CanScrollVert())
					VScrollBarWheel(e.Delta);
				else if(CanScrollHorz())
					HScrollBarWheel(e.Delta);
			}
			base.OnMouseWheel(e);
		}	

		#endregion

		#region Mouse Modes Processing

		#region Internal methods
		internal void ProcessMouseMove(int x, int y, MouseButtons button)
		{
			if(fDisposed)
				return;

			// Any move clears the first-down lock, so the lock swallows at most a press that
			// arrives before the pointer moves.
			fLockFirstMouseDown = false;

			// While auto-scrolling, all moves go to auto-scroll and hover tracking is suspended.
			if(IsAutoScroll())
			{
				AutoScrollMouseMove(x, y);
				return;
			}

			// While the grid holds capture, moves are routed by the area recorded at the press,
			// not by the current point. A drag keeps reaching the same handler after it leaves
			// that area.
			if(IsMouseCapturedByGrid())
			{
				if(fMouseData.Area == iGMouseArea.PressedSelection)
					ProcessSelectionMouseMovePressed(x, y);
				else if(fMouseData.Area == iGMouseArea.Header)
					ProcessHeaderMouseMovePressed(x, y, button);
				else if(fMouseData.Area == iGMouseArea.Footer)
					ProcessFooterMouseMovePressed(x, y, button);
				else if(fMouseData.Area == iGMouseArea.RowResize)
					ProcessRowResizeAreaMouseMovePressed(x, y);
				else if(fMouseData.Area == iGMouseArea.RowHdr)
					ProcessRowHdrMouseMovePressed(x, y, button);
				else if(fMouseData.Area == iGMouseArea.Cells)
					ProcessCellsMouseMovePressed(x, y, button);
			}
			else 
			{
				// Hover areas are tested in this order. The row resize zone is checked before the
				// row header and cells, so it wins where they overlap.
				if(IsPointOverHeader(x, y))
					ProcessHeaderMouseMove(x, y, button);
				else if(IsPointOverFooter(x, y))
					ProcessFooterMouseMove(x, y, button);
				else
				{
					RowToResizeInfo rowInfo;
					if(GetRowToResize(x, y, out rowInfo))
						ProcessRowResizeAreaMouseMove(x, y, button, rowInfo);
					else if(IsPointOverRowHeader(x, y))
						ProcessRowHdrMouseMove(x, y, button);
					else if(IsPointOverCellsArea(x, y)) // we are on the cells part
						ProcessCellsMouseMove(x, y, button);
					else
						EmptyMouse();
				}
			}
		
		}

		
		internal void ProcessMouseDown(int x, int y, MouseButtons button)
		{
			if(fDisposed)
				return;

            // Focus is taken first so keyboard handling and editing work after the click.
            if (fDoNotFocusOnMouseDown == false && Focused == false)
				Focus();
			
			// A click cancels search-as-type unless it is filtering. In filter mode, the filtered
			// row set survives clicks.
			if(!IsSearchAsTypeFilteringActive())
				CancelSearchAsType();

			// The press is ignored while a text editor is open or mouse presses are locked. The
			// first-down lock is cleared so it eats only one press.
			if(IsGridInTextEdit() || fMouseDownLocked || fLockFirstMouseDown)
			{
				fLockFirstMouseDown = false;
				return;
			}

			// Sampled before StopAnyMouseAction so the routing below depends on the auto-scroll
			// state at the moment of the press.
			bool isAutoScroll = IsAutoScroll();
            // fMouseData is refreshed for the press point before routing. This happens when an
            // action was just stopped or no area is recorded yet.
            if (StopAnyMouseAction(false))
            {
                ProcessMouseMove(x, y, Control.MouseButtons);
            }
            else if (fMouseData.IsEmpty)
            {
                // An empty fMouseData after the refresh means the press landed outside every area,
                // and it is handled as an empty-area click.
                ProcessMouseMove(x, y, Control.MouseButtons);
            }

			if(!isAutoScroll)
			{
				// The middle button starts auto-scroll anywhere in the grid, regardless of the
				// area under the pointer.
				if(button == MouseButtons.Middle)
					StartAutoScrollOnMouseDown(x, y, button);
				else if(! fMouseData.IsEmpty)
				{
					if(fMouseData.Area == iGMouseArea.Header)
						ProcessHeaderMouseDown(x, y, button);
					else if(fMouseData.Area == iGMouseArea.Footer)
						ProcessFooterMouseDown(x, y, button);
					else if(fMouseData.Area == iGMouseArea.RowResize)
						ProcessRowResizeAreaMouseDown(x, y, button);
					else if(fMouseData.Area == iGMouseArea.RowHdr)
						ProcessRowHdrMouseDown(x, y, button);
					else if(fMouseData.Area == iGMouseArea.Cells)
						ProcessCellsMouseDown(x, y, button);
				}
				else // over the empty area
					ProcessEmptyAreaMouseDown(x, y, button);
			}

		}

		#endregion

		#endregion

		#endregion
	}

	#endregion
}
