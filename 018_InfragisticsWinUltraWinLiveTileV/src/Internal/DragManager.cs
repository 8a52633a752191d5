/*
 * Turns mouse and touch gestures into drag-to-reorder operations on tiles (expanded view) and
 * groups (collapsed view). Either a mouse press followed by movement past the system drag size, or
 * a pan gesture, calls OnDragStart. That method raises a cancellable Dragging event, suspends the
 * frame manager, renders a drag image and starts a background thread that auto-scrolls
 * horizontally near the edges. OnDragMove reorders items live as the pointer crosses other tiles
 * or groups, and parks a tile in a hidden DragTileGroup when it is outside every group. OnDragEnd
 * either commits the move, possibly creating a new group in a gap between groups, or puts the item
 * back at its recorded position. Reset then clears all drag state.
 */
#region Usings

using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UIActionNotification;
using TileSpan = System.Drawing.Size;

#endregion // Usings

namespace Infragistics.Win.UltraWinLiveTileView.Internal
{
    internal class DragManager : IDisposable
    {
        #region Constants

        internal const int DRAG_SCROLL_TIMER_INTERVAL = 100;

        #endregion // Constants

        #region Member Variables

        /// <summary>
        /// Written on the UI thread by drag start and move, and read by the auto-scroll thread.
        /// </summary>
        private Point currentLocation = Point.Empty;

        // Allow the mouse to be dragged past the edge of the control and still scroll.
        //
        private volatile bool killDragScroll = false;

        private UltraLiveTileView control;
        /// <summary>
        /// Last tile or group the pointer reordered against, so hovering over the same item does
        /// not reorder again. It becomes null once a dragged tile is parked in the drag group, and
        /// OnDragEnd checks for that.
        /// </summary>
        private IDragItem lastHitItem;
        private IDragItem dragItem;
        private IDragItem selectItem;
        private UIAction action;
        /// <summary>
        /// Set by a left-button press; while it is null, mouse movement cannot start or continue a
        /// drag.
        /// </summary>
        private Point? lastMouseDown;
        private Bitmap dragImage;
        /// <summary>
        /// Pointer position inside the dragged item when the drag started, so the image keeps the
        /// same grab point.
        /// </summary>
        private Point offset = Point.Empty;
        /// <summary>
        /// Reentrancy guard for OnDragMove; scroll requests queued by the auto-scroll thread are
        /// also dropped while it is set.
        /// </summary>
        private bool isInOnDragMove;

        /// <summary>
        /// Index and bounds of the gap between groups under the pointer. Recomputed on every tile
        /// move and read by ShowAddGroupElement.
        /// </summary>
        private Tuple<int, Rectangle> groupSpace;

        private DragTileGroup dragTileGroup;

        private bool showsDragIndicator;

        #endregion // Member Variables

        #region Constructor

        internal DragManager(UltraLiveTileView control)
        {
            this.control = control;
            this.HookEvents(true);
        }

        #endregion // Constructor

        #region Methods

        #region Public

        /// <summary>
        /// Each of these queries casts the current select or drag item to a tile or a group. A null
        /// item or an item of the other kind yields false.
        /// </summary>
        public bool IsSelectingTile()
        {
            TileBase tile = null;
            return this.IsSelectingTile(out tile);
        }
        public bool IsSelectingTile(out TileBase selectTile)
        {
            selectTile = this.selectItem != null ? this.selectItem.Item as TileBase : null;
            return selectTile != null;
        }

        public bool IsSelecting(TileBase tile)
        {
            TileBase selectTile = this.selectItem != null ? this.selectItem.Item as TileBase : null;
            return selectTile != null ? selectTile == tile : false;
        }

        public bool IsSelectingGroup()
        {
            TileGroup group = null;
            return this.IsSelectingGroup(out group);
        }

        public bool IsSelectingGroup(out TileGroup selectGroup)
        {
            selectGroup = this.selectItem != null ? this.selectItem.Item as TileGroup : null;
            return selectGroup != null;
        }

        public bool IsSelecting(TileGroup group)
        {
            TileGroup selectGroup = this.selectItem != null ? this.selectItem.Item as TileGroup : null;
            return selectGroup != null ? selectGroup == group : false;
        }

