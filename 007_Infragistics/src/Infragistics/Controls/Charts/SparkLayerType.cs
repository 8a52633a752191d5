/*
 * Identifies sparkline layers, each by a distinct power-of-two bit value.
 */
using Infragistics.Portable;

namespace Infragistics.Controls.Charts
{
	internal enum SparkLayerType
	{
		SparkLayer = 1,
		MarkerLayer = 2,
		ToolTipLayer = 4,
		RangeLayer = 8,
		TrendLayer = 16
	}

}
