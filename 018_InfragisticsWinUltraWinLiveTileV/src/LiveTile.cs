using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Utils = Infragistics.Shared.Serialization.Utils;
using Infragistics.Win.UltraWinLiveTileView.Internal;

namespace Infragistics.Win.UltraWinLiveTileView
{
    #region LiveTile Class

	/// <summary>
    /// Represents a live <see cref="UltraLiveTileView"/> <see cref="TileBase"/> object which can expose multiple <see cref="LiveTileView"/>s each containing a <see cref="IFramesCollection"/> with <see cref="ITileFrame"/> objects for rendering tile content.
	/// </summary>
	/// <remarks>
	/// <para class="body">Live tiles provide visually engaging snippets of relevant information to allow the end user to browse many sources of information with ease. By updating the tile’s content with new information, the end user can see what’s new at all times. There’s no need to stop what they’re doing and open the app to check for new info.</para>
	/// </remarks>
	/// <seealso cref="UltraLiveTileView"/>
	/// <seealso cref="TileBase"/>
	/// <seealso cref="StaticTile"/>
    [TypeConverter(typeof(TileBase.TileTypeConverter))]
    [Serializable]
	public class LiveTile : TileBase, ISerializable, ITileViewOwner, IPropChangeNotify, IAppearanceSetOwner
    {
        #region Constants

        internal static readonly TimeSpan DefaultFrameInterval = TimeSpan.FromSeconds(5);
        internal const TileFrameAnimation DefaultFrameAnimation = TileFrameAnimation.SlideFromBottom;

        #endregion Constants

        #region Member Variables

        private LiveTileLogo logo;
        private TimeSpan? frameInterval;
        private TileFrameAnimation? frameAnimation;
        private LiveTileView defaultView;
        private CultureSpecificLiveTileViewsCollection cultureSpecificViews;
        private LiveTileBadge badge;
        private bool frameChangingEnabled = true;

        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// Creates a new <see cref="LiveTile"/> object.
        /// </summary>
        public LiveTile()
        { }

        #endregion Constructors

        #region Base class overrides


        #region DefaultToolTipText

        /// <summary>
        /// Gets the value of the <see cref="TileBase.ToolTipText"/>.
        /// </summary>
        protected override string DefaultToolTipText
        {
            get
            {
                // The logo is only consulted when it holds serializable state. This avoids
                // creating an empty logo through the lazy Logo getter.
                LiveTileLogo logo = this.ShouldSerializeLogo() ? this.Logo : null;

                return logo != null && logo.ShouldSerializeShortName()
                    ? logo.ShortName
                    : base.DefaultToolTipText;
            }
        }
        #endregion //DefaultToolTipText

		#region CurrentContent

		internal override ITileContent CurrentContent
		{
			get
			{
				LiveTileView view = this.CurrentView;
				return view != null ? view.CurrentContent : null;
			}
		}
		#endregion //CurrentContent

		#region HasWideFrames

		/// <summary>
		/// Returns true if the <see cref="CurrentView"/> returns true from <see cref="LiveTileView.HasWideFrames"/>
		/// </summary>
        /// <seealso cref="TileBase.CurrentSize"/>
        /// <seealso cref="TileBase.CurrentSizeResolved"/>
		protected override bool HasWideFrames
		{
			get
			{
				LiveTileView view = this.CurrentView;
				return view != null ? view.HasWideFrames : false;
			}
		}
		#endregion //HasWideFrames

		#region HasLargeFrames

		/// <summary>
		/// Returns true if the <see cref="CurrentView"/> returns true from <see cref="LiveTileView.HasLargeFrames"/>
		/// </summary>
        /// <seealso cref="TileBase.CurrentSize"/>
        /// <seealso cref="TileBase.CurrentSizeResolved"/>
		protected override bool HasLargeFrames
		{
			get
			{
				LiveTileView view = this.CurrentView;
				return view != null ? view.HasLargeFrames : false;
			}
		}
		#endregion //HasLargeFrames

		#region OnAddedToCollection

		/// <summary>
		/// Verifies wether the <see cref="TileBase"/> should be registered for frame switching.
		/// </summary>
		/// <seealso cref="TileBase.OnRemovedFromCollection"/>
		protected internal override void OnAddedToCollection()
		{
			this.VerifyFrameSwitching();
		}
		#endregion //OnAddedToCollection

		#region OnRemovedFromCollection

