using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinLiveTileView.Internal;

namespace Infragistics.Win.UltraWinLiveTileView
{
	#region UltraLiveTileViewMetrics

	/// <summary>
	/// The sizes the <see cref="UltraLiveTileView"/> lays its tiles and groups out with, one
	/// <see cref="ResolutionIndependentMetrics"/> per <see cref="ResolutionScale"/>.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Serializable]
	public class UltraLiveTileViewMetrics : MultiResolutionPropertySet<ResolutionIndependentMetrics>, ISerializable
	{
		#region Member Variables

		private UltraLiveTileView control;
		private CollapsedModeMetrics collapsedModeMetrics;
		private int version;

		#endregion // Member Variables

		#region Constructor

		internal UltraLiveTileViewMetrics( UltraLiveTileView control )
			: base( new ResolutionIndependentMetrics[Enum.GetValues( typeof( ResolutionScale ) ).Length] )
		{
			this.control = control;
		}

		/// <summary>Restores the metrics written by <see cref="GetObjectData"/>.</summary>
		protected UltraLiveTileViewMetrics( SerializationInfo info, StreamingContext context )
			: base( info, context, new ResolutionIndependentMetrics[Enum.GetValues( typeof( ResolutionScale ) ).Length] )
		{
		}

		internal void Initialize( UltraLiveTileView control )
		{
			this.control = control;

			foreach ( ResolutionScale scale in Enum.GetValues( typeof( ResolutionScale ) ) )
			{
				ResolutionIndependentMetrics metrics = this[scale, false];

				if ( metrics != null )
					metrics.Initialize( this );
			}
		}

		#endregion // Constructor

		#region Properties

		internal UltraLiveTileView Control
		{
			get { return this.control; }
		}

		/// <summary>
		/// The metrics the control lays out with now: those of its <see cref="UltraLiveTileView.ResolutionScale"/>,
		/// or the smaller collapsed-mode metrics while the control is collapsed.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ResolutionIndependentMetrics Current
		{
			get { return this.GetCurrent( true ); }
		}

		/// <summary>The metrics of the control's resolution; with <paramref name="collapsedMode"/> the collapsed-mode ones while collapsed.</summary>
		internal ResolutionIndependentMetrics GetCurrent( bool collapsedMode )
		{
			if ( this.control == null )
				return this[ResolutionScale.Scale100Percent];

			if ( collapsedMode && this.control.Collapsed )
			{
				if ( this.collapsedModeMetrics == null )
					this.collapsedModeMetrics = new CollapsedModeMetrics( this );

				return this.collapsedModeMetrics;
			}

			return this[this.control.ResolutionScale];
		}

		/// <summary>The control's internal (measured) metrics.</summary>
		internal Metrics Internal
		{
			get { return this.control != null ? this.control.InternalMetrics : null; }
		}

		/// <summary>The small tile side in collapsed mode, scaled from 16 pixels.</summary>
		internal int TileSizeSmallCollapsed
		{
			get { return this.ScaleCollapsed( 16 ); }
		}

		/// <summary>The tile spacing in collapsed mode, scaled from 2 pixels.</summary>
		internal int TileSpacingCollapsed
		{
			get { return this.ScaleCollapsed( 2 ); }
		}

		/// <summary>The group spacing in collapsed mode, scaled from 24 pixels.</summary>
		internal int GroupSpacingCollapsed
		{
			get { return this.ScaleCollapsed( 24 ); }
		}

		/// <summary>The image of a collapsed tile: a collapsed small tile's side, square.</summary>
		internal Size ImageSizeCollapsed
		{
			get
			{
				int side = this.TileSizeSmallCollapsed;
				return new Size( side, side );
			}
		}

		/// <summary>The point size of the application bar button captions, 9 points scaled.</summary>
		internal float ApplicationBarButtonFontSize
		{
			get { return 9f * ResolutionIndependentMetrics.GetScaleFactor( this.CurrentScale ); }
		}

		/// <summary>An application bar button: 100 by 88 pixels at 100 percent.</summary>
		internal Size ApplicationBarButtonSize
		{
			get { return ScaleSize( 100, 88, this.CurrentScale ); }
		}

