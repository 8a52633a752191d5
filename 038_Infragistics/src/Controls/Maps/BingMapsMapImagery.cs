using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Threading;
#region Infragistics Namespaces
using Infragistics.Portable.Components;
using Infragistics.Portable.Runtime;
#endregion // Infragistics Namespaces
namespace Infragistics.Controls.Maps {
	[WidgetModule("GeographicMap") ]
	[TSWidget] 
	[TSImportModule("igniteui-core/httpRequestUtil", "HttpRequestUtil")]
	[TSImportModule("igniteui-core/Uri", "Uri")]
	internal class BingMapsMapImagery : GeographicMapImagery {
		/// <summary>
		/// Returns an Externalized object for use from other language bindings.
		/// </summary>
		internal override Win.DataVisualization.GeographicMapImagery CreateExternalObject()
		{
			return new Win.DataVisualization.BingMapsMapImagery(this);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BingMapsMapImagery"/> class.
		/// </summary>
		public BingMapsMapImagery()
			: base(new BingMapsTileSource())
		{
			InitializeControl();
		}

		void InitializeControl()
		{
			// The view must be initialised before the URI is set, because setting
			// ActualBingImageryRestUri routes through OnPropertyUpdated rather than Validate, so
			// no request is started from the constructor.
			this.BingView.OnInit();
			// Seeds the fallback endpoint used when BingImageryRestUri is null;
			// InternalRequestMapSettings only uses this value if it is a well-formed absolute URI.
			this.ActualBingImageryRestUri = DefaultBingUri;
		}

		#region View
		/// <summary>
		///  Creates the specialized View for this Control
		/// </summary>
		/// <returns>The created View.</returns>
		protected override GeographicMapImageryView CreateView()
		{
			return new BingMapsMapImageryView(this);
		}

		/// <summary>
		/// We cast the base View to its specific type once for convenience.
		/// </summary>
		/// <param name="view"></param>
		protected override void OnViewCreated(GeographicMapImageryView view)
		{
			base.OnViewCreated(view);
			// BingView is assigned here, during base construction, so InitializeControl can call
			// BingView.OnInit right after the base constructor returns.
			BingView = (BingMapsMapImageryView)view;
		}

		[TSSuppressSynthesizedInitializer()]
		internal BingMapsMapImageryView BingView
		{
			get;
			set;
		}
		#endregion // View

		#region Public Properties

		#region IsInitialized
		/// <summary>
		/// Returns whether the Map Settings have been retrieved. 
		/// </summary>
		/// <value>
		/// True if the valid Map Settings for the current Api Key has been retrieved.
		/// </value>
		/// <remarks>
		/// 	<p class="body">
		/// If this property returns true, it means the Control is in a valid state to display the Microsoft Bing Map.
		/// </p>
		/// 	<p class="body">
		/// This property gets reset to false if the ApiKey property changes.
		/// </p>
		/// <p class="body">
		/// If properties are set to their default values, this property will get its value at the end of a call to RequestMapSettings.
		/// </p>
		/// <p class="body">
		/// Note that IsInitialized may be false even if a call to RequestMapSettings has completed due to various reasons like a network problem, proxy issues, etc.
		///</p>
		/// <p class="body">
		/// By setting IsDeferredLoad property to false, the RequestMapSettings method will be called internally.
		///	To subscribe to when this method is completed, the DataCompleted event can be used.
		///	To update this property at a customized time when it's a convenient moment, this can be read at that time.
		///	To see if the values retrieved are not complete or valid, the DataError event can be used.
		///	</p>
		/// <p class="body">
		/// Property change notifications for this property are not supported.
		///</p>
		/// </remarks>
		[WFWidgetCategory("Misc")]
		public bool IsInitialized
		{
			get;
			private set;
		}
		#endregion // IsInitialized

		#region IsDeferredLoad
		/// <summary>
		/// Determines if the Map Settings are automatically retrieved. 
		/// </summary>
		/// <value>
		/// False by default.
		/// </value>
		/// <remarks>
		/// <p class="body">
		/// IsDeferredLoad=True enables explicitly retrieving the map settings and associated tiles with the RequestMapSettings method.
		///	IsDeferredLoad=False means that this information is downloaded automatically as soon as the ApiKey, ImageryStyle, Culture, or BingImageryRestUri properties are set.
		///	</p>
		///<p class="body">
		/// By setting IsDeferredLoad property to false, the RequestMapSettings method will be called internally.
		///	To subscribe to when this method is completed, the DataCompleted event can be used.
		///	To update this property at a customized time when it's a convenient moment, this can be read at that time.
		///	To see if the values retrieved are not complete or valid, the DataError event can be used.
		///	</p>
		/// </remarks>
		public static readonly DependencyProperty IsDeferredLoadProperty = DependencyProperty.Register(IsDeferredLoadPropertyName, typeof(bool),
			typeof(BingMapsMapImagery), new PropertyMetadata(false, (o, e) => {
			((o as BingMapsMapImagery)).OnPropertyChanged(IsDeferredLoadPropertyName, e.OldValue, e.NewValue);
		}));

		internal const string IsDeferredLoadPropertyName = "IsDeferredLoad";

		/// <summary>
		/// Returns or sets whether the Map Settings are automatically retrieved. 
		/// </summary>
		/// <value>
		///  Returns or sets whether the Map Settings are automatically retrieved. 
		/// </value>
		/// <remarks>
		///  <p class="body">
		/// IsDeferredLoad=True enables explicitly retrieving the map settings and associated tiles with the RequestMapSettings method.
		///	IsDeferredLoad=False means that this information is downloaded automatically as soon as the ApiKey, ImageryStyle, Culture, or BingImageryRestUri properties are set.
		///	</p>
		///<p class="body">
		/// By setting IsDeferredLoad property to false, the RequestMapSettings method will be called internally.
		///	To subscribe to when this method is completed, the DataCompleted event can be used.
		///	To update this property at a customized time when it's a convenient moment, this can be read at that time.
		///	To see if the values retrieved are not complete or valid, the DataError event can be used.
		///	</p>
		/// <p class="body">
		/// Property change notifications for this property are not supported.
		///</p>
		/// </remarks>
		[WFWidgetCategory("Misc")]
		public bool IsDeferredLoad
		{
			get
			{
				return (bool)this.GetValue(IsDeferredLoadProperty);
			}
			set
			{
				this.SetValue(IsDeferredLoadProperty, value);
			}
		}
		#endregion // IsDeferredLoad

		#region TilePath
		/// <summary>
		/// Identifies the TilePath dependency property.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// If this value is not null, then the Tile REST Service from BingImageryRestUri will not be used, and this will
		/// be used as an explicit Http Path for the tiles.  
		/// If it is null, then IsInitialized will not be set until the Tile Path is received from the REST service.
		/// </p>
		/// </remarks>
		public static readonly DependencyProperty TilePathProperty = DependencyProperty.Register(
			nameof(TilePath), typeof(string), typeof(BingMapsMapImagery),
			new PropertyMetadata(null, (o, e) => {
				(o as BingMapsMapImagery).OnPropertyChanged(nameof(TilePath), e.OldValue, e.NewValue);
			})
		);


		internal const string TilePathPropertyName = "TilePath";

		/// <summary>
		/// Provides access to the TilePath dependency property.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// If this value is not null, then the Tile REST Service from BingImageryRestUri will not be used, and this will
		/// be used as an explicit Http Path for the tiles.  
		/// If it is null, then IsInitialized will not be set until the Tile Path is received from the REST service.
		/// </p>
		/// </remarks>
		[WFWidgetCategory("Behavior")]
		public string TilePath
		{
			get
			{
				return (string)this.GetValue(TilePathProperty);
			}
			set
			{
				this.SetValue(TilePathProperty, value);
			}
		}
		#endregion // TilePath

		#region ActualTilePath
		/// <summary>
		/// Provides access to the ActualTilePath dependency property.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// ActualTilePath reports back the TilePath that was retrieved from the REST service if TilePath is not set. 
		/// </p>
		/// <p class="body">
		/// This property will not have a valid value until the Map Settings have been retrieved.
		/// </p>
		/// <p class="body">
		/// Property change notifications for this property are not supported.
		///</p>
		/// </remarks>
		[WFWidgetDesignTimeHidden]
		public string ActualTilePath
		{
			get
			{
				return this._actualTilePath;
			}
			internal set
			{
				var oldActualTilePath = _actualTilePath;
				_actualTilePath = value;
				this.OnPropertyChanged(ActualTilePathPropertyName, oldActualTilePath, this._actualTilePath);
			}
		}
		string _actualTilePath;
		internal const string ActualTilePathPropertyName = "ActualTilePath";
		#endregion // ActualTilePath

		#region SubDomains
		/// <summary>
		///  Provides access to the SubDomains dependency property.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// SubDomains are substituted in for a {0} tag in the TilePath.
		/// If it is not specified, then the await retrieved after BingImageryRestUri has been retrieved.
		/// Setting this property explicitly will override any values found in the BingImageryRestUri retrieval.
		/// </p>
		/// </remarks>
		public static readonly DependencyProperty SubDomainsProperty = DependencyProperty.Register(nameof(SubDomains), typeof(ObservableCollection<string>),
			typeof(BingMapsMapImagery), new PropertyMetadata(null, OnSubDomainsChanged));

		static void OnSubDomainsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			((BingMapsMapImagery)d).OnPropertyChanged(SubDomainsPropertyName, e.OldValue, e.NewValue);
		}

