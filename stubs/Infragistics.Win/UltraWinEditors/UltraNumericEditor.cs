// Stand-in for the suite's numeric editor (Infragistics.Win.UltraWinEditors.UltraNumericEditor): a
// NumericUpDown.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraNumericEditor : NumericUpDown
	{
		/// <summary>Selects the whole text.</summary>
		public void SelectAll()
		{
			this.Select(0, this.Text.Length);
		}
	}
}
