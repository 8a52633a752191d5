/*
 * Implements a geographic map on top of the series viewer. Longitude and latitude are mapped
 * through spherical Mercator scalers on two disabled numeric axes, and a zoom window in unit
 * coordinates selects the part that is visible. WorldRect is padded to the map's fixed aspect to
 * give ActualWorldRect, which sets the axis ranges. Conversion helpers translate between
 * geographic rectangles, unit-window zoom rectangles and pixels by building ScalerParams around
 * the unit window. PropertyUpdatedOverride drives most reactions: it keeps the cached wrapping,
 * tiling and coercion modes in step, reattaches background imagery and recomputes the actual
 * window. A geographic peg recorded on window changes pulls the window back after resizes, and a
 * zoom requested before layout waits in PendingZoomChange until the viewport is non-empty.
 */
using System;

namespace Infragistics.Controls.Maps {
    [Infragistics.Portable.Runtime.MainWidgetAttribute("Map")]
    [Infragistics.Portable.Runtime.WidgetModuleAttribute("GeographicMap")]
    [Infragistics.Portable.Runtime.WFWidgetAttribute("UltraGeographicMap", IsLicensed=true)]
    internal class XamGeographicMap : Infragistics.Controls.SeriesViewer, IMapRenderDeferralHandler {
        internal const string ZoomablePropertyName = "Zoomable";
        
        /// <summary>
        /// Defaults to true. Every change is re-raised as a "Zoomable" property change, which
        /// PropertyUpdatedOverride handles by updating the overview pane's control panel
        /// visibility. IsZoomingHorizontallyEnabled and IsZoomingVerticallyEnabled both return the
        /// current value.
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty ZoomableProperty = Infragistics.Portable.Components.DependencyProperty.Register(ZoomablePropertyName, typeof(bool), typeof(XamGeographicMap), new Infragistics.Portable.Components.PropertyMetadata(true, delegate (Infragistics.Portable.Components.DependencyObject sender, Infragistics.Portable.Components.DependencyPropertyChangedEventArgs e) {
                    XamGeographicMap item = sender as XamGeographicMap;
                    
                    item.RaisePropertyChanged(ZoomablePropertyName, e.OldValue, e.NewValue);
                }));
        
        /// <summary>
        /// Static initializers run in textual order, so this field is already set when
        /// ResizeBehaviorProperty below is registered with it as the default. The enum value is
        /// copied into the metadata, so assigning this field later does not change the registered
        /// default.
        /// </summary>
        internal static MapResizeBehavior _defaultResizeBehavior = MapResizeBehavior.Auto;
        
        private const string ResizeBehaviorPropertyName = "ResizeBehavior";
        
        /// <summary>
        /// ResizeBehavior is read by UpdateGeographicPeg and SlideActualWindowRectToGeographicPeg.
        /// MaintainCenterPosition pegs the viewport centre, and every other value pegs the top-left
        /// corner.
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty ResizeBehaviorProperty = Infragistics.Portable.Components.DependencyProperty.Register(ResizeBehaviorPropertyName, typeof(MapResizeBehavior), typeof(XamGeographicMap), new Infragistics.Portable.Components.PropertyMetadata(_defaultResizeBehavior, delegate (Infragistics.Portable.Components.DependencyObject sender, Infragistics.Portable.Components.DependencyPropertyChangedEventArgs e) {
                    ((XamGeographicMap)sender).RaisePropertyChanged(ResizeBehaviorPropertyName, e.OldValue, e.NewValue);
                }));
        
        private const string IsHorizontalWrappingEnabledPropertyName = "IsHorizontalWrappingEnabled";
        
        /// <summary>
        /// Defaults to false. The change handler copies the value into
        /// CachedIsHorizontalWrappingEnabled and then re-resolves both the tiling mode and the zoom
        /// coercion mode from it.
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty IsHorizontalWrappingEnabledProperty = Infragistics.Portable.Components.DependencyProperty.Register(IsHorizontalWrappingEnabledPropertyName, typeof(bool), typeof(XamGeographicMap), new Infragistics.Portable.Components.PropertyMetadata(false, delegate (Infragistics.Portable.Components.DependencyObject sender, Infragistics.Portable.Components.DependencyPropertyChangedEventArgs e) {
                    ((XamGeographicMap)sender).RaisePropertyChanged(IsHorizontalWrappingEnabledPropertyName, e.OldValue, e.NewValue);
                }));
        
        private const string BackgroundTilingModePropertyName = "BackgroundTilingMode";
        
        /// <summary>
        /// Auto lets ResolveBackgroundTilingMode follow the wrapping flag. Wrapped and NonWrapped
        /// force the tiling of the background imagery regardless of wrapping.
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty BackgroundTilingModeProperty = Infragistics.Portable.Components.DependencyProperty.Register(BackgroundTilingModePropertyName, typeof(MapBackgroundTilingMode), typeof(XamGeographicMap), new Infragistics.Portable.Components.PropertyMetadata(MapBackgroundTilingMode.Auto, delegate (Infragistics.Portable.Components.DependencyObject sender, Infragistics.Portable.Components.DependencyPropertyChangedEventArgs e) {
                    ((XamGeographicMap)sender).RaisePropertyChanged(BackgroundTilingModePropertyName, e.OldValue, e.NewValue);
                }));

        /// <summary>
        /// Starts as NonWrapped, which is what Auto resolves to while wrapping is off, so it agrees
        /// with the default property values. It is recomputed only when BackgroundTilingMode or
        /// IsHorizontalWrappingEnabled changes.
        /// </summary>
        private MapBackgroundTilingMode _cachedBackgroundTilingMode = MapBackgroundTilingMode.NonWrapped;
        
        /// <summary>
        /// Projected (Mercator) height of the full default world. PadGeographicRect uses it as the
        /// reference height that a rect spanning the whole 360 degrees of longitude should have.
        /// The constructor fills it before anything calls PadGeographicRect.
        /// </summary>
        internal double _defaultWorldRect_projectedHeight;
        
        /// <summary>
        /// Full map extent: longitude -180 to 180 and latitude ±85.05112878. Top holds the
        /// southern, smaller latitude and Bottom the northern one. It serves as the padding
        /// reference, the source of the tileset rect and the strict-coercion clamp.
        /// </summary>
        internal static Infragistics.Portable.Rect _defaultWorldRect = new Infragistics.Portable.Rect(new Infragistics.Portable.Point(-180, -85.05112878), new Infragistics.Portable.Point(180, 85.05112878));
        
        /// <summary>
        /// The fully zoomed-out window. As the window in ScalerParams it makes scaled values the
        /// pixel positions at no zoom, so dividing by the viewport size yields unit-window
        /// fractions. It is also the fallback whenever a computed zoom is empty.
        /// </summary>
        private static Infragistics.Portable.Rect _unitRect = new Infragistics.Portable.Rect(0, 0, 1, 1);
        
        private const string WorldRectPropertyName = "WorldRect";
        
        private const string UseWorldRectForZoomBoundsPropertyName = "UseWorldRectForZoomBounds";
        
        /// <summary>
        /// Defaults to false. When true, CalculateActualWindowRect shrinks and shifts the window so
        /// it stays inside WorldRect's zoom rect, and it also disables the wrap-around jump there.
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty UseWorldRectForZoomBoundsProperty = Infragistics.Portable.Components.DependencyProperty.Register(UseWorldRectForZoomBoundsPropertyName, typeof(bool), typeof(XamGeographicMap), new Infragistics.Portable.Components.PropertyMetadata(false, delegate (Infragistics.Portable.Components.DependencyObject sender, Infragistics.Portable.Components.DependencyPropertyChangedEventArgs e) {
                    ((XamGeographicMap)sender).RaisePropertyChanged(UseWorldRectForZoomBoundsPropertyName, e.OldValue, e.NewValue);
                }));
        
        private const string SuppressZoomResetOnWorldRectChangePropertyName = "SuppressZoomResetOnWorldRectChange";
        
        /// <summary>
        /// Defaults to false. In that state every WorldRect change first resets WindowRect to the
        /// unit rect, zooming fully out; setting it to true keeps the current zoom window.
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty SuppressZoomResetOnWorldRectChangeProperty = Infragistics.Portable.Components.DependencyProperty.Register(SuppressZoomResetOnWorldRectChangePropertyName, typeof(bool), typeof(XamGeographicMap), new Infragistics.Portable.Components.PropertyMetadata(false, delegate (Infragistics.Portable.Components.DependencyObject sender, Infragistics.Portable.Components.DependencyPropertyChangedEventArgs e) {
                    ((XamGeographicMap)sender).RaisePropertyChanged(SuppressZoomResetOnWorldRectChangePropertyName, e.OldValue, e.NewValue);
                }));
        
        /// <summary>
        /// Declared after _defaultWorldRect so that field is already initialized when it becomes
        /// the default here. A change triggers the WorldRect case of PropertyUpdatedOverride.
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty WorldRectProperty = Infragistics.Portable.Components.DependencyProperty.Register(WorldRectPropertyName, typeof(Infragistics.Portable.Rect), typeof(XamGeographicMap), new Infragistics.Portable.Components.PropertyMetadata(_defaultWorldRect, delegate (Infragistics.Portable.Components.DependencyObject sender, Infragistics.Portable.Components.DependencyPropertyChangedEventArgs e) {
                    ((XamGeographicMap)sender).RaisePropertyChanged(WorldRectPropertyName, e.OldValue, e.NewValue);
                }));

        /// <summary>
        /// Padded form of WorldRect whose aspect matches the full world in projected space. Only
        /// InvalidateActualWorldRect assigns it, and UpdateAxisRange copies it into the axis
        /// minimum and maximum.
        /// </summary>
        private Infragistics.Portable.Rect _actualWorldRect;
        
        internal const string ActualWorldRectPropertyName = "ActualWorldRect";
        
        internal const string BackgroundContentPropertyName = "BackgroundContent";
        
        private Infragistics.Portable.Components.UI.UIElement _backgroundContent;
        
        internal const string XAxisPropertyName = "XAxis";
        
        private Infragistics.Controls.Charts.NumericXAxis _xAxis;
        
        internal const string YAxisPropertyName = "YAxis";
        
        private Infragistics.Controls.Charts.NumericYAxis _yAxis;
        
        /// <summary>
        /// The default world rect expressed in unit-window coordinates, as last stored by
        /// ScaleTilesetRect. CalculateActualWindowRect and GetHorizontalWrapInfo refresh it before
        /// use, while SlideActualWindowRectToGeographicPeg reads whatever value is currently
        /// stored.
        /// </summary>
        protected Infragistics.Portable.Rect _scaleTilesetRect;
        
