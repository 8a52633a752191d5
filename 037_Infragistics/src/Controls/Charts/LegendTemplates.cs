/*
 * Draws the small badges shown beside each series entry in a chart legend, then hands each badge,
 * with an owner and a title, to the legend's item content. A legend item render, either once per
 * series or once per discrete data item, picks a badge template and gets a drawing surface with
 * its rendering context. It passes both to CoreLegendItemRender, which sizes the surface, defers a
 * clear-and-draw of the badge template onto it, and updates the item content. Badge templates lay
 * out shapes on an 18 by 16 design grid scaled by ToX and ToY, take their fill from the data
 * context's item brush or the series brush, and for marker series draw the marker over the centre
 * through RenderMarkerTemplate. Templates are shared static instances, and the renders write
 * brush, outline and thickness values onto the data context they draw, so later readers of that
 * context see those values.
 */
using System;
using System.Linq;

using Infragistics.Portable.Components.Data;
using PointBase = Infragistics.Portable.Point;







using Infragistics.Portable.Runtime;



using Infragistics.Portable;
using Infragistics.Portable.Graphics;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Graphics.Shapes;




using Infragistics.Portable.Components;
using Infragistics.Portable.Components.Data;

namespace Infragistics.Controls.Charts {
    /// <summary>
    /// Holds shared template instances and the routines they point at. Apart from those instances
    /// it keeps no state; all drawing state lives on the series, the data context and the
    /// containers passed in.
    /// </summary>
    [WidgetIgnoreDepends("MarkerSeries")]
    [WidgetIgnoreDepends("FinancialSeries")]
    [WidgetIgnoreDepends("PieChartBase")]
    [WidgetIgnoreDepends("WaterfallSeries")]
    [WidgetIgnoreDepends("PieSliceDataContext")]
    [WidgetIgnoreDepends("Slice")]
    [WidgetIgnoreDepends("Series")]
    [WidgetIgnoreDepends("DataContext")]
    [WidgetIgnoreDepends("XamFunnelChart")]
    internal static class LegendTemplates {

        /// <summary>
        /// Design-grid size that ToX and ToY divide by, so changing it reshapes every scaled badge.
        /// CoreLegendItemRender uses the same 18 and 16 as literals, so the two must be kept in
        /// step by hand.
        /// </summary>
        private const double legendBadgeItemWidth = 18;
        private const double legendBadgeItemHeight = 16;

        /// <summary>
        /// Each badge template below pairs the no-op DefaultLegendItemMeasure with one render
        /// routine. They are single shared instances returned by ResolveLegendItemBadgeTemplate, so
        /// a change made to one through a returned reference affects every series that resolves it.
        /// </summary>
        private static readonly DataTemplate _line = new DataTemplate() {
            Measure = DefaultLegendItemMeasure,
            Render = LineBadgeTemplate
        };

        private static readonly DataTemplate _rect = new DataTemplate() {
            Measure = DefaultLegendItemMeasure,
            Render = RectBadgeTemplate
        };

        private static readonly DataTemplate _point = new DataTemplate() {
            Measure = DefaultLegendItemMeasure,
            Render = PointBadgeTemplate
        };

        private static readonly DataTemplate _financial = new DataTemplate() {
            Measure = DefaultLegendItemMeasure,
            Render = FinancialBadgeTemplate
        };

        private static readonly DataTemplate _financialIndicator = new DataTemplate() {
            Measure = DefaultLegendItemMeasure,
            Render = FinancialIndicatorBadgeTemplate
        };

        private static readonly DataTemplate _markerless = new DataTemplate() {
            Measure = DefaultLegendItemMeasure,
            Render = MarkerlessRectBadgeTemplate
        };

        private static readonly DataTemplate _markerlessLine = new DataTemplate() {
            Measure = DefaultLegendItemMeasure,
            Render = MarkerlessLineBadgeTemplate
        };

        private static readonly DataTemplate _positiveNegative = new DataTemplate() {
            Measure = DefaultLegendItemMeasure,
            Render = PositiveNegativeBadgeTemplate
        };

        private static readonly DataTemplate _scatterPolygon = new DataTemplate() {
            Measure = DefaultLegendItemMeasure,
            Render = ScatterPolygonBadgeTemplate
        };


        /// <summary>
        /// Legend item templates, as opposed to badge templates: _default draws one entry per
        /// series and _discrete one entry per data context of a series, and both go through
        /// CoreLegendItemRender.
        /// </summary>
        private static readonly DataTemplate _default = new DataTemplate() {
            Measure = DefaultLegendItemMeasure,
            Render = DefaultLegendItemRender
        };

        private static readonly DataTemplate _discrete = new DataTemplate() {
            Measure = DefaultDiscreteLegendItemMeasure,
            Render =  DefaultDiscreteLegendItemRender
        };