		internal const string SubDomainsPropertyName = "SubDomains";

		/// <summary>
		///  Provides access to the SubDomains dependency property.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// SubDomains are substituted in for a {0} tag in the TilePath.
		/// If it is not specified, then the await retrieved after BingImageryRestUri has been retrieved.
		/// Setting this property explicitly will override any values found in the BingImageryRestUri retrieval.
		/// </p>
		/// </remarks>
		[WFWidgetCategory("Behavior")]
		public ObservableCollection<string> SubDomains
		{
			get
			{
				return (ObservableCollection<string>)GetValue(SubDomainsProperty);
			}
			set
			{
				SetValue(SubDomainsProperty, value);
			}
		}
		#endregion // SubDomains

		#region ActualSubDomains
		/// <summary>
		/// Provides access to the ActualSubDomains dependency property.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		///  This returns the actual String[] being used if SubDomains is not specified. 
		/// </p>
		/// <p class="body">
		/// This property will not contain valid values until the Map Settings have been retrieved.
		/// </p>
		/// <p class="body">
		/// Property change notifications for this property are not supported.
		///</p>
		/// </remarks>
		[WFWidgetDesignTimeHidden]
		public ObservableCollection<string> ActualSubDomains
		{
			get
			{
				return _actualSubDomains;
			}
			internal set
			{
				var oldActualSubDomains = _actualSubDomains;
				_actualSubDomains = value;
				OnPropertyChanged(ActualSubDomainsPropertyName, oldActualSubDomains, this._actualSubDomains);
			}
		}
		ObservableCollection<string> _actualSubDomains;
		internal const string ActualSubDomainsPropertyName = "ActualSubDomains";
		#endregion // ActualSubDomains 

