// Stand-in for the suite's tooltip manager (Infragistics.Win.UltraWinToolTip.UltraToolTipManager): a
// ToolTip component that knows the control it serves.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
	public class UltraToolTipManager : System.Windows.Forms.ToolTip
	{
		public UltraToolTipManager()
		{
		}

		public UltraToolTipManager(IContainer container) : base(container)
		{
		}

		/// <summary>The form or control whose controls show this manager's tooltips.</summary>
		public Control ContainingControl { get; set; }

		/// <summary>How the tooltips look: BalloonTip shows balloons, the others rectangles.</summary>
		public ToolTipDisplayStyle DisplayStyle
		{
			get { return this.displayStyle; }
			set
			{
				this.displayStyle = value;
				this.IsBalloon = value == ToolTipDisplayStyle.BalloonTip;
			}
		}

		private ToolTipDisplayStyle displayStyle;

		/// <summary>Sets the tooltip the control shows (its text; its title and icon for the whole manager); a disabled info shows none.</summary>
		public void SetUltraToolTip(Control control, UltraToolTipInfo info)
		{
			if (info == null || info.Enabled == DefaultableBoolean.False)
			{
				this.SetToolTip(control, null);
				return;
			}
			this.ToolTipTitle = info.ToolTipTitle ?? string.Empty;
			switch (info.ToolTipImage)
			{
				case ToolTipImage.Info: this.ToolTipIcon = ToolTipIcon.Info; break;
				case ToolTipImage.Warning: this.ToolTipIcon = ToolTipIcon.Warning; break;
				case ToolTipImage.Error: this.ToolTipIcon = ToolTipIcon.Error; break;
				default: this.ToolTipIcon = ToolTipIcon.None; break;
			}
			this.SetToolTip(control, info.ToolTipText);
		}
	}
}