		/// <summary>
		/// Verifies wether the <see cref="TileBase"/> should be unregistered for frame switching.
		/// </summary>
        /// <seealso cref="TileBase.OnAddedToCollection"/>
		protected internal override void OnRemovedFromCollection()
		{
			this.VerifyFrameSwitching();
		}
		#endregion //OnRemovedFromCollection

		#region VerifyFrameSwitching

		private void VerifyFrameSwitching()
		{
			UltraLiveTileView tileView = this.Control;
			// Registration is skipped while the control is initializing. Tiles added in that phase
			// are not verified by this call.
			FrameManager frameManager = tileView == null || tileView.IsInitializing ? null : tileView.FrameManager;

			if (frameManager != null)
				frameManager.VerifyTile(this);
		}
		#endregion //VerifyFrameSwitching

        #region ResolveTileSizing

        /// <summary>
        /// Removes sizes not supported by the live tile frame collections
        /// </summary>
        /// <param name="value">The value which will be resolved. During input the value<br />
        /// will contain the sizes indicating which sizes are possible for the tile.</param>
        protected override void ResolveTileSizing(ref TileSizing value)
        {
            // Strips sizes the current view has no frames for. For example, an input of Wide2x1 |
            // Large4x4 with only wide frames leaves Wide2x1.
            if (!this.HasWideFrames)
                value &= ~(TileSizing.Wide2x1);

            if (!this.HasLargeFrames)
                value &= ~(TileSizing.Large4x4);
        }
        #endregion //ResolveTileSizing

		#region OnSizeChanged

		/// <summary>
        /// Overridden. Called when the <see cref="TileBase.CurrentSize"/> has changed.
		/// </summary>
        /// <param name="newSize">The new <see cref="TileBase.CurrentSize"/>.</param>
        protected override void OnSizeChanged(TileSize newSize)
        {
			UltraLiveTileView tileView = this.Control;

			AnimationManager animationManager = tileView != null ? tileView.AnimationManager : null;

			// The tile is first removed from any running animation, because the old size's
			// animation no longer fits. It is then re-registered for frame switching at the
			// current frame's interval.
			if (animationManager != null)
				animationManager.Remove(this);

			TimeSpan interval = TimeSpan.Zero;

			// Registers only when the current frames collection holds more than one frame. The
			// interval comes from the frame at CurrentFrameIndex and may be zero if that index
			// yields no frame.
			if (tileView != null && this.frameChangingEnabled && this.HasMultipleFramesHelper(out interval) && interval > TimeSpan.Zero) {
				tileView.FrameManager.Register(this, DateTime.Now, interval);
			}
        }
		#endregion //OnSizeChanged		

		#region ResolveCollapsedImage

		internal override Image ResolveCollapsedImage(out ImageScaling scaling, out Color transparentColor, out string text)
		{
			text = null;
			// These are the defaults returned when there is no logo image: null text,
			// FillWhenLarger scaling and a transparent color.
			scaling = ImageScaling.FillWhenLarger;
			transparentColor = Color.Transparent;

			// Checking ShouldSerializeLogo before reading Logo keeps the getter from allocating a
			// logo. An image takes precedence over the short name. A set image that resolves to
			// null yields no image and no text.
			if (this.ShouldSerializeLogo())
			{
				LiveTileLogo tileLogo = this.Logo;

				if (tileLogo.ShouldSerializeImage())
				{
					scaling = tileLogo.Image.Scaling;
					transparentColor = tileLogo.Image.TransparentColorResolved;

					Image image = tileLogo.Image.ImageResolved;

					if (image != null)
						return image;
				}
				else if (tileLogo.ShouldSerializeShortName())
				{
					text = tileLogo.ShortName;
				}
			}

			return null;
		}
		#endregion //ResolveCollapsedImage
    
		#region ProcessPropChange

        /// <summary>
        /// Notifies the object of a property change.
        /// </summary>
        /// <param name="propChange">Change info</param>
        internal override void ProcessPropChange(PropChangeInfo propChange)
		{
			UltraLiveTileView tileView = this.Control;
			// Without a control there is no frame manager to update, so property changes are
			// ignored here.
			FrameManager frameManager = tileView == null ? null : tileView.FrameManager;

			if (frameManager == null)
				return;

			bool verify = false;

			// go through the property change list checking for relevant properties
			for ( PropChangeInfo pci = propChange; pci != null; pci = pci.Trigger )
			{
				if (pci.PropId is PropertyIds)
				{
					PropertyIds propId = (PropertyIds)pci.PropId;

					switch(propId)
					{
						case PropertyIds.Interval:
						case PropertyIds.FrameInterval:
						case PropertyIds.FrameChangingEnabled:
							verify = true;
							break;
					}
				}
			}

			if (verify)
			{
				// if a frame change was explicitly disabled, we can disconnect
				if (this.frameChangingEnabled == false)
				{
					// remove it from the frame manager
					frameManager.Unregister(this);
					return;
				}

                LiveTileView view = this.CurrentView;
				ITileFrame currentFrame = view != null ? view.CurrentFrame : null;

				if (currentFrame != null)
				{
					TimeSpan interval = currentFrame.Interval;

					// A frame whose interval is zero or negative is never registered, so that
					// frame stays on screen until something else re-verifies the tile.
					if (interval > TimeSpan.Zero)
						frameManager.Register(this, DateTime.Now, interval);
				}
			}
        }
        #endregion //ProcessPropChange

