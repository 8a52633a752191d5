using Infragistics.Win.UIActionNotification;


namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>
    /// Event arguments for the <see cref="UltraLiveTileView.ApplicationBarButtonValueListItemSelected"/> event.
	/// </summary>
    /// <seealso cref="UltraLiveTileView.ApplicationBarButtonValueListItemSelected"/>
    public class ApplicationBarButtonValueListItemSelectedEventArgs : UIActionEventArgs
	{
        /// <summary>
        /// Initializes a new <see cref="ApplicationBarButtonValueListItemSelectedEventArgs"/>
        /// </summary>
        public ApplicationBarButtonValueListItemSelectedEventArgs(ApplicationBarButton button, ValueListItem item, UIAction action) : base(action)
		{
            this.Button = button;
            // Item is the value-list entry picked from the button's list.
            this.Item = item;
		}

		#region Properties

			#region Public Properties

			#region Button
	
		/// <summary>
        /// Gets a reference to the button about which this event occurred.
		/// </summary>
		public ApplicationBarButton Button { get; private set; }
			#endregion //Button
            #region Item
	
		/// <summary>
		/// Gets a reference to the item that was selected.
		/// </summary>
		public ValueListItem Item { get; private set; }
			#endregion //Item


            #region Handled

            /// <summary>
            /// Determines whether the button click event has any additional custom processing. Setting this property to 'True' will suppress default processing of the selected value.
            /// </summary>
            public bool Handled { get; set; }

            #endregion //Handled

			#endregion //Public Properties

		#endregion //Properties

	}
}
