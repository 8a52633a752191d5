using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace EvteRio.Windows.iGridLib {
    public partial class iGrid : Control, ISupportInitialize {

        /// <summary>
        /// Gets or sets the rendering mode for all texts displayed in iGrid.
        /// </summary>
        [DefaultValue(TextRenderingHint.SystemDefault)]
        [Category("Appearance"), Description("Gets or sets the rendering mode for all texts displayed in iGrid.")]
        public TextRenderingHint TextRenderingHint {
            get { return fTextRenderingHint; }
            set {
                fTextRenderingHint = value;
                if (fRedraw) Invalidate();
            }
        }

        private void DoRequestCellElemControlToolTipText(int rowIndex, int colIndex, iGElemControl elemControl, ref string text) {
            // Internal column 0 is the row text column, so the event receives colIndex - 1. The same
            // conversion is used by every Do method below. After the handlers run, the text they
            // set is copied back through the ref parameter.
            iGRequestElemControlToolTipTextEventArgs e = new iGRequestElemControlToolTipTextEventArgs(rowIndex, colIndex - 1, elemControl, text);
            OnRequestCellElemControlToolTipText(e);
            text = e.Text;
        }

        private void DoRequestColHdrElemControlToolTipText(int rowIndex, int colIndex, iGElemControl elemControl, ref string text) {
            iGRequestElemControlToolTipTextEventArgs e = new iGRequestElemControlToolTipTextEventArgs(rowIndex, colIndex - 1, elemControl, text);
            OnRequestColHdrElemControlToolTipText(e);
            text = e.Text;
        }

        private void DoRequestCellToolTipText(int rowIndex, int colIndex, ref string text) {
            iGRequestCellToolTipTextEventArgs e = new iGRequestCellToolTipTextEventArgs(rowIndex, colIndex - 1, text);
            OnRequestCellToolTipText(e);
            text = e.Text;
        }

        private void DoRequestColHdrToolTipText(int rowIndex, int colIndex, iGColHdrKind kind, ref string text) {
            iGRequestColHdrToolTipTextEventArgs e = new iGRequestColHdrToolTipTextEventArgs(rowIndex, colIndex - 1, kind, text);
            OnRequestColHdrToolTipText(e);
            text = e.Text;
        }

        private void DoRequestFooterCellToolTipText(int rowIndex, int colIndex, iGFooterCellKind kind, ref string text) {
            iGRequestFooterCellToolTipTextEventArgs e = new iGRequestFooterCellToolTipTextEventArgs(rowIndex, colIndex - 1, kind, text);
            OnRequestFooterCellToolTipText(e);
            text = e.Text;
        }

        private void DoCellDynamicContents(int rowIndex, int colIndex, ref string text, ref int imageIndex, ref CheckState checkState) {
            // Handlers may replace the text, the image index and the check state. All three are
            // written back so the caller draws whatever the handlers chose.
            iGCellDynamicContentsEventArgs e = new iGCellDynamicContentsEventArgs(rowIndex, colIndex - 1, text, imageIndex, checkState);
            OnCellDynamicContents(e);
            text = e.Text;
            imageIndex = e.ImageIndex;
            checkState = e.CheckState;
        }

        private void DoAdjustTreeButtonLocation(ref int buttonY, int buttonHeight, int placeY, int placeHeight) {
            iGAdjustTreeButtonLocationEventArgs e = new iGAdjustTreeButtonLocationEventArgs(buttonY, buttonHeight, placeY, placeHeight);
            OnAdjustTreeButtonLocation(e);
            // Only the button's Y position is taken back from the handlers. The height and the
            // place bounds are passed to them read-only.
            buttonY = e.ButtonY;
        }

        protected virtual void OnRequestCellElemControlToolTipText(iGRequestElemControlToolTipTextEventArgs e) {
            if (RequestCellElemControlToolTipText != null) RequestCellElemControlToolTipText(this, e);
        }

        protected virtual void OnRequestColHdrElemControlToolTipText(iGRequestElemControlToolTipTextEventArgs e) {
            if (RequestColHdrElemControlToolTipText != null) RequestColHdrElemControlToolTipText(this, e);
        }

        protected virtual void OnRequestCellToolTipText(iGRequestCellToolTipTextEventArgs e) {
            if (RequestCellToolTipText != null) RequestCellToolTipText(this, e);
        }

        protected virtual void OnRequestColHdrToolTipText(iGRequestColHdrToolTipTextEventArgs e) {
            if (RequestColHdrToolTipText != null) RequestColHdrToolTipText(this, e);
        }

        protected virtual void OnRequestFooterCellToolTipText(iGRequestFooterCellToolTipTextEventArgs e) {
            if (RequestFooterCellToolTipText != null) RequestFooterCellToolTipText(this, e);
        }

        protected virtual void OnCellDynamicContents(iGCellDynamicContentsEventArgs e) {
            if (CellDynamicContents != null) CellDynamicContents(this, e);
        }

        protected virtual void OnAdjustTreeButtonLocation(iGAdjustTreeButtonLocationEventArgs e) {
            if (AdjustTreeButtonLocation != null) AdjustTreeButtonLocation(this, e);
        }

        protected virtual void OnColsAdded(iGColSetChangeEventArgs e) {
            if (ColsAdded != null) ColsAdded(this, e);
        }

        protected virtual void OnColsRemoving(iGColSetChangeEventArgs e) {
            if (ColsRemoving != null) ColsRemoving(this, e);
        }

        protected virtual void OnColsRemoved(iGColSetChangeEventArgs e) {
            if (ColsRemoved != null) ColsRemoved(this, e);
        }

        protected virtual void OnRowsAdded(iGRowSetChangeEventArgs e) {
            if (RowsAdded != null) RowsAdded(this, e);
        }

        protected virtual void OnRowsRemoving(iGRowSetChangeEventArgs e) {
            if (RowsRemoving != null) RowsRemoving(this, e);
        }

        protected virtual void OnRowsRemoved(iGRowSetChangeEventArgs e) {
            if (RowsRemoved != null) RowsRemoved(this, e);
        }

        protected virtual void OnRowVisibleChanged(iGRowVisibleChangedEventArgs e) {
            if (RowVisibleChanged != null) RowVisibleChanged(this, e);
        }

        /// <summary>
        /// Determines the image to be drawn on the ellipsis buttons. If not specified an ellipsis will be drawn.
        /// </summary>
        [DefaultValue(null)]
        [Category("Appearance"), Description("Determines the image to be drawn on the ellipsis buttons. If not specified an ellipsis will be drawn.")]
        public Image EllipsisButtonGlyph {
            get {
                return fEllipsisButtonGlyph;
            }
            set {
                fEllipsisButtonGlyph = value;
                if (fRedraw) Invalidate();
            }
        }

        /// <summary>
        /// Specifies whether to change the scroll bar values even if iGrid updates are turned off.
        /// </summary>
        [DefaultValue(true)]
        [Category("Behavior"), Description("Specifies whether to change the scroll bar values even if iGrid updates are turned off.")]
        public bool AdjustScrollBarValuesRedrawOff {
            get {
                return fAdjustScrollBarValuesRedrawOff;
            }
            set {
                fAdjustScrollBarValuesRedrawOff = value;
            }
        }

        /// <summary>
        /// Specifies the size of empty space after the last column.
        /// </summary>
        [DefaultValue(0)]
        [Category("Appearance"), Description("Specifies the size of empty space after the last column.")]
        public int MarginAfterLastCol {
            get {
                return fMarginAfterLastCol;
            }
            set {
                // Negative margins are rejected. Zero means no extra space after the last column.
                if (value < 0) throw new ArgumentOutOfRangeException();
                fMarginAfterLastCol = value;
                InvalidateGridAndAdjustScrollBarsIfRedraw();
            }
        }

        /// <summary>
        /// Specifies the size of empty space after the last row.
        /// </summary>
        [DefaultValue(0)]
        [Category("Appearance"), Description("Specifies the size of empty space after the last row.")]
        public int MarginAfterLastRow {
            get {
                return fMarginAfterLastRow;
            }
            set {
                if (value < 0) throw new ArgumentOutOfRangeException();
                fMarginAfterLastRow = value;
                InvalidateGridAndAdjustScrollBarsIfRedraw();
            }
        }

        /// <summary>
        /// Specifies whether to scroll the grid automatically in the horizontal direction to fully display the current cell.
        /// </summary>
        [DefaultValue(true)]
        [Category("Behavior"), Description("Specifies whether to scroll the grid automatically in the horizontal direction to fully display the current cell.")]
        public bool EnsureVisibleAutoHScroll {
            get {
                return fEnsureVisibleAutoHScroll;
            }
            set {
                fEnsureVisibleAutoHScroll = value;
            }
        }

        /// <summary>
        /// Specifies whether to scroll the grid automatically in the vertical direction to fully display the current cell.
        /// </summary>
        [DefaultValue(true)]
        [Category("Behavior"), Description("Specifies whether to scroll the grid automatically in the vertical direction to fully display the current cell.")]
        public bool EnsureVisibleAutoVScroll {
            get {
                return fEnsureVisibleAutoVScroll;
            }
            set {
                fEnsureVisibleAutoVScroll = value;
            }
        }

        /// <summary>
        /// Gets or sets the custom character used to mask characters of a password.
        /// </summary>
        [DefaultValue('\x0000')]
        [Category("Behavior"), Description("Gets or sets the custom character used to mask characters of a password.")]
        public char PasswordChar {
            get {
                return fPasswordChar;
            }
            set {
                if (fPasswordChar == value) return;
                fPasswordChar = value;
                SetPasswordCharEffective();
                if (fRedraw) Invalidate();
            }
        }

        /// <summary>
        /// Exposes the set of all grid line properties.
        /// </summary>
        [TypeConverterAttribute("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        [Description("Exposes the set of all grid line properties.")]
        [Category("Appearance")]
        public iGGridLines GridLines {
            get {
                // The object is created on first access and tied to this grid. The same lazy
                // pattern is used for FrozenArea, ScrollBarSettings and the scroll bar objects.
                if (fGridLines == null) fGridLines = new iGGridLines(this);
                return fGridLines;
            }
        }

        /// <summary>
        /// Exposes the internal layout object.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(false)]
        public iGLayout LayoutObject {
            get { return fLayout; }
        }

        /// <summary>
        /// Gets the rectangle that circumscribes the region of that part of the grid which contains the cells.
        /// </summary>
        [Browsable(false)]
        public Rectangle CellsAreaBounds {
            get {
                return GetCellsAreaBoundsNoRowHdr();
            }
        }

        /// <summary>
        /// Determines the grid's behavior when the user moves the mouse pointer and the left mouse button is pressed. 
        /// </summary>
        [DefaultValue(iGPressedMouseMoveMode.Selection)]
        [Category("Behavior"), Description("Determines the grid's behavior when the user moves the mouse pointer and the left mouse button is pressed.")]
        public iGPressedMouseMoveMode PressedMouseMoveMode {
            get {
                return fPressedMouseMoveMode;
            }
            set {
                fPressedMouseMoveMode = value;
            }
        }

        /// <summary>
        /// Determines whether the row text cells are visible. The row text cells can be visible only in row mode.
        /// </summary>
        [DefaultValue(false)]
        [Category("Behavior"), Description("Determines whether the row text cells are visible. The row text cells can be visible only in row mode.")]
        public bool RowTextVisible {
            get {
                return fRowTextVisible;
            }
            set {
                if (fRowTextVisible == value) return;
                // Turning row text on is checked against the current frozen columns and merged
                // cells before the flag changes. A rejected change therefore leaves the grid as it
                // was.
                if (IsRowTextEnabled(fRowMode, value) && fRowTextStartColNear < fFrozenColCount)
                    throw new ArgumentException("Frozen area columns edge cannot break row text cells");
                if (IsRowTextDisplayed(fRowMode, value, fRowTextStartColNear, fRowTextEndColFar, fColCount) &&
                      WillMergedCellsIntersectRowTexts(fRowTextStartColNear, fRowTextEndColFar, fColIdxFromOrd, Int32.MaxValue, 0))
                    throw new ArgumentException("Row text cells and merged cells cannot overlap");
                // The grid is repainted only when the displayed state actually flips, because the
                // visible flag alone may not decide whether row text is shown.
                bool oldVal = IsRowTextDisplayed();
                fRowTextVisible = value;
                if (fRedraw && IsRowTextDisplayed() != oldVal) Invalidate();
            }
        }

        /// <summary>
        /// Specifies the column the row text cell starts at. Its value specifies how many columns should be omitted from the left (or right in right-to-left mode).
        /// </summary>
        [DefaultValue(0)]
        [Category("Behavior"), Description("Specifies the column the row text cell starts at. Its value specifies how many columns should be omitted from the left (or right in right-to-left mode).")]
        public int RowTextStartColNear {
            // The stored value is one higher than the public one, matching the offset used for
            // frozen columns so the two can be compared directly. For example, a public value of 2
            // is stored as 3.
            get {
                return fRowTextStartColNear - 1;
            }
            set {
                if (value < 0) throw new ArgumentOutOfRangeException();
                ++value;
                if (value == fRowTextStartColNear) return;
                // The row text must not start inside the frozen columns. The value is compared
                // after the +1 offset has been applied.
                if (IsRowTextEnabled() && value < fFrozenColCount)
                    throw new ArgumentException("Frozen area columns edge cannot break row text cells");
                // The merged-cell overlap is checked only when the row text would actually be
                // displayed with the new start. The field is written only after every check has
                // passed, so a throw leaves the old value in place.
                if (IsRowTextDisplayed(fRowMode, fRowTextVisible, value, fRowTextEndColFar, fColCount) &&
                      WillMergedCellsIntersectRowTexts(value, fRowTextEndColFar, fColIdxFromOrd, Int32.MaxValue, 0))
                    throw new ArgumentException("Row text cells and merged cells cannot overlap");
                fRowTextStartColNear = value;
                if (fRedraw && IsRowTextEnabled()) Invalidate();
            }
        }

        /// <summary>
        /// Specifies the column the row text cell ends at. Its value specifies how many columns should be omitted from the right (or left in right-to-left mode).
        /// </summary>
        [DefaultValue(0)]
        [Category("Behavior"), Description("Specifies the column the row text cell ends at. Its value specifies how many columns should be omitted from the right (or left in right-to-left mode).")]
        public int RowTextEndColFar {
            get {
                return fRowTextEndColFar;
            }
            set {
                if (value < 0) throw new ArgumentOutOfRangeException();
                if (value == fRowTextEndColFar) return;
                // Validated against the current start column before it is stored, so a rejected
                // value leaves the old end column in place.
                if (IsRowTextDisplayed(fRowMode, fRowTextVisible, fRowTextStartColNear, value, fColCount) &&
                      WillMergedCellsIntersectRowTexts(fRowTextStartColNear, value, fColIdxFromOrd, Int32.MaxValue, 0))
                    throw new ArgumentException("Row text cells and merged cells cannot overlap");
                fRowTextEndColFar = value;
                if (fRedraw && IsRowTextEnabled()) Invalidate();
            }
        }

        /// <summary>
        /// The background color of the controls in the cells (combo buttons and check boxes).
        /// </summary>
        [TypeConverterAttribute("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0")]
        [Category("Appearance"), Description("The background color of the controls in the cells (combo buttons and check boxes).")]
        public Color CellCtrlBackColor {
            get {
                return fCellControlPaintStyle.ControlsBackColor;
            }
            set {
                if (fCellControlPaintStyle.ControlsBackColor == value) return;
                fCellControlPaintStyle.ControlsBackColor = value;
                if (fRedraw) Invalidate();
            }
        }

        /// <summary>
        /// The foreground color of the controls in the cells (combo button arrows, check box ticks).
        /// </summary>
        [TypeConverterAttribute("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0")]
        [Category("Appearance")]
        [Description("The foreground color of the controls in the cells (combo button arrows, check box ticks).")]
        public Color CellCtrlForeColor {
            get {
                return fCellControlPaintStyle.ControlsForeColor;
            }
            set {
                if (fCellControlPaintStyle.ControlsForeColor == value) return;
                fCellControlPaintStyle.ControlsForeColor = value;
                if (fRedraw) Invalidate();
            }
        }

        /// <summary>
        /// Determines whether to use the Windows visual styles if they are available to dispalay the controls in the cells (the combo buttons and check boxes).
        /// </summary>
        [DefaultValue(true)]
        [Category("Appearance"), Description("Determines whether to use the Windows visual styles if they are available to dispalay the controls in the cells (the combo buttons and check boxes).")]
        public bool UseXPStyles {
            get {
                return fCellControlPaintStyle.UseXPStyles;
            }
            set {
                if (fCellControlPaintStyle.UseXPStyles == value) return;
                fCellControlPaintStyle.UseXPStyles = value;
                UpdateLevelIndentVars();
                if (fRedraw) Invalidate();
            }
        }

        /// <summary>
        /// The style of the controls in the cells (the combo buttons and check boxes).
        /// </summary>
        [DefaultValue(iGControlPaintAppearance.Style3D)]
        [Category("Appearance"), Description("The style of the controls in the cells (the combo buttons and check boxes).")]
        public iGControlPaintAppearance Appearance {
            get {
                return fCellControlPaintStyle.Appearance;
            }
            set {
                if (fCellControlPaintStyle.Appearance == value) return;
                fCellControlPaintStyle.Appearance = value;
                UpdateLevelIndentVars();
                if (fRedraw) Invalidate();
            }
        }

        /// <summary>
        /// Not used.
        /// </summary> 
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new string Text {
            get {
                return base.Text;
            }
            set {
                base.Text = value;
            }
        }

        /// <summary>
        /// Determines the background color of the entire grid.
        /// </summary>
        public override Color BackColor {
            get {
                return base.BackColor;
            }
            set {
                // Transparent back colours need the SupportsTransparentBackColor style. Without
                // it, WinForms throws when BackColor is given a colour whose alpha is not 255.
                SetStyle(ControlStyles.SupportsTransparentBackColor, (value.A == 255) ? false : true);
                base.BackColor = value;
            }
        }

        /// <summary>
        /// Determines the default color of the text in the cells.
        /// </summary>
        public override Color ForeColor {
            get {
                return base.ForeColor;
            }
            set {
                base.ForeColor = value;
            }
        }

        /// <summary>
        /// The color of the Flat and Standard border.
        /// </summary>
        [Category("Appearance"), Description("The color of the Flat and Standard border.")]
        public Color BorderColor {
            get {
                return fBorderColor;
            }
            set {
                if (fBorderColor == value) return;
                fBorderColor = value;
                if (fRedraw) Invalidate();
            }
        }

        /// <summary>
        /// The style of the border.
        /// </summary>
        [DefaultValue(iGBorderStyle.System)]
        [Category("Appearance"), Description("The style of the border.")]
        public iGBorderStyle BorderStyle {
            get {
                return fBorderStyle;
            }
            set {
                if (fBorderStyle == value) return;
                fBorderStyle = value;
                InvalidateGridAndAdjustScrollBarsIfRedraw();
            }
        }

        /// <summary>
        /// The width of the Flat border.
        /// </summary>
        [DefaultValue(1)]
        [Category("Appearance"), Description("The width of the Flat border.")]
        public int BorderWidth {
            get {
                return fBorderWidth;
            }
            set {
                // The border width must be at least 1.
                if (value <= 0) throw new ArgumentOutOfRangeException();
                if (fBorderWidth == value) return;
                fBorderWidth = value;
                InvalidateGridAndAdjustScrollBarsIfRedraw();
            }
        }

        protected override Size DefaultSize {
            get { return cDefaultSize; }
        }

        /// <summary>
        /// The images to display in the cells.
        /// </summary>
        [DefaultValue(null)]
        [Category("Appearance"), Description("The images to display in the cells.")]
        public ImageList ImageList {
            get {
                return fImageList;
            }
            set {
                // The images are compared by reference, so assigning the same list again does not
                // repaint.
                if ((object)fImageList == (object)value) return;
                fImageList = value;
                if (fRedraw) Invalidate();
            }
        }

        /// <summary>
        /// The color of the text displayed in the disabled cells.
        /// </summary>
        [Category("Appearance"), Description("The color of the text displayed in the disabled cells.")]
        public Color ForeColorDisabled {
            get {
                return fForeColorDisabled;
            }
            set {
                if (fForeColorDisabled == value) return;
                fForeColorDisabled = value;
                if (fRedraw) Invalidate();
            }
        }

        /// <summary>
        /// The background color of the cells in the even rows.
        /// </summary>
        [TypeConverterAttribute("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0")]
        [Category("Appearance"), Description("The background color of the cells in the even rows.")]
        public Color BackColorEvenRows {
            get {
                return fBackColorEvenRows;
            }
            set {
                if (fBackColorEvenRows == value) return;
                fBackColorEvenRows = value;
                if (fRedraw) Invalidate();
            }
        }

        /// <summary>
        /// The background color of the cells in the odd rows.
        /// </summary>
        [TypeConverterAttribute("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0")]
        [Category("Appearance"), Description("The background color of the cells in the odd rows.")]
        public Color BackColorOddRows {
            get {
                return fBackColorOddRows;
            }
            set {
                if (fBackColorOddRows == value) return;
                fBackColorOddRows = value;
                if (fRedraw) Invalidate();
            }
        }

        /// <summary>
        /// Determines the mouse pointer shape when the mouse pointer is over iGrid.
        /// </summary>
        public override Cursor Cursor {
            get {
                // A null fCursor means no cursor is being overridden, so the base cursor is
                // returned. Whatever is non-null in fCursor takes priority over the value set
                // through the setter.
                if (fCursor == (Cursor)null) return base.Cursor;
                else return fCursor;
            }
            set {
                base.Cursor = value;
            }
        }

        /// <summary>
        /// Determines whether the combo button is displayed only in the current cell or in all the cells with the Combo style.
        /// </summary>
        [DefaultValue(true)]
        [Category("Appearance"), Description("Determines whether the combo button is displayed only in the current cell or in all the cells with the Combo style.")]
        public bool ShowControlsInAllCells {
            get {
                return fShowControlsInAllCells;
            }
            set {
                if (value == fShowControlsInAllCells) return;
                fShowControlsInAllCells = value;
                if (fRedraw) Invalidate();
            }
        }

        internal iGPenStyle FrozenRowsSeparatingLine {
            get {
                return fFrozenRowsSeparatingLineStyle;
            }
            set {
                // A line style must always be present, so null is rejected.
                if (value == null) throw new ArgumentNullException();
                fFrozenRowsSeparatingLineStyle = value;
                if (fRedraw) Invalidate();
            }
        }

        internal iGPenStyle FrozenColsSeparatingLine {
            get {
                return fFrozenColsSeparatingLineStyle;
            }
            set {
                if (value == null) throw new ArgumentNullException();
                fFrozenColsSeparatingLineStyle = value;
                if (fRedraw) Invalidate();
            }
        }

        /// <summary>
        /// Determines whether the cells, column headers, and scroll bar elements indicate hot state.
        /// </summary>
        [DefaultValue(true)]
        [Category("Appearance"), Description("Determines whether the cells, column headers, and scroll bar elements indicate hot state.")]
        public bool HotTracking {
            get {
                return fHotTracking;
            }
            set {
                fHotTracking = value;
                // The setting is passed on to both scroll bars so that their hot state matches the
                // grid.
                fHScrollBar.HotTracking = value;
                fVScrollBar.HotTracking = value;
            }
        }

        internal bool DoNotFocusOnMouseDown {
            get {
                return fDoNotFocusOnMouseDown;
            }
            set {
                fDoNotFocusOnMouseDown = value;
                fVScrollBar.DoNotFocusOnMouseDown = value;
                fHScrollBar.DoNotFocusOnMouseDown = value;
            }
        }

        /// <summary>
        /// Determines the distance the mouse pointer should be moved to start the drag-and-drop operation.
        /// </summary>
        [DefaultValue(4)]
        [Category("Behavior"), Description("Determines the distance the mouse pointer should be moved to start the drag-and-drop operation.")]
        public int StartDragCellDelta {
            get {
                return fStartDragCellDelta;
            }
            set {
                fStartDragCellDelta = value;
            }
        }

        /// <summary>
        /// Allows you to specify standard strings used in iGrid user interface.
        /// </summary> 
        [TypeConverterAttribute("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        [Description("Allows you to specify standard strings used in iGrid user interface.")]
        [Category("Misc")]
        [Localizable(true)]
        public iGUIStrings UIStrings {
            get {
                return fUIStrings;
            }
        }

        /// <summary>
        /// The set of properties which allow you to set up the frozen rows and columns.
        /// </summary>
        [TypeConverterAttribute("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.iGrid.Design.v10.0, Version=10.0.0.0")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        [Category("iGrid Areas"), Description("The set of properties which allow you to set up the frozen rows and columns.")]
        public iGFrozenArea FrozenArea {
            get {
                if (fFrozenArea == null) fFrozenArea = new iGFrozenArea(this);
                return fFrozenArea;
            }
        }

        internal int FrozenRowCount {
            get {
                return fFrozenRowCount;
            }
            set {
                if (value < 0) throw new ArgumentOutOfRangeException("value", "Value cannot be negative");
                if (fFrozenRowCount == value) return;
                // The frozen edge may not cut through a merged cell. The check is skipped at 0,
                // and when the count is at or beyond the row count, because then no boundary falls
                // between two rows.
                if (0 < value && value < fRowCount && !CanSeparateRows(value)) throw new ArgumentException("Frozen area edge cannot break merged cells");
                // Signed change in the frozen row count. Positive means rows left the scrollable
                // area and joined the frozen one. For example, going from 2 to 5 frozen rows gives
                // 3.
                int dRowCount = value - fFrozenRowCount;
                fFrozenRowCount = value;
                // When the grid can scroll vertically, the viewport's first-row bookkeeping is
                // measured from the frozen edge, so it has to follow the edge when the edge moves.
                if (IsScrollableVert()) {
                    // If the first viewport row is now inside the frozen area, the old scroll
                    // position no longer refers to a scrollable row. Both the viewport variables
                    // and the vertical scroll bar are reset instead of being adjusted.
                    if (fViewportFirstRowIndex < fFrozenRowCount) {
                        NullViewportFirstRowVars();
                        NullVScrollBar();
                    } else {
                        iGRowData rowData;
                        // Freezing more rows walks downward from the new last frozen row and adds
                        // the heights of the visible rows that moved into the frozen area. For
                        // example, freezing 2 more rows of heights 20 and 18 adds 38.
                        if (dRowCount > 0) {
                            int rowIndex = fFrozenRowCount - 1;
                            for (; dRowCount > 0; --dRowCount) {
                                rowData = GetRowDataInternal(rowIndex);
                                // Hidden rows, and rows under collapsed parents, take no vertical
                                // space, so only visible rows add to the height.
                                if (IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded)) fViewportFirstRowHiddenHeight += rowData.Height;
                                --rowIndex;
                            }
                            // The scroll bar value minus the hidden height gives the pixel offset
                            // that is used to re-find the first viewport row.
                            AdjustViewportFirstRowVars_Plus(fVScrollBar.Value - fViewportFirstRowHiddenHeight);
                        } else {
                            // Unfreezing walks upward from the new frozen count over the rows that
                            // returned to the scrollable area and subtracts their visible heights.
                            for (int rIdx = dRowCount, rowIndex = fFrozenRowCount; rIdx < 0; ++rIdx) {
                                rowData = GetRowDataInternal(rowIndex);
                                if (IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded)) fViewportFirstRowHiddenHeight -= rowData.Height;
                                ++rowIndex;
                            }
                            AdjustViewportFirstRowVars_Minus(fVScrollBar.Value - fViewportFirstRowHiddenHeight);
                        }
                    }
                }
                // Rows that were frozen may have been left out of sorting. When the grid must stay
                // sorted and frozen rows are not sorted, the rows just released (from the new
                // count up to the old count minus 1) are re-inserted in sorted order. For example,
                // going from 5 to 2 frozen rows re-places rows 2 through 4.
                if (dRowCount < 0 && fStaySorted && !fSortFrozenRows) AdjustRowsToStaySorted(fFrozenRowCount, fFrozenRowCount - dRowCount - 1);
                InvalidateGridAndAdjustScrollBarsIfRedraw();
            }
        }

        internal int FrozenColCount {
            get {
                // The stored count is one higher than the public value, so the public 0 is stored
                // as 1. The same offset is applied below with ++value.
                return fFrozenColCount - 1;
            }
            set {
                if (value < 0) throw new ArgumentOutOfRangeException("value", "Value cannot be negative");
                ++value;
                if (fFrozenColCount == value) return;
                // Row text cells must start at or after the frozen edge, so the frozen area cannot
                // reach into them.
                if (IsRowTextEnabled() && fRowTextStartColNear < value) throw new ArgumentException("Frozen area columns edge cannot break row text cells");
                // Checks whether the two adjacent columns, taken in display order on each side of
                // the new edge, can be separated without breaking a merged cell. The check is
                // skipped when there is no interior boundary.
                if (value > 1 && value < fColCount && !CanSeparateCols(fColIdxFromOrd[value - 1], fColIdxFromOrd[value], null)) throw new ArgumentException("Frozen area edge cannot break merged cells");
                fFrozenColCount = value;
                InvalidateGridAndAdjustScrollBarsIfRedraw();
            }
        }

        /// <summary>
        /// The common parameters for the both vertical and horizontal scroll bars.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        [Category("iGrid Areas"), Description("The common parameters for the both vertical and horizontal scroll bars.")]
        public iGScrollBarSettings ScrollBarSettings {
            get {
                if (fScrollBarSettings == null) fScrollBarSettings = new iGScrollBarSettings(this);
                return fScrollBarSettings;
            }
        }

        /// <summary>
        /// The set of the properties which allow you to set up the vertical scroll bar.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        [Category("iGrid Areas"), Description("The set of the properties which allow you to set up the vertical scroll bar.")]
        public iGScrollBar VScrollBar {
            get {
                if (fVScrollObject == null) fVScrollObject = new iGScrollBar(this, true);
                return fVScrollObject;
            }
        }

        /// <summary>
        /// The set of the properties which allow you to set up the horizontal scroll bar.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        [Category("iGrid Areas"), Description("The set of the properties which allow you to set up the horizontal scroll bar.")]
        public iGScrollBar HScrollBar {
            get {
                if (fHScrollObject == null) fHScrollObject = new iGScrollBar(this, false);
                return fHScrollObject;
            }
        }

        internal bool SortFrozenRows {
            get {
                return fSortFrozenRows;
            }
            set {
                if (fSortFrozenRows == value) return;
                fSortFrozenRows = value;
                // Turning on frozen-row sorting while StaySorted is on re-sorts the frozen rows
                // right away. When every row is frozen, a full Sort is done instead.
                if (fStaySorted && fSortFrozenRows) {
                    if (fRowCount > fFrozenRowCount) {
                        AdjustRowsToStaySorted(0, fFrozenRowCount - 1);
                        InvalidateGridAndAdjustScrollBarsIfRedraw();
                    } else Sort();
                }
            }
        }

        /// <summary>
        /// Re-places each row in the inclusive range one at a time, from the last row back to the
        /// first, so that the rows still waiting keep their indices while earlier moves shift later
        /// rows. It does nothing when the grid has no sort criteria. An empty range (start greater
        /// than end) runs no iterations.
        /// </summary>
        private void AdjustRowsToStaySorted(int rowIndexStart, int rowIndexEnd) {
            if (!IsGridSorted()) return;
            // One buffer sized to the column count is reused for every row instead of being
            // allocated per row.
            iGCellData[] rowCells = new iGCellData[fColCount];
            for (int rowIndex = rowIndexEnd; rowIndex >= rowIndexStart; --rowIndex) {
                GetRowCells(rowIndex, rowCells);
                iGRowData rowData = GetRowDataInternal(rowIndex);
                // The row is compared as if it were being inserted at its own position, with
                // rowIndex + 1 given as the neighbour, so the search finds where it belongs among
                // the other sorted rows.
                int rowBefore = GetRowBeforeToInsert(rowData.Type, rowData.CellStyle, rowCells, rowIndex, rowIndex + 1, false);
                int rIdxTo = GetDstIndexFromRowBefore(rowIndex, 1, rowBefore);
                // Moves a single row. A later iteration works on a lower index, so a move made
                // here does not change the index of the rows still to be handled in this loop.
                MoveRowsInternal(rowIndex, 1, rIdxTo);
            }
        }

        /// <summary>
        /// Determines whether a row changes its index according to the SortObject when the Value or other meaningful property of a cell in this row is changed.
        /// </summary>
        [DefaultValue(false)]
        [Category("Behavior"), Description("Determines whether a row changes its index according to the SortObject when the Value or other meaningful property of a cell in this row is changed.")]
        public bool StaySorted {
            get {
                return fStaySorted;
            }
            set {
                if (fStaySorted == value) return;
                // StaySorted cannot be combined with group rows or with hierarchical sorting. Both
                // are checked before the flag is set, and enabling the mode sorts the grid at
                // once.
                if (value) {
                    if (fGroupRowCount > 0) throw new Exception("This mode is not available if the grid contains group rows");
                    if (fSortByLevels) throw new Exception("Stay sorted mode is not compatible with hierarchical sort");
                }
                fStaySorted = value;
                if (value) Sort();
            }
        }

        /// <summary>
        /// The sort object that the grid uses to sort the rows.
        /// </summary>
        [Browsable(false)]
        public iGSortObject SortObject {
            get {
                // The sort object is brought up to date before it is returned, so callers see it
                // in its adjusted state.
                AdjustSortObject();
                return fSortObject;
            }
        }

        /// <summary>
        /// Exposes the group object.
        /// </summary>
        [Browsable(false)]
        public iGSortObject GroupObject {
            get {
                // The group object is created on first access, sized to the column count at that
                // time.
                if (fGroupObject == null) fGroupObject = new iGSortObject(fColCount, this, true);
                return fGroupObject;
            }
        }

    }
}
