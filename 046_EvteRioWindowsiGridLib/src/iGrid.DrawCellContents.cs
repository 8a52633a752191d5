using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Imaging;
using System.Windows.Forms.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms.Layout;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid : Control, ISupportInitialize
	{

		/// <summary>
		/// Draws iGrid cell contents -- its image, text, check box, buttons. Does not do any system focusing tricks.
		/// </summary>
		/// <remarks>
		/// This method can not draw an in-place editing control. If the cell is in edit mode, no text will be drawn.
		/// You will have to call iGCell.Editing member method to get the cell editing control instance and - when necessary - draw it yourself afterwards.
		/// </remarks>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "The method is unavoidably large."), SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "The method is unavoidably large.")]
		private void DrawUniCellContents(iGGridSection gridSection, Graphics g, IiGControlPaint cellCtrlsControlPaint, int rowIndex, int colIndex, int contentsX, int contentsY, int contentsWidth, int contentsHeight, bool drawBackground, int backgroundX, int backgroundY, int backgroundWidth, int backgroundHeight, object cellDataValue, object cellDataAuxValue, int cellDataImageIndex, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, bool isCurCell, bool isCurRow, bool drawCellAsCurrent, bool drawCellAsSelected, bool drawCellAsRowSelected, iGControlState cellState, bool isReadOnly, bool singleClickEdit, bool drawAsFocused, iGRowType rowType, iGTreeButtonState treeButtonState, bool isTreeButtonExpanded, Size fullTreeButtonSize, int treeButtonAreaWidth, iGTreeBranchState treeBranchState, Pen customTreeLinesPen, bool drawComboButton, bool drawEllipsisButton, bool plainCheckBox, Color cellBackColor, Color cellForeColor, Font cellFont, IiGControlPaint headerControlPaint, iGSortOrder headerSortOrder, int headerSortIndex, bool headerForceDrawSortInfo, bool headerPlainSortInfo, bool drawXButton) {

			// With an empty background rectangle nothing is clipped or drawn, and the focus frame
			// is not drawn either.
			if (backgroundWidth <= 0 || backgroundHeight <= 0)
				return;

			// 1) Clip the background part as requested

			Region oldGdiPlusClip;
			IntPtr oldGdiRgn;
			bool oldGdiRgnIsValid;

			// This region only receives a copy of the current GDI clip. It is deleted at the end
			// whatever GetClipRgn reported.
			oldGdiRgn = iGNativeMethods.CreateRectRgn(0, 0, 0, 0);
			// Reading Graphics.Clip returns a separate Region object, which is disposed after it
			// has been restored.
			oldGdiPlusClip = g.Clip;
			SetClipRectGdiPlus(g, backgroundX, backgroundY, backgroundWidth, backgroundHeight);
			{
				IntPtr hdc = g.GetHdc();
				// GetClipRgn returns 1 only when the device context had a clip region. Otherwise
				// the flag stays false, so that restoring removes the clip instead of applying the
				// empty placeholder region.
				oldGdiRgnIsValid = (iGNativeMethods.GetClipRgn(hdc, oldGdiRgn) == 1);
				SetClipRectGdi(hdc, backgroundX, backgroundY, backgroundWidth, backgroundHeight);
				// The HDC has to be released before any further GDI+ call on g; GDI+ drawing is
				// not allowed while it is held.
				g.ReleaseHdc(hdc);
			}

			// 2) Take care of background

			// Prepare a few frequently used values first


			bool rtl = RightToLeft == RightToLeft.Yes;


			// Each highlight colour comes in a focused and an unfocused variant, so an unfocused
			// grid paints its selection differently.
			Color selRowsBackColor = GetSelRowsBackColor(drawAsFocused);
			Color selCellsBackColor = drawAsFocused ? fSelCellsBackColor : fSelCellsBackColorNoFocus;
			Color curCellBackColor = drawAsFocused ? fCurCellBackColor : fCurCellBackColorNoFocus;

			// See which draw type we are dealing with...

			iGCellDrawType drawType;
			iGCellDrawTypeFlags drawTypeFlags;
			if (gridSection != iGGridSection.Footer) {
				drawType = GetPropFromStyles_DrawType(cellStyle, rowStyle, colStyle);
				drawTypeFlags = GetPropFromStyles_DrawTypeFlags(cellStyle, rowStyle, colStyle);
			} else {


				// Footer cells are always drawn as plain text



				drawType = iGCellDrawType.Text;
				// Because footer flags are None, the footer never gets a password mask, an
				// ellipsis button or the combo-button flags.
				drawTypeFlags = iGCellDrawTypeFlags.None;
			}

			iGCellDrawFlags flags = GetPropFromStyles_DrawFlags(cellStyle, rowStyle, colStyle);

			IiGDropDownControl dropDownControl = GetPropFromStyles_DropDownControl(cellStyle, rowStyle, colStyle);


			iGCustomDrawFlags customFlags = GetPropFromStyles_CustomDrawFlags(cellStyle, rowStyle, colStyle);


			// Retrieve Contents first, we may need it
			iGCellContents cellContents = new iGCellContents();
			// With custom foreground painting the host draws the contents, so they are not fetched
			// and cellContents stays default. The sort info width measurement below then runs on
			// that default value.
			if ((customFlags & iGCustomDrawFlags.Foreground) == 0)
				cellContents = GetUniCellContentsInternal(gridSection, rowIndex, colIndex, cellDataValue, cellDataAuxValue, cellDataImageIndex, cellStyle, rowStyle, colStyle, drawType, drawTypeFlags, flags, dropDownControl);

			// Take care of this cell background, if it's required
			if (drawBackground) {

				if ((customFlags & iGCustomDrawFlags.Background) != 0) {

					// The application takes over the painting

					Rectangle bounds = new Rectangle(backgroundX, backgroundY, backgroundWidth, backgroundHeight);
					switch (gridSection) {
						case iGGridSection.Cells: {
																// colIndex - 1 is passed to the event args; this
																// method's column index is one higher than the index
																// the host sees.
																iGCustomDrawCellEventArgs e = new iGCustomDrawCellEventArgs(rowIndex, colIndex - 1, g, bounds, cellState, drawCellAsSelected, drawCellAsRowSelected);
																OnCustomDrawCellBackground(e);
																break;
															}

						case iGGridSection.Header: {
																iGCustomDrawColHdrEventArgs e = new iGCustomDrawColHdrEventArgs(rowIndex, colIndex - 1, g, bounds, cellState);
																OnCustomDrawColHdrBackground(e);
																break;
															}

						case iGGridSection.Footer: {
																iGCustomDrawFooterCellEventArgs e = new iGCustomDrawFooterCellEventArgs(rowIndex, colIndex - 1, g, bounds);
																OnCustomDrawFooterCellBackground(e);
																break;
															}
					}

				} else {

					// iGrid does the job
					if (!cellBackColor.IsEmpty) {
						using (var brush = new SolidBrush(cellBackColor))
							g.FillRectangle(brush, backgroundX, backgroundY, backgroundWidth, backgroundHeight);
					}

				}

			}

			// 3) Figure out the space actually left for this cell contents.
			//    If there's no left space for this cell contents, then we're done.
			//    If there is some space left, calculate where the actual contents
			//    will be drawn, then apply the buttons and other constraining things
			//    and finally draw the contents into the left space.

			if (contentsWidth > 0 && contentsHeight > 0) {

				// Apply the content indentation

				iGIndent contentIndent = GetPropFromStyles_ContentIndent(cellStyle, rowStyle, colStyle);
				if (rtl)
					contentIndent = iGAligner.RtlTranslateIndent(contentIndent);

				ContentAlignment imageAlign = GetPropFromStyles_ImageAlign(cellStyle, rowStyle, colStyle);

				StringFormat strf = GetUniCellStringFormat(gridSection, rowIndex, colIndex, cellStyle, rowStyle, colStyle);

				// Calculate the remaining content area to draw the cell contents
				Rectangle cellRect = new Rectangle(contentsX, contentsY, contentsWidth, contentsHeight);
				// Indentation can push Width or Height to zero or below. That only stops contents
				// being drawn, because every later step checks for a positive size.
				cellRect.X += contentIndent.fLeft;
				cellRect.Y += contentIndent.fTop;
				cellRect.Width -= contentIndent.fLeft + contentIndent.fRight;
				cellRect.Height -= contentIndent.fTop + contentIndent.fBottom;

				// Draw a check box if required

				bool drawCheckBox = (drawType == iGCellDrawType.Check);

				// Find out if we draw the buttons

				bool drawButtons = ShowButtonsInCell(gridSection, isCurRow, isCurCell, isReadOnly);

				// Take care of the pressed header cell look-up effect
				if (gridSection == iGGridSection.Header && cellState == iGControlState.Pressed) {
					// Nudge the cell contents to simulate the 3D effect
					cellRect.X++;
					// The 1-pixel shift is applied before the buttons and sort info are carved
					// out, so they move with the text.
					cellRect.Y++;
				}

				// Take out the tree button if required

				Rectangle treeButtonRect = Rectangle.Empty;
				bool drawTreeButton = (treeButtonState == iGTreeButtonState.Visible);

				// A Hidden tree button still reserves its area and its tree-line anchor, so
				// sibling rows stay aligned; only Visible paints the button.
				if (treeButtonState == iGTreeButtonState.Hidden || treeButtonState == iGTreeButtonState.Visible) {

					treeButtonRect = GetTreeButtonBounds(contentsX, contentsY, contentsWidth, contentsHeight, rtl);

					if (rtl) {
						// If the cell is narrower than the tree button area, the text width
						// collapses to 0 and the X position is placed just past the button.
						if (treeButtonAreaWidth > cellRect.Width) {
							cellRect.X = treeButtonRect.X + fTreeButtonIndent;
							cellRect.Width = 0;
						} else {
							cellRect.Width -= treeButtonAreaWidth;
						}
					} else {
						if (treeButtonAreaWidth > cellRect.Width) {
							cellRect.X = treeButtonRect.Right + fTreeButtonIndent;
							cellRect.Width = 0;
						} else {
							cellRect.X += treeButtonAreaWidth;
							cellRect.Width -= treeButtonAreaWidth;
						}
					}

				}

				// Take out the X button if required

				Rectangle xButtonRect = Rectangle.Empty;
				// Buttons are carved from the text side in this order: X button, then ellipsis,
				// then combo. The one taken first sits nearest the cell edge. Each takes its width
				// plus a 1-pixel gap, and in RTL X also moves right.
				bool drawXButton_ = ShouldDrawXButton(gridSection, drawXButton);

				if (drawXButton_) {

					xButtonRect = GetCellButtonBounds(cellRect.X, cellRect.Y, cellRect.Width, cellRect.Height, rtl);

					cellRect.Width -= xButtonRect.Width + 1;
					if (rtl)
						cellRect.X += xButtonRect.Width + 1;
				}

				// Take out the ellipsis button if required

				Rectangle ellipsisBtnRect = Rectangle.Empty;
				bool drawEllipsisButton_ = ShouldDrawEllipsisButton(drawTypeFlags) && drawButtons && drawEllipsisButton;

				if (drawEllipsisButton_) {

					ellipsisBtnRect = GetCellButtonBounds(cellRect.X, cellRect.Y, cellRect.Width, cellRect.Height, rtl);

					cellRect.Width -= ellipsisBtnRect.Width + 1;
					if (rtl)
						cellRect.X += ellipsisBtnRect.Width + 1;
				}

				// Take out the combo button if required

				Rectangle comboRect = Rectangle.Empty;
				bool drawComboButton_ = drawButtons && drawComboButton && ShouldDrawComboButton(drawType, drawTypeFlags, dropDownControl);

				if (drawComboButton_) {

					comboRect = GetCellButtonBounds(cellRect.X, cellRect.Y, cellRect.Width, cellRect.Height, rtl);

					cellRect.Width -= comboRect.Width + 1;
					if (rtl)
						cellRect.X += comboRect.Width + 1;
				}

				// Take out the sort info area if required

				SortInfoParams sortInfoParams = default(SortInfoParams);


				// Sort info is placed at the content edge. For example, text width 100 and sort
				// info width 20 with left-aligned content 50 wide gives img_w = min(50, 80) = 50,
				// so the sort info starts at X + 50.
				int overallSortInfoX = 0;


				// should be drawn only when a column is a ColHdr.

				if (gridSection == iGGridSection.Header) {
					sortInfoParams = GetSortInfoParams(g, headerSortIndex, headerControlPaint, cellFont, cellStyle as iGColHdrStyle, colStyle as iGColHdrStyle, headerForceDrawSortInfo, headerPlainSortInfo);
					if (sortInfoParams.WholeSize.Width > 0) {
						// When the sort info does not fit, it takes the whole remaining width,
						// overhangs at the far edge, and no text is drawn.
						if (sortInfoParams.WholeSize.Width >= cellRect.Width) {
							if (!rtl)
								overallSortInfoX = cellRect.Right - sortInfoParams.WholeSize.Width;
							else
								overallSortInfoX = cellRect.X;
							cellRect.Width = 0;
						} else {
							int img_w;

							// Optimize the way cell contents are drawn, when both sort info and cell image/text occur in the cell

							ContentAlignment a = imageAlign;
							StringAlignment hal = GetPropFromStyles_TextHAlign(cellStyle, rowStyle, colStyle);
							// The sort info is pulled up next to the contents only for
							// left-aligned, left-to-right layouts. Any other alignment keeps it at
							// the right edge.
							if ((a == ContentAlignment.TopLeft || a == ContentAlignment.MiddleLeft || a == ContentAlignment.BottomLeft) && hal == StringAlignment.Near && (strf.FormatFlags & StringFormatFlags.DirectionRightToLeft) == 0) {
								int w = GetImageAndTextWidth(gridSection, g, cellContents, rowIndex, colIndex, cellFont, cellStyle, rowStyle, colStyle, cellRect.Height);
								img_w = Math.Min(w, cellRect.Width - sortInfoParams.WholeSize.Width);
							} else {
								img_w = cellRect.Width - sortInfoParams.WholeSize.Width;
							}

							if (!rtl)
								overallSortInfoX = cellRect.X + img_w;
							else {
								// In RTL the contents keep the right part and the sort info sits
								// to their left.
								cellRect.X = cellRect.Right - img_w;
								overallSortInfoX = cellRect.X - sortInfoParams.WholeSize.Width;
							}

							cellRect.Width = img_w;
						}
					}
				}

				// 4) Do the actual drawing of what has been calculated before this step
				//    (if there is anything left to draw, that is).

				if (drawBackground) {

					// Highlight the selection part, if required

					if (drawCellAsRowSelected)
						FillCellPartsWithSemitransparentSelColor(g, selRowsBackColor, backgroundX, backgroundY, backgroundWidth, backgroundHeight, cellRect.X, cellRect.Width,
																										 (selRowsBackColor.A == 255 || ((fHighlightSelCellItems & iGHighlightSelCellItems.Controls) != iGHighlightSelCellItems.Controls)),
																										 (selRowsBackColor.A == 255 || ((fHighlightSelCellItems & iGHighlightSelCellItems.Images) != iGHighlightSelCellItems.Images)), false);
					// Row, cell and current-cell highlights are layered in that order, so each
					// later translucent fill tints over the earlier ones. Opaque colours, or areas
					// not set for highlighting, are filled here before the contents.
					if (drawCellAsSelected)
						FillCellPartsWithSemitransparentSelColor(g, selCellsBackColor, backgroundX, backgroundY, backgroundWidth, backgroundHeight, cellRect.X, cellRect.Width,
																										 (selCellsBackColor.A == 255 || ((fHighlightSelCellItems & iGHighlightSelCellItems.Controls) != iGHighlightSelCellItems.Controls)),
																										 (selCellsBackColor.A == 255 || ((fHighlightSelCellItems & iGHighlightSelCellItems.Images) != iGHighlightSelCellItems.Images)), false);
					if (drawCellAsCurrent)
						FillCellPartsWithSemitransparentSelColor(g, curCellBackColor, backgroundX, backgroundY, backgroundWidth, backgroundHeight, cellRect.X, cellRect.Width,
																										 (curCellBackColor.A == 255 || ((fHighlightSelCellItems & iGHighlightSelCellItems.Controls) != iGHighlightSelCellItems.Controls)),
																										 (curCellBackColor.A == 255 || ((fHighlightSelCellItems & iGHighlightSelCellItems.Images) != iGHighlightSelCellItems.Images)), false);
				}

				// Draw in the tree lines, if required

				if ((treeButtonState == iGTreeButtonState.Hidden || treeButtonState == iGTreeButtonState.Visible) && treeBranchState != iGTreeBranchState.Unused && treeBranchState != iGTreeBranchState.NotSpecified) {

					int middleX;
					int withIndentX;
					bool inRange;

					if (rtl) {
						// In RTL the button sits at the right of its area. The -1 keeps the
						// vertical line on the same pixel column as in the left-to-right case with
						// an even button width.
						middleX = treeButtonRect.X + treeButtonRect.Width - fullTreeButtonSize.Width / 2 - 1;
						withIndentX = treeButtonRect.X - fTreeButtonIndent;
						if (withIndentX < contentsX)
							withIndentX = contentsX;
						inRange = (middleX >= contentsX);
					} else {
						middleX = treeButtonRect.X + fullTreeButtonSize.Width / 2;
						withIndentX = treeButtonRect.X + fullTreeButtonSize.Width + fTreeButtonIndent;
						// The horizontal stub is clamped inside the content area so it never draws
						// into a neighbouring cell.
						if (withIndentX >= contentsX + contentsWidth)
							withIndentX = contentsX + contentsWidth - 1;
						inRange = (middleX < contentsX + contentsWidth);
					}

					// The vertical branch runs the full content height, so the lines of adjacent
					// rows join into one continuous line.
					if (inRange) {

						if (treeBranchState == iGTreeBranchState.Up || treeBranchState == iGTreeBranchState.Full)
							DrawTreeBranch(g, middleX, contentsY, middleX, treeButtonRect.Y + treeButtonRect.Height / 2, customTreeLinesPen);

						if (treeBranchState == iGTreeBranchState.Down || treeBranchState == iGTreeBranchState.Full)
							DrawTreeBranch(g, middleX, treeButtonRect.Y + treeButtonRect.Height / 2, middleX, contentsY + contentsHeight, customTreeLinesPen);

						DrawTreeBranch(g, middleX, treeButtonRect.Y + treeButtonRect.Height / 2, withIndentX, treeButtonRect.Y + treeButtonRect.Height / 2, customTreeLinesPen);
					}
				}

				// Draw the tree button if required
				if (drawTreeButton) {
					// A custom paint object is used only when it declares the TreeButton function;
					// otherwise the cell paint object draws the button.
					if (fCustomControlPaint != null && (fCustomControlPaint.SupportedFunctions & iGControlPaintFunctions.TreeButton) != 0)
						fCustomControlPaint.DrawTreeButton(g, treeButtonRect.X, treeButtonRect.Y, treeButtonRect.Width, treeButtonRect.Height, isTreeButtonExpanded);
					else
						cellCtrlsControlPaint.DrawTreeButton(g, treeButtonRect.X, treeButtonRect.Y, treeButtonRect.Width, treeButtonRect.Height, isTreeButtonExpanded);
				}

				// Draw in the X button if required

				if (drawXButton_) {

					var xButtonState = iGControlState.Normal;
					// The X button is Hot or Pressed only while the mouse is over this exact
					// cell's X button and no drop-down is open. It shows Pressed only while the
					// left button is down inside the button bounds.
					if (fMouseData.ElemControl == iGElemControl.XButton && fMouseData.RowIndex == rowIndex && fColIdxFromOrd[fMouseData.ColOrder] == colIndex && !IsAnyDropDownActive())
						xButtonState = fMouseData.MouseButton == MouseButtons.Left && fMouseData.ElemControlBounds.Contains(fMouseData.MousePos) ? iGControlState.Pressed : iGControlState.Hot;

					headerControlPaint.DrawHeader(g, xButtonRect.X, xButtonRect.Y, xButtonRect.Width, xButtonRect.Height, iGHeaderPart.XButton, xButtonState, fHeaderControlPaintStyle.ControlsForeColor, Color.Empty, Color.Empty, true, true, rtl);
				}

				// Draw the ellipsis button if required
				if (drawEllipsisButton_)
					DrawEllipsisButton(g, cellCtrlsControlPaint, rowIndex, colIndex, cellState, isReadOnly, singleClickEdit, ellipsisBtnRect, rtl);

				// Draw the combo button if required
				if (drawComboButton_)
					DrawComboButton(gridSection, g, cellCtrlsControlPaint, rowIndex, colIndex, cellState, isCurCell, (drawTypeFlags & iGCellDrawTypeFlags.NoTextEdit) == 0, singleClickEdit, isReadOnly, comboRect);

				// Draw the sort info if required

				if (gridSection == iGGridSection.Header && sortInfoParams.WholeSize.Width > 0) {

					Point iconPoint = default(Point);
					Point textPoint = default(Point);
					if (!rtl) {
						iconPoint.X = overallSortInfoX + 2;
						textPoint.X = iconPoint.X + sortInfoParams.IconSize.Width;
					} else {
						textPoint.X = overallSortInfoX + 2;
						iconPoint.X = textPoint.X + sortInfoParams.TextSize.Width;
					}

					// The sort icon and sort text are centred vertically on their own heights
					// within the text rectangle.
					iconPoint.Y = cellRect.Y + (cellRect.Height - sortInfoParams.IconSize.Height) / 2;
					textPoint.Y = cellRect.Y + (cellRect.Height - sortInfoParams.TextSize.Height) / 2;

					Color sortInfoColor = cellState == iGControlState.Hot && IsHeaderHotTrackFlagSet(iGHdrHotTrackFlags.SortInfo) ? fHeaderHotTrackForeColor : fHeaderSortInfoColor;

					// Text
					if (sortInfoParams.TextSize.Width > 0) {
						if (cellFont != null) {
							using (Brush brush = new SolidBrush(sortInfoColor)) {
								g.TextRenderingHint = fTextRenderingHint;
								g.DrawString(sortInfoParams.Text, cellFont, brush, textPoint.X, textPoint.Y);
							}
						}
					}

					// Arrow Icon
					if (sortInfoParams.IconSize.Width > 0) {
						IiGControlPaint paint = headerPlainSortInfo ? cControlPaintPlain : headerControlPaint;
						// Ascending order maps to the SortInfoDown part.
						iGHeaderPart part = headerSortOrder == iGSortOrder.Ascending ? iGHeaderPart.SortInfoDown : iGHeaderPart.SortInfoUp;
						paint.DrawHeader(g, iconPoint.X, iconPoint.Y, sortInfoParams.IconSize.Width, sortInfoParams.IconSize.Height, part, iGControlState.Normal, sortInfoColor, Color.Empty, Color.Empty, true, true, rtl);
					}
				}

				// Draw the contents as calculated if required

				if (cellRect.Width > 0 && cellRect.Height > 0) {

					// Take care of drawing (if required) 1) check box, 2) image 3) text.
					if ((customFlags & iGCustomDrawFlags.Foreground) == 0) {

						// Calculate the cell image width here because we may need it later
						Size cellImageSize = Size.Empty;

						// Take care of password char (if required): replace it in the cell text only
						if ((drawTypeFlags & iGCellDrawTypeFlags.Password) != 0)
							cellContents.Text = new string(fPasswordCharEffective, cellContents.Text.Length);

						// Password masking keeps only the length of the text. Then a check box
						// takes the place of the image and suppresses the text.
						if (drawCheckBox) {
							// Drawing the check box overrides the image
							DrawCheckBox(g, cellCtrlsControlPaint, cellContents.CheckState, cellState, isReadOnly, singleClickEdit, isCurCell, cellRect.X, cellRect.Y, cellRect.Width, cellRect.Height, imageAlign, plainCheckBox, rtl);
						} else if (IsCellImageReallyDrawn(cellContents)) {
							cellImageSize = cellContents.ImageList.ImageSize;

							// Determine hot tracking info for header images
							bool imgHot = gridSection == iGGridSection.Header && (cellState == iGControlState.Hot || cellState == iGControlState.Pressed) && IsHeaderHotTrackFlagSet(iGHdrHotTrackFlags.Icon);
							// cellImageSize is set only when an image is really drawn, so the text
							// rectangle makes room only for an actual image.
							DrawImage(g, cellContents.ImageList, cellContents.ImageIndex, cellRect, imageAlign, rtl, imgHot, fHeaderHotTrackIconDegree);
						}

						// Re-fill after icons, because icons disappear sometimes

						// (also applies to checkboxes being drawn by OS as visual styles,
						// which also disappear when a selection bg is drawn before
						// icon/check OR text foreground is drawn, because text foreground
						// TextureBrush's transparency normally comes true after the contents
						// are finally printed)

						// Do this only if the previously filled highlighting area overlaps
						// the this drawn-later area
						if (drawBackground && fHighlightSelCellItems != 0) {
							// In this second pass the flags select the areas that were not filled
							// before. The colour is made translucent (alpha 90) so that the image
							// or check box drawn underneath stays visible.
							bool fillBeforeControls = (fHighlightSelCellItems & iGHighlightSelCellItems.Controls) == iGHighlightSelCellItems.Controls;
							bool fillBeforeContents = (fHighlightSelCellItems & iGHighlightSelCellItems.Images) == iGHighlightSelCellItems.Images; // "images" include checkboxes and stuff as well

							if (drawCellAsRowSelected)
								FillCellPartsWithSemitransparentSelColor(g, selRowsBackColor, backgroundX, backgroundY, backgroundWidth, backgroundHeight, cellRect.X, cellRect.Width, fillBeforeControls, fillBeforeContents, true);

							if (drawCellAsSelected)
								FillCellPartsWithSemitransparentSelColor(g, selCellsBackColor, backgroundX, backgroundY, backgroundWidth, backgroundHeight, cellRect.X, cellRect.Width, fillBeforeControls, fillBeforeContents, true);

							if (drawCellAsCurrent)
								FillCellPartsWithSemitransparentSelColor(g, curCellBackColor, backgroundX, backgroundY, backgroundWidth, backgroundHeight, cellRect.X, cellRect.Width, fillBeforeControls, fillBeforeContents, true);
						}

						if (IsCellTextReallyDrawn(cellContents) != false && !drawCheckBox) {

							// While the current cell is being edited by the default in-place
							// editor, the editor shows the text, so it is not painted here.
							if ((!isCurCell || fEditCell.IsEmpty || fEditType != iGEditType.Default) != false) {
								Rectangle contentTextRect = GetCellTextRect(cellRect, cellImageSize, imageAlign, cellStyle, rowStyle, colStyle, rtl);
								using (SolidBrush textForeBrush = new SolidBrush(cellForeColor))
									DrawText(g, cellContents.Text, cellFont, textForeBrush, strf, contentTextRect, rtl);
							}
						}

					} else {
						switch (gridSection) {
							case iGGridSection.Cells: {
																	iGCustomDrawCellEventArgs e = new iGCustomDrawCellEventArgs(rowIndex, colIndex - 1, g, cellRect, cellState, drawCellAsSelected, drawCellAsRowSelected);
																	OnCustomDrawCellForeground(e);
																	break;
																}

							case iGGridSection.Header: {
																	iGCustomDrawColHdrEventArgs e = new iGCustomDrawColHdrEventArgs(rowIndex, colIndex - 1, g, cellRect, cellState);
																	OnCustomDrawColHdrForeground(e);
																	break;
																}

							case iGGridSection.Footer: {
																	iGCustomDrawFooterCellEventArgs e = new iGCustomDrawFooterCellEventArgs(rowIndex, colIndex - 1, g, cellRect);
																	OnCustomDrawFooterCellForeground(e);
																	break;
																}
						}
					}

				}

				// Destroy handles
				if (strf != null) {
					// GetUniCellStringFormat's result is disposed here after each cell.
					strf.Dispose();
					strf = null;
				}

			}

			// 5) Finally, if required, draw a focus rectangle and restore clipping

			if (isCurCell && drawAsFocused && fFocusRect)
				if (!fRowMode || IsGroupRow(rowType))
					DrawFocusRect(g, backgroundX, backgroundY, backgroundWidth, backgroundHeight);

			// Clips are restored before the saved GDI+ Region and the GDI region handle are freed;
			// both are still in use until the restore.
			RestoreGdiPlusAndGdiClipRegions(g, oldGdiPlusClip, oldGdiRgn, oldGdiRgnIsValid);

			if (oldGdiPlusClip != null) {
				oldGdiPlusClip.Dispose();
				oldGdiPlusClip = null;
			}

			iGNativeMethods.DeleteObject(oldGdiRgn);

		}

		private bool IsCellTextReallyDrawn(iGCellContents cellContents) {
			return cellContents.DrawText && cellContents.Text != null && cellContents.Text.Length > 0;
		}

		private bool IsCellImageReallyDrawn(iGCellContents cellContents) {
			// An index outside the image list counts as no image rather than an error.
			return cellContents.DrawImage && cellContents.ImageList != null && cellContents.ImageIndex >= 0 && cellContents.ImageIndex < cellContents.ImageList.Images.Count;
		}


		/// <summary>
		/// When the selected-rows colour is empty it falls back to the selected-cells colour, in
		/// both the focused and the unfocused case.
		/// </summary>
		private Color GetSelRowsBackColor(bool drawAsFocused) {
			if (drawAsFocused) {
				if (fSelRowsBackColor.IsEmpty)
					return fSelCellsBackColor;
				return fSelRowsBackColor;
			} else {
				if (fSelRowsBackColorNoFocus.IsEmpty)
					return fSelCellsBackColorNoFocus;
				return fSelRowsBackColorNoFocus;
			}
		}

		/// <summary>
		/// Fills the selection color over the parts of a cell. If makeOpaqueColorSemitransparent is set and the color is opaque, it is made semitransparent.
		/// </summary>
		/// <param name="withoutControlsX">If it's not highlighted, pass fillX here</param>
		/// <param name="withoutControlsWidth">If it's not highlighted, pass fillWidth here</param>
		/// <param name="highlightControlsArea">If selection should be drawn over controls</param>
		/// <param name="highlightContentsArea">If selection should be drawn over contents</param>
		private void FillCellPartsWithSemitransparentSelColor(Graphics g, Color color, int fillX, int fillY, int fillWidth, int fillHeight, int withoutControlsX, int withoutControlsWidth, bool highlightControlsArea, bool highlightContentsArea, bool makeOpaqueColorSemitransparent) {
			// Alpha 90 of 255 gives roughly 35% coverage over what is already painted.
			if (makeOpaqueColorSemitransparent && color.A == 255)
				color = Color.FromArgb(90, color);
			using (var brush = new SolidBrush(color)) {
				// Controls areas on both sides
				if (highlightControlsArea) {
					// These fills cover only the strips to the left and right of the content span,
					// where the buttons and tree area lie.
					if (fillX < withoutControlsX)
						g.FillRectangle(brush, fillX, fillY, withoutControlsX - fillX, fillHeight);
					if (fillX + fillWidth > withoutControlsX + withoutControlsWidth) {
						g.FillRectangle(brush, withoutControlsX + withoutControlsWidth, fillY, (fillX + fillWidth) - (withoutControlsX + withoutControlsWidth), fillHeight);
					}
				}
				// Contents area
				if (highlightContentsArea && withoutControlsWidth > 0)
					g.FillRectangle(brush, withoutControlsX, fillY, withoutControlsWidth, fillHeight);
			}
		}

		private void DrawFocusRect(Graphics g, int x, int y, int width, int height) {
			HatchBrush brush;

			int i;
			// The dash phase alternates with the parity of the scroll position, so consecutive
			// scroll steps swap the two colours.
			if (fScrollWindowVert)
				i = fVScrollBar.Value % 2;
			else
				i = fHScrollBar.Value % 2;

			if (i == 0)
				brush = new HatchBrush(HatchStyle.Percent50, fFocusRectColor1, fFocusRectColor2);
			else
				brush = new HatchBrush(HatchStyle.Percent50, fFocusRectColor2, fFocusRectColor1);

			iGDrawGridItem.DrawRectangleWithBrush(g, brush, x, y, width, height);

			brush.Dispose();
		}

		private void DrawImage(Graphics g, ImageList imageList, int imageIndex, Rectangle contentsRect, ContentAlignment align, bool rightToLeft, bool hot, int hotDegree) {

			if (imageList == null)
				return;
			// Only the upper bound is checked here; callers pass indexes already checked by
			// IsCellImageReallyDrawn.
			if (imageIndex >= imageList.Images.Count)
				return;
			if (contentsRect.Width <= 0)
				return;
			if (contentsRect.Height <= 0)
				return;

			Size cellImageSize = imageList.ImageSize;
			int x = contentsRect.X;
			int y = contentsRect.Y;
			iGAligner.AdjustImageLocation(ref x, ref y, contentsRect.Width, contentsRect.Height, cellImageSize.Width, cellImageSize.Height, align, iGIndent.Zero, rightToLeft);

			if (hot) {

				// The lightening ImageAttributes object is cached and rebuilt only when the hot
				// degree changes.
				if (fHighlightIconImageAttributes == null || fHighlightIconDegreeCached != hotDegree) {

					// Lighten up the cell image to look hot, using the Image Attributes object
					DisposeHighlightIconImageAttributes();
					fHighlightIconDegreeCached = hotDegree;

					fHighlightIconImageAttributes = new ImageAttributes();
					var clrmtx = new ColorMatrix {
						Matrix00 = 1,
						Matrix11 = 1,
						Matrix22 = 1,
						Matrix33 = 1,
						Matrix44 = 1
					};

					// The translation row adds hotDegree/100 to R, G and B. For example, 30 adds
					// 0.3, lightening every channel toward white.
					clrmtx.Matrix40 = clrmtx.Matrix41 = clrmtx.Matrix42 = hotDegree / 100F;
					fHighlightIconImageAttributes.SetColorMatrix(clrmtx);
				}

				g.DrawImage(imageList.Images[imageIndex], new Rectangle(new Point(x, y), cellImageSize), 0, 0, cellImageSize.Width, cellImageSize.Height, GraphicsUnit.Pixel, fHighlightIconImageAttributes);


			} else {


				// When drawing for a printer, GDI+ is used; otherwise the native image list call
				// draws on the HDC.
				if (fAdjustDrawingForPrinter) {
					g.DrawImage(imageList.Images[imageIndex], new Rectangle(x, y, cellImageSize.Width, cellImageSize.Height));
				} else {
					// Draw the image normally, the default modus
					iGNativeMethods.NoteImageList(imageList);
					iGNativeMethods.IMAGELISTDRAWPARAMS ildp = default(iGNativeMethods.IMAGELISTDRAWPARAMS);
					{
						IntPtr hdc = g.GetHdc();
						ildp.himl = imageList.Handle;
						ildp.hdcDst = hdc;
						ildp.cbSize = Marshal.SizeOf(ildp.GetType());
						ildp.i = imageIndex;
						// The native call does not honour the contents rectangle, so the
						// destination is clamped to it and xBitmap/yBitmap skip the cut-off
						// top-left part of the image.
						ildp.x = Math.Max(x, contentsRect.X);
						ildp.y = Math.Max(y, contentsRect.Y);
						ildp.cx = Math.Min(cellImageSize.Width, contentsRect.Width);
						ildp.cy = Math.Min(cellImageSize.Height, contentsRect.Height);
						if (x < contentsRect.X)
							ildp.xBitmap = contentsRect.X - x;
						if (y < contentsRect.Y)
							ildp.yBitmap = contentsRect.Y - y;
						// 0xFFFFFFFF as an unchecked int is -1 and is passed to both rgbBk and
						// rgbFg.
						ildp.rgbBk = unchecked((int)0xFFFFFFFF);
						ildp.rgbFg = unchecked((int)0xFFFFFFFF);
						ildp.fStyle = 1;
						try {
							iGNativeMethods.ImageList_DrawIndirect(ref ildp);
						} finally {
							// The HDC is released in finally, so an exception in the native draw
							// still returns the HDC to g.
							g.ReleaseHdc(hdc);
						}
					}
				}
			}
		}
	}
}