        public bool IsDraggingTile()
        {
            TileBase tile = null;
            return IsDraggingTile(out tile);
        }

        public bool IsDraggingTile(out TileBase dragTile)
        {
            dragTile = this.dragItem != null ? this.dragItem.Item as TileBase : null;
            return dragTile != null;
        }

        public bool IsDragging(TileBase tile)
        {
            TileBase dragTile = this.dragItem != null ? this.dragItem.Item as TileBase : null;
            return dragTile != null ? tile == dragTile : false;
        }

        public bool IsDraggingGroup()
        {
            TileGroup group = null;
            return IsDraggingGroup(out group);
        }

        public bool IsDraggingGroup(out TileGroup dragGroup)
        {
            dragGroup = this.dragItem != null ? this.dragItem.Item as TileGroup : null;
            return dragGroup != null;
        }

        public bool IsDragging(TileGroup group)
        {
            TileGroup dragGroup = this.dragItem != null ? this.dragItem.Item as TileGroup : null;
            return dragGroup != null ? group == dragGroup : false;
        }

        public bool IsDragging()
        {
            return this.dragItem != null;
        }

        #endregion // Public

        #region Internal

        internal Point CurrentLocation { get { return this.currentLocation; } }

        private DragTileGroup DragTileGroup
        {
            get
            {
                if (this.dragTileGroup == null)
                    this.dragTileGroup = new DragTileGroup(this.control);

                return this.dragTileGroup;
            }
        }

        /// <summary>
        /// Example: with the pointer at (200,150) and a grab offset of (30,20), the image's
        /// top-left is (170,130) and it takes the item's size.
        /// </summary>
        public Rectangle DragItemBounds
        {
            get
            {
                if (dragItem == null)
                    return Rectangle.Empty;

                TileSpan itemSize = this.dragItem.Size;
                Point dragBounds = this.currentLocation;
                dragBounds.Offset(this.offset.X * -1, this.offset.Y * -1);

                return new Rectangle(dragBounds, itemSize);
            }
        }

        /// <summary>
        /// Shifts the absolute bounds left by the horizontal scroll position, and vertically by the
        /// gesture drag delta clamped to twice the tile spacing with its sign kept. Example:
        /// spacing 8 and delta -25 gives min(25,16) = 16, so the shift is -16.
        /// </summary>
        public Rectangle SelectItemBounds
        {
            get
            {
                if (this.selectItem == null)
                    return Rectangle.Empty;

                Rectangle bounds = this.selectItem.AbsoluteBounds;
                int xOffset = this.control.ScrollManager.ScrollPos.X;

                GestureManager gestureMgr = this.control.GestureManager;
                var dragDelta = gestureMgr.DragDelta;
                int spacing = control.Metrics.Current.TileSpacing;
                int dragDeltaH  = dragDelta.Height;
                int dragDir = dragDeltaH < 0 ? -1 : 1;
                dragDeltaH = Math.Min(Math.Abs(dragDeltaH), spacing * 2);
                dragDeltaH *= dragDir;

                bounds.Offset(xOffset * -1, dragDeltaH);
                return bounds;
            }
        }

        public bool ShowsDragIndicator
        {
            get { return this.showsDragIndicator; }
        }

        #endregion // Internal

        #region Private

        /// <summary>
        /// Handlers are always removed before any are added; delegate removal matches on target and
        /// method, so hooking twice never subscribes twice, and hook false only unsubscribes.
        /// </summary>
        private void HookEvents(bool hook)
        {
            var gestureMgr = this.control.GestureManager;
            var panDrag = new PanDragHandler(OnPanDrag);
            var pahReleased = new PressAndHoldReleasedHandler(OnPressAndHoldReleased);
            var panCompleted = new PanGestureCompletedHandler(OnPanGestureCompleted);
            var mouseDown = new MouseEventHandler(OnControlMouseDown);
            var mouseMove = new MouseEventHandler(OnControlMouseMove);
            var mouseUp = new MouseEventHandler(OnControlMouseUp);

            gestureMgr.PanDrag -= panDrag;
            gestureMgr.PanGestureCompleted -= panCompleted;
            gestureMgr.PressAndHoldReleased -= pahReleased;
            this.control.MouseDown -= mouseDown;
            this.control.MouseMove -= mouseMove;
            this.control.MouseUp -= mouseUp;

            if (hook)
            {
                gestureMgr.PanDrag += panDrag;
                gestureMgr.PanGestureCompleted += panCompleted;
                gestureMgr.PressAndHoldReleased += pahReleased;
                this.control.MouseDown += mouseDown;
                this.control.MouseMove += mouseMove;
                this.control.MouseUp += mouseUp;
            }
        }

