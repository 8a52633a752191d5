using System;

namespace EvteRio.Windows.iGridLib
{
    /// <summary>
    /// This class contains descriptions for many properties and events used in the iGrid component.
    /// The descriptions are adopted from the iGrid documentation.
    /// </summary>
    internal class iGPropGridDescriptions
    {
        #region Structs

        #region EvteRio.Windows.iGridLib.iGStyle

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGStyle.BackColor"/> property.
        /// </summary>
        public const string cStyleBackColor = "The background color of the cell or column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGStyle.ContentIndent"/> property.
        /// </summary>
        public const string cStyleContentIndent = "Determines the indents of the cell or column header contents.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGStyle.CustomDrawFlags"/> property.
        /// </summary>
        public const string cStyleCustomDrawFlags = "Determines which of the cell's parts are custom drawn.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGStyle.DropDownControl"/> property.
        /// </summary>
        public const string cStyleDropDownControl = "Determines the control to show in the drop down form when editing the cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGStyle.Font"/> property.
        /// </summary>
        public const string cStyleFont = "The font used to display the text in the cell or column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGStyle.ForeColor"/> property.
        /// </summary>
        public const string cStyleForeColor = "The color of the text displayed in the cell or column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGStyle.FormatString"/> property.
        /// </summary>
        public const string cStyleFormatString = "Determines the format string applied to the cell or column header value before it is displayed (similar to the format string parameter in the String.Format method).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGStyle.ImageAlign"/> property.
        /// </summary>
        public const string cStyleImageAlign = "The horizontal and vertical alignment of the image displayed in the cell or column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGStyle.ImageList"/> property.
        /// </summary>
        public const string cStyleImageList = "The image list that contains the images to display in the cell or column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGStyle.TextAlign"/> property.
        /// </summary>
        public const string cStyleTextAlign = "The horizontal and vertical alignment of the text displayed in the cell or column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGStyle.TextFormatFlags"/> property.
        /// </summary>
        public const string cStyleTextFormatFlags = "Determines the text format flags of the cell or column header(similar to the StringFormatFlags enumeration in .NET Framework).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGStyle.TextPosToImage"/> property.
        /// </summary>
        public const string cStyleTextPosToImage = "The relative position of the image and text displayed in the cell or column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGStyle.TextTrimming"/> property.
        /// </summary>
        public const string cStyleTextTrimming = "Determines the trimming options of the text dispalyed in the cell or column header (similar to the StringTrimming enumeration in .NET Framework).";

        #endregion

        #region EvteRio.Windows.iGridLib.iGCellStyle

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCellStyle.EmptyStringAs"/> property.
        /// </summary>
        public const string cCellStyleEmptyStringAs = "Determines how to interpret an empty string entered in the text box while editing the cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCellStyle.Enabled"/> property.
        /// </summary>
        public const string cCellStyleEnabled = "Determines whether the cell is enabled. The disabled cells cannot be edited and the ForeColorDisabled color is used to draw their text.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCellStyle.FitContentsInViewport"/> property.
        /// </summary>
        public const string cCellStyleFitContentsInViewport = "Determines whether iGrid forces drawing of cell contents in the viewport.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCellStyle.Flags"/> property.
        /// </summary>
        public const string cCellStyleFlags = "Additional flags used to specify some options of the cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCellStyle.MaxInputLength"/> property.
        /// </summary>
        public const string cCellStyleMaxInputLength = "Gets or sets the maximum number of characters the user can type or paste into the cell while editing.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCellStyle.ReadOnly"/> property.
        /// </summary>
        public const string cCellStyleReadOnly = "Determines whether the cell value can be edited.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCellStyle.Selectable"/> property.
        /// </summary>
        public const string cCellStyleSelectable = "Determines whether the cell can be selected with the mouse and/or keyboard.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCellStyle.SingleClickEdit"/> property.
        /// </summary>
        public const string cCellStyleSingleClickEdit = "Determines whether the single mouse click starts editing a not current cell. If False, only the current cell can be edited with the single mouse click; otherwise, the single click on any of the cells starts its editing.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCellStyle.Type"/> property.
        /// </summary>
        public const string cCellStyleType = "The type of the cell (a text box cell, a check box cell, etc).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCellStyle.TypeFlags"/> property.
        /// </summary>
        public const string cCellStyleTypeFlags = "The additional flags used to modify some aspects of the cell type.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCellStyle.ValueType"/> property.
        /// </summary>
        public const string cCellStyleValueType = "Determines the type of the value to convert the edited text to.";
        #endregion

        #region EvteRio.Windows.iGridLib.iGCell
        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.BackColor"/> property.
        /// </summary>
        public const string cCellBackColor = "Determines the background color of the cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.Col"/> property.
        /// </summary>
        public const string cCellCol = "The column that contains the cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.ContentIndent"/> property.
        /// </summary>
        public const string cCellContentIndent = "Determines the left, top, right, and bottom indents of the cell's contents.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.CustomDrawFlags"/> property.
        /// </summary>
        public const string cCellCustomDrawFlags = "Determines which of the cell's parts are custom drawn.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.DropDownControl"/> property.
        /// </summary>
        public const string cCellDropDownControl = "Determines the control to show in the drop-down form when editing the cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.EmptyStringAs"/> property.
        /// </summary>
        public const string cCellEmptyStringAs = "Determines how to interpret an empty string entered in the text box while editing the cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.Enabled"/> property.
        /// </summary>
        public const string cCellEnabled = "Determines whether the cell is enabled. The disabled cells cannot be edited and the ForeColorDisabled color is used to draw their text.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.FitContentsInViewport"/> property.
        /// </summary>
        public const string cCellFitContentsInViewport = "Determines whether iGrid forces drawing of cell contents in the viewport.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.Flags"/> property.
        /// </summary>
        public const string cCellFlags = "Flags that determine appearance and behavior of the cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.Font"/> property.
        /// </summary>
        public const string cCellFont = "Determines the font used to display the text in the cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.ForeColor"/> property.
        /// </summary>
        public const string cCellForeColor = "Determines the color of the text displayed in the cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.FormatString"/> property.
        /// </summary>
        public const string cCellFormatString = "Determines the format string applied to the cell's value before it is displayed (similar to the formatString parameter in the Format method of the String class).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.ImageAlign"/> property.
        /// </summary>
        public const string cCellImageAlign = "Determines the horizontal and vertical alignment of the image displayed in the cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.ImageList"/> property.
        /// </summary>
        public const string cCellImageList = "Determines the image list used to display the image in the cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.MaxInputLength"/> property.
        /// </summary>
        public const string cCellMaxInputLength = "Gets or sets the maximum number of characters the user can type or paste into the cell while editing.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.ReadOnly"/> property.
        /// </summary>
        public const string cCellReadOnly = "Determines whether the cell can be edited.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.Row"/> property.
        /// </summary>
        public const string cCellRow = "The row that contains the cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.Selectable"/> property.
        /// </summary>
        public const string cCellSelectable = "Determines whether the cell can be selected with the mouse and/or keyboard.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.SingleClickEdit"/> property.
        /// </summary>
        public const string cCellSingleClickEdit = "Determines whether the single mouse click starts editing the cell if it is not current.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.TextAlign"/> property.
        /// </summary>
        public const string cCellTextAlign = "Determines the horizontal and vertical alignment of the text displayed in the cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.TextFormatFlags"/> property.
        /// </summary>
        public const string cCellTextFormatFlags = "Determines the text format flags of the cell (similar to the FormatFlags property of the StringFormat class).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.TextPosToImage"/> property.
        /// </summary>
        public const string cCellTextPosToImage = "Determines the relative position of the image and text displayed in the cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.TextTrimming"/> property.
        /// </summary>
        public const string cCellTextTrimming = "Determines the trimming options of the text dispalyed in the cell (similar to the Trimming property of the StringFormat class).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.Type"/> property.
        /// </summary>
        public const string cCellType = "Determines the type of the cell (a text box cell, a check box cell, etc).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.TypeFlags"/> property.
        /// </summary>
        public const string cCellTypeFlags = "Determines the additional flags used to modify some aspects of the cell's type.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.ValueType"/> property.
        /// </summary>
        public const string cCellValueType = "Determines the type of the value to convert the edited text to.";
        #endregion

        #region EvteRio.Windows.iGridLib.iGColHdrStyle
        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColHdrStyle.Flags"/> property.
        /// </summary>
        public const string cColHdrStyleFlags = "Additional flags used to specify some options of the column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColHdrStyle.SortInfoVisible"/> property.
        /// </summary>
        public const string cColHdrStyleSortInfoVisible = "Determines whether to display the sort info in the column header when the column is sorted. Use this property for the narrow columns.";
        #endregion

        #region EvteRio.Windows.iGridLib.iGColHdr
        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColHdr.BackColor"/> property.
        /// </summary>
        public const string cColHdrBackColor = "Determines the background color of the column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColHdr.ContentIndent"/> property.
        /// </summary>
        public const string cColHdrContentIndent = "Determines the left, top, right, and bottom indents of the column header contents.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColHdr.CustomDrawFlags"/> property.
        /// </summary>
        public const string cColHdrCustomDrawFlags = "Determines which of the column header's parts are custom drawn.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColHdr.DropDownControl"/> property.
        /// </summary>
        public const string cColHdrDropDownControl = "Determines the control to show in the drop-down form when clicking the column header's combo button.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColHdr.Flags"/> property.
        /// </summary>
        public const string cColHdrFlags = "Determines appearance and behavior of the column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColHdr.Font"/> property.
        /// </summary>
        public const string cColHdrFont = "Determines the font used to display the text in the column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColHdr.ForeColor"/> property.
        /// </summary>
        public const string cColHdrForeColor = "Determines the color of the text displayed in the column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColHdr.FormatString"/> property.
        /// </summary>
        public const string cColHdrFormatString = "Determines the format string applied to the column header's value before it is displayed (similar to the format string parameter in the Format method of the String class).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColHdr.ImageAlign"/> property.
        /// </summary>
        public const string cColHdrImageAlign = "Determines the horizontal and vertical alignment of the image displayed in the column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColHdr.ImageList"/> property.
        /// </summary>
        public const string cColHdrImageList = "Determines the image list used to display the image in the column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColHdr.SortInfoVisible"/> property.
        /// </summary>
        public const string cColHdrSortInfoVisible = "Determines whether to display the sort info in the column header when the column is sorted.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColHdr.SpanCols"/> property.
        /// </summary>
        public const string cColHdrSpanCols = "Gets or sets the number of columns to span.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColHdr.SpanRoot"/> property.
        /// </summary>
        public const string cColHdrSpanRoot = "The root cell of the merged header cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColHdr.SpanRows"/> property.
        /// </summary>
        public const string cColHdrSpanRows = "Gets or sets the number of rows to span.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColHdr.TextAlign"/> property.
        /// </summary>
        public const string cColHdrTextAlign = "Determines the horizontal and vertical alignment of the text displayed in the column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColHdr.TextFormatFlags"/> property.
        /// </summary>
        public const string cColHdrTextFormatFlags = "Determines the text format flags of the column header (similar to the StringFormatFlags enumeration in .NET Framework).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColHdr.TextPosToImage"/> property.
        /// </summary>
        public const string cColHdrTextPosToImage = "Determines the relative position of the image and text displayed in the column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColHdr.TextTrimming"/> property.
        /// </summary>
        public const string cColHdrTextTrimming = "Determines the trimming options of the text dispalyed in the column header (similar to the StringTrimming enumeration in .NET Framework).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColHdr.Value"/> property.
        /// </summary>
        public const string cColHdrValue = "Determines the value of the column header used to display its text.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColHdr.ImageIndex"/> property.
        /// </summary>
        public const string cColHdrImageIndex = "Determines the index of the image displayed in the column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColHdr.Style"/> property.
        /// </summary>
        public const string cColHdrStyle = "A style object determining the appearance and behavior of the column header.";
        #endregion

