using System.Drawing;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.IO;
using System.Runtime.Versioning;
using System.Security.Permissions;

using System.Windows.Forms;



using Infragistics.Controls.Maps;
using Infragistics.Controls.Charts;
using Infragistics.Shared;

namespace Infragistics.Win.DataVisualization {
    /// <summary>
    /// A control representing an data plotted on a geographic map.
    /// <para>The UltraGeographicMap control is a part of the Infragistics Data Visualization suite of products.</para>
    /// </summary>
    /// <remarks>
    /// <p class="body">
    /// The Ultra Geographic Map is a mapping control that plots a collection of data on top of a custom map background.
    /// </p>
    /// </remarks>
    [DefaultProperty(nameof(WorldRect))]
    [ToolboxItem(true)]
    [LicenseProvider(typeof(UltraLicenseProvider))]
    [UltraLicense("UltraGeographicMap")]
	[Designer("Infragistics.Win.DataVisualization.GeographicMap.Design.UltraGeographicMapDesigner, Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
    [ToolboxBitmap(typeof(UltraGeographicMap), "ToolboxBitmaps.CLR4.UltraGeographicMap.png")]
	public class UltraGeographicMap : SeriesViewer, IUltraLicensedComponent, IAnnotationLayerOwner {
		private UltraLicense license;
		private EventHandler<EventArgs> _imageTilesReady;
		private NumericXAxis _xAxis;
		private System.Guid _xAxisId = System.Guid.Empty;
		private NumericYAxis _yAxis;
		private System.Guid _yAxisId = System.Guid.Empty;

		
		private CompositeTooltipProxy tooltipContentProxy;
		
		private CompositeTooltipProxy tooltipContainerProxy;
		

		
		public UltraGeographicMap() : this(new XamGeographicMap())
        {
		}
		/// <summary>
		/// Wraps the given implementation and validates the licence before any implementation setup
		/// runs, so the licence field is set by the time OnCreateImplementation is called.
		/// </summary>
		internal UltraGeographicMap(Infragistics.Controls.Maps.XamGeographicMap impl) : base(impl)
		{
			try {
				// A missing licence file is swallowed, leaving the licence null instead of failing
				// construction; other licence exceptions still propagate out of the constructor.
				this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraGeographicMap), this) as UltraLicense;
			} catch (FileNotFoundException) { }


			// This runs after the base constructor has stored the implementation, because every
			// wrapper property here casts that stored implementation to XamGeographicMap.
			this.OnCreateImplementation();
		}


		/// <summary>
		/// Returns the current window scale.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double ActualWindowScale {
			get { return this.Implementation.ActualWindowScale; }
		}





		/// <summary>
		/// Returns the current actual world rectangle. That is the current world rect converted into longitude and latitude coordinates. 
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Rectangle ActualWorldRect {
			get { return DVAPIConverters.ConvertRect(this.Implementation.ActualWorldRect); }
		}

		/// <summary>
		/// Gets or sets the tiling mode used to layout the image tiles.
		/// </summary>
		[LocalizedDescription("LD_UltraGeographicMap_P_BackgroundTilingMode")]
		[LocalizedCategory("LC_Behavior")]
		public MapBackgroundTilingMode BackgroundTilingMode {
			get { return (MapBackgroundTilingMode)this.Implementation.BackgroundTilingMode; }
			set { this.Implementation.BackgroundTilingMode = (Infragistics.Controls.Maps.MapBackgroundTilingMode)value; }
		}

		/// <exclude />
		protected bool ShouldSerializeBackgroundTilingMode () { return this.BackgroundTilingMode != (MapBackgroundTilingMode)MapBackgroundTilingMode.Auto; }

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackgroundTilingMode () { this.BackgroundTilingMode = MapBackgroundTilingMode.Auto; }


		/// <summary>
		/// Hides the base implementation with its map-specific type. The cast is only valid because
		/// the constructor always passes a XamGeographicMap.
		/// </summary>
		internal new Infragistics.Controls.Maps.XamGeographicMap Implementation { get { return (Infragistics.Controls.Maps.XamGeographicMap)this._implementation; } }