		/// <summary>The space around an application bar button's caption.</summary>
		internal Padding ApplicationBarTextPadding
		{
			get
			{
				ResolutionScale scale = this.CurrentScale;
				int side = ResolutionIndependentMetrics.ScaleInteger( 5, ResolutionScale.Scale100Percent, scale );
				int bottom = ResolutionIndependentMetrics.ScaleInteger( 4, ResolutionScale.Scale100Percent, scale );
				return new Padding( side, 0, side, bottom );
			}
		}

		private ResolutionScale CurrentScale
		{
			get { return this.control != null ? this.control.ResolutionScale : ResolutionScale.Scale100Percent; }
		}

		#endregion // Properties

		#region Methods

		private int ScaleCollapsed( int value )
		{
			ResolutionScale scale = this.control != null ? this.control.ResolutionScale : ResolutionScale.Scale100Percent;
			return ResolutionIndependentMetrics.ScaleInteger( value, ResolutionScale.Scale100Percent, scale );
		}

		protected override ResolutionIndependentMetrics Create( ResolutionScale resolutionScale )
		{
			ResolutionIndependentMetrics metrics = new ResolutionIndependentMetrics( resolutionScale );
			metrics.Initialize( this );
			return metrics;
		}

		protected override ResolutionIndependentMetrics DeserializeItem( SerializationEntry entry, ResolutionScale resolutionScale )
		{
			ResolutionIndependentMetrics metrics = Utils.DeserializeProperty( entry, typeof( ResolutionIndependentMetrics ), null ) as ResolutionIndependentMetrics;

			if ( metrics != null )
				metrics.Initialize( this );

			return metrics;
		}

		/// <summary>The point size of a template text size at a scale.</summary>
		internal float GetFontSize( ResolutionScale resolutionScale, TileTemplateTextSize textSize )
		{
			float size = this[resolutionScale].TileFontSizes[textSize];

			if ( this.control != null && this.control.DpiAware )
				UltraLiveTileViewMetrics.AdjustFontSizeForDpi( this.control, ref size );

			return size;
		}

		/// <summary>
		/// The pixel size of a template image at a scale; a Default size keeps the image's own size
		/// when it has one, e.g. an 80x80 slot at 140 percent is 112x112.
		/// </summary>
		internal Size GetImageSize( ResolutionScale resolutionScale, TileImageSize imageSize, Size? imageSize1x = null )
		{
			ResolutionIndependentMetrics metrics = this[resolutionScale];
			int small = metrics.TileSizeSmall;
			Size medium = metrics.TileSizeMedium;

			switch ( imageSize )
			{
				case TileImageSize.None:
					return Size.Empty;
				case TileImageSize.Default:
					return imageSize1x ?? medium;
				case TileImageSize.Small:
				case TileImageSize.ImageCollectionSmall:
					return new Size( small, small );
				case TileImageSize.Small45x65:
					return ScaleSize( 45, 65, resolutionScale );
				case TileImageSize.Small60x60:
					return ScaleSize( 60, 60, resolutionScale );
				case TileImageSize.Small80x80:
					return ScaleSize( 80, 80, resolutionScale );
				case TileImageSize.SmallPortrait:
					return new Size( ScaleSize( 80, 80, resolutionScale ).Width, medium.Height - metrics.PaddingLarge * 2 );
				case TileImageSize.Wide:
					return metrics.TileSizeWide;
				case TileImageSize.Large:
					return metrics.TileSizeLarge;
				default:
					return medium;
			}
		}

		private static Size ScaleSize( int width, int height, ResolutionScale scale )
		{
			return new Size( ResolutionIndependentMetrics.ScaleInteger( width, ResolutionScale.Scale100Percent, scale ),
				ResolutionIndependentMetrics.ScaleInteger( height, ResolutionScale.Scale100Percent, scale ) );
		}

		/// <summary>Measures the text with the font, within the width and number of lines given.</summary>
		internal Size MeasureString( string text, Font font, int? constrainingWidth = null, int? maxLines = null )
		{
			Metrics metrics = this.Internal;

			if ( metrics == null )
				return Size.Empty;

			using ( Graphics graphics = this.control.CreateGraphics() )
				return metrics.MeasureString( graphics, text, font, constrainingWidth, maxLines );
		}

		/// <summary>The image of a collapsed tile, and the space left on each side of it in a collapsed small tile.</summary>
		internal Size GetImageSizeCollapsed( out int padding )
		{
			Size size = this.ImageSizeCollapsed;
			padding = Math.Max( 0, ( this.TileSizeSmallCollapsed - size.Width ) / 2 );
			return size;
		}