        #region EvteRio.Windows.iGridLib.iGGridLines
        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGGridLines"/> structure.
        /// </summary>
        public const string cGridLines = "Exposes the set of all grid line properties.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGGridLines.Mode"/> property.
        /// </summary>
        public const string cGridLinesMode = "Determines which of the grid lines are visible (horizontal and/or vertical).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGGridLines.ExtendMode"/> property.
        /// </summary>
        public const string cGridLinesExtendMode = "Allows you to specify whether to extend the grid lines horizontally or vertically.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGGridLines.ZOrder"/> property.
        /// </summary>
        public const string cGridLinesZOrder = "Specifies the z-order for vertical and horizontal grid lines.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGGridLines.Horizontal"/> property.
        /// </summary>
        public const string cGridLinesHorizontal = "The style of the horizontal grid lines.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGGridLines.Vertical"/> property.
        /// </summary>
        public const string cGridLinesVertical = "The style of the vertical grid lines.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGGridLines.HorizontalExtended"/> property.
        /// </summary>
        public const string cGridLinesHorizontalExtended = "The style of the extended horizontal grid lines.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGGridLines.VerticalExtended"/> property.
        /// </summary>
        public const string cGridLinesVerticalExtended = "The style of the extended vertical grid lines.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGGridLines.GroupRows"/> property.
        /// </summary>
        public const string cGridLinesGroupRows = "The style of the horizontal grid lines in the group rows.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGGridLines.VerticalLastCol"/> property.
        /// </summary>
        public const string cGridLinesVerticalLastCol = "The style of the vertical grid line in the last visible column.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGGridLines.HorizontalLastRow"/> property.
        /// </summary>
        public const string cGridLinesHorizontalLastRow = "The style of the horizontal grid line in the last visible row.";
        #endregion

        #region EvteRio.Windows.iGridLib.iGGroupBox
        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGGroupBox"/> structure.
        /// </summary>
        public const string cGroupBox = "The set of properties which allow you to set up the group box.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGGroupBox.HintText"/> property.
        /// </summary>
        public const string cLocalStringsGroupBoxHintText = "The text displayed in the group box when none of the columns are grouped.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGGroupBox.Visible"/> property.
        /// </summary>
        public const string cGroupBoxVisible = "Determines whether the group box is visible or not.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGGroupBox.HintForeColor"/> property.
        /// </summary>
        public const string cGroupBoxHintForeColor = "The color of the text displayed in the group box when none of the columns are grouped. If not set, the ForeColorDisabled property is used.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGGroupBox.HintBackColor"/> property.
        /// </summary>
        public const string cGroupBoxHintBackColor = "The background color of the text displayed in the group box when none of the columns are grouped. If not set, the BackColor property of the header is used.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGGroupBox.BackColor"/> property.
        /// </summary>
        public const string cGroupBoxBackColor = "The color of the group box's background. If not set, the color is calculated from the BackColor property of the header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGGroupBox.ColHdrBorderColor"/> property.
        /// </summary>
        public const string cGroupBoxColHdrBorderColor = "The color of the column header borders in the group box and of the lines connecting the column headers in the group box. If not set, the color is calculated from the BackColor property of the header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGGroupBox.ColHdrXButtons"/> property.
        /// </summary>
        public const string cGroupBoxColHdrXButtons = "Determines whether x-buttons in column headers inside the group box are visible.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGGroupBox.ColHdrSpace"/> property.
        /// </summary>
        public const string cGroupBoxColHdrSpace = "Specifies the size of empty space around every column header in the group box.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGGroupBox.Layout"/> property.
        /// </summary>
        public const string cGroupBoxLayout = "Specifies the placement of column headers in the group box.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGGroupBox.ConnectorLines"/> property.
        /// </summary>
        public const string cGroupBoxConnectorLines = "Determines whether lines connecting column headers in the group box are drawn.";
        #endregion

        #region EvteRio.Windows.iGridLib.iGHeader
        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader"/> structure.
        /// </summary>
        public const string cHeader = "The set of properties which allow you to set up the header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader.AllowPress"/> property.
        /// </summary>
        public const string cHeaderAllowPress = "Allows you to prohibit sorting thru visual interface for all the columns at once. If this property is False the header cells will not indicate pressed state.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader.Appearance"/> property.
        /// </summary>
        public const string cHeaderAppearance = "The style of the header (3D or Flat).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader.AutoHeightEvents"/> property.
        /// </summary>
        public const string cHeaderAutoHeightEvents = "Determines when header row heights are adjusted automatically.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader.Font"/> property.
        /// </summary>
        public const string cHeaderFont = "The font used to display the text in the header. If not set, the Font property of the grid is used.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader.BackColor"/> property.
        /// </summary>
        public const string cHeaderBackColor = "The background color of the header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader.ForeColor"/> property.
        /// </summary>
        public const string cHeaderForeColor = "The color of the text displayed in the header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader.ControlsForeColor"/> property.
        /// </summary>
        public const string cHeaderControlsForeColor = "The foreground color of the controls in the header (combo button arrows, x-buttons).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader.SortInfoColor"/> property.
        /// </summary>
        public const string cHeaderSortInfoColor = "The color of the items in the sort info area (sort icon, sor order number).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader.Height"/> property.
        /// </summary>
        public const string cHeaderHeight = "The height of visible header rows (if auto-height events are not used).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader.ImageList"/> property.
        /// </summary>
        public const string cHeaderImageList = "Images to display in the header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader.HotTrackFlagsStyle3D"/> property.
        /// </summary>
        public const string cHeaderHotTrackFlagsStyle3D = "A value indicating which parts of a header cell should indicate hot state when the 3D drawing style is used.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader.HotTrackFlagsStyleFlat"/> property.
        /// </summary>
        public const string cHeaderHotTrackFlagsStyleFlat = "A value indicating which parts of a header cell should indicate hot state when the Flat drawing style is used.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader.HotTrackFlagsXPStyles"/> property.
        /// </summary>
        public const string cHeaderHotTrackFlagsXPStyles = "A value indicating which parts of a header cell should indicate hot state when the OS visual styles are used.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader.HotTracking"/> property.
        /// </summary>
        public const string cHeaderHotTracking = "Determines whether the header cells should indicate hot state.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader.HotTrackForeColor"/> property.
        /// </summary>
        public const string cHeaderHotTrackForeColor = "The color of the text in the hot header cell. This color is used only if the Text hot-track flag is specified.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader.HotTrackBackColor"/> property.
        /// </summary>
        public const string cHeaderHotTrackBackColor = "The color of the background in the hot header cell. This color is used if the Background hot-track flag is specified.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader.PressedItemBackColor"/> property.
        /// </summary>
        public const string cHeaderPressedItemBackColor = "The color of the background in the pressed hot header cell. This color is used if the Background hot-track flag is specified.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader.HotTrackIconDegree"/> property.
        /// </summary>
        public const string cHeaderHotTrackIconDegree = "The intense of icon highlighting in the hot header cell. Acts only if the Icon hot-track flag is specified.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader.VGridLinesStyle"/> property.
        /// </summary>
        public const string cHeaderVGridLinesStyle = "The style of the header's vertical grid lines.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader.HGridLinesStyle"/> property.
        /// </summary>
        public const string cHeaderHGridLinesStyle = "The style of the header's horizontal grid lines.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader.SeparatingLine"/> property.
        /// </summary>
        public const string cHeaderSeparatingLine = "The style of the grid line that separates the header from the cells.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader.UseXPStyles"/> property.
        /// </summary>
        public const string cHeaderUseXPStyles = "Determines whether to use the OS visual styles if they are available to display the header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHeader.Visible"/> property.
        /// </summary>
        public const string cHeaderVisible = "Determines whether the header is visible or not.";
        #endregion

        #region EvteRio.Windows.iGridLib.iGRowHeader
        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRowHeader"/> structure.
        /// </summary>
        public const string cRowHeader = "Exposes the set of properties which allow you to set up the row header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRowHeader.Width"/> property.
        /// </summary>
        public const string cRowHeaderWidth = "The width of the row header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRowHeader.Visible"/> property.
        /// </summary>
        public const string cRowHeaderVisible = "Determines whether the row header is visible or not.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRowHeader.UseXPStyles"/> property.
        /// </summary>
        public const string cRowHeaderUseXPStyles = "Determines whether to use the OS visual styles if they are available to display the row header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRowHeader.Appearance"/> property.
        /// </summary>
        public const string cRowHeaderAppearance = "The style of the row header (3D or Flat).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRowHeader.BackColor"/> property.
        /// </summary>
        public const string cRowHeaderBackColor = "The background color of the row header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRowHeader.HotTracking"/> property.
        /// </summary>
        public const string cRowHeaderHotTracking = "Determines whether the row headers should indicate the hot state.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRowHeader.HotTrackBackColor"/> property.
        /// </summary>
        public const string cRowHeaderHotTrackBackColor = "The backgorund color of the hot row header item. Leave empty to use the native hot-track effect.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRowHeader.PressedItemBackColor"/> property.
        /// </summary>
        public const string cRowHeaderPressedItemBackColor = "The backgorund color of the pressed row header item. Leave empty to use the native pressed effect.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRowHeader.VGridLinesStyle"/> property.
        /// </summary>
        public const string cRowHeaderVGridLinesStyle = "The style of the row header's vertical grid lines.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRowHeader.HGridLinesStyle"/> property.
        /// </summary>
        public const string cRowHeaderHGridLinesStyle = "The style of the row header's horizontal grid lines.";
        #endregion

