using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using Infragistics.Win.UltraWinRadialMenu.Internal;
using Infragistics.Win.UltraWinRadialMenu.Shared;

namespace Infragistics.Win.UltraWinRadialMenu
{
    /// <summary>
    /// Custom element used for drawing the preview background color of all ancestors of a <see cref="RadialMenuColorWellTool"/>  within
    /// a <see cref="RadialMenuToolUIElement"/>.
    /// </summary>
    public class ColorWellParentPreviewUIElement : WedgePartUIElementBase
    {
        #region Private Members							
        
        /// <summary>
        /// Holds the last colour read through ColorWellParentPreviewColor; it is refreshed on every
        /// read.
        /// </summary>
        Color colorWellParentPreviewColor = Color.Empty;
        
        #endregion //Private Members
        
        #region Constructor							
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorWellParentPreviewUIElement"/> class.
        /// </summary>		
        /// <param name="wedgeIndex">specifies the index of the wedge</param>
        /// <param name="wedgeSpan">specifies the number of wedges the element occupies</param>
        /// <param name="parent">specifies the parent within the element tree</param>
        public ColorWellParentPreviewUIElement(int wedgeIndex, int wedgeSpan, RadialMenuToolUIElement parent)
            : base(wedgeIndex, wedgeSpan, parent)
        {
        }

        #endregion  //Constructor 

        #region Base class overrides							
        
        #region BorderStyle
        
        /// <summary>
        /// Specifies the border style of the element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            // Without a color-well preview tool there is no border, matching the skipped drawing
            // when the back colour is empty.
            get
            {
                UltraRadialMenu radialMenu = this.RadialMenu;
                RadialMenuTool curTool = this.Tool;
                RadialMenuColorWellTool parentColorWell = RadialMenuUtilities.GetColorWellParentPreviewTool(radialMenu, curTool);

                if (null != parentColorWell)
                    return parentColorWell.BorderStyleInnerResolved;

                return UIElementBorderStyle.None;
            }
            set
            {
                base.BorderStyle = value;
            }
        }
        #endregion //BorderStyle

        #region DrawBackColor

        protected override void DrawBackColor(ref UIElementDrawParams drawParams) 
        {
            // Custom draw routine to bypass the base drawing if there's no color.
            if (drawParams.AppearanceData.BackColor.IsEmpty)
                return;

            base.DrawBackColor(ref drawParams);
        }

        #endregion //DrawBackColor

        #region DrawBorders

        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            // Custom draw routine to bypass the base drawing if there's no color.
            if (drawParams.AppearanceData.BackColor.IsEmpty)
                return;

            base.DrawBorders(ref drawParams);
        }

        #endregion //DrawBorders

        #region InitAppearance

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraRadialMenu radialMenu = this.RadialMenu;
            RadialMenuTool curTool = this.Tool;
            RadialMenuColorWellTool parentColorWell = RadialMenuUtilities.GetColorWellParentPreviewTool(radialMenu, curTool);

            // The preview element takes its colour from the ancestor color well rather than its
            // own tool, and is never drawn hot-tracked.
            ColorWellUIElement.InitAppearanceHelper(radialMenu, parentColorWell, false, ref appearance, ref requestedProps);

            base.InitAppearance(ref appearance, ref requestedProps);
        }

        #endregion //InitAppearance

        #region IsElementDrawn

        public override bool IsElementDrawn
        {
            get
            {
                return base.IsElementDrawn;
            }
        }

        #endregion //IsElementDrawn

        #region WedgePart

        internal override WedgeParts WedgePart
        {
            get { return WedgeParts.ColorWellParentPreview; }
        } 

        #endregion //WedgePart

        #endregion Base class overrides
        #region ButtonClick

        protected override bool ButtonClick()
        {
            UltraRadialMenu radialMenu = this.RadialMenu;

            // Clicking the preview area runs the centre button action; TriggersToolClick returns
            // false so the tool's own click does not run as well.
            radialMenu.PerformCenterButtonClick(false);

            return base.ButtonClick();
        }

        #endregion //ButtonClick	
        #region TriggersToolClick

        internal override bool TriggersToolClick() { return false; } // the center button click occurs instead

        #endregion //TriggersToolClick
        #region ColorWellParentPreviewColor

        private Color ColorWellParentPreviewColor
        {
            get
            {
                RadialMenuTool curTool = this.Tool;
                UltraRadialMenu radialMenu = this.RadialMenu;
                this.colorWellParentPreviewColor = RadialMenuUtilities.GetColorWellParentPreviewColor(radialMenu, curTool);
                return this.colorWellParentPreviewColor;
            }
        }
        #endregion //ColorWellParentPreviewColor	 

    }
}
