using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The text box the grid shows over a text cell while the cell is edited. It is a child of
	/// the grid and hands its keys, text changes and mouse events to the grid.
	/// </summary>
	[ToolboxItem(false)]
	public class iGTextBox : TextBox
	{
		private readonly iGrid fGrid;

		/// <summary>
		/// Creates the editing text box of the specified grid.
		/// </summary>
		public iGTextBox(iGrid grid)
		{
			fGrid = grid;
			BorderStyle = BorderStyle.None;
			AutoSize = false;
			Multiline = false;
			Visible = false;
			TabStop = false;
		}

		/// <summary>
		/// Gets the grid that owns the text box.
		/// </summary>
		[Browsable(false)]
		public iGrid Grid
		{
			get { return fGrid; }
		}

		/// <override/>
		protected override bool IsInputKey(Keys keyData)
		{
			// The keys that commit, cancel or move on reach OnKeyDown instead of the form's
			// dialog-key handling (accept and cancel buttons, focus moves).
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Enter:
				case Keys.Escape:
				case Keys.Tab:
				case Keys.Up:
				case Keys.Down:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		/// <override/>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (!e.Handled)
				fGrid.ProcessTextBoxKeyDown(e);
		}

		/// <override/>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (!e.Handled)
				fGrid.ProcessTextBoxKeyPress(e);
		}

		/// <override/>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			fGrid.ProcessTextBoxKeyUp(e);
		}

		/// <override/>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			fGrid.DoTextBoxTextChanged();
		}

		/// <override/>
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			fGrid.ProcessTextBoxLeave();
		}

		/// <override/>
		protected override void OnMouseHover(EventArgs e) { base.OnMouseHover(e); fGrid.DoTextBoxMouseEvent("MouseHover"); }

		/// <override/>
		protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); fGrid.DoTextBoxMouseEvent("MouseLeave"); }

		/// <override/>
		protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); fGrid.DoTextBoxMouseEvent("MouseEnter"); }

		/// <override/>
		protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); fGrid.DoTextBoxMouseEvent("MouseDoubleClick"); }

		/// <override/>
		protected override void OnMouseClick(MouseEventArgs e) { base.OnMouseClick(e); fGrid.DoTextBoxMouseEvent("MouseClick"); }

		/// <override/>
		protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); fGrid.DoTextBoxMouseEvent("MouseMove"); }

		/// <override/>
		protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); fGrid.DoTextBoxMouseEvent("MouseUp"); }

		/// <override/>
		protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); fGrid.DoTextBoxMouseEvent("MouseDown"); }
	}
}
