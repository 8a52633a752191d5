using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Gauges
{
    // Summary:
    //     Specifies a shape of a needle.
	[DontHide]
	[XamWidget]
	[UwpWidget] 
	[WFWidget]
	internal enum LinearGraphNeedleShape
	{
		// Summary:
		//     Specifies that the needle shape is displayed as defined in [Infragistics.Controls.Gauges.RadialGaugeScale.NeedleWidthLookup
		//     property.
		Custom = 0,
		//
		// Summary:
		//     Specifies that the needle shape is displayed using a rectangle.
		Rectangle = 1,
		//
		// Summary:
		//     Specifies that the needle shape is displayed using an equilateral triangular.
		Triangle = 2,
		//
		// Summary:
		//     Specifies that the needle shape is displayed using a Classic needle.
		Needle = 3,
		//
		// Summary:
		//     Specifies that the needle shape is displayed using a trapezoidal.
		Trapezoid = 4,
	}
}