        /// <summary>
        /// NaN in either coordinate means no peg has been recorded yet. UpdateGeographicPeg fills
        /// it only when the viewport has a positive size.
        /// </summary>
        protected Infragistics.Portable.Point _geographicPeg = new Infragistics.Portable.Point(double.NaN, double.NaN);

        /// <summary>
        /// Default constructor
        /// </summary>
        public XamGeographicMap() {
            // Must be computed first, because InvalidateActualWorldRect below reaches
            // PadGeographicRect, which compares against and divides by this height.
            this._defaultWorldRect_projectedHeight = SphericalMercatorVerticalScaler.GetProjectedValue(_defaultWorldRect.Bottom) - SphericalMercatorVerticalScaler.GetProjectedValue(_defaultWorldRect.Top);
            this.DefaultStyleKey = typeof(XamGeographicMap);
            // Assigning through the property raises a BackgroundContent change, so the imagery
            // hookup in PropertyUpdatedOverride also runs for this default content.
            this.BackgroundContent = new OpenStreetMapImagery();
            // Each axis is tied to this viewer and disabled before it is assigned. The XAxis and
            // YAxis setters then raise a change that re-attaches it through InitializeAxis. The
            // Mercator scaler is installed only after assignment, through the property.
            Infragistics.Controls.Charts.NumericXAxis newXAxis = new Infragistics.Controls.Charts.NumericXAxis();
            newXAxis.SeriesViewer = this;
            newXAxis.IsDisabled = true;
            this.XAxis = newXAxis;
            this.XAxis.Scaler = new SphericalMercatorHorizontalScaler();
            
            Infragistics.Controls.Charts.NumericYAxis newYAxis = new Infragistics.Controls.Charts.NumericYAxis();
            newYAxis.SeriesViewer = this;
            newYAxis.IsDisabled = true;
            this.YAxis = newYAxis;
            this.YAxis.Scaler = new SphericalMercatorVerticalScaler();
            // ActualWorldRect has to be set before UpdateAxisRange, which reads it. With the
            // default WorldRect the width ratio is 1 and the projected height equals the reference
            // height, so no padding branch runs and ActualWorldRect equals the default world.
            this.InvalidateActualWorldRect();
            this.UpdateAxisRange();
            this.InitializeScalingRatio();
        }
        
        /// <summary>
        /// Creates the external control wrapping this map.
        /// </summary>
        internal override Infragistics.Win.DataVisualization.SeriesViewer CreateExternalObject() {
            // Wraps this map in the external control type, which receives this instance as its
            // argument.
            return new Infragistics.Win.DataVisualization.UltraGeographicMap(this);
        }
        
        /// <summary>
        /// InitializeScalingRatio
        /// </summary>
        protected internal override void InitializeScalingRatio() {
            base.InitializeScalingRatio();
            // Ensure that the pixel scaling ratio is configured after initialization
            this.XamGeographicMapView.PixelScalingRatioChanged(this.ActualPixelScalingRatio);
        }
        
        /// <summary>
        /// IsZoomingHorizontallyEnabled
        /// </summary>
        public override bool IsZoomingHorizontallyEnabled() {
            // Both axes report the same Zoomable flag, so the map zooms on both axes or on
            // neither, in line with its fixed-aspect zoom.
            return this.Zoomable;
        }
        
        /// <summary>
        /// IsZoomingVerticallyEnabled
        /// </summary>
        public override bool IsZoomingVerticallyEnabled() {
            return this.Zoomable;
        }
        
        [Infragistics.Portable.Runtime.WidgetDefaultBooleanAttribute(false)] [Infragistics.Portable.Runtime.WFWidgetCategoryAttribute("Behavior")]
        public bool Zoomable {
            get {
                return ((bool)(this.GetValue(ZoomableProperty)));
            }
            set {
                this.SetValue(ZoomableProperty, value);
            }
        }
        
        [Infragistics.Portable.Runtime.WFWidgetCategoryAttribute("Behavior")]
        public MapResizeBehavior ResizeBehavior {
            get {
                return ((MapResizeBehavior)(this.GetValue(ResizeBehaviorProperty)));
            }
            set {
                this.SetValue(ResizeBehaviorProperty, value);
            }
        }
        
        /// <summary>
        /// Cached copy of IsHorizontalWrappingEnabled, updated only by its change handler.
        /// ResolveBackgroundTilingMode, CalculateActualWindowRect and ShouldHorizontalWrap read
        /// this copy instead of the dependency property.
        /// </summary>
        internal bool CachedIsHorizontalWrappingEnabled { get; set; }
        
        [Infragistics.Portable.Runtime.WFWidgetCategoryAttribute("Behavior")]
        public bool IsHorizontalWrappingEnabled {
            get {
                return ((bool)(this.GetValue(IsHorizontalWrappingEnabledProperty)));
            }
            set {
                this.SetValue(IsHorizontalWrappingEnabledProperty, value);
            }
        }
        
        /// <summary>
        /// Returns an imagery background tiling mode based on the property settings
        /// of this component.
        /// </summary>
        protected MapBackgroundTilingMode ResolveBackgroundTilingMode() {
            // Wrapped tiling is chosen when tiling mode is Auto and wrapping is on, or when
            // BackgroundTilingMode is explicitly Wrapped; otherwise NonWrapped is used.
            if ((this.BackgroundTilingMode == MapBackgroundTilingMode.Auto && this.CachedIsHorizontalWrappingEnabled) || this.BackgroundTilingMode == MapBackgroundTilingMode.Wrapped) {
                return MapBackgroundTilingMode.Wrapped;
            }
            return MapBackgroundTilingMode.NonWrapped;
        }
        
        internal MapBackgroundTilingMode CachedBackgroundTilingMode {
            get {
                return this._cachedBackgroundTilingMode;
            }
            set {
                this._cachedBackgroundTilingMode = value;
            }
        }
        
        [Infragistics.Portable.Runtime.WFWidgetCategoryAttribute("Behavior")]
        public MapBackgroundTilingMode BackgroundTilingMode {
            get {
                return ((MapBackgroundTilingMode)(this.GetValue(BackgroundTilingModeProperty)));
            }
            set {
                this.SetValue(BackgroundTilingModeProperty, value);
            }
        }
        
        [Infragistics.Portable.Runtime.WFWidgetCategoryAttribute("Behavior")]
        public bool UseWorldRectForZoomBounds {
            get {
                return ((bool)(this.GetValue(UseWorldRectForZoomBoundsProperty)));
            }
            set {
                this.SetValue(UseWorldRectForZoomBoundsProperty, value);
            }
        }
        
        [Infragistics.Portable.Runtime.WFWidgetCategoryAttribute("Behavior")]
        public bool SuppressZoomResetOnWorldRectChange {
            get {
                return ((bool)(this.GetValue(SuppressZoomResetOnWorldRectChangeProperty)));
            }
            set {
                this.SetValue(SuppressZoomResetOnWorldRectChangeProperty, value);
            }
        }
        
        [Infragistics.Portable.Runtime.WFWidgetCategoryAttribute("Behavior")]
        public Infragistics.Portable.Rect WorldRect {
            get {
                return ((Infragistics.Portable.Rect)(this.GetValue(WorldRectProperty)));
            }
            set {
                this.SetValue(WorldRectProperty, value);
            }
        }
        
        [Infragistics.Portable.Runtime.WFWidgetDesignTimeHiddenAttribute()]
        public Infragistics.Portable.Rect ActualWorldRect {
            get {
                return this._actualWorldRect;
            }
            private set {
                // Raises the change only when the rect actually differs. The raise makes
                // PropertyUpdatedOverride re-render every series.
                if ((this._actualWorldRect != value)) {
                    object oldValue = this._actualWorldRect;
                    this._actualWorldRect = value;
                    this.RaisePropertyChanged(ActualWorldRectPropertyName, oldValue, value);
                }
            }
        }
        
        /// <summary>
        /// Returns the actual world rect currently being used.
        /// </summary>
        public Infragistics.Portable.Rect GetCurrentActualWorldRect() {
            return this.ActualWorldRect;
        }
        
        private void InvalidateActualWorldRect() {
            // An empty WorldRect leaves the previous ActualWorldRect in place. Otherwise padding
            // is coerced into the default world only under Strict zoom coercion.
            if (this.WorldRect.IsEmpty) {
                return;
            }
            this.ActualWorldRect = this.PadGeographicRect(this.WorldRect, (this.CachedZoomCoercionMode == Infragistics.Controls.Charts.ZoomCoercionMode.Strict));
        }

