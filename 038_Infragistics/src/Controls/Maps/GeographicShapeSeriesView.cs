/*
 * Extends the shape-series forwarding with polygon styling and marker settings, casting the hosted
 * series to ScatterPolygonSeries. Unless the view is a thumbnail, the constructor sets the model's
 * shape member path to "points". OnHostedSeriesUpdated chains to the base, which pushes shape
 * path, brush and outline, and then copies shape style, style selector, marker template, marker
 * thickness and collision avoidance. Each remaining method pushes one property when the model
 * reports it changed.
 */
using Infragistics.Controls.Maps;
using Infragistics.Controls.Charts;

namespace Infragistics.Controls.Maps
{
    internal class GeographicShapeSeriesView : GeographicShapeSeriesBaseView
    {
        public GeographicShapeSeriesView(GeographicShapeSeries model)
            : base(model)
        {
            this.ShapeModel = model;
            // Thumbnail views keep the model's existing path; other views get "points", which
            // reaches the hosted series when OnHostedSeriesUpdated copies ShapeMemberPath.
            if (!this.IsThumbnailView)
            {
                this.ShapeModel.ShapeMemberPath = "points";
            }
        }


        /// <summary>
        /// Same object as the base's private ShapeBaseModel, typed as GeographicShapeSeries so the
        /// polygon and marker members are reachable.
        /// </summary>
        protected GeographicShapeSeries ShapeModel { get; set; }


        internal override void OnHostedSeriesUpdated()
        {
            // The base copies shape path, brush and outline first; every cast below requires the
            // hosted series to be a ScatterPolygonSeries, else it throws InvalidCastException.
            base.OnHostedSeriesUpdated();

            ((ScatterPolygonSeries)ShapeModel.HostedSeries).ShapeStyle = ShapeModel.ShapeStyle;
            ((ScatterPolygonSeries)ShapeModel.HostedSeries).ShapeStyleSelector = ShapeModel.ShapeStyleSelector;

            ((ScatterPolygonSeries)ShapeModel.HostedSeries).MarkerTemplate = ShapeModel.MarkerTemplate;
            ((ScatterPolygonSeries)ShapeModel.HostedSeries).MarkerThickness = ShapeModel.MarkerThickness;
            ((ScatterPolygonSeries)ShapeModel.HostedSeries).MarkerCollisionAvoidance = ShapeModel.MarkerCollisionAvoidance;
        }


        internal void MarkerTemplatePropertyUpdated()
        {
            ((ScatterPolygonSeries)ShapeModel.HostedSeries).MarkerTemplate = ShapeModel.MarkerTemplate;
        }

        internal void OnMarkerThicknessUpdated()
        {
            ((ScatterPolygonSeries)ShapeModel.HostedSeries).MarkerThickness =ShapeModel.MarkerThickness;
        }

        internal void MarkerCollisionAvoidanceUpdated()
        {
            ((ScatterPolygonSeries)ShapeModel.HostedSeries).MarkerCollisionAvoidance = ShapeModel.MarkerCollisionAvoidance;
        }

        /// <summary>
        /// Marker type, brush, outline and style are not part of OnHostedSeriesUpdated, so the
        /// hosted series receives them only through these single-property methods.
        /// </summary>
        internal void MarkerTypeUpdated()
        {
            ((ScatterPolygonSeries)ShapeModel.HostedSeries).MarkerType = ShapeModel.MarkerType;
        }

        internal void MarkerBrushUpdated()
        {
            ((ScatterPolygonSeries)ShapeModel.HostedSeries).MarkerBrush = ShapeModel.MarkerBrush;
        }

        internal void MarkerOutlineUpdated()
        {
            ((ScatterPolygonSeries)ShapeModel.HostedSeries).MarkerOutline = ShapeModel.MarkerOutline;
        }

        internal void MarkerStyleUpdated()
        {
            ((ScatterPolygonSeries)ShapeModel.HostedSeries).MarkerStyle = ShapeModel.MarkerStyle;
        }

        internal void ShapeStyleSelectorUpdated()
        {
            ((ScatterPolygonSeries)ShapeModel.HostedSeries).ShapeStyleSelector = ShapeModel.ShapeStyleSelector;
        }

        internal void ShapeStyleUpdated()
        {
            ((ScatterPolygonSeries)ShapeModel.HostedSeries).ShapeStyle = ShapeModel.ShapeStyle;
        }
    }
}
