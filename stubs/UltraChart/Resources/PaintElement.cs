// Plain stand-in for the UltraChart object model's paint elements
// (Infragistics.UltraChart.Resources.Appearance): the fill/stroke descriptions of chart items.
using System.Collections;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>How a chart item is filled and stroked.</summary>
	public class PaintElement
	{
		public PaintElement()
		{
		}

		public PaintElement( Color fill )
		{
			this.Fill = fill;
		}

		public Color Fill { get; set; } = Color.Empty;

		public Color Stroke { get; set; } = Color.Black;

		public int StrokeWidth { get; set; } = 1;

		public byte FillOpacity { get; set; } = 255;

		public Color FillStopColor { get; set; } = Color.Empty;

		public byte FillStopOpacity { get; set; } = 255;

		public GradientStyle FillGradientStyle { get; set; }

		public PaintElementType ElementType { get; set; } = PaintElementType.Solid;

		/// <summary>A brush that fills the rectangle as this element describes.</summary>
		public static Brush GetBrush( PaintElement pe, Rectangle rect )
		{
			if ( pe == null || pe.Fill.IsEmpty || pe.ElementType == PaintElementType.None )
				return new SolidBrush( Color.Transparent );
			Color fill = Color.FromArgb( pe.FillOpacity, pe.Fill );
			if ( pe.ElementType == PaintElementType.Gradient && pe.FillGradientStyle != GradientStyle.None && rect.Width > 0 && rect.Height > 0 )
			{
				Color stop = Color.FromArgb( pe.FillStopOpacity, pe.FillStopColor );
				System.Drawing.Drawing2D.LinearGradientMode mode =
					pe.FillGradientStyle == GradientStyle.Horizontal ? System.Drawing.Drawing2D.LinearGradientMode.Horizontal :
					pe.FillGradientStyle == GradientStyle.Vertical ? System.Drawing.Drawing2D.LinearGradientMode.Vertical :
					pe.FillGradientStyle == GradientStyle.DiagonalLeft ? System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal :
					System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
				return new System.Drawing.Drawing2D.LinearGradientBrush( rect, fill, stop, mode );
			}
			return new SolidBrush( fill );
		}

		public PaintElement Clone()
		{
			return (PaintElement)this.MemberwiseClone();
		}
	}

	/// <summary>The paint elements of a series or layer.</summary>
	public class PaintElementCollection : CollectionBase
	{
		public PaintElementCollection( IChartComponent component )
		{
			this.Component = component;
		}

		public IChartComponent Component { get; set; }

		public PaintElement this[ int index ]
		{
			get { return (PaintElement)this.List[ index ]; }
		}

		public int Add( PaintElement pe )
		{
			return this.List.Add( pe );
		}

		public void AddRange( PaintElement[] pes )
		{
			foreach ( PaintElement pe in pes )
				this.List.Add( pe );
		}

		public void Remove( PaintElement pe )
		{
			this.List.Remove( pe );
		}

		/// <summary>A copy holding copies of the elements.</summary>
		public PaintElementCollection Clone()
		{
			PaintElementCollection clone = new PaintElementCollection( this.Component );
			foreach ( PaintElement pe in this.List )
				clone.Add( pe.Clone() );
			return clone;
		}

		public PaintElement[] ToArray()
		{
			PaintElement[] array = new PaintElement[ this.Count ];
			this.InnerList.CopyTo( array );
			return array;
		}
	}
}
