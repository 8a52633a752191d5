using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>
    /// Event arguments for the <see cref="UltraLiveTileView.ApplicationBarButtonClick"/> event.
	/// </summary>
    /// <seealso cref="UltraLiveTileView.ApplicationBarButtonClick"/>
    public class ApplicationBarButtonClickEventArgs : UIActionEventArgs
	{
        /// <summary>
        /// Initializes a new <see cref="ApplicationBarButtonClickEventArgs"/>
        /// </summary>
        public ApplicationBarButtonClickEventArgs(UIAction action, ApplicationBarButton button)
            : base(action)
		{
			// The button is fixed; handlers signal their own processing through Handled.
			this.Button = button;
		}

		#region Properties

			#region Public Properties

			#region Button
	
		/// <summary>
        /// Gets a reference to the button about which this event occurred.
		/// </summary>
		public ApplicationBarButton Button { get; private set; }
			#endregion //Button


            #region Handled

            /// <summary>
            /// Determines whether the button click event has any additional custom processing. Setting this property to 'True' will suppress all default processing for the button and it's initiated operation.
            /// </summary>
            public bool Handled { get; set; }

            #endregion //Handled

			#endregion //Public Properties

		#endregion //Properties

	}
}
