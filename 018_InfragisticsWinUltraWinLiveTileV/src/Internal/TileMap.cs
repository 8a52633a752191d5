#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#endregion // Using directives

namespace Infragistics.Win.UltraWinLiveTileView.Internal
{
    /// <summary>
    /// Caches the bounds of every group and tile, the gaps between groups, and the extent of the
    /// content, all in unscrolled content coordinates. The cache is rebuilt when the groups
    /// collection, the control size or the control metrics report a new version, and callers see it
    /// rebuilt through VerifyContents before each lookup.
    /// </summary>
    internal class TileMap
    {
        #region Private Members

        /// <summary>
        /// The control associated with this <see cref="TileMap"/>
        /// </summary>
        private UltraLiveTileView control;

        private Dictionary<TileGroup, Rectangle> groupBounds;
        private Dictionary<TileBase, Rectangle> tileBounds;
        private List<System.Tuple<int, Rectangle>> groupSpaces;

        /// <summary>
        /// All three fields start at int.MinValue and are only passed by ref to the version checks
        /// in VerifyContents.
        /// </summary>
        private int groupsCollectionVersion = int.MinValue;
        private int controlSizeVersion = int.MinValue;
        private int controlMetricsVersion = int.MinValue;

        private Size extent = Size.Empty;
        private Point gridExtent = Point.Empty;

        #endregion Private Members

        #region Constructor

        internal TileMap(UltraLiveTileView control)
        {
            this.control = control;
        }

        #endregion Constructor

        #region Internal Methods/Properties
        #region Indexer

        internal Rectangle this[TileGroup group]
        {
            get
            {
                this.VerifyContents();
                return this.groupBounds[group];
            }
        }

        internal Rectangle this[TileBase tile]
        {
            get
            {
                this.VerifyContents();
                return this.tileBounds[tile];
            }
        }

        #endregion Indexer
        #region Extent

        internal Size Extent
        {
            get
            {
                this.VerifyContents();
                return this.extent;
            }
        }

        #endregion Extent
        #region Metrics

        private Metrics Metrics
        {
            get { return this.control.InternalMetrics; }
        }

        #endregion Metrics

        #region GroupSpaceFromPoint

        internal bool GroupSpaceFromPoint(Point point)
        {
            int index;
            Rectangle bounds;

            return this.GroupSpaceFromPoint(point, out index, out bounds);
        }

        /// <summary>
        /// Returns true with the gap's ordinal and its client-space bounds when the point lies in a
        /// gap between groups. Otherwise it returns false with -1 and Rectangle.Empty.
        /// </summary>
        internal bool GroupSpaceFromPoint(Point point, out int index, out Rectangle bounds)
        {
            this.VerifyContents();

            index = -1;
            bounds = Rectangle.Empty;

            // Ignore when the spacing doesn't exist (e.g. when the control is empty)
            if (this.groupSpaces == null || this.groupSpaces.Count == 0)
                return false;

            int offsetX = this.control.ScrollManager.ScrollPos.X;

            foreach (System.Tuple<int, Rectangle> tuple in this.groupSpaces)
            {
                Rectangle rect = tuple.Item2;
                // Gaps are stored in content coordinates. Subtracting the horizontal scroll
                // position brings them into client coordinates to compare with the point.
                rect.Offset(offsetX * -1, 0);

                if (rect.Contains(point))
                {
                    // Matched a group space
                    index = tuple.Item1;
                    bounds = rect;
                    return true;
                }

                // If the rect's X is greater than the point, we've passed it
                if (rect.X > point.X)
                    break;
            }

            // No group space matches that point
            return false;
        }

        #endregion GroupSpaceFromPoint
        #region GroupFromPoint

        internal TileGroup GroupFromPoint(Point clientPos)
        {
            return this.GroupFromPoint(clientPos, GroupFromPointFlags.None);
        }

