using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using EvteRio.Windows.iGridLib;


namespace EvteRio.Windows.iGridLib
{
	partial class iGrid
	{
		#region + Public Methods +

		#region   = Preferred heights =

		private int GetCellContentsWithIndentsHeight(Graphics g, int rowIndex, int colOrder, int availableWidth, object cellDataValue, object cellDataAuxValue, int cellDataImageIndex, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, bool atLeastOneTextRow)
		{
			Font font = this.GetUniCellFont(iGGridSection.Cells, rowIndex, this.GetColIndex(colOrder), cellStyle, rowStyle, colStyle, iGControlState.Normal, false, false, false, false);
			return this.GetUniCellContentsWithIndentsHeight(iGGridSection.Cells, g, rowIndex, colOrder, font, availableWidth, cellDataValue, cellDataAuxValue, cellDataImageIndex, cellStyle, rowStyle, colStyle, null, -1, false, atLeastOneTextRow);
		}

		private int GetPreferredContentsWithIndentsHeight(Graphics grfx, iGCellStyle colCellStyle, string cellDataValue, int cellDataImageIndex)
		{
			iGCellStyle cellStyle = null;
			iGCellStyle rowStyle = this.fDefaultRow.CellStyle;
			Font font = this.GetUniCellFont(iGGridSection.Cells, -1, int.MinValue, cellStyle, rowStyle, colCellStyle, iGControlState.Normal, false, false, false, false);
			// Row -1 and column order int.MinValue select no real cell; the width int.MaxValue
			// means the text is measured without a width limit.
			return this.GetUniCellContentsWithIndentsHeight(iGGridSection.Cells, grfx, -1, int.MinValue, font, int.MaxValue, cellDataValue, null, cellDataImageIndex, cellStyle, rowStyle, colCellStyle, null, -1, false, false);
		}

		/// <summary>
		/// Gets the row height required to display a single line of text and/or an image in the cells of the visible columns.
		/// </summary>
		/// <param name="hasText">Indicates whether the cells contain text.</param>
		/// <param name="hasImage">Indicates whether the cells contain an image.</param>
		/// <returns>The preferred row height including the grid line and the row header.</returns>
		public int GetPreferredRowHeight(bool hasText, bool hasImage)
		{
			// A sample text is measured only to get the height of one text line; its content does
			// not matter beyond that.
			string sampleText = hasText ? "Abc" : null;
			int imageIndex = hasImage ? 0 : -1;

			using (Graphics grfx = CreateGraphics())
			{
				int preferredHeight = 0;

				// With only one column the default column style is used. Otherwise the loop starts
				// at order 1, so the column at order 0 is not measured.
				if (this.fColCount == 1)
				{
					iGCellStyle colCellStyle = this.fDefaultCol.CellStyle;
					preferredHeight = this.GetPreferredContentsWithIndentsHeight(grfx, colCellStyle, sampleText, imageIndex);
				}
				else
				{
					for (int colOrder = 1; colOrder < this.fColCount; colOrder++)
					{
						int colIndex = this.fColIdxFromOrd[colOrder];
						iGColData colData = this.fColDatas[colIndex];

						if (this.IsColVisible(colData.Visible, colData.ShowWhenGrouped, colIndex))
						{
							int height = this.GetPreferredContentsWithIndentsHeight(grfx, colData.CellStyle, sampleText, imageIndex);
							if (height > preferredHeight) preferredHeight = height;
						}
					}
				}

				// The result includes one horizontal grid line and the row header's own needs, so
				// it can be used directly as a row height.
				preferredHeight += this.fHGridLinesStyle.Width;

				this.IncludeRowHdrHeightInAutoHeightRowResult(-1, ref preferredHeight, grfx);

				return preferredHeight;
			}
		}

		#endregion

		#region   = Adjustment when AutoHeight property of the Footer Row, the Header Row or the Grid changes =

		/// <summary>
		/// Sets the height of a footer row to make the entire data of its cells readable.
		/// </summary>
		/// <param name="rowIndex">The row index of the footer row being autoresized.</param>
		/// <param name="adjustScrollBarsIfRedraw">Indicates whether to adjust the scrollbars and change the scrollable area dimensions after the action if <see cref="Redraw"/> is true.</param>
		internal void AutoHeightFooterRow(int rowIndex, bool adjustScrollBarsIfRedraw)
		{
			CheckFooterRowIndex(rowIndex);

			using (Graphics grfx = CreateGraphics())
			{
				int preferredCellHeight = 0;

				int hLineHeight = this.GetFooterHGridLinesWidth(rowIndex);

				int lastFrozenColOrder = this.GetLastVisibleFrozenColOrder();

				int rowTextEndColOrder = this.GetRowTextEndVisibleColOrder();

				for (int colOrder = 0; colOrder < this.fColCount; colOrder++)
				{
					int colIndex = this.fColIdxFromOrd[colOrder];

					int i2 = rowIndex * this.fColCount + colIndex;
					int footerCellsIndex = this.fFooterSpanMap[i2];

					iGColData colData = this.fColDatas[colIndex];
				
					// Only cells that do not share their span cell with the row below or the row
					// above are measured here, so cells merged across several footer rows do not
					// push this row's height.
					if (!(rowIndex < this.fFooterRowCount - 1 && this.fFooterSpanMap[i2 + this.fColCount] == footerCellsIndex) &&
						!(rowIndex > 0 && this.fFooterSpanMap[i2 - this.fColCount] == footerCellsIndex))
					{
						iGFooterCellData footerCellData = this.fFooterCells[footerCellsIndex];

						int firstVisibleColOrder = colOrder;
						int testWidth = 0;
						int lengthSum = 0;
						Font font;

						// This loop walks across a horizontal span and sums the widths of its
						// visible columns. It leaves colOrder on the last column of the span, so
						// the outer loop goes on with the column after it.
						while (true)
						{
							colIndex = this.fColIdxFromOrd[colOrder];
							iGColData c2 = this.fColDatas[colIndex];
						
							if (this.IsColVisible(c2.Visible, c2.ShowWhenGrouped, colIndex, true))
							{
								testWidth += c2.Width;
								lengthSum += 1;

								// The group level indentation extra width should only be done when the column is the first visible in grid (and not only in a span, maybe it is not the first visible in a span for other cells)
								if (IsFirstVisibleCol(colOrder)) testWidth += GetGroupLevelsExtraWidth();
							}
							
							// The span ends at the last column or when the next column in display
							// order maps to a different footer cell.
							if (!(colOrder < this.fColCount - 1 && this.fFooterSpanMap[rowIndex * this.fColCount + this.fColIdxFromOrd[colOrder + 1]] == footerCellsIndex)) break;
							
							colOrder++;
						}
											
						// The vertical grid line of the span's last column takes width away from
						// the content.
						testWidth -= this.GetColVGridLineWidth(colOrder, lastFrozenColOrder, iGColDisposition.Normal, false, rowTextEndColOrder);
						
						font = this.GetUniCellFont(iGGridSection.Footer, rowIndex, colIndex, footerCellData.Style, null, colData.CellStyle, iGControlState.Normal, false, false, false, false);

						// A span with no visible column is not measured and adds nothing to the
						// height.
						if (lengthSum > 0)
						{
							int newHeight = GetUniCellContentsWithIndentsHeight(iGGridSection.Footer, grfx, rowIndex, firstVisibleColOrder, font, testWidth, footerCellData.Value, null, footerCellData.ImageIndex, footerCellData.Style, null, colData.CellStyle, null, -1, false, true);
							newHeight += hLineHeight;

							if (newHeight > preferredCellHeight) preferredCellHeight = newHeight;
						}
					}
				}

				// If no footer cell data is present, set the current font height + a little
				if (preferredCellHeight <= 0)
					preferredCellHeight = GetFooterFont().Height + iGStyleBase.cSuperIndent.fTop + iGStyleBase.cSuperIndent.fBottom + hLineHeight;

				this.SetFooterRowHeight(rowIndex, preferredCellHeight, adjustScrollBarsIfRedraw);
			}
		}

