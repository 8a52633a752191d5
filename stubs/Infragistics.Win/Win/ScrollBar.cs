// Stand-in for the suite's scroll bar (Infragistics.Win.UltraWinScrollBar): ScrollBarInfo holds a scroll
// bar's range and value and scrolls (by lines, pages, to a position) raising Scroll and ValueChanged;
// ScrollBarUIElement draws it (arrow buttons, track, thumb) and turns clicks and thumb drags into scrolls;
// ScrollBarLook holds its view style.
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinScrollBar
{
	public enum ScrollBarViewStyle
	{
		Default = 0,
		Standard,
		Office2007,
		Office2010,
		Office2013,
		VisualStudio2005,
		LiveTileViewVisualStudio,
	}

	/// <summary>The look of a control's scroll bars.</summary>
	[Serializable]
	public class ScrollBarLook : SubObjectBase, ISerializable
	{
		[NonSerialized]
		private AppearancesCollection appearances;
		private ScrollBarViewStyle viewStyle;

		public ScrollBarLook()
		{
		}

		public ScrollBarLook(AppearancesCollection appearances)
		{
			this.appearances = appearances;
		}

		protected ScrollBarLook(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				if (entry.Name == "ViewStyle")
					this.viewStyle = (ScrollBarViewStyle)Infragistics.Shared.Serialization.Utils.ConvertEnum(entry.Value, typeof(ScrollBarViewStyle));
			}
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.viewStyle != this.DefaultViewStyle)
				info.AddValue("ViewStyle", this.viewStyle);
		}

		public AppearancesCollection Appearances
		{
			get { return this.appearances; }
		}

		/// <summary>Points the look at the owner's appearances collection (null to detach it).</summary>
		public void InitializeAppearances(AppearancesCollection appearances)
		{
			this.appearances = appearances;
		}

		public ScrollBarViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set
			{
				if (this.viewStyle == value)
					return;
				this.viewStyle = value;
				this.NotifyPropChange("ViewStyle");
			}
		}

		protected virtual ScrollBarViewStyle DefaultViewStyle
		{
			get { return ScrollBarViewStyle.Default; }
		}

		protected virtual bool HighContrast
		{
			get { return SystemInformation.HighContrast; }
		}

		/// <summary>Fills the defaults of a part of the scroll bar (a role) that nothing else set.</summary>
		protected virtual void ResolveAppearanceUltimateDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Orientation orientation, string roleName, RoleState state)
		{
		}

		/// <summary>The appearance of a part of the scroll bar in a state.</summary>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Orientation orientation, string roleName, RoleState state)
		{
			this.ResolveAppearanceUltimateDefaults(ref appearance, ref requestedProps, orientation, roleName, state);
		}

		public override bool ShouldSerialize()
		{
			return this.viewStyle != this.DefaultViewStyle || base.ShouldSerialize();
		}

		public override void Reset()
		{
			this.ViewStyle = this.DefaultViewStyle;
		}
	}

	/// <summary>The range, value and steps of a scroll bar, and the scrolling between them.</summary>
	public class ScrollBarInfo : SubObjectBase
	{
		private readonly Control control;
		private readonly Orientation orientation;
		private readonly AppearancesCollection appearances;
		private int minimum;
		private int maximum = 100;
		private int smallChange = 1;
		private int largeChange = 10;
		private int value;
		private bool enabled = true;
		private ScrollBarLook scrollBarLook;

		public event ScrollEventHandler Scroll;
		public event EventHandler ValueChanged;

		public ScrollBarInfo(Control control, Orientation orientation, AppearancesCollection appearances)
		{
			this.control = control;
			this.orientation = orientation;
			this.appearances = appearances;
		}

		public Control Control { get { return this.control; } }
		public Orientation Orientation { get { return this.orientation; } }
		public AppearancesCollection Appearances { get { return this.appearances; } }

		public ScrollBarLook ScrollBarLook
		{
			get { return this.scrollBarLook; }
			set { this.scrollBarLook = value; }
		}

		public int Minimum { get { return this.minimum; } set { this.Initialize(value, Math.Max(value, this.maximum), this.smallChange, this.largeChange); } }
		public int Maximum { get { return this.maximum; } set { this.Initialize(Math.Min(this.minimum, value), value, this.smallChange, this.largeChange); } }
		public int SmallChange { get { return this.smallChange; } set { this.smallChange = Math.Max(0, value); } }
		/// <summary>The largest value a drag of the thumb reaches: the maximum less a page.</summary>
		public int MaximumDragValue { get { return Math.Max(this.minimum, this.maximum - Math.Max(1, this.largeChange) + 1); } }
		public int LargeChange { get { return this.largeChange; } set { this.largeChange = Math.Max(0, value); this.Value = this.value; } }

		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				if (this.enabled == value)
					return;
				this.enabled = value;
				this.NotifyPropChange("Enabled");
			}
		}

		/// <summary>The highest value a scroll can reach: the maximum less the page (large change) plus one.</summary>
		public int MaximumValue
		{
			get { return Math.Max(this.minimum, this.maximum - Math.Max(1, this.largeChange) + 1); }
		}

		public int Value
		{
			get { return this.value; }
			set
			{
				int v = Math.Max(this.minimum, Math.Min(this.MaximumValue, value));
				if (v == this.value)
					return;
				this.value = v;
				if (this.ValueChanged != null)
					this.ValueChanged(this, EventArgs.Empty);
				this.NotifyPropChange("Value");
			}
		}

		/// <summary>Sets the range and steps at once (the value is kept within the range).</summary>
		public void Initialize(int minimum, int maximum, int smallChange, int largeChange)
		{
			this.minimum = minimum;
			this.maximum = Math.Max(minimum, maximum);
			this.smallChange = Math.Max(0, smallChange);
			this.largeChange = Math.Max(0, largeChange);
			int v = Math.Max(this.minimum, Math.Min(this.MaximumValue, this.value));
			if (v != this.value)
				this.Value = v;
			this.NotifyPropChange("Range");
		}

		/// <summary>Scrolls as the user would, raising <see cref="Scroll"/> (which may change the new value) before the value changes.</summary>
		public void PerformScroll(ScrollEventType type)
		{
			this.PerformScroll(type, this.value);
		}

		public void PerformScroll(ScrollEventType type, int thumbPosition)
		{
			if (!this.enabled)
				return;
			int newValue;
			switch (type)
			{
				case ScrollEventType.SmallDecrement: newValue = this.value - this.smallChange; break;
				case ScrollEventType.SmallIncrement: newValue = this.value + this.smallChange; break;
				case ScrollEventType.LargeDecrement: newValue = this.value - this.largeChange; break;
				case ScrollEventType.LargeIncrement: newValue = this.value + this.largeChange; break;
				case ScrollEventType.First: newValue = this.minimum; break;
				case ScrollEventType.Last: newValue = this.MaximumValue; break;
				case ScrollEventType.ThumbTrack:
				case ScrollEventType.ThumbPosition: newValue = thumbPosition; break;
				default: newValue = this.value; break;
			}
			newValue = Math.Max(this.minimum, Math.Min(this.MaximumValue, newValue));
			ScrollEventArgs e = new ScrollEventArgs(type, this.value, newValue, this.orientation == Orientation.Horizontal ? ScrollOrientation.HorizontalScroll : ScrollOrientation.VerticalScroll);
			if (this.Scroll != null)
				this.Scroll(this, e);
			this.Value = e.NewValue;
		}
	}

	/// <summary>Draws a scroll bar (two arrow buttons, the track and the thumb) and scrolls it on clicks and drags.</summary>
	public class ScrollBarUIElement : UIElement
	{
		private ScrollBarInfo scrollBarInfo;
		private int dragOffset = -1;

		public ScrollBarUIElement(UIElement parent, ScrollBarInfo scrollBarInfo)
			: base(parent, scrollBarInfo)
		{
			this.scrollBarInfo = scrollBarInfo;
		}

		public ScrollBarInfo ScrollBarInfo
		{
			get { return this.scrollBarInfo; }
			set { this.scrollBarInfo = value; this.PrimaryContext = value; this.Invalidate(); }
		}

		private bool Horizontal
		{
			get { return this.scrollBarInfo.Orientation == Orientation.Horizontal; }
		}

		private int ButtonLength
		{
			get
			{
				Rectangle r = this.Rect;
				int thickness = this.Horizontal ? r.Height : r.Width;
				int length = this.Horizontal ? r.Width : r.Height;
				return Math.Min(thickness, length / 2);
			}
		}

		/// <summary>The rectangles of the first button, the track, the thumb and the last button.</summary>
		public void GetPartRects(out Rectangle firstButton, out Rectangle track, out Rectangle thumb, out Rectangle lastButton)
		{
			Rectangle r = this.Rect;
			int b = this.ButtonLength;
			ScrollBarInfo info = this.scrollBarInfo;
			int range = Math.Max(1, info.Maximum - info.Minimum + 1);
			if (this.Horizontal)
			{
				firstButton = new Rectangle(r.X, r.Y, b, r.Height);
				lastButton = new Rectangle(r.Right - b, r.Y, b, r.Height);
				track = Rectangle.FromLTRB(firstButton.Right, r.Y, lastButton.Left, r.Bottom);
				int len = Math.Max(8, Math.Min(track.Width, track.Width * Math.Max(1, info.LargeChange) / range));
				int span = Math.Max(1, info.MaximumValue - info.Minimum);
				int pos = track.X + (track.Width - len) * (info.Value - info.Minimum) / span;
				thumb = new Rectangle(pos, r.Y, len, r.Height);
			}
			else
			{
				firstButton = new Rectangle(r.X, r.Y, r.Width, b);
				lastButton = new Rectangle(r.X, r.Bottom - b, r.Width, b);
				track = Rectangle.FromLTRB(r.X, firstButton.Bottom, r.Right, lastButton.Top);
				int len = Math.Max(8, Math.Min(track.Height, track.Height * Math.Max(1, info.LargeChange) / range));
				int span = Math.Max(1, info.MaximumValue - info.Minimum);
				int pos = track.Y + (track.Height - len) * (info.Value - info.Minimum) / span;
				thumb = new Rectangle(r.X, pos, r.Width, len);
			}
		}

		public override bool Enabled
		{
			get { return this.scrollBarInfo.Enabled && base.Enabled; }
		}

		/// <summary>
		/// This stub always draws with the plain system scroll bar look and ignores the
		/// ScrollBarLook view style and appearances, unlike the library, which draws the scroll bar
		/// by its view style.
		/// </summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Rectangle first, track, thumb, last;
			this.GetPartRects(out first, out track, out thumb, out last);
			Graphics g = drawParams.Graphics;
			using (SolidBrush trackBrush = new SolidBrush(SystemColors.ScrollBar))
				g.FillRectangle(trackBrush, track);
			ButtonState state = this.Enabled ? ButtonState.Normal : ButtonState.Inactive;
			if (first.Width > 0 && first.Height > 0)
				ControlPaint.DrawScrollButton(g, first, this.Horizontal ? ScrollButton.Left : ScrollButton.Up, state);
			if (last.Width > 0 && last.Height > 0)
				ControlPaint.DrawScrollButton(g, last, this.Horizontal ? ScrollButton.Right : ScrollButton.Down, state);
			if (this.Enabled && thumb.Width > 0 && thumb.Height > 0)
				ControlPaint.DrawButton(g, thumb, ButtonState.Normal);
		}

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (e.Button != MouseButtons.Left || !this.Enabled)
				return false;
			Rectangle first, track, thumb, last;
			this.GetPartRects(out first, out track, out thumb, out last);
			Point p = e.Location;
			// A press scrolls only once in this stub, and holding an arrow button or the track
			// does not repeat it, unlike the library's scroll bar, which keeps scrolling while it
			// is pressed.
			if (first.Contains(p))
				this.scrollBarInfo.PerformScroll(ScrollEventType.SmallDecrement);
			else if (last.Contains(p))
				this.scrollBarInfo.PerformScroll(ScrollEventType.SmallIncrement);
			else if (thumb.Contains(p))
			{
				this.dragOffset = this.Horizontal ? p.X - thumb.X : p.Y - thumb.Y;
				captureMouseForElement = this;
			}
			else if (track.Contains(p))
			{
				bool before = this.Horizontal ? p.X < thumb.X : p.Y < thumb.Y;
				this.scrollBarInfo.PerformScroll(before ? ScrollEventType.LargeDecrement : ScrollEventType.LargeIncrement);
			}
			this.Invalidate();
			return true;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (this.dragOffset < 0)
				return;
			this.scrollBarInfo.PerformScroll(ScrollEventType.ThumbTrack, this.ValueFromThumbPosition(e.Location));
			this.Invalidate();
		}

		protected override bool OnMouseUp(MouseEventArgs e)
		{
			if (this.dragOffset < 0)
				return false;
			this.scrollBarInfo.PerformScroll(ScrollEventType.ThumbPosition, this.ValueFromThumbPosition(e.Location));
			this.dragOffset = -1;
			this.Invalidate();
			return true;
		}

		private int ValueFromThumbPosition(Point p)
		{
			Rectangle first, track, thumb, last;
			this.GetPartRects(out first, out track, out thumb, out last);
			ScrollBarInfo info = this.scrollBarInfo;
			int free = this.Horizontal ? track.Width - thumb.Width : track.Height - thumb.Height;
			if (free <= 0)
				return info.Minimum;
			int offset = (this.Horizontal ? p.X - track.X : p.Y - track.Y) - this.dragOffset;
			return info.Minimum + (int)Math.Round((double)offset * (info.MaximumValue - info.Minimum) / free);
		}
	}
}
