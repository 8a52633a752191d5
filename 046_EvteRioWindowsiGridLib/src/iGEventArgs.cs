// Event arguments and event handler delegates of the grid.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// RowIndex and Count are fixed by the constructor. Nothing here checks that they are
	/// non-negative or in range.
	/// </summary>
	public class iGRowSetChangeEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fCount;
		public int Count
		{
			get { return fCount; }
		}

		public iGRowSetChangeEventArgs(int rowIndex, int count)
		{
			fRowIndex = rowIndex;
			fCount = count;
		}
	}

	/// <summary>
	/// ColIndex and Count are fixed by the constructor. Nothing here checks that they are
	/// non-negative or in range.
	/// </summary>
	public class iGColSetChangeEventArgs : EventArgs
	{
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private int fCount;
		public int Count
		{
			get { return fCount; }
		}

		public iGColSetChangeEventArgs(int colIndex, int count)
		{
			fColIndex = colIndex;
			fCount = count;
		}
	}

	/// <summary>
	/// Both values are fixed at construction, so a handler cannot change them.
	/// </summary>
	public class iGRowVisibleChangedEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private bool fVisible;
		public bool Visible
		{
			get { return fVisible; }
		}

		public iGRowVisibleChangedEventArgs(int rowIndex, bool visible)
		{
			fRowIndex = rowIndex;
			fVisible = visible;
		}
	}

	/// <summary>
	/// Unlike the click arguments, DoDefault here has no initializer. It starts at whatever the
	/// caller passes, so it may already be false when a handler sees it.
	/// </summary>
	public class iGCurCellChangeRequestEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private bool fDoDefault;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		public iGCurCellChangeRequestEventArgs(int rowIndex, int colIndex, bool doDefault)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fDoDefault = doDefault;
		}
	}

	/// <summary>
	/// DoDefault starts at the value passed to the constructor, not at true. The row index is
	/// fixed.
	/// </summary>
	public class iGCurRowChangeRequestEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private bool fDoDefault;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		public iGCurRowChangeRequestEventArgs(int rowIndex, bool doDefault)
		{
			fRowIndex = rowIndex;
			fDoDefault = doDefault;
		}
	}

	public class iGCellClickEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private Rectangle fBounds;
		/// <summary>
		/// Rectangle is a struct, so the getter returns a copy. Changing a copy taken from Bounds
		/// does not alter these arguments.
		/// </summary>
		public Rectangle Bounds
		{
			get { return fBounds; }
		}
		private Keys fModifierKeys;
		public Keys ModifierKeys
		{
			get { return fModifierKeys; }
		}
		private iGElemControl fElemControl;
		public iGElemControl ElemControl
		{
			get { return fElemControl; }
		}
		/// <summary>
		/// DoDefault starts true whatever the caller does; only a handler that sets it to false
		/// changes it. Every other member is fixed at construction.
		/// </summary>
		private bool fDoDefault = true;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		/// <summary>
		/// There is no DoDefault parameter, so new arguments always start with DoDefault true.
		/// </summary>
		public iGCellClickEventArgs(int rowIndex, int colIndex, Rectangle bounds, Keys modifierKeys, iGElemControl elemControl)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fBounds = bounds;
			fModifierKeys = modifierKeys;
			fElemControl = elemControl;
		}
	}

	/// <summary>
	/// Unlike the single-click arguments, these carry no ModifierKeys. DoDefault starts true.
	/// </summary>
	public class iGCellDoubleClickEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}
		private iGElemControl fElemControl;
		public iGElemControl ElemControl
		{
			get { return fElemControl; }
		}
		private bool fDoDefault = true;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		public iGCellDoubleClickEventArgs(int rowIndex, int colIndex, Rectangle bounds, iGElemControl elemControl)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fBounds = bounds;
			fElemControl = elemControl;
		}
	}

	/// <summary>
	/// Bounds and MousePos are stored separately. Nothing here requires MousePos to fall inside
	/// Bounds.
	/// </summary>
	public class iGCellMouseDownEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private MouseButtons fButton;
		public MouseButtons Button
		{
			get { return fButton; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}
		private Point fMousePos;
		public Point MousePos
		{
			get { return fMousePos; }
		}
		private Keys fModifierKeys;
		public Keys ModifierKeys
		{
			get { return fModifierKeys; }
		}
		private iGElemControl fElemControl;
		public iGElemControl ElemControl
		{
			get { return fElemControl; }
		}
		private bool fDoDefault = true;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		public iGCellMouseDownEventArgs(int rowIndex, int colIndex, MouseButtons button, Rectangle bounds, Point mousePos, Keys modifierKeys, iGElemControl elemControl)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fButton = button;
			fBounds = bounds;
			fMousePos = mousePos;
			fModifierKeys = modifierKeys;
			fElemControl = elemControl;
		}
	}

	public class iGCellMouseUpEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private MouseButtons fButton;
		public MouseButtons Button
		{
			get { return fButton; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}
		private Point fMousePos;
		public Point MousePos
		{
			get { return fMousePos; }
		}
		private Keys fModifierKeys;
		public Keys ModifierKeys
		{
			get { return fModifierKeys; }
		}
		private iGElemControl fElemControl;
		public iGElemControl ElemControl
		{
			get { return fElemControl; }
		}
		private bool fDoDefault = true;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		public iGCellMouseUpEventArgs(int rowIndex, int colIndex, MouseButtons button, Rectangle bounds, Point mousePos, Keys modifierKeys, iGElemControl elemControl)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fButton = button;
			fBounds = bounds;
			fMousePos = mousePos;
			fModifierKeys = modifierKeys;
			fElemControl = elemControl;
		}
	}

	/// <summary>
	/// Unlike mouse down and mouse up, these arguments have no DoDefault and no ModifierKeys, so a
	/// handler can only read them.
	/// </summary>
	public class iGCellMouseMoveEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private MouseButtons fButton;
		public MouseButtons Button
		{
			get { return fButton; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}
		private Point fMousePos;
		public Point MousePos
		{
			get { return fMousePos; }
		}
		private iGElemControl fElemControl;
		public iGElemControl ElemControl
		{
			get { return fElemControl; }
		}

		public iGCellMouseMoveEventArgs(int rowIndex, int colIndex, MouseButtons button, Rectangle bounds, Point mousePos, iGElemControl elemControl)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fButton = button;
			fBounds = bounds;
			fMousePos = mousePos;
			fElemControl = elemControl;
		}
	}

	/// <summary>
	/// One class serves both enter and leave. Nothing in the arguments says which of the two
	/// happened.
	/// </summary>
	public class iGCellMouseEnterLeaveEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}

		public iGCellMouseEnterLeaveEventArgs(int rowIndex, int colIndex, Rectangle bounds)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fBounds = bounds;
		}
	}

	public class iGEllipsisButtonClickEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}

		public iGEllipsisButtonClickEventArgs(int rowIndex, int colIndex)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
		}
	}

	/// <summary>
	/// There is no DoDefault, so nothing can be vetoed through these arguments.
	/// </summary>
	public class iGStartDragCellEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private MouseButtons fButton;
		public MouseButtons Button
		{
			get { return fButton; }
		}
		private Point fMousePos;
		public Point MousePos
		{
			get { return fMousePos; }
		}
		private Keys fModifierKeys;
		public Keys ModifierKeys
		{
			get { return fModifierKeys; }
		}

		public iGStartDragCellEventArgs(int rowIndex, int colIndex, MouseButtons button, Point mousePos, Keys modifierKeys)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fButton = button;
			fMousePos = mousePos;
			fModifierKeys = modifierKeys;
		}
	}

	/// <summary>
	/// Text, ImageIndex and CheckState all have setters and start at the constructor values, so a
	/// handler that sets nothing leaves them as passed. Nothing here checks Text for null or
	/// ImageIndex for range.
	/// </summary>
	public class iGCellDynamicContentsEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private string fText;
		public string Text
		{
			get { return fText; }
			set { fText = value; }
		}
		private int fImageIndex;
		public int ImageIndex
		{
			get { return fImageIndex; }
			set { fImageIndex = value; }
		}
		private CheckState fCheckState;
		public CheckState CheckState
		{
			get { return fCheckState; }
			set { fCheckState = value; }
		}

		public iGCellDynamicContentsEventArgs(int rowIndex, int colIndex, string text, int imageIndex, CheckState checkState)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fText = text;
			fImageIndex = imageIndex;
			fCheckState = checkState;
		}
	}

	/// <summary>
	/// Kind tells which header cell was hit. RowIndex is carried alongside ColIndex. DoDefault
	/// starts true.
	/// </summary>
	public class iGColHdrClickEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private iGColHdrKind fKind;
		public iGColHdrKind Kind
		{
			get { return fKind; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}
		private Keys fModifierKeys;
		public Keys ModifierKeys
		{
			get { return fModifierKeys; }
		}
		private iGElemControl fElemControl;
		public iGElemControl ElemControl
		{
			get { return fElemControl; }
		}
		private bool fDoDefault = true;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		public iGColHdrClickEventArgs(int rowIndex, int colIndex, iGColHdrKind kind, Rectangle bounds, Keys modifierKeys, iGElemControl elemControl)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fKind = kind;
			fBounds = bounds;
			fModifierKeys = modifierKeys;
			fElemControl = elemControl;
		}
	}

	/// <summary>
	/// Unlike the header click arguments, these carry no ModifierKeys and no ElemControl.
	/// </summary>
	public class iGColHdrDoubleClickEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private iGColHdrKind fKind;
		public iGColHdrKind Kind
		{
			get { return fKind; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}
		private bool fDoDefault = true;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		public iGColHdrDoubleClickEventArgs(int rowIndex, int colIndex, iGColHdrKind kind, Rectangle bounds)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fKind = kind;
			fBounds = bounds;
		}
	}

	public class iGColHdrMouseDownEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private iGColHdrKind fKind;
		public iGColHdrKind Kind
		{
			get { return fKind; }
		}
		private MouseButtons fButton;
		public MouseButtons Button
		{
			get { return fButton; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}
		private Point fMousePos;
		public Point MousePos
		{
			get { return fMousePos; }
		}
		private Keys fModifierKeys;
		public Keys ModifierKeys
		{
			get { return fModifierKeys; }
		}
		private iGElemControl fElemControl;
		public iGElemControl ElemControl
		{
			get { return fElemControl; }
		}
		private bool fDoDefault = true;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		public iGColHdrMouseDownEventArgs(int rowIndex, int colIndex, iGColHdrKind kind, MouseButtons button, Rectangle bounds, Point mousePos, Keys modifierKeys, iGElemControl elemControl)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fKind = kind;
			fButton = button;
			fBounds = bounds;
			fMousePos = mousePos;
			fModifierKeys = modifierKeys;
			fElemControl = elemControl;
		}
	}

	public class iGColHdrMouseUpEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private iGColHdrKind fKind;
		public iGColHdrKind Kind
		{
			get { return fKind; }
		}
		private MouseButtons fButton;
		public MouseButtons Button
		{
			get { return fButton; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}
		private Point fMousePos;
		public Point MousePos
		{
			get { return fMousePos; }
		}
		private Keys fModifierKeys;
		public Keys ModifierKeys
		{
			get { return fModifierKeys; }
		}
		private iGElemControl fElemControl;
		public iGElemControl ElemControl
		{
			get { return fElemControl; }
		}
		private bool fDoDefault = true;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		public iGColHdrMouseUpEventArgs(int rowIndex, int colIndex, iGColHdrKind kind, MouseButtons button, Rectangle bounds, Point mousePos, Keys modifierKeys, iGElemControl elemControl)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fKind = kind;
			fButton = button;
			fBounds = bounds;
			fMousePos = mousePos;
			fModifierKeys = modifierKeys;
			fElemControl = elemControl;
		}
	}

	/// <summary>
	/// There is no DoDefault, so a handler can only read these arguments.
	/// </summary>
	public class iGColHdrMouseMoveEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private iGColHdrKind fKind;
		public iGColHdrKind Kind
		{
			get { return fKind; }
		}
		private MouseButtons fButton;
		public MouseButtons Button
		{
			get { return fButton; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}
		private Point fMousePos;
		public Point MousePos
		{
			get { return fMousePos; }
		}
		private Keys fModifierKeys;
		public Keys ModifierKeys
		{
			get { return fModifierKeys; }
		}
		private iGElemControl fElemControl;
		public iGElemControl ElemControl
		{
			get { return fElemControl; }
		}

		public iGColHdrMouseMoveEventArgs(int rowIndex, int colIndex, iGColHdrKind kind, MouseButtons button, Rectangle bounds, Point mousePos, Keys modifierKeys, iGElemControl elemControl)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fKind = kind;
			fButton = button;
			fBounds = bounds;
			fMousePos = mousePos;
			fModifierKeys = modifierKeys;
			fElemControl = elemControl;
		}
	}

	public class iGColHdrMouseEnterLeaveEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private iGColHdrKind fKind;
		public iGColHdrKind Kind
		{
			get { return fKind; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}

		public iGColHdrMouseEnterLeaveEventArgs(int rowIndex, int colIndex, iGColHdrKind kind, Rectangle bounds)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fKind = kind;
			fBounds = bounds;
		}
	}

	/// <summary>
	/// DoDefault starts true, and the two indices are fixed.
	/// </summary>
	public class iGColHdrStartDragEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private bool fDoDefault = true;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		public iGColHdrStartDragEventArgs(int rowIndex, int colIndex)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
		}
	}

	/// <summary>
	/// NewOrder and ToGroupBox are fixed at construction. DoDefault, starting true, is the only
	/// member a handler can change.
	/// </summary>
	public class iGColHdrEndDragEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private int fNewOrder;
		public int NewOrder
		{
			get { return fNewOrder; }
		}
		private bool fToGroupBox;
		public bool ToGroupBox
		{
			get { return fToGroupBox; }
		}
		private bool fDoDefault = true;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		public iGColHdrEndDragEventArgs(int rowIndex, int colIndex, int newOrder, bool toGroupBox)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fNewOrder = newOrder;
			fToGroupBox = toGroupBox;
		}
	}

	public class iGColHdrXButtonClickEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private bool fDoDefault = true;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		public iGColHdrXButtonClickEventArgs(int rowIndex, int colIndex)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
		}
	}

	public class iGColDividerDoubleClickEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private bool fDoDefault = true;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		public iGColDividerDoubleClickEventArgs(int rowIndex, int colIndex)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
		}
	}

	/// <summary>
	/// Width has a setter with no range check, so zero or a negative width is stored as given.
	/// </summary>
	public class iGColWidthEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private int fWidth;
		public int Width
		{
			get { return fWidth; }
			set { fWidth = value; }
		}

		public iGColWidthEventArgs(int rowIndex, int colIndex, int width)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fWidth = width;
		}
	}

	/// <summary>
	/// Height has a setter with no range check, so zero or a negative value is stored as given.
	/// </summary>
	public class iGRowHeightEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fHeight;
		public int Height
		{
			get { return fHeight; }
			set { fHeight = value; }
		}

		public iGRowHeightEventArgs(int rowIndex, int height)
		{
			fRowIndex = rowIndex;
			fHeight = height;
		}
	}

	public class iGRowDividerDoubleClickEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private bool fDoDefault = true;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		public iGRowDividerDoubleClickEventArgs(int rowIndex)
		{
			fRowIndex = rowIndex;
		}
	}

	/// <summary>
	/// MinHeight starts at 0 and MaxHeight at int.MaxValue, so the range has no limit until a
	/// handler narrows it. Nothing here checks that MinHeight stays at or below MaxHeight, or that
	/// either is non-negative.
	/// </summary>
	public class iGRequestRowResizeEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private bool fDoDefault = true;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		private int fMinHeight = 0;
		public int MinHeight
		{
			get { return fMinHeight; }
			set { fMinHeight = value; }
		}
		private int fMaxHeight = int.MaxValue;
		public int MaxHeight
		{
			get { return fMaxHeight; }
			set { fMaxHeight = value; }
		}

		public iGRequestRowResizeEventArgs(int rowIndex)
		{
			fRowIndex = rowIndex;
		}
	}

	/// <summary>
	/// Item has a setter, so a handler can replace the chosen item. Result starts at Proceed.
	/// </summary>
	public class iGColHdrComboBeforeCommitEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private object fItem;
		public object Item
		{
			get { return fItem; }
			set { fItem = value; }
		}
		/// <summary>
		/// Result starts at Proceed, not at the enum's 0 value Default. A handler that leaves it
		/// untouched reports Proceed.
		/// </summary>
		private iGEditResult fResult = iGEditResult.Proceed;
		public iGEditResult Result
		{
			get { return fResult; }
			set { fResult = value; }
		}

		public iGColHdrComboBeforeCommitEventArgs(int rowIndex, int colIndex, object item)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fItem = item;
		}
	}

	/// <summary>
	/// Item has no setter, so these arguments only report the item.
	/// </summary>
	public class iGColHdrComboAfterCommitEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private object fItem;
		public object Item
		{
			get { return fItem; }
		}

		public iGColHdrComboAfterCommitEventArgs(int rowIndex, int colIndex, object item)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fItem = item;
		}
	}

	/// <summary>
	/// These arguments carry only indices and have nothing a handler can set.
	/// </summary>
	public class iGColHdrComboCancelEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}

		public iGColHdrComboCancelEventArgs(int rowIndex, int colIndex)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
		}
	}

	/// <summary>
	/// Footer arguments carry no DoDefault, so a handler can only read them.
	/// </summary>
	public class iGFooterCellClickEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private iGFooterCellKind fKind;
		public iGFooterCellKind Kind
		{
			get { return fKind; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}
		private Keys fModifierKeys;
		public Keys ModifierKeys
		{
			get { return fModifierKeys; }
		}

		public iGFooterCellClickEventArgs(int rowIndex, int colIndex, iGFooterCellKind kind, Rectangle bounds, Keys modifierKeys)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fKind = kind;
			fBounds = bounds;
			fModifierKeys = modifierKeys;
		}
	}

	public class iGFooterCellDoubleClickEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private iGFooterCellKind fKind;
		public iGFooterCellKind Kind
		{
			get { return fKind; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}

		public iGFooterCellDoubleClickEventArgs(int rowIndex, int colIndex, iGFooterCellKind kind, Rectangle bounds)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fKind = kind;
			fBounds = bounds;
		}
	}

	public class iGFooterCellMouseDownEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private iGFooterCellKind fKind;
		public iGFooterCellKind Kind
		{
			get { return fKind; }
		}
		private MouseButtons fButton;
		public MouseButtons Button
		{
			get { return fButton; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}
		private Point fMousePos;
		public Point MousePos
		{
			get { return fMousePos; }
		}
		private Keys fModifierKeys;
		public Keys ModifierKeys
		{
			get { return fModifierKeys; }
		}

		public iGFooterCellMouseDownEventArgs(int rowIndex, int colIndex, iGFooterCellKind kind, MouseButtons button, Rectangle bounds, Point mousePos, Keys modifierKeys)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fKind = kind;
			fButton = button;
			fBounds = bounds;
			fMousePos = mousePos;
			fModifierKeys = modifierKeys;
		}
	}

	public class iGFooterCellMouseUpEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private iGFooterCellKind fKind;
		public iGFooterCellKind Kind
		{
			get { return fKind; }
		}
		private MouseButtons fButton;
		public MouseButtons Button
		{
			get { return fButton; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}
		private Point fMousePos;
		public Point MousePos
		{
			get { return fMousePos; }
		}
		private Keys fModifierKeys;
		public Keys ModifierKeys
		{
			get { return fModifierKeys; }
		}

		public iGFooterCellMouseUpEventArgs(int rowIndex, int colIndex, iGFooterCellKind kind, MouseButtons button, Rectangle bounds, Point mousePos, Keys modifierKeys)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fKind = kind;
			fButton = button;
			fBounds = bounds;
			fMousePos = mousePos;
			fModifierKeys = modifierKeys;
		}
	}

	public class iGFooterCellMouseMoveEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private iGFooterCellKind fKind;
		public iGFooterCellKind Kind
		{
			get { return fKind; }
		}
		private MouseButtons fButton;
		public MouseButtons Button
		{
			get { return fButton; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}
		private Point fMousePos;
		public Point MousePos
		{
			get { return fMousePos; }
		}
		private Keys fModifierKeys;
		public Keys ModifierKeys
		{
			get { return fModifierKeys; }
		}

		public iGFooterCellMouseMoveEventArgs(int rowIndex, int colIndex, iGFooterCellKind kind, MouseButtons button, Rectangle bounds, Point mousePos, Keys modifierKeys)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fKind = kind;
			fButton = button;
			fBounds = bounds;
			fMousePos = mousePos;
			fModifierKeys = modifierKeys;
		}
	}

	public class iGFooterCellMouseEnterLeaveEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private iGFooterCellKind fKind;
		public iGFooterCellKind Kind
		{
			get { return fKind; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}

		public iGFooterCellMouseEnterLeaveEventArgs(int rowIndex, int colIndex, iGFooterCellKind kind, Rectangle bounds)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fKind = kind;
			fBounds = bounds;
		}
	}

	/// <summary>
	/// DoDefault starts true, and the row index, bounds and keys are fixed.
	/// </summary>
	public class iGRowHdrClickEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}
		private Keys fModifierKeys;
		public Keys ModifierKeys
		{
			get { return fModifierKeys; }
		}
		private bool fDoDefault = true;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		public iGRowHdrClickEventArgs(int rowIndex, Rectangle bounds, Keys modifierKeys)
		{
			fRowIndex = rowIndex;
			fBounds = bounds;
			fModifierKeys = modifierKeys;
		}
	}

	public class iGRowHdrDoubleClickEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}
		private bool fDoDefault = true;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		public iGRowHdrDoubleClickEventArgs(int rowIndex, Rectangle bounds)
		{
			fRowIndex = rowIndex;
			fBounds = bounds;
		}
	}

	public class iGRowHdrMouseDownEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private MouseButtons fButton;
		public MouseButtons Button
		{
			get { return fButton; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}
		private Point fMousePos;
		public Point MousePos
		{
			get { return fMousePos; }
		}
		private Keys fModifierKeys;
		public Keys ModifierKeys
		{
			get { return fModifierKeys; }
		}
		private bool fDoDefault = true;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		public iGRowHdrMouseDownEventArgs(int rowIndex, MouseButtons button, Rectangle bounds, Point mousePos, Keys modifierKeys)
		{
			fRowIndex = rowIndex;
			fButton = button;
			fBounds = bounds;
			fMousePos = mousePos;
			fModifierKeys = modifierKeys;
		}
	}

	public class iGRowHdrMouseUpEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private MouseButtons fButton;
		public MouseButtons Button
		{
			get { return fButton; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}
		private Point fMousePos;
		public Point MousePos
		{
			get { return fMousePos; }
		}
		private Keys fModifierKeys;
		public Keys ModifierKeys
		{
			get { return fModifierKeys; }
		}
		private bool fDoDefault = true;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		public iGRowHdrMouseUpEventArgs(int rowIndex, MouseButtons button, Rectangle bounds, Point mousePos, Keys modifierKeys)
		{
			fRowIndex = rowIndex;
			fButton = button;
			fBounds = bounds;
			fMousePos = mousePos;
			fModifierKeys = modifierKeys;
		}
	}

	/// <summary>
	/// There is no DoDefault, unlike row header mouse down and mouse up.
	/// </summary>
	public class iGRowHdrMouseMoveEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private MouseButtons fButton;
		public MouseButtons Button
		{
			get { return fButton; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}
		private Point fMousePos;
		public Point MousePos
		{
			get { return fMousePos; }
		}
		private Keys fModifierKeys;
		public Keys ModifierKeys
		{
			get { return fModifierKeys; }
		}

		public iGRowHdrMouseMoveEventArgs(int rowIndex, MouseButtons button, Rectangle bounds, Point mousePos, Keys modifierKeys)
		{
			fRowIndex = rowIndex;
			fButton = button;
			fBounds = bounds;
			fMousePos = mousePos;
			fModifierKeys = modifierKeys;
		}
	}

	public class iGRowHdrMouseEnterLeaveEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}

		public iGRowHdrMouseEnterLeaveEventArgs(int rowIndex, Rectangle bounds)
		{
			fRowIndex = rowIndex;
			fBounds = bounds;
		}
	}

	/// <summary>
	/// Color has a setter and starts at the constructor value. State and Selected are fixed.
	/// </summary>
	public class iGRowHdrDynamicColorEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private iGControlState fState;
		public iGControlState State
		{
			get { return fState; }
		}
		private bool fSelected;
		public bool Selected
		{
			get { return fSelected; }
		}
		private Color fColor;
		public Color Color
		{
			get { return fColor; }
			set { fColor = value; }
		}

		public iGRowHdrDynamicColorEventArgs(int rowIndex, iGControlState state, bool selected, Color color)
		{
			fRowIndex = rowIndex;
			fState = state;
			fSelected = selected;
			fColor = color;
		}
	}

	/// <summary>
	/// The Graphics object is passed in, not created here, and this class never disposes it.
	/// Selected and RowSelected are separate flags, so a cell can report one without the other.
	/// </summary>
	public class iGCustomDrawCellEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private Graphics fGraphics;
		public Graphics Graphics
		{
			get { return fGraphics; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}
		private iGControlState fState;
		public iGControlState State
		{
			get { return fState; }
		}
		private bool fSelected;
		public bool Selected
		{
			get { return fSelected; }
		}
		private bool fRowSelected;
		public bool RowSelected
		{
			get { return fRowSelected; }
		}

		public iGCustomDrawCellEventArgs(int rowIndex, int colIndex, Graphics graphics, Rectangle bounds, iGControlState state, bool selected, bool rowSelected)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fGraphics = graphics;
			fBounds = bounds;
			fState = state;
			fSelected = selected;
			fRowSelected = rowSelected;
		}
	}

	/// <summary>
	/// Unlike the cell variant, these arguments have no Selected flag and no DoDefault. The
	/// Graphics object is passed in and is not disposed here.
	/// </summary>
	public class iGCustomDrawColHdrEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private Graphics fGraphics;
		public Graphics Graphics
		{
			get { return fGraphics; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}
		private iGControlState fState;
		public iGControlState State
		{
			get { return fState; }
		}

		public iGCustomDrawColHdrEventArgs(int rowIndex, int colIndex, Graphics graphics, Rectangle bounds, iGControlState state)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fGraphics = graphics;
			fBounds = bounds;
			fState = state;
		}
	}

	/// <summary>
	/// These arguments carry no State and no DoDefault, only indices, Graphics and Bounds.
	/// </summary>
	public class iGCustomDrawFooterCellEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private Graphics fGraphics;
		public Graphics Graphics
		{
			get { return fGraphics; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}

		public iGCustomDrawFooterCellEventArgs(int rowIndex, int colIndex, Graphics graphics, Rectangle bounds)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fGraphics = graphics;
			fBounds = bounds;
		}
	}

	/// <summary>
	/// Height starts at the constructor value and has a setter. It is the only member a handler can
	/// change.
	/// </summary>
	public class iGCustomDrawCellGetHeightEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private Graphics fGraphics;
		public Graphics Graphics
		{
			get { return fGraphics; }
		}
		private int fHeight;
		public int Height
		{
			get { return fHeight; }
			set { fHeight = value; }
		}

		public iGCustomDrawCellGetHeightEventArgs(int rowIndex, int colIndex, Graphics graphics, int height)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fGraphics = graphics;
			fHeight = height;
		}
	}

	/// <summary>
	/// Width starts at the constructor value and has a setter. Graphics, row and column are fixed.
	/// </summary>
	public class iGCustomDrawCellGetWidthEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private Graphics fGraphics;
		public Graphics Graphics
		{
			get { return fGraphics; }
		}
		private int fWidth;
		public int Width
		{
			get { return fWidth; }
			set { fWidth = value; }
		}

		public iGCustomDrawCellGetWidthEventArgs(int rowIndex, int colIndex, Graphics graphics, int width)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fGraphics = graphics;
			fWidth = width;
		}
	}

	/// <summary>
	/// Height starts at the constructor value and is the only member a handler can change.
	/// </summary>
	public class iGCustomDrawColHdrGetHeightEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private Graphics fGraphics;
		public Graphics Graphics
		{
			get { return fGraphics; }
		}
		private int fHeight;
		public int Height
		{
			get { return fHeight; }
			set { fHeight = value; }
		}

		public iGCustomDrawColHdrGetHeightEventArgs(int rowIndex, int colIndex, Graphics graphics, int height)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fGraphics = graphics;
			fHeight = height;
		}
	}

	/// <summary>
	/// Width starts at the constructor value and is the only member a handler can change.
	/// </summary>
	public class iGCustomDrawColHdrGetWidthEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private Graphics fGraphics;
		public Graphics Graphics
		{
			get { return fGraphics; }
		}
		private int fWidth;
		public int Width
		{
			get { return fWidth; }
			set { fWidth = value; }
		}

		public iGCustomDrawColHdrGetWidthEventArgs(int rowIndex, int colIndex, Graphics graphics, int width)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fGraphics = graphics;
			fWidth = width;
		}
	}

	/// <summary>
	/// DoDefault starts true. The Graphics object is passed in and is not owned by these arguments.
	/// </summary>
	public class iGCustomDrawRowHdrBackgroundEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private Graphics fGraphics;
		public Graphics Graphics
		{
			get { return fGraphics; }
		}
		private Rectangle fBounds;
		public Rectangle Bounds
		{
			get { return fBounds; }
		}
		private iGControlState fState;
		public iGControlState State
		{
			get { return fState; }
		}
		private bool fSelected;
		public bool Selected
		{
			get { return fSelected; }
		}
		private bool fDoDefault = true;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		public iGCustomDrawRowHdrBackgroundEventArgs(int rowIndex, Graphics graphics, Rectangle bounds, iGControlState state, bool selected)
		{
			fRowIndex = rowIndex;
			fGraphics = graphics;
			fBounds = bounds;
			fState = state;
			fSelected = selected;
		}
	}

	/// <summary>
	/// Glyph and custom areas have separate bounds. DoDefault starts true, and nothing else can be
	/// changed.
	/// </summary>
	public class iGCustomDrawRowHdrForegroundEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private Graphics fGraphics;
		public Graphics Graphics
		{
			get { return fGraphics; }
		}
		private Rectangle fGlyphAreaBounds;
		public Rectangle GlyphAreaBounds
		{
			get { return fGlyphAreaBounds; }
		}
		private Rectangle fCustomAreaBounds;
		public Rectangle CustomAreaBounds
		{
			get { return fCustomAreaBounds; }
		}
		private iGControlState fState;
		public iGControlState State
		{
			get { return fState; }
		}
		private bool fSelected;
		public bool Selected
		{
			get { return fSelected; }
		}
		private bool fDoDefault = true;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		public iGCustomDrawRowHdrForegroundEventArgs(int rowIndex, Graphics graphics, Rectangle glyphAreaBounds, Rectangle customAreaBounds, iGControlState state, bool selected)
		{
			fRowIndex = rowIndex;
			fGraphics = graphics;
			fGlyphAreaBounds = glyphAreaBounds;
			fCustomAreaBounds = customAreaBounds;
			fState = state;
			fSelected = selected;
		}
	}

	/// <summary>
	/// GlyphAreaWidth starts at the constructor value, CustomAreaWidth at 0 and IncludeIndents at
	/// true. A handler that sets nothing leaves the custom area empty and keeps the indents.
	/// </summary>
	public class iGCustomDrawRowHdrGetWidthEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private Graphics fGraphics;
		public Graphics Graphics
		{
			get { return fGraphics; }
		}
		private int fGlyphAreaWidth;
		public int GlyphAreaWidth
		{
			get { return fGlyphAreaWidth; }
			set { fGlyphAreaWidth = value; }
		}
		private int fCustomAreaWidth = 0;
		public int CustomAreaWidth
		{
			get { return fCustomAreaWidth; }
			set { fCustomAreaWidth = value; }
		}
		private bool fIncludeIndents = true;
		public bool IncludeIndents
		{
			get { return fIncludeIndents; }
			set { fIncludeIndents = value; }
		}

		public iGCustomDrawRowHdrGetWidthEventArgs(int rowIndex, Graphics graphics, int glyphAreaWidth)
		{
			fRowIndex = rowIndex;
			fGraphics = graphics;
			fGlyphAreaWidth = glyphAreaWidth;
		}
	}

	/// <summary>
	/// GlyphAreaHeight starts at the constructor value, CustomAreaHeight at 0 and IncludeIndents at
	/// true.
	/// </summary>
	public class iGCustomDrawRowHdrGetHeightEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private Graphics fGraphics;
		public Graphics Graphics
		{
			get { return fGraphics; }
		}
		private int fGlyphAreaHeight;
		public int GlyphAreaHeight
		{
			get { return fGlyphAreaHeight; }
			set { fGlyphAreaHeight = value; }
		}
		private int fCustomAreaHeight = 0;
		public int CustomAreaHeight
		{
			get { return fCustomAreaHeight; }
			set { fCustomAreaHeight = value; }
		}
		private bool fIncludeIndents = true;
		public bool IncludeIndents
		{
			get { return fIncludeIndents; }
			set { fIncludeIndents = value; }
		}

		public iGCustomDrawRowHdrGetHeightEventArgs(int rowIndex, Graphics graphics, int glyphAreaHeight)
		{
			fRowIndex = rowIndex;
			fGraphics = graphics;
			fGlyphAreaHeight = glyphAreaHeight;
		}
	}

	/// <summary>
	/// Only ButtonY has a setter; the other three values are fixed. To centre the button in its
	/// place, set ButtonY = PlaceY + (PlaceHeight - ButtonHeight) / 2. For example, PlaceY 10,
	/// PlaceHeight 20 and ButtonHeight 9 give 10 + 11 / 2 = 15, since integer division drops the
	/// half.
	/// </summary>
	public class iGAdjustTreeButtonLocationEventArgs : EventArgs
	{
		private int fButtonY;
		public int ButtonY
		{
			get { return fButtonY; }
			set { fButtonY = value; }
		}
		private int fButtonHeight;
		public int ButtonHeight
		{
			get { return fButtonHeight; }
		}
		private int fPlaceY;
		public int PlaceY
		{
			get { return fPlaceY; }
		}
		private int fPlaceHeight;
		public int PlaceHeight
		{
			get { return fPlaceHeight; }
		}

		public iGAdjustTreeButtonLocationEventArgs(int buttonY, int buttonHeight, int placeY, int placeHeight)
		{
			fButtonY = buttonY;
			fButtonHeight = buttonHeight;
			fPlaceY = placeY;
			fPlaceHeight = placeHeight;
		}
	}

	/// <summary>
	/// Start and end indices are stored as given. Nothing here orders them, so the end may come
	/// before the start. Only DoDefault can be changed by a handler.
	/// </summary>
	public class iGSelectionStartEndChangeEventArgs : EventArgs
	{
		private int fStartRowIndex;
		public int StartRowIndex
		{
			get { return fStartRowIndex; }
		}
		private int fStartColIndex;
		public int StartColIndex
		{
			get { return fStartColIndex; }
		}
		private int fEndRowIndex;
		public int EndRowIndex
		{
			get { return fEndRowIndex; }
		}
		private int fEndColIndex;
		public int EndColIndex
		{
			get { return fEndColIndex; }
		}
		private bool fDoDefault = true;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		public iGSelectionStartEndChangeEventArgs(int startRowIndex, int startColIndex, int endRowIndex, int endColIndex)
		{
			fStartRowIndex = startRowIndex;
			fStartColIndex = startColIndex;
			fEndRowIndex = endRowIndex;
			fEndColIndex = endColIndex;
		}
	}

	/// <summary>
	/// Same shape as iGSelectionStartEndChangeEventArgs: the four indices are fixed, no order is
	/// enforced, and DoDefault starts true.
	/// </summary>
	public class iGSelectionChangingEventArgs : EventArgs
	{
		private int fStartRowIndex;
		public int StartRowIndex
		{
			get { return fStartRowIndex; }
		}
		private int fStartColIndex;
		public int StartColIndex
		{
			get { return fStartColIndex; }
		}
		private int fEndRowIndex;
		public int EndRowIndex
		{
			get { return fEndRowIndex; }
		}
		private int fEndColIndex;
		public int EndColIndex
		{
			get { return fEndColIndex; }
		}
		private bool fDoDefault = true;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		public iGSelectionChangingEventArgs(int startRowIndex, int startColIndex, int endRowIndex, int endColIndex)
		{
			fStartRowIndex = startRowIndex;
			fStartColIndex = startColIndex;
			fEndRowIndex = endRowIndex;
			fEndColIndex = endColIndex;
		}
	}

	/// <summary>
	/// CellsUnmerged has a setter and starts at the constructor value. Reason and ColIndex are
	/// fixed.
	/// </summary>
	public class iGUnmergeCellsRequiredEventArgs : EventArgs
	{
		private bool fCellsUnmerged;
		public bool CellsUnmerged
		{
			get { return fCellsUnmerged; }
			set { fCellsUnmerged = value; }
		}
		private iGUnmergeCellsRequiredReason fReason;
		public iGUnmergeCellsRequiredReason Reason
		{
			get { return fReason; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}

		public iGUnmergeCellsRequiredEventArgs(bool cellsUnmerged, iGUnmergeCellsRequiredReason reason, int colIndex)
		{
			fCellsUnmerged = cellsUnmerged;
			fReason = reason;
			fColIndex = colIndex;
		}
	}

	/// <summary>
	/// Text has a setter and starts at the constructor value. Nothing here checks it for null.
	/// </summary>
	public class iGRequestCellToolTipTextEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private string fText;
		public string Text
		{
			get { return fText; }
			set { fText = value; }
		}

		public iGRequestCellToolTipTextEventArgs(int rowIndex, int colIndex, string text)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fText = text;
		}
	}

	/// <summary>
	/// Kind is fixed, and Text has a setter that starts at the constructor value.
	/// </summary>
	public class iGRequestColHdrToolTipTextEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private iGColHdrKind fKind;
		public iGColHdrKind Kind
		{
			get { return fKind; }
		}
		private string fText;
		public string Text
		{
			get { return fText; }
			set { fText = value; }
		}

		public iGRequestColHdrToolTipTextEventArgs(int rowIndex, int colIndex, iGColHdrKind kind, string text)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fKind = kind;
			fText = text;
		}
	}

	public class iGRequestFooterCellToolTipTextEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private iGFooterCellKind fKind;
		public iGFooterCellKind Kind
		{
			get { return fKind; }
		}
		private string fText;
		public string Text
		{
			get { return fText; }
			set { fText = value; }
		}

		public iGRequestFooterCellToolTipTextEventArgs(int rowIndex, int colIndex, iGFooterCellKind kind, string text)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fKind = kind;
			fText = text;
		}
	}

	/// <summary>
	/// ElemControl tells which element the tooltip is for. Text has a setter.
	/// </summary>
	public class iGRequestElemControlToolTipTextEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private iGElemControl fElemControl;
		public iGElemControl ElemControl
		{
			get { return fElemControl; }
		}
		private string fText;
		public string Text
		{
			get { return fText; }
			set { fText = value; }
		}

		public iGRequestElemControlToolTipTextEventArgs(int rowIndex, int colIndex, iGElemControl elemControl, string text)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fElemControl = elemControl;
			fText = text;
		}
	}

	/// <summary>
	/// MatchRule has a setter and starts at the value passed in, not at StartsWith.
	/// </summary>
	public class iGRequestSearchAsTypeMatchRuleEventArgs : EventArgs
	{
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private iGMatchRule fMatchRule;
		public iGMatchRule MatchRule
		{
			get { return fMatchRule; }
			set { fMatchRule = value; }
		}

		public iGRequestSearchAsTypeMatchRuleEventArgs(int colIndex, iGMatchRule matchRule)
		{
			fColIndex = colIndex;
			fMatchRule = matchRule;
		}
	}

	/// <summary>
	/// Match starts false, so a handler that sets nothing reports no match. SearchText is fixed at
	/// construction.
	/// </summary>
	public class iGSearchAsTypeCustomCompareEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private string fSearchText;
		public string SearchText
		{
			get { return fSearchText; }
		}
		private bool fMatch = false;
		public bool Match
		{
			get { return fMatch; }
			set { fMatch = value; }
		}

		public iGSearchAsTypeCustomCompareEventArgs(int rowIndex, int colIndex, string searchText)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fSearchText = searchText;
		}
	}

	/// <summary>
	/// DataRow and DataReader are both stored exactly as given. Nothing here requires either one to
	/// be non-null, or only one of them to be set.
	/// </summary>
	public class iGFillWithDataRowAddedEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private DataRow fDataRow;
		public DataRow DataRow
		{
			get { return fDataRow; }
		}
		private IDataReader fDataReader;
		public IDataReader DataReader
		{
			get { return fDataReader; }
		}

		public iGFillWithDataRowAddedEventArgs(int rowIndex, DataRow dataRow, IDataReader dataReader)
		{
			fRowIndex = rowIndex;
			fDataRow = dataRow;
			fDataReader = dataReader;
		}
	}

	/// <summary>
	/// KeyChar is fixed at construction, and DoDefault starts true.
	/// </summary>
	public class iGRequestEditEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private char fKeyChar;
		public char KeyChar
		{
			get { return fKeyChar; }
		}
		private bool fDoDefault = true;
		public bool DoDefault
		{
			get { return fDoDefault; }
			set { fDoDefault = value; }
		}

		public iGRequestEditEventArgs(int rowIndex, int colIndex, char keyChar)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fKeyChar = keyChar;
		}
	}

	/// <summary>
	/// NewValue and NewText are separate fields with their own setters, so changing one does not
	/// update the other. Result starts at Proceed rather than Default (0).
	/// </summary>
	public class iGBeforeCommitEditEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private object fNewValue;
		public object NewValue
		{
			get { return fNewValue; }
			set { fNewValue = value; }
		}
		private string fNewText;
		public string NewText
		{
			get { return fNewText; }
			set { fNewText = value; }
		}
		/// <summary>
		/// Starts at Proceed, not at default(iGEditResult), which is Default.
		/// </summary>
		private iGEditResult fResult = iGEditResult.Proceed;
		public iGEditResult Result
		{
			get { return fResult; }
			set { fResult = value; }
		}

		public iGBeforeCommitEditEventArgs(int rowIndex, int colIndex, object newValue, string newText)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fNewValue = newValue;
			fNewText = newText;
		}
	}

	/// <summary>
	/// These arguments carry only the indices and nothing a handler can set.
	/// </summary>
	public class iGAfterCommitEditEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}

		public iGAfterCommitEditEventArgs(int rowIndex, int colIndex)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
		}
	}

	public class iGCancelEditEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}

		public iGCancelEditEventArgs(int rowIndex, int colIndex)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
		}
	}

	/// <summary>
	/// KeyEventArgs is a reference type, so setting Handled or SuppressKeyPress on it changes the
	/// same instance the caller passed in, not a copy.
	/// </summary>
	public class iGTextBoxKeyDownEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private KeyEventArgs fKeyEventArgs;
		public KeyEventArgs KeyEventArgs
		{
			get { return fKeyEventArgs; }
		}

		public iGTextBoxKeyDownEventArgs(int rowIndex, int colIndex, KeyEventArgs keyEventArgs)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fKeyEventArgs = keyEventArgs;
		}
	}

	public class iGTextBoxKeyUpEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private KeyEventArgs fKeyEventArgs;
		public KeyEventArgs KeyEventArgs
		{
			get { return fKeyEventArgs; }
		}

		public iGTextBoxKeyUpEventArgs(int rowIndex, int colIndex, KeyEventArgs keyEventArgs)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fKeyEventArgs = keyEventArgs;
		}
	}

	/// <summary>
	/// KeyPressEventArgs is a reference type, so setting Handled or KeyChar on it acts on the
	/// instance the caller passed in.
	/// </summary>
	public class iGTextBoxKeyPressEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private KeyPressEventArgs fKeyPressEventArgs;
		public KeyPressEventArgs KeyPressEventArgs
		{
			get { return fKeyPressEventArgs; }
		}

		public iGTextBoxKeyPressEventArgs(int rowIndex, int colIndex, KeyPressEventArgs keyPressEventArgs)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fKeyPressEventArgs = keyPressEventArgs;
		}
	}

	/// <summary>
	/// Char has a setter and starts at the value passed in. A handler that leaves it alone passes
	/// the typed character through unchanged.
	/// </summary>
	public class iGTextBoxFilterCharEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private char fChar;
		public char Char
		{
			get { return fChar; }
			set { fChar = value; }
		}

		public iGTextBoxFilterCharEventArgs(int rowIndex, int colIndex, char @char)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
			fChar = @char;
		}
	}

	/// <summary>
	/// These arguments carry only indices, not the text itself.
	/// </summary>
	public class iGTextBoxTextChangedEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}

		public iGTextBoxTextChangedEventArgs(int rowIndex, int colIndex)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
		}
	}

	/// <summary>
	/// AutoCompleteControl starts null, and the constructor takes no control. It stays null unless
	/// a handler assigns one.
	/// </summary>
	public class iGRequestAutoCompleteControlEventArgs : EventArgs
	{
		private int fRowIndex;
		public int RowIndex
		{
			get { return fRowIndex; }
		}
		private int fColIndex;
		public int ColIndex
		{
			get { return fColIndex; }
		}
		private Control fAutoCompleteControl = null;
		public Control AutoCompleteControl
		{
			get { return fAutoCompleteControl; }
			set { fAutoCompleteControl = value; }
		}

		public iGRequestAutoCompleteControlEventArgs(int rowIndex, int colIndex)
		{
			fRowIndex = rowIndex;
			fColIndex = colIndex;
		}
	}

	public delegate void iGAdjustTreeButtonLocationEventHandler(object sender, iGAdjustTreeButtonLocationEventArgs e);
	public delegate void iGAfterCommitEditEventHandler(object sender, iGAfterCommitEditEventArgs e);
	public delegate void iGBeforeCommitEditEventHandler(object sender, iGBeforeCommitEditEventArgs e);
	public delegate void iGCancelEditEventHandler(object sender, iGCancelEditEventArgs e);
	public delegate void iGCellClickEventHandler(object sender, iGCellClickEventArgs e);
	public delegate void iGCellDoubleClickEventHandler(object sender, iGCellDoubleClickEventArgs e);
	public delegate void iGCellDynamicContentsEventHandler(object sender, iGCellDynamicContentsEventArgs e);
	public delegate void iGCellMouseDownEventHandler(object sender, iGCellMouseDownEventArgs e);
	/// <summary>
	/// One delegate type serves both enter and leave.
	/// </summary>
	public delegate void iGCellMouseEnterLeaveEventHandler(object sender, iGCellMouseEnterLeaveEventArgs e);
	public delegate void iGCellMouseMoveEventHandler(object sender, iGCellMouseMoveEventArgs e);
	public delegate void iGCellMouseUpEventHandler(object sender, iGCellMouseUpEventArgs e);
	public delegate void iGColDividerDoubleClickEventHandler(object sender, iGColDividerDoubleClickEventArgs e);
	public delegate void iGColHdrClickEventHandler(object sender, iGColHdrClickEventArgs e);
	public delegate void iGColHdrComboAfterCommitEventHandler(object sender, iGColHdrComboAfterCommitEventArgs e);
	public delegate void iGColHdrComboBeforeCommitEventHandler(object sender, iGColHdrComboBeforeCommitEventArgs e);
	public delegate void iGColHdrComboCancelEventHandler(object sender, iGColHdrComboCancelEventArgs e);
	public delegate void iGColHdrDoubleClickEventHandler(object sender, iGColHdrDoubleClickEventArgs e);
	public delegate void iGColHdrEndDragEventHandler(object sender, iGColHdrEndDragEventArgs e);
	public delegate void iGColHdrMouseDownEventHandler(object sender, iGColHdrMouseDownEventArgs e);
	public delegate void iGColHdrMouseEnterLeaveEventHandler(object sender, iGColHdrMouseEnterLeaveEventArgs e);
	public delegate void iGColHdrMouseMoveEventHandler(object sender, iGColHdrMouseMoveEventArgs e);
	public delegate void iGColHdrMouseUpEventHandler(object sender, iGColHdrMouseUpEventArgs e);
	public delegate void iGColHdrStartDragEventHandler(object sender, iGColHdrStartDragEventArgs e);
	public delegate void iGColHdrXButtonClickEventHandler(object sender, iGColHdrXButtonClickEventArgs e);
	/// <summary>
	/// Takes plain EventArgs, so the event carries no data beyond the sender.
	/// </summary>
	public delegate void iGColOrderChangedEventHandler(object sender, EventArgs e);
	public delegate void iGColSetChangeEventHandler(object sender, iGColSetChangeEventArgs e);
	public delegate void iGColWidthEventHandler(object sender, iGColWidthEventArgs e);
	public delegate void iGCurCellChangeRequestEventHandler(object sender, iGCurCellChangeRequestEventArgs e);
	public delegate void iGCurRowChangeRequestEventHandler(object sender, iGCurRowChangeRequestEventArgs e);
	public delegate void iGCustomDrawCellEventHandler(object sender, iGCustomDrawCellEventArgs e);
	public delegate void iGCustomDrawCellGetHeightEventHandler(object sender, iGCustomDrawCellGetHeightEventArgs e);
	public delegate void iGCustomDrawCellGetWidthEventHandler(object sender, iGCustomDrawCellGetWidthEventArgs e);
	public delegate void iGCustomDrawColHdrEventHandler(object sender, iGCustomDrawColHdrEventArgs e);
	public delegate void iGCustomDrawColHdrGetHeightEventHandler(object sender, iGCustomDrawColHdrGetHeightEventArgs e);
	public delegate void iGCustomDrawColHdrGetWidthEventHandler(object sender, iGCustomDrawColHdrGetWidthEventArgs e);
	public delegate void iGCustomDrawFooterCellEventHandler(object sender, iGCustomDrawFooterCellEventArgs e);
	public delegate void iGCustomDrawRowHdrBackgroundEventHandler(object sender, iGCustomDrawRowHdrBackgroundEventArgs e);
	public delegate void iGCustomDrawRowHdrForegroundEventHandler(object sender, iGCustomDrawRowHdrForegroundEventArgs e);
	public delegate void iGCustomDrawRowHdrGetHeightEventHandler(object sender, iGCustomDrawRowHdrGetHeightEventArgs e);
	public delegate void iGCustomDrawRowHdrGetWidthEventHandler(object sender, iGCustomDrawRowHdrGetWidthEventArgs e);
	public delegate void iGEllipsisButtonClickEventHandler(object sender, iGEllipsisButtonClickEventArgs e);
	public delegate void iGFillWithDataRowAddedEventHandler(object sender, iGFillWithDataRowAddedEventArgs e);
	public delegate void iGFooterCellClickEventHandler(object sender, iGFooterCellClickEventArgs e);
	public delegate void iGFooterCellDoubleClickEventHandler(object sender, iGFooterCellDoubleClickEventArgs e);
	public delegate void iGFooterCellMouseDownEventHandler(object sender, iGFooterCellMouseDownEventArgs e);
	public delegate void iGFooterCellMouseEnterLeaveEventHandler(object sender, iGFooterCellMouseEnterLeaveEventArgs e);
	public delegate void iGFooterCellMouseMoveEventHandler(object sender, iGFooterCellMouseMoveEventArgs e);
	public delegate void iGFooterCellMouseUpEventHandler(object sender, iGFooterCellMouseUpEventArgs e);
	public delegate void iGRequestAutoCompleteControlEventHandler(object sender, iGRequestAutoCompleteControlEventArgs e);
	public delegate void iGRequestCellToolTipTextEventHandler(object sender, iGRequestCellToolTipTextEventArgs e);
	public delegate void iGRequestColHdrToolTipTextEventHandler(object sender, iGRequestColHdrToolTipTextEventArgs e);
	public delegate void iGRequestEditEventHandler(object sender, iGRequestEditEventArgs e);
	public delegate void iGRequestElemControlToolTipTextEventHandler(object sender, iGRequestElemControlToolTipTextEventArgs e);
	public delegate void iGRequestFooterCellToolTipTextEventHandler(object sender, iGRequestFooterCellToolTipTextEventArgs e);
	public delegate void iGRequestRowResizeEventHandler(object sender, iGRequestRowResizeEventArgs e);
	public delegate void iGRequestSearchAsTypeMatchRuleEventHandler(object sender, iGRequestSearchAsTypeMatchRuleEventArgs e);
	public delegate void iGRowDividerDoubleClickEventHandler(object sender, iGRowDividerDoubleClickEventArgs e);
	public delegate void iGRowHdrClickEventHandler(object sender, iGRowHdrClickEventArgs e);
	public delegate void iGRowHdrDoubleClickEventHandler(object sender, iGRowHdrDoubleClickEventArgs e);
	public delegate void iGRowHdrDynamicColorEventHandler(object sender, iGRowHdrDynamicColorEventArgs e);
	public delegate void iGRowHdrMouseDownEventHandler(object sender, iGRowHdrMouseDownEventArgs e);
	public delegate void iGRowHdrMouseEnterLeaveEventHandler(object sender, iGRowHdrMouseEnterLeaveEventArgs e);
	public delegate void iGRowHdrMouseMoveEventHandler(object sender, iGRowHdrMouseMoveEventArgs e);
	public delegate void iGRowHdrMouseUpEventHandler(object sender, iGRowHdrMouseUpEventArgs e);
	public delegate void iGRowHeightEventHandler(object sender, iGRowHeightEventArgs e);
	public delegate void iGRowSetChangeEventHandler(object sender, iGRowSetChangeEventArgs e);
	public delegate void iGRowVisibleChangedEventHandler(object sender, iGRowVisibleChangedEventArgs e);
	public delegate void iGSearchAsTypeCustomCompareEventHandler(object sender, iGSearchAsTypeCustomCompareEventArgs e);
	public delegate void iGSelectionChangingEventHandler(object sender, iGSelectionChangingEventArgs e);
	public delegate void iGSelectionStartEndChangeEventHandler(object sender, iGSelectionStartEndChangeEventArgs e);
	public delegate void iGStartDragCellEventHandler(object sender, iGStartDragCellEventArgs e);
	public delegate void iGTextBoxFilterCharEventHandler(object sender, iGTextBoxFilterCharEventArgs e);
	public delegate void iGTextBoxKeyDownEventHandler(object sender, iGTextBoxKeyDownEventArgs e);
	public delegate void iGTextBoxKeyPressEventHandler(object sender, iGTextBoxKeyPressEventArgs e);
	public delegate void iGTextBoxKeyUpEventHandler(object sender, iGTextBoxKeyUpEventArgs e);
	public delegate void iGTextBoxTextChangedEventHandler(object sender, iGTextBoxTextChangedEventArgs e);
	public delegate void iGUnmergeCellsRequiredEventHandler(object sender, iGUnmergeCellsRequiredEventArgs e);
}
