/*
 * Renders and measures legend entries for pie and doughnut slices. The item renderers read the
 * slice context from the template info and take the owning series' badge template, badge
 * information and legend object. They then pass these, with the label text and layout bounds, to
 * the shared legend item renderer. The badge templates draw a rectangle inset by the slice's
 * stroke thickness, using the slice's fill, outline and optional opacity. The measure callbacks
 * leave the info unchanged.
 */
namespace Infragistics.Controls.Charts
{
	internal static class PieLegendTemplates
	{
		internal static void DefaultLegendItemMeasure(Infragistics.Portable.Components.Data.DataTemplateMeasureInfo info)
		{
		}

		internal static void LegendItemBadgeMeasure(Infragistics.Portable.Components.Data.DataTemplateMeasureInfo info)
		{
		}

		internal static void PieLegendItemRender(Infragistics.Portable.Components.Data.DataTemplateRenderInfo info)
		{
			// info.Data must be a PieSliceDataContext whose Series is a PieChartBase, or these
			// casts throw InvalidCastException.
			Infragistics.Controls.Charts.PieSliceDataContext dicontext = (Infragistics.Controls.Charts.PieSliceDataContext
				)info.Data;
			Infragistics.Controls.Charts.PieChartBase owner = (Infragistics.Controls.Charts.PieChartBase
				)dicontext.Series;
			Infragistics.Portable.Components.Data.DataTemplate itemTemplate = owner.LegendItemBadgeTemplate;
			// A null legend label falls back to a fixed default text, so the ToString call below
			// always has an object to work on.
			System.Object itemLabel = dicontext.LegendLabel ?? "Pie Item";
			Infragistics.Controls.Charts.DiscreteLegendBadgeInformation dlbi = owner.GetDiscreteLegendBadgeInfo
				(dicontext);
			// The badge's render context is made ready before the shared renderer draws the badge.
			dlbi.Badge.EnsureRenderContextReady();
			System.Object legendObject = null;
			Infragistics.Controls.Charts.LegendBase l = owner.Legend;
			// With no legend attached, a null legend object is passed through.
			if (l != null)
			{
				legendObject = l.ExternalObject;
			}
			Infragistics.Controls.Charts.LegendTemplates.CoreLegendItemRender(owner.GetDiscreteLegendItem
				(dicontext), dlbi.Badge, dlbi.Context, (System.Object)info.Context, info.XPosition
				, info.YPosition, info.AvailableWidth, info.AvailableHeight, (System.Object)info.
				Data, itemLabel.ToString(), itemTemplate, info.PassInfo, legendObject);
		}

		internal static void PieBadgeTemplate(Infragistics.Portable.Components.Data.DataTemplateRenderInfo info)
		{
			Infragistics.Controls.Charts.PieSliceDataContext dicontext = (Infragistics.Controls.Charts.PieSliceDataContext
				)info.Data;
			System.Object rcontext = (System.Object)info.Context;
			if (dicontext.ItemBrush != null)
			{
				dicontext.ActualItemBrush = dicontext.ItemBrush;
			}
			else
			{
				dicontext.ActualItemBrush = dicontext.ItemBrush;
			}
			Infragistics.RenderingContext context = (Infragistics.RenderingContext)rcontext;
			Infragistics.Controls.Charts.Slice slice = dicontext.Slice;
			Infragistics.Portable.Graphics.Shapes.Rectangle slicePath = new Infragistics.Portable.Graphics.Shapes.Rectangle
				();
			double stBase = slice.StrokeThickness;
			// The rectangle is inset by the stroke thickness on each side, plus 2 more pixels of
			// width. For example, 20x14 available with stroke 1 gives width 16, height 12, left 2
			// and top 1.
			slicePath.Width = info.AvailableWidth - (stBase * 2) - 2;
			slicePath.Height = info.AvailableHeight - (stBase * 2);
			slicePath.CanvasLeft = stBase + 1;
			slicePath.CanvasTop = stBase;
			slicePath.StrokeThickness = stBase;
			// A NaN opacity leaves the rectangle's default opacity in place.
			if (!System.Double.IsNaN(dicontext.Opacity))
			{
				slicePath.Opacity = dicontext.Opacity;
			}
			// The fill and stroke come straight from the context's ItemBrush and Outline.
			slicePath.Fill = dicontext.ItemBrush;
			slicePath.Stroke = dicontext.Outline;
			context.RenderRectangle(slicePath);
		}

		internal static void DoughnutLegendItemRender(Infragistics.Portable.Components.Data.DataTemplateRenderInfo info)
		{
			Infragistics.Controls.Charts.PieSliceDataContext dicontext = (Infragistics.Controls.Charts.PieSliceDataContext
				)info.Data;
			// Same flow as the pie item renderer, except the series must be a RingSeriesBase and
			// the label fallback text differs.
			Infragistics.Controls.Charts.RingSeriesBase owner = (Infragistics.Controls.Charts.RingSeriesBase
				)dicontext.Series;
			Infragistics.Portable.Components.Data.DataTemplate itemTemplate = owner.LegendItemBadgeTemplate;
			System.Object itemLabel = dicontext.LegendLabel ?? "Doughnut Item";
			Infragistics.Controls.Charts.DiscreteLegendBadgeInformation dlbi = owner.GetDiscreteLegendBadgeInfo
				(dicontext);
			dlbi.Badge.EnsureRenderContextReady();
			System.Object legendObject = null;
			Infragistics.Controls.Charts.LegendBase l = owner.Legend;
			if (l != null)
			{
				legendObject = l.ExternalObject;
			}
			Infragistics.Controls.Charts.LegendTemplates.CoreLegendItemRender(owner.GetDiscreteLegendItem
				(dicontext), dlbi.Badge, dlbi.Context, (System.Object)info.Context, info.XPosition
				, info.YPosition, info.AvailableWidth, info.AvailableHeight, (System.Object)info.
				Data, itemLabel.ToString(), itemTemplate, info.PassInfo, legendObject);
		}

		internal static void DoughnutBadgeTemplate(Infragistics.Portable.Components.Data.DataTemplateRenderInfo info)
		{
			Infragistics.Controls.Charts.PieSliceDataContext dicontext = (Infragistics.Controls.Charts.PieSliceDataContext
				)info.Data;
			System.Object rcontext = (System.Object)info.Context;
			if (dicontext.ItemBrush != null)
			{
				dicontext.ActualItemBrush = dicontext.ItemBrush;
			}
			else
			{
				dicontext.ActualItemBrush = dicontext.ItemBrush;
			}
			Infragistics.RenderingContext context = (Infragistics.RenderingContext)rcontext;
			Infragistics.Controls.Charts.Slice slice = dicontext.Slice;
			Infragistics.Portable.Graphics.Shapes.Rectangle slicePath = new Infragistics.Portable.Graphics.Shapes.Rectangle
				();
			// Uses the same inset geometry as the pie badge, so pie and doughnut legend badges
			// match in size.
			double stBase = slice.StrokeThickness;
			slicePath.Width = info.AvailableWidth - (stBase * 2) - 2;
			slicePath.Height = info.AvailableHeight - (stBase * 2);
			slicePath.CanvasLeft = stBase + 1;
			slicePath.CanvasTop = stBase;
			slicePath.StrokeThickness = stBase;
			if (!System.Double.IsNaN(dicontext.Opacity))
			{
				slicePath.Opacity = dicontext.Opacity;
			}
			slicePath.Fill = dicontext.ItemBrush;
			slicePath.Stroke = dicontext.Outline;
			context.RenderRectangle(slicePath);
		}
	}
}
