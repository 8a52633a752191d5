using System;
using System.Collections.Generic;
using System.Globalization;
using Infragistics.Portable.Runtime;
using Infragistics.Portable.VisualData;

namespace Infragistics.Portable.Gauges.VisualData
{
	#region LinearNeedleVisualDataList
	/// <summary>
	/// List of <see cref="LinearNeedleVisualData"/>.
	/// </summary>
	[DontObfuscate]
	public class LinearNeedleVisualDataList : List<LinearNeedleVisualData>
	{

	}
	#endregion LinearNeedleVisualDataList

	#region LinearNeedleVisualData
	/// <summary>
	/// Serializes <see cref="Pointer"/> element.
	/// </summary>
	[DontObfuscate]
	public class LinearNeedleVisualData:ToolTipItemVisualData
	{
		#region PROPERTIES
		/// <summary>
		/// The value of the <see cref="Pointer.Value"/> property.
		/// </summary>
		public double Value { get; set; }
		#endregion //PROPERTIES

		#region METHODS
		/// <summary>
		/// JSON string representation of the <see cref="LinearNeedleVisualData"/>.
		/// </summary>
		/// <returns></returns>
		public override string Serialize()
		{
			// The type member tags this as a tooltip item. Value is not a coordinate and is never
			// rescaled.
			return "{ value: " + this.Value.ToString(CultureInfo.InvariantCulture) + ", type: '" + this.Type + "'}";
		}

		/// <summary>
		/// Type of the serialized item.
		/// </summary>
		public override string Type
		{
			// One of the two values listed on ToolTipItemVisualData.Type.
			get { return "needle"; }
		} 
		#endregion //METHODS
	}
	#endregion LinearNeedleVisualData
}
