// Stand-in for the suite's embeddable editor framework (Infragistics.Win): editors that an owner
// hosts inside its own UI elements (EmbeddableEditorBase, EditorWithText, EditorWithMask) and the
// element an editor draws in (EmbeddableUIElementBase).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>An editor that an owner embeds in its elements.</summary>
	public abstract class EmbeddableEditorBase : IDisposable
	{
		private bool disposed;
		private EmbeddableUIElementBase elementBeingEdited;

		public bool Disposed
		{
			get { return this.disposed; }
		}

		public object Tag { get; set; }

		/// <summary>The element the editor is editing over; null when it is not in edit mode.</summary>
		public EmbeddableUIElementBase ElementBeingEdited
		{
			get { return this.elementBeingEdited; }
			protected set { this.elementBeingEdited = value; }
		}

		/// <summary>Raised before the editor leaves edit mode; cancel it to stay (unless the exit is forced).</summary>
		public event BeforeExitEditModeEventHandler BeforeExitEditMode;

		/// <summary>Raised for the keys pressed while editing.</summary>
		public event KeyEventHandler KeyDown;

		protected bool RaiseBeforeExitEditMode(BeforeExitEditModeEventArgs e)
		{
			BeforeExitEditModeEventHandler handler = this.BeforeExitEditMode;
			if (handler != null)
				handler(this, e);
			return !e.Cancel || e.ForceExit;
		}

		protected void RaiseKeyDown(KeyEventArgs e)
		{
			KeyEventHandler handler = this.KeyDown;
			if (handler != null)
				handler(this, e);
		}

		public virtual void Dispose()
		{
			this.disposed = true;
		}
	}

	/// <summary>Edits a value as plain text.</summary>
	public class EditorWithText : EmbeddableEditorBase
	{
		private TextBox textBox;
		private string originalText;

		/// <summary>Whether Tab types a tab in the edit box.</summary>
		public bool AcceptsTab { get; set; }

		/// <summary>The text in the edit box while editing (null otherwise).</summary>
		public string CurrentEditText
		{
			get { return this.textBox == null ? null : this.textBox.Text; }
		}

		/// <summary>The text the edit started from.</summary>
		public string OriginalText
		{
			get { return this.originalText; }
		}

		/// <summary>
		/// Shows an edit box over the element holding the owner's text; false when the owner refuses or the
		/// element has no control.
		/// </summary>
		public bool EnterEditMode(EmbeddableUIElementBase element)
		{
			if (element == null || element.Control == null || this.ElementBeingEdited != null)
				return false;
			EditorWithTextUIElement textElement = element as EditorWithTextUIElement;
			if (textElement != null && textElement.Owner != null && !textElement.Owner.RaiseBeforeEnterEditMode(this, element))
				return false;
			this.originalText = textElement != null ? textElement.Text : string.Empty;
			TextBox box = new TextBox();
			box.BorderStyle = BorderStyle.None;
			box.AcceptsTab = this.AcceptsTab;
			box.Multiline = textElement != null && textElement.Owner != null && textElement.Owner.IsMultiLine(textElement.OwnerContext);
			box.Bounds = element.RectInsideBorders;
			box.Text = this.originalText;
			box.KeyDown += (s, e) => this.RaiseKeyDown(e);
			element.Control.Controls.Add(box);
			box.BringToFront();
			box.Focus();
			this.textBox = box;
			this.ElementBeingEdited = element;
			return true;
		}

		public void SelectAll()
		{
			if (this.textBox != null)
				this.textBox.SelectAll();
		}

		/// <summary>Leaves edit mode (unless a BeforeExitEditMode handler cancels an unforced exit); true when it left.</summary>
		public bool ExitEditMode(bool forceExit, bool applyChanges)
		{
			if (this.ElementBeingEdited == null)
				return false;
			if (!this.RaiseBeforeExitEditMode(new BeforeExitEditModeEventArgs(forceExit, applyChanges)))
				return false;
			TextBox box = this.textBox;
			this.textBox = null;
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			this.ElementBeingEdited = null;
			if (box != null)
			{
				if (box.Parent != null)
					box.Parent.Controls.Remove(box);
				box.Dispose();
			}
			element.Invalidate();
			return true;
		}

		public override void Dispose()
		{
			if (this.ElementBeingEdited != null)
				this.ExitEditMode(true, false);
			base.Dispose();
		}
	}

	/// <summary>Edits a value through an input mask.</summary>
	public class EditorWithMask : EditorWithText
	{
	}

	/// <summary>The element an embeddable editor draws its value in, inside its owner's element.</summary>
	public abstract class EmbeddableUIElementBase : UIElement
	{
		private EmbeddableEditorBase editor;

		protected EmbeddableUIElementBase(UIElement parent, EmbeddableEditorBase editor)
			: base(parent)
		{
			this.editor = editor;
		}

		public EmbeddableEditorBase Editor
		{
			get { return this.editor; }
		}

		/// <summary>The owner's object the element shows (null for none).</summary>
		public virtual object OwnerContext
		{
			get { return null; }
		}
	}
}
