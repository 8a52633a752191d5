/*
 * Declares an internal void callback for a sender and AlignRadialGaugeLabelEventArgs, whose
 * WFWidget argument repeats the delegate's name as text.
 */
using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Gauges
{
	[XamWidget]
	[UwpWidget]
	[WFWidget("AlignRadialGaugeLabelHandler")]
	internal delegate void AlignRadialGaugeLabelHandler(object sender, AlignRadialGaugeLabelEventArgs args);
}
