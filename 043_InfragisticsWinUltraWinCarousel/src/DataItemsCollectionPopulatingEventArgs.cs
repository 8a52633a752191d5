namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// Event arguments passed to the DataItemsCollectionPopulating event.
    /// </summary>
    public class DataItemsCollectionPopulatingEventArgs : DataItemsCollectionEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataItemsCollectionPopulatingEventArgs"/> class.
        /// </summary>
        /// <param name="itemsCollection">The collection that is being populated.</param>
        public DataItemsCollectionPopulatingEventArgs(CarouselItemsCollection itemsCollection)
            : base( itemsCollection )
        { 
        }
    }
}