        /// <summary>
        /// Grows the rect in one direction so that its projected height to width ratio matches the
        /// full default world's, and returns it unchanged when it already matches. Longitude
        /// padding is linear. Latitude padding is done in projected space and then unprojected, so
        /// the degrees added above and below the rect can differ. When coerce is true, an
        /// overflowing result is shifted back inside the default world; it is never shrunk.
        /// </summary>
        private Infragistics.Portable.Rect PadGeographicRect(Infragistics.Portable.Rect input, bool coerce) {
            double top = input.Top;
            double left = input.Left;
            double width = input.Width;
            double height = input.Height;
            double projectedBottom = SphericalMercatorVerticalScaler.GetProjectedValue(input.Bottom);
            double projectedTop = SphericalMercatorVerticalScaler.GetProjectedValue(input.Top);
            double projectedHeight = projectedBottom - projectedTop;
            // Fraction of the full 360-degree width that the input spans; for example, 180 degrees
            // wide gives 0.5.
            var aspectRatio = input.Width / _defaultWorldRect.Width;
            var defaultWorldRectProjectedTop = SphericalMercatorVerticalScaler.GetProjectedValue(_defaultWorldRect.Top);

            // A projected height per unit of width above the reference means the rect is too tall,
            // so longitude is added. A value below the reference means it is too wide, so latitude
            // is added. Equality takes neither branch and returns the input.
            if ((projectedHeight / aspectRatio > this._defaultWorldRect_projectedHeight)) {
                // horizontal stretch
                var projectedHeightScale = projectedHeight / this._defaultWorldRect_projectedHeight;
                var extevenblywidthscale = projectedHeightScale - aspectRatio;
                left = left - ((extevenblywidthscale / 2) * _defaultWorldRect.Width);
                width = projectedHeightScale * _defaultWorldRect.Width;
                // Coercion only shifts the span. In the example above the right edge 270 exceeds
                // 180, so left moves back by 90 to -180 and the span becomes -180 to 180. If the
                // span is wider than 360, only the left edge is honoured.
                if (coerce) {
                    if(left < _defaultWorldRect.Left) {
                        left = left + (_defaultWorldRect.Left - left);
                    } else if (left + width > _defaultWorldRect.Right) {
                        left = left - ((left + width) - _defaultWorldRect.Right);
                    }
                }
            } else if ((projectedHeight / aspectRatio < this._defaultWorldRect_projectedHeight)) {
                // better use of vert space
                var extevenblyheightscale = (this._defaultWorldRect_projectedHeight * aspectRatio)-projectedHeight;
                var newProjectedTop = projectedTop - (extevenblyheightscale / 2);
                var newProjectedBottom = projectedBottom + (extevenblyheightscale / 2);
                // Coercion shifts both projected edges by the same amount, keeping the projected
                // height, so the span lies within the default world's projected top and bottom.
                if (coerce) {
                    if (newProjectedTop < defaultWorldRectProjectedTop) {
                        var topShift = defaultWorldRectProjectedTop - newProjectedTop;
                        newProjectedTop = newProjectedTop + topShift;
                        newProjectedBottom = newProjectedBottom + topShift;
                    } else if (newProjectedBottom > defaultWorldRectProjectedTop + this._defaultWorldRect_projectedHeight) {
                        newProjectedTop = newProjectedTop - ((newProjectedBottom) - (defaultWorldRectProjectedTop + this._defaultWorldRect_projectedHeight));
                        newProjectedBottom = newProjectedBottom - ((newProjectedBottom) - (defaultWorldRectProjectedTop + this._defaultWorldRect_projectedHeight));
                    }
                }

                // Back in degrees, top is the unprojected new top and height is measured between
                // the unprojected edges. Left and width keep their input values in this branch.
                top = SphericalMercatorVerticalScaler.GetUnprojectedValue(newProjectedTop);
                height = SphericalMercatorVerticalScaler.GetUnprojectedValue(newProjectedBottom) - top;
            }
            return new Infragistics.Portable.Rect(left, top, width, height);
        }
        
        [Infragistics.Portable.Runtime.WFSuppressWidgetMemberAttribute()]
        [Infragistics.Portable.Runtime.TSSuppressWidgetMemberAttribute()]
        [Infragistics.Portable.Runtime.JsonAPIIncludeMemberAttribute()]
        [Infragistics.Portable.Runtime.DontObfuscateAttribute()]
        public Infragistics.Portable.Components.UI.UIElement BackgroundContent {
            get {
                return this._backgroundContent;
            }
            set {
                // Raises the change only for a different instance. The raise swaps the imagery
                // hookup in PropertyUpdatedOverride.
                if ((value != this.BackgroundContent)) {
                    object oldValue = this.BackgroundContent;
                    this._backgroundContent = value;
                    this.RaisePropertyChanged(BackgroundContentPropertyName, oldValue, value);
                }
            }
        }
        
        [Infragistics.Portable.Runtime.WFSuppressWidgetMemberAttribute()]
        [Infragistics.Portable.Runtime.JsonAPISuppressWidgetMemberAttribute()]
        public Infragistics.Controls.Charts.NumericXAxis XAxis {
            get {
                return this._xAxis;
            }
            set {
                // Replacing the axis raises XAxis, whose handler detaches the old axis from this
                // viewer and attaches the new one. The same holds for YAxis below.
                if ((value != this.XAxis)) {
                    object oldValue = this._xAxis;
                    this._xAxis = value;
                    this.RaisePropertyChanged(XAxisPropertyName, oldValue, value);
                }
            }
        }
        
        [Infragistics.Portable.Runtime.WFSuppressWidgetMemberAttribute()]
        [Infragistics.Portable.Runtime.JsonAPISuppressWidgetMemberAttribute()]
        public Infragistics.Controls.Charts.NumericYAxis YAxis {
            get {
                return this._yAxis;
            }
            set {
                if ((value != this.YAxis)) {
                    object oldValue = this._yAxis;
                    this._yAxis = value;
                    this.RaisePropertyChanged(YAxisPropertyName, oldValue, value);
                }
            }
        }
        
        /// <summary>
        /// Sets the instance of <see cref="BackgroundContent"/> directly.
        /// It is set as a field to boost performance and to avoid any binding recreation calculations.
        /// </summary>
        internal GeographicMapImagery BackgroundImagery {
            get;
            set;
        }
        
        /// <summary>
        /// Get rect from source geo rect
        /// </summary>
        [Infragistics.Portable.Runtime.DontObfuscateAttribute()]
        public Infragistics.Portable.Rect GetZoomRectFromGeoRect(Infragistics.Portable.Rect geographic) {
            // Same result as GetZoomFromGeographic(Rect): the rect is first padded to the map's
            // aspect, without coercion.
            return this.GetZoomFromGeographic(geographic);
        }
        
        /// <summary>
        /// Updates zoom window
        /// </summary>
        public void UpdateZoomWindow(Infragistics.Portable.Rect zoomWindow) {
            // Setting WindowRect triggers the "WindowRect" case, which records a new geographic
            // peg.
            this.WindowRect = zoomWindow;
        }
        
        /// <summary>
        /// Updates world rect
        /// </summary>
        public void UpdateWorldRect(Infragistics.Portable.Rect worldRect) {
            // Goes through the WorldRect change handling, including the zoom reset unless
            // SuppressZoomResetOnWorldRectChange is set.
            this.WorldRect = worldRect;
        }
        
        /// <summary>
        /// Converts the given <see cref="Rect"/> in the geographic space to the zoom factor expected by the <see cref="Infragistics.Controls.SeriesViewer.WindowRect"/> property, taking into account <see cref="Infragistics.Controls.Charts.Axis.IsInverted"/> and pixel-scale of each axis.
        /// </summary>
        /// <param name="geographic">A <see cref="Rect"/> which is specified within the geographic space, i.e. units are longitude and latitude coordinates.</param>
        /// <returns>A <see cref="Rect"/> which represents the zoom rectangle corresponding to the given geographic rectangle.</returns>
        /// <seealso cref="Infragistics.Controls.Maps.XamGeographicMap.GetGeographicFromZoom"/>
        /// <seealso cref="Infragistics.Controls.SeriesViewer.WindowRect"/>
        [Infragistics.Portable.Runtime.TSClientNameAttribute("getZoomFromGeographicRect")]
        public Infragistics.Portable.Rect GetZoomFromGeographic(Infragistics.Portable.Rect geographic) {
            // Pads to the map aspect first and adds no pixel padding.
            return this.ConvertGeographicToZoomHelper(geographic, true, 0);
        }
        
        /// <summary>
        /// Converts the given <see cref="Rect"/> in the geographic space to the zoom factor expected by the <see cref="Infragistics.Controls.SeriesViewer.WindowRect"/> property, taking into account <see cref="Infragistics.Controls.Charts.Axis.IsInverted"/> and pixel-scale of each axis.
        /// </summary>
        /// <param name="geographic">A <see cref="Rect"/> which is specified within the geographic space, i.e. units are longitude and latitude coordinates.</param>
        /// <param name="extraPixelPadding">A number specified in terms of pixels which will be added to the sides of the resulting zoom rectangle.</param>
        /// <returns>A <see cref="Rect"/> which represents the zoom rectangle corresponding to the given geographic rectangle.</returns>
        /// <seealso cref="Infragistics.Controls.Maps.XamGeographicMap.GetGeographicFromZoom"/>
        /// <seealso cref="Infragistics.Controls.SeriesViewer.WindowRect"/>
        public Infragistics.Portable.Rect ConvertGeographicToZoom(Infragistics.Portable.Rect geographic, double extraPixelPadding) {
            // Skips aspect padding, so the resulting zoom keeps the input's proportions, plus
            // extraPixelPadding pixels on every side.
            return this.ConvertGeographicToZoomHelper(geographic, false, extraPixelPadding);
        }
        
        private Infragistics.Portable.Rect ConvertGeographicToZoomHelper(Infragistics.Portable.Rect geographic, bool adjustPadding, double extraPadding) {
            Infragistics.Portable.Rect newGeografic = geographic;
            if (adjustPadding) {
                newGeografic = this.PadGeographicRect(geographic, false);
            }
            Infragistics.Controls.Charts.NumericXAxis xAxis = this.XAxis;
            Infragistics.Controls.Charts.NumericYAxis yAxis = this.YAxis;
            // The unit window makes the scaled values the pixel positions at full zoom-out.
            // Dividing them by the viewport size below turns them into unit-window fractions that
            // WindowRect can take.
            Infragistics.Controls.Charts.ScalerParams xScale = new Infragistics.Controls.Charts.ScalerParams(_unitRect, this.ViewportRect, xAxis.IsInverted);
            xScale.EffectiveViewportRect = this.EffectiveViewport;
            Infragistics.Controls.Charts.ScalerParams yScale = new Infragistics.Controls.Charts.ScalerParams(_unitRect, this.ViewportRect, yAxis.IsInverted);
            yScale.EffectiveViewportRect = this.EffectiveViewport;
            double scaledWorldLeft = xAxis.GetScaledValue(newGeografic.Left, xScale);
            double scaledWorldRight = xAxis.GetScaledValue(newGeografic.Right, xScale);
            double scaledWorldTop = yAxis.GetScaledValue(newGeografic.Top, yScale);
            double scaledWorldBottom = yAxis.GetScaledValue(newGeografic.Bottom, yScale);
            // Example: with an 800-pixel-wide viewport, scaled left 200 and scaled right 600 give
            // zoomLeft 0.25 and zoomWidth 0.5. With one pixel of padding they give 199/800 and
            // 402/800.
            double zoomLeft = (scaledWorldLeft - extraPadding) / this.ViewportRect.Width;
            // The Y direction is mirrored: the rect's Bottom (northern latitude) supplies the zoom
            // top, and Top minus Bottom gives the height. The height is positive only when the Y
            // axis scales larger latitudes to smaller pixel values.
            double zoomTop = (scaledWorldBottom - extraPadding) / this.ViewportRect.Height;
            double zoomWidth = ((scaledWorldRight - scaledWorldLeft) + (extraPadding * 2)) / this.ViewportRect.Width;
            double zoomHeight = ((scaledWorldTop - scaledWorldBottom) + (extraPadding * 2)) / this.ViewportRect.Height;
            Infragistics.Portable.Rect zoom = new Infragistics.Portable.Rect(zoomLeft, zoomTop, zoomWidth, zoomHeight);
            // Whatever lies outside the unit window is cut off. If nothing remains, the full unit
            // window is returned instead of an empty zoom.
            zoom.Intersect(_unitRect);
            if (zoom.IsEmpty) {
                zoom = _unitRect;
            }
            return zoom;
        }
        
