using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Infragistics.Shared;
using Microsoft.Ink;

namespace Infragistics.Win.Ink
{
	#region Enums

	/// <summary>How the panel takes input: by handwriting or by its on-screen keyboard.</summary>
	public enum InputMode
	{
		Ink = 0,
		Keyboard = 1,
	}

	/// <summary>Large: a free text area; Boxed: the owner's masked text, edited cell by cell with the keyboard.</summary>
	public enum EditingMode
	{
		Large = 0,
		Boxed = 1,
	}

	internal enum CommandButtonRole
	{
		SimulateKey,
		PerformAction,
	}

	internal enum CommandButtonAction
	{
		None,
		Undo,
		Redo,
		Cut,
		Copy,
		Paste,
		InkMode,
		KeyboardMode,
	}

	internal enum CommandButtonDisplayStyle
	{
		DisplayTextOnly,
		DisplayImageOnly,
	}

	internal enum CommandButtonFontSize
	{
		Small,
		Large,
	}

	#endregion //Enums

	/// <summary>
	/// The pen input panel: a text area above an ink area or an on-screen keyboard, a toolbar
	/// (undo, redo, cut, copy, paste) and the input mode buttons. Keys and toolbar commands edit
	/// the panel's <see cref="TextEditor"/>.
	/// </summary>
	[LicenseProvider(typeof(UltraLicenseProvider))]
	public abstract class UltraPenInputPanelBase : UltraControlBase
	{
		#region Layout constants

		/// <summary>
		/// Layout in pixels: the text area spans y 6 to 68, the keyboard area 72 to 218, leaving 6
		/// at the bottom of the 224-high panel; horizontally 6 + 534 = 540, then the toolbar from
		/// 546.
		/// </summary>
		internal static readonly Size KEYBOARDBUTTON_INNER_SIZE = new Size(26, 26);
		internal static readonly Size KEYBOARDBUTTON_MISC_SIZE = new Size(44, 26);
		internal static readonly Size KEYBOARDBUTTON_SPACEBAR_SIZE = new Size(167, 26);
		internal static readonly Size KEYBOARDBUTTON_ROW1_OUTER_SIZE = new Size(38, 26);
		internal static readonly Size KEYBOARDBUTTON_ROW2_OUTER_SIZE = new Size(50, 26);
		internal static readonly Size KEYBOARDBUTTON_ROW3_OUTER_SIZE = new Size(58, 26);
		internal static readonly Size KEYBOARDBUTTON_ROW4_OUTER_SIZE = new Size(70, 26);
		internal const int KEYBOARDBUTTON_INTERBUTTON_SPACING = 2;

		internal static readonly Point TEXTAREA_LOCATION = new Point(6, 6);
		internal static readonly Size TEXTAREA_SIZE = new Size(534, 62);
		/// <summary>
		/// The mask editor sits 6 pixels inside the text area on each side: 6 + 6 = 12, 534 - 12 =
		/// 522, 62 - 12 = 50.
		/// </summary>
		internal static readonly Point MASKTEXTEDITOR_LOCATION = new Point(12, 12);
		internal static readonly Size MASKTEXTEDITOR_SIZE = new Size(522, 50);
		internal static readonly Point KEYBOARDAREA_LOCATION = new Point(6, 72);
		internal static readonly Size KEYBOARDAREA_SIZE = new Size(534, 146);
		/// <summary>
		/// The ink area takes the same rectangle as the keyboard area.
		/// </summary>
		internal static readonly Point INKAREA_LOCATION = KEYBOARDAREA_LOCATION;
		internal static readonly Size INKAREA_SIZE = KEYBOARDAREA_SIZE;
		/// <summary>
		/// The midline at y 160 lies inside the ink area, which runs from y 72 to 218.
		/// </summary>
		internal static readonly Point INKCOLLECTOR_TEXTMIDLINE_START = new Point(16, 160);
		internal static readonly Point INKCOLLECTOR_TEXTMIDLINE_END = new Point(530, 160);

