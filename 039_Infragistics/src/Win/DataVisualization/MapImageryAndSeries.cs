namespace Infragistics.Win.DataVisualization
{
    /// <summary>
    /// Map tiles from Bing Maps (needs an API key of the caller's own).
    /// </summary>
    public class BingMapsMapImagery : GeographicMapImagery
    {
        public BingMapsMapImagery()
            : this(new Infragistics.Controls.Maps.BingMapsMapImagery())
        {
        }

        internal BingMapsMapImagery(Infragistics.Controls.Maps.BingMapsMapImagery impl)
            : base(impl)
        {
        }

        internal new Infragistics.Controls.Maps.BingMapsMapImagery Implementation
        {
            get { return (Infragistics.Controls.Maps.BingMapsMapImagery)this._implementation; }
        }

        /// <summary>
        /// Gets or sets the key the Bing Maps service is asked with.
        /// </summary>
        public string ApiKey
        {
            get { return this.Implementation.ApiKey; }
            set { this.Implementation.ApiKey = value; }
        }

        /// <summary>
        /// Gets or sets the kind of imagery (aerial, road, ...).
        /// </summary>
        public BingMapsImageryStyle ImageryStyle
        {
            get { return (BingMapsImageryStyle)this.Implementation.ImageryStyle; }
            set { this.Implementation.ImageryStyle = (Infragistics.Controls.Maps.BingMapsImageryStyle)value; }
        }
    }

    /// <summary>
    /// Map tiles whose addresses the wrapped imagery's tile source gives.
    /// </summary>
    public class CustomMapImagery : GeographicMapImagery
    {
        internal CustomMapImagery(Infragistics.Controls.Maps.CustomMapImagery impl)
            : base(impl)
        {
        }
    }

    /// <summary>
    /// Contour lines over triangulated geographic points.
    /// </summary>
    public class GeographicContourLineSeries : GeographicXYTriangulatingSeries
    {
        public GeographicContourLineSeries()
            : this(new Infragistics.Controls.Maps.GeographicContourLineSeries())
        {
        }

        internal GeographicContourLineSeries(Infragistics.Controls.Maps.GeographicContourLineSeries impl)
            : base(impl)
        {
        }

        internal new Infragistics.Controls.Maps.GeographicContourLineSeries Implementation
        {
            get { return (Infragistics.Controls.Maps.GeographicContourLineSeries)this._implementation; }
        }

        /// <summary>
        /// Gets or sets the member path of the value the contours are drawn for.
        /// </summary>
        public string ValueMemberPath
        {
            get { return this.Implementation.ValueMemberPath; }
            set { this.Implementation.ValueMemberPath = value; }
        }
    }

    /// <summary>
    /// Geographic polylines (a list of point lists per item).
    /// </summary>
    public class GeographicPolylineSeries : GeographicShapeSeriesBase
    {
        public GeographicPolylineSeries()
            : this(new Infragistics.Controls.Maps.GeographicPolylineSeries())
        {
        }

        internal GeographicPolylineSeries(Infragistics.Controls.Maps.GeographicPolylineSeries impl)
            : base(impl)
        {
        }
    }
}
