using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinRadialMenu.Internal;

namespace Infragistics.Win.UltraWinRadialMenu
{
	/// <summary>
	/// What the menu's pop-up form and its embedded control share: an element tree under an
	/// <see cref="UltraRadialMenuFormUIElement"/> that is painted, hit by the mouse and sized to the menu.
	/// </summary>
	internal sealed class RadialMenuHost
	{
		/// <summary>
		/// The element is created on first use; until then there is nothing to dirty, sync or
		/// dispose.
		/// </summary>
		private readonly Control control;
		private readonly UltraRadialMenu radialMenu;
		private UltraRadialMenuFormUIElement element;

		public RadialMenuHost(Control control, UltraRadialMenu radialMenu)
		{
			this.control = control;
			this.radialMenu = radialMenu;
		}

		public UltraRadialMenuFormUIElement Element
		{
			get
			{
				if (this.element == null)
					this.element = new UltraRadialMenuFormUIElement(this.control, this.radialMenu);
				return this.element;
			}
		}

		public void Paint(PaintEventArgs e)
		{
			UltraRadialMenuFormUIElement main = this.Element;
			// Synced on every paint, before drawing, so the tree is drawn against the control as
			// it is now.
			main.SyncToControl();
			// Set on this paint's Graphics only, so each paint sets it again.
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			main.Draw(e.Graphics, e.ClipRectangle);
		}

		/// <summary>
		/// Before the element exists there are no children to dirty, so only a repaint is asked
		/// for; the element is then created by that paint.
		/// </summary>
		public void DirtyChildElements(bool invalidate)
		{
			if (this.element != null)
				this.element.DirtyChildElements(invalidate);
			else if (invalidate)
				this.control.Invalidate();
		}

		public void Dispose()
		{
			// Cleared after disposing so a later Element get builds a fresh element rather than
			// returning the disposed one.
			if (this.element != null)
			{
				this.element.Dispose();
				this.element = null;
			}
		}
	}

	/// <summary>The borderless pop-up form that shows the menu where it is opened; it does not take the focus.</summary>
	internal class UltraRadialMenuForm : Form, IUltraRadialMenuForm, IUltraControlElement
	{
		private readonly UltraRadialMenu radialMenu;
		private readonly RadialMenuHost host;
		private bool showingNoActivate;

		public UltraRadialMenuForm(UltraRadialMenu radialMenu)
		{
			this.radialMenu = radialMenu;
			this.host = new RadialMenuHost(this, radialMenu);
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.TopMost = true;
			// The back color doubles as the transparency key: unpainted pixels show through, and
			// so does anything painted in exactly this color.
			this.BackColor = Color.Magenta;
			this.TransparencyKey = Color.Magenta;
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
		}

		public UltraRadialMenu RadialMenu { get { return this.radialMenu; } }

		ControlUIElementBase IUltraControlElement.MainUIElement { get { return this.host.Element; } }

		protected override bool ShowWithoutActivation
		{
			// Show reads this while the flag is set, so only ShowNoActivate suppresses activation.
			get { return this.showingNoActivate || base.ShowWithoutActivation; }
		}

		/// <summary>Shows the form without taking the focus from the active window.</summary>
		public void ShowNoActivate()
		{
			// Set only for the duration of Show; the finally clears it even if Show throws, so a
			// later plain Show activates as usual.
			this.showingNoActivate = true;
			try
			{
				this.Show();
			}
			finally
			{
				this.showingNoActivate = false;
			}
		}

		/// <summary>Passes a key to the center list tool's list.</summary>
		internal bool ProcessListToolKey(KeyEventArgs keyData)
		{
			RadialMenuListTool listTool = this.radialMenu.CenterTool as RadialMenuListTool;
			// False when the center tool is not a list tool, leaving the key to other handling.
			return listTool != null && listTool.ProcessKey(keyData);
		}

		public void OnMouseEnterElement(UIElementEventArgs e)
		{
		}

		public void OnMouseLeaveElement(UIElementEventArgs e)
		{
		}

		public void SafeDirtyChildElements(bool invalidate)
		{
			// A disposed form is skipped, since its host has already disposed the element.
			if (!this.IsDisposed)
				this.host.DirtyChildElements(invalidate);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			this.host.Paint(e);
		}

		/// <summary>
		/// The element handles the mouse before the base raises the public events.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e) { this.host.Element.ProcessMouseDown(e); base.OnMouseDown(e); }
		protected override void OnMouseMove(MouseEventArgs e) { this.host.Element.ProcessMouseMove(e); base.OnMouseMove(e); }
		protected override void OnMouseUp(MouseEventArgs e) { this.host.Element.ProcessMouseUp(e); base.OnMouseUp(e); }
		protected override void OnMouseLeave(EventArgs e) { this.host.Element.ProcessMouseLeave(); base.OnMouseLeave(e); }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				this.host.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>The control that shows the menu embedded in a form (the menu shown as a control, and in the designer).</summary>
	internal class UltraRadialMenuControl : Control, IUltraRadialMenuForm, IUltraControlElement
	{
		private readonly UltraRadialMenu radialMenu;
		private readonly RadialMenuHost host;

		public UltraRadialMenuControl(UltraRadialMenu radialMenu)
		{
			this.radialMenu = radialMenu;
			this.host = new RadialMenuHost(this, radialMenu);
			// SupportsTransparentBackColor must be set before BackColor is made Transparent;
			// WinForms refuses a transparent back color without it.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.Transparent;
		}

		public UltraRadialMenu RadialMenu { get { return this.radialMenu; } }

		ControlUIElementBase IUltraControlElement.MainUIElement { get { return this.host.Element; } }

		public void OnMouseEnterElement(UIElementEventArgs e)
		{
		}

		public void OnMouseLeaveElement(UIElementEventArgs e)
		{
		}

		public void SafeDirtyChildElements(bool invalidate)
		{
			if (!this.IsDisposed)
				this.host.DirtyChildElements(invalidate);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			this.host.Paint(e);
		}

		protected override void OnMouseDown(MouseEventArgs e) { this.host.Element.ProcessMouseDown(e); base.OnMouseDown(e); }
		protected override void OnMouseMove(MouseEventArgs e) { this.host.Element.ProcessMouseMove(e); base.OnMouseMove(e); }
		protected override void OnMouseUp(MouseEventArgs e) { this.host.Element.ProcessMouseUp(e); base.OnMouseUp(e); }
		protected override void OnMouseLeave(EventArgs e) { this.host.Element.ProcessMouseLeave(); base.OnMouseLeave(e); }

		protected override void OnKeyDown(KeyEventArgs e)
		{
			this.host.Element.ProcessKeyMessage(e);
			base.OnKeyDown(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				this.host.Dispose();
			base.Dispose(disposing);
		}
	}
}
