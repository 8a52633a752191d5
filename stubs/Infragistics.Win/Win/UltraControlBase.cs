// Stand-in for the suite's control base (Infragistics.Win.UltraControlBase, IUltraControl,
// ControlUIElementBase, UltraStylableComponent): a WinForms control that draws, hit-tests and takes
// mouse input through its element tree, with an appearance, a component role for styling, and the
// gesture hooks (no touch input reaches them here).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using WinTouch = Infragistics.Win.Touch;

namespace Infragistics.Win
{
	/// <summary>What an element tree asks of the control it belongs to.</summary>
	public interface IUltraControl
	{
		ComponentRole ComponentRole { get; }
		IUIElementCreationFilter CreationFilter { get; }
		IUIElementCursorFilter CursorFilter { get; }
		Cursor DefaultCursor { get; }
		IUIElementDrawFilter DrawFilter { get; }
		void FireMouseEnterElement(UIElementEventArgs e);
		void FireMouseLeaveElement(UIElementEventArgs e);
		bool IsFlatMode { get; }
		ISelectionManager SelectionManager { get; }
		bool SupportThemes { get; }
	}

	/// <summary>A property change of a control, with the sub-object change that caused it.</summary>
	public class PropertyChangedEventArgs : EventArgs
	{
		private readonly PropChangeInfo changeInfo;

		public PropertyChangedEventArgs(PropChangeInfo changeInfo)
		{
			this.changeInfo = changeInfo;
		}

		public PropChangeInfo ChangeInfo { get { return this.changeInfo; } }
	}

