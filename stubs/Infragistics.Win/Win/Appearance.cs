// Stand-in for the suite's core appearance object (Infragistics.Win.Appearance): the colours, image,
// alignment and font settings that the controls read when they draw (the model is in AppearanceModel.cs).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// A settable appearance: colours, image, alignment and font settings. Its settings that are set
	/// (<see cref="AppearanceBase.HasPropertyBeenSet"/>) are merged into an <see cref="AppearanceData"/> by
	/// <see cref="AppearanceBase.MergeData"/>, for the properties still requested.
	/// </summary>
	[Serializable]
	public class Appearance : AppearanceBase
	{
		public Appearance()
		{
		}

		public Appearance(string key)
			: base(key)
		{
		}

		protected Appearance(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>The names of the properties that resources were applied to (kept for the designer).</summary>
		public string ForceApplyResources { get; set; }

		/// <summary>How <see cref="AppearanceBase.ImageBackground"/> fills the area it is drawn in.</summary>
		public ImageBackgroundStyle ImageBackgroundStyle { get; set; }

		/// <summary>The edges of the background image that keep their size when it is stretched.</summary>
		public ImageBackgroundStretchMargins ImageBackgroundStretchMargins { get; set; }

		/// <summary>The text alignment by name ("Left", "Center", "Right"), as designers and resources write it.</summary>
		public string TextHAlignAsString
		{
			get { return this.TextHAlign.ToString(); }
			set { this.TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value, true); }
		}

		/// <summary>The text alignment by name ("Top", "Middle", "Bottom").</summary>
		public string TextVAlignAsString
		{
			get { return this.TextVAlign.ToString(); }
			set { this.TextVAlign = (VAlign)Enum.Parse(typeof(VAlign), value, true); }
		}

		#region What the controls read

		internal Image ImageValue
		{
			get { return this.Image as Image; }
		}

		/// <summary>Gives the control the fore and back colours that are set here.</summary>
		internal void ApplyColors(Control control)
		{
			if (!this.ForeColor.IsEmpty)
				control.ForeColor = this.ForeColor;
			if (!this.BackColor.IsEmpty)
				control.BackColor = this.BackColor;
		}

		internal ContentAlignment GetTextAlign(ContentAlignment defaultAlign)
		{
			return ToContentAlignment(this.TextHAlign, this.TextVAlign, defaultAlign);
		}

		internal ContentAlignment GetImageAlign(ContentAlignment defaultAlign)
		{
			return ToContentAlignment(this.ImageHAlign, this.ImageVAlign, defaultAlign);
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
			if (this.TextTrimming == TextTrimming.EllipsisCharacter)
				format.Trimming = StringTrimming.EllipsisCharacter;
			return format;
		}

		/// <summary>The font with the bold setting of <see cref="FontData"/>, or the given font when it sets none.</summary>
		internal Font GetFont(Font font)
		{
			if (font == null || this.FontData.Bold == DefaultableBoolean.Default)
				return font;
			FontStyle style = this.FontData.Bold == DefaultableBoolean.True ? font.Style | FontStyle.Bold : font.Style & ~FontStyle.Bold;
			return style == font.Style ? font : new Font(font, style);
		}

		/// <summary>Fills the rectangle with the back colour, or with the gradient from BackColor to BackColor2.</summary>
		internal void PaintBackground(Graphics g, Rectangle rect, bool enabled)
		{
			if (rect.Width <= 0 || rect.Height <= 0)
				return;
			Color c1 = enabled || this.BackColorDisabled.IsEmpty ? this.BackColor : this.BackColorDisabled;
			Color c2 = enabled || this.BackColorDisabled2.IsEmpty ? this.BackColor2 : this.BackColorDisabled2;
			if (c1.IsEmpty)
				return;
			if (c2.IsEmpty || c2 == c1 || this.BackGradientStyle == GradientStyle.Default || this.BackGradientStyle == GradientStyle.None)
			{
				using (SolidBrush brush = new SolidBrush(c1))
					g.FillRectangle(brush, rect);
				return;
			}
			switch (this.BackGradientStyle)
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
					using (SolidBrush b1 = new SolidBrush(this.BackGradientStyle == GradientStyle.ReflectSunken ? c2 : c1))
						g.FillRectangle(b1, upper);
					using (SolidBrush b2 = new SolidBrush(this.BackGradientStyle == GradientStyle.ReflectSunken ? c1 : c2))
						g.FillRectangle(b2, rect.X, upper.Bottom, rect.Width, rect.Bottom - upper.Bottom);
					break;
				}
				default:
					using (LinearGradientBrush brush = new LinearGradientBrush(rect, c1, c2, LinearGradientMode.Vertical))
						g.FillRectangle(brush, rect);
					break;
			}
		}

		/// <summary>Draws the background image: tiled, centred, or stretched with its margins kept at their size.</summary>
		internal void PaintImageBackground(Graphics g, Rectangle rect)
		{
			Image image = this.ImageBackground;
			if (image == null || rect.Width <= 0 || rect.Height <= 0)
				return;
			switch (this.ImageBackgroundStyle)
			{
				case ImageBackgroundStyle.Centered:
					g.DrawImage(image, rect.X + (rect.Width - image.Width) / 2, rect.Y + (rect.Height - image.Height) / 2, image.Width, image.Height);
					return;
				case ImageBackgroundStyle.Tiled:
					using (TextureBrush brush = new TextureBrush(image))
					{
						brush.TranslateTransform(rect.X, rect.Y);
						g.FillRectangle(brush, rect);
					}
					return;
			}
			ImageBackgroundStretchMargins m = this.ImageBackgroundStretchMargins ?? new ImageBackgroundStretchMargins(0, 0, 0, 0);
			// Nine parts: the corners keep their size, the edges stretch along one side, the middle both ways.
			int[] sx = { 0, m.Left, image.Width - m.Right, image.Width };
			int[] sy = { 0, m.Top, image.Height - m.Bottom, image.Height };
			int[] dx = { rect.Left, rect.Left + m.Left, rect.Right - m.Right, rect.Right };
			int[] dy = { rect.Top, rect.Top + m.Top, rect.Bottom - m.Bottom, rect.Bottom };
			for (int row = 0; row < 3; row++)
				for (int col = 0; col < 3; col++)
				{
					Rectangle src = Rectangle.FromLTRB(sx[col], sy[row], sx[col + 1], sy[row + 1]);
					Rectangle dst = Rectangle.FromLTRB(dx[col], dy[row], dx[col + 1], dy[row + 1]);
					if (src.Width > 0 && src.Height > 0 && dst.Width > 0 && dst.Height > 0)
						g.DrawImage(image, dst, src, GraphicsUnit.Pixel);
				}
		}

		/// <summary>Draws a one pixel border in BorderColor, when one is set.</summary>
		internal void PaintBorder(Graphics g, Rectangle rect, UIElementBorderStyle style)
		{
			if (this.BorderColor.IsEmpty || style == UIElementBorderStyle.None || rect.Width <= 1 || rect.Height <= 1)
				return;
			using (Pen pen = new Pen(this.BorderColor))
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


	/// <summary>How a background image fills its area.</summary>
	public enum ImageBackgroundStyle
	{
		Default = 0,
		Centered,
		Tiled,
		Stretched,
	}

	/// <summary>The edges of a background image that keep their size when it is stretched.</summary>
	[Serializable]
	public class ImageBackgroundStretchMargins
	{
		public ImageBackgroundStretchMargins(int left, int top, int right, int bottom)
		{
			this.Left = left;
			this.Top = top;
			this.Right = right;
			this.Bottom = bottom;
		}

		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
	}
}