        /// <summary>
        /// Converts the given <see cref="Point"/> coordinates (which are in the geographic space) to the zoom factor expected by the <see cref="Infragistics.Controls.SeriesViewer.WindowRect"/> property, taking into account <see cref="Infragistics.Controls.Charts.Axis.IsInverted"/> and pixel-scale of each axis.
        /// </summary>
        /// <param name="northWest">The top left corner of the requested geographic area.</param>
        /// <param name="southEast">The bottom right corner of the requested geographic area.</param>
        /// <returns>A <see cref="Rect"/> which represents the zoom rectangle corresponding to the given geographic rectangle.</returns>
        /// <seealso cref="Infragistics.Controls.Maps.XamGeographicMap.GetGeographicFromZoom"/>
        /// <seealso cref="Infragistics.Controls.SeriesViewer.WindowRect"/>
        [Infragistics.Portable.Runtime.TSClientNameAttribute("getZoomFromGeographicPoints")]
        public Infragistics.Portable.Rect GetZoomFromGeographic(Infragistics.Portable.Point northWest, Infragistics.Portable.Point southEast) {
            // Example: northWest (-10, 50) and southEast (20, 40) give left -10, top 40, width 30
            // and height 10. The southern latitude becomes Top, as in the default world rect.
            double left = northWest.X;
            double top = southEast.Y;
            double width = southEast.X - northWest.X;
            double height = northWest.Y - southEast.Y;
            // Corners given in the wrong order produce a negative size and fall back to the fully
            // zoomed-out window. A zero width or height is passed through.
            if ((((width < 0) 
                        || (height < 0)))) {
                return _unitRect;
            }
            Infragistics.Portable.Rect geographic = new Infragistics.Portable.Rect(left, top, width, height);
            return this.GetZoomFromGeographic(geographic);
        }
        
        /// <summary>
        /// Converts the given <see cref="Rect"/> in the geographic space to the zoom factor expected by the <see cref="Infragistics.Controls.SeriesViewer.WindowRect"/> property, taking into account <see cref="Infragistics.Controls.Charts.Axis.IsInverted"/> and pixel-scale of each axis.
        /// </summary>
        /// <param name="windowRect">The <see cref="Infragistics.Controls.SeriesViewer.WindowRect"/> to use to retrieve the geographic <see cref="Rect" />.</param>
        /// <returns>A <see cref="Rect"/> which represents the zoom rectangle corresponding to the given geographic rectangle.</returns>
        /// <seealso cref="Infragistics.Controls.Maps.XamGeographicMap.GetZoomFromGeographic(Infragistics.Portable.Rect)"/>
        /// <seealso cref="Infragistics.Controls.SeriesViewer.WindowRect"/>
        public Infragistics.Portable.Rect GetGeographicFromZoom(Infragistics.Portable.Rect windowRect) {
            Infragistics.Controls.Charts.NumericXAxis xAxis = this.XAxis;
            Infragistics.Controls.Charts.NumericYAxis yAxis = this.YAxis;
            // The inverse of the zoom conversion. The given window is used as the scaler window,
            // and the ContentViewport corners are unscaled back into longitude and latitude.
            Infragistics.Controls.Charts.ScalerParams xScale = new Infragistics.Controls.Charts.ScalerParams(windowRect, this.ViewportRect, xAxis.IsInverted);
            xScale.EffectiveViewportRect = this.EffectiveViewport;
            Infragistics.Controls.Charts.ScalerParams yScale = new Infragistics.Controls.Charts.ScalerParams(windowRect, this.ViewportRect, yAxis.IsInverted);
            yScale.EffectiveViewportRect = this.EffectiveViewport;
            Infragistics.Portable.Rect contentViewport = this.ContentViewport;
            double scaledWorldLeft = xAxis.GetUnscaledValue(contentViewport.Left, xScale);
            double scaledWorldTop = yAxis.GetUnscaledValue(contentViewport.Top, yScale);
            double scaledWorldRight = xAxis.GetUnscaledValue(contentViewport.Right, xScale);
            double scaledWorldBottom = yAxis.GetUnscaledValue(contentViewport.Bottom, yScale);
            double width = scaledWorldRight - scaledWorldLeft;
            // Top minus bottom, because the pixel top unscales to the northern latitude. The
            // result's Top is then the southern edge, matching the default world rect's layout.
            double height = scaledWorldTop - scaledWorldBottom;
            Infragistics.Portable.Rect geographic = new Infragistics.Portable.Rect(scaledWorldLeft, scaledWorldBottom, width, height);
            // Under Strict coercion the result is cut to the default world, and it falls back to
            // the whole default world if nothing overlaps.
            if ((this.CachedZoomCoercionMode == Infragistics.Controls.Charts.ZoomCoercionMode.Strict)) {
                geographic.Intersect(_defaultWorldRect);
                if (geographic.IsEmpty) {
                    geographic = _defaultWorldRect;
                }
            }
            return geographic;
        }
        
        /// <summary>
        /// Converts the given pixel point(where the origin is the top left of the XamGeographicMap ViewportRect) to the geographic endpoint (where the origin is the Y-axis when it was not inverted).
        /// </summary>
        /// <param name="pixelCoordinate">The coordinate to translate into a <see cref="Point"/>, specified in pixels</param>
        /// <returns>A <see cref="Point"/> which represents the translated, geographic point.</returns>
        /// <example>
        ///				<see cref="Infragistics.Controls.Maps.XamGeographicMap"/> geoA = new <see cref="Infragistics.Controls.Maps.XamGeographicMap"/>();
        ///				Point out = geoA.GetGeographicPoint(new Point(this.ActualWidth / 2, this.ActualHeight / 2));
        /// </example>
        public Infragistics.Portable.Point GetGeographicPoint(Infragistics.Portable.Point pixelCoordinate) {
            // Unlike the zoom conversions, no ScalerParams are built here; the axes' own
            // UnscaleValue is applied to each pixel coordinate independently.
            double scaledWorldX = this.XAxis.UnscaleValue(pixelCoordinate.X);
            double scaledWorldY = this.YAxis.UnscaleValue(pixelCoordinate.Y);
            Infragistics.Portable.Point result = new Infragistics.Portable.Point(scaledWorldX, scaledWorldY);
            return result;
        }
        
        /// <summary>
        /// Converts the given <see cref="Point"/> on the Geographic coordinate system (where the origin is the top left of the RealMap ViewportRect) where the origin is the Y-axis when it was not inverted.) to the corresponding pixel location.
        /// </summary>
        /// <param name="geographicCoordinate">The <see cref="Point"/> location to translate into a corresponding pixel location within the RealMap.</param>
        /// <returns>A <see cref="Point"/> which represents the translated point in pixels within the RealMap.</returns>
        public Infragistics.Portable.Point GetPixelPoint(Infragistics.Portable.Point geographicCoordinate) {
            // Maps longitude and latitude through the axes' own ScaleValue, the counterpart of
            // GetGeographicPoint.
            double x = this.XAxis.ScaleValue(geographicCoordinate.X);
            double y = this.YAxis.ScaleValue(geographicCoordinate.Y);
            Infragistics.Portable.Point pixelPoint = new Infragistics.Portable.Point(x, y);
            return pixelPoint;
        }
        
        /// <summary>
        /// Converts the given <see cref="Point"/> on the Geographic coordinate system (where the origin is the top left of the RealMap ViewportRect) where the origin is the Y-axis when it was not inverted.) to the corresponding window location.
        /// </summary>
        /// <param name="geographicCoordinate">The <see cref="Point"/> location to translate into a corresponding location in the viewport of the RealMap.</param>
        /// <returns>A <see cref="Point"/> which represents the translated point in pixels within the RealMap.</returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Obsolete("This method is deprecated. Use GetPixelPoint(Point geographicCoordinate) instead.")]
        public Infragistics.Portable.Point GetWindowPoint(Infragistics.Portable.Point geographicCoordinate) {
            return this.GetPixelPoint(geographicCoordinate);
        }
        
        /// <summary>
        /// Clear all tiles in the background content tile cache.
        /// </summary>
        public void ClearTileCache() {
            // Only GeographicMapImagery content has a tile cache. Any other background content
            // makes this call do nothing.
            Infragistics.Controls.Maps.GeographicMapImagery imagery = (this.BackgroundContent as Infragistics.Controls.Maps.GeographicMapImagery);
            if ((imagery != null)) {
                imagery.ClearTileCache();
            }
        }
        
        /// <summary>
        /// PrepareBrush
        /// </summary>
        internal void PrepareBrush(Infragistics.Portable.Graphics.Media.Brush b) {
        }
        
        /// <summary>
        /// Gets the marker brush by index
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override Infragistics.Portable.Graphics.Media.Brush GetMarkerBrushByIndex(int index) {
            // Marker brushes and outlines come from the view, which owns the palette.
            return this.XamGeographicMapView.GetMarkerBrushByIndex(index);
        }
        
        /// <summary>
        /// Gets the marker outline by index
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override Infragistics.Portable.Graphics.Media.Brush GetMarkerOutlineByIndex(int index) {
            return this.XamGeographicMapView.GetMarkerOutlineByIndex(index);
        }
        
        /// <summary>
        /// UseFixedAspectZoom
        /// </summary>
        public override bool UseFixedAspectZoom() {
            // Always true: the map zooms with a locked aspect, which is also why FixAspect matches
            // the viewport shape and ComputeEffectiveViewport returns a square.
            return true;
        }
        
        /// <summary>
        /// Updates theme things.
        /// </summary>
        public void StyleUpdated() {
            // The view refreshes first, then each series in collection order.
            this.XamGeographicMapView.StyleUpdated();
            foreach (Infragistics.Controls.Charts.Series series in this.Series) {
                series.StyleUpdated();
            }
        }