		/// <summary>
		/// Sets the height of all footer rows to make the entire cell data readable.
		/// </summary>
		/// <param name="adjustScrollBarsIfRedraw">Indicates whether to adjust the scrollbars and change the scrollable area dimensions after the action if <see cref="Redraw"/> is true.</param>
		internal void AutoHeightFooter(bool adjustScrollBarsIfRedraw)
		{
			if (!this.DesignMode)
			{
				for (int rowIndex = 0; rowIndex < this.fFooterRowCount; rowIndex++)
				{
					this.AutoHeightFooterRow(rowIndex, adjustScrollBarsIfRedraw);
				}
			}
		}

		/// <summary>
		/// Sets the height of a header row to make the entire data of its cells readable.
		/// </summary>
		/// <param name="rowIndex">The row index of the header row being autoresized.</param>
		/// <param name="adjustScrollBarsIfRedraw">Indicates whether to adjust the scrollbars and change the scrollable area dimensions after the action if <see cref="Redraw"/> is true.</param>
		internal void AutoHeightHeaderRow(int rowIndex, bool adjustScrollBarsIfRedraw)
		{
			CheckHeaderRowIndex(rowIndex);

			using (Graphics grfx = CreateGraphics())
			{
				int preferredHeight = 0;

				IiGControlPaint controlPaint, customDrawControlPaint;
				iGIndent rowHdrSectionIndent;
				bool hasColSorting;
				this.GetHeaderDrawParams(true, out controlPaint, out customDrawControlPaint, out rowHdrSectionIndent, out hasColSorting);
								
				int sortedNotGroupedColCount = this.GetSortedNotGroupedColCount();

				int hLineHeight = this.GetHeaderHGridLineWidth(rowIndex);

				int lastFrozenColOrder = this.GetLastVisibleFrozenColOrder();

				bool frozenColsSepLineVisible = this.IsGridLineVisible(fFrozenColsSeparatingLineStyle, iGOrientation.Vertical, true);

				int colIndex;
				int colHdrsIndex;
				for (int colOrder = 0; colOrder < this.fColCount; colOrder++)
				{
					colIndex = this.fColIdxFromOrd[colOrder];
					colHdrsIndex = this.fHeaderSpanMap[rowIndex * this.fColCount + colIndex];

					iGColData colData = this.fColDatas[colIndex];
					// As in the footer, only header cells that do not span vertically into the
					// next or previous header row are measured here.
					if (!(rowIndex < this.fHeaderRowCount - 1 && this.fHeaderSpanMap[(rowIndex + 1) * this.fColCount + colIndex] == colHdrsIndex))
					{
						if (!(rowIndex > 0 && this.fHeaderSpanMap[(rowIndex - 1) * this.fColCount + colIndex] == colHdrsIndex))
						{
							iGColHdrData colHdrData = this.fColHdrs[colHdrsIndex];

							int firstVisibleColOrder = colOrder;

							int availableWidth = 0;
							int visibleSpanColsCount = 0;
							// This walks a horizontal header span the same way as the footer loop
							// and leaves colOrder on its last column.
							while (true)
							{
								colIndex = this.fColIdxFromOrd[colOrder];
								iGColData iGColData_ = this.fColDatas[colIndex];

								if (this.IsColVisible(iGColData_.Visible, iGColData_.ShowWhenGrouped, colIndex, false))
								{
									availableWidth += iGColData_.Width;
									visibleSpanColsCount++;

									// The group level indentation extra width should only be done when the column is the first visible in grid (and not only in a span, maybe it is not the first visible in a span for other cells)
									if (this.IsFirstVisibleCol(colOrder)) availableWidth += this.GetGroupLevelsExtraWidth();
								}
							
								if (!(colOrder < this.fColCount - 1 && this.fHeaderSpanMap[rowIndex * this.fColCount + this.fColIdxFromOrd[colOrder + 1]] == colHdrsIndex)) break;
							
								colOrder++;
							}

							availableWidth -= this.GetHeaderVGridLineWidth(colOrder, frozenColsSepLineVisible, lastFrozenColOrder);
							// The header section's left and right indents also take width from
							// each header cell's content.
							availableWidth -= rowHdrSectionIndent.fLeft + rowHdrSectionIndent.fRight;

							Font font = this.GetUniCellFont(iGGridSection.Header, rowIndex, colIndex, colHdrData.Style, null, colData.ColHdrStyle, iGControlState.Normal, false, false, false, false);

							int sortIndex = this.GetColHdrSortIndexForDrawing(rowIndex, colIndex, false, sortedNotGroupedColCount);

							if (visibleSpanColsCount > 0)
							{
								int newHeight = GetUniCellContentsWithIndentsHeight(iGGridSection.Header, grfx, rowIndex, firstVisibleColOrder, font, availableWidth, colHdrData.Value, null, colHdrData.ImageIndex, colHdrData.Style, null, colData.ColHdrStyle, controlPaint, sortIndex, true, true);
								newHeight += hLineHeight;

								if (newHeight > preferredHeight) preferredHeight = newHeight;
							}
						}
					}
				}
							
				// If no header cell data is present, set the current font height + a little
				if (preferredHeight <= 0)
					preferredHeight = GetHeaderFont().Height + iGStyleBase.cSuperIndent.fTop + iGStyleBase.cSuperIndent.fBottom + hLineHeight;

				// The top and bottom section indents are added after the fallback, so they count
				// in both cases.
				preferredHeight += rowHdrSectionIndent.fTop + rowHdrSectionIndent.fBottom;

				if (this.SetHeaderRowHeight(rowIndex, preferredHeight, adjustScrollBarsIfRedraw))
				{
					// Only a real height change of the first header row triggers the readjustment
					// of the group box column header widths.
					if (rowIndex == 0) this.ReAdjustGroupBoxColHdrWidthsWhenRequired();
				}
			}
		}

