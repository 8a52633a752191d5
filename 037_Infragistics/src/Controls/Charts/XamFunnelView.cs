/*
 * Draws a funnel chart onto a host component container and turns pointer events on that container
 * into interaction messages. Rendering-side messages come in through the channel taken from the
 * service provider's "RenderingMessages" service. MessageHandler dispatches them to per-type
 * handlers that clear the viewport, draw slice polygons with their inner labels, draw outer labels
 * in the right panel and show or hide the tooltip. Outgoing messages go through
 * InteractionMessages, which is chained to the provider's "InteractionMessages" channel. A
 * "Container" property message must arrive before drawing, because it creates the rendering
 * contexts and the event proxy that the drawing handlers use. Fonts, font heights and default
 * brushes are cached on first use, and the text style change resets the cached heights.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Infragistics.Portable;
using Infragistics.Portable.Graphics.Shapes;
using Infragistics.Portable.Components.UI.Controls;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Controls;
using Infragistics.Portable.Runtime;
using Infragistics.Controls.Charts.Messaging;
namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Implements both label-measuring interfaces so the controller can ask it for outer-label
    /// width and slice-label size; the constructor announces it for both roles.
    /// </summary>
    internal class XamFunnelView : IOuterLabelWidthDecider, IFunnelLabelSizeDecider
    {
        /// <summary>
        /// Routes each incoming message to the handler registered for its type in the constructor.
        /// </summary>
        internal Infragistics.Controls.Charts.Messaging.MessageHandler MessageHandler;

        [WeakAttribute]
        private Infragistics.Controls.Charts.Messaging.ServiceProvider _serviceProvider;
        /// <summary>
        /// Setting the provider moves the channel subscriptions from the previous provider to the
        /// new one through OnServiceProviderChanged, which receives the previous value first.
        /// </summary>
        internal Infragistics.Controls.Charts.Messaging.ServiceProvider ServiceProvider
        {
            get { return _serviceProvider; }
            set
            {
                Infragistics.Controls.Charts.Messaging.ServiceProvider old = _serviceProvider;
                _serviceProvider = value;
                this.OnServiceProviderChanged(old, _serviceProvider);
            }
        }

        /// <summary>
        /// Outgoing channel for mouse, viewport, property and decider messages; it is created in
        /// the constructor and chained to the provider's interaction channel once a provider is
        /// set.
        /// </summary>
        internal MessageChannel InteractionMessages;

        /// <summary>
        /// Always starts at the origin and spans the container, rebuilt on each resize; clears and
        /// outer-label placement read it.
        /// </summary>
        private Rect Viewport;
        
        private ComponentContainer _container;

        /// <summary>
        /// In Minimal surface usage this, MainContext and LabelContext are the same object.
        /// </summary>
        private RenderingContext BackgroundContext;
        
        /// <summary>
        /// The graphics context.
        /// </summary>
        private RenderingContext MainContext;
        /// <summary>
        /// Used for drawing outer labels and for every label width measurement made by the decider
        /// methods.
        /// </summary>
        private RenderingContext LabelContext;
        
        private EventProxy EventProxy;

        /// <summary>
        /// A negative value means not measured yet; GetFontHeight fills these on first use and a
        /// TextStyle change sets them back to -1.
        /// </summary>
        private double FontHeight = -1.0;
        private double FontSliceHeight = -1.0;
        /// <summary>
        /// Set by OuterLabelTextColor and LabelTextColor; when still null at draw time a default
        /// solid brush is created and kept.
        /// </summary>
        private Infragistics.Portable.Graphics.Media.Brush FontBrush;
        private Infragistics.Portable.Graphics.Media.Brush FontSliceBrush;

        private Infragistics.Portable.FontInfo _font;
        /// <summary>
        /// Font for inner labels; GetFont falls back to _font whenever this is null.
        /// </summary>
        private Infragistics.Portable.FontInfo FontSlice;

        /// <summary>
        /// Panel widths reported by SetAreaSizeMessage; _leftWidth shifts slices and inner labels
        /// to the right, and _rightWidth places outer labels.
        /// </summary>
        private double _leftWidth = 0;
        private double _rightWidth = 0;

        /// <summary>
        /// The pointer handlers are attached to the event proxy in OnContainerProvided; each only
        /// repackages the event as a message on the interaction channel.
        /// </summary>
        private void CanvasMouseLeave(Infragistics.Portable.Point p)
        {
            MouseLeaveMessage msg = new MouseLeaveMessage();
            InteractionMessages.SendMessage(msg);
        }

        internal void InitializeScalingRatio(XamFunnelChart model)
        {
        }

        private void CanvasMouseMove(Infragistics.Portable.Point p, bool onMouseMove, bool isFinger)
        {
            MouseMoveMessage msg = new MouseMoveMessage();
            msg.Position = p;
            InteractionMessages.SendMessage(msg);
        }

        private void CanvasMouseDown(Infragistics.Portable.Point p)
        {
            // send a custom event
            MouseButtonMessage _theMessage = new MouseButtonMessage();
            _theMessage.Position = p;
            _theMessage.Action = MouseButtonAction.Down;
            // The button comes from the proxy's current state, not from the point argument, and
            // anything but the right button is reported as left.
            _theMessage.Type = EventProxy.RightButton ? MouseButtonType.Right : MouseButtonType.Left;
            _theMessage.Modifiers = EventProxy.CurrentModifiers;
            InteractionMessages.SendMessage(_theMessage);
        }

        private void CanvasMouseUp(Infragistics.Portable.Point p)
        {
            // send a custom event
            MouseButtonMessage _theMessage = new MouseButtonMessage();
            _theMessage.Position = p;
            _theMessage.Action = MouseButtonAction.Up;
            _theMessage.Type = EventProxy.RightButton ? MouseButtonType.Right : MouseButtonType.Left;
            _theMessage.Modifiers = EventProxy.CurrentModifiers;
            InteractionMessages.SendMessage(_theMessage);
        }

        public CreateCustomRenderingContainerHandler CreateCustomRenderingContainer { get; set; }
        public CreateCustomRenderingContainerHandler CreateLegendBadgeContainer { get; set; }
        internal ComponentContainer Container { get { return _container; } set { _container =  value; } }
        [WeakAttribute]
        public XamFunnelChart XamFunnelChart { get; set; }
        public Infragistics.Controls.ViewerSurfaceUsage SurfaceUsage { get; set; }
        /// <summary>
        /// The channel is created first because both decider announcements are sent through it. The
        /// final ContainerResized call returns at once here, since no container has been provided
        /// yet.
        /// </summary>
        public XamFunnelView()
        {
            this.InteractionMessages = new MessageChannel();
            this.SendWidthDecider();
            this.SendSizeDecider();

            this.MessageHandler = new MessageHandler();
            MessageHandler handler = this.MessageHandler;
            handler.AddHandler(typeof(ClearMessage), ClearMessageReceived);
            handler.AddHandler(typeof(RenderSliceMessage), RenderSliceMessageReceived);
            handler.AddHandler(typeof(RenderOuterLabelMessage), RenderOuterLabelMessageReceived);
            handler.AddHandler(typeof(SetAreaSizeMessage), SetAreaSizeMessageReceived);
            handler.AddHandler(typeof(TooltipValueChangedMessage), TooltipValueChangedMessageReceived);
            handler.AddHandler(typeof(TooltipUpdateMessage), TooltipUpdateMessageReceived);
            handler.AddHandler(typeof(ClearTooltipMessage), ClearTooltipMessageReceived);
            handler.AddHandler(typeof(PropertyChangedMessage), PropertyChangedMessageReceived);
            // The resize message itself is ignored; the lambda re-reads the container's current
            // size.
            handler.AddHandler(typeof(ContainerSizeChangedMessage), (Message m) => ContainerResized());

            this.ContainerResized();
        }

        /// <summary>
        /// Target attached to the provider's rendering channel; it only forwards to the handler
        /// table.
        /// </summary>
        [WeakAttribute]
        private void MessageReceived(Message m)
        {
            this.MessageHandler.MessageReceived(m);
        }

        /// <summary>
        /// Clears the whole viewport on the main, background and label contexts in turn, skipping
        /// any that is null or not ready to render, and wraps each clear in the scaling save and
        /// restore pair. Nothing happens until a main context and a viewport exist; in Minimal
        /// usage the same context is cleared three times.
        /// </summary>
        void ClearMessageReceived(Message m)
        {
            Rect viewport = this.Viewport;

            // The local is reused for all three contexts, starting with MainContext.
            RenderingContext backgroundContext = this.MainContext;


            if (backgroundContext != null && viewport != null)
            {
                double num = viewport.Left;
                double num2 = viewport.Top;
                double width = viewport.Width;
                double height = viewport.Height;

                if (backgroundContext.ShouldRender)
                {
                    this.PrepareContextForRendering(backgroundContext);
                    backgroundContext.ClearRectangle(num, num2, width, height);
                    this.RestoreContextAfterRendering(backgroundContext);
                }
                backgroundContext = this.BackgroundContext;
                if (backgroundContext != null && backgroundContext.ShouldRender)
                {
                    this.PrepareContextForRendering(backgroundContext);
                    backgroundContext.ClearRectangle(num, num2, width, height);
                    this.RestoreContextAfterRendering(backgroundContext);
                }

                backgroundContext = this.LabelContext;
                if (backgroundContext != null && backgroundContext.ShouldRender)
                {
                    this.PrepareContextForRendering(backgroundContext);
                    backgroundContext.ClearRectangle(num, num2, width, height);
                    this.RestoreContextAfterRendering(backgroundContext);
                }
                if (this.Container != null)
                {
                    this.Container.Invalidate();
                }
            }
        }

        /// <summary>
        /// Only the area IDs "LeftPanel" and "RightPanel" are recorded; other IDs are ignored, and
        /// a stored width stays until the next message for that area.
        /// </summary>
        void SetAreaSizeMessageReceived(Message m)
        {
            double width = (m as SetAreaSizeMessage).Width;
            string areaID = (m as SetAreaSizeMessage).AreaID;

            if (areaID == "LeftPanel")
                _leftWidth = width;

            if (areaID == "RightPanel")
                _rightWidth = width;
        }

        /// <summary>
        /// Draws one slice as a polygon on the main context, shifted right by the left panel width
        /// plus the slice offset, then its inner label centered on the inner label position.
        /// Example: a point at (10, 20) with _leftWidth 50 and offset (2, 3) is drawn at (62, 23).
        /// </summary>
        void RenderSliceMessageReceived(Message m)
        {
            SliceAppearance slice = (m as RenderSliceMessage).Slice;
            RenderingContext context = this.MainContext;
            // Returns before PrepareContextForRendering, so no matching restore is needed on this
            // path.
            if (!context.ShouldRender)
            {
                return;
            }
            this.PrepareContextForRendering(context);
            Polygon poly = new Polygon();
            PointCollection newPts = new PointCollection();
            for (int i = 0; i < slice.Points.Count; i++)
            {
                Point orgPt = slice.Points[i];
                newPts.Add(new Point(orgPt.X + _leftWidth + slice.Offset.X, orgPt.Y + slice.Offset.Y));
            }
            poly.Points = newPts;

            poly.StrokeThickness = (m as RenderSliceMessage).OutlineThickness;
            poly.Opacity = slice.Opacity;
            poly.Fill = slice.Fill;
            // Below a thickness of 1 the stroke uses the fill brush, so the edge has the same
            // color as the slice.
            poly.Stroke = (m as RenderSliceMessage).OutlineThickness < 1 ? slice.Fill : slice.Outline;
            // After the style is applied, the styled fill, stroke, thickness and opacity are
            // copied back into the slice so its appearance matches what was drawn.
            if (slice.Style != null)
            {
                context.ApplyStyle(poly, slice.Style);
                
                slice.Fill = poly.Fill;
                slice.Outline = poly.Stroke;
                slice.OutlineThickness = poly.StrokeThickness;
                slice.Opacity = poly.Opacity;
            }
            context.RenderPolygon(poly);
            slice.OutlineThickness = poly.StrokeThickness;

            if (slice.HasInnerLabel)
            {
                TextBlock str = new TextBlock();
                // The default brush is created once and kept for later inner labels.
                if (FontSliceBrush == null)
                {
                    FontSliceBrush = new Brush();
                    FontSliceBrush.Fill = "#000000";
                }
                str.Fill = FontSliceBrush;
                context.SetFontInfo(this.GetFont(true));
                string s = slice.InnerLabel.ToString();
                double width = context.MeasureTextWidth(s);
                double height = this.GetFontHeight(true);
                str.Text = s;
                // Subtracting half the height and width centers the text. Example: position (100,
                // 40), _leftWidth 50, zero offset, width 30 and height 12 give left 135 and top
                // 34.
                str.CanvasTop = slice.InnerLabelPosition.Y + slice.Offset.Y - height/2;
                str.CanvasLeft = slice.InnerLabelPosition.X + _leftWidth + slice.Offset.X - width/2;
                // The drawn bounds and visibility are stored on the slice so other code can read
                // where the label landed.
                slice.InnerLabelBounds = new Rect(str.CanvasLeft, str.CanvasTop, width, height);
                slice.Visibility = str.Visibility;
                context.RenderTextBlock(str);
                if (this.Container != null)
                {
                    this.Container.Invalidate();
                }
            }

            if (this.Container != null)
            {
                this.Container.Invalidate();
            }
            // The restore comes after both the polygon and the label, so the pixel scaling applies
            // to both.
            this.RestoreContextAfterRendering(context);
        }

        /// <summary>
        /// Outer labels start at the left edge of the right panel: x is Viewport.Width minus
        /// _rightWidth when that panel has a width, otherwise 0. Example: width 500 and right panel
        /// 120 give x = 380.
        /// </summary>
        void RenderOuterLabelMessageReceived(Message m)
        {
            double xPos = 0;
            if (_rightWidth > 0)
            {
                xPos = Viewport.Width - _rightWidth;
            }
            RenderOuterLabelMessage msg = m as RenderOuterLabelMessage;

            RenderingContext context = LabelContext;
            if (!context.ShouldRender)
            {
                return;
            }
            this.PrepareContextForRendering(context);

            TextBlock label = new TextBlock();
            label.Text = msg.Label.ToString();
            context.SetFontInfo(this.GetFont(false));
            if (this.FontBrush == null)
            {
                this.FontBrush = new Brush();
                this.FontBrush.Fill = "#000000";
            }
            label.Fill = this.FontBrush;
            double height = this.GetFontHeight(false);

            // critical to shift by half the height of the text here to alleviate coercion.
            double yPos = msg.Position.Y - height / 2;
            // Measured after the font is set, so the width matches the font used for drawing.
            double width = context.MeasureTextBlockWidth(label);

            label.CanvasLeft = xPos;
            label.CanvasTop = yPos;
            // The bounds are written onto the slice carried by the message.
            msg.SliceInfo.Slice.OuterLabelBounds = new Rect(xPos, yPos, width, height);
            context.RenderTextBlock(label);
            this.RestoreContextAfterRendering(context);
        }

        /// <summary>
        /// The value is expected to be composite content whose first child is the tooltip content;
        /// any other value leaves both fields null, and later updates then do nothing.
        /// </summary>
        void TooltipValueChangedMessageReceived(Message m)
        {
            TooltipValueChangedMessage msg = m as TooltipValueChangedMessage;
            _tooltip = msg.Value as CompositeCustomContent;
            _tooltipContent = _tooltip != null ? (CustomContent)_tooltip.GetChildContentAtIndex(0) : null;
        }

        CustomContent _tooltipContent;
        CustomContentUpdateInfo _updateInfo;

        void TooltipUpdateMessageReceived(Message m)
        {
            DoTooltip(m as TooltipUpdateMessage);
        }
        void ClearTooltipMessageReceived(Message m)
        {
            DoTooltip(null);
        }
        CompositeCustomContent _tooltip;

        /// <summary>
        /// A null message hides the tooltip. Otherwise the child content is refreshed and the
        /// tooltip is shown 15 px right of and below the pointer, plus the container offsets.
        /// Example: pointer (100, 50) and offsets (10, 20) give (125, 85).
        /// </summary>
        void DoTooltip(TooltipUpdateMessage m)
        {
            if (m == null)
            {
                if (_tooltip != null)
                {
                    _tooltip.EnsureHidden();
                }
                return;
            }

            if (_tooltip != null && _tooltipContent != null)
            {
                // One update info object is created lazily and reused for every later update.
                if (_updateInfo == null)
                {
                    _updateInfo = new CustomContentUpdateInfo();
                }

                _tooltip.OnBeforeUpdateChildContent(_tooltipContent);

                _tooltipContent.UpdateContent(m, _updateInfo);
                // When the update produced new native content, the child at index 0 is replaced so
                // the composite holds the new element.
                if (_tooltipContent.IsNewNativeContent)
                {
                    _tooltip.RemoveChildContentAtIndex(0);
                    _tooltip.AddChildContent(_tooltipContent);
                }

                _tooltip.OnAfterUpdateChildContent(_tooltipContent);

                Point offsets = this.Container.GetOffsets();
                Point pos = new Point(m.Position.X + 15.0 + offsets.X, m.Position.Y + 15.0 + offsets.Y);
                _tooltip.EnsureShown();
                _tooltip.UpdatePosition(pos.X, pos.Y);
            }
        }

        /// <summary>
        /// Applies chart property changes to the view; property names not listed here are ignored.
        /// </summary>
        void PropertyChangedMessageReceived(Message m)
        {
            PropertyChangedMessage msg = m as PropertyChangedMessage;

            switch (msg.PropertyName)
            {
                case "Container":
                    this.OnContainerProvided(msg.NewValue);
                    break;
                // The cached font heights are reset here, so they are measured again for the new
                // font; inner labels use it too while no slice font is set.
                case "TextStyle":
                    this._font = Infragistics.Portable.FontUtil.ToFontInfo(msg.NewValue.ToString());
                    this.FontHeight = -1.0;
                    this.FontSliceHeight = -1.0;
                    break;
                case "OuterLabelTextColor":
                    this.FontBrush = (Brush)msg.NewValue;
                    break;
                case "LabelTextColor":
                    this.FontSliceBrush = (Brush)msg.NewValue;
                    break;
                case "SurfaceUsage":
                    this.SurfaceUsage = (Infragistics.Controls.ViewerSurfaceUsage)msg.NewValue;
                    break;
                case "ActualPixelScalingRatio":
                    // Assumes a container has already been provided, since the ratio is written
                    // straight onto it.
                    this.Container.PixelScalingRatio = (double)msg.NewValue;
                    break;
            }
        }

        /// <summary>
        /// Occurs when Container is provided.
        /// </summary>
        private void OnContainerProvided(object theContainer)
        {

            // A null container tears everything down: the proxy is destroyed and all three
            // contexts and the proxy reference are dropped.
            if (theContainer == null)
            {
                if (this.EventProxy != null)
                {
                    this.EventProxy.Destroy();
                }

                this.Container = null;
                this.BackgroundContext = null;
                this.MainContext = null;
                this.LabelContext = null;
                this.EventProxy = null;
            }
            else
            {
                this._container = (ComponentContainer)theContainer;
                this._container.SizeChanged += new ContainerSizeChangedEventHandler(_container_SizeChanged);

                // Minimal usage shares one context for background, slices and labels; otherwise
                // each gets its own context from the container.
                if (this.SurfaceUsage == ViewerSurfaceUsage.Minimal)
                {
                    this.BackgroundContext = this._container.GetRenderingContext(false);
                    this.MainContext = this.BackgroundContext;
                    this.LabelContext = this.BackgroundContext;
                }
                else
                {
                    this.BackgroundContext = this._container.GetRenderingContext(false);
                    this.MainContext = this._container.GetRenderingContext(false);
                    this.LabelContext = this._container.GetRenderingContext(false);
                }
                this.EventProxy = this._container.GetEventProxy();
                this.EventProxy.OnMouseOver += new MouseOverHandler(this.CanvasMouseMove);
                this.EventProxy.OnMouseLeave += new TouchHandler(this.CanvasMouseLeave);
                this.EventProxy.OnMouseDown += new MouseHandler(this.CanvasMouseDown);
                this.EventProxy.OnMouseUp += new MouseHandler(this.CanvasMouseUp);
            }

            // Runs in both branches; with no container it returns at once.
            this.ContainerResized();
        }

        void _container_SizeChanged(double width, double height)
        {
            this.ContainerResized();
        }

        internal double GetDefOutline()
        {
            return 1;
        }

        /// <summary>
        /// Inner labels use FontSlice and outer labels use _font. When the requested one is null
        /// and _font is also null, a font read from the container is stored in both; when only
        /// FontSlice is null, _font is returned, so inner labels share the outer font.
        /// </summary>
        internal Infragistics.Portable.FontInfo GetFont(bool inner)
        {
            Infragistics.Portable.FontInfo font = inner ? this.FontSlice : this._font;
            if (font == null)
            {
                if (this._font == null)
                {
                    this.FontSlice = Infragistics.Portable.FontUtil.GetFont(Container);
                    font = this.FontSlice;
                    this._font = this.FontSlice;
                }
                return this._font;
            }
            return font;
        }

        /// <summary>
        /// Caches one height per label kind; the first call for a kind measures the font returned
        /// by GetFont for that kind.
        /// </summary>
        internal double GetFontHeight(bool inner)
        {
            double height = inner ? this.FontSliceHeight : this.FontHeight;
            if (height < 0.0)
            {
                height = Infragistics.Portable.FontUtil.GetCurrentFontHeight(this.GetFont(inner));
                if (inner)
                {
                    this.FontSliceHeight = height;
                }
                else
                {
                    this.FontHeight = height;
                }
            }
            return height;
        }

        /// <summary>
        /// Both collections are built together on the first call and the same instances are
        /// returned afterwards; back selects fills, otherwise outlines.
        /// </summary>
        internal BrushCollection GetDefBrushes(bool back)
        {
            if (fillBrushes != null)
            {
                return back ? this.fillBrushes : this.lineBrushes;
            }

            this.fillBrushes = GetDefaultBrushes();
            this.lineBrushes = GetDefaultOutlines();
            return back ? this.fillBrushes : this.lineBrushes;
        }

        BrushCollection fillBrushes, lineBrushes;

        private static string[] defFills = new string[]{
                "#7000ff",
                  "#70ff00",
                "#00f0f0",
               "#ff0070",
                "#ff00ff"
       };
        private static string[] defLines = new string[]{
                "#7000dd",
                "#70dd00",
               "#00d0d0",
                "#dd0070",
                "#dd00dd"
          };

        /// <summary>
        /// Builds a new collection of ten solid brushes on each call.
        /// </summary>
        internal static BrushCollection GetDefaultBrushes()
        {
            BrushCollection brushes = new BrushCollection();
            brushes.Add(new Brush() {Fill="#8bdc5c"});
            brushes.Add(new Brush() {Fill="#8b5bb1"});
            brushes.Add(new Brush() {Fill="#6db1ff"});
            brushes.Add(new Brush() {Fill="#f8a15f"});
            brushes.Add(new Brush() {Fill="#ee5879"});
            brushes.Add(new Brush() {Fill="#735656"});
            brushes.Add(new Brush() {Fill="#f7d262"});
            brushes.Add(new Brush() {Fill="#8ce7d9"});
            brushes.Add(new Brush() {Fill="#e051a9"});
            brushes.Add(new Brush() {Fill="#a8a8b7"});
            return brushes;
        }

        internal static BrushCollection GetDefaultOutlines()
        {
            BrushCollection brushes = new BrushCollection();
            brushes.Add(new Brush() {Fill="#8bdc5c"});
            brushes.Add(new Brush() {Fill="#8b5bb1"});
            brushes.Add(new Brush() {Fill="#6db1ff"});
            brushes.Add(new Brush() {Fill="#f8a15f"});
            brushes.Add(new Brush() {Fill="#ee5879"});
            brushes.Add(new Brush() {Fill="#735656"});
            brushes.Add(new Brush() {Fill="#f7d262"});
            brushes.Add(new Brush() {Fill="#8ce7d9"});
            brushes.Add(new Brush() {Fill="#e051a9"});
            brushes.Add(new Brush() {Fill="#a8a8b7"});
            return brushes;
        }

        /// <summary>
        /// Wraps a property change as a PropertyChangedMessage and sends it on the interaction
        /// channel.
        /// </summary>
        private void SendPropertyMessageToController(string propertyName, object oldValue, object newValue)
        {
            PropertyChangedMessage msg = new PropertyChangedMessage();
            msg.PropertyName = propertyName;
            msg.OldValue = oldValue;
            msg.NewValue = newValue;
            this.InteractionMessages.SendMessage(msg);
        }

        /// <summary>
        /// Does nothing without a container. Otherwise it rebuilds the viewport from the container
        /// size, passes it to the event proxy when there is one, and broadcasts the new size as a
        /// ViewportChangedMessage.
        /// </summary>
        private void ContainerResized()
        {
            if (this.Container == null)
            {
                return;
            }

            double width = this.Container.Width;
            double height = this.Container.Height;

            this.Viewport = new Rect(0, 0, width, height);

            if (this.EventProxy != null)
            {
                this.EventProxy.Viewport = this.Viewport;
            }

            //Notify listeners that a new size has been set.
            ViewportChangedMessage msg = new ViewportChangedMessage();
            msg.NewWidth = width;
            msg.NewHeight = height;
            this.InteractionMessages.SendMessage(msg);
        }

        /// <summary>
        /// Public entry point that re-reads the container size and broadcasts it.
        /// </summary>
        public void OnResize()
        {
            this.ContainerResized();
        }

        /// <summary>
        /// The old provider is detached before the new one is attached, so the view never receives
        /// rendering messages from both providers.
        /// </summary>
        void OnServiceProviderChanged(ServiceProvider oldValue, ServiceProvider newValue)
        {
            if (oldValue != null)
            {
                MessageChannel previousDeliveryChannel = oldValue.GetService("RenderingMessages") as MessageChannel;
                if (previousDeliveryChannel != null)
                {
                    previousDeliveryChannel.DetachTarget(this.MessageReceived);
                }
                
                this.InteractionMessages.DetachFromNext();
            }
            if (newValue != null)
            {
                MessageChannel newDeliveryChannel = newValue.GetService("RenderingMessages") as MessageChannel;
                if (newDeliveryChannel != null)
                {
                    newDeliveryChannel.AttachTarget(this.MessageReceived);
                }
                MessageChannel interactionIn = newValue.GetService("InteractionMessages") as MessageChannel;
                this.InteractionMessages.ConnectTo(interactionIn);
            }
        }

        /// <summary>
        /// Announces this view as the outer-label width decider; the old value is always null.
        /// </summary>
        private void SendWidthDecider()
        {
            ViewPropertyChangedMessage msg = new ViewPropertyChangedMessage();
            msg.PropertyName = "OuterLabelWidthDecider";
            msg.OldValue = null;
            msg.NewValue = this;
            this.InteractionMessages.SendMessage(msg);
        }

        /// <summary>
        /// Announces this view as the label size decider in the same way.
        /// </summary>
        private void SendSizeDecider()
        {
            ViewPropertyChangedMessage msg = new ViewPropertyChangedMessage();
            msg.PropertyName = "FunnelLabelSizeDecider";
            msg.OldValue = null;
            msg.NewValue = this;
            this.InteractionMessages.SendMessage(msg);
        }

        /// <summary>
        /// Returns the widest outer label text measured in the outer font. A null column or value
        /// list returns 0, null entries are skipped, and an empty list gives 0. Example: widths 40,
        /// 65 and 52 return 65.
        /// </summary>
        public double DecideWidth(ObjectColumn labelinfos)
        {
            var labels = labelinfos == null ? null : labelinfos.Values;
            if (labels == null)
            {
                return 0;
            }
            double width = 0;

            LabelContext.SetFontInfo(GetFont(false));

            foreach (var label in labels)
            {
                if (label == null)
                {
                    continue;
                }
                width = Math.Max(LabelContext.MeasureTextWidth(label.ToString()), width);
            }
            return width;
        }

        /// <summary>
        /// The width is measured with the inner font and only for slices with an inner label,
        /// otherwise it is 0; the height follows the inner flag through GetFontHeight.
        /// </summary>
        Size IFunnelLabelSizeDecider.DecideLabelSize(SliceInfo sliceInfo, bool inner)
        {
            double width = 0;
            if (sliceInfo.Slice.HasInnerLabel)
            {
                LabelContext.SetFontInfo(GetFont(true));
                width = LabelContext.MeasureTextWidth(sliceInfo.Slice.InnerLabel.ToString());
            }
            return new Size(width, this.GetFontHeight(inner));
        }

        /// <summary>
        /// Replaces each value in place with the formatter's result for that value, its index and
        /// the chart's ExternalObject, then returns true. A null column or a formatter not of that
        /// delegate type leaves the column untouched and returns false.
        /// </summary>
        internal bool FormatLabels(ObjectColumn col, object f_)
        {
            Func<object, int, object, string> f = f_ as Func<object, int, object, string>;
            if (col != null && f != null)
            {
                for (int i = 0; i < col.Values.Count; i++)
                {
                    col.Values[i] = f(col.Values[i], i, this.XamFunnelChart.ExternalObject);
                }
                return true;
            }
            return false;
        }

        #region IExportable Members

        internal void ExportViewShapes()
        {
        }

        #endregion

        public void PreRender()
        {
        }

        #region Rendering Support


        /// <summary>
        /// Saves and scales the context only when the ratio is not 1. RestoreContextAfterRendering
        /// repeats the same test, so the ratio must not change between the paired calls.
        /// </summary>
        private void PrepareContextForRendering(RenderingContext context)
        {
            double scaleRatio = this.XamFunnelChart.ActualPixelScalingRatio;

            if (scaleRatio != 1.0)
            {
                context.Save();
                context.Scale(scaleRatio, scaleRatio);
            }
        }
        
        private void RestoreContextAfterRendering(RenderingContext context)
        {
            if (this.XamFunnelChart.ActualPixelScalingRatio != 1.0)
            {
                context.Restore();
            }
        }
        #endregion
        /// <summary>
        /// Hands the action to the container to run as pending work with the main context; a
        /// container must have been provided.
        /// </summary>
        internal void QueueDisplay(Action act)
        {
            this._container.MakePending(act, this.MainContext);
        }

        internal void OnDetachedFromUI()
        {
        }

        internal void OnAttachedToUI(XamFunnelChart xamFunnelChart)
        {
        }
    }
}
