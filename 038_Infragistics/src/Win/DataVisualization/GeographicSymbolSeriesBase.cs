using System.Windows.Forms;


namespace Infragistics.Win.DataVisualization
{
    #region GeographicSymbolSeriesBase

    /// <summary>
    /// Provides the properties related to the GeographicSymbolSeriesBase.
    /// </summary>
    public abstract class GeographicSymbolSeriesBase : GeographicMapSeriesHost
    {
        #region Constructor

        /// <summary>
        /// Abstract layer for symbol series. It only passes the engine object up the chain to the
        /// map series host.
        /// </summary>
        internal GeographicSymbolSeriesBase(Infragistics.Controls.Maps.GeographicSymbolSeriesBase impl)
            : base(impl)
        {
        }

        /// <summary>
        /// Typed view of the shared engine field. It holds only when a derived constructor supplied
        /// an engine object of this type.
        /// </summary>
        internal new Infragistics.Controls.Maps.GeographicSymbolSeriesBase Implementation
        {
            get
            {
                return (Infragistics.Controls.Maps.GeographicSymbolSeriesBase)this._implementation;
            }
        }

        #endregion    //Constructor

        #region Methods

        #region Reset

        /// <summary>
        /// Resets all properties of the GeographicSymbolSeriesBase to their default values.
        /// </summary>
        public override void Reset()
        {
            // No properties of its own, so reset only goes on to the host's properties.
            base.Reset();
        }
        #endregion // Reset
        #endregion // Methods
    }
    #endregion // GeographicSymbolSeriesBase
}
