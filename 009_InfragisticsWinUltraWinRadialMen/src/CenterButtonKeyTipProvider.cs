/*
 * Exposes the radial menu's center button to the key tip system. The key tip is drawn at the top
 * center of the button's rectangle on the radial menu form, and activating it performs a center
 * button click on the owning UltraRadialMenu. The provider holds only the menu reference passed to
 * its constructor. The Location and OwningControl getters read the menu's RadialMenuForm and
 * metrics on every call, so the menu and its form must exist whenever they are queried.
 */
using System;
using System.Text;
using Infragistics.Win.KeyTips;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinRadialMenu;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinRadialMenu
{
    /// <summary>
    /// A <see cref="IKeyTipProvider"></see> that represents the center button
    /// </summary>
    internal class CenterButtonKeyTipProvider : IKeyTipProvider
    {
        /// <summary>
        /// Set once by the constructor and read by every member that needs menu state; only
        /// KeyTipValue copes with it being null.
        /// </summary>
        private UltraRadialMenu radialMenu;

        internal CenterButtonKeyTipProvider(UltraRadialMenu radialMenu)
        {
            this.radialMenu = radialMenu;
        }

        #region IKeyTipProvider Members

        bool IKeyTipProvider.Activate()
        {
            switch (radialMenu.PerformCenterButtonClick(true))
            {
                // Need to return the correct value. Basically return 
                // false if we aren't going to do anything. Return true
                // for the other cases.
                //
                case CenterButtonClickAction.None:
                    return false;
                case CenterButtonClickAction.ToggleExpansion:
                case CenterButtonClickAction.Back:
                    return true;
                // Any action value not listed above also reports the key tip as handled.
                default:
                    return true;
            }
        }

        bool IKeyTipProvider.Equals(IKeyTipProvider provider)
        {
            // Reference comparison: a provider equals only itself, so two providers built for the
            // same menu count as different.
            return this == provider;
        }

        IKeyTipContainer IKeyTipProvider.GetContainer()
        {
            return null;
        }

        ContentAlignment IKeyTipProvider.Alignment
        {
            get { return ContentAlignment.TopCenter; }
        }

        string IKeyTipProvider.AutoGeneratePrefix
        {
            get { return null; }
        }

        string IKeyTipProvider.Caption
        {
            get { return null; }
        }

        bool IKeyTipProvider.DeactivateParentContainersOnActivate
        {
            get { return false; }
        }

        bool IKeyTipProvider.IsEnabled
        {
            get { return true; }
        }

        bool IKeyTipProvider.IsVisible
        {
            get { return true; }
        }

        string IKeyTipProvider.KeyTipValue
        {
            get 
            {
                MenuSettings ms = this.radialMenu != null ? this.radialMenu.MenuSettings : null;

                if (ms != null && ms.ShouldSerializeCenterButtonKeyTip())
                    return this.radialMenu.MenuSettings.CenterButtonKeyTip;

                // Used whenever the menu or its settings are missing, or when
                // ShouldSerializeCenterButtonKeyTip reports false.
                return SR.GetString("CenterButtonDefaultKeyTip");
            }
        }

        Point IKeyTipProvider.Location
        {
            get
            {
                // Rectangle.Ceiling rounds the float metrics up, and the form then maps them to
                // screen coordinates. For a screen rectangle at (111, 220) with width 31, integer
                // halving gives the point (126, 220), which matches the TopCenter alignment.
                Rectangle rect = System.Drawing.Rectangle.Ceiling(this.radialMenu.MenuSettings.Metrics.CenterButtonRect);
                Control control = (Control)this.radialMenu.RadialMenuForm;
                rect = control.RectangleToScreen(rect);
                return new Point(rect.Left + rect.Width / 2, rect.Top);   
            }
        }

        char IKeyTipProvider.Mnemonic
        {
            get { return '\0'; }
        }

        Control IKeyTipProvider.OwningControl
        {
            get { return (Control)this.radialMenu.RadialMenuForm; }
        }

        #endregion
    }
}