		#region ShouldSerializeHelper
        /// <summary>
        /// True when any LiveTile-specific state differs from its defaults. Badge is not considered
        /// because it is runtime-only state.
        /// </summary>
        internal override bool ShouldSerializeHelper(bool typeConverter = false)
		{
			bool value = false;

			return value
				|| base.ShouldSerializeHelper(typeConverter)
				|| this.ShouldSerializeCultureSpecificViews()
				|| this.ShouldSerializeDefaultView()
				|| this.ShouldSerializeFrameAnimation()
				|| this.ShouldSerializeFrameChangingEnabled()
				|| this.ShouldSerializeFrameInterval()
				|| this.ShouldSerializeLogo()
				;
		}
		#endregion //ShouldSerializeHelper
        

        #endregion Base class overrides

        #region Properties

        #region Public Properties

			#region Badge

			internal LiveTileBadge Badge
			{
				get { return this.badge; }
				set
				{
					this.badge = value;
				}
			}

			#endregion // Badge

			#region CurrentView

			/// <summary>
			/// Gets the <see cref="LiveTileView"/> which is the most appropriate for the <see cref="UltraWinLiveTileView.Control"/>'s <see cref="UltraLiveTileView.Culture"/>.
			/// </summary>
			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public LiveTileView CurrentView
			{
				get
				{
					UltraLiveTileView control = this.Control;
					// Uses the thread's current culture when the tile is not in a control.
					CultureInfo culture = control != null ? control.Culture : CultureInfo.CurrentCulture;

					return this.GetView(culture);
				}
			}

			internal LiveTileView GetView(CultureInfo culture)
			{
				// With no culture-specific views, the lookup is skipped and DefaultView is
				// returned. That getter creates the default view on demand, so this never returns
				// null.
				if (!this.ShouldSerializeCultureSpecificViews())
					return this.DefaultView;

				CultureSpecificLiveTileView view = null;

				// Looks up by the culture's name string, e.g. "de-DE". The second argument is
				// passed as true. The default view is used when nothing is found.
				if (this.CultureSpecificViews.TryGetValue(culture.ToString(), true, out view))
					return view;

				return this.DefaultView;
			}
			#endregion //CurrentView

			#region CurrentSizeResolved

			/// <summary>
			/// Returns the first of the <see cref="TileBase.CurrentSize"/> or the available sizes from the <see cref="CurrentView"/>.
			/// </summary>
			/// <seealso cref="TileBase.CurrentSize"/>
			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public override TileSize CurrentSizeResolved
			{
				get
				{
					TileSize size = TileSize.Medium;
					TileSize currentSize = this.CurrentSize;

					LiveTileView currentView = this.CurrentView;

					// CurrentView is dereferenced without a null check in the Wide and Large
					// cases. Small and Medium pass through unchanged. Wide or Large fall back to
					// Medium when the view lacks frames of that shape.
					switch (currentSize)
					{
						// small and medium don't vary
						case TileSize.Small:
						case TileSize.Medium:
							size = currentSize;
							break;
						case TileSize.Wide:
							size = currentView.HasWideFrames
								? TileSize.Wide
								: TileSize.Medium;
							break;
						case TileSize.Large:
							size = currentView.HasLargeFrames
								? TileSize.Large
								: TileSize.Medium;
							break;
					}

					return size;
				}
			}
			#endregion //CurrentSizeResolved

            #region FrameAnimation