        /// <summary>
        /// Updates the calculated geographic peg based 
        /// </summary>
        protected void UpdateGeographicPeg() {
            // Records the geographic coordinate under the viewport centre (MaintainCenterPosition)
            // or under its top-left corner (any other behaviour).
            // SlideActualWindowRectToGeographicPeg later uses it to put that spot back at the same
            // screen position.
            if (ResizeBehavior == MapResizeBehavior.MaintainCenterPosition) {
                // A zero-sized or empty viewport would unscale meaningless pixels, so the previous
                // peg is kept, or it stays NaN if none was ever recorded.
                if (!this.ViewportRect.IsEmpty && this.ViewportRect.Width > 0 && this.ViewportRect.Height > 0) {
                    // The viewport centre is pegged when MaintainCenterPosition is set; otherwise the
                    // top-left corner is pegged.
                    var pegPixelX = this.ViewportRect.Left + (this.ViewportRect.Width / 2);
                    var pegPixelY = this.ViewportRect.Top + (this.ViewportRect.Height / 2);
                    var pegGeoX = XAxis.UnscaleValue(pegPixelX);
                    var pegGeoY = YAxis.UnscaleValue(pegPixelY);
                    _geographicPeg = new Infragistics.Portable.Point(pegGeoX, pegGeoY);
                }
            }
            else {
                if (!this.ViewportRect.IsEmpty && this.ViewportRect.Width > 0 && this.ViewportRect.Height > 0) {
                    var pegPixelX = this.ViewportRect.Left;
                    var pegPixelY = this.ViewportRect.Top;
                    var pegGeoX = XAxis.UnscaleValue(pegPixelX);
                    var pegGeoY = YAxis.UnscaleValue(pegPixelY);
                    _geographicPeg = new Infragistics.Portable.Point(pegGeoX, pegGeoY);
                }
            }
        }

        /// <summary>
        /// Use the calculated geographic peg to slide the map back to if the resize causes the map to drift.
        /// </summary>
        protected void SlideActualWindowRectToGeographicPeg(){
            // Tries once to record a peg if none exists. If the viewport is still unusable the peg
            // stays NaN and the method does nothing.
            if (Double.IsNaN(_geographicPeg.X) || Double.IsNaN(_geographicPeg.Y)) {
                UpdateGeographicPeg();
            }
            var pegGeoX = _geographicPeg.X;
            var pegGeoY = _geographicPeg.Y;
            if (!double.IsNaN(pegGeoX) && !double.IsNaN(pegGeoY)) {
                var left = this.ActualWindowRect.Left;
                var top = this.ActualWindowRect.Top;
                var width = this.ActualWindowRect.Width;
                var height = this.ActualWindowRect.Height;
                // Only the position is recomputed; width and height keep their current values. A
                // window wider than the tileset keeps its current left.
                if (!(width > this._scaleTilesetRect.Width)) {
                    var windowLeft = new Infragistics.Controls.Charts.ScalerParams(XamGeographicMap._unitRect, this.ViewportRect, this.XAxis.IsInverted);
                    windowLeft.EffectiveViewportRect = this.EffectiveViewport;
                    // Pixel position of the peg at full zoom-out. Divided by the viewport width it
                    // becomes the unit-window fraction where the peg lies.
                    var leftCalcLeftPixel = this.XAxis.GetScaledValue(pegGeoX, windowLeft);
                    if (ResizeBehavior == MapResizeBehavior.MaintainCenterPosition) {
                        // Example: the peg at pixel 400 in an 800-pixel viewport is fraction 0.5.
                        // With a window width of 0.2, centring gives left 0.4, and top-left
                        // pegging gives left 0.5.
                        left = (leftCalcLeftPixel / this.ViewportRect.Width) - (width / 2);
                    }
                    else {
                        left = (leftCalcLeftPixel / this.ViewportRect.Width);
                    }
                    // Keeps the slid window inside the tileset rect: one that runs past the right
                    // edge is pulled back so its right edge meets it, and one left of the left
                    // edge starts at that edge.
                    if (left + width > this._scaleTilesetRect.Right) {
                        left = this._scaleTilesetRect.Right - width;
                    }
                    else if (left < this._scaleTilesetRect.Left) {
                        left = this._scaleTilesetRect.Left;
                    }
                }
                // Same procedure vertically with the Y axis, the viewport height and the tileset's
                // top and bottom.
                if (!(height > this._scaleTilesetRect.Height)) {
                    var windowTop = new Infragistics.Controls.Charts.ScalerParams(XamGeographicMap._unitRect, this.ViewportRect, this.YAxis.IsInverted);
                    windowTop.EffectiveViewportRect = this.EffectiveViewport;
                    var topCalcToplPixel = this.YAxis.GetScaledValue(pegGeoY, windowTop);
                    if (ResizeBehavior == MapResizeBehavior.MaintainCenterPosition) {
                        top = (topCalcToplPixel / this.ViewportRect.Height) - (height / 2);
                    }
                    else {
                        top = (topCalcToplPixel / this.ViewportRect.Height);
                    }
                    if (top + height > this._scaleTilesetRect.Bottom) {
                        top = this._scaleTilesetRect.Bottom - height;
                    }
                    else if (top < this._scaleTilesetRect.Top) {
                        top = this._scaleTilesetRect.Top;
                    }
                }
                // Only the position differs from the current actual window; the size passed to
                // WindowNotify is unchanged.
                this.WindowNotify(new Infragistics.Portable.Rect(left, top, width, height), false);
            }
        }
        
        /// <summary>
        /// Gets whether or not the <see cref="SeriesViewer"/> is a Geographic Map..
        /// </summary>
        public override bool IsMap {
            // Always true for this viewer type.
            get {
                return true;
            }
        }
        
        /// <summary>
        /// CalculateActualWindowRect
        /// </summary>
        protected override Infragistics.Portable.Rect CalculateActualWindowRect() {
            // Starts from the base window and applies, in order: strict clamping into the tileset,
            // the wrap-around jump, and clamping into WorldRect's zoom bounds. When a step changes
            // the window in a way the user's WindowRect should reflect, recalc makes the corrected
            // rect be written back.
            Infragistics.Portable.Rect result = base.CalculateActualWindowRect();
            // Without both axes no tileset can be computed, so the base result is returned as is.
            if (((this.XAxis == null) 
                        || (this.YAxis == null))) {
                return result;
            }
            // Refreshes _scaleTilesetRect so the clamps below use the current viewport.
            this.ScaleTilesetRect();
            double xRigsidePixel = result.Left;
            double yRigsidePixel = result.Top;
            // coerce the map to stay within bounds for strict coercion
            // mode
            if ((this.CachedZoomCoercionMode == Infragistics.Controls.Charts.ZoomCoercionMode.Strict)) {
                // Example: a window 1.2 wide is wider than a tileset 1 wide, so it is centred on
                // 0.5 at left -0.1. A narrower window is shifted so it lies inside the tileset.
                if ((this.WindowRect.Width > this._scaleTilesetRect.Width)) {
                    xRigsidePixel = 0.5 - (this.WindowRect.Width / 2);
                }
                else if ((xRigsidePixel + result.Width > this._scaleTilesetRect.Right)) {
                    xRigsidePixel = this._scaleTilesetRect.Right - this.WindowRect.Width;
                }
                else if ((xRigsidePixel < this._scaleTilesetRect.Left)) {
                    xRigsidePixel = this._scaleTilesetRect.Left;
                }
                if ((this.WindowRect.Height > this._scaleTilesetRect.Height)) {
                    yRigsidePixel = 0.5 - (this.WindowRect.Height / 2);
                }
                else if ((yRigsidePixel + this.WindowRect.Height > this._scaleTilesetRect.Bottom)) {
                    yRigsidePixel = this._scaleTilesetRect.Bottom - this.WindowRect.Height;
                }
                else if ((yRigsidePixel < this._scaleTilesetRect.Top)) {
                    yRigsidePixel = this._scaleTilesetRect.Top;
                }
            }
            bool recalc = false;
            // The wrap adjustments apply only when wrapping is on, coercion has resolved to None
            // and the zoom is not bound to WorldRect.
            if (!this.UseWorldRectForZoomBounds && this.CachedZoomCoercionMode == Infragistics.Controls.Charts.ZoomCoercionMode.None && this.CachedIsHorizontalWrappingEnabled) {
                // If wrapping and not zoom bound coercing (strict)
                if (xRigsidePixel > 1) {
                    // Folds the left edge back into one period. Example: 2.3 becomes 2.3 - 2 + 1 =
                    // 1.3.
                    xRigsidePixel = xRigsidePixel - Math.Floor(xRigsidePixel) + 1;
                }
                if (xRigsidePixel < 0) {
                    // Example: -1.3 has a ceiling of -1, so it becomes 0 - (-1 - -1.3) = -0.3.
                    xRigsidePixel =  0 - (Math.Ceiling(xRigsidePixel) - xRigsidePixel);
                }
                // Tests the base result, not the folded left edge. Example with a tileset from 0
                // to 1: a window from 0.95, 0.5 wide, overhangs by 0.45, which is 0.9 of its
                // width. That is more than 0.8, so it jumps to start at 0 - (0.5 - 0.45) = -0.05,
                // showing the wrapped copy.
                if ((result.Right - this._scaleTilesetRect.Right) > 0 && (result.Right - this._scaleTilesetRect.Right) / result.Width > 0.8) {
                        xRigsidePixel = this._scaleTilesetRect.Left - (result.Width - (result.Right - this._scaleTilesetRect.Right));
                        recalc = true;
                } else if ((result.Left < this._scaleTilesetRect.Left) && ((Math.Abs(result.Left - this._scaleTilesetRect.Left) / result.Width)) > 0.8) {
                        xRigsidePixel = this._scaleTilesetRect.Right -  (Math.Abs(result.Left - this._scaleTilesetRect.Left));
                        recalc = true;
                }
            }
            var newWindowRect = new Infragistics.Portable.Rect(xRigsidePixel, yRigsidePixel, result.Width, result.Height);
            // clamp back to source world rect
            if (this.UseWorldRectForZoomBounds) {
                // WorldRect is converted without aspect padding and with one pixel of slack, then
                // made viewport-shaped by FixAspect, giving the bounds the window must stay in.
                var zoomWorldRect = this.ConvertGeographicToZoom(this.WorldRect, 1);
                zoomWorldRect = this.FixAspect(zoomWorldRect);
                //clamp X so original center remains after resize
                var zoomCenterX = newWindowRect.Left + (newWindowRect.Width / 2);
                var zoomCenterY = newWindowRect.Top + (newWindowRect.Height / 2);
                // Example: a window 0.8 wide and 0.4 tall against bounds 0.5 wide has aspect 0.5,
                // so it becomes 0.5 by 0.25 around the same centre.
                if (newWindowRect.Width > zoomWorldRect.Width) {
                    var aspectRatio = newWindowRect.Height / newWindowRect.Width;
                    var calcWidth = zoomWorldRect.Width;
                    var calcHeight = aspectRatio * calcWidth;
                    newWindowRect = new Infragistics.Portable.Rect(zoomCenterX - (calcWidth / 2), zoomCenterY - (calcHeight / 2), calcWidth, calcHeight);
                    recalc = true;
                }
                // The same shrink applied to height, for when the window, possibly already
                // narrowed, is still taller than the bounds.
                if (newWindowRect.Height > zoomWorldRect.Height) {
                    var aspectRatio = newWindowRect.Width /  newWindowRect.Height;
                    var calcHeight = zoomWorldRect.Height;
                    var calcWidth = aspectRatio * calcHeight;
                    newWindowRect = new Infragistics.Portable.Rect(zoomCenterX - (calcWidth / 2), zoomCenterY - (calcHeight / 2), calcWidth, calcHeight);
                    recalc = true;
                }
                // Each edge test shifts the window without resizing it. After the shrinks above it
                // is no larger than the bounds, so opposite pushes do not undo each other.
                if (newWindowRect.Left < zoomWorldRect.Left) {
                    newWindowRect = new Infragistics.Portable.Rect(zoomWorldRect.Left, newWindowRect.Top, newWindowRect.Width, newWindowRect.Height);
                    recalc = true;
                }
                if (newWindowRect.Top < zoomWorldRect.Top) {
                    newWindowRect = new Infragistics.Portable.Rect(newWindowRect.Left, zoomWorldRect.Top, newWindowRect.Width, newWindowRect.Height);
                    recalc = true;
                }
                if (newWindowRect.Right > zoomWorldRect.Right) {
                    newWindowRect = new Infragistics.Portable.Rect(zoomWorldRect.Right - newWindowRect.Width, newWindowRect.Top, newWindowRect.Width, newWindowRect.Height);
                    recalc = true;
                }
                if (newWindowRect.Bottom > zoomWorldRect.Bottom) {
                    newWindowRect = new Infragistics.Portable.Rect(newWindowRect.Left, zoomWorldRect.Bottom - newWindowRect.Height, newWindowRect.Width, newWindowRect.Height);
                    recalc = true;
                }
            }
            // Writes the corrected rect back into WindowRect. IgnoreActualWindowRecalculate is set
            // only for the duration of that write, then cleared.
            if (recalc) {
                this.IgnoreActualWindowRecalculate = true;
                this.WindowRect = newWindowRect;
                this.IgnoreActualWindowRecalculate = false;
            }
            return newWindowRect;
        }
        
