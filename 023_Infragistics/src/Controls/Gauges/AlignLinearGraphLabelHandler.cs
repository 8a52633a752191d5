/*
 * Declares an internal void callback signature receiving a sender and
 * AlignLinearGraphLabelEventArgs.
 */
using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Gauges
{
	[XamWidget]
	[UwpWidget]
	[WFWidget]
	[TSWidget]
	internal delegate void AlignLinearGraphLabelHandler(object sender, AlignLinearGraphLabelEventArgs args);
}
