namespace Infragistics.Win.DataVisualization
{
    using Infragistics.Portable.Runtime;

    /// <summary>
    /// The base of the imagery (map tiles) a geographic map shows behind its series.
    /// </summary>
    public abstract class GeographicMapImagery : IWidgetExternalObject
    {
        internal readonly Infragistics.Controls.Maps.GeographicMapImagery _implementation;

        /// <summary>
        /// Only derived wrappers construct this class, each passing its own inner imagery object.
        /// </summary>
        internal GeographicMapImagery(Infragistics.Controls.Maps.GeographicMapImagery impl)
        {
            this._implementation = impl;
            impl.ExternalObject = this;
        }

        internal Infragistics.Controls.Maps.GeographicMapImagery Implementation
        {
            get { return this._implementation; }
        }

        object IWidgetExternalObject.InternalObject
        {
            get { return this._implementation; }
        }

        /// <summary>
        /// Gets or sets the opacity of the imagery (1 by default).
        /// </summary>
        public double Opacity
        {
            get { return this._implementation.Opacity; }
            set { this._implementation.Opacity = value; }
        }

        /// <summary>
        /// Sets every property back to its default.
        /// </summary>
        public virtual void Reset()
        {
            this.Opacity = 1;
        }
    }
}
