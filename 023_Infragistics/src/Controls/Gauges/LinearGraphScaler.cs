/*
 * Maps data values linearly from a minimum to maximum range onto a start to end position range,
 * optionally inverted, and maps positions back.
 */
using System.ComponentModel;

namespace Infragistics.Controls.Gauges
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class LinearGraphScaler
	{
		private double _scaleStartValue;
		private double _scaleEndValue;
		private double _minimumValue;
		private double _maximumValue;
		private bool _isScaleInverted;

		private double _startValue;
		private double _endValue;

		public LinearGraphScaler(double minimumValue, double maximumValue, double scaleStartValue, double scaleEndValue, bool isScaleInverted)
		{
			this._scaleStartValue = scaleStartValue;
			this._scaleEndValue = scaleEndValue;
			this._isScaleInverted = isScaleInverted;
			this._minimumValue = minimumValue;
			this._maximumValue = maximumValue;

			this._startValue = scaleStartValue;
			this._endValue = scaleEndValue;
		}

		/// <summary>
		/// These expose the start and end positions given to the constructor.
		/// </summary>
		public double StartValue { get { return this._startValue; } }
		public double EndValue { get { return this._endValue; } }

		/// <summary>
		/// Example: min 0, max 100, start 10, end 210 and value 25 give q 0.25 and a result of 60;
		/// with inversion q becomes 0.75 and the result is 160.
		/// </summary>
		public double Scale(double value)
		{
			double q = (value - this._minimumValue) / (this._maximumValue - this._minimumValue);
			if (this._isScaleInverted)
				q = 1.0d - q;

			// Round decimal places to the second position to avoid some floating point precision issues
			return System.Math.Round((this._startValue + (this._endValue - this._startValue) * q) * 100.0d) / 100.0d;
		}

		/// <summary>
		/// Inverse of Scale, without rounding. Position 60 from the Scale example returns 25, and
		/// so does 160 when inverted, so a round trip matches up to Scale's two-decimal rounding.
		/// </summary>
		internal double Unscale(double value)
		{
			double q = (value - this._startValue) / (this._endValue - this._startValue);
			if (this._isScaleInverted)
				q = 1.0d - q;

			return this._minimumValue + (this._maximumValue - this._minimumValue) * q;
		}
	}
}
