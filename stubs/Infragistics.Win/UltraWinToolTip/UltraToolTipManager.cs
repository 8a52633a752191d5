// Stand-in for the suite's tooltip manager (Infragistics.Win.UltraWinToolTip.UltraToolTipManager): a
// ToolTip component that knows the control it serves.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
	public class UltraToolTipManager : ToolTip
	{
		public UltraToolTipManager()
		{
		}

		public UltraToolTipManager(IContainer container) : base(container)
		{
		}

		/// <summary>The form or control whose controls show this manager's tooltips.</summary>
		public Control ContainingControl { get; set; }
	}
}