        /// <summary>
        /// A right-button release changes nothing. Otherwise an active drag ends as not cancelled,
        /// and the pending press is forgotten either way.
        /// </summary>
        private void OnControlMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                return;

            if (this.lastMouseDown != null && dragItem != null)
                this.OnDragEnd(false, UIAction.MouseUp);

            this.lastMouseDown = null;
        }

        /// <summary>
        /// Example: with a 4x4 drag size and a press at (100,100), the threshold rectangle is
        /// (98,98,4,4), so a move to (103,100) starts a drag. Hit-testing uses the press origin
        /// rather than the current point, so the grab offset matches where the item was pressed. If
        /// nothing is under the origin, later moves try again.
        /// </summary>
        private void OnControlMouseMove(object sender, MouseEventArgs e)
        {
            if (this.lastMouseDown != null)
            {
                Point pt = e.Location;

                if (this.dragItem == null)
                {
                    Point origin = this.lastMouseDown.Value;

                    Size dragSize = ScaledSystemInformation.GetDragSize(control);
                    Rectangle rDragBounds = new Rectangle(origin.X - dragSize.Width / 2, origin.Y - dragSize.Height / 2, dragSize.Width, dragSize.Height);

                    if (!rDragBounds.Contains(pt))
                    {
                        Point offset = Point.Empty;
                        IDragItem dragger = null;

                        if (this.control.Expanded)
                        {
                            TileBase tile = this.control.InternalMetrics.Bounds.TileFromPoint(origin, out offset);
                            if (tile != null)
                                dragger = new DragTile(tile);
                        }
                        else
                        {
                            TileGroup tileGroup = this.control.InternalMetrics.Bounds.GroupFromPoint(origin, GroupFromPointFlags.None, out offset);
                            if (tileGroup != null)
                                dragger = new DragGroup(tileGroup);
                        }

                        if (dragger != null)
                        {
                            this.OnDragStart(dragger, pt, offset, UIAction.MouseMove);
                            return;
                        }
                    }
                }
                else
                {
                    this.OnDragMove(pt, UIAction.MouseMove);
                }
            }
        }

