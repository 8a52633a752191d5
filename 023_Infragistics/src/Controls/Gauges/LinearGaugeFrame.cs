using System.ComponentModel;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// Represents a frame of a linear gauge
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class LinearGaugeFrame : LinearGraphFrame
	{
		#region Constructor
		/// <summary>
		/// Creates instance of LinearGaugeFrame class
		/// </summary>
		public LinearGaugeFrame()
		{
			// The scale frame is created up front so that Interpolate can cast it to
			// LinearGaugeScaleFrame.
			this.ScaleFrame = new LinearGaugeScaleFrame();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Scale frame containing needle, background and marker frames
		/// </summary>
		public override LinearGraphScaleFrame ScaleFrame
		{
			// This is overridden with an auto-property, so the frame keeps its own storage
			// separate from the base.
			get;
			set;
		}
		#endregion
	}

	/// <summary>
	/// Specifies frame for scale of linear gauge
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class LinearGaugeScaleFrame : LinearGraphScaleFrame
	{
		#region Constructor
		/// <summary>
		/// Creates instance of LinearGaugeScaleFrame class
		/// </summary>
		public LinearGaugeScaleFrame()
		{
			// The needle starts non-null so that a fresh frame can take part in interpolation
			// straight away.
			this.Needle = new LinearGraphNeedleFrame();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets frame for needle
		/// </summary>
		public LinearGraphNeedleFrame Needle
		{
			get;
			set;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Returns graph frame by interpolation of two others using ratio. Implemented for animation support.
		/// </summary>
		/// <param name="p">Position p</param>
		/// <param name="previous">Previous graph frame, it define start of animation</param>
		/// <param name="next">Next graph frame, it define end of animation</param>
		public override void Interpolate(double p, LinearGraphScaleFrame previous, LinearGraphScaleFrame next)
		{
			// The base interpolates the shared scale parts first; the needle is then replaced with
			// a new interpolated frame.
			base.Interpolate(p, previous, next);
			// Both frames must be LinearGaugeScaleFrame, or the cast throws. The weights p and 1 -
			// p are passed to the needle interpolation.
			this.Needle = LinearGraphNeedleFrame.Interpolate(p, 1 - p, ((LinearGaugeScaleFrame)previous).Needle, ((LinearGaugeScaleFrame)next).Needle);
		}
		#endregion
	}
}
