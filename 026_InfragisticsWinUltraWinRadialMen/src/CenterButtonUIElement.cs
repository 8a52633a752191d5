/*
 * Draws the center button of a radial menu form and routes its mouse input to the menu. Each
 * member reaches the menu through RadialMenu, which casts the hosting Control to
 * IUltraRadialMenuForm, and takes its shapes from the menu's GraphicsPathMenuMetrics paths for the
 * center button and its inner border. Appearance is resolved by the menu for its CenterTool, with
 * the hot-tracked state passed in. Keyboard focus on the center tool changes both the fill and the
 * borders. PositionChildElements rebuilds a single image child, and mouse moves, releases and
 * clicks are forwarded to the menu's tooltip and click methods.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using Infragistics.Win.UltraWinRadialMenu.Internal;
using Infragistics.Win.UltraWinRadialMenu.Shared;

namespace Infragistics.Win.UltraWinRadialMenu
{
    public class CenterButtonUIElement : ButtonUIElementBase
    {
        #region Private members

        /// <summary>
        /// Created lazily by the ImageUIElement property and reused on every layout pass; Dispose
        /// releases it and sets it back to null.
        /// </summary>
        private ImageUIElement imageUIElement;

        #endregion //Private members

        #region Constructor

        public CenterButtonUIElement(UltraRadialMenuFormUIElement parent) : base(parent)
        {
        }

        #endregion //Constructor

        #region Base class overrides

        #region BorderStyle

        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // The getter always reads the menu's resolved center-button style, so a value
                // given to the setter is stored on the base but not returned here.
                return this.RadialMenu.BorderStyleCenterButtonResolved;
            }
            set
            {
                base.BorderStyle = value;
            }
        }

        #endregion //BorderStyle

        #region ButtonStyle

        public override UIElementButtonStyle ButtonStyle
        {
            // Fixed style that does not depend on focus, hot tracking or the center button action.
            get { return UIElementButtonStyle.WindowsToolbarRadioButton; }
        }

        #endregion //ButtonStyle

        #region Dispose

        public override void Dispose()
        {
            base.Dispose();

            // The field stays null until the ImageUIElement getter has run, so the check is
            // needed; clearing it lets a later get create a new child.
            if (null != this.imageUIElement)
            {
                this.imageUIElement.Dispose();
                this.imageUIElement = null;
            }
        }

        #endregion //Dispose

        #region DrawBackColor

        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // With focus the base fill is used; without it the fill is limited to the
            // CenterButtonInnerBorder path, so nothing outside that path is filled by this
            // override.
            if (this.HasKeyBoardFocus)
            {
                base.DrawBackColor(ref drawParams);
            }
            else
            {
                GraphicsPath path = this.MenuMetrics.GetMenuPath(MenuParts.CenterButtonInnerBorder).GraphicsPath;
                drawParams.DrawBackColor(ref drawParams.AppearanceData, path,
                    this.Enabled, true);
            }
        }

        #endregion //DrawBackColor

        #region DrawBorders

        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            GraphicsPath path = this.MenuMetrics.GetMenuPath(MenuParts.CenterButtonInnerBorder).GraphicsPath;
            drawParams.DrawBorders(this.BorderStyle, path, drawParams.AppearanceData.BorderColor);

            // The inner border is always drawn; the outer CenterButton outline is added only while
            // the center tool has keyboard focus, so focus shows as a second ring.
            if (this.HasKeyBoardFocus)
            {
                GraphicsPath pathOuter = this.MenuMetrics.GetMenuPath(MenuParts.CenterButton).GraphicsPath;
                drawParams.DrawBorders(this.BorderStyle, pathOuter, drawParams.AppearanceData.BorderColor);
            }
        }

        #endregion //DrawBorders

        #region InitAppearance

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraRadialMenu radialMenu = this.RadialMenu;
            RadialMenuTool tool = radialMenu.CenterTool;

            // The menu's center-button resolution runs before the base call, so its values are
            // applied first.
            radialMenu.ResolveCenterButtonAppearance(tool, this.IsHotTracked, ref appearance, ref requestedProps);

            base.InitAppearance(ref appearance, ref requestedProps);
        }

        #endregion //InitAppearance

        #region ButtonClick

        protected override bool ButtonClick()
        {
            UltraRadialMenu radialMenu = this.RadialMenu;

            // The menu handles the click before the base ButtonClick runs, and the base result is
            // returned unchanged.
            radialMenu.PerformCenterButtonClick(false);

            return base.ButtonClick();
        }

        #endregion //ButtonClick

        #region OnMouseEnter

        protected override void OnMouseEnter()
        {
            base.OnMouseEnter();

            // The background color will differ when the mouse is over the button area versus outside,
            // so we need to set force a redraw of the child elements.
            this.DirtyChildElements();
        }

        #endregion //OnMouseEnter

        #region OnMouseLeave

        protected override void OnMouseLeave()
        {
            base.OnMouseLeave();

            // The background color will differ when the mouse is over the button area versus outside,
            // so we need to set force a redraw of the child elements.
            this.DirtyChildElements();
        }

        #endregion //OnMouseLeave

        #region Path

        public override GraphicsPath Path { get { return this.MenuMetrics.GetMenuPath(MenuParts.CenterButton).GraphicsPath; } }

        #endregion //Path

        #region PositionChildElements

        protected override void PositionChildElements()
        {
            // Cleared on each pass so the element holds exactly one child, the image, after
            // layout.
            this.ChildElements.Clear();

            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags requestedProps = (AppearancePropFlags)0x800041C0L;

            UltraRadialMenu radialMenu = this.RadialMenu;
            RadialMenuTool tool = radialMenu.CenterTool;

            // Appearance is resolved again here, separately from InitAppearance, to get the image
            // for the current hot-tracked state.
            radialMenu.ResolveCenterButtonAppearance(tool, this.IsHotTracked, ref appearance, ref requestedProps);

            ImageUIElement imageUIElement = this.ImageUIElement;
            imageUIElement.Image = appearance.GetImage(radialMenu.ImageList);
            // ColorMaps is null when the menu returns no transparent color map for the image.
            imageUIElement.ColorMaps = this.GetColorRemapTable(appearance.Image);

            GraphicsPathMenuMetrics metrics = radialMenu.MenuSettings.Metrics;

            // Size.Ceiling rounds the float size up; for example, 15.2 x 15.2 becomes a 16 x 16
            // rectangle, which is then aligned with HAlign.Center and VAlign.Middle against this
            // element's Rect.
            Rectangle imageRect = new Rectangle(Point.Empty, Size.Ceiling(metrics.CenterButtonImageSize));

            DrawUtility.AdjustHAlign(HAlign.Center, ref imageRect, this.Rect);
            DrawUtility.AdjustVAlign(VAlign.Middle, ref imageRect, this.Rect);

            imageUIElement.Rect = imageRect;

            this.ChildElements.Add(imageUIElement);
        }

        #endregion //PositionChildElements

        #region UIRole

        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraRadialMenu radialMenu = this.RadialMenu;
                // Back maps to the back-button role; None, ToggleExpansion and any other value map
                // to the toggle-button role.
                switch (radialMenu.GetCurrentCenterButtonAction())
                {
                    case CenterButtonClickAction.Back:
                        return StyleUtils.GetRole(this.RadialMenu, StyleUtils.Role.RadialMenuCenterBackButton);
                    case CenterButtonClickAction.None:
                    case CenterButtonClickAction.ToggleExpansion:
                    default:
                        return StyleUtils.GetRole(this.RadialMenu, StyleUtils.Role.RadialMenuCenterToggleButton);
                }
            }
        }

        #endregion //UIRole

        #endregion //Base class overrides

        #region Properties

        #region HasKeyBoardFocus

        /// <summary>
        /// False when there is no menu; otherwise this compares the menu's keyboard-focused tool
        /// with its CenterTool by reference.
        /// </summary>
        internal bool HasKeyBoardFocus { get { return null != this.RadialMenu && this.RadialMenu.KeyboardFocusedTool == this.RadialMenu.CenterTool; } }

        #endregion //HasKeyBoardFocus

        #region ImageUIElement

        internal ImageUIElement ImageUIElement
        {
            get
            {
                if (null == this.imageUIElement)
                {
                    // Built once with this element as its parent and then returned on every later
                    // call.
                    this.imageUIElement = new ImageUIElement(this, null);
                    this.imageUIElement.Scaled = false;
                }
                return this.imageUIElement;
            }
        } 

        #endregion //ImageUIElement

        #endregion //Properties

        #region UIElement Overrides

        #region OnCaptureAborted

        protected override void OnCaptureAborted()
        {
            // The tooltip opened while dragging is hidden before the base handles the lost
            // capture.
            this.RadialMenu.HideToolTip();
            base.OnCaptureAborted();
        }

        #endregion //OnCaptureAborted

        #region OnMouseMove

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // While the left button is held, the tooltip follows whichever tool is under the
            // pointer, so dragging out of the center previews other tools; a point over no tool
            // leaves the tooltip unchanged.
            if (e.Button == MouseButtons.Left)
            {
                RadialMenuTool tool = this.RadialMenu.GetToolFromPoint(e.Location);
                if (null != tool)
                    this.RadialMenu.ShowToolTip(tool);
            }
        }

        #endregion //OnMouseMove

        #region OnMouseUp

        protected override bool OnMouseUp(MouseEventArgs e)
        {
            // Pefrom tool click if user releases the mouse button 
            // while over a different button - without having to move the mouse first.
            //
            if (e.Button == MouseButtons.Left)
            {
                // On a left release the tooltip is hidden first, then the tool under the pointer,
                // if any, is clicked, and the base handler runs last for every button.
                this.RadialMenu.HideToolTip();

                RadialMenuTool tool = this.RadialMenu.GetToolFromPoint(e.Location);

                if (null != tool)
                    tool.PerformToolClick();
            }

            return base.OnMouseUp(e);
        }

        #endregion //OnMouseUp

        #endregion //UIElement Overrides

        #region Private Properties

        #region RadialMenu

        private UltraRadialMenu RadialMenu
        {
            get
            {
                // Null when the hosting control is not a radial menu form; HasKeyBoardFocus and
                // MenuMetrics check for this.
                IUltraRadialMenuForm radialMenuForm = this.Control as IUltraRadialMenuForm;
                return null != radialMenuForm ? radialMenuForm.RadialMenu : null;
            }
        }

        #endregion //RadialMenu

        #region MenuMetrics

        internal GraphicsPathMenuMetrics MenuMetrics
        {
            // Null when no menu is reachable.
            get { UltraRadialMenu radialMenu = this.RadialMenu; return null != radialMenu ? radialMenu.MenuSettings.Metrics : null; }
        }

        #endregion //MenuMetrics

        #region RadialMenuForm

        internal IUltraRadialMenuForm RadialMenuForm { get { return this.Control as IUltraRadialMenuForm; } }

        #endregion //RadialMenuForm

        #endregion //Private Properties

        #region Private methods

        #region GetColorRemapTable

        private ColorMap[] GetColorRemapTable(object image)
        {
            ColorMap map = this.RadialMenu.GetTransparentColorMap(image);

            // Wraps the single map in a one-element array, or returns null so no remapping is
            // applied.
            return null != map ? new ColorMap[] { map } : null;
        }

        #endregion //GetColorRemapTable

        #endregion //Private methods
    }
}
