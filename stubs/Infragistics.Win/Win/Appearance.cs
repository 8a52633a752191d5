// Stand-in for the suite's core appearance object (Infragistics.Win.Appearance): the colours, image,
// alignment and font settings that the controls of this stand-in read when they draw.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public class Appearance
	{
		private Color backColor = Color.Empty;
		private Color backColor2 = Color.Empty;
		private Color backColorDisabled = Color.Empty;
		private Color backColorDisabled2 = Color.Empty;
		private Color borderColor = Color.Empty;
		private Color foreColor = Color.Empty;
		private Alpha backColorAlpha = Alpha.Default;
		private GradientStyle backGradientStyle = GradientStyle.Default;
		private GradientAlignment backGradientAlignment = GradientAlignment.Default;
		private object image;
		private HAlign imageHAlign = HAlign.Default;
		private VAlign imageVAlign = VAlign.Default;
		private HAlign textHAlign = HAlign.Default;
		private VAlign textVAlign = VAlign.Default;
		private TextTrimming textTrimming = TextTrimming.Default;
		private readonly FontData fontData;

		/// <summary>Raised when a setting changes, so the control that shows this appearance draws again.</summary>
		public event EventHandler PropertyChanged;

		public Appearance()
		{
			this.fontData = new FontData(this);
		}

		public Color BackColor { get { return this.backColor; } set { this.backColor = value; this.OnChanged(); } }
		public Color BackColor2 { get { return this.backColor2; } set { this.backColor2 = value; this.OnChanged(); } }
		public Color BackColorDisabled { get { return this.backColorDisabled; } set { this.backColorDisabled = value; this.OnChanged(); } }
		public Color BackColorDisabled2 { get { return this.backColorDisabled2; } set { this.backColorDisabled2 = value; this.OnChanged(); } }
		public Alpha BackColorAlpha { get { return this.backColorAlpha; } set { this.backColorAlpha = value; this.OnChanged(); } }
		public GradientStyle BackGradientStyle { get { return this.backGradientStyle; } set { this.backGradientStyle = value; this.OnChanged(); } }
		public GradientAlignment BackGradientAlignment { get { return this.backGradientAlignment; } set { this.backGradientAlignment = value; this.OnChanged(); } }
		public Color BorderColor { get { return this.borderColor; } set { this.borderColor = value; this.OnChanged(); } }
		public Color ForeColor { get { return this.foreColor; } set { this.foreColor = value; this.OnChanged(); } }

		/// <summary>An <see cref="System.Drawing.Image"/> (an image list index is not supported here).</summary>
		public object Image { get { return this.image; } set { this.image = value; this.OnChanged(); } }

		public HAlign ImageHAlign { get { return this.imageHAlign; } set { this.imageHAlign = value; this.OnChanged(); } }
		public VAlign ImageVAlign { get { return this.imageVAlign; } set { this.imageVAlign = value; this.OnChanged(); } }
		public HAlign TextHAlign { get { return this.textHAlign; } set { this.textHAlign = value; this.OnChanged(); } }
		public VAlign TextVAlign { get { return this.textVAlign; } set { this.textVAlign = value; this.OnChanged(); } }

		/// <summary>The text alignment by name ("Left", "Center", "Right"), as designers and resources write it.</summary>
		public string TextHAlignAsString
		{
			get { return this.textHAlign.ToString(); }
			set { this.TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value, true); }
		}

		/// <summary>The text alignment by name ("Top", "Middle", "Bottom").</summary>
		public string TextVAlignAsString
		{
			get { return this.textVAlign.ToString(); }
			set { this.TextVAlign = (VAlign)Enum.Parse(typeof(VAlign), value, true); }
		}

		public TextTrimming TextTrimming { get { return this.textTrimming; } set { this.textTrimming = value; this.OnChanged(); } }

		public FontData FontData { get { return this.fontData; } }

		internal void OnChanged()
		{
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, EventArgs.Empty);
		}

		#region What the controls read

		internal Image ImageValue
		{
			get { return this.image as Image; }
		}

		internal ContentAlignment GetTextAlign(ContentAlignment defaultAlign)
		{
			return ToContentAlignment(this.textHAlign, this.textVAlign, defaultAlign);
		}

		internal ContentAlignment GetImageAlign(ContentAlignment defaultAlign)
		{
			return ToContentAlignment(this.imageHAlign, this.imageVAlign, defaultAlign);
		}

		internal static ContentAlignment ToContentAlignment(HAlign h, VAlign v, ContentAlignment defaultAlign)
		{
			int column = h == HAlign.Left ? 0 : h == HAlign.Center ? 1 : h == HAlign.Right ? 2 : ColumnOf(defaultAlign);
			int row = v == VAlign.Top ? 0 : v == VAlign.Middle ? 1 : v == VAlign.Bottom ? 2 : RowOf(defaultAlign);
			// ContentAlignment values are 1, 2, 4 (top row), 16, 32, 64 (middle), 256, 512, 1024 (bottom).
			return (ContentAlignment)((1 << column) << (4 * row));
		}

		private static int ColumnOf(ContentAlignment a)
		{
			int bits = (int)a;
			bits = (bits | (bits >> 4) | (bits >> 8)) & 7;
			return bits == 1 ? 0 : bits == 2 ? 1 : 2;
		}

		private static int RowOf(ContentAlignment a)
		{
			int bits = (int)a;
			return bits < 16 ? 0 : bits < 256 ? 1 : 2;
		}

		internal StringFormat CreateStringFormat(ContentAlignment defaultAlign)
		{
			ContentAlignment a = this.GetTextAlign(defaultAlign);
			StringFormat format = new StringFormat();
			int column = ColumnOf(a), row = RowOf(a);
			format.Alignment = column == 0 ? StringAlignment.Near : column == 1 ? StringAlignment.Center : StringAlignment.Far;
			format.LineAlignment = row == 0 ? StringAlignment.Near : row == 1 ? StringAlignment.Center : StringAlignment.Far;
			if (this.textTrimming == TextTrimming.EllipsisCharacter)
				format.Trimming = StringTrimming.EllipsisCharacter;
			return format;
		}

		/// <summary>The font with the bold setting of <see cref="FontData"/>, or the given font when it sets none.</summary>
		internal Font GetFont(Font font)
		{
			if (font == null || this.fontData.Bold == DefaultableBoolean.Default)
				return font;
			FontStyle style = this.fontData.Bold == DefaultableBoolean.True ? font.Style | FontStyle.Bold : font.Style & ~FontStyle.Bold;
			return style == font.Style ? font : new Font(font, style);
		}

		/// <summary>Fills the rectangle with the back colour, or with the gradient from BackColor to BackColor2.</summary>
		internal void PaintBackground(Graphics g, Rectangle rect, bool enabled)
		{
			if (rect.Width <= 0 || rect.Height <= 0)
				return;
			Color c1 = enabled || this.backColorDisabled.IsEmpty ? this.backColor : this.backColorDisabled;
			Color c2 = enabled || this.backColorDisabled2.IsEmpty ? this.backColor2 : this.backColorDisabled2;
			if (c1.IsEmpty)
				return;
			if (c2.IsEmpty || c2 == c1 || this.backGradientStyle == GradientStyle.Default || this.backGradientStyle == GradientStyle.None)
			{
				using (SolidBrush brush = new SolidBrush(c1))
					g.FillRectangle(brush, rect);
				return;
			}
			switch (this.backGradientStyle)
			{
				case GradientStyle.Horizontal:
					using (LinearGradientBrush brush = new LinearGradientBrush(rect, c1, c2, LinearGradientMode.Horizontal))
						g.FillRectangle(brush, rect);
					break;
				case GradientStyle.VerticalSolid:
				case GradientStyle.ReflectSunken:
				{
					// Upper half in the first colour, lower half in the second.
					Rectangle upper = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height / 2);
					using (SolidBrush b1 = new SolidBrush(this.backGradientStyle == GradientStyle.ReflectSunken ? c2 : c1))
						g.FillRectangle(b1, upper);
					using (SolidBrush b2 = new SolidBrush(this.backGradientStyle == GradientStyle.ReflectSunken ? c1 : c2))
						g.FillRectangle(b2, rect.X, upper.Bottom, rect.Width, rect.Bottom - upper.Bottom);
					break;
				}
				default:
					using (LinearGradientBrush brush = new LinearGradientBrush(rect, c1, c2, LinearGradientMode.Vertical))
						g.FillRectangle(brush, rect);
					break;
			}
		}

		/// <summary>Draws a one pixel border in BorderColor, when one is set.</summary>
		internal void PaintBorder(Graphics g, Rectangle rect, UIElementBorderStyle style)
		{
			if (this.borderColor.IsEmpty || style == UIElementBorderStyle.None || rect.Width <= 1 || rect.Height <= 1)
				return;
			using (Pen pen = new Pen(this.borderColor))
			{
				if (style == UIElementBorderStyle.Dotted)
					pen.DashStyle = DashStyle.Dot;
				else if (style == UIElementBorderStyle.Dashed)
					pen.DashStyle = DashStyle.Dash;
				g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
			}
		}

		#endregion
	}

	/// <summary>The font settings of an <see cref="Appearance"/>.</summary>
	public class FontData
	{
		private readonly Appearance owner;
		private DefaultableBoolean bold = DefaultableBoolean.Default;

		internal FontData(Appearance owner)
		{
			this.owner = owner;
		}

		public DefaultableBoolean Bold
		{
			get { return this.bold; }
			set { this.bold = value; this.owner.OnChanged(); }
		}

		/// <summary>The bold setting by name ("True", "False", "Default"), as designers and resources write it.</summary>
		public string BoldAsString
		{
			get { return this.bold.ToString(); }
			set { this.Bold = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value, true); }
		}
	}
}
