// Stand-in for the suite's shared tab types (Infragistics.Win.UltraWinTabs) that the tab controls name.
namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>How tabs are drawn.</summary>
	public enum TabStyle
	{
		Default = 0,
		Flat,
		PropertyPage,
		Excel,
		VisualStudio,
		Office2007Ribbon,
	}
}
