namespace Infragistics.Controls.Maps
{
    using Infragistics.Portable.Runtime;
    using System;
    using System.Linq;

	using Infragistics.Portable.Components.UI;
	using Infragistics.Portable.Components;

	using Infragistics.Portable;
	
	using Infragistics.Controls.Charts;

	/// <summary>
	///  Base class for all types of imagery that can be displayed on an geographic map.
	/// </summary>
	[Infragistics.Portable.Runtime.TSIncludeBasePropertyAttribute("Opacity")]
	[Infragistics.Portable.Runtime.TSWidgetAttribute]
	[Infragistics.Portable.Runtime.HybridJavaWidgetAttribute]
	[Infragistics.Portable.Runtime.TSEmitModuleDefinitions]
	[WFWidget]
	[WfWidgetDescription(true)]
	[DontObfuscateAttribute]
	abstract class GeographicMapImagery : Control, IWidgetInternalObject, System.ComponentModel.INotifyPropertyChanged
	{
		#region Member Variables

		/// <summary>
		/// Holds the wrapper object once one has been assigned. While it is null, the interface
		/// getter below builds a new wrapper on each read.
		/// </summary>
		internal Win.DataVisualization.GeographicMapImagery ExternalObject;

		const string MultiScaleImageTemplatePartName = "MultiScaleImage";
		IMapRenderDeferralHandler _deferralHandler;
		const string WindowRectPropertyName = "WindowRect";
		const string GeographicMapPropertyName = "GeographicMap";

		XamMultiScaleImage _multiScaleImage;

		#endregion // Member Variables

		#region Properties
		object IWidgetInternalObject.ExternalObject     
		{
			// The result of CreateExternalObject is not stored in ExternalObject, so each read
			// made before a wrapper is assigned returns a different instance.
			get { return ExternalObject ?? CreateExternalObject(); }
		}

		internal abstract Win.DataVisualization.GeographicMapImagery CreateExternalObject();
		#endregion Properties

		#region Ctor
		/// <summary>
		/// TileSource is assigned before CreateView so that an overridden CreateView or
		/// OnViewCreated can already read it. View is set before OnViewCreated receives it.
		/// </summary>
		protected GeographicMapImagery(XamMultiScaleTileSource tileSource)
		{
			this.DefaultStyleKey = typeof(GeographicMapImagery);

			this.TileSource = tileSource;
			
			// CreateView and OnViewCreated run from this base constructor, so overrides execute
			// before the derived constructor body and cannot rely on anything it initializes.
			this.View = CreateView();
			this.OnViewCreated(View);
		}

		protected virtual void OnViewCreated(GeographicMapImageryView view)
		{
		}

		protected virtual GeographicMapImageryView CreateView()
		{
			return new GeographicMapImageryView(this);
		}
		#endregion Ctor

		#region Internal Properties
		/// <summary>
		/// Gets the GeographicMapImageryView object associated with this imagery.
		/// </summary>
		[TSSuppressSynthesizedInitializer]
		protected GeographicMapImageryView View
		{
			get;
			set;
		}
		#endregion //Internal Properties

		#region IMapRenderDeferralHandler

		/// <summary>
		/// Gets or sets the object that tracks deferred rendering for this imagery, which may include downloading tiles.
		/// </summary>
		[JsonAPISuppressWidgetMember]
		[WFSuppressWidgetMember]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public IMapRenderDeferralHandler DeferralHandler
		{
			get 
			{
				return _deferralHandler; 
			}

			set
			{
				// The value is kept here so that OnMSIProvided can hand it to an image supplied
				// later. If an image is already present, it is forwarded at once.
				_deferralHandler = value;
				if (this.MultiScaleImage != null)
				{
					this.MultiScaleImage.DeferralHandler = value;
				}
			}
		}
		#endregion // IMapRenderDeferralHandler

		/// <summary>
		/// Re-raised with this imagery as sender and a fresh EventArgs, not the image's own
		/// arguments.
		/// </summary>
		void MultiScaleImage_ImageTilesReady(object sender, EventArgs e)
		{
			if (ImageTilesReady != null)
			{
				ImageTilesReady(this, new EventArgs());
			}
		}


