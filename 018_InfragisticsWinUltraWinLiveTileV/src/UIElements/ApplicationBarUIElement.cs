using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinLiveTileView.Internal;

namespace Infragistics.Win.UltraWinLiveTileView.UIElements
{
    /// <summary>
    /// The UIElement for the Application Bar where it's presented by itself (i.e. not in full screen mode). 
    /// </summary>
    public class ApplicationBarUIElement : UIElementBase
    {
        /// <summary>
        /// Creates a new ApplicationBarUIElement. 
        /// </summary>
        /// <param name="parent">The parent element.</param>
        public ApplicationBarUIElement(UIElement parent)
            : base(parent)
        {
        }

        /// <summary>
        /// The ApplicationBar context.
        /// </summary>
        internal ApplicationBar AppBar
        {
            get
            {
                // Reads from the owning tile view, so the element holds no reference of its own.
                var tileView = this.TileView;
                return tileView != null ? tileView.ApplicationBar : null; 
            }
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
        /// Borders sides. 
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
                // Only a top border is drawn. Values assigned to this property are ignored.
                return Border3DSide.Top; 
            }
            set
            {
                // ignored. 
            }
        }

        /// <summary>
        /// Overridden, returns the owned ApplicationBar when that type is passed in as the type. 
        /// </summary>
        /// <param name="type">The type of context.</param>
        /// <param name="checkParentElementContexts">Indicates whether to check the parent element.</param>
        /// <returns></returns>
        public override object GetContext(Type type, bool checkParentElementContexts)
        {
            // Lets child elements ask for the ApplicationBar context even though this element's
            // own context is never set to it.
            var tileView = this.TileView;
            if (tileView != null && type == typeof(ApplicationBar))
                return tileView.ApplicationBar; 
            return base.GetContext(type, checkParentElementContexts);
        }

        /// <summary>
        /// Positions the child elements.
        /// </summary>
        /// <param name="control">The incoming control.</param>
        /// <param name="recycled">The incoming collection of elements to recycle (if any)</param>
        /// <param name="rectInsideBorders">The connent area for the element.</param>
        /// <param name="isScrolling">Indicates whether the view is currently scrolling.</param>
        internal override void PositionChildElements(UltraLiveTileView control, UIElementsCollection recycled,
                                                     Rectangle rectInsideBorders, bool isScrolling)
        {
            var appBar = this.AppBar;
            if (appBar == null)
                return;
            // Layout is handed to the bar itself. It is given this.Rect, not the area inside the
            // borders.
            appBar.PositionElements(this, recycled, this.Rect);
        }

        internal override void InitAppearance(UltraLiveTileView control, AppearanceManager appearanceManager, Infragistics.Win.AppStyling.ComponentRole componentRole, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags flags)
        {
            appearanceManager.ResolveApplicationBarAppearance(this.AppBar, ref appearance, ref flags);
        }

        /// <summary>
        /// UIRole of the ApplicationBar.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // Throws when the tile view has no ApplicationBar.
                return this.AppBar.UIRole; 
            }
        }
    }
}