        private void OnControlMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                this.lastMouseDown = e.Location;
        }

        /// <summary>
        /// Start hit-tests at the gesture origin, but starts the drag at the gesture's current
        /// location.
        /// </summary>
        private void OnPanDrag(GestureManager sender, PanDragEventArgs e)
        {
            bool expanded = this.control.Expanded;

            switch (e.Phase)
            {
                case DragPhase.Start:
                    this.selectItem = null;
                    Point offset = Point.Empty;

                    TileMap mgr = this.control.InternalMetrics.Bounds;

                    if (expanded)
                    {
                        TileBase tile = mgr.TileFromPoint(e.Origin, out offset);
                        if (tile != null)
                        {
                            DragTile dragTile = new DragTile(tile);
                            this.OnDragStart(dragTile, e.Location, offset, UIAction.PanDrag);
                            return;
                        }
                    }
                    else
                    {
                        TileGroup group = mgr.GroupFromPoint(e.Origin, GroupFromPointFlags.None, out offset);
                        if (group != null)
                        {
                            DragGroup dragGroup = new DragGroup(group);
                            this.OnDragStart(dragGroup, e.Location, offset, UIAction.PanDrag);
                            return;
                        }
                    }
                    break;
                case DragPhase.Move:
                    {
                        this.OnDragMove(e.Location, UIAction.PanDrag);
                        return;
                    }
                case DragPhase.End:
                    {
                        // A pan that ends normally commits the drag.
                        this.OnDragEnd(false, UIAction.PanDrag);
                        break;
                    }
            }
        }

        /// <summary>
        /// Clears all drag state whenever a pan gesture finishes, whatever phase it was in.
        /// </summary>
        private void OnPanGestureCompleted(GestureManager sender, PanGestureCompletedEventArgs e)
        {
            this.Reset(false);
            this.control.DirtyView();
        }

        /// <summary>
        /// Releasing a press-and-hold ends any active drag as cancelled.
        /// </summary>
        private void OnPressAndHoldReleased(GestureManager sender, PressAndHoldReleasedEventArgs e)
        {
            this.OnDragEnd(true, UIAction.PressAndHoldReleased);
        }

        /// <summary>
        /// Returns the Cancel flag that handlers set. An item that is neither a tile nor a group
        /// raises no event and is never cancelled.
        /// </summary>
        private bool RaiseDraggingEvent(IDragItem dragItem, DragPhase phase, UIAction action)
        {
            bool cancel = false;
            TileBase tile = dragItem.Item as TileBase;
            TileGroup group = tile == null ? dragItem.Item as TileGroup : null;

            var evtMgr = this.control.EventManager;
            if (tile != null)
            {
                var args = new TileDraggingEventArgs(tile, phase, action);
                evtMgr.RaiseEvent(UltraLiveTileViewEventIds.TileDragging, args);
                cancel = args.Cancel;
            }
            else if (group != null)
            {
                var args = new GroupDraggingEventArgs(group, phase, action);
                evtMgr.RaiseEvent(UltraLiveTileViewEventIds.GroupDragging, args);
                cancel = args.Cancel;
            }

            return cancel;
        }

        internal bool OnDragStart(IDragItem dragItem, Point clientPos, Point offset, UIAction action)
        {
            return this.OnDragStart(dragItem, clientPos, offset, action, true/*showsDragIndicator*/);
        }

        /// <summary>
        /// The checks run in this order, and each can reject the drag before any state changes: the
        /// item must be draggable, there must be more than one tile, the pointer must not be on the
        /// scroll bar, and no Dragging handler may cancel. A false result leaves the manager idle.
        /// </summary>
        internal bool OnDragStart(IDragItem dragItem, Point clientPos, Point offset, UIAction action, bool showsDragIndicator)
        {
            if (dragItem == null || !dragItem.CanDrag)
                return false;

            // Disable dragging to reorder when only a single tile is present.
            //
            if (this.control.Groups.Count == 1 && this.control.Groups[0].Tiles.Count == 1)
                return false;

            ScrollManager scrollMgr = this.control.ScrollManager;
            if (scrollMgr.HitTestScrollBar(clientPos))
                return false;

            // When the drag is initiated with the mouse, clear any pending selection.
            //
            if (action == UIAction.MouseMove)
                this.control.SelectionManager.ClearPendingSelection();

            // Perform a similar action as selection, clear it before we check if the mouse was released
            // on the same tile we were pressed on to consider it a click.
            //
            this.control.lastButtonDownObject = null;

            TileBase tile = dragItem.Item as TileBase;
            TileGroup group = tile == null ? dragItem.Item as TileGroup : null;

            // Raised before any drag state is set, so a cancel leaves nothing to undo.
            bool cancel = this.RaiseDraggingEvent(dragItem, DragPhase.Start, action);

            if (cancel)
                return false;

            // Fast-forward any animations that are in progress and suspend the FrameManager.
            //
            AnimationManager animMgr = this.control.AnimationManager;
            if (animMgr != null)
            {
                animMgr.RemoveTileAnimatingUserInteraction();
            }

            // Reset resumes the frame manager only when the control is expanded.
            this.control.FrameManager.Suspend();

            this.GenerateDragImage(dragItem);

            // ok, let's start the drag:
            this.selectItem = null;
            this.dragItem = dragItem;
            this.lastHitItem = this.dragItem;
            this.offset = offset;
            this.action = action;
            this.currentLocation = clientPos;

            this.showsDragIndicator = showsDragIndicator;
            // Must be cleared before the thread starts, or the polling loop would exit at once;
            // OnDragEnd and Reset set it again to stop the thread.
            this.killDragScroll = false;
            // A new polling thread is started for each drag.
            ThreadStart dragScrollThrd = new ThreadStart(this.PollDragScroll);
            Thread dragThread = new Thread(dragScrollThrd);
            dragThread.Start();

            control.DirtyView();
            return true;
        }

        /// <summary>
        /// A Move event that a handler cancels ends the whole drag as cancelled, which puts the
        /// item back. For a tile: touching a new tile reorders against it. Over no tile, the tile
        /// is parked in the drag group unless it is still over its own group, and any gap between
        /// groups under the pointer is recorded. For a group: touching a new group moves the
        /// dragged group to that group's index.
        /// </summary>
        internal void OnDragMove(Point clientPos, UIAction action)
        {
            if (this.dragItem == null || this.isInOnDragMove)
                return;

            if (this.control.ApplicationBar.Visible)
                this.control.ApplicationBar.Hide(action, true, false);

            bool cancel = this.RaiseDraggingEvent(this.dragItem, DragPhase.Move, action);

            if (cancel)
            {
                this.OnDragEnd(true, action);
                return;
            }

            // Cleared on every move, so the add-group element shows only while the pointer is over
            // a gap.
            this.groupSpace = null;

            try
            {
                this.isInOnDragMove = true;
                this.currentLocation = clientPos;

                TileMap mgr = this.control.InternalMetrics.Bounds;

                TileBase hitTile = null;
                TileGroup hitGroup = null;

                TileBase dragTile = this.dragItem.Item as TileBase;
                TileGroup dragGroup = dragTile == null ? this.dragItem.Item as TileGroup : null;

                if (dragTile != null)
                {
                    TileBase lastHitTile = this.lastHitItem != null ? this.lastHitItem.Item as TileBase : null;

                    hitTile = this.control.TileFromPoint(this.currentLocation);
                    // Hovering over the same tile again is ignored, which stops the order from
                    // flipping back and forth.
                    if (null != hitTile && hitTile != lastHitTile)
                    {
                        this.ProcessHit(dragTile, hitTile);
                    }
                    else if (null == hitTile)
                    {
                        if (dragTile.Group != this.DragTileGroup)
                        {
                            hitGroup = this.control.GroupFromPoint(this.currentLocation);
                            if (hitGroup == null || dragTile.Group != hitGroup)
                            {
                                this.Reparent(dragTile, this.DragTileGroup.Tiles, 0, false);
                                this.lastHitItem = null;
                            }
                        }

                        int index = -1;
                        Rectangle groupSpace = Rectangle.Empty;

                        if (mgr.GroupSpaceFromPoint(this.currentLocation, out index, out groupSpace))
                            this.groupSpace = new Tuple<int, Rectangle>(index, groupSpace);
                    }
                }
                else if (dragGroup != null)
                {
                    TileGroup lastHitGroup = this.lastHitItem != null ? this.lastHitItem.Item as TileGroup : null;

                    hitGroup = this.control.GroupFromPoint(this.currentLocation);
                    if (null != hitGroup && hitGroup != lastHitGroup)
                    {
                        this.lastHitItem = new DragGroup(hitGroup);

                        this.Reposition(dragGroup, hitGroup.Index, false);
                    }
                }

                this.control.DirtyView();
            }
            finally
            {
                this.isInOnDragMove = false;
            }
        }

        /// <summary>
        /// The auto-scroll stop flag and the indicator reset are set before the null check, so they
        /// apply even when no drag is active. The field is cleared before any events are raised, so
        /// calls made during them see no drag.
        /// </summary>
        internal void OnDragEnd(bool canceled, UIAction action)
        {
            this.showsDragIndicator = true;
            this.killDragScroll = true;

            if (this.dragItem == null)
                return;

            IDragItem dragItem = this.dragItem;
            this.dragItem = null;

            TileMap tileMap = this.control.InternalMetrics.Bounds;
            TileBase dragTile = dragItem.Item as TileBase;
            TileGroup dragGroup = dragTile == null ? dragItem.Item as TileGroup : null;

            // A null lastHitItem means the tile is parked in the drag group. It is dropped at the
            // end of the group under the pointer, searched with vertical extension and gaps
            // excluded; if there is no group and no gap there, the drag becomes cancelled.
            if (!canceled && null != dragTile && null == this.lastHitItem)
            {
                var groupFromPointFlags = GroupFromPointFlags.ExtendVertically | GroupFromPointFlags.ExcludeSpace;
                TileGroup group = tileMap.GroupFromPoint(this.currentLocation, groupFromPointFlags);

                if (group != null && group != dragTile.Group)
                {
                    int index = group.Tiles.Count;
                    this.Reparent(dragTile, group.Tiles, index, true);
                }
                else if (group == null && !tileMap.GroupSpaceFromPoint(this.currentLocation))
                    canceled = true;
            }

            // The End event is raised only for a drag that is not already cancelled, and its
            // Cancel also turns into a restore.
            bool cancel = !canceled && this.RaiseDraggingEvent(dragItem, DragPhase.End, action);
            if (cancel)
                canceled = true;

            if (null != dragItem && canceled)
            {
                int originalIndex = dragItem.OriginalIndex;
                if (dragTile != null)
                {
                    TileGroup originalGroup = dragItem.OriginalGroup;
                    // A group with no Control is no longer in the control's groups, so it is
                    // re-inserted at its recorded index before the tile is moved back into it.
                    if (originalGroup.Control == null)
                        this.control.Groups.Insert(dragItem.OriginalGroupIndex, originalGroup);

                    if (dragTile.Group != originalGroup || dragTile.Index != originalIndex)
                    {
                        TilesCollection destination = originalGroup.Tiles;
                        this.Reparent(dragTile, destination, originalIndex, false);
                    }
                }
                else
                {
                    this.Reposition(dragGroup, originalIndex, false);
                }
            }
            else if (dragItem != null)
            {
                int groupSpaceIndex;
                Rectangle groupSpaceBounds;

                // A tile released over a gap between groups gets a new group created at that gap's
                // index.
                if (dragTile != null && tileMap.GroupSpaceFromPoint(this.currentLocation, out groupSpaceIndex, out groupSpaceBounds))
                {
                    TileGroup group = new TileGroup();
                    this.control.Groups.Insert(groupSpaceIndex, group);

                    // We need to reparent to move from the hidden drag space.
                    this.Reparent(dragTile, group.Tiles, 0, false);
                }

                // Raise the TileDragComplete/GroupDragComplete event after any adjustments to the tiles 
                // and groups.
                // 
                var evtMgr = this.control.EventManager;
                if (dragTile != null)
                {
                    var args = new TileDragCompleteEventArgs(dragTile, action);
                    evtMgr.RaiseEvent(UltraLiveTileViewEventIds.TileDragComplete, args);
                }
                else if (dragGroup != null)
                {
                    var args = new GroupDragCompleteEventArgs(dragGroup, action);
                    evtMgr.RaiseEvent(UltraLiveTileViewEventIds.GroupDragComplete, args);
                }
            }

            // Layout may have changed, so the size version is bumped and the scroll range and view
            // are marked dirty.
            this.Reset(false);
            this.control.InternalMetrics.BumpControlSizeVersion();
            this.control.ScrollManager.Dirty();
            this.control.DirtyView();
        }

        private delegate void dragScrollDelegate(int value);

        /// <summary>
        /// Runs on a background thread; the left and right scroll strips are computed once from the
        /// control's rectangle. Example: scroll width 40 on a control 500 wide at X 0 gives strips
        /// ending at 40 and starting at 460. A pointer at X 10 scrolls -30 and one at X 490 scrolls
        /// +30; one at X -20 gives -60, clamped to -40. Each step is marshalled to the UI thread
        /// with BeginInvoke every 100 ms until the stop flag is set or the handle is gone.
        /// </summary>
        private void PollDragScroll()
        {
            int scrollWidth = control.InternalMetrics.DragScrollAreaWidth;
            Rectangle rect = control.UIElement.Rect;

            Rectangle scrollLeftArea = rect;
            scrollLeftArea.Width = scrollWidth;

            Rectangle scrollRightArea = rect;
            scrollRightArea.X = rect.Right - scrollWidth;
            scrollRightArea.Width = scrollWidth;

            while (!killDragScroll)
            {
                Point clientPos = this.currentLocation;

                int dragScroll = 0;
                if (clientPos.X < scrollLeftArea.Right)
                {
                    dragScroll = (scrollLeftArea.Right - clientPos.X) * -1;
                }
                else if (clientPos.X > scrollRightArea.Left)
                {
                    dragScroll = clientPos.X - scrollRightArea.Left;
                }

                if (0 != dragScroll)
                {
                    int dir = dragScroll < 0 ? -1 : 1;
                    int val = Math.Abs(dragScroll);
                    val = Math.Min(val, scrollWidth);

                    if (!this.control.IsHandleCreated || this.control.IsDisposed)
                        break;

                    this.control.BeginInvoke(new dragScrollDelegate(this.DoDragScrollAsync), new object[] { val * dir });
                }

                Thread.Sleep(DragManager.DRAG_SCROLL_TIMER_INTERVAL);
            }
        }

        /// <summary>
        /// Runs on the UI thread and adds the step to the current horizontal position. The step is
        /// dropped if a move is in progress or the drag ended after the step was queued.
        /// </summary>
        private void DoDragScrollAsync(int value)
        {
            if (this.isInOnDragMove || this.killDragScroll)
                return;

            int val = value;
            ScrollManager scrollMgr = this.control.ScrollManager;
            int scrollPos = scrollMgr.ScrollPos.X;
            scrollPos += val;

            this.control.ScrollManager.SetHScrollValue(scrollPos);
        }

        /// <summary>
        /// When the dragged tile sits immediately before the hit tile, it is moving forward, so the
        /// drop target is searched forward; otherwise it is searched backward for a tile at the top
        /// left. The chosen tile becomes the last hit, and the dragged tile is moved to its index.
        /// </summary>
        private void ProcessHit(TileBase dragTile, TileBase hitTile)
        {
            TileSpan dragTileSpan = dragTile.LayoutDimensions;
            int index = hitTile.Index;
            bool isNext = this.IsNextTile(dragTile, hitTile);

            if (isNext)
                hitTile = this.GetDropTile(dragTile, hitTile, out index);
            else
                hitTile = this.GetTileAtTopLeft(dragTileSpan, hitTile, out index);

            this.lastHitItem = new DragTile(hitTile);
            this.Reparent(dragTile, hitTile.Collection as TilesCollection, index, false);
        }

        /// <summary>
        /// Walks back from the hit tile to the first tile that is at least as large as the dragged
        /// tile in both dimensions, or whose grid position is a multiple of the dragged span on
        /// both axes. Example: a 2x2 drag passes a 1x1 tile at (3,1) and stops at one at (2,0). If
        /// no tile qualifies, the first tile is returned.
        /// </summary>
        private TileBase GetTileAtTopLeft(TileSpan dragTileSpan, TileBase hitTile, out int index)
        {
            index = hitTile.Index;
            TilesCollection tiles = hitTile.Collection as TilesCollection;
            TileBase result = hitTile;

            for (int i = index; i >= 0; i--)
            {
                result = tiles[i];
                Point gridPosition = result.GridPosition;
                TileSpan layoutDimensions = result.LayoutDimensions;

                // basic, first pass checks.
                bool isBigger = layoutDimensions.Width >= dragTileSpan.Width && layoutDimensions.Height >= dragTileSpan.Height;
                bool onXBoundary = gridPosition.X % dragTileSpan.Width == 0;
                bool onYBoundary = gridPosition.Y % dragTileSpan.Height == 0;

                if (isBigger || (onXBoundary && onYBoundary))
                    break;
            }

            index = result.Index;
            return result;
        }

        /// <summary>
        /// Example: with 5 tiles, a hit on index 4 while dragging index 3 gives index 5, the end of
        /// the collection. Otherwise the search looks forward for a qualifying tile after the hit
        /// tile itself, using the same size or alignment test; if none is found, the hit tile and
        /// its index are returned.
        /// </summary>
        private TileBase GetDropTile(TileBase dragTile, TileBase hitTile, out int index)
        {
            index = hitTile.Index;
            TilesCollection tiles = hitTile.Collection as TilesCollection;
            TileBase result = hitTile;

            TileSpan dragTileSpan = dragTile.LayoutDimensions;
            int boundry = tiles.Count - 1;

            // If we're the last tile and we're only moving down then just go to the 'boundry' index and return.
            if (index == boundry && dragTile.Index == (index - 1))
            {
                index = boundry + 1;
                return hitTile;
            }

            for (int i = index; i <= boundry; i++)
            {
                TileBase tile = tiles[i];
                Point gridPosition = tile.GridPosition;
                TileSpan layoutDimensions = tile.LayoutDimensions;

                // basic, first pass checks.
                bool isBigger = layoutDimensions.Width >= dragTileSpan.Width && layoutDimensions.Height >= dragTileSpan.Height;
                bool onXBoundary = gridPosition.X % dragTileSpan.Width == 0;
                bool onYBoundary = gridPosition.Y % dragTileSpan.Height == 0;

                if (isBigger || (onXBoundary && onYBoundary))
                {
                    if (i != index)
                    {
                        result = tile;
                        index = i;
                        break;
                    }
                }
            }

            return result;
        }

        private bool IsNextTile(TileBase dragTile, TileBase hitTile)
        {
            return dragTile != null && hitTile != null && dragTile.Collection == hitTile.Collection && dragTile.Index == hitTile.Index - 1;
        }

        /// <summary>
        /// Tiles coming out of the drag group are passed as not a reorder, and they never get the
        /// same-collection index adjustment.
        /// </summary>
        private void Reparent(TileBase tile, TilesCollection destination, int index, bool dirtyView = true)
        {
            DragTileGroup dragTileGroup = tile != null ? tile.Group as DragTileGroup : null;

            bool isDstSame = dragTileGroup != null ? false : tile.Collection == destination;
            // Moving later within the same collection counts the tile's own current slot, so the
            // target is lowered by one. Example: moving from index 2 to index 5 passes 4.
            if (isDstSame && tile.Index < index)
                index--;

            bool isReorder = dragTileGroup == null;
            TilesCollection.Reparent(control, tile, destination, index, isReorder);

            if (dirtyView)
                this.control.DirtyView();
        }

        private void Reposition(TileGroup group, int index, bool dirtyView = true)
        {
            TileGroupsCollection.Reposition(control, group, index);

            if (dirtyView)
                this.control.DirtyView();
        }

        /// <summary>
        /// Regenerates the image on demand if it was not already created for the current drag.
        /// </summary>
        public Bitmap GetDragImage()
        {
            if (this.dragItem == null)
                return null;

            if (this.dragImage == null)
                this.GenerateDragImage(this.dragItem);

            return this.dragImage;
        }

        private void GenerateDragImage(IDragItem dragItem)
        {
            if (dragItem.Item is TileBase)
                this.dragImage = AnimationManager.CreateBitmap(this.control, dragItem.Item as TileBase, true);
            else if (dragItem.Item is TileGroup)
                this.dragImage = AnimationManager.CreateBitmap(this.control, dragItem.Item as TileGroup, true);
        }

        /// <summary>
        /// Never shown in the collapsed view. The gap's bounds are narrowed to their middle half.
        /// Example: a gap 40 wide at X 100 becomes 20 wide at X 110.
        /// </summary>
        public bool ShowAddGroupElement(out int index, out Rectangle bounds)
        {
            index = -1;
            bounds = Rectangle.Empty;
            if (this.control.Collapsed)
                return false;

            if (groupSpace != null)
            {
                index = groupSpace.Item1;
                bounds = groupSpace.Item2;
                int width = bounds.Width / 2;

                bounds.X += width / 2;
                bounds.Width = width;
            }

            return groupSpace != null;
        }

        /// <summary>
        /// Disposes the drag image and stops the auto-scroll thread. It resumes the frame manager
        /// only outside disposal and only when the control is expanded.
        /// </summary>
        private void Reset(bool disposing)
        {
            this.selectItem = null;
            this.dragItem = null;
            this.lastMouseDown = null;
            this.offset = Point.Empty;
            this.currentLocation = Point.Empty;
            this.killDragScroll = true;

            this.groupSpace = null;

            if (this.dragImage != null)
            {
                this.dragImage.Dispose();
                this.dragImage = null;
            }

            if (!disposing && this.control.Expanded)
                this.control.FrameManager.Resume();
        }

        #endregion // Private

        #endregion // Methods

        #region IDisposable Members

        /// <summary>
        /// Events are unhooked first so that none arrive during or after the reset, and Reset(true)
        /// skips resuming the frame manager.
        /// </summary>
        public void Dispose()
        {
            this.HookEvents(false);
            this.Reset(true);

            this.control = null;

            this.dragTileGroup = null;
        }

        #endregion // IDisposable Members
    }
}
