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

		public bool Disposed
		{
			get { return this.disposed; }
		}

		public virtual void Dispose()
		{
			this.disposed = true;
		}
	}

	/// <summary>Edits a value as plain text.</summary>
	public class EditorWithText : EmbeddableEditorBase
	{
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
	}
}
