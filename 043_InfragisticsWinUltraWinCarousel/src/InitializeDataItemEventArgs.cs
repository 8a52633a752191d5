using System;

namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// Event arguments when a new item is added to the collection resulting from a bound item added to the BoundItemList.
    /// </summary>
    public class InitializeDataItemEventArgs : EventArgs
    {
        private CarouselItem item;
        /// <summary>
        /// False when a data item is first added to the collection, true when the collection is
        /// repopulated and an existing item is set up again.
        /// </summary>
        private bool reinitialize;

        /// <summary>
        /// Initializes a new instance of the InitializeDataItem class.
        /// </summary>
        internal InitializeDataItemEventArgs(CarouselItem item,  bool reinitialize)
        { 
            // Created only inside the control; handlers read the item but cannot replace it.
            this.item = item;
            this.reinitialize = reinitialize;
        }

        /// <summary>
        /// Returns the item being initialized.
        /// </summary>
        public CarouselItem Item
        {
            get { return this.item; }
        }

        /// <summary>
        /// Indicates if it is an item being initialized or re-initialized. Initializing an item occurs when the listobject/data item is first added to the collection. Reinitializing is performed when the collection is repopulated.
        /// </summary>
        public bool Reinitialize
        {
            get { return this.reinitialize; }
        }
    }
}
