// Plain stand-in for the data chart engine: the chart control (SeriesViewer) and its view, which
// the suite keeps in Infragistics.Controls (the map derives from them there). They keep what is
// set on them; nothing is laid out or drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Controls.Charts;
using Infragistics.Portable;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Runtime;

namespace Infragistics.Controls
{
	/// <summary>
	/// The data chart control: its series, axes, brushes, titles and margins.
	/// </summary>
	internal partial class SeriesViewer : Control, IWidgetInternalObject
	{
		public object ExternalObject { get; set; }

		public LegendBase Legend { get; set; }

		/// <summary>
		/// The templates markers of each shape are drawn with (set by the chart's theme).
		/// </summary>
		public Infragistics.Portable.Components.Data.DataTemplate CircleMarkerTemplate { get; set; }
		public Infragistics.Portable.Components.Data.DataTemplate TriangleMarkerTemplate { get; set; }
		public Infragistics.Portable.Components.Data.DataTemplate PyramidMarkerTemplate { get; set; }
		public Infragistics.Portable.Components.Data.DataTemplate SquareMarkerTemplate { get; set; }
		public Infragistics.Portable.Components.Data.DataTemplate DiamondMarkerTemplate { get; set; }
		public Infragistics.Portable.Components.Data.DataTemplate PentagonMarkerTemplate { get; set; }
		public Infragistics.Portable.Components.Data.DataTemplate HexagonMarkerTemplate { get; set; }
		public Infragistics.Portable.Components.Data.DataTemplate TetragramMarkerTemplate { get; set; }
		public Infragistics.Portable.Components.Data.DataTemplate PentagramMarkerTemplate { get; set; }
		public Infragistics.Portable.Components.Data.DataTemplate HexagramMarkerTemplate { get; set; }
	}

	/// <summary>
	/// The chart's view: the container it draws on.
	/// </summary>
	internal partial class SeriesViewerView
	{
		public object Container { get; private set; }

		public void EnsureContainerPropagated(object container)
		{
			this.Container = container;
		}
	}

	/// <summary>
	/// The chart members the map overrides or calls: the window, zoom and wrapping rules, the
	/// default palette and fonts. The stand-in lays nothing out: the viewport stays as set.
	/// </summary>
	internal partial class SeriesViewer : System.ComponentModel.INotifyPropertyChanged
	{
		private SeriesViewerView _viewerView;
		private readonly SeriesCollection _series = new SeriesCollection();
		private readonly List<object> _backgroundContent = new List<object>();

		public SeriesViewer()
		{
			this.ActualPixelScalingRatio = 1;
			this.ViewportRect = Rect.Empty;
			this.WindowRect = new Rect(0, 0, 1, 1);
			_series.CollectionChanged += (s, e) =>
			{
				if (e.NewItems != null)
				{
					foreach (Series series in e.NewItems) series.SeriesViewer = this;
				}
			};
			_viewerView = this.CreateView();
			this.OnViewCreated(_viewerView);
		}

		public string Name { get; set; }
		public SeriesCollection Series { get { return _series; } }

		/// <summary>
		/// Where the series are drawn (empty until set, as this stand-in lays nothing out); a
		/// change is handed to ProcessPlotAreaSizeChanged, as layout does.
		/// </summary>
		public Rect ViewportRect
		{
			get { return _viewportRect; }
			protected internal set
			{
				Rect old = _viewportRect;
				_viewportRect = value;
				if (old != value)
				{
					this.ProcessPlotAreaSizeChanged(old, value);
				}
			}
		}

		private Rect _viewportRect = Rect.Empty;
		public Rect WindowRect { get; set; }
		public double WindowRectMinWidth { get; set; }
		public double ActualPixelScalingRatio { get; set; }
		public ZoomCoercionMode ZoomCoercionMode { get; set; }
		public ZoomCoercionMode CachedZoomCoercionMode { get; set; }
		public bool SuspendWindowRect { get; set; }
		public bool IgnoreActualWindowRecalculate { get; set; }
		public ModifierKeys DragModifier { get; set; }
		public Infragistics.Portable.CompositeCustomContent ToolTipContainer { get; set; }
		public RenderScheduler CanvasRenderScheduler { get; private set; } = new RenderScheduler();
		public object Container { get; private set; }

