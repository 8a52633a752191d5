using System;
using System.Collections.Generic;
using System.Globalization;
using Infragistics.Portable.Runtime;
using Infragistics.Portable.VisualData;

namespace Infragistics.Portable.Gauges.VisualData
{
	#region ScaleLabelVisualDataList

	/// <summary>
	/// List of <see cref="ScaleLabelVisualData"/>
	/// </summary>
	[DontObfuscate]
	public class ScaleLabelVisualDataList : List<ScaleLabelVisualData>
	{

	}

	#endregion ScaleLabelVisualDataList

	#region ScaleLabelVisualData

	/// <summary>
	/// Serializes <see cref="RadialScale.LabelSettings"/>.
	/// </summary>
	[DontObfuscate]
	public class ScaleLabelVisualData
	{
		#region PROPERTIES
		/// <summary>
		/// Backing value of the <see cref="LabelValue"/> property.
		/// </summary>
		private string _labelValue;

		/// <summary>
		/// String value while at <see cref="p:ScaleLabel.Size"/>.
		/// </summary>
		public string LabelValue
		{
			get
			{
				return this._labelValue;
			}
			set
			{
				this._labelValue = value;
			}
		}

		/// <summary>
		/// Backing value of the <see cref="LabelSize"/> property.
		/// </summary>
		private SizeData _labelSize;

		/// <summary>
		/// Size of the label.
		/// </summary>
		public SizeData LabelSize
		{
			get
			{
				return this._labelSize;
			}
			set
			{
				this._labelSize = value;
			}
		}

		/// <summary>
		/// Backing value of the <see cref="LabelPosition"/> property.
		/// </summary>
		private PointData _labelPosition;

		/// <summary>
		/// Position of the label begining.
		/// </summary>
		public PointData LabelPosition
		{
			get
			{
				return this._labelPosition;
			}
			set
			{
				this._labelPosition = value;
			}
		}

		/// <summary>
		/// Backing value of the <see cref="Appearance"/> property.
		/// </summary>
		private LabelAppearanceData _appearance;

		/// <summary>
		/// Current <see cref="Appearance"/> of the <see cref="ScaleLabel"/>.
		/// </summary>
		public LabelAppearanceData Appearance
		{
			get
			{
				return this._appearance;
			}
			set
			{
				this._appearance = value;
			}
		}
		#endregion //PROPERTIES

		#region METHODS
		/// <summary>
		/// Converts coordinates to the viewport preserving aspect ratio.
		/// </summary>
		/// <param name="viewport"></param>
		public void ScaleByViewport(RectData viewport)
		{
			// X and Y are divided by width and height separately. Example: with viewport left 0,
			// top 0, width 400 and height 200, position (100, 50) becomes (0.25, 0.25).
			this.LabelPosition = new PointData((this.LabelPosition.X - viewport.Left) / viewport.Width,
				(this.LabelPosition.Y - viewport.Top) / viewport.Height);

			// Size is only divided, not shifted. In the same viewport, 40 by 20 becomes 0.1 by
			// 0.1.
			this.LabelSize = new SizeData(this.LabelSize.Width / viewport.Width, this.LabelSize.Height / viewport.Height);
		}

		/// <summary>
		/// Converts the <see cref="ScaleLabelVisualData"/> to JSON representation.
		/// </summary>
		/// <returns>JSON representation of the <see cref="ScaleLabelVisualData"/>.</returns>
		public string Serialize()
		{
			// A null LabelValue is written as ''. Appearance must be set, since its Serialize is
			// called.
			return "{ labelValue: '" + this.LabelValue + "', labelSize: { width: " + Convert.ToString(this.LabelSize.Width, CultureInfo.InvariantCulture) + ", height: " + Convert.ToString(this.LabelSize.Height, CultureInfo.InvariantCulture) +
				"}, labelPosition: { x: " + Convert.ToString(this.LabelPosition.X, CultureInfo.InvariantCulture) + ", y: " + Convert.ToString(this.LabelPosition.Y, CultureInfo.InvariantCulture) + "}, appearance: " + this.Appearance.Serialize() + "}";
		}
		#endregion //METHODS

	}

	#endregion ScaleLabelVisualData

}
