using System.Collections.ObjectModel;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// Collection of ranges for the radial gauge
	/// </summary>
	internal class RadialGaugeRangeCollection : ObservableCollection<XamRadialGaugeRange>
	{
		/// <summary>
		/// Holds ranges for the radial gauge; the collection raises change notifications when
		/// ranges are added or removed.
		/// </summary>
		public RadialGaugeRangeCollection()
		{

		}
	}
}
