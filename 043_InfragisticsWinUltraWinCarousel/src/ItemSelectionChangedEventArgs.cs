using System;

namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// Event arguments passed after the item selection has changed.
    /// </summary>
    public class ItemSelectionChangedEventArgs : EventArgs
	{
        UltraCarousel carousel;

        /// <summary>
        /// Initializes a new instance of <see cref="ItemSelectionChangedEventArgs"/> with the specified carousel
        /// </summary>
        /// <param name="carousel">The carousel whose selection changed.</param>
        public ItemSelectionChangedEventArgs(UltraCarousel carousel)
        {
            // The carousel is required because SelectedItems reads through it on every access.
            if (carousel == null)
                throw new ArgumentNullException("carousel");

            this.carousel = carousel;
        }

        /// <summary>
        /// Returns a collection of the items that are selected
        /// </summary>
		public UltraCarouselSelectedItemsCollection SelectedItems
		{
			// Returns the control's live collection, so it always shows the current selection
			// rather than a snapshot taken when the event was raised.
			get { return carousel.SelectedItems; }
		}
	}
}