			/// <summary>
			/// Determines the transition effect used by the control when switching between two <see cref="ITileFrame"/> objects.
			/// </summary>
			[LocalizedDescription("LD_LiveTile_FrameAnimation")]
			[LocalizedCategory("LC_Misc")]
			public TileFrameAnimation FrameAnimation
			{
				get
				{
					// An unset animation reads as SlideFromBottom. The nullable keeps "unset"
					// separate from an explicit SlideFromBottom for serialization.
					return this.frameAnimation.HasValue ? this.frameAnimation.Value : DefaultFrameAnimation;
				}
				set
				{
					// The first assignment always notifies, even if it equals the default, so that
					// explicit value is then serialized. Validation happens only when the value
					// actually changes.
					if (!this.frameAnimation.HasValue || value != this.frameAnimation.Value)
					{
						TileViewUtilities.ValidateEnum("FrameAnimation", typeof(TileFrameAnimation), value);
						this.frameAnimation = value;
						this.NotifyPropChange(PropertyIds.FrameAnimation);
					}
				}
			}

			protected bool ShouldSerializeFrameAnimation()
			{
				return this.frameAnimation.HasValue;
			}


			protected void ResetFrameAnimation()
			{
				this.frameAnimation = default(TileFrameAnimation?);
				this.NotifyPropChange(PropertyIds.FrameAnimation);
			}

            #endregion // FrameAnimation

            #region FrameInterval

			/// <summary>
			/// Determines how long a frame will display if there are multiple <see cref="ITileFrame"/> objects in a single <see cref="IFramesCollection"/>.
			/// </summary>
			[LocalizedDescription("LD_LiveTile_FrameInterval")]
			[LocalizedCategory("LC_Misc")]
			public TimeSpan FrameInterval
			{
				get
				{
					// An unset interval reads as five seconds.
					return this.frameInterval.HasValue ? this.frameInterval.Value : DefaultFrameInterval;
				}
				set
				{
					// The value is not range-checked. Zero or negative intervals are accepted as
					// given.
					if (!this.frameInterval.HasValue || value != this.frameInterval.Value)
					{
						this.frameInterval = value;
						this.NotifyPropChange(PropertyIds.FrameInterval);
					}
				}
			}

			protected bool ShouldSerializeFrameInterval()
			{
				return this.frameInterval.HasValue;
			}


			protected void ResetFrameInterval()
			{
				this.frameInterval = default(TimeSpan?);
				this.NotifyPropChange(PropertyIds.FrameInterval);
			}
            #endregion // FrameInterval

			#region FrameChangingEnabled

			/// <summary>
			/// Determines whether the control should support multiple <see cref="ITileFrame"/> objects in a single exposed <see cref="IFramesCollection"/>
			/// </summary>
			[LocalizedDescription("LD_LiveTile_FrameChangingEnabled")]
			[LocalizedCategory("LC_Misc")]
			public bool FrameChangingEnabled
			{
				get
				{
					return this.frameChangingEnabled;
				}
				set
				{
					if (value != this.frameChangingEnabled)
					{
						this.frameChangingEnabled = value;
						this.NotifyPropChange(PropertyIds.FrameChangingEnabled);
					}
				}
			}

			protected bool ShouldSerializeFrameChangingEnabled()
			{
				// Only false is persisted, since true is the field's initial value.
				return this.frameChangingEnabled == false;
			}


			protected void ResetFrameChangingEnabled()
			{
				this.frameChangingEnabled = true;
				this.NotifyPropChange(PropertyIds.FrameChangingEnabled);
			}

			#endregion FrameChangingEnabled

			#region HasMultipleFrames

			internal bool HasMultipleFrames
			{
				get
				{
					TimeSpan interval = TimeSpan.Zero;
					return this.HasMultipleFramesHelper(out interval);
				}
			}

			/// <summary>
			/// The out interval is the current frame's interval, or zero when there is no view, no
			/// frames or no frame at the index. The result is true only for more than one frame.
			/// </summary>
			internal bool HasMultipleFramesHelper(out TimeSpan interval)
			{
				interval = TimeSpan.Zero;

				LiveTileView currentView = this.CurrentView;
				IFramesCollection frames = currentView != null ? currentView.CurrentFrames : null;

				if (frames != null)
				{
					ITileFrame frame = frames.GetFrame(currentView.CurrentFrameIndex);
					interval = frame != null ? frame.Interval : TimeSpan.Zero;
					return frames.Count > 1;
				}

				return false;
			}
			#endregion //HasMultipleFrames

            #region Logo

			/// <summary>
			/// Returns or sets a reference to the object responsible for initializing the image and text displayed in the <see cref="TileBase.CollapsedStateImage"/> and/or the <see cref="TileBase.NotificationImage"/>
			/// </summary>
			[LocalizedDescription("LD_LiveTile_Logo")]
			[LocalizedCategory("LC_Misc")]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public LiveTileLogo Logo
			{
				get
				{
					// Created on first access and owned by this tile. After that,
					// ShouldSerializeLogo decides whether it is persisted.
					if (this.logo == null)
						this.logo = new LiveTileLogo(this);

					return this.logo;
				}
			}

