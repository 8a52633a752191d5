// Stand-in for the suite's UI element tree (Infragistics.Win.UIElement and its collection): each control
// draws, positions and hit-tests through a tree of elements. An element positions its children when it
// is dirty (PositionChildElements), draws itself with its resolved appearance (background, image
// background, image, borders, theme, foreground) and then its children, finds the deepest element at a
// point, and hands mouse input to the element under the mouse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>The kinds of input an element may ask to be told of.</summary>
	public enum UIElementInputType
	{
		MouseDown,
		MouseUp,
		MouseMove,
		MouseHover,
		MouseWheel,
		Click,
		DoubleClick,
	}

	/// <summary>The kinds of buttons an element can be.</summary>
	public enum UIElementButtonType
	{
		PushButton,
		StateButton,
		Toggle = StateButton,
		ToggleButton = StateButton,
		/// <summary>A push button that draws no button frame of its own style.</summary>
		None,
		/// <summary>A push button drawn as a toolbar tool.</summary>
		ButtonTool,
	}

	/// <summary>The mouse message an element sees before the mouse down is dispatched.</summary>
	public enum MouseMessageType
	{
		Down,
		Up,
		Move,
		DoubleClick,
	}

	public struct MouseMessageInfo
	{
		public MouseEventArgs MouseEventArgs;
		public bool Handled;
		public MouseMessageType MouseMessageType;

		public MouseMessageInfo(MouseEventArgs e)
			: this(e, MouseMessageType.Down)
		{
		}

		public MouseMessageInfo(MouseEventArgs e, MouseMessageType type)
		{
			this.MouseEventArgs = e;
			this.Handled = false;
			this.MouseMessageType = type;
		}

		public MouseButtons Buttons { get { return this.MouseEventArgs == null ? MouseButtons.None : this.MouseEventArgs.Button; } }

		public Point Location { get { return this.MouseEventArgs == null ? Point.Empty : this.MouseEventArgs.Location; } }
		public MouseButtons Button { get { return this.MouseEventArgs == null ? MouseButtons.None : this.MouseEventArgs.Button; } }
	}

	/// <summary>An element and the event it took part in.</summary>
	public class UIElementEventArgs : EventArgs
	{
		private readonly UIElement element;

		public UIElementEventArgs(UIElement element)
		{
			this.element = element;
		}

		public UIElement Element { get { return this.element; } }
	}

	public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);

	/// <summary>Lets a control's user change the elements a parent creates.</summary>
	public interface IUIElementCreationFilter
	{
		void AfterCreateChildElements(UIElement parent);
		bool BeforeCreateChildElements(UIElement parent);
	}

	/// <summary>Lets a control's user draw parts of elements.</summary>
	public interface IUIElementDrawFilter
	{
		DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
		bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
	}

	/// <summary>Lets a control's user pick an element's cursor.</summary>
	public interface IUIElementCursorFilter
	{
		Cursor ShowCursor(UIElement element);
	}

	/// <summary>The steps of drawing an element.</summary>
	[Flags]
	public enum DrawPhase
	{
		None = 0,
		BeforeDrawElement = 0x1,
		BeforeDrawBackColor = 0x2,
		BeforeDrawImageBackground = 0x4,
		BeforeDrawImage = 0x8,
		BeforeDrawBorders = 0x10,
		BeforeDrawForeground = 0x20,
		BeforeDrawChildElements = 0x40,
		AfterDrawElement = 0x80,
		AfterDrawFocus = 0x100,
	}

	/// <summary>One UI element: a rectangle of a control that draws itself and holds child elements.</summary>
	public abstract class UIElement : IDisposable
	{
		protected UIElement parentElement;
		private Rectangle rect;
		/// <summary>The child elements (null until the first is added); derived elements may swap it while they reposition.</summary>
		protected UIElementsCollection childElementsCollection;
		private object primaryContext;
		private bool childElementsDirty = true;
		private bool isHotTracking;
		private bool disposed;

		protected UIElement(UIElement parent)
		{
			this.parentElement = parent;
		}

		protected UIElement(UIElement parent, object primaryContext)
			: this(parent)
		{
			this.primaryContext = primaryContext;
		}

		#region Tree

		public UIElement Parent
		{
			get { return this.parentElement; }
		}

		/// <summary>Moves the element under another parent (when reused by a new parent).</summary>
		protected internal void SetParent(UIElement newParent)
		{
			this.parentElement = newParent;
		}

		public UIElementsCollection ChildElements
		{
			get
			{
				if (this.childElementsCollection == null)
					this.childElementsCollection = new UIElementsCollection();
				return this.childElementsCollection;
			}
		}

		public bool HasChildElements
		{
			get { return this.childElementsCollection != null && this.childElementsCollection.Count > 0; }
		}

		public virtual object PrimaryContext
		{
			get { return this.primaryContext; }
			set { this.primaryContext = value; }
		}

		/// <summary>The element at the top of the tree.</summary>
		public virtual ControlUIElementBase ControlElement
		{
			get
			{
				UIElement e = this;
				while (e.parentElement != null)
					e = e.parentElement;
				return e as ControlUIElementBase;
			}
		}

		/// <summary>The control the tree belongs to.</summary>
		public virtual Control Control
		{
			get
			{
				ControlUIElementBase top = this.ControlElement;
				return top == null ? null : top.Control;
			}
		}

		public virtual ComponentRole ComponentRole
		{
			get
			{
				ControlUIElementBase top = this.ControlElement;
				return top == null || top.UltraControl == null ? null : top.UltraControl.ComponentRole;
			}
		}

		public virtual UIRole UIRole
		{
			get { return null; }
		}

		/// <summary>The context of the given type: this element's, or (when asked) the nearest ancestor's.</summary>
		public virtual object GetContext(Type type, bool checkParentElementContexts)
		{
			for (UIElement e = this; e != null; e = checkParentElementContexts ? e.parentElement : null)
			{
				object context = e.PrimaryContext;
				if (context != null && (type == null || type.IsInstanceOfType(context)))
					return context;
			}
			return null;
		}

		public object GetContext(Type type)
		{
			return this.GetContext(type, false);
		}

		public object GetContext()
		{
			return this.PrimaryContext;
		}

		public UIElement GetAncestor(Type type)
		{
			for (UIElement e = this.parentElement; e != null; e = e.parentElement)
			{
				if (type.IsInstanceOfType(e))
					return e;
			}
			return null;
		}

		public bool IsDescendantOf(UIElement element)
		{
			for (UIElement e = this.parentElement; e != null; e = e.parentElement)
			{
				if (e == element)
					return true;
			}
			return false;
		}

		/// <summary>The first descendant (depth first) of the type.</summary>
		public UIElement GetDescendant(Type type)
		{
			return this.GetDescendant(type, (object[])null);
		}

		/// <summary>The first descendant of the type whose context is the given one.</summary>
		public UIElement GetDescendant(Type type, object context)
		{
			return this.GetDescendant(type, context == null ? null : new object[] { context });
		}

		/// <summary>The first descendant of the type whose context chain holds all the given contexts.</summary>
		public UIElement GetDescendant(Type type, object[] contexts)
		{
			this.VerifyChildElements();
			if (this.childElementsCollection == null)
				return null;
			foreach (UIElement child in this.childElementsCollection)
			{
				if (type.IsInstanceOfType(child) && child.HasContexts(contexts))
					return child;
				UIElement found = child.GetDescendant(type, contexts);
				if (found != null)
					return found;
			}
			return null;
		}

		private bool HasContexts(object[] contexts)
		{
			if (contexts == null)
				return true;
			foreach (object c in contexts)
			{
				bool found = false;
				for (UIElement e = this; e != null && !found; e = e.parentElement)
					found = object.Equals(e.PrimaryContext, c);
				if (!found)
					return false;
			}
			return true;
		}

		/// <summary>Takes the first element of the type out of a list of old elements, for reuse.</summary>
		public static UIElement ExtractExistingElement(System.Collections.ArrayList elements, Type type, bool remove)
		{
			if (elements == null)
				return null;
			for (int i = 0; i < elements.Count; i++)
			{
				UIElement e = elements[i] as UIElement;
				if (e != null && e.GetType() == type)
				{
					if (remove)
						elements.RemoveAt(i);
					return e;
				}
			}
			return null;
		}

		public static UIElement ExtractExistingElement(UIElementsCollection elements, Type type, bool remove)
		{
			if (elements == null)
				return null;
			for (int i = 0; i < elements.Count; i++)
			{
				UIElement e = elements[i];
				if (e != null && e.GetType() == type)
				{
					if (remove)
						elements.RemoveAt(i);
					return e;
				}
			}
			return null;
		}

		/// <summary>Takes the first element of the type with the given context out of a list of old elements.</summary>
		public static UIElement ExtractExistingElement(UIElementsCollection elements, Type type, bool remove, object context)
		{
			return ExtractExistingElement(elements, type, context, remove);
		}

		/// <summary>Takes the first element of the type with the given context out of a list of old elements.</summary>
		public static UIElement ExtractExistingElement(UIElementsCollection elements, Type type, object context, bool remove)
		{
			if (elements == null)
				return null;
			for (int i = 0; i < elements.Count; i++)
			{
				UIElement e = elements[i];
				if (e != null && e.GetType() == type && object.Equals(e.PrimaryContext, context))
				{
					if (remove)
						elements.RemoveAt(i);
					return e;
				}
			}
			return null;
		}

		#endregion

		#region Position

		public virtual Rectangle Rect
		{
			get { return this.rect; }
			set
			{
				if (this.rect == value)
					return;
				bool sized = this.rect.Size != value.Size;
				if (!sized && this.childElementsCollection != null && !this.childElementsDirty)
				{
					// A move only: the children move with the element.
					int dx = value.X - this.rect.X, dy = value.Y - this.rect.Y;
					this.rect = value;
					foreach (UIElement child in this.childElementsCollection)
						child.Offset(dx, dy);
					return;
				}
				this.rect = value;
				this.childElementsDirty = true;
			}
		}

		/// <summary>The rectangle inside the borders the element draws.</summary>
		public virtual Rectangle RectInsideBorders
		{
			get
			{
				Rectangle r = this.Rect;
				int w = DrawUtility.GetBorderWidth(this.BorderStyle);
				if (w == 0)
					return r;
				Border3DSide sides = this.BorderSides;
				int left = (sides & Border3DSide.Left) != 0 ? w : 0;
				int top = (sides & Border3DSide.Top) != 0 ? w : 0;
				int right = (sides & Border3DSide.Right) != 0 ? w : 0;
				int bottom = (sides & Border3DSide.Bottom) != 0 ? w : 0;
				return new Rectangle(r.X + left, r.Y + top, Math.Max(0, r.Width - left - right), Math.Max(0, r.Height - top - bottom));
			}
		}

		public virtual Region Region
		{
			get { return null; }
		}

		/// <summary>Moves the element and its children.</summary>
		public virtual void Offset(int deltaX, int deltaY)
		{
			this.Offset(deltaX, deltaY, true);
		}

		public void Offset(int deltaX, int deltaY, bool recursive)
		{
			this.rect.Offset(deltaX, deltaY);
			if (recursive && this.childElementsCollection != null)
			{
				foreach (UIElement child in this.childElementsCollection)
					child.Offset(deltaX, deltaY, true);
			}
		}

		public void Offset(Point delta)
		{
			this.Offset(delta.X, delta.Y);
		}

		/// <summary>Creates and positions the child elements within <see cref="Rect"/>.</summary>
		protected virtual void PositionChildElements()
		{
		}

		/// <summary>Marks the children for positioning again.</summary>
		public void DirtyChildElements()
		{
			this.DirtyChildElements(true);
		}

		public virtual void DirtyChildElements(bool invalidate)
		{
			this.childElementsDirty = true;
			if (invalidate)
				this.Invalidate();
		}

		public bool ChildElementsDirty
		{
			get { return this.childElementsDirty; }
		}

		/// <summary>Positions the children when they are dirty, then has the children verify theirs.</summary>
		public void VerifyChildElements()
		{
			this.VerifyChildElements(true);
		}

		public void VerifyChildElements(bool recursive)
		{
			if (this.childElementsDirty)
			{
				this.childElementsDirty = false;
				IUIElementCreationFilter filter = this.CreationFilter;
				if (filter == null || !filter.BeforeCreateChildElements(this))
					this.PositionChildElements();
				if (filter != null)
					filter.AfterCreateChildElements(this);
			}
			if (recursive && this.childElementsCollection != null)
			{
				foreach (UIElement child in this.childElementsCollection.ToArray())
					child.VerifyChildElements(true);
			}
		}

		private IUIElementCreationFilter CreationFilter
		{
			get
			{
				ControlUIElementBase top = this.ControlElement;
				return top == null || top.UltraControl == null ? null : top.UltraControl.CreationFilter;
			}
		}

		/// <summary>Redraws the element's rectangle on its control.</summary>
		public virtual void Invalidate()
		{
			this.Invalidate(false);
		}

		public void Invalidate(bool invalidateChildren)
		{
			Control control = this.Control;
			if (control != null && !control.IsDisposed && this.rect.Width > 0 && this.rect.Height > 0)
				control.Invalidate(this.rect, invalidateChildren);
		}

		#endregion

		#region Hit testing

		public virtual bool Contains(Point point)
		{
			return this.Contains(point, false);
		}

		public virtual bool Contains(Point point, bool ignoreClipping)
		{
			System.Drawing.Drawing2D.GraphicsPath path = this.Path;
			if (path != null)
				return path.IsVisible(point);
			Region region = this.Region;
			if (region != null)
				return region.IsVisible(point);
			if (!this.rect.Contains(point))
				return false;
			if (!ignoreClipping && this.parentElement != null && this.parentElement.ClipChildren && !this.parentElement.Contains(point, false))
				return false;
			return true;
		}

		/// <summary>The deepest element at the point (the last drawn, on top, first), or null when the point is outside.</summary>
		public UIElement ElementFromPoint(Point point)
		{
			return this.ElementFromPoint(point, true);
		}

		public virtual UIElement ElementFromPoint(Point point, bool ignoreDisabledElements)
		{
			if (!this.Contains(point, true))
				return null;
			this.VerifyChildElements(false);
			if (this.childElementsCollection != null)
			{
				for (int i = this.childElementsCollection.Count - 1; i >= 0; i--)
				{
					UIElement child = this.childElementsCollection[i];
					if (ignoreDisabledElements && !child.Enabled)
						continue;
					if (this.ClipChildren && !this.rect.Contains(point))
						continue;
					UIElement found = child.ElementFromPoint(point, ignoreDisabledElements);
					if (found != null)
						return found;
				}
			}
			return this;
		}

		private bool enabled = true;

		/// <summary>False when the element, or an ancestor, is disabled.</summary>
		public virtual bool Enabled
		{
			get { return this.enabled && (this.parentElement == null || this.parentElement.Enabled); }
			set
			{
				if (this.enabled == value)
					return;
				this.enabled = value;
				this.Invalidate();
			}
		}

		public virtual ISelectableItem SelectableItem
		{
			get { return this.parentElement == null ? null : this.parentElement.SelectableItem; }
		}

		private IToolTipItem toolTipItem;

		/// <summary>What shows the element's tool tip (null: none).</summary>
		public virtual IToolTipItem ToolTipItem
		{
			get { return this.toolTipItem; }
			set { this.toolTipItem = value; }
		}

		public virtual Cursor Cursor
		{
			get { return null; }
		}

		#endregion

		#region Drawing

		private UIElementBorderStyle borderStyle = UIElementBorderStyle.None;

		/// <summary>The style of the element's borders (None unless set or overridden).</summary>
		public virtual UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; }
		}

		/// <summary>The outline of an element that isn't a rectangle (a wedge, a ring), or null: it hit-tests the element.</summary>
		public virtual System.Drawing.Drawing2D.GraphicsPath Path
		{
			get { return null; }
		}

		private Border3DSide borderSides = Border3DSide.All;

		public virtual Border3DSide BorderSides
		{
			get { return this.borderSides; }
			set { this.borderSides = value; }
		}

		public virtual UIElementButtonStyle ButtonStyle
		{
			get { return UIElementButtonStyle.Default; }
		}

		protected virtual bool ClipChildren
		{
			get { return false; }
		}

		protected virtual bool ClipSelf
		{
			get { return false; }
		}

		protected virtual bool DrawsBackground
		{
			get { return true; }
		}

		public virtual bool IsElementDrawn
		{
			get { return true; }
		}

		/// <summary>Fills the appearance the element draws with; the default takes its parent's.</summary>
		protected virtual void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.parentElement != null)
				this.parentElement.InitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>The element's resolved appearance.</summary>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.InitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>Draws the element and its children that meet the invalid rectangle.</summary>
		public void Draw(Graphics graphics, Rectangle invalidRect)
		{
			this.Draw(graphics, invalidRect, 1.0);
		}

		public void Draw(Graphics graphics, Rectangle invalidRect, double zoomFactor)
		{
			this.VerifyChildElements(false);
			if (!this.IsElementDrawn || this.rect.Width <= 0 || this.rect.Height <= 0 || !invalidRect.IntersectsWith(this.rect))
				return;

			UIElementDrawParams drawParams = new UIElementDrawParams(this, graphics, invalidRect, zoomFactor);
			this.DrawElement(ref drawParams);
		}

		/// <summary>Draws the element into another surface (an off-screen bitmap, for example) at the rectangle.</summary>
		public void Draw(Graphics graphics, Rectangle invalidRect, bool doubleBuffer, AlphaBlendMode alphaBlendMode)
		{
			this.Draw(graphics, invalidRect, 1.0);
		}

		/// <summary>Runs the drawing steps, then draws the children (clipped to this element when <see cref="ClipChildren"/>).
		/// Draw params of another element (a parent drawing its children) are replaced by this element's own.</summary>
		public virtual void DrawElement(ref UIElementDrawParams drawParams)
		{
			if (drawParams.Element != this)
			{
				this.Draw(drawParams.Graphics, drawParams.InvalidRect, drawParams.ZoomFactor);
				return;
			}
			IUIElementDrawFilter filter = this.DrawFilter;
			DrawPhase phases = filter == null ? DrawPhase.None : filter.GetPhasesToFilter(ref drawParams);
			Graphics g = drawParams.Graphics;
			GraphicsState state = null;
			if (this.ClipSelf || this.Region != null)
			{
				state = g.Save();
				if (this.Region != null)
					g.SetClip(this.Region, CombineMode.Intersect);
				else
					g.SetClip(this.rect, CombineMode.Intersect);
			}
			try
			{
				if (!Filtered(filter, phases, DrawPhase.BeforeDrawElement, ref drawParams))
				{
					if (!this.DrawTheme(ref drawParams))
					{
						if (this.DrawsBackground && !Filtered(filter, phases, DrawPhase.BeforeDrawBackColor, ref drawParams))
							this.DrawBackColor(ref drawParams);
						if (!Filtered(filter, phases, DrawPhase.BeforeDrawImageBackground, ref drawParams))
							this.DrawImageBackground(ref drawParams);
						if (!Filtered(filter, phases, DrawPhase.BeforeDrawImage, ref drawParams))
							this.DrawImage(ref drawParams);
						if (!Filtered(filter, phases, DrawPhase.BeforeDrawBorders, ref drawParams))
							this.DrawBorders(ref drawParams);
					}
					if (!Filtered(filter, phases, DrawPhase.BeforeDrawForeground, ref drawParams))
						this.DrawForeground(ref drawParams);
					if (!Filtered(filter, phases, DrawPhase.BeforeDrawChildElements, ref drawParams))
						this.DrawChildElements(ref drawParams);
					this.OnAfterDraw(ref drawParams);
				}
				Filtered(filter, phases, DrawPhase.AfterDrawElement, ref drawParams);
			}
			finally
			{
				if (state != null)
					g.Restore(state);
			}
		}

		/// <summary>Called after the element and its children are drawn.</summary>
		protected virtual void OnAfterDraw(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>The role the element is styled by.</summary>
		public UIRole UIRoleResolved
		{
			get { return this.UIRole; }
		}

		private static bool Filtered(IUIElementDrawFilter filter, DrawPhase phases, DrawPhase phase, ref UIElementDrawParams drawParams)
		{
			return filter != null && (phases & phase) != 0 && filter.DrawElement(phase, ref drawParams);
		}

		private IUIElementDrawFilter DrawFilter
		{
			get
			{
				ControlUIElementBase top = this.ControlElement;
				return top == null || top.UltraControl == null ? null : top.UltraControl.DrawFilter;
			}
		}

		protected virtual void DrawChildElements(ref UIElementDrawParams drawParams)
		{
			if (this.childElementsCollection == null || this.childElementsCollection.Count == 0)
				return;
			Graphics g = drawParams.Graphics;
			GraphicsState state = null;
			if (this.ClipChildren)
			{
				state = g.Save();
				g.SetClip(this.RectInsideBorders, CombineMode.Intersect);
			}
			try
			{
				foreach (UIElement child in this.childElementsCollection.ToArray())
					child.Draw(g, drawParams.InvalidRect, drawParams.ZoomFactor);
			}
			finally
			{
				if (state != null)
					g.Restore(state);
			}
		}

		/// <summary>Draws the element with the system's theme; returns false when it drew nothing (the default).</summary>
		protected virtual bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			return false;
		}

		protected virtual void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			drawParams.DrawBackColor(this.rect);
		}

		protected virtual void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			Image image = drawParams.AppearanceData.ImageBackground;
			if (image != null)
				drawParams.Graphics.DrawImage(image, this.rect);
		}

		protected virtual void DrawImage(ref UIElementDrawParams drawParams)
		{
		}

		protected virtual void DrawBorders(ref UIElementDrawParams drawParams)
		{
			drawParams.DrawBorders(this.BorderStyle, this.BorderSides, this.rect);
		}

		protected virtual void DrawForeground(ref UIElementDrawParams drawParams)
		{
		}

		#endregion

		#region Mouse

		/// <summary>True when the element takes mouse downs itself (buttons).</summary>
		protected virtual bool HandlesMouseDown
		{
			get { return false; }
		}

		public bool IsHotTracking
		{
			get { return this.isHotTracking; }
		}

		public bool IsMouseOver
		{
			get { return this.isHotTracking; }
		}

		/// <summary>Asks whether the element wants to be told of the input at the point.</summary>
		protected virtual bool WantsInputNotification(UIElementInputType inputType, Point point)
		{
			return true;
		}

		/// <summary>True when the element wants to be told when the mouse hovers over it.</summary>
		protected virtual bool WantsMouseHoverNotification
		{
			get { return false; }
		}

		internal bool WantsHover
		{
			get { return this.WantsMouseHoverNotification; }
		}

		internal bool WantsInput(UIElementInputType inputType, Point point)
		{
			return this.WantsInputNotification(inputType, point);
		}

		protected virtual bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			return false;
		}

		/// <summary>Called on a mouse down over the element; true when handled. Set <paramref name="captureMouseForElement"/> to get the mouse moves and the mouse up.</summary>
		protected virtual bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			return false;
		}

		protected virtual bool OnMouseUp(MouseEventArgs e)
		{
			return false;
		}

		protected virtual void OnMouseMove(MouseEventArgs e)
		{
		}

		protected virtual void OnMouseEnter()
		{
		}

		protected virtual void OnMouseLeave()
		{
		}

		protected virtual void OnMouseHover()
		{
		}

		protected virtual void OnClick()
		{
		}

		protected virtual void OnDoubleClick(bool adjustableArea)
		{
		}

		internal bool DoPreMouseDown(ref MouseMessageInfo msgInfo) { return this.OnPreMouseDown(ref msgInfo); }
		internal bool DoMouseDown(MouseEventArgs e, ref UIElement capture) { return this.OnMouseDown(e, false, ref capture); }
		internal bool DoMouseUp(MouseEventArgs e) { return this.OnMouseUp(e); }
		internal void DoMouseMove(MouseEventArgs e) { this.OnMouseMove(e); }
		internal void DoClick() { this.OnClick(); }
		internal void DoDoubleClick() { this.OnDoubleClick(false); }
		internal void DoMouseHover() { this.OnMouseHover(); }

		internal void DoMouseEnter()
		{
			this.isHotTracking = true;
			this.OnMouseEnter();
		}

		internal void DoMouseLeave()
		{
			this.isHotTracking = false;
			this.OnMouseLeave();
		}

		#endregion

		#region Accessibility

		public virtual bool IsAccessibleElement
		{
			get { return false; }
		}

		public virtual AccessibleObject AccessibilityInstance
		{
			get { return null; }
		}

		#endregion

		public bool Disposed
		{
			get { return this.disposed; }
		}

		public virtual void Dispose()
		{
			if (this.disposed)
				return;
			this.disposed = true;
			if (this.childElementsCollection != null)
			{
				foreach (UIElement child in this.childElementsCollection.ToArray())
					child.Dispose();
				this.childElementsCollection.Clear();
			}
		}

		public override string ToString()
		{
			return this.GetType().Name + " " + this.rect;
		}
	}

	/// <summary>The child elements of an element.</summary>
	public class UIElementsCollection : IEnumerable<UIElement>, IEnumerable
	{
		private readonly List<UIElement> list;

		public UIElementsCollection()
		{
			this.list = new List<UIElement>();
		}

		public UIElementsCollection(int capacity)
		{
			this.list = new List<UIElement>(capacity);
		}

		/// <summary>A live list view of the elements (changes through it change this collection).</summary>
		public static explicit operator System.Collections.ArrayList(UIElementsCollection elements)
		{
			return elements == null ? null : System.Collections.ArrayList.Adapter(elements.list);
		}

		public int Count
		{
			get { return this.list.Count; }
		}

		public UIElement this[int index]
		{
			get { return this.list[index]; }
			set { this.list[index] = value; }
		}

		public void Add(UIElement element)
		{
			this.list.Add(element);
		}

		public void Insert(int index, UIElement element)
		{
			this.list.Insert(index, element);
		}

		public void AddRange(IEnumerable<UIElement> elements)
		{
			this.list.AddRange(elements);
		}

		public bool Remove(UIElement element)
		{
			return this.list.Remove(element);
		}

		public void RemoveAt(int index)
		{
			this.list.RemoveAt(index);
		}

		public void Clear()
		{
			this.list.Clear();
		}

		public bool Contains(UIElement element)
		{
			return this.list.Contains(element);
		}

		public int IndexOf(UIElement element)
		{
			return this.list.IndexOf(element);
		}

		public UIElement[] ToArray()
		{
			return this.list.ToArray();
		}

		/// <summary>Moves the elements into a new collection (for reuse while positioning) and empties this one.</summary>
		public UIElementsCollection ExtractAll()
		{
			UIElementsCollection old = new UIElementsCollection(this.list.Count);
			old.list.AddRange(this.list);
			this.list.Clear();
			return old;
		}

		/// <summary>Disposes the elements left (not reused) and empties the collection.</summary>
		public void DisposeElements()
		{
			foreach (UIElement e in this.list)
				e.Dispose();
			this.list.Clear();
		}

		public IEnumerator<UIElement> GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}
}
