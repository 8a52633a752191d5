using System.Globalization;
using Infragistics.Portable.Runtime;
using Infragistics.Portable.VisualData;

namespace Infragistics.Portable.Gauges.VisualData
{
	/// <summary>
	/// Serializes <see cref="Pointer"/> element.
	/// </summary>
	[DontObfuscate]
	public class NeedleVisualData
	{
		#region PROPERTIES
				/// <summary>
				/// The value of the <see cref="Pointer.Angle"/> property.
				/// </summary>
				public double Angle { get; set; }
		#endregion //PROPERTIES

		#region METHODS
				/// <summary>
				/// JSON string representation of the <see cref="NeedleVisualData"/>.
				/// </summary>
				/// <returns></returns>
				public string Serialize()
				{
					// Angle is written via double.ToString() with the invariant culture. It is not
					// touched by viewport scaling.
					return "{ angle: " + this.Angle.ToString(CultureInfo.InvariantCulture) + "}";
				}
		#endregion //METHODS
	}
}
