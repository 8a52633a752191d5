using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Gauges
{
    // Summary:
    //     Specifies a shape of a needle.
	[DontHide]
	[XamWidget]
	[UwpWidget] 
	[XamiOSEnumName(@"IGGaugeNeedleShape")]

	[WFWidget]
	internal enum RadialGaugeNeedleShape
	{
		// Summary:
		//     Specifies that the needle is not displayed.
		None = 0,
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
		//
		// Summary:
		//     Specifies that the needle shape is displayed using a rounded rectangle.
		RectangleWithBulb = 5,
		//
		// Summary:
		//     Specifies that the needle shape is displayed using an equilateral triangle
		//     with a point at the top and a rounded base.
		TriangleWithBulb = 6,
		//
		// Summary:
		//     Specifies that the needle shape is displayed using a Classic needle shape.
		NeedleWithBulb = 7,
		//
		// Summary:
		//     Specifies that the needle shape is displayed using a trapezoid with the end
		//     closest to the pivot having a semicircular shape.
		TrapezoidWithBulb = 8,
	}
}
