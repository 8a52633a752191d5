using System.Collections.Generic;
using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>
    /// Event arguments for the <see cref="UltraLiveTileView.ApplicationBarInitializing"/> event.
	/// </summary>
    /// <seealso cref="UltraLiveTileView.ApplicationBarInitializing"/>
    public class ApplicationBarInitializingEventArgs : UIActionCancelableEventArgs
	{
        /// <summary>
        /// Initializes a new <see cref="ApplicationBarInitializingEventArgs"/>
        /// </summary>
        public ApplicationBarInitializingEventArgs(UIAction action, TileBase tile, bool showDefaultButtons) : base(action)
		{
            this.Tile = tile;
            // The value passed in seeds the property, which handlers may then change.
            this.ShowDefaultButtons = showDefaultButtons;
		}


		#region Methods

		#region Internal Methods

        #region Contains

        /// <summary>
        /// Determines if the current <see cref="ButtonsLeft"/> and <see cref="ButtonsRight"/> collections contain the specified button.
        /// </summary>
        internal bool Contains( ApplicationBarButton button )
        {
            // Compares by reference. Throws if either collection is null, since neither is set by
            // the constructor.
            foreach (ApplicationBarButton b in this.ButtonsLeft)
                if (b == button)
                    return true;

            foreach (ApplicationBarButton b in this.ButtonsRight)
                if (b == button)
                    return true;

            return false;
        }

		#endregion //Contains

        #region RemoveDefaultButtons

        internal void RemoveDefaultButtons()
        {
            VisibleApplicationBarButtonsCollection collection = null;

            // Two passes: the first over ButtonsLeft and the second over ButtonsRight; a null
            // collection is skipped.
            for (int i = 1; i <= 2; i++ )
            {
                collection = 1 == i ? this.ButtonsLeft : this.ButtonsRight;

                if (null != collection)
                {
                    int count = collection.Count;

                    // Walks from the end so that removing an item does not skip the next one.
                    for (int j = count - 1; j >= 0; j--)
                    {
                        DefaultApplicationBarButton button = collection[j] as DefaultApplicationBarButton;

                        if (null != button)
                            collection.Remove(button);
                    }
                }
            }
        }

        #endregion //RemoveDefaultButtons

        #endregion //Internal Methods

		#endregion //Methods

		#region Properties

			#region Public Properties

			#region Tile

		/// <summary>
        /// Gets a reference to the tile for which the commands are being initialized.
		/// </summary>
		public TileBase Tile { get; private set; }
			#endregion //Tile
            #region ShowDefaultButtons

            /// <summary>
            /// Determines whether to show default buttons in <see cref="ButtonsLeft"/> and <see cref="ButtonsRight"/>. Default is True.
            /// </summary>
            public bool ShowDefaultButtons { get; set; }

            #endregion //ShowDefaultButtons
            #region EnterCustomizeMode
	
		/// <summary>
		/// Gets or sets whether the button bar should be put into a 'customize' mode in which certain predfined buttons are included. Setting this property to 'True' adds the buttons to the collections specified via the <see cref="ButtonsLeft"/> and <see cref="ButtonsRight"/> properties.
		/// </summary>
		public bool EnterCustomizeMode { get; set; }
			#endregion //EnterCustomizeMode
            #region ButtonsLeft

        /// <summary>
        /// Contains a collection of buttons that should be shown on the left-hand side of the <see cref="ApplicationBar"/>.
        /// If you assign this value to another collection, that collection assign by reference, not by value.
        /// </summary>
        public VisibleApplicationBarButtonsCollection ButtonsLeft { get; internal set; }

            #endregion //ButtonsLeft
            #region ButtonsRight

        /// <summary>
        /// Contains a collection of buttons that should be shown on the right-hand side of the <see cref="ApplicationBar"/>.
        /// If you assign this value to another collection, that collection assign by reference, not by value.
        /// </summary>
        public VisibleApplicationBarButtonsCollection ButtonsRight { get; internal set; }
			#endregion //ButtonsRight
			#endregion //Public Properties

		#endregion //Properties

	}
}
