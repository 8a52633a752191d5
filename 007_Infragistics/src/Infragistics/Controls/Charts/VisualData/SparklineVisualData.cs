using System.Collections.Generic;
using Infragistics.Portable.VisualData;

namespace Infragistics.Controls.Charts.VisualData
{
	/// <summary>
	/// What an axis drew: its line and its two labels.
	/// </summary>
	internal class SparklineAxisVisualData
	{
		public LineVisualData AxisLine { get; set; }
		public LabelAppearanceData MinLabel { get; set; }
		public LabelAppearanceData MaxLabel { get; set; }
	}

	/// <summary>
	/// What a sparkline drew: the plot area, the shapes of its values, and both axes.
	/// </summary>
	internal class SparklineVisualData
	{
		public SparklineVisualData()
		{
			this.Shapes = new List<PrimitiveVisualData>();
		}

		public RectData Viewport { get; set; }
		public List<PrimitiveVisualData> Shapes { get; private set; }
		public SparklineAxisVisualData HorizontalAxis { get; set; }
		public SparklineAxisVisualData VerticalAxis { get; set; }
	}
}
