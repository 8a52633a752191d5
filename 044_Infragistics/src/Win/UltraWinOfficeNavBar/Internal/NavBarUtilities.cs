using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinOfficeNavBar
{
    /// <summary>
    /// Helpers of the navigation bar: enum checks, the colour table of each style, border kinds.
    /// </summary>
    internal static class NavBarUtilities
    {
        private static MicrosoftColorTable office2013, office2010, office2007, office2003, visualStudio2005, scenicRibbon, windowsVista;

        /// <summary>Throws when the value is not a member (or, for flags, a combination of members) of the enum.</summary>
        internal static void ValidateEnum(Type enumType, object value)
        {
            ValidateEnum("value", enumType, value);
        }

        internal static void ValidateEnum(string argumentName, Type enumType, object value)
        {
            if (Enum.IsDefined(enumType, value))
                return;
            // For a flags enum, any OR of defined members passes. For example, with members 1, 2
            // and 4 the mask is 7: 5 passes and 8 throws.
            if (enumType.IsDefined(typeof(FlagsAttribute), false))
            {
                long all = 0;
                foreach (object member in Enum.GetValues(enumType))
                    all |= Convert.ToInt64(member);
                if ((Convert.ToInt64(value) & ~all) == 0)
                    return;
            }
            // Enum.IsDefined above throws an ArgumentException of its own when the value is
            // neither of the enum type nor of its underlying type.
            throw new InvalidEnumArgumentException(argumentName, Convert.ToInt32(value), enumType);
        }

        /// <summary>The colours of the style.</summary>
        internal static MicrosoftColorTable GetColorTable(NavBarStyle style)
        {
            // Each table is built on first request and then shared by every caller asking for that
            // style.
            switch (style)
            {
                case NavBarStyle.Office2003:
                    return office2003 ?? (office2003 = new MicrosoftColorTable(Color.FromArgb(196, 218, 250), Color.FromArgb(255, 192, 111), Color.Black));
                case NavBarStyle.Office2007:
                    return office2007 ?? (office2007 = new MicrosoftColorTable(Color.FromArgb(191, 219, 255), Color.FromArgb(255, 189, 105), Color.FromArgb(21, 66, 139)));
                case NavBarStyle.Office2010:
                    return office2010 ?? (office2010 = new MicrosoftColorTable(Color.FromArgb(207, 221, 238), Color.FromArgb(253, 211, 100), Color.FromArgb(30, 57, 91)));
                case NavBarStyle.VisualStudio2005:
                    return visualStudio2005 ?? (visualStudio2005 = new MicrosoftColorTable(Color.FromArgb(229, 229, 215), Color.FromArgb(193, 210, 238), Color.Black));
                case NavBarStyle.ScenicRibbon:
                    return scenicRibbon ?? (scenicRibbon = new MicrosoftColorTable(Color.FromArgb(218, 229, 243), Color.FromArgb(255, 219, 118), Color.FromArgb(32, 55, 100)));
                case NavBarStyle.WindowsVista:
                    return windowsVista ?? (windowsVista = new MicrosoftColorTable(Color.FromArgb(233, 236, 238), Color.FromArgb(168, 216, 235), Color.Black));
                default:
                    // Office2013 and any other style value use this table.
                    return office2013 ?? (office2013 = new MicrosoftColorTable(Color.White, Color.FromArgb(205, 230, 247), Color.FromArgb(68, 68, 68)));
            }
        }

        /// <summary>True for the border styles with rounded corners.</summary>
        internal static bool IsRoundedBorderStyle(UIElementBorderStyle borderStyle)
        {
            // Only these two styles count as rounded.
            return borderStyle == UIElementBorderStyle.Rounded1 || borderStyle == UIElementBorderStyle.Rounded4Thick;
        }

        /// <summary>Hides a control that is shown elsewhere (e.g. in a peek).</summary>
        internal static void HideControl(Control control)
        {
            // A null control is ignored.
            if (control != null)
                control.Visible = false;
        }
    }
}