        /// <summary>
        /// Renders the single legend entry of a series. The badge template is the series' own
        /// LegendItemBadgeTemplate when set, else the standard one for its
        /// DefaultLegendItemBadgeTemplateType. The title falls back to "Series Title" when the
        /// series has none.
        /// </summary>
        internal static void DefaultLegendItemRender(DataTemplateRenderInfo info) {
            var scDc = (DataContext)(object)info.Data;
            var scSeries = (Series)(object)scDc.Series;
            var scBadgeTemplate = scSeries.LegendItemBadgeTemplate ?? ResolveLegendItemBadgeTemplate(scSeries.DefaultLegendItemBadgeTemplateType);
            var scTitle = scSeries.Title ?? "Series Title";

            // if we don't have a cached and ready series legend badge container, we should create one
            if (null == scSeries.CurrentLegendBadge && null != scSeries.SeriesViewer) {
                // The container and its rendering context are created once and cached on the
                // series, and only while the series has a SeriesViewer. Later renders reuse them,
                // so the cached context stays paired with the container it came from.
                scSeries.CurrentLegendBadge = scSeries.CreateLegendBadgeContainer();

                if (null != scSeries.CurrentLegendBadge) {
                    // If CreateLegendBadgeContainer returns null, no context is fetched, and the
                    // check below makes the method return without rendering anything.
                    scSeries.CurrentLegendBadgeRenderingContext = scSeries.CurrentLegendBadge.GetRenderingContext();
                }
            }

            // Nothing is rendered until the block above has produced a container for this series.
            if (null == scSeries.CurrentLegendBadge) {
                return;
            }
            // Prepares the cached container's context before CoreLegendItemRender defers any
            // drawing onto it.
            scSeries.CurrentLegendBadge.EnsureRenderContextReady();
            object scOwner = null;
            var scActualLegend = scSeries.ActualLegend;

            if (null != scActualLegend)
            {
                // The legend's external object becomes the "Owner" item of the content update;
                // without a legend the owner stays null.
                scOwner = scActualLegend.ExternalObject;
            }

            // info.Context, the legend's own context, is forwarded but not drawn on.
            // CoreLegendItemRender draws the badge on the series' cached badge context instead.
            CoreLegendItemRender(scSeries.CurrentLegendItemContent, scSeries.CurrentLegendBadge, scSeries.CurrentLegendBadgeRenderingContext, (object)info.Context, info.XPosition, info.YPosition, info.AvailableWidth, info.AvailableHeight, (object)info.Data, scTitle.ToString(), scBadgeTemplate, info.PassInfo, scOwner);
        }

        /// <summary>
        /// Renders one entry per discrete data item rather than per series. The badge container and
        /// its context come from GetDiscreteLegendBadgeInfo for this data context, and the item
        /// content comes from GetDiscreteLegendItem. The title comes from the context's ItemLabel
        /// and falls back to "Series Item".
        /// </summary>
        internal static void DefaultDiscreteLegendItemRender(DataTemplateRenderInfo info) {
            var scDc = (DataContext)(object)info.Data;
            var scSeries = (Series)(object)scDc.Series;
            var scBadgeTemplate = scSeries.LegendItemBadgeTemplate ?? ResolveLegendItemBadgeTemplate(scSeries.DefaultLegendItemBadgeTemplateType);
            var scTitle = scDc.ItemLabel ?? "Series Item";
            var scBadgeInfo = scSeries.GetDiscreteLegendBadgeInfo(scDc);
            // The badge returned for this data context is used directly, so
            // GetDiscreteLegendBadgeInfo must yield a non-null badge here.
            scBadgeInfo.Badge.EnsureRenderContextReady();

            object scOwner = null;
            if (null != scSeries.ActualLegend) {
                scOwner = scSeries.ActualLegend.ExternalObject;
            }

            // Passes the per-item content and the badge info's own context, so each discrete entry
            // draws on its own surface instead of the series' cached one.
            CoreLegendItemRender(scSeries.GetDiscreteLegendItem(scDc), scBadgeInfo.Badge, scBadgeInfo.Context, (object)info.Context, info.XPosition, info.YPosition, info.AvailableWidth, info.AvailableHeight, (object)info.Data, scTitle.ToString(), scBadgeTemplate, info.PassInfo, scOwner);
        }

        /// <summary>
        /// Shared pipeline for both legend item renders. When a template and a badge context exist,
        /// it measures the template against an 18 by 16 badge in pixel units, clamps the result,
        /// resizes the container, and defers a clear and a render onto it. Then, whenever a series
        /// is present, it pushes the container's native content and the owner into itemContent.
        /// When data is null or has no series, nothing at all happens.
        /// </summary>
        internal static void CoreLegendItemRender(CustomContent itemContent, CustomRenderingContainer badgeContainer, RenderingContext badgeContext, object context, double xPosition, double yPosition, double availableWidth, double availableHeight, object data, string title, DataTemplate template, DataTemplatePassInfo passInfo, object owner) {
            var scDc = (DataContext)data;
            if (null != scDc && null != scDc.Series) {
                // Without a template or a context the badge is not redrawn, but the content update
                // below still runs with whatever the container already holds.
                if (null != template && null != badgeContext) {
                    double scLegendBadgeItemWidth = (double)18;
                    double scLegendBadgeItemHeight = (double)16;

                    double scLegendBadgeWidth = DeviceUtils.ToPixelUnits(scLegendBadgeItemWidth);
                    double scLegendBadgeHeight = DeviceUtils.ToPixelUnits(scLegendBadgeItemHeight);

                    // Resets the container's relative position to the origin before sizing it.
                    badgeContainer.UpdateRelativePosition(0, 0);

                    // Measure starts at the full badge size in pixel units. A template's Measure
                    // may shrink or clear these values; the no-op measures used by every shared
                    // template leave them unchanged.
                    var scMeasureInfo = new DataTemplateMeasureInfo();
                    scMeasureInfo.PassInfo = passInfo;
                    scMeasureInfo.Context = badgeContext;
                    scMeasureInfo.RenderContext = badgeContext;
                    scMeasureInfo.Width = scLegendBadgeWidth;
                    scMeasureInfo.Height = scLegendBadgeHeight;
                    scMeasureInfo.Data = scDc;
                    if (null != template.Measure) {
                        template.Measure(scMeasureInfo);
                    }

                    DataTemplateRenderInfo scRenderInfo = new DataTemplateRenderInfo();
                    // NaN from the measure means the full badge size is used; any other value is
                    // capped at it. A measured width of 12 against a badge width of 18 stays 12,
                    // and 25 becomes 18. Infinity is not NaN, so it also reaches the cap through
                    // Math.Min. SetSize below truncates to int, so a width of 17.6 becomes 17.
                    scRenderInfo.AvailableWidth = double.IsNaN(scMeasureInfo.Width) ? scLegendBadgeWidth : Math.Min(scMeasureInfo.Width, scLegendBadgeWidth);
                    scRenderInfo.AvailableHeight = double.IsNaN(scMeasureInfo.Height) ? scLegendBadgeHeight : Math.Min(scMeasureInfo.Height, scLegendBadgeHeight);

                    // resize the container and rendercontext if needed
                    badgeContainer.SetSize((int)scRenderInfo.AvailableWidth, (int)scRenderInfo.AvailableHeight);

                    scRenderInfo.PassInfo = passInfo;
                    scRenderInfo.Context = badgeContext;
                    scRenderInfo.RenderContext = badgeContext;
                    scRenderInfo.Data = scDc;
                    // The badge is drawn at the container's own origin, because the container
                    // itself is what the legend places.
                    scRenderInfo.XPosition = (double)0;
                    scRenderInfo.YPosition = (double)0;

                    // Clearing and rendering are deferred onto the container against badgeContext.
                    // The lambda captures scRenderInfo and template, so the drawing uses the sizes
                    // computed here even if it runs later. Clearing first keeps earlier badge
                    // pixels from showing through when a cached container is reused.
                    badgeContainer.DeferAction(() => {
                        badgeContext.ClearRectangle(0, 0, scRenderInfo.AvailableWidth, scRenderInfo.AvailableHeight);

                        template.Render(scRenderInfo);
                    }, badgeContext);
                    badgeContainer.EnsureRefreshed();
                }

                // The item content gets the badge's native content under "Badge" and the owner
                // under "Owner", along with the data context's external form. This runs whether or
                // not the badge was redrawn above.
                CustomContentUpdateInfo itemInfo = new CustomContentUpdateInfo();
                itemInfo.SetItem("Badge", badgeContainer.NativeContent);
                itemInfo.SetItem("Owner", owner);

                itemContent.UpdateContent(scDc.ToExternalContext(), itemInfo);
            }
        }

