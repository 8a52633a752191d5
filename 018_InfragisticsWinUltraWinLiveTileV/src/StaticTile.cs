using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinLiveTileView
{
	#region StaticTile Class

	/// <summary>
	/// A <see cref="TileBase"/> that shows a fixed image and caption (its <see cref="StaticTileView"/>)
	/// in the small or medium size.
	/// </summary>
	/// <seealso cref="LiveTile"/>
	[TypeConverter( typeof( TileBase.TileTypeConverter ) )]
	[Serializable]
	public class StaticTile : TileBase, ISerializable, ITileViewOwner, IPropChangeNotify, IAppearanceSetOwner
	{
		#region Member Variables

		private StaticTileView defaultView;
		private CultureSpecificStaticTileViewsCollection cultureSpecificViews;

		#endregion // Member Variables

		#region Constructors

		/// <summary>Creates a new <see cref="StaticTile"/>.</summary>
		public StaticTile()
		{
		}

		/// <summary>Restores the tile written by <see cref="GetObjectData"/>.</summary>
		protected StaticTile( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "DefaultView":
						// A deserialized view has no owner, so Initialize links it back to this
						// tile.
						this.defaultView = Utils.DeserializeProperty( entry, typeof( StaticTileView ), null ) as StaticTileView;
						if ( this.defaultView != null )
							this.defaultView.Initialize( this );
						break;
					case "CultureSpecificViews":
						// The same applies to the collection: without Initialize its changes would
						// not reach this tile.
						this.cultureSpecificViews = Utils.DeserializeProperty( entry, typeof( CultureSpecificStaticTileViewsCollection ), null ) as CultureSpecificStaticTileViewsCollection;
						if ( this.cultureSpecificViews != null )
							this.cultureSpecificViews.Initialize( this );
						break;
				}
			}
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// The view used when the control's <see cref="UltraLiveTileView.Culture"/> matches none of the
		/// <see cref="CultureSpecificViews"/>.
		/// </summary>
		[LocalizedDescription( "LD_StaticTile_DefaultView" )]
		[LocalizedCategory( "LC_Misc" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public StaticTileView DefaultView
		{
			get
			{
				if ( this.defaultView == null )
				{
					this.defaultView = new StaticTileView();
					this.defaultView.Initialize( this );
				}

				return this.defaultView;
			}
		}

		protected bool ShouldSerializeDefaultView()
		{
			// Reads the field, so asking does not create a default view.
			return this.defaultView != null && this.defaultView.ShouldSerialize();
		}

		protected void ResetDefaultView()
		{
			if ( this.defaultView != null )
				this.defaultView.Reset();
		}

		/// <summary>The views for particular cultures.</summary>
		[LocalizedDescription( "LD_StaticTile_CultureSpecificViews" )]
		[LocalizedCategory( "LC_Misc" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public CultureSpecificStaticTileViewsCollection CultureSpecificViews
		{
			get
			{
				if ( this.cultureSpecificViews == null )
					this.cultureSpecificViews = new CultureSpecificStaticTileViewsCollection( this );

				return this.cultureSpecificViews;
			}
		}

		protected bool ShouldSerializeCultureSpecificViews()
		{
			return this.cultureSpecificViews != null && this.cultureSpecificViews.Count > 0;
		}

		protected void ResetCultureSpecificViews()
		{
			if ( this.cultureSpecificViews != null )
				this.cultureSpecificViews.Clear();
		}

		/// <summary>The view for the control's culture, or the <see cref="DefaultView"/>.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public StaticTileView CurrentView
		{
			get
			{
				// With no culture-specific views the lookup is skipped, and the collection is not
				// created through the property getter.
				if ( !this.ShouldSerializeCultureSpecificViews() )
					return this.DefaultView;

				UltraLiveTileView control = this.Control;
				// Without a control the current thread culture is used.
				CultureInfo culture = control != null ? control.Culture : CultureInfo.CurrentCulture;
				CultureSpecificStaticTileView view;

				// The lookup key is the culture name string, for example "en-US".
				if ( this.CultureSpecificViews.TryGetValue( culture.ToString(), true, out view ) )
					return view;

				return this.DefaultView;
			}
		}

		/// <summary>
		/// A static tile is small or medium: a wide or large size shows it medium.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override TileSize CurrentSizeResolved
		{
			// Example: Wide and Large both resolve to Medium, and only Small stays Small.
			get { return this.CurrentSize == TileSize.Small ? TileSize.Small : TileSize.Medium; }
		}

		internal override ITileContent CurrentContent
		{
			get { return this.CurrentView; }
		}

		#endregion // Properties

		#region Base class overrides

		/// <summary>Removes the wide and large sizes, which a static tile does not have.</summary>
		protected override void ResolveTileSizing( ref TileSizing value )
		{
			// Example: Small | Medium | Wide | Large becomes Small | Medium.
			value &= ~( TileSizing.Wide | TileSizing.Large );
		}

		/// <summary>The collapsed tile shows the view's image for the current resolution.</summary>
		internal override Image ResolveCollapsedImage( out ImageScaling scaling, out Color transparentColor, out string text )
		{
			// The out values get their defaults first, so they are defined even when null is
			// returned.
			text = null;
			scaling = ImageScaling.FillWhenLarger;
			transparentColor = Color.Transparent;

			StaticTileView view = this.CurrentView;
			UltraLiveTileView control = this.Control;

			if ( view == null || control == null )
				return null;

			TileImage image = view.Image[control.ResolutionScale];

			if ( image == null )
				return null;

			scaling = view.Image.Scaling;
			transparentColor = image.TransparentColorResolved;
			return image.ImageResolved;
		}

		protected override void VerifyPropChange( ref PropChangeInfo pci )
		{
			object src = pci != null ? pci.Source : null;
			PropertyIds propId = PropertyIds.None;

			// Changes from a view or the view collection are passed on as coming from this tile
			// under DefaultView or CultureSpecificViews. Any other source gets None. A change
			// raised by the tile itself passes through unchanged.
			if ( src == this.defaultView )
				propId = PropertyIds.DefaultView;
			else if ( src == this.cultureSpecificViews )
				propId = PropertyIds.CultureSpecificViews;

			if ( src != this )
				pci = new PropChangeInfo( this, propId, pci );
		}

		internal override bool ShouldSerializeHelper( bool typeConverter = false )
		{
			return base.ShouldSerializeHelper( typeConverter )
				|| this.ShouldSerializeDefaultView()
				|| this.ShouldSerializeCultureSpecificViews();
		}

		[SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			// The names written here are the ones the serialization constructor switches on, so
			// the two have to match.
			if ( this.ShouldSerializeDefaultView() )
				Utils.SerializeProperty( info, "DefaultView", this.defaultView );

			if ( this.ShouldSerializeCultureSpecificViews() )
				Utils.SerializeProperty( info, "CultureSpecificViews", this.cultureSpecificViews );
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		public override string ToString()
		{
			return string.Format( "StaticTile: '{0}'", base.ToString() );
		}

		#endregion // Base class overrides

		#region ITileViewOwner Members

		TileBase ITileViewOwner.Tile
		{
			get { return this; }
		}

		#endregion // ITileViewOwner Members

		#region IAppearanceSetOwner Members

		AppearancesCollection IAppearanceSetOwner.Appearances
		{
			get
			{
				UltraLiveTileView control = this.Control;
				return control != null ? control.Appearances : null;
			}
		}

		#endregion // IAppearanceSetOwner Members
	}

	#endregion // StaticTile Class
}