			protected internal bool ShouldSerializeLogo()
			{
				return this.logo != null && this.logo.ShouldSerialize();
			}

			protected void ResetLogo()
			{
				if (this.logo != null)
					this.logo.Reset();
			}

			#endregion // Logo

			#region DefaultView

			/// <summary>
			/// Returns a reference to the <see cref="LiveTileView"/> used if the <see cref="UltraWinLiveTileView.Control"/>'s <see cref="UltraLiveTileView.Culture"/> does not match any of the locales for the <see cref="TileBase.CultureSpecificViews"/>.
			/// </summary>
			/// <seealso cref="CultureSpecificViews"/>
			[LocalizedDescription("LD_LiveTile_DefaultView")]
			[LocalizedCategory("LC_Misc")]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public LiveTileView DefaultView
			{
				get
				{
					if ( null == this.defaultView )
						this.defaultView = new LiveTileView(this);
					return this.defaultView;
				}
			}

			protected bool ShouldSerializeDefaultView()
			{
				return this.defaultView != null && this.defaultView.ShouldSerialize();
			}


			protected void ResetDefaultView()
			{
				if (this.defaultView != null)
					this.defaultView.Reset();
			}
			#endregion //DefaultView

			#region CultureSpecificViews

			/// <summary>
			/// Returns a reference to the collection of <see cref="CultureSpecificLiveTileView"/> objects.
			/// </summary>
			[LocalizedDescription("LD_LiveTile_CultureSpecificViews")]
			[LocalizedCategory("LC_Misc")]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public CultureSpecificLiveTileViewsCollection CultureSpecificViews
			{
				get
				{
					if ( null == this.cultureSpecificViews)
						this.cultureSpecificViews = new CultureSpecificLiveTileViewsCollection(this);
					return this.cultureSpecificViews;
				}
			}

			protected bool ShouldSerializeCultureSpecificViews()
			{
				// An empty collection counts as unset, so GetView falls back to DefaultView.
				return this.cultureSpecificViews != null && this.cultureSpecificViews.Count > 0;
			}


			protected void ResetCultureSpecificViews()
			{
				if (this.cultureSpecificViews != null)
					this.cultureSpecificViews.Clear();
			}
			#endregion CultureSpecificViews
		#endregion Public Properties

		#endregion Properties

        #region Methods

        #region Public Methods

            #region ClearBadgeNotification None

            /// <summary>
            /// Removes any badge notification currently displayed by the tile.
            /// </summary>
            public void ClearBadgeNotification()
            {
                this.SendBadgeNotification(TileBadgeGlyph.None, 0, 0, TimeSpan.Zero, verify: false);
            }
            #endregion //ClearBadgeNotification None

            #region SendBadgeNotification TileGlyphkind

            /// <summary>
            /// Sends a notification for the <see cref="LiveTile"/> to show a glyph from the specified <paramref name="glyph"/> for the given <paramref name="expiration"/>
            /// </summary>
            /// <param name="glyph">The glyph to show in the badge</param>
            /// <param name="expiration">The <see cref="TimeSpan"/> after which the notification expires.</param>
            /// <seealso cref="ClearBadgeNotification"/>
            /// <seealso cref="SendBadgeNotification(int,TimeSpan)"/>
            /// <seealso cref="SendBadgeNotification(int,int,TimeSpan)"/>
            public void SendBadgeNotification(TileBadgeGlyph glyph, TimeSpan expiration)
            {
                this.SendBadgeNotification(glyph, 0, 0, expiration, verify: true);
            }
            #endregion //SendBadgeNotification TileGlyphkind

            #region SendBadgeNotification int expiration

            /// <summary>
            /// Sends a notification for the <see cref="LiveTile"/> to show a numeric value with a maximum value of 99 where the notification is valid for the specified <paramref name="expiration"/>.
            /// </summary>
            /// <param name="numericValue">The value to display</param>
            /// <param name="expiration">The <see cref="TimeSpan"/> after which the notification expires.</param>
            /// <seealso cref="ClearBadgeNotification"/>
            /// <seealso cref="SendBadgeNotification(TileBadgeGlyph,TimeSpan)"/>
            /// <seealso cref="SendBadgeNotification(int,int,TimeSpan)"/>
            public void SendBadgeNotification(int numericValue, TimeSpan expiration)
            {
                this.SendBadgeNotification(TileBadgeGlyph.None, numericValue, LiveTileBadge.DefaultMaxNumericValue, expiration, verify: true);
            }
            #endregion //SendBadgeNotification int expiration