        #region EvteRio.Windows.iGridLib.iGIndent

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGIndent.Left"/> property.
        /// </summary>
        public const string cIndentLeft = "The left indent of the cell or column header contents.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGIndent.Right"/> property.
        /// </summary>
        public const string cIndentRight = "The right indent of the cell or column header contents.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGIndent.Top"/> property.
        /// </summary>
        public const string cIndentTop = "The top indent of the cell or column header contents.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGIndent.Bottom"/> property.
        /// </summary>
        public const string cIndentBottom = "The bottom indent of the cell or column header contents.";
        #endregion

        #region EvteRio.Windows.iGridLib.iGColPattern
        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColPattern.Width"/> property.
        /// </summary>
        public const string cColPatternWidth = "The width of the column.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColPattern.Visible"/> property.
        /// </summary>
        public const string cColPatternVisible = "Determines whether the column is visible.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColPattern.IncludeInSelect"/> property.
        /// </summary>
        public const string cColPatternIncludeInSelect = "Determines whether the cells of the column can be selected.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColPattern.MinWidth"/> property.
        /// </summary>
        public const string cColPatternMinWidth = "The minimal width of the column.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColPattern.MaxWidth"/> property.
        /// </summary>
        public const string cColPatternMaxWidth = "The maximal width of the column.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColPattern.AllowSizing"/> property.
        /// </summary>
        public const string cColPatternAllowSizing = "Determines whether the column can be resized thru visual interface.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColPattern.AllowMoving"/> property.
        /// </summary>
        public const string cColPatternAllowMoving = "Determines whether the order of the column can be changed.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColPattern.AllowGrouping"/> property.
        /// </summary>
        public const string cColPatternAllowGrouping = "Determines whether the rows can be grouped by this column.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColPattern.SortType"/> property.
        /// </summary>
        public const string cColPatternSortType = "The default sort type of the column.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColPattern.SortOrder"/> property.
        /// </summary>
        public const string cColPatternSortOrder = "The default sort order of the column.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColPattern.CustomGrouping"/> property.
        /// </summary>
        public const string cColPatternCustomGrouping = "Determines whether to apply custom grouping to the column.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColPattern.Text"/> property.
        /// </summary>
        public const string cColPatternText = "The text displayed in the column's header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColPattern.ImageIndex"/> property.
        /// </summary>
        public const string cColPatternImageIndex = "The index of the image displayed in the column's header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColPattern.ColHdrStyle"/> property.
        /// </summary>
        public const string cColPatternColHdrStyle = "A style object determining the appearance and behavior of the column's header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColPattern.DefaultCellValue"/> property.
        /// </summary>
        public const string cColPatternDefaultCellValue = "The value that will have the new cells of the column.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColPattern.DefaultCellImageIndex"/> property.
        /// </summary>
        public const string cColPatternDefaultCellImageIndex = "The image index that will have the new cells of the column.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColPattern.CellStyle"/> property.
        /// </summary>
        public const string cColPatternCellStyle = "A style object determining the appearance and behavior of the column's cells.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColPattern.Key"/> property.
        /// </summary>
        public const string cColPatternKey = "The string key of the column.";
        #endregion

        #region EvteRio.Windows.iGridLib.iGRowPattern
        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRowPattern.CellStyle"/> property.
        /// </summary>
        public const string cRowPatternCellStyle = "A style object determining the appearance and behavior of the row's cells.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRowPattern.Height"/> property.
        /// </summary>
        public const string cRowPatternHeight = "The height of the row. Ignored if DefaultRowHeightAutoSet is True.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRowPattern.NormalCellHeight"/> property.
        /// </summary>
        public const string cRowPatternNormalCellHeight = "The height of the cells above the row text cell. Ignored if DefaultRowHeightAutoSet is True.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRowPattern.Visible"/> property.
        /// </summary>
        public const string cRowPatternVisible = "Determines whether the row is visible.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRowPattern.VisibleParentExpanded"/> property.
        /// </summary>
        public const string cRowPatternVisibleParentExpanded = "Determines whether the row is visible when its parent is expanded.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRowPattern.Type"/> property.
        /// </summary>
        public const string cRowPatternType = "The type of the row.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRowPattern.Level"/> property.
        /// </summary>
        public const string cRowPatternLevel = "The horizontal indent of the first cell in the row. Helps to create a treelike grid.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRowPattern.Expanded"/> property.
        /// </summary>
        public const string cRowPatternExpanded = "Determines whether the row is expanded or collapsed.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRowPattern.Sortable"/> property.
        /// </summary>
        public const string cRowPatternSortable = "Determines whether the row can change its position while sorting.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRowPattern.TreeButton"/> property.
        /// </summary>
        public const string cRowPatternTreeButton = "The state of the row's tree button.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRowPattern.Key"/> property.
        /// </summary>
        public const string cRowPatternKey = "The string key of the row.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRowPattern.Selectable"/> property.
        /// </summary>
        public const string cRowPatternSelectable = "Indicates whether the specified row can be selected.";
        #endregion
        
        #region EvteRio.Windows.iGridLib.iGDropDownList
        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.SelectedItemChanged"/> property.
        /// </summary>
        public const string cDropDownListSelectedItemChanged = "Occurs when the selected item in the drop down list is changed.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.AutoWidth"/> property.
        /// </summary>
        public const string cDropDownListAutoWidth = "Determines whether the drop down list is of the fixed width, needed to show all its contents entirely.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.TextAlign"/> property.
        /// </summary>
        public const string cDropDownListTextAlign = "Determines the horizontal and vertical alignment of the item text.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.ImageAlign"/> property.
        /// </summary>
        public const string cDropDownListImageAlign = "Determines the horizontal and vertical alignment of the images displayed in the items.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.TextPosToImage"/> property.
        /// </summary>
        public const string cDropDownListTextPosToImage = "Determines the relative position of the image and text displayed in the items.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.MaxVisibleRowCount"/> property.
        /// </summary>
        public const string cDropDownListMaxVisibleRowCount = "Determines the maximal count of the rows visible in the drop down list simultaneously.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.Items"/> property.
        /// </summary>
        public const string cDropDownListItems = "The items of the drop down list.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.ImageList"/> property.
        /// </summary>
        public const string cDropDownListImageList = "The ImageList that contains the images displayed in the drop down list. If a cell style is not assigned to a cell, the image list also will be used to display the image in the cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.ItemValue"/> property.
        /// </summary>
        public const string cDropDownListItemValue = "Determines the value that is set to a cell when the item in the drop down list is selected. If the DisplayValue property of the item is null (Nothing in VB), this property is used to display the text in the drop down list.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.ItemDisplayValue"/> property.
        /// </summary>
        public const string cDropDownListItemDisplayValue = "Determines the value used to display the text in the drop down list and in the cells, which Value property equals to the item's Value property.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.ItemDisplayImageIndex"/> property.
        /// </summary>
        public const string cDropDownListItemDisplayImageIndex = "Determines the index of the image displayed in the drop down list and in the cells, which Value property is equal to the item's Value property.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.ItemVisible"/> property.
        /// </summary>
        public const string cDropDownListItemVisible = "Determines whether the item is visible.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.ItemBackColor"/> property.
        /// </summary>
        public const string cDropDownListItemBackColor = "Determines the background color of the item.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.ItemForeColor"/> property.
        /// </summary>
        public const string cDropDownListItemForeColor = "Determines the foreground color of the item.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.ItemSelectable"/> property.
        /// </summary>
        public const string cDropDownListItemSelectable = "Determines whether the item can be selected.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.Font"/> property.
        /// </summary>
        public const string cDropDownListFont = "The font used to display the items in the drop down list. If not set, the cell font is used.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.ForeColor"/> property.
        /// </summary>
        public const string cDropDownListForeColor = "Determines the color of the text of the list items.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.BackColor"/> property.
        /// </summary>
        public const string cDropDownListBackColor = "Determines the background color of the list items.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.SelItemForeColor"/> property.
        /// </summary>
        public const string cDropDownListSelItemForeColor = "Determines the color of the text of the selected item.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.SelItemBackColor"/> property.
        /// </summary>
        public const string cDropDownListSelItemBackColor = "Determines the background color of the selected item.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.MinWidth"/> property.
        /// </summary>
        public const string cDropDownListMinWidth = "The minimal width of the drop down list.";
        #endregion

        #endregion // Structs

        #region EvteRio.Windows.iGridLib.iGColWidthResizeE

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColResizeAreaProtectedSpace"/> property.
        /// </summary>
        public const string cColResizeAreaProtectedSpace = "The area inside every column in which the user can never resize columns with the mouse (left for clicks and drag operations).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColResizeAreaExtentToDivider"/> property.
        /// </summary>
        public const string cColResizeAreaExtentToDivider = "The area around column dividers in which the user can resize columns with the mouse.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ImmediateColResizing"/> property.
        /// </summary>
        public const string cImmediateColResizing = "Determines whether a column should be resized immediately as the user is dragging the edge of the column's header.";
        #endregion

        #region EvteRio.Windows.iGridLib.iGRowHeightResizeE
        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowResizeAreaProtectedSpace"/> property.
        /// </summary>
        public const string cRowResizeAreaProtectedSpace = "The area inside every row in which the user can never resize rows with the mouse (left for clicks and drag operations).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowResizeAreaExtentToDivider"/> property.
        /// </summary>
        public const string cRowResizeAreaExtentToDivider = "The area around row dividers in which the user can resize rows with the mouse.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ImmediateRowResizing"/> property.
        /// </summary>
        public const string cImmediateRowResizing = "Determines whether a row should be resized immediately as the user is dragging the edge of the row's header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowResizeMode"/> property.
        /// </summary>
        public const string cRowResizeMode = "Determines the areas of the grid where rows can be resized with the mouse.";
        #endregion

