// Stand-in for the suite's portable platform (Infragistics.Portable, Infragistics.Portable.Controls): the
// platform view draws on (size, rendering contexts, deferred work, tooltips, pointer events).
// The WinForms host is GDIComponentProxy.
using System;
using Infragistics.Portable.Controls;

namespace Infragistics.Portable
{
	public delegate void ContainerSizeChangedEventHandler(double width, double height);

	/// <summary>
	/// The modifier keys held during a pointer event.
	/// </summary>
	[Flags]
	public enum ModifierKeys
	{
		None = 0,
		Alt = 1,
		Control = 2,
		Shift = 4,
		Windows = 8,
	}
	public delegate void ContainerInvalidatedEventHandler(IRenderer renderer);

	public abstract class ComponentContainer
	{
		private double _pixelScalingRatio = 1d;

		public abstract double Width { get; }
		public abstract double Height { get; }

		public event ContainerSizeChangedEventHandler SizeChanged;

		/// <summary>
		/// Raised when the surface was asked to be shown again (no platform raises it here).
		/// </summary>
		public event ContainerInvalidatedEventHandler Invalidated;

		/// <summary>
		/// Lets go of a context taken from GetRenderingContext (nothing to free here).
		/// </summary>
		public virtual void ReleaseRenderingContext(Infragistics.RenderingContext context)
		{
		}

		/// <summary>
		/// Where the container sits within its host (0, 0 here: the host is the container).
		/// </summary>
		public virtual Point GetOffsets()
		{
			return new Point(0, 0);
		}

		public double PixelScalingRatio
		{
			get { return _pixelScalingRatio; }
			set { _pixelScalingRatio = double.IsNaN(value) || value <= 0 ? 1d : value; }
		}

		/// <summary>
		/// A context drawing on this container's surface.
		/// </summary>
		public abstract Infragistics.RenderingContext GetRenderingContext(bool forBackground);

		/// <summary>
		/// The pointer events of this container.
		/// </summary>
		public abstract EventProxy GetEventProxy();

		/// <summary>
		/// Asks for the surface to be shown again.
		/// </summary>
		public abstract void Invalidate();

		/// <summary>
		/// Runs the action later, on the UI thread (or at the latest when Flush is called).
		/// </summary>
		public abstract void MakePending(Action action, Infragistics.RenderingContext context);

		/// <summary>
		/// Runs the pending actions now.
		/// </summary>
		public abstract void Flush();

		public abstract void ShowToolTip(string text, Point point);

		public abstract void HideToolTip();

		protected void OnSizeChanged()
		{
			ContainerSizeChangedEventHandler handler = this.SizeChanged;
			if (handler != null)
			{
				handler(this.Width, this.Height);
			}
		}
	}
}

namespace Infragistics.Portable.Controls
{
	public delegate void MouseOverHandler(Point point, bool onMouseMove, bool isFinger);
	public delegate void MouseHandler(Point point);
	public delegate void TouchHandler(Point point);

	/// <summary>
	/// Raises the pointer events of a container, in its coordinates.
	/// </summary>
	public class EventProxy
	{
		public event MouseOverHandler OnMouseOver;
		public event TouchHandler OnMouseLeave;
		public event MouseHandler OnMouseDown;
		public event MouseHandler OnMouseUp;

		/// <summary>
		/// The area events are reported for; points outside it are ignored (an empty viewport
		/// lets all through).
		/// </summary>
		public Rect Viewport { get; set; }

		public bool RightButton { get; set; }

		/// <summary>
		/// The modifier keys held at the last pointer event.
		/// </summary>
		public ModifierKeys CurrentModifiers { get; set; }

		/// <summary>
		/// Whether the surface takes a pointer event at the point (all when null).
		/// </summary>
		public Func<Point, bool> ShouldInteract { get; set; }
		public Func<Point, bool> ShouldInteractForDirection { get; set; }
		public bool IsInteractionDisabled { get; set; }

		public EventProxy()
		{
			this.Viewport = Rect.Empty;
		}

		private bool Accepts(Point p)
		{
			return !this.IsInteractionDisabled && (this.Viewport.IsEmpty || this.Viewport.Contains(p)) && (this.ShouldInteract == null || this.ShouldInteract(p));
		}

		public void RaiseMouseMove(Point p, bool isFinger)
		{
			MouseOverHandler handler = this.OnMouseOver;
			if (handler != null && this.Accepts(p)) handler(p, true, isFinger);
		}

		public void RaiseMouseLeave(Point p)
		{
			TouchHandler handler = this.OnMouseLeave;
			if (handler != null) handler(p);
		}

		public void RaiseMouseDown(Point p, bool rightButton)
		{
			this.RightButton = rightButton;
			MouseHandler handler = this.OnMouseDown;
			if (handler != null && this.Accepts(p)) handler(p);
		}

		public void RaiseMouseUp(Point p, bool rightButton)
		{
			this.RightButton = rightButton;
			MouseHandler handler = this.OnMouseUp;
			if (handler != null) handler(p);
		}

		/// <summary>
		/// Stops raising events.
		/// </summary>
		public void Destroy()
		{
			this.OnMouseOver = null;
			this.OnMouseLeave = null;
			this.OnMouseDown = null;
			this.OnMouseUp = null;
		}
	}
}