        /// <summary>
        /// GetHorizontalWrapInfo
        /// </summary>
        protected internal override System.Tuple<bool, double> GetHorizontalWrapInfo(Infragistics.Portable.Rect windowRect, Infragistics.Controls.Charts.ScalerParams xParams) {
            // Reports whether the window overhangs the tileset horizontally and how far series
            // must be offset to draw their wrapped copy. The offset is the pixel width of one full
            // 360-degree world.
            bool shouldWrap = true;
            bool shouldSlideLeft = true;
            double wrapOffset = 0;
            Infragistics.Portable.Rect tilingRect = this.ScaleTilesetRect();
            double right = 0;
            double left = 0;
            // Overhangs are measured as fractions of the window width, so left and right can be
            // compared directly.
            if (windowRect.Right - tilingRect.Right > 0) {
                right = (windowRect.Right - tilingRect.Right) / windowRect.Width;
            }
            if (windowRect.Left < tilingRect.Left) {
                left = (Math.Abs(windowRect.Left - tilingRect.Left) / windowRect.Width);
            }
            // A window fully inside the tileset needs no wrapped copy and returns an offset of 0.
            if ((left == 0 && right == 0)) {
                shouldWrap = false;
            }
            // A larger left overhang flips the direction. Equal overhangs keep sliding left.
            if (left > right) {
                shouldSlideLeft = false;
            }
            if (shouldWrap) {
                if (shouldSlideLeft) {
                    // Example: if -180 scales to 100 and 180 to 900, sliding left gives an offset
                    // of 800 and sliding right gives -800.
                    var scaledWorldLeft = _xAxis.GetScaledValue(-180, xParams);
                    var scaledWorldRight = _xAxis.GetScaledValue(180, xParams);
                    wrapOffset = scaledWorldRight - scaledWorldLeft;
                }
                else {
                    var scaledWorldLeft = _xAxis.GetScaledValue(-180, xParams);
                    var scaledWorldRight = _xAxis.GetScaledValue(180, xParams);
                    wrapOffset = scaledWorldLeft - scaledWorldRight;
                }
            }
            return new Tuple<bool, double>(shouldWrap, wrapOffset);
        }
        
        /// <summary>
        /// ScaleTilesetRect
        /// </summary>
        protected internal override Infragistics.Portable.Rect ScaleTilesetRect() {
            // Converts the default world rect into unit-window fractions using the unit window as
            // the scaler window. As in ConvertGeographicToZoomHelper, the scaled bottom (northern
            // latitude) gives the rect's top. The result is stored in _scaleTilesetRect as well as
            // returned.
            Infragistics.Controls.Charts.ScalerParams xScale = new Infragistics.Controls.Charts.ScalerParams(_unitRect, this.ViewportRect, this.XAxis.IsInverted);
            xScale.EffectiveViewportRect = this.EffectiveViewport;
            Infragistics.Controls.Charts.ScalerParams yScale = new Infragistics.Controls.Charts.ScalerParams(_unitRect, this.ViewportRect, this.YAxis.IsInverted);
            yScale.EffectiveViewportRect = this.EffectiveViewport;
            double scaledWorldLeft = this.XAxis.GetScaledValue(_defaultWorldRect.Left, xScale);
            double scaledWorldRight = this.XAxis.GetScaledValue(_defaultWorldRect.Right, xScale);
            double scaledWorldTop = this.YAxis.GetScaledValue(_defaultWorldRect.Top, yScale);
            double scaledWorldBottom = this.YAxis.GetScaledValue(_defaultWorldRect.Bottom, yScale);
            _scaleTilesetRect = new Infragistics.Portable.Rect((scaledWorldLeft / this.ViewportRect.Width), (scaledWorldBottom / this.ViewportRect.Height), ((scaledWorldRight - scaledWorldLeft) / this.ViewportRect.Width), ((scaledWorldTop - scaledWorldBottom) / this.ViewportRect.Height));
            return _scaleTilesetRect;
        }
        
        private Infragistics.Portable.Rect FixAspect(Infragistics.Portable.Rect zoom) {
            // The minimum window width also bounds the height, since an aspect-fixed map treats
            // both the same.
            double min = this.WindowRectMinWidth;
            // min width and heights must be square for a map, since the aspect will be fixed
            var cx = 0.5 * (zoom.Left + zoom.Right);
            var cy = 0.5 * (zoom.Top + zoom.Bottom);
            var w0 = zoom.Width;
            var h0 = zoom.Height;
            // fit into [0,1]
            var w12 = Infragistics.Portable.MathUtil.Clamp(zoom.Width, min, 1);
            var h12 = Infragistics.Portable.MathUtil.Clamp(zoom.Height, min, 1);
            // compare w/h to viewport size
            var vp = this.ViewportRect;
            var vp_aspect = vp.Width / vp.Height;
            // expand to match viewport size
            var tw = w12 * vp.Width;
            var th = h12 * vp.Height;
            // Grows whichever side is short so the pixel aspect equals the viewport's. Example: an
            // 800 by 400 viewport (aspect 2) with zoom 0.5 by 0.8 gives 400 by 320 pixels. Since
            // 320 times 2 = 640 exceeds 400, the width grows to 640 pixels, that is 0.8.
            if (tw / th != vp_aspect) {
                if (th * vp_aspect > tw) {
                    tw = th * vp_aspect;
                    w12 = tw / vp.Width;
                }
                else {
                    th = tw / vp_aspect;
                    h12 = th / vp.Height;
                }
            }
            // Only a side whose size changed is recentred on the original centre. An unchanged
            // side keeps its original edges exactly.
            var dw = w12 != w0;
            var dh = h12 != h0;
            var x1 = dw ? (cx - 0.5 * w12) : zoom.Left;
            var y1 = dh ? (cy - 0.5 * h12) : zoom.Top;
            var x2 = dw ? (cx + 0.5 * w12) : zoom.Right;
            var y2 = dh ? (cy + 0.5 * h12) : zoom.Bottom;
            // clamp into [0,1]
            if (x1 < 0) { x1 = 0; x2 = x1 + w12; } // always fits into unit zoom
            if (x2 > 1) { x2 = 1; x1 = x2 - w12; }
            if (y1 < 0) { y1 = 0; y2 = y1 + h12; }
            if (y2 > 1) { y2 = 1; y1 = y2 - h12; }
            // fit back to rect
            return new Infragistics.Portable.Rect(x1, y1, x2 - x1, y2 - y1);
        }
        
        /// <summary>
        /// ComputeEffectiveViewport
        /// </summary>
        protected override Infragistics.Portable.Rect ComputeEffectiveViewport(Infragistics.Portable.Rect viewportRect) {
            // Returns the largest square centred in the viewport, with an empty viewport giving
            // Rect.Empty. Example: 800 by 600 at the origin gives an offset of 100 and the square
            // (100, 0, 600, 600). Offsets are truncated to whole pixels.
            base.ComputeEffectiveViewport(this.ViewportRect);
            if (viewportRect.IsEmpty) {
                return Infragistics.Portable.Rect.Empty;
            }
            Infragistics.Portable.Rect result;
            if (viewportRect.Width > viewportRect.Height) {
                int newLeftOffset = ((int)((viewportRect.Width - viewportRect.Height) / 2));
                result = new Infragistics.Portable.Rect((viewportRect.Left + newLeftOffset), viewportRect.Top, viewportRect.Height, viewportRect.Height);
            }
            else {
                int newTopOffset = ((int)((viewportRect.Height - viewportRect.Width) / 2));
                result = new Infragistics.Portable.Rect(viewportRect.Left, (viewportRect.Top + newTopOffset), viewportRect.Width, viewportRect.Width);
            }
            return result;
        }
        
        /// <summary>
        /// Internal entry point to the same square computation for callers outside the override
        /// chain.
        /// </summary>
        internal Infragistics.Portable.Rect GetEffectiveViewport(Infragistics.Portable.Rect viewportRect) {
            return this.ComputeEffectiveViewport(viewportRect);
        }
        
