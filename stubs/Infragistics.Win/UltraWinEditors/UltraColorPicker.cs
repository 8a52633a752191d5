// Stand-in for the suite's colour picker (Infragistics.Win.UltraWinEditors.UltraColorPicker): a button
// showing the colour as a swatch; clicking it opens a ColorDialog.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraColorPicker : Button
	{
		private Color color = Color.Empty;

		/// <summary>Raised when <see cref="Color"/> changes.</summary>
		public event EventHandler ColorChanged;

		public Color Color
		{
			get { return this.color; }
			set
			{
				if (this.color == value)
					return;
				this.color = value;
				this.Text = value.IsEmpty ? string.Empty : (value.IsNamedColor ? value.Name : "#" + value.ToArgb().ToString("X8"));
				this.Invalidate();
				if (this.ColorChanged != null)
					this.ColorChanged(this, EventArgs.Empty);
			}
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = this.color;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					this.Color = dialog.Color;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (this.color.IsEmpty)
				return;
			Rectangle swatch = new Rectangle(4, 4, Math.Max(0, this.Height - 8), Math.Max(0, this.Height - 8));
			using (Brush brush = new SolidBrush(this.color))
				e.Graphics.FillRectangle(brush, swatch);
			e.Graphics.DrawRectangle(Pens.Black, swatch);
		}
	}
}
