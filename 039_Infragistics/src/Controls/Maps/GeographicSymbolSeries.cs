/*
 * Shows a map series that places a symbol at each data item's latitude and longitude. It hosts a
 * scatter series built in CreateSeries and draws through a GeographicSymbolSeriesView made in
 * CreateView. Each setting is a dependency property whose change callback raises its name.
 * PropertyUpdatedOverride switches on that name and either tells SymbolView to refresh or copies
 * the value onto the hosted series. SymbolView is only set in OnViewCreated, so the view cases
 * need the view to exist first. The two style events are relayed from the hosted series only while
 * their allow flags are true.
 */
using System.Linq;
using Infragistics.Controls.Charts;
using Infragistics.Portable;
using Infragistics.Portable.Components;
using Infragistics.Portable.Components.Data;
using Infragistics.Portable.Graphics;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Runtime;
using Brush = Infragistics.Portable.Graphics.Media.Brush;

namespace Infragistics.Controls.Maps
{
    /// <summary>
    /// An element used to display a symbol at custom positions on the <see cref="GeographicMap"/>.
    /// </summary>
    [WidgetModule("GeographicMap")]
    [TSWidgetIncludeDepends("Infragistics.Controls.Charts.ScatterSeries")]
    [TSEmitModuleDefinitions("IgxScatterSeriesDynamicModule:igniteui-charts/igx-scatter-series-dynamic-module")]
    internal class GeographicSymbolSeries : GeographicSymbolSeriesBase
    {
        #region Internal Properties

        /// <summary>
        /// Each name is raised by its property's change callback and is also a case label in
        /// PropertyUpdatedOverride. The string and the registered property name must stay
        /// identical, or the switch would skip the change without any error.
        /// </summary>
        internal const string LatitudeMemberPathPropertyName = "LatitudeMemberPath";
        internal const string LongitudeMemberPathPropertyName = "LongitudeMemberPath";
        internal const string MarkerTypePropertyName = "MarkerType";
        internal const string MarkerTemplatePropertyName = "MarkerTemplate";
        internal const string MarkerCollisionAvoidancePropertyName = "MarkerCollisionAvoidance";
        internal const string MarkerOutlineModePropertyName = "MarkerOutlineMode";
        internal const string MarkerFillModePropertyName = "MarkerFillMode";
        internal const string MarkerBrushPropertyName = "MarkerBrush";
        internal const string MarkerOutlinePropertyName = "MarkerOutline";
        internal const string MaximumMarkersPropertyName = "MaximumMarkers";
        internal const string MarkerThicknessPropertyName = "MarkerThickness";
        /// <summary>
        /// These two are protected internal, unlike the others, so derived series can match the
        /// same names when they react to the style-allowed flags.
        /// </summary>
        protected internal const string IsCustomScatterStyleAllowedPropertyName = "IsCustomScatterStyleAllowed";
        protected internal const string IsCustomScatterMarkerStyleAllowedPropertyName = "IsCustomScatterMarkerStyleAllowed";
        internal const string ItemSearchModePropertyName = "ItemSearchMode";
        internal const string ItemSearchThresholdPropertyName = "ItemSearchThreshold";
        internal const string UseLightweightMarkersPropertyName = "UseLightweightMarkers";

