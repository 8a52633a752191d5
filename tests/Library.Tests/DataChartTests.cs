using System;
using System.Drawing;
using Infragistics.Controls.Charts;
using Infragistics.Portable;
using Infragistics.Portable.Components.Data;
using Xunit;
using PBrush = Infragistics.Portable.Graphics.Media.Brush;

namespace Library.Tests
{
	/// <summary>
	/// Part 037 (with 036): the data chart's legend drawing through the portable platform. The
	/// public controls refuse without a licence, so the test draws a series' legend item with
	/// the chart's own legend templates, as the legend does.
	/// </summary>
	public class DataChartTests
	{
		/// <summary>
		/// Keeps what a legend item is given (its badge picture and owner).
		/// </summary>
		private class LegendItem : CustomContent
		{
			public CustomContentUpdateInfo Info;

			protected override object UpdateNativeContent(object data, object currentContent, CustomContentUpdateInfo updateInfo)
			{
				this.Info = updateInfo;
				return data;
			}
		}

		[Fact]
		public void LegendItemBadgeIsDrawnInTheSeriesBrush()
		{
			var series = new StackedLineSeries
			{
				Title = "Sales",
				ActualBrush = new PBrush { Fill = "#ffff0000" },
				ActualOutline = new PBrush { Fill = "#ffff0000" },
				ActualThickness = 1,
				DefaultLegendItemBadgeTemplateType = StandardLegendBadges.Rect,
				SeriesViewer = new XamDataChart(),
			};
			var item = new LegendItem();
			series.CurrentLegendItemContent = item;

			LegendTemplates.DefaultLegendItemRender(new DataTemplateRenderInfo { Data = new DataContext { Series = series }, AvailableWidth = 100, AvailableHeight = 20 });

			// The badge is the 18 by 16 rounded rectangle, filled with the series brush.
			var badge = Assert.IsType<Bitmap>(item.Info.GetItem("Badge"));
			Assert.Equal(new System.Drawing.Size(18, 16), badge.Size);
			Color middle = badge.GetPixel(8, 7);
			Assert.True(middle.R > 200 && middle.G < 50 && middle.A > 200, middle.ToString());
			Assert.Equal(0, badge.GetPixel(17, 15).A);
		}

		[Fact]
		public void LegendItemBadgeIsDrawnByATemplateThatOnlyRenders()
		{
			bool rendered = false;
			var series = new StackedLineSeries
			{
				LegendItemBadgeTemplate = new DataTemplate { Render = info => rendered = true },
				SeriesViewer = new XamDataChart(),
			};
			var item = new LegendItem();
			series.CurrentLegendItemContent = item;

			LegendTemplates.DefaultLegendItemRender(new DataTemplateRenderInfo { Data = new DataContext { Series = series }, AvailableWidth = 100, AvailableHeight = 20 });

			Assert.True(rendered);
			Assert.IsType<Bitmap>(item.Info.GetItem("Badge"));
		}
	}
}
