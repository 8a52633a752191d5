namespace Infragistics.UltraGauge.Design
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.UltraGauge.Resources;

	/// <summary>
	/// Edits the focus scales (how far the centre colour spreads, across and down, 0 to 100%) of the
	/// radial gradient brush that the brush editor shows.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	internal class FocusScalesEditor : UserControl
	{
		private readonly BrushEditor owner;
		private readonly NumericUpDown focusX = new NumericUpDown();
		private readonly NumericUpDown focusY = new NumericUpDown();
		private object element;
		private bool loading;

		public FocusScalesEditor(BrushEditor owner)
		{
			this.owner = owner;
			Label xLabel = new Label { Text = "X %", AutoSize = true, Location = new Point(4, 8) };
			Label yLabel = new Label { Text = "Y %", AutoSize = true, Location = new Point(4, 36) };
			this.focusX.Location = new Point(40, 4);
			this.focusY.Location = new Point(40, 32);
			this.focusX.Width = this.focusY.Width = 60;
			// Both accept whole percents from 0 to 100, with Minimum left at 0.
			this.focusX.Maximum = this.focusY.Maximum = 100;
			this.focusX.ValueChanged += new EventHandler(this.focus_ValueChanged);
			this.focusY.ValueChanged += new EventHandler(this.focus_ValueChanged);
			this.Controls.AddRange(new Control[] { xLabel, this.focusX, yLabel, this.focusY });
			this.Size = new Size(110, 60);
		}

		internal BrushType BrushType { get; set; }

		/// <summary>The element whose brush (of BrushType) is edited.</summary>
		internal object Element
		{
			get { return this.element; }
			set
			{
				this.element = value;
				PointF scales = this.FocusScales;
				// The loading flag keeps focus_ValueChanged from writing the loaded values back to
				// the brush and redrawing.
				this.loading = true;
				// Scales are fractions, so 0.35 shows as 35. Clamping keeps an out-of-range scale
				// from making the Value setter throw.
				this.focusX.Value = (decimal)Math.Max(0, Math.Min(100, scales.X * 100));
				this.focusY.Value = (decimal)Math.Max(0, Math.Min(100, scales.Y * 100));
				this.loading = false;
			}
		}

		private PointF FocusScales
		{
			get
			{
				BrushElement brush = BrushEditor.GetBrushElement(this.element, this.BrushType);
				RadialGradientBrushElement radial = brush as RadialGradientBrushElement;
				MultiStopRadialGradientBrushElement multiStop = brush as MultiStopRadialGradientBrushElement;
				// Any other brush kind, or none, reads as 0, 0.
				return radial != null ? radial.FocusScales : multiStop != null ? multiStop.FocusScales : PointF.Empty;
			}
			set
			{
				BrushElement brush = BrushEditor.GetBrushElement(this.element, this.BrushType);
				// Brushes of any other kind are left as they are.
				if (brush is RadialGradientBrushElement)
					((RadialGradientBrushElement)brush).FocusScales = value;
				else if (brush is MultiStopRadialGradientBrushElement)
					((MultiStopRadialGradientBrushElement)brush).FocusScales = value;
			}
		}

		private void focus_ValueChanged(object sender, EventArgs e)
		{
			// Changes made before an element is set are not stored.
			if (this.loading || this.element == null)
				return;
			// Both scales are written back as fractions on every change: 35 becomes 0.35.
			this.FocusScales = new PointF((float)this.focusX.Value / 100f, (float)this.focusY.Value / 100f);
			// Passing true also repaints the owner's child controls.
			this.owner.Invalidate(true);
			if (FactoryClass.Gauge != null)
				FactoryClass.Gauge.Invalidate();
		}
	}
}