		/// <summary>
		/// Sets the height of all header rows to make the entire cell data readable.
		/// </summary>
		/// <param name="adjustScrollBarsIfRedraw">Indicates whether to adjust the scrollbars and change the scrollable area dimensions after the action if <see cref="Redraw"/> is true.</param>
		internal void AutoHeightHeader(bool adjustScrollBarsIfRedraw)
		{
			// Header rows are sized from the last one to the first.
			for (int rowIndex = this.fHeaderRowCount - 1; rowIndex >= 0; rowIndex--)
			{
				this.AutoHeightHeaderRow(rowIndex, adjustScrollBarsIfRedraw);
			}
		}

		#endregion

		#region   = Adjustment when AutoHeight property of the Grid changes =

		/// <summary>
		/// Sets the height of a row to make the entire cell data readable. Here both the inner grid area and row header area heights are taken into account.
		/// </summary>
		/// <param name="rowIndex">The row index of the autoresizing row.</param>
		/// <returns>The resulting height of the row.</returns>
		/// <remarks>
		/// To make the entire cell data readable, it might be necessary to change the row height. This function does exactly that.
		/// </remarks>
		internal int AutoHeightRow(int rowIndex)
		{
			CheckRowIndex(rowIndex);
			
			int minHeight, maxHeight;

			// If the resize is refused, the row keeps its current height and nothing is measured.
			if (!this.DoRequestRowResize(rowIndex, out minHeight, out maxHeight))
			{
				return this.GetRowDataInternal(rowIndex).Height;
			}

			int preferredHeight = 0;

			using (Graphics grfx = CreateGraphics())
			{
				// Without the Cells flag only the row header contributes to the height.
				if ((this.fAutoHeightRowMode & iGAutoHeightRowMode.Cells) == iGAutoHeightRowMode.Cells)
				{
					int concatenatedRowTextHeight = 0;

					bool rowTextDisplayed = this.IsRowTextDisplayed();

					int abovePureRowTextWidth = 0;

					int lastFrozenRowIndex = this.GetLastVisibleFrozenRowIndex();
					int lastFrozenColOrder = this.GetLastVisibleFrozenColOrder();

					iGRowData rowData = this.GetRowDataInternal(rowIndex);
					bool isGroup = this.IsGroupRow(rowData);
					
					int collapseObjectColspan = this.GetGroupObjectColCount();
					int buttonAreaWidth = GetTreeButtonAreaWidth();

					int rowTextEndColOrder = this.GetRowTextEndVisibleColOrder();

					// A group row is sized from the cell in column index 0 only, and it is never
					// shorter than the tree button plus its indent above and below.
					if (isGroup)
					{
						// Here only the cell in tree column is of importance
						int colIndex = 0;
						iGCellData cellData = this.GetCellDataInternal(rowIndex, colIndex);
						iGColData colData = this.fColDatas[colIndex];

						int colOrder = 0;
						int availableWidth = this.GetCellBounds(rowIndex, colIndex, false).Width;
						availableWidth -= this.GetColVGridLineWidth(colOrder, this.GetColDisposition(colOrder), true);

						preferredHeight = GetCellContentsWithIndentsHeight(grfx, rowIndex, colOrder, availableWidth, cellData.Value, cellData.AuxValue, cellData.ImageIndex, cellData.Style, rowData.CellStyle, colData.CellStyle, true);
						
						Size treeButtonSize = this.GetTreeButtonFullSize();
						preferredHeight = Math.Max(preferredHeight, treeButtonSize.Height + 2 * this.fTreeButtonIndent);

						preferredHeight += this.GetCellHGridLineWidth(rowIndex, true, false, new int?(lastFrozenRowIndex), new bool?());
					}
					else
					{
						// When no tree column is set, the first cell measured plays that role,
						// because atLeastOneTextRow is cleared after the first measurement.
						bool atLeastOneTextRow = true;
						bool followedByGroup = this.IsNextVisibleRowGroup(rowIndex);
						for (int drawColOrder = 0; drawColOrder < this.fColCount; drawColOrder++)
						{
							int colOrder = this.DrawColOrderToColOrder(drawColOrder);
							int colIndex = this.fColIdxFromOrd[colOrder];

							iGCellData cellData = this.GetCellDataInternal(rowIndex, colIndex);
							if (cellData.SpanCols >= 1 && cellData.SpanRows >= 1)
							{
								iGColData colData = this.fColDatas[colIndex];

								iGColDisposition disp = this.GetColDisposition(colOrder, rowTextDisplayed);

								bool colVisible = this.IsColVisible(colData.Visible, colData.ShowWhenGrouped, colIndex);
								
								if (!(disp == iGColDisposition.Auxiliary))
								{
									if ((disp == iGColDisposition.RowText) || colVisible)
									{
										int availableWidth;
										
										bool treeCol;
										if (this.IsTreeColSpecified())
										{
											treeCol = this.IsTreeCol(colIndex);
										}
										else
										{
											treeCol = atLeastOneTextRow;
										}


										bool treeColAndGroup = false;

										if (disp == iGColDisposition.RowText)
										{
											availableWidth = abovePureRowTextWidth;
										}
										else
										{
											availableWidth = this.GetCellWidthFromColWidth(atLeastOneTextRow, colIndex, colData.Width, rowIndex, rowData.Level, collapseObjectColspan);

											if (cellData.SpanCols > 1)
											{
												availableWidth += this.MergedCellExpandWidthDelta(colOrder, cellData.SpanCols);
												// The extra columns covered by a merged cell are
												// skipped, because their width is already in
												// availableWidth.
												drawColOrder += cellData.SpanCols - 1;
											}

											if (disp == iGColDisposition.AboveRowText)
											{
												// The widths of the cells above the row text add up
												// to the width the row text cell will have.
												abovePureRowTextWidth += availableWidth;
											}

											treeColAndGroup = treeCol && rowData.TreeButton != 0;
											// Only rows that have a tree button lose the button
											// area from the tree cell's width.
											if (treeColAndGroup) availableWidth -= buttonAreaWidth; // only for collapsiblized rows substract buttonAreaWidth
										}

										atLeastOneTextRow = false;
										
										availableWidth -= this.GetColVGridLineWidth(colOrder, lastFrozenColOrder, disp, false, rowTextEndColOrder);
										
										int cellHeight = this.GetCellContentsWithIndentsHeight(grfx, rowIndex, colOrder, availableWidth, cellData.Value, cellData.AuxValue, cellData.ImageIndex, cellData.Style, rowData.CellStyle, colData.CellStyle, true);

										cellHeight += this.GetCellHGridLineWidth(rowIndex, false, disp == iGColDisposition.AboveRowText, new int?(lastFrozenRowIndex), new bool?(followedByGroup));

										// The row text cell sits under the cells above it, so its
										// height is stacked on the tallest of those cells. For
										// example, above-row-text cells up to 20 and a row text of
										// 30 give 50; if normal cells need 40, the row is 50 and
										// NormalCellHeight becomes 20.
										if (disp == iGColDisposition.RowText)
										{
											concatenatedRowTextHeight += cellHeight;

											if (concatenatedRowTextHeight > preferredHeight) preferredHeight = concatenatedRowTextHeight;

											// NormalCellHeight keeps the part of the row height
											// that is not row text; AutoWidthCol reads it back to
											// split the height.
											rowData.NormalCellHeight = preferredHeight - cellHeight;

											SetRowDataNoVisibleHeightTypeSortableChange(rowIndex, rowData);

											// The row text cell ends the scan, so no columns after
											// it are measured for this row.
											break;
										}

										if (disp == iGColDisposition.AboveRowText)
										{
											// Cells above the row text take the maximum among
											// themselves and do not raise preferredHeight
											// directly.
											if (cellHeight > concatenatedRowTextHeight) concatenatedRowTextHeight = cellHeight;
										}
										else
										{
											if (cellHeight > preferredHeight) preferredHeight = cellHeight;
										}

										if (treeColAndGroup)
										{
											Size treeButtonSize = this.GetTreeButtonFullSize();
											preferredHeight = Math.Max(preferredHeight, treeButtonSize.Height + 2 * this.fTreeButtonIndent);
										}
									}
								}
							}
						}
					}
				}

				this.IncludeRowHdrHeightInAutoHeightRowResult(rowIndex, ref preferredHeight, grfx);
			}

			// The maximum is applied first and the minimum second, so if the two conflict the
			// minimum wins. A negative limit means no limit.
			if (maxHeight >= 0 && preferredHeight > maxHeight) preferredHeight = maxHeight;
			if (minHeight >= 0 && preferredHeight < minHeight) preferredHeight = minHeight;
			
			this.SetRowHeight(rowIndex, preferredHeight);
			
			return preferredHeight;
		}