		#region BingImageryRestUri
		/// <summary>
		///  Provides access to the BingImageryRestUri dependency property.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// BingImageryRestUri is used to retrieve the tile path information if TilePath and SubDomains are not specified.
		///	The results of the retrieval are stored in the ActualTilePath and ActualSubDomains properties.
		///	By default, this property will not have a value.
		/// </p>
		/// </remarks>
		[WFWidgetCategory("Behavior")]
		public string BingImageryRestUri
		{
			get
			{
				return this._bingImageryRestUri;
			}
			set
			{
				var oldBingImageryRestUri = this._bingImageryRestUri;
				this._bingImageryRestUri = value;
				this.OnPropertyChanged(BingImageryRestUriPropertyName, oldBingImageryRestUri, this._bingImageryRestUri);
			}
		}
		string _bingImageryRestUri;
		internal const string BingImageryRestUriPropertyName = "BingImageryRestUri";
		#endregion // BingImageryRestUri

		#region ActualBingImageryRestUri
		/// <summary>
		/// Provides access to the ActualBingImageryRestUri property.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		///  This returns the actual String used to retrieve the Microsoft REST Service is being used. 
		/// </p>
		/// <p class="body">
		/// This property will not contain valid values until the Map Settings have been retrieved.
		/// </p>
		/// <p class="body">
		/// Property change notifications for this property are not supported.
		///</p>
		/// </remarks>
		[WFWidgetDesignTimeHidden]
		public string ActualBingImageryRestUri
		{
			get
			{
				return this._actualBingImageryRestUri;
			}
			internal set
			{
				var oldActualBingImageryRestUri = this._actualBingImageryRestUri;
				this._actualBingImageryRestUri = value;
				this.OnPropertyUpdated(ActualBingImageryRestUriPropertyName, oldActualBingImageryRestUri, this._actualBingImageryRestUri);
			}
		}
		string _actualBingImageryRestUri;
		internal const string ActualBingImageryRestUriPropertyName = "ActualBingImageryRestUri";
		#endregion // ActualBingImageryRestUri

