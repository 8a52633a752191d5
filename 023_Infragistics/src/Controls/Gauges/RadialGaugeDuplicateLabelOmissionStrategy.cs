using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Gauges
{
    // Summary:
    //     Specifies which labels to omit when a start-of-scale value equals an end-of-scale
    //     value. A start-of-scale value and an end-of-scale value may be equal when
    //     an offset is added to the scale angles where there would be a gap at the
    //     start or end of a scale.
	[DontHide]
	[XamWidget]
	[UwpWidget] 
	[WFWidget]
	[TSWidget]
	[XamiOSEnumName(@"IGGaugeDuplicateLabelOmissionStrategy")]
	internal enum RadialGaugeDuplicateLabelOmissionStrategy
	{
		// Summary:
		//     Specifies that the last label should not be drawn.
		OmitLast = 0,
		//
		// Summary:
		//     Specifies that the first label should not be drawn.
		OmitFirst = 1,
		//
		// Summary:
		//     Specifies that both labels should be drawn.
		OmitNeither = 2,
		//
		// Summary:
		//     Specifies that neither label should be drawn.
		OmitBoth = 3,
	}
}
