using Infragistics.Portable;
using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Defines the type of a Infragistics.Controls.Charts.Sparkline.
	/// <seealso cref="Sparkline.DisplayType">Sparkline.DisplayType Property</seealso>
    /// </summary>
	[WFWidget]
	[XamWidget]
    internal enum SparklineDisplayType
    {
        /// <summary>
        /// A Infragistics.Controls.Charts.Sparkline visually represented as line.
        /// </summary>
        Line,
        /// <summary>
        /// A Infragistics.Controls.Charts.Sparkline visually represented as area.
        /// </summary>
        Area,
        /// <summary>
        /// A Infragistics.Controls.Charts.Sparkline visually represented as column.
        /// </summary>
        Column,
        /// <summary>
        /// A Infragistics.Controls.Charts.Sparkline visually represented as win/loss.
        /// </summary>
        WinLoss
    }
}
