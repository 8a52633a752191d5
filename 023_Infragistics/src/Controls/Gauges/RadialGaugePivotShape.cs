using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Gauges
{
    // Summary:
    //     Specifies the shape used to draw a pivot.
	[DontHide]
	[XamWidget]
	[UwpWidget] 
	[XamiOSEnumName(@"IGGaugePivotShape")]

	[WFWidget]
	internal enum RadialGaugePivotShape
	{
		// Summary:
		//     Specifies that the pivot is not be displayed.
		None = 0,
		//
		// Summary:
		//     Specifies that the pivot should be drawn as a circle.
		Circle = 1,
		//
		// Summary:
		//     Specifies that the pivot should be drawn as a circle with a hole in the middle
		//     and that the needle should be drawbv underneath the pivot.
		CircleWithHole = 2,
		//
		// Summary:
		//     Specifies that the pivot should be drawn as a circle and that the needle
		//     should be drawbv over the pivot.
		CircleOverlay = 3,
		//
		// Summary:
		//     Specifies that the pivot should be drawn as a circle and that the needle
		//     should be drawn over the pivot.
		CircleOverlayWithHole = 4,
		//
		// Summary:
		//     Specifies that the pivot should be drawn as a circle and that the needle
		//     should be drawn underneath the pivot.
		CircleUnderlay = 5,
		//
		// Summary:
		//     Specifies that the pivot should be drawn as a circle with a hole in the middle
		//     and that the needle should be drawn underneath the pivot.
		CircleUnderlayWithHole = 6,
	}
}
