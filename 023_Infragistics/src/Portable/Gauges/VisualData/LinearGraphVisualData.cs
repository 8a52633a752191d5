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
	public abstract class LinearGraphVisualData
	{
		#region PROPERTIES
			/// <summary>
			/// <see cref="PrimitiveVisualData"/> of the elements scale
			/// </summary>
			public PrimitiveVisualData ScalePath { get; set; }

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
			/// <see cref="LinearScaleVisualData"/> of the gauges scale
			/// </summary>
			public LinearScaleVisualData Scale { get; set; }

			/// <summary>
			/// <see cref="LinearGraphScaleLabelVisualDataList"/> of the gauges scale labels
			/// </summary>
			public LinearGraphScaleLabelVisualDataList ScaleLabels { get; set; }

			/// <summary>
			/// <see cref="LinearGraphScaleTickmarkVisualDataList"/> of the gauges scales tickmarks
			/// </summary>
			public LinearGraphScaleTickmarkVisualDataList ScaleTickmarks { get; set; }

			/// <summary>
			/// <see cref="LinearGraphRangeVisualDataList"/> of the gauges scales ranges
			/// </summary>
			public LinearGraphRangeVisualDataList Ranges { get; set; }

			/// <summary>
			/// <see cref="LinearGraphToolTipVisualData"/> of the gauges scales custom tooltip
			/// </summary>
			public LinearGraphToolTipVisualData ToolTip { get; set; }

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

		#region CONSTRUCTORS
			/// <summary> 
			/// Default constructor
			/// </summary>
			protected LinearGraphVisualData() { }
		#endregion //CONSTRUCTORS

		#region METHODS
			/// <summary>
			/// Scale all the children paths to the <see cref="Viewport"/> size.
			/// </summary>
			public virtual void ScaleByViewport()
			{
				// Viewport must be set before this runs. Null paths are skipped, and ToolTip is
				// never rescaled here.
				if (this.ScalePath != null)
					this.ScalePath.ScaleByViewport(this.Viewport);

				if (this.BackingPath != null)
					this.BackingPath.ScaleByViewport(this.Viewport);

				if (this.UnderlayPath != null)
					this.UnderlayPath.ScaleByViewport(this.Viewport);

				if (this.OverlayPath != null)
					this.OverlayPath.ScaleByViewport(this.Viewport);

				// Labels get no per-item null check, unlike tickmarks and ranges below. Each
				// label's position and size are replaced by their scaled values, so a second call
				// scales them again.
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
						// A tickmark without a path is skipped here.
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
			/// Serializes the <see cref="LinearGraphVisualData"/> to the JSON string.
			/// </summary>
			/// <returns>The building <see cref="string"/>.</returns>
			public virtual string Serialize()
			{
				// Writes an object literal with unquoted keys and single-quoted strings, not
				// strict JSON. Null members are left out, but an empty list still writes an empty
				// array.
				var sb = new StringBuilder();
				// Turns false once the first member is written. Every later member gets a leading
				// comma, so no stray comma appears.
				bool first = true;

				sb.AppendLine("{");

				if (this.ScalePath != null)
				{
					if (first) first = false;
					else sb.Append(", ");

					sb.Append("scalePath: ");

					sb.AppendLine(this.ScalePath.Serialize());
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
					// Items are separated by commas, and each item is followed by a line break.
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

				if (this.ToolTip != null)
				{
					if (first) first = false;
					else sb.Append(", ");

					sb.Append("toolTip: ");
					sb.Append(this.ToolTip.Serialize());
				}

				// Viewport is always written, so the object is never empty and viewport is always
				// its last member.
				if (first) first = false;
				else sb.Append(", ");

				sb.Append("viewport: {");
				sb.Append("left: " + this.Viewport.Left.ToString(CultureInfo.InvariantCulture) + ", top: " + this.Viewport.Top.ToString(CultureInfo.InvariantCulture) + ", width: " + this.Viewport.Width.ToString(CultureInfo.InvariantCulture) + ", height: " + this.Viewport.Height.ToString(CultureInfo.InvariantCulture));
				sb.AppendLine("}");

				// Append, not AppendLine. LinearGaugeVisualData cuts off the last character to add
				// members, so the text must end with this brace.
				sb.Append("}");
				return sb.ToString();
			}
		#endregion //METHODS
	}
}
