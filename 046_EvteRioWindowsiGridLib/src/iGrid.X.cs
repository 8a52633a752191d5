using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.iGInternalInfrastructure;
using System.ComponentModel.Design;
using System.Security;
using System.Security.Permissions;


#pragma warning disable 1591

namespace EvteRio.Windows.iGridLib
{
	#region iGrid

	/// <summary>
	/// Represents the grid control. Allows you to display and edit tabular data in a fast way.
	/// </summary>
	public partial class iGrid:Control, ISupportInitialize
	{
		#region FIELDS
		private iGRowHeader fRowHeader;

		#region SELECTION

		private iGInternalOrderedCellCollection fSelectedCells;
		private iGInternalOrderedRowCollection fSelectedRows;

		/// <summary>Determines whether the row mode of selection is on. In this mode the user can select only separate rows.</summary>
		internal bool fRowMode;

		/// <summary>Determines whether cells which are not visible (because they are placed under non-bottom footers or inside grouped
		/// rows) can be selected and highlighted. When this property is true, selecting a range of cells does not take into account 
		/// whether cells are fully visible. All invisible cells within such a selected range are selected anyway. When this property 
		/// is false, selecting a range of cells takes into account visibility of cells and checks whether all cells in the selected 
		/// range are visible. When group rows are expanded/collapsed, the cells which are no longer visible become deselected.</summary>
		internal bool fSelectInvisibleCells;
		internal iGRowSelectionInCellModeTypes fRowSelectionInCellMode;

		/// <summary>Determines whether cells can be scrolled in the vertical direction. When it is false, the user cannot select invisible 
		/// cells by performing range selection (because none of the invisible cells can become visible when the user drags the mouse beyond
		/// the top or bottom border of the client area of the grid).</summary>
		internal bool fAreCellsSrollableVert;

		/// <summary>Determines whether cells can be scrolled in the horizontal direction. When it is false, the user cannot select invisible 
		/// cells by performing range selection (because none of the invisible cells can become visible when the user drags the mouse over 
		/// the left or right border of the client area of the grid).</summary>
		internal bool fAreCellsSrollableHorz;
		#endregion
		#region COL DISPOSITIONS
		#endregion
		#region MOUSE
		#endregion
		#region RESIZE


		#endregion
		#region CUR CELL

		#endregion
		#region PRIVATE FIELDS

		#endregion
		#endregion
		#region METHODS
		#region Events
		#region ColHeader

		/// <summary>Occurs when a column header is clicked.</summary>
		[Category("Column Header Action")]
		[Description("Occurs when a column header is clicked.")]
		public event iGColHdrClickEventHandler ColHdrClick;

		/// <summary>Occurs when a column header is double-clicked.</summary>
		[Category("Column Header Action")]
		[Description("Occurs when a column header is double-clicked.")]
		public event iGColHdrDoubleClickEventHandler ColHdrDoubleClick;

		/// <summary>Occurs when the mouse pointer is over a column header and a mouse button is pressed.
		/// Using this event you can prohibit sorting of a column and indication of the pressed state of the column's header.</summary>
		[Category("Column Header Mouse")]
		[Description("Occurs when the mouse pointer is over a column header and a mouse button is pressed. Using this event you can prohibit sorting of a column and indication of the pressed state of the column's header.")]
		public event iGColHdrMouseDownEventHandler ColHdrMouseDown;

		/// <summary>Occurs when the mouse pointer is over a column header and a mouse button is released.</summary>
		[Category("Column Header Mouse")]
		[Description("Occurs when the mouse pointer is over a column header and a mouse button is released.")]
		public event iGColHdrMouseUpEventHandler ColHdrMouseUp;
	
		/// <summary>Occurs when the mouse pointer enters a column header.</summary>
		[Category("Column Header Mouse")]
		[Description("Occurs when the mouse pointer enters a column header.")]
		public event iGColHdrMouseEnterLeaveEventHandler ColHdrMouseEnter;

		/// <summary>Occurs when the mouse pointer leaves a column header.</summary>
		[Category("Column Header Mouse")]
		[Description("Occurs when the mouse pointer leaves a column header.")]
		public event iGColHdrMouseEnterLeaveEventHandler ColHdrMouseLeave;

		/// <summary>Occurs when the mouse pointer moves over a column header.</summary>
		[Category("Column Header Mouse")]
		[Description("Occurs when the mouse pointer moves over a column header.")]
		public event iGColHdrMouseMoveEventHandler ColHdrMouseMove;

		/// <summary>Occurs when the divider of a column header is double-clicked.
		/// The default action is adjusting of the column's width.</summary>
		[Category("Column Header Action")]
		[Description("Occurs when the divider of a column header is double-clicked. The default action is adjusting of the column's width.")]
		public event iGColDividerDoubleClickEventHandler ColDividerDoubleClick;

		private void DoRowHeightEndChange(int height)
		{
			// The row index comes from fMouseData, so this is valid only while a row resize
			// started by the mouse is in progress.
			iGRowHeightEventArgs e=new iGRowHeightEventArgs(this.fMouseData.RowIndex,height);
			this.OnRowHeightEndChange(e);
		}
		private void DoRowHeightChanging(int height)
		{
			iGRowHeightEventArgs e=new iGRowHeightEventArgs(this.fMouseData.RowIndex,height);
			this.OnRowHeightChanging(e);
		}

