// Stand-in for the suite's portable platform (Infragistics.RenderingContext): draws platform
// shapes and text on a GDI+ surface (fills and strokes with their brushes, render transforms,
// opacity, fonts) and measures text.
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using Infragistics.Portable;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Components.UI.Controls;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Graphics.Shapes;
using GdiGraphics = System.Drawing.Graphics;

namespace Infragistics
{
	public class RenderingContext : Infragistics.Portable.IRenderer
	{
		private readonly Func<GdiGraphics> _surface;
		private readonly Stack<GraphicsState> _saved = new Stack<GraphicsState>();
		private FontInfo _font = new FontInfo();

		/// <param name="container">The container the context belongs to.</param>
		/// <param name="surface">Gives the graphics to draw on (null while there is none).</param>
		public RenderingContext(Infragistics.Portable.ComponentContainer container, Func<GdiGraphics> surface)
		{
			this.Container = container;
			_surface = surface;
		}

		public Infragistics.Portable.ComponentContainer Container { get; private set; }

		/// <summary>
		/// Called when what is drawn on this context is stale.
		/// </summary>
		public Action EnsureDirty { get; set; }

		/// <summary>
		/// False while there is no surface to draw on.
		/// </summary>
		public bool ShouldRender
		{
			get { return _surface() != null; }
		}

		private GdiGraphics Graphics
		{
			get
			{
				GdiGraphics g = _surface();
				if (g != null)
				{
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				}
				return g;
			}
		}

		public void Save()
		{
			GdiGraphics g = this.Graphics;
			if (g != null) _saved.Push(g.Save());
		}

		public void Restore()
		{
			GdiGraphics g = this.Graphics;
			if (g != null && _saved.Count > 0) g.Restore(_saved.Pop());
		}

		public void Scale(double x, double y)
		{
			GdiGraphics g = this.Graphics;
			if (g != null) g.ScaleTransform((float)x, (float)y);
		}

		public void Translate(double x, double y)
		{
			GdiGraphics g = this.Graphics;
			if (g != null) g.TranslateTransform((float)x, (float)y);
		}

		/// <summary>
		/// Clears the area to transparent.
		/// </summary>
		public void ClearRectangle(double left, double top, double width, double height)
		{
			GdiGraphics g = this.Graphics;
			if (g == null) return;
			GraphicsState state = g.Save();
			g.SetClip(new System.Drawing.RectangleF((float)left, (float)top, (float)width, (float)height));
			g.Clear(System.Drawing.Color.Transparent);
			g.Restore(state);
		}

		/// <summary>
		/// Draws an image (e.g. another layer's surface) with its top-left corner at (left, top).
		/// </summary>
		public void DrawImage(System.Drawing.Image image, double left, double top)
		{
			GdiGraphics g = this.Graphics;
			if (g != null && image != null)
			{
				g.DrawImage(image, (float)left, (float)top, image.Width, image.Height);
			}
		}

		/// <summary>
		/// Gives the shape what the style sets.
		/// </summary>
		public void ApplyStyle(Shape shape, Style style)
		{
			if (shape == null || style == null) return;
			if (style.Fill != null) shape.Fill = style.Fill;
			if (style.Stroke != null) shape.Stroke = style.Stroke;
			if (!double.IsNaN(style.StrokeThickness)) shape.StrokeThickness = style.StrokeThickness;
			if (!double.IsNaN(style.Opacity)) shape.Opacity = style.Opacity;
		}

		/// <summary>
		/// What the context draws on (this context; data templates draw through it).
		/// </summary>
		public object GetUnderlyingContext()
		{
			return this;
		}

		/// <summary>
		/// Draws an element's content with its template at the element's canvas position.
		/// </summary>
		public void RenderContentControl(Infragistics.Portable.Components.Data.DataTemplateRenderInfo renderInfo, FrameworkElement element)
		{
			if (renderInfo == null || element == null || element.Visibility != Visibility.Visible)
			{
				return;
			}
			Infragistics.Portable.Components.Data.DataTemplate template = element.ContentTemplate;
			if (template == null || template.Render == null)
			{
				return;
			}
			renderInfo.Data = element.Content;
			renderInfo.XPosition = element.CanvasLeft;
			renderInfo.YPosition = element.CanvasTop;
			template.Render(renderInfo);
		}

		public void SetFontInfo(FontInfo font)
		{
			_font = font ?? new FontInfo();
		}

		public FontInfo FontInfo
		{
			get { return _font; }
		}

		public void RenderPath(Path path)
		{
			this.RenderShape(path);
		}