        /// <summary>
        /// The underlying implementation object of the <see cref="GeographicSymbolSeries"/> class.
        /// </summary>
        internal override Infragistics.Win.DataVisualization.Series CreateExternalObject()
        {
            // Each call creates a new wrapper object constructed from this series instance;
            // nothing here caches it.
            return new Infragistics.Win.DataVisualization.GeographicSymbolSeries(this);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs a <see cref="GeographicSymbolSeries"/>
        /// </summary>
        public GeographicSymbolSeries()
        {
            // Keys default style lookup on this concrete type instead of on a base class.
            this.DefaultStyleKey = typeof(GeographicSymbolSeries);
        }

        #region Overrides

        /// <summary>
        /// The view type made here is the one OnViewCreated casts to. If this returned another view
        /// type, that cast would throw and SymbolView would never be set.
        /// </summary>
        protected override SeriesView CreateView()
        {
            return new GeographicSymbolSeriesView(this);
        }

        protected internal override void OnViewCreated(SeriesView view)
        {
            // Base handling of the new view runs before the typed reference is kept.
            base.OnViewCreated(view);

            // Keeps a typed reference so PropertyUpdatedOverride can call the view's update
            // methods without casting each time. Until this runs SymbolView is null, and those
            // calls would throw NullReferenceException.
            this.SymbolView = (GeographicSymbolSeriesView)view;
        }

        /// <summary>
        /// Holds the view stored by OnViewCreated; it has no initializer, so it starts as null.
        /// </summary>
        [TSSuppressSynthesizedInitializer]
        internal GeographicSymbolSeriesView SymbolView
        {
            get;
            set;
        }


        /// <summary>
        /// Overrides the default marker fill opacity with 0.7, so a marker is 70 percent opaque
        /// when nothing else sets the opacity.
        /// </summary>
        protected override double ResolveDefaultMarkerFillOpacity()
        {
            return 0.7;
        }

        protected override Series CreateSeries()
        {
            // A new ScatterSeries is returned on every call. The casts to MarkerSeries and
            // ScatterBase in PropertyUpdatedOverride expect the hosted series to derive from both,
            // so a change of type here must keep that chain.
            return new ScatterSeries();
        }

        #endregion

        #endregion

        #region Private Properties

        private ScatterSeries ScatterSeries
        {
            get;
            set;
        }
        #endregion

        #region Public Properties

        #region LatitudeMemberPath

        /// <summary>
        /// Identifies the <see cref="LatitudeMemberPath"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LatitudeMemberPathProperty = DependencyProperty.Register("LatitudeMemberPath", typeof(string), typeof(GeographicSymbolSeries), new PropertyMetadata(null, delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
                                                                                                                                       {
                                                                                                                                           ((GeographicSymbolSeries)sender).RaisePropertyChanged(LatitudeMemberPathPropertyName, e.OldValue, e.NewValue);
                                                                                                                                       }));

        /// <summary>
        /// Gets or sets the path from the latitude member of each item in the data source.
        /// </summary>
        [WFWidgetCategory("Data")]
        public string LatitudeMemberPath
        {
            // Reads from the dependency property store; the registered default is null, so an
            // unset path reads as null.
            get
            {
                return (string)this.GetValue(GeographicSymbolSeries.LatitudeMemberPathProperty);
            }

            set
            {
                // Writing goes through SetValue, whose metadata callback raises
                // LatitudeMemberPath; PropertyUpdatedOverride then calls
                // SymbolView.OnLatitudeMemberPathUpdated.
                this.SetValue(GeographicSymbolSeries.LatitudeMemberPathProperty, value);
            }
        }

        #endregion

        #region LongitudeMemberPath

