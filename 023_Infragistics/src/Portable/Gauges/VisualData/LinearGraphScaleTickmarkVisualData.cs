using System.Collections.Generic;
using Infragistics.Portable.Runtime;
using Infragistics.Portable.VisualData;

namespace Infragistics.Portable.Gauges.VisualData
{
	#region LinearGraphScaleTickmarkVisualDataList
		/// <summary>
		/// List of <see cref="LinearGraphScaleTickmarkVisualData"/>.
		/// </summary>
		[DontObfuscate]
		public class LinearGraphScaleTickmarkVisualDataList : List<LinearGraphScaleTickmarkVisualData>
		{
			#region CONSTRUCTOR
				/// <summary> 
				/// Default constructor
				/// </summary>
				public LinearGraphScaleTickmarkVisualDataList() { }
			#endregion // CONSTRUCTOR
		}
	#endregion LinearGraphScaleTickmarkVisualDataList

	#region LinearGraphScaleTickmarkVisualData
		/// <summary>
		/// Serializes scale tickmark element.
		/// </summary>
		[DontObfuscate]
		public class LinearGraphScaleTickmarkVisualData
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
					// TickPath must be set because it is dereferenced here. The owner's
					// ScaleByViewport, by contrast, skips tickmarks that have no path.
					return "{ tickPath: " + this.TickPath.Serialize() + "}";
				}
			#endregion //METHODS
		}
	#endregion LinearGraphScaleTickmarkVisualData
}