        /// <summary>
        /// Creates the SeriesViewerView for the current control.
        /// </summary>
        protected override Infragistics.Controls.SeriesViewerView CreateView() {
            // The view created here reaches OnViewCreated, which stores it in
            // XamGeographicMapView.
            return new XamGeographicMapView(this);
        }
        
        /// <summary>
        /// Gets the Fill for the <see cref="SeriesViewer"/> at the given index.
        /// </summary>
        /// <param name="index">An integer specifying the index for which to retrieve the fill.</param>
        /// <returns>A <see cref="Brush"/> which represents the fill at the given index.</returns>
        protected internal override Infragistics.Portable.Graphics.Media.Brush GetBrushByIndex(int index) {
            // Fill and outline brushes are supplied by the view.
            return this.XamGeographicMapView.GetBrushByIndex(index);
        }
        
        /// <summary>
        /// Gets the Outline for the <see cref="SeriesViewer"/> at the given index.
        /// </summary>
        /// <param name="index">An integer specifying the index for which to retrieve the fill.</param>
        /// <returns>A <see cref="Brush"/> which represents the fill at the given index.</returns>
        protected internal override Infragistics.Portable.Graphics.Media.Brush GetOutlineByIndex(int index) {
            return this.XamGeographicMapView.GetOutlineByIndex(index);
        }
        
        /// <summary>
        /// Null is ignored, so clearing an axis property only detaches the old axis.
        /// </summary>
        private void InitializeAxis(Infragistics.Controls.Charts.Axis axis) {
            if ((axis != null)) {
                axis.SeriesViewer = this;
            }
        }
        
        /// <summary>
        /// OnViewCreated
        /// </summary>
        protected override void OnViewCreated(Infragistics.Controls.SeriesViewerView view) {
            base.OnViewCreated(view);
            // The only assignment of XamGeographicMapView in this class; the members that call
            // into the view expect this to have run.
            this.XamGeographicMapView = ((XamGeographicMapView)(view));
        }
        
        /// <summary>
        /// Notification that the Grid Area Rect has changed.
        /// </summary>
        /// <param name="oldGridAreaRect">Old value</param>
        /// <param name="newGridAreaRect">New value</param>
        protected internal override void ProcessPlotAreaSizeChanged(Infragistics.Portable.Rect oldGridAreaRect, Infragistics.Portable.Rect newGridAreaRect) {
            // Order matters: the axes get the new viewport first, so the peg slide and the window
            // recalculation use the new size. A pending ZoomToGeographic request is applied last,
            // once the viewport may have become non-empty.
            base.ProcessPlotAreaSizeChanged(oldGridAreaRect, newGridAreaRect);
            this.UpdateAxisViewport(this.XAxis);
            this.UpdateAxisViewport(this.YAxis);
            // Sliding happens only for a real size change, so an unchanged area leaves the window
            // where it is.
            if (oldGridAreaRect != newGridAreaRect) {
                this.SlideActualWindowRectToGeographicPeg();
            }
            // Bounds depend on the viewport, so with WorldRect bounds on the actual window is
            // recomputed for the new size.
            if (UseWorldRectForZoomBounds) {
                this.ActualWindowRect = this.CalculateActualWindowRect();
            }
            this.ZoomImmediate();
        }

        internal const string WindowScalePropertyName = "WindowScale";
        
        internal const string ActualWindowScalePropertyName = "ActualWindowScale";
        
        /// <summary>
        /// Defaults to NaN. Setting it copies the value into ActualWindowScale, whose change
        /// handler resizes the window on both axes.
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty WindowScaleProperty = Infragistics.Portable.Components.DependencyProperty.Register(WindowScalePropertyName, typeof(double), typeof(XamGeographicMap), new Infragistics.Portable.Components.PropertyMetadata(double.NaN, delegate (Infragistics.Portable.Components.DependencyObject sender, Infragistics.Portable.Components.DependencyPropertyChangedEventArgs e) {
                    (sender as XamGeographicMap).RaisePropertyChanged(WindowScalePropertyName, e.OldValue, e.NewValue);
                }));

        [Infragistics.Portable.Runtime.WidgetDefaultNumberAttribute(1.0)] [Infragistics.Portable.Runtime.WFWidgetCategoryAttribute("Behavior")]
        public double WindowScale {
            get {
                return ((double)(this.GetValue(WindowScaleProperty)));
            }
            set {
                this.SetValue(WindowScaleProperty, value);
            }
        }
        
        [Infragistics.Portable.Runtime.WFWidgetDesignTimeHiddenAttribute()]
        public double ActualWindowScale {
            get {
                return _actualWindowScale;
            }
            // Unlike ActualWorldRect, this setter raises a change on every assignment, even when
            // the value is the same.
            protected set {
                double oldValue = this._actualWindowScale;
                this._actualWindowScale = value;
                this.RaisePropertyChanged("ActualWindowScale", oldValue, this._actualWindowScale);
            }
        }

        /// <summary>
        /// Starts at 1.0, matching a fully zoomed-out unit window.
        /// </summary>
        private double _actualWindowScale = 1.0;
        
        /// <summary>
        /// GetActualWindowScaleHorizontal
        /// </summary>
        public override double GetActualWindowScaleHorizontal()
        {
            // Horizontal and vertical scales share one value, keeping the zoom uniform.
            return this.ActualWindowScale;
        }
        
        /// <summary>
        /// GetActualWindowScaleVertical
        /// </summary>
        public override double GetActualWindowScaleVertical()
        {
            return this.ActualWindowScale;
        }

        ///<inheritdoc/>
        protected override void UpdateAcutalWindowProperties()
        {
            // Derives the scale from the smaller side of the actual window. Example: a 0.25 by 0.5
            // window gives 0.25.
            base.UpdateAcutalWindowProperties();

            var v = Math.Min(this.ActualWindowRect.Width, this.ActualWindowRect.Height);
            this.ActualWindowScale = v;
        }
        
        /// <summary>
        /// ShouldHorizontalWrap
        /// </summary>
        protected internal override bool ShouldHorizontalWrap() {
            // Reads the cached flag, so it follows the last IsHorizontalWrappingEnabled change.
            return this.CachedIsHorizontalWrappingEnabled;
        }
        
        /// <summary>
        /// ResolveZoomCoercionMode
        /// </summary>
        protected internal override Infragistics.Controls.Charts.ZoomCoercionMode ResolveZoomCoercionMode() {
            // If coercion is 'Auto' and IsHorizontalWrappingEnabled is set,
            // coercion is turned off
            if ((this.ZoomCoercionMode == Infragistics.Controls.Charts.ZoomCoercionMode.Auto && this.IsHorizontalWrappingEnabled)) {
                // Auto with wrapping on turns coercion off, so the window may move past the world
                // edges and wrap.
                return Infragistics.Controls.Charts.ZoomCoercionMode.None;
            }
            // Any other mode, including Auto with wrapping off, is returned as set.
            return this.ZoomCoercionMode;
        }
        
