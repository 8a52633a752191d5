/*
 * Exposes shape settings on a geographic map series and passes them on to a hosted chart series
 * and to a shape view. Each public setting is stored in a dependency property whose change
 * callback calls RaisePropertyChanged with the property's name, and PropertyUpdatedOverride
 * switches on that name. Some names go to a method on ShapeBaseView, and others are copied onto
 * HostedSeries cast to ShapeSeriesBase. When a custom style flag is on, the hosted series' style
 * events are raised again as this object's own events. CreateView builds the view and
 * OnViewCreated caches it, which must happen before any update that calls into the view.
 */
using Infragistics.Controls.Charts;

namespace Infragistics.Controls.Maps
{
    [Infragistics.Portable.Runtime.TSWidgetIncludeDependsAttribute("Infragistics.Controls.Charts.ScatterPolygonSeries")]
    internal  abstract class GeographicShapeSeriesBase : GeographicShapeSeriesBaseBase
    {
        
        
        /// <summary>
        /// These names serve as case labels in PropertyUpdatedOverride, so each must equal the
        /// string passed to its DependencyProperty.Register call and to RaisePropertyChanged, or
        /// its case never matches.
        /// </summary>
        internal const  string ShapeMemberPathPropertyName = "ShapeMemberPath";
        protected internal const  string IsCustomShapeStyleAllowedPropertyName = "IsCustomShapeStyleAllowed";
        protected internal const  string IsCustomShapeMarkerStyleAllowedPropertyName = "IsCustomShapeMarkerStyleAllowed";
        internal const  string ItemSearchModePropertyName = "ItemSearchMode";
        internal const  string ItemSearchThresholdPropertyName = "ItemSearchThreshold";
        internal const  string ItemSearchPointsThresholdPropertyName = "ItemSearchPointsThreshold";
        /// <summary>
        /// Private, unlike the other name constants, and used only as the ShapeFilterResolution
        /// case label.
        /// </summary>
        private const  string ShapeFilterResolutionPropertyName = "ShapeFilterResolution";
        /// <summary>
        /// The view made here is handed to OnViewCreated, which keeps it in ShapeBaseView.
        /// </summary>
        protected override Infragistics.Controls.Charts.SeriesView CreateView()
        {
            return new GeographicShapeSeriesBaseView(this);
        }
        /// <summary>
        /// Null until OnViewCreated runs; PropertyUpdatedOverride calls into it for viewer, brush,
        /// outline, thickness, path and filter changes.
        /// </summary>
        [Infragistics.Portable.Runtime.TSSuppressSynthesizedInitializerAttribute]
        internal GeographicShapeSeriesBaseView ShapeBaseView
        { get; set; }
        /// <summary>
        /// The base handling runs first, then the view is stored with its concrete type so later
        /// updates can call its shape-specific methods.
        /// </summary>
        protected internal override void OnViewCreated(Infragistics.Controls.Charts.SeriesView view)
        {
            base.OnViewCreated(view);
            // The cast goes through object and throws InvalidCastException if a derived class's
            // CreateView returns a view of another type.
            ShapeBaseView = (GeographicShapeSeriesBaseView) (object) view;
        }
        [Infragistics.Portable.Runtime.WFWidgetCategoryAttribute(
            "Data")]
        public string ShapeMemberPath
        {
            get
            {
                // Returns the registered default "points" while no value has been set.
                return (string)(object)this.GetValue(ShapeMemberPathProperty);
            }
            set
            {
                // SetValue runs the registration's callback, which raises a change named
                // ShapeMemberPath that leads to the view's ShapeMemberPathUpdated.
                this.SetValue(ShapeMemberPathProperty, (object)value);
            }
        }
        /// <summary>
        /// Fixed answers telling the base series that this series supports highlighting and is made
        /// of individual elements.
        /// </summary>
        protected override bool IsHighlightingSupported
        {
            get
            {
                return true;
            }
        }
        protected internal override bool HasIndividualElements
        {
            get
            {
                return true;
            }
        }
        ///<summary>
        /// Gets or sets a value that determines whether custom styles may be assigned to the shapes of the series
        ///</summary>
        [Infragistics.Portable.Runtime.WidgetDefaultBooleanAttribute(
            false)]
        [Infragistics.Portable.Runtime.WFWidgetCategoryAttribute(
            "Misc")]
        public bool IsCustomShapeStyleAllowed
        {
            get
            {
                // Reads the stored flag; the protected Actual copy is changed only when
                // PropertyUpdatedOverride handles this name.
                return (bool)(object)this.GetValue(IsCustomShapeStyleAllowedProperty);
            }
            set
            {
                // A change here copies the flag to the hosted series and attaches or detaches the
                // AssigningShapeStyle relay.
                this.SetValue(IsCustomShapeStyleAllowedProperty, (object)value);
            }
        }
        ///<summary>
        /// Gets or sets a value that determines whether custom styles may be assigned to the shape markers of the series
        ///</summary>
        [Infragistics.Portable.Runtime.WidgetDefaultBooleanAttribute(
            false)]
        [Infragistics.Portable.Runtime.WFWidgetCategoryAttribute(
            "Misc")]
        public bool IsCustomShapeMarkerStyleAllowed
        {
            get
            {
                return (bool)(object)this.GetValue(IsCustomShapeMarkerStyleAllowedProperty);
            }
            set
            {
                // A change here copies the flag to the hosted series and attaches or detaches the
                // AssigningShapeMarkerStyle relay.
                this.SetValue(IsCustomShapeMarkerStyleAllowedProperty, (object)value);
            }
        }
        