            #region SendBadgeNotification int int expiration

            /// <summary>
            /// Sends a notification for the <see cref="LiveTile"/> to show a numeric value with the specified maximum value where the notification is valid for the specified <paramref name="expiration"/>.
            /// </summary>
            /// <param name="numericValue">The value to display</param>
            /// <param name="maxValue">The maximum value above which the value will be indicated as maximum value + '+'</param>
            /// <param name="expiration">The <see cref="TimeSpan"/> after which the notification expires.</param>
            /// <seealso cref="ClearBadgeNotification"/>
            /// <seealso cref="SendBadgeNotification(TileBadgeGlyph,TimeSpan)"/>
            /// <seealso cref="SendBadgeNotification(int,TimeSpan)"/>
            public void SendBadgeNotification(int numericValue, int maxValue, TimeSpan expiration)
            {
                this.SendBadgeNotification(TileBadgeGlyph.None, numericValue, maxValue, expiration, verify: true);
            }
            #endregion //SendBadgeNotification int int expiration

            #region SendBadgeNotification TileGlyphkind int int timestamp duration

            /// <summary>
            /// Common path for all badge overloads. A glyph of None with a numeric value of 0 means
            /// clear: that request is always applied, even with a zero expiration. Any other
            /// request with an expiration of zero or less is dropped, and the current badge stays
            /// unchanged.
            /// </summary>
            internal void SendBadgeNotification(TileBadgeGlyph glyph, int numericValue, int maxValue, TimeSpan expiration, bool verify = true)
            {
                bool clearing = glyph == TileBadgeGlyph.None && numericValue == 0;

                if (!(clearing) && expiration <= TimeSpan.Zero)
                    return;

                UltraLiveTileView tileView = this.Control;

                // Public overloads pass verify true and throw when the tile is not in a control.
                // ClearBadgeNotification passes false, so clearing a tile with no control only
                // replaces the stored badge.
                if (verify && tileView == null)
                    throw new Exception(SR.GetString("Exception_CannotSendBadgeNotification"));

                // A new badge object is created on every call, so its cached TextElement always
                // matches its value. The badge is stored even when there is no control to register
                // with.
                this.badge = new LiveTileBadge(numericValue, maxValue, glyph);

                if (tileView != null)
                {
                    BadgeNotificationManager manager = tileView.BadgeNotificationManager;

                    // An empty badge is removed from the notification manager. Any other badge is
                    // registered from now for the expiration span, e.g. 30 seconds from now for
                    // TimeSpan.FromSeconds(30).
                    if (this.badge.IsEmpty)
                        manager.Unregister(this, true);
                    else
                        manager.Register(this, DateTime.Now, expiration);
                }
            }
            #endregion //SendBadgeNotification TileGlyphkind int int timestamp duration

        #endregion Public Methods

        #region Private/Internal Methods

        #region OnDispose

        /// <summary>
        /// Disposes of the object.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();

            // Children are disposed and released after the base disposal. A later getter access
            // would create fresh instances.
            if (null != this.defaultView)
            {
                this.defaultView.Dispose();
                this.defaultView = null;
            }

            if (null != this.cultureSpecificViews)
            {
                this.cultureSpecificViews.Dispose();
                this.cultureSpecificViews = null;
            }
        }
        #endregion // OnDispose
		
		#region Serialization

		#region Constructor (for deserialization)

