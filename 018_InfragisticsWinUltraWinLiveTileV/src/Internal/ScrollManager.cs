/*
 * Manages the control's horizontal scroll bar. When marked dirty, its range and step sizes are
 * rebuilt lazily from the layout metrics, and a value change updates scrollPos and redraws the
 * view. Mouse wheel, keyboard, pan and scroll bar step events all lead to ScrollAsync, which
 * animates the value on a BackgroundWorker and posts each step back to the UI thread with
 * BeginInvoke. If a request arrives while an animation runs, it is kept as pending and the running
 * one is canceled; the completion handler then starts the pending one from where the first
 * stopped. The bar's displayed height switches between zero, small while panning, and normal on
 * mouse activity, with a timer that hides it again.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win;
using System.Drawing;
using Infragistics.Win.UltraWinScrollBar;

#endregion //Using directives

namespace Infragistics.Win.UltraWinLiveTileView.Internal
{
	internal class ScrollManager : IDisposable
	{
		#region Nested Types
		/// <summary>
		/// One animated move from StartPos to EndPos. Start runs it on a background worker, Cancel
		/// stops it between steps, and Complete reports whether it finished or where it stopped.
		/// </summary>
		internal class AsyncScrollOperation
		{
			#region Delegates/Events
			private delegate void CompleteHandler(int value);
			
			internal event AsyncScrollOperationCompletedHandler Complete;
			private delegate void ScrollAsyncHandler(int value);
			#endregion 
			
			#region Properties

			internal int StartPos
			{
				get
				{
					return this.startPos;
				}
			}

			internal int EndPos
			{
				get
				{
					return this.endPos;
				}
			}

			internal ScrollSpeed Speed
			{
				get
				{
					return this.speed;
				}
			}

            #endregion //Properties

			#region Methods

			internal AsyncScrollOperation(UltraLiveTileView control, int startPos, int endPos, ScrollSpeed speed)
			{
				this.control = control;
				this.startPos = startPos;
				this.currentPos = this.startPos;
				this.endPos = endPos;
				this.speed = speed;
			}

			/// <summary>
			/// The worker raises RunWorkerCompleted on the thread that called RunWorkerAsync when
			/// that thread has a UI synchronization context, so OnCompletion and Complete run on
			/// the UI thread.
			/// </summary>
			internal void Start()
			{
				 int delta = this.endPos - this.startPos;
				 
				// setup the async transition to the new value
				this.worker = new BackgroundWorker();
				this.worker.WorkerSupportsCancellation = true;
				this.worker.WorkerReportsProgress = true;
				this.worker.DoWork += new DoWorkEventHandler(this.DoWork);
				this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnCompletion);
				this.worker.RunWorkerAsync();
			}

			/// <summary>
			/// Only sets a flag. DoWork checks it before each step, so a step already posted still
			/// gets applied.
			/// </summary>
			internal void Cancel()
			{
				this.canceled = true;
			}

			/// <summary>
			/// e.Result is assigned only on the cancel path in DoWork, so an int result is what
			/// marks the run as canceled. The worker is detached and disposed before Complete is
			/// raised, so the handler may start a new operation right away.
			/// </summary>
			private void OnCompletion(object sender, RunWorkerCompletedEventArgs e)
			{
				// Did not finish animation, returns an integer reflecting where it left
                // at when aborted
                bool isCanceled = e.Result is int;

                this.worker.DoWork -= new DoWorkEventHandler(this.DoWork);
                this.worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.OnCompletion);
				this.worker.Dispose();
				this.worker = null;

                if (this.Complete != null)
                {
                    AsyncScrollOperationCompletedEventArgs args = new AsyncScrollOperationCompletedEventArgs()
                    {
                        Canceled = isCanceled,
                        CurrentScrollValue = isCanceled ? (int?)e.Result : null
                    };

                    this.Complete(this, args);
                }
			}

			/// <summary>
			/// Splits the distance into a speed-specific table of factors that shrink step by step,
			/// which makes the scroll slow down as it nears the end. Each step moves stepAmount
			/// times the factor, and at least 1. Example for 0 to 480 at Medium (18 entries):
			/// stepAmount is 26, and the positions go 104, 208, 286, 364, 416, 468; the next step
			/// reaches 494, which is past 480, so the loop stops and the final call scrolls to
			/// exactly 480.
			/// </summary>
			private void DoWork(object sender, DoWorkEventArgs e)
			{
				int amount = Math.Abs(this.endPos - this.startPos);
				int direction = this.endPos > this.startPos ? 1 : -1;
				double[] steps = null;
				switch (this.speed)
				{
					case ScrollSpeed.Fast:
						steps = new double[] { 4, 4, 3, 3, 2, 2, 1, 1, .75, .75, .5, .5, .375, .375, .375, .25, .25, .25, .1f, .1f, .1f, .05f, .05f, .05f };
						break;
					case ScrollSpeed.Medium:
						steps = new double[] { 4, 4, 3, 3, 2, 2, 1, 1, .75, .75, .5, .375, .25, .1f, .1f, .05f, .05f, .05f };
						break;
					case ScrollSpeed.Slow:
						steps = new double[] { 4, 3, 2, 2, .1f, .75, .5, .25, .25, .1f, .1f, .05f };
						break;
				}

				int stepCount = steps.Length;
				// Integer division. When the distance is smaller than the table length, stepAmount
				// is 0 and every step becomes the 1-pixel minimum.
				int stepAmount = amount / stepCount;
				int nextPos = this.startPos;
				for (int i = 0; i < stepCount; i++)
				{
					if (this.canceled)
					{
                        // Records the last position posted to the control. OnCompletion uses this
                        // both as the cancel signal and as the place to resume from.
                        e.Result = nextPos;
						break;
					}

					int step = (int)(stepAmount * steps[i]);
					step = Math.Max(step, 1);
					nextPos += (step * direction);
					// Stops before posting a position at or past the target. The final Scroll
					// after the loop then lands exactly on endPos.
					if ((direction > 0 && nextPos >= this.endPos) || (direction < 0 && nextPos <= this.endPos))
					{
						break;
					}

					this.Scroll(this.control, nextPos);
				}

				// A canceled run skips the final jump, so the bar stays where the last step left
				// it.
				if (!this.canceled)
					this.Scroll(this.control, this.endPos);
			}

			/// <summary>
			/// BeginInvoke posts to the control's UI thread without waiting, so the worker keeps
			/// stepping while the steps are applied in order.
			/// </summary>
			private void Scroll(Control control, int value)
			{
				control.BeginInvoke(new ScrollAsyncHandler(this.ScrollAsync), new object[] { value });
			}

			private void ScrollAsync(int value)
			{
				// Goes through SetHScrollValue, so every animated step is clamped to the scroll
				// bar's range.
				this.control.ScrollManager.SetHScrollValue(value);
			}
			#endregion //Methods

			#region Members
			private UltraLiveTileView control;
			private int startPos;
			private int endPos;
			private int currentPos;
			private bool canceled;
			private ScrollSpeed speed;
			private BackgroundWorker worker;
			#endregion //Members
		}

        #region AsyncScrollOperationCompletedEventArgs

        internal class AsyncScrollOperationCompletedEventArgs : EventArgs
        {
            public bool Canceled { get; set; }

            /// <summary>
            /// Filled in only when Canceled is true; otherwise it is null.
            /// </summary>
            public int? CurrentScrollValue { get; set; }
        }

        internal delegate void AsyncScrollOperationCompletedHandler(object sender, AsyncScrollOperationCompletedEventArgs e);

        #endregion //AsyncScrollOperationCompletedEventArgs

        internal enum ScrollSpeed
		{
			Slow,
			Medium,
			Fast
		}

		/// <summary>
		/// Display state of the bar. Small is shown while panning, Normal after mouse activity, and
		/// Zero when hidden.
		/// </summary>
		private enum ScrollBarHeight
		{
			Zero,
			Normal,
			Small
		}

		#endregion //Nested Types

		#region Constants

		/// <summary>
		/// Height in pixels of the thin bar shown during a pan gesture.
		/// </summary>
		private const int SmallScrollBarHeight = 4;
		private const int MouseLatencyTimeout = 3000; // timeout between mouse messages before the ScrollBar automatically zeroes out
		#endregion //Constants

		#region Members

		private UltraLiveTileView control;
		private ScrollBarInfo hScroll;
        /// <summary>
        /// While true, DirtyView does not invalidate the control.
        /// </summary>
        private bool suspendUpdates;
        /// <summary>
        /// Mirror of the scroll bar value; Y is always reset to 0.
        /// </summary>
        private Point scrollPos = Point.Empty;
		/// <summary>
		/// The animation currently running; null when idle. IsScrolling is based on this field.
		/// </summary>
		private AsyncScrollOperation scrollOperation;
		/// <summary>
		/// At most one queued request. A newer request replaces it.
		/// </summary>
		private AsyncScrollOperation pendingScrollOperation;
		/// <summary>
		/// Starts true so the first access to HScroll configures the bar.
		/// </summary>
		private bool dirty = true;
		private ScrollBarHeight scrollBarHeight;
		private System.Windows.Forms.Timer mouseLatencyTimer = null;
        #endregion //Members

		#region Constructor
		internal ScrollManager(UltraLiveTileView control)
        {
            this.control = control;
            this.hScroll = new ScrollBarInfo(this.control, Orientation.Horizontal, this.control.Appearances);
            this.hScroll.ScrollBarLook = (UltraWinScrollBar.ScrollBarLook)this.control.ScrollBarLook;
            this.HookEvents(true);
        }
		#endregion //Constructor

		#region HScroll
		/// <summary>
		/// Reconfigures the bar first if it is dirty, so callers always read a current range and
		/// step sizes.
		/// </summary>
		internal ScrollBarInfo HScroll
		{
			get
			{
				if (this.dirty)
				{
					this.ConfigureScrollbar();
				}
				return this.hScroll;
			}
		}
		#endregion //HScroll

		#region IsScrolling
		internal bool IsScrolling
		{
			get
			{
				return this.scrollOperation != null;
			}
		}
		#endregion //IsScrolling

		#region ScrollPos
		internal Point ScrollPos
		{
			get
			{
				return this.scrollPos;
			}
		}
		#endregion //ScrollPos

		#region VerifyMetrics
		internal void VerifyMetrics()
		{
			if (this.dirty)
			{
				this.ConfigureScrollbar();
			}
		}
		#endregion //VerifyMetrics

		#region NeedsScrollbar
		/// <summary>
		/// True only when the content is wider than the control. Example: an extent 1200 wide in a
		/// control 800 wide needs a bar.
		/// </summary>
		public bool NeedsScrollbar
		{
			get
			{
				UltraLiveTileView control = this.control;
				Metrics metrics = control.InternalMetrics;
				Size ext = metrics.Bounds.Extent;
				Size cs = metrics.GetControlSize(false);
				return ext.Width > cs.Width;
			}
		}
        #endregion //NeedsScrollbar

		#region GetScrollBarHeightForDisplay
		/// <summary>
		/// normalHeight and showExpandCollapseButton are set on every path, even when 0 is
		/// returned. In the Small state, normalHeight is also reported as the small height. The
		/// button decision is made by the second switch, using the collapse visibility setting when
		/// the control is expanded and the expand visibility setting otherwise.
		/// </summary>
		internal int GetScrollBarHeightForDisplay(out int normalHeight, out bool showExpandCollapseButton)
		{
			showExpandCollapseButton = false;

			// always get the normal height. It might need to be used even when the
			// scroll bar height is zero
				normalHeight = this.control.Metrics.Current.HorizontalScrollBarHeight;
			int height = 0;

			switch (this.scrollBarHeight)
			{
				case ScrollBarHeight.Small:
					height = SmallScrollBarHeight;
					normalHeight = height;
					showExpandCollapseButton = false;
					break;
				case ScrollBarHeight.Normal:
					height = normalHeight;
					break;
				case ScrollBarHeight.Zero:
					break;
			}

			bool expanded = this.control.Expanded;
			switch (expanded ? this.control.CollapseButtonVisibility : this.control.ExpandButtonVisibility)
			{
				case ExpandCollapseButtonVisibility.MouseMove:
					// With MouseMove visibility, the button shows only while the bar is at full
					// height.
					showExpandCollapseButton = this.scrollBarHeight == ScrollBarHeight.Normal;
					break;
				case ExpandCollapseButtonVisibility.Never:
					showExpandCollapseButton = false;
					break;
				case ExpandCollapseButtonVisibility.Always:
					showExpandCollapseButton = true;
					break;
			}

			// This value is used outside of this class so only return a height
			// when the scroll bar is needed
			if (!this.NeedsScrollbar)
				return 0;

			return height;
		}
		#endregion //GetScrollBarHeightForDisplay

		#region ConfigureScrollbar
		/// <summary>
		/// The flag is cleared up front. If the control size is still negative, it is set again so
		/// the next access retries.
		/// </summary>
		private void ConfigureScrollbar()
		{
			if (!this.dirty)
				return;

			this.dirty = false;

			UltraLiveTileView control = this.control;
			Metrics metrics = control.InternalMetrics;
			Size ext = metrics.Bounds.Extent;
			Size cs = metrics.GetControlSize(false);
			if (cs.Width < 0 || cs.Height < 0)
			{
				this.dirty = true;
				return;
			}

			// Without overflow the bar is reset to 0 and disabled, which also brings the view back
			// to the start.
			if (!this.NeedsScrollbar)
			{
				this.scrollPos = Point.Empty;
                this.hScroll.Value = 0;
                this.hScroll.Initialize(0, 0, 0, 0);
				this.hScroll.Enabled = false;
				return;
			}
					
			ResolutionIndependentMetrics cur = control.Metrics.Current;
			this.hScroll.Minimum = 0;
			// The range covers the whole content width, and a page equals the visible width.
			// Example: a small tile of 70 plus spacing of 10 gives a SmallChange of 80.
			this.hScroll.Maximum = ext.Width;
			this.hScroll.LargeChange = cs.Width;
			this.hScroll.SmallChange = cur.TileSizeSmall + cur.TileSpacing;
			// Clamps the value so that content which shrank does not leave the bar past its new
			// end.
			this.hScroll.Value = Math.Min(this.hScroll.MaximumDragValue, this.hScroll.Value);
			this.hScroll.Enabled = true;
		}
        #endregion //ConfigureScrollbar

		#region Dirty
		/// <summary>
		/// Deferred: the bar is rebuilt on the next HScroll or VerifyMetrics call.
		/// </summary>
		internal void Dirty()
		{
            this.dirty = true;
		}
		#endregion //Dirty
        
		#region HookEvents
		/// <summary>
		/// Unhooks every handler before hooking. Calling this with true twice does not subscribe
		/// twice, and calling it with false detaches everything. Newly created delegates
		/// unsubscribe earlier ones because delegates with the same target and method compare
		/// equal.
		/// </summary>
		private void HookEvents(bool hook)
		{
			GestureManager gestureManager = control.GestureManager;
			EventHandler horizontalScrollValueChangedEventHandler = new EventHandler(this.OnHorizontalScrollValueChanged);
            ScrollEventHandler handler = new ScrollEventHandler(this.OnScroll);
			MouseEventHandler mouseWheelHandler = new MouseEventHandler(this.OnMouseWheel);
			MouseEventHandler mouseActivityHandler = new MouseEventHandler(this.OnMouseActivity);
			PanScrollHandler panScrollHandler = new PanScrollHandler(this.OnPanScroll);
			PanGestureCompletedHandler panGestureCompletedHandler = new PanGestureCompletedHandler(this.OnPanGestureCompleted);

			// unhook
			this.hScroll.ValueChanged -= horizontalScrollValueChangedEventHandler;
            this.hScroll.Scroll -= handler;
			gestureManager.PanScroll -= panScrollHandler;
			gestureManager.PanGestureCompleted -= panGestureCompletedHandler;
			this.control.MouseWheel -= mouseWheelHandler;
			this.control.MouseDown -= mouseActivityHandler;
			this.control.MouseMove -= mouseActivityHandler;
			// hook
			if (hook)
			{
				this.hScroll.ValueChanged += horizontalScrollValueChangedEventHandler;
                this.hScroll.Scroll += handler;
				gestureManager.PanScroll += panScrollHandler;
				gestureManager.PanGestureCompleted += panGestureCompletedHandler;
				this.control.MouseWheel += mouseWheelHandler;
				this.control.MouseDown += mouseActivityHandler;
				this.control.MouseMove += mouseActivityHandler;
			}
		}
		#endregion //HookEvents

		#region OnPanGestureCompleted
		private void OnPanGestureCompleted(GestureManager sender, PanGestureCompletedEventArgs e)
		{
			PanAction action = e.Action;

			// Reset to zero when the pan gesture completes
			//
			if (action == PanAction.Scroll)
			{
				// The bar is hidden only when the pan actually scrolled.
				this.scrollBarHeight = ScrollBarHeight.Zero;
				this.DirtyView();
			}
		}

		#endregion //OnPanGestureCompleted
	
		#region OnPanScroll
		/// <summary>
		/// Sets the value directly, not animated, so the content follows the pan. Subtracting the
		/// delta moves it opposite to the value's direction. The timer is stopped and not
		/// restarted, so the small bar stays until the pan completes.
		/// </summary>
		private void OnPanScroll(GestureManager sender, PanScrollEventArgs e)
		{
			this.scrollBarHeight = ScrollBarHeight.Small;
			int newValue = this.HScroll.Value - e.Delta;
			this.ResetMouseLatencyTimer(false);
			this.SetHScrollValue(newValue);
		}
		#endregion //OnPanScroll
        
		#region OnMouseWheel
		private void OnMouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// if the handler being invoked by the DragDropEditorControl then check it's handled
			// flag. If it is already set to true then return out since another editor
			// must have already handled this message.
			//
			HandledMouseEventArgs handledEventArgs = e as HandledMouseEventArgs;

			// While an editor is active, the wheel message is marked handled and ignored here.
			if (handledEventArgs != null && this.control.EditManager.IsInEditMode(null))
			{
				// Set the Handled flag of 'e' to true
				handledEventArgs.Handled = true;
				return;
			}

			// Wheel use also shows the full-height bar and restarts the auto-hide timer.
			OnMouseActivity(sender, e);

			// A positive delta (wheel away from the user) moves one SmallChange toward the start.
			// The target is clamped between Minimum and MaximumDragValue.
			int deltaDir = e.Delta > 0 ? -1 : 1;
			int deltaValue = this.HScroll.Value + (this.HScroll.SmallChange * deltaDir);
			deltaValue = Math.Min(this.HScroll.MaximumDragValue, deltaValue);
			deltaValue = Math.Max(this.HScroll.Minimum, deltaValue);
			if (handledEventArgs != null)
			{
				// Another handler already consumed this message.
				if (handledEventArgs.Handled)
					return;
				handledEventArgs.Handled = true;
			}

			if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
			{
				// deltaDir > 0 is increment 
				bool isBackward = deltaDir < 0;
				// With Ctrl held, the wheel navigates instead of scrolling: a positive delta
				// performs NavigateForward, and a negative one NavigateBackward.
				UltraLiveTileViewAction action = isBackward ? UltraLiveTileViewAction.NavigateForward : UltraLiveTileViewAction.NavigateBackward;
				this.control.PerformAction(action);
			}
			else
			{
				this.ScrollAsync(this.HScroll.Value, deltaValue, ScrollSpeed.Medium);
			}
		}
		#endregion //OnMouseWheel
		
		#region OnMouseActivity
		/// <summary>
		/// Ignored during a gesture scroll so that the small pan bar is not replaced. The view is
		/// dirtied only when the height actually changes.
		/// </summary>
		private void OnMouseActivity(object sender, MouseEventArgs e)
        {
			GestureManager gestureManager = this.control.GestureManager;
			if (gestureManager.IsScrolling)
				return;

			this.ResetMouseLatencyTimer();
			if (this.scrollBarHeight != ScrollBarHeight.Normal)
			{
				this.scrollBarHeight = ScrollBarHeight.Normal;
				this.DirtyView();
			}
        }
		#endregion //OnMouseActivity
        
		#region OnHorizontalScrollValueChanged
		/// <summary>
		/// Keeps scrollPos in step with every value change, whether it comes from animation, a pan
		/// or a direct set.
		/// </summary>
		private void OnHorizontalScrollValueChanged(object sender, EventArgs e)
		{
			this.scrollPos.X = this.hScroll.Value;
			this.scrollPos.Y = 0;
			this.DirtyView();
		}
		#endregion //OnHorizontalScrollValueChanged
		
		#region DirtyView
		private void DirtyView()
		{
			if (this.suspendUpdates)
				return;

			this.control.DirtyView(true, true);
		}
		#endregion //DirtyView
			
		#region SuspendUpdates/ResumeUpdates
		/// <summary>
		/// Returns the previous state so the caller can tell whether it started the suspension.
		/// ResumeUpdates clears the flag regardless and redraws.
		/// </summary>
		internal bool SuspendUpdates()
		{
			bool prev = this.suspendUpdates;
			this.suspendUpdates = true;
			return prev;
		}

		internal void ResumeUpdates()
		{
			this.suspendUpdates = false;
			this.DirtyView();
		}
		#endregion //SuspendUpdates/ResumeUpdates
			
		#region SetValue
		/// <summary>
		/// Clamps to the valid range. Example: -30 becomes Minimum (0), and a value past the end
		/// becomes MaximumDragValue.
		/// </summary>
		internal void SetHScrollValue(int value)
		{
			value = Math.Min(this.hScroll.MaximumDragValue, value);
            value = Math.Max(this.hScroll.Minimum, value);
            this.hScroll.Value = value;
		}
		#endregion //SetValue

		#region ResetMouseLatencyTimer
		/// <summary>
		/// When auto-hide is off, any existing timer is only stopped. When it is on, the timer is
		/// created on first use with the 3000 ms interval. Stopping and then starting restarts the
		/// countdown, and passing restart as false leaves it stopped.
		/// </summary>
		private void ResetMouseLatencyTimer(bool restart=true)
		{        
            if (!this.control.AutoHideScrollBar)
            {
                // could be switching from auto hide to static, need to stop previous timer
                if (this.mouseLatencyTimer != null)
                {
                    this.mouseLatencyTimer.Stop();
                }
            }
            else
            {
                if (this.mouseLatencyTimer == null)
                {
                    this.mouseLatencyTimer = new System.Windows.Forms.Timer();
                    this.mouseLatencyTimer.Tick += new EventHandler(this.OnMouseLatencyTimerExpired);
                    this.mouseLatencyTimer.Interval = MouseLatencyTimeout;
                }
                else
                    this.mouseLatencyTimer.Stop();

                if (restart)
                    this.mouseLatencyTimer.Start();
            }
        }
		#endregion //ResetMouseLatencyTimer

		#region OnMouseLatencyTimerExpired
		private void OnMouseLatencyTimerExpired(object sender, EventArgs e)
		{
			// While a mouse button is held, the bar stays visible. This early return skips the
			// stop below, so the timer fires again one interval later.
			if (Control.MouseButtons != MouseButtons.None)
				return;

			// Make sure the mouse is not hovering over the scroll area
			//
			Point pt = this.control.PointToClient(Control.MousePosition);
			// The bar also stays while the pointer is over the scroll area, again rechecked on the
			// next tick.
			if (this.control.InternalMetrics.IsPointInScrollArea(pt))
				return;
			
			if (!this.control.GestureManager.IsScrolling)
			{
				this.scrollBarHeight = ScrollBarHeight.Zero;
				this.DirtyView();
			}

			// stop the timer
			this.ResetMouseLatencyTimer(false);
		}
		#endregion //OnMouseLatencyTimerExpired
        
		#region OnScroll
		/// <summary>
		/// Every scroll type other than thumb moves and First/Last is turned into an animation:
		/// Large steps use Fast and Small steps use Slow. Setting NewValue back to OldValue keeps
		/// the bar from jumping, so the animation moves it from the old value.
		/// </summary>
		private void OnScroll(object sender, ScrollEventArgs e)
		{
			ScrollBarInfo scrollBar = sender as ScrollBarInfo;
			ScrollEventType type = e.Type;

			// only async scrolling for SmallDecrement/Increment or LargeDecrement/Increment
			bool isAsync = (type != ScrollEventType.ThumbPosition &&
				type != ScrollEventType.ThumbTrack &&
				type != ScrollEventType.First &&
				type != ScrollEventType.Last);
			if (isAsync)
			{
				ScrollSpeed speed = (type == ScrollEventType.LargeIncrement || type == ScrollEventType.LargeDecrement) ? ScrollSpeed.Fast : ScrollSpeed.Slow;
				this.ScrollAsync(e.OldValue, e.NewValue, speed);
				e.NewValue = e.OldValue;
			}
		}
		#endregion //OnScroll
        
		#region scrollOperation_Complete
		/// <summary>
		/// The finished operation's range is read before the field is cleared. The field is cleared
		/// only when the sender is the current operation.
		/// </summary>
		private void scrollOperation_Complete(object sender, AsyncScrollOperationCompletedEventArgs e)
		{
			// if we had a pending event, start that transition
            int startPos = this.scrollOperation != null ? this.scrollOperation.StartPos : 0;
            int endPos = this.scrollOperation != null ? this.scrollOperation.EndPos : 0;

            if (this.scrollOperation != null && sender == this.scrollOperation)
            {
                this.scrollOperation.Complete -= new AsyncScrollOperationCompletedHandler(this.scrollOperation_Complete);
                this.scrollOperation = null;
            }

			if (this.pendingScrollOperation != null)
			{
				// no need to scroll if our end position falls inside of the completed scroll
				if (startPos > endPos)
				{
					int x = endPos;
					endPos = startPos;
					startPos = x;
				}

				// A pending request set just as the worker finished on its own can target a
				// position this run already passed. Example: a completed 0-to-480 run makes a
				// pending move to 300 unnecessary, so it is dropped.
				if (!e.Canceled &&
					this.pendingScrollOperation.EndPos >= startPos &&
					this.pendingScrollOperation.EndPos <= endPos)
				{
					this.pendingScrollOperation = null;
					return;
				}

				// Resumes from where the canceled run stopped; otherwise it starts from the
				// pending request's own start.
				int newStart = e.CurrentScrollValue.HasValue ? e.CurrentScrollValue.Value : this.pendingScrollOperation.StartPos;
				int newEnd = this.pendingScrollOperation.EndPos;
				ScrollSpeed speed = this.pendingScrollOperation.Speed;
				this.pendingScrollOperation = null;
				this.ScrollAsync(newStart, newEnd, speed);
			}
		}
		#endregion //scrollOperation_Complete
		
		#region ScrollAsync
		/// <summary>
		/// Starts from the current scrollPos and does nothing when the target is already reached.
		/// </summary>
		public void ScrollAsync(int newValue, ScrollSpeed speed)
		{
			int currentValue = this.scrollPos.X;
			if (newValue != currentValue)
				this.ScrollAsync(currentValue, newValue, speed);
		} 

		private void ScrollAsync(int startPos, int endPos, ScrollSpeed speed)
		{
			// not visible or updating, just go there
			if (!this.control.Visible || this.control.IsUpdating)
			{
				this.SetHScrollValue(endPos);
				return;
			}
			
			if (this.scrollOperation != null)
			{
				// A newer request replaces any queued one. It starts from scrollOperation_Complete
				// once the canceled run reports back.
				this.pendingScrollOperation = new AsyncScrollOperation(this.control, startPos, endPos, speed);
				this.scrollOperation.Cancel();
			}
			else
			{
				this.scrollOperation = new AsyncScrollOperation(this.control, startPos, endPos, speed);
				this.scrollOperation.Complete += new AsyncScrollOperationCompletedHandler(this.scrollOperation_Complete);
				this.scrollOperation.Start();
			}
		}
		#endregion //ScrollAsync
              
		#region ProcessKey
		/// <summary>
		/// Maps the four scroll actions to plus or minus SmallChange (Slow) or LargeChange (Fast).
		/// The target is not clamped here; SetHScrollValue clamps each step. Returns false for any
		/// other action.
		/// </summary>
		public bool ProcessKey(UltraLiveTileViewAction action)
		{
			int amount = 0;
			ScrollSpeed scrollSpeed = ScrollSpeed.Slow;
            switch (action)
            {
				case UltraLiveTileViewAction.ScrollSmallIncrement:
					amount = this.HScroll.SmallChange;
					scrollSpeed = ScrollSpeed.Slow;
					break;
				case UltraLiveTileViewAction.ScrollSmallDecrement:
					amount = this.HScroll.SmallChange * -1;
					scrollSpeed = ScrollSpeed.Slow;
					break;
				case UltraLiveTileViewAction.ScrollLargeIncrement:
					amount = this.HScroll.LargeChange;
					scrollSpeed = ScrollSpeed.Fast;
					break;
				case UltraLiveTileViewAction.ScrollLargeDecrement:
					amount = this.HScroll.LargeChange * -1;
					scrollSpeed = ScrollSpeed.Fast;
					break;
			}

			if (amount != 0)
			{
				int current = this.HScroll.Value;
				int newValue = current + amount;
				this.ScrollAsync(current, newValue, scrollSpeed);
			}

			return amount != 0;
		}

        #endregion //ProcessKey

        #region Dispose
        internal void Dispose()
		{
			// Unhooking must come before control is cleared, because HookEvents reads the control
			// and its GestureManager.
			this.HookEvents(false);
			this.hScroll = null;
			if (this.mouseLatencyTimer != null)
			{
				this.mouseLatencyTimer.Stop();
				this.mouseLatencyTimer.Dispose();
				this.mouseLatencyTimer = null;
			}

			this.control = null;
		}

		void IDisposable.Dispose()
		{
			this.Dispose();
		}

		#endregion //Dispose

		#region HitTestScrollBar
		/// <summary>
		/// Finds the deepest element at the point and walks its parent chain. Returns true if any
		/// element in it is a scroll bar element.
		/// </summary>
		public bool HitTestScrollBar(Point clientPos)
		{
			UIElement rootElem = this.control.UIElement;

			if (rootElem == null)
				return false;

			UIElement elem = rootElem.ElementFromPoint(clientPos);
			
			while (elem != null)
			{
				if (elem is UltraWinScrollBar.ScrollBarUIElement)
					return true;

				elem = elem.Parent;
			}

			return false;
		} 
		#endregion //HitTestScrollBar
	}	
}