		/// <summary>
		/// Returns the handler's DoDefault, which lets a handler suppress the built-in row height
		/// adjustment.
		/// </summary>
		private bool DoRowDividerDoubleClick()
		{
			iGRowDividerDoubleClickEventArgs e=new iGRowDividerDoubleClickEventArgs(this.fMouseData.RowIndex);
			this.OnRowDividerDoubleClick(e);
			return e.DoDefault;
		}
		#endregion
		#region ColWidth

		/// <summary>Occurs when the user starts column resizing.</summary>
		[Category("Columns")]
		[Description("Occurs when the user starts column resizing.")]
		public event iGColWidthEventHandler ColWidthStartChange;

		/// <summary>Occurs when the user has finished column resizing.</summary>
		[Category("Columns")]
		[Description("Occurs when the user has finished column resizing.")]
		public event iGColWidthEventHandler ColWidthEndChange;

		/// <summary>Occurs while the user resizes a column.</summary>
		[Category("Columns")]
		[Description("Occurs while the user resizes a column.")]
		public event iGColWidthEventHandler ColWidthChanging;
		#endregion

		#region ColHeaderDrag

		/// <summary>Occurs when the user starts to drag a column header.</summary>
		[Category("Column Header Action")]
		[Description("Occurs when the user starts to drag a column header.")]
		public event iGColHdrStartDragEventHandler ColHdrStartDrag;

		/// <summary>Occurs when column header dragging has been finished.
		/// The default action is column grouping or moving.</summary>
		[Category("Column Header Action")]
		[Description("Occurs when column header dragging has been finished. The default action is column grouping or moving.")]
		public event iGColHdrEndDragEventHandler ColHdrEndDrag;

		/// <summary>Occurs while dragging a column header.
		/// Use this event to limit legal positions of the column.</summary>
		[Category("Column Header Action")]
		[Description("Occurs while dragging a column header. Use this event to limit legal positions of the column.")]
		public event iGColHdrEndDragEventHandler ColHdrDragging;
		#endregion
		#region ColHeaderXClick

		/// <summary>Occurs when the user clicks the x-button in a column header.</summary>
		[Category("Column Header Action")]
		[Description("Occurs when the user clicks the x-button in a column header.")]
		public event iGColHdrXButtonClickEventHandler ColHdrXButtonClick;
		#endregion

		#region FooterMouse

		/// <summary>Occurs when the mouse pointer moves over a footer cell.</summary>
		[Category("Footer Mouse")]
		[Description("Occurs when the mouse pointer moves over a footer cell.")]
		public event iGFooterCellMouseMoveEventHandler FooterCellMouseMove;

		/// <summary>Occurs when the mouse pointer is over a footer cell and a mouse button is pressed.</summary>
		[Category("Footer Mouse")]
		[Description("Occurs when the mouse pointer is over a footer cell and a mouse button is pressed.")]
		public event iGFooterCellMouseDownEventHandler FooterCellMouseDown;

		/// <summary>Occurs when the mouse pointer is over a footer cell and a mouse button is released.</summary>
		[Category("Footer Mouse")]
		[Description("Occurs when the mouse pointer is over a footer cell and a mouse button is released.")]
		public event iGFooterCellMouseUpEventHandler FooterCellMouseUp;

		/// <summary>Occurs when the mouse pointer enters a footer cell.</summary>
		[Category("Footer Mouse")]
		[Description("Occurs when the mouse pointer enters a footer cell.")]
		public event iGFooterCellMouseEnterLeaveEventHandler FooterCellMouseEnter;

		/// <summary>Occurs when the mouse pointer leaves a footer cell.</summary>
		[Category("Footer Mouse")]
		[Description("Occurs when the mouse pointer leaves a footer cell.")]
		public event iGFooterCellMouseEnterLeaveEventHandler FooterCellMouseLeave;
		#endregion
		#region FooterAction

		/// <summary>Occurs when a footer cell is clicked.</summary>
		[Category("Footer Cell Action")]
		[Description("Occurs when a footer cell is clicked.")]
		public event iGFooterCellClickEventHandler FooterCellClick;
		
		/// <summary>Occurs when a footer cell is double-clicked.</summary>
		[Category("Footer Cell Action")]
		[Description("Occurs when a footer cell is double-clicked.")]
		public event iGFooterCellDoubleClickEventHandler FooterCellDoubleClick;
		#endregion
		#region CellMouse

		/// <summary>Occurs when the mouse pointer is over a cell and a mouse button is pressed.</summary>
		[Category("Cell Mouse")]
		[Description("Occurs when the mouse pointer is over a cell and a mouse button is pressed.")]
		public event iGCellMouseDownEventHandler CellMouseDown;

		/// <summary>Occurs when the mouse pointer is over a cell and a mouse button is released.</summary>
		[Category("Cell Mouse")]
		[Description("Occurs when the mouse pointer is over a cell and a mouse button is released.")]
		public event iGCellMouseUpEventHandler CellMouseUp;
		
		/// <summary>Occurs when the mouse pointer enters a cell.</summary>
		[Category("Cell Mouse")]
		[Description("Occurs when the mouse pointer enters a cell.")]
		public event iGCellMouseEnterLeaveEventHandler CellMouseEnter;

		/// <summary>Occurs when the mouse pointer leaves a cell.</summary>
		[Category("Cell Mouse")]
		[Description("Occurs when the mouse pointer leaves a cell.")]
		public event iGCellMouseEnterLeaveEventHandler CellMouseLeave;
		#endregion
		#region CellAction

