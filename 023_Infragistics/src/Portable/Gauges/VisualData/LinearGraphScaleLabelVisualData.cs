using System;
using System.Collections.Generic;
using System.Globalization;
using Infragistics.Portable.Runtime;
using Infragistics.Portable.VisualData;

namespace Infragistics.Portable.Gauges.VisualData
{
	#region LinearGraphScaleLabelVisualDataList
		/// <summary>
		/// List of <see cref="LinearGraphScaleLabelVisualData"/>
		/// </summary>
		[DontObfuscate]
		public class LinearGraphScaleLabelVisualDataList : List<LinearGraphScaleLabelVisualData>
		{
			#region CONSTRUCTOR
				/// <summary> 
				/// Default constructor
				/// </summary>
				public LinearGraphScaleLabelVisualDataList() { }
			#endregion // CONSTRUCTOR
		}

	#endregion LinearGraphScaleLabelVisualDataList

	#region LinearGraphScaleLabelVisualData
	
		/// <summary>
		/// Serializes <see cref="LinearScale.LabelSettings"/>.
		/// </summary>
		[DontObfuscate]
		public class LinearGraphScaleLabelVisualData
		{
			#region PROPERTIES
				/// <summary>
				/// Backing value of the <see cref="LabelValue"/> property.
				/// </summary>
				private object _labelValue;

				/// <summary>
				/// String value while at <see cref="p:ScaleLabel.Size"/>.
				/// </summary>
				public object LabelValue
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
					// X and Y are divided by width and height separately. Example: with viewport
					// left 10, top 20, width 200 and height 100, position (110, 70) becomes (0.5,
					// 0.5).
					this.LabelPosition = new PointData((this.LabelPosition.X - viewport.Left) / viewport.Width,
						(this.LabelPosition.Y - viewport.Top) / viewport.Height);

					// Size is only divided, not shifted. In the same viewport, 50 by 25 becomes
					// 0.25 by 0.25.
					this.LabelSize = new SizeData(this.LabelSize.Width / viewport.Width, this.LabelSize.Height / viewport.Height);
				}

				/// <summary>
				/// Converts the <see cref="ScaleLabelVisualData"/> to JSON representation.
				/// </summary>
				/// <returns>JSON representation of the <see cref="ScaleLabelVisualData"/>.</returns>
				public string Serialize()
				{
					// LabelValue is an object, so its ToString() text is written between quotes,
					// and null gives ''. Appearance must be set, since its Serialize is called.
					return "{ labelValue: '" + this.LabelValue + "', labelSize: { width: " + Convert.ToString(this.LabelSize.Width, CultureInfo.InvariantCulture) + ", height: " + Convert.ToString(this.LabelSize.Height, CultureInfo.InvariantCulture) +
						"}, labelPosition: { x: " + Convert.ToString(this.LabelPosition.X, CultureInfo.InvariantCulture) + ", y: " + Convert.ToString(this.LabelPosition.Y, CultureInfo.InvariantCulture) + "}, appearance: " + this.Appearance.Serialize() + "}";
				}
			#endregion //METHODS
		}
	#endregion //LinearGraphScaleLabelVisualData
}