	public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);

	/// <summary>
	/// The element at the top of a control's tree: it covers the control's client area, and turns the
	/// control's mouse messages into element calls (enter/leave, down with capture, move, up, click).
	/// </summary>
	public abstract class ControlUIElementBase : UIElement
	{
		private readonly Control control;
		private readonly IUltraControl ultraControl;
		private UIElement elementWithCapture;
		private UIElement elementUnderMouse;
		private UIElement elementMouseDown;

		protected ControlUIElementBase(Control control, IUltraControl ultraControl)
			: base(null)
		{
			this.control = control;
			this.ultraControl = ultraControl;
			if (control != null)
				this.Rect = control.ClientRectangle;
		}

		public override Control Control
		{
			get { return this.control; }
		}

		public IUltraControl UltraControl
		{
			get { return this.ultraControl; }
		}

		/// <summary>The mouse position in the control's client coordinates.</summary>
		public Point CurrentMousePosition
		{
			get { return this.control == null ? Control.MousePosition : this.control.PointToClient(Control.MousePosition); }
		}

		public override ControlUIElementBase ControlElement
		{
			get { return this; }
		}

		public override bool Enabled
		{
			get { return (this.control == null || this.control.Enabled) && base.Enabled; }
			set { base.Enabled = value; }
		}

		public UIElement ElementWithMouseCapture
		{
			get { return this.elementWithCapture; }
		}

		public UIElement LastElementEntered
		{
			get { return this.elementUnderMouse; }
		}

		/// <summary>The element under the mouse: the one with capture, else the deepest at the point that wants the input.</summary>
		private UIElement Target(UIElementInputType type, Point point)
		{
			if (this.elementWithCapture != null)
				return this.elementWithCapture;
			UIElement e = this.ElementFromPoint(point);
			while (e != null && !e.WantsInput(type, point))
				e = e.Parent;
			return e;
		}

		public void ProcessMouseDown(MouseEventArgs e)
		{
			this.VerifyChildElements();
			UIElement target = this.ElementFromPoint(e.Location);
			MouseMessageInfo info = new MouseMessageInfo(e);
			for (UIElement el = target; el != null; el = el.Parent)
			{
				if (el.DoPreMouseDown(ref info))
					return;
			}
			this.elementMouseDown = target;
			if (target != null && this.SupportsSelection(target, e))
			{
				ISelectionManager selectionManager = this.ultraControl == null ? null : this.ultraControl.SelectionManager;
				ISelectableItem item = target.SelectableItem;
				ISelectionStrategy strategy = selectionManager == null || item == null ? null : selectionManager.GetSelectionStrategy(item);
				if (strategy != null && strategy.OnMouseMessage(item, ref info))
					return;
			}
			for (UIElement el = this.Target(UIElementInputType.MouseDown, e.Location); el != null; el = el.Parent)
			{
				UIElement capture = null;
				bool handled = el.DoMouseDown(e, ref capture);
				if (capture != null)
				{
					this.elementWithCapture = capture;
					if (this.control != null)
						this.control.Capture = true;
				}
				if (handled)
					break;
			}
		}

		public void ProcessMouseMove(MouseEventArgs e)
		{
			this.VerifyChildElements();
			if (this.elementWithCapture != null)
			{
				this.elementWithCapture.DoMouseMove(e);
				return;
			}
			UIElement over = this.ElementFromPoint(e.Location);
			this.SetElementUnderMouse(over);
			for (UIElement el = this.Target(UIElementInputType.MouseMove, e.Location); el != null; el = el.Parent)
				el.DoMouseMove(e);
		}

		public void ProcessMouseUp(MouseEventArgs e)
		{
			UIElement capture = this.elementWithCapture;
			this.elementWithCapture = null;
			if (this.control != null && capture != null)
				this.control.Capture = false;
			UIElement target = capture ?? this.Target(UIElementInputType.MouseUp, e.Location);
			for (UIElement el = target; el != null; el = el.Parent)
			{
				if (el.DoMouseUp(e))
					break;
			}
			UIElement over = this.ElementFromPoint(e.Location);
			if (this.elementMouseDown != null && over != null && (over == this.elementMouseDown || over.IsDescendantOf(this.elementMouseDown)))
				this.elementMouseDown.DoClick();
			this.elementMouseDown = null;
		}

		/// <summary>Whether a mouse down on the element goes to the control's selection manager first.</summary>
		protected virtual bool SupportsSelection(UIElement element, MouseEventArgs mouseDownEventArgs)
		{
			return false;
		}

		public void ProcessMouseLeave()
		{
			if (this.elementWithCapture == null)
				this.SetElementUnderMouse(null);
		}

		public void ProcessMouseHover()
		{
			for (UIElement el = this.elementUnderMouse; el != null; el = el.Parent)
			{
				if (el.WantsHover)
				{
					el.DoMouseHover();
					break;
				}
			}
		}

		public void ProcessDoubleClick(Point point)
		{
			UIElement target = this.Target(UIElementInputType.DoubleClick, point);
			if (target != null)
				target.DoDoubleClick();
		}

		/// <summary>Tells the elements the mouse left and entered, innermost last.</summary>
		private void SetElementUnderMouse(UIElement over)
		{
			if (over == this.elementUnderMouse)
				return;
			UIElement old = this.elementUnderMouse;
			this.elementUnderMouse = over;
			for (UIElement el = old; el != null; el = el.Parent)
			{
				if (over != null && (el == over || over.IsDescendantOf(el)))
					break;
				el.DoMouseLeave();
				if (this.ultraControl != null)
					this.ultraControl.FireMouseLeaveElement(new UIElementEventArgs(el));
			}
			for (UIElement el = over; el != null; el = el.Parent)
			{
				if (old != null && (el == old || old.IsDescendantOf(el)))
					break;
				if (el.IsHotTracking)
					continue;
				el.DoMouseEnter();
				if (this.ultraControl != null)
					this.ultraControl.FireMouseEnterElement(new UIElementEventArgs(el));
			}
			if (this.control != null)
			{
				Cursor cursor = null;
				IUIElementCursorFilter filter = this.ultraControl == null ? null : this.ultraControl.CursorFilter;
				for (UIElement el = over; el != null && cursor == null; el = el.Parent)
					cursor = filter != null ? filter.ShowCursor(el) ?? el.Cursor : el.Cursor;
				this.control.Cursor = cursor ?? (this.ultraControl != null ? this.ultraControl.DefaultCursor : null) ?? Cursors.Default;
			}
		}

		/// <summary>The control's key mappings; null when it maps no keys.</summary>
		protected virtual KeyActionMappingsBase KeyActionMappings
		{
			get { return null; }
		}

		/// <summary>The control's current state bits that the key mappings test.</summary>
		protected virtual long CurrentState
		{
			get { return 0; }
		}

		/// <summary>Performs an action of the key mappings; true when it was performed.</summary>
		protected virtual bool PerformKeyAction(Enum actionCode, bool shift, bool control)
		{
			return false;
		}

		/// <summary>Runs the actions mapped to the key in the current state; true when one ran.</summary>
		public bool ProcessKeyDown(KeyEventArgs e)
		{
			KeyActionMappingsBase mappings = this.KeyActionMappings;
			if (mappings == null)
				return false;
			SpecialKeys special = SpecialKeys.None;
			if (e.Shift) special |= SpecialKeys.Shift;
			if (e.Control) special |= SpecialKeys.Ctrl;
			if (e.Alt) special |= SpecialKeys.Alt;
			return mappings.PerformAction(e.KeyCode, this.CurrentState, special, this.PerformKeyAction);
		}

		/// <summary>Follows the control's client area.</summary>
		public void SyncToControl()
		{
			if (this.control != null)
				this.Rect = this.control.ClientRectangle;
		}
	}

	/// <summary>
	/// A control of the suite: paints, hit-tests and handles the mouse through <see cref="ControlUIElement"/>,
	/// has an <see cref="Appearance"/>, and a component role for styling.
	/// </summary>
	public abstract class UltraControlBase : Control, IUltraControl, WinTouch.IGestureEventSink
	{
		private AppearanceHolder appearanceHolder;
		private ComponentRole componentRole;
		private DefaultableBoolean useOsThemes = DefaultableBoolean.Default;
		private static bool gesturesEnabled = true;
		private IUIElementDrawFilter drawFilter;
		private IUIElementCreationFilter creationFilter;
		private IUIElementCursorFilter cursorFilter;
		private string styleSetName;
		private string styleLibraryName;

		public event PropertyChangedEventHandler PropertyChanged;
		public event UIElementEventHandler MouseEnterElement;
		public event UIElementEventHandler MouseLeaveElement;

		private System.ComponentModel.EventHandlerList eventsOptimized;
		private bool useAppStyling = true;

		/// <summary>The control's event handlers, by event key.</summary>
		protected System.ComponentModel.EventHandlerList EventsOptimized
		{
			get
			{
				if (this.eventsOptimized == null)
					this.eventsOptimized = new System.ComponentModel.EventHandlerList();
				return this.eventsOptimized;
			}
		}

		/// <summary>Raises PropertyChanged for a property of the control.</summary>
		protected void NotifyPropChange(object propId)
		{
			this.NotifyPropChange(propId, null);
		}

		/// <summary>Raises PropertyChanged for a property of the control that changed because of <paramref name="trigger"/>.</summary>
		protected void NotifyPropChange(object propId, Infragistics.Shared.PropChangeInfo trigger)
		{
			this.OnPropertyChanged(new PropertyChangedEventArgs(new Infragistics.Shared.PropChangeInfo(this, propId, trigger)));
		}

		/// <summary>Whether the application's style library styles the control.</summary>
		public bool UseAppStyling
		{
			get { return this.useAppStyling; }
			set
			{
				if (this.useAppStyling == value)
					return;
				this.useAppStyling = value;
				this.Invalidate();
			}
		}

		/// <summary>Flat (unthemed, no glow) drawing: when the control uses no OS themes.</summary>
		public bool UseFlatModeResolved
		{
			get { return !this.ResolvedUseOsThemes; }
		}

		/// <summary>While set, changes are not reported to a designer.</summary>
		protected bool DesignerChangeNotificationsDisabled { get; set; }

		/// <summary>Tells a designer hosting the control that it changed.</summary>
		protected void NotifyDesignEnvironmentOfChange()
		{
			if (this.DesignerChangeNotificationsDisabled || this.Site == null || !this.Site.DesignMode)
				return;
			System.ComponentModel.Design.IComponentChangeService service =
				this.Site.GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) as System.ComponentModel.Design.IComponentChangeService;
			if (service != null)
				service.OnComponentChanged(this, null, null, null);
		}

		protected UltraControlBase()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		/// <summary>The element at the top of the control's tree.</summary>
		protected abstract ControlUIElementBase ControlUIElement { get; }

		public ControlUIElementBase UIElement
		{
			get { return this.ControlUIElement; }
		}

		#region Appearance

		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.OnAppearancePropChanged;
				}
				return this.appearanceHolder.Appearance;
			}
			set
			{
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.OnAppearancePropChanged;
				}
				this.appearanceHolder.Appearance = value;
			}
		}

		public bool HasAppearance
		{
			get { return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; }
		}

		protected bool ShouldSerializeAppearance()
		{
			return this.appearanceHolder != null && this.appearanceHolder.ShouldSerialize();
		}

		public void ResetAppearance()
		{
			if (this.appearanceHolder != null)
				this.appearanceHolder.Reset();
		}

		private void OnAppearancePropChanged(PropChangeInfo propChange)
		{
			this.OnPropertyChanged(new PropertyChangedEventArgs(new PropChangeInfo(this, "Appearance", propChange)));
		}

		/// <summary>Raises <see cref="PropertyChanged"/>, and redraws.</summary>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, e);
			ControlUIElementBase element = this.ControlUIElement;
			if (element != null)
				element.DirtyChildElements();
			this.Invalidate();
		}

		#endregion

		#region Styling

		public ComponentRole ComponentRole
		{
			get
			{
				if (this.componentRole == null)
					this.componentRole = this.CreateComponentRole();
				return this.componentRole;
			}
		}

		protected virtual ComponentRole CreateComponentRole()
		{
			return new UltraControlRole(this, this.GetType().Name);
		}

		public string StyleSetName
		{
			get { return this.styleSetName; }
			set
			{
				this.styleSetName = value;
				if (this.ComponentRole != null)
					this.ComponentRole.StyleSetName = value;
			}
		}

		public string StyleLibraryName
		{
			get { return this.styleLibraryName; }
			set { this.styleLibraryName = value; }
		}

		public DefaultableBoolean UseOsThemes
		{
			get { return this.useOsThemes; }
			set
			{
				if (this.useOsThemes == value)
					return;
				this.useOsThemes = value;
				this.OnPropertyChanged(new PropertyChangedEventArgs(new PropChangeInfo(this, "UseOsThemes", null)));
			}
		}

		protected virtual DefaultableBoolean DefaultResolvedUseOsThemes
		{
			get { return DefaultableBoolean.True; }
		}

		/// <summary>Whether the control draws with the system's themes (never here: no themes are drawn).</summary>
		public bool ResolvedUseOsThemes
		{
			get
			{
				DefaultableBoolean value = this.useOsThemes != DefaultableBoolean.Default ? this.useOsThemes : this.DefaultResolvedUseOsThemes;
				return value == DefaultableBoolean.True && this.SupportThemes;
			}
		}

		protected virtual bool SupportThemes
		{
			// This stub always answers false, so ResolvedUseOsThemes is false and
			// UseFlatModeResolved is true unless a subclass overrides it. The suite's controls
			// resolve to themed drawing where the system supports themes.
			get { return false; }
		}

		protected virtual void OnOffice2007ColorSchemeChanged()
		{
			this.Invalidate();
		}

		protected virtual void OnOffice2010ColorSchemeChanged()
		{
			this.Invalidate();
		}

		protected virtual void OnOffice2013ColorSchemeChanged()
		{
			this.Invalidate();
		}

		#endregion

		#region Filters

		public IUIElementDrawFilter DrawFilter
		{
			get { return this.drawFilter; }
			set { this.drawFilter = value; this.Invalidate(); }
		}

		public IUIElementCreationFilter CreationFilter
		{
			get { return this.creationFilter; }
			set
			{
				this.creationFilter = value;
				if (this.ControlUIElement != null)
					this.ControlUIElement.DirtyChildElements();
			}
		}

		public IUIElementCursorFilter CursorFilter
		{
			get { return this.cursorFilter; }
			set { this.cursorFilter = value; }
		}

		#endregion

		#region Painting and mouse

		protected override void OnPaint(PaintEventArgs e)
		{
			ControlUIElementBase element = this.ControlUIElement;
			if (element != null)
			{
				element.SyncToControl();
				element.Draw(e.Graphics, e.ClipRectangle);
			}
			base.OnPaint(e);
		}

		protected override void OnResize(EventArgs e)
		{
			ControlUIElementBase element = this.ControlUIElement;
			if (element != null)
				element.SyncToControl();
			base.OnResize(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (this.ControlUIElement != null && this.ControlUIElement.ProcessKeyDown(e))
				e.Handled = true;
			base.OnKeyDown(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (this.ControlUIElement != null)
				this.ControlUIElement.ProcessMouseDown(e);
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (this.ControlUIElement != null)
				this.ControlUIElement.ProcessMouseMove(e);
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (this.ControlUIElement != null)
				this.ControlUIElement.ProcessMouseUp(e);
			base.OnMouseUp(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			if (this.ControlUIElement != null)
				this.ControlUIElement.ProcessMouseLeave();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseHover(EventArgs e)
		{
			if (this.ControlUIElement != null)
				this.ControlUIElement.ProcessMouseHover();
			base.OnMouseHover(e);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			if (this.ControlUIElement != null)
				this.ControlUIElement.ProcessDoubleClick(this.PointToClient(Control.MousePosition));
			base.OnDoubleClick(e);
		}

		protected virtual void OnMouseEnterElement(UIElementEventArgs e)
		{
			if (this.MouseEnterElement != null)
				this.MouseEnterElement(this, e);
		}

		protected virtual void OnMouseLeaveElement(UIElementEventArgs e)
		{
			if (this.MouseLeaveElement != null)
				this.MouseLeaveElement(this, e);
		}

		#endregion

		#region Gestures

		/// <summary>Whether the suite's controls take touch gestures (the application-wide default).</summary>
		public static bool GesturesEnabled
		{
			get { return gesturesEnabled; }
			set { gesturesEnabled = value; }
		}

		public event WinTouch.GestureStartingHandler GestureStarting;
		public event WinTouch.GestureQueryStatusHandler GestureQueryStatus;
		public event WinTouch.GestureCompletedHandler GestureCompleted;
		public event WinTouch.PanGestureHandler PanGesture;
		public event WinTouch.PressAndHoldGestureHandler PressAndHoldGesture;
		public event EventHandler<WinTouch.PressAndTapGestureEventArgs> PressAndTapGesture;
		public event EventHandler<WinTouch.RotateGestureEventArgs> RotateGesture;
		public event EventHandler<WinTouch.TwoFingerTapGestureEventArgs> TwoFingerTapGesture;
		public event WinTouch.ZoomGestureHandler ZoomGesture;

		protected virtual void OnGestureStarting(WinTouch.GestureStartingEventArgs e) { if (this.GestureStarting != null) this.GestureStarting(this, e); }
		protected virtual void OnGestureQueryStatus(WinTouch.GestureQueryStatusEventArgs e) { if (this.GestureQueryStatus != null) this.GestureQueryStatus(this, e); }
		protected virtual void OnGestureCompleted(WinTouch.GestureCompletedEventArgs e) { if (this.GestureCompleted != null) this.GestureCompleted(this, e); }
		protected virtual void OnPanGesture(WinTouch.PanGestureEventArgs e) { if (this.PanGesture != null) this.PanGesture(this, e); }
		protected virtual void OnPressAndHoldGesture(WinTouch.PressAndHoldGestureEventArgs e) { if (this.PressAndHoldGesture != null) this.PressAndHoldGesture(this, e); }
		protected virtual void OnPressAndTapGesture(WinTouch.PressAndTapGestureEventArgs e) { if (this.PressAndTapGesture != null) this.PressAndTapGesture(this, e); }
		protected virtual void OnRotateGesture(WinTouch.RotateGestureEventArgs e) { if (this.RotateGesture != null) this.RotateGesture(this, e); }
		protected virtual void OnTwoFingerTapGesture(WinTouch.TwoFingerTapGestureEventArgs e) { if (this.TwoFingerTapGesture != null) this.TwoFingerTapGesture(this, e); }
		protected virtual void OnZoomGesture(WinTouch.ZoomGestureEventArgs e) { if (this.ZoomGesture != null) this.ZoomGesture(this, e); }

		/// <summary>Raises the gesture event of the id.</summary>
		protected void RaiseGestureEvent(WinTouch.GestureEventIds id, EventArgs e)
		{
			switch (id)
			{
				case WinTouch.GestureEventIds.GestureStarting: this.OnGestureStarting((WinTouch.GestureStartingEventArgs)e); break;
				case WinTouch.GestureEventIds.GestureQueryStatus: this.OnGestureQueryStatus((WinTouch.GestureQueryStatusEventArgs)e); break;
				case WinTouch.GestureEventIds.GestureCompleted: this.OnGestureCompleted((WinTouch.GestureCompletedEventArgs)e); break;
				case WinTouch.GestureEventIds.PanGesture: this.OnPanGesture((WinTouch.PanGestureEventArgs)e); break;
				case WinTouch.GestureEventIds.PressAndHoldGesture: this.OnPressAndHoldGesture((WinTouch.PressAndHoldGestureEventArgs)e); break;
				case WinTouch.GestureEventIds.PressAndTapGesture: this.OnPressAndTapGesture((WinTouch.PressAndTapGestureEventArgs)e); break;
				case WinTouch.GestureEventIds.RotateGesture: this.OnRotateGesture((WinTouch.RotateGestureEventArgs)e); break;
				case WinTouch.GestureEventIds.TwoFingerTapGesture: this.OnTwoFingerTapGesture((WinTouch.TwoFingerTapGestureEventArgs)e); break;
				case WinTouch.GestureEventIds.ZoomGesture: this.OnZoomGesture((WinTouch.ZoomGestureEventArgs)e); break;
			}
		}

		void WinTouch.IGestureEventSink.RaiseGestureEvent(WinTouch.GestureEventIds id, EventArgs e)
		{
			this.RaiseGestureEvent(id, e);
		}

		#endregion

		#region IUltraControl

		ComponentRole IUltraControl.ComponentRole { get { return this.ComponentRole; } }
		IUIElementCreationFilter IUltraControl.CreationFilter { get { return this.creationFilter; } }
		IUIElementCursorFilter IUltraControl.CursorFilter { get { return this.cursorFilter; } }
		Cursor IUltraControl.DefaultCursor { get { return this.Cursor; } }
		IUIElementDrawFilter IUltraControl.DrawFilter { get { return this.drawFilter; } }
		void IUltraControl.FireMouseEnterElement(UIElementEventArgs e) { this.OnMouseEnterElement(e); }
		void IUltraControl.FireMouseLeaveElement(UIElementEventArgs e) { this.OnMouseLeaveElement(e); }
		bool IUltraControl.IsFlatMode { get { return false; } }
		ISelectionManager IUltraControl.SelectionManager { get { return this as ISelectionManager; } }
		bool IUltraControl.SupportThemes { get { return this.SupportThemes; } }

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.appearanceHolder != null)
			{
				this.appearanceHolder.SubObjectPropChanged -= this.OnAppearancePropChanged;
				this.appearanceHolder.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>A component of the suite (not a control) with a component role for styling.</summary>
	public abstract class UltraStylableComponent : Component
	{
		private ComponentRole componentRole;

		/// <summary>Raised when a property of the component (or of a sub-object it holds) changes.</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		protected void NotifyPropChange(object propId)
		{
			this.NotifyPropChange(propId, null);
		}

		protected void NotifyPropChange(object propId, Infragistics.Shared.PropChangeInfo trigger)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(new Infragistics.Shared.PropChangeInfo(this, propId, trigger)));
		}

		/// <summary>Tells a designer host, when there is one, that the component changed.</summary>
		protected void NotifyDesignEnvironmentOfChange()
		{
			System.ComponentModel.Design.IComponentChangeService changeService =
				this.Site == null ? null : this.Site.GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) as System.ComponentModel.Design.IComponentChangeService;
			if (changeService != null)
				changeService.OnComponentChanged(this, null, null, null);
		}
		private string styleSetName;
		private string styleLibraryName;

		public ComponentRole ComponentRole
		{
			get
			{
				if (this.componentRole == null)
					this.componentRole = this.CreateComponentRole();
				return this.componentRole;
			}
		}

		protected virtual ComponentRole CreateComponentRole()
		{
			return new ComponentRole(this, this.GetType().Name);
		}

		public string StyleSetName
		{
			get { return this.styleSetName; }
			set
			{
				this.styleSetName = value;
				if (this.ComponentRole != null)
					this.ComponentRole.StyleSetName = value;
			}
		}

		public string StyleLibraryName
		{
			get { return this.styleLibraryName; }
			set { this.styleLibraryName = value; }
		}
	}
}