		/// <summary>
		/// Gets or sets whether horizontal wrapping is enabled.
		/// </summary>
		[LocalizedDescription("LD_UltraGeographicMap_P_IsHorizontalWrappingEnabled")]
		[LocalizedCategory("LC_Behavior")]
		public bool IsHorizontalWrappingEnabled {
			get { return this.Implementation.IsHorizontalWrappingEnabled;}
			set { this.Implementation.IsHorizontalWrappingEnabled = value; }
		}

		/// <exclude />
		protected bool ShouldSerializeIsHorizontalWrappingEnabled () { return this.IsHorizontalWrappingEnabled; }

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIsHorizontalWrappingEnabled () { this.IsHorizontalWrappingEnabled = false; }


		/// <summary>
		/// Gets or sets the behavior for the geographic map when the map is resized.
		/// </summary>
		[LocalizedDescription("LD_UltraGeographicMap_P_ResizeBehavior")]
		[LocalizedCategory("LC_Behavior")]
		public MapResizeBehavior ResizeBehavior {
			get { return (MapResizeBehavior)this.Implementation.ResizeBehavior; }
			set { this.Implementation.ResizeBehavior = (Infragistics.Controls.Maps.MapResizeBehavior)value; }
		}

		/// <exclude />
		protected bool ShouldSerializeResizeBehavior () { return this.ResizeBehavior != (MapResizeBehavior)MapResizeBehavior.Auto; }

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetResizeBehavior () { this.ResizeBehavior = MapResizeBehavior.Auto; }


		/// <summary>
		/// Gets or sets whether the zoom resets on world rect change.
		/// </summary>
		[LocalizedDescription("LD_UltraGeographicMap_P_SuppressZoomResetOnWorldRectChange")]
		[LocalizedCategory("LC_Behavior")]
		public bool SuppressZoomResetOnWorldRectChange {
			get { return this.Implementation.SuppressZoomResetOnWorldRectChange;}
			set { this.Implementation.SuppressZoomResetOnWorldRectChange = value; }
		}

		/// <exclude />
		protected bool ShouldSerializeSuppressZoomResetOnWorldRectChange () { return this.SuppressZoomResetOnWorldRectChange; }

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSuppressZoomResetOnWorldRectChange () { this.SuppressZoomResetOnWorldRectChange = false; }


		/// <summary>
		/// Gets or sets whether we should use the world rect for zoom bounds calculation.
		/// </summary>
		[LocalizedDescription("LD_UltraGeographicMap_P_UseWorldRectForZoomBounds")]
		[LocalizedCategory("LC_Behavior")]
		public bool UseWorldRectForZoomBounds {
			get { return this.Implementation.UseWorldRectForZoomBounds;}
			set { this.Implementation.UseWorldRectForZoomBounds = value; }
		}

		/// <exclude />
		protected bool ShouldSerializeUseWorldRectForZoomBounds () { return this.UseWorldRectForZoomBounds; }

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetUseWorldRectForZoomBounds () { this.UseWorldRectForZoomBounds = false; }


		/// <summary>
		/// Gets or sets the scale for window rect.
		/// </summary>
		[LocalizedDescription("LD_UltraGeographicMap_P_WindowScale")]
		[LocalizedCategory("LC_Behavior")]
		public double WindowScale {
			get { return this.Implementation.WindowScale;}
			set { this.Implementation.WindowScale = value; }
		}

		/// <exclude />
		protected bool ShouldSerializeWindowScale () { return this.WindowScale != 1; }

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetWindowScale () { this.WindowScale = 1; }


		/// <summary>
		/// Gets or sets the rectangle indicating the whole extent of the geographic map in X and Y coordinates.
		/// </summary>
		[LocalizedDescription("LD_UltraGeographicMap_P_WorldRect")]
		[LocalizedCategory("LC_Behavior")]
		public Rectangle WorldRect {
			get { return DVAPIConverters.ConvertRect(this.Implementation.WorldRect); }
			set { this.Implementation.WorldRect = DVAPIConverters.ConvertRect(value); }
		}

