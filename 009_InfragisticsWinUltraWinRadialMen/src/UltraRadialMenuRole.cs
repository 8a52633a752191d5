using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinRadialMenu
{
	/// <summary>The radial menu's component role: its role names and the property cache.</summary>
	internal class UltraRadialMenuRole : ComponentRole
	{
		internal UltraRadialMenuRole(UltraRadialMenu radialMenu)
			: base(radialMenu, "UltraRadialMenu")
		{
			this.PropertiesCacheCount = System.Enum.GetValues(typeof(StyleUtils.CachedProperty)).Length;
		}

		protected override string[] GetRoleNames()
		{
			return StyleUtils.GetRoleNames();
		}
	}
}
