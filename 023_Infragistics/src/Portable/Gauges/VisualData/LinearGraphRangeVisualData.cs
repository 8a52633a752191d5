using System;
using System.Collections.Generic;
using Infragistics.Portable.Runtime;
using Infragistics.Portable.VisualData;

namespace Infragistics.Portable.Gauges.VisualData
{
	#region LinearGraphRangeVisualDataList
		/// <summary>
		/// List of <see cref="LinearGraphRangeVisualData"/>.
		/// </summary>
		[DontObfuscate]
		public class LinearGraphRangeVisualDataList : List<LinearGraphRangeVisualData>
		{
			#region CONSTRUCTOR
				/// <summary> 
				/// Default constructor
				/// </summary>
				public LinearGraphRangeVisualDataList() { }
			#endregion // CONSTRUCTOR
		}
	#endregion LinearGraphRangeVisualDataList

	#region LinearGraphRangeVisualData
		/// <summary>
		/// Serializes range element.
		/// </summary>
		[DontObfuscate]
		public class LinearGraphRangeVisualData : ToolTipItemVisualData
		{
			#region PROPERTIES
				/// <summary>
				/// <see cref="PrimitiveVisualData"/> of the <see cref="LinearRange"/>
				/// </summary>
				public PrimitiveVisualData RangePath { get; set; }
			#endregion //PROPERTIES

			#region METHODS
				/// <summary>
				/// JSON string representation of the <see cref="LinearGraphRangeVisualData"/>.
				/// </summary>
				/// <returns></returns>
				public override string Serialize()
				{
					// RangePath must be set. The type member tells a tooltip's item apart from a
					// needle, which writes 'needle'.
					return "{ rangePath: " + this.RangePath.Serialize() + ", type: '" + this.Type + "'}";
				}

				/// <summary>
				/// Type of the serialized item.
				/// </summary>
				public override string Type
				{
					// Must stay one of the values listed on ToolTipItemVisualData.Type.
					get { return "range"; }
				} 
			#endregion //METHODS
		}
	#endregion //LinearGraphRangeVisualData
}