		/// <summary>
		/// Tracks the MSI and sets local properties to shared values.
		/// </summary>
		protected internal virtual void OnMSIProvided()
		{			
			// Must run after MultiScaleImage has been assigned, because it is dereferenced without
			// a null check. Calling this twice for the same image attaches every handler again, so
			// each event would then be re-raised twice.
			this.MultiScaleImage.ImageTilesReady			+= new EventHandler<EventArgs>(MultiScaleImage_ImageTilesReady);
			this.MultiScaleImage.DeferralHandler			= this.DeferralHandler;
			this.MultiScaleImage.ImagesChanged				+= this.MultiScaleImage_ImagesChanged;
			this.MultiScaleImage.DownloadingImage			+= this.MultiScaleImage_DownloadingImage;
			this.MultiScaleImage.CancellingImage			+= this.MultiScaleImage_CancellingImage;

			// Copies the current download settings onto the image. Later changes reach it through
			// OnPropertyUpdated.
			this.MultiScaleImage.Referer					= this.Referer;
			this.MultiScaleImage.UserAgent					= this.UserAgent;
			this.MultiScaleImage.IsHorizontalTileWrappingEnabled = this.IsHorizontalWrappingEnabled;
		}

        /// <summary>
        /// The image's own args object is passed on unchanged; only the sender is replaced by this
        /// imagery.
        /// </summary>
        private void MultiScaleImage_DownloadingImage(object sender, DownloadingMultiScaleImageEventArgs args)
        {
            if (this.DownloadingImage != null)
            {
                this.DownloadingImage(this, args);
            }
        }

        private void MultiScaleImage_CancellingImage(object sender, CancellingMultiScaleImageEventArgs args)
        {
            if (this.CancellingImage != null)
            {
                this.CancellingImage(this, args);
            }
        }
		
		#region WindowRect

		/// <summary>
		/// Before an image has been supplied, a WindowRect change requests no refresh here.
		/// </summary>
		private void UpdateWindowRect()
		{
			if (this.MultiScaleImage != null)
			{
				this.View.NeedsRefresh();
			}
		}

		#endregion // WindowRect

