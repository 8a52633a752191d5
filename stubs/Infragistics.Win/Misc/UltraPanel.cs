// Stand-in for the suite's panel control (Infragistics.Win.Misc.UltraPanel): a Panel whose child
// controls live in a ClientArea panel that fills it, drawn in the colours of an Appearance.
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public class UltraPanel : Panel
	{
		private readonly Panel clientArea;
		private Appearance appearance;

		public UltraPanel()
		{
			this.clientArea = new Panel();
			this.clientArea.Dock = DockStyle.Fill;
			this.clientArea.BackColor = System.Drawing.Color.Transparent;
			this.clientArea.Paint += this.OnClientAreaPaint;
			this.Controls.Add(this.clientArea);
		}

		/// <summary>The panel that holds the child controls.</summary>
		public Panel ClientArea
		{
			get { return this.clientArea; }
		}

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
			if (!this.appearance.BackColor.IsEmpty)
				this.clientArea.BackColor = this.BackColor = this.appearance.BackColor;
			if (!this.appearance.ForeColor.IsEmpty)
				this.ForeColor = this.appearance.ForeColor;
			this.clientArea.BackgroundImage = this.appearance.ImageValue;
			this.clientArea.Invalidate();
		}

		private void OnClientAreaPaint(object sender, PaintEventArgs e)
		{
			if (this.appearance == null)
				return;
			if (!this.appearance.BackColor2.IsEmpty)
				this.appearance.PaintBackground(e.Graphics, this.clientArea.ClientRectangle, this.Enabled);
			this.appearance.PaintBorder(e.Graphics, this.clientArea.ClientRectangle, UIElementBorderStyle.Solid);
		}
	}
}
