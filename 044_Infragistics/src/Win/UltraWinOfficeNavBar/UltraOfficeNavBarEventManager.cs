/*
 * Routes the events of an UltraOfficeNavBar to the control that owns it. The manager keeps a
 * reference to that control and asks the base manager, by the event id cast to int, whether a
 * delegate is attached. When an event is raised, the general EventArgs is cast to the type that
 * matches the id and passed to the control's matching On method. Each raise is bracketed by an
 * in-progress increment and decrement on the base, so the count is restored even if a handler
 * throws.
 */
using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinOfficeNavBar
{
    #region UltraOfficeNavBarEventManager

    /// <summary>
    /// Manages and dispatches UltraOfficeNavBar events
    /// </summary>
    public class UltraOfficeNavBarEventManager : EventManagerBase
    {
        #region Private Var

        /// <summary>
        /// Set once by the constructor; RaiseEvent dereferences it for every enabled event, so it
        /// must be non-null by the time any event is raised.
        /// </summary>
        private UltraOfficeNavBar control = null;

        #endregion //Private Var

        #region Constructor

        /// <summary>
        /// The 16 passed to the base equals the sixteen ids handled in RaiseEvent and the sixteen
        /// key objects in the Events region.
        /// </summary>
        internal UltraOfficeNavBarEventManager( UltraOfficeNavBar control ) : base( 16 )
        {
            this.control = control;
        }

        #endregion //Constructor

        #region Methods

        #region IsEnabled(UltraOfficeNavBarEventIds eventid)

        /// <summary>
        /// Determines if an event has a delegate attached to it
        /// </summary>
        /// <param name="eventid">Holds the eventid for the event. The values are a part of the <see cref="UltraOfficeNavBarEventIds"/> enumeration</param>
        /// <returns>
        /// True If there is a delegate attached to the event
        /// </returns>
        /// <seealso cref="UltraOfficeNavBarEventIds"/>
        public bool IsEnabled( UltraOfficeNavBarEventIds eventid )
        {
            // The enum value is cast to int because the base tracks events by integer id.
            return base.IsEnabled( (int)eventid );
        }

        #endregion //IsEnabled(UltraOfficeNavBarEventIds eventid)
		#region RaiseEvent(UltraOfficeNavBarEventIds id, System.EventArgs e)

		internal void RaiseEvent(UltraOfficeNavBarEventIds id, System.EventArgs e)
		{
			// With no delegate attached, the method returns before any cast or On call, and the
			// in-progress count is never touched.
			if ( !base.IsEnabled( (int)id ) )
			{
				return;
			}

			// The increment comes before the try, so the finally block's decrement is always
			// paired with exactly one increment.
			base.IncrementInProgress( (int)id );
			try
			{
                // Each case casts e to the args type for its id. For example, raising PeekOpened
                // with an ItemClickedEventArgs throws InvalidCastException, and the finally block
                // still decrements. An id that matches no case calls nothing and only bumps the
                // count up and back down.
                switch (id) 
				{
					
					case UltraOfficeNavBarEventIds.ItemClicked:
						this.control.OnItemClicked((ItemClickedEventArgs)e);
						break;
					case UltraOfficeNavBarEventIds.ItemMoved:
						this.control.OnItemMoved((ItemMovedEventArgs)e);
						break;
					case UltraOfficeNavBarEventIds.ItemMoving:
						this.control.OnItemMoving((ItemMovingEventArgs)e);
						break;
					case UltraOfficeNavBarEventIds.PeekButtonClicked:
						this.control.OnPeekButtonClicked((PeekButtonClickedEventArgs)e);
						break;
					case UltraOfficeNavBarEventIds.PeekClosed:
						this.control.OnPeekClosed((PeekClosedEventArgs)e);
						break;
					case UltraOfficeNavBarEventIds.PeekOpened:
						this.control.OnPeekOpened((PeekOpenedEventArgs)e);
						break;
					case UltraOfficeNavBarEventIds.PeekOpening:
						this.control.OnPeekOpening((PeekOpeningEventArgs)e);
						break;
					case UltraOfficeNavBarEventIds.SelectedItemChanged:
						this.control.OnSelectedItemChanged((SelectedItemChangedEventArgs)e);
						break;
					case UltraOfficeNavBarEventIds.SelectedItemChanging:
						this.control.OnSelectedItemChanging((SelectedItemChangingEventArgs)e);
						break;
                    case UltraOfficeNavBarEventIds.ItemContextMenuInitializing:
						this.control.OnItemContextMenuInitializing((ItemContextMenuEventArgs)e );
						break;
                    case UltraOfficeNavBarEventIds.OverflowMenuInitializing:
                        this.control.OnOverflowMenuInitializing((OverflowMenuEventArgs)e);
                        break;
                    case UltraOfficeNavBarEventIds.CustomizationDialogClosed:
                        this.control.OnCustomizationDialogClosed((CustomizationDialogClosedEventArgs)e);
                        break;
                    case UltraOfficeNavBarEventIds.CustomizationDialogDisplaying:                    
                        this.control.OnCustomizationDialogDisplaying((CustomizationDialogDisplayingEventArgs)e);
                        break;
                    case UltraOfficeNavBarEventIds.DragItemStart:
                        this.control.OnDragItemStart((DragItemStartEventArgs)e);
				        break;
                    case UltraOfficeNavBarEventIds.DragItemEnd:
                        this.control.OnDragItemEnd((DragItemEndEventArgs)e);
                        break;
                    case UltraOfficeNavBarEventIds.DragItemCancel:
                        this.control.OnDragItemCancel((DragItemCancelEventArgs)e);
                        break;
				}
			}
			finally
			{
				// Runs even when the On method or a handler throws, so the in-progress count for
				// this id returns to its value from before the raise.
				base.DecrementInProgress( (int)id );
			}

			return;
        }

		#endregion //RaiseEvent(UltraOfficeNavBarEventIds id, System.EventArgs e)

		#endregion //Methods

        #region Events

		/// <summary>
		/// Each key is a distinct new object, so keys differ by reference and no two events share
		/// one.
		/// </summary>
		internal static readonly object EVENT_CustomizationDialogClosed = new object();
		internal static readonly object EVENT_CustomizationDialogDisplaying = new object();
		internal static readonly object EVENT_DragItemCancel = new object();
		internal static readonly object EVENT_DragItemEnd = new object();
		internal static readonly object EVENT_DragItemStart = new object();
        internal static readonly object EVENT_ItemClicked = new object();
        internal static readonly object EVENT_ItemMoved = new object();
        internal static readonly object EVENT_ItemMoving = new object();
        internal static readonly object EVENT_ItemContextMenuInitializing = new object();
        internal static readonly object EVENT_OverflowMenuInitializing = new object();
        internal static readonly object EVENT_PeekOpening = new object();
        internal static readonly object EVENT_PeekOpened = new object();
        internal static readonly object EVENT_PeekClosed = new object();
        internal static readonly object EVENT_PeekButtonClicked = new object();
		internal static readonly object EVENT_SelectedItemChanging = new object();
		internal static readonly object EVENT_SelectedItemChanged = new object();

		#endregion Events
    }

    #endregion //UltraOfficeNavBarEventManager
}
