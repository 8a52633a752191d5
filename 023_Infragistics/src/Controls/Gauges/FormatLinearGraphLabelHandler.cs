/*
 * Declares an internal void callback signature receiving a sender and
 * FormatLinearGraphLabelEventArgs.
 */
using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Gauges
{
	[XamWidget]
	[UwpWidget]
	[WFWidget]
	[TSWidget]
	internal delegate void FormatLinearGraphLabelHandler(object sender, FormatLinearGraphLabelEventArgs args);
}
