using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinLiveTileView.Internal;

namespace Infragistics.Win.UltraWinLiveTileView.UIElements
{
    /// <summary>
    /// UI element for the 'Add Group' indicator that appears in Customize Mode. 
    /// </summary>
    public class AddGroupIndicatorUIElement : UIElement
    {
        /// <summary>
        /// -1 until Initialize sets the insertion index.
        /// </summary>
        private int index = -1;

        /// <summary>
        /// Creates a new AddGroupIndicatorElement. 
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="index">The index where it's to be inserted if clicked.</param>
        public AddGroupIndicatorUIElement(UIElement parent, int index) : base(parent)
        {
            // Initialize is public so that a recycled element can be given a new index without
            // being created again.
            Initialize(index);
        }

        /// <summary>
        /// Initializes the element. 
        /// </summary>
        /// <param name="index">The index the new group will be inserted at if clicked.</param>
        public void Initialize(int index)
        {
            this.index = index; 
        }

        /// <summary>
        /// Border style.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.TwoColor;
            }
        }
        /// <summary>
        /// Initializes the appearance.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags flags)
        {
            // When the element is not hosted in an UltraLiveTileView, or that control has no
            // appearance manager, nothing is resolved and the incoming appearance stays as it is.
            UltraLiveTileView view = this.Control as UltraLiveTileView;
            AppearanceManager appManager = view != null ? view.AppearanceManager : null;
            if (appManager == null)
                return;

            appManager.ResolveAddGroupIndicatorAppearance(ref appearance, ref flags);

        }

        /// <summary>
        /// UIRole for this element.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                // A direct cast, so this throws if the hosting control is not an
                // UltraLiveTileView.
                var ltv = (UltraLiveTileView)this.Control; 
                return ltv.AddGroupIndicatorUIRole;
            }
        }
    }
}
