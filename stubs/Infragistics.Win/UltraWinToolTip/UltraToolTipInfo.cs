// Stand-in for the suite's tooltip information (Infragistics.Win.UltraWinToolTip.UltraToolTipInfo): the
// text, title and image of the tooltip a control shows through its UltraToolTipManager.
namespace Infragistics.Win.UltraWinToolTip
{
	public class UltraToolTipInfo
	{
		public UltraToolTipInfo()
		{
		}

		public UltraToolTipInfo(string toolTipText, ToolTipImage toolTipImage, string toolTipTitle, DefaultableBoolean enabled)
		{
			this.ToolTipText = toolTipText;
			this.ToolTipImage = toolTipImage;
			this.ToolTipTitle = toolTipTitle;
			this.Enabled = enabled;
		}

		public string ToolTipText { get; set; }

		public string ToolTipTitle { get; set; }

		public ToolTipImage ToolTipImage { get; set; }

		/// <summary>False hides the tooltip; Default and True show it.</summary>
		public DefaultableBoolean Enabled { get; set; }
	}
}
