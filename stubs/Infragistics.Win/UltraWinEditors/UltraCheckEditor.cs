// Stand-in for the suite's check box editor (Infragistics.Win.UltraWinEditors.UltraCheckEditor): a CheckBox
// whose text takes its colours, font and alignment from an Appearance.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraCheckEditor : CheckBox, ISupportInitialize
	{
		private Infragistics.Win.Appearance appearance;

		/// <summary>The suite's appearance (it hides the check box's own Appearance, a button look).</summary>
		public new Infragistics.Win.Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.Appearance = new Infragistics.Win.Appearance();
				return this.appearance;
			}
			set
			{
				if (this.appearance != null)
					this.appearance.PropertyChanged -= this.OnAppearanceChanged;
				this.appearance = value;
				if (this.appearance != null)
					this.appearance.PropertyChanged += this.OnAppearanceChanged;
				this.ApplyAppearance();
			}
		}

		private void OnAppearanceChanged(object sender, System.EventArgs e)
		{
			this.ApplyAppearance();
		}

		private void ApplyAppearance()
		{
			if (this.appearance == null)
				return;
			if (!this.appearance.ForeColor.IsEmpty)
				this.ForeColor = this.appearance.ForeColor;
			if (!this.appearance.BackColor.IsEmpty)
				this.BackColor = this.appearance.BackColor;
			this.TextAlign = this.appearance.GetTextAlign(System.Drawing.ContentAlignment.MiddleLeft);
			System.Drawing.Font font = this.appearance.GetFont(this.Font);
			if (font != this.Font)
				this.Font = font;
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