        #region ActaulIsCustomShapeStyleAllowed
        
        
        
        
        /// <summary>
        /// Gets the actual value that determines whether custom styles may be assigned to the shapes of the series
        /// </summary>
        protected bool ActualIsCustomShapeStyleAllowed { get; private set; }
        /// <summary>
        /// Gets the actual value that determines whether custom styles may be assigned to the shape markers of the series
        /// </summary>
        protected bool ActualIsCustomShapeMarkerStyleAllowed { get; private set; }
        #endregion //ActaulIsCustomShapeStyleAllowed
        
        #region ItemSearchMode
        ///<summary>
        /// Determines the ItemSearchMode for the underlying ShapeSeries
        ///</summary>
        [Infragistics.Portable.Runtime.WidgetDefaultStringAttribute(
            "auto")]
        [Infragistics.Portable.Runtime.WFWidgetCategoryAttribute(
            "Behavior")]
        public Infragistics.Controls.Charts.ShapeItemSearchMode ItemSearchMode
        {
            get
            {
                // The stored value is boxed, so it is unboxed through object to the enum; the
                // registered default is Auto.
                return (Infragistics.Controls.Charts.ShapeItemSearchMode)(object)this.GetValue(ItemSearchModeProperty);
            }
            set
            {
                this.SetValue(ItemSearchModeProperty, (object)value);
            }
        }
        #endregion
        
        #region ItemSearchThreshold
        ///<summary>
        /// Determines the ItemSearchThreshold for the underlying ShapeSeries
        ///</summary>
        [Infragistics.Portable.Runtime.WidgetDefaultNumberAttribute(
            10000.0)]
        [Infragistics.Portable.Runtime.WFWidgetCategoryAttribute(
            "Behavior")]
        public int ItemSearchThreshold
        {
            get
            {
                // Registered default is 10000; the value is copied to the hosted series only when
                // it changes.
                return (int)(object)this.GetValue(ItemSearchThresholdProperty);
            }
            set
            {
                this.SetValue(ItemSearchThresholdProperty, (object)value);
            }
        }
        #endregion
        
        #region ItemSearchPointsThreshold
        ///<summary>
        /// Determines the ItemSearchPointsThreshold for the underlying ShapeSeries
        ///</summary>
        [Infragistics.Portable.Runtime.WidgetDefaultNumberAttribute(
            10000.0)]
        [Infragistics.Portable.Runtime.WFWidgetCategoryAttribute(
            "Behavior")]
        public int ItemSearchPointsThreshold
        {
            get
            {
                // Registered default is 10000; like ItemSearchThreshold, it reaches the hosted
                // series only through PropertyUpdatedOverride.
                return (int)(object)this.GetValue(ItemSearchPointsThresholdProperty);
            }
            set
            {
                this.SetValue(ItemSearchPointsThresholdProperty, (object)value);
            }
        }
        #endregion
        ///<summary>
        /// Raised when a style is being assigned to a shape of the series.
        ///</summary>
        [Infragistics.Portable.Runtime.WidgetHighFrequencyEventAttribute]
        public event Infragistics.Controls.Charts.AssigningShapeStyleEventHandler AssigningShapeStyle;
        