        internal TileGroup GroupFromPoint(Point clientPos, GroupFromPointFlags flags)
        {
            Point offset = Point.Empty;

            return this.GroupFromPoint(clientPos, flags, out offset);
        }

        /// <summary>
        /// offset receives the point's position relative to the top-left of the matched group. It
        /// stays Point.Empty when nothing matches.
        /// </summary>
        internal TileGroup GroupFromPoint(Point clientPos, GroupFromPointFlags flags, out Point offset)
        {
            offset = Point.Empty;

            // Ensure the cache is up to date
            this.VerifyContents();

            int offsetX = this.control.ScrollManager.ScrollPos.X;

            // Adjust the clientPos according to the current scroll offset

            int x = clientPos.X + offsetX;
            Point realClientPos = new Point(x, clientPos.Y);

            // Check to see if we should extend to fill the vertical space
            bool extendVertically = (flags & GroupFromPointFlags.ExtendVertically) == GroupFromPointFlags.ExtendVertically;

            // Check to see if space occupied should be excluded
            bool excludeSpace = (flags & GroupFromPointFlags.ExcludeSpace) == GroupFromPointFlags.ExcludeSpace;

            // Get the group area rectangle
            Rectangle groupArea = this.control.InternalMetrics.GroupArea;

            // The client position is based on the scroll position, so no adjustments
            // are necessary.
            foreach (KeyValuePair<TileGroup, Rectangle> item in this.groupBounds)
            {
                // Adjust the bounds to expand the height if the flag is passed in
                Rectangle bounds = item.Value;

                if (extendVertically)
                {
                    // Stretches the group down to the bottom of the group area. The Max keeps a
                    // group that already reaches below the area from shrinking.
                    int verticalDiff = Math.Max(groupArea.Bottom - bounds.Bottom, 0);

                    bounds.Height += verticalDiff;
                }

                if (bounds.Contains(realClientPos))
                {
                    // If we should exclude space and and the client position
                    // is in the middle of two groups, exit early
                    if (excludeSpace && this.GroupSpaceFromPoint(clientPos))
                        return null;

                    offset = new Point(realClientPos.X - bounds.X, realClientPos.Y - bounds.Y);

                    return item.Key;
                }
            }

            return null;
        }

        #endregion GroupFromPoint
        #region TileFromPoint

        internal TileBase TileFromPoint(Point clientPos)
        {
            Point offset = Point.Empty;

            return this.TileFromPoint(clientPos, out offset);
        }

        internal TileBase TileFromPoint(Point clientPos, out Point offset)
        {
            offset = Point.Empty;

            // Let GroupFromPoint determine what group contains the client position
            TileGroup group = this.GroupFromPoint(clientPos);

            // Return immediately if no group is under the point
            if (group == null)
                return null;

            int offsetX = this.control.ScrollManager.ScrollPos.X;

            // Adjust the clientPos according to the current scroll offset
            int x = clientPos.X + offsetX;
            Point realClientPos = new Point(x, clientPos.Y);

            // Iterate over the tiles and check if the point contains
            // the tile.
            foreach (TileBase tile in group.Tiles)
            {
                // The indexer runs VerifyContents on each call, which rebuilds only when a version
                // has changed.
                Rectangle tileBounds = this[tile];

                if (tileBounds.Contains(realClientPos))
                {
                    offset = new Point(realClientPos.X - tileBounds.X, realClientPos.Y - tileBounds.Y);

                    return tile;
                }
            }

            return null;
        }

        #endregion TileFromPoint
        #region VerifyContents