        /// <summary>
        /// Draws a horizontal stroke through the vertical middle of the available area in the
        /// series thickness, then overlays the marker for marker series. The direct cast requires
        /// dc.Series to be a Series. For an 18 by 16 area the line runs from (0, 8) to (18, 8).
        /// </summary>
        internal static void LineBadgeTemplate(DataTemplateRenderInfo info) {
            DataContext dc = (DataContext)info.Data;
            var context = (RenderingContext)info.Context;

            Series s = (Series)dc.Series;
            // An explicit item brush wins over the series brush. The choice is stored on the data
            // context as ActualItemBrush, which the stroke below and later readers of the context
            // use.
            if (dc.ItemBrush != null)
            {
                dc.ActualItemBrush = dc.ItemBrush;
            } else
            {
                dc.ActualItemBrush = s.ActualBrush; // series actual brush
            }
            var line = new Line();
            line.X1 = (double)0;
            line.Y1 = (double)info.AvailableHeight / 2;
            line.X2 = (double)info.AvailableWidth;
            line.Y2 = (double)info.AvailableHeight / 2;

            line.StrokeThickness = s.ActualThickness; // series thickness
            line.Stroke = dc.ActualItemBrush;
            context.RenderLine(line);

            // now render the marker in the legend item
            MarkerSeries markerSeries = dc.Series as MarkerSeries;
            if (markerSeries != null && markerSeries.ActualMarkerTemplate != null && markerSeries.ActualMarkerTemplate.Render != null) {
                // The outline and the thickness of 2 written here stay on the data context after
                // the marker draw; RenderMarkerTemplate restores only the two brushes.
                dc.Outline = markerSeries.ActualMarkerOutline;
                dc.Thickness = (double)2;
                RenderMarkerTemplate(markerSeries.ActualMarkerTemplate, info);
            }

        }

        /// <summary>
        /// Draws a marker template centred on the badge, at most 11 by 11 in pixel units whatever
        /// the marker shape. For a badge of 18 by 16 the marker centre is at (9, 8). ItemBrush and
        /// ActualItemBrush are saved on entry and written back at the end. As a result, neither the
        /// temporary marker brush set here nor any brush change the marker template makes stays on
        /// the context.
        /// </summary>
        private static void RenderMarkerTemplate(DataTemplate template, DataTemplateRenderInfo info) {
            double theWidthPixels = DeviceUtils.ToPixelUnits((double)11); // marker width explicitly not based on marker shape
            double theHeightPixels = DeviceUtils.ToPixelUnits((double)11);
            var measureInfo = new DataTemplateMeasureInfo();
            measureInfo.PassInfo = info.PassInfo;
            measureInfo.Width = theWidthPixels;
            measureInfo.Height = theHeightPixels;
            measureInfo.Data = info.Data;
            measureInfo.Context = info.Context;
            measureInfo.RenderContext = info.RenderContext;

            DataContext dc = (DataContext)info.Data;
            Brush originalActualItemBrush = dc.ActualItemBrush;
            Brush originalItemBrush = dc.ItemBrush;

            // The series marker brush is used only when the context has no explicit ItemBrush.
            // Otherwise the ActualItemBrush chosen by the caller is kept for the marker.
            if (dc.Series is Series && dc.ItemBrush == null) {
                // set ActualItemBrush to MarkerSeries brush, fill, etc
                var series = (Series)dc.Series;
                dc.ActualItemBrush = series.GetActualMarkerBrush();
            }

            // Make measure pass to allow custom size changes
            if (template.Measure != null) {
                // The cap applies only when the template has a Measure; without one, the 11 by 11
                // starting values go straight to the render. With a Measure, a measured width of
                // 14 becomes 11, NaN or infinity becomes 11, and 8 is kept.
                template.Measure(measureInfo);

                // check if size is proper, if not there... cap it off.
                if (double.IsNaN(measureInfo.Width) || double.IsInfinity(measureInfo.Width) || measureInfo.Width > theWidthPixels) {
                    measureInfo.Width = theWidthPixels;
                }
                if (double.IsNaN(measureInfo.Height) || double.IsInfinity(measureInfo.Height) || measureInfo.Height > theHeightPixels) {
                    measureInfo.Height = theHeightPixels;
                }
            }

            DataTemplateRenderInfo renderInfo = new DataTemplateRenderInfo();
            renderInfo.PassInfo = info.PassInfo;
            renderInfo.AvailableWidth = measureInfo.Width;
            renderInfo.AvailableHeight = measureInfo.Height;
            // The marker gets its own capped size as available size and the badge centre as its
            // position, so marker templates are expected to draw around the given point.
            renderInfo.XPosition = (double)info.AvailableWidth / 2;
            renderInfo.YPosition = (double)info.AvailableHeight / 2;
            renderInfo.Data = info.Data;
            renderInfo.Context = info.Context;
            renderInfo.RenderContext = info.RenderContext;
            template.Render(renderInfo);

            dc.ItemBrush = originalItemBrush;
            dc.ActualItemBrush = originalActualItemBrush;
        }