		/// <summary>
		/// Sets the height of rows to make all the entire autoresizing row cell data readable. Here both the inner grid area and row header area heights are taken into account.
		/// </summary>
		/// <remarks>
		/// To make the entire autoresizing row cell data readable, it might be necessary to change the row height. This function does exactly that to all autoresizing rows at once.
		/// </remarks>
		internal void AutoHeightRows()
		{
			// BeginUpdate and EndUpdate wrap all the row changes so they are applied as one batch,
			// even if one of them throws.
			this.BeginUpdate();
			try
			{
				// Rows are sized from the last one to the first.
				for (int autoResizeRowIndex = this.fRowCount - 1; autoResizeRowIndex >= 0; autoResizeRowIndex--)
				{
					this.AutoHeightRow(autoResizeRowIndex);
				}
			}
			finally
			{
				this.EndUpdate();
			}
		}

		#endregion

		#region   = Adjustment of the column width when AutoWidth properties change =

		/// <summary>
		/// Sets the width of a column to make the entire cell data of the specified cells readable.
		/// </summary>
		/// <param name="colIndex">The column index of the column being autoresized.</param>
		/// <param name="checkRowParms">Indicates whether you use the <paramref name="rowIndex"/> and <paramref name="rowCount"/> parameters to specify a row range.</param>
		/// <param name="rowIndex">The first row index of the row range being regarded in the column autosize.</param>
		/// <param name="rowCount">The row count of the row range being regarded in the column autosize.</param>
		/// <param name="allowDecrease">Indicates whether the new width of is allowed to be smaller than the current one.</param>
		/// <remarks>
		/// To make the entire cell data readable in the given cells, it might be necessary to change the width of the column in which these cells are located. This function does exactly that.
		/// </remarks>
		internal void AutoWidthCol(int colIndex, bool checkRowParms, int rowIndex, int rowCount, bool allowDecrease)
		{
			CheckColIndex(colIndex);
			
			if (checkRowParms) CheckRowIndexAndCount(rowIndex, rowCount, "rowCount");
			
			bool rightToLeft = (this.RightToLeft == RightToLeft.Yes);

			int collapseObjectColspan = this.GetGroupObjectColCount();
			int rowTextEndColOrder = this.GetRowTextEndColOrder();

			int lastFrozenColOrder = this.GetLastVisibleFrozenColOrder();

			iGColData autoWidthColData = this.fColDatas[colIndex];

			int colOrder = this.GetColOrder(colIndex);
			iGColDisposition disp = this.GetColDisposition(colOrder);

			// While columns fill the grid width automatically, an auxiliary column is not
			// autosized at all.
			if (disp == iGColDisposition.Auxiliary && fAutoResizeCols) return;

			bool tabVis, treeCol;
			int autoWidthColIntX;
			if (disp == iGColDisposition.Auxiliary)
			{
				autoWidthColIntX = 0; tabVis = true;
			}
			else
			{
				autoWidthColIntX = ColToX(colOrder, false, out tabVis);
			}

			int groupMaxW = 0, normalMaxW = 0;
			using (Graphics grfx = CreateGraphics())
			{
				if ((this.fAutoWidthColMode & iGAutoWidthColMode.Cells) != 0)
				{
					int lastFrozenRowIndex = this.GetLastVisibleFrozenRowIndex();
					int buttonAreaWidth = this.GetTreeButtonAreaWidth();
					iGCellStyle colStyle = this.fColDatas[colIndex].CellStyle;

					int rowTextEndVisibleColOrder;
					for (int r = rowIndex; r < rowIndex + rowCount; r++)
					{
						iGCellData cellData = GetCellDataInternal(r, colIndex);
						iGRowData rowData = GetRowDataInternal(r);

						if (IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded))
						{
							bool isGroup = this.IsGroupRow(rowData);
							if (isGroup)
							{
								// Group rows count only for auxiliary or row-text columns, and
								// normal rows never count for an auxiliary column.
								if (!(disp == iGColDisposition.Auxiliary || disp == iGColDisposition.RowText))
								{
									continue; // Only Auxiliary or those Rows with pure RowText allow group cells
								}
							}
							else
							{
								if (disp == iGColDisposition.Auxiliary) continue;
							}

							if (cellData.SpanCols >= 1 && cellData.SpanRows >= 1)
							{
								int availableHeight;
								// The row height is split between the row text part and the part
								// above it, using NormalCellHeight from AutoHeightRow.
								if (disp == iGColDisposition.RowText) availableHeight = rowData.Height - rowData.NormalCellHeight;
								else if (disp == iGColDisposition.AboveRowText) availableHeight = rowData.NormalCellHeight;
								else availableHeight = rowData.Height;

								if (cellData.SpanRows > 1)
								{
									availableHeight += this.MergedCellExpandHeightDelta(r, cellData.SpanRows);
								}
								
								availableHeight -= this.GetCellHGridLineWidth(r, isGroup, disp == iGColDisposition.AboveRowText, new int?(lastFrozenRowIndex), new bool?());

								Font font = this.GetUniCellFont(iGGridSection.Cells, r, colIndex, cellData.Style, rowData.CellStyle, colStyle, iGControlState.Normal, false, false, false, false);

								int neededW = this.GetUniCellContentsWithIndentsWidth(iGGridSection.Cells, grfx, font, availableHeight, cellData.Value, cellData.AuxValue, cellData.ImageIndex, r, colIndex, cellData.Style, rowData.CellStyle, colStyle, null, -1, false, true);

								if (this.IsTreeColSpecified()) treeCol = this.IsTreeCol(colIndex);
								else treeCol = tabVis;
								if ((treeCol || isGroup) && (rowData.TreeButton & iGTreeButtonState.Visible) > 0)
								{
									// Take into account buttonAreaWidth on GroupRow only for tree or tabstop cols
									neededW += buttonAreaWidth;
								}

								// Subtracting the cell width obtained for a zero column width
								// turns the width the content needs into the column width it
								// needs.
								neededW -= this.GetCellWidthFromColWidth(tabVis || isGroup, colIndex, 0, r, rowData.Level, collapseObjectColspan);

								// Group rows span the visible columns, so their need is kept apart
								// and later spread over that whole range instead of this one
								// column.
								if (isGroup)
								{
									if (neededW > groupMaxW) groupMaxW = neededW;
								}
								else
								{
									if (neededW > normalMaxW) normalMaxW = neededW;
								}
							}
						}
					}

					if (this.fFooterVisible)
					{
						for (int footerRowIndex = 0; footerRowIndex < this.fFooterRowCount; footerRowIndex++)
						{
							iGFooterCellData cellData = GetFooterCellDataInternal(footerRowIndex, colIndex);
							iGFooterRowData rowData = this.fFooterRows[footerRowIndex];

							if (rowData.Visible)
							{
								int i2 = footerRowIndex * this.fColCount;

								int footerSpanCellsIndex = this.fFooterSpanMap[i2 + colIndex];

								// Footer cells that span into the neighboring column on either
								// side are not measured for this column.
								if (!(colOrder != 0 && footerSpanCellsIndex == this.fFooterSpanMap[i2 + this.fColIdxFromOrd[colOrder - 1]]))
								{
									if (!(colOrder < this.fColCount - 1 && footerSpanCellsIndex == this.fFooterSpanMap[i2 + this.fColIdxFromOrd[colOrder + 1]]))
									{
										int availableHeight = rowData.Height;
										
										if (footerRowIndex == 0)
										{
											// The first footer row has the footer separating line
											// above it instead of a normal horizontal grid line.
											availableHeight -= this.fFooterSeparatingLine.Width;
										}
										else
										{
											availableHeight -= this.fHGridLinesStyle.Width;
										}

										Font font = this.GetUniCellFont(iGGridSection.Footer, footerRowIndex, colIndex, cellData.Style, null, colStyle, iGControlState.Normal, false, false, false, false);

										int neededW = this.GetUniCellContentsWithIndentsWidth(iGGridSection.Footer, grfx, font, availableHeight, cellData.Value, cellData.AuxValue, cellData.ImageIndex, footerRowIndex, colIndex, cellData.Style, null, colStyle, null, -1, false, true);

										if (neededW > normalMaxW) normalMaxW = neededW;
									}
								}
							}
						}
					}

					rowTextEndVisibleColOrder = this.GetRowTextEndVisibleColOrder();
					groupMaxW += this.GetColVGridLineWidth(colOrder, lastFrozenColOrder, disp, true, rowTextEndVisibleColOrder);
					normalMaxW += this.GetColVGridLineWidth(colOrder, lastFrozenColOrder, disp, false, rowTextEndVisibleColOrder);
				}

				if ((this.fAutoWidthColMode & iGAutoWidthColMode.Header) != 0)
				{
					if (disp == iGColDisposition.Normal || disp == iGColDisposition.AboveRowText)
					{
						if (this.fHeaderVisible)
						{
							int colHdrNeededW = 0;

							int lastSpanCellIndex = -1;
							int spanCellIndex;

							IiGControlPaint controlPaint, customDrawControlPaint;
							iGIndent rowHdrSectionIndent;
							bool hasColSorting;
							this.GetHeaderDrawParams(true, out controlPaint, out customDrawControlPaint, out rowHdrSectionIndent, out hasColSorting);
							
							int sortedNotGroupedColCount = this.GetSortedNotGroupedColCount();

							for (int r = 0; r < this.fHeaderRowCount; r++)
							{
								if (this.fHeaderRows[r].Visible)
								{
									int i2 = r * this.fColCount;
									spanCellIndex = this.fHeaderSpanMap[i2 + colIndex];
									// A visible row that maps to the same span cell as the last
									// row measured is skipped, so a cell merged down several rows
									// counts only once.
									if (spanCellIndex == lastSpanCellIndex) continue;
									lastSpanCellIndex = spanCellIndex;

									if (!(colOrder != 0 && spanCellIndex == this.fHeaderSpanMap[i2 + this.fColIdxFromOrd[colOrder - 1]]))
									{
										if (!(colOrder < this.fColCount - 1 && spanCellIndex == this.fHeaderSpanMap[i2 + this.fColIdxFromOrd[colOrder + 1]]))
										{
											iGColHdrData colHdrData = this.fColHdrs[spanCellIndex];

											int availableHeight = this.GetColHdrContentsHeight(r);
											availableHeight -= rowHdrSectionIndent.fTop + rowHdrSectionIndent.fBottom;

											Font font = this.GetUniCellFont(iGGridSection.Header, r, colIndex, colHdrData.Style, null, this.fColDatas[colIndex].ColHdrStyle, iGControlState.Normal, false, false, false, false);

											int sortIndex = this.GetColHdrSortIndexForDrawing(r, colIndex, false, sortedNotGroupedColCount);

											int neededW = this.GetUniCellContentsWithIndentsWidth(iGGridSection.Header, grfx, font, availableHeight, colHdrData.Value, null, colHdrData.ImageIndex, r, colIndex, colHdrData.Style, null, this.fColDatas[colIndex].ColHdrStyle, controlPaint, sortIndex, false, true);

											if (tabVis)
											{
												// For the column that holds the tree or tab, the
												// header need is reduced by one level indent per
												// group object column.
												neededW -= this.fLevelIndent * collapseObjectColspan;
											}
											
											if (neededW > colHdrNeededW) colHdrNeededW = neededW;
										}
									}
								}
							}
								
							// Grid lines and indents are added only when some header content was
							// measured, so an empty header does not widen the column.
							if (colHdrNeededW > 0)
							{
								colHdrNeededW += this.GetHeaderVGridLineWidth(colOrder, this.IsGridLineVisible(fFrozenColsSeparatingLineStyle, iGOrientation.Vertical, true), lastFrozenColOrder);
								
								colHdrNeededW += rowHdrSectionIndent.fLeft + rowHdrSectionIndent.fRight;

								if (colHdrNeededW > normalMaxW) normalMaxW = colHdrNeededW;
							}
						}
					}
				}
			}

