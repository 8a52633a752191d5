using Infragistics.Win;

namespace Infragistics.Win.UltraWinRadialMenu
{
    /// <summary>
    /// Specifies wedge shaped inner area of the <see cref="RadialMenuToolUIElement"/> where an <see cref="ImageAndTextUIElement"/> of the element resides.
    /// </summary>
    public abstract class InnerToolAreaUIElementBase : WedgePartUIElementBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="InnerToolAreaUIElementBase"/>.
        /// </summary>
        public InnerToolAreaUIElementBase(int wedgeIndex, int wedgeSpan, RadialMenuToolUIElement parent)
            : base(wedgeIndex, wedgeSpan, parent)
        {
        }

        #endregion // Constructor

        #region BorderStyle

        /// <summary>
        /// Overridden. Gets or sets the border style of the border.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            // The getter always reports the tool's inner border style. A value set through the
            // setter does not change what the getter returns.
            get
            {
                return this.Tool.BorderStyleInnerResolved;
            }
            set
            {
                base.BorderStyle = value;
            }
        }
        #endregion //BorderStyle

        #region Enabled

        /// <summary>
        /// Overridden. Gets the enabled property by querying the <see cref="RadialMenuTool.EnabledResolved"/>.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return this.Tool.EnabledResolved;
            }
            set
            {
                throw new System.NotSupportedException();
            }
        }
        #endregion //Enabled

        #region InitAppearance

        /// <summary>
        /// Overridden. Initializes the <see cref="AppearanceData"/> structure for 
        /// this element as well as its child elements.
        /// </summary>
        /// <param name="appearance">Structure whose properties will be initialized.</param>
        /// <param name="requestedProps">Structure that tracks which properties 
        /// have been initialized.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraRadialMenu radialMenu = this.RadialMenu;

            RadialMenuTool tool = this.Tool;
            // Despite the local name, this holds the hot-tracked state computed by
            // ShouldDrawAsHotTracked.
            bool mouseDown = ShouldDrawAsHotTracked();
            // The menu-resolved values are merged before the base call, so they take precedence
            // over base defaults for the requested properties.
            radialMenu.ResolveInnerToolAreaAppearance(tool, mouseDown, ref appearance, ref requestedProps);

            base.InitAppearance(ref appearance, ref requestedProps);
        }
        #endregion //InitAppearance

        #region UIRole

        /// <summary>
        /// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> for this element.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole { get { return StyleUtils.GetRole(this.RadialMenu, StyleUtils.Role.RadialMenuInnerToolArea); } }
        #endregion //UIRole

        #region ShouldDrawAsHotTracked

        internal bool ShouldDrawAsHotTracked()
        {
            RadialMenuTool tool = this.Tool;

            if (false == tool.EnabledResolved)
                return false;

            // Keyboard focus counts as hot-tracking even when the mouse is elsewhere.
            if (tool.HasKeyboardFocusedTool)
                return true;

            bool shouldShowDrillDownButton = tool.ShouldShowDrillDownButton();

            // When a drill-down button is shown, only hovering this inner area counts. Hovering
            // other parts of the tool does not, except for a pressed drill-down button, which is
            // checked below.
            if (shouldShowDrillDownButton && this.IsHotTracked)
                return true;
            
            RadialMenuToolUIElement toolElement = this.GetAncestor(typeof(RadialMenuToolUIElement)) as RadialMenuToolUIElement;

            if (null == toolElement)
                return false;

            // Without a drill-down button, hovering anywhere on the tool element highlights the
            // inner area.
            if (false == shouldShowDrillDownButton)
                return toolElement.IsHotTracked;

            if (shouldShowDrillDownButton)
            {
                DrillDownButtonUIElement drillDownButtonElement = toolElement.GetDescendant(typeof(DrillDownButtonUIElement)) as DrillDownButtonUIElement;

                if (null != drillDownButtonElement)
                {
                    if (drillDownButtonElement.IsMouseDown)
                        return true;
                }
            }

           
            return false;
        }
        #endregion //ShouldDrawAsHotTracked

    }

}
