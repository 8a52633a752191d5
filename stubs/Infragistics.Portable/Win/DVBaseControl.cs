// Stand-in for the suite's data-visualisation hosting in Windows Forms
// (Infragistics.Win.DataVisualization): the base control and the GDI+ surface (proxy) that
// platform views draw on. The proxy keeps a back-buffer bitmap the size of the control; the
// control paints it and forwards pointer events.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Portable.Controls;
using PPoint = Infragistics.Portable.Point;

namespace Infragistics.Win.DataVisualization
{
	public class DVBaseControl : Control
	{
		public DVBaseControl()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
		}

		/// <summary>
		/// The surface the control's platform view draws on.
		/// </summary>
		protected internal GDIComponentProxy Proxy { get; set; }

		protected override Size DefaultSize
		{
			get { return this.GetDefaultSize(); }
		}

		/// <summary>
		/// The size of a new control.
		/// </summary>
		protected virtual Size GetDefaultSize()
		{
			return new Size(200, 200);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (this.Proxy != null)
			{
				this.Proxy.OnResize(this.Width, this.Height);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (this.Proxy != null)
			{
				this.Proxy.Flush();
				this.Proxy.Paint(e.Graphics);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (this.Proxy != null) this.Proxy.EventProxy.RaiseMouseMove(new PPoint(e.X, e.Y), false);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (this.Proxy != null) this.Proxy.EventProxy.RaiseMouseDown(new PPoint(e.X, e.Y), e.Button == MouseButtons.Right);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (this.Proxy != null) this.Proxy.EventProxy.RaiseMouseUp(new PPoint(e.X, e.Y), e.Button == MouseButtons.Right);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (this.Proxy != null) this.Proxy.EventProxy.RaiseMouseLeave(new PPoint(-1, -1));
		}
	}

	/// <summary>
	/// The GDI+ surface of a control: a back-buffer bitmap of the control's size that the
	/// rendering contexts draw on, the control's pointer events, and deferred work run through
	/// the control's message loop (or by Flush).
	/// </summary>
	public class GDIComponentProxy : Infragistics.Portable.ComponentContainer, IDisposable
	{
		private readonly Control _control;
		private readonly EventProxy _eventProxy = new EventProxy();
		private readonly List<Action> _pending = new List<Action>();
		private Bitmap _buffer;
		private System.Drawing.Graphics _graphics;
		private double _width, _height;
		private ToolTip _toolTip;

		public GDIComponentProxy(Control control)
		{
			_control = control;
		}

		public override double Width { get { return _width; } }
		public override double Height { get { return _height; } }

		internal EventProxy EventProxy { get { return _eventProxy; } }

		/// <summary>
		/// What has been drawn so far (null while the size is empty).
		/// </summary>
		public Bitmap Surface { get { return _buffer; } }

		public void OnResize(int width, int height)
		{
			if (width == _width && height == _height && _buffer != null)
			{
				return;
			}
			_width = Math.Max(0, width);
			_height = Math.Max(0, height);
			if (_graphics != null) _graphics.Dispose();
			if (_buffer != null) _buffer.Dispose();
			_graphics = null;
			_buffer = null;
			if (width > 0 && height > 0)
			{
				_buffer = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				_graphics = System.Drawing.Graphics.FromImage(_buffer);
			}
			this.OnSizeChanged();
		}

		public override Infragistics.RenderingContext GetRenderingContext(bool forBackground)
		{
			return new Infragistics.RenderingContext(this, () => _graphics);
		}

		public override EventProxy GetEventProxy()
		{
			return _eventProxy;
		}

		public override void Invalidate()
		{
			if (_control != null && _control.IsHandleCreated)
			{
				_control.Invalidate();
			}
		}

		public override void MakePending(Action action, Infragistics.RenderingContext context)
		{
			_pending.Add(action);
			if (_pending.Count == 1 && _control != null && _control.IsHandleCreated)
			{
				_control.BeginInvoke((MethodInvoker)this.Flush);
			}
		}

		public override void Flush()
		{
			while (_pending.Count > 0)
			{
				Action action = _pending[0];
				_pending.RemoveAt(0);
				action();
			}
		}

		/// <summary>
		/// Draws the back buffer.
		/// </summary>
		public void Paint(System.Drawing.Graphics g)
		{
			if (_buffer != null)
			{
				g.DrawImageUnscaled(_buffer, 0, 0);
			}
		}

		public override void ShowToolTip(string text, PPoint point)
		{
			if (_control == null || !_control.IsHandleCreated) return;
			if (_toolTip == null) _toolTip = new ToolTip();
			_toolTip.Show(text, _control, (int)point.X + 15, (int)point.Y + 15);
		}

		public override void HideToolTip()
		{
			if (_toolTip != null && _control != null) _toolTip.Hide(_control);
		}

		public void Dispose()
		{
			if (_graphics != null) _graphics.Dispose();
			if (_buffer != null) _buffer.Dispose();
			if (_toolTip != null) _toolTip.Dispose();
			_graphics = null;
			_buffer = null;
		}
	}
}
