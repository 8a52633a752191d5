using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>
    /// Event arguments for the <see cref="UltraLiveTileView.ApplicationBarButtonValueListDisplaying"/> event.
	/// </summary>
    /// <seealso cref="UltraLiveTileView.ApplicationBarButtonValueListDisplaying"/>
    public class ApplicationBarButtonValueListDisplayingEventArgs : UIActionCancelableEventArgs
	{
        /// <summary>
        /// Initializes a new <see cref="ApplicationBarButtonValueListDisplayingEventArgs"/>
        /// </summary>
        public ApplicationBarButtonValueListDisplayingEventArgs(UIAction action, ApplicationBarButton button)
            : base(action)
		{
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
            #region ValueList
	
		/// <summary>
        /// Gets a reference to the value list
        /// </summary>
        public IValueList ValueList
        {
            // Read through Button each time it is asked for, so it throws if Button is null.
            get { return this.Button.ValueList; }
        }

			#endregion //ValueList
			#endregion //Public Properties

		#endregion //Properties

	}
}
