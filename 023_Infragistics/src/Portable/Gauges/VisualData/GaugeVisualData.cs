using System.Globalization;
using System.Linq;
using System.Text;
using Infragistics.Portable.Runtime;
using Infragistics.Portable.VisualData;

namespace Infragistics.Portable.Gauges.VisualData
{
	/// <summary>
	/// Base class for serializing gauge elements
	/// </summary>
	[DontObfuscate]
	public class GaugeVisualData
	{
		#region PROPERTIES
			/// <summary>
			/// <see cref="PrimitiveVisualData"/> of the elements scale
			/// </summary>
			public PrimitiveVisualData ScalePath { get; set; }

			/// <summary>
			/// <see cref="PrimitiveVisualData"/> of the needle
			/// </summary>
			public PrimitiveVisualData NeedlePath { get; set; }

			/// <summary>
			/// <see cref="PrimitiveVisualData"/> of the scales backing
			/// </summary>
			/// <remarks>The backing may not exist, in such case property will have null or empty value.</remarks>
			public PrimitiveVisualData BackingPath { get; set; }

			/// <summary>
			/// <see cref="PrimitiveVisualData"/> of the scale under layer
			/// </summary>
			/// <remarks>If direct underlay painting was initiated this property will contain null</remarks>
			public PrimitiveVisualData UnderlayPath { get; set; }

			/// <summary>
			/// <see cref="PrimitiveVisualData"/> of the scale over layer
			/// </summary>
			/// <remarks>If direct overlay painting was initiated this property will contain null</remarks>
			public PrimitiveVisualData OverlayPath { get; set; }

			/// <summary>
			/// <see cref="ScaleVisualData"/> of the gauges scale
			/// </summary>
			public ScaleVisualData Scale { get; set; }

			/// <summary>
			/// <see cref="ScaleLabelVisualDataList"/> of the gauges scale labels
			/// </summary>
			public ScaleLabelVisualDataList ScaleLabels { get; set; }

			/// <summary>
			/// <see cref="ScaleTickmarkVisualDataList"/> of the gauges scales tickmarks
			/// </summary>
			public ScaleTickmarkVisualDataList ScaleTickmarks { get; set; }

			/// <summary>
			/// <see cref="NeedleVisualData"/> of the gauges scale 
			/// </summary>
			public NeedleVisualData Needle { get; set; }

			/// <summary>
			/// <see cref="RangeVisualDataList"/> of the gauges scales ranges
			/// </summary>
			public RangeVisualDataList Ranges { get; set; }

			/// <summary>
			/// Name of the gauge element this element serializes
			/// </summary>
			public string Name { get; set; } 
		#endregion //PROPERTIES

		#region PROTECTED PROPERTIES
			/// <summary>
			/// Size of the gauge element this element serializes
			/// </summary>
			public RectData Viewport { get; set; } 
		#endregion //PROTECTED PROPERTIES

		#region METHODS
			/// <summary>
			/// Scale all the children paths to the <see cref="Viewport"/> size.
			/// </summary>
			public void ScaleByViewport()
			{
				// Rescales every present path against Viewport, including the needle path, so
				// Viewport must be set first. Needle holds only an angle and is not rescaled.
				if (this.ScalePath != null)
					this.ScalePath.ScaleByViewport(this.Viewport);

				if (this.NeedlePath != null)
					this.NeedlePath.ScaleByViewport(this.Viewport);

				if (this.BackingPath != null)
					this.BackingPath.ScaleByViewport(this.Viewport);

				if (this.UnderlayPath != null)
					this.UnderlayPath.ScaleByViewport(this.Viewport);

				if (this.OverlayPath != null)
					this.OverlayPath.ScaleByViewport(this.Viewport);

				// Labels get no per-item null check. Each label's position and size are replaced,
				// so a second call scales them again.
				if (this.ScaleLabels != null)
				{
					foreach (var item in this.ScaleLabels)
					{
						item.ScaleByViewport(this.Viewport);
					}
				}

				if (this.ScaleTickmarks != null)
				{
					foreach (var item in this.ScaleTickmarks)
					{
						// Tickmarks and ranges that have no path are skipped.
						if (item.TickPath != null)
							item.TickPath.ScaleByViewport(this.Viewport);
					}
				}

				if (this.Ranges != null)
				{
					foreach (var item in this.Ranges)
					{
						if (item.RangePath != null)
							item.RangePath.ScaleByViewport(this.Viewport);
					}
				}
			}

