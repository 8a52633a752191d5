// Stand-in for the suite's text editor (Infragistics.Win.UltraWinEditors.UltraTextEditor): a TextBox whose
// colours, font and horizontal alignment come from an Appearance.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraTextEditor : TextBox, ISupportInitialize
	{
		private Appearance appearance;

		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.Appearance = new Appearance();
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
			HAlign align = this.appearance.TextHAlign;
			this.TextAlign = align == HAlign.Center ? HorizontalAlignment.Center : align == HAlign.Right ? HorizontalAlignment.Right : HorizontalAlignment.Left;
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
