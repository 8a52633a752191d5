/*
 * Turns the control's raw touch gestures into pinch-zoom, pan-scroll, pan-drag and
 * press-and-hold-release notifications. The manager subscribes to the control's gesture events
 * when it is built and unsubscribes in Dispose. A starting pan records its origin. Later pan
 * events first pick scroll or drag mode by testing the finger against a threshold rectangle, then
 * raise PanScroll with horizontal deltas or PanDrag with the start point. A press-and-hold over a
 * tile (expanded) or a group (collapsed) forces drag mode at once. Zoom events collect a start and
 * end distance, reported as a percentage when the gesture completes.
 */
using Infragistics.Win.Touch;
using Infragistics.Win.UltraWinLiveTileView.UIElements;
using System;

// hide from documentation
namespace Infragistics.Win.UltraWinLiveTileView.Internal 
{
	#region GestureManager class

	
	/// <summary>
    /// Provides logic for touch (gesture) support.
	/// </summary>
    internal class GestureManager : IDisposable
	{
        #region Member Variables

        private UltraLiveTileView control;
		/// <summary>
		/// Null while no pinch is being measured; the first zoom event of a gesture fills it, and
		/// completion or a new gesture start clears it.
		/// </summary>
		private ZoomInfo? zoomInfo;
		/// <summary>
		/// Start point of the current pan; serves as the origin for DragDelta and every PanDrag
		/// event.
		/// </summary>
		private System.Drawing.Point? originalTouchPoint;
		private System.Drawing.Point? lastTouchPoint;
		/// <summary>
		/// Three states: null means the pan mode is not yet decided, true means horizontal
		/// scrolling, false means the non-scroll (drag) branch.
		/// </summary>
		private bool? isPanScrolling;
		/// <summary>
		/// True only after a press-and-hold over a tile or group; only then does the drag branch
		/// raise PanDrag events.
		/// </summary>
		private bool isPanDragging;

        #endregion // Member Variables

        #region Events

        public event PanScrollHandler PanScroll;
		public event PanDragHandler PanDrag;
		public event PanGestureCompletedHandler PanGestureCompleted;
		public event PressAndHoldReleasedHandler PressAndHoldReleased;

        #endregion // Events

        #region Constructor

        internal GestureManager( UltraLiveTileView control )
        {
            this.control = control;

            this.HookEvents( true );
        }
		#endregion // Constructor

		#region Properties
        
        #region DragDelta
                
		/// <summary>
		/// Offset from the pan origin to the last recorded point, e.g. origin (10,20) and last
		/// (40,5) give (30,-15); empty when either point is missing.
		/// </summary>
		public System.Drawing.Size DragDelta
		{
			get
			{
				if( !this.originalTouchPoint.HasValue || !this.lastTouchPoint.HasValue )
				{
					return System.Drawing.Size.Empty;
				}

				var start = this.originalTouchPoint.Value;
				var end = this.lastTouchPoint.Value;
				return new System.Drawing.Size( end.X - start.X, end.Y - start.Y );
			}
		}

        #endregion // DragDelta


        #region IsScrolling

        public bool IsScrolling 
		{ 
			get 
			{
				return this.isPanScrolling.HasValue && this.isPanScrolling.Value;
			}
		}
        #endregion //IsScrolling


        #region IsDragging
        
        public bool IsDragging
		{
			get
			{
				return this.isPanDragging;
			}
		}
		#endregion // IsDragging

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Handlers are always removed first, so hooking twice never subscribes twice, and passing
		/// false only unsubscribes.
		/// </summary>
		private void HookEvents( bool hook )
		{
            ZoomGestureHandler onZoomGesture = OnZoomGesture;
            PanGestureHandler onPanGesture = OnPanGesture;
            GestureCompletedHandler onGestureCompleted = OnGestureCompleted;
            GestureStartingHandler onGestureStarting = OnGestureStarting;
            PressAndHoldGestureHandler onPressAndHoldGesture = OnPressAndHoldGesture;
            GestureQueryStatusHandler onGestureQueryStatus = OnGestureQueryStatus;

            this.control.ZoomGesture -= onZoomGesture;
            this.control.PanGesture -= onPanGesture;
            this.control.GestureCompleted -= onGestureCompleted;
            this.control.GestureStarting -= onGestureStarting;
            this.control.PressAndHoldGesture -= onPressAndHoldGesture;
            this.control.GestureQueryStatus -= onGestureQueryStatus;

            if ( hook )
            {
                this.control.ZoomGesture += onZoomGesture;
                this.control.PanGesture += onPanGesture;
                this.control.GestureCompleted += onGestureCompleted;
                this.control.GestureStarting += onGestureStarting;
                this.control.PressAndHoldGesture += onPressAndHoldGesture;
                this.control.GestureQueryStatus += onGestureQueryStatus;
            }
		}

