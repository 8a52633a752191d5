using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinOfficeNavBar.Internal;

namespace Infragistics.Win.UltraWinOfficeNavBar
{
    /// <summary>
    /// The navigation bar's component role: its role names and the property cache.
    /// </summary>
    internal class UltraOfficeNavBarRole : UltraControlRole
    {
        internal UltraOfficeNavBarRole(UltraOfficeNavBar navBar)
            : base(navBar, "UltraOfficeNavBar")
        {
            this.PropertiesCacheCount = System.Enum.GetValues(typeof(StyleUtils.CachedProperty)).Length;
        }

        protected override string[] GetRoleNames()
        {
            return StyleUtils.GetRoleNames();
        }
    }
}