        internal void VerifyContents(bool forceDirty = false)
        {
            if (forceDirty)
            {
                // A forced rebuild leaves the three version fields as they are, so the next
                // unforced call can still rebuild if any of them is out of date.
                this.Rebuild();
                return;
            }

            Metrics metrics = this.Metrics;
            TileGroupsCollection groups = this.control.Groups;

            // The non-short-circuit | makes all three checks run on every call, each with its own
            // ref field. With || a later check would be skipped whenever an earlier one already
            // failed, so its field would not be passed in that time.
            bool rebuild = /* Collection version */ !groups.VersionEquals(ref this.groupsCollectionVersion)
                         | /* Control size version */ !metrics.ControlSizeVersionEquals(ref this.controlSizeVersion)
                         | /* Control metrics version */ !metrics.ControlMetricsVersionEquals(ref this.controlMetricsVersion);

            if (rebuild)
                this.Rebuild();
        }

        #endregion VerifyContents

        #endregion Internal Methods/Properties

        #region Private Methods/Properties

        #region CalculateTileBounds

        /// <summary>
        /// x comes from hOffset, not tileAreaLocation.X. Example: cell 70 plus spacing 10 gives an
        /// 80 step. hOffset 100 with span 3 gives x = 340, and row 2 gives y = area top + 160.
        /// </summary>
        private static Rectangle CalculateTileBounds(Point tileAreaLocation, int tileSizeSmall, int tileSpacing, Size actualTileSize, int hOffset, int row, int spanUsedH)
        {
            // Start with the tile area's left X
            int x = hOffset;

            // Increment by the number of columns the tile uses previously in the group
            x += SpanUsedToPixels(spanUsedH, tileSizeSmall, tileSpacing);

            // Calculate the y
            int tileVerticalSpace = tileSizeSmall + tileSpacing;
            int y = tileAreaLocation.Y + (row * tileVerticalSpace);

            // Store the bounds
            Point p = new Point(x, y);
            return new Rectangle(p, actualTileSize);
        }

        #endregion CalculateTileBounds
        #region CalculateGridPosition

        /// <summary>
        /// The column is the whole number of cell steps from the group's left edge, plus the
        /// columns of earlier groups. Example: xDiff 250 with an 80 step is column 3, and with 5
        /// earlier columns the position is (8, row).
        /// </summary>
        private static Point CalculateGridPosition(Rectangle bounds, Point groupLocation, int sizeWithSpacing, int columnsBeforeThisGroup, int row)
        {
            int xDiff = bounds.X - groupLocation.X;
            int columnIndex = xDiff / sizeWithSpacing;
            return new Point(columnIndex + columnsBeforeThisGroup, row);
        }

        #endregion CalculateGridPosition
        #region Rebuild_SmallTiles