		/// <summary>
		/// Takes the screen resolution back out of a point size that the resolution scale already
		/// enlarged, e.g. 18 points at 144 dpi become 12, so the text is not scaled twice.
		/// </summary>
		internal static void AdjustFontSizeForDpi( UltraLiveTileView control, ref float fontSize )
		{
			if ( control == null || !control.IsHandleCreated )
				return;

			using ( Graphics graphics = control.CreateGraphics() )
			{
				if ( graphics.DpiY > 0 )
					fontSize = fontSize * 96f / graphics.DpiY;
			}
		}

		internal void ResetCollapsedModeMetrics()
		{
			this.collapsedModeMetrics = null;
		}

		internal void BumpVersion()
		{
			this.version++;
		}

		internal bool VersionEquals( ref int value )
		{
			if ( value == this.version )
				return true;

			value = this.version;
			return false;
		}

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.BumpVersion();
			base.OnSubObjectPropChanged( propChange );
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		public override string ToString()
		{
			return string.Empty;
		}

		#endregion // Methods
	}

	#endregion // UltraLiveTileViewMetrics
}

namespace Infragistics.Win.UltraWinLiveTileView.Internal
{
	#region ResolutionIndependentMetrics

	/// <summary>
	/// The tile, spacing, margin and font sizes of one <see cref="ResolutionScale"/>. A value that is
	/// not set is the 100 percent default scaled to the resolution, e.g. a small tile of 70 pixels
	/// becomes 98 at 140 percent.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Serializable]
	public class ResolutionIndependentMetrics : SubObjectBase, ISerializable, IResolutionIndependentMetricsProvider
	{
		#region Member Variables

		private ResolutionScale resolutionScale;
		private UltraLiveTileViewMetrics parent;
		private int? tileSizeSmall;
		private int? tileSpacing;
		private int? groupSpacing;
		private Padding? groupAreaMargin;
		private float? groupFontSize;
		private FontSizeSet tileFontSizes;

		#endregion // Member Variables

		#region Constructor

		internal ResolutionIndependentMetrics( ResolutionScale resolutionScale )
		{
			this.resolutionScale = resolutionScale;
		}