		private void OnGestureStarting( object sender, GestureStartingEventArgs e )
		{
			// A cancelled start leaves all tracked state unchanged.
			if( e.Cancel )
			{
				return;
			}

			// Any earlier pinch data is dropped, so each new gesture measures zoom from scratch.
			this.zoomInfo = null;

			if( e.Gesture == Gesture.Pan )
			{
				this.originalTouchPoint = e.Location;
				this.lastTouchPoint = e.Location;
			}
		}

		private void OnGestureCompleted( object sender, GestureCompletedEventArgs e )
		{
			if( this.zoomInfo.HasValue )
			{
				var data = this.zoomInfo.Value;
				this.zoomInfo = null;

				// Prevent divide by zero.
				var distanceBase = System.Math.Max( data.OriginalDistance, 1 );

				var distanceDelta = data.FinalDistance - distanceBase;
				var scaleRatio = ( double )distanceDelta / ( double )distanceBase;
				
				// We multiply by 100 to turn this into a percentage for the event args.
				this.control.OnZoomGesture( data.OriginalExpandedState, ( int )( scaleRatio * (double)100 ) );
			}
			else if( e.Gesture == Gesture.Pan )
			{
				PanAction action = PanAction.Scroll;

				// A pan reports Drag only if press-and-hold started a drag, which also gets its
				// End phase here; otherwise it reports Scroll.
				if( this.isPanDragging )
				{
					this.RaisePanDrag( e.Location, this.originalTouchPoint.Value, DragPhase.End );
					action = PanAction.Drag;
				}

				this.RaisePanGestureCompleted( action );
			}

			// A completed press-and-hold keeps the drag in process.
			if( e.Gesture != Gesture.PressAndHold )
			{
				this.Reset();
			}
		}

		private void OnZoomGesture( object sender, ZoomGestureEventArgs e )
		{
			// The first event of a pinch stores equal start and end distances and captures whether
			// the control was expanded at that moment.
			if( !this.zoomInfo.HasValue )
			{
				ZoomInfo data = new ZoomInfo
				{
					OriginalDistance = e.Distance,
					FinalDistance = e.Distance,
					OriginalExpandedState = this.control.Expanded
				};

				this.zoomInfo = data;
				return;
			}

			// ZoomInfo is a struct inside a nullable, so it must be copied, changed and stored
			// back; only FinalDistance moves after the first event.
			var changed = this.zoomInfo.Value;
			changed.FinalDistance = e.Distance;
			this.zoomInfo = changed;
		}


        private void OnGestureQueryStatus( object sender, GestureQueryStatusEventArgs e )
        {
            // Initialize local variables once.
            var selectionMgr = this.control.SelectionManager;
            var dragMgr = this.control.DragManager;

            // OR keeps the modes already allowed and adds press-and-hold.
            e.Mode |= GestureModes.PressAndHold;

            e.PressAndHoldDelay = 500;

            // Tiles are hit-tested only while the control is expanded, so collapsed views get no
            // press animation.
            TileBase tile = this.control.Expanded ? this.control.TileFromPoint( e.Location ) : null;

            if( tile != null )
            {
                TileUIElement tileElement = this.control.GetUIElement( tile );

                // Animate mouse down the tile under touch.
                this.control.AnimateMouseDown( tileElement, e.Location );
            }
        }

