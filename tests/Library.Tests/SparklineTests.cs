using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Controls.Charts;
using Infragistics.Controls.Charts.Messaging;
using Visibility = Infragistics.Portable.Components.UI.Visibility;
using Infragistics.Portable.VisualData;
using Infragistics.Win.DataVisualization;
using Xunit;
using PBrush = Infragistics.Portable.Graphics.Media.Brush;

namespace Library.Tests
{
	/// <summary>
	/// Part 007: the sparkline drawn through the portable platform onto a bitmap. The public
	/// control refuses without a licence, so the tests use the sparkline under it, as it does.
	/// </summary>
	public class SparklineTests : IDisposable
	{
		private readonly Control _host = new Control();
		private readonly GDIComponentProxy _proxy;

		public SparklineTests()
		{
			_proxy = new GDIComponentProxy(_host);
		}

		public void Dispose()
		{
			_proxy.Dispose();
			_host.Dispose();
		}

		private class Sale
		{
			public string Month { get; set; }
			public double Amount { get; set; }
		}

		/// <summary>
		/// Values 1, 5, 3, 9 and 2: the lowest is Jan (first), the highest is Apr (index 3), and
		/// the last is May.
		/// </summary>
		private static readonly Sale[] Sales =
		{
			new Sale { Month = "Jan", Amount = 1 }, new Sale { Month = "Feb", Amount = 5 }, new Sale { Month = "Mar", Amount = 3 },
			new Sale { Month = "Apr", Amount = 9 }, new Sale { Month = "May", Amount = 2 },
		};

		[Fact]
		public void LineRunsThroughTheValuesAndAxesShowTheFormattedRange()
		{
			var sparkline = new XamSparkline
			{
				ItemsSource = Sales, ValueMemberPath = "Amount", LabelMemberPath = "Month",
				Brush = new PBrush { Fill = "#ff0000ff" }, LineThickness = 3,
				VerticalAxisVisibility = Visibility.Visible, HorizontalAxisVisibility = Visibility.Visible,
			};
			// Non-numeric values get a null label, and the horizontal axis still shows the month
			// names.
			sparkline.FormatLabel += (s, e) => e.Label = e.Value is double ? "v" + e.Value : null;
			_proxy.OnResize(300, 80);
			sparkline.ProvideContainer(_proxy);
			sparkline.Flush();

			var data = sparkline.ExportVisualData();
			Assert.Equal("v1", data.VerticalAxis.MinLabel.Text);
			Assert.Equal("v9", data.VerticalAxis.MaxLabel.Text);
			Assert.Equal("Jan", data.HorizontalAxis.MinLabel.Text);
			Assert.Equal("May", data.HorizontalAxis.MaxLabel.Text);

			// The plot starts right of the vertical axis and ends above the horizontal one.
			RectData viewport = data.Viewport;
			Assert.True(viewport.Left > 10 && viewport.Height < 80);
			var points = data.Shapes.Single().GetPoints(new GetPointsSettings()).Single();
			Assert.Equal(5, points.Count);
			Assert.Equal(viewport.Left, points[0].X, 6);
			Assert.Equal(viewport.Left + viewport.Width, points[4].X, 6);
			// The highest value touches the top (less half the line), the lowest the bottom.
			Assert.Equal(1.5, points[3].Y, 6);
			Assert.Equal(viewport.Height - 1.5, points[0].Y, 6);

			// The peak pixel must be drawn in the blue brush.
			Color peak = _proxy.Surface.GetPixel((int)points[3].X, (int)points[3].Y);
			Assert.True(peak.B > 150 && peak.R < 100, peak.ToString());
		}

		[Fact]
		public void ColumnsOfNegativeValuesHangBelowZeroInTheirBrush()
		{
			var sparkline = new XamSparkline
			{
				ItemsSource = new[] { 4.0, -2.0, 2.0 }, DisplayType = Infragistics.Controls.Charts.SparklineDisplayType.Column,
				Brush = new PBrush { Fill = "#ff008000" }, NegativeBrush = new PBrush { Fill = "#ffff0000" },
			};
			_proxy.OnResize(90, 60);
			sparkline.ProvideContainer(_proxy);
			sparkline.Flush();

			// Scale -2..4 over 60 px: zero is at y = 40.
			var columns = sparkline.ExportVisualData().Shapes.Select(s => s.GetPoints(new GetPointsSettings()).Single()).ToList();
			Assert.Equal(0, columns[0].Min(p => p.Y), 6);
			Assert.Equal(40, columns[0].Max(p => p.Y), 6);
			Assert.Equal(40, columns[1].Min(p => p.Y), 6);
			Assert.Equal(60, columns[1].Max(p => p.Y), 6);
			// (45, 50) lies in the middle of the three column bands and below zero, so it must be
			// in the negative brush.
			Color below = _proxy.Surface.GetPixel(45, 50);
			Assert.True(below.R > 200 && below.G < 50, below.ToString());
		}

		[Fact]
		public void TooltipListsFirstLastHighLowAndShowsAHandlersChanges()
		{
			var sparkline = new XamSparkline { ItemsSource = Sales, ValueMemberPath = "Amount" };
			_proxy.OnResize(200, 50);
			sparkline.ProvideContainer(_proxy);
			sparkline.Flush();
			// A point beyond the 200 px width yields no tooltip message.
			Assert.Null(sparkline.CreateToolTipMessage(new Infragistics.Portable.Point(500, 10)));

			var content = new SparklineTooltipContent();
			// Only a high above 8 is replaced, so "High: 100" shows that the handler's change
			// reached the lines.
			content.GetSparklineContent = (s, e) => { if (e.DataContext.High > 8) e.DataContext.High = 100; };
			content.UpdateContent(sparkline.CreateToolTipMessage(new Infragistics.Portable.Point(20, 10)), new Infragistics.Portable.CustomContentUpdateInfo());

			var control = Assert.IsType<DefaultTooltipControl>(content.NativeContent);
			Assert.Equal(new[] { "First: 1", "Last: 2", "High: 100", "Low: 1" }, control.Lines);
		}
	}
}
