using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The borderless window a drop-down list is shown in, below (or above) the edited cell.
	/// </summary>
	internal class iGDropDownForm : Form
	{
		public iGDropDownForm()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			ControlBox = false;
			MinimizeBox = false;
			MaximizeBox = false;
			KeyPreview = true;
			Padding = new Padding(1);
			BackColor = SystemColors.Window;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// A one-pixel frame round the list, inside the padding.
			using (Pen pen = new Pen(SystemColors.WindowFrame))
				e.Graphics.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
		}

		protected override bool ShowWithoutActivation
		{
			get { return false; }
		}
	}

	/// <summary>
	/// Shows a grid's drop-down lists: it puts the list in the drop-down window, lets it follow
	/// the mouse and the keyboard, and reports the chosen item (click, Enter) or the cancel
	/// (Escape, a click elsewhere) to the grid.
	/// </summary>
	internal class iGDropDownManager : IDisposable
	{
		private readonly iGrid fGrid;
		private iGDropDownForm fForm;
		private IiGDropDownControl fControl;
		private ListBox fListBox;
		private Action<object> fCommit;
		private Action fCancel;
		private bool fDoNotHideWhenDeactivate;
		private bool fHiding;

		public iGDropDownManager(iGrid grid)
		{
			fGrid = grid;
		}

		/// <summary>
		/// Gets whether the drop-down window is shown.
		/// </summary>
		public bool IsDropDownFormVisible
		{
			get { return fForm != null && fControl != null && fForm.Visible; }
		}

		/// <summary>
		/// Gets or sets whether the window stays open when it loses the activation.
		/// </summary>
		public bool DoNotHideWhenDeactivate
		{
			get { return fDoNotHideWhenDeactivate; }
			set { fDoNotHideWhenDeactivate = value; }
		}

		/// <summary>
		/// Gets the drop-down control shown now.
		/// </summary>
		public IiGDropDownControl Control
		{
			get { return fControl; }
		}

		/// <summary>
		/// Gets the list shown now (null while hidden).
		/// </summary>
		public ListBox ListBox
		{
			get { return fListBox; }
		}

		/// <summary>
		/// Shows the list of the drop-down control under the specified screen rectangle with the
		/// item of the value selected.
		/// </summary>
		public void Show(IiGDropDownControl control, Rectangle screenBounds, object value, Font font, Action<object> commit, Action cancel)
		{
			if (IsDropDownFormVisible)
				Hide(false);
			fControl = control;
			fCommit = commit;
			fCancel = cancel;
			if (fForm == null || fForm.IsDisposed)
			{
				fForm = new iGDropDownForm();
				fForm.Deactivate += Form_Deactivate;
				fForm.KeyDown += Form_KeyDown;
			}
			object selectedItem = control.GetItemByValue(value, true);
			ListBox listBox = control.GetDropDownControl(font, selectedItem);
			// The list's own size is taken before it is docked in the window.
			Size listSize = listBox.Size;
			if (fListBox != listBox)
			{
				if (fListBox != null)
					Detach(fListBox);
				fListBox = listBox;
				fListBox.MouseMove += ListBox_MouseMove;
				fListBox.MouseClick += ListBox_MouseClick;
			}
			if (fListBox.Parent != fForm)
			{
				fForm.Controls.Clear();
				fForm.Controls.Add(fListBox);
			}
			fListBox.Dock = DockStyle.Fill;
			Size size = new Size(Math.Max(listSize.Width, screenBounds.Width) + 2, listSize.Height + 2);
			Rectangle workingArea = Screen.FromRectangle(screenBounds).WorkingArea;
			Point location = new Point(screenBounds.Left, screenBounds.Bottom);
			if (location.Y + size.Height > workingArea.Bottom && screenBounds.Top - size.Height >= workingArea.Top)
				location.Y = screenBounds.Top - size.Height;
			if (location.X + size.Width > workingArea.Right)
				location.X = Math.Max(workingArea.Left, workingArea.Right - size.Width);
			fForm.MinimumSize = Size.Empty;
			fForm.Bounds = new Rectangle(location, size);
			Form owner = fGrid.FindForm();
			if (owner != null && fForm.Owner != owner)
				fForm.Owner = owner;
			fForm.Show();
			// Set again once shown: a window gets its default size when it is first created.
			fForm.Bounds = new Rectangle(location, size);
			fListBox.Focus();
		}

		/// <summary>
		/// Closes the window; commit tells whether the selected item is chosen.
		/// </summary>
		public void Hide(bool commit)
		{
			if (fHiding || fControl == null)
				return;
			fHiding = true;
			try
			{
				IiGDropDownControl control = fControl;
				object item = fListBox != null ? fListBox.SelectedItem : null;
				Action<object> commitHandler = fCommit;
				Action cancelHandler = fCancel;
				fControl = null;
				fCommit = null;
				fCancel = null;
				if (fForm != null && fForm.Visible)
					fForm.Hide();
				bool committed = commit && item != null;
				control.OnDropDownClosed(item, committed);
				if (committed)
				{
					if (commitHandler != null)
						commitHandler(item);
				}
				else if (cancelHandler != null)
					cancelHandler();
			}
			finally
			{
				fHiding = false;
			}
		}

		void Form_Deactivate(object sender, EventArgs e)
		{
			if (!fDoNotHideWhenDeactivate)
				Hide(false);
		}

		void Form_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Enter:
					e.Handled = true;
					Hide(true);
					break;
				case Keys.Escape:
				case Keys.F4:
					e.Handled = true;
					Hide(false);
					break;
			}
		}

		void ListBox_MouseMove(object sender, MouseEventArgs e)
		{
			// The selection follows the pointer, so a click commits the item under it.
			int index = fListBox.IndexFromPoint(e.Location);
			if (index >= 0 && index != fListBox.SelectedIndex)
				fListBox.SelectedIndex = index;
		}

		void ListBox_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;
			int index = fListBox.IndexFromPoint(e.Location);
			if (index < 0)
				return;
			fListBox.SelectedIndex = index;
			Hide(true);
		}

		void Detach(ListBox listBox)
		{
			listBox.MouseMove -= ListBox_MouseMove;
			listBox.MouseClick -= ListBox_MouseClick;
			if (listBox.Parent == fForm && fForm != null)
				fForm.Controls.Remove(listBox);
		}

		public void Dispose()
		{
			if (fListBox != null)
			{
				Detach(fListBox);
				fListBox = null;
			}
			if (fForm != null)
			{
				fForm.Dispose();
				fForm = null;
			}
			fControl = null;
		}
	}
}
