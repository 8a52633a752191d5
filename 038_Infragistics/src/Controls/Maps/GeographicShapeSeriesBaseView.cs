/*
 * Forwards shape settings from a geographic shape series model to the chart series it hosts,
 * casting that series to ShapeSeriesBase where needed. OnHostedSeriesUpdated runs the base update
 * and then copies shape member path, brush and outline in one pass. Each single-property method
 * pushes one value when that value changes. OnSeriesViewerUpdated binds the hosted series to the
 * map's X and Y axes, or clears both when there is no viewer.
 */
using Infragistics.Controls.Maps;
using Infragistics.Controls.Charts;

namespace Infragistics.Controls.Maps
{
    internal class GeographicShapeSeriesBaseView : GeographicShapeSeriesBaseBaseView
    {
        public GeographicShapeSeriesBaseView(GeographicShapeSeriesBase model)
            : base(model)
        {
            this.ShapeBaseModel = model;
        }

        /// <summary>
        /// Typed reference to the constructor's model; every method reads the values it forwards
        /// from here.
        /// </summary>
        GeographicShapeSeriesBase ShapeBaseModel { get; set; }

        internal override void OnHostedSeriesUpdated()
        {
            base.OnHostedSeriesUpdated();

            ((ShapeSeriesBase)this.ShapeBaseModel.HostedSeries).ShapeMemberPath = this.ShapeBaseModel.ShapeMemberPath;
            ((ShapeSeriesBase)ShapeBaseModel.HostedSeries).Brush = ShapeBaseModel.ActualBrush;
            ((ShapeSeriesBase)ShapeBaseModel.HostedSeries).Outline = ShapeBaseModel.ActualOutline;
        }

        internal void OnSeriesViewerUpdated()
        {
            ShapeSeriesBase ss = (ShapeSeriesBase)ShapeBaseModel.HostedSeries;
            // Without a viewer both axes are cleared, so the hosted series keeps no axes from a
            // map it has left.
            if (this.ShapeBaseModel.SeriesViewer == null)
            {
                ss.XAxis = null;
                ss.YAxis = null;
                return;
            }
            // Precondition: the viewer must be a XamGeographicMap, otherwise the cast throws
            // InvalidCastException.
            ss.XAxis = ((XamGeographicMap)ShapeBaseModel.SeriesViewer).XAxis;
            ss.YAxis = ((XamGeographicMap)ShapeBaseModel.SeriesViewer).YAxis;
        }

        internal void ActualBrushUpdated()
        {
            // Brush, outline and thickness need no cast, so they exist on the hosted series'
            // declared type; the shape-only members below do need the ShapeSeriesBase cast.
            ShapeBaseModel.HostedSeries.Brush = ShapeBaseModel.ActualBrush;
        }

        internal void ActualOutlineUpdated()
        {
            ShapeBaseModel.HostedSeries.Outline = ShapeBaseModel.ActualOutline;
        }

        internal void ShapeMemberPathUpdated()
        {
            ((ShapeSeriesBase)ShapeBaseModel.HostedSeries).ShapeMemberPath = ShapeBaseModel.ShapeMemberPath;
        }

        internal void ThicknessUpdated()
        {
            ShapeBaseModel.HostedSeries.Thickness = ShapeBaseModel.Thickness;
        }

        internal void ShapeFilterResolutionUpdated()
        {
            ((ShapeSeriesBase)ShapeBaseModel.HostedSeries).ShapeFilterResolution = ShapeBaseModel.ShapeFilterResolution;
        }
    }
}
