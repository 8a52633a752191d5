// Plain stand-in for the UltraChart object model's paint elements
// (Infragistics.UltraChart.Resources.Appearance): the fill/stroke descriptions of chart items.
using System.Collections;
using System.Drawing;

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
	}
}