			// This finds the first unbroken run of non-extra columns, counted from order 0; the
			// first extra column after that run ends it.
			int visibleColumnCount = 0;
			int minColOrder = -1;
			for (int i = 0; i < fColCount; i++)
			{
				if (this.IsExtraCol(i))
				{
					if (minColOrder != -1) break;
				}
				else
				{
					if (minColOrder == -1) minColOrder = i;
					visibleColumnCount++;
				}
			}

			if (!(disp == iGColDisposition.Auxiliary))
			{
				int bufferW;
				if (disp == iGColDisposition.RowText)
				{
					bufferW = this.GetSumOfColWidthsAboveRowText();
				}
				else
				{
					bufferW = autoWidthColData.Width;
				}
				
				int minWidth;
				int maxWidth;
				// The out arguments come back in maxWidth, minWidth order. The need is then
				// clamped, so it may end up smaller than the content width.
				this.GetColsMinMaxWidth(colOrder, 1, autoWidthColIntX, autoWidthColIntX + bufferW, false, false, out maxWidth, out minWidth);
				if (normalMaxW > maxWidth)
				{
					normalMaxW = maxWidth;
				}
				else if (normalMaxW < minWidth)
				{
					normalMaxW = minWidth;
				}
			}

			if (disp == iGColDisposition.Auxiliary || disp == iGColDisposition.RowText)
			{
				// Group rows are limited by the total width of the visible columns, not counting
				// the group level area.
				int fixedWidth = this.fVisibleColsWidthPlusGroupObjectLevelArea - this.GetGroupLevelsExtraWidth();

				int reqX = this.GetCellsAreaLeft_NoRightToLeft();
				// With right-to-left layout the x range is mirrored from the control's right edge.
				if (rightToLeft) reqX = Width - reqX - fixedWidth;
				if (minColOrder != -1)
				{
					int maxWidth, minWidth;
					this.GetColsMinMaxWidth(minColOrder, visibleColumnCount, reqX, reqX + fixedWidth, false, false, out maxWidth, out minWidth);
					if (groupMaxW > maxWidth)
					{
						groupMaxW = maxWidth;
					}
					else if (groupMaxW < minWidth)
					{
						groupMaxW = minWidth;
					}
				}
			}

