/*
 * Wraps a tile or a group being dragged so the drag code can reach its size, its bounds, whether
 * it may be dragged and its starting position through IDragItem. DragTile records the tile's group
 * and that group's index when the drag begins, so a cancelled drag can put the tile back.
 * DragGroup uses the group's own index for both indexes. Tiles can be dragged only in the expanded
 * view and groups only in the collapsed view. DragTileGroup is the holding group that the drag
 * code moves a tile into while the tile is over no group.
 */
using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinLiveTileView.Internal
{
    /// <summary>
    /// Holds the owning control and the item's index at the moment the drag began.
    /// </summary>
    internal class DragItem
    {
        #region Constructor

        internal DragItem(UltraLiveTileView control, int originalIndex)
        {
            this.Control = control;
            this.OriginalIndex = originalIndex;
        }

        #endregion // Constructor

        #region Properties

        protected UltraLiveTileView Control { get; private set; }

        public int OriginalIndex { get; private set; }

        #endregion // Properties
    }

    internal class DragTile : DragItem, IDragItem
    {
        #region Constructor

        /// <summary>
        /// Captures the group and the group index when the wrapper is built. Build it at drag
        /// start, before any reparenting changes them; a tile with no group records index 0.
        /// </summary>
        internal DragTile(TileBase tile)
            : base(tile.Control, tile.Index)
        {
            this.Tile = tile;
            this.OriginalGroup = tile.Group;
            this.OriginalGroupIndex = tile.Group != null ? tile.Group.Index : 0;
        }

        #endregion // Constructor

        #region Properties

        public TileBase Tile { get; private set; }

        public TileGroup OriginalGroup { get; private set; }

        /// <summary>
        /// The index of the original group when the drag began, so a cancelled drag can reinsert a
        /// removed original group at its former position.
        /// </summary>
        public int OriginalGroupIndex { get; private set; }

        TileGroup IDragItem.OriginalGroup
        {
            get { return this.OriginalGroup; }
        }

        int IDragItem.OriginalIndex
        {
            get { return this.OriginalIndex; }
        }

        int IDragItem.OriginalGroupIndex
        {
            get { return this.OriginalGroupIndex; }
        }

        /// <summary>
        /// Uses the tile's actual rendered size from the metrics rather than its span in grid
        /// cells.
        /// </summary>
        Size IDragItem.Size
        {
            get { return this.Control.InternalMetrics.GetActualTileSize(this.Tile); }
        }

        Rectangle IDragItem.AbsoluteBounds
        {
            get { return this.Control.InternalMetrics.Bounds[this.Tile]; }
        }

        KeyedObjectBase IDragItem.Item
        {
            get { return this.Tile; }
        }

        bool IDragItem.CanDrag
        {
            // Tiles can be dragged only while the control is expanded.
            get { return this.Control.Expanded; }
        }
        #endregion // Properties
    }

    internal class DragGroup : DragItem, IDragItem
    {
        #region Constructor

        internal DragGroup(TileGroup group)
            : base(group.Control, group.Index)
        {
            this.Group = group;
        }

        #endregion // Constructor

        #region Properties

        public TileGroup Group { get; private set; }

        TileGroup IDragItem.OriginalGroup
        {
            get { return this.Group; }
        }

        int IDragItem.OriginalIndex
        {
            get { return this.OriginalIndex; }
        }

        /// <summary>
        /// For a group, its own index among the groups is also the index to restore after a cancel.
        /// </summary>
        int IDragItem.OriginalGroupIndex
        {
            get { return this.OriginalIndex; }
        }

        /// <summary>
        /// Takes the size of the group's whole laid-out rectangle.
        /// </summary>
        Size IDragItem.Size
        {
            get { return this.Control.InternalMetrics.Bounds[this.Group].Size; }
        }

        Rectangle IDragItem.AbsoluteBounds
        {
            get { return this.Control.InternalMetrics.Bounds[this.Group]; }
        }

        KeyedObjectBase IDragItem.Item
        {
            get { return this.Group; }
        }
        bool IDragItem.CanDrag
        {
            // Groups can be dragged only while the control is collapsed.
            get { return this.Control.Collapsed; }
        }
        #endregion // Properties
    }

    /// <summary>
    /// Holds a tile while the pointer is over no group during a drag. Its Collection is pointed at
    /// the control's Groups, so it is parented like any other group.
    /// </summary>
    internal class DragTileGroup : TileGroup
    {
        private UltraLiveTileView control;

        #region Constructor

        internal DragTileGroup(UltraLiveTileView control)
        {
            this.control = control;
            this.Collection = this.control.Groups;
        }

        #endregion // Constructor
    }
}
