using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The set of properties of one scroll bar of the grid (exposed by iGrid.VScrollBar and
	/// iGrid.HScrollBar): when it is shown and its position.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class iGScrollBar
	{
		private readonly iGrid fGrid;
		private readonly bool fVertical;
		private iGScrollBarVisibility fVisibility = iGScrollBarVisibility.OnDemand;

		internal iGScrollBar(iGrid grid, bool vertical)
		{
			fGrid = grid;
			fVertical = vertical;
		}

		private iGDrawnScrollBar Bar
		{
			get { return fVertical ? fGrid.fVScrollBar : fGrid.fHScrollBar; }
		}

		/// <summary>Determines when the scroll bar is shown.</summary>
		[DefaultValue(iGScrollBarVisibility.OnDemand)]
		public iGScrollBarVisibility Visibility
		{
			get { return fVisibility; }
			set
			{
				if (fVisibility == value)
					return;
				fVisibility = value;
				if (fVertical)
					fGrid.fVScrollBarVisibility = value;
				fGrid.InvalidateGridAndAdjustScrollBarsIfRedraw();
			}
		}

		/// <summary>The scroll position in pixels.</summary>
		[Browsable(false)]
		public int Value
		{
			get { return Bar.Value; }
			set
			{
				if (fVertical)
					fGrid.SetVScrollBarValue(value, false);
				else
					fGrid.SetHScrollBarValue(value, false);
			}
		}

		/// <summary>The distance the grid scrolls for an arrow click or a wheel line.</summary>
		public int SmallChange
		{
			get { return Bar.SmallChange; }
			set
			{
				if (value < 1)
					throw new ArgumentOutOfRangeException("value");
				Bar.SmallChange = value;
			}
		}

		/// <summary>The distance the grid scrolls for a click on the track (the visible extent).</summary>
		[Browsable(false)]
		public int LargeChange
		{
			get { return Bar.LargeChange; }
		}

		/// <summary>The largest scroll position.</summary>
		[Browsable(false)]
		public int Maximum
		{
			get { return Bar.MaxValue; }
		}

		/// <summary>Whether the scroll bar is shown now.</summary>
		[Browsable(false)]
		public bool Visible
		{
			get { return Bar.Visible; }
		}
	}

	/// <summary>
	/// The settings both scroll bars of the grid share.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class iGScrollBarSettings
	{
		private readonly iGrid fGrid;
		private iGControlPaintAppearance fAppearance = iGControlPaintAppearance.StyleFlat;

		internal iGScrollBarSettings(iGrid grid)
		{
			fGrid = grid;
		}

		/// <summary>The look of the scroll bars (the "XP" and Office looks are drawn flat).</summary>
		public iGControlPaintAppearance Appearance
		{
			get { return fAppearance; }
			set
			{
				fAppearance = value;
				fGrid.Invalidate();
			}
		}

		/// <summary>Whether the scroll bar parts show the hot state under the mouse.</summary>
		public bool HotTracking
		{
			get { return fGrid.fVScrollBar.HotTracking; }
			set
			{
				fGrid.fVScrollBar.HotTracking = value;
				fGrid.fHScrollBar.HotTracking = value;
			}
		}
	}

	/// <summary>
	/// A scroll bar the grid draws in its own client area and drives from its own mouse events:
	/// two arrow buttons, the track and the thumb. Value runs from 0 to MaxValue, which is the
	/// scrolled extent less the visible extent (LargeChange).
	/// </summary>
	internal class iGDrawnScrollBar
	{
		private enum Part { None, ArrowNear, ArrowFar, TrackNear, TrackFar, Thumb }

		private readonly iGrid fGrid;
		private readonly bool fVertical;
		private int fValue;
		private int fMaximum;
		internal int fLargeChange = 1;
		private int fSmallChange = 17;
		private bool fSmallChangeSet;
		private Rectangle fBounds;
		private bool fVisible;
		/// <summary>Whether the mouse is pressed on a part of this bar (the bar holds capture).</summary>
		internal bool fSomePressed;
		private Part fPressedPart = Part.None;
		private Part fHotPart = Part.None;
		private int fThumbDragOffset;
		private Timer fRepeatTimer;
		private bool fHotTracking = true;
		private bool fDoNotFocusOnMouseDown;
		private bool fMouseDownLocked;

		public iGDrawnScrollBar(iGrid grid, bool vertical)
		{
			fGrid = grid;
			fVertical = vertical;
			grid.MouseDown += Grid_MouseDown;
			grid.MouseMove += Grid_MouseMove;
			grid.MouseUp += Grid_MouseUp;
			grid.MouseLeave += Grid_MouseLeave;
		}

		public int Value
		{
			get { return fValue; }
			set { fValue = Math.Max(0, Math.Min(value, MaxValue)); }
		}

		/// <summary>The whole scrolled extent (content size) in pixels.</summary>
		public int Maximum
		{
			get { return fMaximum; }
			set
			{
				fMaximum = Math.Max(0, value);
				Value = fValue;
			}
		}

		public int MaxValue
		{
			get { return Math.Max(0, fMaximum - fLargeChange); }
		}

		public int LargeChange
		{
			get { return fLargeChange; }
			set
			{
				fLargeChange = Math.Max(1, value);
				Value = fValue;
			}
		}

		public int SmallChange
		{
			get { return fSmallChange; }
			set
			{
				fSmallChange = value;
				fSmallChangeSet = true;
			}
		}

		/// <summary>The small change the grid uses while none has been set (the default row height for a vertical bar).</summary>
		public int DefaultSmallChange
		{
			set
			{
				if (!fSmallChangeSet && value > 0)
					fSmallChange = value;
			}
		}

		public bool Visible
		{
			get { return fVisible; }
			set { fVisible = value; }
		}

		public Rectangle Bounds
		{
			get { return fBounds; }
			set { fBounds = value; }
		}

		/// <summary>The thickness of a vertical bar.</summary>
		public int Width
		{
			get { return SystemInformation.VerticalScrollBarWidth; }
		}

		/// <summary>The thickness of a horizontal bar.</summary>
		public int Height
		{
			get { return SystemInformation.HorizontalScrollBarHeight; }
		}

		public bool HotTracking
		{
			get { return fHotTracking; }
			set { fHotTracking = value; }
		}

		public bool DoNotFocusOnMouseDown
		{
			get { return fDoNotFocusOnMouseDown; }
			set { fDoNotFocusOnMouseDown = value; }
		}

		public bool MouseDownLocked
		{
			get { return fMouseDownLocked; }
			set { fMouseDownLocked = value; }
		}

		public void OnThemeChange()
		{
			if (fVisible)
				fGrid.Invalidate(fBounds);
		}

		private int Thickness
		{
			get { return fVertical ? fBounds.Width : fBounds.Height; }
		}

		private int Length
		{
			get { return fVertical ? fBounds.Height : fBounds.Width; }
		}

		/// <summary>The length of each arrow button; the buttons share a short bar evenly.</summary>
		private int ArrowLength
		{
			get { return Math.Min(Thickness, Length / 2); }
		}

		private void GetThumb(out int thumbStart, out int thumbLength)
		{
			int track = Length - 2 * ArrowLength;
			if (track <= 0 || fMaximum <= 0)
			{
				thumbStart = 0;
				thumbLength = 0;
				return;
			}
			thumbLength = (int)((long)track * fLargeChange / Math.Max(fMaximum, 1));
			thumbLength = Math.Max(Math.Min(8, track), Math.Min(thumbLength, track));
			int maxValue = MaxValue;
			thumbStart = ArrowLength + (maxValue == 0 ? 0 : (int)((long)(track - thumbLength) * fValue / maxValue));
		}

		private Rectangle PartRect(int start, int length)
		{
			return fVertical
				? new Rectangle(fBounds.X, fBounds.Y + start, fBounds.Width, length)
				: new Rectangle(fBounds.X + start, fBounds.Y, length, fBounds.Height);
		}

		private Part HitTest(int x, int y)
		{
			if (!fVisible || !fBounds.Contains(x, y))
				return Part.None;
			int pos = fVertical ? y - fBounds.Y : x - fBounds.X;
			int arrow = ArrowLength;
			if (pos < arrow)
				return Part.ArrowNear;
			if (pos >= Length - arrow)
				return Part.ArrowFar;
			int thumbStart, thumbLength;
			GetThumb(out thumbStart, out thumbLength);
			if (thumbLength == 0)
				return Part.None;
			if (pos < thumbStart)
				return Part.TrackNear;
			if (pos >= thumbStart + thumbLength)
				return Part.TrackFar;
			return Part.Thumb;
		}

		public bool Contains(int x, int y)
		{
			return fVisible && fBounds.Contains(x, y);
		}

		public void Draw(Graphics g, iGControlPaintAppearance appearance)
		{
			if (!fVisible || fBounds.Width <= 0 || fBounds.Height <= 0)
				return;
			Color back = SystemColors.Control;
			Color track = iGColorManager.GetColorControlLight(back);
			using (Brush brush = new SolidBrush(track))
				g.FillRectangle(brush, fBounds);
			int arrow = ArrowLength;
			DrawButton(g, PartRect(0, arrow), Part.ArrowNear, appearance, back);
			DrawButton(g, PartRect(Length - arrow, arrow), Part.ArrowFar, appearance, back);
			int thumbStart, thumbLength;
			GetThumb(out thumbStart, out thumbLength);
			if (thumbLength > 0)
				DrawButton(g, PartRect(thumbStart, thumbLength), Part.Thumb, appearance, back);
		}

		private void DrawButton(Graphics g, Rectangle r, Part part, iGControlPaintAppearance appearance, Color back)
		{
			if (r.Width <= 0 || r.Height <= 0)
				return;
			Color fill = back;
			if (fPressedPart == part)
				fill = iGColorManager.GetColorControlDark(back);
			else if (fHotPart == part && fHotTracking)
				fill = iGColorManager.GetColorControlLight(back);
			using (Brush brush = new SolidBrush(fill))
				g.FillRectangle(brush, r);
			if (appearance == iGControlPaintAppearance.Style3D)
				ControlPaint.DrawBorder3D(g, r, fPressedPart == part ? Border3DStyle.SunkenOuter : Border3DStyle.Raised);
			else
				using (Pen pen = new Pen(SystemColors.ControlDark))
					g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
			if (part == Part.Thumb)
				return;
			iGArrowDirection direction;
			if (fVertical)
				direction = part == Part.ArrowNear ? iGArrowDirection.Up : iGArrowDirection.Down;
			else
			{
				bool near = part == Part.ArrowNear;
				if (fGrid.RightToLeft == RightToLeft.Yes)
					near = !near;
				direction = near ? iGArrowDirection.Left : iGArrowDirection.Right;
			}
			Color glyph = MaxValue > 0 ? SystemColors.ControlText : SystemColors.GrayText;
			iGDrawGridItem.DrawTriangleArrowOnButton(g, glyph, r.X, r.Y, r.Width, r.Height, direction, false);
		}

		/// <summary>Scrolls by the given amount through the grid, as a user scroll does.</summary>
		private void ScrollBy(int delta)
		{
			if (fVertical)
				fGrid.SetVScrollBarValue(fValue + delta, false);
			else
				fGrid.SetHScrollBarValue(fValue + delta, false);
		}

		private void DoPartAction(Part part)
		{
			switch (part)
			{
				case Part.ArrowNear:
					ScrollBy(-fSmallChange);
					break;
				case Part.ArrowFar:
					ScrollBy(fSmallChange);
					break;
				case Part.TrackNear:
					ScrollBy(-fLargeChange);
					break;
				case Part.TrackFar:
					ScrollBy(fLargeChange);
					break;
			}
		}

		private void Grid_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || fMouseDownLocked)
				return;
			Part part = HitTest(e.X, e.Y);
			if (part == Part.None)
				return;
			if (!fGrid.CommitAnyEdit())
				return;
			fSomePressed = true;
			fPressedPart = part;
			fGrid.Capture = true;
			if (part == Part.Thumb)
			{
				int thumbStart, thumbLength;
				GetThumb(out thumbStart, out thumbLength);
				fThumbDragOffset = (fVertical ? e.Y - fBounds.Y : e.X - fBounds.X) - thumbStart;
			}
			else
			{
				DoPartAction(part);
				if (fRepeatTimer == null)
				{
					fRepeatTimer = new Timer();
					fRepeatTimer.Tick += RepeatTimer_Tick;
				}
				fRepeatTimer.Interval = SystemInformation.KeyboardDelay * 250 + 250;
				fRepeatTimer.Start();
			}
			fGrid.Invalidate(fBounds);
		}

		private void RepeatTimer_Tick(object sender, EventArgs e)
		{
			fRepeatTimer.Interval = 50;
			if (!fSomePressed)
			{
				fRepeatTimer.Stop();
				return;
			}
			Point p = fGrid.PointToClient(Control.MousePosition);
			Part part = HitTest(p.X, p.Y);
			// Track clicks repeat only while the thumb has not reached the mouse.
			if (part == fPressedPart)
				DoPartAction(part);
		}

		private void Grid_MouseMove(object sender, MouseEventArgs e)
		{
			if (fSomePressed && fPressedPart == Part.Thumb)
			{
				int track = Length - 2 * ArrowLength;
				int thumbStart, thumbLength;
				GetThumb(out thumbStart, out thumbLength);
				int pos = (fVertical ? e.Y - fBounds.Y : e.X - fBounds.X) - fThumbDragOffset - ArrowLength;
				int free = track - thumbLength;
				int value = free <= 0 ? 0 : (int)((long)pos * MaxValue / free);
				if (fVertical)
					fGrid.SetVScrollBarValue(value, false);
				else
					fGrid.SetHScrollBarValue(value, false);
				return;
			}
			Part hot = fSomePressed ? Part.None : HitTest(e.X, e.Y);
			if (hot != fHotPart)
			{
				fHotPart = hot;
				if (fVisible)
					fGrid.Invalidate(fBounds);
			}
		}

		private void Grid_MouseUp(object sender, MouseEventArgs e)
		{
			if (!fSomePressed)
				return;
			fSomePressed = false;
			fPressedPart = Part.None;
			if (fRepeatTimer != null)
				fRepeatTimer.Stop();
			fGrid.Capture = false;
			fGrid.Invalidate(fBounds);
		}

		private void Grid_MouseLeave(object sender, EventArgs e)
		{
			if (fHotPart != Part.None)
			{
				fHotPart = Part.None;
				fGrid.Invalidate(fBounds);
			}
		}
	}
}
