using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Gauges
{
    // Summary:
    //     Specifies a position of scale titles.
	[DontHide]
	[XamWidget]
	[UwpWidget] 
	[WFWidget]
	internal enum TitlesPosition
	{
		// Summary:
		//     Specifies that titles are displayed near at the start of the scale.
		ScaleStart = 0,
		//
		// Summary:
		//     Specifies that titles are displayed near at the end of the scale.
		ScaleEnd = 1,
	}
}
