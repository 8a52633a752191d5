using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// Event arguents passed when a carousel item-related event is raised.
    /// </summary>
    public class CarouselItemEventArgs : UIActionEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CarouselItemEventArgs"/> class.
        /// </summary>
        public CarouselItemEventArgs(CarouselItem carouselItem, UIAction action)
            : base(action)
        {
            // Set once here; the private setter keeps handlers from swapping the item. Null is not
            // rejected.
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
