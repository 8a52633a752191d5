/*
 * Groups the backing, needle and scale states of a linear gauge into one animation frame, and
 * blends all three from two other frames by a fraction p.
 */
using System.ComponentModel;
using Infragistics.Portable.Graphics.Media;

namespace Infragistics.Controls.Gauges
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal abstract class LinearGraphFrame
	{
		public LinearGraphFrame()
		{
			this.BackingFrame = new LinearGraphBackingFrame();
			this.NeedleFrame = new LinearGraphRectFrame();
		}

		public LinearGraphBackingFrame BackingFrame { get; set; }
		public LinearGraphRectFrame NeedleFrame { get; set; }
		/// <summary>
		/// Interpolate calls into this instance, so a subclass must supply one before blending.
		/// </summary>
		public abstract LinearGraphScaleFrame ScaleFrame { get; set; }

		public void Interpolate(double p, LinearGraphFrame previous, LinearGraphFrame next)
		{
			// The needle is replaced by a new rectangle built with weights p and 1 - p; the scale
			// and backing are updated in place.
			this.NeedleFrame = LinearGraphRectFrame.Interpolate(p, 1d - p, previous.NeedleFrame, next.NeedleFrame);
			this.ScaleFrame.Interpolate(p, previous.ScaleFrame, next.ScaleFrame);
			this.BackingFrame.Interpolate(p, previous.BackingFrame, next.BackingFrame);
		}
	}
}
