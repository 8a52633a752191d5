using System;
using System.Collections.Generic;

using Infragistics.Controls.Charts.Messaging;
using Infragistics.Controls.Charts.VisualData;
using Infragistics.Portable;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Controls;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Graphics.Shapes;
using Infragistics.Portable.VisualData;

namespace Infragistics.Controls.Charts
{
	/// <summary>
	/// Lays a sparkline out and draws it. The plot and each axis draw on a layer of their own the
	/// size of the container (an axis clears its whole layer before it draws); the layers are
	/// then drawn on the container, plot first. The axis views get their contexts and sizes
	/// through the rendering channel.
	/// </summary>
	internal class XamSparklineView
	{
		private readonly XamSparkline _model;
		private readonly ServiceProvider _serviceProvider = new ServiceProvider();
		private readonly MessageChannel _renderingMessages = new MessageChannel();
		private readonly MessageChannel _interactionMessages = new MessageChannel();
		private readonly VerticalAxisView _verticalAxis;
		private readonly HorizontalAxisView _horizontalAxis;
		private readonly Layer _plotLayer = new Layer();
		private readonly Layer _verticalAxisLayer = new Layer();
		private readonly Layer _horizontalAxisLayer = new Layer();
		private readonly List<Shape> _shapes = new List<Shape>();
		private ComponentContainer _container;
		private Infragistics.RenderingContext _context;
		private bool _renderPending;
		private bool _layoutStale;

		public XamSparklineView(XamSparkline model)
		{
			_model = model;
			this.Viewport = Rect.Empty;
			_serviceProvider.AddService("View", this);
			_serviceProvider.AddService("RenderingMessages", _renderingMessages);
			_serviceProvider.AddService("InteractionMessages", _interactionMessages);
			_verticalAxis = new VerticalAxisView(model);
			_horizontalAxis = new HorizontalAxisView(model);
			_verticalAxis.ServiceProvider = _serviceProvider;
			_horizontalAxis.ServiceProvider = _serviceProvider;
			// A clear message on the rendering channel during a pass marks the layout stale, and
			// Render then lays out and draws a second time.
			_renderingMessages.AttachTarget(m =>
			{
				if (m is ClearMessage)
				{
					_layoutStale = true;
				}
			});
		}

		/// <summary>
		/// The plot area, in container coordinates (empty before the first layout).
		/// </summary>
		public Rect Viewport { get; private set; }

		public void OnContainerProvided(ComponentContainer container)
		{
			// Unhook the previous container so its size changes stop invalidating this view.
			if (_container != null)
			{
				_container.SizeChanged -= this.Container_SizeChanged;
			}
			_container = container;
			// Reset before the null check, so a removed container leaves no context behind.
			_context = null;
			if (_container == null)
			{
				return;
			}
			_context = _container.GetRenderingContext(false);
			_container.SizeChanged += this.Container_SizeChanged;
			// The axes get the pixel ratio before the first render is queued, so they measure with
			// it.
			_renderingMessages.SendMessage(new PixelRatioMessage { PixelRatio = _container.PixelScalingRatio });
			// A render queued on the previous container must not keep Invalidate from queuing one
			// on this container.
			_renderPending = false;
			this.Invalidate();
		}

		private void Container_SizeChanged(double width, double height)
		{
			this.Invalidate();
		}

		public void Invalidate()
		{
			// At most one render is queued at a time; further requests fold into it until Render
			// runs.
			if (_container == null || _renderPending)
			{
				return;
			}
			_renderPending = true;
			_container.MakePending(this.Render, _context);
		}

		public void Flush()
		{
			if (_container != null)
			{
				_container.Flush();
			}
		}

		private void Render()
		{
			// Cleared first, so an Invalidate made while rendering queues another render.
			_renderPending = false;
			if (_container == null || !_context.ShouldRender)
			{
				return;
			}
			double width = _container.Width, height = _container.Height;
			// An axis whose labels need another width asks for the layout again; once is enough,
			// the second pass measures the same labels.
			for (int pass = 0; pass < 2; pass++)
			{
				_layoutStale = false;
				this.Layout(width, height);
				this.RenderPlot();
				_renderingMessages.SendMessage(new AxisRenderMessage { RenderInCanvas = true });
				if (!_layoutStale)
				{
					break;
				}
			}
			// The layers are 32-bit ARGB and keep their transparent pixels, so the container is
			// cleared and the axes are drawn over the plot.
			_context.ClearRectangle(0, 0, width, height);
			_context.DrawImage(_plotLayer.Surface, 0, 0);
			_context.DrawImage(_verticalAxisLayer.Surface, 0, 0);
			_context.DrawImage(_horizontalAxisLayer.Surface, 0, 0);
			_container.Invalidate();
		}

