using System.Collections.Generic;
using Infragistics.Portable.Runtime;
using Infragistics.Portable.VisualData;

namespace Infragistics.Portable.Gauges.VisualData
{
	#region ScaleTickmarkVisualDataList
	
	/// <summary>
	/// List of <see cref="ScaleTickmarkVisualData"/>.
	/// </summary>
	[DontObfuscate]
	public class ScaleTickmarkVisualDataList : List<ScaleTickmarkVisualData>
	{

	}

	#endregion ScaleTickmarksVisualDataList

	#region ScaleTickmarkVisualData
	
	/// <summary>
	/// Serializes scale tickmark element.
	/// </summary>
	[DontObfuscate]
	public class ScaleTickmarkVisualData
	{
		#region PROPERTIES
			/// <summary>
			/// <see cref="PrimitiveVisualData"/> of the <see cref="ScaleTickmark"/>
			/// </summary>
			public PrimitiveVisualData TickPath { get; set; }
		#endregion //PROPERTIES

		#region METHODS
			/// <summary>
			/// JSON string representation of the <see cref="ScaleTickmarkVisualData"/>.
			/// </summary>
			/// <returns></returns>
			public string Serialize()
			{
				// TickPath must be set because it is dereferenced here, while
				// GaugeVisualData.ScaleByViewport skips tickmarks without a path.
				return "{ tickPath: " + this.TickPath.Serialize() + "}";
			}
		#endregion //METHODS
	}

	#endregion ScaleTickmarkVisualData

}
