// Stand-in for the suite's button control (Infragistics.Win.Misc.UltraButton): a Button that takes its
// colours, image, font and alignment from an Appearance.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public class UltraButton : Button
	{
		private Appearance appearance;
		private Size imageSize = Size.Empty;
		private DefaultableBoolean useOsThemes = DefaultableBoolean.Default;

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

		/// <summary>The size the appearance's image is shown at (empty: its own size).</summary>
		public Size ImageSize
		{
			get { return this.imageSize; }
			set { this.imageSize = value; this.ApplyAppearance(); }
		}

		/// <summary>False draws the button flat in the appearance's colours rather than in the system theme.</summary>
		public DefaultableBoolean UseOsThemes
		{
			get { return this.useOsThemes; }
			set
			{
				this.useOsThemes = value;
				this.FlatStyle = value == DefaultableBoolean.False ? FlatStyle.Flat : FlatStyle.Standard;
				this.UseVisualStyleBackColor = value != DefaultableBoolean.False;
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
			{
				this.BackColor = this.appearance.BackColor;
				this.UseVisualStyleBackColor = false;
			}
			if (!this.appearance.BorderColor.IsEmpty)
				this.FlatAppearance.BorderColor = this.appearance.BorderColor;
			this.TextAlign = this.appearance.GetTextAlign(ContentAlignment.MiddleCenter);
			Image image = this.appearance.ImageValue;
			if (image != null && !this.imageSize.IsEmpty && image.Size != this.imageSize)
				image = new Bitmap(image, this.imageSize);
			this.Image = image;
			this.ImageAlign = this.appearance.GetImageAlign(ContentAlignment.MiddleLeft);
			Font font = this.appearance.GetFont(this.Font);
			if (font != this.Font)
				this.Font = font;
		}
	}
}