		/// <summary>
		/// Called during deserialization
		/// </summary>
		/// <param name="info">The SerializationInfo.</param>
		/// <param name="context">The StreamingContext.</param>
		protected LiveTile( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			// get each of the properties and fields from the serialization info
			SerializationInfoEnumerator siEnum = info.GetEnumerator();

			// go through each entry in the list
			while ( siEnum.MoveNext() )
			{
				SerializationEntry entry = siEnum.Current;

				switch ( entry.Name )
				{
					case "FrameAnimation":
						{
							// Entries are matched by name in any order. Names not listed here are
							// ignored because the base constructor handles them.
							this.frameAnimation = Utils.DeserializeProperty<TileFrameAnimation?>(entry, default(TileFrameAnimation?));
						}
						break;
					case "FrameInterval":
						{
							// Any stored interval becomes an explicitly set value, even if it
							// equals the default.
							this.frameInterval = new TimeSpan?((TimeSpan)Utils.DeserializeProperty(entry, typeof(TimeSpan), TimeSpan.Zero));
						}
						break;
					case "Logo":
						{
							this.logo = Utils.DeserializeProperty(entry, typeof(LiveTileLogo), null) as LiveTileLogo;
							// A deserialized child has no owner until Initialize attaches it to
							// this tile. This assumes the entry deserialized to a non-null object.
							this.logo.Initialize(this);
						}
						break;
					case "DefaultView":
						{
							this.defaultView = Utils.DeserializeProperty(entry, typeof(LiveTileView), null) as LiveTileView;
							this.defaultView.Initialize(this);
						}
						break;
					case "CultureSpecificViews":
						{
							this.cultureSpecificViews = Utils.DeserializeProperty(entry, typeof(CultureSpecificLiveTileViewsCollection), null) as CultureSpecificLiveTileViewsCollection;
							this.cultureSpecificViews.Initialize(this);
						}
						break;
					case "FrameChangingEnabled":
						{
							// A missing or unreadable value falls back to true, matching the field
							// default.
							this.frameChangingEnabled = (bool)Utils.DeserializeProperty(entry, typeof(bool), true);
						}
						break;
				}
			}
		}
		#endregion //Constructor (for deserialization)

		#region GetObjectData
		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the tile.
		/// </summary>
		/// <param name="info">SerializationInfo object to be populated with data.</param>
		/// <param name="context">Context information about the source or destination of the serialization.</param>
		/// <exception cref="ArgumentNullException">'info' is null</exception>
		/// <exception cref="System.Security.SecurityException">The caller does not have the required permission.</exception>
		[ SecurityPermission( SecurityAction.Demand, SerializationFormatter = true ) ]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// serialize the base class
			base.GetObjectData (info, context);

			// Each value is written only when set or non-default. The names must match the cases
			// in the deserialization constructor.
			if ( this.ShouldSerializeFrameAnimation() )
				Utils.SerializeProperty( info, "FrameAnimation", this.frameAnimation.Value );

			if ( this.ShouldSerializeFrameInterval() )
				Utils.SerializeProperty( info, "FrameInterval", this.frameInterval );

			if (this.ShouldSerializeLogo())
				Utils.SerializeProperty(info, "Logo", this.logo );

			if ( this.ShouldSerializeDefaultView() )
				Utils.SerializeProperty( info, "DefaultView", this.defaultView );

			if ( this.ShouldSerializeCultureSpecificViews() )
				Utils.SerializeProperty( info, "CultureSpecificViews", this.cultureSpecificViews );