			bool colsWidthsChanged = false;
			int oldW;
			if (disp == iGColDisposition.RowText || disp == iGColDisposition.Auxiliary)
			{
				int[] oldColWidths;
				int allowSizeCount;
				if (disp == iGColDisposition.RowText)
				{
					oldW = this.GetDataForSetColsWidths(fRowTextStartColNear, rowTextEndColOrder - fRowTextStartColNear + 1, out allowSizeCount, out oldColWidths);
					// A row-text column grows over the columns it covers; it may shrink only when
					// allowDecrease is set.
					if (allowDecrease || normalMaxW >= oldW)
					{
						if ((allowSizeCount >= 1) && (this.SetColsWidths(fRowTextStartColNear, oldColWidths, allowSizeCount, normalMaxW - oldW) != 0))
						{
							colsWidthsChanged = true;
							if (this.fAutoResizeCols) this.DoAutoResizeCols(minColOrder, rowTextEndColOrder - minColOrder + 1, false, false, false);
						}
					}
				}

				// Spreading the group row need over all visible columns is skipped while columns
				// fill the grid width automatically.
				if (!this.fAutoResizeCols)
				{
					int rowTextAllowSizeCount;
					oldW = this.GetDataForSetColsWidths(minColOrder, visibleColumnCount, fRowTextStartColNear, rowTextEndColOrder - fRowTextStartColNear + 1, out allowSizeCount, out rowTextAllowSizeCount, out oldColWidths);
					if ((allowDecrease || groupMaxW >= oldW) && (allowSizeCount >= 1) && (this.SetColsWidths(minColOrder, oldColWidths, fRowTextStartColNear, rowTextEndColOrder - fRowTextStartColNear + 1, allowSizeCount, rowTextAllowSizeCount, groupMaxW - oldW) != 0))
					{
						colsWidthsChanged = true;
					}
				}
			}
			else
			{
				oldW = autoWidthColData.Width;
				// Without allowDecrease a column never gets narrower, and nothing is refreshed in
				// that case.
				if (!allowDecrease && normalMaxW < oldW) return;
				if (this.SetColWidthInternal(colIndex, normalMaxW))
				{
					colsWidthsChanged = true;
					if (this.fAutoResizeCols)
					{
						// The autosized column and all columns before it in order are kept fixed
						// while the remaining ones absorb the change.
						this.DoAutoResizeCols(0, colOrder + 1, false, false, false);
					}
				}
			}

