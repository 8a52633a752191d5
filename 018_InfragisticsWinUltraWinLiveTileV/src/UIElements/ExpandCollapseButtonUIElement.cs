using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinLiveTileView.Internal;

namespace Infragistics.Win.UltraWinLiveTileView.UIElements
{
    /// <summary>
    /// Button element to toggle the expanded/collapsed state of the UltraLiveTileView. 
    /// </summary>
    public class ExpandCollapseButtonUIElement : UIElementBase
    {
        // child element that is used to style the button 
        private ExpandCollapseButtonInnerUIElement innerElement;

        /// <summary>
        /// State of the button. 
        /// </summary>
        private RoleState state = RoleState.Normal;

        /// <summary>
        /// Creates a new ExpandCollapseButtonUIElement. 
        /// </summary>
        /// <param name="parent">The parent element.</param>
        public ExpandCollapseButtonUIElement(UIElement parent) : base(parent)
        {
        }

        /// <summary>
        /// Returns false . 
        /// </summary>
        protected override bool DrawsBackground
        {
            get
            {
                return false; 
            }
        }

        /// <summary>
        /// Reports Normal, HotTracking and the pressed flag kept in the state field.
        /// </summary>
        internal UIStates State
        {
            get
            {
                UIStates state = UIStates.Normal;
                if (this.IsHotTracking)
                    state |= UIStates.HotTracking;
                if ((this.state & RoleState.Pressed) == RoleState.Pressed)
                    state |= UIStates.Pressed;
                return state;
            }
        }

        /// <summary>
        /// Border style, returns Solid.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.Solid;
            }
        }

        /// <summary>
        /// Overridden. 
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="appearanceManager">The appearance manager.</param>
        /// <param name="componentRole">The component role.</param>
        /// <param name="appearance">The appearance.</param>
        /// <param name="flags">The flags to resolve.</param>
        internal override void InitAppearance(UltraLiveTileView control, AppearanceManager appearanceManager, Infragistics.Win.AppStyling.ComponentRole componentRole, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags flags)
        {
            appearanceManager.ResolveExpandCollapseButtonAppearance(this.UIRole, this.State, ref appearance, ref flags);
        }

        /// <summary>
        /// Positions the child elements.
        /// </summary>
        /// <param name="control">The incoming control.</param>
        /// <param name="recycled">The incoming collection of elements to recycle (if any)</param>
        /// <param name="rectInsideBorders">The connent area for the element.</param>
        /// <param name="isScrolling">Indicates whether the view is currently scrolling.</param>
        internal override void PositionChildElements(UltraLiveTileView control,
            UIElementsCollection recycled, Rectangle rectInsideBorders, bool isScrolling)
        {
            // A single inner element is created once and reused on every layout pass; recycled
            // elements are not used.
            if (this.innerElement == null)
                this.innerElement = new ExpandCollapseButtonInnerUIElement(this);

            this.innerElement.Rect = rectInsideBorders;

            this.ChildElements.Add(this.innerElement);
        }
        
        /// <summary>
        /// OnMouseDown override captures mouse and sets state to pressed 
        /// </summary>
        protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // The pressed flag is stored here for State and is cleared on mouse up.
            state |= RoleState.Pressed;
            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        /// <summary>
        /// OnMouseUp override that resets state. 
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected override bool OnMouseUp(MouseEventArgs e)
        {
            this.state &= ~RoleState.Pressed;
            return base.OnMouseUp(e);
        }

        /// <summary>
        /// OnClick override that toggles the collapsed state.
        /// </summary>
        protected override void OnClick()
        {
            // Expanding or collapsing goes through PerformAction, so it follows the same path as
            // other UI actions.
            var tileView = this.Control as UltraLiveTileView; 
            if ( tileView != null )
                tileView.PerformAction(
                    UltraLiveTileViewAction.InvertExpandedState, 
                    Infragistics.Win.UIActionNotification.UIAction.Primary);
        }

        /// <summary>
        /// Keeps the hot flag in the state field in step with hot-tracking.
        /// </summary>
        internal override void OnHotTrackingStatusChanged(bool isHotTracking)
        {
            if (isHotTracking)
                state |= RoleState.HotTracked;
            else
                state &= ~RoleState.HotTracked;

            // re-create the inner element when the tracking status changes. This will ensure
            // that it matches the state of the parent element.
            this.DirtyChildElements();
        }


        /// <summary>
        /// By default returns the LiveTileViewExpandCollapseButton role. 
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                return StyleUtils.GetRole((UltraLiveTileView)this.Control, StyleUtils.Role.LiveTileViewExpandCollapseButton); 
            }
        }
    }
}