		public void RenderPolygon(Polygon polygon)
		{
			this.RenderShape(polygon);
		}

		public void RenderPolyline(Polyline polyline)
		{
			this.RenderShape(polyline);
		}

		public void RenderLine(Line line)
		{
			this.RenderShape(line);
		}

		public void RenderRectangle(Rectangle rectangle)
		{
			this.RenderShape(rectangle);
		}

		/// <summary>
		/// Fills the shape's figures (non-zero or even-odd as its geometry says) with its fill and
		/// outlines them with its stroke, after its render transform.
		/// </summary>
		public void RenderShape(Shape shape)
		{
			GdiGraphics g = this.Graphics;
			if (g == null || shape == null || shape.Visibility != Visibility.Visible || shape.Opacity <= 0)
			{
				return;
			}
			Geometry geometry = shape.GetGeometry();
			if (geometry == null)
			{
				return;
			}
			PathGeometry pathGeometry = geometry as PathGeometry;
			using (GraphicsPath gp = new GraphicsPath(pathGeometry != null && pathGeometry.FillRule == FillRule.EvenOdd ? FillMode.Alternate : FillMode.Winding))
			{
				bool anyClosed = false;
				foreach (KeyValuePair<List<Point>, bool> figure in geometry.Flatten())
				{
					List<Point> points = figure.Key;
					if (points.Count < 2)
					{
						continue;
					}
					System.Drawing.PointF[] pts = new System.Drawing.PointF[points.Count];
					for (int i = 0; i < points.Count; i++)
					{
						Point p = shape.RenderTransform != null ? shape.RenderTransform.TransformPoint(points[i]) : points[i];
						pts[i] = new System.Drawing.PointF((float)p.X, (float)p.Y);
					}
					gp.StartFigure();
					gp.AddLines(pts);
					if (figure.Value)
					{
						gp.CloseFigure();
					}
					anyClosed |= figure.Value || pts.Length > 2;
				}
				if (gp.PointCount == 0)
				{
					return;
				}
				if (shape.Fill != null && anyClosed)
				{
					using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(ToGdiColor(shape.Fill, shape.Opacity)))
					{
						g.FillPath(brush, gp);
					}
				}
				if (shape.Stroke != null && shape.StrokeThickness > 0)
				{
					using (System.Drawing.Pen pen = new System.Drawing.Pen(ToGdiColor(shape.Stroke, shape.Opacity), (float)shape.StrokeThickness))
					{
						pen.LineJoin = LineJoin.Round;
						g.DrawPath(pen, gp);
					}
				}
			}
		}

		/// <summary>
		/// Draws the text with its top-left corner at (CanvasLeft, CanvasTop), in its own font or
		/// the context's font, with its fill (black when it has none).
		/// </summary>
		public void RenderTextBlock(TextBlock text)
		{
			GdiGraphics g = this.Graphics;
			if (g == null || text == null || string.IsNullOrEmpty(text.Text) || text.Visibility != Visibility.Visible)
			{
				return;
			}
			using (System.Drawing.Font font = (text.FontInfo ?? _font).ToGdiFont())
			using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(text.Fill != null ? ToGdiColor(text.Fill, text.Opacity) : System.Drawing.Color.Black))
			{
				g.DrawString(text.Text, font, brush, (float)text.CanvasLeft, (float)text.CanvasTop, System.Drawing.StringFormat.GenericTypographic);
			}
		}

		public double MeasureTextWidth(string text)
		{
			return MeasureText(text, _font).Width;
		}

		public double MeasureTextBlockWidth(TextBlock text)
		{
			return MeasureText(text.Text, text.FontInfo ?? _font).Width;
		}

		/// <summary>
		/// The width of the text and the font's line height, in pixels.
		/// </summary>
		public static Size MeasureText(string text, FontInfo fontInfo)
		{
			using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(1, 1))
			using (GdiGraphics g = GdiGraphics.FromImage(bmp))
			using (System.Drawing.Font font = (fontInfo ?? new FontInfo()).ToGdiFont())
			{
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				double width = string.IsNullOrEmpty(text) ? 0 : g.MeasureString(text, font, new System.Drawing.PointF(0, 0), System.Drawing.StringFormat.GenericTypographic).Width;
				return new Size(width, font.GetHeight(96f));
			}
		}

		internal static System.Drawing.Color ToGdiColor(Brush brush, double opacity)
		{
			Infragistics.Portable.Graphics.Color c = brush.Color;
			int a = (int)Math.Round(c.A * Math.Max(0, Math.Min(1, opacity)));
			return System.Drawing.Color.FromArgb(a, c.R, c.G, c.B);
		}
	}
}
