using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Gauges
{
    // Summary:
    //     Specifies a direction of a scale.
	[DontHide]
	[XamWidget]
	[UwpWidget] 
	[XamiOSEnumName(@"IGOrientation")]
	[WFWidget]
	internal enum LinearScaleOrientation
	{
		// Summary:
		//     Specifies the horizontal scale orientation.
		Horizontal = 0,
		//
		// Summary:
		//     Specifies the vertical scale orientation.
		Vertical = 1,
	}
}