        /// <summary>
        /// Picks ActualItemBrush for templates that accept an owner that is not a Series. An
        /// explicit ItemBrush comes first, then the series' ActualBrush.
        /// </summary>
        internal static void UpdateItemBrush(DataContext dc) {

            Series series = null;
            if (dc.Series is Series) {
                series = (Series)dc.Series;
            }
            if (dc.ItemBrush != null) {
                // if ItemBrush is set, that always has priority
                dc.ActualItemBrush = dc.ItemBrush;
            } else if (series != null) {
                // else series does have priority to drive dc ActualItemBrush
                dc.ActualItemBrush = series.ActualBrush;
            } else {
                // be safe and leave it as whatever it is atm
                dc.ActualItemBrush = dc.ItemBrush;
            }
        }

        /// <summary>
        /// Leaves the measure info untouched, so CoreLegendItemRender keeps the full badge size for
        /// every template that uses it.
        /// </summary>
        internal static void DefaultLegendItemMeasure(DataTemplateMeasureInfo info) {
            // do nothing
        }

        /// <summary>
        /// Used by _discrete; it keeps the starting size, so discrete badges also get the full
        /// badge area.
        /// </summary>
        internal static void DefaultDiscreteLegendItemMeasure(DataTemplateMeasureInfo info) {
            // do nothing
        }

        internal static void LegendItemBadgeMeasure(DataTemplateMeasureInfo info) {
            // do nothing
        }

        /// <summary>
        /// Maps a design-grid x (0 to 18) onto a full width as value / 18 * fullWidth. With a full
        /// width of 36, grid x 11 maps to 22; with 18 it stays 11.
        /// </summary>
        private static double ToX(double value, double fullWidth) {
            return (double)value / (double)legendBadgeItemWidth * fullWidth;
        }

        /// <summary>
        /// Same mapping for y against the 16-unit grid height. With a full height of 32, grid y 14
        /// maps to 28.
        /// </summary>
        private static double ToY(double value, double fullHeight) {
            return (double)value / (double)legendBadgeItemHeight * fullHeight;
        }

        /// <summary>
        /// Draws the block badge used for filled series. On the grid it runs from (0,5) down to
        /// (0,14), across to (11,14), arcs to (16,9), up to (16,0), across to (5,0) and arcs back
        /// to (0,5), so two opposite corners are rounded. Points scale through ToX and ToY against
        /// the badge size in pixel units rather than info.AvailableWidth, while the arc radius of 5
        /// is converted to pixel units directly. Marker series then get their marker drawn over the
        /// block.
        /// </summary>
        internal static void RectBadgeTemplate(DataTemplateRenderInfo info) {
            double scLegendBadgeWidth = DeviceUtils.ToPixelUnits((double)legendBadgeItemWidth);
            double scLegendBadgeHeight = DeviceUtils.ToPixelUnits((double)legendBadgeItemHeight);

            DataContext dc = (DataContext)info.Data;
            Object context = info.Context;
            // Must run before the fill is read below, since path.Fill takes the context's
            // ActualItemBrush.
            UpdateItemBrush(dc);

            var cr = (RenderingContext)context;
            var path = new Path();
            var pathGeometry = new PathGeometry();
            var pathFig = new PathFigure();
            pathFig.IsFilled = true;
            pathFig.StartPoint = new PointBase(ToX((double)0, scLegendBadgeWidth), ToY((double)5, scLegendBadgeHeight));
            pathFig.Segments.Add(new LineSegment(new PointBase(ToX((double)0, scLegendBadgeWidth), ToY((double)14, scLegendBadgeHeight))));
            pathFig.Segments.Add(new LineSegment(new PointBase(ToX((double)11, scLegendBadgeWidth), ToY((double)14, scLegendBadgeHeight))));
            pathFig.Segments.Add(new ArcSegment() {
                Size = new Size(DeviceUtils.ToPixelUnits((double)5), DeviceUtils.ToPixelUnits((double)5)),
                IsLargeArc = false,
                Point = new PointBase(ToX((double)16, scLegendBadgeWidth), ToY((double)9, scLegendBadgeHeight))
            });
            pathFig.Segments.Add(new LineSegment(new PointBase(ToX((double)16, scLegendBadgeWidth), ToY((double)0, scLegendBadgeHeight))));
            pathFig.Segments.Add(new LineSegment(new PointBase(ToX((double)5, scLegendBadgeWidth), ToY((double)0, scLegendBadgeHeight))));
            pathFig.Segments.Add(new ArcSegment() {
                Size = new Size(DeviceUtils.ToPixelUnits((double)5), DeviceUtils.ToPixelUnits((double)5)),
                IsLargeArc = false,
                Point = new PointBase(ToX((double)0, scLegendBadgeWidth), ToY((double)5, scLegendBadgeHeight))
            });
            pathGeometry.Figures.Add(pathFig);
            path.Data = pathGeometry;
            // Stroke thickness and outline come only from a Series. For any other owner, the path
            // keeps the stroke values it was constructed with.
            if (dc.Series is Series) {
                path.StrokeThickness = ((Series)dc.Series).ActualThickness; // series actual thickness override
                path.Stroke = (Brush)((Series)dc.Series).ActualOutline;
            }
            // The fill is the brush UpdateItemBrush stored, so an explicit ItemBrush on the
            // context overrides the series brush.
            path.Fill = dc.ActualItemBrush;
            cr.RenderPath(path);

            // now render the marker in the legend badge item
            MarkerSeries markerSeries = dc.Series as MarkerSeries;
            if (markerSeries != null && markerSeries.ActualMarkerTemplate != null && markerSeries.ActualMarkerTemplate.Render != null) {
                // The series outline is copied to the context so the marker template can use it;
                // it stays set after the marker draw.
                if (dc.Series is Series) {
                    dc.Outline = ((Series)dc.Series).ActualOutline; // series actual outline
                }
                RenderMarkerTemplate(markerSeries.ActualMarkerTemplate, info);
            }
        }

