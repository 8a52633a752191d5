// Stand-in for the suite's toggle (check) editor base (Infragistics.Win.ToggleEditorBase) and its
// check-state validation event (Infragistics.Win.ValidateCheckStateEventArgs).
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract class ToggleEditorBase
	{
		/// <summary>Raised before the check state changes; Cancel keeps the old state.</summary>
		public delegate void ValidateCheckStateHandler(object sender, ValidateCheckStateEventArgs e);
	}

	public class ValidateCheckStateEventArgs : CancelEventArgs
	{
		public ValidateCheckStateEventArgs(CheckState newCheckState)
		{
			this.NewCheckState = newCheckState;
		}

		/// <summary>The state the editor is about to take (a handler may change it).</summary>
		public CheckState NewCheckState { get; set; }
	}
}