        /// <summary>
        /// PropertyUpdatedOverride
        /// </summary>
        protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue) {
            // The base handling runs first, then the map-specific reactions keyed by property
            // name.
            base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);
            switch (propertyName) {
                case ZoomablePropertyName:
                    this.UpdateOverviewPlusDetailPaneControlPanelVisibility();
                    break;
                case "ZoomCoercionMode":
                    // The coercion mode decides whether the padding in PadGeographicRect is
                    // coerced, so ActualWorldRect is recomputed.
                    this.InvalidateActualWorldRect();
                    break;
                case "WindowRect":
                    // Every window change records a new peg, so the next resize slides back to the
                    // spot last chosen.
                    this.UpdateGeographicPeg();
                    break;
                // Order matters: the zoom may reset, then ActualWorldRect is padded, the axis
                // ranges are taken from it, the peg is recorded with the new ranges, the actual
                // window is recomputed, and the background is refreshed last.
                case WorldRectPropertyName:
                    if (!this.SuppressZoomResetOnWorldRectChange) {
                        this.WindowRect = _unitRect;
                    }
                    this.InvalidateActualWorldRect();
                    this.UpdateAxisRange();
                    this.UpdateGeographicPeg();
                    this.ActualWindowRect = this.CalculateActualWindowRect();
                    this.XamGeographicMapView.BackgroundContentNeedsRefresh();
                    break;
                case ActualWorldRectPropertyName:
                    // All series redraw, each with the argument false, because their geographic
                    // mapping depends on this rect.
                    foreach (Infragistics.Controls.Charts.Series series in this.Series) {
                        series.RenderSeries(false);
                    }
                    break;
                case "ActualWindowRect":
                    this.XamGeographicMapView.ActualWindowRectUpdated(this.ActualWindowRect);
                    break;
                case WindowScalePropertyName:
                    // The requested scale becomes the actual scale; NaN is copied too.
                    this.ActualWindowScale = WindowScale;
                    break;
                case ActualWindowScalePropertyName:
                    // While SuspendWindowRect is set, scale changes leave the window untouched.
                    if ((!this.SuspendWindowRect)) {
                        this.UpdateWindowRect(this.GetActualWindowScaleHorizontal(), this.GetActualWindowScaleVertical());
                    }
                    break;
                case "ActualPixelScalingRatio":
                    this.XamGeographicMapView.PixelScalingRatioChanged(this.ActualPixelScalingRatio);
                    break;
                case BackgroundTilingModePropertyName:
                    // The cached mode is recomputed first, then pushed to the imagery as its
                    // wrapping flag.
                    this.CachedBackgroundTilingMode = this.ResolveBackgroundTilingMode();
                    if ((this.BackgroundImagery != null)) {
                        this.BackgroundImagery.IsHorizontalWrappingEnabled = (this.CachedBackgroundTilingMode == MapBackgroundTilingMode.Wrapped);
                    }
                    break;
                case IsHorizontalWrappingEnabledPropertyName:
                    // The cache is updated first, because ResolveBackgroundTilingMode reads the
                    // cached flag. Coercion is re-resolved because Auto depends on wrapping.
                    this.CachedIsHorizontalWrappingEnabled = this.IsHorizontalWrappingEnabled;
                    this.CachedBackgroundTilingMode = this.ResolveBackgroundTilingMode();
                    this.CachedZoomCoercionMode = this.ResolveZoomCoercionMode();
                    if ((this.BackgroundImagery != null)) {
                        this.BackgroundImagery.IsHorizontalWrappingEnabled = (this.CachedBackgroundTilingMode == MapBackgroundTilingMode.Wrapped);
                    }
                    break;
                case UseWorldRectForZoomBoundsPropertyName:
                    this.ActualWindowRect = this.CalculateActualWindowRect();
                    break;
                case BackgroundContentPropertyName:
                    // The event handler and deferral handler are removed from the previous imagery
                    // before the reference is replaced, so the old imagery no longer calls this
                    // map.
                    if ((this.BackgroundImagery != null)) {
                        this.BackgroundImagery.ImageTilesReady -= this.msi_ImageTilesReady;
                        this.BackgroundImagery.DeferralHandler = null;
                    }
                    this.BackgroundImagery = (this.BackgroundContent as GeographicMapImagery);
                    if ((this.BackgroundImagery != null)) {
                        this.BackgroundImagery.ImageTilesReady += this.msi_ImageTilesReady;
                        this.BackgroundImagery.DeferralHandler = this;
                        this.BackgroundImagery.IsHorizontalWrappingEnabled = (this.CachedBackgroundTilingMode == MapBackgroundTilingMode.Wrapped);
                    }
                    // The view receives both the old and new imagery; either may be null when the
                    // content is not GeographicMapImagery.
                    this.XamGeographicMapView.OnBackgroundImageryProvided((oldValue as GeographicMapImagery), (newValue as GeographicMapImagery));
                    // Provide the background imagery to the view
                    if ((this.BackgroundImagery != null)) {
                        // New imagery gets this map plus the current window and pixel ratio, so it
                        // can lay out tiles without waiting for the next change.
                        this.BackgroundImagery.GeographicMap = this;
                        this.XamGeographicMapView.ActualWindowRectUpdated(this.ActualWindowRect);
                        this.XamGeographicMapView.PixelScalingRatioChanged(this.ActualPixelScalingRatio);
                    }
                    break;
                case YAxisPropertyName:
                case XAxisPropertyName:
                    // Both axes share one path: the old axis is detached, then the new one
                    // attached; nulls are skipped.
                    this.UnInitializeAxis(((Infragistics.Controls.Charts.Axis)(oldValue)));
                    this.InitializeAxis(((Infragistics.Controls.Charts.Axis)(newValue)));
                    break;
            }
        }

        /// <summary>
        /// Event that is fired after imagery tiles have been loaded.
        /// </summary>
        [Infragistics.Portable.Runtime.WidgetHighFrequencyEventAttribute()]
        public event System.EventHandler<System.EventArgs> ImageTilesReady;
        
        /// <summary>
        /// Re-raises the imagery's tiles-ready notification with this map as sender and fresh
        /// EventArgs; without subscribers nothing is raised.
        /// </summary>
        private void msi_ImageTilesReady(object sender, System.EventArgs e) {
            if ((this.ImageTilesReady != null)) {
                this.ImageTilesReady(this, new System.EventArgs());
            }
        }
        
        /// <summary>
        /// Counterpart of InitializeAxis, detaching the axis from this viewer.
        /// </summary>
        private void UnInitializeAxis(Infragistics.Controls.Charts.Axis axis) {
            if ((axis != null)) {
                axis.SeriesViewer = null;
            }
        }
        
        /// <summary>
        /// Longitude runs from ActualWorldRect.Left to Right and latitude from Top (south) to
        /// Bottom (north), then both axes recompute their ranges.
        /// </summary>
        private void UpdateAxisRange() {
            if ((this.XAxis != null)) {
                this.XAxis.MinimumValue = this.ActualWorldRect.Left;
                this.XAxis.MaximumValue = this.ActualWorldRect.Right;
            }
            if ((this.YAxis != null)) {
                this.YAxis.MinimumValue = this.ActualWorldRect.Top;
                this.YAxis.MaximumValue = this.ActualWorldRect.Bottom;
            }
            this.XAxis.UpdateRange(true);
            this.YAxis.UpdateRange(true);
        }
        
        [Infragistics.Portable.Runtime.TSSuppressSynthesizedInitializerAttribute()]
        internal XamGeographicMapView XamGeographicMapView {
            get;
            set;
        }
        
        /// <summary>
        /// Gets the font to use for text (in axis labels and tooltips.)
        /// </summary>
        /// <returns></returns>
        protected internal override Infragistics.Portable.FontInfo GetFontInfo() {
            // The view's font is stored in _fontInfo on every call before it is returned.
            this._fontInfo = this.XamGeographicMapView.Font;
            return _fontInfo;
        }
        
        /// <summary>
        /// Gets a brush which can be used to draw axis lines (the plot area border, and axis labels.)
        /// </summary>
        /// <returns></returns>
        protected internal override Infragistics.Portable.Graphics.Media.Brush GetAxisLineBrush() {
            return this.XamGeographicMapView.AxisLineBrush;
        }
        
        /// <summary>
        /// Gets the brush to use for drawing text (for example, in the plot area's axis labels and tooltips.)
        /// </summary>
        /// <returns></returns>
        protected internal override Infragistics.Portable.Graphics.Media.Brush GetFontBrush() {
            return this.XamGeographicMapView.FontBrush;
        }

        private Infragistics.Portable.FontInfo _fontInfo;
        
        /// <summary>
        /// Registers the map to listen to the given background content as its background content.
        /// </summary>
        /// <param name="source">Source object.</param>
        /// <param name="handler">Callback to handle background changes.</param>
        [Infragistics.Portable.Runtime.WFSuppressWidgetMemberAttribute()]
        [Infragistics.Portable.Runtime.TSSuppressWidgetMemberAttribute()]
        public void Register(Infragistics.Portable.Components.DependencyObject source, System.Action<bool> handler) {
            // Forwards to the base registration, passing the handler unchanged.
            this.RegisterBackgroundContent(source, handler);
        }
        
        /// <summary>
        /// Unregisters the map from listen to the given background content as its background content.
        /// </summary>
        /// <param name="source">Source object.</param>
        [Infragistics.Portable.Runtime.WFSuppressWidgetMemberAttribute()]
        [Infragistics.Portable.Runtime.TSSuppressWidgetMemberAttribute()]
        public void UnRegister(Infragistics.Portable.Components.DependencyObject source) {
            this.UnRegisterBackgroundContent(source);
        }

        /// <summary>
        /// Deferred refresh of imagery.
        /// </summary>
        public void DeferredRefresh() {
            // Only forwards to DeferBackgroundRefresh; the refresh timing is decided there.
            this.DeferBackgroundRefresh();
        }

        internal void DoUpdateOPDMobileMode(bool mobileMode) {
        }
        
        /// <summary>
        /// Exports the current data in the IgniteUI Chart to tested and bench marked data that is independent of the IgniteUI Chart.
        /// </summary>
        public Infragistics.Portable.Charts.VisualData.ChartVisualData ExportVisualData() {
            // Both axes are exported first, then each series in collection order. Content, central
            // and plot areas all report the same viewport rect.
            Infragistics.Portable.Charts.VisualData.ChartVisualData result = new Infragistics.Portable.Charts.VisualData.ChartVisualData();
            Infragistics.Portable.Charts.VisualData.AxisVisualData xAxis = this.XAxis.ExportVisualData();
            Infragistics.Portable.Charts.VisualData.AxisVisualData yAxis = this.YAxis.ExportVisualData();
            result.Axes.Add(xAxis);
            result.Axes.Add(yAxis);
            for (int i = 0; (i < this.Series.Count); i = (i + 1)) {
                Infragistics.Portable.Charts.VisualData.SeriesVisualData seriesVisualData = this.Series[i].ExportVisualData();
                result.Series.Add(seriesVisualData);
            }
            result.Name = this.Name;
            result.ContentArea = Infragistics.Portable.VisualData.RectData.FromRect(this.ViewportRect);
            result.CentralArea = Infragistics.Portable.VisualData.RectData.FromRect(this.ViewportRect);
            result.PlotArea = Infragistics.Portable.VisualData.RectData.FromRect(this.ViewportRect);
            return result;
        }
        
        protected internal override Infragistics.Portable.Rect GetCurrentContentViewport(Infragistics.Portable.Rect viewportRect, Infragistics.Portable.Rect effectiveViewportRect, Infragistics.Portable.Rect windowRect) {
            // The content viewport is the viewport unchanged; the effective viewport and window
            // are ignored.
            return viewportRect;
        }
        
        /// <summary>
        /// Called when the XamGeographicMapImagery fires OnImageTilesReady event.
        /// </summary>
        internal void OnImageTilesReady() {
        }

        /// <summary>
        /// Empty means no zoom is waiting; ZoomToGeographic fills it and ZoomImmediate consumes it.
        /// </summary>
        private Infragistics.Portable.Rect _pendingZoomChange = Infragistics.Portable.Rect.Empty;
        
        protected Infragistics.Portable.Rect PendingZoomChange {
            get {
                return this._pendingZoomChange;
            }
            set {
                this._pendingZoomChange = value;
            }
        }
        
        /// <summary>
        /// Zooms into the provided geographic rectangle.
        /// </summary>
        /// <remarks>
        /// You can use this method to zoom into a specific region on the map.
        /// Depending on the aspect ratio of the provided rectangle and the map
        /// itself, the actual geographic rectangle cannot exectly match the
        /// provided one. This will cause the map to be zoomed in such a way
        /// so that the provided rectangle is always within the visible bounds.
        /// </remarks>
        public void ZoomToGeographic(Infragistics.Portable.Rect geographic) {
            // The request is stored first, so a map that is not laid out yet keeps it until
            // ProcessPlotAreaSizeChanged calls ZoomImmediate again.
            this.PendingZoomChange = geographic;
            this.ZoomImmediate();
        }
        
        private void ZoomImmediate() {
            // The request stays pending until both viewports are non-empty. It is cleared before
            // WindowNotify, so any re-entry during the notification finds nothing pending. The
            // rect is padded to the map aspect on conversion, so the whole requested area stays
            // visible.
            if ((this.ZoomIsReady && !(this.PendingZoomChange.IsEmpty))) {
                Infragistics.Portable.Rect newZoom = this.GetZoomFromGeographic(this.PendingZoomChange);
                this.PendingZoomChange = Infragistics.Portable.Rect.Empty;
                this.WindowNotify(newZoom, false);
            }
        }
        
        [Infragistics.Portable.Runtime.WFWidgetDesignTimeHiddenAttribute()]
        public bool ZoomIsReady {
            get {
                // Zoom conversions divide by viewport sizes, so both the viewport and its square
                // effective part must be non-empty first.
                return (!this.ViewportRect.IsEmpty && !this.EffectiveViewport.IsEmpty);
            }
        }
    }
}