        /// <summary>
        /// Same block shape, scaling and brush rules as RectBadgeTemplate, with no marker overlay
        /// even for marker series.
        /// </summary>
        internal static void MarkerlessRectBadgeTemplate(DataTemplateRenderInfo info) {
            double scLegendBadgeWidth = DeviceUtils.ToPixelUnits((double)legendBadgeItemWidth);
            double scLegendBadgeHeight = DeviceUtils.ToPixelUnits((double)legendBadgeItemHeight);

            DataContext dc = (DataContext)info.Data;
            Object context = info.Context;
            UpdateItemBrush(dc);

            var path = new Path();
            var pathGeometry = new PathGeometry();
            var pathFig = new PathFigure();
            pathFig.IsFilled = true;
            pathFig.StartPoint = new PointBase(ToX((double)0, scLegendBadgeWidth), ToY((double)5, scLegendBadgeHeight));
            pathFig.Segments.Add(new LineSegment(new PointBase(ToX((double)0, scLegendBadgeWidth), ToY((double)14, scLegendBadgeHeight))));
            pathFig.Segments.Add(new LineSegment(new PointBase(ToX((double)11, scLegendBadgeWidth), ToY((double)14, scLegendBadgeHeight))));
            pathFig.Segments.Add(new ArcSegment() {
                Size = new Size(DeviceUtils.ToPixelUnits((double)5), DeviceUtils.ToPixelUnits((double)5)),
                IsLargeArc = false,
                Point = new PointBase(ToX((double)16, scLegendBadgeWidth), ToY((double)9, scLegendBadgeHeight))
            });
            pathFig.Segments.Add(new LineSegment(new PointBase(ToX((double)16, scLegendBadgeWidth), ToY((double)0, scLegendBadgeHeight))));
            pathFig.Segments.Add(new LineSegment(new PointBase(ToX((double)5, scLegendBadgeWidth), ToY((double)0, scLegendBadgeHeight))));
            pathFig.Segments.Add(new ArcSegment() {
                Size = new Size(DeviceUtils.ToPixelUnits((double)5), DeviceUtils.ToPixelUnits((double)5)),
                IsLargeArc = false,
                Point = new PointBase(ToX((double)0, scLegendBadgeWidth), ToY((double)5, scLegendBadgeHeight))
            });
            pathGeometry.Figures.Add(pathFig);
            path.Data = pathGeometry;
            if (dc.Series is Series) {
                path.StrokeThickness = ((Series)dc.Series).ActualThickness; // series actual thickness override
                path.Stroke = (Brush)((Series)dc.Series).ActualOutline;
            }
            path.Fill = dc.ActualItemBrush;
            var cr = (RenderingContext)context;
            cr.RenderPath(path);
        }

        /// <summary>
        /// Horizontal mid-height stroke like LineBadgeTemplate, but it never draws a marker.
        /// dc.Series must be a Series for the direct cast.
        /// </summary>
        internal static void MarkerlessLineBadgeTemplate(DataTemplateRenderInfo info) {
            DataContext dc = (DataContext)info.Data;
            Object context = info.Context;

            Series s = (Series)dc.Series;
            if (dc.ItemBrush != null)
            {
                dc.ActualItemBrush = dc.ItemBrush;
            } else
            {
                dc.ActualItemBrush = s.ActualBrush; // series actual brush
            }
            var line = new Line();
            line.X1 = (double)0;
            line.Y1 = (double)info.AvailableHeight / 2;
            line.X2 = (double)info.AvailableWidth;
            line.Y2 = (double)info.AvailableHeight / 2;
            line.StrokeThickness = s.ActualThickness; // series thickness
            line.Stroke = dc.ActualItemBrush;
            var cr = (RenderingContext)context;
            cr.RenderLine(line);
        }