        private void OnPressAndHoldGesture( object sender, PressAndHoldGestureEventArgs e )
        {
            // Delay 0 implies beginning of in-progress gesture.
            if( e.TimeElapsed == 0 )
            {
                // Only begin physical drag if tile/group is available for drag.
                TileBase tile = this.control.Expanded ? this.control.TileFromPoint( e.Location ) : null;
                // Groups are hit-tested only while collapsed; with neither under the finger, the
                // hold starts no drag.
                TileGroup group = this.control.Collapsed ? this.control.GroupFromPoint( e.Location ) : null;

                if( tile != null || group != null )
                {
                    // Panning is enabled so the finger can keep moving after the hold. Setting the
                    // mode to false skips the threshold test in OnPanGesture.
                    e.EnablePanning = true;
                    this.isPanDragging = true;
                    this.isPanScrolling = false;

                    // The hold location is passed as both location and origin for the Start phase.
                    this.RaisePanDrag( e.Location, e.Location, DragPhase.Start );
                }
            }
            else
            {
                // Press and hold released.
                this.Reset();
				// State is cleared before raising, so handlers see no drag in progress.
				this.RaisePressAndHoldReleased(e.Location);
			}
		}

		private void OnPanGesture( object sender, PanGestureEventArgs e )
		{
			var position = e.Location;

			// Prevent user from scrolling and dragging at the same time.
			// (Once mode has been resolved, skip and move on to event.)
			if( !this.isPanScrolling.HasValue )
			{
				// Initial evaluation - check if beyond threshold.
				var threshold = this.originalTouchPoint.HasValue ? this.control.InternalMetrics.GetPanScrollThreshold( this.originalTouchPoint.Value ) : System.Drawing.Rectangle.Empty;

				// No events are raised while the finger stays inside the threshold rectangle
				// around the origin, or while no origin exists.
				if( !threshold.IsEmpty && !threshold.Contains( position )  )
				{
                    // Set the initial mode, and continue to process event normally.
					this.isPanScrolling = ( position.X < threshold.X || position.X >= threshold.Right );
				}
			}
			else
			{
				// Current mode has been set, either triggered by threshold, or an opposite
				// drag event condition.
				if( this.isPanScrolling.Value )
				{
					// The delta is only horizontal and is measured from the previous scroll event,
					// not from the origin.
					int delta = position.X - this.lastTouchPoint.Value.X;

					// NOTE: Scroll is always based on the delta from the last point, so we need to 
					//       update this on every pan.
					this.lastTouchPoint = position;
					
					// Omitting initial point, scrolling should always be based on a delta, and we
					// want to perform this in realtime.
					this.RaisePanScroll( delta );
				}
				else
				{
					// Pre-test for completion.
					if( e.IsInertial )
					{
						// Inertial movement ends the drag branch at once: any active drag gets its
						// End phase, completion is reported as Drag, and state is reset.
						if( !this.originalTouchPoint.HasValue )
						{
							return;
						}

						if( this.isPanDragging )
						{
							this.RaisePanDrag( position, this.originalTouchPoint.Value, DragPhase.End );
						}

						// Done being panned to. Complete and dismiss.
						this.RaisePanGestureCompleted( PanAction.Drag );

						this.Reset();
						return;
					}

					// Still being panned - continue processing any active pan handlers.
					if( this.isPanDragging )
					{
						this.RaisePanDrag( position, this.originalTouchPoint.Value, DragPhase.Move );
					}

					// Keeps DragDelta current during the drag branch, even when no PanDrag handler
					// fires.
					this.lastTouchPoint = position;
				}
			}
		}

		/// <summary>
		/// This helper and the other Raise helpers below call their event only when it has
		/// subscribers.
		/// </summary>
		private void RaisePanGestureCompleted( PanAction action )
        {
            if( this.PanGestureCompleted != null )
            {
                this.PanGestureCompleted( this, new PanGestureCompletedEventArgs( action ) );
            }
		}

		private void RaisePanDrag( System.Drawing.Point location, System.Drawing.Point origin, DragPhase phase )
        {
            if( this.PanDrag != null )
            {
                this.PanDrag( this, new PanDragEventArgs( location, origin, phase ) );
            }
		}

