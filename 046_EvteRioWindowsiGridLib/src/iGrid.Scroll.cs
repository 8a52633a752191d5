using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>Data of BeforeRowStateChanged: the row about to be expanded or collapsed; DoDefault = false keeps it as it is.</summary>
	public class iGBeforeRowStateChangedEventArgs : EventArgs
	{
		private readonly int fRowIndex;
		private readonly bool fExpanded;
		private bool fDoDefault = true;

		public iGBeforeRowStateChangedEventArgs(int rowIndex, bool expanded)
		{
			fRowIndex = rowIndex;
			fExpanded = expanded;
		}

		public int RowIndex { get { return fRowIndex; } }

		/// <summary>Whether the row is expanded now.</summary>
		public bool Expanded { get { return fExpanded; } }

		public bool DoDefault { get { return fDoDefault; } set { fDoDefault = value; } }
	}

	/// <summary>Data of AfterRowStateChanged: the row that has been expanded or collapsed.</summary>
	public class iGAfterRowStateChangedEventArgs : EventArgs
	{
		private readonly int fRowIndex;
		private readonly bool fExpanded;

		public iGAfterRowStateChangedEventArgs(int rowIndex, bool expanded)
		{
			fRowIndex = rowIndex;
			fExpanded = expanded;
		}

		public int RowIndex { get { return fRowIndex; } }

		public bool Expanded { get { return fExpanded; } }
	}

	public delegate void iGBeforeRowStateChangedEventHandler(object sender, iGBeforeRowStateChangedEventArgs e);

	public delegate void iGAfterRowStateChangedEventHandler(object sender, iGAfterRowStateChangedEventArgs e);

	public partial class iGrid
	{
		#region Last visible rows and columns

		/// <summary>The last visible row at or before a row index, or -1.</summary>
		internal int GetLastVisibleRowIndex(int fromRowIndex)
		{
			return GetLastVisibleRowIndex(fromRowIndex, 0);
		}

		/// <summary>The last visible row from a row index down to another, or -1.</summary>
		internal int GetLastVisibleRowIndex(int fromRowIndex, int toRowIndex)
		{
			for (int r = Math.Min(fromRowIndex, fRowCount - 1); r >= toRowIndex && r >= 0; r--)
				if (IsRowVisibleInternal(r))
					return r;
			return -1;
		}

		internal int GetLastVisibleFrozenRowIndex()
		{
			return GetLastVisibleRowIndex(fFrozenRowCount - 1, 0);
		}

		/// <summary>The order of the last visible column (the row text column not counted), or -1.</summary>
		internal int GetLastVisibleColOrder()
		{
			for (int colOrder = fColCount - 1; colOrder >= 0; colOrder--)
				if (GetColDisposition(colOrder) != iGColDisposition.Auxiliary && IsColVisible(fColIdxFromOrd[colOrder]))
					return colOrder;
			return -1;
		}

		internal int GetLastVisibleColIndex()
		{
			int colOrder = GetLastVisibleColOrder();
			return colOrder < 0 ? -1 : fColIdxFromOrd[colOrder];
		}

		/// <summary>The order of the last visible frozen column, or -1.</summary>
		internal int GetLastVisibleFrozenColOrder()
		{
			for (int colOrder = Math.Min(fFrozenColCount, fColCount) - 1; colOrder >= 0; colOrder--)
				if (GetColDisposition(colOrder) != iGColDisposition.Auxiliary && IsColVisible(fColIdxFromOrd[colOrder]))
					return colOrder;
			return -1;
		}

		#endregion Last visible rows and columns

		#region Row state events

		[Category("Rows"), Description("Occurs before a row is expanded or collapsed.")]
		public event iGBeforeRowStateChangedEventHandler BeforeRowStateChanged;

		[Category("Rows"), Description("Occurs after a row has been expanded or collapsed.")]
		public event iGAfterRowStateChangedEventHandler AfterRowStateChanged;

		[Category("Cells"), Description("Occurs when a cell is drawn; lets the host change the text, image and check state it shows.")]
		public event iGCellDynamicContentsEventHandler CellDynamicContents;

		/// <summary>Raises BeforeRowStateChanged; returns whether the change may go on.</summary>
		internal bool DoBeforeRowStateChanged(int rowIndex, bool expanded)
		{
			iGBeforeRowStateChangedEventArgs e = new iGBeforeRowStateChangedEventArgs(rowIndex, expanded);
			if (BeforeRowStateChanged != null)
				BeforeRowStateChanged(this, e);
			return e.DoDefault;
		}

		internal void DoAfterRowStateChanged(int rowIndex, bool expanded)
		{
			if (AfterRowStateChanged != null)
				AfterRowStateChanged(this, new iGAfterRowStateChangedEventArgs(rowIndex, expanded));
		}

		#endregion Row state events

		#region Scroll bars

		private void InitializeScrollBars()
		{
			fVScrollBar = new iGDrawnScrollBar(this, true);
			fHScrollBar = new iGDrawnScrollBar(this, false);
			fVScrollObject = new iGScrollBar(this, true);
			fHScrollObject = new iGScrollBar(this, false);
		}

		private iGScrollBarVisibility GetScrollBarVisibility(bool vertical)
		{
			iGScrollBar settings = vertical ? fVScrollObject : fHScrollObject;
			return settings == null ? iGScrollBarVisibility.OnDemand : settings.Visibility;
		}

		/// <summary>Whether a bar with this visibility shows for content of the given extent in the given room.</summary>
		private bool GetScrollBarVisible(int contentExtent, int room, iGScrollBarVisibility visibility)
		{
			switch (visibility)
			{
				case iGScrollBarVisibility.Always:
					return true;
				case iGScrollBarVisibility.Hide:
					return false;
			}
			return contentExtent > room;
		}

		/// <summary>Whether the vertical scroll bar would show with the current rows.</summary>
		private bool GetVScrollBarVisible(int headerAreaHeight, int borderSize)
		{
			int room = Height - 2 * borderSize - headerAreaHeight - GetFooterAreaHeight() - GetHScrollBarHeight();
			return GetScrollBarVisible(fVisibleRowsHeight + fMarginAfterLastRow, room, GetScrollBarVisibility(true));
		}

		/// <summary>Recounts the frozen rows' height and the column totals the layout is built on.</summary>
		private void RecalcColTotals()
		{
			int visibleWidth = 0, frozenWidth = 0, visibleCount = 0, frozenCount = 0;
			int treeOrder = GetTreeColOrderShown();
			int extra = GetGroupLevelsExtraWidth();
			for (int colOrder = 0; colOrder < fColCount; colOrder++)
			{
				int colIndex = fColIdxFromOrd[colOrder];
				if (GetColDisposition(colOrder) == iGColDisposition.Auxiliary || !IsColVisible(colIndex))
					continue;
				int width = fColDatas[colIndex].Width + (colOrder == treeOrder ? extra : 0);
				visibleWidth += width;
				visibleCount++;
				if (colOrder < fFrozenColCount)
				{
					frozenWidth += width;
					frozenCount++;
				}
			}
			if (treeOrder < 0)
				visibleWidth += extra;
			fVisibleColsWidthPlusGroupObjectLevelArea = visibleWidth;
			fFrozenColsWidth = frozenWidth;
			fVisibleColCount = visibleCount;
			fFrozenVisibleColCount = frozenCount;
			fLastVisibleColIndex = GetLastVisibleColIndex();
			int frozenHeight = 0;
			for (int r = 0; r < fFrozenRowCount && r < fRowCount; r++)
				if (IsRowVisibleInternal(r))
					frozenHeight += GetRowDataInternal(r).Height;
			fFrozenRowsHeight = frozenHeight;
		}

		/// <summary>Recounts the visible rows, their height, the last visible row and the column totals.</summary>
		internal void RecalcTotals()
		{
			int height = 0, count = 0, last = -1;
			for (int r = 0; r < fRowCount; r++)
			{
				iGRowData data = GetRowDataInternal(r);
				if (IsRowVisibleInternal(data.Visible, data.VisibleParentExpanded))
				{
					height += data.Height;
					count++;
					last = r;
				}
			}
			fVisibleRowsHeight = height;
			fVisibleRowCount = count;
			fLastVisibleRowIndex = last;
			RecalcColTotals();
		}

		/// <summary>
		/// Lays out the scroll bars: which show, their bounds, their extents (the scrolled rows'
		/// and columns' sizes) and visible parts; keeps their values in range and the viewport in
		/// step with the vertical value.
		/// </summary>
		internal void AdjustScrollBars()
		{
			if (fVScrollBar == null || fHScrollBar == null)
				return;
			RecalcColTotals();
			int border = GetBorderSize();
			int header = GetHeaderAreaHeight();
			int footer = GetFooterAreaHeight();
			int rowHdr = fRowHeader.EffectiveWidth();
			int areaWidth = Width - 2 * border - rowHdr - fFrozenColsWidth;
			int areaHeight = Height - 2 * border - header - footer - fFrozenRowsHeight;
			int contentHeight = fVisibleRowsHeight - fFrozenRowsHeight + fMarginAfterLastRow;
			int contentWidth = fVisibleColsWidthPlusGroupObjectLevelArea - fFrozenColsWidth + fMarginAfterLastCol;
			iGScrollBarVisibility vVis = GetScrollBarVisibility(true);
			iGScrollBarVisibility hVis = GetScrollBarVisibility(false);
			bool vVisible = GetScrollBarVisible(contentHeight, areaHeight, vVis);
			bool hVisible = GetScrollBarVisible(contentWidth, areaWidth - (vVisible ? fVScrollBar.Width : 0), hVis);
			if (!vVisible)
				vVisible = GetScrollBarVisible(contentHeight, areaHeight - (hVisible ? fHScrollBar.Height : 0), vVis);
			if (!fVScrollBarVisible) vVisible = false;
			if (!fHScrollBarVisible) hVisible = false;
			int vWidth = vVisible ? fVScrollBar.Width : 0;
			int hHeight = hVisible ? fHScrollBar.Height : 0;
			bool rightToLeft = RightToLeft == RightToLeft.Yes;
			fVScrollBar.Visible = vVisible;
			fHScrollBar.Visible = hVisible;
			fVScrollBar.Bounds = new Rectangle(rightToLeft ? border : Width - border - vWidth, border + header, vWidth, Math.Max(0, Height - 2 * border - header - hHeight));
			fHScrollBar.Bounds = new Rectangle(rightToLeft ? border + vWidth : border, Height - border - hHeight, Math.Max(0, Width - 2 * border - vWidth), hHeight);
			int oldV = fVScrollBar.Value;
			fVScrollBar.Maximum = Math.Max(0, contentHeight);
			fVScrollBar.LargeChange = Math.Max(1, areaHeight - hHeight);
			fHScrollBar.Maximum = Math.Max(0, contentWidth);
			fHScrollBar.LargeChange = Math.Max(1, areaWidth - vWidth);
			if (fDefaultRow != null)
				fVScrollBar.DefaultSmallChange = fDefaultRow.Height;
			RecalcViewportFirstRowVars();
		}

		/// <summary>After a change of the layout: the scroll bars are laid out again and the grid redrawn.</summary>
		internal void InvalidateGridAndAdjustScrollBarsIfRedraw()
		{
			InvalidateGridAndAdjustScrollBarsIfRedraw(true);
		}

		/// <summary>With adjustScrollBars false only a redraw is done.</summary>
		internal void InvalidateGridAndAdjustScrollBarsIfRedraw(bool adjustScrollBars)
		{
			if (!fRedraw)
				return;
			if (adjustScrollBars)
				AdjustScrollBars();
			Invalidate();
		}

		private void DrawScrollBars(Graphics g)
		{
			iGControlPaintAppearance appearance = fScrollBarSettings == null ? iGControlPaintAppearance.StyleFlat : fScrollBarSettings.Appearance;
			fVScrollBar.Draw(g, appearance);
			fHScrollBar.Draw(g, appearance);
			if (fVScrollBar.Visible && fHScrollBar.Visible)
			{
				Rectangle box = GetSizeBoxBounds();
				using (Brush brush = new SolidBrush(SystemColors.Control))
					g.FillRectangle(brush, box);
				if (IsDrawSizeBox())
					ControlPaint.DrawSizeGrip(g, SystemColors.Control, box);
			}
		}

		private Rectangle GetSizeBoxBounds()
		{
			Rectangle v = fVScrollBar.Bounds;
			Rectangle h = fHScrollBar.Bounds;
			return new Rectangle(v.X, h.Y, v.Width, h.Height);
		}

		/// <summary>The size grip is drawn when the grid sits in the sizable corner of its form.</summary>
		private bool IsDrawSizeBox()
		{
			Form form = FindForm();
			if (form == null || form.FormBorderStyle != FormBorderStyle.Sizable && form.FormBorderStyle != FormBorderStyle.SizableToolWindow)
				return false;
			Point corner = form.PointToClient(PointToScreen(new Point(Width, Height)));
			return Math.Abs(corner.X - form.ClientSize.Width) <= 2 && Math.Abs(corner.Y - form.ClientSize.Height) <= 2;
		}

		internal bool IsPointOverVScrollBar(int x, int y)
		{
			return fVScrollBar.Contains(x, y);
		}

		internal bool IsPointOverHScrollBar(int x, int y)
		{
			return fHScrollBar.Contains(x, y);
		}

		internal bool IsPointOverSizeBox(int x, int y, bool checkDrawn)
		{
			if (!fVScrollBar.Visible || !fHScrollBar.Visible || checkDrawn && !IsDrawSizeBox())
				return false;
			return GetSizeBoxBounds().Contains(x, y);
		}

		internal void NullVScrollBar()
		{
			fVScrollBar.Value = 0;
		}

		/// <summary>Whether there are rows below or above the viewport to scroll to.</summary>
		internal bool IsScrollableVert()
		{
			return fVScrollBar != null && (fVScrollBar.MaxValue > 0 || fVScrollBar.Value > 0);
		}

		internal bool IsScrollableHorz()
		{
			return fHScrollBar != null && (fHScrollBar.MaxValue > 0 || fHScrollBar.Value > 0);
		}

		internal bool CanScrollVert()
		{
			return fVScrollBar.MaxValue > 0;
		}

		internal bool CanScrollHorz()
		{
			return fHScrollBar.MaxValue > 0;
		}

		/// <summary>Scrolls the rows to a position (clamped to the scroll range) and redraws.</summary>
		internal void SetVScrollBarValue(int value, bool adjustScrollBarsFirst)
		{
			if (adjustScrollBarsFirst)
				AdjustScrollBars();
			int old = fVScrollBar.Value;
			fVScrollBar.Value = value;
			if (fVScrollBar.Value == old)
				return;
			RecalcViewportFirstRowVars();
			if (fRedraw)
				Invalidate();
		}

		internal void SetHScrollBarValue(int value, bool adjustScrollBarsFirst)
		{
			if (adjustScrollBarsFirst)
				AdjustScrollBars();
			int old = fHScrollBar.Value;
			fHScrollBar.Value = value;
			if (fHScrollBar.Value == old)
				return;
			if (fRedraw)
				Invalidate();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			if (fVScrollBar != null)
			{
				AdjustScrollBars();
				if (fAutoResizeCols && fRedraw)
					DoAutoResizeCols();
			}
			base.OnSizeChanged(e);
		}

		#endregion Scroll bars

		#region Viewport

		/// <summary>The viewport starts at the first scrolled row, not scrolled; the visible frozen rows come before it.</summary>
		internal void NullViewportFirstRowVars()
		{
			fViewportFirstRowIndex = fFrozenRowCount;
			fViewportFirstRowHiddenHeight = 0;
			int count = 0;
			for (int r = 0; r < fFrozenRowCount && r < fRowCount; r++)
				if (IsRowVisibleInternal(r))
					count++;
			fViewportFirstRowVisibleCountBefore = count;
		}

		/// <summary>
		/// Finds the first row in the viewport from the vertical scroll position: the scrolled
		/// row whose span holds the position, how much of it is scrolled out, and how many
		/// visible rows come before it.
		/// </summary>
		private void RecalcViewportFirstRowVars()
		{
			NullViewportFirstRowVars();
			int value = fVScrollBar == null ? 0 : fVScrollBar.Value;
			int top = 0;
			int count = fViewportFirstRowVisibleCountBefore;
			int lastVisible = -1;
			for (int r = fFrozenRowCount; r < fRowCount; r++)
			{
				iGRowData data = GetRowDataInternal(r);
				if (!IsRowVisibleInternal(data.Visible, data.VisibleParentExpanded))
					continue;
				if (top + data.Height > value)
				{
					fViewportFirstRowIndex = r;
					fViewportFirstRowHiddenHeight = value - top;
					fViewportFirstRowVisibleCountBefore = count;
					return;
				}
				top += data.Height;
				count++;
				lastVisible = r;
			}
			// The position lies past the last row (the bars are being laid out): the viewport
			// starts after it.
			if (lastVisible >= 0)
			{
				fViewportFirstRowIndex = lastVisible + 1;
				fViewportFirstRowHiddenHeight = value - top;
				fViewportFirstRowVisibleCountBefore = count;
			}
		}

		/// <summary>Brings the viewport in step after rows above it grew (or the first row's index moved).</summary>
		internal void AdjustViewportFirstRowVars_Minus(int heightAboveFirstRow)
		{
			RecalcViewportFirstRowVars();
		}

		/// <summary>Brings the viewport in step after rows above it shrank or were hidden.</summary>
		internal void AdjustViewportFirstRowVars_Plus(int heightAboveFirstRow)
		{
			RecalcViewportFirstRowVars();
		}

		/// <summary>
		/// Scrolls so that a row (and a column when colIndex is not -1) is fully in view, as far
		/// as the viewport allows. Frozen rows and columns are always in view.
		/// </summary>
		internal void EnsureVisibleInternal(int rowIndex, int colIndex)
		{
			if (rowIndex < 0 || rowIndex >= fRowCount)
				return;
			AdjustScrollBars();
			if (rowIndex >= fFrozenRowCount && fEnsureVisibleAutoVScroll)
			{
				// A row under a collapsed parent or hidden cannot be shown.
				iGRowData rowData = GetRowDataInternal(rowIndex);
				if (IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded))
				{
					int top = 0;
					for (int r = fFrozenRowCount; r < rowIndex; r++)
						if (IsRowVisibleInternal(r))
							top += GetRowDataInternal(r).Height;
					int room = fVScrollBar.LargeChange;
					int value = fVScrollBar.Value;
					if (top < value)
						value = top;
					else if (top + rowData.Height > value + room)
						value = Math.Min(top, top + rowData.Height - room);
					SetVScrollBarValue(value, false);
				}
			}
			if (colIndex >= 0 && colIndex < fColCount && fEnsureVisibleAutoHScroll)
			{
				int colOrder = GetColOrder(colIndex);
				if (colOrder >= fFrozenColCount && IsColVisible(colIndex))
				{
					int left = 0;
					for (int order = fFrozenColCount; order < colOrder; order++)
						if (GetColDisposition(order) != iGColDisposition.Auxiliary && IsColVisible(fColIdxFromOrd[order]))
							left += GetShownColWidth(order);
					int width = GetShownColWidth(colOrder);
					int room = fHScrollBar.LargeChange;
					int value = fHScrollBar.Value;
					if (left < value)
						value = left;
					else if (left + width > value + room)
						value = Math.Min(left, left + width - room);
					SetHScrollBarValue(value, false);
				}
			}
		}

		/// <summary>Whether a cell lies fully in the scrolled part of the client area (in the directions checked).</summary>
		private bool IsCellInClientScrollableArea(int rowIndex, int colOrder, bool checkVert, bool checkHorz)
		{
			Rectangle cells = GetCellsAreaBoundsNoRowHdr();
			Rectangle bounds = GetCellBounds(rowIndex, colOrder, true);
			if (checkVert && rowIndex >= fFrozenRowCount && (bounds.Y < cells.Y + fFrozenRowsHeight || bounds.Bottom > cells.Bottom))
				return false;
			if (checkHorz && colOrder >= fFrozenColCount)
			{
				bool rightToLeft = RightToLeft == RightToLeft.Yes;
				int scrolledLeft = rightToLeft ? cells.X : cells.X + fFrozenColsWidth;
				int scrolledRight = rightToLeft ? cells.Right - fFrozenColsWidth : cells.Right;
				if (bounds.X < scrolledLeft || bounds.Right > scrolledRight)
					return false;
			}
			return true;
		}

		#endregion Viewport

		#region Auto scroll

		private Point fAutoScrollOrigin;
		private bool fAutoScrollByMiddleButton;

		/// <summary>The directions the grid can scroll in now.</summary>
		private iGAutoScrollMoveDirection GetAutoScrollDirections()
		{
			iGAutoScrollMoveDirection d = iGAutoScrollMoveDirection.None;
			if (CanScrollHorz())
				d |= iGAutoScrollMoveDirection.Left | iGAutoScrollMoveDirection.Right;
			if (CanScrollVert())
				d |= iGAutoScrollMoveDirection.Up | iGAutoScrollMoveDirection.Down;
			return d;
		}

		/// <summary>
		/// Which way a point outside the bounds pulls the view, within the allowed directions,
		/// and by how much per tick (faster the further out).
		/// </summary>
		private iGAutoScrollMoveDirection GetAutoScrollMoveDirection(int x, int y, Rectangle bounds, iGAutoScrollMoveDirection allowed, out int dx, out int dy)
		{
			iGAutoScrollMoveDirection d = iGAutoScrollMoveDirection.None;
			dx = dy = 0;
			bool rightToLeft = RightToLeft == RightToLeft.Yes;
			if (x < bounds.X && (allowed & iGAutoScrollMoveDirection.Left) != 0)
			{
				d |= iGAutoScrollMoveDirection.Left;
				dx = -AutoScrollStep(bounds.X - x);
			}
			else if (x >= bounds.Right && (allowed & iGAutoScrollMoveDirection.Right) != 0)
			{
				d |= iGAutoScrollMoveDirection.Right;
				dx = AutoScrollStep(x - bounds.Right + 1);
			}
			if (rightToLeft)
				dx = -dx;
			if (y < bounds.Y && (allowed & iGAutoScrollMoveDirection.Up) != 0)
			{
				d |= iGAutoScrollMoveDirection.Up;
				dy = -AutoScrollStep(bounds.Y - y);
			}
			else if (y >= bounds.Bottom && (allowed & iGAutoScrollMoveDirection.Down) != 0)
			{
				d |= iGAutoScrollMoveDirection.Down;
				dy = AutoScrollStep(y - bounds.Bottom + 1);
			}
			return d;
		}

		private static int AutoScrollStep(int distance)
		{
			return Math.Max(4, Math.Min(distance, 200) / 2);
		}

		private void AutoScrollScrollBars(int dx, int dy)
		{
			if (dx != 0)
				SetHScrollBarValue(fHScrollBar.Value + dx, false);
			if (dy != 0)
				SetVScrollBarValue(fVScrollBar.Value + dy, false);
		}

		private void StartAutoScrollTimer(EventHandler tick)
		{
			StopAutoScrollTimer();
			fAutoScrollTimer = new Timer();
			fAutoScrollTimer.Interval = 50;
			fAutoScrollTimer.Tick += tick;
			fAutoScrollTimer.Start();
		}

		private void StopAutoScrollTimer()
		{
			if (fAutoScrollTimer == null)
				return;
			fAutoScrollTimer.Stop();
			fAutoScrollTimer.Dispose();
			fAutoScrollTimer = null;
		}

		/// <summary>Whether the middle-button auto scroll is on.</summary>
		internal bool IsAutoScroll()
		{
			return fAutoScrollByMiddleButton;
		}

		/// <summary>The middle button pressed: the view scrolls toward the pointer while it is held.</summary>
		private void StartAutoScrollOnMouseDown(int x, int y, MouseButtons button)
		{
			if (button != MouseButtons.Middle || !CanScrollVert() && !CanScrollHorz() || !CommitAnyEdit())
				return;
			EmptyMouse();
			fAutoScrollByMiddleButton = true;
			fAutoScrollOrigin = new Point(x, y);
			SetCursor(Cursors.NoMove2D);
			Capture = true;
			StartAutoScrollTimer(AutoScrollByMiddleButton_Tick);
			Invalidate();
		}

		/// <summary>The middle button released without moving: scrolling follows the pointer until the next click.</summary>
		private void StartAutoScrollOnMiddleButtonUp(int x, int y)
		{
			fAutoScrollOrigin = new Point(x, y);
			SetCursor(Cursors.NoMove2D);
			Invalidate();
		}

		private void AutoScrollByMiddleButton_Tick(object sender, EventArgs e)
		{
			if (fCursor == null)
				return;
			Point p = PointToClient(MousePosition);
			int dx = p.X - fAutoScrollOrigin.X;
			int dy = p.Y - fAutoScrollOrigin.Y;
			dx = Math.Abs(dx) < 8 ? 0 : dx / 4;
			dy = Math.Abs(dy) < 8 ? 0 : dy / 4;
			AutoScrollScrollBars(RightToLeft == RightToLeft.Yes ? -dx : dx, dy);
		}

		private void AutoScrollMouseMove(int x, int y)
		{
			if (fCursor == null)
				return;
			int dx = x - fAutoScrollOrigin.X;
			int dy = y - fAutoScrollOrigin.Y;
			Cursor c = Cursors.NoMove2D;
			if (Math.Abs(dy) >= 8 && Math.Abs(dy) >= Math.Abs(dx))
				c = dy < 0 ? Cursors.PanNorth : Cursors.PanSouth;
			else if (Math.Abs(dx) >= 8)
				c = dx < 0 ? Cursors.PanWest : Cursors.PanEast;
			SetCursor(c);
		}

		internal void StopAutoScroll()
		{
			if (!fAutoScrollByMiddleButton)
				return;
			fAutoScrollByMiddleButton = false;
			StopAutoScrollTimer();
			SetCursor(null);
			Capture = false;
			Invalidate();
		}

		private void AutoScrollOnCaptureChanged(ref Message m)
		{
			if (m.LParam != Handle)
				StopAutoScroll();
		}

		/// <summary>Marks the point auto scroll started from with the four-way arrows.</summary>
		private void DrawAutoScrollBitmap(Graphics g)
		{
			int x = fAutoScrollOrigin.X, y = fAutoScrollOrigin.Y;
			using (Brush back = new SolidBrush(SystemColors.Window))
			using (Pen pen = new Pen(SystemColors.ControlDarkDark))
			{
				g.FillEllipse(back, x - 13, y - 13, 26, 26);
				g.DrawEllipse(pen, x - 13, y - 13, 26, 26);
			}
			Color c = SystemColors.ControlText;
			if (CanScrollVert())
			{
				iGDrawGridItem.DrawTriangleArrow(g, c, x - 3, y - 11, 4, iGArrowDirection.Up);
				iGDrawGridItem.DrawTriangleArrow(g, c, x - 3, y + 7, 4, iGArrowDirection.Down);
			}
			if (CanScrollHorz())
			{
				iGDrawGridItem.DrawTriangleArrow(g, c, x - 11, y - 3, 4, iGArrowDirection.Left);
				iGDrawGridItem.DrawTriangleArrow(g, c, x + 7, y - 3, 4, iGArrowDirection.Right);
			}
		}

		#endregion Auto scroll
	}
}