		internal static readonly Size TOOLBAR_BUTTON_SIZE = new Size(28, 28);
		internal static readonly Point TOOLBARAREA_LOCATION = new Point(546, 6);
		internal static readonly Point SYSTEMBUTTONAREA_LOCATION = new Point(546, 190);
		/// <summary>
		/// The system button area ends at x 546 + 86 = 632, inside the 640-wide panel.
		/// </summary>
		internal static readonly Size SYSTEMBUTTONAREA_SIZE = new Size(86, 28);
		internal static readonly Point INKMODEBUTTON_LOCATION = new Point(546, 120);
		internal static readonly Point KEYBOARDMODEBUTTON_LOCATION = new Point(575, 120);

		internal const int CORRECTION_BUTTON_VERTPOS = 4;
		internal const int CORRECTION_BUTTON_HEIGHT = 8;

		internal static readonly Size PANEL_SIZE = new Size(640, 224);

		#endregion //Layout constants

		#region Members

		private UltraLicense license;
		private PenInputPanelUIElement controlElement;
		private TextEditor textEditor;
		private MaskEditor maskEditor;
		/// <summary>
		/// The panel starts with the keyboard.
		/// </summary>
		private InputMode inputMode = InputMode.Keyboard;
		private bool inputModeSelectable = true;
		private EditingMode editingMode = EditingMode.Large;
		private readonly object inputModeStateButtonGroup = new object();
		private InkCollector inkCollector;
		private InkCollector gestureInkCollector;
		private InkCollectorManager inkCollectorManager;
		private Control gesturePanelControl;
		private AppearancesCollection appearances;
		private bool shiftDown;
		private bool capsLock;

		#endregion //Members

		#region Constructor

		protected UltraPenInputPanelBase()
		{
			// No licence, no panel: the suite's licence provider refuses every licensed component.
			this.license = LicenseManager.Validate(typeof(UltraPenInputPanelBase), this) as UltraLicense;

			// The panel takes a fixed size.
			this.Size = PANEL_SIZE;
		}

		#endregion //Constructor