		#region CultureName
		/// <summary>
		/// Identifies the CultureName dependency property. 
		/// </summary>
		/// <value>
		///  use value of "en-US" for the United States
		/// </value>
		public static readonly DependencyProperty CultureNameProperty = DependencyProperty.Register(
			nameof(CultureName), typeof(string), typeof(BingMapsMapImagery),
			new PropertyMetadata("en-US", (o, e) => {
				(o as BingMapsMapImagery).OnPropertyChanged(nameof(CultureName), e.OldValue, e.NewValue);
			})
		);


		internal const string CultureNamePropertyName = "CultureName";

		/// <summary>
		/// Provides access to the CultureName dependency property.
		/// </summary>
		[WFWidgetCategory("Behavior")]
		public string CultureName
		{
			get
			{
				return (string)this.GetValue(CultureNameProperty);
			}
			set
			{
				this.SetValue(CultureNameProperty, value);
			}
		}
		#endregion // CultureName

		#region ApiKey
		/// <summary>
		///  Identifies the ApiKey dependency property.
		/// </summary>
		/// <value>
		///  The key string will have been provided to the developer when they registered their application.
		/// </value>
		public static readonly DependencyProperty ApiKeyProperty = DependencyProperty.Register(
			nameof(ApiKey), typeof(string), typeof(BingMapsMapImagery),
			new PropertyMetadata(string.Empty, (o, e) => {
				(o as BingMapsMapImagery).OnPropertyChanged(nameof(ApiKey), e.OldValue, e.NewValue);
			})
		);

		internal const string ApiKeyPropertyName = "ApiKey";

		/// <summary>
		/// Provides access to the ApiKey dependency property.
		/// </summary>
		[WFWidgetCategory("Behavior")]
		public string ApiKey
		{
			get
			{
				return (string)this.GetValue(ApiKeyProperty);
			}
			set
			{
				this.SetValue(ApiKeyProperty, value);
			}
		}
		#endregion // ApiKey

		#region ImageryStyle
		/// <summary>
		/// Identifies the ImageryStyle dependency property.
		/// </summary>
		/// <remarks>
		///  Valid Styles are:
		///  <p class="body">
		///  AerialAndLabels==>"A", Aerial==>"as", AerialWithLabels==>"ah",
		///  Road==>"r", Canvas==>"am" or "ar", MercatorDHybrid==>"h"
		///  </p>
		///  <p class="body">
		///  CanvasLight,CanvasGray==>"am" or "ar"
		///  Aerial==>"h"==>MIT says ==>"as" returns HTTP 404 bad request. but MercatorD=="h" returns an aerial view as well. This might be for hybrid.
		/// </p>
		///  <p class="body">
		/// There is no longer a PointOfInterest style, but you can get an overlay image instead of just using the Hybrid style to get labels.
		///  This overlay can be blended with other styles to get the desired results.
		/// </p>
		/// 	<p class="body">
		///Microsoft README:  One of the following imagery set names:
		///		Aerial ("Aerial" or "A")
		///		Aerial without labels ("AerialWithoutLabels" or "as")
		///		Aerial with labels ("AerialWithLabels" or "ah")
		///		Road ("Road" or "r")
		///		Ordnance Survey ("OrdnanceSurvey" or "o")
		///		Collins Bart ("CollinsBart")
		///		Line Color Map 1 ("LineColorMap1") or
		///		Line Color Map 2 ("LineColorMap2").
		///		Street side imagery ("Birdseye")
		///		OrthoAerial ("OrthoAerial") or
		///		Viewpoint ("Viewpoint")
		/// </p>
		/// </remarks>	
		public static readonly DependencyProperty ImageryStyleProperty = DependencyProperty.Register(
			nameof(ImageryStyle), typeof(BingMapsImageryStyle), typeof(BingMapsMapImagery),
			new PropertyMetadata(BingMapsImageryStyle.AerialWithLabels, (o, e) => {
				(o as BingMapsMapImagery).OnPropertyChanged(nameof(ImageryStyle), e.OldValue, e.NewValue);
			})
		);

