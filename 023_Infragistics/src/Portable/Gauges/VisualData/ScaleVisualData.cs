using Infragistics.Portable.Runtime;
using Infragistics.Portable.VisualData;

namespace Infragistics.Portable.Gauges.VisualData
{
	/// <summary>
	/// Serializes <see cref="RadialScale"/> element.
	/// </summary>
	[DontObfuscate]
	public class ScaleVisualData
	{	
	}

}