			if ( this.ShouldSerializeFrameChangingEnabled() )
				Utils.SerializeProperty( info, "FrameChangingEnabled", this.frameChangingEnabled );
		}

		#region ISerializable Members

		/// <summary>
		/// The explicit interface implementation routes to the virtual method so derived overrides
		/// are used.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		#endregion
		#endregion // GetObjectData
		#endregion // Serialization

		#endregion Private/Internal Methods

        #region ToString

        /// <summary>
        /// Presents the object as a string.
        /// </summary>
        /// <returns>String representing the object.</returns>
        public override string ToString()
        {
            return string.Format("LiveTile: '{0}'", base.ToString());
        }
        #endregion //ToString 

        #endregion Methods

        #region ITileViewOwner Members

        /// <summary>
        /// Returns a reference to the <see cref="TileBase"/> represented by the object.
        /// </summary>
        TileBase ITileViewOwner.Tile
        {
            get { return this; }
        }

        #endregion

        #region IPropChangeNotify Members

        /// <summary>
        /// Notifies the object of a property change.
        /// </summary>
        /// <param name="pci">The property change notification, rewrapped when it originates from a child object</param>
        protected override void VerifyPropChange(ref PropChangeInfo pci)
        {
            // cycle into the notification to modify it depending on the source of the notification
            object src = null != pci ? pci.Source : null;
            PropertyIds propid = PropertyIds.None;

            if ( src == this.defaultView )
                propid = PropertyIds.DefaultView;
            else if ( src == this.cultureSpecificViews )
                propid = PropertyIds.CultureSpecificViews;
			else if (src == this.logo)
				propid = PropertyIds.Logo;

			// Changes raised by a child are rewrapped with this tile as source and the child's
			// property id, keeping the original as trigger. A source other than the three children
			// gets PropertyIds.None. Changes raised by the tile itself pass through unchanged.
			if (src != this)
				pci = new PropChangeInfo(this, propid, pci);
        }
        #endregion

        #region IAppearanceSetOwner Members

        AppearancesCollection IAppearanceSetOwner.Appearances
        {
            get
            {
                // Returns null when the tile is not in a control, so appearance lookups have no
                // collection to read from.
                var grid = this.Control;
                if (grid == null)
                    return null;

                return grid.Appearances;
            }
        }

			#endregion
	}
	#endregion LiveTile Class

    #region LiveTileBadge
    /// <summary>
    /// Represents the state of badge notifications. 
    /// </summary>
    public class LiveTileBadge
    {
        #region Constants

        /// <summary>
        /// The maximum value to be used for the value of <see cref="MaxNumericValue"/> if an instance is created from one of the <see cref="LiveTile"/>.SendBadgeNotificationMethod overloads which does not take the maximum value as an argument.
        /// </summary>
        public const int DefaultMaxNumericValue = 99;

        #endregion // Constants

        #region Member Variables

        private static LiveTileBadge empty;

        private LiveTileContentTextElement textElement;

        #endregion // Member Variables

        #region Constructors

        internal LiveTileBadge(int numericValue, int maxNumericValue, TileBadgeGlyph glyph)
        {
            this.NumericValue = numericValue;
            this.MaxNumericValue = maxNumericValue;
            this.Glyph = glyph;
        }
        #endregion // Constructors

        #region Properties

        #region Public Properties

            #region Glyph
        /// <summary>
        /// Gets the badge glyph.
        /// </summary>
        public TileBadgeGlyph Glyph { get; private set; }
            #endregion //Glyph

            #region NumericValue

        /// <summary>
        /// Gets the value indicated by the badge.
        /// </summary>
        public int NumericValue
        {
            get;
            private set;
        }
            #endregion //NumericValue

        #endregion //Public Properties

        #region Internal Properties

        #region TextElement

		/// <summary>
        /// Returns a reference to the <see cref="LiveTileContentTextElement"/> used to render the <see cref="NumericValueAsString"/>.
        /// </summary>
		internal LiveTileContentTextElement TextElement
        {
            get
            {
                if (null == this.textElement)
                {
                    // The text is taken once from the numeric value. This relies on the badge
                    // being immutable, since a new badge is created per notification.
                    LiveTileTemplateText text = new LiveTileTemplateText(string.Empty, TileTemplateTextSize.Normal, true, 1);
                    text.Text = this.NumericValueAsString;
                    this.textElement = new LiveTileContentTextElement(text);
                    this.textElement.IsBadge = true;
                }

                return this.textElement;
            }
        }
        #endregion // TextElement

        #region NumericValueAsString

            /// <summary>
            /// Zero shows nothing. A value above the maximum shows the maximum plus the positive
            /// sign, e.g. 150 with max 99 gives "99+". Other values, including negatives, show as
            /// plain numbers.
            /// </summary>
            internal string NumericValueAsString
            {
                get
                {
                    int value = this.NumericValue;

                    if (value == 0)
                        return string.Empty;

                    int max = this.MaxNumericValue;

                    if (value > max)
                        return string.Format("{0}{1}", max, TileViewUtilities.GetPositiveSign(null));

                    return value.ToString();
                }
            }
            #endregion // NumericValueAsString

        #region MaxNumericValue
            /// <summary>
            /// The maximum value that can be indicated by <see cref="NumericValue"/> before its string representation is adorned with a + sign.
            /// </summary>
            public int MaxNumericValue { get; private set; }
        #endregion // MaxNumericValue

        #endregion // Internal Properties

        #region Private Properties

        #region Empty
        /// <summary>
        /// A cached instance that can be used when the the info is needed.
        /// </summary>
        public static LiveTileBadge Empty
        {
            get
            {
                // The Empty instance is created lazily and shared. It is not locked, so concurrent
                // first calls may create separate instances.
                if (empty == null)
                    empty = new LiveTileBadge(0, 0, TileBadgeGlyph.None);

                return empty;
            }
        }
            #endregion // Empty

        #region IsEmpty

		/// <summary>
        /// Returns true if the <see cref="NumericValue"/> is zero and the <see cref="Glyph"/> is None.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // Matches the clearing test in SendBadgeNotification, so a badge built from a
                // clear request is always empty.
                return this.Glyph == TileBadgeGlyph.None && this.NumericValue == 0;
            }
        }
        #endregion // IsEmpty

        #endregion // Private Properties

        #endregion // Properties
    }
    #endregion //LiveTileBadge
}
