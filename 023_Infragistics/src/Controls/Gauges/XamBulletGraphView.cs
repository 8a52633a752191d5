using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Infragistics.Portable;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Components.UI.Controls;
using Infragistics.Portable.Graphics.Shapes;
using Infragistics.Portable.Gauges.VisualData;
using Infragistics.Controls.Gauges.VisualData;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// Draws a bullet graph: backing, scale background, scale, ranges, the value bar, the target
	/// value marker, ticks, labels and titles.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class XamBulletGraphView : GaugeView
	{
		private readonly XamBulletGraph _model;
		/// <summary>
		/// Created in OnInit, not in the constructor, so the Get...Path methods return null until
		/// OnInit has run.
		/// </summary>
		private Path _backingPath, _scaleBackgroundPath, _scalePath, _valuePath, _targetValuePath;

		public XamBulletGraphView(XamBulletGraph model)
		{
			_model = model;
		}

		public override void OnInit()
		{
			_backingPath = new Path();
			_scaleBackgroundPath = new Path();
			_scalePath = new Path();
			_valuePath = new Path();
			_targetValuePath = new Path();
		}

		public Path GetBackingPath() { return _backingPath; }
		public Path GetScaleBackgroundPath() { return _scaleBackgroundPath; }
		public Path GetScalePath() { return _scalePath; }
		public Path GetValuePath() { return _valuePath; }
		public Path GetTargetValuePath() { return _targetValuePath; }

		protected override void ArrangeGauge() { _model.ArrangeGauge(); }
		protected override void SetViewport(Rect viewport) { _model.Viewport = viewport; }
		protected override FontInfo GetGaugeFont() { return _model.GetFontInfo(); }
		protected override double GetPixelScalingRatio() { return _model.ActualPixelScalingRatio; }
		/// <summary>
		/// Only moving and leaving reach the model. Presses and releases are ignored, so the bullet
		/// graph does not react to clicks.
		/// </summary>
		protected override void OnPointerMove(Point point, bool isFinger) { _model.OnMouseOver(point, true, isFinger); }
		protected override void OnPointerDown(Point point) { }
		protected override void OnPointerUp(Point point) { }
		protected override void OnPointerLeave() { _model.OnMouseLeave(); }

		/// <summary>
		/// Fills in only the brushes still null, so colours already set on the model are kept.
		/// </summary>
		protected override void ApplyDefaultStyle()
		{
			if (_model.BackingBrush == null) _model.BackingBrush = MakeBrush("#fcfcfc");
			if (_model.BackingOutline == null) _model.BackingOutline = MakeBrush("#dddddd");
			if (_model.ScaleBackgroundBrush == null) _model.ScaleBackgroundBrush = MakeBrush("#e9e9e9");
			if (_model.ScaleBackgroundOutline == null) _model.ScaleBackgroundOutline = MakeBrush("#e9e9e9");
			if (_model.TickBrush == null) _model.TickBrush = MakeBrush("#4d4d4d");
			if (_model.MinorTickBrush == null) _model.MinorTickBrush = MakeBrush("#4d4d4d");
			if (_model.FontBrush == null) _model.FontBrush = MakeBrush("#333333");
			if (_model.ValueBrush == null) _model.ValueBrush = MakeBrush("#333333");
			if (_model.ValueOutline == null) _model.ValueOutline = MakeBrush("#333333");
			if (_model.TargetValueBrush == null) _model.TargetValueBrush = MakeBrush("#e61c1c");
			if (_model.TargetValueOutline == null) _model.TargetValueOutline = MakeBrush("#b31515");
			if (_model.RangeBrushes == null) _model.RangeBrushes = GetDefaultRangeBrushes();
			if (_model.RangeOutlines == null) _model.RangeOutlines = GetDefaultRangeOutlines();
		}

		/// <summary>
		/// Later shapes are drawn over earlier ones. The value bar covers the ranges and the target
		/// marker covers the value bar. Ticks, labels and titles lie over all of them.
		/// </summary>
		protected override IEnumerable<FrameworkElement> GetShapesInRenderOrder()
		{
			yield return _backingPath;
			yield return _scaleBackgroundPath;
			yield return _scalePath;
			foreach (Path range in this.RangeOrder) yield return range;
			yield return _valuePath;
			yield return _targetValuePath;
			foreach (Path tick in this.ActiveTicks) yield return tick;
			foreach (TextBlock label in this.ActiveLabels) yield return label;
			foreach (TextBlock title in this.ActiveTitles) yield return title;
		}

		/// <summary>
		/// Type strings are compared exactly and in lower case. Any other type is read as a range
		/// index, and an index outside RangeOrder gives null.
		/// </summary>
		protected override Shape GetToolTipShape(string type, int index)
		{
			if (type == "value") return _valuePath;
			if (type == "targetvalue") return _targetValuePath;
			// The same index picks a path from RangeOrder here and a range from the model's Ranges
			// in GetToolTipLabel. Both lists are therefore taken to be in the same order.
			return index >= 0 && index < this.RangeOrder.Count ? this.RangeOrder[index] : null;
		}

		protected override string GetToolTipLabel(string type, int index)
		{
			if (type == "value") return _model.Value.ToString(CultureInfo.CurrentCulture);
			if (type == "targetvalue") return _model.TargetValue.ToString(CultureInfo.CurrentCulture);
			// Null means no tooltip text for an index outside the model's ranges or for a null
			// range. The range text reads as "start - end" in the current culture.
			if (index < 0 || index >= _model.Ranges.Count || _model.Ranges[index] == null) return null;
			return _model.Ranges[index].StartValue.ToString(CultureInfo.CurrentCulture) + " - " + _model.Ranges[index].EndValue.ToString(CultureInfo.CurrentCulture);
		}

		public void ExportViewShapes(BulletGraphVisualData visualData)
		{
			visualData.ScalePath = Export("scale", _scalePath);
			visualData.BackingPath = Export("backing", _backingPath);
			visualData.ScaleBackgroundPath = Export("scaleBackground", _scaleBackgroundPath);
			visualData.ValuePath = Export("value", _valuePath);
			visualData.TargetValuePath = Export("targetValue", _targetValuePath);
			// Scale is replaced with an empty object. Labels, tickmarks and ranges are appended to
			// visualData's own collections.
			visualData.Scale = new LinearScaleVisualData();
			this.ExportLinearGraph(visualData.ScaleLabels, visualData.ScaleTickmarks, visualData.Ranges);
		}
	}
}