		internal const string ImageryStylePropertyName = "ImageryStyle";

		/// <summary>
		/// Gets/sets the style to be used.
		/// </summary>
		/// <remarks>
		///  Valid Styles are:
		///  <p class="body">
		///  AerialAndLabels==>"A", Aerial==>"as", AerialWithLabels==>"ah",
		///  Road==>"r", Canvas==>"am" or "ar", MercatorDHybrid==>"h"
		///  </p>
		///  <p class="body">
		///  CanvasLight,CanvasGray==>"am" or "ar"
		///  Aerial==>"h"==>MIT says ==>"as" returns HTTP 404 bad request. but MercatorD=="h" returns an aerial view as well. This might be for hybrid.
		/// </p>
		///  <p class="body">
		/// There is no longer a PointOfInterest style, but you can get an overlay image instead of just using the Hybrid style to get labels.
		///  This overlay can be blended with other styles to get the desired results.
		/// </p>
		/// 	<p class="body">
		///Microsoft README:  One of the following imagery set names:
		///		Aerial ("Aerial" or "A")
		///		Aerial without labels ("AerialWithoutLabels" or "as")
		///		Aerial with labels ("AerialWithLabels" or "ah")
		///		Road ("Road" or "r")
		///		Ordnance Survey ("OrdnanceSurvey" or "o")
		///		Collins Bart ("CollinsBart")
		///		Line Color Map 1 ("LineColorMap1") or
		///		Line Color Map 2 ("LineColorMap2").
		///		Street side imagery ("Birdseye")
		///		OrthoAerial ("OrthoAerial") or
		///		Viewpoint ("Viewpoint")
		/// </p>
		/// </remarks>		
		[WFWidgetCategory("Appearance")]
		public BingMapsImageryStyle ImageryStyle
		{
			get
			{
				return (BingMapsImageryStyle)this.GetValue(ImageryStyleProperty);
			}
			set
			{
				this.SetValue(ImageryStyleProperty, value);
			}
		}
		#endregion // ImageryStyle
		#endregion // Public Properties

		#region Public Methods
		/// <summary>
		///	Explicitly retrieve the Map Settings and associated tiles.
		/// </summary>
		public void RequestMapSettings()
		{
			this.RequestMapSettings(true);
		}
		#endregion // Public Methods
		#region Private Methods

		/// <summary>
		/// calledByUser lets an explicit RequestMapSettings call go through even when
		/// IsDeferredLoad is true; automatic calls from Validate pass false.
		/// </summary>
		void RequestMapSettings(bool calledByUser)
		{
			// An explicit TilePath or SubDomains means the REST lookup is skipped entirely, and
			// IsInitialized is left as it was.
			if (!this.ShouldRestBeUsed()) return;
			// The work is posted to the current synchronization context, so this must run on a
			// thread that has one; with no context, SynchronizationContext.Current is null and the
			// call throws.
			this._requestContext = SynchronizationContext.Current;
			SynchronizationContext.Current.Post((o) =>
			{
				this.InternalRequestMapSettings(calledByUser);
			}, null);
		}

		bool ShouldRestBeUsed()
		{
			// REST is used only when both TilePath and SubDomains are null; setting either one
			// alone is enough to suppress the request.
			if (this.TilePath == null &&
					this.SubDomains == null)
				return true;
			return false;
		}

		void Validate()
		{
			// IsInitialized is cleared first so it stays false until a request actually starts; an
			// invalid key clears the actual tile path and subdomains.
			this.IsInitialized = false;
			if (!this.IsValidApiKey())
			{
				UpdateActualTilePathAndSubDomain("", null);
				return;
			}
			if (!this.IsDeferredLoad)
				this.RequestMapSettings(false);
		}
		bool IsValidApiKey()
		{
			// A key shorter than 20 characters is treated as invalid without contacting the
			// service, so short keys never cause a network request.
			if (string.IsNullOrEmpty(this.ApiKey) || this.ApiKey.Length < 20)
				return false;
			return true;
		}

