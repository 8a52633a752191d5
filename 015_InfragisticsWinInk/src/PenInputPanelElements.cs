using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Ink
{
	/// <summary>The text area of the Large editing mode: a bordered box holding the text editor element.</summary>
	public class TextAreaUIElement : UIElement
	{
		public TextAreaUIElement(UIElement parent) : base(parent)
		{
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// A default is filled only when asked for and not already set; clearing the flag stops
			// later resolution from overwriting it.
			if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = PenInputPanelColors.TextAreaBackground;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if ((requestedProps & AppearancePropFlags.BorderColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
			{
				appearance.BorderColor = PenInputPanelColors.TextAreaBorder;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

		protected override void PositionChildElements()
		{
			// The existing editor element is reused across layouts; one is created only on the
			// first layout.
			TextEditorUIElement editorElement = UIElement.ExtractExistingElement(this.ChildElements, typeof(TextEditorUIElement), false) as TextEditorUIElement;
			if (editorElement == null)
			{
				editorElement = new TextEditorUIElement(this);
				this.ChildElements.Add(editorElement);
			}
			Rectangle rect = this.RectInsideBorders;
			// Inset 4 pixels left and right and 2 top and bottom: a 100x30 area gives the editor
			// 92x26.
			rect.Inflate(-4, -2);
			editorElement.Rect = rect;
			// The editor lays out its own children again inside its new rect.
			editorElement.DirtyChildElements(false);
		}

		internal UltraPenInputPanelBase UltraPenInputPanel { get { return this.Control as UltraPenInputPanelBase; } }
	}

	/// <summary>Shows the mask editor's characters, one cell each, the selected cells highlighted.</summary>
	public class MaskEditorUIElement : UIElement
	{
		public MaskEditorUIElement(UIElement parent) : base(parent)
		{
		}

		internal UltraPenInputPanelBase UltraPenInputPanel { get { return this.Control as UltraPenInputPanelBase; } }

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			UltraPenInputPanelBase panel = this.UltraPenInputPanel;
			if (panel == null)
				return;
			MaskEditor editor = panel.MaskEditor;
			Size cell = editor.CharacterCellSize;
			Rectangle rect = this.RectInsideBorders;
			// At most MaxVisibleCharacterCells cells are drawn, starting at ScrollPosition,
			// stopping early at the end of the displayed text.
			for (int i = 0; i < editor.MaxVisibleCharacterCells; i++)
			{
				int index = editor.ScrollPosition + i;
				if (index >= editor.DisplayedTextLength)
					break;
				// Cell i starts i widths to the right: with 20-pixel cells, cell 3 starts 60
				// pixels in.
				Rectangle cellRect = new Rectangle(rect.X + i * cell.Width, rect.Y, cell.Width, cell.Height);
				bool selected = editor.GetIsCharacterInSelection(index);
				if (selected)
					drawParams.Graphics.FillRectangle(SystemBrushes.Highlight, cellRect);
				// One pixel less in each direction because DrawRectangle covers width+1 by
				// height+1 pixels; this keeps each outline inside its own cell.
				drawParams.Graphics.DrawRectangle(SystemPens.ControlDark, cellRect.X, cellRect.Y, cellRect.Width - 1, cellRect.Height - 1);
				string c = editor.GetCharacterAt(index);
				// A null or empty character leaves the cell outlined but blank.
				if (!string.IsNullOrEmpty(c))
					TextRenderer.DrawText(drawParams.Graphics, c, editor.Font, cellRect,
						selected ? SystemColors.HighlightText : SystemColors.WindowText,
						TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
			}
		}

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			UltraPenInputPanelBase panel = this.UltraPenInputPanel;
			if (panel == null || e.Button != MouseButtons.Left)
				return false;
			MaskEditor editor = panel.MaskEditor;
			// The cell under the pointer: scroll position 5, a click 47 pixels in, 20-pixel cells,
			// gives 5 + 2 = 7.
			int index = editor.ScrollPosition + (e.X - this.RectInsideBorders.X) / editor.CharacterCellSize.Width;
			// Clicks past the last character select the end of the text.
			editor.SelectCharacter(Math.Min(index, editor.Text.Length));
			this.Invalidate();
			return true;
		}
	}

	/// <summary>The ink area: the ink collector's writing surface.</summary>
	public class InkAreaUIElement : UIElement
	{
		public InkAreaUIElement(UIElement parent) : base(parent)
		{
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = PenInputPanelColors.InkAreaBackground;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		protected override void PositionChildElements()
		{
			InkCollectorUIElement collector = UIElement.ExtractExistingElement(this.ChildElements, typeof(InkCollectorUIElement), false) as InkCollectorUIElement;
			if (collector == null)
			{
				collector = new InkCollectorUIElement(this);
				this.ChildElements.Add(collector);
			}
			Rectangle rect = this.RectInsideBorders;
			rect.Inflate(-4, -4);
			collector.Rect = rect;
			collector.DirtyChildElements(false);
		}
	}

	/// <summary>The strip below the mode buttons.</summary>
	public class SystemButtonAreaUIElement : UIElement
	{
		public SystemButtonAreaUIElement(UIElement parent) : base(parent)
		{
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = PenInputPanelColors.SystemButtonAreaBackground;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}
	}

	/// <summary>A key of the keyboard, a toolbar command or a mode button: shows its image or its
	/// (shifted) text and hands its descriptor to the panel when clicked.</summary>
	internal class CommandButtonUIElement : ImageAndTextButtonUIElement
	{
		private AccessibleObject accessibleObject;

		internal CommandButtonUIElement(UIElement parent, UIElementButtonType buttonType, CommandButtonDescriptor descriptor)
			: this(parent, null, buttonType, descriptor)
		{
		}

		internal CommandButtonUIElement(UIElement parent, Image image, UIElementButtonType buttonType, CommandButtonDescriptor descriptor)
			: base(parent)
		{
			this.ButtonType = buttonType;
			this.PrimaryContext = descriptor;
			// Only image-only buttons, or ones without a descriptor, keep the image; text buttons
			// show their label instead.
			if (descriptor == null || descriptor.DisplayStyle == CommandButtonDisplayStyle.DisplayImageOnly)
				this.Image = image;
		}

		internal CommandButtonDescriptor CommandButtonDescriptor
		{
			get { return this.PrimaryContext as CommandButtonDescriptor; }
		}

		internal UltraPenInputPanelBase UltraPenInputPanel
		{
			get { return this.Control as UltraPenInputPanelBase; }
		}

		public override string Text
		{
			// Derived from the descriptor on every read, so the label follows the panel's shift
			// state; the setter ignores assignments.
			get
			{
				CommandButtonDescriptor descriptor = this.CommandButtonDescriptor;
				if (descriptor == null || descriptor.DisplayStyle == CommandButtonDisplayStyle.DisplayImageOnly)
					return null;
				UltraPenInputPanelBase panel = this.UltraPenInputPanel;
				// Outside a pen input panel the unshifted text is shown.
				return panel != null && panel.IsKeyShifted(descriptor.Key) ? descriptor.TextShifted : descriptor.TextUnshifted;
			}
			set { }
		}

		protected override bool ButtonClick()
		{
			// The base click runs first, then the panel applies the descriptor; a null descriptor
			// is ignored there.
			base.ButtonClick();
			UltraPenInputPanelBase panel = this.UltraPenInputPanel;
			if (panel != null)
				panel.ProcessButtonClick(this.CommandButtonDescriptor);
			return true;
		}

		public override bool IsAccessibleElement
		{
			get { return true; }
		}

		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				// Created once and cached; this needs the element to sit in a pen input panel.
				if (this.accessibleObject == null)
					this.accessibleObject = this.UltraPenInputPanel.CreateAccessibilityInstance(this);
				return this.accessibleObject;
			}
		}
	}

	/// <summary>The small button under a recognised word; clicking it selects the word.</summary>
	internal class CorrectionButtonUIElement : CommandButtonUIElement
	{
		private Segment segment;

		internal CorrectionButtonUIElement(UIElement parent, Image image, UIElementButtonType buttonType, CommandButtonDescriptor descriptor)
			: base(parent, image, buttonType, descriptor)
		{
		}

		internal void Initialize(Segment segment)
		{
			this.segment = segment;
		}

		protected override bool ButtonClick()
		{
			// Selects the word instead of going to the panel; without a segment the click does
			// nothing but still counts as handled.
			if (this.segment != null)
			{
				this.segment.Select();
				this.Parent.DirtyChildElements();
			}
			return true;
		}
	}
}
