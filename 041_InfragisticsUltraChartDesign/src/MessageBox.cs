/*
 * Wraps the Windows Forms message box in two calls: a Yes/No question that returns true only for
 * Yes, and a plain message with the given caption.
 */
using System.Windows.Forms;

namespace Infragistics.UltraChart.Design
{
	public class MessageBox
	{
		public bool MessageBoxYesNo(string message, string caption)
	{
		DialogResult result = System.Windows.Forms.MessageBox.Show(message, Infragistics.UltraChart.Design.SR.GetString("SR_2039"), MessageBoxButtons.YesNo);
		// Any result other than Yes, such as closing the box, counts as No.
		return (result == DialogResult.Yes);
		
	}
	public void MessageBoxShow(string message, string caption)
	{
		System.Windows.Forms.MessageBox.Show(message, caption);
	}

	}
}
