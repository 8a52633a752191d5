using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Gauges
{
    // Summary:
    //     Specifies the shape of a gauge's backing.
	[DontHide]
	[XamWidget]
	[UwpWidget] 
	[XamiOSEnumName(@"IGGaugeBackingShape")]

	[WFWidget]
	internal enum RadialGaugeBackingShape
	{
		// Summary:
		//     Specifies that the backing is a circle.
		Circular = 0,
		//
		// Summary:
		//     Specifies that the backing is an oval that is fitted to the gauge’s geometry.
		Fitted = 1,
	}
}