        /// <summary>
        /// Packs a run of small tiles into a block two cells wide and two rows high, filling left
        /// to right and then the second row. Example: four small tiles land at (0,0), (1,0), (0,1)
        /// and (1,1), and a fifth starts a new block. On return, index points at the first tile
        /// that was not placed, or equals tiles.Count when the run reached the end.
        /// </summary>
        private void Rebuild_Small(TilesCollection tiles, ref int index, ref List<Tuple<TileBase, Point>> gridPositions, Size spanUsedComingIn, int hOffset, int row, Point tileAreaLocation, int tileSizeSmall, int tileSpacing, Point groupLocation, int columnsBeforeThisGroup, ref Point groupExtent, ref int columnsInThisGroup)
        {
            // Verify that the tile is small
            if (tiles[index].CurrentSizeResolved != TileSize.Small)
                return;

            Metrics metrics = this.control.InternalMetrics;

            int tileVerticalSpace = tileSizeSmall + tileSpacing;
            Size spanUsed = Size.Empty;

            for (int i = tiles.Count - 1, j = index; j <= i; j++)
            {
                TileBase tile = tiles[j];
                TileSize size = tile.CurrentSizeResolved;

                // When a row of the block is full, the first time this moves to the second row and
                // resets the column. The second time it leaves Width at 2 with Height at 2, which
                // the check below treats as a full block.
                if (spanUsed.Width == 2)
                {
                    if (spanUsed.Height == 0)
                        spanUsed.Width = 0;
                    
                    spanUsed.Height += 1;
                }

                // Exit out of the small loop if it isn't a small tile or
                // no free space exists.
                if (size != TileSize.Small || (spanUsed.Width == 2 && spanUsed.Height == 2))
                {
                    // The tile at j is not placed here, so the caller's loop resumes with it.
                    index = j;
                    return;
                }


                // Calculate this tiles bounds
                Size actualSize = metrics.GetActualTileSize(tile);
                Rectangle tileBounds = CalculateTileBounds(tileAreaLocation, tileSizeSmall, tileSpacing, actualSize, hOffset, row + spanUsed.Height, spanUsedComingIn.Width + spanUsed.Width);

                this.tileBounds.Add(tile, tileBounds);

                // Calculate this tile's grid position
                Point gridPosition = CalculateGridPosition(tileBounds, groupLocation, tileVerticalSpace, columnsBeforeThisGroup, row + spanUsed.Height);
                gridPositions.Add(new Tuple<TileBase, Point>(tile, gridPosition));

                // This writes the position onto the tile itself as well as into the list passed to
                // the key manager.
                tile.GridPosition = gridPosition;

                int xDiff = tileBounds.X - groupLocation.X;
                int columnIndex = xDiff / tileVerticalSpace;

                // Track left -> right bounds
                groupExtent.X = Math.Max(groupExtent.X, tileBounds.Right);
                groupExtent.Y = Math.Max(groupExtent.Y, tileBounds.Bottom);

                spanUsed.Width += /* Small tile */ 1;

                // Track the number of columns in this group
                columnsInThisGroup = Math.Max(columnsInThisGroup, (columnIndex + spanUsed.Width));

                // If this is the last tile, exit the loop
                if (j == i)
                    index = i + 1;
            }
        }

        #endregion Rebuild_SmallTiles

