// Plain stand-in for the data chart engine: the parts the geographic map builds on (scalers,
// scales, style selectors, scatter series and their events). They keep what is set on them and
// map values linearly; nothing is laid out or drawn.
using System;
using System.Collections.Generic;
using Infragistics.Portable;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Charts
{
	internal enum ZoomCoercionMode { Auto, None, Strict }

	internal enum ShapeItemSearchMode { Auto, ClosestBoundingBox, ClosestShape, ClosestPointOnClosestShape, None }

	internal enum InteractionState { Auto, None, DragZoom, DragPan }

	/// <summary>
	/// The window and viewport a scaler maps between.
	/// </summary>
	internal class ScalerParams
	{
		public ScalerParams(Rect windowRect, Rect viewportRect, bool isInverted)
		{
			this.WindowRect = windowRect;
			this.ViewportRect = viewportRect;
			this.IsInverted = isInverted;
			this.EffectiveViewportRect = viewportRect;
		}

		public Rect WindowRect { get; set; }
		public Rect ViewportRect { get; set; }
		public Rect EffectiveViewportRect { get; set; }
		public bool IsInverted { get; set; }
	}

	/// <summary>
	/// Maps values linearly between the axis range and the viewport.
	/// </summary>
	internal abstract class NumericScaler
	{
		private double _min;
		private double _max;

		public double ActualMinimumValue
		{
			get { return _min; }
			set { double old = _min; _min = value; this.OnPropertyChanged("ActualMinimumValue", old, value); }
		}

		public double ActualMaximumValue
		{
			get { return _max; }
			set { double old = _max; _max = value; this.OnPropertyChanged("ActualMaximumValue", old, value); }
		}

		protected double CachedActualMinimumValue { get { return _min; } }
		protected double CachedActualMaximumValue { get { return _max; } }

		public double ActualRange
		{
			get { return this.ActualMaximumValue - this.ActualMinimumValue; }
		}

		protected virtual void OnPropertyChanged(string propertyName, object oldValue, object newValue) { }

		/// <summary>
		/// The range the axis shows for data between the two values (by default the data's).
		/// </summary>
		public virtual void CalculateRange(NumericAxisBase target, double minimumValue, double maximumValue, out double actualMinimumValue, out double actualMaximumValue)
		{
			actualMinimumValue = minimumValue;
			actualMaximumValue = maximumValue;
		}

		public abstract double GetScaledValue(double unscaledValue, ScalerParams p);
		public abstract double GetUnscaledValue(double scaledValue, ScalerParams p);

		public virtual void GetScaledValueList(IList<double> unscaledValues, int startIndex, int count, ScalerParams p)
		{
			for (int i = startIndex; i < startIndex + count; i++)
			{
				unscaledValues[i] = this.GetScaledValue(unscaledValues[i], p);
			}
		}
	}

	internal class HorizontalLinearScaler : NumericScaler
	{
		public override double GetScaledValue(double unscaledValue, ScalerParams p)
		{
			double u = this.ActualRange == 0 ? 0 : (unscaledValue - this.ActualMinimumValue) / this.ActualRange;
			if (p.IsInverted) u = 1 - u;
			return p.ViewportRect.Left + p.ViewportRect.Width * (u - p.WindowRect.Left) / p.WindowRect.Width;
		}

		public override double GetUnscaledValue(double scaledValue, ScalerParams p)
		{
			double u = p.WindowRect.Left + p.WindowRect.Width * (scaledValue - p.ViewportRect.Left) / p.ViewportRect.Width;
			if (p.IsInverted) u = 1 - u;
			return this.ActualMinimumValue + u * this.ActualRange;
		}
	}

	internal class VerticalLinearScaler : NumericScaler
	{
		public override double GetScaledValue(double unscaledValue, ScalerParams p)
		{
			double u = this.ActualRange == 0 ? 0 : (unscaledValue - this.ActualMinimumValue) / this.ActualRange;
			if (!p.IsInverted) u = 1 - u;
			return p.ViewportRect.Top + p.ViewportRect.Height * (u - p.WindowRect.Top) / p.WindowRect.Height;
		}

		public override double GetUnscaledValue(double scaledValue, ScalerParams p)
		{
			double u = p.WindowRect.Top + p.WindowRect.Height * (scaledValue - p.ViewportRect.Top) / p.ViewportRect.Height;
			if (!p.IsInverted) u = 1 - u;
			return this.ActualMinimumValue + u * this.ActualRange;
		}
	}

	/// <summary>
	/// A scale the proportional symbol series sizes its bubbles by.
	/// </summary>
	internal class SizeScale : DependencyObjectWidget
	{
		public double MinimumValue { get; set; }
		public double MaximumValue { get; set; }
		public bool IsLogarithmic { get; set; }
		public int LogarithmBase { get; set; }

		protected override object CreateExternalObject()
		{
			return new Infragistics.Win.DataVisualization.SizeScale(this);
		}
	}

	internal class BrushScale : DependencyObjectWidget
	{
		public BrushCollection Brushes { get; set; }

		protected override object CreateExternalObject()
		{
			return new Infragistics.Win.DataVisualization.BrushScale(this);
		}
	}

	internal class ValueBrushScale : BrushScale
	{
		public double MinimumValue { get; set; }
		public double MaximumValue { get; set; }

		protected override object CreateExternalObject()
		{
			return new Infragistics.Win.DataVisualization.ValueBrushScale(this);
		}
	}

	internal class ColorScale : DependencyObjectWidget
	{
		protected override object CreateExternalObject()
		{
			return new Infragistics.Win.DataVisualization.ColorScale(this);
		}
	}

	/// <summary>
	/// Picks a style for an item (none unless a derived selector says so).
	/// </summary>
	internal class StyleSelector : DependencyObjectWidget
	{
		public virtual Style SelectStyle(object item, Infragistics.Portable.Components.DependencyObject container)
		{
			return null;
		}

		protected override object CreateExternalObject()
		{
			return new Infragistics.Win.DataVisualization.StyleSelector(this);
		}
	}

	/// <summary>
	/// An engine object with a public wrapper made on first use.
	/// </summary>
	internal abstract class DependencyObjectWidget : Infragistics.Portable.Components.DependencyObject, IWidgetInternalObject
	{
		private object _external;

		public object ExternalObject
		{
			get { return _external ?? (_external = this.CreateExternalObject()); }
			set { _external = value; }
		}

		protected abstract object CreateExternalObject();
	}

	internal class SeriesPointOfInterest
	{
		public Point Point { get; set; }
		public object Value { get; set; }
		public string Label { get; set; }
		public Infragistics.Portable.Graphics.Media.Brush Brush { get; set; }
		public Series Series { get; set; }
	}

	internal class HighlightingInfo
	{
		public int StartIndex { get; set; }
		public int EndIndex { get; set; }
		public bool IsMarker { get; set; }
		public bool IsFullRange { get; set; }
		public Series Series { get; set; }
	}

	internal enum TriangulationStatus { Started, Finished }

	/// <summary>
	/// How far the triangulation of a scatter area or contour series has got (the map's public
	/// events hand these on as they are).
	/// </summary>
	public delegate void TriangulationStatusEventHandler(object sender, TriangulationStatusEventArgs e);

	public class TriangulationStatusEventArgs : EventArgs
	{
		public TriangulationStatusEventArgs(int currentStatus)
		{
			this.CurrentStatus = currentStatus;
		}

		public int CurrentStatus { get; private set; }
	}

	internal delegate void AssigningScatterStyleEventHandler(object sender, AssigningScatterStyleEventArgs e);
	internal delegate void AssigningScatterMarkerStyleEventHandler(object sender, AssigningScatterMarkerStyleEventArgs e);
	internal delegate void AssigningShapeStyleEventHandler(object sender, AssigningShapeStyleEventArgs e);
	internal delegate void AssigningShapeMarkerStyleEventHandler(object sender, AssigningShapeMarkerStyleEventArgs e);

	/// <summary>
	/// The style of a range of items a series is about to draw; handlers may change it.
	/// </summary>
	internal abstract class AssigningSeriesStyleEventArgsBase : EventArgs, IWidgetInternalObject
	{
		private object _external;

		public int StartIndex { get; set; }
		public int EndIndex { get; set; }
		public object Item { get; set; }
		public object Fill { get; set; }
		public object Stroke { get; set; }
		public double Opacity { get; set; }

		public object ExternalObject
		{
			get { return _external ?? (_external = this.CreateExternalObject()); }
		}

		protected abstract object CreateExternalObject();
	}

	internal class AssigningScatterStyleEventArgs : AssigningSeriesStyleEventArgsBase
	{
		protected override object CreateExternalObject() { return new Infragistics.Win.DataVisualization.AssigningScatterStyleEventArgs(this); }
	}

	internal class AssigningScatterMarkerStyleEventArgs : AssigningSeriesStyleEventArgsBase
	{
		protected override object CreateExternalObject() { return new Infragistics.Win.DataVisualization.AssigningScatterMarkerStyleEventArgs(this); }
	}

	internal class AssigningShapeStyleEventArgs : AssigningSeriesStyleEventArgsBase
	{
		protected override object CreateExternalObject() { return new Infragistics.Win.DataVisualization.AssigningShapeStyleEventArgs(this); }
	}

	internal class AssigningShapeMarkerStyleEventArgs : AssigningSeriesStyleEventArgsBase
	{
		protected override object CreateExternalObject() { return new Infragistics.Win.DataVisualization.AssigningShapeMarkerStyleEventArgs(this); }
	}

	/// <summary>
	/// What a series drawn into another surface (an alternate view) draws on.
	/// </summary>
	internal class RenderSurface
	{
		public RenderingContext Surface { get; set; }
	}

	/// <summary>
	/// The series members the map's series override or call: hit testing and value lookup give
	/// "nothing here" (no layout is done), property changes go to PropertyUpdatedOverride.
	/// </summary>
	internal abstract partial class Series : System.ComponentModel.INotifyPropertyChanged
	{
		private readonly SeriesView _view;

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected Series()
		{
			_view = this.CreateView();
			if (_view != null)
			{
				this.OnViewCreated(_view);
			}
		}

		/// <summary>
		/// The series' view (made through CreateView when the series is made).
		/// </summary>
		public SeriesView View
		{
			get { return _view; }
		}

		protected virtual SeriesView CreateView() { return null; }
		protected internal virtual void OnViewCreated(SeriesView view) { }

		public void RaisePropertyChanged(string propertyName, object oldValue, object newValue)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
			this.RaisePropertyUpdated(propertyName, oldValue, newValue);
			this.PropertyUpdatedOverride(this, propertyName, oldValue, newValue);
		}

		protected virtual void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue) { }

		public virtual bool IsGeographic { get { return false; } }
		public virtual bool HasMarkers { get { return false; } }
		protected internal object _coercionMethods;

		public virtual object CoercionMethods
		{
			get { return _coercionMethods; }
			set { _coercionMethods = value; }
		}

		public bool ExpectFunctions { get; set; }
		public int Index { get; set; }
		public int UniqueIndex { get; set; }
		public bool MouseOverEnabled { get; set; }
		public object SyncLink { get; set; }
		public Infragistics.Portable.Graphics.Media.DoubleCollection DashArray { get; set; }
		public Infragistics.Portable.Graphics.Media.PenLineCap DashCap { get; set; }
		public double MiterLimit { get; set; }

		public void ProvideViewport(Rect viewport)
		{
			this.Viewport = viewport;
		}

		/// <summary>
		/// The name of the member path property a name stands for (a series that renames its paths
		/// maps them here; by default the name itself).
		/// </summary>
		protected virtual string ResolveMemberPath(string memberPathName)
		{
			return memberPathName;
		}

		/// <summary>
		/// Copies the hosted series' visual data into the host's.
		/// </summary>
		protected void CopyVisualData(object target, object source)
		{
			Infragistics.Portable.Charts.VisualData.SeriesVisualData to = target as Infragistics.Portable.Charts.VisualData.SeriesVisualData;
			Infragistics.Portable.Charts.VisualData.SeriesVisualData from = source as Infragistics.Portable.Charts.VisualData.SeriesVisualData;
			if (to != null && from != null)
			{
				to.CopyFrom(from);
			}
		}

		/// <summary>
		/// A hosted series takes no pointer events of its own (its host does).
		/// </summary>
		protected void DisableCursorEventsForSeries(Series series)
		{
			series.MouseOverEnabled = false;
		}

		protected void ForceIndexUpdate(Series series)
		{
			series.Index = this.Index;
		}

		protected HighlightingInfo GetSeriesHighlightingInfo(Series series, object item, Point world, bool forceFullRange)
		{
			return series.GetHighlightingInfo(item, world, forceFullRange);
		}

		protected HighlightingInfo GetSeriesMarkerHighlightingInfo(Series series, object item, Point world, bool forceFullRange)
		{
			return series.GetMarkerHighlightingInfo(item, world, forceFullRange);
		}

		protected object GetSeriesItem(Series series, Point world)
		{
			return series.GetItem(world);
		}
		protected virtual bool UseDeferredMouseEnterAndLeave { get { return false; } }
		protected virtual bool IsHighlightingSupported { get { return false; } }
		protected internal virtual bool HasIndividualElements { get { return false; } }

		/// <summary>
		/// The value of the item's property that the named member path names.
		/// </summary>
		public virtual object GetItemValue(object item, string memberPathName)
		{
			if (item == null || memberPathName == null)
			{
				return null;
			}
			System.Reflection.PropertyInfo pathProperty = this.GetType().GetProperty(memberPathName);
			string path = pathProperty != null ? pathProperty.GetValue(this, null) as string : memberPathName;
			if (path == null)
			{
				return null;
			}
			System.Reflection.PropertyInfo property = item.GetType().GetProperty(path);
			return property != null ? property.GetValue(item, null) : null;
		}

		public virtual bool GetVisiblePointsOfInterest(List<SeriesPointOfInterest> points, bool useValueAsLabel, int labelPrecision) { return false; }
		public virtual Axis[] GetAxes() { return new Axis[0]; }
		protected internal virtual Series ResolveHostedSeries() { return this; }
		protected internal virtual HighlightingInfo GetHighlightingInfo(object item, Point world, bool forceFullRange) { return null; }
		protected internal virtual HighlightingInfo GetMarkerHighlightingInfo(object item, Point world, bool forceFullRange) { return null; }
		public virtual Rect[] GetSeriesValueFineGrainedBoundingBoxes(Point world) { return new Rect[0]; }
		public virtual Rect[] GetSeriesValueFineGrainedBoundingBoxesFromSeriesPixel(Point pixelPosition) { return new Rect[0]; }
		public virtual void RenderAlternateView(Rect viewportRect, Rect windowRect, RenderSurface surface, string viewIdentifier, double effectiveScalingRatio) { }
		public virtual DataContext GetHitDataContext(Point position, bool isFinger) { return null; }
		public virtual void StyleUpdated() { }
		protected virtual void ExportVisualDataOverride(object svd) { }
		protected virtual double ResolveDefaultMarkerFillOpacity() { return 1; }
		protected internal virtual double GetResolvedMarkerThickness() { return 1; }

		/// <summary>
		/// The series' visual data (what it would draw; empty, since nothing is laid out).
		/// </summary>
		public Infragistics.Portable.Charts.VisualData.SeriesVisualData ExportVisualData()
		{
			Infragistics.Portable.Charts.VisualData.SeriesVisualData svd = new Infragistics.Portable.Charts.VisualData.SeriesVisualData();
			this.ExportVisualDataOverride(svd);
			return svd;
		}

		internal virtual Infragistics.Win.DataVisualization.DefaultTooltipInfo GetDefaultTooltipInfo(DataContext context)
		{
			return new Infragistics.Win.DataVisualization.DefaultTooltipInfo();
		}
	}


	internal partial class SeriesView
	{
		/// <summary>
		/// Whether this view draws a thumbnail (an overview) rather than the series itself.
		/// </summary>
		public bool IsThumbnailView { get; set; }

		protected internal virtual void OnContextProvided(RenderingContext context, RenderingContext hitContext)
		{
			this.Context = context;
		}
	}

	internal partial class ScatterSeries : ScatterBase { }

	internal partial class BubbleSeries : ScatterBase { }

	internal partial class ScatterPolylineSeries : ShapeSeriesBase { }

	/// <summary>
	/// A series over the triangles of its points (area or contour): keeps its settings.
	/// </summary>
	internal abstract partial class ScatterTriangulationSeries : Series
	{
		public event TriangulationStatusEventHandler TriangulationStatusChanged;
	}

	internal partial class ScatterAreaSeries : ScatterTriangulationSeries { }

	internal partial class ScatterContourSeries : ScatterTriangulationSeries { }

	internal abstract partial class MarkerSeries
	{
		public MarkerType MarkerType { get; set; }
		public double MarkerThickness { get; set; }
		public CollisionAvoidanceType MarkerCollisionAvoidance { get; set; }
		public bool UseLightweightMarkers { get; set; }
	}

	internal partial class ScatterBase
	{
		public ScatterItemSearchMode ItemSearchMode { get; set; }
		public int ItemSearchThreshold { get; set; }
		public bool IsCustomScatterStyleAllowed { get; set; }
		public bool IsCustomScatterMarkerStyleAllowed { get; set; }
		public event AssigningScatterStyleEventHandler AssigningScatterStyle;
		public event AssigningScatterMarkerStyleEventHandler AssigningScatterMarkerStyle;
	}

	internal partial class BubbleSeries
	{
		public string RadiusMemberPath { get; set; }
		public SizeScale RadiusScale { get; set; }
		public bool RadiusScaleUseGlobalValues { get; set; }
		public string FillMemberPath { get; set; }
		public BrushScale FillScale { get; set; }
		public bool FillScaleUseGlobalValues { get; set; }
		public string LabelMemberPath { get; set; }
		public double MarkerBrushBrightness { get; set; }
		public double MarkerOutlineBrightness { get; set; }
		public bool MarkerOutlineUsesFillScale { get; set; }
	}

	internal abstract partial class ScatterTriangulationSeries
	{
		public NumericXAxis XAxis { get; set; }
		public NumericYAxis YAxis { get; set; }
		public string XMemberPath { get; set; }
		public string YMemberPath { get; set; }
		public System.Collections.IEnumerable TrianglesSource { get; set; }
		public string TriangleVertexMemberPath1 { get; set; }
		public string TriangleVertexMemberPath2 { get; set; }
		public string TriangleVertexMemberPath3 { get; set; }
	}

	internal partial class ScatterAreaSeries
	{
		public string ColorMemberPath { get; set; }
		public ColorScale ColorScale { get; set; }
	}

	internal partial class ScatterContourSeries
	{
		public string ValueMemberPath { get; set; }
		public ValueBrushScale FillScale { get; set; }
		public ContourValueResolver ValueResolver { get; set; }
	}

	internal abstract partial class ShapeSeriesBase
	{
		public NumericXAxis XAxis { get; set; }
		public NumericYAxis YAxis { get; set; }
		public string ShapeMemberPath { get; set; }
		public double ShapeFilterResolution { get; set; }
		public ShapeItemSearchMode ItemSearchMode { get; set; }
		public int ItemSearchThreshold { get; set; }
		public int ItemSearchPointsThreshold { get; set; }
		public Style ShapeStyle { get; set; }
		public StyleSelector ShapeStyleSelector { get; set; }
		public bool IsCustomShapeStyleAllowed { get; set; }
		public bool IsCustomShapeMarkerStyleAllowed { get; set; }
		public event AssigningShapeStyleEventHandler AssigningShapeStyle;
		public event AssigningShapeMarkerStyleEventHandler AssigningShapeMarkerStyle;
	}

	internal partial class ScatterPolygonSeries
	{
		public Style MarkerStyle { get; set; }
	}

	/// <summary>
	/// The view of an annotation layer: what it shows can be cleared at once.
	/// </summary>
	internal class AnnotationLayerView : SeriesView
	{
		public AnnotationLayerView(Series model) : base(model) { }

		public bool IsCleared { get; private set; }

		public void ClearImmediately()
		{
			this.IsCleared = true;
		}
	}

	internal abstract partial class Axis
	{
		public SeriesViewer SeriesViewer { get; set; }
	}

	/// <summary>
	/// A numeric axis maps values through its scaler (linear unless one is set) and the window.
	/// </summary>
	internal abstract partial class NumericAxisBase
	{
		private NumericScaler _scaler;

		public bool IsDisabled { get; set; }
		public bool IsInverted { get; set; }

		public NumericScaler Scaler
		{
			get { return _scaler ?? (_scaler = this is NumericYAxis ? (NumericScaler)new VerticalLinearScaler() : new HorizontalLinearScaler()); }
			set { _scaler = value; this.UpdateRange(true); }
		}

		/// <summary>
		/// Works out the actual range through the scaler and hands it to the scaler.
		/// </summary>
		public bool UpdateRange(bool immediate)
		{
			double min, max;
			this.Scaler.CalculateRange(this, this.ActualMinimumValue, this.ActualMaximumValue, out min, out max);
			bool changed = min != this.Scaler.ActualMinimumValue || max != this.Scaler.ActualMaximumValue;
			this.Scaler.ActualMinimumValue = min;
			this.Scaler.ActualMaximumValue = max;
			return changed;
		}

		public double GetScaledValue(double unscaledValue, ScalerParams p)
		{
			return this.Scaler.GetScaledValue(unscaledValue, p);
		}

		public double GetUnscaledValue(double scaledValue, ScalerParams p)
		{
			return this.Scaler.GetUnscaledValue(scaledValue, p);
		}

		private ScalerParams ViewerParams
		{
			get
			{
				Rect window = this.SeriesViewer != null ? this.SeriesViewer.ActualWindowRect : new Rect(0, 0, 1, 1);
				Rect viewport = this.SeriesViewer != null ? this.SeriesViewer.ViewportRect : Rect.Empty;
				// Values go over the chart's effective viewport (the map's centred square), as its zoom does.
				return new ScalerParams(window, viewport, this.IsInverted) { EffectiveViewportRect = this.SeriesViewer != null ? this.SeriesViewer.EffectiveViewport : Rect.Empty };
			}
		}

		/// <summary>
		/// The pixel of a value in the chart's current window and viewport.
		/// </summary>
		public double ScaleValue(double value)
		{
			return this.GetScaledValue(value, this.ViewerParams);
		}

		public double UnscaleValue(double value)
		{
			return this.GetUnscaledValue(value, this.ViewerParams);
		}

		public Infragistics.Portable.Charts.VisualData.AxisVisualData ExportVisualData()
		{
			return new Infragistics.Portable.Charts.VisualData.AxisVisualData
			{
				Name = this.GetType().Name,
				MinimumValue = this.Scaler.ActualMinimumValue,
				MaximumValue = this.Scaler.ActualMaximumValue
			};
		}
	}
}
