using System;
using System.ComponentModel;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// Class that scales values for RadialGauge
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class RadialGaugeScaler
	{
		#region Fields

		private double _scaleStartAngle; // input angle, may be outside of pi and -pi range, start angle of the scale (associated with Minimum)
		private double _scaleEndAngle; // input angle, may be outside of pi and -pi range, end angle of the scale (associated with Maximum)
		private double _minimumValue;
		private double _maximumValue;
		private Infragistics.Portable.Graphics.Media.SweepDirection _scaleSweepDirection;
		private double _startAngle;
		private double _endAngle;

		#endregion // Fields

		#region Public properties
		/// <summary>
		/// Normalized start angle of the scale, in radians
		/// </summary>
		/// <remarks>
		/// In this radial gauge scaler we assume that maximum value is always scaled to the
		/// end angle, regardless of whether start value is greater than end value. So it may
		/// happen that start angle is greater than end angle __in the trigonometric sense__
		/// (which is confusing).
		/// </remarks>		
		public double StartAngle { get { return _startAngle;  } }

		/// <summary>
		/// Normalized end angle of the scale, in radians
		/// </summary>
		public double EndAngle { get { return _endAngle; } }
		#endregion // Public properties

		#region Constructor

		/// <summary>
		//  Constructor
		/// </summary>
		/// <param name="minimumValue">Minimum value</param>
		/// <param name="maximumValue">Maximum value</param>
		/// <param name="scaleStartAngle">Scale start angle, in degrees. Associated with minimum value. Will be normalized if angles are outside -pi and pi range</param>
		/// <param name="scaleEndAngle">Scale end angle, in degrees. Associated with maximum value. Will be normalized if angles are outside -pi and pi range</param>
		/// <param name="scaleSweepDirection">Scale sweep direction</param>
		public RadialGaugeScaler(double minimumValue, double maximumValue, double scaleStartAngle, double scaleEndAngle, Infragistics.Portable.Graphics.Media.SweepDirection scaleSweepDirection)
		{
			// Kept raw as given, in degrees; only the normalized radian pair below feeds Scale and
			// Unscale.
			this._scaleStartAngle = scaleStartAngle;
			this._scaleEndAngle = scaleEndAngle;

			// NaN or infinite angles fall back to 135 and 45 degrees so that Radians and
			// NormalizeAngles always get finite input.
			if (double.IsNaN(_scaleStartAngle) || double.IsInfinity(_scaleStartAngle))
				_scaleStartAngle = 135;

			if (double.IsNaN(_scaleEndAngle) || double.IsInfinity(_scaleEndAngle))
				_scaleEndAngle = 45;

			this._scaleSweepDirection = scaleSweepDirection;

			this._minimumValue = minimumValue;
			this._maximumValue = maximumValue;

			// Angles come in as degrees and are converted to radians here, so everything from
			// NormalizeAngles onward works in radians.
			double sinputStartAngle = Infragistics.Portable.MathUtil.Radians(_scaleStartAngle);
			double sinputEndAngle = Infragistics.Portable.MathUtil.Radians(_scaleEndAngle);
			Tuple<double, double> normalizedAngles = NormalizeAngles(sinputStartAngle, sinputEndAngle, _scaleSweepDirection);

			this._startAngle = normalizedAngles.Item1;
			this._endAngle = normalizedAngles.Item2;
		}
		#endregion // Constructor

		#region Statics
		/// <summary>
		/// Returns a pair with start &lt;= end, modelled clockwise. Clockwise adds 2*pi to the end
		/// when it trails the start; counterclockwise adds 2*pi to the start when it trails the
		/// end, then swaps the two. Example: counterclockwise with start 0 and end pi/2 gives start
		/// 2*pi, which becomes the pair (pi/2, 2*pi).
		/// </summary>
		public static Tuple<double, double> NormalizeAngles(double startAngle, double endAngle, Infragistics.Portable.Graphics.Media.SweepDirection sweepDirection)
		{
			// Constraint applier
			// For clockwise, we want startCorner to be < endCorner. 
			if (sweepDirection == Infragistics.Portable.Graphics.Media.SweepDirection.Clockwise && endAngle < startAngle)
				endAngle += Math.PI * 2;

			// For CounterClockwise, we want startCorner to be > endCorner. 
			if (sweepDirection == Infragistics.Portable.Graphics.Media.SweepDirection.Counterclockwise && startAngle < endAngle)
				startAngle += Math.PI * 2;

			// if we're going counterclockwise, flip the angles, because we are modeling things in clockwise fashion here
			if (sweepDirection == Infragistics.Portable.Graphics.Media.SweepDirection.Counterclockwise)
			{
				// After this swap the counterclockwise maximum sits at the lower angle, which is
				// why Scale and Unscale invert their ratio.
				double temp = startAngle;
				startAngle = endAngle;
				endAngle = temp;
			}

			return new Tuple<double, double>(startAngle, endAngle);
		}

		#endregion // Statics

		#region Methods
		/// <summary>
		/// Scales the value to angle
		/// </summary>
		/// <param name="value">Value to scale</param>
		/// <returns>Scaled value</returns>
		public double Scale(double value)
		{
			// compute position of the value per min max
			double p = double.NaN;

			// A zero-width range would divide by zero, so every value maps to ratio 0. That is the
			// start angle, or the end angle when counterclockwise.
			if (this._minimumValue == this._maximumValue)
				p = 0;
			else
				p = (value - _minimumValue) / (_maximumValue - _minimumValue);

			// invert position if needed
			if (_scaleSweepDirection == Portable.Graphics.Media.SweepDirection.Counterclockwise)
				p = 1 - p;

			// scale to angle values
			return _startAngle + (_endAngle - _startAngle) * p;
		}

		/// <summary>
		/// Converts angles to values
		/// </summary>
		/// <param name="angle"></param>
		/// <returns></returns>
		internal double Unscale(double angle)
		{
			// This has no guard for equal angles, so a zero sweep gives NaN or infinity. Values
			// outside the sweep map linearly beyond the minimum and maximum without clamping.
			double stratio = (angle - this._startAngle) / (this._endAngle - this._startAngle);

			// invert ratio if needed
			if (_scaleSweepDirection == Portable.Graphics.Media.SweepDirection.Counterclockwise)
				stratio = 1 - stratio;

			// Example: min 0, max 100, clockwise angles 0 to pi. An angle of pi/2 gives ratio 0.5
			// and so the value 50.
			return this._minimumValue + (this._maximumValue - this._minimumValue) * stratio;
		}

		#endregion // Methods
	}

}
