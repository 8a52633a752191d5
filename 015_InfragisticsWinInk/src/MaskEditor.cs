/*
 * Boxed-mode editor for masked text: every edit overwrites cells in place, so the text's length
 * does not change. Each edit first pushes the current text and selection onto the undo stack and
 * clears the redo stack. Undo and Redo share one routine that moves states between the two stacks.
 */
using System;
using System.Drawing;

namespace Infragistics.Win.Ink
{
	/// <summary>
	/// Edits the owner's masked text in Boxed mode: one cell per character of the mask, typing
	/// overwrites the cell at the caret and moves on, so the text keeps the mask's length.
	/// </summary>
	internal class MaskEditor : TextEditorBase
	{
		private EditorWithMask editorWithMask;

		internal MaskEditor(UltraPenInputPanelBase penInputPanel, int editAreaWidth)
			: base(penInputPanel, editAreaWidth)
		{
		}

		internal override Size CharacterCellSize
		{
			// Each cell is the character size plus 2 pixels of width and 4 of height.
			get { return new Size(this.CharacterSize.Width + 2, this.CharacterSize.Height + 4); }
		}

		internal override int DisplayedTextLength
		{
			get { return this.Text.Length; }
		}

		internal EditorWithMask EditorWithMask
		{
			get { return this.editorWithMask; }
		}

		/// <summary>The selected characters; setting overwrites the selection cell by cell, keeping the length.</summary>
		internal override string SelText
		{
			get
			{
				if (this.SelLength < 1 || this.Text.Length < 1)
					return string.Empty;
				return this.Text.Substring(this.SelStart, this.SelLength);
			}
			set
			{
				value = value ?? string.Empty;
				// The whole state is saved as strings (text, selection start, selection length)
				// before anything changes.
				this.UndoStack.Push(new string[] { this.Text, this.SelStart.ToString(), this.SelLength.ToString() });
				this.RedoStack.Clear();

				char[] chars = this.Text.ToCharArray();
				int start = this.SelStart;
				// The longer of the selection and the new text is covered: cells past the new text
				// become spaces, and writing stops at the end of the text. For example, "12345"
				// with selection start 1 and length 3, set to "a", gives "1a  5" with the caret at
				// 2.
				int count = Math.Max(this.SelLength, value.Length);
				for (int i = 0; i < count && start + i < chars.Length; i++)
					chars[start + i] = i < value.Length ? value[i] : ' ';

				base.Text = new string(chars);
				int caret = Math.Min(chars.Length, start + (value.Length > 0 ? value.Length : 0));
				this.SetSelection(caret, 0);
			}
		}

		internal override void Initialize(string text, EditorWithMask editorWithMask, EmbeddableUIElementBase embeddableElement)
		{
			this.editorWithMask = editorWithMask;
			base.Initialize(text, editorWithMask, embeddableElement);
			this.SetSelection(0, 0);
		}

		internal override string Undo()
		{
			return this.Restore(this.UndoStack, this.RedoStack);
		}

		internal override string Redo()
		{
			return this.Restore(this.RedoStack, this.UndoStack);
		}

		private string Restore(System.Collections.Stack from, System.Collections.Stack to)
		{
			if (from.Count > 0)
			{
				// The current state goes onto the other stack first, so an undo can be redone and
				// a redo undone. With an empty source stack nothing changes and the current text
				// is returned.
				to.Push(new string[] { this.Text, this.SelStart.ToString(), this.SelLength.ToString() });
				string[] state = (string[])from.Pop();
				base.Text = state[0];
				this.SetSelection(int.Parse(state[1]), int.Parse(state[2]));
				this.EnsureInsertionPointInView();
			}
			return this.Text;
		}
	}
}
