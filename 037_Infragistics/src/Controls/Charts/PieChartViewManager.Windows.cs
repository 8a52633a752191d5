/*
 * Connects a pie chart view to a platform component container, then relays size changes, mouse
 * input, tooltips and default styling between the two. Attaching starts in OnContainerProvided
 * with a non-null container. It stores the container, applies the pixel scaling ratio, lets the
 * owner set brushes and font height, and creates one rendering context that serves as the main,
 * background, label and overlay context. It also wires mouse events to the owner and runs an
 * initial resize. Resizes flow from the container's SizeChanged through NotifyContainerResized
 * into OnContainerResized, which records the size and calls the owner's Resize. Passing null
 * detaches, releasing the context and clearing every reference, so later calls that need a
 * container either return early or throw.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Infragistics.Portable.Graphics;
using Infragistics.Portable.Graphics.Shapes;
using Infragistics.Portable.Components.Data;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Charts.VisualData;

namespace Infragistics.Controls.Charts
{
	internal class PieChartViewManager
	{
		/// <summary>
		/// Gets the rect which represents the viewport of the PieChart.
		/// </summary>
		/// <value>The rect.</value>
		protected Infragistics.Portable.Rect Viewport { get; set; }
		/// <summary>
		/// Gets or sets the <see cref="Infragistics.RenderingContext"/> context for drawing.
		/// </summary>
		/// <value>The background render context.</value>
		public Infragistics.RenderingContext BackgroundContext { get; set; }

		/// <summary>
		/// Gets or sets the <see cref="Infragistics.RenderingContext"/> context for drawing.
		/// </summary>
		/// <value>The main render context.</value>
		public Infragistics.RenderingContext MainContext { get; set; }

		/// <summary>
		/// Gets or sets the <see cref="Infragistics.RenderingContext"/> context for drawing.
		/// </summary>
		/// <value>The label render context.</value>
		public Infragistics.RenderingContext LabelContext { get; set; }

		/// <summary>
		/// Gets or sets the <see cref="Infragistics.RenderingContext"/> context for drawing.
		/// </summary>
		/// <value>The overlay render context.</value>
		public Infragistics.RenderingContext OverlayContext { get; set; }
		/// <summary>
		/// Last size given to OnContainerResized, read by Resize and ExportViewData; both stay 0
		/// until the first resize.
		/// </summary>
		private double _containerWidth;
		private double _containerHeight;
		private Infragistics.Portable.ComponentContainer _container;
		/// <summary>
		/// Gets the <see cref="Infragistics.Portable.ComponentContainer"/>.
		/// </summary>
		/// <value>The container.</value>
		internal Infragistics.Portable.ComponentContainer Container
		{
			get
			{
				return _container;
			}
		}
		[Infragistics.Portable.Runtime.WeakAttribute()]
		private PieChartBaseView _owner;
		/// <summary>
		/// Set by OnContainerResized when either dimension differs from the stored value.
		/// </summary>
		private bool _sizeChanged;
		/// <summary>
		/// Supplied by UpdateTooltipValue; updateInfo is created on first use by
		/// UpdateTooltipPosition and reused afterwards.
		/// </summary>
		private Infragistics.Portable.CompositeCustomContent tooltipContainer;
		private Infragistics.Portable.CustomContent tooltipContent;
		private Infragistics.Portable.CustomContentUpdateInfo updateInfo;

		/// <summary>
		/// Initializes a new instance of the <see cref="Infragistics.Controls.Charts.PieChartViewManager"/> class.
		/// </summary>
		/// <param name="owner">The owner.</param>
		public PieChartViewManager(PieChartBaseView owner)
		{
			_owner = owner;
		}
		/// <summary>
		/// Marks the view needs to recalculate sizes.
		/// </summary>
		internal void NotifyContainerResized()
		{
			// Needs an attached container, or the member access throws; OnContainerProvided calls
			// this only after storing one.
			this.OnContainerResized(_container.Width, _container.Height);
		}
		/// <summary>
		/// Called when the <see cref="Infragistics.Portable.ComponentContainer"/> is resized.
		/// </summary>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		internal void OnContainerResized(double width, double height)
		{
			// The event proxy's viewport always starts at the origin and covers the full reported
			// size, and it must already exist.
			this.EventProxy.Viewport = new 
				Infragistics.Portable.Rect(0, 0, width, height);
			// For example, going from 400x300 to 400x250 leaves the width check false, but the
			// height check sets the flag; each value is stored only after its comparison, so the
			// next call compares against this size.
			if (_containerWidth != width)
			{
				_sizeChanged = true;
			}
			_containerWidth = width;
			if (_containerHeight != height)
			{
				_sizeChanged = true;
			}
			_containerHeight = height;
			// The owner is told only after both dimensions are stored, so anything it reads back
			// from this manager, such as Resize(), sees the new size.
			_owner.Resize();
		}
		/// <summary>
		/// Called when the view is detached from the UI.
		/// </summary>
		public void OnDetachedFromUI()
		{
		}
		/// <summary>
		/// Called when the view is attached to the UI.
		/// </summary>
		public void OnAttachedToUI()
		{
		}
		/// <summary>
		/// Rebuilds Viewport from the stored size; before any resize this is a 0x0 rect at the
		/// origin.
		/// </summary>
		internal Infragistics.Portable.Rect Resize()
		{
			Viewport = new Infragistics.Portable.Rect(0, 0, _containerWidth, _containerHeight);
			return Viewport;
		}
		internal Infragistics.Portable.FontInfo GetOwnerFont()
		{
			return _owner.StyleInfo.Font;
		}
		internal Infragistics.Portable.Point GetContainerOffsets()
		{
			// Throws if no container is attached.
			return Container.GetOffsets();
		}

		/// <summary>
		/// Queues the work on the renderer thread.
		/// </summary>
		/// <param name="work">The work.</param>
		public void QueueWork(System.Action work)
		{
			// Without a container the work is dropped rather than queued; when attached it is
			// queued against the shared MainContext.
			if (_container != null)
			{
				_container.MakePending(work, MainContext);
			}
		}

		protected internal Infragistics.Portable.Controls.EventProxy EventProxy { get; set; }

		/// <summary>
		/// Starts from the non-doughnut palette with the container font and the model's font brush,
		/// then adds selection styling with an outline thickness of 6 converted to pixel units.
		/// </summary>
		internal PieChartStyleInfo GetDefaultStyle()
		{
			PieChartStyleInfo bruSet = 
				PieChartViewManager.GetDefaultBrushes(Container, _owner.Model.FontBrush);
			bruSet.SelectedOutlineThickness = Infragistics.Portable.DeviceUtils.ToPixelUnits(
				6);
			bruSet.SelectedOutlineBrush = new Infragistics.Portable.Graphics.Media.Brush()
				{ Fill = "#33000000" };
			bruSet.SelectedOpacity = 1;
			return bruSet;
		}
		/// <summary>
		/// Builds ten fill brushes in a fixed order. A doughnut gets a single outline brush, while
		/// other charts get ten outlines matching the fills in the same order. Both font brushes
		/// default to black, and the font is left for the overload below to set.
		/// </summary>
		internal static PieChartStyleInfo GetDefaultBrushes(bool isDoughnutChart = false)
		{
			PieChartStyleInfo bruSet = new PieChartStyleInfo();
			bruSet.Brushes = new BrushCollection();
			bruSet.Outlines = new BrushCollection();
			bruSet.Brushes.Add(new Infragistics.Portable.Graphics.Media.Brush()
				{ Fill = "#8bdc5c" });
			bruSet.Brushes.Add(new Infragistics.Portable.Graphics.Media.Brush()
				{ Fill = "#8b5bb1" });
			bruSet.Brushes.Add(new Infragistics.Portable.Graphics.Media.Brush()
				{ Fill = "#6db1ff" });
			bruSet.Brushes.Add(new Infragistics.Portable.Graphics.Media.Brush()
				{ Fill = "#f8a15f" });
			bruSet.Brushes.Add(new Infragistics.Portable.Graphics.Media.Brush()
				{ Fill = "#ee5879" });
			bruSet.Brushes.Add(new Infragistics.Portable.Graphics.Media.Brush()
				{ Fill = "#735656" });
			bruSet.Brushes.Add(new Infragistics.Portable.Graphics.Media.Brush()
				{ Fill = "#f7d262" });
			bruSet.Brushes.Add(new Infragistics.Portable.Graphics.Media.Brush()
				{ Fill = "#8ce7d9" });
			bruSet.Brushes.Add(new Infragistics.Portable.Graphics.Media.Brush()
				{ Fill = "#e051a9" });
			bruSet.Brushes.Add(new Infragistics.Portable.Graphics.Media.Brush()
				{ Fill = "#a8a8b7" });
			if (isDoughnutChart)
			{
				bruSet.Outlines.Add(new Infragistics.Portable.Graphics.Media.Brush
					() { Fill = "#FFFFFF" });
			}
			else
			{
				bruSet.Outlines.Add(new Infragistics.Portable.Graphics.Media.Brush
					() { Fill = "#8bdc5c" });
				bruSet.Outlines.Add(new Infragistics.Portable.Graphics.Media.Brush
					() { Fill = "#8b5bb1" });
				bruSet.Outlines.Add(new Infragistics.Portable.Graphics.Media.Brush
					() { Fill = "#6db1ff" });
				bruSet.Outlines.Add(new Infragistics.Portable.Graphics.Media.Brush
					() { Fill = "#f8a15f" });
				bruSet.Outlines.Add(new Infragistics.Portable.Graphics.Media.Brush
					() { Fill = "#ee5879" });
				bruSet.Outlines.Add(new Infragistics.Portable.Graphics.Media.Brush
					() { Fill = "#735656" });
				bruSet.Outlines.Add(new Infragistics.Portable.Graphics.Media.Brush
					() { Fill = "#f7d262" });
				bruSet.Outlines.Add(new Infragistics.Portable.Graphics.Media.Brush
					() { Fill = "#8ce7d9" });
				bruSet.Outlines.Add(new Infragistics.Portable.Graphics.Media.Brush
					() { Fill = "#e051a9" });
				bruSet.Outlines.Add(new Infragistics.Portable.Graphics.Media.Brush
					() { Fill = "#a8a8b7" });
			}
			bruSet.InnerFontBrush = new Infragistics.Portable.Graphics.Media.Brush
				() { Fill = "black" };
			bruSet.OuterFontBrush = new Infragistics.Portable.Graphics.Media.Brush
				() { Fill = "black" };
			return bruSet;
		}

		[Infragistics.Portable.Runtime.JAVAClientNameAttribute("GetThemeBrushes")]
		internal static PieChartStyleInfo GetDefaultBrushes(Infragistics.Portable.ComponentContainer
			 container, Infragistics.Portable.Graphics.Media.Brush fontBrush, bool isDoughnutChart
			 = false)
		{
			// A null fontBrush keeps the black defaults; the font comes from the container when
			// one is given, or else the default font.
			PieChartStyleInfo bruSet = PieChartViewManager.GetDefaultBrushes(isDoughnutChart
				);
			if (fontBrush != null)
			{
				bruSet.InnerFontBrush = fontBrush;
				bruSet.OuterFontBrush = fontBrush;
			}
			// Use container if defined
			// else default style
			bruSet.Font = container != null ? Infragistics.Portable.FontUtil.GetFont(container) : 
				Infragistics.Portable.FontUtil.GetDefaultFont();
			return bruSet;
		}

		internal void SetDefaultSliceBrushes(Infragistics.Portable.Graphics.Shapes.Path
			 slicePath)
		{
			// Overwrites both the stroke and the fill of the path it is given.
			slicePath.Stroke = new Infragistics.Portable.Graphics.Media.Brush() { Fill = "#000000"
				 };
			slicePath.Fill = new Infragistics.Portable.Graphics.Media.Brush() { Fill = "#222222"
				 };
		}
		/// <summary>
		/// This part is critical for portability
		/// Once we can abstract the UI specific part, we can get everything else to be done once.
		/// </summary>
		/// <param name="theContainer"></param>
		internal void OnContainerProvided(object theContainer)
		{
			Infragistics.Portable.ComponentContainer container;
			if (theContainer == null)
			{
				// Remove event handler.
				Infragistics.Portable.ComponentContainer removeContainer = null;
				// The container is found through the first context that has one, checked in the
				// order main, background, label, overlay; after an attach all four are the same
				// object.
				foreach (var context in new Infragistics.RenderingContext[] { MainContext, BackgroundContext
					, LabelContext, OverlayContext })
				{
					if (context != null && context.Container != null)
					{
						removeContainer = context.Container;
						break;
					}
				}
				if (removeContainer != null)
				{
					// The context is released and the handlers removed before the references are
					// cleared, so the old container stops calling back into this manager.
					removeContainer.ReleaseRenderingContext(MainContext);
					removeContainer.Invalidated -= container_Invalidated;
					removeContainer.SizeChanged -= container_SizeChanged;
				}
				if (EventProxy != null)
				{
					EventProxy.Destroy();
				}
				// Once these are null, QueueWork drops work and
				// OnIsSurfaceInteractionDisabledChanged returns early until a new container
				// arrives.
				BackgroundContext = null;
				MainContext = null;
				LabelContext = null;
				OverlayContext = null;
				EventProxy = null;
				_container = null;
				return;
			}
			// A non-null argument that is not a ComponentContainer throws InvalidCastException
			// here.
			container = (Infragistics.Portable.ComponentContainer)theContainer;
			container.PixelScalingRatio = this._owner.Model.ActualPixelScalingRatio;
			// The container is stored before the owner calls below so they can reach it through
			// Container.
			_container = container;
			_owner.SetDefaultBrushes();
			_owner.UpdateCurrentFontHeight();
			EventProxy = container.GetEventProxy();
			container.Invalidated += container_Invalidated;
			container.SizeChanged += this.container_SizeChanged;
			// A single context is created and shared by all four roles, so every layer draws into
			// the same context.
			MainContext = container.GetRenderingContext(false);
			// The context calls back into the owner's MakeDirty whenever it needs the view marked
			// dirty.
			MainContext.EnsureDirty = this._owner.MakeDirty;
			BackgroundContext = MainContext;
			LabelContext = MainContext;
			OverlayContext = MainContext;
			EventProxy.OnMouseOver += this._owner.CanvasMouseMove;
			EventProxy.OnMouseLeave += this._owner.CanvasMouseLeave;
			EventProxy.OnMouseDown += this._owner.CanvasMouseDown;
			EventProxy.OnMouseUp += this._owner.CanvasMouseUp;
			// Hit testing is left to the owner; interaction is allowed only over a label or slice,
			// and direction-based interaction always returns false.
			EventProxy.ShouldInteract = (p) =>
				{
					return this._owner.IsOverLabelOrSlice(p);
				};
			this.EventProxy.ShouldInteractForDirection = 
				(p) =>
				{
					return false;
				};
			this.EventProxy.IsInteractionDisabled = 
				_owner.Model.IsSurfaceInteractionDisabled;
			// Applies the container's current size at once rather than waiting for the first
			// SizeChanged event.
			NotifyContainerResized();
		}

		internal void EnsureCorrectSize(double containerWidth, double containerHeight)
		{
		}

		/// <summary>
		/// The event arguments are ignored; the size is read again from the container.
		/// </summary>
		private void container_SizeChanged(double width, double height)
		{
			this.NotifyContainerResized();
		}

		private void container_Invalidated(Infragistics.Portable.IRenderer renderContext)
		{
		}

		internal void OnIsSurfaceInteractionDisabledChanged(bool newValue)
		{
			// Before a container is attached there is no proxy; OnContainerProvided applies the
			// model's current value when it creates one.
			if (this.EventProxy == null)
			{
				return;
			}
			this.EventProxy.IsInteractionDisabled = 
				newValue;
		}

		/// <summary>
		/// Returns the <see cref="Infragistics.Portable.ComponentContainer"/>.
		/// </summary>
		/// <returns></returns>
		[Infragistics.Portable.Runtime.ClientNameAttribute("fetchContainer")]
		internal System.Object GetContainer()
		{
			return Container;
		}

		/// <summary>
		/// Exports the data related to the current view.
		/// </summary>
		/// <param name="visualData">The visual data.</param>
		internal void ExportViewData(Infragistics.Portable.Charts.VisualData.PieChartVisualData
			 visualData)
		{
			// Exports the last stored size, which is 0x0 if no resize has happened yet.
			visualData.Width = _containerWidth;
			visualData.Height = _containerHeight;
		}
		
		#region TOOLTIP METHODS
		internal void HideTooltip(Infragistics.Controls.Charts.PieSliceDataContext
			context)
		{
			// Hides the tooltip only when a container exists and is currently open.
			if (tooltipContainer != null && tooltipContainer.IsOpen)
			{
				tooltipContainer.EnsureHidden();
			}
		}

		internal void UpdateTooltipValue(object p)
		{
			// A null argument clears both fields. Otherwise the content is the container's first
			// child, or null when that child is not a CustomContent.
			tooltipContainer = (Infragistics.Portable.CompositeCustomContent)p;
			tooltipContent = (null != tooltipContainer) ? tooltipContainer.GetChildContentAtIndex
				(0) as Infragistics.Portable.CustomContent : null;
		}
		internal void UpdateTooltipPosition(Infragistics.Portable.Point pos_, Infragistics.Controls.Charts.PieSliceDataContext
			 context_)
		{
			// Does nothing until UpdateTooltipValue has supplied a container whose first child is
			// a CustomContent.
			if (tooltipContent != null && tooltipContainer != null)
			{
				if (updateInfo == null)
				{
					updateInfo = new Infragistics.Portable.CustomContentUpdateInfo();
				}
				// The context gets the slice's actual brushes and its others-slice flag before the
				// content is updated, so the tooltip template can use them.
				context_.ItemBrush = this._owner.GetActualBackground(context_.Slice);
				context_.Outline = this._owner.GetActualOutline(context_.Slice);
				context_.IsOthersSlice = context_.Slice.IsOthersSlice;
				this.tooltipContainer.OnBeforeUpdateChildContent(tooltipContent);
				tooltipContent.UpdateContent(context_, updateInfo);
				// When the update produces new native content, child 0 is replaced so the
				// container shows the new content and not the old one.
				if (tooltipContent.IsNewNativeContent)
				{
					this.tooltipContainer.RemoveChildContentAtIndex(0);
					this.tooltipContainer.AddChildContent(tooltipContent);
				}
				this.tooltipContainer.OnAfterUpdateChildContent(tooltipContent);
				// The tooltip is shown first and then moved to the given point.
				this.tooltipContainer.EnsureShown();
				this.tooltipContainer.UpdatePosition(pos_.X, pos_.Y);
			}
		}
		#endregion
		#region text measure

		/// <summary>
		/// Internal.
		/// </summary>
		public Infragistics.Portable.Graphics.Media.Brush GetStyleBackground(Infragistics.Portable.Components.UI.Style
			 style_)
		{
			// These style helpers return null, or NaN for the thickness, when no style is given,
			// so callers can tell a missing style from a real value.
			if (style_ != null)
			{
				return style_.Fill;
			}
			return null;
		}

		/// <summary>
		/// Internal.
		/// </summary>
		public Infragistics.Portable.Graphics.Media.Brush GetStyleOutline(Infragistics.Portable.Components.UI.Style
			 style_)
		{
			if (style_ != null)
			{
				return style_.Stroke;
			}
			return null;
		}

		/// <summary>
		/// Internal.
		/// </summary>
		public double GetStyleOutlineThickness(Infragistics.Portable.Components.UI.Style
			 style_)
		{
			if (style_ != null)
			{
				return style_.StrokeThickness;
			}
			return double.NaN;
		}
		#endregion
		public Infragistics.Portable.CreateCustomRenderingContainerHandler CreateCustomRenderingContainer
		{
			get;
			set;
		}


		public Infragistics.Portable.CreateCustomRenderingContainerHandler CreateLegendBadgeContainer
		{
			get;
			set;
		}

		public void InitializeScalingRatio()
		{
		}

		internal void PixelScalingRatioChanged()
		{
			// Does nothing when detached; OnContainerProvided applies the current ratio again on
			// the next attach.
			if (Container!=null)
				Container.PixelScalingRatio = this._owner.Model.ActualPixelScalingRatio;
		}
	}
}
