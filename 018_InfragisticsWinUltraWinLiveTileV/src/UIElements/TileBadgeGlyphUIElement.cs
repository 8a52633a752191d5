/*
 * Draws one badge glyph for a live tile inside its borders. Its primary context holds the glyph
 * value, set at construction or through Initialize when TileBadgeUIElement reuses it. Drawing,
 * however, reads the glyph from the tile's badge found through the context chain. DrawForeground
 * takes the fore and back colors from the draw params and picks a TileViewUtilities routine by
 * glyph. The element has no children, and its InitAppearance resolves nothing itself.
 */
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinLiveTileView.Internal;
using System.Drawing;

namespace Infragistics.Win.UltraWinLiveTileView.UIElements
{
	/// <summary>
	/// UIElement for the badge glyph.
	/// </summary>
	public class TileBadgeGlyphUIElement : UIElementBase
	{
		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="TileBadgeGlyphUIElement"/>
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="glyph"></param>
		public TileBadgeGlyphUIElement( UIElement parent, TileBadgeGlyph glyph )
			: base( parent )
		{
			// Stores the glyph as the primary context, the same step used when the element is
			// reused.
			this.Initialize( glyph );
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
	
		#region Properies

		#region Tile
		/// <summary>
		/// Returns the <see cref="LiveTile"/> associated with this element.
		/// </summary>
		public LiveTile Tile
		{
			// Found through the context chain; null when no LiveTile is in context.
			get { return this.GetContext(typeof(LiveTile)) as LiveTile; }
		}
		#endregion //Tile	

		#region Badge
		/// <summary>
		/// Returns the <see cref="LiveTileBadge"/> associated with this element.
		/// </summary>
		public LiveTileBadge Badge
		{
			get
			{
				LiveTile tile = this.Tile;
				// Null when there is no tile, which makes DrawForeground skip the glyph.
				return tile != null ? tile.Badge : null;
			}
		}
		#endregion //Badge

		#endregion //Properties

		#region Methods

		#region Internal methods

		#region Initialize
		internal void Initialize( TileBadgeGlyph glyph )
		{
			this.PrimaryContext = glyph;
		}
		#endregion //Initialize

		#region PositionChildElements
		/// <summary>
		/// Leaf element: nothing is added, so any child list from a previous layout is not rebuilt
		/// here.
		/// </summary>
		internal override void PositionChildElements(UltraLiveTileView control, UIElementsCollection recycled, System.Drawing.Rectangle rectInsideBorders, bool isScrolling)
		{
		}
		#endregion //PositionChildElements

		#region DrawForeground
		/// <summary>
		/// Called during the Draw process to render the foreground of the element
		/// </summary>
		/// <param name="drawParams">Current drawing context</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// The base foreground is drawn first; the glyph is drawn on top of it.
			base.DrawForeground( ref drawParams );

			LiveTileBadge badge = this.Badge;
			if ( badge == null )
				return;

			AppearanceData appearanceData = drawParams.AppearanceData;
			// Uses badge.Glyph from the tile, not the glyph held as primary context.
			this.DrawGlyph( drawParams.Graphics, badge.Glyph, appearanceData.ForeColor, appearanceData.BackColor );
		}
		#endregion //DrawForeground

		#region InitAppearance
		/// <summary>
		/// Empty override, so this element contributes no appearance properties of its own.
		/// </summary>
		internal override void InitAppearance(UltraLiveTileView control, AppearanceManager appearanceManager, ComponentRole componentRole, ref AppearanceData appearance, ref AppearancePropFlags flags)
		{
		}
		#endregion //InitAppearance

		#endregion //Internal methods

		#region Private methods

		#region DrawGlyph
		private void DrawGlyph( Graphics g, TileBadgeGlyph glyph, Color foreColor, Color backColor )
		{
			// Every glyph is confined to the inner rectangle, which TileBadgeUIElement sizes to
			// the metrics' BadgeGlyphSize.
			Rectangle rect = this.RectInsideBorders;

			// A glyph value with no case here draws nothing.
			switch ( glyph )
			{
				case TileBadgeGlyph.Activity:
					TileViewUtilities.DrawBadge_Activity( g, rect, foreColor );
					break;

				case TileBadgeGlyph.Alert:
					TileViewUtilities.DrawBadge_Alert( g, rect, foreColor );
					break;

				case TileBadgeGlyph.Attention:
					// Attention and Error are the only routines here that also take the back
					// color.
					TileViewUtilities.DrawBadge_Attention( g, rect, foreColor, backColor );
					break;

				case TileBadgeGlyph.Available:
					// Available, Away, Busy and Unavailable share the circle routine and differ
					// only in fill color: Lime, Orange, Red and Gray, with the fore color as its
					// other color.
					TileViewUtilities.DrawBadge_Circle( g, rect, foreColor, Color.Lime );
					break;

				case TileBadgeGlyph.Away:
					TileViewUtilities.DrawBadge_Circle( g, rect, foreColor, Color.Orange );
					break;

				case TileBadgeGlyph.Busy:
					TileViewUtilities.DrawBadge_Circle( g, rect, foreColor, Color.Red );
					break;

				case TileBadgeGlyph.Error:
					TileViewUtilities.DrawBadge_Error( g, rect, foreColor, backColor );
					break;

				case TileBadgeGlyph.NewMessage:
					TileViewUtilities.DrawBadge_NewMessage( g, rect, foreColor );
					break;

				case TileBadgeGlyph.Paused:
					TileViewUtilities.DrawBadge_Paused( g, rect, foreColor );
					break;  

				case TileBadgeGlyph.Playing:
					TileViewUtilities.DrawBadge_Playing( g, rect, foreColor );
					break;

				case TileBadgeGlyph.Unavailable:
					TileViewUtilities.DrawBadge_Circle( g, rect, foreColor, Color.Gray);
					break;
			}
		}
		#endregion //DrawGlyph

		#endregion //Private methods

		#endregion //Methods
	}
}