			/// <summary>
			/// Serializes the <see cref="GaugeVisualData"/> to the JSON string.
			/// </summary>
			/// <returns>The building <see cref="string"/>.</returns>
			public string Serialize()
			{
				// Same layout as LinearGraphVisualData.Serialize, plus needlePath and needle
				// members and without a tooltip. Keys are unquoted and strings are single-quoted.
				// A null list is left out, while an empty one writes [].
				var sb = new StringBuilder();
				// Turns false once the first member is written. Later members get a leading comma.
				bool first = true;

				sb.AppendLine("{");

				if (this.ScalePath != null)
				{
					if (first) first = false;
					else sb.Append(", ");

					sb.Append("scalePath: ");

					sb.AppendLine(this.ScalePath.Serialize());
				}

				if (this.NeedlePath != null)
				{
					if (first) first = false;
					else sb.Append(", ");

					sb.Append("needlePath: ");

					sb.AppendLine(this.NeedlePath.Serialize());
				}

				if (this.BackingPath != null)
				{
					if (first) first = false;
					else sb.Append(", ");

					sb.Append("backingPath: ");

					sb.AppendLine(this.BackingPath.Serialize());
				}

				if (this.UnderlayPath != null)
				{
					if (first) first = false;
					else sb.Append(", ");

					sb.Append("underlayPath: ");

					sb.AppendLine(this.UnderlayPath.Serialize());
				}

				if (this.OverlayPath != null)
				{
					if (first) first = false;
					else sb.Append(", ");

					sb.Append("overlayPath: ");

					sb.AppendLine(this.OverlayPath.Serialize());
				}

				if (this.ScaleLabels != null)
				{
					if (first) first = false;
					else sb.Append(", ");

					bool labelFirst = true;
					sb.Append("scaleLabels: [");
					foreach (var item in this.ScaleLabels)
					{
						if (labelFirst) labelFirst = false;
						else sb.Append(", ");

						sb.AppendLine(item.Serialize());
					}
					sb.AppendLine("]");
				}

				if (this.ScaleTickmarks != null)
				{
					if (first) first = false;
					else sb.Append(", ");

					bool tickFirst = true;
					sb.Append("scaleTickmarks: [");
					foreach (var item in this.ScaleTickmarks)
					{
						if (tickFirst) tickFirst = false;
						else sb.Append(", ");

						sb.AppendLine(item.Serialize());
					}
					sb.AppendLine("]");
				}

				// The needle serializes only its angle.
				if (this.Needle != null)
				{
					if (first) first = false;
					else sb.Append(", ");

					sb.Append("needle: ");
					sb.AppendLine(this.Needle.Serialize());
				}

				if (this.Ranges != null)
				{
					if (first) first = false;
					else sb.Append(", ");

					bool rangesFirst = true;
					sb.Append("ranges: [");
					foreach (var item in this.Ranges)
					{
						if (rangesFirst) rangesFirst = false;
						else sb.Append(", ");

						sb.AppendLine(item.Serialize());
					}
					sb.AppendLine("]");
				}

				if (this.Name != null)
				{
					if (first) first = false;
					else sb.Append(", ");

					sb.Append("name: '");
					sb.Append(this.Name);
					sb.AppendLine("'");
				}

				// Viewport is always written, so the object always has at least one member and
				// viewport comes last.
				if (first) first = false;
				else sb.Append(", ");

				sb.Append("viewport: {");
				sb.Append("left: " + this.Viewport.Left.ToString(CultureInfo.InvariantCulture) + ", top: " + this.Viewport.Top.ToString(CultureInfo.InvariantCulture) + ", width: " + this.Viewport.Width.ToString(CultureInfo.InvariantCulture) + ", height: " + this.Viewport.Height.ToString(CultureInfo.InvariantCulture));
				sb.AppendLine("}");

				// Unlike LinearGraphVisualData, the closing brace here is followed by a line
				// break.
				sb.AppendLine("}");
				return sb.ToString();
			}
		#endregion //METHODS
	}

}
