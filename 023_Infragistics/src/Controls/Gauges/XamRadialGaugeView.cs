using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Portable;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Components.UI.Controls;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Graphics.Shapes;
using Infragistics.Portable.Gauges.VisualData;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// Draws a radial gauge: backing, scale, ranges, ticks, labels, then the pivot under the
	/// needle, the needle and the pivot over it.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class XamRadialGaugeView : GaugeView
	{
		private readonly XamRadialGauge _model;
		private Path _backingPath, _scalePath, _needlePath, _underlayPath, _overlayPath;

		public XamRadialGaugeView(XamRadialGauge model)
		{
			_model = model;
		}

		public override void OnInit()
		{
			_backingPath = new Path();
			_scalePath = new Path();
			_needlePath = new Path();
			_underlayPath = new Path();
			_overlayPath = new Path();
		}

		public Path GetBackingPath() { return _backingPath; }
		public Path GetScalePath() { return _scalePath; }
		public Path GetNeedlePath() { return _needlePath; }
		public Path GetUnderlayPath() { return _underlayPath; }
		public Path GetOverlayPath() { return _overlayPath; }

		protected override void ArrangeGauge() { _model.ArrangeGauge(); }
		protected override void SetViewport(Rect viewport) { _model.Viewport = viewport; }
		protected override FontInfo GetGaugeFont() { return _model.GetFontInfo(); }
		protected override double GetPixelScalingRatio() { return _model.ActualPixelScalingRatio; }
		/// <summary>
		/// Moves go only to OnMouseMove, with no hover call as in the linear and bullet views.
		/// </summary>
		protected override void OnPointerMove(Point point, bool isFinger) { _model.OnMouseMove(point, isFinger); }
		protected override void OnPointerDown(Point point) { _model.OnMouseDown(point, false); }
		protected override void OnPointerUp(Point point) { _model.OnMouseUp(point); }

		/// <summary>
		/// Fills in only the brushes still null, so colours already set on the model are kept.
		/// </summary>
		protected override void ApplyDefaultStyle()
		{
			if (_model.BackingBrush == null) _model.BackingBrush = MakeBrush("#fcfcfc");
			if (_model.BackingOutline == null) _model.BackingOutline = MakeBrush("#dddddd");
			if (_model.ScaleBrush == null) _model.ScaleBrush = MakeBrush("#d6d6d6");
			if (_model.TickBrush == null) _model.TickBrush = MakeBrush("#4d4d4d");
			if (_model.MinorTickBrush == null) _model.MinorTickBrush = MakeBrush("#4d4d4d");
			if (_model.FontBrush == null) _model.FontBrush = MakeBrush("#333333");
			if (_model.NeedleBrush == null) _model.NeedleBrush = MakeBrush("#e61c1c");
			if (_model.NeedleOutline == null) _model.NeedleOutline = MakeBrush("#b31515");
			if (_model.NeedlePivotBrush == null) _model.NeedlePivotBrush = MakeBrush("#3d3d3d");
			if (_model.NeedlePivotOutline == null) _model.NeedlePivotOutline = MakeBrush("#3d3d3d");
			if (_model.RangeBrushes == null) _model.RangeBrushes = GetDefaultRangeBrushes();
			if (_model.RangeOutlines == null) _model.RangeOutlines = GetDefaultRangeOutlines();
		}

		/// <summary>
		/// No titles are drawn. The pivot is split so the needle lies between the underlay and the
		/// overlay, over the ticks and labels.
		/// </summary>
		protected override IEnumerable<FrameworkElement> GetShapesInRenderOrder()
		{
			yield return _backingPath;
			yield return _scalePath;
			foreach (Path range in this.RangeOrder) yield return range;
			foreach (Path tick in this.ActiveTicks) yield return tick;
			foreach (TextBlock label in this.ActiveLabels) yield return label;
			yield return _underlayPath;
			yield return _needlePath;
			yield return _overlayPath;
		}

		/// <summary>
		/// Fills in the drawn shapes; the needle's angle is in degrees.
		/// </summary>
		public void ExportViewShapes(GaugeVisualData visualData)
		{
			visualData.ScalePath = Export("scale", _scalePath);
			visualData.NeedlePath = Export("needle", _needlePath);
			visualData.BackingPath = Export("backing", _backingPath);
			visualData.UnderlayPath = Export("underlay", _underlayPath);
			visualData.OverlayPath = Export("overlay", _overlayPath);
			visualData.Scale = new ScaleVisualData();
			// Each active label is exported with its measured size and its canvas position.
			foreach (TextBlock label in this.ActiveLabels)
			{
				visualData.ScaleLabels.Add(new ScaleLabelVisualData
				{
					LabelValue = label.Text,
					LabelSize = this.MeasureLabel(label),
					LabelPosition = new Infragistics.Portable.VisualData.PointData(label.CanvasLeft, label.CanvasTop),
					Appearance = new Infragistics.Portable.VisualData.LabelAppearanceData(label)
				});
			}
			foreach (Path tick in this.ActiveTicks)
			{
				visualData.ScaleTickmarks.Add(new ScaleTickmarkVisualData { TickPath = Export("tick", tick) });
			}
			// Hidden ranges are skipped. An index in visualData.Ranges can therefore differ from
			// the same range's index in RangeOrder.
			foreach (Path range in this.RangeOrder)
			{
				if (range.Visibility == Visibility.Visible)
				{
					visualData.Ranges.Add(new RangeVisualData { RangePath = Export("range", range) });
				}
			}
			// The angle is read only from a TransformGroup whose first child is a RotateTransform.
			// Otherwise Needle.Angle is left as it was.
			TransformGroup group = _needlePath.RenderTransform as TransformGroup;
			if (group != null && group.Children.Count > 0 && group.Children[0] is RotateTransform)
			{
				visualData.Needle.Angle = ((RotateTransform)group.Children[0]).Angle;
			}
		}
	}
}
