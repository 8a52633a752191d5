using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Ink
{
	/// <summary>
	/// UI Element representing the scrolling text editor element.  This element manages the position and size of the 
	/// elements that it contains: the scrollbar and the text character area.
	/// </summary>
	public class TextEditorUIElement : UIElement
	{
		private CorrectionButtonUIElement cachedCorrectionButtonElement = null;

		/// <summary>
		/// Constructor for instantiating a <see cref="TextEditorUIElement"/> instance.
		/// </summary>
		/// <param name="parent">Parent <see cref="UIElement"/> instance.</param>
		public TextEditorUIElement(UIElement parent) : base(parent)
		{
		}



		/// <summary>
		/// Returns true.  If this element's child elements overlap it's border, we clip overlapping portions.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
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
					// Created lazily on first request and reused afterward, so accessibility
					// clients see one stable object.
					this.accessibleObject = this.UltraPenInputPanel.CreateAccessibilityInstance(this);
				}
				return this.accessibleObject;

			}
		}

		/// <summary>
		/// Ovverriden method to position the child elements.  Positions the scrollbar, text character area, and the correction button.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle parentRect = this.RectInsideBorders;
			Rectangle rect = new Rectangle(0, 0, 0, 0);

			//locate the scrollbar
			ScrollBarUIElement scrollBarUIElement = (ScrollBarUIElement)UIElement.ExtractExistingElement(this.ChildElements, typeof(ScrollBarUIElement), false);
			// Size and position are assigned on every pass, so the scrollbar follows any resize
			// of this element.
			if (null == scrollBarUIElement)
			{
				scrollBarUIElement = new ScrollBarUIElement(this, this.TextEditor.ScrollBar);
				this.ChildElements.Add(scrollBarUIElement);
			}
			{
				Control ctrl = scrollBarUIElement.Control;
				rect = parentRect;
				rect.Y = rect.Bottom - ScaledSystemInformation.GetHorizontalScrollBarHeight(ctrl);
				rect.Height = ScaledSystemInformation.GetHorizontalScrollBarHeight(ctrl);
				scrollBarUIElement.Rect = rect;
			}

			//locate the character area
			TextCharacterAreaUIElement textAreaUIElement = (TextCharacterAreaUIElement)UIElement.ExtractExistingElement(this.ChildElements, typeof(TextCharacterAreaUIElement), false);
			if (null == textAreaUIElement)
			{
				textAreaUIElement = new TextCharacterAreaUIElement(this);
				this.ChildElements.Add(textAreaUIElement);
			}
			{
				// Repositioned on every pass, unlike the scrollbar, because the X offset follows
				// the scroll position.
				rect = parentRect;

				// Shifts the text area left by the scrolled-off cells so the visible window starts
				// at the left edge. For example, ScrollPosition 5 with 12-pixel cells gives X
				// minus 60.
				rect.X = rect.X - (this.TextEditor.ScrollPosition * this.TextEditor.CharacterCellSize.Width);
				// The width covers every displayed character rather than just the visible ones.
				// The parts past the border are hidden because ClipChildren returns true.
				rect.Width = this.TextEditor.DisplayedTextLength * this.TextEditor.CharacterCellSize.Width;
				rect.Y += 8;
				rect.Height = this.TextEditor.CharacterCellSize.Height;
				textAreaUIElement.Rect = rect;
			}


			//locate the auto-correct button
			Segment segment = this.TextEditor.GetSegmentContainingCharacterPosition(this.TextEditor.SelStart);
			// The button is shown only for a caret with no selection that sits in a visible text
			// segment. This also makes sure segment is non-null before the code below dereferences
			// it.
			bool showAutocorrectionButton = ((this.TextEditor.SelLength == 0) && (null != segment) && (true == segment.IsVisible) && (SegmentType.Text == segment.SegmentType));
			if (showAutocorrectionButton)
			{
				CorrectionButtonUIElement correctionButtonElem = (CorrectionButtonUIElement)UIElement.ExtractExistingElement(this.ChildElements, typeof(CorrectionButtonUIElement), false);

				// locate the control
				if (null == correctionButtonElem)
				{
					//the CorrectionButtonUIElement is cached and reused
					if (null == this.cachedCorrectionButtonElement)
					{
						// Created once and kept, so the same button instance is added back each
						// time the caret lands on a visible text segment instead of a new one
						// being built per layout pass.
						this.cachedCorrectionButtonElement = new CorrectionButtonUIElement(
																		this,
																		this.UltraPenInputPanel.GetCorrectionImage(),
																		UIElementButtonType.None,
																		null);
					}
					this.ChildElements.Add(this.cachedCorrectionButtonElement);
				}
				{
					rect = parentRect;
					rect.Y = UltraPenInputPanelBase.CORRECTION_BUTTON_VERTPOS;
					rect.Height = UltraPenInputPanelBase.CORRECTION_BUTTON_HEIGHT;

					int charsOffScreen = 0;
					// Only a segment that starts after the first visible cell shifts the button
					// right. For example, StartPos 7 with ScrollPosition 3 and a 10-pixel
					// character moves it 40 pixels and narrows it by the same amount.
					if (segment.StartPos > this.TextEditor.ScrollPosition)
					{
						charsOffScreen = (segment.StartPos - this.TextEditor.ScrollPosition) * this.TextEditor.CharacterSize.Width;
						rect.X += charsOffScreen;
						rect.Width -= charsOffScreen;
					}

					if ((segment.StartPos + segment.Length) < this.TextEditor.ScrollPosition + this.TextEditor.MaxVisibleCharacterCells)
					{
						// Trims the width by the cells that follow the segment end up to the edge
						// of the visible window. Note that the subtraction adds ScrollPosition
						// instead of subtracting it, so at ScrollPosition 0, with 20 visible cells
						// and a segment ending at 12, it removes 8 cells.
						rect.Width = rect.Width - ((this.TextEditor.ScrollPosition + (this.TextEditor.MaxVisibleCharacterCells - (segment.StartPos + segment.Length))) * this.TextEditor.CharacterSize.Width);
					}

					this.cachedCorrectionButtonElement.Rect = rect;
					// Looks up the segment again with the same SelStart, so it matches the segment
					// tested above.
					this.cachedCorrectionButtonElement.Initialize(this.TextEditor.GetSegmentContainingCharacterPosition(this.TextEditor.SelStart));
				}
			}
			else
			{
				// Removes the cached button but keeps the reference, so it can be re-added later
				// without being rebuilt.
				if (null != this.cachedCorrectionButtonElement)
				{
					this.ChildElements.Remove(this.cachedCorrectionButtonElement);
				}
			}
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
				// Null when the owning control is not an UltraPenInputPanelBase. Members that go
				// through it will then throw.
				return this.Control as UltraPenInputPanelBase;
			}
		}
	}
}
