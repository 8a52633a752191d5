// Stand-in for the suite's text editor (Infragistics.Win.UltraWinEditors.UltraTextEditor): a TextBox.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraTextEditor : TextBox, ISupportInitialize
	{
		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
