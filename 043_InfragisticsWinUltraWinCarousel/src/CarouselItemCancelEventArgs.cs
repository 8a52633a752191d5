using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// Event arguents passed when a carousel item-related event is raised and that event can be cancelled.
    /// </summary>
    public class CarouselItemCancelEventArgs : UIActionCancelableEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CarouselItemCancelEventArgs"/> class.
        /// </summary>
        public CarouselItemCancelEventArgs(CarouselItem carouselItem, UIAction action)
            : base(action)
        {
            // Stored as given; no null check, so handlers should allow for a null item when
            // constructed by other code.
            this.CarouselItem = carouselItem;
        }

        /// <summary>
        /// Returns the <see cref="CarouselItem"/> related to the event.
        /// </summary>
        public CarouselItem CarouselItem
        {
            // Read-only to handlers; the private setter means the item can only be given through
            // the constructor.
            get;
            private set;
        }
    }
}