        #region EvteRio.Windows.iGridLib.iGrid events
        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.AfterAutoGroupRowCreated"/> event.
        /// </summary>
        public const string cAfterAutoGroupRowCreated = "Occurs after a group row has been automatically created while grouping.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.AfterCommitEdit"/> event.
        /// </summary>
        public const string cAfterCommitEdit = "Occurs when the user has finished cell editing and the changes have been committed.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.AfterContentsGrouped"/> event.
        /// </summary>
        public const string cAfterContentsGrouped = "Occurs after the rows have been grouped by a column.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.AfterContentsSorted"/> event.
        /// </summary>
        public const string cAfterContentsSorted = "Occurs after the rows have been sorted by a column.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.AfterRowStateChanged"/> event.
        /// </summary>
        public const string cAfterRowStateChanged = "Occurs after the user has collapsed or expanded a group of rows.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.UnmergeCellsRequired"/> event.
        /// </summary>
        public const string cUnmergeCellsRequired = "Occurs when iGrid must unmerge cells to complete the user action.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.BeforeCommitEdit"/> event.
        /// </summary>
        public const string cBeforeCommitEdit = "Occurs when the user tries to commit cell changes.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.BeforeContentsGrouped"/> event.
        /// </summary>
        public const string cBeforeContentsGrouped = "Occurs before the rows are grouped by a column.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.BeforeContentsSorted"/> event.
        /// </summary>
        public const string cBeforeContentsSorted = "Occurs before the rows are sorted by a column.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.BeforeRowStateChanged"/> event.
        /// </summary>
        public const string cBeforeRowStateChanged = "Occurs before the user collapse/expand a group of rows.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CancelEdit"/> event.
        /// </summary>
        public const string cCancelEdit = "Occurs when the user has finished cell editing and the changes have been aborted.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CellClick"/> event.
        /// </summary>
        public const string cCellClick = "Occurs when a cell is clicked.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CellDoubleClick"/> event.
        /// </summary>
        public const string cCellDoubleClick = "Occurs when a cell is double-clicked.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CellMouseDown"/> event.
        /// </summary>
        public const string cCellMouseDown = "Occurs when the mouse pointer is over a cell and a mouse button is pressed.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CellMouseEnter"/> event.
        /// </summary>
        public const string cCellMouseEnter = "Occurs when the mouse pointer enters a cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CellMouseLeave"/> event.
        /// </summary>
        public const string cCellMouseLeave = "Occurs when the mouse pointer leaves a cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CellMouseMove"/> event.
        /// </summary>
        public const string cCellMouseMove = "Occurs when the mouse pointer moves over a cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CellMouseUp"/> event.
        /// </summary>
        public const string cCellMouseUp = "Occurs when the mouse pointer is over a cell and a mouse button is released.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColDividerDoubleClick"/> event.
        /// </summary>
        public const string cColDividerDoubleClick = "Occurs when the divider of a column header is double-clicked. The default action is adjusting of the column's width.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColHdrClick"/> event.
        /// </summary>
        public const string cColHdrClick = "Occurs when a column header is clicked.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColHdrDoubleClick"/> event.
        /// </summary>
        public const string cColHdrDoubleClick = "Occurs when a column header is double-clicked.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColHdrDragging"/> event.
        /// </summary>
        public const string cColHdrDragging = "Occurs while dragging a column header. Use this event to limit legal positions of the column.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColHdrEndDrag"/> event.
        /// </summary>
        public const string cColHdrEndDrag = "Occurs when column header dragging has been finished. The default action is column grouping or moving.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColHdrMouseDown"/> event.
        /// </summary>
        public const string cColHdrMouseDown = "Occurs when the mouse pointer is over a column header and a mouse button is pressed. Using this event you can prohibit sorting of a column and indication of the pressed state of the column's header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColHdrMouseEnter"/> event.
        /// </summary>
        public const string cColHdrMouseEnter = "Occurs when the mouse pointer enters a column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColHdrMouseLeave"/> event.
        /// </summary>
        public const string cColHdrMouseLeave = "Occurs when the mouse pointer leaves a column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColHdrMouseMove"/> event.
        /// </summary>
        public const string cColHdrMouseMove = "Occurs when the mouse pointer moves over a column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColHdrMouseUp"/> event.
        /// </summary>
        public const string cColHdrMouseUp = "Occurs when the mouse pointer is over a column header and a mouse button is released.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColHdrStartDrag"/> event.
        /// </summary>
        public const string cColHdrStartDrag = "Occurs when the user starts to drag a column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColHdrXButtonClick"/> event.
        /// </summary>
        public const string cColHdrXButtonClick = "Occurs when the user clicks the x-button in a column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColWidthChanging"/> event.
        /// </summary>
        public const string cColWidthChanging = "Occurs while the user resizes a column.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColWidthEndChange"/> event.
        /// </summary>
        public const string cColWidthEndChange = "Occurs when the user has finished column resizing.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColWidthStartChange"/> event.
        /// </summary>
        public const string cColWidthStartChange = "Occurs when the user starts column resizing.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColsAdded"/> event.
        /// </summary>
        public const string cColsAdded = "Occurs when a new column or a bunch of columns has been added to the grid.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColsRemoving"/> event.
        /// </summary>
        public const string cColsRemoving = "Occurs when a column or a bunch of columns is about to be deleted.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColsRemoved"/> event.
        /// </summary>
        public const string cColsRemoved = "Occurs when a column or a bunch of columns has been deleted.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CurCellChanged"/> event.
        /// </summary>
        public const string cCurCellChanged = "Occurs when the current cell is changed.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CurCellChangeRequest"/> event.
        /// </summary>
        public const string cCurCellChangeRequest = "Occurs when the current cell is about to be changed by the user.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CurRowChanged"/> event.
        /// </summary>
        public const string cCurRowChanged = "Occurs when the current row is changed.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CurRowChangeRequest"/> event.
        /// </summary>
        public const string cCurRowChangeRequest = "Occurs when the current row is about to be changed by the user.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomDrawCellBackground"/> event.
        /// </summary>
        public const string cCustomDrawCellBackground = "Occurs when the background of a custom draw cell is redrawn.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomDrawCellForeground"/> event.
        /// </summary>
        public const string cCustomDrawCellForeground = "Occurs when the foreground of a custom draw cell is redrawn.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomDrawCellGetHeight"/> event.
        /// </summary>
        public const string cCustomDrawCellGetHeight = "Occurs when the grid needs the height enough to display the contents of a custom draw cell without clipping.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomDrawCellGetWidth"/> event.
        /// </summary>
        public const string cCustomDrawCellGetWidth = "Occurs when the grid needs the width enough to display the contents of a custom draw cell without clipping.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomDrawColHdrBackground"/> event.
        /// </summary>
        public const string cCustomDrawColHdrBackground = "Occurs when the background of a custom draw column header is redrawn.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomDrawColHdrForeground"/> event.
        /// </summary>
        public const string cCustomDrawColHdrForeground = "Occurs when the foreground of a custom draw column header is redrawn.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomDrawColHdrGetHeight"/> event.
        /// </summary>
        public const string cCustomDrawColHdrGetHeight = "Occurs when the grid needs the height enough to display the contents of a custom draw column header without clipping.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomDrawColHdrGetWidth"/> event.
        /// </summary>
        public const string cCustomDrawColHdrGetWidth = "Occurs when the grid needs the width enough to display the contents of a custom draw column header without clipping.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomDrawCellEllipsisButtonForeground"/> event.
        /// </summary>
        public const string cCustomDrawCellEllipsisButtonForeground = "Occurs when the foreground of a cell ellipsis button is redrawn.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomDrawCellEllipsisButtonBackground"/> event.
        /// </summary>
        public const string cCustomDrawCellEllipsisButtonBackground = "Occurs when the background of a cell ellipsis button is redrawn.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomDrawCellComboButton"/> event.
        /// </summary>
        public const string cCustomDrawCellComboButton = "Occurs when a cell combo box button is redrawn.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomDrawColHdrComboButton"/> event.
        /// </summary>
        public const string cCustomDrawColHdrComboButton = "Occurs when a column header combo box button is redrawn.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomDrawFooterCellBackground"/> event.
        /// </summary>
        public const string cCustomDrawFooterCellBackground = "Occurs when the background of a custom draw footer cell is redrawn.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomDrawFooterCellForeground"/> event.
        /// </summary>
        public const string cCustomDrawFooterCellForeground = "Occurs when the foreground of a custom draw footer cell is redrawn.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomDrawFooterCellGetHeight"/> event.
        /// </summary>
        public const string cCustomDrawFooterCellGetHeight = "Occurs when the grid needs the height enough to display the contents of a custom draw footer cell without clipping.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomDrawFooterCellGetWidth"/> event.
        /// </summary>
        public const string cCustomDrawFooterCellGetWidth = "Occurs when the grid needs the width enough to display the contents of a custom draw footer cell without clipping.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomDrawFooterRowHdr"/> event.
        /// </summary>
        public const string cCustomDrawFooterRowHdr = "Allows you to draw custom contents in the footer row header area.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomSort"/> event.
        /// </summary>
        public const string cCustomSort = "Occurs when the grid requires to compare cells while sorting by custom criterion.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CellDynamicStringFormat"/> event.
        /// </summary>
        public const string cCellDynamicStringFormat = "Occurs when the grid determines the StringFormat object to draw the text in a cell. Allows you to adjust the string format dynamically.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.FillWithDataRowAdded"/> event.
        /// </summary>
        public const string cFillWithDataRowAdded = "Occurs when a next row has been created and populated from within the FillWithData method.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.FooterCellClick"/> event.
        /// </summary>
        public const string cFooterCellClick = "Occurs when a footer cell is clicked.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.FooterCellDoubleClick"/> event.
        /// </summary>
        public const string cFooterCellDoubleClick = "Occurs when a footer cell is double-clicked.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.FooterCellMouseDown"/> event.
        /// </summary>
        public const string cFooterCellMouseDown = "Occurs when the mouse pointer is over a footer cell and a mouse button is pressed.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.FooterCellMouseEnter"/> event.
        /// </summary>
        public const string cFooterCellMouseEnter = "Occurs when the mouse pointer enters a footer cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.FooterCellMouseLeave"/> event.
        /// </summary>
        public const string cFooterCellMouseLeave = "Occurs when the mouse pointer leaves a footer cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.FooterCellMouseMove"/> event.
        /// </summary>
        public const string cFooterCellMouseMove = "Occurs when the mouse pointer moves over a footer cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.FooterCellMouseUp"/> event.
        /// </summary>
        public const string cFooterCellMouseUp = "Occurs when the mouse pointer is over a footer cell and a mouse button is released.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.HScrollBarCustomButtonClick"/> event.
        /// </summary>
        public const string cHScrollBarCustomButtonClick = "Occurs when a custom button of the horizontal scroll bar is clicked.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.HScrollBarCustomButtonDrawBackground"/> event.
        /// </summary>
        public const string cHScrollBarCustomButtonDrawBackground = "Occurs when the background of a custom button of the horizontal scroll bar is redrawn.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.HScrollBarCustomButtonDrawForeground"/> event.
        /// </summary>
        public const string cHScrollBarCustomButtonDrawForeground = "Occurs when the foreground of a custom button of the horizontal scroll bar is redrawn.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.HScrollBarCustomButtonMouseDown"/> event.
        /// </summary>
        public const string cHScrollBarCustomButtonMouseDown = "Occurs when the mouse pointer is over a custom button of the horizontal scroll bar and a mouse button is pressed.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.HScrollBarCustomButtonMouseEnter"/> event.
        /// </summary>
        public const string cHScrollBarCustomButtonMouseEnter = "Occurs when the mouse pointer enters a custom button of the horizontal scroll bar.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.HScrollBarCustomButtonMouseLeave"/> event.
        /// </summary>
        public const string cHScrollBarCustomButtonMouseLeave = "Occurs when the mouse pointer leaves a custom button of the horizontal scroll bar.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.HScrollBarCustomButtonMouseMove"/> event.
        /// </summary>
        public const string cHScrollBarCustomButtonMouseMove = "Occurs when the mouse pointer moves over a custom button of the horizontal scroll bar.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.HScrollBarCustomButtonMouseUp"/> event.
        /// </summary>
        public const string cHScrollBarCustomButtonMouseUp = "Occurs when the mouse pointer is over a custom button of the horizontal scroll bar and a mouse button is released.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.IncludeRowInTotalsCalculation"/> event.
        /// </summary>
        public const string cIncludeRowInTotalsCalculation = "Determines whether a row is included in the calculation of totals.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.QuitCustomEdit"/> event.
        /// </summary>
        public const string cQuitCustomEdit = "Occurs when the grid demands to quit custom editing immediately.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RecalculateTotals"/> event.
        /// </summary>
        public const string cRecalculateTotals = "Occurs when the totals in the footer should be recalculated.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RequestEdit"/> event.
        /// </summary>
        public const string cRequestEdit = "Occurs before the user starts cell editing.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowsAdded"/> event.
        /// </summary>
        public const string cRowsAdded = "Occurs when a new row or a bunch of rows has been added to the grid.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowsRemoving"/> event.
        /// </summary>
        public const string cRowsRemoving = "Occurs when a row or a bunch of rows is about to be deleted.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowsRemoved"/> event.
        /// </summary>
        public const string cRowsRemoved = "Occurs when a row or a bunch of rows has been deleted.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowVisibleChanged"/> event.
        /// </summary>
        public const string cRowVisibleChanged = "Occurs when a row is hidden or shown through its Visible property.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.SelectionChanged"/> event.
        /// </summary>
        public const string cSelectionChanged = "Occurs when the selection is changed.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.SelectionChanging"/> event.
        /// </summary>
        public const string cSelectionChanging = "Occurs while the selection is changing with mouse pressed move.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.SelectionEndChange"/> event.
        /// </summary>
        public const string cSelectionEndChange = "Occurs when the selection has been changed with mouse pressed move.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.SelectionStartChange"/> event.
        /// </summary>
        public const string cSelectionStartChange = "Occurs when selection with mouse pressed move is started.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.VScrollBarVisibleChanged"/> event.
        /// </summary>
        public const string cVScrollBarVisibleChanged = "Occurs when the vertical scroll bar is shown or hided.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.HScrollBarVisibleChanged"/> event.
        /// </summary>
        public const string cHScrollBarVisibleChanged = "Occurs when the horizontal scroll bar is shown or hided.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.VScrollBarWidthChanged"/> event.
        /// </summary>
        public const string cVScrollBarWidthChanged = "Occurs when the width of the vertical scroll bar is changed.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.HScrollBarHeightChanged"/> event.
        /// </summary>
        public const string cHScrollBarHeightChanged = "Occurs when the height of the horizontal scroll bar is changed.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.VScrollBarScroll"/> event.
        /// </summary>
        public const string cVScrollBarScroll = "Occurs when the scroll box of the vertical scroll bar has been moved by either a mouse or keyboard action.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.HScrollBarScroll"/> event.
        /// </summary>
        public const string cHScrollBarScroll = "Occurs when the scroll box of the horizontal scroll bar has been moved by either a mouse or keyboard action.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.VScrollBarValueChanged"/> event.
        /// </summary>
        public const string cVScrollBarValueChanged = "Occurs when the Value property of the vertical scroll bar has changed, either by the user or programmatically.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.HScrollBarValueChanged"/> event.
        /// </summary>
        public const string cHScrollBarValueChanged = "Occurs when the Value property of the horizontal scroll bar has changed, either by the user or programmatically.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.VScrollBarValueChanging"/> event.
        /// </summary>
        public const string cVScrollBarValueChanging = "Occurs when the Value property of the vertical scroll bar is about to change, either by the user or programmatically.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.HScrollBarValueChanging"/> event.
        /// </summary>
        public const string cHScrollBarValueChanging = "Occurs when the Value property of the horizontal scroll bar is about to change, either by the user or programmatically.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.VScrollBarCustomButtonClick"/> event.
        /// </summary>
        public const string cVScrollBarCustomButtonClick = "Occurs when a custom button of the vertical scroll bar is clicked.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.VScrollBarCustomButtonDrawBackground"/> event.
        /// </summary>
        public const string cVScrollBarCustomButtonDrawBackground = "Occurs when the background of a custom button of the vertical scroll bar is redrawn.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.VScrollBarCustomButtonDrawForeground"/> event.
        /// </summary>
        public const string cVScrollBarCustomButtonDrawForeground = "Occurs when the foreground of a custom button of the vertical scroll bar is redrawn.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.VScrollBarCustomButtonMouseDown"/> event.
        /// </summary>
        public const string cVScrollBarCustomButtonMouseDown = "Occurs when the mouse pointer is over a custom button of the vertical scroll bar and a mouse button is pressed.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.VScrollBarCustomButtonMouseEnter"/> event.
        /// </summary>
        public const string cVScrollBarCustomButtonMouseEnter = "Occurs when the mouse pointer enters a custom button of the vertical scroll bar.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.VScrollBarCustomButtonMouseLeave"/> event.
        /// </summary>
        public const string cVScrollBarCustomButtonMouseLeave = "Occurs when the mouse pointer leaves a custom button of the vertical scroll bar.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.VScrollBarCustomButtonMouseMove"/> event.
        /// </summary>
        public const string cVScrollBarCustomButtonMouseMove = "Occurs when the mouse pointer moves over a custom button of the vertical scroll bar.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.VScrollBarCustomButtonMouseUp"/> event.
        /// </summary>
        public const string cVScrollBarCustomButtonMouseUp = "Occurs when the mouse pointer is over a custom button of the vertical scroll bar and a mouse button is released.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomGroupValue"/> event.
        /// </summary>
        public const string cCustomGroupValue = "Occurs when the grid requires the custom group value of a cell in a column with custom grouping.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.TextBoxKeyDown"/> event.
        /// </summary>
        public const string cTextBoxKeyDown = "Occurs when a key is pressed while editing a text box cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.TextBoxKeyPress"/> event.
        /// </summary>
        public const string cTextBoxKeyPress = "Occurs when a key is pressed while editing a text box cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.TextBoxKeyUp"/> event.
        /// </summary>
        public const string cTextBoxKeyUp = "Occurs when a key is released while editing a text box cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.TextBoxTextChanged"/> event.
        /// </summary>
        public const string cTextBoxTextChanged = "Occurs when the value of the text box in a text cell has been changed.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.TextBoxFilterKey"/> event.
        /// </summary>
        public const string cTextBoxFilterKey = "Occurs before a key char is processed by the text box in a text cell. Allows you to filter the input chars.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CellEllipsisButtonClick"/> event.
        /// </summary>
        public const string cCellEllipsisButtonClick = "Occurs when the ellipsis button in a cell is clicked.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomDrawRowHdrBackground"/> event.
        /// </summary>
        public const string cCustomDrawRowHdrBackground = "Occurs when the background of a row header is redrawn.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomDrawRowHdrForeground"/> event.
        /// </summary>
        public const string cCustomDrawRowHdrForeground = "Occurs when the foreground of a row header is redrawn.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomDrawRowHdrGetWidth"/> event.
        /// </summary>
        public const string cCustomDrawRowHdrGetWidth = "Occurs when the grid requires the width necessary to display all the contents of a custom draw row header entirely (occurs while row header width adjusting).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomDrawRowHdrGetHeight"/> event.
        /// </summary>
        public const string cCustomDrawRowHdrGetHeight = "Occurs when the grid requires the height necessary to display all the contents of a custom draw row header entirely (occurs while row height adjusting).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.StartDragCell"/> event.
        /// </summary>
        public const string cStartDragCell = "Occurs after the user has pressed the left or right mouse button over a cell and moved the mouse pointer more than 4 pixels in any direction. Use this event to start drag-and-drop operations.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowHdrClick"/> event.
        /// </summary>
        public const string cRowHdrClick = "Occurs when a row header is clicked.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowHdrDoubleClick"/> event.
        /// </summary>
        public const string cRowHdrDoubleClick = "Occurs when a row header is double-clicked.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowHdrMouseDown"/> event.
        /// </summary>
        public const string cRowHdrMouseDown = "Occurs when the mouse pointer is over a row header and a mouse button is pressed.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowHdrMouseEnter"/> event.
        /// </summary>
        public const string cRowHdrMouseEnter = "Occurs when the mouse pointer enters a row header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowHdrMouseLeave"/> event.
        /// </summary>
        public const string cRowHdrMouseLeave = "Occurs when the mouse pointer leaves a row header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowHdrMouseMove"/> event.
        /// </summary>
        public const string cRowHdrMouseMove = "Occurs when the mouse pointer moves over a row header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowHdrMouseUp"/> event.
        /// </summary>
        public const string cRowHdrMouseUp = "Occurs when the mouse pointer is over a row header and a mouse button is released.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RequestRowResize"/> event.
        /// </summary>
        public const string cRequestRowResize = "Occurs when the mouse pointer is near a row edge. This event allows you to prohibit resizing separate rows as well as set their minimal and maximal heights.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowHeightChanging"/> event.
        /// </summary>
        public const string cRowHeightChanging = "Occurs while the user resizes a row.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowHeightEndChange"/> event.
        /// </summary>
        public const string cRowHeightEndChange = "Occurs when the user has finished resizing a row.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowHeightStartChange"/> event.
        /// </summary>
        public const string cRowHeightStartChange = "Occurs when the user starts resizing a row.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowDividerDoubleClick"/> event.
        /// </summary>
        public const string cRowDividerDoubleClick = "Occurs when the divider of a row is double-clicked. The default action is adjusting of the rows's width.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowHdrDynamicBackColor"/> event.
        /// </summary>
        public const string cRowHdrDynamicBackColor = "Occurs when the grid determines the background color of a row header while drawing. Allows you to adjust the background color dynamically.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RequestSearchAsTypeMatchRule"/> event.
        /// </summary>
        public const string cRequestSearchAsTypeMatchRule = "Occurs before iGrid starts searching as typing and allows you to dynamically specify the match rule for a column.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.SearchAsTypeCustomCompare"/> event.
        /// </summary>
        public const string cSearchAsTypeCustomCompare = "Occurs when searching as typing by a custom criterion and allows you to specify whether a cell matches the search criterion.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.DropDownListSearchAsTypeCustomCompare"/> event.
        /// </summary>
        public const string cDropDownListSearchAsTypeCustomCompare = "Occurs when searching as typing by a custom criterion and allows you to specify whether an item matches the search criterion.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.SearchAsTypeRowSetChanged"/> event.
        /// </summary>
        public const string cSearchAsTypeRowSetChanged = "Occurs when the set of visible rows has changed when searching as typing.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RequestAutoCompleteControl"/> event.
        /// </summary>
        public const string cRequestAutoCompleteControl = "Occurs when the grid requests an auto-complete control for a cell. This event allows you to dynamically attach an auto-complete control to the cell.";


        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RequestCellToolTipText"/> event.
        /// </summary>
        public const string cRequestCellToolTipText = "Occurs when the mouse pointer enters a cell, and iGrid is determining whether a tool tip should be displayed for this cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RequestColHdrToolTipText"/> event.
        /// </summary>
        public const string cRequestColHdrToolTipText = "Occurs when the mouse pointer enters a column header, and iGrid is determining whether a tool tip should be displayed for this column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RequestCellElemControlToolTipText"/> event.
        /// </summary>
        public const string cRequestCellElemControlToolTipText = "Occurs when the mouse pointer enters an elementary control (such as combo btton) in a cell, and iGrid is determining whether a tool tip should be displayed for it.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RequestColHdrElemControlToolTipText"/> event.
        /// </summary>
        public const string cRequestColHdrElemControlToolTipText = "Occurs when the mouse pointer enters a control (such as combo btton) in a column header, and iGrid is determining whether a tool tip should be displayed for it.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RequestFooterCellToolTipText"/> event.
        /// </summary>
        public const string cRequestFooterCellToolTipText = "Occurs when the mouse pointer enters a footer cell, and iGrid is determining whether a tool tip should be displayed for this cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CellDynamicContents"/> event.
        /// </summary>
        public const string cCellDynamicContents = "Occurs when iGrid needs to get the text and image which are displayed in a cell. Use this event to dynamically specify them.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CellDynamicFormatting"/> event.
        /// </summary>
        public const string cCellDynamicFormatting = "Occurs when the grid determines the background and foreground colors and the font of a cell while drawing. Allows you to adjust the colors and font dynamically.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColOrderChanged"/> event.
        /// </summary>
        public const string cColOrderChanged = "Occurs just after a set of columns has changed their visible order.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.TextBoxMouseHover"/> event.
        /// </summary>
        public const string cTextBoxMouseHover = "Occurs when the mouse pointer rests on the text box used to edit text cells.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.TextBoxMouseLeave"/> event.
        /// </summary>
        public const string cTextBoxMouseLeave = "Occurs when the mouse pointer leaves the text box used to edit text cells.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.TextBoxMouseEnter"/> event.
        /// </summary>
        public const string cTextBoxMouseEnter = "Occurs when the mouse pointer enters the text box used to edit text cells.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.TextBoxMouseDoubleClick"/> event.
        /// </summary>
        public const string cTextBoxMouseDoubleClick = "Occurs when the text box used to edit text cells is double-clicked.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.TextBoxMouseClick"/> event.
        /// </summary>
        public const string cTextBoxMouseClick = "Occurs when the text box used to edit text cells is clicked by the mouse.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.TextBoxMouseMove"/> event.
        /// </summary>
        public const string cTextBoxMouseMove = "Occurs when the mouse pointer is moved over the text box used to edit text cells.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.TextBoxMouseUp"/> event.
        /// </summary>
        public const string cTextBoxMouseUp = "Occurs when the mouse pointer is over the text box used to edit text cells and a mouse button is released.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.TextBoxMouseDown"/> event.
        /// </summary>
        public const string cTextBoxMouseDown = "Occurs when the mouse pointer is over the text box used to edit text cells and a mouse button is pressed.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomDrawLevelIndentPart"/> event.
        /// </summary>
        public const string cCustomDrawLevelIndentPart = "Occurs when the grid is drawing level indents and allows you to customize the level indent parts.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomDrawBackground"/> event.
        /// </summary>
        public const string cCustomDrawBackground = "Occurs when the grid is drawing its background.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.PostPaint"/> event.
        /// </summary>
        public const string cPostPaint = "Occurs when the grid finished all drawing operations.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.AdjustTreeButtonLocation"/> event.
        /// </summary>
        public const string cAdjustTreeButtonLocation = "Occurs when the grid is determining a tree button's Y-coordinate. Allows you to customize the Y-coordinate.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.DropDownListGetItemByTextCustomCompare"/> event.
        /// </summary>
        public const string cDropDownListGetItemByTextCustomCompare = "Occurs when the grid tries to find a drop-down item by the entered text.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColHdrComboBeforeCommit"/> event.
        /// </summary>
        public const string cColHdrComboBeforeCommit = "Occurs when the user tries to select an item in the drop-down list attached to the column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColHdrComboAfterCommit"/> event.
        /// </summary>
        public const string cColHdrComboAfterCommit = "Occurs when the user has selected an item in the drop-down list attached to the column header.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColHdrComboCancel"/> event.
        /// </summary>
        public const string cColHdrComboCancel = "Occurs when the user has cancelled the selection of an item in the drop-down list attached to the column header.";