			if (colsWidthsChanged)
			{
				// Widths changed on purpose here, so the snapshot used for fill sizing is dropped
				// and the next fill starts from the new widths.
				this.NullOldColWidths();
				this.AutoHeightHeaderOnEvent(iGAutoHeightEvents.OnResizeCol, false);
				this.AutoHeightFooterOnEvent(iGAutoHeightEvents.OnResizeCol, false);
				this.InvalidateGridAndAdjustScrollBarsIfRedraw();
			}
		}

		/// <summary>
		/// Sets the width of columns to make the entire cell data of the autoresizing columns readable.
		/// </summary>
		/// <param name="checkRowParms">Indicates whether you use the <paramref name="rowIndex"/> and <paramref name="rowCount"/> parameters to specify a row range.</param>
		/// <param name="rowIndex">The first row index of the row range being regarded in the column autosize.</param>
		/// <param name="rowCount">The row count of the row range being regarded in the column autosize.</param>
		internal void AutoWidthCols(bool checkRowParms, int rowIndex, int rowCount)
		{
			this.BeginUpdate();
			for (int drawColOrder = 0; drawColOrder < fColCount; drawColOrder++)
			{
				int colOrder = this.DrawColOrderToColOrder(drawColOrder);
				int autoWidthColIndex = this.fColIdxFromOrd[colOrder];
				iGColDisposition disp = this.GetColDisposition(colOrder);
				if (!(disp == iGColDisposition.Auxiliary))
				{
					// Row-text columns are widened only, never narrowed; auxiliary columns are
					// skipped.
					this.AutoWidthCol(autoWidthColIndex, checkRowParms, rowIndex, rowCount, !(disp == iGColDisposition.RowText));
				}
			}

			this.EndUpdate();
		}

		/// <summary>
		/// Resizes the columns that allow sizing so that the visible columns fill the available grid width.
		/// </summary>
		public void DoAutoResizeCols()
		{
			// With no excluded columns, every sizable visible column takes part, and the header,
			// footer and scrollbars are updated afterwards.
			DoAutoResizeCols(0, 0, true, true, true);
		}

		private void DoAutoResizeCols(bool adjustScrollBars)
		{
			DoAutoResizeCols(0, 0, adjustScrollBars, true, true);
		}

		private void NullOldColWidths()
		{
			this.fOldColsWidths = null;
		}
		
		internal void DoAutoResizeCols(int exceptColOrder, int exceptColCount, bool adjustScrollBars, bool autoHeightHeaderIfNeed, bool autoHeightFooterIfNeed)
		{
			// The widths snapshot is taken once and reused by later calls until NullOldColWidths
			// clears it, so every redistribution is measured against the same baseline rather than
			// against widths that earlier calls already changed.
			if (this.fOldColsWidths == null)
			{
				this.GetDataForSetColsWidths(0, this.fColCount, out this.fVisibleAllowSizeCount, out this.fOldColsWidths);
				this.fOldColsWidth = this.fVisibleColsWidthPlusGroupObjectLevelArea;
			}

			int borderSize = this.GetBorderSize();
			
			int rowHdrWidth = this.fRowHeader.EffectiveWidth();
			int totalWidth = this.Width - 2 * borderSize - rowHdrWidth;
			
			int totalHeight = this.Height - 2 * borderSize - this.GetHeaderAreaHeight();
			
			// A visible vertical scrollbar takes its width out of the space the columns may fill.
			if (this.GetScrollBarVisible(this.fVisibleRowsHeight, totalHeight, this.fVScrollBarVisibility)) totalWidth -= this.fVScrollBar.Width;
			
			int allowSizeCount = this.fVisibleAllowSizeCount;
			
			// The array is indexed relative to exceptColOrder, so its length must equal
			// exceptColCount.
			bool[] origAllowSize = new bool[exceptColCount];
			
			// Spare width is the usable client width minus the total width in the snapshot. For
			// example, a usable width of 500 and a snapshot total of 400 leave 100 to spread.
			int diff = totalWidth - this.fOldColsWidth;
			
			int colIndex;
			iGColData colData;

			// Excluded columns keep their current width. Growth they gained since the snapshot is
			// taken out of the spare width, and they stop counting as sizable. In the example
			// above, an excluded column that grew by 30 since the snapshot leaves 70 for the
			// others.
			for (int i = exceptColOrder + exceptColCount - 1; i >= exceptColOrder; i--)
			{
				colIndex = this.fColIdxFromOrd[i];
				colData = this.fColDatas[colIndex];
				if (this.IsColVisible(colData.Visible, colData.ShowWhenGrouped, colIndex))
				{
					if (colData.AllowSizing) allowSizeCount--;
					diff -= colData.Width - this.fOldColsWidths[i];
				}
				
				origAllowSize[i - exceptColOrder] = colData.AllowSizing;
				// Sizing is switched off here only so that SetColsWidths leaves these columns
				// alone; the loop at the end puts the saved flags back.
				this.fColDatas[colIndex].AllowSizing = false;
			}
			
			// Header and footer heights and the scrollbars are updated only when at least one
			// width actually changed.
			if (this.SetColsWidths(0, this.fOldColsWidths, allowSizeCount, diff) != 0)
			{
				if (autoHeightHeaderIfNeed) this.AutoHeightHeaderOnEvent(iGAutoHeightEvents.OnResizeCol, false);
				if (autoHeightFooterIfNeed) this.AutoHeightFooterOnEvent(iGAutoHeightEvents.OnResizeCol, false);
				
				if (this.fRedraw & adjustScrollBars)
				{
					this.AdjustScrollBars();
					this.Invalidate();
				}
			}
			
			// This must run after SetColsWidths, in the same range as the loop above, to put back
			// each column's AllowSizing flag.
			for (int i = exceptColOrder + exceptColCount - 1; i >= exceptColOrder; i--)
			{
				this.fColDatas[fColIdxFromOrd[i]].AllowSizing = origAllowSize[i - exceptColOrder];
			}
		}

