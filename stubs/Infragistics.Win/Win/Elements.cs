// Stand-in for the suite's ready-made UI elements (Infragistics.Win): buttons (pressed and hot-tracked
// states, click on release over the button), text, image, image-and-text, rounded rectangles, and the
// accessible object of an element.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The states a button element is in.</summary>
	[Flags]
	public enum UIElementButtonState
	{
		Unpressed = 0,
		StateButtonDown = 0x1,
		MouseDown = 0x2,
		MouseDownAndOver = 0x4,
		MouseOver = 0x8,
		Disabled = 0x10,
		Focused = 0x20,
		Pressed = MouseDownAndOver,
	}

	/// <summary>Where the text of an image-and-text element goes beside its image.</summary>
	public enum TextPlacement
	{
		Default = 0,
		ImageLeft,
		ImageAbove,
		DescriptionAbove,
		ImageRight,
		ImageBelow,
		Right,
	}

	/// <summary>
	/// A button: pressed while the mouse is down over it, hot-tracked while the mouse is over it, and
	/// clicked (<see cref="ButtonClick"/>) when the mouse is released over it.
	/// </summary>
	public abstract class ButtonUIElementBase : UIElement
	{
		private bool mouseDown;
		private bool mouseOver;
		private bool isChecked;
		private UIElementButtonType buttonType = UIElementButtonType.PushButton;
		private object stateButtonGroup;
		private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<object, ButtonUIElementBase> checkedInGroup =
			new System.Runtime.CompilerServices.ConditionalWeakTable<object, ButtonUIElementBase>();

		protected ButtonUIElementBase(UIElement parent)
			: base(parent)
		{
		}

		public UIElementButtonType ButtonType
		{
			get { return this.buttonType; }
			set { this.buttonType = value; }
		}

		/// <summary>For a state button: whether it is down.</summary>
		public bool Checked
		{
			get { return this.isChecked; }
			set
			{
				if (this.isChecked == value)
					return;
				// In a group, only one button is down: checking one releases the other.
				if (value && this.stateButtonGroup != null)
				{
					ButtonUIElementBase other;
					if (checkedInGroup.TryGetValue(this.stateButtonGroup, out other) && other != this)
						other.Checked = false;
					checkedInGroup.Remove(this.stateButtonGroup);
					checkedInGroup.Add(this.stateButtonGroup, this);
				}
				this.isChecked = value;
				this.Invalidate();
			}
		}

		/// <summary>State buttons that share a group act as option buttons: one of them is down, clicking it again keeps it down.</summary>
		public object StateButtonGroup
		{
			get { return this.stateButtonGroup; }
			set
			{
				ButtonUIElementBase current;
				if (this.stateButtonGroup != null && checkedInGroup.TryGetValue(this.stateButtonGroup, out current) && current == this)
					checkedInGroup.Remove(this.stateButtonGroup);
				this.stateButtonGroup = value;
				if (value != null && this.isChecked)
				{
					this.isChecked = false;
					this.Checked = true;
				}
			}
		}

		/// <summary>Sets the state button's initial state.</summary>
		public void InitializeCheckState(CheckState checkState)
		{
			this.Checked = checkState != CheckState.Unchecked;
		}

		public virtual bool IsPressed
		{
			get { return this.mouseDown && this.mouseOver || this.isChecked; }
		}

		public bool IsHotTracked
		{
			get { return this.mouseOver && this.Enabled; }
		}

		public bool HasKeyBoardFocus
		{
			get
			{
				Control control = this.Control;
				return control != null && control.Focused;
			}
		}

		public virtual UIElementButtonState ButtonState
		{
			get
			{
				UIElementButtonState state = UIElementButtonState.Unpressed;
				if (this.isChecked) state |= UIElementButtonState.StateButtonDown;
				if (this.mouseDown) state |= UIElementButtonState.MouseDown;
				if (this.mouseDown && this.mouseOver) state |= UIElementButtonState.MouseDownAndOver;
				if (this.mouseOver) state |= UIElementButtonState.MouseOver;
				if (!this.Enabled) state |= UIElementButtonState.Disabled;
				return state;
			}
		}

		protected override bool HandlesMouseDown
		{
			get { return true; }
		}

		/// <summary>Called when the button is clicked; true when the click was handled.</summary>
		protected virtual bool ButtonClick()
		{
			if (this.buttonType == UIElementButtonType.StateButton)
				this.Checked = this.stateButtonGroup != null || !this.isChecked;
			return false;
		}

		/// <summary>Called when the mouse capture is lost while the button is pressed.</summary>
		protected virtual void OnCaptureAborted()
		{
			this.mouseDown = false;
			this.Invalidate();
		}

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (e.Button != MouseButtons.Left || !this.Enabled)
				return false;
			this.mouseDown = true;
			this.mouseOver = true;
			captureMouseForElement = this;
			this.Invalidate();
			return true;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			bool over = this.Contains(e.Location, true);
			if (over != this.mouseOver && this.mouseDown)
			{
				this.mouseOver = over;
				this.Invalidate();
			}
		}

		protected override bool OnMouseUp(MouseEventArgs e)
		{
			if (!this.mouseDown)
				return false;
			this.mouseDown = false;
			bool over = this.Contains(e.Location, true);
			this.mouseOver = over;
			this.Invalidate();
			if (over && this.Enabled)
				this.ButtonClick();
			return true;
		}

		protected override void OnMouseEnter()
		{
			this.mouseOver = true;
			this.Invalidate();
		}

		protected override void OnMouseLeave()
		{
			this.mouseOver = false;
			this.Invalidate();
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return this.IsPressed ? UIElementBorderStyle.Inset : UIElementBorderStyle.Raised; }
			set { base.BorderStyle = value; }
		}

		/// <summary>A colour remap table that turns the image's transparent colour into transparency.</summary>
		protected ColorMap[] GetColorRemapTable(Color transparentColor)
		{
			if (transparentColor.IsEmpty)
				return null;
			ColorMap map = new ColorMap();
			map.OldColor = transparentColor;
			map.NewColor = Color.Transparent;
			return new ColorMap[] { map };
		}
	}

	/// <summary>Draws a text with the resolved appearance.</summary>
	public class TextUIElement : UIElement
	{
		private string text;
		private bool multiLine;
		private bool wrapText = true;

		public TextUIElement(UIElement parent, string text)
			: base(parent)
		{
			this.text = text;
		}

		public virtual string Text
		{
			get { return this.text; }
			set
			{
				if (this.text == value)
					return;
				this.text = value;
				this.Invalidate();
			}
		}

		public bool MultiLine
		{
			get { return this.multiLine; }
			set { this.multiLine = value; }
		}

		public bool WrapText
		{
			get { return this.wrapText; }
			set { this.wrapText = value; }
		}

		/// <summary>The text's alignment; Default takes the resolved appearance's.</summary>
		public HAlign TextHAlign { get; set; }

		public VAlign TextVAlign { get; set; }

		protected override bool DrawsBackground
		{
			get { return false; }
		}

		/// <summary>The format the text is drawn with before alignment, wrapping and trimming are applied.</summary>
		protected virtual StringFormat BaseStringFormat
		{
			get { return StringFormat.GenericDefault; }
		}

		/// <summary>When true, the text uses the whole rectangle inside the borders, with no padding.</summary>
		protected virtual bool NoPadding
		{
			get { return false; }
		}

		/// <summary>When true, the text is not clipped to the element.</summary>
		protected virtual bool NoClip
		{
			get { return false; }
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			AppearanceData appearance = drawParams.AppearanceData;
			if (this.TextHAlign != HAlign.Default)
				appearance.TextHAlign = this.TextHAlign;
			if (this.TextVAlign != VAlign.Default)
				appearance.TextVAlign = this.TextVAlign;
			Rectangle rect = this.RectInsideBorders;
			if (string.IsNullOrEmpty(this.Text) || rect.Width <= 0 || rect.Height <= 0)
				return;
			using (StringFormat aligned = DrawUtility.CreateStringFormat(ref appearance, this.multiLine && this.wrapText))
			using (StringFormat format = (StringFormat)this.BaseStringFormat.Clone())
			{
				format.Alignment = aligned.Alignment;
				format.LineAlignment = aligned.LineAlignment;
				format.Trimming = aligned.Trimming;
				format.FormatFlags |= aligned.FormatFlags;
				if (this.NoClip)
					format.FormatFlags |= StringFormatFlags.NoClip;
				drawParams.Graphics.DrawString(this.Text, drawParams.Font, drawParams.TextBrush, rect, format);
			}
		}
	}

	/// <summary>An element that draws an image, remapping its colours through <see cref="ColorMaps"/>.</summary>
	public abstract class ImageUIElementBase : UIElement
	{
		protected ColorMap[] colorMaps;

		protected ImageUIElementBase(UIElement parent)
			: base(parent)
		{
		}

		/// <summary>Image attributes that remap the colours (null when there are none).</summary>
		protected static ImageAttributes GetImageAttributes(ColorMap[] colorMaps)
		{
			if (colorMaps == null || colorMaps.Length == 0)
				return null;
			ImageAttributes attributes = new ImageAttributes();
			attributes.SetRemapTable(colorMaps);
			return attributes;
		}

		public ColorMap[] ColorMaps
		{
			get { return this.colorMaps; }
			set { this.colorMaps = value; this.Invalidate(); }
		}
	}

	/// <summary>Draws an image aligned in its rectangle (scaled down when it does not fit).</summary>
	public class ImageUIElement : ImageUIElementBase
	{
		private Image image;
		private bool scaled;

		public ImageUIElement(UIElement parent, Image image)
			: base(parent)
		{
			this.image = image;
		}

		public Image Image
		{
			get { return this.image; }
			set
			{
				if (this.image == value)
					return;
				this.image = value;
				this.Invalidate();
			}
		}

		public bool Scaled
		{
			get { return this.scaled; }
			set { this.scaled = value; }
		}

		protected override bool DrawsBackground
		{
			get { return false; }
		}

		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			if (this.image == null)
				return;
			Rectangle rect = this.RectInsideBorders;
			Size size = this.image.Size;
			if (this.scaled || size.Width > rect.Width || size.Height > rect.Height)
			{
				double f = Math.Min((double)rect.Width / Math.Max(1, size.Width), (double)rect.Height / Math.Max(1, size.Height));
				if (!this.scaled)
					f = Math.Min(1.0, f);
				size = new Size((int)(size.Width * f), (int)(size.Height * f));
			}
			AppearanceData appearance = drawParams.AppearanceData;
			Rectangle target = DrawUtility.AlignRect(rect, size, appearance.ImageHAlign == HAlign.Default ? HAlign.Center : appearance.ImageHAlign, appearance.ImageVAlign);
			if (this.colorMaps != null)
			{
				using (ImageAttributes attributes = new ImageAttributes())
				{
					attributes.SetRemapTable(this.colorMaps);
					drawParams.Graphics.DrawImage(this.image, target, 0, 0, this.image.Width, this.image.Height, GraphicsUnit.Pixel, attributes);
				}
				return;
			}
			DrawUtility.DrawImage(drawParams.Graphics, this.image, target, appearance.ImageTransparentColor, this.Enabled);
		}
	}

	/// <summary>An image and a text side by side (or one above the other) in one element.</summary>
	public class ImageAndTextUIElement : UIElement
	{
		private string text;
		private Image image;
		private TextPlacement textPlacement;
		private Size scaledImageSize = Size.Empty;
		private Size padding = new Size(2, 2);
		private ImageUIElement imageElement;

		public ImageAndTextUIElement(UIElement parent)
			: base(parent)
		{
		}

		public string Text { get { return this.text; } set { this.text = value; this.DirtyChildElements(); } }
		public Image Image { get { return this.image; } set { this.image = value; this.DirtyChildElements(); } }
		public TextPlacement TextPlacement { get { return this.textPlacement; } set { this.textPlacement = value; this.DirtyChildElements(); } }
		public Size ScaledImageSize { get { return this.scaledImageSize; } set { this.scaledImageSize = value; this.DirtyChildElements(); } }
		public Size Padding { get { return this.padding; } set { this.padding = value; this.DirtyChildElements(); } }

		/// <summary>The element that draws the image (kept across layouts, so its colour maps stay).</summary>
		public UIElement ImageElement
		{
			get
			{
				if (this.imageElement == null)
					this.imageElement = new ImageUIElement(this, this.image);
				return this.imageElement;
			}
		}

		protected override bool DrawsBackground
		{
			get { return false; }
		}

		/// <summary>The size of a text drawn with the appearance's font (its height and width swap when vertical).</summary>
		public static Size CalculateTextSize(string text, System.Drawing.Text.HotkeyPrefix hotkeyPrefix, bool vertical, Control control, ref AppearanceData appearance)
		{
			if (string.IsNullOrEmpty(text))
				return Size.Empty;
			Font baseFont = control != null ? control.Font : Control.DefaultFont;
			using (Font font = appearance.CreateFont(baseFont))
			using (StringFormat format = new StringFormat())
			{
				format.HotkeyPrefix = hotkeyPrefix;
				Graphics g = DrawUtility.GetCachedGraphics(control);
				try
				{
					Size size = Size.Ceiling(g.MeasureString(text, font ?? baseFont, int.MaxValue, format));
					return vertical ? new Size(size.Height, size.Width) : size;
				}
				finally
				{
					DrawUtility.ReleaseCachedGraphics(g);
				}
			}
		}

		/// <summary>The size an image and a text need together, with spacing, padding and borders.</summary>
		public static Size CalculateImageAndTextSize(Size imageSize, Size textSize, Size imageSpacing, Size textSpacing, Size padding,
			bool vertical, UIElementBorderStyle borderStyle, Border3DSide borderSides, TextPlacement textPlacement)
		{
			Size image = imageSize.IsEmpty ? Size.Empty : imageSize + imageSpacing + imageSpacing;
			Size text = textSize.IsEmpty ? Size.Empty : textSize + textSpacing + textSpacing;
			bool stacked = textPlacement == TextPlacement.ImageAbove || textPlacement == TextPlacement.DescriptionAbove;
			if (vertical)
				stacked = !stacked;
			Size size = stacked
				? new Size(Math.Max(image.Width, text.Width), image.Height + text.Height)
				: new Size(image.Width + text.Width, Math.Max(image.Height, text.Height));
			Rectangle borders = DrawUtility.CalculateBorderWidths(borderStyle, borderSides);
			return new Size(size.Width + 2 * padding.Width + borders.Left + borders.Right,
				size.Height + 2 * padding.Height + borders.Top + borders.Bottom);
		}

		protected override void PositionChildElements()
		{
			UIElementsCollection old = this.ChildElements.ExtractAll();
			Rectangle rect = this.RectInsideBorders;
			rect.Inflate(-this.padding.Width, -this.padding.Height);
			Rectangle textRect = rect;
			if (this.image != null)
			{
				Size size = this.scaledImageSize.IsEmpty ? this.image.Size : this.scaledImageSize;
				Rectangle imageRect;
				if (this.textPlacement == TextPlacement.ImageAbove || this.textPlacement == TextPlacement.DescriptionAbove)
				{
					imageRect = new Rectangle(rect.X + (rect.Width - size.Width) / 2, rect.Y, size.Width, Math.Min(size.Height, rect.Height));
					textRect = Rectangle.FromLTRB(rect.X, imageRect.Bottom + this.padding.Height, rect.Right, rect.Bottom);
				}
				else
				{
					imageRect = new Rectangle(rect.X, rect.Y + (rect.Height - size.Height) / 2, Math.Min(size.Width, rect.Width), size.Height);
					textRect = Rectangle.FromLTRB(imageRect.Right + this.padding.Width, rect.Y, rect.Right, rect.Bottom);
				}
				old.Remove(this.imageElement);
				ImageUIElement imageElement = (ImageUIElement)this.ImageElement;
				imageElement.Image = this.image;
				imageElement.Scaled = !this.scaledImageSize.IsEmpty;
				imageElement.Rect = imageRect;
				this.ChildElements.Add(imageElement);
			}
			if (!string.IsNullOrEmpty(this.text) && textRect.Width > 0 && textRect.Height > 0)
			{
				TextUIElement textElement = (TextUIElement)ExtractExistingElement(old, typeof(TextUIElement), true) ?? new TextUIElement(this, this.text);
				textElement.Text = this.text;
				textElement.Rect = textRect;
				this.ChildElements.Add(textElement);
			}
			old.Remove(this.imageElement);
			old.DisposeElements();
		}
	}

	/// <summary>An image-and-text element whose text may be drawn rotated.</summary>
	public class ImageAndTextUIElementEx : ImageAndTextUIElement
	{
		public ImageAndTextUIElementEx(UIElement parent)
			: base(parent)
		{
		}

		/// <summary>
		/// Only stored here; nothing in this stub reads it, so the text is never drawn rotated.
		/// </summary>
		public bool RotateText { get; set; }
	}

	/// <summary>A drop-down button in two parts: its image-and-text button and the arrow that drops it down.</summary>
	public class SplitButtonUIElement : ImageAndTextButtonUIElement
	{
		/// <summary>
		/// In this stub the class adds nothing to its base: there is no separate drop-down arrow
		/// part, unlike the Infragistics split button.
		/// </summary>
		public SplitButtonUIElement(UIElement parent)
			: base(parent)
		{
		}
	}

	/// <summary>A button showing an image and a text.</summary>
	public class ImageAndTextButtonUIElement : ButtonUIElementBase
	{
		private string text;
		private Image image;
		private TextPlacement textPlacement;
		private Size scaledImageSize = Size.Empty;
		private Size padding = new Size(2, 2);
		private bool rotateText;
		private ScaleImage scaleImage = ScaleImage.Never;
		private ImageAndTextUIElementEx imageAndTextElement;

		public ImageAndTextButtonUIElement(UIElement parent)
			: base(parent)
		{
		}

		public virtual string Text { get { return this.text; } set { this.text = value; this.DirtyChildElements(); } }
		public virtual Image Image { get { return this.image; } set { this.image = value; this.DirtyChildElements(); } }
		public TextPlacement TextPlacement { get { return this.textPlacement; } set { this.textPlacement = value; this.DirtyChildElements(); } }
		public Size ScaledImageSize { get { return this.scaledImageSize; } set { this.scaledImageSize = value; this.DirtyChildElements(); } }
		public Size Padding { get { return this.padding; } set { this.padding = value; this.DirtyChildElements(); } }
		public bool RotateText { get { return this.rotateText; } set { this.rotateText = value; this.DirtyChildElements(); } }
		/// <summary>Text drawn vertically (rotated).</summary>
		public bool Vertical { get { return this.rotateText; } set { this.RotateText = value; } }
		public ScaleImage ScaleImage { get { return this.scaleImage; } set { this.scaleImage = value; this.DirtyChildElements(); } }

		/// <summary>The child element that shows the image and text (kept across layouts).</summary>
		public ImageAndTextUIElement ImageAndTextElement
		{
			get
			{
				if (this.imageAndTextElement == null)
					this.imageAndTextElement = new ImageAndTextUIElementEx(this);
				return this.imageAndTextElement;
			}
		}

		protected override void PositionChildElements()
		{
			UIElementsCollection old = this.ChildElements.ExtractAll();
			ImageAndTextUIElementEx element = (ImageAndTextUIElementEx)this.ImageAndTextElement;
			old.Remove(element);
			element.Text = this.Text;
			element.Image = this.Image;
			element.TextPlacement = this.textPlacement;
			Rectangle inside = this.RectInsideBorders;
			Size scaled = Size.Empty;
			if (this.image != null && this.scaleImage != ScaleImage.Never)
			{
				scaled = this.scaledImageSize.IsEmpty ? this.image.Size : this.scaledImageSize;
				Size room = new Size(Math.Max(1, inside.Width - 2 * this.padding.Width), Math.Max(1, inside.Height - 2 * this.padding.Height));
				if (this.scaleImage == ScaleImage.Always || scaled.Width > room.Width || scaled.Height > room.Height)
				{
					double f = Math.Min((double)room.Width / scaled.Width, (double)room.Height / scaled.Height);
					if (this.scaleImage == ScaleImage.OnlyWhenNeeded)
						f = Math.Min(1d, f);
					scaled = new Size(Math.Max(1, (int)(scaled.Width * f)), Math.Max(1, (int)(scaled.Height * f)));
				}
			}
			element.ScaledImageSize = scaled;
			element.Padding = this.padding;
			element.RotateText = this.rotateText;
			element.Rect = inside;
			this.ChildElements.Add(element);
			old.DisposeElements();
		}
	}

	/// <summary>A rectangle with rounded corners, filled with the back colour and outlined in the border colour.</summary>
	public class RoundedRectUIElement : UIElement
	{
		public RoundedRectUIElement(UIElement parent)
			: base(parent)
		{
		}

		/// <summary>The radius of the corners.</summary>
		protected virtual int CornerRadius
		{
			get { return 6; }
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Rounded1; }
		}

		public override Region Region
		{
			get
			{
				Rectangle r = this.Rect;
				if (r.Width <= 0 || r.Height <= 0)
					return null;
				using (GraphicsPath path = DrawUtility.CreateRoundedRectPath(r, this.CornerRadius))
					return new Region(path);
			}
		}

		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			AppearanceData appearance = drawParams.AppearanceData;
			Color c = appearance.BackColor;
			if (c.IsEmpty)
				return;
			using (GraphicsPath path = DrawUtility.CreateRoundedRectPath(this.Rect, this.CornerRadius))
			using (SolidBrush brush = new SolidBrush(c))
				drawParams.Graphics.FillPath(brush, path);
		}

		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			AppearanceData appearance = drawParams.AppearanceData;
			if (appearance.BorderColor.IsEmpty)
				return;
			Rectangle r = this.Rect;
			using (GraphicsPath path = DrawUtility.CreateRoundedRectPath(new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1), this.CornerRadius))
			using (Pen pen = new Pen(appearance.BorderColor))
				drawParams.Graphics.DrawPath(pen, path);
		}
	}

	/// <summary>The accessible object of an element: its bounds on screen, name, role and state.</summary>
	public class UIElementAccessibleObject : AccessibleObject
	{
		private readonly UIElement element;

		private readonly AccessibleRole role = AccessibleRole.Default;
		private readonly string name;

		public UIElementAccessibleObject(UIElement element)
		{
			this.element = element;
		}

		public UIElementAccessibleObject(UIElement element, AccessibleRole role, string name)
			: this(element)
		{
			this.role = role;
			this.name = name;
		}

		public override AccessibleRole Role
		{
			get { return this.role == AccessibleRole.Default ? base.Role : this.role; }
		}

		public override string Name
		{
			get { return this.name ?? base.Name; }
			set { base.Name = value; }
		}

		public UIElement UIElement
		{
			get { return this.element; }
		}

		public override Rectangle Bounds
		{
			get
			{
				Control control = this.element.Control;
				return control == null ? this.element.Rect : control.RectangleToScreen(this.element.Rect);
			}
		}

		public override AccessibleStates State
		{
			get
			{
				AccessibleStates state = AccessibleStates.None;
				if (!this.element.Enabled)
					state |= AccessibleStates.Unavailable;
				if (this.element.IsHotTracking)
					state |= AccessibleStates.HotTracked;
				return state;
			}
		}

		public override AccessibleObject Parent
		{
			get
			{
				UIElement parent = this.element.Parent;
				if (parent != null && parent.AccessibilityInstance != null)
					return parent.AccessibilityInstance;
				Control control = this.element.Control;
				return control == null ? null : control.AccessibilityObject;
			}
		}
	}
}
