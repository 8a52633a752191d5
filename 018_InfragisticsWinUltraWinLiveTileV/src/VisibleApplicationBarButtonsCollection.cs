using Infragistics.Shared;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// A collection of visible toolbar buttons.
    /// </summary>
    public class VisibleApplicationBarButtonsCollection : ApplicationBarButtonsCollection
    {
        #region Constructor

        /// <summary>
        /// Shares construction with the base, but the overrides below relax the rule against
        /// default buttons and silence change notifications.
        /// </summary>
        internal VisibleApplicationBarButtonsCollection(ApplicationBar owner)
            : base(owner)
        {
        }

        #endregion //Constructor

        #region Methods

        #region Protected Methods

        /// <summary>
        /// Allows any button, including default buttons, to be added.
        /// </summary>
        protected override void VerifyItemCanBeAdded(ApplicationBarButton item)
        {
            // Do nothing. Default buttons are allowed in this collection.
        }

        /// <summary>
        /// Does not raise property change notifications.
        /// </summary>
        protected override void NotifyPropChange(PropChangeInfo pci = null)
        {
            // Do nothing.
        }

        #endregion //Protected Methods

        #region Public Methods

        #region Remove

        /// <summary>
        /// Removes the button of the specified buttonType from the collection.
        /// </summary>
        public void Remove(DefaultApplicationBarButtonType buttonType)
        {
            // Walks from the end so that removing an item does not shift the indexes still to be
            // visited; every matching button is removed, not just the first.
            int count = this.Count;

            for (int i = count - 1; i >= 0 ; i--)
            {
                DefaultApplicationBarButton button = this[i] as DefaultApplicationBarButton;

                if (null != button && button.ButtonType == buttonType)
                    this.RemoveItemAt(i);
            }
        }
        #endregion Remove

        #endregion Public Methods

        #endregion //Methods

    }
}