		#endregion

		#region   = Miscellaneous =

		protected virtual void OnCustomDrawCellGetWidth(iGCustomDrawCellGetWidthEventArgs e)
		{
			if (this.CustomDrawCellGetWidth != null) this.CustomDrawCellGetWidth(this, e);
		}

		protected virtual void OnCustomDrawCellGetHeight(iGCustomDrawCellGetHeightEventArgs e)
		{
			if (this.CustomDrawCellGetHeight != null) this.CustomDrawCellGetHeight(this, e);
		}

		protected virtual void OnCustomDrawColHdrGetWidth(iGCustomDrawColHdrGetWidthEventArgs e)
		{
			if (this.CustomDrawColHdrGetWidth != null) this.CustomDrawColHdrGetWidth(this, e);
		}

		protected virtual void OnCustomDrawColHdrGetHeight(iGCustomDrawColHdrGetHeightEventArgs e)
		{
			if (this.CustomDrawColHdrGetHeight != null) this.CustomDrawColHdrGetHeight(this, e);
		}
		
		private bool IsGroupRow(int rowIndex)
		{
			return this.IsGroupRow(GetRowDataInternal(rowIndex));
		}

		private bool IsGroupRow(iGRowData rowData)
		{
			return this.IsGroupRow(rowData.Type);
		}

		private bool IsGroupRow(iGRowType rowType)
		{
			return rowType == iGRowType.AutoGroupRow ||
				rowType == iGRowType.ManualGroupRow;
		}

		/// <summary>
		/// Gets a value specifying whether the specified row is an even row or odd row.
		/// </summary>
		/// <param name="rowIndex">The row index of the row to check.</param>
		internal bool IsEvenRowInternal(int rowIndex)
		{
			int incFoldMove;
			bool startEvenVisible;
			int currentFoldIndex;

			if (rowIndex < this.fFrozenRowCount)
			{ // is frozen
				incFoldMove = 1;
				startEvenVisible = false;
				currentFoldIndex = 0;
			}
			else
			{
				if (rowIndex >= fViewportFirstRowIndex)
				{ // is in middle but below or equal to VRFI
					incFoldMove = 1;
				}
				else
				{ // is in middle but above VRFI
					// Rows above the viewport's first row are reached by walking backwards, so the
					// cost grows with their distance from the viewport rather than from row 0.
					incFoldMove = -1;
				}
				// An odd count of visible rows before the viewport's first row makes that row
				// start as even.
				startEvenVisible = fViewportFirstRowVisibleCountBefore % 2 == 1;

				currentFoldIndex = fViewportFirstRowIndex;
			}			
			
			bool result = startEvenVisible;
			// The parity is found by walking from a start row toward rowIndex and flipping once
			// per visible row passed; rowIndex itself is not counted. Frozen rows start at row 0
			// with false; other rows start at the viewport's first row, whose parity comes from
			// the number of visible rows before it. For example, with the viewport's first row at
			// 10 and 3 visible rows before it, the walk starts true; for row 12 with rows 10 and
			// 11 visible it flips twice and returns true.
			while ((currentFoldIndex != rowIndex) && currentFoldIndex >= 0 && currentFoldIndex < fRowCount)
			{
				if (this.IsRowVisibleInternal(currentFoldIndex))
				{
					result = !result;
				}
				currentFoldIndex += incFoldMove;
			}
						
			return result;
		}

		internal void SetRowVisibleParentExpanded(int rowIndex, bool value)
		{

			bool realChanged = SetRowVisibleParentExpandedInternal(rowIndex, value, true);
			InvalidateGridAndAdjustScrollBarsIfRedraw(realChanged);
		}

		private bool SetRowVisibleParentExpandedInternal(int rowIndex, bool value, bool adjustViewportFirstRowVars)
		{
			iGRowNavigator nav = fRowsMap[rowIndex];
			iGRowData rowData = fPages[nav.PageIndex].GetRowData(nav.RowIndex);
			// Nothing is changed or redrawn when the flag already has the requested value, and
			// false is returned.
			if (rowData.VisibleParentExpanded == value)
			{ // Nothing changes
				return false;
			}

			fPages[nav.PageIndex].SetRowVisibleParentExpanded(nav.RowIndex, value);
			bool oldRealHeight = IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded);
			bool newRealHeight = IsRowVisibleInternal(rowData.Visible, value);
			// The height passed is the same before and after, so only the change in visibility
			// matters to the update.
			return RowHeightOrVisibleChanged(rowIndex, oldRealHeight, newRealHeight, rowData.Height, rowData.Height, adjustViewportFirstRowVars);
		}

		internal bool IsRowVisibleInternal(int rowIndex)
		{
			iGRowData rowData = this.GetRowDataInternal(rowIndex);
			return IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded);
		}

		/// <summary>
		/// Gets value specifing whether the row is visible for both itself and its parent expanded state.
		/// </summary>
		internal bool IsRowVisibleInternal(bool rowDataVisible, bool rowDataVisibleParentExpanded)
		{
			// A row is shown only when it is visible itself and its parent is expanded.
			return rowDataVisible && rowDataVisibleParentExpanded;
		}
		
		/// <summary>
		/// Returns true when no row before rowIndex is visible, whether or not the row itself is
		/// visible.
		/// </summary>
		private bool IsRowFirstVisible(int rowIndex)
		{
			CheckRowIndex(rowIndex);

			iGRowData rowData;
			for (int i = rowIndex - 1; i >= 0; i--)
			{
				rowData = GetRowDataInternal(i);
				if (IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded))
				{
					return false;
				}
			}

			return true;
		}

		#endregion
		
		#endregion
	}

}