		/// <summary>
		/// Lets each axis take its room from the container's size; the plot gets the rest.
		/// </summary>
		private void Layout(double width, double height)
		{
			// Every layer is container sized; Resize keeps the bitmap when the size, rounded up to
			// whole pixels, is unchanged.
			_plotLayer.Resize(width, height);
			_verticalAxisLayer.Resize(width, height);
			_horizontalAxisLayer.Resize(width, height);

			ContainerResizedMessage resized = new ContainerResizedMessage
			{
				Width = width,
				Height = height,
				VerticalAxisContext = _verticalAxisLayer.Context,
				HorizontalAxisContext = _horizontalAxisLayer.Context
			};
			// The axis views write their width and the usable height back into this message.
			_renderingMessages.SendMessage(resized);

			// A collapsed vertical axis takes no room, and a negative width counts as 0. For
			// example, a width of 200 with a 30 wide axis gives a plot at left 30 that is 170
			// wide.
			double left = _model.VerticalAxisVisibility == Visibility.Collapsed ? 0 : Math.Max(0, resized.VerticalAxisWidth);
			this.Viewport = new Rect(left, 0, Math.Max(0, width - left), Math.Max(0, resized.Height));
			_renderingMessages.SendMessage(new ViewportChangedMessage { NewLeft = left, NewWidth = this.Viewport.Width, NewHeight = this.Viewport.Height });
		}

		/// <summary>
		/// Draws the values in the plot area as the display type says.
		/// </summary>
		private void RenderPlot()
		{
			Infragistics.RenderingContext context = _plotLayer.Context;
			// The whole layer is cleared and the shapes are rebuilt, so an export shows only the
			// last draw.
			context.ClearRectangle(0, 0, _plotLayer.Width, _plotLayer.Height);
			_shapes.Clear();

			IList<double> values = _model.Values;
			Rect viewport = this.Viewport;
			// With no values or a zero-sized plot nothing is drawn and no shapes are kept.
			if (values.Count == 0 || viewport.Width <= 0 || viewport.Height <= 0)
			{
				return;
			}
			double min = _model.ActualMinimum, max = _model.ActualMaximum;
			// The line's half thickness is kept inside the plot area at the top and bottom.
			double inset = _model.DisplayType == SparklineDisplayType.Line ? _model.LineThickness / 2 : 0;
			double top = viewport.Top + inset, plotHeight = Math.Max(0, viewport.Height - 2 * inset);
			// Values are clamped to [min, max], with max at the top; when max is not above min,
			// every value sits at mid height. For example, with min 0, max 10, top 0 and
			// plotHeight 100, the value 7.5 maps to 25.
			Func<double, double> y = v => max > min ? top + (max - Math.Max(min, Math.Min(max, v))) / (max - min) * plotHeight : top + plotHeight / 2;
			// The baseline is zero clamped into the range: with all values positive it lies on min
			// at the bottom, and with all values negative it lies on max at the top.
			double baseline = y(Math.Max(min, Math.Min(max, 0)));
			int n = values.Count;

			switch (_model.DisplayType)
			{
				case SparklineDisplayType.Line:
				case SparklineDisplayType.Area:
					{
						// The first and last points lie on the plot's edges: a width of 100 with 5
						// values gives a step of 25. A single value sits at the middle.
						double step = n > 1 ? viewport.Width / (n - 1) : 0;
						PointCollection points = new PointCollection();
						for (int i = 0; i < n; i++)
						{
							// NaN values leave out their point, so the line joins the neighbours
							// on either side.
							if (!double.IsNaN(values[i]))
							{
								points.Add(new Point(viewport.Left + (n > 1 ? i * step : viewport.Width / 2), y(values[i])));
							}
						}
						if (_model.DisplayType == SparklineDisplayType.Line)
						{
							_shapes.Add(new Polyline { Points = points, Stroke = _model.Brush, StrokeThickness = _model.LineThickness });
						}
						else if (points.Count > 0)
						{
							// The area is closed by dropping from the last point to the baseline
							// and going back along it to the first point's x.
							points.Add(new Point(points[points.Count - 1].X, baseline));
							points.Add(new Point(points[0].X, baseline));
							_shapes.Add(new Polygon { Points = points, Fill = _model.Brush, StrokeThickness = 0 });
						}
						break;
					}
				case SparklineDisplayType.Column:
				case SparklineDisplayType.WinLoss:
					{
						// Each value gets an equal slot, and the gap between bars is at most 2 and
						// at most a quarter of the slot. A width of 100 with 10 values gives 8
						// wide bars starting 1 into each slot; with 40 values the slot is 2.5 and
						// the gap 0.625.
						double slot = viewport.Width / n, gap = Math.Min(2, slot / 4);
						double middle = viewport.Top + viewport.Height / 2;
						for (int i = 0; i < n; i++)
						{
							double v = values[i];
							// NaN is skipped in both types; a win/loss value of 0 is neither, so
							// it draws nothing.
							if (double.IsNaN(v) || (_model.DisplayType == SparklineDisplayType.WinLoss && v == 0))
							{
								continue;
							}
							double from, to;
							if (_model.DisplayType == SparklineDisplayType.WinLoss)
							{
								// A win fills the upper half, a loss the lower half.
								from = middle;
								to = v > 0 ? viewport.Top : viewport.Bottom;
							}
							else
							{
								from = baseline;
								to = y(v);
							}
							_shapes.Add(new Rectangle
							{
								CanvasLeft = viewport.Left + i * slot + gap / 2,
								CanvasTop = Math.Min(from, to),
								Width = Math.Max(0, slot - gap),
								Height = Math.Abs(to - from),
								Fill = v < 0 && _model.NegativeBrush != null ? _model.NegativeBrush : _model.Brush,
								StrokeThickness = 0
							});
						}
						break;
					}
			}
			foreach (Shape shape in _shapes)
			{
				context.RenderShape(shape);
			}
		}

