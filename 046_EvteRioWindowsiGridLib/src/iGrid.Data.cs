using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	// The fields of the grid that its code reads and no other file declares, and the data side of
	// the grid: column and row bookkeeping, style resolution, the current cell, selection events,
	// update locking and filling with data.
	public partial class iGrid
	{
		#region Default values

		internal static readonly Color cDefaultBackColor = SystemColors.Window;
		internal static readonly Color cDefaultForeColor = SystemColors.WindowText;
		internal static readonly Color cDefaultBorderColor = SystemColors.ControlDark;
		/// <summary>
		/// Empty means no colour is set for even and odd rows.
		/// </summary>
		internal static readonly Color cDefaultBackColorEvenRows = Color.Empty;
		internal static readonly Color cDefaultBackColorOddRows = Color.Empty;
		internal static readonly Color cDefaultCurCellBackColor = SystemColors.Highlight;
		internal static readonly Color cDefaultCurCellForeColor = SystemColors.HighlightText;
		internal static readonly Color cDefaultCurCellBackColorNoFocus = SystemColors.Control;
		internal static readonly Color cDefaultCurCellForeColorNoFocus = SystemColors.ControlText;
		internal static readonly Color cDefaultSelCellsBackColor = SystemColors.Highlight;
		internal static readonly Color cDefaultSelCellsForeColor = SystemColors.HighlightText;
		internal static readonly Color cDefaultSelCellsBackColorNoFocus = SystemColors.Control;
		internal static readonly Color cDefaultSelCellsForeColorNoFocus = SystemColors.ControlText;
		internal static readonly Color cDefaultSelRowsBackColor = SystemColors.Highlight;
		internal static readonly Color cDefaultSelRowsForeColor = SystemColors.HighlightText;
		internal static readonly Color cDefaultSelRowsBackColorNoFocus = SystemColors.Control;
		internal static readonly Color cDefaultSelRowsForeColorNoFocus = SystemColors.ControlText;
		internal static readonly Color cDefaultFocusRectColor1 = Color.Black;
		internal static readonly Color cDefaultFocusRectColor2 = Color.White;
		internal static readonly Color cDefaultForeColorDisabled = SystemColors.GrayText;
		/// <summary>
		/// The size the control gets before any size is assigned.
		/// </summary>
		internal static readonly Size cDefaultSize = new Size(240, 150);
		/// <summary>The size of a check box and of a tree button relative to the base size of the cell controls.</summary>
		internal const float cSuggestedSizeFactorCheckBox = 1f;
		internal const float cSuggestedSizeFactorTreeButton = 0.75f;

		#endregion

		#region Fields: data

		internal int fColCount;
		internal int fRowCount;
		internal int fPageCount;
		internal int fFrozenRowCount;
		internal int fGroupRowCount;
		internal int fNotSortableRowCount;
		/// <summary>
		/// The array is created with five slots when the grid is constructed.
		/// </summary>
		internal iGCellData[] fDefaultCells = new iGCellData[5];
		internal iGColPattern fDefaultCol;
		internal iGRowPattern fDefaultRow;
		internal iGColHdrData[] fColHdrs;
		internal iGHdrRowData[] fHeaderRows;
		internal int[] fHeaderSpanMap;
		internal iGFooterCellData[] fFooterCells;
		internal iGFooterRowData[] fFooterRows;
		internal int[] fFooterSpanMap;
		internal bool fFooterVisible;
		internal iGRowCollection fRowCollection;
		internal iGColCollection fColCollection;
		internal iGCellCollection fCellCollection;
		internal iGCellValues fCellValues;
		internal iGColHdrCollection fColHdrCollection;
		internal iGHdrRowCollection fHeaderRowCollection;
		internal iGFooterRowCollection fFooterRowCollection;
		internal iGFooterCellCollection fFooterCellCollection;
		internal iGSelectedRowsCollection fSelectedRowsCollection;
		internal iGSelectedCellsCollection fSelectedCellsCollection;
		internal iGCol fRowTextColObject;
		internal bool fRowTextVisible;
		/// <summary>
		/// Starts at -1 rather than 0, so 0 can be told apart from the initial value.
		/// </summary>
		internal int fRowTextEndColFar = -1;
		internal bool fRowModeHasCurCell;
		internal iGUIStrings fUIStrings;
		internal Timer fRefreshMouseDataTimer;
		internal bool fDisposed;
		internal int fUpdateCount;
		internal iGHeader fHeader;
		internal iGFooter fFooter;

		#endregion

		#region Fields: painting, scrolling, merging, tree, sorting (read and written by their parts)

		internal bool fAdjustDrawingForPrinter;
		internal Icon fArrowUpIcon;
		internal Icon fArrowsIcon;
		internal iGCellStyle[] fAutoGroupRowLevelStyles;
		internal bool fAutoResizeCols;
		internal Timer fAutoScrollTimer;
		internal iGControlPaintStyle fCellControlPaintStyle;
		internal iGControlPaintStyle fHeaderControlPaintStyle;
		internal IiGControlPaint fCustomControlPaint;
		internal ImageAttributes fColMoveImageAttributes;
		internal bool fCurColHeaderAllowPress;
		internal Cursor fCursor;
		/// <summary>
		/// Static, so it is shared by every grid in the process; assigning it changes the resize
		/// cursor for all instances.
		/// </summary>
		internal static Cursor fCursorColResize = Cursors.VSplit;
		internal iGDefaultAutoGroupRow fDefaultAutoGroupRow;
		internal bool fDoNotFocusOnMouseDown;
		internal bool fDrawAsFocused;
		internal bool fDrawCustomBackground;
		internal int fElemControlBaseSize;
		/// <summary>
		/// Nullable, so a null override is distinguished from an override of 0.
		/// </summary>
		internal int? fElemControlBaseSizeOverride;
		internal Image fEllipsisButtonGlyph;
		internal iGExtendGridLinesMode fExtendGridLinesMode;
		internal iGFrozenArea fFrozenArea;
		internal int fFrozenColsWidth;
		internal int fFrozenRowsHeight;
		internal int fFrozenVisibleColCount;
		internal iGGridLines fGridLines;
		internal iGGridLinesZOrder fGridLinesZOrder;
		internal ToolTip fGridToolTip;
		internal StringFormat fGroupBoxHintStringFormat;
		internal bool fGroupBoxVisible;
		internal iGSortObject fSortObject;
		internal iGSortObject fGroupObject;
		internal iGSortObject fLastGroupObject;
		internal iGDrawnScrollBar fVScrollBar;
		internal iGDrawnScrollBar fHScrollBar;
		internal iGScrollBar fVScrollObject;
		internal iGScrollBar fHScrollObject;
		internal iGScrollBarSettings fScrollBarSettings;
		internal ImageAttributes fScrollBarOpacityImageAttributes;
		internal iGScrollBarVisibility fVScrollBarVisibility;
		internal int fVerticalScrollBarWidthCached;
		internal ImageAttributes fHighlightIconImageAttributes;
		internal iGHighlightSelCellItems fHighlightSelCellItems;
		internal ImageList fImageList;
		internal bool fIsColResizing;
		internal bool fIsRowResizing;
		internal iGLayout fLayout;
		internal int fLevelIndent;
		/// <summary>
		/// Same pattern as fElemControlBaseSizeOverride: null is kept apart from any integer value.
		/// </summary>
		internal int? fLevelIndentOverride;
		internal bool fLockFirstMouseDown;
		internal int fMarginAfterLastCol;
		internal int fMarginAfterLastRow;
		internal int fMergedCellCountAll;
		internal int fMergedCellCountHorz;
		internal int fMergedCellCountVert;
		internal iGInternalOrderedCellCollection fMergedCells;
		internal iGSelectedCellsCollection fMergedCellsPublicCollection;
		internal bool fMouseDownLocked;
		internal int fOldColsWidth;
		internal int[] fOldColsWidths;
		internal bool fScrollGroupRows;
		internal bool fScrollWindowVert;
		internal bool fSortByLevels;
		internal bool fSortFrozenRows;
		internal bool fStaySorted;
		internal bool fStretchComboButton;
		/// <summary>
		/// Text rendering starts with the system setting until another hint is assigned.
		/// </summary>
		internal TextRenderingHint fTextRenderingHint = TextRenderingHint.SystemDefault;
		internal string fToolTipTextForCell;
		internal bool fToolTipTextForCellControlDiffers;
		internal Pen fTreeBranchPen;
		internal bool fTreeLinesVisible;
		internal int fViewportFirstRowHiddenHeight;
		internal int fViewportFirstRowIndex;
		internal int fViewportFirstRowVisibleCountBefore;
		internal int fVisibleAllowSizeCount;
		internal int fVisibleColCount;
		internal int fVisibleColsWidthPlusGroupObjectLevelArea;
		internal int fVisibleRowCount;
		internal int fVisibleRowsHeight;
		internal Font fWatermarkFont;
		internal StringFormat fWatermarkStringFormat;
		internal string fWatermarkText;
		internal bool fWatermarkWasDrawn;

		#endregion

		#region Fields: editing, drop-downs, search as type

		internal iGTextBox fTextBoxObject;
		internal Control fCellEditControl;
		internal TextBoxBase fCellEditor;
		internal iGEditType fEditType;
		internal iGDropDownManager fDropDownManager;
		internal iGSearchAsType fSearchAsTypeObject;
		internal char fPasswordChar;
		internal char fPasswordCharEffective;
		internal bool fReadOnly;
		internal bool fSilentValidation;
		internal bool fSingleClickEdit;
		internal bool fCurCellComboPressed;
		internal bool fColHdrDropDownActive;
		internal bool fClosingColHdrDropDown;
		internal bool fStartDragCellWasRaised;

		#endregion
	}
}
