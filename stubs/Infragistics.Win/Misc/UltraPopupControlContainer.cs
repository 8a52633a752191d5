// Stand-in for the suite's popup container (Infragistics.Win.Misc.UltraPopupControlContainer): shows
// its PopupControl in a drop-down under another control (or at the mouse) until it is closed.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public class UltraPopupControlContainer : Component
	{
		private Control popupControl;
		private Size preferredDropDownSize = Size.Empty;
		private ToolStripDropDown dropDown;
		private ToolStripControlHost host;

		public UltraPopupControlContainer()
		{
		}

		public UltraPopupControlContainer(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		/// <summary>The control shown in the popup.</summary>
		public Control PopupControl
		{
			get { return this.popupControl; }
			set
			{
				if (this.popupControl == value)
					return;
				this.Close();
				this.DisposeDropDown();
				this.popupControl = value;
			}
		}

		/// <summary>The size of the popup (empty: the control's own size).</summary>
		public Size PreferredDropDownSize
		{
			get { return this.preferredDropDownSize; }
			set { this.preferredDropDownSize = value; }
		}

		/// <summary>True while the popup is shown.</summary>
		public bool IsDisplayed
		{
			get { return this.dropDown != null && this.dropDown.Visible; }
		}

		/// <summary>Shows the popup at the mouse position.</summary>
		public void Show()
		{
			if (this.PrepareDropDown())
				this.dropDown.Show(Cursor.Position);
		}

		/// <summary>Shows the popup under the given control.</summary>
		public void Show(Control owner)
		{
			if (owner == null)
			{
				this.Show();
				return;
			}
			if (this.PrepareDropDown())
				this.dropDown.Show(owner, new Point(0, owner.Height));
		}

		/// <summary>Shows the popup at a point in screen coordinates.</summary>
		public void Show(Control owner, Point location)
		{
			if (this.PrepareDropDown())
				this.dropDown.Show(location);
		}

		/// <summary>Raised when the shown popup closes.</summary>
		public event System.EventHandler Closed;

		public void Close()
		{
			if (this.IsDisplayed)
				this.dropDown.Close(ToolStripDropDownCloseReason.CloseCalled);
		}

		private bool PrepareDropDown()
		{
			if (this.popupControl == null)
				return false;
			if (this.dropDown == null)
			{
				if (this.popupControl.Parent != null)
					this.popupControl.Parent.Controls.Remove(this.popupControl);
				this.popupControl.Visible = true;
				this.host = new ToolStripControlHost(this.popupControl);
				this.host.AutoSize = false;
				this.host.Margin = Padding.Empty;
				this.host.Padding = Padding.Empty;
				this.dropDown = new ToolStripDropDown();
				this.dropDown.AutoSize = false;
				this.dropDown.Padding = Padding.Empty;
				this.dropDown.Items.Add(this.host);
				this.dropDown.Closed += (sender, e) => this.Closed?.Invoke(this, System.EventArgs.Empty);
			}
			Size size = this.preferredDropDownSize.IsEmpty ? this.popupControl.Size : this.preferredDropDownSize;
			this.host.Size = size;
			this.dropDown.Size = size;
			// The control fills the popup from its corner, wherever it stood on its form.
			this.popupControl.Bounds = new Rectangle(Point.Empty, size);
			return true;
		}

		private void DisposeDropDown()
		{
			if (this.dropDown == null)
				return;
			this.dropDown.Items.Clear();
			this.dropDown.Dispose();
			this.dropDown = null;
			this.host = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				this.DisposeDropDown();
			base.Dispose(disposing);
		}
	}
}