        #region AssigningShapeMarkerStyle
        
        
        /// <summary>
        /// Raised when a style is being assigned to a shape marker of the series.
        /// </summary>
        [Infragistics.Portable.Runtime.WidgetHighFrequencyEventAttribute]
        public event Infragistics.Controls.Charts.AssigningShapeMarkerStyleEventHandler AssigningShapeMarkerStyle;
        #endregion //AssigningShapeMarkerStyle
        
        #region deal with property updates
        

        /// <summary>
        /// A delegate method that derived classes may use to process property changes.
        /// This is more performant than listening to the basic PropertyUpdate event as the base
        /// does not get involved.
        /// </summary>
        protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
        {
            // The base gets the change first, so its own handling of shared names such as
            // SeriesViewer has run before the view or the hosted series reacts.
            base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);
            // Base property names appear as literals and this class's names as constants; any name
            // with no case is left to the base call above.
            switch (propertyName)
            {
                case "SeriesViewer":
                    // The view is told about a new series viewer; this dereferences ShapeBaseView,
                    // so it needs OnViewCreated to have run.
                    ShapeBaseView.OnSeriesViewerUpdated();
                    break;
                // Brush, outline, path, thickness and filter resolution changes each go to their
                // own view method, with no value passed, so the view has to read the current value
                // back from the series.
                case "ActualBrush":
                    this.ShapeBaseView.ActualBrushUpdated();
                    break;
                case "ActualOutline":
                    this.ShapeBaseView.ActualOutlineUpdated();
                    break;
                case ShapeMemberPathPropertyName:
                    this.ShapeBaseView.ShapeMemberPathUpdated();
                    break;
                case "Thickness":
                    this.ShapeBaseView.ThicknessUpdated();
                    break;
                case ShapeFilterResolutionPropertyName:
                    this.ShapeBaseView.ShapeFilterResolutionUpdated();
                    break;
                // Three steps keep the hosted series, the Actual flag and the event relay in step
                // with the public flag.
                case IsCustomShapeStyleAllowedPropertyName:
                    ((Infragistics.Controls.Charts.ShapeSeriesBase)(object)this.HostedSeries).IsCustomShapeStyleAllowed = this.IsCustomShapeStyleAllowed;
                    // This is the only place the Actual flag is set, so it keeps its initial false
                    // until the public flag first changes.
                    this.ActualIsCustomShapeStyleAllowed = this.IsCustomShapeStyleAllowed;
                    // Removal works because C# delegates compare equal by target and method, so a
                    // new delegate for the same handler removes the one added earlier; removing
                    // one that was never added does nothing.
                    if (this.IsCustomShapeStyleAllowed)
                    {
                        ((Infragistics.Controls.Charts.ShapeSeriesBase)(object)this.HostedSeries).AssigningShapeStyle += 
                            new Infragistics.Controls.Charts.AssigningShapeStyleEventHandler(this.GeographicShapeSeriesBase_AssigningShapeStyle);
                    }
                    else
                    {
                        ((Infragistics.Controls.Charts.ShapeSeriesBase)(object)this.HostedSeries).AssigningShapeStyle -= 
                            new Infragistics.Controls.Charts.AssigningShapeStyleEventHandler(this.GeographicShapeSeriesBase_AssigningShapeStyle);
                    }

                    break;
                // Same steps as the shape style case, applied to the marker style flag and the
                // AssigningShapeMarkerStyle event.
                case IsCustomShapeMarkerStyleAllowedPropertyName:
                    ((Infragistics.Controls.Charts.ShapeSeriesBase)(object)this.HostedSeries).IsCustomShapeMarkerStyleAllowed = this.IsCustomShapeMarkerStyleAllowed;
                    this.ActualIsCustomShapeMarkerStyleAllowed = this.IsCustomShapeMarkerStyleAllowed;
                    if (this.IsCustomShapeMarkerStyleAllowed)
                    {
                        ((Infragistics.Controls.Charts.ShapeSeriesBase)(object)this.HostedSeries).AssigningShapeMarkerStyle += 
                            new Infragistics.Controls.Charts.AssigningShapeMarkerStyleEventHandler(this.GeographicShapeSeriesBase_AssigningShapeMarkerStyle);
                    }
                    else
                    {
                        ((Infragistics.Controls.Charts.ShapeSeriesBase)(object)this.HostedSeries).AssigningShapeMarkerStyle -= 
                            new Infragistics.Controls.Charts.AssigningShapeMarkerStyleEventHandler(this.GeographicShapeSeriesBase_AssigningShapeMarkerStyle);
                    }
                    break;
                // The search settings are copied straight across; the hosted series uses them and
                // this class keeps no copy of its own.
                case ItemSearchModePropertyName:
                    ((Infragistics.Controls.Charts.ShapeSeriesBase)(object)this.HostedSeries).ItemSearchMode = this.ItemSearchMode;
                    break;
                case ItemSearchPointsThresholdPropertyName:
                    ((Infragistics.Controls.Charts.ShapeSeriesBase)(object)this.HostedSeries).ItemSearchPointsThreshold = this.ItemSearchPointsThreshold;
                    break;
                case ItemSearchThresholdPropertyName:
                    ((Infragistics.Controls.Charts.ShapeSeriesBase)(object)this.HostedSeries).ItemSearchThreshold = this.ItemSearchThreshold;
                    break;
                // Other names need nothing beyond the base handling already done.
                default:
                    break;
                }
        }