        #endregion

        #region EvteRio.Windows.iGridLib.iGrid properties

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.AdjustScrollBarValuesRedrawOff"/> property.
        /// </summary>
        public const string cAdjustScrollBarValuesRedrawOff = "Specifies whether to change the scroll bar values even if iGrid updates are turned off.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.Appearance"/> property.
        /// </summary>
        public const string cAppearance = "The style of the controls in the cells (the combo buttons and check boxes).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.AutoResizeCols"/> property.
        /// </summary>
        public const string cAutoResizeCols = "Determines whether to keep the width of all the columns equal to the width of the grid's client area.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.AutoWidthColMode"/> property.
        /// </summary>
        public const string cAutoWidthColMode = "Determines whether to take into account the header and/or cells of the column when adjusting its width.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.BackColorEvenRows"/> property.
        /// </summary>
        public const string cBackColorEvenRows = "The background color of the cells in the even rows.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.BackColorOddRows"/> property.
        /// </summary>
        public const string cBackColorOddRows = "The background color of the cells in the odd rows.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.BorderColor"/> property.
        /// </summary>
        public const string cBorderColor = "The color of the Flat and Standard border.";

        /// <summary>
        /// Exposes the description of <see cref="BorderStyle"/> property.
        /// </summary>
        public const string cBorderStyle = "The style of the border.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.BorderWidth"/> property.
        /// </summary>
        public const string cBorderWidth = "The width of the Flat border.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CalculateTotals"/> property.
        /// </summary>
        public const string cCalculateTotals = "Determines whether totals are recalculated on appropriate events";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CellCtrlBackColor"/> property.
        /// </summary>
        public const string cCellCtrlBackColor = "The background color of the controls in the cells (combo buttons and check boxes).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CellCtrlForeColor"/> property.
        /// </summary>
        public const string cCellCtrlForeColor = "The foreground color of the controls in the cells (combo button arrows, check box ticks).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.Cols"/> property.
        /// </summary>
        public const string cCols = "The collection of the columns.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CurCellBackColor"/> property.
        /// </summary>
        public const string cCurCellBackColor = "The background color of the current cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CurCellForeColor"/> property.
        /// </summary>
        public const string cCurCellForeColor = "The color of the text in the current cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CurCellBackColorNoFocus"/> property.
        /// </summary>
        public const string cCurCellBackColorNoFocus = "The background color of the current cell when the grid does not have focus.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CurCellForeColorNoFocus"/> property.
        /// </summary>
        public const string cCurCellForeColorNoFocus = "The color of the text in the current cell when the grid does not have focus.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.DefaultAutoGroupRow"/> property.
        /// </summary>
        public const string cDefaultAutoGroupRow = "The default parameters of the automatically created group rows.";

