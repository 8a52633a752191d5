using System;
using System.Collections.Generic;
using Infragistics.Portable.Runtime;
using Infragistics.Portable.VisualData;

namespace Infragistics.Portable.Gauges.VisualData
{
	#region RangeVisualDataList
		/// <summary>
		/// List of <see cref="RangeVisualData"/>.
		/// </summary>
		[DontObfuscate]
		public class RangeVisualDataList : List<RangeVisualData>
		{

		}
	#endregion RangeVisualDataList

	#region RangeVisualData
		/// <summary>
		/// Serializes range element.
		/// </summary>
		[DontObfuscate]
		public class RangeVisualData
		{
			#region PROPERTIES
				/// <summary>
				/// <see cref="PrimitiveVisualData"/> of the <see cref="Range"/>
				/// </summary>
				public PrimitiveVisualData RangePath { get; set; }
			#endregion //PROPERTIES

			#region METHODS
				/// <summary>
				/// JSON string representation of the <see cref="RangeVisualData"/>.
				/// </summary>
				/// <returns></returns>
				public string Serialize()
				{
					// RangePath must be set. No type member is written, because this class does
					// not derive from ToolTipItemVisualData.
					return "{ rangePath: " + this.RangePath.Serialize() + "}";
				}
			#endregion //METHODS
		}
	#endregion RangeVisualData
}