        private void Rebuild()
        {
            if (this.groupBounds == null)
                this.groupBounds = new Dictionary<TileGroup, Rectangle>();
            else
                this.groupBounds.Clear();

            if (this.tileBounds == null)
                this.tileBounds = new Dictionary<TileBase, Rectangle>();
            else
                this.tileBounds.Clear();

            // Determine some local cached values
            ResolutionIndependentMetrics m = this.control.Metrics.Current;
            Metrics metrics = this.control.InternalMetrics;

            // Determine if the control is collapsed
            bool collapsed = this.control.Collapsed;

            // Get collection of groups that contain tiles
            int tileRows = metrics.TileRows;
            TileGroupsCollection groups = this.control.Groups;
            int grpCount = groups.Count;
            int grpLoopEnd = grpCount - 1;

            int tileSizeSmall = m.TileSizeSmall;
            int tileSpacing = m.TileSpacing;
            int tileVerticalSpace = tileSizeSmall + tileSpacing;

            int groupSpacing = m.GroupSpacing;

            // Cache the tile vertical spacing
            int tileSpaceCached = tileVerticalSpace;

            // The width of a small-tile block in columns.
            int sizeModifier = 2;
            int renderModifier = sizeModifier + tileSpacing;

            // Cache the group area rectangle
            Rectangle groupArea = metrics.GroupArea;

            // Initialize the group location
            Point groupLocation = groupArea.Location;

            // Initialize the number of columns used
            int columnsUsed = 0;

            // Initialize anything that affects the extent
            this.extent = new Size(0, 0);
            this.gridExtent = new Point(0, 0);

            int minimumTileRowsResolved = this.control.MinimumTileRowsResolved;

            // The minimum tile row count also limits how tall a span can be before the row wraps.
            int maxGroupWidth = minimumTileRowsResolved;
            int maxHeight = tileRows;

            // Initialize the grid position array
            List<Tuple<TileBase, Point>> gridPositions = new List<Tuple<TileBase, Point>>();
            int groupOffset = 0;

            for (int grpIndex = 0; grpIndex <= grpLoopEnd; grpIndex++)
            {
                TileGroup group = groups[grpIndex];
                TilesCollection tiles = group.Tiles;

                // Skip the group if there are no tiles
                if (tiles.Count == 0)
                {
                    // Empty groups still get an entry, so the indexer can find them. Their
                    // Rectangle.Empty is skipped when the extent and the gaps are computed.
                    this.groupBounds.Add(group, Rectangle.Empty);
                    continue;
                }

                ++columnsUsed;

                // Get the tile area for this group
                Padding dummyMargin = Padding.Empty;
                int groupHeaderHeight = metrics.GetGroupTextAreaHeight(out dummyMargin);
                Point tileAreaLocation = new Point(groupLocation.X, groupLocation.Y + groupHeaderHeight);
                // Tiles are inset by renderModifier (2 plus the tile spacing). The same amount is
                // added after the right and bottom edges at groupExtent below.
                tileAreaLocation.X += renderModifier;
                tileAreaLocation.Y += renderModifier;

                int loopEnd = tiles.Count - 1;

                Point groupExtent = Point.Empty;
                Size spanUsed = Size.Empty;

                int currentH = tileAreaLocation.X;

                int row = 0;
                int columnsInThisGroup = 0;

                for (int i = 0; i <= loopEnd; i++)
                {
                    TileBase tile = tiles[i];

                    // Retrieve the current size of this tile
                    TileSize currentSizeResolved = tile.CurrentSizeResolved;

                    // Get the dimensions of the layout size
                    Size tileSpan = tile.LayoutDimensions;

                    // An odd span count is rounded up before a tile wider than one cell, so wide
                    // tiles start on even column boundaries. Example: after one small block
                    // column, Width 1 becomes 2 before a wide tile.
                    if (spanUsed.Width == 1 || spanUsed.Width == 3)
                    {
                        if (tileSpan.Width > 1)
                            spanUsed.Width += 1;
                    }

                    if (spanUsed.Height == 1 || spanUsed.Height == 3)
                    {
                        if (tileSpan.Height > 1)
                            spanUsed.Height += 1;
                    }

                    // Move the row down if this tile spans rows
                    if (tileSpan.Height > 1 && row % tileSpan.Height != 0)
                    {
                        row += spanUsed.Height;
                        spanUsed = Size.Empty;
                    }

                    Size tilesNeededForSpan = spanUsed + tileSpan;

                    // Do we need to wrap?
                    // If the tile spans a larger width than the total number of rows
                    // clear out the span count and set the row forward
                    if (tilesNeededForSpan.Width > minimumTileRowsResolved)
                    {
                        spanUsed.Width = 0;
                        row += spanUsed.Height;
                        tilesNeededForSpan.Height = tileSpan.Height;
                        spanUsed.Height = 0;
                    }

                    // Do we need to wrap because we overlap the height?
                    // If the tile spans a larger height than the larger group, set the row to the
                    // bottom left empty space.

                    // If the tile spans vertically and the group height exceeds this limit
                    // only then wrap to the prior space will be considered.
                    // This was done to keep from causing wrapping when the group is the max
                    // width.
                    if (tilesNeededForSpan.Height > maxGroupWidth)
                    {
                        row += spanUsed.Height;
                        spanUsed.Height = 0;
                    }

                    // Wrap to the next group if the tile is too tall to fit
                    Size finalWidthHeightThisGroup;
                    Rectangle tileBounds;
                    int xDiff, columnIndex;
                    Point gridPosition;

                    // The tile would run past the last tile row, so start a new strip to the right
                    // of the widest tile placed so far, one spacing away.
                    if (row + tileSpan.Height > maxHeight)
                    {
                        spanUsed.Width = 0;
                        spanUsed.Height = 0;
                        row = 0;
                        currentH = groupExtent.X + tileSpacing;
                    }

                    if (currentSizeResolved == TileSize.Small)
                    {
                        // Get the original index in case we have to resume this loop from where we left off
                        int priorIndex = i;

                        // Small tiles are grouped,
                        Rebuild_Small(tiles, ref i, ref gridPositions, spanUsed, currentH, row, tileAreaLocation, tileSizeSmall, tileSpacing, groupLocation, groupOffset, ref groupExtent, ref columnsInThisGroup);

                        // Track the number of tiles that this tile spans
                        spanUsed.Width += sizeModifier;
                        spanUsed.Height = Math.Max(spanUsed.Height, sizeModifier);

                        // If the loop was broken due to the amount of tiles, exit the loop
                        if (i == loopEnd + 1)
                            break;

                        // If small sized tiles occurred in succession, set the current index back
                        // to the last one so that multiple rows are occupied.
                        if (i > priorIndex)
                            i--;
                    }
                    else
                    {
                        // Determine the actual size of this tile
                        finalWidthHeightThisGroup = metrics.GetActualTileSize(tile);

                        // Get the bounds of this tile
                        tileBounds = CalculateTileBounds(tileAreaLocation, tileSizeSmall, tileSpacing, finalWidthHeightThisGroup, currentH, row, spanUsed.Width);
                        this.tileBounds.Add(tile, tileBounds);

                        xDiff = tileBounds.X - groupLocation.X;
                        columnIndex = xDiff / tileSpaceCached;

                        // Get this tile's grid position
                        gridPosition = CalculateGridPosition(tileBounds, groupLocation, tileSpaceCached, groupOffset, row);
                        gridPositions.Add(new Tuple<TileBase, Point>(tile, gridPosition));
                        tile.GridPosition = gridPosition;

                        columnsInThisGroup = Math.Max(columnsInThisGroup, columnIndex + tileSpan.Width);

                        groupExtent.X = Math.Max(groupExtent.X, tileBounds.Right);
                        groupExtent.Y = Math.Max(groupExtent.Y, tileBounds.Bottom);

                        // Track the number of tiles that this tile spans
                        spanUsed.Width += tileSpan.Width;
                        spanUsed.Height = Math.Max(spanUsed.Height, tileSpan.Height);
                    }
                }

                // groupOffset counts the grid columns used by all groups so far, so grid X
                // positions run on across groups.
                groupOffset += columnsInThisGroup;

                groupExtent.X += renderModifier;
                groupExtent.Y += renderModifier;

                // Get the full bounds of the group
                Rectangle groupBounds = new Rectangle(groupLocation.X, groupLocation.Y, groupExtent.X - groupLocation.X, groupExtent.Y - groupLocation.Y);
                this.groupBounds.Add(group, groupBounds);

                // The next group starts one group spacing to the right of this group's right edge.
                groupLocation.X = groupExtent.X;
                groupLocation.X += groupSpacing;
            }

            // Get the control size
            Size controlSize = this.control.InternalMetrics.GetControlSize(false);
            this.extent = Size.Empty;
            int maxHeightTile = 0;

            // Clear the groups spaces -or- initialize if it hasn't been yet
            if (this.groupSpaces == null)
                this.groupSpaces = new List<System.Tuple<int, Rectangle>>();
            else
                this.groupSpaces.Clear();

            // Calculate the extent
            if (columnsUsed > 0)
            {
                // Calculate the width required to display the tiles
                Size margin = m.GroupAreaMargin.Size;
                int resolverWidth = margin.Width;

                // Width = margin + gaps between non-empty groups + their widths. Example: margin
                // width 20, spacing 40, groups 300, 200 and 400 wide gives 20 + 80 + 900 = 1000.
                resolverWidth += (columnsUsed - 1) * groupSpacing;

                // Determine the maximum width required by the groups
                foreach (Rectangle groupBound in this.groupBounds.Values)
                {
                    // Skip empty groups
                    if (groupBound.IsEmpty)
                        continue;

                    resolverWidth += groupBound.Width;
                    maxHeightTile = Math.Max(maxHeightTile, groupBound.Height);                    
                }

                // The height is the control's height, not the height of the content.
                this.extent = new Size(resolverWidth, controlSize.Height);

                // Build the group area spaces
                Padding dummyMargin2 = Padding.Empty;
                int groupHeaderHeight = metrics.GetGroupTextAreaHeight(out dummyMargin2);
                int groupsTop = groupArea.Location.Y + groupHeaderHeight;
                int tilesHeight = tileSpaceCached * tileRows;

                int currentIndex = 0;

                // One gap is added before the first group, then one after each non-empty group.
                // Item1 is the ordinal of the gap, not a group index, and each gap is as tall as
                // the tile rows.
                foreach (Rectangle currentBounds in this.groupBounds.Values)
                {
                    if (this.groupSpaces.Count == 0)
                    {
                        // Add the group space before the first group
                        Rectangle spaceFirstGroup = new Rectangle(currentBounds.X - groupSpacing, groupsTop, groupSpacing, tilesHeight);
                        this.groupSpaces.Add(new System.Tuple<int, Rectangle>(currentIndex, spaceFirstGroup));
                        currentIndex++;
                    }

                    if (currentBounds.IsEmpty)
                        continue;

                    Rectangle spaceAfter = new Rectangle(currentBounds.Right, groupsTop, groupSpacing, tilesHeight);
                    this.groupSpaces.Add(new System.Tuple<int, Rectangle>(currentIndex, spaceAfter));

                    currentIndex++;
                }
            }

            // Before marking the cache as valid, check for a collapsed control
            if (this.control.Collapsed)
            {
                // A collapsed control centres its tallest group vertically in the space above the
                // horizontal scroll bar. Example: height 500, bar 20, tallest group 300 gives 240
                // - 150 = 90, which is clamped at 0 when the group is taller than the space.
                int actualHeight = controlSize.Height - m.HorizontalScrollBarHeight;

                int halfActual = actualHeight / 2;
                int halfTileHeight = maxHeightTile / 2;

                int newHeight = halfActual - halfTileHeight;
                newHeight = Math.Max(newHeight, 0);

                OffsetTop(newHeight);
            }

            // Initialize the tile key manager
            this.control.TileKeyActionManager.Initialize(gridPositions, tileRows, groupOffset);
        }

