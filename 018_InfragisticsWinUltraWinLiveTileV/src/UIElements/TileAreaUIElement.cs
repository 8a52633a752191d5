/*
 * Lays out the tiles of one tile group as child elements, keeping only those within the
 * horizontally scrolled view, and resolves the group's appearance and hot-tracking state.
 * PositionChildElements reads the group from the element context, each tile's bounds from the
 * control's internal tile map, and the horizontal scroll offset. For each visible tile it reuses
 * or creates a TileUIElement, and it adds a state depiction element for any tile whose state is
 * not None. OnHotTrackingStatusChanged sets or clears a flag in the group's State, and
 * InitAppearance then resolves the group's appearance from that State.
 */
using Infragistics.Win.UltraWinLiveTileView.Internal;
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinLiveTileView.UIElements
{
    /// <summary>
    /// UIElement for the TileGroup area. 
    /// </summary>
    public class TileAreaUIElement : UIElementBase
    {
        #region Constructor
        /// <summary>
        /// Initializes a new <see cref="TileAreaUIElement"/>
        /// </summary>
        /// <param name="parent"></param>
        public TileAreaUIElement(UIElement parent)
            : base(parent)
        {
        }
        #endregion //Constructor

        #region Properties

        #region Group
        /// <summary>
        /// The <see cref="TileGroup"/> represented by this instance
        /// </summary>
        internal TileGroup Group
        {
            // Looked up through the context chain on each access rather than stored, so it is null
            // when no TileGroup is in context; InitAppearance checks for that.
            get { return this.GetContext(typeof(TileGroup)) as TileGroup; }
        }
        #endregion //Group

        #region BorderStyle
        /// <summary>
        /// Returns the border style for the element
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get 
            {
                return UIElementBorderStyle.None;
            }
        }
        #endregion //BorderStyle


        #endregion //Properties

        #region Methods

        #region PositionChildElements
        internal override void PositionChildElements(UltraLiveTileView control, UIElementsCollection recycled, System.Drawing.Rectangle rectInsideBorders, bool isScrolling)
        {
            DragManager dragManager = control.DragManager;
            UltraLiveTileViewMetrics metrics = control.Metrics;
            TileGroup group = this.Group;
            TilesCollection tiles = group.Tiles;
            ScrollManager scrollManager = control.ScrollManager;
            TileMap tileMap = control.InternalMetrics.Bounds;
            Size controlSize = control.InternalMetrics.GetControlSize( false );

            int scrollPos = scrollManager.ScrollPos.X;
            // Right edge of the range worth laying out, in scrolled coordinates, widened by one
            // wide tile's width; e.g. scrollPos 300, width 800 and wide tile 310 give 1410, so a
            // tile with Left 1400 is still placed while one at 1420 ends the loop.
            int rightBorderX = scrollPos + controlSize.Width + metrics.Current.TileSizeWide.Width; 

            bool isCustomizing = control.IsCustomizing; 

            // The break on rect.Left relies on the group's tiles being ordered by ascending left
            // edge in the tile map; otherwise later visible tiles would be dropped.
            for (int i = 0, count = tiles.Count; i < count; i++)
            {
                TileBase tile = tiles[i];

                // Dragged or selected tiles are left out here; UltraLiveTileViewUIElement places
                // them at the drag manager's DragItemBounds or SelectItemBounds instead.
                if (dragManager.IsDragging(tile) || dragManager.IsSelecting(tile))
                    continue;

                Rectangle rect = tileMap[tile];

                // Skip over any tiles that aren't visible
                if ( scrollPos > rect.Right)
                    continue;

                // Stop if we've gone past the point of the last visible element
                if (rect.Left > rightBorderX)
                    break; 

                // Offset the rect by the scroll pos so that the child element appears relative 
                // to the visible portion of the scrollable area
                Rectangle relativeRect = rect;
                // Converts to view coordinates; e.g. a tile at X 1200 with scrollPos 1000 is
                // placed at X 200.
                relativeRect.X -= scrollPos;

                // Reuses a TileUIElement from the previous layout when one is left in recycled,
                // and rebinds it to this tile through Initialize; otherwise a new one is built.
                TileUIElement tileUIElement = UIElementBase.Recycle(recycled, typeof(TileUIElement)) as TileUIElement;

                if (tileUIElement == null)
                {
                    tileUIElement = new TileUIElement(this, tile); 
                }
                else
                {
                    tileUIElement.Initialize(tile);
                }

                tileUIElement.Rect = relativeRect;

                this.ChildElements.Add(tileUIElement);

                // The state depiction is added after the tile element and uses the same relative
                // bounds.
                if (tile.State != TileStates.None)
                {
                    AddStateDepictionElement(tile, relativeRect, control, recycled);
                }
            }
        }
        #endregion //PositionChildElements

        #region InitAppearance
        internal override void InitAppearance(UltraLiveTileView control, AppearanceManager appearanceManager, ComponentRole componentRole, ref AppearanceData appearance, ref AppearancePropFlags flags)
        {
            TileGroup group = this.Group;

            if (null == group)
                return;

            // ForeColor and ForeColorDisabled are split off and resolved for the Normal state, so
            // text colors do not follow hot tracking or other group states; e.g. a request for
            // ForeColor|BackColor on a hot-tracked group resolves ForeColor as Normal and
            // BackColor with HotTracking.
            AppearancePropFlags requestedProps = 0;
            if (AppearanceManager.IsFlagSet(AppearancePropFlags.ForeColor, ref flags))
                requestedProps |= AppearancePropFlags.ForeColor;

            if (AppearanceManager.IsFlagSet( AppearancePropFlags.ForeColorDisabled, ref flags))
                requestedProps |= AppearancePropFlags.ForeColorDisabled;

            if (requestedProps != 0)
            {
                // Clearing these bits first keeps the second resolve call below from resolving
                // them again with the group's current state.
                flags = flags & ~requestedProps;
                appearanceManager.ResolveGroupAppearance( ref appearance, ref requestedProps, group, UIStates.Normal); 
            }

            // The GroupStates value is cast by number to UIStates for the remaining properties.
            appearanceManager.ResolveGroupAppearance(ref appearance, ref flags, group, (Internal.UIStates)group.State); 
        }
        #endregion //InitAppearance

        #region OnHotTrackingStatusChanged
        internal override void OnHotTrackingStatusChanged(bool isHotTracking)
        {
            TileGroup group = this.GetContext(typeof(TileGroup)) as TileGroup;

            if (null != group)
            {
                if (isHotTracking)
                {
                    // Only the HotTracking bit is changed; other bits in the group's State are
                    // kept.
                    group.State |= GroupStates.HotTracking;
                }
                else
                {
                    group.State &= ~GroupStates.HotTracking;
                }
            }
        }
        #endregion //OnHotTrackingStatusChanged

        #region AddStateDepictionElement
        private void AddStateDepictionElement(TileBase tile, Rectangle relativeBounds, UltraLiveTileView control, UIElementsCollection recycled)
        {
            // The final true is the same value UltraLiveTileViewUIElement passes for a tile; it
            // passes false for a group.
            StateDepictionUIElement.AddStateDepictionElement(this, tile, relativeBounds, control, recycled, true);
        }
        #endregion //AddStateDepictionElement
        #endregion //Methods
    }
}