		/// <summary>Restores the values written by <see cref="ISerializable.GetObjectData"/>.</summary>
		protected ResolutionIndependentMetrics( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "ResolutionScale":
						this.resolutionScale = (ResolutionScale)Utils.DeserializeProperty( entry, typeof( ResolutionScale ), ResolutionScale.Scale100Percent );
						break;
					case "TileSizeSmall":
						this.tileSizeSmall = (int)Utils.DeserializeProperty( entry, typeof( int ), 0 );
						break;
					case "TileSpacing":
						this.tileSpacing = (int)Utils.DeserializeProperty( entry, typeof( int ), 0 );
						break;
					case "GroupSpacing":
						this.groupSpacing = (int)Utils.DeserializeProperty( entry, typeof( int ), 0 );
						break;
					case "GroupAreaMargin":
						this.groupAreaMargin = (Padding)Utils.DeserializeProperty( entry, typeof( Padding ), Padding.Empty );
						break;
					case "GroupFontSize":
						this.groupFontSize = (float)Utils.DeserializeProperty( entry, typeof( float ), 0f );
						break;
					case "TileFontSizes":
						this.tileFontSizes = Utils.DeserializeProperty( entry, typeof( FontSizeSet ), null ) as FontSizeSet;
						if ( this.tileFontSizes != null )
						{
							this.tileFontSizes.Notifier = this;
							this.tileFontSizes.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						}
						break;
				}
			}
		}

		internal void Initialize( UltraLiveTileViewMetrics parent )
		{
			this.parent = parent;
		}

		#endregion // Constructor

		#region Properties

		internal UltraLiveTileViewMetrics Parent
		{
			get { return this.parent; }
		}

		/// <summary>Whether changes are reported to the owner.</summary>
		internal virtual bool Notify
		{
			get { return true; }
		}

		/// <summary>The resolution these metrics are for.</summary>
		[Browsable( false )]
		public ResolutionScale ResolutionScale
		{
			get { return this.resolutionScale; }
		}

		/// <summary>The side of a small (1x1) tile in pixels.</summary>
		[LocalizedDescription( "LD_ResolutionIndependentMetrics_TileSizeSmall" )]
		[LocalizedCategory( "LC_Layout" )]
		public virtual int TileSizeSmall
		{
			get { return this.tileSizeSmall ?? (int)GetDefaultPropertyValue( this.resolutionScale, PropertyIds.TileSizeSmall ); }
			set { this.SetValue( ref this.tileSizeSmall, value, PropertyIds.TileSizeSmall ); }
		}

		/// <summary>The gap between tiles in pixels.</summary>
		[LocalizedDescription( "LD_ResolutionIndependentMetrics_TileSpacing" )]
		[LocalizedCategory( "LC_Layout" )]
		public virtual int TileSpacing
		{
			get { return this.tileSpacing ?? (int)GetDefaultPropertyValue( this.resolutionScale, PropertyIds.TileSpacing ); }
			set { this.SetValue( ref this.tileSpacing, value, PropertyIds.TileSpacing ); }
		}

		/// <summary>The gap between groups in pixels.</summary>
		[LocalizedDescription( "LD_ResolutionIndependentMetrics_GroupSpacing" )]
		[LocalizedCategory( "LC_Layout" )]
		public virtual int GroupSpacing
		{
			get { return this.groupSpacing ?? (int)GetDefaultPropertyValue( this.resolutionScale, PropertyIds.GroupSpacing ); }
			set { this.SetValue( ref this.groupSpacing, value, PropertyIds.GroupSpacing ); }
		}

		/// <summary>The space between the control's edges and its groups.</summary>
		[LocalizedDescription( "LD_ResolutionIndependentMetrics_GroupAreaMargin" )]
		[LocalizedCategory( "LC_Layout" )]
		public Padding GroupAreaMargin
		{
			get { return this.groupAreaMargin ?? (Padding)GetDefaultPropertyValue( this.resolutionScale, PropertyIds.GroupAreaMargin ); }
			set
			{
				if ( this.groupAreaMargin == value )
					return;

				this.groupAreaMargin = value;
				this.NotifyChange( PropertyIds.GroupAreaMargin );
			}
		}

		/// <summary>The point size of the group captions.</summary>
		[LocalizedDescription( "LD_ResolutionIndependentMetrics_GroupFontSize" )]
		[LocalizedCategory( "LC_Appearance" )]
		public float GroupFontSize
		{
			get { return this.GetGroupFontSize( true ); }
			set
			{
				if ( this.groupFontSize == value )
					return;

				this.groupFontSize = value;
				this.NotifyChange( PropertyIds.GroupFontSize );
			}
		}

		/// <summary>The point sizes of the template texts.</summary>
		[LocalizedDescription( "LD_ResolutionIndependentMetrics_TileFontSizes" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public FontSizeSet TileFontSizes
		{
			get
			{
				if ( this.tileFontSizes == null )
				{
					this.tileFontSizes = new FontSizeSet( this.resolutionScale );
					this.tileFontSizes.Notifier = this;
					this.tileFontSizes.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.tileFontSizes;
			}
		}

		internal bool HasTileFontSizes
		{
			get { return this.tileFontSizes != null; }
		}

		/// <summary>A medium (2x2) tile: two small tiles and the spacing between them.</summary>
		internal Size TileSizeMedium
		{
			get { return TileViewUtilities.GetTileSizeMedium( this.TileSizeSmall, this.TileSpacing ); }
		}

		/// <summary>A wide (4x2) tile: two medium tiles side by side with the spacing between them.</summary>
		internal Size TileSizeWide
		{
			get { return TileViewUtilities.GetTileSizeWide( this.TileSizeSmall, this.TileSpacing ); }
		}

		/// <summary>A large (4x4) tile: as wide as a wide tile, square.</summary>
		internal Size TileSizeLarge
		{
			get { return TileViewUtilities.GetTileSizeLarge( this.TileSizeSmall, this.TileSpacing ); }
		}

		internal int PaddingLarge
		{
			get { return (int)GetDefaultPropertyValue( this.resolutionScale, PropertyIds.PaddingLarge ); }
		}

		internal int PaddingSmall
		{
			get { return (int)GetDefaultPropertyValue( this.resolutionScale, PropertyIds.PaddingSmall ); }
		}

		internal int HorizontalScrollBarHeight
		{
			get { return (int)GetDefaultPropertyValue( this.resolutionScale, PropertyIds.HorizontalScrollBarHeight ); }
		}

		internal Size BadgeGlyphSize
		{
			get { return (Size)GetDefaultPropertyValue( this.resolutionScale, PropertyIds.BadgeGlyphSize ); }
		}

		internal Padding GroupTextPadding
		{
			get { return this.GetGroupTextPadding( true ); }
		}

		/// <summary>The corner of a tile the badge glyph is aligned in: 40 by 32 pixels at 100 percent.</summary>
		internal Size BadgeGlyphAreaSize
		{
			get { return new Size( ScaleInteger( 40, ResolutionScale.Scale100Percent, this.resolutionScale ), ScaleInteger( 32, ResolutionScale.Scale100Percent, this.resolutionScale ) ); }
		}

		/// <summary>The strip along a tile's bottom edge that holds the logo: the logo image and a small padding above and below.</summary>
		internal int LogoAreaHeight
		{
			get { return this.LogoImageAreaSize.Height + this.PaddingSmall * 2; }
		}

		/// <summary>The logo image of a tile: 32 pixels square at 100 percent.</summary>
		internal Size LogoImageAreaSize
		{
			get
			{
				int side = ScaleInteger( 32, ResolutionScale.Scale100Percent, this.resolutionScale );
				return new Size( side, side );
			}
		}

		/// <summary>The check mark corner of a selected tile: 40 pixels square at 100 percent.</summary>
		internal Size TileCheckAreaSize
		{
			get
			{
				int side = ScaleInteger( 40, ResolutionScale.Scale100Percent, this.resolutionScale );
				return new Size( side, side );
			}
		}

		/// <summary>The image of a small tile, half its side, centred so the same padding is left all round.</summary>
		internal Size GetSmallTileImageSize( out int padding )
		{
			int small = this.TileSizeSmall;
			int side = small / 2;
			padding = ( small - side ) / 2;
			return new Size( side, side );
		}

		ResolutionIndependentMetrics IResolutionIndependentMetricsProvider.ResolutionIndependentMetrics
		{
			get { return this; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>The group caption size; with <paramref name="resolve"/> an unset size resolves to the scaled default.</summary>
		internal virtual float GetGroupFontSize( bool resolve )
		{
			if ( this.groupFontSize.HasValue || !resolve )
				return this.groupFontSize ?? 0f;

			return (float)GetDefaultPropertyValue( this.resolutionScale, PropertyIds.GroupFontSize );
		}

		/// <summary>The padding around a group caption.</summary>
		internal virtual Padding GetGroupTextPadding( bool resolve )
		{
			int value = ScaleInteger( 4, ResolutionScale.Scale100Percent, this.resolutionScale );
			return new Padding( 0, 0, value, value );
		}

		private void SetValue( ref int? field, int value, PropertyIds propId )
		{
			if ( value < 0 )
				throw new ArgumentOutOfRangeException( propId.ToString() );

			if ( field == value )
				return;

			field = value;
			this.NotifyChange( propId );
		}

		private void NotifyChange( PropertyIds propId )
		{
			if ( this.Notify )
				this.NotifyPropChange( propId );
		}

		/// <summary>Scales this resolution's pixel value to another resolution.</summary>
		internal int ScaleInteger( int value, ResolutionScale to )
		{
			return ScaleInteger( value, this.resolutionScale, to );
		}

		/// <summary>Scales this resolution's value to another resolution.</summary>
		internal float ScaleFloat( float value, ResolutionScale to )
		{
			return value * GetScaleFactor( to ) / GetScaleFactor( this.resolutionScale );
		}

		/// <summary>The factor of a resolution, e.g. 1.4 for 140 percent.</summary>
		internal static float GetScaleFactor( ResolutionScale scale )
		{
			switch ( scale )
			{
				case ResolutionScale.Scale80Percent: return 0.8f;
				case ResolutionScale.Scale140Percent: return 1.4f;
				case ResolutionScale.Scale180Percent: return 1.8f;
				default: return 1f;
			}
		}

		/// <summary>Scales a pixel value between resolutions, rounding, e.g. 20 from 100 to 140 percent is 28.</summary>
		internal static int ScaleInteger( int value, ResolutionScale from, ResolutionScale to )
		{
			if ( from == to )
				return value;

			return (int)Math.Round( value * GetScaleFactor( to ) / GetScaleFactor( from ), MidpointRounding.AwayFromZero );
		}

		private static int ByScale( ResolutionScale scale, int value80, int value100, int value140, int value180 )
		{
			switch ( scale )
			{
				case ResolutionScale.Scale80Percent: return value80;
				case ResolutionScale.Scale140Percent: return value140;
				case ResolutionScale.Scale180Percent: return value180;
				default: return value100;
			}
		}

		/// <summary>The default of a metric at a resolution: the 100 percent value scaled.</summary>
		internal static object GetDefaultPropertyValue( ResolutionScale scale, PropertyIds propId )
		{
			switch ( propId )
			{
				case PropertyIds.TileSizeSmall: return ByScale( scale, TileViewUtilities.TileSize_Scale80Percent, TileViewUtilities.TileSize_Scale100Percent, TileViewUtilities.TileSize_Scale140Percent, TileViewUtilities.TileSize_Scale180Percent );
				case PropertyIds.TileSpacing: return ByScale( scale, TileViewUtilities.TileSpacing_Scale80Percent, TileViewUtilities.TileSpacing_Scale100Percent, TileViewUtilities.TileSpacing_Scale140Percent, TileViewUtilities.TileSpacing_Scale180Percent );
				case PropertyIds.GroupSpacing: return ByScale( scale, TileViewUtilities.GroupSpacing_Scale80Percent, TileViewUtilities.GroupSpacing_Scale100Percent, TileViewUtilities.GroupSpacing_Scale140Percent, TileViewUtilities.GroupSpacing_Scale180Percent );
				case PropertyIds.PaddingLarge: return ScaleInteger( 8, ResolutionScale.Scale100Percent, scale );
				case PropertyIds.PaddingSmall: return ScaleInteger( 4, ResolutionScale.Scale100Percent, scale );
				case PropertyIds.HorizontalScrollBarHeight: return ScaleInteger( 17, ResolutionScale.Scale100Percent, scale );
				case PropertyIds.GroupFontSize: return 20f * GetScaleFactor( scale );
				case PropertyIds.BadgeGlyphSize:
					{
						int side = ScaleInteger( 20, ResolutionScale.Scale100Percent, scale );
						return new Size( side, side );
					}
				case PropertyIds.GroupAreaMargin:
					return new Padding(
						ScaleInteger( 40, ResolutionScale.Scale100Percent, scale ),
						ScaleInteger( 20, ResolutionScale.Scale100Percent, scale ),
						ScaleInteger( 40, ResolutionScale.Scale100Percent, scale ),
						ScaleInteger( 10, ResolutionScale.Scale100Percent, scale ) );
				default:
					throw new ArgumentOutOfRangeException( "propId" );
			}
		}

		/// <summary>True when any value is set.</summary>
		public override bool ShouldSerialize()
		{
			return this.tileSizeSmall.HasValue || this.tileSpacing.HasValue || this.groupSpacing.HasValue ||
				this.groupAreaMargin.HasValue || this.groupFontSize.HasValue ||
				( this.tileFontSizes != null && this.tileFontSizes.ShouldSerialize() );
		}

		/// <summary>Clears every value.</summary>
		public override void Reset()
		{
			this.tileSizeSmall = null;
			this.tileSpacing = null;
			this.groupSpacing = null;
			this.groupAreaMargin = null;
			this.groupFontSize = null;

			if ( this.tileFontSizes != null )
				this.tileFontSizes.Reset();

			this.NotifyChange( PropertyIds.None );
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			Utils.SerializeProperty( info, "ResolutionScale", this.resolutionScale );

			if ( this.tileSizeSmall.HasValue )
				Utils.SerializeProperty( info, "TileSizeSmall", this.tileSizeSmall.Value );
			if ( this.tileSpacing.HasValue )
				Utils.SerializeProperty( info, "TileSpacing", this.tileSpacing.Value );
			if ( this.groupSpacing.HasValue )
				Utils.SerializeProperty( info, "GroupSpacing", this.groupSpacing.Value );
			if ( this.groupAreaMargin.HasValue )
				Utils.SerializeProperty( info, "GroupAreaMargin", this.groupAreaMargin.Value );
			if ( this.groupFontSize.HasValue )
				Utils.SerializeProperty( info, "GroupFontSize", this.groupFontSize.Value );
			if ( this.tileFontSizes != null && this.tileFontSizes.ShouldSerialize() )
				Utils.SerializeProperty( info, "TileFontSizes", this.tileFontSizes );
		}

		public override string ToString()
		{
			return this.resolutionScale.ToString();
		}

		#endregion // Methods
	}

	#endregion // ResolutionIndependentMetrics
}
