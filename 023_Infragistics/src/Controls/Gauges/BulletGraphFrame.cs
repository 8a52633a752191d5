using System.ComponentModel;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// Represents a frame of the bullet graph
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class BulletGraphFrame : LinearGraphFrame
	{
		#region Constructor
		/// <summary>
		/// Creates instance of BulletGraphFrame class
		/// </summary>
		public BulletGraphFrame()
		{
			// The scale frame is created up front so that Interpolate can cast it to
			// BulletGraphScaleFrame.
			this.ScaleFrame = new BulletGraphScaleFrame();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Scale frame containing ranges, actual value and marker frames
		/// </summary>
		public override LinearGraphScaleFrame ScaleFrame
		{
			get;
			set;
		}
		#endregion
	}

	/// <summary>
	/// Specifies frame for scale of bullet graph
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class BulletGraphScaleFrame : LinearGraphScaleFrame
	{
		#region Constructor
		/// <summary>
		/// Creates instance of BulletGraphScaleFrame class
		/// </summary>
		public BulletGraphScaleFrame()
		{
			// ActualValue starts non-null so that a fresh frame can be interpolated straight away.
			this.ActualValue = new LinearGraphRectFrame();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets frame for actual value
		/// </summary>
		public LinearGraphRectFrame ActualValue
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
			base.Interpolate(p, previous, next);
			// Both frames must be BulletGraphScaleFrame, or the cast throws. ActualValue is
			// replaced, not changed in place.
			this.ActualValue = LinearGraphRectFrame.Interpolate(p, 1 - p, ((BulletGraphScaleFrame)previous).ActualValue, ((BulletGraphScaleFrame)next).ActualValue);
		}
		#endregion
	}
}
