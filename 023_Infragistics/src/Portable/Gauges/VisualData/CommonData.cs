using Infragistics.Portable.Runtime;
using Infragistics.Portable.VisualData;

namespace Infragistics.Portable.Gauges.VisualData
{
	/// <summary>
	/// Serializes specified portion of stylable interface.
	/// </summary>
	[DontObfuscate]
	public class CommonData
	{
		#region PROPERTIES
			/// <summary>
			/// <see cref="IBorder"/>.<see cref="IBorder.BorderBrush"/>.
			/// </summary>
			public string BorderBrush { get; set; }

			/// <summary>
			/// <see cref="IBorder"/>.<see cref="IBorder.BorderThickness"/>.
			/// </summary>
			public string BorderThickness { get; set; } 
		#endregion //PROPERTIES
	}


}
