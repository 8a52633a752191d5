namespace Infragistics.Controls.Maps
{
    using Infragistics.Controls.Charts;
    using Infragistics.Portable.Components;
    using Infragistics.Portable.Components.UI;
    using Infragistics.Portable.Runtime;
    using System.Collections.Generic;


    /// <summary>
    /// A class used in Geographic Series.
    /// </summary>
    [Infragistics.Portable.Runtime.TSImportModule("igniteui-core/PlatformConstants", "PlatformConstants")]
    [Infragistics.Portable.Runtime.TSImportModule("igniteui-core/type", "TypeRegistrar")]
    abstract class GeographicMapSeriesHost :Series
	{
        #region Members

        /// <summary>
        /// This is the series created by CreateSeries. The host forwards most calls and property
        /// changes to it.
        /// </summary>
        Series _hostedSeries;

        private const string VisibleFromScalePropertyName = "VisibleFromScale";
        #endregion // Members

        /// <summary>
        /// Creates the series used for visualization of spatial data.
        /// </summary>
        protected abstract Series CreateSeries();

        #region Constructor
        /// <summary>
        /// CreateSeries runs from this base constructor, before any derived constructor body. The
        /// HostedSeries setter goes on to use HostView, so the view must already have been created
        /// and tracked by this point.
        /// </summary>
        public GeographicMapSeriesHost()
        {
            this.HostedSeries = CreateSeries();
        }
        #endregion // Constructor


        #region Methods

        #region IsGeographic


        /// <summary>
        /// Gets if the series is geographic.
        /// </summary>
        public override bool IsGeographic
        {
            get
            {
                return true;
            }
        }
        #endregion //IsGeographic


        #region GetItemValue
        public override object GetItemValue(object item, string memberPathName)
        {
            string resolvedMemberPath = this.ResolveMemberPath(memberPathName);
            // Geographic member path names are mapped onto the scatter names used by the hosted
            // series. For example, "LatitudeMemberPath" becomes "YMemberPath". Any other name
            // passes through unchanged.
            if (resolvedMemberPath == "LatitudeMemberPath")
                resolvedMemberPath = "YMemberPath";
            if (resolvedMemberPath == "LongitudeMemberPath")
                resolvedMemberPath = "XMemberPath";
            return this.HostedSeries.GetItemValue(item, resolvedMemberPath);
        }

        #endregion // GetItemValue

        #region GetVisiblePointsOfInterest
        /// <summary>
        /// This method is called to retrieve all visible data points.
        /// </summary>
        /// <param name="points">A set of points found when invoked.</param>
        /// <param name="useValueAsLabel">Whether to use value as label.</param>
        /// <param name="labelPrecision">Label Precision</param>
        public override bool GetVisiblePointsOfInterest(List<SeriesPointOfInterest> points, bool useValueAsLabel, int labelPrecision)
        {
            return this.HostedSeries.GetVisiblePointsOfInterest(points, useValueAsLabel, labelPrecision);
        }

        #endregion // GetVisiblePointsOfInterest

        #region GetAxes
        /// <summary>
        /// This method is called to retrieve the series axes
        /// </summary>
        public override Axis[] GetAxes()
        {
            return this.HostedSeries.GetAxes();
        }

        #endregion // GetAxes

        #endregion // Methods

        #region Properties

        #region HostedSeries
        protected override internal Series ResolveHostedSeries()
        {
            return this.HostedSeries;
        }

        /// <summary>
        /// Gets the winform series used for visualization of spatial data.
        /// </summary>
        protected internal Series HostedSeries 
        { 
            get
            {
                return _hostedSeries;
            }

            private set
            {
                // Assigning the same reference is ignored, so OnHostedSeriesUpdated runs only on
                // an actual change.
                if (this.HostedSeries != value)
                {
                    _hostedSeries = value;
                    this.OnHostedSeriesUpdated();
                }
            }
        }

        /// <summary>
        /// Runs after every change of HostedSeries. HostView must be non-null here.
        /// </summary>
        protected virtual void OnHostedSeriesUpdated()
        {
            this.DisableCursorEventsForSeries(this.HostedSeries);
            this.HostView.OnHostedSeriesUpdated();
        }
        #endregion // HostedSeries

        #endregion // Properties

        #region GetItem
        public override object GetItem(Portable.Point world)
        {
            return this.GetSeriesItem(this.HostedSeries, world);
        }
        #endregion //GetItem

        #region CreateView


        protected override SeriesView CreateView()
        {
            return new HostSeriesView(this);
        }

        #endregion // CacheView

        #region OnViewCreated
        /// <summary>
        /// Tracks the view object.
        /// </summary>
        protected internal override void OnViewCreated(SeriesView view)
        {
            base.OnViewCreated(view);

            // If the view is not a HostSeriesView, HostView stays null, and every later call made
            // through HostView would then fail.
            this.HostView = view as HostSeriesView;
        }
        #endregion //OnViewCreated


        #region HostView
        [TSSuppressSynthesizedInitializer]
        internal HostSeriesView HostView { get; set; }
        #endregion // HostView

		#region VisibleFromScale

		/// <summary>
		/// Identifies the <see cref="VisibleFromScale"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty VisibleFromScaleProperty =
			DependencyProperty.Register("VisibleFromScale",
										typeof(double),
										typeof(GeographicMapSeriesHost),
										new PropertyMetadata(1d,
											delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
											{
                                                ((GeographicMapSeriesHost)sender).RaisePropertyChanged("VisibleFromScale", e.OldValue, e.NewValue);
											}));

        /// <summary>
        /// Gets or sets the scale from which point on the series should be visible on the XamMap, 
        /// e.g., if set to 4, the series will be displayed when the geographic map is zoomed in around four times.
        /// </summary>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(1.0)]
        public double VisibleFromScale
        { 
            get
            { 
                return (double) this.GetValue(VisibleFromScaleProperty); 
            } 
            set 
            { 
                this.SetValue(VisibleFromScaleProperty, value); 
            } 
        }

        #endregion //VisibleFromScale

        #region PropertyUpdatedOverride
        /// <summary>
        /// Inspects the property name and executes the desired action based on the property. This method is invoked internally and is not required to be called at developer discretion as there is no public access to this method at this time.
        /// </summary>
        protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
        {
            base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);

            switch(propertyName)
            {
                case "SeriesViewer":
                    // The viewer is set on the hosted series first. It is then detached from the
                    // old viewer before being attached to the new one, and only after that does it
                    // receive the viewport.
                    this.HostedSeries.SeriesViewer = this.SeriesViewer;

                        if (oldValue != null)
                        {
                            ((Infragistics.Controls.SeriesViewer)oldValue).RemoveSeries(this.HostedSeries);
                        }
                        if (newValue != null)
                        {
                            this.SeriesViewer.AttachSeries(this.HostedSeries);
                        }

						this.HostedSeries.ProvideViewport(this.Viewport);

                    // The index is pushed down and UniqueIndex is read back, so the host and the
                    // hosted series share one unique index.
                    HostedSeries.Index = Index;
                            this.ForceIndexUpdate(this.HostedSeries);
                            this.UniqueIndex = HostedSeries.UniqueIndex;

                    // The window-rect handler moves from the old viewer to the new one, so only
                    // the current viewer drives visibility.
                    var viewerOld = oldValue as SeriesViewer;

                    if (viewerOld != null)
                    {
                        viewerOld.ActualWindowRectChanged -= this.SeriesViewer_ActualWindowRectChanged;
                    }

                    if (this.SeriesViewer != null)
                    {
                        this.SeriesViewer.ActualWindowRectChanged += this.SeriesViewer_ActualWindowRectChanged;
                    }

                    // Re-evaluated because the new viewer's window rect may differ from the old
                    // one's.
                    this.ApplyVisibleFromScale();

                    break;

                case "SyncLink":
                    this.HostedSeries.SyncLink = this.SyncLink;
                    break;


                case VisibleFromScalePropertyName:
                    this.ApplyVisibleFromScale();
                    break;

                // Later Index changes forward only Index. UniqueIndex is refreshed only when the
                // viewer changes.
                case "Index":
                    HostedSeries.Index = Index;
                    break;
                case "ItemsSource":
                    this.HostView.OnItemsSourceUpdated();
                    break;
                case "Resolution":
                    this.HostView.OnResolutionUpdated();
                    break;
                case "TransitionDuration":
                    this.HostView.OnTransitionDurationUpdated();
                    break;
                case "Opacity":
                    this.HostView.OnOpacityUpdated();
                    break;
                // ApplyVisibleFromScale also sets HostedSeries.Visibility, so whichever of the two
                // runs last decides the result.
                case "Visibility":
                    this.HostedSeries.Visibility = this.Visibility;
                    break;

                case "MouseOverEnabled":
                    this.HostedSeries.MouseOverEnabled = this.MouseOverEnabled;
                    break;

                case "ExpectFunctions":
                    this.HostedSeries.ExpectFunctions = this.ExpectFunctions;
                    break;
            }
        }

		/// <summary>
		/// A NaN scale leaves visibility untouched. Otherwise the series is collapsed when the
		/// viewer's window width exceeds the scale. For example, a scale of 0.25 collapses it at
		/// width 0.5 and shows it at width 0.25 or less.
		/// </summary>
		void ApplyVisibleFromScale()
		{
            if (this.SeriesViewer == null || this.HostedSeries == null)
            {
                return;
            }

			if (!double.IsNaN(this.VisibleFromScale))
			{
				if (this.SeriesViewer.ActualWindowRect.Width > this.VisibleFromScale)
				{
					this.HostedSeries.Visibility = Visibility.Collapsed;
				}
				else
				{
					this.HostedSeries.Visibility = Visibility.Visible;
				}
			}
		}

        /// <summary>
        /// Runs on every window-rect change of the attached viewer.
        /// </summary>
        void SeriesViewer_ActualWindowRectChanged(object sender, Portable.RectChangedEventArgs e)
		{
			this.ApplyVisibleFromScale();
		}
        #endregion // PropertyUpdatedOverride

        #region RenderSeries
        /// <summary>
        /// Resets view state and asks view to redraw.
        /// </summary>
        /// <param name="animate"></param>
        public override void RenderSeries(bool animate)
        {
            // The host renders first, then the hosted series. A null hosted series is skipped
            // here.
            base.RenderSeries(animate);

            if (this.HostedSeries != null)
            {
                this.HostedSeries.RenderSeries(animate);
            }
        }
        #endregion // RenderSeries

        #region RenderAlternateView
        /// <summary>
        /// Called when a second rendering surface is present.
        /// </summary>
        public override void RenderAlternateView(Portable.Rect viewportRect, Portable.Rect windowRect, RenderSurface surface, string viewIdentifier, double effectiveScalingRatio)
        {
            // The base method is not called, so only the hosted series draws onto the alternate
            // surface.
            if (this.HostedSeries != null)
            {

                HostedSeries.RenderAlternateView(viewportRect, windowRect, surface, viewIdentifier, effectiveScalingRatio);
            }
        }
        #endregion //RenderAlternateView

        #region GetHitDataContext
        /// <summary>
        /// Returns information about the value displayed at a specific point within a series.
        /// </summary>
        /// <param name="position">The mouse or screen position</param>
        /// <param name="isFinger">Whether the pointer is a mouse or a finger.</param>
        public override DataContext GetHitDataContext(Portable.Point position, bool isFinger)
        {
            // No null check is made here, unlike in RenderSeries, so HostedSeries must be set.
            return this.HostedSeries.GetHitDataContext(position, isFinger);
        }
        #endregion // GetHitDataContext

        #region StyleUpdated
        public override void StyleUpdated()
        {
            base.StyleUpdated();
            this.HostedSeries.StyleUpdated();
        }
        #endregion // StyleUpdated

        #region CoercionMethods
        /// <summary>
        /// Gets or sets a function for coercing the display value of a series.
        /// </summary>
        public override object CoercionMethods
        {
            get
            {
                return _coercionMethods;
            }
            // The value is kept on the host so that the getter returns what was set, and it is
            // also forwarded to the hosted series.
            set
            {
                _coercionMethods = value;
                this.HostedSeries.CoercionMethods = value;
            }
        }
        #endregion //CoercionMethods

        #region ExportVisualDataOverride
        protected override void ExportVisualDataOverride(object svd)
        {
            base.ExportVisualDataOverride(svd);

            // The base visual data is exported first, then the hosted series' data is copied into
            // the same object.
            if(this.HostedSeries != null)
            {
                var visualData = this.HostedSeries.ExportVisualData();
                this.CopyVisualData(svd, visualData);
            }
        }
		#endregion // ExportVisualDataOverride
    }
}