        /// <summary>
        /// Draws only the marker of a marker series. For any other series, or a marker series
        /// without a marker template that has a Render, nothing is drawn beyond the clear done by
        /// CoreLegendItemRender. The brush is still resolved first so the marker and the context
        /// see the right ActualItemBrush.
        /// </summary>
        internal static void PointBadgeTemplate(DataTemplateRenderInfo info) {
            DataContext dc = (DataContext)info.Data;
            UpdateItemBrush(dc);

            // now render the marker in the legend badge item
            MarkerSeries markerSeries = dc.Series as MarkerSeries;
            if (markerSeries != null && markerSeries.ActualMarkerTemplate != null && markerSeries.ActualMarkerTemplate.Render != null) {
                if (dc.Series is Series) {
                    dc.Outline = ((Series)dc.Series).ActualOutline; // series actual outline
                }
                RenderMarkerTemplate(markerSeries.ActualMarkerTemplate, info);
            }
        }

        /// <summary>
        /// Draws the block split along its diagonal from grid (0,14) to (16,0) into two filled
        /// halves. bottomPath covers the side holding the rounded corner from (0,5) to (5,0), and
        /// topPath the side holding the rounded corner from (11,14) to (16,9). The first half uses
        /// the resolved item brush; the second gets a fill here only from a WaterfallSeries
        /// NegativeBrush. Marker series then get a marker overlay.
        /// </summary>
        internal static void PositiveNegativeBadgeTemplate(DataTemplateRenderInfo info) {
            double scLegendBadgeWidth = DeviceUtils.ToPixelUnits((double)legendBadgeItemWidth);
            double scLegendBadgeHeight = DeviceUtils.ToPixelUnits((double)legendBadgeItemHeight);

            DataContext dc = (DataContext)info.Data;
            Object context = info.Context;
            Series s = (Series)dc.Series;

            // The brush is chosen inline here, and the direct cast above requires dc.Series to be
            // a Series.
            if (dc.ItemBrush != null)
            {
                dc.ActualItemBrush = dc.ItemBrush;
            } else
            {
                dc.ActualItemBrush = s.ActualBrush; // series actual brush
            }

            var bottomPath = new Path();
            var bottomPathGeometry = new PathGeometry();
            var bottomPathFig = new PathFigure();
            bottomPathFig.IsFilled = true;
            bottomPathFig.StartPoint = new PointBase(ToX((double)0, scLegendBadgeWidth), ToY((double)5, scLegendBadgeHeight));
            bottomPathFig.Segments.Add(new LineSegment(new PointBase(ToX((double)0, scLegendBadgeWidth), ToY((double)14, scLegendBadgeHeight))));
            bottomPathFig.Segments.Add(new LineSegment(new PointBase(ToX((double)16, scLegendBadgeWidth), ToY((double)0, scLegendBadgeHeight))));
            bottomPathFig.Segments.Add(new LineSegment(new PointBase(ToX((double)5, scLegendBadgeWidth), ToY((double)0, scLegendBadgeHeight))));
            bottomPathFig.Segments.Add(new ArcSegment() {
                Size = new Size(DeviceUtils.ToPixelUnits((double)5), DeviceUtils.ToPixelUnits((double)5)),
                IsLargeArc = false,
                Point = new PointBase(ToX((double)0, scLegendBadgeWidth), ToY((double)5, scLegendBadgeHeight))
            });

            bottomPathGeometry.Figures.Add(bottomPathFig);
            bottomPath.Data = bottomPathGeometry;
            if (dc.Series is Series) {
                bottomPath.StrokeThickness = ((Series)dc.Series).ActualThickness; // series actual thickness override
                bottomPath.Stroke = (Brush)((Series)dc.Series).ActualOutline;
            }
            bottomPath.Fill = dc.ActualItemBrush;

            var topPath = new Path();
            var topPathGeometry = new PathGeometry();
            var topPathFig = new PathFigure();
            topPathFig.IsFilled = true;
            topPathFig.StartPoint = new PointBase(ToX((double)0, scLegendBadgeWidth), ToY((double)14, scLegendBadgeHeight));
            topPathFig.Segments.Add(new LineSegment(new PointBase(ToX((double)11, scLegendBadgeWidth), ToY((double)14, scLegendBadgeHeight))));
            topPathFig.Segments.Add(new ArcSegment() {
                Size = new Size(DeviceUtils.ToPixelUnits((double)5), DeviceUtils.ToPixelUnits((double)5)),
                IsLargeArc = false,
                Point = new PointBase(ToX((double)16, scLegendBadgeWidth), ToY((double)9, scLegendBadgeHeight))
            });
            topPathFig.Segments.Add(new LineSegment(new PointBase(ToX((double)16, scLegendBadgeWidth), ToY((double)0, scLegendBadgeHeight))));
            topPathGeometry.Figures.Add(topPathFig);
            topPath.Data = topPathGeometry;
            if (dc.Series is Series) {
                topPath.StrokeThickness = ((Series)dc.Series).ActualThickness; // series actual thickness override
                topPath.Stroke = (Brush)((Series)dc.Series).ActualOutline;
            }

            // take waterfall negative brush
            if (dc.Series is WaterfallSeries) {
                topPath.Fill = ((WaterfallSeries)dc.Series).NegativeBrush;
            }

            var cr = (RenderingContext)context;
            // Draw order matters along the shared diagonal: the second path's fill and stroke are
            // drawn over the first.
            cr.RenderPath(bottomPath);
            cr.RenderPath(topPath);

            // now render the marker in the legend badge item
            MarkerSeries markerSeries = dc.Series as MarkerSeries;
            if (markerSeries != null && markerSeries.ActualMarkerTemplate != null && markerSeries.ActualMarkerTemplate.Render != null) {
                if (dc.Series is Series) {
                    dc.Outline = ((Series)dc.Series).ActualOutline;
                }
                RenderMarkerTemplate(markerSeries.ActualMarkerTemplate, info);
            }
        }

