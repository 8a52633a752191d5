using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Infragistics.Portable;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Components.UI.Controls;
using Infragistics.Portable.Graphics.Shapes;
using Infragistics.Portable.Gauges.VisualData;
using Infragistics.Portable.VisualData;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// Draws a linear gauge: backing, scale, ranges, ticks, labels, titles, then the needle.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class XamLinearGaugeView : GaugeView
	{
		private readonly XamLinearGauge _model;
		private Path _backingPath, _scalePath, _needlePath;

		public XamLinearGaugeView(XamLinearGauge model)
		{
			_model = model;
		}

		public override void OnInit()
		{
			_backingPath = new Path();
			_scalePath = new Path();
			_needlePath = new Path();
		}

		public Path GetBackingPath() { return _backingPath; }
		public Path GetScalePath() { return _scalePath; }
		public Path GetNeedlePath() { return _needlePath; }

		protected override void ArrangeGauge() { _model.ArrangeGauge(); }
		protected override void SetViewport(Rect viewport) { _model.Viewport = viewport; }
		protected override FontInfo GetGaugeFont() { return _model.GetFontInfo(); }
		protected override double GetPixelScalingRatio() { return _model.ActualPixelScalingRatio; }
		/// <summary>
		/// Every move reports hover first and then the move itself.
		/// </summary>
		protected override void OnPointerMove(Point point, bool isFinger)
		{
			_model.OnMouseOver(point, true, isFinger);
			_model.OnMouseMove(point, isFinger);
		}
		protected override void OnPointerDown(Point point) { _model.OnMouseDown(point, false); }
		protected override void OnPointerUp(Point point) { _model.OnMouseUp(point); }
		protected override void OnPointerLeave() { _model.OnMouseLeave(); }

		protected override void ApplyDefaultStyle()
		{
			if (_model.BackingBrush == null) _model.BackingBrush = MakeBrush("#fcfcfc");
			if (_model.BackingOutline == null) _model.BackingOutline = MakeBrush("#dddddd");
			if (_model.ScaleBrush == null) _model.ScaleBrush = MakeBrush("#d6d6d6");
			if (_model.ScaleOutline == null) _model.ScaleOutline = MakeBrush("#d6d6d6");
			if (_model.TickBrush == null) _model.TickBrush = MakeBrush("#4d4d4d");
			if (_model.MinorTickBrush == null) _model.MinorTickBrush = MakeBrush("#4d4d4d");
			if (_model.FontBrush == null) _model.FontBrush = MakeBrush("#333333");
			if (_model.NeedleBrush == null) _model.NeedleBrush = MakeBrush("#e61c1c");
			if (_model.NeedleOutline == null) _model.NeedleOutline = MakeBrush("#b31515");
			if (_model.RangeBrushes == null) _model.RangeBrushes = GetDefaultRangeBrushes();
			if (_model.RangeOutlines == null) _model.RangeOutlines = GetDefaultRangeOutlines();
		}

		/// <summary>
		/// The needle is yielded last, so it is drawn over the ranges, ticks, labels and titles.
		/// </summary>
		protected override IEnumerable<FrameworkElement> GetShapesInRenderOrder()
		{
			yield return _backingPath;
			yield return _scalePath;
			foreach (Path range in this.RangeOrder) yield return range;
			foreach (Path tick in this.ActiveTicks) yield return tick;
			foreach (TextBlock label in this.ActiveLabels) yield return label;
			foreach (TextBlock title in this.ActiveTitles) yield return title;
			yield return _needlePath;
		}

		protected override Shape GetToolTipShape(string type, int index)
		{
			// "needle" is the only named type. Everything else is read as a range index, and an
			// index outside RangeOrder gives null.
			if (type == "needle") return _needlePath;
			return index >= 0 && index < this.RangeOrder.Count ? this.RangeOrder[index] : null;
		}

		protected override string GetToolTipLabel(string type, int index)
		{
			// The needle's tooltip shows the model's value in the current culture. Ranges show
			// "start - end".
			if (type == "needle") return _model.Value.ToString(CultureInfo.CurrentCulture);
			if (index < 0 || index >= _model.Ranges.Count || _model.Ranges[index] == null) return null;
			return _model.Ranges[index].StartValue.ToString(CultureInfo.CurrentCulture) + " - " + _model.Ranges[index].EndValue.ToString(CultureInfo.CurrentCulture);
		}

		public void ExportViewShapes(LinearGaugeVisualData visualData)
		{
			visualData.ScalePath = Export("scale", _scalePath);
			visualData.BackingPath = Export("backing", _backingPath);
			visualData.NeedlePath = Export("needle", _needlePath);
			visualData.Scale = new LinearScaleVisualData();
			this.ExportLinearGraph(visualData.ScaleLabels, visualData.ScaleTickmarks, visualData.Ranges);
		}

	}
}