		#region Control element

		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// Created on first use; DirtyChildElements does nothing before this.
				if (this.controlElement == null)
					this.controlElement = new PenInputPanelUIElement(this);
				return this.controlElement;
			}
		}

		#endregion //Control element

		#region Properties

		/// <summary>The text typed or written into the panel (Large editing mode).</summary>
		public override string Text
		{
			get { return this.TextEditor.Text; }
			set
			{
				// Null is stored as an empty string.
				this.TextEditor.Initialize(value ?? string.Empty);
				this.DirtyChildElements();
			}
		}

		internal TextEditor TextEditor
		{
			get
			{
				if (this.textEditor == null)
					this.textEditor = new TextEditor(this, TEXTAREA_SIZE.Width - 12);
				return this.textEditor;
			}
		}

		internal MaskEditor MaskEditor
		{
			get
			{
				if (this.maskEditor == null)
					this.maskEditor = new MaskEditor(this, MASKTEXTEDITOR_SIZE.Width);
				return this.maskEditor;
			}
		}

		protected internal InputMode InputMode_Protected
		{
			get { return this.inputMode; }
			set
			{
				// An unchanged value returns early and does not re-lay out; InputModeSelectable
				// re-lays out on every set.
				if (this.inputMode == value)
					return;
				this.inputMode = value;
				this.DirtyChildElements();
			}
		}

		protected internal bool InputModeSelectable_Protected
		{
			get { return this.inputModeSelectable; }
			set
			{
				this.inputModeSelectable = value;
				this.DirtyChildElements();
			}
		}

		internal InputMode InputModeInternal { get { return this.inputMode; } }

		public EditingMode EditingMode
		{
			get { return this.editingMode; }
			set
			{
				if (this.editingMode == value)
					return;
				this.editingMode = value;
				this.DirtyChildElements();
			}
		}

		internal object InputModeStateButtonGroup { get { return this.inputModeStateButtonGroup; } }

		protected internal AppearancesCollection Appearances_Protected
		{
			get
			{
				if (this.appearances == null)
					this.appearances = new AppearancesCollection();
				return this.appearances;
			}
		}

		internal InkCollectorManager InkCollectorManager
		{
			get
			{
				if (this.inkCollectorManager == null)
					this.inkCollectorManager = new InkCollectorManager(this);
				return this.inkCollectorManager;
			}
		}

		internal InkCollector InkCollector
		{
			get
			{
				if (this.inkCollector == null)
					this.inkCollector = new InkCollector(this.Handle);
				return this.inkCollector;
			}
		}

		internal InkCollector GestureInkCollector
		{
			get
			{
				if (this.gestureInkCollector == null)
					this.gestureInkCollector = new InkCollector(this.GesturePanelControl.Handle);
				return this.gestureInkCollector;
			}
		}

		internal Control GesturePanelControl
		{
			get
			{
				if (this.gesturePanelControl == null)
				{
					// A hidden child over the ink area; being in Controls, it is disposed along
					// with the panel.
					this.gesturePanelControl = new Panel();
					this.gesturePanelControl.Visible = false;
					this.gesturePanelControl.Bounds = new Rectangle(INKAREA_LOCATION, INKAREA_SIZE);
					this.Controls.Add(this.gesturePanelControl);
				}
				return this.gesturePanelControl;
			}
		}

		/// <summary>Handwriting recognition needs the platform's recognizers, which this machine has none of.</summary>
		internal bool IsInkRecognitionAvailable
		{
			get { return false; }
		}

		#endregion //Properties

		#region Layout

		internal void DirtyChildElements()
		{
			if (this.controlElement != null)
				this.controlElement.DirtyChildElements(true);
		}

		#endregion //Layout

		#region Keys

		/// <summary>True when the key shows its shifted label: Shift is down, or Caps Lock for letters.</summary>
		internal bool IsKeyShifted(Keys key)
		{
			// Shift keys show the Shift latch and Caps Lock its own toggle; for letters the two
			// cancel, so Shift with Caps Lock gives lower case; other keys follow Shift only.
			if (key == Keys.ShiftKey || key == Keys.LShiftKey || key == Keys.RShiftKey)
				return this.shiftDown;
			if (key == Keys.CapsLock)
				return this.capsLock;
			bool letter = key >= Keys.A && key <= Keys.Z;
			return letter ? this.shiftDown ^ this.capsLock : this.shiftDown;
		}

		/// <summary>Applies a button of the keyboard or toolbar to the text being edited.</summary>
		internal void ProcessButtonClick(CommandButtonDescriptor descriptor)
		{
			if (descriptor == null)
				return;

			// Boxed mode edits the mask editor, Large mode the text editor.
			TextEditorBase editor = this.editingMode == EditingMode.Boxed ? (TextEditorBase)this.MaskEditor : this.TextEditor;

			if (descriptor.Role == CommandButtonRole.PerformAction)
			{
				// Any other action, including None, changes nothing but still scrolls and re-lays
				// out below.
				switch (descriptor.Action)
				{
					case CommandButtonAction.Undo: editor.Undo(); break;
					case CommandButtonAction.Redo: editor.Redo(); break;
					case CommandButtonAction.Cut: editor.Cut(); break;
					case CommandButtonAction.Copy: editor.Copy(); break;
					case CommandButtonAction.Paste: editor.Paste(); break;
					case CommandButtonAction.InkMode: this.InputMode_Protected = InputMode.Ink; break;
					case CommandButtonAction.KeyboardMode: this.InputMode_Protected = InputMode.Keyboard; break;
				}
			}
			else
				this.ProcessKey(editor, descriptor);

			// Runs after every button, mode switches included.
			editor.EnsureInsertionPointInView();
			this.DirtyChildElements();
		}

		private void ProcessKey(TextEditorBase editor, CommandButtonDescriptor descriptor)
		{
			Keys key = descriptor.Key;
			switch (key)
			{
				case Keys.ShiftKey:
				case Keys.LShiftKey:
				case Keys.RShiftKey:
					// Shift and Caps Lock return here so the release of a latched Shift below does
					// not undo the toggle.
					this.shiftDown = !this.shiftDown;
					return;
				case Keys.CapsLock:
					this.capsLock = !this.capsLock;
					return;
				case Keys.Back:
					// Backspace removes the selection, or else the character before the caret; at
					// the start of the text it does nothing.
					if (editor.SelLength > 0)
						editor.SelText = string.Empty;
					else if (editor.SelStart > 0)
					{
						editor.SetSelection(editor.SelStart - 1, 1);
						editor.SelText = string.Empty;
					}
					break;
				case Keys.Delete:
					// With no selection Delete takes the one character after the caret.
					if (editor.SelLength == 0)
						editor.SetSelection(editor.SelStart, 1);
					editor.SelText = string.Empty;
					break;
				case Keys.Home:
					editor.SetSelection(0, 0);
					break;
				case Keys.End:
					editor.SetSelection(editor.Text.Length, 0);
					break;
				case Keys.Left:
					// Left moves one back, clamped at 0, and drops the selection.
					editor.SetSelection(Math.Max(0, editor.SelStart - 1), 0);
					break;
				case Keys.Right:
					// Right lands one past the end of the selection: start 3, length 2 gives 6,
					// clamped to the text length.
					editor.SetSelection(Math.Min(editor.Text.Length, editor.SelStart + editor.SelLength + 1), 0);
					break;
				case Keys.Escape:
				// These keys insert nothing; Enter adds no line break.
				case Keys.Enter:
				case Keys.ControlKey:
				case Keys.Menu:
					break;
				case Keys.Tab:
					editor.SelText = "\t";
					break;
				default:
					string text = this.IsKeyShifted(key) ? descriptor.TextShifted : descriptor.TextUnshifted;
					// Letters are cased by the shift state whatever the case of the descriptor's
					// texts.
					if (key >= Keys.A && key <= Keys.Z)
						text = this.IsKeyShifted(key) ? text.ToUpperInvariant() : text.ToLowerInvariant();
					// Null or empty text inserts nothing.
					if (!string.IsNullOrEmpty(text))
						editor.SelText = text;
					break;
			}

			// A typed key releases a latched Shift.
			if (this.shiftDown)
				this.shiftDown = false;
		}

		#endregion //Keys

		#region Appearances

		internal void ResolveMainAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			ResolveColors(ref appearance, ref requestedProps, PenInputPanelColors.MainAreaBackground, PenInputPanelColors.TextAreaBorder);
		}

		internal void ResolveKeyboardAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			ResolveColors(ref appearance, ref requestedProps, PenInputPanelColors.KeyboardAreaBackground, PenInputPanelColors.TextAreaBorder);
		}

		internal void ResolveInkCollectorAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The gradient style is set only together with a defaulted BackColor2, so a BackColor2
			// set in the appearance keeps its own style.
			if ((requestedProps & AppearancePropFlags.BackColor2) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
			{
				appearance.BackColor2 = PenInputPanelColors.InkCollectorGradientDark;
				appearance.BackGradientStyle = GradientStyle.Vertical;
				requestedProps &= ~(AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle);
			}
			ResolveColors(ref appearance, ref requestedProps, PenInputPanelColors.InkCollectorGradientLight, PenInputPanelColors.InkCollectorBorder);
		}

		internal void ResolveCharacterCellAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			bool isSelected, bool isEnabled, bool isCaretCell, bool isHotTracked)
		{
			// Order matters, since the first step to fill a property wins: a disabled cell keeps
			// gray text even when selected, and a selected cell gets Highlight before the plain
			// background default.
			if (!isEnabled && (requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appearance.ForeColor = SystemColors.GrayText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
			if (isSelected)
				ResolveColors(ref appearance, ref requestedProps, SystemColors.Highlight, PenInputPanelColors.TextAreaBorder);
			if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appearance.ForeColor = isSelected ? SystemColors.HighlightText : SystemColors.WindowText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
			ResolveColors(ref appearance, ref requestedProps, PenInputPanelColors.TextAreaBackground, PenInputPanelColors.TextAreaBorder);
		}

		/// <summary>
		/// Fills only properties that are requested and not yet set, and clears their flags so
		/// later steps skip them.
		/// </summary>
		private static void ResolveColors(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Color back, Color border)
		{
			if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = back;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if ((requestedProps & AppearancePropFlags.BorderColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
			{
				appearance.BorderColor = border;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

		#endregion //Appearances

		#region Images

		internal Image GetInkImage() { return DrawGlyph("✎"); }
		internal Image GetKeyboardImage() { return DrawGlyph("⌨"); }
		internal Image GetUndoImage() { return DrawGlyph("↶"); }
		internal Image GetRedoImage() { return DrawGlyph("↷"); }
		internal Image GetCutImage() { return DrawGlyph("✂"); }
		internal Image GetCopyImage() { return DrawGlyph("❐"); }
		internal Image GetPasteImage() { return DrawGlyph("▤"); }
		internal Image GetEnterImage() { return DrawGlyph("↵"); }
		internal Image GetLeftArrowImage() { return DrawGlyph("←"); }
		internal Image GetRightArrowImage() { return DrawGlyph("→"); }
		internal Image GetCorrectionImage() { return DrawGlyph("▾"); }

		/// <summary>A 16x16 button glyph drawn from a symbol of the system font.</summary>
		private Image DrawGlyph(string glyph)
		{
			// A new bitmap on every call; the caller owns it.
			Bitmap bitmap = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(bitmap))
			using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
			{
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				// Drawn in the panel's font; a glyph larger than 16 pixels is clipped.
				g.DrawString(glyph, this.Font, SystemBrushes.ControlText, new RectangleF(0, 0, 16, 16), format);
			}
			return bitmap;
		}

		#endregion //Images

		#region Accessibility

		internal AccessibleObject CreateAccessibilityInstance(UIElement element)
		{
			return new UIElementAccessibleObject(element);
		}

		/// <summary>The index of the character cell with the caret.</summary>
		internal int GetFocusedAccessibleCharacterIndex()
		{
			return this.TextEditor.SelStart;
		}

		#endregion //Accessibility

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Only collectors that were created are disposed; the gesture panel goes with the
				// child controls.
				if (this.inkCollector != null)
					this.inkCollector.Dispose();
				if (this.gestureInkCollector != null)
					this.gestureInkCollector.Dispose();
				if (this.license != null)
					this.license.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion //Dispose
	}

	/// <summary>The panel's control element: the main area, the toolbar and the mode buttons.</summary>
	public class PenInputPanelUIElement : ControlUIElementBase
	{
		public PenInputPanelUIElement(UltraPenInputPanelBase panel) : base(panel, panel)
		{
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = PenInputPanelColors.ControlBackground;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		protected override void PositionChildElements()
		{
			// The three areas are taken out before the remaining children are disposed, so they
			// are kept across layouts.
			MainAreaUIElement main = (MainAreaUIElement)UIElement.ExtractExistingElement(this.ChildElements, typeof(MainAreaUIElement), true);
			ToolbarAreaUIElement toolbar = (ToolbarAreaUIElement)UIElement.ExtractExistingElement(this.ChildElements, typeof(ToolbarAreaUIElement), true);
			ButtonAreaUIElement buttons = (ButtonAreaUIElement)UIElement.ExtractExistingElement(this.ChildElements, typeof(ButtonAreaUIElement), true);
			this.ChildElements.DisposeElements();

			if (main == null)
				main = new MainAreaUIElement(this);
			Rectangle inside = this.RectInsideBorders;
			// The toolbar starts 3 pixels left of its location, 546 - 3 = 543, and the button area
			// 3 above the mode buttons, 120 - 3 = 117; inside a 640-wide panel that leaves the
			// right column 97 wide.
			int split = UltraPenInputPanelBase.TOOLBARAREA_LOCATION.X - 3;
			int buttonsTop = UltraPenInputPanelBase.INKMODEBUTTON_LOCATION.Y - 3;
			main.Rect = new Rectangle(inside.X, inside.Y, split - inside.X, inside.Height);
			main.DirtyChildElements(false);
			this.ChildElements.Add(main);

			if (toolbar == null)
				toolbar = new ToolbarAreaUIElement(this);
			toolbar.Rect = new Rectangle(split, inside.Y, inside.Right - split, buttonsTop - inside.Y);
			this.ChildElements.Add(toolbar);

			if (buttons == null)
				buttons = new ButtonAreaUIElement(this);
			buttons.Rect = new Rectangle(split, buttonsTop, inside.Right - split, inside.Bottom - buttonsTop);
			buttons.DirtyChildElements(false);
			this.ChildElements.Add(buttons);
		}
	}
}
