namespace Infragistics.Win.DataVisualization
{
    /// <summary>
    /// The base of the map's series: a series that hosts a data chart series inside it.
    /// </summary>
    public abstract class GeographicMapSeriesHost : Series
    {
        /// <summary>
        /// Only derived wrappers construct this class, each passing its own inner series object.
        /// </summary>
        internal GeographicMapSeriesHost(Infragistics.Controls.Maps.GeographicMapSeriesHost impl)
            : base(impl)
        {
        }

        /// <summary>
        /// Gets or sets the scale at which the series becomes visible (1 by default).
        /// </summary>
        public double VisibleFromScale
        {
            get
            {
                return ((Infragistics.Controls.Maps.GeographicMapSeriesHost)this._implementation).VisibleFromScale;
            }
            set
            {
                ((Infragistics.Controls.Maps.GeographicMapSeriesHost)this._implementation).VisibleFromScale = value;
            }
        }

        /// <exclude/>
        public override void Reset()
        {
            this.VisibleFromScale = 1;
            base.Reset();
        }
    }
}
