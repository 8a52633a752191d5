/*
 * Holds the iGrid control's field defaults, its selection and colour properties, and its
 * construction, disposal, designer-initialization and window-message handling. Each property
 * setter here works the same way: it returns at once if the value is unchanged, stores the new
 * value, and repaints only while fRedraw is true, so batches of changes can skip repainting. The
 * constructor runs Initialize, which builds the DPI values, scroll bars, row header and data
 * collections, and then subscribes to a static system event that Dispose later removes. WndProc
 * catches a few Windows messages before passing each one to the base control, and a theme-change
 * message fans out through OnThemeChange.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace EvteRio.Windows.iGridLib
{
    public partial class iGrid : Control, ISupportInitialize
    {
        #region Paging stuff

        /// <summary>
        /// Paging storage starts small: five slots for columns and one hundred for rows, matching
        /// the starting capacities of the key managers and the row map below.
        /// </summary>
        internal iGPage[] fPages = new iGPage[5];

        internal iGColData[] fColDatas = new iGColData[5];

        /// <summary>
        /// Maps a column's display order to its column index; WndProc looks up fMouseData.ColOrder
        /// here before comparing the result with fEditCell.ColIndex.
        /// </summary>
        internal int[] fColIdxFromOrd = new int[5];

        internal int fPageCapacity = 100;

        /// <summary>
        /// While true, EndInit recomputes the default row, normal-cell and auto-group row heights
        /// from the preferred row height.
        /// </summary>
        private bool fDefaultRowHeightAutoSet = true;

        /// <summary>
        /// The key managers are created with the same starting sizes as the paging arrays: 5 for
        /// columns and 100 for rows.
        /// </summary>
        private iGKeyManager fColKeys = new iGKeyManager(5);

        private iGKeyManager fRowKeys = new iGKeyManager(100);

        internal iGRowNavigator[] fRowsMap = new iGRowNavigator[100];

        /// <summary>
        /// A non-generic Stack, so items come back as object and must be cast by whoever pops them.
        /// </summary>
        internal Stack fDeletedRows = new Stack();

        #endregion Paging stuff

        #region Color related members

        /// <summary>
        /// Only the current cell or row is invalidated here, not the whole control, and only when
        /// the value really changed and redraw is on.
        /// </summary>
        [Category("Appearance")]
        [Description("The background color of the current cell.")]
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0")]
        public Color CurCellBackColor
        {
            get
            {
                return fCurCellBackColor;
            }
            set
            {
                if (value == fCurCellBackColor)
                {
                    return;
                }
                fCurCellBackColor = value;
                if (fRedraw)
                {
                    InvalidateCurrentCellOrRowIfNecessary();
                }
            }
        }

        /// <summary>
        /// Unlike the two current-cell back colour properties, this setter invalidates the whole
        /// control.
        /// </summary>
        [Category("Appearance")]
        [Description("The color of the text in the current cell when the grid does not have focus.")]
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0")]
        public Color CurCellForeColorNoFocus
        {
            get
            {
                return fCurCellForeColorNoFocus;
            }
            set
            {
                if (fCurCellForeColorNoFocus == value)
                {
                    return;
                }
                fCurCellForeColorNoFocus = value;
                if (fRedraw)
                {
                    Invalidate();
                }
            }
        }

        [Category("Appearance")]
        [Description("The background color of the current cell when the grid does not have focus.")]
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0")]
        public Color CurCellBackColorNoFocus
        {
            get
            {
                return fCurCellBackColorNoFocus;
            }
            set
            {
                if (value == fCurCellBackColorNoFocus)
                {
                    return;
                }
                fCurCellBackColorNoFocus = value;
                if (fRedraw)
                {
                    InvalidateCurrentCellOrRowIfNecessary();
                }
            }
        }

        /// <summary>
        /// Carries no TypeConverter attribute, so the designer edits it with the standard Color
        /// converter instead of the "empty as not set" converter used by its neighbours.
        /// </summary>
        [Category("Appearance")]
        [Description("The background color of the selected cells when the grid has focus.")]
        public Color SelCellsBackColor
        {
            get
            {
                return fSelCellsBackColor;
            }
            set
            {
                if (value == fSelCellsBackColor)
                {
                    return;
                }
                fSelCellsBackColor = value;
                if (fRedraw)
                {
                    Invalidate();
                }
            }
        }

        [Category("Appearance")]
        [Description("The color of the text in the selected cells when the grid has focus.")]
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0")]
        public Color SelCellsForeColor
        {
            get
            {
                return fSelCellsForeColor;
            }
            set
            {
                if (value == fSelCellsForeColor)
                {
                    return;
                }
                fSelCellsForeColor = value;
                if (fRedraw)
                {
                    Invalidate();
                }
            }
        }

        [Category("Appearance")]
        [Description("The color of the text in the selected cells when the grid does not have focus.")]
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0")]
        public Color SelCellsForeColorNoFocus
        {
            get
            {
                return fSelCellsForeColorNoFocus;
            }
            set
            {
                if (value == fSelCellsForeColorNoFocus)
                {
                    return;
                }
                fSelCellsForeColorNoFocus = value;
                if (fRedraw)
                {
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Like SelCellsBackColor, this property has no custom TypeConverter, and a change repaints
        /// the whole control.
        /// </summary>
        [Category("Appearance")]
        [Description("The background color of the selected cells when the grid does not have focus.")]
        public Color SelCellsBackColorNoFocus
        {
            get
            {
                return fSelCellsBackColorNoFocus;
            }
            set
            {
                if (value == fSelCellsBackColorNoFocus)
                {
                    return;
                }
                fSelCellsBackColorNoFocus = value;
                if (fRedraw)
                {
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The four selected-row colours follow one pattern: skip equal values, store the new one,
        /// then invalidate the whole control if redraw is on.
        /// </summary>
        [Category("Appearance")]
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0")]
        [Description("The background color of the selected rows when the grid has focus.")]
        public Color SelRowsBackColor
        {
            get
            {
                return fSelRowsBackColor;
            }
            set
            {
                if (value == fSelRowsBackColor)
                {
                    return;
                }
                fSelRowsBackColor = value;
                if (fRedraw)
                {
                    Invalidate();
                }
            }
        }

        [Category("Appearance")]
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0")]
        [Description("The color of the text in the selected rows when the grid has focus.")]
        public Color SelRowsForeColor
        {
            get
            {
                return fSelRowsForeColor;
            }
            set
            {
                if (value == fSelRowsForeColor)
                {
                    return;
                }
                fSelRowsForeColor = value;
                if (fRedraw)
                {
                    Invalidate();
                }
            }
        }

        [Category("Appearance")]
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0")]
        [Description("The color of the text in the selected rows when the grid does not have focus.")]
        public Color SelRowsForeColorNoFocus
        {
            get
            {
                return fSelRowsForeColorNoFocus;
            }
            set
            {
                if (value == fSelRowsForeColorNoFocus)
                {
                    return;
                }
                fSelRowsForeColorNoFocus = value;
                if (fRedraw)
                {
                    Invalidate();
                }
            }
        }

        [Category("Appearance")]
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0")]
        [Description("The background color of the selected rows when the grid does not have focus.")]
        public Color SelRowsBackColorNoFocus
        {
            get
            {
                return fSelRowsBackColorNoFocus;
            }
            set
            {
                if (value == fSelRowsBackColorNoFocus)
                {
                    return;
                }
                fSelRowsBackColorNoFocus = value;
                if (fRedraw)
                {
                    Invalidate();
                }
            }
        }

        #endregion Color related members

        /// <summary>
        /// A single flat painter is created per grid and never replaced, because the field is
        /// readonly.
        /// </summary>
        private readonly IiGControlPaintInternal cControlPaintPlain = new iGControlPaintFlat();

        /// <summary>
        /// Returns null while no header is drawn hot. Otherwise it builds a new iGColHdr from the
        /// hot header's row and column index on every read.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public iGColHdr CurColHdr
        {
            get
            {
                return (fColHdrDrawnHot.IsEmpty ? null : new iGColHdr(this, fColHdrDrawnHot.RowIndex, fColHdrDrawnHot.ColIndex));
            }
        }

        /// <summary>
        /// Reads build a new iGCell from fCurCell's indices each time, or return null when fCurCell
        /// is empty.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public iGCell CurCell
        {
            get
            {
                return (fCurCell.IsEmpty ? null : new iGCell(this, fCurCell.RowIndex, fCurCell.ColIndex));
            }
            // Assigning null clears the current cell. Otherwise only the row and column indices of
            // the given cell are passed to SetCurCell.
            set
            {
                if (value == null)
                {
                    SetCurCellToNone();
                }
                else
                {
                    SetCurCell(value.RowIndex, value.ColIndex);
                }
            }
        }

        /// <summary>
        /// Reads return null when there is no current cell. Writes accept null to clear the current
        /// cell, or a row whose Index becomes the current row.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public iGRow CurRow
        {
            get
            {
                // return a new iGRow with current cell row index
                return (fCurCell.IsEmpty ? null : new iGRow(this, fCurCell.RowIndex));
            }
            set
            {
                if (value == null)
                {
                    SetCurCellToNone();
                }
                else
                {
                    // Only the row index is passed on; which column becomes current is left to
                    // SetCurRow.
                    SetCurRow(value.Index);
                }
            }
        }

        /// <summary>
        /// Both checks below use the new value and run before anything is changed, so a thrown
        /// ArgumentException leaves fRowMode and the selection as they were.
        /// </summary>
        [Category("Behavior")]
        [Description("Determines whether to select by row or by cell.")]
        [DefaultValue(false)]
        public bool RowMode
        {
            get
            {
                return fRowMode;
            }
            set
            {
                if (value == fRowMode)
                {
                    return;
                }
                // don't allow turning on of the row mode while the row texts would intersect with frozen area
                if (IsRowTextEnabled(value, fRowTextVisible) && fRowTextStartColNear < fFrozenColCount)
                {
                    throw new ArgumentException("Frozen area columns edge cannot break row text cells");
                }
                // don't allow turning on of the row mode while the row texts would
                // intersect with merged cells which include also scrollable columns
                // (if the row texts are / will be displayed)
                if (IsRowTextDisplayed(value, fRowTextVisible, fRowTextStartColNear, fRowTextEndColFar, fColCount) &&
                    WillMergedCellsIntersectRowTexts(fRowTextStartColNear, fRowTextEndColFar, fColIdxFromOrd, Int32.MaxValue, 0))
                {
                    throw new ArgumentException("Row text cells and merged cells cannot overlap");
                }
                // The mode is stored before AdjustSelectionOnModeChanged runs, so the adjustment
                // sees the new row mode.
                fRowMode = value;
                AdjustSelectionOnModeChanged();
                if (fRedraw)
                {
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Changing the mode also trims or adapts the current selection through
        /// AdjustSelectionOnModeChanged before the repaint.
        /// </summary>
        [Category("Behavior")]
        [Description("The method in which cells are selected in the grid.")]
        [DefaultValue(iGSelectionMode.One)]
        public iGSelectionMode SelectionMode
        {
            get
            {
                return fSelectionMode;
            }
            set
            {
                if (fSelectionMode == value)
                {
                    return;
                }
                fSelectionMode = value;
                AdjustSelectionOnModeChanged();
                if (fRedraw)
                {
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Starts as Empty; it is internal, so other parts of the grid read and set it.
        /// </summary>
        internal iGCellNavigator fBeginSelectWithShiftCell = iGCellNavigator.Empty;

        /// <summary>
        /// Repaints only the selected area through InvalidateSelected, not the whole control.
        /// </summary>
        [Category("Appearance")]
        [Description("Determines whether the selected cells should be highlighted.")]
        [DefaultValue(true)]
        public bool HighlightSelCells
        {
            get
            {
                return fHighlightSelCells;
            }
            set
            {
                if (value == fHighlightSelCells)
                {
                    return;
                }
                fHighlightSelCells = value;
                if (fRedraw)
                {
                    InvalidateSelected();
                }
            }
        }

        /// <summary>
        /// Like HighlightSelCells, a change invalidates only the selected cells.
        /// </summary>
        [Category("Appearance")]
        [Description("Determines whether the images and controls in the selected cells should be highlighted.")]
        [DefaultValue(iGHighlightSelCellItems.None)]
        public iGHighlightSelCellItems HighlightSelCellItems
        {
            get
            {
                return fHighlightSelCellItems;
            }
            set
            {
                if (value == fHighlightSelCellItems)
                {
                    return;
                }
                fHighlightSelCellItems = value;
                if (fRedraw)
                {
                    InvalidateSelected();
                }
            }
        }

        /// <summary>
        /// Same order as SelectionMode: store the value, adjust the selection, then repaint.
        /// </summary>
        [Category("Behavior")]
        [Description("Determines whether and how rows can be selected in cell mode.")]
        [DefaultValue(iGRowSelectionInCellModeTypes.None)]
        public iGRowSelectionInCellModeTypes RowSelectionInCellMode
        {
            get
            {
                return fRowSelectionInCellMode;
            }
            set
            {
                if (value == fRowSelectionInCellMode)
                {
                    return;
                }
                fRowSelectionInCellMode = value;
                AdjustSelectionOnModeChanged();
                if (fRedraw)
                {
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Selection and current-cell events; the Request events are described as raised before a
        /// user change, and the Changed events after it.
        /// </summary>
        [Category("Selection")]
        [Description("Occurs when selection with mouse pressed move is started.")]
        public event iGSelectionStartEndChangeEventHandler SelectionStartChange;

        [Category("Selection")]
        [Description("Occurs while the selection is changing with mouse pressed move.")]
        public event iGSelectionChangingEventHandler SelectionChanging;

        [Category("Selection")]
        [Description("Occurs when the selection has been changed with mouse pressed move.")]
        public event iGSelectionStartEndChangeEventHandler SelectionEndChange;

        [Category("Selection")]
        [Description("Occurs when the current cell is changed.")]
        public event EventHandler CurCellChanged;

        [Category("Selection")]
        [Description("Occurs when the current cell is about to be changed by the user.")]
        public event iGCurCellChangeRequestEventHandler CurCellChangeRequest;

        [Category("Selection")]
        [Description("Occurs when the current row is changed.")]
        public event EventHandler CurRowChanged;

        [Category("Selection")]
        [Description("Occurs when the current row is about to be changed by the user.")]
        public event iGCurRowChangeRequestEventHandler CurRowChangeRequest;

        [Category("Selection")]
        [Description("Occurs when the selection is changed.")]
        public event EventHandler SelectionChanged;

        /// <summary>
        /// Both start at -1, outside any valid row index or column order.
        /// </summary>
        private int fEnterMergedCellRowIndex = -1;

        private int fEnterMergedCellColOrder = -1;

        /// <summary>
        /// Every setter in this file that repaints checks this flag first; while it is false,
        /// property changes update state without invalidating.
        /// </summary>
        internal bool fRedraw = true;

        private bool fEnsureVisibleAutoHScroll = true;

        private bool fEnsureVisibleAutoVScroll = true;

        private bool fAdjustScrollBarValuesRedrawOff = true;

        /// <summary>
        /// Defaults to one frozen column, which RowMode compares against fRowTextStartColNear.
        /// </summary>
        private int fFrozenColCount = 1;

        /// <summary>
        /// Each grid-line field takes its own Clone() result instead of holding the shared default
        /// style object.
        /// </summary>
        internal iGPenStyle fVGridLinesStyle = iGGridLines.cDefaultGridLineStyle.Clone();

        internal iGPenStyle fHGridLinesStyle = iGGridLines.cDefaultGridLineStyle.Clone();

        internal iGPenStyle fFrozenRowsSeparatingLineStyle =
            iGGridLines.cDefaultFrozenAreaGridLineStyle.Clone();
        internal iGPenStyle fFrozenColsSeparatingLineStyle =
            iGGridLines.cDefaultFrozenAreaGridLineStyle.Clone();

        internal iGPenStyle fGroupRowsGridLinesStyle = iGGridLines.cDefaultGridLineStyle.Clone();

        internal iGPenStyle fVLastColGridLineStyle = iGGridLines.cDefaultGridLineStyle.Clone();
        internal iGPenStyle fHLastRowGridLineStyle = iGGridLines.cDefaultGridLineStyle.Clone();

        internal iGPenStyle fVExtendedGridLineStyle = iGGridLines.cDefaultGridLineStyle.Clone();
        internal iGPenStyle fHExtendedGridLineStyle = iGGridLines.cDefaultGridLineStyle.Clone();

        /// <summary>
        /// Grid lines start enabled in both directions.
        /// </summary>
        internal iGGridLinesMode fGridLinesMode = iGGridLinesMode.Both;

        private bool fVScrollBarVisible = true;

        private bool fHScrollBarVisible = true;

        private double fScrollBarOpacity = 1d;

        /// <summary>
        /// Both start at -1, outside any valid index.
        /// </summary>
        private int fLastVisibleRowIndex = -1;

        private int fLastVisibleColIndex = -1;

        #region Columns

        /// <summary>
        /// Group box settings. Colours come from iGGroupBox's default constants, and the spacing
        /// starts at 6.
        /// </summary>
        internal bool fGroupBoxColHdrXButtons = true;

        internal bool fGroupBoxConnectorLines = true;

        internal int fGroupBoxColHdrSpace = 6;

        internal Color fGroupBoxHintForeColor = iGGroupBox.cDefaultHintForeColor;
        internal Color fGroupBoxHintBackColor = iGGroupBox.cDefaultHintBackColor;
        internal Color fGroupBoxBackColor = iGGroupBox.cDefaultBackColor;
        internal Color fGroupBoxColHdrBorderColor = iGGroupBox.cDefaultColHdrBorderColor;

        // drawing variables
        private int fGroupBoxDrawPadding = 6;

        /// <summary>
        /// Offsets and line width used when drawing column headers inside the group box.
        /// </summary>
        int fGroupBoxDrawColHdrDX = 6;

        int fGroupBoxDrawColHdrDY = 10;

        int fGroupBoxDrawHLineWidth = 14;

        #endregion Columns

        #region Headers

        /// <summary>
        /// The grid starts with one header row and, below, one footer row.
        /// </summary>
        internal int fHeaderRowCount = 1;

        internal int fHighlightIconDegreeCached = Int32.MinValue;

        internal Color fHeaderForeColor = iGHeader.cDefaultForeColor;

        internal Color fHeaderSortInfoColor = iGHeader.cDefaultSortInfoColor;

        private bool fHeaderVisible = true;

        internal ImageList fHeaderImageList = iGHeader.cDefaultImageList;

        internal bool fHeaderHotTracking = true;

        /// <summary>
        /// The default hot-track effect differs by header style: text for 3D headers, background
        /// for flat and XP-style headers.
        /// </summary>
        internal iGHdrHotTrackFlags fHeaderHotTrackFlagsStyle3D =
            iGHdrHotTrackFlags.Text;

        internal iGHdrHotTrackFlags fHeaderHotTrackFlagsStyleFlat =
            iGHdrHotTrackFlags.Background;

        internal iGHdrHotTrackFlags fHeaderHotTrackFlagsXPStyles =
            iGHdrHotTrackFlags.Background;

        internal Color fHeaderHotTrackForeColor = iGHeader.cDefaultHotTrackForeColor;
        internal Color fHeaderHotTrackBackColor = iGHeader.cDefaultHotTrackBackColor;

        internal Color fHeaderPressedItemBackColor = iGHeader.cDefaultPressedItemBackColor;

        internal int fHeaderHotTrackIconDegree = -5;

        private Color fBorderColor = cDefaultBorderColor;

        private iGPenStyle fHeaderVGridLinesStyle = iGHeader.cDefaultGridLinesStyle.Clone();

        private iGPenStyle fHeaderHGridLinesStyle = iGHeader.cDefaultGridLinesStyle.Clone();

        internal iGPenStyle fHeaderSeparatingLine = iGHeader.cDefaultSeparatingLine.Clone();

        /// <summary>
        /// Starts as the shared default header font; Dispose does not release it.
        /// </summary>
        internal Font fHeaderFont = iGHeader.cDefaultFont;

        internal bool fHeaderAllowPress = true;

        /// <summary>
        /// The OnThemeChange flag here matches the event that OnThemeChange passes to
        /// AutoHeightHeaderOnEvent; the footer has the same default set.
        /// </summary>
        internal iGAutoHeightEvents fHeaderAutoHeightEvents =
            iGAutoHeightEvents.OnAddCol | iGAutoHeightEvents.OnContentsChange | iGAutoHeightEvents.OnThemeChange | iGAutoHeightEvents.OnRemoveRow;

        #endregion Headers

        #region AutoGroup Rows

        private int fDefaultAutoGroupRowHeight = 17;

        private bool fDefaultAutoGroupRowExpanded = true;

        private iGTreeButtonState fDefaultAutoGroupRowTreeButton = iGTreeButtonState.Visible;

        #endregion AutoGroup Rows

        #region Footers

        internal int fFooterRowCount = 1;

        internal Color fFooterBackColor = iGFooter.cDefaultBackColor;
        internal Color fFooterForeColor = iGFooter.cDefaultForeColor;

        internal iGPenStyle fFooterSeparatingLine = iGFooter.cDefaultSeparatingLine.Clone();

        internal iGAutoHeightEvents fFooterAutoHeightEvents =
            iGAutoHeightEvents.OnAddCol | iGAutoHeightEvents.OnContentsChange | iGAutoHeightEvents.OnThemeChange | iGAutoHeightEvents.OnRemoveRow;

        #endregion Footers

        /// <summary>
        /// Holds the latest mouse hit data; WndProc reads its Area, RowIndex, ColOrder and
        /// ElemControl when deciding how to answer WM_MOUSEACTIVATE.
        /// </summary>
        internal iGMouseEventsData fMouseData = iGMouseEventsData.Empty;

        internal bool fCreateRowCellStyleDynamically = true;

        /// <summary>
        /// Starts at 96 DPI with factors of 1 on both axes; InitializeDpiVars is the first step of
        /// Initialize.
        /// </summary>
        private float fDpiX = 96f;

        private float fDpiFactorX = 1f;

        private float fDpiY = 96f;

        private float fDpiFactorY = 1f;

        private bool fColorizeRowLevelIndent = true;

        private int fTreeButtonIndent = 3;

        private bool fCalculateTotals = true;

        private bool fPrefixGroupValues = true;

        private bool fTreeLinesShowRootLines = true;

        private bool fHotTracking = true;

        /// <summary>
        /// The cell being edited. WM_MOUSEACTIVATE compares it with the cell under the mouse.
        /// </summary>
        private iGCellNavigator fEditCell = iGCellNavigator.Empty;

        /// <summary>
        /// Source of CurColHdr; Empty means no header is drawn hot.
        /// </summary>
        private iGColHdrNavigator fColHdrDrawnHot = iGColHdrNavigator.Empty;

        private bool fHideDropDownOnDeactivate = true;

        private bool fProcessTab = true;

        private bool fProcessEnter = true;

        private int fStartDragCellDelta = 4;

        private int fColResizeAreaExtentToDivider = 8;

        private int fColResizeAreaProtectedSpace = 12;

        private bool fImmediateColResizing = true;

        private int fRowResizeAreaExtentToDivider = 4;

        private int fRowResizeAreaProtectedSpace = 8;

        internal bool fImmediateRowResizing = true;

        private iGRowResizeMode fRowResizeMode = iGRowResizeMode.RowHdr;

        /// <summary>
        /// Source of CurCell and CurRow; while it is Empty both properties return null.
        /// </summary>
        internal iGCellNavigator fCurCell = iGCellNavigator.Empty;

        private iGSelectionMode fSelectionMode = iGSelectionMode.One;

        private bool fFocusRect = true;

        /// <summary>
        /// Every colour field starts from a matching cDefault constant, so the two must be changed
        /// together if a default moves.
        /// </summary>
        private Color fFocusRectColor1 = cDefaultFocusRectColor1;
        private Color fFocusRectColor2 = cDefaultFocusRectColor2;

        private Color fSelCellsBackColor = cDefaultSelCellsBackColor;
        private Color fSelCellsForeColor = cDefaultSelCellsForeColor;
        private Color fSelCellsBackColorNoFocus = cDefaultSelCellsBackColorNoFocus;
        private Color fSelCellsForeColorNoFocus = cDefaultSelCellsForeColorNoFocus;

        private Color fSelRowsBackColor = cDefaultSelRowsBackColor;
        private Color fSelRowsForeColor = cDefaultSelRowsForeColor;
        private Color fSelRowsBackColorNoFocus = cDefaultSelRowsBackColorNoFocus;
        private Color fSelRowsForeColorNoFocus = cDefaultSelRowsForeColorNoFocus;

        private Color fCurCellBackColor = cDefaultCurCellBackColor;
        private Color fCurCellForeColor = cDefaultCurCellForeColor;
        private Color fCurCellBackColorNoFocus = cDefaultCurCellBackColorNoFocus;
        private Color fCurCellForeColorNoFocus = cDefaultCurCellForeColorNoFocus;

        private bool fHighlightSelCells = true;

        /// <summary>
        /// Starts at -1, outside any valid row index.
        /// </summary>
        private int fLastSelectedInCellModeRowIndex = -1;

        private iGPressedMouseMoveMode fPressedMouseMoveMode =
            iGPressedMouseMoveMode.Selection;

        private iGBorderStyle fBorderStyle = iGBorderStyle.System;

        private int fBorderWidth = 1;

        private Color fForeColorDisabled = cDefaultForeColorDisabled;

        // basic colors
        private Color fBackColorEvenRows = cDefaultBackColorEvenRows;
        private Color fBackColorOddRows = cDefaultBackColorOddRows;

        private bool fShowControlsInAllCells = true;

        /// <summary>
        /// Defaults to 1, equal to fFrozenColCount, which is the boundary where RowMode's
        /// frozen-area check starts to throw.
        /// </summary>
        private int fRowTextStartColNear = 1;

        private iGAutoWidthColMode fAutoWidthColMode = iGAutoWidthColMode.HeaderAndCells;

        private iGAutoHeightRowMode fAutoHeightRowMode = iGAutoHeightRowMode.RowHdrAndCells;

        private int fTreeColIndex = -1;

        /// <summary>
        /// All setup is delegated to Initialize.
        /// </summary>
        public iGrid() {
            Initialize();
        }

        /// <summary>
        /// Order matters here: DPI values, scroll bars and the row header come first, and
        /// InitializeData builds the collections before the strings, layout, paint styles, tool tip
        /// and size calculations that follow.
        /// </summary>
        private void Initialize()
        {
            InitializeDpiVars();
            InitializeScrollBars();
            InitializeRowHeader();
            InitializeData();
            fUIStrings = new iGUIStrings(this);
            fLayout = new iGLayout(this);
            // ResizeRedraw makes WinForms invalidate the whole control on every resize, and
            // DoubleBuffer paints into an off-screen buffer to reduce flicker.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            BackColor = cDefaultBackColor;
            ForeColor = cDefaultForeColor;
            fHeaderControlPaintStyle = new iGControlPaintStyle();
            fCellControlPaintStyle = new iGControlPaintStyle();
            // SystemEvents is static and keeps a reference to this grid until Dispose removes the
            // handler. Removing it with a new delegate instance works because delegates compare by
            // target and method.
            SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler(SystemEvents_UserPreferenceChanged);
            fGridToolTip = new ToolTip();
            SetPasswordCharEffective();
            CalcElemControlBaseSize();
            CalcLevelIndent();
        }

        /// <summary>
        /// Collections are created before any column is added, and header data before the header
        /// collections. The footer collections are created before CreateFooterData runs.
        /// </summary>
        private void InitializeData()
        {
            fMergedCells = new iGInternalOrderedCellCollection(this);
            fSelectedCells = new iGInternalOrderedCellCollection(this);
            fSelectedRows = new iGInternalOrderedRowCollection(this);
            fColCollection = new iGColCollection(this);
            fRowCollection = new iGRowCollection(this);
            fCellCollection = new iGCellCollection(this);
            fCellValues = new iGCellValues(this);
            fDefaultCol = new iGColPattern(this);
            fDefaultRow = new iGRowPattern();
            CreateHeaderData();
            // Needs fDefaultCol, created just above, and runs before fRowTextColObject wraps
            // column 0.
            AddColRange(0, (iGColPattern[])null, 1, true);
            fRowTextColObject = new iGCol(this, 0);
            // Group row level styles start with one entry: a clone of the default group row style.
            fAutoGroupRowLevelStyles = new iGCellStyle[1];
            fAutoGroupRowLevelStyles[0] = iGInternalInfrastructure.iGStyleManager.GetDefaultGroupRowStyle().Clone();
            fHeaderRowCollection = new iGHdrRowCollection(this);
            fColHdrCollection = new iGColHdrCollection(this);
            fFooterRowCollection = new iGFooterRowCollection(this);
            fFooterCellCollection = new iGFooterCellCollection(this);
            CreateFooterData();
        }

        /// <summary>
        /// Prefixes the library's resource namespace, so "x.png" is looked up as
        /// "EvteRio.Windows.iGridLib.Resources.x.png". GetManifestResourceStream returns null when
        /// no such resource exists, and the caller must dispose any stream returned.
        /// </summary>
        internal static Stream GetResourceStream(string resourceName)
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceStream("EvteRio.Windows.iGridLib.Resources." + resourceName);
        }

        /// <summary>
        /// Managed resources are released only on the first call made with disposing true. Each one
        /// is disposed and set to null, so later code finds nothing left to release. When called
        /// from a finalizer (disposing false), only the flag is set and the base is called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!fDisposed)
            {
                if (disposing)
                {
                    // Removes the static system-event handler first, so that handler stops being
                    // called on the grid once disposal begins.
                    SystemEvents.UserPreferenceChanged -= new UserPreferenceChangedEventHandler(SystemEvents_UserPreferenceChanged);
                    if (fWatermarkFont != null)
                    {
                        fWatermarkFont.Dispose();
                        fWatermarkFont = null;
                    }
                    if (fWatermarkStringFormat != null)
                    {
                        fWatermarkStringFormat.Dispose();
                        fWatermarkStringFormat = null;
                    }
                    if (fDropDownManager != null)
                    {
                        fDropDownManager.Dispose();
                        fDropDownManager = null;
                    }
                    if (fTreeBranchPen != null)
                    {
                        fTreeBranchPen.Dispose();
                        fTreeBranchPen = null;
                    }
                    if (fSearchAsTypeObject != null)
                    {
                        fSearchAsTypeObject.Dispose();
                        fSearchAsTypeObject = null;
                    }
                    if (fCellControlPaintStyle != null)
                    {
                        fCellControlPaintStyle.Dispose();
                        fCellControlPaintStyle = null;
                    }
                    if (fHeaderControlPaintStyle != null)
                    {
                        fHeaderControlPaintStyle.Dispose();
                        fHeaderControlPaintStyle = null;
                    }
                    if (fRowHeader != null)
                    {
                        fRowHeader.Dispose();
                        fRowHeader = null;
                    }
                    // The timer is stopped before it is disposed, so no tick arrives during
                    // teardown.
                    if (fRefreshMouseDataTimer != null)
                    {
                        fRefreshMouseDataTimer.Stop();
                        fRefreshMouseDataTimer.Dispose();
                        fRefreshMouseDataTimer = null;
                    }
                    if (fGridToolTip != null)
                    {
                        fGridToolTip.Dispose();
                        fGridToolTip = null;
                    }
                    DisposeGroupBoxHintStringFormat();
                    DisposeScrollBarOpacityImageAttributes();
                    DisposeHighlightIconImageAttributes();
                }
            }
            // Set outside the guard, so a finalizer-path call also marks the grid disposed.
            fDisposed = true;
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three Dispose helpers share one pattern: dispose if present, then null the field, so
        /// calling them again does nothing.
        /// </summary>
        private void DisposeGroupBoxHintStringFormat()
        {
            if (fGroupBoxHintStringFormat != null)
            {
                fGroupBoxHintStringFormat.Dispose();
                fGroupBoxHintStringFormat = null;
            }
        }

        private void DisposeScrollBarOpacityImageAttributes()
        {
            if (fScrollBarOpacityImageAttributes != null)
            {
                fScrollBarOpacityImageAttributes.Dispose();
                fScrollBarOpacityImageAttributes = null;
            }
        }

        /// <summary>
        /// Internal, unlike the other two helpers, so other parts of the grid can drop the cached
        /// attributes as well as Dispose.
        /// </summary>
        internal void DisposeHighlightIconImageAttributes()
        {
            if (fHighlightIconImageAttributes != null)
            {
                fHighlightIconImageAttributes.Dispose();
                fHighlightIconImageAttributes = null;
            }
        }

        /// <summary>
        /// Designer-generated code calls BeginInit before setting properties and EndInit afterward,
        /// so updates are batched between BeginUpdate and EndUpdate.
        /// </summary>
        void ISupportInitialize.BeginInit() {
            BeginUpdate();
        }

        /// <summary>
        /// EndUpdate runs first, then the preferred height is computed once and copied to all three
        /// defaults; a preferred height of 20 makes DefaultRow.Height, NormalCellHeight and
        /// DefaultAutoGroupRow.Height all 20.
        /// </summary>
        void ISupportInitialize.EndInit() {
            EndUpdate();
            if (fDefaultRowHeightAutoSet)
            {
                int preferredHeight = GetPreferredRowHeight(true, false);
                DefaultRow.Height = preferredHeight;
                DefaultRow.NormalCellHeight = preferredHeight;
                DefaultAutoGroupRow.Height = preferredHeight;
            }
        }

        /// <summary>
        /// Cases that return skip base.WndProc and answer the message themselves. All other
        /// messages, including the gesture ones, still reach the base control.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Recorded here and applied only after base.WndProc, so the base handler cannot
            // overwrite the result of 1.
            bool gestureHandled = false;
            switch (m.Msg)
            {
                case 0x011A: // WM_GESTURENOTIFY
                    gestureHandled = EnableGestures(ref m);
                    break;
                case 0x0119: // WM_GESTURE
                    gestureHandled = DecodeGesture(ref m);
                    break;
                case 0x031A: // WM_THEMECHANGED
                    OnThemeChange();
                    break;
                case 0x0021: // WM_MOUSEACTIVATE
                    // A click on the cell being text-edited, away from any element control, is
                    // swallowed without activating the window, so the editor keeps its state.
                    if (IsGridInTextEdit() && fMouseData.Area == iGMouseArea.Cells && fEditCell.RowIndex == fMouseData.RowIndex && fEditCell.ColIndex == fColIdxFromOrd[fMouseData.ColOrder] && fMouseData.ElemControl == iGElemControl.None)
                    {
                        m.Result = (IntPtr)4; // MA_NOACTIVATEANDEAT
                        return;
                    }
                    // The window is not activated, but unlike the case above the click itself is
                    // still delivered.
                    if (fDoNotFocusOnMouseDown)
                    {
                        m.Result = (IntPtr)3; // MA_NOACTIVATE
                        return;
                    }
                    break;
                // Activation changes, focus loss and cancel-mode all clear the mouse state and
                // stop search-as-type, then fall through to the base.
                case 0x0006: // WM_ACTIVATE
                case 0x0008: // WM_KILLFOCUS
                case 0x001F: // WM_CANCELMODE
                    EmptyMouse();
                    CancelSearchAsType();
                    break;
                case 0x0084: // WM_NCHITTEST
                    // LParam packs screen coordinates. Its low 32 bits are taken, and Point(int)
                    // splits them into the low word for X and the high word for Y before
                    // converting to client coordinates.
                    Point point = new Point(unchecked((int)m.LParam.ToInt64()));
                    point = PointToClient(point);
                    if (IsPointOverHScrollBar(point.X, point.Y))
                    {
                        m.Result = (IntPtr)6; // HTHSCROLL
                        return;
                    }
                    if (IsPointOverVScrollBar(point.X, point.Y))
                    {
                        m.Result = (IntPtr)7; // HTVSCROLL
                        return;
                    }
                    // The horizontal bar is tested first, then the vertical bar, then the size
                    // box; the first match wins.
                    if (IsPointOverSizeBox(point.X, point.Y, false))
                    {
                        // When the size box is drawn, a bottom-corner resize code is returned,
                        // mirrored to the left corner when RightToLeft is Yes. Otherwise the size
                        // box area reports HTGROWBOX.
                        if (IsDrawSizeBox())
                        {
                            if (RightToLeft == RightToLeft.Yes)
                            {
                                m.Result = new IntPtr(16); // HTBOTTOMLEFT
                                return;
                            }
                            m.Result = new IntPtr(17); // HTBOTTOMRIGHT
                            return;
                        }
                        m.Result = (IntPtr)4; // HTGROWBOX
                        return;
                    }
                    break;
                case 0x0215: // WM_CAPTURECHANGED
                    // Capture loss is passed to auto-scroll only while auto-scrolling is active.
                    if (IsAutoScroll())
                    {
                        AutoScrollOnCaptureChanged(ref m);
                    }
                    break;
            }
            base.WndProc(ref m);
            // The gesture handlers' result is reported only after the base has processed the
            // message.
            if (gestureHandled)
            {
                m.Result = new IntPtr(1);
            }
        }

        /// <summary>
        /// Called for WM_THEMECHANGED. The paint styles, row header and both scroll bars are told
        /// of the change before header and footer auto-height run.
        /// </summary>
        internal void OnThemeChange()
        {
            fHeaderControlPaintStyle.OnThemeChange();
            fCellControlPaintStyle.OnThemeChange();
            fRowHeader.OnThemeChange();
            fVScrollBar.OnThemeChange();
            fHScrollBar.OnThemeChange();
            // Passes the theme-change event to auto-height with true for both header and footer;
            // whether heights change depends on each one's AutoHeightEvents flags.
            AutoHeightHeaderOnEvent(iGAutoHeightEvents.OnThemeChange, true);
            AutoHeightFooterOnEvent(iGAutoHeightEvents.OnThemeChange, true);
        }
    }
}
