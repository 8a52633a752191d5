using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// Event arguents passed when an item has been activated.
    /// </summary>
    public class CarouselItemActivatedEventArgs : CarouselItemEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CarouselItemActivatedEventArgs"/> class.
        /// </summary>
	    public CarouselItemActivatedEventArgs(CarouselItem carouselItem, UIAction action)
            : base(carouselItem, action)
        {
        }
    }
}
