// Stand-in for the suite's embeddable editor owner side (Infragistics.Win): the owner base an
// embedding control derives from to give an editor its value, format and look per owner context,
// the areas an editor resolves appearances for, the before-exit-edit-mode event, and the text
// editor's element (EditorWithTextUIElement).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The parts of an embedded editor whose appearance the owner resolves.</summary>
	public enum EmbeddableEditorArea
	{
		Default,
		Text,
		Button,
		Image,
	}

	/// <summary>
	/// Answers an embedded editor's questions about the value it shows for an owner context. The
	/// defaults describe an enabled, single-line, unformatted text value with no appearance of its own.
	/// </summary>
	public abstract class EmbeddableEditorOwnerBase
	{
		protected EmbeddableEditorOwnerBase()
		{
		}

		/// <summary>The value to show or edit.</summary>
		public abstract object GetValue(object ownerContext);

		/// <summary>The element showing the value, when the owner has one.</summary>
		public virtual EmbeddableUIElementBase GetEditorElement(object ownerContext) { return null; }

		/// <summary>The editor for the context.</summary>
		public virtual EmbeddableEditorBase GetEditor(object ownerContext) { return null; }

		/// <summary>True while the owner is being designed.</summary>
		public virtual bool DesignMode { get { return false; } }

		public virtual Type GetDataType(object ownerContext) { return typeof(string); }

		public virtual void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
		{
			format = null;
			provider = null;
		}

		public virtual Color GetImageTransparentColor(object ownerContext) { return Color.Empty; }

		public virtual bool GetNullText(object ownerContext, out string nullText)
		{
			nullText = null;
			return false;
		}

		public virtual IValueList GetValueList(object ownerContext) { return null; }

		public virtual bool IsEnabled(object ownerContext) { return true; }

		public virtual bool IsReadOnly(object ownerContext) { return false; }

		public virtual bool IsMultiLine(object ownerContext) { return false; }

		public virtual bool WrapText(object ownerContext) { return false; }

		/// <summary>Merges the owner's appearance for an area into <paramref name="appearance"/>; false when it has none.</summary>
		public virtual bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags flags, EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			return false;
		}

		/// <summary>The control hosting the editor.</summary>
		public virtual Control GetControl(object ownerContext) { return null; }

		public virtual bool EnterEditModeOnClick(object ownerContext) { return true; }

		public virtual bool GetBorderStyle(object ownerContext, out UIElementBorderStyle borderStyle)
		{
			borderStyle = UIElementBorderStyle.Default;
			return false;
		}

		public virtual bool GetMaxLines(object ownerContext, out int maxLines)
		{
			maxLines = 0;
			return false;
		}

		public virtual bool GetPadding(object ownerContext, out Size padding)
		{
			padding = Size.Empty;
			return false;
		}

		public virtual bool UseDefaultEditorCursor(object ownerContext) { return true; }

		public virtual bool ShouldDrawFocus(object ownerContext) { return false; }

		/// <summary>True when the owner handles the key itself while the element edits.</summary>
		public virtual bool IsKeyMapped(Keys keyData, EmbeddableUIElementBase element) { return false; }

		public virtual UltraWinScrollBar.ScrollBarLook GetScrollBarLook(object ownerContext) { return null; }

		public virtual EmbeddableElementDisplayStyle GetDisplayStyle(object ownerContext) { return EmbeddableElementDisplayStyle.Default; }

		/// <summary>Called before the editor enters edit mode on the element; false keeps it out.</summary>
		protected virtual bool OnEditorBeforeEnterEditMode(EmbeddableEditorBase editor, EmbeddableUIElementBase element)
		{
			return true;
		}

		/// <summary>Lets an editor ask the owner whether it may enter edit mode on the element.</summary>
		internal bool RaiseBeforeEnterEditMode(EmbeddableEditorBase editor, EmbeddableUIElementBase element)
		{
			return this.OnEditorBeforeEnterEditMode(editor, element);
		}
	}

	/// <summary>Data of <see cref="BeforeExitEditModeEventHandler"/>: whether the edit is applied, and a way to stay in edit mode.</summary>
	public class BeforeExitEditModeEventArgs : CancelEventArgs
	{
		private readonly bool forceExit;
		private bool applyChanges;

		public BeforeExitEditModeEventArgs(bool forceExit, bool applyChanges)
		{
			this.forceExit = forceExit;
			this.applyChanges = applyChanges;
		}

		/// <summary>True when the exit can't be cancelled.</summary>
		public bool ForceExit { get { return this.forceExit; } }

		/// <summary>True when the edited text is to be committed.</summary>
		public bool ApplyChanges
		{
			get { return this.applyChanges; }
			set { this.applyChanges = value; }
		}
	}

	public delegate void BeforeExitEditModeEventHandler(object sender, BeforeExitEditModeEventArgs e);

	/// <summary>
	/// The element a text editor shows its owner's value in: it draws the owner's value as text inside
	/// the owner's element, and is the element the editor edits over when it enters edit mode.
	/// </summary>
	public class EditorWithTextUIElement : EmbeddableUIElementBase
	{
		private readonly EmbeddableEditorOwnerBase owner;
		private readonly object ownerContext;
		private readonly bool includeEditElements;
		private readonly bool reserveSpaceForEditElements;
		private readonly bool drawOuterBorders;
		private readonly bool isToolTip;

		public EditorWithTextUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext,
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
			: base(parentElement, editor)
		{
			this.owner = owner;
			this.ownerContext = ownerContext;
			this.includeEditElements = includeEditElements;
			this.reserveSpaceForEditElements = reserveSpaceForEditElements;
			this.drawOuterBorders = drawOuterBorders;
			this.isToolTip = isToolTip;
		}

		/// <summary>The owner answering for the value.</summary>
		public EmbeddableEditorOwnerBase Owner { get { return this.owner; } }

		/// <summary>The owner's object the value belongs to.</summary>
		public object OwnerContext { get { return this.ownerContext; } }

		/// <summary>The owner's value as text.</summary>
		public string Text
		{
			get
			{
				object value = this.owner == null ? null : this.owner.GetValue(this.ownerContext);
				return value == null ? string.Empty : value.ToString();
			}
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.owner != null)
				this.owner.ResolveAppearance(this.ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Default, false, null);

			base.InitAppearance(ref appearance, ref requestedProps);
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			AppearanceData appearance = drawParams.AppearanceData;
			bool multiLine = this.owner != null && this.owner.IsMultiLine(this.ownerContext);
			DrawUtility.DrawString(drawParams.Graphics, this.Text, drawParams.Font, drawParams.TextBrush, this.RectInsideBorders, ref appearance, multiLine);
		}
	}
}
