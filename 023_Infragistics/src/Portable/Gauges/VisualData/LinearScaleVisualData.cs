using Infragistics.Portable.Runtime;
using Infragistics.Portable.VisualData;

namespace Infragistics.Portable.Gauges.VisualData
{
	/// <summary>
	/// Serializes <see cref="LinearRadialScale"/> element.
	/// </summary>
	[DontObfuscate]
	public class LinearScaleVisualData
	{
		#region CONSTRUCTORS
			/// <summary> 
			/// Default constructor
			/// </summary>
			public LinearScaleVisualData() { }
		#endregion //CONSTRUCTORS
	}
}
