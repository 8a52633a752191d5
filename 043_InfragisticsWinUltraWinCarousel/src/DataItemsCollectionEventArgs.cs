using System;

namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// Event arguments for generic datalist/items collection events
    /// </summary>
    public class DataItemsCollectionEventArgs : EventArgs
    {
        /// <summary>
        /// Shared by the populating and populated arguments; the reference is held, not copied, so
        /// handlers see the live collection.
        /// </summary>
        private CarouselItemsCollection itemsCollection;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataItemsCollectionEventArgs"/> class.
        /// </summary>
        /// <param name="itemsCollection">The collection associated with the event.</param>
        public DataItemsCollectionEventArgs(CarouselItemsCollection itemsCollection)
        {
            // Null is not rejected, so Items may be null if the caller passes none.
            this.itemsCollection = itemsCollection;
        }

        /// <summary>
        /// The collection associated with this event .
        /// </summary>
        public CarouselItemsCollection Items
        {
            get { return this.itemsCollection; }
        }
    }
}
