/*
 * Routes carousel events by id to the matching On method of the owning UltraCarousel, and skips
 * any id the base manager reports as disabled. RaiseEvent marks the id as in progress before it
 * dispatches and clears it in a finally block, so the count is restored even if a handler throws.
 * Each static object field is a separate instance, so each event key is distinct by reference.
 */
using System;

#pragma warning disable 1591

namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// Class that stores invoked events.
    /// </summary>
    public class UltraCarouselEventManager : Infragistics.Shared.EventManagerBase
    {
        #region Member Variables

        /// <summary>
        /// The carousel whose On methods RaiseEvent calls. It is set once by the constructor and is
        /// not null-checked before dispatch.
        /// </summary>
        private UltraCarousel control;

        #endregion // Member Variables

        #region Static Fields

        internal static readonly object EVENT_AnimationStarting = new object();
        internal static readonly object EVENT_AnimationCompleted = new object();
        internal static readonly object EVENT_DataItemsCollectionPopulated = new object();
        internal static readonly object EVENT_DataItemsCollectionPopulating = new object();
        internal static readonly object EVENT_InitializeDataItem = new object();
        internal static readonly object EVENT_ItemActivating = new object();
        internal static readonly object EVENT_ItemActivated = new object();
        internal static readonly object EVENT_ItemClick = new object();
        internal static readonly object EVENT_ItemSelectionChanging = new object();
        internal static readonly object EVENT_ItemSelectionChanged = new object();

        #endregion Static Fields

        #region Constructor

        internal UltraCarouselEventManager(UltraCarousel control)
            : base(18)
        {
            this.control = control;
        }

        #endregion //Constructor

        #region Methods

        #region IsEnabled

        /// <summary>
        /// Returns true if the event associated with the specified id is currently enabled.
        /// </summary>
        /// <param name="eventid">The event id.</param>
        /// <returns>True if the event is enabled.</returns>
        /// <remarks>
        /// <para class="body">This method is used to determine if an event should be fired. An event that is disabled will not be fired.</para>
        /// </remarks>
        public bool IsEnabled(UltraCarouselEventIds eventid)
        {
            // Passes the enum's integer value to the base overload. RaiseEvent uses the same cast,
            // so both check the same id.
            return base.IsEnabled((int)eventid);
        }

        #endregion // IsEnabled

        #region RaiseEvent

        internal void RaiseEvent(UltraCarouselEventIds id, EventArgs e)
        {
            // skip if the event isn't enabled
            if (false == this.IsEnabled((int)id))
                return;

            // Marked before the switch and undone in the finally block, so the in-progress count
            // for this id returns to its earlier value whether the handler returns or throws.
            this.IncrementInProgress((int)id);

            try
            {
                // Each case casts e to that event's args type; for example, AnimationStarting
                // needs an AnimationStartingEventArgs. Any other type throws InvalidCastException.
                // An id with no case dispatches nothing but is still counted while in progress.
                switch (id)
                {
                    case UltraCarouselEventIds.AnimationStarting:
                        // These args derive from CancelEventArgs, so the caller can read Cancel
                        // after the handler returns.
                        this.control.OnAnimationStarting((AnimationStartingEventArgs)e);
                        break;
                    case UltraCarouselEventIds.AnimationCompleted:
                        this.control.OnAnimationCompleted((AnimationCompletedEventArgs)e);
                        break;
                    case UltraCarouselEventIds.ItemActivating:
                        this.control.OnItemActivating((CarouselItemActivatingEventArgs)e);
                        break;
                    case UltraCarouselEventIds.ItemActivated:
                        this.control.OnItemActivated((CarouselItemActivatedEventArgs)e);
                        break;
                    case UltraCarouselEventIds.ItemClick:
                        this.control.OnItemClick((CarouselItemClickEventArgs)e);
                        break;
                    case UltraCarouselEventIds.ItemSelectionChanging:
                        // When these args are built from the control's main collection, they hold
                        // a copy of the selection, so handlers that edit it leave the control's
                        // collection unchanged.
                        this.control.OnItemSelectionChanging((ItemSelectionChangingEventArgs)e);
                        break;
                    case UltraCarouselEventIds.ItemSelectionChanged:
                        this.control.OnItemSelectionChanged((ItemSelectionChangedEventArgs)e);
                        break;

                }
            }
            finally
            {
                this.DecrementInProgress((int)id);
            }

        }

        #endregion // RaiseEvent

        #endregion Methods
    }
}

#pragma warning restore 1591
