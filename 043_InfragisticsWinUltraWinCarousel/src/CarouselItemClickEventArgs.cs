using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// Event arguents passed when a click was performed on a carousel item.
    /// </summary>
    public class CarouselItemClickEventArgs : CarouselItemEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CarouselItemClickEventArgs"/> class.
        /// </summary>
        /// <param name="carouselItem">The item that was clicked.</param>
        /// <param name="scrollItemToForefront">Whether the item should be scrolled to the front.</param>
        /// <param name="action">The action that caused the click.</param>
	    public CarouselItemClickEventArgs(CarouselItem carouselItem, bool scrollItemToForefront, UIAction action)
            : base (carouselItem, action)
        {
            // Comes from the caller rather than defaulting to true here. A handler can clear it to
            // stop the clicked item being activated and brought to the front.
            this.ScrollItemToForefront = scrollItemToForefront;
        }

        /// <summary>
        /// Gets/sets whether ot not the associated item should be made active and scrolled in front. The default is true. Set this property to False to prevent the item from being activated as a result of this click.
        /// </summary>
        public bool ScrollItemToForefront
        {
            // Writable so that a handler's change can be read back by the code that raised the
            // click.
            get;
            set;
        }
    }
}
