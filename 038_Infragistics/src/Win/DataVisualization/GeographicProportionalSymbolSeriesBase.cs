using Infragistics.Controls.Charts;
using Infragistics.Controls.Maps;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Represents a base class for a data series of proportional shapes on a <see cref="GeographicMap"/>.
	/// </summary>
	public abstract class GeographicProportionalSymbolSeriesBase : GeographicMapSeriesHost
	{
		#region Implementation
		/// <summary>
		/// Casts the shared base field to the engine type for this level; subclasses hide this with
		/// a narrower type.
		/// </summary>
		internal new Infragistics.Controls.Maps.GeographicProportionalSymbolSeriesBase Implementation
		{
			get
			{
				return (Infragistics.Controls.Maps.GeographicProportionalSymbolSeriesBase)this._implementation;
			}
		}
		#endregion // Implementation

		#region Constructor
		internal GeographicProportionalSymbolSeriesBase(Infragistics.Controls.Maps.GeographicProportionalSymbolSeriesBase impl) 
            : base( impl )
		{
		}
		#endregion Constructor

        #region Reset
        /// <summary>
        /// Resets all of the appearance related properties.
        /// </summary>
        public override void Reset()
        {
            // Adds nothing at this level and only passes the reset on to the host.
            base.Reset();
        }
        #endregion // Reset
	}
}