		private void RaisePressAndHoldReleased( System.Drawing.Point location )
        {
            if( this.PressAndHoldReleased != null )
            {
                this.PressAndHoldReleased( this, new PressAndHoldReleasedEventArgs( location ) );
            }
        }

		private void RaisePanScroll( int delta )
        {
            if( this.PanScroll != null )
            {
                this.PanScroll( this, new PanScrollEventArgs( delta ) );
            }
		}

		/// <summary>
		/// Clears pan state only; zoom data is cleared separately at gesture start and completion.
		/// </summary>
		private void Reset()
        {
			this.isPanScrolling = null;
			this.isPanDragging = false;
			this.originalTouchPoint = null;
			this.lastTouchPoint = null;
        }

        #region IDisposable Members

        /// <summary>
        /// Unhooks the gesture handlers and drops the control reference; the manager is not meant
        /// to be used afterward.
        /// </summary>
        public void Dispose()
        {
            this.HookEvents( false );
            this.control = null;
        }

        #endregion
        #endregion // Methods

		#region ZoomInfo struct

		/// <summary>
		/// Distances come from ZoomGestureEventArgs.Distance. The expanded flag is kept so the zoom
		/// can be read against the state at pinch start.
		/// </summary>
		internal struct ZoomInfo
		{
			public int OriginalDistance;
			public bool OriginalExpandedState;
			public int FinalDistance;
		}

		#endregion // ZoomInfo struct
	}
	#endregion // GestureManager class

	#region PanScrollEventArgs class

	/// <summary>
	/// Delta is the horizontal change, in event-location units, since the previous scroll event;
	/// positive means the finger moved right.
	/// </summary>
	internal class PanScrollEventArgs : System.EventArgs
	{
		public PanScrollEventArgs( int delta  )
		{
			this.Delta = delta;
		}

		public int Delta { get; private set; }
	}

	#endregion // PanScrollEventArgs class

	#region PanGestureCompletedEventArgs class

	/// <summary>
	/// Action tells listeners whether the finished pan scrolled or dragged.
	/// </summary>
	internal class PanGestureCompletedEventArgs : System.EventArgs
	{
        public PanGestureCompletedEventArgs( PanAction action )
        {
            this.Action = action;
        }

        #region Public Properties

        public PanAction Action { get; private set;}

        #endregion // Public Properties
	}

	#endregion // PanGestureCompletedEventArgs class

	#region PanActionEventArgs class

	/// <summary>
	/// Base for pan notifications that carry a touch location with their action.
	/// </summary>
	internal class PanActionEventArgs : System.EventArgs
	{
		public PanActionEventArgs( PanAction action, System.Drawing.Point location )
		{
			this.Action = action;
			this.Location = location;
		}

		#region Public Properties

		public PanAction Action { get; private set;}

        public System.Drawing.Point Location { get; private set;}

		#endregion // Public Properties
	}

	#endregion // PanActionEventArgs class

	#region PanDragEventArgs class

	/// <summary>
	/// Always reports PanAction.Drag. Origin is the pan start point, except on press-and-hold
	/// Start, where it equals the location.
	/// </summary>
	internal class PanDragEventArgs : PanActionEventArgs
	{
		public PanDragEventArgs( System.Drawing.Point location, System.Drawing.Point origin, DragPhase phase )
			: base( PanAction.Drag, location )
		{
			this.Phase = phase;
			this.Origin = origin;
		}

		#region Public Properties

		public DragPhase Phase { get; private set; }

		public System.Drawing.Point Origin { get; private set; }

		#endregion // Public Properties
	}

	#endregion // PanDragEventArgs class

    #region PressAndHoldReleasedEventArgs class

    /// <summary>
    /// Carries the point where a press-and-hold ended; GestureManager raises it after resetting its
    /// pan state.
    /// </summary>
    internal class PressAndHoldReleasedEventArgs : System.EventArgs
    {
        public PressAndHoldReleasedEventArgs( System.Drawing.Point location )
        {
            this.Location = location;
        }
        
        #region Public Properties

        public System.Drawing.Point Location { get; private set;}
        
        #endregion // Public Properties
    }

    #endregion // PressAndHoldReleasedEventArgs class
}
