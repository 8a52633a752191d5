using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.Win.UltraWinRadialMenu.Internal;
using Infragistics.Win.UltraWinRadialMenu.Shared;

namespace Infragistics.Win.UltraWinRadialMenu
{
    /// <summary>
    /// Custom element implementation of drawing a <see cref="RadialMenuColorWellTool"/> within a <see cref="RadialMenuToolUIElement"/>.
    /// </summary>
    public class ColorWellUIElement : WedgePartUIElementBase
    {
        #region Private Members							

        /// <summary>
        /// Indicates if the element is part of the wedge or the donut based on <see cref="WedgeParts.ColorWellColor"/> 
        /// and <see cref="WedgeParts.DrillDownButton"/>
        /// </summary>
        private bool isInOuterRing;
        #endregion  //Private Members
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorWellUIElement"/> class.
        /// </summary>		
        /// <param name="wedgeIndex">specifies the index of the wedge</param>
        /// <param name="wedgeSpan">specifies the number of wedges the element occupies</param>
        /// <param name="isInOuterRing">specifies whether the element is in the outer ring</param>
        /// <param name="parent">specifies the parent within the element tree</param>
        public ColorWellUIElement(int wedgeIndex, int wedgeSpan, bool isInOuterRing, RadialMenuToolUIElement parent)
            : base(wedgeIndex, wedgeSpan, parent)
        {
            this.isInOuterRing = isInOuterRing;
            // PrimaryContext follows the ring flag, so only the outer-ring element is the primary
            // one for the tool.
            this.PrimaryContext = this.isInOuterRing;
        }
        #endregion  //Constructor     
        #region Base class overrides 
        #region BorderStyle

        /// <summary>
        /// Specifies the border style of the element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                if (this.isInOuterRing)
                    return this.Tool.BorderStyleOuterResolved;

