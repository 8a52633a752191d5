using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// Event arguents passed when an item is about to activate.
    /// </summary>
    public class CarouselItemActivatingEventArgs : CarouselItemCancelEventArgs
    {        
        /// <summary>
        /// Initializes a new instance of the <see cref="CarouselItemActivatingEventArgs"/> class.
        /// </summary>
	    public CarouselItemActivatingEventArgs(CarouselItem carouselItem, UIAction action)
            : base(carouselItem, action)
        {
        }
    }
}
