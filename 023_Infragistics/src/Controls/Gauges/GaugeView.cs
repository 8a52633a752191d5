using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Portable;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Components.UI.Controls;
using Infragistics.Portable.Controls;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Graphics.Shapes;
using Infragistics.Portable.VisualData;
using Infragistics.Portable.Gauges.VisualData;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// What the three gauge views share: the container the gauge draws on, the pools of labels,
	/// ticks, ranges and titles, deferred arranging, drawing every visible shape in order after
	/// each arrange, label measuring and placing, pointer events and tooltips.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal abstract class GaugeView
	{
		private ComponentContainer _container;
		private RenderingContext _context;
		private EventProxy _eventProxy;
		/// <summary>
		/// _arrangePending records that an arrange was asked for; _arrangeQueued records that a
		/// DoArrange callback already waits with the container, so many requests before it runs
		/// give one arrange.
		/// </summary>
		private bool _arrangePending;
		private bool _arrangeQueued;
		private bool _styleApplied;
		private ToolTipInfo _toolTipInfo;

		protected readonly List<TextBlock> ActiveLabels = new List<TextBlock>();
		protected readonly List<TextBlock> ActiveTitles = new List<TextBlock>();
		protected readonly List<Path> ActiveTicks = new List<Path>();
		protected readonly List<Path> ActiveRanges = new List<Path>();
		/// <summary>
		/// The draw order of range paths, which can differ from ActiveRanges; export walks this
		/// list and skips hidden paths.
		/// </summary>
		protected List<Path> RangeOrder = new List<Path>();

		protected ComponentContainer Container { get { return _container; } }

		/// <summary>The font of the labels (the gauge's, or the platform default).</summary>
		protected FontInfo LabelFont { get; private set; }

		protected GaugeView()
		{
			this.LabelFont = new FontInfo();
		}

		#region Gauge side

		/// <summary>Arranges and renders the gauge.</summary>
		protected abstract void ArrangeGauge();
		protected abstract void SetViewport(Rect viewport);
		protected abstract FontInfo GetGaugeFont();
		protected abstract double GetPixelScalingRatio();
		/// <summary>Gives the gauge's unset brushes their default style values.</summary>
		protected abstract void ApplyDefaultStyle();
		/// <summary>Every shape in the order it is drawn.</summary>
		protected abstract IEnumerable<FrameworkElement> GetShapesInRenderOrder();
		protected abstract void OnPointerMove(Point point, bool isFinger);
		protected abstract void OnPointerDown(Point point);
		protected abstract void OnPointerUp(Point point);
		protected virtual void OnPointerLeave() { }
		/// <summary>The shape a tooltip of the given kind and index is about.</summary>
		protected virtual Shape GetToolTipShape(string type, int index) { return null; }
		protected virtual string GetToolTipLabel(string type, int index) { return null; }

		#endregion

		public virtual void OnInit()
		{
		}

		public static Infragistics.BrushCollection GetDefaultRangeBrushes()
		{
			// Each call builds a new collection, so a caller may change it without touching the
			// defaults another gauge gets.
			return Palette("#8bdc5c", "#8b5bb1", "#6db1ff", "#f8a15f", "#ee5879", "#735656", "#f7d262", "#8ce7d9", "#e051a9", "#a8a8b7");
		}

		public static Infragistics.BrushCollection GetDefaultRangeOutlines()
		{
			return Palette("#8bdc5c", "#8b5bb1", "#6db1ff", "#f8a15f", "#ee5879", "#735656", "#f7d262", "#8ce7d9", "#e051a9", "#a8a8b7");
		}

		private static Infragistics.BrushCollection Palette(params string[] colors)
		{
			var brushes = new Infragistics.BrushCollection();
			foreach (string color in colors)
			{
				brushes.Add(new Brush { Fill = color });
			}
			return brushes;
		}

		protected static Brush MakeBrush(string color)
		{
			return new Brush { Fill = color };
		}

		#region Pools

		public TextBlock LabelCreate() { return new TextBlock { Visibility = Visibility.Collapsed }; }
		/// <summary>
		/// A label takes the font current at activation; UpdateStyle later reaches only the labels
		/// active at that time.
		/// </summary>
		public void LabelActivate(TextBlock label) { label.Visibility = Visibility.Visible; label.FontInfo = this.LabelFont; this.ActiveLabels.Add(label); }
		public void LabelDeactivate(TextBlock label) { label.Visibility = Visibility.Collapsed; this.ActiveLabels.Remove(label); }
		/// <summary>
		/// Destroy leaves Visibility as it is and only drops the label from the active list; a
		/// label not in the list is ignored.
		/// </summary>
		public void LabelDestroy(TextBlock label) { this.ActiveLabels.Remove(label); }

		public TextBlock TitleCreate() { return new TextBlock { Visibility = Visibility.Collapsed }; }
		public void TitleActivate(TextBlock title) { title.Visibility = Visibility.Visible; title.FontInfo = this.LabelFont; this.ActiveTitles.Add(title); }
		public void TitleDeactivate(TextBlock title) { title.Visibility = Visibility.Collapsed; this.ActiveTitles.Remove(title); }
		public void TitleDestroy(TextBlock title) { this.ActiveTitles.Remove(title); }

		public Path PathCreate() { return new Path { Visibility = Visibility.Collapsed }; }
		public void PathActivate(Path path) { path.Visibility = Visibility.Visible; this.ActiveTicks.Add(path); }
		public void PathDeactivate(Path path) { path.Visibility = Visibility.Collapsed; this.ActiveTicks.Remove(path); }
		public void PathDestroy(Path path) { this.ActiveTicks.Remove(path); }

		public Path RangePathCreate() { return new Path { Visibility = Visibility.Collapsed }; }
		public void RangePathActivate(Path path) { path.Visibility = Visibility.Visible; this.ActiveRanges.Add(path); }
		public void RangePathDeactivate(Path path) { path.Visibility = Visibility.Collapsed; this.ActiveRanges.Remove(path); }
		/// <summary>
		/// A destroyed range also leaves the draw order, so export never meets it again.
		/// </summary>
		public void RangePathDestroy(Path path) { this.ActiveRanges.Remove(path); this.RangeOrder.Remove(path); }

		/// <summary>Ranges are drawn in the given order.</summary>
		public void SetRangeRenderOrder(List<Path> ranges)
		{
			// Copied, so later changes to the caller's list do not change the order.
			this.RangeOrder = new List<Path>(ranges);
		}

		#endregion

		#region Labels

		public Size GetLabelSize(TextBlock label)
		{
			// A label without its own font is measured with the shared label font.
			return RenderingContext.MeasureText(label.Text, label.FontInfo ?? this.LabelFont);
		}

		/// <summary>Puts the label's top-left corner at (x, y).</summary>
		public void PositionLabel(TextBlock label, double x, double y)
		{
			label.CanvasLeft = x;
			label.CanvasTop = y;
		}

		public void SetTextBrush(TextBlock label, Brush brush)
		{
			label.Fill = brush;
		}

		#endregion

		#region Container and arranging

		public bool Ready()
		{
			return _container != null;
		}

		public void OnContainerProvided(object container)
		{
			// The old container's handlers are detached first, so a replaced container no longer
			// sends resizes or pointer events to this view.
			if (_container != null)
			{
				_container.SizeChanged -= this.Container_SizeChanged;
				if (_eventProxy != null)
				{
					_eventProxy.Destroy();
				}
				_container = null;
				_context = null;
				_eventProxy = null;
			}
			if (container == null)
			{
				return;
			}
			_container = (ComponentContainer)container;
			_context = _container.GetRenderingContext(false);
			_container.SizeChanged += this.Container_SizeChanged;
			_eventProxy = _container.GetEventProxy();
			_eventProxy.OnMouseOver += (p, onMove, isFinger) => this.OnPointerMove(p, isFinger);
			_eventProxy.OnMouseDown += this.OnPointerDown;
			_eventProxy.OnMouseUp += this.OnPointerUp;
			_eventProxy.OnMouseLeave += p => this.OnPointerLeave();
			// A callback queued on an earlier container will not run here, so the flag is cleared
			// to let the next ScheduleArrange queue on the new one.
			_arrangeQueued = false;
			// Default brushes are applied once per view, not on each new container, so values set
			// since then survive a container swap.
			if (!_styleApplied)
			{
				_styleApplied = true;
				this.ApplyDefaultStyle();
			}
			// The font is taken before the first arrange, so labels are measured with it.
			this.UpdateStyle();
			this.OnContainerResized();
		}

		private void Container_SizeChanged(double width, double height)
		{
			this.OnContainerResized();
		}

		public void OnContainerResized()
		{
			if (_container == null)
			{
				return;
			}
			double width = _container.Width, height = _container.Height;
			// A zero or negative side gives an empty viewport instead of a degenerate rectangle.
			this.SetViewport(width > 0 && height > 0 ? new Rect(0, 0, width, height) : Rect.Empty);
			this.ScheduleArrange();
		}

		/// <summary>
		/// Arranges the gauge once the container runs its pending work (coalescing repeated
		/// requests).
		/// </summary>
		public void ScheduleArrange()
		{
			_arrangePending = true;
			// With no container the request stays pending; OnContainerProvided resizes and
			// schedules, which queues it then.
			if (_container != null && !_arrangeQueued)
			{
				_arrangeQueued = true;
				_container.MakePending(this.DoArrange, _context);
			}
		}

		private void DoArrange()
		{
			// Cleared before arranging, so a request made during ArrangeGauge queues a new pass
			// instead of being dropped.
			_arrangeQueued = false;
			if (_arrangePending)
			{
				_arrangePending = false;
				this.ArrangeGauge();
			}
		}

		/// <summary>Does the pending arrange now.</summary>
		public void Flush()
		{
			if (_container != null)
			{
				_container.Flush();
			}
		}

		/// <summary>Draws every visible shape after an arrange.</summary>
		public void ArrangeComplete()
		{
			if (_context == null || !_context.ShouldRender)
			{
				return;
			}
			// The clear uses the unscaled container size, before the scale transform is set.
			_context.ClearRectangle(0, 0, _container.Width, _container.Height);
			double ratio = this.GetPixelScalingRatio();
			// A NaN ratio counts as no scaling; Save and Restore are paired only when scaling.
			bool scaled = ratio != 1.0 && !double.IsNaN(ratio);
			if (scaled)
			{
				_context.Save();
				_context.Scale(ratio, ratio);
			}
			foreach (FrameworkElement element in this.GetShapesInRenderOrder())
			{
				TextBlock text = element as TextBlock;
				if (text != null)
				{
					_context.RenderTextBlock(text);
				}
				else
				{
					// Every element that is not a TextBlock must be a Shape, or this cast throws.
					_context.RenderShape((Shape)element);
				}
			}
			if (scaled)
			{
				_context.Restore();
			}
			_container.Invalidate();
		}

		public void OnAttachedToUI()
		{
			this.ScheduleArrange();
		}

		public void OnDetachedFromUI()
		{
			this.HideTooltip();
		}

		#endregion

		#region Style

		/// <summary>Takes the gauge's font again.</summary>
		public void UpdateStyle()
		{
			this.LabelFont = this.GetGaugeFont() ?? new FontInfo();
			foreach (TextBlock label in this.ActiveLabels)
			{
				label.FontInfo = this.LabelFont;
			}
			foreach (TextBlock title in this.ActiveTitles)
			{
				title.FontInfo = this.LabelFont;
			}
		}

		public void StyleUpdated()
		{
			this.UpdateStyle();
			this.ScheduleArrange();
		}

		public void PixelScalingRatioChanged()
		{
			if (_container != null)
			{
				_container.PixelScalingRatio = this.GetPixelScalingRatio();
			}
			this.ScheduleArrange();
		}

		/// <summary>Brushes are read at each render, so a change needs no more than the arrange the gauge schedules.</summary>
		public void OnBrushChanged(string propertyName, object oldValue, object newValue)
		{
		}

		public void OnRangeBrushesChanged(Infragistics.BrushCollection oldValue, Infragistics.BrushCollection newValue)
		{
		}

		public void OnRangeOutlinesChanged(Infragistics.BrushCollection oldValue, Infragistics.BrushCollection newValue)
		{
		}

		#endregion

		#region Tooltips

		/// <summary>Shows the tooltip of the shape of the given kind ("needle", "range", "value", "targetvalue") and index.</summary>
		public void ShowTooltip(Point point, object data, int index, string type)
		{
			Shape shape = this.GetToolTipShape(type, index);
			var context = new LinearGraphTooltipDataContext();
			context.Item = data;
			context.ItemName = type;
			context.Label = this.GetToolTipLabel(type, index);
			if (shape != null)
			{
				context.Brush = shape.Fill;
				context.Outline = shape.Stroke;
				context.Thickness = shape.StrokeThickness;
			}
			_toolTipInfo = new ToolTipInfo { Type = type, Index = index, Point = point, DataContext = context };
			// The tooltip info is recorded even with an empty label; the container shows only a
			// non-empty label.
			if (_container != null && !string.IsNullOrEmpty(context.Label))
			{
				_container.ShowToolTip(context.Label, point);
			}
		}

		public void HideTooltip()
		{
			_toolTipInfo = null;
			if (_container != null)
			{
				_container.HideToolTip();
			}
		}

		/// <summary>The tooltip shown now, or null.</summary>
		public ToolTipInfo GetToolTipInfo()
		{
			return _toolTipInfo;
		}

		#endregion

		#region Export

		protected static PathVisualData Export(string name, Path path)
		{
			// Hidden paths and paths without data export as null.
			return path != null && path.Visibility == Visibility.Visible && path.Data != null ? new PathVisualData(name, path) : null;
		}

		protected SizeData MeasureLabel(TextBlock label)
		{
			Size size = this.GetLabelSize(label);
			return new SizeData(size.Width, size.Height);
		}

		/// <summary>
		/// Fills in the labels, ticks and ranges of a linear gauge or bullet graph.
		/// </summary>
		protected void ExportLinearGraph(LinearGraphScaleLabelVisualDataList labels, LinearGraphScaleTickmarkVisualDataList ticks, LinearGraphRangeVisualDataList ranges)
		{
			foreach (TextBlock label in this.ActiveLabels)
			{
				labels.Add(new LinearGraphScaleLabelVisualData
				{
					LabelValue = label.Text,
					LabelSize = this.MeasureLabel(label),
					LabelPosition = new PointData(label.CanvasLeft, label.CanvasTop),
					Appearance = new LabelAppearanceData(label)
				});
			}
			foreach (Path tick in this.ActiveTicks)
			{
				ticks.Add(new LinearGraphScaleTickmarkVisualData { TickPath = Export("tick", tick) });
			}
			foreach (Path range in this.RangeOrder)
			{
				// Hidden paths in the draw order are left out of the export.
				if (range.Visibility == Visibility.Visible)
				{
					ranges.Add(new LinearGraphRangeVisualData { RangePath = Export("range", range) });
				}
			}
		}

		#endregion
	}
}