		/// <summary>Occurs when a cell is double-clicked.</summary>
		[Category("Cell Action")]
		[Description("Occurs when a cell is double-clicked.")]
		public event iGCellDoubleClickEventHandler CellDoubleClick;
		
		/// <summary>Occurs when a cell is clicked.</summary>
		[Category("Cell Action")]
		[Description("Occurs when a cell is clicked.")]
		public event iGCellClickEventHandler CellClick;

		/// <summary>Occurs when the mouse pointer moves over a cell.</summary>
		[Category("Cell Mouse")]
		[Description("Occurs when the mouse pointer moves over a cell.")]
		public event iGCellMouseMoveEventHandler CellMouseMove;

		/// <summary>Occurs when the ellipsis button in a cell is clicked.</summary>
		[Category("Cell Action")]
		[Description("Occurs when the ellipsis button in a cell is clicked.")]
		public event iGEllipsisButtonClickEventHandler CellEllipsisButtonClick;
		#endregion
		#region RowHdrMouse

		/// <summary>Occurs when the mouse pointer is over a row header and a mouse button is pressed.</summary>
		[Category("Row Header Mouse")]
		[Description("Occurs when the mouse pointer is over a row header and a mouse button is pressed.")]
		public event iGRowHdrMouseDownEventHandler RowHdrMouseDown;

		/// <summary>Occurs when the mouse pointer is over a row header and a mouse button is released.</summary>
		[Category("Row Header Mouse")]
		[Description("Occurs when the mouse pointer is over a row header and a mouse button is released.")]
		public event iGRowHdrMouseUpEventHandler RowHdrMouseUp;

		/// <summary>Occurs when the mouse pointer enters a row header.</summary>
		[Category("Row Header Mouse")]
		[Description("Occurs when the mouse pointer enters a row header.")]
		public event iGRowHdrMouseEnterLeaveEventHandler RowHdrMouseEnter;
		
		/// <summary>Occurs when the mouse pointer leaves a row header.</summary>
		[Category("Row Header Mouse")]
		[Description("Occurs when the mouse pointer leaves a row header.")]
		public event iGRowHdrMouseEnterLeaveEventHandler RowHdrMouseLeave;
		#endregion
		#region RowHdrAction

		/// <summary>Occurs when a row header is double-clicked.</summary>
		[Category("Row Header Action")]
		[Description("Occurs when a row header is double-clicked.")]
		public event iGRowHdrDoubleClickEventHandler RowHdrDoubleClick;

		/// <summary>Occurs when a row header is clicked.</summary>
		[Category("Row Header Action")]
		[Description("Occurs when a row header is clicked.")]
		public event iGRowHdrClickEventHandler RowHdrClick;

		/// <summary>Occurs when the mouse pointer moves over a row header.</summary>
		[Category("Row Header Mouse")]
		[Description("Occurs when the mouse pointer moves over a row header.")]
		public event iGRowHdrMouseMoveEventHandler RowHdrMouseMove;
		#endregion

		#region RowResize

		/// <summary>Occurs when the mouse pointer is near a row edge.
		/// This event allows you to prohibit resizing separate rows
		/// as well as set their minimal and maximal heights.</summary>
		[Category("Rows")]
		[Description("Occurs when the mouse pointer is near a row edge. This event allows you to prohibit resizing separate rows as well as set their minimal and maximal heights.")]
		public event iGRequestRowResizeEventHandler RequestRowResize;

		/// <summary>Occurs when the user starts resizing a row.</summary>
		[Category("Rows")]
		[Description("Occurs when the user starts resizing a row.")]
		public event iGRowHeightEventHandler RowHeightStartChange;

		/// <summary>Occurs when the user has finished resizing a row.</summary>
		[Category("Rows")]
		[Description("Occurs when the user has finished resizing a row.")]
		public event iGRowHeightEventHandler RowHeightEndChange;

		/// <summary>Occurs while the user resizes a row.</summary>
		[Category("Rows")]
		[Description("Occurs while the user resizes a row.")]
		public event iGRowHeightEventHandler RowHeightChanging;

		/// <summary>Occurs when the divider of a row is double-clicked.
		/// The default action is adjusting of the rows's width.</summary>
		[Category("Row Header Action")]
		[Description("Occurs when the divider of a row is double-clicked. The default action is adjusting of the rows's width.")]
		public event iGRowDividerDoubleClickEventHandler RowDividerDoubleClick;

		protected virtual void OnRequestRowResize(iGRequestRowResizeEventArgs e)
		{
			if(this.RequestRowResize!=null)
				this.RequestRowResize(this,e);
		}

		protected virtual void OnRowHeightStartChange(iGRowHeightEventArgs e)
		{
			if(this.RowHeightStartChange!=null)
				this.RowHeightStartChange(this,e);
		}

		protected virtual void OnRowHeightChanging(iGRowHeightEventArgs e)
		{
			if(this.RowHeightChanging!=null)
				this.RowHeightChanging(this,e);
		}

		protected virtual void OnRowHeightEndChange(iGRowHeightEventArgs e)
		{
			if(this.RowHeightEndChange!=null)
				this.RowHeightEndChange(this,e);
		}

		protected virtual void OnRowDividerDoubleClick(iGRowDividerDoubleClickEventArgs e)
		{
			if(this.RowDividerDoubleClick!=null)
				this.RowDividerDoubleClick(this,e);
		}
		#endregion
		#endregion

