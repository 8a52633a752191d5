/*
 * Maps a geographic symbol series onto a hosted ScatterSeries. Longitude feeds the X member path,
 * latitude feeds the Y member path, and the marker settings are copied across.
 * OnHostedSeriesUpdated does the bulk copy after the base update, and each other method pushes one
 * changed property. The axes come from the map: OnSeriesViewerUpdated sets both axes, or nulls
 * them when there is no viewer, while OnXAxisUpdated and OnYAxisUpdated each refresh one axis.
 */
using Infragistics.Controls.Charts;
using Infragistics.Controls.Maps;

namespace Infragistics.Controls.Maps
{
    internal class GeographicSymbolSeriesView : GeographicSymbolSeriesBaseView
    {
        public GeographicSymbolSeriesView(GeographicSymbolSeries model)
            : base(model)
        {
            this.SymbolModel = model;
        }

        /// <summary>
        /// Same object the base stores, typed as GeographicSymbolSeries; the base's property of
        /// this name is private, so this is a separate member.
        /// </summary>
        GeographicSymbolSeries SymbolModel { get; set; }


        internal override void OnHostedSeriesUpdated()
        {
            // The cast is taken before the base update, so a hosted series that is not a
            // ScatterSeries throws before the base runs.
            ScatterSeries ss = (ScatterSeries)SymbolModel.HostedSeries;
            base.OnHostedSeriesUpdated();

            // Longitude is the horizontal coordinate and becomes X; latitude becomes Y.
            ss.XMemberPath = this.SymbolModel.LongitudeMemberPath;
            ss.YMemberPath = this.SymbolModel.LatitudeMemberPath;
            ss.MarkerType = this.SymbolModel.MarkerType;
            ss.MarkerTemplate = this.SymbolModel.MarkerTemplate;
            // Maximum markers, collision avoidance, marker brush and marker outline are not copied
            // here; they reach the hosted series only through their own update methods.
            ss.MarkerThickness = this.SymbolModel.MarkerThickness;
        }

        internal void OnLongitudeMemberPathUpdated()
        {
            ((ScatterSeries)SymbolModel.HostedSeries).XMemberPath = this.SymbolModel.LongitudeMemberPath;
        }

        internal void OnLatitudeMemberPathUpdated()
        {
            ((ScatterSeries)SymbolModel.HostedSeries).YMemberPath = this.SymbolModel.LatitudeMemberPath;
        }

        internal void OnMarkerTypeUpdated()
        {
            ((ScatterSeries)SymbolModel.HostedSeries).MarkerType = this.SymbolModel.MarkerType;
        }

        internal void OnMarkerTemplateUpdated()
        {
            ((ScatterSeries)SymbolModel.HostedSeries).MarkerTemplate = this.SymbolModel.MarkerTemplate;
        }

        internal void OnMarkerThicknessUpdated()
        {
            ((ScatterSeries)SymbolModel.HostedSeries).MarkerThickness = this.SymbolModel.MarkerThickness;
        }

        internal void OnMaximumMarkersUpdated()
        {
            ((ScatterSeries)SymbolModel.HostedSeries).MaximumMarkers = this.SymbolModel.MaximumMarkers;
        }

        /// <summary>
        /// Precondition: SeriesViewer must be a non-null XamGeographicMap, since its axis is read
        /// directly; the same holds for OnYAxisUpdated.
        /// </summary>
        internal void OnXAxisUpdated()
        {
            ((ScatterSeries)SymbolModel.HostedSeries).XAxis = ((XamGeographicMap)SymbolModel.SeriesViewer).XAxis;
        }

        internal void OnYAxisUpdated()
        {
            ((ScatterSeries)SymbolModel.HostedSeries).YAxis = ((XamGeographicMap)SymbolModel.SeriesViewer).YAxis;
        }

        internal void OnSeriesViewerUpdated()
        {
            ScatterSeries ss = (ScatterSeries)SymbolModel.HostedSeries;
            // With no viewer both axes are set to null, and the method returns before any cast to
            // XamGeographicMap.
            if (SymbolModel.SeriesViewer == null)
            {
                ss.XAxis = null;
                ss.YAxis = null;
                return;
            }
            ss.XAxis = ((XamGeographicMap)SymbolModel.SeriesViewer).XAxis;
            ss.YAxis = ((XamGeographicMap)SymbolModel.SeriesViewer).YAxis;
        }

        internal void OnMarkerCollisionAvoidanceUpdated()
        {
            ((ScatterSeries)SymbolModel.HostedSeries).MarkerCollisionAvoidance = SymbolModel.MarkerCollisionAvoidance;
        }

        internal void OnMarkerBrushUpdated()
        {
            ((ScatterSeries)SymbolModel.HostedSeries).MarkerBrush = SymbolModel.MarkerBrush;
        }

        internal void OnMarkerOutlineUpdated()
        {
            ((ScatterSeries)SymbolModel.HostedSeries).MarkerOutline = SymbolModel.MarkerOutline;
        }
    }
}