        #region SpanUsedToPixels

        private static int SpanUsedToPixels(int spanUsed, int tileSizeSmall, int tileSpacing)
        {
            return (tileSizeSmall + tileSpacing) * spanUsed;
        }

        #endregion SpanUsedToPixels
        #region OffsetTop

        /// <summary>
        /// This builds new dictionaries because a dictionary's entries cannot be replaced while it
        /// is being enumerated.
        /// </summary>
        private void OffsetTop(int offset)
        {
            Dictionary<TileGroup, Rectangle> temp1 = new Dictionary<TileGroup, Rectangle>(this.groupBounds.Count);
            Dictionary<TileBase, Rectangle> temp2 = new Dictionary<TileBase, Rectangle>(this.tileBounds.Count);

            // Re-offset the group bounds
            foreach (KeyValuePair<TileGroup, Rectangle> item in this.groupBounds)
            {
                Rectangle bounds = item.Value;
                bounds.Offset(0, offset);

                temp1.Add(item.Key, bounds);
            }

            // Re-offset the tile bounds
            foreach (KeyValuePair<TileBase, Rectangle> item in this.tileBounds)
            {
                Rectangle bounds = item.Value;
                bounds.Offset(0, offset);

                temp2.Add(item.Key, bounds);
            }

            // Update the member values
            this.groupBounds = temp1;
            this.tileBounds = temp2;
        }

        #endregion OffsetTop

        #endregion Private Methods/Properties
    }
}
