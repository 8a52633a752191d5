/*
 * Lays out a live tile's logo as an image or a text child, depending on the LogoType of the tile's
 * current content, and resolves its appearance as the tile's logo. The logo is the primary context
 * and supplies its own tile for layout. InitAppearance instead finds the tile through the context
 * chain. A LogoType of None produces no child.
 */
using System;
using Infragistics.Win.UltraWinLiveTileView.Internal;
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinLiveTileView.UIElements
{
	/// <summary>
	/// UIElement for the logo in a <see cref="LiveTile"/>.
	/// </summary>
    public class TileLogoUIElement : UIElementBase
    { 
		#region Constructor
		/// <summary>
		/// Initializes a new instance of <see cref="TileLogoUIElement"/>
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="logo"></param>
		public TileLogoUIElement(UIElement parent, LiveTileLogo logo)
            : base(parent)
        {
			// A null logo is rejected at construction.
			if ( null == logo )
				throw new ArgumentNullException( "logo" );

            this.Initialize(logo);
        }
		#endregion //Constructor

		#region Base Class Overrides

			#region DrawsBackground
			/// <summary>
			/// Returns false indicating this element doesn't draw a background.
			/// </summary>
			protected override bool DrawsBackground
			{
				get { return false; }
			}
			#endregion //DrawsBackground

		#endregion //Base Class Overrides

		#region Properties
			#region Logo
			/// <summary>
			/// Returns the Logo instance
			/// </summary>
			public LiveTileLogo Logo
			{
				// Null when the primary context is not a LiveTileLogo.
				get { return this.PrimaryContext as LiveTileLogo; }
			}
			#endregion // Logo 
		#endregion //Properties

		#region Methods

			#region Private Methods

				#region Initialize
				internal void Initialize( LiveTileLogo logo )
				{
					// Same step used by the constructor and when the element is reused from the
					// recycled list.
					this.PrimaryContext = logo;
				} 
				#endregion // Initialize
			#endregion Private Methods

			#region Internal Methods

				#region PositionChildElements
				internal override void PositionChildElements(UltraLiveTileView control, UIElementsCollection recycled, Rectangle rectInsideBorders, bool isScrolling)
				{
					LiveTileLogo logo = this.Logo;
					if ( logo == null )
						return;

					LiveTile tile = logo.Tile;
					// The tile comes from the logo itself; with no tile or no current content,
					// nothing is laid out.
					ITileContent content = tile != null ? tile.CurrentContent : null;

					if (null == content)
						return;

					LogoType logoType = content.LogoType;
					// Image logos use the logo image; every other logo type except None falls back
					// to the logo text element.
					if ( logoType == LogoType.Image )
					{
						// Reuses a TileImageUIElement when one is left from the previous layout
						// and rebinds it to the logo image with the same arguments the constructor
						// gets.
						TileImageUIElement image = UIElementBase.Recycle( recycled, typeof( TileImageUIElement ) ) as TileImageUIElement;

						if ( image == null )
							image = new TileImageUIElement(this, logo.Image, 0);
						else
							image.Initialize(logo.Image, 0);

						// The image fills the whole inner area.
						image.Rect = rectInsideBorders;
						this.ChildElements.Add(image);
					}
					else if ( logoType != LogoType.None )
					{
						TileTextUIElement text = UIElementBase.Recycle( recycled, typeof( TileTextUIElement ) ) as TileTextUIElement;

						if ( text == null )
							text = new TileTextUIElement(this, logo.TextElement);
						else
							text.Initialize(logo.TextElement);

						// The text element also fills the whole inner area.
						text.Rect = rectInsideBorders;
						this.ChildElements.Add(text);
					}
				}
				#endregion //PositionChildElements

				#region InitAppearance
				internal override void InitAppearance(UltraLiveTileView control, AppearanceManager appearanceManager, ComponentRole componentRole, ref AppearanceData appearance, ref AppearancePropFlags flags)
				{
					LiveTile tile = this.GetContext(typeof(LiveTile)) as LiveTile;

					if ( tile == null )
						return;

					AppearanceManager.TileAppearanceContext context = new AppearanceManager.TileAppearanceContext( tile, tile.CurrentContent as LiveTileContentBase );
					// IsLogo marks the request as coming from the logo, so the tile's appearance
					// is resolved for that part.
					context.IsLogo = true;

					appearanceManager.ResolveTileAppearance( ref appearance, ref flags, context, (Internal.UIStates)tile.State, componentRole, this.UIRole);  
				}
				#endregion //InitAppearance

			#endregion Internal Methods

		#endregion Methods  
    }
}