		public SparklineVisualData ExportVisualData()
		{
			SparklineVisualData result = new SparklineVisualData();
			Rect viewport = this.Viewport;
			// An empty viewport, before the first layout, is exported as a zero rectangle.
			result.Viewport = viewport.IsEmpty ? new RectData(0, 0, 0, 0) : new RectData(viewport.Left, viewport.Top, viewport.Width, viewport.Height);
			// The shapes are those of the last RenderPlot.
			foreach (Shape shape in _shapes)
			{
				result.Shapes.Add(new PathVisualData(_model.DisplayType.ToString(), shape));
			}
			result.HorizontalAxis = _horizontalAxis.ExportViewShapes();
			result.VerticalAxis = _verticalAxis.ExportViewShapes();
			return result;
		}

		/// <summary>
		/// A surface of its own (a bitmap) for one part of the sparkline.
		/// </summary>
		private sealed class Layer : ComponentContainer
		{
			private System.Drawing.Bitmap _bitmap;
			private System.Drawing.Graphics _graphics;
			private double _width, _height;

			public Layer()
			{
				// The context reads the field on each use, so it follows the graphics that Resize
				// replaces.
				this.Context = new Infragistics.RenderingContext(this, () => _graphics);
			}

			public Infragistics.RenderingContext Context { get; private set; }
			public System.Drawing.Bitmap Surface { get { return _bitmap; } }
			public override double Width { get { return _width; } }
			public override double Height { get { return _height; } }

			public void Resize(double width, double height)
			{
				// Sizes are rounded up to whole pixels: 100.2 needs a 101 pixel wide bitmap.
				int w = (int)Math.Ceiling(width), h = (int)Math.Ceiling(height);
				if (_bitmap != null && _bitmap.Width == w && _bitmap.Height == h)
				{
					return;
				}
				// The graphics is disposed before the bitmap it draws on.
				if (_graphics != null) _graphics.Dispose();
				if (_bitmap != null) _bitmap.Dispose();
				_graphics = null;
				_bitmap = null;
				_width = width;
				_height = height;
				// A zero or negative size leaves the layer with no bitmap and a null Surface.
				if (w > 0 && h > 0)
				{
					_bitmap = new System.Drawing.Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					_graphics = System.Drawing.Graphics.FromImage(_bitmap);
				}
			}

			public override Infragistics.RenderingContext GetRenderingContext(bool forBackground) { return this.Context; }
			public override EventProxy GetEventProxy() { return null; }
			public override void Invalidate() { }
			/// <summary>
			/// Work runs at once, so an axis drawing on a layer has finished when the message send
			/// returns.
			/// </summary>
			public override void MakePending(Action action, Infragistics.RenderingContext context) { action(); }
			public override void Flush() { }
			public override void ShowToolTip(string text, Point point) { }
			public override void HideToolTip() { }
		}
	}
}
