/*
 * Draws radial, linear and bullet gauges onto an off-screen surface, then checks pixels, exported
 * visual data and the mapping between values and points. xUnit builds a new instance for each
 * test, so every test gets its own host control and proxy. Show sizes the proxy, hands it to the
 * gauge and flushes the drawing, and PixelAt then reads the proxy's surface.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Controls.Gauges;
using Infragistics.Portable.VisualData;
using Infragistics.Win.DataVisualization;
using Xunit;
using PBrush = Infragistics.Portable.Graphics.Media.Brush;
using PPoint = Infragistics.Portable.Point;

namespace Library.Tests
{
	/// <summary>
	/// Part 023: the gauges drawn through the portable platform onto a bitmap. The public controls
	/// refuse without a licence, so the tests use the gauges under them, as the controls do.
	/// </summary>
	public class GaugeTests : IDisposable
	{
		private readonly Control _host = new Control();
		/// <summary>
		/// Wraps _host; its Surface is the bitmap that PixelAt samples.
		/// </summary>
		private readonly GDIComponentProxy _proxy;

		public GaugeTests()
		{
			_proxy = new GDIComponentProxy(_host);
		}

		public void Dispose()
		{
			// The proxy is disposed before the host it was built on.
			_proxy.Dispose();
			_host.Dispose();
		}

		/// <summary>
		/// The proxy is sized before the gauge is given it, so the container is already at its
		/// final size, and flush then draws.
		/// </summary>
		private void Show(Action<object> provide, Action flush, int width, int height)
		{
			_proxy.OnResize(width, height);
			provide(_proxy);
			flush();
		}

		private Color PixelAt(PPoint p)
		{
			// Rounds to the nearest pixel: (199.6, 80.2) reads pixel (200, 80).
			return _proxy.Surface.GetPixel((int)Math.Round(p.X), (int)Math.Round(p.Y));
		}

		private static bool Near(Color c, int r, int g, int b)
		{
			// Each channel must be within 39 of the target and alpha above 200, so (230, 28, 28)
			// matches the needle red 0xe6, 0x1c, 0x1c.
			return c.A > 200 && Math.Abs(c.R - r) < 40 && Math.Abs(c.G - g) < 40 && Math.Abs(c.B - b) < 40;
		}

		[Fact]
		public void PropertyDescriptionsComeFromThePartsStrings()
		{
			// Reads metadata from the type alone; no control instance is created.
			PropertyDescriptor needleBrush = TypeDescriptor.GetProperties(typeof(UltraRadialGauge))["NeedleBrush"];
			Assert.Equal("Gets or sets the color of the needle's body.", needleBrush.Description);
			Assert.Equal("Appearance", needleBrush.Category);
		}

		[Fact]
		public void RadialNeedlePointsAtTheValueAndRangesSpanTheirValues()
		{
			var gauge = new XamRadialGauge { MinimumValue = 0, MaximumValue = 100, Value = 75 };
			gauge.Ranges.Add(new XamRadialGaugeRange { StartValue = 20, EndValue = 40, Brush = new PBrush { Fill = "#0000ff" }, Outline = new PBrush { Fill = "#0000ff" } });
			Show(gauge.ProvideContainer, gauge.Flush, 400, 400);

			// 135° + 270° * 0.75 = 337.5°.
			Assert.Equal(337.5, gauge.ExportVisualData().Needle.Angle, 6);
			// Radius 0.35 lies on the needle. Value 25 is far round the scale from it, so no
			// needle red is there.
			Assert.True(Near(PixelAt(gauge.GetPointForValue(75, 0.35)), 0xe6, 0x1c, 0x1c));
			Assert.False(Near(PixelAt(gauge.GetPointForValue(25, 0.35)), 0xe6, 0x1c, 0x1c));

			// The range fills the scale band (0.5 to 0.57) between 20 and 40 only (sampled clear of the ticks).
			Assert.True(Near(PixelAt(gauge.GetPointForValue(31.25, 0.515)), 0, 0, 255));
			// 16.25 and 41.25 sit just outside 20 to 40, one on each side.
			Assert.False(Near(PixelAt(gauge.GetPointForValue(16.25, 0.515)), 0, 0, 255));
			Assert.False(Near(PixelAt(gauge.GetPointForValue(41.25, 0.515)), 0, 0, 255));
		}

		[Fact]
		public void RadialLabelsAreFormattedThroughFormatLabel()
		{
			var gauge = new XamRadialGauge { MinimumValue = 0, MaximumValue = 100, Interval = 25 };
			// Every label is replaced, so value 25 shows as "v25". Interval 25 over 0 to 100 gives
			// five labels.
			gauge.FormatLabel += (sender, e) => e.Label = "v" + e.Value;
			Show(gauge.ProvideContainer, gauge.Flush, 300, 300);

			var labels = gauge.ExportVisualData().ScaleLabels.Select(l => l.LabelValue).ToList();
			Assert.Equal(new[] { "v0", "v25", "v50", "v75", "v100" }, labels);
		}

		[Fact]
		public void RadialLabelsFollowLabelFormat()
		{
			// {0:000} pads the value to three digits and {1} takes "km" from the specifiers: 25
			// gives "025 km".
			var gauge = new XamRadialGauge { MinimumValue = 0, MaximumValue = 100, Interval = 25, LabelFormat = "{0:000} {1}", LabelFormatSpecifiers = new object[] { "km" } };
			Show(gauge.ProvideContainer, gauge.Flush, 300, 300);

			var labels = gauge.ExportVisualData().ScaleLabels.Select(l => l.LabelValue).ToList();
			Assert.Equal(new[] { "000 km", "025 km", "050 km", "075 km", "100 km" }, labels);
		}

		[Fact]
		public void GetValueForPointIsTheInverseOfTheNeedlePosition()
		{
			// A range that spans zero on a view that is not square. Each value must survive the
			// point-and-back trip to six decimals.
			var radial = new XamRadialGauge { MinimumValue = -50, MaximumValue = 50, Value = 10 };
			Show(radial.ProvideContainer, radial.Flush, 300, 200);
			foreach (double value in new[] { -40.0, 0.0, 10.0, 45.0 })
			{
				Assert.Equal(value, radial.GetValueForPoint(radial.GetPointForValue(value, 0.4)), 6);
			}
			Assert.True(radial.NeedleContainsPoint(radial.GetPointForValue(10, 0.3)));
			// At value -30 the point lies away from the needle, which rests at 10.
			Assert.False(radial.NeedleContainsPoint(radial.GetPointForValue(-30, 0.3)));

			var linear = new XamLinearGauge { MinimumValue = 0, MaximumValue = 200, Value = 50 };
			Show(linear.ProvideContainer, linear.Flush, 400, 100);
			List<PointData> needle = linear.ExportVisualData().NeedlePath.GetPoints(new GetPointsSettings())[0];
			var middle = new PPoint(needle.Average(p => p.X), needle.Average(p => p.Y));
			// The mean of the needle outline's points gives its middle, which must map back to 50
			// to the nearest whole value.
			Assert.Equal(50, linear.GetValueForPoint(middle), 0);
		}

		[Fact]
		public void BulletGraphValueBarEndsAtTheValue()
		{
			var bullet = new XamBulletGraph { MinimumValue = 0, MaximumValue = 100, Value = 65, TargetValue = 80 };
			Show(bullet.ProvideContainer, bullet.Flush, 400, 80);
			var data = bullet.ExportVisualData();
			// The value bar's right-most X is where the bar ends.
			double barEnd = data.ValuePath.GetPoints(new GetPointsSettings())[0].Max(p => p.X);
			Assert.Equal(65, bullet.GetValueForPoint(new PPoint(barEnd, 20)), 0);
			// The target marker's mean X is its centre.
			double target = data.TargetValuePath.GetPoints(new GetPointsSettings())[0].Average(p => p.X);
			Assert.Equal(80, bullet.GetValueForPoint(new PPoint(target, 20)), 0);
		}

		[Fact]
		public void BulletGraphRangeOfAnAssignedCollectionRedrawsWhenChanged()
		{
			var range = new XamLinearGraphRange { StartValue = 10, EndValue = 30 };
			// The range is placed in a collection that is assigned whole, not added to the gauge's
			// own.
			var bullet = new XamBulletGraph { MinimumValue = 0, MaximumValue = 100, Ranges = new Infragistics.Controls.Gauges.LinearGraphRangeCollection { range } };
			Show(bullet.ProvideContainer, bullet.Flush, 400, 80);

			range.EndValue = 70;
			bullet.Flush();
			double rangeEnd = bullet.ExportVisualData().Ranges[0].RangePath.GetPoints(new GetPointsSettings())[0].Max(p => p.X);
			// After the change and a flush, the range's right edge maps to 70, not 30.
			Assert.Equal(70, bullet.GetValueForPoint(new PPoint(rangeEnd, 20)), 0);
		}

		[Fact]
		public void NeedleStartWidthRatioRedrawsTheNeedle()
		{
			var gauge = new XamRadialGauge { Value = 0, NeedleShape = Infragistics.Controls.Gauges.RadialGaugeNeedleShape.Trapezoid };
			Show(gauge.ProvideContainer, gauge.Flush, 400, 400);
			double before = NeedleHeight(gauge);

			gauge.NeedleStartWidthRatio = 0.3;
			gauge.Flush();
			// Raising the start width ratio to 0.3 must widen the needle by more than 30 pixels.
			Assert.True(NeedleHeight(gauge) > before + 30);
		}

		private static double NeedleHeight(XamRadialGauge gauge)
		{
			// At value 0 the needle points at 135°; measure it across before the rotation.
			var points = gauge.ExportVisualData().NeedlePath.GetPoints(new GetPointsSettings { IgnoreTransform = true })[0];
			// Spread of Y over the first figure: points from y 190 to 210 give 20.
			return points.Max(p => p.Y) - points.Min(p => p.Y);
		}

		[Fact]
		public void ValueIsAnimatedToItsTarget()
		{
			var gauge = new XamRadialGauge { MinimumValue = 0, MaximumValue = 100, Value = 0 };
			Show(gauge.ProvideContainer, gauge.Flush, 300, 300);
			// The duration is set after the first draw, so the value of 0 is drawn without
			// animation.
			gauge.TransitionDuration = 300;
			// Mono starts no timer on a thread without a message queue; pumping once gives this
			// (test runner) thread one, as a UI thread has.
			Application.DoEvents();

			gauge.Value = 100;
			// The flush after the new value starts the animation.
			gauge.Flush();
			Assert.True(gauge.Animating);
			var angles = new List<double>();
			var clock = Stopwatch.StartNew();
			// Pumps messages until the animation stops, with a 5-second cap so a stalled animation
			// fails the test instead of hanging it.
			while (gauge.Animating && clock.ElapsedMilliseconds < 5000)
			{
				Application.DoEvents();
				angles.Add(gauge.ExportVisualData().Needle.Angle);
			}
			Assert.False(gauge.Animating);
			// The needle passed through angles between 135° and 405° and came to rest at 405°.
			Assert.Contains(angles, a => a > 140 && a < 400);
			// 135° + 270° × (100 / 100) = 405°.
			Assert.Equal(405, gauge.ExportVisualData().Needle.Angle, 6);
		}
	}
}
