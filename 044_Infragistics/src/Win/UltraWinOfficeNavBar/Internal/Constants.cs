using Infragistics.Win.UltraWinOfficeNavBar;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinOfficeNavBar.Internal
{
    /// <summary>
    /// Constants used by the office navigation bar.
    /// </summary>
    internal static class Constants
    {
        // The alpha transparency value when replacing colors in a bitmap for the Image Replacement feature.
        internal const byte Default_ImageReplacementAlpha = 200;

        // Default for the AutoHideDelay property.
        internal const int Default_AutoHideDelay = 500;

        // Default for the AutoShowDelay property.
        internal const int Default_AutoShowDelay = 500;

        // Default for the MaxVisibleItems property.
        internal const int Default_MaxVisibleItems = -1;

        // Default for the OverflowExtent property.
        internal const int Default_OverflowExtent = 32;

        // Default for the ItemPadding constant.
        internal static Size ItemPadding = new Size(3, 3);

        // Default for the PressedItemPadding constant.
        internal static Size PressedItemPadding = new Size(6, 6);

        // Default for the PeekOffset property.
        internal const int Default_PeekOffset = 0;

        // Default for the Office2010ItemSpacing property.
        internal static int Office2010ItemSpacing = 7;

        // Default for the ImageSize property.
        internal static Size Default_ImageSize = new Size(24, 24);

        // Default for the ImageReplacementColor property.
        internal static Color Default_ImageReplacementColor = Color.Magenta;

        // Default for the ImageTransparentColor property.
        internal static Color Default_ImageTransparentColor = Color.Empty;

        // Default for the BorderStyle property.
        internal const UIElementBorderStyle Default_BorderStyle = UIElementBorderStyle.None;

        // Default for the ItemBorderStyle property.
        internal const UIElementBorderStyle Default_ItemBorderStyle = UIElementBorderStyle.None;

        // Default for the PeekCaptionMargin property.
        internal static Padding Default_PeekCaptionMargin = new Padding(8, 8, 8, 2);

        // Default for the PeekContentMargin property.
        internal static Padding Default_PeekContentMargin = new Padding(8, 4, 8, 8);

        // Default for the PeekContentNoCaptionMargin property.
        internal static Padding Default_PeekContentNoCaptionMargin = new Padding(8, 8, 8, 8);

        // Default for the AllowedDisplayStyleValues property.
        internal static CustomizationDisplayStyleFlags Default_AllowedDisplayStyleValues =
            CustomizationDisplayStyleFlags.Default |
            CustomizationDisplayStyleFlags.Text |
            CustomizationDisplayStyleFlags.Image |
            CustomizationDisplayStyleFlags.ImageAndText;
    }
}