        /// <summary>
        /// Relays the hosted series' event with this object as sender; listeners get the same args
        /// instance, so changes they make to it are made to the object the hosted series raised.
        /// </summary>
        private void GeographicShapeSeriesBase_AssigningShapeStyle(object sender, AssigningShapeStyleEventArgs args)
        {
            // With no subscribers nothing is raised, even while the relay itself is attached.
            if (this.AssigningShapeStyle != null)
            {
                this.AssigningShapeStyle(this, args);
            }
        }
        /// <summary>
        /// Same relay for marker styles: sender becomes this object and the args object is passed
        /// on unchanged.
        /// </summary>
        private void GeographicShapeSeriesBase_AssigningShapeMarkerStyle(object sender, AssigningShapeMarkerStyleEventArgs args)
        {
            if (this.AssigningShapeMarkerStyle != null)
            {
                this.AssigningShapeMarkerStyle(this, args);
            }
        }
        #endregion //deal with property updates

        #region ShapeFilterResolution
        /// <summary>
        /// This property specifies the minimum size (in pixels) that each individual shape will 
        /// be filtered at. For example, at 0.5, the filter will ensure that each shape will be 
        /// at least 0.5 pixel wide. Use this property you need to optimize performance.
        /// </summary>
        [Infragistics.Portable.Runtime.WidgetDefaultNumberAttribute(
            0.0)]
        [Infragistics.Portable.Runtime.WFWidgetCategoryAttribute(
            "Behavior")]
        public double ShapeFilterResolution
        {
            get
            {
                // Unboxed from the stored object; the registered default of 2.0 applies while no
                // value has been set.
                return (double)(object)this.GetValue(ShapeFilterResolutionProperty);
            }
            set
            {
                // Changing this reaches the view through ShapeFilterResolutionUpdated in
                // PropertyUpdatedOverride.
                this.SetValue(ShapeFilterResolutionProperty, (object)value);
            }
        }
        #endregion  // ShapeFilterResolution
        /// <summary>
        /// Asks the base series to defer mouse enter and leave handling for this series.
        /// </summary>
        protected override bool UseDeferredMouseEnterAndLeave
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Protected because the class is abstract; the dependency properties are registered
        /// statically, so their defaults apply to every instance without setup here.
        /// </summary>
        protected GeographicShapeSeriesBase() : 
                base()
        {
        }
        
        #region ShapeMemberPath
        