        /// <summary>
        /// Exposes the description of <see cref="DefaultAutoGroupRowHeight"/> property.
        /// </summary>
        public const string cDefaultAutoGroupRowHeight = "The default height of the automatically created group rows. Ignored if DefaultRowHeightAutoSet is True.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.DefaultAutoGroupRowExpanded"/> property.
        /// </summary>
        public const string cDefaultAutoGroupRowExpanded = "Determines whether the automatically created group rows are expanded by default.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.DefaultAutoGroupRowTreeButton"/> property.
        /// </summary>
        public const string cDefaultAutoGroupRowTreeButton = "The default state of the tree button of the automatically created group rows.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.DefaultCol"/> property.
        /// </summary>
        public const string cDefaultCol = "The default parameters of the columns.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.DefaultRow"/> property.
        /// </summary>
        public const string cDefaultRow = "The default parameters of the rows.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.DefaultRowHeightAutoSet"/> property.
        /// </summary>
        public const string cDefaultRowHeightAutoSet = "Determines whether DefaultRow.Height and DefaultRow.NormalCellHeight are rewritten with optimal values to display 1 line of cell text after initialization in ISupportInitialize.EndInit().";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.FocusRect"/> property.
        /// </summary>
        public const string cFocusRect = "Determines whether to display the focus rectangle.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.FocusRectColor1"/> property.
        /// </summary>
        public const string cFocusRectColor1 = "The first color of the focus rectangle.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.FocusRectColor2"/> property.
        /// </summary>
        public const string cFocusRectColor2 = "The second color of the focus rectangle.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ForeColorDisabled"/> property.
        /// </summary>
        public const string cForeColorDisabled = "The color of the text displayed in the disabled cells.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.FrozenArea"/> property.
        /// </summary>
        public const string cFrozenArea = "The set of properties which allow you to set up the frozen rows and columns.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.FrozenAreaRowCount"/> property.
        /// </summary>
        public const string cFrozenAreaRowCount = "The count of the non-scrollable rows.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.FrozenAreaColCount"/> property.
        /// </summary>
        public const string cFrozenAreaColCount = "The count of the non-scrollable columns.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.FrozenAreaRowsEdge"/> property.
        /// </summary>
        public const string cFrozenAreaRowsEdge = "The style of the grid line which separates the frozen rows from non-frozen.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.FrozenAreaColsEdge"/> property.
        /// </summary>
        public const string cFrozenAreaColsEdge = "The style of the grid line which separates the frozen columns from non-frozen.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.FrozenAreaSortFrozenRows"/> property.
        /// </summary>
        public const string cFrozenAreaSortFrozenRows = "Determines whether to sort the frozen rows.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGPenStyle.Color"/> property.
        /// </summary>
        public const string cPenStyleColor = "The color of the grid line.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGPenStyle.Width"/> property.
        /// </summary>
        public const string cPenStyleWidth = "The width of the grid line.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGPenStyle.DashStyle"/> property.
        /// </summary>
        public const string cPenStyleDashStyle = "The dash style of the grid line.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.GroupRowLevelStyles"/> property.
        /// </summary>
        public const string cGroupRowLevelStyles = "Determines the array of styles used for the automatically created group rows.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.Footer"/> property.
        /// </summary>
        public const string cFooter = "The set of properties which allow you to set up the footer.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGFooter.AutoHeightEvents"/> property.
        /// </summary>
        public const string cFooterAutoHeightEvents = "Determines when footer row heights are adjusted automatically.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGFooter.BackColor"/> property.
        /// </summary>
        public const string cFooterBackColor = "The background color of the footer.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGFooter.ForeColor"/> property.
        /// </summary>
        public const string cFooterForeColor = "The color of the text displayed in the footer.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGFooter.Font"/> property.
        /// </summary>
        public const string cFooterFont = "The font used to display the text in the footer.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGFooter.Height"/> property.
        /// </summary>
        public const string cFooterHeight = "The height of visible footer rows (if auto-height events are not used).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGFooter.ImageList"/> property.
        /// </summary>
        public const string cFooterImageList = "Images to display in the footer.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGFooter.SeparatingLine"/> property.
        /// </summary>
        public const string cFooterSeparatingLine = "The style of the grid line that separates the footer from the cells.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGFooter.Visible"/> property.
        /// </summary>
        public const string cFooterVisible = "Determines whether the footer is visible or not.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.SelCellsBackColor"/> property.
        /// </summary>
        public const string cSelCellsBackColor = "The background color of the selected cells when the grid has focus.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.SelCellsBackColorNoFocus"/> property.
        /// </summary>
        public const string cSelCellsBackColorNoFocus = "The background color of the selected cells when the grid does not have focus.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.SelCellsForeColor"/> property.
        /// </summary>
        public const string cSelCellsForeColor = "The color of the text in the selected cells when the grid has focus.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.SelCellsForeColorNoFocus"/> property.
        /// </summary>
        public const string cSelCellsForeColorNoFocus = "The color of the text in the selected cells when the grid does not have focus.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.SelRowsBackColor"/> property.
        /// </summary>
        public const string cSelRowsBackColor = "The background color of the selected rows when the grid has focus.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.SelRowsBackColorNoFocus"/> property.
        /// </summary>
        public const string cSelRowsBackColorNoFocus = "The background color of the selected rows when the grid does not have focus.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.SelRowsForeColor"/> property.
        /// </summary>
        public const string cSelRowsForeColor = "The color of the text in the selected rows when the grid has focus.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.SelRowsForeColorNoFocus"/> property.
        /// </summary>
        public const string cSelRowsForeColorNoFocus = "The color of the text in the selected rows when the grid does not have focus.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.HighlightSelCells"/> property.
        /// </summary>
        public const string cHighlightSelCells = "Determines whether the selected cells should be highlighted.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.HighlightSelCellItems"/> property.
        /// </summary>
        public const string cHighlightSelCellItems = "Determines whether the images and controls in the selected cells should be highlighted.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.HScrollBar"/> property.
        /// </summary>
        public const string cHScrollBar = "The set of the properties which allow you to set up the horizontal scroll bar.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ScrollBarEnabled"/> property.
        /// </summary>
        public const string cScrollBarEnabled = "Determines whether the scroll bar is enabled when the cells does not room the client area.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGScrollBar.SmallChange"/> property.
        /// </summary>
        public const string cScrollBarSmallChange = "A value to be added to or subtracted from the Value property when the scroll box is moved a small distance.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ScrollBarCustomButtons"/> property.
        /// </summary>
        public const string cScrollBarCustomButtons = "The collection of the additional scroll bar buttons.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGScrollBar.Visibility"/> property.
        /// </summary>
        public const string cScrollBarVisibility = "Determines whether the scroll bar is visible always, when necessary or never.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ImageList"/> property.
        /// </summary>
        public const string cImageList = "The images to display in the cells.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.PageCapacity"/> property.
        /// </summary>
        public const string cPageCapacity = "The capacity of the cell pages.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.PasswordChar"/> property.
        /// </summary>
        public const string cPasswordChar = "Gets or sets the custom character used to mask characters of a password.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.EnsureVisibleAutoHScroll"/> property.
        /// </summary>
        public const string cEnsureVisibleAutoHScroll = "Specifies whether to scroll the grid automatically in the horizontal direction to fully display the current cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.EnsureVisibleAutoVScroll"/> property.
        /// </summary>
        public const string cEnsureVisibleAutoVScroll = "Specifies whether to scroll the grid automatically in the vertical direction to fully display the current cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.MarginAfterLastCol"/> property.
        /// </summary>
        public const string cMarginAfterLastCol = "Specifies the size of empty space after the last column.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.MarginAfterLastRow"/> property.
        /// </summary>
        public const string cMarginAfterLastRow = "Specifies the size of empty space after the last row.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CreateRowCellStyleDynamically"/> property.
        /// </summary>
        public const string cCreateRowCellStyleDynamically = "Determines whether iGrid automatically creates the row's cell style object if it was not set.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.PressedMouseMoveMode"/> property.
        /// </summary>
        public const string cPressedMouseMoveMode = "Determines the grid's behavior when the user moves the mouse pointer and the left mouse button is pressed.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ProcessTab"/> property.
        /// </summary>
        public const string cProcessTab = "Determines whether the grid should process the Tab key.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ProcessEnter"/> property.
        /// </summary>
        public const string cProcessEnter = "Determines whether the grid should process the Enter key and start editing when it is pressed.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ReadOnly"/> property.
        /// </summary>
        public const string cReadOnly = "Determines whether the cells can be edited.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowMode"/> property.
        /// </summary>
        public const string cRowMode = "Determines whether to select by row or by cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowModeHasCurCell"/> property.
        /// </summary>
        public const string cRowModeHasCurCell = "Determines whether to highlight the current cell in row mode.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.Rows"/> property.
        /// </summary>
        public const string cRows = "The collection of the rows.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowTextCol"/> property.
        /// </summary>
        public const string cRowTextCol = "The parameters of the row text column. The cells of this column are displayed in the group rows and under the normal cells in the normal rows.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowTextEndColFar"/> property.
        /// </summary>
        public const string cRowTextEndColFar = "Specifies the column the row text cell ends at. Its value specifies how many columns should be omitted from the right (or left in right-to-left mode).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowTextStartColNear"/> property.
        /// </summary>
        public const string cRowTextStartColNear = "Specifies the column the row text cell starts at. Its value specifies how many columns should be omitted from the left (or right in right-to-left mode).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowTextVisible"/> property.
        /// </summary>
        public const string cRowTextVisible = "Determines whether the row text cells are visible. The row text cells can be visible only in row mode.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ScrollBarSettings"/> property.
        /// </summary>
        public const string cScrollBarSettings = "The common parameters for the both vertical and horizontal scroll bars.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGScrollBarSettings.Opacity"/> property.
        /// </summary>
        public const string cScrollBarSettingsOpacity = "Determines how opaque or transparent the scroll bars are. 0% are transparent, 100% are opaque.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGScrollBarSettings.BackColor"/> property.
        /// </summary>
        public const string cScrollBarSettingsBackColor = "The background color of the scroll bars.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGScrollBarSettings.ForeColor"/> property.
        /// </summary>
        public const string cScrollBarSettingsForeColor = "The color of the scroll bar arrows.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGScrollBarSettings.UseXPStyles"/> property.
        /// </summary>
        public const string cScrollBarSettingsUseXPStyles = "Determines whether to use the WindowsXP visual styles if they are available to display the scroll bars.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGScrollBarSettings.Appearance"/> property.
        /// </summary>
        public const string cScrollBarSettingsAppearance = "The style of the scroll bars (3D or Flat).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGScrollBarSettings.ImageList"/> property.
        /// </summary>
        public const string cScrollBarSettingsImageList = "The images displayed in the scroll bars' custom buttons.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ScrollGroupRows"/> property.
        /// </summary>
        public const string cScrollGroupRows = "Determines whether to scroll the group rows horizontally.";


        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.SelectInvisibleCells"/> property.
        /// </summary>
        public const string cSelectInvisibleCells = "Determines whether to select the invisible cells when selecting multiple cells (using a combination with the Shift key or mouse pressed move).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.SelectionMode"/> property.
        /// </summary>
        public const string cSelectionMode = "The method in which cells are selected in the grid.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ShowControlsInAllCells"/> property.
        /// </summary>
        public const string cShowControlsInAllCells = "Determines whether the combo button is displayed only in the current cell or in all the cells with the Combo style.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.SortByLevels"/> property.
        /// </summary>
        public const string cSortByLevels = "Determines whether to take into account row levels when sorting.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.StaySorted"/> property.
        /// </summary>
        public const string cStaySorted = "Determines whether a row changes its index according to the SortObject when the Value or other meaningful property of a cell in this row is changed.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.UniqueKeys"/> property.
        /// </summary>
        public const string cUniqueKeys = "Determines whether to check the uniqueness of the row and column keys";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.UseXPStyles"/> property.
        /// </summary>
        public const string cUseXPStyles = "Determines whether to use the Windows visual styles if they are available to dispalay the controls in the cells (the combo buttons and check boxes).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.VScrollBar"/> property.
        /// </summary>
        public const string cVScrollBar = "The set of the properties which allow you to set up the vertical scroll bar.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.PrefixGroupValues"/> property.
        /// </summary>
        public const string cPrefixGroupValues = "Determines whether to include a column name in the text of the automatically created group rows if possible.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.SilentValidation"/> property.
        /// </summary>
        public const string cSilentValidation = "Determines whether to display a standard error message for a text box cell while converting an entered text to the cell's value.";
        #endregion