		public Rect EffectiveViewport
		{
			get { return this.ComputeEffectiveViewport(this.ViewportRect); }
		}

		public Rect ContentViewport
		{
			get { return this.GetCurrentContentViewport(this.ViewportRect, this.EffectiveViewport, this.ActualWindowRect); }
		}

		public void ProvideContainer(object container)
		{
			this.Container = container;
		}

		/// <summary>
		/// Sets the window (the part of the world shown); the actual window follows it, and then
		/// the change is raised (the map pegs its place for the next resize on it).
		/// </summary>
		public void WindowNotify(Rect window, bool animate)
		{
			if (this.SuspendWindowRect)
			{
				return;
			}
			Rect old = this.WindowRect;
			this.WindowRect = window;
			this.ActualWindowRect = this.CalculateActualWindowRect();
			this.RaisePropertyChanged("WindowRect", old, window);
		}

		protected void UpdateWindowRect(double scaleHorizontal, double scaleVertical)
		{
			this.UpdateAcutalWindowProperties();
		}

		public void AttachSeries(Series series)
		{
			series.SeriesViewer = this;
		}

		public void RemoveSeries(Series series)
		{
			if (series.SeriesViewer == this)
			{
				series.SeriesViewer = null;
			}
		}

		protected void UpdateAxisViewport(Axis axis)
		{
			NumericAxisBase numeric = axis as NumericAxisBase;
			if (numeric != null)
			{
				numeric.SeriesViewer = this;
				numeric.UpdateRange(true);
			}
		}

		/// <summary>
		/// Background content (the map's imagery) that draws when the chart asks it to.
		/// </summary>
		public void RegisterBackgroundContent(Infragistics.Portable.Components.DependencyObject source, Action<bool> handler)
		{
			_backgroundContent.Add(source);
		}

		public void UnRegisterBackgroundContent(Infragistics.Portable.Components.DependencyObject source)
		{
			_backgroundContent.Remove(source);
		}

		protected void DeferBackgroundRefresh() { }
		protected void UpdateOverviewPlusDetailPaneControlPanelVisibility() { }
		private Rect _actualWindowRect = new Rect(0, 0, 1, 1);

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		public event PropertyUpdatedEventHandler PropertyUpdated;
		public event RectChangedEventHandler ActualWindowRectChanged;

		/// <summary>
		/// The chart's view (made through CreateView when the chart is made).
		/// </summary>
		public SeriesViewerView View
		{
			get { return _viewerView; }
		}

		protected virtual SeriesViewerView CreateView() { return new SeriesViewerView(this); }
		protected virtual void OnViewCreated(SeriesViewerView view) { }

		/// <summary>
		/// The part of the world (0 to 1 each way) that is shown.
		/// </summary>
		public Rect ActualWindowRect
		{
			get { return _actualWindowRect; }
			set
			{
				Rect old = _actualWindowRect;
				_actualWindowRect = value;
				if (this.ActualWindowRectChanged != null && !old.Equals(value))
				{
					this.ActualWindowRectChanged(this, new RectChangedEventArgs(old, value));
				}
				this.RaisePropertyChanged("ActualWindowRect", old, value);
			}
		}

		public void RaisePropertyChanged(string propertyName, object oldValue, object newValue)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
			if (this.PropertyUpdated != null)
			{
				this.PropertyUpdated(this, new PropertyUpdatedEventArgs(propertyName, oldValue, newValue));
			}
			this.PropertyUpdatedOverride(this, propertyName, oldValue, newValue);
		}

