// Stand-in for the suite's label control (Infragistics.Win.Misc.UltraLabel): a Label that takes its
// colours, image, font and alignment from an Appearance.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public class UltraLabel : Label
	{
		private Appearance appearance;

		/// <summary>The style set of the app style library the label is drawn with.</summary>
		public string StyleSetName { get; set; }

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
				this.appearance = AppearanceBase.Rehook(this.appearance, value, this.OnAppearanceChanged);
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
			this.appearance.ApplyColors(this);
			this.TextAlign = this.appearance.GetTextAlign(ContentAlignment.TopLeft);
			this.Image = this.appearance.ImageValue;
			this.ImageAlign = this.appearance.GetImageAlign(ContentAlignment.MiddleLeft);
			this.AutoEllipsis = this.appearance.TextTrimming == TextTrimming.EllipsisCharacter;
			Font font = this.appearance.GetFont(this.Font);
			if (font != this.Font)
				this.Font = font;
			this.Invalidate();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			if (this.appearance != null)
				this.appearance.PaintBackground(e.Graphics, this.ClientRectangle, this.Enabled);
		}
	}
}