        #region EvteRio.Windows.iGridLib.iGCell methods

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.Value"/> property.
        /// </summary>
        public const string cCellValue = "The value used to display the cell's text.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.ImageIndex"/> method.
        /// </summary>
        public const string cCellImageIndex = "The index of the image displayed in the cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.Style"/> property.
        /// </summary>
        public const string cCellStyle = "A style object determining the appearance and behavior of the cell.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.SpanCols"/> method.
        /// </summary>
        public const string cCellSpanCols = "Gets or sets the number of columns to span.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGCell.SpanRows"/> method.
        /// </summary>
        public const string cCellSpanRows = "Gets or sets the number of rows to span.";
        #endregion

        #region EvteRio.Windows.iGridLib.iGRow methods

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRow.RowTextCell"/> indexer.
        /// </summary>
        public const string cRowTextCell = "The row text cell of the row. The row text cells are displayed in the group rows and under the normal cells in the normal rows.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRow.this[]"/> indexer.
        /// </summary>
        public const string cCellX = "The {0} cell in the row.";
        #endregion

        #region EvteRio.Windows.iGridLib.iGrid enums

        #region EvteRio.Windows.iGridLib - iGHotTrackFlags

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGHotTrackFlags.HotTracking"/> value.
        /// </summary>
        public const string cHotTracking = "Determines whether the cells, column headers, and scroll bar elements indicate hot state.";
        #endregion
        #endregion

