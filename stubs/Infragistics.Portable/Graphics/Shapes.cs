// Stand-in for the suite's portable platform (Infragistics.Portable.Graphics.Shapes): shapes with
// fill, stroke and stroke thickness. Each gives its outline as geometry, which the renderer
// draws and the visual-data export reads.
using System.Collections.Generic;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Graphics.Media;

namespace Infragistics.Portable.Graphics.Shapes
{
	public abstract class Shape : FrameworkElement
	{
		public Shape()
		{
			this.StrokeThickness = 1d;
		}

		public Brush Fill { get; set; }
		public Brush Stroke { get; set; }
		public double StrokeThickness { get; set; }

		/// <summary>
		/// The outline to draw, in canvas coordinates before the render transform; null draws
		/// nothing.
		/// </summary>
		public abstract Geometry GetGeometry();
	}

	public class Path : Shape
	{
		public Geometry Data { get; set; }

		public override Geometry GetGeometry()
		{
			return this.Data;
		}
	}

	public class Polygon : Shape
	{
		public Polygon()
		{
			this.Points = new PointCollection();
		}

		public PointCollection Points { get; set; }

		public override Geometry GetGeometry()
		{
			return PointsGeometry(this.Points, true);
		}

		internal static Geometry PointsGeometry(IList<Point> points, bool closed)
		{
			if (points == null || points.Count == 0)
			{
				return null;
			}
			PathFigure figure = new PathFigure { StartPoint = points[0], IsClosed = closed, IsFilled = closed };
			PolyLineSegment segment = new PolyLineSegment();
			for (int i = 1; i < points.Count; i++)
			{
				segment.Points.Add(points[i]);
			}
			figure.Segments.Add(segment);
			PathGeometry geometry = new PathGeometry();
			geometry.Figures.Add(figure);
			return geometry;
		}
	}

	public class Polyline : Shape
	{
		public Polyline()
		{
			this.Points = new PointCollection();
		}

		public PointCollection Points { get; set; }

		public override Geometry GetGeometry()
		{
			return Polygon.PointsGeometry(this.Points, false);
		}
	}

	public class Line : Shape
	{
		public double X1 { get; set; }
		public double Y1 { get; set; }
		public double X2 { get; set; }
		public double Y2 { get; set; }

		public override Geometry GetGeometry()
		{
			return Polygon.PointsGeometry(new[] { new Point(this.X1, this.Y1), new Point(this.X2, this.Y2) }, false);
		}
	}

	/// <summary>
	/// A rectangle at (CanvasLeft, CanvasTop) of Width by Height.
	/// </summary>
	public class Rectangle : Shape
	{
		public double Width { get; set; }
		public double Height { get; set; }

		public override Geometry GetGeometry()
		{
			double l = this.CanvasLeft, t = this.CanvasTop;
			return Polygon.PointsGeometry(new[] { new Point(l, t), new Point(l + this.Width, t), new Point(l + this.Width, t + this.Height), new Point(l, t + this.Height) }, true);
		}
	}
}
