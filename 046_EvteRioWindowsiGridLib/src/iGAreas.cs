using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	#region iGHeader

	/// <summary>The column header of the grid.</summary>
	public class iGHeader
	{
		internal static readonly Font cDefaultFont = null;
		internal static readonly Color cDefaultForeColor = Color.Empty;
		internal static readonly Color cDefaultSortInfoColor = SystemColors.ControlDark;
		internal static readonly Color cDefaultHotTrackForeColor = Color.Empty;
		internal static readonly Color cDefaultHotTrackBackColor = Color.Empty;
		internal static readonly Color cDefaultPressedItemBackColor = Color.Empty;
		internal static readonly ImageList cDefaultImageList = null;
		internal static readonly iGPenStyle cDefaultGridLinesStyle = new iGPenStyle(SystemColors.ControlDark, DashStyle.Solid, 1);
		internal static readonly iGPenStyle cDefaultSeparatingLine = new iGPenStyle(SystemColors.ControlDark, DashStyle.Solid, 0);

		private readonly iGrid fGrid;

		internal iGHeader(iGrid grid)
		{
			fGrid = grid;
		}

		public bool Visible
		{
			get { return fGrid.HeaderVisibleInternal; }
			set { fGrid.HeaderVisibleInternal = value; }
		}

		/// <summary>The height of the header: the sum of its visible rows. Setting it shares the height among the rows.</summary>
		public int Height
		{
			get
			{
				int h = 0;
				// Hidden header rows add nothing to the height.
				for (int r = 0; r < fGrid.fHeaderRowCount; r++)
				{
					if (fGrid.fHeaderRows[r].Visible)
						h += fGrid.fHeaderRows[r].Height;
				}
				return h;
			}
			set
			{
				int count = fGrid.fHeaderRowCount;
				for (int r = 0; r < count; r++)
				{
					// Splits the value evenly, and the first rows get the remainder. For example,
					// 50 over 3 rows gives 17, 17 and 16. Hidden rows get a share too, so the
					// getter can return less than was set. With no rows, the loop never runs and
					// nothing is divided.
					int h = value / count + (r < value % count ? 1 : 0);
					fGrid.SetHeaderRowHeight(r, h, true);
				}
			}
		}

		public bool AllowPress
		{
			get { return fGrid.fHeaderAllowPress; }
			set { fGrid.fHeaderAllowPress = value; }
		}

		public Font Font
		{
			get { return fGrid.fHeaderFont; }
			// A font changes the layout, so the scroll bars are adjusted too. Colour setters only
			// repaint.
			set { fGrid.fHeaderFont = value; fGrid.InvalidateGridAndAdjustScrollBarsIfRedraw(); }
		}

		public Color ForeColor
		{
			get { return fGrid.fHeaderForeColor; }
			set { fGrid.fHeaderForeColor = value; fGrid.Invalidate(); }
		}

		public Color SortInfoColor
		{
			get { return fGrid.fHeaderSortInfoColor; }
			set { fGrid.fHeaderSortInfoColor = value; fGrid.Invalidate(); }
		}

		public ImageList ImageList
		{
			get { return fGrid.fHeaderImageList; }
			set { fGrid.SetHeaderImageList(value); }
		}

		public bool HotTracking
		{
			get { return fGrid.fHeaderHotTracking; }
			set { fGrid.fHeaderHotTracking = value; }
		}

		public iGPenStyle SeparatingLine { get { return fGrid.fHeaderSeparatingLine; } }

		/// <summary>The cells of the header, by header row and column.</summary>
		public iGColHdrCollection Cells { get { return fGrid.fColHdrCollection; } }

		/// <summary>The rows of the header.</summary>
		public iGHdrRowCollection Rows { get { return fGrid.fHeaderRowCollection; } }
	}

	#endregion

	#region iGFooter, iGGroupBox

	/// <summary>The footer of the grid.</summary>
	public class iGFooter
	{
		internal static readonly Color cDefaultBackColor = SystemColors.Control;
		internal static readonly Color cDefaultForeColor = SystemColors.ControlText;
		internal static readonly iGPenStyle cDefaultSeparatingLine = new iGPenStyle(SystemColors.ControlDark, DashStyle.Solid, 0);

		private readonly iGrid fGrid;

		internal iGFooter(iGrid grid)
		{
			fGrid = grid;
		}

		public bool Visible
		{
			get { return fGrid.fFooterVisible; }
			set
			{
				fGrid.fFooterVisible = value;
				fGrid.InvalidateGridAndAdjustScrollBarsIfRedraw();
			}
		}

		public iGFooterCellCollection Cells { get { return fGrid.fFooterCellCollection; } }
		public iGFooterRowCollection Rows { get { return fGrid.fFooterRowCollection; } }
	}

	/// <summary>The colours of the group box.</summary>
	public static class iGGroupBox
	{
		internal static readonly Color cDefaultBackColor = SystemColors.ControlDark;
		internal static readonly Color cDefaultColHdrBorderColor = SystemColors.ControlDarkDark;
		internal static readonly Color cDefaultHintBackColor = SystemColors.ControlDark;
		internal static readonly Color cDefaultHintForeColor = SystemColors.ControlLightLight;
	}

	#endregion

	#region iGGridLines, iGFrozenArea

	/// <summary>The grid lines of the cells.</summary>
	public class iGGridLines
	{
		internal static readonly iGPenStyle cDefaultGridLineStyle = new iGPenStyle(SystemColors.Control, DashStyle.Solid, 1);
		internal static readonly iGPenStyle cDefaultFrozenAreaGridLineStyle = new iGPenStyle(SystemColors.ControlDark, DashStyle.Solid, 1);

		private readonly iGrid fGrid;

		internal iGGridLines(iGrid grid)
		{
			fGrid = grid;
		}

		public iGGridLinesMode Mode
		{
			get { return fGrid.fGridLinesMode; }
			set
			{
				fGrid.fGridLinesMode = value;
				fGrid.InvalidateGridAndAdjustScrollBarsIfRedraw();
			}
		}

		public iGPenStyle Horizontal { get { return fGrid.fHGridLinesStyle; } }
		public iGPenStyle Vertical { get { return fGrid.fVGridLinesStyle; } }
		public iGPenStyle HorizontalLastRow { get { return fGrid.fHLastRowGridLineStyle; } }
		public iGPenStyle VerticalLastCol { get { return fGrid.fVLastColGridLineStyle; } }
		public iGPenStyle HorizontalExtended { get { return fGrid.fHExtendedGridLineStyle; } }
		public iGPenStyle VerticalExtended { get { return fGrid.fVExtendedGridLineStyle; } }
		public iGPenStyle GroupRows { get { return fGrid.fGroupRowsGridLinesStyle; } }

		public iGExtendGridLinesMode ExtendMode
		{
			get { return fGrid.fExtendGridLinesMode; }
			set { fGrid.fExtendGridLinesMode = value; fGrid.Invalidate(); }
		}

		public iGGridLinesZOrder ZOrder
		{
			get { return fGrid.fGridLinesZOrder; }
			set { fGrid.fGridLinesZOrder = value; fGrid.Invalidate(); }
		}
	}

	/// <summary>The frozen rows and columns.</summary>
	public class iGFrozenArea
	{
		private readonly iGrid fGrid;

		internal iGFrozenArea(iGrid grid)
		{
			fGrid = grid;
		}

		public int RowCount
		{
			get { return fGrid.FrozenRowCount; }
			set { fGrid.FrozenRowCount = value; }
		}

		public int ColCount
		{
			get { return fGrid.FrozenColCount; }
			set { fGrid.FrozenColCount = value; }
		}

		public bool SortFrozenRows
		{
			get { return fGrid.SortFrozenRows; }
			set { fGrid.SortFrozenRows = value; }
		}

		public iGPenStyle RowsSeparatingLine { get { return fGrid.FrozenRowsSeparatingLine; } }
		public iGPenStyle ColsSeparatingLine { get { return fGrid.FrozenColsSeparatingLine; } }
	}

	#endregion

	#region iGRowHeader

	/// <summary>The row header: a column of buttons left of the cells that shows the current row.</summary>
	public class iGRowHeader : IDisposable
	{
		private readonly iGrid fGrid;
		private bool fVisible;
		private int fWidth = 18;
		private Color fBackColor = SystemColors.Control;
		private Color fHotTrackBackColor = Color.Empty;
		private Color fPressedItemBackColor = Color.Empty;
		private bool fHotTracking = true;
		private iGPenStyle fVGridLinesStyle = new iGPenStyle(SystemColors.ControlDark, DashStyle.Solid, 1);
		private iGPenStyle fHGridLinesStyle = new iGPenStyle(SystemColors.ControlDark, DashStyle.Solid, 1);

		internal iGRowHeader(iGrid grid)
		{
			fGrid = grid;
		}

		public bool Visible
		{
			get { return fVisible; }
			// Showing or hiding the header changes the width of the cells area, so the scroll bars
			// are adjusted.
			set { fVisible = value; fGrid.InvalidateGridAndAdjustScrollBarsIfRedraw(); }
		}

		public int Width
		{
			get { return fWidth; }
			set
			{
				// Negative widths are rejected. A width of 0 is allowed, and then nothing is
				// drawn.
				if (value < 0)
					throw new ArgumentOutOfRangeException("value");
				fWidth = value;
				fGrid.InvalidateGridAndAdjustScrollBarsIfRedraw();
			}
		}

		public Color BackColor { get { return fBackColor; } set { fBackColor = value; fGrid.Invalidate(); } }
		public Color HotTrackBackColor { get { return fHotTrackBackColor; } set { fHotTrackBackColor = value; } }
		public Color PressedItemBackColor { get { return fPressedItemBackColor; } set { fPressedItemBackColor = value; } }
		public bool HotTracking { get { return fHotTracking; } set { fHotTracking = value; } }
		public iGPenStyle VGridLinesStyle { get { return fVGridLinesStyle; } }
		public iGPenStyle HGridLinesStyle { get { return fHGridLinesStyle; } }

		internal int EffectiveWidth()
		{
			// A hidden row header takes no width.
			return fVisible ? fWidth : 0;
		}

		internal void OnThemeChange()
		{
			fGrid.Invalidate();
		}

		/// <summary>Draws the header of one row: background, glyph and its right and bottom lines.</summary>
		internal void DrawRowHdrWithGridLines(Graphics g, int x, int y, int height, int rowIndex,
			iGControlState state, bool selected, bool isLastFrozenRow, bool rightToLeft)
		{
			int width = EffectiveWidth();
			if (width <= 0 || height <= 0)
				return;
			Rectangle bounds = new Rectangle(x, y, width, height);
			Color back = fBackColor;
			// Pressed wins over hot. An empty colour keeps the one before it.
			if (state == iGControlState.Pressed && !fPressedItemBackColor.IsEmpty)
				back = fPressedItemBackColor;
			else if (state == iGControlState.Hot && fHotTracking && !fHotTrackBackColor.IsEmpty)
				back = fHotTrackBackColor;
			// Only real rows (rowIndex >= 0) let the grid change the colour or draw the row
			// itself.
			if (rowIndex >= 0)
				back = fGrid.DoRowHdrDynamicBackColor(rowIndex, state, selected, back);
			// The default background is filled when there is no row, or when
			// DoCustomDrawRowHdrBackground returns true.
			if (rowIndex < 0 || fGrid.DoCustomDrawRowHdrBackground(rowIndex, g, bounds, state, selected))
			{
				using (SolidBrush b = new SolidBrush(back))
					g.FillRectangle(b, bounds);
			}
			// The glyph is drawn only when DoCustomDrawRowHdrForeground returns true.
			if (rowIndex >= 0 && fGrid.DoCustomDrawRowHdrForeground(rowIndex, g, bounds, Rectangle.Empty, state, selected))
				DrawRowHdrGlyph(g, fGrid.GetRowHdrGlyph(rowIndex), x, y, width, height, rightToLeft);
			int vw = fVGridLinesStyle.Width;
			if (vw > 0)
			{
				using (Pen p = fVGridLinesStyle.CreatePen())
				{
					// The vertical line lies on the last pixel column inside the bounds, on the
					// left edge in a right-to-left layout.
					int lx = rightToLeft ? x : x + width - 1;
					g.DrawLine(p, lx, y, lx, y + height - 1);
				}
			}
			// The last frozen row is closed by the frozen rows separating line instead of the
			// normal horizontal line.
			iGPenStyle h = isLastFrozenRow ? fGrid.FrozenRowsSeparatingLine : fHGridLinesStyle;
			if (h.Width > 0)
			{
				using (Pen p = h.CreatePen())
					g.DrawLine(p, x, y + height - 1, x + width - 1, y + height - 1);
			}
		}

		/// <summary>Draws a glyph: a triangle pointing at the current row, a pencil-like bar while editing.</summary>
		internal void DrawRowHdrGlyph(Graphics g, iGRowHdrGlyph glyph, int x, int y, int width, int height, bool rightToLeft)
		{
			if (glyph == iGRowHdrGlyph.None)
				return;
			// For example, a header 18 wide and 20 high gives min(18, 20) - 4 = 14, capped at 8. A
			// row 10 high gives 6. At 4 pixels or less, nothing is drawn.
			int size = Math.Min(Math.Min(width, height) - 4, 8);
			if (size <= 0)
				return;
			int cx = x + width / 2;
			int cy = y + height / 2;
			using (SolidBrush b = new SolidBrush(SystemColors.ControlText))
			{
				if (glyph == iGRowHdrGlyph.CurRow)
				{
					int half = size / 2;
					// With size 8, half is 4. The triangle spans cx - 2 to cx + 3 and cy - 4 to cy
					// + 4, pointing right, or pointing left when mirrored.
					Point[] pts = rightToLeft
						? new Point[] { new Point(cx + half / 2, cy - half), new Point(cx + half / 2, cy + half), new Point(cx - half / 2 - 1, cy) }
						: new Point[] { new Point(cx - half / 2, cy - half), new Point(cx - half / 2, cy + half), new Point(cx + half / 2 + 1, cy) };
					g.FillPolygon(b, pts);
				}
				else
				{
					// Any other glyph is a 2-pixel vertical bar with 6-pixel caps at its top and
					// bottom.
					g.FillRectangle(b, cx - 1, cy - size / 2, 2, size);
					g.FillRectangle(b, cx - 3, cy - size / 2, 6, 1);
					g.FillRectangle(b, cx - 3, cy + size / 2 - 1, 6, 1);
				}
			}
		}

		public void Dispose()
		{
		}
	}

	#endregion

	#region Helpers

	/// <summary>The strings the grid shows to its users.</summary>
	public class iGUIStrings
	{
		private readonly iGrid fGrid;
		internal string fGroupBoxHintText = "Drag a column header here to group by that column.";
		private string fSearchWindowLabelNext = "Next";
		private string fSearchWindowLabelPrev = "Previous";

		internal iGUIStrings(iGrid grid)
		{
			fGrid = grid;
		}

		public string GroupBoxHintText
		{
			get { return fGroupBoxHintText; }
			set { fGroupBoxHintText = value; fGrid.Invalidate(); }
		}

		public string SearchWindowLabelNext { get { return fSearchWindowLabelNext; } set { fSearchWindowLabelNext = value; } }
		public string SearchWindowLabelPrev { get { return fSearchWindowLabelPrev; } set { fSearchWindowLabelPrev = value; } }
	}

	/// <summary>What a cell shows: its text, image and check state.</summary>
	internal struct iGCellContents
	{
		public string Text;
		public bool DrawText;
		public int ImageIndex;
		public ImageList ImageList;
		public bool DrawImage;
		public CheckState CheckState;
	}

	/// <summary>The data of a range selection made with the mouse.</summary>
	internal class iGSelectCellsData
	{
		public int EndRowIndex;
		public int EndColOrder;
		public Rectangle EndBounds;
		public Rectangle CellsAreaBounds;
		public int OldHScrollValue;
		public int OldVScrollValue;
		public int AutoScrollDX;
		public int AutoScrollDY;

		public iGSelectCellsData(int endRowIndex, int endColOrder, Rectangle endBounds, Rectangle cellsAreaBounds,
			int autoScrollDX, int autoScrollDY, int oldHScrollValue, int oldVScrollValue)
		{
			AutoScrollDX = autoScrollDX;
			AutoScrollDY = autoScrollDY;
			EndRowIndex = endRowIndex;
			EndColOrder = endColOrder;
			EndBounds = endBounds;
			CellsAreaBounds = cellsAreaBounds;
			OldHScrollValue = oldHScrollValue;
			OldVScrollValue = oldVScrollValue;
		}
	}

	/// <summary>Shades of colours for drawing 3D edges.</summary>
	internal static class iGColorManager
	{
		public static Color GetColorControlDark(Color color)
		{
			return ControlPaint.Dark(color);
		}

		public static Color GetColorControlLight(Color color)
		{
			return ControlPaint.Light(color);
		}
	}

	/// <summary>Places images and indents in cells, for left-to-right and right-to-left layouts.</summary>
	internal static class iGAligner
	{
		/// <summary>Swaps the left and right indents for a right-to-left layout.</summary>
		public static iGIndent RtlTranslateIndent(iGIndent indent)
		{
			return new iGIndent(indent.fRight, indent.fTop, indent.fLeft, indent.fBottom);
		}

		/// <summary>Moves (x, y), the corner of an area of the given size, to where an image of the given size
		/// goes with the alignment and the indent.</summary>
		public static void AdjustImageLocation(ref int x, ref int y, int areaWidth, int areaHeight,
			int imageWidth, int imageHeight, ContentAlignment align, iGIndent indent, bool rightToLeft)
		{
			// Both the alignment and the indent are mirrored before the position is computed.
			if (rightToLeft)
			{
				align = RtlTranslateAlignment(align);
				indent = RtlTranslateIndent(indent);
			}
			x += indent.fLeft;
			y += indent.fTop;
			// The image is placed inside the area less its indents. For example, area 100, indents
			// 2 and 2, image 16, centred: x += 2 + (96 - 16) / 2 = 42. An image larger than the
			// area gets a negative offset.
			areaWidth -= indent.fLeft + indent.fRight;
			areaHeight -= indent.fTop + indent.fBottom;
			// The horizontal and vertical placements are computed separately. Left and top
			// alignments leave the coordinate at the indent.
			switch (align)
			{
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					x += (areaWidth - imageWidth) / 2;
					break;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					x += areaWidth - imageWidth;
					break;
			}
			switch (align)
			{
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					y += (areaHeight - imageHeight) / 2;
					break;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					y += areaHeight - imageHeight;
					break;
			}
		}

		/// <summary>Mirrors an alignment for a right-to-left layout.</summary>
		public static ContentAlignment RtlTranslateAlignment(ContentAlignment align)
		{
			switch (align)
			{
				case ContentAlignment.TopLeft: return ContentAlignment.TopRight;
				case ContentAlignment.TopRight: return ContentAlignment.TopLeft;
				case ContentAlignment.MiddleLeft: return ContentAlignment.MiddleRight;
				case ContentAlignment.MiddleRight: return ContentAlignment.MiddleLeft;
				case ContentAlignment.BottomLeft: return ContentAlignment.BottomRight;
				case ContentAlignment.BottomRight: return ContentAlignment.BottomLeft;
			}
			// Centre alignments stay as they are.
			return align;
		}
	}

	#endregion
}