        /// <summary>
        /// Same two-half block and draw order as PositiveNegativeBadgeTemplate, without a marker
        /// overlay. Only a FinancialSeries supplies the second half's fill, from its NegativeBrush.
        /// dc.Series must be a Series for the direct cast.
        /// </summary>
        internal static void FinancialBadgeTemplate(DataTemplateRenderInfo info) {
            double scLegendBadgeWidth = DeviceUtils.ToPixelUnits((double)legendBadgeItemWidth);
            double scLegendBadgeHeight = DeviceUtils.ToPixelUnits((double)legendBadgeItemHeight);

            DataContext dc = (DataContext)info.Data;
            Object context = info.Context;
            Series s = (Series)dc.Series;

            if (dc.ItemBrush != null)
            {
                dc.ActualItemBrush = dc.ItemBrush;
            } else
            {
                dc.ActualItemBrush = s.ActualBrush; // series actual brush
            }

            var bottomPath = new Path();
            var bottomPathGeometry = new PathGeometry();
            var bottomPathFig = new PathFigure();
            bottomPathFig.IsFilled = true;
            bottomPathFig.StartPoint = new PointBase(ToX(0, scLegendBadgeWidth), ToY(5, scLegendBadgeHeight));
            bottomPathFig.Segments.Add(new LineSegment(new PointBase(ToX(0, scLegendBadgeWidth), ToY(14, scLegendBadgeHeight))));
            bottomPathFig.Segments.Add(new LineSegment(new PointBase(ToX(16, scLegendBadgeWidth), ToY(0, scLegendBadgeHeight))));
            bottomPathFig.Segments.Add(new LineSegment(new PointBase(ToX(5, scLegendBadgeWidth), ToY(0, scLegendBadgeHeight))));
            bottomPathFig.Segments.Add(new ArcSegment() {
                Size = new Size(DeviceUtils.ToPixelUnits((double)5), DeviceUtils.ToPixelUnits((double)5)),
                IsLargeArc = false,
                Point = new PointBase(ToX(0, scLegendBadgeWidth), ToY(5, scLegendBadgeHeight))
            });

            bottomPathGeometry.Figures.Add(bottomPathFig);
            bottomPath.Data = bottomPathGeometry;

            if (dc.Series is Series) {
                bottomPath.StrokeThickness = ((Series)dc.Series).ActualThickness; // series actual thickness override
                bottomPath.Stroke = (Brush)((Series)dc.Series).ActualOutline;
            }
            bottomPath.Fill = dc.ActualItemBrush;

            var topPath = new Path();
            var topPathGeometry = new PathGeometry();
            var topPathFig = new PathFigure();
            topPathFig.IsFilled = true;
            topPathFig.StartPoint = new PointBase(ToX(0, scLegendBadgeWidth), ToY(14, scLegendBadgeHeight));
            topPathFig.Segments.Add(new LineSegment(new PointBase(ToX(11, scLegendBadgeWidth), ToY(14, scLegendBadgeHeight))));
            topPathFig.Segments.Add(new ArcSegment() {
                Size = new Size(DeviceUtils.ToPixelUnits((double)5), DeviceUtils.ToPixelUnits((double)5)),
                IsLargeArc = false,
                Point = new PointBase(ToX(16, scLegendBadgeWidth), ToY(9, scLegendBadgeHeight))
            });
            topPathFig.Segments.Add(new LineSegment(new PointBase(ToX(16, scLegendBadgeWidth), ToY(0, scLegendBadgeHeight))));
            topPathGeometry.Figures.Add(topPathFig);
            topPath.Data = topPathGeometry;
            if (dc.Series is Series) {
                topPath.StrokeThickness = ((Series)dc.Series).ActualThickness; // series actual thickness override
                topPath.Stroke = (Brush)((Series)dc.Series).ActualOutline;
            }
            // take financial negative brush
            if (dc.Series is FinancialSeries) {
                topPath.Fill = ((FinancialSeries)dc.Series).NegativeBrush;
            }

            var cr = (RenderingContext)context;
            cr.RenderPath(bottomPath);
            cr.RenderPath(topPath);
        }