		void CancelPendingRequest()
		{
			// Only the most recent request is tracked; Abort ends it, and its callback then lands
			// in the EndGetResponse catch, which clears the actual values.
			if (this._pendingBingRequest != null)  
				_pendingBingRequest.Abort();  
			
		}

		void UpdateActualTilePathAndSubDomain(string tilePath, List<string> subDomains)
		{
			// Network callbacks arrive on a worker thread, so the property updates and the view
			// re-init are marshalled back through the current context, or the one captured when
			// the request was queued.
			(SynchronizationContext.Current ?? this._requestContext).Post((o) =>
			{
				if (tilePath != this.ActualTilePath)
					this.ActualTilePath = tilePath;
				// A new collection is built on every call, so the reference comparison below is
				// always true whenever subDomains is non-null, and ActualSubDomains is reassigned
				// every time.
				var subDomainsValue = subDomains == null ? null : new ObservableCollection<string>(subDomains);
				if (this.ActualSubDomains != subDomainsValue)
					this.ActualSubDomains = subDomainsValue;
				this.BingView.OnInit();
			}, null);
		}

		void InternalRequestMapSettings(bool calledByUser) 
		{
			// This is rechecked after the post because IsDeferredLoad may have changed between
			// queueing and running.
			if (!calledByUser && this.IsDeferredLoad) 
				return;
			if (!this.IsValidApiKey()) {
				this.IsInitialized = false;
				this.UpdateActualTilePathAndSubDomain("", null);
				return;
			}
			// IsInitialized turns true once a request is about to be issued, before any response
			// arrives; a later failure only clears the tile path.
			this.IsInitialized = true;

			string path = null;

			// A non-null but malformed BingImageryRestUri leaves path null; it does not fall back
			// to ActualBingImageryRestUri.
			if (BingImageryRestUri != null) {
				if (Uri.IsWellFormedUriString((string)BingImageryRestUri, UriKind.Absolute))
					path = this.BingImageryRestUri;
			}
			else if(Uri.IsWellFormedUriString((string)this.ActualBingImageryRestUri, UriKind.Absolute))
				path = this.ActualBingImageryRestUri;

			if (path == null) {
				this.UpdateActualTilePathAndSubDomain("", null);
				return;
			}
			var styleEnum = this.ImageryStyle;
			// The enum name is appended directly to the base path, so the base must end with "/".
			// For example, the default becomes ".../Imagery/Metadata/AerialWithLabels".
			path += styleEnum;
			// include=ImageryProviders is added to the query. The key is appended without URL
			// encoding.
			string api = "key=" + this.ApiKey + "&include=ImageryProviders";
			string fullQuery = path + "?" + api;
			// This overwrites the previous request reference without aborting it; cancellation
			// only happens through CancelPendingRequest.
			this._pendingBingRequest = WebRequest.Create(fullQuery);
			this._pendingBingRequest.BeginGetResponse(this.GetResponseCompleted, this._pendingBingRequest);
		}
		void GetResponseCompleted(IAsyncResult res) {
			var req = (HttpWebRequest)res.AsyncState;
			// AsyncState is the request itself, passed in BeginGetResponse. The cast to
			// HttpWebRequest assumes an http or https URI.
			if (req.HaveResponse == false) {
				this.UpdateActualTilePathAndSubDomain("", null);
				return;
			}
			WebResponse resp;
			try {
				resp = req.EndGetResponse(res);
			} catch (Exception) {
				this.UpdateActualTilePathAndSubDomain("", null);
				return;
			}
			var responseContent = resp.GetResponseStream();
			var jsonSerializer = new DataContractJsonSerializer(typeof(BingResponse));
			BingResponse dataContract;
			try {
				dataContract = (BingResponse)jsonSerializer.ReadObject(responseContent);
			} catch (Exception) {
				this.UpdateActualTilePathAndSubDomain("", null);
				return;
			}
			// A response with no resource sets or no resources returns without clearing, so the
			// previous actual tile path and subdomains are kept.
			if (dataContract.ResourceSets == null || dataContract.ResourceSets.Count < 1 ||
				dataContract.ResourceSets[0].Resources == null || dataContract.ResourceSets[0].Resources.Count < 1) 
				return;
			// Only the first resource of the first set is used; any further entries are ignored.
			string tilePath = dataContract.ResourceSets[0].Resources[0].ImageUrl;
			var subDomains = dataContract.ResourceSets[0].Resources[0].ImageUrlSubdomains;
			UpdateActualTilePathAndSubDomain(tilePath,subDomains);
		}

