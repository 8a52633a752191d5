/*
 * Declares an internal void callback receiving a sender and FormatRadialGaugeLabelEventArgs.
 */
using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Gauges
{
	[XamWidget]
	[UwpWidget]
	[WFWidget]
	internal delegate void FormatRadialGaugeLabelHandler(object sender, FormatRadialGaugeLabelEventArgs args);
}