		protected virtual void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue) { }

		internal virtual Infragistics.Win.DataVisualization.SeriesViewer CreateExternalObject() { return null; }
		protected internal virtual void InitializeScalingRatio() { }
		public virtual bool IsZoomingHorizontallyEnabled() { return true; }
		public virtual bool IsZoomingVerticallyEnabled() { return true; }
		public virtual bool UseFixedAspectZoom() { return false; }
		public virtual bool IsMap { get { return false; } }

		/// <summary>
		/// The window shown. A fixed-aspect chart (the map) widens the narrower side about its centre
		/// to the same fraction of the viewport as the other, so the world shows unstretched and all
		/// that was asked for stays in view.
		/// </summary>
		protected virtual Rect CalculateActualWindowRect()
		{
			Rect window = this.WindowRect;
			double side = Math.Max(window.Width, window.Height);
			return this.UseFixedAspectZoom() ? new Rect(window.Left - (side - window.Width) / 2, window.Top - (side - window.Height) / 2, side, side) : window;
		}

		protected virtual void UpdateAcutalWindowProperties() { }
		protected virtual Rect ComputeEffectiveViewport(Rect viewportRect) { return viewportRect; }
		protected internal virtual Tuple<bool, double> GetHorizontalWrapInfo(Rect windowRect, ScalerParams xParams) { return Tuple.Create(false, 0.0); }
		protected internal virtual Rect ScaleTilesetRect() { return new Rect(0, 0, 1, 1); }

		/// <summary>
		/// A new plot area size: the tileset rect (the map's world square) is first worked out again
		/// for it, as the map's resize slide then clamps the window to it.
		/// </summary>
		protected internal virtual void ProcessPlotAreaSizeChanged(Rect oldGridAreaRect, Rect newGridAreaRect) { this.ScaleTilesetRect(); }

		public virtual double GetActualWindowScaleHorizontal() { return this.ActualWindowRect.Width; }
		public virtual double GetActualWindowScaleVertical() { return this.ActualWindowRect.Height; }
		protected internal virtual bool ShouldHorizontalWrap() { return false; }
		protected internal virtual ZoomCoercionMode ResolveZoomCoercionMode() { return ZoomCoercionMode.Auto; }
		protected internal virtual Rect GetCurrentContentViewport(Rect viewportRect, Rect effectiveViewportRect, Rect windowRect) { return viewportRect; }
		protected internal virtual FontInfo GetFontInfo() { return null; }
		protected internal virtual Brush GetAxisLineBrush() { return null; }
		protected internal virtual Brush GetFontBrush() { return null; }

		/// <summary>
		/// The palette brushes by index (the default palette, round).
		/// </summary>
		protected internal virtual Brush GetBrushByIndex(int index) { return PaletteBrush(SeriesViewerViewManager.GetDefaultPalette().Brushes, index); }
		protected internal virtual Brush GetOutlineByIndex(int index) { return PaletteBrush(SeriesViewerViewManager.GetDefaultPalette().Outlines, index); }
		public virtual Brush GetMarkerBrushByIndex(int index) { return PaletteBrush(SeriesViewerViewManager.GetDefaultPalette().MarkerBrushes, index); }
		public virtual Brush GetMarkerOutlineByIndex(int index) { return PaletteBrush(SeriesViewerViewManager.GetDefaultPalette().MarkerOutlines, index); }

		private static Brush PaletteBrush(IList<Brush> brushes, int index)
		{
			return brushes == null || brushes.Count == 0 || index < 0 ? null : brushes[index % brushes.Count];
		}
	}

	internal partial class SeriesViewerView
	{
		public SeriesViewerView() { }

		public SeriesViewerView(SeriesViewer model)
		{
			this.Model = model;
		}

		public SeriesViewer Model { get; private set; }
		public SeriesViewerViewManager ViewManager { get; private set; } = new SeriesViewerViewManager();
		public RenderingContext BackgroundContext { get; private set; }
		public Infragistics.Portable.Graphics.Shapes.Line HorizontalCrosshairLine { get; private set; } = new Infragistics.Portable.Graphics.Shapes.Line();
		public Infragistics.Portable.Graphics.Shapes.Line VerticalCrosshairLine { get; private set; } = new Infragistics.Portable.Graphics.Shapes.Line();

		public virtual void StyleUpdated() { }
		protected void UpdateOverviewPlusDetailPaneVisibility() { }

		protected internal virtual void SetDefaultBrushes() { }
		protected internal virtual void ProvideBackgroundContext(RenderingContext context) { this.BackgroundContext = context; }
		protected virtual void ProvideBackgroundViewport(Rect viewport) { }
		protected virtual void RenderOverride() { }
		protected internal virtual InteractionState ResolveDefaultInteraction(bool isFinger) { return InteractionState.DragPan; }
		protected internal virtual void ActualMobileModeChanged(bool actualMobileMode) { }
		protected internal virtual bool RequiresBackground { get { return false; } }
	}

	/// <summary>
	/// Drawing that waits on other work (tiles) before it runs.
	/// </summary>
	internal class RenderScheduler
	{
		public List<object> DependsOn { get; private set; } = new List<object>();
	}
}
