using System.Data;

namespace Infragistics.UltraChart.Design
{
	public class MessageBox
	{
		#region public methods

		#region MessageBoxYesNo

		/// <summary>
		/// display a yes/no message box. If the user clicks the yes button, method returns true, else returns false
		/// </summary>
		/// <param name="message">the message to display</param>
		/// <param name="caption">the caption of the message box</param>
		/// <returns>yes/no </returns>
		public bool MessageBoxYesNo(string message, string caption)
		{
			// Returns true only when the Yes button is chosen.
			return System.Windows.Forms.MessageBox.Show(message, SR.GetString("SR_2039"), System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes ? true : false;
		}
		
		#endregion MessageBoxYesNo

		#region MessageBoxShow

		/// <summary>
		/// display a message box
		/// </summary>
		/// <param name="message">the message to display</param>
		/// <param name="caption">the caption of the message box</param>
		public void MessageBoxShow(string message, string caption)
		{
			// Shows an OK-only box with the given text and caption.
			System.Windows.Forms.MessageBox.Show(message, caption);
		}

		#endregion MessageBoxShow

		#endregion public methods
	}
}
