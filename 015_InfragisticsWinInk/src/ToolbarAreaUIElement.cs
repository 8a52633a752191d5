using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.Ink
{
	/// <summary>
	/// UI Element representing the bottom toolbar.  This element manages the position and size of its child elements.
	/// </summary>
	public class ToolbarAreaUIElement : UIElement
	{
		/// <summary>
		/// Constructor for instantiating a <see cref="ToolbarAreaUIElement"/> instance.
		/// </summary>
		/// <param name="parent">Parent <see cref="UIElement"/> instance.</param>
		internal ToolbarAreaUIElement(UIElement parent) : base(parent)
		{
		}


		/// <summary>
		/// Do nothing.
		/// </summary>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Do nothing.
		/// </summary>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/></param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Overriden method.  Returns true.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}

		private System.Windows.Forms.AccessibleObject accessibleObject = null;

		/// <summary>
		/// Returns an AccessibleObject instance for this UIElement or one of its derived classes.
		/// </summary>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				if (null == this.accessibleObject)
				{
					// Built once on first access and then cached for the life of the element.
					this.accessibleObject = this.UltraPenInputPanel.CreateAccessibilityInstance(this);
				}
				return this.accessibleObject;

			}
		}

		/// <summary>
		/// Overriden method to position the child elements.  Positions the command buttons.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Buttons are created only once, on the first layout, and their fixed rectangles do
			// not depend on this element's size. Any existing child therefore means the layout is
			// already complete.
			if (this.ChildElements.Count > 0)
			{
				return;
			}

			CommandButtonUIElement cmdButtonElem = null;
			// The buttons sit in a grid anchored at a fixed panel location: undo and redo on the
			// first row, and cut, copy and paste on the second. Each cell is one button size plus
			// a 1-pixel gap.
			Point toolbarTL = UltraPenInputPanelBase.TOOLBARAREA_LOCATION;
			int btnWidth = UltraPenInputPanelBase.TOOLBAR_BUTTON_SIZE.Width;
			int btnHeight = UltraPenInputPanelBase.TOOLBAR_BUTTON_SIZE.Height;

			// draw undo button
			cmdButtonElem = new CommandButtonUIElement(
												this,
												this.UltraPenInputPanel.GetUndoImage(),
												UIElementButtonType.None,
												new CommandButtonDescriptor(CommandButtonAction.Undo, string.Empty, string.Empty, CommandButtonDisplayStyle.DisplayImageOnly));
			cmdButtonElem.Rect = new Rectangle(toolbarTL, UltraPenInputPanelBase.TOOLBAR_BUTTON_SIZE);
			this.ChildElements.Add(cmdButtonElem);

			// draw redo button
			cmdButtonElem = new CommandButtonUIElement(
										this,
										this.UltraPenInputPanel.GetRedoImage(),
										UIElementButtonType.None,
										new CommandButtonDescriptor(CommandButtonAction.Redo, string.Empty, string.Empty, CommandButtonDisplayStyle.DisplayImageOnly));
			// Second column. For example, a 24-pixel button width gives X = toolbarTL.X + 25.
			cmdButtonElem.Rect = new Rectangle(new Point(toolbarTL.X + btnWidth + 1, toolbarTL.Y), UltraPenInputPanelBase.TOOLBAR_BUTTON_SIZE);
			this.ChildElements.Add(cmdButtonElem);

			// draw cut button
			cmdButtonElem = new CommandButtonUIElement(
										this,
										this.UltraPenInputPanel.GetCutImage(),
										UIElementButtonType.None,
										new CommandButtonDescriptor(CommandButtonAction.Cut, string.Empty, string.Empty, CommandButtonDisplayStyle.DisplayImageOnly));
			// Second row starts back at the first column, one button height plus 1 pixel lower.
			cmdButtonElem.Rect = new Rectangle(new Point(toolbarTL.X, toolbarTL.Y + btnHeight + 1), UltraPenInputPanelBase.TOOLBAR_BUTTON_SIZE);
			this.ChildElements.Add(cmdButtonElem);

			// draw copy button
			cmdButtonElem = new CommandButtonUIElement(
										this,
										this.UltraPenInputPanel.GetCopyImage(),
										UIElementButtonType.None,
										new CommandButtonDescriptor(CommandButtonAction.Copy, string.Empty, string.Empty, CommandButtonDisplayStyle.DisplayImageOnly));
			cmdButtonElem.Rect = new Rectangle(new Point(toolbarTL.X + btnWidth + 1, toolbarTL.Y + btnHeight + 1), UltraPenInputPanelBase.TOOLBAR_BUTTON_SIZE);
			this.ChildElements.Add(cmdButtonElem);

			// draw paste button
			cmdButtonElem = new CommandButtonUIElement(
										this,
										this.UltraPenInputPanel.GetPasteImage(),
										UIElementButtonType.None,
										new CommandButtonDescriptor(CommandButtonAction.Paste, string.Empty, string.Empty, CommandButtonDisplayStyle.DisplayImageOnly));
			// Third column of the second row. The first row has no third button, so this row is
			// wider.
			cmdButtonElem.Rect = new Rectangle(new Point(toolbarTL.X + (2 * (btnWidth + 1)), toolbarTL.Y + btnHeight + 1), UltraPenInputPanelBase.TOOLBAR_BUTTON_SIZE);
			this.ChildElements.Add(cmdButtonElem);
		}

		internal TextEditor TextEditor
		{
			get
			{
				return this.UltraPenInputPanel.TextEditor;
			}
		}

		internal UltraPenInputPanelBase UltraPenInputPanel
		{
			get
			{
				return this.Control as UltraPenInputPanelBase;
			}
		}
	}
}