		/// <exclude />
		protected bool ShouldSerializeWorldRect () { return this.WorldRect != default(Rectangle); }

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetWorldRect () { this.WorldRect = default(Rectangle); }


		/// <summary>
		/// Gets or sets whether our geographic map is zoomable.
		/// </summary>
		[LocalizedDescription("LD_UltraGeographicMap_P_Zoomable")]
		[LocalizedCategory("LC_Behavior")]
		public bool Zoomable {
			get { return this.Implementation.Zoomable;}
			set { this.Implementation.Zoomable = value; }
		}

		/// <exclude />
		protected bool ShouldSerializeZoomable () { return this.Zoomable; }

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetZoomable () { this.Zoomable = false; }


		/// <summary>
		/// Gets whether zoom is ready.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ZoomIsReady {
			get { return this.Implementation.ZoomIsReady; }
		}

		/// <summary>
		/// Clears our tile cache.
		/// </summary>
		public void ClearTileCache()
		{
			this.Implementation.ClearTileCache();
		}

		/// <summary>
		/// Converts the request passed in <see cref="Rectangle"/> in geographic coordinates to corresponding rectangle in zoom coordinates.
		/// </summary>
		/// <param name="geographic">The geographic rectangle.</param>
		/// <param name="extraPixelPadding">The amount of extra padding on the each side of the rectangle, in pixels, specified in geographic coordinates.</param>
		/// <returns>The resulting rectangle in zoom coordinates.</returns>
		public Rectangle ConvertGeographicToZoom(Rectangle geographic, double extraPixelPadding)
		{
			return DVAPIConverters.ConvertRect(this.Implementation.ConvertGeographicToZoom(DVAPIConverters.ConvertRect(geographic), extraPixelPadding));
		}

		/// <summary>
		/// This generates an update event but defers the work to a later time instead of doing the work immediately.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The actual effect on the control is asynchronous. The amount of time until the control actually updates will vary based on the speed of the computer and the number of existing refresh events.
		/// </p>
		/// </remarks>
		public void DeferredRefresh()
		{
			this.Implementation.DeferredRefresh();
		}

		/// <summary>
		/// Returns the exported visual data for the control.
		/// </summary>
		public Infragistics.Portable.Charts.VisualData.ChartVisualData ExportVisualData()
		{
			return this.Implementation.ExportVisualData();
		}

		/// <summary>
		/// Returns the current actual world rectangle. That is the current world rect converted into longitude and latitude coordinates. 
		/// </summary>
		public Rectangle GetCurrentActualWorldRect()
		{
			return DVAPIConverters.ConvertRect(this.Implementation.GetCurrentActualWorldRect());
		}

		/// <summary>
		/// Converts zoom or window rect into geographic rect in longitude and latitude coordinates.
		/// </summary>
		/// <param name="windowRect">The window rect.</param>
		/// <returns>The geographic rect.</returns>
		public Rectangle GetGeographicFromZoom(Rectangle windowRect)
		{
			return DVAPIConverters.ConvertRect(this.Implementation.GetGeographicFromZoom(DVAPIConverters.ConvertRect(windowRect)));
		}

		/// <summary>
		/// Converts pixel coordinates to geographic longitude and latitude.
		/// </summary>
		/// <param name="pixelCoordinate">The pixel coordinate.</param>
		/// <returns>The geographic coordinates.</returns>
		public Point GetGeographicPoint(Point pixelCoordinate)
		{
			return DVAPIConverters.ConvertPoint(this.Implementation.GetGeographicPoint(DVAPIConverters.ConvertPoint(pixelCoordinate)));
		}

		/// <summary>
		/// Converts geographic latitude and longitude coordinates to <see cref="UltraGeographicMap" /> coordinates
		/// </summary>
		/// <param name="geographicCoordinate">The geographic coordinate.</param>
		/// <returns>
		/// The pixel coordinates relative to the placement of the container in <see cref="UltraGeographicMap" />.
		/// </returns>
		public Point GetPixelPoint(Point geographicCoordinate)
		{
			return DVAPIConverters.ConvertPoint(this.Implementation.GetPixelPoint(DVAPIConverters.ConvertPoint(geographicCoordinate)));
		}

		/// <exclude/>
		[Obsolete("This method is deprecated. Use GetPixelPoint(Point geographicCoordinate) instead.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Point GetWindowPoint(Point geographicCoordinate)
		{
			return DVAPIConverters.ConvertPoint(this.Implementation.GetWindowPoint(DVAPIConverters.ConvertPoint(geographicCoordinate)));
		}

		/// <summary>
		/// Converts rectangle from geographic to zoom coordinates.
		/// </summary>
		/// <param name="geographic">The geographic rect.</param>
		/// <returns>The zoom rect.</returns>
		public Rectangle GetZoomFromGeographic(Rectangle geographic)
		{
			return DVAPIConverters.ConvertRect(this.Implementation.GetZoomFromGeographic(DVAPIConverters.ConvertRect(geographic)));
		}

		/// <summary>
		/// Converts rectangle from geographic to zoom coordinates.
		/// </summary>
		/// <param name="northWest">The north west point.</param>
		/// <param name="southEast">The south east point.</param>
		/// <returns>The zoom rect.</returns>
		public Rectangle GetZoomFromGeographic(Point northWest, Point southEast)
		{
			return DVAPIConverters.ConvertRect(this.Implementation.GetZoomFromGeographic(DVAPIConverters.ConvertPoint(northWest), DVAPIConverters.ConvertPoint(southEast)));
		}

		/// <summary>
		/// Returns the zoom based rectangle from geographic rect.
		/// </summary>
		/// <param name="geographic">The geographic rect.</param>
		/// <returns>The zoom based rect.</returns>
		public Rectangle GetZoomRectFromGeoRect(Rectangle geographic)
		{
			return DVAPIConverters.ConvertRect(this.Implementation.GetZoomRectFromGeoRect(DVAPIConverters.ConvertRect(geographic)));
		}






		/// <summary>
		/// Sets the first visual defaults, connects the rendering proxy and wires the tooltip
		/// proxies. The order matters: the proxy must be handed to the implementation before any
		/// resize reaches it in OnHandleCreated.
		/// </summary>
		private void OnCreateImplementation()
		{
			this.BackColor = System.Drawing.Color.White;

			// WindowScale starts at 1, matching ResetWindowScale and ShouldSerializeWindowScale,
			// so a new control does not serialize this property.
			this.WindowScale = 1;

			this.Proxy = new GDIComponentProxy(this);
			this.Implementation.ProvideContainer(this.Proxy);

			// This is a process-wide hook and each new map replaces it, so work sent to the UI
			// thread is sent through the UI thread's synchronization context captured by the most
			// recently created map. Send blocks the caller and does not depend on this control.
			var uiContext = System.Threading.SynchronizationContext.Current ?? new WindowsFormsSynchronizationContext();
			Infragistics.Platform.RunOnUIThread = delegate (Action action) { uiContext.Send(_ => action(), null); };
			
			// The factory is called lazily by the view manager. Each call builds a new proxy and
			// overwrites the field, so only the most recent content proxy is unhooked and
			// destroyed in Dispose.
			this.Implementation.View.ViewManager.CreateCompositeToolTipContent = () =>
				{
					this.tooltipContentProxy = new CompositeTooltipProxy(this);
					this.tooltipContentProxy.ProxyTooltipShowing += this.RaiseTooltipShowing;
					
					return this.tooltipContentProxy;
				};

			this.tooltipContainerProxy = new CompositeTooltipProxy(this);
			this.tooltipContainerProxy.ProxyTooltipShowing += this.RaiseTooltipShowing;
			// The container proxy has to be usable as composite custom content, because that is
			// the type the implementation's tooltip container takes.
			var tc = (Infragistics.Portable.CompositeCustomContent)this.tooltipContainerProxy;
			
			this.Implementation.ToolTipContainer = tc;
			
			// Zoomable is forced to false here, which matches ResetZoomable and the
			// ShouldSerializeZoomable check that treats false as the default.
			this.Zoomable = false;
		}

		/// <exclude />
		public override void Reset()
		{
			this.ResetBackgroundTilingMode();
			this.ResetIsHorizontalWrappingEnabled();
			this.ResetResizeBehavior();
			this.ResetSuppressZoomResetOnWorldRectChange();
			this.ResetUseWorldRectForZoomBounds();
			this.ResetWindowScale();
			this.ResetWorldRect();
			this.ResetZoomable();
			this.ResetInternal();

            base.Reset();
		}

		/// <summary>
		/// ResetXAxis runs before ResetXAxisId, because clearing the axis also clears its stored
		/// id, and the id getter only falls back to the stored Guid once the axis is null.
		/// </summary>
		void ResetInternal ()
		{
			this.ResetBackgroundContent();
			this.ResetXAxis();
			this.ResetYAxis();
			this.ResetXAxisId();
			this.ResetYAxisId();
		}




		/// <exclude/>
		public void StyleUpdated()
		{
			this.Implementation.StyleUpdated();
		}

		/// <summary>
		/// Updates our world rect with a specified rectangle. Use this method rather than setting a <see cref="WorldRect" /> to minimize chance of unnecessarily recalculating the zoom bounds. 
		/// </summary>
		/// <param name="worldRect">The world rect.</param>
		public void UpdateWorldRect(Rectangle worldRect)
		{
			this.Implementation.UpdateWorldRect(DVAPIConverters.ConvertRect(worldRect));
		}

		/// <summary>
		/// Updates zoom window with a specefied rectangle. This zoom window would be constrained to valid bounds based on current world rect.
		/// </summary>
		/// <param name="zoomWindow">The zoom window.</param>
		public void UpdateZoomWindow(Rectangle zoomWindow)
		{
			this.Implementation.UpdateZoomWindow(DVAPIConverters.ConvertRect(zoomWindow));
		}

		/// <summary>
		/// Zooms map to a geographic rect.
		/// </summary>
		/// <param name="geographic">The geographic rect.</param>
		public void ZoomToGeographic(Rectangle geographic)
		{
			this.Implementation.ZoomToGeographic(DVAPIConverters.ConvertRect(geographic));
		}

		private void OnImageTilesReady (object sender, EventArgs e) { 
			this.OnImageTilesReady(e); }
		/// <exclude />
		protected virtual void OnImageTilesReady (EventArgs e) {
			var handler = this._imageTilesReady; if (handler != null) { 
				handler(this, e); } }



		/// <summary>
		/// Occurs when the image tiles are updated.
		/// </summary>
		[LocalizedDescription("LD_UltraGeographicMap_E_ImageTilesReady")]
		public event EventHandler<EventArgs> ImageTilesReady { 
			// The implementation event is subscribed only when the first handler arrives and
			// unsubscribed when the last one leaves, so an unused map keeps no tiles-ready
			// subscription.
			add { 
				var oldValue = this._imageTilesReady;
				this._imageTilesReady += value;
				if (this._imageTilesReady != null && oldValue == null) { 
					this.Implementation.ImageTilesReady += this.OnImageTilesReady; }
			} 
			remove { 
				var oldValue = this._imageTilesReady;
				this._imageTilesReady -= value;
				if (this._imageTilesReady == null && oldValue != null) { 
					this.Implementation.ImageTilesReady -= this.OnImageTilesReady; }
			} 
		}


		/// <summary>
		/// Displays an About dialog for this control.
		/// </summary>
		[Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[ParenthesizePropertyName(true)]
		[LocalizedCategory("LC_Design")]
		[LocalizedDescription("LD_UltraGeographicMap_P_About")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DesignOnly(true)]
		public object About { get { return null; } }

		/// <summary>
		/// This returns null when the licence file was not found during construction.
		/// </summary>
		UltraLicense IUltraLicensedComponent.License {
			get { return this.license; }
		}

		/// <summary>
		/// Gets/sets the background content for the geographic map.
		/// </summary>
		[LocalizedDescription("LD_UltraGeographicMap_P_BackgroundContent")]
		[LocalizedCategory("LC_Behavior")]
		internal Infragistics.Portable.Components.UI.UIElement BackgroundContent {
			get { return this.Implementation.BackgroundContent;}
			set { this.Implementation.BackgroundContent = value; }
		}

		/// <exclude />
		protected bool ShouldSerializeBackgroundContent () { return this.BackgroundContent != null; }

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackgroundContent () { this.BackgroundContent = null; }


		/// <summary>
		/// Gets or sets the X axis for this <see cref="UltraGeographicMap" />.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NumericXAxis XAxis 
		{
			get
			{
				return _xAxis;
			}
			set
			{
				// Clearing the axis also clears the stored id. Assigning a non-null axis leaves
				// the stored id as it is; the XAxisId getter then reports the axis's own Id
				// instead.
				this._xAxis = value;

				if (this._xAxis == null) {
					this.Implementation.XAxis = null;
					this._xAxisId = System.Guid.Empty;
				}
				else
					this.Implementation.XAxis = _xAxis.Implementation;	
			}

		}

		/// <exclude/>
		protected bool ShouldSerializeXAxis()
		{
			return this.XAxis != null;
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetXAxis()
		{
			this.XAxis = null;
		}


		/// <summary>
		/// Gets or sets the ID of the X axis for this <see cref="UltraGeographicMap" />, as defined by the <see cref="Guid" /> of the <see cref="Axis.Id" /> of the associated <see cref="Axis" />.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public Guid XAxisId
		{
			// The live axis's Id takes precedence over the stored Guid. A stored id is only
			// visible while no axis object is assigned, for example after deserialization and
			// before the axis is resolved.
			get
			{
				if (this.XAxis != null)
					return this.XAxis.Id;

				return this._xAxisId;
			}
			set
			{
				this._xAxisId = value;
			}
		}

		/// <exclude/>
		protected internal bool ShouldSerializeXAxisId()
		{
			return !object.Equals(this.XAxisId, System.Guid.Empty);
		}

		/// <exclude/>
		protected internal void ResetXAxisId()
		{
			this.XAxisId = System.Guid.Empty;
		}

		/// <summary>
		/// Gets or sets the Y axis for this <see cref="UltraGeographicMap" />.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NumericYAxis YAxis 
		{
			get
			{
				return _yAxis;
			}
			set
			{
				// This follows the same rules as XAxis: a null axis clears both the implementation
				// axis and the stored id.
				this._yAxis = value;

				if (this._yAxis == null) {
					this.Implementation.YAxis = null;
					this._yAxisId = System.Guid.Empty;
				}
				else
					this.Implementation.YAxis = _yAxis.Implementation;	
			}

		}

		/// <exclude/>
		protected bool ShouldSerializeYAxis()
		{
			return this.YAxis != null;
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetYAxis()
		{
			this.YAxis = null;
		}


		/// <summary>
		/// Gets or sets the ID of the Y axis for this <see cref="UltraGeographicMap" />, as defined by the <see cref="Guid" /> of the <see cref="Axis.Id" /> of the associated <see cref="Axis" />.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public Guid YAxisId
		{
			// The assigned axis's Id takes precedence, and the stored Guid is used only when YAxis
			// is null.
			get
			{
				if (this.YAxis != null)
					return this.YAxis.Id;

				return this._yAxisId;
			}
			set
			{
				this._yAxisId = value;
			}
		}

		/// <exclude/>
		protected internal bool ShouldSerializeYAxisId()
		{
			return !object.Equals(this.YAxisId, System.Guid.Empty);
		}

		/// <exclude/>
		protected internal void ResetYAxisId()
		{
			this.YAxisId = System.Guid.Empty;
		}



		/// <summary>
		/// Returns <see cref="NumericXAxis" /> for this <see cref="UltraGeographicMap" />.
		/// </summary>
		/// <returns>The resolved X axis.</returns>
		public NumericXAxis GetResolvedXAxis()
		{
			var result = (NumericXAxis)this.Implementation.XAxis.ExternalObject;
			if (result == null) {
				
				result = new NumericXAxis(this.Implementation.XAxis);
				this.Implementation.XAxis.ExternalObject = result;
			}
			return result;
		}

		/// <summary>
		/// Returns <see cref="NumericYAxis" /> for this <see cref="UltraGeographicMap" />.
		/// </summary>
		/// <returns>The resolved Y axis.</returns>
		public NumericYAxis GetResolvedYAxis()
		{
			var result = (NumericYAxis)this.Implementation.YAxis.ExternalObject;
			if (result == null) {
				
				result = new NumericYAxis(this.Implementation.YAxis);
				this.Implementation.YAxis.ExternalObject = result;
			}
			return result;
		}



		#region TooltipShowing event related
		/// <summary>
		/// Occurs when underlying tooltip is showing.
		/// </summary>
		[LocalizedDescription("LD_UltraGeographicMap_E_TooltipShowing")]
		public event TooltipShowingEventHandler TooltipShowing;

		/// <summary>
		/// Relays tooltip events from both proxies and replaces the proxy sender with this map.
		/// </summary>
		private void RaiseTooltipShowing(object sender, TooltipShowingEventArgs e)
		{
			if (this.TooltipShowing != null)
			{
				this.TooltipShowing(this, e);
			}
		}
		#endregion //TooltipShowing event related

		#region IAnnotationLayerOwner Members

		/// <summary>
		/// Clears every annotation-layer series at once. The cast result is used without a null
		/// check, so an annotation layer is assumed to always have an AnnotationLayerView.
		/// </summary>
		void IAnnotationLayerOwner.HideAnnotations()
		{
			foreach(Series series in this.Series)
			{
				if(series.IsAnnotationLayer)
				{
					Infragistics.Controls.Charts.AnnotationLayerView view = series.Implementation.View as Infragistics.Controls.Charts.AnnotationLayerView;
					view.ClearImmediately();
				}
			}
		}

		#endregion
		/// <exclude/>
		internal void Register(Infragistics.Portable.Components.DependencyObject source, Action<bool> action) {
			this.Implementation.Register(source, action); }
		/// <exclude/>
		internal void UnRegister(Infragistics.Portable.Components.DependencyObject source) { 
			this.Implementation.UnRegister(source); }





		/// <summary>
		/// Sets the imagery of the map.
		/// </summary>
		public void SetImagery(GeographicMapImagery imagery)
		{
			// A null imagery argument is ignored rather than clearing the background; use
			// ResetBackgroundContent to clear it.
			if (imagery == null)
				return;
			
			this.BackgroundContent = imagery.Implementation;
		}



		/// <exclude/>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// The proxy receives the control's size once the window handle exists, so the first
			// layout uses the real control size.
			this.Proxy.OnResize(this.Width, this.Height);
		}



		/// <exclude />
		protected override void Dispose(bool disposing)
		{
			// The base class is disposed first; the proxies are then unhooked from
			// RaiseTooltipShowing and destroyed, and the fields are nulled so a repeated Dispose
			// skips them.
			base.Dispose(disposing);
			
			if (disposing)
			{
				if (this.tooltipContentProxy != null)
				{
					this.tooltipContentProxy.ProxyTooltipShowing -= this.RaiseTooltipShowing;
					this.tooltipContentProxy.Destroy();
					this.tooltipContentProxy = null;
				}

				if (this.tooltipContainerProxy != null)
				{
					this.tooltipContainerProxy.ProxyTooltipShowing -= this.RaiseTooltipShowing;
					this.tooltipContainerProxy.Destroy();
					this.tooltipContainerProxy = null;
				}
			}
		}

		
	}
}
