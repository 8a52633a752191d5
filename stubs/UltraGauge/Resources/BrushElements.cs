// Plain stand-in for the UltraGauge object model's brushes (Infragistics.UltraGauge.Resources brush
// elements, strokes and colour stops): each brush element makes the GDI+ brush it describes.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraGauge.Resources
{
	public enum Gradient
	{
		None,
		Horizontal,
		Vertical,
		ForwardDiagonal,
		BackwardDiagonal,
	}

	/// <summary>The texture patterns of a texture brush.</summary>
	public enum Texture
	{
		Canvas,
		Granite,
		Leather,
		Noise,
	}

	public abstract class BrushElement
	{
		/// <summary>The GDI+ brush that fills the bounds.</summary>
		public abstract Brush GetBrush(RectangleF bounds);
	}

	public class SolidFillBrushElement : BrushElement
	{
		public SolidFillBrushElement()
		{
		}

		public SolidFillBrushElement(Color color)
		{
			this.Color = color;
		}

		public Color Color { get; set; }

		public override Brush GetBrush(RectangleF bounds)
		{
			return new SolidBrush(this.Color);
		}
	}

	public class SimpleGradientBrushElement : BrushElement
	{
		public Color StartColor { get; set; }

		public Color EndColor { get; set; }

		public Gradient GradientStyle { get; set; } = Gradient.Vertical;

		public override Brush GetBrush(RectangleF bounds)
		{
			if (this.GradientStyle == Gradient.None || bounds.Width <= 0 || bounds.Height <= 0)
				return new SolidBrush(this.StartColor);
			LinearGradientMode mode =
				this.GradientStyle == Gradient.Horizontal ? LinearGradientMode.Horizontal :
				this.GradientStyle == Gradient.Vertical ? LinearGradientMode.Vertical :
				this.GradientStyle == Gradient.ForwardDiagonal ? LinearGradientMode.ForwardDiagonal : LinearGradientMode.BackwardDiagonal;
			return new LinearGradientBrush(bounds, this.StartColor, this.EndColor, mode);
		}
	}

	public class RadialGradientBrushElement : BrushElement
	{
		public Color CenterColor { get; set; }

		public Color SurroundColor { get; set; }

		/// <summary>How far (0 to 1, across and down) the centre colour spreads before blending.</summary>
		public PointF FocusScales { get; set; }

		public override Brush GetBrush(RectangleF bounds)
		{
			if (bounds.Width <= 0 || bounds.Height <= 0)
				return new SolidBrush(this.CenterColor);
			GraphicsPath path = new GraphicsPath();
			path.AddEllipse(bounds);
			PathGradientBrush brush = new PathGradientBrush(path);
			brush.CenterColor = this.CenterColor;
			brush.SurroundColors = new[] { this.SurroundColor };
			brush.FocusScales = this.FocusScales;
			return brush;
		}
	}

	public class MultiStopLinearGradientBrushElement : BrushElement
	{
		public double Angle { get; set; } = 90;

		public ColorStopCollection ColorStops { get; } = new ColorStopCollection();

		public override Brush GetBrush(RectangleF bounds)
		{
			if (bounds.Width <= 0 || bounds.Height <= 0 || this.ColorStops.Count == 0)
				return new SolidBrush(this.ColorStops.Count == 0 ? Color.Empty : this.ColorStops[0].Color);
			LinearGradientBrush brush = new LinearGradientBrush(bounds, Color.Black, Color.White, (float)this.Angle);
			brush.InterpolationColors = this.ColorStops.GetBlend();
			return brush;
		}
	}

	public class MultiStopRadialGradientBrushElement : BrushElement
	{
		public ColorStopCollection ColorStops { get; } = new ColorStopCollection();

		/// <summary>How far (0 to 1, across and down) the centre colour spreads before blending.</summary>
		public PointF FocusScales { get; set; }

		public override Brush GetBrush(RectangleF bounds)
		{
			if (bounds.Width <= 0 || bounds.Height <= 0 || this.ColorStops.Count == 0)
				return new SolidBrush(this.ColorStops.Count == 0 ? Color.Empty : this.ColorStops[0].Color);
			GraphicsPath path = new GraphicsPath();
			path.AddEllipse(bounds);
			PathGradientBrush brush = new PathGradientBrush(path);
			brush.InterpolationColors = this.ColorStops.GetBlend();
			brush.FocusScales = this.FocusScales;
			return brush;
		}
	}

	public class HatchBrushElement : BrushElement
	{
		public Color ForeColor { get; set; } = Color.Black;

		public Color BackColor { get; set; } = Color.White;

		public HatchStyle HatchStyle { get; set; }

		public override Brush GetBrush(RectangleF bounds)
		{
			return new HatchBrush(this.HatchStyle, this.ForeColor, this.BackColor);
		}
	}

	/// <summary>A texture: its pattern drawn in shades from StartColor to EndColor.</summary>
	public class TextureBrushElement : BrushElement
	{
		public Color StartColor { get; set; } = Color.Black;

		public Color EndColor { get; set; } = Color.White;

		public Texture Texture { get; set; }

		public override Brush GetBrush(RectangleF bounds)
		{
			// The stand-in has no texture images: the pattern is a hatch of the two colours.
			HatchStyle style = this.Texture == Texture.Canvas ? HatchStyle.SmallGrid : this.Texture == Texture.Granite ? HatchStyle.SmallConfetti : this.Texture == Texture.Leather ? HatchStyle.Divot : HatchStyle.Percent20;
			return new HatchBrush(style, this.StartColor, this.EndColor);
		}
	}

	public class ImageBrushElement : BrushElement
	{
		public Image Image { get; set; }

		public override Brush GetBrush(RectangleF bounds)
		{
			return this.Image == null ? (Brush)new SolidBrush(Color.Empty) : new TextureBrush(this.Image);
		}
	}

	/// <summary>Several brushes painted over each other; GetBrush gives the topmost.</summary>
	public class BrushElementGroup : BrushElement
	{
		public Collection<BrushElement> BrushElements { get; } = new Collection<BrushElement>();

		public override Brush GetBrush(RectangleF bounds)
		{
			return this.BrushElements.Count == 0 ? new SolidBrush(Color.Empty) : this.BrushElements[this.BrushElements.Count - 1].GetBrush(bounds);
		}
	}

	/// <summary>The outline of an element.</summary>
	public class StrokeElement
	{
		public BrushElement BrushElement { get; set; }

		/// <summary>Sets the outline to one solid colour.</summary>
		public Color Color
		{
			get { SolidFillBrushElement solid = this.BrushElement as SolidFillBrushElement; return solid == null ? Color.Empty : solid.Color; }
			set { this.BrushElement = new SolidFillBrushElement(value); }
		}

		public double Thickness { get; set; } = 1;
	}

	/// <summary>A colour at a position (0 to 1) of a multi-stop gradient.</summary>
	public class ColorStop
	{
		public ColorStop()
		{
		}

		public ColorStop(Color color, float stop)
		{
			this.Color = color;
			this.Stop = stop;
		}

		public Color Color { get; set; }

		public float Stop { get; set; }
	}

	public class ColorStopCollection : Collection<ColorStop>
	{
		/// <summary>Orders the stops by position.</summary>
		public void Sort()
		{
			List<ColorStop> stops = new List<ColorStop>(this);
			stops.Sort((a, b) => a.Stop.CompareTo(b.Stop));
			this.Items.Clear();
			foreach (ColorStop stop in stops)
				this.Items.Add(stop);
		}

		/// <summary>
		/// Makes the stops a valid blend: positions clamped to 0..1, sorted, and the first and last
		/// stops moved to 0 and 1.
		/// </summary>
		public void Fix()
		{
			foreach (ColorStop stop in this)
				stop.Stop = Math.Max(0f, Math.Min(1f, stop.Stop));
			this.Sort();
			if (this.Count > 0)
			{
				this[0].Stop = 0f;
				if (this.Count > 1)
					this[this.Count - 1].Stop = 1f;
			}
		}

		public Color[] GetColorArray()
		{
			Color[] colors = new Color[this.Count];
			for (int i = 0; i < this.Count; i++)
				colors[i] = this[i].Color;
			return colors;
		}

		public float[] GetStopArray()
		{
			float[] stops = new float[this.Count];
			for (int i = 0; i < this.Count; i++)
				stops[i] = this[i].Stop;
			return stops;
		}

		/// <summary>The stops as a table of Color and Stop columns, one row per stop in order.</summary>
		public DataTable GetTable()
		{
			DataTable table = new DataTable("ColorStops");
			table.Columns.Add("Color", typeof(Color));
			table.Columns.Add("Stop", typeof(float));
			foreach (ColorStop stop in this)
				table.Rows.Add(stop.Color, stop.Stop);
			return table;
		}

		internal ColorBlend GetBlend()
		{
			ColorStopCollection fixedStops = new ColorStopCollection();
			foreach (ColorStop stop in this)
				fixedStops.Add(new ColorStop(stop.Color, stop.Stop));
			if (fixedStops.Count == 1)
				fixedStops.Add(new ColorStop(fixedStops[0].Color, 1f));
			fixedStops.Fix();
			ColorBlend blend = new ColorBlend(fixedStops.Count);
			blend.Colors = fixedStops.GetColorArray();
			blend.Positions = fixedStops.GetStopArray();
			return blend;
		}
	}
}
