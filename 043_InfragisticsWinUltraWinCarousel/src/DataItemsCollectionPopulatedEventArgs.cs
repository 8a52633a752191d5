namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// Event arguments passed to the DataItemsCollectionPopulated event.
    /// </summary>
    public class DataItemsCollectionPopulatedEventArgs : DataItemsCollectionEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataItemsCollectionPopulatedEventArgs"/> class.
        /// </summary>
        /// <param name="itemsCollection">The collection that was populated.</param>
        public DataItemsCollectionPopulatedEventArgs(CarouselItemsCollection itemsCollection)
            : base( itemsCollection )
        { 
        }
    }
}
