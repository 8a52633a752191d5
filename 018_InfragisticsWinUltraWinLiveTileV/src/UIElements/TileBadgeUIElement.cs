/*
 * Lays out a live tile's badge area, showing either a glyph or text depending on the BadgeType of
 * the tile's current content. The badge is the primary context, while the tile and its content are
 * found through the context chain. For an Image badge type, a TileBadgeGlyphUIElement sized to
 * BadgeGlyphSize is aligned within the area using image alignment resolved through this element's
 * own InitAppearance. Any other type gets a TileTextUIElement that fills the area with right and
 * bottom alignment. InitAppearance resolves tile appearance through a context flagged as a badge.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinLiveTileView.Internal;
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinLiveTileView.UIElements
{
	/// <summary>
	/// UIElement for the badge area displayed on a live tile. 
	/// </summary>
	public class TileBadgeUIElement : UIElementBase
	{
		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="TileBadgeUIElement"/>
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="badge"></param>
		public TileBadgeUIElement( UIElement parent, LiveTileBadge badge )
			: base( parent )
		{
			// A null badge is rejected at construction.
			if ( badge == null )
				throw new ArgumentNullException( "badge" );

			this.Initialize( badge );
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

		#region Badge
		/// <summary>
		/// Returns the <see cref="LiveTileBadge"/>.
		/// </summary>
		public LiveTileBadge Badge
		{
			// Null when the primary context is not a LiveTileBadge.
			get { return this.PrimaryContext as LiveTileBadge; }
		}
		#endregion //Badge

		#region GlyphAlignment
		internal ContentAlignment GlyphAlignment
		{
			get
			{
				// MiddleRight is returned unchanged whenever the control or tile cannot be found.
				ContentAlignment alignment = ContentAlignment.MiddleRight;

				UltraLiveTileView control = this.TileView;
				if ( control == null )
					return alignment;

				LiveTile tile = this.GetContext(typeof(LiveTile)) as LiveTile;
				if ( tile == null )
					return alignment;

				AppearanceData appData = new AppearanceData();
				// Only the two image-alignment flags are requested, so only those properties are
				// resolved into a fresh AppearanceData.
				AppearancePropFlags flags = AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
				this.InitAppearance(control, control.AppearanceManager, control.ComponentRole, ref appData, ref flags);

				// Combines the horizontal and vertical values into one ContentAlignment; e.g.
				// Right with Top gives TopRight.
				alignment = AppearanceData.ContentAlignmentFromHVAlign(appData.ImageHAlign, appData.ImageVAlign);

				return alignment;
			}
		}
		#endregion //GlyphAlignment

		#endregion //Properties

		#region Methods

		#region Internal methods

		internal void Initialize( LiveTileBadge badge )
		{
			this.PrimaryContext = badge;
		}

		#region PositionChildElements
		internal override void PositionChildElements(UltraLiveTileView control, UIElementsCollection recycled, System.Drawing.Rectangle rectInsideBorders, bool isScrolling)
		{
			LiveTileBadge badge = this.Badge;

			// Without a badge, a control or current content, no child is added and the area stays
			// empty.
			if (badge == null || null == control)
				return;

			LiveTile tile = this.GetContext(typeof(LiveTile)) as LiveTile;
			ITileContent content = tile != null ? tile.CurrentContent : null;

			if (content == null)
				return;

			// Only LogoType.Image gives a glyph; every other value, None included, produces the
			// text element.
			LogoType badgeType = content.BadgeType; 

			if ( badgeType == Internal.LogoType.Image )
			{
				TileBadgeGlyphUIElement glyphUIElement = UIElementBase.Recycle( recycled, typeof( TileBadgeGlyphUIElement ) ) as TileBadgeGlyphUIElement;
				if ( glyphUIElement == null )
					glyphUIElement = new TileBadgeGlyphUIElement( this, badge.Glyph );
				else
					glyphUIElement.Initialize( badge.Glyph );

				// Determine the bounds - we need to position the glyph in the upper right 
				//
				ResolutionIndependentMetrics metrics = control.Metrics.Current;
				// Keeps the area's location and sets the glyph size; AlignRect then moves this
				// rectangle within the area according to the resolved alignment.
				Rectangle bounds = rectInsideBorders;
				bounds.Size = metrics.BadgeGlyphSize;

				ContentAlignment alignment = this.GlyphAlignment;

				TileViewUtilities.AlignRect( rectInsideBorders, ref bounds, alignment);

				glyphUIElement.Rect = bounds;

				this.ChildElements.Add( glyphUIElement );
			}
			else
			{
                TileTextUIElement textUIElement = UIElementBase.Recycle(recycled, typeof(TileTextUIElement)) as TileTextUIElement;

                if (textUIElement == null)
                    textUIElement = new TileTextUIElement(this, badge.TextElement);
                else
                    textUIElement.Initialize(badge.TextElement);

                // Alignment is reset on each layout, so a reused text element never keeps
                // alignment from earlier use.
                textUIElement.TextHAlign = HAlign.Right;
                textUIElement.TextVAlign = VAlign.Bottom;

                // The text element gets the whole inner area.
                textUIElement.Rect = rectInsideBorders;

                this.ChildElements.Add(textUIElement);
			}
		}
		#endregion //PositionChildElements

		#region InitAppearance
		internal override void InitAppearance(UltraLiveTileView control, AppearanceManager appearanceManager, ComponentRole componentRole, ref AppearanceData appearance, ref AppearancePropFlags flags)
		{
			LiveTile tile = this.GetContext(typeof(LiveTile)) as LiveTile;

			if ( tile == null )
				return;

			// The content is cast to LiveTileContentBase, so content of another type is passed as
			// null; IsBadge marks the request as coming from the badge.
			AppearanceManager.TileAppearanceContext context = new AppearanceManager.TileAppearanceContext( tile, tile.CurrentContent as LiveTileContentBase );
			context.IsBadge = true;

			// The tile's state is cast by number to UIStates.
			appearanceManager.ResolveTileAppearance(ref appearance, ref flags, context, (Internal.UIStates)tile.State, componentRole, this.UIRole); 
		}
		#endregion // InitAppearance 

		#endregion //Internal methods

		#endregion //Methods

	}
}