                return this.Tool.BorderStyleInnerResolved;
            }
            set
            {
                base.BorderStyle = value;
            }
        }

        #endregion //BorderStyle

        #region Contains

        /// <summary>
        /// Determines if the <paramref name="point"/> is 'contained' within the element.
        /// </summary>
        /// <param name="point">specifies the point that will be tested to determine 
        /// if the point is 'contained' within the element</param>
        /// <param name="ignoreClipping">determines if the clipping is ignored when locating the element for the 
        /// <paramref name="point"/></param>
        /// <returns><c>true</c> if the <paramref name="point"/> is contained by the element; 
        /// <c>false</c> otherwise</returns>
        public override bool Contains(Point point, bool ignoreClipping)
        {
            // The hit test area for color well needs to exclude the outer rings portion of the wedge; the color preview tool is larger
            // and has no edge by towards the center end.
            //
            if (this.isInOuterRing)
                return base.Contains(point, ignoreClipping);

            GraphicsPath hittestPath = this.WedgeMetrics.GetWedgePath(WedgeParts.ColorWellHitTest).GraphicsPath;

            return hittestPath.IsVisible(point);
        }

        #endregion //Contains

        #region DrawBorders

        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            base.DrawBorders(ref drawParams);

            if (this.isInOuterRing)
                return;

            // The highlight arc is drawn only on the inner element, and only when the second
            // border colour is set and not fully transparent.
            Color borderColor2 = drawParams.AppearanceData.BorderColor2;

            if (false == borderColor2.IsEmpty && borderColor2.A > 0)
            {
                MenuMetrics<GraphicsPathBuilder>.WedgeMetrics wedgeMetrics = this.WedgeMetrics;
                GraphicsPath path = wedgeMetrics.GetWedgePath(WedgeParts.HighlightArc).GraphicsPath;

                AppearanceData appearance = new AppearanceData();
                appearance.BackColor = borderColor2;
                drawParams.DrawBackColor(ref appearance, path, this.Enabled, true);
            }
        }

        #endregion //DrawBorders

        #region Dispose

        public override void Dispose()
        {
            base.Dispose();
        }

        #endregion //Dispose

        #region Enabled

        // Note:
        // Enabled drives key functionality related to the element's ui properties - i.e. appearance/antialiasing, hottracking etc.
        // Base class is setting Enabled = false when the control is disabled, which is desirable only if we're
        // sitting on top of the designated checked tool; otherwise we cannopt prevent the anti-alias from being set.
        public override bool Enabled
        {
            get
            {
                // Follows the tool's resolved enabled state rather than the control's; assigning
                // Enabled always throws.
                return Tool.EnabledResolved;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion //Enabled

        #region InitAppearance

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraRadialMenu radialMenu = this.RadialMenu;
            bool drawAsHotTracked = this.ShouldDrawAsHotTracked();

            ColorWellUIElement.InitAppearanceHelper(radialMenu, this.ColorWellTool, drawAsHotTracked, ref appearance, ref requestedProps);
            base.InitAppearance(ref appearance, ref requestedProps);
        }

        #endregion //InitAppearance

        #region WedgePart

        internal override WedgeParts WedgePart
        {
            get { return this.isInOuterRing ? WedgeParts.DrillDownButton : WedgeParts.ColorWellColor; }
        }

        #endregion //WedgePart

        #region OnMouseEnter

        protected override void OnMouseEnter()
        {
            base.OnMouseEnter();

            this.RadialMenuForm.RadialMenu.ShowToolTip(this.Tool);
        }

        #endregion //OnMouseEnter

        #region OnMouseLeave

        protected override void OnMouseLeave()
        {
            base.OnMouseLeave();

            this.RadialMenuForm.RadialMenu.HideToolTip();
        }

        #endregion //OnMouseLeave

        #region PositionChildElements

        protected override void PositionChildElements()
        {
            base.PositionChildElements();
        }

        #endregion //PositionChildElements

        #region TriggersToolClick

        internal override bool TriggersToolClick() { return true; }

        #endregion //TriggersToolClick

        #endregion //Base class overrides
        #region Properties

        #region ColorWellTool

        /// <summary>
        /// Color well tool this UIElement represents
        /// </summary>
        private RadialMenuColorWellTool ColorWellTool { get { return (RadialMenuColorWellTool)this.Tool; } }

        #endregion //ColorWellTool

        #endregion //Properties
        #region Methods                
        #region InitAppearanceHelper
        internal static void InitAppearanceHelper(UltraRadialMenu radialMenu, RadialMenuColorWellTool colorWellTool, bool drawAsHotTracked, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Fills in the back colour only if it is requested and still unset, then removes it
            // from the request so later resolution cannot override it. A null well leaves an empty
            // colour, which the preview element uses as the cue to skip drawing.
            if ((AppearancePropFlags.BackColor & requestedProps) != 0
                && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                if (null != colorWellTool)
                {
                    appearance.BackColor = colorWellTool.Color;
                }
                else
                {
                    appearance.BackColor = Color.Empty;
                }

                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if (null != colorWellTool)
                radialMenu.ResolveInnerToolAreaAppearance(colorWellTool, drawAsHotTracked, ref appearance, ref requestedProps);
        }

        #endregion //InitAppearanceHelper       
        #region Initialize
        internal protected void Initialize(int wedgeIndex, int wedgeSpan, bool isInOuterRing)
        {
            // The base is initialized first, then the ring flag and PrimaryContext are set,
            // keeping the element in the same state the constructor leaves it in.
            this.Initialize(wedgeIndex, wedgeSpan);

            this.isInOuterRing = isInOuterRing;
            this.PrimaryContext = this.isInOuterRing;
        }

        #endregion //Initialize

        #region ShouldDrawAsHotTracked

        private bool ShouldDrawAsHotTracked()
        {
            // Exit early if we're on the outer part of the wedge
            if (this.isInOuterRing)
                return false;

            if (false == this.Enabled)
                return false;

            // The inner well is drawn hot-tracked when it is under the mouse, when its tool has
            // keyboard focus, or when the first color-well element found under the same tool
            // element has the mouse over it.
            if (this.IsHotTracked)
                return true;

            RadialMenuTool testTool = this.Tool;
            if (testTool.HasKeyboardFocusedTool)
            {
                return true;
            }

            RadialMenuToolUIElement toolElement = this.GetAncestor(typeof(RadialMenuToolUIElement)) as RadialMenuToolUIElement;

            if (null != toolElement)
            {
                // See if any child color wells are hot-tracked
                bool testSelfAsWell = true;
                // GetDescendant finds one match only, so this looks at the first color-well
                // element under the tool element, which may be this element itself.
                ColorWellUIElement hotTrackedColorWell = toolElement.GetDescendant(typeof(ColorWellUIElement), testSelfAsWell) as ColorWellUIElement;
                if (null != hotTrackedColorWell && hotTrackedColorWell.IsMouseOver)
                    return true;
            }

            return false;
        }

        #endregion //ShouldDrawAsHotTracked        
        #endregion //Methods        
    }
}
