// Stand-in for the suite's font name editor (Infragistics.Win.UltraWinEditors.UltraFontNameEditor): a
// combo box listing the installed font families.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraFontNameEditor : ComboBox, ISupportInitialize
	{
		public UltraFontNameEditor()
		{
			foreach (FontFamily family in FontFamily.Families)
				this.Items.Add(family.Name);
		}

		/// <summary>Raised when the chosen or typed font name changes.</summary>
		public event EventHandler ValueChanged;

		/// <summary>Whether only listed names are taken.</summary>
		public bool LimitToList { get; set; }

		public bool Nullable { get; set; } = true;

		public bool SyncWithCurrencyManager { get; set; }

		public new DropDownStyle DropDownStyle
		{
			get { return base.DropDownStyle == ComboBoxStyle.DropDownList ? Infragistics.Win.DropDownStyle.DropDownList : Infragistics.Win.DropDownStyle.DropDown; }
			set { base.DropDownStyle = value == Infragistics.Win.DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (this.ValueChanged != null)
				this.ValueChanged(this, EventArgs.Empty);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
