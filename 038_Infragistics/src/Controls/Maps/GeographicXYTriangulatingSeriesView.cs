/*
 * Maps a geographic triangulated series onto a hosted ScatterTriangulationSeries. The longitude
 * and latitude member paths become X and Y, and the triangles source and its three vertex member
 * paths are copied unchanged. OnHostedSeriesUpdated copies all six values after the base update,
 * and each ...Updated method pushes one value when it changes. OnSeriesViewerUpdated, which
 * subclasses may override, attaches the map's axes or clears them when no viewer is present.
 */
using Infragistics.Controls.Charts;

namespace Infragistics.Controls.Maps
{
    internal class GeographicXYTriangulatingSeriesView : GeographicXYTriangulatingSeriesBaseView
    {
        public GeographicXYTriangulatingSeriesView(GeographicXYTriangulatingSeries model)
            : base(model)
        {
            this.GeographicXYModel = model;
        }

        /// <summary>
        /// Protected and typed as GeographicXYTriangulatingSeries; the base's property of this name
        /// is private, so the two do not clash, though both hold the same model.
        /// </summary>
        protected GeographicXYTriangulatingSeries GeographicXYModel { get; set; }


        internal override void OnHostedSeriesUpdated()
        {
            base.OnHostedSeriesUpdated();

            // Requires the hosted series to be a ScatterTriangulationSeries; otherwise the cast
            // throws after the base update has already run.
            ScatterTriangulationSeries sb = (ScatterTriangulationSeries)GeographicXYModel.HostedSeries;
            sb.XMemberPath = this.GeographicXYModel.LongitudeMemberPath;
            sb.YMemberPath = this.GeographicXYModel.LatitudeMemberPath;
            // The triangles source and its three vertex paths are copied in the same pass, so the
            // hosted series gets the source and the paths into it together.
            sb.TrianglesSource = this.GeographicXYModel.TrianglesSource;
            sb.TriangleVertexMemberPath1 = this.GeographicXYModel.TriangleVertexMemberPath1;
            sb.TriangleVertexMemberPath2 = this.GeographicXYModel.TriangleVertexMemberPath2;
            sb.TriangleVertexMemberPath3 = this.GeographicXYModel.TriangleVertexMemberPath3;
        }

        /// <summary>
        /// Virtual so subclasses can change how the axes are bound when the viewer changes.
        /// </summary>
        internal virtual void OnSeriesViewerUpdated()
        {
            ScatterTriangulationSeries sb = (ScatterTriangulationSeries)GeographicXYModel.HostedSeries;
            // With no viewer both axes are cleared, and no cast to XamGeographicMap is tried.
            if (this.GeographicXYModel.SeriesViewer == null)
            {
                sb.XAxis = null;
                sb.YAxis = null;
                return;
            }
            sb.XAxis = ((XamGeographicMap)this.GeographicXYModel.SeriesViewer).XAxis;
            sb.YAxis = ((XamGeographicMap)this.GeographicXYModel.SeriesViewer).YAxis;
        }

        internal void LongitudeMemberPathUpdated()
        {
            ((ScatterTriangulationSeries)GeographicXYModel.HostedSeries).XMemberPath = this.GeographicXYModel.LongitudeMemberPath;
        }

        internal void LatitudeMemberPathUpdated()
        {
            ((ScatterTriangulationSeries)GeographicXYModel.HostedSeries).YMemberPath = this.GeographicXYModel.LatitudeMemberPath;
        }



        internal void TrianglesSourceUpdated()
        {
            ((ScatterTriangulationSeries)GeographicXYModel.HostedSeries).TrianglesSource = this.GeographicXYModel.TrianglesSource;
        }

        internal void TriangleVertexMemberPath1Updated()
        {
            ((ScatterTriangulationSeries)GeographicXYModel.HostedSeries).TriangleVertexMemberPath1 = this.GeographicXYModel.TriangleVertexMemberPath1;
        }

        internal void TriangleVertexMemberPath2Updated()
        {
            ((ScatterTriangulationSeries)GeographicXYModel.HostedSeries).TriangleVertexMemberPath2 = this.GeographicXYModel.TriangleVertexMemberPath2;
        }

        internal void TriangleVertexMemberPath3Updated()
        {
            ((ScatterTriangulationSeries)GeographicXYModel.HostedSeries).TriangleVertexMemberPath3 = this.GeographicXYModel.TriangleVertexMemberPath3;
        }
    }
}