        /// <summary>
        /// Dependency property registration for <see cref="ShapeMemberPath" />
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty ShapeMemberPathProperty = Infragistics.Portable.Components.DependencyProperty.Register("ShapeMemberPath", typeof(string), typeof(GeographicShapeSeriesBase), new Infragistics.Portable.Components.PropertyMetadata(
            (object)"points", 
            (sender, e) => ((GeographicShapeSeriesBase)sender).RaisePropertyChanged("ShapeMemberPath", e.OldValue, e.NewValue)));
        
        #endregion
        #region IsCustomShapeStyleAllowed
        
        /// <summary>
        /// Dependency property registration for <see cref="IsCustomShapeStyleAllowed" />
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty IsCustomShapeStyleAllowedProperty = Infragistics.Portable.Components.DependencyProperty.Register("IsCustomShapeStyleAllowed", typeof(bool), typeof(GeographicShapeSeriesBase), new Infragistics.Portable.Components.PropertyMetadata(
            (object)false, 
            (sender, e) => ((GeographicShapeSeriesBase)sender).RaisePropertyChanged("IsCustomShapeStyleAllowed", e.OldValue, e.NewValue)));
        
        #endregion
        #region IsCustomShapeMarkerStyleAllowed
        
        /// <summary>
        /// Dependency property registration for <see cref="IsCustomShapeMarkerStyleAllowed" />
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty IsCustomShapeMarkerStyleAllowedProperty = Infragistics.Portable.Components.DependencyProperty.Register("IsCustomShapeMarkerStyleAllowed", typeof(bool), typeof(GeographicShapeSeriesBase), new Infragistics.Portable.Components.PropertyMetadata(
            (object)false, 
            (sender, e) => ((GeographicShapeSeriesBase)sender).RaisePropertyChanged("IsCustomShapeMarkerStyleAllowed", e.OldValue, e.NewValue)));
        
        #endregion
        #region ItemSearchMode
        
        /// <summary>
        /// Dependency property registration for <see cref="ItemSearchMode" />
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty ItemSearchModeProperty = Infragistics.Portable.Components.DependencyProperty.Register("ItemSearchMode", typeof(Infragistics.Controls.Charts.ShapeItemSearchMode), typeof(GeographicShapeSeriesBase), new Infragistics.Portable.Components.PropertyMetadata(
            Infragistics.Controls.Charts.ShapeItemSearchMode.Auto, 
            (sender, e) => ((GeographicShapeSeriesBase)sender).RaisePropertyChanged("ItemSearchMode", e.OldValue, e.NewValue)));
        
        #endregion
        #region ItemSearchThreshold
        
        /// <summary>
        /// Dependency property registration for <see cref="ItemSearchThreshold" />
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty ItemSearchThresholdProperty = Infragistics.Portable.Components.DependencyProperty.Register("ItemSearchThreshold", typeof(int), typeof(GeographicShapeSeriesBase), new Infragistics.Portable.Components.PropertyMetadata(
            10000, 
            (sender, e) => ((GeographicShapeSeriesBase)sender).RaisePropertyChanged("ItemSearchThreshold", e.OldValue, e.NewValue)));
        
        #endregion
        #region ItemSearchPointsThreshold
        
        /// <summary>
        /// Dependency property registration for <see cref="ItemSearchPointsThreshold" />
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty ItemSearchPointsThresholdProperty = Infragistics.Portable.Components.DependencyProperty.Register("ItemSearchPointsThreshold", typeof(int), typeof(GeographicShapeSeriesBase), new Infragistics.Portable.Components.PropertyMetadata(
            10000, 
            (sender, e) => ((GeographicShapeSeriesBase)sender).RaisePropertyChanged("ItemSearchPointsThreshold", e.OldValue, e.NewValue)));
        
        #endregion
        #region ShapeFilterResolution
        
        /// <summary>
        /// Dependency property registration for <see cref="ShapeFilterResolution" />
        /// </summary>
        public static readonly Infragistics.Portable.Components.DependencyProperty ShapeFilterResolutionProperty = Infragistics.Portable.Components.DependencyProperty.Register("ShapeFilterResolution", typeof(double), typeof(GeographicShapeSeriesBase), new Infragistics.Portable.Components.PropertyMetadata(
            2.0, 
            (sender, e) => ((GeographicShapeSeriesBase)sender).RaisePropertyChanged("ShapeFilterResolution", e.OldValue, e.NewValue)));
        
        #endregion
    }
}