        /// <summary>
        /// Same shapes, brushes and draw order as FinancialBadgeTemplate, kept as a separate
        /// template instance so it can be resolved through its own badge kind.
        /// </summary>
        internal static void FinancialIndicatorBadgeTemplate(DataTemplateRenderInfo info) {
            double scLegendBadgeWidth = DeviceUtils.ToPixelUnits((double)legendBadgeItemWidth);
            double scLegendBadgeHeight = DeviceUtils.ToPixelUnits((double)legendBadgeItemHeight);

            DataContext dc = (DataContext)info.Data;
            Object context = info.Context;
            Series s = (Series)dc.Series;

            if (dc.ItemBrush != null)
            {
                dc.ActualItemBrush = dc.ItemBrush;
            } else
            {
                dc.ActualItemBrush = s.ActualBrush; // series actual brush
            }

            var bottomPath = new Path();
            var bottomPathGeometry = new PathGeometry();
            var bottomPathFig = new PathFigure();
            bottomPathFig.IsFilled = true;
            bottomPathFig.StartPoint = new PointBase(ToX(0, scLegendBadgeWidth), ToY(5, scLegendBadgeHeight));
            bottomPathFig.Segments.Add(new LineSegment(new PointBase(ToX(0, scLegendBadgeWidth), ToY(14, scLegendBadgeHeight))));
            bottomPathFig.Segments.Add(new LineSegment(new PointBase(ToX(16, scLegendBadgeWidth), ToY(0, scLegendBadgeHeight))));
            bottomPathFig.Segments.Add(new LineSegment(new PointBase(ToX(5, scLegendBadgeWidth), ToY(0, scLegendBadgeHeight))));
            bottomPathFig.Segments.Add(new ArcSegment() {
                Size = new Size(DeviceUtils.ToPixelUnits((double)5), DeviceUtils.ToPixelUnits((double)5)),
                IsLargeArc = false,
                Point = new PointBase(ToX(0, scLegendBadgeWidth), ToY(5, scLegendBadgeHeight)),
            });

            bottomPathGeometry.Figures.Add(bottomPathFig);
            bottomPath.Data = bottomPathGeometry;
            if (dc.Series is Series) {
                bottomPath.StrokeThickness = ((Series)dc.Series).ActualThickness; // series actual thickness override
                bottomPath.Stroke = (Brush)((Series)dc.Series).ActualOutline;
            }
            bottomPath.Fill = dc.ActualItemBrush;

            var topPath = new Path();
            var topPathGeometry = new PathGeometry();
            var topPathFig = new PathFigure();
            topPathFig.IsFilled = true;
            topPathFig.StartPoint = new PointBase(ToX(0, scLegendBadgeWidth), ToY(14, scLegendBadgeHeight));
            topPathFig.Segments.Add(new LineSegment(new PointBase(ToX(11, scLegendBadgeWidth), ToY(14, scLegendBadgeHeight))));
            topPathFig.Segments.Add(new ArcSegment() {
                Size = new Size(DeviceUtils.ToPixelUnits((double)5), DeviceUtils.ToPixelUnits((double)5)),
                IsLargeArc = false,
                Point = new PointBase(ToX(16, scLegendBadgeWidth), ToY(9, scLegendBadgeHeight))
            });
            topPathFig.Segments.Add(new LineSegment(new PointBase(16, 0)));
            topPathGeometry.Figures.Add(topPathFig);
            topPath.Data = topPathGeometry;
            if (dc.Series is Series) {
                topPath.StrokeThickness = ((Series)dc.Series).ActualThickness; // series actual thickness override
                topPath.Stroke = (Brush)((Series)dc.Series).ActualOutline;
            }
            // take financial negative brush
            if (dc.Series is FinancialSeries) {
                topPath.Fill = ((FinancialSeries)dc.Series).NegativeBrush;
            }

            var cr = (RenderingContext)context;
            cr.RenderPath(bottomPath);
            cr.RenderPath(topPath);
        }

        /// <summary>
        /// Draws a 16 by 16 square filled with the resolved item brush and a vertical line at x 8
        /// with thickness 2, stroked with the context outline. These coordinates are used as
        /// written, without ToX, ToY or pixel conversion, unlike the block badges.
        /// </summary>
        internal static void ScatterPolygonBadgeTemplate(DataTemplateRenderInfo info) {
            DataContext dc = (DataContext)info.Data;
            Object context = info.Context;
            UpdateItemBrush(dc);
            // An owner that is not a Series is accepted here. The outline copy is then skipped,
            // and the line uses whatever Outline the context already held.
            Series s = dc.Series is Series ? (Series)dc.Series : null;
            if (s != null) {
                dc.Outline = s.ActualOutline;
            }

            var path = new Path();
            var geo = new PathGeometry();
            var fig = new PathFigure() { IsClosed = true, IsFilled = true };
            fig.StartPoint = new PointBase(0, 0);
            fig.Segments.Add(new LineSegment(new PointBase(16, 0)));
            fig.Segments.Add(new LineSegment(new PointBase(16, 16)));
            fig.Segments.Add(new LineSegment(new PointBase(0, 16)));
            fig.Segments.Add(new LineSegment(new PointBase(0, 0)));
            geo.Figures.Add(fig);
            path.Data = geo;
            path.Fill = (Brush)dc.ActualItemBrush; // series actual brush

            var cr = (RenderingContext)context;
            cr.RenderPath(path);

            var line = new Line() { X1 = 8, X2 = 8, Y1 = 0, Y2 = 16 };
            line.Stroke = dc.Outline; // series actual outline
            line.StrokeThickness = 2;
            cr.RenderLine(line);
        }

        /// <summary>
        /// Maps a standard badge kind to its shared template. Any value not listed falls back to
        /// the rounded block of _rect.
        /// </summary>
        internal static DataTemplate ResolveLegendItemBadgeTemplate(StandardLegendBadges type) {
            switch (type) {
                case StandardLegendBadges.Line: return _line;
                case StandardLegendBadges.Rect: return _rect;
                case StandardLegendBadges.Point: return _point;
                case StandardLegendBadges.Financial: return _financial;
                case StandardLegendBadges.FinancialIndicator: return _financialIndicator;
                case StandardLegendBadges.Markerless: return _markerless;
                case StandardLegendBadges.MarkerlessLine: return _markerlessLine;
                case StandardLegendBadges.PositiveNegative: return _positiveNegative;
                case StandardLegendBadges.ScatterPolygon: return _scatterPolygon;
                default: return _rect;
            }
        }

        /// <summary>
        /// Maps a legend item kind to its shared template. Any value not listed gets the per-series
        /// _default.
        /// </summary>
        internal static DataTemplate ResolveLegendItemTemplate(StandardLegendItems type) {
            switch (type) {
                case StandardLegendItems.Default: return _default;
                case StandardLegendItems.Discrete: return _discrete;
                default: return _default;
            }
        }

    }
}