        #region EvteRio.Windows.iGridLib.iGridLib

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGridLib.LayoutFlags"/> property.
        /// </summary>
        public const string cLayoutFlags = "A value indicating what information to save and restore using the LayoutString property.";

        #endregion

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.SingleClickEdit"/> property.
        /// </summary>
        public const string cSingleClickEdit = "Determines whether the single mouse click starts editing a not current cell. If False, only the current cell can be edited with the single mouse click; otherwise, the single click on any of the cells starts its editing.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.EllipsisButtonGlyph"/> property.
        /// </summary>
        public const string cEllipsisButtonGlyph = "Determines the image to be drawn on the ellipsis buttons. If not specified an ellipsis will be drawn.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.StartDragCellDelta"/> property.
        /// </summary>
        public const string cStartDragCellDelta = "Determines the distance the mouse pointer should be moved to start the drag-and-drop operation.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.AutoHeightRowMode"/> property.
        /// </summary>
        public const string cAutoHeightRowMode = "Determines whether to take into account the row header and/or cells of a row when adjusting its height.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.RowSelectionInCellMode"/> property.
        /// </summary>
        public const string cRowSelectionInCellMode = "Determines whether and how rows can be selected in cell mode.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.SearchAsTypeMode"/> property.
        /// </summary>
        public const string cSearchAsTypeMode = "Determines the search-as-type behavior.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGSearchAsType.MatchRule"/> property.
        /// </summary>
        public const string cSearchAsTypeMatchRule = "Indicates how to determine whether a cell text matches the search string when searching as typing.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGSearchAsType.SearchCol"/> property.
        /// </summary>
        public const string cSearchAsTypeSearchCol = "Determines the column to search by when searching as typing.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGSearchAsType.StartFromCurRow"/> property.
        /// </summary>
        public const string cSearchAsTypeStartFromCurRow = "Determines whether to start searching from the current row or from the first row when searching as typing.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.SearchAsType"/> property.
        /// </summary>
        public const string cSearchAsType = "Determines the search as type behavior of the grid.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGSearchAsType.DisplayKeyboardHint"/> property.
        /// </summary>
        public const string cSearchAsTypeDisplayKeyboardHint = "Determines whether to show keyboard hint (next/previous key combinations) when searching as typing.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGSearchAsType.DisplaySearchText"/> property.
        /// </summary>
        public const string cSearchAsTypeDisplaySearchText = "Determines whether to show search text when searching as typing.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.DropDownMode"/> property.
        /// </summary>
        public const string cDropDownListDropDownMode = "Determines the search-as-type behavior when the list is shown as a drop-down control.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.AutoCompleteMode"/> property.
        /// </summary>
        public const string cDropDownListAutoCompleteMode = "Determines the search-as-type behavior when the list is shown as an auto-complete control.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.MatchRule"/> property.
        /// </summary>
        public const string cDropDownListMatchRule = "Indicates how to determine whether a drop-down item matches the search criterion when searching as typing.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.SearchAsType"/> property.
        /// </summary>
        public const string cDropDownListSearchAsType = "Determines the search as type behavior of the drop-down list.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.DisplaySearchTextIfNeeded"/> property.
        /// </summary>
        public const string cDropDownListDisplaySearchTextIfNeeded = "Determines whether to display the search text when searching as typing if needed.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.DisplayKeyboardHintIfNeeded"/> property.
        /// </summary>
        public const string cDropDownListDisplayKeyboardHintIfNeeded = "Determines whether to display the keyboard hint when searching as typing if needed.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.UIStrings"/> property.
        /// </summary>
        public const string cUIStrings = "Allows you to specify standard strings used in iGrid user interface.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGUIStrings.SearchWindowLabelNext"/> property.
        /// </summary>
        public const string cLocalStringsSearchWindowLabelNext = "The text which labels the next key combination in the search window (which appears while searching as typing).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGUIStrings.SearchWindowLabelPrev"/> property.
        /// </summary>
        public const string cLocalStringsSearchWindowLabelPrev = "The text which labels the previous key combination in the search window (which appears while searching as typing).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGSearchAsType.LoopSearch"/> property.
        /// </summary>
        public const string cSearchAsTypeLoopSearch = "Indicates whether searching should be started from the beginning of the grid when no elements after the current row match the search criteria.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ColorizeRowLevelIndent"/> property.
        /// </summary>
        public const string cColorizeRowLevelIndent = "Determines whether to fill the level area of a row with the row style’s background color and the selection background color (if it is selected).";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.TreeCol"/> property.
        /// </summary>
        public const string cTreeCol = "The column which the tree buttons and branches are displayed in.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGTreeLines.Visible"/> property.
        /// </summary>
        public const string cTreeLinesVisible = "Determines whether to draw the tree lines.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGTreeLines.Color"/> property.
        /// </summary>
        public const string cTreeLinesColor = "Determines the color of the tree lines.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGTreeLines.ShowRootLines"/> property.
        /// </summary>
        public const string cTreeLinesShowRootLines = "Determines whether lines are drawn between the tree nodes that are at the root.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColPattern.StretchComboButton"/> property.
        /// </summary>
        public const string cStretchComboButton = "Determines whether to stretch the combo button to the cell height.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.CustomControlPaint"/> property.
        /// </summary>
        public const string cCustomControlPaint = "The object which implements custom drawing of grid controls.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGTreeLines.DashStyle"/> property.
        /// </summary>
        public const string cTreeLinesDashStyle = "Determines the dash style of the tree lines.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.LevelIndentOverride"/> property.
        /// </summary>
        public const string cLevelIndentOverride = "The custom width of the area occupied by the level indent. Clear the property value to calculate the level indent width automatically.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGRow.TreeButtonIndent"/> property.
        /// </summary>
        public const string cTreeButtonIndent = "The indent around tree button.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGColPattern.ShowWhenGrouped"/> property.
        /// </summary>
        public const string cColPatternShowWhenGrouped = "Determines whether to show the column when it is grouped.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.ACLSelFirstWhenFilter"/> property.
        /// </summary>
        public const string cDropDownListACLSelFirstWhenFilter = "Determines whether to select the first item in auto-complete list in filter mode.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.AutoSubstitution"/> property.
        /// </summary>
        public const string cDropDownListAutoSubstitution = "Determines whether to automatically substitute the entered text with the corresponding value from the drop-down list.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGDropDownList.AutoSubstitutionCustomCompare"/> property.
        /// </summary>
        public const string cDropDownListAutoSubstitutionCustomCompare = "Determines whether to use custom comparison when automatically substituting the entered text with the corresponding value from the drop-down list.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.TextRenderingHint"/> property.
        /// </summary>
        public const string cTextRenderingHint = "Gets or sets the rendering mode for all texts displayed in iGrid.";

        /// <summary>
        /// Exposes the description of <see cref="iGrid.iGrid.ElemControlBaseSizeOverride"/> property.
        /// </summary>
        public const string cElemControlBaseSizeOverride = "The custom base value to calculate sizes of cell and column header elementary controls. Clear the property value to calculate the base size value automatically.";
    }
}