		#region Mouse Handling
		/// <summary>
		/// Only the left button acts on empty areas. A press over a row level area updates the
		/// selection and the current cell, and takes the Shift and Ctrl state from ModifierKeys.
		/// </summary>
		private void ProcessEmptyAreaMouseDown(int x,int y,MouseButtons button)
		{
			if(button!=MouseButtons.Left)
				return;

			int level;

			if(IsPointOverRowLevelArea(x,y,out level))
			{
				ChangeSelectionAndCurCellOnMouseDownInLevelArea(level,ModifierKeys);
			}
		}

		/// <summary>
		/// The release is paired with the left-button press handled above, and it completes the
		/// level-area selection.
		/// </summary>
		private void ProcessEmptyAreaMouseUp(int x,int y,MouseButtons button)
		{
			if(button!=MouseButtons.Left)
				return;

			int level;

			if(IsPointOverRowLevelArea(x,y,out level))
			{
				ChangeSelectionOnLevelAreaMouseUp(level);
			}
		}
		#endregion

		#region iGRowHeader

		
		private void InitializeRowHeader()
		{
			this.fRowHeader=new iGRowHeader(this);
		}

		/// <summary>Exposes the set of properties which allow you to set up the row header.</summary>
		[TypeConverter("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("iGrid Areas")]
		[Description("Exposes the set of properties which allow you to set up the row header.")]
		public iGRowHeader RowHeader
		{
			get { return this.fRowHeader; }
		}

		/// <summary>Gets the type of a row header glyph to draw, the type depends on the status of a row.</summary>
		/// <param name="rowIndex">An index of the row.</param>
		/// <returns>The type of the glyph to draw for the row.</returns>
		internal iGRowHdrGlyph GetRowHdrGlyph(int rowIndex)
		{
			// Only the current cell's row gets a glyph. It shows Editing while a cell editor is
			// open and CurRow otherwise; every other row gets None.
			if(this.fCurCell.RowIndex==rowIndex)
			{
				if(this.IsEditing)
					return iGRowHdrGlyph.Editing;
				else
					return iGRowHdrGlyph.CurRow;
			}

			return iGRowHdrGlyph.None;
		}

		/// <summary>Draws the row header glyph.</summary>
		/// <param name="g">The <see cref="Graphics"/> object with which to draw.</param>
		/// <param name="glyph">The type of the glyph to draw.</param>
		/// <param name="glyphAreaX">The x-coordinate of the part of the row header where the glyph is to be drawn.</param>
		/// <param name="glyphAreaY">The y-coordinate of the part of the row header where the glyph is to be drawn.</param>
		/// <param name="glyphAreaWidth">The width of the part of the row header where the glyph is to be drawn.</param>
		/// <param name="glyphAreaHeight">The height of the part of row header where the glyph is to be drawn.</param>
		public void DrawRowHdrGlyph(Graphics g,iGRowHdrGlyph glyph,
			int glyphAreaX,int glyphAreaY,int glyphAreaWidth,int glyphAreaHeight)
		{
			fRowHeader.DrawRowHdrGlyph(g,glyph,glyphAreaX,glyphAreaY,glyphAreaWidth,glyphAreaHeight,
				this.RightToLeft==RightToLeft.Yes);
		}

		internal Rectangle GetRowHeaderAreaBounds()
		{
			// A hidden row header takes up no space, so callers receive Rectangle.Empty.
			if(!this.fRowHeader.Visible)
				return Rectangle.Empty;

			Rectangle r=GetCellsAndRowHeaderAreaBounds(true);

			// In right-to-left mode the header sits at the right edge of the cells-and-row-header
			// area, so X is moved before the width is set.
			if(this.RightToLeft==RightToLeft.Yes)
				r.X=r.Right-fRowHeader.EffectiveWidth();

			r.Width=fRowHeader.EffectiveWidth();

			return r;
		}

		internal int GetRowHeaderAreaLeft()
		{
			return GetRowHeaderAreaLeft(this.RightToLeft==RightToLeft.Yes);
		}

		/// <summary>
		/// In right-to-left mode the left edge is mirrored across the control width. For example,
		/// with Width 300, a border of 2 and a header width 40, the left edge is 300-2-40=258.
		/// </summary>
		private int GetRowHeaderAreaLeft(bool rightToLeft)
		{
			int r=GetRowHeaderAreaLeft_NoRighToLeft();

			if(rightToLeft)
				r=this.Width-r-this.fRowHeader.EffectiveWidth();

			return r;
		}

		private int GetRowHeaderAreaLeft_NoRighToLeft()
		{
			return GetBorderSize();
		}

		private bool ShouldSerializeRowHeader()
		{
			return iGSerializeManager.ShouldSerialize(this.RowHeader);
		}

		private void ResetRowHeader()
		{
			iGSerializeManager.Reset(this.RowHeader);
		}
		#endregion
		#region Drawing

		/// <summary>
		/// Returns the color left in the event args. Without a handler, this is the color that was
		/// passed in.
		/// </summary>
		internal Color DoRowHdrDynamicBackColor(int rowIndex,iGControlState state,bool selected, Color color)
		{	
			iGRowHdrDynamicColorEventArgs e=new iGRowHdrDynamicColorEventArgs(rowIndex,state,selected,color);
			this.OnRowHdrDynamicBackColor(e);
			return e.Color;
		}
 
		/// <summary>
		/// Returns false when a handler has drawn the background itself and the default drawing
		/// must be skipped.
		/// </summary>
		internal bool DoCustomDrawRowHdrBackground(int rowIndex,Graphics g,Rectangle bounds,iGControlState state,bool selected)
		{
			iGCustomDrawRowHdrBackgroundEventArgs e=new iGCustomDrawRowHdrBackgroundEventArgs(rowIndex,g,bounds,state,selected);
			this.OnCustomDrawRowHdrBackground(e);
			return e.DoDefault;
		}

		internal bool DoCustomDrawRowHdrForeground(int rowIndex,Graphics g,Rectangle glyphAreaBounds,
			Rectangle customAreaBounds,iGControlState state,bool selected)
		{
			iGCustomDrawRowHdrForegroundEventArgs e=new iGCustomDrawRowHdrForegroundEventArgs(rowIndex,g,glyphAreaBounds,customAreaBounds,state,selected);
			this.OnCustomDrawRowHdrForeground(e);
			return e.DoDefault;
		}

		/// <summary>
		/// A handler may change the glyph area width. The widened value is returned through the ref
		/// parameter along with the custom area width and the indent choice.
		/// </summary>
		internal void DoCustomDrawRowHdrGetWidth(int rowIndex,Graphics g,ref int glyphAreaWidth,out int customAreaWidth,out bool includeIndents)
		{
			iGCustomDrawRowHdrGetWidthEventArgs e=new iGCustomDrawRowHdrGetWidthEventArgs(rowIndex,g,glyphAreaWidth);
			this.OnCustomDrawRowHdrGetWidth(e);
			glyphAreaWidth=e.GlyphAreaWidth;
			customAreaWidth=e.CustomAreaWidth;
			includeIndents=e.IncludeIndents;
		}
		
		internal void DoCustomDrawRowHdrGetHeight(int rowIndex,Graphics g,ref int glyphAreaHeight,out int customAreaHeight,out bool includeIndents)
		{
			iGCustomDrawRowHdrGetHeightEventArgs e=new iGCustomDrawRowHdrGetHeightEventArgs(rowIndex,g,glyphAreaHeight);
			this.OnCustomDrawRowHdrGetHeight(e);
			glyphAreaHeight=e.GlyphAreaHeight;
			customAreaHeight=e.CustomAreaHeight;
			includeIndents=e.IncludeIndents;
		}

		#endregion
		#region Events

		protected virtual void OnRowHdrDynamicBackColor(iGRowHdrDynamicColorEventArgs e)
		{
			if(this.RowHdrDynamicBackColor!=null)
				this.RowHdrDynamicBackColor(this,e);
		}

		/// <summary>Occurs when the grid determines the background color of a row header while drawing.
		/// Allows you to adjust the background color dynamically.</summary>
		[Category("Row Header Appearance")]
		[Description("Occurs when the grid determines the background color of a row header while drawing. Allows you to adjust the background color dynamically.")]
		public event iGRowHdrDynamicColorEventHandler RowHdrDynamicBackColor;

		/// <summary>Occurs when the background of a row header is redrawn.</summary>
		[Category("Row Header Appearance")]
		[Description("Occurs when the background of a row header is redrawn.")]
		public event iGCustomDrawRowHdrBackgroundEventHandler CustomDrawRowHdrBackground;

		/// <summary>Occurs when the foreground of a row header is redrawn.</summary>
		[Category("Row Header Appearance")]
		[Description("Occurs when the background of a row header is redrawn.")]
		public event iGCustomDrawRowHdrForegroundEventHandler CustomDrawRowHdrForeground;

		/// <summary>Occurs when the grid requires the width necessary to display all the contents of a
		/// custom draw row header entirely (occurs while row header width adjusting).</summary>
		[Category("Row Header Appearance")]
		[Description("Occurs when the grid requires the width necessary to display all the contents of a custom draw row header entirely (occurs while row header width adjusting).")]
		public event iGCustomDrawRowHdrGetWidthEventHandler CustomDrawRowHdrGetWidth;

		/// <summary>Occurs when the grid requires the height necessary to display all the contents of a
		/// custom draw row header entirely (occurs while row height adjusting).</summary>
		[Category("Row Header Appearance")]
		[Description("Occurs when the grid requires the height necessary to display all the contents of a custom draw row header entirely (occurs while row height adjusting).")]
		public event iGCustomDrawRowHdrGetHeightEventHandler CustomDrawRowHdrGetHeight;

		protected virtual void OnCustomDrawRowHdrBackground(iGCustomDrawRowHdrBackgroundEventArgs e)
		{
			if(this.CustomDrawRowHdrBackground!=null)
				this.CustomDrawRowHdrBackground(this,e);
		}

		protected virtual void OnCustomDrawRowHdrForeground(iGCustomDrawRowHdrForegroundEventArgs e)
		{
			if(this.CustomDrawRowHdrForeground!=null)
				this.CustomDrawRowHdrForeground(this,e);
		}
 
		protected virtual void OnCustomDrawRowHdrGetWidth(iGCustomDrawRowHdrGetWidthEventArgs e)
		{
			if(this.CustomDrawRowHdrGetWidth!=null)
				this.CustomDrawRowHdrGetWidth(this,e);
		}
		protected virtual void OnCustomDrawRowHdrGetHeight(iGCustomDrawRowHdrGetHeightEventArgs e)
		{
			if(this.CustomDrawRowHdrGetHeight!=null)
				this.CustomDrawRowHdrGetHeight(this,e);
		}
		#endregion

		#region Selection

		internal bool GetCellSelected(int rowIndex,int colIndex)
		{
			this.CheckCellIndices(rowIndex,colIndex);
			return this.GetCellSelectedInternal(rowIndex,colIndex);
		}

		internal bool GetRowSelected(int rowIndex)
		{
			this.CheckRowIndex(rowIndex);
			return this.GetRowSelectedInternal(rowIndex);
		}

		/// <summary>
		/// Does nothing in row mode or when SelectionMode is None. In One mode, selecting a cell
		/// means moving the current cell to it, and deselecting does nothing. In the Multi modes
		/// the selection is changed directly, and SelectionChanged is raised only when something
		/// actually changed.
		/// </summary>
		internal void SetCellSelectedAndInvalidateGrid(int rowIndex,int colIndex,bool value)
		{
			this.CheckCellIndices(rowIndex,colIndex);

			if(this.fRowMode)
				return;

			if(this.fSelectionMode==iGSelectionMode.None)
				return;

			// The check uses the column's display order, and only selecting is checked.
			// Deselecting is always allowed, even for cells that could not be selected now.
			if(value && !this.CanSelectCell(rowIndex,this.GetColOrder(colIndex),false))
				return;

			bool invalidated=false;

			if(this.SelectionMode==iGSelectionMode.One)
			{
				if(value)
					SetCurCellWithEventsEnsureVisible(new iGCellNavigator(rowIndex,colIndex),true);
				else
					return;
			}
			else if(this.fSelectionMode==iGSelectionMode.MultiSimple || this.fSelectionMode==iGSelectionMode.MultiExtended)
			{
				if(value)
					invalidated=SetCellSelectedToTrue(rowIndex,colIndex,true,true);
				else
					invalidated=SetCellSelectedToFalse(rowIndex,colIndex,true);
			}

			if(invalidated)
				DoSelectionChanged();
		}

		/// <summary>
		/// In row mode, One selects a row by moving the current cell into it. In cell mode,
		/// fRowSelectionInCellMode decides: None ignores the call, and MultipleRows keeps the other
		/// selected rows, while any other value replaces them.
		/// </summary>
		internal void SetRowSelected(int rowIndex,bool value)
		{
			this.CheckRowIndex(rowIndex);

			if(value && !this.CanSelectRow(rowIndex,false))
				return;

			bool invalidated=false;

			if(fRowMode)
			{
				if(this.fSelectionMode==iGSelectionMode.None)
					return;

				if(this.fSelectionMode==iGSelectionMode.One)
				{
					if(value)
					{
						int colIdx=GetColIndexOfCellToSelectWhenNotIncludedInSelectionColIsClicked(rowIndex);

						if(colIdx>=0)
							SetCurCellWithEventsEnsureVisible(new iGCellNavigator(rowIndex,colIdx),true);
					}
					else
						return;
				}
				else if(this.fSelectionMode==iGSelectionMode.MultiSimple || this.fSelectionMode==iGSelectionMode.MultiExtended)
				{
					if(value)
						invalidated=SetRowSelectedToTrue(rowIndex,true,true);
					else
						invalidated=SetRowSelectedToFalse(rowIndex,true);
				}
			}
			else
			{
				if(fRowSelectionInCellMode==iGRowSelectionInCellModeTypes.None)
					return;

				if(value)
					invalidated=SetRowSelectedToTrue(rowIndex,fRowSelectionInCellMode==iGRowSelectionInCellModeTypes.MultipleRows,true);
				else
					invalidated=SetRowSelectedToFalse(rowIndex,true);
			}

			if(invalidated)
				DoSelectionChanged();
		}
		#endregion

		#region Resize
		#region Properties

		/// <summary>The area around column dividers in which the user can resize columns with the mouse.</summary>
		[Description("The area around column dividers in which the user can resize columns with the mouse.")]
		[Category("Behavior")]
		[DefaultValue(8)]
		public int ColResizeAreaExtentToDivider
		{
			get { return fColResizeAreaExtentToDivider; }
			set
			{
				// Negative extents are rejected, while zero is accepted. The same rule applies to
				// the other resize-area properties.
				if(value<0)
					throw new ArgumentOutOfRangeException();

				this.fColResizeAreaExtentToDivider=value;
			}
		}

		/// <summary>The area inside every column in which the user can never resize columns with the mouse
		/// (left for clicks and drag operations).</summary>
		[Description("The area inside every column in which the user can never resize columns with the mouse (left for clicks and drag operations).")]
		[Category("Behavior")]
		[DefaultValue(12)]
		public int ColResizeAreaProtectedSpace
		{
			get { return fColResizeAreaProtectedSpace; }
			set
			{
				if(value<0)
					throw new ArgumentOutOfRangeException();

				this.fColResizeAreaProtectedSpace=value;
			}
		}

		/// <summary>Determines whether a column should be resized immediately as the user is dragging the edge of the column's header.</summary>
		[Description("Determines whether a column should be resized immediately as the user is dragging the edge of the column's header.")]
		[Category("Behavior")]
		[DefaultValue(true)]
		public bool ImmediateColResizing
		{
			get { return this.fImmediateColResizing; }
			set { this.fImmediateColResizing=value; }			
		}


		/// <summary>The area around row dividers in which the user can resize rows with the mouse.</summary>
		[Description("The area around row dividers in which the user can resize rows with the mouse.")]
		[Category("Behavior")]
		[DefaultValue(4)]
		public int RowResizeAreaExtentToDivider
		{
			get { return fRowResizeAreaExtentToDivider; }
			set
			{
				if(value<0)
					throw new ArgumentOutOfRangeException();

				this.fRowResizeAreaExtentToDivider=value;
			}
		}

		/// <summary>The area inside every row in which the user can never resize rows with the mouse
		/// (left for clicks and drag operations).</summary>
		[Description("The area inside every row in which the user can never resize rows with the mouse (left for clicks and drag operations).")]
		[Category("Behavior")]
		[DefaultValue(8)]
		public int RowResizeAreaProtectedSpace
		{
			get { return fRowResizeAreaProtectedSpace; }
			set
			{
				if(value<0)
					throw new ArgumentOutOfRangeException();

				this.fRowResizeAreaProtectedSpace=value;
			}
		}

		/// <summary>Determines whether a row should be resized immediately as the user is dragging the edge of the row's header.</summary>
		[Description("Determines whether a row should be resized immediately as the user is dragging the edge of the row's header.")]
		[Category("Behavior")]
		[DefaultValue(true)]
		public bool ImmediateRowResizing
		{
			get { return this.fImmediateRowResizing; }
			set { this.fImmediateRowResizing=value; }			
		}


		/// <summary>Determines the areas of the grid where rows can be resized with the mouse.</summary>
		[Description("Determines the areas of the grid where rows can be resized with the mouse.")]
		[Category("Behavior")]
		[DefaultValue(iGRowResizeMode.RowHdr)]
		public iGRowResizeMode RowResizeMode
		{
			get { return this.fRowResizeMode; }
			set
			{
				this.fRowResizeMode=value;
			}
		}
		#endregion
		#endregion

		#region Selection

		/// <summary>
		/// Brings the existing selection in line with a new selection mode. Row mode drops all cell
		/// selection. Mode None clears everything. Mode One (or SingleRow in cell mode) trims the
		/// selection back to its first item. DoSelectionChanged is raised only when
		/// SetRowSelectedToTrue or SetCellSelectedToTrue reports a change; the deselect calls here
		/// raise nothing.
		/// </summary>
		private void AdjustSelectionOnModeChanged()
		{
			if(this.fRowMode)
			{
				this.DeselectAllCells(false,true);

				if(this.fSelectionMode==iGSelectionMode.None)
				{
					this.DeselectAllRows(false,true);
					return;
				}
				else if(this.fSelectionMode==iGSelectionMode.One && this.fSelectedRows.Count>1)
				{
					// Passing false for the second argument replaces the whole row selection with
					// its first row, so in One mode at most one row stays selected.
					if(SetRowSelectedToTrue(this.fSelectedRows.GetItem(0),false,true))
						DoSelectionChanged();

					return;
				}
			}
			else
			{
				if(this.fSelectionMode==iGSelectionMode.None)
				{
					this.DeselectAllCells(false,true);
				}
				else if(this.fSelectionMode==iGSelectionMode.One && this.fSelectedCells.Count>1)
				{
					iGCellNavigator cell=this.fSelectedCells.GetItem(0);

					if(SetCellSelectedToTrue(cell.RowIndex,cell.ColIndex,false,true))
						DoSelectionChanged();
				}
				// Row selection in cell mode is governed separately from cell selection, so both
				// blocks run one after the other.
				if(this.fRowSelectionInCellMode==iGRowSelectionInCellModeTypes.None)
				{
					this.DeselectAllRows(false,true);
				}
				else if(this.fRowSelectionInCellMode==iGRowSelectionInCellModeTypes.SingleRow && this.fSelectedRows.Count>1)
				{
					if(SetRowSelectedToTrue(this.fSelectedRows.GetItem(0),false,true))
						DoSelectionChanged();
					
					return;
				}
			}
		}

		/// <summary>
		/// Keeps the current cell's column when that cell can be selected in the target row.
		/// Otherwise it falls back to the first navigable cell of the row. Returns -1 when the row
		/// has no such cell, and the caller then skips moving the current cell.
		/// </summary>
		private int GetColIndexOfCellToSelectWhenNotIncludedInSelectionColIsClicked(int rowIndex)
		//assumes rowIndex is valid
		{
			// The short-circuit matters here: GetColOrder is reached only when fCurCell is not
			// empty.
			if(this.fCurCell.IsEmpty || !this.CanSelectCell(rowIndex,this.GetColOrder(this.fCurCell.ColIndex),false)) //this.fCurCell.ColIndex is valid because this.fCurCell is not empty
			{
				int colOrder=this.GetColOrderOfFirstCellToNavigateInRow(rowIndex);
					
				if(colOrder<0)
					return -1;

				return this.fColIdxFromOrd[colOrder];
			}
			else
				return this.fCurCell.ColIndex;
		}

		/// <summary>
		/// A single (non-range) selection always requires a visible row and allows group rows. A
		/// range selection checks visibility only when fSelectInvisibleCells is false, and it
		/// excludes group rows.
		/// </summary>
		private bool CanSelectRow(int rowIndex,bool isRangeSelection)
		{
			bool checkVisible;
			bool allowVisibleCellsOnly;

			if(isRangeSelection)
			{
				checkVisible=!this.fSelectInvisibleCells;
				allowVisibleCellsOnly=false;
			}
			else
			{
				checkVisible=true;
				allowVisibleCellsOnly=true;
			}

			return CanSelectRowCore(rowIndex,checkVisible,allowVisibleCellsOnly,true);
		}

		/// <summary>
		/// The row's own Selectable flag counts only in row mode. In cell mode, rows that are not
		/// selectable may still have selectable cells. Range selection ignores the checkVisible
		/// argument and follows fSelectInvisibleCells instead.
		/// </summary>
		internal bool CanSelectCellsInRow(int rowIndex,bool isRangeSelection,bool checkVisible)
		{
			bool isFirstCheck;
			bool isSecondCheck;

			if(isRangeSelection)
			{
				isFirstCheck=!this.fSelectInvisibleCells;
				isSecondCheck=false;
			}
			else
			{
				isFirstCheck=checkVisible;
				isSecondCheck=true;
			}

			return CanSelectRowCore(rowIndex,isFirstCheck,isSecondCheck,this.fRowMode);
		}

		/// <summary>
		/// checkVisible rejects rows that are hidden or sit under a collapsed parent.
		/// allowGroupRows false rejects group rows, and checkRowSelectable rejects rows whose
		/// Selectable flag is off. A negative rowIndex throws. An index past the end is not checked
		/// here.
		/// </summary>
		private bool CanSelectRowCore(int rowIndex,bool checkVisible,bool allowGroupRows,bool checkRowSelectable)
		{
			if(rowIndex<0)
				throw new ArgumentOutOfRangeException("rowIndex");

			iGRowData rowData=this.GetRowDataInternal(rowIndex);

			if(checkVisible && !IsRowVisibleInternal(rowData.Visible,rowData.VisibleParentExpanded))
				return false;

			if(!allowGroupRows && IsGroupRow(rowData))
				return false;

			if(checkRowSelectable && !rowData.Selectable)
				return false;

			return true;
		}

		/// <summary>
		/// For range selection, visibility is checked only when fSelectInvisibleCells is false.
		/// Otherwise the checkVisible argument decides. A column with IncludeInSelect off is never
		/// selectable.
		/// </summary>
		private bool CanSelectCellsInCol(int colOrder,bool isRangeSelection,bool checkVisible)
		{
			int index=fColIdxFromOrd[colOrder];
			iGColData colData=fColDatas[index];
		
			if(!colData.IncludeInSelect)
				return false;

			if((isRangeSelection ? !fSelectInvisibleCells : checkVisible))
			{
				if(!IsColVisible(colData.Visible,colData.ShowWhenGrouped,index))
					return false;
			}

			return true;
		}

		internal bool CanSelectCell(int rowIndex,int colOrder,bool isRangeSelection)
		{
			return CanSelectCell(rowIndex,colOrder,isRangeSelection,true);
		}

		/// <summary>
		/// Rule order: row checks, then column checks, then the range-visibility rules, then the
		/// Selectable style (cell style first, then the row's cell style, then the column's cell
		/// style), then the scrollable-area test. The first check that fails returns false.
		/// colOrder is a display position, converted to a column index through fColIdxFromOrd.
		/// </summary>
		internal bool CanSelectCell(int rowIndex,int colOrder,bool isRangeSelection,bool checkRowColVisible)
		{
			if(!CanSelectCellsInRow(rowIndex,isRangeSelection,checkRowColVisible))
				return false;

			// Column order 0 is judged by the row and not by the column's own selection flags. In
			// a group row it can always be selected. In a normal row it can be selected only while
			// row text is displayed.
			if(colOrder==0)
			{
				if(!this.IsGroupRow(rowIndex) && !IsRowTextDisplayed())
					return false;
			}
			else if(!CanSelectCellsInCol(colOrder,isRangeSelection,checkRowColVisible))
				return false;

			int colIdx=fColIdxFromOrd[colOrder];
			iGColData colData=fColDatas[colIdx];
			iGCellStyle cellStyle,rowCellStyle;

			// Range selection with fSelectInvisibleCells false adds stricter rules on top of the
			// row and column checks above. The row must be visible, and in a group row only column
			// order 0 may be chosen. In a normal row, Auxiliary columns are refused, and
			// GroupedTreeCol or AboveRowText columns must be visible.
			if(isRangeSelection && !fSelectInvisibleCells)
			{
				iGRowData rowData=this.GetRowDataInternal(rowIndex);

				if(!IsRowVisibleInternal(rowData.Visible,rowData.VisibleParentExpanded))
					return false;

				if(IsGroupRow(rowData))
				{
					if(colOrder!=0)
						return false;
				}
				else
				{
					iGColDisposition disp=GetColDisposition(colOrder);

					if(disp==iGColDisposition.Auxiliary)
						return false;
					else if(disp==iGColDisposition.GroupedTreeCol || disp==iGColDisposition.AboveRowText)
					{
						if(!IsColVisible(colData.Visible,colData.ShowWhenGrouped,colIdx))
							return false;
					}
				}
			}

			cellStyle=GetCellDataInternal(rowIndex,colIdx).Style;
			rowCellStyle=GetRowDataInternal(rowIndex).CellStyle;

			if(!GetPropFromStyles_Selectable(cellStyle,rowCellStyle,colData.CellStyle))
				return false;

			// A cell lying outside the client scrollable area is rejected only for a direction in
			// which the grid cannot scroll now but cells are marked scrollable. If the grid can
			// scroll that way, the cell could be scrolled into view, so no limit applies in that
			// direction.
			if(!IsCellInClientScrollableArea(rowIndex,colOrder,!CanScrollVert() && fAreCellsSrollableVert,
				!CanScrollHorz() && fAreCellsSrollableHorz))
				return false;

			return true;
		}
		#endregion
		#endregion
	}
	#endregion
}
