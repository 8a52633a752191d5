// Stand-in for the suite's drop-down button (Infragistics.Win.Misc.UltraDropDownButton): a button that
// shows its popup (an UltraPopupControlContainer) under itself when clicked, after DroppingDown.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public class UltraDropDownButton : Button
	{
		private Appearance appearance;

		/// <summary>Raised before the popup shows; Cancel keeps it closed.</summary>
		public event CancelEventHandler DroppingDown;

		/// <summary>What the button drops down (an UltraPopupControlContainer).</summary>
		public object PopupItemProvider { get; set; }

		public string PopupItemKey { get; set; }

		public IUIElementDrawFilter DrawFilter { get; set; }

		/// <summary>The suite's appearance of the button.</summary>
		public new Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.appearance = new Appearance();
				return this.appearance;
			}
			set { this.appearance = value; }
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			CancelEventArgs args = new CancelEventArgs();
			if (this.DroppingDown != null)
				this.DroppingDown(this, args);
			UltraPopupControlContainer popup = this.PopupItemProvider as UltraPopupControlContainer;
			if (!args.Cancel && popup != null)
				popup.Show(this);
		}
	}
}
