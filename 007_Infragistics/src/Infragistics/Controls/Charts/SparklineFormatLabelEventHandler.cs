using Infragistics.Portable;
using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Charts
{
	/// <summary>
    /// A delegate that represents the method that will handle the Infragistics.Controls.Charts.Sparkline.FormatLabel event.
    /// </summary>
    /// <param name="sender">
    /// The source of the event.
    /// </param>
    /// <param name="item">
    /// The Infragistics.Controls.Charts.SparklineFormatLabelEventArgs instance containing the event data.
    /// </param>
	[WFWidget]
	[XamWidget]
	internal delegate void SparklineFormatLabelEventHandler(object sender, SparklineFormatLabelEventArgs item);
}
