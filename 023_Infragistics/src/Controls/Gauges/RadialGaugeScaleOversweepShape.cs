using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Gauges
{
    // Summary:
    //     Specifies the shape used to display oversweep lookup ranges.
	[DontHide]
	[XamWidget]
	[UwpWidget] 
	[XamiOSEnumName(@"IGGaugeScaleOversweepShape")]

	[WFWidget]
	internal enum RadialGaugeScaleOversweepShape
	{
		// Summary:
		//     Specifies that the shape used to draw the oversweep lookup range should be
		//     determined automatically.
		Auto = 0,
		//
		// Summary:
		//     Specifies that the oversweep lookup ranges should be drawn using a Circular
		//     shape.
		Circular = 1,
		//
		// Summary:
		//     Specifies that the oversweep lookup ranges should be drawn using a Fitted
		//     shape.
		Fitted = 2,
	}
}