        /// <summary>
        /// Identifies the <see cref="LongitudeMemberPath"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LongitudeMemberPathProperty = DependencyProperty.Register("LongitudeMemberPath", typeof(string), typeof(GeographicSymbolSeries), new PropertyMetadata(null, delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
                                                                                                                                                 {
                                                                                                                                                     ((GeographicSymbolSeries)sender).RaisePropertyChanged(LongitudeMemberPathPropertyName, e.OldValue, e.NewValue);
                                                                                                                                                 }));

        /// <summary>
        /// Gets or sets the path from the longitude member of each item in the data source.
        /// </summary>
        [WFWidgetCategory("Data")]
        public string LongitudeMemberPath
        {
            get
            {
                // Same shape as LatitudeMemberPath: the default is null, and a change calls
                // SymbolView.OnLongitudeMemberPathUpdated.
                return (string)this.GetValue(GeographicSymbolSeries.LongitudeMemberPathProperty);
            }

            set
            {
                this.SetValue(GeographicSymbolSeries.LongitudeMemberPathProperty, value);
            }
        }

        #endregion

        #region MarkerType
        /// <summary>
        /// Identifies the <see cref="MarkerType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MarkerTypeProperty = DependencyProperty.Register("MarkerType", typeof(MarkerType), typeof(GeographicSymbolSeries), new PropertyMetadata(MarkerType.Automatic, delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((GeographicSymbolSeries)sender).RaisePropertyChanged(MarkerTypePropertyName, e.OldValue, e.NewValue);
        }));

        /// <summary>
        /// Gets or sets the shape of the symbol that will be used to represent the items in the data source.
        /// </summary>
        [WidgetDefaultString("none")]
        [WFWidgetCategory("Appearance")]
        public MarkerType MarkerType
        {
            get
            {
                // The registered default is MarkerType.Automatic; a change is forwarded to
                // SymbolView.OnMarkerTypeUpdated.
                return (MarkerType)this.GetValue(GeographicSymbolSeries.MarkerTypeProperty);
            }

            set
            {
                this.SetValue(GeographicSymbolSeries.MarkerTypeProperty, value);
            }
        }

        #endregion

        #region MarkerCollisionAvoidance

        /// <summary>
        /// Identifies the <see cref="MarkerCollisionAvoidance"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MarkerCollisionAvoidanceProperty = DependencyProperty.Register("MarkerCollisionAvoidance", typeof(CollisionAvoidanceType), typeof(GeographicSymbolSeries), new PropertyMetadata(CollisionAvoidanceType.None, delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((GeographicSymbolSeries)sender).RaisePropertyChanged(MarkerCollisionAvoidancePropertyName, e.OldValue, e.NewValue);
        }));

        /// <summary>
        /// Gets or sets the collision avoidance behavior for this series.
        /// </summary>
        [WidgetDefaultString("none")]
        [WFWidgetCategory("Behavior")]
        public CollisionAvoidanceType MarkerCollisionAvoidance
        {
            get
            {
                // Defaults to CollisionAvoidanceType.None; changes reach
                // SymbolView.OnMarkerCollisionAvoidanceUpdated.
                return (CollisionAvoidanceType)this.GetValue(GeographicSymbolSeries.MarkerCollisionAvoidanceProperty);
            }

            set
            {
                this.SetValue(GeographicSymbolSeries.MarkerCollisionAvoidanceProperty, value);
            }
        }

        #endregion

        #region MarkerOutlineMode

        /// <summary>
        /// Identifies the <see cref="MarkerOutlineMode"/> dependency property.
        /// </summary>
        /// <seealso cref="MarkerOutlineMode"/>
        public static readonly DependencyProperty MarkerOutlineModeProperty = DependencyProperty.Register("MarkerOutlineMode", typeof(MarkerOutlineMode), typeof(GeographicSymbolSeries), new PropertyMetadata(MarkerOutlineMode.Auto, delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((GeographicSymbolSeries)sender).RaisePropertyChanged(MarkerOutlineModePropertyName, e.OldValue, e.NewValue);
        }));

        /// <summary>
        /// Gets or sets a value indicating how the marker is outlined.
        /// </summary>
        [WidgetDefaultString("auto")]
        [WFWidgetCategory("Appearance")]
        public MarkerOutlineMode MarkerOutlineMode
        {
            get
            {
                // Defaults to MarkerOutlineMode.Auto. Unlike most marker settings this one
                // bypasses the view: PropertyUpdatedOverride copies it straight onto the hosted
                // series.
                return (MarkerOutlineMode)this.GetValue(GeographicSymbolSeries.MarkerOutlineModeProperty);
            }
            set
            {
                this.SetValue(GeographicSymbolSeries.MarkerOutlineModeProperty, value);
            }
        }

        #endregion

        #region MarkerFillMode

        /// <summary>
        /// Identifies the <see cref="MarkerFillMode" /> dependency property.
        /// </summary>
        /// <seealso cref="MarkerFillMode"/>
        public static readonly DependencyProperty MarkerFillModeProperty = DependencyProperty.Register("MarkerFillMode", typeof(MarkerFillMode), typeof(GeographicSymbolSeries), new PropertyMetadata(MarkerFillMode.Auto, delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((GeographicSymbolSeries)sender).RaisePropertyChanged(MarkerFillModePropertyName, e.OldValue, e.NewValue);
        }));

        /// <summary>
        /// Gets or sets a value indicating how the marker is filled.
        /// </summary>
        [WidgetDefaultString("auto")]
        [WFWidgetCategory("Appearance")]
        public MarkerFillMode MarkerFillMode
        {
            get
            {
                // Defaults to MarkerFillMode.Auto. Like MarkerOutlineMode, it is copied directly
                // onto the hosted series when it changes.
                return (MarkerFillMode)this.GetValue(GeographicSymbolSeries.MarkerFillModeProperty);
            }
            set
            {
                this.SetValue(GeographicSymbolSeries.MarkerFillModeProperty, value);
            }
        }

        #endregion

        #region MarkerTemplate

        /// <summary>
        /// Identifies the <see cref="MarkerTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MarkerTemplateProperty = DependencyProperty.Register("MarkerTemplate", typeof(DataTemplate), typeof(GeographicSymbolSeries), new PropertyMetadata(null, delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((GeographicSymbolSeries)sender).RaisePropertyChanged(MarkerTemplatePropertyName, e.OldValue, e.NewValue);
        }));

        /// <summary>
        /// Gets or sets a custom template for the markers.
        /// </summary>
        [WidgetDefaultString("none")]
        [WFWidgetCategory("Behavior")]
        public DataTemplate MarkerTemplate
        {
            get
            {
                // Defaults to null; a change calls SymbolView.OnMarkerTemplateUpdated.
                return (DataTemplate)this.GetValue(GeographicSymbolSeries.MarkerTemplateProperty);
            }

            set
            {
                this.SetValue(GeographicSymbolSeries.MarkerTemplateProperty, value);
            }
        }

        #endregion

        #region MarkerBrush

        /// <summary>
        /// Identifies the <see cref="MarkerBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MarkerBrushProperty = DependencyProperty.Register("MarkerBrush", typeof(Brush), typeof(GeographicSymbolSeries), new PropertyMetadata(delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((GeographicSymbolSeries)sender).RaisePropertyChanged(MarkerBrushPropertyName, e.OldValue, e.NewValue);
        }));

        /// <summary>
        /// Gets or sets a brush that defines the gradient colors of the markers.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        public Brush MarkerBrush
        {
            get
            {
                // The registration gives only a change callback and no explicit default value; a
                // change calls SymbolView.OnMarkerBrushUpdated.
                return (Brush)this.GetValue(GeographicSymbolSeries.MarkerBrushProperty);
            }
            set
            {
                this.SetValue(GeographicSymbolSeries.MarkerBrushProperty, value);
            }
        }

        #endregion

        #region MarkerOutline

        /// <summary>
        /// Identifies the <see cref="MarkerOutline"/> property.
        /// </summary>
        public static readonly DependencyProperty MarkerOutlineProperty = DependencyProperty.Register("MarkerOutline", typeof(Brush), typeof(GeographicSymbolSeries), new PropertyMetadata(delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((GeographicSymbolSeries)sender).RaisePropertyChanged(MarkerOutlinePropertyName, e.OldValue, e.NewValue);
        }));

        /// <summary>
        /// Gets or sets a brush that defines the outline colors of the markers.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        public Brush MarkerOutline
        {
            get
            {
                // Registered like MarkerBrush, with a callback and no explicit default; a change
                // calls SymbolView.OnMarkerOutlineUpdated.
                return (Brush)this.GetValue(GeographicSymbolSeries.MarkerOutlineProperty);
            }
            set
            {
                this.SetValue(GeographicSymbolSeries.MarkerOutlineProperty, value);
            }
        }

        #endregion

        #region MaximumMarkers
        /// <summary>
        /// Identifies the <see cref="MaximumMarkers"/> dependency property.
        /// </summary>
        /// <seealso cref="MaximumMarkers"/>
        public static readonly DependencyProperty MaximumMarkersProperty = DependencyProperty.Register("MaximumMarkers", typeof(int), typeof(GeographicSymbolSeries), new PropertyMetadata((int)400, delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((GeographicSymbolSeries)sender).RaisePropertyChanged(MaximumMarkersPropertyName, e.OldValue, e.NewValue);
        }));

        /// <summary>
        /// Gets or sets the maximum number of markers displayed by the series.
        /// </summary>
        [WidgetDefaultNumber(400d)]
        [WFWidgetCategory("Behavior")]
        public int MaximumMarkers
        {
            get
            {
                // Defaults to 400, matching the WidgetDefaultNumber attribute; a change calls
                // SymbolView.OnMaximumMarkersUpdated.
                return (int)this.GetValue(GeographicSymbolSeries.MaximumMarkersProperty);
            }
            set
            {
                this.SetValue(GeographicSymbolSeries.MaximumMarkersProperty, value);
            }
        }

        #endregion

        #region MarkerThickness
        /// <summary>
        /// Identifies the <see cref="MarkerThickness"/> dependency property.
        /// </summary>
        /// <seealso cref="MarkerThickness"/>
        public static readonly DependencyProperty MarkerThicknessProperty = DependencyProperty.Register("MarkerThickness", typeof(double), typeof(GeographicSymbolSeries), new PropertyMetadata(DeviceUtils.ToPixelUnits(2), delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((GeographicSymbolSeries)sender).RaisePropertyChanged(MarkerThicknessPropertyName, e.OldValue, e.NewValue);
        }));

        /// <summary>
        /// Gets or sets the thickness of the marker outlines.
        /// </summary>
        [WFWidgetCategory("Appearance")]
        public double MarkerThickness
        {
            get
            {
                // The default is 2 passed through DeviceUtils.ToPixelUnits, evaluated once when
                // the static field is initialized, not on each read. A change calls
                // SymbolView.OnMarkerThicknessUpdated.
                return (double)this.GetValue(GeographicSymbolSeries.MarkerThicknessProperty);
            }
            set
            {
                this.SetValue(GeographicSymbolSeries.MarkerThicknessProperty, value);
            }
        }

        #endregion

        /// <summary>
        /// Returns the raw MarkerThickness with no further resolution. For example, setting 3
        /// yields 3, and leaving it unset yields the static default.
        /// </summary>
        protected internal override double GetResolvedMarkerThickness()
        {
            return this.MarkerThickness;
        }

        #region IsCustomScatterStyleAllowed
        /// <summary>
        /// Identifies the <see cref="IsCustomScatterStyleAllowed" /> dependency property.
        /// </summary>
        /// <seealso cref="IsCustomScatterStyleAllowed"/>
        public static readonly DependencyProperty IsCustomScatterStyleAllowedProperty = DependencyProperty.Register("IsCustomScatterStyleAllowed", typeof(bool), typeof(GeographicSymbolSeries), new PropertyMetadata(false, delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
            {
                ((GeographicSymbolSeries)sender).RaisePropertyChanged(IsCustomScatterStyleAllowedPropertyName, e.OldValue, e.NewValue);
            }));
        /// <summary>
        /// Allows or disallows style and marker outline properties to be modified from custom scatter style event
        /// </summary>
        [WidgetDefaultBoolean(false)]
        [WFWidgetCategory("Misc")]
        public bool IsCustomScatterStyleAllowed
        {
            get
            {
                // Defaults to false. Setting it true makes PropertyUpdatedOverride attach the
                // relay for AssigningScatterStyle to the hosted series; setting it false detaches
                // it.
                return (bool)this.GetValue(GeographicSymbolSeries.IsCustomScatterStyleAllowedProperty);
            }
            set
            {
                this.SetValue(GeographicSymbolSeries.IsCustomScatterStyleAllowedProperty, value);
            }
        }
        #endregion

        #region IsCustomScatterMarkerStyleAllowed

        /// <summary>
        /// Identifies the <see cref="IsCustomScatterMarkerStyleAllowed" /> dependency property.
        /// </summary>
        /// <seealso cref="IsCustomScatterMarkerStyleAllowed"/>
        public static readonly DependencyProperty IsCustomScatterMarkerStyleAllowedProperty = DependencyProperty.Register("IsCustomScatterMarkerStyleAllowed", typeof(bool), typeof(GeographicSymbolSeries), new PropertyMetadata(false, delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
            {
                ((GeographicSymbolSeries)sender).RaisePropertyChanged(IsCustomScatterMarkerStyleAllowedPropertyName, e.OldValue, e.NewValue);
            }));
        /// <summary>
        /// Allows or disallows styles from being applied to the element the current series is rendering
        /// </summary>
        [WidgetDefaultBoolean(false)]
        [WFWidgetCategory("Misc")]
        public bool IsCustomScatterMarkerStyleAllowed
        {
            get
            {
                // Defaults to false. Setting it true makes PropertyUpdatedOverride attach the
                // relay for AssigningScatterMarkerStyle; setting it false detaches it.
                return (bool)this.GetValue(GeographicSymbolSeries.IsCustomScatterMarkerStyleAllowedProperty);
            }
            set
            {
                this.SetValue(GeographicSymbolSeries.IsCustomScatterMarkerStyleAllowedProperty, value);
            }
        }

        #endregion

        /// <summary>
        /// Gets a value indicating whether the actual scatter style allowed property.
        /// </summary>
        protected bool ActualIsCustomScatterStyleAllowed
        {
            // Written only by PropertyUpdatedOverride, which copies IsCustomScatterStyleAllowed
            // after each change. The private setter keeps outside code from changing it, and it
            // reads false until the first change arrives.
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether the actual scatter marker style allowed property.
        /// </summary>
        protected bool ActualIsCustomScatterMarkerStyleAllowed
        {
            // Mirrors IsCustomScatterMarkerStyleAllowed the same way and is likewise false until
            // that property first changes.
            get;
            private set;
        }

        #region Events
        
        /// <summary>
        /// Occurs while the control is determining which style to display for an individual data point.
        /// </summary>
        [WidgetHighFrequencyEvent()]
        public event AssigningScatterStyleEventHandler AssigningScatterStyle;

        /// <summary>
        /// Occurs while the control is determining which display properties of a marker to display for an individual data point.
        /// </summary>
        [WidgetHighFrequencyEvent()]
        public event AssigningScatterMarkerStyleEventHandler AssigningScatterMarkerStyle;

        #endregion

        /// <summary>
        /// Reports highlighting support unconditionally, whatever the marker or data settings.
        /// </summary>
        protected override bool IsHighlightingSupported
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region ItemSearchMode
        /// <summary>
        /// Identifies the <see cref="ItemSearchMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemSearchModeProperty = DependencyProperty.Register("ItemSearchMode", typeof(ScatterItemSearchMode), typeof(GeographicSymbolSeries), new PropertyMetadata(ScatterItemSearchMode.Auto, delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // The sender is cast to this type, which subclass instances also pass. Only the name
            // and the two values are raised here; all reaction happens in PropertyUpdatedOverride.
            var s = (GeographicSymbolSeries)sender;
            s.RaisePropertyChanged(GeographicSymbolSeries.ItemSearchModePropertyName, e.OldValue, e.NewValue);
        }));

        /// <summary>
        /// Sets/Gets whether to specify an itemsource that is ordered or to determine if using ItemSearchThreshold: 
        /// Auto: determine if size of the itemsource is larger than the ItemSearchThreshold, Ordered: always assume the itemsource is ordered, Unordered: always assume the itemsource is unordered.
        /// </summary>
        [WidgetDefaultString("auto")]
        [WFWidgetCategory("Behavior")]
        public ScatterItemSearchMode ItemSearchMode
        {
            get
            {
                // Defaults to ScatterItemSearchMode.Auto; a change is copied onto the hosted
                // series as a ScatterBase and is not sent to the view.
                return (ScatterItemSearchMode)this.GetValue(GeographicSymbolSeries.ItemSearchModeProperty);
            }
            set
            {
                this.SetValue(GeographicSymbolSeries.ItemSearchModeProperty, value);
            }
        }
        #endregion ItemSearchMode

        #region ItemSearchThreshold
        /// <summary>
        /// Identifies the <see cref="ItemSearchThreshold"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemSearchThresholdProperty = DependencyProperty.Register("ItemSearchThreshold", typeof(int), typeof(GeographicSymbolSeries), new PropertyMetadata(10000, delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Same callback shape as ItemSearchMode: it raises the name with the old and new
            // values and does no other work.
            var s = (GeographicSymbolSeries)sender;
            s.RaisePropertyChanged(GeographicSymbolSeries.ItemSearchThresholdPropertyName, e.OldValue, e.NewValue);
        }));

        /// <summary>
        /// Sets/Gets the number of items in the Items data source that should be considered when taking a different method of searching, depending on whether the itemssource is ordered or not: 
        /// this is when ItemSearchMode = Auto.
        /// </summary>
        [WidgetDefaultNumber(10000)]
        [WFWidgetCategory("Behavior")]
        public int ItemSearchThreshold
        {
            get
            {
                // Defaults to 10000, matching the WidgetDefaultNumber attribute; a change is
                // copied onto the hosted series.
                return (int)this.GetValue(GeographicSymbolSeries.ItemSearchThresholdProperty);
            }
            set
            {
                this.SetValue(GeographicSymbolSeries.ItemSearchThresholdProperty, value);
            }
        }
        #endregion ItemSearchThreshold

        /// <summary>
        /// Receives property names, including ones not declared in this class, and acts on at most
        /// one case per name; unlisted names have no effect here. The view cases dereference
        /// SymbolView and need OnViewCreated to have run. The hosted series cases cast HostedSeries
        /// and throw InvalidCastException if it is not the expected type.
        /// </summary>
        protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
        {
            // Base handling runs first for every name, including those matched below.
            base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);

            switch (propertyName)
            {
                // Latitude and longitude path changes are handed to the view rather than to the
                // hosted series.
                case GeographicSymbolSeries.LatitudeMemberPathPropertyName:
                    this.SymbolView.OnLatitudeMemberPathUpdated();
                    break;
                case GeographicSymbolSeries.LongitudeMemberPathPropertyName:
                    this.SymbolView.OnLongitudeMemberPathUpdated();
                    break;
                case GeographicSymbolSeries.MarkerCollisionAvoidancePropertyName:
                    this.SymbolView.OnMarkerCollisionAvoidanceUpdated();
                    break;
                case GeographicSymbolSeries.MarkerTypePropertyName:
                    this.SymbolView.OnMarkerTypeUpdated();
                    break;
                case GeographicSymbolSeries.MarkerTemplatePropertyName:
                    this.SymbolView.OnMarkerTemplateUpdated();
                    break;
                case GeographicSymbolSeries.MarkerThicknessPropertyName:
                    this.SymbolView.OnMarkerThicknessUpdated();
                    break;
                case GeographicSymbolSeries.MaximumMarkersPropertyName:
                    this.SymbolView.OnMaximumMarkersUpdated();
                    break;
                // These three names have no constants here. The literal strings must match the
                // names raised for those properties exactly, or the view is not told about viewer
                // or axis changes.
                case "SeriesViewer":
                    this.SymbolView.OnSeriesViewerUpdated();
                    break;
                case "XAxis":
                    this.SymbolView.OnXAxisUpdated();
                    break;
                case "YAxis":
                    this.SymbolView.OnYAxisUpdated();
                    break;
                // The current property value is read, not newValue, and copied onto the hosted
                // series. The cast throws InvalidCastException if the hosted series is not a
                // MarkerSeries.
                case GeographicSymbolSeries.MarkerOutlineModePropertyName:
                    ((MarkerSeries)this.HostedSeries).MarkerOutlineMode = this.MarkerOutlineMode;
                    break;
                case GeographicSymbolSeries.MarkerFillModePropertyName:
                    ((MarkerSeries)this.HostedSeries).MarkerFillMode = this.MarkerFillMode;
                    break;
                case GeographicSymbolSeries.MarkerBrushPropertyName:
                    this.SymbolView.OnMarkerBrushUpdated();
                    break;
                case GeographicSymbolSeries.MarkerOutlinePropertyName:
                    this.SymbolView.OnMarkerOutlineUpdated();
                    break;
                // The flag is pushed to the hosted series and mirrored into
                // ActualIsCustomScatterStyleAllowed before the relay is attached or removed.
                case GeographicSymbolSeries.IsCustomScatterStyleAllowedPropertyName:
                    ((ScatterBase)this.HostedSeries).IsCustomScatterStyleAllowed = this.IsCustomScatterStyleAllowed;
                    this.ActualIsCustomScatterStyleAllowed = this.IsCustomScatterStyleAllowed;

                    // True attaches the relay that re-raises AssigningScatterStyle from this
                    // series. False detaches it, so nothing is relayed while the flag is off.
                    if (IsCustomScatterStyleAllowed)
                    {
                        ((ScatterBase)this.HostedSeries).AssigningScatterStyle += GeographicSymbolSeries_AssigningScatterStyle;
                    }
                    else
                    {
                        ((ScatterBase)this.HostedSeries).AssigningScatterStyle -= GeographicSymbolSeries_AssigningScatterStyle;
                    }
                    break;
                // Same sequence as the scatter style flag: push to the hosted series, mirror into
                // the Actual property, then attach or detach the marker style relay.
                case GeographicSymbolSeries.IsCustomScatterMarkerStyleAllowedPropertyName:
                    ((ScatterBase)this.HostedSeries).IsCustomScatterMarkerStyleAllowed = this.IsCustomScatterMarkerStyleAllowed;

                    this.ActualIsCustomScatterMarkerStyleAllowed = this.IsCustomScatterMarkerStyleAllowed;

                    if (IsCustomScatterMarkerStyleAllowed)
                    {
                        ((ScatterBase)this.HostedSeries).AssigningScatterMarkerStyle += GeographicSymbolSeries_AssigningScatterMarkerStyle;
                    }
                    else
                    {
                        ((ScatterBase)this.HostedSeries).AssigningScatterMarkerStyle -= GeographicSymbolSeries_AssigningScatterMarkerStyle;
                    }
                    break;
                // ItemSearchMode and ItemSearchThreshold go only to the hosted series; the view is
                // not notified.
                case GeographicSymbolSeries.ItemSearchModePropertyName:
                    ((ScatterBase)this.HostedSeries).ItemSearchMode = this.ItemSearchMode;
                    break;
                case GeographicSymbolSeries.ItemSearchThresholdPropertyName:
                    ((ScatterBase)this.HostedSeries).ItemSearchThreshold = this.ItemSearchThreshold;
                    break;
                // Copied to the hosted series as a MarkerSeries, like the outline and fill modes.
                case GeographicSymbolSeries.UseLightweightMarkersPropertyName:
                    ((MarkerSeries)this.HostedSeries).UseLightweightMarkers = this.UseLightweightMarkers;
                    break;
            }
        }

        /// <summary>
        /// Re-raises the hosted series' event with this series as the sender, so subscribers see
        /// the map series. The args object is passed on as is, so handlers edit the same instance
        /// the hosted series raised.
        /// </summary>
        void GeographicSymbolSeries_AssigningScatterStyle(object sender, AssigningScatterStyleEventArgs args)
        {
            // With no subscribers nothing is raised, even while the relay is attached.
            if (this.AssigningScatterStyle != null)
            {
                this.AssigningScatterStyle(this, args);
            }
        }

        void GeographicSymbolSeries_AssigningScatterMarkerStyle(object sender, AssigningScatterMarkerStyleEventArgs args)
        {
            // Same relay for marker styles: this series is the sender, the args are passed
            // through, and nothing happens without subscribers.
            if (this.AssigningScatterMarkerStyle != null)
            {
                this.AssigningScatterMarkerStyle(this, args);
            }
        }

        /// <summary>
        /// Starts from the base tooltip info and then adds values from the item using the two
        /// member paths, longitude first and then latitude.
        /// </summary>
        internal override Win.DataVisualization.DefaultTooltipInfo GetDefaultTooltipInfo(DataContext context)
        {
            Win.DataVisualization.DefaultTooltipInfo info = base.GetDefaultTooltipInfo(context);
            object item = context.Item;

            // With no item, the base info is returned unchanged.
            if (item != null)
            {
                info.InterrogateAndAdd(this.LongitudeMemberPath, item, null);
                info.InterrogateAndAdd(this.LatitudeMemberPath, item, null);
            }

            return info;
        }

        #region UseLightweightMarkers
        /// <summary>
        /// Identifies the <see cref="UseLightweightMarkers"/> dependency property.
        /// </summary>
        /// <seealso cref="UseLightweightMarkers"/>
        public static readonly DependencyProperty UseLightweightMarkersProperty = DependencyProperty.Register("UseLightweightMarkers", typeof(bool), typeof(GeographicSymbolSeries), new PropertyMetadata(false, delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((GeographicSymbolSeries)sender).RaisePropertyChanged(UseLightweightMarkersPropertyName, e.OldValue, e.NewValue);
        }));

        /// <summary>
        /// Gets or sets a value indicating whether to use lightweight rendering mode.
        /// </summary>
        [SuppressWidgetMember]
        public bool UseLightweightMarkers
        {
            get
            {
                // Defaults to false; when it changes, the value is copied onto the hosted series,
                // cast to MarkerSeries.
                return (bool)this.GetValue(GeographicSymbolSeries.UseLightweightMarkersProperty);
            }
            set
            {
                this.SetValue(GeographicSymbolSeries.UseLightweightMarkersProperty, value);
            }
        }
        #endregion
    }
}