		#region OnPropertyUpdated
		/// <summary>
		/// Implements the logic that is performed on any property update.
		/// </summary>
		/// <param name="propertyName">The name of the property that is being updated.</param>
		/// <param name="oldValue">The old value of the property.</param>
		/// <param name="newValue">The new value of the property.</param>
		protected void OnPropertyUpdated(string propertyName, object oldValue, object newValue)
		{
			// Property-specific work runs before PropertyChanged is raised, so listeners observe
			// the image already updated.
			switch (propertyName)
			{
				case WindowRectPropertyName:
					UpdateWindowRect();
					break;

				// Unlike WindowRect, a map change requests a refresh even when no image exists
				// yet.
				case GeographicMapPropertyName:
					this.View.NeedsRefresh();
					break;

				// These three settings are pushed only when an image exists. Otherwise
				// OnMSIProvided copies them when the image arrives.
				case RefererPropertyName:
					if (this.MultiScaleImage != null)
					{
						this.MultiScaleImage.Referer = this.Referer;
					}
					break;

				case UserAgentPropertyName:
					if (this.MultiScaleImage != null)
					{
						this.MultiScaleImage.UserAgent = this.UserAgent;
					}
					break;

				case IsHorizontalWrappingEnabledPropertyName:
					if (this.MultiScaleImage != null)
					{
						this.MultiScaleImage.IsHorizontalTileWrappingEnabled = this.IsHorizontalWrappingEnabled;
					}
					break;
			}

			// The handler is copied to a local so that one removed between the null check and the
			// call cannot leave a null delegate.
			var h = PropertyChanged;
			if (h != null)
			{
				h(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion // OnPropertyUpdated

		#region Dependency Properties

		#region WindowRect

		/// <summary>
		/// Identifies the <see cref="WindowRect"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty WindowRectProperty =
			DependencyProperty.Register("WindowRect", 
										typeof(Rect),
										typeof(GeographicMapImagery),
										new PropertyMetadata(Rect.Empty,
											delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
											{
												(sender as GeographicMapImagery).OnPropertyUpdated(WindowRectPropertyName, e.OldValue, e.NewValue);
											}
		                             	)
		                             );

		#region WindowRect
		/// <summary>
		/// Identifies the WindowRect property.
		/// </summary>
		[WFWidgetCategory("Behavior")]
		public Infragistics.Portable.Rect WindowRect
		{
			get
			{
				return (Infragistics.Portable.Rect)this.GetValue(GeographicMapImagery.WindowRectProperty);
			}
			set
			{
				this.SetValue(GeographicMapImagery.WindowRectProperty, value);
			}
		}
		#endregion //WindowRect


		#endregion // WindowRect

		#region GeographicMap

		/// <summary>
		/// Identifies the <see cref="GeographicMap"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty GeographicMapProperty =
			DependencyProperty.Register("GeographicMap",
										typeof(XamGeographicMap), 
										typeof(GeographicMapImagery), new PropertyMetadata(null, OnGeographicMapChanged));

		/// <summary>
		/// Gets or sets the geographic map the imagery belongs to
		/// </summary>
		[WFWidgetCategory("Behavior")]
		public XamGeographicMap GeographicMap
		{
			get
			{
				return (XamGeographicMap)this.GetValue(GeographicMapProperty);
			}
			set
			{
				this.SetValue(GeographicMapProperty, value);
			}
		}

		private static void OnGeographicMapChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			GeographicMapImagery p = (GeographicMapImagery)d;
			p.OnGeographicMapChanged((XamGeographicMap)e.OldValue, (XamGeographicMap)e.NewValue);
		}

		private void OnGeographicMapChanged(XamGeographicMap oldValue, XamGeographicMap newValue)
		{
			OnPropertyUpdated(GeographicMapPropertyName, oldValue, newValue);
		}

        #endregion // GeographicMap

		/// <summary>
		/// This has no effect until an image has been supplied.
		/// </summary>
		public void ClearTileCache()
		{                                       
			if (this.MultiScaleImage != null)
			{                       
				this.MultiScaleImage.InvalidateTileLayer(0, 0, 0 ,0);                     
			}      
		}
		
		#endregion // Dependency Properties

		#region Events


		/// <summary>
		/// Implement this event to receive notifications when the tiles have been retrieved so they can be rendered.
		/// </summary>
		public event EventHandler<EventArgs> ImageTilesReady;
		#endregion // Events

		/// <summary>
		/// Assigning raises PropertyChanged named "MultiScaleImage" every time, including for the
		/// same value or null. It does not call OnMSIProvided; that is left to the caller.
		/// </summary>
		protected internal XamMultiScaleImage MultiScaleImage
		{
			get { return _multiScaleImage; }

			set
			{
				_multiScaleImage = value;
				if (PropertyChanged != null)
				{
					PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(MultiScaleImageTemplatePartName));
				}
			}
		}

		protected internal XamMultiScaleTileSource TileSource { get; set; }

		#region INotifyPropertyChanged Members

		[JsonAPISuppressWidgetMember]
		[TSSuppressWidgetMember]
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region Refresh

		/// <summary>
		/// Always returns finalSize unchanged. The only effect is setting ViewportWidth and
		/// ViewportOrigin on the image. Nothing happens when no map is set or when either side is
		/// under one pixel. Otherwise MultiScaleImage must be non-null.
		/// </summary>
		protected internal Portable.Size Refresh(Portable.Size finalSize)
		{
			if (this.GeographicMap == null || finalSize.Width < 1 || finalSize.Height < 1)
			{
				return finalSize;
			}

			var windowRect = new Portable.Rect(0, 0, finalSize.Width, finalSize.Height);

			var viewport = this.GeographicMap.GetEffectiveViewport(windowRect);

			//Scale the image to the world rect.

			var defaultWorldRect = XamGeographicMap._defaultWorldRect;
			var effectiveWorldRect = this.GeographicMap.ActualWorldRect;

			// Uses this imagery's WindowRect property, not the local windowRect, and takes its
			// smaller side. For example, WindowRect 1 by 0.5 gives 0.5.
			var dimension = Math.Min(this.WindowRect.Height, this.WindowRect.Width);

			// If the effective world is twice as wide as the default world, the factor is 2.
			var worldScaling = effectiveWorldRect.Width / defaultWorldRect.Width;

			// For example, an area 800 wide, an effective viewport 1600 wide, dimension 1 and
			// scaling 1 give a ViewportWidth of (800 / 1600) * 1 * 1 = 0.5.
			this.MultiScaleImage.ViewportWidth = (windowRect.Width / viewport.Width) * dimension * worldScaling;

			var xAxis = this.GeographicMap.XAxis;
			var yAxis = this.GeographicMap.YAxis;

			//Find the offset
			var xScalerParams = new ScalerParams(this.WindowRect, windowRect, xAxis.IsInverted);
			xScalerParams.EffectiveViewportRect = viewport;
			var yScalerParams = new ScalerParams(this.WindowRect, windowRect, yAxis.IsInverted);
			yScalerParams.EffectiveViewportRect = viewport;

			// The offsets are the pixel positions of the default world's left and bottom edges in
			// the current view.
			var xOffset = xAxis.GetScaledValue(defaultWorldRect.Left, xScalerParams);
			var yOffset = yAxis.GetScaledValue(defaultWorldRect.Bottom, yScalerParams);
			
			// The origin is expressed in units of ViewportWidth. For example, an xOffset of -200,
			// a width of 800 and a ViewportWidth of 0.5 give an originX of 0.125.
			var originX = ((-xOffset / windowRect.Width) * this.MultiScaleImage.ViewportWidth);
			// Y is also scaled by ViewportWidth, which is a width measure, so it is corrected by
			// the aspect ratio. An area 800 by 600 multiplies by 0.75.
			var originY = ((-yOffset / windowRect.Height) * this.MultiScaleImage.ViewportWidth) * (windowRect.Height / windowRect.Width);

			this.MultiScaleImage.ViewportOrigin = new Portable.Point(originX, originY);

			return finalSize;
		}
		#endregion // Refresh

		internal void ProvideContext(Infragistics.RenderingContext context)
		{
			this.View.OnContextProvided(context);
		}

		internal void ProvideViewport(Portable.Rect mapViewport)
		{
			this.View.OnViewportProvided(mapViewport);
		}

		/// <summary>
		/// This event fires whenever the imagery has changed which did not go through a series of deferred commands.
		/// </summary>
		[WidgetHighFrequencyEventAttribute]
		public event EventHandler<EventArgs> ImagesChanged;

		private void MultiScaleImage_ImagesChanged(object sender, EventArgs e)
		{
			if (this.ImagesChanged != null)
			{
				this.ImagesChanged(this, e);
			}
		}

		internal void NeedsRefresh()
        {
            this.View.NeedsRefresh();
        }

		internal void PixelScalingRatioChanged(double pixelRatio)
        {
            this.View.PixelScalingRatioChanged(pixelRatio);
        }

		/// <summary>
		/// This method is called when the Opacity property has changed.
		/// </summary>
		protected override  void OnOpacityChanged()
		{
			base.OnOpacityChanged();
			// Opacity is mirrored onto the tile source, so TileSource must have been non-null when
			// passed to the constructor.
			this.TileSource.Opacity = this.Opacity;
		}

		#region Referer

		/// <summary>
		/// Gets or sets the referer to use when downloading the imagery.  This is useful for
		/// supporting basic referer checks that some providers use to ensure valid access to
		/// tile resources.
		/// </summary>
		public string Referer
		{
			get { return (string)this.GetValue(RefererProperty); }
			set { this.SetValue(RefererProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="Referer"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty RefererProperty =
			DependencyProperty.Register("Referer",
										typeof(string),
										typeof(GeographicMapImagery),
										new PropertyMetadata(null,
											delegate(DependencyObject o, DependencyPropertyChangedEventArgs e)
											{
												(o as GeographicMapImagery).OnPropertyUpdated(RefererPropertyName, e.OldValue, e.NewValue);
											}
		                             	)
		                             );

		/// <summary>
		/// The value must equal the name registered for RefererProperty, because OnPropertyUpdated
		/// switches on it.
		/// </summary>
		internal const string RefererPropertyName = "Referer";

		/// <summary>
		/// The event that is raised when an image download is being cancelled.
		/// </summary>
		[WidgetHighFrequencyEvent]
		public event CancellingMultiScaleImageEventHandler CancellingImage;

		/// <summary>
		/// The event that is raised before an image is being downloaded.
		/// </summary>
		[WidgetHighFrequencyEvent]
		public event DownloadingMultiScaleImageEventHandler DownloadingImage;

		#endregion //Referer

		#region IsHorizontalWrappingEnabled
		/// <summary>
		/// Gets or sets whether horizontal wrapping of this imagery is enabled.
		/// </summary>
		public bool IsHorizontalWrappingEnabled
		{
			get { return (bool)this.GetValue(IsHorizontalWrappingEnabledProperty); }
			set { this.SetValue(IsHorizontalWrappingEnabledProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="IsHorizontalWrappingEnabled"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsHorizontalWrappingEnabledProperty =
			DependencyProperty.Register("IsHorizontalWrappingEnabled",
										typeof(bool),
										typeof(GeographicMapImagery),
										new PropertyMetadata(false,
											delegate(DependencyObject o, DependencyPropertyChangedEventArgs e)
											{
												(o as GeographicMapImagery).OnPropertyUpdated(IsHorizontalWrappingEnabledPropertyName, e.OldValue, e.NewValue);
											}
		                             	)
		                             );

		internal const string IsHorizontalWrappingEnabledPropertyName = "IsHorizontalWrappingEnabled";
		#endregion IsHorizontalWrappingEnabled

		#region UserAgent

		/// <summary>
		/// Gets or sets the UserAgent to use when downloading the imagery.  This is useful for
		/// supporting providers that block certain UserAgents.
		/// </summary>
		public string UserAgent
		{
			get { return (string)this.GetValue(UserAgentProperty); }
			set { this.SetValue(UserAgentProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="UserAgent"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty UserAgentProperty =
			DependencyProperty.Register("UserAgent",
										typeof(string),
										typeof(GeographicMapImagery),
										new PropertyMetadata(null,
											delegate(DependencyObject o, DependencyPropertyChangedEventArgs e)
											{
												(o as GeographicMapImagery).OnPropertyUpdated(UserAgentPropertyName, e.OldValue, e.NewValue);
											}
		                             	)
		                             );

		internal const string UserAgentPropertyName = "UserAgent";
		#endregion UserAgent
	}
}
