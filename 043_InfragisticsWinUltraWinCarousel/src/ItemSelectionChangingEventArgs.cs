using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// Event arguments passed before the item selection changes.
    /// </summary>
    public class ItemSelectionChangingEventArgs : System.ComponentModel.CancelEventArgs
	{
        private UltraCarouselSelectedItemsCollection selectedItems;

        /// <summary>
        /// Initializes a new instance of <see cref="ItemSelectionChangingEventArgs"/> with the specified selected items
        /// </summary>
        /// <param name="selectedItems">The items that will be selected.</param>
        internal ItemSelectionChangingEventArgs(UltraCarouselSelectedItemsCollection selectedItems)
        {
            // Null is rejected before the IsMainControlInstance check that follows would
            // dereference it.
            if (selectedItems == null)
                throw new ArgumentNullException("selectedItems");

            // clone the specified collection so that changes to it do not affect the control's collection
            // unless it is the control's collection
            if (selectedItems.IsMainControlInstance)
            {
                // The control's own collection is cloned, so a handler that edits SelectedItems
                // changes only the proposed selection and does not alter the real one.
                this.selectedItems = new UltraCarouselSelectedItemsCollection(selectedItems.Carousel, false);
                this.selectedItems.InitializeFrom(selectedItems);
            }
            else
            {
                // A collection that is not the main control instance is already a proposal, so it
                // is used as is, and a handler's edits reach the caller directly.
                this.selectedItems = selectedItems;
            }
        }

        /// <summary>
        /// Returns a collection of the items that will be selected
        /// </summary>
		public UltraCarouselSelectedItemsCollection SelectedItems
		{
            get { return this.selectedItems; }
		}
	}
}
