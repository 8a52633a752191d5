// Stand-in for the suite's element drawing helpers (Infragistics.Win.UIElementDrawParams and DrawUtility):
// what an element draws with (graphics, resolved appearance, font, brushes and pens) and the fills,
// borders, images and text that elements draw.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The pens an element draws with.</summary>
	public enum PenType
	{
		BorderColor,
		ForeColor,
		BackColor,
	}

	/// <summary>What an element draws with while it draws.</summary>
	public struct UIElementDrawParams
	{
		private readonly UIElement element;
		private readonly Graphics graphics;
		private readonly Rectangle invalidRect;
		private readonly double zoomFactor;
		/// <summary>The element's resolved appearance (a field, so that drawing code can pass it by reference).</summary>
		public AppearanceData AppearanceData;
		private Font font;
		private Brush textBrush;

		public UIElementDrawParams(UIElement element, Graphics graphics, Rectangle invalidRect, double zoomFactor)
		{
			this.element = element;
			this.graphics = graphics;
			this.invalidRect = invalidRect;
			this.zoomFactor = zoomFactor;
			this.AppearanceData = new AppearanceData();
			this.font = null;
			this.textBrush = null;
			AppearancePropFlags requested = AppearancePropFlags.AllRenderFlags;
			element.ResolveAppearance(ref this.AppearanceData, ref requested);
		}

		public UIElement Element { get { return this.element; } }
		public Graphics Graphics { get { return this.graphics; } }
		public Rectangle InvalidRect { get { return this.invalidRect; } }
		public double ZoomFactor { get { return this.zoomFactor; } }
		public Rectangle ElementDrawingRect { get { return this.element.Rect; } }
		public bool Enabled { get { return this.element.Enabled; } }

		/// <summary>The element's resolved appearance.</summary>

		/// <summary>The control's font with the appearance's font settings.</summary>
		public Font Font
		{
			get
			{
				if (this.font == null)
				{
					Control control = this.element.Control;
					Font baseFont = control != null ? control.Font : Control.DefaultFont;
					this.font = this.AppearanceData.HasFontData ? this.AppearanceData.CreateFont(baseFont) : baseFont;
				}
				return this.font;
			}
		}

		/// <summary>A brush of the fore colour (the disabled one when the element is disabled).</summary>
		public Brush TextBrush
		{
			get
			{
				if (this.textBrush == null)
				{
					Color c = this.ForeColor;
					this.textBrush = new SolidBrush(c);
				}
				return this.textBrush;
			}
		}

		public Color ForeColor
		{
			get
			{
				Color c = !this.Enabled && !this.AppearanceData.ForeColorDisabled.IsEmpty ? this.AppearanceData.ForeColorDisabled : this.AppearanceData.ForeColor;
				if (c.IsEmpty)
					c = this.Enabled ? SystemColors.ControlText : SystemColors.GrayText;
				return c;
			}
		}

		public Pen GetPen(PenType penType)
		{
			Color c;
			switch (penType)
			{
				case PenType.ForeColor: c = this.ForeColor; break;
				case PenType.BackColor: c = this.AppearanceData.BackColor.IsEmpty ? SystemColors.Control : this.AppearanceData.BackColor; break;
				default: c = this.AppearanceData.BorderColor.IsEmpty ? SystemColors.ControlDark : this.AppearanceData.BorderColor; break;
			}
			return new Pen(c);
		}

		public Pen GetPen(DrawCache.PenType penType, Color color)
		{
			return new Pen(color);
		}

		public Pen GetPen(Color color)
		{
			return new Pen(color);
		}

		/// <summary>Fills the rectangle with the back colour (and gradient).</summary>
		public void DrawBackColor(Rectangle rect)
		{
			DrawUtility.FillBackground(this.graphics, rect, ref this.AppearanceData, this.Enabled);
		}

		/// <summary>Fills the path with the appearance's back colour (its gradient, when it has one).</summary>
		public void DrawBackColor(ref AppearanceData appearance, GraphicsPath path, bool enabled, bool antiAlias)
		{
			if (path == null)
				return;
			Color back = !enabled && !appearance.BackColorDisabled.IsEmpty ? appearance.BackColorDisabled : appearance.BackColor;
			if (back.IsEmpty || back.A == 0)
				return;
			SmoothingMode mode = this.graphics.SmoothingMode;
			if (antiAlias)
				this.graphics.SmoothingMode = SmoothingMode.AntiAlias;
			RectangleF bounds = path.GetBounds();
			Brush brush;
			if (!appearance.BackColor2.IsEmpty && appearance.BackGradientStyle != GradientStyle.None && bounds.Width > 0 && bounds.Height > 0)
				brush = new LinearGradientBrush(bounds, back, appearance.BackColor2,
					appearance.BackGradientStyle == GradientStyle.Horizontal ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical);
			else
				brush = new SolidBrush(back);
			using (brush)
				this.graphics.FillPath(brush, path);
			this.graphics.SmoothingMode = mode;
		}

		/// <summary>Outlines the path in the border colour (nothing for a None border style).</summary>
		public void DrawBorders(UIElementBorderStyle borderStyle, GraphicsPath path, Color borderColor)
		{
			if (path == null || borderStyle == UIElementBorderStyle.None)
				return;
			if (borderColor.IsEmpty)
				borderColor = SystemColors.ControlDark;
			SmoothingMode mode = this.graphics.SmoothingMode;
			this.graphics.SmoothingMode = SmoothingMode.AntiAlias;
			using (Pen pen = new Pen(borderColor))
			{
				if (borderStyle == UIElementBorderStyle.Dashed)
					pen.DashStyle = DashStyle.Dash;
				else if (borderStyle == UIElementBorderStyle.Dotted)
					pen.DashStyle = DashStyle.Dot;
				this.graphics.DrawPath(pen, path);
			}
			this.graphics.SmoothingMode = mode;
		}

		public void DrawBorders(UIElementBorderStyle borderStyle, Border3DSide sides, Rectangle rect)
		{
			DrawUtility.DrawBorders(this.graphics, rect, borderStyle, sides, this.AppearanceData.BorderColor, this.AppearanceData.BorderColor3DBase);
		}

		public void DrawBorders(UIElementBorderStyle borderStyle, Border3DSide sides)
		{
			this.DrawBorders(borderStyle, sides, this.element.Rect);
		}

		/// <summary>Draws the element's borders in its own border style.</summary>
		public void DrawBorders()
		{
			this.DrawBorders(this.element.BorderStyle, this.element.BorderSides, this.element.Rect);
		}

		/// <summary>Draws the image through the attributes (e.g. a colour remap table).</summary>
		public void DrawImage(Image image, Rectangle rect, bool scaled, System.Drawing.Imaging.ImageAttributes attributes)
		{
			if (image == null)
				return;
			Rectangle target = scaled ? rect : DrawUtility.AlignRect(rect, image.Size, HAlign.Center, VAlign.Middle);
			if (attributes == null)
				this.graphics.DrawImage(image, target);
			else
				this.graphics.DrawImage(image, target, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
		}

		public void DrawImage(Image image, Rectangle rect, bool scaled)
		{
			if (image == null)
				return;
			if (scaled)
				this.graphics.DrawImage(image, rect);
			else
				this.graphics.DrawImage(image, rect.X, rect.Y, image.Width, image.Height);
		}
	}

	/// <summary>Drawing and measuring helpers of the elements.</summary>
	public static class DrawUtility
	{
		[ThreadStatic]
		private static Bitmap cachedBitmap;

		public static int GetBorderWidth(UIElementBorderStyle style)
		{
			switch (style)
			{
				case UIElementBorderStyle.None:
				case UIElementBorderStyle.Default:
					return 0;
				case UIElementBorderStyle.Inset:
				case UIElementBorderStyle.Raised:
					return 2;
				default:
					return 1;
			}
		}

		/// <summary>The widths of the border on each side, as the insets of a rectangle.</summary>
		public static Rectangle CalculateBorderWidths(UIElementBorderStyle style, Border3DSide sides)
		{
			int w = GetBorderWidth(style);
			return Rectangle.FromLTRB(
				(sides & Border3DSide.Left) != 0 ? w : 0,
				(sides & Border3DSide.Top) != 0 ? w : 0,
				(sides & Border3DSide.Right) != 0 ? w : 0,
				(sides & Border3DSide.Bottom) != 0 ? w : 0);
		}

		/// <summary>A graphics object for measuring when no control is painting; release it with <see cref="ReleaseCachedGraphics"/>.</summary>
		public static Graphics GetCachedGraphics(Control control)
		{
			if (control != null && control.IsHandleCreated)
				return control.CreateGraphics();
			if (cachedBitmap == null)
				cachedBitmap = new Bitmap(1, 1);
			return Graphics.FromImage(cachedBitmap);
		}

		public static void ReleaseCachedGraphics(Graphics g)
		{
			if (g != null)
				g.Dispose();
		}

		public static SizeF MeasureString(Graphics g, string text, Font font)
		{
			return g.MeasureString(text ?? string.Empty, font);
		}

		public static SizeF MeasureString(Graphics g, string text, Font font, int width, StringFormat format)
		{
			return g.MeasureString(text ?? string.Empty, font, width, format);
		}

		public static void FillBackground(Graphics g, Rectangle rect, ref AppearanceData appearance, bool enabled)
		{
			if (rect.Width <= 0 || rect.Height <= 0)
				return;
			Color c1 = !enabled && !appearance.BackColorDisabled.IsEmpty ? appearance.BackColorDisabled : appearance.BackColor;
			Color c2 = !enabled && !appearance.BackColorDisabled2.IsEmpty ? appearance.BackColorDisabled2 : appearance.BackColor2;
			if (c1.IsEmpty || c1.A == 0 && c2.IsEmpty)
				return;
			if (appearance.BackColorAlpha == Alpha.Transparent)
				return;
			if (c2.IsEmpty || appearance.BackGradientStyle == GradientStyle.Default || appearance.BackGradientStyle == GradientStyle.None)
			{
				using (SolidBrush brush = new SolidBrush(c1))
					g.FillRectangle(brush, rect);
				return;
			}
			LinearGradientMode mode = appearance.BackGradientStyle == GradientStyle.Horizontal ? LinearGradientMode.Horizontal
				: appearance.BackGradientStyle == GradientStyle.ForwardDiagonal ? LinearGradientMode.ForwardDiagonal
				: appearance.BackGradientStyle == GradientStyle.BackwardDiagonal ? LinearGradientMode.BackwardDiagonal
				: LinearGradientMode.Vertical;
			using (LinearGradientBrush brush = new LinearGradientBrush(rect, c1, c2, mode))
				g.FillRectangle(brush, rect);
		}

		public static void DrawBorders(Graphics g, Rectangle rect, UIElementBorderStyle style, Border3DSide sides, Color borderColor, Color baseColor)
		{
			if (style == UIElementBorderStyle.None || style == UIElementBorderStyle.Default || rect.Width <= 1 || rect.Height <= 1)
				return;
			if (style == UIElementBorderStyle.Inset || style == UIElementBorderStyle.Raised || style == UIElementBorderStyle.InsetSoft || style == UIElementBorderStyle.RaisedSoft)
			{
				Border3DStyle style3D = style == UIElementBorderStyle.Inset ? Border3DStyle.Sunken
					: style == UIElementBorderStyle.Raised ? Border3DStyle.Raised
					: style == UIElementBorderStyle.InsetSoft ? Border3DStyle.SunkenOuter : Border3DStyle.RaisedInner;
				ControlPaint.DrawBorder3D(g, rect, style3D, sides);
				return;
			}
			Color c = borderColor.IsEmpty ? SystemColors.ControlDark : borderColor;
			using (Pen pen = new Pen(c))
			{
				if (style == UIElementBorderStyle.Dotted)
					pen.DashStyle = DashStyle.Dot;
				else if (style == UIElementBorderStyle.Dashed)
					pen.DashStyle = DashStyle.Dash;
				if (style == UIElementBorderStyle.Rounded1 && sides == Border3DSide.All)
				{
					using (GraphicsPath path = CreateRoundedRectPath(new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1), 3))
						g.DrawPath(pen, path);
					return;
				}
				int r = rect.Right - 1, b = rect.Bottom - 1;
				if ((sides & Border3DSide.Left) != 0) g.DrawLine(pen, rect.X, rect.Y, rect.X, b);
				if ((sides & Border3DSide.Top) != 0) g.DrawLine(pen, rect.X, rect.Y, r, rect.Y);
				if ((sides & Border3DSide.Right) != 0) g.DrawLine(pen, r, rect.Y, r, b);
				if ((sides & Border3DSide.Bottom) != 0) g.DrawLine(pen, rect.X, b, r, b);
			}
		}

		public static GraphicsPath CreateRoundedRectPath(Rectangle rect, int radius)
		{
			GraphicsPath path = new GraphicsPath();
			int d = Math.Max(1, Math.Min(radius * 2, Math.Min(rect.Width, rect.Height)));
			path.AddArc(rect.X, rect.Y, d, d, 180, 90);
			path.AddArc(rect.Right - d, rect.Y, d, d, 270, 90);
			path.AddArc(rect.Right - d, rect.Bottom - d, d, d, 0, 90);
			path.AddArc(rect.X, rect.Bottom - d, d, d, 90, 90);
			path.CloseFigure();
			return path;
		}

		/// <summary>The region inside a border of the style, rounding only the given corners.</summary>
		public static Region CreateBorderRegion(Rectangle rect, UIElementBorderStyle style, Corners corners)
		{
			if (corners == Corners.All || corners == Corners.None)
				return CreateBorderRegion(rect, corners == Corners.None ? UIElementBorderStyle.Solid : style);
			return new Region(rect);
		}

		/// <summary>The region inside a border of the style (rounded corners for the rounded style).</summary>
		public static Region CreateBorderRegion(Rectangle rect, UIElementBorderStyle style)
		{
			if (style == UIElementBorderStyle.Rounded1 || style == UIElementBorderStyle.Rounded4Thick)
			{
				using (GraphicsPath path = CreateRoundedRectPath(rect, 3))
					return new Region(path);
			}
			return new Region(rect);
		}

		/// <summary>The rectangle of an image of the size placed in <paramref name="rect"/> by the alignment.</summary>
		public static Rectangle AlignRect(Rectangle rect, Size size, HAlign hAlign, VAlign vAlign)
		{
			int x = AdjustHAlign(hAlign, rect, size.Width);
			int y = AdjustVAlign(vAlign, rect, size.Height);
			return new Rectangle(x, y, size.Width, size.Height);
		}

		/// <summary>The left of an item of the width aligned in the rectangle.</summary>
		public static int AdjustHAlign(HAlign hAlign, Rectangle rect, int width)
		{
			switch (hAlign)
			{
				case HAlign.Center: return rect.X + (rect.Width - width) / 2;
				case HAlign.Right: return rect.Right - width;
				default: return rect.X;
			}
		}

		/// <summary>Moves the rectangle horizontally to its alignment within the bounds.</summary>
		public static void AdjustHAlign(HAlign hAlign, ref Rectangle rect, Rectangle bounds)
		{
			rect.X = AdjustHAlign(hAlign, bounds, rect.Width);
		}

		/// <summary>Moves the rectangle vertically to its alignment within the bounds.</summary>
		public static void AdjustVAlign(VAlign vAlign, ref Rectangle rect, Rectangle bounds)
		{
			rect.Y = AdjustVAlign(vAlign, bounds, rect.Height);
		}

		public static void AdjustHAlign(HAlign hAlign, ref RectangleF rect, RectangleF bounds)
		{
			rect.X = hAlign == HAlign.Center ? bounds.X + (bounds.Width - rect.Width) / 2 : hAlign == HAlign.Right ? bounds.Right - rect.Width : bounds.X;
		}

		public static void AdjustVAlign(VAlign vAlign, ref RectangleF rect, RectangleF bounds)
		{
			rect.Y = vAlign == VAlign.Top ? bounds.Y : vAlign == VAlign.Bottom ? bounds.Bottom - rect.Height : bounds.Y + (bounds.Height - rect.Height) / 2;
		}

		/// <summary>The top of an item of the height aligned in the rectangle.</summary>
		public static int AdjustVAlign(VAlign vAlign, Rectangle rect, int height)
		{
			switch (vAlign)
			{
				case VAlign.Top: return rect.Y;
				case VAlign.Bottom: return rect.Bottom - height;
				default: return rect.Y + (rect.Height - height) / 2;
			}
		}

		/// <summary>Draws the image, with the transparent colour left out and disabled images greyed.</summary>
		public static void DrawImage(Graphics g, Image image, Rectangle rect, Color transparentColor, bool enabled)
		{
			if (image == null || rect.Width <= 0 || rect.Height <= 0)
				return;
			if (!enabled)
			{
				ControlPaint.DrawImageDisabled(g, image, rect.X, rect.Y, Color.Transparent);
				return;
			}
			if (transparentColor.IsEmpty || transparentColor == Color.Transparent)
			{
				g.DrawImage(image, rect);
				return;
			}
			using (System.Drawing.Imaging.ImageAttributes attributes = new System.Drawing.Imaging.ImageAttributes())
			{
				attributes.SetColorKey(transparentColor, transparentColor);
				g.DrawImage(image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
			}
		}

		/// <summary>Draws the source part of the image into the destination, at the alpha (0-255), clipped to the clip rectangle.</summary>
		public static void DrawImage(Graphics g, Image image, int alpha, Rectangle dest, Rectangle src, Rectangle clip)
		{
			DrawImage(g, image, alpha, dest, src, clip, null, false);
		}

		public static void DrawImage(Graphics g, Image image, int alpha, Rectangle dest, Rectangle src, Rectangle clip, System.Drawing.Imaging.ImageAttributes attributes)
		{
			DrawImage(g, image, alpha, dest, src, clip, attributes, false);
		}

		/// <summary>As above, with the attributes' colour remapping; a disabled image is drawn greyed.</summary>
		public static void DrawImage(Graphics g, Image image, int alpha, Rectangle dest, Rectangle src, Rectangle clip, System.Drawing.Imaging.ImageAttributes attributes, bool disabled)
		{
			if (image == null || alpha <= 0 || dest.Width <= 0 || dest.Height <= 0)
				return;
			System.Drawing.Imaging.ImageAttributes ia = attributes ?? new System.Drawing.Imaging.ImageAttributes();
			try
			{
				float a = Math.Min(255, alpha) / 255f;
				System.Drawing.Imaging.ColorMatrix matrix = disabled
					? new System.Drawing.Imaging.ColorMatrix(new float[][] {
						new float[] { 0.3f, 0.3f, 0.3f, 0, 0 }, new float[] { 0.59f, 0.59f, 0.59f, 0, 0 },
						new float[] { 0.11f, 0.11f, 0.11f, 0, 0 }, new float[] { 0, 0, 0, a, 0 }, new float[] { 0, 0, 0, 0, 1 } })
					: new System.Drawing.Imaging.ColorMatrix { Matrix33 = a };
				if (alpha < 255 || disabled)
					ia.SetColorMatrix(matrix);
				GraphicsState state = g.Save();
				g.SetClip(clip, CombineMode.Intersect);
				g.DrawImage(image, dest, src.X, src.Y, src.Width, src.Height, GraphicsUnit.Pixel, ia);
				g.Restore(state);
			}
			finally
			{
				if (attributes == null)
					ia.Dispose();
			}
		}

		/// <summary>The widths of the border style's lines on each side.</summary>
		public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle borderStyle)
		{
			int width;
			switch (borderStyle)
			{
				case UIElementBorderStyle.None: width = 0; break;
				case UIElementBorderStyle.Inset:
				case UIElementBorderStyle.Raised:
				case UIElementBorderStyle.TwoColor:
				case UIElementBorderStyle.Rounded4Thick: width = 2; break;
				default: width = 1; break;
			}
			return new UIElementBorderWidths(width, width, width, width);
		}

		public static void DrawImage(Graphics g, Image image, Rectangle rect)
		{
			DrawImage(g, image, rect, Color.Empty, true);
		}

		/// <summary>A soft glow: a radial gradient from the colour to transparent.</summary>
		public static void DrawGlowGradient(Graphics g, Rectangle rect, Color glowColor)
		{
			if (rect.Width <= 0 || rect.Height <= 0)
				return;
			using (GraphicsPath path = new GraphicsPath())
			{
				path.AddEllipse(rect);
				using (PathGradientBrush brush = new PathGradientBrush(path))
				{
					brush.CenterColor = glowColor;
					brush.SurroundColors = new Color[] { Color.FromArgb(0, glowColor) };
					g.FillPath(brush, path);
				}
			}
		}

		/// <summary>A linear glow across the rectangle, from the glow colour at the side the orientation starts
		/// from to the end colour; the percentages give how far the glow reaches and its alpha (0-100) at either end.</summary>
		public static void DrawGlowGradient(Rectangle rect, GlowOrientation orientation, Graphics g, Color glowColor, Color endColor,
			int extentPercent, int startAlphaPercent, int endAlphaPercent)
		{
			if (rect.Width <= 0 || rect.Height <= 0 || g == null)
				return;
			Rectangle glow = rect;
			LinearGradientMode mode = orientation == GlowOrientation.LeftToRight || orientation == GlowOrientation.RightToLeft
				? LinearGradientMode.Horizontal : LinearGradientMode.Vertical;
			int extent = Math.Max(1, (mode == LinearGradientMode.Vertical ? rect.Height : rect.Width) * Math.Max(1, Math.Min(100, extentPercent)) / 100);
			switch (orientation)
			{
				case GlowOrientation.TopToBottom: glow.Height = extent; break;
				case GlowOrientation.BottomToTop: glow.Y = rect.Bottom - extent; glow.Height = extent; break;
				case GlowOrientation.LeftToRight: glow.Width = extent; break;
				case GlowOrientation.RightToLeft: glow.X = rect.Right - extent; glow.Width = extent; break;
			}
			Color start = Color.FromArgb(255 * Math.Max(0, Math.Min(100, endAlphaPercent)) / 100, glowColor);
			Color end = endColor.IsEmpty || endColor.A == 0 ? Color.FromArgb(255 * Math.Max(0, Math.Min(100, startAlphaPercent)) / 100 / 4, glowColor) : endColor;
			bool fromFar = orientation == GlowOrientation.BottomToTop || orientation == GlowOrientation.RightToLeft;
			Rectangle brushRect = new Rectangle(glow.X, glow.Y, Math.Max(1, glow.Width), Math.Max(1, glow.Height));
			using (LinearGradientBrush brush = new LinearGradientBrush(brushRect, fromFar ? end : start, fromFar ? start : end, mode))
				g.FillRectangle(brush, glow);
		}

		/// <summary>The overlay of a toolbar button in its state: a white wash when hot, selected or pressed.</summary>
		public static void DrawWindowsVistaToolbarButtonOverlay(ref UIElementDrawParams drawParams, bool enabled, bool pressed, bool drawOverlay, bool selected, bool hotTracked)
		{
			if (!enabled || !drawOverlay || !(pressed || selected || hotTracked))
				return;
			DrawWindowsVistaToolbarButtonOverlay(drawParams.Graphics, drawParams.ElementDrawingRect, pressed);
		}

		/// <summary>The rounded border of a toolbar button in the element's border colour.</summary>
		public static void DrawWindowsVistaToolbarButtonBorders(ref UIElementDrawParams drawParams, Corners corners)
		{
			DrawWindowsVistaToolbarButtonBorders(drawParams.Graphics, drawParams.ElementDrawingRect, drawParams.AppearanceData.BorderColor);
		}

		/// <summary>The border of a ribbon button; drawn when the button is hot, pressed or down.</summary>
		public static void DrawScenicRibbonButtonBorders(ref UIElementDrawParams drawParams, UIElementButtonState state)
		{
			if (state == UIElementButtonState.Unpressed)
				return;
			DrawScenicRibbonButtonBorders(drawParams.Graphics, drawParams.ElementDrawingRect, drawParams.AppearanceData.BorderColor);
		}

		/// <summary>The light overlay of a hot or pressed toolbar button: a white wash over the upper half.</summary>
		public static void DrawWindowsVistaToolbarButtonOverlay(Graphics g, Rectangle rect, bool pressed)
		{
			if (rect.Width <= 0 || rect.Height <= 1)
				return;
			Rectangle upper = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height / 2);
			using (SolidBrush brush = new SolidBrush(Color.FromArgb(pressed ? 40 : 80, Color.White)))
				g.FillRectangle(brush, upper);
		}

		/// <summary>The rounded border of a hot or pressed toolbar button.</summary>
		public static void DrawWindowsVistaToolbarButtonBorders(Graphics g, Rectangle rect, Color borderColor)
		{
			if (rect.Width <= 1 || rect.Height <= 1)
				return;
			using (Pen pen = new Pen(borderColor.IsEmpty ? SystemColors.ControlDark : borderColor))
			using (GraphicsPath path = CreateRoundedRectPath(new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1), 2))
				g.DrawPath(pen, path);
		}

		/// <summary>The square border of a ribbon button.</summary>
		public static void DrawScenicRibbonButtonBorders(Graphics g, Rectangle rect, Color borderColor)
		{
			if (rect.Width <= 1 || rect.Height <= 1)
				return;
			using (Pen pen = new Pen(borderColor.IsEmpty ? SystemColors.ControlDark : borderColor))
				g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
		}

		/// <summary>Draws text in the rectangle with the appearance's alignment and trimming.</summary>
		public static void DrawString(Graphics g, string text, Font font, Brush brush, Rectangle rect, ref AppearanceData appearance, bool wrap)
		{
			if (string.IsNullOrEmpty(text) || rect.Width <= 0 || rect.Height <= 0)
				return;
			using (StringFormat format = CreateStringFormat(ref appearance, wrap))
				g.DrawString(text, font, brush, rect, format);
		}

		public static StringFormat CreateStringFormat(ref AppearanceData appearance, bool wrap)
		{
			StringFormat format = new StringFormat();
			format.Alignment = appearance.TextHAlign == HAlign.Center ? StringAlignment.Center : appearance.TextHAlign == HAlign.Right ? StringAlignment.Far : StringAlignment.Near;
			format.LineAlignment = appearance.TextVAlign == VAlign.Top ? StringAlignment.Near : appearance.TextVAlign == VAlign.Bottom ? StringAlignment.Far : StringAlignment.Center;
			if (!wrap)
				format.FormatFlags |= StringFormatFlags.NoWrap;
			switch (appearance.TextTrimming)
			{
				case TextTrimming.None: format.Trimming = StringTrimming.None; break;
				case TextTrimming.Character: format.Trimming = StringTrimming.Character; break;
				case TextTrimming.Word: format.Trimming = StringTrimming.Word; break;
				case TextTrimming.EllipsisWord: format.Trimming = StringTrimming.EllipsisWord; break;
				case TextTrimming.EllipsisPath: format.Trimming = StringTrimming.EllipsisPath; break;
				default: format.Trimming = StringTrimming.EllipsisCharacter; break;
			}
			return format;
		}
	}

	/// <summary>The widths of an element's border on each side.</summary>
	public struct UIElementBorderWidths
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;

		public UIElementBorderWidths(int left, int top, int right, int bottom)
		{
			this.Left = left;
			this.Top = top;
			this.Right = right;
			this.Bottom = bottom;
		}
	}

	/// <summary>Plays animated images (GIFs) in the elements that show them.</summary>
	public static class AnimatedImageManager
	{
		/// <summary>Starts animating the image, invalidating the element at each frame; images with one frame are left alone.</summary>
		public static void AnimateImage(Image image, UIElement element)
		{
			if (image == null || element == null || !ImageAnimator.CanAnimate(image))
				return;
			ImageAnimator.Animate(image, (s, e) =>
			{
				Control control = element.Control;
				if (control != null && !control.IsDisposed && control.IsHandleCreated)
					control.BeginInvoke((MethodInvoker)(() => { ImageAnimator.UpdateFrames(image); element.Invalidate(); }));
			});
		}
	}
}