		/// <summary>
		/// Item edits inside the subdomain collection are reported as a SubDomains change, with the
		/// same collection as both old and new value, so listeners still refresh.
		/// </summary>
		void ActualSubDomains_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			this.View.NeedsRefresh();
			this.Validate();
			this.OnPropertyChanged(SubDomainsPropertyName, this.ActualSubDomains, this.ActualSubDomains);
		}

		#endregion // Private Methods

		#region Private Members
		private const string DefaultBingUri = "http://dev.virtualearth.net/REST/v1/Imagery/Metadata/";
		WebRequest _pendingBingRequest = null;
		SynchronizationContext _requestContext = null;
		#endregion // Private Members

		private void OnPropertyChanged(string propertyName, object oldValue, object newValue) {
		    var p = propertyName;
		    var ow = this;
		    switch (p) {
		        // A change to the key or to deferral re-runs validation, which may queue a new
		        // settings request.
		        case ApiKeyPropertyName:
		        case IsDeferredLoadPropertyName:
		            ow.Validate();
		            break;
		        case TilePathPropertyName:
		            ow.CancelPendingRequest();
		            // An explicit TilePath is copied straight into ActualTilePath. If it is null
		            // or empty, the ActualTilePath case then re-validates.
		            ow.ActualTilePath = (string)newValue;
		            ow.BingView.OnTilePathPropertyChanged();
		            ow.View.NeedsRefresh();
		            break;
		        case CultureNamePropertyName:
		            ow.BingView.OnCultureNamePropertyChanged();
		            ow.View.NeedsRefresh();
		            break;
		        case ImageryStylePropertyName:
		            ow.Validate();
		            break;
		        case SubDomainsPropertyName:
		            {
		                ow.CancelPendingRequest();
		                var oldValue2 = (ObservableCollection<string>)oldValue;
		                var newValue2 = (ObservableCollection<string>)newValue;
		                // The handler is detached from the previous collection before the swap, so
		                // an old list no longer triggers refreshes.
		                if (ow.ActualSubDomains != null)
		                    ow.ActualSubDomains.CollectionChanged -= ow.ActualSubDomains_CollectionChanged;
		                ow.ActualSubDomains = newValue2;
		                // This checks ActualSubDomains, which was just set to newValue2, so
		                // newValue2 is the collection that is subscribed.
		                if (ow.ActualSubDomains != null)
		                    newValue2.CollectionChanged += ow.ActualSubDomains_CollectionChanged;

		                ow.BingView.OnSubDomainsPropertyChanged();
		                ow.View.NeedsRefresh();
		            }
		            break;
		        case ActualTilePathPropertyName:
		            // Only a null or empty ActualTilePath re-triggers validation. A failed lookup
		            // therefore schedules a retry if the key is valid and loading is not deferred.
		            if (!string.IsNullOrEmpty((string)newValue))
		                break;
		            ow.Validate();
		            break;
		        case BingImageryRestUriPropertyName:
		            // Setting ActualBingImageryRestUri goes through OnPropertyUpdated and does not
		            // come back here, so the cancel and validate are done explicitly.
		            ow.ActualBingImageryRestUri = (string)newValue;
		            ow.CancelPendingRequest();
		            ow.Validate();
		            break;
		        case ActualBingImageryRestUriPropertyName:
		            ow.CancelPendingRequest();
		            ow.Validate();
		            break;
		    }
            // Every property, handled or not, is forwarded to OnPropertyUpdated after the local
            // reaction.
            this.OnPropertyUpdated(propertyName, oldValue, newValue);
		}
	}
}
